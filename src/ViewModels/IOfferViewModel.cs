/*
 * The offer screen's outcome events; the PayPal and FastSpring ones carry the offer the user
 * picked.
 */
using System;
using Monetization.Payments;

namespace Monetization.ViewModels
{
    public interface IOfferViewModel
    {
        event Action OnAlreadyHaveKeyButtonClicked;
        event Action<IOffer> OnPayPalButtonClicked;
        event Action<IOffer> OnFastSpringButtonClicked;
    }
}
