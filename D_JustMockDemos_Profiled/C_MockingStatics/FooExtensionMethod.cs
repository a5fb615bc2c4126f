/*
 * Arranges a static extension method through the instance it extends, so the call returns a set
 * value instead of running its body; the fixture first requires the profiler.
 */
using NUnit.Framework;
using Telerik.JustMock;
using Telerik.JustMock.Helpers;

namespace D_JustMockDemos_Profiled.C_MockingStatics
{
    public class Foo
    {
    }

    public static class FooExtension
    {
        public static string MyExtension(this Foo foo, string s)
        {
            // Unarranged, "Hi" would give "HiHiHi".
            return s + s + s;
        }
    }

    [TestFixture]
    public class ExtensionMethodTests
    {
        [TestFixtureSetUp]
        public void TestFixtureSetUp()
        {
            Assert.IsTrue(Mock.IsProfilerEnabled);
        }
        [Test]
        public void ShouldMockExtensionMethods()
        {
            var foo = new Foo();

            foo.Arrange(x => x.MyExtension("Hi")).Returns("Bye");

            Assert.AreEqual("Bye", foo.MyExtension("Hi"));
        }
    }

}
