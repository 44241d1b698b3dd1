using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.MNInteraction;
using Xunit;
using EComponents = RALDATIA.MNInteraction.ComponentContainer.EComponents;

namespace RALDATIA.Tests
{
    /// <summary>
    /// The M-N jobs and the joint configuration through the start, the clipping the EC3 M-N limits
    /// rest on and the ductility decision of the spring model.
    /// </summary>
    public class MNInteractionTests
    {
        [Fact]
        public void MnJobGivesTheDiagramAndTheUtilisation()
        {
            string output;
            Assert.Equal(0, TestPaths.RunJob(out output, "mn", TestPaths.Example("mn.txt")));
            Assert.Contains("M-N interaction diagram", output);
            Assert.Contains("utilisation = ", output);
        }

        // 6.8 bolts make the rows brittle in both bending directions: each direction's
        // non-ductile branch replaces the ductile points between the rays through its ends, and
        // the column web in shear cuts the result, so the diagram runs once round.
        [Theory]
        [InlineData("0.020")]
        [InlineData("0.030")]
        [InlineData("0.040")]
        public void MnJobsEndWithBrittleBoltRows(string aPlateT)
        {
            string input = TestPaths.Variant("mn.txt", new[] { "plate.t", "bolts.class" }, "plate.t = " + aPlateT, "bolts.class = BC_6_8");
            string output;
            Assert.Equal(0, TestPaths.RunJob(out output, "mnec3", input));
            Assert.Equal(0, TestPaths.RunJob(out output, "mn", input));
            foreach (int lc in new[] { 0, 1 })
            {
                Assert.Contains("load case " + lc + ": M_Ed = ", output);
                List<double> steps = AngleSteps(output, lc);
                Assert.All(steps, step => Assert.True(step <= 0));
                Assert.Equal(-360, steps.Sum(), 6);
            }
        }

        // 5.6 bolts with a 15 mm plate are brittle in hogging only: the hogging load case's
        // resistance lies on the non-ductile branch (92.01 kNm at N = 0), not on the ductile
        // curves beyond it (99.17 kNm).
        [Fact]
        public void MnJobTakesTheNonDuctileBranchOfTheLoadsDirection()
        {
            string output;
            Assert.Equal(0, TestPaths.RunJob(out output, "mn", TestPaths.Variant("mn.txt", new[] { "plate.t", "bolts.class" }, "plate.t = 0.015", "bolts.class = BC_5_6")));
            Assert.Contains("  92013 0 elastisch", output);
            Assert.Contains("load case 0: M_Ed = 100000, N_Ed = 0, M_Rd = 92016, N_Rd = -1, utilisation = 1.087", output);
        }

        /// <summary>
        /// The turns from each point of a load case's diagram to the next, the last to the first,
        /// in degrees.
        /// </summary>
        private static List<double> AngleSteps(string aOutput, int aLc)
        {
            List<double> angles = aOutput.Split('\n').SkipWhile(l => !l.StartsWith("load case " + aLc + ": M-N interaction diagram")).Skip(1)
                .TakeWhile(l => l.StartsWith("  ")).Select(l => l.Split(' ')).Select(p => Math.Atan2(double.Parse(p[3], CultureInfo.InvariantCulture), double.Parse(p[2], CultureInfo.InvariantCulture)) * 180 / Math.PI).ToList();
            return angles.Select((a, i) => ((angles[(i + 1) % angles.Count] - a) % 360 + 540) % 360 - 180).ToList();
        }

        // Interpolated between the diagram's crossings of the axes: without normal force the
        // moment at N = 0, 100 / 120.52 kNm.
        [Fact]
        public void MnJobInterpolatesBetweenTheAxisPoints()
        {
            string output;
            Assert.Equal(0, TestPaths.RunJob(out output, "mn", TestPaths.Variant("mn.txt", new[] { "mnInteraction" }, "mnInteraction = interpolate")));
            Assert.Contains("  120520 0 Shear", output);
            Assert.Contains("M_Rd = 120520, N_Rd = 0, utilisation = 0.830", output);
        }

        [Fact]
        public void MnEc3JobGivesTheThreeDiagrams()
        {
            string output;
            Assert.Equal(0, TestPaths.RunJob(out output, "mnec3", TestPaths.Example("mnec3.txt")));
            Assert.Contains("EC3 linear", output);
            Assert.Contains("EC3 combined", output);
            Assert.Contains("EC3 5 %", output);
        }

        [Fact]
        public void JointConfigJobReportsBothConnections()
        {
            string output;
            Assert.Equal(0, TestPaths.RunJob(out output, "jointconfig", TestPaths.Example("jointconfig.txt")));
            Assert.Contains("utilisation of the configuration", output);
        }

