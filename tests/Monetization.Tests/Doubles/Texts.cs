/*
 * Fixed one-word texts for each key-validation message and a single feature, so a test can tell
 * which message was chosen.
 */
using System.Collections.Generic;
using Monetization.Services;

namespace Monetization.Tests.Doubles
{
    public class Texts : IKeyValidationTextProvider, IPackFeaturesTextProvider
    {
        public string EmptyKeyText => "empty";
        public string IllegalKeyText => "illegal";
        public string ExpiredKeyText => "expired";
        public string AlreadyActivatedKeyText => "other pc";
        public IEnumerable<string> Features => new[] { "feature" };
    }
}
