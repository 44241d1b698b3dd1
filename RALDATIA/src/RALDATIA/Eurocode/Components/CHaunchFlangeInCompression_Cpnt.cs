using System;

using RALDATIA.Library.Messages;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Language;
using RALDATIA.Library.Units;
using FW.DocumentOutputLib;
using App.JointChecks;

namespace RALDATIA.Eurocode.Components
{
    /// <summary>
    /// Haunch flange in compression at the end plate (EN 1993-1-8 6.2.6.7): the haunch flange
    /// carries b_h t_f,h f_y / γ_M0 along its slope. F_Rd is the horizontal part of that force;
    /// the vertical part, F_Rd h / L, loads the web of the beam, which the joint checks on its own.
    /// Stiffness infinite (Table 6.11).
    /// </summary>
    [LanguageClass]
    public class CHaunchFlangeInCompression_Cpnt : CComponent, IComponentResistance
    {
        public CHaunchFlangeInCompression_Cpnt(string aName, string aCaption, CMessages aLog)
            : base(aName, aCaption, aLog)
        {
            Add_DataSection("Geometry");
            Add_DataSection("SafetyFactors");
        }

        [LanguageInitMethod]
        private static void LanguageInitMethod(CLanguage aLanguage)
        {
        }

        private double L;
        private double b;
        private double h;
        private double t_f;
        private double t_w;
        private double f_y;
        private double f_u;
        private double gamma_M0;

        /// <summary>Horizontal design resistance of the haunch flange.</summary>
        public double F_Rd { get; private set; }
        public double DesignResistance { get { return F_Rd; } }
        public double InitialStiffness { get { return double.PositiveInfinity; } }

        /// <summary>
        /// L horizontal length and h vertical rise of the haunch at the plate, b and t_f of its
        /// flange, t_w of its web, steel strengths.
        /// </summary>
        public void SetData_Geometry(double L, double b, double h, double t_f, double t_w, double f_y, double f_u)
        {
            this.L = L;
            this.b = b;
            this.h = h;
            this.t_f = t_f;
            this.t_w = t_w;
            this.f_y = f_y;
            this.f_u = f_u;
            Set_DataSection("Geometry");
        }

        public void SetData_SafetyFactors(double gamma_M0)
        {
            this.gamma_M0 = gamma_M0;
            Set_DataSection("SafetyFactors");
        }

        protected override void DoCalculate()
        {
            F_Rd = b * t_f * f_y / gamma_M0 * L / Math.Sqrt(L * L + h * h);
        }

        protected override void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection)
        {
            if (aOutputSection == EOutputSection.Results)
                aOutput.AddText(CDoubleRes.ToOutputStr("F_c,hf,Rd", F_Rd, CUnts.GetUnit(EUnit.loadN), "b_h t_f,h f_y / γ_M0 · L / √(L² + h²)", "6.2.6.7"));
        }
    }
}
