using System;
using System.Xml;
using RALDATIA.Library.Helper;

namespace RALDATIA.Library.DataObj
{
	public class CStringProp : CDataProp
	{
		public CStringProp
			(String aName, CDataObj aParent,
			 String aValue,
			 String aDescription, String aCaption)
			: base(aName, aParent, aDescription, aCaption)
		{
			Value = aValue;
		}

		/// <summary>
		/// Derived properties may store the value in another form (CPasswordProp stores cipher
		/// text); saving, reading, copying and swapping use the stored form.
		/// </summary>
		public virtual String Value
		{
			get { return mValue; }
			set { SetStoredValue(value); }
		}

		private void SetStoredValue(String aValue)
		{
			OnBeforePropertyChange(Name);
			mValue = aValue;
			OnPropertyChanged(Name);
		}

		public override Object fValueAsObject
		{
			set { mValue = (String)value; }
		}

		public override Object ValueAsObject
		{
			get { return Value; }
		}

		public override string[] GetValueAsOutputString()
		{
			return new[] { Value };
		}

		public override void WriteToXml(XmlWriter aWriter)
		{
			CXmlHelper.WriteElementAsString(aWriter, Name, mValue);
		}

		public override void ReadFromXml(XmlReader aReader)
		{
			Boolean hBool = aReader.Read();
			if (aReader.Name == Name)
			{
				SetStoredValue(aReader.ReadElementContentAsString());
			}
			else
			{
				throw new Exception("XML reading error: wrong name " + aReader.Name);
			}
		}

		public override void CopyDataTo(CDataProp aDataProp)
		{
			((CStringProp)aDataProp).mValue = mValue;
		}

		/// <summary>
		/// The other side raises its change events, this side is written directly; true when the
		/// values differ.
		/// </summary>
		public override Boolean SwapValue(CDataProp aDataProp)
		{
			String tValue = ((CStringProp)aDataProp).mValue;
			((CStringProp)aDataProp).SetStoredValue(mValue);
			mValue = tValue;
			return !IsEqual(aDataProp);
		}

		public override Boolean IsEqual(CDataProp aDataProp)
		{
			return ((CStringProp)aDataProp).mValue == mValue;
		}

		private String mValue;
	}
}
