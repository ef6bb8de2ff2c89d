/*
 * Serves both the normal and the discount offer screen, because IDiscountOfferViewModel adds
 * nothing to IOfferViewModel. The one-year and unlimited offers are fixed at construction, and the
 * body text and features are read from the providers on each access. The payment methods raise
 * events carrying the offer the view passed, so the handler learns the product and price from that
 * argument.
 */
using System;
using System.Collections.Generic;
using Monetization.Payments;
using Monetization.Services;

namespace Monetization.ViewModels
{
    /// <summary>
    /// The offer screen with its one-year and unlimited offers; a discount factory returns one
    /// over its discounted offers.
    /// </summary>
    public class OfferViewModel : IDiscountOfferViewModel
    {
        private readonly IPackFormsTextProvider _packFormsTextProvider;
        private readonly IPackFeaturesTextProvider _packFeaturesTextProvider;

        public OfferViewModel(IOffer oneYearOffer, IOffer unlimitedOffer, IPackFormsTextProvider packFormsTextProvider,
            IPackFeaturesTextProvider packFeaturesTextProvider)
        {
            OneYearOffer = oneYearOffer;
            UnlimitedOffer = unlimitedOffer;
            _packFormsTextProvider = packFormsTextProvider;
            _packFeaturesTextProvider = packFeaturesTextProvider;
        }

        public IOffer OneYearOffer { get; }
        public IOffer UnlimitedOffer { get; }
        public string Text => _packFormsTextProvider.PurchaseBodyText;
        public IEnumerable<string> Features => _packFeaturesTextProvider.Features;

        /// <summary>
        /// Empty delegates let the methods raise these events with no subscriber attached.
        /// </summary>
        public event Action OnAlreadyHaveKeyButtonClicked = delegate { };
        public event Action<IOffer> OnPayPalButtonClicked = delegate { };
        public event Action<IOffer> OnFastSpringButtonClicked = delegate { };

        /// <summary>
        /// The offer is not checked against OneYearOffer or UnlimitedOffer; whatever is passed is
        /// forwarded.
        /// </summary>
        public void PayWithPayPal(IOffer offer)
        {
            OnPayPalButtonClicked(offer);
        }

        public void PayWithFastSpring(IOffer offer)
        {
            OnFastSpringButtonClicked(offer);
        }

        public void AlreadyHaveKey()
        {
            OnAlreadyHaveKeyButtonClicked();
        }
    }
}
