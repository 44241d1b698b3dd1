using System;
using System.Collections.Generic;
using System.Linq;

namespace RALDATIA.Library.Helper
{
    public static partial class ExtensionMethods
    {
        /// <summary>
        /// Returns the sequence without its null items.
        /// </summary>
        public static IEnumerable<T> RemoveNulls<T>(this IEnumerable<T> source)
        {
            return source.Where(item => item != null);
        }

        /// <summary>
        /// Returns the items whose keys are distinct; the first item of each key is kept.
        /// </summary>
        public static IEnumerable<T> Distinct<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector)
        {
            HashSet<TKey> seen = new HashSet<TKey>();
            foreach (T item in source)
            {
                if (seen.Add(keySelector(item)))
                    yield return item;
            }
        }

        /// <summary>
        /// Traverses each item of the sequence and its children in a preorder fashion.
        /// </summary>
        public static IEnumerable<T> TraversePreorder<T>(this IEnumerable<T> source, Func<T, IEnumerable<T>> childSelector)
        {
            Stack<T> stack = new Stack<T>(source.Reverse());
            while (stack.Count > 0)
            {
                T item = stack.Pop();
                yield return item;
                IEnumerable<T> children = childSelector(item);
                if (children != null)
                {
                    foreach (T child in children.Reverse())
                        stack.Push(child);
                }
            }
        }
    }

    public static class NumberHelper
    {
        /// <summary>
        /// Rounds a value to the given number of significant digits.
        /// </summary>
        public static double RoundToSignificantDigits(double aValue, int aDigits)
        {
            return CMathHelper.RoundToSignificantDigits(aValue, aDigits);
        }
    }

    public static class ComparerHelper
    {
        /// <summary>
        /// Creates an equality comparer from delegates. Without a hash function every item hashes
        /// alike, so the equality delegate decides.
        /// </summary>
        public static IEqualityComparer<T> Create<T>(Func<T, T, bool> aEquals, Func<T, int> aHash)
        {
            return new CDelegateComparer<T>(aEquals, aHash);
        }

        private class CDelegateComparer<T> : IEqualityComparer<T>
        {
            private readonly Func<T, T, bool> fEquals;
            private readonly Func<T, int> fHash;

            public CDelegateComparer(Func<T, T, bool> aEquals, Func<T, int> aHash)
            {
                fEquals = aEquals;
                fHash = aHash;
            }

            public bool Equals(T x, T y)
            {
                return fEquals(x, y);
            }

            public int GetHashCode(T obj)
            {
                return fHash == null ? 0 : fHash(obj);
            }
        }
    }
}
