using System;
using System.Collections.Generic;

namespace RALDATIA.Library.DataObj
{
	// ########################################################################
	#region CDataObjSortedList
  public class CDataObjSortedList : SortedList <CDataObj, Object>
	{
	}
	#endregion
	// ########################################################################


	// ########################################################################
	#region CDataObjManager
	/// <summary>
	/// Manages the type information for CDataObjs and provides functions to create instances of CDataObjs by type name aways.
	/// This way there does not need to be an static enumeration over all possible types
	/// </summary>
	public class CDataObjManager
	{
		/// <summary>
		/// Maps each registered type to the name it was registered under; kept in step with fTypes
		/// so both directions resolve to the same pair.
		/// </summary>
		private Dictionary<System.Type, String> fTypeNames = new Dictionary<System.Type, String>();
		/// <summary>
		/// Display names; a type without an entry falls back to its class name in
		/// GetTransTypeNameFromType.
		/// </summary>
		private Dictionary<System.Type, String> fTransTypeNames = new Dictionary<System.Type, String>();
		/// <summary>
		/// Name-to-type lookup used when objects are created or checked by type name; one name
		/// holds exactly one type.
		/// </summary>
		private Dictionary<String, System.Type> fTypes = new Dictionary<String, System.Type>();
    /// <summary>
    /// Allowed child types per parent type; a parent may list the same child type twice because
    /// AddChildTypes never checks for duplicates.
    /// </summary>
    private CAllowedChildTypes fAllowedChildTypes = new CAllowedChildTypes();
    //-----------------------------  Constructor  ------------------------------
    /// <summary>
    /// Initializes a new instance of the <see cref="CDataObjManager"/> class.
    /// </summary>
		public CDataObjManager ()
	  {
	  }
    //----------------------------  GetTransTypeNameFromType  ------------------
    /// <summary>
    /// Gets the name of the trans type from a type.
    /// </summary>
    /// <param name="aType">Name of the type.</param>
    /// <returns></returns>
		public String GetTransTypeNameFromType (System.Type aType)
    {
      if (fTransTypeNames.ContainsKey (aType))
      {
        return fTransTypeNames [aType];
      }
      // Unregistered types still get a readable caption from the CLR class name, unlike
      // GetTypeNameFromType which returns null.
      return aType.Name;
    }
    //-----------------------------  GetTypeNameFromType  ----------------------
    /// <summary>
    /// Gets the name of the type from a type.
    /// </summary>
    /// <param name="aType">Name of the type.</param>
    /// <returns></returns>
		public String GetTypeNameFromType (System.Type aType)
    {
      if (fTypeNames.ContainsKey (aType))
      {
        return fTypeNames [aType];
      }
      // Null means the type was never registered; callers that build name lists can receive null
      // entries from this.
      return null;
    }
    //-----------------------------  GetTypeFromTypeName  ----------------------
    /// <summary>
    /// Gets the type from the type.
    /// </summary>
    /// <param name="aTypeName">Name of the type.</param>
    /// <returns></returns>
		public System.Type GetTypeFromTypeName (String aTypeName)
    {
      if (fTypes.ContainsKey (aTypeName))
      {
        return fTypes [aTypeName];
      }
      return null;
    }
    //------------------------------  RegisterType  ----------------------------
    /// <summary>
    /// Registers a tyupe
    /// </summary>
    /// <param name="aTypeName">Name of the type.</param>
    /// <param name="aType">Type of the type.</param>
    public void RegisterType (String aTypeName, System.Type aType)
    {
      RegisterType (aTypeName, aTypeName, aType, new System.Type [] {});
    }
    //-------------------------------  RegisterType  ---------------------------
    /// <summary>
    /// Registers a type
    /// </summary>
    /// <param name="aTypeName">Name of the type.</param>
    /// <param name="aType">Type of the type.</param>
    /// <param name="aTransTypeName">Translatet name of the type.</param>
		public void RegisterType (String aTypeName, String aTransTypeName, System.Type aType)
    {
      RegisterType (aTypeName, aTransTypeName, aType, new System.Type [] {});
    }
    //-------------------------------  RegisterType  ---------------------------
    /// <summary>
    /// Registers a type
    /// </summary>
    /// <param name="aTypeName">Name of the type.</param>
    /// <param name="aType">Type of the type.</param>
    /// <param name="aDynamicChildTypes">The dynamic child types.</param>
		public void RegisterType (String aTypeName, System.Type aType, System.Type [] aDynamicChildTypes)
    {
      RegisterType (aTypeName, aTypeName, aType, aDynamicChildTypes);
    }
    //-------------------------------  RegisterType  ---------------------------
    /// <summary>
    /// Registers a type
    /// </summary>
    /// <param name="aTypeName">Name of the type.</param>
    /// <param name="aType">Type of the type.</param>
    /// <param name="aTransTypeName">Translatet name of the type.</param>
    /// <param name="aDynamicChildTypes">The dynamic child types.</param>
    public void RegisterType (string aTypeName, string aTransTypeName, System.Type aType, System.Type[] aDynamicChildTypes)
    {
			// Re-registering a name replaces the old type; its name entries are dropped first so
			// the Add calls below do not throw on a duplicate key.
			if (fTypes.ContainsKey (aTypeName))
			{
				Boolean lOK = fTypeNames.Remove (fTypes [aTypeName]);
				fTransTypeNames.Remove (fTypes [aTypeName]);
				fTypes.Remove (aTypeName);
			}
			// Add throws if the same Type is already registered under a different name, because
			// fTypeNames is keyed by Type.
			fTypes.Add (aTypeName, aType);
			fTypeNames.Add (aType, aTypeName);
			fTransTypeNames.Add (aType, aTransTypeName);
      // Registration replaces, not extends, the allowed child list of this type.
      SetChildTypes (aType, aDynamicChildTypes);
    }
    //--------------------------------  ChangeType  ----------------------------
    /// <summary>
    /// Changes the type of a class, e.g. when the name of a class has been changed.
    /// </summary>
    /// <param name="aTypeName">Name of the type.</param>
    /// <param name="aType">Type of the type.</param>
    public void ChangeType (String aTypeName, System.Type aType)
    {
      ChangeType (aTypeName, aType, new System.Type [] {});
    }
    //--------------------------------  ChangeType  ----------------------------
    /// <summary>
    /// Changes the type.
    /// </summary>
    /// <param name="aTypeName">Name of the type.</param>
    /// <param name="aType">Type of the type.</param>
    /// <param name="aDynamicChildTypes">The dynamic child types.</param>
    public void ChangeType (String aTypeName, System.Type aType, System.Type [] aDynamicChildTypes)
    {
      // Throws KeyNotFoundException if the name was never registered, and again if the old type
      // has no child list.
      System.Type lOldType = fTypes [aTypeName];
      List <System.Type> lChildTypes = fAllowedChildTypes [lOldType];
      // The child list moves from the old type to the new one so existing child rules survive the
      // change.
      Boolean lOK = fAllowedChildTypes.Remove (lOldType);
			fTypes.Remove (aTypeName);
			// The display name of the old type is not moved, so the new type shows its class name
			// until it is registered again.
			fTypeNames.Remove (lOldType);
			fTypes.Add (aTypeName, aType);
			fTypeNames.Add (aType, aTypeName);
      fAllowedChildTypes.Add (aType, lChildTypes);
      // Dynamic child types are appended to the carried-over list rather than replacing it.
      AddChildTypes (aType, aDynamicChildTypes);
    }

