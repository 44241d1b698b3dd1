using System.IO;
using App.Joints;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_App;

namespace App.Start
{
    /// <summary>
    /// Welded composite joint, column web in construction and final stage (ColumnWebCheck). Input: the composite joint's data (see CCompositeJob), flangeWeld, webWeld.
    /// </summary>
    public class ColumnWebJob : CJob
    {
        public override string Name
        {
            get { return "columnweb"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            ColumnWebCheck joint = new ColumnWebCheck("columnweb", "Welded composite joint", new CMessages());
            CCompositeJob.SetJoint(joint, input);
            joint.SetWelds(CJobHelper.Read<CWeld>(input, "flangeWeld"), CJobHelper.Read<CWeld>(input, "webWeld"));
            return CJobHelper.Calculate(joint, aOut);
        }
    }
}
