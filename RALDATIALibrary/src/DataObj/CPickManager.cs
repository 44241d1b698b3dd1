/*
 * Runs a picking session on a root data object. SetPickmode turns the session on with a filter, a
 * control and a current pick, and opens a command group. TryPickObj tests candidates against the
 * filter and records a new pick. ResetPickmode ends the session and closes the group. The two mode
 * calls belong in pairs, because only ResetPickmode closes the group that SetPickmode opens.
 */
using System;
using RALDATIA.Library.Controls;

namespace RALDATIA.Library.DataObj
{
	public class CPickManager
	{
		CRootDataObj fRootDataObj;
		Boolean fPickMode = false;
		CDataFilter fPickFilter = null;
		IPickCtrl fPickCtrl = null;
		CDataObj fPickedObj = null;
		//-------------------------------  Constructor  ----------------------------
		public CPickManager (CRootDataObj aRootDataObj)
		{
			fRootDataObj = aRootDataObj;
		}
		//----------------------------  PickMode  -------------------------------
		public Boolean PickMode
		{
			get
			{
				return fPickMode;
			}
		}
		//---------------------------  PickFilter  ------------------------------
		public CDataFilter PickFilter
		{
			get
			{
				return fPickFilter;
			}
		}
    //----------------------------  PickCtrl  ------------------------------
    public IPickCtrl PickCtrl
		{
			get
			{
				return fPickCtrl;
			}
		}
    //-------------------------------  PickedObj  ---------------------------
    public CDataObj PickedObj
		{
			get
			{
				return fPickedObj;
			}
		}
    //----------------------------  SetPickMode  ---------------------------
    public void SetPickmode (CDataFilter aPickFilter, IPickCtrl  aPickCtrl, CDataObj aPickedObj)
		{
			fPickMode = true;

			fPickFilter = aPickFilter;
      fPickCtrl = aPickCtrl;
      fPickedObj = aPickedObj;
			// aPickCtrl must not be null, since SetPicking is called on it directly.
			fPickCtrl.SetPicking (true);
			fRootDataObj.CommandManager.StartGroupCmd (A.b.av (7052), false); //  Pick Obj
		}
    //-----------------------------  ResetPickMode  -----------------------------
    public void ResetPickmode ()
		{
			// Does nothing outside pick mode, so EndGroupCmd is never reached without the matching
			// StartGroupCmd from SetPickmode.
			if (!fPickMode)
			{
				return;
			}

			fPickCtrl.SetPicking (false);

			fPickMode = false;
			fPickFilter = null;
			fPickCtrl = null;
      fPickedObj = null;
			fRootDataObj.CommandManager.EndGroupCmd ();
		}
    //-----------------------------  TryPickObj  -----------------------------
    public Boolean TryPickObj (CDataObj aDataObj)
		{
			// Needs pick mode, since fPickFilter is null outside it. A rejected candidate is
			// treated as null and never replaces the current pick, but the filter result is still
			// returned.
			Boolean lPicked = fPickFilter.Check (aDataObj);
			if (!lPicked)
			{
				aDataObj = null;
			}
			// Only an accepted object that differs from the current pick changes anything. Picking
			// the current object again returns true and does nothing else.
			if (fPickedObj != aDataObj && aDataObj != null)
			{
				CDataObj lOldObj = fPickedObj;
				fPickedObj = aDataObj;
				// Suspending updates lets the control callback and both notifications run before
				// one resume. Both the old and the new picked objects notify their parents.
				fRootDataObj.UpdateManager.SuspendUpdate ();
				if (fPickCtrl != null)
				{
					fPickCtrl.PickChanged (aDataObj);
				}
				if (lOldObj != null)
				{
					lOldObj.Observable.Notify (Observer.ENotifySpreadId.Parent, false);
				}
				if (fPickedObj != null)
				{
					fPickedObj.Observable.Notify (Observer.ENotifySpreadId.Parent, false);
				}
				fRootDataObj.UpdateManager.ResumeUpdate (true);
			}
			return lPicked;
    }
    //-------------------------------------------------------------------------
  }
}
