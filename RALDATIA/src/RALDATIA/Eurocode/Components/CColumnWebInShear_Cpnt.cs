/*
 * Computes the design shear resistance and the initial stiffness coefficient of a column web panel
 * in a beam-to-column joint, for a construction state and a final state, and writes the inputs,
 * checks and intermediate values to a document. Callers fill the fields through the SetData_
 * methods, which only store values (the column setter also copies dimensions out of the section
 * object). DoCalculate reads those fields and keeps every intermediate and result in further
 * fields, and DoOutput prints them, so DoCalculate must run before DoOutput. The resistance is the
 * sum of a web panel term, an optional stiffener frame term, a diagonal stiffener term and a
 * concrete encasement term, divided by beta. The stiffness adds a concrete term to the steel one
 * unless a diagonal stiffener makes it infinite. Failed checks add warnings or errors to the
 * message list, but the calculation always runs to its end.
 */
using System;
using FW.DocumentOutputLib;
using RALDATIA.Library.Language;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Units;
using System.Linq;
using System.Drawing;
using App.JointChecks;

namespace RALDATIA.Eurocode.Components
{
    /// <summary>
    /// The three data sections added in the constructor use the same resource keys that
    /// SetData_General, SetData_Column_IH and SetData_SafetyFactors pass to Set_DataSection.
    /// SetData_Stiffener and SetData_WebPlates mark no section.
    /// </summary>
    [LanguageClass]
    public class CColumnWebInShear_Cpnt : CComponent
    {
        /// <summary>
        /// Kept for the Data section of DoOutput. Its numeric dimensions are copied into fields by
        /// SetData_Column_IH, so later changes to the object don't reach DoCalculate until that
        /// setter runs again.
        /// </summary>
        private EN1993_App.CIH_Section fColumn;
        private bool fIsTopOfColumn; // if true, the connection is at the top of the column
        /// <summary>
        /// Lever arm between the beam flanges. It is used only for the strut angle of an encased
        /// column and is printed only when it is not NaN, so NaN is a usable value when the column
        /// isn't encased.
        /// </summary>
        private double fZ;
        /// <summary>
        /// Divides both the steel and the concrete stiffness terms.
        /// </summary>
        private double fZShear; // [mm]

