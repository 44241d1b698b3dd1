/*
 * Computes the design resistance of one brace joined to a lattice girder chord through a welded
 * flat plate and a bolt group. The setters copy the angle, the brace section, the plate section
 * and the bolt pattern into fields, and each marks a data section. DoDataCheck then derives the
 * bolt-group sums, the edge distances and the required weld throat, and runs the EN 1993-1-8
 * spacing checks, turning each failed check into a message. DoCalculate, once per load case,
 * evaluates the bolt, plate and brace resistances. It stores their minimum as the tension
 * resistance and zero as the compression resistance, and Get_N_i_Rd returns these to the base
 * class. SetBoltPattern must run before DoDataCheck and DoCalculate, because both dereference
 * BoltPattern.
 */
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Language;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Units;
using RALDATIA.Library.Helper;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace RALDATIA.Eurocode.JointCalc
{
    /// <summary>
    /// Class to deal with a lattice girder joint with a flat plate, bolts and a brace.
    /// </summary>  
    [LanguageClass]
    public class CCalc_LatticeGirder_FP_Brace : CCalc_LatticeGirderJoint
    {
        /// <summary>
        /// Brace angle in radians, set by SetTheta and used only through sine and cosine
        /// projections.
        /// </summary>
        protected double Theta;

        protected EN1993_App.CL_Section Brace_Section;
        private Bitmap BraceBitmap;
        /// <summary>
        /// Brace height, width, thickness, area and strengths, copied from the section in
        /// SetBraceSection.
        /// </summary>
        protected double h_br, b_br, t_br, A_br, f_y_br, f_u_br;

        protected EN1993_App.CRect_Section Plate_Section;
        protected Bitmap FPBitmap;
        public double b_p { get; protected set; }
        public double h_p { get; protected set; }

        /// <summary>
        /// Plate offsets from SetPlateSection, used by Cutback, the edge distances and the plate
        /// bending term.
        /// </summary>
        protected double z_FP_x, z_FP_y;
        /// <summary>
        /// Distances from the rotated bolt group's outer edge to the plate edges, recomputed in
        /// both DoDataCheck and DoCalculate.
        /// </summary>
        protected double e_FP_x, e_FP_y;

        protected EN1993_App.CBoltPattern BoltPattern;
        public double e1 { get; protected set; }
        protected double e2;
        public int n1
        {
            get;
            protected set;
        }
        protected int n2;
        public int nBolts
        {
            get
            {
                // Total bolt count, for example 3 rows by 2 columns gives 6.
                return n1 * n2;
            }
        }
        public double p1
        {
            get; protected set;
        }
        protected double p2;
        public double d { get; protected set; }
        public double d_0b { get; protected set; }
        /// <summary>
        /// Bolt-group inertia built in SetBoltPattern from the first pitches.
        /// </summary>
        protected double I;
        protected double f_ub;
        protected double A;
        protected double A_s;

        /// <summary>
        /// Effective length of the end plate according to [Sherbourne, Bahaari - 1997]
        /// </summary>
        protected double e_1n;
        /// <summary>
        /// Summed pitches of the bolt group in its two directions, refreshed from BoltPattern in
        /// DoDataCheck and DoCalculate.
        /// </summary>
        protected double sum_p1;
        protected double sum_p2;

        /// <summary>
        /// Keyed by load case and filled with Add, so each load case can be calculated only once
        /// per instance.
        /// </summary>
        public Dictionary<int, double> N_1_t_Rd;
        public Dictionary<int, double> N_1_c_Rd;
        /// <summary>
        /// 1-based position of the governing resistance in the array built at the end of
        /// DoCalculate.
        /// </summary>
        protected int FailureMode_down = 0;
        double beta_w;
        RALDATIA.Library.Calculation.CCheckRes check_a_w;
        RALDATIA.Library.Calculation.CCheckRes check_e1_min;
        RALDATIA.Library.Calculation.CCheckRes check_e2_min;
        RALDATIA.Library.Calculation.CCheckRes check_p1_min;
        RALDATIA.Library.Calculation.CCheckRes check_p2_min;
        RALDATIA.Library.Calculation.CCheckRes check_e1_max;
        RALDATIA.Library.Calculation.CCheckRes check_e2_max;
        RALDATIA.Library.Calculation.CCheckRes check_p1_max;
        RALDATIA.Library.Calculation.CCheckRes check_p2_max;
        double N_v_Rd;
        double F_v_Rd_b;
        RALDATIA.Library.Calculation.CCalcRess calc_F_v_Rd;
        double N_b_Rd_p;
        double F_b_Rd_p_x;
        RALDATIA.Library.Calculation.CCalcRess calc_F_b_Rd_p_x;
        double F_b_Rd_p_y;
        RALDATIA.Library.Calculation.CCalcRess calc_F_b_Rd_p_y;
        double F_b_Rd_p_yx;
        RALDATIA.Library.Calculation.CCalcRess calc_F_b_Rd_p_yx;
        double F_b_Rd_p;
        double e_n1;
        double e_n2;
        double A_v_p;
        double V_pl_Rd_p;
        double N_V_pl_Rd_p;
        double A_net_p;
        double F_u_Rd_p;
        double N_u_Rd_p;
        double S_p;
        double N_MN_Rd_p;
        double A_nt_p;
        double A_nv_p;
        double N_eff_Rd_p;
        double N_inf_Rd_p;
        double N_b_Rd_br;
        double F_b_Rd_br;
        RALDATIA.Library.Calculation.CCalcRess calc_F_b_Rd_br;
        double A_net_br;
        double F_u_Rd_br;
        double N_u_Rd_br;
        double A_nt_br;
        double A_nv_br;
        double N_eff_Rd_br;
        double N_inf_Rd_br;

        /// <summary>
        /// Registers the brace and plate data sections so that they take part in the calculation
        /// action.
        /// </summary>
        internal CCalc_LatticeGirder_FP_Brace(string DataSectionName, string TranslatedName, CMessages aMessages) : base(DataSectionName, TranslatedName, aMessages)
        {
            N_1_t_Rd = new Dictionary<int, double>();
            N_1_c_Rd = new Dictionary<int, double>();

            this.Add_DataSection("Brace_Data", CCalculation.EAction.Calculation);
            this.Add_DataSection("FP_Data", CCalculation.EAction.Calculation);
        }
        [LanguageInitMethod]
        static void Init(CLanguage aLang)
        {
        }

        /// <summary>
        /// The term (sum_p1/2 + e1)·cos(π/2 − Theta) equals (sum_p1/2 + e1)·sin(Theta); at Theta =
        /// π/2 this gives dx = h_0/2 + z_FP_x − sum_p1/2 − e1 and dy = z_FP_y.
        /// </summary>
        public virtual double Cutback
        {
            get
            {
                float dx = (float)(h_0 / 2 + z_FP_x - (sum_p1 / 2 + e1) * Math.Cos(Math.PI / 2 - Theta));
                float dy = (float)(z_FP_y - (sum_p1 / 2 + e1) * Math.Sin(Math.PI / 2 - Theta));
                return Math.Sqrt(dx * dx + dy * dy);
            }
        }

        /// <summary>
        /// Stores the angle and marks the general data section as set.
        /// </summary>
        internal void SetTheta(double aTheta)
        {
            Theta = aTheta;
            this.Set_DataSection("FP_General_EN1993_1_1");
        }

        /// <summary>
        /// Keeps the section and its bitmap and caches the dimensions and strengths read later in
        /// DoCalculate.
        /// </summary>
        internal void SetBraceSection(EN1993_App.CL_Section aBrace_Section, Bitmap aBraceBitmap)
        {
            Brace_Section = aBrace_Section;
            BraceBitmap = aBraceBitmap;

            b_br = aBrace_Section.b;
            h_br = aBrace_Section.h;
            t_br = aBrace_Section.t;
            f_y_br = aBrace_Section.f_y;
            f_u_br = aBrace_Section.f_u;
            A_br = aBrace_Section.A;
            this.Set_DataSection("Brace_Section");
        }

        /// <summary>
        /// The a_p argument becomes the plate width b_p, while the thickness is read from the
        /// section's b.
        /// </summary>
        internal void SetPlateSection(EN1993_App.CRect_Section aPlate_Section, double a_p, double aZ_FP_x, double aZ_FP_y, Bitmap aFPBitmap)
        {
            Plate_Section = aPlate_Section;
            FPBitmap = aFPBitmap;

            b_p = a_p;
            z_FP_x = aZ_FP_x;
            z_FP_y = aZ_FP_y;

            t_p = Plate_Section.b;
            h_p = Plate_Section.h;
            t_p = Plate_Section.b;
            f_yp = Plate_Section.f_y;
            f_up = Plate_Section.f_u;

            // Elastic section modulus of the plate, for example t_p = 10 mm and h_p = 200 mm give
            // 10·200²/6 ≈ 66 667 mm³.
            S_p = t_p * h_p * h_p / 6;

            this.Set_DataSection("Brace_Data");
        }

        /// <summary>
        /// The edge distances arrive in the order e2, then e1.
        /// </summary>
        internal void SetBoltPattern(EN1993_App.CBoltPattern aBoltPattern, double ae2, double ae1)
        {
            BoltPattern = aBoltPattern;

            e1 = ae1;
            e2 = ae2;
            d = BoltPattern.d;
            d_0b = BoltPattern.d_0;
            f_ub = EN1993_1_8.GetBoltUltimateStrength(BoltPattern.BoltClass, null);

            n1 = BoltPattern.n1;
            n2 = BoltPattern.n2;

            // Only the first pitch is kept; NaN marks a direction with no pitch, and later checks
            // and areas test for it.
            p1 = (BoltPattern.p1.Length != 0) ? BoltPattern.p1[0] : double.NaN;
            p2 = (BoltPattern.p2.Length != 0) ? BoltPattern.p2[0] : double.NaN;

            // When p1 is NaN, its term contributes 0; for example n1 = 3, p1 = 60 mm and p2 = 80
            // mm give 1.5·6400 + 4·3600 = 24 000 mm².
            I = n1 / 2.0 * p2 * p2 + (Double.IsNaN(p1) ? 0 : 1.0 / 6.0 * n1 * (n1 * n1 - 1) * p1 * p1);
            A = BoltPattern.A;
            A_s = BoltPattern.A_s;
            this.Set_DataSection("FP_Data");
        }

        /// <summary>
        /// With a single brace, the sum for the chord stress reduces to N_1_Ed·cos(Theta).
        /// </summary>
        protected override double SumOf_NiEd_CosTheta_i_For_Sigma_p(int aLc)
        {
            return N_1_Ed(aLc) * Math.Cos(Theta);
        }

        protected override void DoPrepare()
        {
            base.DoPrepare();
        }

        protected override void DoDataCheck()
        {
            // The base checks run first; then the sums are read before the edge distances that
            // depend on them.
            base.DoDataCheck();
            sum_p1 = BoltPattern.Get_Sum_p_y();
            sum_p2 = BoltPattern.Get_Sum_p_x();

            // distance e_FP from the bolt pattern edge to the plate edge
            e_FP_x = b_p - z_FP_x - sum_p1 / 2 * Math.Sin(Theta) - sum_p2 / 2 * Math.Cos(Theta);
            // Same projection as e_FP_x, taken against the plate height and the y offset.
            e_FP_y = h_p - z_FP_y - sum_p1 / 2 * Math.Cos(Theta) - sum_p2 / 2 * Math.Sin(Theta);
            // Both values take the tighter edge distance for the minimum-edge checks; DoCalculate
            // later replaces them with angle-dependent values.
            e_n1 = e_n2 = Math.Min(e_FP_x, e_FP_y);

            // The weld is sized for the weaker of plate and chord; beta_w uses the plate grade
            // when the plate has the lower or an equal f_u.
            double f_y = Math.Min(f_yp, f_y_0);
            double f_u = Math.Min(f_up, f_u_0);
            beta_w = EN1993_1_8.beta_w(f_u == f_up ? this.Plate_Section.Steelgrade : this.Chord_Section.Steelgrade, fNA); //[EN1993-T3.1]  

            // Example: beta_w = 0.9, f_y = 355, f_u = 490, gamma_M2 = 1.25, gamma_M0 = 1.0 and t_p
            // = 10 mm give a_req ≈ 0.636·0.724·1.25·10 ≈ 5.76 mm.
            a_req = beta_w / Math.Sqrt(2) * f_y / f_u * gamma_M2 / gamma_M0 * t_p; //[EN1993-1-8-4.5.3.2(2)]    
            if (fNA == EN1993_1_1.NationalAnnexes.ENationalAnnex.DE)
            {
                // Works in millimetres and converts back to metres: for a thicker part of 16 mm
                // the bound is √16 − 0.5 = 3.5 mm.
                double a_w_max_geo = (Math.Sqrt(Math.Max(t_p, t_f_0) * 1000.0) - 0.5) / 1000.0; // [NDP EN 1993-1-8-DE 4(1)] 5.2.3.9    Ausreichend große Kehlnähte
                // Under the German annex, a_req is raised to this bound when it is smaller, and a
                // note is issued.
                if (a_req < a_w_max_geo)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.Note, EDataMsgOrigin.LocalFallback, null, null, CLng.TranslateString(CLng.EDest.ForUser, "183-1"),
                        CUnts.GetFormattedValuePlusUnit(EUnit.MeterMilli, a_req), CUnts.GetFormattedValuePlusUnit(EUnit.MeterMilli, a_w_max_geo), CLng.TranslateString(CLng.EDest.Internal, ("NDP_DE_EN1993-1-8_4.5.3.2(2) For fu_p " + fNA.ToString()))));
                    a_req = a_w_max_geo;
                }
            }

            // The weld passes only when a_w strictly exceeds a_req, and the result is also exposed
            // through Req_a.
            Req_a = check_a_w = new CCheckRes("CCalc_LatticeGirder_FP_BraceNoPlate.abf", "", ">=", a_w > a_req, CLng.TranslateString(CLng.EDest.ForUser, "183-2"), "", "[EN1993-1-8]");
            if (check_a_w.Passed == false)
                fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.LocalFallback, null, null, CLng.TranslateString(CLng.EDest.ForUser, "183-3"), CUnts.GetFormattedValuePlusUnit(EUnit.MeterMilli, a_req)));
            // Bolt distance out of plane criteria: EN1993-1-8- Table 3.3
            // here outer distance is not addressed ("f_end_dist") since plate edge is assumed to be cut
            check_e1_min = new CCheckRes("CCalc_LatticeGirder_FP_BraceNoPlate.abh", "", ">=", e1 >= 1.2 * d_0b && e_n1 >= 1.2 * d_0b, "183-4", "", "[EN1993-1-8]");
            // Both the brace end distance and the plate edge distance must reach 1.2·d_0, for
            // example 21.6 mm for 18 mm holes.
            check_e2_min = new CCheckRes("CCalc_LatticeGirder_FP_BraceNoPlate.abj", "", ">=", e2 >= 1.2 * d_0b && e_n2 >= 1.2 * d_0b, "183-4", "", "[EN1993-1-8]");

            // bolt distance in plane criteria: EN1993-1-8- Table 3.3
            if (!double.IsNaN(p1))
            {
                // The p1 checks run only when a pitch exists and stay null otherwise; the maximum
                // is min(14·t_p, 200 mm), which is 140 mm for a 10 mm plate.
                check_p1_min = new CCheckRes("CCalc_LatticeGirder_FP_BraceNoPlate.abk", "", ">=", p1 >= 2.2 * d_0b, "183-4", "", "[EN1993-1-8]");
                check_p1_max = new CCheckRes("CCalc_LatticeGirder_FP_BraceNoPlate.abi", "", "<=" + CUnts.GetFormattedValuePlusUnit(EUnit.MeterMilli, 0.2) + ")", p1 <= Math.Min(14 * t_p, 200e-3), "183-4", "", "[EN1993-1-8]");
            }
            if (!double.IsNaN(p2))
            {
                // The p2 minimum is 2.4·d_0, for example 43.2 mm for 18 mm holes.
                check_p2_min = new CCheckRes("CCalc_LatticeGirder_FP_BraceNoPlate.aba", "", ">=", p2 >= 2.4 * d_0b, "183-4", "", "[EN1993-1-8]");
                check_p2_max = new CCheckRes("CCalc_LatticeGirder_FP_BraceNoPlate.abg", "", "<=" + CUnts.GetFormattedValuePlusUnit(EUnit.MeterMilli, 0.2) + ")", p2 <= Math.Min(14 * t_p, 200e-3), "183-4", "", "[EN1993-1-8]");
            }

            // Out of plane distance for edge distance in case of exposed bolts: EN1993-1-8- Table 3.4
            if (BoltPattern.IsExposed)
            {
                // For exposed bolts, each edge distance is limited to 4t + 40 mm of its own part,
                // for example 72 mm for an 8 mm brace.
                check_e1_max = new CCheckRes("CCalc_LatticeGirder_FP_BraceNoPlate.abl", "", ">=" + CUnts.GetFormattedValuePlusUnit(EUnit.MeterMilli, 0.04), e1 <= 4 * t_br + 40e-3 && e_n1 <= 4 * t_p + 40e-3, "183-4", "", "[EN1993-1-8]");
                check_e2_max = new CCheckRes("CCalc_LatticeGirder_FP_BraceNoPlate.abm", "", ">=" + CUnts.GetFormattedValuePlusUnit(EUnit.MeterMilli, 0.04), e2 <= 4 * t_br + 40e-3 && e_n2 <= 4 * t_p + 40e-3, "183-4", "", "[EN1993-1-8]");
                if (check_e1_max.Passed == false)
                    fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.LocalFallback, null, null, CLng.TranslateString(CLng.EDest.ForUser, "187-13")));
                if (check_e2_max.Passed == false)
                    fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.LocalFallback, null, null, CLng.TranslateString(CLng.EDest.ForUser, "187-14")));
            }
            // The minimum-edge warnings are always evaluated, and the pitch warnings only when
            // their checks were created.
            if (check_e1_min.Passed == false)
                fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.LocalFallback, null, null, CLng.TranslateString(CLng.EDest.ForUser, "187-2")));
            if (check_e2_min.Passed == false)
                fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.LocalFallback, null, null, CLng.TranslateString(CLng.EDest.ForUser, "187-3")));
            if (check_p1_min != null)
                if (check_p1_min.Passed == false)
                    fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.LocalFallback, null, null, CLng.TranslateString(CLng.EDest.ForUser, "187-5")));
            if (check_p2_min != null)
                if (check_p2_min.Passed == false)
                    fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.LocalFallback, null, null, CLng.TranslateString(CLng.EDest.ForUser, "187-6")));
            if (check_p1_max != null)
                if (check_p1_max.Passed == false)
                    fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.LocalFallback, null, null, CLng.TranslateString(CLng.EDest.ForUser, "187-8")));
            if (check_p2_max != null)
                if (check_p2_max.Passed == false)
                    fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.LocalFallback, null, null, CLng.TranslateString(CLng.EDest.ForUser, "187-9")));
        }

        /// <summary>
        /// This joint carries exactly one brace.
        /// </summary>
        protected override int Get_NBraces()
        {
            return 1;
        }

        /// <summary>
        /// The brace resistance is this joint's own: tension or compression by the sign of the force.
        /// </summary>
        protected override double Get_N_i_Rd(int iBrace, int aLc)
        {
            // Falls back to the base class for any other brace index, or when this load case has
            // not been calculated yet.
            if (iBrace != 1 || !N_1_t_Rd.ContainsKey(aLc))
                return base.Get_N_i_Rd(iBrace, aLc);
            // A non-negative force selects the tension resistance; a negative one selects the
            // compression value, which DoCalculate sets to 0.
            return N_1_Ed(aLc) >= 0 ? N_1_t_Rd[aLc] : N_1_c_Rd[aLc];
        }

        protected override double[] RelevantYieldStressesForReduction
        {
            get
            {
                // The chord, brace and plate yield stresses are offered to the base class for its
                // reduction.
                return new double[] { f_y_0, f_y_br, f_yp };
            }
        }

        protected override void DoCalculate(int aLc)
        {
            sum_p1 = BoltPattern.Get_Sum_p_y();
            sum_p2 = BoltPattern.Get_Sum_p_x();


            // distance between centroid of bolts in column and toe of plate.
            if (Theta > Math.Atan((b_p - z_FP_x) / z_FP_y))
            {          // [Sherbourne, Bahaari - 1994]           
                // Taken when Theta is steeper than the angle to the plate corner, for example 60°
                // against atan(0.1/0.1) = 45°.
                e_n1 = (b_p - z_FP_x) * Math.Sin(Theta) - sum_p1 / 2;
                e_n2 = (h_p - z_FP_y - sum_p1 / 2 * Math.Cos(Theta)) / Math.Sin(Theta) - sum_p2 / 2;
            }
            else
            {
                // For flatter braces, the free distances are measured against z_FP_y and the x
                // edge instead.
                e_n1 = z_FP_y * Math.Cos(Theta) - sum_p1 / 2;
                e_n2 = (b_p - z_FP_x + sum_p1 / 2 * Math.Cos(Theta)) / Math.Cos(Theta) - sum_p2 / 2;
            }
            // Same formulas as in DoDataCheck, repeated so that bearing uses the sums read at the
            // start of this call.
            e_FP_x = b_p - z_FP_x - sum_p1 / 2 * Math.Sin(Theta) - sum_p2 / 2 * Math.Cos(Theta);
            e_FP_y = h_p - z_FP_y - sum_p1 / 2 * Math.Cos(Theta) - sum_p2 / 2 * Math.Sin(Theta);
            calc_F_v_Rd = new CCalcRess(fLog, fMessages);
            // Shear resistance of one bolt, multiplied by the bolt count for the group.
            F_v_Rd_b = EN1993_1_8.F_v_Rd(BoltPattern.BoltClass, A, A_s, BoltPattern.IsShearPlaneInThread, calc_F_v_Rd);
            N_v_Rd = n1 * n2 * F_v_Rd_b;
            calc_F_b_Rd_p_x = new CCalcRess(fLog, fMessages);
            // Plate bearing passes e_FP_x as the end distance and e_FP_y as the edge distance,
            // with NaN pitches; the next call swaps the two.
            F_b_Rd_p_x = EN1993_1_8.F_b_Rd(t_p, f_up, BoltPattern.BoltClass, d, d_0b, e_FP_x, Double.NaN, e_FP_y, Double.NaN, gamma_M2, calc_F_b_Rd_p_x);
            calc_F_b_Rd_p_y = new CCalcRess(fLog, fMessages);
            F_b_Rd_p_y = EN1993_1_8.F_b_Rd(t_p, f_up, BoltPattern.BoltClass, d, d_0b, e_FP_y, Double.NaN, e_FP_x, Double.NaN, gamma_M2, calc_F_b_Rd_p_y);
            calc_F_b_Rd_p_yx = new CCalcRess(fLog, fMessages);
            F_b_Rd_p_yx = EN1993_1_8.F_b_Rd(t_p, f_up, BoltPattern.BoltClass, d, d_0b, e_FP_y, Double.NaN, e_FP_x, Double.NaN, gamma_M2, calc_F_b_Rd_p_yx);
            // The bearing resistances are projected onto the brace axis; at 30° the x value
            // doubles (÷0.5) and the y value is divided by 0.866, and the smallest governs.
            F_b_Rd_p = CMathHelper.MinValue(F_b_Rd_p_x / Math.Sin(Theta),
                       F_b_Rd_p_y / Math.Cos(Theta),
                       F_b_Rd_p_yx);
            N_b_Rd_p = n1 * n2 * F_b_Rd_p;

            // Evaluating the plastic resistance of the plate, [Sherbourne, Bahaari - 1997]
            A_v_p = (h_p - n2 * d_0b) * t_p;
            // Gross plate height minus n2 holes, taking half of the plastic shear resistance.
            V_pl_Rd_p = 0.5 * A_v_p * f_yp / Math.Sqrt(3) / gamma_M0;

            N_V_pl_Rd_p = Theta == Math.PI
                ? Double.PositiveInfinity
                : V_pl_Rd_p / Math.Cos(Theta);

            A_net_p = (h_p - n2 * d_0b) * t_p;
            // Net-section rupture of the plate is projected by sin(Theta); at Theta = 0 it becomes
            // infinite and cannot govern.
            F_u_Rd_p = 0.9 * A_net_p * f_up / gamma_M2;
            N_u_Rd_p = Theta != 0 ? F_u_Rd_p / Math.Sin(Theta) : Double.PositiveInfinity;

            // Solves N·sinθ/(h_p·t_p) + N·(cosθ·z_FP_x + sinθ·|h_p/2 − z_FP_y|)/S_p =
            // f_yp/gamma_M0 for N, combining axial force with the bending from eccentricity.
            N_MN_Rd_p = f_yp / gamma_M0 * 1 / (Math.Sin(Theta) / (h_p * t_p) + (Math.Cos(Theta) * z_FP_x + Math.Sin(Theta) * Math.Abs(h_p / 2 - z_FP_y)) / S_p);

            // Block-tearing areas deduct (n − 0.5) holes, for example 2.5·18 = 45 mm for three
            // rows of 18 mm holes.
            A_nv_p = (sum_p1 + e_n1 - ((n1 - 0.5)) * d_0b) * t_p;
            A_nt_p = (sum_p2 + e_n2 - ((n2 - 0.5)) * d_0b) * t_p;
            N_eff_Rd_p = 0.5 * f_up * A_nt_p / gamma_M2 + (1 / Math.Sqrt(3)) * f_yp * A_nv_p / gamma_M0;
            // Set to infinity so that it never governs the minimum.
            N_inf_Rd_p = Double.PositiveInfinity;

            // Resistance of the brace section
            calc_F_b_Rd_br = new CCalcRess(fLog, fMessages);
            // Brace bearing uses the actual end and edge distances and pitches of the pattern.
            F_b_Rd_br = EN1993_1_8.F_b_Rd(t_br, f_u_br, BoltPattern.BoltClass, d, d_0b, e1, p1, e2, p2, gamma_M2, calc_F_b_Rd_br);
            N_b_Rd_br = n1 * n2 * F_b_Rd_br;

            // n2 holes are removed across the brace thickness.
            A_net_br = A_br - n2 * d_0b * t_br;
            // Net-section resistance of the brace uses the reduced forms for a single bolt column
            // and 0.9·A_net·f_u/gamma_M2 for two or more columns. With one
            // bolt the tearing width is 2(e2 − d_0/2); with two or more rows the beta reduction
            // factors of EN 1993-1-8 are applied.
            if (n2 == 1)
            {
                // Example for one bolt: e2 = 30 mm, d_0 = 18 mm, t = 8 mm and f_u = 360 MPa give
                // 2·21·8·360/1.25 ≈ 96.8 kN.
                if (n1 == 1)
                    F_u_Rd_br = 2 * (e2 - 0.5 * d_0b) * t_br * f_u_br / gamma_M2;
                else if (n1 == 2)
                    F_u_Rd_br = EN1993_1_8.LinearBetaRatio(p1, d_0b) * A_net_br * f_u_br / gamma_M2;
                else
                    F_u_Rd_br = EN1993_1_8.LinearBetaRatioAlt(p1, d_0b) * A_net_br * f_u_br / gamma_M2;
            }
            else
                F_u_Rd_br = 0.9 * A_net_br * f_u_br / gamma_M2;
            // No angle projection here, because the brace force acts along the brace axis.
            N_u_Rd_br = F_u_Rd_br;

            // Tension path of the brace block: for two columns with p2 = 60, e2 = 30 and d_0 = 18
            // mm, the net width is 90 − 27 = 63 mm.
            if (n2 == 1)
                A_nt_br = t_br * (e2 - d_0b / 2);
            else if (n2 == 2)
                A_nt_br = t_br * (p2 + e2 - 3 * d_0b / 2);

            // Shear length is e1 + (n1 − 1)·p1 less (n1 − 0.5) holes; a single row (NaN p1) adds
            // no pitch length.
            A_nv_br = t_br * (e1 + (Double.IsNaN(p1) ? 0 : (n1 - 1) * p1) - ((n1 - 0.5)) * d_0b);
            N_eff_Rd_br = 0.5 * f_u_br * A_nt_br / gamma_M2 + (1 / Math.Sqrt(3)) * f_y_br * A_nv_br / gamma_M0;
            N_inf_Rd_br = Double.PositiveInfinity; //Net section resistance in shear block

            // The order fixes the FailureMode_down numbering, from 1 for bolt shear to 11 for the
            // last brace entry.
            double[] aLsg = { N_v_Rd, N_b_Rd_p, N_V_pl_Rd_p, N_u_Rd_p, N_MN_Rd_p, N_eff_Rd_p, N_inf_Rd_p, N_b_Rd_br, N_u_Rd_br, N_eff_Rd_br, N_inf_Rd_br };

            // Add fails on a repeated load case, so DoCalculate must run only once for each aLc.
            N_1_t_Rd.Add(aLc, CMathHelper.MinValue(aLsg));
            // IndexOf finds the first equal entry, so on a tie the earlier mode in the array is
            // reported.
            FailureMode_down = Array.IndexOf(aLsg, N_1_t_Rd[aLc]) + 1;
            N_1_c_Rd.Add(aLc, 0);

            // Publishes the tension and compression resistances of this load case as one result
            // group.
            CCalcRess mainRes = new CCalcRess(fLog, fMessages);
            mainRes.SetActGroup("CCalc_LatticeGirderNoPlate.acl");
            CCalcRes res_t = mainRes.AddResult(new CDoubleRes("CCalc_LatticeGirderNoPlate.acm", "CCalc_LatticeGirdeNoPlatetrRd[aLc]", N_1_t_Rd[aLc], CUnts.GetUnit(EUnit.Newton), "", "", ""));
            CCalcRes res_c = mainRes.AddResult(new CDoubleRes("CCalc_LatticeGirderNoPlate.acn", "CCalc_LatticeGirderNoPlatecRd[aLc]", N_1_c_Rd[aLc], CUnts.GetUnit(EUnit.Newton), "", "", ""));

            // Keyed by load case like the dictionaries above.
            base.MainResults.Add(aLc, mainRes);
        }
    }
}
