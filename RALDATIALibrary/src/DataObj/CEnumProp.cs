/*
 * Holds the name of one member of an enum type, or null, checked against the list of names taken
 * from that type. It can translate the name for display and write and read it as a string element.
 * Copy, swap and compare cover both the name and the list of allowed names.
 */
using System;
using RALDATIA.Library.Helper;
using System.Collections.Generic;
using System.Xml;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Language;
using RALDATIA.Library.DataObj;

namespace RALDATIA.Library.DataObj
{
	public class CEnumProp : CDataProp
	{
		/// <summary>
		/// Filled in the order of Enum.GetNames, which GetValueIndex relies on for positions.
		/// </summary>
		private List<String> mPossibleValues = new List<String>();

		public CEnumProp
			(String aName, CDataObj aParent,
			 Type aEnumType,
			 String aValue,
			 String aDescription, String aCaption)
			: base(aName, aParent, aDescription, aCaption)
		{
			mPossibleValues.Clear();
			mPossibleValues.AddRange(Enum.GetNames(aEnumType));

			mEnumType = aEnumType;
			Value = aValue;
		}

		public String Value
		{
			get { return mValue; }
			// Null or empty clears the value to null. A name not in the list throws after
			// BeforePropertyChange has already fired, so PropertyChanged is then not raised.
			set
			{
				OnBeforePropertyChange(Name);
				if (!String.IsNullOrEmpty(value))
				{
					if (mPossibleValues.Contains(value))
					{
						mValue = value;
					}
					else
					{
						throw new Exception("illegal enum name " + value);
					}
				}
				else
				{
					mValue = null;
				}
				OnPropertyChanged(Name);
			}
		}

		public Type EnumType
		{
			get { return mEnumType; }
		}

		/// <summary>
		/// Returns a copy, so callers cannot change the allowed names.
		/// </summary>
		public List<String> GetPossibleValues()
		{
			return new List<String>(mPossibleValues);
		}
		
		/// <summary>
		/// Position of the current name in the allowed list, or -1 when the value is null.
		/// </summary>
		public Int32 GetValueIndex
		{
			get { return mPossibleValues.IndexOf(Value); }
		}

		/// <summary>
		/// Enum values are stored by member name; anything else is cast to String. Neither path
		/// checks the allowed list or raises events.
		/// </summary>
		public override Object fValueAsObject
		{
			set
			{
				if (value is Enum)
				{
					mValue = ((Enum)value).ToString();
				}
				else
				{
					mValue = (String)value;
				}
			}
		}

		public override Object ValueAsObject
		{
			get { return Value; }
		}

		public override string[] GetValueAsOutputString()
		{
			return new[] { CLng.TranslateEnumString(CLng.EDest.EGUI, mEnumType, Value) };
		}

		public override void WriteToXml(XmlWriter aWriter)
		{
			CXmlHelper.WriteElementAsString(aWriter, Name, Value);
		}

		/// <summary>
		/// The read string passes the validating setter, so an empty element gives null and an
		/// unknown name throws.
		/// </summary>
		public override void ReadFromXml(XmlReader aReader)
		{
			Boolean hBool = aReader.Read();
			if (aReader.Name == Name)
			{
				Value = aReader.ReadElementContentAsString();
			}
			else
			{
				throw new Exception("XML reading error: wrong name " + aReader.Name);
			}
		}

		/// <summary>
		/// If both share one list instance, the target first gets its own list so that adding does
		/// not grow the shared list while reading it. Otherwise the names the target already holds
		/// are replaced by these.
		/// </summary>
		public override void CopyDataTo(CDataProp aDataProp)
		{
			if (((CEnumProp)aDataProp).mPossibleValues == mPossibleValues)
			{
				((CEnumProp)aDataProp).mPossibleValues = new List<String>();
			}
			else
			{
				((CEnumProp)aDataProp).mPossibleValues.Clear();
			}
			((CEnumProp)aDataProp).mPossibleValues.AddRange(mPossibleValues);
			((CEnumProp)aDataProp).mValue = Value;
		}

		public override Boolean SwapValue(CDataProp aDataProp)
		{
			// The exchange happens only when the list or the value differ. The target's list is
			// copied first because it is cleared before this side refills its own. The target's
			// setter checks the moved value against the list it has just received.
			Boolean isDifferent = !IsEqual(aDataProp);
			if (isDifferent)
			{
				List<String> tPossValues = new List<String>(((CEnumProp)aDataProp).mPossibleValues);
				String tValue = ((CEnumProp)aDataProp).Value;

				((CEnumProp)aDataProp).mPossibleValues.Clear();
				((CEnumProp)aDataProp).mPossibleValues.AddRange(mPossibleValues);
				((CEnumProp)aDataProp).Value = mValue;

				mPossibleValues.Clear();
				mPossibleValues.AddRange(tPossValues);
				mValue = tValue;
			}
			return isDifferent;
		}

		/// <summary>
		/// The lists must match item by item in order, and the values must match as well.
		/// </summary>
		public override Boolean IsEqual(CDataProp aDataProp)
		{
			if ((aDataProp as CEnumProp).mPossibleValues.Count != mPossibleValues.Count)
			{
				return false;
			}
			for (Int32 i = 0; i < mPossibleValues.Count; i++)
			{
				if ((aDataProp as CEnumProp).mPossibleValues[i] != mPossibleValues[i])
				{
					return false;
				}
			}
			if ((aDataProp as CEnumProp).Value != Value)
			{
				return false;
			}
			return true;
		}

		public String GetValueIfSameName(CStringProp aProp)
		{
			return (Name == aProp.Name) ? aProp.Value : Value;
		}

		private String mValue;
		private Type mEnumType;
	}
}
