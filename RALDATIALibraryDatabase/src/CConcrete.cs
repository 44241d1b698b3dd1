/*
 * Describes a concrete material as fourteen numeric properties, each a CDoubleProp owned by this
 * object with default 0 and a unit. Strengths and the modulus use force per area; the strain
 * values and n are dimensionless. Each value has a pair of getters: one returns the CDoubleProp
 * itself for editing or binding, the other returns its current Value. This class offers no plain
 * setters, so values change through the property objects. GetCaption builds a short label from the
 * two characteristic strengths, and InitLanguage supplies English text for the caption keys the
 * constructor passes.
 */
using System.Collections.Generic;
using RALDATIA.Library.Curve;
using RALDATIA.Library.DataObj;
using RALDATIA.Library.Language;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Units;
namespace RALDATIA.Library.Database
{
	[LanguageClass]
	public class CConcrete : CMaterial
	{
		/// <summary>
		/// Every field is assigned in the constructor, so each getter below returns a non-null
		/// property object once construction finishes.
		/// </summary>
		private CDoubleProp m_f_ck;
		private CDoubleProp m_f_ck_cube;
		private CDoubleProp m_f_cm;
		private CDoubleProp m_f_ctm;
		private CDoubleProp m_f_ctk_005;
		private CDoubleProp m_f_ctk_095;
		private CDoubleProp m_E_cm;
		private CDoubleProp m_Epsilon_c1;
		private CDoubleProp m_Epsilon_cu1;
		private CDoubleProp m_Epsilon_c2;
		private CDoubleProp m_Epsilon_cu2;
		private CDoubleProp m_n;
		private CDoubleProp m_Epsilon_c3;
		private CDoubleProp m_Epsilon_cu3;

		public CConcrete(string aName, string aCaption, CDataObj aParent, int aIndex, EDataObjFlags aFlags) : base (aName, aCaption, aParent, aIndex, aFlags)
		{
			// Each caption key here, such as "CLang.f_ck", matches exactly a key registered in
			// InitLanguage below, so rename both together.
			m_f_ck = new CDoubleProp("f_ck", this, 0, "CLang.f_ck", "CLang.f_ck.Hint", CUnts.GetUnit(EUnit.ForcePerArea));
			m_f_ck_cube = new CDoubleProp("f_ckCube", this, 0, "CLang.f_ckCube", "CLang.f_ckCube.Hint", CUnts.GetUnit(EUnit.ForcePerArea));
			m_f_cm = new CDoubleProp("f_cm", this, 0, "CLang.f_cm", "CLang.f_cm.Hint", CUnts.GetUnit(EUnit.ForcePerArea));
			m_f_ctm = new CDoubleProp("f_ctm", this, 0, "CLang.f_ctm", "CLang.f_ctm.Hint", CUnts.GetUnit(EUnit.ForcePerArea));
			// The name and keys for the two tensile fractiles keep the decimal comma "0,05" or
			// "0,95", matching the strings registered in InitLanguage character for character.
			m_f_ctk_005 = new CDoubleProp("f_ctk(0,05)", this, 0, "CLang.f_ctk(0,05)", "CLang.f_ctk(0,05).Hint", CUnts.GetUnit(EUnit.ForcePerArea));
			m_f_ctk_095 = new CDoubleProp("f_ctk(0,95)", this, 0, "CLang.f_ctk(0,95)", "CLang.f_ctk(0,95).Hint", CUnts.GetUnit(EUnit.ForcePerArea));
			// E_cm takes the same force-per-area unit as the strengths, so it is scaled and shown
			// with the stress unit, not a separate modulus unit.
			m_E_cm = new CDoubleProp("E_cm", this, 0, "CLang.E_cm", "CLang.E_cm.Hint", CUnts.GetUnit(EUnit.ForcePerArea));
			// From here on every property, including n, carries the dimensionless unit instead of
			// a stress unit.
			m_Epsilon_c1 = new CDoubleProp("Epsilon_c1", this, 0, "CLang.Epsilon_c1", "CLang.Epsilon_c1.Hint", CUnts.GetUnit(EUnit.Dimensionless));
			m_Epsilon_cu1 = new CDoubleProp("Epsilon_cu1", this, 0, "CLang.Epsilon_cu1", "CLang.Epsilon_cu1.Hint", CUnts.GetUnit(EUnit.Dimensionless));
			m_Epsilon_c2 = new CDoubleProp("Epsilon_c2", this, 0, "CLang.Epsilon_c2", "CLang.Epsilon_c2.Hint", CUnts.GetUnit(EUnit.Dimensionless));
			m_Epsilon_cu2 = new CDoubleProp("Epsilon_cu2", this, 0, "CLang.Epsilon_cu2", "CLang.Epsilon_cu2.Hint", CUnts.GetUnit(EUnit.Dimensionless));
			m_n = new CDoubleProp("n", this, 0, "CLang.n", "CLang.n.Hint", CUnts.GetUnit(EUnit.Dimensionless));
			m_Epsilon_c3 = new CDoubleProp("Epsilon_c3", this, 0, "CLang.Epsilon_c3", "CLang.Epsilon_c3.Hint", CUnts.GetUnit(EUnit.Dimensionless));
			m_Epsilon_cu3 = new CDoubleProp("Epsilon_cu3", this, 0, "CLang.Epsilon_cu3", "CLang.Epsilon_cu3.Hint", CUnts.GetUnit(EUnit.Dimensionless));
		}
	
		public CDoubleProp f_ck_Prop
		{
			get
			{
				return m_f_ck;
			}
		}
	
