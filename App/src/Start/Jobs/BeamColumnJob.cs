using System.IO;
using App.Joints;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_App;

namespace App.Start
{
    /// <summary>
    /// Composite joint with a fin plate and a contact plate (BeamColumnJoint). Input: the composite joint's data (see CCompositeJob), plate, plateLength, plateTopOffset, bolts, e2, e1, weld, contactPlate, contactPlateHeight.
    /// </summary>
    public class BeamColumnJob : CJob
    {
        public override string Name
        {
            get { return "beamcolumn"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            BeamColumnJoint joint = new BeamColumnJoint("beamcolumn", "Fin plate composite joint", new CMessages());
            CCompositeJob.SetJoint(joint, input);
            joint.SetSectionData(CJobHelper.Read<CRect_Section>(input, "plate"), input.GetDouble("plateLength"), input.GetDouble("plateTopOffset"));
            joint.SetBoltData(CJobHelper.Read<CBoltPattern>(input, "bolts"), input.GetDouble("e2"), input.GetDouble("e1"));
            joint.SetWeldData(CJobHelper.Read<CWeld>(input, "weld"));
            joint.SetContactPlate(CJobHelper.Read<CRect_Section>(input, "contactPlate"), input.GetDouble("contactPlateHeight"));
            return CJobHelper.Calculate(joint, aOut);
        }
    }
}
