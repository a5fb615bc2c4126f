using NUnit.Framework;
using NUnit.Should;
using Telerik.JustMock;
using Telerik.JustMock.Container;

namespace JustMockDemos.N_Automocking.C_SelectingCtor
{
    [TestFixture]
    public class AutoMockingTests
    {
        [TestFixtureSetUp]
        public void TestFixtureSetUp()
        {
            Mock.IsProfilerEnabled.ShouldBeFalse();
        }

        /// <summary>
        /// Passing typeof(IFoo) makes the container pick the constructor taking IFoo rather than
        /// the parameterless one.
        /// </summary>
        [Test]
        public void ShouldCreateAutoMockChoosing()
        {
            // Create the mock container and
            // specify the ctor of interest (example IFoo)
            // The container will resolve the correct choice
            var container = new MockingContainer<ManyConstructors>(typeof(IFoo));

            var value = "Phil";
            container
                .Arrange<IFoo>(x => x.GetData())
                .Returns(value);

            // Equal because IFoo was used to load the dependency
            Assert.AreEqual(container.Instance.UserDependency(), value);
        }

        [Test]
        public void ShouldCreateAutoMock()
        {
            // No types in ctor specified
            // Magic container will auto create a Foo
            var container = new MockingContainer<ManyConstructors>();
            // With no type given, the container uses the parameterless constructor, which creates
            // a real Foo returning "Bar".
            Assert.AreEqual(container.Instance.UserDependency(), "Bar");
        }
    }

    /// <summary>
    /// Has two constructors, so which one the container picks decides whether _foo is a mock or a
    /// real Foo.
    /// </summary>
    public class ManyConstructors
    {
        IFoo _foo { get; set; }
        public ManyConstructors(IFoo foo)
        {
            _foo = foo;
        }

        public ManyConstructors()
        {
            _foo = new Foo();
        }

        public string UserDependency()
        {
            return _foo.GetData();
        }
    }

    public class Foo : IFoo
    {
        public string GetData()
        {
            return "Bar";
        }
    }
}
