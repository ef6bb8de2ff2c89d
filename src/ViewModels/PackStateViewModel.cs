/*
 * The sale window's state. It holds the three screen view models in settable properties and shows
 * one of them as CurrentViewModel, which SwitchTo replaces and announces through PropertyChanged.
 * Title reads the purchase header on every access, and Close only raises OnCloseClicked, leaving
 * the closing itself to the subscriber.
 */
using System;
using System.ComponentModel;
using Monetization.Services;

namespace Monetization.ViewModels
{
    /// <summary>
    /// The pack sale window; it shows one of its screens at a time as CurrentViewModel.
    /// </summary>
    public class PackStateViewModel : IPackStateViewModel, INotifyPropertyChanged
    {
        private readonly IPackFormsTextProvider _packFormsTextProvider;
        /// <summary>
        /// Null until the first SwitchTo.
        /// </summary>
        private object _currentViewModel;

        public PackStateViewModel(IPackFormsTextProvider packFormsTextProvider)
        {
            _packFormsTextProvider = packFormsTextProvider;
        }

        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        public event Action OnCloseClicked = delegate { };

        public string Title => _packFormsTextProvider.PurchaseHeaderText;

        /// <summary>
        /// These are plain auto-properties: assigning one raises no PropertyChanged and does not
        /// change CurrentViewModel.
        /// </summary>
        public IOfferViewModel OfferViewModel { get; set; }
        public IDiscountOfferViewModel DiscountOfferViewModel { get; set; }
        public IEnterKeyViewModel EnterKeyViewModel { get; set; }

        public object CurrentViewModel
        {
            get { return _currentViewModel; }
            private set
            {
                // There is no equality check, so switching to the screen already current still
                // raises PropertyChanged.
                _currentViewModel = value;
                PropertyChanged(this, new PropertyChangedEventArgs(nameof(CurrentViewModel)));
            }
        }

        public void SwitchTo(object viewModel)
        {
            CurrentViewModel = viewModel;
        }

        public void Close()
        {
            OnCloseClicked();
        }
    }
}
