using System;
using System.Collections.Generic;
using System.Linq;
using RALDATIA.Library.Units;
using RALDATIA.Library.Vector;
using RALDATIA.Eurocode.Components;
using RALDATIA.Eurocode.JointCalc;

namespace RALDATIA.MNInteraction
{
    /// <summary>
    /// The driver of the M-N interaction: after the end-plate calculation of a load case it builds
    /// the spring model of the joint from the component results and fills the diagrams and the
    /// resistance along the load ray.
    /// </summary>
    public partial class CCalc_EP_MN
    {
        private CUnit uForce { get { return CUnts.GetUnit(EUnit.Force); } }
        private CUnit uDim_Length { get { return CUnts.GetUnit(EUnit.Dim_Length); } }
        private CUnit uStiff_ExtensionalStiffness { get { return CUnts.GetUnit(EUnit.ExtensionalStiffness); } }
        private string strUnitForce { get { return "[" + uForce.GetUnit() + "]"; } }
        private string strDim_Length { get { return "[" + uDim_Length.GetUnit() + "]"; } }
        private string strStiff_ExtensionalStiffness { get { return "[" + uStiff_ExtensionalStiffness.GetUnit() + "]"; } }

        /// <summary>
        /// The transformation parameter of a load case as one of the values 0, 1, 2 MN_CWS knows.
        /// </summary>
        private int BetaIndex(int aLc)
        {
            return (int)Math.Max(0, Math.Min(2, Math.Round(GetBeta(aLc))));
        }

        protected override void DoCalculate(int aLc)
        {
            base.DoCalculate(aLc);
            if (!calculateResults)
            {
                return;
            }
            CalculateMN(aLc);
        }

