/*
 * Drives the pack-sale windows. One container view model hosts the offer, optional discount offer
 * and enter-key screens, and the Show methods switch among them. The container is opened through
 * the navigator only when it is not already visible. InitializeViewModels must run exactly once
 * before any other public method: a second call throws, and each other public method throws
 * beforehand. View-model events go to the offer and enter-key handlers given at initialization,
 * while each barrier window gets the handler passed with it.
 */
using System;
using Common.DravotoDialogs;
using Common.Services.Interfaces;
using Common.Tools;
using Monetization.ResultHandlers;
using Monetization.ViewModels;

namespace Monetization.Services
{
    public class PackSaleUiService : IPackSaleUiService
    {
        private readonly IPackViewModelsFactory _packViewModelsFactory;
        private readonly INavigator _navigator;
        private readonly INotifyDialogShower _notifyDialogShower;

        private IPackStateViewModel _containerViewModel;
        /// <summary>
        /// Set when the container is navigated to, and cleared by the close button or
        /// CloseEnterKey. While it is true, EnsureContainerViewVisible only switches screens and
        /// does not navigate again.
        /// </summary>
        private bool _containerViewVisible;

        private bool _isInitialized;

        public PackSaleUiService(IPackViewModelsFactory packViewModelsFactory, INavigator navigator,
            INotifyDialogShower notifyDialogShower)
        {
            _packViewModelsFactory = packViewModelsFactory;
            _navigator = navigator;
            _notifyDialogShower = notifyDialogShower;
        }

        public void InitializeViewModels(IOfferResultHandler offerHandler, IEnterKeyResultHandler enterKeyHandler)
        {
            // The flag is set before the view models are built. If a factory call throws, the
            // service still counts as initialized and cannot be initialized again.
            if (_isInitialized) throw new InvalidOperationException("Already initialized");
            _isInitialized = true;

            _containerViewModel = _packViewModelsFactory.CreatePackContainerViewModel();
            InitializeDiscountOfferViewModel(offerHandler);
            InitializeOfferViewModel(offerHandler);
            InitializeEnterKeyViewModel(enterKeyHandler);

            // Both close subscribers run in subscription order: the offer handler first, then the
            // visibility flag is cleared, so the next Show call opens the container again.
            _containerViewModel.OnCloseClicked += offerHandler.HandleClose;
            _containerViewModel.OnCloseClicked += () => { _containerViewVisible = false; };
        }

        private void InitializeDiscountOfferViewModel(IOfferResultHandler offerHandler)
        {
            _containerViewModel.DiscountOfferViewModel = _packViewModelsFactory.CreateDiscountOfferViewModel();
            // If there is no discount factory, the discount slot stays null and no buttons are
            // wired for it.
            if (_containerViewModel.DiscountOfferViewModel == null) return;
            _containerViewModel.DiscountOfferViewModel.OnPayPalButtonClicked += offerHandler.HandlePayWithPayPal;
            _containerViewModel.DiscountOfferViewModel.OnFastSpringButtonClicked += offerHandler.HandlePayWithFastSpring;
            _containerViewModel.DiscountOfferViewModel.OnAlreadyHaveKeyButtonClicked +=
                offerHandler.HandleAlreadyHaveKey;
        }

        public void ShowBarrier(IBarrierViewModel barrierViewModel, IBarrierHandler handler)
        {
            EnsureInitialized();

            barrierViewModel.AcceptOfferPressed += handler.HandleAccept;
            barrierViewModel.ClosePressed += handler.HandleClose;

            // The shown callback is attached only for the duration of NavigateTo and removed in
            // finally. HandleShown therefore fires just for windows shown during this navigation,
            // and the subscription is dropped even if navigation throws.
            Action<object> windowShown = viewModel =>
            {
                handler.HandleShown();
            };

            _navigator.WindowShown += windowShown;

            try
            {
                _navigator.NavigateTo(barrierViewModel);
            }
            finally
            {
                _navigator.WindowShown -= windowShown;
            }
        }

        public void ShowOffer()
        {
            EnsureInitialized();

            _containerViewModel.SwitchTo(_containerViewModel.OfferViewModel);
            EnsureContainerViewVisible();
        }

        public void ShowDiscountOffer()
        {
            EnsureInitialized();

            _containerViewModel.SwitchTo(_containerViewModel.DiscountOfferViewModel);
            EnsureContainerViewVisible();
        }

        public void ShowEnterKey()
        {
            EnsureInitialized();

            _containerViewModel.SwitchTo(_containerViewModel.EnterKeyViewModel);
            EnsureContainerViewVisible();
        }

        private void EnsureContainerViewVisible()
        {
            if (!_containerViewVisible)
            {
                _containerViewVisible = true;
                _navigator.NavigateTo(_containerViewModel);
            }
        }


