/*
 * Computes per load case the design resistances and utilisations of two lattice girder joints:
 * GapKJoint, with three braces, and YJoint, with a single brace. The constructors register two
 * data sections and set every intermediate to NaN. SetBraces or SetBrace then stores the sections,
 * yield strengths and angles, and marks both sections. DoCalculate picks a formula set from
 * fMemberConfig, either TRUSSToHorisontal with the circular Table_7_2/7_6 helpers or
 * ROOFToHorisontal with the rectangular Table_7_10–7_15 helpers. It takes the minimum of the
 * failure-mode resistances, applies the base's yield-stress reduction factor, stores results in
 * dictionaries keyed by load case and logs them. DoOutput prints the first brace's section and the
 * results of the first load case.
 */
#region Using directives

using System;
using System.Drawing;

using RALDATIA.Eurocode.Components;
using static RALDATIA.Eurocode.EN1993_App;
using static RALDATIA.Eurocode.EN1993_1_8.Chapter7;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Helper;
using RALDATIA.Library.Language;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Units;

#endregion

namespace App.Joints
{
    [LanguageClass]
    internal partial class GapKJoint : CCalc_LatticeGirderJoint
    {
        /// <summary>
        /// The first brace's section, its picture for the Critical output, and its yield strength
        /// fF_y_0. The RHS brace-failure and effective-width formulas use this yield strength, not
        /// the base's f_y_0.
        /// </summary>
        private CSteelSection fSteelSection_0; // Steel section of 1st brace
        private Bitmap fBmSteelSection_0;
        private double fF_y_0;

        private CSteelSection fSteelSection_1; // Steel section of 2nd brace
        private Bitmap fBmSteelSection_1;
        private double fF_y_1;

        private CSteelSection fSteelSection_2; // Steel section of 3rd brace
        private Bitmap fBmSteelSection_2;
        private double fF_y_2;

        /// <summary>
        /// fPhi is multiplied by h_0 in DoCalculate to give the noding offset hp. The three angles
        /// are in radians and go straight into Math.Tan, Math.Sin and Math.Cos.
        /// </summary>
        private double fPhi;
        private double fTheta1;
        private double fTheta2;
        private double fTheta3;

        // Intermediate values
        // -------------------
        private double __ov;
        /// <summary>
        /// __gap and __ov start as NaN, and DoCalculate sets exactly one of them from the sign of
        /// e. The ROOF branch tests double.IsNaN on them to choose between the gap and overlap
        /// formulas. Neither field is reset between load cases, but e depends only on geometry, so
        /// each call sets the same one.
        /// </summary>
        private double __gap;
        private double __A_v0;
        private double __Alpha;
        private double __b_eff;
        private double __b_ep;
        private double __b_e_ov;
        private double __k_n;
        private double __k_kp;
        private double __k_g;
        private double __Beta;
        private double __d0_Div_2t0;
        /// <summary>
        /// Resistances of the separate failure modes, kept as fields so the log after the branch
        /// can report all five. Any mode the chosen branch does not compute keeps its NaN from the
        /// constructor and is logged as NaN.
        /// </summary>
        private double __N_CSF_0;
        private double __N_CFF_KT;
        private double __N_CSF_i;
        private double __N_BF;
        private double __N_PS;

        /// <summary>
        /// All four maps are keyed by load-case number and filled with Dictionary.Add. Add throws
        /// ArgumentException if the key is already present, so DoCalculate can run only once per
        /// load case on one instance.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, double> resistances;
        public System.Collections.Generic.Dictionary<int, double> minimumResistances;
        public System.Collections.Generic.Dictionary<int, double> firstBraceUtilisation;
        public System.Collections.Generic.Dictionary<int, double> secondBraceUtilisation;

        /// <summary>
        /// Every intermediate starts as NaN so that the IsNaN tests in DoCalculate can tell which
        /// quantities the geometry produced.
        /// </summary>
        public GapKJoint(string aName, string aTitle, CMessages aMessages)
            : base(aName, aTitle, aMessages)
        {
            __ov = double.NaN;
            __gap = double.NaN;
            __A_v0 = double.NaN;
            __Alpha = double.NaN;
            __b_eff = double.NaN;
            __b_ep = double.NaN;
            __b_e_ov = double.NaN;
            __k_n = double.NaN;
            __k_kp = double.NaN;
            __k_g = double.NaN;
            __Beta = double.NaN;
            __d0_Div_2t0 = double.NaN;
            __N_CSF_0 = double.NaN;
            __N_CFF_KT = double.NaN;
            __N_CSF_i = double.NaN;
            __N_BF = double.NaN;
            __N_PS = double.NaN;

            resistances = new System.Collections.Generic.Dictionary<int, double>();
            minimumResistances = new System.Collections.Generic.Dictionary<int, double>();
            firstBraceUtilisation = new System.Collections.Generic.Dictionary<int, double>();
            secondBraceUtilisation = new System.Collections.Generic.Dictionary<int, double>();

            // Registers two read-write data sections by resource name. SetBraces marks the same
            // two names, so the keys here and there have to stay identical.
            Add_DataSection(ResourceLoader.arr(44043), CCalculation.EAction.ReadWrite);
            Add_DataSection(ResourceLoader.arr(44056), CCalculation.EAction.ReadWrite);
        }

