/*
 * A BasePack with no behaviour of its own, built from the same license storage and checker.
 */
using Common.Tools.License;
using Monetization.Services;

namespace Monetization.Packs
{
    public class MegaPack : BasePack
    {
        public MegaPack(ILicenseStorage licenseStorage, ILicenseChecker licenseChecker)
            : base(licenseStorage, licenseChecker)
        {

        }
    }
}
