// Stand-in for the mocking library's auto-mocking container: builds T once, giving each
// constructor parameter its own mock.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Telerik.JustMock.Expectations;

namespace Telerik.JustMock.Container
{
    public class MockingContainer<T>
        where T : class
    {
        readonly Type[] constructorTypes;
        readonly Dictionary<Type, List<object>> mocks = new Dictionary<Type, List<object>>();
        T instance;

        /// <summary>
        /// With types given, T is built by its constructor with exactly those parameter types.
        /// </summary>
        public MockingContainer(params Type[] constructorTypes)
        {
            this.constructorTypes = constructorTypes;
        }

        public T Instance
        {
            get { return instance ?? (instance = Build()); }
        }

        T Build()
        {
            var constructor = constructorTypes.Length > 0
                ? typeof(T).GetConstructor(constructorTypes)
                : typeof(T).GetConstructor(Type.EmptyTypes) ?? typeof(T).GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            var parameterTypes = constructor.GetParameters().Select(p => p.ParameterType).ToList();
            // The n-th parameter of a type gets that type's n-th mock.
            return (T)constructor.Invoke(parameterTypes.Select((type, i) => Get(type, parameterTypes.Take(i).Count(t => t == type))).ToArray());
        }

        object Get(Type type, int index)
        {
            List<object> ofType;
            if (!mocks.TryGetValue(type, out ofType))
            {
                mocks[type] = ofType = new List<object>();
            }

            while (ofType.Count <= index)
            {
                ofType.Add(MockState.Create(type, Behavior.Loose, Constructor.NotMocked));
            }

            return ofType[index];
        }

        public TService Get<TService>()
        {
            return (TService)Get(typeof(TService), 0);
        }

        /// <summary>
        /// Results are typed as object here, while JustMock's container keeps the arranged member's
        /// own result type.
        /// </summary>
        public FuncExpectation<object> Arrange<TService>(Expression<Func<TService, object>> expression, Take take = null)
        {
            return new FuncExpectation<object>(Arrangement.Parse(expression, Get(typeof(TService), take == null ? 0 : take.Index)));
        }

        public ActionExpectation Arrange<TService>(Expression<Action<TService>> expression, Take take = null)
        {
            return new ActionExpectation(Arrangement.Parse(expression, Get(typeof(TService), take == null ? 0 : take.Index)));
        }

        public void Assert<TService>()
        {
            List<object> ofType;
            foreach (var mock in mocks.TryGetValue(typeof(TService), out ofType) ? ofType : new List<object>())
            {
                Arrangement.Assert(mock);
            }
        }

        public void Assert()
        {
            foreach (var mock in mocks.Values.SelectMany(m => m))
            {
                Arrangement.Assert(mock);
            }
        }

        public void AssertAll()
        {
            // Only the Occurs, OccursOnce, OccursNever and InOrder expectations are checked here,
            // while JustMock's AssertAll also fails for any arrangement that was never called.
            Assert();
        }
    }
}
