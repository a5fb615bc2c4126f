/*
 * The logging dependency that K_Events Login calls from its event handler.
 */
namespace JustMockDemos.K_Events
{
    public interface ILogger
    {
        void LogMessage(string message);
    }
}
