// Stand-in for the maker's Common library: builds a FastSpring store link from what it was given.
// One step opens the instant checkout, two steps open the product page first.
using System;
using System.Globalization;

namespace Common.Tools
{
    public class FastSpringPaymentWithAnalytics
    {
        private const string StoreUrl = "https://sites.fastspring.com/dravoto/";

        private readonly string _path;
        private readonly string _productId;
        private readonly string _coupon;
        private readonly decimal _price;
        private readonly string _referrer;
        private readonly string _currencyCode;
        private Guid _paymentSessionGuid;

        private FastSpringPaymentWithAnalytics(string path, string productId, string coupon, decimal price,
            string referrer, string currencyCode)
        {
            _path = path;
            _productId = productId;
            _coupon = coupon;
            _price = price;
            _referrer = referrer;
            _currencyCode = currencyCode;
        }

        public static FastSpringPaymentWithAnalytics CreateOneStepPayment(string productId, string coupon,
            decimal price, string referrer, string currencyCode)
        {
            return new FastSpringPaymentWithAnalytics("instant/", productId, coupon, price, referrer, currencyCode);
        }

        public static FastSpringPaymentWithAnalytics CreateTwoStepPayment(string productId, string coupon,
            decimal price, string referrer, string currencyCode)
        {
            return new FastSpringPaymentWithAnalytics("product/", productId, coupon, price, referrer, currencyCode);
        }

        public void SetPaymentSessionGuid(Guid paymentSessionGuid)
        {
            _paymentSessionGuid = paymentSessionGuid;
        }

        public string GenerateLink()
        {
            var link = string.Format(CultureInfo.InvariantCulture,
                "{0}{1}{2}?price={3}&currency={4}&referrer={5}&session={6}", StoreUrl, _path,
                Uri.EscapeDataString(_productId), _price, _currencyCode, Uri.EscapeDataString(_referrer ?? ""),
                _paymentSessionGuid);
            return _coupon == null ? link : link + "&coupon=" + Uri.EscapeDataString(_coupon);
        }
    }
}
