/*
 * Keeps a tree of named data objects, where each node holds a name-keyed sorted map of child
 * objects, an ordered list of props, a set of flag bits, and links to its parent and to the shared
 * root. A node's constructor registers it in its parent's map, so children are normally created
 * through AddSubObj. AddSubObj builds the instance by reflection, makes its name unique among
 * siblings, queues a data check with the root's check manager and notifies observers. WriteToXml
 * writes the tree as XML, optionally encrypted, and ReadFromXml reads it back, reusing, replacing
 * or adding children by name and type as the root's type manager allows. Full names join the path
 * with '|'; renames and removals pass the old and new full names to the root's reference handling.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

using RALDATIA.Library.Messages;
using RALDATIA.Library.Observer;
using RALDATIA.Library.Helper;
using RALDATIA.Library.BaseApplication;

using RALDATIA.Library.Language;

namespace RALDATIA.Library.DataObj
{

    /// <summary>
    /// CDataObj - the base class for all data objects.
    /// 
    /// It contains a name, an optional caption, props and subobjects.
    /// </summary>
    public abstract class CDataObj : IComparable<CDataObj>, IMsgProvider, IObservable
    {

        /// <summary>
        /// Key of this object in its parent's fSubObj map; it must only change through SetName,
        /// which removes and re-adds the map entry so the key stays equal to the name.
        /// </summary>
        private string fName;

        /// <summary>
        /// Separator between path parts in full names: GetFullName joins with it and FindSubObj
        /// splits on it, e.g. root "R", folder "F", item "I" gives "R|F|I".
        /// </summary>
        public static char NameSplitKey = '|';
        /// <summary>
        /// Null or empty means Caption falls back to Name; a non-empty caption also makes
        /// NameReadOnly true.
        /// </summary>
        private string fCaption;

        /// <summary>
        /// Null only for the root object, or for a child after RemoveSubObj has detached it.
        /// </summary>
        private CDataObj fParent;

        /// <summary>
        /// Primary sort key in CompareTo; 0 counts as "no index" on read and is not written to XML.
        /// </summary>
        private int fIndex;

        private bool fReadOnly;

        private bool fFixObject;

        private bool fSelectParent;

        private bool fInvisible;

        private bool fInitExpanded;

        private bool fIsSettings;

        /// <summary>
        /// Setting this to false makes ReadOnly report true. It is set to false when a child pushes
        /// the count past MaxEnabledChilds, or when ReadFromXml keeps a child of a type its parent
        /// does not allow.
        /// </summary>
        public bool Enabled = true;

        /// <summary>
        /// When set, WriteToXml writes the children as one "Data" element of type-named text
        /// entries from GetDataStr instead of full child elements; ReadFromXml turns such entries
        /// back into children through SetDataStr.
        /// </summary>
        protected bool WriteAsInlineData;

        /// <summary>
        /// Copied from the parent in the constructor, so every node of a tree reaches the same
        /// managers; RemoveSubObj does not clear it.
        /// </summary>
        private CRootDataObj fRootDataObj;

        public CRootDataObj RootDataObj
        {
            get { return fRootDataObj; }
        }

        /// <summary>
        /// Checked after each AddSubObj: once the child count exceeds this value, the newly added
        /// child is disabled. Example: with a value of 3, the fourth child is added disabled.
        /// </summary>
        public int MaxEnabledChilds = int.MaxValue;

        /// <summary>
        /// The constructor for class CDataObj.
        /// 
        /// </summary>
        /// <param name="aName">
        /// The name of the data object.
        /// </param>
        /// <param name="aCaption">
        /// The caption to be shown (optional, use "" if no needed).
        /// </param>
        /// <param name="aParent">
        /// The parent data object.
        /// </param>
        /// <param name="aIndex">
        /// The index of the data object. This setting can be used
        /// to allow custom arrangement of subtrees.
        /// On check all subobject are sorted depending on there index.
        /// </param>
        /// <param name="aFlags">
        /// The flags for settings like read only etc.
        /// </param>
        protected CDataObj(string aName, string aCaption, CDataObj aParent,
                            int aIndex, EDataObjFlags aFlags)
        {
            // The name becomes the key in the parent's map, so it must already be unique there:
            // SortedList.Add throws on a duplicate key, which is why AddSubObj passes names
            // through GetValidSubName first.
            fName = aName;
            fCaption = aCaption;

            // A child registers itself here, so building the instance is enough to insert it into
            // the tree, and it gets the root reference from its parent.
            if (aParent != null)
            {
                if (aParent.fSubObj == null)
                    aParent.fSubObj = new SortedList<string, CDataObj>();

                aParent.fSubObj.Add(aName, this);
                fParent = aParent;
                fRootDataObj = aParent.RootDataObj;
            }
            else
            {
                // Only a root may be built without a parent; a root is its own RootDataObj, which
                // is what every descendant then inherits.
                if (!(this is CRootDataObj))
                    throw new Exception("A data object should get a parent !");
                fRootDataObj = (CRootDataObj)this;
            }

            fIndex = aIndex;

            // Each flag bit is decoded into its own bool; the Flags setter decodes a whole value
            // the same way.
            fReadOnly = (aFlags & EDataObjFlags.ReadOnly) == EDataObjFlags.ReadOnly;
            fFixObject = (aFlags & EDataObjFlags.FixObject) == EDataObjFlags.FixObject;
            fSelectParent = (aFlags & EDataObjFlags.SelectParent) == EDataObjFlags.SelectParent;
            fInvisible = (aFlags & EDataObjFlags.Invisible) == EDataObjFlags.Invisible;
            fInitExpanded = (aFlags & EDataObjFlags.InitExpanded) == EDataObjFlags.InitExpanded;
            fIsSettings = (aFlags & EDataObjFlags.IsSettings) == EDataObjFlags.IsSettings;

            // Observer support and the message holder are created for every object, so Observable
            // and DataMsgs are never null after construction.
            fObservable = new CObservable(this);

            fDataMsgs = new CDataMessages(this);
        }

        /// <summary>
        /// Get the name. Should be unique in the parent object !
        /// </summary>
        public string Name
        {
            get { return fName; }
        }

        public bool HasCaption
        {
            get
            {
                // An empty caption counts as no caption, the same as null.
                return !string.IsNullOrEmpty(fCaption);
            }
        }

        public string Caption
        {
            get
            {
                // With no caption the name is shown, so callers can use Caption for display
                // without checking for an empty value.
                if (!HasCaption) return Name;
                return fCaption;
            }
            set
            {
                fCaption = value;
            }
        }

        public CDataObj Parent
        {
            get { return fParent; }
        }

        /// <summary>
        /// Searches in DataObject Tree for Parent of given Type.
        /// T-  must be derived from CDataObj
        /// </summary>
        /// <typeparam name="T"> => Class of Element you need to look for </typeparam>
        public T GetParentByType<T>() where T : CDataObj
        {
            // Checks the direct parent first and then walks up one level at a time; at the root
            // the walk ends with null. Example: for an item in a folder under the root, asking for
            // the folder type returns that folder and asking for the root type returns the root.
            if (Parent is T)
            {
                return (T)Parent;
            }
            if (Parent != null)
            {
                T test = Parent.GetParentByType<T>();
                return test;
            }

            return default(T);
        }

        public int Index
        {
            get
            {
                return fIndex;
            }
        }

        private CDataMessages fDataMsgs;
        public CDataMessages DataMsgs
        {
            get { return fDataMsgs; }
        }

        public bool ReadOnly
        {
            // A disabled object therefore reports read-only even when its read-only flag is clear,
            // and this value is also what Flags and WriteToXml use.
            get { return fReadOnly || !Enabled; } // RO when disabled.
        }

        /// <summary>
        /// A caption counts as well, which covers fixed objects whose caption AddSubObj sets from
        /// GetSubTransName.
        /// </summary>
        public bool NameReadOnly
        {
            get
            {
                // names from lib elements or with an fixed name can not changed

                return fReadOnly || fFixObject || !string.IsNullOrEmpty(fCaption);
            }
        }


        public bool IsFixObject
        {
            get { return fFixObject; }
        }

        public bool SelectParent 
        {
            get { return fSelectParent; }
        }

        public bool Invisible
        {
            get { return fInvisible; }
        }

        public bool InitExpanded
        {
            get {
                    return fInitExpanded;
                }
        }

        public bool IsSettings
        {
            get
            {
                return fIsSettings; 
            }
        }

        public EDataObjFlags Flags
        {
            get
            {
                // Sets to default.
                EDataObjFlags flags = EDataObjFlags.None;

                // This uses the ReadOnly property, so a disabled object yields the ReadOnly bit.
                // AddSubObj(CDataObj) passes Flags on, so a copy of a disabled object becomes
                // truly read-only.
                if (ReadOnly)
                    flags |= EDataObjFlags.ReadOnly;

                if (IsFixObject)
                    flags |= EDataObjFlags.FixObject;

                if (SelectParent)
                    flags |= EDataObjFlags.SelectParent;

                if (Invisible)
                    flags |= EDataObjFlags.Invisible;

                if (InitExpanded)
                    flags |= EDataObjFlags.InitExpanded;

                if (IsSettings)
                    flags |= EDataObjFlags.IsSettings;

                return flags;
            }
            set
            {
                // All six flags are overwritten, so a value that lacks a bit clears that flag.
                fReadOnly = (value & EDataObjFlags.ReadOnly) == EDataObjFlags.ReadOnly;
                fFixObject = (value & EDataObjFlags.FixObject) == EDataObjFlags.FixObject;
                fSelectParent = (value & EDataObjFlags.SelectParent) == EDataObjFlags.SelectParent;
                fInvisible = (value & EDataObjFlags.Invisible) == EDataObjFlags.Invisible;
                fInitExpanded = (value & EDataObjFlags.InitExpanded) == EDataObjFlags.InitExpanded;
                fIsSettings = (value & EDataObjFlags.IsSettings) == EDataObjFlags.IsSettings;
            }
        }

        private bool fSelected;

        public bool Selected
        {
            get { return fSelected; }
        }

		private List<string> fSourceIds;
        /// <summary>
        /// Stays null until ReadFromXml receives a non-empty source id; each such read appends one
        /// entry, duplicates included.
        /// </summary>
        public List<string> SourceIds
        {
            get { return fSourceIds; }
        }

        private bool fDataModified;

        public bool DataModified
        {
            get { return fDataModified; }
            set { fDataModified = value; }
        }

        /// <summary>
        /// Can this object renamed ?
        /// This should be False for virtual top level folder
        /// and older obj that created from read scripts.
        /// </summary>
        public bool Renamable
        {
            // True only when the object has a parent that is not read-only (a disabled parent also
            // counts as read-only) and the object is not fixed; the root is never renamable.
            get
            {
                if (fParent != null)
                    if (!fParent.ReadOnly)
                        return !fFixObject;

                return false;
            }
        }

        public bool Deletable
        {
            // Uses the same rule as Renamable: it needs a parent that is not read-only or
            // disabled, and the object must not be fixed.
            get
            {
                if (fParent != null)
                    if (!fParent.ReadOnly)
                        return !fFixObject;

                return false;
            }
        }

        private CObservable fObservable;

        /// <summary>
        /// An object to observe this object.
        /// </summary>
        public CObservable Observable
        {
            get { return fObservable; }
        }

        /// <summary>
        /// Returns the update manager for this
        /// (... actually for the root of this).
        /// </summary>
        /// <returns></returns>
        public CUpdateManager GetUpdateManager()
        {
            // Every node of a tree shares the root's update manager.
            return RootDataObj.UpdateManager;
        }

        /// <summary>
        /// Notifies all related observables.
        /// </summary>
        /// <param name="aSpreadId"></param>
        /// <param name="aDirectUpdate"></param>
        /// <param name="aInitiator"></param>
        public void NotifyOtherObservable(ENotifySpreadId aSpreadId, bool aDirectUpdate, IObservable aInitiator)
        {
            // Passes a notification on to related objects without notifying this object itself;
            // the spread id given is forwarded unchanged to each receiver.
            switch (aSpreadId)
            {
                case ENotifySpreadId.None:
                    break;
                case ENotifySpreadId.Parent:
                    if (Parent != null) Parent.Observable.Notify(aSpreadId, aDirectUpdate, aInitiator);
                    break;
                case ENotifySpreadId.Referring:
                    // True limits the search to objects whose reference props point directly at
                    // this object.
                    List<CDataObj> Referrings = GetReferringObjs(true);
                    for (int i = 0; i < Referrings.Count; i++)
                        Referrings[i].Observable.Notify(aSpreadId, aDirectUpdate, aInitiator);
                    break;
                case ENotifySpreadId.ParentAndReferring:
                    List<CDataObj> returnsl = GetReferringObjs(true);
                    for (int i = 0; i < returnsl.Count; i++)
                        returnsl[i].Observable.Notify(aSpreadId, aDirectUpdate, aInitiator);

                    if (Parent != null) Parent.Observable.Notify(aSpreadId, aDirectUpdate, aInitiator);
                    break;
                case ENotifySpreadId.SubObjects:
                    // Only direct children are notified here; any deeper spreading depends on how
                    // their observables handle the SubObjects id.
                    for (int i = 0; i < nSubObj; i++)
                        SubObj(i).Observable.Notify(aSpreadId, aDirectUpdate, aInitiator);
                    break;
                case ENotifySpreadId.FullTree:
                    // The whole tree is reached by starting again at the root with a SubObjects
                    // spread.
                    RootDataObj.Observable.Notify(ENotifySpreadId.SubObjects, aDirectUpdate, aInitiator);
                    break;
            }
        }

        #region IComparable<CDataObj> Members

        public int CompareTo(CDataObj aOther)
        {
            // Orders first by Index and, when two indexes are equal, by GetCompareName. Example:
            // index 1 sorts before index 2 whatever the names are. GetSubsSorted relies on this
            // through List.Sort.
            if (fIndex == aOther.Index)
            {
                return GetCompareName().CompareTo(aOther.GetCompareName());
            }
            else if (fIndex < aOther.fIndex)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }

        #endregion

        public void SetSelect(bool aSelect)
        {
            // Only the parent is notified, so a view that lists the children can update its
            // selection display.
            fSelected = aSelect;
            Observable.Notify(ENotifySpreadId.Parent);
        }

        /// <summary>
        /// Gets all selected objects. Contains recursive search.
        /// </summary>
        /// <returns></returns>
        public List<CDataObj> GetSelectedObjs()
        {
            // Collects this object and all its descendants that are selected, in pre-order
            // following the name-sorted child order.
            return GetSelectedObjs(new List<CDataObj>());
        }

        private List<CDataObj> GetSelectedObjs(List<CDataObj> aSelectedObjs)
        {
            // The same list is passed down the recursion, so every level appends into it.
            if (fSelected) aSelectedObjs.Add(this);
            if (fSubObj != null)
            {
                for (int i = 0; i < fSubObj.Count; i++)
                {
                    List<CDataObj> returns1 =
                        fSubObj.Values[i].GetSelectedObjs(aSelectedObjs);
                }
            }

            return aSelectedObjs;
        }

        /// <summary>
        /// Ordered list; the order matters because IsEqualData compares props by position and
        /// AddSubObj(CDataObj) copies them by position. Lookups by name scan it linearly.
        /// </summary>
        private List<CDataProp> fSubProp;
        /// <summary>
        /// Adds an data element (e.g. a string or an integer)
        /// </summary>
        /// <param name="aDataProp">
        /// A data element.
        /// </param>
        public void AddSubProp(CDataProp aDataProp)
        {
            if (fSubProp == null)
                fSubProp = new List<CDataProp>();

            fSubProp.Add(aDataProp);
        }

        /// <summary>
        /// Gets an sub data element by searching with the name.
        /// </summary>
        /// <param name="aName">
        /// The name of the search element.
        /// </param>
        /// <returns>
        /// the property or null if not found
        /// </returns>
        public CDataProp GetSubProp(string aName)
        {
            // Scans in insertion order and returns the first prop with that name, so a later prop
            // with the same name is never found.
            if (fSubProp == null) return null;
            // get the index of the property
            // search for same name
            for (int i = 0; i < fSubProp.Count; i++)
                if (fSubProp[i].Name == aName) return fSubProp[i];

            return null;
        }

        public int nSubProp
        {
            get
            {
                if (fSubProp == null) return 0;
                return fSubProp.Count;
            }
        }

        /// <summary>
        /// Gets an sub data element by index..
        /// </summary>
        /// <param name="i">
        /// The index of the sub element. use 0..nSubProp-1.
        /// </param>
        /// <returns>
        /// the property
        /// </returns>
        public CDataProp GetSubProp(int i)
        {
            // An index at or past the end gives null rather than throwing.
            if (fSubProp == null) return null;
            if (i >= fSubProp.Count) return null;
            return fSubProp[i];
        }

		/// <summary>
		/// Keyed by name, so Values come in name order and not in Index order; GetSubsSorted gives
		/// the Index-based order. SubObj(int), GetSubObjIndexOf and the write order of WriteToXml
		/// all follow the name order.
		/// </summary>
		private SortedList<string, CDataObj> fSubObj;

        /// <summary>
        /// Constructor for a new subdata object.
        /// Each subclass should provide a constructor with this attributes
        /// and call the base constructor.
        /// 
        /// </summary>
        /// <param name="aType">
        /// The type of the sub data object.
        /// </param>
        /// <param name="aName">
        /// The name of the data object.
        /// </param>
        /// <param name="aIndex">
        /// The index of the data object. This setting can be used
        /// to allow custom arrangement of subtrees.
        /// On check all subobject are sorted depending on there index.
        /// </param>
        /// <param name="aFlags">
        /// The flags for settings like read only etc.
        /// </param>
        /// <param name="aArgs">
        /// Additional parameter for sub classes.
        /// </param>
        public CDataObj AddSubObj(Type aType, string aName, int aIndex, EDataObjFlags aFlags, params object[] aArgs)
        {
            // if necessary create the list
            if (fSubObj == null) fSubObj = new SortedList<string, CDataObj>();

            // Builds the argument list for reflection: name, an empty caption, this as parent,
            // index and flags, followed by any extra arguments. aType needs a constructor that
            // matches these, otherwise Activator.CreateInstance throws.
            object[] myArgs = new object[aArgs.Length + 5];
            // The name is made unique before construction because the constructor itself adds the
            // object to fSubObj. Example: if "Pump" exists, the child becomes "Pump(1)", or
            // "Pump(2)" if "Pump(1)" is also taken.
            myArgs[0] = GetValidSubName(aName, aType);
            myArgs[1] = "";
            myArgs[2] = this;
            myArgs[3] = aIndex;
            myArgs[4] = aFlags;

            for (int i = 0; i < aArgs.Length; i++)
            {
                myArgs[5 + i] = aArgs[i];
            }

            CDataObj DataObj;

            // The constructor registers the new object in this object's map, so no explicit insert
            // follows.
            DataObj = (CDataObj)Activator.CreateInstance(aType, myArgs);

            // Name and caption from fix names are the same and fix
            // to the name of the type for not confuse the user.
            if ((aFlags & EDataObjFlags.FixObject) == EDataObjFlags.FixObject)
                DataObj.Caption = DataObj.GetSubTransName(DataObj.Name, DataObj.GetType());

            // Queues a data check for the new object, together with whatever the check manager
            // derives from the referring objects.
            RootDataObj.DataCheckManager.AddCheckRequest_AllReferringAndExt(DataObj);

            DataObj.Observable.Notify(ENotifySpreadId.ParentAndReferring);

            // Counted after the insert, so the child that makes the count exceed MaxEnabledChilds
            // is the one that gets disabled.
            if (nSubObj > MaxEnabledChilds)
                DataObj.Enabled = false;

            return DataObj;
        }

        public CDataObj AddSubObj(CDataObj aDataObj)
        {
            // A root cannot be placed inside another tree, since every root is its own
            // RootDataObj.
            if (aDataObj is CRootDataObj)
                throw new Exception("You cannot add a root object to an other root!");

            // if necessary create the list
            if (fSubObj == null) fSubObj = new SortedList<string, CDataObj>();

            // Makes the copy's name unique, e.g. copying "Pump" next to an existing "Pump" gives
            // "Pump(1)".
            string ValidName = GetValidSubName(aDataObj.Name, aDataObj.GetType());

            // Makes a deep copy by creating a fresh instance of the same type. The prop values are
            // then copied by position, so this relies on the new instance's constructor creating
            // the same props in the same order as the source's constructor did.
            CDataObj DataObj = AddSubObj(aDataObj.GetType(), ValidName,
                                        aDataObj.Index, aDataObj.Flags);

            // Copy the props
            if (aDataObj.fSubProp != null)
                for (int i = 0; i < aDataObj.fSubProp.Count; i++)
                    aDataObj.fSubProp[i].CopyDataTo(DataObj.fSubProp[i]);

            // copy all subobjects
            if (aDataObj.fSubObj != null)
                for (int i = 0; i < aDataObj.fSubObj.Count; i++)
                    DataObj.AddSubObj(aDataObj.fSubObj.Values[i]);

            // Queued after the children are copied, so this request is made with the whole copied
            // subtree in place.
            RootDataObj.DataCheckManager.AddCheckRequest_AllReferringAndExt(DataObj);

            DataObj.Observable.Notify(ENotifySpreadId.ParentAndReferring);

            if (nSubObj > MaxEnabledChilds)
                DataObj.Enabled = false;

            return DataObj;
        }

        public bool RemoveSubObj(CDataObj aDataObj, CRefSaver aRefSaver)
        {
            //Owner
            if (aDataObj.fParent == this)
            {
                // Taken before the parent link is cleared, because GetFullName walks up through
                // the parents.
                string RemoveName = aDataObj.GetFullName();

                // When a ref saver is given, references to the removed full name are rewritten to
                // an empty name across the root.
                if (aRefSaver != null)
                    aRefSaver.Modify(RootDataObj, RemoveName, "");

                // Observers are detached first so the removed object no longer receives
                // notifications.
                aDataObj.Observable.Detach();
                bool Result = fSubObj.Remove(aDataObj.fName);
                // RootDataObj is kept, so the detached object can still reach the managers.
                aDataObj.fParent = null;

                // The reference-changed event reports the removal as a change from the old full
                // name to an empty name.
                RootDataObj.OnReferenceChanged(new CReferenceChangedEventArgs(RemoveName, ""));
                Observable.Notify(ENotifySpreadId.ParentAndReferring, false);

                return true;
            }


            // Only the direct parent can remove an object; for any other object this returns false
            // and changes nothing.
            return false;
        }

        public int nSubObj
        {
            get
            {
                if (fSubObj == null) return 0;
                return fSubObj.Count;
            }
        }

        public int Count
        {
            get { return nSubObj; }
        }

        /// <summary>
        /// Gets an sub data object by index.
        /// </summary>
        /// <param name="i">
        /// The index of the sub element. use 0..nSubObj-1.
        /// </param>
        /// <returns>
        /// The sub data object or null if the subobject doesn't exists.
        /// </returns>
        public CDataObj SubObj(int i)
        {

            // Position in the name-sorted map, not in Index order; an index at or past the end
            // gives null.
            if (fSubObj == null || i >= fSubObj.Count) return null;
            return fSubObj.Values[i];
        }

        public CDataObj SubObj(string aSubName)
        {
            if (fSubObj == null) return null;
            if (fSubObj.ContainsKey(aSubName))
                return fSubObj[aSubName];
            return null;
        }

        /// <summary>
        /// Resolves a path relative to this object, one part at a time. Example: "F|I" takes "F"
        /// from this object's children and then looks up "I" in F. Any missing part gives null.
        /// </summary>
        private CDataObj FindSubObj(string aFullName)
        {
            if (fSubObj == null) return null;
            int SplitPos = aFullName.IndexOf(NameSplitKey);
            if (SplitPos != -1)
            {
                string localKey = aFullName.Substring(0, SplitPos);
                if (fSubObj.ContainsKey(localKey))
                    return fSubObj[localKey].FindSubObj(aFullName.Substring(SplitPos + 1));
                else
                    return null;
            }
            else
            {
                if (fSubObj.ContainsKey(aFullName))
                    return fSubObj[aFullName];
            }
            return null;
        }

        /// <summary>
        /// Position in the name-sorted map, or -1 when the object is not a direct child.
        /// </summary>
        public int GetSubObjIndexOf(CDataObj aDataObj)
        {
            if (fSubObj == null) return -1;
            return fSubObj.Values.IndexOf(aDataObj);
        }

        /// <summary>
        /// Counts this object too, and searches depth-first, stopping at the first disabled object
        /// it finds.
        /// </summary>
        public bool HasDisabledDescendant()
        {
            if (!Enabled)
                return true;

            bool disabledec = false;

            for (int i = 0; i < nSubObj; i++)
            {
                if (SubObj(i).HasDisabledDescendant())
                {
                    disabledec = true;

                    break;
                }
            }

            return disabledec;
        }

        /// <summary>
        /// Counts direct children only.
        /// </summary>
        public int nEnabledSubs()
        {
            int count = 0;
            for (int i = 0; i < nSubObj; i++)
            {
                if (SubObj(i).Enabled)
                    count++;
            }

            return count;
        }

        public bool ReadFromFile(string aFileName, string aSourceId)
        {
            // A missing file gives false before any reader is opened or notifications are
            // suspended.
            if (!System.IO.File.Exists(aFileName))
                return false;
            CUpdateManager MyManager = RootDataObj.UpdateManager;
            // Notifications are held back while the data is read; ResumeNotify and a full-tree
            // notification follow once the read is done.
            MyManager.SuspendNotify();
            System.Xml.XmlReaderSettings ReaderSettings = new System.Xml.XmlReaderSettings();
            System.Xml.XmlReader DocReader;
            // Three attempts in a row: decrypt with the application key, then decrypt with a
            // second key, then read the file as plain XML. An exception from decrypting or from
            // creating the reader moves on to the next attempt.
            try
            {
                // The string cryptation
                DocReader = System.Xml.XmlReader.Create(new System.IO.MemoryStream(CCryptHelper.Decrypt(
                     System.IO.File.ReadAllBytes(aFileName), CAppInfo.ApplicationKey)), ReaderSettings);
            } 
            catch
            {
                try
                {
                    DocReader = System.Xml.XmlReader.Create(new System.IO.MemoryStream(CCryptHelper.Decrypt(
                      System.IO.File.ReadAllBytes(aFileName), "<ALTERNATIVE_APPLICATION_KEY>")), ReaderSettings);
                }
                catch
                {
                     DocReader = System.Xml.XmlReader.Create(aFileName, ReaderSettings);
                }

            }

            // Skips the XML declaration and whitespace so the reader stands on the root element.
            System.Xml.XmlNodeType nodeType = DocReader.MoveToContent();

            System.Xml.XmlReader SubTreeReader = DocReader.ReadSubtree();
            // The subtree reader limits ReadFromXml to the root element. Warnings are suppressed,
            // and known child types that are not allowed are still kept but disabled.
            ReadFromXml(SubTreeReader, aSourceId, true, true);

            SubTreeReader.Close();
            DocReader.Close();
            MyManager.ResumeNotify();

            // Sent after ResumeNotify, so observers across the whole tree see the new data.
            Observable.Notify(ENotifySpreadId.FullTree);
            return true;
        }

        public bool WriteToFile(string aFileName, CDataFilter aFilter)
        {
            // The XML is built in memory so the whole document can be encrypted with the
            // application key in one step; the filter decides which objects are written. I/O or
            // encryption exceptions propagate, otherwise the result is true.
            System.Xml.XmlWriterSettings WriterSettings = new System.Xml.XmlWriterSettings();
            WriterSettings.Indent = true;

            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                System.Xml.XmlWriter DocWriter = System.Xml.XmlWriter.Create(ms, WriterSettings);

                DocWriter.WriteStartDocument();

                WriteToXml(DocWriter, aFilter);

                DocWriter.WriteEndDocument();
                DocWriter.Close();

                // The string cryptation
                System.IO.File.WriteAllBytes(aFileName, CCryptHelper.Encrypt(ms.ToArray(), CAppInfo.ApplicationKey));
            }

            return true;
        }

        public virtual bool ReadFromFile(string aFileName)
        {
            // An empty source id means no SourceIds entry is added.
            return ReadFromFile(aFileName, "");
        }

        public bool ReadFromFiles(string[] aFileNames, string[] aSourceIds)
        {
            // aSourceIds must be at least as long as aFileNames. A missing file is skipped because
            // ReadFromFile returns false for it, and the overall result is true either way.
            for (int i = 0; i < aFileNames.Length; i++)
                ReadFromFile(aFileNames[i], aSourceIds[i]);
            return true;
        }

        public virtual bool WriteToFile(string aFileName)
        {
            return WriteToFile(aFileName, null);
        }

        #region String_Serialization

        public CDataObj ReadSubFromString(string aSourceString, bool aForceNew, bool aNoWarn)
        {
            System.Xml.XmlReaderSettings ReaderSettings = new System.Xml.XmlReaderSettings();

            System.Xml.XmlReader NodeReader;

            NodeReader = System.Xml.XmlReader.Create(new System.IO.StringReader(aSourceString), ReaderSettings);

            System.Xml.XmlNodeType nodeType = NodeReader.MoveToContent();

            // The root element must carry a Name attribute; without one nothing is read and the
            // result is null.
            if (NodeReader.MoveToAttribute("Name"))
            {
                string Name = NodeReader.GetAttribute("Name");

                NodeReader.MoveToElement();

                bool ReadOnly = false;
                if (NodeReader.MoveToAttribute("ReadOnly"))
                    ReadOnly = (NodeReader.GetAttribute("ReadOnly") == "True");
                NodeReader.MoveToElement();

                string TypeName = NodeReader.Name;
                // With aForceNew the child is always added, and its name is made unique (e.g.
                // "Pump" becomes "Pump(1)"). Otherwise an existing child of that name is reused
                // without checking its type.
                CDataObj DataObj = aForceNew ? null : SubObj(Name);
                if (DataObj == null)
                {
                    CDataObjManager MyManager = RootDataObj.DataObjManager;
                    // The element name is the type name, and a new child is created only when the
                    // manager allows that type under this object's type.
                    if (MyManager.IsAllowedChildTypeName(this, TypeName))
                        DataObj = AddSubObj(
                                MyManager.GetTypeFromTypeName(TypeName),
                                Name, 0,
                                ReadOnly ? EDataObjFlags.ReadOnly : EDataObjFlags.None);
                    else
                    {
                        // A type that is not allowed produces a warning unless aNoWarn is set, and
                        // the element's content is skipped.
                        if (!aNoWarn)
                            RootDataObj.AddLogMsg(new CMsg(
                                EMsgType.Warning,
                                null,
                                this,
                                "The element '{0}' is not a valid sub element of '{1}'.",
                                TypeName,
                                GetTypeName()));
                    }
                }

                System.Xml.XmlReader SubTreeReader = NodeReader.ReadSubtree();
                // The child's content is read with unallowed grandchildren dropped rather than
                // kept disabled.
                if (DataObj != null)
                    DataObj.ReadFromXml(SubTreeReader, "", aNoWarn, false);
                
                SubTreeReader.Close();
                NodeReader.Close();
                
                return DataObj;
            }
            return null;
        }

        public void ReadDataFromString(string aSourceString, bool aNoWarn, bool KeepUnallowedSubs)
        {
            System.Xml.XmlReaderSettings ReaderSettings = new System.Xml.XmlReaderSettings();

            System.Xml.XmlReader NodeReader;

            NodeReader = System.Xml.XmlReader.Create(new System.IO.StringReader(aSourceString), ReaderSettings);

            // The root element is read into this object itself: its Index, Caption and flag
            // attributes apply here, while its Name attribute is ignored.
            System.Xml.XmlNodeType nodeType = NodeReader.MoveToContent();

            ReadFromXml(NodeReader.ReadSubtree(), "", aNoWarn, KeepUnallowedSubs);
        }

        public void ReadDataFromEncryptedString(string aEncryptedString)
        {
            // Decrypts with the application key and then reads into this object with warnings
            // suppressed.
            ReadDataFromString(CCryptHelper.Decrypt(aEncryptedString, RALDATIA.Library.BaseApplication.CAppInfo.ApplicationKey),
                                        true, false);
        }


        public string WriteToString()
        {
            // Writes the whole unfiltered subtree as indented, unencrypted XML. Because the writer
            // targets a StringBuilder, the declaration names UTF-16.
            System.Xml.XmlWriterSettings WriterSettings = new System.Xml.XmlWriterSettings();
            WriterSettings.Indent = true;

            StringBuilder SourceStringBuilder = new StringBuilder();

            System.Xml.XmlWriter StringWriter = System.Xml.XmlWriter.Create(SourceStringBuilder, WriterSettings);

            StringWriter.WriteStartDocument();

            WriteToXml(StringWriter, null);

            StringWriter.WriteEndDocument();
            StringWriter.Close();

            // The cryptation for strings is at a higher level.

            return SourceStringBuilder.ToString();
        }


        public string WriteToEncryptedString()
        {
            // Encrypted with the application key; ReadDataFromEncryptedString and
            // ReadSubFromEncryptedString read the result back.
            return CCryptHelper.Encrypt(WriteToString(), RALDATIA.Library.BaseApplication.CAppInfo.ApplicationKey);
        }

        public CDataObj ReadSubFromEncryptedString(string aEncryptedString)
        {
            // Always adds a new child, making the name unique, and suppresses warnings.
            return ReadSubFromString(CCryptHelper.Decrypt(aEncryptedString, RALDATIA.Library.BaseApplication.CAppInfo.ApplicationKey),
                                        true, true);
        }

        #endregion // String_Serialization


        /// <summary>
        /// Reads a single object direcly from a XmlReader.
        /// This is a helper function for reading sub objects out
        /// of a tree in a multi step reading process. For this reason
        /// nor the index nor the read only flag are retrieved. (Special
        /// Application for rules and help which use a one for one multi
        /// part reading).
        /// </summary>
        /// <param name="aReader"></param>
        /// <returns></returns>
        public static CDataObj DirectReadFromXml(System.Xml.XmlReader aReader,
            string aSourceId, CDataObj aParent, CDataObjManager aManager, bool aNoWarn)
        {
            // The reader is expected to stand before the element, and the first Read moves onto
            // it. Only the manager's type lookup is checked, not the allowed child types. An
            // unknown type gives null without a warning and leaves the reader on that element. A
            // missing Name is turned into a default name by GetValidSubName.
            CDataObj NewDataObj = null;

            // Move to first element.
            bool ReadOk = aReader.Read();

            // The sub name.
            string Name = aReader.GetAttribute("Name");
            aReader.MoveToElement();

            bool ReadOnly = false;
            if (aReader.MoveToAttribute("ReadOnly"))
                ReadOnly = (aReader.GetAttribute("ReadOnly") == "True");
            aReader.MoveToElement();

            // The sub element.
            string TypeName = aReader.Name;
            // The manager for data objects 
            if (aManager.GetTypeFromTypeName(TypeName) != null)
            {
                NewDataObj = aParent.AddSubObj(
                    aManager.GetTypeFromTypeName(TypeName),
                    Name, 0,
                    ReadOnly ? EDataObjFlags.ReadOnly : EDataObjFlags.None);
                System.Xml.XmlReader SubTreeReader = aReader.ReadSubtree();
                NewDataObj.ReadFromXml(SubTreeReader, "", aNoWarn, false);
                SubTreeReader.Close();
            }
            return NewDataObj;
        }

        /// <summary>
        /// Writes the data object to an XmlWriter.
        /// This function is a helper for writing subobjects
        /// to an output stream.
        /// </summary>
        /// <param name="aDataObj"></param>
        /// <param name="aWriter"></param>
        public static void DirectWriteToXml(CDataObj aDataObj, System.Xml.XmlWriter aWriter, CDataFilter aFilter)
        {
            aDataObj.WriteToXml(aWriter, null);
        }

        /// <summary>
        /// An empty result means WriteToXml leaves the child out of the inline Data block.
        /// </summary>
        protected virtual string GetDataStr()
        {
            return "";
        }

        /// <summary>
        /// Receives the whole text of the entry, including the name that stands before the first
        /// tab.
        /// </summary>
        protected virtual void SetDataStr(string hDatatStr)
        {
        }

        /// <summary>
        /// Called when the reader stands on the first child element. An override that consumes
        /// elements must leave the reader on the next element, otherwise the child loop in
        /// ReadFromXml ends.
        /// </summary>
        protected virtual void ReadFileInfo(System.Xml.XmlReader aReader)
        { }

        protected void ReadFromXml(System.Xml.XmlReader aReader, string aSourceId, bool aNoWarn, bool KeepUnallowedSubs)
        {
            // Reads one object's element into this object. Attributes come first, then each child
            // element is handled as an inline Data block, a named sub object or a prop. A data
            // check and a notification follow at the end.
            if (!String.IsNullOrEmpty(aSourceId))
            {
                if (fSourceIds == null) fSourceIds = new List<string>();
                fSourceIds.Add(aSourceId);
            }

            // A subtree reader starts before its element, so this Read moves onto the element
            // whose attributes follow.
            aReader.Read();

            if (aReader.MoveToAttribute("Index"))
            {
                // int.Parse throws on a value that is not a number; 0 leaves the current index in
                // place.
                int hValue = int.Parse(aReader.Value);
                // read 0 is a missing index.
                if (hValue != 0)
                    fIndex = hValue;
            }
            aReader.MoveToElement();

            // A Caption attribute replaces the caption even when it is empty, which makes Caption
            // fall back to Name.
            if (aReader.MoveToAttribute("Caption"))
                fCaption = aReader.Value;
            aReader.MoveToElement();

            // Flags read from XML are OR-ed with the current ones, so reading can set a flag but
            // never clear it. Example: an object already read-only stays read-only even if the
            // attribute says "False".
            if (aReader.MoveToAttribute("ReadOnly"))
                fReadOnly = fReadOnly || (aReader.GetAttribute("ReadOnly") == "True");
            aReader.MoveToElement();

            if (aReader.MoveToAttribute("Fix"))
                fFixObject = fFixObject || (aReader.GetAttribute("Fix") == "True");
            aReader.MoveToElement();

            if (aReader.MoveToAttribute("SelectParent"))
                fSelectParent = fSelectParent || (aReader.GetAttribute("SelectParent") == "True");
            aReader.MoveToElement();

            if (aReader.MoveToAttribute("Invisible"))
                fInvisible = fInvisible || (aReader.GetAttribute("Invisible") == "True");
            aReader.MoveToElement();

            if (aReader.MoveToAttribute("InitExpanded"))
                fInitExpanded = fInitExpanded || (aReader.GetAttribute("InitExpanded") == "True");
            aReader.MoveToElement();

#region ReadOnlyOptionalCommonInfos

            // Searching a starting node is for backward compatibility.
            bool ReadOk;
            System.Xml.XmlNodeType nodeType;
            // Moves to the first child element. If there is none, ReadOk turns false and the loop
            // below does not run, because the node is no longer an element.
            do
            {
                ReadOk = aReader.Read();
                nodeType = aReader.NodeType;
            }
            while ((nodeType != System.Xml.XmlNodeType.Element) && (ReadOk));

            // Read subclass file info
            ReadFileInfo(aReader);

#endregion // ReadOnlyOptionalCommonInfos

            CDataObjManager DataObjManager = RootDataObj.DataObjManager;

            // Each pass handles one child element. The reader then moves on to the next element,
            // and the loop stops at the closing tag.
            while (aReader.NodeType == System.Xml.XmlNodeType.Element)
            {
                // Inline data: each inner element's name is a type name and its text holds the
                // child's data. The child's name is the text before the first tab, e.g.
                // "Pump\t..." gives a child named "Pump".
                if (aReader.Name == "Data")
                {
                    System.Xml.XmlReader SubTreeReaderData = aReader.ReadSubtree();
                    // The first Read lands on the Data element itself, so the following loop moves
                    // on to its first inner element.
                    ReadOk = SubTreeReaderData.Read();
                    do
                    {
                        ReadOk = SubTreeReaderData.Read();
                        nodeType = SubTreeReaderData.NodeType;
                    }
                    while ((nodeType != System.Xml.XmlNodeType.Element) && (ReadOk));

                    while (SubTreeReaderData.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        string Type = SubTreeReaderData.Name;
                        // Reading the element content moves the reader past the element's end, and
                        // the loop at the end of this pass then advances to the next inner
                        // element.
                        string Data = SubTreeReaderData.ReadElementContentAsString();
                        CDataObj DataObj = null;
                        // AddSubObj always adds a new child here and makes the name unique, so an
                        // existing child of the same name is not reused. Reading the same data
                        // twice gives "Pump" and "Pump(1)".
                        if (DataObjManager.IsAllowedChildTypeName(this, Type))
                            DataObj = AddSubObj(DataObjManager.GetTypeFromTypeName(Type),
                                Data.Split('\t')[0], 0, EDataObjFlags.None);
                        else
                        {
                            if (!aNoWarn)
                                RootDataObj.AddLogMsg(new CMsg(
                                   EMsgType.Warning,
                                   null,
                                   this,
                                   "The element '{0}' is not a valid sub element of '{1}'.",
                                   Type,
                                   GetTypeName()));
                        }

                        if (DataObj != null)
                            DataObj.SetDataStr(Data);

                        do
                        {
                            ReadOk = SubTreeReaderData.Read();
                            nodeType = SubTreeReaderData.NodeType;
                        }
                        while ((nodeType != System.Xml.XmlNodeType.Element) && (ReadOk));
                    }
                    SubTreeReaderData.Close();
                }
                else if (aReader.MoveToAttribute("Name"))
                {
                    // A named element is a sub object, with its type given by the element name.
                    string SubName = aReader.GetAttribute("Name");
                    aReader.MoveToElement();

                    bool SubReadOnly = false;
                    if (aReader.MoveToAttribute("ReadOnly"))
                        SubReadOnly = (aReader.GetAttribute("ReadOnly") == "True");
                    aReader.MoveToElement();

                    string SubType = aReader.Name;
                    // An existing child of that name is reused so that reading again updates it in
                    // place.
                    CDataObj DataObj = SubObj(SubName); // fix existing
                    if (DataObj != null)
                    {
                        // When the stored type differs and the new type is allowed, the old child
                        // is removed without reference rewriting and created anew. When the new
                        // type is not allowed, the old child is kept and read as it is.
                        if (SubType != DataObjManager.GetTypeNameFromType(DataObj.GetType()))
                        {
                            if (DataObjManager.IsAllowedChildTypeName(this, SubType))
                            {
                                bool result = RemoveSubObj(DataObj, null);
                                DataObj = null;
                            }
                        }
                    }    
                    if (DataObj == null)
                    {
                        if (DataObjManager.IsAllowedChildTypeName(this, SubType))
                            DataObj = AddSubObj(DataObjManager.GetTypeFromTypeName(SubType),
                                SubName, 0,
                                SubReadOnly ? EDataObjFlags.ReadOnly : EDataObjFlags.None);
                        else
                        {
                            // With KeepUnallowedSubs set, a type the manager knows but this parent
                            // does not allow is still created, but disabled; an unknown type is
                            // only warned about.
                            if (KeepUnallowedSubs && DataObjManager.GetTypeFromTypeName(SubType) != null)
                            {
                                DataObj = AddSubObj(DataObjManager.GetTypeFromTypeName(SubType),
                                    SubName, 0,
                                    SubReadOnly ? EDataObjFlags.ReadOnly : EDataObjFlags.None);
                                DataObj.Enabled = false;
                            }
                            else
                            if (!aNoWarn)
                            {
                                RootDataObj.AddLogMsg(new CMsg(
                                   EMsgType.Warning,
                                   null,
                                   this,
                                   "The element '{0}' is not a valid sub element of '{1}'.",
                                   SubType,
                                   GetTypeName()));
                            }
                        }
                    }
                    System.Xml.XmlReader SubTreeReader = aReader.ReadSubtree();
                    if (DataObj != null) 
                        DataObj.ReadFromXml(SubTreeReader, aSourceId, aNoWarn, true);
            
                    SubTreeReader.Close();
                }
                else
                {
                    aReader.MoveToElement();

                    // XmlConvert.DecodeName reverses XmlConvert.EncodeName, so prop names holding
                    // characters that are not valid in XML names come back unchanged.
                    string PropName = System.Xml.XmlConvert.DecodeName(aReader.Name);
                    CDataProp Prop = GetSubProp(PropName);
                    if (Prop == null)
                    {
                        if (!aNoWarn)
                        {
                            RootDataObj.AddLogMsg(new CMsg(
                               EMsgType.Warning,
                               null,
                               this,
                               "The element '{0}' is not a valid sub element of '{1}'.",
                               PropName,
                               GetTypeName()));
                        }
                    }

                    // The element is read through a subtree reader even when no prop matches, so
                    // its content is skipped cleanly.
                    System.Xml.XmlReader SubTreeReader = aReader.ReadSubtree();
                    if (Prop != null) Prop.ReadFromXml(SubTreeReader);
                    SubTreeReader.Close();
                }

                // Closing a subtree reader leaves the reader on the child's end tag, and this loop
                // moves on to the next sibling element or ends at the parent's end tag.
                do
                {
                    ReadOk = aReader.Read();
                    nodeType = aReader.NodeType;
                }
                while ((nodeType != System.Xml.XmlNodeType.Element) && (ReadOk));
            }
            // Queued after the whole element is read, so the check sees the complete data of this
            // object and its children.
            RootDataObj.DataCheckManager.AddCheckRequest_AllReferringAndExt(this);

            Observable.Notify(ENotifySpreadId.ParentAndReferring);    
        }

        /// <summary>
        /// Called after the attributes and before the props, which is where ReadFileInfo is called
        /// on read.
        /// </summary>
        protected virtual void WriteFileInfo(System.Xml.XmlWriter aWriter)
        { }

        protected void WriteToXml(System.Xml.XmlWriter aWriter, CDataFilter aFilter)
        {
            // Check pass only data objecs that match 

            if (aFilter == null || aFilter.Check(this))
            {
                // When the filter rejects this object its whole subtree is skipped. A type without
                // a registered name throws, because the element name is what tells ReadFromXml
                // which type to create.
                string Type = GetTypeName();
                if (string.IsNullOrEmpty(Type))
                    throw new System.Exception("No correct Type name defined for class: " + GetType().ToString());

                aWriter.WriteStartElement(Type);

                // Name is always written, since ReadFromXml uses it to match existing children and
                // to tell sub objects from props.
                aWriter.WriteAttributeString("Name", Name);

                // An index of 0 is left out, and ReadFromXml treats a missing index the same as 0.
                if (Index != 0)
                    aWriter.WriteAttributeString("Index", Index.ToString());

                // The ReadOnly property is used, so a disabled object is written as read-only and
                // is read back with its read-only flag set. IsSettings is not written.
                if (ReadOnly)
                    aWriter.WriteAttributeString("ReadOnly", "True");
                if (fFixObject)
                    aWriter.WriteAttributeString("Fix", "True");
                if (fSelectParent)
                    aWriter.WriteAttributeString("SelectParent", "True");
                if (fInvisible)
                    aWriter.WriteAttributeString("Invisible", "True");
                if (fInitExpanded)
                    aWriter.WriteAttributeString("InitExpanded", "True");


                // write subclass file info
                WriteFileInfo(aWriter);


                for (int i = 0; i < nSubProp; i++)
                    fSubProp[i].WriteToXml(aWriter);

                if (WriteAsInlineData)
                {
                    aWriter.WriteStartElement("Data");
                    // Each child that passes the filter adds one element named after its type,
                    // holding the text from GetDataStr.
                    for (int i = 0; i < nSubObj; i++)
                    {
                        if (aFilter == null || aFilter.Check(SubObj(i)))
                        {
                            string hDataStr = SubObj(i).GetDataStr();
                            if (!string.IsNullOrEmpty(hDataStr))
                                CXmlHelper.WriteElementAsString(aWriter,
                                        RootDataObj.DataObjManager.GetTypeNameFromType(SubObj(i).GetType()),
                                        hDataStr);
                        }
                    }
                    aWriter.WriteEndElement();
                }
                else
                {

                    for (int i = 0; i < nSubObj; i++)
                    {
                        // Children are written in the map's name order, not in Index order.
                        fSubObj.Values[i].WriteToXml(aWriter, aFilter);
                    }
                }

                aWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Callback when type changes.
        /// </summary>
        /// <param name="aOldType"></param>
        /// <param name="aOldDataXml"></param>
        public virtual void TypeChange_TakeData(Type aOldType, string aOldDataXml)
        {
            // An empty string means no old data. Otherwise the old XML is read into this object
            // with warnings off, so only props and children whose names and types this type
            // accepts are taken over.
            if (aOldDataXml != "")
            {
                ReadDataFromString(aOldDataXml, true, false);
            }
        }

        public void SetName(string aNewName, List<string> RejectMsgs)
        {
            // A child is renamed through its parent, which checks the new name and re-keys the
            // map. A root is renamed directly, without any checks.
            if (Parent != null)
                Parent.SetName(this, aNewName, RejectMsgs);
            else
                fName = aNewName;
            // RejectMsgs must not be null. If the caller passes a list that already holds
            // messages, the check request and the notification are skipped even when the rename
            // succeeds.
            if (RejectMsgs.Count == 0)
            {
                RootDataObj.DataCheckManager.AddCheckRequest_AllReferringAndExt(this);

                Observable.Notify(ENotifySpreadId.ParentAndReferring);
            }
        }
        private void SetName(CDataObj aDataObj, string aNewName, List<string> RejectMsgs)
        {
            // Runs on the parent of the object being renamed, so fSubObj here is the map that
            // holds that object.
            string OldName = aDataObj.GetFullName();

            if (string.IsNullOrEmpty(aNewName))
            {
                RejectMsgs.Add(CLng.TranslateString(CLng.EDest.Data, @"The new name is empty !"));
                return;
            }

            // A name equal to the current name is also rejected, since that key is already in the
            // map.
            if (fSubObj.ContainsKey(aNewName))
            {
                RejectMsgs.Add(CLng.TranslateString(CLng.EDest.Data, @"The name is already used in the object context!"));
                return;
            }

            string SaveName = aDataObj.GetFullName();

            // A SortedList key cannot change in place, so the entry is removed and added again
            // under the new name, which also moves it to its new sorted position.
            bool RemoveResult = fSubObj.Remove(aDataObj.fName);


            aDataObj.fName = aNewName;
            fSubObj.Add(aDataObj.fName, aDataObj);

            // Make references correct.
            CRefSaver RefSaver = new CRefSaver();
            // References across the root are rewritten from the old full name to the new one, and
            // the reference-changed event then reports the same pair.
            RefSaver.Modify(RootDataObj, OldName, aDataObj.GetFullName());


            RootDataObj.OnReferenceChanged(new CReferenceChangedEventArgs(SaveName, aDataObj.GetFullName()));

            RootDataObj.DataCheckManager.AddCheckRequest_AllReferringAndExt(this);

            Observable.Notify(ENotifySpreadId.ParentAndReferring);
        }


        public string GetValidSubName(string aName, Type aType)
        {
            // An empty name, or one that ends with the separator, gets the translated type name
            // plus a space appended, e.g. "" becomes "Pump " for a type translated as "Pump".
            if ((string.IsNullOrEmpty(aName)) ||
                (aName.EndsWith(NameSplitKey.ToString())))
                aName = aName + CLng.TranslateString(CLng.EDest.Data, RootDataObj.DataObjManager.GetTransTypeNameFromType(aType)) + " ";


            // A name not yet in use is returned as it is; otherwise a "(n)" suffix is added below.
            if (fSubObj != null)
                if (fSubObj.ContainsKey(aName))
                {
                    string Basis = aName;
                    int CopyIndex = 0;

                    // A trailing number in parentheses that passes this position and parse test
                    // gives the starting count and is removed from the base name.
                    int BeginIndex = aName.LastIndexOf(@"(");
                    int EndIndex = aName.LastIndexOf(@")");

                    int result;
                    if ((BeginIndex + 2 < EndIndex) &&
                        (EndIndex == aName.Length - 1) &&
                        int.TryParse(aName.Substring(BeginIndex + 2, aName.Length - (BeginIndex + 2) - 1), out result))
                    {
                        Basis = aName.Substring(0, BeginIndex);
                        CopyIndex = result;
                    }

                    // The count starts one above the parsed or default value and goes up until the
                    // suffixed name is free. Example: with "Pump" and "Pump(1)" taken, "Pump"
                    // becomes "Pump(2)".
                    CopyIndex++;

                    while (fSubObj.ContainsKey(Basis + @"(" + CopyIndex.ToString() + @")"))
                        CopyIndex++;

                    return Basis + @"(" + CopyIndex.ToString() + @")";
                }

            return aName;
        }

        /// <summary>
        /// The transloated name of an sub object.
        /// (Used as default name and to translate the
        /// names of fixed objects).
        /// </summary>
        /// <returns></returns>
        public virtual string GetSubTransName(string aValidSubName, Type aType)
        {
            // The base returns an empty string, so a fixed object added through AddSubObj gets an
            // empty caption and Caption falls back to Name, unless a subclass overrides this.
            return "";
        }

        /// <summary>
        /// Camparing data for sorting or GetValidSubName.
        /// If the name ends with (0),(1) etc. the compare name
        /// has always the same numeric part length. 
        /// </summary>
        /// <returns></returns>
        protected virtual string GetCompareName()
        {
            // When the name ends in a parenthesised number that passes the test, the number is
            // rewritten with the format "000", which pads to at least three digits; other names
            // are compared as they are.
            int BeginIndex = fName.LastIndexOf(@"(");
            int EndIndex = fName.LastIndexOf(@")");

            int result;
            if ((BeginIndex + 2 < EndIndex) &&
                (EndIndex == fName.Length - 1) &&
                (int.TryParse(fName.Substring(BeginIndex + 2, fName.Length - (BeginIndex + 2) - 1), out result)))
            {
                string Before = fName.Substring(0, BeginIndex);
                int Index = result;
                return Before + @"(" + Index.ToString(@"000") + @")";
            }
            else
            {
                return fName;
            }
        }

        /// <summary>
        /// here you can test whether the new data leads to inconsistencies

        /// You can also perform auto-corrections regarding the
        /// element whose data was reset. Throw an Exception if needed,
        /// It will be catched and written to the List of Rejection messages.
        /// </summary>
        protected virtual void DoCheckDataRejects(CDataProp aDataProp, List<string> RejectMsgs)
        {
        }

        public void SetData(CDataProp aDataProp, List<string> RejectMsgs)
        {
            // The subclass check runs first. Any reject message stops the change, including
            // messages that were already in the list when it was passed in.
            DoCheckDataRejects(aDataProp, RejectMsgs);

            if (RejectMsgs.Count == 0)
            {
                // The stored prop is found by the incoming prop's name.
                CDataProp Prop = GetSubProp(aDataProp.Name);

                // Only when SwapValue reports true does the change trigger a data check, notify
                // observers and raise the root's data-changed event.
                if (aDataProp.SwapValue(Prop))
                {
                    CRootDataObj MyRoot = RootDataObj;

                    MyRoot.DataCheckManager.AddCheckRequest_AllReferringAndExt(this);

                    Observable.Notify(ENotifySpreadId.ParentAndReferring);

                    MyRoot.OnDataChanged(new CDataChangedEventArgs(this));
                }
            }
        }

        public void SetDataValue(CDataProp aDataProp, object aValue)
        {
            // The prop is cloned so the caller's prop object keeps its value; reject messages from
            // SetData are discarded.
            CDataProp DataProp = aDataProp.Clone();
            DataProp.fValueAsObject = aValue;

            SetData(DataProp, new List<string>());
        }

        public void SetReadOnly(bool aValue, bool aForAllSubs)
        {
            // Observers are notified only when the flag actually changes.
            if (fReadOnly != aValue)
            {
                fReadOnly = aValue;
                Observable.Notify(ENotifySpreadId.ParentAndReferring);
            }

            // also sub objects
            if ((aForAllSubs) && (fSubObj != null))
            {
                // The recursion runs whether or not this object changed, so every descendant ends
                // up with the same value.
                for (int i = 0; i < fSubObj.Count; i++)
                {
                    fSubObj.Values[i].SetReadOnly(aValue, true);
                }
            }
        }

        /// <summary>
        /// Gets the data messages of this object and all sub objects.
        /// </summary>
        /// <param name="aDataMsgViewerId"></param>
        /// <param name="aMsgs"></param>
        /// <returns></returns>
        public virtual CMessages GetDataMsgs(string aDataMsgViewerId, CMessages aMsgs)
        {
            if (aMsgs == null)
                aMsgs = new CMessages();

            // Messages are collected depth-first: this object's messages first, then each child's
            // subtree in Index order, all into one list.
            aMsgs = fDataMsgs.GetMsgs(aMsgs);

            List<CDataObj> SortedSubs = GetSubsSorted(null, null);

            for (int i = 0; i < SortedSubs.Count; i++)
                aMsgs = SortedSubs[i].GetDataMsgs(aDataMsgViewerId, aMsgs);

            return aMsgs;
        }

        /// <summary>
        /// Derived classes can make callbacks last time check or real time editing of added data after used Facility - Menue
        /// </summary>
        protected virtual void DoCheckData()
        {
        }

        public void CheckData(bool aFullCheck)
        {
            // DoCheckData runs between StartUpdate and EndUpdate, and afterwards
            // DataMsgs.Modifieds gives the messages that changed.
            DataMsgs.StartUpdate();

            DoCheckData();

            DataMsgs.EndUpdate();

            // Each changed message's affected props that belong to another object cause that
            // object to be notified; this object is notified once at the end if anything changed.
            List<CDataMsg> DirectModifieds = DataMsgs.Modifieds;

            // Notify none direct modified parents.
            if (DirectModifieds != null)
                for (int i = 0; i < DirectModifieds.Count; i++)
                    for (int j = 0; j < DirectModifieds[i].AffectedProps.Length; j++)
                        if (DirectModifieds[i].AffectedProps[j].Parent != this)
                            DirectModifieds[i].AffectedProps[j].Parent.Observable.Notify(ENotifySpreadId.ParentAndReferring);

            if (DirectModifieds != null)
                if (DirectModifieds.Count > 0)
                    Observable.Notify(ENotifySpreadId.ParentAndReferring);

        }

        /// <summary>
        /// Gets all data messages for a prop (of this or a ref. prop).
        /// </summary>
        /// <param name="aReceiverProp"></param>
        /// <param name="aMsgs"></param>
        /// <returns></returns>
        public CMessages GetDataPropMsgs(CDataProp aReceiverProp, CMessages aMsgs)
        {
            if (aMsgs == null)
                aMsgs = new CMessages();

            // Messages are gathered from this object and then from each ancestor up to the root
            // into the same list.
            if (fDataMsgs != null)
                fDataMsgs.GetMsgs(aReceiverProp, aMsgs);

            if (fParent != null)
                fParent.GetDataPropMsgs(aReceiverProp, aMsgs);

            return aMsgs;
        }

        public List<CDataObj> GetReferringObjs(bool aDirectRefPropsOnly)
        {
            // Builds the result round by round. Each round finds the objects that refer to
            // anything found in the round before, starting with this object.
            List<CDataObj> returnsd = new List<CDataObj>();

            CDataObjSortedList OldAsRoot = new CDataObjSortedList();

            CRootDataObj MyRoot = RootDataObj;

            OldAsRoot.Add(this, null);

            CDataObjSortedList NewCollect = new CDataObjSortedList();

            // In the first round a parent counts as referring to its children unless
            // aDirectRefPropsOnly is set, so in the full search every ancestor of this object is
            // found too.
            MyRoot.GetReferringObjs(OldAsRoot, NewCollect, aDirectRefPropsOnly);

            while (NewCollect.Count != 0)
            {
                returnsd.AddRange(NewCollect.Keys);
                // For direct reference props only the first round is used, so only objects whose
                // props point straight at this object are returned.
                if (aDirectRefPropsOnly) return returnsd;


                // The two lists swap roles, so the objects just found become the search set for
                // the next round.
                CDataObjSortedList Temp = OldAsRoot;

                OldAsRoot = NewCollect;
                NewCollect = Temp;

                NewCollect.Clear();

                // Objects found in earlier rounds are excluded, so a cycle of references ends.
                MyRoot.GetReferringObjs(OldAsRoot, NewCollect, false);

                // Only objects not yet in the result go into the next round, so the loop ends once
                // a round adds nothing new. Example: if X refers to this object and Y refers to X,
                // X comes in one round and Y in a later one.
                CDataObjSortedList Fresh = new CDataObjSortedList();
                foreach (CDataObj Obj in NewCollect.Keys)
                    if (!returnsd.Contains(Obj)) Fresh.Add(Obj, null);
                NewCollect = Fresh;
            }

            return returnsd;
        }

        /// <summary>
        /// Collects all objects of the subtree that refer to one of the searched objects.
        /// </summary>
        /// <param name="aSearchObjs">The objects to find references to.</param>
        /// <param name="aCollect">The list for the referring objects.</param>
        /// <param name="aDirectRefPropsOnly">Only reference props count, not sub objects.</param>
        private void GetReferringObjs(CDataObjSortedList aSearchObjs, CDataObjSortedList aCollect, bool aDirectRefPropsOnly)
        {
            // Visits the whole subtree of this object and adds this object at most once, whether
            // it matched by a reference prop or as the parent of a searched child.
            if (fSubProp != null)
            {
                for (int i = 0; i < fSubProp.Count; i++)
                {
                    // Only props that implement IPrjRefProp and hold a target object take part.
                    IPrjRefProp RefProp = fSubProp[i] as IPrjRefProp;
                    if (RefProp != null)
                        if (RefProp.ValueAsDataObj != null)
                            if (aSearchObjs.ContainsKey(RefProp.ValueAsDataObj))
                                if (!aCollect.ContainsKey(this))
                                    aCollect.Add(this, null);
                }
            }

            // A parent refers to its sub objects.
            if (fSubObj != null && !aDirectRefPropsOnly)
            {
                for (int i = 0; i < fSubObj.Count; i++)
                    if (aSearchObjs.ContainsKey(fSubObj.Values[i]))
                        if (!aCollect.ContainsKey(this))
                            aCollect.Add(this, null);
            }

            if (fSubObj != null)
            {
                for (int i = 0; i < fSubObj.Count; i++)
                    fSubObj.Values[i].GetReferringObjs(aSearchObjs, aCollect, aDirectRefPropsOnly);
            }
        }

        public virtual string GetNameForOutputString()
        {
            return Name;
        }

        /// <summary>	
        /// Supports required name replacements for references.
        /// </summary>
        /// <returns></returns>
        public virtual string GetReferenceReplacementName(string aName)
        {
            return aName;
        }

        /// <summary>
        /// Gets a name with full qualifier (a complete path with NameSplitKey as separator).
        /// Last name is the element itself.
        /// </summary>
        /// <returns></returns>
        public string GetFullName()
        {
            // Example: root "R", folder "F", item "I" gives "R|F|I".
            if (Parent != null)
                return Parent.GetFullName() + NameSplitKey.ToString() + fName;
            else
                return fName;
        }

        public string GetRelativePath(CDataObj aDataObj)
        {
            // Takes the parent's path, which drops this object's own name, and removes the other
            // object's path prefix by text replacement.
            string PathName = (Parent != null) ? Parent.GetFullName() : GetFullName();
            // Replace removes every place where the other object's path plus '|' appears. Example:
            // for "R|F|I" with aDataObj being "R", the parent path "R|F" becomes "F".
            return PathName.Replace(aDataObj.GetFullName() + @"|", "");
        }


        public CDataObj GetObj(string aFullName)
        {
            if (aFullName == fName) return this;
            if (aFullName.StartsWith(fName + NameSplitKey.ToString()))
                return FindSubObj(aFullName.Substring(fName.Length + 1));
            // A root also accepts a path whose first part is some other name: everything after the
            // first '|' is resolved from the root's children.
            if (this is CRootDataObj)
                if (aFullName.Contains(@"|"))
                    return FindSubObj(aFullName.Substring(aFullName.IndexOf(@"|")+1));

            return null;
        }

        /// <summary>
        /// Returns the first element matching the name in the subtree.
        /// </summary>
        /// <param name="aPartName">The name or a part of the name of the element to get.</param>
        /// <returns>Null or Void if no element was found.</returns>
        public CDataObj Get1stObjByPartialName(string aPartName)
        {
            // Matches when the part ends with this name and the full name ends with the part. The
            // match is on text, so "F|I" also matches "R|XF|I". The search is pre-order in the
            // name-sorted child order.
            if (aPartName.EndsWith(Name))
            {
                if (GetFullName().EndsWith(aPartName))
                    return this;
            }

            if (fSubObj != null)
                for (int i= 0; i<fSubObj.Count; i++)
                {
                    CDataObj test1 = fSubObj.Values[i].Get1stObjByPartialName(aPartName);
                    if (test1 != null)
                        return test1;
                }

            return null;
        }


        public CDataObj Get1stObjOfSubTree_IgnoreFolders(CDataFilter aFilter)
        {
            // With no filter this object itself is the answer. Otherwise the search goes down only
            // through folders that fail the filter, in Index order; an object that is not a folder
            // and fails the filter gives null.
            if ((aFilter == null) || aFilter.Check(this)) return this;
            if (this is CDataFolder)
            {
                if (fSubObj == null) return null;

                List<CDataObj> SortedList = GetSubsSorted(null,null);

                for ( int i=0; i < SortedList.Count; i++ )
                {
                    CDataObj test1 = SortedList[i].Get1stObjOfSubTree_IgnoreFolders(aFilter);
                    if (test1 != null) return test1;
                }

                return null;
            }
            else
                return null;
        }

        public string Get1stObjOfSubTree_FullName_IgnoreFolders(CDataFilter aFilter)
        {
            CDataObj FirstOfTree = Get1stObjOfSubTree_IgnoreFolders(aFilter);
            // An empty string stands for no match.
            if (FirstOfTree == null)
                return "";
            else
                return FirstOfTree.GetFullName();
        }


        public IList<CDataObj> GetSubTreeFlat(IList<CDataObj> aList, CDataFilter aFilter, bool ignoreFolders)
        {
            // Pre-order in name-sorted child order. Folders are left out of the list when
            // ignoreFolders is set but are still searched, and an object rejected by the filter
            // still has its children visited.
            if (aList == null) aList = new List<CDataObj>();

            //Filtering?
            if ((!ignoreFolders || !(this is CDataFolder))
                   && ((aFilter == null) || (aFilter.Check(this))))
                aList.Add(this);

            if (fSubObj != null)
                for (int i = 0; i < fSubObj.Count; i++)
                {
                    IList<CDataObj> test = fSubObj.Values[i].GetSubTreeFlat(aList, aFilter, ignoreFolders);
                }

            return aList;
        }

        /// <summary>
        /// Gets a list of all sub elements of the element. Contains no recursive search,
        /// the list is limited to the first level of child elements.
        /// </summary>
        /// <param name="aList">A List to use for the returning list. Use null
        /// to create a new list.</param>
        /// <returns>The result list.</returns>
        public List<CDataObj> GetSubsSorted(List<CDataObj> aList, CDataFilter aFilter)
        {
            // Direct children only, appended to the given list. The whole list is then sorted by
            // CompareTo, including any entries it held before.
            if (aList == null) aList = new List<CDataObj>();

            if (fSubObj == null) return aList;

            //Filtering?
            if (aFilter == null)
                aList.AddRange(fSubObj.Values);
            else
            {
                for (int i = 0; i < fSubObj.Count; i++)
                    if (aFilter.Check(fSubObj.Values[i]))
                        aList.Add(fSubObj.Values[i]);
            }
            
            aList.Sort();

            return aList;
        }

        /// <summary>
        /// Gets a list of all sub elements of a specific type of the element.
        /// </summary>
        /// <param name="aList">A List to use for the returning list or
        /// null to create a new list.</param>
        /// <returns>The result list.</returns>
        public List<T> GetTypedSubs<T>(List<T> aList, CDataFilter aFilter) where T : class
        {
            // Direct children only, in name order and not sorted; a child is added when it passes
            // the filter and can be cast to T.
            if (aList == null) aList = new List<T>();

            if (fSubObj == null) return aList;

            for (int i = 0; i < fSubObj.Count; i++)
                if ((aFilter == null) || aFilter.Check(fSubObj.Values[i]))
                    if ((fSubObj.Values[i] as T) != null)
                        aList.Add(fSubObj.Values[i] as T);

            return aList;
        }

        /// <summary>
        /// Compares two data objects for same data.
        /// </summary>
        /// <param name="aDataObj">The other data object to compare.</param>
        /// <returns>True if data is same, else false.</returns>
        public bool IsEqualData(CDataObj aDataObj, bool IgnoreName, bool IgnoreFlags)
        {
            // Compare type and count of subelements.
            if (GetType() != aDataObj.GetType())
                return false;

            // Compare name.
            if (!IgnoreName)
                if (fName != aDataObj.fName)
                    return false;

            // IsSettings is not among the compared flags.
            if (!IgnoreFlags)
                if ((fReadOnly != aDataObj.fReadOnly) ||
                    (fFixObject != aDataObj.fFixObject) ||
                    (fSelectParent != aDataObj.fSelectParent) ||
                    (fInvisible != aDataObj.fInvisible) ||
                    (fInitExpanded != aDataObj.fInitExpanded))
                    return false;


            // Compare num properties.
            if (nSubProp != aDataObj.nSubProp) return false;

            // Compare all properties.
            for (int i = 0; i < nSubProp; i++)
                if (!GetSubProp(i).IsEqual(aDataObj.GetSubProp(i)))
                    return false;

            // Compare num subelements.
            if (nSubObj != aDataObj.nSubObj) return false;

            // Compare each.
            for (int i = 0; i < nSubObj; i++)
                if (!SubObj(i).IsEqualData(aDataObj.SubObj(i), false, IgnoreFlags))
                    return false;

            // Reaching this line means type, name unless ignored, flags unless ignored, every prop
            // by position and every child by name-sorted position all matched. Children are always
            // compared with their names, even when IgnoreName is set for this object.
            return true;
        }

        public string GetTypeName()
        {
            // Type names come from the root's type manager; WriteToXml uses them as element names
            // and ReadFromXml maps them back to types.
            return RootDataObj.DataObjManager.GetTypeNameFromType(this.GetType());
        }

        public string GetTransTypeName()
        {
            return RootDataObj.DataObjManager.GetTransTypeNameFromType(this.GetType());
        }

        public List<string> GetChildTypeNames()
        {
            return RootDataObj.DataObjManager.GetChildTypeNames(this.GetType());
        }

        public List<string> GetChildTransTypeNames()
        {
            return RootDataObj.DataObjManager.GetChildTransTypeNames(this.GetType());
        }

        public List<Type> GetChildTypes()
        {
            return RootDataObj.DataObjManager.GetChildTypes(this.GetType());
        }
    }
}