        /// <summary>
        /// The three braces of the KT joint (sections, yield strengths, angles in radians) and the
        /// noding eccentricity as a ratio e/h_0 of the chord depth.
        /// </summary>
        internal void SetBraces(CSteelSection aBrace1, Bitmap aBitmap1, double af_y_1, double aTheta1, CSteelSection aBrace2, Bitmap aBitmap2, double af_y_2, double aTheta2, CSteelSection aBrace3, Bitmap aBitmap3, double af_y_3, double aTheta3, double aEccentricityRatio)
        {
            fSteelSection_0 = aBrace1;
            fBmSteelSection_0 = aBitmap1;
            fF_y_0 = af_y_1;
            // Only the first brace angle is also passed to the base through Theta1. The second and
            // third angles stay local to this class.
            Theta1 = fTheta1 = aTheta1;
            fSteelSection_1 = aBrace2;
            fBmSteelSection_1 = aBitmap2;
            fF_y_1 = af_y_2;
            fTheta2 = aTheta2;
            fSteelSection_2 = aBrace3;
            fBmSteelSection_2 = aBitmap3;
            fF_y_2 = af_y_3;
            fTheta3 = aTheta3;
            // The eccentricity ratio is stored as given. DoCalculate turns it into the length hp =
            // fPhi * h_0.
            fPhi = aEccentricityRatio;
            // The second data section of the constructor has a hidden name, so no setter of the
            // base marks it; it is marked with the braces, the joint's own input.
            Set_DataSection(ResourceLoader.arr(44043));
            Set_DataSection(ResourceLoader.arr(44056));
        }

        // COMMON STEEL SECTIONS DEFINITION
        // --------------------------------
        // Steel section of the 1st brace
        private CRHS_Section PrimarySteelOfRHS { get { return fSteelSection_0 as CRHS_Section; } }
        /// <summary>
        /// Each as cast yields null when the first brace is of the other type. For an RHS or CHS
        /// brace, exactly one of the pair is non-null.
        /// </summary>
        private CCHS_Section PrimarySteelOfCHS { get { return fSteelSection_0 as CCHS_Section; } }

        /// <summary>
        /// b, h and the radii dereference the RHS cast directly, and d dereferences the CHS cast.
        /// Reading them for the wrong section type throws NullReferenceException, so each branch of
        /// DoCalculate may read only the getters of its own section type.
        /// </summary>
        private double b { get { return PrimarySteelOfRHS.B; } }  // Width
        private double h { get { return PrimarySteelOfRHS.H; } }  // Height
        private double d { get { return PrimarySteelOfCHS.D; } }
        /// <summary>
        /// The wall thickness is the only getter that works for either tube type. It returns NaN
        /// when the brace is neither.
        /// </summary>
        private double t { get { if (PrimarySteelOfRHS != null) return PrimarySteelOfRHS.T; else if (PrimarySteelOfCHS != null) return PrimarySteelOfCHS.T; else return double.NaN; } }
        private double r_Primary_1 { get { return PrimarySteelOfRHS.r_i; } }  // Inner rounding radius
        private double r_Primary_o { get { return PrimarySteelOfRHS.r_o; } }  // Outer rounding radius

        // Steel section of the 2nd brace
        private CRHS_Section SecondarySteelOfRHS1 { get { return fSteelSection_1 as CRHS_Section; } }
        /// <summary>
        /// Same pattern for the second brace: b_1, h_1 and the radii need an RHS, d_1 needs a CHS,
        /// and t_1 falls back to NaN.
        /// </summary>
        private CCHS_Section SecondarySteelOfCHS1 { get { return fSteelSection_1 as CCHS_Section; } }

        private double b_1 { get { return SecondarySteelOfRHS1.B; } }  // Width
        private double h_1 { get { return SecondarySteelOfRHS1.H; } }  // Height
        private double d_1 { get { return SecondarySteelOfCHS1.D; } }
        private double t_1 { get { if (SecondarySteelOfRHS1 != null) return SecondarySteelOfRHS1.T; else if (SecondarySteelOfCHS1 != null) return SecondarySteelOfCHS1.T; else return double.NaN; } }
        private double r_Secondary_i1 { get { return SecondarySteelOfRHS1.r_i; } }  // Inner rounding radius
        private double r_Secondary_o1 { get { return SecondarySteelOfRHS1.r_o; } }  // Outer rounding radius

        // Steel section of the 3rd brace
        private CRHS_Section SecondarySteelOfRHS2 { get { return fSteelSection_2 as CRHS_Section; } }
        /// <summary>
        /// Same pattern for the third brace. The ROOF branch reads b_2 and h_2, so there all three
        /// braces must be RHS.
        /// </summary>
        private CCHS_Section SecondarySteelOfCHS2 { get { return fSteelSection_2 as CCHS_Section; } }

        private double b_2 { get { return SecondarySteelOfRHS2.B; } }  // Width
        private double h_2 { get { return SecondarySteelOfRHS2.H; } }  // Height
        private double d_2 { get { return SecondarySteelOfCHS2.D; } }
        private double t_2 { get { if (SecondarySteelOfRHS2 != null) return SecondarySteelOfRHS2.T; else if (SecondarySteelOfCHS2 != null) return SecondarySteelOfCHS2.T; else return double.NaN; } }
        private double r_Secondary_i2 { get { return SecondarySteelOfRHS2.r_i; } }  // Inner rounding radius
        private double r_Secondary_o2 { get { return SecondarySteelOfRHS2.r_o; } }  // Outer rounding radius

