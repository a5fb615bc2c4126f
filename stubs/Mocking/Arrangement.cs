// Part of the stand-in for the mocking library: one arrangement, parsed from an expression,
// and the matching of every intercepted call against the arrangements made so far.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Telerik.JustMock
{
    internal sealed class Arrangement
    {
        /// <summary>
        /// Returned by an answer, or by Dispatch, when the real member is to run.
        /// </summary>
        internal static readonly object Original = new object();

        /// <summary>
        /// Arrangements are kept for the whole run and never removed, so one made with a null
        /// instance keeps answering in later specs; JustMock resets such arrangements after each
        /// test.
        /// </summary>
        static readonly List<Arrangement> All = new List<Arrangement>();

        /// <summary>
        /// Members replaced only in calls made from inside the given methods (Mock.Replace).
        /// </summary>
        internal static readonly List<KeyValuePair<MethodBase, MethodBase>> Scopes = new List<KeyValuePair<MethodBase, MethodBase>>();
        static int callCount;

        [ThreadStatic]
        static List<Call> recording;

        internal object Owner;
        internal object Instance;
        internal MethodBase Method;
        internal Func<object, bool>[] Matchers;
        internal bool IgnoreArguments, InOrder, InSequence;
        internal int? Expected;
        internal readonly List<Func<object[], object>> Answers = new List<Func<object[], object>>();
        internal readonly List<Action> Effects = new List<Action>();
        int calls, firstCall;

        internal sealed class Call
        {
            internal object Instance;
            internal MethodBase Method;
            internal object[] Arguments;
        }

        internal static Arrangement Parse(LambdaExpression lambda, object parameterValue)
        {
            Func<Expression, object> evaluate = e => e is ParameterExpression
                ? parameterValue
                : Expression.Lambda(e, lambda.Parameters).Compile().DynamicInvoke(lambda.Parameters.Select(p => parameterValue).ToArray());
            var body = Body(lambda);
            var call = body as MethodCallExpression;
            var target = call != null ? call.Object : (body as MemberExpression)?.Expression;
            var arguments = call?.Arguments ?? (body as NewExpression)?.Arguments ?? Enumerable.Empty<Expression>();
            return Add(target == null ? null : evaluate(target), Member(lambda), arguments
                .Select(arg => IsAnyValue(arg) ? (actual => true) : EqualTo(evaluate(arg)))
                .ToArray());
        }

        /// <summary>
        /// The method, property getter or constructor that a lambda's body calls.
        /// </summary>
        internal static MethodBase Member(LambdaExpression lambda)
        {
            var body = Body(lambda);
            var method = (body as MethodCallExpression)?.Method
                ?? ((body as MemberExpression)?.Member as PropertyInfo)?.GetGetMethod(true)
                ?? (MethodBase)(body as NewExpression)?.Constructor;
            if (method == null)
            {
                throw new MockException("Cannot arrange " + body + ": only a method, a property getter or a constructor can be arranged.");
            }

            return method;
        }

        static Expression Body(LambdaExpression lambda)
        {
            // A container's Func<TService, object> boxes a value-typed result.
            return lambda.Body.NodeType == ExpressionType.Convert ? ((UnaryExpression)lambda.Body).Operand : lambda.Body;
        }

        static bool IsAnyValue(Expression argument)
        {
            var matcher = (argument as MethodCallExpression)?.Method ?? (argument as MemberExpression)?.Member;
            return matcher != null && matcher.DeclaringType == typeof(Arg);
        }

        static Func<object, bool> EqualTo(object expected)
        {
            return actual => Equals(expected, actual);
        }

        /// <summary>
        /// Values are compared with Equals only, so an Arg.IsAny used in an ArrangeSet assignment
        /// arrives as default(T) and matches just that value; JustMock's ArrangeSet treats Arg
        /// members as matchers.
        /// </summary>
        internal static Func<object, bool>[] EqualTo(object[] values)
        {
            return values.Select(value => EqualTo(value)).ToArray();
        }

        internal static Arrangement Add(object instance, MethodBase method, Func<object, bool>[] matchers)
        {
            var state = MockState.Of(instance);
            var intercepted = state != null && state.IsProxy && (method.DeclaringType.IsInterface || method.IsVirtual && !method.IsFinal);
            if (!intercepted)
            {
                if (!Mock.IsProfilerEnabled)
                {
                    // JustMock reports this case with its ElevatedMockingException, while here it
                    // is a plain MockException.
                    throw new MockException("Cannot arrange " + Name(method) + ": only interface and virtual members of a mock can be arranged while the profiler is off.");
                }

                Profiler.Patch(method);
            }

            var arrangement = new Arrangement { Owner = instance, Instance = instance, Method = method, Matchers = matchers };
            All.Add(arrangement);
            return arrangement;
        }

        /// <summary>
        /// Runs an action only to learn which member of a mock it calls, and with what.
        /// </summary>
        internal static Call Record(Action action)
        {
            recording = new List<Call>();
            try
            {
                action();
                return recording.Last();
            }
            finally
            {
                recording = null;
            }
        }

        /// <summary>
        /// Answers a call made on a mock (or a patched member): the result, or Original.
        /// </summary>
        internal static object Dispatch(object instance, MethodBase method, object[] args)
        {
            if (recording != null)
            {
                recording.Add(new Call { Instance = instance, Method = method, Arguments = args });
                return DefaultValue(method);
            }

            var arrangement = Find(instance, method, args);
            if (arrangement != null)
            {
                return arrangement.Answer(args);
            }

            var state = MockState.Of(instance);
            if (state == null || method.DeclaringType == typeof(object))
            {
                return Original;
            }

            return state.Unarranged(method, args);
        }

        /// <summary>
        /// The first unused InSequence arrangement that matches, else the last one arranged.
        /// </summary>
        static Arrangement Find(object instance, MethodBase method, object[] args)
        {
            var scopes = Scopes.Where(s => Same(s.Key, method)).Select(s => s.Value).ToList();
            if (scopes.Count > 0 && !new StackTrace().GetFrames().Any(frame => scopes.Any(scope => Same(scope, frame.GetMethod()))))
            {
                return null;
            }

            Arrangement last = null;
            foreach (var arrangement in All.Where(a => a.Matches(instance, method, args)))
            {
                if (arrangement.InSequence && arrangement.calls == 0)
                {
                    return arrangement;
                }

                last = arrangement;
            }

            return last;
        }

        bool Matches(object instance, MethodBase method, object[] args)
        {
            return Same(Method, method)
                && (Instance == null || ReferenceEquals(Instance, instance))
                && (IgnoreArguments || Matchers.Select((matches, i) => matches(args[i])).All(matched => matched));
        }

        static bool Same(MethodBase expected, MethodBase actual)
        {
            return actual != null && expected.DeclaringType == actual.DeclaringType && expected.MetadataToken == actual.MetadataToken
                && (!expected.IsGenericMethod || expected.GetGenericArguments().SequenceEqual(actual.GetGenericArguments()));
        }

        object Answer(object[] args)
        {
            var call = calls++;
            if (firstCall == 0)
            {
                firstCall = ++callCount;
            }

            foreach (var effect in Effects)
            {
                effect();
            }

            return Answers.Count == 0 ? DefaultValue() : Answers[Math.Min(call, Answers.Count - 1)](args);
        }

        internal object DefaultValue()
        {
            return DefaultValue(Method);
        }

        internal static object DefaultValue(MethodBase method)
        {
            var type = ReturnType(method);
            return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
        }

        internal static Type ReturnType(MethodBase method)
        {
            return (method as MethodInfo)?.ReturnType ?? typeof(void);
        }

        internal static string Name(MethodBase method)
        {
            return method.DeclaringType.Name + "." + method.Name;
        }

        /// <summary>
        /// Checks the occurrence and order expectations of the arrangements made on owner.
        /// </summary>
        internal static void Assert(object owner)
        {
            foreach (var arrangement in All.Where(a => ReferenceEquals(a.Owner, owner)))
            {
                if (arrangement.Expected.HasValue && arrangement.calls != arrangement.Expected)
                {
                    throw new MockException(Name(arrangement.Method) + " was expected to be called " + arrangement.Expected + " time(s), but was called " + arrangement.calls + " time(s).");
                }

                // InOrder arrangements, across mocks, must be called in the order they were arranged.
                if (arrangement.InOrder && (arrangement.calls == 0 || All.TakeWhile(a => a != arrangement).Any(a => a.InOrder && a.firstCall > arrangement.firstCall)))
                {
                    throw new MockException(Name(arrangement.Method) + " was not called in the order in which it was arranged.");
                }
            }
        }
    }
}
