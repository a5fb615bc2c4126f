using NUnit.Framework;
using NUnit.Should;
using Telerik.JustMock;
using Telerik.JustMock.Container;

namespace JustMockDemos.N_Automocking.A_FirstExample
{
    /// <summary>
    /// Every fixture here uses only the container and interface mocks, so none of them needs the
    /// profiler-based features.
    /// </summary>
    [TestFixture]
    public class LoginTests
    {
        [TestFixtureSetUp]
        public void FixtureSetup()
        {
            // Fails the whole fixture if the JustMock profiler is on, so these tests prove they
            // pass with the free, profiler-less mocking alone.
            Mock.IsProfilerEnabled.ShouldBeFalse();
        }

        [Test]
        public void ShouldLoginWithValidUserCredentials()
        {
            var userName = "Bob";
            var password = "password";
            var validCode = 5;

            // Auto-mocking container
            var container = new MockingContainer<Login>();

            // Arrange
            container
                .Arrange<IUserValidationService>(x => x.ValidateUser(userName, password))
                .Returns(validCode)
                .Occurs(1);

            // The container builds Login itself and injects the mocks it created for each
            // constructor parameter.
            var result = container.Instance.LoginUser(userName, password);

            // True in this case because user was created
            // and logging wasn't required
            result.ShouldBeTrue();

            // Assert that IUserValidationService.ValidateUser occurred
            // Every mocking container has an AssertAll method
            // This will gather all of the mocks created by
            // the container and assert that calls occurred/didn't
            container.AssertAll();
        }

        [Test]
        public void ShouldLogInvalidLoginAttempts()
        {
            var userName = "Bob";
            var password = "password";
            var invalidCode = 0;

            // Auto-mocking container
            var container = new MockingContainer<Login>();

            // Arrange
            container
                .Arrange<IUserValidationService>(x => x.ValidateUser(userName, password))
                .Returns(invalidCode);

            // Only the logger call carries Occurs, so only it is checked by
            // Assert<ILoggingService> below.
            container
                .Arrange<ILoggingService>(x => x.LogInvalidLogin(userName, password))
                .Occurs(1);

            var result = container.Instance.LoginUser(userName, password);

            // False because an invalid login attempt was attempted
            result.ShouldBeFalse();

            // Generic syntax to assert the mock
            // auto-created behind-the-scenes by the magic container
            container.Assert<ILoggingService>();
        }
    }
}
