using System;
using System.Collections.Generic;
using RALDATIA.Eurocode.Components;

namespace RALDATIA.Eurocode.JointCalc
{
    /// <summary>
    /// The M-N state of a frame joint in a joint configuration: per load case the load factor of
    /// the connection and of the column web panel, the row forces at resistance and at the load,
    /// and what the configuration hands back (web panel shear, row factors, panel stiffness).
    /// Calc_JointConfig_MN_Helper reads and sets it; a joint that computes an M-N resistance fills
    /// it in Iterate_MN_Resistance.
    /// </summary>
    public abstract partial class CCalc_FrameJoint
    {
        private readonly Dictionary<int, double> fV_wp_Ed = new Dictionary<int, double>();
        private readonly Dictionary<int, double> fS_sp_act = new Dictionary<int, double>();
        private readonly Dictionary<int, Dictionary<double, double>> fRowReductions = new Dictionary<int, Dictionary<double, double>>();
        private readonly Dictionary<string, Dictionary<int, double>> fCustVals = new Dictionary<string, Dictionary<int, double>>();

        /// <summary>Load factor of the connection (resistance over load); after the configuration's
        /// last pass the reciprocal, the utilisation.</summary>
        public Dictionary<int, double> lambda_MN_con = new Dictionary<int, double>();

        /// <summary>Load factor of the column web panel in shear.</summary>
        public Dictionary<int, double> lambda_wp = new Dictionary<int, double>();

        /// <summary>Shear resistance of the column web panel.</summary>
        public Dictionary<int, double> V_wp_Rd = new Dictionary<int, double>();

        /// <summary>Row forces of the connection at its resistance.</summary>
        public Dictionary<int, CCalcHelper_S_J_ResultPoint> M_N_Result_con = new Dictionary<int, CCalcHelper_S_J_ResultPoint>();

        /// <summary>Row forces at the load of the load case, for the stiffness.</summary>
        public Dictionary<int, CCalcHelper_S_J_ResultPoint> Stiffness_Result = new Dictionary<int, CCalcHelper_S_J_ResultPoint>();

        /// <summary>The component rows of the connection.</summary>
        public Dictionary<int, List<CComponentRow>> ComponentRows_Lcs = new Dictionary<int, List<CComponentRow>>();

        /// <summary>
        /// Shear stiffness G A_vc of the column web panel (G = E / 2.6).
        /// </summary>
        public double K_sp
        {
            get { return Column(s => s.A_v) * 2.1e11 / 2.6; }
        }

        /// <summary>
        /// The transformation parameter beta as the column web checks take it.
        /// </summary>
        public double isTransverseSymmetricalStiffener(int aLc)
        {
            return GetBeta(aLc);
        }

        /// <summary>
        /// Moment of the other beam at the axis of this beam: its moment plus its axial force on
        /// the eccentricity between the two beam axes.
        /// </summary>
        public double M_other_Ed_Ecc(int aLc)
        {
            return M_other_Ed(aLc) + N_b_other_Ed(aLc) * ecc;
        }

        public void Set_lambda_MN_con(int aLc, double aValue)
        {
            lambda_MN_con[aLc] = aValue;
        }

        /// <summary>
        /// Row factors of the web panel for each row: (z, V_wc,wp / V_wp,max, V_wc,b / V_wp,max).
        /// Each row keeps the reduction of its column web for the panel's shear, as
        /// CCalcHelper_ShearPanel.loadfactors_converged takes it, 1 / sqrt(1 + 1.3 (V_wc,wp /
        /// V_wc,b)²); from the second pass on half way from the last one, so that the passes
        /// settle on the fixed point instead of swinging between two states.
        /// </summary>
        public void Set_lambda_MN_con(int aLc, List<Tuple<double, double, double>> aRowFactors)
        {
            Dictionary<double, double> lLast;
            fRowReductions.TryGetValue(aLc, out lLast);
            Dictionary<double, double> lReductions = new Dictionary<double, double>();
            foreach (Tuple<double, double, double> lRow in aRowFactors)
            {
                double lReduction = 1 / Math.Sqrt(1 + 1.3 * Math.Pow(lRow.Item2 / lRow.Item3, 2));
                lReductions[lRow.Item1] = lLast != null && lLast.ContainsKey(lRow.Item1) ? (lLast[lRow.Item1] + lReduction) / 2 : lReduction;
            }
            fRowReductions[aLc] = lReductions;
        }

        /// <summary>
        /// Reduction of the column web at row aZ for the shear of the web panel (Set_lambda_MN_con);
        /// 1 before the configuration has handed over row factors.
        /// </summary>
        protected double Get_RowReduction(int aLc, double aZ)
        {
            Dictionary<double, double> lReductions;
            double lReduction;
            return fRowReductions.TryGetValue(aLc, out lReductions) && lReductions.TryGetValue(aZ, out lReduction) ? lReduction : 1;
        }

        public void Set_V_wp_Ed(int aLc, double aValue)
        {
            fV_wp_Ed[aLc] = aValue;
        }

        public double Get_V_wp_Ed(int aLc, double aDefault)
        {
            double lValue;
            return fV_wp_Ed.TryGetValue(aLc, out lValue) ? lValue : aDefault;
        }

        public void Set_S_sp_act(int aLc, double aValue)
        {
            fS_sp_act[aLc] = aValue;
        }

        protected void Set_CustVal(string aKey, int aLc, double aValue)
        {
            if (!fCustVals.ContainsKey(aKey))
            {
                fCustVals[aKey] = new Dictionary<int, double>();
            }
            fCustVals[aKey][aLc] = aValue;
        }

        /// <summary>
        /// A result the joint published under aKey ("M_con_Rd", "N_con_Rd", "V_con_Rd"); NaN when
        /// it has none.
        /// </summary>
        public double Get_CustVal(string aKey, int aLc)
        {
            Dictionary<int, double> lValues;
            double lValue;
            return fCustVals.TryGetValue(aKey, out lValues) && lValues.TryGetValue(aLc, out lValue) ? lValue : double.NaN;
        }
    }
}
