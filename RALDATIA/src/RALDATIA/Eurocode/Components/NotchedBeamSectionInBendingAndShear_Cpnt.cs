/*
 * Computes the design shear resistance V_Rd of a notched I/H beam end as the smallest of several
 * limits: net-section bending resistance over a lever arm, shear resistance of the net section
 * and, for the other notch case, a combined bending-and-shear check. SetData_Beam_IH and
 * SetData_SafetyFactors mark data sections, while SetData_BoltPattern only stores values.
 * DoCalculate fills intermediate fields that the Results output prints, and the translation keys
 * registered in LanguageInitMethod supply descriptions for those lines.
 */
using System;
using System.Linq;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Calculation;
using FW.DocumentOutputLib;
using RALDATIA.Library.Units;
using RALDATIA.Library.Language;

namespace RALDATIA.Eurocode.Components
{
    [LanguageClass]
    public class NotchedBeamSectionInBendingAndShear_Cpnt : CComponent
    {
        public NotchedBeamSectionInBendingAndShear_Cpnt(string aName, string aCaption, CMessages aMessages)
            : base(aName, aCaption, aMessages)
        {
            // Only two sections are registered; the bolt pattern sets none, and DoCalculate
            // tolerates a null BoltPattern.
            Add_DataSection("Data2");
            Add_DataSection("Data3");
        }

        [LanguageInitMethod]
        private static void LanguageInitMethod(CLanguage aLanguage)
        {
            // Each entry maps a key to semicolon-separated texts; DoOutput refers to these by key.
            aLanguage.AddTransStr("NL-TUDBE09FD7", "resultant normal force;heel kraft");
            aLanguage.AddTransStr("SV-244B21436", "resultant normal force for negative My;resulterende normal kraft for negativ My");
            aLanguage.AddTransStr("SV-E8344E69B2", "TXT-28306");
            aLanguage.AddTransStr("SV-A99899E1B", "M_Ed_min = min(M_y_Ed, MV_Rd);min(M_y_Ed, MV_Rd)");
            aLanguage.AddTransStr("SV-107DF3B91", "gross cross-section area;brutto tværsnitsareal");
            aLanguage.AddTransStr("NL-RAGB013B4", "plastic section modulus;plastisk sektionsmodul");
            aLanguage.AddTransStr("SV-09451125F3", "V_Rd_full = f_y * A_v_net / quadr(3) / 1.5 / gamma_m0;V_Rd_full = f_y * A_v_net / quadr(3) / 1.5 / gamma_m0");
            aLanguage.AddTransStr("SV-1DC995A500", "V_Rd = 2 / 3 * quadr(sqr(M_Ed_min) / (N_Ed * f_y / gamma_m0 + A_netto * f_y / quadr(3) / gamma_m0) + 3 * sqr((dist + L_v) / (A_netto * f_y / quadr(3) / quadr(2) / gamma_m0))) + 2 * A_shear * f_y / quadr(3) / gamma_m0 / 3;V_Rd = 2 / 3 * quadr(sqr(M_Ed_min) / (N_Ed * f_y / gamma_m0 + A_netto * f_y / quadr(3) / gamma_m0) + 3 * sqr((dist + L_v) / (A_netto * f_y / quadr(3) / quadr(2) / gamma_m0))) + 2 * A_shear * f_y / quadr(3) / gamma_m0 / 3");
            aLanguage.AddTransStr("SV-8AC0F6228", "shear resistance of notched beam;forskydning kapacitet af udtaget bjælke");
        }

        private EN1993_App.CIH_Section IH_Section;
        private EN1993_App.CNotches notches;
        private EN1993_App.CBoltPattern BoltPattern;

        /// <summary>
        /// Position supplied with the bolt pattern, compared with the notch length to decide
        /// whether bolt holes weaken the net shear area.
        /// </summary>
        private double Distance_Support;
        /// <summary>
        /// Gap added to the notch length to form the lever arm dist.
        /// </summary>
        private double L_v;

        private double gamma_m0;

        /// <summary>
        /// Filled from Get_W_el_y_Notched, which also returns z_max, I_y_net, S_y_max and S_y_fo.
        /// </summary>
        private double W_pl_net_y;
        private double M_pl;
        private double dist;

        private double z_max;
        private double S_y_max;
        private double S_y_fo;
        private double I_y_net;

        /// <summary>
        /// Candidate resistances; V_Rd_MV is computed only when notches.IsAnyBoth is false.
        /// </summary>
        private double V_Rd_M;
        private double V_Rd_V;
        private double V_Rd_MV;

        private double V_Rd__ = double.NaN;
        public double V_Rd
        {
            get { return V_Rd__; }
            private set { V_Rd__ = value; }
        }

