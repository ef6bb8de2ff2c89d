// Stand-in for the maker's Common library: the ISO 4217 code of a currency.
namespace Common.Tools
{
    public static class CurrencyExtensions
    {
        public static string ToCurrencyCode(this Currency currency)
        {
            return currency.ToString();
        }
    }
}
