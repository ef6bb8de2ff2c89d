/*
 * Wraps an offer with a payment session id, a new Guid made once per instance, so two PaymentInfo
 * objects over one offer get different ids.
 */
using System;
using Monetization.Payments;

namespace Example
{
    public class PaymentInfo : IPaymentInfo
    {
        public PaymentInfo(IOffer offer)
        {
            Offer = offer;
        }

        public IOffer Offer { get; }
        public Guid PaymentSessionId { get; } = Guid.NewGuid();
    }
}
