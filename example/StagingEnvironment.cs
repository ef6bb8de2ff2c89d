/*
 * Always reports ApplicationEnvironment.Staging to whatever asks for the environment.
 */
using Common;

namespace Example
{
    public class StagingEnvironment : IEnvironmentProvider
    {
        public ApplicationEnvironment GetEnvironment() => ApplicationEnvironment.Staging;
    }
}
