// Stand-in for the maker's Common library: checks a key against the licence server.
using System;

namespace Common.Tools.License
{
    public interface ILicenseChecker
    {
        KeyValidationResult CheckKey(string key, bool online);
        event EventHandler LicenseInvalid;
    }
}
