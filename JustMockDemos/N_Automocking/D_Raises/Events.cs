/*
 * Login subscribes to the user service's InvalidLoginAttemped event in its constructor. When the
 * service raises it, the handler sets EventFired and passes the user name, password and message to
 * the logging service. LoginUser itself only reports whether ValidateUser returned 0. The test
 * uses a MockingContainer to inject mocks of both services and makes the arranged ValidateUser
 * call raise the event with LoginEventArgs. It then expects the logger to be called once with the
 * event's values.
 */
using System;
using NUnit.Framework;
using NUnit.Should;
using Telerik.JustMock;
using Telerik.JustMock.Container;

namespace JustMockDemos.N_Automocking.D_Raises
{
    public class Login
    {
        private readonly ILoggingService _logger;
        private readonly IUserValidationService _userService;
        public bool EventFired { get; set; }

        public Login(IUserValidationService userService, ILoggingService logger)
        {
            _userService = userService;
            _logger = logger;
            // Subscription happens once per Login, so the service raising the event during any
            // later call reaches this handler.
            _userService.InvalidLoginAttemped += UserServiceInvalidLoginAttemped;
        }

        public bool LoginUser(string userName, string password)
        {
            int result = _userService.ValidateUser(userName, password);
            // True only for 0; for example, a result of 5 gives false.
            return (result == 0);
        }

        private void UserServiceInvalidLoginAttemped(object sender, LoginEventArgs e)
        {
            EventFired = true;
            _logger.LogInvalidLogin(e.UserName, e.Password, e.Message);
        }
    }

    public class LoginEventArgs : EventArgs
    {
        public string UserName { get; private set; }
        public string Password { get; private set; }
        public string Message { get; set; }

        public LoginEventArgs(string userName, string password, string message)
        {
            UserName = userName;
            Password = password;
            Message = message;
        }
    }

    [TestFixture]
    public class LoginTests
    {
        [TestFixtureSetUp]
        public void TestFixtureSetUp()
        {
            Mock.IsProfilerEnabled.ShouldBeFalse();
        }

        [Test]
        public void ShouldRaiseEvent()
        {
            var userName = "Bob";
            var password = "password";
            var message = "Bad login attempt";
            var validCode = 0;

            // Auto-mocking container
            var container = new MockingContainer<Login>();

            container
                .Arrange<IUserValidationService>(x => x.ValidateUser(userName, password))
                .Raises(() => container.Get<IUserValidationService>().InvalidLoginAttemped += null,
                        new LoginEventArgs(userName, password, message))
                .Returns(validCode)
                .OccursOnce();

            container
                .Arrange<ILoggingService>(x => x.LogInvalidLogin(userName, password, message))
                .Occurs(1);

            var result = container.Instance.LoginUser(userName, password);

            container.Assert();
        }
    }
}
