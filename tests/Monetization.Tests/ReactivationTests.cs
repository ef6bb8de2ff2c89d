/*
 * Tests ReactivateKeyApi and ReactivateKeyService against the Reactivation double, which acts as
 * activation server, dialog shower and analytics sink at once, and against a FixedEnvironment that
 * starts at Staging. The double answers every request with the JSON in Body, so each test sets
 * Body first and afterwards reads the requested URLs, the dialogs and the events. The service uses
 * the real SoftwareHashCalculator, whose hash, lower-cased, is sent as the guid parameter.
 */
using System;
using System.Globalization;
using Analytics.Events.FVC;
using Common;
using Common.Tools;
using Common.Tools.HashCalculators;
using Monetization.Services;
using Monetization.Services.ReactivateKey;
using Monetization.Tests.Doubles;
using Xunit;

namespace Monetization.Tests
{
    public class ReactivationTests
    {
        private readonly Reactivation _server = new Reactivation();
        private readonly FixedEnvironment _environment = new FixedEnvironment();

        private ReactivateKeyService CreateService()
        {
            // The same double is passed as the first and last arguments and inside the API, so
            // every side effect lands in its lists.
            return new ReactivateKeyService(_server, new ReactivateKeyApi(_server, _environment),
                new SoftwareHashCalculator(), new MegaPackFormsTextProvider(), _server);
        }

        [Fact]
        public void Api_EscapesKey_LowerCasesGuid_AndPicksHostByEnvironment()
        {
            _server.Body = "{\"IsSuccess\":false,\"DaysBeforeNextActivation\":3,\"Message\":\"wait\"}";
            var api = new ReactivateKeyApi(_server, _environment);

            var response = api.ReactivateKeyForMachine("A B&C", "ABC-DEF");
            // Switching to Production between the two calls shows that the host is chosen for each
            // request, not when the API is built.
            _environment.Environment = ApplicationEnvironment.Production;
            api.ReactivateKeyForMachine("K", "G");

            // Worked example: key "A B&C" becomes A%20B%26C, and guid "ABC-DEF" becomes abc-def,
            // on the staging host.
            Assert.Equal("https://staging-activation.dravoto.com/Reactivation/reactivate.php?key=A%20B%26C&guid=abc-def",
                _server.Urls[0].AbsoluteUri);
            Assert.StartsWith("https://activation.dravoto.com/", _server.Urls[1].AbsoluteUri);
            Assert.Equal(3, response.DaysBeforeNextActivation);
            Assert.Equal("wait", response.Message);
        }

        [Theory]
        [InlineData("")]
        [InlineData("null")]
        [InlineData(null)]
        public void Api_EmptyBodyOrFailingClient_GivesFailure(string body)
        {
            // An empty body, the JSON literal null, and a null Body, which makes the double throw,
            // each give a failed response with DaysBeforeNextActivation of -1 instead of an
            // exception.
            _server.Body = body;

            var response = new ReactivateKeyApi(_server, _environment).ReactivateKeyForMachine("K", "G");

            Assert.False(response.IsSuccess);
            Assert.Equal(-1, response.DaysBeforeNextActivation);
        }

        [Fact]
        public void Refusal_WithDaysAndNoMessage_ShowsTheDateAfterWhichToRetry()
        {
            _server.Body = "{\"IsSuccess\":false,\"DaysBeforeNextActivation\":3}";

            Assert.False(CreateService().TryReactivateKey("K"));

            // With 3 days and no message, the dialog uses the error icon and names today plus 3
            // days in the current UI culture's short date format, and exactly one
            // ReactivateKeyFailedEvent is sent.
            var date = DateTime.Today.AddDays(3).ToString("d", CultureInfo.CurrentUICulture);
            Assert.Equal("ERROR Something went wrong: This key cannot be reactivated yet. Please try again after " + date + ".",
                Assert.Single(_server.Dialogs));
            Assert.IsType<ReactivateKeyFailedEvent>(Assert.Single(_server.Events));
            // The guid sent is this machine's software hash, lower-cased.
            Assert.Contains("guid=" + new SoftwareHashCalculator().GetHash().ToString().ToLower(), _server.Urls[0].Query);
        }

        [Fact]
        public void Refusal_WithMessage_ShowsNothing()
        {
            _server.Body = "{\"IsSuccess\":false,\"DaysBeforeNextActivation\":3,\"Message\":\"blocked\"}";

            Assert.False(CreateService().TryReactivateKey("K"));

            // When the server sends a message, the service still returns false but shows no dialog
            // and sends no failure event.
            Assert.Empty(_server.Dialogs);
            Assert.Empty(_server.Events);
        }

        [Fact]
        public void KeyValidationResult_SendsShowEventOnlyWhenKeyCanBeReactivated()
        {
            var service = CreateService();

            service.HandleKeyValidationResult(new KeyValidationResult(false, false, "K", false, false, canReactivate: false));
            service.HandleKeyValidationResult(new KeyValidationResult(false, false, "K", false, false, canReactivate: true));

            // Only the result with canReactivate set produces an event, and that event is a
            // ReactivateKeyShowEvent.
            Assert.IsType<ReactivateKeyShowEvent>(Assert.Single(_server.Events));
        }
    }
}
