using System.Collections.Generic;
using System.Globalization;
using System.IO;
using RALDATIA.MNInteraction;

namespace App.Start
{
    /// <summary>
    /// The simplified EC3 M-N limit diagrams (MN_EC3: linear, combined, 5 %) of the end-plate joint
    /// of the mn job, built from its moment resistances and its ductile M-N diagram.
    /// </summary>
    public class MnEc3Job : CJob
    {
        public override string Name
        {
            get { return "mnec3"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            // Reads and calculates as the mn job does; on null the messages are already printed.
            CCalc_EP_MN joint = MnJob.Calculate(aArgs, aOut);
            if (joint == null)
            {
                return 1;
            }
            foreach (int lc in joint.Lcs.Keys)
            {
                // Only the first beta entry of each load case feeds the EC3 diagrams.
                MNInfoContainer info = joint.JointsBeta[lc][0];
                // Without a reverse run the reverse moment resistance is 0; otherwise it is the
                // reverse table value with its sign flipped.
                double M_Rev_Rd = joint.revCalc == null ? 0 : -joint.revCalc.tableH[lc];
                // The ductile limits are indexed by beta as int first, then by load case.
                MN_EC3 ec3 = new MN_EC3(joint.MNInteractionConsideration, joint.tableH[lc], M_Rev_Rd, info, joint.MN_Limits_Ductile_Beta[(int)info.beta][lc]);
                Write(aOut, lc, "linear", ec3.MN_Limits_Linear);
                Write(aOut, lc, "combined", ec3.MN_Limits_Combined);
                Write(aOut, lc, "5 %", ec3.MN_Limits_FivePerCent);
            }
            return 0;
        }

        private static void Write(TextWriter aOut, int aLc, string aName, List<MN_Result_Container> aPoints)
        {
            aOut.WriteLine(string.Format(CultureInfo.InvariantCulture, "load case {0}: EC3 {1} M-N limits (M [Nm], N [N])", aLc, aName));
            foreach (MN_Result_Container point in aPoints)
            {
                aOut.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} {1}", point.M, point.N));
            }
        }
    }
}
