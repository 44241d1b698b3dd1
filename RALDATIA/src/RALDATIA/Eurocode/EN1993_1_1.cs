using System;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Units;

namespace RALDATIA.Eurocode
{
	/// <summary>
	/// EN 1993-1-1: steel grades, partial factors, epsilon, buckling reduction and cross-section
	/// classification. SI units throughout (stresses in Pa, lengths in m, forces in N).
	/// </summary>
	public static class EN1993_1_1
	{
		// Table 3.1 - the grade names each contain the database steel name once
		public enum ESteelgradeFromEC3
		{
			None,
			S235,
			S275,
			S355,
			S420,
			S450,
			S460
		}

		public static class NationalAnnexes
		{
			public enum ENationalAnnex
			{
				DE,
				UK,
				NL,
				FR,
				BE,
				// other spellings used by the joint classes
				Germany = DE,
				Netherlands = NL,
				Belgium = BE,
				eBelgium = BE,
				// annexes that the joint classes test for the German minimum throat sqrt(t) - 0.5
				SP = DE,
				C = DE
			}

			/// <summary>
			/// 6.1(1): every annex supported here adopts the recommended value 1.00.
			/// </summary>
			public static double Gamma_M0(ENationalAnnex aAnnex)
			{
				return 1.0;
			}

			/// <summary>
			/// EN 1993-1-8 Table 2.1 (bolts, welds, plates in bearing): 1.25 in every annex supported here.
			/// </summary>
			public static double Gamma_M2(ENationalAnnex aAnnex)
			{
				return 1.25;
			}

			/// <summary>
			/// EN 1993-1-8 Table 2.1 (joints in hollow section lattice girders): 1.00 in every annex supported here.
			/// </summary>
			public static double Gamma_M5(ENationalAnnex aAnnex)
			{
				return 1.0;
			}
		}

		public static double Gamma_M0(CCalcRess aCalcRess)
		{
			double lResult = 1.0;
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes("GammaM0_Name", "GammaM0_DispName", lResult, CUnts.GetUnit(EUnit.NoUnit), "6.1", "EN 1993-1-1", "NatAnnex"));
			return lResult;
		}

