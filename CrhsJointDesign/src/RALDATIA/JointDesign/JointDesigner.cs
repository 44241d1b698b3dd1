/*
 * Base for the joint designers. Design makes a fresh list and has the subclass's DoDesign fill it.
 * GetResults runs Design on first use and returns a read-only copy, sorted by getSorter when sort
 * keys are given. IsVerified runs a calc's three steps in order and rejects any calc that reports
 * user-input or calculation errors. The class also offers partial safety factors read from the
 * national annex, bolt table lookups and rounding helpers that use a small tolerance.
 */
#region using

using System;
using System.Collections.Generic;

using CrhsJointDesign;
using RALDATIA.CalcLib;
using static RALDATIA.Eurocode.EN1993_1_1;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;
using static RALDATIA.Eurocode.EN1993_1_8;
using static RALDATIA.Eurocode.EN1993_App;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Library.Helper;

#endregion

namespace RALDATIA.JointDesign
{
    public abstract class JointDesigner<T> : IJointResults<T>, IJointDesigner where T : CCalc_Joint
    {
        private bool isdesigned;
        private List<T> arrresults;
        /// <summary>
        /// Shifts values before rounding so float noise does not move them a step: without it,
        /// 0.030000000000000002 would round up to 0.031.
        /// </summary>
        private const double Joint_EPS = 1e-12;
        private ENationalAnnex na;
        /// <summary>
        /// Bolt class, diameter, plate and bolts of each candidate, where the designer's factory
        /// records them.
        /// </summary>
        protected readonly Dictionary<T, string> fLayouts = new Dictionary<T, string> ();

        protected JointDesigner (ENationalAnnex annex)
           : base ()
        {
            NationalAnnex = annex;
        }

        #region IJointResults<T> Members

        public bool IsDesigned { get => isdesigned; private set => isdesigned = value; }

        public void Design ()
        {
            // Every call starts a new list, so calling Design again discards earlier results.
            arrresults = new List<T>();
            DoDesign (arrresults); 
            IsDesigned = true;
        }

        public IList<T> GetResults (IList<Sortcase> sortparams = null)
        {

            // Design runs lazily, only while no result list exists yet.
            if (arrresults == null) {
                Design ();
            }

            // Sorting works on a copy, so the stored order set by DoDesign is kept for later
            // calls.
            List<T> li = new List<T> (arrresults);
            if (sortparams != null) {
                li.Sort (getSorter(sortparams));
            }
            return li.AsReadOnly ();
        }
        /// <summary>
        /// The base version throws, so passing sort keys to a designer that does not override this
        /// raises NotImplementedException.
        /// </summary>
        protected virtual IComparer<T> getSorter(IList<Sortcase> sortparams)
        {
            //Intended for implementation in inherited classes
            throw new NotImplementedException();
        }
        #endregion

        /// <summary>
        /// Bolt class, diameter, plate and bolts of a candidate.
        /// </summary>
        internal string GetLayout (T aCalc)
        {
            // Throws KeyNotFoundException for a calc whose layout was never recorded.
            return fLayouts[aCalc];
        }

        protected abstract void DoDesign (List<T> results);

        protected static bool IsVerified (T calc)
        {

            // The three steps run in this order. The outcome depends only on the error messages
            // they leave.
            calc.CalcDesignParameters ();
            bool b = calc.CalcDesignResistances ();
            calc.CalcStiffnessResistance ();

            if (calc.Messages.HasMsgs (Library.Messages.EMsgType.UserInput_Errors)) {
                return false;
            }
            if (calc.Messages.HasMsgs (Library.Messages.EMsgType.Calculation_Errors)) {
                return false;
            }
            return true;
        }

        protected ENationalAnnex NationalAnnex { get => na; private set => na = value; }

        #region Joint constants

        protected double gamma_M0 { get => NationalAnnexes.Gamma_M0 (NationalAnnex);}

        protected double gamma_M2 { get => NationalAnnexes.Gamma_M2 (NationalAnnex);}

        protected double gamma_M5 { get => NationalAnnexes.Gamma_M5 (NationalAnnex);}


