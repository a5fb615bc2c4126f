using System.Collections.Generic;
using NUnit.Framework;
using NUnit.Should;
using Telerik.JustMock;
using Telerik.JustMock.Expectations;

namespace JustMockDemos.C_MockingBasics
{
    /// <summary>
    /// Members cover a property, a list, a value, a bool and a void call, so each kind of return
    /// can be arranged.
    /// </summary>
    public interface IFoo
    {
        string Name { get; set; }
        IList<int> GetList();
        int Add(int addend1, int addend2);
        bool Bar();
        void VoidMethod();
    }
}
