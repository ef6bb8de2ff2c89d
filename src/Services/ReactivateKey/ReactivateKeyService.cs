/*
 * Handles reactivating a key on this machine. TryReactivateKey hashes the machine, sends the key
 * and hash to the reactivation API, and turns the reply into analytics events and a dialog.
 * HandleKeyValidationResult only records a show event when a validation result allows
 * reactivation.
 */
using System;
using System.Globalization;
using Analytics;
using Common.DravotoDialogs;
using Common.Tools;
using Common.Tools.HashCalculators;
using Analytics.Events.FVC;

namespace Monetization.Services.ReactivateKey
{
    public class ReactivateKeyService : IReactivateKeyService
    {
        private readonly IDravotoDialogShower _dravotoDialogShower;
        private readonly IHashCalculator _hashCalculator;
        private readonly IPackFormsTextProvider _packFormsTextProvider;
        private readonly IAnalytics _analytics;
        private readonly IReactivateKeyApi _reactivateKeyApi;

        public ReactivateKeyService(IDravotoDialogShower dravotoDialogShower,
            IReactivateKeyApi reactivateKeyApi, IHashCalculator hashCalculator,
            IPackFormsTextProvider packFormsTextProvider, IAnalytics analytics)
        {
            _dravotoDialogShower = dravotoDialogShower;
            _hashCalculator = hashCalculator;
            _packFormsTextProvider = packFormsTextProvider;
            _analytics = analytics;
            _reactivateKeyApi = reactivateKeyApi;
        }

        public void HandleKeyValidationResult(KeyValidationResult keyValidationResult)
        {
            if (keyValidationResult.CanReactivate)
                _analytics.HandleEvent(new ReactivateKeyShowEvent());
        }

        public bool TryReactivateKey(string key)
        {
            // The hash's string form is the machine GUID sent to the server.
            var hash = _hashCalculator.GetHash().ToString();

            var response = _reactivateKeyApi.ReactivateKeyForMachine(key, hash);

            if (response.IsSuccess)
            {
                _analytics.HandleEvent(new ReactivateKeySuccessEvent());
                _dravotoDialogShower.Show(_packFormsTextProvider.ReactivationSuccessTitleText,
                    _packFormsTextProvider.ReactivationSuccessText, DravotoDialogIcon.INFORMATION);
                return true;
            }

            // A refusal with a waiting period arrives as an empty message and a positive day
            // count, and only then is the failure dialog shown. Any other failure, including API
            // errors that carry a message, returns false with no event or dialog.
            if (string.IsNullOrEmpty(response.Message) && response.DaysBeforeNextActivation > 0)
            {
                _analytics.HandleEvent(new ReactivateKeyFailedEvent());
                // Example: DaysBeforeNextActivation = 3 gives the date three days after today.
                // That date is formatted as a short date in the current UI culture and inserted
                // into the failure text.
                var dateAfter = DateTime.Today.AddDays(response.DaysBeforeNextActivation);
                var failedText = string.Format(_packFormsTextProvider.ReactivationFailedText, dateAfter.Date.ToString("d",
                    CultureInfo.CurrentUICulture));
                _dravotoDialogShower.Show(_packFormsTextProvider.ReactivationFailedTitleText,
                    failedText,
                    DravotoDialogIcon.ERROR);
                return false;
            }
            return false;
        }
    }
}
