/*
 * Checks WebPackStateMachine's discount path with a synchronous executor. Closing the first offer
 * shows the discount offer instead of finishing. Going to the enter-key view and back with GetKey
 * returns to the discount offer, not the first offer. Closing the discount offer then raises
 * Completed and returns the machine to Initial.
 */
using System.Collections.Generic;
using Monetization.Packs;
using Monetization.Tests.Doubles;
using Xunit;
using Trigger = Monetization.Packs.WebPackStateMachineTrigger;

namespace Monetization.Tests
{
    public class WebPackStateMachineTests
    {
        [Fact]
        public void ClosingOffer_ShowsDiscountOffer_WhoseGetKeyReturnsToIt_AndWhoseCloseCompletes()
        {
            var log = new List<string>();
            var machine = new WebPackStateMachine(new SyncExecutor());
            machine.OfferShow += (s, e) => log.Add("Offer");
            machine.DiscountOfferShow += (s, e) => log.Add("Discount");
            machine.EnterKeyShow += (s, e) => log.Add("EnterKey");
            machine.Completed += () => log.Add("Completed");

            machine.Fire(Trigger.OfferShow);
            machine.Fire(Trigger.CloseClicked);
            machine.Fire(Trigger.OfferAlreadyHaveKeyClicked);
            machine.Fire(Trigger.EnterKeyGetKey);
            Assert.Equal(WebPackStateMachine.State.DiscountOffer, machine.CurrentState);
            machine.Fire(Trigger.CloseClicked);

            Assert.Equal(new[] { "Offer", "Discount", "EnterKey", "Discount", "Completed" }, log);
            Assert.Equal(WebPackStateMachine.State.Initial, machine.CurrentState);
        }
    }
}
