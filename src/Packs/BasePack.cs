/*
 * Holds one pack's license state. The constructor loads any stored key and wraps it in a License.
 * Activate replaces that license with a new key once the key can be used on this PC, saves the key
 * and raises Activated. When the license checker reports an invalid license, the stored key is
 * deleted. IsInstalled needs all three: a license object, a saved key and a license usable here.
 */
using System;
using Common.Tools.License;
using Monetization.Services;

namespace Monetization.Packs
{
    public class BasePack : IPack
    {
        private ILicense _license;
        private readonly ILicenseStorage _licenseStorage;
        private readonly ILicenseChecker _licenseChecker;

        private bool _licenseSaved;

        public BasePack(ILicenseStorage licenseStorage, ILicenseChecker licenseChecker)
        {
            _licenseStorage = licenseStorage;
            _licenseChecker = licenseChecker;

            var key = _licenseStorage.Read();
            if (!String.IsNullOrEmpty(key))
            {
                // This flag is set only for a non-empty stored key. An empty or missing key still
                // yields a License object, but IsInstalled stays false.
                _licenseSaved = true;
            }
            licenseChecker.LicenseInvalid += OnLicenseInvalid;
            _license = new License(licenseChecker, key);
        }

        private void OnLicenseInvalid(object sender, EventArgs e)
        {
            _licenseStorage.Delete();
        }

        public void Activate(string key)
        {
            if (IsInstalled) throw new InvalidOperationException("Pack already installed");

            var license = new License(_licenseChecker, key);
            // A key that fails this check is ignored without error: nothing is saved, the current
            // license stays, and Activated is not raised.
            if (license.CanBeUsedOnThisPc)
            {
                _licenseStorage.Save(license.Key);
                _license = license;
                _licenseSaved = true;

                Activated?.Invoke(this);
            }
        }

        public bool IsInstalled => _license != null && _licenseSaved && _license.CanBeUsedOnThisPc;

        public ILicense GetLicense()
        {
            return _license;
        }

        public event Action<IPack> Activated;
    }
}
