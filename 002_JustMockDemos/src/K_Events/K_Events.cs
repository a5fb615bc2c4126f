using System;

namespace JustMockDemos.K_Events
{
    public delegate void CustomEventHandler(string s);

    public interface ILogger
    {
        void LogMessage(string message);
    }

    /// <summary>
    /// Declares one standard and one custom-delegate event so both can be raised from a mock.
    /// </summary>
    public interface IUserValidationService
    {
        bool ValidateUser(string userName, string password);
        event EventHandler StandardEvent;
        event CustomEventHandler CustomEvent;
    }
}
