using System;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Units;
using static RALDATIA.Eurocode.EN1993_App;

namespace RALDATIA.Eurocode
{
	/// <summary>
	/// EN 1993-1-5 section 4.4: effective section modulus W_eff,y of class-4 sections in bending
	/// about y (upper flange in compression). The compression flange is reduced first; the web is
	/// then reduced with the stress ratio psi of that section (4.4(3)). SI units.
	/// </summary>
	public static class EN1993_1_5
	{
		public static double Get_W_y_eff(CIH_Section aSection, CCalcRess aCalcRess)
		{
			double h = aSection.h;
			double lRoot = aSection.IsWelded ? Math.Sqrt(2) * aSection.a : aSection.r;
			double lC_f = (aSection.b - aSection.t_w - 2 * lRoot) / 2;
			// Table 4.2: outstand in uniform compression, k_sigma = 0.43
			double lRho_f = Rho_Outstand(Lambda_p(lC_f / aSection.t_fo, aSection.f_y_f, 0.43));
			double[] lSec = { aSection.A, h / 2, aSection.I_yy };
			Remove(lSec, 2 * (1 - lRho_f) * lC_f * aSection.t_fo, aSection.t_fo, h - aSection.t_fo / 2);
			RemoveWebPart(lSec, aSection.t_w, aSection.f_y_w, aSection.t_fu + lRoot, h - aSection.t_fo - lRoot);
			return Result(lSec, h, aCalcRess);
		}

		public static double Get_W_y_eff_RHS(CRHS_Section aSection, CCalcRess aCalcRess)
		{
			double H = aSection.H;
			double T = aSection.T;
			double lC_f = aSection.B - 3 * T;
			// Table 4.1: internal part in uniform compression, psi = 1
			double lRho_f = Rho_Internal(Lambda_p(lC_f / T, aSection.f_y, K_sigma(1)), 1);
			double[] lSec = { aSection.A, H / 2, aSection.I_yy };
			Remove(lSec, (1 - lRho_f) * lC_f * T, T, H - T / 2);
			RemoveWebPart(lSec, 2 * T, aSection.f_y, 1.5 * T, H - 1.5 * T);
			return Result(lSec, H, aCalcRess);
		}

		/// <summary>
		/// (4.4): plate slenderness (b/t) / (28.4 epsilon sqrt(k_sigma)).
		/// </summary>
		static double Lambda_p(double b_t, double f_y, double k_sigma)
		{
			return b_t / (28.4 * EN1993_1_1.Epsilon(f_y, null) * Math.Sqrt(k_sigma));
		}

		/// <summary>
		/// Table 4.1: buckling factor of an internal part for 1 >= psi >= -1 (and beyond -1).
		/// </summary>
		static double K_sigma(double psi)
		{
			if (psi >= 0) return 8.2 / (1.05 + psi);
			if (psi > -1) return 7.81 - 6.29 * psi + 9.78 * psi * psi;
			return 5.98 * (1 - psi) * (1 - psi);
		}

		/// <summary>
		/// (4.2) internal compression elements.
		/// </summary>
		static double Rho_Internal(double lambda_p, double psi)
		{
			if (lambda_p <= 0.5 + Math.Sqrt(0.085 - 0.055 * psi)) return 1.0;
			return Math.Min(1.0, (lambda_p - 0.055 * (3 + psi)) / (lambda_p * lambda_p));
		}

		/// <summary>
		/// (4.3) outstand compression elements.
		/// </summary>
		static double Rho_Outstand(double lambda_p)
		{
			if (lambda_p <= 0.748) return 1.0;
			return Math.Min(1.0, (lambda_p - 0.188) / (lambda_p * lambda_p));
		}

		/// <summary>
		/// Takes a strip of area aArea and height aHeight centred at z out of the section
		/// {A, z_s, I} (z from the lower edge, I about the centroid).
		/// </summary>
		static void Remove(double[] aSec, double aArea, double aHeight, double z)
		{
			if (aArea <= 0) return;
			double lA = aSec[0] - aArea;
			double lZ = (aSec[0] * aSec[1] - aArea * z) / lA;
			aSec[2] = aSec[2] + aSec[0] * Math.Pow(aSec[1] - lZ, 2) - aArea * aHeight * aHeight / 12 - aArea * Math.Pow(z - lZ, 2);
			aSec[0] = lA;
			aSec[1] = lZ;
		}

		/// <summary>
		/// Table 4.1: the web (total thickness t) between z_1 and z_2 with psi from the current
		/// centroid; b_e1 lies next to the compressed edge, b_e2 next to the neutral axis (psi &lt; 0)
		/// or the other edge.
		/// </summary>
		static void RemoveWebPart(double[] aSec, double t, double f_y, double z_1, double z_2)
		{
			double c = z_2 - z_1;
			double lPsi = (z_1 - aSec[1]) / (z_2 - aSec[1]);
			double lRho = Rho_Internal(Lambda_p(c / t, f_y, K_sigma(lPsi)), lPsi);
			double b_c = lPsi < 0 ? c / (1 - lPsi) : c;
			double b_eff = lRho * b_c;
			double b_e1 = lPsi < 0 ? 0.4 * b_eff : 2 * b_eff / (5 - lPsi);
			double lHole = b_c - b_eff;
			Remove(aSec, lHole * t, lHole, z_2 - b_e1 - lHole / 2);
		}

		static double Result(double[] aSec, double h, CCalcRess aCalcRess)
		{
			double lW = aSec[2] / Math.Max(aSec[1], h - aSec[1]);
			if (aCalcRess != null) aCalcRess.AddResult(new CDoubleRes("W_y_eff_Name", "W_y_eff_DispName", lW, CUnts.GetUnit(EUnit.NoUnit), "4.4", "EN 1993-1-5", ""));
			return lW;
		}
	}
}
