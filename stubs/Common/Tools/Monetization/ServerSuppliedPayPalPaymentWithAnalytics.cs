// Stand-in for the maker's Common library. The payment server that supplies the PayPal link is a
// billing service and is not rebuilt: this stand-in builds a PayPal checkout link from its inputs and
// calls no server.
using System;
using System.Globalization;
using System.Net.Http;
using Analytics;

namespace Common.Tools.Monetization
{
    public class ServerSuppliedPayPalPaymentWithAnalytics
    {
        private readonly string _productId;
        private readonly decimal _price;
        private readonly string _culture;
        private readonly string _coupon;
        private readonly IEnvironmentProvider _environmentProvider;
        private readonly string _currencyCode;
        private Guid _paymentSessionGuid;

        public ServerSuppliedPayPalPaymentWithAnalytics(string productId, decimal price, string culture,
            string coupon, IEnvironmentProvider environmentProvider, IAnalytics analytics, HttpClient httpClient,
            string currencyCode)
        {
            _productId = productId;
            _price = price;
            _culture = culture;
            _coupon = coupon;
            _environmentProvider = environmentProvider;
            _currencyCode = currencyCode;
        }

        public void SetPaymentSessionGuid(Guid paymentSessionGuid)
        {
            _paymentSessionGuid = paymentSessionGuid;
        }

        public string GenerateLink()
        {
            var host = _environmentProvider.GetEnvironment() == ApplicationEnvironment.Production
                ? "https://www.paypal.com"
                : "https://www.sandbox.paypal.com";
            var link = string.Format(CultureInfo.InvariantCulture,
                "{0}/cgi-bin/webscr?cmd=_xclick&item_number={1}&amount={2}&currency_code={3}&lc={4}&custom={5}",
                host, Uri.EscapeDataString(_productId), _price, _currencyCode, Uri.EscapeDataString(_culture ?? ""),
                _paymentSessionGuid);
            return _coupon == null ? link : link + "&coupon=" + Uri.EscapeDataString(_coupon);
        }
    }
}
