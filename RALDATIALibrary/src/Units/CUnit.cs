/*
 * Shows values that the program holds in SI units in a chosen display unit. A CUnit multiplies the
 * value by its factor and formats the product with its format string under the invariant culture.
 * CGroupUnit derives both its text and its factor from a product of component units raised to
 * integer powers. CUnts is a fixed, static table that maps each EUnit or EBaseUnit key to one
 * shared CUnit instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace RALDATIA.Library.Units
{
    /// <summary>
    /// A display unit: values are held in SI units inside the program and shown in this unit,
    /// multiplied by its factor and formatted with its number format.
    /// </summary>
    public class CUnit
    {
        private string fUnitText;
        /// <summary>
        /// The amount that one SI unit makes in this unit; for example, 1e3 turns metres into
        /// millimetres.
        /// </summary>
        private double fFactor;
        private string fFormatStr;

        public CUnit(string aUnitText, double aFactor, string aFormatStr)
        {
            fUnitText = aUnitText;
            fFactor = aFactor;
            fFormatStr = aFormatStr;
        }

        public double Factor
        {
            get { return fFactor; }
        }

        public string GetUnit()
        {
            return fUnitText;
        }

        public override string ToString()
        {
            return fUnitText;
        }

        public string GetFormatStr()
        {
            return fFormatStr;
        }

        public string GetFormattedValue(double aValue)
        {
            // Under the invariant culture the decimal separator is always a point. For example,
            // Dim_Length turns 0.0125 m into 12.5 and formats it with "0.0" as "12.5".
            return (aValue * fFactor).ToString(fFormatStr, CultureInfo.InvariantCulture);
        }

        public string GetFormattedValuePlusUnit(double aValue)
        {
            // A unit with an empty text, such as None or Util_Util, gets no trailing space.
            // Dim_Length gives "12.5 mm".
            return fUnitText.Length == 0 ? GetFormattedValue(aValue) : GetFormattedValue(aValue) + " " + fUnitText;
        }
    }

    /// <summary>
    /// A unit given by its text, factor and format.
    /// </summary>
    public class CFixUnit : CUnit
    {
        public CFixUnit(string aUnitText, double aFactor, string aFormatStr)
            : base(aUnitText, aFactor, aFormatStr)
        {
        }
    }

    /// <summary>
    /// A product of units with exponents, e.g. Force^1 * Length^-3 gives kN/m^3.
    /// </summary>
    public class CGroupUnit : CUnit
    {
        /// <summary>
        /// The text and the factor are worked out in static helpers because the base constructor
        /// call needs them before any instance exists. aPowers must have at least as many entries
        /// as aUnits.
        /// </summary>
        public CGroupUnit(CUnit[] aUnits, int[] aPowers, string aFormatStr)
            : base(GetText(aUnits, aPowers), GetFactor(aUnits, aPowers), aFormatStr)
        {
        }

        private static string GetText(CUnit[] aUnits, int[] aPowers)
        {
            string numerator = "";
            string denominator = "";
            for (int i = 0; i < aUnits.Length; i++)
            {
                int power = Math.Abs(aPowers[i]);
                string part = aUnits[i].GetUnit() + (power == 1 ? "" : "^" + power);
                // Positive powers join the numerator with "*", negative ones each add "/"+part,
                // and a power of 0 leaves the unit out. For example, kN^1 and m^-3 give "kN/m^3";
                // m^-2 alone gives "1/m^2".
                if (aPowers[i] > 0)
                    numerator += (numerator.Length == 0 ? "" : "*") + part;
                else if (aPowers[i] < 0)
                    denominator += "/" + part;
            }
            return (numerator.Length == 0 ? "1" : numerator) + denominator;
        }

        private static double GetFactor(CUnit[] aUnits, int[] aPowers)
        {
            double factor = 1;
            // Multiplies the factors raised to their powers; a zero power adds a factor of 1. For
            // example, kN (1e-3) times m^-3 (1^-3) gives 1e-3.
            for (int i = 0; i < aUnits.Length; i++)
                factor *= Math.Pow(aUnits[i].Factor, aPowers[i]);
            return factor;
        }
    }

    /// <summary>
    /// The program's unit system: the display unit of each kind of value.
    /// </summary>
    public static class CUnts
    {
        /// <summary>
        /// Each factor takes an SI value to the shown unit. For example, Stress_Stress takes 235e6
        /// Pa to "235.00" N/mm², and Angle_Angle takes π/2 rad to "90.0" °.
        /// </summary>
        private static Dictionary<EUnit, CUnit> fUnits = new Dictionary<EUnit, CUnit>
        {
            { EUnit.None, new CUnit("", 1, "0.###") },
            { EUnit.Dim_Length, new CUnit("mm", 1e3, "0.0") },
            { EUnit.Length_m, new CUnit("m", 1, "0.000") },
            { EUnit.Angle_Angle, new CUnit("°", 180 / Math.PI, "0.0") },
            { EUnit.Angle_Rad, new CUnit("rad", 1, "0.00000") },
            { EUnit.Cross_Length, new CUnit("mm", 1e3, "0.0") },
            { EUnit.Cross_Length2, new CUnit("mm²", 1e6, "0.0") },
            { EUnit.Area_m2, new CUnit("m²", 1, "0.0000") },
            { EUnit.Cross_Length3, new CUnit("cm³", 1e6, "0.00") },
            { EUnit.Cross_Length4, new CUnit("cm⁴", 1e8, "0.00") },
            { EUnit.Cross_Length6, new CUnit("cm⁶", 1e12, "0.00") },
            { EUnit.Force_Force, new CUnit("kN", 1e-3, "0.00") },
            { EUnit.Force_N, new CUnit("N", 1, "0.0") },
            { EUnit.Force_ForcePerLength, new CUnit("kN/m", 1e-3, "0.00") },
            { EUnit.Force_Moment, new CUnit("kNm", 1e-3, "0.00") },
            { EUnit.Force_MomentPerLength, new CUnit("kNm/m", 1e-3, "0.00") },
            { EUnit.Stress_Stress, new CUnit("N/mm²", 1e-6, "0.00") },
            { EUnit.Strain_Strain, new CUnit("‰", 1e3, "0.000") },
            { EUnit.Weight_Weight, new CUnit("kN/m³", 1e-3, "0.00") },
            { EUnit.Stiff_BendingStiffness, new CUnit("kNm²", 1e-3, "0.0") },
            { EUnit.Stiff_ExtensionalStiffness, new CUnit("kN/mm", 1e-6, "0.00") },
            { EUnit.Stiff_RotationalStiffness, new CUnit("kNm/rad", 1e-3, "0.0") },
            { EUnit.Util_Util, new CUnit("", 1, "0.00") }
        };

        private static Dictionary<EBaseUnit, CUnit> fBaseUnits = new Dictionary<EBaseUnit, CUnit>
        {
            { EBaseUnit.Force, new CUnit("kN", 1e-3, "0.00") },
            { EBaseUnit.Length, new CUnit("m", 1, "0.000") }
        };

        public static CUnit GetUnit(EUnit aUnit)
        {
            // The Dictionary indexer throws KeyNotFoundException for a key that has no entry in
            // the table.
            return fUnits[aUnit];
        }

        public static CUnit GetBaseUnit(EBaseUnit aBaseUnit)
        {
            return fBaseUnits[aBaseUnit];
        }

        public static string GetFormattedValue(EUnit aUnit, double aValue)
        {
            return GetUnit(aUnit).GetFormattedValue(aValue);
        }

        public static string GetFormattedValuePlusUnit(EUnit aUnit, double aValue)
        {
            return GetUnit(aUnit).GetFormattedValuePlusUnit(aValue);
        }
    }
}