		/// <summary>
		/// Table 5.2: epsilon = sqrt(235 N/mm2 / f_y); f_y = 355e6 gives 0.814.
		/// </summary>
		public static double Epsilon(double f_y, CCalcRess aCalcRess)
		{
			double lEpsilon = Math.Sqrt(235e6 / f_y);
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes("Epsilon_Name", "Epsilon_DispName", lEpsilon, CUnts.GetUnit(EUnit.NoUnit), "Table 5.2", "EN 1993-1-1", ""));
			return lEpsilon;
		}

		/// <summary>
		/// 6.3.1.2 (6.49): Phi = 0.5 [1 + alpha (lambdaBar - 0.2) + lambdaBar^2],
		/// chi = 1 / (Phi + sqrt(Phi^2 - lambdaBar^2)) but not above 1.
		/// </summary>
		public static double Chi(double lambdaBar, double alpha)
		{
			double lPhi = 0.5 * (1 + alpha * (lambdaBar - 0.2) + lambdaBar * lambdaBar);
			return Math.Min(1.0, 1.0 / (lPhi + Math.Sqrt(lPhi * lPhi - lambdaBar * lambdaBar)));
		}

		/// <summary>
		/// Cross-section class (1 to 4) of a rolled I or H section after Table 5.2. N_Ed is positive
		/// in compression; the flanges are outstands, the web an internal part with c = h - 2 t_f - 2 r.
		/// </summary>
		public static int Classify_IH(string aName, double b, double h, double t_f, double t_w, double r, double f_y_f, double f_y_w, double N_Ed, double M_y_Ed, double M_z_Ed, CCalcRess aCalcRess)
		{
			double lC_f = (b - t_w - 2 * r) / 2;
			double lC_w = h - 2 * t_f - 2 * r;
			int lClass = 1;
			if (N_Ed > 0 || M_y_Ed != 0 || M_z_Ed != 0)
				lClass = ClassifyOutstand(lC_f / t_f, Epsilon(f_y_f, null));
			double lA = 2 * b * t_f + (h - 2 * t_f) * t_w + (4 - Math.PI) * r * r;
			double lI = (b * Math.Pow(h, 3) - (b - t_w) * Math.Pow(h - 2 * t_f, 3)) / 12;
			return Math.Max(lClass, ClassifyInternal(lC_w, t_w, 1, f_y_w, N_Ed, M_y_Ed, lA, lI));
		}

		/// <summary>
		/// Cross-section class (1 to 4) of a rectangular hollow section after Table 5.2, with
		/// c = b - 3 t and h - 3 t. M_y_Ed bends the walls of depth h in their plane, M_z_Ed those of
		/// width b; a wall loaded by the other moment counts as uniformly compressed.
		/// </summary>
		public static int Classify_RHS(string aName, double b, double h, double t, double r, double f_y, double M_y_Ed, double M_z_Ed, double N_Ed, CCalcRess aCalcRess)
		{
			double lA = 2 * t * (b + h) - 4 * t * t;
			double lI_y = (b * Math.Pow(h, 3) - (b - 2 * t) * Math.Pow(h - 2 * t, 3)) / 12;
			double lI_z = (h * Math.Pow(b, 3) - (h - 2 * t) * Math.Pow(b - 2 * t, 3)) / 12;
			int lClass_h = M_z_Ed != 0 ? ClassifyInternal(h - 3 * t, t, 2, f_y, 1, 0, 1, 1)
				: ClassifyInternal(h - 3 * t, t, 2, f_y, N_Ed, M_y_Ed, lA, lI_y);
			int lClass_b = M_y_Ed != 0 ? ClassifyInternal(b - 3 * t, t, 2, f_y, 1, 0, 1, 1)
				: ClassifyInternal(b - 3 * t, t, 2, f_y, N_Ed, M_z_Ed, lA, lI_z);
			return Math.Max(lClass_h, lClass_b);
		}

		/// <summary>
		/// Table 5.2 sheet 2, outstand flange in compression: c/t up to 9, 10 and 14 epsilon.
		/// </summary>
		static int ClassifyOutstand(double c_t, double epsilon)
		{
			if (c_t <= 9 * epsilon) return 1;
			if (c_t <= 10 * epsilon) return 2;
			if (c_t <= 14 * epsilon) return 3;
			return 4;
		}

		/// <summary>
		/// Table 5.2 sheet 1, internal part of depth c and thickness t (n such parts side by side)
		/// under N (compression positive) and a moment M in its plane: alpha from the plastic, psi
		/// from the elastic stresses of the section (A, I).
		/// </summary>
		static int ClassifyInternal(double c, double t, int n, double f_y, double N, double M, double A, double I)
		{
			double lSigma1 = N / A + Math.Abs(M) * c / 2 / I;
			if (lSigma1 <= 0) return 1;
			double lAlpha = M == 0 ? 1 : Math.Max(0, Math.Min(1, 0.5 * (1 + N / (n * c * t * f_y))));
			double lPsi = M == 0 ? 1 : (N / A - Math.Abs(M) * c / 2 / I) / lSigma1;
			double lEps = Epsilon(f_y, null);
			double c_t = c / t;
			if (lAlpha > 0 && c_t <= (lAlpha > 0.5 ? 396 * lEps / (13 * lAlpha - 1) : 36 * lEps / lAlpha)) return 1;
			if (lAlpha > 0 && c_t <= (lAlpha > 0.5 ? 456 * lEps / (13 * lAlpha - 1) : 41.5 * lEps / lAlpha)) return 2;
			if (c_t <= (lPsi > -1 ? 42 * lEps / (0.67 + 0.33 * lPsi) : 62 * lEps * (1 - lPsi) * Math.Sqrt(-lPsi))) return 3;
			return 4;
		}
	}
}
