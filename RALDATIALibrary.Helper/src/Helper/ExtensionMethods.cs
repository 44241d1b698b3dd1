using System;
using System.Collections.Generic;
using System.Linq;

namespace RALDATIA.Library.Helper
{
    /// <summary>
    /// This class defines Extension Methods for IEnumerable<T>, as well as string and double.
    /// Resources:
    /// http://msdn.microsoft.com/en-us/library/bb383977.aspx
    /// http://msdn.microsoft.com/en-us/library/vstudio/bb383977%28v=vs.100%29.aspx#ExtensionsIList
    /// http://msdn.microsoft.com/en-us/library/bb896266.aspx
    /// </summary>
    public static partial class ExtensionMethods
    {
        #region IEnumerable extensions

        /// <summary>
        /// Returns the input typed as IEnumerable<T> or an empty sequence if the original is NULL.
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <param name="source">The list.</param>
        /// <returns>IEnumerable<T></returns>
        public static IEnumerable<T> EmptyIfNull<T>(this IEnumerable<T> source)
        {
            // Returns the same instance when it is non-null; nothing is copied.
            if (source != null)
                return source;
            else
                return Enumerable.Empty<T>();
        }

        /// <summary>
        /// Checks for the existence of non-null items in the IEnumerable<T>.
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <param name="source">The list.</param>
        /// <returns>bool</returns>
        public static bool ExistsAndHasItems<T>(this IEnumerable<T> source)
        {
            // Only non-null items count, so a sequence made up entirely of nulls reports false.
            if (source != null)
                return source.RemoveNulls().Any();
            else
                return false;
        }

        /// <summary>
        /// Contains all.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">The source.</param>
        /// <param name="values">The values.</param>
        /// <returns></returns>
        public static bool ContainsAll<T>(this IEnumerable<T> source, IEnumerable<T> values)
        {
            // An empty values list returns true. source is searched again for each value, so a
            // lazy source is enumerated repeatedly.
            foreach (T value in values)
                if (!source.Contains(value))
                    return false;
            return true;
        }

        /// <summary>
        /// Contains all.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">The source.</param>
        /// <param name="values">The values.</param>
        /// <returns></returns>
        public static bool ContainsAll<T>(this IEnumerable<T> source, params T[] values)
        {
            // Converting to IEnumerable<T> routes the call to the sequence overload rather than
            // back into this one.
            return source.ContainsAll(values.AsEnumerable());
        }

        /// <summary>
        /// Contains any.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">The source.</param>
        /// <param name="values">The values.</param>
        /// <returns></returns>
        public static bool ContainsAny<T>(this IEnumerable<T> source, params T[] values)
        {
            // Same as ContainsAll: AsEnumerable selects the IEnumerable<T> overload and avoids
            // recursing.
            return source.ContainsAny(values.AsEnumerable());
        }

        /// <summary>
        /// Contains any.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">The source.</param>
        /// <param name="values">The values.</param>
        /// <returns></returns>
        public static bool ContainsAny<T>(this IEnumerable<T> source, IEnumerable<T> values)
        {
            // An empty values list returns false. The search stops at the first hit.
            foreach (T value in values)
                if (source.Contains(value))
                    return true;
            return false;
        }

        /// <summary>
        /// Returns the n'th item from the front of the IEnumerable<T>.  Zero based.
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <param name="source">The list.</param>
        /// <param name="n">Zero based index.</param>
        /// <returns>T</returns>
        public static T FromFront<T>(this IEnumerable<T> source, int n)
        {
            // Throws ArgumentOutOfRangeException when n is negative or not less than the item
            // count.
            return source.ElementAt(n);
        }

        /// <summary>
        /// Returns the n'th item from the back of the IEnumerable<T>.  Zero based.
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <param name="source">The list.</param>
        /// <param name="n">Zero based index.</param>
        /// <returns>T</returns>
        public static T FromBack<T>(this IEnumerable<T> source, int n)
        {
            // Count() enumerates the whole sequence and ElementAt walks it again, so the source is
            // read twice. Example: with 5 items and n = 0, index 4 (the last item) is returned;
            // with n = 1, index 3.
            return source.ElementAt(source.Count() - (1 + n));
        }

