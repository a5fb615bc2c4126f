/*
 * Shows two ways to make consecutive calls to one method return different values. One way is
 * separate arrangements marked InSequence. The other is chained Returns calls on a single
 * arrangement. In both tests, once the sequence runs out, the last value keeps coming back. Every
 * call here matches any arguments.
 */
using NUnit.Framework;
using Telerik.JustMock;
using Telerik.JustMock.Expectations;
using Telerik.JustMock.Expectations.Abstraction;
using Telerik.JustMock.Helpers;

namespace JustMockDemos.L_SequentialMocking
{
    [TestFixture]
    public class SequentialMockingTests
    {
        [TestFixtureSetUp]
        public void TestFixtureSetUp()
        {
            Assert.That(Mock.IsProfilerEnabled, Is.False);
        }

        [Test]
        public void Should_Arrange_Calls_In_Sequence()
        {
            var mock = Mock.Create<IFoo>();
            // With InSequence, each arrangement answers one call in the order the arrangements
            // were made.
            Mock.Arrange(() => mock.Add(Arg.AnyInt, Arg.AnyInt))
                .Returns(3).InSequence();
            Mock.Arrange(() => mock.Add(Arg.AnyInt, Arg.AnyInt))
                .Returns(5).InSequence();
            Mock.Arrange(() => mock.Add(Arg.AnyInt, Arg.AnyInt))
                .Returns(7).InSequence();

            Assert.AreEqual(3, mock.Add(2, 2));
            Assert.AreEqual(5, mock.Add(2, 2));
            Assert.AreEqual(7, mock.Add(2, 2));
            // After the three arranged calls are used up, the last one keeps answering, so the
            // result is 7 for any arguments.
            Assert.AreEqual(7, mock.Add(2, 5));
        }

        [Test]
        public void Should_Arrange_Calls_In_Sequence_Fluently()
        {
            var mock = Mock.Create<IFoo>();
            // Chained Returns give 3, then 5, then 7 on successive calls.
            Mock.Arrange(() => mock.Add(Arg.AnyInt, Arg.AnyInt))
                .Returns(3)
                .Returns(5)
                .Returns(7);

            Assert.AreEqual(3, mock.Add(2, 2));
            Assert.AreEqual(5, mock.Add(2, 2));
            Assert.AreEqual(7, mock.Add(2, 2));
            // The fourth call repeats the final value, 7.
            Assert.AreEqual(7, mock.Add(2, 2));
        }

    }
}
