using System.IO;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_App;

namespace App.Start
{
    /// <summary>
    /// Angle brace bolted to a gusset plate welded to the chord (CCalc_LatticeGirder_FP_Brace).
    /// Input as latticek (brace 1 only), with braceSection (CL_Section), theta, plateSection
    /// (CRect_Section: thickness, height), b_p (plate width), z_FP_x, z_FP_y, boltPattern
    /// (CBoltPattern), e1 and e2.
    /// </summary>
    public class GussetBraceJob : CJob
    {
        public override string Name
        {
            get { return "gussetbrace"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            CCalc_LatticeGirder_FP_Brace joint = new CCalc_LatticeGirder_FP_Brace("gussetbrace", "Gusset plate brace", new CMessages());
            CLatticeJob.SetGeneral(joint, input);
            joint.SetTheta(CJobHelper.Angle(input, "theta"));
            joint.SetBraceSection(CJobHelper.Read<CL_Section>(input, "braceSection"), null);
            joint.SetPlateSection(CJobHelper.Read<CRect_Section>(input, "plateSection"), input.GetDouble("b_p"), input.GetDouble("z_FP_x"), input.GetDouble("z_FP_y"), null);
            joint.SetBoltPattern(CJobHelper.Read<CBoltPattern>(input, "boltPattern"), input.GetDouble("e2"), input.GetDouble("e1"));
            CLatticeJob.SetLoads(joint, input);
            int code = CJobHelper.Calculate(joint, aOut);
            if (code != 1)
            {
                foreach (int lc in joint.LoadCaseSet.Keys)
                    CLatticeJob.WriteUtilisation(aOut, lc, 1, joint.N_1_Ed(lc), joint.N_1_Ed(lc) >= 0 ? joint.N_1_t_Rd[lc] : joint.N_1_c_Rd[lc]);
            }
            return code;
        }
    }
}
