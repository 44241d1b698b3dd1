/*
 * Wraps one Boolean as a data property. It raises change notifications, shows a translated Yes/No
 * text and is stored as a single XML element named after the property. Copy, swap and compare cast
 * the other property to CBoolProp and throw for any other type.
 */
using System;
using System.Xml;
using RALDATIA.Library.Helper;
using RALDATIA.Library.Language;

namespace RALDATIA.Library.DataObj
{
	public class CBoolProp : CDataProp
	{
		Boolean fValue;
		//--------------------------------  Constructor  ----------------------
		public CBoolProp (String aName, CDataObj aParent, Boolean aValue, String aDescription, string aCaption)
			: base (aName, aParent, aDescription, aCaption)
		{
			// Goes through the setter, so the initial value already raises the before/after change
			// notifications.
			this.Value = aValue;
		}
		//---------------------------------  PropValue-----------------------
		public Boolean Value
		{
			get
			{
				return fValue;
			}
			set
			{
				OnBeforePropertyChange (Name);
				fValue = value;
				OnPropertyChanged (Name);
			}
		}
    
    //---------------------------------  fValueAsObject-------------------
    public override Object fValueAsObject
		{
			set
			{
				fValue = (Boolean) value;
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
      if (Value)
      {
				// The text goes through CLng.TranslateString, so it follows the active language
				// instead of Boolean.ToString.
				return new String[] {CLng.TranslateString (CLng.EDest.I, A.b.av (7144))};	// "Yes"
      }
			return new String [] { CLng.TranslateString (CLng.EDest.I, A.b.av (7189)) };	// "No"
		}
    //--------------------------------  WriteToXmlElement---------------------
    public override void WriteToXml (XmlWriter aWriter)
		{
			CXmlHelper.WriteElementAsBoolean (aWriter, Name, Value);
		}
		//------------------------------  ReadFromXmlElement-----------------
		public override void ReadFromXml (XmlReader aReader)
		{
			Boolean lOK = aReader.Read ();
			// Unlike the list property, a mismatched element name throws instead of being skipped.
			if (aReader.Name != Name)
			{
				throw new Exception (A.b.av (7232) + aReader.Name);
			}
			Value = aReader.ReadElementContentAsBoolean ();
		}
    //-------------------------  CopyDataTo  --------------------------------
    public override void CopyDataTo (CDataProp aDataProp)
    {
      ((CBoolProp) aDataProp).fValue  = Value;
    }
    //-------------------------  SwapValue  ---------------------------------
    public override Boolean SwapValue (CDataProp aDataProp)
    {
      // Always exchanges the two values. Only the other property is set through its notifying
      // setter; this side is written straight to the field. The result is computed after the
      // exchange, so it is true exactly when the values differed: true and false become false and
      // true, and the call returns true.
      Boolean lOdValue = ((CBoolProp) aDataProp).Value;
      ((CBoolProp) aDataProp ).Value = Value;
      fValue  = lOdValue;
      return !(IsEqual ((CBoolProp) aDataProp));
    }
    //----------------------------  IsEqual  ---------------------------------
    public override Boolean IsEqual (CDataProp aDataProp)
    {
      return ((CBoolProp) aDataProp).Value == Value;
    }

    public Boolean GetValueIfSameName (CBoolProp aProp)
    {
      // Returns the argument's value when the names match, and this property's own value
      // otherwise.
      if (this.Name != aProp.Name)
      {
        return this.Value;
      }
      return aProp.Value;
    }
  }
}
