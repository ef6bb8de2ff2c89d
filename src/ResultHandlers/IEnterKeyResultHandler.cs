/*
 * Receives what the user did on the key screen: accepted a key, changed it, asked for a key or
 * asked to reactivate one.
 */
namespace Monetization.ResultHandlers
{
    public interface IEnterKeyResultHandler
    {
        void HandleEnteredKeyAccept(string key);
        void HandleKeyChanged(string key);
        void HandleGetKeyLink();
        void HandleReactivateKeyLink(string key);
    }
}
