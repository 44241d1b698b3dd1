/*
 * Renames project references across a data tree and remembers each change so it can be undone.
 * Modify walks every object depth first and checks each sub-property that is an IPrjRefProp. Where
 * such a reference points at the old name or below it, Modify rewrites it and stores the previous
 * value in a CSaveRef. Restore later finds each saved property by parent path and property name
 * and writes the old name back.
 */
using System;
using System.Collections.Generic;

namespace RALDATIA.Library.DataObj
{
  public class CRefSaver
  {
    /// <summary>
    /// Entries pile up across calls to Modify and are not removed here, so Restore reapplies every
    /// saved entry.
    /// </summary>
    public List <CSaveRef> fSaveRefs = new List<CSaveRef> ();
    // -------------------------------------------------------------------------
    public CRefSaver ()
    {
    }
    //-------------------------------  Modify  ---------------------------------
    public void Modify (CRootDataObj aRootDataObj, String aOldFullName, String aNewFullName)
    {
      if (aOldFullName == aNewFullName)
      {
        return;
      }
      Modify_SubTree (aRootDataObj, aOldFullName, aNewFullName);
    }
    //------------------------------  Modify_SubTree  --------------------------
    private void Modify_SubTree (CDataObj aDataObj, String aOldFullName, String aNewFullName)
    {
      for (int lPropIdx = 0; lPropIdx < aDataObj.nSubProp; lPropIdx++)
      {
        IPrjRefProp lProp = aDataObj.GetSubProp (lPropIdx) as IPrjRefProp;
        if (lProp != null)
        {
          // Matches the name itself or a name below it: renaming "A|B" matches "A|B|C" but
          // leaves "A|BC" alone.
          if (lProp.FullName == aOldFullName || lProp.FullName.StartsWith (aOldFullName + CDataObj.NameSplitKey))
          {
            fSaveRefs.Add (new CSaveRef (lProp));
            // Keeps the tail below the renamed part: renaming "A|B" to "A|X" turns "A|B|C" into
            // "A|X|C".
            lProp.FullName = aNewFullName + lProp.FullName.Substring (aOldFullName.Length);
          }
        }
      }
      for (int lObjIdx = 0; lObjIdx < aDataObj.nSubObj; lObjIdx++)
      {
        Modify_SubTree (aDataObj.SubObj (lObjIdx), aOldFullName, aNewFullName);
      }

    }
    //--------------------------------  Restore  -------------------------------
    public void Restore (CRootDataObj aRootDataObj)
    {
      // Writes entries back in the order they were saved, locating each one by path rather than by
      // object reference.
      for (int lIdx = 0; lIdx < fSaveRefs.Count; lIdx++)
      {
        (aRootDataObj.GetObj(fSaveRefs [lIdx].ParentFullName).GetSubProp (fSaveRefs [lIdx].Name) as IPrjRefProp).FullName = 
												fSaveRefs [lIdx].RefFullName;
      }
    }
  }
  //---------------------------------------------------------------------------
  public class CSaveRef
  {
    public String ParentFullName;
    public String Name;
    public String RefFullName;
    //-------------------------  Constructor  ---------------------------------
    public CSaveRef (IPrjRefProp aProp)
    {
      // Stores names, not object references, so Restore can resolve the property again by path.
      ParentFullName = aProp.Parent.GetFullName ();
      Name = aProp.Name;
      RefFullName = aProp.FullName;
    }
  }
}
