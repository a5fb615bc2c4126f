/*
 * Login creates its own UserValidationService in its constructor, so a test cannot pass one in;
 * the test instead arranges ValidateUser on a separately created instance and uses IgnoreInstance
 * so the arrangement applies to every instance, including the one Login builds later.
 */
using System;
using System.Data.SqlTypes;
using System.Linq.Expressions;
using NUnit.Framework;
using Telerik.JustMock;
using Telerik.JustMock.Helpers;

namespace D_JustMockDemos_Profiled.D_FutureMocking
{
    public class UserValidationService
    {
        public int ValidateUser(string userName, string password)
        {
            throw new NotImplementedException();
        }
    }

    public class Login
    {
        private UserValidationService _service;

        public Login()
        {
            _service = new UserValidationService();
        }

        public bool LoginUser(string userName, string password)
        {
            if (_service.ValidateUser(userName, password) == 0)
            {
                return false;
            }

            return true;
        }
    }

    [TestFixture]
    public class FutureMockingTests
    {
        [TestFixtureSetUp]
        public void TestFixtureSetUp()
        {
            Assert.IsTrue(Mock.IsProfilerEnabled);
        }
        [Test]
        public void ShouldMockInstanceCreatedInSUT()
        {
            //first create the fake object at operation time
            var test = new UserValidationService();

            //Now setup our defined method and omit implementation by mocking away the implementation to respond to Arrange behavior
            string userName = "Bob";
            string password = "password";
            // IgnoreInstance is what reaches the Login's private instance; without it only test
            // would return 5 and Login's call would throw NotImplementedException.
            test.Arrange(x => x.ValidateUser(userName, password)).IgnoreInstance().Returns(5);

            var login = new Login();

            var actual = login.LoginUser(userName, password);

            // 5 is nonzero, so LoginUser returns true.
            Assert.IsTrue(actual);
        }
    }
}
