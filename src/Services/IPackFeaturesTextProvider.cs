/*
 * Gives the feature lines that OfferViewModel.Features exposes.
 */
using System.Collections.Generic;

namespace Monetization.Services
{
    public interface IPackFeaturesTextProvider
    {
        IEnumerable<string> Features { get; }
    }
}
