using System.Security.Permissions;

using RALDATIA.Library.Language;
using RALDATIA.Code;
using RALDATIA.Document;
using RALDATIA.Data;

using RALDATIA.Eurocode;
using RALDATIA.Math;

namespace RALDATIA.Eurocode.Components
{
    /// <summary>
    /// Joint layout option for steel joint checks.
    /// </summary>
    public enum EJointConfig2
    {
        BeCo,
        BeBe,
        Sp
    }
}
