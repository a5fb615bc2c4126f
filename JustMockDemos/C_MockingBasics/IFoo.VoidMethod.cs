/*
 * Adds a parameterless void method to the partial IFoo interface used by the mocking basics
 * examples.
 */
using System.Collections.Generic;
using NUnit.Framework;
using NUnit.Should;
using Telerik.JustMock;
using Telerik.JustMock.Expectations;

namespace JustMockDemos.C_MockingBasics
{
    public partial interface IFoo
    {
        void VoidMethod();
    }
}
