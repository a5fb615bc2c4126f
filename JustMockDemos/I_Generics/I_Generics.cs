/*
 * Shows mocking generic interfaces in two ways: Login<T> reads all items from an IRepository<T>,
 * and LoginRedux forwards a generic method call on IGenericRepo with both type arguments. The
 * tests arrange each mock to return a fixed list and compare its count with what the consumer
 * returns.
 */
using System.Collections.Generic;
using NUnit.Framework;
using NUnit.Should;
using Telerik.JustMock;
using Telerik.JustMock.Expectations;
using Telerik.JustMock.Helpers;

namespace JustMockDemos.I_Generics
{
    public interface IGenericRepo
    {
        IList<TR> GetAllRelated<T, TR>(T parent);
    }

    public interface IRepository<T>
    {
        T GetOne(int id);
        IList<T> GetAll();
    }

    public class Login<T>
    {
        private readonly IRepository<T> _repo;

        public Login(IRepository<T> repo)
        {
            _repo = repo;
        }

        public IList<T> GetShoppingCart()
        {
            return _repo.GetAll();
        }
    }

    public class LoginRedux
    {
        private readonly IGenericRepo _genericRepo;

        public LoginRedux(IGenericRepo genericRepo)
        {
            _genericRepo = genericRepo;
        }

        public IList<TR> GetItems<T, TR>(T parent)
        {
            // Both type arguments pass through unchanged, so the mock answers from the arrangement
            // made for the same T and TR pair.
            return _genericRepo.GetAllRelated<T, TR>(parent);
        }
    }

    [TestFixture]
    public class MockingGenericsTests
    {
        [TestFixtureSetUp]
        public void TestFixtureSetUp()
        {
            Mock.IsProfilerEnabled.ShouldBeFalse();
        }

        [Test]
        public void Should_Get_Shopping_Cart()
        {
            // Arrange
            var list = new List<int>{ 1,2,3,4 };

            var repoMock = Mock.Create<IRepository<int>>();
            repoMock
                .Arrange(x => x.GetAll())
                .Returns(list);

            // Act
            var login = new Login<int>(repoMock);

            // Assert
            list.Count.ShouldEqual(login.GetShoppingCart().Count);
        }

        [Test]
        public void Should_Get_Related_Items()
        {
            // Arrange
            var intList = new List<int> { 1, 2, 3, 4 };
            var stringList = new List<string>{ "foo", "bar" };

            var repoMock = Mock.Create<IGenericRepo>();
            repoMock
                .Arrange(x => x.GetAllRelated<int, int>(1))
                .Returns(intList);

            // Same argument 1 as the arrangement above, but TR is string, so this is a separate
            // arrangement and does not replace the int one.
            repoMock
                .Arrange(x => x.GetAllRelated<int, string>(1))
                .Returns(stringList);

            // Act
            var login = new LoginRedux(repoMock);

            // Assert
            intList.Count.ShouldEqual(login.GetItems<int,int>(1).Count);
            // With T=int and TR=string the mock returns stringList, count 2, while the previous
            // check gets intList, count 4.
            stringList.Count.ShouldEqual(login.GetItems<int, string>(1).Count);
        }
    }
}
