using System.IO;
using App.Joints;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_App;

namespace App.Start
{
    /// <summary>
    /// Composite joint with a contact plate welded to the column and weld sizing (BeamToColumnJoint2). Input: the composite joint's data (see CCompositeJob), contactPlate, contactPlateHeight, compLength, compWidth, plateLength, plateWidth, r_0, t2_Additional, t2_Avail, t2_Req, t3_Bear, t3_Avail, t3_Req, Z_heff_Plate.
    /// </summary>
    public class BeamToColumn2Job : CJob
    {
        public override string Name
        {
            get { return "beamtocolumn2"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            BeamToColumnJoint2 joint = new BeamToColumnJoint2("beamtocolumn2", "Welded contact plate joint", new CMessages());
            CCompositeJob.SetJoint(joint, input);
            joint.SetContactPlate(CJobHelper.Read<CRect_Section>(input, "contactPlate"), input.GetDouble("contactPlateHeight"), input.GetDouble("compLength"),
                input.GetDouble("compWidth"), input.GetDouble("plateLength"), input.GetDouble("plateWidth"), input.GetDouble("r_0"));
            joint.SetPlateThicknesses(input.GetDouble("t2_Additional"), input.GetDouble("t2_Avail"), input.GetDouble("t2_Req"), input.GetDouble("t3_Bear"),
                input.GetDouble("t3_Avail"), input.GetDouble("t3_Req"), input.GetDouble("Z_heff_Plate"));
            return CJobHelper.Calculate(joint, aOut);
        }
    }
}