        // An interpolated resistance carries no row forces: the web panel takes those of the
        // resistance on the load ray.
        [Fact]
        public void JointConfigJobRunsWithInterpolatedResistances()
        {
            string output;
            Assert.Equal(0, TestPaths.RunJob(out output, "jointconfig", TestPaths.Variant("jointconfig.txt", new string[0], "right.mnInteraction = interpolate", "left.mnInteraction = interpolate")));
            Assert.Contains("load case 0: utilisation of the configuration", output);
        }

        // The web panel takes the row forces of both connections only when they balance the
        // column shears within 1 N: 25 mm plates and one beam alone, where the iterated
        // resistance point misses N = 0 by a few N; a column shear passing through, which takes
        // V_c2 = -V_c1 and lessens the panel shear by V_c1 (EN 1993-1-8 5.3(3): 103.21 - 50 kN);
        // opposite beam moments, whose stiffness rows (one side sagging) must balance as well.
        [Theory]
        [InlineData("V_wp,Ed = 286667", "right.plate.t = 0.025", "left.plate.t = 0.025", "right.lc1.M_other = 0", "left.lc1.M_b = 0")]
        [InlineData("V_wp,Ed = 53210", "right.lc1.V_c1 = 50e3", "left.lc1.V_c1 = 50e3")]
        [InlineData("V_wp,Ed = 767397", "right.lc1.M_other = -60e3", "left.lc1.M_b = -60e3")]
        public void JointConfigJobBalancesTheWebPanel(string aExpected, params string[] aLines)
        {
            string output;
            Assert.Equal(0, TestPaths.RunJob(out output, "jointconfig", TestPaths.Variant("jointconfig.txt", new string[0], aLines)));
            Assert.Contains(aExpected, output);
        }

        // Each pass of the configuration reduces the column web of the rows for the panel's shear
        // of the last one: with 90 against 30 kNm the right connection takes 0.672, not the 0.607
        // of its own check.
        [Fact]
        public void JointConfigPassesReduceTheColumnWebForThePanelShear()
        {
            string output;
            Assert.Equal(0, TestPaths.RunJob(out output, "jointconfig", TestPaths.Variant("jointconfig.txt", new string[0], "right.lc1.M_other = 30e3", "left.lc1.M_b = 30e3")));
            Assert.Contains("connections 0.672", output);
        }

        [Fact]
        public void Ec3AxialLimitsComeFromTheDiagramClippedAtZeroMoment()
        {
            // A diagram whose edges cross M = 0 at N = 50 and N = -50: only the clipping makes
            // those points vertices.
            var diagram = new List<MN_Result_Container>
            {
                new MN_Result_Container(MN_Result_Container.momentdirection.not_given, YK: 40, XK: 100),
                new MN_Result_Container(MN_Result_Container.momentdirection.not_given, YK: 60, XK: -100),
                new MN_Result_Container(MN_Result_Container.momentdirection.not_given, YK: -40, XK: -100),
                new MN_Result_Container(MN_Result_Container.momentdirection.not_given, YK: -60, XK: 100),
            };
            var ec3 = new MN_EC3(CCalc_FrameJoint.MNInteractionConsiderationType.MN_EC3_Simple, 90, -70, new MNInfoContainer(null, null, 1000, 1, false), diagram);
            Assert.Equal(new double[] { 90, 0, -70, 0 }, ec3.MN_Limits_Linear.Select(p => p.M).ToArray());
            Assert.Equal(new double[] { 0, -50, 0, 50 }, ec3.MN_Limits_Linear.Select(p => p.N).ToArray());
        }

        [Fact]
        public void ARowWhoseBoltsGovernIsNonDuctile()
        {
            // Row 1: plate 100 kN against bolts 102 kN (>= 95 %): brittle. Row 2: plate 80 kN
            // against bolts 200 kN: ductile. The compression flange is never in the list.
            var rows = new[]
            {
                new SpringContainer(true, 0.25, new[] { new ComponentContainer(EComponents.EPB, 100e3, 0.01, 0), new ComponentContainer(EComponents.BT, 102e3, 0.005, 0) }, 2.7),
                new SpringContainer(true, 0.15, new[] { new ComponentContainer(EComponents.EPB, 80e3, 0.01, 1), new ComponentContainer(EComponents.BT, 200e3, 0.005, 1) }, 2.7),
                new SpringContainer(false, -0.15, new[] { new ComponentContainer(EComponents.BFC, 300e3, double.PositiveInfinity, 0) }, 2.7),
            };
            var joint = new MNInfoContainer(rows, null, 1e6, 1, false);
            Assert.Equal(new[] { 0 }, joint.NonductileSprings);
            Assert.Equal(new[] { 100e3, 80e3, -300e3 }, joint.FiRd);
            // The sagging model reverses the rows: the brittle row is last there.
            Assert.Equal(new[] { 2 }, joint.ReversedJoint.NonductileSprings);
        }
    }
}
