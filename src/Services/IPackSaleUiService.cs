/*
 * Shows and closes the pack sale screens. Program calls InitializeViewModels with the two result
 * handlers before ShowOffer and ShowEnterKey, and it hands a licence check's result to the UI
 * through ApplyKeyValidationResult.
 */
using Common.Tools;
using Monetization.ResultHandlers;
using Monetization.ViewModels;

namespace Monetization.Services
{
    public interface IPackSaleUiService
    {
        void InitializeViewModels(IOfferResultHandler offerHandler, IEnterKeyResultHandler enterKeyHandler);
        void ShowBarrier(IBarrierViewModel barrierViewModel, IBarrierHandler handler);
        void ShowOffer();
        void ShowDiscountOffer();
        void ShowEnterKey();
        void ShowEnterKeyInstalled(string key);
        void ApplyKeyValidationResult(KeyValidationResult keyValidationResult);
        void CloseBarrier();
        void CloseEnterKey();
        void ShowSuccessDialog();
    }
}
