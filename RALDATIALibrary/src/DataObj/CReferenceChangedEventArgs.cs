/*
 * Defines two event argument types for the root data object. One carries the old and new full
 * names of a renamed reference target; the other carries the data object whose data changed. Both
 * use public fields set once in the constructor.
 */
using System;

namespace RALDATIA.Library.DataObj
{
  //##############################################################################
  #region CReferenceChangedEventArgs
  public class CReferenceChangedEventArgs: EventArgs
  {
    /// <summary>
    /// CRootDataObj matches external references against this name and replaces that prefix with
    /// fNewFullName.
    /// </summary>
    public String fOldFullName;
    public String fNewFullName;
    //-------------------------  Constructor  ---------------------------------
    public CReferenceChangedEventArgs (String aOldFullName, String aNewFullName)
    {
      fOldFullName =  aOldFullName;
      fNewFullName = aNewFullName;
    }
    //-------------------------------------------------------------------------
  }
  #endregion
  //##############################################################################
  //##############################################################################
  #region CDataChangedEventArgs
  public class CDataChangedEventArgs: EventArgs
  {
    public CDataObj fChangedObj;
    //-------------------------  Constructor  ---------------------------------
    public CDataChangedEventArgs (CDataObj aChangedObj)
    {
      fChangedObj = aChangedObj;
    }
    //-------------------------------------------------------------------------
  }
  #endregion
  //##############################################################################
}
