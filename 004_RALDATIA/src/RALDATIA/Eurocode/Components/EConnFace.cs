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
    /// Connection face option used by joint checks.
    /// </summary>
    public enum EConnFace
    {
        IH_F,
        IH_W
    }
}
