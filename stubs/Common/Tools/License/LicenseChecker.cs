// Stand-in for the licence server's checker in the maker's Common library. The licence server is not
// rebuilt: this stand-in refuses every key and reports a non-empty key as invalid.
using System;

namespace Common.Tools.License
{
    public class LicenseChecker : ILicenseChecker
    {
        public KeyValidationResult CheckKey(string key, bool online)
        {
            if (!string.IsNullOrEmpty(key))
                LicenseInvalid?.Invoke(this, EventArgs.Empty);

            return new KeyValidationResult(isValid: false, isBlocked: false, key: key, activationExpired: false,
                isDemoKey: false, canReactivate: false);
        }

        public event EventHandler LicenseInvalid;
    }
}
