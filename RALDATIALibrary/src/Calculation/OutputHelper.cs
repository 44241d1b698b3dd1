using System.Globalization;
using RALDATIA.Library.Units;

namespace RALDATIA.Library.Calculation
{
    /// <summary>
    /// Layout of the report lines of results: description, symbol, "=" and value, separated by
    /// tabs that stop at 100, 115 and 120 mm.
    /// </summary>
    public static class OutputHelper
    {
        public static readonly double[] Tabs_100_115_120 = { 100, 115, 120 };

        /// <summary>
        /// Put around a text that sums up checks; plain text marks nothing.
        /// </summary>
        public static readonly string GetResultFailForCheckOk = "";
        public static readonly string GetResultFailForCheckEmpty = "";

        internal static string Line(string aSym, string aValue, string aDescr, string aRef)
        {
            return aDescr + "\t" + aSym + "\t=\t" + aValue + (string.IsNullOrEmpty(aRef) ? "" : "\t" + aRef);
        }

        internal static string Format(double aValue, CUnit aUnit)
        {
            return aUnit != null ? aUnit.GetFormattedValuePlusUnit(aValue) : aValue.ToString(CultureInfo.InvariantCulture);
        }
    }
}
