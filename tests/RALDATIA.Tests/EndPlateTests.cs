using RALDATIA.Eurocode;
using RALDATIA.Eurocode.Components;
using RALDATIA.Library.Messages;
using Xunit;

namespace RALDATIA.Tests
{
    public class EndPlateTests
    {
        // HEB 240, S235
        private static EN1993_App.CIH_Section Heb240()
        {
            return new EN1993_App.CIH_Section("HEB 240", 0.24, 0.24, 0.010, 0.017, 0.021, 235e6, 360e6, 235e6, 360e6,
                EN1993_1_1.ESteelgradeFromEC3.S235, false);
        }

        [Fact]
        public void EndPlateJobReportsEachLoadCase()
        {
            string output;
            Assert.Equal(0, TestPaths.RunJob(out output, "endplate", TestPaths.Example("endplate.txt")));
            // F_c,Rd = V_wp,Rd = 405.72 kN caps row 2 at 405.72 - 260.99 kN; M = 260.99 * 0.33465 + 144.73 * 0.24465
            Assert.Contains("LC 1 ULS gravity: M_j,Rd = 122.75 kNm, V_j,Rd = 174.22 kN", output);
            Assert.Contains("governing: ColumnWebShear, utilisation = 0.815", output);
            Assert.Contains("LC 2 ULS uplift: M_j,Rd = 66.63 kNm", output);
            // a 400 mm plate (e = 150 mm) caps alpha at 8; use_e_stern = false takes the plain e for
            // the reduced e' of Get_Alpha: a row group's l_eff falls from 533.1 to 475.6 mm, and
            // S_j,ini of LC 2 from 13749.1 to 13693.7 kNm/rad
            Assert.Equal(0, TestPaths.RunJob(out output, "endplate", TestPaths.Variant("endplate.txt", new string[0], "plate.b = 0.400", "use_e_stern = false")));
            Assert.Contains("l_eff\t=\t475.6 mm", output);
            Assert.Contains("LC 2 ULS uplift: M_j,Rd = 66.63 kNm, V_j,Rd = 174.22 kN, S_j,ini = 13693.7 kNm/rad", output);
        }

        // T-stub of EN 1993-1-8 Table 6.2, method 1: m = 30 mm, e_min = 40 mm (n = 1.25 m = 37.5 mm),
        // l_eff = 200 mm, f_y = 235 MPa, 2 bolts of F_t,Rd = 176.4 kN.
        // t = 10: M_pl = 1175 Nm, mode 1 = 4 M_pl / m = 156.67 kN.
        // t = 20: M_pl = 4700 Nm, mode 2 = (2 M_pl + n 352.8 kN) / (m + n) = 335.26 kN.
        // t = 30: mode 3 = 352.8 kN.
        [Theory]
        [InlineData(0.010, 1, 156666.7)]
        [InlineData(0.020, 2, 335259.3)]
        [InlineData(0.030, 3, 352800.0)]
        public void PlateInBendingTakesTheGoverningTStubMode(double t, int aMode, double F_Rd)
        {
            CPlateInBending_Cpnt plate = new CPlateInBending_Cpnt("plate", "", new CMessages());
            plate.SetData_Bolts(2, 245e-6, 0.037, 176.4e3, 0.05);
            plate.SetData_Plate(0.03, 0.04, double.NaN, 0.2, 0.2, 0.2, t, 235e6);
            plate.SetData_General(1.0, false);
            plate.Calculate();
            Assert.Equal(aMode, plate.Mode);
            Assert.Equal(F_Rd, plate.F_PlB_Rd, 0);
            // k_5 = 0.9 l_eff t³ / m³ (Table 6.11)
            Assert.Equal(0.9 * 0.2 * t * t * t / (0.03 * 0.03 * 0.03), plate.k_4_or_5, 9);
        }

