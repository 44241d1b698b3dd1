/*
 * Holds the shared inputs and checks for Eurocode beam-to-column joint calculations. It is an
 * abstract base over CCalc_Joint that keeps beam, column, slab, stiffener, web-plate and
 * partial-factor values in protected fields for subclasses to fill and use. It overrides the base
 * hooks: DoDataCheck adds an input error, DoAfterCalculation caches per-load-case resistances and
 * warns on overloads, and DoOutput writes the input, loading or check part of the report. Sign
 * tests over the construction-state and final-state load cases feed HasPositiveLoad,
 * HasNegativeLoad and HasAnyLoadCase.
 */
#region Imported types

using System; using System.ComponentModel; using System.Diagnostics; using System.Collections.Generic; using System.Text;
using RALDATIA.Library.Language; using RALDATIA.Library.Messages; using RALDATIA.Library.DataObj; using RALDATIA.Library.Units;
using RALDATIA.Library.Calculation; using RALDATIA.Eurocode; using FW.DocumentOutputLib;
using RALDATIA.Eurocode.Components; using System.Reflection;
using System.Threading; using System.Collections; using System.Windows.Forms; using System.Text.RegularExpressions; using RALDATIA.Library;
using System.Drawing;

#endregion

namespace App.Joints
{
    [RALDATIA.Library.Language.LanguageClassAttribute]
    abstract partial class EurocodeJointBase : RALDATIA.Eurocode.JointCalc.CCalc_Joint
    {
        /// <summary>
        /// Passes name, title and message list to CCalc_Joint unchanged, then sets up the state
        /// that DoOutput relies on.
        /// </summary>
        internal EurocodeJointBase(string aName, string aTitle, RALDATIA.Library.Messages.CMessages aMessages)
            : base(aName, aTitle, aMessages)
        {
            // Both classification dictionaries start empty here and are not reassigned in the code
            // below, so DoOutput can call ContainsKey on them without a null check.
            this.stiffnessClassesByLoad = new System.Collections.Generic.Dictionary<int, RALDATIA.Eurocode.EN1993_1_8.EStiffnessClassification>(
            );
            this.stiffnessClassesAltByLoad = new System.Collections.Generic.Dictionary<int, RALDATIA.Eurocode.EN1993_1_8.EStiffnessClassification
            >();
            // Registers five data sections, each with EAction.File. Their names come from resource
            // strings.
            this.Add_DataSection(ResourceLoader.arr(38146), RALDATIA.Library.Calculation.CCalculation.EAction.File
            );
            this.Add_DataSection(ResourceLoader.arr(38161), RALDATIA.Library.Calculation.CCalculation.EAction.File
            );
            this.Add_DataSection(ResourceLoader.arr(4071), RALDATIA.Library.Calculation.CCalculation.EAction.File);
            this.Add_DataSection(ResourceLoader.arr(38170), RALDATIA.Library.Calculation.CCalculation.EAction.File
            );
            this.Add_DataSection(ResourceLoader.arr(38191), RALDATIA.Library.Calculation.CCalculation.EAction
                .File
                );
        }

        /// <summary>
        /// Distance between the stiffeners at the beam flange centres: beam depth minus one beam
        /// flange thickness, h_b - t_f_b. For example, 300 - 15 gives 285.
        /// </summary>
        protected double d_st
        {
            get
            {
                return this.h_b - this.t_f_b;
            }
        }

        /// <summary>
        /// Always the exact opposite of IsDoubleSided.
        /// </summary>
        protected bool IsSingleSided
        {
            get
            {
                return !this.IsDoubleSided;
            }
        }

        /// <summary>
        /// Subclasses get 5 unless they override it again.
        /// </summary>
        protected override int Loading_Dim
        {
            get
            {
                return 5;
            }
        }

