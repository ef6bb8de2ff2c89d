/*
 * Adds nothing to BasePack and only passes the license storage and checker to the base
 * constructor.
 */
namespace Monetization.Packs
{
    using Services;
    using Common.Tools.License;

    public class WebPack : BasePack 
    {
        public WebPack(ILicenseStorage licenseStorage, ILicenseChecker licenseChecker) : 
            base(licenseStorage, licenseChecker)
        {
        }
    }
}
