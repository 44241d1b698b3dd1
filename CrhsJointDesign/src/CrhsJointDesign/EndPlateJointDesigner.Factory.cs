/*
 * Gives the end-plate joint designer its geometry rules, builds each candidate as a
 * CCalc_EP_Advanced, runs its check and reads the results of one load case into the designer's
 * fields. Nearly all geometry rules forward unchanged to the static rules of EndPlateDesigner.
 * CreateJoint and RunCandidate store the candidate in fJoint, and ReadLoadCaseResults stores the
 * load case in fLc; the other readers rely on both. Active uses fLc to choose between the joint's
 * own run and its reverse run. Call RunCandidate before any reader, and ReadLoadCaseResults before
 * ReadCompressionZone, which needs tensionForces. ReadCompressionZone must come before
 * ReadWebPanelShear and ReadWebCompression, and ReadCompressionResistances before ReadRowTension.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALDATIA.Eurocode;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_1_8;
using static RALDATIA.Eurocode.EN1993_App;
using HelperElement = RALDATIA.Eurocode.EN1993_App.CBoltRow.CHelperElement;

namespace CrhsJointDesign
{
    /// <summary>
    /// The rules of the end-plate joint designer. They are the end-plate designer's rules under
    /// the same names (see EndPlateDesigner.Factory.cs); what differs is the candidate, a
    /// CCalc_EP_Advanced whose M-N, web-panel and shear load factors are read here.
    /// </summary>
    partial class EndPlateJointDesigner
    {
        /// <summary>The candidate being checked and its load case.</summary>
        private CCalc_EP_Advanced fJoint;
        /// <summary>
        /// Set only by ReadLoadCaseResults. Active, ReadCompressionZone and ReadReserves all index
        /// by it, so a stale value reads another load case.
        /// </summary>
        private int fLc;

        #region geometry (EndPlateDesigner's rules)

        /// <summary>
        /// These one-line rules pass their arguments straight through by position. Some parameter
        /// names differ from the target's, such as aRowOffset for aMinRowDistance, aOneRow for
        /// aIsStartRow and aNoColumn for aWithoutColumn, but they mean the same thing.
        /// </summary>
        private static double WrenchClearance(double aD) { return EndPlateDesigner.WrenchClearance(aD); }
        private static double HalfNutWidth(double aD, bool aAccToDINEN14399_4) { return EndPlateDesigner.HalfNutWidth(aD, aAccToDINEN14399_4); }
        private static double ColumnWebClearance(double aD_0, double aR, double aD_w) { return EndPlateDesigner.ColumnWebClearance(aD_0, aR, aD_w); }
        private static double PlateExtension(double aA_f, double aT_p, double aOffset, double aRowOffset, double aAngle, bool aNoColumn) { return EndPlateDesigner.PlateExtension(aA_f, aT_p, aOffset, aRowOffset, aAngle, aNoColumn); }
        private static double RolledDepthTolerance(double aH) { return EndPlateDesigner.RolledDepthTolerance(aH); }
        private static List<HelperElement> ElementsWithDiagonalStiffener(List<HelperElement> aRows, double aM_n, double aColumnHeight, double aT_f_top, double aT_f_bottom, double aRowOffset, double aPitch, bool aBothSides)
        {
            // The shown target returns a new list holding the same elements, so the caller can add
            // rows without changing aRows.
            return EndPlateDesigner.ElementsWithDiagonalStiffener(aRows, aM_n, aColumnHeight, aT_f_top, aT_f_bottom, aRowOffset, aPitch, aBothSides);
        }
        private static double HalfFlangeThickness(double aT_f) { return EndPlateDesigner.HalfFlangeThickness(aT_f); }
        private static double FlangeOutstand(double aB, double aT_w) { return EndPlateDesigner.FlangeOutstand(aB, aT_w); }
        private static double InnerGauge(double aB, double aT_w, double aOutstand, double aA_w, double aT_w_c, double aOutstand_c, double aR_c, double aA_c, double aBoltSpacing, double aBoltClearance, double aColumnClearance, bool aOneRow, bool aIsNamed)
        {
            return EndPlateDesigner.InnerGauge(aB, aT_w, aOutstand, aA_w, aT_w_c, aOutstand_c, aR_c, aA_c, aBoltSpacing, aBoltClearance, aColumnClearance, aOneRow, aIsNamed);
        }
        private static double PlateWidth(double aB, double aB_c, double aD_0, double aGauges) { return EndPlateDesigner.PlateWidth(aB, aB_c, aD_0, aGauges); }
        private static double EdgeDistance(double aD_0, double aWidth, double aGauge) { return EndPlateDesigner.EdgeDistance(aD_0, aWidth, aGauge); }
        private static bool MeetsStiffnessClass(EStiffnessClassification aRequired, EStiffnessClassification aJoint) { return EndPlateDesigner.MeetsStiffnessClass(aRequired, aJoint); }
        private static double LeastPlateThickness(double aD_0, double aOverhang) { return EndPlateDesigner.LeastPlateThickness(aD_0, aOverhang); }
        private static double RowBelowTopFlange(double aH, double aT_f, double aRowOffset) { return EndPlateDesigner.RowBelowTopFlange(aH, aT_f, aRowOffset); }
        private static double RowAboveBottomFlange(double aTopRow, double aH, double aT_f, double aRowOffset) { return EndPlateDesigner.RowAboveBottomFlange(aTopRow, aH, aT_f, aRowOffset); }
        private static double RowAboveTopFlange(double aH, double aRowOffset) { return EndPlateDesigner.RowAboveTopFlange(aH, aRowOffset); }
        private static double RowBelowBottomFlange(double aH, double aRowOffset) { return EndPlateDesigner.RowBelowBottomFlange(aH, aRowOffset); }
        private static double MaxPlateExtension(double aColumnExtension, double aAngle, double aT_p) { return EndPlateDesigner.MaxPlateExtension(aColumnExtension, aAngle, aT_p); }
        private static double OuterRowEndDistance(double aA_f, double aRowOffset) { return EndPlateDesigner.OuterRowEndDistance(aA_f, aRowOffset); }
        private static double RowPitch(double aD_0) { return EndPlateDesigner.RowPitch(aD_0); }
        private static double[] RowDistances(List<double> aZ) { return EndPlateDesigner.RowDistances(aZ); }
        /// <summary>
        /// With aOneRow there are two bolts a row and only the gauge is returned. Otherwise, for
        /// example, width 0.2, gauge 0.1 and edge 0.03 give outer distances of (0.2 − 0.06 − 0.1) /
        /// 2 = 0.02, so the result is {0.02, 0.1, 0.02}.
        /// </summary>
        private static double[] BoltLineDistances(double aWidth, double aGauge, double aEdge, bool aOneRow) { return EndPlateDesigner.BoltLineDistances(aWidth, aGauge, aEdge, aOneRow); }
        private static double MaxDuctilePlateThickness(double aM, double aM_x, double aE, double aD, double aF_ub, double aF_y, double aF_t_Rd, double aGamma_M0, EGlobalAnalysis aAnalysis, EJointDesignMethod aMethod)
        {
            // Only aD, aF_ub and aF_y enter the result. For example, d 0.02 m, f_ub 800 MPa and
            // f_y 235 MPa give 0.36 × 0.02 × √3.404 ≈ 0.0133 m.
            return EndPlateDesigner.MaxDuctilePlateThickness(aM, aM_x, aE, aD, aF_ub, aF_y, aF_t_Rd, aGamma_M0, aAnalysis, aMethod);
        }
        private static int CompareByZ(HelperElement aFirst, HelperElement aSecond) { return EndPlateDesigner.CompareByZ(aFirst, aSecond); }
        /// <summary>
        /// Returns NaN where no place for another row is left on that side, so callers must test
        /// with double.IsNaN.
        /// </summary>
        private static double NewRowPosition(List<HelperElement> aRows, double aRowOffset, double aPitch, bool aPositiveSide) { return EndPlateDesigner.NewRowPosition(aRows, aRowOffset, aPitch, aPositiveSide); }
        private static double PlateLength(double aTop, double aBottom, double aH) { return EndPlateDesigner.PlateLength(aTop, aBottom, aH); }
        private static double HaunchFlangeAngle(double aBeamAngle, double aReferenceAngle) { return EndPlateDesigner.HaunchFlangeAngle(aBeamAngle, aReferenceAngle); }
        private static double HaunchFlangeThickness(double aF, double aGamma_M0, double aB, double aF_y, double aAngle) { return EndPlateDesigner.HaunchFlangeThickness(aF, aGamma_M0, aB, aF_y, aAngle); }
        private static double LeastHaunchDepth(double aRowOffset, double aT_f) { return EndPlateDesigner.LeastHaunchDepth(aRowOffset, aT_f); }
        private static List<CheckDataHolder.CheckData> OrderByFlangeTension(List<CheckDataHolder.CheckData> aLoads, double aZ_top, double aZ_bottom, bool aTopFirst, double aAngle)
        {
            return EndPlateDesigner.OrderByFlangeTension(aLoads, aZ_top, aZ_bottom, aTopFirst, aAngle);
        }
        private static List<CheckDataHolder.CheckData> OrderByEitherFlangeTension(List<CheckDataHolder.CheckData> aLoads, double aZ_top, double aZ_bottom, double aAngle)
        {
            return EndPlateDesigner.OrderByEitherFlangeTension(aLoads, aZ_top, aZ_bottom, aAngle);
        }

        /// <summary>Least rigid stiffness k E I_b / L_b of EN 1993-1-8 5.2.2.5 (k = 8 braced, 25 unbraced).</summary>
        private static double RigidStiffnessLimit(double aE, double aI_b, double aL_b, bool aBraced)
        {
            // For example, E 210e9, I_b 1e-4 and L_b 6 give 8 × 2.1e7 / 6 = 2.8e7 N m/rad when
            // braced, and 8.75e7 when unbraced.
            return (aBraced ? 8 : 25) * aE * aI_b / aL_b;
        }

        /// <summary>Lever arm a haunch must add for the compression row aF to carry the moment left over.</summary>
        private static double AddedLeverArm(double aMoment, double aF)
        {
            // For example, a moment of 20e3 N m left over with a row force of 400e3 N needs 0.05 m
            // more lever arm. An aF of zero gives an infinite or NaN lever arm under double
            // division.
            return aMoment / aF;
        }

        /// <summary>Sizes a haunch as the end-plate designer does, the beam's width wide.</summary>
        private void SizeHaunch(double aRequired, double aAngle, double aT_f, double aBeamAngle, double aRowOffset, double aMaxLength, double aT_hf, out double aLength, out double aDepth, out double aWidth, out double aThickness)
        {
            // The same steps as EndPlateDesigner.SizeHaunch, which is a private instance method
            // there. The haunch flange is at least as thick as the beam flange, and that thickness
            // sets the least depth, 2 × aRowOffset + thickness.
            aThickness = Math.Max(aT_hf, aT_f);
            double least = LeastHaunchDepth(aRowOffset, aThickness);
            // For example, aRowOffset 0.05 and thickness 0.015 give a least depth of 0.115. With
            // aMaxLength 0.1 nothing fits and the length is 0. With aMaxLength 0.3 and aRequired
            // 0.2 the length is 0.2, rounded up on the 5 mm grid.
            aLength = aMaxLength < least ? 0 : Math.Min(aMaxLength, RoundUpFive(Math.Max(aRequired, least), 3));
            // A length of 0 makes the depth 0, so a haunch that does not fit has no size at all.
            aDepth = aLength / Math.Tan(aAngle);
            aWidth = BeamWidth;
        }

        #endregion

        #region the candidate's results

        /// <summary>Where the M-N check falls short: Ok for the tension rows, Warning for the other side's rows, Critical for the compression zone.</summary>
        private static CheckResult ClassifyMNShortfall(CCalc_EP_Advanced.CMNResult aResult)
        {
            // The compression zone is tested first, so it wins when several flags are set. Unknown
            // is returned when no shortfall is flagged.
            if (aResult.IsCompressionShort)
                return CheckResult.Critical;
            if (aResult.IsTensionShort)
                return CheckResult.Ok;
            return aResult.IsReverseShort ? CheckResult.Warning : CheckResult.Unknown;
        }

        private CCalc_EP Active
        {
            // A non-negative moment, or a joint without a reverse run, reads the joint itself. A
            // negative moment reads revCalc, whose results are laid out for the other sign. fLc
            // must already be set.
            get { return fJoint.M_b_Ed(fLc) >= 0 || fJoint.revCalc == null ? fJoint : fJoint.revCalc; }
        }

        /// <summary>Failure modes and row forces of load case aLc, of the run its moment takes.</summary>
        private void ReadLoadCaseResults(int aLc)
        {
            fLc = aLc;
            // Each result array holds one value for every load case, so the element at aLc is
            // taken from each row's or failure mode's array.
            failureModes = Active.FailureModes.Select(f => f[aLc]).ToArray();
            tensionForces = Active.F_t_Rd_i_tens.Select(f => f[aLc]).ToArray();
            // Without a column there is no column web in compression, so the array is empty.
            compressionForces = NoColumn ? new double[0] : Active.F_CWC_Rd[aLc].ToArray();
        }

        /// <summary>Compression resistance of the compression side (lowerCompression) and of the other side (upperCompression).</summary>
        private void ReadCompressionResistances(int aLc)
        {
            CCalc_EP active = Active;
            // For example, a first column web resistance of 500e3 N and a beam flange resistance
            // of 400e3 N give 400e3 N. With a lower haunch, its flange and the beam web take the
            // place of the beam flange. Without a column only the beam side counts. The run is
            // chosen through Active by fLc, not by aLc.
            lowerCompression = Math.Min(NoColumn ? double.PositiveInfinity : active.F_CWC_Rd[aLc].First(),
                active.Is_LowerHaunch__1 ? Math.Min(active.F_HFC1_Rd, active.F_BWC1_Rd) : active.F_BFC1_Rd);
            // The other side uses the last column web resistance and the upper haunch, in the same
            // way.
            upperCompression = Math.Min(NoColumn ? double.PositiveInfinity : active.F_CWC_Rd[aLc].Last(),
                active.Is_UpperHaunch__1 ? Math.Min(active.F_HFC1_Rd_upper, active.F_BWC1_Rd_upper) : active.F_BFC1_Rd_upper);
        }

        /// <summary>
        /// The compression zone of the load case: the flange's force against its resistance, the
        /// force into the column web against its resistances in compression and in shear.
        /// </summary>
        private void ReadCompressionZone()
        {
            CCalc_EP active = Active;
            // The moment is taken as a magnitude because Active has already chosen the run that
            // matches its sign. N keeps its sign, so compression is negative.
            double M = Math.Abs(fJoint.M_b_Ed(fLc)), N = fJoint.N_b_Ed(fLc);
            // The lever arm between the flange centrelines of the inclined beam.
            double flangeDistance = InclinedHeight - InclinedTopFlange / 2 - InclinedBottomFlange / 2;
            // Positive only under heavy axial compression. For example, N −500e3, h_N 0.2, M 50e3
            // and a flange distance of 0.4 give (100e3 − 50e3) / 0.4 = 125e3 N.
            double upper = EndPlateDesigner.OtherFlangeCompression(M, N, active.h_z_N, flangeDistance);
            // With that upper force the compression flange takes the rest of N: 500e3 − 125e3 =
            // 375e3 N. Otherwise it takes (M + N h_N) / z − N, where z is the lever arm of the row
            // forces.
            flangeDemand = EndPlateDesigner.CompressionFlangeForce(EndPlateDesigner.CompressionFromRowTension(active.h_z, active.h_z_N, tensionForces, M, N), upper, M, N, active.h_z_N);
            // A lower haunch removes the beam flange limit, so the flange is not checked on its
            // own.
            flangeLimit = active.Is_LowerHaunch__1 ? double.PositiveInfinity : active.F_BFC1_Rd;
            // The same force is used as the demand on the web panel. ReadWebPanelShear and
            // ReadWebCompression only copy it.
            panelDemand = flangeDemand;
            resistanceLimits = NoColumn ? new List<double>() : active.F_CWC_Rd[fLc];
            // Without a column there is no web panel, so the shear limit is infinite and never
            // governs.
            shearLimit = NoColumn ? double.PositiveInfinity : active.F_CWS_Rd_ohne_beta[fLc];
        }

        /// <summary>Shear of the column web panel against its resistance.</summary>
        private void ReadWebPanelShear()
        {
            shearValue = panelDemand;
        }

        /// <summary>Compression into the column web against its resistance on the compression side.</summary>
        private void ReadWebCompression()
        {
            webValue = panelDemand;
            // The first column web resistance is the one on the compression side. An empty list,
            // as without a column, gives an infinite limit.
            webLimit = resistanceLimits.DefaultIfEmpty(double.PositiveInfinity).First();
        }

        /// <summary>Tension of the rows against the compression the flange can take.</summary>
        private void ReadRowTension()
        {
            // Compares the sum of all row tensions read by ReadLoadCaseResults with the
            // compression side's resistance from ReadCompressionResistances.
            bendingValue = tensionForces.Sum();
            bendingLimit = lowerCompression;
        }

        /// <summary>Reserve of the candidate in M-N and in the web panel for the load case.</summary>
        private void ReadReserves()
        {
            // A load factor minus one gives the reserve: 1.25 gives 0.25, and a factor below 1
            // gives a negative reserve. These factors exist only after CalcStiffnessResistance has
            // run.
            residualValue = fJoint.lambda_MN_con[fLc] - 1;
            panelValue = fJoint.lambda_wp[fLc] - 1;
        }

        #endregion

        #region the candidate joint

        private CCalc_EP_Advanced CreateJoint(List<int> aLcs)
        {
            // Stored at once so that the readers see this candidate even before RunCandidate.
            fJoint = new CCalc_EP_Advanced("EndPlateJointDesigner", beam_section.Name, new CMessages());
            return fJoint;
        }

        /// <summary>
        /// Feeds a candidate to its check and runs it, as the end-plate designer does; the load
        /// factors come from CalcStiffnessResistance.
        /// </summary>
        private void RunCandidate(CCalc_EP_Advanced aJoint, List<int> aLcs, int aLc, List<HelperElement> aRows, CBoltPattern aBolt, double aT_p, double aPlateLength, double aPlateTop, double aPlateWidth, double aF_y, double aF_u, double aEdge, double[] aGauges, int[] aBoltsPerRow, double aA_f, double aA_w,
            bool aStiffenerBottom, bool aStiffenerTop, bool aDiagonal, bool aDiagonalBothSides, RALDATIA.Eurocode.EN1993_1_1.ESteelgradeFromEC3 aGrade, bool aHaunchBottom, bool aHaunchTop, double aHaunchLength, double aHaunchDepth, double aHaunchWidth,
            bool aWebPlate, bool aWebPlateOpposite, double aT_wp, double aLastA_f, double aLastA_w)
        {
            // Stored again, so whichever joint is passed in becomes the one the readers use.
            fJoint = aJoint;
            // Unlike EndPlateDesigner.RunCandidate, this passes 0 for the second beam's position
            // and false for the other side's moment resistance.
            aJoint.SetGeneralData(column_section == null, 0, false, BeamBucklingLength, braced, is_Kb_div_Kc_greater_01, NationalAnnex, globalAnalysis, designMethod, interactionType, false);
            aJoint.SetBeam1(beam_section, null, null, beamAngle);
            if (column_section != null)
                aJoint.SetSupportMember(column_section, connectionFace, isTopOfColumn, columnLimit, false, double.NaN, double.NaN, null);
            // At least one bolt element is needed: Min on an empty array throws.
            double[] rows = aRows.OfType<CBoltRow.CHelperElement_Bolts>().Select(r => r.z).ToArray();
            CBoltPattern bolts = new CBoltPattern(aBolt.Name, aBolt.Description, aGauges, RowDistances(rows.ToList()), aBolt.d, aBolt.d_0, aBolt.A, aBolt.A_s, aBolt.k_b, aBolt.m_n, aBolt.h_w, aBolt.n_Washer,
                aBolt.s, aBolt.d_2, aBolt.IsShearPlaneInThread, aBolt.IsExposed, aBolt.BoltClass, aBolt.PreStressed, aBoltsPerRow);
            // e_bp is measured from the plate's top. For example, depth 0.4, top row at −0.15 and
            // plate top 0.08 give −0.15 + 0.2 + 0.08 = 0.13 m.
            aJoint.SetBoltPattern(bolts, rows.Min() + InclinedHeight / 2 + aPlateTop);
            CRect_Section plate = new CRect_Section(aT_p, aPlateLength, aF_y, aF_u, aGrade);
            // Each weld is at least as thick as the one from the last pass, so welds never shrink
            // from one pass to the next.
            CWeld flangeWeld = new CWeld(EWeldType.Fillet, Math.Max(aA_f, aLastA_f)), webWeld = new CWeld(EWeldType.Fillet, Math.Max(aA_w, aLastA_w));
            aJoint.SetPlateData(plate, aPlateWidth, -aPlateTop, null, true, true);
            aJoint.SetWelds(flangeWeld, webWeld, false, false);
            // Without a column the joint is a splice: the second beam gets the same plate and
            // welds.
            if (column_section == null)
            {
                aJoint.SetBeam2(beam_section_2, null, beamAngle2);
                aJoint.SetPlateEp2(plate, aPlateWidth, -aPlateTop);
                aJoint.SetBeam2Welds(flangeWeld, webWeld);
            }
            if (column_section != null && (aStiffenerTop || aStiffenerBottom || aDiagonal))
                aJoint.SetStiffeners(aStiffenerTop, aStiffenerBottom, aDiagonal, !aDiagonalBothSides, Math.Max(TopFlange, BottomFlange), (Math.Min(BeamWidth, ColumnWidth) - ColumnWeb) / 2,
                    aA_f, aA_w, 0, ColumnWebFy, ColumnWebFu, false);
            if (column_section != null && (aWebPlate || aWebPlateOpposite))
                aJoint.SetWebPlates(aWebPlateOpposite, aWebPlate, aT_wp, aA_w, EWebPlateStyle.HaunchUnilateral);
            // The last stiffener element in list order supplies the projected flange thickness of
            // the lower haunch, and the first one that of the upper haunch. Without a stiffener
            // element no haunch is set, even when one is requested.
            CBoltRow.CHelperElement_Stiffener flange = aRows.OfType<CBoltRow.CHelperElement_Stiffener>().LastOrDefault();
            if (aHaunchBottom && flange != null)
                aJoint.SetLowerHaunch1(aHaunchWidth, aHaunchLength, flange.t_proj, BeamWeb, aHaunchDepth, aA_f, aA_w, false);
            flange = aRows.OfType<CBoltRow.CHelperElement_Stiffener>().FirstOrDefault();
            if (aHaunchTop && flange != null)
                aJoint.SetUpperHaunch1(aHaunchWidth, aHaunchLength, flange.t_proj, BeamWeb, aHaunchDepth, aA_f, aA_w, false);
            foreach (int lc in aLcs)
            {
                CheckDataHolder.CheckData loads = loadsets[lc];
                aJoint.AddLoadCase(loads.Name, lc, loads.IsConstr, loads.N_b, loads.N_other, loads.V_b, loads.V_other, loads.M_b, loads.M_other, loads.N_c1, loads.M_c1, loads.V_c1);
            }
            // The order matters: design parameters first, then resistances, then
            // CalcStiffnessResistance, which yields the load factors that ReadReserves reads.
            aJoint.CalcDesignParameters();
            aJoint.CalcDesignResistances();
            aJoint.CalcStiffnessResistance();
        }

        #endregion

        private sealed partial class BoltCandidate
        {
            public bool IsUnderMinSpacing(double aDistance)
            {
                // p_2,min is derived from the hole diameter of the candidate's bolt pattern.
                return aDistance < EN1993_1_8.p_2_min(BoltPattern.d_0, null);
            }
        }

        private sealed partial class JointCandidate
        {
            /// <summary>The beam web cannot carry the load set's shear.</summary>
            public bool BeamWebFailsShear(CheckDataHolder.CheckData aLoads)
            {
                // Compares the shear magnitude, so either sign of V_b is checked against
                // ShearResistance.
                return Math.Abs(aLoads.V_b) > ShearResistance;
            }

            /// <summary>The bolts carry the shear of load case aLc beside their tension.</summary>
            public bool CarriesShear(int aLc)
            {
                // ResistanceByLoadCase is indexed by the load case number, as is the joint's
                // V_b_Ed. An exactly equal shear still counts as carried.
                return ResistanceByLoadCase[aLc] >= Math.Abs(Joint.V_b_Ed(aLc));
            }

            public bool FailsShear(int aLc)
            {
                return !CarriesShear(aLc);
            }
        }
    }
}
