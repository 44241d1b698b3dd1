using System.IO;
using App.Joints;
using RALDATIA.Eurocode;
using RALDATIA.Eurocode.Components;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_App;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;

namespace App.Start
{
    /// <summary>
    /// Composite beam-to-column joint with a bolted seat plate and a contact plate
    /// (BoltedColumnJoint). Input: the composite joint's data (see CCompositeJob), plate,
    /// plateLength, plateOverhang, bearingLength, contactPlate, contactPlateHeight, bolts, e1,
    /// beamBolts.
    /// </summary>
    public class BoltedColumnJob : CJob
    {
        public override string Name
        {
            get { return "boltedcolumn"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            BoltedColumnJoint joint = new BoltedColumnJoint("boltedcolumn", "Bolted column joint", new CMessages());
            CCompositeJob.SetJoint(joint, input);
            joint.SetPlate(CJobHelper.Read<CRect_Section>(input, "plate"), input.GetDouble("plateLength"), input.GetDouble("plateOverhang"),
                input.GetDouble("bearingLength"));
            joint.SetContactPlate(CJobHelper.Read<CRect_Section>(input, "contactPlate"), input.GetDouble("contactPlateHeight"));
            joint.SetBoltData(CJobHelper.Read<CBoltPattern>(input, "bolts"), input.GetDouble("e1"), CJobHelper.Read<CBoltPattern>(input, "beamBolts"));
            return CJobHelper.Calculate(joint, aOut);
        }
    }

    /// <summary>
    /// What the composite joint jobs share: the data of EurocodeJointBase through its setters,
    /// the load cases and the run.
    /// General: jointConfig, isDoubleSided, L_b, isBraced, is_Kb_div_Kc_greater_01 (false),
    /// nationalAnnex, gamma_c, gamma_s. Sections: beam, notches (none), column (CIH_Section),
    /// connFace, isTopOfColumn (false), colExt (0), isEncased (false), f_ck, E_cm, slab
    /// (CSlab_Section(b_eff, h, a_cs, h_ps, e_L, A_s, a_0, e_T, f_y_s, f_ck, N_studs, k_sc, L_eff,
    /// E_c, encased)). Column stiffeners (none when t_st is missing): isTopStiff, isBottomStiff,
    /// isDiagStiff, t_st, b_st, e_st, a_f_st, a_w_st, f_y_st, f_u_st; web plates (none when t_wp
    /// is missing): isLeftWebPlate, isRightWebPlate, t_wp, a_w_wp, webPlateStyle.
    /// Load cases lc1, lc2 ...: V_Ed, M_Ed, M_Ed_other, sigma_com_a_Ed, sigma_com_c_Ed (N, Nm,
    /// Pa); lcN_construction = true marks a construction state.
    /// </summary>
    internal static class CCompositeJob
    {
        public static void SetJoint(EurocodeJointBase aJoint, CInput aInput)
        {
            aJoint.SetGeneralData(aInput.GetEnum<EJointConfig2>("jointConfig"), aInput.GetBool("isDoubleSided"), aInput.GetDouble("L_b"),
                aInput.GetBool("isBraced"), aInput.GetBool("is_Kb_div_Kc_greater_01", false), aInput.GetEnum<ENationalAnnex>("nationalAnnex"),
                aInput.GetDouble("gamma_c"), aInput.GetDouble("gamma_s"));
            aJoint.SetBeam(CJobHelper.Read<CIH_Section>(aInput, "beam"), null, aInput.Has("notches") ? CJobHelper.Read<CNotches>(aInput, "notches") : null);
            aJoint.SetColumn(CJobHelper.Read<CIH_Section>(aInput, "column"), null, aInput.GetEnum<EConnFace>("connFace"), aInput.GetBool("isTopOfColumn", false),
                aInput.GetDouble("colExt", 0.0), aInput.GetBool("isEncased", false), aInput.GetDouble("f_ck", double.NaN), aInput.GetDouble("E_cm", double.NaN));
            aJoint.SetSlab(CJobHelper.Read<EN1994_App.CSlab_Section>(aInput, "slab"), null);
            bool stiffened = aInput.Has("t_st");
            aJoint.SetStiffeners(stiffened && aInput.GetBool("isTopStiff"), stiffened && aInput.GetBool("isBottomStiff"), stiffened && aInput.GetBool("isDiagStiff"),
                aInput.GetDouble("t_st", double.NaN), aInput.GetDouble("b_st", double.NaN), aInput.GetDouble("e_st", double.NaN), aInput.GetDouble("a_f_st", double.NaN),
                aInput.GetDouble("a_w_st", double.NaN), aInput.GetDouble("f_y_st", double.NaN), aInput.GetDouble("f_u_st", double.NaN));
            bool webPlates = aInput.Has("t_wp");
            aJoint.SetWebPlates(webPlates && aInput.GetBool("isLeftWebPlate"), webPlates && aInput.GetBool("isRightWebPlate"), aInput.GetDouble("t_wp", double.NaN),
                aInput.GetDouble("a_w_wp", double.NaN), aInput.GetEnum<EN1993_1_8.EWebPlateStyle>("webPlateStyle", default(EN1993_1_8.EWebPlateStyle)));
            for (int lc = 1; lc == 1 || aInput.Has("lc" + lc); lc++)
            {
                double[] x = aInput.GetDoubles("lc" + lc);
                if (x.Length != 5)
                    throw new CInputException(string.Format("unreadable value 'lc{0}': 5 values expected (V_Ed, M_Ed, M_Ed_other, sigma_com_a_Ed, sigma_com_c_Ed), {1} given", lc, x.Length));
                aJoint.AddLoadCase("LC" + lc, lc - 1, aInput.GetBool("lc" + lc + "_construction", false), x[0], x[1], x[2], x[3], x[4]);
            }
        }
    }
}
