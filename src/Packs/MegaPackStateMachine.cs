/*
 * Drives a purchase dialog flow as a Stateless state machine whose state lives in CurrentState.
 * Callers push user actions in through Fire, with the offer or typed key as the first extra
 * argument. The machine checks the trigger against the transitions configured in the constructor,
 * moves state and runs entry handlers. Each handler unpacks its argument and raises a matching
 * event through the injected executor. Entering Completed raises Completed and fires
 * CompletedEventFired, which returns the machine to Initial so the flow can start again.
 */
namespace Monetization.Packs
{
    using System;
    using Stateless;
    using Common.Tools;
    using Monetization.Payments;

    public class MegaPackStateMachine : IMegaPackStateMachine
    {
        /// <summary>
        /// Every event is raised inside this executor's Execute call, so how and when subscribers
        /// run depends on that executor.
        /// </summary>
        private readonly IExecutor _wrapper;
        private readonly StateMachine<State, MegaPackStateMachineTrigger> _stateMachine;
        
        /// <summary>
        /// Events start with an empty delegate, so they can be invoked without a null check even
        /// when nobody has subscribed.
        /// </summary>
        public event EventHandler<OfferAcceptedEventArgs> UrlFastspringOpening = delegate { };
        public event EventHandler<OfferAcceptedEventArgs> UrlPayPalOpening = delegate { };
        public event EventHandler OfferShow = delegate { };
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
            EnterKey,
            OpenPayPalUrl,
            OpenFastSpringUrl,
            EnterKeyTyping,
            SuccessDialog,
            EnterKeyAccept,
            EnterKeyInstalled,
            Completed
        }


