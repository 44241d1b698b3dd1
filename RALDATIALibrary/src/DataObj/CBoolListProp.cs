/*
 * Holds an ordered list of Boolean flags as a data property of a CDataObj. Assigning a whole list
 * raises change notifications, and the property can round-trip through XML, copy, swap and compare
 * entry by entry. Every method that takes a CDataProp casts it to CBoolListProp, so passing
 * another property type throws InvalidCastException. The XML form is one element named after the
 * property, holding one child element per entry, and ReadFromXml expects the same shape.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using RALDATIA.Library.Helper;
using RALDATIA.Library.Language;




namespace RALDATIA.Library.DataObj
{
	public class CBoolListProp : CDataProp
	{
		List <Boolean> fValue;
		//--------------------------------  Constructor  ----------------------
		public CBoolListProp (String aName, CDataObj aParent, Boolean [] aValues, String aDescription, string aCaption)
			: base (aName, aParent, aDescription, aCaption)
		{
			// Copies the array into a new list, so later edits to the caller's array do not reach
			// this property; a null array throws here.
			fValue = new List <Boolean> (aValues);
		}
		//---------------------------------  PropValue-----------------------
		public List <Boolean> Value
		{
			get
			{
				return fValue;
			}
			set
			{
				OnBeforePropertyChange (Name);
				// Stores a copy of the incoming list. The getter, though, hands out the internal
				// list itself, so edits made through it skip both notifications.
				fValue = new List <Boolean> (value);
				OnPropertyChanged (Name);
			}
		}
		//---------------------------------  fValueAsObject-------------------
		public override Object fValueAsObject
		{
			set
			{
				// Takes the given object as the list itself, with no copy and without the
				// before/after notifications that the Value setter raises.
				fValue = (List <Boolean>) value;
			}
		}
		//-----------------------------  ValueAsObject-----------------------
		public override object ValueAsObject
		{
			get
			{
				return Value;
			}
		}
		//-------------------------  GetValueAsOutputString-------------------
		public override String [] GetValueAsOutputString ()
		{
			// Produces one string per entry; an empty list yields an empty array.
			int lCount = Value.Count;
			String [] lStrings = new String [lCount];
			for (int lIdx = 0; lIdx < lCount; lIdx++)
			{
				lStrings[lIdx] = GetFormattedValue (lIdx);
			}
			return lStrings;
		}
		//---------------------------  GetFormattedValue ---------------------
		public String GetFormattedValue (int aIndex)
		{
			// Uses Boolean.ToString, so entries read "True" or "False" and are not passed through
			// the translation that CBoolProp applies.
			return Value [aIndex].ToString ();
		}
		//--------------------------------  WriteToXml -----------------------
		public override void WriteToXml (XmlWriter aWriter)
		{
      aWriter.WriteStartElement (Name);
			for (int lIdx = 0; lIdx < Value.Count; lIdx++)
			{
				CXmlHelper.WriteElementAsBoolean (aWriter, A.b.av (7084), Value [lIdx]);
			}
      aWriter.WriteEndElement ();
		}
		//---------------------------  ReadFromXmlElement  ----------------------
		public override void ReadFromXml (XmlReader aReader)
		{
			// Steps onto the property's element. If its name differs, the method returns and
			// leaves the list unchanged.
			Boolean lOK = aReader.Read ();
			if (aReader.Name == Name)
			{
				// Cleared in place.
				Value.Clear ();
				// Every child must carry the entry name that WriteToXml uses. Any other name
				// throws, and the entries read before it stay in the list.
				while (CXmlHelper.ReadToNextElement (aReader))
				{
					if (aReader.Name == A.b.av (7084))
					{
						Value.Add (aReader.ReadElementContentAsBoolean ());
					}
					else
					{
						throw new Exception (A.b.av (7093) + aReader.Name);
					}
				}
			}
		}
		//-------------------------  CopyDataTo  --------------------------------
		public override void CopyDataTo (CDataProp aDataProp)
		{
			((CBoolListProp) aDataProp).fValue  = new List <Boolean> (Value);
		}
		//-------------------------  SwapValue  ---------------------------------
		public override Boolean SwapValue (CDataProp aDataProp)
		{
			// Swaps only when the contents differ and returns whether it did. The other property
			// gets a copy of this list through its Value setter, which raises its notifications.
			// This side takes the other's old list object directly, without notifications.
			if (!IsEqual (aDataProp))
			{
				List <Boolean>			lOdValue = ((CBoolListProp) aDataProp).Value;
				((CBoolListProp) aDataProp).Value = fValue;
				fValue  = lOdValue;
				return true;
			}
			return false;
		}
		//----------------------------  IsEqual  ---------------------------------
		public override Boolean IsEqual (CDataProp aDataProp)
		{
			// Lists of different lengths are unequal. Otherwise the lists are compared position by
			// position, so [true, false] and [false, true] are unequal.
			if (((CBoolListProp) aDataProp).Value.Count != Value.Count)
			{
			  return false;
			}
			for (int lIdx = 0; lIdx < Value.Count; lIdx++)
			{
				if (((CBoolListProp) aDataProp).Value[lIdx] != Value[lIdx])
				{
				  return false;
				}
			}
			return true;
		}

    public List <Boolean> GetValueIfSameName (CBoolListProp aProp)
    {
      // Returns the argument's list when both properties share a name, and this property's own
      // list otherwise.
      if (this.Name != aProp.Name)
      {
        return this.Value;
      }
      return aProp.Value;
    }
  }
}
