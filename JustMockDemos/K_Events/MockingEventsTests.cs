/*
 * Tests that an arranged call can raise an event on the mock. ValidateUser raises CustomEvent, and
 * the Login built with the mock subscribes to that event in its constructor. Its handler then
 * sends the message to the mocked logger. The OccursOnce expectation on the logger is checked
 * afterwards with Assert.
 */
using NUnit.Framework;
using Telerik.JustMock;
using Telerik.JustMock.Expectations;
using Telerik.JustMock.Expectations.Abstraction;
using Telerik.JustMock.Helpers;
using System.Linq.Expressions;

namespace JustMockDemos.K_Events
{
    [TestFixture]
    public class MockingEventsTests
    {
        [TestFixtureSetUp]
        public void TestFixtureSetUp()
        {
            Assert.That(Mock.IsProfilerEnabled, Is.False);
        }

        [Test]
        public void Should_Raise_Custom_Event_From_Arrange()
        {
            var userName = "Bob";
            var password = "Password";
            var logger = Mock.Create<ILogger>();

            // OccursOnce is only checked when logger.Assert() runs at the end.
            Mock.Arrange(() => logger.LogMessage(userName)).OccursOnce();

            var mockValidator = Mock.Create<IUserValidationService>();
            // When ValidateUser is called with any arguments, the mock raises CustomEvent with
            // "Bob" and then returns true.
            Mock.Arrange(() => mockValidator.ValidateUser(userName, password))
                .IgnoreArguments()
                .Raises(() => mockValidator.CustomEvent += null, userName)
                .Returns(true);


            // Login must be built before LoginUser runs so that its handler is already subscribed
            // when the event is raised.
            var login = new Login(mockValidator, logger);

            Assert.IsTrue(login.LoginUser(userName, password));

            // Passes only if the handler forwarded "Bob" to LogMessage exactly once.
            logger.Assert();
            mockValidator.Assert();
        }
    }
}
