/*
 * The delegate type of CustomEvent, which passes a single user-name string.
 */
namespace JustMockDemos.K_Events
{
    public delegate void CustomEventHandler(string userName);
}
