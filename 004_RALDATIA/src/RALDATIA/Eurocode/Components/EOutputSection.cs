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
    /// Report section to output; All is one of the values and sits alongside the others.
    /// </summary>
    public enum EOutputSection
    {
        All,
        Data,
        Loading,
        Results
    }
}
