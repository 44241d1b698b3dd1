using System;
using System.Collections.Generic;
using System.Linq;
using RALDATIA.Eurocode;
using RALDATIA.Eurocode.Components;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Library.Helper;
using RALDATIA.Library.Messages;
using static System.Math;
using static RALDATIA.Eurocode.EN1993_App;
using HelperElement = RALDATIA.Eurocode.EN1993_App.CBoltRow.CHelperElement;
using BoltElement = RALDATIA.Eurocode.EN1993_App.CBoltRow.CHelperElement_Bolts;
using StiffenerElement = RALDATIA.Eurocode.EN1993_App.CBoltRow.CHelperElement_Stiffener;

namespace CrhsJointDesign
{
    /// <summary>
    /// The geometry rules, the checks on the results of a candidate and the factory that builds
    /// each candidate as a CCalc_EP. All lengths in m, forces in N; z runs along the plate from
    /// mid-depth of the beam, negative toward the top flange. A non-negative moment puts the top
    /// (negative z) in tension and the bottom flange in compression.
    /// </summary>
    internal partial class EndPlateDesigner
    {
        #region bolt and plate geometry

        /// <summary>Room for the wrench between a bolt axis and a flange or web: 1.5 d.</summary>
        internal static double WrenchClearance(double aD)
        {
            return 1.5 * aD;
        }

        /// <summary>Half the nut's width across corners: the nut must clear the welds.</summary>
        internal static double HalfNutWidth(double aD, bool aAccToDINEN14399_4)
        {
            double lE, lM;
            SteelHelper.getNutProperties(Round(aD * 1e3), out lE, out lM, aAccToDINEN14399_4);
            return lE * 1e-3 / 2;
        }

        /// <summary>
        /// Distance from the column web to a bolt axis on the column flange: half the larger of hole
        /// and washer plus the root radius (a welded column adds its weld in InnerGauge).
        /// </summary>
        internal static double ColumnWebClearance(double aD_0, double aR, double aD_w)
        {
            return Max(aD_0, double.IsNaN(aD_w) ? aD_0 : aD_w) / 2 + (double.IsNaN(aR) ? 0 : aR);
        }

        /// <summary>
        /// How far the plate reaches past the flange: a flush plate covers the flange weld, an
        /// extended one (aOffset given) holds a bolt row aMinRowDistance out and aOffset beyond it;
        /// an inclined beam adds the plate thickness times tan α. On the 5 mm grid.
        /// </summary>
        internal static double PlateExtension(double aA_f, double aT_p, double aOffset, double aMinRowDistance, double aAngle, bool aWithoutColumn)
        {
            double lSlope = aT_p * Abs(Tan(aAngle));
            return RoundUpFive((double.IsNaN(aOffset) ? Sqrt(2) * aA_f : aMinRowDistance + aOffset) + lSlope, 3);
        }

        /// <summary>Mill tolerance on the depth of rolled sections (EN 10034): 3, 4 or 5 mm.</summary>
        internal static double RolledDepthTolerance(double aH)
        {
            return aH <= 0.18 ? 0.003 : aH <= 0.4 ? 0.004 : 0.005;
        }

        /// <summary>
        /// A diagonal column stiffener sits in the web panel of the column, off the plate: the
        /// plate's rows and flanges stay as they are.
        /// </summary>
        internal static List<HelperElement> ElementsWithDiagonalStiffener(List<HelperElement> aElements, double aM_n, double aColumnHeight, double aT_f_top, double aT_f_bottom, double aMinRowDistance, double aPitch, bool aBothSides)
        {
            return new List<HelperElement>(aElements);
        }

        /// <summary>The flange elements lie at the flange centrelines: half the flange thickness.</summary>
        internal static double HalfFlangeThickness(double aT_f)
        {
            return aT_f / 2;
        }

        /// <summary>Outstand of a flange from the face of the web.</summary>
        internal static double FlangeOutstand(double aB, double aT_w)
        {
            return (aB - aT_w) / 2;
        }

        /// <summary>
        /// Gauge of the inner bolt lines: on the beam the nut clears the web weld and the wrench the
        /// web; on the column the bolt clears the web root (or weld). On the 5 mm grid; a gauge too
        /// wide for the flanges is rejected by the edge-distance rules of DoDesign.
        /// </summary>
        internal static double InnerGauge(double aB, double aT_w, double aOutstand, double aA_w, double aT_w_c, double aOutstand_c, double aR_c, double aA_c, double aBoltSpacing, double aBoltClearance, double aColumnClearance, bool aIsStartRow, bool aIsNamed)
        {
            double lGauge = aT_w + 2 * Max(Sqrt(2) * aA_w + aBoltClearance, aBoltSpacing);
            if (!double.IsNaN(aT_w_c))
                lGauge = Max(lGauge, aT_w_c + 2 * aColumnClearance + (double.IsNaN(aR_c) ? 2 * Sqrt(2) * aA_c : 0));
            return RoundUpFive(lGauge, 3);
        }

