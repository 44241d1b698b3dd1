/*
 * Computes a column web's design resistance, printed as F_CWT_Rd, and a stiffness coefficient k3,
 * then writes the inputs, checks and results to a document. Callers pass data through the SetData_
 * methods. Four of them mark the data sections registered in the constructor, and the base class
 * Calculate runs DoCalculate only after all four are marked. DoCalculate turns any web plates into
 * a larger effective thickness and shear area, picks the reduction factor chi_wc from beta, and
 * checks the stiffeners when horizontal stiffeners are set. DoOutput reads the fields and check
 * objects that DoCalculate leaves behind.
 */
using System;
using System.Drawing;

using RALDATIA.Library.Language;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Calculation;

using RALDATIA.Library.Units;


using FW.DocumentOutputLib;
using static RALDATIA.Eurocode.EN1993_App;
using static RALDATIA.Eurocode.EN1993_1_1;
using static RALDATIA.Eurocode.EN1993_1_8;

namespace RALDATIA.Eurocode.Components
{
    [LanguageClass]
    public class CColumnWebInTension_Cpnt : CComponent
    {
        #region Init
        /// <summary>
        /// Registers the translation keys that this component's checks and output lines look up,
        /// each with its English text.
        /// </summary>
        [LanguageInitMethod]
        static void Init(CLanguage aLang)
        {
            aLang.AddTransStr("General_Resistance", "General Resistance Criteria");
            aLang.AddTransStr("check_shear", "Shear area of column section");
            aLang.AddTransStr("Effective_web_area", "Effective width in the considered area");
            aLang.AddTransStr("Plate_height", "Effective column web length");
            aLang.AddTransStr("factor_buckling_1", "Factor for the buckling strength of the component");
            aLang.AddTransStr("factor_buckling_2", "Factor for the buckling strength of the component");
            aLang.AddTransStr("factor_buckling", "Reduction factor of the column web");
            aLang.AddTransStr("Plate_thickness", "Web plate thickness");
            aLang.AddTransStr("Total_sway", "Total sway rigidity ratio");
            aLang.AddTransStr("General_Column", "General Column Requirements");
            aLang.AddTransStr("Steel_grade", "Steel grade not in the EN 1993 list");
            aLang.AddTransStr("common_factor", "Note common factor");
            aLang.AddTransStr("Encased", "Encased in Concrete");
            aLang.AddTransStr("Additional Web Plate at Column Web", "Additional Web Plate at Column Web");
            aLang.AddTransStr("Web Plate Considerations", "Web Plate Considerations");
            aLang.AddTransStr("Web_Plate_thickness", "Plate thickness must be at least the column web thickness");
            aLang.AddTransStr("Web plate thinner than column web", "Web plate thinner than column web");
            aLang.AddTransStr("Plate_thickness is too large", "Plate thickness is too large");
            aLang.AddTransStr("f_{yst}", "Yield strength of the stiffener");
            aLang.AddTransStr("t_{st}", "Stiffener thickness");
            aLang.AddTransStr("b_{st}", "Stiffener width");
            aLang.AddTransStr("Stiffener Considerations", "Stiffener Considerations");
        }

        #endregion

        /// <summary>
        /// Beam flange width, thickness and yield strength from SetData_Beam_IH; they enter only
        /// the stiffener checks and the stiffener output.
        /// </summary>
        private double fBeamB;
        private double fBeamT_f;
        private double fBeamF_y;
        /// <summary>
        /// Stays null until SetData_Column_IH runs; DoOutput dereferences it for the Data section.
        /// </summary>
        private CIH_Section fColumn = null;
        private bool fIsHoriStiff;
        private double fT_st;
        private double fB_st;
        private double fA_w_st;
        private double fA_f_st;
        private double fE_st;
        private double fF_y_st;
        private double fF_u_st;
        private bool fIsLeftPlate;
        private bool fIsRightPlate;
        private double fT_wp;
        private double fA_w_wp;
        private EWebPlateStyle fPlateStyle;
        private bool fIsEncased;
        private double fF_ck;
        /// <summary>
        /// Effective web width, minimum effective length and beta from SetData_General; together
        /// with t_eff and A_eff they drive chi_wc and k3.
        /// </summary>
        private double fB_eff_t_wc;
        private double fL_eff_min;
        private double fBeta;
        private double fGamma_M0;
        private double fGamma_M1;
        private double fGamma_M2;
        private double fGamma_C;

