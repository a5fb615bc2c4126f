/*
 * Basic JustMock arrangements on IFoo. Each test creates a mock, arranges calls with Returns, and
 * checks what the mock gives back. The tests cover exact argument matching, loose and strict
 * behaviour, ignoring some or all arguments, which arrangement wins when several match, and
 * computing the return value from the call's arguments.
 */
using NUnit.Framework;
using Telerik.JustMock;
using Telerik.JustMock.Expectations;
using Telerik.JustMock.Helpers;

namespace JustMockDemos.C_MockingBasics
{
    [TestFixture]
    public class A_CreateAndArrangeMocks
    {
        [TestFixtureSetUp]
        public void TestFixtureSetUp()
        {
            // Every test here must run with the JustMock profiler off, so the fixture fails up
            // front if it is on.
            Assert.That(Mock.IsProfilerEnabled, Is.False);
        }

        [Test]
        public void Should_Create_And_Arrange_Mock()
        {
            // creates a mock of %IFoo% interface type
            var mock = Mock.Create<IFoo>();
            // arranges stubbing of mock.Bar() method
            Mock.Arrange(() => mock.Bar()).Returns(true);

            mock.Bar().ShouldEqual(true);
            Assert.IsTrue(mock.Bar());
        }

        [Test]
        public void Should_React_Based_On_Unique_Arguments()
        {
            // A loose mock answers calls that were not arranged with a default value, so Add(3, 2)
            // below returns 0.
            var mock = Mock.Create<IFoo>(Behavior.Loose);

            Mock.Arrange(() => mock.Add(2, 3)).Returns(5);
            Mock.Arrange(() => mock.Add(5, 7)).Returns(12);

            mock.Add(2, 3).ShouldEqual(5);
            mock.Add(5, 7).ShouldEqual(12);
            mock.Add(3, 2).ShouldEqual(0);
        }

        [Test]
        public void Should_Fail_If_Strict_And_Not_Arranged()
        {
            // A strict mock throws MockException for any call that matches no arrangement, such as
            // Add(1, 2) below.
            var mock = Mock.Create<IFoo>(Behavior.Strict);

            Mock.Arrange(() => mock.Add(2, 3)).Returns(5);

            mock.Add(2, 3).ShouldEqual(5);
            Assert.Throws<MockException>(() => mock.Add(1, 2));
        }

        [Test]
        public void Should_Ignore_All_Arguments()
        {
            var mock = Mock.Create<IFoo>();
            // The 0, 0 arguments are only placeholders, because IgnoreArguments makes this
            // arrangement match any pair of arguments.
            Mock.Arrange(() => mock.Add(0, 0))
                .IgnoreArguments()
                .Returns(5);

            mock.Add(2, 3).ShouldEqual(5);
            mock.Add(5, 7).ShouldEqual(5);
        }

        [Test]
        public void Should_Ignore_Single_Argument()
        {
            var mock = Mock.Create<IFoo>();
            Mock.Arrange(() => mock.Add(2, Arg.IsAny<int>())).Returns(5);
            // For Add(2, 7), this later exact arrangement wins over the IsAny one, so it returns
            // 9, while Add(2, 3) still gets 5.
            Mock.Arrange(() => mock.Add(2, 7)).Returns(9);

            mock.Add(2, 3).ShouldEqual(5);
            mock.Add(2, 7).ShouldEqual(9);
        }

        [Test]
        public void Should_Ignore_Single_Argument_Order_Matters()
        {
            var mock = Mock.Create<IFoo>();
            Mock.Arrange(() => mock.Add(3, 7)).Returns(9);
            Mock.Arrange(() => mock.Add(2, 7)).Returns(9);
            // This arrangement is made last, so for Add(2, 7) it overrides the earlier exact one
            // and returns 5. Add(3, 7) does not match it, so it still returns 9.
            Mock.Arrange(() => mock.Add(2, Arg.IsAny<int>())).Returns(5);

            mock.Add(2, 3).ShouldEqual(5);
            mock.Add(2, 7).ShouldEqual(5);
            mock.Add(3, 7).ShouldEqual(9);
        }

        private bool CheckInput(int y)
        {
            return y < 10;
        }

        [Test]
        public void Should_Return_Value_Based_On_Input_Arguments()
        {
            var mock = Mock.Create<IFoo>();
            // The lambda receives the actual call arguments, so Add(2, 3) returns 2 + 3 = 5.
            Mock.Arrange(() => mock.Add(2, 3))
                .Returns<int, int>((arg1, arg2) => arg1 + arg2);

            mock.Add(2, 3).ShouldEqual(5);
        }

    }
}
