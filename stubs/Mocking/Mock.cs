// Stand-in for the mocking library that the demos call: its public entry points, written from
// the demos' calls. Mocks are Castle DynamicProxy proxies (MockState); arrangements are parsed
// from expressions and matched against calls (Arrangement).
using System;
using System.Linq.Expressions;
using Telerik.JustMock.Expectations;

namespace Telerik.JustMock
{
    public enum Behavior
    {
        Loose,
        Strict
    }

    public enum Constructor
    {
        Mocked,
        NotMocked
    }

    public enum StaticConstructor
    {
        Mocked
    }

    public class MockException : Exception
    {
        public MockException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// Argument matchers: inside an arrangement they match any value.
    /// </summary>
    public static class Arg
    {
        public static T IsAny<T>()
        {
            return default(T);
        }

        public static int AnyInt
        {
            get { return 0; }
        }
    }

    /// <summary>
    /// Picks one of several mocks of the same type in a container, counted from 0.
    /// </summary>
    public sealed class Take
    {
        internal readonly int Index;

        Take(int index)
        {
            Index = index;
        }

        public static Take First()
        {
            return new Take(0);
        }

        public static Take At(int index)
        {
            return new Take(index);
        }
    }

    public static class Mock
    {
        public static bool IsProfilerEnabled
        {
            get { return Environment.GetEnvironmentVariable("CORECLR_ENABLE_PROFILING") == "1"; }
        }

        public static T Create<T>()
        {
            return Create<T>(Behavior.Loose);
        }

        public static T Create<T>(Behavior behavior)
        {
            return (T)MockState.Create(typeof(T), behavior, Constructor.NotMocked);
        }

        public static T Create<T>(Constructor constructor)
        {
            return (T)MockState.Create(typeof(T), Behavior.Loose, constructor);
        }

        public static ActionExpectation Arrange(Expression<Action> expression)
        {
            return new ActionExpectation(Arrangement.Parse(expression, null));
        }

        public static FuncExpectation<TResult> Arrange<TResult>(Expression<Func<TResult>> expression)
        {
            return new FuncExpectation<TResult>(Arrangement.Parse(expression, null));
        }

        /// <summary>
        /// Arranges private members, named by string (profiler only).
        /// </summary>
        public static NonPublicExpectation NonPublic
        {
            get { return new NonPublicExpectation(); }
        }

        /// <summary>
        /// With StaticConstructor.Mocked the type's static constructor never runs (profiler only).
        /// </summary>
        public static void SetupStatic(Type staticType, StaticConstructor staticConstructor)
        {
            new ActionExpectation(Arrangement.Add(null, staticType.TypeInitializer, new Func<object, bool>[0])).DoNothing();
        }

        /// <summary>
        /// A framework member to be replaced only within the methods that In names (profiler only).
        /// </summary>
        public static Replacement Replace<TResult>(Expression<Func<TResult>> expression)
        {
            return new Replacement(Arrangement.Member(expression));
        }

        /// <summary>
        /// Runs the assignment only to see which setter it calls and with what value.
        /// </summary>
        public static ActionExpectation ArrangeSet(Action assignment)
        {
            var call = Arrangement.Record(assignment);
            return new ActionExpectation(Arrangement.Add(call.Instance, call.Method, Arrangement.EqualTo(call.Arguments)));
        }
    }
}
