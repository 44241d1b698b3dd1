/*
 * Forms the top folder of a data tree and owns the services the tree shares. These are the log
 * messages, the type manager passed in, and its own update, data-check, command and pick managers,
 * each given this root. The constructor wires the events: a change to the log notifies observers,
 * each update starts by running data checks, and any data modification clears the log unless
 * fSuspendLogReset is set. External rename and change notices are applied inside a suspended
 * update. They mark the tree modified, queue full checks and notify the whole tree.
 */
using System;
using System.Collections.Generic;

using RALDATIA.Library.Messages;
using RALDATIA.Library.Observer;
using RALDATIA.Library.DataObj.Commands;

namespace RALDATIA.Library.DataObj
{
  public class CRootDataObj: CDataFolder
  {
    CMessages fLogMsgs;
    //------------------------
    protected Boolean fSuspendLogReset = false;
    //-------------------------
    CDataObjManager fDataObjManager;
    CUpdateManager   fUpdateManager;
    CDataCheckManager fDataCheckManager;
    CCommandManager fCommandManager;
    CPickManager fPickManager;
    //-----------------------------------------------------------------------------
    #region Constructors
    public CRootDataObj (string aCaption, EDataObjFlags aFlags, CDataObjManager aDataObjManager)
      : base (A.b.av (7075), aCaption, null, 0, aFlags)
    {
      fLogMsgs = new CMessages();
      fLogMsgs.MsgsChanged += f_LogMsgs_MsgsChanged;
      fDataObjManager = aDataObjManager;
      fUpdateManager = new CUpdateManager ();
      // The managers receive this root; the pick manager later reaches the command and update
      // managers through it.
      fDataCheckManager = new CDataCheckManager (this);
      fCommandManager = new CCommandManager (this);
      fPickManager = new CPickManager (this);
      // From here on, every update cycle first runs the data checks in UpdateManager_BeforeUpdate.
      fUpdateManager.BeforeUpdate += new EventHandler (UpdateManager_BeforeUpdate);
      fUpdateManager.AfterUpdate += new EventHandler(UpdateManager_AfterUpdate);
      fDataCheckManager.DataModified += DataCheckManager_DataModified;
    }
    //---------------------------  f_LogMsgs_MsgsChanged  -------------------------
    void f_LogMsgs_MsgsChanged (object aSender, CMessages.CMsgsChangedEventArgs aArgs)
    {
      // Any change to the log list notifies parents and referring objects.
      Observable.Notify (ENotifySpreadId.ParentAndReferring, true);
    }
		#endregion
    //------------------------------------------------------------------------------
    #region Properties
    public CMessages LogMessages
    {
      get
      {
        return fLogMsgs;
      }
    }
    public CDataObjManager DataObjManager
    {
      get
      {
        return fDataObjManager;
      }
    }
    public CUpdateManager UpdateManager
    {
      get
      {
        return fUpdateManager;
      }
    }
    public CDataCheckManager DataCheckManager
    {
      get
      {
        return fDataCheckManager;
      }
    }
    public CCommandManager CommandManager
    {
      get
      {
        return fCommandManager;
      }
    }
    public CPickManager PickManager
    {
      get
      {
        return fPickManager;
      }
    }
    #endregion
    //-----------------------------------------------------------------------------
    public event DReferenceChangedEventHandler ReferenceChanged;
    public event DDataChangedEventHandler DataChanged;
    //-----------------------------------------------------------------------------
    #region Functions
    //------------------------------------  ClearLogMsg  -------------------------
    public virtual void ClearLogMsg ()
    {
      fLogMsgs.ClearMsgs (true);
    }
    //------------------------------------  AddLogMsg  -------------------------
    public virtual void AddLogMsg (CMsg aMsg)
    {
      fLogMsgs.AddMsg (aMsg, true);
    }
    //------------------------------------  ReplaceLastLogMsg  -------------------------
    public virtual void ReplaceLastLogMsg (CMsg aMsg)
    {
      fLogMsgs.ReplaceLastMsg (aMsg, true);
    }
    //-------------------------------  OnReferenceChanged  -------------------------------
    public virtual void OnReferenceChanged (CReferenceChangedEventArgs e)
    {
      if (ReferenceChanged != null)
      {
        ReferenceChanged (this, e);
      }
    }
    //-------------------------------  OnDataChanged  ---------------------------
    public virtual void OnDataChanged (CDataChangedEventArgs e)
    {
      if (DataChanged != null)
      {
        DataChanged (this, e);
      }
    }
    //----------------------------  ExternalReferencChanged  -----------------------
    public virtual void ExternalReferencChanged (CReferenceChangedEventArgs e)
    {
      UpdateManager.SuspendUpdate ();
      // Gathers the external reference properties of this tree, which the loop then renames.
      List <IExtRefProp> lExtRefProps = CExtRefProp<CDataObj>.GetExtRefs (this, null);
      for (int lNameIdx = 0; lNameIdx < lExtRefProps.Count; lNameIdx++)
      {
        String lFullName = lExtRefProps [lNameIdx].FullName;
        // Same match as in CRefSaver: the old name itself or a name below it, not a sibling
        // that merely begins with it.
        if (lFullName == e.fOldFullName || lFullName.StartsWith (e.fOldFullName + CDataObj.NameSplitKey))
        {
          // Keeps the part below the old name. For example, "P|Q|R" with old name "P|Q" and new
          // name "P|Z" becomes "P|Z|R".
          lExtRefProps [lNameIdx].FullName = e.fNewFullName + lExtRefProps [lNameIdx].FullName.Substring (e.fOldFullName.Length);
        }
      }
      // Marks the data as modified from outside before the command history is dropped.
      CommandManager.SetModified_Exterenal ();
			CommandManager.ClearAll();                  // Exterrnal Del/New not restorable
      // Queues a check of the full tree and its external references rather than running it here.
      DataCheckManager.AddCheckRequest_FullTreeAndExt (this, false);
			Observable.Notify (ENotifySpreadId.FullTree, false);
      // Each method here that suspends updates resumes them at its end, so the two calls stay
      // paired.
      UpdateManager.ResumeUpdate (true);
    }
    //--------------------------  ExternalDataChanged  -----------------------
    public virtual void ExternalDataChanged (CDataChangedEventArgs e)
    {
      // Follows the same steps as ExternalReferencChanged but renames nothing and keeps the
      // command history.
      UpdateManager.SuspendUpdate ();
      CommandManager.SetModified_Exterenal ();
      DataCheckManager.AddCheckRequest_FullTreeAndExt (this, false);
      Observable.Notify (ENotifySpreadId.FullTree, false);
      UpdateManager.ResumeUpdate (true);
    }
    #endregion
    //------------------------------------------------------------------------------
    #region EventHandler
    //------------------------------  UpdateManager_BeforeUpdate------------------
    protected virtual void UpdateManager_BeforeUpdate (object sender, EventArgs e)
    {
      fDataCheckManager.Check (false);
    }
		//------------------------------  UpdateManager_AfterUpdate-------------------
		protected virtual void UpdateManager_AfterUpdate (object sender, EventArgs e)
		{
		}
    //--------------------------  DataCheckManager_DataModified--------------------
    protected virtual void DataCheckManager_DataModified (object sender, CDataCheckManager.CDataModifiedEventArgs e)
    {
      // Any data modification clears the log unless fSuspendLogReset is set. Observers are
      // notified here only when there were messages to remove.
      if (!fSuspendLogReset)
      {
        if (LogMessages.HasMsgs ())
        {
          LogMessages.ClearMsgs ();
          Observable.Notify (ENotifySpreadId.ParentAndReferring, false);
        }
      }
    }
    #endregion
    //---------------------------------------------------------------------
  }
}
