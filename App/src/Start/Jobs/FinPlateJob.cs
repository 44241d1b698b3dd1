using System;
using System.Globalization;
using System.IO;
using System.Linq;
using FW.DocumentOutputLib;
using RALDATIA.Eurocode.Components;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_App;
using static RALDATIA.Eurocode.EN1993_1_1;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;
using static RALDATIA.Eurocode.EN1993_1_8;

namespace App.Start
{
    /// <summary>
    /// Fin (flange) plate shear joint (CCalc_FP): the beam, the supporting member, the plate, the
    /// bolts, the weld and the load cases go through the calculation's setters; the calculation runs
    /// and writes its report; then per load case each resistance of its results, V_Rd, the
    /// governing resistance and the utilisation V_Ed / V_Rd. SI units (m, N, Nm, Pa).
    /// </summary>
    public class FinPlateJob : CJob
    {
        public override string Name
        {
            get { return "finplate"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            CCalc_FP calc = new CCalc_FP(Name, input.GetString("name", Name), new CMessages());
            SetMembers(calc, input);
            calc.SetSectionData(Plate(input), input.GetDouble("plate.length"), input.GetDouble("plate.topOffset"), input.GetDouble("gap"), null);
            calc.SetBoltData(Bolts(input), input.GetDouble("e2"), input.GetDouble("e1"));
            calc.SetWeldData(new CWeld(EWeldType.Fillet, input.GetDouble("a_w")));
            return Run(calc, AddLoadCases(calc, input), aOut);
        }

        /// <summary>General data, the beam (beam.*) and the supporting member (support.*, connFace).</summary>
        internal static void SetMembers(CCalc_FrameJoint aCalc, CInput aInput)
        {
            aCalc.SetGeneralData(aInput.GetBool("isDoubleSided", false), 0, false, 0, true, true, aInput.GetEnum<ENationalAnnex>("annex"),
                EGlobalAnalysis.Elastic, EJointDesignMethod.Elastic, CCalc_FrameJoint.MNInteractionConsiderationType.None, false);
            aCalc.SetBeam1(CJobHelper.Section(aInput, "beam"), null, null, 0);
            aCalc.SetSupportMember(CJobHelper.Section(aInput, "support"), aInput.GetEnum<EConnFace>("connFace"), aInput.GetBool("isTopOfColumn", false),
                aInput.GetDouble("colExt", 0), false, double.NaN, double.NaN, null);
        }

        /// <summary>A plate (or cleat) NAME.t, .h, .f_y, .f_u, .grade as the CRect_Section the checks take (b = thickness).</summary>
        internal static CRect_Section Plate(CInput aInput, string aName = "plate")
        {
            return new CRect_Section(aInput.GetDouble(aName + ".t"), aInput.GetDouble(aName + ".h"), aInput.GetDouble(aName + ".f_y"),
                aInput.GetDouble(aName + ".f_u"), aInput.GetEnum<ESteelgradeFromEC3>(aName + ".grade"));
        }

        /// <summary>
        /// A bolt pattern NAME: .class, .p1 (row spacings, down) and .p2 (across), both left out for a
        /// single row or column, .d, .d_0, .A, .A_s, .k_b, .m_n, .h_w, .n_Washer, .isShearPlaneInThread.
        /// </summary>
        internal static CBoltPattern Bolts(CInput aInput, string aName = "bolts")
        {
            return new CBoltPattern(aInput.GetString(aName), "", Pitches(aInput, aName + ".p2"), Pitches(aInput, aName + ".p1"),
                aInput.GetDouble(aName + ".d"), aInput.GetDouble(aName + ".d_0"), aInput.GetDouble(aName + ".A"), aInput.GetDouble(aName + ".A_s"),
                aInput.GetDouble(aName + ".k_b"), aInput.GetDouble(aName + ".m_n"), aInput.GetDouble(aName + ".h_w"), aInput.GetInt(aName + ".n_Washer"),
                double.NaN, double.NaN, aInput.GetBool(aName + ".isShearPlaneInThread"), false, aInput.GetEnum<EBoltClass>(aName + ".class"), false);
        }

        private static double[] Pitches(CInput aInput, string aName)
        {
            return aInput.Has(aName) ? aInput.GetDoubles(aName) : new double[0];
        }

        /// <summary>lcs, then per load case lcN.name, lcN.V_b and optionally lcN.N_b, lcN.M_b.</summary>
        internal static int AddLoadCases(CCalc_FrameJoint aCalc, CInput aInput)
        {
            int lcs = aInput.GetInt("lcs");
            for (int lc = 0; lc < lcs; lc++)
            {
                string p = "lc" + (lc + 1) + ".";
                aCalc.AddLoadCase(aInput.GetString(p + "name"), lc, false, aInput.GetDouble(p + "N_b", 0), 0, aInput.GetDouble(p + "V_b"), 0,
                    aInput.GetDouble(p + "M_b", 0), 0, 0, 0, 0);
            }
            return lcs;
        }

        /// <summary>
        /// Runs a shear joint, writes its report and messages, then per load case the resistances of its
        /// results, V_Rd (the first of them), the governing one (the first other equal to V_Rd) and
        /// V_Ed / V_Rd. The exit code is Report's.
        /// </summary>
        internal static int Run(CCalc_FrameJoint aCalc, int aLcs, TextWriter aOut)
        {
            int code = Report(aCalc, aOut);
            for (int lc = 0; lc < aLcs; lc++)
            {
                if (!aCalc.MainResults.ContainsKey(lc))
                    continue;
                CDoubleRes[] res = aCalc.MainResults[lc].Results.OfType<CDoubleRes>().ToArray();
                aOut.WriteLine(string.Format(CultureInfo.InvariantCulture, "LC {0} {1}:", lc + 1, aCalc.LoadCaseSet[lc].Name));
                foreach (CDoubleRes r in res.Skip(1))
                    aOut.WriteLine("  " + r.ToLongString());
                double V_Rd = res[0].Value;
                CDoubleRes governing = res.Skip(1).FirstOrDefault(r => r.Value == V_Rd);
                aOut.WriteLine(string.Format(CultureInfo.InvariantCulture, "  V_Rd = {0:0.00} kN, governing: {1}, utilisation = {2:0.000}",
                    V_Rd / 1e3, governing == null ? "-" : governing.DispName, Math.Abs(aCalc.V_b_Ed(lc)) / V_Rd));
            }
            return code;
        }

        /// <summary>
        /// Runs a joint check (CJobHelper.Run) and writes its report and its messages; the exit
        /// code is Run's.
        /// </summary>
        internal static int Report(CCalc_FrameJoint aCalc, TextWriter aOut)
        {
            int code = CJobHelper.Run(aCalc);
            CTextDocumentOutput report = new CTextDocumentOutput(aOut);
            if (aCalc.MainResults.Count > 0)
                aCalc.Output(report, EOutputSection.All);
            report.Flush();
            foreach (CMsg msg in aCalc.Messages.GetMsgList())
                aOut.WriteLine(msg.MsgType + ": " + msg);
            return code;
        }
    }
}
