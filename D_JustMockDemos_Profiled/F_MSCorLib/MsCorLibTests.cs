using NUnit.Framework;
using System;
using Telerik.JustMock;

namespace D_JustMockDemos_Profiled.F_MSCorLib
{
    [TestFixture]
    public class MsCorLibTests
    {
        [Test]
        public void ShouldMockMSCorLibNewWay()
        {
            // Arranged directly without Mock.Replace; the asserts expect 1900, 4 and 12 from this
            // date.
            Mock.Arrange(() => DateTime.Now).Returns(new DateTime(1900, 4, 12));

            var sut = new Login();
            //Something like this would normally have failed because of the value returned from Now is not easily replaced in a Mocking Framework
            sut.LoginUser("Bob", "Password");

            Assert.AreEqual(1900, sut.LastLoginTime.Year);
            Assert.AreEqual(4, sut.LastLoginTime.Month);
            Assert.AreEqual(12, sut.LastLoginTime.Day);
        }
    }
}
