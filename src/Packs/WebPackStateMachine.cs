/*
 * Runs the same purchase dialog flow as the mega-pack machine, with one addition: closing the
 * first offer does not end the flow but opens a discount offer. The discount branch has its own
 * copies of the URL-opening, key-entry and typing states, so going back from key entry returns to
 * whichever offer the user came from. Triggers come in through Fire with the offer or key as the
 * first argument, and entry handlers unpack it and raise events through the injected executor.
 * Both branches merge at EnterKeyAccept. Completed fires CompletedEventFired to return to Initial.
 */
namespace Monetization.Packs
{
    using System;
    using Stateless;
    using Common.Tools;
    using Monetization.Payments;

    public class WebPackStateMachine : IWebPackStateMachine
    {
        /// <summary>
        /// All events are raised inside this executor's Execute call.
        /// </summary>
        private readonly IExecutor _wrapper;
        private readonly StateMachine<State, WebPackStateMachineTrigger> _stateMachine;

        /// <summary>
        /// Empty default delegates let every event be raised without a null check.
        /// </summary>
        public event EventHandler<OfferAcceptedEventArgs> UrlFastspringOpening = delegate { };
        public event EventHandler<OfferAcceptedEventArgs> UrlPayPalOpening = delegate { };
        public event EventHandler OfferShow = delegate { };
        public event EventHandler DiscountOfferShow = delegate { };
        public event EventHandler<KeyChangedEventArgs> EnterKeyTyping = delegate { };
        public event EventHandler<KeyChangedEventArgs> EnterKeyAccept = delegate { };
        public event EventHandler<KeyChangedEventArgs> EnterKeyInstalled = delegate { };
        public event EventHandler EnterKeyShow = delegate { };
        public event EventHandler SuccessDialog = delegate { };

        public event Action Completed = delegate { };
        public event Action NewOfferWindowShown = delegate { };



        public enum State
        {
            Initial,
            Offer,
            OpenPayPalUrl,
            OpenFastSpringUrl,
            EnterKey,
            EnterKeyTyping,
            DiscountOffer,
            OpenPayPalUrlFromDiscount,
            OpenFastSpringUrlFromDiscount,
            EnterKeyFromDiscount,
            EnterKeyTypingFromDiscount,
            EnterKeyAccept,
            EnterKeyInstalled,
            SuccessDialog,
            Completed
        }


