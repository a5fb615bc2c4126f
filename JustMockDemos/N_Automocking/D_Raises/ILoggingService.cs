/*
 * Declares an invalid-login logging call that takes a user name, a password and a message string.
 */
namespace JustMockDemos.N_Automocking.D_Raises {
    public interface ILoggingService {
        void LogInvalidLogin(string userName, string password, string message);
    }
}
