using System.Security.Permissions;

using RALDATIA.Library.Language;
using RALDATIA.Document;
using RALDATIA.Code;
using RALDATIA.Data;

using RALDATIA.Eurocode;
using RALDATIA.Eurocode.EN1993;
using RALDATIA.Eurocode.Bolts;

using RALDATIA.Math;

using JointChecks = App.JointChecks;

namespace RALDATIA.Eurocode.JointCalc
{
    /// <summary>
    /// The LanguageClass attribute ties these values to the "BoltPatternForm" language entries.
    /// </summary>
    [LanguageClass("BoltPatternForm")]
    public enum EBoltPatternForm
    {
        FourSided,
        TwoSided
    }
}
