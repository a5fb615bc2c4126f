/*
 * A validation service that also raises CustomEvent, which Login subscribes to.
 */
namespace JustMockDemos.K_Events
{
    public partial interface IUserValidationService
    {
        bool ValidateUser(string userName, string password);
        event CustomEventHandler CustomEvent;
    }
}
