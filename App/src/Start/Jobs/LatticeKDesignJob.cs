using System.IO;
using App.Joints;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_App;

namespace App.Start
{
    /// <summary>
    /// K joint of circular hollow sections (LatticeGirderJointDesign, memberConfig KGirder).
    /// Input as latticek, the eccentricity given as ratio e/h_0 (eccentricityRatio).
    /// </summary>
    public class LatticeKDesignJob : CJob
    {
        public override string Name
        {
            get { return "latticekdesign"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            LatticeGirderJointDesign joint = new LatticeGirderJointDesign("latticekdesign", "K joint", new CMessages());
            CLatticeJob.SetGeneral(joint, input);
            CSteelSection brace1 = CJobHelper.Read<CSteelSection>(input, "brace1");
            CSteelSection brace2 = CJobHelper.Read<CSteelSection>(input, "brace2");
            joint.SetBraces(brace1, null, CJobHelper.Fy(brace1), CJobHelper.Angle(input, "theta1"), brace2, null, CJobHelper.Fy(brace2), CJobHelper.Angle(input, "theta2"), input.GetDouble("eccentricityRatio"));
            CLatticeJob.SetLoads(joint, input);
            int code = CJobHelper.Calculate(joint, aOut);
            // Results only follow a code other than 1, which is the failure code.
            if (code != 1)
            {
                foreach (int lc in joint.LoadCaseSet.Keys)
                {
                    // Brace 1 is checked against chord face failure and brace 2 against punching
                    // shear.
                    CLatticeJob.WriteUtilisation(aOut, lc, 1, joint.N_1_Ed(lc), joint.chordFaceResistances[lc]);
                    CLatticeJob.WriteUtilisation(aOut, lc, 2, joint.N_2_Ed(lc), joint.punchingResistances[lc]);
                }
            }
            return code;
        }
    }
}
