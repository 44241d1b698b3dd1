using System;
using RALDATIA.Library.Vector;

namespace RALDATIA.HelperLib
{
    /// <summary>
    /// Plane geometry in the x-y plane of CVector3D points (z is ignored and set to 0).
    /// </summary>
    public static class Helper
    {
        private const double Eps = 1e-12;

        /// <summary>
        /// Crossing of the segments p1-p2 and p3-p4, ends included; null when they do not meet or
        /// are parallel.
        /// </summary>
        public static CVector3D SegmentSegmentIntersection(CVector3D p1, CVector3D p2, CVector3D p3, CVector3D p4)
        {
            double t, u;
            if (!Intersect(p1, p2, p3, p4, out t, out u) || t < -Eps || t > 1 + Eps || u < -Eps || u > 1 + Eps)
            {
                return null;
            }
            return new CVector3D(p1.X + t * (p2.X - p1.X), p1.Y + t * (p2.Y - p1.Y), 0);
        }

        /// <summary>
        /// Crossing of the ray from a through b with the segment c-d; null when the ray misses it or
        /// runs parallel to it.
        /// </summary>
        public static CVector3D LineSegmentIntersection(CVector3D a, CVector3D b, CVector3D c, CVector3D d)
        {
            double t, u;
            if (!Intersect(a, b, c, d, out t, out u) || t < -Eps || u < -Eps || u > 1 + Eps)
            {
                return null;
            }
            return new CVector3D(a.X + t * (b.X - a.X), a.Y + t * (b.Y - a.Y), 0);
        }

        /// <summary>
        /// Solves p1 + t (p2 - p1) = p3 + u (p4 - p3); false for parallel or degenerate lines.
        /// </summary>
        private static bool Intersect(CVector3D p1, CVector3D p2, CVector3D p3, CVector3D p4, out double t, out double u)
        {
            double rX = p2.X - p1.X, rY = p2.Y - p1.Y;
            double sX = p4.X - p3.X, sY = p4.Y - p3.Y;
            double denom = rX * sY - rY * sX;
            double scale = Math.Sqrt((rX * rX + rY * rY) * (sX * sX + sY * sY));
            t = u = double.NaN;
            if (scale == 0 || Math.Abs(denom) <= Eps * scale)
            {
                return false;
            }
            double qX = p3.X - p1.X, qY = p3.Y - p1.Y;
            t = (qX * sY - qY * sX) / denom;
            u = (qX * rY - qY * rX) / denom;
            return true;
        }
    }
}
