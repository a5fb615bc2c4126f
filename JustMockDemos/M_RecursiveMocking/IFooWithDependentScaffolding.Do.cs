/*
 * Adds one member to the partial interface: Do maps a command string to a string result.
 */
namespace JustMockDemos.M_RecursiveMocking {
    public partial interface IFooWithDependentScaffolding {
        string Do(string command);
    }
}
