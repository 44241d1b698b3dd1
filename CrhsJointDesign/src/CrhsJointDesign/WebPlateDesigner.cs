using System;
using System.Collections.Generic;
using System.Linq;
using RALDATIA.JointDesign;
using RALDATIA.Eurocode;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;
using RALDATIA.Library.Calculation;
using RALDATIA.Library;
using static RALDATIA.Eurocode.EN1993_App;
using static RALDATIA.Eurocode.EN1993_1_8;
using RALDATIA.Eurocode.JointCalc;

namespace CrhsJointDesign
{
    internal partial class WebPlateDesigner : JointDesigner<CCalc_HP>
    {
        #region Private attributes
        private CIH_Section supportingSection;

        private CIH_Section supportedSection;

        private EGlobalAnalysis globalAnalysis;

        private EJointDesignMethod designMethod = EJointDesignMethod.Manuel;

        private double moment;

        private double shearForce;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the WebPlateDesigner class
        /// </summary>
        /// <param name="cB">The supporting beam section</param>
        /// <param name="bB">The supported beam section</param>
        /// <param name="f_Ed">The shear force</param>
        /// <param name="m_Ed">The moment</param>
        public WebPlateDesigner(CIH_Section cB, CIH_Section bB, double f_Ed, double m_Ed, ENationalAnnex nationalAnnex)
            : base(nationalAnnex)
        {
            supportingSection = cB;
            supportedSection = bB;
            shearForce = f_Ed;
            moment = m_Ed;
        }
        #endregion

        #region Private methods

        protected override void DoDesign(List<CCalc_HP> results)
        {
            #region Design parameters

            // Critical beam characteristics
            double f_y_f = this.supportingSection.f_y_f;            // Shear plate and beam yield strength
            double f_u_f = this.supportingSection.f_u_f;            // Shear plate ultimate strength and beam one

            // A) WELD size (Fillet weld) 
            double beta_w = EN1993_1_8.beta_w(this.supportingSection.Steelgrade, this.NationalAnnex);
            // The weld throat is sized from the web thickness t_w of the supporting section, so
            // one weld serves every candidate layout.
            double a_min_shearPlate = RoundUp(f_y_f * this.supportingSection.t_w * beta_w * gamma_M2 / (Math.Sqrt(2) * f_u_f), 3);
            CWeld weld = new CWeld(EWeldType.Fillet, a_min_shearPlate);

            // B) BOLT size

            foreach (EBoltClass boltClass in new EBoltClass[] { EBoltClass.BC46, EBoltClass.BC56, EBoltClass.BC88, EBoltClass.BC109 })
            {
                double f_u_b = EN1993_1_8.f_ub(boltClass);

                // bolt diameters
                foreach (double d in new[] { 0.012, 0.016, 0.02, 0.022, 0.024, 0.027, 0.03, 0.036 })
                {
                    foreach (double t_p in new[] { 0.005, 0.006, 0.008, 0.010, 0.012, 0.015, 0.020, 0.025, 0.030, 0.035, 0.040 })
                    {
                        // At most one result is stored per class, diameter and plate thickness: the
                        // first n1, n2 layout that fits and verifies.
                        bool designFound = false;
                        foreach (int n1 in new int[] { 1, 2, 3, 4, 5 })
                        {
                            foreach (int n2 in new int[] { 2, 4 })
                            {
                                // Gap h spans the web plus one hole and one weld leg (a times sqrt
                                // 2) on each side. For example, t_w = 0.010, d_0 = 0.018 and a =
                                // 0.005 give 0.010 + 2 * (0.018 + 0.00707) = 0.060.
                                double h = this.supportingSection.t_w + 2 * (get_d_0(d) + a_min_shearPlate * Math.Sqrt(2));
                                double e2 = RoundUp(1.2 * get_d_0(d), 3);
                                double p1 = RoundUp(1.2 * get_d_0(d), 3);
                                double p2 = RoundUp(2.2 * get_d_0(d), 3); ;
                                double p2_1 = RoundUp(2.4 * get_d_0(d), 3);

                                double[] p2s = new double[n1 - 1];
                                for (int i = 0; i < n1 - 1; i++) p2s[i] = p2;

                                // With n2 = 2 the single gap is h. With n2 = 4 the gaps are p2_1,
                                // h, p2_1, so h always sits in the middle.
                                double[] p2_1s = new double[n2 - 1];
                                for (int i = 0; i < n2 - 1; i++)
                                {
                                    if (i == 0 && n2 == 2) p2_1s[i] = h; // special case where 2 rows are needed
                                    else if (i == 1) p2_1s[i] = h; // special case where 2 rows are needed
                                    else p2_1s[i] = p2_1;

                                }

                                // global height
                                double height = this.RequiredPlateHeight(t_p, f_y_f, f_u_f, get_d_0(d), n1, n2, h, p2, e2, p2_1, p1);
                                // Height is rounded before the depth check so the value passed on
                                // matches the value compared.
                                height = RoundUp(height, 3);
                                double depth = this.supportingSection.d;

                                if (height > depth)
                                    continue;

                                // global width
                                double width = RoundUp(2 * p1 + Enumerable.Sum(p2_1s), 3);
                                // A layout is skipped when its width, 2 * p1 plus the gaps (2 * p1 +
                                // h for n2 = 2), exceeds maxWidth, the wider of the two sections.
                                double maxWidth = Math.Max(this.supportingSection.b, supportedSection.b);                  // width of the widest beam

                                // must not exceed the beam width
                                if (width > maxWidth)
                                    continue;
                                // Now, the global size is ok for the joint                                    

                                // Recalculation of center to edge distance with known global height
                                e2 = (height - Enumerable.Sum(p2s)) / 2.0;

                                // The e2 passed here is the recentred edge distance, (height - sum
                                // of p2s) / 2, not the 1.2 d_0 minimum used to size height.
                                CCalc_HP result = this.BuildCandidate(d, t_p, height, width, f_y_f, f_u_f, e2, p2s, p1, p2_1s, weld, boltClass);// Recalculation in case of SE/SPE (with e2 known)
                                if (IsVerified(result))
                                {
                                    results.Add(result);
                                    designFound = true;
                                    break;
                                }
                            }
                            if (designFound)
                                break;
                        }
                    }
                }
            }
            #endregion
        }
        #endregion
    }
}
