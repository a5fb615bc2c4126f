/*
 * These tests check Login's behavior as well as its results. Each test sets JustMock expectations
 * on both services for how many times each call happens, runs LoginUser once, then checks those
 * counts with Assert on each mock. The valid case expects one validation and one cart load, with
 * no logged attempt. The invalid case expects one validation and one logged attempt, with no cart
 * load.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Telerik.JustMock;
using Telerik.JustMock.Helpers;

namespace JustMockDemos.E_TestingBehavior
{
    [TestFixture]
    public class LoginTestsWithBehavior
    {
        #region Test Setup / Tear Down
        [TestFixtureSetUp]
        public void TestFixtureSetUp()
        {
            // Setup fails unless the JustMock profiler is off, so these tests use only plain
            // interface mocks.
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
            service.Arrange(x => x.ValidateUser(userName, password)).Returns(userID).OccursOnce();
            // IgnoreArguments lets this expectation match any user name and time, so the
            // DateTime.Now written here never has to equal the time Login passes.
            service.Arrange(x => x.LogInvalidAccessAttempt(string.Empty, DateTime.Now)).IgnoreArguments().OccursNever();
            cartService.Arrange(x => x.LoadCart(userID)).Returns(cart).Occurs(1);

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
            service.Arrange(x => x.ValidateUser(userName, password)).Returns(userID).OccursOnce();
            service.Arrange(x => x.LogInvalidAccessAttempt(string.Empty, DateTime.Now)).IgnoreArguments().OccursOnce();
            
            var cartService = Mock.Create<IShoppingCartService>();
            // No Returns is arranged because a zero ID should stop Login before it asks for a
            // cart. OccursNever makes cartService.Assert fail if the cart is loaded anyway.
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
