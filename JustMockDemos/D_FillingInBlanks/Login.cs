/*
 * Passes the credentials to the injected service and returns its answer unchanged, so a test sets
 * the result by arranging the mock.
 */
namespace JustMockDemos.D_FillingInBlanks
{
    public class Login
    {
        private readonly IUserValidationService _service;

        public Login(IUserValidationService service)
        {
            this._service = service;
        }

        public bool LoginUser(string userName, string password)
        {
            return _service.ValidateUser(userName, password);
        }

    }
}
