/*
 * Creates the pack-sale view models from the text providers and the two offers given to the
 * constructor, and each call returns a new instance. The container gets the form texts, and the
 * enter-key view model gets the key-validation texts. The offer view model gets both offers plus
 * the form and feature texts. The discount offer comes from an optional discount factory.
 */
using Monetization.Payments;
using Monetization.ViewModels;

namespace Monetization.Services
{
    public class PackViewModelsFactory : IPackViewModelsFactory
    {
        private readonly IKeyValidationTextProvider _keyValidationTextProvider;
        private readonly IPackFormsTextProvider _packFormsTextProvider;
        private readonly IPackFeaturesTextProvider _packFeaturesTextProvider;
        private readonly IDiscountOfferViewModelFactory _discountOfferViewModelFactory;
        /// <summary>
        /// The two offers are told apart only by constructor position, one-year first, and are
        /// passed on in that order to OfferViewModel.
        /// </summary>
        private readonly IOffer _oneYearOffer;
        private readonly IOffer _unlimitedOffer;

        public PackViewModelsFactory(IKeyValidationTextProvider keyValidationTextProvider, IPackFormsTextProvider packFormsTextProvider,
            IPackFeaturesTextProvider packFeaturesTextProvider, IDiscountOfferViewModelFactory discountOfferViewModelFactory,
            IOffer oneYearOffer, IOffer unlimitedOffer)
        {
            _keyValidationTextProvider = keyValidationTextProvider;
            _packFormsTextProvider = packFormsTextProvider;
            _packFeaturesTextProvider = packFeaturesTextProvider;
            _discountOfferViewModelFactory = discountOfferViewModelFactory;
            _oneYearOffer = oneYearOffer;
            _unlimitedOffer = unlimitedOffer;
        }

        public IPackStateViewModel CreatePackContainerViewModel()
        {
            // Each call returns a new container; PackSaleUiService requests it once, during
            // initialization.
            return new PackStateViewModel(_packFormsTextProvider);
        }

        public IEnterKeyViewModel CreateEnterKeyViewModel()
        {
            return new EnterKeyViewModel(_keyValidationTextProvider);
        }

        public IOfferViewModel CreateOfferViewModel()
        {
            return new OfferViewModel(_oneYearOffer, _unlimitedOffer, _packFormsTextProvider, _packFeaturesTextProvider);
        }

        public IDiscountOfferViewModel CreateDiscountOfferViewModel()
        {
            // Without a discount offer factory this returns null, and PackSaleUiService then leaves
            // the discount screen unwired.
            return _discountOfferViewModelFactory?.CreateDiscountOfferViewModel();
        }
    }
}
