using System;
using System.Globalization;
using System.IO;
using System.Linq;
using FW.DocumentOutputLib;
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
            if (aArgs.Length == 0)
                throw new CInputException("endplate: input file missing");
            CInput input = CInput.Load(aArgs[0]);

            CMessages log = new CMessages();
            CCalc_EP calc = new CCalc_EP("endplate", input.GetString("name", "endplate"), log);
            calc.SetGeneralData(false, 0, false, input.GetDouble("L_b", 0), input.GetBool("isBraced", true), input.GetBool("is_Kb_div_Kc_greater_01", true),
                input.GetEnum<ENationalAnnex>("annex"), input.GetEnum("globalAnalysis", EGlobalAnalysis.Elastic),
                input.GetEnum("jointDesignMethod", EJointDesignMethod.Elastic), CCalc_FrameJoint.MNInteractionConsiderationType.None,
                input.GetBool("betaIsAssumedAs1", false));
            calc.SetBeam1(Section(input, "beam"), null, null, input.GetDouble("beam.inclination", 0));
            calc.SetSupportMember(Section(input, "column"), input.GetEnum("connFace", EConnFace.IH_F), input.GetBool("isTopOfColumn", false),
                input.GetDouble("colExt", 0), false, double.NaN, double.NaN, null);
            calc.SetBoltPattern(new CBoltPattern(input.GetString("bolts"), "", input.GetDoubles("bolts.p2"), input.GetDoubles("bolts.p1"),
                input.GetDouble("bolts.d"), input.GetDouble("bolts.d_0"), input.GetDouble("bolts.A"), input.GetDouble("bolts.A_s"),
                input.GetDouble("bolts.k_b"), input.GetDouble("bolts.m_n"), input.GetDouble("bolts.h_w"), input.GetInt("bolts.n_Washer"),
                input.GetDouble("bolts.s"), input.GetDouble("bolts.d_2"), input.GetBool("bolts.isShearPlaneInThread"), false,
                input.GetEnum<EBoltClass>("bolts.class"), false, input.GetDoubles("bolts.n2").Select(n => (int)n).ToArray()),
                input.GetDouble("e_bp"));
            calc.SetPlateData(new CRect_Section(input.GetDouble("plate.t"), input.GetDouble("plate.h"), input.GetDouble("plate.f_y"),
                input.GetDouble("plate.f_u"), input.GetEnum<ESteelgradeFromEC3>("plate.grade")),
                input.GetDouble("plate.b"), input.GetDouble("e_pl"), null, input.GetBool("alternativeMethod", true), input.GetBool("use_e_stern", true));
            calc.SetWelds(new CWeld(EWeldType.Fillet, input.GetDouble("a_f")), new CWeld(EWeldType.Fillet, input.GetDouble("a_w")), false, false);
            int lcs = input.GetInt("lcs");
            for (int lc = 0; lc < lcs; lc++)
            {
                string p = "lc" + (lc + 1) + ".";
                calc.AddLoadCase(input.GetString(p + "name"), lc, false, input.GetDouble(p + "N_b", 0), 0, input.GetDouble(p + "V_b"), 0,
                    input.GetDouble(p + "M_b"), 0, input.GetDouble(p + "N_c1", 0), input.GetDouble(p + "M_c1", 0), input.GetDouble(p + "V_c1", 0));
            }
            CAppInfo.SetBatchPath(input.GetString("batch", null));
            CAppInfo.SetStartMode(input.Has("batch") ? CAppInfo.EStartMode.Batch : CAppInfo.EStartMode.Normal);

            calc.CalcDesignParameters();
            calc.CalcDesignResistances();

            CTextDocumentOutput output = new CTextDocumentOutput(aOut);
            if (calc.MainResults.Count > 0)
                calc.Output(output, EOutputSection.All);
            foreach (CMsg msg in calc.Messages.GetMsgList())
                aOut.WriteLine(msg.MsgType + ": " + msg);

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
            return calc.Messages.HasMsgs(EMsgType.Error) ? 3 : 0;
        }

        /// <summary>A rolled I or H section: NAME, NAME.b, .h, .t_w, .t_f, .r, .f_y, .f_u, .grade.</summary>
        private static CIH_Section Section(CInput aInput, string aName)
        {
            double f_y = aInput.GetDouble(aName + ".f_y"), f_u = aInput.GetDouble(aName + ".f_u");
            return new CIH_Section(aInput.GetString(aName), aInput.GetDouble(aName + ".b"), aInput.GetDouble(aName + ".h"),
                aInput.GetDouble(aName + ".t_w"), aInput.GetDouble(aName + ".t_f"), aInput.GetDouble(aName + ".r"), f_y, f_u, f_y, f_u,
                aInput.GetEnum<ESteelgradeFromEC3>(aName + ".grade"), false);
        }
    }
}
