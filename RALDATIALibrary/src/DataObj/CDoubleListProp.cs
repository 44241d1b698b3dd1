/*
 * Holds an ordered list of doubles with count limits, an increment and an optional unit for
 * formatting. It is written to XML as an element holding one "Item" child per value. The count
 * limits, increment, value limits and symmetry flag are stored and exposed here but not applied to
 * the list by this class. Formatting goes through the unit when one is set and falls back to
 * ToString otherwise.
 */
using System;
using RALDATIA.Library.Helper;
using RALDATIA.Library.Units;
using System.Collections.Generic;
using System.Xml;
using RALDATIA.Library.Messages;
using RALDATIA.Library.DataObj;

namespace RALDATIA.Library.DataObj
{
	public class CDoubleListProp : CDataProp
	{
		/// <summary>
		/// Chains to the shorter constructor, then sets the value limits, which otherwise stay at
		/// the Double extremes.
		/// </summary>
		public CDoubleListProp
			(String aName, CDataObj aParent,
			Double[] aValues,
			Int32 aMinCount, Int32 aMaxCount,		Int32 aIncrement,
			Double aMinValue, Double aMaxValue,
			String aDescription, String aCaption, CUnit aUnit)
			: this(aName, aParent, aValues, aMinCount, aMaxCount, aIncrement, aDescription, aCaption, aUnit)
		{
			mMinValue = aMinValue;
			mMaxValue = aMaxValue;
		}

		public CDoubleListProp
			(String aName, CDataObj aParent,
			Double[] aValues,
			Int32 aMinCount, Int32 aMaxCount, Int32 aIncrement,
			String aDescription, String aCaption, CUnit aUnit)
			: base(aName, aParent, aDescription, aCaption)
		{
			// The list is copied, so later changes to aValues do not reach this property.
			mValue = new List<Double>(aValues);
			mMinCount = aMinCount;
			mMaxCount = aMaxCount;
			mIncrement = aIncrement;
			mUnit = aUnit;
		}

		/// <summary>
		/// The getter returns the live list, so Add or Clear on it change the value without any
		/// events; the setter copies the given list and raises both events.
		/// </summary>
		public List<Double> Value
		{
			get { return mValue; }
			set
			{
				OnBeforePropertyChange(Name);
				mValue = new List<Double>(value);
				OnPropertyChanged(Name);
			}
		}

		public Int32 MinCount
		{
			get { return mMinCount; }
			set { mMinCount = value; }
		}

		public Int32 MaxCount
		{
			get { return mMaxCount; }
			set { mMaxCount = value; }
		}

		public Int32 Increment
		{
			get { return mIncrement; }
			set { mIncrement = value; }
		}

		private Double mMinValue = Double.MinValue;

		public Double MinValue
		{
			get { return mMinValue; }
			set { mMinValue = value; }
		}

		private Double mMaxValue = Double.MaxValue;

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
		/// Stores the given list itself without copying and raises no events.
		/// </summary>
		public override Object fValueAsObject
		{
			set { mValue = (List<Double>)value; }
		}

		public override Object ValueAsObject
		{
			get { return Value; }
		}

		public CUnit Unit
		{
			get { return mUnit; }
		}

		public Boolean AssureSymmetry
		{
			get { return mSymmetric; }
			set { mSymmetric = value; }
		}

		/// <summary>
		/// One entry per list item, each formatted with the unit when present; an empty list gives
		/// an empty array.
		/// </summary>
		public override string[] GetValueAsOutputString()
		{
			Int32 tCount = Value.Count;
			
			String[] ty = new String[tCount];
			for (int ix=0; ix<tCount; ix++)
			{
				ty[ix] = GetFormattedValuePlusUnit(ix);
			}
			return ty;
		}

		public String GetFormattedValue(Int32 aIndex)
		{
			return ((mUnit != null)
						? mUnit.GetFormattedValue(Value[aIndex])
						: Value[aIndex].ToString());
		}

		public String GetFormattedValuePlusUnit(Int32 aIndex)
		{
			return ((mUnit != null)
						? mUnit.GetFormattedValuePlusUnit(Value[aIndex])
						: Value[aIndex].ToString());
		}

		public override void WriteToXml(XmlWriter aWriter)
		{
			aWriter.WriteStartElement(Name);
			for (Int32 i = 0; i < Value.Count; i++)
			{
				CXmlHelper.WriteElementAsDouble(aWriter, "Item", Value[i]);
			}
			aWriter.WriteEndElement();
		}

		/// <summary>
		/// The list is cleared in place and refilled from "Item" children without events; any other
		/// child name throws. If the first node read is not named Name, the list is left as it was.
		/// </summary>
		public override void ReadFromXml(XmlReader aReader)
		{
			Boolean hBool = aReader.Read();
			if (aReader.Name == Name)
			{
				Value.Clear();
				while (CXmlHelper.ReadToNextElement(aReader))
				{
					if (aReader.Name == "Item")
					{
						Value.Add(aReader.ReadElementContentAsDouble());
					}
					else
					{
						throw new Exception("XML reading error: wrong name " + aReader.Name);
					}
				}
			}
		}

		/// <summary>
		/// The target gets its own copy of the list. The value limits are not copied.
		/// </summary>
		public override void CopyDataTo(CDataProp aDataProp)
		{
			((CDoubleListProp)aDataProp).mValue = new List<Double>(Value);
			((CDoubleListProp)aDataProp).MinCount = MinCount;
			((CDoubleListProp)aDataProp).MaxCount = MaxCount;
			((CDoubleListProp)aDataProp).Increment = Increment;
		}

		/// <summary>
		/// Exchanges only when the lists differ. The target's setter copies this list, while this
		/// property takes over the target's previous list instance.
		/// </summary>
		public override Boolean SwapValue(CDataProp aDataProp)
		{
			Boolean isDifferent = !IsEqual(aDataProp);
			if (isDifferent)
			{
				List<Double> tValue = ((CDoubleListProp)aDataProp).Value;
				((CDoubleListProp)aDataProp).Value = mValue;
				mValue = tValue;
			}
			return isDifferent;
		}

		/// <summary>
		/// Equal only with the same count and the same item at each position, so {1,2} and {2,1}
		/// differ.
		/// </summary>
		public override Boolean IsEqual(CDataProp aDataProp)
		{
			if (((CDoubleListProp)aDataProp).Value.Count != Value.Count)
			{
				return false;
			}
			for (Int32 i = 0; i < Value.Count; i++)
			{
				if (((CDoubleListProp)aDataProp).Value[i] != Value[i])
				{
					return false;
				}
			}
			return true;
		}

		public List<Double> GetValueIfSameName(CDoubleListProp aProp)
		{
			return (Name == aProp.Name) ? aProp.Value : Value;
		}

		private List<Double> mValue;
		private Int32 mMinCount;
		private Int32 mMaxCount;
		private Int32 mIncrement;
		private CUnit mUnit;
		private Boolean mSymmetric = false;
	}
}
