using System;
using System.Data.SqlTypes;
using System.Linq.Expressions;
using NUnit.Framework;
using Telerik.JustMock;
using Telerik.JustMock.Helpers;

namespace D_JustMockDemos_Profiled.D_FutureMocking.ConstructorMocking
{
    public class Login
    {
        private UserValidationServiceCtor _service;

        public Login()
        {
            // The service is created inside Login, so a test cannot inject it; the constructor and
            // methods must be mocked for future instances.
            _service = new UserValidationServiceCtor();
        }

        public bool LoginUser(string userName, string password)
        {
            if (_service.ValidateUser(userName, password) == 0)
            {
                return false;
            }

            return true;
        }
    }

    public class UserValidationServiceCtor
    {
        public UserValidationServiceCtor()
        {
            // Unmocked, this throws in both the test's own new and the one inside Login.
            throw new NotImplementedException();
        }

        public int ValidateUser(string userName, string password)
        {
            throw new NotImplementedException();
        }
    }

    [TestFixture]
    public class FutureMockingTests
    {
        [TestFixtureSetUp]
        public void TestFixtureSetUp()
        {
            Assert.IsTrue(Mock.IsProfilerEnabled);
        }
        [Test]
        public void ShouldMockConstructorForFutureInstances()
        {
            /*
             * Mock the Arrange to mock away the contructor; the type arguement does not need to specified explicitly
             * <see cref="FutureBehavior.FutureMocking(Expression&lt;Func&lt;T&gt;&gt;)"/>'s definition for the delegate will
             * automatically infer the output type.
             * 
             * We need to use the Arrange with the return typoe of the delegate otherwise we will be unable to get the syntax coupling
             * to the verification/Arrangement that we will do later.  The assert will be the return
             * type of the Expression pased into the Mock.Arrange()
             * 
             * In the below example we will be returning the LHS of the Expression; this is volatile
             * meaning when we call the function later using Mock.Assert we need to use the exactly same LHS.  Thus in order to keep things clean we will
             * call out some data to use later by arranging the LHS to a variable where we need to call the
             * Assert method.  Passing in a FuncExpression (Mock.Arrange[void](()=>new UserValidationService())<see cref="FutureBehavior.FutureMocking(Expression&lt;Func&lt;T&gt;&gt;)"/>
             * will not implement the right syntax that we need in order to use the generated LHS
             * later on in the test.  This is contrary to the behavior defined in other mocking frameworks such as java's Mockito and Typemock
             * 
             * Any method can be Arranged with "Mocked" on the fly without the need to have a virtual method; this method was created beacuse
             * the framework <see cref="FutureMocking(Expression{Func{T}})"/> to set future occurrences of object calls to behavior
             * 
             * The method call can return outher method calls or just return null; if the method call returns a method call then this is chainable
             * 
             * Mock.Arrange[object](()=> Mock.Create[object]()).Returns(Mock.Create[object]());
             * 
             * From here the instances created by JustMock are in scope to the test and can be used to arrange methods in the 'now reflected' version of the
             * class.
             */

            Mock.Arrange(() => new UserValidationServiceCtor()).DoNothing();

            //Now we have an instance at eperation time and can use it in our testing algorithm below

            var test = new UserValidationServiceCtor();


            /*
             * Arrange method call to overload the mocked constructor to return a fake value of 5
             * 
             * Other syntax examples are similar except that the left hand side of the Expression is not volatile inside the Mock.Arrange[void]
             * function
             * 
             * The more complex return type example
             * 
             * Mock.Arrange[int]([Expression]x=>x=new SomeType(param[0..n])).Returns(anierInstance);
             * sut.CallFunction(param[0..n])
             * return to test and perform expectation 
             */
            string userName = "Bob";

            string password = "password";

            // IgnoreInstance applies the arrangement to every instance, so the separate object
            // Login creates also returns 5, which is nonzero and counts as a login.
            test.Arrange(x => x.ValidateUser(userName, password)).IgnoreInstance().Returns(5);

            var login = new Login();

            var actual = login.LoginUser(userName, password);

            Assert.IsTrue(actual);
        }
    }
}
