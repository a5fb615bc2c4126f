/*
 * Three fixtures on IFoo mocks. B_Returns arranges fixed values, values computed from the
 * arguments, and lists. C_Loose_Strict_Mocking compares calls that were not arranged on loose and
 * strict mocks. D_Properties arranges a property getter and a setter. Every fixture first checks
 * that the profiler is off.
 */
using System.Collections.Generic;
using System.Linq;
using Machine.Specifications.Model;
using NUnit.Framework;
using Telerik.JustMock;
using Telerik.JustMock.Expectations;
using Telerik.JustMock.Helpers;

namespace JustMockDemos.C_MockingBasics
{
    [TestFixture]
    public class B_Returns
    {
        [TestFixtureSetUp]
        public void TestFixtureSetUp()
        {
            Assert.That(Mock.IsProfilerEnabled, Is.False);
        }

        [Test]
        public void Should_Return_Specified_Value()
        {
            var mock = Mock.Create<IFoo>();
            Mock.Arrange(() => mock.Bar()).Returns(true);
        }

        [Test]
        public void Should_Return_Value_Based_On_Input_Arguments()
        {
            var mock = Mock.Create<IFoo>();
            Mock.Arrange(() => mock.Add(2, 3))
                .Returns<int, int>((arg1, arg2) => arg1 + arg2);

            mock.Add(2, 3).ShouldEqual(5);
        }

        [Test]
        public void Should_Return_List()
        {
            var mock = Mock.Create<IFoo>();
            // The arranged list is handed back, so the four assertions that follow check exactly
            // its elements 1 through 4.
            Mock.Arrange(() => mock.GetList())
                .Returns(new List<int>() {1, 2, 3, 4});
            var list = mock.GetList();
            list.Count.ShouldEqual(4);
            list.ShouldContain(1);
            list.ShouldContain(2);
            list.ShouldContain(3);
            list.ShouldContain(4);
        }

    }

    [TestFixture]
    public class C_Loose_Strict_Mocking
    {

        [TestFixtureSetUp]
        public void TestFixtureSetUp()
        {
            Assert.That(Mock.IsProfilerEnabled, Is.False);
        }

        [Test]
        public void Should_Allow_Non_Arranged_Call_In_Loose_Mocks()
        {
            // Nothing is arranged, so each member returns a default value. Add gives 0, Bar gives
            // false, and GetList gives an empty list.
            var mock = Mock.Create<IFoo>();
            mock.Add(1, 2).ShouldEqual(0);
            mock.Bar().ShouldBeFalse();
            mock.GetList().ShouldEqual(Enumerable.Empty<int>());
        }

        [Test, ExpectedException(typeof(MockException))]
        public void Should_Not_Allow_Non_Arranged_Calls_In_Strict_Mocks()
        {
            var mock = Mock.Create<IFoo>(Behavior.Strict);
            // The unarranged call throws MockException before ShouldEqual runs, which satisfies
            // ExpectedException.
            mock.Add(1, 2).ShouldEqual(0);
        }
    }

    [TestFixture]
    public class D_Properties
    {
        [TestFixtureSetUp]
        public void TestFixtureSetUp()
        {
            Assert.That(Mock.IsProfilerEnabled, Is.False);
        }

        [Test]
        public void Should_Mock_Property_Getters()
        {
            var mock = Mock.Create<IFoo>();
            var name = "Bob";
            Mock.Arrange(() => mock.Name).Returns(name);

            mock.Name.ShouldEqual(name);
        }

        [Test]
        public void Should_Mock_Property_Setters()
        {
            var mock = Mock.Create<IFoo>(Behavior.Strict);
            var name = "Bob";

            // On a strict mock, only setting Name to "Bob" is arranged, so any other value throws.
            Mock.ArrangeSet(() => mock.Name = name);

            Assert.Throws<MockException>(() => mock.Name = "Sue");
        }

    }

}
