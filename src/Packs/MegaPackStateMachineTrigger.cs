/*
 * The inputs to the Mega Pack machine's Fire. Program passes the offer with
 * OfferPayPalButtonClicked and the key string with EnterKeyTyping and EnterKeyAccept.
 */
namespace Monetization.Packs
{
    public enum MegaPackStateMachineTrigger
    {
        OfferShow,
        EnterKeyInstalledShow,
        OfferPayPalButtonClicked,
        OfferFastSpringButtonClicked,
        OfferAlreadyHaveKeyClicked,
        CloseClicked,
        UrlOpened,
        EnterKeyTyping,
        EnterKeyGetKey,
        EnterKeyAccept,
        SuccessDialogShow,
        SuccessDialogOkClicked,
        CompletedEventFired
    }
}
