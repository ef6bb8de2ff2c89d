/*
 * The key screen as the UI service sees it: the key text, a disable flag, the last check result
 * and events for its four buttons. It does not expose ValidationMessage, so Program casts to the
 * class to read it.
 */
using System;
using System.ComponentModel;
using Common.Tools;

namespace Monetization.ViewModels
{
    public interface IEnterKeyViewModel : INotifyPropertyChanged
    {
        string Key { get; set; }
        bool IsEnterKeyFieldDisabled { get; set; }
        KeyValidationResult KeyValidationResult { get; set; }

        event Action<string> OnAcceptButtonClicked;
        event EventHandler OnGetKeyLinkClicked;
        event EventHandler OnReactivateKeyClicked;
        event EventHandler OnEnterKeyButtonClicked;
    }
}
