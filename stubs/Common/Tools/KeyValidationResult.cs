// Stand-in for the maker's Common library: what a licence check found out about a key.
namespace Common.Tools
{
    public class KeyValidationResult
    {
        public KeyValidationResult(bool isValid, bool isBlocked, string key, bool activationExpired, bool isDemoKey,
            bool canReactivate, bool isActivatedOnOtherPc = false)
        {
            IsKeyValid = isValid;
            IsKeyBlackListed = isBlocked;
            Key = key;
            IsKeyExpired = activationExpired;
            CanReactivate = canReactivate;
            IsKeyActivatedOnOtherPc = isActivatedOnOtherPc;
        }

        public bool IsKeyValid { get; }
        public bool IsKeyBlackListed { get; }
        public bool IsKeyExpired { get; }
        public bool IsKeyActivatedOnOtherPc { get; }
        public string Key { get; }
        public bool CanReactivate { get; }
    }
}
