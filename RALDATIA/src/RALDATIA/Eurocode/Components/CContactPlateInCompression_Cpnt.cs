/*
 * Computes the design resistance of a contact plate in compression from four groups of input, each
 * given by one SetData call that marks the matching data section. The resistance and effective
 * width are worked out anew from the stored fields on every read, so DoCalculate only adds a
 * warning and DoOutput prints either the inputs or the results. The column data and the optional
 * end-plate thicknesses are stored only so that the data output can report them.
 */
using System;
using FW.DocumentOutputLib;
using RALDATIA.Library.Language;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Units;

namespace RALDATIA.Eurocode.Components
{
    /// <summary>
    /// Contact plate in compression (composite joints, EN 1994-1-1 8.4 / A.2): the plate between
    /// the lower beam flange and the column takes the compression force on its contact face,
    /// F_CPC_Rd = b_eff * h_cp * f_y,cp / gamma_M0 with b_eff = min(b_cp, b_b); its stiffness is
    /// infinite.
    /// </summary>
    [LanguageClass]
    public class CContactPlateInCompression_Cpnt : CComponent
    {
        /// <summary>
        /// Column data kept only for the data output; none of it enters b_eff or F_CPC_Rd.
        /// </summary>
        private EN1993_App.CIH_Section fColumn;
        private bool fIsEncased;
        private bool fIsStiffened;
        private double fB_st;
        private EJointConfig2 fJointConfig;
        private double fB_b;
        private double fB_cp;
        private double fH_cp;
        /// <summary>
        /// The plate thickness is printed with the data but takes no part in the resistance.
        /// </summary>
        private double fT_cp;
        private double fF_y_cp;
        private double fGamma_M0;
        /// <summary>
        /// NaN until SetData_For_BR_EP_Conn is called; DoOutput tests this field to decide whether
        /// the three end-plate values are printed.
        /// </summary>
        private double fT_3_req = double.NaN;
        private double fR_0 = double.NaN;
        private double fT_2_req = double.NaN;

        public CContactPlateInCompression_Cpnt(string aName, string aCaption, CMessages aLog)
            : base(aName, aCaption, aLog)
        {
            // These names match the strings passed to Set_DataSection by the four SetData methods;
            // SetData_For_BR_EP_Conn marks no section.
            Add_DataSection("SuppMember");
            Add_DataSection("Beam");
            Add_DataSection("ContactPlate");
            Add_DataSection("SafetyFactors");
        }

        [LanguageInitMethod]
        private static void LanguageInitMethod(CLanguage aLanguage)
        {
        }

        /// <summary>Effective width of the contact face: the plate, at most the beam flange.</summary>
        public double b_eff
        {
            // Example: b_cp = 0.20 m on a beam flange b_b = 0.18 m gives b_eff = 0.18 m.
            get { return Math.Min(fB_cp, fB_b); }
        }

        /// <summary>Design resistance; it depends on the data alone, so it may be read before Calculate.</summary>
        public double F_CPC_Rd
        {
            // Example: b_eff = 0.18 m, h_cp = 0.02 m, f_y,cp = 235e6 Pa and gamma_M0 = 1.0 give
            // 0.0036 m² × 235e6 Pa = 846000 N.
            get { return b_eff * fH_cp * fF_y_cp / fGamma_M0; }
        }

        public double k_CPC
        {
            get { return double.PositiveInfinity; }
        }

        public void SetData_SuppMember_IH(EN1993_App.CIH_Section aColumn, bool aIsEncased, bool aIsStiffened, double b_st, EJointConfig2 aJointConfig)
        {
            fColumn = aColumn;
            fIsEncased = aIsEncased;
            fIsStiffened = aIsStiffened;
            fB_st = b_st;
            fJointConfig = aJointConfig;
            Set_DataSection("SuppMember");
        }

        public void SetData_Beam_IH(EN1993_App.CIH_Section aBeam)
        {
            // Only the flange width b of the beam is kept, as the upper limit of b_eff.
            fB_b = aBeam.b;
            Set_DataSection("Beam");
        }

        public void SetData_ContactPlate(double b_cp, double h_cp, double t_cp, double f_y_cp)
        {
            fB_cp = b_cp;
            fH_cp = h_cp;
            fT_cp = t_cp;
            fF_y_cp = f_y_cp;
            Set_DataSection("ContactPlate");
        }

        public void SetData_SafetyFactors(double gamma_M0)
        {
            fGamma_M0 = gamma_M0;
            Set_DataSection("SafetyFactors");
        }

        /// <summary>The plate thicknesses required at a bolted end-plate connection, reported with the data.</summary>
        public void SetData_For_BR_EP_Conn(double t_3_req, double r_0, double t_2_req)
        {
            fT_3_req = t_3_req;
            fR_0 = r_0;
            fT_2_req = t_2_req;
        }

        protected override void DoCalculate()
        {
            // A zero or negative plate width, height or strength makes the product non-positive,
            // which is reported as a warning rather than stopping the calculation.
            if (F_CPC_Rd <= 0d)
                fMessages.AddMsg(new CMsg(EMsgType.Warning, null, this, "Contact plate: no resistance ({0})", fName));
        }

        protected override void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection)
        {
            if (aOutputSection == EOutputSection.Data)
            {
                // The column line is printed only after SetData_SuppMember_IH has supplied a
                // section; b_st is added only for a stiffened column.
                if (fColumn != null)
                    aOutput.AddText(CTextRes.ToOutputStr("", fColumn.Name + " " + fJointConfig + (fIsEncased ? ", encased" : "")
                        + (fIsStiffened ? ", b_st = " + CUnts.GetFormattedValuePlusUnit(EUnit.Length, fB_st) : ""), "Column", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("b_cp", fB_cp, CUnts.GetUnit(EUnit.Length), "Contact plate width", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("h_cp", fH_cp, CUnts.GetUnit(EUnit.Length), "Contact plate height", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("t_cp", fT_cp, CUnts.GetUnit(EUnit.Length), "Contact plate thickness", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("f_y,cp", fF_y_cp, CUnts.GetUnit(EUnit.Stress), "Yield strength", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("gamma_M0", fGamma_M0, CUnts.GetUnit(EUnit.NoUnit), "Partial safety factor gamma_M0", ""));
                // r_0 and t_2,req are printed together with t_3,req, since all three are set by
                // the same call.
                if (!double.IsNaN(fT_3_req))
                {
                    aOutput.AddText(CDoubleRes.ToOutputStr("t_3,req", fT_3_req, CUnts.GetUnit(EUnit.Length), "", ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr("r_0", fR_0, CUnts.GetUnit(EUnit.Length), "", ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr("t_2,req", fT_2_req, CUnts.GetUnit(EUnit.Length), "", ""));
                }
            }
            else if (aOutputSection == EOutputSection.Results)
            {
                // Both results are read from the properties, so they reflect the data as it stands
                // at output time.
                aOutput.AddText(CDoubleRes.ToOutputStr("b_eff", b_eff, CUnts.GetUnit(EUnit.Length), "Effective Width", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("F_CPC,Rd", F_CPC_Rd, CUnts.GetUnit(EUnit.Force), "Design Resistance", ""));
            }
        }
    }
}
