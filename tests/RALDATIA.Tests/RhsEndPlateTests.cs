using System.Collections.Generic;
using System.IO;
using System.Linq;
using RALDATIA.Eurocode;
using Xunit;

namespace RALDATIA.Tests
{
    /// <summary>
    /// The rhsendplate job through the start, its missing-value path, and the bolt-row rules the RHS
    /// end-plate check rests on (row tensions from the T-stubs, the row-group limit, M_j,Rd = sum F_r z_r, triangular
    /// limit below a row above 1.9 F_t,Rd), against values worked by hand from EN 1993-1-8 6.2.
    /// </summary>
    public class RhsEndPlateTests
    {
        [Fact]
        public void RhsEndPlateJobReportsResistancesModeAndUtilisation()
        {
            string output;
            Assert.Equal(0, TestPaths.RunJob(out output, "rhsendplate", TestPaths.Example("rhsendplate.txt")));
            // two rows in tension at z = 170 and 110 mm, the first 303.06 kN (T-stub mode 2), both as a group
            // 467.17 kN (mode 2, l_eff = 2 (e_1 + p/2) = 150 mm), so the second carries 164.11 kN:
            // M_j,Rd = sum F_r z_r (6.25) = 303.06 * 0.17 + 164.11 * 0.11 = 69.57 kNm; u = 50/664.34 + 40/69.57
            Assert.Contains("LC 1 ULS bending: N_Rd = 664.34 kN, M_j,Rd = 69.57 kNm, V_Rd = 168.00 kN, governing: TFC2", output);
            Assert.Contains("u_M+N = 0.650, utilisation = 0.650", output);
            // each row in series, k_eff,r = 1 / (1/6.70 + 1/6.70 + 1/6.29) = 2.19 mm (6.30); z_eq = 146.4 mm,
            // k_eq = 2.19 * (170 + 110) / 146.4 = 4.18 mm: S_j,ini = E z_eq^2 k_eq (6.27)
            Assert.Contains("=\t18813.8 kNm/rad", output);
            // LC 2: each of the three rows takes the shear of its own bolts under its own tension
            // (Table 3.4, F_v,Ed / F_v,Rd + F_t,Ed / 1.4 F_t,Rd <= 1), the middle row too
            Assert.Contains("LC 2 ULS tension: N_Rd = 664.34 kN, M_j,Rd = 69.57 kNm, V_Rd = 324.37 kN", output);
        }

        [Fact]
        public void FourSidedPlateLimitsTheLowerRowsTriangularly()
        {
            // rows of 2 M20 10.9 above the member (z = 235 mm) and on the sides (z = 170, 110 mm); the top
            // row's 339.60 kN exceeds 1.9/2 * 2 * 176.4 kN, so the rows below carry at most
            // 339.60 * z / 235 (6.2.7.2(9)): M_j,Rd = 339.60 * 0.235 + 245.67 * 0.17 + 158.96 * 0.11
            string path = TestPaths.Variant("rhsendplate.txt", new string[0], "fourSided = true", "n_h = 2", "p_h = 0.120", "topDist = 0.040", "plate.h = 0.360");
            string output;
            Assert.Equal(0, TestPaths.RunJob(out output, "rhsendplate", path));
            Assert.Contains("M_j,Rd = 139.06 kNm", output);
            // the UK annex drops the limit only for a ductile plate; t_p = 20 mm > d / 1.9 sqrt(f_ub / f_y) = 17.7 mm
            Assert.Equal(0, TestPaths.RunJob(out output, "rhsendplate", TestPaths.Variant(path, new string[0], "annex = UK")));
            Assert.Contains("M_j,Rd = 139.06 kNm", output);
            File.Delete(path);
        }

        [Fact]
        public void TwoRowsAsAGroupGovernOverTheRowsAlone()
        {
            // two rows of an RHS plate, m = 30, e = 40, edge e_1 = 100, p = 60 mm (EN 1993-1-8 Table 6.6, other
            // end bolt-row): alone min(2 pi m, 4m + 1.25e) = 170 each; as a group
            // 2 min(pi m + p, 2m + 0.625e + 0.5p) = 2 * 115 = 230 < 2 * 170
            var rows = EN1993_App.CBoltRow.Get_BoltRowsFromHelperElements_EP_RHS(new List<EN1993_App.CBoltRow.CHelperElement>
                { new EN1993_App.CBoltRow.CHelperElement_Bolts(170), new EN1993_App.CBoltRow.CHelperElement_Bolts(110) },
                new[] { 60d }, 100, false, true, true, null, double.NaN, 40, 30, 60, 1);
            EN1993_App.Calculate_Leffs(rows, out var single, out _, out _, out var group, out _, out _, out _);
            Assert.Equal(170, single[0], 6);
            Assert.Equal(230, group[1][0], 6);
        }
    }
}
