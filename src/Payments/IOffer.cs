/*
 * What one offer sells and for how much: product, price and currency.
 */
using Common.Tools;

namespace Monetization.Payments
{
    public interface IOffer
    {
        Products Product { get; }
        decimal Price { get; }
        Currency Currency { get; }
    }
}
