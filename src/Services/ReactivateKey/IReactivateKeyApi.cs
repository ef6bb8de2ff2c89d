/*
 * Asks for a key to be reactivated for one machine id, given as a string, and returns the server's
 * answer.
 */
using Monetization.Model;

namespace Monetization.Services.ReactivateKey
{
    public interface IReactivateKeyApi
    {
        ReactivateResponse ReactivateKeyForMachine(string key, string guid);
    }
}
