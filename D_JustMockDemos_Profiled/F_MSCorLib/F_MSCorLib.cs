using NUnit.Framework;
using System;
using System.Linq.Expressions;
using Telerik.JustMock;

namespace D_JustMockDemos_Profiled.F_MSCorLib
{
    public class Login
    {
        public DateTime LastLoginTime { get; private set; }

        /// <summary>
        /// Some business function that would normally rely of the Now value to be something
        /// Other mocking frameworks only allow this value to be mocked for properties/Methods that are on a source object and not MSCorLib
        /// </summary>
        public bool LoginUser(string userName, string password)
        {
            // Reading DateTime.Now here is what the tests fake; the stored value is whatever the
            // arrangement returns.
            LastLoginTime = DateTime.Now;
            return true;
        }
    }


    [TestFixture]
    public class OldMsCorLibTests
    {
        /// <summary>
        /// Static constructor
        /// DateTime.Arrange(()=> DateTime.Now).Returns(anyDateTime);
        /// </summary>
        static OldMsCorLibTests()
        {
            // Sets up DateTime.Now for replacement within LoginUser; this runs once per type,
            // before any test.
            var initializer = Mock.Replace(() => DateTime.Now);

            var x = Expression.Parameter(typeof(Login), "x");

            // Describes a call to LoginUser(string, string); the argument values only shape the
            // expression for In.
            MethodCallExpression loginUserCall = Expression.Call(x, typeof(Login).GetMethod("LoginUser", new[] { typeof(string), typeof(string) }), new Expression[] { Expression.Constant("Bob", typeof(string)), Expression.Constant("Password", typeof(string)) });

            /*
             * To use <see cref="Mock.Replace"/> we need to have a type of <see cref="Func{T}"/>, alternative syntax is below
             * 
             * var mock = Mock.Replace[DateTime](()=> DateTime.Now);
             * Mock.Arrange[?](()=> mock() ).Returns(anytDateTime)
             * 
             * Reminder:Lambda types are typically infered by JustMock and are not required.
             */

            initializer.In(Expression.Lambda<Action<Login>>(loginUserCall, new[] { x }));
        }

        [Test]
        public void ShouldMockMSCorLibOldWay()
        {
            // The fixed date 1900-04-12 gives year 1900, month 4 and day 12 in the asserts below.
            Mock.Arrange(() => DateTime.Now).Returns(new DateTime(1900, 4, 12));
            var sut = new Login();

            sut.LoginUser("Bob", "Password");

            Assert.AreEqual(1900, sut.LastLoginTime.Year);
            Assert.AreEqual(4, sut.LastLoginTime.Month);
            Assert.AreEqual(12, sut.LastLoginTime.Day);
        }
    }
}
