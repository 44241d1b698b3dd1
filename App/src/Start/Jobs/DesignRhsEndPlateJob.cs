using System.Collections.Generic;
using System.Globalization;
using System.IO;
using CrhsJointDesign;
using RALDATIA.Eurocode.JointCalc;
using static RALDATIA.Eurocode.EN1993_App;
using static RALDATIA.Eurocode.EN1993_1_1;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;

namespace App.Start
{
    /// <summary>
    /// Automatic design of an RHS end-plate splice (RhsEndPlateDesigner): the member (and the other
    /// member, if it differs), flush or extended plates and the load sets go to the designer, which
    /// sweeps its own ranges (grade 10.9 bolts of 16 to 36 mm, plates of 20 to 40 mm, added bolt
    /// rows) and keeps the candidates its check passes. Then one line per verified candidate in the
    /// designer's order: bolt count, bolt diameter, plate thickness and the highest utilisation.
    /// SI units (m, N, Nm, Pa).
    /// </summary>
    public class DesignRhsEndPlateJob : CJob
    {
        public override string Name
        {
            get { return "design-rhsendplate"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            CRHS_Section member = Member(input, "member");
            int lcs = input.GetInt("lcs");
            RhsEndPlateDesigner.LoadSet[] loads = new RhsEndPlateDesigner.LoadSet[lcs];
            for (int lc = 0; lc < lcs; lc++)
            {
                string p = "lc" + (lc + 1) + ".";
                loads[lc] = new RhsEndPlateDesigner.LoadSet(input.GetString(p + "name"), input.GetDouble(p + "M_Ed", 0), input.GetDouble(p + "N_Ed", 0),
                    input.GetDouble(p + "V_Ed", 0));
            }
            RhsEndPlateDesigner designer = new RhsEndPlateDesigner(member, input.Has("member2") ? Member(input, "member2") : null,
                input.GetBool("extended"), loads, input.GetEnum<ENationalAnnex>("annex"));
            IList<CCalc_EP_RHS> results = designer.GetResults();
            aOut.WriteLine("verified candidates: " + results.Count);
            for (int i = 0; i < results.Count; i++)
            {
                double[] keys = designer.GetKeys(results[i]);
                aOut.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}. bolts = {1}, d = {2:0} mm, t_p = {3:0} mm, utilisation = {4:0.000} (LC {5})",
                    i + 1, keys[0], keys[1] * 1e3, keys[2] * 1e3, results[i].WorstLCUtils.util_Max, results[i].WorstLC + 1));
            }
            return 0;
        }

        /// <summary>A rectangular hollow section NAME: .B, .H, .T, .r_i, .r_o, .f_y, .f_u, .grade.</summary>
        internal static CRHS_Section Member(CInput aInput, string aName)
        {
            return new CRHS_Section(aInput.GetString(aName), aInput.GetDouble(aName + ".B"), aInput.GetDouble(aName + ".H"), aInput.GetDouble(aName + ".T"),
                aInput.GetDouble(aName + ".r_i"), aInput.GetDouble(aName + ".r_o"), aInput.GetDouble(aName + ".f_y"), aInput.GetDouble(aName + ".f_u"),
                aInput.GetEnum<ESteelgradeFromEC3>(aName + ".grade"));
        }
    }
}
