/*
 * Tests the calculation base class and the plain-text report writer. A small calculation subclass
 * records each overridden step, so the tests can check three things: a missing input section stops
 * the run with an error, a run goes check, prepare, each load case, after, and the run can repeat.
 * The other tests check how check results report failure and the exact text the document output
 * writes.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FW.DocumentOutputLib;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Messages;
using Xunit;

namespace RALDATIA.Tests
{
    public class CalculationTests
    {
        /// <summary>
        /// Each hook appends its name to Steps, so the tests can assert the order in which the base
        /// class calls them.
        /// </summary>
        private class CTestCalc : CCalculation
        {
            public List<string> Steps = new List<string>();

            public CTestCalc() : base("calc", "Calc", new CMessages())
            {
                // Geometry is declared as input, and the tests show a run fails naming it until
                // SetGeometry has been called.
                Add_DataSection("Geometry", EAction.Input);
                Add_DataSection("Notes", EAction.Optional);
            }

            public void SetGeometry() { Set_DataSection("Geometry"); }

            /// <summary>
            /// Two load cases, so each run calls DoCalculate twice, recording lc0 then lc1.
            /// </summary>
            protected override IEnumerable<int> LoadCaseIds { get { return new[] { 0, 1 }; } }
            protected override void DoDataCheck() { Steps.Add("check"); }
            protected override void DoPrepare() { Steps.Add("prepare"); }
            protected override void DoAfterCalculation() { Steps.Add("after"); }

            protected override void DoCalculate(int aLc)
            {
                Steps.Add("lc" + aLc);
                CCalcRess res = new CCalcRess(fLog, fMessages);
                // N is 10 × (load case + 1): 10 for case 0 and 20 for case 1, which the second
                // test reads back.
                res.AddResult(new CDoubleRes("N", "N", 10.0 * (aLc + 1), null, ""));
                MainResults.Add(aLc, res);
            }
        }

        [Fact]
        public void MissingDataSectionStopsTheCalculationWithAnError()
        {
            CTestCalc calc = new CTestCalc();
            calc.CalcDesignParameters();
            Assert.False(calc.CalcDesignResistances());
            Assert.Empty(calc.Steps);
            Assert.True(calc.Messages.HasMsgs(EMsgType.Calculation_Errors));
            Assert.Contains("Geometry", calc.Messages.GetMsgList().Single().ToString());
        }

        [Fact]
        public void RunChecksPreparesCalculatesEachLoadCaseAndRepeats()
        {
            CTestCalc calc = new CTestCalc();
            calc.SetGeometry();
            // Two passes on the same object show that a second run gives the same step sequence.
            for (int run = 0; run < 2; run++)
            {
                calc.Steps.Clear();
                calc.CalcDesignParameters();
                Assert.True(calc.CalcDesignResistances());
                Assert.Equal(new[] { "check", "prepare", "lc0", "lc1", "after" }, calc.Steps);
            }
            Assert.Equal(20.0, ((CDoubleRes)calc.MainResults[1].GetResult("", "N")).Value);
        }

        [Fact]
        public void FailedChecksAreReportedAsFailedAndMissingResultsPrintEmpty()
        {
            CCalcRess res = new CCalcRess(null, null);
            res.AddResult(new CCheckRes("chk", "", "a <= b", false, "", "", ""));
            res.AddResult(new CCheckRes("util", "U", 1.2, "eta", null, true, "", "", ""));
            Assert.False(((CCheckRes)res.GetResult("", "chk")).Passed);
            Assert.Contains("Failed", res.GetResult("", "chk").ToLongString());
            Assert.False(((CCheckRes)res.GetResult("", "util")).Passed);
            // The lookup of an unknown name returns null, and ToLongString on that null still
            // gives an empty string.
            Assert.Null(res.GetResult("", "TXT-1"));
            Assert.Equal("", res.GetResult("", "TXT-1").ToLongString());
        }

        [Fact]
        public void TextOutputLaysOutHeadingsTextTablesGraphicsAndMessages()
        {
            StringWriter writer = new StringWriter();
            CTextDocumentOutput output = new CTextDocumentOutput(writer);
            output.AddHeading("Report");
            output.IncHeadingLevel();
            output.AddHeading("Part");
            output.AddText("text").SetBold();
            ITable table = output.AddTable(2, "cap");
            table.HeaderRowCount = 1;
            table.AddRow("a", "bb");
            table.AddRow("ccc", 4);
            output.AddGraphic(null, "G");
            CMessages msgs = new CMessages();
            msgs.AddMsg(new CMsg(EMsgType.Critical, null, "Joint", "{0} too thin", "Plate"));
            msgs.Output(output, "g");
            output.Flush();
            // The table pads the first column to its widest cell (3) plus two spaces. The rule
            // under the header row spans the total width, 3 + 2 + 2 = 7. The critical message
            // prints as Error with {0} filled in.
            Assert.Equal("\n# Report\n\n## Part\ntext\ncap\na    bb\n-------\nccc  4\n[Graphic: G]\nError: Joint: Plate too thin\n",
                writer.ToString().Replace("\r\n", "\n"));
        }
    }
}
