/*
 * Receives a barrier screen's accept, close and shown results.
 */
namespace Monetization.ResultHandlers
{
    public interface IBarrierHandler
    {
        void HandleAccept();
        void HandleClose();
        void HandleShown();
    }
}
