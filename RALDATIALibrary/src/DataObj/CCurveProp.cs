/*
 * Holds a curve of X/Y points as a data property. It keeps an X caption, takes the Y caption from
 * the base Caption, and holds an optional unit per axis for formatting. The Value setter and
 * CopyDataTo each give a property its own CCurve instance by copying through CCurve.CopyTo. In XML
 * the curve type is an attribute and each point is a child element holding X and Y. ReadFromXml
 * suspends the curve's sorting while it adds points and sorts once at the end. Methods taking a
 * CDataProp cast it to CCurveProp.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using RALDATIA.Library.Helper;
using RALDATIA.Library.Curve;
using RALDATIA.Library.Language;

namespace RALDATIA.Library.DataObj
{
  public class CCurveProp : CDataProp
  {
    RALDATIA.Library.Curve.CCurve fValue;
    String fCaptionX;
    RALDATIA.Library.Units.CUnit fUnitX;
    RALDATIA.Library.Units.CUnit fUnitY;
    //-----------------------------  Constructors ----------------------------
    public CCurveProp (String aName, CDataObj aParent, CPoint [] aPoints, String aDescription
			, string aCaptionX, string aCaptionY, RALDATIA.Library.Units.CUnit aUnitX, RALDATIA.Library.Units.CUnit aUnitY)
			: base(aName, aParent, aDescription, aCaptionY)
    {
      // Assigning through the setter copies the fresh curve into a new instance and raises change
      // notifications even during construction.
      Value = new CCurve ();
      if (aPoints != null)
      {
        if (aPoints.Length != 0)
        {
          // Points are set only when the array is non-null and non-empty; otherwise the curve
          // stays empty.
          Value.Points = aPoints;
        }
      }
      fCaptionX = aCaptionX;
      fUnitX = aUnitX;
      fUnitY = aUnitY;
    }
		//-----------------------------  PropValue-------------------------
    public CCurve Value
    {
      get
      {
        return fValue;
      }
      set
      {
        OnBeforePropertyChange (Name);
        fValue = new CCurve ();
        // Copies the incoming curve into a new instance, so the caller's curve and this property
        // never share point storage.
        value.CopyTo (fValue);
        OnPropertyChanged (Name);
      }
    }
    //---------------------------------  fValueAsObject-------------------
    public override Object fValueAsObject
    {
      set
      {
        // Stores the given curve instance itself, with no copy and no notifications.
        fValue= (RALDATIA.Library.Curve.CCurve)value;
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
    //-------------------------------  Unit --------------------------------
    public RALDATIA.Library.Units.CUnit UnitX
    {
      get
      {
        return fUnitX;
      }
    }
    public RALDATIA.Library.Units.CUnit UnitY
    {
      get
      {
        return fUnitY;
      }
    }
    //------------------------------ CaptionX -------------------------------
    public string CaptionX
    {
      get
      {
        return fCaptionX;
      }
    }
    //------------------------------- CaptionY ------------------------------
    public string CaptionY
    {
      get
      {
        return Caption;
      }
    }
    //-------------------------  GetValueAsOutputString-------------------
    public override String [] GetValueAsOutputString ()
    {
      int lCount = Value.Count;
      String [] lStrings = new String [lCount];
      for (int lIdx = 0; lIdx < lCount; lIdx++)
      {
        // Each entry is "x;y" with units where they are set. For example, the point (2, 5) with no
        // units gives "2;5".
        lStrings[lIdx] = GetFormattedValuePlusUnit_X (lIdx) + ";" + GetFormattedValuePlusUnit_Y (lIdx);
      }
      return lStrings;
    }
    //--------------------------  GetFormattedValue_X -------------------
    public String GetFormattedValue_X (int aIndex)
    {
      // Without a unit, the raw double's ToString is used; the Y variant and both PlusUnit
      // variants follow the same rule.
      if (fUnitX != null)
      {
				return fUnitX.GetFormattedValue (Value [aIndex].X);
			}
      return Value [aIndex].X.ToString ();
    }
    //-----------------------------GetFormattedValue_Y --------------------
    public String GetFormattedValue_Y (int aIndex)
    {
      if (fUnitY != null)
      {
				return fUnitY.GetFormattedValue (Value [aIndex].Y);
			}
      return Value [aIndex].Y.ToString ();
    }
    //--------------------------  GetFormattedValuePlusUnit_X -------------------
    public String GetFormattedValuePlusUnit_X (int aIndex)
    {
      if (fUnitX != null)
      {
				return fUnitX.GetFormattedValuePlusUnit (Value [aIndex].X);
			}
      return Value [aIndex].X.ToString ();
    }
    //------------------------- GetFormattedValuePlusUnit_Y --------------------
    public String GetFormattedValuePlusUnit_Y (int aIndex)
    {
      if (fUnitY != null)
      {
				return fUnitY.GetFormattedValuePlusUnit (Value [aIndex].Y);
			}
      return Value [aIndex].Y.ToString ();
    }
    //---------------------------  WriteToXmlElement----------------------------
    public override void WriteToXml (XmlWriter aWriter)
    {
      aWriter.WriteStartElement (Name);
			// The curve type is written as its enum name, which ReadFromXml parses back with
			// Enum.Parse.
			aWriter.WriteAttributeString (A.b.av (7281), Value.CurveType.ToString ());
			for (int lIdx = 0; lIdx < Value.Count; lIdx++)
      {
        aWriter.WriteStartElement (A.b.av (7300));	//  "Point"
        CXmlHelper.WriteElementAsDouble (aWriter, A.b.av (7311), Value [lIdx].X);	// "X"
				CXmlHelper.WriteElementAsDouble (aWriter, A.b.av (7314), Value [lIdx].Y);	// "Y"
        aWriter.WriteEndElement ();
      }
      aWriter.WriteEndElement ();
    }
    //----------------------------  ReadFromXmlElement--------------------------
    public override void ReadFromXml (XmlReader aReader)
    {
      // Sorting is suspended so points can be added in file order without re-sorting after each
      // one.
      Value.SuspendSorting ();
      Boolean lOK = aReader.Read ();
			// The attribute is optional. When it is absent, the curve keeps its current curve
			// type.
			if (aReader.MoveToAttribute (A.b.av (7281)))
			{
				Value.CurveType = (RALDATIA.Library.Curve.ECurveType) Enum.Parse (
						typeof (RALDATIA.Library.Curve.ECurveType), aReader.GetAttribute (A.b.av (7281)));
			}
      // Clears the existing points in place, so only the curve type and the points are replaced.
      Value.Clear ();
      while (CXmlHelper.ReadToNextElement (aReader))
			{
				if (aReader.Name == A.b.av (7300))				// "Point"
				{
          // A point whose element lacks X or Y keeps whatever value a new CPoint has for that
          // coordinate.
          CPoint lPoint = new CPoint ();
          // ReadSubtree confines the inner loop to this point's element. Unknown names inside a
          // point throw, just as unknown children of the curve element do.
          XmlReader lPointSubtree = aReader.ReadSubtree ();
          lOK = lPointSubtree.Read ();
          while (CXmlHelper.ReadToNextElement (lPointSubtree))
          {
						if (lPointSubtree.Name == A.b.av (7311))			// "X"
						{
              lPoint.X = lPointSubtree.ReadElementContentAsDouble ();
            }
						else if (lPointSubtree.Name == A.b.av (7314))		// "Y"
						{
              lPoint.Y = lPointSubtree.ReadElementContentAsDouble ();
            }
            else
            {
							throw new Exception (A.b.av (7093) + lPointSubtree.Name);
            }
          }
          int lIdx = Value.Add (lPoint);
        }
        else
        {
					throw new Exception (A.b.av (7093) + aReader.Name);
				}
      }
      // Resumes sorting with false, then sorts once over all the points read.
      Value.ResumeSorting (false);
      Value.Sort ();
    }
    //-------------------------  CopyDataTo  --------------------------------
    public override void CopyDataTo (CDataProp aDataProp)
    {
      // If both properties hold the same curve instance, the target first gets a new empty curve.
      // This way CopyTo writes into a separate object rather than onto itself.
      if (((CCurveProp) aDataProp).Value == Value)
      {
        ((CCurveProp) aDataProp).Value  = new CCurve ();
      }
      Value.CopyTo (((CCurveProp) aDataProp).fValue);
    }
    //-------------------------  SwapValue  ---------------------------------
    public override Boolean SwapValue (CDataProp aDataProp)
    {
      // Swaps only when the curves differ. The other side gets a copy through its setter, and this
      // side takes the other's old curve object without notifications.
      if (!IsEqual ((CCurveProp) aDataProp))
      {
        CCurve lOldValue = ((CCurveProp) aDataProp).Value;
        ((CCurveProp) aDataProp).Value = fValue;
        fValue = lOldValue;
        return true;
      }
      return false;
    }
    //----------------------------  IsEqual  ---------------------------------
    public override Boolean IsEqual (CDataProp aDataProp)
    {
      // Equality is left entirely to CCurve.isEqual.
      return Value.isEqual (((CCurveProp) aDataProp).Value);
    }

    public CCurve GetValueIfSameName (CCurveProp aProp)
    {
      // Returns the argument's curve when the names match, and this property's own curve
      // otherwise.
      if (this.Name != aProp.Name)
      {
        return this.Value;
      }
      return aProp.Value;
    }
  }
}