        /// <summary>
        /// The spring model, the diagrams and the resistance of load case aLc; again in each pass
        /// of a joint configuration, with the column web rows the web panel's shear leaves
        /// (BuildSpringModel). Returns the resistance on the load ray with its spring forces, which
        /// an interpolated resistance (Joint_Rd) does not carry.
        /// </summary>
        private MN_Result_Container CalculateMN(int aLc)
        {
            int iBeta = BetaIndex(aLc);
            MNInfoContainer lJoint = BuildSpringModel(aLc, iBeta);
            jointsBeta[aLc] = new List<MNInfoContainer> { lJoint };
            // The rotation points of the non-ductile branches: the springs' lever arms and ten
            // steps between each two, so that the branch's points follow its curve.
            List<double> lLevers = lJoint.SpringContainers.Select(s => s.Leverarm).Distinct().OrderBy(z => z).ToList();
            elasticPoints = lLevers.Take(lLevers.Count - 1).SelectMany((z, i) => Enumerable.Range(0, 10).Select(k => z + (lLevers[i + 1] - z) * k / 10))
                .Concat(new[] { lLevers[lLevers.Count - 1] }).ToList();

            if (MN_Limits_Ductile_Beta == null)
            {
                MN_Limits_Ductile_Beta = NewBetaArray();
                MN_Limits_NonDuctile_Beta = NewBetaArray();
                MN_Limits_CWS_Beta = NewBetaArray();
                MN_Final_Beta = NewBetaArray();
                MN_EC3_Beta = NewBetaArray();
            }

            // Ductile and non-ductile branches run from compression to tension (the hogging
            // non-ductile one, whose rotation point rises, is turned round, as
            // InterpolateElasticPoint reads it); the non-ductile branch replaces the ductile
            // points between the rays through its ends, on which the ductile branch gets a point.
            // Each curve is the hogging branch reversed, then the sagging branch, so it runs round
            // the diagram once.
            List<MN_Result_Container> lDuctileHog = CalculateDuctileBeCoList(aLc, lJoint, CalculateDuctileLimits(lJoint, MN_Result_Container.momentdirection.hogging), double.NaN);
            List<MN_Result_Container> lDuctileSag = CalculateDuctileBeCoList(aLc, lJoint, CalculateDuctileLimits(lJoint, MN_Result_Container.momentdirection.sagging), double.NaN);
            List<MN_Result_Container> lNonDuctileHog = CalculateNonDuctileBeCoList(aLc, lJoint, CalculateNonDuctileLimits(aLc, lJoint, MN_Result_Container.momentdirection.hogging), double.NaN);
            if (lNonDuctileHog != null)
            {
                lNonDuctileHog.Reverse();
            }
            List<MN_Result_Container> lNonDuctileSag = CalculateNonDuctileBeCoList(aLc, lJoint, CalculateNonDuctileLimits(aLc, lJoint, MN_Result_Container.momentdirection.sagging), double.NaN);
            List<MN_Result_Container> lDuctile = addTogehterCompressionTension(lDuctileHog, lDuctileSag);
            List<MN_Result_Container> lNonDuctile = lNonDuctileHog == null && lNonDuctileSag == null ? null : addTogehterCompressionTension(lNonDuctileHog, lNonDuctileSag);
            List<MN_Result_Container> lFinal = addTogehterCompressionTension(Helper.GetResFromDuctNonDuct(WithRayPoints(lDuctileHog, Ends(lNonDuctileHog)), lNonDuctileHog),
                Helper.GetResFromDuctNonDuct(WithRayPoints(lDuctileSag, Ends(lNonDuctileSag)), lNonDuctileSag));

            // The column web in shear cuts the diagram where it governs.
            List<MN_Result_Container> lCWS = CalculateCWSLimits(lJoint, lDuctile, aLc);

            MN_Limits_Ductile_Beta[iBeta][aLc] = lDuctile;
            MN_Limits_NonDuctile_Beta[iBeta][aLc] = lNonDuctile;
            MN_Limits_CWS_Beta[iBeta][aLc] = lCWS;
            MN_Final[aLc] = WithAxisPoints(lCWS.Count > 1 ? Intersect(lFinal, lCWS) : lFinal);
            MN_Final_Beta[iBeta][aLc] = MN_Final[aLc];
            MN_EC3_Beta[iBeta][aLc] = new MN_EC3(MNInteractionConsideration, tableH[aLc], -M_Rd_rev[aLc], lJoint, lDuctile).MN_Limits_Combined;

            // The resistance along the load ray, reduced for the column web in shear when that
            // governs. CalculateMNResistance builds the elastic branches of both bending
            // directions; where only one has brittle springs, the load's direction decides: its
            // non-ductile branch where the ray meets it, else the ductile curves.
            MN_ConsiderationForLC[aLc] = MNInteractionConsideration;
            MN_Result_Container lRd = null;
            if (lNonDuctileHog != null && lNonDuctileSag != null)
            {
                lRd = CalculateJointResistance(lJoint, MN_Result_Container.Bemessungsverfahren.elastisch, aLc);
            }
            else if ((M_b_Ed(aLc) >= 0 ? lNonDuctileHog : lNonDuctileSag) != null)
            {
                lRd = NonDuctileResistance(lJoint, aLc);
            }
            lRd = lRd ?? CalculateJointResistance(lJoint, MN_Result_Container.Bemessungsverfahren.plastisch, aLc);
            if (IsBeCo && lRd.F_springRd != null)
            {
                MN_Result_Container lShear = CalculateJointResistance(lJoint, MN_Result_Container.Bemessungsverfahren.Shear, aLc, lRd);
                if (lShear.Utilization > lRd.Utilization)
                {
                    lRd = lShear;
                }
            }
            Joint_Rd[aLc] = lRd;
            if (MNInteractionConsideration == CCalc_FrameJoint.MNInteractionConsiderationType.interpolate)
            {
                // The interpolated point carries no utilisation: the larger of the axial and the
                // bending ratio, as the summary of the report takes it.
                MN_Result_Container lInterpolated = InterpolateResult(new Tuple<double, double>(M_b_Ed(aLc), -N_b_Ed(aLc)), MN_Final[aLc], false, lRd.Utilization);
                lInterpolated.SetUtilization(Math.Max(N_b_Ed(aLc) == 0 ? 0 : Math.Abs(N_b_Ed(aLc) / lInterpolated.N), M_b_Ed(aLc) == 0 ? 0 : Math.Abs(M_b_Ed(aLc) / lInterpolated.M)));
                Joint_Rd[aLc] = lInterpolated;
            }
            return lRd;
        }

