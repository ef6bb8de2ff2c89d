/*
 * Drives MegaPackStateMachine with triggers and checks the order of the events it raises and the
 * state it ends in. xUnit creates the class anew for each test, so each test gets a fresh machine
 * and an empty log. The constructor subscribes every event so that it appends a tag to the shared
 * log, and one list comparison then checks both which events fired and their order. Triggers that
 * carry data take it as a second Fire argument: an offer for payment buttons, a key string for key
 * triggers.
 */
using System;
using System.Collections.Generic;
using Monetization.Packs;
using Monetization.Payments;
using Monetization.Tests.Doubles;
using Xunit;
using Trigger = Monetization.Packs.MegaPackStateMachineTrigger;

namespace Monetization.Tests
{
    public class MegaPackStateMachineTests
    {
        private readonly List<string> _log = new List<string>();
        /// <summary>
        /// The machine is given an executor that runs each action on the calling thread.
        /// </summary>
        private readonly MegaPackStateMachine _machine = new MegaPackStateMachine(new SyncExecutor());

        public MegaPackStateMachineTests()
        {
            _machine.OfferShow += (s, e) => _log.Add("Offer");
            _machine.NewOfferWindowShown += () => _log.Add("NewOfferWindow");
            _machine.UrlPayPalOpening += (s, e) => _log.Add("PayPal " + e.Offer.Product);
            _machine.UrlFastspringOpening += (s, e) => _log.Add("FastSpring " + e.Offer.Product);
            _machine.EnterKeyShow += (s, e) => _log.Add("EnterKey");
            _machine.EnterKeyTyping += (s, e) => _log.Add("Typing " + e.Key);
            _machine.EnterKeyAccept += (s, e) => _log.Add("Accept " + e.Key);
            _machine.EnterKeyInstalled += (s, e) => _log.Add("Installed " + e.Key);
            _machine.SuccessDialog += (s, e) => _log.Add("Success");
            _machine.Completed += () => _log.Add("Completed");
        }

        [Fact]
        public void PurchaseFlow_RaisesEventsInOrder_AndEndsInInitial()
        {
            _machine.Fire(Trigger.OfferShow);
            _machine.Fire(Trigger.OfferPayPalButtonClicked, new Offer(Products.AudioVideoPackOneYear));
            _machine.Fire(Trigger.UrlOpened);
            _machine.Fire(Trigger.EnterKeyTyping, "A");
            _machine.Fire(Trigger.EnterKeyTyping, "AB");
            _machine.Fire(Trigger.EnterKeyAccept, "AB");
            _machine.Fire(Trigger.SuccessDialogShow);
            _machine.Fire(Trigger.SuccessDialogOkClicked);

            // The first OfferShow logs both Offer and NewOfferWindow. UrlOpened leads to EnterKey,
            // each typing trigger adds its own Typing entry, SuccessDialogShow logs Success, and
            // the OK click logs Completed and returns the machine to Initial.
            Assert.Equal(new[] { "Offer", "NewOfferWindow", "PayPal AudioVideoPackOneYear", "EnterKey", "Typing A",
                "Typing AB", "Accept AB", "Success", "Completed" }, _log);
            Assert.Equal(MegaPackStateMachine.State.Initial, _machine.CurrentState);
        }

        [Fact]
        public void ReturnByGetKey_ShowsOfferWithoutNewOfferWindow()
        {
            _machine.Fire(Trigger.OfferShow);
            _machine.Fire(Trigger.OfferAlreadyHaveKeyClicked);
            _machine.Fire(Trigger.EnterKeyGetKey);

            // When GetKey returns to the offer, only Offer is logged a second time; NewOfferWindow
            // is not raised again.
            Assert.Equal(new[] { "Offer", "NewOfferWindow", "EnterKey", "Offer" }, _log);
            Assert.Equal(MegaPackStateMachine.State.Offer, _machine.CurrentState);
        }

        [Fact]
        public void ClosingInstalledKey_ReturnsToInitialWithoutCompleted()
        {
            // The machine can go straight from Initial to the installed-key view with a key, and
            // closing that view returns it to Initial without raising Completed.
            _machine.Fire(Trigger.EnterKeyInstalledShow, "KEY");
            _machine.Fire(Trigger.CloseClicked);

            Assert.Equal(new[] { "Installed KEY" }, _log);
            Assert.Equal(MegaPackStateMachine.State.Initial, _machine.CurrentState);
        }

        [Fact]
        public void UnpermittedTrigger_Throws()
        {
            // UrlOpened is not permitted in the Initial state, and Fire throws rather than
            // ignoring it.
            Assert.Throws<InvalidOperationException>(() => _machine.Fire(Trigger.UrlOpened));
        }
    }
}
