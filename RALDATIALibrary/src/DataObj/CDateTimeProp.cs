/*
 * Holds one DateTime value, written to and read from XML as a single element named after the
 * property.
 */
using System;
using RALDATIA.Library.Messages;
using System.Xml;
using RALDATIA.Library.DataObj;
using RALDATIA.Library.Helper;

namespace RALDATIA.Library.DataObj
{
	public class CDateTimeProp : CDataProp
	{
		public CDateTimeProp
			(String aName, CDataObj aParent,
			 DateTime aValue,
			 String aDescription, String aCaption)
			: base(aName, aParent, aDescription, aCaption)
		{
			Value = aValue;
		}

		public DateTime Value
		{
			get { return mValue; }
			set
			{
				OnBeforePropertyChange(Name);
				mValue = value;
				OnPropertyChanged(Name);				
			}
		}

		public override Object fValueAsObject
		{
			set { mValue = (DateTime)value; }
		}

		public override Object ValueAsObject
		{
			get { return Value; }
		}

		public String ValueAsShortDateString
		{
			get { return Value.ToShortDateString(); }
		}

		public String ValueAsShortTimeString
		{
			get { return Value.ToShortTimeString(); }
		}

		public override string[] GetValueAsOutputString()
		{
			// The short date and the short time are joined by "x" into a single output entry.
			return new[] { ValueAsShortDateString + "x" + ValueAsShortTimeString };
		}

		public override void WriteToXml(XmlWriter aWriter)
		{
			CXmlHelper.WriteElementAsDateTime(aWriter, Name, Value);
		}

		/// <summary>
		/// Advances one node and expects the element named Name there; any other name throws.
		/// </summary>
		public override void ReadFromXml(XmlReader aReader)
		{
			Boolean hBool = aReader.Read();
			if (aReader.Name == Name)
			{
				Value = aReader.ReadElementContentAsDateTime();
			}
			else
			{
				throw new Exception("XML reading error: wrong name " + aReader.Name);
			}
		}

		/// <summary>
		/// Writes the target's field directly, so the target raises no change events.
		/// </summary>
		public override void CopyDataTo(CDataProp aDataProp)
		{
			((CDateTimeProp)aDataProp).mValue = Value;
		}

		public override Boolean SwapValue(CDataProp aDataProp)
		{
			// The target takes this value through its setter, which raises its events; this side
			// is set without events. After the exchange the two differ exactly when they differed
			// before, so the result reports whether anything changed.
			DateTime tValue = ((CDateTimeProp)aDataProp).Value;
			((CDateTimeProp)aDataProp).Value = mValue;
			mValue = tValue;
			return !IsEqual((CDateTimeProp)aDataProp);
		}

		public override Boolean IsEqual(CDataProp aDataProp)
		{
			return ((CDateTimeProp)aDataProp).Value.Equals(Value);
		}

		public DateTime GetValueIfSameName(CDateTimeProp aProp)
		{
			return (Name == aProp.Name) ? aProp.Value : Value;
		}

		private DateTime mValue;		
	}
}
