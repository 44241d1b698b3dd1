using System;
using System.Collections.Generic;
using RALDATIA.Library.Messages;

namespace RALDATIA.Library.DataObj.Commands
{
    /// <summary>
    /// Sets a property value; the command holds a copy of the property with the other value, and
    /// redo and undo both swap it with the object's property.
    /// </summary>
    public partial class CSetDataCmd
    {
        public CSetDataCmd(CDataProp aDataProp, object aValue, bool aInUndoRedo)
            : base(A.Str(InfoMsgs._undo_cSetDataCmd), aDataProp.Parent.RootDataObj,
                   aInUndoRedo ? ECommandFlags.None : ECommandFlags.NotInUndoRedo)
        {
            fDataObjFullName = aDataProp.Parent.GetFullName();
            fDataProp = aDataProp.Clone();
            fDataProp.fValueAsObject = aValue;
            fRejectMsg = new List<string>();
        }
    }
}
