/*
 * Describes reinforcing steel with two string properties, Manufacturer and Class, which start
 * empty with no hint. It adds three numeric properties with default 0: two stresses in force per
 * area and an elongation that is dimensionless. Every value has a getter for its property object
 * and a read-only getter for the current Value. InitLanguage registers the English captions for
 * the keys used here.
 */
using System.Collections.Generic;
using RALDATIA.Library.Curve;
using RALDATIA.Library.DataObj;
using RALDATIA.Library.Language;
using RALDATIA.Library.Units;

namespace RALDATIA.Library.Database
{
	[LanguageClass]
	public class CRebarSteel : CMaterial
	{
		private CStringProp m_Manufacturer;
		private CDoubleProp m_f_yk;
		private CDoubleProp m_f_t;
		private CDoubleProp m_Epsilon_uk;
		private CStringProp m_Class;

		/// <summary>
		/// The string properties pass "" as their hint, while the numeric ones use keys ending in
		/// ".Hint". Caption keys match those in InitLanguage below.
		/// </summary>
		public CRebarSteel(string aName, string aCaption, CDataObj aParent, int aIndex, EDataObjFlags aFlags) : base (aName, aCaption, aParent, aIndex, aFlags)
		{
			m_Manufacturer = new CStringProp("Manufacturer", this, "", "CLang.Manufacturer", "");
			m_f_yk = new CDoubleProp("f_yk", this, 0, "CLang.f_yk", "CLang.f_yk.Hint", CUnts.GetUnit(EUnit.ForcePerArea));
			m_f_t = new CDoubleProp("f_t", this, 0, "CLang.f_t", "CLang.f_t.Hint", CUnts.GetUnit(EUnit.ForcePerArea));
			m_Epsilon_uk = new CDoubleProp("Epsilon_uk", this, 0, "CLang.Epsilon_uk", "CLang.Epsilon_uk.Hint", CUnts.GetUnit(EUnit.Dimensionless));
			m_Class = new CStringProp("Class", this, "", "CLang.Class", "");
		}

		public CStringProp Manufacturer_Prop
		{
			get
			{
				return m_Manufacturer;
			}
		}
	
		/// <summary>
		/// Reads the property's Value at each call, so edits made through Manufacturer_Prop are
		/// seen at once; the other value getters behave alike.
		/// </summary>
		public string Manufacturer
		{
			get
			{
				return m_Manufacturer.Value;
			}
		}

		public CDoubleProp f_yk_Prop
		{
			get
			{
				return m_f_yk;
			}
		}
	
		public double f_yk
		{
			get
			{
				return m_f_yk.Value;
			}
		}

		public CDoubleProp f_t_Prop
		{
			get
			{
				return m_f_t;
			}
		}
	
		public double f_t
		{
			get
			{
				return m_f_t.Value;
			}
		}

		public CDoubleProp Epsilon_uk_Prop
		{
			get
			{
				return m_Epsilon_uk;
			}
		}
	
		public double Epsilon_uk
		{
			get
			{
				return m_Epsilon_uk.Value;
			}
		}

		public CStringProp Class_Prop
		{
			get
			{
				return m_Class;
			}
		}
	
		public string Class
		{
			get
			{
				return m_Class.Value;
			}
		}

		/// <summary>
		/// Adds no steel-specific checks and defers entirely to CMaterial.
		/// </summary>
		protected override void DoCheckData()
		{
			base.DoCheckData ();
		}

		/// <summary>
		/// Rejection handling is left entirely to the base; no messages are added here.
		/// </summary>
		protected override void DoCheckDataRejects(CDataProp aDataProp, List<string> RejectMsgs)
		{
			base.DoCheckDataRejects (aDataProp, RejectMsgs);
		}
	
		[LanguageInitMethod]
		private static void InitLanguage(CLanguage aLanguage) 
		{
			aLanguage.AddTransStr ("CLang.Manufacturer", "Manufacturer");
			aLanguage.AddTransStr ("CLang.f_yk", "Characteristic yield stress");
			aLanguage.AddTransStr ("CLang.f_t", "Tensile strength"); 
			aLanguage.AddTransStr ("CLang.Epsilon_uk", "Maximum uniform elongation");
			aLanguage.AddTransStr ("CLang.Class", "Class");
		}
	}
}
