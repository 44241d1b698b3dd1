using System;
using System.Linq;

namespace RALDATIA.Library.Helper
{
    public class CMathHelper
    {
        public const double DoublePrecisionFactor = 1.0E-10;


        public CMathHelper()
        {
        }

        /// <summary>
        /// Gets the maximal absolute from two values.
        /// </summary>
        /// <param name="Arg0">First value to be compared.</param>
        /// <param name="Arg1">Second value to be compared.</param>
        /// <returns>The maximal absolute of both values.</returns>
        public static double AbsMax(double Arg0, double Arg1)
        {
            return Math.Max(Math.Abs(Arg0), Math.Abs(Arg1));
        }


        /// <summary>
        /// Checks wether both values are equal. The equalness is defined by relative precision.
        /// Use only if no other algoritm is available. (PM used)
        /// </summary>
        /// <param name="Arg0">First value for comparison.</param>
        /// <param name="Arg1">Second value for comparison.</param>
        /// <returns>True if Arg0 and Arg1 are equal.</returns>
        public static bool IsEqual(double Arg0, double Arg1)
        {
            return IsEqual(Arg0, Arg1, DoublePrecisionFactor);
        }


        /// <summary>
        /// Checks wether both values are equal. The equalness is defined by relative precision.
        /// Use only if no other algoritm is available. (PM used)
        /// </summary>
        /// <param name="Arg0">First value for comparison.</param>
        /// <param name="Arg1">Second value for comparison.</param>
        /// <param name="aPrecision">The precision used to compare both values.</param>
        /// <returns>True if Arg0 and Arg1 are equal.</returns>
        public static bool IsEqual(double Arg0, double Arg1, double aPrecision)
        {
            // The tolerance scales with the larger magnitude, so for the default factor 1e6 and
            // 1e6+1e-5 are equal. Because of this relative rule, only exact 0 equals 0.
            return Math.Abs(Arg0 - Arg1) <= AbsMax(Arg0, Arg1) * Math.Abs(aPrecision);
        }


        /// <summary>
        /// Gets a linear interpolation over two points. Extrapolates if x not
        /// between X-points. Use only for interpolations smaller than maximal
        /// integer.
        /// </summary>
        /// <param name="X_0">X value of first point.</param>
        /// <param name="Y_0">Y value of first point.</param>
        /// <param name="X_1">X value of second point.</param>
        /// <param name="Y_1">Y value of second point.</param>
        /// <param name="x">X value of interpolation.</param>
        /// <returns>Interpolated or extrapolated y value of the given x value. If out of
        /// range the closest interpolation will be calculated.</returns>
        public static double LinInterpol(double X_0, double Y_0, double X_1, double Y_1, double x)
        {
            // When X_0 equals X_1 the division gives infinity or NaN, not an exception.
            return Y_0 + (Y_1 - Y_0) / (X_1 - X_0) * (x - X_0);
        }


        /// <summary>
        /// Gets a multi-linear interpolation over set of points. Extrapolates if x is out of bounds.
        /// Use only for interpolations smaller than maximal integer size.
        /// </summary>
        /// <param name="X">X-coords of points.</param>
        /// <param name="Y">Y-coords of points.</param>
        /// <param name="x">x-coord of interpolation.</param>
        /// <returns>Interpolated or extrapolated y-value on given x.</returns>
        public static double MultiLinInterpol(double[] X, double[] Y, double x)
        {
            int i0 = -1;
            int i1 = -1;

            // X must be sorted ascending and hold at least two points. Outside the range, the
            // first or last segment is extended.
            if (x < X[0])
            {
                i0 = 0;
                i1 = 1;
            }
            else if (x > X[X.Length - 1])
            {
                i0 = X.Length - 2;
                i1 = X.Length - 1;
            }
            else
            {
                // The last segment whose start is at or below x wins. When x equals the final X,
                // the last segment is used.
                for (int i = 0; i < X.Length - 1; i++)
                {
                    if (x >= X[i])
                    {
                        i0 = i;
                        i1 = i + 1;
                    }
                }
            }

            return LinInterpol(X[i0], Y[i0], X[i1], Y[i1], x);
        }


