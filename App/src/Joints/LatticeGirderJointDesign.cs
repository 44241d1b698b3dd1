/*
 * Designs a K-type lattice girder joint one load case at a time, on top of
 * CCalc_LatticeGirderJoint. SetBraces must run before calculation: it stores two sections, their
 * yield strengths, angles and an eccentricity ratio, and marks both input data sections.
 * DoCalculate turns that geometry into a gap or overlap, gets chord face and punching resistances
 * from the Chapter 7 tables, and keeps the smaller value per load case in four public
 * dictionaries. It then scales those values for yield stress above S355 and stores a result block
 * in MainResults. DoOutput later reads the dictionaries for the first load case.
 */
using System;
using System.Collections.Generic;
using RALDATIA.Eurocode.JointCalc;
using static RALDATIA.Eurocode.EN1993_App;
using RALDATIA.Library.Language;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_1_8.Chapter7;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Helper;
using RALDATIA.Library.Units;
using FW.DocumentOutputLib;
using RALDATIA.Eurocode.Components;
using System.Drawing;

namespace App.Joints
{
    [LanguageClass]
    class LatticeGirderJointDesign : CCalc_LatticeGirderJoint
    {
        /// <summary>
        /// Section passed as aBrace1 to SetBraces; every Chord_* property below reads this field.
        /// </summary>
        private CSteelSection fsect031;
        private Bitmap CreatedXfigure3_Bitmap;
        private double fChord_f_y;
        /// <summary>
        /// Section passed as aBrace2 to SetBraces; every Brace_* property below reads this field.
        /// </summary>
        private CSteelSection fsect032;
        private Bitmap fSecondFigure_Bitmap;
        private double fdiag2_f_y;
        private double frFirst;
        private double fTheta2;
        /// <summary>
        /// These stay NaN until DoCalculate assigns them. Any value whose branch is skipped keeps
        /// NaN, and it is reported that way.
        /// </summary>
        private double fParam1 = double.NaN;
        private double fParam2 = double.NaN;
        private double fParam3 = double.NaN;
        private double fdiag3_f_y = double.NaN;
        /// <summary>
        /// Overlap ratio, set only when the gap g is negative; it is not reset between load cases.
        /// </summary>
        private double ff_s = double.NaN;
        /// <summary>
        /// Gap length, set only when g &gt;= 0. It is never reset, so a value from an earlier call
        /// persists and still opens the punching check in later calls.
        /// </summary>
        private double fginner = double.NaN;
        private double fk_p = double.NaN;
        private double fk_g = double.NaN;
        private double fbeta_G = double.NaN;
        private double fgamma_0 = double.NaN;
        private double fMin_gamma_ovlp = double.NaN;
        private double N_CCF_Ed_Max = double.NaN;
        private double fN1_Ed_Max = double.NaN;
        private double fN2_Ed_Max = double.NaN;
        private double N_PS_Ed_Max = double.NaN;
        private double fN3_Ed_Max = double.NaN;
        private double N_CCF_Ed_Min = double.NaN;
        private double fN1_Ed_Min = double.NaN;
        private double fN2_Ed_Min = double.NaN;
        private double N_PS_Ed_Min = double.NaN;
        private double fN3_Ed_Min = double.NaN;

        /// <summary>
        /// Keyed by load case index. Dictionary.Add throws ArgumentException if DoCalculate runs
        /// twice for the same load case without clearing these.
        /// </summary>
        public Dictionary<int, double> chordFaceResistances = new Dictionary<int, double>();
        public Dictionary<int, double> chordFaceCapacities = new Dictionary<int, double>();
        public Dictionary<int, double> punchingResistances = new Dictionary<int, double>();
        public Dictionary<int, double> punchingCapacities = new Dictionary<int, double>();
        public Dictionary<int, double> braceFaceResistances = new Dictionary<int, double>();
        public Dictionary<int, double> braceFaceCapacities = new Dictionary<int, double>();

