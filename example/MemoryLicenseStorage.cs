/*
 * Keeps the licence key in memory. Save replaces it, Delete sets it to null and Read returns it,
 * while Program seeds Key directly.
 */
using Monetization.Services;

namespace Example
{
    public class MemoryLicenseStorage : ILicenseStorage
    {
        public string Key { get; set; }

        public string Read() => Key;
        public void Save(string key) => Key = key;
        public void Delete() => Key = null;
    }
}