        //internal calculation variables

        private CCheckRes fCheckPlateThickness;
        /// <summary>
        /// Created only when a web plate exists, its thickness check passes and the plate style is
        /// one of the two handled styles; otherwise it keeps its earlier value or null.
        /// </summary>
        private CCheckRes fCheckPlateHeight;
        /// <summary>
        /// The three stiffener checks are created only when fIsHoriStiff is true, and DoOutput
        /// reads them only under the same condition.
        /// </summary>
        private CCheckRes fCheckStiffenerStrength;
        private CCheckRes fCheckStiffenerThickness;
        private CCheckRes fCheckStiffenerWidth;

        /// <summary>
        /// Copied from the column section in SetData_Column_IH so that the calculation does not
        /// read the section object again.
        /// </summary>
        private double fB_c;
        private double fT_wc;
        /// <summary>
        /// Effective web thickness: reset to t_wc on each run, then scaled by any web plate.
        /// </summary>
        private double fT_eff;
        private double fD_c;
        private double fD_wc;
        private double fA_vc;

        private double fA_eff;
        private double fF_y_wc;
        /// <summary>
        /// Plate length and extra shear area; both are zero when no plate applies.
        /// </summary>
        private double fPlateLength;
        private double fA_plate;
        /// <summary>
        /// Reduction factors: chi_1 and chi_2 are the two anchor values between which chi_wc is
        /// interpolated by beta.
        /// </summary>
        private double fChi1;
        private double fChi2;
        private double fChiWc;

        //result variables

        public double ColumnWebInTensionResistance = Double.NaN;
        public double ReductionCoefficientK3 = Double.NaN;
        /// <summary>
        /// chi_wc·b_eff_t_wc·t_eff·f_y_wc/gamma_M0; e.g. 0.830·200·10·355/1.0 = 589,300 in the
        /// input units, with no unit conversion in this method.
        /// </summary>
        private double fOmegaWc;

        /// <summary>
        /// Registers the four sections that Calculate requires. SetData_General, SetData_Beam_IH,
        /// SetData_Column_IH and SetData_SafetyFactors mark them, in that order.
        /// </summary>
        public CColumnWebInTension_Cpnt(String aName, String aCaption, CMessages aMessages) : base(aName, aCaption, aMessages)
        {
            this.Add_DataSection("SectionColumn");
            this.Add_DataSection("SectionBeams");
            this.Add_DataSection("Loading");
            this.Add_DataSection("SafetyFactors");

        }

        /// <summary>
        /// True when a web plate is set on either side; it switches on both the plate calculation
        /// and the plate output.
        /// </summary>
        private bool HasWebPlate
        {
            get
            {
                return (this.fIsLeftPlate || this.fIsRightPlate);
            }
        }

        public void SetData_General(double b_eff_t_wc, double L_eff_min, double beta)
        {
            /// <summary>
            /// ''' Sets the most important geometric properties and the common factor needed for the equations
            /// ''' </summary>
            /// ''' <param name="b_eff_t_wc">the effective column web length in tension region</param>
            /// ''' <param name="L_eff_min">the minimum effective length</param>
            /// ''' <param name="beta">the factor for buckling strength of the column web</param>
            /// ''' <remarks></remarks>

            this.fB_eff_t_wc = b_eff_t_wc;
            this.fL_eff_min = L_eff_min;
            this.fBeta = beta;
            // Marks "SectionColumn", although the column section itself is marked as "Loading" by
            // SetData_Column_IH. A NaN L_eff_min later leaves k3 out of the output.
            this.Set_DataSection("SectionColumn");
        }

