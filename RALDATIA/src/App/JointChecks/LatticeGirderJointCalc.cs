using System;
using System.Collections.Generic;
using System.Drawing;
using RALDATIA.Eurocode.JointCalc;
using static RALDATIA.Eurocode.EN1993_App;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Language;
using RALDATIA.Library.Messages;

namespace App.JointChecks
{
	/// <summary>
	/// Lattice girder joint calculation.
	/// </summary>
	[LanguageClass()]
	partial class LatticeGirderJointCalc : CCalc_LatticeGirderJoint
	{
		#region Fields
		// Members
		CSteelSection     memberSection; // Section m
		Bitmap            memberSectionDrawing; // Drawing Section m
		double            memberArea; // Cross section area
		double            memberInertia; // I1
		CSteelSection     braceSection; // Section i
		Bitmap            braceSectionDrawing; // Drawing Section i
		double            braceArea; // Cross section area
		double            braceInertia; // I2
		double            theta1; // Theta1
		double            theta2; // Theta2
		bool optionA;
		bool optionB;
		public bool UseGapCheck;
		/// <summary>
		/// Diagrams are shown unless turned off, while the gap check stays off until enabled.
		/// </summary>
		public bool ShowDiagrams = true;

		CCheckRes checkN1Rd; /* N1Rd  */
		CCheckRes checkN2Rd; /* N2Rd  */
		CCheckRes checkSinTheta1; /* Sin(Theta1)  */
		CCheckRes checkSinTheta2; /* Sin(Theta2)  */
		CCheckRes checkFactorMN1Ed; /* Æm N1,Ed  */
		CCheckRes checkFactorIN2Ed; /* Æi N2,Ed  */
		CCheckRes checkH1; /* h1  */
		CCheckRes checkH2; /* h2  */
		CCheckRes checkH0T0; /* h0x t0  */
		CCheckRes checkH0T1; /* h0x t1  */
		CCheckRes checkH0T2; /* h0x t2  */
		CCheckRes checkH0T3; /* h0x t3  */
		CCheckRes checkW1; /* W1  */
		CCheckRes checkW2; /* W2  */
		CCheckRes checkFyA0; /* FyJ A0  */
		CCheckRes checkFyA1; /* FyJ A1  */
		CCheckRes checkFyA2; /* FyJ A2  */
		CCheckRes checkFyA3; /* FyJ A3  */
		CCheckRes checkMyA0; /* MyJ A0  */
		CCheckRes checkMyA1; /* MyJ A1  */
		CCheckRes checkMyA2; /* MyJ A2  */
		CCheckRes checkMyA3; /* MyJ A3  */
		CCheckRes checkSigmaPA0; /* Sigma_p A0  */
		CCheckRes checkSigmaPA1; /* Sigma_p A1  */
		CCheckRes checkSigmaPA2; /* Sigma_p A2  */
		CCheckRes checkSigmaPA3; /* Sigma_p A3  */
		CCheckRes checkSigmaSMyA0; /* Sigma_sMy A0  */
		CCheckRes checkSigmaSMyA1; /* Sigma_sMy A1  */
		CCheckRes checkTpA0; /* t_p A0  */
		CCheckRes checkTpA1; /* t_p A1  */
		CCheckRes checkTpA2; /* t_p A2  */
		CCheckRes checkTpA3; /* t_p A3  */
		CCheckRes checkWater1; /* Water1  */
		CCheckRes checkWater2; /* Water2  */
		CCheckRes checkWater3; /* Water3  */
		CCheckRes checkWater4; /* Water4  */
		CCheckRes checkWater5; /* Water5  */
		CCheckRes checkWater6; /* Water6  */
		CCheckRes checkWater7; /* Water7  */
		CCheckRes checkTw1; /* tw1  */
		CCheckRes checkTw2; /* tw2  */
		CCheckRes checkTf1Upper; /* tf1 hi */
		CCheckRes checkTf1; /* tf1  */
		CCheckRes checkTf2; /* tf2  */
		CCheckRes checkTwUpperA0; /* tw hi A0  */
		CCheckRes checkTfUpperA0; /* tf hi A0  */
		CCheckRes checkT0LowerA0; /* t0 lo A0  */
		CCheckRes checkTwUpperA1; /* tw hi A1  */
		CCheckRes checkTfUpperA1; /* tf hi A1  */
		CCheckRes checkT0LowerA1; /* t0 lo A1  */
		CCheckRes checkTwUpperA2; /* tw hi A2  */
		CCheckRes checkTfUpperA2; /* tf hi A2  */
		CCheckRes checkT1LowerA2; /* t1 lo A2  */
		CCheckRes checkTwUpperA3; /* tw hi A3  */
		CCheckRes checkTfUpperA3; /* tf hi A3  */
		CCheckRes checkT1LowerA3; /* t1 lo A3  */
		CCheckRes checkTwB0N1; /* tw b0 N1  */
		CCheckRes checkTwB0N2; /* tw b0 N2  */
		CCheckRes checkTwB1N1; /* tw b1 N1  */
		CCheckRes checkTwB1N2; /* tw b1 N2  */
		CCheckRes checkTwB2N1; /* tw b2 N1  */
		CCheckRes checkTwB2N2; /* tw b2 N2  */
		CCheckRes checkTwB3N1; /* tw b3 N1  */
		CCheckRes checkTwB3N2; /* tw b3 N2  */
		CCheckRes checkTfB0N1; /* tf b0 N1  */
		CCheckRes checkTfB0N2; /* tf b0 N2  */
		CCheckRes checkTfB1N1; /* tf b1 N1  */
		CCheckRes checkTfB1N2; /* tf b1 N2  */
		CCheckRes checkTfB2N1; /* tf b2 N1  */

