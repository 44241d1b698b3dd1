using System.IO;
using System.Linq;
using RALDATIA.Eurocode;
using Xunit;

namespace RALDATIA.Tests
{
    /// <summary>
    /// The rhsendplate job through the start, and the T-stub (prying) and bolt-row rules the RHS
    /// end-plate check rests on, against values worked by hand from EN 1993-1-8 6.2 (SI units).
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
        public void RhsEndPlateJobNamesAMissingValue()
        {
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, File.ReadAllLines(TestPaths.Example("rhsendplate.txt")).Where(l => !l.StartsWith("gauge")));
            string output;
            Assert.Equal(1, TestPaths.RunJob(out output, "rhsendplate", path));
            Assert.Contains("'gauge'", output);
            File.Delete(path);
        }

        [Fact]
        public void TStubOfABoltRowAfterTable62()
        {
            // row of two M20 10.9 (F_t,Rd = 176.4 kN), m = 43.2, e_min = 40, l_eff = 156.4, S355
            int mode;
            // t = 10: mode 1, complete yielding of the plate, 4 M_pl / m = 4 * 0.25 * 0.1564 * 0.01^2 * 355e6 / 0.0432
            Assert.Equal(128523.1, EN1993_1_8.Get_F_TStub_Rd(0.0432, 0.04, double.NaN, 0.1564, 0.1564, 0.01, 355e6, 1.0, 2, 245e-6, double.NaN, 176400, double.NaN, false, false, out mode, null), 1);
            Assert.Equal(1, mode);
            // t = 40: mode 3, bolt failure without prying, 2 * 176.4 kN
            Assert.Equal(352800, EN1993_1_8.Get_F_TStub_Rd(0.0432, 0.04, double.NaN, 0.1564, 0.1564, 0.04, 355e6, 1.0, 2, 245e-6, double.NaN, 176400, double.NaN, false, false, out mode, null), 1);
            Assert.Equal(3, mode);
        }
    }
}
