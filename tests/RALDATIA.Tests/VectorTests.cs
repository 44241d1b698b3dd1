using System;
using RALDATIA.Library.Vector;
using Xunit;

namespace RALDATIA.Tests
{
    public class VectorTests
    {
        [Fact]
        public void VectorArithmeticWorksComponentwise()
        {
            CVector3D a = new CVector3D(1, 2, 2);
            CVector3D b = new CVector3D(3, -1, 0);
            Assert.Equal(3.0, a.Length(), 12);
            Assert.Equal(1.0, a * b, 12);
            Assert.Equal(new[] { 4.0, 1.0, 2.0 }, (a + b).Args);
            Assert.Equal(new[] { -2.0, 3.0, 2.0 }, (a - b).Args);
            Assert.Equal(new[] { 2.0, 4.0, 4.0 }, (2.0 * a).Args);
            Assert.Throws<Exception>(() => a + new CVector2D(1, 1));
        }

        [Fact]
        public void NormScalesInPlaceToUnitLength()
        {
            CVector3D a = new CVector3D(0, 3, 4);
            a.Norm();
            Assert.Equal(0.0, a.X, 12);
            Assert.Equal(0.6, a.Y, 12);
            Assert.Equal(0.8, a.Z, 12);
        }

        [Fact]
        public void SixComponentVectorConvertsAndRejectsOtherLengths()
        {
            CVector v = new CVector(6, 1, 2, 3, 4, 5, 6);
            CVector6D v6 = v.ToVector6D();
            Assert.Equal(v.Args, v6.Args);
            Assert.Throws<Exception>(() => new CVector(3, 1, 2, 3).ToVector6D());
            Assert.Throws<Exception>(() => v6.SetRow(5, true));
        }

        [Fact]
        public void MatrixDeterminantInverseAndProduct()
        {
            CMatrix m = new CMatrix(3, 3, new double[,] { { 2, 0, 1 }, { 1, 3, 2 }, { 1, 1, 2 } });
            Assert.Equal(6.0, m.Determinante(), 12);
            CMatrix product = CMatrix.Mult(m, m.Inverse());
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    Assert.Equal(i == j ? 1.0 : 0.0, product[i, j], 12);
            CMatrix four = new CMatrix(4, 4, new double[,] { { 1, 2, 0, 0 }, { 3, 4, 0, 0 }, { 0, 0, 2, 0 }, { 0, 0, 0, 5 } });
            Assert.Equal(-20.0, four.Determinante(), 12);
            Assert.Throws<Exception>(() => new CMatrix(2, 2, new double[,] { { 1, 2 }, { 2, 4 } }).Inverse());
        }

        [Fact]
        public void RotationAboutZTurnsXIntoY()
        {
            CVector r = CMatrix.Mult(CMatrix3D.RotZ(Math.PI / 2), CVector3D.E1);
            Assert.Equal(0.0, r[0], 12);
            Assert.Equal(1.0, r[1], 12);
            Assert.Equal(0.0, r[2], 12);
        }
    }
}
