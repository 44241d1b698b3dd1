using System.IO;
using App.Joints;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_App;

namespace App.Start
{
    /// <summary>
    /// Composite joint with a welded seat plate and a contact plate (BeamColumnJointCheck). Input: the composite joint's data (see CCompositeJob), seatPlate, seatPlateLength, weld, contactPlate, contactPlateHeight.
    /// </summary>
    public class BeamColumnCheckJob : CJob
    {
        public override string Name
        {
            get { return "beamcolumncheck"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            BeamColumnJointCheck joint = new BeamColumnJointCheck("beamcolumncheck", "Welded contact plate composite joint", new CMessages());
            CCompositeJob.SetJoint(joint, input);
            joint.SetSeatPlate(CJobHelper.Read<CRect_Section>(input, "seatPlate"), input.GetDouble("seatPlateLength"), CJobHelper.Read<CWeld>(input, "weld"));
            joint.SetContactPlate(CJobHelper.Read<CRect_Section>(input, "contactPlate"), input.GetDouble("contactPlateHeight"));
            return CJobHelper.Calculate(joint, aOut);
        }
    }
}