        public void ShowEnterKeyInstalled(string key)
        {
            EnsureInitialized();

            // A fresh enter-key view model replaces the one built at initialization. Its only
            // accept subscriber closes the window, so this screen reports no key changes or
            // accepts to the enter-key handler, and later ShowEnterKey calls show this instance.
            _containerViewModel.EnterKeyViewModel = _packViewModelsFactory.CreateEnterKeyViewModel();
            _containerViewModel.EnterKeyViewModel.OnAcceptButtonClicked += s => { CloseEnterKey(); };
            _containerViewModel.EnterKeyViewModel.Key = key;
            // The key field is locked and a valid, unblocked, non-demo result is applied directly,
            // so the installed key is shown as accepted without validating it again.
            _containerViewModel.EnterKeyViewModel.IsEnterKeyFieldDisabled = true;

            ApplyKeyValidationResult(new KeyValidationResult(isValid: true, isBlocked: false, key: key,
                activationExpired: false, isDemoKey: false, canReactivate: false));

            _containerViewModel.SwitchTo(_containerViewModel.EnterKeyViewModel);
            EnsureContainerViewVisible();
        }

        private void EnsureInitialized()
        {
            if (!_isInitialized) throw new InvalidOperationException("Not initialized");
        }

        public void ApplyKeyValidationResult(KeyValidationResult keyValidationResult)
        {
            EnsureInitialized();

            var viewModel = _containerViewModel.EnterKeyViewModel;
            // Equals is called on the view model's Key, so Key must be non-null here. An equal key
            // is not reassigned, which keeps this call from raising a Key change.
            if (!viewModel.Key.Equals(keyValidationResult.Key))
                viewModel.Key = keyValidationResult.Key;

            viewModel.KeyValidationResult = keyValidationResult;
        }

        public void CloseBarrier()
        {
            EnsureInitialized();
            // Closes by view-model type rather than by instance, because ShowBarrier keeps no
            // reference to the barrier it opened.
            _navigator.Close(typeof(IBarrierViewModel));
        }

        public void CloseEnterKey()
        {
            EnsureInitialized();
            _navigator.Close(_containerViewModel);
            // Cleared here as well as on the close button, so a later Show call navigates to the
            // container again.
            _containerViewVisible = false;
        }

        public void ShowSuccessDialog()
        {
            EnsureInitialized();
            _notifyDialogShower.Show();
        }

        private void InitializeOfferViewModel(IOfferResultHandler offerHandler)
        {
            _containerViewModel.OfferViewModel = _packViewModelsFactory.CreateOfferViewModel();
            _containerViewModel.OfferViewModel.OnAlreadyHaveKeyButtonClicked += offerHandler.HandleAlreadyHaveKey;
            _containerViewModel.OfferViewModel.OnPayPalButtonClicked += offerHandler.HandlePayWithPayPal;
            _containerViewModel.OfferViewModel.OnFastSpringButtonClicked += offerHandler.HandlePayWithFastSpring;
        }

        private void InitializeEnterKeyViewModel(IEnterKeyResultHandler enterKeyHandler)
        {
            _containerViewModel.EnterKeyViewModel = _packViewModelsFactory.CreateEnterKeyViewModel();
            _containerViewModel.EnterKeyViewModel.OnAcceptButtonClicked += enterKeyHandler.HandleEnteredKeyAccept;

            // Key edits arrive only as PropertyChanged, so just changes to Key are forwarded to
            // HandleKeyChanged. These lambdas read the Key of whichever enter-key view model the
            // container holds when they run.
            _containerViewModel.EnterKeyViewModel.PropertyChanged += (o, args) =>
            {
                if (args.PropertyName == nameof(_containerViewModel.EnterKeyViewModel.Key))
                    enterKeyHandler.HandleKeyChanged(_containerViewModel.EnterKeyViewModel.Key);
            };
            _containerViewModel.EnterKeyViewModel.OnGetKeyLinkClicked +=
                (o, args) => { enterKeyHandler.HandleGetKeyLink(); };
            _containerViewModel.EnterKeyViewModel.OnReactivateKeyClicked += (o, args) =>
            {
                enterKeyHandler.HandleReactivateKeyLink(_containerViewModel.EnterKeyViewModel.Key);
            };
            // The enter-key button and the accept event both end in HandleEnteredKeyAccept. The
            // button passes the view model's current Key.
            _containerViewModel.EnterKeyViewModel.OnEnterKeyButtonClicked +=
                (o, args) => { enterKeyHandler.HandleEnteredKeyAccept(_containerViewModel.EnterKeyViewModel.Key); };
        }
    }
}
