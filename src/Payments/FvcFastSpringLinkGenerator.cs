/*
 * Builds a FastSpring checkout link for the four video converter packs, the same way as the audio
 * generator but through CreateTwoStepPayment. The session ID is passed as a string when the
 * payment is created and again as a GUID before the link is generated.
 */
using System;
using Common.Tools;

namespace Monetization.Payments
{
    public class FvcFastSpringLinkGenerator : ILinkGenerator
    {

        public string GenerateLinkFor(IPaymentInfo paymentInfo)
        {
            var paymentLink = FastSpringPaymentWithAnalytics.CreateTwoStepPayment(
                GetProductId(paymentInfo.Offer.Product), null, paymentInfo.Offer.Price,
                paymentInfo.PaymentSessionId.ToString(), paymentInfo.Offer.Currency.ToCurrencyCode());

            paymentLink.SetPaymentSessionGuid(paymentInfo.PaymentSessionId);
            return paymentLink.GenerateLink();
        }

        private static string GetProductId(Products product)
        {
            // The mega and web packs, one-year and unlimited, map to IDs. Unset throws
            // InvalidOperationException, and everything else, including the audio packs, throws
            // ArgumentOutOfRangeException.
            switch (product)
            {
                case Products.AudioVideoPackUnlimited:
                    return "dravotovideoconvertermegapackunlimited";
                case Products.AudioVideoPackOneYear:
                    return "dravotovideoconvertermegapack1year";
                case Products.InternetVideosPackUnlimited:
                    return "dravotovideoconverterwebpackunlimited";
                case Products.InternetVideosPackOneYear:
                    return "dravotovideoconverterwebpack1year";
                case Products.Unset:
                    throw new InvalidOperationException("Unknown product");
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
