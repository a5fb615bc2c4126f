/*
 * Calls DoIt through the Outer.mid.inner chain, giving the test a nested path to arrange.
 */
namespace JustMockDemos.M_RecursiveMocking
{
    public class Login
    {
        private readonly Outer _outer;

        public Login(Outer outer)
        {
            _outer = outer;
        }

        public int ExecuteNestedClasses()
        {
            return _outer.mid.inner.DoIt();
        }
    }
}
