/*
 * The inputs to the web pack machine's Fire. It has the same members in the same order as
 * MegaPackStateMachineTrigger, so their underlying values match.
 */
namespace Monetization.Packs
{
    public enum WebPackStateMachineTrigger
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
