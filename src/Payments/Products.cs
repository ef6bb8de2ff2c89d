/*
 * The products that can be offered; Unset comes first and so is the default value, 0.
 */
namespace Monetization.Payments
{
    public enum Products
    {
        Unset,
        Fac_UnlimitedPack,
        Fac_OneYearPack,
        InternetVideosPackOneYear,
        InternetVideosPackUnlimited,
        AudioVideoPackOneYear,
        AudioVideoPackUnlimited
    }
}
