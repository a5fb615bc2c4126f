/*
 * Tests that one arrangement on a chain of members mocks every link in it. This works for concrete
 * classes with virtual members and for interfaces, with the profiler off.
 */
using NUnit.Framework;
using Telerik.JustMock;
using Telerik.JustMock.Expectations;
using Telerik.JustMock.Expectations.Abstraction;
using Telerik.JustMock.Helpers;

namespace JustMockDemos.M_RecursiveMocking
{
    [TestFixture]
    public class RecursiveMocking
    {
        [TestFixtureSetUp]
        public void TestFixtureSetUp()
        {
            Assert.That(Mock.IsProfilerEnabled, Is.False);
        }

        [Test]
        public void Should_Recursively_Mock_Concrete_Scaffolding()
        {
            var outer = Mock.Create<Outer>();

            // The intermediate members return mocks, so DoIt returns 5 instead of 1. OccursOnce
            // sets an expected call count, but the test never verifies it with Assert.
            Mock.Arrange(() => outer.mid.inner.DoIt()).Returns(5).OccursOnce();

            var sut = new Login(outer);
            Assert.AreEqual(5, sut.ExecuteNestedClasses());
        }

        [Test]
        public void Should_Recursively_Mock_Interface_Scaffolding()
        {
            var mock = Mock.Create<IFooWithDependentScaffolding>();
            // Bar and Baz are mocked along the chain, so only the final Do("foo") call needs a
            // return value.
            Mock.Arrange(() => mock.Bar.Baz.Do("foo")).Returns("bar");
            Assert.AreEqual("bar", mock.Bar.Baz.Do("foo"));
        }
    }
}
