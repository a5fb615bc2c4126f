/*
 * Asks a concrete UserValidationService whether the credentials are valid and records the answer
 * in IsLoggedIn. If OverrideLogin is set, the flag is left as it was.
 */
namespace JustMockDemos.F_MockingConcreteObjects
{
    public class Login
    {
        private readonly UserValidationService _service;

        public bool IsLoggedIn { get; set; }

        public bool OverrideLogin { get; set; }

        public Login(UserValidationService service)
        {
            _service = service;
        }

        public void LoginUser(string userName, string password)
        {
            var loginSuccessful = _service.ValidateUser(userName, password);
            if (!OverrideLogin)
            {
                IsLoggedIn = loginSuccessful;
            }
        }
    }
}
