/*
 * Static formulas for composite-joint stiffness coefficients: the reinforcement coefficient k_s_r,
 * the concrete coefficients k_1c and k_2c, and the slip reduction factor k_slip. E_s is a public,
 * writable modulus field.
 */
using System;
using RALDATIA.Library.Language;

namespace RALDATIA.Eurocode
{
    [LanguageClass]
    public static class EN1994_1_1
    {
        public static double E_s = 2e+11;

        [LanguageInitMethod]
        private static void LanguageInitMethod(CLanguage aLanguage)
        {
        }

        /// <summary>
        /// Rejects beta outside [0, 1] and negative M_Ed by throwing with a text key.
        /// </summary>
        public static double k_s_r(double A_s_r, double h, double beta, bool DoubleSidedJoint, double M_Ed, double M_Ed_other)
        {
            if (beta < 0 || beta > 1)
            {
                throw new Exception("TXT-25347");
            }
            if (M_Ed < 0)
            {
                throw new Exception("TXT-25442");
            }
            if (!DoubleSidedJoint || M_Ed_other < 0)
            {
                // One-sided joints, or an opposite moment below zero, use A_s_r / (3.6 h); e.g.
                // 1000 and 500 give about 0.556.
                return A_s_r / 3.6 / h;
            }
            if (beta == 0)
            {
                // beta = 0 gives 2 A_s_r / h.
                return A_s_r / (h / 2);
            }
            // e.g. beta = 0.5 gives 0.5 * (1.075 - 4.45 + 7.2) = 1.9125.
            double f_beta = beta * (4.3 * beta * beta - 8.9 * beta + 7.2);
            if (M_Ed > M_Ed_other)
            {
                // The side with the larger moment uses (1 + beta) / 2 + f_beta; the other side
                // uses (1 - beta) / 2, which is zero at beta = 1 and makes the result infinite.
                return A_s_r / h / ((1 + beta) / 2 + f_beta);
            }
            return A_s_r / h / ((1 - beta) / 2);
        }

        public static double k_1c(double E_cm, double E_a, double b_c, double h_c, double beta, double z)
        {
            return 0.06 * E_cm / E_a * b_c * h_c / beta / z;
        }

        public static double k_2c(double E_cm, double E_a, double t_eff_c, double b_c, double h_c, bool ContactPlate)
        {
            return (ContactPlate ? 0.13 : 0.5) * E_cm / E_a * t_eff_c * b_c / h_c;
        }

        /// <summary>
        /// The parameter E_s hides the static field inside this method. The result is 1 / (1 + E_s
        /// k_s_r / K_sc), which tends to 1 when K_sc is large against E_s k_s_r.
        /// </summary>
        public static double k_slip(double E_s, double A_s, double E_a, double I_a, double k_s_r, int N, double k_sc, double L_eff_b, double d_s, double h_s)
        {
            double xi = E_a * I_a / d_s / d_s / E_s / A_s;
            double nu = Math.Sqrt((1 + xi) * N * k_sc * L_eff_b * d_s * d_s / E_a / I_a);
            double K_sc = N * k_sc / (nu - (nu - 1) / (1 + xi) * h_s / d_s);
            return 1 / (1 + E_s * k_s_r / K_sc);
        }
    }
}