        /// <summary>
        /// Signs the three axial forces by their cosines, with the first and third subtracted. With
        /// N1 = N2 = N3 = 100 kN and every angle 60°, the cosine is 0.5, giving -50 + 50 - 50 = -50
        /// kN.
        /// </summary>
        protected override double SumOf_NiEd_CosTheta_i_For_Sigma_p(int aLc)
        {
            return -N_1_Ed(aLc) * Math.Cos(fTheta1)
                    + N_2_Ed(aLc) * Math.Cos(fTheta2)
                    - N_3_Ed(aLc) * Math.Cos(fTheta3);
        }

        protected override void DoPrepare()
        {
            base.DoPrepare();
        }

        protected override void DoDataCheck()
        {
            base.DoDataCheck();
        }

        protected override int Get_NBraces()
        {
            return 3;
        }
        /// <summary>
        /// Yield strengths handed to the base for the above-S355 check: the base's f_y_0 followed
        /// by the three brace strengths.
        /// </summary>
        protected override double[] RelevantYieldStressesForReduction { get { return new double[] { f_y_0, fF_y_0, fF_y_1, fF_y_2 }; } }

        /// <summary>
        /// Works out the gap or overlap from geometry, then the resistances of one member
        /// configuration. It stores resistance, minimum resistance and two utilisations under aLc,
        /// and finally adds a result log to MainResults.
        /// </summary>
        protected override void DoCalculate(int aLc)
        {
            // A negative fPhi lowers the reference line and shrinks e below, which can turn a gap
            // into an overlap.
            double hp = fPhi * h_0;
            // When the member configuration's name starts with the resource prefix, the brace
            // depths on the chord are the CHS diameters d and d_1; otherwise they are the RHS
            // heights h and h_1.
            double hDeff_1 = fMemberConfig.ToString().StartsWith(ResourceLoader.arr(44073)) ? d : h;
            double hDeff_2 = fMemberConfig.ToString().StartsWith(ResourceLoader.arr(44073)) ? d_1 : h_1;
            // The gap along the chord face between the first two braces. Example: h_0 = 200, fPhi
            // = 0, both angles 45° (tan 1, sin 0.7071), depths 100. That gives e = 100 + 100 -
            // 70.71 - 70.71 = 58.58, a gap of 58.58.
            double e = (0.5 * h_0 + hp) / Math.Tan(fTheta1) + (0.5 * h_0 + hp) / Math.Tan(fTheta2)
                - 0.5 * hDeff_1 / Math.Sin(fTheta1) - 0.5 * hDeff_2 / Math.Sin(fTheta2);

            // A zero e counts as a gap of 0, not as an overlap.
            if (e >= 0)
                __gap = e;
            else // e < 0
            { // Overlap
                // With fPhi = -0.25 in the example above, hp = -50 and e = 50 + 50 - 141.42 =
                // -41.42. So g = 41.42, l = 100 / 0.7071 = 141.42, and the overlap ratio is 0.293.
                double g = -e;
                double l = hDeff_2 / Math.Sin(fTheta2);
                __ov = g / l;
            }

            // Circular chord branch. It reads d, d_1 and d_2, so all braces must be CHS here.
            if (fMemberConfig == CCalc_Joint.EMemberConfig.TRUSSToHorisontal)
            {
                // For example, d_0 = 200 and t_0 = 10 give 10.
                __d0_Div_2t0 = d_0 / 2 / t_0;
                __k_kp = Tables_7_2_to_7_5.k_p(GetChordUtilisation(aLc));

                // k_g is given the signed e, so in an overlap it receives the negative value
                // directly.
                __k_g = Table_7_2.k_g(__d0_Div_2t0, e, t_0);
                __N_CFF_KT = Table_7_6.N_CFF_KT(__k_g, __k_kp, f_y_0, t_0, d_0, fTheta1, d, d_1, d_2, gamma_M5);

                // Punching shear is only computed for a gap and when the brace diameter fits
                // inside the chord's inner diameter, e.g. d = 150 against 200 - 2·10 = 180.
                // Otherwise __N_PS stays NaN.
                if (!double.IsNaN(__gap))
                    if (d <= d_0 - 2 * t_0)
                        __N_PS = Table_7_2.N_PS(f_y_0, t_0, fTheta1, d, gamma_M5);

                // Both maps take the minimum of the same two values, so in this class resistance
                // and minimum resistance are always equal.
                resistances.Add(aLc, CMathHelper.MinValue(new double[] { __N_CFF_KT, __N_PS }));
                minimumResistances.Add(aLc, CMathHelper.MinValue(new double[] { __N_CFF_KT, __N_PS }));

                // The reduction is applied here, before the utilisations below read the maps,
                // unlike YJoint.
                resistances[aLc] *= ReductionFactorDueToYieldStressAboveS355;
                minimumResistances[aLc] *= ReductionFactorDueToYieldStressAboveS355;

                // The first utilisation combines the first and third brace forces against the
                // minimum resistance. The second uses only the second brace force. Since the two
                // maps hold equal values, both utilisations see the same resistance.
                firstBraceUtilisation.Add(aLc, Table_7_6.Util_KT(this.N_1_Ed(aLc), this.N_3_Ed(aLc), this.minimumResistances[aLc], fTheta1, fTheta3));
                secondBraceUtilisation.Add(aLc, Table_7_6.Util_KT(this.N_2_Ed(aLc), this.resistances[aLc], fTheta1, fTheta2));
            }
            else if (fMemberConfig == CCalc_Joint.EMemberConfig.ROOFToHorisontal)
            { // RHS
                // alpha receives __gap, which is NaN in the overlap case, and A_v0 below is built
                // from it.
                __Alpha = Table_7_12.alpha(__gap, t_0);
                // The mean of the three brace widths and heights divided by b_0. Three 100 × 100
                // braces on b_0 = 200 give 600 / 6 / 200 = 0.5.
                __Beta = (b + b_1 + b_2 + h + h_1 + h_2) / 6 / b_0;
                __d0_Div_2t0 = b_0 / 2 / t_0;

                // k_n takes the chord utilisation that includes the brace forces, unlike the
                // circular branch.
                __k_n = Tables_7_10_to_7_14.k_n(GetChordUtilisationWithBraces(aLc), this.__Beta); // For compression member.
                __A_v0 = Table_7_12.A_v0(h_0, b_0, t_0, __Alpha);

                if (!double.IsNaN(__gap))
                {
                    // Gap case: effective widths for punching shear and brace failure come first,
                    // because N_BF and N_PSF consume them.
                    __b_ep = Tables_7_10_to_7_14.b_ep(b, b_0, t_0);
                    __b_eff = Tables_7_10_to_7_14.b_eff(fF_y_0, t, b, b_0, t_0, f_y_0);

                    __N_CFF_KT = Table_7_15.N_CFF_KT(__k_n, f_y_0, t_0, b_0, fTheta1, __d0_Div_2t0, b, b_1, b_2, h, h_1, h_2, gamma_M5);
                    // The chord shear resistance is logged but is not one of the four values in
                    // the minimum below.
                    __N_CSF_0 = Table_7_12.N_CSF_0(A_0, __A_v0, f_y_0, this.V_0_Ed(aLc), V_pl_Rd_0(__A_v0), gamma_M5);
                    __N_CSF_i = Table_7_12.N_CSF_i(f_y_0, __A_v0, fTheta1, gamma_M5);
                    __N_BF = Table_7_12.N_BF(fF_y_0, t, h, b, __b_eff, gamma_M5);
                    __N_PS = Table_7_12.N_PSF(f_y_0, t_0, fTheta1, h, b, __b_ep, __Beta, __d0_Div_2t0, gamma_M5);

                    // The governing resistance is the smallest of chord face, chord shear, brace
                    // failure and punching shear.
                    resistances.Add(aLc, CMathHelper.MinValue(new double[] { __N_CFF_KT, __N_CSF_i, __N_BF, __N_PS }));
                    minimumResistances.Add(aLc, CMathHelper.MinValue(new double[] { __N_CFF_KT, __N_CSF_i, __N_BF, __N_PS }));
                }
                else if (!double.IsNaN(__ov))
                {
                    // Overlap case: brace failure with the overlap width b_e_ov is the only mode,
                    // so it becomes both the resistance and the minimum.
                    __b_eff = Tables_7_10_to_7_14.b_eff(fF_y_0, t, b, b_0, t_0, f_y_0);
                    __b_e_ov = Tables_7_10_to_7_14.b_e_ov(b, t, fF_y_0, b_1, t_1, fF_y_1);

                    __N_BF = Table_7_10.N_KNo_BF(fF_y_0, t, h, b, __b_eff, __b_e_ov, __ov, gamma_M5);

                    resistances.Add(aLc, __N_BF);
                    minimumResistances.Add(aLc, __N_BF);
                }

                // These lines need an entry from one of the two branches above. For any other
                // fMemberConfig, or an e for which neither __gap nor __ov got set, the indexer
                // throws KeyNotFoundException.
                resistances[aLc] *= ReductionFactorDueToYieldStressAboveS355;
                minimumResistances[aLc] *= ReductionFactorDueToYieldStressAboveS355;

                // Same pattern as the circular branch, but with the Table_7_15 utilisation
                // helpers.
                firstBraceUtilisation.Add(aLc, Table_7_15.Util_KT(this.N_1_Ed(aLc), this.N_3_Ed(aLc), this.minimumResistances[aLc], fTheta1, fTheta3));
                secondBraceUtilisation.Add(aLc, Table_7_15.Util_KT(this.N_2_Ed(aLc), this.resistances[aLc], fTheta1, fTheta2));
            }

            // The log is built after both branches and reads the intermediate fields, so NaN marks
            // modes that this configuration did not compute.
            CCalcRess Log = new CCalcRess(fLog, fMessages);
            Log.AddResult(new CDoubleRes(ResourceLoader.arr(44076), ResourceLoader.arr(44087), __N_CSF_0, RALDATIA.Library.Units.CUnts.GetUnit(EUnit.N), "", "", ""));
            Log.AddResult(new CDoubleRes(ResourceLoader.arr(44120), ResourceLoader.arr(44139), __N_CFF_KT, RALDATIA.Library.Units.CUnts.GetUnit(EUnit.N), "", "", ""));
            Log.AddResult(new CDoubleRes(ResourceLoader.arr(44180), ResourceLoader.arr(44199), __N_CSF_i, RALDATIA.Library.Units.CUnts.GetUnit(EUnit.N), "", "", ""));
            Log.AddResult(new CDoubleRes(ResourceLoader.arr(44240), ResourceLoader.arr(44259), __N_PS, RALDATIA.Library.Units.CUnts.GetUnit(EUnit.N), "", "", ""));
            Log.AddResult(new CDoubleRes(ResourceLoader.arr(44300), ResourceLoader.arr(44317), __N_BF, RALDATIA.Library.Units.CUnts.GetUnit(EUnit.N), "", "", ""));
            Log.AddResult(new CDoubleRes(ResourceLoader.arr(44356), ResourceLoader.arr(44371), resistances[aLc], RALDATIA.Library.Units.CUnts.GetUnit(EUnit.N), "", "", ""));
            Log.AddResult(new CDoubleRes(ResourceLoader.arr(44408), ResourceLoader.arr(44423), minimumResistances[aLc], RALDATIA.Library.Units.CUnts.GetUnit(EUnit.N), "", "", ""));
            Log.AddResult(new CDoubleRes(ResourceLoader.arr(44460), ResourceLoader.arr(44465), firstBraceUtilisation[aLc], RALDATIA.Library.Units.CUnts.GetUnit(EUnit.Unknown), "", "", ""));
            Log.AddResult(new CDoubleRes(ResourceLoader.arr(44492), ResourceLoader.arr(44497), secondBraceUtilisation[aLc], RALDATIA.Library.Units.CUnts.GetUnit(EUnit.Unknown), "", "", ""));
            // This note is added only when a yield stress above S355 triggered the reduction.
            // GapKJoint multiplies its resistances by the factor before the utilisations are taken.
            if (ReductionDueToYieldStressAboveS355Required)
                Log.AddResult(new CTextRes(ResourceLoader.arr(44524), "", CLngGui.TranslateString(ResourceLoader.arr(44543)), "", ResourceLoader.arr(44673), ""));
            // One log per load case. This Add, like the dictionary Adds, depends on aLc being new
            // to this instance.
            MainResults.Add(aLc, Log);
        }
        /// <summary>
        /// Writes the section inside a switch on the output section. The tab stops are set first so
        /// that every case uses them.
        /// </summary>
        protected override void DoOutput(FW.DocumentOutputLib.IDocumentOutput aOutput, EOutputSection aOutputSection)
        {
            aOutput.SetTabs(OutputHelper.Tabs_100_115_120);

            switch (aOutputSection)
            {
                case EOutputSection.Critical:
                    {
                        // Call Base
                        base.DoOutput(aOutput, aOutputSection);

                        // Only the first brace's section and picture are printed under this
                        // heading; the second and third braces are not output here.
                        FW.DocumentOutputLib.IHeading h6 = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, ResourceLoader.arr(44716)));

                        // STEEL SECTIONS (FRAGMENT)
                        fSteelSection_0.Output(aOutput);

                        aOutput.AddGraphic(fBmSteelSection_0, "");

                        break;
                    }
                case EOutputSection.Detailed:
                    {
                        // Call Base
                        base.DoOutput(aOutput, aOutputSection);

                        break;
                    }
                // The Calc case writes the base Calc output, a results heading, two bold lines,
                // and then the base Calc output a second time.
                case EOutputSection.Calc:
                    {
                        // Call Base
                        base.DoOutput(aOutput, aOutputSection);

                        // Results
                        FW.DocumentOutputLib.IHeading h11 = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, ResourceLoader.arr(44743)));

