using System.Globalization;
using System.IO;
using System.Linq;
using FW.DocumentOutputLib;
using RALDATIA.Eurocode;
using RALDATIA.Eurocode.Components;
using RALDATIA.Eurocode.JointCalc;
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
        /// Feeds an end-plate joint from the input through its own setters; every name may carry a
        /// prefix (one joint of a configuration). Lengths in m, strengths in Pa, forces in N,
        /// moments in Nm.
        /// </summary>
        internal static void ReadEndPlate(CInput aInput, CCalc_EP aJoint, string aPrefix)
        {
            string p = aPrefix;
            aJoint.SetGeneralData(aInput.GetBool(p + "isDoubleSided", false), aInput.GetDouble(p + "pos_Z_beam2", 0), aInput.GetBool(p + "isOtherSideMresist", false),
                aInput.GetDouble(p + "L_b"), aInput.GetBool(p + "isBraced", true), aInput.GetBool(p + "is_Kb_div_Kc_greater_01", true),
                aInput.GetEnum<ENationalAnnex>(p + "annex"), aInput.GetEnum<EN1993_1_8.EGlobalAnalysis>(p + "globalAnalysis"),
                aInput.GetEnum<EN1993_1_8.EJointDesignMethod>(p + "jointDesignMethod"), aInput.GetEnum<CCalc_FrameJoint.MNInteractionConsiderationType>(p + "mnInteraction"),
                aInput.GetBool(p + "betaIsAssumedAs1", false));
            aJoint.SetBeam1(ReadIH(aInput, p + "beam."), null, null, aInput.GetDouble(p + "beam.inclination", 0));
            if (aInput.Has(p + "beam2.h"))
            {
                aJoint.SetBeam2(ReadIH(aInput, p + "beam2."), null, aInput.GetDouble(p + "beam2.inclination", 0));
            }
            if (aInput.Has(p + "column.h"))
            {
                aJoint.SetSupportMember(ReadIH(aInput, p + "column."), aInput.GetEnum<EConnFace>(p + "column.connFace"), aInput.GetBool(p + "column.isTopOfColumn"),
                    aInput.GetDouble(p + "column.colExt"), false, double.NaN, double.NaN, null);
            }
            aJoint.SetPlateData(new CRect_Section(aInput.GetDouble(p + "plate.t"), aInput.GetDouble(p + "plate.h"), aInput.GetDouble(p + "plate.f_y"), aInput.GetDouble(p + "plate.f_u"),
                aInput.GetEnum<EN1993_1_1.ESteelgradeFromEC3>(p + "plate.steelgrade")),
                aInput.GetDouble(p + "plate.b"), aInput.GetDouble(p + "plate.e"), null, aInput.GetBool(p + "plate.alternativeMethod", false), aInput.GetBool(p + "plate.use_e_stern", false));
            aJoint.SetBoltPattern(new CBoltPattern(aInput.GetString(p + "bolts.name"), "", aInput.GetDoubles(p + "bolts.p_x"), aInput.GetDoubles(p + "bolts.p_y"),
                aInput.GetDouble(p + "bolts.d"), aInput.GetDouble(p + "bolts.d_0"), aInput.GetDouble(p + "bolts.A"), aInput.GetDouble(p + "bolts.A_s"),
                aInput.GetDouble(p + "bolts.k_b"), aInput.GetDouble(p + "bolts.m_n"), aInput.GetDouble(p + "bolts.h_w"), aInput.GetInt(p + "bolts.n_Washer"),
                aInput.GetDouble(p + "bolts.s"), aInput.GetDouble(p + "bolts.d_2"), aInput.GetBool(p + "bolts.isShearPlaneInThread"), aInput.GetBool(p + "bolts.isExposed"),
                aInput.GetEnum<EN1993_1_8.EBoltClass>(p + "bolts.boltClass"), aInput.GetBool(p + "bolts.preStressed"),
                aInput.GetDoubles(p + "bolts.n2s").Select(n => (int)n).ToArray()),
                aInput.GetDouble(p + "bolts.e_bp"));
            aJoint.SetWelds(new CWeld(aInput.GetEnum<EN1993_1_8.EWeldType>(p + "flangeWeld.type"), aInput.GetDouble(p + "flangeWeld.a")),
                new CWeld(aInput.GetEnum<EN1993_1_8.EWeldType>(p + "webWeld.type"), aInput.GetDouble(p + "webWeld.a")),
                aInput.GetBool(p + "optimWeld", false), aInput.GetBool(p + "compBearing", false));
            int count = aInput.GetInt(p + "loadcases");
            for (int lc = 0; lc < count; lc++)
            {
                string l = p + "lc" + lc + ".";
                aJoint.AddLoadCase(aInput.GetString(l + "name", "LC" + lc), lc, aInput.GetBool(l + "isConstructionState", false),
                    aInput.GetDouble(l + "N_b"), aInput.GetDouble(l + "N_b_other", 0), aInput.GetDouble(l + "V_b"), aInput.GetDouble(l + "V_b_other", 0),
                    aInput.GetDouble(l + "M_b"), aInput.GetDouble(l + "M_other", 0), aInput.GetDouble(l + "N_c1", 0), aInput.GetDouble(l + "M_c1", 0), aInput.GetDouble(l + "V_c1", 0));
            }
        }

        /// <summary>An I or H section by the arguments of its constructor.</summary>
        private static CIH_Section ReadIH(CInput aInput, string aPrefix)
        {
            return new CIH_Section(aInput.GetString(aPrefix + "name"), aInput.GetDouble(aPrefix + "b"), aInput.GetDouble(aPrefix + "h"), aInput.GetDouble(aPrefix + "t_w"),
                aInput.GetDouble(aPrefix + "t_f"), aInput.GetDouble(aPrefix + "r"), aInput.GetDouble(aPrefix + "f_y"), aInput.GetDouble(aPrefix + "f_u"),
                aInput.GetDouble(aPrefix + "f_y"), aInput.GetDouble(aPrefix + "f_u"), aInput.GetEnum<EN1993_1_1.ESteelgradeFromEC3>(aPrefix + "steelgrade"),
                aInput.GetBool(aPrefix + "isWelded", false));
        }
    }
}
