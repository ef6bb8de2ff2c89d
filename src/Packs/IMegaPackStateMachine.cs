/*
 * The contract for the Mega Pack purchase flow. Callers drive it only through Fire with a trigger
 * and optional parameters, and they follow each step through its events. The URL events carry the
 * chosen offer and the key events carry the key text, while Completed and NewOfferWindowShown
 * carry nothing.
 */
using System;

namespace Monetization.Packs
{
    public interface IMegaPackStateMachine
    {
        event EventHandler<OfferAcceptedEventArgs> UrlFastspringOpening;
        event EventHandler<OfferAcceptedEventArgs> UrlPayPalOpening;
        event EventHandler OfferShow;
        event EventHandler<KeyChangedEventArgs> EnterKeyTyping;
        event EventHandler<KeyChangedEventArgs> EnterKeyAccept;
        event EventHandler<KeyChangedEventArgs> EnterKeyInstalled;
        event EventHandler EnterKeyShow;
        event EventHandler SuccessDialog;
        event Action Completed;
        event Action NewOfferWindowShown;

        void Fire(MegaPackStateMachineTrigger trigger, params object[] parameters);
    }
}
