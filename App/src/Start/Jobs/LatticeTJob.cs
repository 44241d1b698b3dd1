using System.IO;
using App.JointChecks;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_App;

namespace App.Start
{
    /// <summary>
    /// T, Y or X joint of one brace on a chord, or a plate to chord joint (LatticeGirderJointCheck,
    /// EN 1993-1-8 chapter 7). Input as latticek, with brace, theta, isXJoint and, for a cranked
    /// chord, crankAngle instead of the two braces.
    /// </summary>
    public class LatticeTJob : CJob
    {
        public override string Name
        {
            get { return "latticet"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            LatticeGirderJointCheck joint = new LatticeGirderJointCheck("latticet", "T, Y or X joint", new CMessages());
            CLatticeJob.SetGeneral(joint, input);
            CSteelSection brace = CJobHelper.Read<CSteelSection>(input, "brace");
            joint.SetBrace(brace, null, CJobHelper.Fy(brace), CJobHelper.Fu(brace), CJobHelper.Angle(input, "theta"), input.GetBool("isXJoint", false),
                input.Has("crankAngle") ? CJobHelper.Angle(input, "crankAngle") : double.NaN);
            CLatticeJob.SetLoads(joint, input);
            int code = CJobHelper.Calculate(joint, aOut);
            if (code != 1)
            {
                // tension takes the first resistance, compression the second
                foreach (int lc in joint.LoadCaseSet.Keys)
                    CLatticeJob.WriteUtilisation(aOut, lc, 1, joint.N_1_Ed(lc), joint.N_1_Ed(lc) >= 0 ? joint.ResistanceByLoadCase[lc] : joint.SecondaryResistanceByLoadCase[lc]);
            }
            return code;
        }
    }
}