        public WebPackStateMachine(IExecutor wrapper, State initial = State.Initial)
        {
            _wrapper = wrapper;

            CurrentState = initial;
            // State is stored in CurrentState through the accessor and mutator, so the initial
            // argument decides where the flow starts.
            _stateMachine = new StateMachine<State, WebPackStateMachineTrigger>(() => CurrentState, s => CurrentState = s);

            _stateMachine.Configure(State.Initial)
                .Permit(WebPackStateMachineTrigger.OfferShow, State.Offer)
                .Permit(WebPackStateMachineTrigger.EnterKeyInstalledShow, State.EnterKeyInstalled);

            // Unlike the mega-pack flow, CloseClicked here leads to DiscountOffer. OnOfferShow
            // runs on every entry, including a return via EnterKeyGetKey, while
            // NewOfferWindowShown is raised only on the OfferShow trigger from Initial.
            _stateMachine.Configure(State.Offer)
                .Permit(WebPackStateMachineTrigger.OfferPayPalButtonClicked, State.OpenPayPalUrl)
                .Permit(WebPackStateMachineTrigger.OfferFastSpringButtonClicked, State.OpenFastSpringUrl)
                .Permit(WebPackStateMachineTrigger.OfferAlreadyHaveKeyClicked, State.EnterKey)
                .Permit(WebPackStateMachineTrigger.CloseClicked, State.DiscountOffer)
                .OnEntry(OnOfferShow)
                .OnEntryFrom(WrapTriggerWithParameters(WebPackStateMachineTrigger.OfferShow), OnNewOfferWindowShow);

            // This is a second chance after closing the offer: the same button triggers lead to
            // the FromDiscount states, and CloseClicked ends the flow. For example, OfferShow
            // moves Initial to Offer, CloseClicked moves it to DiscountOffer, and a second
            // CloseClicked moves it to Completed and back to Initial. Along the way the events
            // OfferShow, NewOfferWindowShown, DiscountOfferShow and Completed are raised.
            _stateMachine.Configure(State.DiscountOffer)
                .Permit(WebPackStateMachineTrigger.OfferPayPalButtonClicked, State.OpenPayPalUrlFromDiscount)
                .Permit(WebPackStateMachineTrigger.OfferFastSpringButtonClicked, State.OpenFastSpringUrlFromDiscount)
                .Permit(WebPackStateMachineTrigger.OfferAlreadyHaveKeyClicked, State.EnterKeyFromDiscount)
                .Permit(WebPackStateMachineTrigger.CloseClicked, State.Completed)
                .OnEntry(OnDiscountOfferShow);

            _stateMachine.Configure(State.OpenPayPalUrl)
                .Permit(WebPackStateMachineTrigger.UrlOpened, State.EnterKey)
                .OnEntryFrom(WrapTriggerWithParameters(WebPackStateMachineTrigger.OfferPayPalButtonClicked), OnUrlPayPalOpening);

            // Shares OnUrlPayPalOpening with OpenPayPalUrl, so the UrlPayPalOpening event looks
            // the same from either offer; only the destination of UrlOpened differs.
            _stateMachine.Configure(State.OpenPayPalUrlFromDiscount)
                .Permit(WebPackStateMachineTrigger.UrlOpened, State.EnterKeyFromDiscount)
                .OnEntryFrom(WrapTriggerWithParameters(WebPackStateMachineTrigger.OfferPayPalButtonClicked), OnUrlPayPalOpening);

            _stateMachine.Configure(State.OpenFastSpringUrl)
                .Permit(WebPackStateMachineTrigger.UrlOpened, State.EnterKey)
                .OnEntryFrom(WrapTriggerWithParameters(WebPackStateMachineTrigger.OfferFastSpringButtonClicked), OnUrlFastspringOpening);

            _stateMachine.Configure(State.OpenFastSpringUrlFromDiscount)
                .Permit(WebPackStateMachineTrigger.UrlOpened, State.EnterKeyFromDiscount)
                .OnEntryFrom(WrapTriggerWithParameters(WebPackStateMachineTrigger.OfferFastSpringButtonClicked), OnUrlFastspringOpening);

            _stateMachine.Configure(State.EnterKey)
                .Permit(WebPackStateMachineTrigger.CloseClicked, State.Completed)
                .Permit(WebPackStateMachineTrigger.EnterKeyTyping, State.EnterKeyTyping)
                .Permit(WebPackStateMachineTrigger.EnterKeyGetKey, State.Offer)
                .OnEntry(OnEnterKeyShow);

            // Raises the same EnterKeyShow event as EnterKey, but typing and EnterKeyGetKey stay
            // on the discount side.
            _stateMachine.Configure(State.EnterKeyFromDiscount)
                .Permit(WebPackStateMachineTrigger.CloseClicked, State.Completed)
                .Permit(WebPackStateMachineTrigger.EnterKeyTyping, State.EnterKeyTypingFromDiscount)
                .Permit(WebPackStateMachineTrigger.EnterKeyGetKey, State.DiscountOffer)
                .OnEntry(OnEnterKeyShow);

            _stateMachine.Configure(State.EnterKeyTyping)
                 .PermitReentry(WebPackStateMachineTrigger.EnterKeyTyping)
                .Permit(WebPackStateMachineTrigger.CloseClicked, State.Completed)
                .Permit(WebPackStateMachineTrigger.EnterKeyAccept, State.EnterKeyAccept)
                .Permit(WebPackStateMachineTrigger.EnterKeyGetKey, State.Offer)
                .OnEntryFrom(WrapTriggerWithParameters(WebPackStateMachineTrigger.EnterKeyTyping), OnEnterKeyTyping);

            // Re-entered on each EnterKeyTyping trigger so the newest key is reported. Accepting
            // joins the shared EnterKeyAccept state, after which the branch is no longer tracked.
            _stateMachine.Configure(State.EnterKeyTypingFromDiscount)
                 .PermitReentry(WebPackStateMachineTrigger.EnterKeyTyping)
                .Permit(WebPackStateMachineTrigger.CloseClicked, State.Completed)
                .Permit(WebPackStateMachineTrigger.EnterKeyAccept, State.EnterKeyAccept)
                .Permit(WebPackStateMachineTrigger.EnterKeyGetKey, State.DiscountOffer)
                .OnEntryFrom(WrapTriggerWithParameters(WebPackStateMachineTrigger.EnterKeyTyping), OnEnterKeyTyping);

            // Entered only through EnterKeyAccept, whose first argument must be the key string.
            // From here the flow ends via SuccessDialog or CloseClicked.
            _stateMachine.Configure(State.EnterKeyAccept)
                .Permit(WebPackStateMachineTrigger.CloseClicked, State.Completed)
                .Permit(WebPackStateMachineTrigger.SuccessDialogShow, State.SuccessDialog)
                .OnEntryFrom(WrapTriggerWithParameters(WebPackStateMachineTrigger.EnterKeyAccept), OnEnterKeyAccept);

            // Closing the installed-key view goes straight back to Initial, skipping Completed and
            // its event.
            _stateMachine.Configure(State.EnterKeyInstalled)
                .Permit(WebPackStateMachineTrigger.CloseClicked, State.Initial)
                .OnEntryFrom(WrapTriggerWithParameters(WebPackStateMachineTrigger.EnterKeyInstalledShow), OnEnterKeyInstalledShow);

            // Closing and OK both end the flow the same way.
            _stateMachine.Configure(State.SuccessDialog)
                .Permit(WebPackStateMachineTrigger.CloseClicked, State.Completed)
                .Permit(WebPackStateMachineTrigger.SuccessDialogOkClicked, State.Completed)
                .OnEntry(OnSuccessDialog);

            // Its only exit is CompletedEventFired, which OnCompleted fires itself.
            _stateMachine.Configure(State.Completed)
                .Permit(WebPackStateMachineTrigger.CompletedEventFired, State.Initial)
                .OnEntry(OnCompleted);
        }

