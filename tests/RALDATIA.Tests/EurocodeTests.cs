using System;
using System.IO;
using RALDATIA.Eurocode;
using Xunit;
using static RALDATIA.Eurocode.EN1993_App;
using EBoltClass = RALDATIA.Eurocode.EN1993_1_8.EBoltClass;
using ESteelgrade = RALDATIA.Eurocode.EN1993_1_1.ESteelgradeFromEC3;

namespace RALDATIA.Tests
{
    /// <summary>
    /// The psi job, and the section, bolt and weld formulas the joint checks rest on, against values
    /// worked by hand from EN 1990, EN 1993-1-1, -1-5 and -1-8 (SI units).
    /// </summary>
    public class EurocodeTests
    {
        [Fact]
        public void PsiJobPrintsTheSnowFactorBelow1000m()
        {
            string output;
            Assert.Equal(0, TestPaths.RunJob(out output, "psi", TestPaths.Example("psi.txt")));
            Assert.Contains("psi = 0.2", output);
        }

        [Fact]
        public void PsiJobRejectsAnActionTheTableDoesNotHold()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "annex = UK\neinwirkung = Erdbeben\nno = Psi0\n");
            string output;
            Assert.Equal(1, TestPaths.RunJob(out output, "psi", path));
            Assert.Contains("'einwirkung'", output);
            File.Delete(path);
        }

        [Fact]
        public void IpeSectionPropertiesAndClasses()
        {
            // IPE 300: A = 53.81 cm2, I_y = 8356 cm4, W_pl,y = 628.4 cm3 (tables)
            CIH_Section ipe = new CIH_Section("IPE 300", 0.15, 0.3, 0.0071, 0.0107, 0.015, 355e6, 490e6, 355e6, 490e6, ESteelgrade.S355, false);
            Assert.Equal(53.81e-4, ipe.A, 6);
            Assert.Equal(8356e-8, ipe.I_yy, 2e-8);
            Assert.Equal(628.4e-6, ipe.W_pl_y, 1e-6);
            // Table 5.2, S355 (eps = 0.814): bending: web c/t = 35.0 <= 72 eps -> 1;
            // compression: 35.0 > 42 eps = 34.2 -> 4
            Assert.Equal(1, EN1993_1_1.Classify_IH("", 0.15, 0.3, 0.0107, 0.0071, 0.015, 355e6, 355e6, 0.0, 1.0, 0.0, null));
            Assert.Equal(4, EN1993_1_1.Classify_IH("", 0.15, 0.3, 0.0107, 0.0071, 0.015, 355e6, 355e6, 1.0, 0.0, 0.0, null));
            // RHS 300x300x4 in bending: flange c/t = 72 > 42 eps -> 4; RHS 100x200x8 -> 1
            Assert.Equal(4, EN1993_1_1.Classify_RHS("", 0.3, 0.3, 0.004, 0.0, 355e6, 1, 0, 0, null));
            Assert.Equal(1, EN1993_1_1.Classify_RHS("", 0.1, 0.2, 0.008, 0.0, 355e6, 1, 0, 0, null));
        }

        [Fact]
        public void EffectiveModulusOfAClass4HollowSection()
        {
            // EN 1993-1-5 4.4, RHS 300x300x4 S355, sharp corners: lambda_p = 72 / (28.4 eps 2) = 1.558,
            // rho = 0.551, 129.2 mm of the flange lost; the web (psi = -0.776) stays fully effective:
            // I_eff = 5646e4 mm4 over 168.1 mm gives W_eff = 335.8 cm3 (gross 461.1 cm3)
            CRHS_Section rhs = new CRHS_Section("RHS", 0.3, 0.3, 0.004, 0, 0, 355e6, 490e6, ESteelgrade.S355);
            Assert.Equal(461.1e-6, rhs.W_el_y, 0.2e-6);
            Assert.Equal(335.8e-6, EN1993_1_5.Get_W_y_eff_RHS(rhs, null), 0.5e-6);
        }

        [Fact]
        public void BucklingReductionCurveA()
        {
            // 6.3.1.2, lambdaBar = 1.0, alpha = 0.21: Phi = 1.084, chi = 0.6656; chi = 1 up to 0.2
            Assert.Equal(0.6656, EN1993_1_1.Chi(1.0, 0.21), 4);
            Assert.Equal(1.0, EN1993_1_1.Chi(0.1, 0.21), 10);
        }

        [Fact]
        public void BoltResistances()
        {
            // M20 8.8, A = 314 mm2, A_s = 245 mm2, gamma_M2 = 1.25 (Table 3.4)
            Assert.Equal(141120, EN1993_1_8.F_t_Rd(EBoltClass.BC_8_8, 245e-6, 1.25, null), 3);
            Assert.Equal(94080, EN1993_1_8.F_v_Rd(EBoltClass.BC_8_8, 314e-6, 245e-6, true, null), 3);
            Assert.Equal(98000, EN1993_1_8.F_v_Rd(EBoltClass.BC_10_9, 314e-6, 245e-6, true, null), 3);
            Assert.Equal(120576, EN1993_1_8.F_v_Rd(EBoltClass.BC_8_8, 314e-6, 245e-6, false, null), 3);
            // bearing, end bolt e_1 = 40, e_2 = 35, d_0 = 22, t = 10, f_u = 360e6: alpha_b = 40/66,
            // k_1 = min(2.8*35/22 - 1.7, 2.5) = 2.5: 2.5 * 0.6061 * 360e6 * 0.02 * 0.01 / 1.25 = 87273
            Assert.Equal(87272.7, EN1993_1_8.F_b_Rd(0.01, 360e6, EBoltClass.BC_8_8, 0.02, 0.022, true, 0.04, true, 0.035, null), 1);
            // inner bolt p_1 = 60: alpha_d = 60/66 - 0.25 = 0.6591
            Assert.Equal(94909.1, EN1993_1_8.F_b_Rd(0.01, 360e6, EBoltClass.BC_8_8, 0.02, 0.022, false, 0.06, true, 0.035, null), 1);
            Assert.Equal(1000e6, EN1993_1_8.f_ub(EBoltClass.B10_9));
        }

        [Fact]
        public void TStubFlangeGovernedByMode2()
        {
            // 6.2.4, m = 40, e_min = 50, l_eff = 200, t_f = 12, S355, two M20 8.8: M_pl = 2556 Nm,
            // mode 1 = 4 M / m = 255600, mode 2 = (2 M + 50 * 282240) / 90 = 213600, mode 3 = 282240
            int mode;
            double f = EN1993_1_8.Get_F_TStub_Rd(0.04, 0.05, double.NaN, 0.2, 0.2, 0.012, 355e6, 1.0, 2, 245e-6, double.NaN, 141120, 0.05, false, false, out mode, null);
            Assert.Equal(213600, f, 1);
            Assert.Equal(2, mode);
        }

        [Fact]
        public void FullStrengthFilletWeld()
        {
            // 4.5.3.2 with 4.3.1: beta_w = 0.9 (S355), German annex 0.88 for S420
            Assert.Equal(0.9, EN1993_1_8.beta_w(ESteelgrade.S355, EN1993_1_1.NationalAnnexes.ENationalAnnex.UK));
            Assert.Equal(0.88, EN1993_1_8.beta_w(ESteelgrade.S420, EN1993_1_1.NationalAnnexes.ENationalAnnex.DE));
            // a = beta_w f_y gamma_M2 t / (sqrt2 f_u gamma_M0) = 0.9 * 355 * 1.25 * 10 / (1.4142 * 490) = 5.763 mm
            Assert.Equal(5.763e-3, EN1993_1_8.a_FullStrength_DoubleFillet_Directional(0.9, 355e6, 490e6, 1.0, 1.25, 0.01), 6);
        }
    }
}
