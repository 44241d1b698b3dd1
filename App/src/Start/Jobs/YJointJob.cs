using System.Globalization;
using System.IO;
using App.Joints;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_App;

namespace App.Start
{
    /// <summary>
    /// T, Y or X joint of one brace on a chord (YJoint). Input as latticet without isXJoint.
    /// </summary>
    public class YJointJob : CJob
    {
        public override string Name
        {
            get { return "yjoint"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            YJoint joint = new YJoint("yjoint", "T, Y or X joint", new CMessages());
            CLatticeJob.SetGeneral(joint, input);
            CSteelSection brace = CJobHelper.Read<CSteelSection>(input, "brace");
            joint.SetBrace(brace, null, CJobHelper.Fy(brace), CJobHelper.Angle(input, "theta"));
            CLatticeJob.SetLoads(joint, input);
            int code = CJobHelper.Calculate(joint, aOut);
            if (code != 1)
            {
                foreach (int lc in joint.LoadCaseSet.Keys)
                    aOut.WriteLine(string.Format(CultureInfo.InvariantCulture, "LC{0}: N_Rd = {1:0.#} kN, utilisation = {2:0.###}", lc + 1, joint.minimumResistances[lc] / 1e3, joint.utilisations[lc]));
            }
            return code;
        }
    }
}