        /// <summary>
        /// Registers two input data sections; SetBraces marks both as supplied.
        /// </summary>
        public LatticeGirderJointDesign(string aCalcIndex, string aSoftwareName, CMessages aMessages)
            : base(aCalcIndex, aSoftwareName, aMessages)
        {
            this.Add_DataSection(ResourceLoader.arr(44043), CCalculation.EAction.Input);
            this.Add_DataSection(ResourceLoader.arr(44056), CCalculation.EAction.Input);
        }

        /// <summary>
        /// The two braces of the K joint (sections, yield strengths, angles in radians) and the
        /// noding eccentricity as a ratio e/h_0 of the chord depth.
        /// </summary>
        internal void SetBraces(CSteelSection aBrace1, Bitmap aBitmap1, double af_y_1, double aTheta1, CSteelSection aBrace2, Bitmap aBitmap2, double af_y_2, double aTheta2, double aEccentricityRatio)
        {
            fsect031 = aBrace1;
            CreatedXfigure3_Bitmap = aBitmap1;
            fChord_f_y = af_y_1;
            Theta1 = aTheta1;
            fsect032 = aBrace2;
            fSecondFigure_Bitmap = aBitmap2;
            fdiag2_f_y = af_y_2;
            fTheta2 = aTheta2;
            frFirst = aEccentricityRatio;
            // The second data section of the constructor has a hidden name, so no setter of the
            // base marks it; it is marked with the braces, the joint's own input.
            Set_DataSection(ResourceLoader.arr(44043));
            Set_DataSection(ResourceLoader.arr(44056));
        }

        /// <summary>
        /// The 'as' casts give null when the section is of another type, so reading B, D, t_w and
        /// the like through the wrong shape throws NullReferenceException.
        /// </summary>
        private CRHS_Section ChordRHS { get { return fsect031 as CRHS_Section; } }
        private CCHS_Section ChordCHS { get { return fsect031 as CCHS_Section; } }
        private CIH_Section ChordIH { get { return fsect031 as CIH_Section; } }

        private double Chord_B { get { return ChordRHS.B; } }
        private double Chord_H { get { return ChordRHS.H; } }
        private double Chord_D { get { return ChordCHS.D; } }
        /// <summary>
        /// Yields NaN when the section is neither rectangular nor circular hollow.
        /// </summary>
        private double Chord_T { get { return (ChordRHS != null ? ChordRHS.T : (ChordCHS != null ? ChordCHS.T : double.NaN)); } }
        private double Chord_t_w { get { return ChordIH.t_w; } }
        private double Chord_t_fo { get { return ChordIH.t_fo; } }
        private double Chord_r_i { get { return ChordRHS.r_i; } }
        private double Chord_r_o { get { return ChordRHS.r_o; } }
        private double Chord_r { get { return ChordIH.r; } }

        private CRHS_Section BraceRHS { get { return fsect032 as CRHS_Section; } }
        private CCHS_Section BraceCHS { get { return fsect032 as CCHS_Section; } }
        private CIH_Section BraceIH { get { return fsect032 as CIH_Section; } }

        private double Brace_B { get { return BraceRHS.B; } }
        private double Brace_H { get { return BraceRHS.H; } }
        private double Brace_D { get { return BraceCHS.D; } }
        private double Brace_T { get { return (BraceRHS != null ? BraceRHS.T : (BraceCHS != null ? BraceCHS.T : double.NaN)); } }
        private double Brace_t_w { get { return BraceIH.t_w;  } }
        private double Brace_t_fo { get { return BraceIH.t_fo; } }
        private double Brace_r_i { get { return BraceRHS.r_i; } }
        private double Brace_r_o { get { return BraceRHS.r_o; } }
        private double Brace_r { get { return BraceIH.r; } }
        
        /// <summary>
        /// Any call throws, with the method's name as the exception message.
        /// </summary>
        protected override double SumOf_NiEd_CosTheta_i_For_Sigma_p(int aLc)
        {
            throw new Exception(nameof(SumOf_NiEd_CosTheta_i_For_Sigma_p));
        }

