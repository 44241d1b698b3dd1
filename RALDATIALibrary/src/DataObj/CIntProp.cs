/*
 * Holds one integer kept between a minimum and a maximum. The Value setter clamps the value and
 * raises the before-change and after-change events. fValueAsObject and CopyDataTo write the fields
 * directly, with no clamping and no events. The value is saved and loaded as one XML element named
 * after the property. The property reports itself read-only when its two limits are equal.
 */
using System;
using RALDATIA.Library.Helper;
using System.Xml;
using RALDATIA.Library.Messages;
using RALDATIA.Library.DataObj;

namespace RALDATIA.Library.DataObj
{
	public class CIntProp : CDataProp
	{
		public CIntProp
			(String aName, CDataObj aParent,
			 Int32 aInitValue,
			 String aDescription, String aCaption)
			: base(aName, aParent, aDescription, aCaption)
		{
			mInitValue = aInitValue;
			mMinValue = Int32.MinValue;
			mMaxValue = Int32.MaxValue;
			// The limits are set before Value, so the start value is clamped against them; with
			// limits 0 and 10, a start value of 12 is stored as 10.
			Value = aInitValue;
		}

		public CIntProp
			(String aName, CDataObj aParent,
			 int aInitValue,
			 int aMinValue, int aMaxValue,
			 String aDescription, String aCaption)
			: base(aName, aParent, aDescription, aCaption)
		{
			mInitValue = aInitValue;
			mMinValue = aMinValue;
			mMaxValue = aMaxValue;
			Value = aInitValue;
		}

		public Int32 Value
		{
			get { return mValue; }
			set
			{
				OnBeforePropertyChange(Name);
				if (value < mMinValue)
				{
					mValue = mMinValue;
				}
				else if (mMaxValue < value)
				{
					mValue = mMaxValue;
				}
				else
				{
					mValue = value;
				}
				OnPropertyChanged(Name);
			}
		}

		public Int32 MinValue
		{
			get { return mMinValue; }
			set { mMinValue = value; }
		}

		public Int32 MaxValue
		{
			get { return mMaxValue; }
			set { mMaxValue = value; }
		}

		public override Object fValueAsObject
		{
			set { mValue = (Int32)value; }
		}

		public override Object ValueAsObject
		{
			get { return Value; }
		}

		/// <summary>
		/// Equal limits leave only one possible value, so the property is read-only even when its
		/// parent is not.
		/// </summary>
		public override Boolean ReadOnly
		{
			get {return (base.ReadOnly ? true : (MinValue == MaxValue));}
		}

		public override string[] GetValueAsOutputString()
		{
			return new[] { Value.ToString() };
		}

		public override void WriteToXml(XmlWriter aWriter)
		{
			CXmlHelper.WriteElementAsInt(aWriter, Name, Value);
		}

		public override void ReadFromXml(XmlReader aReader)
		{
			// The reader is advanced one node first, and a node with another name throws; a loaded
			// value is clamped by the setter.
			aReader.Read();
			if (aReader.Name == Name)
			{
				Value = aReader.ReadElementContentAsInt();
			}
			else
			{
				throw new Exception("XML reading error: wrong name " + aReader.Name);
			}
		}

		public override void CopyDataTo(CDataProp aDataProp)
		{
			((CIntProp)aDataProp).mValue = Value;
			((CIntProp)aDataProp).mInitValue = mInitValue;
			((CIntProp)aDataProp).mMinValue = mMinValue;
			((CIntProp)aDataProp).mMaxValue = mMaxValue;
		}

		/// <summary>
		/// The other side is clamped by its own setter, while this side takes the old value
		/// unchecked. With this at 8 and the other at 3 with limits 0 to 5, the other gets 5 and
		/// this gets 3, so true is returned.
		/// </summary>
		public override Boolean SwapValue(CDataProp aDataProp)
		{
			Int32 tValue = ((CIntProp)aDataProp).Value;
			((CIntProp)aDataProp).Value = mValue;
			mValue = tValue;
			return !IsEqual((CIntProp)aDataProp);
		}

		public override Boolean IsEqual(CDataProp aDataProp)
		{
			return (((CIntProp)aDataProp).Value == Value);
		}

		public Int32 GetValueIfSameName(CIntProp aProp)
		{
			return (Name == aProp.Name) ? aProp.Value : Value;
		}

		private Int32 mValue;
		private Int32 mInitValue;
		/// <summary>
		/// Both constructors overwrite these defaults.
		/// </summary>
		private Int32 mMinValue = Int32.MinValue;
		private Int32 mMaxValue = Int32.MaxValue;
	}
}
