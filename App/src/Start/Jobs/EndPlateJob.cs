using System;
using System.Globalization;
using System.IO;
using System.Linq;
using RALDATIA.Eurocode;
using RALDATIA.Eurocode.Components;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Library.BaseApplication;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_App;
using static RALDATIA.Eurocode.EN1993_1_1;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;
using static RALDATIA.Eurocode.EN1993_1_8;

namespace App.Start
{
    /// <summary>
    /// Bolted end-plate beam-to-column joint (CCalc_EP): the beam and the column, the plate, the
    /// bolt pattern, the welds and the load cases go through the calculation's setters, the
    /// calculation runs (with its reverse-moment run where it makes one) and writes its report;
    /// then one line per load case: M_j,Rd, V_j,Rd, S_j,ini, the governing component and the
    /// utilisation (of M_j,Rd and V_j,Rd). SI units (m, N, Nm, Pa). With batch = path the calculation appends its CSV
    /// line per load case to that file (CAppInfo.BatchPath).
    /// </summary>
    public class EndPlateJob : CJob
    {
        public override string Name
        {
            get { return "endplate"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);

            CCalc_EP calc = new CCalc_EP("endplate", input.GetString("name", "endplate"), new CMessages());
            Read(input, calc, "");
            int lcs = input.GetInt("lcs");

            int code = FinPlateJob.Report(calc, aOut);

            for (int lc = 0; lc < lcs; lc++)
            {
                if (!calc.MainResults.ContainsKey(lc))
                    continue;
                CCalcRess res = calc.MainResults[lc];
                // For a negative moment the results are those of the reverse run.
                CCalc_EP run = calc.isNegMoment(lc) && calc.revCalc != null ? calc.revCalc : calc;
                double M_Rd = run.tableH[lc];
                double V_Rd = ((CDoubleRes)res.GetResult("", "V_Rd")).Value;
                double u = Math.Max(Math.Abs(calc.M_b_Ed(lc)) / M_Rd, Math.Abs(calc.V_b_Ed(lc)) / V_Rd);
                aOut.WriteLine(string.Format(CultureInfo.InvariantCulture,
                    "LC {0} {1}: M_j,Rd = {2:0.00} kNm, V_j,Rd = {3:0.00} kN, S_j,ini = {4:0.0} kNm/rad, governing: {5}, utilisation = {6:0.000}",
                    lc + 1, calc.LoadCaseSet[lc].Name, M_Rd / 1e3, V_Rd / 1e3, run.tableP[lc] / 1e3, run.MainFailureMode[lc], u));
            }
            return code;
        }

        /// <summary>
        /// Feeds an end-plate joint from the input through its own setters, under the names of
        /// examples/endplate.txt, each with an optional prefix (one joint of a
        /// configuration); a two-sided joint adds isDoubleSided, beam2 and the other beam's forces;
        /// batch (no prefix) sets the batch mode as there.
        /// Lengths in m, strengths in Pa, forces in N, moments in Nm.
        /// </summary>
        internal static void Read(CInput aInput, CCalc_EP aJoint, string aPrefix)
        {
            string p = aPrefix;
            aJoint.SetGeneralData(aInput.GetBool(p + "isDoubleSided", false), aInput.GetDouble(p + "pos_Z_beam2", 0), aInput.GetBool(p + "isOtherSideMresist", false),
                aInput.GetDouble(p + "L_b", 0), aInput.GetBool(p + "isBraced", true), aInput.GetBool(p + "is_Kb_div_Kc_greater_01", true),
                aInput.GetEnum<ENationalAnnex>(p + "annex"), aInput.GetEnum(p + "globalAnalysis", EN1993_1_8.EGlobalAnalysis.Elastic),
                aInput.GetEnum(p + "jointDesignMethod", EN1993_1_8.EJointDesignMethod.Elastic), aInput.GetEnum(p + "mnInteraction", CCalc_FrameJoint.MNInteractionConsiderationType.None),
                aInput.GetBool(p + "betaIsAssumedAs1", false));
            aJoint.SetBeam1(CJobHelper.Section(aInput, p + "beam"), null, null, aInput.GetDouble(p + "beam.inclination", 0));
            if (aInput.Has(p + "beam2"))
            {
                aJoint.SetBeam2(CJobHelper.Section(aInput, p + "beam2"), null, aInput.GetDouble(p + "beam2.inclination", 0));
            }
            aJoint.SetSupportMember(CJobHelper.Section(aInput, p + "column"), aInput.GetEnum(p + "connFace", EConnFace.IH_F), aInput.GetBool(p + "isTopOfColumn", false),
                aInput.GetDouble(p + "colExt", 0), false, double.NaN, double.NaN, null);
            aJoint.SetBoltPattern(new CBoltPattern(aInput.GetString(p + "bolts"), "", aInput.GetDoubles(p + "bolts.p2"), aInput.GetDoubles(p + "bolts.p1"),
                aInput.GetDouble(p + "bolts.d"), aInput.GetDouble(p + "bolts.d_0"), aInput.GetDouble(p + "bolts.A"), aInput.GetDouble(p + "bolts.A_s"),
                aInput.GetDouble(p + "bolts.k_b"), aInput.GetDouble(p + "bolts.m_n"), aInput.GetDouble(p + "bolts.h_w"), aInput.GetInt(p + "bolts.n_Washer"),
                aInput.GetDouble(p + "bolts.s"), aInput.GetDouble(p + "bolts.d_2"), aInput.GetBool(p + "bolts.isShearPlaneInThread"), false,
                aInput.GetEnum<EN1993_1_8.EBoltClass>(p + "bolts.class"), false, aInput.GetDoubles(p + "bolts.n2").Select(n => (int)n).ToArray()),
                aInput.GetDouble(p + "e_bp"));
            aJoint.SetPlateData(FinPlateJob.Plate(aInput, p + "plate"), aInput.GetDouble(p + "plate.b"), aInput.GetDouble(p + "e_pl"), null, aInput.GetBool(p + "alternativeMethod", true), aInput.GetBool(p + "use_e_stern", true));
            aJoint.SetWelds(new CWeld(EN1993_1_8.EWeldType.Fillet, aInput.GetDouble(p + "a_f")), new CWeld(EN1993_1_8.EWeldType.Fillet, aInput.GetDouble(p + "a_w")), false, false);
            int lcs = aInput.GetInt(p + "lcs");
            for (int lc = 0; lc < lcs; lc++)
            {
                string l = p + "lc" + (lc + 1) + ".";
                aJoint.AddLoadCase(aInput.GetString(l + "name"), lc, false, aInput.GetDouble(l + "N_b", 0), aInput.GetDouble(l + "N_b_other", 0), aInput.GetDouble(l + "V_b"),
                    aInput.GetDouble(l + "V_b_other", 0), aInput.GetDouble(l + "M_b"), aInput.GetDouble(l + "M_other", 0), aInput.GetDouble(l + "N_c1", 0),
                    aInput.GetDouble(l + "M_c1", 0), aInput.GetDouble(l + "V_c1", 0));
            }
            // As in the endplate job: with batch = path the calculation appends its CSV lines there.
            CAppInfo.SetBatchPath(aInput.GetString("batch", null));
            CAppInfo.SetStartMode(aInput.Has("batch") ? CAppInfo.EStartMode.Batch : CAppInfo.EStartMode.Normal);
        }
    }
}