		// Data variables
		double n1Ed = double.NaN; // N1,Ed 
		/// <summary>
		/// Data values start as NaN so that any result computed from an input that was never set
		/// comes out NaN rather than a plausible-looking zero.
		/// </summary>
		double n2Ed = double.NaN; // N2,Ed 
		double factorM = double.NaN; // Æm 
		double factorI = double.NaN; // Æi 
		double b1 = double.NaN; // b1 
		double b2 = double.NaN; // b2 
		double t1 = double.NaN; // t1 
		double t2 = double.NaN; // t2 
		double b0 = double.NaN; // b0 
		double twI = double.NaN; // tw,i 
		double tfI = double.NaN; // tf,i 
		double gap = double.NaN; // g 
		double eccentricity = double.NaN; // e 
		double length0 = double.NaN; // ell0 
		double theta = double.NaN; // Theta 
		double h0x = double.NaN; // h0x 
		double h0z = double.NaN; // h0z 
		double h1z = double.NaN; // h1z 
		double h2z = double.NaN; // h2z 
		double gammaM5 = double.NaN; // gamma_M5 
		double e1 = double.NaN; // e1 
		/// <summary>
		/// Unlike its neighbours, e2 starts at 1.0 rather than NaN, so it yields a number even if
		/// it is never assigned.
		/// </summary>
		double e2 = 1.0; // e2 
		double factorM2 = double.NaN; // Æm 
		double factorI2 = double.NaN; // Æi 
		double otherResistanceA0 = double.NaN; // QuotherRd AlumAdm A0 
		double otherResistanceA1 = double.NaN; // QuotherRd AlumAdm A1 
		double otherResistanceA2 = double.NaN; // QuotherRd AlumAdm A2 
		double otherResistanceA3 = double.NaN; // QuotherRd AlumAdm A3 
		double otherResistanceB0 = double.NaN; // QuotherRd AlumAdm B0 
		double otherResistanceB1 = double.NaN; // QuotherRd AlumAdm B1 
		double otherResistanceB2 = double.NaN; // QuotherRd AlumAdm B2 
		double otherResistanceB3 = double.NaN; // QuotherRd AlumAdm B3 
		double horizontalResistanceA0 = double.NaN; // QhoriRd AlumAdm A0 
		double horizontalResistanceA1 = double.NaN; // QhoriRd AlumAdm A1 
		double horizontalResistanceA2 = double.NaN; // QhoriRd AlumAdm A2 
		double horizontalResistanceA3 = double.NaN; // QhoriRd AlumAdm A3 
		double horizontalResistanceB0 = double.NaN; // QhoriRd AlumAdm B0 
		double horizontalResistanceB1 = double.NaN; // QhoriRd AlumAdm B1 
		double horizontalResistanceB2 = double.NaN; // QhoriRd AlumAdm B2 

		/// <summary>
		/// Each dictionary holds one value per load case, keyed by an int.
		/// </summary>
		public Dictionary<int, double> N_0_Rd_ByCase = new Dictionary<int, double>();
		public Dictionary<int, double> N_1_Rd_ByCase = new Dictionary<int, double>();
		public Dictionary<int, double> ResultsByCase03 = new Dictionary<int, double>();
		public Dictionary<int, double> N_2_Rd_ByCase = new Dictionary<int, double>();
		public Dictionary<int, double> ResultsByCase05 = new Dictionary<int, double>();
		public Dictionary<int, double> ResultsByCase06 = new Dictionary<int, double>();
		public Dictionary<int, double> ResultsByCase07 = new Dictionary<int, double>();
		public Dictionary<int, double> M_ip_1_Rd_ByCase = new Dictionary<int, double>();
		public Dictionary<int, double> M_ip_2_Rd_ByCase = new Dictionary<int, double>();
		public Dictionary<int, double> M_op_1_Rd_ByCase = new Dictionary<int, double>();
		public Dictionary<int, double> M_op_2_Rd_ByCase = new Dictionary<int, double>();
		public bool IsCalculated;
		#endregion