        /// <summary>
        /// Berechnet die Überlappung zweier Intervalle (Vektoren)
        /// </summary>
        /// <param name="R0_0">Anfangswert von Intervall 0</param>
        /// <param name="R0_1">Endwert von Intervall 0</param>
        /// <param name="R1_0">Anfangswert von Intervall 1</param>
        /// <param name="R1_1">Endwert von Intervall 1</param>
        /// <returns>Die Überlappung</returns>
        public static double Overlap(double R0_0, double R0_1, double R1_0, double R1_1)
        {
            // The intervals are assumed to be ordered with start no greater than end. The result
            // is the length of their intersection, or 0 when the intervals only touch or do not
            // meet.
            if (R0_0 >= R1_1)
                return 0;
            if (R0_0 >= R1_0)
            {
                if (R0_1 >= R1_1)
                    return R1_1 - R0_0;
                else
                    return R0_1 - R0_0;
            }
            else
            {
                if (R0_1 >= R1_1)
                    return R1_1 - R1_0;
                else if (R0_1 >= R1_0)
                    return R0_1 - R1_0;
                else
                    return 0;
            }
        }

        public static double MaxValue(params double[] aList)
        {
            // The first pass seeds Result with a non-NaN entry, so Math.Max never sees NaN. If
            // every entry is NaN, or the list is empty, the result is NaN.
            double Result = double.NaN;
            for (int i = 0; i < aList.Length; i++)
                if (!double.IsNaN(aList[i]))
                    Result = aList[i];
            for (int i = 0; i < aList.Length; i++)
                if (!double.IsNaN(aList[i]))
                    Result = Math.Max(Result, aList[i]);
            return Result;
        }


        /// <summary>
        /// Returns the minimum value of an arbitrary number of arguments.
        /// NaN values will not be regarded.
        /// </summary>
        /// <param name="aList">The a list.</param>
        /// <returns>aList containing the minimum value</returns>
        public static double MinValue(params double[] aList)
        {
            double Result = double.NaN;
            for (int i = 0; i < aList.Length; i++)
                // Ignore NaN values ...
                if (!double.IsNaN(aList[i]))
                    Result = aList[i];
            for (int i = 0; i < aList.Length; i++)
                // Ignore NaN values ...
                if (!double.IsNaN(aList[i]))
                    Result = Math.Min(Result, aList[i]);
            return Result;
        }


        /// <summary>
        /// Returns the minimum value of an arbitrary number of arguments.
        /// NaN values will not be regarded.
        /// </summary>
        /// <param name="nthValue">The aList index for the minimum value.</param>
        /// <param name="aList">The a list.</param>
        /// <returns>aList containing the minimum value</returns>
        public static double MinValue(out int nthValue, params double[] aList)
        {
            double Result = CMathHelper.MinValue(aList);
            // If several entries hold the minimum, the index of the first one is returned. If the
            // result is NaN, -1 is returned.
            nthValue = Array.IndexOf(aList, Result);
            return Result;
        }


        public static void Swap(ref double Val_1, ref double Val_2)
        {
            double Temp = Val_1;
            Val_1 = Val_2;
            Val_2 = Temp;
        }

        public static double[] ArrayAddition(double[] arr1, double[] arr2)
        {
            if (arr1 == null || arr2 == null)
            {
                throw new Exception("addieren des Array geht nicht arr1 == null || arr2 == null");
            }
            if (arr1.Length != arr2.Length)
            {
                throw new Exception("Addieren von arrays geht nicht, Anzahl an Elementen verschieden!");
            }
            double[] val = new double[arr1.Length];
            for (int i = 0; i < val.Length; i++)
            {
                val[i] = arr1[i] + arr2[i];
            }
            return val;
        }

        public static double RoundToSignificantDigits(double d, int digits)
        {
            if (d == 0)
                return 0;
            // The scale is the power of ten just above |d|, so d/scale lies in [0.1, 1). For
            // example, 1234.5 with 2 digits gives scale 10000, 0.12345 rounds to 0.12, and the
            // result is 1200.
            double scale = Math.Pow(10, Math.Floor(Math.Log10(Math.Abs(d))) + 1);
            return scale * Math.Round(d / scale, digits);
        }



        #region IterativeMethods

        public class Iteration
        {
            public delegate double Func(double x);

            /// <summary>
            ///	Binary search algorithm
            /// </summary>
            public static double FindXvalue(double startvalue, Func function, double yvalue)
            {
                // The search starts from x=0 with step |startvalue|/2. It flips and halves the
                // step whenever it passes the target, so the function must be increasing near the
                // solution.
                double step = Math.Abs(startvalue / 2);
                double y;
                double x = 0;

                do
                {
                    x = x + step;
                    y = function.Invoke(x);

                    if (y < yvalue && step < 0)
                        step = Math.Abs(step / 2);
                    else if (y > yvalue && step > 0)
                        step = -Math.Abs(step / 2);

                } while (Math.Abs(y - yvalue) > 0.0001 && x + step != x);

                return x;
            }
        }
        #endregion

    }
}
