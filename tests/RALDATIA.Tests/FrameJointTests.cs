using Xunit;

namespace RALDATIA.Tests
{
    public class FrameJointTests
    {
        [Theory]
        // 3 M20 8.8 in one line: min(bolt shear 282.24, bearing 196.36, block 212.19) kN
        [InlineData("framebolted", "TXT-30372\tTXT-31606\t=\t196.36 kN")]
        // lower haunch flange: b t f_y / gamma_M0 * L / sqrt(L² + h²) = 357.82 kN; M_j,Rd = 174.98 kNm
        [InlineData("haunchedframe", "TXT-3665 = 174.98 kNm TXT-46754 TXT-39505 = -150.00 kNm\tPassed")]
        public void JobReportsItsResistance(string aJob, string aExpected)
        {
            Assert.Contains(aExpected, CompositeJointTests.Run(aJob, aJob + ".txt"));
        }

        // A 2.5 mm beam web: its shear resistance of 167.89 kN governs the bearing (196.36 kN)
        [Fact]
        public void ThinBeamWebGovernsTheShearResistance()
        {
            string output = CompositeJointTests.Run("framebolted", CompositeJointTests.Variant("framebolted.txt", "beam",
                "CIH_Section(IPE 300, 0.150, 0.300, 0.0025, 0.0107, 0.015, 235e6, 360e6, 235e6, 360e6, S235, false)"));
            Assert.Contains("TXT-30372\tTXT-31606\t=\t167.89 kN", output);
        }

        // HEA 200 with a deep haunch: the stiffener's height is capped, and its required thickness
        // is force over length and yield strength (25.0 mm)
        [Fact]
        public void CappedStiffenerGetsARequiredThickness()
        {
            string input = TestPaths.Variant("haunchedframe.txt", new[] { "beam =", "lowerHaunch =" },
                "beam = CIH_Section(HEA 200, 0.200, 0.190, 0.0065, 0.010, 0.018, 235e6, 360e6, 235e6, 360e6, S235, false)",
                "lowerHaunch = 0.200, 0.400, 0.025, 0.0065, 0.300, 0.006, 0.004", "isLowerBeamStiffener = true");
            Assert.Contains("TXT-48372\tTXT-48335\t=\t25.0 mm", CompositeJointTests.Run("haunchedframe", input));
        }

        // F_v,Rd = 0.6 f_ub A / gamma_M2 with the stress area A_s = 245 mm² when the shear plane
        // passes through the thread (94.08 kN), else the shank A = 314 mm² (120.58 kN); 3 bolts.
        [Theory]
        [InlineData("true", "282.24 kN")]
        [InlineData("false", "361.73 kN")]
        public void BoltShearTakesTheAreaOfTheShearPlane(string aThreadInShear, string aGroup)
        {
            string bolts = "CBoltPattern(M20, 8.8, [], [0.070 0.070], 0.020, 0.022, 314e-6, 245e-6, 0.0125, 0.016, 0.004, 2, 0.030, 0.037, "
                + aThreadInShear + ", false, BC_8_8, false)";
            string output = CompositeJointTests.Run("framebolted", CompositeJointTests.Variant("framebolted.txt", "bolts", bolts));
            Assert.Contains("TXT-30372\tTXT-2794\t=\t" + aGroup, output);
        }

        // The flange weld of the beam must reach the full-strength throat (4.9 mm here): 7 mm passes,
        // 3 mm fails, an error of the calculation (exit 3).
        [Theory]
        [InlineData("0.007", "7.0 mm    4.9 mm    TXT-39558", 0)]
        [InlineData("0.003", "3.0 mm    4.9 mm    TXT-39534", 3)]
        public void FlangeWeldIsCheckedAgainstFullStrength(string aThroat, string aRow, int aCode)
        {
            string output;
            Assert.Equal(aCode, TestPaths.RunJob(out output, "haunchedframe",
                CompositeJointTests.Variant("haunchedframe.txt", "flangeWeld", "CWeld(Fillet, " + aThroat + ")")));
            Assert.Contains(aRow, output);
        }
    }
}
