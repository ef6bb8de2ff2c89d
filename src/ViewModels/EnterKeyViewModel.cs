/*
 * Holds the key field's text and the last licence check result, and turns the key screen's button
 * presses into events. Setting KeyValidationResult derives both ValidationMessage and
 * CanReactivate from it, and each raises PropertyChanged, while Key raises it only when its value
 * really changes. The four command methods only raise their event, so the subscriber decides what
 * happens.
 */
using System;
using System.ComponentModel;
using Common.Tools;
using Monetization.Services;

namespace Monetization.ViewModels
{
    /// <summary>
    /// The key entry screen. Setting KeyValidationResult turns it into the message shown under the
    /// key field.
    /// </summary>
    public class EnterKeyViewModel : IEnterKeyViewModel
    {
        private readonly IKeyValidationTextProvider _keyValidationTextProvider;

        /// <summary>
        /// Starts empty rather than null, so Accept passes an empty string if nothing was typed.
        /// </summary>
        private string _key = string.Empty;
        private KeyValidationResult _keyValidationResult;
        private string _validationMessage = string.Empty;
        private bool _canReactivate;

        public EnterKeyViewModel(IKeyValidationTextProvider keyValidationTextProvider)
        {
            _keyValidationTextProvider = keyValidationTextProvider;
        }

        /// <summary>
        /// The empty delegates let every event be raised directly without a null check, even with
        /// no subscriber.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        public event Action<string> OnAcceptButtonClicked = delegate { };
        public event EventHandler OnGetKeyLinkClicked = delegate { };
        public event EventHandler OnReactivateKeyClicked = delegate { };
        public event EventHandler OnEnterKeyButtonClicked = delegate { };

        public string Key
        {
            get { return _key; }
            set
            {
                // Assigning the same text again raises no PropertyChanged.
                if (_key == value) return;
                _key = value;
                OnPropertyChanged(nameof(Key));
            }
        }

        /// <summary>
        /// Unlike the other properties, setting this raises no PropertyChanged.
        /// </summary>
        public bool IsEnterKeyFieldDisabled { get; set; }

        public KeyValidationResult KeyValidationResult
        {
            get { return _keyValidationResult; }
            set
            {
                // There is no equality check, so assigning the same result again still recomputes
                // the message and raises both notifications. The value must not be null, because
                // GetValidationMessage reads its Key first.
                _keyValidationResult = value;
                // The message is set before CanReactivate, so a listener on ValidationMessage
                // still sees the old CanReactivate.
                ValidationMessage = GetValidationMessage(value);
                CanReactivate = value.CanReactivate;
            }
        }

        public string ValidationMessage
        {
            get { return _validationMessage; }
            private set
            {
                _validationMessage = value;
                OnPropertyChanged(nameof(ValidationMessage));
            }
        }

        public bool CanReactivate
        {
            get { return _canReactivate; }
            private set
            {
                _canReactivate = value;
                OnPropertyChanged(nameof(CanReactivate));
            }
        }

        /// <summary>
        /// The checks run in priority order and the first match wins. For example, an empty key
        /// also marked invalid gives EmptyKeyText. A non-empty valid key that is both expired and
        /// activated on another PC gives ExpiredKeyText. A valid, unblocked, unexpired key not
        /// active elsewhere gives an empty string, which clears the message.
        /// </summary>
        private string GetValidationMessage(KeyValidationResult result)
        {
            if (string.IsNullOrEmpty(result.Key)) return _keyValidationTextProvider.EmptyKeyText;
            // An invalid key and a blacklisted one get the same illegal-key text.
            if (!result.IsKeyValid || result.IsKeyBlackListed) return _keyValidationTextProvider.IllegalKeyText;
            if (result.IsKeyExpired) return _keyValidationTextProvider.ExpiredKeyText;
            if (result.IsKeyActivatedOnOtherPc) return _keyValidationTextProvider.AlreadyActivatedKeyText;
            return string.Empty;
        }

        public void Accept()
        {
            // Sends the current Key text, not the key held in the last validation result.
            OnAcceptButtonClicked(Key);
        }

        public void EnterKey()
        {
            OnEnterKeyButtonClicked(this, EventArgs.Empty);
        }

        public void GetKey()
        {
            OnGetKeyLinkClicked(this, EventArgs.Empty);
        }

        public void ReactivateKey()
        {
            OnReactivateKeyClicked(this, EventArgs.Empty);
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