        public void SetData_Beam_IH(EN1993_App.CIH_Section aIH_Section, EN1993_App.CNotches notches, double gap)
        {
            this.IH_Section = aIH_Section;
            this.notches = notches;
            // The gap argument is kept as L_v.
            this.L_v = gap;
            Set_DataSection("Data2");
        }
        /// <summary>
        /// Sets no data section, so a calculation can run with BoltPattern still null.
        /// </summary>
        public void SetData_BoltPattern(EN1993_App.CBoltPattern aBoltPattern, double Pos_x)
        {
            BoltPattern = aBoltPattern;
            Distance_Support = Pos_x;
        }
        public void SetData_SafetyFactors(double gamma_m0)
        {
            this.gamma_m0 = gamma_m0;
            Set_DataSection("Data3");
        }

        protected override void DoCalculate()
        {
            // One call yields the modulus and the section properties that the later branches and
            // DoOutput use.
            W_pl_net_y = IH_Section.Get_W_el_y_Notched(notches, out z_max, out I_y_net, out S_y_max, out S_y_fo);
            M_pl = W_pl_net_y * IH_Section.f_y_w / gamma_m0;

            // Lever arm from support gap plus notch length; e.g. L_v = 0.01 and notches.L = 0.1
            // give 0.11, and M_pl = 50000 then gives V_Rd_M of about 454545.
            dist = L_v + notches.L;
            V_Rd_M = M_pl / dist;

            // With IsAnyBoth, shear uses a net area and V_Rd is the smaller of two limits;
            // otherwise elastic shear and a combined check give three limits.
            if (notches.IsAnyBoth)
            {
                double NetArea = IH_Section.Get_A_v_Notched(notches);
                if (BoltPattern != null)
                {
                    // Holes are deducted when the notch end lies within 2 d_0 of the first bolt
                    // line or of the last one, Distance_Support plus the sum of pitches; e.g. d_0
                    // = 0.022, notches.L = 0.15, Distance_Support = 0.12 differ by 0.03 < 0.044,
                    // so holes count.
                    if (Math.Abs(notches.L - Distance_Support) < 2 * BoltPattern.d_0 || Math.Abs(notches.L - Distance_Support - BoltPattern.Get_Sum_p_x()) < 2 * BoltPattern.d_0)
                    {
                        // Removes n1 holes across the web thickness; e.g. t_w = 0.01, n1 = 3, d_0
                        // = 0.022 removes 0.00066.
                        NetArea -= IH_Section.t_w * (BoltPattern.n1 * BoltPattern.d_0);
                    }
                }
                // Besides sqrt(3) and gamma_m0, the net shear capacity is also divided by 1.5.
                V_Rd_V = NetArea * IH_Section.f_y_w / Math.Sqrt(3) / 1.5 / gamma_m0;
                V_Rd = Math.Min(V_Rd_M, V_Rd_V);
            }
            else
            {
                // Elastic shear limit where the static moment peaks: V = I * t_w * f_y / (S *
                // sqrt(3) * gamma_m0).
                V_Rd_V = I_y_net * IH_Section.t_w * IH_Section.f_y_w / (S_y_max * gamma_m0 * Math.Sqrt(3));
                V_Rd_MV = IH_Section.f_y_w / (Math.Sqrt(Math.Pow(dist * (z_max - IH_Section.t_fo) / I_y_net, 2) + 3 * Math.Pow(S_y_fo / (I_y_net * IH_Section.t_w), 2)) * gamma_m0);
                V_Rd = Math.Min(V_Rd_M, Math.Min(V_Rd_V, V_Rd_MV));
            }
        }
        protected override void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection)
        {
            switch (aOutputSection)
            {
                case EOutputSection.Data:
                    break;
                case EOutputSection.Loading:
                    break;
                case EOutputSection.Results:
                    IHeading hd = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Word, "SV-72B1C0D797"));
                    // Each line passes a symbol key, the value, its unit and a description key
                    // from the translation table.
                    IText t = aOutput.AddText(CDoubleRes.ToOutputStr("NL-F92D14BAD", z_max, CUnts.GetUnit(EUnit.Length), "NL-TUDBE09FD7", ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr("SV-744DA78CB2", I_y_net, CUnts.GetUnit(EUnit.SecondMomentOfArea), "SV-244B21436", ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr("SV-FB25CB1410", W_pl_net_y, CUnts.GetUnit(EUnit.SectionModulus), "SV-E8344E69B2", ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr("SV-9E9B490A24", M_pl, CUnts.GetUnit(EUnit.Moment), "SV-A99899E1B", ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr("SV-61935C6AD0", dist, CUnts.GetUnit(EUnit.Length), "SV-107DF3B91", ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr("SV-861E27C5B5", V_Rd_M, CUnts.GetUnit(EUnit.Force), "NL-RAGB013B4", ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr("ZODB306", V_Rd_V, CUnts.GetUnit(EUnit.Force), "SV-09451125F3", ""));
                    // V_Rd_MV is only calculated when IsAnyBoth is false, so it is printed only
                    // then.
                    if (!notches.IsAnyBoth)
                    {
                        aOutput.AddText(CDoubleRes.ToOutputStr("ZODB305", V_Rd_MV, CUnts.GetUnit(EUnit.Force), "SV-1DC995A500", ""));
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
