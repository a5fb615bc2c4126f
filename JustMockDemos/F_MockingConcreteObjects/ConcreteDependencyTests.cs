/*
 * These tests mock a concrete class whose constructor always throws. Constructor.Mocked builds the
 * mock without running that constructor, and each test then arranges the virtual ValidateUser
 * differently. One test calls the real method and expects its exception. One returns true. One
 * replaces the call with an action that sets the Login's flag directly.
 */
using System;
using NUnit.Framework;
using Telerik.JustMock;
using Telerik.JustMock.Helpers;

namespace JustMockDemos.F_MockingConcreteObjects
{
    [TestFixture]
    public class ConcreteDependencyTests
    {
        #region Test Setup / Tear Down
        [TestFixtureSetUp]
        public void TestFixtureSetUp()
        {
            Assert.IsFalse(Mock.IsProfilerEnabled);
        }
        #endregion

        #region Tests
        [Test]
        public void Should_Mock_Constructor_And_Call_Original()
        {
            // arrange
            var userName = "Bob";
            var password = "Password";
            UserValidationService service = null;
            try
            {
                // Skips the throwing constructor. If creating the mock throws, the test fails
                // here without exercising the rest.
                service = Mock.Create<UserValidationService>(Constructor.Mocked);
            }
            catch (Exception ex)
            {
                Assert.Fail(ex.Message);
                return;
            }

            // CallOriginal runs the real ValidateUser, which throws Exception, so LoginUser is
            // expected to throw.
            service.Arrange(x => x.ValidateUser(userName, password)).CallOriginal().Occurs(1);
            var sut = new Login(service);
            Assert.Throws<Exception>(() => sut.LoginUser(userName, password));
            service.Assert();
        }

        [Test]
        public void Should_Mock_Constructor_And_Not_Call_Original()
        {
            // arrange
            var userName = "Bob";
            var password = "Password";
            // Constructor.Mocked skips the real constructor, which always throws.
            var service = Mock.Create<UserValidationService>(Constructor.Mocked);
            service.Arrange(x => x.ValidateUser(userName, password)).Returns(true).Occurs(1);
            var sut = new Login(service);
            sut.LoginUser(userName, password);
            // Login copies the arranged true into IsLoggedIn because OverrideLogin is left false.
            Assert.IsTrue(sut.IsLoggedIn);
            service.Assert();
        }

        [Test]
        public void Should_Mock_Constructor_And_DoInstead()
        {
            // arrange
            var userName = "Bob";
            var password = "Password";
            var service = Mock.Create<UserValidationService>(Constructor.Mocked);
            var sut = new Login(service);
            // OverrideLogin stops LoginUser from overwriting IsLoggedIn with ValidateUser's
            // result. The DoInstead arrangement makes ValidateUser return false, so without this
            // line the flag set by the action would be reset.
            sut.OverrideLogin = true;
            service.Arrange(x => x.ValidateUser(userName, password)).DoInstead(() => sut.IsLoggedIn = true);
            sut.LoginUser(userName, password);
            Assert.IsTrue(sut.IsLoggedIn);
            service.Assert();
        }
        #endregion
    }
}
