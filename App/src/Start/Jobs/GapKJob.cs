/*
 * Builds and checks a KT gap joint of three braces on a chord. The lattice general data go in
 * first, then the three braces (each with its yield strength and angle) and the eccentricity
 * ratio, then the loads, the same order the gussetbrace job uses. After CJobHelper.Calculate,
 * unless it returns 1, one line per load case gives the minimum resistance and two utilisations.
 */
using System.Globalization;
using System.IO;
using App.Joints;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_App;

namespace App.Start
{
    /// <summary>
    /// KT gap joint of three braces on a chord (GapKJoint). Input as latticek with brace3/theta3
    /// and the eccentricity as ratio e/h_0 (eccentricityRatio).
    /// </summary>
    public class GapKJob : CJob
    {
        public override string Name
        {
            get { return "gapk"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            GapKJoint joint = new GapKJoint("gapk", "KT joint", new CMessages());
            CLatticeJob.SetGeneral(joint, input);
            CSteelSection[] braces = new CSteelSection[3];
            for (int i = 0; i < 3; i++)
                braces[i] = CJobHelper.Read<CSteelSection>(input, "brace" + (i + 1));
            // Each brace's yield strength comes from its own section through CJobHelper.Fy; the
            // eccentricity goes in as a ratio, not a length.
            joint.SetBraces(braces[0], null, CJobHelper.Fy(braces[0]), CJobHelper.Angle(input, "theta1"), braces[1], null, CJobHelper.Fy(braces[1]), CJobHelper.Angle(input, "theta2"),
                braces[2], null, CJobHelper.Fy(braces[2]), CJobHelper.Angle(input, "theta3"), input.GetDouble("eccentricityRatio"));
            CLatticeJob.SetLoads(joint, input);
            int code = CJobHelper.Calculate(joint, aOut);
            // The per-load-case arrays are read only when Calculate returns something other than
            // 1.
            if (code != 1)
            {
                // LoadCaseSet keys are 0-based indices into the result arrays, so LC shows lc + 1,
                // and N_Rd is divided by 1e3 for kN.
                foreach (int lc in joint.LoadCaseSet.Keys)
                    aOut.WriteLine(string.Format(CultureInfo.InvariantCulture, "LC{0}: N_Rd = {1:0.#} kN, utilisation brace 1+3 = {2:0.###}, brace 2 = {3:0.###}", lc + 1, joint.minimumResistances[lc] / 1e3, joint.firstBraceUtilisation[lc], joint.secondBraceUtilisation[lc]));
            }
            return code;
        }
    }
}
