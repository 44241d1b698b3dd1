/*
 * Runs the "beamtocolumn3" job: it loads the input file named by the first argument, builds a
 * BeamToColumnJoint3, and fills the shared composite data through CCompositeJob.SetJoint. It then
 * sets the two plates, the two bolt patterns and the contact plate, and returns the exit code of
 * CJobHelper.Calculate.
 */
using System.IO;
using App.Joints;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_App;

namespace App.Start
{
    /// <summary>
    /// Composite joint with double bolted plates (BeamToColumnJoint3). Input: the composite joint's data (see CCompositeJob), outerPlate, outerPlateLength, innerPlate, innerPlateLength, plateOffset, outerBolts, outerE1, outerE2, innerBolts, innerE1, innerE2, contactPlate, contactPlateHeight.
    /// </summary>
    public class BeamToColumn3Job : CJob
    {
        public override string Name
        {
            get { return "beamtocolumn3"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            BeamToColumnJoint3 joint = new BeamToColumnJoint3("beamtocolumn3", "Double plate composite joint", new CMessages());
            CCompositeJob.SetJoint(joint, input);
            joint.SetSectionData(CJobHelper.Read<CRect_Section>(input, "outerPlate"), input.GetDouble("outerPlateLength"),
                CJobHelper.Read<CRect_Section>(input, "innerPlate"), input.GetDouble("innerPlateLength"), input.GetDouble("plateOffset"));
            // The outer bolts go to the bottom pattern and the inner bolts to the top one, each
            // with its own e1 and e2.
            joint.SetBottomBoltPattern(CJobHelper.Read<CBoltPattern>(input, "outerBolts"), input.GetDouble("outerE1"), input.GetDouble("outerE2"));
            joint.SetTopBoltPattern(CJobHelper.Read<CBoltPattern>(input, "innerBolts"), input.GetDouble("innerE1"), input.GetDouble("innerE2"));
            joint.SetContactPlate(CJobHelper.Read<CRect_Section>(input, "contactPlate"), input.GetDouble("contactPlateHeight"));
            // Input errors thrown above escape to the caller; otherwise the code is 0, 1 or 3 as
            // CJobHelper.Run decides.
            return CJobHelper.Calculate(joint, aOut);
        }
    }
}
