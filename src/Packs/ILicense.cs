/*
 * Wraps one license-key check behind ILicense. License asks the injected checker once, when it is
 * constructed, and then answers every query from that stored result.
 */
namespace Monetization.Packs
{
    using Common.Tools;
    using Common.Tools.License;

    public interface ILicense
    {
        bool IsKeyValid();
        bool IsKeyExpired();
        bool IsKeyBlacklisted();
        bool IsKeyActivatedOnAnotherPC();

        string Key { get; }
        bool CanBeUsedOnThisPc { get; }
    }

    public class License : ILicense
    {
        private readonly KeyValidationResult _keyValidationResult;

        public License(ILicenseChecker licenseChecker, string key)
        {
            // The key is checked only here, so a License never reflects later changes to the key's
            // status; build a new instance to check again.
            _keyValidationResult = licenseChecker.CheckKey(key, true);

            Key = key;
        }

        public bool IsKeyValid() { return _keyValidationResult.IsKeyValid; }
        public bool IsKeyExpired() { return _keyValidationResult.IsKeyExpired; }
        public bool IsKeyBlacklisted() { return _keyValidationResult.IsKeyBlackListed; }
        public bool IsKeyActivatedOnAnotherPC() { return _keyValidationResult.IsKeyActivatedOnOtherPc; }

        public string Key { get; }
        /// <summary>
        /// All four flags must agree. For example, a valid, non-blacklisted, unclaimed key that has
        /// expired gives true &amp;&amp; true &amp;&amp; true &amp;&amp; false, which is false.
        /// </summary>
        public bool CanBeUsedOnThisPc => IsKeyValid() && !IsKeyBlacklisted() && !IsKeyActivatedOnAnotherPC() && !IsKeyExpired();
    }
}