		#region Constructors

		/// <summary>
		/// Creates new instance of LatticeGirderJointCalc
		/// </summary>
		public LatticeGirderJointCalc(string aName, string aDescription, CMessages aMessages)
			: base(aName, aDescription, aMessages)
		{
			// Both data sections are registered as optional, so the calculation does not require
			// them to be filled.
			Add_DataSection(StringResources.cs(146355), CCalculation.EAction.Optional);
			Add_DataSection(StringResources.cs(58581), CCalculation.EAction.Optional);
			// The results of the report part start as NaN (not computed), the multiplanar factor
			// as 1 (planar joint).
			lambda_ov = Gap = A_v0 = b_eff_1 = b_eff_2 = b_ep_1 = b_ep_2 = double.NaN;
			b_e_ov_1 = b_e_ov_2 = k_n = k_p = k_g = beta_p = gamma = double.NaN;
			p_eff_1 = p_eff_2 = b_w_1 = b_w_2 = double.NaN;
			N_0_Rd = N_1_Rd_CFF = N_1_Rd_CSF = N_1_Rd_BF = N_1_Rd_PS = N_1_Rd_CWY = double.NaN;
			N_2_Rd_CFF = N_2_Rd_CSF = N_2_Rd_BF = N_2_Rd_PS = N_2_Rd_CWY = double.NaN;
			M_ip_1_Rd_PS = M_ip_2_Rd_PS = M_op_1_Rd_CFF = M_op_1_Rd_PS = M_op_2_Rd_CFF = M_op_2_Rd_PS = double.NaN;
			mu = 1.0;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The "as" casts return null both when no section is set and when the section is of
		/// another shape, so at most one of these three is non-null.
		/// </summary>
		CRHS_Section MemberRhs { get { return memberSection as CRHS_Section; } }
		CCHS_Section MemberChs { get { return memberSection as CCHS_Section; } }
		CIH_Section  MemberIH { get { return memberSection as CIH_Section; } }

		/// <summary>
		/// These accessors rely on the matching cast. If the section is not an RHS, CHS or
		/// I-section as named, the cast yields null and the read throws NullReferenceException, so
		/// check the section type before calling them.
		/// </summary>
		double  MemberB { get { return MemberRhs.B; } }
		double  MemberH { get { return MemberRhs.H; } }
		double  MemberD { get { return MemberChs.D; } }
		/// <summary>
		/// Thickness is taken from the RHS section first, then the CHS section. An I-section or a
		/// missing section gives NaN instead of an exception, and that NaN carries into every
		/// result built on it.
		/// </summary>
		double  MemberT { get { if (MemberRhs == null) { if (MemberChs == null) return double.NaN; return MemberChs.T; } return MemberRhs.T; } }
		double  MemberTw { get { return MemberIH.t_w; } }
		double  MemberTf { get { return MemberIH.t_fo; } }
		double  MemberRi { get { return MemberRhs.r_i; } }
		double  MemberRo { get { return MemberRhs.r_o; } }
		double  MemberR { get { return MemberIH.r; } }

		CRHS_Section BraceRhs { get { return braceSection as CRHS_Section; } }
		CCHS_Section BraceChs { get { return braceSection as CCHS_Section; } }
		CIH_Section  BraceIH { get { return braceSection as CIH_Section; } }

		/// <summary>
		/// The same shape precondition applies to the brace accessors below.
		/// </summary>
		double  BraceB { get { return BraceRhs.B; } }
		double  BraceH { get { return BraceRhs.H; } }
		double  BraceD { get { return BraceChs.D; } }
		double  BraceT { get { if (BraceRhs == null) { if (BraceChs == null) return double.NaN; return BraceChs.T; } return BraceRhs.T; } }
		double  BraceTw { get { return BraceIH.t_w; } }
		double  BraceTf { get { return BraceIH.t_fo; } }
		double  BraceRi { get { return BraceRhs.r_i; } }
		double  BraceRo { get { return BraceRhs.r_o; } }
		double  BraceR { get { return BraceIH.r; } }


		#endregion
		#region Methods

		/// <summary>
		/// Load case argument aLc selects which case's N1,Ed and N2,Ed are used.
		/// </summary>
		protected override double SumOf_NiEd_CosTheta_i_For_Sigma_p(int aLc)
		{
			// Sums the brace force components along the chord for one load case. N1 enters negated
			// and N2 positively, so N1 = N2 = 100 at θ1 = θ2 = 45° gives −70.7 + 70.7 = 0.
			// Math.Cos takes radians, so both angles must be held in radians.
			return -N_1_Ed(aLc) * Math.Cos(Theta1) + N_2_Ed(aLc) * Math.Cos(theta2);
		}

		protected override void DoPrepare()
		{
			// Only the base preparation runs here.
			base.DoPrepare();
		}

		#endregion

	}
}
