/*
 * The same flow contract as the Mega Pack machine, with its own trigger enum and one extra event,
 * DiscountOfferShow. It is driven through Fire with a WebPackStateMachineTrigger and optional
 * parameters; the URL events carry the chosen offer and the key events the key text.
 */
using System;

namespace Monetization.Packs
{
    public interface IWebPackStateMachine
    {
        event EventHandler<OfferAcceptedEventArgs> UrlFastspringOpening;
        event EventHandler<OfferAcceptedEventArgs> UrlPayPalOpening;
        event EventHandler OfferShow;
        event EventHandler DiscountOfferShow;
        event EventHandler<KeyChangedEventArgs> EnterKeyTyping;
        event EventHandler<KeyChangedEventArgs> EnterKeyAccept;
        event EventHandler<KeyChangedEventArgs> EnterKeyInstalled;
        event EventHandler EnterKeyShow;
        event EventHandler SuccessDialog;
        event Action Completed;
        event Action NewOfferWindowShown;

        void Fire(WebPackStateMachineTrigger trigger, params object[] parameters);
    }
}
