using System;
using System.Collections.Generic;
using RALDATIA;
using RALDATIA.Library;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Helper;
using RALDATIA.Library.Language;
using RALDATIA.Library.Units;
using RALDATIA.Eurocode;

namespace RALDATIA.Eurocode
{
	[LanguageClass]
	public static class EN1993_1_8
	{
		// Begin Table 3.4
		
		public enum EBoltClass : int
		{
			/// <summary>
			/// The seven canonical members hold the distinct values 0 to 6, and every switch in
			/// this class tests only these seven cases.
			/// </summary>
			BC_4_6 = 0,
			BC_4_8 = 1,
			BC_5_6 = 2,
			BC_5_8 = 3,
			BC_6_8 = 4,
			BC_8_8 = 5,
			BC_10_9 = 6,
			// other spellings used by the designers
			B4_6 = BC_4_6,
			/// <summary>
			/// Each alternative spelling is only another name for a canonical value, so switches on
			/// canonical cases already handle it; turning such a value back into a name can give
			/// any of its aliases.
			/// </summary>
			BC46 = BC_4_6,
			_4_6 = BC_4_6,
			B5_6 = BC_5_6,
			BC56 = BC_5_6,
			B8_8 = BC_8_8,
			BC88 = BC_8_8,
			_8_8 = BC_8_8,
			/// <summary>
			/// The _red spelling maps to the same value as BC_8_8, so nothing in this class can
			/// tell the two apart.
			/// </summary>
			_8_8_red = BC_8_8,
			B10_9 = BC_10_9,
			BC109 = BC_10_9,
			/// <summary>
			/// Like _8_8_red, this maps to the canonical 10.9 value and gets exactly the 10.9
			/// strengths and factors.
			/// </summary>
			_10_9_red = BC_10_9
		}

		/// <summary>
		/// Returns the fixed factor 1.25 whatever the context; the collector argument only decides
		/// whether a record is written.
		/// </summary>
		public static double Gamma_M2(CCalcRess aCalcRess)
		{
			double lResult = 1.25;
			
			// Each record carries a name, display name, value, unit, two reference labels and a
			// national-annex label; callers that pass null get the same value with no side effect.
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.GammaM_Name, LanguageData.GammaM_DispName, lResult, CUnts.GetUnit(EUnit.NoUnit), "Table_3.1", "CD 3.4", LanguageData.NatAnnex));
			
