using System;
using System.Collections.Generic;
using System.Linq;
using RALDATIA.Library.Messages;

namespace RALDATIA.Eurocode.JointCalc
{
    /// <summary>
    /// End-plate check that also gives, per load case, the load factors the end-plate joint
    /// designer works with: the moment with the axial force carried by the row forces (limited by
    /// the compression zone, EN 1993-1-8 6.2.7.2), the column web panel in shear, and the bolt
    /// group in shear beside its tension (EN 1993-1-8 Table 3.4). A non-negative moment hogs: the
    /// top rows are in tension; a negative one is taken from the reverse run.
    /// </summary>
    public class CCalc_EP_Advanced : CCalc_EP
    {
        /// <summary>A row of the joint: its place along the plate and its effective resistance.</summary>
        public class CRow
        {
            public CRow(double z, double F_Rd_eff)
            {
                this.z = z;
                this.F_Rd_eff = F_Rd_eff;
            }

            public double z { get; private set; }
            public double F_Rd_eff { get; private set; }
        }

        /// <summary>The M-N result of one load case: the rows in tension, the compression zone and what falls short.</summary>
        public class CMNResult
        {
            public bool IsHog { get; internal set; }
            public List<CRow> ActiveTensRows { get; internal set; }
            public List<CRow> ActiveCompRows { get; internal set; }
            /// <summary>The tension rows fall short of M + N h_N.</summary>
            public bool IsTensionShort { get; internal set; }
            /// <summary>The rows of the other side fall short where much tension reverses it.</summary>
            public bool IsReverseShort { get; internal set; }
            /// <summary>The compression zone limits the row forces, or the other flange is overloaded.</summary>
            public bool IsCompressionShort { get; internal set; }
        }

        internal CCalc_EP_Advanced(string aName, string aCaption, CMessages aMessages)
            : base(aName, aCaption, aMessages)
        {
        }

        /// <summary>
        /// The M-N result per load case as the designer reads it (the frame joint's own result
        /// points need the component rows of a joint configuration). lambda_MN_con (resistance over
        /// action) and lambda_wp (infinite without a column) are the frame joint's.
        /// </summary>
        public new Dictionary<int, CMNResult> M_N_Result_con { get; } = new Dictionary<int, CMNResult>();
        /// <summary>Shear resistance of the bolts beside their tension: (1 − ΣF_t / (1.4 n F_t,Rd)) n F_v,Rd.</summary>
        public Dictionary<int, double> V_j_Rd { get; } = new Dictionary<int, double>();
        public Dictionary<int, double> lambda_V_Con { get; } = new Dictionary<int, double>();
        /// <summary>Moment resistance with the axial force of the load case: Σ F_t h − N h_N.</summary>
        public Dictionary<int, double> M_j_Rd_N { get; } = new Dictionary<int, double>();

        public override void CalcStiffnessResistance()
        {
            base.CalcStiffnessResistance();
            foreach (int lc in LoadCaseSet.Keys)
            {
                if (!MainResults.ContainsKey(lc))
                    continue;
                double M = M_b_Ed(lc), N = N_b_Ed(lc);
                CCalc_EP active = M >= 0 || revCalc == null ? this : revCalc;
                CCalc_EP reverse = active == this ? revCalc ?? this : this;
                bool column = active.F_CWC_Rd.ContainsKey(lc);
                double lower = Math.Min(column ? active.F_CWC_Rd[lc].First() : double.PositiveInfinity,
                    active.Is_LowerHaunch__1 ? Math.Min(active.F_HFC1_Rd, active.F_BWC1_Rd) : active.F_BFC1_Rd);
                double upper = Math.Min(column ? active.F_CWC_Rd[lc].Last() : double.PositiveInfinity,
                    active.Is_UpperHaunch__1 ? Math.Min(active.F_HFC1_Rd_upper, active.F_BWC1_Rd_upper) : active.F_BFC1_Rd_upper);
                double[] F = active.F_t_Rd_i_tens.Select(f => f[lc]).ToArray();
                double[] F_rev = reverse.F_t_Rd_i_tens.Select(f => f[lc]).ToArray();
                double sum, moment, sumRev, momentRev;
                List<CRow> tension = Rows(active.h_z, F, lower + N, double.NaN, out sum, out moment);
                Rows(reverse.h_z, F_rev, upper + N, double.NaN, out sumRev, out momentRev);
                double z = sum > 0 ? moment / sum : active.h_z.DefaultIfEmpty(0).Max();
                double demand = Math.Abs(M) + N * active.h_z_N;
                double demandRev = N * reverse.h_z_N - Math.Abs(M);
                double demandUpper = (-N * active.h_z_N - Math.Abs(M)) / z;
                double lambda = Math.Min(demand > 0 ? moment / demand : double.PositiveInfinity,
                    Math.Min(demandRev > 0 ? Math.Max(momentRev, 0) / demandRev : double.PositiveInfinity, demandUpper > 0 ? upper / demandUpper : double.PositiveInfinity));
                M_N_Result_con[lc] = new CMNResult
                {
                    IsHog = M >= 0,
                    ActiveTensRows = tension,
                    ActiveCompRows = new List<CRow> { new CRow(M >= 0 ? h_b_proj / 2 : -h_b_proj / 2, lower) },
                    IsTensionShort = demand > moment && sum >= F.Sum(f => Math.Max(f, 0)) - 1e-6,
                    IsReverseShort = demandRev > Math.Max(momentRev, 0),
                    IsCompressionShort = (demand > moment && sum < F.Sum(f => Math.Max(f, 0)) - 1e-6) || demandUpper > upper,
                };
                lambda_MN_con[lc] = lambda;
                M_j_Rd_N[lc] = moment - N * active.h_z_N;
                double V_wp = Math.Abs((M - M_other_Ed(lc)) / z - (V_c1_Ed(lc) - V_c2_Ed(lc)) / 2);
                lambda_wp[lc] = column && V_wp > 0 ? active.F_CWS_Rd_ohne_beta[lc] / V_wp : double.PositiveInfinity;
                double F_t_Rd = EN1993_1_8.F_t_Rd(BoltPattern.BoltClass, BoltPattern.A_s, gamma_M2, null);
                double F_v_Rd = EN1993_1_8.F_v_Rd(BoltPattern.BoltClass, BoltPattern.A, BoltPattern.A_s, BoltPattern.IsShearPlaneInThread, null);
                V_j_Rd[lc] = (1 - F.Sum() / (1.4 * TotalBoltCount * F_t_Rd)) * TotalBoltCount * F_v_Rd;
                lambda_V_Con[lc] = V_b_Ed(lc) == 0 ? double.PositiveInfinity : V_j_Rd[lc] / Math.Abs(V_b_Ed(lc));
            }
        }

        /// <summary>
        /// Row forces, largest lever arm first, up to aLimit in sum; the row given by aRemovedRow
        /// (index, NaN for none) carries nothing. The rows that carry tension.
        /// </summary>
        internal static List<CRow> Rows(double[] aH, double[] aF, double aLimit, double aRemovedRow, out double aSum, out double aMoment)
        {
            List<CRow> rows = new List<CRow>();
            aSum = 0;
            aMoment = 0;
            foreach (int i in Enumerable.Range(0, Math.Min(aH.Length, aF.Length)).OrderByDescending(i => aH[i]))
            {
                double F = i == aRemovedRow ? 0 : Math.Min(Math.Max(aF[i], 0), Math.Max(aLimit - aSum, 0));
                aSum += F;
                aMoment += F * aH[i];
                if (F > 0)
                    rows.Add(new CRow(aH[i], F));
            }
            return rows;
        }
    }
}
