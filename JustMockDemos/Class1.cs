/*
 * Defines a plain person type with name and age properties, and a method that fills in one
 * instance.
 */
namespace JustMockDemos
{
    public class Class1
    {
        public void DoIt()
        {
            // The object is built and then discarded.
            var person = new Person { FirstName = "Bob", LastName = "Smith", Age = 42 };
        }
    }

    public class Person
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// Age has no range check, so negative values are accepted.
        /// </summary>
        public int Age { get; set; }
    }
}
