/*
 * Builds a shear-force distribution over heights in a panel from forces keyed by height on one or
 * two sides. From it, it derives per-row load factors, the largest panel shear and an initial
 * stiffness. The constructor rescales each side's forces to lambda_max, merges them by height, and
 * accumulates two running shears per height. It then checks the bottom value against V_j_c1_Ed and
 * throws if they disagree. The instance methods only read the three dictionaries; the static
 * convergence test compares two lists produced by Get_load_factors.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace RALDATIA.Eurocode.JointCalc
{
    public class CCalcHelper_ShearPanel
    {
        Dictionary<double, double> mShearForces_wp_Ed;
        Dictionary<double, double> mShearForces_wp_Ed_c1;
        Dictionary<double, double> mShearForces_wp_Ed_c2;

        public CCalcHelper_ShearPanel(Dictionary<double, double> Forces_R,
                                      Dictionary<double, double> Forces_L,
                                      double delta_z_ref,
                                      double lambda_R,
                                      double lambda_L,
                                      double lambda_max,
                                      double V_j_c1_Ed,
                                      double V_j_c2_Ed)
        {

            mShearForces_wp_Ed = new Dictionary<double, double>();
            foreach (var obj in Forces_R)
            {
                // Right-side forces are rescaled from lambda_R to lambda_max and keyed by their
                // own height.
                double newWebForce = obj.Value / lambda_R * lambda_max;
                mShearForces_wp_Ed.Add(obj.Key, newWebForce);
            }

            if (Forces_L != null)
            {
                foreach (var obj in Forces_L)
                {
                    // Left forces take the opposite sign and are shifted by delta_z_ref. A shifted
                    // key that equals an existing one by exact double equality is summed into it.
                    double newWebForce = -1 * obj.Value / lambda_L * lambda_max;
                    if (mShearForces_wp_Ed.Keys.Contains(obj.Key + delta_z_ref))
                    {
                        mShearForces_wp_Ed[obj.Key + delta_z_ref] += newWebForce;
                    }
                    else
                    {
                        mShearForces_wp_Ed.Add(obj.Key + delta_z_ref, newWebForce);
                    }

                }
            }

            mShearForces_wp_Ed_c1 = new Dictionary<double, double>();
            mShearForces_wp_Ed_c2 = new Dictionary<double, double>();
            // At each height, c1 is -V_j_c2_Ed·lambda_max plus all forces strictly above it, and
            // c2 adds the force at that height. Example: forces {300: 100, 100: 50} with V_j_c2_Ed
            // = 0 give c1/c2 of 0/100 at 300 and 100/150 at 100.
            foreach (var longitudinal in mShearForces_wp_Ed)
            {
                List<double> above = new List<double>();
                mShearForces_wp_Ed
                    .Where(value => value.Key > longitudinal.Key)
                    .ToList()
                    .ForEach((obj) => above.Add(obj.Value));

                double V_wp_Ed_c1 = -V_j_c2_Ed * lambda_max + above.Sum();
                double V_wp_Ed_c2 = V_wp_Ed_c1 + longitudinal.Value;
                mShearForces_wp_Ed_c1.Add(longitudinal.Key, V_wp_Ed_c1);
                mShearForces_wp_Ed_c2.Add(longitudinal.Key, V_wp_Ed_c2);
            }

            double tol = 1.0; // N
            // At the lowest height, c2 equals -V_j_c2_Ed·lambda_max plus all forces, and it must
            // match V_j_c1_Ed·lambda_max within 1 N; in the example that means 150 ± 1. An empty
            // force set makes Min throw.
            if (System.Math.Abs(mShearForces_wp_Ed_c2[mShearForces_wp_Ed_c2.Keys.Min()] - V_j_c1_Ed * lambda_max) > tol)
            {
                throw new Exception("Load Factor calculation failed (EN1993-1-8) (Abbildung G.17, V_wp_Ed_c2 rechts)");
            }
        }

        /// <summary>
        /// Each tuple holds the row's ZCoord and the row's larger panel shear over the panel
        /// maximum (1.0 when z_abs has no entry). It also holds |F_Rd_eff| over the same maximum.
        /// </summary>
        public List<Tuple<double, double, double>> Get_load_factors(List<Components.CComponentRow> ComponentRows, double z_ref)
        {
            double V_wp_Ed_max = System.Math.Max(mShearForces_wp_Ed_c1.Max(a => System.Math.Abs(a.Value)),
                                          mShearForces_wp_Ed_c2.Max(a => System.Math.Abs(a.Value)));
            List<Tuple<double, double, double>> factors = new List<Tuple<double, double, double>>();
            foreach (var row in ComponentRows)
            {
                double z_abs = row.ZCoord + z_ref;
                double V_wc_wp = mShearForces_wp_Ed_c1.ContainsKey(z_abs) ? System.Math.Max(System.Math.Abs(mShearForces_wp_Ed_c1[z_abs]),
                                                                                    System.Math.Abs(mShearForces_wp_Ed_c2[z_abs])) / V_wp_Ed_max : 1.0;
                double V_wc_b = System.Math.Abs(row.F_Rd_eff) / V_wp_Ed_max;
                factors.Add(new Tuple<double, double, double>(row.ZCoord,
                                                               V_wc_wp,
                                                               V_wc_b));
            }
            return factors;
        }

        /// <summary>
        /// Dividing by lambda_max undoes the scaling applied in the constructor.
        /// </summary>
        public double Get_V_wp_Ed_max(double lambda_max)
        {
            return System.Math.Max(mShearForces_wp_Ed_c1.Max(a => System.Math.Abs(a.Value)),
                            mShearForces_wp_Ed_c2.Max(a => System.Math.Abs(a.Value))) / lambda_max;
        }

        /// <summary>
        /// Sums |force|/K times each strip height, takes alpha = atan(sum/l0) and returns ±M/alpha,
        /// replacing a non-positive result with infinity. Example: heights 300 and 100, forces 100
        /// and 50, K = 1000 give 20/200, alpha ≈ 0.0997, and M = 1e6 yields about 1.0e7.
        /// </summary>
        public double Get_S_sp_ini(double K, double M, bool IsRightSide = true)
        {
            double sp_ini = double.PositiveInfinity;

            List<double> heights = mShearForces_wp_Ed_c2.Keys.OrderByDescending(h => h).ToList();
            List<double> dVV = new List<double>();
            heights.ForEach(obj => dVV.Add(mShearForces_wp_Ed.ContainsKey(obj) ? System.Math.Abs(mShearForces_wp_Ed[obj]) : 0.0));

            // Heights are sorted from highest to lowest, so l0 is the total height and the strip
            // differences are taken between neighbouring heights.
            var l0 = heights.First() - heights.Last();

            double tttt = 0;
            for (int i = 0; i < heights.Count() - 1; i++)
            {
                tttt = tttt + dVV[i] / K * (heights[i] - heights[i + 1]);
            }
            double alpha = System.Math.Atan(tttt / l0);

            // A single height makes both the sum and l0 zero, so alpha is NaN and the method
            // returns infinity.
            sp_ini = (IsRightSide ? 1.0 : -1.0) * M / alpha;

            if (sp_ini > 0.0) return sp_ini;
            else return double.PositiveInfinity;
        }

        /// <summary>
        /// Converged when, for every new row, 1/√(1 + 1.3·(Item2/Item3)²) changes by at most 1%
        /// from the old row with the same exact Item1. Example: ratio 0.5 gives 0.8687 and 0.52
        /// gives 0.8602, a 0.98% change. An empty new list counts as converged.
        /// </summary>
        public static bool loadfactors_converged(List<Tuple<double, double, double>> factors_old, List<Tuple<double, double, double>> factors_new)
        {
            foreach (var factor_new in factors_new)
            {
                var factor_old = factors_old.Find(row => row.Item1 == factor_new.Item1);
                double VwcVwpR_load_reduction_old = 1 / System.Math.Sqrt(1 + 1.3 *
                    System.Math.Pow(factor_old.Item2 / factor_old.Item3, 2));
                double VwcVwpR_load_reduction = 1 / System.Math.Sqrt(1 + 1.3 *
                    System.Math.Pow(factor_new.Item2 / factor_new.Item3, 2));

                if (System.Math.Abs(VwcVwpR_load_reduction_old - VwcVwpR_load_reduction) / System.Math.Abs(VwcVwpR_load_reduction_old) > 1E-2)
                {
                    //load factors have NOT converged
                    return false;
                }
            }

            //load factors have converged:
            return true;
        }
    }
}
