/*
 * Tests PackSaleUiService, which shows the pack sale view models inside one container view model
 * through a navigator, with recording doubles standing in for the navigator and the result
 * handlers. The constructor builds a view-model factory for two Mega Pack offers, one year and
 * unlimited, with the Texts double supplying the validation and feature texts. Each test must call
 * InitializeViewModels once before any Show call. The container is read back as the first object
 * navigated to, and its current, offer and enter-key view models show what the service switched to
 * and are used to drive clicks.
 */
using System;
using Common.Tools;
using Monetization.Payments;
using Monetization.Services;
using Monetization.Tests.Doubles;
using Monetization.ViewModels;
using Xunit;

namespace Monetization.Tests
{
    public class PackSaleUiServiceTests
    {
        private readonly RecordingNavigator _navigator = new RecordingNavigator();
        private readonly RecordingHandlers _handlers = new RecordingHandlers();
        private readonly PackSaleUiService _service;

        // A Mega Pack sale: no discount offer factory.
        public PackSaleUiServiceTests()
        {
            var texts = new Texts();
            var factory = new PackViewModelsFactory(texts, new MegaPackFormsTextProvider(), texts, null,
                new Offer(Products.AudioVideoPackOneYear), new Offer(Products.AudioVideoPackUnlimited));
            _service = new PackSaleUiService(factory, _navigator, null);
        }

        /// <summary>
        /// Indexes the first navigated object, so it is valid only after a Show call has navigated;
        /// before that the empty list makes it throw.
        /// </summary>
        private PackStateViewModel Container => (PackStateViewModel)_navigator.Shown[0];

        [Fact]
        public void ShowBeforeInitialize_AndSecondInitialize_Throw()
        {
            // Both misuses throw InvalidOperationException, so initialization is a one-time step
            // that must come before showing.
            Assert.Throws<InvalidOperationException>(() => _service.ShowOffer());
            _service.InitializeViewModels(_handlers, _handlers);
            Assert.Throws<InvalidOperationException>(() => _service.InitializeViewModels(_handlers, _handlers));
        }

        [Fact]
        public void Shows_NavigateOnceUntilClosed()
        {
            _service.InitializeViewModels(_handlers, _handlers);

            _service.ShowOffer();
            Assert.IsType<OfferViewModel>(Container.CurrentViewModel);
            _service.ShowEnterKey();
            Assert.IsType<EnterKeyViewModel>(Container.CurrentViewModel);
            // Going from the offer to the enter-key view only changes CurrentViewModel inside the
            // same container, so the navigator is called once.
            Assert.Single(_navigator.Shown);

            // Closing the container reports Close to the handler, and the next ShowOffer navigates
            // again, so Shown holds two entries.
            Container.Close();
            _service.ShowOffer();

            Assert.Equal(new[] { "Close" }, _handlers.Calls);
            Assert.Equal(2, _navigator.Shown.Count);
        }

        [Fact]
        public void Clicks_ReachTheHandlers()
        {
            _service.InitializeViewModels(_handlers, _handlers);
            _service.ShowOffer();
            var offer = (OfferViewModel)Container.OfferViewModel;
            var enterKey = (EnterKeyViewModel)Container.EnterKeyViewModel;

            // Paying with the unlimited offer logs that offer's product, AudioVideoPackUnlimited.
            offer.PayWithPayPal(offer.UnlimitedOffer);
            // Setting Key reports KeyChanged before Accept, and ReactivateKey passes the current
            // key, which gives the four calls in this order.
            enterKey.Key = "K1";
            enterKey.Accept();
            enterKey.ReactivateKey();

            Assert.Equal(new[] { "PayPal AudioVideoPackUnlimited", "KeyChanged K1", "Accept K1", "Reactivate K1" },
                _handlers.Calls);
        }

        [Theory]
        [InlineData("", true, false, false, "empty")]
        [InlineData("K", false, false, false, "illegal")]
        [InlineData("K", true, true, false, "expired")]
        [InlineData("K", true, false, true, "other pc")]
        public void ApplyKeyValidationResult_SetsTheMessage(string key, bool valid, bool expired, bool otherPc,
            string message)
        {
            _service.InitializeViewModels(_handlers, _handlers);
            _service.ShowEnterKey();

            // The arguments are valid, blocked, key, expired, demo, can-reactivate, and the
            // seventh is taken from otherPc. Worked cases: an empty key gives "empty" even with
            // valid set; "K" when not valid gives "illegal"; valid but expired gives "expired";
            // valid and activated elsewhere gives "other pc".
            _service.ApplyKeyValidationResult(new KeyValidationResult(valid, false, key, expired, false, false, otherPc));

            Assert.Equal(message, ((EnterKeyViewModel)Container.EnterKeyViewModel).ValidationMessage);
        }

        [Fact]
        public void EnterKeyInstalled_DisablesTheField_AndItsAcceptClosesTheWindow()
        {
            _service.InitializeViewModels(_handlers, _handlers);

            _service.ShowEnterKeyInstalled("KEY");
            var enterKey = (EnterKeyViewModel)Container.CurrentViewModel;
            // In the installed-key view, Accept closes the container through the navigator and
            // reaches no handler, while the field shows the key and is disabled.
            enterKey.Accept();

            Assert.True(enterKey.IsEnterKeyFieldDisabled);
            Assert.Equal("KEY", enterKey.Key);
            Assert.Equal(new object[] { Container }, _navigator.Closed);
            Assert.Empty(_handlers.Calls);
        }

        [Fact]
        public void ShowBarrier_CallsHandleShownForTheBarrierOnly()
        {
            _service.InitializeViewModels(_handlers, _handlers);

            // HandleShown is called once, when the barrier is shown, and the later ShowOffer adds
            // no call.
            _service.ShowBarrier(new BarrierViewModel(), _handlers);
            _service.ShowOffer();

            Assert.Equal(new[] { "Shown" }, _handlers.Calls);
        }

        /// <summary>
        /// Minimal barrier view model whose events accept and drop subscribers, so the barrier
        /// never raises accept or close in these tests.
        /// </summary>
        private class BarrierViewModel : IBarrierViewModel
        {
            public event Action AcceptOfferPressed { add { } remove { } }
            public event Action ClosePressed { add { } remove { } }
        }
    }
}
