using System;
using System.Collections.Generic;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Language;
using FW.DocumentOutputLib;
using RALDATIA.Library.Units;
using System.Drawing;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Eurocode.Components;
using static RALDATIA.Eurocode.EN1993_App;

namespace App.JointChecks {

/// <summary>
/// Produces the printed report for the lattice girder joint check. Input and result values come
/// from the base calculation and the fields below. The report is split into Data, Loading and
/// Results sections, and each is written by DoOutput.
/// </summary>
partial class LatticeGirderJointCalc : CCalc_LatticeGirderJoint {

        #region Outputs

        CSteelSection ChordSection;
        Bitmap ChordDiagram;

        CSteelSection BraceSection;
        Bitmap BraceDiagram;

        double Eccentricity;
        double BraceAngle;

        double JointResistance;
        double Gap;

        double JointValue03;

        double JointValue06;
        double BendingStress;
        double JointValue08;
        double JointValue09;

        double JointValue10;
        double JointValue11;
        double JointValue12;
        double JointValue13;
        double JointValue14;
        double JointValue15;
        double JointValue16;
        double BoltShearCapacity;
        double BoltBearingCapacity;
        double GussetThickness;
        double GussetWidth;
        double JointValue22;
        double JointValue23;
        double JointValue24;
        double JointValue25;
        double JointValue26;
        double JointValue27;
        double JointValue28;
        double BraceShearCheck;
        double BraceBendingCheck;
        double BraceAxialCheck;
        double BraceCombinedCheck;
        double BraceStabilityCheck;
        double ChordShearCheck;
        double ChordBendingCheck;
        double ChordWeldCheck;
        double ChordFlangeCheck;
        double ChordWebCheck;
        double ChordStabilityCheck;
        #endregion // Outputs

        #region Output

