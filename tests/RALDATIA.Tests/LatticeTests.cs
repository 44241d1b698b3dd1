using System.IO;
using Xunit;
using static RALDATIA.Eurocode.EN1993_1_8.Chapter7;

namespace RALDATIA.Tests
{
    /// <summary>
    /// The lattice girder jobs through the start, their input and validity errors, and the chord
    /// stress and gap factors of EN 1993-1-8 chapter 7, against values worked by hand (SI units).
    /// The hollow-section joints exit with 3: the base finds no brace resistance under the hidden
    /// names its joints store them by and reports each brace as exceeded (README).
    /// </summary>
    public class LatticeTests
    {
        private static string Run(string aJob, int aExpectedCode, string aExample = null, string aLine = null, string aReplacement = null)
        {
            string path = TestPaths.Example((aExample ?? aJob) + ".txt");
            if (aLine != null)
            {
                string text = File.ReadAllText(path);
                path = Path.GetTempFileName();
                File.WriteAllText(path, text.Replace(aLine, aReplacement));
            }
            string output;
            Assert.Equal(aExpectedCode, TestPaths.RunJob(out output, aJob, path));
            return output;
        }

        [Fact]
        public void LatticeKGivesTheChordFaceResistanceOfEachLoadCase()
        {
            // CHS 219.1x10 / 2 x CHS 114.3x6.3 at 45°, e = 0: g = 57.5 mm, gamma = 10.96, k_g = 1.734;
            // LC1: n_p = 800 kN / 6569 mm² / 355 = 0.343, k_p = 0.862:
            // N_1,Rd = k_g k_p f_y0 t_0² / sin45 (1.8 + 10.2 d_1/d_0) = 534.5 kN (Table 7.2);
            // LC2: n_p = 0.172, k_p = 0.940: 582.8 kN
            string output = Run("latticek", 3);
            Assert.Contains("LC1 brace 1: N_Ed = -300 kN, N_Rd = 534.5 kN, utilisation = 0.561", output);
            Assert.Contains("LC2 brace 2: N_Ed = 150 kN, N_Rd = 582.8 kN", output);
        }

        [Fact]
        public void LatticeTGivesTheChordFaceResistanceOfAnRhsTJoint()
        {
            // SHS 200x200x10 / SHS 120x120x8 at 90°: beta = eta = 0.6, k_n = 1 (n = 0.23):
            // N_1,Rd = f_y0 t_0² / (1 - beta) (2 eta + 4 sqrt(1 - beta)) = 331.0 kN (Table 7.11)
            Assert.Contains("LC1 brace 1: N_Ed = -250 kN, N_Rd = 331 kN, utilisation = 0.755", Run("latticet", 3));
        }

        [Theory]
        // L 90x9, 3 M20 (e1 = 40, p1 = 70, e2 = 35): block tearing of the angle governs,
        // 0.5 f_u A_nt / gamma_M2 + f_y A_nv / (sqrt3 gamma_M0) = 42.3 + 230.6 = 272.9 kN (3.10.2)
        [InlineData("[]", "N_Rd = 272.9 kN")]
        // two bolt columns: the net section takes 0.9 A_net f_u / gamma_M2, not zero
        [InlineData("[0.05]", "N_Rd = 322.3 kN")]
        public void GussetBraceGivesTheTensionResistance(string aColumns, string aResistance)
        {
            Assert.Contains("LC1 brace 1: N_Ed = 200 kN, " + aResistance, Run("gussetbrace", 0, null, "8.8, [], ", "8.8, " + aColumns + ", "));
        }

        [Fact]
        public void LatticeKDesignGivesTheChordFaceResistance()
        {
            Assert.Contains("LC1 brace 1: N_Ed = -300 kN, N_Rd = 534.5 kN", Run("latticekdesign", 3));
            // brace 2 at 60°: the minimum line shows brace 2's N_2,Rd = 604.43 sin45 / sin60 (Table 7.2)
            Assert.Contains("N<sub>CCF,Ed (Min)</sub>\t=\t493.52 kN", Run("latticekdesign", 3, null, "theta2 = 45", "theta2 = 60"));
            // another configuration has no resistances in this joint: the data check stops it
            Assert.Contains("Error: Member configuration RR: only KGirder is calculated", Run("latticekdesign", 1, null, "memberConfig = KGirder", "memberConfig = RR"));
        }

