/*
 * Base for named values held under a CDataObj parent. Each subclass stores one value and
 * implements XML writing and reading, copying, swapping, comparing and output strings. This class
 * holds the name, parent, description and caption, and raises the change events. The constructor
 * registers the new property with its parent, and read-only state and data messages come from that
 * parent. Subclass Value setters raise BeforePropertyChange before storing and PropertyChanged
 * after, and Clone relies on CopyDataTo to fill the copy.
 */
using System;
using RALDATIA.Library.Helper;
using RALDATIA.Library.Messages;
using System.ComponentModel;
using System.Xml;
using RALDATIA.Library.Language;
using RALDATIA.Library.Units;

namespace RALDATIA.Library.DataObj
{
	public abstract class CDataProp : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Registration runs after name and parent are set but before description and caption, so
		/// AddSubProp sees the property without those two.
		/// </summary>
		public CDataProp(string aName, CDataObj aParent, string aDescription, string aCaption)
		{
			mName = aName;
			mParent = aParent;
			if (mParent != null)
			{
				mParent.AddSubProp(this);
			}

			mDescription = aDescription;
			mCaption = aCaption;
		}

		public string Name
		{
			get { return mName; }
		}

		public CDataObj Parent
		{
			get { return mParent; }
		}

		public string Description
		{
			get { return mDescription; }
			set { mDescription = value; }
		}

		public string Caption
		{
			get { return mCaption; }
		}

		public virtual bool ReadOnly
		{
			get
			{
				if (Parent != null)
				{
					return Parent.ReadOnly;
				}
				return false;
			}
		}

		public CDataProp Clone()
		{
			// MemberwiseClone shares reference fields with the original; the handler lists are
			// cleared so listeners of the original never hear the clone, and CopyDataTo then
			// refreshes the values.
			CDataProp tClone = (CDataProp) MemberwiseClone();
			tClone.PropertyChanged = null;
			tClone.BeforePropertyChange = null;
			CopyDataTo(tClone);
			return tClone;
		}

		public abstract Object fValueAsObject { set; }

		public abstract Object ValueAsObject { get; }

		/// <summary>
		/// True when any of the given properties has this name; an empty argument list gives false.
		/// </summary>
		public bool IsSameName(params CDataProp[] aDataProps)
		{
			for (Int32 i = 0; i < aDataProps.Length; i++)
			{
				if (aDataProps[i].Name == mName)
				{
					return true;
				}
			}
			return false;
		}

		public abstract void WriteToXml(XmlWriter aWriter);

		public abstract void ReadFromXml(XmlReader aReader);

		public abstract void CopyDataTo(CDataProp aDataProp);

		public abstract Boolean SwapValue(CDataProp aDataProp);

		public abstract Boolean IsEqual(CDataProp aDataProp);

		public virtual CMessages GetDataMsgs()
		{
			if (Parent != null)
			{
				return Parent.GetDataPropMsgs(this, null);
			}
			return null;
		}

		public abstract String[] GetValueAsOutputString();

		/// <summary>
		/// Builds one line from the translated description, cut before its first "ValueName", then
		/// a fixed marker, then the caption plus "|" (or "s" when the caption is empty), then each
		/// output value. All values but the last are followed by "&amp;#19" and, with an empty
		/// caption, "s"; the last is followed by "&amp;#17". Example: empty caption and values
		/// {"1","2"} end in "s1&amp;#19s2&amp;#17". With no values, nothing follows the caption
		/// part.
		/// </summary>
		public String ToOutputString()
		{
			String[] tature = GetValueAsOutputString();
			String tString = (Caption == "") ? "s" : "";
			String tTile = CLng.TranslateString(CLng.EDest.EGUI, Description);
			tTile = (tTile.Contains("ValueName") ? tTile.Substring(0, tTile.IndexOf("ValueName")) : tTile);
			tTile += ":#12&#02"
				+ ((Caption == "") ? tString : Caption + "|");
			if (tature.Length > 0) 
			{
				for (Int32 ix = 0; ix < tature.Length - 1; ix++)
				{
					tTile += tature[ix] + "&#19" + tString;
				}
				tTile += tature[tature.Length - 1] + "&#17";
			}
			return tTile;
		}

		protected void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		public event PropertyChangingEventHandler BeforePropertyChange;

		protected virtual void OnBeforePropertyChange(string propertyName)
		{
			if (BeforePropertyChange != null)
			{
				BeforePropertyChange(this, new PropertyChangingEventArgs(propertyName));
			}
		}

		//---------------------------------------------------------------------------
		#region " attributes "

		private String mName;
		private CDataObj mParent;
		private String mDescription;
		private String mCaption;
		#endregion
	}
}