        /// <summary>
        /// The point of the non-ductile branch of the load's bending direction on the load ray,
        /// as CalculateMNResistance iterates it; null where the ray passes beside the branch.
        /// </summary>
        private MN_Result_Container NonDuctileResistance(MNInfoContainer aJoint, int aLc)
        {
            MN_Result_Container.momentdirection lDirection = M_b_Ed(aLc) >= 0 ? MN_Result_Container.momentdirection.hogging : MN_Result_Container.momentdirection.sagging;
            double lStart = 0, lEnd = 0, x, lAlpha;
            MN_Result_Container lRd;
            if (M_b_Ed(aLc) == 0 && N_b_Ed(aLc) == 0)
            {
                return null;
            }
            CalculateBoundaryPoints(ref lStart, ref lEnd, double.NaN, aLc, aJoint, lDirection, MN_Result_Container.Bemessungsverfahren.elastisch);
            if (!IterateResistance(out lRd, NormalizeAngle(Math.Atan2(-N_b_Ed(aLc), M_b_Ed(aLc))), out x, out lAlpha, double.NaN, aLc, aJoint, lDirection,
                MN_Result_Container.Bemessungsverfahren.elastisch, lStart, lStart, lEnd, lEnd))
            {
                return null;
            }
            lRd.SetUtilization(Math.Abs(M_b_Ed(aLc)) > 1.0 ? Math.Abs(M_b_Ed(aLc) / lRd.M) : Math.Abs(N_b_Ed(aLc) / lRd.N));
            lRd.SetZRd(Get_z_eq(M_b_Ed(aLc)));
            return lRd;
        }

