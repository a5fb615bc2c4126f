// Stand-in for NUnit.Should: the four assertion helpers the demos call, as extension methods
// over NUnit's Assert, kept in namespace NUnit.Framework as the demos expect. Compiled into
// the demos' own assembly, so the empty NUnit.Should namespace below satisfies their usings.
using System.Collections.Generic;

namespace NUnit.Framework
{
    public static class ShouldExtensions
    {
        public static void ShouldEqual(this object actual, object expected)
        {
            Assert.AreEqual(expected, actual);
        }

        public static void ShouldBeTrue(this bool actual)
        {
            Assert.IsTrue(actual);
        }

        public static void ShouldBeFalse(this bool actual)
        {
            Assert.IsFalse(actual);
        }

        public static void ShouldContain<T>(this IEnumerable<T> collection, T expected)
        {
            CollectionAssert.Contains(collection, expected);
        }
    }
}

namespace NUnit.Should
{
}
