/*
 * An MSpec spec in three steps: Establish copies start into localVariable, Because adds added to
 * it through LocalAction.Add, and It checks that the result equals start plus added. The fields
 * are static because lambdas in field initializers cannot reach instance members.
 */
using Machine.Specifications;
using Machine.Specifications.Model;
using NUnit.Framework;

namespace JustMockDemos.A_MSpecBasics
{
    [Subject("Test"), Tags("Test")]
    public class When_Testing_MSpec
    {
        static int start = 1;
        static int added = 1;
        static int localVariable;

        Establish context = () => localVariable = start;
        Because of_Action = () => localVariable = LocalAction.Add( localVariable, added );
        /// <summary>
        /// With start = 1 and added = 1, Because leaves localVariable at 2, which is the expected
        /// start + added.
        /// </summary>
        It Should_Increase_The_Value = () => Assert.AreEqual( start + added, localVariable );
    }

}