        /// <summary>
        /// Plate width: the beam's width, or the bolt lines with their edge distances where wider,
        /// but no wider than the column flange where the beam is narrower.
        /// </summary>
        internal static double PlateWidth(double aB, double aB_c, double aD_0, double aGauges)
        {
            double lWidth = Max(aB, RoundUpFive(aGauges + 2 * EdgeDistance(aD_0, double.NaN, double.NaN), 3));
            return lWidth > aB_c ? Max(aB, aB_c) : lWidth;
        }

        /// <summary>
        /// Edge distance across the plate: what the plate width leaves beside the gauge, or 1.5 d_0
        /// on the 5 mm grid where the width follows from it.
        /// </summary>
        internal static double EdgeDistance(double aD_0, double aWidth, double aGauge)
        {
            return double.IsNaN(aWidth) ? RoundUpFive(1.5 * aD_0, 3) : (aWidth - aGauge) / 2;
        }

        /// <summary>Least plate thickness where the bolts stand aOverhang past the beam flange.</summary>
        internal static double LeastPlateThickness(double aD_0, double aOverhang)
        {
            return (aD_0 + aOverhang) / 2;
        }

        /// <summary>First row under the top flange.</summary>
        internal static double RowBelowTopFlange(double aH, double aT_f, double aMinRowDistance)
        {
            return -aH / 2 + RoundUpFive(aT_f / 2 + aMinRowDistance, 3);
        }

        /// <summary>Row above the bottom flange; never above aTopRow.</summary>
        internal static double RowAboveBottomFlange(double aTopRow, double aH, double aT_f, double aMinRowDistance)
        {
            return Max(aTopRow, aH / 2 - RoundUpFive(aT_f / 2 + aMinRowDistance, 3));
        }

        /// <summary>Row above the top flange, on an extended plate.</summary>
        internal static double RowAboveTopFlange(double aH, double aMinRowDistance)
        {
            return -aH / 2 - RoundUpFive(aMinRowDistance, 3);
        }

        /// <summary>Row below the bottom flange, on an extended plate.</summary>
        internal static double RowBelowBottomFlange(double aH, double aMinRowDistance)
        {
            return aH / 2 + RoundUpFive(aMinRowDistance, 3);
        }

        /// <summary>How far the plate may reach above the beam: the column's extension along the plate.</summary>
        internal static double MaxPlateExtension(double aColumnExtension, double aAngle, double aT_p)
        {
            return aColumnExtension / Cos(aAngle) - aT_p * Abs(Tan(aAngle));
        }

        /// <summary>End distance past a row outside the flange: the wrench room less the weld leg.</summary>
        internal static double OuterRowEndDistance(double aA_f, double aMinRowDistance)
        {
            return aMinRowDistance - Sqrt(2) * aA_f;
        }

        /// <summary>Step between rows: p_1,min on the 5 mm grid.</summary>
        internal static double RowPitch(double aD_0)
        {
            return RoundUpFive(EN1993_1_8.p_1_min(aD_0, null), 3);
        }

        /// <summary>Distances between the rows, top down.</summary>
        internal static double[] RowDistances(List<double> aZ)
        {
            List<double> lZ = aZ.OrderBy(z => z).ToList();
            return lZ.Skip(1).Select((z, i) => z - lZ[i]).ToArray();
        }

        /// <summary>
        /// Distances between the bolt lines: the gauge alone for two bolts a row, else outer
        /// distance, gauge, outer distance.
        /// </summary>
        internal static double[] BoltLineDistances(double aWidth, double aGauge, double aEdge, bool aIsStartRow)
        {
            if (aIsStartRow)
                return new double[] { aGauge };
            double lOuter = (aWidth - 2 * aEdge - aGauge) / 2;
            return new double[] { lOuter, aGauge, lOuter };
        }

