/*
 * mid is virtual so a mock of Outer can supply it.
 */
namespace JustMockDemos.M_RecursiveMocking
{
    public class Outer
    {
        public virtual Middle mid { get; set; }
    }
}