        /// <summary>
        /// Steel modulus, used only in the ratio E_cm / E_a of the concrete stiffness term.
        /// </summary>
        private double fE_a;
        /// <summary>
        /// Top and bottom stiffeners together enable the frame-effect term V_wp_add_Rd. The
        /// diagonal flag enables V_st_Rd and makes KFactor infinite.
        /// </summary>
        private bool fHasBottomStiff;
        private bool fHasTopStiff;
        private bool fHasDiagStiff;
        /// <summary>
        /// d_st is both the divisor of the frame-effect moments and the rise of the diagonal
        /// stiffener angle. e_st is subtracted from the stiffener width, and a_w_st enters the
        /// diagonal stiffener slenderness check.
        /// </summary>
        private double fT_st;
        private double fB_st;
        private double fE_st;
        private double fF_y_st;
        private double fD_st;
        private double fA_w_st;
        private bool fHasLeftWebPlate; // true if left web plate exists
        private bool fHasRightWebPlate; // true if right web plates exists
        private double fT_wp; // t_wp
        private double fA_w_wp; // a_w_wp
        /// <summary>
        /// Decides the web plate depth d_wp and which weld check applies. Only FullPenetrationWelds
        /// and FilletWelds get a weld check.
        /// </summary>
        private EN1993_1_8.EWebPlateStyle fWebPlateStyle;
        /// <summary>
        /// When true, adds the concrete strut term V_c_Rd and the concrete stiffness term, and
        /// narrows nothing else. f_ck, E_cm and gamma_c only affect results through these terms.
        /// </summary>
        private bool fIsEncased;
        private double fF_ck;
        private double fE_cm;
        private double fBeta; // [-]
        /// <summary>
        /// Column axial force. It only changes the strut factor nu of an encased column.
        /// </summary>
        private double fN_Ed;
        /// <summary>
        /// When true, the steel stiffness is scaled by 0.87.
        /// </summary>
        private bool fHasContactPlate;
        /// <summary>
        /// When true, the final state leaves out the frame-effect and diagonal stiffener terms.
        /// </summary>
        private bool fHasAboveSlabInFinalState; // has above slab in final state
        /// <summary>
        /// Only adds a note to the output; beta itself is used exactly as passed.
        /// </summary>
        private bool fBetaIsAssumedAs1; // beta is assumed as 1
        /// <summary>
        /// When false, V_wp_add_Rd is 0 even when both stiffeners are present.
        /// </summary>
        private bool fConsiderFrameEffect; // Consider frame effects - default = true
        private double fGamma_m0; // [-]
        private double fGamma_m2; // gamma_m2
        private double fGamma_c; // gamma_c
        /// <summary>
        /// True for either plate. The concrete strut width subtracts t_wp once for each plate
        /// present.
        /// </summary>
        private bool HasWebPlate => fHasLeftWebPlate || fHasRightWebPlate;
        private double fEpsilon; // epsilon
        /// <summary>
        /// Check results assigned in DoCalculate. The web plate ones are assigned only when a plate
        /// exists, the weld one only after a passed thickness check, and the diagonal stiffener one
        /// only when that stiffener exists.
        /// </summary>
        private RALDATIA.Library.Calculation.CCheckRes fWebSlendernessCheck;
        private RALDATIA.Library.Calculation.CCheckRes fWebPlateSlendernessCheck;
        private RALDATIA.Library.Calculation.CCheckRes fWebPlateThicknessCheck;
        private RALDATIA.Library.Calculation.CCheckRes fWebPlateWeldCheck;
        /// <summary>
        /// Copies of section values taken in SetData_Column_IH.
        /// </summary>
        private double fF_y_w; // f_y_w
        private double fH;
        private double fB;
        private double fT_f;
        private double fT_w; // t_w
        private double fD; // d
        /// <summary>
        /// fA_wp from a web plate is added to this area both in V_wp_Rd and in the steel stiffness.
        /// </summary>
        private double fA_vc; // A_vc = A_v
        private double fA;
        /// <summary>
        /// Filled by DoCalculate. A term whose feature is absent is NaN when it is only printed,
        /// and 0 when it enters a sum, so the resistance sums stay finite.
        /// </summary>
        private double fV_wp_Rd;
        private double fM_pl_fc_Rd;
        private double fM_pl_st_Rd;
        private double fV_wp_add_Rd;
        private double fTheta_st;
        private double fB_eff_st;
        private double fA_st;
        private double fV_st_Rd;
        private RALDATIA.Library.Calculation.CCheckRes fDiagStiffSlendernessCheck;
        /// <summary>
        /// fA_wp is assigned only after passed thickness and weld checks. Otherwise it keeps its
        /// earlier value, which is 0 on a new instance.
        /// </summary>
        private double fD_wp;
        private double fA_wp;
        private double fN_pl_Rd;
        private double fNu;
        private double fTheta_c;
        private double fA_c_strut;
        private double fV_c_Rd;
        /// <summary>
        /// Combined into KFactor at the end of DoCalculate.
        /// </summary>
        private double fK_1_steel;
        private double fK_1_concrete;

        // RESULTS
        public double F_CWS_Rd_constr = double.NaN;
        /// <summary>
        /// Final-state resistance, next to the construction-state value declared above it. Each is
        /// its sum without beta divided by beta, or positive infinity when beta is 0, and stays NaN
        /// until DoCalculate runs.
        /// </summary>
        public double F_CWS_Rd_final = double.NaN;

        /// <summary>
        /// Sums before the division by beta. For example, a sum of 400 with beta = 0.5 gives a
        /// divided value of 800.
        /// </summary>
        public double F_CWS_Rd_constr_ohneBeta = double.NaN;
        public double F_CWS_Rd_final_ohneBeta = double.NaN;

        /// <summary>
        /// Positive infinity with a diagonal stiffener; otherwise the steel term plus, when
        /// encased, the concrete term.
        /// </summary>
        public double KFactor = double.NaN;

