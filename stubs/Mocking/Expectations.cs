// Stand-in for the mocking library's expectations: what Arrange returns, each call adding to
// the arrangement behind it.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using Telerik.JustMock.Expectations.Abstraction;

namespace Telerik.JustMock.Expectations.Abstraction
{
    public abstract class CommonExpectation<TExpectation>
        where TExpectation : CommonExpectation<TExpectation>
    {
        internal readonly Arrangement Arrangement;

        internal CommonExpectation(Arrangement arrangement)
        {
            Arrangement = arrangement;
        }

        internal TExpectation Answer(Func<object[], object> answer)
        {
            Arrangement.Answers.Add(answer);
            return (TExpectation)this;
        }

        TExpectation Set(Action change)
        {
            change();
            return (TExpectation)this;
        }

        public TExpectation IgnoreArguments()
        {
            return Set(() => Arrangement.IgnoreArguments = true);
        }

        public TExpectation IgnoreInstance()
        {
            return Set(() => Arrangement.Instance = null);
        }

        public TExpectation Occurs(int times)
        {
            return Set(() => Arrangement.Expected = times);
        }

        public TExpectation OccursOnce()
        {
            return Occurs(1);
        }

        public TExpectation OccursNever()
        {
            return Occurs(0);
        }

        public TExpectation InOrder()
        {
            return Set(() => Arrangement.InOrder = true);
        }

        public TExpectation InSequence()
        {
            return Set(() => Arrangement.InSequence = true);
        }

        public TExpectation Raises(Action eventSubscription, params object[] args)
        {
            var subscription = Arrangement.Record(eventSubscription);
            return Set(() => Arrangement.Effects.Add(() => MockState.Of(subscription.Instance).Raise(subscription.Instance, subscription.Method, args)));
        }

        public TExpectation Throws<TException>()
            where TException : Exception, new()
        {
            return Answer(args => throw new TException());
        }

        public TExpectation DoInstead(Action action)
        {
            return Answer(args =>
            {
                action();
                return Arrangement.DefaultValue();
            });
        }

        public TExpectation DoNothing()
        {
            return Answer(args => Arrangement.DefaultValue());
        }

        public TExpectation CallOriginal()
        {
            return Answer(args => Arrangement.Original);
        }
    }
}

namespace Telerik.JustMock.Expectations
{
    public class ActionExpectation : CommonExpectation<ActionExpectation>
    {
        internal ActionExpectation(Arrangement arrangement)
            : base(arrangement)
        {
        }
    }

    /// <summary>
    /// Successive Returns answer successive calls; the last one keeps answering.
    /// </summary>
    public class FuncExpectation<TResult> : CommonExpectation<FuncExpectation<TResult>>
    {
        internal FuncExpectation(Arrangement arrangement)
            : base(arrangement)
        {
        }

        public FuncExpectation<TResult> Returns(TResult value)
        {
            return Answer(args => value);
        }

        public FuncExpectation<TResult> Returns<T1, T2>(Func<T1, T2, TResult> valueFunction)
        {
            return Answer(args => valueFunction((T1)args[0], (T2)args[1]));
        }
    }

    public class NonPublicExpectation
    {
        public ActionExpectation Arrange(object target, string memberName, params object[] args)
        {
            // The method is looked up by name alone, so an overloaded name makes GetMethod throw
            // AmbiguousMatchException; JustMock picks the overload that fits the given arguments.
            var method = target.GetType().GetMethod(memberName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return new ActionExpectation(Arrangement.Add(target, method, Arrangement.EqualTo(args)));
        }
    }

    public class Replacement
    {
        readonly MethodBase member;

        internal Replacement(MethodBase member)
        {
            this.member = member;
        }

        public void In<T>(Expression<Action<T>> scope)
        {
            Arrangement.Scopes.Add(new KeyValuePair<MethodBase, MethodBase>(member, Arrangement.Member(scope)));
        }
    }
}
