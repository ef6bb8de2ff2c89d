/*
 * A builder that collects analytics and an environment provider through chained With calls. Create
 * then wires a ReactivateKeyService with a new dialog shower, web client, software hash calculator
 * and mega-pack form texts. Dependencies that were never set are passed on as null. Each Create
 * call builds new instances.
 */
using Analytics;
using Common;
using Common.DravotoDialogs;
using Common.Tools;
using Common.Tools.HashCalculators;

namespace Monetization.Services.ReactivateKey
{
    public class ReactivateKeyServiceFactory
    {
        private IAnalytics _analytics;
        private IEnvironmentProvider _environmentProvider;

        public ReactivateKeyServiceFactory WithAnalytics(IAnalytics analytics)
        {
            _analytics = analytics;
            return this;
        }

        public ReactivateKeyServiceFactory WithEnvironment(IEnvironmentProvider environmentProvider)
        {
            _environmentProvider = environmentProvider;
            return this;
        }

        public IReactivateKeyService Create()
        {
            return new ReactivateKeyService(new DravotoDialogShower(),
                new ReactivateKeyApi(new WebClient(), _environmentProvider),
                new SoftwareHashCalculator(), new MegaPackFormsTextProvider(), _analytics);
        }
    }
}
