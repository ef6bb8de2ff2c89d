/*
 * Test offer for any product at a fixed 19.95 EUR that is also its own payment info. Each instance
 * gets a fresh PaymentSessionId, so a test can look for it in a generated link.
 */
using System;
using Common.Tools;
using Monetization.Payments;

namespace Monetization.Tests.Doubles
{
    public class Offer : IOffer, IPaymentInfo
    {
        public Offer(Products product) { Product = product; }

        public Products Product { get; }
        public decimal Price => 19.95m;
        public Currency Currency => Currency.EUR;
        IOffer IPaymentInfo.Offer => this;
        public Guid PaymentSessionId { get; } = Guid.NewGuid();
    }
}
