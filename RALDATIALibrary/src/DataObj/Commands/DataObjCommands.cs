using System;
using System.Collections.Generic;
using System.Linq;

using A = RALDATIA.Laguage.A;

using RALDATIA.Library.Language;

using RALDATIA.Library.Messages;

using RALDATIA.Library.DataObj;
using RALDATIA.Library.DataObj.Commands;


namespace RALDATIA.Library.DataObj.Commands
{
    /// <summary>
    /// Combinable bit flags; None must stay zero so a command built without flags has no bit set.
    /// </summary>
    [Flags]
    public enum ECommandFlags
    {
        None = 0,
        NotInUndoRedo = 1,
        NoStopOnUndoRedo = 2
    }

    /// <summary>
    /// Adds a subobject rebuilt from a stored XML string, so redo works even after the source
    /// object has gone.
    /// </summary>
    public class CAddSubFromDataObjCmd : CDataObjCommand
    {
        protected String fParentFullName;       // full name of object to whom new subobject is going to be added
        protected String fSourceObjXml;
        protected bool fIgnoreReadOnly;
        protected String fNewName; // new name of added subobject
        public String fNewSubFullName = "";     // full name of created new subobject 

        /// <summary>
        /// Init command for additing new object created as clone of another existing object
        /// </summary>
        /// <param name="aParent">object to whom new subobject is going to be added</param> 
        /// <param name="aSourceObj">object can but does not need to exists (final addition to tree can be rejected), 
        /// command will store xml copy of object </param>
        /// <param name="aIgnoreReadOnly">disable checking of readonly when adding</param>
        public CAddSubFromDataObjCmd(CDataObj aParent, CDataObj aSourceObj, bool aIgnoreReadOnly)
            : base(A.Str(InfoMsgs._undo_cAddSubFromDataObjCmd), aParent.RootDataObj)
        {
            // create command
            fParentFullName = aParent.GetFullName();
            // The source is serialized right away, so later edits to it do not change what this
            // command adds.
            fSourceObjXml = aSourceObj.WriteToString();
            fIgnoreReadOnly = aIgnoreReadOnly;
        }

        /// <summary>
        /// Init command for additing new object from string(xml)
        /// </summary>
        public CAddSubFromDataObjCmd(CDataObj aParent, string aSourceObjXml, bool aIgnoreReadOnly)
            : base(A.Str(InfoMsgs._undo_cAddSubFromDataObjCmd), aParent.RootDataObj)
        {
            // create command
            fParentFullName = aParent.GetFullName();
            fSourceObjXml = aSourceObjXml;
            fIgnoreReadOnly = aIgnoreReadOnly;
        }

        /// <summary>
        /// Newly created and added data object
        /// </summary>
        public CDataObj NewSubObj
        {
            // Looked up by full name on each call, so it is null until the first successful
            // execute.
            get { return fRootDataObj.GetObj(fNewSubFullName); }
        }

        /// <summary>
        /// Create subobject and add it.
        /// </summary>
        /// <returns></returns>
        protected override bool DoReExecute()
        {
            // add subobject
            CDataObj newObj = fRootDataObj.GetObj(fParentFullName).ReadSubFromString(fSourceObjXml, true, true); // update node guids to support XML import of same object at same parent
            if (newObj != null)
            {
                if (fIgnoreReadOnly)
                {
                    // Read-only is cleared on the new object and its subtree when the command was
                    // built to ignore it.
                    newObj.SetReadOnly(false, true);
                }
                // Undo finds the added object by this name, so it must be stored on every
                // successful execute.
                fNewSubFullName = newObj.GetFullName(); // store full name of new subobject
            }
            return newObj != null;
        }

        /// <summary>
        /// Destroy subobject
        /// </summary>
        /// <returns></returns>
        protected override bool DoUnExecute()
        {
            // remove subobject
            return fRootDataObj.GetObj(fParentFullName).RemoveSubObj(NewSubObj, null);
        }
    } // class CAddSubFromDataObjCmd : CDataObjCommand