    //----------------------------  SetChildTypes  -----------------------------
    /// <summary>
    /// Sets the allowed child types.
    /// </summary>
    /// <param name="aParentType">Type of the parent.</param>
    /// <param name="aChildTypes">The child types list</param>
    public void SetChildTypes (System.Type aParentType, System.Type [] aChildTypes)
    {
      if (fAllowedChildTypes.ContainsKey (aParentType))
      {
        // The existing list is cleared in place, so any list obtained earlier from this registry
        // sees the change; GetChildTypes returns copies.
        fAllowedChildTypes [aParentType].Clear ();
      }
      AddChildTypes (aParentType, aChildTypes);
    }
    //----------------------------  AddChildTypes  -----------------------------
    /// <summary>
    /// Add new allowed child types.
    /// </summary>
    /// <param name="aParentType">Type of the parent.</param>
    /// <param name="aChildTypes">The child types list</param>
    public void AddChildTypes (System.Type aParentType, System.Type [] aChildTypes)
    {
      if (!fAllowedChildTypes.ContainsKey (aParentType))
      {
        fAllowedChildTypes.Add (aParentType, new List <System.Type> ());
      }
      // Throws on a null array; callers pass an empty array when there are no children.
      for (int i = 0; i < aChildTypes.Length; i++)
      {
        fAllowedChildTypes [aParentType].Add (aChildTypes [i]);
      }
    }
    //---------------------------  GetChildTypes  ------------------------------
    /// <summary>
    /// Gets the allowed child types.
    /// </summary>
    /// <param name="aParentType">Type of the parent.</param>
    /// <returns></returns>
    public List <System.Type> GetChildTypes (System.Type aParentType)
    {
      // Returns a copy so callers can modify the result without changing the registry; an unknown
      // parent yields an empty list.
      List <System.Type> lChildTypes = new List <Type>();
      if (fAllowedChildTypes.ContainsKey (aParentType))
      {
        lChildTypes.AddRange (fAllowedChildTypes[aParentType]);
      }
      return lChildTypes;
    }
    //---------------------------  GetChildTypeNames  --------------------------
    /// <summary>
    /// Gets the child type names.
    /// </summary>
    /// <param name="aParentType">Type of the parent.</param>
    /// <returns></returns>
		public List <String> GetChildTypeNames (System.Type aParentType)
    {
      List <String> lChildTypeNames = new List <String>();
      if (fAllowedChildTypes.ContainsKey (aParentType))
      {
				for (int lIdx = 0; lIdx < fAllowedChildTypes[aParentType].Count; lIdx++)
        {
          // Yields null for a child type that was registered as a child but never registered by
          // name.
          lChildTypeNames.Add (GetTypeNameFromType (fAllowedChildTypes [aParentType][lIdx]));
        }
      }
      return lChildTypeNames;
    }
    //---------------------------  GetChildTransTypeNames  ---------------------
    /// <summary>
    /// Gets the child type names.
    /// </summary>
    /// <param name="aParentType">Type of the parent.</param>
    /// <returns></returns>
		public List <String> GetChildTransTypeNames (System.Type aParentType)
    {
      List <String> lChildTransTypeNames = new List <String>();
      if (fAllowedChildTypes.ContainsKey (aParentType))
      {
				for (int lIdx = 0; lIdx < fAllowedChildTypes[aParentType].Count; lIdx++)
        {
          lChildTransTypeNames.Add (GetTransTypeNameFromType (fAllowedChildTypes [aParentType][lIdx]));
        }
      }
      return lChildTransTypeNames;
    }
    //------------------------  IsAllowedChildType  ----------------------------
    /// <summary>
    /// Determines whether child type is in the list of allowed child types om the parent
    /// </summary>
    /// <param name="aParent">The parent obj.</param>
    /// <param name="aChildType">The child type.</param>
    /// <returns>
    /// 	<c>true</c> if [is allowed child type] [the specified aParent]; otherwise, <c>false</c>.
    /// </returns>
    public Boolean IsAllowedChildType (CDataObj aParent, System.Type aChildType)
    {
      // Matches the exact runtime type only; a subclass of an allowed child type is not accepted
      // unless listed itself.
      return GetChildTypes (aParent.GetType ()).Contains (aChildType);
    }
    //------------------------  IsAllowedChildTypeName  ------------------------
    /// <summary>
    /// Determines whether [is allowed child type name] [the specified a parent].
    /// </summary>
    /// <param name="aParent">a parent.</param>
    /// <param name="aChildTypeName">Name of a child type.</param>
    /// <returns>
    /// 	<c>true</c> if [is allowed child type name] [the specified a parent]; otherwise, <c>false</c>.
    /// </returns>
    public Boolean IsAllowedChildTypeName (CDataObj aParent, string aChildTypeName)
    {
      // An unknown name gives a null type, which is never in the list, so the result is false.
      return IsAllowedChildType (aParent, GetTypeFromTypeName (aChildTypeName));
    }
    //------------------------  IsAllowedChild  --------------------------------
    /// <summary>
    /// Determines whether is is an allowed child to the parent
    /// </summary>
    /// <param name="aParent">a parent.</param>
    /// <param name="aChild">The child.</param>
    /// <returns>
    /// 	<c>true</c> if the specified a parent is allowed child; otherwise, <c>false</c>.
    /// </returns>
    public Boolean IsAllowedChild (CDataObj aParent, CDataObj aChild)
    {
      return IsAllowedChildType (aParent, aChild.GetType ());
    }
    //--------------------------------------------------------------------------
    class CAllowedChildTypes : Dictionary < System.Type, List <System.Type> >
    {
    }
    //--------------------------------------------------------------------------
  }
	#endregion
	// ########################################################################
}
