/*
 * Environment provider for tests that returns a public field, which is Staging until a test
 * reassigns it.
 */
using Common;

namespace Monetization.Tests.Doubles
{
    public class FixedEnvironment : IEnvironmentProvider
    {
        public ApplicationEnvironment Environment = ApplicationEnvironment.Staging;

        public ApplicationEnvironment GetEnvironment() => Environment;
    }
}
