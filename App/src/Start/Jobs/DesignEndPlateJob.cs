using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using CrhsJointDesign;
using RALDATIA.Library.BaseApplication;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.JointDesign;
using static RALDATIA.Eurocode.EN1993_App;
using static RALDATIA.Eurocode.EN1993_1_1;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;
using static RALDATIA.Eurocode.EN1993_1_8;

namespace App.Start
{
    /// <summary>
    /// Automatic design of a bolted end-plate beam-to-column joint (EndPlateDesigner): the beam and
    /// the column, the options of the sweep (row kinds, plate sides, haunches, stiffeners, web
    /// plates), the bolt sets, plate thicknesses and plate steels it sweeps, the load cases and the
    /// sort keys (sort = names of Sortcase). Then one line per verified candidate in sorted order
    /// with its key values. SI units (m, N, Nm, Pa).
    /// </summary>
    public class DesignEndPlateJob : CJob
    {
        public override string Name
        {
            get { return "design-endplate"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            // The candidates write no batch lines (CCalc_EP appends one per load case in batch mode).
            CAppInfo.SetStartMode(CAppInfo.EStartMode.Normal);
            CIH_Section beam = CJobHelper.Section(input, "beam");
            CIH_Section column = input.Has("column") ? CJobHelper.Section(input, "column") : null;
            EndPlateDesigner designer = new EndPlateDesigner(input.GetBool("startRows", true), input.GetBool("middleRows", false), input.GetBool("endRows", false),
                input.GetBool("rightSide", true), input.GetBool("leftSide", false), input.GetBool("allowStiffeners", false), input.GetBool("allowShearStiffeners", false),
                input.GetBool("allowNoHaunch", false), input.GetBool("allowLowerHaunch", false), input.GetBool("allowWebPlates", false), input.GetBool("requireDuctility", false),
                false, input.GetDouble("maxHaunchFactor", 1), input.GetDouble("maxBoltCount"), input.GetBool("allowMissingColumn", false), 0, false,
                input.GetDouble("beamBucklingLength"), input.GetBool("isBracedFrame", true), input.GetBool("is_Kb_div_Kc_greater_01", false),
                input.GetEnum("globalAnalysis", EGlobalAnalysis.Elastic), input.GetEnum("designMethod", EJointDesignMethod.Elastic),
                CCalc_FrameJoint.MNInteractionConsiderationType.None, beam, input.GetDouble("beamAngle", 0), column, input.GetBool("isTopOfColumn", false),
                input.GetDouble("columnExtentLimit"), false, false, BoltSets(input), input.GetDoubles("plateSizes"), PlateSteels(input),
                input.GetEnum("stiffnessClass", EStiffnessClassification.None), LoadCases(input), input.GetEnum<ENationalAnnex>("annex"));
            IList<CCalc_EP> results = designer.GetResults(SortCases(input));
            aOut.WriteLine("verified candidates: " + results.Count);
            for (int i = 0; i < results.Count; i++)
                aOut.WriteLine((i + 1) + ". " + Keys(results[i]));
            foreach (string message in designer.Messages)
                aOut.WriteLine(message);
            return 0;
        }

        /// <summary>The key values of a candidate (of load case 1 where they depend on it).</summary>
        internal static string Keys(CCalc_EP aJoint)
        {
            int stiffeners = (aJoint.IsBottomStiff || aJoint.IsRightWebPlate ? 1 : 0) + (aJoint.IsTopStiff || aJoint.IsLeftWebPlate ? 1 : 0) + (aJoint.IsDiagStiff ? 1 : 0);
            int haunches = (aJoint.Is_LowerHaunch__1 ? 1 : 0) + (aJoint.Is_UpperHaunch__1 ? 1 : 0);
            return string.Format(CultureInfo.InvariantCulture,
                "stiffeners = {0}, haunches = {1}, bolts = {2} x M{3:0}, rows = {4}, t_p = {5:0} mm, a_f = {6:0} mm, a_w = {7:0} mm, S_j,ini = {8:0.0} kNm/rad, M_j,Rd = {9:0.00} kNm, V_j,Rd = {10:0.00} kN",
                stiffeners, haunches, aJoint.TotalBoltCount, aJoint.BoltPattern.d * 1e3, aJoint.P1SpacingCount, aJoint.t_pl * 1e3, aJoint.a_f * 1e3, aJoint.a_w * 1e3,
                aJoint.Get_S_j_ini(0) / 1e3, aJoint.Get_M_j_Rd(0) / 1e3, aJoint.Get_V_j_Rd(0) / 1e3);
        }

        /// <summary>bolts = count, then boltN = name with .class, .d, .d_0, .A, .A_s, .k_b, .m_n, .h_w, .n_Washer, .s, .d_2, .isShearPlaneInThread.</summary>
        internal static List<CBoltPattern> BoltSets(CInput aInput)
        {
            List<CBoltPattern> bolts = new List<CBoltPattern>();
            for (int i = 1; i <= aInput.GetInt("bolts"); i++)
            {
                string p = "bolt" + i;
                bolts.Add(new CBoltPattern(aInput.GetString(p), "", new double[0], new double[0], aInput.GetDouble(p + ".d"), aInput.GetDouble(p + ".d_0"),
                    aInput.GetDouble(p + ".A"), aInput.GetDouble(p + ".A_s"), aInput.GetDouble(p + ".k_b"), aInput.GetDouble(p + ".m_n"), aInput.GetDouble(p + ".h_w"),
                    aInput.GetInt(p + ".n_Washer"), aInput.GetDouble(p + ".s"), aInput.GetDouble(p + ".d_2"), aInput.GetBool(p + ".isShearPlaneInThread"), false,
                    aInput.GetEnum<EBoltClass>(p + ".class"), false));
            }
            return bolts;
        }

        /// <summary>plateSteels = count, then plateSteelN = name with .t (thickness bounds), .f_y and .f_u (one fewer), .grade.</summary>
        internal static List<CSteel> PlateSteels(CInput aInput)
        {
            List<CSteel> steels = new List<CSteel>();
            for (int i = 1; i <= aInput.GetInt("plateSteels"); i++)
            {
                string p = "plateSteel" + i;
                double[] t = aInput.GetDoubles(p + ".t");
                steels.Add(new CSteel(aInput.GetString(p), t, aInput.GetDoubles(p + ".f_y"), t, aInput.GetDoubles(p + ".f_u"), aInput.GetEnum<ESteelgradeFromEC3>(p + ".grade")));
            }
            return steels;
        }

        /// <summary>lcs, then per load case lcN.name and the forces N_b, N_other, V_b, V_other, M_b, M_other, N_c1, M_c1, V_c1 (0 where left out).</summary>
        internal static List<CheckDataHolder.CheckData> LoadCases(CInput aInput)
        {
            List<CheckDataHolder.CheckData> loads = new List<CheckDataHolder.CheckData>();
            for (int lc = 0; lc < aInput.GetInt("lcs"); lc++)
            {
                string p = "lc" + (lc + 1) + ".";
                loads.Add(new CheckDataHolder.CheckData(aInput.GetString(p + "name"), lc, false, aInput.GetDouble(p + "N_b", 0), aInput.GetDouble(p + "N_other", 0),
                    aInput.GetDouble(p + "V_b", 0), aInput.GetDouble(p + "V_other", 0), aInput.GetDouble(p + "M_b", 0), aInput.GetDouble(p + "M_other", 0),
                    aInput.GetDouble(p + "N_c1", 0), aInput.GetDouble(p + "M_c1", 0), aInput.GetDouble(p + "V_c1", 0)));
            }
            return loads;
        }

        /// <summary>sort = Sortcase names separated by commas or blanks; none for the designer's own order.</summary>
        internal static List<Sortcase> SortCases(CInput aInput)
        {
            if (!aInput.Has("sort"))
                return null;
            List<Sortcase> cases = new List<Sortcase>();
            foreach (string name in aInput.GetString("sort").Split(new[] { ',', ' ', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Sortcase value;
                if (!Enum.TryParse(name, out value))
                    throw new CInputException(string.Format("sort: unknown key '{0}' (keys: {1})", name, string.Join(", ", Enum.GetNames(typeof(Sortcase)))));
                cases.Add(value);
            }
            return cases;
        }
    }
}
