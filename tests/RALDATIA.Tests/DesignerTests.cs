using System.IO;
using System.Linq;
using Xunit;

namespace RALDATIA.Tests
{
    /// <summary>
    /// The design jobs of part 007 through the start, then the candidate rules in which the plate,
    /// cleat, brace and weld-sweep designers differ.
    /// </summary>
    public class DesignerTests
    {
        [Theory]
        [InlineData("finplate", 277, "1. 4.6 M16, t = 6 mm, 3 x 2 bolts, plate 235 x 98 mm, a = 3 mm: V_Rd = 94.5 kN")]
        [InlineData("headerplate", 288, "1. 4.6 M12, t = 5 mm, 1 x 2 bolts, plate 141 x 83 mm, a = 5 mm: V_Rd = 25.9 kN")]
        [InlineData("cleat", 162, "1. 4.6 M16, t = 5 mm, support 3 x 2 bolts, web 3 x 2 bolts, cleats 156 mm long, legs 98 / 94 mm: V_Rd = 46.9 kN")]
        [InlineData("gussetbrace", 260, "1. 4.6 M20, t = 5 mm, 5 bolts, plate 467 x 490 mm, a = 3 mm: N_1,Rd = 235.2 kN, utilisation = 0.850")]
        [InlineData("doublebrace", 267, "1. 4.6 M20, t = 5 mm, 5 bolts + 5 bolts, plate 594 mm long, a = 3 mm: N_1,Rd = 235.2 kN")]
        [InlineData("crhs", 17, "17. a_1 = 20 mm, a_2 = 20 mm: 0 hints")]
        [InlineData("thickness", 17, "1. a = 3 mm: 1 hints")]
        public void DesignJobListsTheVerifiedCandidatesInTheDesignersOrder(string aJob, int aCount, string aLine)
        {
            string output;
            Assert.Equal(0, TestPaths.RunJob(out output, "design-" + aJob, TestPaths.Example("design-" + aJob + ".txt")));
            Assert.StartsWith("verified candidates: " + aCount, output);
            Assert.Contains(aLine, output);
        }

        [Fact]
        public void FinPlateLayoutsAreScreenedByTheMomentNotTheShear()
        {
            // 10 bolts of M36 10.9 carry 3.3 MN in shear, below the "moment" of 5e6
            string output;
            Run(out output, "design-finplate", new[] { "M_Ed" }, "M_Ed = 5e6");
            Assert.StartsWith("verified candidates: 0", output);
        }

        [Fact]
        public void HeaderPlatesWiderThanTheWiderBeamAreLeftOut()
        {
            // two bolts across need 2 * 1.2 d_0 + t_w + 2 (d_0 + a sqrt 2), at least 78 mm for M12
            string output;
            Run(out output, "design-headerplate", new[] { "beam.b", "support.b" }, "beam.b = 0.075", "support.b = 0.075");
            Assert.StartsWith("verified candidates: 0", output);
        }

        [Fact]
        public void CleatAnglesTooNarrowForTheBoltsAreLeftOut()
        {
            // the legs of an L 50 are too short for any bolt; the L 100 gives candidates
            string output;
            Run(out output, "design-cleat", new[] { "useAngles" }, "useAngles = true", "angle1 = CL_Section(L 50x50x5, 0.05, 0.05, 0.005, 0.007, 0.0035, 235e6, 360e6, S235)",
                "angle2 = CL_Section(L 100x100x10, 0.1, 0.1, 0.010, 0.012, 0.006, 235e6, 360e6, S235)");
            Assert.StartsWith("verified candidates: 4", output);
            Assert.DoesNotContain("t = 5 mm", output);
        }

        [Fact]
        public void SingleBraceOfTheDoubleBraceDesignerRunsTheGussetBraceSweep()
        {
            // the same first candidate as design-gussetbrace (checked with the jobs above)
            string single;
            Run(out single, "design-doublebrace", new[] { "brace2", "vertical", "N2_Ed", "angle2" });
            Assert.Contains("1. 4.6 M20, t = 5 mm, 5 bolts, plate 467 mm long, a = 3 mm: N_1,Rd = 235.2 kN", single);
        }

        [Fact]
        public void SecondBraceBeyondItsResistanceRejectsTheCandidate()
        {
            string output;
            Run(out output, "design-doublebrace", new[] { "N2_Ed" }, "N2_Ed = 2e6");
            Assert.StartsWith("verified candidates: 0", output);
        }

        /// <summary>
        /// Runs the job on its example without the lines starting with one of aDropped and with the
        /// lines aAdded.
        /// </summary>
        internal static int Run(out string aOutput, string aJob, string[] aDropped, params string[] aAdded)
        {
            string path = TestPaths.Variant(aJob + ".txt", aDropped, aAdded);
            int code = TestPaths.RunJob(out aOutput, aJob, path);
            File.Delete(path);
            return code;
        }
    }
}