        /// <summary>
        /// The messages object is handed to the base constructor.
        /// </summary>
        public CColumnWebInShear_Cpnt(string aName, string aCaption, CMessages aMessages) : base(aName, aCaption, aMessages)
        {
            // These three sections are marked as set by the General, Column and SafetyFactors
            // setters.
            Add_DataSection(StringResources.cs(27862));
            Add_DataSection(StringResources.cs(39067));
            Add_DataSection(StringResources.cs(27886));
        }
        /// <summary>
        /// Registers 48 pairs of resource strings with the language object. The first string of
        /// most pairs reappears as a label or message key in DoCalculate and DoOutput.
        /// </summary>
        [LanguageInitMethod]
        static void InitLanguage(CLanguage language)
        {
            language.AddTransStr(StringResources.cs(41907), StringResources.cs(41986));
            language.AddTransStr(StringResources.cs(42031), StringResources.cs(42104));
            language.AddTransStr(StringResources.cs(42141), StringResources.cs(32335));
            language.AddTransStr(StringResources.cs(42226), StringResources.cs(42313));
            language.AddTransStr(StringResources.cs(42370), StringResources.cs(42413));
            language.AddTransStr(StringResources.cs(42448), StringResources.cs(42495));
            language.AddTransStr(StringResources.cs(42536), StringResources.cs(5784));
            language.AddTransStr(StringResources.cs(42591), StringResources.cs(42672));
            language.AddTransStr(StringResources.cs(42719), StringResources.cs(42798));
            language.AddTransStr(StringResources.cs(42841), StringResources.cs(42942));
            language.AddTransStr(StringResources.cs(43011), StringResources.cs(43108));
            language.AddTransStr(StringResources.cs(43171), StringResources.cs(43220));
            language.AddTransStr(StringResources.cs(43287), StringResources.cs(43378));
            language.AddTransStr(StringResources.cs(43439), StringResources.cs(43514));
            language.AddTransStr(StringResources.cs(43551), StringResources.cs(43604));
            language.AddTransStr(StringResources.cs(43659), StringResources.cs(33937));
            language.AddTransStr(StringResources.cs(43728), StringResources.cs(43795));
            language.AddTransStr(StringResources.cs(43824), StringResources.cs(43919));
            language.AddTransStr(StringResources.cs(43978), StringResources.cs(44025));
            language.AddTransStr(StringResources.cs(44056), StringResources.cs(34743));
            language.AddTransStr(StringResources.cs(44105), StringResources.cs(44180));
            language.AddTransStr(StringResources.cs(44251), StringResources.cs(35003));
            language.AddTransStr(StringResources.cs(44320), StringResources.cs(44395));
            language.AddTransStr(StringResources.cs(44434), StringResources.cs(44511));
            language.AddTransStr(StringResources.cs(44552), StringResources.cs(9890));
            language.AddTransStr(StringResources.cs(44597), StringResources.cs(44648));
            language.AddTransStr(StringResources.cs(44671), StringResources.cs(44748));
            language.AddTransStr(StringResources.cs(44789), StringResources.cs(44892));
            language.AddTransStr(StringResources.cs(44963), StringResources.cs(45078));
            language.AddTransStr(StringResources.cs(45167), StringResources.cs(45238));
            language.AddTransStr(StringResources.cs(45271), StringResources.cs(45358));
            language.AddTransStr(StringResources.cs(45413), StringResources.cs(45494));
            language.AddTransStr(StringResources.cs(45543), StringResources.cs(45584));
            language.AddTransStr(StringResources.cs(39029), StringResources.cs(39056));
            language.AddTransStr(StringResources.cs(45609), StringResources.cs(45644));
            language.AddTransStr(StringResources.cs(31033), StringResources.cs(45685));
            language.AddTransStr(StringResources.cs(45728), StringResources.cs(45777));
            language.AddTransStr(StringResources.cs(45812), StringResources.cs(45873));
            language.AddTransStr(StringResources.cs(45936), StringResources.cs(45989));
            language.AddTransStr(StringResources.cs(46133), StringResources.cs(46194));
            language.AddTransStr(StringResources.cs(46255), StringResources.cs(46308));
            language.AddTransStr(StringResources.cs(46450), StringResources.cs(36916));
            language.AddTransStr(StringResources.cs(46521), StringResources.cs(46584));
            language.AddTransStr(StringResources.cs(46645), StringResources.cs(46728));
            language.AddTransStr(StringResources.cs(46988), StringResources.cs(37406));
            language.AddTransStr(StringResources.cs(47049), StringResources.cs(47112));
            language.AddTransStr(StringResources.cs(47163), StringResources.cs(47216));
            language.AddTransStr(StringResources.cs(47370), StringResources.cs(47425));
        }

