using Telerik.JustMock;
using Telerik.JustMock.Helpers;
using NUnit.Framework;
using System;
using System.Data.SqlTypes;
using System.Linq.Expressions;

namespace D_JustMockDemos_Profiled.A_MockingConcretes
{
    public class LoggingService
    {
        /// <summary>
        /// Private, so it can only be arranged by name through Mock.NonPublic.
        /// </summary>
        private void LogInvalidLoginAttempt(string userName, string password)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Sealed, so it cannot be subclassed; only a profiler-backed mock can stand in for it.
    /// </summary>
    public sealed class UserValidationService
    {
        /// <summary>
        /// Throws the exception when a new instance is created
        /// </summary>
        public UserValidationService()
        {
            // Any path that runs this constructor throws, so tests must build the service with
            // Constructor.Mocked or the Login cannot be set up.
            throw new SqlNullValueException();
        }

        public int ValidateUser(string userName, string password)
        {
            throw new NotImplementedException();
        }
    }

    public class Login
    {
        private UserValidationService _service;
        private LoggingService _loggingService;
        public bool LoggedIn { get; set; }

        /// <summary>
        /// Login requires a query of a type of UserValidationService to validate the parameters
        /// </summary>
        public Login(UserValidationService service, LoggingService loggingService)
        {
            _loggingService = loggingService;
            _service = service;
        }

        /// <summary>
        /// Login calls the validation service to check the credentials
        /// </summary>
        public bool LoginUser(string userName, string password)
        {
            // Any nonzero result counts as a valid login; only 0 means rejected.
            if (_service.ValidateUser(userName, password) == 0)
            {
                return false;
            }

            return true;
        }
    }

    [TestFixture]
    public class LoginTests
    {
        [TestFixtureSetUp]
        public void TestFixtureSetUp()
        {
            // These arrangements on sealed, non-virtual and private members need the profiler;
            // failing here stops the fixture before its tests give misleading results.
            Assert.IsTrue(Mock.IsProfilerEnabled);
        }

        /// <summary>
        /// Attempt to create a <see cref="Login"/> through the traditional means will result in a runtime exception;
        /// in order to test what is needed we need to mock the creation of the <see cref="UserValidationService"/>
        /// 
        /// using the Arrange method <see cref="Mock.Create&lt;UserValidationService&gt;(Constructor)"/>
        /// method we can bypass the contructor and still instantiate an instance of a concrete type; however do
        /// note that JustMock does not call the the source constructor of this object so members within may
        /// not be initialized.
        /// 
        /// After we define our test to use the fake instance we then create an instance of the class we want to test
        /// and verify the outcome is what we expect.
        /// 
        /// Next we Assert that the method was called one time only with the behavior that we defined in the test
        /// </summary>
        [Test]
        public void ShouldLoginWithValidCredentialsMocked()
        {
            string userName = "Bob";
            string password = "password";

            // Any nonzero result counts as a valid login, so the IsTrue below rests on this
            // arrangement.
            int validatedUser = 5;

            var userValidationService = Mock.Create<UserValidationService>(Constructor.Mocked);

            // OccursOnce makes Assert below fail if ValidateUser runs zero or two or more times.
            userValidationService.Arrange(x => x.ValidateUser(userName, password)).Returns(validatedUser).OccursOnce();

            var loggingService = new LoggingService();

            // The method name is a string, so renaming LogInvalidLoginAttempt breaks this
            // arrangement only at run time.
            Mock.NonPublic.Arrange(loggingService, "LogInvalidLoginAttempt", userName, password).DoNothing();

            var sut = new Login(userValidationService, loggingService);

            var actual = sut.LoginUser(userName, password);

            Assert.IsTrue(actual);

            userValidationService.Assert();
        }

        /// <summary>
        /// <see cref="ShouldLoginWithValidCredentialsMocked"/> was an example of making a test with a fake dependency
        /// to instantiate a SUT while keeping our test strictly to the SUT's contruct and ownly behavior we test.
        /// 
        /// In this example we want to ensure that a method is called on a dependency object when it is passed into a SUT
        /// object; however we do not want to mock out the instance; this is the case where <see cref="Mock.CallOriginal"/>
        /// is very helpful in that allows us to keep with the implementation that is defined while guaranteeing that the
        /// method is called.  An exception will be thrown if the method does not meet the criteria defined.
        /// </summary>
        [Test]
        public void ShouldLoginWithValidCredentialsCallOriginal()
        {
            string userName = "Bob";
            string password = "password";

            var userValidationService = Mock.Create<UserValidationService>(Constructor.Mocked);

            // CallOriginal keeps the real body, so the NotImplementedException reaches the caller.
            userValidationService.Arrange(x => x.ValidateUser(userName, password)).CallOriginal().OccursOnce();

            var loggingService = new LoggingService();

            Mock.NonPublic.Arrange(loggingService, "LogInvalidLoginAttempt", userName, password).DoNothing();

            var sut = new Login(userValidationService, loggingService);

            // The call is expected to throw, so the test passes only while ValidateUser stays
            // unimplemented.
            Assert.Throws<NotImplementedException>(() => sut.LoginUser(userName, password));
        }

        /// <summary>
        /// Exception problem (Cannot use the Arrange syntax for non virtual/abstract members.
        /// This functionality is available in ultimate version only.)
        /// </summary>
        [Test]
        public void ShouldLoginWithValidCredentialsDoInstead()
        {
            string userName = "Bob";
            string password = "password";

            /*
             * First we create a dependency class
             */
            var userValidationService = Mock.Create<UserValidationService>(Constructor.Mocked);

            var loggingService = new LoggingService();

            Mock.NonPublic.Arrange(loggingService, "LogInvalidLoginAttempt", userName, password).DoNothing();

            /*
             * Next we define the SUT which will be provided the dependencies previously defined
             */
            var sut = new Login(userValidationService, loggingService);

            /*
             * <see cref="Mock.DoInstead(Action)"/> is going to use the dependency provided to the SUT
             * (this witll be instantiated by JustMock) and perform a method.
             * 
             * Like all things another syntax is provided with suffix 'Syntax'; inwich a delegate is defined for
             * this method and thus we need not call:
             * 
             * Mock.Arrange[bool](()=> _service.ValidateUser(userName, password)).DoInstead(()=> _login.LoggedIn=true).OccursOnce();
             * 
             * Instead the code is verbose
             * 
             * Mock.Arrange[bool](()=> _service.ValidateUser(userName, password)).DoInstead(DoInsteadDelegate).OccursOnce();
             * 
             * Final verification like was done with the previous test was required previously to validate
             * the expected action was performed; I was unable to do that this time because of the way the delegate are structured
             * and no lambda to pass.
             */

            /*
             * Arranging to call the original method with a delegate defined
             */

            userValidationService.Arrange(x => x.ValidateUser(userName, password)).DoInstead(() =>
            {
                // ValidateUser itself then returns the default 0, so LoginUser returns false; the
                // test checks only the side effect on LoggedIn.
                sut.LoggedIn = true;
            });

            /*
             * Call the Login method then using Asser to ensure that the action that we want to 
             * perform was called when the method was called.
             */
            sut.LoginUser(userName, password);
            // LoginUser's return value is ignored because the arranged call leaves it false.
            Assert.IsTrue(sut.LoggedIn);
        }
    }
}
