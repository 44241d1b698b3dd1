/*
 * Checks CVector3D arithmetic and the tolerance of its EQ comparison against hand-computed values.
 */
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
            // The length of (1,2,2) is sqrt(1+4+4) = 3.
            Assert.Equal(3.0, a.Length(), 12);
            // Multiplying two vectors gives the dot product: 1*3 + 2*(-1) + 2*0 = 1.
            Assert.Equal(1.0, a * b, 12);
            Assert.Equal(new[] { 4.0, 1.0, 2.0 }, (a + b).Args);
            Assert.Equal(new[] { -2.0, 3.0, 2.0 }, (a - b).Args);
            Assert.Equal(new[] { 2.0, 4.0, 4.0 }, (2.0 * a).Args);
            // Assert.Throws matches the exact type, so mixing 3D and 2D operands must throw
            // System.Exception itself, not a subclass.
            Assert.Throws<Exception>(() => a + new CVector2D(1, 1));
        }

        // The M-N diagram drops a point that repeats the one before it within 1e-8 (CVector3D.EQ).
        [Fact]
        public void PointsWithin1e8AreEqual()
        {
            Assert.True(CVector3D.EQ(new CVector3D(1, 2, 0), new CVector3D(1 + 5e-9, 2 - 5e-9, 0)));
            // Shifting one coordinate by 2e-8 goes past the tolerance.
            Assert.False(CVector3D.EQ(new CVector3D(1, 2, 0), new CVector3D(1, 2 + 2e-8, 0)));
        }
    }
}
