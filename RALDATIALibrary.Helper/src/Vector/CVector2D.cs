/*
 * Restricts CVector to exactly two entries named X and Y, and supplies unit and zero vectors plus
 * typed operators. The operators cast to CVector, use its arithmetic, and convert the plain
 * CVector result back with ToVector2D, which copies it.
 */
using System;

namespace RALDATIA.Library.Vector
{
    public class CVector2D : CVector
    {
        /// <summary>
        /// Any argument count other than 2 throws from the SetRow override below.
        /// </summary>
        public CVector2D(params Double[] aArgs)
            : base(2, aArgs)
        {
        }

        public CVector2D()
            : base(2)
        {
        }

        protected override CVector CreateEmptyClone()
        {
            return new CVector2D();
        }

        public Double X
        {
            get { return this[0]; }
            set { this[0] = value; }
        }

        public Double Y
        {
            get { return this[1]; }
            set { this[1] = value; }
        }

        /// <summary>
        /// Every resize path, including SetArgs from the constructors, reaches this check, so the
        /// length stays 2.
        /// </summary>
        public override void SetRow(Int32 aNRow, Boolean aKeepArgs)
        {
            if (aNRow == 2)
                base.SetRow(aNRow, aKeepArgs);
            else
                throw new Exception("Achtung! Der Setter des Row Setzen versucht, einen ungueltigen Wert in den Vector zu schreiben!");
        }

        #region Static Members
        /// <summary>
        /// Each read builds a new instance, so changing the result does not affect later reads.
        /// </summary>
        public static CVector2D E1
        {
            get { return new CVector2D(new Double[] { 1, 0 }); }
        }

        public static CVector2D NegE1
        {
            get { return new CVector2D(new Double[] { -1, 0 }); }
        }

        public static CVector2D E2
        {
            get { return new CVector2D(new Double[] { 0, 1 }); }
        }

        public static CVector2D NegE2
        {
            get { return new CVector2D(new Double[] { 0, -1 }); }
        }

        public static CVector2D Zero
        {
            get { return new CVector2D(new Double[] { 0, 0 }); }
        }

        /// <summary>
        /// Returns the same instance, not a copy.
        /// </summary>
        public static CVector2D operator +(CVector2D aVector)
        {
            return aVector;
        }

        public static CVector2D operator -(CVector2D aVector)
        {
            return (-(CVector)aVector).ToVector2D();
        }

        public static CVector2D operator +(CVector2D aVector1, CVector2D aVector2)
        {
            return ((CVector)aVector1 + (CVector)aVector2).ToVector2D();
        }

        public static CVector2D operator -(CVector2D aVector1, CVector2D aVector2)
        {
            return ((CVector)aVector1 + -(CVector)aVector2).ToVector2D();
        }

        public static CVector2D operator *(Double a, CVector2D aVector)
        {
            return (a * (CVector)aVector).ToVector2D();
        }

        public static CVector2D operator *(CVector2D aVector, Double a)
        {
            return a * aVector;
        }

        public static CVector2D operator /(CVector2D aVector, Double a)
        {
            return (1.0 / a) * aVector;
        }

        /// <summary>
        /// Although the vector is written on the left, this computes the matrix times the column
        /// vector: row 0 of aMatr dotted with (X, Y) gives the new X.
        /// </summary>
        public static CVector2D operator *(CVector2D aVect, CMatrix2D aMatr)
        {
            return new CVector2D(new Double[] { (aMatr.XX * aVect.X) + (aMatr.XY * aVect.Y),
                                                (aMatr.YX * aVect.X) + (aMatr.YY * aVect.Y)});
        }
        #endregion
    }
}
