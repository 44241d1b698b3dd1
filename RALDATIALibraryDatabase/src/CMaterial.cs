/*
 * Serves as the common base for the material kinds, holding a Standard string property that every
 * material shares. The nested filter limits materials to those a given geometry allows. It copies
 * the geometry's caption and its list of allowed material names when set. Check then matches a
 * candidate's Name against that copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALDATIA.Library.DataObj;
using RALDATIA.Library.Language;
using RALDATIA.Library.Units;
using RALDATIA.Library.Messages;

namespace RALDATIA.Library.Database
{
	[LanguageClass]
	public abstract class CMaterial : CDbItem
	{
		private CStringProp m_Standard;

		public CMaterial(string aName, string aCaption, CDataObj aParent, int aIndex, EDataObjFlags aFlags) : base(aName, aCaption, aParent, aIndex, aFlags)
		{
			// Standard starts as an empty string and, unlike the subclass values, can be written
			// directly through the Standard property below.
			m_Standard = new CStringProp("Standard", this, "", "CLang.Standard", "");
		}
	
		/// <summary>
		/// Accepts only CMaterial objects. With no geometry every material passes; with a geometry,
		/// only names in its AvailMaterials list pass.
		/// </summary>
		public class CPossibleForGeometry_Filter : CDataFilter
		{
		
			public string GeometryCaption;
			public List<string> GeometryAvailMaterials;
		
			public CPossibleForGeometry_Filter(CGeometry aGeometry)
			{
				SetGeometry(aGeometry);
			}

			public void SetGeometry(CGeometry aGeometry)
			{
				GeometryCaption = (aGeometry == null) ? "" : aGeometry.Caption;
				// Copies the list, so later changes to the geometry's AvailMaterials are not seen
				// until SetGeometry is called again. A null geometry leaves the list null, which
				// means no restriction.
				GeometryAvailMaterials = (aGeometry == null) ? null : new List<string>(aGeometry.AvailMaterials);
			}
		
			public override bool Check(CDataObj aDataObj)
			{
				CMaterial aMaterial = aDataObj as CMaterial;
				if (aMaterial != null)
				{
					// An empty but non-null list rejects every material. Contains uses exact,
					// case-sensitive string equality on Name.
					if (GeometryAvailMaterials != null)
					{
						return GeometryAvailMaterials.Contains(aMaterial.Name);
					}
					return true;
				}
				return false;
			}
		
			/// <summary>
			/// Formats the error with the stored geometry caption, which is "" when no geometry was
			/// set.
			/// </summary>
			public override CMsg GetFailMessage(CDataObj aDataObj)
			{
				return new CMsg(EMsgType.Error, null, this, "CLang.MatrNotforGeometry", new object[] { GeometryCaption });
			}
		}
	
		public CStringProp Standard_Prop
		{
			get
			{
				return m_Standard;
			}
		}
	
		public string Standard
		{
			get
			{
				return Standard_Prop.Value;
			}
			set
			{
				Standard_Prop.Value = value;
			}
		}

		protected override void DoCheckData()
		{
			base.DoCheckData ();
		}

		protected override void DoCheckDataRejects(CDataProp aDataProp, List<string> RejectMsgs)
		{
			base.DoCheckDataRejects (aDataProp, RejectMsgs);
		}
		
		[LanguageInitMethod]
		private static void InitLanguage(CLanguage aLanguage) 
		{
			aLanguage.AddTransStr ("CLang.Standard", "Standard"); 
			aLanguage.AddTransStr ("CLang.MatrNotforGeometry", "Material is not available for geometry - '{0}'");
		}
	}
}
