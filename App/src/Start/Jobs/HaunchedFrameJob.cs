using System.IO;
using App.Joints;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_App;

namespace App.Start
{
    /// <summary>
    /// Welded beam-to-column frame joint with haunches (HaunchedFrameJoint). Input: the frame
    /// joint's data (see CFrameJob), flangeWeld, webWeld.
    /// </summary>
    public class HaunchedFrameJob : CJob
    {
        public override string Name
        {
            get { return "haunchedframe"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            HaunchedFrameJoint joint = new HaunchedFrameJoint("haunchedframe", "Haunched frame joint", new CMessages());
            CFrameJob.SetJoint(joint, input);
            joint.SetWelds(CJobHelper.Read<CWeld>(input, "flangeWeld"), CJobHelper.Read<CWeld>(input, "webWeld"));
            return CJobHelper.Calculate(joint, aOut);
        }
    }
}
