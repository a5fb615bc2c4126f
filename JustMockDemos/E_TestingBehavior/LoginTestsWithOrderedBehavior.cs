/*
 * These tests repeat the Login behavior tests and add ordering. Arrangements marked InOrder must
 * be called in the order they were arranged, or Assert on the mocks fails. On success, validation
 * must come before the cart load; on failure, validation must come before the logged attempt. Call
 * counts are still checked.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Telerik.JustMock;
using Telerik.JustMock.Helpers;

namespace JustMockDemos.E_TestingBehavior
{
    [TestFixture]
    public class LoginTestsWithOrderedBehavior
    {
        #region Test Setup / Tear Down
        [TestFixtureSetUp]
        public void TestFixtureSetUp()
        {
            // Setup fails unless the JustMock profiler is off, so only non-elevated mocking is
            // used.
            Assert.IsFalse(Mock.IsProfilerEnabled);
        }
        #endregion

        #region Tests
        [Test]
        public void Should_Login_Valid_User_And_Load_Shopping_Cart()
        {
            // arrange
            var userName = "Bob";
            var password = "Password";
            var userID = 5;
            var cart = new List<string> { "Foo", "Bar" };

            var service = Mock.Create<IUserValidationService>();
            var cartService = Mock.Create<IShoppingCartService>();
            service.Arrange(x => x.ValidateUser(userName, password)).Returns(userID).InOrder().OccursOnce();
            service.Arrange(x => x.LogInvalidAccessAttempt(string.Empty, DateTime.Now)).IgnoreArguments().OccursNever();
            // This is marked InOrder after ValidateUser, so the asserts expect validation to
            // happen before the cart is loaded.
            cartService.Arrange(x => x.LoadCart(userID)).Returns(cart).InOrder().Occurs(1);

            var sut = new Login(service, cartService);

            // act and assert
            Assert.IsTrue(sut.LoginUser(userName, password));
            Assert.AreEqual(userID, sut.UserID);
            Assert.AreEqual(cart, sut.ShoppingCart);
            service.Assert();
            cartService.Assert();
        }

        [Test]
        public void Should_Not_Login_Invalid_User_And_Not_Load_Cart()
        {
            // arrange

            var service = Mock.Create<IUserValidationService>();
            var userName = "Bob";
            var password = "Password";
            var userID = 0;
            service.Arrange(x => x.ValidateUser(userName, password)).Returns(userID).InOrder().OccursOnce();
            // The logged attempt is also marked InOrder, so it must follow ValidateUser.
            // IgnoreArguments lets any user name and current time match.
            service.Arrange(x => x.LogInvalidAccessAttempt(string.Empty, DateTime.Now)).IgnoreArguments().InOrder().OccursOnce();
            
            var cartService = Mock.Create<IShoppingCartService>();
            // This call is left out of the ordering. OccursNever alone makes the cart mock's
            // Assert fail if Login loads a cart for the zero ID.
            cartService.Arrange(x => x.LoadCart(userID)).OccursNever();

            var sut = new Login(service, cartService);

            // act and assert
            Assert.IsFalse(sut.LoginUser(userName, password));
            Assert.AreEqual(userID, sut.UserID);
            Assert.IsNull(sut.ShoppingCart);
            service.Assert();
            cartService.Assert();
        }
        #endregion
    }
}