    /// <summary>
    /// Command for removing  subobject of -top level node (DataObj) see DataObj.fParent property.
    /// Removed object is stored in string instance variable xml (produced by DataObj.WriteXml method).
    /// This command stop all others commands at time of DoExecute or DoUnExecute.
    /// </summary>
    public class CDeleteSubCmd : CDataObjCommand
    {
        /// <summary>
        /// Objects are tracked by full name, not by reference, because undo and redo rebuild
        /// objects from XML.
        /// </summary>
        protected String fParentFullName; // full name of object that holds removed subobject as a subobject
        protected String fDelSubFullName;
        protected string fDelSubXml = ""; // xml copy of deleted tree that is used for restoring it    

        CRefSaver fr;

        #region Create, Destroy
        /// <summary>
        /// Init command for deleting any subobject except toplevel node.
        /// </summary>
        /// <param name="aDelSub">Is going to be deleted</param>  
        public CDeleteSubCmd(CDataObj aDelSub)
            : base(A.Str(InfoMsgs._undo_cDeleteSubCmd), aDelSub.RootDataObj)
        {
            // create command
            fParentFullName = aDelSub.Parent.GetFullName();
            fDelSubFullName = aDelSub.GetFullName();
        }
        #endregion Create, Destroy

        #region public access functions

        public String DelSubXml
        {
            get { return fDelSubXml; }
        }
        #endregion public access functions

        /// <summary>
        /// Produces a string that store xml of deleted subtree 
        /// and performs deleting of subtree and restoring
        /// of romoved objects, that were refernced by another objects
        /// before deleting.
        /// </summary>
        /// <returns></returns>
        protected override bool DoReExecute()
        {
            CDataObj parent = fRootDataObj.GetObj(fParentFullName);
            CDataObj del = fRootDataObj.GetObj(fDelSubFullName);
            // A missing parent counts as success and leaves the stored XML unchanged, so undo then
            // has nothing to restore.
            if(parent == null)
            {
                return true;
            }
            
            // The subtree is serialized before removal because undo rebuilds it from this string.
            fDelSubXml = del.WriteToString();
            // CRefSaver object have to be created before calling of DataObj.RemoveSubObj
            fr = new CRefSaver();
            return parent.RemoveSubObj(del, fr);
        }

        /// <summary>
        /// restores deleted subtree
        /// </summary>
        /// <returns></returns>
        protected override bool DoUnExecute()
        {
            // An empty string means nothing was deleted, so undo reports success without doing
            // anything.
            if (fDelSubXml != "")
            {
                if (fRootDataObj.GetObj(fParentFullName).ReadSubFromString(fDelSubXml, true, true) != null)
                {

                    // restore references of deleted objects
                    // CRefSaver object have to be reused after calling of CDataObj.ReadFromStr
                    fr.Restore(fRootDataObj);
                    return true;
                }
                else
                    return false;
            }
            else
                return true;
        }

    } // class CDeleteSubCmd : CDataObjCommand

    /// <summary>
    /// Selection change that runs with NoStopOnUndoRedo set.
    /// </summary>
    public class CSetSelectCmd : CDataObjCommand
    {
        protected String fSelObjFullName;

        protected bool fNewSelect;
        protected bool fSaveSelection;

        public CSetSelectCmd(CDataObj aSelObj, bool aNewSelect)
            : base(A.Str(InfoMsgs._undo_cSetSelectCmd), aSelObj.RootDataObj, ECommandFlags.NoStopOnUndoRedo)
        {
            // create command
            fSelObjFullName = aSelObj.GetFullName();
            fNewSelect = aNewSelect;
        }

        protected override bool DoReExecute()
        {
            CDataObj tVar = fRootDataObj.GetObj(fSelObjFullName);
            // The previous selection is captured on every execute, so undo restores the state just
            // before the last redo.
            fSaveSelection = tVar.Selected;
            tVar.SetSelect(fNewSelect);
            return true;
        }
        protected override bool DoUnExecute()
        {
            fRootDataObj.GetObj(fSelObjFullName).SetSelect(fSaveSelection);
            return true;
        }

    }

    /// <summary>
    /// Renames an object and stores the old name; a rename rejected by SetName returns false.
    /// </summary>
    public class CChangeNameCmd : CDataObjCommand
    {
        protected String fDataObjFullName;
        protected String fNewName;
        protected String fOldName = "";
        protected List<string> fRejectMsg = new List<string>();

        public CChangeNameCmd(CDataObj aDataObj, String aNewName)
            : base(A.Str(InfoMsgs._undo_cChangeNameCmd), aDataObj.RootDataObj)
        {
            // create command
            fDataObjFullName = aDataObj.GetFullName();
            fNewName = aNewName;
        }

