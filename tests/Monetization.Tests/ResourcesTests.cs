/*
 * Checks that the purchase header string resolves from the embedded resources to its English text.
 */
using Xunit;

namespace Monetization.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void String_ResolvesFromTheEmbeddedResx()
        {
            Assert.Equal("Buy the Mega Pack", Resources.Monetization.FVCMegaPackPurchaseHeader);
        }
    }
}
