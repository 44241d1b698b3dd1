using System.IO;
using System.Linq;
using RALDATIA.Eurocode;
using RALDATIA.Eurocode.Components;
using RALDATIA.Library.Messages;
using Xunit;

namespace RALDATIA.Tests
{
    public class CompositeJointTests
    {
        // IPE 300 under a 160 mm slab (A_s = 1000 mm², a_cs = 30 mm) on an HEB 240: z = 300 - 10.7/2
        // + 160 - 30 = 424.65 mm; F = min(V_wp,Rd = 405.72 kN, F_c,wc = 407.42, slab 434.78) = 405.72 kN;
        // M_j,Rd = 172.29 kNm.
        [Theory]
        [InlineData("boltedcolumn", "120.00 kN  172.29 kN  0.697", "100.00 kN  257.25 kN  0.389")]
        [InlineData("beamcolumn", "120.00 kN  171.45 kN  0.7", "100.00 kN  134.60 kN  0.743")]
        [InlineData("beamcolumncheck", "120.00 kN  172.29 kN  0.697", "100.00 kN  134.33 kN  0.744")]
        [InlineData("beamtocolumn", "120.00 kN  148.20 kN  0.81", "100.00 kN  192.66 kN  0.519")]
        [InlineData("beamtocolumn2", "120.00 kN  184.63 kN  0.65", "60.00 kN   66.76 kN  0.899")]
        [InlineData("beamtocolumn3", "120.00 kN  172.29 kN  0.697", "100.00 kN  115.29 kN  0.867")]
        [InlineData("columnweb", "120.00 kN  172.29 kN  0.697", "100.00 kN  348.44 kN  0.287")]
        public void JobReportsMomentAndShearResistance(string aJob, string aMoment, string aShear)
        {
            string output = Run(aJob, aJob + ".txt");
            Assert.Contains(aMoment, output);
            Assert.Contains(aShear, output);
        }

        // The joints store V_Rd under one id whatever the moment's sign; a negative moment keeps it.
        [Fact]
        public void NegativeMomentKeepsTheShearResistance()
        {
            string output = Run("columnweb", Variant("columnweb.txt", "lc1", "100e3, -120e3, 0, 50e6, 0"));
            Assert.Contains("100.00 kN  348.44 kN  0.287", output);
        }

        // With final load cases only, the final (execution) state prints the M_j,Rd breakdown.
        [Fact]
        public void FinalLoadCasesPrintTheMomentBreakdown()
        {
            string output = Run("beamtocolumn", Variant("beamtocolumn.txt", "lc2_construction", null));
            Assert.Contains("TXT-3665   148.20 kNm", output);
        }

        // Fin plate with 3 x 2 M20 8.8 (p_1 = 70, p_2 = 60 mm, e = 40 mm, I_p = 25000 mm²): each bolt takes
        // 1/6 directly, F_v,Rd / sqrt((1/6 + 0.048)^2 + 0.112^2) = 94.08 / 0.2421 = 388.56 kN.
        [Fact]
        public void TwoBoltColumnsShareTheShearDirectly()
        {
            string output = Run("beamcolumn", Variant("beamcolumn.txt", "bolts", "CBoltPattern(M20, 8.8, [0.060], [0.070 0.070], 0.020, 0.022, 314e-6, "
                + "245e-6, 0.0125, 0.016, 0.004, 2, 0.030, 0.037, true, false, BC_8_8, false)"));
            Assert.Contains("TXT-2794\t=\t388.56 kN", output);
        }

        // Without an uninterrupted column there are no web rows; the table starts at the beam flange.
        [Fact]
        public void SingleSidedColumnPrintsNoWebRows()
        {
            string output = Run("beamcolumncheck", Variant("beamcolumncheck.txt", "jointConfig", "SingleSided"));
            Assert.Contains("TXT-3701  TXT-3852", output);
        }

        [Fact]
        public void MissingSectionNamesIt()
        {
            string output;
            Assert.Equal(1, TestPaths.RunJob(out output, "columnweb", Variant("columnweb.txt", "slab", null)));
            Assert.Contains("missing value 'slab'", output);
        }

        // German annex: the seat weld needs sqrt(max(t) in mm) - 0.5 mm = sqrt(100) - 0.5 = 9.5 mm, more
        // than the 3 mm default; the data check stops the run.
        [Fact]
        public void GermanAnnexRaisesTheMinimumSeatWeld()
        {
            string output;
            Assert.Equal(1, TestPaths.RunJob(out output, "beamcolumncheck", Variant("beamcolumncheck.txt", "nationalAnnex", "DE")));
            Assert.Contains("|3.0 mm| may be too small to meet the requirements of the National Annex (EN 1993-1-8:2005 + NA:2010) |9.5 mm|", output);
        }

