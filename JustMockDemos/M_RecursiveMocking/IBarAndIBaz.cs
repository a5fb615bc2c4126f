/*
 * Declares a partial IBar with a settable Value and Do, and an IBaz with Do.
 */
using NUnit.Framework;
using NUnit.Should;
using Telerik.JustMock;

namespace JustMockDemos.M_RecursiveMocking
{
	public partial interface IBar
	{
		int Value { get; set; }
		string Do(string command);
	}
	
	public interface IBaz
	{
		string Do(string command);
	}
}
