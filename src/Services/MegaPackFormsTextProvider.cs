/*
 * Supplies the Mega Pack's header, body and reactivation texts from the localised resource class;
 * each property reads its resource on every access rather than caching it.
 */
namespace Monetization.Services
{
    /// <summary>
    /// The Mega Pack's screen and dialog texts, read from the localised resources.
    /// </summary>
    public class MegaPackFormsTextProvider : IPackFormsTextProvider
    {
        public string PurchaseHeaderText => Resources.Monetization.FVCMegaPackPurchaseHeader;
        public string PurchaseBodyText => Resources.Monetization.FVCMegaPackPurchaseBodyTop;
        public string ReactivationSuccessTitleText => Resources.Monetization.FVCMegaPackInstalledWindowTitle;
        public string ReactivationSuccessText => Resources.Monetization.FVCMegaPackInstalledWindowText;
        public string ReactivationFailedTitleText => Resources.Monetization.Caramba;
        /// <summary>
        /// The interface documents a {0} placeholder for the reactivation date in this text, so the
        /// resource read here is expected to contain it.
        /// </summary>
        public string ReactivationFailedText => Resources.Monetization.UnsuccessfulCaseHandlingInstructionsMessage;
    }
}