        // 6.2.6.1: A_vc = 3322.6 mm², V_wp,Rd = 0.9 f_y A_vc / √3 = 405.716 kN; with stiffeners at
        // d_s = 280 mm: M_pl,fc = 4.075 kNm, M_pl,st = 1.523 kNm, V_wp,add = (2 M_pl,fc + 2 M_pl,st) / d_s
        // = 39.984 kN; β = 2 halves the sum: 222.850 kN. k_1 = 0.38 A_vc / (β z) = 2.525 mm.
        [Fact]
        public void ColumnWebInShearAddsTheStiffenerFrameAndDividesByBeta()
        {
            CColumnWebInShear_Cpnt web = new CColumnWebInShear_Cpnt("cws", "", new CMessages());
            web.SetData_General(2, 0.25, 0.25, 0, false, false);
            web.SetData_Column_IH(Heb240(), false, false, double.NaN, double.NaN, 2.1e11);
            web.SetData_Stiffener(true, true, false, 0.012, 0.11, 0.02, 235e6, 0.28, 0.005);
            web.SetData_WebPlates(false, false, double.NaN, double.NaN, EN1993_1_8.EWebPlateStyle.FilletWelds);
            web.SetData_SafetyFactors(1.0, 1.25, double.NaN);
            web.Calculate();
            Assert.Equal(222849.8, web.F_CWS_Rd_constr, 1);
            Assert.Equal(0.0025251, web.KFactor, 7);
        }

        // 6.2.6.2: b_eff = 200 + 5 (17 + 21) = 390 mm; λ_p = 0.932 √(b_eff d_wc f_y / (E t²)) = 0.7885,
        // ρ = (λ_p - 0.2) / λ_p² = 0.9466; β = 2: ω_2 = 1 / √(1 + 5.2 (b_eff t / A_vc)²) = 0.3500;
        // σ = 200 MPa > 0.7 f_y: k_wc = 1.7 - 200 / 235 = 0.8489;
        // F = ω k_wc ρ b_eff t f_y / γ_M1 = 257.7 kN; k_2 = 0.7 b_eff t / d_c = 16.65 mm.
        [Fact]
        public void ColumnWebInCompressionReducesForBucklingBetaAndStress()
        {
            CColumnWebInCompression_Cpnt web = new CColumnWebInCompression_Cpnt("cwc", "", new CMessages());
            web.SetData_Beam_IH(0.15, 0.0107, 235e6);
            web.SetData_General(0.2, 2, false, false);
            web.SetData_Column_IH(Heb240(), false, double.NaN);
            web.SetData_Stiffener(false, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            web.SetData_WebPlates(false, false, double.NaN, double.NaN, EN1993_1_8.EWebPlateStyle.FilletWelds);
            web.SetData_SafetyFactors(1.0, 1.0, double.NaN);
            web.SetLoading(200e6, double.NaN);
            web.Calculate();
            Assert.InRange(web.F_CWC_Rd_constr, 257700, 257790);
            Assert.Equal(0.016646, web.StiffnessK2, 6);
        }

        [Fact]
        public void StiffnessSpringsAndSecantStiffness()
        {
            // k_5 = 0.9 l_eff t_p^3 / m^3 (Table 6.11): 0.9 * 0.2 * 0.02^3 / 0.04^3 = 0.0225 m
            Assert.Equal(0.0225, EN1993_1_8.k_5(0.2, 0.02, 0.04), 10);
            // k_1 = 0.38 A_vc / (beta z): 0.38 * 3.3e-3 / (1 * 0.25) = 5.016e-3 m
            Assert.Equal(5.016e-3, EN1993_1_8.ColumnWebShearStiffness(3.3e-3, 1, 0.25), 10);
            // S_j = S_j,ini up to 2/3 M_j,Rd (6.3.1(6)), else S_j,ini / (1.5 M_j,Ed / M_j,Rd)^2.7
            Assert.Equal(1000.0, EN1993_1_8.ComputeRotationalStiffness(60, 100, 1000), 10);
            Assert.Equal(1000.0 / System.Math.Pow(1.5, 2.7), EN1993_1_8.ComputeRotationalStiffness(100, 100, 1000), 10);
        }

        // A flush plate (top 5 mm below the beam top) with its first row 25 mm down, next to the flange:
        // alpha (Figure 6.11, lambda_1 = m/(m+e)) is 8 there, and the search for e* ended only with alpha
        // rising with e.
        [Fact]
        public void FlushPlateWithARowNextToTheFlangeFinishes()
        {
            string output, path = TestPaths.Variant("endplate.txt", new string[0], "e_pl = 0.005", "e_bp = 0.020", "plate.h = 0.290", "bolts.p1 = 0.090", "bolts.n2 = 2 2");
            Assert.Equal(0, TestPaths.RunJob(out output, "endplate", path));
            Assert.Contains("LC 1 ULS gravity: M_j,Rd = 100.17 kNm", output);
        }
    }
}
