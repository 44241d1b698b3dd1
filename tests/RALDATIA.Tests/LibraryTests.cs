/*
 * Checks the library beneath the jobs: the convert job's round trip of the materials example, undo
 * and redo of single and grouped commands, the messages the data check sets on a small test
 * object, and the formatting of SI values in display units. Each test builds its own tree through
 * ReadTree or a fresh manager.
 */
using System.Collections.Generic;
using System.IO;
using App.Start.Jobs;
using RALDATIA.Library.Database;
using RALDATIA.Library.DataObj;
using RALDATIA.Library.DataObj.Commands;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Units;
using Xunit;

namespace RALDATIA.Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// Reads a file into a new root whose manager comes from the convert job, and fails the
        /// test if reading does not succeed.
        /// </summary>
        private static CRootDataObj ReadTree(string aPath)
        {
            CRootDataObj root = new CRootDataObj("", EDataObjFlags.None, ConvertJob.CreateDataObjManager());
            Assert.True(root.ReadFromFile(aPath));
            return root;
        }

        [Fact]
        public void ConvertWritesTheMaterialsEncryptedAndReadsThemBackEqual()
        {
            string output;
            string outPath = Path.Combine(Path.GetTempPath(), "raldatia-materials.dat");
            Assert.Equal(0, TestPaths.RunJob(out output, "convert", TestPaths.Example("materials.xml"), outPath));
            Assert.Contains("4 objects", output);
            // The written file must not show the class name in plain text, yet reading it back
            // must give data equal to the XML source.
            Assert.DoesNotContain("CSteel", File.ReadAllText(outPath));

            CRootDataObj plain = ReadTree(TestPaths.Example("materials.xml"));
            CRootDataObj read = ReadTree(outPath);
            Assert.True(read.IsEqualData(plain, false, false));
            CSteel steel = (CSteel)read.GetObj("TXT-7075|Materials|S235");
            // fy depends on its argument: 0.02 gives 235 MPa, while 0.05 gives 215 MPa.
            Assert.Equal(235e6, steel.fy(0.02));
            Assert.Equal(215e6, steel.fy(0.05));

            // A missing input file makes the convert job exit with 1 and name that file in its
            // output.
            Assert.Equal(1, TestPaths.RunJob(out output, "convert", "no-such-file.xml", outPath));
            Assert.Contains("no-such-file.xml", output);
        }

        [Fact]
        public void CommandsUndoAndRedoSingleAndGrouped()
        {
            CRootDataObj root = ReadTree(TestPaths.Example("materials.xml"));
            CMaterials materials = (CMaterials)root.SubObj("Materials");
            CSteel steel = (CSteel)materials.SubObj("S235");
            CCommandManager commands = root.CommandManager;

            // Executing the command records it in the root's command manager, so Undo restores the
            // example's 210 GPa and Redo sets 200 GPa again.
            Assert.True(new CSetDataCmd(steel.E_Prop, 200e9).Execute());
            Assert.Equal(200e9, steel.E);
            Assert.True(commands.Undo());
            Assert.Equal(210e9, steel.E);
            Assert.True(commands.Redo());
            Assert.Equal(200e9, steel.E);

            // Clear is undone as a single step that brings all three materials back, still with
            // the redone modulus; the next Undo reverts the modulus, and a third finds nothing
            // left.
            materials.Clear();
            Assert.Equal(0, materials.Count);
            Assert.True(commands.Undo());
            Assert.Equal(3, materials.Count);
            Assert.Equal(200e9, ((CSteel)materials.SubObj("S235")).E);
            Assert.True(commands.Undo());
            Assert.Equal(210e9, ((CSteel)materials.SubObj("S235")).E);
            Assert.False(commands.Undo());
        }

        private class CCheckedObj : CDataObj
        {
            public CDoubleProp Value;

            public CCheckedObj(string aName, string aCaption, CDataObj aParent, int aIndex, EDataObjFlags aFlags)
                : base(aName, aCaption, aParent, aIndex, aFlags)
            {
                Value = new CDoubleProp("Value", this, 1, "Value", "", null);
            }

            /// <summary>
            /// Adds an error message under the key 'negative' that refers to Value; the test below
            /// expects it to be gone once an undo makes Value non-negative.
            /// </summary>
            protected override void DoCheckData()
            {
                if (Value.Value < 0)
                    DataMsgs.SetMsg("negative", new CDataMsg(EMsgType.error, EDataMsgOrigin.DATA, this, new CDataProp[] { Value }, "'{0}' is negative", Name));
            }
        }

        [Fact]
        public void DataCheckSetsAndDropsMessagesAfterChanges()
        {
            CDataObjManager manager = new CDataObjManager();
            manager.RegisterType("Root", typeof(CRootDataObj), new[] { typeof(CCheckedObj) });
            manager.RegisterType("Checked", typeof(CCheckedObj));
            CRootDataObj root = new CRootDataObj("", EDataObjFlags.None, manager);
            CCheckedObj obj = (CCheckedObj)root.AddSubObj(typeof(CCheckedObj), "A", 0, EDataObjFlags.None);

            new CSetDataCmd(obj.Value, -1.0).Execute();
            List<CMsg> msgs = new List<CMsg>(root.GetDataMsgs("", null).GetMsgList());
            Assert.Single(msgs);
            Assert.Equal("'A' is negative", msgs[0].ToString());
            Assert.Equal(EMsgType.error, root.DataMsgs.RelevantMsgType);

            root.CommandManager.Undo();
            Assert.False(root.GetDataMsgs("", null).HasMsgs());
        }

        [Fact]
        public void UnitsConvertSiValuesToTheDisplayUnit()
        {
            // Values are held in SI units: 12345 N shows as 12.35 kN, and 0.012 m shows as 12.0 mm
            // without the unit.
            Assert.Equal("12.35 kN", CUnts.GetFormattedValuePlusUnit(EUnit.kN, 12345));
            Assert.Equal(CUnts.GetUnit(EUnit.Force), CUnts.GetUnit(EUnit.F__kN_));
            Assert.Equal("235.00 N/mm²", CUnts.GetFormattedValuePlusUnit(EUnit.Stress, 235e6));
            Assert.Equal("12.0", CUnts.GetFormattedValue(EUnit.mm, 0.012));

            CRootDataObj root = ReadTree(TestPaths.Example("materials.xml"));
            CSteel steel = (CSteel)root.GetObj("TXT-7075|Materials|S235");
            Assert.Equal("78.50 kN/m^3", steel.Gamma_Prop.GetFormattedValuePlusUnit());
        }
    }
}
