namespace JustMockDemos
{
    public class class1
    {
        public void DoIt()
        {
            // The object is built and then discarded.
            var person = new foo { FirstName = "Bob", LastName = "Smith", Age = 42 };
        }
    }

    public class foo
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int Age { get; set; }
    }
}