        public void SetData_Column_IH(CIH_Section aIH_Section, bool aIsEncased, double f_ck)
        {
            /// <summary>
            /// ''' Sets the Column IH Section parameters
            /// ''' the yield strength f_ck for the concrete 
            /// ''' the section shall be encased 
            /// ''' </summary>
            /// ''' <param name="aIH_Section">the IH Cross-Section</param>
            /// ''' <param name="aIsEncased">can be concrete encased</param>
            /// ''' <param name="f_ck">the yield strength for the concrete</param>
            /// ''' <remarks></remarks>

            this.fColumn = aIH_Section;
            this.fB_c = this.fColumn.b;
            this.fT_wc = this.fColumn.t_w;
            this.fF_y_wc = this.fColumn.f_y_w;
            this.fA_vc = this.fColumn.A_v;
            this.fD_c = this.fColumn.d;
            this.fD_wc = this.fColumn.dw;

            this.fIsEncased = aIsEncased;
            this.fF_ck = f_ck;
            // Marks the "Loading" section, one of the four that must be marked before Calculate
            // proceeds.
            this.Set_DataSection("Loading");
        }

        public void SetData_Beam_IH(CIH_Section aIH_Section)
        {
            /// <summary>
            /// ''' Sets the IH beams at each side of the column
            /// ''' </summary>
            /// ''' <param name="aIH_Section">The IH Section</param>
            /// ''' <remarks></remarks>

            this.fBeamB = aIH_Section.b;
            this.fBeamT_f = aIH_Section.t_fo;
            this.fBeamF_y = aIH_Section.f_y_f;

            // Marks "SectionBeams"; without this call Calculate stops with the "Failure to load
            // data" error.
            this.Set_DataSection("SectionBeams");
        }

        /// <summary>
        /// Marks no data section, so Calculate does not require this call; if it is skipped,
        /// fIsHoriStiff stays false and no stiffener checks run.
        /// </summary>
        public void SetData_Stiffener(bool aIsHoriStiff, double t_st, double b_st, double a_f_st, double a_w_st, double e_st, double f_y_st, double f_u_st)
        {
            /// <summary>
            /// ''' Sets the stiffener thickness,width, area for flanges and web and eccentricity for each side
            /// ''' the yield strength and the ultimate strength for the stiffener
            /// ''' set also if the stiffeners are at the position of the horizontal beams flanges
            /// ''' </summary>
            /// ''' <param name="aIsHoriStiff">if the stiffeners are horizontal</param>
            /// ''' <param name="t_st">stiffener thickness</param>
            /// ''' <param name="b_st">stiffener width</param>
            /// ''' <param name="a_f_st">stiffener area for flanges</param>
            /// ''' <param name="a_w_st">stiffener area for web</param>
            /// ''' <param name="e_st">eccentricity for stiffener</param>
            /// ''' <param name="f_y_st">stiffener yield strength</param>
            /// ''' <param name="f_u_st">stiffener ultimate strength</param>
            /// ''' <remarks></remarks>

            this.fIsHoriStiff = aIsHoriStiff;
            this.fT_st = t_st;
            this.fB_st = b_st;
            this.fA_f_st = a_f_st;
            this.fA_w_st = a_w_st;
            this.fE_st = e_st;
            this.fF_y_st = f_y_st;
            this.fF_u_st = f_u_st;
        }

        /// <summary>
        /// Marks no data section. If this call is skipped, both side flags stay false and
        /// DoCalculate uses the bare web.
        /// </summary>
        public void SetData_WebPlates(bool aIsLeft, bool aIsRight, double t_wp, double a_w_wp, EWebPlateStyle aPlateStyle)
        {
            /// <summary>
            /// ''' Sets the overall geometric properties of the web plate for both sides (true,true)
            /// ''' the plate thickness, plate height and the plate style is set.
            /// ''' </summary>
            /// ''' <param name="aIsLeft">Web plate at left side</param>
            /// ''' <param name="aIsRight">Web plate at right side</param>
            /// ''' <param name="t_wp">Web plate thickness</param>
            /// ''' <param name="a_w_wp">web plate height along the height</param>
            /// ''' <param name="aPlateStyle">decides about the layout of the plate</param>
            /// ''' <remarks></remarks>

            this.fIsLeftPlate = aIsLeft;
            this.fIsRightPlate = aIsRight;
            this.fT_wp = t_wp;
            this.fA_w_wp = a_w_wp;
            this.fPlateStyle = aPlateStyle;
        }

