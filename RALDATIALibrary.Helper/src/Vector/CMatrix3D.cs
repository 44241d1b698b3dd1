/*
 * Restricts CMatrix to 3x3, names the nine entries by row and column letter, and builds identity,
 * basis and rotation matrices. Rotations about the coordinate axes are combined with the base
 * class Mult, which returns a CMatrix3D for two 3x3 operands because it clones the first operand's
 * type, so the casts in RotXYZ and RotZYX hold. RotAxis builds a rotation about an arbitrary axis
 * from its normalized components.
 */
using System;

namespace RALDATIA.Library.Vector
{
    public class CMatrix3D : CMatrix
    {
        public CMatrix3D(Double[,] aArgs)
            : base(3, 3, aArgs)
        {
        }

        public CMatrix3D()
            : base(3, 3)
        {
        }

        public override CMatrix CreateEmptyClone()
        {
            return new CMatrix3D();
        }

        public Double XX
        {
            get { return this[0, 0]; }
            set { this[0, 0] = value; }
        }

        public Double XY
        {
            get { return this[0, 1]; }
            set { this[0, 1] = value; }
        }

        public Double XZ
        {
            get { return this[0, 2]; }
            set { this[0, 2] = value; }
        }

        public Double YX
        {
            get { return this[1, 0]; }
            set { this[1, 0] = value; }
        }

        public Double YY
        {
            get { return this[1, 1]; }
            set { this[1, 1] = value; }
        }

        public Double YZ
        {
            get { return this[1, 2]; }
            set { this[1, 2] = value; }
        }

        public Double ZX
        {
            get { return this[2, 0]; }
            set { this[2, 0] = value; }
        }

        public Double ZY
        {
            get { return this[2, 1]; }
            set { this[2, 1] = value; }
        }

        public Double ZZ
        {
            get { return this[2, 2]; }
            set { this[2, 2] = value; }
        }

        /// <summary>
        /// Any resize to a shape other than 3x3 throws, including the one SetArgs makes when a
        /// constructor receives a differently shaped array.
        /// </summary>
        public override void SetDim(Int32 aNRow, Int32 aNCol, Boolean aKeepArgs)
        {
            if (aNRow == 3 && aNCol == 3)
                base.SetDim(aNRow, aNCol, aKeepArgs);
            else
                throw new Exception("Achtung! Der Setter des Dimesional Setzen versucht, einen ungueltigen Wert in die 3x3 Matrix zu schreiben!");
        }

        #region statischer Membercode
        /// <summary>
        /// An instance property; each read returns a new identity matrix.
        /// </summary>
        public CMatrix3D E
        {
            get { return new CMatrix3D(new Double[,] { { 1.0, 0.0, 0.0 }, { 0.0, 1.0, 0.0 }, { 0.0, 0.0, 1.0 } }); }
        }

        /// <summary>
        /// The three vectors become the columns: column 0 is aVect1, so the matrix maps E1 to
        /// aVect1.
        /// </summary>
        public static CMatrix3D FromVectors(CVector3D aVect1, CVector3D aVect2, CVector3D aVect3)
        {
            Double[,] f = new Double[3, 3];
            f[0, 0] = aVect1.X;
            f[0, 1] = aVect2.X;
            f[0, 2] = aVect3.X;
            f[1, 0] = aVect1.Y;
            f[1, 1] = aVect2.Y;
            f[1, 2] = aVect3.Y;
            f[2, 0] = aVect1.Z;
            f[2, 1] = aVect2.Z;
            f[2, 2] = aVect3.Z;
            return new CMatrix3D(f);
        }

        /// <summary>
        /// Rotation by aRot radians about the X axis for column vectors; RotY and RotZ below follow
        /// the same pattern about their own axes.
        /// </summary>
        public static CMatrix3D RotX(Double aRot)
        {
            Double sinA = Math.Sin(aRot);
            Double cosA = Math.Cos(aRot);
            return new CMatrix3D(new Double[,] { { 1.0, 0.0, 0.0 }, { 0.0, cosA, -sinA }, { 0.0, sinA, cosA } });
        }

        public static CMatrix3D RotY(Double aRot)
        {
            Double sinA = Math.Sin(aRot);
            Double cosA = Math.Cos(aRot);
            return new CMatrix3D(new Double[,] { { cosA, 0.0, sinA }, { 0.0, 1.0, 0.0 }, { -sinA, 0.0, cosA } });
        }

        public static CMatrix3D RotZ(Double aRot)
        {
            Double sinA = Math.Sin(aRot);
            Double cosA = Math.Cos(aRot);
            return new CMatrix3D(new Double[,] { { cosA, -sinA, 0.0 }, { sinA, cosA, 0 }, { 0.0, 0.0, 1.0 } });
        }

        public static CMatrix3D RotAxis(CVector3D aAxis, Double aRot)
        {
            Double sinA = Math.Sin(aRot);
            Double cosA = Math.Cos(aRot);
            // Norm normalizes aAxis in place and returns a copy; the entries below read aAxis,
            // which by then has unit length, and the caller's vector stays normalized afterwards.
            CVector3D ax = aAxis.Norm();
            Double[,] f = new Double[3, 3];
            // Rodrigues' rotation formula, cos*I + (1-cos)*a*a^T + sin*[a]x with a the unit axis.
            // For axis E3 it reduces to RotZ: f[0,1] = -sin, f[1,0] = sin and f[2,2] = 1.
            f[0, 0] = cosA + aAxis.X * aAxis.X * (1.0 - cosA);
            f[0, 1] = aAxis.X * aAxis.Y * (1.0 - cosA) - aAxis.Z * sinA;
            f[0, 2] = aAxis.X * aAxis.Z * (1.0 - cosA) + aAxis.Y * sinA;
            f[1, 0] = aAxis.Y * aAxis.X * (1.0 - cosA) + aAxis.Z * sinA;
            f[1, 1] = cosA + aAxis.Y * aAxis.Y * (1.0 - cosA);
            f[1, 2] = aAxis.Y * aAxis.Z * (1.0 - cosA) - aAxis.X * sinA;
            f[2, 0] = aAxis.Z * aAxis.X * (1.0 - cosA) - aAxis.Y * sinA;
            f[2, 1] = aAxis.Z * aAxis.Y * (1.0 - cosA) + aAxis.X * sinA;
            f[2, 2] = cosA + aAxis.Z * aAxis.Z * (1.0 - cosA);
            return new CMatrix3D(f);
        }

        public static CMatrix3D RotXYZ(Double aRotX, Double aRotY, Double aRotZ)
        {
            // Product RotZ*RotY*RotX: applied to a column vector, the X rotation acts first and
            // the Z rotation last.
            return (CMatrix3D)CMatrix.Mult(CMatrix.Mult(CMatrix3D.RotZ(aRotZ), CMatrix3D.RotY(aRotY)), CMatrix3D.RotX(aRotX));
        }

        public static CMatrix3D RotZYX(Double aRotZ, Double aRotY, Double aRotX)
        {
            // Product RotX*RotY*RotZ: the Z rotation acts first and the X rotation last.
            return (CMatrix3D)CMatrix.Mult(CMatrix.Mult(CMatrix3D.RotX(aRotX), CMatrix3D.RotY(aRotY)), CMatrix3D.RotZ(aRotZ));
        }
        #endregion
    }
}