        /// <summary>
        /// Hands the M-N resistance of load case aLc to the joint configuration: the load factor of
        /// the connection, its component rows, the row forces at resistance and at the load, and
        /// the web panel's shear resistance and load factor.
        /// </summary>
        public override void Iterate_MN_Resistance(int aLc)
        {
            MN_Result_Container lForcesRd = CalculateMN(aLc);
            MN_Result_Container lRd = Joint_Rd[aLc];
            double lLambda = lRd.Utilization > 0 ? 1 / lRd.Utilization : double.PositiveInfinity;
            lambda_MN_con[aLc] = lLambda;
            Set_CustVal("M_con_Rd", aLc, lRd.M);
            Set_CustVal("N_con_Rd", aLc, -lRd.N);
            Set_CustVal("V_con_Rd", aLc, V_Rd[aLc]);

            // The component rows as the first pass gives them, before any reduction: the
            // configuration rates the web panel's shear against their resistances, so a row's
            // reduction does not feed back into its own factor.
            MNInfoContainer lJoint = jointsBeta[aLc][0];
            if (!ComponentRows_Lcs.ContainsKey(aLc))
            {
                List<CComponentRow> lNewRows = new List<CComponentRow>();
                for (int i = 0; i < lJoint.SpringContainerCount; i++)
                {
                    SpringContainer lSpring = lJoint.SpringContainers[i];
                    CComponentRow lRow = new CComponentRow(lSpring.Leverarm, lSpring.IsTensionSpring);
                    lRow.Set_k_ini(lSpring.ki_ini_coefficient);
                    lRow.Set_F_Rd_eff(lJoint.FiRd[i]);
                    lNewRows.Add(lRow);
                }
                ComponentRows_Lcs[aLc] = lNewRows;
            }
            List<CComponentRow> lRows = ComponentRows_Lcs[aLc];
            // Row forces at the resistance, compression positive as CCalcHelper_S_J_ResultPoint
            // counts them; the sagging points were worked out on the reversed joint, whose springs
            // run the other way. They are brought onto the load ray at the resistance: a point cut
            // by the column web in shear keeps the forces of the uncut one, an interpolated one
            // takes those of the point on the load ray, and the iteration meets the ray only to
            // 0.001°, so the forces miss the normal force by a few N, more than the web panel's
            // balance allows; the compression row that carries most takes that.
            MNInfoContainer lSide = lForcesRd.Momentdirection == MN_Result_Container.momentdirection.sagging ? lJoint.ReversedJoint : lJoint;
            double[] lF = (lForcesRd.F_springRd ?? new double[0]).Select(f => -f).ToArray();
            if (lF.Length > 0)
            {
                double lM = -lF.Select((f, i) => f * lSide.SpringContainers[i].Leverarm).Sum();
                double lScale = Math.Abs(M_b_Ed(aLc)) > 1.0 ? M_b_Ed(aLc) * lLambda / lM : N_b_Ed(aLc) * lLambda / lF.Sum();
                lF = lF.Select(f => f * lScale).ToArray();
                lF[Array.IndexOf(lF, lF.Max())] += N_b_Ed(aLc) * lLambda - lF.Sum();
            }
            Dictionary<double, double> lForces = new Dictionary<double, double>();
            for (int i = 0; i < lF.Length; i++)
            {
                lForces[lSide.SpringContainers[i].Leverarm] = lF[i];
            }
            M_N_Result_con[aLc] = new CCalcHelper_S_J_ResultPoint(lRows, lForces, lRd.M);
            // For the stiffness the same row forces at the load of the load case, which the
            // configuration sets against the column shears unscaled; the neutral-axis search of
            // CCalcHelper_S_J_ResultPoint finds no axis for rows in tension and compression.
            Stiffness_Result[aLc] = new CCalcHelper_S_J_ResultPoint(lRows, lForces.ToDictionary(f => f.Key, f => f.Value / lLambda), M_b_Ed(aLc));

            // Column web panel in shear (EN 1993-1-8, 5.3(3)) until the configuration hands over
            // the panel shear of both connections.
            V_wp_Rd[aLc] = IsBeCo ? F_CWS_Rd_ohne_beta[aLc] : double.PositiveInfinity;
            double lV_wp_Ed = Get_V_wp_Ed(aLc, Math.Abs((M_b_Ed(aLc) - M_other_Ed_Ecc(aLc)) / z_eq_k - (V_c1_Ed(aLc) - V_c2_Ed(aLc)) / 2));
            lambda_wp[aLc] = lV_wp_Ed > 0 ? V_wp_Rd[aLc] / lV_wp_Ed : double.PositiveInfinity;
        }

        /// <summary>
        /// The diagram with the points where it crosses N = 0 and M = 0 (the last point joined to
        /// the first), which InterpolateResult takes as the pure-moment and pure-normal-force
        /// resistances.
        /// </summary>
        private static List<MN_Result_Container> WithAxisPoints(List<MN_Result_Container> aCurve)
        {
            List<MN_Result_Container> lCurve = new List<MN_Result_Container>();
            for (int i = 0; i < aCurve.Count; i++)
            {
                MN_Result_Container p1 = aCurve[i], p2 = aCurve[(i + 1) % aCurve.Count];
                List<Tuple<double, MN_Result_Container>> lCrossings = new List<Tuple<double, MN_Result_Container>>();
                if (p1.N * p2.N < 0)
                {
                    lCrossings.Add(Tuple.Create(p1.N / (p1.N - p2.N), new MN_Result_Container(p1.Momentdirection, 0, Helper.Interpolate(p1.N, p2.N, 0, p1.M, p2.M), p1.Bemessung)));
                }
                if (p1.M * p2.M < 0)
                {
                    lCrossings.Add(Tuple.Create(p1.M / (p1.M - p2.M), new MN_Result_Container(p1.Momentdirection, Helper.Interpolate(p1.M, p2.M, 0, p1.N, p2.N), 0, p1.Bemessung)));
                }
                lCurve.Add(p1);
                lCurve.AddRange(lCrossings.OrderBy(c => c.Item1).Select(c => c.Item2));
            }
            return lCurve;
        }

