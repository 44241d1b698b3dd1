/*
 * Holds a variable-length vector of doubles and provides resizing, copying, conversion to the
 * fixed-size subclasses, norms, arithmetic operators, value equality and per-component statistics
 * over lists of vectors. All resizing goes through the virtual SetRow(Int32, Boolean), which the
 * 2D and 3D subclasses override to reject other lengths, and CreateEmptyClone lets Clone keep the
 * subtype. The binary and negation operators build a plain CVector, so the subclasses convert
 * results back with ToVector2D or ToVector3D. GetStatistics, GetMeans and GetGumbel work component
 * by component across the given vectors and return their results as arrays of vectors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RALDATIA.Library.Vector
{
    public class CVector
    {
        /// <summary>
        /// Starts empty, so NRow is 0 until a length is set.
        /// </summary>
        protected Double[] fArgs = new Double[0];

        public CVector() { }

        public CVector(Int32 aNRow)
        {
            this.SetRow(aNRow);
        }

        /// <summary>
        /// The length comes from aArgs, not aNRow; SetArgs resizes through the virtual SetRow, so a
        /// subclass constructor given the wrong count throws there.
        /// </summary>
        public CVector(Int32 aNRow, params Double[] aArgs)
        {
            this.SetArgs(aArgs);
        }

        protected virtual CVector CreateEmptyClone()
        {
            return new CVector(this.NRow);
        }

        public CVector Clone()
        {
            // The empty clone already has the subtype's length, so SetArgs copies without
            // resizing.
            CVector aClone = this.CreateEmptyClone();
            aClone.SetArgs(this.Args);
            return aClone;
        }

        public virtual Double this[Int32 iRow]
        {
            get { return this.fArgs[iRow]; }
            set { this.fArgs[iRow] = value; }
        }

        /// <summary>
        /// Returns the backing array itself; writes through it change this vector.
        /// </summary>
        public virtual Double[] Args
        {
            get { return this.fArgs; }
        }

        public virtual Int32 NRow
        {
            get { return this.fArgs.Length; }
        }

        public void SetRow(Int32 aNRow)
        {
            this.SetRow(aNRow, false);
        }

        /// <summary>
        /// Allocates a zeroed array; with aKeepArgs the first min(old, new) entries are copied
        /// back, e.g. growing (1,2) to length 3 gives (1,2,0).
        /// </summary>
        public virtual void SetRow(Int32 aNRow, Boolean aKeepArgs)
        {
            Int32 minRow = Math.Min(aNRow, this.NRow);
            Double[] aArgs = this.fArgs;
            this.fArgs = new Double[aNRow];

            if (aKeepArgs)
                for (Int32 iRow = 0; iRow < minRow; iRow++)
                    this.fArgs[iRow] = aArgs[iRow];
        }

        public void SetArgs(params Double[] aArgs)
        {
            // Reallocates only on a length change; otherwise the existing array is overwritten in
            // place.
            if (aArgs.Length != this.NRow)
                this.SetRow(aArgs.Length);
            for (Int32 iRow = 0; iRow < aArgs.Length; iRow++)
                this.fArgs[iRow] = aArgs[iRow];
        }

        public void Clear()
        {
            for (Int32 i = 0; i < this.NRow; i++)
                this.fArgs[i] = 0;
        }

        public virtual CVector2D ToVector2D()
        {
            if (this.NRow != 2)
                throw new Exception("Der Vektor hat die falsche Zeilenanzahl!");

            // The new array is copied again by the constructor, so the result shares no storage
            // with this vector.
            return new CVector2D(new Double[]{this.Args[0],  this.Args[1] });
        }

        public virtual CVector3D ToVector3D()
        {
            if (this.NRow != 3)
                throw new Exception("Der Vektor hat die falsche Zeilenanzahl!");

            return new CVector3D(new Double[] { this.Args[0], this.Args[1], this.Args[2] });
        }

        public virtual CVector6D ToVector6D()
        {
            if (this.NRow != 6)
                throw new Exception("Der Vektor hat die falsche Zeilenanzahl!");

            return new CVector6D(new Double[] { this.Args[0], this.Args[1], this.Args[2], this.Args[3], this.Args[4], this.Args[5] });
        }

        public String ToString(String aFormat, String aSep)
        {
            Int32 nRow = this.NRow;
            StringBuilder sb = new StringBuilder();

            for (Int32 iRow = 0; iRow < nRow; iRow++)
            {
                // aFormat is placed into a composite format item, e.g. "F1" gives {0:F1}; the
                // separator goes only between entries, so (1,2) with ";" gives "1.0;2.0" under a
                // culture with a period decimal point.
                sb.AppendFormat("{0:" + aFormat + "}", this.Args[iRow]);
                if (iRow < this.fArgs.Length - 1)
                    sb.Append(aSep);
            }

            return sb.ToString();
        }

        public Double Length()
        {
            return Math.Sqrt(this.LengthSquared());
        }

        public Double LengthSquared()
        {
            Double summe = 0.0;
            for (Int32 i = 0; i < this.NRow; i++)
            {
                summe += this.Args[i] * this.Args[i];
            }
            return summe;
        }

        /// <summary>
        /// Scales this vector to unit length in place and returns this same instance; for (3,4)
        /// Length is 5 and the result is (0.6,0.8). A zero vector is multiplied by 1/0, so every
        /// entry becomes NaN.
        /// </summary>
        public CVector Norm()
        {
            CVector v = this / this.Length();
            this.SetArgs(v.Args);
            return this;
        }

        /// <summary>
        /// Returns the same instance, not a copy.
        /// </summary>
        public static CVector operator +(CVector aVector)
        {
            return aVector;
        }

        public static CVector operator -(CVector aVector)
        {
            CVector res = new CVector(aVector.Args.Length);
            for (Int32 iRow = 0; iRow < aVector.Args.Length; iRow++)
                res.Args[iRow] = -aVector[iRow];
            return res;
        }

        public static CVector operator +(CVector aVector1, CVector aVector2)
        {
            if (aVector1.NRow != aVector2.NRow)
                throw new Exception("Kann Vektoren unterschiedlicher Laenge nicht addieren!");
            CVector ret = new CVector(aVector1.Args.Length);
            for (Int32 iRow = 0; iRow < aVector1.NRow; iRow++)
                ret[iRow] = aVector1[iRow] + aVector2[iRow];
            return ret;
        }

        public static CVector operator -(CVector aVector1, CVector aVector2)
        {
            // Subtraction is addition of the negation, so the length check in operator + applies.
            return aVector1 + (-aVector2);
        }

        /// <summary>
        /// The product of two vectors is the dot product, a scalar: (1,2,3)*(4,5,6) = 32.
        /// </summary>
        public static Double operator *(CVector aVector1, CVector aVector2)
        {
            if (aVector1.NRow != aVector2.NRow)
                throw new Exception("Kann Vektoren unterschiedlicher Laenge nicht miteinander multipizieren!");
            Double ret = 0.0;
            for (Int32 iRow = 0; iRow < aVector1.NRow; iRow++)
                ret += aVector1[iRow] * aVector2[iRow];
            return ret;
        }

        public static CVector operator *(Double a, CVector aVector)
        {
            CVector ret = new CVector(aVector.Args.Length);
            for (Int32 iRow = 0; iRow < aVector.NRow; iRow++)
                ret[iRow] = a * aVector[iRow];
            return ret;
        }

        public static CVector operator *(CVector aVector, Double a)
        {
            return a * aVector;
        }

        public static CVector operator /(CVector aVector, Double a)
        {
            // Division multiplies by the reciprocal; dividing by 0 gives infinities, or NaN for
            // zero entries.
            return 1.0 / a * aVector;
        }

        public static Boolean operator ==(CVector aVector1, CVector aVector2)
        {
            // The casts to object compare references, so these null checks do not call this
            // operator again.
            if ((object)aVector1 == null && (object)aVector2 == null)
                return true;
            if ((object)aVector1 != null && (object)aVector2 != null)
            {
                // Vectors of different length are unequal; otherwise entries are compared exactly,
                // with no tolerance.
                if (aVector1.NRow != aVector2.NRow)
                    return false;
                for (Int32 iRow = 0; iRow < aVector1.NRow; iRow++)
                    if (aVector1[iRow] != aVector2[iRow])
                        return false;
                return true;
            }
            return false;
        }

        public static Boolean operator !=(CVector aVector1, CVector aVector2)
        {
            return !(aVector1 == aVector2);
        }

        public override bool Equals(object obj)
        {
            // A subclass instance with the same entries as a plain CVector compares equal, since
            // the runtime type is not compared.
            if (!(obj is CVector))
                return false;
            return this == (CVector)obj;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                Int32 hash = this.NRow;
                for (Int32 iRow = 0; iRow < this.NRow; iRow++)
                    hash = hash * 31 + (this[iRow] + 0.0).GetHashCode();
                return hash;
            }
        }

        public static CVector Combine(CVector aVect1, CVector aVect2)
        {
            // Concatenation: aVect1's entries first, then aVect2's, e.g. (1,2) and (3) give
            // (1,2,3).
            CVector aVectNew = new CVector(aVect1.NRow + aVect2.NRow);
            for (Int32 i = 0; i < aVect1.NRow; i++)
                aVectNew[i] = aVect1[i];
            for (Int32 i = 0; i < aVect2.NRow; i++)
                aVectNew[aVect1.NRow + i] = aVect2[i];
            return aVectNew;
        }

        /// <summary>
        /// Returns {max, min, mean, sample standard deviation} per component over
        /// aVects[aFirstIndex..aLastIndex], both ends included; the dimension is taken from the
        /// first vector in the range.
        /// </summary>
        public static CVector[] GetStatistics(List<CVector> aVects, Int32 aFirstIndex, Int32 aLastIndex)
        {
            Int32 nDim = aVects[aFirstIndex].NRow;
            CVector aMaxValue = new CVector(nDim);
            CVector aMinValue = new CVector(nDim);
            CVector aMeanValue = new CVector(nDim);
            CVector aStdDev = new CVector(nDim);

            // Max and min start from the first vector in range, so they begin with real values
            // rather than 0.
            for (Int32 iDim = 0; iDim < nDim; iDim++)
                aMaxValue[iDim] = aVects[aFirstIndex][iDim];
            for (Int32 iDim = 0; iDim < nDim; iDim++)
                aMinValue[iDim] = aVects[aFirstIndex][iDim];

            Int32 tmp = 0;
            for (Int32 i = aFirstIndex; i <= aLastIndex; i++)
            {
                tmp++;
                for (Int32 iDim = 0; iDim < nDim; iDim++)
                    aMaxValue[iDim] = Math.Max(aMaxValue[iDim], aVects[i][iDim]);
                for (Int32 iDim = 0; iDim < nDim; iDim++)
                    aMinValue[iDim] = Math.Min(aMinValue[iDim], aVects[i][iDim]);
                for (Int32 iDim = 0; iDim < nDim; iDim++)
                    aMeanValue[iDim] = aMeanValue[iDim] + aVects[i][iDim];
            }
            for (Int32 iDim = 0; iDim < nDim; iDim++)
                aMeanValue[iDim] = aMeanValue[iDim] / tmp;

            // The standard deviation uses the n - 1 divisor: for values 1, 2, 3 the mean is 2, the
            // squared deviations sum to 2, and 2/2 gives 1. A range of one vector gives 0/0, so
            // NaN.
            tmp = 0;
            for (Int32 i = aFirstIndex; i <= aLastIndex; i++)
            {
                tmp++;
                for (Int32 iDim = 0; iDim < nDim; iDim++)
                    aStdDev[iDim] = aStdDev[iDim] + Math.Pow(aVects[i][iDim] - aMeanValue[iDim], 2);
            }
            for (Int32 iDim = 0; iDim < nDim; iDim++)
                aStdDev[iDim] = Math.Sqrt(aStdDev[iDim] / (tmp - 1.0));
            return new CVector[] { aMaxValue, aMinValue, aMeanValue, aStdDev };
        }

        public static CVector[] GetMeans(List<CVector> aVects)
        {
            // Starts from a zero vector of the first element's length; an empty list throws on
            // aVects[0], and a vector of another length throws in operator +.
            CVector means = new CVector(aVects[0].NRow);
            for (Int32 i = 0; i < aVects.Count; i++)
                means += aVects[i];
            // The mean is returned wrapped in a one-element array.
            means /= aVects.Count;
            return new CVector[] { means };
        }

        /// <summary>
        /// Gibt moegliche Gleichverteilungen der Vektoren wieder
        /// Die Bezeichnungen der werte stammen NICHT aus der Gumbel-Statistik!
        /// </summary>
        /// <returns>_0 = Gleichverteilung; _1 = Steigung; _2 = Achsenabschnitt</returns>
        public static CVector[] GetGumbel(List<CVector> aVects, Double aFractil, Boolean aInverse)
        {
            // With aInverse the values are negated before sorting, which reverses their order, and
            // fac restores the original sign of the fractile value at the end.
            Double fac = aInverse ? -1.0 : 1.0;
            Int32 nDim = aVects[0].NRow;
            Int32 nSamples = aVects.Count;

            List<Double> gumbelProb = new List<Double>();
            List<Double>[] values = new List<Double>[nDim];
            for (Int32 i = 0; i < nDim; i++)
                values[i] = new List<Double>();
            // Each component is collected and sorted on its own, so the i-th entry of one
            // component need not come from the same vector as the i-th entry of another.
            for (Int32 i = 0; i < nSamples; i++)
                for (Int32 j = 0; j < nDim; j++)
                    values[j].Add(aVects[i][j] * fac);
            for (Int32 i = 0; i < nDim; i++)
                values[i].Sort();
            // Reduced variate for plotting position (i+1)/(n+1): for n = 3 the positions are 0.25,
            // 0.5 and 0.75, giving about -0.327, 0.367 and 1.246.
            for (Int32 i = 0; i < nSamples; i++)
                gumbelProb.Add(-Math.Log(-Math.Log((i + 1.0) / (nSamples + 1.0))));

            Double yMean = 0.0;
            Double[] xMeans = new Double[nDim];
            for (Int32 i = 0; i < nSamples; i++)
            {
                yMean += gumbelProb[i];
                for (Int32 j = 0; j < nDim; j++)
                    xMeans[j] += values[j][i];
            }
            yMean /= nSamples;
            for (Int32 i = 0; i < nDim; i++)
                xMeans[i] = xMeans[i] / nSamples;

            // Least-squares fit of sorted value against reduced variate: relTmp sums the squared
            // deviations of the variate, xRelTmp the cross products, and xAbsTmp the total sum of
            // squares of each component.
            Double relTmp = 0.0;
            Double[] xRelTmp = new Double[nDim];
            Double[] xAbsTmp = new Double[nDim];
            for (Int32 i = 0; i < nSamples; i++)
            {
                relTmp += Math.Pow(gumbelProb[i] - yMean, 2);
                for (Int32 j = 0; j < nDim; j++)
                {
                    xRelTmp[j] += ((gumbelProb[i] - yMean) * (values[j][i] - xMeans[j]));
                    xAbsTmp[j] += Math.Pow(values[j][i] - xMeans[j], 2);
                }
            }
            CVector xRelSlopes = new CVector(nDim);
            CVector xRelAbsc = new CVector(nDim);

            for (Int32 i = 0; i < nDim; i++)
            {
                // The slope is the cross sum over the variate's sum of squares; the intercept
                // makes the line pass through the two means.
                xRelSlopes[i] = xRelTmp[i] / relTmp;
                xRelAbsc[i] = xMeans[i] - xRelSlopes[i] * yMean;
            }

            // Holds the sum of squared residuals of each fitted line rather than a standard
            // deviation.
            CVector assumedStdDev = new CVector(nDim);
            for (Int32 i = 0; i < nSamples; i++)
                for (Int32 j = 0; j < nDim; j++)
                    assumedStdDev[j] += Math.Pow(values[j][i] - (xRelSlopes[j] * gumbelProb[i] + xRelAbsc[j]), 2);

            CVector linearityFitness = new CVector(nDim);
            for (Int32 i = 0; i < nDim; i++)
            {
                // Coefficient of determination, (total minus residual sum of squares) over total;
                // when a component's values are all equal and the fit is exact it is set to 1
                // instead of computing 0/0.
                if (xAbsTmp[i] == 0.0 && assumedStdDev[i] == 0) linearityFitness[i] = 1.0;
                else linearityFitness[i] = (xAbsTmp[i] - assumedStdDev[i]) / xAbsTmp[i];
            }

            // Evaluates each fitted line at the reduced variate of aFractil and restores the sign;
            // aFractil must lie strictly between 0 and 1 for both logarithms to be finite.
            CVector fact = new CVector(nDim);
            for (Int32 i = 0; i < nDim; i++)
                fact[i] = (xRelAbsc[i] + xRelSlopes[i] * -Math.Log(-Math.Log(aFractil))) * fac;

            // Index 3 holds the fit quality computed above, beyond the three entries the summary
            // lists.
            return new CVector[] { fact, xRelSlopes, xRelAbsc, linearityFitness };
        }
    }
}