        // EN 1993-1-8 5.2.2.5 with EI_b = 2.1e11 * 8356.1 cm4 and L_b = 8 m: rigid from 8 EI/L =
        // 17547.8 kNm/rad (braced) or 25 EI/L = 54836.9 kNm/rad (unbraced); S_j,ini = 20687.6 kNm/rad.
        [Theory]
        [InlineData("true", "S_j,rigid\t=\t17547.8 kNm/rad", "TXT-39768Rigid")]
        [InlineData("false", "S_j,rigid\t=\t54836.9 kNm/rad", "TXT-39768SemiRigid")]
        public void StiffnessClassFollowsTheBracing(string aBraced, string aLimit, string aClass)
        {
            string output = Run("boltedcolumn", Variant("boltedcolumn.txt", "isBraced", aBraced));
            Assert.Contains(aLimit, output);
            Assert.Contains(aClass, output);
        }

        // Two-sided with M_Ed,other = M_Ed / 2: beta = |1 - 0.5| = 0.5 (5.3(9)), so the column web
        // panel takes V_wp,Rd / beta = 811.43 kN and k_1 / beta.
        [Fact]
        public void TwoSidedJointTakesBetaFromBothMoments()
        {
            string input = Variant(Variant("boltedcolumn.txt", "isDoubleSided", "true"), "lc1", "100e3, 120e3, 60e3, 50e6, 0");
            string output = Run("boltedcolumn", input);
            Assert.Contains("BETA_LOWER\tST23\t=\t0.5", output);
            Assert.Contains("811.43 kN", output);
        }

        // F_SRT,Rd = A_s f_y,s / gamma_s = 1000 mm² * 500 / 1.15 = 434.78 kN; b_eff,conn = min(1.2,
        // 0.24 + 0.7 * 0.24) = 0.408 m; F_SLC,Rd = 0.85 * 30 / 1.5 * 408 * 160 = 1109.76 kN.
        [Fact]
        public void SlabReinforcementTakesTensionUpToTheConnectedWidth()
        {
            CSlabReinforcement_Cpnt slab = new CSlabReinforcement_Cpnt("slab", "", new CMessages());
            slab.SetData_General(1.0, false, EJointConfig2.SingleSided, 120e3, 0.0, false);
            slab.SetData_SupportingMember(Heb240());
            slab.SetData_Beam(Ipe300());
            slab.SetData_Slab(new EN1994_App.CSlab_Section(1.2, 0.16, 0.03, 0.0, 0.08, 1.0e-3, 0.05, 0.0, 500e6, 30e6, 10, 100e6, 1.0, 33e9, false),
                double.NaN, 0.28, 0.4247);
            slab.SetData_SafetyFactors(1.5, 1.15);
            slab.Calculate();
            Assert.Equal(434782.6, slab.F_SRT_Rd, 1);
            Assert.Equal(1109760.0, slab.F_SLC_Rd, 1);
        }

        // F_CPC,Rd = min(b_cp, b_b) h_cp f_y / gamma_M0: 150 mm of a 200 mm plate bear on the IPE 300
        // flange, 150 * 60 * 235 / 1.1 = 1922.7 kN; available before Calculate (BoltedColumnJoint
        // reads it so).
        [Fact]
        public void ContactPlateBearsOnTheBeamFlangeWidth()
        {
            CContactPlateInCompression_Cpnt plate = new CContactPlateInCompression_Cpnt("cp", "", new CMessages());
            plate.SetData_SuppMember_IH(Heb240(), false, false, double.NaN, EJointConfig2.SingleSided);
            plate.SetData_Beam_IH(Ipe300());
            plate.SetData_ContactPlate(0.200, 0.060, 0.015, 235e6);
            plate.SetData_SafetyFactors(1.1);
            Assert.Equal(1922727.3, plate.F_CPC_Rd, 1);
            Assert.True(double.IsPositiveInfinity(plate.k_CPC));
        }

        internal static string Run(string aJob, string aInput)
        {
            string output;
            Assert.Equal(0, TestPaths.RunJob(out output, aJob, File.Exists(aInput) ? aInput : TestPaths.Example(aInput)));
            return output;
        }

        /// <summary>A copy of an example with one value replaced (or left out when aValue is null).</summary>
        internal static string Variant(string aInput, string aName, string aValue)
        {
            return TestPaths.Variant(aInput, new[] { aName + " =" }, aValue == null ? new string[0] : new[] { aName + " = " + aValue });
        }

        private static EN1993_App.CIH_Section Heb240()
        {
            return new EN1993_App.CIH_Section("HEB 240", 0.24, 0.24, 0.010, 0.017, 0.021, 235e6, 360e6, 235e6, 360e6,
                EN1993_1_1.ESteelgradeFromEC3.S235, false);
        }

        private static EN1993_App.CIH_Section Ipe300()
        {
            return new EN1993_App.CIH_Section("IPE 300", 0.15, 0.30, 0.0071, 0.0107, 0.015, 235e6, 360e6, 235e6, 360e6,
                EN1993_1_1.ESteelgradeFromEC3.S235, false);
        }
    }
}
