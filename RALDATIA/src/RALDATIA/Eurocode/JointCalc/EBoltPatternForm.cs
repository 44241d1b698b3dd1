/*
 * Two bolt pattern forms; FourSided is the zero value and the default.
 */
using System.Security.Permissions;

using RALDATIA.Library.Language;

using RALDATIA.Eurocode;

using JointChecks = App.JointChecks;

namespace RALDATIA.Eurocode.JointCalc
{
    [LanguageClass("BoltPatternForm")]
    public enum EBoltPatternForm
    {
        FourSided,
        TwoSided
    }
}
