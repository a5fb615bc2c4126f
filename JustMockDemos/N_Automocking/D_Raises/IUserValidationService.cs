/*
 * Pairs an int-returning user validation call with an InvalidLoginAttemped event whose
 * EventHandler carries LoginEventArgs.
 */
using System;

namespace JustMockDemos.N_Automocking.D_Raises {
    public interface IUserValidationService
    {
        int ValidateUser(string userName, string password);
        event EventHandler<LoginEventArgs> InvalidLoginAttemped;
    }
}
