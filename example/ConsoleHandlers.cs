/*
 * Answers both the offer screen's and the key screen's results by printing one line per call, so
 * Program can pass a single instance as both handlers to InitializeViewModels. No method here
 * keeps or changes any state.
 */
using System;
using Monetization.Payments;
using Monetization.ResultHandlers;

namespace Example
{
    public class ConsoleHandlers : IOfferResultHandler, IEnterKeyResultHandler
    {
        public void HandleAlreadyHaveKey() => Console.WriteLine("Already have a key");
        public void HandlePayWithPayPal(IOffer offer) => Console.WriteLine("Pay with PayPal: " + offer.Product);
        /// <summary>
        /// The FastSpring choice is printed as a card payment.
        /// </summary>
        public void HandlePayWithFastSpring(IOffer offer) => Console.WriteLine("Pay by card: " + offer.Product);
        public void HandleClose() => Console.WriteLine("Sale window closed");
        public void HandleEnteredKeyAccept(string key) => Console.WriteLine("Key accepted: " + key);
        public void HandleKeyChanged(string key) => Console.WriteLine("Key changed: " + key);
        public void HandleGetKeyLink() => Console.WriteLine("Get a key");
        public void HandleReactivateKeyLink(string key) => Console.WriteLine("Reactivate: " + key);
    }
}
