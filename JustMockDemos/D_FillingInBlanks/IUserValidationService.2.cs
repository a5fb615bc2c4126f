using NUnit.Framework;
using NUnit.Should;
using Telerik.JustMock;

namespace JustMockDemos.D_FillingInBlanks
{
    /// <summary>
    /// Returns bool here, unlike the int-returning service used elsewhere.
    /// </summary>
    public partial interface IUserValidationService
    {
    }
}
