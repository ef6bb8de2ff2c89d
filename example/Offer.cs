/*
 * An immutable product and price pair for the offer screen and the link generators; Currency is
 * fixed at USD.
 */
using Common.Tools;
using Monetization.Payments;

namespace Example
{
    public class Offer : IOffer
    {
        public Offer(Products product, decimal price)
        {
            Product = product;
            Price = price;
        }

        public Products Product { get; }
        public decimal Price { get; }
        public Currency Currency => Currency.USD;
    }
}
