/*
 * An interface for the C_MockingBasics tests, which arrange every one of its members.
 */
using System.Collections.Generic;

namespace JustMockDemos.C_MockingBasics
{
    public partial interface IFoo
    {
        int Add(int arg1, int arg2);
        bool Bar();
        IList<int> GetList();

        string Name { get; set; }
    }
}
