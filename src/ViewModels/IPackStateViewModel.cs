/*
 * The sale window: slots for its three screens, SwitchTo to show one of them, and OnCloseClicked
 * when the user closes it.
 */
using System;

namespace Monetization.ViewModels
{
    public interface IPackStateViewModel
    {
        IOfferViewModel OfferViewModel { get; set; }
        IDiscountOfferViewModel DiscountOfferViewModel { get; set; }
        IEnterKeyViewModel EnterKeyViewModel { get; set; }

        void SwitchTo(object viewModel);
        event Action OnCloseClicked;
    }
}