			return lResult;
		}
		/// <summary>
		/// Gives the same constant 1.25 as Gamma_M2; only the record's name differs, so callers
		/// must choose the method by the label they want reported.
		/// </summary>
		public static double Gamma_M3(CCalcRess aCalcRess)
		{
			double lResult = 1.25;
			
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_GammaM3_Name, LanguageData.EN1993_1_8_GammaM3_DispName, lResult, CUnts.GetUnit(EUnit.NoUnit), "Table_3.1", "CD 3.4", LanguageData.NatAnnex));
			
			return lResult;
		}
		/// <summary>
		/// Returns the same 1.25 constant under the serviceability label.
		/// </summary>
		public static double Gamma_M3_ser(CCalcRess aCalcRess)
		{
			double lResult = 1.25;
			
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_GammaM3ser_Name, LanguageData.EN1993_1_8_GammaM3ser_DispName, lResult, CUnts.GetUnit(EUnit.NoUnit), "Table_3.1", "CD 3.4", LanguageData.NatAnnex));
			
			return lResult;
		}
		/// <summary>
		/// Returns 1.25 like the other factors and records it under its own name.
		/// </summary>
		public static double Gamma_M4(CCalcRess aCalcRess)
		{
			double lResult = 1.25;
			
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.GammaM4_Name, LanguageData.GammaM4_DispName, lResult, CUnts.GetUnit(EUnit.NoUnit), "Table_3.1", "CD 3.4", LanguageData.NatAnnex));
			
			return lResult;
		}
		/// <summary>
		/// Returns 1.25; the Chapter7 formulas take this factor as a gamma_M5 argument instead of
		/// calling this method.
		/// </summary>
		public static double Gamma_M5(CCalcRess aCalcRess)
		{
			double lResult = 1.25;
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.GammaM5_Name, LanguageData.GammaM5_DispName, lResult, CUnts.GetUnit(EUnit.NoUnit), "Table_3.1", "CD 3.4", LanguageData.NatAnnex));
			
			return lResult;
		}
		/// <summary>
		/// Returns 1.25 like the others; only its second reference label differs from the rest of
		/// the group.
		/// </summary>
		public static double Gamma_M6_ser(CCalcRess aCalcRess)
		{
			double lResult = 1.25;
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.GammaM6_NameSer, LanguageData.GammaM6_DispNameSer, lResult, CUnts.GetUnit(EUnit.NoUnit), "Table_3.1", "7.3.3 (In comb. with EN 1993-1-13)", LanguageData.NatAnnex));
			
			return lResult;
		}
		/// <summary>
		/// Returns the same constant 1.25 under its own label.
		/// </summary>
		public static double Gamma_M7(CCalcRess aCalcRess)
		{
			double lResult = 1.25;
			
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.GammaM7_Name, LanguageData.GammaM7_DispName, lResult, CUnts.GetUnit(EUnit.NoUnit), "Table_3.1", "CD 3.4", LanguageData.NatAnnex));
			return lResult;
		}
		/// <summary>
		/// Maps a bolt class to its yield strength. The record is written only after the switch, so
		/// an unsupported value throws before anything is added to the collector.
		/// </summary>
		public static double GetBoltYieldStrength(EBoltClass aBoltClass, CCalcRess aCalcRess)
		{
			// This zero is never returned, because every unmatched value reaches the throwing
			// default.
			double lResult = 0;
			switch (aBoltClass)
			{
				case EBoltClass.BC_4_6:
					// For every class in this table the yield value equals the ultimate value
					// times the second digit over ten, e.g. 8.8 gives 800e6 x 0.8 = 640e6 and 4.6
					// gives 400e6 x 0.6 = 240e6.
					lResult = 240e6;
					break;
				case EBoltClass.BC_4_8:
					lResult = 320e6;
					break;
				case EBoltClass.BC_5_6:
					lResult = 300e6;
					break;
				case EBoltClass.BC_5_8:
					lResult = 400e6;
					break;
				case EBoltClass.BC_6_8:
					lResult = 480e6;
					break;
				case EBoltClass.BC_8_8:
					lResult = 640e6;
					break;
				case EBoltClass.BC_10_9:
					lResult = 900e6;
					break;
				default:
					// Reached only by integers cast into the enum that are not among the seven
					// defined values, since all aliases share canonical values.
					throw new Exception(LanguageData.EN1993_1_8_EBoltClass_NotSupported);
			}
			// The value is recorded with the stress unit, so callers are expected to work in the
			// same unit as these e6-scaled literals.
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.Eurocode.F_yb_Name, LanguageData.Eurocode.F_yb_DispName, lResult, CUnts.GetUnit(EUnit.stress), "Table_3.1", "Table_3.2", LanguageData.NatAnnex));
			return lResult;
		}
		/// <summary>
		/// Short alias that forwards to GetBoltUltimateStrength; its collector is optional and
		/// defaults to null.
		/// </summary>
		public static double f_ub(EBoltClass aBoltClass, CCalcRess aCalcRess = null)
		{
			return GetBoltUltimateStrength(aBoltClass, aCalcRess);
		}
		/// <summary>
		/// Maps a bolt class to its ultimate strength: the first number of the class times 100e6,
		/// so 4.x gives 400e6, 8.8 gives 800e6 and 10.9 gives 1000e6.
		/// </summary>
		public static double GetBoltUltimateStrength(EBoltClass aBoltClass, CCalcRess aCalcRess)
		{
			double lResult = 0;
			switch (aBoltClass)
			{
				case EBoltClass.BC_4_6:
					lResult = 400e6;
					break;
				case EBoltClass.BC_4_8:
					lResult = 400e6;
					break;
				case EBoltClass.BC_5_6:
					lResult = 500e6;
					break;
				case EBoltClass.BC_5_8:
					lResult = 500e6;
					break;
				case EBoltClass.BC_6_8:
					lResult = 600e6;
					break;
				case EBoltClass.BC_8_8:
					lResult = 800e6;
					break;
				case EBoltClass.BC_10_9:
					lResult = 1000e6;
					break;
				default:
					// An unknown enum value throws here, which also aborts F_v_Rd, F_b_Rd and
					// F_t_Rd, since each of them calls this method.
					throw new Exception(LanguageData.EN1993_1_8_EBoltClass_NotSupported);
			}
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.Eurocode.F_ub_Name, LanguageData.Eurocode.F_ub_DispName, lResult, CUnts.GetUnit(EUnit.stress), "Table_3.1", "Table_3.2", LanguageData.NatAnnex));
			return lResult;
		}
		
		// End Table 3.4
		// Begin Table 3.3
		
		public static double e_1_min(double d_0, CCalcRess aCalcRess)
		{
			// Minimum end distance is 1.2 times the hole diameter, e.g. d_0 = 0.022 gives 0.0264.
			// No check is made, so zero or negative diameters pass straight through.
			double lResult = 1.2 * d_0;
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.Eurocode.EN1993_1_8_e_1_min_Name, LanguageData.Eurocode.EN1993_1_8_e_1_min_DispName, lResult, CUnts.GetUnit(EUnit.length), "Table_3.3", "Table_3.3", ""));
			return lResult;
		}
		public static double e_2_min(double d_0, CCalcRess aCalcRess = null)
		{
			// Uses the same 1.2 factor as e_1_min but takes an optional collector.
			double lResult = 1.2 * d_0;
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.Eurocode.EN1993_1_8_e_2_min_Name, LanguageData.Eurocode.EN1993_1_8_e_2_min_DispName, lResult, CUnts.GetUnit(EUnit.length), "Table_3.3", "Table_3.3", ""));
			return lResult;
		}
		public static double e_3_min(double d_0, CCalcRess aCalcRess)
		{
			// Uses 1.5 times the hole diameter, e.g. d_0 = 0.018 gives 0.027.
			double lResult = 1.5 * d_0;
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.Eurocode.EN1993_1_8_e_3_min_Name, LanguageData.Eurocode.EN1993_1_8_e_3_min_DispName, lResult, CUnts.GetUnit(EUnit.length), "Table_3.3", "Table_3.3", ""));
			return lResult;
		}
		public static double e_4_min(double d_0, CCalcRess aCalcRess)
		{
			// Uses the same 1.5 factor as e_3_min, recorded under its own name.
			double lResult = 1.5 * d_0;
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.Eurocode.EN1993_1_8_e_4_min_Name, LanguageData.Eurocode.EN1993_1_8_e_4_min_DispName, lResult, CUnts.GetUnit(EUnit.length), "Table_3.3", "Table_3.3", ""));
			return lResult;
		}
		public static double p_1_min(double d_0, CCalcRess aCalcRess = null)
		{
			// Minimum spacing in the load direction is 2.2 times the hole diameter, e.g. d_0 =
			// 0.018 gives 0.0396.
			double lResult = 2.2 * d_0;
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.Eurocode.EN1993_1_8_p_1_min_Name, LanguageData.Eurocode.EN1993_1_8_p_1_min_DispName, lResult, CUnts.GetUnit(EUnit.length), "Table_3.3", "Table_3.3", ""));
			return lResult;
		}
		public static double p_1_0_min(CCalcRess aCalcRess)
		{
			// Returns zero for every call, so any non-negative spacing compared against it passes.
			double lResult = 0;
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.Eurocode.EN1993_1_8_p_1_0_min_Name, LanguageData.Eurocode.EN1993_1_8_p_1_0_min_DispName, lResult, CUnts.GetUnit(EUnit.length), "Table_3.3", "Table_3.3", ""));
			return lResult;
		}
		public static double p_1_i_min(CCalcRess aCalcRess)
		{
			// Like p_1_0_min, this always returns and records zero.
			double lResult = 0;
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.Eurocode.EN1993_1_8_p_1_i_min_Name, LanguageData.Eurocode.EN1993_1_8_p_1_i_min_DispName, lResult, CUnts.GetUnit(EUnit.length), "Table_3.3", "Table_3.3", ""));
			return lResult;
		}
		public static double p_2_min(double d_0, CCalcRess aCalcRess = null)
		{
			// Minimum spacing across the load is 2.4 times the hole diameter, e.g. d_0 = 0.022
			// gives 0.0528.
			double lResult = 2.4 * d_0;
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.Eurocode.EN1993_1_8_p_2_min_Name, LanguageData.Eurocode.EN1993_1_8_p_2_min_DispName, lResult, CUnts.GetUnit(EUnit.length), "Table_3.3", "Table_3.3", ""));
			return lResult;
		}
		/// <summary>
		/// Three outcomes: for non-EN10025 exposed steel, 4t + 0.04; for non-EN10025 steel that is
		/// not exposed, no limit; for EN10025 steel, max(8t, 0.125) whatever IsExposed says. The
		/// fixed offsets must be in the same length unit as t.
		/// </summary>
		public static double e_1_max(double t, bool IsSteelEN10025, bool IsExposed, CCalcRess aCalcRess)
		{
			double lResult;
			if (!IsSteelEN10025)
			{
				if (IsExposed)
				{
					// Example: t = 0.01 gives 0.04 + 0.04 = 0.08.
					lResult = 4 * t + 0.04;
				}
				else
				{
					// Positive infinity means no upper limit: any finite distance compared with <=
					// against it passes.
					lResult = double.PositiveInfinity;
				}
			}
			else
			{
				// Example: t = 0.01 gives max(0.08, 0.125) = 0.125; the plate term takes over only
				// when t exceeds 0.125/8 = 0.015625.
				lResult = Math.Max(8 * t, 0.125);
			}
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.Eurocode.EN1993_1_8_e_1_max_Name, LanguageData.Eurocode.EN1993_1_8_e_1_max_DispName, lResult, CUnts.GetUnit(EUnit.length), "Table_3.3", "Table_3.3", ""));
			return lResult;
		}
		/// <summary>
		/// Uses the same three-way rule and values as e_1_max and differs only in the recorded
		/// name.
		/// </summary>
		public static double e_2_max(double t, bool IsSteelEN10025, bool IsExposed, CCalcRess aCalcRess)
		{
			double lResult;
			if (!IsSteelEN10025)
			{
				if (IsExposed)
				{
					lResult = 4 * t + 0.04;
				}
				else
				{
					lResult = double.PositiveInfinity;
				}
			}
			else
			{
				lResult = Math.Max(8 * t, 0.125);
			}
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.Eurocode.EN1993_1_8_e_2_max_Name, LanguageData.Eurocode.EN1993_1_8_e_2_max_DispName, lResult, CUnts.GetUnit(EUnit.length), "Table_3.3", "Table_3.3", ""));
			return lResult;
		}
		/// <summary>
		/// Every branch gives positive infinity, so the flags and t never change the result; a
		/// comparison against it always passes.
		/// </summary>
		public static double e_3_max(double t, bool IsSteelEN10025, bool IsExposed, CCalcRess aCalcRess)
		{
			double lResult;
			if (!IsSteelEN10025)
			{
				if (IsExposed)
				{
					lResult = double.PositiveInfinity;
				}
				else
				{
					lResult = double.PositiveInfinity;
				}
			}
			else
			{
				lResult = double.PositiveInfinity;
			}
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.Eurocode.EN1993_1_8_e_3_max_Name, LanguageData.Eurocode.EN1993_1_8_e_3_max_DispName, lResult, CUnts.GetUnit(EUnit.length), "Table_3.3", "Table_3.3", ""));
			return lResult;
		}
		/// <summary>
		/// Like e_3_max, every branch gives positive infinity.
		/// </summary>
		public static double e_4_max(double t, bool IsSteelEN10025, bool IsExposed, CCalcRess aCalcRess)
		{
			double lResult;
			if (!IsSteelEN10025)
			{
				if (IsExposed)
				{
					lResult = double.PositiveInfinity;
				}
				else
				{
					lResult = double.PositiveInfinity;
				}
			}
			else
			{
				lResult = double.PositiveInfinity;
			}
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.Eurocode.EN1993_1_8_e_4_max_Name, LanguageData.Eurocode.EN1993_1_8_e_4_max_DispName, lResult, CUnts.GetUnit(EUnit.length), "Table_3.3", "Table_3.3", ""));
			return lResult;
		}
		/// <summary>
		/// The exposure flag does not affect the result here; only the steel standard picks the
		/// cap, 0.200 or 0.175.
		/// </summary>
		public static double p_1_max(double t, bool IsSteelEN10025, bool IsExposed, CCalcRess aCalcRess)
		{
			double lResult;
			if (!IsSteelEN10025)
			{
				if (IsExposed)
				{
					// Example: t = 0.012 gives min(0.168, 0.200) = 0.168, while t = 0.015 gives
					// min(0.21, 0.200) = 0.200.
					lResult = Math.Min(14 * t, 0.200);
				}
				else
				{
					lResult = Math.Min(14 * t, 0.200);
				}
			}
			else
			{
				// With EN10025 steel the cap is 0.175, so t = 0.015 gives min(0.21, 0.175) =
				// 0.175.
				lResult = Math.Min(14 * t, 0.175);
			}
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.Eurocode.EN1993_1_8_p_1_max_Name, LanguageData.Eurocode.EN1993_1_8_p_1_max_DispName, lResult, CUnts.GetUnit(EUnit.length), "Table_3.3", "Table_3.3", ""));
			return lResult;
		}
		/// <summary>
		/// Only the non-EN10025 exposed case gives a finite bound; every other combination returns
		/// infinity.
		/// </summary>
		public static double p_1_0_max(double t, bool IsSteelEN10025, bool IsExposed, CCalcRess aCalcRess)
		{
			double lResult;
			if (!IsSteelEN10025)
			{
				if (IsExposed)
				{
					lResult = Math.Min(14 * t, 0.200);
				}
				else
				{
					lResult = double.PositiveInfinity;
				}
			}
			else
			{
				lResult = double.PositiveInfinity;
			}
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.Eurocode.EN1993_1_8_p_1_0_max_Name, LanguageData.Eurocode.EN1993_1_8_p_1_0_max_DispName, lResult, CUnts.GetUnit(EUnit.length), "Table_3.3", "Table_3.3", ""));
			return lResult;
		}
		/// <summary>
		/// For non-EN10025 exposed steel the bound is min(28t, 0.400), twice the outer-row bound,
		/// e.g. t = 0.01 gives 0.28; all other cases are unlimited.
		/// </summary>
		public static double p_1_i_max(double t, bool IsSteelEN10025, bool IsExposed, CCalcRess aCalcRess)
		{
			double lResult;
			if (!IsSteelEN10025)
			{
				if (IsExposed)
				{
					lResult = Math.Min(28 * t, 0.400);
				}
				else
				{
					lResult = double.PositiveInfinity;
				}
			}
			else
			{
				lResult = double.PositiveInfinity;
			}
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.Eurocode.EN1993_1_8_p_1_i_max_Name, LanguageData.Eurocode.EN1993_1_8_p_1_i_max_DispName, lResult, CUnts.GetUnit(EUnit.length), "Table_3.3", "Table_3.3", ""));
			return lResult;
		}
		/// <summary>
		/// Uses the same rule and caps as p_1_max and differs only in the recorded name.
		/// </summary>
		public static double p_2_max(double t, bool IsSteelEN10025, bool IsExposed, CCalcRess aCalcRess)
		{
			double lResult;
			if (!IsSteelEN10025)
			{
				if (IsExposed)
				{
					lResult = Math.Min(14 * t, 0.200);
				}
				else
				{
					lResult = Math.Min(14 * t, 0.200);
				}
			}
			else
			{
				lResult = Math.Min(14 * t, 0.175);
			}
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.Eurocode.EN1993_1_8_p_2_max_Name, LanguageData.Eurocode.EN1993_1_8_p_2_max_DispName, lResult, CUnts.GetUnit(EUnit.length), "Table_3.3", "Table_3.3", ""));
			return lResult;
		}
		
		// End Table 3.3
		// Begin 3.6.1
		
		public static double F_v_Rd(EBoltClass BoltClass, double A, double A_s, bool IsShearPlaneInThread, CCalcRess aCalcRess)
		{
			// Shear factor alpha_v. It depends on the bolt class only when the shear plane passes
			// through the thread; otherwise every class gets 0.6.
			double lAlpha_v = 0;
			if (IsShearPlaneInThread)
			{
				switch (BoltClass)
				{
					case EBoltClass.BC_4_6:
					case EBoltClass.BC_5_6:
					case EBoltClass.BC_8_8:
						
						// Classes 4.6, 5.6 and 8.8 get 0.6 and the other four get 0.5, including
						// all aliases of these values.
						lAlpha_v = 0.6;
						break;
					case EBoltClass.BC_4_8:
					case EBoltClass.BC_5_8:
					case EBoltClass.BC_6_8:
					case EBoltClass.BC_10_9:
						lAlpha_v = 0.5;
						break;
					default:
						// An undefined class throws only on the threaded path; on the unthreaded
						// path it throws a moment later, inside GetBoltUltimateStrength.
						throw new Exception(LanguageData.EN1993_1_8_EBoltClass_NotSupported);
				}
			}
			else
			{
				// No class check here: the switch above runs only for threaded planes.
				lAlpha_v = 0.6;
			}
			// Records appear in this order: alpha_v, then f_ub and gamma_M2 from the two calls
			// below, then the resistance.
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_AlphaV_Name, LanguageData.EN1993_1_8_AlphaV_DispName, lAlpha_v, CUnts.GetUnit(EUnit.NoUnit), "Table_3.8", "Table_3.4", LanguageData.NatAnnex));
			
			double lF_ub = GetBoltUltimateStrength(BoltClass, aCalcRess);
			
			double lGamma_m2 = Gamma_M2(aCalcRess);
			
			// The threaded case uses the stress area A_s and the other case uses the gross area A.
			// Example: class 8.8, threaded, A_s = 245e-6 gives 0.6 x 800e6 x 245e-6 / 1.25 =
			// 94080.
			double lF_v_Rd = lAlpha_v * lF_ub * (IsShearPlaneInThread ? A_s : A) / lGamma_m2;
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_F_v_Rd_Name, LanguageData.EN1993_1_8_F_v_Rd_DispName, lF_v_Rd, CUnts.GetUnit(EUnit.loadN), "6.2.2", "3.6", ""));
			return lF_v_Rd;
		}
		/// <summary>
		/// Bearing resistance, where the flags decide how e_or_p_1 and e_or_p_2 are read. Example:
		/// an end bolt with e_1 = 0.04 and d_0 = 0.022 gives alpha_d = 0.606; with f_ub/f_u =
		/// 800/360 it stays 0.606; an edge distance e_2 = 0.035 gives 2.754, capped to 2.5; with d
		/// = 0.02, f_u = 360e6 and t = 0.01 the result is about 87273.
		/// </summary>
		public static double F_b_Rd(double t, double f_u, EBoltClass BoltClass, double d, double d_0, bool IsEndBoltInLoadDir, double e_or_p_1,
			bool IsEdgeBoltPerpendToLoadDir, double e_or_p_2, CCalcRess aCalcRess)
		{
			/*
			 * t := Member bearing against bolt
			 * f_u := Ultimate tensile strength of member bearing against bolt
			 * d := Diameter of the bolt 
			 * d_0 := Diameter of bolt hole
			 * e_1 = e_or_p1 if end bolt, else e_1 = 0
			 * p_1 = e_or_p1 if not an end bolt, else p_1 = 0
			 * e_2 = e_or_p_2 if bolt is an edge bolt perpendicular to load, else e_2 = 0
			 * p_2 = e_or_p_2 if bolt is not an edge bolt perpendicular to load, else p_2 = 0
			 * 
			 */
			
			double e_1 = (IsEndBoltInLoadDir ? e_or_p_1 : 0);
			// Only one member of each pair enters the formula below, so the zero placed in the
			// unused slot never contributes.
			double p_1 = (IsEndBoltInLoadDir ? 0 : e_or_p_1);
			double e_2 = (IsEdgeBoltPerpendToLoadDir ? e_or_p_2 : 0);
			double p_2 = (IsEdgeBoltPerpendToLoadDir ? 0 : e_or_p_2);
			
			// Called before the alpha terms so that f_ub is recorded ahead of them; it also throws
			// for an unsupported class.
			double lF_ub = GetBoltUltimateStrength(BoltClass, aCalcRess);
			
			double lAlphaDirectional;
			if (IsEndBoltInLoadDir)
			{
				// End bolt: e_1/(3 d_0), e.g. 0.04/0.066 = 0.606.
				lAlphaDirectional = e_1 / (3 * d_0);
			}
			else
			{
				// Inner bolt: p_1/(3 d_0) - 0.25, e.g. p_1 = 0.066 and d_0 = 0.022 give 1 - 0.25 =
				// 0.75.
				lAlphaDirectional = p_1 / (3 * d_0) - 0.25;
			}
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_AlphaDirectional_Name, LanguageData.EN1993_1_8_AlphaDirectional_DispName, lAlphaDirectional, CUnts.GetUnit(EUnit.NoUnit), "EN 1993-1-8:2005/AC:2006", "3.6", LanguageData.NatAnnex));
			
			// Takes the smallest of the directional factor, the strength ratio f_ub/f_u and 1, so
			// the factor never exceeds 1.
			double lAlpha = CMathHelper.MinValue(lAlphaDirectional, lF_ub / f_u, 1);
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_Alpha_Name, LanguageData.EN1993_1_8_Alpha_DispName, lAlpha, CUnts.GetUnit(EUnit.NoUnit), "EN 1993-1-8:2005/AC:2006", "3.6", LanguageData.NatAnnex));
			
			double lAlphaPerpend = 0;
			
			if (IsEdgeBoltPerpendToLoadDir)
			{
				// Capped at 2.5 but with no lower clamp: e_2 below 1.7/2.8, about 0.61 d_0, makes
				// the factor negative and so the resistance negative.
				lAlphaPerpend = Math.Min(2.8*e_2/d_0 - 1.7, 2.5);
			}
			else
			{
				// Inner-row form: 1.4 p_2/d_0 - 1.7, e.g. p_2 = 0.06 and d_0 = 0.022 give 2.118.
				lAlphaPerpend = Math.Min(1.4*p_2/d_0 - 1.7, 2.5);
			}
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_AlphaPerpendToLoadDir_Name, LanguageData.EN1993_1_8_AlphaPerpendToLoadDir_DispName, lAlphaPerpend, CUnts.GetUnit(EUnit.NoUnit), "EN 1993-1-8:2005/AC:2006", "3.6", LanguageData.NatAnnex));
			
			// This overload always takes the fixed Gamma_M2 value and records it, unlike the
			// overload below, which takes gamma as an argument.
			double lGamma_m2 = Gamma_M2(aCalcRess);
			
			double lF_b_Rd = lAlphaPerpend*lAlpha*f_u*d*t/lGamma_m2;
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_F_b_Rd_Name, LanguageData.EN1993_1_8_F_b_Rd_DispName, lF_b_Rd, CUnts.GetUnit(EUnit.loadN), "6.2.2", "3.6", ""));
			return lF_b_Rd;
		}
		
		/// <summary>
		/// Overload where each of e_1, p_1, e_2 and p_2 is used only when it is not NaN, so a bolt
		/// that is both an end and an inner bolt gets the smaller factor of each pair.
		/// </summary>
		public static double F_b_Rd(double t, double f_u, EBoltClass BoltClass, double d, double d_0, double e_1, double p_1,
			double e_2, double p_2, double gamma_m2, CCalcRess aCalcRess)
		{
			/*
			 * t := Member bearing against bolt
			 * f_u := Ultimate tensile strength of member bearing against bolt
			 * d := Diameter of the bolt 
			 * d_0 := Diameter of bolt hole
			 * 
			 */
			
			double lF_ub = GetBoltUltimateStrength(BoltClass, aCalcRess);
			
			// Starting at positive infinity means that, when e_1 and p_1 are both NaN, alpha is
			// decided only by f_ub/f_u and 1.
			double lAlphaDirectional = Double.PositiveInfinity;
			if (!Double.IsNaN(e_1)) lAlphaDirectional = Math.Min(lAlphaDirectional, e_1 / (3 * d_0));
			// Example: e_1 = 0.03 and p_1 = 0.07 with d_0 = 0.022 give 0.4545 and 0.8106, so
			// 0.4545 is kept.
			if (!Double.IsNaN(p_1)) lAlphaDirectional = Math.Min(lAlphaDirectional, p_1 / (3 * d_0) - 0.25);
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_AlphaDirectional_Name, LanguageData.EN1993_1_8_AlphaDirectional_DispName, lAlphaDirectional, CUnts.GetUnit(EUnit.NoUnit), "EN 1993-1-8:2005/AC:2006", "3.6", LanguageData.NatAnnex));
			
			double lAlpha = CMathHelper.MinValue(lAlphaDirectional, lF_ub / f_u, 1);
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_Alpha_Name, LanguageData.EN1993_1_8_Alpha_DispName, lAlpha, CUnts.GetUnit(EUnit.NoUnit), "EN 1993-1-8:2005/AC:2006", "3.6", LanguageData.NatAnnex));
			
			// Starting at the 2.5 cap means that, when e_2 and p_2 are both NaN, the factor stays
			// 2.5.
			double lAlphaPerpend = 2.5;
			if (!Double.IsNaN(e_2)) lAlphaPerpend = Math.Min(lAlphaPerpend, 2.8 * e_2 / d_0 - 1.7);
			if (!Double.IsNaN(p_2)) lAlphaPerpend = Math.Min(lAlphaPerpend, 1.4 * p_2 / d_0 - 1.7);
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_AlphaPerpendToLoadDir_Name, LanguageData.EN1993_1_8_AlphaPerpendToLoadDir_DispName, lAlphaPerpend, CUnts.GetUnit(EUnit.NoUnit), "EN 1993-1-8:2005/AC:2006", "3.6", LanguageData.NatAnnex));
			
			// The caller's gamma_m2 is used as given and is not recorded.
			double lF_b_Rd = lAlphaPerpend * lAlpha * f_u * d * t / gamma_m2;
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_F_b_Rd_Name, LanguageData.EN1993_1_8_F_b_Rd_DispName, lF_b_Rd, CUnts.GetUnit(EUnit.loadN), "6.2.2", "3.6", ""));
			return lF_b_Rd;
		}


		/// <summary>
		/// Tension resistance with k_2 fixed at 0.9. Example: class 8.8, A_s = 245e-6 and gamma
		/// 1.25 give 0.9 x 800e6 x 245e-6 / 1.25 = 141120.
		/// </summary>
		public static double F_t_Rd(EBoltClass BoltClass, double A_s, double gamma_M2, CCalcRess aCalcRess = null)
		{
			double lF_ub = GetBoltUltimateStrength(BoltClass, aCalcRess);
			
			double lK_2 = 0.9;
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_K_2_Name, LanguageData.EN1993_1_8_K_2_DispName, lK_2, CUnts.GetUnit(EUnit.NoUnit), "EN 1993-1-8:2005/AC:2006", "3.6", LanguageData.NatAnnex));
			
			// The caller supplies gamma_M2, so Gamma_M2 is not recorded by this method.
			double lF_t_Rd = lK_2 * lF_ub * A_s / gamma_M2;
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_F_t_Rd_Name, LanguageData.EN1993_1_8_F_t_Rd_DispName, lF_t_Rd, CUnts.GetUnit(EUnit.loadN), "6.2.2", "3.6", ""));
			return lF_t_Rd;
		}
		
		/// <summary>
		/// Punching resistance 0.6 pi d_m t_p f_u / gamma_M2. Example: d_m = 0.0275, t_p = 0.015
		/// and f_u = 360e6 give about 2.24e5; the bolt class argument does not enter the formula.
		/// </summary>
		public static double B_p_Rd(EBoltClass BoltClass, double d_m, double t_p, double f_u, CCalcRess aCalcRess)
		{
			double lGamma_m2 = Gamma_M2(aCalcRess);
			
			double lB_p_Rd = 0.6*Math.PI*d_m*t_p*f_u / lGamma_m2;
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_B_p_Rd_Name, LanguageData.EN1993_1_8_B_p_Rd_DispName, lB_p_Rd, CUnts.GetUnit(EUnit.NoUnit), "6.2.2", "3.6", ""));
			return lB_p_Rd;
		}
		
		public static bool DesignCheck_F_t(double F_t_Ed, double F_t_Rd, CCalcRess aCalcRess)
		{
			// A zero resistance gives an infinite ratio, or NaN when the load is also zero; NaN
			// fails the <= test, so that check reports as not fulfilled.
			double lRatio = F_t_Ed / F_t_Rd;
			// Equality passes: a ratio of exactly 1 counts as fulfilled.
			bool lIsFulfilled = lRatio <= 1;
			if (aCalcRess != null) aCalcRess.AddResult(new CCheckRes(LanguageData.EN1993_1_8_CheckTension_Name, LanguageData.EN1993_1_8_CheckTension_DispName, lRatio, LanguageData.Utli, CUnts.GetUnit(EUnit.ratio), lIsFulfilled, "3.6", LanguageData.NatAnnex, ""));
			return lIsFulfilled;
		}
		
		public static bool DesignCheck_F_v(double F_v_Ed, double F_v_Rd, CCalcRess aCalcRess)
		{
			// Same ratio rule as the tension check, recorded under the shear check name.
			double lRatio = F_v_Ed / F_v_Rd;
			bool lIsFulfilled = lRatio <= 1;
			if (aCalcRess != null) aCalcRess.AddResult(new CCheckRes(LanguageData.EN1993_1_8_CheckShear_Name, LanguageData.EN1993_1_8_CheckShear_DispName, lRatio, LanguageData.Utli, CUnts.GetUnit(EUnit.ratio), lIsFulfilled, "3.6", LanguageData.NatAnnex, ""));
			return lIsFulfilled;
		}
		
		public static bool DesignCheck_F_v_F_t(double F_v_Ed, double F_v_Rd, double F_t_Ed, double F_t_Rd, CCalcRess aCalcRess)
		{
			// The governing ratio is the larger of the interaction sum and the pure tension ratio.
			// Example: 0.5 shear and 0.7 tension give 0.5 + 0.7/1.4 = 1.0, which still passes.
			double lRatio = Math.Max(F_v_Ed / F_v_Rd + F_t_Ed / (1.4 * F_t_Rd), F_t_Ed / F_t_Rd);
			bool lIsFulfilled = lRatio <= 1;
			if (aCalcRess != null) aCalcRess.AddResult(new CCheckRes(LanguageData.EN1993_1_8_CheckShearPlusTension_Name, LanguageData.EN1993_1_8_CheckShearPlusTension_DispName, lRatio, LanguageData.Utli, CUnts.GetUnit(EUnit.ratio), lIsFulfilled, "3.6", LanguageData.NatAnnex, ""));
			
			return lIsFulfilled;
		}
		// End 3.6.1
		// Begin 3.8 Limits for practical reasons
		
		public static double beta_Lf(double L_j, double d, CCalcRess aCalcRess)
		{
			/* For beta_Lf see EN 1993-1-8:2005/AC:2006 3.8 (2) */ 
			double lResult = Math.Max(Math.Min(1 - (L_j - 15 * d)/(200 * d), 1), 0.75);
			// The factor above is clamped to [0.75, 1]: joints up to 15d long give 1, from 65d it
			// stays 0.75, and in between it falls linearly, e.g. d = 0.02 and L_j = 0.5 give 1 -
			// 0.2/4 = 0.95.
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_betaLf_Name, LanguageData.EN1993_1_8_betaLf_DispName, lResult, CUnts.GetUnit(EUnit.NoUnit), LanguageData.EN1993_1_8_3_8_Name, LanguageData.EN1993_1_8_3_8_Name, ""));
			return lResult;
		}
		/// <summary>
		/// Effective design resistance for shear block 
		/// </summary>
		/// <param name="f_u_pl">Ultimate tensile strength of the plate</param>
		/// <param name="f_y_pl">Yield tensile strength of the plate</param>
		/// <param name="A_nt">Tension area</param>
		/// <param name="A_nv">Shear area</param>
		/// <param name="IsSymAndConcent">true if the plate is symetrically and concentrically loaded; otherwise false</param>
		
		public static double Get_V_eff_Rd_ShearBlock(double f_u_pl, double f_y_pl, double A_nt, double A_nv, bool IsSymAndConcent, double gamma_m0, double gamma_m2)
		{
			/* Equation 3.10 in EN 1993-1-8:2005/AC:2006 */
			return (IsSymAndConcent ? 1.0 : 0.5) * f_u_pl * A_nt / gamma_m2 + f_y_pl / Math.Sqrt(3) * A_nv / gamma_m0;
		}
		// End 3.8
		// Begin 4.3.1
		
		public static double LinearBetaRatio(double p_1, double d_0)
		{
			// Piecewise linear in p_1: 0.4 up to 2.5 d_0, 0.7 from 5 d_0, and linear in between.
			// Example: d_0 = 0.02 and p_1 = 0.075 give 0.4 + 0.5 x 0.3 = 0.55.
			if (p_1 <= 2.5 * d_0)
			{
				return 0.4;
			}
			else if (p_1 >= 5 * d_0)
			{
				return 0.7;
			}
			else
			{
				/* EN 1993-1-8:2005/AC:2006 Equation 4.2  */
				return 0.4 + (p_1 - 2.5 * d_0)/(2.5 * d_0) * (0.7 - 0.4);
			}
		}
		/// <summary>
		/// Coefficient beta_3
		/// </summary>
		/// <param name="p_1">Spacing of fasteners measured in the direction of the stress</param>
		/// <param name="d_0">Hole diameter for a fastener</param>
		public static double LinearBetaRatioAlt(double p_1, double d_0)
		{
			// Same breakpoints as LinearBetaRatio but starts at 0.5, so d_0 = 0.02 and p_1 = 0.075
			// give 0.5 + 0.5 x 0.2 = 0.6.
			if (p_1 <= 2.5 * d_0)
			{
				return 0.5;
			}
			else if (p_1 >= 5 * d_0)
			{
				return 0.7;
			}
			else
			{
				/* EN 1993-1-8:2005/AC:2006 Equation 4.3 */
				return 0.5 + (p_1 - 2.5 * d_0)/(2.5 * d_0) * (0.7 - 0.5);
			}
		}

		/// <summary>
		/// Default weld correlation table by steel grade. Any grade not listed returns NaN instead
		/// of throwing, and that NaN spreads through every formula that uses it.
		/// </summary>
		static double GetCorrelationFactor(EN1993_1_1.ESteelgradeFromEC3 aSteelgrade)
		{
			switch(aSteelgrade)
			{
				case EN1993_1_1.ESteelgradeFromEC3.S235:
					return 0.8;
				case EN1993_1_1.ESteelgradeFromEC3.S275:
					return 0.85;
				case EN1993_1_1.ESteelgradeFromEC3.S355:
					return 0.9;
				case EN1993_1_1.ESteelgradeFromEC3.S420:
					return 1.0;
				case EN1993_1_1.ESteelgradeFromEC3.S450:
					return 1.0;
				case EN1993_1_1.ESteelgradeFromEC3.S460:
					return 1.0;
				default:
					return double.NaN;
			}
		}
		
		/// <summary>
		/// Overrides only S420, S450 and S460; every other grade falls through to the default
		/// table, including its NaN for unlisted grades.
		/// </summary>
		static double GetCorrelationFactorDE(EN1993_1_1.ESteelgradeFromEC3 aSteelgrade)
		{
			switch(aSteelgrade)
			{
				case EN1993_1_1.ESteelgradeFromEC3.S420:
					return 0.88;
				case EN1993_1_1.ESteelgradeFromEC3.S450:
					return 0.85;
				case EN1993_1_1.ESteelgradeFromEC3.S460:
					return 0.85;
				default:
					return GetCorrelationFactor(aSteelgrade);
			}
		}
		
		/// <summary>
		/// Only the DE annex switches to the overriding table; every other annex value uses the
		/// default table.
		/// </summary>
		public static double beta_w(EN1993_1_1.ESteelgradeFromEC3 aSteelgrade, EN1993_1_1.NationalAnnexes.ENationalAnnex annex)
		{
			switch (annex)
			{
				case EN1993_1_1.NationalAnnexes.ENationalAnnex.DE:
					return GetCorrelationFactorDE(aSteelgrade);
				default:
					return GetCorrelationFactor(aSteelgrade);
			}
		}
		// End 4.3.1
		// Begin 4.7.3.2
		
		public static double a_FullStrength_DoubleFillet_Directional(double beta_w, double f_y, double f_u, double gamma_M0, double gamma_M2, double t)
		{
			// Full-strength throat for the directional method, linear in t. Example: beta_w 0.9,
			// f_y 355e6, f_u 490e6, gammas 1.0 and 1.25, t = 0.01 give about 0.00576.
			return 1.0/Math.Sqrt(2) * beta_w * f_y * gamma_M2 / (f_u * gamma_M0) * t;
		}

		public static double a_FullStrength_DoubleFillet_Sigma_v(double beta_w, double f_y, double f_u, double gamma_M0, double gamma_M2, double t)
		{
			// Uses sqrt(3)/2 instead of 1/sqrt(2), so with equal inputs it is about 1.2247 times
			// the directional value: the same example gives about 0.00706.
			return Math.Sqrt(3)*beta_w*f_y*gamma_M2/(2*f_u*gamma_M0)*t;
		}
		
		// End 4.7.3.2
		// Begin 5.2.2.5 Stiffness
		
		[LanguageClass("JointClassification_Stiffness")]
		public enum EStiffnessClassification
		{
			Pinned,
			SemiRigid,
			Rigid,
			/// <summary>
			/// None is never returned by JointClassification_Stiffness.
			/// </summary>
			None,
			/// <summary>
			/// Alias of Rigid, so a value produced by either name compares equal.
			/// </summary>
			RigidClassification = Rigid
		}
		
		/// <summary>
		/// Compares the initial stiffness with two thresholds made from EI_b/L_b: rigid at k times
		/// it (k = 8 braced, 25 unbraced) and pinned at half of it. Example: EI_b = 2e7 and L_b = 5
		/// give EI/L = 4e6, with thresholds 3.2e7 braced and 2e6, so S_j_ini = 1e7 is SemiRigid.
		/// </summary>
		public static EStiffnessClassification JointClassification_Stiffness(double S_j_ini, double EI_b, double L_b, bool braced, bool Kb_div_Kc_greater_01, CCalcRess aCalcRess)
		{
			double lK = (braced ? 8 : 25);
			double lS_j_rigid = lK * EI_b/L_b;
			double lS_j_pinned = 0.5*EI_b/L_b;
			
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_K_Name, LanguageData.EN1993_1_8_K_DispName, lK, CUnts.GetUnit(EUnit.NoUnit), "EN 1993-1-8:2005/AC:2006", "5.2.2.5", ""));
			// L_b is recorded in metres through lengthM, while other lengths in this class use the
			// generic length unit.
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_b_Name, LanguageData.EN1993_1_8_L_b_DispName, L_b, CUnts.GetUnit(EUnit.lengthM), "EN 1993-1-8:2005/AC:2006", "", ""));
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_S_j_rigid_Name, LanguageData.EN1993_1_8_S_j_rigid_DispName, lS_j_rigid, CUnts.GetUnit(EUnit.rotReg), "EN 1993-1-8:2005/AC:2006", "5.2.2.5", ""));
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_S_j_pinned_Name, LanguageData.EN1993_1_8_S_j_pinned_DispName, lS_j_pinned, CUnts.GetUnit(EUnit.rotReg), "EN 1993-1-8:2005/AC:2006", "5.2.2.5", ""));
			
			// An infinite stiffness is Rigid whatever the flags. A finite one needs both the
			// threshold and either bracing or the Kb/Kc flag; an unbraced joint without the flag
			// therefore falls through to SemiRigid even above the rigid threshold.
			if (double.IsInfinity(S_j_ini) || 
			    (S_j_ini >= lS_j_rigid && (braced || Kb_div_Kc_greater_01))) 
			{
				return EStiffnessClassification.Rigid;
			}
			else if (S_j_ini <= lS_j_pinned)
			{
				// The pinned test runs only after the rigid test has failed, and equality counts
				// as pinned.
				return EStiffnessClassification.Pinned;
			}
			else
			{
				return EStiffnessClassification.SemiRigid;
			}
		}
		
		// End 5.2.2.5
		// Begin 5.2.2.5 Strength
		
		[LanguageClass("JointClassification_Strength")]
		public enum EStrengthClassification
		{
			Pinned,
			PartialStrength,
			FullStrength,
			/// <summary>
			/// Like the stiffness None, neither None nor Pinned is ever returned by
			/// JointClassification_Strength.
			/// </summary>
			None
		}
		
		public static EStrengthClassification JointClassification_Strength(double M_j_Rd, double M_pl_b, double M_pl_other, bool WithinColumnHeight, CCalcRess aCalcRess)
		{			
			// The threshold is the smaller of the beam moment and the other member's moment,
			// doubled within the column height. Example: M_pl_b = 300e3 and M_pl_other = 200e3
			// within the height give min(300e3, 400e3) = 300e3.
			double lM_j_Rd_min = Math.Min(M_pl_b, (WithinColumnHeight ? 2 : 1) * M_pl_other);
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_M_j_Rd_min_Name, LanguageData.EN1993_1_8_M_j_Rd_min_DispName, lM_j_Rd_min, CUnts.GetUnit(EUnit.moment), "EN 1993-1-8:2005/AC:2006", "EN 1993-1-1", ""));
			
			// Equality counts as full strength; everything below is partial strength, since no
			// pinned bound is checked.
			if (M_j_Rd >= lM_j_Rd_min)
			{
				return EStrengthClassification.FullStrength;
			}
			else
			{
				return EStrengthClassification.PartialStrength;
			}
		}
		// End 5.2.2.5
		// Begin 6.2.6.3
		
		public static double Get_Alpha(double m, double m_2, double e, out double e_stern)
		{
			// Computing e_stern first means that non-positive inputs throw before alpha is
			// evaluated; both calls read and fill the shared caches, so the second call hits a
			// cached alpha.
			e_stern = StiffEnd_e_stern(m, m_2, e);
			return StiffEnd_Alpha(m, m_2, e);
		}
		
		/// <summary>
		/// Searches the value of e at which alpha just drops below 8, by a halving step search.
		/// Inputs whose alpha is already below 8 return e unchanged.
		/// </summary>
		static double StiffEnd_e_stern(double m, double m_2, double e)
		{
			// The only input check on this path; StiffEnd_Alpha itself accepts any values.
			if (m <= 0 || m_2 <= 0 || e <= 0) throw new System.InvalidOperationException(LanguageData.EN1993_1_8_6_2_6_1_NotSupported);
			
			// Cache hits need exact double equality of all three inputs; SortedList orders Tuple
			// keys through Tuple's own comparison.
			Tuple<double, double, double> lKey = new Tuple<double, double, double>(m, m_2, e);
			double lResult;
			if (eSternCache.TryGetValue(lKey, out lResult))
				return lResult;
			
			// This early return does not store e in eSternCache, but StiffEnd_Alpha has already
			// cached alpha for these inputs, so repeat calls stay cheap.
			if (StiffEnd_Alpha(m, m_2, e) < 8.0) return e;
			
			// The first trial is e/2. Because each later step is half the previous one, every
			// trial stays strictly between 0 and e.
			double lDelta = -e/2.0;
			
			lResult = e;
			double lAlpha1;
			
			// The step goes up when alpha is below 8 and down when it is 8 or more, halving each
			// time; each trial also adds an entry to alphaCache.
			do
			{
				lResult = lResult + lDelta;
				lAlpha1 = StiffEnd_Alpha(m, m_2, lResult);
				if (lAlpha1 < 8)
				{
					lDelta = Math.Abs(lDelta/2.0);
				}
				else
				{
					lDelta = -Math.Abs(lDelta/2.0);
				}
			}
			while(lAlpha1 >= 8 || 8 - lAlpha1 >= 0.001);
			
			// The assignment stores and returns in one expression; later calls with the same key
			// return it immediately.
			return eSternCache[lKey] = lResult;
		}

		/// <summary>
		/// Process-wide cache that is never cleared; it grows by one entry for each distinct (m,
		/// m_2, e) that reaches the search.
		/// </summary>
		static SortedList<Tuple<double, double, double>, double> eSternCache = new SortedList<Tuple<double, double, double>, double>();

		/// <summary>
		/// Computes the alpha coefficient for a bolt row next to a stiffener. It uses omega =
		/// m/(e+m) (lambda_1 of EN 1993-1-8 Figure 6.11) and delta = m_2/(e+m). The result is always 8 below the lower omega bound, 4.45
		/// above the upper bound, and otherwise comes from a fixed-point iteration. For example, e
		/// = m gives omega = 0.5. Results are cached per (m, m_2, e).
		/// </summary>
		static double StiffEnd_Alpha(double m, double m_2, double e)
		{
			// Same exact-value key scheme as eSternCache; every computed value is stored,
			// including the fixed 8.0 and 4.45 results.
			Tuple<double, double, double> lKey = new Tuple<double, double, double>(m, m_2, e);
			
			double lResult;
			if (alphaCache.TryGetValue(lKey, out lResult))
				return lResult;
			
			// Unlike StiffEnd_e_stern, no positivity check is made here, and the Get_L_eff methods
			// call this directly.
			double lOmega = m / (e + m);
			double lDelta = m_2/(e + m);
			
			// Both limits are closed-form curves in delta alone; at delta = 0 they reduce to their
			// leading constants, 0.965049 for the upper limit and 0.948771 for the lower.
			double lUpperLimitOfOmega = 0.965049-0.3167*lDelta / Math.Pow(1.0 + Math.Pow(0.3167*lDelta/0.231795, 2.643525), 0.37828278529614817);
			
			double lLowerLimitOfOmega = 0.948771-3.545067*lDelta / Math.Pow(1.0 + Math.Pow(3.545067*lDelta/0.726079, 2.790867), 0.35831159277744157);
			
			// The lower-limit test runs first, so it wins if the two limits ever cross.
			if (lOmega < lLowerLimitOfOmega)
			{
				lResult = 8.0;
			}
			else if (lOmega > lUpperLimitOfOmega)
			{
				lResult = 4.45;
			}
			else
			{
				// Starting guess: omega is mapped linearly from 8 at the lower limit to 8 - 3.55 =
				// 4.45 at the upper limit, matching the fixed results at both ends; omega halfway
				// between gives 6.225.
				double lR = 8 - 3.55 * (lOmega - lLowerLimitOfOmega) / (lUpperLimitOfOmega - lLowerLimitOfOmega);
				double HasToBeLowered = 0;
				// In this corner (omega above 0.85 and delta below 0.05) updates are damped by
				// averaging; elsewhere the new estimate replaces the old one.
				if (lOmega > 0.85 && lDelta < 0.05)
				{
					HasToBeLowered = 1.0;
				}
				
				double lX, lY, lZ, lA, lB, lNewAlpha;
				while(true)
				{
					lX = lR-4.07479;
					lY = 0.909399*lR +-3.73013;
					lZ = 1.39519*lX / Math.Pow(1.0 + Math.Pow(1.39519*lX/11.1201, 0.452201), 2.211405989814264) + -0.232348*lX;
					lA = 0.041505*lR+2.45883;
					double lC = (-0.00977 * lR + 0.117053) * lR + 0.637635;
					lB = Math.Pow(1.0+Math.Pow(lY*lDelta/lZ, lA), 1.0/lA);
					// Gives the alpha whose linear term 0.909399 alpha - 3.73013 equals (lC -
					// omega) lB / delta, i.e. it inverts lY. Dividing by delta means m_2 = 0
					// yields an infinite or NaN estimate.
					lNewAlpha = ((lC-lOmega)*lB/lDelta - (-3.73013))/0.909399;
					
					// The negated comparison also ends the loop when the estimate is NaN, so a NaN
					// result is returned instead of iterating again.
					if (!(Math.Abs(lNewAlpha - lR) > 1e-3)) break;
					if (HasToBeLowered == 1.0)
					{
						// Damped update: the midpoint of the old and new estimates.
						lR = (lR+lNewAlpha)/2.0;
					}
					else
					{
						lR = lNewAlpha;
					}
					// An iterate below 4.07479 would make lX negative; it is reset to 4.45, the
					// value used above the upper limit.
					if (lR < 4.07479) lR = 4.45;
				}
				// The converged new estimate is returned, not lR, so the result may differ from
				// the last lR by up to 1e-3.
				lResult = lNewAlpha;
			}
			return alphaCache[lKey] = lResult;
		}
		
		/// <summary>
		/// Shared with StiffEnd_e_stern, whose search leaves one entry here for every trial e it
		/// evaluates.
		/// </summary>
		static SortedList<Tuple<double, double, double>, double> alphaCache = new SortedList<Tuple<double, double, double>, double>();
		
		/// <summary>
		/// Effective lengths for a row next to a stiffener. L_eff_2 is the smaller of alpha m and
		/// the end-row form; L_eff_1 also takes the circular and non-circular patterns. The result
		/// always equals L_eff_1, because L_eff_1 is already bounded by L_eff_2. Example: with
		/// alpha = 6, m = 0.04 and e_1 = 0, L_eff_2 = 0.24, the circular pattern is 0.2513, and
		/// L_eff_1 = 0.24.
		/// </summary>
		public static double Get_L_eff_StiffRow(double m, double e, double m_2, double e_1, out double L_eff_1, out double L_eff_2, CCalcRess aCalcRess)
		{
			double lAlpha = StiffEnd_Alpha(m, m_2, e);
			
			/*
			 * EN 1993-1-8:2005/AC:2006 Table 6.5 
			 */
			
			
			double lL_eff_cp = Math.PI*2.0 * m;
			// A non-positive e_1 means there is no end distance: the non-circular pattern reuses
			// the circular value, so it cannot govern.
			double lL_eff_nc = (e_1 > 0 ? Math.PI*m + 2.0 * e_1 : lL_eff_cp);
			double lL_eff_2 = StiffEnd_Alpha(m, m_2, e) * m;
			// With an end distance the end form is e_1 + alpha m - (2m + 0.625e); otherwise it
			// equals alpha m, so the min below leaves alpha m unchanged.
			double lL_eff_1 = (e_1 > 0 ? e_1 + StiffEnd_Alpha(m, m_2, e) * m - (2.0*m + 0.625*e) : lL_eff_2);
			L_eff_2 = Math.Min(lL_eff_2, lL_eff_1);
			L_eff_1 = CMathHelper.MinValue(lL_eff_cp, lL_eff_nc, L_eff_2);
			
			
			
			// Kept as a separate min for symmetry with the other L_eff methods; it cannot differ
			// from L_eff_1.
			double lResult = Math.Min(L_eff_1, L_eff_2);
			
			if (aCalcRess != null)
			{
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_Alpha_Name, LanguageData.EN1993_1_8_Alpha_DispName, lAlpha, CUnts.GetUnit(EUnit.NoUnit), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_cp_Name, LanguageData.EN1993_1_8_L_eff_cp_DispName, lL_eff_cp, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_nc_Name, LanguageData.EN1993_1_8_L_eff_nc_DispName, lL_eff_nc, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_2_Name, LanguageData.EN1993_1_8_L_eff_2_DispName, lL_eff_2, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				// The raw end-row value and then the final out values are recorded under the same
				// L_eff_1 and L_eff_2 names, so the collector receives two entries for each name.
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_1_Name, LanguageData.EN1993_1_8_L_eff_1_DispName, lL_eff_1, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_1_Name, LanguageData.EN1993_1_8_L_eff_1_DispName, L_eff_1, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_2_Name, LanguageData.EN1993_1_8_L_eff_2_DispName, L_eff_2, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_c_Name, LanguageData.EN1993_1_8_L_eff_c_DispName, lResult, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
			}
			return lResult;
		}
		
		/// <summary>
		/// Same structure as the stiffened row but with the base form 4m + 1.25e instead of alpha
		/// m. Example: m = 0.04, e = 0.05, e_1 = 0.03 give circular 0.2513, non-circular 0.1857 and
		/// end form 0.14125, so both out values are 0.14125.
		/// </summary>
		public static double Get_L_eff_OtherRow(double m, double e, double e_1, out double L_eff_1, out double L_eff_2, CCalcRess aCalcRess)
		{
			/*
			 * EN 1993-1-8:2005/AC:2006 Table 6.5 
			 */
			double lL_eff_cp = Math.PI*2.0 * m;
			double lL_eff_nc = (e_1 > 0 ? Math.PI*m + 2.0 * e_1 : lL_eff_cp);
			// With e_1 = 0 the same example gives 0.16 + 0.0625 = 0.2225, and that governs both
			// out values because it is below 2 pi m = 0.2513.
			double lL_eff_2 = 4.0*m + 1.25*e;
			double lL_eff_1 = (e_1 > 0 ? 2.0*m + 0.625*e + e_1 : lL_eff_2);
			L_eff_2 = Math.Min(lL_eff_2, lL_eff_1);
			L_eff_1 = CMathHelper.MinValue(lL_eff_cp, lL_eff_nc, L_eff_2);
			double lResult = Math.Min(L_eff_1, L_eff_2);
			
			if (aCalcRess != null)
			{
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_cp_Name, LanguageData.EN1993_1_8_L_eff_cp_DispName, lL_eff_cp, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_nc_Name, LanguageData.EN1993_1_8_L_eff_nc_DispName, lL_eff_nc, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_2_Name, LanguageData.EN1993_1_8_L_eff_2_DispName, lL_eff_2, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_1_Name, LanguageData.EN1993_1_8_L_eff_1_DispName, lL_eff_1, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_1_Name, LanguageData.EN1993_1_8_L_eff_1_DispName, L_eff_1, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_2_Name, LanguageData.EN1993_1_8_L_eff_2_DispName, L_eff_2, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_c_Name, LanguageData.EN1993_1_8_L_eff_c_DispName, lResult, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
			}
			return lResult;
		}
		
		/// <summary>
		/// Extended-row variant using m_x and e_x. Every pattern is always included, with no e_1
		/// switch. Example: m_x = 0.03, e_x = 0.04, e = 0.05, w = 0.1 give candidates 0.1885,
		/// 0.1942, 0.1942, 0.17, 0.135, 0.1 and 0.135, so both out values are 0.1.
		/// </summary>
		public static double Get_L_eff_ExtRow(double m, double e, double m_x, double e_x, double w, out double L_eff_1, out double L_eff_2, CCalcRess aCalcRess)
		{
			/*
			 * EN 1993-1-8:2005/AC:2006 Table 6.5 
			 */
			double lL_eff_cp = Math.PI*2.0 * m_x;
			double lL_eff_nc = Math.PI*m_x + w;
			// This pattern value is recorded under the e_stern name further down.
			double lL_eff_c = Math.PI*m_x + 2.0 * e;
			double lL_eff_2 = 4.0*m_x + 1.25*e_x;
			double lL_eff_1 = e + 2.0*m_x + 0.625*e_x;
			// Algebraically e + w/2, the same value Get_L_eff_Cleat uses for every pattern in its
			// adjacent case.
			double lL_eff_ungeneralised = 0.5*(e + w + e);
			double lL_eff_3 = 0.5*w + 2.0*m_x + 0.625*e_x;
			
			// Non-circular mode-2 value: the smallest of the four non-circular candidates.
			L_eff_2 = CMathHelper.MinValue(lL_eff_2, lL_eff_1, lL_eff_ungeneralised, lL_eff_3);
			// Mode-1 value: the smallest of the circular and end patterns and the mode-2 value, so
			// it never exceeds L_eff_2.
			L_eff_1 = CMathHelper.MinValue(lL_eff_cp, lL_eff_nc, lL_eff_c, L_eff_2);
			
			double lResult = Math.Min(L_eff_1, L_eff_2);
			
			if (aCalcRess != null)
			{
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_cp_Name, LanguageData.EN1993_1_8_L_eff_cp_DispName, lL_eff_cp, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_nc_Name, LanguageData.EN1993_1_8_L_eff_nc_DispName, lL_eff_nc, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_e_stern_Name, LanguageData.EN1993_1_8_L_eff_e_stern_DispName, lL_eff_c, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_2_Name, LanguageData.EN1993_1_8_L_eff_2_DispName, lL_eff_2, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_1_Name, LanguageData.EN1993_1_8_L_eff_1_DispName, lL_eff_1, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_ungeneralised_Name, LanguageData.EN1993_1_8_L_eff_ungeneralised_DispName, lL_eff_ungeneralised, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_3_Name, LanguageData.EN1993_1_8_L_eff_3_DispName, lL_eff_3, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_1_Name, LanguageData.EN1993_1_8_L_eff_1_DispName, L_eff_1, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_2_Name, LanguageData.EN1993_1_8_L_eff_2_DispName, L_eff_2, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_c_Name, LanguageData.EN1993_1_8_L_eff_c_DispName, lResult, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
			}
			return lResult;
		}
		
		/// <summary>
		/// Group of rows next to a stiffener. The non-circular value 0.5p + alpha m - (2m + 0.625e)
		/// is L_eff_2, and L_eff_1 is the smaller of that and pi m + p. Example: alpha = 6, m =
		/// 0.04, e = 0.05, p = 0.08 give 0.04 + 0.24 - 0.11125 = 0.16875 against 0.2057, so both
		/// are 0.16875.
		/// </summary>
		public static double Get_L_eff_GroupStiff(double m, double e, double m_2, double p, out double L_eff_1, out double L_eff_2, CCalcRess aCalcRess)
		{
			/*
			 * EN 1993-1-8:2005/AC:2006 Table 6.5 
			 */
			double lAlpha = StiffEnd_Alpha(m, m_2, e);
			double lL_eff_cp = Math.PI*m + p;
			// Can go negative when alpha m is small against 2m + 0.625e + 0.5p, and nothing clamps
			// it.
			double lL_eff_nc = 0.5*p + lAlpha*m - (2.0*m + 0.625*e);
			L_eff_2 = lL_eff_nc;
			L_eff_1 = Math.Min(lL_eff_cp, L_eff_2);
			double lResult = Math.Min(L_eff_1, L_eff_2); // See EN 1993-1-8:2005/AC:2006, 6.2.6.1(5)
			
			if (aCalcRess != null)
			{
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_Alpha_Name, LanguageData.EN1993_1_8_Alpha_DispName, lAlpha, CUnts.GetUnit(EUnit.NoUnit), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_cp_Name, LanguageData.EN1993_1_8_L_eff_cp_DispName, lL_eff_cp, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_2_Name, LanguageData.EN1993_1_8_L_eff_2_DispName, lL_eff_nc, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_1_Name, LanguageData.EN1993_1_8_L_eff_1_DispName, L_eff_1, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_2_Name, LanguageData.EN1993_1_8_L_eff_2_DispName, L_eff_2, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_c_Name, LanguageData.EN1993_1_8_L_eff_c_DispName, lResult, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
			}
			return lResult;
		}
		/// <summary>
		/// End group of rows. A non-positive e_1 falls back to the circular and base forms.
		/// Example: m = 0.04, e = 0.05, p = 0.08, e_1 = 0 give circular 0.2057 and base 0.15125, so
		/// both out values are 0.15125.
		/// </summary>
		public static double Get_L_eff_GroupEnd(double m, double e, double e_1, double p, out double L_eff_1, out double L_eff_2, CCalcRess aCalcRess)
		{
			/*
			 * EN 1993-1-8:2005/AC:2006 Table 6.5 
			 */
			double lL_eff_cp = Math.PI*m + p;
			// With an end distance, e.g. e_1 = 0.03, this becomes 0.06 + 0.08 = 0.14, and the end
			// form e_1 + 0.5p = 0.07 then governs L_eff_2.
			double lL_eff_nc = (e_1 > 0 ? 2.0*e_1 + p : lL_eff_cp);
			double lL_eff_base = 2.0 * m + 0.625*e + 0.5*p;
			double lL_eff_q_stern = (e_1 > 0 ? e_1 + 0.5*p : lL_eff_base);
			L_eff_2 = Math.Min(lL_eff_base, lL_eff_q_stern);
			L_eff_1 = CMathHelper.MinValue(lL_eff_cp, lL_eff_nc, L_eff_2);
			double lResult = Math.Min(L_eff_1, L_eff_2); // See EN 1993-1-8:2005/AC:2006, 6.2.6.1(5)
			
			if (aCalcRess != null)
			{
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_cp_Name, LanguageData.EN1993_1_8_L_eff_cp_DispName, lL_eff_cp, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_nc_Name, LanguageData.EN1993_1_8_L_eff_nc_DispName, lL_eff_nc, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_2_Name, LanguageData.EN1993_1_8_L_eff_2_DispName, lL_eff_base, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				// The end form is recorded under the L_eff_1 name, even though it feeds L_eff_2.
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_1_Name, LanguageData.EN1993_1_8_L_eff_1_DispName, lL_eff_q_stern, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_1_Name, LanguageData.EN1993_1_8_L_eff_1_DispName, L_eff_1, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_2_Name, LanguageData.EN1993_1_8_L_eff_2_DispName, L_eff_2, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_c_Name, LanguageData.EN1993_1_8_L_eff_c_DispName, lResult, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
			}
			return lResult;
		}
		/// <summary>
		/// Cleat rows. The gap test picks between two cases: every pattern collapsing to e + w/2,
		/// or the extended-row formulas with m_x and e_x.
		/// </summary>
		public static double Get_L_eff_Cleat(double e, double m_x, double e_x, double w, double Gap, double t_cl, out double L_eff_1, out double L_eff_2, CCalcRess aCalcRess)
		{
			// Example: Gap = 0.01 with t_cl = 0.012 is adjacent, since 0.01 > 0.006, so e = 0.04
			// and w = 0.1 give 0.09 for every pattern, both out values and the result.
			bool lAdjacent = Gap > 0.5*t_cl;
			double lL_eff_cp = (lAdjacent ? e + w / 2.0 : 2.0*Math.PI*m_x);
			double lL_eff_nc = (lAdjacent ? e + w / 2.0 : Math.PI*m_x + w);
			double lL_eff_e_stern = (lAdjacent ? e + w / 2.0 : Math.PI*m_x + 2.0*e);
			double lL_eff_2 = (lAdjacent ? e + w / 2.0 : 4.0*m_x + 1.25*e_x);
			double lL_eff_1 = (lAdjacent ? e + w / 2.0 : e + 2.0*m_x + 0.625*e_x);
			double lL_eff_ungeneralised = (lAdjacent ? e + w / 2.0 : 0.5*(e+w+e));
			double lL_eff_3 = (lAdjacent ? e + w / 2.0 : 0.5*w + 2.0*m_x + 0.625*e_x);
			// In the non-adjacent case these mins match Get_L_eff_ExtRow exactly, so the same
			// inputs give the same lengths.
			L_eff_2 = CMathHelper.MinValue(lL_eff_2, lL_eff_1, lL_eff_ungeneralised, lL_eff_3);
			L_eff_1 = CMathHelper.MinValue(lL_eff_cp, lL_eff_nc, lL_eff_e_stern, L_eff_2);
			double lResult = Math.Min(L_eff_1, L_eff_2);
			
			if (aCalcRess != null)
			{
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_cp_Name, LanguageData.EN1993_1_8_L_eff_cp_DispName, lL_eff_cp, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_nc_Name, LanguageData.EN1993_1_8_L_eff_nc_DispName, lL_eff_nc, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_e_stern_Name, LanguageData.EN1993_1_8_L_eff_e_stern_DispName, lL_eff_e_stern, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_2_Name, LanguageData.EN1993_1_8_L_eff_2_DispName, lL_eff_2, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_1_Name, LanguageData.EN1993_1_8_L_eff_1_DispName, lL_eff_1, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_ungeneralised_Name, LanguageData.EN1993_1_8_L_eff_ungeneralised_DispName, lL_eff_ungeneralised, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_3_Name, LanguageData.EN1993_1_8_L_eff_3_DispName, lL_eff_3, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_1_Name, LanguageData.EN1993_1_8_L_eff_1_DispName, L_eff_1, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_2_Name, LanguageData.EN1993_1_8_L_eff_2_DispName, L_eff_2, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_c_Name, LanguageData.EN1993_1_8_L_eff_c_DispName, lResult, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "6.2.6.5", ""));
			}
			return lResult;
		}
		
		/// <summary>
		/// Convenience overload: it passes NaN for p2 and d_w and false for both flags, then throws
		/// away the failure mode. With AlternativeMethod false, the NaN d_w never enters the
		/// formulas.
		/// </summary>
		public static double Get_F_TStub_Rd(double m, double e_min, double L_eff_1, double L_eff_2, double t_f, double f_y, double Gamma_M0, int N_Bolt, double A_s_Bolt, double F_t_Rd_Bolt, double L_b_Bolt, CCalcRess aCalcRess)
		{
			int lMode;
			return Get_F_TStub_Rd(m, e_min, double.NaN, L_eff_1, L_eff_2, t_f, f_y, Gamma_M0, N_Bolt, A_s_Bolt, double.NaN, F_t_Rd_Bolt, L_b_Bolt, false, false, out lMode, aCalcRess);
		}
		
		/// <summary>
		/// T-stub resistance as the smallest of three mode values, with the 1-based governing mode
		/// returned through mode. A NaN p2 selects the standard branch; a finite p2 selects the
		/// branch that adds the extra distance p2.
		/// </summary>
		public static double Get_F_TStub_Rd(double m, double e_min, double p2, double L_eff_1, double L_eff_2, double t_f, double f_y, double Gamma_M0, int N_Bolt, double A_s_Bolt, double d_w, double F_t_Rd_Bolt, double L_b_Bolt, bool AlternativeMethod, bool useHalbTStub, out int mode, CCalcRess aCalcRess)
		{
			/* page 105 */
			double n = d_w / 4.0; // The behaviour of the T-stub is independent of the width of the weld fillet, w, provided the flange
									// thickness, t_f, does not exceed 1/3 of the bolt diameter, d, unless a fillet weld leg length greater than or equal to the
									// flange thickness, t_f, is adopted. Assume a conservative w value of one quarter of d.
			
			/* page 105 */
			double F_1_C_Rd = N_Bolt * F_t_Rd_Bolt;
			
			double e;
			double F_1_R1_Rd, F_1_R2_Rd, F_1_R3_Rd;
			
			// Plastic moment over L_eff_1, e.g. L_eff_1 = 0.15, t_f = 0.02, f_y = 355e6 and gamma
			// 1 give 0.25 x 0.15 x 4e-4 x 355e6 = 5325.
			double M_Rd_Bolt = 0.25 * L_eff_1 * t_f * t_f * f_y / Gamma_M0;
			
			// Same moment over L_eff_2; it equals M_Rd_Bolt when both lengths are equal.
			double M_p_Rd = 0.25 * L_eff_2 * t_f * t_f * f_y / Gamma_M0;
			
			if (double.IsNaN(p2))
			{
				/* page 105 */
				e = Math.Min(e_min, 1.25 * m);
				
				/* page 105 */
				F_1_R1_Rd = (AlternativeMethod ? Math.Max(0, (8 * e - 2 * n) * M_Rd_Bolt / (2 * m * e - n * (m + e))) : 4 * M_Rd_Bolt / m);
				
				// Example: with 5325 from above, two bolts of 141120 (F_1_C_Rd = 282240), m = 0.04
				// and e = min(0.05, 1.25 x 0.04) = 0.05, this gives (10650 + 14112)/0.09, about
				// 275133. Mode 1 gives 4 x 5325/0.04 = 532500 and mode 3 gives 282240, so mode 2
				// governs and mode is 2.
				F_1_R2_Rd = (2 * M_p_Rd + e * F_1_C_Rd) / (m + e);
				if (useHalbTStub)
				{
					// Half T-stub: mode 1 is halved, mode 2 keeps only one plastic moment, and
					// mode 3 is left unchanged.
					F_1_R1_Rd /= 2;
					F_1_R2_Rd = (1 * M_p_Rd + e * F_1_C_Rd) / (m + e);
				}
				
				// Mode 3 on this branch is the full tension capacity of all bolts.
				F_1_R3_Rd = F_1_C_Rd;
			}
			else
			{
				/* Citation from page 105:
				 * 
				 * If the distance between the axis of the outer bolt row and the web or stiffener edge is p_2, the smallest value for e
				 * Equation (6.10) should be used when calculating F1,2,Rd with p_2 + e_min in place of e_min and 1.25m + p_2 in place of
				 * 1.25m
				 * 
				 * Where p_2 is the Distance between the edge of the bolt hole and the edge of the flange. 
				 */
				e = Math.Min(p2 + e_min, 1.25*m);
				// On this branch the n-based mode-1 formula is always used, whatever
				// AlternativeMethod says, so a finite d_w is needed; a NaN n makes mode 1 NaN.
				double p_2_stern = p2;
				// Capped at 1.25m + p2, so the cap grows by the extra distance.
				double e_2_stern = Math.Min(e_min, 1.25*m + p_2_stern);
				
				F_1_R1_Rd = Math.Max(0, (8 * e - 2 * n) * M_Rd_Bolt / (2 * m * e - n * (m + e)));
				// Mode 2 with the two distances: the bolt force acts over a lever of (p2^2 + 2
				// e2^2 + 2 p2 e2)/(p2 + e2), and the total lever arm is m + p2 + e2.
				F_1_R2_Rd = (2 * M_p_Rd + F_1_C_Rd/2.0 * (p_2_stern*p_2_stern + 2*e_2_stern*e_2_stern+2*p_2_stern*e_2_stern)/(p_2_stern+e_2_stern))/(m + p_2_stern + e_2_stern);
				
				// A second mode-2 candidate that uses the L_eff_1 moment and only p2; the smaller
				// of the two governs below.
				double F_2_R2_Rd = (2*M_Rd_Bolt + F_1_C_Rd/2.0 * p_2_stern)/(m + p_2_stern);
				
				if (useHalbTStub)
				{
					F_1_R1_Rd /= 2;
					
					// The half T-stub keeps one plastic moment instead of two in both mode-2
					// candidates, matching the standard branch.
					F_1_R2_Rd = (1 * M_p_Rd + F_1_C_Rd/2.0 * (p_2_stern*p_2_stern + 2*e_2_stern*e_2_stern+2*p_2_stern*e_2_stern)/(p_2_stern+e_2_stern))/(m + p_2_stern + e_2_stern);
					F_2_R2_Rd = (1*M_Rd_Bolt + F_1_C_Rd/2.0 * p_2_stern)/(m + p_2_stern);
				}
				
				// Mode 2 on this branch is the smaller of the two candidates; then mode 3 is set
				// to 0.9 of the bolt capacity.
				F_1_R2_Rd = Math.Min(F_1_R2_Rd, F_2_R2_Rd);
				
				/* Page 104
				 * Where two bolt rows, not adjacent to each other, 
				 * or two adjacent bolt rows one of which is backed by a stiffener or the edge of the web of the column,
				 * are considered then the bolts in the outer row should be assumed to fail concurrently with those in the inner row.
				 * In this case the total prying resistance force, 2Q, may be apportioned between 
				 * the rows of bolts in accordance with a specific design calculation, 
				 * 
				 * 
				 */F_1_R3_Rd = 0.9 * F_1_C_Rd;
			}
			int lMode;
			// The out index counts from zero across the three arguments, so adding 1 maps the
			// arguments to modes 1, 2 and 3.
			double lResult = CMathHelper.MinValue(out lMode, F_1_R1_Rd, F_1_R2_Rd, F_1_R3_Rd);
			mode = lMode + 1;
			
			if (aCalcRess != null)
			{
				// The effective lengths are recorded only if a record with that name is not
				// already present, e.g. when a Get_L_eff method wrote into the same collector
				// first.
				if (aCalcRess.GetResult("", LanguageData.EN1993_1_8_L_eff_1_Name) == null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_1_Name, LanguageData.EN1993_1_8_L_eff_1_DispName, L_eff_1, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "", ""));
				if (aCalcRess.GetResult("", LanguageData.EN1993_1_8_L_eff_2_Name) == null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_L_eff_2_Name, LanguageData.EN1993_1_8_L_eff_2_DispName, L_eff_2, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_F_Mode_1_Rd_Name, LanguageData.EN1993_1_8_F_Mode_1_Rd_DispName, F_1_R1_Rd, CUnts.GetUnit(EUnit.loadN), "EN 1993-1-8:2005/AC:2006", "", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_F_Mode_2_Rd_Name, LanguageData.EN1993_1_8_F_Mode_2_Rd_DispName, F_1_R2_Rd, CUnts.GetUnit(EUnit.loadN), "EN 1993-1-8:2005/AC:2006", "", ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_F_Mode_3_Rd_Name, LanguageData.EN1993_1_8_F_Mode_3_Rd_DispName, F_1_R3_Rd, CUnts.GetUnit(EUnit.loadN), "EN 1993-1-8:2005/AC:2006", "", ""));
				// Records e, the edge distance used, with the length unit, under the mode name as
				// both name and display name.
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_F_Mode_Rd_Name, LanguageData.EN1993_1_8_F_Mode_Rd_Name, e, CUnts.GetUnit(EUnit.length), "EN 1993-1-8:2005/AC:2006", "", ""));
			}
			return lResult;
		}
		
		public static double L_b_Bolt(double h, double k_b, double m_n, double h_w, double n_Washer)
		{
			// Bolt length term: h + n_Washer h_w + (k_b + m_n)/2. Example: h = 0.04, one washer of
			// 0.004, k_b = 0.013 and m_n = 0.016 give 0.0585.
			return h + n_Washer * h_w + (k_b + m_n) / 2.0;
		}
		// End 6.2.6.6 and 6.2.6.7
		// 6.2.6.8 T-stub prying force at Ultimate Limit State
		// 6.2.6.9 - Tensile Bolts
		// 6.2.7 - Column web in transverse compression
		// Begin 6.2.7.1. - Column web in transverse compression
		
		public static bool Check_ColWebSlenderness(double d, double t_w, double f_y, CCalcRess aCalcRess)
		{
			// Epsilon comes from EN1993_1_1.Epsilon, which also gets the collector.
			double epsilon = EN1993_1_1.Epsilon(f_y, aCalcRess);
			// Example: d = 0.2 and t_w = 0.0065 give about 30.8, which is compared with 69
			// epsilon; equality passes.
			bool lIsFulfilled = d / t_w <= 69 * epsilon;
			if (aCalcRess != null) aCalcRess.AddResult(new CCheckRes(LanguageData.EN1993_1_8_d_to_t_w_Name, "", d / t_w, LanguageData.EN1993_1_8_smallerequal, 69 * epsilon, CUnts.GetUnit(EUnit.NoUnit), lIsFulfilled, "(7)", "", ""));
			return lIsFulfilled;
		}
		
		public static double V_wp_Rd(double f_y_wc, double A_vc, CCalcRess aCalcRess)
		{
			double gamma_M0 = EN1993_1_1.Gamma_M0(aCalcRess);
			// Example: f_y = 355e6, A_vc = 2e-3 and gamma 1 give 0.9 x 355e6 x 2e-3 / 1.732, about
			// 368926.
			double lV_wp_Rd = 0.9 * f_y_wc * A_vc / (Math.Sqrt(3) * gamma_M0);
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_V_wp_Rd_Name, LanguageData.EN1993_1_8_V_wp_Rd_DispName, lV_wp_Rd, CUnts.GetUnit(EUnit.loadN), "(8)", "(8)", ""));
			return lV_wp_Rd;
		}
		
		public static double V_wp_add_Rd(double d_s, double M_pl_fc_Rd, double M_pl_st_Rd, CCalcRess aCalcRess)
		{
			double gamma_M0 = EN1993_1_1.Gamma_M0(aCalcRess);
			// The first term governs exactly when M_pl_st_Rd >= M_pl_fc_Rd, since 4M_fc <= 2M_fc +
			// 2M_st reduces to M_fc <= M_st.
			double lV_wp_add_Rd = Math.Min(4*M_pl_fc_Rd / d_s, (2*M_pl_fc_Rd + 2*M_pl_st_Rd)/d_s);
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_V_wp_add_Rd_Name, LanguageData.EN1993_1_8_V_wp_add_Rd_DispName, lV_wp_add_Rd, CUnts.GetUnit(EUnit.loadN), "6.2.PrePar.2", "6.2.PrePar.2", ""));
			return lV_wp_add_Rd;
		}
		
		public static double A_vc_add(double b_s, double t_wc, CCalcRess aCalcRess)
		{
			// Added area is the plate width times the column web thickness, e.g. 0.1 x 0.0065 =
			// 6.5e-4.
			double lA_vc_add = b_s * t_wc;
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_A_vc_add_Name, LanguageData.EN1993_1_8_A_vc_add_DispName, lA_vc_add, CUnts.GetUnit(EUnit.loadN), "6.2.PrePar.2", "6.2.PrePar.2", ""));
			return lA_vc_add;
		}
		// End 6.2.7.1. - Column web in transverse compression
		// Begin 6.2.7.3 - Welding suitability of web plates subject to shear
		
		[LanguageClass("WeldType")]
		public enum EWeldType
		{
			Fillet,
			Fillet_Ds,
			Butt,
			WeldPlusFillet,
			/// <summary>
			/// Aliases of Fillet and Fillet_Ds; they compare equal to the canonical members.
			/// </summary>
			Throat_thickness = Fillet,
			fillet_both = Fillet_Ds
		}
		
		[LanguageClass("WebPlates_WebPlateWeldType")]
		public enum EWebPlateStyle
		{
			FilletWelds,
			FullPenetrationWelds,
			/// <summary>
			/// Both aliases fold onto the two basic styles, so code switching on this enum sees
			/// only two values.
			/// </summary>
			ThreeStiffenerPlatesFilletWelds = FilletWelds,
			HaunchUnilateral = FullPenetrationWelds
		}
		
		public enum EWebPlateType
		{
			FilletWeld,
			/// <summary>
			/// The _Ds members get the larger 2.0 factor in t_wc_eff_c and t_wc_eff_t; only their
			/// butt-weld form gets it in t_wc_eff_t.
			/// </summary>
			FilletWeld_Ds,
			ButtWeld,
			ButtWeld_Ds
		}
		
		/// <summary>
		/// Plain value type describing one web plate; Check_WebPlatSuitability_Shear and the
		/// t_wc_eff methods read its Type to pick formulas.
		/// </summary>
		public struct SWebPlate
		{
			public EWebPlateType Type;
			public double b_s;
			public double l_s;
			public double t_s;
			/// <summary>
			/// Weld sizes in the two directions, which Check_WebPlatSuitability_Shear checks
			/// against t_s.
			/// </summary>
			public double a_Long;
			public double a_Trans;
			/// <summary>
			/// Plate grade, compared with the column grade by plain equality in the suitability
			/// check.
			/// </summary>
			public EN1993_1_1.ESteelgradeFromEC3 Steelgrade;
			
			/// <summary>
			/// Sets every field directly from the arguments; nothing is validated here.
			/// </summary>
			public SWebPlate(EWebPlateType aType, double b_s, double l_s, double t_s, double a_Long, double a_Trans, EN1993_1_1.ESteelgradeFromEC3 aSteelgrade)
			{
				Type = aType;
				this.b_s = b_s;
				this.l_s = l_s;
				this.t_s = t_s;
				this.a_Long = a_Long;
				this.a_Trans = a_Trans;
				Steelgrade = aSteelgrade;
			}
		}
		
		/// <summary>
		/// Runs five checks, records each one, and returns true only if all pass. Every check is
		/// evaluated and recorded even after an earlier one fails, unless an unsupported Type
		/// throws.
		/// </summary>
		public static bool Check_WebPlatSuitability_Shear(SWebPlate aWebPlate, EN1993_1_1.ESteelgradeFromEC3 aSteelgradeCol,
		                                                  double f_y, double d, double t_wc, CCalcRess aCalcRess)
		{
			// The grade check is plain equality of the two enum values.
			bool lA = (aSteelgradeCol == aWebPlate.Steelgrade);
			if (aCalcRess != null) aCalcRess.AddResult(new CCheckRes(LanguageData.EN1993_1_8_WebPlateSteelgradeSufficientlyHigh_Name, "", lA, LanguageData.EN1993_1_8_WebPlateSteelgradeSufficientlyHigh_DispName, LanguageData.EN1993_1_8_WebPlateSteelgradSufficientlyHigh_CheckText_Name, LanguageData.EN1993_1_8_6_2_7_3_LBBEC3_3));
			
			double l;
			if (aWebPlate.Type == EWebPlateType.FilletWeld || aWebPlate.Type == EWebPlateType.FilletWeld_Ds)
			{
				// For fillet welds the required width is the depth minus the two weld legs, e.g. d
				// = 0.2 and a_Long = 0.005 give 0.2 - 0.01414 = 0.1859.
				l = d - 2 * aWebPlate.a_Long * Math.Sqrt(2);
			}
			else if (aWebPlate.Type == EWebPlateType.ButtWeld || aWebPlate.Type == EWebPlateType.ButtWeld_Ds)
			{
				l = d;
			}
			else
			{
				// Only a Type outside the four defined members reaches this; the grade record has
				// already been written by then.
				throw new Exception(LanguageData.EN1993_1_8_6_2_7_3_NotSupported);
			}
			
			bool lB = aWebPlate.b_s >= l;
			if (aCalcRess != null) aCalcRess.AddResult(new CCheckRes(LanguageData.EN1993_1_8_WebPlate_b_s_Name, "", aWebPlate.b_s, LanguageData.EN1993_1_8_greaterequal, l, CUnts.GetUnit(EUnit.NoUnit), lB, LanguageData.EN1993_1_8_WebPlate_b_s_CheckText_Name, LanguageData.Eurocode.EN1993_1_8_6_2_7_3_CheckBelowTable3_3_Name, LanguageData.NatAnnex));
			
			bool lC = aWebPlate.t_s >= t_wc;
			if (aCalcRess != null) aCalcRess.AddResult(new CCheckRes(LanguageData.EN1993_1_8_WebPlate_t_s_Name, "", aWebPlate.t_s, LanguageData.EN1993_1_8_greaterequal, t_wc, CUnts.GetUnit(EUnit.NoUnit), lC, LanguageData.EN1993_1_8_WebPlate_t_s_CheckText_Name, LanguageData.EN1993_1_8_6_2_7_3_t_s_Name, LanguageData.NatAnnex));
			
			double lA_lowerlimit_long;
			double lA_lowerlimit_trans;
			if (aWebPlate.Type == EWebPlateType.FilletWeld || aWebPlate.Type == EWebPlateType.FilletWeld_Ds)
			{
				// Fillet welds need both weld sizes of at least t_s/sqrt(2), e.g. t_s = 0.01 needs
				// 0.00707.
				lA_lowerlimit_long = lA_lowerlimit_trans = aWebPlate.t_s / Math.Sqrt(2);
			}
			else if (aWebPlate.Type == EWebPlateType.ButtWeld || aWebPlate.Type == EWebPlateType.ButtWeld_Ds)
			{
				// Butt welds need the longitudinal size to reach the full t_s, while the
				// transverse size keeps the t_s/sqrt(2) limit.
				lA_lowerlimit_long = aWebPlate.t_s;
				lA_lowerlimit_trans = aWebPlate.t_s / Math.Sqrt(2);
			}
			else
			{
				throw new Exception(LanguageData.EN1993_1_8_6_2_7_3_NotSupported);
			}
			bool lD = aWebPlate.a_Long >= lA_lowerlimit_long && aWebPlate.a_Trans >= lA_lowerlimit_trans;
			if (aCalcRess != null) aCalcRess.AddResult(new CCheckRes(LanguageData.EN1993_1_8_threeseventyseven, "", lD, LanguageData.EN1993_1_8_WebPlateWeldSufficientlyThick_CheckText_Name, LanguageData.EN1993_1_8_6_2_7_3_CheckInText_Name, LanguageData.NatAnnex));
			
			double epsilon = EN1993_1_1.Epsilon(f_y, aCalcRess);
			// Width limit against buckling: 40 epsilon t_s, e.g. epsilon 1 and t_s = 0.01 give
			// 0.4.
			double lA_lowerlimit_b_s = 40 * epsilon * aWebPlate.t_s;
			
			bool lE = aWebPlate.b_s >= lA_lowerlimit_b_s;
			if (aCalcRess != null) aCalcRess.AddResult(new CCheckRes(LanguageData.EN1993_1_8_WebPlate_b_s_Name, "", aWebPlate.b_s, LanguageData.EN1993_1_8_greaterequal, lA_lowerlimit_b_s, CUnts.GetUnit(EUnit.NoUnit), lE, LanguageData.EN1993_1_8_WebPlateWeldSufficientlyThick_DueToBuckling_CheckText_Name, LanguageData.EN1993_1_8_6_2_7_3_CheckWebPlateWeldSufficientlyThick_DueToBuckling_Name, LanguageData.NatAnnex));
			
			return lA && lB && lC && lD && lE;
		}
		// End 6.2.7.3
		// Begin 6.2.7.2(8)
		
		public static double Omega(double Beta, double b_eff_c_wc, double A_vc, double t_wc, CCalcRess aCalcRess)
		{
			/* EN 1993-1-8:2005/AC:2006 (8b) */
			double lOmega_01 = 1/Math.Sqrt(1 + 1.3* Math.Pow(b_eff_c_wc*t_wc/A_vc,2));
			// Both factors use the same ratio x = b_eff t_wc / A_vc, with 1.3 and 5.2. Example: x
			// = 0.5 gives 1/sqrt(1.325) = 0.8687 and 1/sqrt(2.3) = 0.6594.
			double lOmega_02 = 1/Math.Sqrt(1 + 5.2* Math.Pow(b_eff_c_wc*t_wc/A_vc,2));
			if (aCalcRess != null)
			{
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_Omega_01_Name, LanguageData.EN1993_1_8_Omega_01_DispName, lOmega_01, CUnts.GetUnit(EUnit.NoUnit), "6.2.7.2", LanguageData.EN1993_1_8_Omega_Name, ""));
				aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_Omega_02_Name, LanguageData.EN1993_1_8_Omega_02_DispName, lOmega_02, CUnts.GetUnit(EUnit.NoUnit), "6.2.7.2", LanguageData.EN1993_1_8_Omega_Name, ""));
			}
			
			double lOmega;
			/* From EN 1993-1-8:2005/AC:2006 (8b) */
			if (0 <= Beta && Beta <= 0.5)
			{
				// Piecewise in Beta: 1 on [0, 0.5], linear from 1 to omega_1 on (0.5, 1), then
				// linear from omega_1 to omega_2 on (1, 2). Each piece meets the next at its end,
				// e.g. Beta = 0.5 gives omega_1 + (1 - omega_1) = 1.
				lOmega = 1;
			}
			else if (0.5 < Beta && Beta < 1)
			{
				// Example: Beta = 0.75 with omega_1 = 0.8687 gives 0.8687 + 0.5 x 0.1313 = 0.9344.
				lOmega = lOmega_01 + 2 * (1-Beta)*(1-lOmega_01);
			}
			else if (Beta == 1)
			{
				lOmega = lOmega_01;
			}
			else if (1 < Beta && Beta < 2)
			{
				// Example: Beta = 1.5 with the values above gives 0.8687 + 0.5 x (0.6594 - 0.8687)
				// = 0.7641.
				lOmega = lOmega_01 + (Beta-1)*(lOmega_02 - lOmega_01);
			}
			else if (Beta == 2)
			{
				lOmega = lOmega_02;
			}
			else
			{
				// Negative Beta, Beta above 2 and NaN all reach this throw, after omega_1 and
				// omega_2 have already been recorded.
				throw new Exception(LanguageData.EN1993_1_8_Omega_Interpol_NotSupported);
			}
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_Omega_Name, LanguageData.EN1993_1_8_Omega_DispName, lOmega, CUnts.GetUnit(EUnit.NoUnit), "6.2.7.2", LanguageData.EN1993_1_8_Omega_Name, ""));
			return lOmega;
		}
		
		public static double b_eff_c_wc_Welded(double t_fb, double a_b, double t_fc, double s, CCalcRess aCalcRess)
		{
			// Example: t_fb = 0.012, a_b = 0.006, t_fc = 0.015 and s = 0.018 give 0.012 + 0.01697
			// + 0.165, about 0.194.
			double lB_eff_c_wc = t_fb + 2*Math.Sqrt(2)*a_b + 5*(t_fc+s);
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_b_eff_c_wc_Name, LanguageData.EN1993_1_8_b_eff_c_wc_DispName, lB_eff_c_wc, CUnts.GetUnit(EUnit.length), "6.2.7.2.", LanguageData.EN1993_1_8_6_2_7_2_TableText_Name, ""));
			return lB_eff_c_wc;
		}
		
		/// <summary>
		/// Overload chosen by the extra s_p argument; it adds s_p to the same expression, with a_p
		/// in place of a_b.
		/// </summary>
		public static double b_eff_c_wc_Welded(double t_fb, double a_p, double t_fc, double s, double s_p, CCalcRess aCalcRess)
		{
			double lB_eff_c_wc = t_fb + 2*Math.Sqrt(2)*a_p + 5*(t_fc+s) + s_p;
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_b_eff_c_wc_Name, LanguageData.EN1993_1_8_b_eff_c_wc_DispName, lB_eff_c_wc, CUnts.GetUnit(EUnit.length), "6.2.7.2.", LanguageData.EN1993_1_8_6_2_7_2_TableText_Name, ""));
			return lB_eff_c_wc;
		}
		public static double b_eff_c_wc_FlangeCleats(double t_a, double r_a, double t_fc, double s, CCalcRess aCalcRess)
		{
			// Cleat form: 2t_a + 0.6r_a + 5(t_fc + s), e.g. t_a = 0.01, r_a = 0.012, t_fc = 0.015
			// and s = 0.018 give 0.1922.
			double lB_eff_c_wc = 2*t_a + 0.6* r_a + 5*(t_fc+s);
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_b_eff_c_wc_Name, LanguageData.EN1993_1_8_b_eff_c_wc_DispName, lB_eff_c_wc, CUnts.GetUnit(EUnit.length), "6.2.7.2.", LanguageData.EN1993_1_8_6_2_7_2_TableText_Name, ""));
			return lB_eff_c_wc;
		}
		
		// End 6.2.7.2(8)
		// Begin 6.2.7.2(10)
		public static double Rho(double b_eff_c_wc, double d_wc, double t_wc, double f_y_wc, double E, CCalcRess aCalcRess)
		{
			/* (10) in EN 1993-1-8:2005/AC:2006 */
			double lLambda_p = 0.932 * Math.Sqrt(b_eff_c_wc * d_wc * f_y_wc / (E * t_wc * t_wc));
			// Example: b_eff 0.194, d_wc 0.2, f_y 355e6, E 2.1e11 and t_wc 0.0065 give sqrt(1.552)
			// x 0.932, about 1.161.
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_Lambda_p_Name, LanguageData.EN1993_1_8_Lambda_p_DispName, lLambda_p, CUnts.GetUnit(EUnit.NoUnit), "6.2.7.2", LanguageData.EN1993_1_8_10_Name, ""));
			
			double lRho = 0;
			// At or below 0.72 there is no reduction. Above it rho = (lambda - 0.2)/lambda^2, so
			// lambda 1.161 gives 0.961/1.348, about 0.713.
			if (lLambda_p <= 0.72)
			{
				lRho = 1.0;
			}
			else
			{
				lRho = (lLambda_p - 0.2)/(lLambda_p * lLambda_p);
			}
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_Rho_Name, LanguageData.EN1993_1_8_Rho_DispName, lRho, CUnts.GetUnit(EUnit.NoUnit), "6.2.7.2", LanguageData.EN1993_1_8_6_2_7_2_TableText_Name, ""));
			return lRho;
		}
		// End 6.2.7.2(10)
		// Begin 6.2.7.2
		public static double k_wc(double Sigma_com_ed, double f_y_wc, CCalcRess aCalcRess)
		{
			/* From EN 1993-1-8:2005/AC:2006 table 6.4 */
			double lK_wp;
			// No reduction up to 0.7 f_y; beyond that 1.7 - sigma/f_y, which equals 1 at the
			// breakpoint, e.g. sigma = 0.8 f_y gives 0.9.
			if (Sigma_com_ed <= 0.7 * f_y_wc)
			{
				lK_wp = 1;
			}
			else
			{
				lK_wp = 1.7 - Sigma_com_ed/f_y_wc;
			}
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_k_wp_Name, LanguageData.EN1993_1_8_k_wp_DispName, lK_wp, CUnts.GetUnit(EUnit.NoUnit), "Tb. 6.4", LanguageData.EN1993_1_8_6_2_7_2_TableText_Name, ""));
			return lK_wp;
		}
		
		public static double F_c_wc_Rd(double Omega, double b_eff_c_wc, double Rho, double k_wc, double t_wc, double f_y_wc, CCalcRess aCalcRess)
		{
			/* From EN 1993-1-8:2005/AC:2006 table 6.4 */
			double gamma_m0a = EN1993_1_1.Gamma_M0(aCalcRess);
			double gamma_m0b = EN1993_1_1.Gamma_M0(aCalcRess);
			// Takes the smaller of the unreduced and the rho-reduced forms, so rho below 1 governs
			// and rho at or above 1 leaves the unreduced value.
			double lF_c_wc_Rd = Math.Min(Omega * k_wc * b_eff_c_wc * t_wc * f_y_wc / gamma_m0a,
			                             Omega * k_wc * Rho * b_eff_c_wc * t_wc * f_y_wc /gamma_m0b);
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_F_c_wc_Rd_Name, LanguageData.EN1993_1_8_F_c_wc_Rd_DispName, lF_c_wc_Rd, CUnts.GetUnit(EUnit.loadN), "Tb. 6.4", LanguageData.EN1993_1_8_6_2_7_2_TableText_Name, ""));
			return lF_c_wc_Rd;
		}
		// End 6.2.7.2
		// Begin 6.2.7.3
		public static double t_wc_eff_c(EWebPlateType Type, double t_wc, CCalcRess aCalcRess)
		{
			// Only the side count matters here: the single-sided fillet and butt types give 1.5
			// t_wc and the double-sided types give 2.0 t_wc; any other value throws.
			double lT_wc_eff_c;
			if (Type == EWebPlateType.FilletWeld || Type == EWebPlateType.ButtWeld)
			{
				lT_wc_eff_c = 1.5 * t_wc;
			}
			else if (Type == EWebPlateType.FilletWeld_Ds || Type == EWebPlateType.ButtWeld_Ds)
			{
				lT_wc_eff_c = 2.0 * t_wc;
			}
			else
			{
				throw new Exception(LanguageData.EN1993_1_8_6_2_7_3_NotSupported);
			}
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_t_wc_eff_c_Name, LanguageData.EN1993_1_8_t_wc_eff_c_DispName, lT_wc_eff_c, CUnts.GetUnit(EUnit.length), "6.2.7.3", LanguageData.EN1993_1_8_6_2_7_2_TableText_Name, ""));
			return lT_wc_eff_c;
		}
		public static double b_eff_t_wc_Welded(double t_fb, double a_b, double t_fc, double s, CCalcRess aCalcRess)
		{
			// Same expression as the first b_eff_c_wc_Welded overload, recorded under the
			// compression-width name.
			double lB_eff_t_wc = t_fb + 2*Math.Sqrt(2)*a_b + 5*(t_fc+s);
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_b_eff_c_wc_Name, LanguageData.EN1993_1_8_b_eff_c_wc_DispName, lB_eff_t_wc, CUnts.GetUnit(EUnit.length), "6.2.7.2.", LanguageData.EN1993_1_8_6_2_7_2_TableText_Name, ""));
			return lB_eff_t_wc;
		}
		public static double F_t_wc_Rd(double Omega, double b_eff_t_wc, double t_wc, double f_y_wc, CCalcRess aCalcRess)
		{
			double gamma_m0 = EN1993_1_1.Gamma_M0(aCalcRess);
			// Example: omega 0.9, b_eff 0.194, t_wc 0.0065, f_y 355e6 and gamma 1 give about
			// 402900.
			double lF_t_wc_Rd = Omega * b_eff_t_wc * t_wc * f_y_wc / gamma_m0;
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_F_t_wc_Rd_Name, LanguageData.EN1993_1_8_F_t_wc_Rd_DispName, lF_t_wc_Rd, CUnts.GetUnit(EUnit.loadN), "7), 2", "7), 2", ""));
			return lF_t_wc_Rd;
		}
		
		public static double t_wc_eff_t(EWebPlateType Type, EN1993_1_1.ESteelgradeFromEC3 aSteelgrade, double a_Long, double t_wc, CCalcRess aCalcRess)
		{
			double lT_wc_eff_t;
			
			// Butt welds count only when a_Long reaches t_wc; shorter welds fall to the plain t_wc
			// at the end.
			if ((Type == EWebPlateType.ButtWeld || Type == EWebPlateType.ButtWeld_Ds) && a_Long >= t_wc)
			{
				if (Type == EWebPlateType.ButtWeld)
				{
					lT_wc_eff_t = 1.5 * t_wc;
				}
				else /* must be Type == EWebPlateType.ButtWeld_Ds */
				{
					lT_wc_eff_t = 2.0 * t_wc;
				}
			}
			else if ((Type == EWebPlateType.FilletWeld || Type == EWebPlateType.FilletWeld_Ds) && a_Long >= t_wc/Math.Sqrt(2))
			{
				if (aSteelgrade == EN1993_1_1.ESteelgradeFromEC3.S235 || aSteelgrade == EN1993_1_1.ESteelgradeFromEC3.S275 || aSteelgrade == EN1993_1_1.ESteelgradeFromEC3.S355)
				{
					// Example: t_wc = 0.01 with a_Long = 0.008, above 0.00707, and S355 gives
					// 0.014; with a_Long = 0.006 it stays 0.01.
					lT_wc_eff_t = 1.4 * t_wc;
				}
				else if (aSteelgrade == EN1993_1_1.ESteelgradeFromEC3.S420 || aSteelgrade == EN1993_1_1.ESteelgradeFromEC3.S450 || aSteelgrade == EN1993_1_1.ESteelgradeFromEC3.S460)
				{
					lT_wc_eff_t = 1.3 * t_wc;
				}
				else
				{
					// Grades other than the six listed keep the web thickness unchanged.
					lT_wc_eff_t = t_wc;
				}
			}
			else
			{
				lT_wc_eff_t = t_wc;
			}
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes(LanguageData.EN1993_1_8_t_wc_eff_t_Name, LanguageData.EN1993_1_8_t_wc_eff_t_DispName, lT_wc_eff_t, CUnts.GetUnit(EUnit.length), "6.2.7.3", LanguageData.EN1993_1_8_6_2_7_2_TableText_Name, ""));
			return lT_wc_eff_t;
		}
		// End 6.2.7.3
		// Begin 6.3.1 - General
		
		public enum EGlobalAnalysis
		{
			Elastic,
			Plastic,
			/// <summary>
			/// rigid is an alias of Plastic, so it reaches the Plastic branch of
			/// JointClassification_RotationCapacity.
			/// </summary>
			rigid = Plastic
		}

		public enum EJointDesignMethod
		{
			Elastic,
			Plastic,
			Manuel,
			FillerPlate,
			/// <summary>
			/// Both aliases equal Elastic, so only four distinct values exist.
			/// </summary>
			ModeStiffness = Elastic,
			eElastic = Elastic
		}

		/// <summary>
		/// Elastic gives NaN and Plastic gives negative infinity; the final zero is reached only by
		/// integer values outside the two defined members.
		/// </summary>
		public static double JointClassification_RotationCapacity(EGlobalAnalysis globalAnalysis, CCalcRess aCalcRess)
		{
			if (globalAnalysis == EGlobalAnalysis.Elastic) return double.NaN;
			if (globalAnalysis == EGlobalAnalysis.Plastic)  return double.NegativeInfinity;
			return 0;
		}
		
		/// <summary>
		/// Fixed exponent, read by ComputeRotationalStiffness.
		/// </summary>
		public static double psi
		{
			get
			{ return 2.7; }
		}

		/// <summary>
		/// Stiffness ratio: no reduction up to two thirds of M_j_Rd, then (1.5 M_Ed/M_Rd)^2.7. The
		/// two parts meet at the breakpoint, where the power equals 1. Example: M_Ed = M_Rd gives
		/// 1.5^2.7, about 2.99, so the result is S_j_ini/2.99.
		/// </summary>
		public static double ComputeRotationalStiffness(double M_j_Ed, double M_j_Rd, double S_j_ini)
		{
			double lI;
			if (M_j_Ed <= 2.0/3.0 * M_j_Rd)
			{
				lI = 1;
			}
			else
			{
				lI = Math.Pow(3.0 / 2.0 * M_j_Ed/M_j_Rd, psi);
			}
			return S_j_ini / lI;
		}
		
		// End 6.3.1
		// Begin 6.3.2
		public static double ColumnWebShearStiffness(double A_vz, double beta, double z)
		{
			// Example: A_vz = 2e-3, beta = 1 and z = 0.3 give 0.38 x 2e-3 / 0.3, about 2.53e-3;
			// beta = 0 gives infinity.
			return 0.38 * A_vz / beta / z;
		}
		public static double ColumnWebCompressionStiffness(double b_eff_c_wc, double t_wc, double d_c)
		{
			// Example: b_eff 0.194, t_wc 0.0065 and d_c 0.2 give about 4.41e-3.
			return 0.7 * b_eff_c_wc * t_wc / d_c;
		}
		public static double BeamWebTensionStiffness(double b_eff_t_wc, double t_wc, double d_c)
		{
			// Same expression as the compression stiffness, but for the tension width.
			return 0.7 * b_eff_t_wc * t_wc / d_c;
		}
		
		public static double ColumnFlangeBendingStiffness(double L_eff, double t_fc, double m)
		{
			// Cubic in t/m, e.g. L_eff 0.15, t_fc 0.02 and m 0.04 give 0.9 x 0.15 x 0.125 =
			// 0.016875; halving m multiplies the result by eight.
			return 0.9 * L_eff * t_fc * t_fc * t_fc / m / m / m;
		}

		public static double EndPlateBendingStiffness(double L_eff, double t_p, double m)
		{
			return 0.9 * L_eff * t_p * t_p * t_p / m / m / m;
		}

		/// <summary>
		/// Alias of ColumnFlangeBendingStiffness.
		/// </summary>
		public static double k_4(double L_eff, double t_fc, double m)
		{
			return ColumnFlangeBendingStiffness(L_eff, t_fc, m);
		}

		/// <summary>
		/// Alias of EndPlateBendingStiffness, which uses the same cubic expression.
		/// </summary>
		public static double k_5(double L_eff, double t_p, double m)
		{
			return EndPlateBendingStiffness(L_eff, t_p, m);
		}
		
		public static double AngleBendingStiffness(double L_eff, double t_a, double m)
		{
			// Same 0.9 L t^3/m^3 form, used for angle legs.
			return 0.9 * L_eff * t_a * t_a * t_a / m / m / m;
		}
		
		public static double BoltAxialStiffness(double A_s, double L_b)
		{
			// Example: A_s = 245e-6 and L_b = 0.0585 from L_b_Bolt give 1.6 x 245e-6 / 0.0585,
			// about 6.70e-3.
			return 1.6 * A_s / L_b;
		}

		public static double BoltElongationStiffness(double n_b, double d, double f_ub, double d_M16, bool preloaded)
		{
			if (preloaded)
			{
				// Preloaded bolts return infinity; an infinite stiffness drops out of any sum of
				// reciprocals.
				return double.PositiveInfinity;
			}
			else
			{
				// 2.1E11 is the fixed modulus the Chapter7 notes give as E = 210 GPa, so f_ub must
				// be in the same stress unit.
				return 16 * n_b * d * d * f_ub / 2.1E11 / d_M16;
			}
		}
		static double PlateBearingStiffnessValue(double n_b, double alpha, double k, double d, double f_u, bool preloaded)
		{
			if (preloaded)
			{
				return double.PositiveInfinity;
			}
			else
			{
				// Same fixed modulus divisor as the bolt formula; preloaded joints return infinity
				// instead.
				return 24 * n_b * alpha * k * d * f_u / 2.1E11;
			}
		}
		public static double PlateBearingStiffness(double n_b, double d, double e_b, double p_b, double t_j, double f_u, bool preloaded)
		{
			// A fixed 0.016 whatever the inputs, so k_t reaches its 2.5 cap once t_j reaches about
			// 0.0267.
			double t_p = 0.016;
            double l_alpha_d = Math.Min(0.25 * e_b / d + 0.5, 1.25);
            double l_alpha_p = Math.Min(0.25 * p_b / d + 0.375, 1.25);
            double l_k = Math.Min(1.5 * t_j / t_p, 2.5);
			// Example: e_b = 0.04, p_b = 0.07 and d = 0.02 give alpha_d = 1.0 and alpha_p = 1.25,
			// so 1.0 is used; t_j = 0.01 gives k_t = 0.9375.
			double l_alpha = Math.Min(l_alpha_d, l_alpha_p);
			return PlateBearingStiffnessValue(n_b, l_alpha, l_k, d, f_u, preloaded);
		}
		
		public static double ConcreteCompressionStiffness(double E_c, double b_eff, double L_eff)
		{
			// Grows with the square root of the contact area b_eff L_eff and divides by the same
			// fixed steel modulus used above.
			return E_c * Math.Sqrt(b_eff * L_eff) / 1.275 / 2.1E11;
		}
		// End 6.3.2
		// Begin 7. - Joints with Tubular Members
		
		public static class Chapter7
		{
			/// <summary>
			/// Number of decimals RoundToPrecision keeps before range comparisons, so
			/// 0.85000000000000009 compares as 0.85.
			/// </summary>
			const int PREC = 15;
			
			// E = 210 GPa
			// variables with zero subscripts relate to the chord, so f0y, t0, d0
			// variables with subscripts i relate to the brace: fiy, ti, di

            /// <summary>
            /// Uses Math.Round
            /// </summary>
            public static double RoundToPrecision(double a)
            {
                return Math.Round(a, PREC);
            }
			
			/// <summary>
			/// Shared chord-stress factor for Tables 7.2 to 7.5.
			/// </summary>
			public static class Tables_7_2_to_7_5
			{
				/// <summary>
				/// A non-positive or NaN n_p gives 1, because the negated test catches NaN;
				/// otherwise 1 - 0.3 n_p(1 + n_p), capped at 1, e.g. n_p = 0.5 gives 0.775.
				/// </summary>
				public static double k_p(double n_p)
				{ if (!(n_p > 0)) return 1; return Math.Min(1 - 0.3 * n_p * (1 + n_p), 1.0); }
			}
			
			// Begin 7.4.1
			
			// Begin T 7.2
			public static class Table_7_2
			{
				/// <summary>
				/// Example: gamma = 20 and g/t_0 = 2.66 make the exponent zero, giving 20^0.2 x (1
				/// + 0.024 x 36.41/2), about 1.820 x 1.437 = 2.616.
				/// </summary>
				public static double k_g(double gamma, double g, double t_0)
				{ return Math.Pow(gamma, 0.2) * (1 + 0.024 * Math.Pow(gamma, 1.2)/(1 + Math.Exp(0.5*g/t_0-1.33))); }
				/// <summary>
				/// Theta is in radians, as Math.Sin requires; 90 degrees is pi/2.
				/// </summary>
				public static double N_CFF_TY(double k_p, double f_y0, double t0, double gamma, double Theta, double beta, double gamma_M5)
				{ return Math.Pow(gamma, 0.2) * k_p * f_y0 * t0 * t0 / Math.Sin(Theta)*(2.8 + 14.2*beta*beta)/gamma_M5; }
				/// <summary>
				/// The 1 - 0.81 beta divisor reaches zero at beta of about 1.235, and nothing
				/// checks beta here.
				/// </summary>
				public static double N_CFF_X(double k_p, double f_y0, double t0, double Theta, double beta, double gamma_M5)
				{ return k_p * f_y0 * t0 * t0 / Math.Sin(Theta)*5.2/(1-0.81*beta)/gamma_M5; }
				/// <summary>
				/// Scales with k_g and with the brace-to-chord diameter ratio d_1/d_0.
				/// </summary>
				public static double N_CFF_KN1(double k_g, double k_p, double f_y0, double t0, double d_0, double Theta, double d_1, double gamma_M5)
				{ return  k_g * k_p * f_y0 * t0 * t0 / Math.Sin(Theta)*(1.8+10.2*d_1/d_0)/gamma_M5; }
				/// <summary>
				/// KN1 only multiplies k_g and k_p together, so their order in this call does not
				/// change the result, which is then scaled by sin Theta1 / sin Theta2.
				/// </summary>
				public static double N_CFF_KN2(double k_p, double k_g, double f_y0, double t0, double d_0, double Theta1, double Theta2, double d_1, double gamma_M5)
				{ return N_CFF_KN1(k_p, k_g, f_y0, t0, d_0, Theta1, d_1, gamma_M5) * Math.Sin(Theta1)/Math.Sin(Theta2); }
				/// <summary>
				/// Punching form, with the term (1 + sin Theta)/(2 sin^2 Theta); at 90 degrees it
				/// equals 1.
				/// </summary>
				public static double N_PS(double f_y0, double t0, double Theta, double d_i, double gamma_M5)
				{ return f_y0 / Math.Sqrt(3) * t0 * Math.PI * d_i * (1 + Math.Sin(Theta)) / 2 / Math.Sin(Theta) / Math.Sin(Theta) / gamma_M5; }			
			}
			
			// Begin T 7.3
			public static class Table_7_3
			{
				/// <summary>
				/// Grows with beta squared, e.g. beta = 0.5 gives the factor 4 + 5 = 9.
				/// </summary>
				public static double N_CFF_T_PtC(double k_p, double f_y0, double t0, double beta, double gamma_M5)
				{ return k_p * f_y0 * t0 * t0 * (4+20*beta*beta)/gamma_M5; }
				/// <summary>
				/// Out-of-plane moment is half the width times the axial value, and the in-plane
				/// moment is zero.
				/// </summary>
				public static double N_CFF_T_PtC(double k_p, double f_y0, double t0, double b_i, double beta, double gamma_M5, out double M_ip_i_Rd, out double M_op_i_Rd)
				{ double temp = N_CFF_T_PtC(k_p, f_y0, t0, beta, gamma_M5); M_ip_i_Rd = 0; M_op_i_Rd = 0.5 * b_i * temp; return temp; }
				public static double N_CFF_X_PtC(double k_p, double f_y0, double t0, double beta, double gamma_M5)
				{ return 5*k_p * f_y0 * t0 * t0 / (1 - 0.81*beta)/gamma_M5; }
				public static double N_CFF_X_PtC(double k_p, double f_y0, double t0, double b_i, double beta, double gamma_M5, out double M_ip_i_Rd, out double M_op_i_Rd)
				{ double temp = N_CFF_X_PtC(k_p, f_y0, t0, beta, gamma_M5); M_ip_i_Rd = 0; M_op_i_Rd = 0.5 * b_i * temp; return temp; }
				/// <summary>
				/// The T and X versions of this form have identical expressions, so they return the
				/// same value for the same inputs.
				/// </summary>
				public static double N_CFF_T_PlC(double k_p, double f_y0, double t0, double eta, double gamma_M5)
				{ return 5 * k_p * f_y0 * t0 * t0 * (1+0.25*eta)/gamma_M5; }
				/// <summary>
				/// Here the roles swap: the in-plane moment is h_i times the axial value and the
				/// out-of-plane moment is zero.
				/// </summary>
				public static double N_CFF_T_PlC(double k_p, double f_y0, double t0, double h_i, double eta, double gamma_M5, out double M_ip_i_Rd, out double M_op_i_Rd)
				{ double temp = N_CFF_T_PlC(k_p, f_y0, t0, eta, gamma_M5); M_ip_i_Rd = h_i * temp; M_op_i_Rd = 0; return temp; }
				public static double N_CFF_X_PlC(double k_p, double f_y0, double t0, double eta, double gamma_M5)
				{ return 5*k_p * f_y0 * t0 * t0 * (1+0.25*eta)/gamma_M5; }
				public static double N_CFF_X_PlC(double k_p, double f_y0, double t0, double h_i, double eta, double gamma_M5, out double M_ip_i_Rd, out double M_op_i_Rd)
				{ double temp = N_CFF_X_PlC(k_p, f_y0, t0, eta, gamma_M5); M_ip_i_Rd = h_i * temp; M_op_i_Rd = 0; return temp; }
				/// <summary>
				/// Stress ratio against the shear capacity over two wall thicknesses; the case1
				/// form in Table_7_4 drops the 2 and so is twice as large.
				/// </summary>
				public static double PSF_Utilization(double N_Ed_p, double A, double M_Ed_p, double W_el, double t_p, double t_0, double f_y0, double gamma_M5)
				{ return (N_Ed_p/A + M_Ed_p/W_el)*t_p / (2*t_0 * (f_y0/Math.Sqrt(3))/gamma_M5); }
			}
			
			// Begin T 7.4
			public static class Table_7_4
			{
				/// <summary>
				/// Identical expression to N_CFF_T_RC; the overloads with outs differ only in the
				/// in-plane moment.
				/// </summary>
				public static double N_CFF_T_IC(double k_p, double f_y0, double t0, double beta, double eta, double gamma_M5)
				{ return k_p * f_y0 * t0 * t0 * (4 + 20 * beta*beta) * (1+0.25*eta) / gamma_M5; }
				/// <summary>
				/// The in-plane moment divides out the (1 + 0.25 eta) factor, while the RC overload
				/// keeps it.
				/// </summary>
				public static double N_CFF_T_IC(double k_p, double f_y0, double t0, double h_1, double b_1, double beta, double eta, double gamma_M5, out double M_ip_i_Rd, out double M_op_i_Rd)
				{ double temp = N_CFF_T_IC(k_p, f_y0, t0, beta, eta, gamma_M5); M_ip_i_Rd = h_1*temp/(1+0.25*eta); M_op_i_Rd = 0.5 * b_1 * temp; return temp; }
				public static double N_CFF_X_IC(double k_p, double f_y0, double t0, double beta, double eta, double gamma_M5)
				{ return 5 * k_p * f_y0 * t0 * t0 / (1 - 0.81*beta)*(1+0.25*eta) / gamma_M5; }
				public static double N_CFF_X_IC(double k_p, double f_y0, double t0, double h_1, double b_1, double beta, double eta, double gamma_M5, out double M_ip_i_Rd, out double M_op_i_Rd)
				{ double temp = N_CFF_X_IC(k_p, f_y0, t0, beta, eta, gamma_M5); M_ip_i_Rd = h_1*temp/(1+0.25*eta); M_op_i_Rd = 0.5 * b_1 * temp; return temp; }
				public static double N_CFF_T_RC(double k_p, double f_y0, double t0, double beta, double eta, double gamma_M5)
				{ return k_p * f_y0 * t0 * t0 * (4 + 20 * beta*beta) *(1+0.25*eta)/ gamma_M5; }
				public static double N_CFF_T_RC(double k_p, double f_y0, double t0, double h_1, double b_1, double beta, double eta, double gamma_M5, out double M_ip_i_Rd, out double M_op_i_Rd)
				{ double temp = N_CFF_T_RC(k_p, f_y0, t0, beta, eta, gamma_M5); M_ip_i_Rd = h_1*temp; M_op_i_Rd = 0.5 * b_1 * temp; return temp; }
				public static double N_CFF_X_RC(double k_p, double f_y0, double t0, double beta, double eta, double gamma_M5)
				{ return 5 * k_p * f_y0 * t0 * t0 / (1 - 0.81*beta) *(1+0.25*eta)/ gamma_M5; }
				/// <summary>
				/// The moment-returning overload takes h_1 and b_1 after gamma_M5, unlike the other
				/// overloads in this class.
				/// </summary>
				public static double N_CFF_X_RC(double k_p, double f_y0, double t0, double beta, double eta, double gamma_M5, double h_1, double b_1, out double M_ip_i_Rd, out double M_op_i_Rd)
				{ double temp = N_CFF_X_RC(k_p, f_y0, t0, beta, eta, gamma_M5); M_ip_i_Rd = h_1*temp; M_op_i_Rd = 0.5 * b_1 * temp; return temp; }
				
				/// <summary>
				/// Without the factor 2 of PSF_Utilization_other, so it is exactly twice that value
				/// for the same inputs.
				/// </summary>
				public static double PSF_Utilization_case1(double N_Ed, double A, double M_Ed, double W_el, double t_1, double t_0, double f_y0, double gamma_M5)
				{ return (N_Ed/A + M_Ed/W_el) * t_1 / (t_0 * (f_y0 / Math.Sqrt(3)) / gamma_M5); }
				public static double PSF_Utilization_other(double N_Ed, double A, double M_Ed, double W_el, double t_1, double t_0, double f_y0, double gamma_M5)
				{ return (N_Ed/A + M_Ed/W_el) * t_1 / (2 * t_0 * (f_y0 / Math.Sqrt(3)) / gamma_M5); }
			}
			
			public static class Table_7_5
			{
				/// <summary>
				/// Scales with sqrt(gamma) and beta; at Theta1 = 90 degrees the sine divisor is 1.
				/// </summary>
				public static double M_CFF_ip(double k_p, double f_y0, double t0, double beta, double gamma, double d_1, double Theta1, double gamma_M5)
				{ return 4.85 * f_y0 * t0 * t0 * d_1 / Math.Sin(Theta1) * Math.Sqrt(gamma) * beta *k_p/gamma_M5; }
				public static double M_CFF_op(double k_p, double f_y0, double t0, double beta, double d_1, double Theta1, double gamma_M5)
				{ return f_y0 * t0 * t0 * d_1 / Math.Sin(Theta1) * 2.7 / (1-0.81*beta) *k_p/gamma_M5; }
				/// <summary>
				/// Uses (1 + 3 sin Theta1) where M_PS_op uses (3 + sin Theta1), so the two are
				/// equal at 90 degrees.
				/// </summary>
				public static double M_PS_ip(double f_y0, double t0, double d_1, double Theta1, double gamma_M5)
				{ return f_y0 * t0 * d_1 * d_1 / Math.Sqrt(3) * (1+3*Math.Sin(Theta1)) / 4 / Math.Sin(Theta1) / Math.Sin(Theta1) / gamma_M5; }
				public static double M_PS_op(double f_y0, double t0, double beta, double d_1, double Theta1, double gamma_M5)
				{ return f_y0 * t0 * d_1 * d_1 / Math.Sqrt(3) * (3+Math.Sin(Theta1)) / 4 / Math.Sin(Theta1) / Math.Sin(Theta1) / gamma_M5; }
			}
			
			// Begin T 7.6
			public static class Table_7_6
			{
				public static double Util_DY(double N_1_Ed, double N_1_Rd)
				{
					// A zero resistance gives infinity, or NaN when the load is also zero.
					return N_1_Ed / N_1_Rd;
				}

				public static double Util_KT(double N_1_Ed, double N_3_Ed, double N_1_Rd, double Theta1, double Theta3)
				{
					// Example: N_1 = 100 and N_3 = 50 at 90 degrees with N_1_Rd = 200 give (100 +
					// 50)/200 = 0.75.
					return (N_1_Ed*Math.Sin(Theta1) + N_3_Ed*Math.Sin(Theta3)) / (N_1_Rd * Math.Sin(Theta1));
				}
				
				public static double Util_KT(double N_2_Ed, double N_1_Rd, double Theta1, double Theta2)
				{
					// Single-brace form: brace 2's vertical component over brace 1's resistance
					// component.
					return N_2_Ed*Math.Sin(Theta2)/(N_1_Rd * Math.Sin(Theta1));
				}

				public static double Util_X_case1(double N_1_Ed, double N_2_Ed, double k_p, double f_y0, double t_0, double beta1, double beta2, double Theta1, double Theta2, double gamma_M5)
				{
					double lN_CFF_X_1 = Table_7_2.N_CFF_X(k_p, f_y0, t_0, Theta1, beta1, gamma_M5);
					double lN_CFF_X_2 = Table_7_2.N_CFF_X(k_p, f_y0, t_0, Theta2, beta2, gamma_M5);
					// Divides by the larger absolute vertical resistance of the two braces, so the
					// sign of the resistances cannot flip the utilisation.
					return (N_1_Ed*Math.Sin(Theta1) + N_2_Ed*Math.Sin(Theta2)) /
						Math.Max(Math.Abs(lN_CFF_X_1 * Math.Sin(Theta1)), Math.Abs(lN_CFF_X_2 * Math.Sin(Theta2)));
				}
				
				/* Table 7.6, Section X Joints, Case 2 */
				public static double Util_X_case2_util1(double N_1_Ed, double k_g, double k_p, double f_y0, double t_0, double d_0, double g, double Theta1, double d_1, double gamma_M5)
				{
					// Uses the KN1 gap formula for brace 1; the g argument is not used here,
					// because k_g already carries the gap effect.
					return N_1_Ed / Table_7_2.N_CFF_KN1(k_g, k_p, f_y0, t_0, d_0, Theta1, d_1, gamma_M5);
				}
				
				/* Table 7.6, Section X Joints, Case 2 */
				public static double Util_X_case2_util2(double N_2_Ed, double k_g, double k_p, double f_y0, double t_0, double d_0, double g, double Theta1, double Theta2, double d_1, double gamma_M5)
				{
					// The k_g and k_p arguments reach KN2 in the order (k_p, k_g) of its
					// signature; only their product matters.
					return N_2_Ed / Table_7_2.N_CFF_KN2(k_g, k_p, f_y0, t_0, d_0, Theta1, Theta2, d_1, gamma_M5);
				}
				
				/* Table 7.6, Section X Joints, Case 2 */
				public static bool Check_X_case2_util3(double N_0_Ed, double N_pl_0_Rd, double V_0_Ed, double V_0_pl_Rd)
				{
					// Circle interaction: passes when the squared axial and shear ratios sum to at
					// most 1, e.g. 0.6 and 0.8 give exactly 1.
					return (Math.Pow(N_0_Ed / N_pl_0_Rd, 2) + Math.Pow(V_0_Ed / V_0_pl_Rd, 2)) <= 1;
				}
				
				/* End Table 7.6, Section X Joints, Case 2 */
				/* Begin Table 7.7, Section K Joints, Case 1 */
				public static double N_CFF_KT(double k_g, double k_p, double f_y0, double t0, double d_0, double Theta, double d_1, double d_2, double d_3, double gamma_M5)
				{
					// Uses the mean of the three brace diameters in place of d_1.
					return k_g * k_p * f_y0 * t0 * t0 / Math.Sin(Theta) * (1.8 + 10.2 * (d_1 + d_2 + d_3)/3/d_0) / gamma_M5;
				}
			}
			
			public static class Table_7_7
			{
				public static double mu_TT()
				{
					// Always 1.0 for this joint type.
					return 1.0;
				}
				public static double mu_XX(double N_1_Ed, double N_2_Ed)
				{
					// One plus 0.33 times the smaller-magnitude force over the larger one, signs
					// kept. Example: N_1 = 100 and N_2 = -50 give 1 - 0.165 = 0.835; both forces
					// zero give NaN.
					return Math.Abs(N_2_Ed) <= Math.Abs(N_1_Ed) ? 1 + 0.33 * N_2_Ed / N_1_Ed : 1 + 0.33 * N_1_Ed / N_2_Ed;
				}
				
				public static double mu_KK(double N_0_Ed, double N_0_pl_Rd, double V_0_Ed, double V_0_pl_Rd)
				{
					// Returns 0.9 when the chord interaction is at most 1 and NaN otherwise, so
					// callers must treat NaN as not applicable.
					return Math.Pow(N_0_Ed / N_0_pl_Rd, 2) + Math.Pow(V_0_Ed / V_0_pl_Rd, 2) <= 1 ? 0.9 : double.NaN;
				}
			}

			// End T 7.6
			
			// Begin T 7.10
			public static class Tables_7_10_to_7_14
			{
				/// <summary>
				/// Example: b_j/t_j = 20, equal yields and thicknesses, b_i = 0.1 give min(0.5 x
				/// 0.1, 0.1) = 0.05.
				/// </summary>
				public static double b_e_ov(double b_i, double t_i, double f_yi, double b_j, double t_j, double f_yj)
				{
					/* Table 7.10 Case 2 for butt welded overlap connections without gap lacking cover plates */
					return Math.Min(10.0 / (b_j/t_j) * f_yj * t_j / f_yi / t_i * b_i, b_i);
				}
				
				/// <summary>
				/// Same form as b_e_ov but with 12 instead of 10, using diameters.
				/// </summary>
				public static double d_e_ov(double d_i, double t_i, double f_yi, double d_j, double t_j, double f_yj)
				{
					/* Table 7.14 Case 2 for butt welded overlap connections without gap lacking cover plates */
					return Math.Min(12.0 / (d_j/t_j) * f_yj * t_j / f_yi / t_i * d_i, d_i);
				}
				
				/// <summary>
				/// A non-positive or NaN n gives 1; otherwise 1.3 - 0.4 n/beta, capped at 1, e.g. n
				/// = 0.5 and beta = 0.5 give 0.9.
				/// </summary>
				public static double k_n(double n, double beta)
				{ if (!(n > 0)) return 1; return Math.Min(1.3 - 0.4 * n / beta, 1.0); }
				/// <summary>
				/// Limited to b_i, so thick or slender chords never widen it past the brace width.
				/// </summary>
				public static double b_eff(double f_yi, double t_i, double b_i, double b_0, double t_0, double f_y0)
				{ return Math.Min(10.0 / (b_0 / t_0) * f_y0 * t_0 / f_yi / t_i * b_i, b_i); }
				/// <summary>
				/// Purely geometric: 10 t_0/b_0 times b_i, capped at b_i.
				/// </summary>
				public static double b_ep(double b_i, double b_0, double t_0)
				{ return Math.Min(10.0 / (b_0 / t_0) * b_i, b_i); }
				/// <summary>
				/// A non-positive or NaN n gives 1; otherwise 1.3(1 - n), e.g. n = 0.5 gives 0.65.
				/// </summary>
				public static double k_m(double n)
				{ if (!(n > 0)) return 1; return 1.3 * (1 - n);}
			}
			
			/* Begin T 7.10 - RHS or CHS connections with gap including cover plates or grouted connections under the conditions of Table 7.8 */
			public static class Table_7_10
			{
				/// <summary>
				/// Overlap resistance in three bands of rounded lambda_ov. Below 0.25 it returns
				/// NaN, and in the first band the height term scales with lambda_ov/0.5, reaching
				/// the full 2h_i at 0.5.
				/// </summary>
				public static double N_KNo_BF(double f_yi, double t_i, double h_i, double b_i, double b_eff, double b_e_ov, double lambda_ov, double gamma_M5)
				{
					lambda_ov = Math.Round(lambda_ov, PREC);
					// Example: lambda_ov = 0.375 uses 2 h_i x 0.75 in the first band.
					if (0.25 <= RoundToPrecision(lambda_ov) && RoundToPrecision(lambda_ov) < 0.5)
					{
						return f_yi * t_i * (b_eff + b_e_ov + 2 * h_i * lambda_ov / 0.5 - 4 * t_i) / gamma_M5;
					}
					else if (0.5 <= RoundToPrecision(lambda_ov) && RoundToPrecision(lambda_ov) < 0.8)
					{
						return f_yi * t_i * (b_eff + b_e_ov + 2 * h_i - 4 * t_i) / gamma_M5;
					}
					else if (RoundToPrecision(lambda_ov) >= 0.8)
					{
						return f_yi * t_i * (b_i + b_e_ov + 2 * h_i - 4 * t_i) / gamma_M5;
					}
					else
					{
						return double.NaN;
					}
				}
			}
			
			/// <summary>
			/// Plate and wide-flange formulas; lambdaBar is 3.46(h_0/t_0 - 2) sqrt(1/sin Theta)
			/// over pi sqrt(2.1e11/f_y0), e.g. h_0/t_0 = 20 at 90 degrees with f_y0 = 355e6 gives
			/// about 0.815.
			/// </summary>
			public static class Table_7_11
			{
				/* Begin T 7.11 - Plate or wide-flange beam connected to the wall of a RHS or CHS column or connected to a chord where e>-0.55D0 (spacing to the nearest side of chord >0.45D0 and contacted by all chord flanges) 
				 * This is relevant for "Joints between plane frames",
				 * the source code will generally refer to Plate or wide-flange beam as PWF
				 */
				public static double lambdaBar(double h_0, double t_0, double f_y0, double Theta)
				{ return 3.46*(h_0/t_0 - 2)*Math.Sqrt(1/Math.Sin(Theta))/Math.PI/Math.Sqrt(2.1e11/f_y0); }
				/// <summary>
				/// Delegates to EN1993_1_1.Chi with the caller's imperfection factor.
				/// </summary>
				public static double chi(double lambdaBar, double alpha)
				{ return EN1993_1_1.Chi(lambdaBar, alpha); }
				/// <summary>
				/// Fixed imperfection factor, used by N_SidePlates in Table_7_17.
				/// </summary>
				public static double alpha_ImpFactor()
				{ return 0.21; }
				/// <summary>
				/// Valid only up to a rounded beta of 0.85; larger values return NaN so the
				/// MinValue callers can drop them.
				/// </summary>
				public static double N_CFF(double k_n, double beta, double f_y0, double t_0, double Theta, double eta, double gamma_M5)
				{ return ( RoundToPrecision(beta) <= 0.85 ? k_n * f_y0 * t_0 * t_0 / (1-beta) / Math.Sin(Theta) * (2.0 * eta / Math.Sin(Theta) + 4.0 * Math.Sqrt(1.0-beta)) : double.NaN ); }
				/// <summary>
				/// Side-wall value for beta between 0.85 and 1: linear between the chord-face value
				/// at 0.85 and the side-wall form at 1, optionally capped by the chord shear value
				/// for X joints.
				/// </summary>
				public static double N_CWF(double n, double f_b, double f_y_0, double t_p, double t_0, double h_0, double A_v, double Theta_1, double h_1, double beta, double eta, bool IsX, double gamma_M5, out double N_CSF)
				{
					double lN_CSF;
					N_CSF = lN_CSF = double.NaN;

					double NbeforeOptimization;
					if (RoundToPrecision(beta) >= 0.85 && RoundToPrecision(beta) <= 1)
					{
						// The beta = 1 end point uses k_n(n, 1.0) and f_b.
						double NCFF0_85 = (Tables_7_10_to_7_14.k_n(n, 1.0) * f_b * t_0 / Math.Sin(Theta_1) * (2 * h_1 /Math.Sin(Theta_1) + 10.0 * t_0)) / gamma_M5;
						
						// A NaN t_p falls back to the chord wall thickness t_0.
						double temp = N_CFF(Tables_7_10_to_7_14.k_n(n, 0.85), 0.85, f_y_0, double.IsNaN(t_p) ? t_0 : t_p, Theta_1, eta, gamma_M5);
						
						// Example: beta = 0.925 lies halfway, so the value is the mean of the two
						// end points.
						NbeforeOptimization = temp + (NCFF0_85 - temp) / (1-0.85) * (beta - 0.85);
					}
					else
					{
						NbeforeOptimization = double.NaN;
					}
					
					/* Compressive strength with shear interaction. According to Table 7.8 */
					if (IsX && Math.Cos(Theta_1) > h_1 / h_0)
					{
						// The shear cap applies only to X joints with cos Theta_1 > h_1/h_0;
						// otherwise lN_CSF stays NaN.
						lN_CSF = Table_7_12.N_CSF_i(f_y_0, A_v, Theta_1, gamma_M5);
					}
					double lResult = CMathHelper.MinValue(lN_CSF, NbeforeOptimization);
					// N_CSF is reported only when the shear value governs; otherwise it stays NaN.
					if (lResult == lN_CSF) N_CSF = lN_CSF;
					return lResult;
				}
				
				/// <summary>
				/// Side-plate version: the wall thickness is t_0 + t_p, and the shear cap uses the
				/// weaker of the chord and plate yields.
				/// </summary>
				public static double N_CWF_with_sideplate(double n, double f_b, double f_y_0, double t_0, double h_0, double A_v, double Theta_1, double h_1, double beta, double eta, double f_yp, double t_p, bool IsX, double gamma_M5)
				{
					if (RoundToPrecision(beta) >= 0.85 && RoundToPrecision(beta) <= 1)
					{
						double NCWF_sideplate_0_85 = Tables_7_10_to_7_14.k_n(n, 1.0) * f_b * (t_0 + t_p) / Math.Sin(Theta_1) * (2 * h_1 / Math.Sin(Theta_1)
						                                                                                              + 10.0 * (t_0 + t_p)) / gamma_M5;
						
						double NbeforeOptimization;
						if (IsX && Math.Cos(Theta_1) > h_1 / h_0)
						{
							NbeforeOptimization = Math.Min(Table_7_12.N_CSF_i(Math.Min(f_y_0, f_yp), A_v, Theta_1, gamma_M5), NCWF_sideplate_0_85);
						}
						else
						{
							NbeforeOptimization = NCWF_sideplate_0_85;
						}
						
						// Below 1 the value is interpolated from the 0.85 chord-face value; at
						// exactly 1 the side-plate value is returned as computed.
						if (beta < 1)
						{
							NbeforeOptimization = Table_7_11.N_CFF(Tables_7_10_to_7_14.k_n(n, 0.85), 0.85, f_y_0, t_0, Theta_1, eta, gamma_M5)
								+ (NbeforeOptimization - Table_7_11.N_CFF(Tables_7_10_to_7_14.k_n(n, 0.85), 0.85, f_y_0, t_0, Theta_1, eta, gamma_M5)) / (1-0.85) * (beta - 0.85);
						}
						
						return NbeforeOptimization;
					}
					else
					{
						return double.NaN;
					}
				}
				public static double N_BF(double f_y1, double t_1, double h_1, double b_eff, double beta, double gamma_M5)
				{
					// Needs a rounded beta of at least 0.85; below that it returns NaN.
					return (RoundToPrecision(beta) >= 0.85 ? f_y1 * t_1 * (2 * h_1 - 4 * t_1 + 2 * b_eff) / gamma_M5 : double.NaN);
				}
				public static double N_PSF(double f_y0, double t_0, double Theta_1, double h_1, double b_ep, double beta, double gamma, double gamma_M5)
				{
					// Valid only for 0.85 <= beta <= 1 - 1/gamma, e.g. gamma = 10 allows beta up
					// to 0.9.
					return (0.85 <= RoundToPrecision(beta) && RoundToPrecision(beta) <= (1 - 1 / gamma) ? f_y0 * t_0 / Math.Sqrt(3) / Math.Sin(Theta_1) * (2 * h_1 / Math.Sin(Theta_1) + 2 * b_ep) / gamma_M5 : double.NaN);
				}
			}
			/* End Table 7.11 - Plate or wide-flange beam connected to the wall of a RHS or CHS column or connected to a chord where e>-0.55D0 */
			
			/* Begin Table 7.12 - CHS brace inclined to rectangular chord in an X joint or rectangular or CHS brace in an N joint */
			public static class Table_7_12
			{
				/// <summary>
				/// Shear area: two webs plus alpha times the chord width, all times t_0.
				/// </summary>
				public static double A_v0(double h_0, double b_0, double t_0, double alpha)
				{ return (2 * h_0 + alpha * b_0) * t_0; }
				/// <summary>
				/// Gap factor: g = 0 gives 1 and it falls toward 0 as the gap grows, e.g. g = t_0
				/// gives sqrt(3/7), about 0.655.
				/// </summary>
				public static double alpha(double g, double t_0)
				{ return Math.Sqrt(1/(1+4*g*g/3/t_0/t_0)); }
				/// <summary>
				/// Uses the mean of the four brace dimensions over b_0, and scales with
				/// sqrt(gamma).
				/// </summary>
				public static double N_CFF(double k_n, double f_y0, double t_0, double gamma, double Theta, double b_1, double b_2, double h_1, double h_2, double b_0, double gamma_M5)
				{ return 8.9 * k_n * f_y0 * t_0 * t_0 * Math.Sqrt(gamma) / Math.Sin(Theta) * (b_1 + b_2 + h_1 + h_2) / 4 /b_0 / gamma_M5; }
				public static double N_CSF_i(double f_y0, double A_v, double Theta, double gamma_M5)
				{ return f_y0 * A_v / Math.Sqrt(3) / Math.Sin(Theta)/gamma_M5; }
				/// <summary>
				/// A shear above V_pl_Rd returns 0 instead of taking the root of a negative number.
				/// Example: V_Ed/V_pl_Rd = 0.6 keeps 0.8 of the shear area's share.
				/// </summary>
				public static double N_CSF_0(double A_0, double A_v, double f_y0, double V_Ed, double V_pl_Rd, double gamma_M5)
				{ return (V_Ed > V_pl_Rd) ?
						0 :
						(((A_0 - A_v) * f_y0 + A_v * f_y0 * Math.Sqrt( 1 - Math.Pow(V_Ed / V_pl_Rd, 2)))/gamma_M5); }
				public static double N_BF(double f_yi, double t_i, double h_i, double b_i, double b_eff, double gamma_M5)
				{ return f_yi * t_i * (2 * h_i - 4 * t_i + b_i + b_eff) / gamma_M5; }
				/// <summary>
				/// Valid only for rounded beta at or below 1 - 1/gamma; otherwise it returns NaN.
				/// </summary>
				public static double N_PSF(double f_y0, double t_0, double Theta_i, double h_i, double b_i, double b_ep, double beta, double gamma, double gamma_M5)
				{ return (RoundToPrecision(beta) <= RoundToPrecision(1-1/gamma) ? f_y0 * t_0 / Math.Sqrt(3) / Math.Sin(Theta_i) * (2 * h_i / Math.Sin(Theta_i) + b_i + b_ep) / gamma_M5 : double.NaN); }
			}
			
			public static class Table_7_13
			{
				/// <summary>
				/// Plain plate yield over the effective width.
				/// </summary>
				public static double N_PF_Pt(double f_y_1, double t_1, double b_eff, double gamma_M5)
				{ return f_y_1 * t_1 * b_eff / gamma_M5; }
				/// <summary>
				/// Valid only up to a rounded beta of 0.85; otherwise it returns NaN.
				/// </summary>
				public static double N_CFF_Pt(double k_n, double f_y0, double t_0, double beta, double gamma_M5)
				{ return RoundToPrecision(beta) <= 0.85 ? k_n * f_y0 * t_0 * t_0 * (2 + 2.8 * beta) / Math.Sqrt(1 - 0.9 * beta) / gamma_M5 : double.NaN; }
				/// <summary>
				/// Applies when the plate width reaches the flat part b_0 - 2t_0; at exact equality
				/// this and N_PS_Pt both give numbers.
				/// </summary>
				public static double N_CSWC_Pt(double k_n, double f_y0, double t_0, double b_0, double t_1, double b_1, double gamma_M5)
				{ return RoundToPrecision(b_1) >= RoundToPrecision(b_0 - 2 * t_0) ? k_n * f_y0 * t_0 * (2 * t_1 + 10.0 * t_0) / gamma_M5 : double.NaN; }
				/// <summary>
				/// The mirror condition of N_CSWC_Pt: applies when the plate is no wider than b_0 -
				/// 2t_0.
				/// </summary>
				public static double N_PS_Pt(double f_y0, double t_0, double b_0, double t_1, double b_1, double b_ep, double gamma_M5)
				{ return RoundToPrecision(b_1) <= RoundToPrecision(b_0 - 2 * t_0) ? f_y0 * t_0 / Math.Sqrt(3) * (2 * t_1 + 2.0 * b_ep) / gamma_M5 : double.NaN; }
				/// <summary>
				/// Uses k_m and has no range check.
				/// </summary>
				public static double N_CFF_Pl(double k_m, double f_y0, double t_0, double b_0, double t_1, double h_1, double gamma_M5)
				{ return k_m * f_y0 * t_0 * t_0 * (2 * h_1 / b_0 + 4 * Math.Sqrt(1 - t_1 / b_0)) / gamma_M5; }
				/// <summary>
				/// The outs named N_BF, N_CSWC and N_PS receive N_CFF_Pt, N_CSWC_Pt and N_PS_Pt
				/// respectively. The smallest of them is scaled by 2 once eta reaches 2 sqrt(1 -
				/// beta), and by 1 + eta/(2 sqrt(1 - beta)) below that, so the two parts meet.
				/// </summary>
				public static double N_IH(double k_n, double f_y0, double t_0, double b_0, double f_y1, double t_f, double h_1, double b_1, double b_eff, double b_ep, double beta, double eta, double gamma_M5, out double N_BF, out double N_CSWC, out double N_PS)
				{
					N_BF = N_CFF_Pt(k_n, f_y0, t_0, beta, gamma_M5);
					N_CSWC = N_CSWC_Pt(k_n, f_y0, t_0, b_0, t_f, b_1, gamma_M5);
					N_PS = N_PS_Pt(f_y0, t_0, b_0, t_f, b_1, b_ep, gamma_M5);
					if (eta >= 2*Math.Sqrt(1-beta))
					{
						return 2 * CMathHelper.MinValue(N_BF, N_CSWC, N_PS);
					}
					else
					{
						// Example: beta = 0.75 gives a breakpoint of 1, so eta = 0.5 scales the
						// minimum by 1.5.
						return (1 + eta / (2 * Math.Sqrt(1-beta))) * CMathHelper.MinValue(N_BF, N_CSWC, N_PS);
					}
				}
			}
			
			public static class Table_7_14
			{
				/// <summary>
				/// Valid only up to a rounded beta of 0.85; otherwise it returns NaN.
				/// </summary>
				public static double M_ip_Rd_CFF(double k_n, double f_y0, double t_0, double h_1, double eta, double beta, double gamma_M5)
				{ return RoundToPrecision(beta) <= 0.85 ? k_n * f_y0 * t_0 * t_0 * h_1 * ( 0.5 / eta + 2 / Math.Sqrt(1-beta) + eta / (1-beta)) / gamma_M5 : double.NaN; }
				/// <summary>
				/// Valid only for rounded beta in (0.85, 1]; the lower bound is open, unlike in
				/// Table_7_11.
				/// </summary>
				public static double M_ip_Rd_CSWC(double k_n, double f_yk, double t_0, double h_1, double beta, double gamma_M5)
				{
					return (0.85 < RoundToPrecision(beta) && RoundToPrecision(beta) <= 1 ?
					        0.5 * k_n * f_yk * t_0 * (h_1 + 5*t_0) * (h_1 + 5*t_0)/gamma_M5 : double.NaN);
				}
				
				public static double M_ip_Rd_BF(double f_y1, double W_pl1, double b_eff, double b_1, double h_1, double t_1, double beta, double gamma_M5)
				{
					// Subtracts from W_pl1 the part of the flange outside b_eff; with b_eff = b_1
					// it is just f_y1 W_pl1 / gamma.
					return (0.85 < RoundToPrecision(beta) && RoundToPrecision(beta) <= 1 ? f_y1 * (W_pl1 - (1 - b_eff/b_1) * b_1 * (h_1-t_1) * t_1)/gamma_M5 : double.NaN);
				}
				
				public static double M_op_Rd_CFF(double k_n, double f_y0, double t_0, double b_0, double h_1, double b_1, double beta, double gamma_M5)
				{
					// Valid only up to a rounded beta of 0.85; otherwise it returns NaN.
					return (RoundToPrecision(beta) <= 0.85 ? k_n * f_y0 * t_0 * t_0 * (h_1 * (1 + beta) / 2 / (1-beta) + Math.Sqrt(2 * b_0 * b_1 * (1+beta)/(1-beta))) / gamma_M5 : double.NaN);
				}
				public static double M_op_Rd_CSWC(double f_yk, double k_n, double t_0, double b_0, double h_1, double beta, double gamma_M5)
				{
					// Same open-lower-bound band as M_ip_Rd_CSWC.
					return (0.85 < RoundToPrecision(beta) && RoundToPrecision(beta) <= 1 ?
					        f_yk * k_n * t_0 * (b_0-t_0) * (h_1 + 5*t_0) / gamma_M5 : double.NaN);
				}
				public static double M_op_Rd_CDF(double f_y0, double t_0, double h_0, double b_0, double h_1, double gamma_M5)
				{
					// Has no range check, so it always returns a number.
					return 2 * f_y0 * t_0 * (h_1 * t_0 + Math.Sqrt(b_0 * h_0 * t_0 * (b_0 + h_0)))/gamma_M5;
				}
				public static double M_op_Rd_BF(double f_y1, double W_pl1, double b_eff, double b_1, double t_1, double beta, double gamma_M5)
				{
					// Subtracts half the squared width loss; with b_eff = b_1 it is just f_y1
					// W_pl1 / gamma.
					return (0.85 < RoundToPrecision(beta) && RoundToPrecision(beta) <= 1 ? f_y1 * (W_pl1 - 0.5 * (1 - b_eff/b_1)*(1-b_eff/b_1) * b_1 * b_1 * t_1)/gamma_M5 : double.NaN);
				}
			}
			/* End Table 7.14 */
			
			/* Begin T 7.15 Gap or overlap joints with a side rectangular gap side member */
			public static class Table_7_15
			{
				public static double Util_DY(double N_1_Ed, double n, double f_y0, double t_0, double h_0, double A_v, double Theta, double beta, double gamma, double eta, double f_b, double f_yi, double t_i, double h_i, double b_i, double b_eff, double b_ep, double gamma_M5, bool IsCircBraces, out double N_CFF, out double N_CSWF, out double N_BF, out double N_PSF, out double N_CSF)
				{
					// k_n depends on this brace's beta, so the same n gives different factors for
					// different braces.
					double K_n = Tables_7_10_to_7_14.k_n(n, beta);
					
					double multiplier;
					// Circular braces scale every candidate by pi/4.
					if (IsCircBraces) { multiplier = Math.PI/4; } else { multiplier = 1.0; }
					N_CFF = multiplier * Table_7_11.N_CFF(K_n, beta, f_y0, t_0, Theta, eta, gamma_M5);
					// Passing t_p as NaN and IsX as false means N_CWF's shear-cap branch never
					// runs, so N_CSF always comes back NaN here.
					N_CSWF = (IsCircBraces ? Math.PI/4 : 1.0) * Table_7_11.N_CWF(n, f_b, f_y0, double.NaN, t_0, h_0, A_v, Theta, h_i, beta, eta, false, gamma_M5, out N_CSF);
					N_BF = (IsCircBraces ? Math.PI/4 : 1.0) * Table_7_11.N_BF(f_yi, t_i, h_i, b_eff, beta, gamma_M5);
					N_PSF = (IsCircBraces ? Math.PI/4 : 1.0) * Table_7_11.N_PSF(f_y0, t_0, Theta, h_i, b_ep, beta, gamma, gamma_M5);
					
					// The utilisation is the load over the smallest candidate; NaN candidates mark
					// failure modes outside their beta range.
					double R = CMathHelper.MinValue(N_CFF, N_CSWF, N_BF, N_PSF);
					return N_1_Ed / R;
				}
				
				public static double Util_KT(double N_1_Ed, double N_3_Ed, double N_1_Rd, double Theta1, double Theta3)
				{
					// Same expression as the Table_7_6 version, kept here for this table's
					// callers.
					return (N_1_Ed*Math.Sin(Theta1) + N_3_Ed*Math.Sin(Theta3)) / (N_1_Rd * Math.Sin(Theta1));
				}
				
				public static double Util_KT(double N_2_Ed, double N_1_Rd, double Theta1, double Theta2)
				{
					return N_2_Ed*Math.Sin(Theta2)/(N_1_Rd * Math.Sin(Theta1));
				}
				
				public static double N_CFF_KT(double k_n, double f_y0, double t0, double b_0, double Theta, double gamma, double b_1, double b_2, double b_3, double h_1, double h_2, double h_3, double gamma_M5)
				{
					// Uses the mean of all six brace dimensions over b_0.
					return 8.9 * k_n * f_y0 * t0 * t0 * Math.Sqrt(gamma) / Math.Sin(Theta) * ((b_1 + b_2 + b_3 + h_1 + h_2 + h_3) / 6 / b_0) / gamma_M5;
				}
				
				/* X joints, Case 1 */
				public static double Util_X_case1(double N_1_Ed, double N_2_Ed, double n, double f_y0, double t_0, double h_0, double A_v, double f_y1, double t_1, double h_1, double b_1, double b_eff1, double b_ep1, double f_y2, double t_2, double h_2, double b_2, double b_eff2, double b_ep2, double beta1, double beta2, double eta1, double eta2, double gamma, double Theta1, double Theta2, double f_b, double gamma_M5, bool IsCircBraces, out double N_CFF1, out double N_CSWB1, out double N_BF1, out double N_PSF1, out double N_CSF1, out double N_CFF2, out double N_CSWB2, out double N_BF2, out double N_PSF2, out double N_CSF2)
				{
					// Computes every failure mode for both braces with IsX set, then divides the
					// summed vertical loads by the larger absolute vertical resistance.
					double K_n1 = Tables_7_10_to_7_14.k_n(n, beta1);
					double K_n2 = Tables_7_10_to_7_14.k_n(n, beta2);
					
					double multiplier;
					if (IsCircBraces) { multiplier = Math.PI/4.0; } else { multiplier = 1.0; }
					N_CFF1 = multiplier * Table_7_11.N_CFF(K_n1, beta1, f_y0, t_0, Theta1, eta1, gamma_M5);
					// With IsX true, N_CWF can apply its chord shear cap and return it through
					// N_CSF1.
					N_CSWB1 = (IsCircBraces ? Math.PI/4.0 : 1.0) * Table_7_11.N_CWF(n, f_b, f_y0, double.NaN, t_0, h_0, A_v, Theta1, h_1, beta1, eta1, true, gamma_M5, out N_CSF1);
					N_BF1 = (IsCircBraces ? Math.PI/4.0 : 1.0) * Table_7_11.N_BF(f_y1, t_1, h_1, b_eff1, beta1, gamma_M5);
					N_PSF1 = (IsCircBraces ? Math.PI/4.0 : 1.0) * Table_7_11.N_PSF(f_y0, t_0, Theta1, h_1, b_ep1, beta1, gamma, gamma_M5);
					
					double R1 = CMathHelper.MinValue(N_CFF1, N_CSWB1, N_BF1, N_PSF1);
					
					N_CFF2 = (IsCircBraces ? Math.PI/4.0 : 1.0) * Table_7_11.N_CFF(K_n2, beta2, f_y0, t_0, Theta2, eta2, gamma_M5);
					N_CSWB2 = (IsCircBraces ? Math.PI/4.0 : 1.0) * Table_7_11.N_CWF(n, f_b, f_y0, double.NaN, t_0, h_0, A_v, Theta2, h_2, beta2, eta2, true, gamma_M5, out N_CSF2);
					N_BF2 = (IsCircBraces ? Math.PI/4.0 : 1.0) * Table_7_11.N_BF(f_y2, t_2, h_2, b_eff2, beta2, gamma_M5);
					N_PSF2 = (IsCircBraces ? Math.PI/4.0 : 1.0) * Table_7_11.N_PSF(f_y0, t_0, Theta2, h_2, b_ep2, beta2, gamma, gamma_M5);
					
					double R2 = CMathHelper.MinValue(N_CFF2, N_CSWB2, N_BF2, N_PSF2);
					
					return (N_1_Ed * Math.Sin(Theta1) + N_2_Ed * Math.Sin(Theta2)) / Math.Max(Math.Abs(R1 * Math.Sin(Theta1)), Math.Abs(R2 * Math.Sin(Theta2)));

				}
				
				/* Table 7.15, Section X Joints, Case 2 */
				public static double Util_X_case2_util1(double N_1_Ed, double k_n, double k_g, double k_p, double f_y0, double t_0, double b_0, double A_0, double A_v, double g, double Theta1, double Theta2, double f_y1, double t_1, double b_1, double h_1, double b_eff1, double b_ep1, double b_2, double h_2, double beta, double gamma, double N_0_Ed, double N_pl_0_Rd, double V_0_Ed, double V_0_pl_Rd, double gamma_M5, bool IsCircBraces, out double N_CFF, out double N_CSF_i, out double N_BF, out double N_PSF)
				{
					// Uses the Table_7_12 forms for brace 1; several parameters, such as k_g, k_p
					// and the chord loads, do not enter this calculation.
					double multiplier;
					if (IsCircBraces) { multiplier = Math.PI/4.0; } else { multiplier = 1.0; }
					N_CFF = multiplier * Table_7_12.N_CFF(k_n, f_y0, t_0, gamma, Theta1, b_1, b_2, h_1, h_2, b_0, gamma_M5);
					N_CSF_i = (IsCircBraces ? Math.PI/4.0 : 1.0) * Table_7_12.N_CSF_i(f_y0, A_v, Theta1, gamma_M5);
					N_BF = (IsCircBraces ? Math.PI/4.0 : 1.0) * Table_7_12.N_BF(f_y1, t_1, h_1, b_1, b_eff1, gamma_M5);
					N_PSF = (IsCircBraces ? Math.PI/4.0 : 1.0) * Table_7_12.N_PSF(f_y0, t_0, Theta1, h_1, b_1, b_ep1, beta, gamma, gamma_M5);
					
					double R = CMathHelper.MinValue(N_CFF, N_CSF_i, N_BF, N_PSF);
					
					return N_1_Ed / R;
				}
				
				/* Table 7.15, Section X Joints, Case 2 */
				public static double Util_X_case2_util2(double N_2_Ed, double k_n, double k_g, double k_p, double f_y0, double t_0, double b_0, double A_0, double A_v, double g, double Theta1, double Theta2, double b_1, double h_1, double f_y2, double t_2, double b_2, double h_2, double b_eff2, double b_ep2, double beta, double gamma, double N_0_Ed, double N_pl_0_Rd, double V_0_Ed, double V_0_pl_Rd, double gamma_M5, bool IsCircBraces, out double N_CFF, out double N_CSF_i, out double N_BF, out double N_PSF)
				{
					// Mirror of util1 for brace 2, with Theta2 and brace-2 properties; the
					// chord-face term still uses all four brace dimensions.
					N_CFF = (IsCircBraces ? Math.PI/4.0 : 1.0) * Table_7_12.N_CFF(k_n, f_y0, t_0, gamma, Theta2, b_1, b_2, h_1, h_2, b_0, gamma_M5);
					N_CSF_i = (IsCircBraces ? Math.PI/4.0 : 1.0) * Table_7_12.N_CSF_i(f_y0, A_v, Theta2, gamma_M5);
					N_BF = (IsCircBraces ? Math.PI/4.0 : 1.0) * Table_7_12.N_BF(f_y2, t_2, h_2, b_2, b_eff2, gamma_M5);
					N_PSF = (IsCircBraces ? Math.PI/4.0 : 1.0) * Table_7_12.N_PSF(f_y0, t_0, Theta2, h_2, b_2, b_ep2, beta, gamma, gamma_M5);
					
					double R = CMathHelper.MinValue(N_CFF, N_CSF_i, N_BF, N_PSF);
					
					return N_2_Ed / R;
				}
				/* Table 7.15, Section X Joints, Case 2 */
				public static double Util_X_case2_util3(double gamma, double N_0_Ed, double N_pl_0_Rd, double V_0_Ed, double V_0_pl_Rd, double gamma_M5)
				{
					// Returns the interaction sum itself, not a pass or fail, so callers compare
					// it with 1.
					return Math.Pow(N_0_Ed / N_pl_0_Rd, 2) + Math.Pow(V_0_Ed / V_0_pl_Rd, 2);
				}
			}
			/* End Table 7.15 */
			/* Table 7.16 */
			public static class Table_7_16
			{
				public static double N_CrankedChord(double f_yi, double t_i, double h_i, double b_i, double b_eff, double b_e_ov, double lambda_ov, double gamma_M5, bool IsCircBraces)
				{
					// Scales the Table_7_10 overlap resistance by pi/4 for circular braces and
					// keeps its NaN below a lambda_ov of 0.25.
					return (IsCircBraces? Math.PI/4.0 : 1.0) * Table_7_10.N_KNo_BF(f_yi, t_i, h_i, b_i, b_eff, b_e_ov, lambda_ov, gamma_M5);
				}
			}
			/* End Table 7.16 */
			
			/* Begin T 7.17 */
			public static class Table_7_17
			{
				/* Table 7.17, Joints with external flange plates, in tension */
				public static double N_FlangePlates_tens(double f_yp, double t_p, double b_p, double Theta, double h_i, double b_i, double gamma_M5)
				{
					// Needs a rounded b_i/b_p of at least 0.85; the (1 - b_i/b_p) divisor grows
					// without bound as the ratio approaches 1.
					return (RoundToPrecision(b_i / b_p) >= 0.85 ? f_yp * t_p * t_p / (1-b_i / b_p) / Math.Sin(Theta) * (2 * h_i / b_p / Math.Sin(Theta) + 4 * Math.Sqrt(1-b_i/b_p) ) / gamma_M5 : double.NaN );
				}
				
				/* Table 7.17, Joints with external flange plates, in compression or bending */
				public static double N_FlangePlates_comp(double beta_p, double f_yp, double t_p, double k_n, double gamma, double Theta, double f_y1, double h_1, double t_1, double b_eff, double b_ep, double beta, double eta, double gamma_M5, bool IsCircBraces, out double N_CFF, out double N_BF, out double N_PSF)
				{
					// With beta_p at least 0.85 the plate replaces the chord face: f_yp, t_p and
					// k_n = 1 go into the chord-face form; otherwise all outs and the result are
					// NaN.
					if (RoundToPrecision(beta_p) >= 0.85)
					{
						N_CFF = (IsCircBraces ? Math.PI/4.0 : 1.0) * Table_7_11.N_CFF(1.0, beta, f_yp, t_p, Theta, eta, gamma_M5);
						N_BF = (IsCircBraces ? Math.PI/4.0 : 1.0) * Table_7_11.N_BF(f_y1, t_1, h_1, b_eff, beta, gamma_M5);
						N_PSF = (IsCircBraces ? Math.PI/4.0 : 1.0) * Table_7_11.N_PSF(f_yp, t_p, Theta, h_1, b_ep, beta, gamma, gamma_M5);
						return CMathHelper.MinValue(N_CFF, N_BF, N_PSF);
					}
					else return N_CFF = N_BF = N_PSF = double.NaN;
				}
				
				/// <summary>
				/// Single-mode version of the compression method, with the same 0.85 gate and pi/4
				/// factor.
				/// </summary>
				public static double N_CFF(double beta_p, double beta, double f_yp, double t_p, double Theta, double eta, double gamma_M5, bool IsCircBraces)
				{ return (RoundToPrecision(beta_p) >= 0.85) ? (IsCircBraces? Math.PI/4.0 : 1.0) * Table_7_11.N_CFF(1.0, beta, f_yp, t_p, Theta, eta, gamma_M5) : double.NaN; }
				public static double N_BF(double beta_p, double f_y1, double t_1, double h_1, double b_eff, double beta, double gamma_M5, bool IsCircBraces)
				{ return RoundToPrecision(beta_p) >= 0.85 ? (IsCircBraces? Math.PI/4.0 : 1.0) * Table_7_11.N_BF(f_y1, t_1, h_1, b_eff, beta, gamma_M5) : double.NaN; }
				public static double N_PSF(double beta_p, double f_yp, double t_p, double Theta, double h_1, double b_ep, double beta, double gamma, double gamma_M5, bool IsCircBraces)
				{ return RoundToPrecision(beta_p) >= 0.85 ? (IsCircBraces? Math.PI/4.0 : 1.0) * Table_7_11.N_PSF(f_yp, t_p, Theta, h_1, b_ep, beta, gamma, gamma_M5) : double.NaN; }
				
				/* Table 7.17, Joints with side cover plates */
				public static void N_SidePlates(double n, double f_yp, double t_p, double b_p, double f_y0, double t_0, double h_0, double b_0, double Theta, double f_y1, double t_1, double h_1, double b_1, double b_eff, double b_ep, double beta, double gamma, double eta, double gamma_M5, bool IsCircBraces, bool IsX, out double N_CFF, out double N_CWF_c, out double N_CWF_t, out double N_BF, out double N_PSF)
				{
					double K_n = Tables_7_10_to_7_14.k_n(n, beta);
					// Buckling stress for the combined wall t_0 + t_p and the weaker yield, using
					// Table_7_11's slenderness and the fixed imperfection factor.
					double bk = EN1993_1_1.Chi(Table_7_11.lambdaBar(h_0, t_0 + t_p, Math.Min(f_y0, f_yp), Theta), Table_7_11.alpha_ImpFactor()) * Math.Min(f_y0, f_yp);
					double e = 0;
					// With e fixed at 0 this is simply 2h_0 t_0.
					double A_v0 = (2 * h_0 + e * b_0) * t_0;
					
					N_CFF = (IsCircBraces ? Math.PI/4.0 : 1.0) * Table_7_11.N_CFF(K_n, beta, f_y0, t_0, Theta, eta, gamma_M5);
					// The compression side-wall value uses the buckling stress; the tension value
					// below uses the weaker yield instead.
					N_CWF_c = (IsCircBraces ? Math.PI/4.0 : 1.0) * Table_7_11.N_CWF_with_sideplate(n, bk, f_y0, t_0, h_0, A_v0, Theta, h_1, beta, eta, f_yp, t_p, IsX, gamma_M5);
					N_CWF_t = (IsCircBraces ? Math.PI/4.0 : 1.0) * Table_7_11.N_CWF_with_sideplate(n, Math.Min(f_y0, f_yp), f_y0, t_0, h_0, A_v0, Theta, h_1, beta, eta, f_yp, t_p, IsX, gamma_M5);
					N_BF = (IsCircBraces ? Math.PI/4.0 : 1.0) * Table_7_11.N_BF(f_y1, t_1, h_1, b_eff, beta, gamma_M5);
					N_PSF = (IsCircBraces ? Math.PI/4.0 : 1.0) * Table_7_11.N_PSF(f_y0, t_0, Theta, h_1, b_ep, beta, gamma, gamma_M5);
				}
			}
			/* End Table 7.17 */
			
			/* Begin T 7.18 */
			public static class Table_7_18
			{
				/// <summary>
				/// Needs b_1/b_p of at least 0.85, compared without rounding. The plate thickness
				/// replaces t_0 in the chord-face and punching forms, and the plate's width ratio
				/// is passed as beta to N_PSF.
				/// </summary>
				public static double N_FlangePlates(double V_Ed, double V_pl_Rd, double b_p, double t_p, double k_n, double k_g, double k_p, double f_y0, double b_0, double A_0, double A_v, double g, double Theta1, double Theta2, double f_y1, double t_1, double b_1, double h_1, double b_eff1, double b_ep1, double b_2, double h_2, double gamma, double gamma_M5, bool IsCircBraces, out double N_CFF, out double N_CSF_0, out double N_CSF_i, out double N_BF, out double N_PSF)
				{
					if (b_1 / b_p >= 0.85)
					{
						double multiplier;
						if (IsCircBraces) { multiplier = Math.PI/4.0; } else { multiplier = 1.0; }
						N_CFF = multiplier * Table_7_12.N_CFF(k_n, f_y0, t_p, gamma, Theta1, b_1, b_2, h_1, h_2,
						                                     b_0, gamma_M5);
						N_CSF_0 = (IsCircBraces? Math.PI/4.0 : 1.0) * Table_7_12.N_CSF_0(A_0, A_v, f_y0, V_Ed, V_pl_Rd, gamma_M5);
						N_CSF_i = (IsCircBraces ? Math.PI/4.0 : 1.0) * Table_7_12.N_CSF_i(f_y0, A_v, Theta1, gamma_M5);
						N_BF = (IsCircBraces ? Math.PI/4.0 : 1.0) * Table_7_12.N_BF(f_y1, t_1, h_1, b_1, b_eff1, gamma_M5);
						N_PSF = (IsCircBraces ? Math.PI/4.0 : 1.0) * Table_7_12.N_PSF(f_y0, t_p, Theta1, h_1, b_1, b_ep1, b_1/b_p, gamma, gamma_M5);
						// N_CSF_0 is reported through its out but is not part of the returned
						// minimum.
						return CMathHelper.MinValue(N_CFF, N_CSF_i, N_BF, N_PSF);
					}
					else return N_CFF = N_CSF_0 = N_CSF_i = N_BF = N_PSF = double.NaN;
				}
				public static double N_SidePlates(double V_Ed, double V_pl_Rd, double t_0, double k_n, double k_g, double k_p, double f_y0, double b_0, double A_0, double A_v, double g, double Theta1, double Theta2, double f_y1, double t_1, double b_1, double h_1, double b_eff1, double b_ep1, double b_2, double h_2, double gamma, double gamma_M5, bool IsCircBraces, out double N_CFF, out double N_CSF_0, out double N_CSF_i, out double N_BF, out double N_PSF)
				{
					double multiplier;
					if (IsCircBraces) { multiplier = Math.PI/4.0; } else { multiplier = 1.0; }
					// Side-plate version: it uses t_0 and b_1/b_0 and has no width gate, so it
					// always computes.
					N_CFF = multiplier * Table_7_12.N_CFF(k_n, f_y0, t_0, gamma, Theta1, b_1, b_2, h_1, h_2,
					                                     b_0, gamma_M5);
					N_CSF_0 = (IsCircBraces? Math.PI/4.0 : 1.0) * Table_7_12.N_CSF_0(A_0, A_v, f_y0, V_Ed, V_pl_Rd, gamma_M5);
					N_CSF_i = (IsCircBraces ? Math.PI/4.0 : 1.0) * Table_7_12.N_CSF_i(f_y0, A_v, Theta1, gamma_M5);
					N_BF = (IsCircBraces ? Math.PI/4.0 : 1.0) * Table_7_12.N_BF(f_y1, t_1, h_1, b_1, b_eff1, gamma_M5);
					N_PSF = (IsCircBraces ? Math.PI/4.0 : 1.0) * Table_7_12.N_PSF(f_y0, t_0, Theta1, h_1, b_1, b_ep1, b_1/b_0, gamma, gamma_M5);
					return CMathHelper.MinValue(N_CFF, N_CSF_i, N_BF, N_PSF);
				}
				
				public static double N_DivPlates(double f_yi, double t_i, double h_i, double b_i, double b_eff, double b_e_ov, double lambda_ov, double gamma_M5, bool IsCircBraces)
				{
					// Same pattern as Table_7_16: pi/4 for circular braces applied to Table_7_10's
					// overlap value.
					return (IsCircBraces? Math.PI/4.0 : 1.0) * Table_7_10.N_KNo_BF(f_yi, t_i, h_i, b_i, b_eff, b_e_ov, lambda_ov, gamma_M5);
				}
			}
			/* End Table 7.18 */
			
			/* Table 7.19 */
			public static class Table_7_19
			{
				public static double mu_TT()
				{
					// Fixed 0.9, against 1.0 in Table_7_7.
					return 0.9;
				}
				
				public static double mu_XX(double N_1_Ed, double N_2_Ed)
				{
					// Table_7_7's mu_XX times 0.9, e.g. N_1 = 100 and N_2 = -50 give 0.9 x 0.835 =
					// 0.7515.
					return Math.Abs(N_2_Ed) <= Math.Abs(N_1_Ed) ? 0.9 * (1 + 0.33 * N_2_Ed / N_1_Ed) : 0.9 * (1 + 0.33 * N_1_Ed / N_2_Ed);
				}
				
				public static double mu_KK()
				{
					return 0.9;
				}
			}
			/* End Table 7.19 */
			
			/* Cranked chord - Table 7.20 See Table 7.16 */
			
			/* Table 7.21 */
			public static class Table_7_21
			{
				/* Table 7.21, Joints with external flange plates, in tension */
				public static double alpha(double g, double t_f)
				{
					// Same gap factor as Table_7_12.alpha, using the flange thickness.
					return Math.Sqrt(1 / (1 + 4 * g * g / 3 / t_f / t_f) );
				}
				
				/* Table 7.21, Joints with external flange plates, in tension */
				public static double A_v0(double A_0, double b_0, double t_f, double t_w, double r, double alpha)
				{
					// Removes (2 - alpha) flange widths and adds back the web and root zone, all
					// times t_f.
					return A_0 - (2 - alpha) * b_0 * t_f + (t_w + 2*r)*t_f;
				}
				
				/* Table 7.21, Joints with external flange plates, in tension */
				public static double p_eff(double f_y0, double t_f, double t_w, double r, double f_yi, double t_i, double h_i, double b_i, bool IsKNo)
				{
					// The effective width is the web-and-root zone widened by 7 t_f f_y0/f_yi,
					// capped by b_i for the flag case and by b_i + h_i - 2t_i otherwise.
					double temp = t_w + 2*r + 7*t_f*f_y0/f_yi;
					double temp2;
					if (IsKNo)
					{
						temp2 = b_i;
					}
					else
					{
						temp2 = (b_i + h_i - 2 * t_i);
					}
					// Example: t_w 0.01, r 0.015, t_f 0.02 and equal yields give 0.18, so a brace
					// with b_i = 0.15 caps it at 0.15 when IsKNo is set.
					return Math.Min(temp, temp2);
				}
				/* Table 7.21, Joints with external flange plates, in tension */
				public static double p_eff(double f_y0, double t_f, double t_w, double r, double f_yi, double t_i, double d_i, bool IsKNo)
				{
					double temp = t_w + 2*r + 7*t_f*f_y0/f_yi;
					double temp2;
					if (IsKNo)
					{
						temp2 = d_i;
					}
					else
					{
						// Circular braces use a quarter of the mean circumference, pi/2 (d_i -
						// t_i), when the flag is not set.
						temp2 = Math.PI/2*(d_i - t_i);
					}
					return Math.Min(temp, temp2);
				}
				
				/* Table 7.21 */

				/* Table 7.21, Joints with external flange plates, in tension */
				public static double b_w(double t_f, double r, double t_i, double h_i, double Theta_i)
				{
					// The smaller of the inclined-height form and the thickness form, e.g. h_i =
					// 0.1 at 90 degrees, t_f = 0.02 and r = 0.015 give min(0.275, 2t_i + 0.35).
					return Math.Min(h_i / Math.Sin(Theta_i) + 5*(t_f + r), 2*t_i + 10 * (t_f + r));
				}
				
				/* Table 7.21, Joints with external flange plates, in tension */
				public static double b_e_ov(double b_i, double t_i, double f_yi, double b_j, double t_j, double f_yj)
				{
					/* Table 7.21 Overlap Joints without Gap and Without Cover Plates */
					return Math.Min(10/(b_j/t_j)*f_yj*t_j/f_yi/t_i*b_i, b_i);
				}
				
				/* Table 7.21, Joints with external flange plates, in tension */
				public static double N_CWY_TYX(double f_y0, double t_w, double b_w, double Theta1, double gamma_M5)
				{
					// Web yield over b_w, divided by sin Theta1.
					return f_y0*t_w*b_w / Math.Sin(Theta1)/gamma_M5;
				}
				
				/* Table 7.21, Joints with external flange plates, in tension */
				public static double N_BF_TYX(double f_y1, double t_1, double p_eff, double Theta1, double gamma_M5)
				{
					// Twice the brace wall yield over p_eff; Theta1 does not enter the result.
					return 2 * f_y1 * t_1 * p_eff/gamma_M5;
				}
				
				/* Table 7.21, T/Y/X Joints, in compression or bending - Case 1 and Case 3 */
				public static double N_CWY_KNg(double f_y0, double t_w, double b_w, double Theta1, double gamma_M5)
				{
					// Same expression as N_CWY_TYX.
					return f_y0*t_w*b_w/Math.Sin(Theta1) / gamma_M5;
				}
				
				/* Table 7.21, T/Y/X Joints, in compression or bending - Case 1 and Case 3 */
				public static double N_BF_KNg(double f_yi, double t_i, double p_eff, double Theta1, double g, double t_f, double beta, double gamma, double b1_to_b2, double gamma_M5)
				{
					// Returns a value only inside all four range conditions on gap, beta and the
					// width ratio; outside them it returns NaN.
					if (g/t_f <= 20 - 28 * beta && beta <= 1 - 0.03 * gamma && 0.75 <= b1_to_b2 && b1_to_b2 <= 1.33)
						return 2 * f_yi * t_i * p_eff / gamma_M5;
					else
						return double.NaN;
				}
				
				/* Table 7.21, K/N/KT Joints with gap - Case 4 */
				public static double N_CSF_i(double f_y0, double A_v, double Theta_i, double gamma_M5)
				{
					// Same form as Table_7_12.N_CSF_i.
					return (f_y0 * A_v / Math.Sqrt(3) / Math.Sin(Theta_i) / gamma_M5);
				}
				/* Table 7.21, K/N/KT Joints with gap - Case 4 */
				public static double N_CSF_0(double A_0, double A_v, double f_y0, double V_Ed, double V_pl_Rd, double gamma_M5)
				{
					// Like Table_7_12, a shear above V_pl_Rd returns 0.
					return (V_Ed > V_pl_Rd) ? 
						0 : ((A_0 - A_v) * f_y0 + A_v * f_y0 * Math.Sqrt( 1 - Math.Pow(V_Ed / V_pl_Rd, 2)))/gamma_M5;
				}
				
				/* Table 7.21, K/N/KT Joints with gap - Case 4 */
				public static double N_KNo_BF(double f_yi, double t_i, double h_i, double b_i, double p_eff, double b_e_ov, double lambda_ov, double gamma_M5)
				{
					// Same three bands as Table_7_10.N_KNo_BF, with p_eff in place of b_eff; below
					// 0.25 it returns NaN.
					if (0.25 <= RoundToPrecision(lambda_ov) && RoundToPrecision(lambda_ov) < 0.5)
					{
						return f_yi * t_i * (p_eff + b_e_ov + 2 * h_i * lambda_ov / 0.5 - 4 * t_i) / gamma_M5;
					}
					else if (0.5 <= RoundToPrecision(lambda_ov) && RoundToPrecision(lambda_ov) < 0.8)
					{
						return f_yi * t_i * (p_eff + b_e_ov + 2 * h_i - 4 * t_i) / gamma_M5;
					}
					else if (RoundToPrecision(lambda_ov) >= 0.8)
					{
						return f_yi * t_i * (b_i + b_e_ov + 2 * h_i - 4 * t_i) / gamma_M5;
					}
					else
					{
						return double.NaN;
					}
				}
			}
			/* End Table 7.21 */
			
			/* Table 7.22 */
			public static class Table_7_22
			{
				public static double h_z(double h_1, double t_1)
				{
					// Lever arm h_1 - t_1, e.g. 0.2 - 0.01 = 0.19.
					return h_1 - t_1;
				}
				
				public static double p_eff(double f_y0, double t_f, double t_w, double r, double f_yi, double t_i, double b_i)
				{
					// Capped by the brace flat width b_i - 2t_i, unlike Table_7_21, which caps by
					// b_i.
					return (Math.Min(t_w + 2*r +7*t_f*f_y0/f_yi, b_i - 2 * t_i));
				}
				
				public static double M_ip_1_Rd_CWF(double f_y0, double t_w, double b_w, double h_1, double t_1, double gamma_M5)
				{
					// Half the web yield force times the lever h_1 - t_1.
					return (0.5 * f_y0 * t_w * b_w * (h_1 - t_1)/ gamma_M5);
				}
				
				public static double M_ip_1_Rd_BF(double f_y1, double t_1, double p_eff, double h_z, double gamma_M5)
				{
					// Brace flange force over p_eff times the lever h_z.
					return (f_y1 * t_1 * p_eff * h_z / gamma_M5);
				}

			}
			/* End Table 7.22 */
			/* Cranked chord - Table 7.23 See Table 7.16 */

			/* Table 7.24 */
			public static class Table_7_24
			{
				public static double alpha(double g, double t_f)
				{
					// Same gap factor as the other tables.
					return Math.Sqrt(1 / (1 + 4 * g * g / 3 / t_f / t_f) );
				}
				public static double b_0_star(double b_0, double t_w, double r_0)
				{
					// Flat width between the root zones: b_0 - 2(t_w + r_0).
					return (b_0 - 2*(t_w + r_0));
				}
				public static double A_v0(double A_0, double t_0, double b_0_star, double alpha)
				{
					// Removes (1 - alpha) of the flat width from the area, so alpha = 1 leaves A_0
					// unchanged.
					return (A_0 - (1-alpha)*b_0_star*t_0);
				}
				public static double b_eff(double f_y0, double t_0, double b_0_star, double f_yi, double t_i, double b_i)
				{
					// Same form as the general b_eff, with b_0_star in place of b_0.
					return Math.Min(10.0 / (b_0_star / t_0) * f_y0 * t_0 / f_yi / t_i * b_i, b_i);
				}
				/* Table 7.24 */ 
				public static double b_e_ov(double b_i, double t_i, double f_yi, double b_j, double t_j, double f_yj)
				{ return Math.Min(10/(b_j/t_j)*f_yj*t_j/f_yi/t_i*b_i, b_i); }
				/* Table 7.24 */
				public static double N_KNg_BF(double f_yi, double t_i, double h_i, double b_i, double b_eff, double gamma_M5)
				{
					// Full-overlap form: b_i + b_eff + 2h_i - 4t_i.
					return f_yi * t_i * (b_i + b_eff + 2 * h_i - 4 * t_i) / gamma_M5;
				}
				
				public static double N_CSF_i(double f_y0, double A_v, double Theta_i, double gamma_M5)
				{
					// Same shear form as the other tables' N_CSF_i.
					return (f_y0 * A_v / Math.Sqrt(3) / Math.Sin(Theta_i) / gamma_M5);
				}
				/* Table 7.24 */
				public static double N_CSF_0(double A_0, double A_v, double f_y0, double V_Ed, double V_pl_Rd, double gamma_M5)
				{
					// There is no shear guard here: V_Ed above V_pl_Rd takes the root of a
					// negative number, so the result is NaN, where Table_7_21 returns 0.
					return ((A_0 - A_v) * f_y0 + A_v * f_y0 * Math.Sqrt( 1 - V_Ed*V_Ed/V_pl_Rd/V_pl_Rd) )/ gamma_M5;
				}
				
				public static double N_KNo_BF(double f_yi, double t_i, double h_i, double b_i, double b_eff, double b_e_ov, double lambda_ov, double gamma_M5)
				{
					// Same three bands and NaN below 0.25 as Table_7_10.N_KNo_BF.
					if (0.25 <= RoundToPrecision(lambda_ov) && RoundToPrecision(lambda_ov) < 0.5)
					{
						return f_yi * t_i * (b_eff + b_e_ov + 2 * h_i * lambda_ov / 0.5 - 4 * t_i) / gamma_M5;
					}
					else if (0.5 <= RoundToPrecision(lambda_ov) && RoundToPrecision(lambda_ov) < 0.8)
					{
						return f_yi * t_i * (b_eff + b_e_ov + 2 * h_i - 4 * t_i) / gamma_M5;
					}
					else if (RoundToPrecision(lambda_ov) >= 0.8)
					{
						return f_yi * t_i * (b_i + b_e_ov + 2 * h_i - 4 * t_i) / gamma_M5;
					}
					else
					{
						return double.NaN;
					}
				}
			}
			/* End Table 7.24 */

			/* Begin Table 7.25 cf section 7.7 (Tubular plate to plate joints) */
			/* End Table 7.25 */
			/* Begin Table 7.26 cf section 7.7 (Tubular plate to plate joints) */
			/* End Table 7.26 */
			/* Begin Table 7.27 cf section 7.7 (Tubular plate to plate joints) */
			/* End Table 7.27 */			
			// End 7.4.1. - Resistance of basic CHS joints
			// End 7. - Joints with Tubular Members
		}
		// End Chapter 7
	}
}
