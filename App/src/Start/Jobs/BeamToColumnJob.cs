using System.IO;
using App.Joints;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_App;

namespace App.Start
{
    /// <summary>
    /// Composite bolted end-plate joint by T-stubs (BeamToColumnJoint). Input: the composite joint's data (see CCompositeJob), plate, b_p, plateTopOffset, bolts, e1, w, flangeWeld, webWeld and the calculation options hasConstructionStateShear, hasConstructionStateCompression, hasShearCheckState, hasCompressionCheckState (false).
    /// </summary>
    public class BeamToColumnJob : CJob
    {
        public override string Name
        {
            get { return "beamtocolumn"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            BeamToColumnJoint joint = new BeamToColumnJoint("beamtocolumn", "Composite end-plate joint", new CMessages());
            CCompositeJob.SetJoint(joint, input);
            joint.SetPlateData(CJobHelper.Read<CRect_Section>(input, "plate"), input.GetDouble("b_p"), input.GetDouble("plateTopOffset"));
            joint.SetBoltPattern(CJobHelper.Read<CBoltPattern>(input, "bolts"), input.GetDouble("e1"), input.GetDouble("w"));
            joint.SetWelds(CJobHelper.Read<CWeld>(input, "flangeWeld"), CJobHelper.Read<CWeld>(input, "webWeld"));
            joint.SetCalculationOptions(input.GetBool("hasConstructionStateShear", false), input.GetBool("hasConstructionStateCompression", false),
                input.GetBool("hasShearCheckState", false), input.GetBool("hasCompressionCheckState", false));
            return CJobHelper.Calculate(joint, aOut);
        }
    }
}