        /// <summary>
        /// Called once per output section. Any section not handled in the switch writes nothing
        /// from this class, not even the base output.
        /// </summary>
        protected override void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection)
        {
          // The tab stops are set before the switch, so every section uses the same column layout.
          // The result rows depend on these columns for alignment.
          aOutput.SetTabs(OutputHelper.Tabs_100_115_120);

          switch (aOutputSection)
          {
            #region Data

            case EOutputSection.Data:
              // The base data comes first so that its rows sit above the member and secondary part
              // listings.
              base.DoOutput(aOutput, aOutputSection);

              // JointResistance doubles as a mode flag throughout this method. NaN means the
              // initial state with no secondary part, and any other value means a secondary part
              // exists. The same test picks the heading text here, further down in the Data
              // section, and in both results blocks. Any change to how NaN is assigned alters
              // every one of these branches together.
              if (Double.IsNaN(JointResistance))
              {
                // Initial:  No secondary Part:
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(143271)));   // Member
              }
              else
              {
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(143427)));   // Member
              }

              aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150586), Theta1, CUnts.GetUnit(EUnit.TensileStressOrAngle), StringResources.cs(135162), ""));

              ChordSection.Output(aOutput);

              aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(29547), a_w, CUnts.GetUnit(EUnit.ThicknessOfSmallParts), StringResources.cs(91766), ""));

              aOutput.AddGraphic(ChordDiagram);

              if (Double.IsNaN(JointResistance))
              {
                // Initial:  No secondary Part:
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(143349)));   // Secondary Part
              }
              else
              {
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(143551)));   // Secondary Part
              }


              aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150631), BraceAngle, CUnts.GetUnit(EUnit.TensileStressOrAngle), StringResources.cs(135162), ""));

              BraceSection.Output(aOutput);

              aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(29547), a_w2, CUnts.GetUnit(EUnit.ThicknessOfSmallParts), StringResources.cs(91766), ""));

              aOutput.AddGraphic(BraceDiagram);

              aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(144015))); // Intersection

              aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150676), Eccentricity, CUnts.GetUnit(EUnit.ThicknessOfSmallParts), StringResources.cs(144015), ""));

              // Gap shows only when it is strictly positive. Zero, negative and NaN all
              // fall through to the resistance row, because NaN > 0 is false. Exactly one of the
              // two rows is ever printed.
              if (Gap > 0)
              {
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(146718), Gap, CUnts.GetUnit(EUnit.ThicknessOfSmallParts), StringResources.cs(150679), ""));
              }
              else
              {
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(146791), JointResistance, CUnts.GetUnit(EUnit.Componentwise), StringResources.cs(150720), ""));
              }

              break;

            #endregion // Data

            #region Loading

            case EOutputSection.Loading:
              // This class adds nothing to the loading section; the base class writes all of it.
              base.DoOutput(aOutput, aOutputSection);

              break;

            #endregion // Loading

            #region Results

            case EOutputSection.Results:

              // The group id is set before the first results heading so that everything written
              // below belongs to that group.
              aOutput.SetGroupId(StringResources.cs(30796));
              aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(135731)));     // Control
              // This raise is undone by the DecHeadingLevel before the normal stresses heading.
              // The geometry and welding headings therefore sit one level below the control
              // heading.
              aOutput.IncHeadingLevel();

              aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(133555)));     // Geometry

              // A NaN value marks a result that does not apply to this joint. Its row is left out
              // rather than printed as NaN. Every guarded result row below follows the same rule.
              if (!Double.IsNaN(beta))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(40435), beta, CUnts.GetUnit(EUnit.Componentwise), StringResources.cs(135849), ""));
              if (!Double.IsNaN(JointValue15))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150769), JointValue15, CUnts.GetUnit(EUnit.Componentwise), StringResources.cs(135997), ""));
              if (!Double.IsNaN(JointValue16))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150814), JointValue16, CUnts.GetUnit(EUnit.Componentwise), StringResources.cs(136093), ""));
              if (!Double.IsNaN(gamma_p))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150835), gamma_p, CUnts.GetUnit(EUnit.Componentwise), StringResources.cs(136225), ""));

              aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(133635)));     // Weldings

              if (!Double.IsNaN(JointValue13))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150880), JointValue13, CUnts.GetUnit(EUnit.Componentwise), StringResources.cs(136501), ""));
              if (!Double.IsNaN(JointValue14))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150907), JointValue14, CUnts.GetUnit(EUnit.Componentwise), StringResources.cs(136524), ""));
              if (!Double.IsNaN(JointValue22))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150934), JointValue22, CUnts.GetUnit(EUnit.Componentwise), StringResources.cs(136547), ""));
              if (!Double.IsNaN(JointValue12))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150955), JointValue12, CUnts.GetUnit(EUnit.Componentwise), StringResources.cs(136568), ""));
              if (!Double.IsNaN(JointValue06))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150982), JointValue06, CUnts.GetUnit(EUnit.ThicknessOfSmallParts), StringResources.cs(136963), ""));
              if (!Double.IsNaN(BendingStress))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(151017), BendingStress, CUnts.GetUnit(EUnit.ThicknessOfSmallParts), StringResources.cs(136963), ""));
              if (!Double.IsNaN(JointValue08))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(151052), JointValue08, CUnts.GetUnit(EUnit.ThicknessOfSmallParts), StringResources.cs(137099), ""));
              if (!Double.IsNaN(JointValue09))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(151087), JointValue09, CUnts.GetUnit(EUnit.ThicknessOfSmallParts), StringResources.cs(137099), ""));
              if (!Double.IsNaN(JointValue03))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(151122), JointValue03, CUnts.GetUnit(EUnit.Degree), StringResources.cs(137193), ""));
              if (!Double.IsNaN(BoltShearCapacity))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(151151), BoltShearCapacity, CUnts.GetUnit(EUnit.ThicknessOfSmallParts), StringResources.cs(137522), ""));
              if (!Double.IsNaN(BoltBearingCapacity))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(151186), BoltBearingCapacity, CUnts.GetUnit(EUnit.ThicknessOfSmallParts), StringResources.cs(137522), ""));
              if (!Double.IsNaN(JointValue10))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(151221), JointValue10, CUnts.GetUnit(EUnit.ThicknessOfSmallParts), StringResources.cs(137288), ""));
              if (!Double.IsNaN(JointValue11))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(151258), JointValue11, CUnts.GetUnit(EUnit.ThicknessOfSmallParts), StringResources.cs(137288), ""));
              if (!Double.IsNaN(GussetThickness))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(151295), GussetThickness, CUnts.GetUnit(EUnit.ThicknessOfSmallParts), StringResources.cs(137418), ""));
              if (!Double.IsNaN(GussetWidth))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(151326), GussetWidth, CUnts.GetUnit(EUnit.ThicknessOfSmallParts), StringResources.cs(137418), ""));

              aOutput.DecHeadingLevel();
              aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(107245)));     // Normal Stresses

              // Each IncHeadingLevel in the results section has a matching DecHeadingLevel on
              // every branch. Adding a branch without its decrement would shift all later
              // headings, including those written by the base class at the end.
              int level = aOutput.IncHeadingLevel();
              // Initial mode lists both the member and the secondary part stress checks. The mode
              // with a secondary part lists only the member checks and fewer maxima.
              if (Double.IsNaN(JointResistance))
              {
                // Initial:  No secondary Part:
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(143210)));   // Axial forces

                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(151357), JointValue23, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137676), ""));

                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(143271)));     // Member

                if (!Double.IsNaN(JointValue24))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149104), JointValue24, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137616), ""));
                if (!Double.IsNaN(JointValue25))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149164), JointValue25, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137676), ""));
                if (!Double.IsNaN(JointValue26))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149282), JointValue26, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137738), ""));
                if (!Double.IsNaN(JointValue27))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149224), JointValue27, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137786), ""));
                if (!Double.IsNaN(JointValue28))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149340), JointValue28, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137854), ""));

                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(143349)));     // Secondary Part

                if (!Double.IsNaN(BraceShearCheck))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149400), BraceShearCheck, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137616), ""));
                if (!Double.IsNaN(BraceBendingCheck))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149460), BraceBendingCheck, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137676), ""));
                if (!Double.IsNaN(BraceAxialCheck))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149578), BraceAxialCheck, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137738), ""));
                if (!Double.IsNaN(BraceCombinedCheck))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149520), BraceCombinedCheck, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137786), ""));
                if (!Double.IsNaN(BraceStabilityCheck))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149636), BraceStabilityCheck, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137854), ""));

                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(138154)));     // Maximum

                // When the yield stress reduction applies, an orange note is printed above the
                // maximum values so that the reader sees it next to them.
                if (ReductionDueToYieldStressAboveS355Required)
                  aOutput.AddText(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(138767))).SetColor(Color.Orange);

                // The maxima are always taken for the first key of LoadCaseSet. This dictionary is
                // the only one tested with ContainsKey. The dictionaries read below are indexed
                // directly, so each must hold that key, or the indexer throws
                // KeyNotFoundException. LoadCaseSet must also have at least one key.
                if (ResultsByCase01.ContainsKey(LoadCaseSet.Keys[0]))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(143158), ResultsByCase01[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(52236), ""));

                // These rows are bold so that the governing maximum stands out from the individual
                // check rows above it.
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(132399), AxialForceByCase[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(52236), "")).SetBold(true);
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(132451), ResultsByCase03[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(52236), "")).SetBold(true);
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149677), MomentByCase[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(52236), "")).SetBold(true);
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149714), ResultsByCase05[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(52236), "")).SetBold(true);
              }
              else
              {
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(143427)));     // Member

                if (!Double.IsNaN(JointValue24))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149104), JointValue24, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137616), ""));
                if (!Double.IsNaN(JointValue25))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149164), JointValue25, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137676), ""));
                if (!Double.IsNaN(JointValue26))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149282), JointValue26, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137738), ""));
                if (!Double.IsNaN(JointValue27))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149224), JointValue27, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137786), ""));
                if (!Double.IsNaN(JointValue28))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149340), JointValue28, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137854), ""));

                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(138154)));     // Maximum

                if (ReductionDueToYieldStressAboveS355Required)
                  aOutput.AddText(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(138767))).SetColor(Color.Orange);

                // With a secondary part present, only the first two maxima are shown. The moment
                // values and the ResultsByCase05 values are not printed in this mode.
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(132399), AxialForceByCase[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(52236), "")).SetBold(true);
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(132451), ResultsByCase03[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(52236), "")).SetBold(true);
              }
              // This closes the level opened for the normal stresses block. The bending block
              // below then starts at the same level as that block.
              aOutput.DecHeadingLevel();

              // The bending section is written only if at least one of the four bending maxima for
              // the first load case is a number. If all four are NaN, there is no bending to
              // report and the whole section is skipped. All four dictionaries are still indexed
              // for the test, so each must contain the key even in that case.
              if (!Double.IsNaN(InPlateForceByCase[LoadCaseSet.Keys[0]]) || !Double.IsNaN(InPlaneMomentByCase[LoadCaseSet.Keys[0]]) || !Double.IsNaN(OutOfPlaneForceByCase[LoadCaseSet.Keys[0]]) || !Double.IsNaN(OutOfPlaneMomentByCase[LoadCaseSet.Keys[0]]))
              {
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(135777))); // Normal stresses (bending)

                // This raise is undone when the level is reassigned from DecHeadingLevel at the
                // end of the bending block. Member and secondary part headings sit one level below
                // the bending heading.
                aOutput.IncHeadingLevel();
                if (Double.IsNaN(JointResistance))
                {
                  // Initial:  No secondary Part:
                  aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(143271)));   // Member

                  // The in-plane and perpendicular headings nest one level deeper. This pair
                  // closes before the secondary part heading, so both parts appear as siblings.
                  aOutput.IncHeadingLevel();
                  aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(138200)));     // In plane

                  if (!Double.IsNaN(ChordShearCheck))
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149778), ChordShearCheck, CUnts.GetUnit(EUnit.Stress), StringResources.cs(137786), ""));

                  aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(138278)));     // Perpendicular to plane

                  if (!Double.IsNaN(ChordFlangeCheck))
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149926), ChordFlangeCheck, CUnts.GetUnit(EUnit.Stress), StringResources.cs(137786), ""));
                  if (!Double.IsNaN(ChordWeldCheck))
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149852), ChordWeldCheck, CUnts.GetUnit(EUnit.Stress), StringResources.cs(137616), ""));
                  aOutput.DecHeadingLevel();

                  aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(143349)));     // Secondary Part

                  aOutput.IncHeadingLevel();
                  aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(138200)));     // In plane

                  if (!Double.IsNaN(ChordBendingCheck))
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150000), ChordBendingCheck, CUnts.GetUnit(EUnit.Stress), StringResources.cs(137786), ""));

                  aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(138278)));     // Perpendicular to plane

                  if (!Double.IsNaN(ChordStabilityCheck))
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150148), ChordStabilityCheck, CUnts.GetUnit(EUnit.Stress), StringResources.cs(137786), ""));
                  if (!Double.IsNaN(ChordWebCheck))
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150074), ChordWebCheck, CUnts.GetUnit(EUnit.Stress), StringResources.cs(137616), ""));
                  aOutput.DecHeadingLevel();

                  aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(138154)));     // Maximum

                  // In initial mode all four bending maxima are printed, including the
                  // out-of-plane ones. Only the in-plane pair is printed in the other mode.
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150195), InPlateForceByCase[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(52236), "")).SetBold(true);
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150234), InPlaneMomentByCase[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(52236), "")).SetBold(true);
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150273), OutOfPlaneForceByCase[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(52236), "")).SetBold(true);
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150312), OutOfPlaneMomentByCase[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(52236), "")).SetBold(true);
                }
                else
                {
                  aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(143427)));     // Member

                  aOutput.IncHeadingLevel();
                  aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(138200)));     // In plane

                  if (!Double.IsNaN(ChordShearCheck))
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149778), ChordShearCheck, CUnts.GetUnit(EUnit.Stress), StringResources.cs(137786), ""));

                  aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(138278)));     // Perpendicular to plane

                  if (!Double.IsNaN(ChordFlangeCheck))
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149926), ChordFlangeCheck, CUnts.GetUnit(EUnit.Stress), StringResources.cs(137786), ""));
                  if (!Double.IsNaN(ChordWeldCheck))
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149852), ChordWeldCheck, CUnts.GetUnit(EUnit.Stress), StringResources.cs(137616), ""));

                  aOutput.DecHeadingLevel();

                  aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(138154)));     // Maximum

                  // Out-of-plane maxima are omitted here. They are still part of the test that
                  // decides whether this section appears at all.
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150195), InPlateForceByCase[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(52236), "")).SetBold(true);
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150234), InPlaneMomentByCase[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(52236), "")).SetBold(true);
                }
                level = aOutput.DecHeadingLevel();
              }

              // The base results are appended after this class's own rows, under the heading
              // levels restored above. Unlike the Data and Loading sections, the base output comes
              // last here.
              base.DoOutput(aOutput, EOutputSection.Results);
              break;
            #endregion // Results
          }
        }
        #endregion // Output
  }
}