        /// <summary>
        /// The inner one of two curves, from Helper.Intersector. Its slicing takes one point of
        /// each curve at least between two crossings, so each curve gets a point on the ray through
        /// each point of the other first; those that the result keeps lie on its straight segments
        /// and are left out again.
        /// </summary>
        private static List<MN_Result_Container> Intersect(List<MN_Result_Container> aCurve1, List<MN_Result_Container> aCurve2)
        {
            HashSet<MN_Result_Container> lAdded = new HashSet<MN_Result_Container>();
            List<MN_Result_Container> lCurve1 = WithRayPoints(aCurve1, aCurve2, lAdded);
            List<MN_Result_Container> lCurve2 = WithRayPoints(aCurve2, aCurve1, lAdded);
            return Helper.Intersector(new List<List<MN_Result_Container>> { lCurve1, lCurve2 }).Where(p => !lAdded.Contains(p)).ToList();
        }

        /// <summary>
        /// aCurve with a point on each of its segments that the ray through a point of aOther
        /// crosses, unless it meets a point of aCurve there already; aAdded collects them.
        /// </summary>
        private static List<MN_Result_Container> WithRayPoints(List<MN_Result_Container> aCurve, IEnumerable<MN_Result_Container> aOther, HashSet<MN_Result_Container> aAdded = null)
        {
            List<MN_Result_Container> lCurve = new List<MN_Result_Container>();
            for (int i = 0; i < aCurve.Count; i++)
            {
                lCurve.Add(aCurve[i]);
                if (i == aCurve.Count - 1)
                {
                    continue;
                }
                CVector3D p1 = aCurve[i].ToVec(), p2 = aCurve[i + 1].ToVec();
                foreach (CVector3D lHit in aOther.Where(o => !OnRay(o, aCurve[i]) && !OnRay(o, aCurve[i + 1]))
                    .Select(o => RALDATIA.HelperLib.Helper.LineSegmentIntersection(new CVector3D(0, 0, 0), o.ToVec(), p1, p2))
                    .Where(h => h != null).OrderBy(h => (h - p1).LengthSquared()))
                {
                    MN_Result_Container lPoint = new MN_Result_Container(aCurve[i].Momentdirection, lHit.Y, lHit.X, aCurve[i].Bemessung);
                    aAdded?.Add(lPoint);
                    lCurve.Add(lPoint);
                }
            }
            return lCurve;
        }

        /// <summary>
        /// Whether two points lie on one ray from the origin, to the 0.01° GetResFromDuctNonDuct
        /// takes.
        /// </summary>
        private static bool OnRay(MN_Result_Container a, MN_Result_Container b)
        {
            return Math.Abs((a.al_Grad - b.al_Grad + 540) % 360 - 180) <= .01;
        }

        private static IEnumerable<MN_Result_Container> Ends(List<MN_Result_Container> aCurve)
        {
            return aCurve == null ? Enumerable.Empty<MN_Result_Container>() : new[] { aCurve[0], aCurve[aCurve.Count - 1] };
        }

        private static Dictionary<int, List<MN_Result_Container>>[] NewBetaArray()
        {
            return Enumerable.Range(0, 3).Select(i => new Dictionary<int, List<MN_Result_Container>>()).ToArray();
        }

