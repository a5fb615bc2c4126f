/*
 * Virtual members let proxy mocks override them; the unmocked DoIt returns 1.
 */
namespace JustMockDemos.M_RecursiveMocking
{
    public class Middle
    {
        public virtual Inner inner { get; set; }
    }

    public class Inner
    {
        public virtual int DoIt()
        {
            return 1;
        }
    }

}
