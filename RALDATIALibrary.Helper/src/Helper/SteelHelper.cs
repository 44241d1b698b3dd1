/*
 * Provides steel-construction lookups and formulas: hole clearances, minimum edge and pitch, a
 * minimum bolt size for simple joints, strengths parsed from material IDs, prestress moments,
 * weld-related dimensions, and nut and washer dimensions from fixed tables. Every method is static
 * and no state is shared. getMinEdge and getMinPitch build on getHoleDiameter, and get_fy and
 * get_fub can supply the strengths that getSimpleJointMinBoltCriterion takes. Unit conventions
 * differ by method: some default to metres and scale to millimetre table keys, getPrestressMoment
 * expects metres directly, and the nut and washer tables use millimetres. Unknown keys throw in
 * some methods but yield NaN or 0.0 in others.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RALDATIA.Library.Helper
{
    /// <summary>
    /// Length unit selector. m is the default in the unit-aware methods, which multiply by 1000 to
    /// reach millimetre table keys.
    /// </summary>
    public enum eUnits{
        mm = 0,
        m = 1
    }

    /// <summary>
    /// Stress unit selector. In get_fy and get_fub, any value other than N_mm_2 multiplies the
    /// result by 1e6, turning N/mm² into N/m².
    /// </summary>
    public enum eStressUnits
    {
        N_mm_2,
        N_m_2
    }

    public static class SteelHelper
    {
        /// <summary>
        /// Calculates the hole diameter based on DIN EN 1090-2 / Table 15
        /// </summary>
        public static double getHoleDiameter(double bolt_d, eUnits units = eUnits.m, bool oversidedHoles = false)
        {
            // Keeps 0 only until a switch arm sets it, because every unmatched diameter throws
            // before the value is used.
            double delta_d = 0.0;
            // Table keys are millimetres, so metre input is scaled first. For example, 0.020 m
            // becomes 20.
            if (units == eUnits.m)
                bolt_d *= 1000.0;

            // Oversized holes get larger clearances. For example, a 24 mm bolt gets 6 mm here
            // versus 2 mm for a normal hole.
            if (oversidedHoles)
            {
                // Matches exact values only. A diameter such as 10 or 25, or any value not in the
                // list, throws NotImplementedException.
                switch (bolt_d)
                {
                    case 12:
                    case 14:
                        delta_d = 3.0;
                        break;
                    case 16:
                    case 18:
                    case 20:
                    case 22:
                        delta_d = 4.0;
                        break;
                    case 24:
                        delta_d = 6.0;
                        break;
                    case 27:
                    case 30:
                    case 36:
                    case 42:
                    case 48:
                    case 56:
                    case 64:
                        delta_d = 8.0;
                        break;
                    default:
                        throw new NotImplementedException("Bolt diameter not supported!");
                }
            }
            else
            {
                switch (bolt_d)
                {
                    case 12:
                    case 14:
                        delta_d = 1.0;
                        break;
                    case 16:
                    case 18:
                    case 20:
                    case 22:
                    case 24:
                        delta_d = 2.0;
                        break;
                    case 27:
                    case 30:
                    case 36:
                    case 42:
                    case 48:
                    case 56:
                    case 64:
                        delta_d = 3.0;
                        break;
                    default:
                        throw new NotImplementedException("Bolt diameter not supported!");
                }
            }
            // Converts back to the caller's unit. For example, 0.020 m gives (20 + 2) / 1000 =
            // 0.022 m, while 20 mm input gives 22 mm.
            if (units == eUnits.m)
                return (bolt_d + delta_d) / 1000.0;
            else
                return bolt_d + delta_d;
        }

        /// <summary>
        /// Width of long slotted hole: 1.5 * bolt_d
        /// </summary>
        public static double getLongSlottedHole(double bolt_d)
        {
            // Unit-agnostic: the result is in whatever unit bolt_d uses, so 20 mm gives 30 mm.
            return 1.5 * bolt_d;
        }

        public static double getMinEdge(double bolt_d, eUnits units = eUnits.m)
        {
            // oversidedHoles keeps its default here, so normal-hole clearances apply and the
            // result stays in the given unit.
            double holeDiameter = getHoleDiameter(bolt_d, units);
            // Example: a 20 mm bolt gives a 22 mm hole and a 26.4 mm minimum edge. Unsupported
            // diameters throw from getHoleDiameter.
            return 1.2 * holeDiameter;
        }

        public static double getMinPitch(double bolt_d, eUnits units = eUnits.m)
        {
            double holeDiameter = getHoleDiameter(bolt_d, units);
            // Example: a 20 mm bolt gives a 22 mm hole and a 52.8 mm minimum pitch.
            return 2.4 * holeDiameter;
        }

        /// <summary>
        /// Returns the bolt diameter according to DIN EN1993-1-8 / 3.6.1(3), Equation 3.12
        /// of a simple joint (single shear) without base/end plate.
        /// e.g.
        ///   Min. bolt diameter, so boltshearcapacity > beamflangeshearcapacity: S355 = 1.2178 > 0.9982 | S235 = 1.2296 > 0.9547
        ///   Min. tie thickness, so tieplateshearcapacity > boltshearcapacity: S355, t = 21.24mm > 20.00mm | S235, t = 16.45mm > 15.68mm
        /// </summary>
        public static double getSimpleJointMinBoltCriterion(double t,
                                                    double fy,
                                                    double fub,
                                                    eUnits lengthUnits = eUnits.m,
                                                    eStressUnits eStressUnit = eStressUnits.N_mm_2)
        {
            // Only t needs converting. fy and fub enter only as a ratio, so any stress unit works
            // as long as both share it.
            if (lengthUnits == eUnits.m)
                t *= 1000;

            // Example: t = 0.010 m (10 mm), fy = 355 and fub = 800 give √0.44375 ≈ 0.666, so d ≈
            // 2.8 × 0.666 × 10 ≈ 18.65 mm.
            double d = 2.8 * Math.Sqrt(fy / fub) * t;
            List<double> nominalBoltD = new List<double>() { 12, 16, 20, 24, 27, 30, 36 };
            // Any required diameter up to 12 mm, including zero or negative results, is raised to
            // the smallest listed size.
            if (d <= nominalBoltD.First())
            {
                if (lengthUnits == eUnits.m)
                    return nominalBoltD.First() / 1000.0;
                else
                    return nominalBoltD.First();
            }

            // Above 36 mm no listed size is large enough, so the method throws instead of
            // returning a value.
            if (d > nominalBoltD.Last())
                throw new NotImplementedException(string.Format("No bolt diameter found. {0} > {1}", d, nominalBoltD.Last()));

            // Maps each nominal diameter to its margin over d. The key and item are the same
            // element, because the array copies the list in the same order.
            Dictionary<double, double> fooResults = new Dictionary<double, double>();
            double[] nominalBoltDArray = nominalBoltD.ToArray();
            int i = 0;
            foreach (var item in nominalBoltD) {
                fooResults.Add(nominalBoltDArray[i], item - d);
                i++;
            }
            // Here 12 < d ≤ 36, so the 36 entry always has a non-negative margin and a match
            // exists. Walking the ascending sizes, the first match is the smallest size at or
            // above d. For d ≈ 18.65 the margins start at −6.65, −2.65 and 1.35, so 20 mm is
            // chosen and returned as 0.020 m.
            double result = fooResults.Where(a => (a.Value >= 0)).FirstOrDefault().Key;
            if (lengthUnits == eUnits.m)
                return result / 1000.0;
            else
                return result;
        }

        public static double get_fy(string materialID, eStressUnits units = eStressUnits.N_mm_2)
        {
            double value = 0.0;

            // Tests substrings in this order and takes the first hit, so "S355J2" gives 355. An ID
            // containing none of the four numbers throws, and a null ID fails on the Contains
            // call.
            if (materialID.Contains("235"))
                value = 235.0;
            else if (materialID.Contains("275"))
                value = 275.0;
            else if (materialID.Contains("355"))
                value = 355.0;
            else if (materialID.Contains("460"))
                value = 460.0;
            else throw new NotImplementedException(string.Format("Steel not implemented {0}", materialID));

            // Example: 355 becomes 3.55e8 when N_m_2 is requested.
            if (units != eStressUnits.N_mm_2)
                return value * 1e6;
            else
                return value;

        }

        public static double get_fub(string bolt_materialID, eStressUnits units = eStressUnits.N_mm_2)
        {
            // Comma decimal separators are normalised, so "8,8" passes the "8.8" test.
            string replacedMaterialID = bolt_materialID.Replace(",", ".");
            double value = 0.0;

            // The first matching substring wins. For example, "10,9" becomes "10.9", matches none
            // of the earlier patterns and yields 1000.
            if (replacedMaterialID.Contains("4.6"))
                value = 400.0;
            else if (replacedMaterialID.Contains("4.8"))
                value = 400.0;
            else if (replacedMaterialID.Contains("5.6"))
                value = 500.0;
            else if (replacedMaterialID.Contains("5.8"))
                value = 500.0;
            else if (replacedMaterialID.Contains("6.8"))
                value = 600.0;
            else if (replacedMaterialID.Contains("8.8"))
                value = 800.0;
            else if (replacedMaterialID.Contains("10.9"))
                value = 1000.0;
            else throw new NotImplementedException(string.Format("Bolt not implemented {0}", bolt_materialID));

            // Example: 800 becomes 8e8 when N_m_2 is requested.
            if (units != eStressUnits.N_mm_2)
                return value * 1e6;
            else
                return value;

        }

        /// <summary>
        /// SIA 263 / Tab 14
        /// </summary>
        /// <returns>prestress bolt moment in [Nm]</returns>
        public static double getPrestressMoment(string material, double d)
        {
            // Normalises commas, then requires an exact match with "8.8" or "10.9". Unlike
            // get_fub, a longer ID such as "HV 8.8" is not accepted and throws.
            material = material.Replace(",", ".");
            if (material == "8.8")
            {
                // d is compared exactly in metres, so 0.016 matches but 16 (millimetres) does not.
                if (d == 0.012)
                    return 70.0;
                else if (d == 0.016)
                    return 170.0;
                else if (d == 0.020)
                    return 300.0;
                else if (d == 0.022)
                    return 450.0;
                else if (d == 0.024)
                    return 600.0;
                else if (d == 0.027)
                    return 900.0;
                else if (d == 0.030)
                    return 1200.0;
                else if (d == 0.036)
                    return 2100.0;
            }
            else if (material == "10.9")
            {
                if (d == 0.012)
                    return 100.0;
                else if (d == 0.016)
                    return 250.0;
                else if (d == 0.020)
                    return 450.0;
                else if (d == 0.022)
                    return 650.0;
                else if (d == 0.024)
                    return 800.0;
                else if (d == 0.027)
                    return 1250.0;
                else if (d == 0.030)
                    return 1650.0;
                else if (d == 0.036)
                    return 2800.0;
            }
            else
                throw new NotImplementedException();

            // Reached for a supported grade whose diameter is not in its table, such as 0.014 m,
            // so the caller receives 0.0 instead of an exception.
            return 0.0;
        }

        /// <summary>
        /// According to DASt-Richtlinie 022
        /// Max with intersection points: r = min(25mm; radiusTI022(t,a_w) + +2 * 10mm)
        /// Max without: r = min(25mm; radiusTI022(t,a_w))
        /// </summary>
        public static double getRadiusAccordingToDASTRiLi022(double t, double a_w)
        {
            // Works in metres with the radius capped at 0.025. For example, t = 0.010 and a_w =
            // 0.004 give min(0.025, 0.022) = 0.022.
            return Math.Min(0.025, t + 3 * a_w);
        }

        /// <summary>
        /// According to DASt-Richtlinie 022
        /// Max with intersection points: d_0 = Math.Max( 15 mm ; 1,5 * t + 10mm);
        /// Max without: d_0 = Math.Max( 15 mm ; 1,5 * t);
        /// </summary>
        public static double getHoleDiameterAccordingToDASTRiLi022(double t)
        {
            // Works in metres with a floor of 0.015. For example, t = 0.012 gives max(0.015,
            // 0.018) = 0.018, while t = 0.008 gives 0.015.
            return Math.Max(0.015, 1.5 * t);
        }

        /// <summary>
        /// According to DASt-Richtlinie 022
        /// Max with intersection points: Math.Max( 0.002 m ; √2 * a_w + 2 * 1mm = 0.003 m);
        /// Max without: Math.Max( 0.002 m ; √2 * a_w)
        /// </summary>
        public static double getGapForFilletWeld(double a_w)
        {
            // Adds 0.002 to √2·a_w and rounds up to the next whole millimetre, staying in metres.
            // For example, a_w = 0.004 gives 0.00766, which scales to 7.66, rounds up to 8 and
            // returns 0.008.
            return Math.Ceiling((a_w * Math.Sqrt(2) + 0.002) * 1000) / 1000;
        }

        /// <summary>
        /// Takes d in millimetres (keys 12 to 36) and returns the tabulated pair through e and m.
        /// The flag chooses which of two tables is read.
        /// </summary>
        public static void getNutProperties(double d, out double e, out double m, bool accToDINEN14399_4 = false)
        {
            if (accToDINEN14399_4)
            {
                switch (d)
                {
                    case 12:
                        e = 23.91;
                        m = 10.0;
                        break;
                    case 16:
                        e = 29.56;
                        m = 13.0;
                        break;
                    case 20:
                        e = 35.03;
                        m = 16.0;
                        break;
                    case 22:
                        e = 39.55;
                        m = 18.0;
                        break;
                    case 24:
                        e = 45.20;
                        m = 20.0;
                        break;
                    case 27:
                        e = 50.85;
                        m = 22.0;
                        break;
                    case 30:
                        e = 55.37;
                        m = 24.0;
                        break;
                    case 36:
                        e = 66.44;
                        m = 29.0;
                        break;
                    // A size outside the table sets both outputs to NaN instead of throwing.
                    // Callers can detect this with double.IsNaN, because otherwise NaN passes
                    // silently through later arithmetic.
                    default:
                        e = double.NaN;
                        m = double.NaN;
                        break;
                }
            }
            else
            {
                // Default table, used when the flag is false. For example, d = 20 yields 32.95 and
                // 18.0.
                switch (d)
                {
                    case 12:
                        e = 20.03;
                        m = 10.8;
                        break;
                    case 16:
                        e = 26.75;
                        m = 14.8;
                        break;
                    case 20:
                        e = 32.95;
                        m = 18.0;
                        break;
                    case 22:
                        e = 37.29;
                        m = 19.4;
                        break;
                    case 24:
                        e = 39.55;
                        m = 21.5;
                        break;
                    case 27:
                        e = 45.20;
                        m = 23.8;
                        break;
                    case 30:
                        e = 50.85;
                        m = 25.6;
                        break;
                    case 36:
                        e = 60.79;
                        m = 31.0;
                        break;
                    default:
                        e = double.NaN;
                        m = double.NaN;
                        break;
                }
            }
        }
        /// <summary>
        /// Returns the washer diameter and thickness of high strength bolts
        /// Lengths are given in mm
        /// D: d1
        /// D2: d2
        /// T: h
        /// Preferred values according to DIN EN ISO 887 / Table 2 
        ///         inner diameter  outer diameter    thickness
        /// bold_d: D               D2              T
        /// </summary>
        public static void getWasherProperties(double d, 
            out double d1,
            out double d2,
            out double h,
            bool accToDINEN14399_4 = false,
            bool accToENISO7089 = false,
            bool accToDINEN14399_6 = false)
        {

            // The flags are tested in this order, and the first true one wins by returning early.
            // For example, d = 20 with the first two flags set gives 21, 37 and 4 from this table,
            // not the 3 mm thickness of the next one.
            if (accToDINEN14399_4)
            {
                switch (d)
                {
                    case 12:
                        d1 = 13;
                        d2 = 24.0;
                        h = 3.0;
                        break;
                    case 16:
                        d1 = 17.0;
                        d2 = 30.0;
                        h = 4.0;
                        break;
                    case 20:
                        d1 = 21.0;
                        d2 = 37.0;
                        h = 4.0;
                        break;
                    case 22:
                        d1 = 23.0;
                        d2 = 39.0;
                        h = 4.0;
                        break;
                    case 24:
                        d1 = 25.0;
                        d2 = 44.0;
                        h = 4.0;
                        break;
                    case 27:
                        d1 = 28.0;
                        d2 = 50.0;
                        h = 5.0;
                        break;
                    case 30:
                        d1 = 31.0;
                        d2 = 56.0;
                        h = 5.0;
                        break;
                    case 36:
                        d1 = 37.0;
                        d2 = 66.0;
                        h = 6.0;
                        break;
                    default:
                        d1 = double.NaN;
                        d2 = double.NaN;
                        h = double.NaN;
                        break;
                }
                return;
            }
            if (accToENISO7089)
            {
                switch (d)
                {
                    case 12:
                        d1 = 13;
                        d2 = 24.0;
                        h = 2.5;
                        break;
                    case 16:
                        d1 = 17.0;
                        d2 = 30.0;
                        h = 3.0;
                        break;
                    case 20:
                        d1 = 21.0;
                        d2 = 37.0;
                        h = 3.0;
                        break;
                    case 22:
                        d1 = 23.0;
                        d2 = 39.0;
                        h = 3.0;
                        break;
                    case 24:
                        d1 = 25.0;
                        d2 = 44.0;
                        h = 4.0;
                        break;
                    case 27:
                        d1 = 28.0;
                        d2 = 50.0;
                        h = 4.0;
                        break;
                    case 30:
                        d1 = 31.0;
                        d2 = 56.0;
                        h = 4.0;
                        break;
                    case 36:
                        d1 = 37.0;
                        d2 = 66.0;
                        h = 5.0;
                        break;
                    default:
                        d1 = double.NaN;
                        d2 = double.NaN;
                        h = double.NaN;
                        break;
                }
                return;
            }
            // Reached only when both earlier flags are false.
            if (accToDINEN14399_6)
            {
                switch (d)
                {
                    case 12:
                        d1 = 13.0;
                        d2 = 24.0;
                        h = 3.0;
                        break;
                    case 16:
                        d1 = 17.0;
                        d2 = 30.0;
                        h = 4.0;
                        break;
                    case 20:
                        d1 = 21.0;
                        d2 = 37.0;
                        h = 4.0;
                        break;
                    case 22:
                        d1 = 23.0;
                        d2 = 39.0;
                        h = 4.0;
                        break;
                    case 24:
                        d1 = 25.0;
                        d2 = 44.0;
                        h = 4.0;
                        break;
                    case 27:
                        d1 = 28.0;
                        d2 = 50.0;
                        h = 5.0;
                        break;
                    case 30:
                        d1 = 31.0;
                        d2 = 56.0;
                        h = 5.0;
                        break;
                    case 36:
                        d1 = 37.0;
                        d2 = 66.0;
                        h = 6.0;
                        break;
                    default:
                        d1 = double.NaN;
                        d2 = double.NaN;
                        h = double.NaN;
                        break;
                }
                return;
            }
            // Fallback when no flag is set. Its values differ from the flagged tables: d = 20
            // gives 22, 37 and 8.
            switch (d)
            {
                case 12:
                    d1 = 13.5;
                    d2 = 24.0;
                    h = 8.0;
                    break;
                case 16:
                    d1 = 17.5;
                    d2 = 30.0;
                    h = 8.0;
                    break;
                case 20:
                    d1 = 22.0;
                    d2 = 37.0;
                    h = 8.0;
                    break;
                case 22:
                    d1 = 24.0;
                    d2 = 39.0;
                    h = 8.0;
                    break;
                case 24:
                    d1 = 26.0;
                    d2 = 44.0;
                    h = 8.0;
                    break;
                case 27:
                    d1 = 30.0;
                    d2 = 50.0;
                    h = 8.0;
                    break;
                case 30:
                    d1 = 33.0;
                    d2 = 56.0;
                    h = 8.0;
                    break;
                case 36:
                    d1 = 39.0;
                    d2 = 66.0;
                    h = 8.0;
                    break;
                // An unlisted size produces NaN for all three outputs, as in every other branch,
                // rather than an exception.
                default:
                    d1 = double.NaN;
                    d2 = double.NaN;
                    h = double.NaN;
                    break;
            }
        }
    }
}