        /// <summary>
        /// The spring model of load case aLc for transformation parameter aBeta: one tension spring
        /// per bolt row and one compression spring per compression flange, ordered from the top
        /// down, lever arms measured from the beam axis (positive upwards), and the column web
        /// panel in shear. The column web in tension and compression of a row is reduced for the
        /// shear the web panel of a joint configuration carries there (Get_RowReduction).
        /// </summary>
        private MNInfoContainer BuildSpringModel(int aLc, double aBeta)
        {
            var lSprings = new List<Tuple<double, SpringContainer>>();
            double[] lZ = h_z;
            for (int i = 0; i < P1SpacingCount; i++)
            {
                var lComponents = new List<ComponentContainer>();
                double lLeverarm = lZ[i] - h_z_N;
                if (IsBeCo)
                {
                    lComponents.Add(new ComponentContainer(ComponentContainer.EComponents.CFB, F_CFB_Rd[i], k_4_CFB[i], i, ColumnFlangeInBending_Group[i].Select(g => g.F_PlB_Rd)));
                    lComponents.Add(new ComponentContainer(ComponentContainer.EComponents.CWT, F_CWT_Rd[i][aLc] * Get_RowReduction(aLc, lLeverarm), k_3_CWT[i], i, ColumnWebInTension_Group[i][aLc].Select(g => g.ColumnWebInTensionResistance)));
                }
                else
                {
                    lComponents.Add(new ComponentContainer(ComponentContainer.EComponents.EPB, F_EPB2_Rd[i], k_5_EPB2[i], i, EndPlate2Bending_Group[i].Select(g => g.F_PlB_Rd)));
                    lComponents.Add(new ComponentContainer(ComponentContainer.EComponents.BWT, F_BWT2_Rd[i], double.PositiveInfinity, i, F_BWT2_Group_Rd[i]));
                }
                lComponents.Add(new ComponentContainer(ComponentContainer.EComponents.EPB, F_EPB1_Rd[i], k_5_EPB1[i], i, EndPlate1Bending_Group[i].Select(g => g.F_PlB_Rd)));
                lComponents.Add(new ComponentContainer(ComponentContainer.EComponents.BWT, F_BWT1_Rd[i], double.PositiveInfinity, i, F_BWT1_Group_Rd[i]));
                lComponents.Add(new ComponentContainer(ComponentContainer.EComponents.BT, BoltPattern.n2i[i] * F_t_Rd_Bolt, k_10_BT[i], i));
                lSprings.Add(Tuple.Create(lLeverarm, new SpringContainer(true, lLeverarm, lComponents, IndexStep)));
            }

            int nTension = P1SpacingCount;
            for (int i = 0; i < CompressionComponents__1.Count; i++)
            {
                bool lUpper = CompressionComponents__1[i] == HaunchFlangeInCompression__1_upper || CompressionComponents__1[i] == BeamFlangeAndWebInCompression__1_upper;
                double lLeverarm = lUpper
                    ? h_b_proj / 2d + (Is_UpperHaunch__1 ? h__UpperHaunch__1 - t_f__UpperHaunch1_proj / 2 : -t_fo_b_proj / 2)
                    : -h_z_N;
                var lComponents = new List<ComponentContainer>();
                lComponents.Add(new ComponentContainer(CompressionComponents__1[i] is CHaunchFlangeInCompression_Cpnt ? ComponentContainer.EComponents.HFC : ComponentContainer.EComponents.BFC,
                    CompressionComponents__1[i].DesignResistance, CompressionComponents__1[i].InitialStiffness, nTension));
                if (IsBeCo)
                {
                    lComponents.Add(new ComponentContainer(ComponentContainer.EComponents.CWC, F_CWC_Rd[aLc][i] * Get_RowReduction(aLc, lLeverarm), k_2[aLc][i], nTension));
                }
                lSprings.Add(Tuple.Create(lLeverarm, new SpringContainer(false, lLeverarm, lComponents, IndexStep)));
            }

            ComponentContainer lCWS = IsBeCo
                ? new ComponentContainer(ComponentContainer.EComponents.CWS, F_CWS_Rd_ohne_beta[aLc], k_1[aLc], 0)
                : null;
            return new MNInfoContainer(lSprings.OrderByDescending(s => s.Item1).Select(s => s.Item2), lCWS, N_pl_b, aBeta, IsBeCo);
        }
    }
}
