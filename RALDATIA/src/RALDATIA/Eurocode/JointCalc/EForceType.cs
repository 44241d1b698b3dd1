/*
 * Three force types; Hog is the zero value and the default.
 */
using System.Security.Permissions;

using RALDATIA.Library.Language;

using RALDATIA.Eurocode;


using JointChecks = App.JointChecks;


namespace RALDATIA.Eurocode.JointCalc
{
    public enum EForceType
    {
        Hog,
        Sag,
        Eff
    }
}
