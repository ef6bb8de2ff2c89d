/*
 * In-memory licence storage: Key holds the stored key, Saves counts calls to Save, and Delete sets
 * Key to null.
 */
using Monetization.Services;

namespace Monetization.Tests.Doubles
{
    public class MemoryLicenseStorage : ILicenseStorage
    {
        public string Key;
        public int Saves;

        public string Read() => Key;
        public void Save(string key) { Key = key; Saves++; }
        public void Delete() => Key = null;
    }
}
