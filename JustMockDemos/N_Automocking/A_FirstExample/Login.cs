/*
 * Validates credentials through an injected service and treats a returned user ID of zero as a
 * failure. On failure it passes the user name and password to the logging service and returns
 * false. Any other ID returns true with no further calls.
 */
using JustMockDemos.C_MockingBasics;

namespace JustMockDemos.N_Automocking.A_FirstExample
{
    public class Login
    {
        private IUserValidationService _userValidationService;
        private ILoggingService _loggingService;
        private readonly IFoo _foo;

        public Login(IUserValidationService service, ILoggingService loggingService, IFoo foo)
        {
            _foo = foo;
            _loggingService = loggingService;
            _userValidationService = service;
        }

        public bool LoginUser(string userName, string password)
        {
            int userID = _userValidationService.ValidateUser(userName, password);
            if (userID == 0)
            {
                // user name and password don't match, log attepmt 
                _loggingService.LogInvalidLogin(userName, password);
                return false;
            }
            return true;
        }
    }
}