        protected override void DoPrepare()
        {
            base.DoPrepare();
        }
        protected override void DoDataCheck()
        {
            base.DoDataCheck();
            // DoCalculate has resistances for the K-girder configuration alone.
            if (this.fMemberConfig != CCalc_Joint.EMemberConfig.KGirder)
                this.fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.DataCheck, null, "Member configuration {0}: only KGirder is calculated", new object[] { this.fMemberConfig }));
        }
        protected override int Get_NBraces()
        {
            return 4;
        }

        /// <summary>
        /// Hands f_y_0 and the stored yield strengths to the base class, which decides whether the
        /// above-S355 reduction is needed. fdiag3_f_y is passed as it stands.
        /// </summary>
        protected override double[] RelevantYieldStressesForReduction
        {
            get
            {
                return new double[] { this.f_y_0, this.fChord_f_y, this.fdiag2_f_y, this.fdiag3_f_y }; ;
            }
        }

        protected override void DoCalculate(int aLc)
        {
            // The eccentricity is held as a ratio of h_0, so e = frFirst * h_0. For example, 0.1 *
            // 200 = 20.
            double h_1 = this.frFirst * this.h_0;
            // For configurations named KGirder..., both depths are circular diameters; otherwise
            // the rectangular heights are used.
            double h_Chord = (this.fMemberConfig.ToString().StartsWith("KGirder") ? this.Chord_D : this.Chord_H);
            double h_Brace = (this.fMemberConfig.ToString().StartsWith("KGirder") ? this.BraceCHS.D : this.Brace_H);
            // Gap between the brace toes along the chord. Example: h_0 = 200, h_1 = 20, both
            // angles 45° and both diameters 100 give (120/1) * 2 - 2 * (50/0.7071) = 240 - 141.42
            // = 98.58.
            double g = (this.h_0 / 2.0 + h_1) / Math.Tan(this.Theta1) + (this.h_0 / 2.0 + h_1) / Math.Tan(this.fTheta2) - h_Chord / 2.0 / Math.Sin(this.Theta1) - h_Brace / 2.0 / Math.Sin(this.fTheta2);
            if (g >= 0.0)
                this.fginner = g;
            else
            {
                // Negative g is an overlap, expressed as a share of the brace footprint D/sin θ.
                // For example, g = -20 with a footprint of 141.42 gives 0.141.
                double num = -g;
                double num2 = h_Brace / Math.Sin(this.fTheta2);
                this.ff_s = num / num2;
            }
            // Only the KGirder configuration fills in the resistances; DoDataCheck stops any other.
            if (this.fMemberConfig == CCalc_Joint.EMemberConfig.KGirder)
            {
                // Mean diameter ratio. Example: (100 + 100) / 2 / 200 = 0.5. fgamma_0 = d_0 / (2
                // t_0) gives 200 / 2 / 10 = 10.
                this.fbeta_G = (this.Chord_D + this.Brace_D) / 2.0 / this.d_0;
                this.fgamma_0 = this.d_0 / 2.0 / this.t_0;
                // k_p depends on this load case's chord utilisation, so it can change per load
                // case, while g and the geometry terms do not.
                this.fk_p = Tables_7_2_to_7_5.k_p(this.GetChordUtilisation(aLc));
                this.fk_g = Table_7_2.k_g(this.fgamma_0, g, this.t_0);
                // The Max value uses Theta1 alone; the Min value below uses both brace angles.
                this.N_CCF_Ed_Max = Table_7_2.N_CFF_KN1(this.fk_g, this.fk_p, this.f_y_0, this.t_0, this.d_0, this.Theta1, this.Chord_D, this.gamma_M5);
                this.N_CCF_Ed_Min = Table_7_2.N_CFF_KN2(this.fk_g, this.fk_p, this.f_y_0, this.t_0, this.d_0, this.Theta1, this.fTheta2, this.Chord_D, this.gamma_M5);
                // Punching shear is checked only for a gap joint whose diameter fits inside the
                // chord wall (D <= d_0 - 2 t_0). Otherwise both N_PS values keep their earlier
                // content.
                if (!double.IsNaN(this.fginner) && this.Chord_D <= this.d_0 - 2.0 * this.t_0)
                {
                    this.N_PS_Ed_Max = Table_7_2.N_PS(this.f_y_0, this.t_0, this.Theta1, this.Chord_D, this.gamma_M5);
                    this.N_PS_Ed_Min = Table_7_2.N_PS(this.f_y_0, this.t_0, this.fTheta2, this.BraceCHS.D, this.gamma_M5);
                }
                // Resistance and capacity take the same minimum and are scaled alike below, so
                // both pairs stay equal.
                this.chordFaceResistances.Add(aLc, CMathHelper.MinValue(new double[] { this.N_CCF_Ed_Max, this.N_PS_Ed_Max }));
                this.chordFaceCapacities.Add(aLc, CMathHelper.MinValue(new double[] { this.N_CCF_Ed_Max, this.N_PS_Ed_Max }));
                this.punchingResistances.Add(aLc, CMathHelper.MinValue(new double[] { this.N_CCF_Ed_Min, this.N_PS_Ed_Min }));
                this.punchingCapacities.Add(aLc, CMathHelper.MinValue(new double[] { this.N_CCF_Ed_Min, this.N_PS_Ed_Min }));
            }
            // The reduction is applied once per load case, after the minimum has been stored.
            this.chordFaceResistances[aLc] *= this.ReductionFactorDueToYieldStressAboveS355;
            this.punchingResistances[aLc] *= this.ReductionFactorDueToYieldStressAboveS355;
            this.chordFaceCapacities[aLc] *= this.ReductionFactorDueToYieldStressAboveS355;
            this.punchingCapacities[aLc] *= this.ReductionFactorDueToYieldStressAboveS355;
            // Each value is added in kN together with the shared log and message list.
            CCalcRess results = new CCalcRess(this.fLog, this.fMessages);
            results.AddResult(new CDoubleRes(ResourceLoader.arr(44076), ResourceLoader.arr(44087), this.fMin_gamma_ovlp, CUnts.GetUnit(EUnit.Force_kN), "", "", ""));
            results.AddResult(new CDoubleRes(ResourceLoader.arr(44120), ResourceLoader.arr(44139), this.N_CCF_Ed_Max, CUnts.GetUnit(EUnit.Force_kN), "", "", ""));
            results.AddResult(new CDoubleRes(ResourceLoader.arr(44180), ResourceLoader.arr(44199), this.fN1_Ed_Max, CUnts.GetUnit(EUnit.Force_kN), "", "", ""));
            results.AddResult(new CDoubleRes(ResourceLoader.arr(44240), ResourceLoader.arr(44259), this.N_PS_Ed_Max, CUnts.GetUnit(EUnit.Force_kN), "", "", ""));
            results.AddResult(new CDoubleRes(ResourceLoader.arr(44300), ResourceLoader.arr(44317), this.fN2_Ed_Max, CUnts.GetUnit(EUnit.Force_kN), "", "", ""));
            results.AddResult(new CDoubleRes(ResourceLoader.arr(45031), ResourceLoader.arr(45050), this.fN3_Ed_Max, CUnts.GetUnit(EUnit.Force_kN), "", "", ""));
            results.AddResult(new CDoubleRes(ResourceLoader.arr(45091), ResourceLoader.arr(45110), this.N_CCF_Ed_Min, CUnts.GetUnit(EUnit.Force_kN), "", "", ""));
            results.AddResult(new CDoubleRes(ResourceLoader.arr(45151), ResourceLoader.arr(45170), this.fN1_Ed_Min, CUnts.GetUnit(EUnit.Force_kN), "", "", ""));
            results.AddResult(new CDoubleRes(ResourceLoader.arr(45211), ResourceLoader.arr(45230), this.N_PS_Ed_Min, CUnts.GetUnit(EUnit.Force_kN), "", "", ""));
            results.AddResult(new CDoubleRes(ResourceLoader.arr(45271), ResourceLoader.arr(45288), this.fN2_Ed_Min, CUnts.GetUnit(EUnit.Force_kN), "", "", ""));
            results.AddResult(new CDoubleRes(ResourceLoader.arr(45327), ResourceLoader.arr(45346), this.fN3_Ed_Min, CUnts.GetUnit(EUnit.Force_kN), "", "", ""));
            results.AddResult(new CDoubleRes(ResourceLoader.arr(44356), ResourceLoader.arr(44371), this.chordFaceResistances[aLc], CUnts.GetUnit(EUnit.Force_kN), "", "", ""));
            results.AddResult(new CDoubleRes(ResourceLoader.arr(44408), ResourceLoader.arr(44423), this.chordFaceCapacities[aLc], CUnts.GetUnit(EUnit.Force_kN), "", "", ""));
            results.AddResult(new CDoubleRes(ResourceLoader.arr(45387), ResourceLoader.arr(45402), this.punchingResistances[aLc], CUnts.GetUnit(EUnit.Force_kN), "", "", ""));
            results.AddResult(new CDoubleRes(ResourceLoader.arr(45439), ResourceLoader.arr(45454), this.punchingCapacities[aLc], CUnts.GetUnit(EUnit.Force_kN), "", "", ""));
            // The clause 7.1 (5) note appears only when the base class reports that the above-S355
            // reduction applies.
            if (this.ReductionDueToYieldStressAboveS355Required)
            {
                results.AddResult(new CTextRes("7.1 (5)", "", CLngGui.TranslateString("CHS / rectangular (RHS) hot formed to EN 10210 / EN 10219 with nominal yield stress > 355 N/mm² :"), "", ResourceLoader.arr(44673), ""));
            }
            // The block for this load case is what the EUtilisations and cost output of the base
            // class can draw on.
            this.MainResults.Add(aLc, results);
        }

        protected override void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection)
        {
            // The tab stops set here hold for every output section written below.
            aOutput.SetTabs(OutputHelper.Tabs_100_115_120);
            // The cost chapter adds a configuration heading, the first section and its bitmap
            // after the base output.
            if (aOutputSection == EOutputSection.EChapterForCost)
            {
                base.DoOutput(aOutput, aOutputSection);
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.NA, "Joint Configuration"));
                // The figure bitmap is written as SetBraces was given it.
                this.fsect031.Output(aOutput);
                aOutput.AddGraphic(this.CreatedXfigure3_Bitmap, "");
            }
            else
            {
                if (aOutputSection == EOutputSection.EUtilisations)
                {
                    base.DoOutput(aOutput, aOutputSection);
                }
                else if (aOutputSection == EOutputSection.EInputData)
                {
                    base.DoOutput(aOutput, aOutputSection);
                    aOutput.AddHeading(CLng.TranslateString(CLng.EDest.NA, "Calculation Assumptions"));
                    // Reads the first key of Lcs, so DoCalculate must already have filled that
                    // load case; otherwise the dictionary lookup throws KeyNotFoundException.
                    aOutput.AddText(CDoubleRes.ToOutputStr("N<sub>CFF,Ed (Max)</sub>", this.chordFaceResistances[base.Lcs.Keys[0]], CUnts.GetUnit(EUnit.Force_kN), "<b>", "")).SetBold(true);
                    aOutput.AddText(CDoubleRes.ToOutputStr("N<sub>CCF,Ed (Min)</sub>", this.punchingCapacities[base.Lcs.Keys[0]], CUnts.GetUnit(EUnit.Force_kN), "<b>", "")).SetBold(true);
                    base.DoOutput(aOutput, EOutputSection.EInputData);
                }
            }
        }
    }
}
