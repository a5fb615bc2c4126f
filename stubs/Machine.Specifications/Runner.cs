// Stand-in for an MSpec runner: for each class with It fields in the given assemblies, runs its
// Establish, then its Because, then each It; prints each spec's result and "N passed, N failed".
using System;
using System.Linq;
using System.Reflection;

namespace Machine.Specifications.Model
{
    public class Context
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static int Main(string[] assemblyPaths)
        {
            int passed = 0, failed = 0;
            foreach (var type in assemblyPaths.SelectMany(path => Assembly.LoadFrom(path).GetTypes()))
            {
                var its = type.GetFields(Fields).Where(f => f.FieldType == typeof(It)).ToList();
                if (its.Count == 0)
                {
                    continue;
                }

                var context = Activator.CreateInstance(type, true);
                // Only the first Establish field and the first Because field found on the type run
                // here, while MSpec also runs those declared in base classes, base first.
                Func<Type, Delegate> field = delegateType => (Delegate)type.GetFields(Fields).FirstOrDefault(f => f.FieldType == delegateType)?.GetValue(context);
                Exception contextError = null;
                try
                {
                    (field(typeof(Establish)) as Establish)?.Invoke();
                    (field(typeof(Because)) as Because)?.Invoke();
                }
                catch (Exception e)
                {
                    contextError = e;
                }

                Console.WriteLine(type.FullName);
                foreach (var it in its)
                {
                    var error = contextError;
                    if (error == null)
                    {
                        try
                        {
                            ((It)it.GetValue(context))();
                        }
                        catch (Exception e)
                        {
                            error = e;
                        }
                    }

                    if (error == null) passed++; else failed++;
                    Console.WriteLine("  - " + it.Name.Replace('_', ' ') + (error == null ? ": passed" : ": FAILED " + error.Message));
                }
            }

            Console.WriteLine(passed + " passed, " + failed + " failed");
            return failed == 0 ? 0 : 1;
        }
    }
}