        [Fact]
        public void GapKSharesTheResistanceBetweenBraces1And3()
        {
            // Util_KT (Table 7.6): (N_1 sin45 + N_3 sin90) / (N_Rd sin45) = (-106.1 - 50) / 499.6
            Assert.Contains("LC1: N_Rd = 706.5 kN, utilisation brace 1+3 = -0.312, brace 2 = 0.212", Run("gapk", 3));
            // a chord of f_y = 420 MPa: the resistance of 797.9 kN times 0.9 (7.1.1(4))
            Assert.Contains("LC1: N_Rd = 718.1 kN", Run("gapk", 3, null, "0.010, 0.015, 355e6", "0.010, 0.015, 420e6"));
        }

        [Fact]
        public void YJointTakesTheXJointChordFaceFormula()
        {
            // CHS 219.1x10 / CHS 114.3x6.3 at 90°: beta = 0.522, n_p = 0.214, k_p = 0.922:
            // N_1,Rd = k_p f_y0 t_0² 5.2 / (1 - 0.81 beta) = 294.7 kN (Table 7.2, X joint)
            Assert.Contains("LC1: N_Rd = 294.7 kN, utilisation = -0.679", Run("yjoint", 3));
            // RHS 200x120x10 / RHS 160x80x8 at 45°: cos45 > h_1/h_0 = 0.67, so the chord's shear
            // f_y0 2 h_0 t_0 / (sqrt3 sin45) = 695.7 kN governs the side walls and the joint (the
            // chord face gives 733.0 kN; Table 7.11 with 7.12)
            string output;
            Assert.Equal(3, TestPaths.RunJob(out output, "yjoint", TestPaths.Variant("yjoint.txt", new string[0], "memberConfig = ROOFToHorisontal", "theta = 45",
                "chordSection = CRHS_Section(RHS 200x120x10, 0.2, 0.12, 0.010, 0.010, 0.015, 355e6, 490e6, S355)",
                "brace = CRHS_Section(RHS 160x80x8, 0.16, 0.08, 0.008, 0.008, 0.012, 355e6, 490e6, S355)")));
            Assert.Contains("LC1: N_Rd = 695.7 kN", output);
        }

        [Fact]
        public void AChordOutsideTable71IsRejectedWithTheCodesMessage()
        {
            // d_0/t_0 = 219.1/4 = 54.8 > 50
            string output = Run("latticek", 1, null, "0.2191, 0.010,", "0.2191, 0.004,");
            Assert.Contains("Ratio (0.2191/0.004) needs to lie in the range between 10 and 50.", output);
            Assert.DoesNotContain("N_Rd", output);
        }

        // RHS braces on a flange plate of 300 mm, shorter than the 581.3 mm that the data check asks
        // for: its message names both lengths
        [Fact]
        public void AShortFlangePlateIsRejectedWithItsLength()
        {
            string rhs = "0.008, 0.008, 0.012, 355e6, 490e6, S355)";
            string output;
            Assert.Equal(1, TestPaths.RunJob(out output, "latticek", TestPaths.Variant("latticek.txt", new[] { "memberConfig", "connectionType", "chordSection", "brace1", "brace2" },
                "memberConfig = RR", "connectionType = FlangePlate", "chordSection = CRHS_Section(SHS 200x200x8, 0.2, 0.2, " + rhs,
                "brace1 = CRHS_Section(SHS 110x110x8, 0.11, 0.11, " + rhs, "brace2 = CRHS_Section(SHS 110x110x8, 0.11, 0.11, " + rhs,
                "t_p = 0.016", "hp_or_bp = 0.2", "l_p = 0.3", "f_y = 355e6", "f_u = 490e6", "a_p = 0.004")));
            Assert.Contains("Error: Flange width (300.0 mm) should exceed 581.3 mm", output);
        }

        [Fact]
        public void ChordStressAndGapFactors()
        {
            // Table 7.2: k_p = 1 - 0.3 n_p (1 + n_p) <= 1 for compression, 1 for tension
            Assert.Equal(0.775, Tables_7_2_to_7_5.k_p(0.5), 12);
            Assert.Equal(1.0, Tables_7_2_to_7_5.k_p(-0.4), 12);
            // Table 7.10: k_n = 1.3 - 0.4 n / beta <= 1 for compression, 1 for tension
            Assert.Equal(0.9, Tables_7_10_to_7_14.k_n(0.5, 0.5), 12);
            Assert.Equal(1.0, Tables_7_10_to_7_14.k_n(0.2, 0.8), 12);
            Assert.Equal(1.0, Tables_7_10_to_7_14.k_n(-0.6, 0.5), 12);
            // k_g = gamma^0.2 (1 + 0.024 gamma^1.2 / (1 + exp(0.5 g/t_0 - 1.33))) = 1.7345
            Assert.Equal(1.7345, Table_7_2.k_g(10.955, 0.0575, 0.010), 4);
        }
    }
}