        private void OnNewOfferWindowShow(object parameter)
        {
            _wrapper.Execute(() =>
            {
                NewOfferWindowShown();
            });
        }

        /// <summary>
        /// Raises Completed, then fires CompletedEventFired inside the same executor action to
        /// reset the machine to Initial.
        /// </summary>
        private void OnCompleted()
        {
            _wrapper.Execute(() =>
            {
                Completed();
                Fire(WebPackStateMachineTrigger.CompletedEventFired);
            });
        }

        private void OnSuccessDialog()
        {
            _wrapper.Execute(() => SuccessDialog(this, EventArgs.Empty));
        }

        public State CurrentState { get; private set; }

        /// <summary>
        /// Triggers not permitted in CurrentState make Stateless throw InvalidOperationException.
        /// The parameters array goes in whole as the one object argument, which entry handlers cast
        /// back to object[]. Firing with no arguments where a handler reads element zero throws.
        /// </summary>
        public void Fire(WebPackStateMachineTrigger trigger, params object[] parameters)
        {
            var triggerWithParameters = WrapTriggerWithParameters(trigger);
            _stateMachine.Fire<object>(triggerWithParameters, parameters);
        }

        /// <summary>
        /// A new wrapper per call is enough, since Stateless matches entry handlers by the wrapped
        /// trigger value.
        /// </summary>
        private StateMachine<State, WebPackStateMachineTrigger>.TriggerWithParameters<object> WrapTriggerWithParameters(WebPackStateMachineTrigger trigger)
        {
            return new StateMachine<State, WebPackStateMachineTrigger>.TriggerWithParameters<object>(trigger);
        }

        private void OnUrlFastspringOpening(object param)
        {
            // The first Fire argument must be the IOffer being bought.
            var paramsArray = (object[])param;
            var offer = (IOffer)paramsArray[0];

            _wrapper.Execute(() =>
            {
                UrlFastspringOpening(this, new OfferAcceptedEventArgs(offer));
            });
        }

        private void OnUrlPayPalOpening(object param)
        {
            var paramsArray = (object[]) param;
            var offer = (IOffer) paramsArray[0];

            _wrapper.Execute(() =>
            {
                UrlPayPalOpening(this, new OfferAcceptedEventArgs(offer));
            });
        }

        private void OnOfferShow()
        {
            _wrapper.Execute(() =>
            {
                OfferShow(this, EventArgs.Empty);
            });
        }

        /// <summary>
        /// Runs on every entry to DiscountOffer, including returns from key entry on the discount
        /// side.
        /// </summary>
        private void OnDiscountOfferShow()
        {
            _wrapper.Execute(() =>
            {
                DiscountOfferShow(this, EventArgs.Empty);
            });
        }

        private void OnEnterKeyShow()
        {
            _wrapper.Execute(() =>
            {
                EnterKeyShow(this, EventArgs.Empty);
            });
        }

        private void OnEnterKeyTyping(object param)
        {
            // The key string is the first Fire argument. The same handler serves both
            // EnterKeyTyping and EnterKeyTypingFromDiscount.
            var licenseKey = (string)((object[])param)[0];

            _wrapper.Execute(() =>
            {
                EnterKeyTyping(this, new KeyChangedEventArgs(licenseKey));
            });
        }

        private void OnEnterKeyAccept(object param)
        {
            var licenseKey = (string)((object[])param)[0];

            _wrapper.Execute(() =>
            {
                EnterKeyAccept(this, new KeyChangedEventArgs(licenseKey));
            });
        }

        /// <summary>
        /// Reached only from Initial, with the installed key as the first argument.
        /// </summary>
        private void OnEnterKeyInstalledShow(object param)
        {
            var licenseKey = (string)((object[])param)[0];

            _wrapper.Execute(() =>
            {
                EnterKeyInstalled(this, new KeyChangedEventArgs(licenseKey));
            });
        }
    }
}
