using RALDATIA.Eurocode;
using Xunit;
using EBoltClass = RALDATIA.Eurocode.EN1993_1_8.EBoltClass;

namespace RALDATIA.Tests
{
    /// <summary>
    /// The finplate, headerplate and cleat jobs through the start, and the bolt-bearing and
    /// block-tearing rules the three checks share, against values worked by hand from EN 1993-1-8
    /// Table 3.4 and 3.10.2 (SI units).
    /// </summary>
    public class PlateJointTests
    {
        [Fact]
        public void FinPlateJobReportsResistancesGoverningModeAndUtilisation()
        {
            string output;
            Assert.Equal(0, TestPaths.RunJob(out output, "finplate", TestPaths.Example("finplate.txt")));
            // bolt group, one column of 3 M20 8.8, z = 60 mm: 3 * 94.08 / sqrt(1 + (6 * 60 / 4 / 70)^2)
            Assert.Contains("=\t173.28 kN", output);
            // beam web bearing governs
            Assert.Contains("V_Rd = 146.19 kN, governing: TXT-79069, utilisation = 0.958", output);
        }

        // V_Ed above V_Rd = 146.19 kN: the failed check becomes an error and the report still prints
        // (exit 3); a weld below the minimum throat stops the data check (exit 1).
        [Theory]
        [InlineData("lc1.V_b", "160e3", 3, "ERROR: TXT-78487\tTXT-3202 = 146.19 kN TXT-64619 TXT-78502 = 160.00 kN\tFailed")]
        [InlineData("a_w", "0.003", 1, "ERROR: TXT-114448")]
        public void FinPlateJobFailsOnAFailedCheckOrDataCheck(string aName, string aValue, int aCode, string aMessage)
        {
            string output;
            Assert.Equal(aCode, TestPaths.RunJob(out output, "finplate", CompositeJointTests.Variant("finplate.txt", aName, aValue)));
            Assert.Contains(aMessage, output);
            Assert.Equal(aCode == 3, output.Contains("utilisation = 1.094"));
        }

        [Fact]
        public void HeaderPlateJobReportsResistancesGoverningModeAndUtilisation()
        {
            string output;
            Assert.Equal(0, TestPaths.RunJob(out output, "headerplate", TestPaths.Example("headerplate.txt")));
            // beam web in shear over the plate height: 200 * 7.1 * 235 / sqrt(3)
            Assert.Contains("V_Rd = 192.66 kN, governing: TXT-79069, utilisation = 0.934", output);
        }

        [Fact]
        public void CleatJobReportsResistancesGoverningModeAndUtilisation()
        {
            string output;
            Assert.Equal(0, TestPaths.RunJob(out output, "cleat", TestPaths.Example("cleat.txt")));
            Assert.Contains("V_Rd = 132.37 kN, governing: TXT-79413, utilisation = 0.907", output);
        }

        [Fact]
        public void BoltBearingAfterTable34()
        {
            // t = 10, f_u = 360e6, M20 8.8 (d_0 = 22), gamma_M2 = 1.25: F_b = k_1 alpha_b f_u d t / 1.25
            // end bolt e_1 = 45: alpha_b = 45/66, e_2 = 50: k_1 = 2.5
            Assert.Equal(98181.8, EN1993_1_8.F_b_Rd(0.01, 360e6, EBoltClass.BC_8_8, 0.02, 0.022, 0.045, 0.07, 0.05, double.NaN, 1.25, null), 1);
            // inner bolt p_1 = 70: alpha_b = 70/66 - 1/4
            Assert.Equal(116727.3, EN1993_1_8.F_b_Rd(0.01, 360e6, EBoltClass.BC_8_8, 0.02, 0.022, double.NaN, 0.07, 0.05, double.NaN, 1.25, null), 1);
            // edge e_2 = 20: k_1 = 2.8 * 20/22 - 1.7
            Assert.Equal(33203.3, EN1993_1_8.F_b_Rd(0.01, 360e6, EBoltClass.BC_8_8, 0.02, 0.022, 0.045, 0.07, 0.02, double.NaN, 1.25, null), 1);
            // no distance given: alpha_b = 1, k_1 = 2.5
            Assert.Equal(144000, EN1993_1_8.F_b_Rd(0.01, 360e6, EBoltClass.BC_8_8, 0.02, 0.022, double.NaN, double.NaN, double.NaN, double.NaN, 1.25, null), 1);
        }

        [Fact]
        public void BlockTearingAfter3102()
        {
            // A_nt = 390 mm2, A_nv = 1300 mm2, S235: concentric (3.9) f_u A_nt / 1.25 + f_y A_nv / sqrt(3),
            // eccentric (3.10) with half the tension term
            Assert.Equal(288700.5, EN1993_1_8.Get_V_eff_Rd_ShearBlock(360e6, 235e6, 390e-6, 1300e-6, true, 1.0, 1.25), 1);
            Assert.Equal(232540.5, EN1993_1_8.Get_V_eff_Rd_ShearBlock(360e6, 235e6, 390e-6, 1300e-6, false, 1.0, 1.25), 1);
        }
    }
}
