using System.Globalization;
using System.IO;
using App.JointChecks;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_App;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;
using static RALDATIA.Eurocode.EN1993_1_8;

namespace App.Start
{
    /// <summary>
    /// Bolted end plate on a rectangular hollow section (CCalc_EP_RHS), a splice of two members:
    /// the members, the end plates, the bolts (rows on two or four sides), the welds and the load
    /// cases go through the calculation's setters; the calculation runs and writes its report;
    /// then per load case the tension (or compression), moment and shear resistances, the
    /// governing failure mode and the utilisation. SI units (m, N, Nm, Pa).
    /// </summary>
    public class RhsEndPlateJob : CJob
    {
        public override string Name
        {
            get { return "rhsendplate"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            CCalc_EP_RHS calc = new CCalc_EP_RHS(Name, input.GetString("name", Name), new CMessages());
            calc.SetGeneralData(false, 0, false, 0, true, true, input.GetEnum<ENationalAnnex>("annex"), EGlobalAnalysis.Elastic,
                EJointDesignMethod.Elastic, CCalc_FrameJoint.MNInteractionConsiderationType.None, false);
            CRHS_Section member = DesignRhsEndPlateJob.Member(input, "member");
            calc.SetSectionData(member, input.Has("member2") ? DesignRhsEndPlateJob.Member(input, "member2") : member, CCalc_EP_RHS.EConfiguration.Splice,
                input.GetEnum("designMethod", CCalc_EP_RHS.EJDM.Full), null, null);
            CRect_Section plate = FinPlateJob.Plate(input);
            calc.SetPlateData(plate, input.GetDouble("plate.b"), plate, input.GetDouble("plate.b"));
            bool fourSided = input.GetBool("fourSided");
            calc.SetBoltData(FinPlateJob.Bolts(input), fourSided, input.GetInt("n_v"), input.GetDouble("p_v"), input.GetDouble("gauge"),
                input.GetDouble("topRow"), fourSided ? input.GetInt("n_h") : 0, fourSided ? input.GetDouble("p_h") : 0, fourSided ? input.GetDouble("topDist") : 0);
            calc.SetWeldData(input.GetDouble("a1"), input.GetDouble("a2"), input.GetBool("useMainProfileWeld", true));
            int lcs = FinPlateJob.AddLoadCases(calc, input);
            int code = FinPlateJob.Report(calc, aOut);
            // the results by the names the calculation gives them; UtilsList follows the load cases
            for (int lc = 0; lc < lcs && calc.MainResults.ContainsKey(lc); lc++)
            {
                CCalcRess res = calc.MainResults[lc];
                CCalc_EP_RHS.Utils u = calc.UtilsList[lc];
                aOut.WriteLine(string.Format(CultureInfo.InvariantCulture,
                    "LC {0} {1}: N_Rd = {2} kN, M_j,Rd = {3} kNm, V_Rd = {4} kN, governing: {5}, u_N = {6:0.000}, u_V = {7:0.000}, u_M = {8:0.000}, u_M+N = {9:0.000}, utilisation = {10:0.000}",
                    lc + 1, calc.LoadCaseSet[lc].Name, Value(res, 105781, 1e3), Value(res, 86492, 1e3), Value(res, 3193, 1e3),
                    ((CEnumRes)res.GetResult("", StringResources.Get(86077))).Value, u.util_N, u.util_V, u.util_M, u.util_MN, u.util_Max));
            }
            return code;
        }

        private static string Value(CCalcRess aRes, int aName, double aScale)
        {
            CDoubleRes res = aRes.GetResult("", StringResources.Get(aName)) as CDoubleRes;
            return res == null ? "-" : (res.Value / aScale).ToString("0.00", CultureInfo.InvariantCulture);
        }
    }
}
