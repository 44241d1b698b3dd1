using System.Globalization;
using System.IO;
using System.Linq;
using FW.DocumentOutputLib;
using RALDATIA.Eurocode;
using RALDATIA.Eurocode.Components;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Library.BaseApplication;
using RALDATIA.Library.Messages;
using RALDATIA.MNInteraction;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;
using static RALDATIA.Eurocode.EN1993_App;

namespace App.Start
{
    /// <summary>
    /// The M-N interaction diagram of a bolted end-plate joint (CCalc_EP_MN) and each load case's
    /// utilisation against it. Input: the end-plate joint as ReadEndPlate reads it.
    /// </summary>
    public class MnJob : CJob
    {
        public override string Name
        {
            get { return "mn"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CCalc_EP_MN joint = Calculate(aArgs, aOut);
            if (joint == null)
            {
                return 1;
            }
            foreach (int lc in joint.Lcs.Keys)
            {
                aOut.WriteLine(string.Format(CultureInfo.InvariantCulture, "load case {0}: M-N interaction diagram (M [Nm], N [N], method)", lc));
                foreach (MN_Result_Container point in joint.MN_Final[lc])
                {
                    aOut.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} {1} {2}", point.M, point.N, point.Bemessung));
                }
                MN_Result_Container rd = joint.Joint_Rd[lc];
                aOut.WriteLine(string.Format(CultureInfo.InvariantCulture, "load case {0}: M_Ed = {1}, N_Ed = {2}, M_Rd = {3}, N_Rd = {4}, utilisation = {5:0.000}",
                    lc, joint.M_b_Ed(lc), joint.N_b_Ed(lc), rd.M, -rd.N, rd.Utilization));
            }
            joint.Output(new CTextDocumentOutput(aOut), EOutputSection.Results);
            return 0;
        }

        /// <summary>
        /// Reads and calculates the joint; null (after printing the messages) when the data check
        /// or the calculation failed.
        /// </summary>
        internal static CCalc_EP_MN Calculate(string[] aArgs, TextWriter aOut)
        {
            if (aArgs.Length == 0)
                throw new CInputException("input file missing");
            CInput input = CInput.Load(aArgs[0]);
            CCalc_EP_MN joint = new CCalc_EP_MN("MN", "", new CMessages());
            ReadEndPlate(input, joint, "");
            joint.CalcDesignParameters();
            bool ok = joint.CalcDesignResistances();
            foreach (CMsg msg in joint.Messages.GetMsgList())
            {
                aOut.WriteLine(msg.ToString());
            }
            return ok ? joint : null;
        }

        /// <summary>
        /// Feeds an end-plate joint from the input through its own setters, under the names the
        /// endplate job reads (examples/endplate.txt), each with an optional prefix (one joint of a
        /// configuration); a two-sided joint adds isDoubleSided, beam2 and the other beam's forces;
        /// batch (no prefix) sets the batch mode as there.
        /// Lengths in m, strengths in Pa, forces in N, moments in Nm.
        /// </summary>
        internal static void ReadEndPlate(CInput aInput, CCalc_EP aJoint, string aPrefix)
        {
            string p = aPrefix;
            aJoint.SetGeneralData(aInput.GetBool(p + "isDoubleSided", false), aInput.GetDouble(p + "pos_Z_beam2", 0), aInput.GetBool(p + "isOtherSideMresist", false),
                aInput.GetDouble(p + "L_b", 0), aInput.GetBool(p + "isBraced", true), aInput.GetBool(p + "is_Kb_div_Kc_greater_01", true),
                aInput.GetEnum<ENationalAnnex>(p + "annex"), aInput.GetEnum(p + "globalAnalysis", EN1993_1_8.EGlobalAnalysis.Elastic),
                aInput.GetEnum(p + "jointDesignMethod", EN1993_1_8.EJointDesignMethod.Elastic), aInput.GetEnum<CCalc_FrameJoint.MNInteractionConsiderationType>(p + "mnInteraction"),
                aInput.GetBool(p + "betaIsAssumedAs1", false));
            aJoint.SetBeam1(Section(aInput, p + "beam"), null, null, aInput.GetDouble(p + "beam.inclination", 0));
            if (aInput.Has(p + "beam2"))
            {
                aJoint.SetBeam2(Section(aInput, p + "beam2"), null, aInput.GetDouble(p + "beam2.inclination", 0));
            }
            aJoint.SetSupportMember(Section(aInput, p + "column"), aInput.GetEnum(p + "connFace", EConnFace.IH_F), aInput.GetBool(p + "isTopOfColumn", false),
                aInput.GetDouble(p + "colExt", 0), false, double.NaN, double.NaN, null);
            aJoint.SetBoltPattern(new CBoltPattern(aInput.GetString(p + "bolts"), "", aInput.GetDoubles(p + "bolts.p2"), aInput.GetDoubles(p + "bolts.p1"),
                aInput.GetDouble(p + "bolts.d"), aInput.GetDouble(p + "bolts.d_0"), aInput.GetDouble(p + "bolts.A"), aInput.GetDouble(p + "bolts.A_s"),
                aInput.GetDouble(p + "bolts.k_b"), aInput.GetDouble(p + "bolts.m_n"), aInput.GetDouble(p + "bolts.h_w"), aInput.GetInt(p + "bolts.n_Washer"),
                aInput.GetDouble(p + "bolts.s"), aInput.GetDouble(p + "bolts.d_2"), aInput.GetBool(p + "bolts.isShearPlaneInThread"), false,
                aInput.GetEnum<EN1993_1_8.EBoltClass>(p + "bolts.class"), false, aInput.GetDoubles(p + "bolts.n2").Select(n => (int)n).ToArray()),
                aInput.GetDouble(p + "e_bp"));
            aJoint.SetPlateData(new CRect_Section(aInput.GetDouble(p + "plate.t"), aInput.GetDouble(p + "plate.h"), aInput.GetDouble(p + "plate.f_y"),
                aInput.GetDouble(p + "plate.f_u"), aInput.GetEnum<EN1993_1_1.ESteelgradeFromEC3>(p + "plate.grade")),
                aInput.GetDouble(p + "plate.b"), aInput.GetDouble(p + "e_pl"), null, aInput.GetBool(p + "alternativeMethod", true), aInput.GetBool(p + "use_e_stern", true));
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

        /// <summary>A rolled I or H section: NAME, NAME.b, .h, .t_w, .t_f, .r, .f_y, .f_u, .grade.</summary>
        private static CIH_Section Section(CInput aInput, string aName)
        {
            double f_y = aInput.GetDouble(aName + ".f_y"), f_u = aInput.GetDouble(aName + ".f_u");
            return new CIH_Section(aInput.GetString(aName), aInput.GetDouble(aName + ".b"), aInput.GetDouble(aName + ".h"),
                aInput.GetDouble(aName + ".t_w"), aInput.GetDouble(aName + ".t_f"), aInput.GetDouble(aName + ".r"), f_y, f_u, f_y, f_u,
                aInput.GetEnum<EN1993_1_1.ESteelgradeFromEC3>(aName + ".grade"), false);
        }
    }
}
