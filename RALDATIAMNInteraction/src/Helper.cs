/*
 * Combines M–N interaction curves, which are point lists of moment M and normal force N, into one
 * governing curve and reads capacities off it. Curves are handled as plane points with M as x and
 * N as y. Intersector folds a set of lists pairwise: it finds segment crossings and, for each
 * stretch between crossings, keeps the piece that SelectGoverningCurve finds nearer the origin.
 * IntersectorAlt does a similar fold by walking the first list and switching lists at crossings
 * from FindAllLineIntersections. The other helpers splice a nonDuct curve into a duct curve by
 * angle, convert curves to integer Clipper points to intersect them as polygons, and find where
 * the load line through (M_Ed, N_Ed) meets a curve.
 */
using ClipperLib;
using RALDATIA.Library.Vector;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RALDATIA.MNInteraction
{
    /// <summary>
    /// Stateless static helpers with no shared fields, so the methods can be called in any order.
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// Interpoliert linear zwischen zwei Punkten
        /// </summary>
        /// <returns>Interpolierten Wert</returns>
        public static double Interpolate(double x1, double x2, double x3, double y1, double y2)
        {
            // Equal x bounds would divide by zero, so the first y is returned. Otherwise, x1=0,
            // x2=10, y1=2, y2=12, x3=4 gives 2 + 1·4 = 6, and an x3 outside [x1, x2] extrapolates
            // along the same line.
            if (x2 == x1)
            {
                return y1;
            }
            else
            {
                return (y1 + (((y2 - y1) / (x2 - x1)) * (x3 - x1)));
            }
        }

        /// <summary>
        /// Berechnet den Winkel des Vektors zur X-Achse
        /// </summary>
        public static double getAl(double N, double M)
        {
            // Atan2 takes N as its y and M as its x argument and returns a value in [-π, π].
            // Negative results are shifted by 2π so the angle lies in [0, 2π); for example, N=-1,
            // M=0 gives -π/2 and then 3π/2.
            var al = Math.Atan2(N, M);
            if (al < 0) al += 2 * Math.PI;
            return al;
        }

        /// <summary>
        /// Prüft, ob zwei Werte näherungsweise gleich sind
        /// </summary>
        public static bool IsApproximatelyEqual(double val, double vgl)
        {
            var retval = true;
            // The tolerance of 1e-10 is absolute and does not scale with magnitude, so large M or
            // N values that differ only by rounding can still count as different.
            if (Math.Abs(val - vgl) > 1e-10)
            {
                retval = false;
            }
            return retval;
        }

        /// <summary>
        /// Löscht aus Liste alle, die doppelte Punkte haben
        /// </summary>
        public static List<MN_Result_Container> ElimEQ(List<MN_Result_Container> list)
        {
            var elimList = new List<MN_Result_Container>();
            for (var i = 0; i < list.Count; i++)
            {
                // Only neighbours are compared, so a run of equal points collapses to its first
                // point, while equal points that are not adjacent all stay; the order is kept.
                if (i >= 1 && IsApproximatelyEqual(list[i].N, list[i - 1].N)
                    && IsApproximatelyEqual(list[i].M, list[i - 1].M))
                    continue;
                elimList.Add(list[i]);
            }
            return elimList;
        }

        /// <summary>
        /// schneidet die Listen
        /// </summary>
        public static List<MN_Result_Container> GetResFromDuctNonDuct(List<MN_Result_Container> duct, List<MN_Result_Container> nonDuct)
        {
            var retList = new List<MN_Result_Container>();
            var nonDuctStartIndex = 0;

            // A null nonDuct means there is nothing to splice: a copy of duct is returned, without
            // the neighbour deduplication done at the end.
            if (nonDuct == null)
            {
                for (int i = 0; i < duct.Count; i++)
                {
                    retList.Add(duct[i]);
                }
                return retList;
            }

            // The nonDuct curve is inserted between the duct points matching its first and last
            // angle, and al_Grad values within 0.01 count as the same angle. When it is not null,
            // nonDuct needs at least one point.
            var nonDuctAlStart = nonDuct[0].al_Grad;
            var nonDuctAlEnd = nonDuct[nonDuct.Count - 1].al_Grad;

            // Duct points are copied until the first one at the nonDuct start angle; that point
            // itself is not copied and nonDuct's points take its place.
            for (int i = 0; i < duct.Count; i++)
            {
                if (Math.Abs(nonDuctAlStart - duct[i].al_Grad) > .01)
                {
                    retList.Add(duct[i]);
                }
                else
                {
                    nonDuctStartIndex = i;
                    break;
                }

            }

            for (int j = 0; j < nonDuct.Count; j++)
            {
                retList.Add(nonDuct[j]);
            }

            var b = false;
            // Duct points after the start match are skipped up to and including the first one at
            // the nonDuct end angle, and only the points after it are appended. For example, duct
            // angles 0, 10, 20, 30, 40 with nonDuct angles 10 to 30 give 0, the nonDuct points,
            // then 40.
            for (int k = nonDuctStartIndex + 1; k < duct.Count; k++)
            {
                if (b) retList.Add(duct[k]);
                else
                {
                    if (Math.Abs(nonDuctAlEnd - duct[k].al_Grad) <= .01)
                    {
                        b = true;
                    }
                }
            }
            // Removing neighbours equal in both N and M drops seam points where nonDuct's ends
            // coincide with the adjacent duct points.
            return ElimEQ(retList);
        }

        /// <summary>
        /// Folds the lists pairwise, intersecting the combined result so far with each following
        /// list in turn. lists[0] is copied, so a single list comes back as a new list of the same
        /// items; lists needs at least one entry.
        /// </summary>
        public static List<MN_Result_Container> Intersector(List<List<MN_Result_Container>> lists)
        {
            var res_list = lists[0].ToList();

            for (var i = 1; i < lists.Count; i++)
            {
                var list2 = lists[i];
                res_list = Intersector(res_list, list2);
            }
            return res_list;
        }

        /// <summary>
        /// Berechnung der Teilquerschnitte
        /// </summary>
        public static List<MN_Result_Container> Intersector(List<MN_Result_Container> list10, List<MN_Result_Container> list20)
        {
            var results = new List<MN_Result_Container>();
            var list1 = new List<MN_Result_Container>();
            var list2 = new List<MN_Result_Container>();

            // Consecutive points that are equal as vectors are dropped so that no zero-length
            // segment reaches the crossing search. last carries over into the second loop, but the
            // i == 0 test keeps each list's first point.
            CVector3D last = null;
            for (var i = 0; i < list10.Count; i++)
            {
                var vec = list10[i].ToVec();
                if (i == 0 || !CVector3D.EQ(vec, last))
                    list1.Add(list10[i]);
                last = vec;
            }
            for (var i = 0; i < list20.Count; i++)
            {
                var vec = list20[i].ToVec();
                if (i == 0 || !CVector3D.EQ(vec, last))
                    list2.Add(list20[i]);
                last = vec;
            }


            // Every list1 segment is tested against every list2 segment, so crossings are recorded
            // ordered by list1 segment and then by list2 segment. The walk below takes each
            // crossing's indices as the end of the next stretch, so both curves are expected to
            // meet in the same order.
            var iPoints = new List<CrossingRecord>();

            //Schnittpunkte suchen
            for (var i = 0; i < list1.Count - 1; i++)
            {
                var p1 = list1[i].ToVec();
                var p2 = list1[i + 1].ToVec();

                for (var j = 0; j < list2.Count - 1; j++)
                {
                    var p3 = list2[j].ToVec();
                    var p4 = list2[j + 1].ToVec();

                    var p_intersec = RALDATIA.HelperLib.Helper.SegmentSegmentIntersection(p1, p2, p3, p4);
                    if (p_intersec != null)
                    {
                        iPoints.Add(new CrossingRecord { FirstIndex = i, SecondIndex = j, Crossing = p_intersec });
                    }
                }
            }

            var offSet1 = 0;
            var offSet2 = 0;

            List<MN_Result_Container> res_list = null;
            // Each crossing closes a stretch made of each curve's points from the previous
            // crossing up to the start of the crossed segment; for example, offSet1=0 and
            // FirstIndex=3 give list1[0..3]. The governing stretch is kept, the crossing point is
            // appended, and both offsets move past the crossed segments.
            for (var i = 0; i < iPoints.Count; i++)
            {
                var l1 = list1.Skip(offSet1).Take(iPoints[i].FirstIndex + 1 - offSet1).ToArray();
                var l2 = list2.Skip(offSet2).Take(iPoints[i].SecondIndex + 1 - offSet2).ToArray();
                // A stretch is empty when its offset has already passed the crossing's segment, as
                // for a second crossing of the same two segments. If both stretches are empty, the
                // else branch yields an empty list and only the crossing point is added.
                if (l1.Length > 0 && l2.Length > 0)
                    res_list = SelectGoverningCurve(l1, l2);
                else
                {
                    // One curve runs straight between the two crossings, on its segment that holds
                    // both; the other curve's points are kept where they lie inside that chord.
                    var l = l1.Length > 0 ? l1 : l2;
                    var c = l1.Length > 0 ? list2.Skip(iPoints[i].SecondIndex).Take(2).ToArray() : list1.Skip(iPoints[i].FirstIndex).Take(2).ToArray();
                    // The line from the origin through the stretch's first point is intersected
                    // with the other curve's crossed segment. The stretch is kept only if its
                    // first point lies nearer the origin than that hit.
                    var hit = l.Length > 0 ? RALDATIA.HelperLib.Helper.LineSegmentIntersection(new CVector3D(0, 0, 0), l[0].ToVec(), c[0].ToVec(), c[1].ToVec()) : null;
                    res_list = hit != null && l[0].ToVec().LengthSquared() < hit.LengthSquared() ? l.ToList() : new List<MN_Result_Container>();
                }
                // The crossing vector holds M as x and N as y, so N is passed first and M second,
                // the same order IntersectorAlt uses. Direction and Bemessung come from the first
                // point of list1's current stretch.
                res_list.Add(new MN_Result_Container(list1[offSet1].Momentdirection, iPoints[i].Crossing[1],
                    iPoints[i].Crossing[0], list1[offSet1].Bemessung));
                results.AddRange(res_list);
                offSet1 = iPoints[i].FirstIndex + 1;
                offSet2 = iPoints[i].SecondIndex + 1;
            }

            // After the last crossing, the two remaining tails are compared once more. With no
            // crossing at all, the whole curves are compared and only one of them is returned.
            if (iPoints.Count > 0)
            {
                var l1 = list1.Skip(offSet1).Take(list1.Count - offSet1).ToArray();
                var l2 = list2.Skip(offSet2).Take(list2.Count - offSet2).ToArray();
                res_list = SelectGoverningCurve(l1, l2);
            }
            else
            {
                var l1 = list1.ToArray();
                var l2 = list2.ToArray();
                res_list = SelectGoverningCurve(l1, l2);
            }
            results.AddRange(res_list);

            return results;
        }

        #region Stackexchange
        /// <summary>
        /// Maps a result to a plane point with M as x, N as y and z = 0; all geometry in
        /// Intersector and SelectGoverningCurve uses this axis order.
        /// </summary>
        public static RALDATIA.Library.Vector.CVector3D ToVec(this MN_Result_Container result) => new RALDATIA.Library.Vector.CVector3D(result.M, result.N, 0);
        /// <summary>
        /// Alternative fold over Results that skips null entries after the first. For each next
        /// list, it gathers the crossings of every non-degenerate List_1 segment with List_2. It
        /// then rebuilds output by walking List_1 and switching to whichever list each crossing
        /// names. Results[0] is copied into output, so the caller's first list is not cleared.
        /// </summary>
        public static List<MN_Result_Container> IntersectorAlt(List<List<MN_Result_Container>> Results)
        {
            List<MN_Result_Container> List_1, List_2;
            List<MN_Result_Container> Intersections_output = new List<MN_Result_Container>();
            int List_1_Count;
            List<IntersectionPoint> allIntersections = new List<IntersectionPoint>();
            var output = new List<MN_Result_Container>(Results[0]);

            foreach (var List_in in Results.Skip(1).Where(r => r != null)) //all results
            {
                List_1 = new List<MN_Result_Container>(output);
                List_2 = new List<MN_Result_Container>(List_in);
                output.Clear();
                allIntersections.Clear();
                // Segments of List_1 whose ends are equal are skipped, because their slope would
                // be 0/0.
                for (int i = 0; i < List_1.Count() - 1; i++) //all lines (list 1)
                {
                    if (List_1[i + 1].M == List_1[i].M && List_1[i + 1].N == List_1[i].N)
                    {

                    }
                    else
                    {
                        var intersections_List = FindAllLineIntersections(List_1, List_2, i);
                        for (int j = 0; j < intersections_List.Count(); j++) //all intersections
                        {
                            allIntersections.Add(intersections_List[j]);
                        }
                    }
                }
                int intersections_Count = allIntersections.Count();
                int List_2_offset = 0;
                Intersections_output = List_1;
                List_1_Count = 0;
                // While the current point's N reaches the next crossing's N, the walk jumps to
                // that crossing's index in the list it names, emits the crossing point, and
                // continues from the following index of that list. Crossings are consumed in the
                // order they were collected, so this lines up only when they come out in ascending
                // N, as for curves whose N grows along each list.
                for (int i = List_2_offset; i < Intersections_output.Count(); i++)
                {
                    if (List_1_Count < intersections_Count && Intersections_output[i].N >= allIntersections[List_1_Count].N)
                    {
                        i = allIntersections[List_1_Count].index;
                        Intersections_output = allIntersections[List_1_Count].IsFirstList ? List_1 : List_2;
                        output.Add(new MN_Result_Container(Intersections_output[i].Momentdirection, allIntersections[List_1_Count].N,
                            allIntersections[List_1_Count].M, Intersections_output[i].Bemessung));
                        List_1_Count++;
                    }
                    else
                        output.Add(Intersections_output[i]);
                }
            }
            return output;
        }
        /// <summary>
        /// Returns the points where segment List_1_index of List_1 meets List_2's segments, each
        /// tagged with the list to follow next and the index from which to continue. Lines are
        /// treated as M as a function of N: slopes are dM/dN and ranges are tested on N only, so
        /// each segment is expected to run with non-decreasing N.
        /// </summary>
        static List<IntersectionPoint> FindAllLineIntersections(List<MN_Result_Container> List_1, List<MN_Result_Container> List_2, int List_1_index)
        {
            IntersectionPoint pIntersection = new IntersectionPoint();
            bool IntersectionExists;
            double xP;

            bool k = true;
            var output = new List<IntersectionPoint>();

            // Slope of the List_1 segment as dM/dN; equal N at both ends makes it infinite or NaN.
            double aL1 = (List_1[List_1_index + 1].M - List_1[List_1_index].M) / (List_1[List_1_index + 1].N - List_1[List_1_index].N);
            for (int j = 0; j < List_2.Count() - 1; j++)
            {
                if (List_2[j + 1].M == List_2[j].M && List_2[j + 1].N == List_2[j].N)
                {
                    continue;
                }
                else
                {
                    double aL2 = (List_2[j + 1].M - List_2[j].M) / (List_2[j + 1].N - List_2[j].N);
                    // xP is the N at which both carrier lines meet, from M1 + aL1(N − N1) = M2 +
                    // aL2(N − N2). For example, (N,M) segments (0,0)→(10,10) and (0,10)→(10,0)
                    // give aL1=1, aL2=-1 and xP=10/2=5. Parallel segments divide by zero, and the
                    // resulting infinite or NaN xP fails every range test below.
                    xP = (List_2[j].M - List_1[List_1_index].M - (List_2[j].N * aL2) + (List_1[List_1_index].N * aL1)) / (aL1 - aL2);
                    // Only the first non-degenerate List_2 segment gets this check, because k is
                    // cleared afterwards. It records List_2's start point when that point lies in
                    // the List_1 segment's N range and inside List_1, so the walk can switch onto
                    // List_2 at its beginning.
                    if (k == true)
                    {
                        if (List_2[j].N >= List_1[List_1_index].N && List_2[j].N < List_1[List_1_index + 1].N)
                        {
                            double E = Interpolate(List_1[List_1_index].N, List_1[List_1_index + 1].N, List_2[j].N, List_1[List_1_index].M, List_1[List_1_index + 1].M);
                            // Hogging keeps the point when list1 lies outside it (larger M);
                            // sagging keeps it when list1 is smaller; any other direction never
                            // keeps it.
                            if (List_1[List_1_index].Momentdirection == MN_Result_Container.momentdirection.hogging ? E > List_2[j].M : List_1[List_1_index].Momentdirection == MN_Result_Container.momentdirection.sagging ? E < List_2[j].M : false)
                            {
                                pIntersection = new IntersectionPoint();
                                pIntersection.IsFirstList = List_1[List_1_index].Momentdirection == MN_Result_Container.momentdirection.hogging ? aL1 <= aL2 : aL2 <= aL1;
                                pIntersection.M = List_2[j].M;
                                pIntersection.N = List_2[j].N;
                                pIntersection.index = j;
                                output.Add(pIntersection);
                            }
                        }
                        k = false;

                    }

                    // Coincident start points count as a crossing at that N, even for parallel
                    // segments.
                    if (List_2[j].M == List_1[List_1_index].M && List_2[j].N == List_1[List_1_index].N)
                    {
                        IntersectionExists = true;
                        xP = List_1[List_1_index].N;
                    }
                    else if (xP >= List_1[List_1_index].N && xP <= List_1[List_1_index + 1].N && xP >= List_2[j].N && xP <= List_2[j + 1].N)
                        IntersectionExists = true;
                    else
                        IntersectionExists = false;

                    if (IntersectionExists == true)
                    {
                        // M at the crossing is interpolated on the List_1 segment. index is the
                        // segment start in the list to follow, so IntersectorAlt resumes at the
                        // next point of that list.
                        double yp = Interpolate(List_1[List_1_index].N, List_1[List_1_index + 1].N, xP, List_1[List_1_index].M, List_1[List_1_index + 1].M);
                        // The smaller-slope curve is marked as the one to follow; for hogging the
                        // test is reversed.
                        if (List_1[List_1_index].Momentdirection == MN_Result_Container.momentdirection.hogging ? aL1 <= aL2 : aL2 <= aL1)
                        {
                            pIntersection = new IntersectionPoint();
                            pIntersection.IsFirstList = true;
                            pIntersection.M = yp;
                            pIntersection.N = xP;
                            pIntersection.index = List_1_index;
                            output.Add(pIntersection);
                        }
                        else
                        {
                            pIntersection = new IntersectionPoint();
                            pIntersection.IsFirstList = false;
                            pIntersection.M = yp;
                            pIntersection.N = xP;
                            pIntersection.index = j;
                            output.Add(pIntersection);
                        }
                    }

                }
            }
            return output;
        }

        /// <summary>
        /// A crossing found by FindAllLineIntersections: N and M locate it, IsFirstList names the
        /// list to continue in, and index is the point in that list after which the walk resumes at
        /// index + 1.
        /// </summary>
        public struct IntersectionPoint
        {
            public bool IsFirstList;
            public double M;
            public double N;
            public int index;
        }
        #endregion
        #region Stackoverflow
        /// <summary>
        /// Picks the governing stretch by looking along the line from the origin through one
        /// stretch's first point; the stretch whose first point lies nearer the origin than the
        /// other's first segment is returned. For example, a[0]=(3,4) has squared length 25, and if
        /// that line meets b's first segment at (6,8), squared length 100, a is returned. Both
        /// arrays must be non-empty.
        /// </summary>
        private static List<MN_Result_Container> SelectGoverningCurve(MN_Result_Container[] a, MN_Result_Container[] b)
        {
            CVector3D vec2 = new CVector3D(0, 0, 0);
            List<MN_Result_Container> res_list = null;
            // A single-point b has no segment, so its point is compared directly.
            var result = b.Length > 1 ? RALDATIA.HelperLib.Helper.LineSegmentIntersection(vec2, a[0].ToVec(), b[0].ToVec(), b[1].ToVec()) : b[0].ToVec();
            if (result != null)
            {
                res_list = a[0].ToVec().LengthSquared() < result.LengthSquared() ? a.ToList() : b.ToList();
            }
            else
            {
                // If the line through a[0] misses b's first segment, the test is repeated from
                // b[0] against a's first segment; if that also misses, a is returned.
                result = a.Length > 1 ? RALDATIA.HelperLib.Helper.LineSegmentIntersection(vec2, b[0].ToVec(), a[0].ToVec(), a[1].ToVec()) : a[0].ToVec();
                if (result != null)
                {
                    res_list = b[0].ToVec().LengthSquared() < result.LengthSquared() ? b.ToList() : a.ToList();
                }
                else
                {
                    res_list = a.ToList();
                }
            }

            return res_list;
        }
        #endregion
        /// <summary>
        /// Konvertiert ein Liste von MN_Result_Conatiner in ClipperLib.IntPoint (unskaliert)
        /// </summary>
        internal static List<IntPoint> CopyIntPoints(List<MN_Result_Container> a)
        {
            // Coordinates are taken without scaling, with M as X and N as Y, so anything finer
            // than one unit is lost unless the caller scales M and N beforehand.
            return CopyIntPoints(a.Select(w => new IntPoint(w.M, w.N)).ToList());
        }
        /// <summary>
        /// Kopiert eine ClipperLib.IntPoint Liste und kürzt die Koordinaten auf int
        /// </summary>
        internal static List<IntPoint> CopyIntPoints(List<IntPoint> a)
        {
            var result = new List<IntPoint>(a.Count);
            for (var i = 0; i < a.Count; i++)
            {
                // The cast to int drops any fraction, truncating toward zero.
                result.Add(new IntPoint((int)a[i].X, (int)a[i].Y));
            }
            return result;
        }
        /// <summary>
        /// Konvertiert zwei Listen von MN_Result_Container in ClipperLib.IntPoint (unskaliert), die zweite in umgekehrter Reihenfolge angehängt
        /// </summary>
        internal static List<IntPoint> JoinOutlines(List<MN_Result_Container> a, List<MN_Result_Container> b)
        {
            // Appending b reversed forms one closed ring when both curves share their end points;
            // for example, a = p0, p1, p2 and b = q0, q1 give p0, p1, p2, q1, q0.
            var result = a.Select(w => new IntPoint(w.M, w.N)).ToList();
            result.AddRange(b.Reverse<MN_Result_Container>().Select(w => new IntPoint(w.M, w.N)));
            var result1 = new List<IntPoint>(result.Count);
            for (var i = 0; i < result.Count; i++)
            {
                result1.Add(new IntPoint((int)result[i].X, (int)result[i].Y));
            }
            return result1;
        }
        /// <summary>
        /// Berechnet die Schnittmenge von 2 Polygonen und gibt den ersten Ergebnisumriss zurück
        /// </summary>
        internal static List<IntPoint> ClipIntersection(List<IntPoint> a, List<IntPoint> b = null)
        {
            // Both paths are added as closed polygons and intersected with the NonZero rule for
            // each, so overlapping parts of an outline still count as inside. Only solution[0] is
            // returned: any further pieces are dropped, and an empty solution makes that indexing
            // throw.
            var c = new Clipper();
            var result1 = c.AddPaths(new List<List<IntPoint>> { a }, PolyType.ptSubject, true);
            if (b != null)
            {
                result1 = c.AddPaths(new List<List<IntPoint>> { b }, PolyType.ptClip, true);
                var solution = new List<List<IntPoint>>();
                var result = c.Execute(ClipType.ctIntersection, solution, PolyFillType.pftNonZero, PolyFillType.pftNonZero);
                return solution[0];
            }
            // Without b, the input list itself is returned, not a copy.
            return a;
        }
        /// <summary>
        /// Konvertiert ClipperLib.IntPoint in MN_Result_Container
        /// </summary>
        internal static List<MN_Result_Container> ToResultContainers(List<IntPoint> a)
        {
            // Y goes back to YK (N) and X to XK (M); the direction is not_given and no Bemessung
            // is passed.
            return new List<MN_Result_Container>(a.Select(b => new MN_Result_Container(MN_Result_Container.momentdirection.not_given, YK: b.Y, XK: b.X)));
        }

        /// <summary>
        ///  Ermittelt den Punkt der Kurve in Richtung von M_Ed und N_Ed
        /// </summary>
        public static MN_Result_Container Find_Rd(List<MN_Result_Container> List, double M_Ed, double N_Ed)
        {
            // al is the load ratio M/N, so the load line is M = al·N. When N_Ed is 0 and M_Ed is
            // not, al is infinite and the N_Ed branch below handles that case.
            var al = M_Ed / N_Ed;

            double aO, xp = double.NaN, yp = double.NaN;
            // Direction and Bemessung default to the first point's values; Bemessung is replaced
            // by that of the segment where the load line is found.
            var momentdirection_ = List[0].Momentdirection;
            var bemessung_ = List[0].Bemessung;

            //Falls M_Ed=0, N_Ed=0 das Problem sofort lösen
            if ((M_Ed == 0) && (N_Ed == 0))
            {
                yp = 0;
                xp = 0;
                return new MN_Result_Container(momentdirection_, YK: yp, XK: xp, bemessung: bemessung_);
            }

            // Segments are scanned in order, and the first whose N range (M range when M_Ed = 0)
            // holds the crossing is used. The side of the origin is not checked, so the line is
            // unbounded both ways. If no segment matches, at least one returned coordinate is NaN.
            for (var i = 0; i < List.Count() - 1; i++)
            {
                if (List[i + 1].M == List[i].M && List[i + 1].N == List[i].N)
                {
                    continue;
                }
                else
                {
                    // aO is the segment slope dM/dN. Solving M_i + aO(N − N_i) = al·N gives the N
                    // where the segment's line meets the load line as (M_i − aO·N_i)/(al − aO).
                    aO = (List[i + 1].M - List[i].M) / (List[i + 1].N - List[i].N);
                    //There is a possibility N_Ed is equal to zero.
                    //If only N_Ed is equal to 0 what ever the bending moment is the component that considers normal force is
                    //zero and as a result instead of dividing with zero the component is set to zero and hence the function
                    //takes it into account. 
                    if (M_Ed == 0)
                    {
                        // For pure normal force, the curve point with M = 0 is sought, which needs
                        // the segment's M to rise from List[i] to List[i+1]. A miss leaves yp as
                        // NaN, so the N test below fails and the scan goes on.
                        xp = 0.0;
                        if (xp >= List[i].M && xp <= List[i + 1].M)
                        {
                            yp = Helper.Interpolate(List[i].M, List[i + 1].M, xp, List[i].N, List[i + 1].N);
                            bemessung_ = List[i].Bemessung;
                            break;
                        }
                    }
                    else if (N_Ed == 0)
                        yp = 0;
                    else
                        yp = (List[i].M - List[i].N * aO) / (al - aO);
                    // For example, M_Ed=10 and N_Ed=20 give al=0.5, and segment (N,M)
                    // (0,30)→(40,10) has aO=-0.5. So yp = 30/1 = 30, which lies in [0,40], and xp
                    // interpolates to 15 = 0.5·30.
                    if (yp >= List[i].N && yp <= List[i + 1].N)
                    {
                        xp = Helper.Interpolate(List[i].N, List[i + 1].N, yp, List[i].M, List[i + 1].M);
                        bemessung_ = List[i].Bemessung;
                        break;
                    }
                }
            }
            return new MN_Result_Container(momentdirection_, YK: yp, XK: xp, bemessung: bemessung_);
        }

        /// <summary>
        /// FirstIndex and SecondIndex are the start indices of the crossed segments in the
        /// deduplicated list1 and list2; Crossing is their meeting point, with M as x and N as y.
        /// </summary>
        private struct CrossingRecord
        {
            public int FirstIndex;
            public int SecondIndex;
            public CVector3D Crossing;
        }
    }
}
