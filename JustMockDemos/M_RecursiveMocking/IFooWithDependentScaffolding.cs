/*
 * Interfaces chained through properties, Bar and then Baz, for recursive-mocking tests.
 */
namespace JustMockDemos.M_RecursiveMocking
{
    public partial interface IFooWithDependentScaffolding
    {
        IBar Bar { get; set; }
    }

    public partial interface IBar
    {
        IBaz Baz { get; set; }
    }
}
