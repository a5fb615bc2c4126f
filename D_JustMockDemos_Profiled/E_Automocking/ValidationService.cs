using System;
using NUnit.Framework;
using Telerik.JustMock;
using Telerik.JustMock.Container;
using Telerik.JustMock.Expectations;

namespace D_JustMockDemos_Profiled.E_Automocking
{
    public class LoggingService
    {
        public void LogInvalidLogin(string userName, string password)
        {
            throw new Exception("Logging Service - Log Invalid Login");
        }
    }

    public class UserValidationService
    {
        public int ValidateUser(string userName, string password)
        {
            throw new Exception("User Validation Service - Validate User");
        }
    }

    public class Login
    {
        private UserValidationService _userValidationService;
        private LoggingService _loggingService;

        public Login(UserValidationService service, LoggingService loggingService)
        {
            _loggingService = loggingService;
            _userValidationService = service;
        }

        public bool LoginUser(string userName, string password)
        {
            // Both services throw when not mocked, so a test must arrange every call LoginUser
            // reaches on its path.
            int user = _userValidationService.ValidateUser(userName, password);

            if (user == 0)
            {
                // Logging happens only on a rejected login, i.e. when ValidateUser returns 0.
                _loggingService.LogInvalidLogin(userName, password);
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// In order to Mock a piece of our target class we can still use our original 'Create/New' methodology
    /// of injecting the mocks into the class
    /// </summary>
    [TestFixture]
    public class LoginTests
    {
        [TestFixtureSetUp]
        public void TestFixtureSetUp()
        {
            Assert.IsTrue(Mock.IsProfilerEnabled);
        }
        [Test]
        public void ShouldLoginWithValidUserCredentials()
        {
            string userName = "Bob";
            string password = "password";

            int resultFromValidationServiceValidationOfUser = 5;

            //Define our mock container
            var mockingContainer = new MockingContainer<Login>();

            //use MockingContainer.Arrange to setup our class instance in the container
            //This allows us to hold onto the reference and not have to worry about passing an instance around
            mockingContainer.Arrange<UserValidationService>(x => x.ValidateUser(userName, password)).Returns(resultFromValidationServiceValidationOfUser).OccursOnce();

            //the instance that was injected while using the mocking container will be scoped to the variable below.
            bool loggedIn = mockingContainer.Instance.LoginUser(userName, password);

            Assert.IsTrue(loggedIn);

            //Make our assertions against the instance in the mocking container
            mockingContainer.AssertAll();
        }

        [Test]
        public void ShouldLogInvalidLoginAttempts()
        {
            string userName = "Bob";
            string password = "password";

            int resultFromValidationServiceValidationOfUser = 0;

            //Defined our mocking container
            var mockingContainer = new MockingContainer<Login>();

            // Arrange the validation method
            mockingContainer
                .Arrange<UserValidationService>(x => x.ValidateUser(userName, password))
                .Returns(resultFromValidationServiceValidationOfUser);

            // Arrange the logging method
            mockingContainer.Arrange<LoggingService>( x => x.LogInvalidLogin(userName, password)).OccursOnce();

            // Call our method
            bool loggedIn = mockingContainer.Instance.LoginUser(userName, password);

            //Verify the outcomes
            Assert.IsFalse(loggedIn);

            //Assert that the Logging method was called once
            mockingContainer.Assert<LoggingService>();
        }
    }
}
