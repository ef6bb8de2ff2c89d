/*
 * Persists one licence key, which can be read, replaced or deleted.
 */
namespace Monetization.Services
{
    public interface ILicenseStorage
    {
        string Read();
        void Save(string key);
        void Delete();
    }
}