        /// <summary>
        /// Largest plate thickness that keeps the joint ductile: EN 1993-1-8 6.4.2(2),
        /// t_p &lt;= 0.36 d (f_ub / f_y)^0.5.
        /// </summary>
        internal static double MaxDuctilePlateThickness(double aM, double aM_x, double aE, double aD, double aF_ub, double aF_y, double aF_t_Rd, double aGamma_M0, EN1993_1_8.EGlobalAnalysis aAnalysis, EN1993_1_8.EJointDesignMethod aMethod)
        {
            return 0.36 * aD * Sqrt(aF_ub / aF_y);
        }

        /// <summary>Elements in the order of z.</summary>
        internal static int CompareByZ(HelperElement aFirst, HelperElement aSecond)
        {
            return aFirst.z.CompareTo(aSecond.z);
        }

        /// <summary>
        /// Place for one more bolt row on the side of positive z (aPositiveSide) or negative z:
        /// next to a flange or one step from a row, at least a step from every row and the row
        /// distance from every flange, within the plate's elements; the outermost such place, or
        /// NaN where none is left.
        /// </summary>
        internal static double NewRowPosition(List<HelperElement> aElements, double aMinRowDistance, double aPitch, bool aPositiveSide)
        {
            const double lTol = 1e-6;
            List<double> lRows = aElements.OfType<BoltElement>().Select(x => x.z).ToList();
            List<double> lFlanges = aElements.OfType<StiffenerElement>().Select(x => x.z).ToList();
            double lLow = aElements.Min(x => x.z), lHigh = aElements.Max(x => x.z);
            IEnumerable<double> lPlaces = lFlanges.SelectMany(z => new[] { z - aMinRowDistance, z + aMinRowDistance })
                .Concat(lRows.SelectMany(z => new[] { z - aPitch, z + aPitch }));
            List<double> lFree = lPlaces.Where(z => (aPositiveSide ? z > 0 : z < 0) && z > lLow && z < lHigh
                && lRows.All(r => Abs(r - z) >= aPitch - lTol) && lFlanges.All(f => Abs(f - z) >= aMinRowDistance - lTol)).ToList();
            if (lFree.Count == 0)
                return double.NaN;
            return aPositiveSide ? lFree.Max() : lFree.Min();
        }

        /// <summary>Plate length: both extensions and the inclined beam depth.</summary>
        internal static double PlateLength(double aUpper, double aLower, double aH)
        {
            return aUpper + aH + aLower;
        }

        #endregion

        #region checks of a candidate

        /// <summary>The column web panel carries its shear.</summary>
        internal static bool WebPanelCarriesShear(double aResistance, double aShear)
        {
            return Abs(aShear) <= aResistance;
        }

