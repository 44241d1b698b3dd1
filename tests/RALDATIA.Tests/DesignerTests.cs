using System.IO;
using System.Linq;
using Xunit;

namespace RALDATIA.Tests
{
    /// <summary>
    /// The design jobs of CrhsJointDesign through the start, then the candidate rules in which the plate,
    /// cleat, brace and weld-sweep designers differ.
    /// </summary>
    public class DesignerTests
    {
        [Theory]
        [InlineData("finplate", 139, "1. 4.6 M20, t = 12 mm, 3 x 2 bolts, plate 190 x 117 mm, a = 6 mm: V_Rd = 150.5 kN, utilisation = 0.997")]
        [InlineData("headerplate", 252, "1. 4.6 M12, t = 5 mm, 5 x 4 bolts, plate 156 x 147 mm, a = 5 mm: V_Rd = 150.3 kN, utilisation = 0.998")]
        [InlineData("cleat", 38, "1. 4.6 M16, t = 6 mm, support 2 x 2 bolts, web 5 x 2 bolts, cleats 204 mm long, legs 98 / 96 mm: V_Rd = 113.9 kN, utilisation = 0.878")]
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
        public void FinPlateLayoutsAreScreenedByTheShearNotTheMoment()
        {
            // a moment of 5e6, more than 10 bolts of M36 10.9 carry in shear (3.3 MN), screens no layout
            string output;
            Run(out output, "design-finplate", new[] { "M_Ed" }, "M_Ed = 5e6");
            Assert.StartsWith("verified candidates: 139", output);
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
            // the legs of an L 50 take one bolt line only, so M12 in one line; the L 100 gives more for 30 kN
            string output;
            Run(out output, "design-cleat", new[] { "useAngles", "V_Ed" }, "V_Ed = 30e3", "useAngles = true", "angle1 = CL_Section(L 50x50x5, 0.05, 0.05, 0.005, 0.007, 0.0035, 235e6, 360e6, S235)",
                "angle2 = CL_Section(L 100x100x10, 0.1, 0.1, 0.010, 0.012, 0.006, 235e6, 360e6, S235)");
            Assert.StartsWith("verified candidates: 26", output);
            Assert.Contains("1. 4.6 M12, t = 5 mm, support 3 x 1 bolts, web 4 x 1 bolts, cleats 119 mm long, legs 50 / 50 mm", output);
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
