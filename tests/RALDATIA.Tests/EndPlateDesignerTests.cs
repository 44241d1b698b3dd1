/*
 * Runs the end-plate design jobs on their example inputs, optionally with settings appended, and
 * checks the printed candidate lists for count, order and passing values. Run hands the job to
 * DesignerTests.Run with nothing dropped and requires exit code 0. Values then pulls numbers out
 * of that output, so the tests can compare them. The Wider settings broaden the example so each
 * sort key sees differing values.
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace RALDATIA.Tests
{
    public class EndPlateDesignerTests
    {
        // The example plus more rows, sides, haunches, stiffeners and an uplift case: candidates that
        // differ in every key.
        private const string Wider = "\nlc1.M_b = 100e3\nmiddleRows = true\ntwoBoltRows = true\nleftSide = true\nouterStiffener = true\n"
            + "allowNoHaunch = true\nleftMode = true\nallowShearStiffeners = true\ncolumnRows = true\n"
            + "lcs = 2\nlc2.name = uplift\nlc2.M_b = -40e3\nlc2.V_b = 20e3\nlc2.N_b = 30e3\n";

        private static string Run(string aJob, string aAppend = "")
        {
            // aAppend goes in as a single added entry; the newlines inside it carry several
            // settings at once.
            string output;
            Assert.Equal(0, DesignerTests.Run(out output, aJob, new string[0], aAppend));
            return output;
        }

        private static double[] Values(string aOutput, string aPattern)
        {
            // Group 1 is parsed with the invariant culture so "0.997" reads the same on any
            // locale; matches keep output order, which the order checks rely on.
            return Regex.Matches(aOutput, aPattern).Cast<Match>().Select(m => double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).ToArray();
        }

        [Fact]
        public void DesignEndPlateListsTheVerifiedCandidatesInSortedOrder()
        {
            string output = Run("design-endplate");
            Assert.Contains("verified candidates: 4", output);
            // sorted by plate thickness, then bolt diameter
            Assert.Equal(new double[] { 20, 24, 20, 24 }, Values(output, @"x M(\d+)"));
            Assert.Contains("1. stiffeners = 0, haunches = 0, bolts = 4 x M20, rows = 2, t_p = 15 mm", output);
        }

        [Fact]
        public void DesignEndPlateAdvancedSortsByTheMNLoadFactor()
        {
            string output = Run("design-endplate-advanced");
            Assert.Contains("verified candidates: 4", output);
            double[] lambda = Values(output, @"lambda_MN = ([\d.]+)");
            // OrderByDescending returns the same sequence only if lambda is already
            // non-increasing; equal values keep their place because the sort is stable.
            Assert.Equal(lambda.OrderByDescending(l => l), lambda);
            Assert.True(lambda.All(l => l >= 1));
        }

        [Fact]
        public void DesignRhsEndPlateKeepsOnlyCandidatesWithoutErrors()
        {
            string output = Run("design-rhsendplate");
            Assert.Contains("1. bolts = 4, d = 20 mm, t_p = 20 mm", output);
            // 4 x M16 is built first, but its check reports the exceeded utilisation: it is dropped
            Assert.DoesNotContain("bolts = 4, d = 16 mm", output);
            Assert.True(Values(output, @"utilisation = ([\d.]+)").All(u => u <= 1));
        }

        [Fact]
        public void SweepWithoutPassingCandidateGivesAnEmptyList()
        {
            // Loads far above the examples' leave no passing candidate, yet Run still requires
            // exit code 0.
            Assert.Contains("verified candidates: 0", Run("design-rhsendplate", "\nlc1.M_Ed = 300e3\n"));
            Assert.Contains("verified candidates: 0", Run("design-endplate", "\nlc1.M_b = 1e6\n"));
        }

        // Each key orders its value: counts, diameters and thicknesses ascending, stiffness and
        // resistances descending.
        [Theory]
        [InlineData("design-endplate", "stifforwebplatecount", @"stiffeners = (\d+)", 1)]
        [InlineData("design-endplate", "haunchcount", @"haunches = (\d+)", 1)]
        [InlineData("design-endplate", "boltcount", @"bolts = (\d+)", 1)]
        [InlineData("design-endplate", "boltdiam", @"x M(\d+)", 1)]
        [InlineData("design-endplate", "platethick", @"t_p = (\d+)", 1)]
        [InlineData("design-endplate", "stiffness", @"S_j,ini = ([\d.]+)", -1)]
        [InlineData("design-endplate", "M_res", @"M_j,Rd = ([\d.]+)", -1)]
        [InlineData("design-endplate", "V_res", @"V_j,Rd = ([\d.]+)", -1)]
        [InlineData("design-endplate-advanced", "boltcount", @"bolts = (\d+)", 1)]
        [InlineData("design-endplate-advanced", "util_V", @"lambda_V = ([\d.]+)", -1)]
        public void EachSortcaseOrdersItsKey(string aJob, string aKey, string aValue, int aDirection)
        {
            string output = Run(aJob, Wider + "sort = " + aKey + "\n");
            double[] values = Values(output, aValue);
            // More than three values, not all equal, so the loop below cannot pass vacuously; the
            // output is the failure message.
            Assert.True(values.Length > 3 && values.Distinct().Count() > 1, output);
            for (int i = 1; i < values.Length; i++)
                Assert.True(aDirection * (values[i] - values[i - 1]) >= 0, aKey + ": " + output);
        }
    }
}
