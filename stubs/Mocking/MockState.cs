// Part of the stand-in for the mocking library: a mock, made with Castle DynamicProxy, whose
// interceptor sends every call to the arrangements and answers unarranged ones.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Castle.DynamicProxy;

namespace Telerik.JustMock
{
    internal sealed class MockState : IInterceptor
    {
        static readonly ProxyGenerator Generator = new ProxyGenerator();
        static readonly ConditionalWeakTable<object, MockState> States = new ConditionalWeakTable<object, MockState>();

        internal Behavior Behavior;
        internal bool IsProxy = true;
        readonly Dictionary<string, Delegate> events = new Dictionary<string, Delegate>();
        readonly Dictionary<MethodBase, object> defaults = new Dictionary<MethodBase, object>();

        internal static MockState Of(object instance)
        {
            MockState state;
            return instance != null && States.TryGetValue(instance, out state) ? state : null;
        }

        internal static object Create(Type type, Behavior behavior, Constructor constructor)
        {
            var state = new MockState { Behavior = behavior };
            object mock;
            if (type.IsInterface)
            {
                mock = Generator.CreateInterfaceProxyWithoutTarget(type, state);
            }
            else if (type.IsSealed && Mock.IsProfilerEnabled)
            {
                // No proxy can derive from it: a plain instance whose members the profiler patches.
                state.IsProxy = false;
                mock = FormatterServices.GetUninitializedObject(type);
            }
            else if (constructor == Constructor.NotMocked)
            {
                mock = Generator.CreateClassProxy(type, state);
            }
            else
            {
                // A proxy whose constructors do not run.
                var proxyType = Generator.ProxyBuilder.CreateClassProxyType(type, Type.EmptyTypes, ProxyGenerationOptions.Default);
                mock = FormatterServices.GetUninitializedObject(proxyType);
                proxyType.GetField("__interceptors", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(mock, new IInterceptor[] { state });
            }

            States.Add(mock, state);
            return mock;
        }

        public void Intercept(IInvocation invocation)
        {
            var result = Arrangement.Dispatch(invocation.Proxy, invocation.GetConcreteMethod(), invocation.Arguments);
            if (result == Arrangement.Original)
            {
                invocation.Proceed();
            }
            else
            {
                invocation.ReturnValue = result;
            }
        }

        /// <summary>
        /// Event subscriptions are kept; a strict mock refuses any other call; a loose one gives
        /// the default, an empty collection, or a child mock, the same one each time.
        /// </summary>
        internal object Unarranged(MethodBase method, object[] args)
        {
            var subscribes = method.Name.StartsWith("add_");
            if (method.IsSpecialName && (subscribes || method.Name.StartsWith("remove_")))
            {
                var name = method.Name.Substring(method.Name.IndexOf('_') + 1);
                Delegate handler;
                events.TryGetValue(name, out handler);
                events[name] = subscribes ? Delegate.Combine(handler, (Delegate)args[0]) : Delegate.Remove(handler, (Delegate)args[0]);
                return null;
            }

            if (Behavior == Behavior.Strict)
            {
                throw new MockException("Strict mock: no arrangement matches the call to " + Arrangement.Name(method) + ".");
            }

            var type = Arrangement.ReturnType(method);
            object value;
            if (type.IsValueType || type.IsSealed)
            {
                return Arrangement.DefaultValue(method);
            }

            // A loose mock here hands out child mocks and empty lists, which JustMock does under
            // RecursiveLoose (its default) but not under Behavior.Loose.
            if (!defaults.TryGetValue(method, out value))
            {
                defaults[method] = value = NewDefault(type);
            }

            return value;
        }

        static object NewDefault(Type type)
        {
            var list = type.IsGenericType && type.GetGenericArguments().Length == 1 ? typeof(List<>).MakeGenericType(type.GetGenericArguments()) : null;
            if (type.IsInterface && list != null && type.IsAssignableFrom(list))
            {
                return Activator.CreateInstance(list);
            }

            var mockable = type.IsInterface || type.GetMethods().Any(m => m.IsVirtual && !m.IsFinal && m.DeclaringType != typeof(object));
            return mockable ? Create(type, Behavior.Loose, Constructor.NotMocked) : null;
        }

        /// <summary>
        /// Raises the event that the subscription names; an EventHandler's sender is the mock.
        /// </summary>
        internal void Raise(object sender, MethodBase subscription, object[] args)
        {
            Delegate handler;
            if (events.TryGetValue(subscription.Name.Substring("add_".Length), out handler) && handler != null)
            {
                var parameterCount = handler.GetType().GetMethod("Invoke").GetParameters().Length;
                handler.DynamicInvoke(parameterCount == args.Length + 1 ? new[] { sender }.Concat(args).ToArray() : args);
            }
        }
    }
}
