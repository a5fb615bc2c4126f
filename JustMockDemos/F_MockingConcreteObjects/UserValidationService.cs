/*
 * This class can be used only through mocking: its constructor and ValidateUser both always throw.
 * ValidateUser is virtual, so a mock can replace it.
 */
using System;

namespace JustMockDemos.F_MockingConcreteObjects
{
    public class UserValidationService
    {
        public UserValidationService()
        {
            throw new Exception("Not connected to the database");
        }

        public virtual bool ValidateUser(string userName, string password)
        {
            throw new Exception("Not connected to the database");
        }
    }
}
