/*
 * Holds one double clamped into [MinValue, MaxValue], with an optional unit for formatted output.
 * The property is read-only when both limits are equal. It writes itself to XML as one element
 * whose name is the encoded property name, and reads the value back through the clamping setter.
 */
using System;
using RALDATIA.Library.Helper;
using RALDATIA.Library.Units;
using System.Xml;
using RALDATIA.Library.Language;
using RALDATIA.Library.Messages;
using RALDATIA.Library.DataObj;

namespace RALDATIA.Library.DataObj
{
	public class CDoubleProp : CDataProp
	{
		/// <summary>
		/// The chained constructor assigns the initial value while the limits are still the Double
		/// extremes, so aInitValue is stored unclamped; only later writes to Value are clamped to
		/// aMinValue and aMaxValue.
		/// </summary>
		public CDoubleProp
			(String aName, CDataObj aParent,
			 Double aInitValue,
			 Double aMinValue, Double aMaxValue,
			 String aDescription, String aCaption, CUnit aUnit)
			: this(aName, aParent, aInitValue, aDescription, aCaption, aUnit)
		{
			mMinValue = aMinValue;
			mMaxValue = aMaxValue;
		}

		public CDoubleProp
			(String aName, CDataObj aParent,
			 Double aInitValue,
			 String aDescription, String aCaption, CUnit aUnit)
			: base(aName, aParent, aDescription, aCaption)
		{
			mInitValue = aInitValue;
			Value = aInitValue;
			mUnit = aUnit;
		}

		public Double Value
		{
			get { return mValue; }
			// Clamps before storing: with limits 0 and 10, setting 12 stores 10 and setting -1
			// stores 0. BeforePropertyChange fires even when the stored value ends up the same.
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

		public Double MinValue
		{
			get { return mMinValue; }
			set { mMinValue = value; }
		}

		public Double MaxValue
		{
			get { return mMaxValue; }
			set { mMaxValue = value; }
		}

		public String MinValueUnit
		{
			get 
			{
				return ((mUnit == null)
							? mMinValue.ToString()
							: mUnit.GetFormattedValuePlusUnit(mMinValue));
			}
		}

		public String MaxValueUnit
		{
			get
			{
				return ((mUnit == null)
							? mMaxValue.ToString()
							: mUnit.GetFormattedValuePlusUnit(mMaxValue));
			}
		}

		/// <summary>
		/// Assigns the field directly, bypassing the clamping and the events.
		/// </summary>
		public override Object fValueAsObject
		{
			set { mValue = (Double)value; }
		}

		public override Object ValueAsObject
		{
			get { return Value; }
		}

		public CUnit Unit
		{
			get { return mUnit; }
			set { mUnit = value; }
		}

		/// <summary>
		/// Equal limits leave only one possible value, so the property counts as read-only even
		/// when the parent is not.
		/// </summary>
		public override Boolean ReadOnly
		{
			get { return base.ReadOnly ? true : (MinValue == MaxValue); }
		}

		public override string[] GetValueAsOutputString()
		{
			return new[] { GetFormattedValuePlusUnit() };
		}

		public String GetFormattedValue()
		{
			return ((mUnit != null)
						? mUnit.GetFormattedValue(Value)
						: Value.ToString());
		}

		public String GetFormattedValuePlusUnit()
		{
			return ((mUnit != null)
						? mUnit.GetFormattedValuePlusUnit(Value)
						: Value.ToString());
		}

		public override void WriteToXml(XmlWriter aWriter)
		{
			// Names such as "f_ctk(0,05)" are not XML names; they are written encoded.
			CXmlHelper.WriteElementAsDouble(aWriter, XmlConvert.EncodeLocalName(Name), Value);
		}

		public override void ReadFromXml(XmlReader aReader)
		{
			Boolean hBool = aReader.Read();
			if (XmlConvert.DecodeName(aReader.Name) == Name)
			{
				Value = aReader.ReadElementContentAsDouble();
			}
			else
			{
				throw new Exception("XML reading error: wrong name " + aReader.Name);
			}
		}

		/// <summary>
		/// Copies the value, the initial value and both limits, but not the unit, and raises no
		/// events.
		/// </summary>
		public override void CopyDataTo(CDataProp aDataProp)
		{
			((CDoubleProp)aDataProp).mValue = Value;
			((CDoubleProp)aDataProp).mInitValue = mInitValue;
			((CDoubleProp)aDataProp).mMinValue = mMinValue;
			((CDoubleProp)aDataProp).mMaxValue = mMaxValue;
		}

		/// <summary>
		/// The target stores this value through its setter, so it is clamped to the target's own
		/// limits; this side takes the target's previous value unclamped.
		/// </summary>
		public override Boolean SwapValue(CDataProp aDataProp)
		{
			Double tValue = ((CDoubleProp)aDataProp).Value;
			((CDoubleProp)aDataProp).Value = mValue;
			mValue = tValue;
			return !IsEqual((CDoubleProp)aDataProp);
		}

		public override Boolean IsEqual(CDataProp aDataProp)
		{
			return ((CDoubleProp)aDataProp).Value.Equals(Value);
		}

		public Double GetValueIfSameName(CDoubleProp aProp)
		{
			return (Name == aProp.Name) ? aProp.Value : Value;
		}

		private Double mValue;
		private Double mInitValue;
		private Double mMinValue = Double.MinValue;
		private Double mMaxValue = Double.MaxValue;
		private CUnit mUnit;
	}
}
