using System.Linq;
using RALDATIA.Library.Language;
using RALDATIA.Library.Units;

namespace RALDATIA.Library.Calculation
{
    /// <summary>
    /// The result of a check: what was compared, and whether it passed. Its report line names the
    /// check, the comparison, and Passed or Failed.
    /// </summary>
    public class CCheckRes : CCalcRes
    {
        private string fCondition;

        /// <summary>
        /// A check given by its outcome alone.
        /// </summary>
        public CCheckRes(string aName, string aDispName, bool aPassed, string aText, string aRef, string aAnnex)
            : this(aName, aDispName, "", aPassed, aText, aRef, aAnnex)
        { }

        /// <summary>
        /// A check of a written condition.
        /// </summary>
        public CCheckRes(string aName, string aDispName, string aCondition, bool aPassed, string aText, string aRef, string aAnnex)
            : base(aName, aDispName, aText, aRef)
        {
            fCondition = aCondition;
            Passed = aPassed;
        }

        /// <summary>
        /// A resistance against an action: "symbol = resistance relation action text = action".
        /// </summary>
        public CCheckRes(string aName, string aDispName, double aValueRd, string aRelation, double aValueEd, string aTextEd, CUnit aUnit, bool aPassed, string aRef = "", string aAnnex = "", string aText = "")
            : this(aName, "", aDispName + " = " + OutputHelper.Format(aValueRd, aUnit) + " " + aRelation + " " + aTextEd + " = " + OutputHelper.Format(aValueEd, aUnit), aPassed, aText, aRef, aAnnex)
        { }

        /// <summary>
        /// A utilisation: a value above 1 fails the check.
        /// </summary>
        public CCheckRes(string aName, string aDispName, double aUtilisation, string aLabel, CUnit aUnit, bool aPassed, string aRef, string aAnnex, string aText)
            : this(aName, aDispName, aLabel + " = " + OutputHelper.Format(aUtilisation, aUnit), aPassed && !(aUtilisation > 1), aText, aRef, aAnnex)
        { }

        /// <summary>
        /// A value against a limit: "value relation limit".
        /// </summary>
        public CCheckRes(string aName, string aDispName, double aValue, string aRelation, double aLimit, CUnit aUnit, bool aPassed, string aText, string aRef, string aAnnex)
            : this(aName, aDispName, OutputHelper.Format(aValue, aUnit) + " " + aRelation + " " + OutputHelper.Format(aLimit, aUnit), aPassed, aText, aRef, aAnnex)
        { }

        public bool Passed { get; private set; }

        protected internal override string GetLongString(CLng.EDest aDest)
        {
            string label = string.IsNullOrEmpty(DispName) ? Name : DispName;
            string result = CLng.TranslateString(aDest, Passed ? "Passed" : "Failed");
            return string.Join("\t", new[] { label, fCondition, result, Descr, Ref }.Where(s => !string.IsNullOrEmpty(s)));
        }
    }
}
