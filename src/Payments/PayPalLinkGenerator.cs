/*
 * Builds a PayPal payment link whose details are supplied by a server. The product ID, price,
 * current application culture, environment provider, analytics, HTTP client and currency code are
 * handed to ServerSuppliedPayPalPaymentWithAnalytics. The payment session GUID is attached, and
 * GenerateLink produces the link. Unlike the FastSpring generators, this one covers all six pack
 * products, audio and video alike.
 */
using System;
using System.Net.Http;
using Analytics;
using Common;
using Common.Tools;
using Common.Tools.Monetization;

namespace Monetization.Payments
{
    public class PayPalLinkGenerator : ILinkGenerator
    {
        private readonly IEnvironmentProvider _environmentProvider;
        private readonly IAnalytics _analytics;
        /// <summary>
        /// The HttpClient is injected and handed to each payment object, not created or disposed
        /// here, so its lifetime belongs to whoever supplied it.
        /// </summary>
        private readonly HttpClient _httpClient;

        public PayPalLinkGenerator(IEnvironmentProvider environmentProvider, IAnalytics analytics, HttpClient httpClient)
        {
            _environmentProvider = environmentProvider;
            _analytics = analytics;
            _httpClient = httpClient;
        }

        public string GenerateLinkFor(IPaymentInfo paymentInfo)
        {
            // Culture is read from the ApplicationSettings singleton on every call, so each link
            // uses the culture set at the moment it is generated.
            var paymentLink = new ServerSuppliedPayPalPaymentWithAnalytics(
                GetProductId(paymentInfo.Offer.Product),
                paymentInfo.Offer.Price,
                ApplicationSettings.Instance.Culture,
                null,
                _environmentProvider,
                _analytics,
                _httpClient,
                paymentInfo.Offer.Currency.ToCurrencyCode());

            paymentLink.SetPaymentSessionGuid(paymentInfo.PaymentSessionId);
            return paymentLink.GenerateLink();
        }

        private static string GetProductId(Products product)
        {
            // Every known product maps to its store ID. Only Unset and values outside the enum
            // throw: InvalidOperationException and ArgumentOutOfRangeException respectively.
            switch (product)
            {
                case Products.Fac_UnlimitedPack:
                    return "dravotoaudioconverterinfinitepackunlimited";
                case Products.Fac_OneYearPack:
                    return "dravotoaudioconverterinfinitepack1year";
                case Products.AudioVideoPackUnlimited:
                    return "dravotovideoconvertermegapackunlimited";
                case Products.AudioVideoPackOneYear:
                    return "dravotovideoconvertermegapack1year";
                case Products.InternetVideosPackOneYear:
                    return "dravotovideoconverterwebpack1year";
                case Products.InternetVideosPackUnlimited:
                    return "dravotovideoconverterwebpackunlimited";
                case Products.Unset:
                    throw new InvalidOperationException("Unknown product");
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