        /// <summary>
        /// Returns a new IEnumerable<T> that contains only those items from the source that contain
        /// the minimum, as defined by the value function.
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <param name="source">The list.</param>
        /// <param name="value">The function that returns a double from which to define the minimum.</param>
        /// <returns>IEnumerable<T></returns>
        public static IEnumerable<T> WhereMin<T>(this IEnumerable<T> source, Func<T, double> value)
        {
            // Starting at double.MaxValue means an empty source gives an empty result. An item
            // whose value is exactly MaxValue is added by the equality branch without lowering
            // min, so it still counts as a tie.
            double min = double.MaxValue;
            List<T> result = new List<T>();
            foreach (T item in source)
            {
                double value1 = value(item);
                // Exact equality decides ties, so values that differ only by rounding fall into
                // separate groups. NaN never compares equal or less, so items whose value is NaN
                // are never returned.
                if (value1 == min)
                    result.Add(item);
                else if (value1 < min)
                {
                    min = value1;
                    // A new, lower minimum discards every earlier tie. Example: values 3, 1, 1, 0
                    // give {item 4} only.
                    result.Clear();
                    result.Add(item);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns a new IEnumerable<T> that contains the items of the original
        /// except those found in items.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">The list.</param>
        /// <param name="items">The items to not include.</param>
        /// <returns>IEnumerable<T></returns>
        public static IEnumerable<T> Except<T>(this IEnumerable<T> source, params T[] items)
        {
            // The explicit AsEnumerable selects Enumerable.Except, which yields distinct items, so
            // duplicates in source are collapsed as well as filtered.
            return source.Except(items.AsEnumerable<T>());
        }

        /// <summary>
        /// Removes from the list all items in the IEnumerable<T> items.
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <param name="source">The original list.</param>
        /// <param name="items">The items to be removed.</param>
        public static void Remove<T>(this List<T> source, IEnumerable<T> items)
        {
            // Duplicate entries in items are harmless; after the first one there is nothing left
            // to remove.
            foreach (T t in items)
            {
                bool removed;
                // List<T>.Remove deletes only the first match, so it repeats until it returns
                // false to strip every occurrence. Each pass rescans the list, so the cost grows
                // with the list length times the number of duplicates.
                do
                {
                    removed = source.Remove(t);
                } while (removed);
            }
        }

        /// <summary>
        /// Removes all items in the params list. Relies on this.Remove(IEnumerable).
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">The list.</param>
        /// <param name="items">The items.</param>
        public static void Remove<T>(this List<T> source, params T[] items)
        {
            // AsEnumerable forces the IEnumerable<T> overload; without it the call would bind back
            // to this params overload and recurse.
            source.Remove(items.AsEnumerable());
        }

        /// <summary>
        /// Returns a new IEnumerable<T> that contains only those items from the source that contain the maximum, as defined by the selector.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">The source collection.</param>
        /// <param name="value">The selector.</param>
        /// <returns>IEnumerable<T></returns>
        public static IEnumerable<T> WhereMax<T>(this IEnumerable<T> source, Func<T, double> value)
        {
            // Mirrors WhereMin with double.MinValue as the start, which is the most negative
            // finite double and not zero, so all-negative values still work. NaN values are never
            // selected.
            double max = double.MinValue;
            List<T> result = new List<T>();
            foreach (T item in source)
            {
                double value1 = value(item);
                if (value1 == max)
                    result.Add(item);
                else if (value1 > max)
                {
                    max = value1;
                    // A larger maximum drops earlier ties. Example: values 2, 5, 5 give the two
                    // items with 5.
                    result.Clear();
                    result.Add(item);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns a new IEnumerable<T>, adding the given values to the end of the IEnumerable<T>.
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <param name="source">The IEnumerable<T>.</param>
        /// <param name="values">The values to add to the end of the sequence.</param>
        /// <returns>IEnumerable<T></returns>
        public static IEnumerable<T> Concat<T>(this IEnumerable<T> source, params T[] values)
        {
            return Enumerable.Concat(source, values);
        }

        /// <summary>
        /// Returns the IEnumerable with a distinct set of values rounded to a
        /// given number of significant digits.
        /// </summary>
        /// <param name="source">The IEnumerable with values to be rounded.</param>
        /// <param name="roundToSignificantDigits">The number of significant digits to
        /// which the values should be rounded.</param>
        /// <returns>IEnumerable<double></returns>
        public static IEnumerable<double> DistinctDouble(this IEnumerable<double> source, int roundToSignificantDigits)
        {
            // Uses a Distinct overload keyed by a selector, so two values count as equal when they
            // round to the same number of significant digits. Which of the two is kept depends on
            // that overload.
            return source.Distinct(value => NumberHelper.RoundToSignificantDigits(value, roundToSignificantDigits));
        }

        /// <summary>
        /// Iterates through a sequence, executing the specified delegate/action.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">The source.</param>
        /// <param name="action">The delegate/action.</param>
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            // ToArray takes a snapshot first, so the action may change the underlying collection
            // without breaking the enumeration. It also means a lazy source is read completely
            // before any action runs.
            foreach (T element in source.ToArray())
                action(element);
        }

        /// <summary>
        /// Converts a single instance into a sequence containing only that instance.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj">The object to be returned within the IEnumerable<T>.</param>
        /// <returns>IEnumerable<T></returns>
        public static IEnumerable<T> ToEnumerable<T>(this T obj)
        {
            // A null instance becomes an empty sequence, not a sequence holding a single null.
            if (obj != null)
                yield return obj;
        }

        /// <summary>
        /// Returns an IEnumerable<IGrouping<TKey, TSource>> consisting of the provided items,
        /// grouped by the provided keySelector delegate which selects the value on which
        /// to segment the items, based upon the provided equalityComparison.
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <typeparam name="TKey"></typeparam>
        /// <param name="source">The collection to be grouped.</param>
        /// <param name="keySelector">The delegate that returns the value on which
        /// the items should be segmented in the returned IGROUPING<TKEY, TSOURCE>
        /// results.</param>
        /// <param name="equalityComparison">The delegate that defines the implentation
        /// of Equals() and GetHashCode() which will be utilized in the GroupBy().</param>
        /// <returns>IEnumerable<IGrouping<TKey, TSource>></returns>
        public static IEnumerable<IGrouping<TKey, TSource>> GroupBy<TSource, TKey>(
            this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TKey, TKey, bool> equalityComparison)
        {
            // The comparer is built from equalityComparison with no hash function passed. Grouping
            // depends on how ComparerHelper.Create hashes in that case.
            return Enumerable.GroupBy<TSource, TKey>(source, keySelector, ComparerHelper.Create(equalityComparison, null));
        }

        /// <summary>
        /// "Unwinds" the hierarchy to return only one (1) parent from the provided source.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">The source from which the original parent should be returned,
        /// based upon the parentSelector delegate.</param>
        /// <param name="parentSelector">The delegate which returns the parent value (property)
        /// on which to test for NULL, thereby determining if we need to continue traversing up the hierarchy.</param>
        /// <returns>T</returns>
        public static T TraverseUp<T>(this T source, Func<T, T> parentSelector)
        {
            // Throws only for a null start; the loop below relies on source being non-null on its
            // first pass, so the start itself is returned when it has no parent.
            if (source == null)
                throw new ArgumentNullException("source");

            T original = source;
            do
            {
                // Holds the last non-null node seen, so the value returned is the topmost ancestor
                // rather than the null that ended the loop. If the parent chain ever loops back on
                // itself, this never terminates.
                original = source;
                source = parentSelector(source);
            }
            while (source != null);

            return original;
        }

        /// <summary>
        /// Traverses the children in a preorder fashion.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">The source.</param>
        /// <param name="childSelector">The selector.</param>
        /// <returns></returns>
        public static IEnumerable<T> TraversePreorder<T>(this T source, Func<T, IEnumerable<T>> childSelector)
        {
            // ToEnumerable yields nothing for a null source, so a null root gives an empty
            // traversal instead of passing null to childSelector.
            IEnumerable<T> items = source.ToEnumerable();
            // Resolves to a TraversePreorder overload on IEnumerable<T>; the per-node walk lives
            // there.
            return items.TraversePreorder(childSelector);
        }

        #endregion
    }
}
