/*
 * Searches for flange plate joint designs by trying every bolt class, bolt diameter and plate
 * thickness in the listed order, and for each combination tries bolt rows n1 and columns n2 from
 * smallest to largest. For each layout it sizes a fillet weld and skips layouts whose bolts lack
 * shear capacity. It then builds the pitch arrays, asks RequiredPlateHeight for the plate length
 * and drops plates longer than the supporting section depth. Survivors go through BuildCandidate
 * and IsVerified, and the first verified layout per class, diameter and thickness is stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALDATIA.JointDesign;
using RALDATIA.Eurocode;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;
using RALDATIA.Library.Calculation;
using static RALDATIA.Eurocode.EN1993_App;
using static RALDATIA.Eurocode.EN1993_1_8;
using RALDATIA.Eurocode.JointCalc;

namespace CrhsJointDesign
{
    internal partial class FlangePlateDesigner : JointDesigner<CCalc_FP>
    {

        #region Private attributes
        /// <summary>
        /// Its depth d is the upper limit on the plate length.
        /// </summary>
        private CIH_Section supportingSection;

        /// <summary>
        /// Supplies the flange strengths f_y_f and f_u_f and the steel grade used for beta_w.
        /// </summary>
        private CIH_Section supportedSection;

        private EGlobalAnalysis globalAnalysis;

        private EJointDesignMethod designMethod = EJointDesignMethod.Manuel;

        private double moment;

        /// <summary>
        /// Design shear that the bolt group's total shear resistance must reach.
        /// </summary>
        private double shearForce;

        /// <summary>
        /// Offset added to the bolt group centre position and, through it, to the plate width.
        /// </summary>
        private double gap;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the FlangePlateDesigner class
        /// </summary>
        /// <param name="cB">The supporting beam section</param>
        /// <param name="bB">The supported beam section</param>
        /// <param name="f_Ed">The shear force</param>
        /// <param name="m_Ed">The moment</param>
        /// <param name="nationalAnnex">The national annex to use</param>
        public FlangePlateDesigner(CIH_Section cB, CIH_Section bB, double f_Ed, double m_Ed, double gap, ENationalAnnex nationalAnnex)
            : base(nationalAnnex)
        {
            supportingSection = cB;
            supportedSection = bB;
            shearForce = f_Ed;
            moment = m_Ed;
            this.gap = gap;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Only appends to results, adding at most one candidate per bolt class, diameter and
        /// thickness, so at most 4 × 8 × 10 = 320 entries.
        /// </summary>
        protected override void DoDesign(List<CCalc_FP> results)
        {
            double f_y_f = supportedSection.f_y_f;
            double f_u_f = supportedSection.f_u_f;
            foreach (EBoltClass boltClass in new EBoltClass[] { EBoltClass.BC46, EBoltClass.BC56, EBoltClass.BC88, EBoltClass.BC109 })
            {
                double f_u_b = EN1993_1_8.f_ub(boltClass);
                foreach (double d in new double[] { 0.012, 0.016, 0.020, 0.022, 0.024, 0.027, 0.030, 0.036 })
                {
                    foreach (double t_p in new double[] { 0.005, 0.006, 0.008, 0.010, 0.012, 0.015, 0.020, 0.025, 0.030, 0.040 })
                    {
                        double beta_w = EN1993_1_8.beta_w(supportedSection.Steelgrade, this.NationalAnnex);
                        // Weld throat grows in proportion to the plate thickness; with f_y =
                        // 235e6, f_u = 360e6, t_p = 0.010, beta_w = 0.8 and gamma_M2 = 1.25 it is
                        // about 0.00462 before RoundUp to three decimals.
                        double a_weld = RoundUp(f_y_f * t_p * beta_w * gamma_M2 / (Math.Sqrt(2.0) * f_u_f), 3);
                        CWeld weld = new CWeld(EWeldType.Fillet, a_weld);
                        // Set when a layout verifies, so that the n1 loop also stops after the
                        // inner break.
                        bool designFound = false;
                        foreach (int n1 in new int[] { 1, 2, 3, 4, 5 })
                        {
                            foreach (int n2 in new int[] { 1, 2 })
                            {
                                // Layouts where n1 * n2 times get_F_v_Rd falls below shearForce are
                                // skipped before any geometry is built.
                                if (n1 * n2 * get_F_v_Rd(d, f_u_b) >= shearForce)
                                {
                                    double e1 = RoundUp(1.3 * get_d_0(d), 3);
                                    double e2 = RoundUp(1.2 * get_d_0(d), 3);
                                    double p1 = RoundUp(3.0 * get_d_0(d), 3);
                                    double p2 = RoundUp(2.4 * get_d_0(d), 3);
                                    // Holds n1 - 1 equal row pitches, so one row gives an empty
                                    // array.
                                    double[] p1s = new double[n1 - 1];
                                    for (int i = 0; i < n1 - 1; i++)
                                    {
                                        p1s[i] = p1;
                                    }
                                    double[] p2s = new double[n2 - 1];
                                    for (int j = 0; j < n2 - 1; j++)
                                    {
                                        p2s[j] = p2;
                                    }
                                    // This is the bolt group centre offset by the gap. For
                                    // example, gap = 0.050, e2 = 0.024 and one p2 of 0.048
                                    // give 0.050 + 0.024 + 0.024 = 0.098.
                                    double position = gap + e2 + Enumerable.Sum(p2s) / 2.0;
                                    double length = this.RequiredPlateHeight(t_p, f_y_f, f_u_f, get_d_0(d), n1, n2, p1, e1, p2, e2, position);
                                    double depth = supportingSection.d;
                                    if (length > depth)
                                    {
                                        // Goes on to the next n2, or the next n1 once n2 is
                                        // exhausted.
                                        continue;
                                    }
                                    // Measures from the plate edge to the far bolt edge. With
                                    // position 0.098, n2 = 2, p2 = 0.048 and e2 = 0.024, this
                                    // gives 0.098 + 0.024 + 0.024 = 0.146.
                                    double width = position + ((n2 - 1) * p2 / 2.0 + e2);
                                    // Splits the leftover length evenly between both ends,
                                    // replacing the minimum e1. For example, length 0.200 with two
                                    // pitches of 0.054 gives (0.200 - 0.108) / 2 = 0.046.
                                    e1 = (length - Enumerable.Sum(p1s)) / 2.0;
                                    CCalc_FP result = this.BuildCandidate(d, t_p, length, width, f_y_f, f_u_f, e1, p1s, e2, p2s, weld, boltClass);
                                    if (IsVerified(result))
                                    {
                                        results.Add(result);
                                        designFound = true;
                                        break;
                                    }
                                }
                            }
                            if (designFound)
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
