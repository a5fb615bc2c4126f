/*
 * Adds two integers and returns the sum; the MSpec spec in this folder uses it as its action.
 */
namespace JustMockDemos.A_MSpecBasics {
    internal static class LocalAction {
        public static int Add(int original, int addend) {
            return original + addend;
        }
    }
}
