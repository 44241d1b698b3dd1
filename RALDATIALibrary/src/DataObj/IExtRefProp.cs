/*
 * Extends a reference property with a root data object, exposed read-only as ExtRoot.
 */
using A = RALDATIA.Laguage.A;

using RALDATIA.Library.Language;
using RALDATIA.Library.Observer;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Units;

namespace RALDATIA.Library.DataObj
{  
    public interface IExtRefProp : IRefProp
    {
        CRootDataObj ExtRoot { get;  }
    }
}
