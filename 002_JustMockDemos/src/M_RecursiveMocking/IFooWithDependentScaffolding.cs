namespace JustMockDemos.M_RecursiveMocking
{
    /// <summary>
    /// Nested interfaces used to show recursive mocking.
    /// </summary>
    public interface IFooWithDependentScaffolding
    {
        IBar Bar { get; set; }
    }

    public interface IBar
    {
        IBaz Baz { get; set; }
    }

    public interface IBaz
    {
        string Do(string input);
    }
}
