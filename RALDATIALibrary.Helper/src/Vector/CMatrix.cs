/*
 * Holds a dense matrix of doubles in a two-dimensional array whose lengths are the row and column
 * counts, and provides resizing, copying, determinant, cofactor inverse, fixed-size conversion,
 * formatting and products with matrices and vectors. The constructors and SetArgs resize only
 * through the virtual SetDim, so subclasses that override SetDim can restrict the shape.
 * Determinante and Unterdeterminante recurse into each other, expanding along the first row until
 * they reach a 3x3 or 1x1 block. Mult keeps the subtype of its first operand for square products
 * by asking it for an empty clone.
 */
using System;
using System.Linq;
using System.Text;

namespace RALDATIA.Library.Vector
{
    public class CMatrix
    {
        /// <summary>
        /// Starts as a 0x0 array, so NRow and NCol are 0 until a size is set.
        /// </summary>
        protected Double[,] fArgs = new Double[0, 0];

        public CMatrix()
        {
        }

        public CMatrix(Int32 aNRow, Int32 aNCol)
        {
            this.SetDim(aNRow, aNCol);
        }

        public CMatrix(Int32 aNRow, Int32 aNCol, Double[,] aArgs)
        {
            // The two counts are not used here; the size comes from aArgs through SetArgs, which
            // resizes as needed.
            this.SetArgs(aArgs);
        }

        /// <summary>
        /// Subclasses override this so Mult can return a result of their own type; the new matrix
        /// is all zeros.
        /// </summary>
        public virtual CMatrix CreateEmptyClone()
        {
            return new CMatrix(this.NRow, this.NCol);
        }

        public virtual Double this[int iRow, int iCol]
        {
            get { return this.fArgs[iRow, iCol]; }
            set { this.fArgs[iRow, iCol] = value; }
        }

        /// <summary>
        /// Returns the backing array itself, not a copy, so writes through it change this matrix.
        /// </summary>
        public virtual Double[,] Args
        {
            get { return this.fArgs; }
        }

        public virtual Int32 NRow
        {
            get { return this.fArgs.GetLength(0); }
        }

        public virtual Int32 NCol
        {
            get { return this.fArgs.GetLength(1); }
        }

        /// <summary>
        /// Discards all entries: the array is rebuilt with aKeepArgs false, so every value becomes
        /// 0.
        /// </summary>
        public virtual void SetRow(Int32 aNRow)
        {
            this.SetDim(aNRow, this.NCol, false);
        }

        public virtual void SetCol(Int32 aNCol)
        {
            this.SetDim(this.NRow, aNCol, false);
        }

        public virtual void SetDim(Int32 aNRow, Int32 aNCol)
        {
            this.SetDim(aNRow, aNCol, false);
        }

        /// <summary>
        /// Replaces the array with a zeroed one of the new size. With aKeepArgs the overlapping
        /// top-left block is copied back; e.g. going from 3x3 to 2x4 keeps the 2x3 block of rows
        /// 0..1 and columns 0..2 and leaves column 3 zero.
        /// </summary>
        public virtual void SetDim(Int32 aNRow, Int32 aNCol, Boolean aKeepArgs)
        {
            Int32 minRow = Math.Min(aNRow, this.NRow);
            Int32 minCol = Math.Min(aNCol, this.NCol);
            Double[,] args = this.fArgs;
            this.fArgs = new Double[aNRow, aNCol];

            if (aKeepArgs)
            {
                for (Int32 iRow = 0; iRow < minRow; iRow++)
                    for (Int32 iCol = 0; iCol < minCol; iCol++)
                        this.fArgs[iRow, iCol] = args[iRow, iCol];
            }
        }

        public virtual void SetArgs(Double[,] aArgs)
        {
            Int32 aNRow = aArgs.GetLength(0);
            Int32 aNCol = aArgs.GetLength(1);
            // Reallocates only when the shape differs; otherwise the values are overwritten in
            // place in the existing array.
            if (aNRow != this.NRow || aNCol != this.NCol)
                this.SetDim(aNRow, aNCol);
            for (Int32 iRow = 0; iRow < aNRow; iRow++)
                for (Int32 iCol = 0; iCol < aNCol; iCol++)
                    this.fArgs[iRow, iCol] = aArgs[iRow, iCol];
        }

