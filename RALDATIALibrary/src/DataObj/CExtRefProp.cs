/*
 * References a CDataObj of type T, kept as a full name and resolved lazily through an external
 * root, with optional allowed types and a filter. Setting FullName drops the cached object, and
 * the next read of Value looks the name up with GetObj on the external root. Setting Value stores
 * the object and its full name together. XML keeps only the full name, which is passed through the
 * parent's replacement lookup when read back. The static helpers walk a data object tree and
 * collect the external reference properties in it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using RALDATIA.Library.Helper;
using RALDATIA.Library.Language;
using RALDATIA.Library.Messages;
using RALDATIA.Library.DataObj;

namespace RALDATIA.Library.DataObj
{
	public class CExtRefProp<T> : CDataProp, IExtRefProp, IRefProp where T : CDataObj
	{
		public CExtRefProp
			(String aName, CDataObj aParent,
			String aFullName, CRootDataObj aExtRoot, Type[] aTypes,
			String aDescription, String aCaption)
			: this(aName, aParent, aFullName, aExtRoot, aTypes, null, aDescription, aCaption)
		{
		}

		/// <summary>
		/// Starts with an empty full name. A non-empty aFullName is applied through the setters, so
		/// BeforePropertyChange and PropertyChanged fire during construction.
		/// </summary>
		public CExtRefProp
			(String aName, CDataObj aParent,
			String aFullName, CRootDataObj aExtRoot, Type[] aTypes, CDataFilter aFilter,
			String aDescription, String aCaption)
			: base(aName, aParent, aDescription, aCaption)
		{
			mFullName = "";
			mExtRoot = aExtRoot;
			mTypes = aTypes;
			mFilter = aFilter;
			
			if (!String.IsNullOrEmpty(aFullName))
			{
				Value = null;
				FullName = aFullName;
			}
		}

		public String FullName
		{
			get { return mFullName; }
			set
			{
				OnBeforePropertyChange(Name);
				mFullName = value;
				mValue = null;
				OnPropertyChanged(Name);
			}
		}

		/// <summary>
		/// Returns the cached object when present. Otherwise it resolves mFullName through the
		/// external root and caches the result, which is null when the lookup finds nothing of type
		/// T. An empty full name gives null.
		/// </summary>
		public T Value
		{
			get
			{
				if (mValue != null)
				{
					return mValue;
				}
				if (!String.IsNullOrEmpty(mFullName))
				{
					mValue = mExtRoot.GetObj(mFullName) as T;
					return mValue;
				}
				return null;
			}
			// Null stores an empty full name; otherwise the name is taken from the object.
			set
			{
				OnBeforePropertyChange(Name);
				mValue = value;
				mFullName = (value == null) ? "" : value.GetFullName();
				OnPropertyChanged(Name);
			}
		}

		/// <summary>
		/// A string is taken as a full name and drops the cached object, so the next read of Value
		/// looks it up again; no events fire.
		/// </summary>
		public override Object fValueAsObject
		{
			set
			{
				if (value is String)
				{
					mFullName = (String)value;
					mValue = null;
				}
				else
				{
					mValue = (T)value;
					mFullName = (value == null) ? "" : ((T)value).GetFullName();
				}
			}
		}

		public override Object ValueAsObject
		{
			get { return Value; }
		}

		public CDataObj ValueAsDataObj
		{
			get { return Value; }
		}

		public Type Type
		{
			get { return typeof(T); }
		}

		public String TypeName
		{
			get { return mExtRoot.DataObjManager.GetTypeNameFromType(Type); }
		}
		public String TransTypeName
		{
			get { return mExtRoot.DataObjManager.GetTransTypeNameFromType(Type); }
		}

		public String ValueTypeName
		{
			get
			{
				if (Value != null)
				{
					return mExtRoot.DataObjManager.GetTypeNameFromType(Value.GetType());
				}
				return "";
			}
		}

		public String ValueTransTypeName
		{
			get
			{
				if (Value != null)
				{
					return mExtRoot.DataObjManager.GetTransTypeNameFromType(Value.GetType());
				}
				return "";
			}
		}

		public Type[] Types
		{
			get { return mTypes; }
		}

		public CDataFilter Filter
		{
			get { return mFilter; }
		}

		public CRootDataObj ExtRoot
		{
			get { return mExtRoot; }
		}

		public override string[] GetValueAsOutputString()
		{
			return new[] { (Value == null) ? "" : Value.Name };
		}

		public override void WriteToXml(XmlWriter aWriter)
		{
			CXmlHelper.WriteElementAsString(aWriter, Name, FullName);
		}

		/// <summary>
		/// Expects the element named Name after advancing one node, else throws. The read name is
		/// mapped through the parent, so Parent must be set.
		/// </summary>
		public override void ReadFromXml(XmlReader aReader)
		{
			String tFullName = "";

			Boolean hBool = aReader.Read();
			if (aReader.Name == Name)
			{
				tFullName = aReader.ReadElementContentAsString();
			}
			else
			{
				throw new Exception("XML reading error: wrong name " + aReader.Name);
			}

			FullName = Parent.GetReferenceReplacementName(tFullName);
		}

		/// <summary>
		/// The full name goes through the target's setter, which raises its events and clears its
		/// cached object; the root is assigned directly.
		/// </summary>
		public override void CopyDataTo(CDataProp aDataProp)
		{
			(aDataProp as CExtRefProp<T>).FullName = FullName;
			(aDataProp as CExtRefProp<T>).mExtRoot = mExtRoot;
		}

		/// <summary>
		/// Full names and roots are exchanged only when either differs. Each side's cache is
		/// cleared by the FullName setter and resolved again on the next read.
		/// </summary>
		public override Boolean SwapValue(CDataProp aDataProp)
		{
			Boolean isDifferent = !IsEqual(aDataProp);
			if (isDifferent)
			{
				String tFullName = ((CExtRefProp<T>)aDataProp).FullName;
				((CExtRefProp<T>)aDataProp).FullName = FullName;
				FullName = tFullName;

				CRootDataObj tExtRoot = ((CExtRefProp<T>)aDataProp).ExtRoot;
				((CExtRefProp<T>)aDataProp).mExtRoot = mExtRoot;
				mExtRoot = tExtRoot;
			}
			return isDifferent;
		}

		/// <summary>
		/// Compares the stored full names and the root references, not the resolved objects.
		/// </summary>
		public override Boolean IsEqual(CDataProp aDataProp)
		{
			return ((((CExtRefProp<T>)aDataProp).FullName == FullName)
				&& (((CExtRefProp<T>)aDataProp).mExtRoot == mExtRoot));
		}

		/// <summary>
		/// A second filter wraps the existing one and the new one in a CDataFilterList; each
		/// further call nests the previous filter one level deeper.
		/// </summary>
		public void AddFilter(CDataFilter aFilter)
		{
			if (mFilter != null)
			{
				mFilter = new CDataFilterList(new[] { mFilter, aFilter });
			}
			else
			{
				mFilter = aFilter;
			}
		}

		//---------------------------------------------------------------------------
		#region " static methods "
		public  static SortedList<String,IExtRefProp> GetExtRefsByValueNames(CDataObj aDataObj, SortedList<String,IExtRefProp> aList)
		{
			// Walks depth first, sub-properties before sub-objects, keyed by full name. When
			// several properties share a full name, only the first one found is kept. Passing null
			// starts a new list.
			if (aList == null)
			{
				aList = new SortedList<String,IExtRefProp>();
			}
			for (int i = 0; i < aDataObj.nSubProp; i++)
			{
				IExtRefProp tExtRefProp = aDataObj.GetSubProp(i) as IExtRefProp;
				if (tExtRefProp != null)
				{
					if (!aList.ContainsKey(tExtRefProp.FullName))
					{
						aList.Add(tExtRefProp.FullName, tExtRefProp);
					}
				}
			}
			for (int i = 0; i < aDataObj.nSubObj; i++)
			{
				GetExtRefsByValueNames(aDataObj.SubObj(i), aList);
			}
			return aList;
		}

		/// <summary>
		/// Same walk as above, but every reference property is added, duplicates included.
		/// </summary>
		public  static List<IExtRefProp> GetExtRefs(CDataObj aDataObj, List<IExtRefProp> aList)
		{
			if (aList == null)
			{
				aList = new List<IExtRefProp>();
			}
			for (int i = 0; i < aDataObj.nSubProp; i++)
			{
				IExtRefProp tExtRefProp = aDataObj.GetSubProp(i) as IExtRefProp;
				if (tExtRefProp != null)
				{
					aList.Add(tExtRefProp);
				}
			}
			for (int i = 0; i < aDataObj.nSubObj; i++)
			{
				GetExtRefs(aDataObj.SubObj(i), aList);
			}
			return aList;
		}

		#endregion

		private String mFullName;
		private T mValue;
		private Type[] mTypes;
		private CDataFilter mFilter;
		private CRootDataObj mExtRoot;
	}
}
