/*
 * Receives the offer screen's outcome: the user already has a key, chose PayPal or FastSpring for
 * an offer, or closed the screen.
 */
using Monetization.Payments;

namespace Monetization.ResultHandlers
{
    public interface IOfferResultHandler
    {
        void HandleAlreadyHaveKey();
        void HandlePayWithPayPal(IOffer offer);
        void HandlePayWithFastSpring(IOffer offer);
        void HandleClose();
    }
}
