/*
 * Writes the printed calculation report for a beam-to-column joint in three sections: Context,
 * Action and Checks. Every number is formatted through CDoubleRes, CIntRes or CUnts, and every
 * label comes from ResourceLoader by numeric id, either raw or translated for the output document.
 * The Checks section is built from flags on the joint: an all-cases part, positive-bending and
 * negative-bending parts with per-case tables, check results, resistance summaries, and two
 * closing tables keyed to the first load case. Headings nest through IncHeadingLevel and
 * DecHeadingLevel, so each block must restore the level it raised. Load cases are looked up by
 * integer key in Lcs and in the per-case dictionaries.
 */
using System;
using FW.DocumentOutputLib;
using RALDATIA.Eurocode.Components;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Language;
using RALDATIA.Library.Units;

namespace App.Joints {
  internal partial class BeamToColumnJoint : EurocodeJointBase {
    protected override void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection) {
      // The tab stops are set once, before any text, so base output and every section below share
      // the same column layout.
      aOutput.SetTabs(OutputHelper.Tabs_100_115_120);
      // Raw labels come from ResourceLoader.arr and are printed as they are. tr passes the label
      // through CLng.TranslateString for the output document, so only text wrapped in tr follows
      // the report language.
      Func<int, string> tr = id => CLng.TranslateString(CLng.EDest.OutputDoc, ResourceLoader.arr(id));
      // Builds a per-case heading from a translated title, a separator, the one-based case number,
      // a second separator and the case name. For key 0, the number printed is 1 and the name is
      // that of Lcs[0]. The key must exist in Lcs, or the lookup fails.
      Func<int, int, string> caseHeading = (textId, key) => tr(textId) + ResourceLoader.arr(3220) + (key + 1) + ResourceLoader.arr(3233) + Lcs[key].Name;
      // The switch has no default branch, so a section value other than Context, Action or Checks
      // writes nothing.
      switch (aOutputSection) {
        case EOutputSection.Context:
          // The base output is written first, so the joint-specific plate data and bolt pattern
          // below follow the shared context.
          base.DoOutput(aOutput, aOutputSection);

          // Each line passes a label, the value, the unit for that quantity, a symbol and an empty
          // suffix. Only the heading is translated.
          aOutput.AddHeading(tr(6016));
          aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15019), h_p, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(6084), ""));
          aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15022), b_p, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(6178), ""));
          aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15025), t_p, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(6268), ""));
          aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(4920), f_y_p, CUnts.GetUnit(EUnit.Stress), ResourceLoader.arr(7238), ""));
          aOutput.AddHeading(tr(15054));
          // The bolt pattern writes its own data under the heading just added, at the same heading
          // level.
          BoltPattern.Output(aOutput);
          break;
        case EOutputSection.Action:
          // Action has no joint-specific content and uses only the base output.
          base.DoOutput(aOutput, aOutputSection);
          break;
        case EOutputSection.Checks:
          // These locals are reused by many blocks. res is overwritten before each null test, and
          // h and t each take the table that was just created.
          ITable h, t;
          CCalcRes res;
          // Resource ids of the result names read from each calculation-result set. In the Checks
          // blocks these seven are printed in this order, and the GetResult value is used without
          // a null test.
          var longKeys = new[] { 15104, 15119, 15134, 15145, 15148, 15165, 15182 };
          // Four resource ids of the result names used by the shorter resistance listings further
          // down, each read from one result set per sub-block.
          var shortKeys = new[] { 18045, 18060, 18075, 18082 };

          // This part applies to all load cases together. It raises the heading level once and
          // lowers it once before leaving, so it does not shift later headings.
          if (HasAnyLoadCase) {
            aOutput.AddHeading(tr(3045));
            aOutput.IncHeadingLevel();
            // Flange and web compression is written once, not per case, when any of the three load
            // flags is set. AnyFinalLoadNegative is not part of this test.
            if (AnyConstructionLoadPositive || AnyFinalLoadPositive || AnyConstructionLoadNegative) {
              aOutput.AddHeading(tr(3094));
              FlangeAndWebCompression.Output(aOutput, EOutputSection.Checks);
            }
            // Only entries whose load case is in the execution state get a heading and output.
            // Other entries are skipped without a trace in the report.
            foreach (var kv in SlabReinforcementA) {
              if (Lcs[kv.Key].IsExecutionState) {
                aOutput.AddHeading(caseHeading(3169, kv.Key));
                kv.Value.Output(aOutput, EOutputSection.Checks);
              }
            }
            // Bolts in tension are printed whenever any load case exists, with no per-case filter.
            aOutput.AddHeading(tr(9132));
            BoltsInTension.Output(aOutput, EOutputSection.Checks);
            aOutput.DecHeadingLevel();
          }

          // Positive-bending part. It raises the heading level at its start and lowers it at its
          // end.
          if (HasPositiveLoad) {
            aOutput.AddHeading(tr(3238));
            aOutput.IncHeadingLevel();
            if (AnyConstructionLoadPositive) {
              // Construction-state cases are read from WebShearPanelsA and execution-state cases
              // from WebShearPanelsC. Each loop filters on the state of its case, in addition to
              // the load flag tested just above.
              foreach (var kv in WebShearPanelsA) {
                if (Lcs[kv.Key].IsConstructionState) {
                  aOutput.AddHeading(caseHeading(3319, kv.Key));
                  kv.Value.Output(aOutput, EOutputSection.Checks);
                }
              }
            }
            if (AnyFinalLoadPositive) {
              foreach (var kv in WebShearPanelsC) {
                if (Lcs[kv.Key].IsExecutionState) {
                  aOutput.AddHeading(caseHeading(3319, kv.Key));
                  kv.Value.Output(aOutput, EOutputSection.Checks);
                }
              }
            }
            // Unlike the shear panel loops, this loop writes every entry of WebCompressionA,
            // whatever the state of its load case.
            foreach (var kv in WebCompressionA) {
              aOutput.AddHeading(caseHeading(3368, kv.Key));
              kv.Value.Output(aOutput, EOutputSection.Checks);
            }
            // Each optional component block below follows one pattern: a heading and raised level,
            // per-case tension output, then summary listings under a few headings with bold
            // results, and a matching lowered level at the end.
            if (HasStiffeners2) {
              aOutput.AddHeading(tr(8149));
              aOutput.IncHeadingLevel();
              foreach (var kv in WebTensionA) {
                aOutput.AddHeading(caseHeading(3429, kv.Key));
                kv.Value.Output(aOutput, EOutputSection.Checks);
              }
              aOutput.AddHeading(tr(8710));
              // The result under id 15093 is optional, and a null result is skipped. The seven
              // results named by longKeys are printed directly after it.
              res = ShearCalcResults.GetResult("", ResourceLoader.arr(15093));
              if (res != null) aOutput.AddText(res.ToLongString(CLng.EDest.OutputDoc));
              foreach (var k in longKeys) aOutput.AddText(ShearCalcResults.GetResult("", ResourceLoader.arr(k)).ToLongString(CLng.EDest.OutputDoc));
              // The final lines of each listing are set in bold, so the governing values stand out
              // from the intermediate results above them.
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15199), ShearUtilisation, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ResourceLoader.arr(15228))).SetBold(true);
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15257), ShearLimitRatio, CUnts.GetUnit(EUnit.StiffnessCoefficient), ResourceLoader.arr(15284), ResourceLoader.arr(15341))).SetBold(true);
              aOutput.AddHeading(tr(8834));
              res = CompressionDemands.GetResult("", ResourceLoader.arr(15093));
              if (res != null) aOutput.AddText(res.ToLongString(CLng.EDest.OutputDoc));
              foreach (var k in longKeys) aOutput.AddText(CompressionDemands.GetResult("", ResourceLoader.arr(k)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15199), ShearForceTop, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ResourceLoader.arr(15228))).SetBold(true);
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15380), BoltForceTop, CUnts.GetUnit(EUnit.StiffnessCoefficient), ResourceLoader.arr(15284), ResourceLoader.arr(15341))).SetBold(true);
              aOutput.DecHeadingLevel();
            }
            // End plate block. It has a third sub-heading that repeats the 15134 demand result and
            // then prints the thickness, yield strength, partial factor and panel force.
            if (HasEndPlate) {
              aOutput.AddHeading(tr(8271));
              aOutput.IncHeadingLevel();
              foreach (var kv in WebTensionB) {
                aOutput.AddHeading(caseHeading(3429, kv.Key));
                kv.Value.Output(aOutput, EOutputSection.Checks);
              }
              aOutput.AddHeading(tr(8710));
              res = CompressionCalcResults.GetResult("", ResourceLoader.arr(15093));
              if (res != null) aOutput.AddText(res.ToLongString(CLng.EDest.OutputDoc));
              foreach (var k in longKeys) aOutput.AddText(CompressionCalcResults.GetResult("", ResourceLoader.arr(k)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15199), CompressionUtilisation, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ResourceLoader.arr(15228))).SetBold(true);
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15257), CompressionLimitRatio, CUnts.GetUnit(EUnit.StiffnessCoefficient), ResourceLoader.arr(15284), ResourceLoader.arr(15341))).SetBold(true);
              aOutput.AddHeading(tr(8834));
              res = TensionDemands.GetResult("", ResourceLoader.arr(15093));
              if (res != null) aOutput.AddText(res.ToLongString(CLng.EDest.OutputDoc));
              foreach (var k in longKeys) aOutput.AddText(TensionDemands.GetResult("", ResourceLoader.arr(k)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15199), ShearForceBottom, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ResourceLoader.arr(15228))).SetBold(true);
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15380), BoltForceBottom, CUnts.GetUnit(EUnit.StiffnessCoefficient), ResourceLoader.arr(15284), ResourceLoader.arr(15341))).SetBold(true);
              // This third listing reads one result from TensionDemands, then prints geometric and
              // material values shared with later blocks before the bold force.
              aOutput.AddHeading(tr(8942));
              aOutput.AddText(TensionDemands.GetResult("", ResourceLoader.arr(15134)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15407), t_w_b, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(15434), ""));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(4920), f_y_f_b, CUnts.GetUnit(EUnit.Stress), ResourceLoader.arr(15483), ""));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15534), fGamma_M0, CUnts.GetUnit(EUnit.Dimensionless), ResourceLoader.arr(15581), ""));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15199), PanelForceTop, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ResourceLoader.arr(15614))).SetBold(true);
              aOutput.DecHeadingLevel();
            }
            // Weld block. It has the same structure as the end plate block, but draws on
            // TensionCalcResults, WeldDemands and the bottom panel force.
            if (HasWeld) {
              aOutput.AddHeading(tr(8379));
              aOutput.IncHeadingLevel();
              foreach (var kv in WebTensionC) {
                aOutput.AddHeading(caseHeading(3429, kv.Key));
                kv.Value.Output(aOutput, EOutputSection.Checks);
              }
              aOutput.AddHeading(tr(8710));
              res = TensionCalcResults.GetResult("", ResourceLoader.arr(15093));
              if (res != null) aOutput.AddText(res.ToLongString(CLng.EDest.OutputDoc));
              foreach (var k in longKeys) aOutput.AddText(TensionCalcResults.GetResult("", ResourceLoader.arr(k)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15199), TensionUtilisation, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ResourceLoader.arr(15228))).SetBold(true);
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15257), TensionLimitRatio, CUnts.GetUnit(EUnit.StiffnessCoefficient), ResourceLoader.arr(15284), ResourceLoader.arr(15341))).SetBold(true);
              aOutput.AddHeading(tr(8834));
              res = WeldDemands.GetResult("", ResourceLoader.arr(15093));
              if (res != null) aOutput.AddText(res.ToLongString(CLng.EDest.OutputDoc));
              foreach (var k in longKeys) aOutput.AddText(WeldDemands.GetResult("", ResourceLoader.arr(k)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15199), MomentTop, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ResourceLoader.arr(15228))).SetBold(true);
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15380), PlateForceTop, CUnts.GetUnit(EUnit.StiffnessCoefficient), ResourceLoader.arr(15284), ResourceLoader.arr(15341))).SetBold(true);
              aOutput.AddHeading(tr(8942));
              aOutput.AddText(WeldDemands.GetResult("", ResourceLoader.arr(15134)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15407), t_w_b, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(15434), ""));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(4920), f_y_f_b, CUnts.GetUnit(EUnit.Stress), ResourceLoader.arr(15483), ""));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15534), fGamma_M0, CUnts.GetUnit(EUnit.Dimensionless), ResourceLoader.arr(15581), ""));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15199), PanelForceBottom, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ResourceLoader.arr(15614))).SetBold(true);
              aOutput.DecHeadingLevel();
            }
            // This block has no optional 15093 entry and no demand listing. Only the longKeys
            // results and one bold utilisation value are written.
            if (HasBolts) {
              aOutput.AddHeading(tr(8489));
              aOutput.IncHeadingLevel();
              foreach (var kv in WebTensionD) {
                aOutput.AddHeading(caseHeading(3429, kv.Key));
                kv.Value.Output(aOutput, EOutputSection.Checks);
              }
              aOutput.AddHeading(tr(8710));
              foreach (var k in longKeys) aOutput.AddText(WeldCalcResults.GetResult("", ResourceLoader.arr(k)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15199), WeldUtilisation, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ResourceLoader.arr(15228))).SetBold(true);
              aOutput.DecHeadingLevel();
            }
            // This block nests one level deeper. Each of the three sub-headings opens its own
            // level, with three groups under it, and lowers that level again before the next
            // sub-heading.
            if (HasPanelZone) {
              aOutput.AddHeading(tr(8573));
              aOutput.IncHeadingLevel();
              foreach (var kv in WebTensionE) {
                aOutput.AddHeading(caseHeading(3429, kv.Key));
                kv.Value.Output(aOutput, EOutputSection.Checks);
              }
              aOutput.AddHeading(tr(8710));
              aOutput.IncHeadingLevel();
              aOutput.AddHeading(tr(11802));
              // The first three longKeys ids are read one by one here, and the last four follow
              // under a separate heading, instead of the single loop used above.
              aOutput.AddText(PlateCalcResults.GetResult("", ResourceLoader.arr(15104)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(PlateCalcResults.GetResult("", ResourceLoader.arr(15119)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(PlateCalcResults.GetResult("", ResourceLoader.arr(15134)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddHeading(tr(11848));
              aOutput.AddText(StiffenerCalcResults.GetResult("", ResourceLoader.arr(15104)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(StiffenerCalcResults.GetResult("", ResourceLoader.arr(15119)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(StiffenerCalcResults.GetResult("", ResourceLoader.arr(15134)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddHeading(tr(11906));
              aOutput.AddText(PlateCalcResults.GetResult("", ResourceLoader.arr(15145)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(PlateCalcResults.GetResult("", ResourceLoader.arr(15148)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(PlateCalcResults.GetResult("", ResourceLoader.arr(15165)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(PlateCalcResults.GetResult("", ResourceLoader.arr(15182)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15199), BoltUtilisation, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ResourceLoader.arr(15228))).SetBold(true);
              aOutput.DecHeadingLevel();
              // Demand listing. Bolt and plate groups each test their optional 15093 result for
              // null, while the other ids are printed without a test.
              aOutput.AddHeading(tr(8834));
              aOutput.IncHeadingLevel();
              aOutput.AddHeading(tr(11802));
              res = BoltDemands.GetResult("", ResourceLoader.arr(15093));
              if (res != null) aOutput.AddText(res.ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(BoltDemands.GetResult("", ResourceLoader.arr(15104)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(BoltDemands.GetResult("", ResourceLoader.arr(15119)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(BoltDemands.GetResult("", ResourceLoader.arr(15134)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddHeading(tr(11848));
              res = PlateDemands.GetResult("", ResourceLoader.arr(15093));
              if (res != null) aOutput.AddText(res.ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(PlateDemands.GetResult("", ResourceLoader.arr(15104)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(PlateDemands.GetResult("", ResourceLoader.arr(15119)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(PlateDemands.GetResult("", ResourceLoader.arr(15134)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddHeading(tr(11906));
              aOutput.AddText(BoltDemands.GetResult("", ResourceLoader.arr(15145)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(BoltDemands.GetResult("", ResourceLoader.arr(15148)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(BoltDemands.GetResult("", ResourceLoader.arr(15165)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(BoltDemands.GetResult("", ResourceLoader.arr(15182)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15199), MomentBottom, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ResourceLoader.arr(15228))).SetBold(true);
              aOutput.DecHeadingLevel();
              // The last sub-heading repeats the 15134 demand of bolts and plates, then prints the
              // shared material values and the bold flange force.
              aOutput.AddHeading(tr(8942));
              aOutput.IncHeadingLevel();
              aOutput.AddHeading(tr(11802));
              aOutput.AddText(BoltDemands.GetResult("", ResourceLoader.arr(15134)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddHeading(tr(11848));
              aOutput.AddText(PlateDemands.GetResult("", ResourceLoader.arr(15134)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddHeading(tr(11906));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15407), t_w_b, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(15434), ""));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(4920), f_y_f_b, CUnts.GetUnit(EUnit.Stress), ResourceLoader.arr(15483), ""));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15534), fGamma_M0, CUnts.GetUnit(EUnit.Dimensionless), ResourceLoader.arr(15581), ""));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15199), FlangeForceTop, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ResourceLoader.arr(15614))).SetBold(true);
              aOutput.DecHeadingLevel();
              // Two decrements are needed here. The first closes the level opened for the last
              // sub-heading, and the second closes the one opened for the block itself.
              aOutput.DecHeadingLevel();
            }
            // One four-column summary table per construction-state case. Its heading shows the
            // one-based case number without the case name.
            foreach (var id in Lcs.Keys) {
              if (Lcs[id].IsConstructionState) {
                aOutput.AddHeading(tr(3482) + ResourceLoader.arr(3220) + (id + 1));
                h = aOutput.AddTable(4, tr(3533));
                h.AddRow(tr(3616), "", ResourceLoader.arr(3665), CUnts.GetFormattedValuePlusUnit(EUnit.Moment, ShearCapacityByRow[id]));
              }
            }
            // One six-column table per execution-state case. It is built from the base rows and
            // then extended by the optional component groups in the same order as the blocks
            // above.
            foreach (var id in Lcs.Keys) {
              if (Lcs[id].IsExecutionState) {
                aOutput.AddHeading(ResourceLoader.arr(3694) + (id + 1) + ResourceLoader.arr(3233) + Lcs[id].Name);
                h = aOutput.AddTable(6, tr(3533));
                // The fourth column wraps and the others stay on one line, so long entries in that
                // column do not widen the table.
                h.SetWrapTypes(new[] { WrapType.NoWrap, WrapType.NoWrap, WrapType.NoWrap, WrapType.Wrap, WrapType.NoWrap });
                // These cells index the per-case dictionaries by id, so WebShearPanelsC,
                // WebCompressionA, SlabReinforcementA and the ByRow collections must all hold an
                // entry for every execution-state case.
                h.AddRow(tr(15643), tr(3319), ResourceLoader.arr(3724), CUnts.GetFormattedValuePlusUnit(EUnit.Force, WeldRatiosByRow[id]), ResourceLoader.arr(3761), CUnts.GetFormattedValuePlusUnit(EUnit.Length, WebShearPanelsC[id].KFactor));
                h.AddRow("", tr(3368), ResourceLoader.arr(3788), CUnts.GetFormattedValuePlusUnit(EUnit.Force, FlangeRatios[id]), ResourceLoader.arr(3825), CUnts.GetFormattedValuePlusUnit(EUnit.Length, WebCompressionA[id].InitialStiffness));
                h.AddRow("", tr(3852), ResourceLoader.arr(3915), CUnts.GetFormattedValuePlusUnit(EUnit.Force, ConnectionWeight), ResourceLoader.arr(3952), CUnts.GetFormattedValuePlusUnit(EUnit.Length, FlangeAndWebCompression.StiffnessCoefficient));
                h.AddRow("", tr(3979), ResourceLoader.arr(4038), CUnts.GetFormattedValuePlusUnit(EUnit.Force, CompressionCapacityByRow[id]));
                // An empty AddRow adds a blank row that separates the groups of rows within one
                // table.
                h.AddRow();
                h.AddRow(tr(15672), tr(3169), ResourceLoader.arr(4080), CUnts.GetFormattedValuePlusUnit(EUnit.Force, ShearDistances[id]), ResourceLoader.arr(4117), CUnts.GetFormattedValuePlusUnit(EUnit.Length, SlabReinforcementA[id].k_13));
                h.AddRow("", tr(4146), ResourceLoader.arr(4197), CUnts.GetFormattedValuePlusUnit(EUnit.Force, TensionCapacityByRow[id]));
                h.AddRow("", tr(4234), ResourceLoader.arr(4267), CUnts.GetFormattedValuePlusUnit(EUnit.Length, WeldCapacityValue));
                // Rows for a component appear only when its flag is set. They repeat the
                // utilisation, limit and force values of the listing above next to the per-case
                // values.
                if (HasStiffeners2) {
                  h.AddRow();
                  h.AddRow(tr(5806), tr(3429), ResourceLoader.arr(15697), CUnts.GetFormattedValuePlusUnit(EUnit.Force, ShearLoadsByRow[id]), ResourceLoader.arr(4346), CUnts.GetFormattedValuePlusUnit(EUnit.Length, EndPlateLoadsByRow[id]));
                  h.AddRow("", tr(8710), ResourceLoader.arr(15738), CUnts.GetFormattedValuePlusUnit(EUnit.Force, ShearUtilisation), ResourceLoader.arr(15257), CUnts.GetFormattedValuePlusUnit(EUnit.Length, ShearLimitRatio));
                  h.AddRow("", tr(8834), ResourceLoader.arr(15779), CUnts.GetFormattedValuePlusUnit(EUnit.Force, ShearForceTop), ResourceLoader.arr(15380), CUnts.GetFormattedValuePlusUnit(EUnit.Length, BoltForceTop));
                  h.AddRow("", tr(15820), ResourceLoader.arr(15889), CUnts.GetFormattedValuePlusUnit(EUnit.Force, PlateCapacityByRow[id]));
                  h.AddRow("", tr(4234), ResourceLoader.arr(15924), CUnts.GetFormattedValuePlusUnit(EUnit.Length, StiffenerCapacityValue));
                }
                if (HasEndPlate) {
                  h.AddRow();
                  h.AddRow(tr(5876), tr(3429), ResourceLoader.arr(15951), CUnts.GetFormattedValuePlusUnit(EUnit.Force, CompressionLoadsByRow[id]), ResourceLoader.arr(4346), CUnts.GetFormattedValuePlusUnit(EUnit.Length, SlabLoadsByRow[id]));
                  h.AddRow("", tr(8710), ResourceLoader.arr(15992), CUnts.GetFormattedValuePlusUnit(EUnit.Force, CompressionUtilisation), ResourceLoader.arr(15257), CUnts.GetFormattedValuePlusUnit(EUnit.Length, CompressionLimitRatio));
                  // A per-case value that is infinite is left out of the table. For example, a
                  // value of positive infinity adds no row, while 250 adds one.
                  if (!double.IsInfinity(StiffenerCapacityByRow[id])) {
                    h.AddRow("", "", ResourceLoader.arr(16033), CUnts.GetFormattedValuePlusUnit(EUnit.Force, StiffenerCapacityByRow[id]));
                  }
                  if (!double.IsInfinity(PanelCapacityByRow[id])) {
                    h.AddRow("", "", ResourceLoader.arr(16088), CUnts.GetFormattedValuePlusUnit(EUnit.Force, PanelCapacityByRow[id]));
                  }
                  h.AddRow("", tr(8834), ResourceLoader.arr(16143), CUnts.GetFormattedValuePlusUnit(EUnit.Force, ShearForceBottom), ResourceLoader.arr(15380), CUnts.GetFormattedValuePlusUnit(EUnit.Length, BoltForceBottom));
                  // The last cell of this row formats double.PositiveInfinity in every case, not a
                  // per-case value.
                  h.AddRow("", tr(8942), ResourceLoader.arr(16184), CUnts.GetFormattedValuePlusUnit(EUnit.Force, PanelForceTop), ResourceLoader.arr(16225), CUnts.GetFormattedValuePlusUnit(EUnit.Length, double.PositiveInfinity));
                  h.AddRow("", tr(4373), ResourceLoader.arr(4454), CUnts.GetFormattedValuePlusUnit(EUnit.Force, FlangeCapacityByRow[id]));
                  // The web row is printed only when its value differs from the end plate value,
                  // so when both are equal the table shows a single row for the two.
                  if (WebCapacityByRow[id] != EndPlateCapacityByRow[id]) {
                    h.AddRow("", tr(16252), ResourceLoader.arr(16311), CUnts.GetFormattedValuePlusUnit(EUnit.Force, WebCapacityByRow[id]));
                  }
                  h.AddRow("", tr(15820), ResourceLoader.arr(16358), CUnts.GetFormattedValuePlusUnit(EUnit.Force, EndPlateCapacityByRow[id]));
                  h.AddRow("", tr(4234), ResourceLoader.arr(16393), CUnts.GetFormattedValuePlusUnit(EUnit.Length, SlabCapacityValue));
                }
                if (HasWeld) {
                  h.AddRow();
                  h.AddRow(tr(5946), tr(3429), ResourceLoader.arr(16420), CUnts.GetFormattedValuePlusUnit(EUnit.Force, TensionLoadsByRow[id]), ResourceLoader.arr(4346), CUnts.GetFormattedValuePlusUnit(EUnit.Length, BearingLoadsByRow[id]));
                  h.AddRow("", tr(8710), ResourceLoader.arr(16461), CUnts.GetFormattedValuePlusUnit(EUnit.Force, TensionUtilisation), ResourceLoader.arr(15257), CUnts.GetFormattedValuePlusUnit(EUnit.Length, TensionLimitRatio));
                  if (!double.IsInfinity(SlabCapacityByRow[id])) {
                    h.AddRow("", "", ResourceLoader.arr(16502), CUnts.GetFormattedValuePlusUnit(EUnit.Force, SlabCapacityByRow[id]));
                  }
                  if (!double.IsInfinity(BearingCapacityByRow[id])) {
                    h.AddRow("", "", ResourceLoader.arr(16557), CUnts.GetFormattedValuePlusUnit(EUnit.Force, BearingCapacityByRow[id]));
                  }
                  h.AddRow("", tr(8834), ResourceLoader.arr(16612), CUnts.GetFormattedValuePlusUnit(EUnit.Force, MomentTop), ResourceLoader.arr(15380), CUnts.GetFormattedValuePlusUnit(EUnit.Length, PlateForceTop));
                  h.AddRow("", tr(8942), ResourceLoader.arr(16653), CUnts.GetFormattedValuePlusUnit(EUnit.Force, PanelForceBottom), ResourceLoader.arr(16225), CUnts.GetFormattedValuePlusUnit(EUnit.Length, double.PositiveInfinity));
                  h.AddRow("", "", ResourceLoader.arr(16694), CUnts.GetFormattedValuePlusUnit(EUnit.Force, ShearUsageByRow[id]));
                  h.AddRow("", "", ResourceLoader.arr(16749), CUnts.GetFormattedValuePlusUnit(EUnit.Force, CompressionUsageByRow[id]));
                  h.AddRow("", tr(4373), ResourceLoader.arr(4454), CUnts.GetFormattedValuePlusUnit(EUnit.Force, TensionUsageByRow[id]));
                  if (WeldUsageByRow[id] != BoltUsageByRow[id]) {
                    h.AddRow("", tr(16252), ResourceLoader.arr(16804), CUnts.GetFormattedValuePlusUnit(EUnit.Force, WeldUsageByRow[id]));
                  }
                  h.AddRow("", tr(15820), ResourceLoader.arr(16851), CUnts.GetFormattedValuePlusUnit(EUnit.Force, BoltUsageByRow[id]));
                  h.AddRow("", tr(4234), ResourceLoader.arr(16886), CUnts.GetFormattedValuePlusUnit(EUnit.Length, PlateUsageValue));
                }
                h.AddRow();
                // Closing rows for the case: a moment value and a rotational stiffness.
                h.AddRow("", "", ResourceLoader.arr(3665), CUnts.GetFormattedValuePlusUnit(EUnit.Moment, PlateUsageByRow[id]), ResourceLoader.arr(4535), CUnts.GetFormattedValuePlusUnit(EUnit.RotationalStiffness, BearingUsageByRow[id]));
                // The moment shown here is two thirds of the one in the row above. For example,
                // 300 prints as 200 in the moment unit.
                h.AddRow("", "", ResourceLoader.arr(4570), CUnts.GetFormattedValuePlusUnit(EUnit.Moment, 2.0 / 3.0 * PlateUsageByRow[id]), ResourceLoader.arr(4603), CUnts.GetFormattedValuePlusUnit(EUnit.RotationalStiffness, ShearRatiosDetailed[id]));
              }
            }
            // Closes the level opened at the start of the positive-bending part.
            aOutput.DecHeadingLevel();
          }

          // Negative-bending part. It mirrors the positive one, but uses the WebShearPanelsB/D,
          // WebCompressionB/C and WebTensionF–J sets, and the slab, compression, tension, shear
          // and bearing flags.
          if (HasNegativeLoad) {
            aOutput.AddHeading(tr(4630));
            aOutput.IncHeadingLevel();
            if (AnyConstructionLoadNegative) {
              // Construction and execution cases are handled by separate loops over separate
              // dictionaries. Each loop is gated by its own flag and filtered by the case state.
              foreach (var kv in WebShearPanelsB) {
                if (Lcs[kv.Key].IsConstructionState) {
                  aOutput.AddHeading(caseHeading(3319, kv.Key));
                  kv.Value.Output(aOutput, EOutputSection.Checks);
                }
              }
            }
            if (AnyFinalLoadNegative) {
              foreach (var kv in WebShearPanelsD) {
                if (Lcs[kv.Key].IsExecutionState) {
                  aOutput.AddHeading(caseHeading(3319, kv.Key));
                  kv.Value.Output(aOutput, EOutputSection.Checks);
                }
              }
            }
            if (AnyConstructionLoadNegative) {
              // Here, unlike the positive part, web compression is split by state, with
              // construction cases from WebCompressionB and execution cases from WebCompressionC.
              foreach (var kv in WebCompressionB) {
                if (Lcs[kv.Key].IsConstructionState) {
                  aOutput.AddHeading(caseHeading(3368, kv.Key));
                  kv.Value.Output(aOutput, EOutputSection.Checks);
                }
              }
            }
            if (AnyFinalLoadNegative) {
              foreach (var kv in WebCompressionC) {
                if (Lcs[kv.Key].IsExecutionState) {
                  aOutput.AddHeading(caseHeading(3368, kv.Key));
                  // An orange note is shown before each final-state web compression block in negative
                  // bending.
                  aOutput.AddText(tr(12161)).SetColor(System.Drawing.Color.Orange);
                  kv.Value.Output(aOutput, EOutputSection.Checks);
                }
              }
            }
            // HasSlab gates the same headings as HasStiffeners2 did in the positive part, and
            // draws its values from the panel and stiffener result sets.
            if (HasSlab) {
              aOutput.AddHeading(tr(8149));
              aOutput.IncHeadingLevel();
              foreach (var kv in WebTensionF) {
                aOutput.AddHeading(caseHeading(3429, kv.Key));
                kv.Value.Output(aOutput, EOutputSection.Checks);
              }
              aOutput.AddHeading(tr(8710));
              res = PanelCalcResults.GetResult("", ResourceLoader.arr(15093));
              if (res != null) aOutput.AddText(res.ToLongString(CLng.EDest.OutputDoc));
              foreach (var k in longKeys) aOutput.AddText(PanelCalcResults.GetResult("", ResourceLoader.arr(k)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15199), PlateUtilisation, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ResourceLoader.arr(15228))).SetBold(true);
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15257), WeldLimitRatio, CUnts.GetUnit(EUnit.StiffnessCoefficient), ResourceLoader.arr(15284), ResourceLoader.arr(15341))).SetBold(true);
              aOutput.AddHeading(tr(8834));
              // The demand listing here has no optional 15093 entry and goes straight to the seven
              // longKeys results.
              foreach (var k in longKeys) aOutput.AddText(StiffenerDemands.GetResult("", ResourceLoader.arr(k)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15199), AxialTop, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ResourceLoader.arr(15228))).SetBold(true);
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15380), PlateForceBottom, CUnts.GetUnit(EUnit.StiffnessCoefficient), ResourceLoader.arr(15284), ResourceLoader.arr(15341))).SetBold(true);
              aOutput.DecHeadingLevel();
            }
            if (HasCompression) {
              aOutput.AddHeading(tr(8271));
              aOutput.IncHeadingLevel();
              foreach (var kv in WebTensionG) {
                aOutput.AddHeading(caseHeading(3429, kv.Key));
                kv.Value.Output(aOutput, EOutputSection.Checks);
              }
              aOutput.AddHeading(tr(8710));
              res = FlangeCalcResults.GetResult("", ResourceLoader.arr(15093));
              if (res != null) aOutput.AddText(res.ToLongString(CLng.EDest.OutputDoc));
              foreach (var k in longKeys) aOutput.AddText(FlangeCalcResults.GetResult("", ResourceLoader.arr(k)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15199), StiffenerUtilisation, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ResourceLoader.arr(15228))).SetBold(true);
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15257), BoltLimitRatio, CUnts.GetUnit(EUnit.StiffnessCoefficient), ResourceLoader.arr(15284), ResourceLoader.arr(15341))).SetBold(true);
              aOutput.AddHeading(tr(8834));
              foreach (var k in longKeys) aOutput.AddText(PanelDemands.GetResult("", ResourceLoader.arr(k)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15199), AxialBottom, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ResourceLoader.arr(15228))).SetBold(true);
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15380), StiffenerForceTop, CUnts.GetUnit(EUnit.StiffnessCoefficient), ResourceLoader.arr(15284), ResourceLoader.arr(15341))).SetBold(true);
              aOutput.AddHeading(tr(8942));
              aOutput.AddText(PanelDemands.GetResult("", ResourceLoader.arr(15134)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15407), t_w_b, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(15434), ""));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(4920), f_y_f_b, CUnts.GetUnit(EUnit.Stress), ResourceLoader.arr(15483), ""));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15534), fGamma_M0, CUnts.GetUnit(EUnit.Dimensionless), ResourceLoader.arr(15581), ""));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15199), FlangeForceBottom, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ResourceLoader.arr(15614))).SetBold(true);
              aOutput.DecHeadingLevel();
            }
            if (HasTension) {
              aOutput.AddHeading(tr(8379));
              aOutput.IncHeadingLevel();
              foreach (var kv in WebTensionH) {
                aOutput.AddHeading(caseHeading(3429, kv.Key));
                kv.Value.Output(aOutput, EOutputSection.Checks);
              }
              aOutput.AddHeading(tr(8710));
              res = WebCalcResults.GetResult("", ResourceLoader.arr(15093));
              if (res != null) aOutput.AddText(res.ToLongString(CLng.EDest.OutputDoc));
              foreach (var k in longKeys) aOutput.AddText(WebCalcResults.GetResult("", ResourceLoader.arr(k)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15199), PanelUtilisation, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ResourceLoader.arr(15228))).SetBold(true);
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15257), PlateLimitRatio, CUnts.GetUnit(EUnit.StiffnessCoefficient), ResourceLoader.arr(15284), ResourceLoader.arr(15341))).SetBold(true);
              aOutput.AddHeading(tr(8834));
              foreach (var k in longKeys) aOutput.AddText(FlangeDemands.GetResult("", ResourceLoader.arr(k)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15199), WeldForceTop, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ResourceLoader.arr(15228))).SetBold(true);
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15380), StiffenerForceBottom, CUnts.GetUnit(EUnit.StiffnessCoefficient), ResourceLoader.arr(15284), ResourceLoader.arr(15341))).SetBold(true);
              aOutput.AddHeading(tr(8942));
              aOutput.AddText(FlangeDemands.GetResult("", ResourceLoader.arr(15134)).ToLongString(CLng.EDest.OutputDoc));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15407), t_w_b, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(15434), ""));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(4920), f_y_f_b, CUnts.GetUnit(EUnit.Stress), ResourceLoader.arr(15483), ""));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15534), fGamma_M0, CUnts.GetUnit(EUnit.Dimensionless), ResourceLoader.arr(15581), ""));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15199), WebForceTop, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ResourceLoader.arr(15614))).SetBold(true);
              aOutput.DecHeadingLevel();
            }
            // Shear and bearing blocks print only bold values, with no result-set listings.
            if (HasShear) {
              aOutput.AddHeading(tr(8489));
              aOutput.IncHeadingLevel();
              foreach (var kv in WebTensionI) {
                aOutput.AddHeading(caseHeading(3429, kv.Key));
                kv.Value.Output(aOutput, EOutputSection.Checks);
              }
              aOutput.AddHeading(tr(8710));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15199), FlangeUtilisation, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ResourceLoader.arr(15228))).SetBold(true);
              aOutput.DecHeadingLevel();
            }
            if (HasBearing) {
              aOutput.AddHeading(tr(8573));
              aOutput.IncHeadingLevel();
              foreach (var kv in WebTensionJ) {
                aOutput.AddHeading(caseHeading(3429, kv.Key));
                kv.Value.Output(aOutput, EOutputSection.Checks);
              }
              aOutput.AddHeading(tr(8710));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15199), WebUtilisation, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ResourceLoader.arr(15228))).SetBold(true);
              aOutput.AddHeading(tr(8834));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15199), WeldForceBottom, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ResourceLoader.arr(15228))).SetBold(true);
              aOutput.AddHeading(tr(8942));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15199), WebForceBottom, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ResourceLoader.arr(15614))).SetBold(true);
              aOutput.DecHeadingLevel();
            }
            // One four-column table per construction-state case for the negative part. It has the
            // same layout as the positive table, but a different title and value.
            foreach (var id in Lcs.Keys) {
              if (Lcs[id].IsConstructionState) {
                aOutput.AddHeading(tr(3482) + ResourceLoader.arr(3220) + (id + 1));
                h = aOutput.AddTable(4, tr(4711));
                h.AddRow(tr(3616), "", ResourceLoader.arr(3665), CUnts.GetFormattedValuePlusUnit(EUnit.Moment, WeldCheckByRow[id]));
              }
            }
            // For each execution-state case, two detailed outputs are written under one raised
            // level. The level is then lowered before the table is added, so the table sits at the
            // case-heading level.
            foreach (var id in Lcs.Keys) {
              if (Lcs[id].IsExecutionState) {
                aOutput.AddHeading(ResourceLoader.arr(3694) + (id + 1) + ResourceLoader.arr(3233) + Lcs[id].Name);
                aOutput.IncHeadingLevel();
                // Heading formed from a translated title, the one-based case number, a separator,
                // a second translated term and a trailing separator.
                aOutput.AddHeading(tr(4799) + ResourceLoader.arr(3220) + (id + 1) + ResourceLoader.arr(4794) + tr(11960) + ResourceLoader.arr(2030));
                SlabReinforcementB[id].Output(aOutput, EOutputSection.Checks);
                aOutput.AddHeading(tr(3368) + ResourceLoader.arr(3220) + (id + 1));
                // The orange note always goes before the web compression output of an
                // execution-state case here. The note text is translated.
                aOutput.AddText(tr(12626)).SetColor(System.Drawing.Color.Orange);
                WebCompressionD[id].Output(aOutput, EOutputSection.Checks);
                aOutput.DecHeadingLevel();
                h = aOutput.AddTable(6, tr(4711));
                h.SetWrapTypes(new[] { WrapType.NoWrap, WrapType.NoWrap, WrapType.NoWrap, WrapType.Wrap, WrapType.NoWrap });
                // The cells index StiffenerRatios, EndPlateRatios, BearingRatios,
                // CompressionDistances, WeldDistances and BoltCheckByRow by id, so each of them
                // needs an entry for every execution-state case.
                h.AddRow(tr(15643), tr(3319), ResourceLoader.arr(3724), CUnts.GetFormattedValuePlusUnit(EUnit.Force, WeldRatiosByRow[id]), ResourceLoader.arr(3761), CUnts.GetFormattedValuePlusUnit(EUnit.Length, StiffenerRatios[id]));
                h.AddRow("", tr(3368), ResourceLoader.arr(3788), CUnts.GetFormattedValuePlusUnit(EUnit.Force, EndPlateRatios[id]), ResourceLoader.arr(3825), CUnts.GetFormattedValuePlusUnit(EUnit.Length, BearingRatios[id]));
                h.AddRow("", tr(4799), ResourceLoader.arr(4850), CUnts.GetFormattedValuePlusUnit(EUnit.Force, CompressionDistances[id]), ResourceLoader.arr(4887), CUnts.GetFormattedValuePlusUnit(EUnit.Length, WeldDistances[id]));
                h.AddRow("", tr(3979), ResourceLoader.arr(4038), CUnts.GetFormattedValuePlusUnit(EUnit.Force, BoltCheckByRow[id]));
                if (HasSlab) {
                  h.AddRow();
                  h.AddRow(tr(5806), tr(3429), ResourceLoader.arr(15697), CUnts.GetFormattedValuePlusUnit(EUnit.Force, PlateLoadsByRow[id]), ResourceLoader.arr(4346), CUnts.GetFormattedValuePlusUnit(EUnit.Length, ShearStrengthsByRow[id]));
                  h.AddRow("", tr(8710), ResourceLoader.arr(15738), CUnts.GetFormattedValuePlusUnit(EUnit.Force, PlateUtilisation), ResourceLoader.arr(15257), CUnts.GetFormattedValuePlusUnit(EUnit.Length, WeldLimitRatio));
                  h.AddRow("", tr(8834), ResourceLoader.arr(15779), CUnts.GetFormattedValuePlusUnit(EUnit.Force, AxialTop), ResourceLoader.arr(15380), CUnts.GetFormattedValuePlusUnit(EUnit.Length, PlateForceBottom));
                  h.AddRow("", tr(15820), ResourceLoader.arr(15889), CUnts.GetFormattedValuePlusUnit(EUnit.Force, PlateCheckByRow[id]));
                  h.AddRow("", tr(4234), ResourceLoader.arr(15924), CUnts.GetFormattedValuePlusUnit(EUnit.Length, PanelRatioValue));
                }
                if (HasCompression) {
                  h.AddRow();
                  h.AddRow(tr(5876), tr(3429), ResourceLoader.arr(15951), CUnts.GetFormattedValuePlusUnit(EUnit.Force, StiffenerLoadsByRow[id]), ResourceLoader.arr(4346), CUnts.GetFormattedValuePlusUnit(EUnit.Length, CompressionStrengthsByRow[id]));
                  h.AddRow("", tr(8710), ResourceLoader.arr(15992), CUnts.GetFormattedValuePlusUnit(EUnit.Force, StiffenerUtilisation), ResourceLoader.arr(15257), CUnts.GetFormattedValuePlusUnit(EUnit.Length, BoltLimitRatio));
                  // As in the positive table, an infinite per-case value is omitted rather than
                  // printed.
                  if (!double.IsInfinity(StiffenerCheckByRow[id])) {
                    h.AddRow("", "", ResourceLoader.arr(16033), CUnts.GetFormattedValuePlusUnit(EUnit.Force, StiffenerCheckByRow[id]));
                  }
                  if (!double.IsInfinity(PanelCheckByRow[id])) {
                    h.AddRow("", "", ResourceLoader.arr(16088), CUnts.GetFormattedValuePlusUnit(EUnit.Force, PanelCheckByRow[id]));
                  }
                  h.AddRow("", tr(8834), ResourceLoader.arr(16143), CUnts.GetFormattedValuePlusUnit(EUnit.Force, AxialBottom), ResourceLoader.arr(15380), CUnts.GetFormattedValuePlusUnit(EUnit.Length, StiffenerForceTop));
                  h.AddRow("", tr(8942), ResourceLoader.arr(16184), CUnts.GetFormattedValuePlusUnit(EUnit.Force, FlangeForceBottom), ResourceLoader.arr(16225), CUnts.GetFormattedValuePlusUnit(EUnit.Length, double.PositiveInfinity));
                  h.AddRow("", tr(4373), ResourceLoader.arr(4454), CUnts.GetFormattedValuePlusUnit(EUnit.Force, FlangeCheckByRow[id]));
                  // The web row is shown only when it differs from the end plate value. If the two
                  // are equal, only the end plate row remains.
                  if (WebCheckByRow[id] != EndPlateCheckByRow[id]) {
                    h.AddRow("", tr(16252), ResourceLoader.arr(16311), CUnts.GetFormattedValuePlusUnit(EUnit.Force, WebCheckByRow[id]));
                  }
                  h.AddRow("", tr(15820), ResourceLoader.arr(16358), CUnts.GetFormattedValuePlusUnit(EUnit.Force, EndPlateCheckByRow[id]));
                  h.AddRow("", tr(4234), ResourceLoader.arr(16393), CUnts.GetFormattedValuePlusUnit(EUnit.Length, BearingRatioValue));
                }
                if (HasTension) {
                  h.AddRow();
                  h.AddRow(tr(5946), tr(3429), ResourceLoader.arr(16420), CUnts.GetFormattedValuePlusUnit(EUnit.Force, PanelLoadsByRow[id]), ResourceLoader.arr(4346), CUnts.GetFormattedValuePlusUnit(EUnit.Length, TensionStrengthsByRow[id]));
                  h.AddRow("", tr(8710), ResourceLoader.arr(16461), CUnts.GetFormattedValuePlusUnit(EUnit.Force, PanelUtilisation), ResourceLoader.arr(15257), CUnts.GetFormattedValuePlusUnit(EUnit.Length, PlateLimitRatio));
                  if (!double.IsInfinity(SlabCheckByRow[id])) {
                    h.AddRow("", "", ResourceLoader.arr(16502), CUnts.GetFormattedValuePlusUnit(EUnit.Force, SlabCheckByRow[id]));
                  }
                  if (!double.IsInfinity(BearingCheckByRow[id])) {
                    h.AddRow("", "", ResourceLoader.arr(16557), CUnts.GetFormattedValuePlusUnit(EUnit.Force, BearingCheckByRow[id]));
                  }
                  h.AddRow("", tr(8834), ResourceLoader.arr(16612), CUnts.GetFormattedValuePlusUnit(EUnit.Force, WeldForceTop), ResourceLoader.arr(15380), CUnts.GetFormattedValuePlusUnit(EUnit.Length, StiffenerForceBottom));
                  h.AddRow("", tr(8942), ResourceLoader.arr(16653), CUnts.GetFormattedValuePlusUnit(EUnit.Force, WebForceTop), ResourceLoader.arr(16225), CUnts.GetFormattedValuePlusUnit(EUnit.Length, double.PositiveInfinity));
                  h.AddRow("", "", ResourceLoader.arr(16694), CUnts.GetFormattedValuePlusUnit(EUnit.Force, ShearDistancesByRow[id]));
                  h.AddRow("", "", ResourceLoader.arr(16749), CUnts.GetFormattedValuePlusUnit(EUnit.Force, CompressionDistancesByRow[id]));
                  h.AddRow("", tr(4373), ResourceLoader.arr(4454), CUnts.GetFormattedValuePlusUnit(EUnit.Force, TensionDistancesByRow[id]));
                  if (WeldDistancesByRow[id] != BoltDistancesByRow[id]) {
                    h.AddRow("", tr(16252), ResourceLoader.arr(16804), CUnts.GetFormattedValuePlusUnit(EUnit.Force, WeldDistancesByRow[id]));
                  }
                  h.AddRow("", tr(15820), ResourceLoader.arr(16851), CUnts.GetFormattedValuePlusUnit(EUnit.Force, BoltDistancesByRow[id]));
                  h.AddRow("", tr(4234), ResourceLoader.arr(16886), CUnts.GetFormattedValuePlusUnit(EUnit.Length, StiffenerDistanceValue));
                }
                h.AddRow();
                h.AddRow("", "", ResourceLoader.arr(3665), CUnts.GetFormattedValuePlusUnit(EUnit.Moment, PlateDistancesByRow[id]), ResourceLoader.arr(4535), CUnts.GetFormattedValuePlusUnit(EUnit.RotationalStiffness, ShearBoltsByRow[id]));
                // Two thirds of the moment in the row above is printed, for example 150 becomes
                // 100.
                h.AddRow("", "", ResourceLoader.arr(4570), CUnts.GetFormattedValuePlusUnit(EUnit.Moment, 2.0 / 3.0 * PlateDistancesByRow[id]), ResourceLoader.arr(4603), CUnts.GetFormattedValuePlusUnit(EUnit.RotationalStiffness, TensionBoltsByRow[id]));
              }
            }
            // Closes the level opened at the start of the negative-bending part.
            aOutput.DecHeadingLevel();
          }

          // Lists throat sizes, strengths and bolt capacities once, followed by a six-column table
          // with one row per load case.
          if (HasAnyLoadCase) {
            aOutput.AddHeading(tr(8045));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2907), a_f, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(2934), ""));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2979), a_w, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(3006), ""));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(4920), TensionLimit, CUnts.GetUnit(EUnit.Stress), ResourceLoader.arr(4947), ""));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(4990), WeldCapacity, CUnts.GetUnit(EUnit.Stress), ResourceLoader.arr(5017), ""));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(5066), BoltShearCapacity, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(7821), ResourceLoader.arr(5119)));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(5134), BoltTensionCapacity, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(7898), ResourceLoader.arr(5119)));
            h = aOutput.AddTable(6, tr(8088));
            h.SetWrapTypes(new[] { WrapType.NoWrap, WrapType.NoWrap, WrapType.NoWrap, WrapType.Wrap, WrapType.NoWrap });
            // The first row added is marked as the header row. Its fourth and sixth cells are
            // translated and the rest are raw.
            h.HeaderRowCount = 1;
            h.AddRow(ResourceLoader.arr(5187), ResourceLoader.arr(16913), ResourceLoader.arr(5235), tr(5270), ResourceLoader.arr(5315), tr(5350));
            foreach (var id in Lcs.Keys) {
              // A case gets a row only when both check dictionaries contain its id. A case present
              // in only one of them is left out.
              if (ShearChecks.ContainsKey(id) && TensionChecks.ContainsKey(id)) {
                // The one-based number used in headings is passed as the first cell.
                h.AddRow(id + 1,
                    CUnts.GetFormattedValuePlusUnit(EUnit.Moment, BoltRatios[id]),
                    CUnts.GetFormattedValuePlusUnit(EUnit.Length, ShearRatios[id]),
                    (ShearChecks[id].Passed ? ResourceLoader.arr(5498) + tr(5533) + ResourceLoader.arr(5473) : ResourceLoader.arr(5389) + tr(5420) + ResourceLoader.arr(5473)),
                    CUnts.GetFormattedValuePlusUnit(EUnit.Length, BoltTensionCapacity),
                    (TensionChecks[id].Passed ? ResourceLoader.arr(5498) + tr(5533) + ResourceLoader.arr(5473) : ResourceLoader.arr(5389) + tr(5420) + ResourceLoader.arr(5473))
                    );
              }
            }
          }

          // The heading appears once if any of the three checks exists. Each check then writes its
          // own block below it.
          if (ShearCheck != null || CompressionCheck != null || TensionCheck != null) {
            aOutput.AddHeading(tr(16948));
          }
          if (ShearCheck != null) {
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(16989), h_p, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(6084), ""));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17016), d_b, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(6374), ""));
            // The check text is green when the check passed and red when it failed. The space
            // after it separates it from the next block.
            aOutput.AddText(ShearCheck.ToLongString(CLng.EDest.OutputDoc)).SetColor(ShearCheck.Passed ? System.Drawing.Color.Green : System.Drawing.Color.Red).SetDistanceAfter(4);
          }
          // NaN marks a limit that is not shown. If either limit is a number, the plate thickness
          // is printed once. For example, with ShearLimit NaN and CompressionLimit 0.5, only the
          // compression pair follows.
          if (!double.IsNaN(ShearLimit) || !double.IsNaN(CompressionLimit)) {
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17043), t_p, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(6268), ""));
            if (!double.IsNaN(ShearLimit)) {
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17070), ShearRatio, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(6996), ""));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17107), ShearLimit, CUnts.GetUnit(EUnit.Angle), ResourceLoader.arr(17178), ""));
            }
            if (!double.IsNaN(CompressionLimit)) {
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17243), CompressionRatio, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(6996), ""));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17280), CompressionLimit, CUnts.GetUnit(EUnit.Angle), ResourceLoader.arr(17178), ""));
            }
            // The orange note follows whenever at least one of the two limits was printed.
            aOutput.AddText(tr(17351)).SetColor(System.Drawing.Color.Orange).SetDistanceAfter(4);
          }
          if (CompressionCheck != null) {
            // Bolt diameter, plate and column flange strengths and bolt ultimate strength are
            // printed before the colour-coded compression check result.
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17400), BoltPattern.d, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(7154), ""));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17043), t_p, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(6268), ""));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17403), f_y_p, CUnts.GetUnit(EUnit.Stress), ResourceLoader.arr(7238), ""));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17434), f_y_f_c, CUnts.GetUnit(EUnit.Stress), ResourceLoader.arr(7354), ""));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17467), f_ub, CUnts.GetUnit(EUnit.Stress), ResourceLoader.arr(7474), ""));
            aOutput.AddText(CompressionCheck.ToLongString(CLng.EDest.OutputDoc)).SetColor(CompressionCheck.Passed ? System.Drawing.Color.Green : System.Drawing.Color.Red).SetDistanceAfter(4);
          }
          if (TensionCheck != null) {
            // Weld throat, beam web thickness, a ratio and the beam flange strengths come before
            // the colour-coded tension check result.
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17498), a_w, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(3006), ""));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17501), t_w_b, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(6464), ""));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17532), TensionRatio, CUnts.GetUnit(EUnit.Dimensionless), ResourceLoader.arr(6566), ""));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17577), f_y_f_b, CUnts.GetUnit(EUnit.Stress), ResourceLoader.arr(6648), ""));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17610), f_u_f_b, CUnts.GetUnit(EUnit.Stress), ResourceLoader.arr(6760), ""));
            aOutput.AddText(TensionCheck.ToLongString(CLng.EDest.OutputDoc)).SetColor(TensionCheck.Passed ? System.Drawing.Color.Green : System.Drawing.Color.Red).SetDistanceAfter(4);
          }

          // Opens the resistance summary. Its raised level stays open until the decrement at the
          // end of the column block.
          aOutput.AddHeading(tr(5586));
          aOutput.IncHeadingLevel();
          aOutput.AddHeading(tr(9046));
          aOutput.AddText(FlangeResults.GetResult("", ResourceLoader.arr(17643)).ToLongString(CLng.EDest.OutputDoc));
          aOutput.AddText(FlangeResults.GetResult("", ResourceLoader.arr(17658)).ToLongString(CLng.EDest.OutputDoc));
          // The printed count is twice n_1, so a value of 3 prints as 6.
          aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(15145), n_1 * 2, ResourceLoader.arr(11308), ""));
          aOutput.IncHeadingLevel();
          aOutput.AddHeading(tr(12840));
          // The count uses CIntRes, so it prints as a whole number without a unit.
          aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(17671), StiffenerTotal, ResourceLoader.arr(11180), ""));
          // Each contribution line appears only when its component flag is set. The last line is
          // written whenever construction loads are positive.
          if (AnyConstructionLoadPositive) {
            if (HasStiffeners2) aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17698), StiffenerForce, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(10524), ResourceLoader.arr(17735)));
            if (HasEndPlate) aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17786), StiffenerCapacity, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(10688), ResourceLoader.arr(17735)));
            if (HasWeld) aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17823), FlangeMoment, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(10840), ResourceLoader.arr(17735)));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17860), WebMoment, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(10994), ""));
            // The explanatory note is added only if the stiffener or end plate contribution was
            // printed.
            if (HasStiffeners2 || HasEndPlate)
              aOutput.AddText(tr(11382));
          }
          // The bold total is printed whether or not the contributions above were shown.
          aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17911), PanelZoneShear, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), "")).SetBold(true);
          aOutput.AddHeading(tr(12932));
          aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(17671), RowCount, ResourceLoader.arr(11180), ""));
          // The second half mirrors the first, but is gated by construction-state compression and
          // the slab, compression and tension flags.
          if (HasConstructionStateCompression) {
            if (HasSlab) aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17698), EndPlateThickness2, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(10524), ResourceLoader.arr(17735)));
            if (HasCompression) aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17786), EndPlateWidth, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(10688), ResourceLoader.arr(17735)));
            if (HasTension) aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17823), EndPlateHeight, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(10840), ResourceLoader.arr(17735)));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17860), EndPlateCapacity, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(10994), ""));
          }
          aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17954), PanelZoneCapacity, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), "")).SetBold(true);
          aOutput.DecHeadingLevel();

          // Two sub-headings follow, each with two underlined groups of four results taken from
          // shortKeys, and each ends in a bold resistance.
          aOutput.AddHeading(tr(9342));
          aOutput.IncHeadingLevel();
          aOutput.AddHeading(tr(17997));
          aOutput.AddText(tr(9450) + ResourceLoader.arr(18042)).SetUnderline(true);
          foreach (var k in shortKeys) aOutput.AddText(ShearResults.GetResult("", ResourceLoader.arr(k)).ToLongString(CLng.EDest.OutputDoc));
          // The second group is underlined and set apart by extra space above, so the two groups
          // read as separate lists.
          aOutput.AddText(tr(9518) + ResourceLoader.arr(18042)).SetUnderline(true).SetDistanceBefore(4);
          foreach (var k in shortKeys) aOutput.AddText(CompressionResults.GetResult("", ResourceLoader.arr(k)).ToLongString(CLng.EDest.OutputDoc));
          aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(18095), BoltSpacing2, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), "")).SetBold(true);
          aOutput.AddHeading(tr(18138));
          aOutput.AddText(tr(9450) + ResourceLoader.arr(18042)).SetUnderline(true).SetDistanceBefore(4);
          foreach (var k in shortKeys) aOutput.AddText(TensionResults.GetResult("", ResourceLoader.arr(k)).ToLongString(CLng.EDest.OutputDoc));
          aOutput.AddText(tr(9518) + ResourceLoader.arr(18042)).SetUnderline(true).SetDistanceBefore(4);
          foreach (var k in shortKeys) aOutput.AddText(WeldResults.GetResult("", ResourceLoader.arr(k)).ToLongString(CLng.EDest.OutputDoc));
          aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(18179), BoltGauge, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), "")).SetBold(true);
          aOutput.DecHeadingLevel();

          // Only the heading depends on the joint configuration. The listings that follow are the
          // same for both choices.
          if (JointConfig == EJointConfig2.ColumnFlange) {
            aOutput.AddHeading(tr(9594));
          }
          else {
            aOutput.AddHeading(tr(9718));
          }
          aOutput.IncHeadingLevel();
          aOutput.AddHeading(tr(17997));
          aOutput.AddText(tr(9450) + ResourceLoader.arr(18042)).SetUnderline(true);
          foreach (var k in shortKeys) aOutput.AddText(BoltResults.GetResult("", ResourceLoader.arr(k)).ToLongString(CLng.EDest.OutputDoc));
          aOutput.AddText(tr(9518) + ResourceLoader.arr(18042)).SetUnderline(true).SetDistanceBefore(4);
          foreach (var k in shortKeys) aOutput.AddText(PlateResults.GetResult("", ResourceLoader.arr(k)).ToLongString(CLng.EDest.OutputDoc));
          aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(18222), WeldLength2, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), "")).SetBold(true);
          aOutput.AddHeading(tr(18138));
          aOutput.AddText(tr(9450) + ResourceLoader.arr(18042)).SetUnderline(true).SetDistanceBefore(4);
          foreach (var k in shortKeys) aOutput.AddText(StiffenerResults.GetResult("", ResourceLoader.arr(k)).ToLongString(CLng.EDest.OutputDoc));
          aOutput.AddText(tr(9518) + ResourceLoader.arr(18042)).SetUnderline(true).SetDistanceBefore(4);
          foreach (var k in shortKeys) aOutput.AddText(PanelResults.GetResult("", ResourceLoader.arr(k)).ToLongString(CLng.EDest.OutputDoc));
          aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(18265), WeldStrength, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), "")).SetBold(true);
          aOutput.DecHeadingLevel();

          // The block is written when either construction-state flag is false. Each sub-heading
          // inside it depends on its own flag, while the three headings after it are always
          // written with it.
          if (!HasConstructionStateShear || !HasConstructionStateCompression) {
            aOutput.AddHeading(tr(9864));
            aOutput.IncHeadingLevel();
            if (!HasConstructionStateShear) {
              aOutput.AddHeading(tr(17997));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(18308), A_nt_PlateTop, CUnts.GetUnit(EUnit.Area), ResourceLoader.arr(18341), ResourceLoader.arr(18390)));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(18403), A_nv_PlateTop, CUnts.GetUnit(EUnit.Area), ResourceLoader.arr(18436), ResourceLoader.arr(18390)));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(18481), V_eff_Rd_PlateTop, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(18522), ResourceLoader.arr(18571)));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(18606), V_eff_Rd_Top, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), "")).SetBold(true);
            }
            if (!HasConstructionStateCompression) {
              aOutput.AddHeading(tr(18138));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(18308), A_nt_PlateBottom, CUnts.GetUnit(EUnit.Area), ResourceLoader.arr(18341), ResourceLoader.arr(18390)));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(18403), A_nv_PlateBottom, CUnts.GetUnit(EUnit.Area), ResourceLoader.arr(18436), ResourceLoader.arr(18390)));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(18481), V_eff_Rd_PlateBottom, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(18522), ResourceLoader.arr(18571)));
              aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(18655), V_eff_Rd_Bottom, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), "")).SetBold(true);
            }
            aOutput.DecHeadingLevel();
            // These three sub-blocks run unconditionally inside the block and end in bold values
            // that reappear in the closing tables.
            aOutput.AddHeading(tr(10284));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(18704), ShearStress2, CUnts.GetUnit(EUnit.Area), ResourceLoader.arr(18739), ResourceLoader.arr(18776)));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(18815), CompressionStress, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ResourceLoader.arr(18854))).SetBold(true);
            aOutput.AddHeading(tr(10140));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(18897), ShearModulus, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(18930), ResourceLoader.arr(18977)));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(19034), DesignMoment2, CUnts.GetUnit(EUnit.SectionModulus), ResourceLoader.arr(19063), ResourceLoader.arr(19122)));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17498), DesignShear2, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(4234), ResourceLoader.arr(19247)));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(19328), DesignAxial2, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(11609), ""));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(19357), MomentRatio, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(19390), ResourceLoader.arr(19441)));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(19703), ModulusElasticity, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ResourceLoader.arr(19742))).SetBold(true);
            aOutput.AddHeading(tr(10428));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(5678), UtilisationRatio, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(19819), ""));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(19866), AllowableLoad, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ResourceLoader.arr(18977))).SetBold(true);
          }
          // The top-of-column block adds the three block tearing paths of the column flange that
          // lead to V_eff_Rd_Column.
          if (IsTopOfColumn) {
            aOutput.AddHeading(tr(9994));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(18308), A_nt_Column1, CUnts.GetUnit(EUnit.Area), ResourceLoader.arr(18341), ResourceLoader.arr(18390)));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(18403), A_nv_Column1, CUnts.GetUnit(EUnit.Area), ResourceLoader.arr(18436), ResourceLoader.arr(18390)));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(18481), V_eff_Rd_Column1, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(18522), ResourceLoader.arr(18571)));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(19903), A_nt_Column2, CUnts.GetUnit(EUnit.Area), ResourceLoader.arr(18341), ResourceLoader.arr(18390)));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(19936), A_nv_Column2, CUnts.GetUnit(EUnit.Area), ResourceLoader.arr(18436), ResourceLoader.arr(18390)));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(19969), V_eff_Rd_Column2, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(20010), ResourceLoader.arr(18571)));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(20059), A_nt_Column3, CUnts.GetUnit(EUnit.Area), ResourceLoader.arr(18341), ResourceLoader.arr(18390)));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(20092), A_nv_Column3, CUnts.GetUnit(EUnit.Area), ResourceLoader.arr(18436), ResourceLoader.arr(18390)));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(20125), V_eff_Rd_Column3, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(20166), ResourceLoader.arr(18571)));
            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(20215), V_eff_Rd_Column, CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), "")).SetBold(true);
          }
          // This decrement closes the level opened for the resistance summary, so the closing
          // tables are written at the outer level.
          aOutput.DecHeadingLevel();

          // Lcs.Keys[0] is used as the reference case for both final tables, so they are written
          // only when at least one load case exists.
          if (Lcs.Keys.Count > 0) {
          aOutput.AddHeading(tr(17997));
          // The shear ratio is read for the first load-case key. ShearRatiosByRow must contain
          // that key.
          aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(14930), ShearRatiosByRow[Lcs.Keys[0]], CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ""));
          t = aOutput.AddTable(3, tr(20264));
          t.AddRow(tr(9046), ResourceLoader.arr(20343), CUnts.GetFormattedValuePlusUnit(EUnit.Force, PanelZoneShear));
          t.AddRow(tr(9342), ResourceLoader.arr(20378), CUnts.GetFormattedValuePlusUnit(EUnit.Force, BoltSpacing2));
          t.AddRow(tr(9594), ResourceLoader.arr(20415), CUnts.GetFormattedValuePlusUnit(EUnit.Force, WeldLength2));
          // This test uses HasShearCheckState, where the block above used only the two
          // construction-state flags, so these rows may appear even when that block was not
          // written.
          if (!HasConstructionStateShear || !HasShearCheckState) {
            t.AddRow(tr(9864), ResourceLoader.arr(20452), CUnts.GetFormattedValuePlusUnit(EUnit.Force, V_eff_Rd_Top));
            t.AddRow(tr(10284), ResourceLoader.arr(20491), CUnts.GetFormattedValuePlusUnit(EUnit.Force, CompressionStress));
            t.AddRow(tr(10140), ResourceLoader.arr(20530), CUnts.GetFormattedValuePlusUnit(EUnit.Force, ModulusElasticity));
            t.AddRow(tr(10428), ResourceLoader.arr(5742), CUnts.GetFormattedValuePlusUnit(EUnit.Force, AllowableLoad));
          }
          // A blank row separates the resistance rows from the final ratio row, which repeats the
          // value printed above the table.
          t.AddRow();
          t.AddRow(tr(5779), ResourceLoader.arr(2794), CUnts.GetFormattedValuePlusUnit(EUnit.Force, ShearRatiosByRow[Lcs.Keys[0]]));

          aOutput.AddHeading(tr(18138));
          // The same scheme as above, for compression: the first load-case key selects the ratio,
          // and CompressionRatiosByRow must contain it.
          aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(20569), CompressionRatiosByRow[Lcs.Keys[0]], CUnts.GetUnit(EUnit.Force), ResourceLoader.arr(5705), ""));
          t = aOutput.AddTable(3, tr(20608));
          t.AddRow(tr(9046), ResourceLoader.arr(20343), CUnts.GetFormattedValuePlusUnit(EUnit.Force, PanelZoneCapacity));
          t.AddRow(tr(9342), ResourceLoader.arr(20378), CUnts.GetFormattedValuePlusUnit(EUnit.Force, BoltGauge));
          t.AddRow(tr(9594), ResourceLoader.arr(20415), CUnts.GetFormattedValuePlusUnit(EUnit.Force, WeldStrength));
          // The top-of-column row appears only in the second table, in line with the block at 672.
          if (IsTopOfColumn) {
            t.AddRow(tr(9994), ResourceLoader.arr(20683), CUnts.GetFormattedValuePlusUnit(EUnit.Force, V_eff_Rd_Column));
          }
          // The compression table gains the rows for the bottom plate when either
          // construction-state compression or the compression-check state flag is false.
          if (!HasConstructionStateCompression || !HasCompressionCheckState) {
            t.AddRow(tr(9864), ResourceLoader.arr(20452), CUnts.GetFormattedValuePlusUnit(EUnit.Force, V_eff_Rd_Bottom));
            t.AddRow(tr(10284), ResourceLoader.arr(20491), CUnts.GetFormattedValuePlusUnit(EUnit.Force, CompressionStress));
            t.AddRow(tr(10140), ResourceLoader.arr(20530), CUnts.GetFormattedValuePlusUnit(EUnit.Force, ModulusElasticity));
            t.AddRow(tr(10428), ResourceLoader.arr(5742), CUnts.GetFormattedValuePlusUnit(EUnit.Force, AllowableLoad));
          }
          t.AddRow();
          // Ends the compression table with the ratio for the first load case, the same value as
          // the text above the table.
          t.AddRow(tr(5779), ResourceLoader.arr(2794), CUnts.GetFormattedValuePlusUnit(EUnit.Force, CompressionRatiosByRow[Lcs.Keys[0]]));
          }

          // The base checks are written after everything this joint adds, so they close the Checks
          // section.
          base.DoOutput(aOutput, EOutputSection.Checks);
          break;
      }
    }
  }
}
