/*
 * Restricts CVector to exactly three entries named X, Y and Z, and adds unit vectors, typed
 * operators, matrix application, cross product, normalization, rotation helpers and a tolerance
 * comparison. Typed operators cast to CVector, use the base arithmetic, and convert back with
 * ToVector3D. The rotation helpers build CMatrix3D rotations and apply them through operator *,
 * which treats the vector as a column.
 */
using System;

namespace RALDATIA.Library.Vector
{
    public class CVector3D : CVector
    {
        public CVector3D(params Double[] aArgs)
            : base(3, aArgs)
        {
        }

        public CVector3D()
            : base(3)
        {
        }

        protected override CVector CreateEmptyClone()
        {
            return new CVector3D();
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

        public Double Z
        {
            get { return this[2]; }
            set { this[2] = value; }
        }

        /// <summary>
        /// Any length other than 3 throws, which also rejects constructor arrays of the wrong size.
        /// </summary>
        public override void SetRow(Int32 aNRow, Boolean aKeepArgs)
        {
            if (aNRow == 3)
                base.SetRow(aNRow, aKeepArgs);
            else
                throw new Exception("Achtung! Der Setter des Row Setzen versucht, einen ungueltigen Wert in den Vector zu schreiben!");
        }

        #region Static Members
        /// <summary>
        /// Each read returns a new instance, so changing it does not affect later reads.
        /// </summary>
        public static CVector3D E1
        {
            get { return new CVector3D(new Double[] { 1, 0, 0 }); }
        }

        public static CVector3D NegE1
        {
            get { return new CVector3D(new Double[] { -1, 0, 0 }); }
        }

        public static CVector3D E2
        {
            get { return new CVector3D(new Double[] { 0, 1, 0 }); }
        }

        public static CVector3D NegE2
        {
            get { return new CVector3D(new Double[] { 0, -1, 0 }); }
        }

        public static CVector3D E3
        {
            get { return new CVector3D(new Double[] { 0, 0, 1 }); }
        }

        public static CVector3D NegE3
        {
            get { return new CVector3D(new Double[] { 0, 0, -1 }); }
        }

        public static CVector3D Zero
        {
            get { return new CVector3D(new Double[] { 0, 0, 0 }); }
        }

        public static CVector3D operator +(CVector3D aVector)
        {
            return aVector;
        }

        public static CVector3D operator -(CVector3D aVector)
        {
            return (-(CVector)aVector).ToVector3D();
        }

        public static CVector3D operator +(CVector3D aVector1, CVector3D aVector2)
        {
            return ((CVector)aVector1 + (CVector)aVector2).ToVector3D();
        }

        public static CVector3D operator -(CVector3D aVector1, CVector3D aVector2)
        {
            return ((CVector)aVector1 + -(CVector)aVector2).ToVector3D();
        }

        public static CVector3D operator *(Double a, CVector3D aVector)
        {
            return (a * (CVector)aVector).ToVector3D();
        }

        public static CVector3D operator *(CVector3D aVector, Double a)
        {
            return a * aVector;
        }

        public static CVector3D operator /(CVector3D aVector, Double a)
        {
            return (1.0 / a) * aVector;
        }

        /// <summary>
        /// Matrix times column vector, with the vector written on the left: each result component
        /// is a row of aMatr dotted with (X, Y, Z).
        /// </summary>
        public static CVector3D operator *(CVector3D aVect, CMatrix3D aMatr)
        {
            return new CVector3D(new Double[] { (aMatr.XX * aVect.X) + (aMatr.XY * aVect.Y) + (aMatr.XZ * aVect.Z),
                                                (aMatr.YX * aVect.X) + (aMatr.YY * aVect.Y) + (aMatr.YZ * aVect.Z),
                                                (aMatr.ZX * aVect.X) + (aMatr.ZY * aVect.Y) + (aMatr.ZZ * aVect.Z) });
        }

        /// <summary>
        /// Cross product; E1 ^ E2 gives (0*0 - 0*1, 0*0 - 1*0, 1*1 - 0*0) = E3. In C#, ^ binds more
        /// loosely than + and *, so mixed expressions need parentheses.
        /// </summary>
        public static CVector3D operator ^(CVector3D aVect0, CVector3D aVect1)
        {
            return new CVector3D(new Double[] { aVect0.Y * aVect1.Z - aVect0.Z * aVect1.Y,
                                                aVect0.Z * aVect1.X - aVect0.X * aVect1.Z,
                                                aVect0.X * aVect1.Y - aVect0.Y * aVect1.X });
        }

        public static CVector3D Norm(CVector3D aVect)
        {
            // Clones first so the argument is left unchanged, then normalizes the copy.
            return aVect.Clone().Norm();
        }

        /// <summary>
        /// Normalizes this instance in place through the base method and returns a separate
        /// CVector3D copy of the result, not this instance.
        /// </summary>
        public new CVector3D Norm()
        {
            return base.Norm().ToVector3D();
        }

        public static CVector3D RotateVect(CVector3D aVect, CVector3D aRotCenter, CVector3D aRotAxis, Double aRotAngle)
        {
            // Translates so aRotCenter is the origin, rotates about aRotAxis by aRotAngle radians,
            // and translates back. RotAxis normalizes aRotAxis in place, so the caller's axis
            // vector comes back with unit length.
            return (aVect - aRotCenter) * CMatrix3D.RotAxis(aRotAxis, aRotAngle) + aRotCenter;
        }

        public static CVector3D ProjectToSubSpace(CVector3D aVect, CVector3D aSubSpace_E1, CVector3D aSubSpace_E2, CVector3D aSubSpace_E3)
        {
            // Dot products with each of the three vectors; these are the coordinates in that basis
            // when the three vectors are orthonormal.
            return new CVector3D(new Double[] { (CVector)aVect * (CVector)aSubSpace_E1, (CVector)aVect * (CVector)aSubSpace_E2, (CVector)aVect * (CVector)aSubSpace_E3 });
        }

        /// <summary>
        /// Berechnet den Winkel zwischen einem Vektor und der X-Ebene im Z-Bezier
        /// </summary>
        public static Double GetRotZ(CVector3D aVect)
        {
            // Angle of the projection onto the XY plane, measured from +X toward +Y, in (-pi, pi];
            // (0,1,z) gives pi/2.
            return Math.Atan2(aVect.Y, aVect.X);
        }

        public static Double GetRotY(CVector3D aVect)
        {
            // Elevation with its sign flipped: a vector with positive Z gives a negative angle,
            // e.g. (1,0,1) gives -pi/4.
            return Math.Atan2(-aVect.Z, Math.Sqrt(aVect.X * aVect.X + aVect.Y * aVect.Y));
        }

        public static CVector3D RotateVect_Z_Y(CVector3D aVect, Double aRotZ, Double aRotY)
        {
            // RotZYX with a zero X angle is RotY*RotZ, so the Z rotation is applied first and the
            // Y rotation second.
            return aVect * CMatrix3D.RotZYX(aRotZ, aRotY, 0);
        }

        public static Boolean EQ(CVector3D aVector1, CVector3D aVector2)
        {
            bool ret = true;
            // Absolute tolerance of 1e-08 per component; all three must be within it for the
            // result to be true.
            for (int i = 0; i < 3; i++)
                if (Math.Abs(aVector2[i] - aVector1[i]) > 1e-08) ret = false;
            return ret;
        }

        public new CVector3D Clone()
        {
            // Hides the base Clone and copies the three components directly into a new CVector3D.
            return new CVector3D(new Double[] { this.X, this.Y, this.Z });
        }
        #endregion

        public Double[] ToArray()
        {
            return new Double[] { this.X, this.Y, this.Z };
        }
    }
}