                        // Reads the maps at the first key of Lcs. DoCalculate must have run for
                        // that load case first, or the indexer throws KeyNotFoundException.
                        FW.DocumentOutputLib.IText text1 = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(44782), resistances[Lcs.Keys[0]]
                            , RALDATIA.Library.Units.CUnts.GetUnit(EUnit.N), ResourceLoader.arr(5705), "")).SetBold(true);
                        FW.DocumentOutputLib.IText text2 = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(44815), minimumResistances[Lcs.Keys[0]]
                            , RALDATIA.Library.Units.CUnts.GetUnit(EUnit.N), ResourceLoader.arr(5705), "")).SetBold(true);

                        // Call Base
                        base.DoOutput(aOutput, EOutputSection.Calc);

                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Single-brace joint with the same flow as GapKJoint. It has one utilisation map, and in it
    /// the yield reduction is applied after the utilisation is taken.
    /// </summary>
    [LanguageClass]
    internal class YJoint : CCalc_LatticeGirderJoint
    {
        private CSteelSection fSteelSection_0; // Steel section of brace
        private Bitmap fBmSteelSection_0;

        /// <summary>
        /// The brace's yield strength. The ROOF branch uses it for b_eff and N_BF; f_y_0 is used
        /// for the chord formulas.
        /// </summary>
        private double fF_y; // design f_y of brace
        private double fOv; // Overlap
        private double fTheta;
        private double fGap;
        private double fF_y_1;

        // Intermediate values
        private double __Alpha;
        private double __b_eff;
        private double __b_ep;
        private double __k_n; // Parameter for overall bending.
        private double __k_kp;
        private double __Beta;
        private double __d0_Div_2t0;
        private double __Eta;
        private double __N_CFF;
        private double __N_BF;
        private double __N_PS;
        private double __N_CWF_KT_ChiRedFactor;
        private double __N_CWF_KT;
        private double __N_CWF_KT_ResRedFactorDiv2;

        public System.Collections.Generic.Dictionary<int, double> resistances;
        public System.Collections.Generic.Dictionary<int, double> minimumResistances;
        public System.Collections.Generic.Dictionary<int, double> utilisations;

        /// <summary>
        /// fOv, fTheta, fGap, fF_y_1 and every intermediate start as NaN, so any value not computed
        /// by DoCalculate shows as NaN in the log.
        /// </summary>
        public YJoint(string aName, string aTitle, CMessages aMessages)
            : base(aName, aTitle, aMessages)
        {
            fOv = double.NaN;
            fTheta = double.NaN;
            fGap = double.NaN;
            fF_y_1 = double.NaN;
            __Alpha = double.NaN;
            __b_eff = double.NaN;
            __b_ep = double.NaN;
            __k_n = double.NaN;
            __k_kp = double.NaN;
            __Beta = double.NaN;
            __d0_Div_2t0 = double.NaN;
            __Eta = double.NaN;
            __N_CFF = double.NaN;
            __N_BF = double.NaN;
            __N_PS = double.NaN;
            __N_CWF_KT_ChiRedFactor = double.NaN;
            __N_CWF_KT = double.NaN;
            __N_CWF_KT_ResRedFactorDiv2 = double.NaN;

            resistances = new System.Collections.Generic.Dictionary<int, double>();
            minimumResistances = new System.Collections.Generic.Dictionary<int, double>();
            utilisations = new System.Collections.Generic.Dictionary<int, double>();

            // The second section name is the same resource as GapKJoint's second section. SetBrace
            // marks both names.
            Add_DataSection(ResourceLoader.arr(44848), CCalculation.EAction.ReadWrite);
            Add_DataSection(ResourceLoader.arr(44056), CCalculation.EAction.ReadWrite);
        }

        /// <summary>
        /// The brace of the T, Y or X joint: section, yield strength and angle in radians.
        /// </summary>
        internal void SetBrace(CSteelSection aBrace, Bitmap aBitmap, double af_y, double aTheta)
        {
            fSteelSection_0 = aBrace;
            fBmSteelSection_0 = aBitmap;
            fF_y = af_y;
            // The brace angle goes both to the local field and to the base's Theta1. DoCalculate
            // then reads Theta1.
            Theta1 = fTheta = aTheta;
            Set_DataSection(ResourceLoader.arr(44848));
            Set_DataSection(ResourceLoader.arr(44056));
        }

        // COMMON STEEL SECTIONS  DEFINITION
        // ---------------------------------
        private CRHS_Section RHS { get { return fSteelSection_0 as CRHS_Section; } }
        private CCHS_Section CHS { get { return fSteelSection_0 as CCHS_Section; } }
        private CIH_Section IH { get { return fSteelSection_0 as CIH_Section; } }

        /// <summary>
        /// b and h read the RHS first, then the I/H section, and return NaN for a CHS. d has no
        /// such fallback and throws NullReferenceException unless the brace is a CHS.
        /// </summary>
        private double b { get { if (RHS != null) return RHS.B; else if (IH != null) return IH.b; else return double.NaN; } }  // Width
        private double h { get { if (RHS != null) return RHS.H; else if (IH != null) return IH.h; else return double.NaN; } }  // Height
        private double d { get { return CHS.D; } }      // Diameter
        private double t { get { if (RHS != null) return RHS.T; else if (CHS != null) return CHS.T; else return double.NaN; } }  // Wall thickness
        /// <summary>
        /// t_w, t_f and r_i_IH need an I/H brace, and r_i and r_o need an RHS. Any other section
        /// makes them throw.
        /// </summary>
        private double t_w { get { return IH.t_w; } }
        private double t_f { get { return IH.t_fo; } }

        // RHS only:
        private double r_i { get { return RHS.r_i; } }  // Inner rounding radius
        private double r_o { get { return RHS.r_o; } }  // Outer rounding radius
        private double r_i_IH { get { return IH.r; } }  // Inner rounding radius

        /// <summary>
        /// Counts the single brace force twice. N1 = 100 kN at 60° gives 2 · 100 · 0.5 = 100 kN.
        /// </summary>
        protected override double SumOf_NiEd_CosTheta_i_For_Sigma_p(int aLc)
        {
            return 2 * N_1_Ed(aLc) * Math.Cos(Theta1);
        }

        protected override void DoPrepare()
        {
            base.DoPrepare();
        }

        protected override void DoDataCheck()
        {
            base.DoDataCheck();
        }

        protected override int Get_NBraces()
        {
            // Reports two braces to the base, although SetBrace stores a single section.
            return 2;
        }
        protected override double[] RelevantYieldStressesForReduction { get { return new double[] { f_y_0, fF_y, fF_y_1 }; } }

        /// <summary>
        /// Computes one resistance set for aLc and stores resistance, minimum resistance and
        /// utilisation before logging them.
        /// </summary>
        protected override void DoCalculate(int aLc)
        {
            // Only TRUSSToHorisontal and ROOFToHorisontal add entries. For any other value, the
            // reduction lines after the branches throw KeyNotFoundException.
            if (fMemberConfig == CCalc_Joint.EMemberConfig.TRUSSToHorisontal)
            {
                // Diameter ratio: d = 100 on d_0 = 200 gives 0.5. The CHS-only getter d means the
                // brace must be a CHS here.
                __Beta = d / d_0;
                __d0_Div_2t0 = d_0 / 2 / t_0;
                __k_kp = Tables_7_2_to_7_5.k_p(GetChordUtilisation(aLc));

                __N_CFF = Table_7_2.N_CFF_X(__k_kp, f_y_0, t_0, Theta1, __Beta, gamma_M5);

                // As in GapKJoint, punching shear needs the brace to fit inside the chord's inner
                // diameter, and otherwise stays NaN. Here no gap test is made.
                if (d <= d_0 - 2 * t_0)
                    __N_PS = Table_7_2.N_PS(f_y_0, t_0, Theta1, d, gamma_M5);

                resistances.Add(aLc, CMathHelper.MinValue(new double[] { __N_CFF, __N_PS }));
                minimumResistances.Add(aLc, CMathHelper.MinValue(new double[] { __N_CFF, __N_PS }));

                // The utilisation divides by the already reduced resistance. N1 = 300 kN,
                // resistance 500 kN and factor 0.9 give 300 / 450 = 0.667.
                utilisations.Add(aLc, this.N_1_Ed(aLc) / (this.resistances[aLc] * ReductionFactorDueToYieldStressAboveS355));
            }
            else if (fMemberConfig == CCalc_Joint.EMemberConfig.ROOFToHorisontal)
            { // RHS
                // alpha is fixed at 0 for the shear area, instead of coming from a gap as in
                // GapKJoint.
                __Alpha = 0;
                // Width and depth ratios to the chord width. A 100 × 150 brace on b_0 = 200 gives
                // β = 0.5 and η = 0.75.
                __Beta = b / b_0;
                __d0_Div_2t0 = b_0 / 2 / t_0;
                __Eta = h / b_0;

                __k_n = Tables_7_10_to_7_14.k_n(GetChordUtilisationWithBraces(aLc), __Beta);

                __b_eff = Tables_7_10_to_7_14.b_eff(fF_y, t, b, b_0, t_0, f_y_0);
                __b_ep = Tables_7_10_to_7_14.b_ep(b, b_0, t_0);

                // The reduction factor Chi comes from the slenderness for h_0, t_0, f_y_0 and
                // Theta1 and the helper's imperfection factor. It feeds only the second side wall
                // call.
                double Chi = Table_7_11.chi(Table_7_11.lambdaBar(h_0, t_0, f_y_0, Theta1), Table_7_11.alpha_ImpFactor());
                double A_v0 = Table_7_12.A_v0(h_0, b_0, t_0, __Alpha);

                __N_CFF = Table_7_11.N_CFF(__k_n, __Beta, f_y_0, t_0, Theta1, __Eta, gamma_M5);

                // Both side wall calls write __N_CWF_KT_ResRedFactorDiv2 through out. The second
                // call runs later, so the test below sees only its value.
                __N_CWF_KT = Table_7_11.N_CWF(GetChordUtilisationWithBraces(aLc), f_y_0, f_y_0, double.NaN, t_0, h_0, A_v0, Theta1, h, __Beta, __Eta, true, gamma_M5, out __N_CWF_KT_ResRedFactorDiv2);

                // alpha replaced by 0.8 alpha Sin(Theta)
                __N_CWF_KT_ChiRedFactor = Table_7_11.N_CWF(GetChordUtilisationWithBraces(aLc), 0.8 * Chi * f_y_0 * Math.Sin(Theta1)
                    , f_y_0, double.NaN, t_0, h_0, A_v0, Theta1, h, __Beta, __Eta, true, gamma_M5, out __N_CWF_KT_ResRedFactorDiv2);

                // When the out value is defined, the chord shear governs the side wall: both CWF
                // results take that shear resistance, before the S355 reduction, into the minima
                // below.
                if (!double.IsNaN(__N_CWF_KT_ResRedFactorDiv2))
                {
                    // The shear-governed value replaces both side wall results, so the two minima
                    // below then differ in no term.
                    __N_CWF_KT_ChiRedFactor = __N_CWF_KT = __N_CWF_KT_ResRedFactorDiv2;
                    // Only the field is reduced here. The two side wall results keep the unreduced
                    // value, which the final reduction lines scale once.
                    __N_CWF_KT_ResRedFactorDiv2 *= ReductionFactorDueToYieldStressAboveS355;
                }

                // ----------------------------------------

                __N_BF = Table_7_11.N_BF(fF_y, t, h, __b_eff, __Beta, gamma_M5);

                // Punching shear uses b_ep, so b_ep must be computed before this call, as it is
                // above.
                __N_PS = Table_7_11.N_PSF(f_y_0, t_0, Theta1, h, __b_ep, __Beta, __d0_Div_2t0, gamma_M5);

                // The two minima differ only in the side wall term. With CFF 500, CWF 450, CWF
                // with Chi 300, BF 600 and PS 550, the resistance is 450 and the minimum
                // resistance is 300.
                resistances.Add(aLc, CMathHelper.MinValue(new double[] { __N_CFF, __N_CWF_KT, __N_BF, __N_PS }));
                minimumResistances.Add(aLc, CMathHelper.MinValue(new double[] { __N_CFF, __N_CWF_KT_ChiRedFactor, __N_BF, __N_PS }));

                // The utilisation is taken before the S355 reduction below, so the factor is
                // applied to the resistance here.
                utilisations.Add(aLc, Table_7_6.Util_DY(this.N_1_Ed(aLc), this.resistances[aLc] * ReductionFactorDueToYieldStressAboveS355));
            }

            // The yield reduction is applied after the minimum is taken and after the utilisation
            // is computed. The utilisations above apply the factor themselves; moving these lines
            // earlier would apply it twice.
            resistances[aLc] *= ReductionFactorDueToYieldStressAboveS355;
            minimumResistances[aLc] *= ReductionFactorDueToYieldStressAboveS355;

            // Logs the chord face, both side wall variants, punching shear and brace failure. In
            // the circular branch the side wall values stay NaN.
            CCalcRess Log = new CCalcRess(fLog, fMessages);

            Log.AddResult(new CDoubleRes(ResourceLoader.arr(44120), ResourceLoader.arr(44139), __N_CFF, RALDATIA.Library.Units.CUnts.GetUnit(EUnit.N), "", "", ""));
            Log.AddResult(new CDoubleRes(ResourceLoader.arr(44859), ResourceLoader.arr(44882), __N_CWF_KT_ChiRedFactor, RALDATIA.Library.Units.CUnts.GetUnit(EUnit.N), "", "", ""));
            Log.AddResult(new CDoubleRes(ResourceLoader.arr(44927), ResourceLoader.arr(44950), __N_CWF_KT, RALDATIA.Library.Units.CUnts.GetUnit(EUnit.N), "", "", ""));

            Log.AddResult(new CDoubleRes(ResourceLoader.arr(44240), ResourceLoader.arr(44259), __N_PS, RALDATIA.Library.Units.CUnts.GetUnit(EUnit.N), "", "", ""));
            Log.AddResult(new CDoubleRes(ResourceLoader.arr(44300), ResourceLoader.arr(44317), __N_BF, RALDATIA.Library.Units.CUnts.GetUnit(EUnit.N), "", "", ""));

            Log.AddResult(new CDoubleRes(ResourceLoader.arr(44356), ResourceLoader.arr(44371), resistances[aLc], RALDATIA.Library.Units.CUnts.GetUnit(EUnit.N), "", "", ""));
            Log.AddResult(new CDoubleRes(ResourceLoader.arr(44408), ResourceLoader.arr(44423), minimumResistances[aLc], RALDATIA.Library.Units.CUnts.GetUnit(EUnit.N), "", "", ""));

            // One utilisation per load case, taken with the reduced resistance in either branch.
            Log.AddResult(new CDoubleRes(ResourceLoader.arr(44460), ResourceLoader.arr(44995), utilisations[aLc], RALDATIA.Library.Units.CUnts.GetUnit(EUnit.Unknown), "", "", ""));

            if (ReductionDueToYieldStressAboveS355Required)
                Log.AddResult(new CTextRes(ResourceLoader.arr(44524), "", CLngGui.TranslateString(ResourceLoader.arr(44543)), "", ResourceLoader.arr(44673), ""));

            // As in GapKJoint, each aLc can be added only once per instance.
            MainResults.Add(aLc, Log);
        }

        /// <summary>
        /// Same output layout as GapKJoint. Only one brace exists here, so its section and picture
        /// are complete.
        /// </summary>
        protected override void DoOutput(FW.DocumentOutputLib.IDocumentOutput aOutput, EOutputSection aOutputSection)
        {
            aOutput.SetTabs(OutputHelper.Tabs_100_115_120);

            switch (aOutputSection)
            {
                case EOutputSection.Critical:
                    {
                        // Call Base
                        base.DoOutput(aOutput, aOutputSection);

                        FW.DocumentOutputLib.IHeading h6 = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, ResourceLoader.arr(44716)));

                        // STEEL SECTIONS (FRAGMENT)
                        fSteelSection_0.Output(aOutput);

                        aOutput.AddGraphic(fBmSteelSection_0, "");

                        break;
                    }
                case EOutputSection.Detailed:
                    {
                        // Call Base
                        base.DoOutput(aOutput, aOutputSection);

                        break;
                    }
                case EOutputSection.Calc:
                    {
                        // Call Base
                        base.DoOutput(aOutput, aOutputSection);

                        // Results
                        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, ResourceLoader.arr(44743)));

                        // Like GapKJoint, this reads the first key of Lcs, which must already have
                        // results from DoCalculate.
                        FW.DocumentOutputLib.IText text1 = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(44782),
                            resistances[Lcs.Keys[0]], RALDATIA.Library.Units.CUnts.GetUnit(EUnit.N), ResourceLoader.arr(5705), "")).SetBold(true);
                        FW.DocumentOutputLib.IText text2 = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(44815),
                            minimumResistances[Lcs.Keys[0]], RALDATIA.Library.Units.CUnts.GetUnit(EUnit.N), ResourceLoader.arr(5705), "")).SetBold(true);

                        // Call Base
                        base.DoOutput(aOutput, EOutputSection.Calc);

                        break;
                    }
            }
        }
    }
}
