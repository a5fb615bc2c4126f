/*
 * Declares a single void call that takes a user name and password for logging an invalid login.
 */
namespace JustMockDemos.N_Automocking.A_FirstExample {
    public interface ILoggingService {
        void LogInvalidLogin(string userName, string password);
    }
}
