// Stand-in for the mocking library's fluent helpers: arrange and assert on the mock itself.
using System;
using System.Linq.Expressions;
using Telerik.JustMock.Expectations;

namespace Telerik.JustMock.Helpers
{
    public static class FluentHelper
    {
        public static ActionExpectation Arrange<T>(this T obj, Expression<Action<T>> expression)
        {
            return new ActionExpectation(Arrangement.Parse(expression, obj));
        }

        public static FuncExpectation<TResult> Arrange<T, TResult>(this T obj, Expression<Func<T, TResult>> expression)
        {
            return new FuncExpectation<TResult>(Arrangement.Parse(expression, obj));
        }

        public static void Assert<T>(this T obj)
        {
            Arrangement.Assert(obj);
        }
    }
}
