using System;

namespace RALDATIA.Library.Helper
{
    public static class CNetHelper
    {
        /// <summary>
        /// The elements of both arrays, the first one's before the second one's; a null array
        /// counts as empty.
        /// </summary>
        public static T[] CombineArray<T>(T[] aFirst, T[] aSecond)
        {
            T[] first = aFirst ?? new T[0];
            T[] second = aSecond ?? new T[0];
            T[] result = new T[first.Length + second.Length];
            first.CopyTo(result, 0);
            second.CopyTo(result, first.Length);
            return result;
        }

        /// <summary>
        /// True when both are null, or both hold equal elements in the same order.
        /// </summary>
        public static bool IsEqualArray<T>(T[] aFirst, T[] aSecond)
        {
            if (aFirst == null || aSecond == null)
                return aFirst == aSecond;
            if (aFirst.Length != aSecond.Length)
                return false;
            for (int i = 0; i < aFirst.Length; i++)
                if (!Equals(aFirst[i], aSecond[i]))
                    return false;
            return true;
        }
    }
}
