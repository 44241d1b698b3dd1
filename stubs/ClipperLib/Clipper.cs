// Stand-in for the Clipper 6 polygon library (ClipperLib), which no package source serves: only the
// members RALDATIA.MNInteraction calls, handing the work on to Clipper2 (NuGet package Clipper2).
// The enums stay in RALDATIAMNInteraction/src/ClipperLib/RessourcesLib.cs.
using System.Collections.Generic;
using System.Linq;
using Clipper2Lib;

namespace ClipperLib
{
    public struct IntPoint
    {
        public long X;
        public long Y;

        public IntPoint(long aX, long aY)
        {
            X = aX;
            Y = aY;
        }

        /// <summary>
        /// Truncates toward zero, as Clipper 6 does.
        /// </summary>
        public IntPoint(double aX, double aY)
        {
            X = (long)aX;
            Y = (long)aY;
        }
    }

    public class Clipper
    {
        private readonly Clipper64 fClipper = new Clipper64();

        public bool AddPaths(List<List<IntPoint>> aPaths, PolyType aPolyType, bool aClosed)
        {
            var lPaths = new Paths64(aPaths.Select(p => new Path64(p.Select(q => new Point64(q.X, q.Y)))));
            if (aPolyType == PolyType.ptClip)
            {
                fClipper.AddClip(lPaths);
            }
            else if (aClosed)
            {
                fClipper.AddSubject(lPaths);
            }
            else
            {
                fClipper.AddOpenSubject(lPaths);
            }
            return aPaths.Any(p => p.Count > (aClosed ? 2 : 1));
        }

        /// <summary>
        /// Clipper2 has one fill rule for subject and clip; the subject's is used.
        /// </summary>
        public bool Execute(ClipType aClipType, List<List<IntPoint>> aSolution, PolyFillType aSubjFillType, PolyFillType aClipFillType)
        {
            var lSolution = new Paths64();
            bool lOk = fClipper.Execute(ToClipType(aClipType), (FillRule)(int)aSubjFillType, lSolution);
            aSolution.Clear();
            aSolution.AddRange(lSolution.Select(p => p.Select(q => new IntPoint(q.X, q.Y)).ToList()));
            return lOk;
        }

        private static Clipper2Lib.ClipType ToClipType(ClipType aClipType)
        {
            switch (aClipType)
            {
                case ClipType.ctUnion: return Clipper2Lib.ClipType.Union;
                case ClipType.ctDifference: return Clipper2Lib.ClipType.Difference;
                case ClipType.ctXor: return Clipper2Lib.ClipType.Xor;
                default: return Clipper2Lib.ClipType.Intersection;
            }
        }
    }
}
