/*
 * Describes structural steel with elastic, density and thermal constants as numeric properties,
 * plus a material number and an EC3 name as strings. Yield and tensile strength are stored as
 * curves over thickness. fy and fu evaluate those curves at a given thickness, so strength can
 * vary with plate thickness. Two units are built in the constructor for density and for the
 * thermal coefficient, and the other properties use library units.
 */
using System.Collections.Generic;
using RALDATIA.Library.Curve;
using RALDATIA.Library.DataObj;
using RALDATIA.Library.Language;
using RALDATIA.Library.Units;

namespace RALDATIA.Library.Database
{
	[LanguageClass]
	public class CSteel : CMaterial
	{
		private CStringProp m_MaterialNo;
		private CDoubleProp m_E;
		private CDoubleProp m_G;
		private CDoubleProp m_nu;
		private CDoubleProp m_Gamma;
		private CDoubleProp m_alpha_T;
		private CCurveProp m_R_eH;
		private CCurveProp m_R_m;
		private CStringProp m_EC3Name;

		public CSteel(string aName, string aCaption, CDataObj aParent, int aIndex, EDataObjFlags aFlags) : base (aName, aCaption, aParent, aIndex, aFlags)
		{
			// Builds a unit from the base force unit to power 1 and the base length unit to power
			// -3, that is force per length cubed. It borrows the format string of the Force unit
			// and is used for Gamma.
			var usForce = new CGroupUnit(new CUnit[] { CUnts.GetBaseUnit(EBaseUnit.Force), CUnts.GetBaseUnit(EBaseUnit.Length) }, new int[] { 1, -3 }, CUnts.GetUnit(EUnit.Force).GetFormatStr());
			// A fixed unit labelled "1/K" with factor 1, used only for alpha_T.
			var UnitInvK = new CFixUnit("1/K", 1, "G");
			m_MaterialNo = new CStringProp("MaterialNo", this, "", "CLang.MaterialNr", "");
			// E and G pass the literal "E" and "G" as hint text, not language keys.
			m_E = new CDoubleProp("E", this, 0, "CLang.E", "E", CUnts.GetUnit(EUnit.ForcePerArea));
			m_G = new CDoubleProp("G", this, 0, "CLang.G", "G", CUnts.GetUnit(EUnit.ForcePerArea));
			m_Gamma = new CDoubleProp("Gamma", this, 0, "CLang.Gamma", "CLang.Gamma", usForce);
			m_nu = new CDoubleProp("nu", this, 0, "CLang.nu", "CLang.nu", CUnts.GetUnit(EUnit.Dimensionless));
			m_alpha_T = new CDoubleProp("alpha_T", this, 0, "CLang.alpha_T", "CLang.alpha_T", UnitInvK);
			// Both curves start with a null value and map thickness (x) to stress (y). R_eH and
			// R_m share the hint key "CLang.YieldStress".
			m_R_eH = new CCurveProp("R_eH", this, null, "CLang.R_eH", "CLang.YieldStress", "R_eH", CUnts.GetUnit(EUnit.Thickness), CUnts.GetUnit(EUnit.ForcePerArea));
			m_R_m = new CCurveProp("R_m", this, null, "CLang.R_m", "CLang.YieldStress", "R_m", CUnts.GetUnit(EUnit.Thickness), CUnts.GetUnit(EUnit.ForcePerArea));
			m_EC3Name = new CStringProp("EC3Name", this, "", "CLang.EC3Name", "");
		}

		public CStringProp MaterialNo_Prop
		{
			get
			{
				return m_MaterialNo;
			}
		}
	
		public string MaterialNo
		{
			get
			{
				return m_MaterialNo.Value;
			}
		}

		public CDoubleProp E_Prop
		{
			get
			{
				return m_E;
			}
		}
	
		public double E
		{
			get
			{
				return m_E.Value;
			}
		}

		public CDoubleProp G_Prop
		{
			get
			{
				return m_G;
			}
		}
	
		public double G
		{
			get
			{
				return m_G.Value;
			}
		}

		public CDoubleProp nu_Prop
		{
			get
			{
				return m_nu;
			}
		}
	
		public double nu
		{
			get
			{
				return m_nu.Value;
			}
		}

		public CDoubleProp Gamma_Prop
		{
			get
			{
				return m_Gamma;
			}
		}
	
		public double Gamma
		{
			get
			{
				return m_Gamma.Value;
			}
		}

		public CDoubleProp alpha_T_Prop
		{
			get
			{
				return m_alpha_T;
			}
		}
	
		public double alpha_T
		{
			get
			{
				return m_alpha_T.Value;
			}
		}

		public CCurveProp R_eH_Prop
		{
			get
			{
				return m_R_eH;
			}
		}
	
		public CCurve R_eH
		{
			get
			{
				return m_R_eH.Value;
			}
		}

		public CCurveProp R_m_Prop
		{
			get
			{
				return m_R_m;
			}
		}
	
		public CCurve R_m
		{
			get
			{
				return m_R_m.Value;
			}
		}

		public CStringProp EC3Name_Prop
		{
			get
			{
				return m_EC3Name;
			}
		}
	
		public string EC3Name
		{
			get
			{
				return m_EC3Name.Value;
			}
		}

		/// <summary>
		/// Evaluates the R_eH curve at thickness t_max, for example fy(12) returns the curve's
		/// stress at thickness 12 in the thickness unit. How points between curve nodes are treated
		/// is decided by CCurve.GetValue.
		/// </summary>
		public double fy(double t_max)
		{
			return R_eH.GetValue(t_max);
		}
	
		/// <summary>
		/// Same as fy but reads the R_m curve, giving the tensile strength for thickness t_max.
		/// </summary>
		public double fu(double t_max)
		{
			return R_m.GetValue(t_max);
		}

		protected override void DoCheckData()
		{
			base.DoCheckData ();
		}

		protected override void DoCheckDataRejects(CDataProp aDataProp, List<string> RejectMsgs)
		{
			base.DoCheckDataRejects (aDataProp, RejectMsgs);
		}
		
		/// <summary>
		/// Registers English captions for the keys passed in the constructor, including the shared
		/// hint key.
		/// </summary>
		[LanguageInitMethod]
		private static void InitLanguage(CLanguage aLanguage) 
		{
			aLanguage.AddTransStr ("CLang.MaterialNr", "Material No.");
			aLanguage.AddTransStr ("CLang.E", "Young's modulus");
			aLanguage.AddTransStr ("CLang.G", "Shear modulus");
			aLanguage.AddTransStr ("CLang.Gamma", "Density");
			aLanguage.AddTransStr ("CLang.nu", "Poisson's ratio");
			aLanguage.AddTransStr ("CLang.alpha_T", "Coefficient of thermal expansion");
			aLanguage.AddTransStr ("CLang.R_eH", "Yield strength");
			aLanguage.AddTransStr ("CLang.R_m", "Tensile strength"); 
			aLanguage.AddTransStr ("CLang.YieldStress", "Characteristic yield stress"); 
			aLanguage.AddTransStr ("CLang.TensileStrength", "Tensile stress"); 
			aLanguage.AddTransStr ("CLang.EC3Name", "EC3 type of steel");
		}
	}
}
