/*
 * Declares one validation call that returns an int for a user name and password pair.
 */
namespace JustMockDemos.N_Automocking.A_FirstExample {
    public interface IUserValidationService {
        int ValidateUser(string userName, string password);
    }
}
