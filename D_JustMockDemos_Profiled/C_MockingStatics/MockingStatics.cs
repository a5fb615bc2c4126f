/*
 * Mocks a static class whose static constructor and method both throw, so the test can call it and
 * get a set result.
 */
using System;
using NUnit.Framework;
using Telerik.JustMock;

namespace D_JustMockDemos_Profiled.C_MockingStatics
{
    public static class StaticClass
    {
        static StaticClass()
        {
            throw new NotImplementedException();
        }

        public static bool DoSomething()
        {
            throw new NotImplementedException();
        }
    }

    [TestFixture]
    public class StaticMockingTests
    {
        [TestFixtureSetUp]
        public void TestFixtureSetUp()
        {
            Assert.IsTrue(Mock.IsProfilerEnabled);
        }
        [Test]
        public void ShouldMockStatics()
        {
            // This runs first because touching StaticClass unmocked would run its throwing static
            // constructor.
            Mock.SetupStatic(typeof(StaticClass), StaticConstructor.Mocked);

            Mock.Arrange(() => StaticClass.DoSomething()).Returns(true);

            Assert.IsTrue(StaticClass.DoSomething());
        }
    }
}
