// Part of the stand-in for the mocking library: its profiler ("elevated") mode. Where a proxy
// cannot reach an arranged member (sealed, non-virtual, private, static, a constructor, a
// framework member), the member is patched at run time with Harmony, so that every call to it
// goes through the arrangements.
using System.Collections.Generic;
using System.Reflection;
using HarmonyLib;

namespace Telerik.JustMock
{
    internal static class Profiler
    {
        static readonly Harmony Harmony = new Harmony("stubs.mocking.profiler");
        static readonly HashSet<MethodBase> Patched = new HashSet<MethodBase>();

        internal static void Patch(MethodBase method)
        {
            if (Patched.Add(method))
            {
                var prefix = Arrangement.ReturnType(method) == typeof(void) ? nameof(VoidPrefix) : nameof(ValuePrefix);
                Harmony.Patch(method, new HarmonyMethod(typeof(Profiler).GetMethod(prefix, BindingFlags.Static | BindingFlags.NonPublic)));
            }
        }

        /// <summary>
        /// Returning true runs the original member; false skips it.
        /// </summary>
        static bool ValuePrefix(object __instance, object[] __args, MethodBase __originalMethod, ref object __result)
        {
            var result = Arrangement.Dispatch(__instance, __originalMethod, __args);
            if (result == Arrangement.Original)
            {
                return true;
            }

            __result = result;
            return false;
        }

        static bool VoidPrefix(object __instance, object[] __args, MethodBase __originalMethod)
        {
            return Arrangement.Dispatch(__instance, __originalMethod, __args) == Arrangement.Original;
        }
    }
}
