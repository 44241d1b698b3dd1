/*
 * Computes the design tension resistance of a beam web from an effective width, the web thickness,
 * the yield strength and a partial factor. Each of the three setters stores its inputs and marks
 * one of the data sections registered in the constructor. DoCalculate combines them into F_BWT_Rd
 * and sets k_8. DoOutput writes nothing.
 */
using RALDATIA.Library.Messages;
using RALDATIA.Library.Calculation;
using FW.DocumentOutputLib;
using RALDATIA.Library.Language;

namespace RALDATIA.Eurocode.Components
{
    [LanguageClass]
    public class CBeamWebInTension_Cpnt : CComponent
    {
        public CBeamWebInTension_Cpnt(string aName, string aCaption, CMessages aMessages)
            : base(aName, aCaption, aMessages)
        {
            Add_DataSection("Data1");
            Add_DataSection("Data2");
            Add_DataSection("Data3");
        }

        [LanguageInitMethod]
        private static void LanguageInitMethod(CLanguage aLanguage)
        {
        }

        private double b_eff_t_wb;
        private double t_w;
        private double f_y;
        private double gamma_m0;
        private double F_BWT_Rd__;

        private double k_8__;
        public double F_BWT_Rd
        {
            get { return F_BWT_Rd__; }
        }

        public double k_8
        {
            get { return k_8__; }
        }

        public void SetData_General(double b_eff_t_wb)
        {
            this.b_eff_t_wb = b_eff_t_wb;
            Set_DataSection("Data1");
        }

        public void SetData_Beam_Web(double t_w, double f_y)
        {
            this.t_w = t_w;
            this.f_y = f_y;
            Set_DataSection("Data2");
        }

        public void SetData_SafetyFactors(double gamma_m0)
        {
            this.gamma_m0 = gamma_m0;
            Set_DataSection("Data3");
        }

        protected override void DoCalculate()
        {
            // Width times thickness times yield strength over the partial factor; e.g. 0.2 * 0.01
            // * 235e6 / 1.0 = 470000. A zero gamma_m0 gives infinity by double division.
            F_BWT_Rd__ = b_eff_t_wb * t_w * f_y / gamma_m0;
            // k_8 does not depend on any input and is always positive infinity.
            k_8__ = double.PositiveInfinity;
        }
        protected override void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection)
        {
        }

    }
}
