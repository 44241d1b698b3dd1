/*
 * Computes the design resistances of a chord-and-brace joint with one to four braces, using the EN
 * 1993-1-8 Chapter 7 formula helpers, for each load case. The work is split by fMemberConfig (TT,
 * CR, RR, CI, RI, PlC, PtC, PlR, PtR, IC, RC, IR) and, for some configurations, by
 * fConnectionType. DoDataCheck runs first: it stores geometric range checks as CCheckRes fields,
 * posts an ERROR message for each failed one, and then picks the weld check. DoCalculate then runs
 * once per load case aLc. It checks that paired brace forces agree, writes each failure-mode
 * resistance into instance fields, adds the governing values to the public per-load-case
 * dictionaries and MainResults, and DoOutput prints fields and dictionary entries. The Get_*
 * overrides let the base class ask for the brace count and per-brace resistances, reusing brace
 * 1's values for the other braces.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using FW.DocumentOutputLib;
using RALDATIA.Eurocode;
using RALDATIA.Eurocode.Components;
using static RALDATIA.Eurocode.EN1993_App;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Helper;
using RALDATIA.Library.Language;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Units;

using EN1993_1_1 = RALDATIA.Eurocode.EN1993_1_1;
using EN1993_1_8 = RALDATIA.Eurocode.EN1993_1_8;

namespace App.JointChecks
{
    [LanguageClass]
    internal partial class LatticeGirderJointCheck : CCalc_LatticeGirderJoint
    {
        /// <summary>
        /// One section object describes every brace of the joint, so all braces share its geometry.
        /// It is read through the BraceAsRhs, BraceAsChs and BraceAsIh casts. Its Steelgrade,
        /// W_pl_y and W_pl_z are also read directly by the weld check and the RR moment formulas.
        /// </summary>
        private CSteelSection braceSection;
        /// <summary>
        /// Image that DoOutput adds to the Data section right after the positioning text; it is
        /// passed to AddGraphic as it stands.
        /// </summary>
        private Bitmap braceSketch;
        /// <summary>
        /// Brace yield stress. The slenderness limits divide 235000000.0 by it, so it must be in
        /// the same unit as that constant and as f_y_0. It feeds the brace class checks, effective
        /// widths, brace failure resistances, moments and the weld check, and
        /// RelevantYieldStressesForReduction passes it to the base class.
        /// </summary>
        private double braceYieldStrength;
        /// <summary>
        /// Brace ultimate stress; it is paired with the chord's f_u_0 in the array that
        /// DoCheckWelds receives for the non-plate configurations.
        /// </summary>
        private double braceUltimateStrength;
        /// <summary>
        /// Angle used only by the CrankedChord branch, together with Theta1, in Math.Tan and
        /// Math.Sin. The constructor sets it to NaN. While it is NaN, overlapLength, contactLength,
        /// overlapRatio and the resulting brace failure resistance all come out as NaN.
        /// </summary>
        private double crankAngle;
        /// <summary>
        /// Backing field of IsXJoint. False, the default, makes IsTJoint true. The flag selects the
        /// brace count, the upper d_0/t_0 limit (40 against 50), the X or T formula variants, the
        /// 0.8 factor on wall stresses, and whether paired-brace force checks run for
        /// non-multiplanar joints.
        /// </summary>
        private bool isXJoint;
        /// <summary>
        /// The CCheckRes fields hold the outcome of each range check. The prefix names the
        /// fMemberConfig branch that fills them: tube for TT, cr for CR, rr for RR, web/flange for
        /// CI and RI, then ci, ri, plc, ptc, plr and ptr. A field whose branch did not run keeps
        /// its default null.
        /// </summary>
        private CCheckRes tubeDiameterRatioCheck;
        private CCheckRes tubeChordSlendernessCheck;
        private CCheckRes tubeBraceSlendernessCheck;
        private CCheckRes tubeChordClassCheck;
        private CCheckRes tubeBraceClassCheck;
        /// <summary>
        /// CR checks. crPlateLengthCheck and crPlateThicknessCheck are filled by either the
        /// SidePlates or the FlangePlate block, with different length formulas.
        /// crPlateWidthRatioCheck and crPlateWidthCheck are filled only for FlangePlate.
        /// </summary>
        private CCheckRes crDiameterRatioCheck;
        private CCheckRes crBraceSlendernessCheck;
        private CCheckRes crChordAspectCheck;
        private CCheckRes crChordSlendernessCheck;
        private CCheckRes crChordClassCheck;
        private CCheckRes crBraceClassCheck;
        private CCheckRes crPlateLengthCheck;
        private CCheckRes crPlateThicknessCheck;
        private CCheckRes crPlateWidthRatioCheck;
        private CCheckRes crPlateWidthCheck;
        /// <summary>
        /// RR checks mirror the CR set but use brace width and height in place of the diameter. The
        /// plate fields are likewise shared between the SidePlates and FlangePlate blocks.
        /// </summary>
        private CCheckRes rrWidthRatioCheck;
        private CCheckRes rrBraceSlendernessCheck;
        private CCheckRes rrChordAspectCheck;
        private CCheckRes rrChordSlendernessCheck;
        private CCheckRes rrChordClassCheck;
        private CCheckRes rrBraceClassCheck;
        private CCheckRes rrPlateLengthCheck;
        private CCheckRes rrPlateThicknessCheck;
        private CCheckRes rrPlateWidthRatioCheck;
        private CCheckRes rrPlateWidthCheck;
        /// <summary>
        /// Web and flange checks on the chord, run for both CI and RI from the same block.
        /// </summary>
        private CCheckRes webSlendernessCheck;
        private CCheckRes webDepthCheck;
        private CCheckRes flangeSlendernessCheck;
        private CCheckRes ciBraceSlendernessCheck;
        /// <summary>
        /// Unlike the other checks, this one is created in DoCalculate, and only when N_1_Ed or
        /// N_2_Ed is negative for the load case being calculated. Each such load case replaces the
        /// previous object.
        /// </summary>
        private CCheckRes ciBraceCompressionCheck;
        private CCheckRes riBraceWidthCheck;
        private CCheckRes riBraceHeightCheck;
        private CCheckRes riBraceAspectCheck;
        /// <summary>
        /// Like ciBraceCompressionCheck, these two class checks are built in DoCalculate, per load
        /// case, and only when a brace force is negative.
        /// </summary>
        private CCheckRes riBraceHeightClassCheck;
        private CCheckRes riBraceWidthClassCheck;
        private CCheckRes plcChordSlendernessCheck;
        private CCheckRes plcPlateRatioCheck;
        private CCheckRes plcChordClassCheck;
        private CCheckRes ptcChordSlendernessCheck;
        private CCheckRes ptcWidthRatioCheck;
        private CCheckRes ptcChordClassCheck;
        private CCheckRes plrChordAspectCheck;
        private CCheckRes plrChordSlendernessCheck;
        private CCheckRes plrChordClassCheck;
        private CCheckRes plrPlateThicknessCheck;
        private CCheckRes ptrWidthRatioCheck;
        private CCheckRes ptrChordAspectCheck;
        private CCheckRes ptrChordSlendernessCheck;
        private CCheckRes ptrChordClassCheck;
        /// <summary>
        /// Passed to Table_7_12.A_v0 when the chord shear area is computed. The CR and RR branches
        /// set it to 0.0 just before they use it.
        /// </summary>
        private double shearAreaAlpha;
        /// <summary>
        /// Effective width from Tables_7_10_to_7_14.b_eff. Which thickness and yield stress go in
        /// depends on the branch: the chord's in cropped and side-plate joints, the plate's in
        /// flange-plate joints. PlR sets it to the whole plate width hp_or_bp.
        /// </summary>
        private double effectiveWidth;
        /// <summary>
        /// Separate effective width used only by the RR flange-plate moment formulas. It is
        /// computed with the chord's t_0 and f_y_0, while effectiveWidth in that branch is computed
        /// from the plate.
        /// </summary>
        private double effectiveWidthForMoments;
        /// <summary>
        /// Width returned by Tables_7_10_to_7_14.b_ep, fed to the punching shear formulas. In
        /// flange-plate joints it uses t_p in place of t_0.
        /// </summary>
        private double punchingShearWidth;
        /// <summary>
        /// The three k factors stay NaN unless a branch computes them; DoOutput prints only those
        /// that are set. factorKn comes from k_n(GetChordUtilisation, beta) for rectangular chords.
        /// factorKm comes from k_m for PlR. factorKp comes from k_p(GetChordUtilisationWithBraces)
        /// for circular chords.
        /// </summary>
        private double factorKn;
        private double factorKm;
        private double factorKp;
        /// <summary>
        /// Brace diameter or width divided by hp_or_bp, computed only in the flange-plate branches;
        /// DoDataCheck requires the same ratio to be at least 0.85.
        /// </summary>
        private double plateWidthRatio;
        /// <summary>
        /// Half the chord width or diameter over t_0. For example, d_0 = 200 and t_0 = 8 give 200 /
        /// 2 / 8 = 12.5.
        /// </summary>
        private double chordGamma;
        /// <summary>
        /// Brace height over chord width for RR, IR, IC and RC, and brace diameter over b_0 for CR.
        /// For PlC it is hp_or_bp / d_0, and DoDataCheck also sets it there so that the 4.0 limit
        /// can be checked before any calculation.
        /// </summary>
        private double heightRatio;
        /// <summary>
        /// Effective lengths from Table_7_21.p_eff (axial, CI and RI) and Table_7_22.p_eff
        /// (bending, RI T-joints only). Both are printed with the same symbol resource.
        /// </summary>
        private double effectiveLengthAxial;
        private double effectiveLengthBending;
        private double webEffectiveWidth;
        /// <summary>
        /// Set to 2 * l_p in flange-plate joints and passed as the length argument to
        /// CalcPlateWelds.
        /// </summary>
        private double netSectionLength;
        /// <summary>
        /// Wall stresses fed to Table_7_11.N_CWF. The tension value is f_y_0 itself. The
        /// compression value is reduced by the buckling factor pi_Imp and, for X-joints, also by
        /// 0.8 * sin(Theta1).
        /// </summary>
        private double wallStressTension;
        private double wallStressCompression;
        /// <summary>
        /// Chord shear area from Table_7_12.A_v0. N_CWF receives it and may return a chord shear
        /// resistance through its out parameter.
        /// </summary>
        private double chordShearArea;
        /// <summary>
        /// Overlap effective width b_e_ov, used only by the CrankedChord T-joint brace failure
        /// formula.
        /// </summary>
        private double effectiveWidthOverlap;
        /// <summary>
        /// Multiplies most resistances, so it starts at 1.0 rather than NaN to leave planar joints
        /// unchanged. Multiplanar TT, CR and RR joints replace it with a mu value from Table_7_7 or
        /// Table_7_19. The field is not reset between load cases.
        /// </summary>
        private double multiplanarFactor;
        /// <summary>
        /// Axial resistance per failure mode, NaN until a branch computes it. The values persist
        /// across DoCalculate calls, so a mode that a later load case does not recompute keeps its
        /// earlier value. DoOutput prints whatever the last calculation left.
        /// </summary>
        private double chordFaceResistance;
        private double braceFailureResistance;
        private double punchingShearResistance;
        private double sideWallCompressionResistance;
        private double sideWallTensionResistance;
        private double webYieldingResistance;
        private double chordShearResistance;
        private double flangePlateTensionResistance;
        /// <summary>
        /// Moment resistances per failure mode, in plane and out of plane. They follow the same
        /// NaN-means-not-computed rule; DoOutput and AddDoubleResIfNotNaN skip NaN entries.
        /// </summary>
        private double inPlaneChordFaceMoment;
        private double inPlaneSideWallMoment;
        private double inPlaneBraceFailureMoment;
        private double inPlanePunchingShearMoment;
        private double outPlaneChordFaceMoment;
        private double outPlaneSideWallMoment;
        private double outPlaneDistortionMoment;
        private double outPlaneBraceFailureMoment;
        private double outPlanePunchingShearMoment;
        /// <summary>
        /// Keyed by load case id; DoCalculate adds one entry per call. Dictionary.Add throws if the
        /// key already exists, so each load case may be calculated only once per instance.
        /// ResistanceByLoadCase holds the set built with tension-side values and
        /// SecondaryResistanceByLoadCase the set built with compression-side values; where a branch
        /// makes no such split, both get the same number.
        /// </summary>
        public Dictionary<int, double> ResistanceByLoadCase;
        public Dictionary<int, double> SecondaryResistanceByLoadCase;
        /// <summary>
        /// Punching-shear-type utilisations, filled only by the PtC, PlC, IC and RC branches. The
        /// Brace2 dictionary gets an entry only for X-joints of PtC and PlC.
        /// </summary>
        public Dictionary<int, double> UtilizationBrace1ByLoadCase;
        public Dictionary<int, double> UtilizationBrace2ByLoadCase;
        public Dictionary<int, double> InPlaneMomentByLoadCase;
        public Dictionary<int, double> OutPlaneMomentByLoadCase;

        /// <summary>
        /// Each cast yields null when braceSection is of another type. The derived Brace*
        /// properties rely on these nulls to choose a dimension or to fall back to NaN.
        /// </summary>
        private CRHS_Section BraceAsRhs => braceSection as CRHS_Section;

        private CCHS_Section BraceAsChs => braceSection as CCHS_Section;

        private CIH_Section BraceAsIh => braceSection as CIH_Section;

        /// <summary>
        /// Every derived quantity starts as NaN, so output code can tell a value that the chosen
        /// configuration never computed from a real zero. The two Add_DataSection calls register
        /// the input/output data sections with the base calculation.
        /// </summary>
        public LatticeGirderJointCheck(string aName, string aDescription, CMessages aMessages)
            : base(aName, aDescription, aMessages)
        {
            this.crankAngle = double.NaN;
            this.shearAreaAlpha = double.NaN;
            this.effectiveWidth = double.NaN;
            this.effectiveWidthForMoments = double.NaN;
            this.punchingShearWidth = double.NaN;
            this.factorKn = double.NaN;
            this.factorKm = double.NaN;
            this.factorKp = double.NaN;
            this.plateWidthRatio = double.NaN;
            this.chordGamma = double.NaN;
            this.heightRatio = double.NaN;
            this.effectiveLengthAxial = double.NaN;
            this.effectiveLengthBending = double.NaN;
            this.webEffectiveWidth = double.NaN;
            this.netSectionLength = double.NaN;
            this.wallStressTension = double.NaN;
            this.wallStressCompression = double.NaN;
            this.chordShearArea = double.NaN;
            this.effectiveWidthOverlap = double.NaN;
            this.multiplanarFactor = 1.0;
            this.chordFaceResistance = double.NaN;
            this.braceFailureResistance = double.NaN;
            this.punchingShearResistance = double.NaN;
            this.sideWallCompressionResistance = double.NaN;
            this.sideWallTensionResistance = double.NaN;
            this.webYieldingResistance = double.NaN;
            this.chordShearResistance = double.NaN;
            this.flangePlateTensionResistance = double.NaN;
            this.inPlaneChordFaceMoment = double.NaN;
            this.inPlaneSideWallMoment = double.NaN;
            this.inPlaneBraceFailureMoment = double.NaN;
            this.inPlanePunchingShearMoment = double.NaN;
            this.outPlaneChordFaceMoment = double.NaN;
            this.outPlaneSideWallMoment = double.NaN;
            this.outPlaneDistortionMoment = double.NaN;
            this.outPlaneBraceFailureMoment = double.NaN;
            this.outPlanePunchingShearMoment = double.NaN;
            this.ResistanceByLoadCase = new Dictionary<int, double>();
            this.SecondaryResistanceByLoadCase = new Dictionary<int, double>();
            this.UtilizationBrace1ByLoadCase = new Dictionary<int, double>();
            this.UtilizationBrace2ByLoadCase = new Dictionary<int, double>();
            this.InPlaneMomentByLoadCase = new Dictionary<int, double>();
            this.OutPlaneMomentByLoadCase = new Dictionary<int, double>();
            base.Add_DataSection(StringResources.cs(132205), CCalculation.EAction.InputAndOutput);
            base.Add_DataSection(StringResources.cs(58581), CCalculation.EAction.InputAndOutput);
        }

        /// <summary>
        /// Set only from this class or a subclass, through the protected setter. Callers outside
        /// can read it but cannot switch between X and T behaviour.
        /// </summary>
        public bool IsXJoint
        {
            get
            {
                return this.isXJoint;
            }

            protected set
            {
                this.isXJoint = value;
            }
        }

        /// <summary>
        /// Width of an RHS or I/H brace, and NaN for a circular brace. A NaN compares false with
        /// any limit, so a range check on width fails for a CHS brace instead of throwing.
        /// </summary>
        private double BraceSectionWidth => this.BraceAsRhs != null ? this.BraceAsRhs.B : (this.BraceAsIh != null ? this.BraceAsIh.b : double.NaN);

        private double BraceSectionHeight => this.BraceAsRhs != null ? this.BraceAsRhs.H : (this.BraceAsIh != null ? this.BraceAsIh.h : double.NaN);

        /// <summary>
        /// Reads BraceAsChs directly, so braceSection must be a CCHS_Section whenever this is
        /// evaluated. Otherwise the null cast throws NullReferenceException. The same precondition
        /// holds for the web, flange and root radius properties on the I/H cast and for both radii
        /// on the RHS cast.
        /// </summary>
        private double BraceSectionDiameter => this.BraceAsChs.D;

        /// <summary>
        /// Wall thickness of an RHS or CHS brace. An I/H brace yields NaN here, and its plate
        /// thicknesses come from BraceSectionWebThickness and BraceSectionFlangeThickness instead.
        /// </summary>
        private double BraceSectionThickness => this.BraceAsRhs != null ? this.BraceAsRhs.T : (this.BraceAsChs != null ? this.BraceAsChs.T : double.NaN);

        private double BraceSectionWebThickness => this.BraceAsIh.t_w;

        private double BraceSectionFlangeThickness => this.BraceAsIh.t_fo;

        private double BraceSectionInnerRadius => this.BraceAsRhs.r_i;

        private double BraceSectionOuterRadius => this.BraceAsRhs.r_o;

        private double BraceSectionRootRadius => this.BraceAsIh.r;

        /// <summary>
        /// Area and W_el_z fall through RHS, then I/H, then CHS, and give NaN only when
        /// braceSection matches none of them. IC and RC pass both to the PSF utilisation formulas.
        /// </summary>
        private double BraceSectionArea => this.BraceAsRhs != null ? this.BraceAsRhs.A : (this.BraceAsIh != null ? this.BraceAsIh.A : this.BraceAsChs != null ? this.BraceAsChs.A : double.NaN);

        private double BraceSectionModulusZ => this.BraceAsRhs != null ? this.BraceAsRhs.W_el_z : (this.BraceAsIh != null ? this.BraceAsIh.W_el_z : this.BraceAsChs != null ? this.BraceAsChs.W_el_z : double.NaN);

        private bool IsTJoint => !IsXJoint;

        /// <summary>
        /// Sums the brace axial forces times cos(Theta1) for the base class's chord stress.
        /// X-joints subtract the opposite brace, and multiplanar joints add the second plane the
        /// same way. Every term uses Theta1. Example, planar X-joint with N_1 = 100, N_2 = 100 and
        /// Theta1 = 60°: 100 * 0.5 − 100 * 0.5 = 0. The same forces in a planar T-joint give 50.
        /// </summary>
        protected override double SumOf_NiEd_CosTheta_i_For_Sigma_p(int aLc)
        {
            return (N_1_Ed(aLc) * Math.Cos(Theta1))
                 - (IsXJoint ? N_2_Ed(aLc) * Math.Cos(Theta1) : 0.0)
                 + (IsMultiplanar ?
                   (N_3_Ed(aLc) * Math.Cos(Theta1))
                 - (IsXJoint ? N_4_Ed(aLc) * Math.Cos(Theta1) : 0.0)
                   : 0.0);
        }

        /// <summary>
        /// Adds nothing to the base preparation. It exists as a hook where brace-specific setup
        /// could run before DoDataCheck.
        /// </summary>
        protected override void DoPrepare()
        {
            base.DoPrepare();
        }

        /// <summary>
        /// Runs the range checks for the active fMemberConfig and then picks one DoCheckWelds
        /// variant. Each check builds a CCheckRes from a boolean, and on failure posts an ERROR
        /// message with INPUT origin. Whether errors stop the calculation is left to the base
        /// class; this method always continues to the weld check.
        /// </summary>
        protected override void DoDataCheck()
        {
            base.DoDataCheck();

            if (fMemberConfig == EMemberConfig.TT)
            {
                // The brace-to-chord diameter ratio must lie in [0.2, 1.0]. For example, D = 100
                // and d_0 = 200 give 0.5, which passes. The message receives the same bounds as
                // the condition, so change both together.
                this.tubeDiameterRatioCheck = new CCheckRes(StringResources.cs(47637), string.Empty, string.Empty, BraceSectionDiameter / d_0 >= 0.2 && BraceSectionDiameter / d_0 <= 1.0, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(146371), StringResources.cs(39162));
                if (!this.tubeDiameterRatioCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139203)), new object[] { StringResources.cs(146412), 0.2, 1.0 }));
                }

                // d_0 / t_0 must lie between 10 and 40 for X-joints, or 50 for T-joints. The upper
                // bound in the message uses the same IsXJoint expression. Example: 200 / 8 = 25
                // passes both.
                this.tubeChordSlendernessCheck = new CCheckRes(StringResources.cs(47869), string.Empty, string.Empty, d_0 / t_0 >= 10.0 && d_0 / t_0 <= (IsXJoint ? 40 : 50), CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(146371), StringResources.cs(39162));
                if (!this.tubeChordSlendernessCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139203)), new object[] { StringResources.cs(146530), 10, IsXJoint ? 40 : 50 }));
                }

                // Brace D / T is capped at 50. With D = 100 and T = 2 the ratio is exactly 50 and
                // still passes.
                this.tubeBraceSlendernessCheck = new CCheckRes(StringResources.cs(77896), string.Empty, string.Empty, BraceSectionDiameter / BraceSectionThickness <= 50.0, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(146371), StringResources.cs(39162));
                if (!this.tubeBraceSlendernessCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139574)), new object[] { StringResources.cs(146589), 50 }));
                }

                // The class limit 21150000000.0 / f_y_0 falls as the chord yield stress rises. At
                // f_y_0 = 235000000.0 the limit is 90; at 355000000.0 it is about 59.6. A chord of
                // 200 / 8 = 25 passes both.
                this.tubeChordClassCheck = new CCheckRes(StringResources.cs(146838), string.Empty, string.Empty, d_0 / t_0 <= 21150000000.0 / f_y_0, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(146371), StringResources.cs(39162));
                if (!this.tubeChordClassCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(140258)), new object[] { CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(143673)) }));
                }

                // Same limit as the chord class check, but uses braceYieldStrength, so a
                // higher-grade brace gets a tighter D / T limit.
                this.tubeBraceClassCheck = new CCheckRes(StringResources.cs(146849), string.Empty, string.Empty, BraceSectionDiameter / BraceSectionThickness <= 21150000000.0 / braceYieldStrength, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(146371), StringResources.cs(39162));
                if (!this.tubeBraceClassCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(140258)), new object[] { CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(143783)) }));
                }
            }
            else if (fMemberConfig == EMemberConfig.CR)
            {
                // For a circular brace on a rectangular chord, D / b_0 must lie in [0.4, 0.8]. The
                // check is tighter than the TT range because the brace must fit the flat chord
                // face.
                this.crDiameterRatioCheck = new CCheckRes(StringResources.cs(47637), string.Empty, string.Empty, BraceSectionDiameter / b_0 >= 0.4 && BraceSectionDiameter / b_0 <= 0.8, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(146871), StringResources.cs(39162));
                if (!this.crDiameterRatioCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139203)), new object[] { StringResources.cs(146912), 0.4, 0.8 }));
                }

                this.crBraceSlendernessCheck = new CCheckRes(StringResources.cs(117437), string.Empty, string.Empty, BraceSectionDiameter / BraceSectionThickness <= 50.0, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(146871), StringResources.cs(39162));
                if (!this.crBraceSlendernessCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139574)), new object[] { StringResources.cs(146589), 50 }));
                }

                // The chord aspect h_0 / b_0 must lie in [0.5, 2.0]. For example, a 300 × 150
                // chord gives 2.0 and passes at the bound.
                this.crChordAspectCheck = new CCheckRes(StringResources.cs(77896), string.Empty, string.Empty, h_0 / b_0 >= 0.5 && h_0 / b_0 <= 2.0, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(146871), StringResources.cs(39162));
                if (!this.crChordAspectCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139203)), new object[] { StringResources.cs(147030), 0.5, 2.0 }));
                }

                this.crChordSlendernessCheck = new CCheckRes(StringResources.cs(117437), string.Empty, string.Empty, b_0 / t_0 <= 35.0, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(146871), StringResources.cs(39162));
                if (!this.crChordSlendernessCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139574)), new object[] { StringResources.cs(147089), 35 }));
                }

                // The flat wall length, the larger side minus 3 * t_0, divided by t_0 is compared
                // with 38 * sqrt(235000000.0 / f_y_0). Example: a 200 × 200 × 10 chord at
                // 355000000.0 gives 17 against 38 * 0.814 ≈ 30.9, so it passes.
                this.crChordClassCheck = new CCheckRes(StringResources.cs(83888), string.Empty, string.Empty, (Math.Max(b_0, h_0) - 3.0 * t_0) / t_0 <= 38.0 * Math.Sqrt(235000000.0 / f_y_0), CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(146871), StringResources.cs(39162));
                if (!this.crChordClassCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(140258)), new object[] { CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(143673)) }));
                }

                // The brace class limit uses 16450000000.0 / braceYieldStrength, which is 70 at
                // 235000000.0, lower than the 90 used for TT braces.
                this.crBraceClassCheck = new CCheckRes(StringResources.cs(84072), string.Empty, string.Empty, BraceSectionDiameter / BraceSectionThickness <= 16450000000.0 / braceYieldStrength, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(146871), StringResources.cs(39162));
                if (!this.crBraceClassCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(140258)), new object[] { CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(143783)) }));
                }

                // SidePlates requires l_p ≥ 1.5 * D / sin(Theta1) and t_p ≥ 2 * T. Example: D =
                // 100 and Theta1 = 60° require l_p ≥ 173.2. The required value is formatted with
                // its length unit in the message.
                if (fConnectionType == EConnectionType.SidePlates)
                {
                    this.crPlateLengthCheck = new CCheckRes(StringResources.cs(117936), string.Empty, string.Empty, l_p >= 1.5 * BraceSectionDiameter / Math.Sin(Theta1), CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(152056), StringResources.cs(39162));
                    if (!this.crPlateLengthCheck.Passed)
                    {
                        fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(140853)), new object[] { CUnts.GetFormattedValuePlusUnit(EUnit.Length, 1.5 * BraceSectionDiameter / Math.Sin(Theta1)) }));
                    }

                    this.crPlateThicknessCheck = new CCheckRes(StringResources.cs(118057), string.Empty, string.Empty, t_p >= 2.0 * BraceSectionThickness, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(152056), StringResources.cs(39162));
                    if (!this.crPlateThicknessCheck.Passed)
                    {
                        fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(141273)), new object[] { CUnts.GetFormattedValuePlusUnit(EUnit.Length, 2.0 * BraceSectionThickness) }));
                    }
                }

                // The FlangePlate length limit is D / sin(Theta1) + sqrt(hp_or_bp * (hp_or_bp −
                // D)). Example: D = 100, hp_or_bp = 110 and Theta1 = 90° give 100 + sqrt(1100) ≈
                // 133.2. When hp_or_bp < D the root is NaN, so the check fails. It writes the same
                // crPlateLengthCheck field as the SidePlates block; the two connection types are
                // exclusive.
                if (fConnectionType == EConnectionType.FlangePlate)
                {
                    this.crPlateLengthCheck = new CCheckRes(StringResources.cs(117936), string.Empty, string.Empty, l_p >= BraceSectionDiameter / Math.Sin(Theta1) + Math.Sqrt(hp_or_bp * (hp_or_bp - BraceSectionDiameter)), CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(152056), StringResources.cs(39162));
                    if (!this.crPlateLengthCheck.Passed)
                    {
                        fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(141059)), new object[] { CUnts.GetFormattedValuePlusUnit(EUnit.Length, BraceSectionDiameter / Math.Sin(Theta1) + Math.Sqrt(hp_or_bp * (hp_or_bp - BraceSectionDiameter))) }));
                    }

                    this.crPlateThicknessCheck = new CCheckRes(StringResources.cs(118057), string.Empty, string.Empty, t_p >= 2.0 * BraceSectionThickness, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(152056), StringResources.cs(39162));
                    if (!this.crPlateThicknessCheck.Passed)
                    {
                        fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(141491)), new object[] { CUnts.GetFormattedValuePlusUnit(EUnit.Length, 2.0 * BraceSectionThickness) }));
                    }

                    // Together with the next check, this bounds the plate width from both sides:
                    // hp_or_bp ≤ D / 0.85 and hp_or_bp ≥ D + 2√2 * a_p. With D = 100 and a_p = 4,
                    // the plate must lie between about 111.3 and 117.6. A plate of 110 passes this
                    // ratio (0.909) but fails the width check below.
                    this.crPlateWidthRatioCheck = new CCheckRes(StringResources.cs(118137), string.Empty, string.Empty, BraceSectionDiameter / hp_or_bp >= 0.85, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(147424), StringResources.cs(39162));
                    if (!this.crPlateWidthRatioCheck.Passed)
                    {
                        fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(141717)), new object[0]));
                    }

                    this.crPlateWidthCheck = new CCheckRes(StringResources.cs(118309), string.Empty, string.Empty, hp_or_bp >= BraceSectionDiameter + 2.0 * a_p * Math.Sqrt(2.0), CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(147424), StringResources.cs(39162));
                    if (!this.crPlateWidthCheck.Passed)
                    {
                        fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(151769)), new object[0]));
                    }
                }
            }
            else if (fMemberConfig == EMemberConfig.RR)
            {
                // RR uses the brace width over b_0 in [0.25, 1.0]. BraceSectionWidth is NaN for a
                // non-rectangular brace, which makes this check fail.
                this.rrWidthRatioCheck = new CCheckRes(StringResources.cs(47637), string.Empty, string.Empty, BraceSectionWidth / b_0 >= 0.25 && BraceSectionWidth / b_0 <= 1.0, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(146871), StringResources.cs(39162));
                if (!this.rrWidthRatioCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139203)), new object[] { StringResources.cs(147467), 0.25, 1.0 }));
                }

                // RHS brace width over thickness is capped at 35, tighter than the D / T limit of
                // 50 used for circular braces.
                this.rrBraceSlendernessCheck = new CCheckRes(StringResources.cs(47869), string.Empty, string.Empty, BraceSectionWidth / BraceSectionThickness <= 35.0, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(146871), StringResources.cs(39162));
                if (!this.rrBraceSlendernessCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139574)), new object[] { StringResources.cs(147658), 35 }));
                }

                this.rrChordAspectCheck = new CCheckRes(StringResources.cs(77896), string.Empty, string.Empty, h_0 / b_0 >= 0.5 && h_0 / b_0 <= 2.0, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(146871), StringResources.cs(39162));
                if (!this.rrChordAspectCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139203)), new object[] { StringResources.cs(147030), 0.5, 2.0 }));
                }

                this.rrChordSlendernessCheck = new CCheckRes(StringResources.cs(117437), string.Empty, string.Empty, b_0 / t_0 <= 35.0, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(146871), StringResources.cs(39162));
                if (!this.rrChordSlendernessCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139574)), new object[] { StringResources.cs(147089), 35 }));
                }

                this.rrChordClassCheck = new CCheckRes(StringResources.cs(83888), string.Empty, string.Empty, (Math.Max(b_0, h_0) - 3.0 * t_0) / t_0 <= 38.0 * Math.Sqrt(235000000.0 / f_y_0), CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(146871), StringResources.cs(39162));
                if (!this.rrChordClassCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(140258)), new object[] { CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(143673)) }));
                }

                // Same flat-wall formula as the chord class check, applied to the brace with its
                // own yield stress. Example: a 150 × 100 × 6 brace at 355000000.0 gives (150 − 18)
                // / 6 = 22 ≤ 30.9.
                this.rrBraceClassCheck = new CCheckRes(StringResources.cs(84072), string.Empty, string.Empty, (Math.Max(BraceSectionWidth, BraceSectionHeight) - 3.0 * BraceSectionThickness) / BraceSectionThickness <= 38.0 * Math.Sqrt(235000000.0 / braceYieldStrength), CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(146871), StringResources.cs(39162));
                if (!this.rrBraceClassCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(140258)), new object[] { CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(143783)) }));
                }

                if (fConnectionType == EConnectionType.SidePlates)
                {
                    // The rectangular-brace plate length uses the brace height, not the width, in
                    // 1.5 * h / sin(Theta1).
                    this.rrPlateLengthCheck = new CCheckRes(StringResources.cs(117936), string.Empty, string.Empty, l_p >= 1.5 * BraceSectionHeight / Math.Sin(Theta1), CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(152056), StringResources.cs(39162));
                    if (!this.rrPlateLengthCheck.Passed)
                    {
                        fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(140853)), new object[] { CUnts.GetFormattedValuePlusUnit(EUnit.Length, 1.5 * BraceSectionHeight / Math.Sin(Theta1)) }));
                    }

                    this.rrPlateThicknessCheck = new CCheckRes(StringResources.cs(118057), string.Empty, string.Empty, t_p >= 2.0 * BraceSectionThickness, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(152056), StringResources.cs(39162));
                    if (!this.rrPlateThicknessCheck.Passed)
                    {
                        fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(141273)), new object[] { CUnts.GetFormattedValuePlusUnit(EUnit.Length, 2.0 * BraceSectionThickness) }));
                    }
                }

                if (fConnectionType == EConnectionType.FlangePlate)
                {
                    // The flange-plate length uses the height over sin(Theta1) plus sqrt(hp_or_bp
                    // * (hp_or_bp − width)). The width terms in this and the next two checks use
                    // BraceSectionWidth.
                    this.rrPlateLengthCheck = new CCheckRes(StringResources.cs(117936), string.Empty, string.Empty, l_p >= BraceSectionHeight / Math.Sin(Theta1) + Math.Sqrt(hp_or_bp * (hp_or_bp - BraceSectionWidth)), CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(152056), StringResources.cs(39162));
                    if (!this.rrPlateLengthCheck.Passed)
                    {
                        fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(141059)), new object[] { CUnts.GetFormattedValuePlusUnit(EUnit.Length, BraceSectionHeight / Math.Sin(Theta1) + Math.Sqrt(hp_or_bp * (hp_or_bp - BraceSectionWidth))) }));
                    }

                    this.rrPlateThicknessCheck = new CCheckRes(StringResources.cs(118057), string.Empty, string.Empty, t_p >= 2.0 * BraceSectionThickness, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(152056), StringResources.cs(39162));
                    if (!this.rrPlateThicknessCheck.Passed)
                    {
                        fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(141491)), new object[] { CUnts.GetFormattedValuePlusUnit(EUnit.Length, 2.0 * BraceSectionThickness) }));
                    }

                    this.rrPlateWidthRatioCheck = new CCheckRes(StringResources.cs(118137), string.Empty, string.Empty, BraceSectionWidth / hp_or_bp >= 0.85, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(147424), StringResources.cs(39162));
                    if (!this.rrPlateWidthRatioCheck.Passed)
                    {
                        fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(141717)), new object[0]));
                    }

                    this.rrPlateWidthCheck = new CCheckRes(StringResources.cs(118309), string.Empty, string.Empty, hp_or_bp >= BraceSectionWidth + 2.0 * a_p * Math.Sqrt(2.0), CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(147424), StringResources.cs(39162));
                    if (!this.rrPlateWidthCheck.Passed)
                    {
                        fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(151769)), new object[0]));
                    }
                }
            }
            else if (fMemberConfig == EMemberConfig.CI || fMemberConfig == EMemberConfig.RI)
            {
                // epsilon scales the chord web and flange limits. At f_y_0 = 355000000.0 it is
                // sqrt(0.662) ≈ 0.814, so the web limit becomes about 30.9 and the flange limit
                // about 8.1.
                var val_epsilon = Math.Sqrt(235000000.0 / f_y_0);
                this.webSlendernessCheck = new CCheckRes(StringResources.cs(47637), string.Empty, string.Empty, d_w_0 / t_w_0 <= 38.0 * val_epsilon, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(148195), StringResources.cs(39162));
                if (!this.webSlendernessCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139574)), new object[] { StringResources.cs(148238), 38.0 * val_epsilon }));
                }

                this.webDepthCheck = new CCheckRes(StringResources.cs(47869), string.Empty, string.Empty, d_w_0 <= 0.4, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(148195), StringResources.cs(39162));
                if (!this.webDepthCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139574)), new object[] { StringResources.cs(148297), 0.4 }));
                }

                // Outstand of the chord flange: half of b_0 minus the web and two root radii.
                // Example: b_0 = 200, t_w_0 = 10 and r_0 = 18 give (200 − 10 − 36) / 2 = 77. With
                // t_f_0 = 15 the ratio is about 5.1.
                var val_c = (b_0 - t_w_0 - 2.0 * r_0) / 2.0;
                this.flangeSlendernessCheck = new CCheckRes(StringResources.cs(77896), string.Empty, string.Empty, val_c / t_f_0 <= 10.0 * val_epsilon, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(148195), StringResources.cs(39162));
                if (!this.flangeSlendernessCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139574)), new object[] { StringResources.cs(148324), 10.0 * val_epsilon }));
                }

                // CI only checks the circular brace D / T against 50 here; its
                // compression-dependent class check waits for DoCalculate, where the load signs
                // are known.
                if (fMemberConfig == EMemberConfig.CI)
                {
                    this.ciBraceSlendernessCheck = new CCheckRes(StringResources.cs(117437), string.Empty, string.Empty, BraceSectionDiameter / BraceSectionThickness <= 50.0, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(148195), StringResources.cs(39162));
                    if (!this.ciBraceSlendernessCheck.Passed)
                    {
                        fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139574)), new object[] { StringResources.cs(146589), 50 }));
                    }
                }
                else if (fMemberConfig == EMemberConfig.RI)
                {
                    this.riBraceWidthCheck = new CCheckRes(StringResources.cs(117437), string.Empty, string.Empty, BraceSectionWidth / BraceSectionThickness <= 35.0, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(148195), StringResources.cs(39162));
                    if (!this.riBraceWidthCheck.Passed)
                    {
                        fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139574)), new object[] { StringResources.cs(147658), 35 }));
                    }

                    this.riBraceHeightCheck = new CCheckRes(StringResources.cs(117749), string.Empty, string.Empty, BraceSectionHeight / BraceSectionThickness <= 35.0, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(148195), StringResources.cs(39162));
                    if (!this.riBraceHeightCheck.Passed)
                    {
                        fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139574)), new object[] { StringResources.cs(147776), 35 }));
                    }

                    // A T-joint requires a square brace through exact floating equality of height
                    // / width with 1.0. An X-joint accepts an aspect between 0.5 and 2.0. The
                    // message bounds (1, 1) and (0.5, 2.0) mirror each condition.
                    if (IsTJoint)
                    {
                        this.riBraceAspectCheck = new CCheckRes(StringResources.cs(117936), string.Empty, string.Empty, BraceSectionHeight / BraceSectionWidth == 1.0, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(148195), StringResources.cs(39162));
                        if (!this.riBraceAspectCheck.Passed)
                        {
                            fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139203)), new object[] { StringResources.cs(147894), 1, 1 }));
                        }
                    }
                    else
                    {
                        this.riBraceAspectCheck = new CCheckRes(StringResources.cs(117936), string.Empty, string.Empty, BraceSectionHeight / BraceSectionWidth >= 0.5 && BraceSectionHeight / BraceSectionWidth <= 2.0, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(148195), StringResources.cs(39162));
                        if (!this.riBraceAspectCheck.Passed)
                        {
                            fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139203)), new object[] { StringResources.cs(147894), 0.5, 2.0 }));
                        }
                    }
                }
            }
            else if (fMemberConfig == EMemberConfig.PlC)
            {
                this.plcChordSlendernessCheck = new CCheckRes(StringResources.cs(47637), string.Empty, string.Empty, d_0 / t_0 >= 10.0 && d_0 / t_0 <= (IsXJoint ? 40 : 50), CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(146371), StringResources.cs(39162));
                if (!this.plcChordSlendernessCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139203)), new object[] { StringResources.cs(146530), 10, IsXJoint ? 40 : 50 }));
                }

                // heightRatio is set here so that the 4.0 limit can be checked before any load
                // case runs; DoCalculate recomputes the same value.
                this.heightRatio = hp_or_bp / d_0;
                this.plcPlateRatioCheck = new CCheckRes(StringResources.cs(47869), string.Empty, string.Empty, heightRatio <= 4.0, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(152099), StringResources.cs(39162));
                if (!this.plcPlateRatioCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139574)), new object[] { StringResources.cs(5799), 4 }));
                }

                this.plcChordClassCheck = new CCheckRes(StringResources.cs(77896), string.Empty, string.Empty, d_0 / t_0 <= 21150000000.0 / f_y_0, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(146371), StringResources.cs(39162));
                if (!this.plcChordClassCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(140258)), new object[] { CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(143673)) }));
                }
            }
            else if (fMemberConfig == EMemberConfig.PtC)
            {
                this.ptcChordSlendernessCheck = new CCheckRes(StringResources.cs(47637), string.Empty, string.Empty, d_0 / t_0 >= 10.0 && d_0 / t_0 <= (IsXJoint ? 40 : 50), CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(146371), StringResources.cs(39162));
                if (!this.ptcChordSlendernessCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139203)), new object[] { StringResources.cs(146530), 10, IsXJoint ? 40 : 50 }));
                }

                // Writes the inherited beta during the data check so that the 0.4 lower bound can
                // be tested. The PtC branch of DoCalculate assigns it again with the same formula.
                beta = hp_or_bp / d_0;
                this.ptcWidthRatioCheck = new CCheckRes(StringResources.cs(47869), string.Empty, string.Empty, beta >= 0.4, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(152099), StringResources.cs(39162));
                if (!this.ptcWidthRatioCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139402)), new object[] { StringResources.cs(40435), 0.4 }));
                }

                this.ptcChordClassCheck = new CCheckRes(StringResources.cs(77896), string.Empty, string.Empty, d_0 / t_0 <= 21150000000.0 / f_y_0, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(146371), StringResources.cs(39162));
                if (!this.ptcChordClassCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(140258)), new object[] { CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(143673)) }));
                }
            }
            else if (fMemberConfig == EMemberConfig.PlR)
            {
                this.plrChordAspectCheck = new CCheckRes(StringResources.cs(47637), string.Empty, string.Empty, h_0 / b_0 >= 0.5 && h_0 / b_0 <= 2.0, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(146871), StringResources.cs(39162));
                if (!this.plrChordAspectCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139203)), new object[] { StringResources.cs(147030), 0.5, 2.0 }));
                }

                // Plate-on-RHS configurations cap b_0 / t_0 at 30, below the 35 used for CR and
                // RR.
                this.plrChordSlendernessCheck = new CCheckRes(StringResources.cs(47869), string.Empty, string.Empty, b_0 / t_0 <= 30.0, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(152140), StringResources.cs(39162));
                if (!this.plrChordSlendernessCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139574)), new object[] { StringResources.cs(147089), 30 }));
                }

                this.plrChordClassCheck = new CCheckRes(StringResources.cs(77896), string.Empty, string.Empty, (Math.Max(b_0, h_0) - 3.0 * t_0) / t_0 <= 38.0 * Math.Sqrt(235000000.0 / f_y_0), CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(146871), StringResources.cs(39162));
                if (!this.plrChordClassCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(140258)), new object[] { CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(143673)) }));
                }

                // Plate thickness over chord width must not exceed 0.2. Example: b_0 = 200 allows
                // t_p up to 40.
                this.plrPlateThicknessCheck = new CCheckRes(StringResources.cs(117437), string.Empty, string.Empty, t_p / b_0 <= 0.2, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(152140), StringResources.cs(39162));
                if (!this.plrPlateThicknessCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139574)), new object[] { StringResources.cs(152183), 0.2 }));
                }
            }
            else if (fMemberConfig == EMemberConfig.PtR)
            {
                // beta here is plate width over chord width and must lie in [0.5, 1.0]. The
                // message reuses resource 147467, as the RR width ratio message does.
                beta = hp_or_bp / b_0;
                this.ptrWidthRatioCheck = new CCheckRes(StringResources.cs(47637), string.Empty, string.Empty, beta >= 0.5 && beta <= 1.0, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(152140), StringResources.cs(39162));
                if (!this.ptrWidthRatioCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139203)), new object[] { StringResources.cs(147467), 0.5, 1.0 }));
                }

                this.ptrChordAspectCheck = new CCheckRes(StringResources.cs(47869), string.Empty, string.Empty, h_0 / b_0 >= 0.5 && h_0 / b_0 <= 2.0, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(146871), StringResources.cs(39162));
                if (!this.ptrChordAspectCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139203)), new object[] { StringResources.cs(147030), 0.5, 2.0 }));
                }

                this.ptrChordSlendernessCheck = new CCheckRes(StringResources.cs(77896), string.Empty, string.Empty, b_0 / t_0 <= 30.0, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(152140), StringResources.cs(39162));
                if (!this.ptrChordSlendernessCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139574)), new object[] { StringResources.cs(147089), 30 }));
                }

                this.ptrChordClassCheck = new CCheckRes(StringResources.cs(117437), string.Empty, string.Empty, (Math.Max(b_0, h_0) - 3.0 * t_0) / t_0 <= 38.0 * Math.Sqrt(235000000.0 / f_y_0), CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(146871), StringResources.cs(39162));
                if (!this.ptrChordClassCheck.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(140258)), new object[] { CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(143673)) }));
                }
            }

            // Plate configurations check welds with the plate yield stress, plate thickness, the
            // plate steel grade and the flags (true, false). IR uses the brace flange thickness
            // with (false, true). All other configurations use the brace wall thickness, and the
            // last flag is true when either the brace or the chord is an I/H section.
            if (fMemberConfig == EMemberConfig.PlC || fMemberConfig == EMemberConfig.PtC ||
                fMemberConfig == EMemberConfig.PlR || fMemberConfig == EMemberConfig.PtR)
            {
                DoCheckWelds(f_yp, new double[] { f_u_0, f_up }, t_p, 2, new EN1993_1_1.ESteelgradeFromEC3[] { Chord_Section.Steelgrade, PlateSteelGrade }, true, false);
            }
            else if (fMemberConfig == EMemberConfig.IR)
            {
                DoCheckWelds(braceYieldStrength, new double[] { f_u_0, braceUltimateStrength }, BraceSectionFlangeThickness, 2, new EN1993_1_1.ESteelgradeFromEC3[] { Chord_Section.Steelgrade, braceSection.Steelgrade }, false, true);
            }
            else
            {
                DoCheckWelds(braceYieldStrength, new double[] { f_u_0, braceUltimateStrength }, BraceSectionThickness, 1, new EN1993_1_1.ESteelgradeFromEC3[] { Chord_Section.Steelgrade, braceSection.Steelgrade }, false, BraceAsIh != null || Chord_Section_as_IH != null);
            }
        }

        /// <summary>
        /// Brace count: a planar T-joint has 1, a multiplanar T-joint 2, a planar X-joint 2 and a
        /// multiplanar X-joint 4. This matches the N_1 to N_4 forces read by the sign checks in
        /// DoCalculate.
        /// </summary>
        protected override int Get_NBraces()
        {
            if (IsXJoint)
            {
                if (!IsMultiplanar)
                {
                    return 2;
                }

                return 4;
            }
            else
            {
                if (!IsMultiplanar)
                {
                    return 1;
                }

                return 2;
            }
        }

        /// <summary>
        /// Sends brace indices that share brace 1's geometry to index 1. Multiplanar joints map 2,
        /// 3 and 4; planar joints map only 2. Example: a planar X-joint asked for iBrace = 2
        /// returns base.Get_N_i_Rd(1, aLc). Index 1, and 3 or 4 on a planar joint, go through
        /// unchanged.
        /// </summary>
        protected override double Get_N_i_Rd(int iBrace, int aLc)
        {
            if (IsMultiplanar)
            {
                if (iBrace == 2 || iBrace == 3 || iBrace == 4)
                {
                    // Identical results as for first brace
                    return base.Get_N_i_Rd(1, aLc);
                }
            }
            else
            {
                if (iBrace == 2)
                {
                    // Identical results as for first brace
                    return base.Get_N_i_Rd(1, aLc);
                }
            }

            return base.Get_N_i_Rd(iBrace, aLc);
        }

        /// <summary>
        /// Both moment overrides pass 1 for every iBrace, so all braces report brace 1's moment
        /// resistance for the load case.
        /// </summary>
        protected override double Get_M_ip_i_Rd(int iBrace, int aLc)
        {
            return base.Get_M_ip_i_Rd(1, aLc);
        }

        protected override double Get_M_op_i_Rd(int iBrace, int aLc)
        {
            return base.Get_M_op_i_Rd(1, aLc);
        }

        /// <summary>
        /// The three yield stresses the base class receives; the resistances below are all
        /// multiplied by ReductionFactorDueToYieldStressAboveS355, and PSF utilisations are divided
        /// by it.
        /// </summary>
        protected override double[] RelevantYieldStressesForReduction => new[] { f_y_0, braceYieldStrength, f_yp };

        /// <summary>
        /// Calculates one load case. It first checks that paired braces carry matching forces and
        /// moments, then computes the failure modes for fMemberConfig and adds the governing values
        /// to the dictionaries keyed by aLc. Flange-plate joints then get a weld check, and
        /// everything is packed into a CCalcRess. Because of the Add calls, a second call with the
        /// same aLc throws.
        /// </summary>
        protected override void DoCalculate(int aLc)
        {
            if (IsXJoint)
            {
                // An ERROR is posted when a pair of X-joint braces has strictly opposite axial
                // force signs. A zero force counts as neither sign, so (0, −5) passes. Example:
                // N_1 = 100 and N_2 = −100 trigger it, and also trigger the inequality warning
                // below.
                if ((N_1_Ed(aLc) > 0 && N_2_Ed(aLc) < 0) ||
                    (N_1_Ed(aLc) < 0 && N_2_Ed(aLc) > 0) ||
                    (IsMultiplanar && (N_3_Ed(aLc) > 0 && N_4_Ed(aLc) < 0) ||
                    (N_3_Ed(aLc) < 0 && N_4_Ed(aLc) > 0)))
                {
                    // Different signs in tension and compression diagonals
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.PROGRAM, (object)null, StringResources.cs(151554), new object[0]));
                }

                // Equal-sign but unequal forces only give a WARNING, for example N_1 = 100 and N_2
                // = 90. The calculation continues with formulas that use brace 1.
                if (N_1_Ed(aLc) != N_2_Ed(aLc) || (IsMultiplanar && N_3_Ed(aLc) != N_4_Ed(aLc)))
                {
                    // Different normal forces
                    fMessages.AddMsg(new CMsg(EMsgType.WARNING, EDataMsgOrigin.PROGRAM, (object)null, StringResources.cs(151398), new object[0]));
                }

                // The same sign and equality tests repeat for in-plane and then out-of-plane
                // moments, posting the same two message resources.
                if ((M_ip_1_Ed(aLc) > 0 && M_ip_2_Ed(aLc) < 0) ||
                    (M_ip_1_Ed(aLc) < 0 && M_ip_2_Ed(aLc) > 0) ||
                    (IsMultiplanar && M_ip_3_Ed(aLc) > 0 && M_ip_4_Ed(aLc) < 0) ||
                    (M_ip_3_Ed(aLc) < 0 && M_ip_4_Ed(aLc) > 0))
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.PROGRAM, (object)null, StringResources.cs(151554), new object[0]));
                }

                if (M_ip_1_Ed(aLc) != M_ip_2_Ed(aLc) || (IsMultiplanar && M_ip_3_Ed(aLc) != M_ip_4_Ed(aLc)))
                {
                    fMessages.AddMsg(new CMsg(EMsgType.WARNING, EDataMsgOrigin.PROGRAM, (object)null, StringResources.cs(151398), new object[0]));
                }

                if ((M_op_1_Ed(aLc) > 0 && M_op_2_Ed(aLc) < 0) ||
                    (M_op_1_Ed(aLc) < 0 && M_op_2_Ed(aLc) > 0) ||
                    (IsMultiplanar && M_op_3_Ed(aLc) > 0 && M_op_4_Ed(aLc) < 0) ||
                    (M_op_3_Ed(aLc) < 0 && M_op_4_Ed(aLc) > 0))
                {
                    fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.PROGRAM, (object)null, StringResources.cs(151554), new object[0]));
                }

                if (M_op_1_Ed(aLc) != M_op_2_Ed(aLc) || (IsMultiplanar && M_op_3_Ed(aLc) != M_op_4_Ed(aLc)))
                {
                    fMessages.AddMsg(new CMsg(EMsgType.WARNING, EDataMsgOrigin.PROGRAM, (object)null, StringResources.cs(151398), new object[0]));
                }
            }
            else
            {
                // A multiplanar T-joint has two braces, so only N_1/N_2 and their moments are
                // compared. A planar T-joint has a single brace and skips every test.
                if (IsMultiplanar)
                {
                    // Inequality of diagonals
                    if ((N_1_Ed(aLc) > 0 && N_2_Ed(aLc) < 0) || (N_1_Ed(aLc) < 0 && N_2_Ed(aLc) > 0))
                    {
                        // Different signs in tension and compression diagonals
                        fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.PROGRAM, (object)null, StringResources.cs(151554), new object[0]));
                    }

                    if (N_1_Ed(aLc) != N_2_Ed(aLc))
                    {
                        // Different normal forces
                        fMessages.AddMsg(new CMsg(EMsgType.WARNING, EDataMsgOrigin.PROGRAM, (object)null, StringResources.cs(151398), new object[0]));
                    }

                    if ((M_ip_1_Ed(aLc) > 0 && M_ip_2_Ed(aLc) < 0) || (M_ip_1_Ed(aLc) < 0 && M_ip_2_Ed(aLc) > 0))
                    {
                        fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.PROGRAM, (object)null, StringResources.cs(151554), new object[0]));
                    }

                    if (M_ip_1_Ed(aLc) != M_ip_2_Ed(aLc))
                    {
                        fMessages.AddMsg(new CMsg(EMsgType.WARNING, EDataMsgOrigin.PROGRAM, (object)null, StringResources.cs(151398), new object[0]));
                    }

                    if ((M_op_1_Ed(aLc) > 0 && M_op_2_Ed(aLc) < 0) || (M_op_1_Ed(aLc) < 0 && M_op_2_Ed(aLc) > 0))
                    {
                        fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.PROGRAM, (object)null, StringResources.cs(151554), new object[0]));
                    }

                    if (M_op_1_Ed(aLc) != M_op_2_Ed(aLc))
                    {
                        fMessages.AddMsg(new CMsg(EMsgType.WARNING, EDataMsgOrigin.PROGRAM, (object)null, StringResources.cs(151398), new object[0]));
                    }
                }
            }

            // Circular brace on circular chord: the chord face and punching shear formulas from
            // Tables 7.2 and 7.5. Every result carries multiplanarFactor and the yield-stress
            // reduction. This is the only branch that computes both punching-shear moments.
            if (fMemberConfig == EMemberConfig.TT)
            {
                if (IsMultiplanar)
                {
                    if (IsTJoint)
                    {
                        // mu_TT needs no forces; mu_XX receives N_1_Ed and N_2_Ed of the current
                        // load case, so multiplanarFactor can change from one load case to the
                        // next.
                        multiplanarFactor = EN1993_1_8.Chapter7.Table_7_7.mu_TT();
                    }
                    else
                    {
                        multiplanarFactor = EN1993_1_8.Chapter7.Table_7_7.mu_XX(N_1_Ed(aLc), N_2_Ed(aLc));
                    }
                }

                // If the Table_7_7 helper yields NaN, the factor falls back to 1.0 so it does not
                // turn every resistance below into NaN. This guard exists only in the TT branch.
                if (double.IsNaN(multiplanarFactor))
                {
                    multiplanarFactor = 1.0;
                }

                // Example: D = 100, d_0 = 200 and t_0 = 8 give beta = 0.5 and chordGamma = 12.5,
                // both passed to the chord face formulas.
                beta = BraceSectionDiameter / d_0;
                chordGamma = d_0 / 2.0 / t_0;
                // Circular chords take k_p from GetChordUtilisationWithBraces, whose brace-force
                // sum comes from SumOf_NiEd_CosTheta_i_For_Sigma_p. Rectangular chords use
                // GetChordUtilisation with k_n instead.
                factorKp = EN1993_1_8.Chapter7.Tables_7_2_to_7_5.k_p(GetChordUtilisationWithBraces(aLc));
                if (IsXJoint)
                {
                    chordFaceResistance = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_2.N_CFF_X(factorKp, f_y_0, t_0, Theta1, beta, gamma_M5);
                }
                else
                {
                    chordFaceResistance = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_2.N_CFF_TY(factorKp, f_y_0, t_0, chordGamma, Theta1, beta, gamma_M5);
                }

                // Punching shear is computed only when D ≤ d_0 − 2 * t_0. Example: d_0 = 200 and
                // t_0 = 8 allow D ≤ 184. Otherwise the three punching fields are left as they
                // were, NaN unless set earlier, and are passed to MinValue in that state.
                if (BraceSectionDiameter <= (d_0 - 2.0 * t_0))
                {
                    punchingShearResistance = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_2.N_PS(f_y_0, t_0, Theta1, BraceSectionDiameter, gamma_M5);

                    inPlanePunchingShearMoment = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_5.M_PS_ip(f_y_0, t_0, BraceSectionDiameter, Theta1, gamma_M5);
                    outPlanePunchingShearMoment = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_5.M_PS_op(f_y_0, t_0, beta, BraceSectionDiameter, Theta1, gamma_M5);
                }

                inPlaneChordFaceMoment = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_5.M_CFF_ip(factorKp, f_y_0, t_0, beta, chordGamma, BraceSectionDiameter, Theta1, gamma_M5);
                outPlaneChordFaceMoment = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_5.M_CFF_op(factorKp, f_y_0, t_0, beta, BraceSectionDiameter, Theta1, gamma_M5);

                // Store both compression and tension design resistances separately
                ResistanceByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { chordFaceResistance, punchingShearResistance }));
                // TT keeps no separate tension/compression sets, so both dictionaries get the same
                // chord-face/punching value.
                SecondaryResistanceByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { chordFaceResistance, punchingShearResistance }));
                InPlaneMomentByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { inPlaneChordFaceMoment, inPlanePunchingShearMoment }));
                OutPlaneMomentByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { outPlaneChordFaceMoment, outPlanePunchingShearMoment }));
            }
            else if (fMemberConfig == EMemberConfig.CR)
            {
                // Multiplanar CR and RR joints take their factor from Table_7_19 instead of
                // Table_7_7. This branch has no NaN fallback.
                if (IsMultiplanar)
                {
                    if (IsTJoint)
                    {
                        multiplanarFactor = EN1993_1_8.Chapter7.Table_7_19.mu_TT();
                    }
                    else
                    {
                        multiplanarFactor = EN1993_1_8.Chapter7.Table_7_19.mu_XX(N_1_Ed(aLc), N_2_Ed(aLc));
                    }
                }

                shearAreaAlpha = 0.0;
                // For a circular brace, beta and heightRatio are both D / b_0, because the
                // diameter stands in for both the width and the height in the rectangular
                // formulas.
                beta = BraceSectionDiameter / b_0;
                chordGamma = b_0 / 2.0 / t_0;
                heightRatio = BraceSectionDiameter / b_0;
                factorKn = EN1993_1_8.Chapter7.Tables_7_10_to_7_14.k_n(GetChordUtilisation(aLc), beta);
                if (fConnectionType == EConnectionType.Cropped)
                {
                    effectiveWidth = EN1993_1_8.Chapter7.Tables_7_10_to_7_14.b_eff(braceYieldStrength, BraceSectionThickness, BraceSectionDiameter, b_0, t_0, f_y_0);
                    punchingShearWidth = EN1993_1_8.Chapter7.Tables_7_10_to_7_14.b_ep(BraceSectionDiameter, b_0, t_0);
                    // pi_Imp is the buckling reduction of the chord side wall, from lambdaBar(h_0,
                    // t_0, f_y_0, Theta1). It lowers the compression wall stress below.
                    double pi_Imp = EN1993_1_8.Chapter7.Table_7_11.chi(EN1993_1_8.Chapter7.Table_7_11.lambdaBar(h_0, t_0, f_y_0, Theta1), EN1993_1_8.Chapter7.Table_7_11.alpha_ImpFactor());
                    chordShearArea = EN1993_1_8.Chapter7.Table_7_12.A_v0(h_0, b_0, t_0, shearAreaAlpha);
                    // Every CR cropped resistance carries an extra Math.PI / 4.0 that the RR
                    // cropped branch does not apply. The chord shear value gets it separately,
                    // after N_CWF returns it.
                    chordFaceResistance = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * Math.PI / 4.0 * EN1993_1_8.Chapter7.Table_7_11.N_CFF(factorKn, beta, f_y_0, t_0, Theta1, heightRatio, gamma_M5);
                    wallStressTension = f_y_0;
                    // N_CWF returns the side-wall resistance and writes chordShearResistance
                    // through out. The compression call repeats with the same shear inputs, so its
                    // out value replaces the first. A NaN f_y_0-side argument (double.NaN) is
                    // passed where the flange-plate variant supplies t_p.
                    sideWallTensionResistance = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * Math.PI / 4.0 * EN1993_1_8.Chapter7.Table_7_11.N_CWF(GetChordUtilisation(aLc), wallStressTension, f_y_0, double.NaN, t_0, h_0, chordShearArea, Theta1, BraceSectionDiameter, beta, heightRatio, IsXJoint, gamma_M5, out chordShearResistance);
                    // X-joints reduce the compression wall stress by 0.8 * sin(Theta1). Example:
                    // Theta1 = 90°, pi_Imp = 0.7 and f_y_0 = 355000000.0 give 0.8 * 0.7 * 355 ≈
                    // 198.8 × 10⁶. A T-joint uses pi_Imp * f_y_0 ≈ 248.5 × 10⁶.
                    wallStressCompression = (IsXJoint ? 0.8 * Math.Sin(Theta1) : 1.0) * pi_Imp * f_y_0;
                    sideWallCompressionResistance = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * Math.PI / 4.0 * EN1993_1_8.Chapter7.Table_7_11.N_CWF(GetChordUtilisation(aLc), wallStressCompression, f_y_0, double.NaN, t_0, h_0, chordShearArea, Theta1, BraceSectionDiameter, beta, heightRatio, IsXJoint, gamma_M5, out chordShearResistance);
                    // When N_CWF reports a chord shear resistance, shear replaces side-wall
                    // failure. Both side-wall values become NaN, and the shear value gets the same
                    // scaling as the other modes.
                    if (!double.IsNaN(chordShearResistance))
                    {
                        chordShearResistance *= multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * Math.PI / 4.0;
                        sideWallCompressionResistance = sideWallTensionResistance = double.NaN;
                    }

                    braceFailureResistance = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * Math.PI / 4.0 * EN1993_1_8.Chapter7.Table_7_11.N_BF(braceYieldStrength, BraceSectionThickness, BraceSectionDiameter, effectiveWidth, beta, gamma_M5);
                    punchingShearResistance = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * Math.PI / 4.0 * EN1993_1_8.Chapter7.Table_7_11.N_PSF(f_y_0, t_0, Theta1, BraceSectionDiameter, punchingShearWidth, beta, chordGamma, gamma_M5);

                    // Store both compression and tension design resistances separately
                    ResistanceByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { chordFaceResistance, sideWallTensionResistance, braceFailureResistance, punchingShearResistance, chordShearResistance }));
                    SecondaryResistanceByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { chordFaceResistance, sideWallCompressionResistance, braceFailureResistance, punchingShearResistance, chordShearResistance }));
                }
                else if (fConnectionType == EConnectionType.FlangePlate)
                {
                    // The flange plate becomes the loaded face. gamma_p, an inherited field, is
                    // b_0 / 2 / t_p, and the plate-face formulas below use t_p and f_yp.
                    plateWidthRatio = BraceSectionDiameter / hp_or_bp;
                    gamma_p = b_0 / 2.0 / t_p;

                    effectiveWidth = EN1993_1_8.Chapter7.Tables_7_10_to_7_14.b_eff(braceYieldStrength, BraceSectionThickness, BraceSectionDiameter, b_0, t_p, f_yp);
                    punchingShearWidth = EN1993_1_8.Chapter7.Tables_7_10_to_7_14.b_ep(BraceSectionDiameter, b_0, t_p);
                    double pi_Imp = EN1993_1_8.Chapter7.Table_7_11.chi(EN1993_1_8.Chapter7.Table_7_11.lambdaBar(h_0, t_0, f_y_0, Theta1), EN1993_1_8.Chapter7.Table_7_11.alpha_ImpFactor());
                    chordShearArea = EN1993_1_8.Chapter7.Table_7_12.A_v0(h_0, b_0, t_0, shearAreaAlpha);
                    // The Table_7_17 formulas take a final flag that is true in this CR branch and
                    // false in the RR flange-plate branch. Keep it in step with the member
                    // configuration.
                    chordFaceResistance = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_17.N_CFF(plateWidthRatio, beta, f_yp, t_p, Theta1, heightRatio, gamma_M5, true);
                    wallStressCompression = (IsXJoint ? 0.8 * Math.Sin(Theta1) : 1.0) * pi_Imp * f_y_0;
                    // Only the compression side wall is checked. On the tension side the plate's
                    // own tension resistance stands in, and it becomes the whole primary
                    // resistance for the load case.
                    sideWallCompressionResistance = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_11.N_CWF(GetChordUtilisation(aLc), wallStressCompression, f_y_0, double.NaN, t_0, h_0, chordShearArea, Theta1, BraceSectionDiameter, beta, heightRatio, IsXJoint, gamma_M5, out chordShearResistance);
                    if (!double.IsNaN(chordShearResistance))
                    {
                        chordShearResistance *= multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * Math.PI / 4.0;
                        sideWallCompressionResistance = double.NaN;
                    }

                    braceFailureResistance = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_17.N_BF(plateWidthRatio, braceYieldStrength, BraceSectionThickness, BraceSectionDiameter, effectiveWidth, beta, gamma_M5, true);
                    punchingShearResistance = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_17.N_PSF(plateWidthRatio, f_yp, t_p, Theta1, BraceSectionDiameter, punchingShearWidth, beta, gamma_p, gamma_M5, true);

                    // The brace diameter is passed twice, in the height and width positions. The
                    // RR branch passes the brace height and width instead.
                    flangePlateTensionResistance = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_17.N_FlangePlates_tens(f_yp, t_p, hp_or_bp, Theta1, BraceSectionDiameter, BraceSectionDiameter, gamma_M5);

                    ResistanceByLoadCase.Add(aLc, flangePlateTensionResistance);
                    SecondaryResistanceByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { sideWallCompressionResistance, chordFaceResistance, braceFailureResistance, punchingShearResistance, chordShearResistance }));
                }
                else if (fConnectionType == EConnectionType.SidePlates)
                {
                    // Side plates stiffen the chord wall. Its slenderness uses t_0 + t_p and the
                    // smaller of f_y_0 and f_yp, computed through EN1993_1_1.Chi rather than
                    // Table_7_11.chi. wallStressCompression is not passed to N_SidePlates;
                    // DoOutput prints it.
                    effectiveWidth = EN1993_1_8.Chapter7.Tables_7_10_to_7_14.b_eff(braceYieldStrength, BraceSectionThickness, BraceSectionDiameter, b_0, t_0, f_y_0);
                    punchingShearWidth = EN1993_1_8.Chapter7.Tables_7_10_to_7_14.b_ep(BraceSectionDiameter, b_0, t_0);
                    double pi_Imp = EN1993_1_1.Chi(EN1993_1_8.Chapter7.Table_7_11.lambdaBar(h_0, t_0 + t_p, Math.Min(f_y_0, f_yp), Theta1), EN1993_1_8.Chapter7.Table_7_11.alpha_ImpFactor());
                    wallStressCompression = pi_Imp * Math.Min(f_y_0, f_yp);
                    // N_SidePlates returns all five resistances through out parameters. Only
                    // ReductionFactorDueToYieldStressAboveS355 is applied afterwards;
                    // multiplanarFactor does not enter this branch.
                    EN1993_1_8.Chapter7.Table_7_17.N_SidePlates(GetChordUtilisation(aLc), f_yp, t_p, hp_or_bp, f_y_0, t_0, h_0, b_0, Theta1, braceYieldStrength, BraceSectionThickness, BraceSectionDiameter, BraceSectionDiameter, effectiveWidth, punchingShearWidth, beta, chordGamma, heightRatio, gamma_M5, true, IsXJoint, out chordFaceResistance, out sideWallCompressionResistance, out sideWallTensionResistance, out braceFailureResistance, out punchingShearResistance);
                    chordFaceResistance *= ReductionFactorDueToYieldStressAboveS355;
                    sideWallCompressionResistance *= ReductionFactorDueToYieldStressAboveS355;
                    sideWallTensionResistance *= ReductionFactorDueToYieldStressAboveS355;
                    braceFailureResistance *= ReductionFactorDueToYieldStressAboveS355;
                    punchingShearResistance *= ReductionFactorDueToYieldStressAboveS355;
                    ResistanceByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { chordFaceResistance, sideWallTensionResistance, braceFailureResistance, punchingShearResistance }));
                    SecondaryResistanceByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { chordFaceResistance, sideWallCompressionResistance, braceFailureResistance, punchingShearResistance }));
                }
                else
                {
                    // Any other connection type for a CR joint stores NaN, so the output lines for
                    // the governing resistance are skipped.
                    ResistanceByLoadCase.Add(aLc, double.NaN);
                    SecondaryResistanceByLoadCase.Add(aLc, double.NaN);
                }

                // CR computes no moment resistances; both moment dictionaries get NaN for every
                // connection type.
                InPlaneMomentByLoadCase.Add(aLc, double.NaN);
                OutPlaneMomentByLoadCase.Add(aLc, double.NaN);
            }
            else if (fMemberConfig == EMemberConfig.RR)
            {
                if (IsMultiplanar)
                {
                    if (IsTJoint)
                    {
                        multiplanarFactor = EN1993_1_8.Chapter7.Table_7_19.mu_TT();
                    }
                    else
                    {
                        multiplanarFactor = EN1993_1_8.Chapter7.Table_7_19.mu_XX(N_1_Ed(aLc), N_2_Ed(aLc));
                    }
                }

                shearAreaAlpha = 0.0;
                // For a rectangular brace, beta uses its width and heightRatio its height, both
                // over b_0.
                beta = BraceSectionWidth / b_0;
                chordGamma = b_0 / 2.0 / t_0;
                heightRatio = BraceSectionHeight / b_0;
                factorKn = EN1993_1_8.Chapter7.Tables_7_10_to_7_14.k_n(GetChordUtilisation(aLc), beta);
                if (fConnectionType == EConnectionType.Cropped)
                {
                    effectiveWidth = EN1993_1_8.Chapter7.Tables_7_10_to_7_14.b_eff(braceYieldStrength, BraceSectionThickness, BraceSectionWidth, b_0, t_0, f_y_0);
                    punchingShearWidth = EN1993_1_8.Chapter7.Tables_7_10_to_7_14.b_ep(BraceSectionWidth, b_0, t_0);
                    double pi_Imp = EN1993_1_8.Chapter7.Table_7_11.chi(EN1993_1_8.Chapter7.Table_7_11.lambdaBar(h_0, t_0, f_y_0, Theta1), EN1993_1_8.Chapter7.Table_7_11.alpha_ImpFactor());
                    chordShearArea = EN1993_1_8.Chapter7.Table_7_12.A_v0(h_0, b_0, t_0, shearAreaAlpha);
                    chordFaceResistance = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_11.N_CFF(factorKn, beta, f_y_0, t_0, Theta1, heightRatio, gamma_M5);
                    wallStressTension = f_y_0;
                    sideWallTensionResistance = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_11.N_CWF(GetChordUtilisation(aLc), wallStressTension, f_y_0, double.NaN, t_0, h_0, chordShearArea, Theta1, BraceSectionHeight, beta, heightRatio, IsXJoint, gamma_M5, out chordShearResistance);
                    wallStressCompression = (IsXJoint ? 0.8 * Math.Sin(Theta1) : 1.0) * pi_Imp * f_y_0;
                    sideWallCompressionResistance = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_11.N_CWF(GetChordUtilisation(aLc), wallStressCompression, f_y_0, double.NaN, t_0, h_0, chordShearArea, Theta1, BraceSectionHeight, beta, heightRatio, IsXJoint, gamma_M5, out chordShearResistance);
                    if (!double.IsNaN(chordShearResistance))
                    {
                        chordShearResistance *= multiplanarFactor * ReductionFactorDueToYieldStressAboveS355;
                        sideWallCompressionResistance = sideWallTensionResistance = double.NaN;
                    }

                    braceFailureResistance = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_11.N_BF(braceYieldStrength, BraceSectionThickness, BraceSectionHeight, effectiveWidth, beta, gamma_M5);
                    punchingShearResistance = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_11.N_PSF(f_y_0, t_0, Theta1, BraceSectionHeight, punchingShearWidth, beta, chordGamma, gamma_M5);
                    // Moment resistances are computed only when Theta1 is within 0.01 rad (about
                    // 0.57°) of a right angle. Otherwise the moment fields keep NaN or an earlier
                    // value, and the moment dictionaries get MinValue of those.
                    if (Math.Abs(Theta1 - Math.PI / 2.0) < 0.01)
                    {
                        inPlaneChordFaceMoment = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_14.M_ip_Rd_CFF(factorKn, f_y_0, t_0, BraceSectionHeight, heightRatio, beta, gamma_M5);
                        // The in-plane side-wall stress is 0.8 * pi_Imp * f_y_0 for X-joints but
                        // plain f_y_0 for T-joints. Neither includes the sin(Theta1) term used in
                        // the axial formula.
                        inPlaneSideWallMoment = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_14.M_ip_Rd_CSWC(factorKn, (IsXJoint ? 0.8 * pi_Imp : 1.0) * f_y_0, t_0, BraceSectionHeight, beta, gamma_M5);
                        // Brace failure in plane uses braceSection.W_pl_y and out of plane W_pl_z,
                        // read directly from the section without a cast.
                        inPlaneBraceFailureMoment = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_14.M_ip_Rd_BF(braceYieldStrength, braceSection.W_pl_y, effectiveWidth, BraceSectionWidth, BraceSectionHeight, BraceSectionThickness, beta, gamma_M5);
                        outPlaneChordFaceMoment = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_14.M_op_Rd_CFF(factorKn, f_y_0, t_0, b_0, BraceSectionHeight, BraceSectionWidth, beta, gamma_M5);
                        outPlaneSideWallMoment = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_14.M_op_Rd_CSWC((IsXJoint ? 0.8 : 1.0) * pi_Imp * f_y_0, factorKn, t_0, b_0, BraceSectionHeight, beta, gamma_M5);
                        // Chord distortion is an out-of-plane mode computed only for T-joints;
                        // X-joints leave outPlaneDistortionMoment as it was.
                        if (IsTJoint)
                        {
                            outPlaneDistortionMoment = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_14.M_op_Rd_CDF(f_y_0, t_0, h_0, b_0, BraceSectionHeight, gamma_M5);
                        }

                        outPlaneBraceFailureMoment = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_14.M_op_Rd_BF(braceYieldStrength, braceSection.W_pl_z, effectiveWidth, BraceSectionWidth, BraceSectionThickness, beta, gamma_M5);
                    }

                    // Store both compression and tension design resistances separately
                    ResistanceByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { chordFaceResistance, sideWallTensionResistance, braceFailureResistance, punchingShearResistance, chordShearResistance }));
                    SecondaryResistanceByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { chordFaceResistance, sideWallCompressionResistance, braceFailureResistance, punchingShearResistance, chordShearResistance }));
                    InPlaneMomentByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { inPlaneChordFaceMoment, inPlaneSideWallMoment, inPlaneBraceFailureMoment }));
                    OutPlaneMomentByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { outPlaneChordFaceMoment, outPlaneSideWallMoment, outPlaneDistortionMoment, outPlaneBraceFailureMoment }));
                }
                else if (fConnectionType == EConnectionType.FlangePlate)
                {
                    plateWidthRatio = BraceSectionWidth / hp_or_bp;
                    gamma_p = b_0 / 2.0 / t_p;

                    // The effective width uses the plate thickness as the loaded face, and the
                    // plate strength f_yp for the plate face.
                    effectiveWidth = EN1993_1_8.Chapter7.Tables_7_10_to_7_14.b_eff(braceYieldStrength, BraceSectionThickness, BraceSectionWidth, b_0, t_p, f_yp);
                    // The punching width also uses t_p, matching the plate face that carries the
                    // brace.
                    punchingShearWidth = EN1993_1_8.Chapter7.Tables_7_10_to_7_14.b_ep(BraceSectionWidth, b_0, t_p);
                    double pi_Imp = EN1993_1_8.Chapter7.Table_7_11.chi(EN1993_1_8.Chapter7.Table_7_11.lambdaBar(h_0, t_0, f_y_0, Theta1), EN1993_1_8.Chapter7.Table_7_11.alpha_ImpFactor());
                    chordShearArea = EN1993_1_8.Chapter7.Table_7_12.A_v0(h_0, b_0, t_0, shearAreaAlpha);
                    chordFaceResistance = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_17.N_CFF(plateWidthRatio, beta, f_yp, t_p, Theta1, heightRatio, gamma_M5, false);
                    wallStressCompression = (IsXJoint ? 0.8 * Math.Sin(Theta1) : 1.0) * pi_Imp * f_y_0;
                    // This N_CWF call passes t_p in the slot where the cropped branches pass
                    // double.NaN. As in CR, a non-NaN shear result replaces the compression
                    // side-wall value.
                    sideWallCompressionResistance = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_11.N_CWF(GetChordUtilisation(aLc), wallStressCompression, f_y_0, t_p, t_0, h_0, chordShearArea, Theta1, BraceSectionHeight, beta, heightRatio, IsXJoint, gamma_M5, out chordShearResistance);
                    if (!double.IsNaN(chordShearResistance))
                    {
                        chordShearResistance *= multiplanarFactor * ReductionFactorDueToYieldStressAboveS355;
                        sideWallCompressionResistance = double.NaN;
                    }

                    braceFailureResistance = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_17.N_BF(plateWidthRatio, braceYieldStrength, BraceSectionThickness, BraceSectionHeight, effectiveWidth, beta, gamma_M5, false);
                    punchingShearResistance = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_17.N_PSF(plateWidthRatio, f_yp, t_p, Theta1, BraceSectionHeight, punchingShearWidth, beta, gamma_p, gamma_M5, false);

                    flangePlateTensionResistance = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_17.N_FlangePlates_tens(f_yp, t_p, hp_or_bp, Theta1, BraceSectionHeight, BraceSectionWidth, gamma_M5);
                    if (Math.Abs(Theta1 - Math.PI / 2.0) < 0.01)
                    {
                        // The moment formulas work on the chord wall, so this width uses t_0 and
                        // f_y_0, unlike the plate-based effectiveWidth above. The RR flange-plate
                        // brace failure moments read it.
                        effectiveWidthForMoments = EN1993_1_8.Chapter7.Tables_7_10_to_7_14.b_eff(braceYieldStrength, BraceSectionThickness, BraceSectionWidth, b_0, t_0, f_y_0);
                        inPlaneChordFaceMoment = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_14.M_ip_Rd_CFF(factorKn, f_y_0, t_0, BraceSectionHeight, heightRatio, beta, gamma_M5);
                        inPlaneSideWallMoment = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_14.M_ip_Rd_CSWC(factorKn, (IsXJoint ? 0.8 * pi_Imp : 1.0) * f_y_0, t_0, BraceSectionHeight, beta, gamma_M5);
                        inPlaneBraceFailureMoment = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_14.M_ip_Rd_BF(braceYieldStrength, braceSection.W_pl_y, effectiveWidthForMoments, BraceSectionWidth, BraceSectionHeight, BraceSectionThickness, beta, gamma_M5);
                        outPlaneChordFaceMoment = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_14.M_op_Rd_CFF(factorKn, f_y_0, t_0, b_0, BraceSectionHeight, BraceSectionWidth, beta, gamma_M5);
                        outPlaneSideWallMoment = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_14.M_op_Rd_CSWC((IsXJoint ? 0.8 : 1.0) * pi_Imp * f_y_0, factorKn, t_0, b_0, BraceSectionHeight, beta, gamma_M5);
                        if (IsTJoint)
                        {
                            outPlaneDistortionMoment = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_14.M_op_Rd_CDF(f_y_0, t_0, h_0, b_0, BraceSectionHeight, gamma_M5);
                        }

                        outPlaneBraceFailureMoment = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_14.M_op_Rd_BF(braceYieldStrength, braceSection.W_pl_z, effectiveWidthForMoments, BraceSectionWidth, BraceSectionThickness, beta, gamma_M5);
                    }

                    ResistanceByLoadCase.Add(aLc, flangePlateTensionResistance);
                    SecondaryResistanceByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { sideWallCompressionResistance, chordFaceResistance, braceFailureResistance, punchingShearResistance, chordShearResistance }));
                    InPlaneMomentByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { inPlaneChordFaceMoment, inPlaneSideWallMoment, inPlaneBraceFailureMoment }));
                    OutPlaneMomentByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { outPlaneChordFaceMoment, outPlaneSideWallMoment, outPlaneDistortionMoment, outPlaneBraceFailureMoment }));
                }
                else if (fConnectionType == EConnectionType.SidePlates)
                {
                    effectiveWidth = EN1993_1_8.Chapter7.Tables_7_10_to_7_14.b_eff(braceYieldStrength, BraceSectionThickness, BraceSectionWidth, b_0, t_0, f_y_0);
                    punchingShearWidth = EN1993_1_8.Chapter7.Tables_7_10_to_7_14.b_ep(BraceSectionWidth, b_0, t_0);
                    // With side plates the side-wall buckling factor uses the combined wall t_0 +
                    // t_p and the weaker yield stress.
                    double pi_Imp = EN1993_1_1.Chi(EN1993_1_8.Chapter7.Table_7_11.lambdaBar(h_0, t_0 + t_p, Math.Min(f_y_0, f_yp), Theta1), EN1993_1_8.Chapter7.Table_7_11.alpha_ImpFactor());
                    wallStressCompression = pi_Imp * Math.Min(f_y_0, f_yp);

                    EN1993_1_8.Chapter7.Table_7_17.N_SidePlates(GetChordUtilisation(aLc), f_yp, t_p, hp_or_bp, f_y_0, t_0, h_0, b_0, Theta1, braceYieldStrength, BraceSectionThickness, BraceSectionHeight, BraceSectionWidth, effectiveWidth, punchingShearWidth, beta, chordGamma, heightRatio, gamma_M5, false, IsXJoint, out chordFaceResistance, out sideWallCompressionResistance, out sideWallTensionResistance, out braceFailureResistance, out punchingShearResistance);
                    chordFaceResistance *= ReductionFactorDueToYieldStressAboveS355;
                    sideWallCompressionResistance *= ReductionFactorDueToYieldStressAboveS355;
                    sideWallTensionResistance *= ReductionFactorDueToYieldStressAboveS355;
                    braceFailureResistance *= ReductionFactorDueToYieldStressAboveS355;
                    punchingShearResistance *= ReductionFactorDueToYieldStressAboveS355;
                    // The moment block keeps the chord-only buckling factor pi_ImpChord, from t_0
                    // and f_y_0, separate from the plate-stiffened pi_Imp used for the axial
                    // side-wall value.
                    if (Math.Abs(Theta1 - Math.PI / 2.0) < 0.01)
                    {
                        effectiveWidth = EN1993_1_8.Chapter7.Tables_7_10_to_7_14.b_eff(braceYieldStrength, BraceSectionThickness, BraceSectionWidth, b_0, t_0, f_y_0);
                        punchingShearWidth = EN1993_1_8.Chapter7.Tables_7_10_to_7_14.b_ep(BraceSectionWidth, b_0, t_0);
                        double pi_ImpChord = EN1993_1_8.Chapter7.Table_7_11.chi(EN1993_1_8.Chapter7.Table_7_11.lambdaBar(h_0, t_0, f_y_0, Theta1), EN1993_1_8.Chapter7.Table_7_11.alpha_ImpFactor());
                        inPlaneChordFaceMoment = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_14.M_ip_Rd_CFF(factorKn, f_y_0, t_0, BraceSectionHeight, heightRatio, beta, gamma_M5);
                        inPlaneSideWallMoment = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_14.M_ip_Rd_CSWC(factorKn, (IsXJoint ? 0.8 * pi_ImpChord : 1.0) * f_y_0, t_0, BraceSectionHeight, beta, gamma_M5);
                        inPlaneBraceFailureMoment = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_14.M_ip_Rd_BF(braceYieldStrength, braceSection.W_pl_y, effectiveWidth, BraceSectionWidth, BraceSectionHeight, BraceSectionThickness, beta, gamma_M5);
                        outPlaneChordFaceMoment = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_14.M_op_Rd_CFF(factorKn, f_y_0, t_0, b_0, BraceSectionHeight, BraceSectionWidth, beta, gamma_M5);
                        outPlaneSideWallMoment = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_14.M_op_Rd_CSWC((IsXJoint ? 0.8 : 1.0) * pi_ImpChord * f_y_0, factorKn, t_0, b_0, BraceSectionHeight, beta, gamma_M5);
                        if (IsTJoint)
                        {
                            outPlaneDistortionMoment = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_14.M_op_Rd_CDF(f_y_0, t_0, h_0, b_0, BraceSectionHeight, gamma_M5);
                        }

                        outPlaneBraceFailureMoment = multiplanarFactor * ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_14.M_op_Rd_BF(braceYieldStrength, braceSection.W_pl_z, effectiveWidth, BraceSectionWidth, BraceSectionThickness, beta, gamma_M5);
                    }

                    // Store both compression and tension design resistances separately
                    ResistanceByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { chordFaceResistance, sideWallTensionResistance, braceFailureResistance, punchingShearResistance }));
                    SecondaryResistanceByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { chordFaceResistance, sideWallCompressionResistance, braceFailureResistance, punchingShearResistance }));
                    InPlaneMomentByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { inPlaneChordFaceMoment, inPlaneSideWallMoment, inPlaneBraceFailureMoment }));
                    OutPlaneMomentByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { outPlaneChordFaceMoment, outPlaneSideWallMoment, outPlaneDistortionMoment, outPlaneBraceFailureMoment }));
                }
                else if (fConnectionType == EConnectionType.CrankedChord)
                {
                    // Cranked chord: only T-joints are computed. Example with gap = 0, h_0 = 200,
                    // brace height 150, Theta1 = crankAngle = 45°: overlapLength = −(100 + 100 −
                    // 106.07 − 141.42) ≈ 47.49 and contactLength = 200 / 0.7071 ≈ 282.84, so
                    // overlapRatio ≈ 0.168.
                    if (IsTJoint)
                    {
                        double gap = 0.0;
                        double braceHeight = BraceSectionHeight;
                        double crankHeight = h_0;
                        double overlapLength = -((h_0 / 2.0 + gap) / Math.Tan(Theta1) + (h_0 / 2.0 + gap) / Math.Tan(crankAngle) - braceHeight / 2.0 / Math.Sin(Theta1) - crankHeight / 2.0 / Math.Sin(crankAngle));
                        double contactLength = crankHeight / Math.Sin(crankAngle);
                        double overlapRatio = overlapLength / contactLength;
                        var crankEffectiveWidth = EN1993_1_8.Chapter7.Tables_7_10_to_7_14.b_eff(braceYieldStrength, BraceSectionThickness, BraceSectionWidth, b_0, t_0, f_y_0);
                        effectiveWidthOverlap = EN1993_1_8.Chapter7.Tables_7_10_to_7_14.b_e_ov(BraceSectionWidth, BraceSectionThickness, braceYieldStrength, b_0, t_0, f_y_0);
                        // Only brace failure is checked. The result is scaled by the yield-stress
                        // reduction but not by multiplanarFactor, and both dictionaries get it.
                        braceFailureResistance = ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_10.N_KNo_BF(braceYieldStrength, BraceSectionThickness, BraceSectionHeight, BraceSectionWidth, crankEffectiveWidth, effectiveWidthOverlap, overlapRatio, gamma_M5);
                        ResistanceByLoadCase.Add(aLc, braceFailureResistance);
                        SecondaryResistanceByLoadCase.Add(aLc, braceFailureResistance);
                        InPlaneMomentByLoadCase.Add(aLc, double.NaN);
                        OutPlaneMomentByLoadCase.Add(aLc, double.NaN);
                    }
                    else
                    {
                        // X-joints with a cranked chord store NaN in all four dictionaries.
                        ResistanceByLoadCase.Add(aLc, double.NaN);
                        SecondaryResistanceByLoadCase.Add(aLc, double.NaN);
                        InPlaneMomentByLoadCase.Add(aLc, double.NaN);
                        OutPlaneMomentByLoadCase.Add(aLc, double.NaN);
                    }
                }
            }
            else if (fMemberConfig == EMemberConfig.CI)
            {
                // The brace compression check runs only when a brace is in compression. Here
                // epsilon is the plain ratio 235000000.0 / braceYieldStrength with no square root,
                // so at 355000000.0 the limit is 50 * 0.662 ≈ 33.1. The RI branch takes the square
                // root.
                if ((N_1_Ed(aLc) < 0 || N_2_Ed(aLc) < 0))
                {
                    double epsilon = 235000000.0 / braceYieldStrength;
                    ciBraceCompressionCheck = new CCheckRes(StringResources.cs(118057), string.Empty, string.Empty, BraceSectionDiameter / BraceSectionThickness <= 50.0 * epsilon, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(148195), StringResources.cs(39162));
                    if (!ciBraceCompressionCheck.Passed)
                    {
                        fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139574)), new object[] { StringResources.cs(146589), 50.0 * epsilon }));
                    }
                }

                // Brace failure uses the effective length p_eff from Table_7_21 and web yielding
                // the width b_w. CI multiplies both by Math.PI / 4.0, while the RI branch does
                // not.
                effectiveLengthAxial = EN1993_1_8.Chapter7.Table_7_21.p_eff(f_y_0, t_f_0, t_w_0, r_0, braceYieldStrength, BraceSectionThickness, BraceSectionDiameter, false);
                webEffectiveWidth = EN1993_1_8.Chapter7.Table_7_21.b_w(t_f_0, r_0, BraceSectionThickness, BraceSectionDiameter, Theta1);
                webYieldingResistance = ReductionFactorDueToYieldStressAboveS355 * Math.PI / 4.0 * EN1993_1_8.Chapter7.Table_7_21.N_CWY_TYX(f_y_0, t_w_0, webEffectiveWidth, Theta1, gamma_M5);
                braceFailureResistance = ReductionFactorDueToYieldStressAboveS355 * Math.PI / 4.0 * EN1993_1_8.Chapter7.Table_7_21.N_BF_TYX(braceYieldStrength, BraceSectionThickness, effectiveLengthAxial, Theta1, gamma_M5);
                ResistanceByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { webYieldingResistance, braceFailureResistance }));
                SecondaryResistanceByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { webYieldingResistance, braceFailureResistance }));
                InPlaneMomentByLoadCase.Add(aLc, double.NaN);
                OutPlaneMomentByLoadCase.Add(aLc, double.NaN);
            }
            else if (fMemberConfig == EMemberConfig.RI)
            {
                if ((N_1_Ed(aLc) < 0 || N_2_Ed(aLc) < 0))
                {
                    double epsilon = Math.Sqrt(235000000.0 / braceYieldStrength);
                    // The flat wall height, h − 2t − 2r_i, over t is compared with 38 *
                    // sqrt(235000000.0 / braceYieldStrength). Example: 150 × 100 × 6 with r_i = 6
                    // gives (150 − 12 − 12) / 6 = 21 against about 30.9 at 355000000.0.
                    riBraceHeightClassCheck = new CCheckRes(StringResources.cs(146838), string.Empty, string.Empty, (BraceSectionHeight - 2.0 * BraceSectionThickness - 2.0 * BraceSectionInnerRadius) / BraceSectionThickness <= 38.0 * epsilon, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(148195), StringResources.cs(39162));
                    if (!riBraceHeightClassCheck.Passed)
                    {
                        fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139574)), new object[] { StringResources.cs(148555), 38.0 * epsilon }));
                    }

                    riBraceWidthClassCheck = new CCheckRes(StringResources.cs(146849), string.Empty, string.Empty, (BraceSectionWidth - 2.0 * BraceSectionThickness - 2.0 * BraceSectionInnerRadius) / BraceSectionThickness <= 38.0 * epsilon, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138615)), StringResources.cs(148195), StringResources.cs(39162));
                    if (!riBraceWidthClassCheck.Passed)
                    {
                        fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.INPUT, (object)null, CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(139574)), new object[] { StringResources.cs(148682), 38.0 * epsilon }));
                    }
                }

                // RI passes both brace height and width to p_eff, while CI passes only the
                // diameter.
                effectiveLengthAxial = EN1993_1_8.Chapter7.Table_7_21.p_eff(f_y_0, t_f_0, t_w_0, r_0, braceYieldStrength, BraceSectionThickness, BraceSectionHeight, BraceSectionWidth, false);
                webEffectiveWidth = EN1993_1_8.Chapter7.Table_7_21.b_w(t_f_0, r_0, BraceSectionThickness, BraceSectionHeight, Theta1);
                webYieldingResistance = ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_21.N_CWY_TYX(f_y_0, t_w_0, webEffectiveWidth, Theta1, gamma_M5);
                braceFailureResistance = ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_21.N_BF_TYX(braceYieldStrength, BraceSectionThickness, effectiveLengthAxial, Theta1, gamma_M5);
                ResistanceByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { webYieldingResistance, braceFailureResistance }));
                SecondaryResistanceByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { webYieldingResistance, braceFailureResistance }));
                // Bending resistances are computed only for T-joints. X-joints store NaN as the
                // in-plane moment, and out of plane is NaN for both.
                if (IsTJoint)
                {
                    effectiveLengthBending = EN1993_1_8.Chapter7.Table_7_22.p_eff(f_y_0, t_f_0, t_w_0, r_0, braceYieldStrength, BraceSectionThickness, BraceSectionWidth);
                    inPlaneSideWallMoment = ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_22.M_ip_1_Rd_CWF(f_y_0, t_w_0, webEffectiveWidth, BraceSectionHeight, BraceSectionThickness, gamma_M5);
                    // The lever arm returned by Table_7_22.h_z from brace height and thickness
                    // feeds the brace failure moment.
                    double dw = EN1993_1_8.Chapter7.Table_7_22.h_z(BraceSectionHeight, BraceSectionThickness);
                    inPlaneBraceFailureMoment = ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_22.M_ip_1_Rd_BF(braceYieldStrength, BraceSectionThickness, effectiveLengthBending, dw, gamma_M5);
                }

                InPlaneMomentByLoadCase.Add(aLc, IsXJoint ? double.NaN : CMathHelper.MinValue(new[] { inPlaneSideWallMoment, inPlaneBraceFailureMoment }));
                OutPlaneMomentByLoadCase.Add(aLc, double.NaN);
            }
            else if (fMemberConfig == EMemberConfig.PtC)
            {
                // Plate on circular chord: beta is plate width over d_0. The X and T helpers
                // return the axial resistance and write the two chord-face moments through out
                // parameters.
                beta = hp_or_bp / d_0;
                factorKp = EN1993_1_8.Chapter7.Tables_7_2_to_7_5.k_p(GetChordUtilisationWithBraces(aLc));
                if (IsXJoint)
                {
                    chordFaceResistance = ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_3.N_CFF_X_PtC(factorKp, f_y_0, t_0, hp_or_bp, beta, gamma_M5, out inPlaneChordFaceMoment, out outPlaneChordFaceMoment);
                }
                else
                {
                    chordFaceResistance = ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_3.N_CFF_T_PtC(factorKp, f_y_0, t_0, hp_or_bp, beta, gamma_M5, out inPlaneChordFaceMoment, out outPlaneChordFaceMoment);
                }

                // The helpers' out moments arrive unscaled, so the reduction factor is applied
                // here. The axial value already had it applied inline.
                inPlaneChordFaceMoment *= ReductionFactorDueToYieldStressAboveS355;
                outPlaneChordFaceMoment *= ReductionFactorDueToYieldStressAboveS355;

                // PSF
                double fu = hp_or_bp * t_p;
                // fu is the plate area hp_or_bp * t_p, and fy its elastic modulus t_p * hp_or_bp²
                // / 6. Example: hp_or_bp = 200 and t_p = 10 give 2000 and about 66,667.
                double fy = t_p * hp_or_bp * hp_or_bp / 6.0;
                // Dividing the utilisation by the reduction factor raises it when the factor is
                // below 1, mirroring how resistances are multiplied. Example: 0.8 / 0.9 ≈ 0.889.
                // PtC pairs the force with the out-of-plane moment M_op_1_Ed.
                UtilizationBrace1ByLoadCase.Add(aLc, EN1993_1_8.Chapter7.Table_7_3.PSF_Utilization(N_1_Ed(aLc), fu, M_op_1_Ed(aLc), fy, t_p, t_0, f_y_0, gamma_M5) / (ReductionFactorDueToYieldStressAboveS355));
                if (IsXJoint)
                {
                    // Second diagonal is only checked for the PSF for an X Joint
                    UtilizationBrace2ByLoadCase.Add(aLc, EN1993_1_8.Chapter7.Table_7_3.PSF_Utilization(N_2_Ed(aLc), fu, M_op_2_Ed(aLc), fy, t_p, t_0, f_y_0, gamma_M5) / (ReductionFactorDueToYieldStressAboveS355));
                }

                ResistanceByLoadCase.Add(aLc, chordFaceResistance);
                SecondaryResistanceByLoadCase.Add(aLc, chordFaceResistance);
                InPlaneMomentByLoadCase.Add(aLc, inPlaneChordFaceMoment);
                OutPlaneMomentByLoadCase.Add(aLc, outPlaneChordFaceMoment);
            }
            else if (fMemberConfig == EMemberConfig.PlC)
            {
                // PlC has the same structure as PtC, but the plate ratio goes into heightRatio and
                // the PSF check uses the in-plane moment M_ip.
                heightRatio = hp_or_bp / d_0;
                factorKp = EN1993_1_8.Chapter7.Tables_7_2_to_7_5.k_p(GetChordUtilisationWithBraces(aLc));
                if (IsXJoint)
                {
                    chordFaceResistance = ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_3.N_CFF_X_PlC(factorKp, f_y_0, t_0, hp_or_bp, heightRatio, gamma_M5, out inPlaneChordFaceMoment, out outPlaneChordFaceMoment);
                }
                else
                {
                    chordFaceResistance = ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_3.N_CFF_T_PlC(factorKp, f_y_0, t_0, hp_or_bp, heightRatio, gamma_M5, out inPlaneChordFaceMoment, out outPlaneChordFaceMoment);
                }

                inPlaneChordFaceMoment *= ReductionFactorDueToYieldStressAboveS355;
                outPlaneChordFaceMoment *= ReductionFactorDueToYieldStressAboveS355;

                // PSF
                double fu = hp_or_bp * t_p;
                // Same plate area and modulus as in PtC; see that branch for a worked example.
                double fy = t_p * hp_or_bp * hp_or_bp / 6.0;
                // PlC feeds the in-plane moments M_ip_1_Ed and M_ip_2_Ed to the PSF utilisation,
                // where PtC uses the out-of-plane ones.
                UtilizationBrace1ByLoadCase.Add(aLc, EN1993_1_8.Chapter7.Table_7_3.PSF_Utilization(N_1_Ed(aLc), fu, M_ip_1_Ed(aLc), fy, t_p, t_0, f_y_0, gamma_M5) / (ReductionFactorDueToYieldStressAboveS355));
                if (IsXJoint)
                {
                    // Second diagonal is only checked for the PSF for an X Joint
                    UtilizationBrace2ByLoadCase.Add(aLc, EN1993_1_8.Chapter7.Table_7_3.PSF_Utilization(N_2_Ed(aLc), fu, M_ip_2_Ed(aLc), fy, t_p, t_0, f_y_0, gamma_M5) / (ReductionFactorDueToYieldStressAboveS355));
                }

                ResistanceByLoadCase.Add(aLc, chordFaceResistance);
                SecondaryResistanceByLoadCase.Add(aLc, chordFaceResistance);
                InPlaneMomentByLoadCase.Add(aLc, inPlaneChordFaceMoment);
                OutPlaneMomentByLoadCase.Add(aLc, outPlaneChordFaceMoment);
            }
            else if (fMemberConfig == EMemberConfig.IC)
            {
                // I/H brace on circular chord: beta is flange width over d_0 and heightRatio is
                // depth over d_0.
                beta = BraceSectionWidth / d_0;
                heightRatio = BraceSectionHeight / d_0;
                factorKp = EN1993_1_8.Chapter7.Tables_7_2_to_7_5.k_p(GetChordUtilisationWithBraces(aLc));
                if (IsXJoint)
                {
                    chordFaceResistance = ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_4.N_CFF_X_IC(factorKp, f_y_0, t_0, BraceSectionHeight, BraceSectionWidth, beta, heightRatio, gamma_M5, out inPlaneChordFaceMoment, out outPlaneChordFaceMoment);
                }
                else
                {
                    chordFaceResistance = ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_4.N_CFF_T_IC(factorKp, f_y_0, t_0, BraceSectionHeight, BraceSectionWidth, beta, heightRatio, gamma_M5, out inPlaneChordFaceMoment, out outPlaneChordFaceMoment);
                }

                // The PSF formula depends on heightRatio: case1 applies up to 2.0, and the other
                // formula applies beyond it. Example: depth 300 on d_0 = 200 gives 1.5 and uses
                // case1.
                if (heightRatio <= 2.0)
                {
                    UtilizationBrace1ByLoadCase.Add(aLc, EN1993_1_8.Chapter7.Table_7_4.PSF_Utilization_case1(N_1_Ed(aLc), BraceSectionArea, M_op_1_Ed(aLc), BraceSectionModulusZ, BraceSectionThickness, t_0, f_y_0, gamma_M5) / (ReductionFactorDueToYieldStressAboveS355));
                }
                else
                {
                    UtilizationBrace1ByLoadCase.Add(aLc, EN1993_1_8.Chapter7.Table_7_4.PSF_Utilization_other(N_1_Ed(aLc), BraceSectionArea, M_op_1_Ed(aLc), BraceSectionModulusZ, BraceSectionThickness, t_0, f_y_0, gamma_M5) / (ReductionFactorDueToYieldStressAboveS355));
                }

                inPlaneChordFaceMoment *= ReductionFactorDueToYieldStressAboveS355;
                outPlaneChordFaceMoment *= ReductionFactorDueToYieldStressAboveS355;
                ResistanceByLoadCase.Add(aLc, chordFaceResistance);
                SecondaryResistanceByLoadCase.Add(aLc, chordFaceResistance);
                InPlaneMomentByLoadCase.Add(aLc, inPlaneChordFaceMoment);
                OutPlaneMomentByLoadCase.Add(aLc, outPlaneChordFaceMoment);
            }
            else if (fMemberConfig == EMemberConfig.RC)
            {
                beta = BraceSectionWidth / d_0;
                heightRatio = BraceSectionHeight / d_0;
                factorKp = EN1993_1_8.Chapter7.Tables_7_2_to_7_5.k_p(GetChordUtilisationWithBraces(aLc));
                if (IsXJoint)
                {
                    // N_CFF_X_RC takes beta, heightRatio and gamma_M5 before the brace dimensions,
                    // the reverse of the T variant's order. Keep each call's order when editing.
                    chordFaceResistance = ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_4.N_CFF_X_RC(factorKp, f_y_0, t_0, beta, heightRatio, gamma_M5, BraceSectionHeight, BraceSectionWidth, out inPlaneChordFaceMoment, out outPlaneChordFaceMoment);
                }
                else
                {
                    chordFaceResistance = ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_4.N_CFF_T_RC(factorKp, f_y_0, t_0, BraceSectionHeight, BraceSectionWidth, beta, heightRatio, gamma_M5, out inPlaneChordFaceMoment, out outPlaneChordFaceMoment);
                }

                // RC always uses PSF_Utilization_other, whatever the height ratio.
                UtilizationBrace1ByLoadCase.Add(aLc, EN1993_1_8.Chapter7.Table_7_4.PSF_Utilization_other(N_1_Ed(aLc), BraceSectionArea, M_op_1_Ed(aLc), BraceSectionModulusZ, BraceSectionThickness, t_0, f_y_0, gamma_M5) / (ReductionFactorDueToYieldStressAboveS355));
                inPlaneChordFaceMoment *= ReductionFactorDueToYieldStressAboveS355;
                outPlaneChordFaceMoment *= ReductionFactorDueToYieldStressAboveS355;
                ResistanceByLoadCase.Add(aLc, chordFaceResistance);
                SecondaryResistanceByLoadCase.Add(aLc, chordFaceResistance);
                InPlaneMomentByLoadCase.Add(aLc, inPlaneChordFaceMoment);
                OutPlaneMomentByLoadCase.Add(aLc, outPlaneChordFaceMoment);
            }
            else if (fMemberConfig == EMemberConfig.PtR)
            {
                // Plate through a rectangular chord: only T-joints are computed. beta is hp_or_bp
                // / b_0, and the effective width uses the plate's f_yp, t_p and width as the brace
                // values.
                if (IsTJoint)
                {
                    beta = hp_or_bp / b_0;
                    factorKn = EN1993_1_8.Chapter7.Tables_7_10_to_7_14.k_n(GetChordUtilisation(aLc), beta);
                    effectiveWidth = EN1993_1_8.Chapter7.Tables_7_10_to_7_14.b_eff(f_yp, t_p, hp_or_bp, b_0, t_0, f_y_0);
                    punchingShearWidth = EN1993_1_8.Chapter7.Tables_7_10_to_7_14.b_ep(hp_or_bp, b_0, t_0);
                    braceFailureResistance = ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_13.N_PF_Pt(f_yp, t_p, effectiveWidth, gamma_M5);
                    chordFaceResistance = ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_13.N_CFF_Pt(factorKn, f_y_0, t_0, beta, gamma_M5);
                    webYieldingResistance = ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_13.N_CSWC_Pt(factorKn, f_y_0, t_0, b_0, t_p, hp_or_bp, gamma_M5);
                    punchingShearResistance = ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_13.N_PS_Pt(f_y_0, t_0, b_0, t_p, hp_or_bp, punchingShearWidth, gamma_M5);
                    ResistanceByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { braceFailureResistance, chordFaceResistance, webYieldingResistance, punchingShearResistance }));
                    SecondaryResistanceByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { braceFailureResistance, chordFaceResistance, webYieldingResistance, punchingShearResistance }));
                }
                else
                {
                    ResistanceByLoadCase.Add(aLc, double.NaN);
                    SecondaryResistanceByLoadCase.Add(aLc, double.NaN);
                }

                InPlaneMomentByLoadCase.Add(aLc, double.NaN);
                OutPlaneMomentByLoadCase.Add(aLc, double.NaN);
            }
            else if (fMemberConfig == EMemberConfig.PlR)
            {
                if (IsTJoint)
                {
                    // The PlR chord face uses k_m from the chord utilisation. Brace failure treats
                    // the whole plate width as effective, so the result does not depend on b_eff.
                    factorKm = EN1993_1_8.Chapter7.Tables_7_10_to_7_14.k_m(GetChordUtilisation(aLc));
                    chordFaceResistance = ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_13.N_CFF_Pl(factorKm, f_y_0, t_0, b_0, t_p, hp_or_bp, gamma_M5);
                    effectiveWidth = hp_or_bp;
                    braceFailureResistance = ReductionFactorDueToYieldStressAboveS355 * EN1993_1_8.Chapter7.Table_7_13.N_PF_Pt(f_yp, t_p, effectiveWidth, gamma_M5);
                    ResistanceByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { braceFailureResistance, chordFaceResistance }));
                    SecondaryResistanceByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { braceFailureResistance, chordFaceResistance }));
                }
                else
                {
                    ResistanceByLoadCase.Add(aLc, double.NaN);
                    SecondaryResistanceByLoadCase.Add(aLc, double.NaN);
                }

                InPlaneMomentByLoadCase.Add(aLc, double.NaN);
                OutPlaneMomentByLoadCase.Add(aLc, double.NaN);
            }
            else if (fMemberConfig == EMemberConfig.IR)
            {
                // I/H brace on a rectangular chord: T-joints only. The flange thickness replaces
                // the brace wall thickness in the side-wall and punching formulas.
                if (IsTJoint)
                {
                    beta = BraceSectionWidth / b_0;
                    heightRatio = BraceSectionHeight / b_0;
                    punchingShearWidth = EN1993_1_8.Chapter7.Tables_7_10_to_7_14.b_ep(BraceSectionWidth, b_0, t_0);
                    factorKn = EN1993_1_8.Chapter7.Tables_7_10_to_7_14.k_n(GetChordUtilisation(aLc), beta);
                    // heightFactor is 1 + heightRatio / (2√(1 − beta)) below the bound and 2 at or
                    // above it, so it is continuous at 2. Example: beta = 0.5 and heightRatio =
                    // 0.75 give about 1.53. When beta is 1 or more the root is 0 or NaN, the
                    // comparison is false, and the factor is 2.
                    double heightFactor = heightRatio < 2.0 * Math.Sqrt(1.0 - beta) ? 1.0 + heightRatio / (2.0 * Math.Sqrt(1.0 - beta)) : 2.0;
                    chordFaceResistance = ReductionFactorDueToYieldStressAboveS355 * heightFactor * EN1993_1_8.Chapter7.Table_7_13.N_CFF_Pt(factorKn, f_y_0, t_0, beta, gamma_M5);
                    webYieldingResistance = ReductionFactorDueToYieldStressAboveS355 * heightFactor * EN1993_1_8.Chapter7.Table_7_13.N_CSWC_Pt(factorKn, f_y_0, t_0, b_0, BraceSectionFlangeThickness, BraceSectionWidth, gamma_M5);
                    punchingShearResistance = ReductionFactorDueToYieldStressAboveS355 * heightFactor * EN1993_1_8.Chapter7.Table_7_13.N_PS_Pt(f_y_0, t_0, b_0, BraceSectionFlangeThickness, BraceSectionWidth, punchingShearWidth, gamma_M5);

                    // Store both compression and tension design resistances separately
                    ResistanceByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { chordFaceResistance, webYieldingResistance, punchingShearResistance }));
                    SecondaryResistanceByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { chordFaceResistance, webYieldingResistance, punchingShearResistance }));
                    // In-plane moments are the axial resistances times the lever arm (depth −
                    // flange thickness). Example: 500 × (0.3 − 0.015) = 142.5. They inherit the
                    // reduction factor and heightFactor already in those values.
                    inPlaneChordFaceMoment = chordFaceResistance * (BraceSectionHeight - BraceSectionFlangeThickness);
                    inPlaneSideWallMoment = webYieldingResistance * (BraceSectionHeight - BraceSectionFlangeThickness);
                    inPlanePunchingShearMoment = punchingShearResistance * (BraceSectionHeight - BraceSectionFlangeThickness);
                    InPlaneMomentByLoadCase.Add(aLc, CMathHelper.MinValue(new[] { inPlaneChordFaceMoment, inPlaneSideWallMoment, inPlanePunchingShearMoment }));
                    OutPlaneMomentByLoadCase.Add(aLc, double.NaN);
                }
                else
                {
                    ResistanceByLoadCase.Add(aLc, double.NaN);
                    SecondaryResistanceByLoadCase.Add(aLc, double.NaN);
                    InPlaneMomentByLoadCase.Add(aLc, double.NaN);
                    OutPlaneMomentByLoadCase.Add(aLc, double.NaN);
                }
            }

            // Runs after every configuration branch whenever the connection type is FlangePlate.
            // It sets the inherited h_1_read to the brace height (NaN for a circular brace) and
            // checks the plate welds for N_1_Ed over a length of 2 * l_p.
            if (fConnectionType == EConnectionType.FlangePlate)
            {
                h_1_read = BraceSectionHeight;
                netSectionLength = 2.0 * l_p;
                CalcPlateWelds(f_u_0, netSectionLength, Theta1, Theta1, gamma_M2, N_1_Ed(aLc), 0.0);
            }

            // Output
            CCalcRess output = new CCalcRess(fLog, fMessages);
            // The empty group holds the individual failure modes and group 78478 holds the
            // governing values. AddDoubleResIfNotNaN drops NaN entries, so each configuration
            // lists only the modes it computed.
            output.SetActGroup("");
            output.AddDoubleResIfNotNaN(new CDoubleRes(StringResources.cs(149085), StringResources.cs(149104), chordFaceResistance, CUnts.GetUnit(EUnit.Force), "", "", ""));
            output.AddDoubleResIfNotNaN(new CDoubleRes(StringResources.cs(149321), StringResources.cs(149340), webYieldingResistance, CUnts.GetUnit(EUnit.Force), "", "", ""));
            output.AddDoubleResIfNotNaN(new CDoubleRes(StringResources.cs(152242), StringResources.cs(152265), sideWallCompressionResistance, CUnts.GetUnit(EUnit.Force), "", "", ""));
            output.AddDoubleResIfNotNaN(new CDoubleRes(StringResources.cs(152310), StringResources.cs(152333), sideWallTensionResistance, CUnts.GetUnit(EUnit.Force), "", "", ""));
            output.AddDoubleResIfNotNaN(new CDoubleRes(StringResources.cs(149145), StringResources.cs(149164), chordShearResistance, CUnts.GetUnit(EUnit.Force), "", "", ""));
            output.AddDoubleResIfNotNaN(new CDoubleRes(StringResources.cs(149205), StringResources.cs(149224), punchingShearResistance, CUnts.GetUnit(EUnit.Force), "", "", ""));
            output.AddDoubleResIfNotNaN(new CDoubleRes(StringResources.cs(149265), StringResources.cs(149282), braceFailureResistance, CUnts.GetUnit(EUnit.Force), "", "", ""));
            output.SetActGroup(StringResources.cs(78478));
            // Indexing with aLc throws KeyNotFoundException if the configuration branch added no
            // entry for this load case, so any new branch must add to all four dictionaries.
            output.AddDoubleResIfNotNaN(new CDoubleRes(StringResources.cs(132384), StringResources.cs(132399), ResistanceByLoadCase[aLc], CUnts.GetUnit(EUnit.Force), "", "", ""));
            output.AddDoubleResIfNotNaN(new CDoubleRes(StringResources.cs(132436), StringResources.cs(132451), SecondaryResistanceByLoadCase[aLc], CUnts.GetUnit(EUnit.Force), "", "", ""));
            output.SetActGroup("");
            output.AddDoubleResIfNotNaN(new CDoubleRes(StringResources.cs(152378), StringResources.cs(152405), inPlaneChordFaceMoment, CUnts.GetUnit(EUnit.Moment), "", "", ""));
            output.AddDoubleResIfNotNaN(new CDoubleRes(StringResources.cs(152452), StringResources.cs(152479), inPlaneSideWallMoment, CUnts.GetUnit(EUnit.Moment), "", "", ""));
            output.AddDoubleResIfNotNaN(new CDoubleRes(StringResources.cs(152528), StringResources.cs(152553), inPlaneBraceFailureMoment, CUnts.GetUnit(EUnit.Moment), "", "", ""));
            output.AddDoubleResIfNotNaN(new CDoubleRes(StringResources.cs(149751), StringResources.cs(149778), inPlanePunchingShearMoment, CUnts.GetUnit(EUnit.Moment), "", "", ""));
            output.AddDoubleResIfNotNaN(new CDoubleRes(StringResources.cs(149825), StringResources.cs(149852), outPlaneChordFaceMoment, CUnts.GetUnit(EUnit.Moment), "", "", ""));
            output.AddDoubleResIfNotNaN(new CDoubleRes(StringResources.cs(152598), StringResources.cs(152625), outPlaneSideWallMoment, CUnts.GetUnit(EUnit.Moment), "", "", ""));
            output.AddDoubleResIfNotNaN(new CDoubleRes(StringResources.cs(152674), StringResources.cs(152699), outPlaneBraceFailureMoment, CUnts.GetUnit(EUnit.Moment), "", "", ""));
            output.AddDoubleResIfNotNaN(new CDoubleRes(StringResources.cs(152744), StringResources.cs(152771), outPlaneDistortionMoment, CUnts.GetUnit(EUnit.Moment), "", "", ""));
            output.AddDoubleResIfNotNaN(new CDoubleRes(StringResources.cs(149899), StringResources.cs(149926), outPlanePunchingShearMoment, CUnts.GetUnit(EUnit.Moment), "", "", ""));
            output.SetActGroup(StringResources.cs(78478));
            output.AddDoubleResIfNotNaN(new CDoubleRes(StringResources.cs(142683), StringResources.cs(150195), InPlaneMomentByLoadCase[aLc], CUnts.GetUnit(EUnit.Moment), "", "", ""));
            output.AddDoubleResIfNotNaN(new CDoubleRes(StringResources.cs(142702), StringResources.cs(150234), OutPlaneMomentByLoadCase[aLc], CUnts.GetUnit(EUnit.Moment), "", "", ""));
            output.SetActGroup("");
            // a_req and a_p_req are inherited values filled by the weld checks, such as
            // DoCheckWelds and CalcPlateWelds. NaN ones are skipped.
            output.AddDoubleResIfNotNaN(new CDoubleRes(StringResources.cs(105926), StringResources.cs(108283), a_req, CUnts.GetUnit(EUnit.Length), "", "", ""));
            output.AddDoubleResIfNotNaN(new CDoubleRes(StringResources.cs(150434), StringResources.cs(150449), a_p_req, CUnts.GetUnit(EUnit.Length), "", "", ""));
            // When the yield-stress reduction applied, a text result is added to the load case
            // output.
            if (ReductionDueToYieldStressAboveS355Required)
            {
                output.AddResult(new CTextRes(StringResources.cs(150524), "", CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(138767)), "", StringResources.cs(150543), ""));
            }

            // One CCalcRess per load case; like the dictionaries, MainResults.Add throws on a
            // repeated aLc.
            MainResults.Add(aLc, output);
        }

        /// <summary>
        /// Writes one of three sections. Data adds the base data, then Theta1, the brace section,
        /// a_w and the sketch. Loading is left to the base class. Results prints intermediate
        /// parameters, per-mode resistances and governing values. The per-mode fields come from the
        /// last DoCalculate call, while the governing lines read the entry of the first load case
        /// key.
        /// </summary>
        protected override void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection)
        {
            // Sets the tab stops used by the aligned value/unit/symbol lines that follow.
            aOutput.SetTabs(OutputHelper.Tabs_100_115_120);

            if (aOutputSection == EOutputSection.Data)
            {
                base.DoOutput(aOutput, aOutputSection);

                // Geometry
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(133693)));
                // Theta1 is printed with the Angle unit conversion of CUnts, not as raw radians.
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150586), Theta1, CUnts.GetUnit(EUnit.Angle), StringResources.cs(135162), ""));

                // The brace section writes its own properties. braceSection must be non-null here
                // or the call throws.
                braceSection.Output(aOutput);

                // Positioning
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(29547), a_w, CUnts.GetUnit(EUnit.Length), StringResources.cs(91766), ""));
                // braceSketch is added after the brace properties and a_w.
                aOutput.AddGraphic(braceSketch);
            }
            else if (aOutputSection == EOutputSection.Loading)
            {
                base.DoOutput(aOutput, aOutputSection);
            }
            else if (aOutputSection == EOutputSection.Results)
            {
                aOutput.SetGroupId(StringResources.cs(30796));
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(135731)));
                aOutput.IncHeadingLevel();
                {
                    aOutput.AddHeading(CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(133555)));
                    // Each intermediate parameter is printed only if some branch set it. Because
                    // the constructor starts them at NaN, parameters of other configurations stay
                    // hidden.
                    if (!double.IsNaN(beta))
                    {
                        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(40435), beta, CUnts.GetUnit(EUnit.Dimensionless), StringResources.cs(135849), ""));
                    }

                    if (!double.IsNaN(plateWidthRatio))
                    {
                        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150769), plateWidthRatio, CUnts.GetUnit(EUnit.Dimensionless), StringResources.cs(135997), ""));
                    }

                    if (!double.IsNaN(chordGamma))
                    {
                        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150814), chordGamma, CUnts.GetUnit(EUnit.Dimensionless), StringResources.cs(136093), ""));
                    }

                    if (!double.IsNaN(gamma_p))
                    {
                        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150835), gamma_p, CUnts.GetUnit(EUnit.Dimensionless), StringResources.cs(136225), ""));
                    }

                    if (!double.IsNaN(heightRatio))
                    {
                        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(152818), heightRatio, CUnts.GetUnit(EUnit.Dimensionless), StringResources.cs(136377), ""));
                    }

                    aOutput.AddHeading(CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(133635)));
                    if (!double.IsNaN(factorKp))
                    {
                        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150880), factorKp, CUnts.GetUnit(EUnit.Dimensionless), StringResources.cs(136501), ""));
                    }

                    // multiplanarFactor starts at 1.0, so it normally prints even for planar
                    // joints.
                    if (!double.IsNaN(multiplanarFactor))
                    {
                        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150934), multiplanarFactor, CUnts.GetUnit(EUnit.Dimensionless), StringResources.cs(136547), ""));
                    }

                    if (!double.IsNaN(factorKn))
                    {
                        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150955), factorKn, CUnts.GetUnit(EUnit.Dimensionless), StringResources.cs(136568), ""));
                    }

                    if (!double.IsNaN(wallStressCompression))
                    {
                        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(152839), wallStressCompression, CUnts.GetUnit(EUnit.Stress), StringResources.cs(136691), ""));
                    }

                    // The tension and compression wall stresses share one label resource, 152839,
                    // and differ only in their symbol resource.
                    if (!double.IsNaN(wallStressTension))
                    {
                        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(152839), wallStressTension, CUnts.GetUnit(EUnit.Stress), StringResources.cs(136831), ""));
                    }

                    if (!double.IsNaN(effectiveWidth))
                    {
                        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(57391), effectiveWidth, CUnts.GetUnit(EUnit.Length), StringResources.cs(136963), ""));
                    }

                    if (!double.IsNaN(punchingShearWidth))
                    {
                        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(152866), punchingShearWidth, CUnts.GetUnit(EUnit.Length), StringResources.cs(137099), ""));
                    }

                    // Both effective lengths are printed with the same symbol resource, 137522.
                    if (!double.IsNaN(effectiveLengthBending))
                    {
                        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(152897), effectiveLengthBending, CUnts.GetUnit(EUnit.Length), StringResources.cs(137522), ""));
                    }

                    if (!double.IsNaN(effectiveLengthAxial))
                    {
                        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(152932), effectiveLengthAxial, CUnts.GetUnit(EUnit.Length), StringResources.cs(137522), ""));
                    }

                    if (!double.IsNaN(factorKm))
                    {
                        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(152967), factorKm, CUnts.GetUnit(EUnit.Dimensionless), StringResources.cs(137265), ""));
                    }

                    if (!double.IsNaN(effectiveWidthOverlap))
                    {
                        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(152994), effectiveWidthOverlap, CUnts.GetUnit(EUnit.Length), StringResources.cs(137288), ""));
                    }

                    if (!double.IsNaN(webEffectiveWidth))
                    {
                        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(153027), webEffectiveWidth, CUnts.GetUnit(EUnit.Length), StringResources.cs(137418), ""));
                    }
                }

                // Closes the heading level opened for the intermediate parameters before the
                // resistance headings start.
                aOutput.DecHeadingLevel();

                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(107245)));
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(133693)));
                {
                    // These resistance lines mirror the CCalcRess items but print directly from
                    // the fields, again skipping NaN.
                    if (!double.IsNaN(chordFaceResistance))
                    {
                        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149104), chordFaceResistance, CUnts.GetUnit(EUnit.Force), StringResources.cs(137616), ""));
                    }

                    if (!double.IsNaN(webYieldingResistance))
                    {
                        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149340), webYieldingResistance, CUnts.GetUnit(EUnit.Force), StringResources.cs(137854), ""));
                    }

                    if (!double.IsNaN(sideWallCompressionResistance))
                    {
                        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(152265), sideWallCompressionResistance, CUnts.GetUnit(EUnit.Force), StringResources.cs(137912), ""));
                    }

                    if (!double.IsNaN(sideWallTensionResistance))
                    {
                        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(152333), sideWallTensionResistance, CUnts.GetUnit(EUnit.Force), StringResources.cs(138000), ""));
                    }

                    if (!double.IsNaN(chordShearResistance))
                    {
                        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149164), chordShearResistance, CUnts.GetUnit(EUnit.Force), StringResources.cs(137676), ""));
                    }

                    if (!double.IsNaN(punchingShearResistance))
                    {
                        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149224), punchingShearResistance, CUnts.GetUnit(EUnit.Force), StringResources.cs(137786), ""));
                    }

                    if (!double.IsNaN(braceFailureResistance))
                    {
                        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149282), braceFailureResistance, CUnts.GetUnit(EUnit.Force), StringResources.cs(137738), ""));
                    }
                }

                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138154)));
                // The orange note tells the reader that the reduction factor for higher yield
                // stresses affected the values below.
                if (ReductionDueToYieldStressAboveS355Required)
                {
                    aOutput.AddText(CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138767))).SetColor(Color.Orange);
                }

                // LoadCaseSet.Keys[0] picks the first load case. At least one load case must have
                // been calculated, and that key must be present in both dictionaries, or indexing
                // throws.
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(105790), ResistanceByLoadCase[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.Force), StringResources.cs(52236), "")).SetBold(true);
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(6032), SecondaryResistanceByLoadCase[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.Force), StringResources.cs(52236), "")).SetBold(true);
                aOutput.DecHeadingLevel();

                // The moment block is written only when the first load case has a governing
                // in-plane or out-of-plane moment. CR, CI, PtR, PlR and cranked-chord joints
                // therefore skip it.
                if (!double.IsNaN(InPlaneMomentByLoadCase[LoadCaseSet.Keys[0]]) || !double.IsNaN(OutPlaneMomentByLoadCase[LoadCaseSet.Keys[0]]))
                {
                    aOutput.AddHeading(CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(135777)));
                    aOutput.IncHeadingLevel();

                    aOutput.AddHeading(CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138200)));
                    {
                        if (!double.IsNaN(inPlaneChordFaceMoment))
                        {
                            aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(152405), inPlaneChordFaceMoment, CUnts.GetUnit(EUnit.Moment), StringResources.cs(137616), ""));
                        }

                        if (!double.IsNaN(inPlaneSideWallMoment))
                        {
                            aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(152479), inPlaneSideWallMoment, CUnts.GetUnit(EUnit.Moment), StringResources.cs(137854), ""));
                        }

                        if (!double.IsNaN(inPlaneBraceFailureMoment))
                        {
                            aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(152553), inPlaneBraceFailureMoment, CUnts.GetUnit(EUnit.Moment), StringResources.cs(137738), ""));
                        }

                        if (!double.IsNaN(inPlanePunchingShearMoment))
                        {
                            aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149778), inPlanePunchingShearMoment, CUnts.GetUnit(EUnit.Moment), StringResources.cs(137786), ""));
                        }
                    }

                    aOutput.AddHeading(CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138278)));
                    {
                        if (!double.IsNaN(outPlaneChordFaceMoment))
                        {
                            aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149852), outPlaneChordFaceMoment, CUnts.GetUnit(EUnit.Moment), StringResources.cs(137616), ""));
                        }

                        if (!double.IsNaN(outPlaneSideWallMoment))
                        {
                            aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(152625), outPlaneSideWallMoment, CUnts.GetUnit(EUnit.Moment), StringResources.cs(137854), ""));
                        }

                        if (!double.IsNaN(outPlaneBraceFailureMoment))
                        {
                            aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(152699), outPlaneBraceFailureMoment, CUnts.GetUnit(EUnit.Moment), StringResources.cs(137738), ""));
                        }

                        if (!double.IsNaN(outPlaneDistortionMoment))
                        {
                            aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(152771), outPlaneDistortionMoment, CUnts.GetUnit(EUnit.Moment), StringResources.cs(138080), ""));
                        }

                        if (!double.IsNaN(outPlanePunchingShearMoment))
                        {
                            aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149926), outPlanePunchingShearMoment, CUnts.GetUnit(EUnit.Moment), StringResources.cs(137786), ""));
                        }
                    }

                    aOutput.AddHeading(CLng.TranslateString(CLng.EDest.SCREEN, StringResources.cs(138154)));
                    // The governing in-plane and out-of-plane moments close the block in bold; the
                    // gap after the first line separates the two.
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150195), InPlaneMomentByLoadCase[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.Moment), StringResources.cs(52236), "")).SetBold(true).SetDistanceAfter(6.0);
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150234), OutPlaneMomentByLoadCase[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.Moment), StringResources.cs(52236), "")).SetBold(true);

                    aOutput.DecHeadingLevel();
                }

                // The base class appends its own results after this joint's resistances, with the
                // section passed explicitly as Results.
                base.DoOutput(aOutput, EOutputSection.Results);
            }
        }
    }
}
