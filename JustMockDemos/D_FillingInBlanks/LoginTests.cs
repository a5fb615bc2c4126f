/*
 * Tests Login by giving it a mocked IUserValidationService. The arranged return value of
 * ValidateUser is exactly what LoginUser must return. One test arranges true for a valid user, and
 * the other arranges false.
 */
using NUnit.Framework;
using Telerik.JustMock;
using Telerik.JustMock.Expectations;
using Telerik.JustMock.Expectations.Abstraction;
using Telerik.JustMock.Helpers;

namespace JustMockDemos.D_FillingInBlanks
{
    [TestFixture]
    public class LoginTests
    {
        [TestFixtureSetUp]
        public void TestFixtureSetUp()
        {
            Assert.That(Mock.IsProfilerEnabled, Is.False);
        }

        [Test]
        public void Should_Login_Valid_User()
        {
            var mock = Mock.Create<IUserValidationService>();
            var userName = "Bob";
            var password = "Password";

            // The arrangement matches only these exact credentials. Login passes them through
            // unchanged, so the call hits it.
            Mock.Arrange(() => mock.ValidateUser(userName, password))
                .Returns(true);

            var sut = new Login(mock);

            Assert.IsTrue(sut.LoginUser(userName, password));
        }

        [Test]
        public void Should_Not_Login_Invalid_User()
        {
            var mock = Mock.Create<IUserValidationService>();
            var userName = "Bob";
            var password = "Password";

            // Arranging false checks that Login does not turn a rejection into a success.
            Mock.Arrange(() => mock.ValidateUser(userName, password))
                .Returns(false);

            var sut = new Login(mock);

            Assert.IsFalse(sut.LoginUser(userName, password));
        }
    }
}