        /// <summary>
        /// The joint has the requested stiffness class: any class for None, a pinned joint for
        /// Pinned, not pinned for SemiRigid, rigid for Rigid.
        /// </summary>
        internal static bool MeetsStiffnessClass(EN1993_1_8.EStiffnessClassification aRequired, EN1993_1_8.EStiffnessClassification aJoint)
        {
            switch (aRequired)
            {
                case EN1993_1_8.EStiffnessClassification.Pinned:
                    return aJoint == EN1993_1_8.EStiffnessClassification.Pinned;
                case EN1993_1_8.EStiffnessClassification.SemiRigid:
                    return aJoint != EN1993_1_8.EStiffnessClassification.Pinned;
                case EN1993_1_8.EStiffnessClassification.Rigid:
                    return aJoint == EN1993_1_8.EStiffnessClassification.Rigid;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Moment check with the row forces (EN 1993-1-8 6.2.7.2): the rows, outermost first, carry
        /// what the compression zone allows (sum of the row forces up to F_c,Rd + N), and their
        /// moment about the compression centre must reach M + N h_N. With much tension the other
        /// side's rows take N h_N,rev − M; with much compression the other flange takes
        /// (−N h_N − M) / z. A row given by aRemovedRow (index, NaN for none) carries nothing.
        /// Outcome: Acceptable where the tension rows fall short, Marginal where the other side's
        /// rows do, Inadequate where the compression zone limits the rows, Critical where the other
        /// flange is overloaded, Undefined where the moment is carried. aLeverArm is the lever arm
        /// of the row forces, aTensionRows the number of rows carrying tension.
        /// </summary>
        private static bool CheckMoment(out CheckOutcome aOutcome, out double aLeverArm, out int aTensionRows, double[] aH, double[] aH_rev, double aH_N, double aH_N_rev, double aFlangeDistance, double[] aF, double[] aF_rev, double aLowerCompression, double aUpperCompression, double aM, double aN, double aRemovedRow)
        {
            double lSum, lMoment;
            aTensionRows = CCalc_EP_Advanced.Rows(aH, aF, aLowerCompression + aN, aRemovedRow, out lSum, out lMoment).Count;
            bool lCut = lSum < aF.Where((f, i) => i != aRemovedRow).Sum(f => Max(f, 0)) - 1e-6;
            aLeverArm = lSum > 0 ? lMoment / lSum : aFlangeDistance;
            double lSumRev, lMomentRev;
            CCalc_EP_Advanced.Rows(aH_rev, aF_rev, aUpperCompression + aN, double.NaN, out lSumRev, out lMomentRev);
            aOutcome = CheckOutcome.Undefined;
            if (aM + aN * aH_N > lMoment)
                aOutcome = lCut ? CheckOutcome.Inadequate : CheckOutcome.Acceptable;
            else if (aN * aH_N_rev - aM > Max(lMomentRev, 0))
                aOutcome = CheckOutcome.Marginal;
            else if ((-aN * aH_N - aM) / aFlangeDistance > aUpperCompression)
                aOutcome = CheckOutcome.Critical;
            return aOutcome == CheckOutcome.Undefined;
        }

        /// <summary>
        /// Shear of the column web panel, EN 1993-1-8 5.3(3): (M_b1 − M_b2) / z − (V_c1 − V_c2) / 2,
        /// where −aV_other is the shear of the other column.
        /// </summary>
        internal static double WebPanelShear(double aZ, double aM, double aM_other, double aV_c1, double aV_other)
        {
            return Abs((aM - aM_other) / aZ - (aV_c1 + aV_other) / 2);
        }

        /// <summary>
        /// How much longer the lever arm must be for the row forces (with the compression limit) to
        /// carry M and N.
        /// </summary>
        internal static double LeverArmShortfall(double aM, double aN, double[] aH, double aH_N, double[] aF, double aLowerCompression)
        {
            double lSum, lMoment;
            CCalc_EP_Advanced.Rows(aH, aF, aLowerCompression + aN, double.NaN, out lSum, out lMoment);
            if (lSum - aN <= 0)
                return double.PositiveInfinity;
            return Max(0, (aM + aN * aH_N - lMoment) / (lSum - aN));
        }

        /// <summary>Lever arm at which the column web panel carries (M − M_other) / z.</summary>
        internal static double WebPanelLeverArm(double aV_wp_Rd, double aM, double aM_other, double aN, double aN_other, double aV_c1)
        {
            return Abs(aM - aM_other) / aV_wp_Rd;
        }

        /// <summary>Compression on the compression flange when the tension rows carry M and N: T − N.</summary>
        internal static double CompressionFromRowTension(double[] aH, double aH_N, double[] aF, double aM, double aN)
        {
            double lSum, lMoment;
            CCalc_EP_Advanced.Rows(aH, aF, double.PositiveInfinity, double.NaN, out lSum, out lMoment);
            double lZ = lSum > 0 ? lMoment / lSum : aH.DefaultIfEmpty(0).Max();
            return (Abs(aM) + aN * aH_N) / lZ - aN;
        }

        /// <summary>Compression on the other flange under much axial compression: (−N h_N − M) / z.</summary>
        internal static double OtherFlangeCompression(double aM, double aN, double aH_N, double aFlangeDistance)
        {
            return Max(0, (-aN * aH_N - aM) / aFlangeDistance);
        }

        /// <summary>
        /// Compression on the compression flange: with both flanges in compression the rest of N,
        /// otherwise aBase.
        /// </summary>
        internal static double CompressionFlangeForce(double aBase, double aUpper, double aM, double aN, double aH_N)
        {
            return aUpper > 0 ? -aN - aUpper : aBase;
        }

        #endregion

        #region haunch

        /// <summary>Angle of the haunch flange to the beam axis.</summary>
        internal static double HaunchFlangeAngle(double aBeamAngle, double aReferenceAngle)
        {
            return aReferenceAngle - aBeamAngle;
        }

        /// <summary>Haunch flange thickness for the compression aF along a flange at aAngle, in whole mm.</summary>
        internal static double HaunchFlangeThickness(double aF, double aGamma_M0, double aB, double aF_y, double aAngle)
        {
            return RoundUp(aF * aGamma_M0 / (aB * aF_y * Cos(aAngle)), 3);
        }

        /// <summary>Smallest haunch depth that holds a bolt row.</summary>
        internal static double LeastHaunchDepth(double aMinRowDistance, double aT_f)
        {
            return 2 * aMinRowDistance + aT_f;
        }

        /// <summary>
        /// Sizes a haunch: depth at the plate as required (at least one row's room), on the 5 mm
        /// grid and up to aMaxLength (0 where not even one row fits); length along the beam from
        /// the flange angle; the beam's width; flange as thick as the beam flange at least.
        /// </summary>
        private void SizeHaunch(double aRequired, double aAngle, double aT_f, double aBeamAngle, double aMinRowDistance, double aMaxLength, double aT_hf, out double aLength, out double aHeight, out double aWidth, out double aThickness)
        {
            aThickness = Max(aT_hf, aT_f);
            double lLeast = LeastHaunchDepth(aMinRowDistance, aThickness);
            aLength = aMaxLength < lLeast ? 0 : Min(aMaxLength, RoundUpFive(Max(aRequired, lLeast), 3));
            aHeight = aLength / Tan(aAngle);
            aWidth = BeamWidth;
        }

        #endregion

        #region load cases

        /// <summary>
        /// The load cases, the one with the largest tension on the top flange first (on the bottom
        /// flange when not aTopFirst): M / z + H / 2 with H the force normal to the plate.
        /// </summary>
        internal static List<CheckDataHolder.CheckData> OrderByFlangeTension(List<CheckDataHolder.CheckData> aLoads, double aZ_top, double aZ_bottom, bool aTopFirst, double aAngle)
        {
            double lZ = aZ_top + aZ_bottom;
            return aLoads.OrderByDescending(c => (aTopFirst ? c.M_b : -c.M_b) / lZ + (c.N_b * Cos(aAngle) + c.V_b * Sin(aAngle)) / 2).ToList();
        }

        /// <summary>The load cases, the one with the largest flange tension on either side first.</summary>
        internal static List<CheckDataHolder.CheckData> OrderByEitherFlangeTension(List<CheckDataHolder.CheckData> aLoads, double aZ_top, double aZ_bottom, double aAngle)
        {
            double lZ = aZ_top + aZ_bottom;
            return aLoads.OrderByDescending(c => Abs(c.M_b) / lZ + (c.N_b * Cos(aAngle) + c.V_b * Sin(aAngle)) / 2).ToList();
        }

        #endregion

        #region the candidate joint

        /// <summary>A new end-plate check; its data and the load cases aLcs come with the next call.</summary>
        private CCalc_EP CreateJoint(List<int> aLcs)
        {
            return new CCalc_EP("EndPlateDesigner", beam_section.Name, new CMessages());
        }

        /// <summary>
        /// Feeds a candidate to its check and runs it: general data, beam, column, the bolt rows of
        /// aElements (pitches, e_bp from the plate top, bolts per row), plate (its top aUpperExtension above the beam, e_pl = −aUpperExtension), welds,
        /// without a column the second beam of a splice with the same plate and welds (not below
        /// those of the last pass), column stiffeners and web plates, a haunch under the beam
        /// (aExtendedTop) or over it (aExtendedBottom), and the load cases aLcs.
        /// </summary>
        private void RunCandidate(CCalc_EP aJoint, List<int> aLcs, int aLc, List<HelperElement> aElements, CBoltPattern aBolt, double aT_p, double aPlateLength, double aUpperExtension, double aPlateWidth, double aF_y, double aF_u, double aEdge, double[] aGauges, int[] aBoltsPerRow, double aA_f, double aA_w,
            bool aStiffenerBottom, bool aStiffenerTop, bool aDiagonal, bool aDiagonalBothSides, EN1993_1_1.ESteelgradeFromEC3 aGrade, bool aExtendedTop, bool aExtendedBottom, double aHaunchLength, double aHaunchHeight, double aHaunchWidth,
            bool aWebPlate, bool aWebPlateOpposite, double aT_wp, double aLastA_f, double aLastA_w)
        {
            aJoint.SetGeneralData(column_section == null, beam2PositionZ, isOtherSideMresist, BeamBucklingLength, isBracedFrame, is_Kb_div_Kc_greater_01, NationalAnnex, globalAnalysis, designMethod, mnInteraction, false);
            aJoint.SetBeam1(beam_section, null, null, beamAngle);
            if (column_section != null)
                aJoint.SetSupportMember(column_section, connectionFace, isTopOfColumn, columnExtentLimit, false, double.NaN, double.NaN, null);
            double[] lRows = aElements.OfType<BoltElement>().Select(x => x.z).ToArray();
            CBoltPattern lBolts = new CBoltPattern(aBolt.Name, aBolt.Description, aGauges, RowDistances(lRows.ToList()), aBolt.d, aBolt.d_0, aBolt.A, aBolt.A_s, aBolt.k_b, aBolt.m_n, aBolt.h_w, aBolt.n_Washer,
                aBolt.s, aBolt.d_2, aBolt.IsShearPlaneInThread, aBolt.IsExposed, aBolt.BoltClass, aBolt.PreStressed, aBoltsPerRow);
            aJoint.SetBoltPattern(lBolts, lRows.Min() + BeamHeightInclined / 2 + aUpperExtension);
            CRect_Section lPlate = new CRect_Section(aT_p, aPlateLength, aF_y, aF_u, aGrade);
            CWeld lFlangeWeld = new CWeld(EN1993_1_8.EWeldType.Fillet, Max(aA_f, aLastA_f)), lWebWeld = new CWeld(EN1993_1_8.EWeldType.Fillet, Max(aA_w, aLastA_w));
            aJoint.SetPlateData(lPlate, aPlateWidth, -aUpperExtension, null, true, true);
            aJoint.SetWelds(lFlangeWeld, lWebWeld, false, false);
            if (column_section == null)
            {
                // Without a column the joint is a splice: the second beam and its plate as the first.
                aJoint.SetBeam2(beam_section_2, null, beamAngle2);
                aJoint.SetPlateEp2(lPlate, aPlateWidth, -aUpperExtension);
                aJoint.SetBeam2Welds(lFlangeWeld, lWebWeld);
            }
            if (column_section != null && (aStiffenerTop || aStiffenerBottom || aDiagonal))
                aJoint.SetStiffeners(aStiffenerTop, aStiffenerBottom, aDiagonal, !aDiagonalBothSides, Max(TopFlangeThickness, BottomFlangeThickness), (Min(BeamWidth, ColumnWidth) - ColumnWebThickness) / 2,
                    aA_f, aA_w, 0, ColumnWebYield, ColumnWebUltimate, false);
            if (column_section != null && (aWebPlate || aWebPlateOpposite))
                aJoint.SetWebPlates(aWebPlateOpposite, aWebPlate, aT_wp, aA_w, EN1993_1_8.EWebPlateStyle.HaunchUnilateral);
            StiffenerElement lHaunchFlange = aElements.OfType<StiffenerElement>().LastOrDefault();
            if (aExtendedTop && lHaunchFlange != null)
                aJoint.SetLowerHaunch1(aHaunchWidth, aHaunchLength, lHaunchFlange.t_proj, BeamWebThickness, aHaunchHeight, aA_f, aA_w, false);
            lHaunchFlange = aElements.OfType<StiffenerElement>().FirstOrDefault();
            if (aExtendedBottom && lHaunchFlange != null)
                aJoint.SetUpperHaunch1(aHaunchWidth, aHaunchLength, lHaunchFlange.t_proj, BeamWebThickness, aHaunchHeight, aA_f, aA_w, false);
            foreach (int lLc in aLcs)
            {
                CheckDataHolder.CheckData lLoads = loadsets[lLc];
                aJoint.AddLoadCase(lLoads.Name, lLc, lLoads.IsConstr, lLoads.N_b, lLoads.N_other, lLoads.V_b, lLoads.V_other, lLoads.M_b, lLoads.M_other, lLoads.N_c1, lLoads.M_c1, lLoads.V_c1);
            }
            aJoint.CalcDesignParameters();
            aJoint.CalcDesignResistances();
        }

        #endregion

        private sealed partial class BoltPatternContext
        {
            /// <summary>A distance between bolt lines under p_2,min.</summary>
            public bool IsUnderMinSpacing(double aDistance)
            {
                return aDistance < EN1993_1_8.p_2_min(BoltPattern.d_0, null);
            }
        }

        private sealed partial class JointResultContext
        {
            /// <summary>The beam web cannot carry the load case's shear.</summary>
            public bool BeamWebFailsShear(CheckDataHolder.CheckData aLoads)
            {
                return Abs(aLoads.V_b) > ShearResistance;
            }

            /// <summary>The bolts carry the shear of load case aLc next to their tension.</summary>
            public bool CarriesShear(int aLc)
            {
                return ResistanceByLoadCase[aLc] >= Abs(Joint.V_b_Ed(aLc));
            }

            public bool FailsShear(int aLc)
            {
                return !CarriesShear(aLc);
            }
        }

        private sealed partial class IndexCollector
        {
            public bool Contains(int aIndex)
            {
                return Indices.Contains(aIndex);
            }
        }
    }
}