        /// <summary>
        /// Returns true on the first load case marked IsConstructionState whose M_Ed is zero or more.
        /// Zero counts as positive, never as negative.
        /// </summary>
        protected virtual bool AnyConstructionLoadPositive
        {
            get
            {
                foreach (int loadCase in this.Lcs.Keys)
                {
                    if (this.Lcs[loadCase].IsConstructionState)
                    {
                        // Using >= puts a zero moment on the positive side. With
                        // construction-state M_Ed values of -5 and 0, both
                        // AnyConstructionLoadPositive and AnyConstructionLoadNegative return true.
                        if (this.M_Ed(loadCase) >= 0)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Same test as above for load cases flagged IsFinalState, with M_Ed &gt;= 0.
        /// </summary>
        protected virtual bool AnyFinalLoadPositive
        {
            get
            {
                foreach (int loadCase in this.Lcs.Keys)
                {
                    // IsFinalState is tested on its own, not as the opposite of
                    // IsConstructionState, so a case with both flags is scanned by both the
                    // construction and the final properties.
                    if (this.Lcs[loadCase].IsFinalState)
                    {
                        if (this.M_Ed(loadCase) >= 0)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// True if any construction-state load case has M_Ed strictly below zero.
        /// </summary>
        protected virtual bool AnyConstructionLoadNegative
        {
            get
            {
                foreach (int loadCase in this.Lcs.Keys)
                {
                    if (this.Lcs[loadCase].IsConstructionState)
                    {
                        // Strict < keeps zero out of the negative side and mirrors the >= in the
                        // positive tests, so every flagged case counts on exactly one side of
                        // zero.
                        if (this.M_Ed(loadCase) < 0)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// True if any load case flagged IsFinalState has M_Ed strictly below zero.
        /// </summary>
        protected virtual bool AnyFinalLoadNegative
        {
            get
            {
                foreach (int loadCase in this.Lcs.Keys)
                {
                    if (this.Lcs[loadCase].IsFinalState)
                    {
                        if (this.M_Ed(loadCase) < 0)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Load cases that are neither construction state nor flagged IsFinalState
        /// never count here.
        /// </summary>
        protected bool HasPositiveLoad
        {
            get
            {
                // Construction cases are scanned first and short-circuit. Final-state cases are
                // scanned only when no construction case is zero or positive.
                if (this.AnyConstructionLoadPositive)
                {
                    return true;
                }
                return this.AnyFinalLoadPositive;
            }
        }

        /// <summary>
        /// Same short-circuit order as HasPositiveLoad: construction cases first, then final-state
        /// cases, each using the strict &lt; 0 test.
        /// </summary>
        protected bool HasNegativeLoad
        {
            get
            {
                if (this.AnyConstructionLoadNegative)
                {
                    return true;
                }
                return this.AnyFinalLoadNegative;
            }
        }

        /// <summary>
        /// False when Lcs is empty or when no load case has either flag. A case with M_Ed = 0 makes
        /// this true through the positive branch.
        /// </summary>
        protected bool HasAnyLoadCase
        {
            get
            {
                return this.HasPositiveLoad || this.HasNegativeLoad;
            }
        }

        protected override void DoDataCheck()
        {
            // The base check runs before the double-sided moment test below.
            base.DoDataCheck();
            // Walks the load cases by index and reads each key through Lcs.Keys[i]. When several
            // load cases differ, one error is added per case, all with the same text.
            for (int i = 0; i < this.Lcs.Count; i++)
            {
                // The check applies only to double-sided joints in the Moment configuration. All
                // other joints skip it.
                if (this.IsDoubleSided)
                {
                    if (this.JointConfig == RALDATIA.Eurocode.Components.EJointConfig2.Moment)
                    {
                        // Uses exact floating-point inequality, so any difference between M_Ed and
                        // M_Ed_other, however small, raises the error.
                        if (this.M_Ed(this.Lcs.Keys[i]) != this.M_Ed_other(this.Lcs.Keys[i]))
                        {
                            // The error uses Calculation origin and a translated text with no
                            // format arguments, so it does not say which load case differs.
                            this.fMessages.AddMsg(new RALDATIA.Library.Messages.CDataMsg(
                            RALDATIA.Library.Messages.EMsgType.Error, RALDATIA.Library.Messages.EDataMsgOrigin.Calculation, null
                            , null, RALDATIA.Library.Language.CLng.TranslateString(RALDATIA.Library.Language.CLng.EDest.Default,
                            ResourceLoader.arr(37887)), new object[0]));
                        }
                    }
                }
            }
        }

        protected override void DoAfterCalculation()
        {
            // The base work runs first, so the per-load-case results read below come from the
            // finished calculation.
            base.DoAfterCalculation();
            // Each call fetches one named per-load-case result from the base class. The ten
            // dictionaries are replaced on every run, so values from an earlier calculation do not
            // carry over.
            this.V_j_Rd_ByLoad = base.Get_Lcs_Dictionary(ResourceLoader.arr(14911));
            this.V_j_Rd_NegativeByLoad = base.Get_Lcs_Dictionary(ResourceLoader.arr(14969));
            this.M_j_Rd_ConstructionByLoad = base.Get_Lcs_Dictionary(ResourceLoader.arr(2383));
            this.M_j_Rd_FinalByLoad = base.Get_Lcs_Dictionary(ResourceLoader.arr(2124));
            this.M_j_Rd_NegativeConstructionByLoad = base.Get_Lcs_Dictionary(ResourceLoader.arr(2699));
            this.M_j_Rd_NegativeFinalByLoad = base.Get_Lcs_Dictionary(ResourceLoader.arr(2469));
            this.loadCaseValues7 = base.Get_Lcs_Dictionary(ResourceLoader.arr(2206));
            this.loadCaseValues8 = base.Get_Lcs_Dictionary(ResourceLoader.arr(2551));
            this.loadCaseValues9 = base.Get_Lcs_Dictionary(ResourceLoader.arr(2272));
            this.loadCaseValues10 = base.Get_Lcs_Dictionary(ResourceLoader.arr(2617));
            // Each load case is checked for shear and for moment. Absolute values are compared, so
            // sign is ignored on both the demand and the resistance side.
            foreach (int loadCase in this.Lcs.Keys)
            {
                bool isOk = true;
                // Example: V_Ed = -120 and Get_V_j_Rd = 100 gives 120 > 100, so the case is marked
                // as failing.
                if (System.Math.Abs(this.V_Ed(loadCase)) > System.Math.Abs(this.Get_V_j_Rd(loadCase)))
                {
                    isOk = false;
                }
                // Only a strict excess fails. |M_Ed| equal to |M_j_Rd| leaves isOk true.
                if (System.Math.Abs(this.M_Ed(loadCase)) > System.Math.Abs(this.Get_M_j_Rd(loadCase)))
                {
                    isOk = false;
                }
                // Gives at most one warning per load case, even when both shear and moment are
                // exceeded.
                if (!isOk)
                {
                    // The warning uses Check origin. The load case name, with the same resource
                    // string on each side, is passed as the only format argument.
                    this.fMessages.AddMsg(new RALDATIA.Library.Messages.CDataMsg(RALDATIA.Library.Messages.EMsgType.Warning,
                    RALDATIA.Library.Messages.EDataMsgOrigin.Check, null, null, ResourceLoader.arr(37727), new object[]
                    {ResourceLoader.arr(38233) + this.Lcs[loadCase].Name + ResourceLoader.arr(38233)}));
                }
            }
        }

        protected override void DoOutput(FW.DocumentOutputLib.IDocumentOutput aOutput, RALDATIA.Eurocode.Components.EOutputSection
        aOutputAction)
        {
            // Only Input, Loading and Check write anything. Any other EOutputSection value leaves
            // the output unchanged.
            if (aOutputAction == RALDATIA.Eurocode.Components.EOutputSection.Input)
            {
                // The column block comes first: heading, section data, then the column graphic
                // with an empty caption.
                aOutput.AddHeading(RALDATIA.Library.Language.CLng.TranslateString(RALDATIA.Library.Language.CLng
                .EDest.Default, ResourceLoader.arr(38236)));
                this.ColumnSection.Output(aOutput);
                aOutput.AddGraphic(this.ColumnGraphic, "");
                // Web plates and stiffeners are written only in the End configuration, and only
                // when the column has them.
                if (this.JointConfig == RALDATIA.Eurocode.Components.EJointConfig2.End)
                {
                    // The web-plate heading and thickness are written only if at least one side
                    // has a plate. Both flags false skips the whole web-plate block.
                    if (this.IsLeftWebPlate || this.IsRightWebPlate)
                    {
                        // The plate thickness line is written once, whether there are plates on
                        // one side or on both.
                        aOutput.AddHeading(RALDATIA.Library.Language.CLng.TranslateString(
                        RALDATIA.Library.Language.CLng.EDest.Default, ResourceLoader.arr(38309)));
                        aOutput.AddText(RALDATIA.Library.Calculation.CDoubleRes.ToOutputStr(ResourceLoader.arr(38354), this.t_wp, RALDATIA.Library.Units.CUnts.GetUnit(
                        RALDATIA.Library.Units.EUnit.Angle), ResourceLoader.arr(38383), ""));
                        // Uses one combined text when there are web plates on both sides. If
                        // there is only one, the other text is used.
                        if (this.IsLeftWebPlate && this.IsRightWebPlate)
                        {
                            aOutput.AddText(RALDATIA.Library.Language.CLng.TranslateString(
                            RALDATIA.Library.Language.CLng.EDest.Default, ResourceLoader.arr(38444)));
                        }
                        else
                        {
                            aOutput.AddText(RALDATIA.Library.Language.CLng.TranslateString(
                            RALDATIA.Library.Language.CLng.EDest.Default, ResourceLoader.arr(38503)));
                        }
                    }
                    // Each of the three stiffener flags prints one status line, followed by the
                    // stiffener's dimensions, welds and strengths.
                    if (this.IsBottomStiff || this.IsTopStiff || this.IsDiagStiff)
                    {
                        // Writes the stiffener heading once, then one line per flag.
                        aOutput.AddHeading(RALDATIA.Library.Language.CLng.TranslateString(
                        RALDATIA.Library.Language.CLng.EDest.Default, ResourceLoader.arr(38562)));
                        // Each status line picks one of two translated texts by its flag. The same
                        // pair of resource keys also fills the load-case state column in the check
                        // tables.
                        aOutput.AddText(RALDATIA.Library.Calculation.CTextRes.ToOutputStr("", this.IsTopStiff ? RALDATIA.Library.Language.CLng.TranslateString(RALDATIA.Library.Language
                        .CLng.EDest.Default, ResourceLoader.arr(36879)) : RALDATIA.Library.Language.CLng.TranslateString(RALDATIA.Library.Language.
                        CLng.EDest.Default, ResourceLoader.arr(36909)), ResourceLoader.arr(38609), ""));
                        aOutput.AddText(RALDATIA.Library.Calculation.CTextRes.ToOutputStr("", this.IsBottomStiff ? RALDATIA.Library.Language.CLng.TranslateString
                        (RALDATIA.Library.Language.CLng.EDest.Default, ResourceLoader.arr(36879)) : RALDATIA.Library.Language.CLng.TranslateString(
                        RALDATIA.Library.Language.CLng.EDest.Default, ResourceLoader.arr(36909)), ResourceLoader.arr(38660), ""));
                        aOutput.AddText(RALDATIA.Library.Calculation.CTextRes.ToOutputStr("", this.IsDiagStiff ? RALDATIA.Library.Language.CLng.TranslateString
                        (RALDATIA.Library.Language.CLng.EDest.Default, ResourceLoader.arr(36879)) : RALDATIA.Library.Language.CLng.TranslateString(
                        RALDATIA.Library.Language.CLng.EDest.Default, ResourceLoader.arr(36909)), ResourceLoader.arr(38717), ""));
                        // Thickness, width, both weld sizes and both strengths are written
                        // whenever any stiffener flag is set, whichever flags are true. e_st is
                        // not written here.
                        aOutput.AddText(RALDATIA.Library.Calculation.CDoubleRes.ToOutputStr(ResourceLoader.arr(38778), this.t_st
                        , RALDATIA.Library.Units.CUnts.GetUnit(RALDATIA.Library.Units.EUnit.Angle), ResourceLoader.arr(38805), ""));
                        aOutput.AddText(RALDATIA.Library.Calculation.CDoubleRes.ToOutputStr(ResourceLoader.arr(38894), this.b_st
                        , RALDATIA.Library.Units.CUnts.GetUnit(RALDATIA.Library.Units.EUnit.Angle), ResourceLoader.arr(38921), ""));
                        aOutput.AddText(RALDATIA.Library.Calculation.CDoubleRes.ToOutputStr(ResourceLoader.arr(2907), this.a_f_st
                        , RALDATIA.Library.Units.CUnts.GetUnit(RALDATIA.Library.Units.EUnit.Angle), ResourceLoader.arr(39002), ""));
                        aOutput.AddText(RALDATIA.Library.Calculation.CDoubleRes.ToOutputStr(ResourceLoader.arr(2979), this.a_w_st
                        , RALDATIA.Library.Units.CUnts.GetUnit(RALDATIA.Library.Units.EUnit.Angle), ResourceLoader.arr(39067), ""));
                        aOutput.AddText(RALDATIA.Library.Calculation.CDoubleRes.ToOutputStr(ResourceLoader.arr(39126), this.f_y_st
                        , RALDATIA.Library.Units.CUnts.GetUnit(RALDATIA.Library.Units.EUnit.Length), ResourceLoader.arr(39159), ""));
                        aOutput.AddText(RALDATIA.Library.Calculation.CDoubleRes.ToOutputStr(ResourceLoader.arr(39252), this.f_u_st
                        , RALDATIA.Library.Units.CUnts.GetUnit(RALDATIA.Library.Units.EUnit.Length), ResourceLoader.arr(39285), ""));
                    }
                }
                // The beam block follows the column block, and for End joints it also follows the
                // web-plate and stiffener blocks.
                aOutput.AddHeading(RALDATIA.Library.Language.CLng.TranslateString(RALDATIA.Library.Language
                .CLng.EDest.Default, ResourceLoader.arr(39362)));
                this.BeamSection.Output(aOutput);
                aOutput.AddGraphic(this.BeamGraphic, "");
                // A null Notches skips both its heading and its output, so there is no empty
                // heading in the report.
                if (this.Notches != null)
                {
                    aOutput.AddHeading(RALDATIA.Library.Language.CLng.TranslateString(
                    RALDATIA.Library.Language.CLng.EDest.Default, ResourceLoader.arr(39411)));
                    this.Notches.Output(aOutput);
                }
                // The slab block always comes last in the Input section, after the beam and any
                // notches.
                aOutput.AddHeading(RALDATIA.Library.Language.CLng.TranslateString(RALDATIA.Library.Language.CLng.EDest.Default,
                ResourceLoader.arr(15672)));
                this.SlabSection.Output(aOutput);
                aOutput.AddGraphic(this.SlabGraphic, "");
            }
            else
            {
                if (aOutputAction == RALDATIA.Eurocode.Components.EOutputSection.Loading)
                {
                    // The arrays line up by position: index 0 goes with the first label and the
                    // ForceY unit, and index 1 with the second label and the ForceZ unit. The last
                    // argument is the translated title.
                    this.OutputLoading(aOutput, new int[]{0, 1}, new string[]{ResourceLoader.arr(39452), ResourceLoader.arr(39455)
                    }, new RALDATIA.Library.Units.CUnit[]{RALDATIA.Library.Units.CUnts.GetUnit(RALDATIA.Library.Units.EUnit.ForceY), RALDATIA.Library.Units.CUnts.GetUnit
                    (RALDATIA.Library.Units.EUnit.ForceZ)}, RALDATIA.Library.Language.CLng.TranslateString(RALDATIA.Library.Language.CLng.EDest.Default
                    , ResourceLoader.arr(39458)));
                }
                else
                {
                    if (aOutputAction == RALDATIA.Eurocode.Components.EOutputSection.Check)
                    {
                        // Tabs and a group id are set before the first heading of the Check
                        // section. A second group id is set once both tables and any stiffness
                        // block are written.
                        aOutput.SetTabs(RALDATIA.Library.Calculation.OutputHelper.Tabs_100_115_120);
                        aOutput.SetGroupId(ResourceLoader.arr(39499));
                        aOutput.AddHeading(RALDATIA.Library.Language.CLng.TranslateString(RALDATIA.Library.Language.CLng
                        .EDest.Default, ResourceLoader.arr(36547)));
                        // Six columns: load case number, state text, M_Ed, M_j_Rd, the ratio of
                        // the two, and a pass or fail mark.
                        FW.DocumentOutputLib.ITable table = aOutput.AddTable(6, RALDATIA.Library.Language.CLng.TranslateString(RALDATIA.Library.Language
                        .CLng.EDest.Default, ResourceLoader.arr(36611)));
                        table.SetWrapTypes(new FW.DocumentOutputLib.WrapType[]{FW.DocumentOutputLib.WrapType.ThisColumn, FW.DocumentOutputLib
                        .WrapType.ThisColumn, FW.DocumentOutputLib.WrapType.ThisColumn, default(FW.DocumentOutputLib.WrapType)
                        , FW.DocumentOutputLib.WrapType.ThisColumn});
                        // Marks the next row as the single header row.
                        table.HeaderRowCount = 1;
                        table.AddRow(new object[]{ResourceLoader.arr(5187), RALDATIA.Library.Language.CLng.TranslateString(RALDATIA.Library.Language.
                        CLng.EDest.Default, ResourceLoader.arr(34231)) + ResourceLoader.arr(39502), ResourceLoader.arr(39505)
                        , ResourceLoader.arr(3665), RALDATIA.Library.Language.CLng.TranslateString(RALDATIA.Library.Language.CLng.EDest.Default
                        , ResourceLoader.arr(37003)), RALDATIA.Library.Language.CLng.TranslateString(RALDATIA.Library.Language.CLng.EDest.Default
                        , ResourceLoader.arr(36815))});
                        // Adds one row per load case in Lcs.Keys order, with no filtering by
                        // state.
                        foreach (int loadCase in this.Lcs.Keys)
                        {
                            // The moment is read once and reused for the value, ratio and pass
                            // test. Get_M_j_Rd is called again for each of those columns.
                            double force = this.M_Ed(loadCase);
                            // The key plus one is shown, so key 0 appears as 1. Ratio example:
                            // M_Ed = -150 and M_j_Rd = 200 give 150 / 200 = 0.75, and 150 <= 200
                            // gives the check mark. When both are 0, the ratio is set to 0 instead
                            // of dividing, and 0 <= 0 also gives the check mark.
                            table.AddRow(new object[]{loadCase + 1, RALDATIA.Library.Language.CLng.TranslateString(RALDATIA.Library.Language.CLng.EDest.Default
                            , this.Lcs[loadCase].IsConstructionState ? ResourceLoader.arr(36879) : ResourceLoader.arr(36909)), RALDATIA.Library.Units
                            .CUnts.GetFormattedValuePlusUnit(RALDATIA.Library.Units.EUnit.ForceZ, force), RALDATIA.Library.Units.CUnts.GetFormattedValuePlusUnit(
                            RALDATIA.Library.Units.EUnit.ForceZ, this.Get_M_j_Rd(loadCase)), RALDATIA.Library.Units.CUnts.GetFormattedValuePlusUnit(RALDATIA.Library.Units
                            .EUnit.NoUnit, force == 0.0 && this.Get_M_j_Rd(loadCase) == 0.0 ? 0.0 : System.Math.Abs(force) / this.Get_M_j_Rd(loadCase)), System.Math.Abs(force) <= System.Math.Abs(this.Get_M_j_Rd(loadCase)) ? ResourceLoader.arr(39558) + RALDATIA.Eurocode.JointCalc.CCalc_Joint.CheckMark + ResourceLoader.arr(39573) :
                            ResourceLoader.arr(39534) + RALDATIA.Eurocode.JointCalc.CCalc_Joint.BallotX + ResourceLoader.arr(39545)});
                        }
                        // The shear table mirrors the moment table, with V_Ed and Get_V_j_Rd
                        // formatted with the ForceY unit. The table variable is reused, so later
                        // rows go to this new table.
                        table = aOutput.AddTable(6, RALDATIA.Library.Language.CLng.TranslateString(RALDATIA.Library.Language.CLng.EDest.Default, ResourceLoader
                        .arr(36717)));
                        table.SetWrapTypes(new FW.DocumentOutputLib.WrapType[]{FW.DocumentOutputLib.WrapType.ThisColumn, FW.DocumentOutputLib
                        .WrapType.ThisColumn, FW.DocumentOutputLib.WrapType.ThisColumn, default(FW.DocumentOutputLib.WrapType)
                        , FW.DocumentOutputLib.WrapType.ThisColumn});
                        table.HeaderRowCount = 1;
                        table.AddRow(new object[]{ResourceLoader.arr(5187), RALDATIA.Library.Language.CLng.TranslateString(RALDATIA.Library.Language.CLng.EDest
                        .Default, ResourceLoader.arr(34231)), ResourceLoader.arr(39590), ResourceLoader.arr(
                        2794), RALDATIA.Library.Language.CLng.TranslateString(RALDATIA.Library.Language.CLng.EDest.Default, ResourceLoader.arr(37003)
                        ), RALDATIA.Library.Language.CLng.TranslateString(RALDATIA.Library.Language.CLng.EDest.Default, ResourceLoader.arr(36815)
                        )});
                        foreach (int loadCase in this.Lcs.Keys)
                        {
                            // Same zero-over-zero rule as the moment table: V_Ed = 0 with V_j_Rd =
                            // 0 prints a ratio of 0 and a pass mark.
                            double force = this.V_Ed(loadCase);
                            table.AddRow(new object[]{loadCase + 1, RALDATIA.Library.Language.CLng.TranslateString(RALDATIA.Library.Language.CLng.EDest.Default
                            , this.Lcs[loadCase].IsConstructionState ? ResourceLoader.arr(36879) : ResourceLoader.arr(36909)), RALDATIA.Library.Units
                            .CUnts.GetFormattedValuePlusUnit(RALDATIA.Library.Units.EUnit.ForceY, force), RALDATIA.Library.Units.CUnts.GetFormattedValuePlusUnit(
                            RALDATIA.Library.Units.EUnit.ForceY, this.Get_V_j_Rd(loadCase)), RALDATIA.Library.Units.CUnts.GetFormattedValuePlusUnit(RALDATIA.Library.Units
                            .EUnit.NoUnit, force == 0.0 && this.Get_V_j_Rd(loadCase) == 0.0 ? 0.0 : System.Math.Abs(force) / this.Get_V_j_Rd(loadCase)), System.Math.Abs(force) <= System.Math.Abs(this.Get_V_j_Rd(loadCase)) ? ResourceLoader.arr(39558) + RALDATIA.Eurocode.JointCalc.CCalc_Joint.CheckMark + ResourceLoader.arr(39573) :
                            ResourceLoader.arr(39534) + RALDATIA.Eurocode.JointCalc.CCalc_Joint.BallotX + ResourceLoader.arr(39545)});
                        }
                        // The stiffness block needs stiffnessResults and at least one
                        // classification result set. Without them the Check section ends after the
                        // shear table.
                        if (this.stiffnessResults != null)
                        {
                            if (this.stiffnessClassResults != null || this.stiffnessClassAltResults != null)
                            {
                                aOutput.AddHeading(RALDATIA.Library.Language.CLng.TranslateString(RALDATIA.Library.Language
                                .CLng.EDest.Default, ResourceLoader.arr(37079)));
                                // Four named values from stiffnessResults are written as long
                                // strings before ConcreteDepth.
                                aOutput.AddText(this.stiffnessResults.GetResult("", ResourceLoader.arr(15145)).ToLongString(
                                RALDATIA.Library.Language.CLng.EDest.Default));
                                aOutput.AddText(this.stiffnessResults.GetResult("", ResourceLoader.arr(39619)).ToLongString
                                (RALDATIA.Library.Language.CLng.EDest.Default));
                                aOutput.AddText(this.stiffnessResults.GetResult("", ResourceLoader.arr(39634)).ToLongString
                                (RALDATIA.Library.Language.CLng.EDest.Default));
                                aOutput.AddText(this.stiffnessResults.GetResult("", ResourceLoader.arr(39641)).ToLongString
                                (RALDATIA.Library.Language.CLng.EDest.Default));
                                // SetDistanceAfter(4.0) adds space after the ConcreteDepth line,
                                // before the nested classification headings.
                                aOutput.AddText(RALDATIA.Library.Calculation.CDoubleRes.ToOutputStr(ResourceLoader.
                                arr(39654), this.ConcreteDepth, RALDATIA.Library.Units.CUnts.GetUnit(RALDATIA.Library.Units.EUnit.Moment), ResourceLoader.arr(
                                37583), "")).SetDistanceAfter(4.0);
                                // Raises the heading level so the one or two classification
                                // headings sit under the stiffness heading. It must stay paired
                                // with the DecHeadingLevel call after both branches.
                                aOutput.IncHeadingLevel();
                                // The main classification is written when its results exist, even
                                // if the alternative set is null.
                                if (this.stiffnessClassResults != null)
                                {
                                    aOutput.AddHeading(RALDATIA.Library.Language.CLng.TranslateString(RALDATIA.Library.Language
                                    .CLng.EDest.Default, ResourceLoader.arr(35326)));
                                    // The same four result keys are read here and in the
                                    // alternative block, each from its own result set.
                                    aOutput.AddText(this.stiffnessClassResults.GetResult("", ResourceLoader.arr(39683)).ToLongString
                                    (RALDATIA.Library.Language.CLng.EDest.Default));
                                    aOutput.AddText(this.stiffnessClassResults.GetResult("", ResourceLoader.arr(39690)).ToLongString
                                    (RALDATIA.Library.Language.CLng.EDest.Default));
                                    aOutput.AddText(this.stiffnessClassResults.GetResult("", ResourceLoader.arr(39697)).ToLongString
                                    (RALDATIA.Library.Language.CLng.EDest.Default));
                                    aOutput.AddText(this.stiffnessClassResults.GetResult("", ResourceLoader.arr(39714)).ToLongString
                                    (RALDATIA.Library.Language.CLng.EDest.Default));
                                    // The three-column title joins two translated texts with two
                                    // resource strings between and after them.
                                    table = aOutput.AddTable(3, RALDATIA.Library.Language.CLng.TranslateString(RALDATIA.Library.Language.CLng.EDest.Default, ResourceLoader
                                    .arr(37079)) + ResourceLoader.arr(4794) + RALDATIA.Library.Language.CLng.TranslateString(
                                    RALDATIA.Library.Language.CLng.EDest.Default, ResourceLoader.arr(37405)) + ResourceLoader.arr(
                                    2030));
                                    table.HeaderRowCount = 1;
                                    table.AddRow(new object[]{ResourceLoader.arr(5187), RALDATIA.Library.Language.CLng.TranslateString(RALDATIA.Library.Language
                                    .CLng.EDest.Default, ResourceLoader.arr(37299)) + ResourceLoader.arr(39731), RALDATIA.Library.Language
                                    .CLng.TranslateString(RALDATIA.Library.Language.CLng.EDest.Default, ResourceLoader.arr(37509))});
                                    // Walks every load case but adds rows only under the filter
                                    // below, so the table can have a header and no data rows.
                                    foreach (int loadCase in this.Lcs.Keys)
                                    {
                                        // Rows are written only for load cases flagged
                                        // IsFinalState that also have an entry in
                                        // stiffnessClassesByLoad. Other cases are skipped, not
                                        // shown as blank rows.
                                        if (this.Lcs[loadCase].IsFinalState)
                                        {
                                            if (this.stiffnessClassesByLoad.ContainsKey(loadCase))
                                            {
                                                // The enum name is appended to a resource prefix
                                                // before translation, so the translated text is
                                                // looked up per classification value. S_j_ini comes
                                                // from Get_S_j_ini for the same load case.
                                                table.AddRow(new object[]{loadCase + 1, RALDATIA.Library.Units.CUnts.GetFormattedValuePlusUnit(RALDATIA.Library.Units.EUnit.Rotation, this.Get_S_j_ini(loadCase))
                                                , RALDATIA.Library.Language.CLng.TranslateString(RALDATIA.Library.Language.CLng.EDest.Default, ResourceLoader.arr(39768) + this
                                                    .stiffnessClassesByLoad[loadCase].ToString())});
                                            }
                                        }
                                    }
                                }
                                // The alternative classification is written independently of the
                                // main one, under its own heading and table.
                                if (this.stiffnessClassAltResults != null)
                                {
                                    aOutput.AddHeading(RALDATIA.Library.Language.CLng.TranslateString(RALDATIA.Library.Language
                                    .CLng.EDest.Default, ResourceLoader.arr(35454)));
                                    aOutput.AddText(this.stiffnessClassAltResults.GetResult("", ResourceLoader.arr(39683)).ToLongString(RALDATIA.Library.Language.CLng.
                                    EDest.Default));
                                    aOutput.AddText(this.stiffnessClassAltResults.GetResult("", ResourceLoader.arr(39690)).ToLongString
                                    (RALDATIA.Library.Language.CLng.EDest.Default));
                                    aOutput.AddText(this.stiffnessClassAltResults.GetResult("", ResourceLoader.arr(39697)).ToLongString
                                    (RALDATIA.Library.Language.CLng.EDest.Default));
                                    aOutput.AddText(this.stiffnessClassAltResults.GetResult("", ResourceLoader.arr(39714)).ToLongString
                                    (RALDATIA.Library.Language.CLng.EDest.Default));
                                    table = aOutput.AddTable(3, RALDATIA.Library.Language.CLng.TranslateString(RALDATIA.Library.Language.CLng.EDest.Default, ResourceLoader
                                    .arr(37079)) + ResourceLoader.arr(4794) + RALDATIA.Library.Language.CLng.TranslateString(
                                    RALDATIA.Library.Language.CLng.EDest.Default, ResourceLoader.arr(37405)) + ResourceLoader.arr(
                                    2030));
                                    table.HeaderRowCount = 1;
                                    table.AddRow(new object[]{ResourceLoader.arr(5187), RALDATIA.Library.Language.CLng.TranslateString(RALDATIA.Library.Language
                                    .CLng.EDest.Default, ResourceLoader.arr(37299)) + ResourceLoader.arr(39731), RALDATIA.Library.Language
                                    .CLng.TranslateString(RALDATIA.Library.Language.CLng.EDest.Default, ResourceLoader.arr(37509))});
                                    foreach (int loadCase in this.Lcs.Keys)
                                    {
                                        // Same filter as the first classification table, applied
                                        // to stiffnessClassesAltByLoad and the Get_S_j_ini_alt values.
                                        if (this.Lcs[loadCase].IsFinalState)
                                        {
                                            if (this.stiffnessClassesAltByLoad.ContainsKey(loadCase))
                                            {
                                                // Uses Get_S_j_ini_alt and
                                                // stiffnessClassesAltByLoad, so the two tables can
                                                // show different stiffness values and classes for
                                                // the same load case.
                                                table.AddRow(new object[]{loadCase + 1, RALDATIA.Library.Units.CUnts.GetFormattedValuePlusUnit(RALDATIA.Library.Units.EUnit.Rotation, this.Get_S_j_ini_alt(loadCase))
                                                , RALDATIA.Library.Language.CLng.TranslateString(RALDATIA.Library.Language.CLng.EDest.Default, ResourceLoader.arr(39768) + this
                                                    .stiffnessClassesAltByLoad[loadCase].ToString())});
                                            }
                                        }
                                    }
                                }
                                // Returns the heading level to what it was before IncHeadingLevel,
                                // so the headings that follow are not nested.
                                aOutput.DecHeadingLevel();
                            }
                        }
                        // Set only at the end of the Check branch, after the optional stiffness
                        // block, so it runs whether or not that block was written.
                        aOutput.SetGroupId(ResourceLoader.arr(39841));
                    }
                }
            }
        }

        /// <summary>
        /// DoOutput's Input branch writes the beam section and graphic. Notches may be null, and
        /// then its heading is skipped.
        /// </summary>
        protected RALDATIA.Eurocode.EN1993_App.CIH_Section BeamSection;
        protected System.Drawing.Bitmap BeamGraphic;
        protected RALDATIA.Eurocode.EN1993_App.CNotches Notches;
        protected double BeamFlangeWidth;
        protected double f_y_f_b;
        protected double f_u_f_b;
        protected double f_y_w_b;
        protected double f_u_w_b;
        /// <summary>
        /// Of this beam group, only h_b and t_f_b are read in the code here, by d_st.
        /// </summary>
        protected double b_b;
        protected double h_b;
        protected double t_f_b;
        protected double t_w_b;
        protected double r_b;
        protected double d_b;
        protected double WeldThroatSize;
        protected double A_v_b;
        protected double PlateThickness;
        /// <summary>
        /// DoOutput writes ConcreteDepth in the stiffness block of the Check section.
        /// </summary>
        protected double ConcreteDepth;
        protected double SlabReinforcementArea;
        protected double SlabEffectiveWidth;
        /// <summary>
        /// The slab section and graphic are the last items written in the Input section.
        /// </summary>
        protected RALDATIA.Eurocode.EN1994_App.CSlab_Section SlabSection;
        protected System.Drawing.Bitmap SlabGraphic;
        protected double SlabDepth;
        protected double SlabHaunchHeight;
        protected double a_cs;
        protected double ShearStudHeight;
        /// <summary>
        /// The column section and graphic are the first items written in the Input section.
        /// </summary>
        protected RALDATIA.Eurocode.EN1993_App.CIH_Section ColumnSection;
        protected System.Drawing.Bitmap ColumnGraphic;
        protected RALDATIA.Eurocode.Components.EConnFace ConnectionFace;
        protected bool IsTopOfColumn;
        protected double ColExt;
        protected double f_y_f_c;
        protected double f_u_f_c;
        protected double f_y_w_c;
        protected double f_u_w_c;
        protected double DesignMoment;
        protected double b_c;
        protected double t_f_c;
        protected double t_w_c;
        protected double r_c;
        protected double StiffenerLength;
        protected double WebPanelShear;
        protected double WebBucklingResistance;
        protected double FlangeBucklingResistance;
        protected bool IsEncased;
        protected double f_ck_c;
        protected double E_cm_c;
        /// <summary>
        /// In the End configuration, any one of these three flags being true brings out the whole
        /// stiffener block in the Input section.
        /// </summary>
        protected bool IsBottomStiff;
        protected bool IsTopStiff;
        protected bool IsDiagStiff;
        /// <summary>
        /// t_st, b_st, a_w_st, a_f_st, f_y_st and f_u_st are written in the stiffener block. e_st
        /// is not read by the code here.
        /// </summary>
        protected double t_st;
        protected double b_st;
        protected double a_w_st;
        protected double a_f_st;
        protected double e_st;
        protected double f_y_st;
        protected double f_u_st;
        /// <summary>
        /// Either flag being true writes the web-plate block for End joints. Both true chooses the
        /// combined text.
        /// </summary>
        protected bool IsLeftWebPlate;
        protected bool IsRightWebPlate;
        protected double t_wp;
        protected double BendingFactor;
        protected double a_w_wp;
        protected RALDATIA.Eurocode.EN1993_1_8.EWebPlateStyle WebPlateStyle;
        /// <summary>
        /// Drives IsSingleSided and, with JointConfig set to Moment, the equal-moment error in
        /// DoDataCheck.
        /// </summary>
        protected bool IsDoubleSided;
        /// <summary>
        /// Moment turns on the equal-moment check in DoDataCheck. End turns on the web-plate and
        /// stiffener output.
        /// </summary>
        protected RALDATIA.Eurocode.Components.EJointConfig2 JointConfig;
        protected double EndPlateThickness;
        protected bool IsHaunched;
        protected bool IsSlabComposite;
        /// <summary>
        /// The partial safety factors are not read by the methods here.
        /// </summary>
        protected double fGamma_M0;
        protected double fGamma_M1;
        protected double fGamma_M2;
        protected double fGamma_c;
        protected double fGamma_s;
        /// <summary>
        /// These ten dictionaries are private to the class and are refilled from Get_Lcs_Dictionary
        /// at the start of every DoAfterCalculation. Each is replaced, not merged.
        /// </summary>
        System.Collections.Generic.Dictionary<int, double> V_j_Rd_ByLoad;
        System.Collections.Generic.Dictionary<int, double> V_j_Rd_NegativeByLoad;
        System.Collections.Generic.Dictionary<int, double> M_j_Rd_ConstructionByLoad;
        System.Collections.Generic.Dictionary<int, double> M_j_Rd_FinalByLoad;
        System.Collections.Generic.Dictionary<int, double> M_j_Rd_NegativeConstructionByLoad;
        System.Collections.Generic.Dictionary<int, double> M_j_Rd_NegativeFinalByLoad;
        System.Collections.Generic.Dictionary<int, double> loadCaseValues7;
        System.Collections.Generic.Dictionary<int, double> loadCaseValues8;
        System.Collections.Generic.Dictionary<int, double> loadCaseValues9;
        System.Collections.Generic.Dictionary<int, double> loadCaseValues10;
        /// <summary>
        /// Created empty in the constructor and not reassigned below. DoOutput prints an entry only
        /// when its key is a final-state load case.
        /// </summary>
        protected System.Collections.Generic.Dictionary<int, RALDATIA.Eurocode.EN1993_1_8.EStiffnessClassification
        > stiffnessClassesByLoad;
        protected System.Collections.Generic.Dictionary<int, RALDATIA.Eurocode.EN1993_1_8.EStiffnessClassification
        > stiffnessClassesAltByLoad;
        /// <summary>
        /// A null stiffnessResults hides the whole stiffness block. Each classification set, when
        /// not null, adds its own heading and table.
        /// </summary>
        RALDATIA.Library.Calculation.CCalcRess stiffnessResults;
        RALDATIA.Library.Calculation.CCalcRess stiffnessClassResults;
        RALDATIA.Library.Calculation.CCalcRess stiffnessClassAltResults;
    }
}
