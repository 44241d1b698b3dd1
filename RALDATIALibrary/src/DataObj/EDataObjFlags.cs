/*
 * Declares bit flags for data objects and the delegate signatures for data and reference change
 * events.
 */
using System;

using A = RALDATIA.Laguage.A;

using RALDATIA.Library.Language;

using RALDATIA.Library.Observer;
using RALDATIA.Library.Messages;

using RALDATIA.Library.Units;

using RALDATIA.Library.DataObj;

namespace RALDATIA.Library.DataObj
{
    [Flags]
    public enum EDataObjFlags
    {
        None = 0,
        /// <summary>
        /// Each member is its own bit, so ReadOnly | Invisible combines to 1 + 8 = 9.
        /// </summary>
        ReadOnly = 1 << 0,
        FixObject = 1 << 1,
        SelectParent = 1 << 2,
        Invisible = 1 << 3,
        InitExpanded = 1 << 4,
        IsSettings = 1 << 5,
    }

    public delegate void DDataChangedEventHandler(Object sender,  CDataChangedEventArgs e);
    public delegate void DReferenceChangedEventHandler(Object sender, CReferenceChangedEventArgs e);
}