        public List<string> RejectMsg
        {
            get { return fRejectMsg; }
        }

        protected override bool DoReExecute()
        {
            CDataObj tDObj = fRootDataObj.GetObj(fDataObjFullName);
            fOldName = tDObj.Name;

            fRejectMsg.Clear();
            tDObj.SetName(fNewName, fRejectMsg);

            // The full name changes with the rename, so it is refreshed for the next undo or redo
            // lookup.
            fDataObjFullName = tDObj.GetFullName();

            return fRejectMsg.Count == 0;
        }

        protected override bool DoUnExecute()
        {
            CDataObj tDObj = fRootDataObj.GetObj(fDataObjFullName);

            fRejectMsg.Clear();

            tDObj.SetName(fOldName, fRejectMsg);

            // Refreshed again after the rename back, so redo finds the object under its old name.
            fDataObjFullName = tDObj.GetFullName();

            return  fRejectMsg.Count == 0;
        }
    }

    public partial class CSetDataCmd : CDataObjCommand
    {
        protected String fDataObjFullName;
        protected CDataProp fDataProp;
        protected List<String> fRejectMsg;

        public CSetDataCmd(CDataProp aDataProp, object aValue)
            : this(aDataProp, aValue, true)
        {
        }

        public List<string> RejectMsg
        {
            get { return fRejectMsg; }
        }

        /// <summary>
        /// Success means SetData added no reject messages.
        /// </summary>
        protected override bool DoReExecute()
        {
            CDataObj tDObj = fRootDataObj.GetObj(fDataObjFullName);
            this.RejectMsg.Clear();
            tDObj.SetData(fDataProp, this.RejectMsg);
            return this.RejectMsg.Count == 0;
        }
        protected override bool DoUnExecute()
        {
            CDataObj tDObj = fRootDataObj.GetObj(fDataObjFullName);
            this.RejectMsg.Clear();
            tDObj.SetData(fDataProp, this.RejectMsg);
            return this.RejectMsg.Count == 0;
        }

    } // class CSetDataCmd : CDataObjCommand


    /// <summary>
    /// Clones an existing object under a destination parent; undo removes the clone by the full
    /// name stored at execute.
    /// </summary>
    public class CCloneToCmd : CDataObjCommand
    {
        protected String fDestinationParentFullName; // full name of object to whom new subobject is going to be added
        protected String fSourceDataObjFullName;
        string fNewCloneFullName = "";     // full name of created new subobject 

        /// <summary>
        /// Init command for additing new object created as clone of another existing object
        /// </summary>
        /// <param name="aDestinationParent">object to whom new subobject is going to be added</param>
        /// <param name="aSourceDataObj">object that is going to be cloned</param>
        public CCloneToCmd(CDataObj aDestinationParent, CDataObj aSourceDataObj)
            : base(A.Str(InfoMsgs._undo_cCloneToCmd), aDestinationParent.RootDataObj)
        {
            // create command
            fDestinationParentFullName = aDestinationParent.GetFullName();
            fSourceDataObjFullName = aSourceDataObj.GetFullName();
        }


        /// <summary>
        /// Create subobject and add it.
        /// </summary>
        /// <returns></returns>
        protected override bool DoReExecute()
        {
            // add subobject
            CDataObj vDestinationParent = fRootDataObj.GetObj(fDestinationParentFullName);
            CDataObj vSourceDataObj = fRootDataObj.GetObj(fSourceDataObjFullName);
            CDataObj vNewSubObj = vDestinationParent.AddSubObj(vSourceDataObj);
            // Stored so undo removes the clone and not the source object.
            fNewCloneFullName = vNewSubObj.GetFullName();
            return true;
        }

        /// <summary>
        /// Destroy added objects
        /// </summary>
        /// <returns></returns>
        protected override bool DoUnExecute()
        {
            // remove subobject
            CDataObj vDestinationParent = fRootDataObj.GetObj(fDestinationParentFullName);
            CDataObj vSourceDataObj = fRootDataObj.GetObj(fNewCloneFullName);
            bool  b = vDestinationParent.RemoveSubObj(vSourceDataObj , null);
            return true;
        }
    } // class CCloneToCmd : CDataObjCommand


}
