using System;

using RALDATIA.Library.Messages;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Language;
using RALDATIA.Library.Units;
using FW.DocumentOutputLib;

namespace RALDATIA.Eurocode.Components
{
    /// <summary>
    /// End plate or column flange in bending: the equivalent T-stub of EN 1993-1-8 6.2.4 (Table
    /// 6.2, modes 1 to 3) and its stiffness coefficient k_4 / k_5 (Table 6.11).
    /// </summary>
    [LanguageClass]
    public class CPlateInBending_Cpnt : CComponent
    {
        public CPlateInBending_Cpnt(string aName, string aCaption, CMessages aLog)
            : base(aName, aCaption, aLog)
        {
            Add_DataSection("Bolts");
            Add_DataSection("Plate");
            Add_DataSection("General");
        }

        [LanguageInitMethod]
        private static void LanguageInitMethod(CLanguage aLanguage)
        {
        }

        private int n2;
        private double A_s;
        private double d_w;
        private double F_t_Rd;
        private double L_b;
        private double m;
        private double e_min;
        private double p2;
        private double L_eff1;
        private double L_eff2;
        private double L_eff_min;
        private double t;
        private double f_y;
        private double gamma_M0;
        private bool alternativeMethod;
        private bool halfTStub;

        /// <summary>Design tension resistance of the T-stub flange.</summary>
        public double F_PlB_Rd { get; private set; }
        /// <summary>Governing failure mode, 1 to 3.</summary>
        public int Mode { get; private set; }
        /// <summary>Stiffness coefficient k_4 (column flange) or k_5 (end plate).</summary>
        public double k_4_or_5 { get; private set; }
        public CCalcRess Res_PlateBending { get; private set; }

        /// <summary>n2 bolts of the row (or the group), their stress area, washer diameter,
        /// tension resistance and elongation length.</summary>
        public void SetData_Bolts(int n2, double A_s, double d_w, double F_t_Rd, double L_b)
        {
            this.n2 = n2;
            this.A_s = A_s;
            this.d_w = d_w;
            this.F_t_Rd = F_t_Rd;
            this.L_b = L_b;
            Set_DataSection("Bolts");
        }

        /// <summary>p2 is NaN for a plain T-stub; L_eff_min (for the stiffness) is NaN for a group.</summary>
        public void SetData_Plate(double m, double e_min, double p2, double L_eff1, double L_eff2, double L_eff_min, double t, double f_y)
        {
            this.m = m;
            this.e_min = e_min;
            this.p2 = p2;
            this.L_eff1 = L_eff1;
            this.L_eff2 = L_eff2;
            this.L_eff_min = L_eff_min;
            this.t = t;
            this.f_y = f_y;
            Set_DataSection("Plate");
        }

        public void SetData_General(double gamma_M0, bool alternativeMethod)
        {
            this.gamma_M0 = gamma_M0;
            this.alternativeMethod = alternativeMethod;
            Set_DataSection("General");
        }

        /// <summary>Only one flange of the T-stub carries (a row in a horizontal position).</summary>
        public void UseHalfTStub()
        {
            halfTStub = true;
        }

        protected override void DoCalculate()
        {
            Res_PlateBending = new CCalcRess(fLog, fMessages);
            int lMode;
            F_PlB_Rd = EN1993_1_8.Get_F_TStub_Rd(m, e_min, p2, L_eff1, L_eff2, t, f_y, gamma_M0, n2, A_s, d_w, F_t_Rd, L_b,
                alternativeMethod, halfTStub, out lMode, Res_PlateBending);
            Mode = lMode;
            k_4_or_5 = EN1993_1_8.EndPlateBendingStiffness(L_eff_min, t, m);

            // The entries the joint reports read back by name.
            Res_PlateBending.AddResult(new CDoubleRes(lng._17518_End_Plate__Distance_a, "m", m, CUnts.GetUnit(EUnit.length), "", "6.2.4", ""));
            Res_PlateBending.AddResult(new CDoubleRes(lng._17568_End_Plate__Distance_b, "e_min", e_min, CUnts.GetUnit(EUnit.length), "", "6.2.4", ""));
            Res_PlateBending.AddResult(new CDoubleRes(lng._18116_Width_of_End_Plate_but_not_Exceeding, "l_eff", Math.Min(L_eff1, L_eff2), CUnts.GetUnit(EUnit.length), "", "6.2.4", ""));
            Res_PlateBending.AddResult(new CDoubleRes(lng._17915_Reduced_Bolt_Spacing__Formula, "n", Math.Min(e_min, 1.25 * m), CUnts.GetUnit(EUnit.length), "", "Table 6.2", ""));
            Res_PlateBending.AddResult(new CDoubleRes(lng._18008_Reduction_Factor__Formula, "F_T,Rd / ΣF_t,Rd", F_PlB_Rd / (n2 * F_t_Rd), CUnts.GetUnit(EUnit.NoUnit), "", "Table 6.2", ""));
            Res_PlateBending.AddResult(new CDoubleRes(lng._18062_Resistance__Formula, "F_T,Rd", F_PlB_Rd, CUnts.GetUnit(EUnit.loadN), "", "Table 6.2", ""));
        }

        protected override void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection)
        {
            if (aOutputSection == EOutputSection.Results)
                aOutput.AddText(CIntRes.ToOutputStr("Mode", Mode, "T-stub failure mode", "Table 6.2"));
        }
    }
}
