/*
 * Logs a user in through an injected validation service, then loads that user's shopping cart. A
 * validation result of zero means the credentials failed.
 */
using System;
using System.Collections.Generic;

namespace JustMockDemos.E_TestingBehavior
{
    public class Login
    {
        private readonly IUserValidationService _securityService;
        private readonly IShoppingCartService _cartService;

        public int UserID { get; private set; }
        public IList<string> ShoppingCart { get; set; }

        public Login(IUserValidationService securityService, IShoppingCartService cartService)
        {
            _cartService = cartService;
            _securityService = securityService;
        }

        public bool LoginUser(string userName, string password)
        {
            // UserID is overwritten on every call. A failed attempt therefore sets it to zero,
            // while ShoppingCart keeps whatever an earlier successful call loaded.
            UserID = _securityService.ValidateUser(userName, password);
            if (UserID == 0)
            {
                // user name and password don't match, log attepmt 
                _securityService.LogInvalidAccessAttempt(userName, DateTime.Now);
                return false;
            }
            ShoppingCart = _cartService.LoadCart(UserID);
            return true;
        }
    }
}
