/*
 * Fixes the matrix to 2x2 by rejecting any other shape in SetDim, names the four entries by row
 * and column letter, and builds identity and rotation matrices.
 */
using System;

namespace RALDATIA.Library.Vector
{
    public class CMatrix2D : CMatrix
    {
        public CMatrix2D(Double[,] aArgs)
            : base(2, 2, aArgs)
        {
        }

        public CMatrix2D()
            : base(2, 2)
        {
        }

        public override CMatrix CreateEmptyClone()
        {
            return new CMatrix2D();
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

        /// <summary>
        /// Every resize path, including the base constructors and SetArgs, reaches this override,
        /// so constructing from an array that is not 2x2 throws.
        /// </summary>
        public override void SetDim(Int32 aNRow, Int32 aNCol, Boolean aKeepArgs)
        {
            if (aNRow == 2 && aNCol == 2)
                base.SetDim(aNRow, aNCol, aKeepArgs);
            else
                throw new Exception("Achtung! Der Setter des Dimesional Setzen versucht, einen ungueltigen Wert in die 2x2 Matrix zu schreiben!");
        }

        #region statischer Membercode
        /// <summary>
        /// An instance property; each read returns a new identity matrix, so changes to the result
        /// do not persist.
        /// </summary>
        public CMatrix2D E
        {
            get { return new CMatrix2D(new Double[,] { { 1.0, 0.0 }, { 0.0, 1.0 } }); }
        }

        /// <summary>
        /// Counterclockwise rotation by aRot radians for column vectors: Rot(pi/2) applied through
        /// CVector2D's operator * maps (1,0) to (0,1).
        /// </summary>
        public static CMatrix2D Rot(Double aRot)
        {
            Double[,] f = new Double[2, 2];
            f[0, 0] = Math.Cos(aRot);
            f[0, 1] = -Math.Sin(aRot);
            f[1, 0] = Math.Sin(aRot);
            f[1, 1] = Math.Cos(aRot);
            return new CMatrix2D(f);
        }
        #endregion
    }
}
