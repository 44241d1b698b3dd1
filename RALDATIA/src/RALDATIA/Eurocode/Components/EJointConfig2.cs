/*
 * Joint configuration layouts: three base values with alias names, then further layouts numbered
 * implicitly after them. Aliases compare equal to the member they name.
 */
using System.Security.Permissions;

using RALDATIA.Library.Language;

using RALDATIA.Eurocode;

namespace RALDATIA.Eurocode.Components
{
    public enum EJointConfig2
    {
        BeCo,
        BeBe,
        Sp,
        // other spellings used by the joint classes
        BeC = BeCo,
        CoBe = BeCo,
        Simple = BeCo,
        Normal = BeCo,
        Downwards_Up = BeCo,
        eOneSidedBeam = BeCo,
        eTwoSidedBeamsOverPonedRoof = BeBe,
        // composite and column joint layouts
        Left,
        SingleSided,
        OneSided = SingleSided,
        DoubleSided,
        Moment,
        End,
        AllBolted,
        BoltedWithLaps,
        BF,
        EP,
        ColumnFlange,
        Uninterrupted,
        CJC_Standard,
        CJC_Pocket_Slab_embedded
    }
}