        public virtual void Clear()
        {
            Int32 aNRow = this.NRow;
            Int32 aNCol = this.NCol;
            for (Int32 iRow = 0; iRow < aNRow; iRow++)
                for (Int32 iCol = 0; iCol < aNCol; iCol++)
                    this.fArgs[iRow, iCol] = 0;
        }

        public virtual void CopyFrom(CMatrix aVector)
        {
            // SetArgs copies entry by entry into this matrix's own array, so afterwards the two
            // matrices do not share storage.
            this.SetArgs(aVector.Args);
        }

        public virtual void CopyTo(CMatrix aVector)
        {
            aVector.SetArgs(this.Args);
        }

        public CMatrix Clone()
        {
            // The constructor hands fArgs to SetArgs, which copies it into a fresh array; the
            // result is always a plain CMatrix, even when this is a CMatrix2D or CMatrix3D.
            return new CMatrix(this.NRow, this.NCol, this.fArgs);
        }

        public Double Unterdeterminante(int aRow, int aCol)
        {
            if (aRow < 0 || aRow > this.NRow || aCol < 0 || aCol > this.NCol)
                throw new Exception("Index-Fehler!");

            // Builds the minor by dropping row aRow and column aCol: an index below the removed
            // one maps to itself, the others shift by one. For a 3x3 with aRow=0 and aCol=1, minor
            // entry [1,1] reads source [2,2].
            CMatrix PrM = new CMatrix(this.NRow - 1, this.NCol - 1);

            for (Int32 i = 0; i < PrM.NRow; i++)
                for (Int32 j = 0; j < PrM.NCol; j++)
                    PrM[i, j] = this[i < aRow ? i : i + 1, j < aCol ? j : j + 1];

            return PrM.Determinante();
        }

        public Double Determinante()
        {
            if (this.NCol != this.NRow)
                throw new Exception("Determinante: Diese Matrix ist nicht quadratisch!");

            // A 1x1 matrix is its own determinant and ends the recursion.
            if (this.NCol == 1)
                return this[0, 0];

            // Sizes other than 3 use Laplace expansion along row 0 with alternating signs; for a
            // 2x2 [[a,b],[c,d]] the two 1x1 minors give a*d - b*c. The cost grows factorially with
            // the size.
            if (this.NCol != 3)
            {
                Double aDeterm = 0.0;

                for (Int32 j = 0; j < this.NCol; j++)
                    aDeterm = aDeterm + this[0, j] * Math.Pow(-1.0, j) * this.Unterdeterminante(0, j);

                return aDeterm;
            }
            else
            {
                // Rule of Sarrus for the 3x3 case: three forward diagonal products minus three
                // backward ones.
                return this[0, 0] * this[1, 1] * this[2, 2] + this[0, 1] * this[1, 2] * this[2, 0] + this[0, 2] * this[1, 0] * this[2, 1] -
                   this[2, 0] * this[1, 1] * this[0, 2] - this[2, 1] * this[1, 2] * this[0, 0] - this[2, 2] * this[1, 0] * this[0, 1];
            }
        }

        public CMatrix Inverse()
        {
            if (this.NCol != this.NRow)
                throw new Exception("Inverse: Diese Matrix ist nicht quadratisch!");

            if (this.Determinante() == 0.0)
                throw new Exception("Inverse: Die Determinante der Matrix ist 0! Die inverse kann nicht berechnet werden!");

            // The clone only supplies a matrix of the right size; every entry is overwritten
            // below.
            CMatrix f = this.Clone();
            Double determinante = this.Determinante();

            // Writes the cofactor of (i,j) to (j,i), i.e. the transposed cofactor matrix divided
            // by the determinant. For [[a,b],[c,d]] this yields [[d,-b],[-c,a]]/(ad-bc).
            for (Int32 i = 0; i < this.NRow; i++)
                for (Int32 j = 0; j < this.NCol; j++)
                    f[j, i] = Math.Pow(-1.0, i + j) * this.Unterdeterminante(i, j) / determinante;

            return f;
        }

