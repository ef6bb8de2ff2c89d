/*
 * Implements the offer, enter-key and barrier result-handler interfaces at once and appends one
 * string per call to Calls, so a test can compare the exact call sequence with a string array.
 * Calls that carry an offer log its product name, and calls that carry a key log the key after a
 * word naming the call.
 */
using System.Collections.Generic;
using Monetization.Payments;
using Monetization.ResultHandlers;

namespace Monetization.Tests.Doubles
{
    public class RecordingHandlers : IOfferResultHandler, IEnterKeyResultHandler, IBarrierHandler
    {
        /// <summary>
        /// All three interfaces share this list, so calls coming from different view models appear
        /// together in the order they happened.
        /// </summary>
        public readonly List<string> Calls = new List<string>();

        public void HandleAlreadyHaveKey() => Calls.Add("AlreadyHaveKey");
        public void HandlePayWithPayPal(IOffer offer) => Calls.Add("PayPal " + offer.Product);
        public void HandlePayWithFastSpring(IOffer offer) => Calls.Add("FastSpring " + offer.Product);
        public void HandleClose() => Calls.Add("Close");
        public void HandleEnteredKeyAccept(string key) => Calls.Add("Accept " + key);
        public void HandleKeyChanged(string key) => Calls.Add("KeyChanged " + key);
        public void HandleGetKeyLink() => Calls.Add("GetKeyLink");
        public void HandleReactivateKeyLink(string key) => Calls.Add("Reactivate " + key);
        public void HandleAccept() => Calls.Add("BarrierAccept");
        public void HandleShown() => Calls.Add("Shown");
    }
}
