/*
 * Two distinct connection-face values; every other member is an alias with the same underlying
 * value as IH_F or IH_W, so it compares equal to it.
 */
using System.Security.Permissions;

using RALDATIA.Library.Language;

using RALDATIA.Eurocode;

namespace RALDATIA.Eurocode.Components
{
    public enum EConnFace
    {
        IH_F,
        IH_W,
        // other spellings used by the joint classes
        Flange = IH_F,
        ColumnFlange = IH_F,
        eEF = IH_F,
        AB = IH_F,
        Web = IH_W,
        ColumnWeb = IH_W
    }
}
