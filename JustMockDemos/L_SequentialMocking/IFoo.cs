/*
 * Defines an IFoo with a single integer Add taking two addends.
 */
namespace JustMockDemos.L_SequentialMocking
{
    public interface IFoo
    {
        int Add(int addend1, int addend2);
    }
}
