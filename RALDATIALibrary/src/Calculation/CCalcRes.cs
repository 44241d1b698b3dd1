using System;
using RALDATIA.Library.Language;
using RALDATIA.Library.Units;

namespace RALDATIA.Library.Calculation
{
    /// <summary>
    /// One named result of a calculation: its id (Name), the symbol or display name, a
    /// description and the reference in the standard.
    /// </summary>
    public abstract class CCalcRes
    {
        protected CCalcRes(string aName, string aDispName, string aDescr, string aRef)
        {
            Name = aName;
            DispName = aDispName;
            Descr = aDescr;
            Ref = aRef;
            Group = "";
        }

        public string Name { get; private set; }
        public string DispName { get; private set; }
        public string Descr { get; private set; }
        public string Ref { get; private set; }
        /// <summary>
        /// The group of the result set it was added to.
        /// </summary>
        public string Group { get; internal set; }

        /// <summary>
        /// The report line of this result.
        /// </summary>
        protected internal abstract string GetLongString(CLng.EDest aDest);
    }

    /// <summary>
    /// The report line of a result. A result looked up under a name that is not in its set is
    /// null; its line then stays empty instead of stopping the report.
    /// </summary>
    public static class CCalcResExtensions
    {
        public static string ToLongString(this CCalcRes aRes, CLng.EDest aDest)
        {
            return aRes == null ? "" : aRes.GetLongString(aDest);
        }

        public static string ToLongString(this CCalcRes aRes)
        {
            return aRes.ToLongString(CLng.EDest.Output);
        }
    }

    public class CDoubleRes : CCalcRes
    {
        public CDoubleRes(string aName, string aDispName, double aValue, CUnit aUnit, string aDescr, string aRef = "", string aAnnex = "")
            : base(aName, aDispName, aDescr, aRef)
        {
            Value = aValue;
            Unit = aUnit;
        }

        public double Value { get; private set; }
        public CUnit Unit { get; private set; }

        protected internal override string GetLongString(CLng.EDest aDest)
        {
            return ToOutputStr(DispName, Value, Unit, Descr, Ref);
        }

        /// <summary>
        /// "description, symbol = value unit, reference" in the tab columns of
        /// OutputHelper.Tabs_100_115_120.
        /// </summary>
        public static string ToOutputStr(string aSym, double aValue, CUnit aUnit, string aDescr, string aRef = "")
        {
            return OutputHelper.Line(aSym, OutputHelper.Format(aValue, aUnit), aDescr, aRef);
        }
    }

    public static class CIntRes
    {
        public static string ToOutputStr(string aSym, int aValue, string aDescr, string aRef)
        {
            return OutputHelper.Line(aSym, aValue.ToString(), aDescr, aRef);
        }
    }

    public class CEnumRes : CCalcRes
    {
        public CEnumRes(string aName, string aDispName, Enum aValue, string aDescr, string aRef, string aAnnex)
            : base(aName, aDispName, aDescr, aRef)
        {
            Value = aValue;
        }

        public Enum Value { get; private set; }

        protected internal override string GetLongString(CLng.EDest aDest)
        {
            return ToOutputStr(DispName, Value, Descr, Ref);
        }

        /// <summary>
        /// The value is written as its translated enum name.
        /// </summary>
        public static string ToOutputStr(string aSym, Enum aValue, string aDescr, string aRef)
        {
            return OutputHelper.Line(aSym, CLng.TranslateEnumString(CLng.EDest.Output, aValue.GetType(), aValue.ToString()), aDescr, aRef);
        }
    }

    public class CTextRes : CCalcRes
    {
        public CTextRes(string aName, string aDispName, string aText, string aDescr, string aRef, string aAnnex)
            : base(aName, aDispName, aDescr, aRef)
        {
            Text = aText;
        }

        public string Text { get; private set; }

        protected internal override string GetLongString(CLng.EDest aDest)
        {
            return ToOutputStr(DispName, Text, Descr, Ref);
        }

        public static string ToOutputStr(string aSym, string aText, string aDescr, string aRef)
        {
            return OutputHelper.Line(aSym, aText, aDescr, aRef);
        }
    }

    public static class CBoolRes
    {
        public static string ToOutputStr(string aSym, bool aValue, string aDescr, string aRef = "")
        {
            return OutputHelper.Line(aSym, CLng.TranslateString(CLng.EDest.Output, aValue ? "Yes" : "No"), aDescr, aRef);
        }
    }
}