        public void SetData_SafetyFactors(double gamma_m0, double gamma_m1, double gamma_m2, double gamma_c)
        {

            this.fGamma_M0 = gamma_m0;
            this.fGamma_M1 = gamma_m1;
            this.fGamma_M2 = gamma_m2;
            this.fGamma_C = gamma_c;
            // Marks the last required section. Of the four factors, the shown calculation divides
            // only by gamma_M0.
            this.Set_DataSection("SafetyFactors");
        }

        protected override void DoCalculate()
        {

            //calculation

            this.fT_eff = this.fT_wc;
            // Cleared on every run so that a repeated Calculate without plates does not keep an
            // earlier plate contribution.
            this.fPlateLength = 0;
            this.fA_plate = 0;

            if (this.HasWebPlate)
            {

                // A plate thinner than the web gives a warning and no plate contribution, so t_eff
                // stays t_wc and A_plate stays 0.
                this.fCheckPlateThickness = new CCheckRes("t_wp must be at least equal to t_wc", "", "t_wp >= t_wc", fT_wp >= fT_wc, "Web_Plate_thickness", "", "EN 1993-1-8");

                if (!fCheckPlateThickness.Passed)
                {
                    this.fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.InApplication, null, "Web plate thinner than column web"));
                }

                // For a plate style other than the two below, fPlateLength stays 0, so A_plate is
                // 0 and t_eff is unchanged.
                if (fCheckPlateThickness.Passed)
                {
                    //t_wp is at least as thick as t_wc

                    if (this.fPlateStyle == EWebPlateStyle.FullPenetrationWelds)
                    {
                        this.fCheckPlateHeight = new CCheckRes("Web Plate Overall Height", "", "Web Plate Overall Height shall be at least t_{wp}", fA_w_wp >= fT_wp, "Web_Plate_Height", "", "EN 1993-1-8");
                        if (!fCheckPlateHeight.Passed)
                        {
                            this.fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.InApplication, null, "Plate_thickness is too large", CUnts.GetFormattedValuePlusUnit(EUnit.mm, fT_wp)));

                        }
                        if (fCheckPlateHeight.Passed)
                        {

                            // Plates on both sides double the web thickness, while a single plate
                            // multiplies it by 1.5; e.g. t_wc = 10 gives 20 or 15.
                            fT_eff = fT_eff * ((fIsLeftPlate && fIsRightPlate) ? 2 : 1.5);
                            // With full penetration welds, the plate spans the whole web depth
                            // d_wc.
                            fPlateLength = fD_wc;
                        }

                    }
                    else if (this.fPlateStyle == EWebPlateStyle.ThreeStiffenerPlatesFilletWelds)
                    {
                        this.fCheckPlateHeight = new CCheckRes("Web Plate Overall Height", "", "Web Plate Overall Height shall be at least t_{wp}/sqrt2", fA_w_wp >= fT_wp / Math.Sqrt(2), "Web_Plate_Height", "", "EN 1993-1-8");
                        if (!fCheckPlateHeight.Passed)
                        {
                            this.fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.InApplication, null, "Plate_thickness is too large", CUnts.GetFormattedValuePlusUnit(EUnit.mm, fT_wp / Math.Sqrt(2))));

                        }
                        if (fCheckPlateHeight.Passed)
                        {

                            // Grades S235–S355 scale t_eff by 1.4 and S420–S460 by 1.3; e.g. t_wc
                            // = 10 gives 14 or 13. Any other grade leaves t_eff at t_wc, although
                            // the plate area is still added.
                            if (this.fColumn.Steelgrade == ESteelgradeFromEC3.S235 || this.fColumn.Steelgrade == ESteelgradeFromEC3.S275 || this.fColumn.Steelgrade == ESteelgradeFromEC3.S355)
                            {
                                fT_eff = fT_eff * 1.4;
                            }
                            else if (this.fColumn.Steelgrade == ESteelgradeFromEC3.S420 || this.fColumn.Steelgrade == ESteelgradeFromEC3.S450 || this.fColumn.Steelgrade == ESteelgradeFromEC3.S460)
                            {
                                fT_eff = fT_eff * 1.3;
                            }

                            // The plate length here is d_wc minus twice the plate thickness; e.g.
                            // d_wc = 200 and t_wp = 12 give 176.
                            fPlateLength = fD_wc - 2 * fT_wp;
                        }

                    }

                    //additional shear area of the web plate
                    fA_plate = fPlateLength * fT_wc;
                }
            }


            // A_eff is the denominator of the ratio b_eff_t_wc·t_eff/A_eff used by every chi
            // formula. With a nonzero numerator, an A_eff of zero makes the ratio infinite and the
            // chi values zero.
            this.fA_eff = fA_vc + fA_plate;

            //EN 1993-1-8:2005 Table 6.3

            this.fChi1 = 1 / Math.Sqrt((1 + 1.3 * ((fB_eff_t_wc * fT_eff / fA_eff) * (fB_eff_t_wc * fT_eff / fA_eff))));

            // Worked example: b_eff_t_wc = 200, t_eff = 10 and A_eff = 2000 give a ratio of 1.0,
            // so chi_1 = 1/√2.3 ≈ 0.659 and chi_2 = 1/√6.2 ≈ 0.402.
            this.fChi2 = 1 / Math.Sqrt((1 + 5.2 * ((fB_eff_t_wc * fT_eff / fA_eff) * (fB_eff_t_wc * fT_eff / fA_eff))));


            // Beta selects the formula: 0 to 0.5 gives no reduction, 0.5 to 1 blends from 1 down
            // to chi_1, 1 to 2 blends chi_1 into chi_2, and the exact values 1 and 2 pick chi_1
            // and chi_2.
            if (this.fBeta >= 0 && this.fBeta < 0.5)
            {
                fChiWc = 1;
            }
            else if (this.fBeta >= 0.5 && this.fBeta < 1)
            {
                // Linear between 1 at beta = 0.5 and chi_1 at beta = 1; e.g. beta = 0.75 gives
                // 0.659 + 2·0.25·0.341 ≈ 0.830.
                fChiWc = fChi1 + 2 * (1 - fBeta) * (1 - fChi1);
            }
            else if (this.fBeta == 1)
            {
                fChiWc = fChi1;
            }
            else if ((fBeta > 1 && fBeta < 2))
            {
                // Linear from chi_1 to chi_2; e.g. beta = 1.5 gives 0.659 + 0.5·(0.402 − 0.659) ≈
                // 0.531.
                fChiWc = fChi1 + (fBeta - 1) * (fChi2 - fChi1);
            }
            else if (this.fBeta == 2)
            {
                fChiWc = fChi2;
            }
            else
            {
                // Reached for beta above 2, for negative beta and for NaN beta. The formula scales
                // the ratio by beta squared.
                fChiWc = 1 / Math.Sqrt((1 + 1.3 * Math.Pow(fBeta, 2) * Math.Pow((fB_eff_t_wc * fT_eff / fA_eff), 2)));
            }

            //EN 1993-1-8:2005 §6.2.6.3(1)

            this.fOmegaWc = (fChiWc * fB_eff_t_wc * fT_eff * fF_y_wc) / fGamma_M0;

            // These checks only add messages and check objects. They do not change omega_wc; the
            // results below use omega_wc only when no horizontal stiffeners are set.
            if (this.fIsHoriStiff)
            {

                //This section checks the stiffeners if they are treated as horizontal stiffeners

                this.fCheckStiffenerStrength = new CCheckRes("f_{yst} must be greater or equal than f_{y}", "", "f_yst >= f_y", fF_y_st >= fBeamF_y, "f_{yst}", "horizontal stiffener", "EN 1993-1-8");

                // The stiffener yield strength is compared with the beam flange yield strength,
                // not the column's; a shortfall is only a warning.
                if (!fCheckStiffenerStrength.Passed)
                {
                    this.fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.InApplication, null, "steel class of stiffeners is smaller than the steel class of the beam flanges."));
                }

                // The 0.00001 tolerance lets a stiffener equal to the flange thickness pass
                // despite rounding. A failure adds an Error, which makes DataCheck return false.
                this.fCheckStiffenerThickness = new CCheckRes("Stiffener thickness", "", "t_st >= t_fb", fT_st + 0.00001 >= fBeamT_f, "t_{st}", "horizontal stiffener", "EN 1993-1-8");
                if (!fCheckStiffenerThickness.Passed)
                {
                    this.fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.InApplication, null, "Stiffeners too thin."));
                }

                // The required width is half of beam width minus column web thickness; e.g. 200
                // and 10 give 95.
                this.fCheckStiffenerWidth = new CCheckRes("Stiffener width", "", "b_st >= (b - t_wc)/2", fB_st + 0.00001 >= (fBeamB - fT_wc) / 2, "b_{st}", "", "EN 1993-1-8");
                if (!fCheckStiffenerWidth.Passed)
                {
                    this.fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.InApplication, null, "Stiffener too narrow."));
                }
            }

            // With horizontal stiffeners both results become positive infinity rather than finite
            // values, although the stiffener checks above are still reported.
            this.ColumnWebInTensionResistance = (fIsHoriStiff) ? Double.PositiveInfinity : fOmegaWc;
            // k3 is taken from the minimum effective length, the effective web thickness
            // (including any plate factor) and the column depth d_c.
            this.ReductionCoefficientK3 = (fIsHoriStiff) ? Double.PositiveInfinity : EN1993_1_8.BeamWebTensionStiffness(fL_eff_min, fT_eff, fD_c);


        }

        /// <summary>
        /// Writes one output section per call. The Results branch reads the values and check
        /// objects set by DoCalculate, so it expects a completed calculation.
        /// </summary>
        protected override void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection)
        {
            if (aOutputSection == EOutputSection.Data)
            {
                IHeading oTitle = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, "Geometric Data"));
                // Needs SetData_Column_IH to have run, because fColumn is null before that call.
                this.fColumn.Output(aOutput);

                // Only the plate thickness is written here; the plate style and height are not
                // printed.
                if (this.HasWebPlate)
                {
                    aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, "Plate Data"));

                    IText iTxt_t_wp = aOutput.AddText(CDoubleRes.ToOutputStr("t_wp =", this.fT_wp, CUnts.GetUnit(EUnit.mm), "Plate_thickness", ""));




                }


            }
            else if (aOutputSection == EOutputSection.Loading)
            {
                //Not required


            }
            else if (aOutputSection == EOutputSection.Results)
            {
                // Writes the warnings and errors that DoCalculate collected before the numeric
                // results.
                this.fMessages.Output(aOutput, "Messages");

                if (this.HasWebPlate)
                {
                    aOutput.AddText(CLng.TranslateString(CLng.EDest.Output, "Additional Web Plate at Column Web")).SetColor(Color.Orange);
                }

                IText iTxt_b_eff_t_wc = aOutput.AddText(CDoubleRes.ToOutputStr("b_eff_t_wc =", this.fB_eff_t_wc, CUnts.GetUnit(EUnit.mm), "Plate_height", "only symbolic"));

                IText iTxt_A_vc = aOutput.AddText(CDoubleRes.ToOutputStr("A_vc =", this.fA_vc, CUnts.GetUnit(EUnit.mm2), "check_shear", "shear area"));

                IText iTxt_A_eff = aOutput.AddText(CDoubleRes.ToOutputStr("A_eff =", this.fA_eff, CUnts.GetUnit(EUnit.mm2), "Effective_web_area", ""));

                IText iTxt_chi_1 = aOutput.AddText(CDoubleRes.ToOutputStr("chi_1 =", this.fChi1, CUnts.GetUnit(EUnit.NoUnit), "factor_buckling_1", "Step 1"));

                IText iTxt_chi_2 = aOutput.AddText(CDoubleRes.ToOutputStr("chi_2 =", this.fChi2, CUnts.GetUnit(EUnit.NoUnit), "factor_buckling_2", "Step 1"));

                IText iTxt_chi_wc = aOutput.AddText(CDoubleRes.ToOutputStr("chi_wc =", this.fChiWc, CUnts.GetUnit(EUnit.NoUnit), "factor_buckling", "Step 1"));

                IText iTxt_omega_wc = aOutput.AddText(CDoubleRes.ToOutputStr("omega_wc =", this.fOmegaWc, CUnts.GetUnit(EUnit.kN), "common_factor", "Step 3"));

                // This block is written only when fIsHoriStiff is true, which is the only case in
                // which DoCalculate creates the three check objects it prints.
                if (this.fIsHoriStiff)
                {
                    // The raise here is undone by DecHeadingLevel below, so headings after this
                    // block return to the outer level.
                    int c = aOutput.IncHeadingLevel();
                    IHeading oHdr_stiffener = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, "Horizontal Stiffener"));

                    IText iTxt_b_st = aOutput.AddText(CDoubleRes.ToOutputStr("b_st =", this.fB_st, CUnts.GetUnit(EUnit.mm), "stiffener_width", ""));

                    IText iTxt_t_st = aOutput.AddText(CDoubleRes.ToOutputStr("t_st =", this.fT_st, CUnts.GetUnit(EUnit.mm), "stiffener_thickness", ""));

                    IText iTxt_f_y_st = aOutput.AddText(CDoubleRes.ToOutputStr("f_yst =", this.fF_y_st, CUnts.GetUnit(EUnit.Nmm2), "fy_Stiffener", ""));

                    IText iTxt_A_w_st = aOutput.AddText(CDoubleRes.ToOutputStr("A_w_st =", this.fA_w_st, CUnts.GetUnit(EUnit.mm2), "stiffener_area", ""));

                    // Prints the beam width under the label h.
                    IText iTxt_h = aOutput.AddText(CDoubleRes.ToOutputStr("h =", this.fBeamB, CUnts.GetUnit(EUnit.mm), "Beam_height", ""));

                    IText iTxt_f_y = aOutput.AddText(CDoubleRes.ToOutputStr("f_y =", this.fBeamF_y, CUnts.GetUnit(EUnit.Nmm2), "fy_Column", ""));

                    IText iTxt_t_f = aOutput.AddText(CDoubleRes.ToOutputStr("t_f =", this.fBeamT_f, CUnts.GetUnit(EUnit.mm), "Beam_Flange_Thickness", ""));

                    // Each check line is green when it passed and red when it failed, with fixed
                    // spacing after it.
                    IContentElement iTxt_Res_fy_st_f_y = ((IContentElement)aOutput.AddText(this.fCheckStiffenerStrength.ToLongString(CLng.EDest.Output))
                        .SetColor(this.fCheckStiffenerStrength.Passed ? Color.Green : Color.Red))
                        .SetDistanceAfter(4);

                    IContentElement iTxt_Res_t_st = ((IContentElement)aOutput.AddText(this.fCheckStiffenerThickness.ToLongString(CLng.EDest.Output))
                        .SetColor(this.fCheckStiffenerThickness.Passed ? Color.Green : Color.Red))
                        .SetDistanceAfter(4);

                    IContentElement iTxt_Res_b_st = ((IContentElement)aOutput.AddText(this.fCheckStiffenerWidth.ToLongString(CLng.EDest.Output))
                        .SetColor(this.fCheckStiffenerWidth.Passed ? Color.Green : Color.Red))
                        .SetDistanceAfter(4);

                    int h = aOutput.DecHeadingLevel();

                }

                //Result

                IText iTxt_F_CWT_Rd = aOutput.AddText(CDoubleRes.ToOutputStr("F_CWT_Rd =", this.ColumnWebInTensionResistance, CUnts.GetUnit(EUnit.kN), "resistance", "")).SetBold(true);
                // k3 is printed only when a minimum effective length was supplied, meaning it is
                // not NaN.
                if (!Double.IsNaN(this.fL_eff_min))
                {
                    IText iTxt_k3 = aOutput.AddText(CDoubleRes.ToOutputStr("K_3 =", this.ReductionCoefficientK3, CUnts.GetUnit(EUnit.Factor), "k3", "stiffness coefficient")).SetBold(true);
                }
            }
        }

    }

}
