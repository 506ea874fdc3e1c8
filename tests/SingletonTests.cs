/*
 * Checks that CoreServiceBase gives one shared instance built through a private constructor, both
 * in its single-type form and in the form that exposes the instance through an interface.
 */
using Xunit;

namespace Common.Tests
{
    /// <summary>
    /// Tests of the singleton services.
    /// </summary>
    public class SingletonTests
    {
        #region Helpers.
        private class Service : CoreServiceBase<Service>
        {
            /// <summary>
            /// Counts constructor runs so a test can show the instance was built only once.
            /// </summary>
            public static int Created;

            private Service()
            {
                Created++;
            }
        }

        private interface IClock
        {
        }

        private class Clock : CoreServiceBase<IClock, Clock>, IClock
        {
            private Clock()
            {
            }
        }
        #endregion

        #region Tests.
        [Fact]
        public void InstanceIsCreatedOnceThroughAPrivateConstructor()
        {
            var instance = Service.Instance;

            Assert.NotNull(instance);
            Assert.Same(instance, Service.Instance);
            // Created is static for the whole test run, so this holds only if nothing else reads
            // Service.Instance first.
            Assert.Equal(1, Service.Created);
        }

        [Fact]
        public void InstanceIsTheConcreteTypeSeenAsTheInterface()
        {
            IClock instance = CoreServiceBase<IClock, Clock>.Instance;

            Assert.IsType<Clock>(instance);
            Assert.Same(instance, CoreServiceBase<IClock, Clock>.Instance);
        }
        #endregion
    }
}
