/*
 * Arranges one method on a plain Foo instance while its other method keeps its own code, after
 * fixture setup checks that the profiler is enabled.
 */
using NUnit.Framework;
using System;
using Telerik.JustMock;
using Telerik.JustMock.Helpers;

namespace D_JustMockDemos_Profiled.B_PartialMocking
{
    public class Foo
    {
        public int FirstMethod(int input)
        {
            throw new NotImplementedException();
        }

        public int SecondMethod(int input)
        {
            return input;
        }
    }

    [TestFixture]
    public class PartialMockingTests
    {
        [TestFixtureSetUp]
        public void TestFixtureSetUp()
        {
            Assert.IsTrue(Mock.IsProfilerEnabled);
        }
        [Test]
        public void ShouldPartiallyMockClass()
        {
            var foo = new Foo();

            // Only the call with argument 5 is arranged, so FirstMethod(5) gives 20 instead of
            // throwing.
            foo.Arrange(x => x.FirstMethod(5)).Returns(20);

            Assert.AreEqual(20, foo.FirstMethod(5));
            // SecondMethod is not arranged, so it runs as written and echoes 5.
            Assert.AreEqual(5, foo.SecondMethod(5));
        }
    }
}