		/// <summary>
		/// Reads m_f_ck.Value on every call rather than caching it, so edits made through f_ck_Prop
		/// show up immediately; the same holds for every value getter in this class.
		/// </summary>
		public double f_ck
		{
			get
			{
				return m_f_ck.Value;
			}
		}

		public CDoubleProp f_ck_cube_Prop
		{
			get
			{
				return m_f_ck_cube;
			}
		}
	
		public double f_ck_cube
		{
			get
			{
				return m_f_ck_cube.Value;
			}
		}

		public CDoubleProp f_cm_Prop
		{
			get
			{
				return m_f_cm;
			}
		}
	
		public double f_cm
		{
			get
			{
				return m_f_cm.Value;
			}
		}

		public CDoubleProp f_ctm_Prop
		{
			get
			{
				return m_f_ctm;
			}
		}
	
		public double f_ctm
		{
			get
			{
				return m_f_ctm.Value;
			}
		}

		public CDoubleProp f_ctk_005_Prop
		{
			get
			{
				return m_f_ctk_005;
			}
		}
	
		public double f_ctk_005
		{
			get
			{
				return m_f_ctk_005.Value;
			}
		}

		public CDoubleProp f_ctk_095_Prop
		{
			get
			{
				return m_f_ctk_095;
			}
		}
	
		public double f_ctk_095
		{
			get
			{
				return m_f_ctk_095.Value;
			}
		}

		public CDoubleProp E_cm_Prop
		{
			get
			{
				return m_E_cm;
			}
		}
	
		public double E_cm
		{
			get
			{
				return m_E_cm.Value;
			}
		}

		public CDoubleProp Epsilon_c1_Prop
		{
			get
			{
				return m_Epsilon_c1;
			}
		}
	
		public double Epsilon_c1
		{
			get
			{
				return m_Epsilon_c1.Value;
			}
		}

		public CDoubleProp Epsilon_cu1_Prop
		{
			get
			{
				return m_Epsilon_cu1;
			}
		}
	
		public double Epsilon_cu1
		{
			get
			{
				return m_Epsilon_cu1.Value;
			}
		}

		public CDoubleProp Epsilon_c2_Prop
		{
			get
			{
				return m_Epsilon_c2;
			}
		}
	
		public double Epsilon_c2
		{
			get
			{
				return m_Epsilon_c2.Value;
			}
		}

		public CDoubleProp Epsilon_cu2_Prop
		{
			get
			{
				return m_Epsilon_cu2;
			}
		}
	
		public double Epsilon_cu2
		{
			get
			{
				return m_Epsilon_cu2.Value;
			}
		}

		public CDoubleProp n_Prop
		{
			get
			{
				return m_n;
			}
		}
	
		public double n
		{
			get
			{
				return m_n.Value;
			}
		}

		public CDoubleProp Epsilon_c3_Prop
		{
			get
			{
				return m_Epsilon_c3;
			}
		}
	
		public double Epsilon_c3
		{
			get
			{
				return m_Epsilon_c3.Value;
			}
		}

		public CDoubleProp Epsilon_cu3_Prop
		{
			get
			{
				return m_Epsilon_cu3;
			}
		}
	
		public double Epsilon_cu3
		{
			get
			{
				return m_Epsilon_cu3.Value;
			}
		}

		/// <summary>
		/// Concatenates the two characteristic strengths, for example f_ck 30 and f_ck_cube 37 give
		/// "fck = 30, fckcube = 37". double.ToString follows the current culture, so 37.5 may
		/// appear as "37,5". A freshly built object shows both as 0.
		/// </summary>
		public string GetCaption()
		{
			return "fck = " + f_ck.ToString() + ", fckcube = " + f_ck_cube.ToString();
		}
	
		/// <summary>
		/// Adds no checks of its own; validation is whatever the base material performs.
		/// </summary>
		protected override void DoCheckData()
		{
			base.DoCheckData ();
		}

		/// <summary>
		/// Passes every property through to the base rejection check unchanged and adds no reject
		/// messages.
		/// </summary>
		protected override void DoCheckDataRejects(CDataProp aDataProp, List<string> RejectMsgs)
		{
			base.DoCheckDataRejects (aDataProp, RejectMsgs);
		}
	
		/// <summary>
		/// Registers English text for each caption key the constructor uses, keyed by the same
		/// strings.
		/// </summary>
		[LanguageInitMethod]
		private static void InitLanguage(CLanguage aLanguage) 
		{
			aLanguage.AddTransStr ("CLang.f_ck", "Characteristic compressive cylinder strength");
			aLanguage.AddTransStr ("CLang.f_ckCube", "Characteristic compressive cube strength");
			aLanguage.AddTransStr ("CLang.f_cm", "Mean cylinder strength");
			aLanguage.AddTransStr ("CLang.f_ctm", "Mean tensile strength");
			aLanguage.AddTransStr ("CLang.f_ctk(0,05)", "5% fractile tensile strength");
			aLanguage.AddTransStr ("CLang.f_ctk(0,95)", "95% fractile tensile strength");
			aLanguage.AddTransStr ("CLang.E_cm", "Secant modulus of elasticity");
			aLanguage.AddTransStr ("CLang.Epsilon_c1", "Total strain");
			aLanguage.AddTransStr ("CLang.Epsilon_cu1", "Ultimate strain");
			aLanguage.AddTransStr ("CLang.Epsilon_c2", "strain");
			aLanguage.AddTransStr ("CLang.Epsilon_cu2", "Ultimate strain");
			aLanguage.AddTransStr ("CLang.n", "");
			aLanguage.AddTransStr ("CLang.Epsilon_c3", "Â·Strain");
			aLanguage.AddTransStr ("CLang.Epsilon_cu3", "Ultimate strain");
		}
	}
}
