/*
 * Checks MegaPack against the LicenseChecker stub, which refuses every key. Building the pack with
 * a stored key deletes that key and leaves the pack uninstalled, and activating a typed key
 * neither saves it nor raises Activated.
 */
using Common.Tools.License;
using Monetization.Packs;
using Monetization.Tests.Doubles;
using Xunit;

namespace Monetization.Tests
{
    public class PackTests
    {
        [Fact]
        public void MegaPack_RefusedStoredKey_IsDeletedAndActivationSavesNothing()
        {
            var storage = new MemoryLicenseStorage { Key = "STORED-KEY" };
            var pack = new MegaPack(storage, new LicenseChecker());
            var activated = 0;
            pack.Activated += p => activated++;

            // This is checked right after construction, so the stored key is checked and removed
            // while the MegaPack is being built.
            Assert.Null(storage.Key);
            Assert.False(pack.IsInstalled);
            Assert.False(pack.GetLicense().CanBeUsedOnThisPc);

            pack.Activate("TYPED-KEY");

            Assert.Equal(0, storage.Saves);
            Assert.Equal(0, activated);
            Assert.False(pack.IsInstalled);
        }
    }
}
