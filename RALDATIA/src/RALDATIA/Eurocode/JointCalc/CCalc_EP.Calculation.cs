/*
 * Computes one load case of a bolted end-plate joint, either beam to column or a splice of two end
 * plates: resistances, stiffness and required weld throats. Compression resistances come first,
 * because the row tensions are later capped by the first compression value. The tension side
 * builds one T-stub per bolt row for each connected plate and finds each row's resistance from the
 * top down, with group, elastic-distribution and compression limits; these give the moment
 * resistance and the initial stiffness. Joint shear is the least of bolt shear, bearing, block
 * tearing, web and weld resistance. Per-load-case values go into entries keyed by aLc, while
 * per-row component arrays are rebuilt and describe only the latest call; a second instance
 * repeats the work with the moment reversed and its results are copied back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using RALDATIA.Library;
using RALDATIA.Library.Language;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Units;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Helper;

using RALDATIA.Eurocode.Components;

using App.JointChecks;

using EN1993_1_1 = RALDATIA.Eurocode.EN1993_1_1;
using EN1993_1_8 = RALDATIA.Eurocode.EN1993_1_8;
using static RALDATIA.Eurocode.EN1993_App;
using static RALDATIA.Eurocode.EN1993_1_8;

namespace RALDATIA.Eurocode.JointCalc
{
    public partial class CCalc_EP : CCalc_EPJoint
    {
        #region Overriden methods

        /// <summary>
        /// Runs the whole joint check for load case aLc: tension, compression and shear components,
        /// moment resistance, stiffness, weld checks and, unless this instance is itself the
        /// reversed run, a second calculation with the moment sign flipped. Results are stored per
        /// load case in dictionaries keyed by aLc, so repeated calls for other load cases add
        /// entries rather than overwrite them; per-row arrays are rebuilt on every call.
        /// </summary>
        protected override void DoCalculate(int aLc)
        {
            #region Design criteria

            // upper haunch of the 1st end plate is external
            isCheckedFlagA = ((e_pl + e1__EP1) + (Is_UpperHaunch__1 ? h__UpperHaunch__1 : 0)) < 0;

            // upper haunch of the 2nd end plate is external
            isCheckedFlagB = (e_pl__EP2 + e1__EP2 + ((Is_UpperHaunch__2) ? h__UpperHaunch__2 : 0)) < 0;

            #endregion

            #region Tension components

            // Edge distance per bolt row taken as the smaller of the two connected plates, so the
            // T-stub later uses the governing side. The array is sized from e2s__EP1 but filled
            // only up to P1SpacingCount, so e2s__EP1 must hold at least that many rows.
            double[] e2_min = new double[e2s__EP1.Length];
            if (JointConfig == EJointConfig2.BeCo)
            {
                // Beam-to-column joints take the column flange edge distance as the second value.
                // Every other configuration reads e2s__EP2, so that array must also hold at least
                // P1SpacingCount entries there. Example: 0.04 on the plate and 0.035 on the column
                // gives 0.035 for that row.
                for (int i = 0; i < P1SpacingCount; i++) e2_min[i] = Math.Min(e2s__EP1[i], e2s__COL[i]);
            }
            else
            {
                for (int i = 0; i < P1SpacingCount; i++) e2_min[i] = Math.Min(e2s__EP1[i], e2s__EP2[i]);
            }

            #region Column web in compression

            // Column web in compression exists only for beam-to-column joints; one component is
            // built per entry of CompressionComponents__1, in the same order, so index i here
            // matches index i in the compression loop further down.
            if (JointConfig == EJointConfig2.BeCo)
            {
                // The three lists for this load case are replaced rather than appended to. A
                // repeated call for the same aLc therefore discards the earlier components, and
                // the list indices stay aligned with CompressionComponents__1.
                F_CWC_Rd[aLc] = new List<double>();
                k_2[aLc] = new List<double>();
                ColumnWebInCompression[aLc] = new List<CColumnWebInCompression_Cpnt>();

                // Index i ties CompressionComponents__1 to ColumnWebInCompression[aLc],
                // F_CWC_Rd[aLc] and k_2[aLc]. The compression minimum further down reads
                // ColumnWebInCompression[aLc][i] with the same i, so the order of both lists must
                // match.
                for (int i = 0; i < CompressionComponents__1.Count; i++)
                {
                    CColumnWebInCompression_Cpnt ColumnWebInCompression_i;
                    // The branch is chosen by which of the four components this is (their names
                    // are hidden texts); any other component throws, so a new compression
                    // component type must add its own branch here.
                    if (CompressionComponents__1[i] == HaunchFlangeInCompression__1_upper)  // upper haunch
                    {
                        // Each branch builds its own component. Only the loaded length h, the
                        // length l_eff and the stiffener flag differ between the branches; the
                        // safety factors, loading and Calculate call after the if-chain are shared
                        // by all of them.
                        ColumnWebInCompression_i = new CColumnWebInCompression_Cpnt(StringResources.GetString(83540), "", fLog);
                        // Load spread into the end plate beyond the haunch flange is capped by the
                        // plate overhang |e_pl + h| and by the 45° spread through weld and plate
                        // (√2·a + t_pl). Example: a = 5 mm, t_pl = 20 mm gives 27.1 mm unless the
                        // overhang is smaller.
                        double No_e_bp = Math.Min(Math.Abs(e_pl + h__UpperHaunch__1), Math.Sqrt(2) * a_f_UpperHaunch__1 + t_pl);
                        // The loaded length adds the capped spread beyond the flange, the
                        // projected haunch flange thickness and the full spread on the inner side.
                        // Example: No_e_bp = 0.0271, t_f = 0.015, a = 0.005 and t_pl = 0.02 give
                        // 0.0271 + 0.015 + 0.00707 + 0.02 ≈ 0.0692.
                        double h = No_e_bp + t_f__UpperHaunch1_proj + Math.Sqrt(2) * a_f_UpperHaunch__1 + t_pl;
                        // l_eff is the distance from the column top to the beam top, less the
                        // haunch height and the spread. It reaches SetData_Column_IH together with
                        // a column-end flag that is true only in the reversed run of a joint at
                        // the column top.
                        double l_eff = delta_ColTop_Beam1Top - h__UpperHaunch__1 - No_e_bp;

                        ColumnWebInCompression_i.SetData_Beam_IH(b__LowerHaunch__1, t_f__LowerHaunch__1, f_y_f_b);
                        ColumnWebInCompression_i.SetData_General(h, GetBeta(aLc), false, false, betaIsAssumedAs1(aLc));
                        ColumnWebInCompression_i.SetData_Column_IH(SuppMember_Section_IH, IsTopOfColumn && isReverse, l_eff);
                        ColumnWebInCompression_i.SetData_Stiffener(IsTopStiff, t_st, b_st, e_st, f_y_st, a_w_st, double.NaN, double.NaN);
                        ColumnWebInCompression_i.SetData_WebPlates(IsLeftWebPlate, IsRightWebPlate, t_wp, a_w_wp, WebPlateStyle);
                    }
                    else if (CompressionComponents__1[i] == HaunchFlangeInCompression__1_lower)  // lower haunch
                    {
                        ColumnWebInCompression_i = new CColumnWebInCompression_Cpnt(StringResources.GetString(83540), "", fLog);
                        // Same cap as for the upper haunch, measured downward: the plate length
                        // below the beam (e_pl + h_pl) minus beam and haunch depth, so a plate
                        // ending flush with the haunch flange gives No_e_bp = 0.
                        double No_e_bp = Math.Min(e_pl + h_pl, Math.Sqrt(2) * a_f_LowerHaunch__1 + t_pl + h_b_proj + h__LowerHaunch__1) - h_b_proj - h__LowerHaunch__1;
                        // Trace: with e_pl + h_pl = 0.61, h_b_proj = 0.4, haunch depth 0.2 and a
                        // full spread of 0.0271, the minimum is min(0.61, 0.6271) = 0.61, so
                        // No_e_bp = 0.61 − 0.6 = 0.01 and h = 0.01 + t_f + √2·a + t_pl.
                        double h = No_e_bp + t_f__LowerHaunch1_proj + Math.Sqrt(2) * a_f_LowerHaunch__1 + t_pl;
                        double l_eff = delta_ColTop_Beam1Top - h__LowerHaunch__1 - No_e_bp;

                        ColumnWebInCompression_i.SetData_Beam_IH(b__LowerHaunch__1, t_f__LowerHaunch__1, f_y_f_b);
                        ColumnWebInCompression_i.SetData_General(h, GetBeta(aLc), false, false, betaIsAssumedAs1(aLc));
                        ColumnWebInCompression_i.SetData_Column_IH(SuppMember_Section_IH, IsTopOfColumn && isReverse, l_eff);
                        // The lower-haunch component and the lower beam flange both draw on the
                        // bottom stiffener; the lower beam flange counts it only when there is no
                        // lower haunch.
                        ColumnWebInCompression_i.SetData_Stiffener(IsBottomStiff, t_st, b_st, e_st, f_y_st, a_w_st, double.NaN, double.NaN);
                        ColumnWebInCompression_i.SetData_WebPlates(IsLeftWebPlate, IsRightWebPlate, t_wp, a_w_wp, WebPlateStyle);
                    }
                    else if (CompressionComponents__1[i] == BeamFlangeAndWebInCompression__1_upper)  // upper beam flange
                    {
                        ColumnWebInCompression_i = new CColumnWebInCompression_Cpnt(StringResources.GetString(83540), "", fLog);
                        // Without an upper haunch, the spread above the beam flange is capped by
                        // |e_pl|, the plate overhang above the beam. Example: e_pl = −0.01 with a
                        // full spread of 0.0271 gives No_e_bp = 0.01.
                        double No_e_bp;
                        // With an upper haunch the beam flange sits inside the plate, so the full
                        // 45° spread is available and no overhang limit applies.
                        if (Is_UpperHaunch__1)
                            No_e_bp = Math.Sqrt(2) * a_f + t_pl;
                        else
                            No_e_bp = Math.Min(Math.Abs(e_pl), Math.Sqrt(2) * a_f + t_pl);
                        double h = No_e_bp + t_fo_b_proj + Math.Sqrt(2) * a_f + t_pl;
                        double l_eff = delta_ColTop_Beam1Top - No_e_bp;

                        ColumnWebInCompression_i.SetData_Beam_IH(b__LowerHaunch__1, t_f__LowerHaunch__1, f_y_f_b);
                        ColumnWebInCompression_i.SetData_General(h, GetBeta(aLc), false, false, betaIsAssumedAs1(aLc));
                        ColumnWebInCompression_i.SetData_Column_IH(SuppMember_Section_IH, IsTopOfColumn && isReverse, l_eff);
                        // The top stiffener is counted for the beam flange only when no haunch
                        // takes that position; the haunch flange branch uses the stiffener
                        // instead.
                        ColumnWebInCompression_i.SetData_Stiffener(IsTopStiff && !Is_UpperHaunch__1, t_st, b_st, e_st, f_y_st, a_w_st, double.NaN, double.NaN);
                        ColumnWebInCompression_i.SetData_WebPlates(IsLeftWebPlate, IsRightWebPlate, t_wp, a_w_wp, WebPlateStyle);
                    }
                    else if (CompressionComponents__1[i] == BeamFlangeAndWebInCompression__1_lower)  // lower beam flange
                    {
                        ColumnWebInCompression_i = new CColumnWebInCompression_Cpnt(StringResources.GetString(83540), "", fLog);
                        double No_e_bp;
                        if (Is_LowerHaunch__1)
                            No_e_bp = Math.Sqrt(2) * a_f + t_pl;
                        else
                            No_e_bp = Math.Min(e_pl + h_pl, Math.Sqrt(2) * a_f + t_pl + h_b_proj) - h_b_proj;
                        // Without a lower haunch, the spread below the bottom flange is the part
                        // of the plate reaching past the beam depth, at most the full spread.
                        // Example: e_pl + h_pl = 0.42, h_b_proj = 0.4 and a spread of 0.0271 give
                        // min(0.42, 0.4271) − 0.4 = 0.02.
                        double h = No_e_bp + t_fo_b_proj + Math.Sqrt(2) * a_f + t_pl;
                        double l_eff = delta_ColTop_Beam1Top - No_e_bp;

                        ColumnWebInCompression_i.SetData_Beam_IH(b__LowerHaunch__1, t_f__LowerHaunch__1, f_y_f_b);
                        ColumnWebInCompression_i.SetData_General(h, GetBeta(aLc), false, false, betaIsAssumedAs1(aLc));
                        ColumnWebInCompression_i.SetData_Column_IH(SuppMember_Section_IH, IsTopOfColumn && isReverse, l_eff);
                        ColumnWebInCompression_i.SetData_Stiffener(IsBottomStiff && !Is_LowerHaunch__1, t_st, b_st, e_st, f_y_st, a_w_st, double.NaN, double.NaN);
                        ColumnWebInCompression_i.SetData_WebPlates(IsLeftWebPlate, IsRightWebPlate, t_wp, a_w_wp, WebPlateStyle);
                    }
                    else
                    {
                        throw new Exception("Element not recognized while assembling a joint configuration in F_CWC_Rd.");
                    }

                    // Loading is the web area required by the column forces of this load case, so
                    // the result differs between load cases even for identical geometry.
                    ColumnWebInCompression_i.SetData_SafetyFactors(gamma_M0, gamma_M1, double.NaN, double.NaN);
                    ColumnWebInCompression_i.SetLoading(GetA_tw_req(M_c1_Ed(aLc), N_c1_Ed(aLc), SuppMember_Section_IH), double.NaN);

                    // Calculate must follow every SetData call and SetLoading, because
                    // F_CWC_Rd_constr and StiffnessK2 are read from the component right after it.
                    ColumnWebInCompression_i.Calculate();
                    ColumnWebInCompression[aLc].Add(ColumnWebInCompression_i);

                    // F_CWC_Rd and k_2 are appended in the same order as ColumnWebInCompression;
                    // the stiffness later reads only entry 0.
                    F_CWC_Rd[aLc].Add(ColumnWebInCompression_i.F_CWC_Rd_constr);
                    k_2[aLc].Add(ColumnWebInCompression_i.StiffnessK2);
                }
            }

            #endregion

            // Flange resistances are copied only when the component exists; otherwise the fields
            // keep whatever value they had, which the compression minimum below may still read.
            if (Is_LowerHaunch__1) F_HFC1_Rd = HaunchFlangeInCompression__1_lower.F_Rd;
            if (BeamFlangeAndWebInCompression__1_lower != null) F_BFC1_Rd = BeamFlangeAndWebInCompression__1_lower.DesignResistance;
            if (Is_UpperHaunch__1) F_HFC1_Rd_upper = HaunchFlangeInCompression__1_upper.F_Rd;
            if (BeamFlangeAndWebInCompression__1_upper != null) F_BFC1_Rd_upper = BeamFlangeAndWebInCompression__1_upper.DesignResistance;
            // Second-beam flange resistances are copied only for splices. In beam-to-column joints
            // these fields are not touched here.
            if (JointConfig == EJointConfig2.Sp)
            {
                if (Is_LowerHaunch__2) F_HFC2_Rd = HaunchFlangeInCompression__2_lower.F_Rd;
                if (BeamFlangeAndWebInCompression__2_lower != null) F_BFC2_Rd = BeamFlangeAndWebInCompression__2_lower.DesignResistance;
            }

            // Beam web in compression
            if (Is_LowerHaunch__1)
            {
                // The column-web component is reused for the beam web. The beam section takes the
                // column role, β is 1 without the β-assumption flag, and the beam-flange inputs
                // are NaN.
                BeamWebInCompression__1_lower = new CColumnWebInCompression_Cpnt("BeamWebInCompression_1_lower", "", fLog);

                // Equivalent angle of the haunch flange measured from the horizontal, including
                // the beam slope. The flange thickness divided by the sine of the angle between
                // haunch flange and beam gives the loaded length on the beam web. Example: with a
                // level beam and h = L the angle is 45°, so the length is t_f·√2.
                double beta_eq = Math.Atan2(h__LowerHaunch__1 + L__LowerHaunch__1 * Math.Sin(Beam_Inclination), L__LowerHaunch__1 * Math.Cos(Beam_Inclination));
                value52 = (t_f__LowerHaunch__1) / Math.Sin((beta_eq - Beam_Inclination));
                BeamWebInCompression__1_lower.SetData_General(value52, 1d, false, false, false);
                BeamWebInCompression__1_lower.SetData_Beam_IH(double.NaN, double.NaN, double.NaN);
                BeamWebInCompression__1_lower.SetData_Column_IH(Beam_Section_IH, false, double.NaN);
                // The stiffener under the haunch flange takes the haunch flange thickness and an
                // outstand of half the narrower flange width less the beam web. Example: b_haunch
                // = 0.2, b_b = 0.18 and t_w_b = 0.01 give (0.18 − 0.01)/2 = 0.085.
                BeamWebInCompression__1_lower.SetData_Stiffener(IsLowerBeamStiffener__1, t_f__LowerHaunch__1, (Math.Min(b__LowerHaunch__1, b_b) - t_w_b) / 2, r_b, f_y_f_b, double.NaN, f_u_f_b, EN1993_1_8.beta_w(Beam_Section.Steelgrade, fNA));
                BeamWebInCompression__1_lower.SetData_SafetyFactors(gamma_M0, gamma_M1, double.NaN, gamma_M2);
                // The beam web demand comes from the beam's own moment and axial force for this
                // load case, through the same required-web-area helper used for the column.
                BeamWebInCompression__1_lower.SetLoading(GetA_tw_req(M_b_Ed(aLc), N_b_Ed(aLc), Beam_Section_IH), double.NaN);

                BeamWebInCompression__1_lower.Calculate();
                // The web resistance acts across the haunch, so it is converted to a force along
                // the haunch flange by L/h. Example: L = 2h doubles the value.
                F_BWC1_Rd = BeamWebInCompression__1_lower.F_CWC_Rd_constr * L__LowerHaunch__1 / h__LowerHaunch__1;

                // design the stiffener before finding the minimum resistance, so that the changes (if any)
                // in lying lengths will be taken into account in the further calculations
                double lateral_load_BW = HaunchFlangeInCompression__1_lower.F_Rd * h__LowerHaunch__1 / L__LowerHaunch__1;
                // Lateral load on the beam web is the haunch-flange force times h/L, the inverse
                // of the conversion above.
                BeamWebInCompression__1_lower.DesignStiffener(lateral_load_BW);
            }
            if (Is_UpperHaunch__1)
            {
                // value52 is written by both haunch branches of beam 1. With an upper and a lower
                // haunch it therefore keeps the upper haunch's loaded length once this block ends.
                BeamWebInCompression__1_upper = new CColumnWebInCompression_Cpnt("BeamWebInCompression_1_upper", "", fLog);

                double beta_eq = Math.Atan2(h__UpperHaunch__1 + L__UpperHaunch__1 * Math.Sin(Beam_Inclination), L__UpperHaunch__1 * Math.Cos(Beam_Inclination));
                value52 = (t_f__UpperHaunch__1) / Math.Sin((beta_eq - Beam_Inclination));
                BeamWebInCompression__1_upper.SetData_General(value52, 1d, false, false, false);
                BeamWebInCompression__1_upper.SetData_Beam_IH(double.NaN, double.NaN, double.NaN);
                BeamWebInCompression__1_upper.SetData_Column_IH(Beam_Section_IH, false, double.NaN);
                BeamWebInCompression__1_upper.SetData_Stiffener(IsUpperBeamStiffener__1, t_f__UpperHaunch__1, (Math.Min(b__UpperHaunch__1, b_b) - t_w_b) / 2, r_b, f_y_f_b, double.NaN, f_u_f_b, EN1993_1_8.beta_w(Beam_Section.Steelgrade, fNA));
                BeamWebInCompression__1_upper.SetData_SafetyFactors(gamma_M0, gamma_M1, double.NaN, gamma_M2);
                BeamWebInCompression__1_upper.SetLoading(GetA_tw_req(M_b_Ed(aLc), N_b_Ed(aLc), Beam_Section_IH), double.NaN);

                BeamWebInCompression__1_upper.Calculate();
                // Example: a web resistance of 400 with L = 0.6 and h = 0.3 becomes 800 along the
                // haunch flange.
                F_BWC1_Rd_upper = BeamWebInCompression__1_upper.F_CWC_Rd_constr * L__UpperHaunch__1 / h__UpperHaunch__1;

                // design the stiffener before finding the minimum resistance, so that the changes (if any)
                // in lying lengths will be taken into account in the further calculations
                double lateral_load_BW = HaunchFlangeInCompression__1_upper.F_Rd * h__UpperHaunch__1 / L__UpperHaunch__1;
                BeamWebInCompression__1_upper.DesignStiffener(lateral_load_BW);
            }

            // The second-beam haunches exist only in double-sided (splice) configurations.
            if (!(IsBeCo))
            {
                if (Is_LowerHaunch__2)
                {
                    // Beam 2 repeats the beam 1 steps with its own section, inclination, stiffener
                    // flags and material, and shares value53 between its two haunches in the same
                    // way that value52 is shared on beam 1.
                    BeamWebInCompression__2_lower = new CColumnWebInCompression_Cpnt("BeamWebInCompression_2_lower", "", fLog);

                    double beta_eq = Math.Atan2(h__LowerHaunch__2 + L__LowerHaunch__2 * Math.Sin(Beam_Inclination__beam2), L__LowerHaunch__2 * Math.Cos(Beam_Inclination__beam2));
                    value53 = (t_f__LowerHaunch__2) / Math.Sin((beta_eq - Beam_Inclination__beam2));
                    BeamWebInCompression__2_lower.SetData_General(value53, 1d, false, false, false);
                    BeamWebInCompression__2_lower.SetData_Beam_IH(double.NaN, double.NaN, double.NaN);
                    BeamWebInCompression__2_lower.SetData_Column_IH(Beam_Section_IH__beam2, false, double.NaN);
                    BeamWebInCompression__2_lower.SetData_Stiffener(IsLowerBeamStiffener__2, t_f__LowerHaunch__2, (Math.Min(b__LowerHaunch__2, b_b__beam2) - t_w_b__beam2) / 2, r_b__beam2, f_y_f_b__beam2, double.NaN, f_u_f_b__beam2, EN1993_1_8.beta_w(Beam_Section__beam2.Steelgrade, fNA));
                    BeamWebInCompression__2_lower.SetData_SafetyFactors(gamma_M0, gamma_M1, double.NaN, gamma_M2);
                    // The web demand of beam 2 comes from the other-side moment and axial force of
                    // this load case.
                    BeamWebInCompression__2_lower.SetLoading(GetA_tw_req(M_other_Ed(aLc), N_b_other_Ed(aLc), Beam_Section_IH__beam2), double.NaN);

                    BeamWebInCompression__2_lower.Calculate();
                    F_BWC2_Rd = BeamWebInCompression__2_lower.F_CWC_Rd_constr * L__LowerHaunch__2 / h__LowerHaunch__2;

                    // design the stiffener before finding the minimum resistance, so that the changes (if any)
                    // in lying lengths will be taken into account in the further calculations
                    double haunch_web_load = HaunchFlangeInCompression__2_lower.F_Rd * h__LowerHaunch__2 / L__LowerHaunch__2;
                    BeamWebInCompression__2_lower.DesignStiffener(haunch_web_load);
                }
                if (Is_UpperHaunch__2)
                {
                    BeamWebInCompression__2_upper = new CColumnWebInCompression_Cpnt("BeamWebInCompression_2_upper", "", fLog);

                    double beta_eq = Math.Atan2(h__UpperHaunch__2 + L__UpperHaunch__2 * Math.Sin(Beam_Inclination__beam2), L__UpperHaunch__2 * Math.Cos(Beam_Inclination__beam2));
                    value53 = (t_f__UpperHaunch__2) / Math.Sin((beta_eq - Beam_Inclination__beam2));
                    BeamWebInCompression__2_upper.SetData_General(value53, 1d, false, false, false);
                    BeamWebInCompression__2_upper.SetData_Beam_IH(double.NaN, double.NaN, double.NaN);
                    BeamWebInCompression__2_upper.SetData_Column_IH(Beam_Section_IH__beam2, false, double.NaN);
                    BeamWebInCompression__2_upper.SetData_Stiffener(IsUpperBeamStiffener__2, t_f__UpperHaunch__2, (Math.Min(b__UpperHaunch__2, b_b__beam2) - t_w_b__beam2) / 2, r_b__beam2, f_y_f_b__beam2, double.NaN, f_u_f_b__beam2, EN1993_1_8.beta_w(Beam_Section__beam2.Steelgrade, fNA));
                    BeamWebInCompression__2_upper.SetData_SafetyFactors(gamma_M0, gamma_M1, double.NaN, gamma_M2);
                    BeamWebInCompression__2_upper.SetLoading(GetA_tw_req(M_other_Ed(aLc), N_b_other_Ed(aLc), Beam_Section_IH__beam2), double.NaN);

                    BeamWebInCompression__2_upper.Calculate();
                    F_BWC2_Rd_upper = BeamWebInCompression__2_upper.F_CWC_Rd_constr * L__UpperHaunch__2 / h__UpperHaunch__2;

                    // design the stiffener before finding the minimum resistance, so that the changes (if any)
                    // in lying lengths will be taken into account in the further calculations
                    double haunch_web_load = HaunchFlangeInCompression__2_upper.F_Rd * h__UpperHaunch__2 / L__UpperHaunch__2;
                    BeamWebInCompression__2_upper.DesignStiffener(haunch_web_load);
                }
            }

            // Bolt elongation length
            value2 = EN1993_1_8.L_b_Bolt(((JointConfig == EJointConfig2.BeCo) ? t_f_c : t_pl__EP2) + t_pl, k_b, m_n, h_w, n_Washer);
            // A new result container is created on each call; the bolt tension resistance logs
            // into it.
            resultUpper = new CCalcRess(fLog, fMessages);
            // F_t_Rd_Bolt is the tension resistance of a single bolt, from bolt class, stress area
            // and γ_M2; resultUpper receives its log entries. The per-row T-stubs below use F_t_Rd
            // from each row's own bolt component instead.
            F_t_Rd_Bolt = EN1993_1_8.F_t_Rd(BoltPattern.BoltClass, A_s, gamma_M2, resultUpper);

            // Bolt in tension
            boltsInTension = new CBoltsInTension_Cpnt[P1SpacingCount];
            // k_10_BT holds one bolt stiffness factor per row and is rebuilt on every call, so
            // only the latest load case's values survive. The stiffness sum below reads it in the
            // same call.
            k_10_BT = new double[P1SpacingCount];
            for (int i = 0; i < P1SpacingCount; i++)
            {
                // Each row component gets that row's bolt count n2i[i] and the common elongation
                // length value2, so rows with two and four bolts differ in both resistance and
                // stiffness.
                CBoltsInTension_Cpnt boltsInTension_i = new CBoltsInTension_Cpnt(StringResources.GetString(83872), "", fLog);
                boltsInTension_i.SetData_General(BoltPattern.BoltClass, A_s, value2, gamma_M2, BoltPattern.n2i[i]);
                boltsInTension_i.Calculate();
                // An outer bolt row of four bolts that has bolts on both end plates and no gusset
                // on either side gets its stiffness factor divided by 0.9. That holds only for the
                // first or last row, only outside beam-to-column joints, and only when the first
                // or last helper element on both beam sides is a bolt element.
                if (i == 0 && BoltPattern.n2i[i] == 4 && BeamSideElements1.First() is EN1993_App.CBoltRow.CHelperElement_Bolts && !IsBeCo && BeamSideElements2.First() is EN1993_App.CBoltRow.CHelperElement_Bolts && !Is_UpperGusset__1 && !Is_UpperGusset__2 ||
                    i == P1SpacingCount - 1 && BoltPattern.n2i[i] == 4 && BeamSideElements1.Last() is EN1993_App.CBoltRow.CHelperElement_Bolts && !IsBeCo && BeamSideElements2.Last() is EN1993_App.CBoltRow.CHelperElement_Bolts && !Is_LowerGusset__1 && !Is_LowerGusset__2)
                {
                    // The last matching outer row overwrites k_10_4Bolt_ext, so when both outer
                    // rows qualify the value comes from the bottom row.
                    k_10_BT[i] = boltsInTension_i.BoltStiffnessFactor / 0.9;
                    k_10_4Bolt_ext = k_10_BT[i];
                }
                else
                {
                    k_10_BT[i] = boltsInTension_i.BoltStiffnessFactor;
                    // k_10_2Bolt and k_10_4Bolt hold the stiffness of the last row of each bolt
                    // count; they are not per-row values.
                    if (BoltPattern.n2i[i] == 2) k_10_2Bolt = k_10_BT[i];
                    else k_10_4Bolt = k_10_BT[i];
                }
                boltsInTension[i] = boltsInTension_i;
            }

            #region End plate in bending

            // The geometry of beam 1, its welds and both haunch or gusset options feed one helper
            // list. boltRows1, built from it below, is also read later for the ductility
            // multiplier, the bearing end distance and the block tearing condition.
            List<EN1993_App.CBoltRow.CHelperElement> helperElements1 = EN1993_App.CBoltRow.CHelperElement.GetHelperElements_BeamSide(BoltGauge, b_pl, P1SpacingCount,
                h_z__EP1, h_b_proj, b_b, t_fo_b, t_fo_b_proj, t_fu_b, t_fu_b_proj,
                t_w_b, r_b, a_f, a_w,
                Is_LowerHaunch__1, Is_LowerGusset__1, h__LowerHaunch__1, b__LowerHaunch__1,
                t_f__LowerHaunch__1, t_f__LowerHaunch1_proj, t_w__LowerHaunch__1, a_f_LowerHaunch__1, a_w_LowerHaunch__1,
                Is_UpperHaunch__1, Is_UpperGusset__1, h__UpperHaunch__1, b__UpperHaunch__1,
                t_f__UpperHaunch__1, t_f__UpperHaunch1_proj, t_w__UpperHaunch__1, a_f_UpperHaunch__1, a_w_UpperHaunch__1, false, false);

            // Bolt rows of end plate 1 are derived from the sorted helper elements (flanges,
            // haunches, bolts), which decides whether each row is external, internal or next to a
            // gusset.
            EN1993_App.CBoltRow[] boltRows1 = EN1993_App.CBoltRow.Get_BoltRowsFromHelperElements(helperElements1, p1, p2s, e1__EP1, e1n__EP1, e2s__EP1, BoltGauge,
                true, Is_UpperGusset__1, Is_LowerGusset__1, use_e_stern);

            double[] m_x__EP1, n_x__EP1, w_zero__EP1, m_xg__EP1, n_xg__EP1;
            List<double>[] e_y__EP1, s_y__EP1;
            // Calculate_Leffs returns per-row distances m and n, w_zero, the lists e_y and s_y,
            // and the gusset variants m_xg and n_xg. The number of entries in e_y__EP1[i] sets how
            // far back the row's group reaches in the calls below.
            EN1993_App.Calculate_Leffs(boltRows1, out m_x__EP1, out n_x__EP1, out w_zero__EP1, out e_y__EP1, out s_y__EP1, out m_xg__EP1, out n_xg__EP1);
            // These arrays are replaced on every call, unlike the entries keyed by aLc. After
            // several load cases they describe only the last one; the row loop, weld demand and
            // batch output read them within the same call.
            platesInBendingB = new CPlateInBending_Cpnt[P1SpacingCount];
            EndPlate1Bending_Group = new List<CPlateInBending_Cpnt>[P1SpacingCount];
            F_EPB1_Rd = new double[P1SpacingCount];
            k_5_EPB1 = new double[P1SpacingCount];
            F_BWT1_Rd = new double[P1SpacingCount];
            F_BWT1_Group_Rd = new List<double>[P1SpacingCount];
            double[] l_eff_bwt1 = new double[P1SpacingCount];
            for (int i = 0; i < P1SpacingCount; i++)
            {
                CBoltRow bp = boltRows1[i];
                // Rows outside the beam flange without a gusset use their own edge distance; all
                // other rows use the governing plate edge distance from e2_min.
                double _e_x = (bp.IsExternal && !bp.IsWithGusset)
                    ? bp.e_x
                    : e2_min[i];

                // The group argument runs from row i back by the number of e_y entries. Example: i
                // = 3 with two entries gives GetBoltRowGroup(3, 1). The T-stub for the row alone
                // goes to platesInBendingB[i] and the group T-stubs to EndPlate1Bending_Group[i].
                EN1993_App.CreateTStub_PlateBending(
                    m_x__EP1[i],
                    n_x__EP1[i],
                    w_zero__EP1[i],
                    e_y__EP1[i],
                    s_y__EP1[i],
                    bp,
                    _e_x,
                    t_pl,
                    f_y_pl,
                    A_s,
                    BoltPattern.d_w,
                    boltsInTension[i].F_t_Rd,
                    value2,
                    gamma_M0,
                    alternativeMethod,
                    out platesInBendingB[i],
                    out EndPlate1Bending_Group[i], false,
                    BoltPattern.GetBoltRowGroup(i, i - e_y__EP1[i].Count));

                // F_EPB1_Rd and k_5_EPB1 start from the plain T-stub and may be replaced by the
                // gusset T-stub below. The stiffness sum reads platesInBendingB[i].k_4_or_5, which
                // follows the same replacement.
                F_EPB1_Rd[i] = platesInBendingB[i].F_PlB_Rd;
                k_5_EPB1[i] = platesInBendingB[i].k_4_or_5;

                // Rows next to a gusset are also checked as a stiffened T-stub with the gusset
                // geometry. The smaller of the two resistances governs, together with its
                // stiffness and mode.
                if (boltRows1[i].IsWithGusset)
                {
                    CPlateInBending_Cpnt EPB1;
                    List<CPlateInBending_Cpnt> EPB1_Group;
                    // The gusset T-stub uses m_xg and n_xg, the row's own e_x rather than e2_min,
                    // and true where the plain call passes false. Its group list is not kept; the
                    // plain group list stays in EndPlate1Bending_Group[i].
                    EN1993_App.CreateTStub_PlateBending(
                        m_xg__EP1[i],
                        n_xg__EP1[i],
                        w_zero__EP1[i],
                        e_y__EP1[i],
                        s_y__EP1[i],
                        boltRows1[i],
                        boltRows1[i].e_x,
                        t_pl,
                        f_y_pl,
                        A_s,
                        BoltPattern.d_w,
                        boltsInTension[i].F_t_Rd,
                        value2,
                        gamma_M0,
                        alternativeMethod,
                        out EPB1,
                        out EPB1_Group, true,
                        BoltPattern.GetBoltRowGroup(i, i - e_y__EP1[i].Count));

                    if (EPB1.F_PlB_Rd < F_EPB1_Rd[i])
                    {
                        F_EPB1_Rd[i] = EPB1.F_PlB_Rd;
                        k_5_EPB1[i] = EPB1.k_4_or_5;
                        platesInBendingB[i] = EPB1;
                    }
                }

                // Beam web in tension
                double w_eff_int = platesInBendingB[i].Mode == 1 ? m_x__EP1[i] : n_x__EP1[i]; // same as in EPB (effective width for bolt row i)

                // Because platesInBendingB[i] may now be the gusset T-stub, its mode decides the
                // width: Mode 1 takes m_x__EP1[i], any other mode n_x__EP1[i]. F_BWT1_Group_Rd[i]
                // is later read with the same index as EndPlate1Bending_Group[i], so it must hold
                // at least as many entries.
                EN1993_App.CreateTStub_BeamWebInTension(
                    w_eff_int,
                    e_y__EP1[i],
                    h_b_proj,
                    t_w_b,
                    f_y_w_b,
                    Is_LowerHaunch__1,
                    h__LowerHaunch__1,
                    t_w__LowerHaunch__1,
                    Is_UpperHaunch__1,
                    h__UpperHaunch__1,
                    t_w__UpperHaunch__1,
                    gamma_M0,
                    h_z__EP1[i],
                    out F_BWT1_Rd[i],
                    out F_BWT1_Group_Rd[i],
                    out l_eff_bwt1[i], false);
            }

            #endregion

            #region End plate in bending - opposite side

            List<EN1993_App.CBoltRow.CHelperElement> helperElements2 = null;
            // Filled with null rows unless this is a splice, so code using boltRows2 outside this
            // branch must check the configuration first.
            EN1993_App.CBoltRow[] boltRows2 = new EN1993_App.CBoltRow[P1SpacingCount];
            double[] m_x__EP2 = null;
            double[] n_x__EP2 = null;
            double[] w_zero__EP2 = null;
            List<double>[] e_y__EP2 = null;
            List<double>[] s_y__EP2 = null;
            // Only splices get the second end plate. Otherwise the local arrays stay null and the
            // plate-2 fields are not rebuilt; the row loop reads them only when JointConfig is Sp.
            if (JointConfig == EJointConfig2.Sp)
            {
                helperElements2 = EN1993_App.CBoltRow.CHelperElement.GetHelperElements_BeamSide(BoltGauge, b_pl__EP2, P1SpacingCount,
                    h_z__EP2, h_b_proj__beam2, b_b__beam2, t_fo_b__beam2, t_fo_b_proj__beam2, t_fu_b__beam2, t_fu_b_proj__beam2,
                    t_w_b__beam2, r_b__beam2, a_f__beam2, a_w__beam2,
                    Is_LowerHaunch__2, Is_LowerGusset__2, h__LowerHaunch__2, b__LowerHaunch__2,
                    t_f__LowerHaunch__2, t_f__LowerHaunch2_proj, t_w__LowerHaunch__2, a_f_LowerHaunch__2, a_w_LowerHaunch__2,
                    Is_UpperHaunch__2, Is_UpperGusset__2, h__UpperHaunch__2, b__UpperHaunch__2,
                    t_f__UpperHaunch__2, t_f__UpperHaunch2_proj, t_w__UpperHaunch__2, a_f_UpperHaunch__2, a_w_UpperHaunch__2, false, false);

                boltRows2 = EN1993_App.CBoltRow.Get_BoltRowsFromHelperElements(helperElements2, p1, p2s, e1__EP2, e1n__EP2, e2s__EP2, BoltGauge,
                    true, Is_UpperGusset__2, Is_LowerGusset__2, use_e_stern);

                double[] m_xg__EP2, n_xg__EP2;
                EN1993_App.Calculate_Leffs(boltRows2, out m_x__EP2, out n_x__EP2, out w_zero__EP2, out e_y__EP2, out s_y__EP2, out m_xg__EP2, out n_xg__EP2);
                // Plate 2 arrays are rebuilt on each call, just like those of plate 1, and hold
                // only the latest load case.
                platesInBendingC = new CPlateInBending_Cpnt[P1SpacingCount];
                EndPlate2Bending_Group = new List<CPlateInBending_Cpnt>[P1SpacingCount];
                F_EPB2_Rd = new double[P1SpacingCount];
                k_5_EPB2 = new double[P1SpacingCount];
                F_BWT2_Rd = new double[P1SpacingCount];
                F_BWT2_Group_Rd = new List<double>[P1SpacingCount];
                double[] l_eff_bwt2 = new double[P1SpacingCount];
                for (int i = 0; i < P1SpacingCount; i++)
                {
                    // Rows of end plate 2 use the same edge rule and the same e2_min as plate 1,
                    // which in a splice is the smaller of the two plates' values. Bolt tension,
                    // elongation length and A_s are shared with plate 1 because the same bolts
                    // pass through both plates.
                    CBoltRow bp_temp = boltRows2[i];
                    double _e_x_temp = (bp_temp.IsExternal && !bp_temp.IsWithGusset)
                        ? bp_temp.e_x
                        : e2_min[i];

                    EN1993_App.CreateTStub_PlateBending(
                        m_x__EP2[i],
                        n_x__EP2[i],
                        w_zero__EP2[i],
                        e_y__EP2[i],
                        s_y__EP2[i],
                        bp_temp,
                        _e_x_temp,
                        t_pl__EP2,
                        f_y_pl__EP2,
                        A_s,
                        BoltPattern.d_w,
                        boltsInTension[i].F_t_Rd,
                        value2,
                        gamma_M0,
                        alternativeMethod,
                        out platesInBendingC[i],
                        out EndPlate2Bending_Group[i], false,
                        BoltPattern.GetBoltRowGroup(i, i - e_y__EP2[i].Count));

                    F_EPB2_Rd[i] = platesInBendingC[i].F_PlB_Rd;
                    k_5_EPB2[i] = platesInBendingC[i].k_4_or_5;

                    if (boltRows2[i].IsWithGusset)
                    {
                        CPlateInBending_Cpnt EPB2;
                        List<CPlateInBending_Cpnt> EPB2_Group;
                        EN1993_App.CreateTStub_PlateBending(
                            m_xg__EP2[i],
                            n_xg__EP2[i],
                            w_zero__EP2[i],
                            e_y__EP2[i],
                            s_y__EP2[i],
                            boltRows2[i],
                            boltRows2[i].e_x,
                            t_pl__EP2,
                            f_y_pl__EP2,
                            A_s,
                            BoltPattern.d_w,
                            boltsInTension[i].F_t_Rd,
                            value2,
                            gamma_M0,
                            alternativeMethod,
                            out EPB2,
                            out EPB2_Group, true,
                            BoltPattern.GetBoltRowGroup(i, i - e_y__EP2[i].Count));

                        if (EPB2.F_PlB_Rd < F_EPB2_Rd[i])
                        {
                            F_EPB2_Rd[i] = EPB2.F_PlB_Rd;
                            k_5_EPB2[i] = EPB2.k_4_or_5;
                            platesInBendingC[i] = EPB2;
                        }
                    }

                    // Beam web in tension
                    double w_eff_int = platesInBendingC[i].Mode == 1 ? m_x__EP2[i] : n_x__EP2[i]; // same as in EPB (effective width for bolt row i)

                    // The row position passed here is h_z__EP2, as end plate 1 passes h_z__EP1.
                    EN1993_App.CreateTStub_BeamWebInTension(
                        w_eff_int,
                        e_y__EP2[i],
                        h_b_proj__beam2,
                        t_w_b__beam2,
                        f_y_w_b__beam2,
                        Is_LowerHaunch__2,
                        h__LowerHaunch__2,
                        t_w__LowerHaunch__2,
                        Is_UpperHaunch__2,
                        h__UpperHaunch__2,
                        t_w__UpperHaunch__2,
                        gamma_M0,
                        h_z__EP2[i],
                        out F_BWT2_Rd[i],
                        out F_BWT2_Group_Rd[i],
                        out l_eff_bwt2[i], false);
                }
            }

            #endregion

            #region Column flange in bending

            // In joints that are not beam to column, boltRows_COL stays an array of null rows and
            // the column flange and web arrays below are not rebuilt.
            EN1993_App.CBoltRow[] boltRows_COL = new EN1993_App.CBoltRow[P1SpacingCount];
            if (JointConfig == EJointConfig2.BeCo)
            {
                // Distance from the bolt to the column web fillet: half the bolt gauge minus half
                // the web thickness, less 0.8 of the fillet radius, or 0.8·√2·a for welded
                // sections.
                double e_bolt_COL = (BoltGauge - t_w_c) / 2 - 0.8 * (SuppMember_Section_IH.IsWelded ? Math.Sqrt(2) * a_c : r_c);

                // Helper element list for column flange in bending group of bolt rows
                List<EN1993_App.CBoltRow.CHelperElement> Helpers_ColumnFlangeInBending = new List<EN1993_App.CBoltRow.CHelperElement>();
                // Column stiffeners are added as helper elements so that bolt rows next to them
                // are treated as stiffened T-stubs. Their positions are measured from the bottom
                // of the beam, including any haunch depth.
                if (IsTopStiff)
                {
                    // An inclined stiffener is entered with its thickness projected along the
                    // flange, t_st/cos θ; example: 0.01 at 30° gives 0.01155. Its width is twice
                    // the stiffener width less the column fillet radius.
                    Helpers_ColumnFlangeInBending.Add(new EN1993_App.CBoltRow.CHelperElement_Stiffener(EN1993_App.CBoltRow.CHelperElement_Stiffener.StiffenerType.IntermediateStiffener,
                        t_st / Math.Cos(theta_st_Top), a_w_st,
                        h_b_proj - t_fo_b_proj / 2 - t_fu_b_proj / 2
                            + (Is_LowerHaunch__1 ? t_fu_b_proj / 2 + h__LowerHaunch__1 - t_f__LowerHaunch1_proj / 2 : 0)
                            + (Is_UpperHaunch__1 ? t_fo_b_proj / 2 + h__UpperHaunch__1 - t_f__UpperHaunch1_proj / 2 : 0),
                        2 * (b_st - r_c), t_st));
                }
                if (IsBottomStiff)
                {
                    // The bottom stiffener sits at position 0, the reference level from which the
                    // top stiffener position above is measured.
                    Helpers_ColumnFlangeInBending.Add(new EN1993_App.CBoltRow.CHelperElement_Stiffener(EN1993_App.CBoltRow.CHelperElement_Stiffener.StiffenerType.IntermediateStiffener,
                        t_st / Math.Cos(theta_st_Bottom), a_w_st, 0, 2 * (b_st - r_c), t_st));
                }
                // Diagonal stiffeners are entered with a weld throat of 0, while the horizontal
                // stiffeners pass a_w_st.
                if (IsDiagStiff)
                {
                    double t_st_diag = t_st / Math.Cos(theta_st_Diag);
                    // A diagonal stiffener is placed at the bottom or top stiffener position,
                    // offset by half the projected and half the plain stiffener thickness.
                    if (IsDiagStiffAtBottom)
                    {
                        Helpers_ColumnFlangeInBending.Add(new EN1993_App.CBoltRow.CHelperElement_Stiffener(EN1993_App.CBoltRow.CHelperElement_Stiffener.StiffenerType.DiagonalStiffener,
                            t_st_diag, 0, t_st / 2 + t_st_diag / 2, 2 * (b_st - r_c), t_st));
                    }
                    else
                    {
                        Helpers_ColumnFlangeInBending.Add(new EN1993_App.CBoltRow.CHelperElement_Stiffener(EN1993_App.CBoltRow.CHelperElement_Stiffener.StiffenerType.DiagonalStiffener,
                            t_st_diag, 0, d_st - t_st / 2 - t_st_diag / 2, 2 * (b_st - r_c), t_st));
                    }
                }
                for (int i = 0; i < P1SpacingCount; i++)
                {
                    // Column bolt rows sit at the same positions h_z__EP1 as on end plate 1, each
                    // with e_bolt_COL as its distance to the web fillet.
                    Helpers_ColumnFlangeInBending.Add(new EN1993_App.CBoltRow.CHelperElement_Bolts(h_z__EP1[i], e_bolt_COL));
                }
                // Helper elements must be sorted by position before rows are derived, because row
                // neighbours are taken from list order.
                Helpers_ColumnFlangeInBending.Sort();

                // Total spacing between the first and last bolt row, used as the column-end
                // distance in reversed runs.
                double sum_p1 = 0;
                // Example: p1 = 0.1, 0.08, 0.09 with four rows gives sum_p1 = 0.27. In the normal
                // run the top row's column-end distance is delta_ColTop_Beam1Top + e_bp + e_pl and
                // the bottom gets +∞, meaning no column end; the reversed run gives +∞ at the top
                // and delta + h_b_proj − e_pl − e_bp − sum_p1 at the bottom.
                for (int i = 0; i < P1SpacingCount - 1; i++)
                {
                    sum_p1 += p1[i];
                }

                // The bolt rows of the config (column flange in bending)
                boltRows_COL = EN1993_App.CBoltRow.Get_BoltRowsFromHelperElements(Helpers_ColumnFlangeInBending, p1, p2s,
                    isReverse ? double.PositiveInfinity : delta_ColTop_Beam1Top + e_bp + e_pl,
                    isReverse ? delta_ColTop_Beam1Top + h_b_proj - e_pl - e_bp - sum_p1 : double.PositiveInfinity,
                    e2s__COL, BoltGauge, false, false, false, use_e_stern);

                double[] m_x__COL, n_x__COL, w_zero__COL, m_xg__COL, n_xg__COL;
                List<double>[] e_y__COL, s_y__COL;
                EN1993_App.Calculate_Leffs(boltRows_COL, out m_x__COL, out n_x__COL, out w_zero__COL, out e_y__COL, out s_y__COL, out m_xg__COL, out n_xg__COL);

                // The flange arrays are rebuilt per call, while the web-in-tension containers
                // below keep one entry per load case inside each row.
                platesInBending = new CPlateInBending_Cpnt[P1SpacingCount];
                ColumnFlangeInBending_Group = new List<CPlateInBending_Cpnt>[P1SpacingCount];
                F_CFB_Rd = new double[P1SpacingCount];
                k_4_CFB = new double[P1SpacingCount];
                // These per-row arrays are created only once and kept across load cases, so
                // P1SpacingCount must not change between calls.
                if (tensionWebsByRow == null)
                    tensionWebsByRow = new Dictionary<int, CColumnWebInTension_Cpnt>[P1SpacingCount];
                if (ColumnWebInTension_Group == null)
                    ColumnWebInTension_Group = new Dictionary<int, List<CColumnWebInTension_Cpnt>>[P1SpacingCount];
                if (F_CWT_Rd == null)
                    F_CWT_Rd = new Dictionary<int, double>[P1SpacingCount];
                if (k_3_CWT == null)
                    k_3_CWT = new double[P1SpacingCount];

                for (int i = 0; i < P1SpacingCount; i++)
                {
                    // The column flange T-stub uses the column flange thickness and strength with
                    // e2_min[i] for every row. It has no external-row edge rule and no gusset
                    // variant, unlike the end plates.
                    EN1993_App.CreateTStub_PlateBending(
                        m_x__COL[i], n_x__COL[i], w_zero__COL[i], e_y__COL[i], s_y__COL[i],
                        boltRows_COL[i], e2_min[i], t_f_c, f_y_f_c, A_s, BoltPattern.d_w, boltsInTension[i].F_t_Rd, value2,
                        gamma_M0,
                        alternativeMethod,
                        out platesInBending[i], out ColumnFlangeInBending_Group[i], false,
                        BoltPattern.GetBoltRowGroup(i, i - e_y__COL[i].Count));

                    F_CFB_Rd[i] = platesInBending[i].F_PlB_Rd;
                    k_4_CFB[i] = platesInBending[i].k_4_or_5;

                    CColumnWebInTension_Cpnt ColumnWebInTension_Row;
                    List<CColumnWebInTension_Cpnt> ColumnWebInTension_RowGroup;
                    // The web T-stub takes the width matching the flange's governing mode,
                    // together with the column and beam sections, the web plate data and this load
                    // case's β.
                    EN1993_App.CreateTStub_ColumnWebInTension(
                        platesInBending[i].Mode == 1 ? m_x__COL[i] : n_x__COL[i], w_zero__COL[i], e_y__COL[i],
                        SuppMember_Section_IH, Beam_Section_IH,
                        IsLeftWebPlate, IsRightWebPlate, t_wp, a_w_wp, WebPlateStyle,
                        gamma_M0, gamma_M1, gamma_M2,
                        GetBeta(aLc),
                        out ColumnWebInTension_Row,
                        out ColumnWebInTension_RowGroup, null);

                    if (tensionWebsByRow[i] == null)
                        tensionWebsByRow[i] = new Dictionary<int, CColumnWebInTension_Cpnt>();
                    // Writing by [aLc] replaces an earlier result for the same load case instead
                    // of adding a duplicate.
                    tensionWebsByRow[i][aLc] = ColumnWebInTension_Row;

                    if (F_CWT_Rd[i] == null)
                        F_CWT_Rd[i] = new Dictionary<int, double>();
                    // The row loop reads the web resistance through tensionWebsByRow, and the
                    // batch output reads F_CWT_Rd; both hold the same value for each row and load
                    // case.
                    F_CWT_Rd[i][aLc] = ColumnWebInTension_Row.ColumnWebInTensionResistance;
                    // k_3_CWT holds one value per row, not per load case; the last load case
                    // calculated wins.
                    k_3_CWT[i] = ColumnWebInTension_Row.ReductionCoefficientK3;

                    if (ColumnWebInTension_Group[i] == null)
                        ColumnWebInTension_Group[i] = new Dictionary<int, List<CColumnWebInTension_Cpnt>>();
                    // The group list is copied so that later changes to the component's own list
                    // do not affect the stored load-case entry.
                    List<CColumnWebInTension_Cpnt> ColumnWebInTension_Group_temp_ = new List<CColumnWebInTension_Cpnt>();
                    for (int j = 0; j < ColumnWebInTension_RowGroup.Count; j++)
                        ColumnWebInTension_Group_temp_.Add(ColumnWebInTension_RowGroup[j]);
                    ColumnWebInTension_Group[i][aLc] = ColumnWebInTension_Group_temp_;
                }
            }

            #endregion

            // Equivalent stiffness of the set of bolt rows
            valuesArray = new double[P1SpacingCount];
            for (int i = 0; i < P1SpacingCount; i++)
            {
                // Series spring stiffness per bolt row: the inverses of column web, column flange
                // (or second end plate), first end plate and bolt stiffness are added. Example:
                // four springs of 10 each give 2.5.
                valuesArray[i] = 1d / ((JointConfig == EJointConfig2.BeCo ? (1d / k_3_CWT[i] + 1d / platesInBending[i].k_4_or_5) : (1d / platesInBendingC[i].k_4_or_5)) + (1d / platesInBendingB[i].k_4_or_5) + 1d / (k_10_BT[i]));
            }
            double top = 0;
            double bottom = 0;
            // Only the leading rows (tension rows) take part in the equivalent lever arm z_eq =
            // Σk·h² / Σk·h. tableO is the equivalent stiffness Σk·h / z_eq.
            for (int i = 0; i < LeadingRowCount; i++)
            {
                top += valuesArray[i] * h_z[i] * h_z[i];
                bottom += valuesArray[i] * h_z[i];
            }
            // Example: stiffnesses 2 and 1 at levers 0.5 and 0.3 give top = 0.59 and bottom = 1.3,
            // so z_eq_k ≈ 0.454 and tableO = 1.3/0.454 ≈ 2.86. With LeadingRowCount = 0 both sums
            // stay 0 and z_eq_k becomes NaN.
            z_eq_k = top / bottom;
            tableO[aLc] = bottom / z_eq_k;

            #endregion

            // Column web in shear is calculated only once per joint
            if (JointConfig == EJointConfig2.BeCo)
            {
                var ColumnWebInShear__ = new CColumnWebInShear_Cpnt("ColumnWebInShear_1", "", fLog);

                // The shear component is created on each call and stored per load case; z_eq_k is
                // used as the lever arm on both sides.
                ColumnWebInShear__.SetData_General(GetBeta(aLc), z_eq_k, z_eq_k, N_c1_Ed(aLc), false, false, betaIsAssumedAs1(aLc), IsHorizStiffContinuous);
                // The column gets an elastic modulus of 2.1e11, the same constant used for the
                // initial joint stiffness below.
                ColumnWebInShear__.SetData_Column_IH(SuppMember_Section_IH, IsTopOfColumn, false, double.NaN, double.NaN, 2.1e11);
                ColumnWebInShear__.SetData_Stiffener(IsBottomStiff, IsTopStiff, IsDiagStiff, t_st, b_st, e_st, f_y_st, d_st, a_w_st);
                ColumnWebInShear__.SetData_WebPlates(IsLeftWebPlate, IsRightWebPlate, t_wp, a_w_wp, WebPlateStyle);
                ColumnWebInShear__.SetData_SafetyFactors(gamma_M0, gamma_M2, double.NaN);

                ColumnWebInShear__.Calculate();
                // The component, its resistances with and without β and the stiffness factor k_1
                // are stored for this load case. The compression minimum and the stiffness formula
                // read them back by aLc.
                ColumnWebInShear[aLc] = ColumnWebInShear__;
                F_CWS_Rd[aLc] = ColumnWebInShear__.F_CWS_Rd_constr;
                F_CWS_Rd_ohne_beta[aLc] = ColumnWebInShear__.F_CWS_Rd_constr_ohneBeta;
                k_1[aLc] = ColumnWebInShear__.KFactor;
            }

            // The divisor of the bolt diameter depends on the national annex, 1.8 for NL and 1.9
            // otherwise. It is also reused below as a factor in the bolt-force ductility limit.
            double no = (fNA == EN1993_1_1.NationalAnnexes.ENationalAnnex.NL) ? 1.8 : 1.9;

            // True when the end plate or the column flange is thin enough relative to the bolt
            // diameter and steel ratio; under the UK annex this turns off the elastic
            // distribution.
            bool is_external = t_pl <= BoltPattern.d / no * Math.Sqrt(f_u_bp / f_y_pl) ||
                t_f_c <= BoltPattern.d / no * Math.Sqrt(f_u_bp / f_y_f_c);

            // failureModes__2 gets one entry per compression component, starting as None; only
            // entry 0 is used later, where the tension cut applies.
            List<EFailureMode> failureModes__2 = new List<EFailureMode>();
            F_c_Rd[aLc] = new List<double>();
            int whichValueComp;

            // Compression per component index: beam-to-column joints take the least of column web
            // shear, column web compression and the beam-side value, while splices compare the
            // beam sides of both beams.
            if (JointConfig == EJointConfig2.BeCo)
            {
                for (int i = 0; i < CompressionComponents__1.Count; i++)
                {
                    failureModes__2.Add(EFailureMode.None);
                    // Fcwc comes from the component built for this load case with the same index
                    // i.
                    double Fcwc = ColumnWebInCompression[aLc][i].F_CWC_Rd_constr;
                    // The haunch branch applies only to the first two indices: index 0 is the
                    // lower haunch and any other index is the upper haunch, so the component order
                    // must match that.
                    double Fbfc = CompressionComponents__1[i] is CHaunchFlangeInCompression_Cpnt
                        ? (i == 0
                            ? Math.Min(F_HFC1_Rd, F_BWC1_Rd)
                            : Math.Min(F_HFC1_Rd_upper, F_BWC1_Rd_upper))
                        : F_BFC1_Rd;

                    // MinValue returns the index of the governing argument, and the switch below
                    // maps that index to the failure mode; reordering the arguments changes the
                    // reported mode.
                    F_c_Rd[aLc].Add(CMathHelper.MinValue(out whichValueComp,
                        ColumnWebInShear[aLc].F_CWS_Rd_constr, Fcwc, Fbfc));

                    switch (whichValueComp)
                    {
                        case 0:
                            failureModes__2[i] = EFailureMode.ColumnWebShear;
                            break;
                        case 1:
                            failureModes__2[i] = EFailureMode.ColumnWebCompression;
                            break;
                        // A tie between haunch flange and beam web counts as HF1. For every index
                        // i the choice between HF1, BW1 and BF1 looks at the lower haunch of beam
                        // 1.
                        case 2:
                            // Haunch_flange_in_compression / Beam_flange_and_web_in_compression
                            if (Is_LowerHaunch__1
                                && HaunchFlangeInCompression__1_lower.F_Rd == Math.Min(
                                    HaunchFlangeInCompression__1_lower.F_Rd, F_BWC1_Rd))
                                failureModes__2[i] = EFailureMode.HF1;
                            else if (Is_LowerHaunch__1)
                                failureModes__2[i] = EFailureMode.BW1;
                            else
                                failureModes__2[i] = EFailureMode.BF1;
                            break;
                    }
                }
            }
            else
            {
                // Splices compare the beam-side compression values of both beams at the same
                // index, so CompressionComponents__2 must hold at least as many entries as
                // CompressionComponents__1.
                for (int i = 0; i < CompressionComponents__1.Count; i++)
                {
                    failureModes__2.Add(EFailureMode.None);

                    double Fbfc1 = CompressionComponents__1[i] is CHaunchFlangeInCompression_Cpnt
                        ? (i == 0
                            ? Math.Min(F_HFC1_Rd, F_BWC1_Rd)
                            : Math.Min(F_HFC1_Rd_upper, F_BWC1_Rd_upper))
                        : F_BFC1_Rd;
                    double Fbfc2 = CompressionComponents__2[i] is CHaunchFlangeInCompression_Cpnt
                        ? (i == 0
                            ? Math.Min(F_HFC2_Rd, F_BWC2_Rd)
                            : Math.Min(F_HFC2_Rd_upper, F_BWC2_Rd_upper))
                        : F_BFC2_Rd;

                    // Index 0 means beam 1 governs and index 1 means beam 2; each case then picks
                    // the haunch flange, beam web or beam flange mode of that beam.
                    F_c_Rd[aLc].Add(CMathHelper.MinValue(out whichValueComp, Fbfc1, Fbfc2));

                    switch (whichValueComp)
                    {
                        case 0:
                            // Haunch_flange_in_compression / Beam_flange_and_web_in_compression
                            if (Is_LowerHaunch__1
                                && HaunchFlangeInCompression__1_lower.F_Rd == Math.Min(
                                    HaunchFlangeInCompression__1_lower.F_Rd, F_BWC1_Rd))
                                failureModes__2[i] = EFailureMode.HF1;
                            else if (Is_LowerHaunch__1)
                                failureModes__2[i] = EFailureMode.BW1;
                            else
                                failureModes__2[i] = EFailureMode.BF1;
                            break;
                        case 1:
                            // Haunch_flange_in_compression / Beam_flange_and_web_in_compression
                            if (Is_LowerHaunch__2
                                && HaunchFlangeInCompression__2_lower.F_Rd == Math.Min(
                                    HaunchFlangeInCompression__2_lower.F_Rd, F_BWC2_Rd))
                                failureModes__2[i] = EFailureMode.HF2;
                            else if (Is_LowerHaunch__2)
                                failureModes__2[i] = EFailureMode.BW2;
                            else
                                failureModes__2[i] = EFailureMode.BF2;
                            break;
                    }
                }
            }

            // These dictionaries persist across load cases and are filled lazily, so they are
            // created only on first use.
            if (F_t_Rd_i == null) F_t_Rd_i = new Dictionary<int, double>[P1SpacingCount];
            // Each row dictionary is created lazily inside the loop, so the first call fixes the
            // length of these arrays at P1SpacingCount.
            if (F_t_Rd_i_single == null) F_t_Rd_i_single = new Dictionary<int, double>[P1SpacingCount];
            if (FailureModes == null) FailureModes = new Dictionary<int, EFailureMode>[P1SpacingCount];

            bool isRecalcWithF_c = false;
            bool restart = true;
            // The loop runs at most twice: only the FR-annex branch sets restart, and it does so
            // only while isRecalcWithF_c is still false.
            while (restart)
            {
                restart = false;
                // V_eff_Rd sums the row values of the current pass and restarts at 0 for the
                // second pass. indexOfPower = −1 means no reference row has been set yet.
                double V_eff_Rd = 0;
                int indexOfPower = -1;
                // isElasticBoltForces is reset for each pass and is not a local. Its value after
                // the final pass decides whether the results show the elastic-distribution text.
                isElasticBoltForces = false;
                for (int i = 0; i < P1SpacingCount; i++)
                {
                    // finding min. resistance per bolt row
                    EFailureMode failureMode = EFailureMode.None;
                    // The single-row values are the starting point; the group loops below can only
                    // lower them.
                    double Fplc = platesInBendingB[i].F_PlB_Rd;
                    double Fintc = F_BWT1_Rd[i];
                    int mode_PL = platesInBendingB[i].Mode;

                    // The column values are set and read only for beam-to-column joints, and the
                    // second-plate values only for splices.
                    double Fcwt = double.NaN;
                    double Fcfc = double.NaN;
                    int mode_CF = -1;
                    if (JointConfig == EJointConfig2.BeCo)
                    {
                        Fcwt = tensionWebsByRow[i][aLc].ColumnWebInTensionResistance;
                        Fcfc = platesInBending[i].F_PlB_Rd;
                        mode_CF = platesInBending[i].Mode;
                    }

                    double Fintc_2 = double.NaN;
                    double Fpltc_2 = double.NaN;
                    int Mode_PL2 = -1;
                    if (JointConfig == EJointConfig2.Sp)
                    {
                        Fintc_2 = F_BWT2_Rd[i];
                        Fpltc_2 = platesInBendingC[i].F_PlB_Rd;
                        Mode_PL2 = platesInBendingC[i].Mode;
                    }

                    // Per-row dictionaries are created on the first visit and then keep entries
                    // for all load cases.
                    if (F_t_Rd_i[i] == null) F_t_Rd_i[i] = new Dictionary<int, double>();
                    if (F_t_Rd_i_single[i] == null) F_t_Rd_i_single[i] = new Dictionary<int, double>();
                    if (FailureModes[i] == null) FailureModes[i] = new Dictionary<int, EFailureMode>();

                    int whichValue;
                    if (JointConfig == EJointConfig2.BeCo)
                    {
                        // F_t_Rd_i_single keeps the row minimum before any group, elastic or
                        // compression reduction. The index returned here is not used, because
                        // whichValue is set again below.
                        F_t_Rd_i_single[i][aLc] = CMathHelper.MinValue(out whichValue, Fcwt, Fcfc, Fplc, Fintc);
                    }
                    else
                    {
                        F_t_Rd_i_single[i][aLc] = CMathHelper.MinValue(out whichValue, Fintc_2, Fpltc_2, Fplc, Fintc);
                    }

                    // Group effects: for each group of j rows ending at row i, the resistances of
                    // the j rows above are subtracted from the group resistance. This needs rows
                    // above to be finished already, so rows must be processed top-down. Example:
                    // group 300, rows above 120 and 100, leaves 80 for row i.
                    for (int j = 1; j < EndPlate1Bending_Group[i].Count + 1; j++)
                    {
                        double sumFt0 = 0.0d;
                        for (int k = 1; k <= j; k++)
                        {
                            // F_t_Rd_i[i − k] holds the value already written in this pass for the
                            // row k above, including any elastic cap; in the FR second pass it is
                            // the second pass's value. Row 0 must have an empty group list, since
                            // i − k would otherwise be negative.
                            sumFt0 += F_t_Rd_i[i - k][aLc];
                        }
                        Fintc = Math.Min(Fintc, F_BWT1_Group_Rd[i][j - 1] - sumFt0);

                        // The plate mode follows the group only when the group value is lower, so
                        // the reported T-stub mode is the one that governs.
                        if (Fplc > EndPlate1Bending_Group[i][j - 1].F_PlB_Rd - sumFt0)
                        {
                            Fplc = EndPlate1Bending_Group[i][j - 1].F_PlB_Rd - sumFt0;
                            mode_PL = EndPlate1Bending_Group[i][j - 1].Mode;
                        }
                    }
                    if (JointConfig == EJointConfig2.BeCo)
                    {
                        for (int j = 1; j < ColumnFlangeInBending_Group[i].Count + 1; j++)
                        {
                            double sumFt0 = 0.0d;
                            for (int k = 1; k <= j; k++)
                            {
                                sumFt0 += F_t_Rd_i[i - k][aLc];
                            }

                            // Column web groups are read from the entry stored for this load case,
                            // and column flange groups from the per-call array.
                            Fcwt = Math.Min(Fcwt, ColumnWebInTension_Group[i][aLc][j - 1].ColumnWebInTensionResistance - sumFt0);
                            if (Fcfc > (ColumnFlangeInBending_Group[i][j - 1].F_PlB_Rd - sumFt0))
                            {
                                Fcfc = ColumnFlangeInBending_Group[i][j - 1].F_PlB_Rd - sumFt0;
                                mode_CF = ColumnFlangeInBending_Group[i][j - 1].Mode;
                            }
                        }
                    }
                    else
                    {
                        for (int j = 1; j < EndPlate2Bending_Group[i].Count + 1; j++)
                        {
                            double sumFt0 = 0.0d;
                            for (int k = 1; k <= j; k++)
                            {
                                sumFt0 += F_t_Rd_i[i - k][aLc];
                            }
                            Fintc_2 = Math.Min(Fintc_2, F_BWT2_Group_Rd[i][j - 1] - sumFt0);
                            if (Fpltc_2 > (EndPlate2Bending_Group[i][j - 1].F_PlB_Rd - sumFt0))
                            {
                                Fpltc_2 = EndPlate2Bending_Group[i][j - 1].F_PlB_Rd - sumFt0;
                                Mode_PL2 = EndPlate2Bending_Group[i][j - 1].Mode;
                            }
                        }
                    }

                    double F_t_Rd_row;
                    if (JointConfig == EJointConfig2.BeCo)
                    {
                        F_t_Rd_row = CMathHelper.MinValue(out whichValue, Fcwt, Fcfc, Fplc, Fintc);

                        // A row whose governing value is not positive keeps failure mode None.
                        if (F_t_Rd_row > 0)
                        {
                            // For flange and plate cases the T-stub mode refines the failure:
                            // modes 2 and 1 map to the Mode 2 and Mode 1 names, any other mode to
                            // bolt tension BT. Index order is column web, column flange, end plate
                            // 1, beam web 1.
                            switch (whichValue)
                            {
                                case 0:
                                    failureMode = EFailureMode.ColumnWebTension;
                                    break;
                                case 1:
                                    switch (mode_CF)
                                    {
                                        case 2: failureMode = EFailureMode.CFBM2; break;
                                        case 1: failureMode = EFailureMode.CFBM1; break;
                                        default: failureMode = EFailureMode.BT; break;
                                    }
                                    break;
                                case 2:
                                    switch (mode_PL)
                                    {
                                        case 2: failureMode = EFailureMode.EPBM2; break;
                                        case 1: failureMode = EFailureMode.EPBM1; break;
                                        default: failureMode = EFailureMode.BT; break;
                                    }
                                    break;
                                case 3:
                                    failureMode = EFailureMode.BeamWebTensionOne;
                                    break;
                            }
                        }
                    }
                    else
                    {
                        F_t_Rd_row = CMathHelper.MinValue(out whichValue, Fintc_2, Fpltc_2, Fplc, Fintc);

                        if (F_t_Rd_row > 0)
                        {
                            // Splice index order is beam web 2, end plate 2, end plate 1, beam web
                            // 1; plate 2 modes use the bis names.
                            switch (whichValue)
                            {
                                case 0:
                                    failureMode = EFailureMode.BeamWebTensionTwo;
                                    break;
                                case 1:
                                    switch (Mode_PL2)
                                    {
                                        case 2: failureMode = EFailureMode.EPBM2bis; break;
                                        case 1: failureMode = EFailureMode.EPBM1bis; break;
                                        default: failureMode = EFailureMode.BT; break;
                                    }
                                    break;
                                case 2:
                                    switch (mode_PL)
                                    {
                                        case 2: failureMode = EFailureMode.EPBM2; break;
                                        case 1: failureMode = EFailureMode.EPBM1; break;
                                        default: failureMode = EFailureMode.BT; break;
                                    }
                                    break;
                                case 3:
                                    failureMode = EFailureMode.BeamWebTensionOne;
                                    break;
                            }
                        }
                    }

                    // The sum is taken before the elastic cap and before rows below the
                    // compression centre are zeroed, so the FR restart test below compares
                    // uncapped row values.
                    V_eff_Rd += F_t_Rd_row;
                    // The bolt-force ductility check looks only at the previous row: if its force
                    // exceeds the limit, rows below are capped to a force proportional to their
                    // lever arm. The cap uses multiplier1 = 1 for two-bolt rows or an external
                    // first row without gusset, and 0.9 otherwise.
                    if (!isElasticBoltForces && i > 0)
                    {
                        indexOfPower = i - 1;
                        double F_t_Rd_previous_bolt_row = F_t_Rd_i[indexOfPower][aLc];
                        // Example: a previous two-bolt row with no = 1.9 and a bolt F_t_Rd of 100
                        // gives a limit of 1 · 1.9/2 · 2 · 100 = 190; a four-bolt row with
                        // multiplier 0.9 gives 0.9 · 0.95 · 4 · 100 = 342. Once elastic forces are
                        // on, this block is skipped, so indexOfPower stays at the row that
                        // triggered them unless the UK rule turns them off.
                        double multiplier1 = BoltPattern.n2i[indexOfPower] == 2 || (indexOfPower == 0 && boltRows1[indexOfPower].IsExternal && !boltRows1[indexOfPower].IsWithGusset) ? 1 : 0.9;
                        if (F_t_Rd_previous_bolt_row > multiplier1 * no / 2 * BoltPattern.n2i[indexOfPower] * boltsInTension[indexOfPower].F_t_Rd)
                        {
                            isElasticBoltForces = true;
                        }
                        // Under the FR annex, deep beams (h_b_proj > 0.6) or the second pass force
                        // the elastic distribution. When the first row is external without a
                        // gusset, the reference row moves to i.
                        if (fNA == EN1993_1_1.NationalAnnexes.ENationalAnnex.FR && (h_b_proj > 0.6 || isRecalcWithF_c))
                        {
                            // Test if the first row is an external end plate row without gusset
                            if (boltRows1.First().IsExternal && !boltRows1.First().IsWithGusset)
                            {
                                indexOfPower = i;
                            }

                            isElasticBoltForces = true;
                        }
                        // Under the UK annex the elastic distribution is dropped whenever
                        // is_external holds; the next row then checks again against its own
                        // previous row.
                        if (fNA == EN1993_1_1.NationalAnnexes.ENationalAnnex.UK)
                        {
                            if (isElasticBoltForces && is_external)
                            {
                                isElasticBoltForces = false;
                            }
                        }
                    }
                    // The cap applies only to rows after the reference row, so the reference row
                    // keeps its own value.
                    if (isElasticBoltForces)
                    {
                        // Example: a reference row carrying 200 at lever 0.5 caps a row at lever
                        // 0.3 to 200/0.5 · 0.3 = 120, and that row is marked ElasticDistr.
                        if (i > indexOfPower)
                        {
                            // Values from the bolt row with the highest tension force
                            if (F_t_Rd_row > F_t_Rd_i[indexOfPower][aLc] / h_z[indexOfPower] * h_z[i])
                            {
                                F_t_Rd_row = F_t_Rd_i[indexOfPower][aLc] / h_z[indexOfPower] * h_z[i];
                                failureMode = EFailureMode.ElasticDistr;
                            }
                        }
                        // FR also limits rows by the next one or two rows below the reference row.
                        if (fNA == EN1993_1_1.NationalAnnexes.ENationalAnnex.FR)
                        {
                            if (i > indexOfPower + 1)
                            {
                                // Values from the bolt row adjacent to the bolt row with the highest tension force
                                if (F_t_Rd_row > F_t_Rd_i[indexOfPower + 1][aLc] / h_z[indexOfPower + 1] * h_z[i])
                                {
                                    F_t_Rd_row = F_t_Rd_i[indexOfPower + 1][aLc] / h_z[indexOfPower + 1] * h_z[i];
                                    failureMode = EFailureMode.ElasticDistr;
                                }
                            }
                            // The second row below the reference is used as a limit only when the
                            // reference is row 0.
                            if (indexOfPower == 0 && i > indexOfPower + 2)
                            {
                                if (F_t_Rd_row > F_t_Rd_i[indexOfPower + 2][aLc] / h_z[indexOfPower + 2] * h_z[i])
                                {
                                    F_t_Rd_row = F_t_Rd_i[indexOfPower + 2][aLc] / h_z[indexOfPower + 2] * h_z[i];
                                    failureMode = EFailureMode.ElasticDistr;
                                }
                            }
                        }
                    }
                    // Rows at or below the compression centre carry no tension.
                    if (h_z[i] <= 0)
                    {
                        F_t_Rd_row = 0;
                        failureMode = EFailureMode.None;
                    }
                    // On the last row under FR, if the summed tension reaches the compression
                    // resistance, the rows are recalculated once with the elastic distribution
                    // forced. The break skips the last row's write, which the second pass then
                    // fills.
                    if (fNA == EN1993_1_1.NationalAnnexes.ENationalAnnex.FR && !isRecalcWithF_c && i == P1SpacingCount - 1)
                    {
                        if (V_eff_Rd >= F_c_Rd[aLc][0])
                        {
                            isRecalcWithF_c = true;
                            restart = true;
                            break;
                        }
                    }
                    // These writes happen after every cap, so rows further down read this row's
                    // final value in their group sums.
                    F_t_Rd_i[i][aLc] = F_t_Rd_row;
                    FailureModes[i][aLc] = failureMode;
                }
            }
            // A copy of the row tensions is kept before the compression limit below reduces them.
            if (F_t_Rd_i_tens == null) F_t_Rd_i_tens = new Dictionary<int, double>[P1SpacingCount];
            // The copy runs over all P1SpacingCount rows, so every row must have an entry for aLc
            // by now; after a restart the last row is written at the end of the second pass.
            for (int i = 0; i < F_t_Rd_i_tens.Length; i++)
            {
                double F_t_Rd_i_tef = F_t_Rd_i[i][aLc];
                if (F_t_Rd_i_tens[i] == null) F_t_Rd_i_tens[i] = new Dictionary<int, double>();
                F_t_Rd_i_tens[i][aLc] = F_t_Rd_i_tef;
            }
            // h_z_N is half the beam depth plus, with a lower haunch, the haunch depth less half
            // its flange, and otherwise less half the bottom flange. Example without a haunch:
            // 0.4/2 − 0.02/2 = 0.19.
            h_z_N = h_b_proj / 2d + (Is_LowerHaunch__1 ? h__LowerHaunch__1 - t_f__LowerHaunch1_proj / 2 : -t_fu_b_proj / 2);
            double V_Rd_i_ = 0;
            for (int i = 0; i < LeadingRowCount; i++)
            {
                double Fplc = F_t_Rd_i[i][aLc];
                EFailureMode failureMode = EFailureMode.None;
                // Tension rows are cut from the top down so their sum never exceeds the first
                // compression resistance. Example: F_c = 500 and rows of 300, 250 give 300 and
                // 200. The mode changes only where a cut happens.
                if (F_c_Rd[aLc][0] - V_Rd_i_ < Fplc)
                {
                    Fplc = F_c_Rd[aLc][0] - V_Rd_i_;
                    if (Fplc > 0)
                    {
                        failureMode = failureModes__2[0];
                    }
                    // A cut row takes the failure mode of the first compression component, or None
                    // when nothing is left. Rows after the compression is used up get 0.
                    FailureModes[i][aLc] = failureMode;
                }
                V_Rd_i_ += Fplc;
                F_t_Rd_i[i][aLc] = Fplc;
            }
            if (MainFailureMode == null) MainFailureMode = new Dictionary<int, EFailureMode>();
            // MainFailureMode starts as None for aLc, so a value stored earlier under the same key
            // does not carry over.
            MainFailureMode[aLc] = EFailureMode.None;
            // The main failure mode is the first non-None mode scanning from the lowest leading
            // row upward.
            for (int i = LeadingRowCount - 1; i >= 0; i--)
            {
                // Once a row supplies a non-None mode the condition stays false, so the lowest
                // such row's mode is kept.
                if (MainFailureMode[aLc] == EFailureMode.None)
                    MainFailureMode[aLc] = FailureModes[i][aLc];
            }

            // Moment resistance and rotational stiffness
            tableH[aLc] = 0;
            // Example: row tensions 300 and 200 at levers 0.5 and 0.3 give tableH = 150 + 60 =
            // 210. Rows outside LeadingRowCount add nothing.
            for (int i = 0; i < LeadingRowCount; i++)
            {
                tableH[aLc] += F_t_Rd_i[i][aLc] * h_z[i];
            }
            // The two-thirds moment is used as the reference moment only with the stiffness-based
            // design method.
            tableI[aLc] = tableH[aLc] * 2 / 3;
            // tableJ is the two-thirds value with the stiffness design method and the full moment
            // otherwise; it feeds the rotational stiffness and the batch output.
            tableJ[aLc] = (JointDesignMethod == EJointDesignMethod.ModeStiffness) ? tableI[aLc] : tableH[aLc];

            // Initial stiffness S = E·z²/Σ(1/k) with E = 2.1e11. Column web shear and compression
            // springs are included only for beam-to-column joints, and the compression spring uses
            // entry 0 only.
            tableP[aLc] = 2.1e11 * z_eq_k * z_eq_k / (((JointConfig == EJointConfig2.BeCo) ? (1 / k_1[aLc]) : (0))
                + ((JointConfig == EJointConfig2.BeCo) ? (1 / k_2[aLc][0]) : (0))
                + 1 / tableO[aLc]);
            // The stiffness ratio divisor is 2 for beam-to-column and 3 for splices, unless the
            // stiffness method applies.
            double stiffnessFactor = (JointDesignMethod == EJointDesignMethod.ModeStiffness)
                ? 1
                : (JointConfig == EJointConfig2.BeCo) ? 2 : 3;

            // Example: tableP = 5e7 in a beam-to-column joint without the stiffness method gives
            // tableQ = 2.5e7, and a splice gives about 1.67e7.
            tableQ[aLc] = tableP[aLc] / stiffnessFactor;
            // ComputeRotationalStiffness receives tableJ as both moment arguments, together with
            // the initial stiffness tableP.
            tableR[aLc] = EN1993_1_8.ComputeRotationalStiffness(tableJ[aLc], tableJ[aLc], tableP[aLc]);

            // Shear resistance of the bolts
            resultLower = new CCalcRess(fLog, fMessages);
            // value1 comes from the bolt class, gross area A, stress area and whether the shear
            // plane passes through the thread; resultLower logs it.
            value1 = EN1993_1_8.F_v_Rd(BoltPattern.BoltClass, A, A_s, BoltPattern.IsShearPlaneInThread, resultLower);

            if (stageForces == null)
            {
                stageForces = new Dictionary<int, double>[P1SpacingCount];
            }
            if (forceByRow == null)
            {
                forceByRow = new Dictionary<int, double>();
            }
            // forceByRow[aLc] becomes the sum over all rows of the bolt shear values computed
            // below.
            forceByRow[aLc] = 0;
            for (int i = 0; i < P1SpacingCount; i++)
            {
                if (stageForces[i] == null)
                {
                    stageForces[i] = new Dictionary<int, double>();
                }
                // Rows in tension keep 0.4/1.4 of the bolt shear resistance; rows without tension
                // keep full shear.
                double analysedF_v_Rd = (F_t_Rd_i[i][aLc] > 0 ? 0.4 / 1.4 : 1d);
                // Example: a two-bolt row in tension with value1 = 90 gives 0.4/1.4 · 2 · 90 ≈
                // 51.4, and the same row without tension gives 180. Rows cut to zero tension by
                // the compression limit above therefore get full shear.
                stageForces[i][aLc] = analysedF_v_Rd * BoltPattern.n2i[i] * value1;
                forceByRow[aLc] += stageForces[i][aLc];
            }

            // Bearing resistance of the 1st end plate
            rowResults = new CCalcRess[P1SpacingCount];
            // rowResults, rowDistances and the matching arrays for plate 2 and the column are
            // rebuilt per call and hold only the last load case.
            rowDistances = new double[P1SpacingCount];
            for (int i = 0; i < P1SpacingCount; i++)
            {
                rowResults[i] = new CCalcRess(fLog, fMessages);
                // An end distance is passed only for an external first row; otherwise NaN leaves
                // the check to pitch-based rules.
                double e1_bearing = i == 0 && boltRows1[i].IsExternal ? e1__EP1 : double.NaN;
                // Row 0 has no pitch above it and gets NaN; every other row uses the pitch p1[i −
                // 1] to the row above.
                double p1_bearing = i > 0 ? p1[i - 1] : double.NaN;
                // rowDistances[i] holds the row bearing resistance: bolt count times one bolt's
                // F_b_Rd on end plate 1 with the row's edge distance and transverse spacing.
                rowDistances[i] = BoltPattern.n2i[i] * EN1993_1_8.F_b_Rd(t_pl, f_u_pl, BoltPattern.BoltClass, BoltPattern.d, BoltPattern.d_0, e1_bearing, p1_bearing, e2s__EP1[i], p2s[i], gamma_M2, rowResults[i]);
            }

            // Bearing resistance of the 2nd end plate
            if (JointConfig == EJointConfig2.Sp)
            {
                // Bearing on end plate 2 follows plate 1 with its own thickness, strength and edge
                // distances, passing an end distance only for an external first row of boltRows2.
                rowResultsB = new CCalcRess[P1SpacingCount];
                rowLevels = new double[P1SpacingCount];
                for (int i = 0; i < P1SpacingCount; i++)
                {
                    rowResultsB[i] = new CCalcRess(fLog, fMessages);
                    double e1_bearing = i == 0 && boltRows2[i].IsExternal ? e1__EP2 : double.NaN;
                    double p1_bearing = i > 0 ? p1[i - 1] : double.NaN;
                    rowLevels[i] = BoltPattern.n2i[i] * EN1993_1_8.F_b_Rd(t_pl__EP2, f_u_pl__EP2, BoltPattern.BoltClass, BoltPattern.d, BoltPattern.d_0, e1_bearing, p1_bearing, e2s__EP2[i], p2s[i], gamma_M2, rowResultsB[i]);
                }
            }

            // Bearing resistance of the column flange
            if (JointConfig == EJointConfig2.BeCo)
            {
                rowResultsC = new CCalcRess[P1SpacingCount];
                rowOffsets = new double[P1SpacingCount];
                for (int i = 0; i < P1SpacingCount; i++)
                {
                    rowResultsC[i] = new CCalcRess(fLog, fMessages);
                    double p1_bearing = i > 0 ? p1[i - 1] : double.NaN;
                    // The column flange check never passes an end distance and uses SecondGauge as
                    // the transverse spacing, together with the column edge distance of the row.
                    rowOffsets[i] = BoltPattern.n2i[i] * EN1993_1_8.F_b_Rd(t_f_c, f_u_f_c, BoltPattern.BoltClass, BoltPattern.d, BoltPattern.d_0, double.NaN, p1_bearing, e2s__COL[i], SecondGauge, gamma_M2, rowResultsC[i]);
                }
            }

            // Block tearing of the 1st end plate
            if (boltRows1.First().IsExternal)
            {
                // Block tearing is checked only when the top row is external, which is the same
                // condition under which value19 is read for row 0 below; otherwise it is NaN.
                double d0_EP1 = BoltPattern.d_0;
                if (BoltCount == EN1993_App.CBoltRow.EBoltRowColCount.TwoCols)
                {
                    // Paths for two bolt columns: between the bolts, outside both bolts, and
                    // across the full width with no shear area. Example: gauge 0.1, d0 0.022 and
                    // t_pl 0.02 give a tension area of 0.078 · 0.02 = 0.00156.
                    value4 = (BoltGauge - d0_EP1) * t_pl;
                    // The shear area counts both sides: twice the end distance less half a hole,
                    // times the plate thickness.
                    value5 = 2 * (e1__EP1 - d0_EP1 / 2) * t_pl;
                    value6 = EN1993_1_8.Get_V_eff_Rd_ShearBlock(f_u_pl, f_y_pl, value4, value5, true, gamma_M0, gamma_M2);
                    value7 = (2 * e2s__EP1.Min() - d0_EP1) * t_pl;
                    value8 = 2 * (e1__EP1 - d0_EP1 / 2) * t_pl;
                    value9 = EN1993_1_8.Get_V_eff_Rd_ShearBlock(f_u_pl, f_y_pl, value7, value8, true, gamma_M0, gamma_M2);
                    value10 = (b_pl - 2 * d0_EP1) * t_pl;
                    value11 = 0;
                    value12 = EN1993_1_8.Get_V_eff_Rd_ShearBlock(f_u_pl, f_y_pl, value10, value11, true, gamma_M0, gamma_M2);
                    // The four-column paths value15 and value18 do not apply here and are set to
                    // NaN before the minimum is taken.
                    value15 = double.NaN;
                    value18 = double.NaN;
                }
                if (BoltCount == EN1993_App.CBoltRow.EBoltRowColCount.FourCols)
                {
                    // With four bolt columns the inner path spans the gauge and both second gauges
                    // less three holes; the last two paths also have four shear sides instead of
                    // two.
                    value4 = (BoltGauge + 2 * SecondGauge - 3 * d0_EP1) * t_pl;
                    value5 = 2 * (e1__EP1 - d0_EP1 / 2) * t_pl;
                    value6 = EN1993_1_8.Get_V_eff_Rd_ShearBlock(f_u_pl, f_y_pl, value4, value5, true, gamma_M0, gamma_M2);
                    value7 = (b_pl - BoltGauge - 3 * d0_EP1) * t_pl;
                    value8 = 2 * (e1__EP1 - d0_EP1 / 2) * t_pl;
                    value9 = EN1993_1_8.Get_V_eff_Rd_ShearBlock(f_u_pl, f_y_pl, value7, value8, true, gamma_M0, gamma_M2);
                    value10 = (b_pl - 4 * d0_EP1) * t_pl;
                    value11 = 0;
                    value12 = EN1993_1_8.Get_V_eff_Rd_ShearBlock(f_u_pl, f_y_pl, value10, value11, true, gamma_M0, gamma_M2);
                    value13 = (2 * SecondGauge - 2 * d0_EP1) * t_pl;
                    value14 = 4 * (e1__EP1 - d0_EP1 / 2) * t_pl;
                    value15 = EN1993_1_8.Get_V_eff_Rd_ShearBlock(f_u_pl, f_y_pl, value13, value14, true, gamma_M0, gamma_M2);
                    value16 = (2 * e2s__EP1.Min() + BoltGauge - 2 * d0_EP1) * t_pl;
                    value17 = 4 * (e1__EP1 - d0_EP1 / 2) * t_pl;
                    value18 = EN1993_1_8.Get_V_eff_Rd_ShearBlock(f_u_pl, f_y_pl, value16, value17, true, gamma_M0, gamma_M2);
                }
                value19 = CMathHelper.MinValue(value6, value9, value12, value15, value18);
            }
            else
            {
                value19 = double.NaN;
            }

            // Block tearing of the 2nd end plate
            if (!IsBeCo && boltRows2.First().IsExternal)
            {
                // End plate 2 repeats the same paths with its own thickness, strengths, width and
                // edge distances; value35 is read only for row 0 of a splice.
                double d0_EP2 = BoltPattern.d_0;
                if (BoltCount == EN1993_App.CBoltRow.EBoltRowColCount.TwoCols)
                {
                    value20 = (BoltGauge - d0_EP2) * t_pl__EP2;
                    value21 = 2 * (e1__EP2 - d0_EP2 / 2) * t_pl__EP2;
                    value22 = EN1993_1_8.Get_V_eff_Rd_ShearBlock(f_u_pl__EP2, f_y_pl__EP2, value20, value21, true, gamma_M0, gamma_M2);
                    value23 = (2 * e2s__EP2.Min() - d0_EP2) * t_pl__EP2;
                    value24 = 2 * (e1__EP2 - d0_EP2 / 2) * t_pl__EP2;
                    value25 = EN1993_1_8.Get_V_eff_Rd_ShearBlock(f_u_pl__EP2, f_y_pl__EP2, value23, value24, true, gamma_M0, gamma_M2);
                    value26 = (b_pl__EP2 - 2 * d0_EP2) * t_pl__EP2;
                    value27 = 0;
                    value28 = EN1993_1_8.Get_V_eff_Rd_ShearBlock(f_u_pl__EP2, f_y_pl__EP2, value26, value27, true, gamma_M0, gamma_M2);
                    value31 = double.NaN;
                    value34 = double.NaN;
                }
                if (BoltCount == EN1993_App.CBoltRow.EBoltRowColCount.FourCols)
                {
                    value20 = (BoltGauge + 2 * SecondGauge - 3 * d0_EP2) * t_pl__EP2;
                    value21 = 2 * (e1__EP2 - d0_EP2 / 2) * t_pl__EP2;
                    value22 = EN1993_1_8.Get_V_eff_Rd_ShearBlock(f_u_pl__EP2, f_y_pl__EP2, value20, value21, true, gamma_M0, gamma_M2);
                    value23 = (b_pl__EP2 - BoltGauge - 3 * d0_EP2) * t_pl__EP2;
                    value24 = 2 * (e1__EP2 - d0_EP2 / 2) * t_pl__EP2;
                    value25 = EN1993_1_8.Get_V_eff_Rd_ShearBlock(f_u_pl__EP2, f_y_pl__EP2, value23, value24, true, gamma_M0, gamma_M2);
                    value26 = (b_pl__EP2 - 4 * d0_EP2) * t_pl__EP2;
                    value27 = 0;
                    value28 = EN1993_1_8.Get_V_eff_Rd_ShearBlock(f_u_pl__EP2, f_y_pl__EP2, value26, value27, true, gamma_M0, gamma_M2);
                    value29 = (2 * SecondGauge - 2 * d0_EP2) * t_pl__EP2;
                    value30 = 4 * (e1__EP2 - d0_EP2 / 2) * t_pl__EP2;
                    value31 = EN1993_1_8.Get_V_eff_Rd_ShearBlock(f_u_pl__EP2, f_y_pl__EP2, value29, value30, true, gamma_M0, gamma_M2);
                    value32 = (2 * e2s__EP2.Min() + BoltGauge - 2 * d0_EP2) * t_pl__EP2;
                    value33 = 4 * (e1__EP2 - d0_EP2 / 2) * t_pl__EP2;
                    value34 = EN1993_1_8.Get_V_eff_Rd_ShearBlock(f_u_pl__EP2, f_y_pl__EP2, value32, value33, true, gamma_M0, gamma_M2);
                }
                value35 = CMathHelper.MinValue(value22, value25, value28, value31, value34);
            }
            else
            {
                value35 = double.NaN;
            }

            // Block tearing of the column flange at the top of the column
            if (IsTopOfColumn)
            {
                // Tension area across the column flange outside the bolt gauge, less the holes.
                // The shear path runs from the column top past all rows, less half a hole per row.
                value37 = (b_c - BoltGauge - (BoltCount == EN1993_App.CBoltRow.EBoltRowColCount.FourCols ? 2 * SecondGauge + 3 * BoltPattern.d_0 : BoltPattern.d_0)) * t_f_c;
                // Example: delta 0.05, e_pl 0.02, e_bp 0.03, Σp 0.3 and three rows with d0 = 0.022
                // give 0.4 − 2.5 · 0.022 = 0.345 before doubling and multiplying by t_f_c. V_Rd
                // and weldShear read value39, not value36.
                value38 = 2 * (delta_ColTop_Beam1Top + e_pl + e_bp + BoltPattern.Get_Sum_p_y() - (P1SpacingCount - 0.5) * BoltPattern.d_0) * t_f_c;
                value39 = EN1993_1_8.Get_V_eff_Rd_ShearBlock(f_u_f_c, f_y_f_c, value37, value38, true, gamma_M0, gamma_M2);
                value36 = CMathHelper.MinValue(value39);
            }

            // Shear resistance of the beam web
            double A_v_LowerHaunch__1 = Is_LowerHaunch__1 ? t_w__LowerHaunch__1 * (h__LowerHaunch__1 - t_f__LowerHaunch1_proj) : 0;
            // Each haunch web adds its thickness times the haunch depth less its flange. Example:
            // t_w = 0.008 and h − t_f = 0.185 add 0.00148.
            double A_v_UpperHaunch__1 = Is_UpperHaunch__1 ? t_w__UpperHaunch__1 * (h__UpperHaunch__1 - t_f__UpperHaunch1_proj) : 0;
            // The beam web shear area is projected by 1/cos(inclination) and haunch web areas are
            // added; for splices the weaker beam governs.
            value40 = A_v_b / Math.Cos(Beam_Inclination) + A_v_LowerHaunch__1 + A_v_UpperHaunch__1;
            // For splices the smaller of the two beams' projected shear areas is used.
            if (JointConfig == EJointConfig2.Sp)
            {
                double A_v_LowerHaunch__2 = Is_LowerHaunch__2 ? t_w__LowerHaunch__2 * (h__LowerHaunch__2 - t_f__LowerHaunch2_proj) : 0;
                double A_v_UpperHaunch__2 = Is_UpperHaunch__2 ? t_w__UpperHaunch__2 * (h__UpperHaunch__2 - t_f__UpperHaunch2_proj) : 0;
                double A_v__beam2 = A_v_b__beam2 / Math.Cos(Beam_Inclination__beam2) + A_v_LowerHaunch__2 + A_v_UpperHaunch__2;
                value40 = Math.Min(value40, A_v__beam2);
            }
            // Plastic shear resistance of the web, halved.
            value41 = value40 * f_y_w_b / (Math.Sqrt(3) * gamma_M0) * 0.5;

            // Shear resistance of the web welds
            value42 = 2 * d_b_proj;
            // value42 is the total weld length along the webs: both sides of the beam web plus
            // both sides of each haunch web.
            if (Is_LowerHaunch__1)
            {
                value42 += 2 * (h__LowerHaunch__1 - t_f__LowerHaunch1_proj);
            }
            if (Is_UpperHaunch__1)
            {
                value42 += 2 * (h__UpperHaunch__1 - t_f__UpperHaunch1_proj);
            }
            // Weld strength uses the weaker ultimate strength and the β_w of the steel with the
            // lower yield strength.
            double f_u_weld1 = Math.Min(f_u_f_b, f_u_pl);
            // β_w follows the material with the lower yield strength, taking the beam's value when
            // both yields are equal.
            double beta_w1 = f_y_f_b <= f_y_pl ? EN1993_1_8.beta_w(Beam_Section.Steelgrade, fNA) : EN1993_1_8.beta_w(Plate_Section.Steelgrade, fNA);
            // The resistance is throat area times f_u/(√3 · β_w · γ_M2). Example: 2 · 0.3 · 0.004
            // = 0.0024 of throat area for the beam web; each haunch adds its own web weld throat.
            value43 = (2 * d_b_proj * a_w
                + (Is_LowerHaunch__1 ? 2 * (h__LowerHaunch__1 - t_f__LowerHaunch1_proj) * a_w_LowerHaunch__1 : 0)
                + (Is_UpperHaunch__1 ? 2 * (h__UpperHaunch__1 - t_f__UpperHaunch1_proj) * a_w_UpperHaunch__1 : 0)) * f_u_weld1 / (Math.Sqrt(3) * beta_w1 * gamma_M2);
            double f_u_weld2 = double.NaN;
            double beta_w2 = double.NaN;
            // f_u_weld2 and beta_w2 stay NaN outside splices and are read only in the splice
            // branches.
            if (JointConfig == EJointConfig2.Sp)
            {
                f_u_weld2 = Math.Min(f_u_f_b__beam2, f_u_pl__EP2);
                beta_w2 = f_y_f_b__beam2 <= f_y_pl__EP2 ? EN1993_1_8.beta_w(Beam_Section__beam2.Steelgrade, fNA) : EN1993_1_8.beta_w(Plate_Section__EP2.Steelgrade, fNA);
                value44 = 2 * d_b_proj__beam2;
                if (Is_LowerHaunch__2)
                {
                    value44 += 2 * (h__LowerHaunch__2 - t_f__LowerHaunch2_proj);
                }
                if (Is_UpperHaunch__2)
                {
                    value44 += 2 * (h__UpperHaunch__2 - t_f__UpperHaunch2_proj);
                }
                value45 = (2 * d_b_proj__beam2 * a_w__beam2
                    + (Is_LowerHaunch__2 ? 2 * (h__LowerHaunch__2 - t_f__LowerHaunch2_proj) * a_w_LowerHaunch__2 : 0)
                    + (Is_UpperHaunch__2 ? 2 * (h__UpperHaunch__2 - t_f__UpperHaunch2_proj) * a_w_UpperHaunch__2 : 0)) * f_u_weld2 / (Math.Sqrt(3) * beta_w2 * gamma_M2);
            }

            // Shear resistance per bolt row
            if (ShearResistancePerIndex == null)
            {
                // One dictionary per row is created on the first call and reused for later load
                // cases.
                ShearResistancePerIndex = new Dictionary<int, double>[P1SpacingCount];
            }
            // sumV_Rd_i adds the row minima of every row, including rows outside the leading set.
            double sumV_Rd_i = 0;
            for (int i = 0; i < P1SpacingCount; i++)
            {
                if (ShearResistancePerIndex[i] == null)
                {
                    ShearResistancePerIndex[i] = new Dictionary<int, double>();
                }
                // Each row's shear is the least of the bolt shear, bearing on each connected plate
                // and, for the first external row, block tearing.
                ShearResistancePerIndex[i][aLc] = CMathHelper.MinValue(
                    stageForces[i][aLc],
                    rowDistances[i],
                    JointConfig == EJointConfig2.BeCo ? rowOffsets[i] : double.PositiveInfinity,
                    JointConfig == EJointConfig2.Sp ? rowLevels[i] : double.PositiveInfinity,
                    i == 0 && boltRows1[i].IsExternal ? value19 : double.PositiveInfinity,
                    JointConfig == EJointConfig2.Sp && i == 0 && boltRows2[i].IsExternal ? value35 : double.PositiveInfinity);
                sumV_Rd_i += ShearResistancePerIndex[i][aLc];
            }

            // Column-top block tearing limits joint shear only in the reversed run of a
            // beam-to-column joint at the column top.
            bool isColumnTopBlockTearing = JointConfig == EJointConfig2.BeCo && IsTopOfColumn && isReverse;
            // value39 is computed only at a column top, and the flag requires IsTopOfColumn, so it
            // is read only when it exists.
            V_Rd[aLc] = CMathHelper.MinValue(
                sumV_Rd_i,
                value41,
                value43,
                JointConfig == EJointConfig2.Sp ? value45 : double.PositiveInfinity,
                isColumnTopBlockTearing ? value39 : double.PositiveInfinity);

            // Required weld thicknesses
            double weldForce = CompBearing
                ? 0
                : MNInteractionConsideration == CCalc_FrameJoint.MNInteractionConsiderationType.None
                    ? CollectColumnValues(F_t_Rd_i, aLc).Sum()
                    : F_c_Rd[aLc].First();
            // weldForce is zero with compression bearing; otherwise it is the sum of the row
            // tensions when M–N interaction is off, or the first compression resistance. weldShear
            // keeps the bolt, bearing, tearing and web terms of V_Rd but not the weld resistances.
            double weldShear = CMathHelper.MinValue(
                sumV_Rd_i,
                value41,
                isColumnTopBlockTearing ? value39 : double.PositiveInfinity);
            // The weld takes the higher yield strength of beam flange and plate, together with the
            // lower ultimate strength found earlier.
            double f_y_weld1 = Math.Max(f_y_f_b, f_y_pl);
            double a_f_req_1 = 0;
            double a_w_req_1 = 0;
            // ComputeStiffenedRowCapacity returns the required flange and web throats from the row
            // T-stubs of end plate 1, tableH and the two weld forces.
            ComputeStiffenedRowCapacity(helperElements1, weldForce, weldShear, tableH[aLc], platesInBendingB, EndPlate1Bending_Group, F_BWT1_Rd, F_BWT1_Group_Rd,
                m_x__EP1, n_x__EP1, e_y__EP1, s_y__EP1, h_b_proj, b_b, t_fo_b_proj, t_w_b, r_b_proj,
                Is_LowerHaunch__1, Is_LowerGusset__1, h__LowerHaunch__1, t_w__LowerHaunch__1,
                Is_UpperHaunch__1, Is_UpperGusset__1, h__UpperHaunch__1, t_w__UpperHaunch__1,
                f_y_weld1, f_u_weld1, beta_w1, gamma_M0, gamma_M2, fNA, out a_f_req_1, out a_w_req_1, int.MaxValue);
            // Required flange weld is raised by 20% when either plate overhang u1 is negative.
            a_f_req[aLc] = (u1__EP1 < 0 || u1n__EP1 < 0) ? 1.2 * a_f_req_1 : a_f_req_1;
            a_w_req[aLc] = a_w_req_1;

            // Weld checks and their error messages are produced only when IsCiaUndefined is set.
            if (IsCiaUndefined)
            {
                // Each check passes when the provided throat reaches the required one; a failed
                // check adds an error message with the stiffener label and the required size
                // formatted as a length.
                checkResults1[aLc] = new CCheckRes(StringResources.GetString(83888), "", StringResources.GetString(83899), a_f >= a_f_req[aLc], CLng.TranslateString(CLng.EDest.Html, StringResources.GetString(83970)), "", "");
                if (!checkResults1[aLc].Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.Data, null, CLng.TranslateString(CLng.EDest.Html, StringResources.GetString(84025)),
                        new object[] { BuildStiffenerLabel(aLc), CUnts.GetFormattedValuePlusUnit(EUnit.m, a_f_req[aLc]) }));
                }
                // The beam web weld check compares the provided a_w with the required web throat
                // in the same way.
                checkResults4[aLc] = new CCheckRes(StringResources.GetString(84072), "", StringResources.GetString(84083), a_w >= a_w_req[aLc], CLng.TranslateString(CLng.EDest.Html, StringResources.GetString(84154)), "", "");
                if (!checkResults4[aLc].Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.Data, null, CLng.TranslateString(CLng.EDest.Html, StringResources.GetString(84209)),
                        new object[] { BuildStiffenerLabel(aLc), CUnts.GetFormattedValuePlusUnit(EUnit.m, a_w_req[aLc]) }));
                }
                if (Is_LowerHaunch__1)
                {
                    // Haunch flange weld checks use the same required flange throat as the beam
                    // flange, so a_f_req[aLc] applies to every flange weld of beam 1.
                    checkResults3[aLc] = new CCheckRes(StringResources.GetString(84256), "", StringResources.GetString(84279), a_f_LowerHaunch__1 >= a_f_req[aLc], CLng.TranslateString(CLng.EDest.Html, StringResources.GetString(84364)), "", "");
                    if (!checkResults3[aLc].Passed)
                    {
                        fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.Data, null, CLng.TranslateString(CLng.EDest.Html, StringResources.GetString(84409)),
                            new object[] { BuildStiffenerLabel(aLc), CUnts.GetFormattedValuePlusUnit(EUnit.m, a_f_req[aLc]) }));
                    }
                }
                // The web weld check also runs for a gusset without a haunch, comparing
                // a_w_LowerHaunch__1 with the required web throat of beam 1.
                if (Is_LowerHaunch__1 || Is_LowerGusset__1)
                {
                    checkResults6[aLc] = new CCheckRes(StringResources.GetString(84446), "", StringResources.GetString(84469), a_w_LowerHaunch__1 >= a_w_req[aLc], CLng.TranslateString(CLng.EDest.Html, StringResources.GetString(84554)), "", "");
                    if (!checkResults6[aLc].Passed)
                    {
                        fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.Data, null, CLng.TranslateString(CLng.EDest.Html, StringResources.GetString(84599)),
                            new object[] { BuildStiffenerLabel(aLc), CUnts.GetFormattedValuePlusUnit(EUnit.m, a_w_req[aLc]) }));
                    }
                }
                if (Is_UpperHaunch__1)
                {
                    checkResults2[aLc] = new CCheckRes(StringResources.GetString(84636), "", StringResources.GetString(84279), a_f_UpperHaunch__1 >= a_f_req[aLc], CLng.TranslateString(CLng.EDest.Html, StringResources.GetString(84364)), "", "");
                    if (!checkResults2[aLc].Passed)
                    {
                        fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.Data, null, CLng.TranslateString(CLng.EDest.Html, StringResources.GetString(84409)),
                            new object[] { BuildStiffenerLabel(aLc), CUnts.GetFormattedValuePlusUnit(EUnit.m, a_f_req[aLc]) }));
                    }
                }
                if (Is_UpperHaunch__1 || Is_UpperGusset__1)
                {
                    checkResults5[aLc] = new CCheckRes(StringResources.GetString(84659), "", StringResources.GetString(84469), a_w_UpperHaunch__1 >= a_w_req[aLc], CLng.TranslateString(CLng.EDest.Html, StringResources.GetString(84554)), "", "");
                    if (!checkResults5[aLc].Passed)
                    {
                        fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.Data, null, CLng.TranslateString(CLng.EDest.Html, StringResources.GetString(84599)),
                            new object[] { BuildStiffenerLabel(aLc), CUnts.GetFormattedValuePlusUnit(EUnit.m, a_w_req[aLc]) }));
                    }
                }
            }

            // Splices repeat the weld demand for beam 2 with the same weldForce and weldShear, its
            // own materials, and the 20 % increase when its plate overhangs are negative.
            if (JointConfig == EJointConfig2.Sp)
            {
                double f_y_weld2 = Math.Max(f_y_f_b__beam2, f_y_pl__EP2);
                double a_f_req_2 = 0;
                double a_w_req_2 = 0;
                ComputeStiffenedRowCapacity(helperElements2, weldForce, weldShear, tableH[aLc], platesInBendingC, EndPlate2Bending_Group, F_BWT2_Rd, F_BWT2_Group_Rd,
                    m_x__EP2, n_x__EP2, e_y__EP2, s_y__EP2, h_b_proj__beam2, b_b__beam2, t_fo_b_proj__beam2, t_w_b__beam2, r_b_proj__beam2,
                    Is_LowerHaunch__2, Is_LowerGusset__2, h__LowerHaunch__2, t_w__LowerHaunch__2,
                    Is_UpperHaunch__2, Is_UpperGusset__2, h__UpperHaunch__2, t_w__UpperHaunch__2,
                    f_y_weld2, f_u_weld2, beta_w2, gamma_M0, gamma_M2, fNA, out a_f_req_2, out a_w_req_2, int.MaxValue);
                a_f_req__beam2[aLc] = (u1__EP2 < 0 || u1n__EP2 < 0) ? 1.2 * a_f_req_2 : a_f_req_2;
                a_w_req__beam2[aLc] = a_w_req_2;

                if (IsCiaUndefined)
                {
                    checkResults7[aLc] = new CCheckRes(StringResources.GetString(84682), "", StringResources.GetString(83899), a_f__beam2 >= a_f_req__beam2[aLc], CLng.TranslateString(CLng.EDest.Html, StringResources.GetString(83970)), "", "");
                    if (!checkResults7[aLc].Passed)
                    {
                        fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.Data, null, CLng.TranslateString(CLng.EDest.Html, StringResources.GetString(84025)),
                            new object[] { BuildStiffenerLabel(aLc), CUnts.GetFormattedValuePlusUnit(EUnit.m, a_f_req__beam2[aLc]) }));
                    }
                    checkResults10[aLc] = new CCheckRes(StringResources.GetString(84707), "", StringResources.GetString(84083), a_w__beam2 >= a_w_req__beam2[aLc], CLng.TranslateString(CLng.EDest.Html, StringResources.GetString(84154)), "", "");
                    if (!checkResults10[aLc].Passed)
                    {
                        fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.Data, null, CLng.TranslateString(CLng.EDest.Html, StringResources.GetString(84209)),
                            new object[] { BuildStiffenerLabel(aLc), CUnts.GetFormattedValuePlusUnit(EUnit.m, a_w_req__beam2[aLc]) }));
                    }
                    if (Is_LowerHaunch__2)
                    {
                        checkResults9[aLc] = new CCheckRes(StringResources.GetString(84732), "", StringResources.GetString(84769), a_f_LowerHaunch__2 >= a_f_req__beam2[aLc], CLng.TranslateString(CLng.EDest.Html, StringResources.GetString(84364)), "", "");
                        if (!checkResults9[aLc].Passed)
                        {
                            fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.Data, null, CLng.TranslateString(CLng.EDest.Html, StringResources.GetString(84409)),
                                new object[] { BuildStiffenerLabel(aLc), CUnts.GetFormattedValuePlusUnit(EUnit.m, a_f_req__beam2[aLc]) }));
                        }
                    }
                    if (Is_LowerHaunch__2 || Is_LowerGusset__2)
                    {
                        checkResults12[aLc] = new CCheckRes(StringResources.GetString(84856), "", StringResources.GetString(84893), a_w_LowerHaunch__2 >= a_w_req__beam2[aLc], CLng.TranslateString(CLng.EDest.Html, StringResources.GetString(84554)), "", "");
                        if (!checkResults12[aLc].Passed)
                        {
                            fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.Data, null, CLng.TranslateString(CLng.EDest.Html, StringResources.GetString(84599)),
                                new object[] { BuildStiffenerLabel(aLc), CUnts.GetFormattedValuePlusUnit(EUnit.m, a_w_req__beam2[aLc]) }));
                        }
                    }
                    if (Is_UpperHaunch__2)
                    {
                        checkResults8[aLc] = new CCheckRes(StringResources.GetString(84980), "", StringResources.GetString(84769), a_f_UpperHaunch__2 >= a_f_req__beam2[aLc], CLng.TranslateString(CLng.EDest.Html, StringResources.GetString(84364)), "", "");
                        if (!checkResults8[aLc].Passed)
                        {
                            fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.Data, null, CLng.TranslateString(CLng.EDest.Html, StringResources.GetString(84409)),
                                new object[] { BuildStiffenerLabel(aLc), CUnts.GetFormattedValuePlusUnit(EUnit.m, a_f_req__beam2[aLc]) }));
                        }
                    }
                    if (Is_UpperHaunch__2 || Is_UpperGusset__2)
                    {
                        checkResults11[aLc] = new CCheckRes(StringResources.GetString(85017), "", StringResources.GetString(84893), a_w_UpperHaunch__2 >= a_w_req__beam2[aLc], CLng.TranslateString(CLng.EDest.Html, StringResources.GetString(84554)), "", "");
                        if (!checkResults11[aLc].Passed)
                        {
                            fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.Data, null, CLng.TranslateString(CLng.EDest.Html, StringResources.GetString(84599)),
                                new object[] { BuildStiffenerLabel(aLc), CUnts.GetFormattedValuePlusUnit(EUnit.m, a_w_req__beam2[aLc]) }));
                        }
                    }
                }
            }

            // Calculation with reversed moment
            if (!isReverse)
            {
                // The reversed moment is calculated only when fewer than two rows lie outside the
                // leading set. The reversed run has isReverse set, so it never recurses.
                if (P1SpacingCount - LeadingRowCount < 2)
                {
                    // The reversed run gets a new pattern from BoltPattern.Reverse, a new
                    // instance, and copies of all inputs with signs and offsets mirrored.
                    EN1993_App.CBoltPattern reversedPattern = BoltPattern.Reverse();
                    revCalc = new CCalc_EP(StringResources.GetString(85054), StringResources.GetString(85069), fLog);
                    // The second beam position is mirrored about the beam depths as −(Pos + h2 −
                    // h1), so equal beams with Pos = 0 give 0.
                    revCalc.SetGeneralData(fIsDoubleSided, -(Pos_Z__Beam2RelativeToBeam1Top + h_b_proj__beam2 - h_b_proj), fIsOtherSideMresist, L_b, IsBraced, Is_Kb_div_Kc_greater_01, fNA, GlobalAnalysis, JointDesignMethod, MNInteractionConsideration, false);
                    revCalc.SetBeam1(Beam_Section_IH, Beam_Notches, Beam_Bitmap, -Beam_Inclination);
                    // ResetAndRecalculate receives the reversed pattern together with e1n__EP1 in
                    // place of e1__EP1.
                    revCalc.ResetAndRecalculate(reversedPattern, e1n__EP1, true);
                    // Plate offset mirrored about the beam depth: 0.5 − 0.6 − (−0.05) = −0.05 for
                    // a symmetric plate.
                    double e_pl_rev = h_b_proj - h_pl - e_pl;
                    revCalc.SetPlateData(Plate_Section, b_pl, e_pl_rev, EPBitmap, alternativeMethod, use_e_stern);
                    // Welds and the compression-bearing flag are copied unchanged.
                    revCalc.SetWelds(FlangeWeld, WebWeld, OptimWeld, CompBearing);
                    if (Is_LowerGusset__1)
                    {
                        revCalc.SetLowerGusset1(h__LowerHaunch__1, t_w__LowerHaunch__1, L__LowerHaunch__1, a_w_LowerHaunch__1);
                    }
                    if (Is_UpperGusset__1)
                    {
                        revCalc.SetUpperGusset1(h__UpperHaunch__1, t_w__UpperHaunch__1, L__UpperHaunch__1, a_w_UpperHaunch__1);
                    }
                    if (Is_LowerHaunch__1)
                    {
                        revCalc.SetLowerHaunch1(b__LowerHaunch__1, h__LowerHaunch__1, t_f__LowerHaunch__1, t_w__LowerHaunch__1, L__LowerHaunch__1, a_f_LowerHaunch__1, a_w_LowerHaunch__1, IsLowerBeamStiffener__1);
                    }
                    if (Is_UpperHaunch__1)
                    {
                        revCalc.SetUpperHaunch1(b__UpperHaunch__1, h__UpperHaunch__1, t_f__UpperHaunch__1, t_w__UpperHaunch__1, L__UpperHaunch__1, a_f_UpperHaunch__1, a_w_UpperHaunch__1, IsUpperBeamStiffener__1);
                    }
                    if (JointConfig == EJointConfig2.BeCo)
                    {
                        revCalc.SetSupportMember(SuppMember_Section_IH, ConnFace, IsTopOfColumn, ColExt, false, double.NaN, double.NaN, SuppMember_Bitmap);
                    }
                    if (fIsDoubleSided)
                    {
                        revCalc.SetBeam2(Beam_Section_IH__beam2, Beam_Bitmap__beam2, -Beam_Inclination__beam2);
                        // Example: h_b_proj__beam2 = 0.5, h_pl__EP2 = 0.6 and e_pl__EP2 = −0.05
                        // give 0.5 − 0.6 + 0.05 = −0.05.
                        double e_pl_rev__EP2 = h_b_proj__beam2 - h_pl__EP2 - e_pl__EP2;
                        // The second plate and its welds are passed only when a plate-2 section
                        // exists; gussets and haunches of beam 2 are set either way.
                        if (Plate_Section__EP2 != null)
                        {
                            revCalc.SetPlateEp2(Plate_Section__EP2, b_pl__EP2, e_pl_rev__EP2);
                            revCalc.SetBeam2Welds(FlangeWeld__beam2, WebWeld__beam2);
                        }
                        if (Is_LowerGusset__2)
                        {
                            revCalc.SetLowerGusset2(h__LowerHaunch__2, t_w__LowerHaunch__2, L__LowerHaunch__2, a_w_LowerHaunch__2);
                        }
                        if (Is_UpperGusset__2)
                        {
                            revCalc.SetUpperGusset2(h__UpperHaunch__2, t_w__UpperHaunch__2, L__UpperHaunch__2, a_w_UpperHaunch__2);
                        }
                        if (Is_LowerHaunch__2)
                        {
                            revCalc.SetLowerHaunch2(b__LowerHaunch__2, h__LowerHaunch__2, t_f__LowerHaunch__2, t_w__LowerHaunch__2, L__LowerHaunch__2, a_f_LowerHaunch__2, a_w_LowerHaunch__2, IsLowerBeamStiffener__2);
                        }
                        if (Is_UpperHaunch__2)
                        {
                            revCalc.SetUpperHaunch2(b__UpperHaunch__2, h__UpperHaunch__2, t_f__UpperHaunch__2, t_w__UpperHaunch__2, L__UpperHaunch__2, a_f_UpperHaunch__2, a_w_UpperHaunch__2, IsUpperBeamStiffener__2);
                        }
                    }
                    // The diagonal stiffener position is flipped together with the moment.
                    revCalc.SetStiffeners(IsTopStiff, IsBottomStiff, IsDiagStiff, !IsDiagStiffAtBottom, t_st, b_st, a_f_st, a_w_st, e_st, f_y_st, f_u_st, IsHorizStiffContinuous);
                    revCalc.SetWebPlates(IsLeftWebPlate, IsRightWebPlate, t_wp, a_w_wp, WebPlateStyle);
                    revCalc.JointSettings = JointSettings;
                    // Every load case is copied with the same axial and column forces but negated
                    // beam shears and moments, so the reversed run can be read with any aLc.
                    foreach (int lc in LoadCaseSet.Keys)
                    {
                        revCalc.AddLoadCase(LoadCaseSet[lc].Name, lc, LoadCaseSet[lc].IsConstructionState, N_b_Ed(lc), N_b_other_Ed(lc), -V_b_Ed(lc), -V_b_other_Ed(lc), -M_b_Ed(lc), -M_other_Ed(lc), N_c1_Ed(lc), M_c1_Ed(lc), V_c1_Ed(lc));
                    }
                    // If the data check reports an error, no reversed result is written for aLc,
                    // and any earlier entry under that key stays.
                    revCalc.DoDataCheck();
                    if (!revCalc.Messages.HasMsgs(EMsgType.Error))
                    {
                        revCalc.PrepareCalculation();
                        revCalc.RunCalculation();
                        // Reversed results are read by the same load-case key, so the reversed run
                        // must have that load case; this is ensured by adding every load case
                        // above.
                        M_Rd_rev[aLc] = revCalc.tableH[aLc];
                        // The reversed moment, the reversed shear and the reversed run's stiffness
                        // tableQ are stored under the same key.
                        ReverseShearResistance[aLc] = revCalc.V_Rd[aLc];
                        tableS[aLc] = revCalc.tableQ[aLc];
                    }
                    // For negative moments the reversed run's messages replace this run's
                    // messages.
                    if (isNegMoment(aLc) && !isReverse)
                    {
                        fMessages.ClearMsgs();
                        foreach (CMsg msg in revCalc.Messages.GetMsgList())
                        {
                            fMessages.AddMsg(msg);
                        }
                    }
                }
                else
                {
                    // With two or more rows outside the leading set no reversed run happens, and
                    // the reversed results are set to zero.
                    M_Rd_rev[aLc] = 0;
                    ReverseShearResistance[aLc] = 0;
                    tableS[aLc] = 0;
                }
            }

            // Results
            CCalcRess groupSameLCbolts = new CCalcRess(fLog, fMessages);
            groupSameLCbolts.SetActGroup("");
            // Beam-to-column output reports entry 0 of the column web in compression and the shear
            // component stored for aLc.
            if (JointConfig == EJointConfig2.BeCo)
            {
                groupSameLCbolts.AddResult(new CDoubleRes(StringResources.GetString(85118), StringResources.GetString(85129), ColumnWebInCompression[aLc][0].F_CWC_Rd_constr, CUnts.GetUnit(EUnit.kN), CLng.TranslateString(CLng.EDest.Tooltips, StringResources.GetString(85164)), "", ""));
                groupSameLCbolts.AddResult(new CDoubleRes(StringResources.GetString(85225), StringResources.GetString(85236), ColumnWebInShear[aLc].F_CWS_Rd_constr, CUnts.GetUnit(EUnit.kN), CLng.TranslateString(CLng.EDest.Tooltips, StringResources.GetString(85271)), "", ""));
            }
            if (Is_LowerHaunch__1)
            {
                groupSameLCbolts.AddResult(new CDoubleRes(StringResources.GetString(85320), StringResources.GetString(85331), HaunchFlangeInCompression__1_lower.F_Rd, CUnts.GetUnit(EUnit.kN), CLng.TranslateString(CLng.EDest.Tooltips, StringResources.GetString(85366)), "", ""));
                groupSameLCbolts.AddResult(new CDoubleRes(StringResources.GetString(85433), StringResources.GetString(85444), F_BWC1_Rd, CUnts.GetUnit(EUnit.kN), CLng.TranslateString(CLng.EDest.Tooltips, StringResources.GetString(85479)), "", ""));
            }
            else
            {
                // Without a lower haunch the beam-flange component must exist, because its
                // DesignResistance is reported directly.
                groupSameLCbolts.AddResult(new CDoubleRes(StringResources.GetString(85536), StringResources.GetString(85547), BeamFlangeAndWebInCompression__1_lower.DesignResistance, CUnts.GetUnit(EUnit.kN), CLng.TranslateString(CLng.EDest.Tooltips, StringResources.GetString(85582)), "", ""));
            }
            if (JointConfig == EJointConfig2.Sp)
            {
                if (Is_LowerHaunch__2)
                {
                    groupSameLCbolts.AddResult(new CDoubleRes(StringResources.GetString(85645), StringResources.GetString(85658), HaunchFlangeInCompression__2_lower.F_Rd, CUnts.GetUnit(EUnit.kN), CLng.TranslateString(CLng.EDest.Tooltips, StringResources.GetString(85366)), "", ""));
                    groupSameLCbolts.AddResult(new CDoubleRes(StringResources.GetString(85695), StringResources.GetString(85708), F_BWC2_Rd, CUnts.GetUnit(EUnit.kN), CLng.TranslateString(CLng.EDest.Tooltips, StringResources.GetString(85479)), "", ""));
                }
                else
                {
                    groupSameLCbolts.AddResult(new CDoubleRes(StringResources.GetString(85745), StringResources.GetString(85547), BeamFlangeAndWebInCompression__2_lower.DesignResistance, CUnts.GetUnit(EUnit.kN), CLng.TranslateString(CLng.EDest.Tooltips, StringResources.GetString(85582)), "", ""));
                }
            }

            // Tension, shear, lever arm and failure mode are reported for the leading rows; the
            // loop after this one adds only the shear of the remaining rows.
            for (int i = 0; i < LeadingRowCount; i++)
            {
                groupSameLCbolts.AddResult(new CDoubleRes("F_t_Rd_i" + i, String.Format(StringResources.GetString(85773), i + 1), F_t_Rd_i[i][aLc], CUnts.GetUnit(EUnit.kN), CLng.TranslateString(CLng.EDest.Tooltips, "Reduced tensile resistance of end plate in bolt row"), "", ""));
                groupSameLCbolts.AddResult(new CDoubleRes("V_Rd_i" + i, String.Format(StringResources.GetString(85892), i + 1), ShearResistancePerIndex[i][aLc], CUnts.GetUnit(EUnit.kN), CLng.TranslateString(CLng.EDest.Tooltips, StringResources.GetString(55088)), "", ""));
                groupSameLCbolts.AddResult(new CDoubleRes("h_z_" + i, String.Format(StringResources.GetString(85934), i + 1), h_z[i], CUnts.GetUnit(EUnit.m), CLng.TranslateString(CLng.EDest.Tooltips, "Lever arm of bolt row. (in the reference often referred to as Z"), "", ""));
                groupSameLCbolts.AddResult(new CEnumRes("FailureModes_" + i, StringResources.GetString(86005) + (i + 1), FailureModes[i][aLc], "TranslatedFailureModes", "", ""));
            }
            groupSameLCbolts.AddResult(new CEnumRes(StringResources.GetString(86077), StringResources.GetString(86082), MainFailureMode[aLc], StringResources.GetString(86107), "", ""));
            // This block runs only when some rows lie outside the leading set.
            if (LeadingRowCount < P1SpacingCount)
            {
                for (int i = LeadingRowCount; i < P1SpacingCount; i++)
                {
                    groupSameLCbolts.AddResult(new CDoubleRes("V_Rd_i" + i, String.Format(StringResources.GetString(85892), i + 1), ShearResistancePerIndex[i][aLc], CUnts.GetUnit(EUnit.kN), CLng.TranslateString(CLng.EDest.Tooltips, StringResources.GetString(55088)), "", ""));
                }
            }
            // Ht_Rd shows the first compression resistance, the same limit that cut the row
            // tensions above.
            groupSameLCbolts.AddResult(new CDoubleRes("Ht_Rd", StringResources.GetString(86157), F_c_Rd[aLc][0], CUnts.GetUnit(EUnit.kN), CLng.TranslateString(CLng.EDest.Tooltips, "Tensile resistance of bolt group (is the minimum of all tension resistances of all bolts)"), "", ""));
            groupSameLCbolts.AddResult(new CDoubleRes("z_eq_k", "Equivalent lever arm", z_eq_k, CUnts.GetUnit(EUnit.m), CLng.TranslateString(CLng.EDest.Tooltips, "Equivalent lever arm "), "", ""));
            // The shear entry exists only for beam-to-column joints, so this check keeps splices
            // from reading a missing key.
            if (ColumnWebInShear.ContainsKey(aLc))
            {
                groupSameLCbolts.AddResult(new CDoubleRes("k_3", "effective width in",
                    ColumnWebInShear[aLc].F_CWS_Rd_constr_ohneBeta, CUnts.GetUnit(EUnit.kN),
                    CLng.TranslateString(CLng.EDest.Tooltips,
                        "effective width"), "", ""));
            }
            groupSameLCbolts.SetActGroup("Initial rotational stiffness according to EN 1993-1-8 6.3.1 and 5.4.3(5)");
            groupSameLCbolts.AddResult(new CDoubleRes("Mref", "Reference moment", tableJ[aLc], CUnts.GetUnit(EUnit.kNm), CLng.TranslateString(CLng.EDest.Tooltips, "Reference moment"), "", ""));
            groupSameLCbolts.AddResult(new CDoubleRes("Mred_u", "Reduced reference moment", tableH[aLc], CUnts.GetUnit(EUnit.kNm), CLng.TranslateString(CLng.EDest.Tooltips, "Reduced reference moment"), "", ""));
            groupSameLCbolts.AddResult(new CDoubleRes(StringResources.GetString(86605), StringResources.GetString(86618), tableI[aLc], CUnts.GetUnit(EUnit.kNm), CLng.TranslateString(CLng.EDest.Tooltips, StringResources.GetString(86653)), "", ""));
            groupSameLCbolts.AddResult(new CDoubleRes(StringResources.GetString(86716), StringResources.GetString(86731), tableP[aLc], CUnts.GetUnit(EUnit.kNmPerRad), CLng.TranslateString(CLng.EDest.Tooltips, StringResources.GetString(45728)), "", ""));
            groupSameLCbolts.AddResult(new CDoubleRes(StringResources.GetString(86766), StringResources.GetString(86785), tableQ[aLc], CUnts.GetUnit(EUnit.kNmPerRad), CLng.TranslateString(CLng.EDest.Tooltips, StringResources.GetString(45609)), "", ""));
            groupSameLCbolts.AddResult(new CDoubleRes(StringResources.GetString(86812), StringResources.GetString(86785), tableR[aLc], CUnts.GetUnit(EUnit.kNmPerRad), CLng.TranslateString(CLng.EDest.Tooltips, StringResources.GetString(45609)), "", ""));
            // isElasticBoltForces still holds its state after the last row of the final pass.
            if (isElasticBoltForces)
            {
                groupSameLCbolts.AddResult(new CTextRes("ResolveDistrOfTentionForces", "Reduced tensile resistance", StringResources.GetString(86899) + CLng.TranslateString(CLng.EDest.Tooltips, "due to elastic distribution of tension forces") + StringResources.GetString(86985), "", "", ""));
            }
            groupSameLCbolts.AddResult(new CDoubleRes("V_Rd", StringResources.GetString(3202), V_Rd[aLc], CUnts.GetUnit(EUnit.kN), CLng.TranslateString(CLng.EDest.Tooltips, "step 1"), "", ""));
            groupSameLCbolts.AddResult(new CDoubleRes("a_f_req", "Necessary weld throat thickness, flange", a_f_req[aLc], CUnts.GetUnit(EUnit.m), CLng.TranslateString(CLng.EDest.Tooltips, StringResources.GetString(87042)), "", ""));
            groupSameLCbolts.AddResult(new CDoubleRes("a_w_req", "Necessary weld throat thickness, web", a_w_req[aLc], CUnts.GetUnit(EUnit.m), CLng.TranslateString(CLng.EDest.Tooltips, StringResources.GetString(87155)), "", ""));
            if (JointConfig == EJointConfig2.Sp)
            {
                groupSameLCbolts.AddResult(new CDoubleRes("a_f_req_2", StringResources.GetString(87241), a_f_req__beam2[aLc], CUnts.GetUnit(EUnit.m), CLng.TranslateString(CLng.EDest.Tooltips, StringResources.GetString(87042)), "", ""));
                groupSameLCbolts.AddResult(new CDoubleRes("a_w_req_2", StringResources.GetString(87321), a_w_req__beam2[aLc], CUnts.GetUnit(EUnit.m), CLng.TranslateString(CLng.EDest.Tooltips, StringResources.GetString(87155)), "", ""));
            }
            groupSameLCbolts.AddResult(new CDoubleRes("a_w_eq", "The ratio of the minimum stress ratio to the maximum stress ratio", GetBeta(aLc), CUnts.GetUnit(EUnit.None), CLng.TranslateString(CLng.EDest.Tooltips, StringResources.GetString(40456)), "", ""));
            // For negative moments the reversed run's results are shown instead, when present;
            // otherwise this load case gets no main result.
            if (!isReverse && isNegMoment(aLc))
            {
                if (revCalc != null)
                {
                    if (revCalc.MainResults != null)
                    {
                        if (revCalc.MainResults.ContainsKey(aLc))
                        {
                            MainResults[aLc] = revCalc.MainResults[aLc];
                        }
                    }
                }
            }
            else
            {
                MainResults[aLc] = groupSameLCbolts;
            }
            // Batch output runs only in batch mode and appends to the batch file path.
            if (Library.BaseApplication.CAppInfo.ApplicationIsBatch)
            {
                List<string> resultsCSV = new List<string>();
                // Moment and shear are divided by 1000 and the throats multiplied by 1000 before
                // formatting.
                resultsCSV.Add(String.Format(StringResources.GetString(87377), tableJ[aLc] / 1000.0));
                resultsCSV.Add(String.Format(StringResources.GetString(87412), V_Rd[aLc] / 1000.0));
                resultsCSV.Add(String.Format(StringResources.GetString(87445), MainFailureMode[aLc].ToString()));
                resultsCSV.Add(String.Format(StringResources.GetString(87486), a_f_req[aLc] * 1000.0));
                resultsCSV.Add(String.Format(StringResources.GetString(87519), a_w_req[aLc] * 1000.0));
                for (int i = 0; i < LeadingRowCount; i++)
                {
                    // F_tmin starts at +∞ and takes the group minima again, now using the final
                    // row tensions after the compression cut.
                    double F_tmin = double.PositiveInfinity;
                    int j = 0;
                    double sumOfFt = 0;
                    foreach (CPlateInBending_Cpnt EP1BGroup in EndPlate1Bending_Group[i])
                    {
                        // ++j runs before the index, so the first group subtracts row i − 1 and
                        // the second rows i − 1 and i − 2. Example: groups of 300 and 420 with
                        // rows above at 120 and 100 give 180 and 200.
                        F_tmin = CMathHelper.MinValue(F_tmin,
                            EP1BGroup.F_PlB_Rd - (sumOfFt += F_t_Rd_i[i - ++j][aLc]));
                    }
                    // j and the running sum are reset before each group list, so every list starts
                    // again from row i − 1.
                    j = 0;
                    sumOfFt = 0;
                    foreach (double bwtGroup in F_BWT1_Group_Rd[i])
                    {
                        F_tmin = CMathHelper.MinValue(F_tmin, bwtGroup - (sumOfFt += F_t_Rd_i[i - ++j][aLc]));
                    }
                    if (JointConfig == EJointConfig2.BeCo)
                    {
                        j = 0;
                        sumOfFt = 0;
                        foreach (CColumnWebInTension_Cpnt CWTGroup in ColumnWebInTension_Group[i][aLc])
                        {
                            F_tmin = CMathHelper.MinValue(F_tmin,
                                CWTGroup.ColumnWebInTensionResistance - (sumOfFt += F_t_Rd_i[i - ++j][aLc]));
                        }
                        j = 0;
                        sumOfFt = 0;
                        foreach (CPlateInBending_Cpnt CFBGroup in ColumnFlangeInBending_Group[i])
                        {
                            F_tmin = CMathHelper.MinValue(F_tmin,
                                CFBGroup.F_PlB_Rd - (sumOfFt += F_t_Rd_i[i - ++j][aLc]));
                        }
                        // The row value is the least of the single-row resistances and F_tmin,
                        // divided by 1000, with the row index starting at 0.
                        resultsCSV.Add(String.Format(StringResources.GetString(87552), i, CMathHelper.MinValue(
                            F_CWT_Rd[i][aLc],
                            F_CFB_Rd[i],
                            F_EPB1_Rd[i], F_BWT1_Rd[i],
                            F_tmin) / 1000.0));
                    }
                    else if (JointConfig == EJointConfig2.Sp)
                    {
                        j = 0;
                        sumOfFt = 0;
                        foreach (CPlateInBending_Cpnt EP2BGroup in EndPlate2Bending_Group[i])
                        {
                            F_tmin = CMathHelper.MinValue(F_tmin,
                                EP2BGroup.F_PlB_Rd - (sumOfFt += F_t_Rd_i[i - ++j][aLc]));
                        }
                        j = 0;
                        sumOfFt = 0;
                        foreach (double bwt2Group in F_BWT2_Group_Rd[i])
                        {
                            F_tmin = CMathHelper.MinValue(F_tmin,
                                bwt2Group - (sumOfFt += F_t_Rd_i[i - ++j][aLc]));
                        }
                        resultsCSV.Add(String.Format(StringResources.GetString(87552), i, CMathHelper.MinValue(
                            F_EPB1_Rd[i], F_BWT1_Rd[i],
                            F_EPB2_Rd[i], F_BWT2_Rd[i],
                            F_tmin) / 1000.0));
                    }
                }
                // The closing underscore ends this load case's block.
                resultsCSV.Add("_");
                // Values are joined with underscores and appended without a newline, so
                // consecutive load cases run together in the batch file.
                System.IO.File.AppendAllText(Library.BaseApplication.CAppInfo.BatchPath, string.Join("_", resultsCSV.ToArray()));
            }
        }

        #endregion
    }
}
