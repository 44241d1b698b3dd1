using System;
using System.IO;
using App.Joints;
using RALDATIA.Eurocode;
using RALDATIA.Eurocode.Components;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_App;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;

namespace App.Start
{
    /// <summary>
    /// Vertical shear of a bolted plate (FrameBoltedJoint). Input: the frame joint's data (see
    /// CFrameJob), plate, b_p, t_f, memberConfig (Left or Right), incorporatedPlate (false),
    /// e1_st, e2_st (0), bolts, e2, e1, weld.
    /// </summary>
    public class FrameBoltedJob : CJob
    {
        public override string Name
        {
            get { return "framebolted"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            FrameBoltedJoint joint = new FrameBoltedJoint("framebolted", "Bolted plate", new CMessages());
            CFrameJob.SetJoint(joint, input);
            joint.SetSectionData(CJobHelper.Read<CRect_Section>(input, "plate"), input.GetDouble("b_p"), input.GetDouble("t_f"), input.GetBool("incorporatedPlate", false),
                input.GetDouble("e1_st", 0.0), input.GetDouble("e2_st", 0.0), input.GetEnum<CCalc_Joint.EMemberConfig>("memberConfig"));
            joint.SetBoltData(CJobHelper.Read<CBoltPattern>(input, "bolts"), input.GetDouble("e2"), input.GetDouble("e1"));
            joint.SetWeldData(CJobHelper.Read<CWeld>(input, "weld"));
            return CJobHelper.Calculate(joint, aOut);
        }
    }

    /// <summary>
    /// What the frame joint jobs share: the data of CCalc_FrameJoint through its setters.
    /// General: isDoubleSided (false), nationalAnnex, L_b, isBraced, is_Kb_div_Kc_greater_01
    /// (false), globalAnalysis (Elastic), jointDesignMethod (Elastic), mnInteraction (kept when
    /// missing), betaIsAssumedAs1 (false). beam (CIH_Section), notches, inclination [deg] (0);
    /// beam2 with inclination2 and pos_Z (0) when two-sided; column with connFace, isTopOfColumn
    /// (false), colExt (0). A lower haunch (none when lowerHaunch is missing): lowerHaunch = b, h,
    /// t_f, t_w, L, a_f, a_w; likewise upperHaunch. Stiffeners (none when t_st is missing):
    /// isTopStiff, isBottomStiff, isDiagStiff, isDiagStiffAtBottom, t_st, b_st, a_f_st, a_w_st,
    /// e_st, f_y_st, f_u_st, isHorizStiffContinuous; web plates (none when t_wp is missing):
    /// isLeftWebPlate, isRightWebPlate, t_wp, a_w_wp, webPlateStyle. Load cases lc1, lc2 ...:
    /// N_b, N_b_other, V_b, V_b_other, M_b, M_other, N_c1, M_c1, V_c1 (N, Nm);
    /// lcN_construction = true marks a construction state.
    /// </summary>
    internal static class CFrameJob
    {
        public static void SetJoint(CCalc_FrameJoint aJoint, CInput aInput)
        {
            bool doubleSided = aInput.GetBool("isDoubleSided", false);
            aJoint.SetGeneralData(doubleSided, aInput.GetDouble("pos_Z", 0.0), doubleSided, aInput.GetDouble("L_b"), aInput.GetBool("isBraced"),
                aInput.GetBool("is_Kb_div_Kc_greater_01", false), aInput.GetEnum<ENationalAnnex>("nationalAnnex"),
                aInput.GetEnum("globalAnalysis", EN1993_1_8.EGlobalAnalysis.Elastic), aInput.GetEnum("jointDesignMethod", EN1993_1_8.EJointDesignMethod.Elastic),
                aInput.GetEnum("mnInteraction", aJoint.MNInteractionConsideration), aInput.GetBool("betaIsAssumedAs1", false));
            aJoint.SetBeam1(CJobHelper.Read<CIH_Section>(aInput, "beam"), aInput.Has("notches") ? CJobHelper.Read<CNotches>(aInput, "notches") : null, null,
                aInput.GetDouble("inclination", 0.0) * Math.PI / 180.0);
            if (doubleSided)
                aJoint.SetBeam2(CJobHelper.Read<CIH_Section>(aInput, "beam2"), null, aInput.GetDouble("inclination2", 0.0) * Math.PI / 180.0);
            aJoint.SetSupportMember(CJobHelper.Read<CIH_Section>(aInput, "column"), aInput.GetEnum<EConnFace>("connFace"), aInput.GetBool("isTopOfColumn", false),
                aInput.GetDouble("colExt", 0.0), false, double.NaN, double.NaN, null);
            if (aInput.Has("lowerHaunch"))
            {
                double[] h = Values(aInput, "lowerHaunch", 7);
                aJoint.SetLowerHaunch1(h[0], h[1], h[2], h[3], h[4], h[5], h[6], aInput.GetBool("isLowerBeamStiffener", false));
            }
            if (aInput.Has("upperHaunch"))
            {
                double[] h = Values(aInput, "upperHaunch", 7);
                aJoint.SetUpperHaunch1(h[0], h[1], h[2], h[3], h[4], h[5], h[6], aInput.GetBool("isUpperBeamStiffener", false));
            }
            bool stiffened = aInput.Has("t_st");
            aJoint.SetStiffeners(stiffened && aInput.GetBool("isTopStiff"), stiffened && aInput.GetBool("isBottomStiff"), stiffened && aInput.GetBool("isDiagStiff"),
                stiffened && aInput.GetBool("isDiagStiffAtBottom", false), aInput.GetDouble("t_st", double.NaN), aInput.GetDouble("b_st", double.NaN),
                aInput.GetDouble("a_f_st", double.NaN), aInput.GetDouble("a_w_st", double.NaN), aInput.GetDouble("e_st", double.NaN), aInput.GetDouble("f_y_st", double.NaN),
                aInput.GetDouble("f_u_st", double.NaN), aInput.GetBool("isHorizStiffContinuous", false));
            bool webPlates = aInput.Has("t_wp");
            aJoint.SetWebPlates(webPlates && aInput.GetBool("isLeftWebPlate"), webPlates && aInput.GetBool("isRightWebPlate"), aInput.GetDouble("t_wp", double.NaN),
                aInput.GetDouble("a_w_wp", double.NaN), aInput.GetEnum("webPlateStyle", EN1993_1_8.EWebPlateStyle.FilletWelds));
            for (int lc = 1; lc == 1 || aInput.Has("lc" + lc); lc++)
            {
                double[] x = Values(aInput, "lc" + lc, 9);
                aJoint.AddLoadCase("LC" + lc, lc - 1, aInput.GetBool("lc" + lc + "_construction", false), x[0], x[1], x[2], x[3], x[4], x[5], x[6], x[7], x[8]);
            }
        }

        private static double[] Values(CInput aInput, string aName, int aCount)
        {
            double[] x = aInput.GetDoubles(aName);
            if (x.Length != aCount)
                throw new CInputException(string.Format("unreadable value '{0}': {1} values expected, {2} given", aName, aCount, x.Length));
            return x;
        }
    }
}