        /// <summary>
        /// Sets the general required data for this calculation component.
        /// </summary>
        /// <param name="beta">[-], value of the coefficient depending on the ratio of the moments of the beams connected at a beam to beam connection.</param>
        /// <param name="z">[mm], lever-arm (distance between beam flanges).</param>
        /// <param name="z_shear">[mm], lever-arm for shear panels according to EN1993-1-8.</param>
        /// <param name="N_j_c2_Ed">[kN], axial compression force in column.</param>
        /// <param name="aIsConnectionWithContactPlate">true iff connection has contact plate top and/or bottom.</param>
        /// <param name="aHasAboveSlabInFinalState">true iff the beam has an above slab in the final state.</param>
        /// <param name="betaIsAssumedAs1">true iff beta is assumed as 1 (e.g. if moment frame concept is not applicable).</param>
        /// <param name="aConsiderFrameEffect">false iff the frame effect should be ignored.</param>
        public void SetData_General(
            double beta, double z, double z_shear, double N_j_c2_Ed, bool aIsConnectionWithContactPlate,
            bool aHasAboveSlabInFinalState, bool betaIsAssumedAs1 = false, bool aConsiderFrameEffect = true)
        {
            // Only stores values; nothing is computed until DoCalculate, so the setters may be
            // called in any order before it.
            fBeta = beta;
            fZ = z;
            fZShear = z_shear;
            fN_Ed = N_j_c2_Ed;
            fHasContactPlate = aIsConnectionWithContactPlate;
            fHasAboveSlabInFinalState = aHasAboveSlabInFinalState;
            fBetaIsAssumedAs1 = betaIsAssumedAs1;
            fConsiderFrameEffect = aConsiderFrameEffect;
            // Marks the general data section added in the constructor.
            Set_DataSection(StringResources.cs(27862));
        }
        /// <summary>
        /// Sets the column/beam data.
        /// </summary>
        public void SetData_Column_IH(EN1993_App.CIH_Section aIH_Section, bool aIsTopOfColumn, bool aIsEncased, double f_ck, double E_cm, double E_a)
        {
            fColumn = aIH_Section;
            fIsTopOfColumn = aIsTopOfColumn;
            fIsEncased = aIsEncased;
            fF_ck = f_ck;
            fE_cm = E_cm;
            fE_a = E_a;
            // Section values are copied now, so this setter must run before DoCalculate and again
            // whenever the section changes.
            fF_y_w = fColumn.f_y_w;
            fH = fColumn.h;
            fB = fColumn.b;
            fT_f = fColumn.t_fo;
            fT_w = fColumn.t_w;
            fD = fColumn.d;
            fA_vc = fColumn.A_v;
            fA = fColumn.A;
            Set_DataSection(StringResources.cs(39067));
        }
        /// <summary>
        /// Sets the stiffener data.
        /// </summary>
        public void SetData_Stiffener(bool aIsBottomStiff, bool aIsTopStiff, bool aIsDiagStiff, double t_st, double b_st, double e_st, double f_y_st, double d_st, double a_w_st)
        {
            // If this setter is never called, all flags stay false, so both stiffener
            // contributions are 0 and no diagonal check runs.
            fHasBottomStiff = aIsBottomStiff;
            fHasTopStiff = aIsTopStiff;
            fHasDiagStiff = aIsDiagStiff;
            fT_st = t_st;
            fB_st = b_st;
            fE_st = e_st;
            fF_y_st = f_y_st;
            fD_st = d_st;
            fA_w_st = a_w_st;
        }
        /// <summary>
        /// Sets the web plate data.
        /// </summary>
        public void SetData_WebPlates(bool aIsLeft, bool aIsRight, double t_wp, double a_w_wp, EN1993_1_8.EWebPlateStyle aPlateStyle)
        {
            // If this setter is never called, both flags stay false, so no plate checks run and
            // A_wp keeps its value.
            fHasLeftWebPlate = aIsLeft;
            fHasRightWebPlate = aIsRight;
            fT_wp = t_wp;
            fA_w_wp = a_w_wp;
            fWebPlateStyle = aPlateStyle;
        }
        /// <summary>
        /// Sets the safety factors.
        /// </summary>
        public void SetData_SafetyFactors(double gamma_m0, double gamma_m2, double gamma_c)
        {
            // gamma_m0 divides every steel resistance in DoCalculate, and gamma_c divides the
            // concrete ones.
            fGamma_m0 = gamma_m0;
            fGamma_m2 = gamma_m2;
            fGamma_c = gamma_c;
            Set_DataSection(StringResources.cs(27886));
        }
        protected override void DoCalculate()
        {
            // For example, f_y_w = 3.55e8 gives sqrt(0.662), about 0.814, and f_y_w = 2.35e8 gives
            // 1. Both the web limit 69·epsilon and the plate limit 40·epsilon scale with it.
            fEpsilon = Math.Sqrt(2.35e8 / fF_y_w); // eps, factor
            // Web slenderness limit d / t_w ≤ 69 epsilon. A failure only adds a warning, and the
            // calculation continues.
            fWebSlendernessCheck = new CCheckRes(StringResources.cs(47637), "", StringResources.cs(47646), fD / fT_w <= 69 * fEpsilon,
                CLng.TranslateString(CLng.EDest.Preffered, StringResources.cs(45812)), StringResources.cs(47715), StringResources.cs(39162));
            if (!fWebSlendernessCheck.Passed)
            {
                CMsg msg = fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.Unknown, null, StringResources.cs(45936)));
            }
            // For example, fillet welds with d = 200 and t_wp = 10 give d_wp = 180. Any other
            // style keeps d_wp = d.
            fD_wp = fWebPlateStyle == EN1993_1_8.EWebPlateStyle.FilletWelds ? fD - 2 * fT_wp : fD;
            // The checks form a chain. The weld check runs only if the plate is at least as thick
            // as the web, and A_wp is set only if the weld check passes. A failure at either step
            // is reported as an error.
            if (fHasLeftWebPlate || fHasRightWebPlate)
            {
                fWebPlateThicknessCheck = new RALDATIA.Library.Calculation.CCheckRes(StringResources.cs(47762), "", StringResources.cs(39095), fT_wp >= fT_w,
                    StringResources.cs(46988), "", StringResources.cs(39162));
                if (!fWebPlateThicknessCheck.Passed)
                {
                    CMsg msg = fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.Unknown, null, StringResources.cs(47163)));
                }
                if (fWebPlateThicknessCheck.Passed)
                {
                    if (fWebPlateStyle == EN1993_1_8.EWebPlateStyle.FullPenetrationWelds)
                    {
                        // Full penetration welds need a weld size of at least t_wp, and that
                        // required size is formatted into the error message.
                        fWebPlateWeldCheck = new RALDATIA.Library.Calculation.CCheckRes(StringResources.cs(47777), "", StringResources.cs(39202), fA_w_wp >= fT_wp,
                            StringResources.cs(47794), "", StringResources.cs(39162));
                        if (!fWebPlateWeldCheck.Passed)
                        {
                            CMsg msg = fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.Unknown, null,
                                StringResources.cs(47370), CUnts.GetFormattedValuePlusUnit(EUnit.Length, fT_wp)));
                        }
                    }
                    else if (fWebPlateStyle == EN1993_1_8.EWebPlateStyle.FilletWelds)
                    {
                        // Fillet welds need a weld size of at least t_wp / √2. For example, t_wp =
                        // 10 needs about 7.07, and the message shows that figure.
                        fWebPlateWeldCheck = new CCheckRes(StringResources.cs(47777), "", StringResources.cs(39365), fA_w_wp >= fT_wp / Math.Sqrt(2.0),
                            StringResources.cs(47049), "", StringResources.cs(39162));
                        if (!fWebPlateWeldCheck.Passed)
                        {
                            CMsg msg = fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.Unknown, null,
                                StringResources.cs(47370), CUnts.GetFormattedValuePlusUnit(EUnit.Length, fT_wp / Math.Sqrt(2.0))));
                        }
                    }
                    if (fWebPlateWeldCheck.Passed)
                    {
                        // For example, t_w = 8 and d_wp = 180 give 1440 mm², which is added to
                        // A_vc in V_wp_Rd and in the stiffness.
                        fA_wp = fT_w * fD_wp; // [mm²]
                    }
                }
            }
            // Runs for any plate, even after a failed thickness or weld check. The limit is d_wp <
            // 40 epsilon t_wp, and a failure only adds a warning.
            if (HasWebPlate)
            {
                fWebPlateSlendernessCheck = new CCheckRes(StringResources.cs(47869), "", "", fD_wp < 40 * fEpsilon * fT_wp, CLng.TranslateString(CLng.EDest.Preffered, StringResources.cs(46133)), StringResources.cs(47878),
                     StringResources.cs(39162));
                if (!fWebPlateSlendernessCheck.Passed)
                {
                    CMsg msg = fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.Unknown, null, StringResources.cs(46255)));
                }
            }
            // 0.9 / √3 is about 0.520. So A_vc + A_wp = 2000 with f_y_w = 235 and gamma_m0 = 1
            // gives about 244200 in the matching units.
            fV_wp_Rd = (0.9 * fF_y_w * (fA_vc + fA_wp)) / Math.Sqrt(3.0) / fGamma_m0;
            // Flange and stiffener plastic moments are numbers only when both top and bottom
            // stiffeners exist. Otherwise they are NaN and enter no sum.
            fM_pl_fc_Rd = fHasTopStiff && fHasBottomStiff ? fB * fT_f * fT_f / 4 * fF_y_w / fGamma_m0 : double.NaN;
            fM_pl_st_Rd = fHasTopStiff && fHasBottomStiff ? 2 * (fB_st - fE_st) * fT_st * fT_st / 4 * fF_y_st / fGamma_m0 : double.NaN;
            // Takes the smaller of four flange moments, or two flange plus two stiffener moments,
            // over d_st. For example, M_fc = 10, M_st = 3 and d_st = 200 give min(0.2, 0.13) =
            // 0.13.
            fV_wp_add_Rd = fHasTopStiff && fHasBottomStiff && fConsiderFrameEffect ? Math.Min(4 * fM_pl_fc_Rd / fD_st, (2 * fM_pl_fc_Rd + 2 * fM_pl_st_Rd) / fD_st) : 0;
            // The tangent of the angle is d_st / (h - t_f). V_st_Rd below takes the horizontal
            // component A_st·cos(theta) at the lower of the web and stiffener yield strengths.
            fTheta_st = fHasDiagStiff ? Math.Atan(fD_st / (fH - fT_f)) : double.NaN; // [rad]
            // The width on each side is capped at half the clear width (b - t_w)/2 before e_st is
            // subtracted. For example, b = 300, t_w = 10, b_st = 120, e_st = 20 and t_st = 10 give
            // b_eff = 100 and A_st = 2000 for both sides.
            fB_eff_st = fHasDiagStiff ? Math.Min(fB_st, (fB - fT_w) / 2) - fE_st : double.NaN; // [mm]
            fA_st = fHasDiagStiff ? 2 * fB_eff_st * fT_st : double.NaN; // [mm²]
            fV_st_Rd = fHasDiagStiff ? fA_st * Math.Cos(fTheta_st) * Math.Min(fF_y_w, fF_y_st) / fGamma_m0 : 0;
            if (fHasDiagStiff)
            {
                // Outstand limit (b_st - √2·a_w_st) / t_st ≤ 14·sqrt(235e6 / f_y_st). A failure
                // only adds a warning.
                fDiagStiffSlendernessCheck = new RALDATIA.Library.Calculation.CCheckRes(StringResources.cs(39525), "", StringResources.cs(47927), (fB_st - Math.Sqrt(2) * fA_w_st) / fT_st <= 14 * Math.Sqrt(235e6 / fF_y_st),
                    CLng.TranslateString(CLng.EDest.Preffered, StringResources.cs(46450)), "", StringResources.cs(39162));
                if (!fDiagStiffSlendernessCheck.Passed)
                {
                    CMsg msg = fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.Unknown, null, StringResources.cs(46521)));
                }
            }
            // Plastic axial resistance: the steel area at f_y_w plus 0.85·f_ck on the concrete
            // area h·b - A.
            fN_pl_Rd = fIsEncased ? fA * fF_y_w / fGamma_m0 + 0.85 * fF_ck * (fH * fB - fA) / fGamma_c : double.NaN;
            // For example, N_Ed / N_pl_Rd = 0.25 gives 0.55 × 1.5 = 0.825, and any ratio of 0.5 or
            // more is capped at 1.1. A negative N_Ed lowers nu, with no floor.
            fNu = fIsEncased ? Math.Min(0.55 * (1 + 2 * fN_Ed / fN_pl_Rd), 1.1) : double.NaN; // factor
            // The strut angle uses the clear height h - 2·t_f over z. The strut width is b less
            // the web and each plate present, and the area is taken at 80 %.
            fTheta_c = fIsEncased ? Math.Atan((fH - 2 * fT_f) / fZ) : double.NaN; // [rad]
            fA_c_strut = fIsEncased ? 0.8 * (fH - 2 * fT_f) * (fB - fT_w - (fHasLeftWebPlate ? fT_wp : 0) - (fHasRightWebPlate ? fT_wp : 0)) * Math.Cos(fTheta_c) : double.NaN; // [mm²]
            // Vertical component of the strut at nu·0.85·f_ck / gamma_c. It is 0 when the column
            // is not encased, so the final sum is unchanged.
            fV_c_Rd = fIsEncased ? fNu * fA_c_strut * Math.Sin(fTheta_c) * 0.85 * fF_ck / fGamma_c : 0;
            // The construction state uses all steel terms but no concrete.
            F_CWS_Rd_constr_ohneBeta = fV_wp_Rd + fV_wp_add_Rd + fV_st_Rd;
            // beta = 0 is taken as no limit and gives positive infinity. The final state uses the
            // same rule.
            F_CWS_Rd_constr = fBeta != 0 ? F_CWS_Rd_constr_ohneBeta / fBeta : Double.PositiveInfinity;

            // With a slab above in the final state, the frame-effect and diagonal stiffener terms
            // are dropped, but the web panel and concrete terms stay.
            F_CWS_Rd_final_ohneBeta = fV_wp_Rd + ((fHasAboveSlabInFinalState) ? 0 : fV_wp_add_Rd + fV_st_Rd) + fV_c_Rd;
            F_CWS_Rd_final = fBeta != 0 ? F_CWS_Rd_final_ohneBeta / fBeta : Double.PositiveInfinity;

            // The steel stiffness comes from the library routine, using the enlarged shear area
            // A_vc + A_wp, beta and z_shear. A contact plate then reduces it by 13 %.
            fK_1_steel = EN1993_1_8.ColumnWebShearStiffness(fA_vc + fA_wp, fBeta, fZShear);
            if (fHasContactPlate) { fK_1_steel *= 0.87; }
            // Computes 0.06·(E_cm / E_a)·b·h / (beta·z_shear). It is computed in every case but is
            // added to KFactor only when the column is encased.
            fK_1_concrete = 0.06 * fE_cm / fE_a * (fB * fH) / fBeta / fZShear;
            // A diagonal stiffener makes the panel count as rigid, so both stiffness terms are
            // ignored.
            KFactor = fHasDiagStiff ? Double.PositiveInfinity : fK_1_steel + (fIsEncased ? fK_1_concrete : 0);
        }
        protected override void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection)
        {
            // DoCalculate must have run first, because the web slenderness check object and the
            // computed values are read without a guard.
            if (aOutputSection == EOutputSection.Data)
            {
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Preffered, StringResources.cs(40097)));
                fColumn.Output(aOutput);
            }
            else if (aOutputSection == EOutputSection.Results)
            {
                // The messages gathered by the checks are printed before the values.
                fMessages.Output(aOutput, StringResources.cs(30796));
                if (HasWebPlate)
                {
                    aOutput.AddText(CLng.TranslateString(CLng.EDest.Preffered, StringResources.cs(40362))).SetColor(Color.Orange);
                }
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(48048), fD, CUnts.GetUnit(EUnit.Length), StringResources.cs(42370), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(41657), fT_w, CUnts.GetUnit(EUnit.Length), StringResources.cs(42448), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(5799), fEpsilon, CUnts.GetUnit(EUnit.Const), StringResources.cs(42536), StringResources.cs(48051)));
                aOutput.AddText(fWebSlendernessCheck.ToLongString(CLng.EDest.Preffered)).SetColor(fWebSlendernessCheck.Passed ? Color.Green : Color.Red).SetDistanceAfter(4);

                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(48092), fN_Ed, CUnts.GetUnit(EUnit.Force), StringResources.cs(41907), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(40435), fBeta, CUnts.GetUnit(EUnit.Const), StringResources.cs(40456), StringResources.cs(48119)));
                if (fBetaIsAssumedAs1)
                {
                    aOutput.AddText(String.Format(StringResources.cs(40481), CLng.TranslateString(CLng.EDest.Preffered, StringResources.cs(40492))));
                }
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(27789), fZShear, CUnts.GetUnit(EUnit.Length), StringResources.cs(42031), ""));
                // z is printed only when it holds a number.
                if (!Double.IsNaN(fZ))
                {
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(48152), fZ, CUnts.GetUnit(EUnit.Length), StringResources.cs(42226), ""));
                }
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(48155), fA_vc, CUnts.GetUnit(EUnit.Area), StringResources.cs(42141), StringResources.cs(48188)));
                if (HasWebPlate)
                {
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(48231), fD_wp, CUnts.GetUnit(EUnit.Length), StringResources.cs(43978), StringResources.cs(48258)));
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(40215), fT_wp, CUnts.GetUnit(EUnit.Length), StringResources.cs(44056), ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(48273), fA_wp, CUnts.GetUnit(EUnit.Area), StringResources.cs(44105), StringResources.cs(48308)));
                    aOutput.AddText(CLng.TranslateString(CLng.EDest.Preffered, StringResources.cs(46645))).SetColor(Color.Orange);
                }
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(18308), fV_wp_Rd, CUnts.GetUnit(EUnit.Force), StringResources.cs(42591), StringResources.cs(48331)));

                // Each block below appears under the same flags that made its values numbers, so
                // the NaN placeholders are never printed.
                if (fHasTopStiff && fHasBottomStiff)
                {
                    aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Preffered, StringResources.cs(42719)));
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(48366), fM_pl_fc_Rd, CUnts.GetUnit(EUnit.Moment), StringResources.cs(42841), StringResources.cs(48407)));
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(48430), fM_pl_st_Rd, CUnts.GetUnit(EUnit.Moment), StringResources.cs(43011), StringResources.cs(48407)));
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(48471), fD_st, CUnts.GetUnit(EUnit.Length), StringResources.cs(43171), ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(18454), fV_wp_add_Rd, CUnts.GetUnit(EUnit.Force), StringResources.cs(43287), StringResources.cs(48500)));
                }
                if (fHasDiagStiff)
                {
                    aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Preffered, StringResources.cs(43439)));
                    aOutput.AddText(fDiagStiffSlendernessCheck.ToLongString(CLng.EDest.Preffered)).SetColor(fDiagStiffSlendernessCheck.Passed ? Color.Green : Color.Red).SetDistanceAfter(4);

                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(48535), fTheta_st, CUnts.GetUnit(EUnit.Angle), StringResources.cs(43551), ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(48556), fB_eff_st, CUnts.GetUnit(EUnit.Length), StringResources.cs(43659), ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(48591), fA_st, CUnts.GetUnit(EUnit.Area), StringResources.cs(43728), ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(48626), fV_st_Rd, CUnts.GetUnit(EUnit.Force), StringResources.cs(43824), ""));
                }
                if (fIsEncased)
                {
                    aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Preffered, StringResources.cs(44251)));
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(48667), fA, CUnts.GetUnit(EUnit.Area), StringResources.cs(44320), ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(48670), fN_pl_Rd, CUnts.GetUnit(EUnit.Force), StringResources.cs(44434), StringResources.cs(48705)));
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(2682), fNu, CUnts.GetUnit(EUnit.Const), StringResources.cs(44552), StringResources.cs(48766)));
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(48825), fTheta_c, CUnts.GetUnit(EUnit.Angle), StringResources.cs(44597), StringResources.cs(48846)));
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(48905), fA_c_strut, CUnts.GetUnit(EUnit.Area), StringResources.cs(44671), StringResources.cs(48932)));
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(48991), fV_c_Rd, CUnts.GetUnit(EUnit.Force), StringResources.cs(44789), StringResources.cs(49030)));
                }

                // Only the final-state resistances are printed, with the value before the division
                // by beta in bold. The construction-state results are not printed here.
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(30948), F_CWS_Rd_final_ohneBeta, CUnts.GetUnit(EUnit.Force), StringResources.cs(45167), "")).SetBold(true);
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(49089), F_CWS_Rd_final, CUnts.GetUnit(EUnit.Force), "", ""));

                if (fIsEncased)
                {
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(49140), fE_cm, CUnts.GetUnit(EUnit.Stress), StringResources.cs(45271), ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(49169), fE_a, CUnts.GetUnit(EUnit.Stress), StringResources.cs(45413), ""));
                }
                // The steel term is always printed. The concrete term is printed only when
                // encased, which matches its use in KFactor.
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(49172), fK_1_steel, CUnts.GetUnit(EUnit.StiffnessCoefficient), StringResources.cs(31033), StringResources.cs(49203)));
                if (fIsEncased)
                {
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(49242), fK_1_concrete, CUnts.GetUnit(EUnit.StiffnessCoefficient), StringResources.cs(31033), StringResources.cs(49273)));
                }
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(16155), KFactor, CUnts.GetUnit(EUnit.StiffnessCoefficient), StringResources.cs(31033), "")).SetBold(true);
            }
        }


    }
}
