using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using App.JointChecks;
using FW.DocumentOutputLib;
using RALDATIA.Eurocode;
using RALDATIA.Eurocode.Components;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_App;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;

namespace App.Start
{
    /// <summary>
    /// K or N gap/overlap joint of two braces on a chord (LatticeGirderJointCalc, EN 1993-1-8
    /// chapter 7). Input (SI units, angles in degrees): memberConfig, connectionType,
    /// nationalAnnex, chordSection, brace1, theta1, brace2, theta2, eccentricity, weld, weld2,
    /// optional plate (t_p, hp_or_bp, l_p, a_p) and stiffeners, and the load cases lc1, lc2 ...
    /// (the 16 values of SetLoadingValues, N_0_Ed ... M_op_4_Ed, V_0_Ed).
    /// </summary>
    public class LatticeKJob : CJob
    {
        public override string Name
        {
            get { return "latticek"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            LatticeGirderJointCalc joint = new LatticeGirderJointCalc("latticek", "K joint", new CMessages());
            CLatticeJob.SetGeneral(joint, input);
            CSteelSection brace1 = CJobHelper.Read<CSteelSection>(input, "brace1");
            CSteelSection brace2 = CJobHelper.Read<CSteelSection>(input, "brace2");
            joint.SetBraces(brace1, null, CJobHelper.Fy(brace1), CJobHelper.Fu(brace1), CJobHelper.Angle(input, "theta1"),
                brace2, null, CJobHelper.Fy(brace2), CJobHelper.Fu(brace2), CJobHelper.Angle(input, "theta2"), input.GetDouble("eccentricity"));
            joint.SetStiffeners(input.GetBool("hasChordStiffener", false), input.GetBool("hasBraceStiffener", false));
            CLatticeJob.SetLoads(joint, input);
            int code = CJobHelper.Calculate(joint, aOut);
            if (code != 1)
            {
                foreach (int lc in joint.LoadCaseSet.Keys)
                {
                    CLatticeJob.WriteUtilisation(aOut, lc, 1, joint.N_1_Ed(lc), joint.N_1_Rd_ByCase[lc]);
                    CLatticeJob.WriteUtilisation(aOut, lc, 2, joint.N_2_Ed(lc), joint.N_2_Rd_ByCase[lc]);
                }
            }
            return code;
        }
    }

    /// <summary>
    /// What the lattice girder jobs share: the joint configuration, chord, plate and welds, and
    /// the load cases read into the joints' own setters.
    /// </summary>
    internal static class CLatticeJob
    {
        /// <summary>
        /// Joint configuration, chord (through the setter of its section's kind), plate when
        /// given, and welds.
        /// </summary>
        public static void SetGeneral(CCalc_LatticeGirderJoint aJoint, CInput aInput)
        {
            aJoint.SetJointConfiguration(aInput.GetEnum<CCalc_Joint.EMemberConfig>("memberConfig"), aInput.GetEnum<CCalc_Joint.EConnectionType>("connectionType", CCalc_Joint.EConnectionType.Plain), aInput.GetEnum<ENationalAnnex>("nationalAnnex"));
            CSteelSection chord = CJobHelper.Read<CSteelSection>(aInput, "chordSection");
            if (chord is CRHS_Section)
                aJoint.SetRhsChord((CRHS_Section)chord, null);
            else if (chord is CCHS_Section)
                aJoint.SetChsChord((CCHS_Section)chord, null);
            else if (chord is CIH_Section)
                aJoint.SetIhChord((CIH_Section)chord, null);
            else if (chord is CUC_Section)
                aJoint.SetUcChord((CUC_Section)chord, null);
            else
                throw new CInputException("unreadable value 'chordSection': a CRHS_Section, CCHS_Section, CIH_Section or CUC_Section");
            if (aInput.Has("t_p"))
                aJoint.SetPlate(aInput.GetDouble("t_p"), aInput.GetDouble("hp_or_bp"), aInput.GetDouble("l_p"), aInput.GetDouble("f_y", double.NaN), aInput.GetDouble("f_u", double.NaN),
                    aInput.GetEnum<RALDATIA.Eurocode.EN1993_1_1.ESteelgradeFromEC3>("steelgrade", chord.Steelgrade), aInput.GetDouble("a_p", double.NaN));
            if (aInput.Has("phi"))
                aJoint.SetMultiplanar(CJobHelper.Angle(aInput, "phi"));
            aJoint.SetWelds(CJobHelper.Read<CWeld>(aInput, "weld"), aInput.Has("weld2") ? CJobHelper.Read<CWeld>(aInput, "weld2") : null);
        }

        /// <summary>
        /// Load cases lc1, lc2 ... in the order of SetLoadingValues: N_0, M_ip_0, M_op_0, N_1,
        /// M_ip_1, M_op_1 ... M_op_4 (N, Nm), then V_0 (optional).
        /// </summary>
        public static void SetLoads(CCalc_LatticeGirderJoint aJoint, CInput aInput)
        {
            for (int lc = 1; lc == 1 || aInput.Has("lc" + lc); lc++)
            {
                double[] x = aInput.GetDoubles("lc" + lc);
                if (x.Length < 15)
                    throw new CInputException(string.Format("unreadable value 'lc{0}': 15 or 16 forces expected, {1} given", lc, x.Length));
                aJoint.SetLoadingValues("LC" + lc, lc - 1, x[0], x[1], x[2], x[3], x[4], x[5], x[6], x[7], x[8], x[9], x[10], x[11], x[12], x[13], x[14], x.Length > 15 ? x[15] : 0.0);
            }
        }

        public static void WriteUtilisation(TextWriter aOut, int aLc, int aBrace, double aN_Ed, double aN_Rd)
        {
            aOut.WriteLine(string.Format(CultureInfo.InvariantCulture, "LC{0} brace {1}: N_Ed = {2:0.#} kN, N_Rd = {3:0.#} kN, utilisation = {4:0.###}", aLc + 1, aBrace, aN_Ed / 1e3, aN_Rd / 1e3, Math.Abs(aN_Ed / aN_Rd)));
        }
    }
}
