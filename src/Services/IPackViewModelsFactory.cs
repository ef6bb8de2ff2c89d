/*
 * Creates the sale window view model and the three screen view models whose types match its
 * properties.
 */
using Monetization.ViewModels;

namespace Monetization.Services
{
    public interface IPackViewModelsFactory
    {
        IPackStateViewModel CreatePackContainerViewModel();
        IEnterKeyViewModel CreateEnterKeyViewModel();
        IOfferViewModel CreateOfferViewModel();
        IDiscountOfferViewModel CreateDiscountOfferViewModel();
    }
}
