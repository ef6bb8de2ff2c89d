/*
 * Supplies the key validation messages and the pack's feature lines from the localised resources;
 * Program passes one instance in both roles to the view model factory.
 */
using System.Collections.Generic;
using Strings = Monetization.Resources.Monetization;
using Monetization.Services;

namespace Example
{
    public class KeyTexts : IKeyValidationTextProvider, IPackFeaturesTextProvider
    {
        public string EmptyKeyText => Strings.EmptyKeyMessage;
        public string IllegalKeyText => Strings.IllegalKeyMessage;
        public string ExpiredKeyText => Strings.KeyHasExpiredText;
        public string AlreadyActivatedKeyText => Strings.AlreadyActivatedKeyMessage;
        /// <summary>
        /// Builds a new one-item array on each read.
        /// </summary>
        public IEnumerable<string> Features => new[] { Strings.FVCMegaPackFeature1 };
    }
}
