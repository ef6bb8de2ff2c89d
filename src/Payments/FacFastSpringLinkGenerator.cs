/*
 * Builds a one-step FastSpring checkout link for the two audio converter packs. The offer's
 * product is mapped to a store product ID, and the ID, price, payment session ID and currency code
 * go into the payment. The payment is then tagged with the session GUID before GenerateLink
 * renders it.
 */
using System;
using Common.Tools;

namespace Monetization.Payments
{
    public class FacFastSpringLinkGenerator : ILinkGenerator
    {
        public string GenerateLinkFor(IPaymentInfo paymentInfo)
        {
            var paymentLink = FastSpringPaymentWithAnalytics.CreateOneStepPayment(
                GetProductId(paymentInfo.Offer.Product), null, paymentInfo.Offer.Price,
                paymentInfo.PaymentSessionId.ToString(), paymentInfo.Offer.Currency.ToCurrencyCode());

            paymentLink.SetPaymentSessionGuid(paymentInfo.PaymentSessionId);
            return paymentLink.GenerateLink();
        }

        private static string GetProductId(Products product)
        {
            // Only the two audio pack products have an ID here. Unset throws
            // InvalidOperationException, and the video packs, like any other value, fall through
            // to ArgumentOutOfRangeException.
            switch (product)
            {
                case Products.Fac_UnlimitedPack:
                    return "dravotoaudioconverterinfinitepackunlimited";
                case Products.Fac_OneYearPack:
                    return "dravotoaudioconverterinfinitepack1year";
                case Products.Unset:
                    throw new InvalidOperationException("Unknown product");
                case Products.InternetVideosPackOneYear:
                case Products.InternetVideosPackUnlimited:
                case Products.AudioVideoPackOneYear:
                case Products.AudioVideoPackUnlimited:
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
