/*
 * Checks the FastSpring and PayPal link generators by searching each generated link for the
 * expected product id and, for audio and PayPal links, for the offer's payment session id. The
 * audio (Fac) and video (Fvc) generators each accept only their own product family. The tests
 * expect ArgumentOutOfRangeException for a product of the other family and
 * InvalidOperationException for Products.Unset.
 */
using System;
using Monetization.Payments;
using Monetization.Tests.Doubles;
using Xunit;

namespace Monetization.Tests
{
    public class LinkGeneratorTests
    {
        [Theory]
        [InlineData(Products.Fac_OneYearPack, "dravotoaudioconverterinfinitepack1year")]
        [InlineData(Products.Fac_UnlimitedPack, "dravotoaudioconverterinfinitepackunlimited")]
        public void FastSpringAudioLink_CarriesProductIdAndSession(Products product, string productId)
        {
            var offer = new Offer(product);
            var link = new FacFastSpringLinkGenerator().GenerateLinkFor(offer);

            Assert.Contains(productId, link);
            // The session id is the Offer double's Guid, which is new for each instance, so a
            // match shows the link was built from this offer.
            Assert.Contains(offer.PaymentSessionId.ToString(), link);
        }

        [Theory]
        [InlineData(Products.AudioVideoPackOneYear, "dravotovideoconvertermegapack1year")]
        [InlineData(Products.AudioVideoPackUnlimited, "dravotovideoconvertermegapackunlimited")]
        [InlineData(Products.InternetVideosPackOneYear, "dravotovideoconverterwebpack1year")]
        [InlineData(Products.InternetVideosPackUnlimited, "dravotovideoconverterwebpackunlimited")]
        public void FastSpringVideoLink_CarriesProductId(Products product, string productId)
        {
            // Only the product id is checked here; the session id is not asserted for video links.
            Assert.Contains(productId, new FvcFastSpringLinkGenerator().GenerateLinkFor(new Offer(product)));
        }

        [Fact]
        public void FastSpringGenerators_RefuseTheOtherFamilyAndUnset()
        {
            // A product of the wrong family and Unset fail with different exception types, so the
            // test checks each one separately.
            Assert.Throws<ArgumentOutOfRangeException>(() =>
                new FacFastSpringLinkGenerator().GenerateLinkFor(new Offer(Products.AudioVideoPackOneYear)));
            Assert.Throws<InvalidOperationException>(() =>
                new FacFastSpringLinkGenerator().GenerateLinkFor(new Offer(Products.Unset)));
            Assert.Throws<ArgumentOutOfRangeException>(() =>
                new FvcFastSpringLinkGenerator().GenerateLinkFor(new Offer(Products.Fac_OneYearPack)));
            Assert.Throws<InvalidOperationException>(() =>
                new FvcFastSpringLinkGenerator().GenerateLinkFor(new Offer(Products.Unset)));
        }

        [Theory]
        [InlineData(Products.Fac_UnlimitedPack, "dravotoaudioconverterinfinitepackunlimited")]
        [InlineData(Products.InternetVideosPackOneYear, "dravotovideoconverterwebpack1year")]
        public void PayPalLink_CarriesProductIdAndSession(Products product, string productId)
        {
            var offer = new Offer(product);
            // The PayPal generator gets a staging environment and null for its other two
            // constructor arguments, so the test passes only if building the link does not use
            // them.
            var link = new PayPalLinkGenerator(new FixedEnvironment(), null, null).GenerateLinkFor(offer);

            Assert.Contains(productId, link);
            Assert.Contains(offer.PaymentSessionId.ToString(), link);
        }
    }
}