        protected static double get_A_s (double d)
        {
            // Uses exact double equality, which matches the literal diameters the designers pass.
            // Any other value returns 0, which makes both bolt resistances below 0.
            if (d == 0.012) {
                return 8.43e-05;
            } else if (d == 0.016) {
                return 0.000157;
            } else if (d == 0.02) {
                return 0.000245;
            } else if (d == 0.022) {
                return 0.000303;
            } else if (d == 0.024) {
                return 0.000353;
            } else if (d == 0.027) {
                return 0.000459;
            } else if (d == 0.03) {
                return 0.000561;
            } else if (d == 0.036) {
                return 0.000817;
            }
            return 0d;
        }
        protected double get_F_t_Rd (double d, double f_u_b)
        {
            // Example: with d = 0.02 and f_u_b = 1e9, 0.9·1e9·0.000245 = 220500 before division by
            // gamma_M2.
            return 0.9d * f_u_b * get_A_s (d) / gamma_M2;
        }

        protected double get_F_v_Rd (double d, double f_u_b)
        {
            // Same form as the tension resistance, with a factor of 0.5 instead of 0.9.
            return 0.5d * f_u_b * get_A_s (d) / gamma_M2;
        }

        protected static double get_d_0 (double d)
        {
            // Same exact matching as get_A_s; an unlisted diameter gives 0, and every edge and
            // pitch derived from it is then 0.
            if (d == 0.012) {
                return 0.013;
            } else if (d == 0.016) {
                return 0.018;
            } else if (d == 0.02) {
                return 0.022;
            } else if (d == 0.022) {
                return 0.024;
            } else if (d == 0.024) {
                return 0.026;
            } else if (d == 0.027) {
                return 0.03;
            } else if (d == 0.03) {
                return 0.033;
            } else if (d == 0.036) {
                return 0.039;
            }
            return 0d;
        }

        protected EBoltClass get_bolt_class (double f_ub)
        {
            // Each threshold is inclusive, so 6e8 falls in B8_8 and anything above 8e8 in B10_9.
            if (f_ub <= 4e8) {
                return EBoltClass.B4_6;
            } else if (f_ub <= 5e8) {
                return EBoltClass.B5_6;
            } else if (f_ub <= 8e8) {
                return EBoltClass.B8_8;
            
            } else {
                return EBoltClass.B10_9;
            }
        }

        #endregion

        /// <summary>
        /// Round value up to a number of decimal digits
        /// </summary>
        /// <param name="value"></param>
        /// <param name="digit"></param>
        /// <returns></returns>
        protected static double RoundUp (double value, int digit ) 
        {
            // Example: RoundUp(0.02612, 3) = 0.027, and thanks to the tolerance RoundUp(0.027, 3)
            // stays 0.027.
            value -= Joint_EPS;
            return Math.Ceiling (value * Math.Pow(10d,digit)) * Math.Pow(10d,-1 *digit);
        }
        protected static double RoundUpFive(double value, int digit)
        {
            value -= Joint_EPS;
            double result = value;
            // Rounds up to a step of 5·10^-digit: first up to digit − 1 places, then back half a
            // step when the gap exceeds it. For digit 3, 0.0612 becomes 0.07, and the gap of
            // 0.0088 gives 0.065; 0.0672 gives 0.07.
            result = Math.Ceiling(value * Math.Pow(10d, digit - 1)) * Math.Pow(10d, -1 * (digit - 1));
            if (Math.Abs(result - value) <= 5*Math.Pow(10d,-1*digit))
            {
                return result;
            }
            else
            {
                return result -= 5 * Math.Pow(10d, -1 * (digit));
            }
        }

        protected static double RoundDown(double value, int digit)
        {
            // The tolerance is added here so that a value just below a step, such as
            // 0.029999999999999999, floors to 0.03.
            value += Joint_EPS;
            return Math.Floor(value * Math.Pow(10d, digit)) * Math.Pow(10d, -1 * digit);
        }
        protected static double RoundDownFive(double value, int digit)
        {
            value += Joint_EPS;
            double result = value;
            // Mirror of RoundUpFive: floor to digit − 1 places, then add half a step when the gap
            // reaches it. For digit 3, 0.0672 becomes 0.065 and 0.0612 becomes 0.06.
            result = Math.Floor(value * Math.Pow(10d, digit - 1)) * Math.Pow(10d, -1 * (digit - 1));
            if (Math.Abs(result - value) < 5 * Math.Pow(10d, -1 * digit))
            {
                return result;
            }
            else
            {
                return result += 5 * Math.Pow(10d, -1 * (digit));
            }
        }
    }
}
