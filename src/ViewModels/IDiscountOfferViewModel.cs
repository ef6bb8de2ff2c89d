/*
 * Adds nothing to IOfferViewModel, so OfferViewModel serves for both screens.
 */
namespace Monetization.ViewModels
{
    public interface IDiscountOfferViewModel : IOfferViewModel
    {
    }
}