        public virtual CMatrix3D ToMatrix3D()
        {
            if (this.NRow != 3 || this.NCol != 3)
                throw new Exception("The matrix has an undefined row/col count!");
            Double[,] f = new Double[3, 3];
            f[0, 0] = this.Args[0, 0];
            f[0, 1] = this.Args[0, 1];
            f[0, 2] = this.Args[0, 2];
            f[1, 0] = this.Args[1, 0];
            f[1, 1] = this.Args[1, 1];
            f[1, 2] = this.Args[1, 2];
            f[2, 0] = this.Args[2, 0];
            f[2, 1] = this.Args[2, 1];
            f[2, 2] = this.Args[2, 2];
            return new CMatrix3D(f);
        }

        public virtual CMatrix2D ToMatrix2D()
        {
            if (this.NRow != 2 || this.NCol != 2)
                throw new Exception("The matrix has an undefined row/col count!");
            Double[,] f = new Double[2, 2];
            f[0, 0] = this.Args[0, 0];
            f[0, 1] = this.Args[0, 1];
            f[1, 0] = this.Args[1, 0];
            f[1, 1] = this.Args[1, 1];
            return new CMatrix2D(f);
        }

        public virtual String ToString(String aFormat, String aColSep, String aRowSep)
        {
            Int32 nRow = this.NRow;
            Int32 nCol = this.NCol;
            StringBuilder sb = new StringBuilder();

            for (Int32 iRow = 0; iRow < nRow; iRow++)
            {
                for (Int32 iCol = 0; iCol < nCol; iCol++)
                {
                    // aFormat is spliced into a composite format item, so "F2" becomes {0:F2}.
                    sb.AppendFormat("{0:" + aFormat + "}", this.Args[iRow, iCol]);
                    // Column separators go only between entries, but the row separator follows
                    // every row including the last: a 2x2 with "," and ";" gives "1,2;3,4;".
                    if (iCol < nCol - 1)
                        sb.Append(aColSep);
                }
                sb.Append(aRowSep);
            }

            return sb.ToString();
        }

        public static CMatrix Mult(CMatrix aMatr0, CMatrix aMatr1)
        {
            Int32 nRow0 = aMatr0.NRow;
            Int32 nCol0 = aMatr0.NCol;
            Int32 nRow1 = aMatr1.NRow;
            Int32 nCol1 = aMatr1.NCol;
            if (nCol0 != nRow1)
                throw new Exception("Kann diese Matrizen nicht miteinander multiplizieren!");
            CMatrix res;
            // Both operands square with nCol0 == nRow1 means they have the same size, so an empty
            // clone of the first has the right shape and keeps its subtype; RotXYZ relies on this
            // to cast the product to CMatrix3D.
            if (nRow0 == nCol0 && nRow1 == nCol1)
                res = aMatr0.CreateEmptyClone();
            else
                res = new CMatrix(nRow0, nCol1);
            // The result starts at zero, so the innermost loop accumulates the dot product of row
            // iRow of the first matrix with column iCol of the second.
            for (Int32 iRow = 0; iRow < nRow0; iRow++)
                for (Int32 iCol = 0; iCol < nCol1; iCol++)
                    for (Int32 cnt = 0; cnt < nCol0; cnt++)
                        res[iRow, iCol] += aMatr0[iRow, cnt] * aMatr1[cnt, iCol];
            return res;
        }

        public static CVector Mult(CMatrix aMatr, CVector aVect)
        {
            Int32 nRow0 = aMatr.NRow;
            Int32 nCol0 = aMatr.NCol;
            Int32 nRow1 = aVect.NRow;
            if (nCol0 != nRow1)
                throw new Exception("Kann diesen Vektor nicht mit dieser Matrix multiplizieren!");
            // The result is a plain, zero-filled CVector of length nRow0 that receives aMatr times
            // aVect taken as a column vector.
            CVector res = new CVector(nRow0);
            for (Int32 iRow = 0; iRow < nRow0; iRow++)
                for (Int32 cnt = 0; cnt < nCol0; cnt++)
                    res[iRow] += aMatr[iRow, cnt] * aVect[cnt];
            return res;
        }
    }
}
