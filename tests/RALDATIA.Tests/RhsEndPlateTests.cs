using System.IO;
using System.Linq;
using Xunit;

namespace RALDATIA.Tests
{
    /// <summary>
    /// The rhsendplate job through the start, its missing-value path, and the bolt-row rules the RHS
    /// end-plate check rests on (row tensions from the T-stubs, M_j,Rd = sum F_r z_r, triangular
    /// limit below a row above 1.9 F_t,Rd), against values worked by hand from EN 1993-1-8 6.2.
    /// </summary>
    public class RhsEndPlateTests
    {
        [Fact]
        public void RhsEndPlateJobReportsResistancesModeAndUtilisation()
        {
            string output;
            Assert.Equal(0, TestPaths.RunJob(out output, "rhsendplate", TestPaths.Example("rhsendplate.txt")));
            // two rows in tension of 303.06 kN (T-stub mode 2) at z = 170 and 110 mm:
            // M_j,Rd = sum F_r z_r (6.25) = 303.06 * 0.28 = 84.86 kNm; u = 50/664.34 + 40/84.86
            Assert.Contains("LC 1 ULS bending: N_Rd = 664.34 kN, M_j,Rd = 84.86 kNm, V_Rd = 168.00 kN, governing: TFC2", output);
            Assert.Contains("u_M+N = 0.547, utilisation = 0.547", output);
        }

        [Fact]
        public void FourSidedPlateLimitsTheLowerRowsTriangularly()
        {
            // rows of 2 M20 10.9 above the member (z = 235 mm) and on the sides (z = 170, 110 mm); the top
            // row's 339.60 kN exceeds 1.9/2 * 2 * 176.4 kN, so the rows below carry at most
            // 339.60 * z / 235 (6.2.7.2(9)): M_j,Rd = 339.60 * 0.235 + 245.67 * 0.17 + 158.96 * 0.11
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, File.ReadAllLines(TestPaths.Example("rhsendplate.txt"))
                .Select(l => l == "fourSided = false" ? "fourSided = true\nn_h = 2\np_h = 0.120\ntopDist = 0.040" : l.Replace("plate.h = 0.240", "plate.h = 0.360")));
            string output;
            Assert.Equal(0, TestPaths.RunJob(out output, "rhsendplate", path));
            Assert.Contains("M_j,Rd = 139.06 kNm", output);
            File.Delete(path);
        }
    }
}
