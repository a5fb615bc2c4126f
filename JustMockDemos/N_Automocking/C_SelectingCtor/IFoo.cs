/*
 * Declares a single parameterless method that returns its data as a string.
 */
namespace JustMockDemos.N_Automocking.C_SelectingCtor {
    public interface IFoo {
        string GetData();
    }
}