        public MegaPackStateMachine(IExecutor wrapper, State initial = State.Initial)
        {
            _wrapper = wrapper;

            CurrentState = initial;
            // The machine reads and writes state through CurrentState rather than keeping its own
            // copy, so the constructor's initial argument lets a flow start in any state.
            _stateMachine = new StateMachine<State, MegaPackStateMachineTrigger>(() => CurrentState, s => CurrentState = s);

            _stateMachine.Configure(State.Initial)
                .Permit(MegaPackStateMachineTrigger.OfferShow, State.Offer)
                .Permit(MegaPackStateMachineTrigger.EnterKeyInstalledShow, State.EnterKeyInstalled);

            // Closing the offer ends the flow directly, and both payment buttons lead to a
            // URL-opening state and then to key entry. OnEntry runs on every arrival, including a
            // return from key entry via EnterKeyGetKey. The OnEntryFrom handler adds
            // NewOfferWindowShown only when the state is reached by the OfferShow trigger from
            // Initial.
            _stateMachine.Configure(State.Offer)
                .Permit(MegaPackStateMachineTrigger.OfferPayPalButtonClicked, State.OpenPayPalUrl)
                .Permit(MegaPackStateMachineTrigger.OfferFastSpringButtonClicked, State.OpenFastSpringUrl)
                .Permit(MegaPackStateMachineTrigger.OfferAlreadyHaveKeyClicked, State.EnterKey)
                .Permit(MegaPackStateMachineTrigger.CloseClicked, State.Completed)
                .OnEntry(OnOfferShow)
                .OnEntryFrom(WrapTriggerWithParameters(MegaPackStateMachineTrigger.OfferShow), OnNewOfferWindowShow);

            // This state is entered only through the PayPal button trigger, so the handler always
            // runs and expects the offer as the first argument of that Fire call. UrlOpened then
            // moves on to key entry.
            _stateMachine.Configure(State.OpenPayPalUrl)
                .Permit(MegaPackStateMachineTrigger.UrlOpened, State.EnterKey)
                .OnEntryFrom(WrapTriggerWithParameters(MegaPackStateMachineTrigger.OfferPayPalButtonClicked), OnUrlPayPalOpening);

            _stateMachine.Configure(State.OpenFastSpringUrl)
                .Permit(MegaPackStateMachineTrigger.UrlOpened, State.EnterKey)
                .OnEntryFrom(WrapTriggerWithParameters(MegaPackStateMachineTrigger.OfferFastSpringButtonClicked), OnUrlFastspringOpening);

            _stateMachine.Configure(State.EnterKey)
                .Permit(MegaPackStateMachineTrigger.CloseClicked, State.Completed)
                .Permit(MegaPackStateMachineTrigger.EnterKeyTyping, State.EnterKeyTyping)
                .Permit(MegaPackStateMachineTrigger.EnterKeyGetKey, State.Offer)
                .OnEntry(OnEnterKeyShow);

            // PermitReentry makes each further EnterKeyTyping trigger leave and re-enter this
            // state, so OnEnterKeyTyping runs again and reports the newest key on every typing
            // update.
            _stateMachine.Configure(State.EnterKeyTyping)
                 .PermitReentry(MegaPackStateMachineTrigger.EnterKeyTyping)
                .Permit(MegaPackStateMachineTrigger.CloseClicked, State.Completed)
                .Permit(MegaPackStateMachineTrigger.EnterKeyAccept, State.EnterKeyAccept)
                .Permit(MegaPackStateMachineTrigger.EnterKeyGetKey, State.Offer)
                .OnEntryFrom(WrapTriggerWithParameters(MegaPackStateMachineTrigger.EnterKeyTyping), OnEnterKeyTyping);

            _stateMachine.Configure(State.EnterKeyAccept)
                .Permit(MegaPackStateMachineTrigger.CloseClicked, State.Completed)
                .Permit(MegaPackStateMachineTrigger.SuccessDialogShow, State.SuccessDialog)
                .OnEntryFrom(WrapTriggerWithParameters(MegaPackStateMachineTrigger.EnterKeyAccept), OnEnterKeyAccept);

            // Reached only from Initial. Closing it goes back to Initial rather than Completed, so
            // the Completed event is not raised on this path.
            _stateMachine.Configure(State.EnterKeyInstalled)
                .Permit(MegaPackStateMachineTrigger.CloseClicked, State.Initial)
                .OnEntryFrom(WrapTriggerWithParameters(MegaPackStateMachineTrigger.EnterKeyInstalledShow), OnEnterKeyInstalledShow);

            _stateMachine.Configure(State.SuccessDialog)
                .Permit(MegaPackStateMachineTrigger.CloseClicked, State.Completed)
                .Permit(MegaPackStateMachineTrigger.SuccessDialogOkClicked, State.Completed)
                .OnEntry(OnSuccessDialog);

            // Completed is a pass-through: its entry handler fires CompletedEventFired, the only
            // trigger permitted here, to return to Initial.
            _stateMachine.Configure(State.Completed)
                .Permit(MegaPackStateMachineTrigger.CompletedEventFired, State.Initial)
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
        /// Raises Completed first and only then fires CompletedEventFired; both run inside the same
        /// executor action.
        /// </summary>
        private void OnCompleted()
        {
            _wrapper.Execute(() =>
            {
                Completed();
                Fire(MegaPackStateMachineTrigger.CompletedEventFired);
            });
        }

        private void OnSuccessDialog()
        {
            _wrapper.Execute(() => SuccessDialog(this, EventArgs.Empty));
        }

        public State CurrentState { get; private set; }

        /// <summary>
        /// Any trigger not permitted in the current state makes Stateless throw
        /// InvalidOperationException, because no unhandled-trigger handler is configured. The whole
        /// parameters array is passed as the single object argument, which is why entry handlers
        /// cast it back to object[].
        /// </summary>
        public void Fire(MegaPackStateMachineTrigger trigger, params object[] parameters)
        {
            var triggerWithParameters = WrapTriggerWithParameters(trigger);
            _stateMachine.Fire<object>(triggerWithParameters, parameters);
        }

        /// <summary>
        /// A fresh wrapper is built on each call. This works because Stateless matches OnEntryFrom
        /// handlers by the underlying trigger value, so separate instances for configuration and
        /// firing still line up.
        /// </summary>
        private StateMachine<State, MegaPackStateMachineTrigger>.TriggerWithParameters<object> WrapTriggerWithParameters(MegaPackStateMachineTrigger trigger)
        {
            return new StateMachine<State, MegaPackStateMachineTrigger>.TriggerWithParameters<object>(trigger);
        }

        private void OnUrlFastspringOpening(object param)
        {
            // Param is the object[] from Fire, and its first element must be an IOffer, otherwise
            // the cast throws.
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

        private void OnEnterKeyShow()
        {
            _wrapper.Execute(() =>
            {
                EnterKeyShow(this, EventArgs.Empty);
            });
        }

        /// <summary>
        /// The typed key arrives as the first element of the Fire arguments and must be a string; a
        /// null key passes the cast unchanged.
        /// </summary>
        private void OnEnterKeyTyping(object param)
        {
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
