/*
 * Checks the shear resistance of a beam-to-support connection made of one rectangular plate, which
 * is welded to the supporting member and bolted to the beam web in one or two bolt columns. The
 * partial factors, national annex and member properties come from the base class. Three setters
 * store the plate, bolt and weld input, and each one marks its own data section as supplied.
 * DoDataCheck derives the bolt-group geometry, runs the detailing checks and posts errors.
 * DoCalculate derives that geometry again and evaluates twelve resistance modes per load case,
 * keeping the smallest as the joint resistance. DoOutput prints the intermediate values and checks
 * left in fields by the last data check and calculation, so both must have run first.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Units;
using RALDATIA.Library.Language;
using RALDATIA.Library.Helper;
using RALDATIA.Eurocode.Components;
using FW.DocumentOutputLib;
using LC = RALDATIA.Library.Language.CLng;
using H = RALDATIA.Library.Helper.CMathHelper;
using SH = RALDATIA.Library.Calculation.OutputHelper;
using SR = App.JointChecks.StringResources;
using EN93 = RALDATIA.Eurocode.EN1993_1_1;
using EN93_8 = RALDATIA.Eurocode.EN1993_1_8;
using RALDATIA.Eurocode;

namespace RALDATIA.Eurocode.JointCalc
{
	/// <summary>
	/// Every derived value lives in a field shared by DoDataCheck, DoCalculate and DoOutput, and
	/// each run overwrites it. The mode order used by the id arrays, GetModeResistances and the
	/// output sections must stay the same.
	/// </summary>
	[LanguageClassAttribute]
	public class CCalc_FP: CCalc_FrameJoint
	{
		// Resource ids of the resistance modes, in the order of GetModeResistances()
		private static readonly int[] c_ModeTitleIds = { 109463, 109510, 109608, 109766, 109916, 110040, 110138, 110244, 110299, 110453, 110599, 110743 };
		/// <summary>
		/// Symbols and names follow the same order as the titles. The twelfth entry is the
		/// notched-beam mode, which the result and summary loops drop when the beam has no notches.
		/// </summary>
		private static readonly int[] c_ModeSymbolIds = { 78601, 78647, 78693, 78885, 78931, 78977, 79023, 79069, 79115, 79163, 79213, 79263 };
		private static readonly int[] c_ModeNameIds = { 78588, 78634, 78680, 78872, 78918, 78964, 79010, 79056, 79102, 79148, 79198, 79248 };
		
		/// <summary>
		/// The section's b is read as the plate thickness and its h as the plate height.
		/// </summary>
		private EN1993_App.CRect_Section fPlate;
		private Bitmap fPlateImage;
		private double fPlateLength;
		private double fPlateTopOffset;
		private double fPlate_f_y;
		private double fPlateHeight;
		private double fPlateThickness;
		private double fPlate_f_u;
		/// <summary>
		/// Kept apart from fGap so that each data check and calculation starts again from the
		/// entered gap.
		/// </summary>
		private double fGapInput;
		private EN1993_App.CBoltPattern fBolts;
		/// <summary>
		/// SetBoltData receives e2 before e1, so callers must pass the horizontal edge distance
		/// first.
		/// </summary>
		private double fE1;
		private double fE2;
		private int fN1;
		private int fN2;
		private double fP1;
		private double fP2;
		/// <summary>
		/// Polar moment of the bolt group with unit bolt areas, summed over two columns. It is NaN
		/// when there is no horizontal pitch.
		/// </summary>
		private double fI_p;
		private double fD0;
		private double fD;
		private double fF_ub;
		private double fBoltA;
		private double fBoltA_s;
		/// <summary>
		/// Edge distance from the last bolt row to the far edge of the plate.
		/// </summary>
		private double fE1Bottom;
		private EN1993_App.CWeld fWeld;
		private double fWeldThroat;
		/// <summary>
		/// Joint resistance per load case, keyed by the load-case number passed to DoCalculate.
		/// </summary>
		private Dictionary<int, double> fV_Rd;
		/// <summary>
		/// One-based position of the governing mode in GetModeResistances. It is 0 if the minimum
		/// is not found in the array.
		/// </summary>
		private int fGoverningMode;
		/// <summary>
		/// Lever arm from the plate end opposite e2 to the centre of the bolt group.
		/// </summary>
		private double fZ;
		/// <summary>
		/// Rotations about the bolt-group centre until the bottom or top corner of the beam reaches
		/// the line at distance fZ. They are positive infinity when that line is out of reach.
		/// </summary>
		private double fRotationBottom;
		private double fRotationTop;
		private double fGap;
		private double fDistBottom;
		private double fDistTop;
		private double fBeta_w;
		private CCheckRes fCheckPlateHeight;
		private CCheckRes fCheckWeld;
		private double fRequiredWeld;
		private CCheckRes fCheckSupportSlenderness;
		private CCheckRes fCheckPunching;
		private CCheckRes fCheckVerticalEdges;
		private CCheckRes fCheckHorizontalEdges;
		private CCheckRes fCheckMinP1;
		private CCheckRes fCheckMinP2;
		private CCheckRes fCheckMaxP1;
		private CCheckRes fCheckMaxP2;
		private CCheckRes fCheckGoverningMode;
		private CCheckRes fCheckDuctility;
		private CCheckRes fCheckBoltShear;
		private double fV_Rd_BoltShear;
		private double fF_v_Rd;
		private CCalcRess fF_v_Rd_Res;
		/// <summary>
		/// Load-share factors of the bolt group. Plate bearing, beam-web bearing and the ductility
		/// check all use them.
		/// </summary>
		private double fAlpha;
		private double fBeta;
		private double fV_Rd_PlateBearing;
		private double fF_b_ver_Rd;
		private double fF_b_hor_Rd;
		private CCalcRess fF_b_ver_Rd_Res;
		private CCalcRess fF_b_hor_Rd_Res;
		private double fV_Rd_PlateGross;
		private double fA_net_Plate;
		private double fV_Rd_PlateNet;
		private double fV_Rd_Block1;
		private double fV_Rd_Block2;
		private double fV_Rd_PlateBlock;
		private double fA_nt1;
		private double fA_nv1;
		private double fA_nt2;
		private double fA_nv2;
		private double fV_Rd_PlateBending;
		private double fW_el;
		private double fV_Rd_PlateBuckling;
		/// <summary>
		/// Lever arm used for buckling. With two columns it is measured to the column nearer the
		/// weld rather than to the group centre.
		/// </summary>
		private double fZ_p;
		private double fLambda_LT;
		private double fF_pLT;
		private double fV_Rd_WebBearing;
		private double fF_b_ver_Rd_Web;
		private double fF_b_hor_Rd_Web;
		private CCalcRess fF_b_ver_Rd_Web_Res;
		private CCalcRess fF_b_hor_Rd_Web_Res;
		private double fV_Rd_WebGross;
		private double fA_v_Web;
		private double fV_Rd_WebNet;
		private double fA_v_net_Web;
		private double fV_Rd_WebBlock;
		/// <summary>
		/// Distances from the first bolt row to the top of the beam (less any notch depth), and
		/// from the last bolt column to the beam end.
		/// </summary>
		private double fE1Web;
		private double fE2Web;
		private double fA_nt_Web;
		private double fA_nv_Web;
		/// <summary>
		/// Built again on each calculation with a notched beam; DoOutput prints it only when
		/// notches exist.
		/// </summary>
		private NotchedBeamSectionInBendingAndShear_Cpnt fNotchedBeam;
		private double fV_Rd_Notched;
		
		/// <summary>
		/// Registers three data sections, each with the ReCalculate action. Their ids are the same
		/// ones the three setters pass to Set_DataSection, so each setter marks its own section as
		/// supplied.
		/// </summary>
		internal CCalc_FP(string aName, string aTitle, CMessages aMessages) : base(aName, aTitle, aMessages)
		{
			fV_Rd = new Dictionary<int, double>();
			Add_DataSection(SR.cs(117219), CCalculation.EAction.ReCalculate);
			Add_DataSection(SR.cs(103511), CCalculation.EAction.ReCalculate);
			Add_DataSection(SR.cs(117236), CCalculation.EAction.ReCalculate);
		}
		
		[LanguageInitMethodAttribute]
		private static void LangInit(CLanguage aLang)
		{
			aLang.AddTransStr(SR.cs(108803), SR.cs(108840));
			aLang.AddTransStr(SR.cs(108863), SR.cs(10050));
			aLang.AddTransStr(SR.cs(108914), SR.cs(108977));
			aLang.AddTransStr(SR.cs(78531), SR.cs(109030));
			aLang.AddTransStr(SR.cs(109075), SR.cs(108977));
			aLang.AddTransStr(SR.cs(109160), SR.cs(108977));
			aLang.AddTransStr(SR.cs(109249), SR.cs(109324));
			aLang.AddTransStr(SR.cs(109405), SR.cs(109444));
			aLang.AddTransStr(SR.cs(109463), SR.cs(94714));
			aLang.AddTransStr(SR.cs(109510), SR.cs(109567));
			aLang.AddTransStr(SR.cs(109608), SR.cs(109687));
			aLang.AddTransStr(SR.cs(109766), SR.cs(109841));
			aLang.AddTransStr(SR.cs(109916), SR.cs(109983));
			aLang.AddTransStr(SR.cs(110040), SR.cs(110097));
			aLang.AddTransStr(SR.cs(110138), SR.cs(110193));
			aLang.AddTransStr(SR.cs(110244), SR.cs(67323));
			aLang.AddTransStr(SR.cs(110299), SR.cs(110376));
			aLang.AddTransStr(SR.cs(110453), SR.cs(110526));
			aLang.AddTransStr(SR.cs(110599), SR.cs(110672));
			aLang.AddTransStr(SR.cs(110743), SR.cs(68590));
			aLang.AddTransStr(SR.cs(110822), SR.cs(69572));
			aLang.AddTransStr(SR.cs(110847), SR.cs(73234));
			aLang.AddTransStr(SR.cs(110890), SR.cs(73296));
			aLang.AddTransStr(SR.cs(110822), SR.cs(69572));
			aLang.AddTransStr(SR.cs(110929), SR.cs(28664));
			aLang.AddTransStr(SR.cs(110954), SR.cs(69682));
			aLang.AddTransStr(SR.cs(111019), SR.cs(69902));
			aLang.AddTransStr(SR.cs(111056), SR.cs(69966));
			aLang.AddTransStr(SR.cs(111095), SR.cs(70036));
			aLang.AddTransStr(SR.cs(111144), SR.cs(70132));
			aLang.AddTransStr(SR.cs(111207), SR.cs(69902));
			aLang.AddTransStr(SR.cs(111240), SR.cs(69902));
			aLang.AddTransStr(SR.cs(111271), SR.cs(69902));
			aLang.AddTransStr(SR.cs(111308), SR.cs(69902));
			aLang.AddTransStr(SR.cs(111335), SR.cs(70368));
			aLang.AddTransStr(SR.cs(111382), SR.cs(70426));
			aLang.AddTransStr(SR.cs(111411), SR.cs(111476));
			aLang.AddTransStr(SR.cs(111525), SR.cs(70486));
			aLang.AddTransStr(SR.cs(111562), SR.cs(111633));
			aLang.AddTransStr(SR.cs(111688), SR.cs(111745));
			aLang.AddTransStr(SR.cs(111784), SR.cs(111835));
			aLang.AddTransStr(SR.cs(111868), SR.cs(23216));
			aLang.AddTransStr(SR.cs(111915), SR.cs(73346));
			aLang.AddTransStr(SR.cs(111946), SR.cs(73438));
			aLang.AddTransStr(SR.cs(111977), SR.cs(112004));
			aLang.AddTransStr(SR.cs(112079), SR.cs(112106));
			aLang.AddTransStr(SR.cs(112177), SR.cs(29988));
			aLang.AddTransStr(SR.cs(112208), SR.cs(70655));
			aLang.AddTransStr(SR.cs(112237), SR.cs(32073));
			aLang.AddTransStr(SR.cs(112278), SR.cs(70869));
			aLang.AddTransStr(SR.cs(112311), SR.cs(71031));
			aLang.AddTransStr(SR.cs(112374), SR.cs(71419));
			aLang.AddTransStr(SR.cs(112443), SR.cs(71535));
			aLang.AddTransStr(SR.cs(112498), SR.cs(74585));
			aLang.AddTransStr(SR.cs(112529), SR.cs(74663));
			aLang.AddTransStr(SR.cs(112568), SR.cs(112597));
			aLang.AddTransStr(SR.cs(112670), SR.cs(112699));
			aLang.AddTransStr(SR.cs(112768), SR.cs(74767));
			aLang.AddTransStr(SR.cs(112825), SR.cs(75028));
			aLang.AddTransStr(SR.cs(112872), SR.cs(24388));
			aLang.AddTransStr(SR.cs(112911), SR.cs(112966));
			aLang.AddTransStr(SR.cs(113003), SR.cs(53131));
			aLang.AddTransStr(SR.cs(113052), SR.cs(22416));
			aLang.AddTransStr(SR.cs(113097), SR.cs(75493));
			aLang.AddTransStr(SR.cs(113150), SR.cs(113215));
			aLang.AddTransStr(SR.cs(113304), SR.cs(113373));
			aLang.AddTransStr(SR.cs(113426), SR.cs(113495));
			aLang.AddTransStr(SR.cs(113548), SR.cs(113617));
			aLang.AddTransStr(SR.cs(81917), SR.cs(113666));
			aLang.AddTransStr(SR.cs(113777), SR.cs(113838));
			aLang.AddTransStr(SR.cs(113881), SR.cs(113948));
			aLang.AddTransStr(SR.cs(113997), SR.cs(114026));
			aLang.AddTransStr(SR.cs(114051), SR.cs(114080));
			aLang.AddTransStr(SR.cs(114123), SR.cs(114152));
			aLang.AddTransStr(SR.cs(114183), SR.cs(76218));
			aLang.AddTransStr(SR.cs(114226), SR.cs(76314));
			aLang.AddTransStr(SR.cs(114269), SR.cs(114304));
			aLang.AddTransStr(SR.cs(114413), SR.cs(114448));
			aLang.AddTransStr(SR.cs(114586), SR.cs(114621));
			aLang.AddTransStr(SR.cs(114686), SR.cs(114721));
			aLang.AddTransStr(SR.cs(114891), SR.cs(114926));
			aLang.AddTransStr(SR.cs(115062), SR.cs(115097));
			aLang.AddTransStr(SR.cs(115231), SR.cs(115266));
			aLang.AddTransStr(SR.cs(115396), SR.cs(115431));
			aLang.AddTransStr(SR.cs(115558), SR.cs(115595));
			aLang.AddTransStr(SR.cs(115741), SR.cs(115778));
			aLang.AddTransStr(SR.cs(115922), SR.cs(115959));
			aLang.AddTransStr(SR.cs(116111), SR.cs(116148));
			aLang.AddTransStr(SR.cs(116298), SR.cs(77279));
			aLang.AddTransStr(SR.cs(116335), SR.cs(77548));
			aLang.AddTransStr(SR.cs(116372), SR.cs(116409));
			aLang.AddTransStr(SR.cs(80006), SR.cs(116551));
		}
		
		private int NumberOfBolts
		{
			// Total bolt count. Every bolt-group formula divides by it, so a zero row or column
			// count gives infinite or NaN resistances.
			get { return fN1 * fN2; }
		}
		
		/// <summary>
		/// Must run before DoDataCheck, together with SetBoltData and SetWeldData, because the
		/// check dereferences the plate, bolt and weld objects stored here.
		/// </summary>
		internal void SetSectionData(EN1993_App.CRect_Section aPlate, double aPlateLength, double aPlateTopOffset, double aGap, Bitmap aPlateImage)
		{
			fPlate = aPlate;
			fPlateImage = aPlateImage;
			fPlateLength = aPlateLength;
			fPlateTopOffset = aPlateTopOffset;
			fPlateThickness = fPlate.b;
			fPlateHeight = fPlate.h;
			fPlate_f_y = fPlate.f_y;
			fPlate_f_u = fPlate.f_u;
			// Elastic section modulus of the plate about its strong axis, t·h²/6. For example, t =
			// 0.01 and h = 0.23 give 0.01·0.0529/6 ≈ 8.82e-5.
			fW_el = fPlateThickness * fPlateHeight * fPlateHeight / 6d;
			fGapInput = aGap;
			Set_DataSection(SR.cs(117219));
		}
		
		internal void SetBoltData(EN1993_App.CBoltPattern aBolts, double aE2, double aE1)
		{
			fBolts = aBolts;
			fE1 = aE1;
			fE2 = aE2;
			fD = fBolts.d;
			fD0 = fBolts.d_0;
			// The bolt ultimate strength is looked up from the bolt class alone. It is used only
			// for output.
			fF_ub = EN93_8.GetBoltUltimateStrength(fBolts.BoltClass, null);
			fN1 = fBolts.n1;
			fN2 = fBolts.n2;
			// Only the first pitch in each direction enters the formulas; horizontal pitch sums
			// come from Get_Sum_p_x. NaN marks a direction with no pitch, and later code uses that
			// NaN to skip pitch checks, terms and output lines.
			fP1 = fBolts.p1.Length != 0 ? fBolts.p1[0] : double.NaN;
			fP2 = fBolts.p2.Length != 0 ? fBolts.p2[0] : double.NaN;
			// Gives n1/2·p2² for the horizontal offsets ±p2/2, plus n1(n1²−1)/6·p1² for the row
			// offsets of both columns. For n1 = 3, p1 = 0.07 and p2 = 0.06: 0.0054 + 4·0.0049 =
			// 0.025.
			fI_p = fN1 / 2d * fP2 * fP2 + (double.IsNaN(fP1) ? 0d : 1d / 6d * fN1 * (fN1 * fN1 - 1) * fP1 * fP1);
			fBoltA = fBolts.A;
			fBoltA_s = fBolts.A_s;
			Set_DataSection(SR.cs(103511));
		}
		
		internal void SetWeldData(EN1993_App.CWeld aWeld)
		{
			fWeld = aWeld;
			fWeldThroat = fWeld.a_w;
			Set_DataSection(SR.cs(117236));
		}
		
		internal void SetFlag(bool aFlag)
		{
		}
		
		protected override void DoPrepare() { base.DoPrepare(); }
		
		
		/// <summary>
		/// Computes the geometry and adds error messages for failed detailing checks. It does not
		/// stop at the first failure, so the user sees every failed rule. The check objects created
		/// here are later printed by DoOutput.
		/// </summary>
		protected override void DoDataCheck()
		{
			base.DoDataCheck();
			// Distance from the bottom of the plate to the bottom of the beam. For example, a 0.4
			// beam, a 0.05 top offset and a 0.23 plate leave 0.12.
			fDistBottom = Beam_Section.GetHeight(0d) - fPlateTopOffset - fPlate.h;
			fDistTop = fPlateTopOffset;
			// For example, plate length 0.2, e2 0.04 and horizontal pitches summing to 0.06 give
			// 0.2 − 0.04 − 0.03 = 0.13.
			fZ = fPlateLength - fE2 - fBolts.Get_Sum_p_x() / 2d;
			fGap = fGapInput;
			// For example, h = 0.23, e1 = 0.045, n1 = 3 and p1 = 0.07 give 0.23 − 0.045 − 0.14 =
			// 0.045. With no vertical pitch, only e1 is subtracted.
			fE1Bottom = fPlateHeight - fE1 - (fN1 - 1) * (double.IsNaN(fP1) ? 0d : fP1);
			fE1Web = fPlateTopOffset + fE1;
			// Subtracts the whole bolt-column width and the gap from the plate length, leaving the
			// distance from the last column to the beam end.
			fE2Web = fPlateLength - fE2 - fBolts.Get_Sum_p_x() - fGap;
			
			// The plate may be no higher than d_b; on failure, an error message is posted.
			fCheckPlateHeight = new CCheckRes(SR.cs(47637), "", SR.cs(117245), fPlateHeight <= d_b, LC.TranslateString(LC.EDest.ELang, SR.cs(114183)), "", SR.cs(39162));
			if (!fCheckPlateHeight.Passed)
				fMessages.AddMsg(new CMsg(EMsgType.EErrors, EDataMsgOrigin.DMOrgData, null, LC.TranslateString(LC.EDest.ELang, SR.cs(114269)), new object[] { SR.cs(80822), SR.cs(79841) }));
			
			// rotation capacity of the plate towards the bottom and the top of the beam
			double lDX = fZ - fGap;
			double lDYBottom = fPlateHeight / 2d + fDistBottom;
			double lDiagBottom = Math.Sqrt(lDX * lDX + lDYBottom * lDYBottom);
			// The corner lies at horizontal lDX and vertical lDY from the group centre, at angle
			// atan(lDX/lDY) from the vertical. Rotating by θ puts it at horizontal distance
			// lDiag·sin(atan + θ), and setting that equal to fZ gives the asin − atan form. If fZ
			// exceeds lDiag, the corner never reaches that line, so the rotation is unlimited.
			if (fZ > lDiagBottom)
				fRotationBottom = double.PositiveInfinity;
			else
				fRotationBottom = Math.Asin(fZ / lDiagBottom) - Math.Atan(lDX / lDYBottom);
			
			double lDYTop = fPlateHeight / 2d + fDistTop;
			double lDiagTop = Math.Sqrt(lDX * lDX + lDYTop * lDYTop);
			if (fZ > lDiagTop)
				fRotationTop = double.PositiveInfinity;
			else
				fRotationTop = Math.Asin(fZ / lDiagTop) - Math.Atan(lDX / lDYTop);
			
			// weld size
			double lF_y = Math.Min(fPlate_f_y, f_y_f_c);
			double lF_u = Math.Min(fPlate_f_u, f_u_f_c);
			// beta_w is taken for the steel grade of whichever part supplied lF_u. On equal
			// strengths, that is the plate.
			fBeta_w = EN93_8.beta_w(lF_u == fPlate_f_u ? fPlate.Steelgrade : SuppMember_Section.Steelgrade, fNA);
			// For example, beta_w 0.8, f_y 235e6, f_u 360e6, γM2 1.25, γM0 1.0 and t 0.01 give
			// 0.5657·0.6528·1.25·0.01 ≈ 0.0046.
			fRequiredWeld = fBeta_w / Math.Sqrt(2d) * lF_y / lF_u * gamma_M2 / gamma_M0 * fPlateThickness;
			if (fNA == EN93.NationalAnnexes.ENationalAnnex.DE)
			{
				// Converts metres to millimetres, takes √t − 0.5 and converts back. The thicker of
				// the plate and the connected flange or web governs. For example, t = 0.01 gives
				// √10 − 0.5 ≈ 2.66 mm.
				double lMinWeld = (Math.Sqrt(Math.Max(fPlateThickness, ConnFace == EConnFace.Flange ? t_f_c : t_w_c) * 1000d) - 0.5) / 1000d;
				if (fRequiredWeld < lMinWeld)
				{
					fMessages.AddMsg(new CMsg(EMsgType.ENotes, EDataMsgOrigin.DMOrgData, null, LC.TranslateString(LC.EDest.ELang, SR.cs(117308)), new object[] { CUnts.GetFormattedValuePlusUnit(EUnit.Length, fRequiredWeld), CUnts.GetFormattedValuePlusUnit(EUnit.Length, lMinWeld), LC.TranslateString(LC.EDest.EGui, SR.cs(117353) + fNA) }));
					fRequiredWeld = lMinWeld;
				}
			}
			// The throat must be strictly larger than the required value; equality fails.
			fCheckWeld = new CCheckRes(SR.cs(77896), "", SR.cs(117394), fWeldThroat > fRequiredWeld, LC.TranslateString(LC.EDest.ELang, SR.cs(114226)), "", SR.cs(39162));
			if (!fCheckWeld.Passed)
				fMessages.AddMsg(new CMsg(EMsgType.EErrors, EDataMsgOrigin.DMOrgData, null, LC.TranslateString(LC.EDest.ELang, SR.cs(114413)), new object[] { CUnts.GetFormattedValuePlusUnit(EUnit.Length, fRequiredWeld) }));
			
			// hollow section supporting member
			if (SuppMember_Section_CHS != null)
				fCheckSupportSlenderness = new CCheckRes(SR.cs(117437), "", SR.cs(117446), d_c / t_f_c <= 90d * (2.35e+08 / f_y_f_c), SR.cs(117543), "", SR.cs(117586));
			if (SuppMember_Section_RHS != null)
				fCheckSupportSlenderness = new CCheckRes(SR.cs(117437), "", SR.cs(117613), (b_c - 3d * t_f_c) / t_f_c <= 42d * Math.Sqrt(2.35e+08 / f_y_f_c), SR.cs(117543), "", SR.cs(117586));
			// The plate thickness must stay strictly below
			// 1.2·γM0/γM2·f_u,support/f_y,plate·t_support. The same bound is formatted into the
			// failure message.
			if (SuppMember_Section_CHS != null || SuppMember_Section_RHS != null)
				fCheckPunching = new CCheckRes(SR.cs(117749), "", SR.cs(117758), fPlateThickness < 1.2 * gamma_M0 / gamma_M2 * f_u_f_c / fPlate_f_y * t_f_c, SR.cs(117885), "", SR.cs(39162));
			if (fCheckSupportSlenderness != null && !fCheckSupportSlenderness.Passed)
				fMessages.AddMsg(new CMsg(EMsgType.EErrors, EDataMsgOrigin.DMOrgData, null, LC.TranslateString(LC.EDest.ELang, SR.cs(114586)), new object[0]));
			if (fCheckPunching != null && !fCheckPunching.Passed)
				fMessages.AddMsg(new CMsg(EMsgType.EErrors, EDataMsgOrigin.DMOrgData, null, LC.TranslateString(LC.EDest.ELang, SR.cs(114686)), new object[] { CUnts.GetFormattedValuePlusUnit(EUnit.Length, 1.2 * gamma_M0 / gamma_M2 * f_u_f_c / fPlate_f_y * t_f_c) }));
			
			// bolt spacing and edge distances
			fCheckVerticalEdges = new CCheckRes(SR.cs(117936), "", SR.cs(117945), fE1 >= 1.2 * fD0 && fE1Bottom >= 1.2 * fD0, SR.cs(118016), "", SR.cs(39162));
			fCheckHorizontalEdges = new CCheckRes(SR.cs(118057), "", SR.cs(118066), fE2 >= 1.2 * fD0 && fE2Web >= 1.2 * fD0, SR.cs(118016), "", SR.cs(39162));
			if (!double.IsNaN(fP1))
			{
				fCheckMinP1 = new CCheckRes(SR.cs(118137), "", SR.cs(118146), fP1 >= 2.2 * fD0, SR.cs(118016), "", SR.cs(39162));
				// A pitch is capped at 14 times the plate thickness and at 0.2. The limit text
				// shows 0.2 formatted as a length.
				fCheckMaxP1 = new CCheckRes(SR.cs(118217), "", SR.cs(118228) + CUnts.GetFormattedValuePlusUnit(EUnit.Length, 0.2) + SR.cs(86985), fP1 <= Math.Min(14d * fPlateThickness, 0.2), SR.cs(118016), "", SR.cs(39162));
			}
			if (!double.IsNaN(fP2))
			{
				fCheckMinP2 = new CCheckRes(SR.cs(118309), "", SR.cs(118318), fP2 >= 2.4 * fD0, SR.cs(118016), "", SR.cs(39162));
				fCheckMaxP2 = new CCheckRes(SR.cs(118389), "", SR.cs(118400) + CUnts.GetFormattedValuePlusUnit(EUnit.Length, 0.2) + SR.cs(86985), fP2 <= Math.Min(14d * fPlateThickness, 0.2), SR.cs(118016), "", SR.cs(39162));
			}
			// Each failed check posts its own error, and pitch checks that were not created are
			// skipped.
			if (!fCheckVerticalEdges.Passed)
				fMessages.AddMsg(new CMsg(EMsgType.EErrors, EDataMsgOrigin.DMOrgData, null, LC.TranslateString(LC.EDest.ELang, SR.cs(114891)), new object[0]));
			if (!fCheckHorizontalEdges.Passed)
				fMessages.AddMsg(new CMsg(EMsgType.EErrors, EDataMsgOrigin.DMOrgData, null, LC.TranslateString(LC.EDest.ELang, SR.cs(115062)), new object[0]));
			if (fCheckMinP1 != null && !fCheckMinP1.Passed)
				fMessages.AddMsg(new CMsg(EMsgType.EErrors, EDataMsgOrigin.DMOrgData, null, LC.TranslateString(LC.EDest.ELang, SR.cs(115231)), new object[0]));
			if (fCheckMinP2 != null && !fCheckMinP2.Passed)
				fMessages.AddMsg(new CMsg(EMsgType.EErrors, EDataMsgOrigin.DMOrgData, null, LC.TranslateString(LC.EDest.ELang, SR.cs(115396)), new object[0]));
			if (fCheckMaxP1 != null && !fCheckMaxP1.Passed)
				fMessages.AddMsg(new CMsg(EMsgType.EErrors, EDataMsgOrigin.DMOrgData, null, LC.TranslateString(LC.EDest.ELang, SR.cs(115922)), new object[0]));
			if (fCheckMaxP2 != null && !fCheckMaxP2.Passed)
				fMessages.AddMsg(new CMsg(EMsgType.EErrors, EDataMsgOrigin.DMOrgData, null, LC.TranslateString(LC.EDest.ELang, SR.cs(116111)), new object[0]));
		}
		
		
		/// <summary>
		/// The order of these twelve values defines the mode numbering used by fGoverningMode, the
		/// id arrays and the output tables.
		/// </summary>
		private double[] GetModeResistances()
		{
			return new double[] { fV_Rd_BoltShear, fV_Rd_PlateBearing, fV_Rd_PlateGross, fV_Rd_PlateNet, fV_Rd_PlateBlock, fV_Rd_PlateBending, fV_Rd_PlateBuckling, fV_Rd_WebBearing, fV_Rd_WebGross, fV_Rd_WebNet, fV_Rd_WebBlock, fV_Rd_Notched };
		}
		
		
		/// <summary>
		/// Computes all twelve resistances from fields and member properties. None of them uses
		/// aLc, so every load case gets the same values, and only the comparison with V_b_Ed(aLc)
		/// differs.
		/// </summary>
		protected override void DoCalculate(int aLc)
		{
			// Repeats the geometry derivation from DoDataCheck, so a calculation is correct even
			// if the inputs changed after the check.
			fGap = fGapInput;
			fE1Bottom = fPlateHeight - fE1 - (fN1 - 1) * (double.IsNaN(fP1) ? 0d : fP1);
			fE1Web = fPlateTopOffset + fE1;
			fE2Web = fPlateLength - fE2 - fBolts.Get_Sum_p_x() - fGap;
			// A notch lowers the top edge of the web, which shortens the first-row edge distance
			// by the notch depth. Only the calculation applies this reduction.
			if (Beam_Notches != null)
				fE1Web -= Beam_Notches.dH1;
			fDistBottom = Beam_Section.GetHeight(0d) - fPlateTopOffset - fPlate.h;
			fZ = fPlateLength - fE2 - fBolts.Get_Sum_p_x() / 2d;
			
			// 1: bolts in shear
			fF_v_Rd_Res = new CCalcRess(fLog, fMessages);
			fF_v_Rd = EN93_8.F_v_Rd(fBolts.BoltClass, fBoltA, fBoltA_s, fBolts.IsShearPlaneInThread, fF_v_Rd_Res);
			// One column: the group resistance is n·F_v/√(1 + (6z/((n+1)p1))²). For n = 3, z =
			// 0.13 and p1 = 0.07: the ratio is 2.786, the root is 2.96, and the result is about
			// 1.01·F_v.
			if (fN2 == 1)
			{
				if (fN1 == 1)
					fV_Rd_BoltShear = fF_v_Rd;
				else
					fV_Rd_BoltShear = NumberOfBolts * fF_v_Rd / Math.Sqrt(1d + Math.Pow(6d * fZ / (NumberOfBolts + 1) / fP1, 2d));
			}
			else if (fN2 == 2)
			{
				// Two columns: the most loaded corner bolt takes 1/n of the shear plus a moment
				// share z·p2/(2I_p) vertically and z·p1(n1−1)/(2I_p) horizontally. The vector sum
				// of these shares divides F_v.
				fV_Rd_BoltShear = fF_v_Rd / Math.Sqrt(Math.Pow(fZ * fP2 / 2d / fI_p + 1d / (fN1 * fN2), 2d) + (double.IsNaN(fP1) ? 0d : Math.Pow(fZ * fP1 / 2d / fI_p * (fN1 - 1), 2d)));
			}
			else
			{
				// Layouts with more than two columns are not evaluated, and the NaN then takes
				// part in the minimum search.
				fV_Rd_BoltShear = double.NaN;
			}
			
			// 2: plate in bearing
			fF_b_ver_Rd_Res = new CCalcRess(fLog, fMessages);
			// The vertical bearing resistance uses the bottom edge distance and p1 as the end and
			// pitch terms. The horizontal one swaps the two directions, using e2 and p2 in those
			// places.
			fF_b_ver_Rd = EN93_8.F_b_Rd(fPlateThickness, fPlate_f_u, fBolts.BoltClass, fBolts.d, fBolts.d_0, fE1Bottom, fP1, fE2, fP2, gamma_M2, fF_b_ver_Rd_Res);
			fF_b_hor_Rd_Res = new CCalcRess(fLog, fMessages);
			fF_b_hor_Rd = EN93_8.F_b_Rd(fPlateThickness, fPlate_f_u, fBolts.BoltClass, fBolts.d, fBolts.d_0, fE2, fP2, fE1Bottom, fP1, gamma_M2, fF_b_hor_Rd_Res);
			// The default makes 1/n + α zero for layouts other than one or two columns. The
			// bearing formula then divides by zero and yields positive infinity.
			fAlpha = -1d / NumberOfBolts;
			fBeta = 0d;
			if (fN2 == 1)
			{
				fAlpha = 0d;
				// For one column, the moment share acts only horizontally. For n = 3, z = 0.13 and
				// p1 = 0.07, β = 0.78/0.84 ≈ 0.93.
				fBeta = fN1 == 1 ? 0d : 6d * fZ / (fP1 * NumberOfBolts * (NumberOfBolts + 1));
			}
			else if (fN2 == 2)
			{
				fAlpha = fZ / fI_p * fP2 / 2d;
				fBeta = fZ / fI_p * (fN1 - 1) / 2d * (double.IsNaN(fP1) ? 0d : fP1);
			}
			// Interaction of the vertical share (1/n + α) against vertical bearing and the
			// horizontal share β against horizontal bearing, inverted to give a group shear
			// resistance.
			fV_Rd_PlateBearing = 1d / Math.Sqrt(Math.Pow((1d / NumberOfBolts + fAlpha) / fF_b_ver_Rd, 2d) + Math.Pow(fBeta / fF_b_hor_Rd, 2d));
			
			// 3, 4: plate in shear, gross and net section
			fV_Rd_PlateGross = fPlateHeight * fPlateThickness / 1.27 * fPlate_f_y / Math.Sqrt(3d) / gamma_M0;
			// Removes one hole per bolt row from the plate height.
			fA_net_Plate = (fPlateHeight - fN1 * fD0) * fPlateThickness;
			fV_Rd_PlateNet = fA_net_Plate * fPlate_f_u / Math.Sqrt(3d) / gamma_M2;
			
			// 5: plate block tearing
			if (fN2 == 1)
				fA_nt1 = (fE2 - fD0 / 2d) * fPlateThickness;
			else if (fN2 == 2)
				fA_nt1 = (fP2 + fE2 - 3d * fD0 / 2d) * fPlateThickness;
			// The shear area runs down from the top bolt to the bottom edge, less 2.5 holes for n1
			// = 3.
			fA_nv1 = (fPlateHeight - fE1 - (fN1 - 0.5) * fD0) * fPlateThickness;
			fV_Rd_Block1 = EN93_8.Get_V_eff_Rd_ShearBlock(fPlate_f_u, fPlate_f_y, fA_nt1, fA_nv1, false, gamma_M0, gamma_M2);
			// The second block, cut between the two columns with two shear planes, exists only for
			// two columns. Otherwise infinity leaves block 1 as the governing value.
			fV_Rd_Block2 = double.PositiveInfinity;
			if (fN2 == 2)
			{
				fA_nt2 = (fP2 - fD0) * fPlateThickness;
				fA_nv2 = 2d * (fPlateHeight - fE1 - (fN1 - 0.5) * fD0) * fPlateThickness;
				fV_Rd_Block2 = EN93_8.Get_V_eff_Rd_ShearBlock(fPlate_f_u, fPlate_f_y, fA_nt2, fA_nv2, true, gamma_M0, gamma_M2);
			}
			fV_Rd_PlateBlock = Math.Min(fV_Rd_Block1, fV_Rd_Block2);
			
			// 6: plate in bending
			if (fPlateHeight >= 2.73 * fZ)
				fV_Rd_PlateBending = double.PositiveInfinity;
			else
				fV_Rd_PlateBending = fW_el / fZ * fPlate_f_y / gamma_M0;
			
			// 7: plate buckling
			fZ_p = fN2 == 2 ? fZ - fP2 / 2d : fZ;
			// λ_LT = 2.8·√(z_p·h/(1.5·t²)). It feeds the stress reduction from Get_f_pLT.
			fLambda_LT = 2.8 * Math.Sqrt(fZ_p * fPlateHeight / 1.5 / fPlateThickness / fPlateThickness);
			fF_pLT = EN1993_App.Get_f_pLT(fPlate_f_y, fLambda_LT);
			// Plates no longer than t/0.15 from the weld are not reduced for buckling and reuse
			// the bending resistance. Note that this step runs after the bending step.
			if (fZ_p > fPlateThickness / 0.15)
				fV_Rd_PlateBuckling = Math.Min(fW_el / fZ * fF_pLT / 0.6 / gamma_M1, fW_el / fZ_p * fPlate_f_y / gamma_M0);
			else
				fV_Rd_PlateBuckling = fV_Rd_PlateBending;
			
			// 8: beam web in bearing
			fF_b_ver_Rd_Web_Res = new CCalcRess(fLog, fMessages);
			// Without a notch, NaN is passed as the vertical end distance of the web; with a
			// notch, the reduced top distance is passed. The same α and β as for plate bearing
			// apply.
			fF_b_ver_Rd_Web = EN93_8.F_b_Rd(t_w_b, f_u_w_b, fBolts.BoltClass, fD, fD0, Beam_Notches != null ? fE1Web : double.NaN, fP1, fE2Web, fP2, gamma_M2, fF_b_ver_Rd_Web_Res);
			fF_b_hor_Rd_Web_Res = new CCalcRess(fLog, fMessages);
			fF_b_hor_Rd_Web = EN93_8.F_b_Rd(t_w_b, f_u_w_b, fBolts.BoltClass, fD, fD0, fE2Web, fP2, Beam_Notches != null ? fE1Web : double.NaN, fP1, gamma_M2, fF_b_hor_Rd_Web_Res);
			fV_Rd_WebBearing = 1d / Math.Sqrt(Math.Pow((1d / NumberOfBolts + fAlpha) / fF_b_ver_Rd_Web, 2d) + Math.Pow(fBeta / fF_b_hor_Rd_Web, 2d));
			
			// 9, 10: beam web in shear, gross and net section
			fA_v_Web = Beam_Section.A_v;
			if (Beam_Notches != null)
				fA_v_Web = Beam_Section_IH.Get_A_v_Notched(Beam_Notches);
			fV_Rd_WebGross = fA_v_Web * f_y_w_b / Math.Sqrt(3d) / gamma_M0;
			// Subtracts one hole per bolt row through the web thickness.
			fA_v_net_Web = fA_v_Web - fN1 * fD0 * t_w_b;
			fV_Rd_WebNet = fA_v_net_Web * f_u_w_b / Math.Sqrt(3d) / gamma_M2;
			
			// 11: beam web block tearing
			if (fN2 == 1)
				fA_nt_Web = t_w_b * (fE2Web - fD0 / 2d);
			else if (fN2 == 2)
				fA_nt_Web = t_w_b * (fP2 + fE2Web - 3d * fD0 / 2d);
			// The shear length runs from the top of the (notched) beam to the last row, less (n1 −
			// 0.5) holes. For example, e1Web 0.095, n1 3, p1 0.07 and d0 0.022 give 0.235 − 0.055
			// = 0.18.
			fA_nv_Web = t_w_b * (fE1Web + (double.IsNaN(fP1) ? 0d : (fN1 - 1) * fP1) - (fN1 - 0.5) * fD0);
			// Evaluated inline as 0.5·f_u·A_nt/γM2 + f_y·A_nv/(√3·γM0), not through
			// Get_V_eff_Rd_ShearBlock.
			fV_Rd_WebBlock = 0.5 * f_u_w_b * fA_nt_Web / gamma_M2 + 1d / Math.Sqrt(3d) * f_y_w_b * fA_nv_Web / gamma_M0;
			
			// 12: notched beam
			fV_Rd_Notched = double.PositiveInfinity;
			if (Beam_Notches != null)
			{
				// A new component is built each time with the notched section, gap, bolt pattern,
				// web end distance and γM0. Its V_Rd is read only after Calculate.
				fNotchedBeam = new NotchedBeamSectionInBendingAndShear_Cpnt("", "", null);
				fNotchedBeam.SetData_Beam_IH(Beam_Section_IH, Beam_Notches, fGap);
				fNotchedBeam.SetData_BoltPattern(fBolts, fE2Web);
				fNotchedBeam.SetData_SafetyFactors(gamma_M0);
				fNotchedBeam.Calculate();
				fV_Rd_Notched = fNotchedBeam.V_Rd;
			}
			
			double[] lResistances = GetModeResistances();
			// The entry for this load case is replaced on each calculation.
			fV_Rd[aLc] = H.MinValue(lResistances);
			// IndexOf returns the first match, so on a tie the earlier mode in GetModeResistances
			// is reported as governing.
			fGoverningMode = Array.IndexOf<double>(lResistances, fV_Rd[aLc]) + 1;
			
			// Passes only when the minimum is strictly below both bolt shear and plate buckling.
			// The warning names whichever of those two is smaller, choosing bolt shear on a tie.
			fCheckGoverningMode = new CCheckRes(SR.cs(78271), "", SR.cs(118481), fV_Rd[aLc] < Math.Min(fV_Rd_BoltShear, fV_Rd_PlateBuckling), SR.cs(118598), SR.cs(118603), "");
			if (!fCheckGoverningMode.Passed)
				fMessages.AddMsg(new CMsg(EMsgType.EWarnings, EDataMsgOrigin.DMOrgCalculation, null, LC.TranslateString(LC.EDest.EGui, SR.cs(116298)), new object[] { LC.TranslateString(LC.EDest.EGui, fV_Rd_BoltShear <= fV_Rd_PlateBuckling ? SR.cs(109463) : SR.cs(110138)) }));
			
			// Only one- and two-column layouts create this check. With one column, it passes when
			// the horizontal bearing of either the web or the plate does not exceed the lower of
			// F_v_Rd and β times the buckling resistance.
			if (fN2 == 1)
			{
				double lLimit = Math.Min(fF_v_Rd, fV_Rd_PlateBuckling * fBeta);
				bool lPassed = fF_b_hor_Rd_Web <= lLimit || fF_b_hor_Rd <= lLimit;
				fCheckDuctility = new CCheckRes(SR.cs(118664), "", SR.cs(118675), lPassed, SR.cs(118827), SR.cs(118832), "");
			}
			else if (fN2 == 2)
			{
				// With two columns, the bearing interaction of the web or the plate must reach the
				// larger of the bolt and buckling terms. Alternatively, the plate bending
				// resistance must stay below two thirds of both the group bolt-shear and buckling
				// limits.
				double lLimit = Math.Max(1d / fF_v_Rd / fF_v_Rd * (fAlpha * fAlpha + fBeta * fBeta), 1d / fV_Rd_PlateBuckling / fV_Rd_PlateBuckling);
				bool lPassed = lLimit <= fAlpha * fAlpha / fF_b_ver_Rd_Web / fF_b_ver_Rd_Web + fBeta * fBeta / fF_b_hor_Rd_Web / fF_b_hor_Rd_Web
					|| lLimit <= fAlpha * fAlpha / fF_b_ver_Rd / fF_b_ver_Rd + fBeta * fBeta / fF_b_hor_Rd / fF_b_hor_Rd
					|| fV_Rd_PlateBending <= Math.Min(2d / 3d / Math.Sqrt(fAlpha * fAlpha + fBeta * fBeta) * fF_v_Rd, 2d / 3d * fV_Rd_PlateBuckling);
				fCheckDuctility = new CCheckRes(SR.cs(118664), "", lPassed, SR.cs(118827), SR.cs(118832), "");
			}
			if (fCheckDuctility != null && !fCheckDuctility.Passed)
				fMessages.AddMsg(new CMsg(EMsgType.EWarnings, EDataMsgOrigin.DMOrgCalculation, null, LC.TranslateString(LC.EDest.ELang, SR.cs(116335)), new object[0]));
			
			// The check applies only when a plate or web gross, net, block or bending mode governs
			// (web bearing also counts). It then requires bolt shear to exceed the lower of plate
			// and web bearing.
			if (Array.IndexOf<double>(new double[] { fV_Rd_PlateGross, fV_Rd_PlateNet, fV_Rd_PlateBlock, fV_Rd_PlateBending, fV_Rd_WebBearing, fV_Rd_WebGross, fV_Rd_WebNet, fV_Rd_WebBlock }, fV_Rd[aLc]) != -1)
			{
				fCheckBoltShear = new CCheckRes(SR.cs(118893), "", SR.cs(118904), fV_Rd_BoltShear > Math.Min(fV_Rd_PlateBearing, fV_Rd_WebBearing), SR.cs(119025), SR.cs(119030), "");
				if (!fCheckBoltShear.Passed)
					fMessages.AddMsg(new CMsg(EMsgType.EErrors, EDataMsgOrigin.DMOrgCalculation, null, LC.TranslateString(LC.EDest.ELang, SR.cs(116372)), new object[0]));
			}
			
			// Builds the per-load-case result set: a capacity check against V_b_Ed, the
			// resistance, each mode value and the required weld throat.
			CCalcRess lResults = new CCalcRess(fLog, fMessages);
			lResults.SetActGroup(SR.cs(78478));
			// Always true at this point, because the entry was written just above.
			if (fV_Rd.ContainsKey(aLc))
			{
				lResults.AddResult(new CCheckRes(SR.cs(78487), SR.cs(3202), fV_Rd[aLc], SR.cs(64619), V_b_Ed(aLc), SR.cs(78502), CUnts.GetUnit(EUnit.Force), fV_Rd[aLc] >= V_b_Ed(aLc), "", "", ""));
				lResults.SetActGroup("");
				lResults.AddResult(new CDoubleRes(SR.cs(3193), SR.cs(3202), fV_Rd[aLc], CUnts.GetUnit(EUnit.Force), LC.TranslateString(LC.EDest.EGui, SR.cs(78531)), "", ""));
				// The notched-beam value is listed only when notches exist, which relies on it
				// being the last entry in each array.
				int lModeCount = Beam_Notches != null ? c_ModeNameIds.Length : c_ModeNameIds.Length - 1;
				for (int i = 0; i < lModeCount; i++)
					lResults.AddResult(new CDoubleRes(SR.cs(c_ModeNameIds[i]), SR.cs(c_ModeSymbolIds[i]), lResistances[i], CUnts.GetUnit(EUnit.Force), LC.TranslateString(LC.EDest.EGui, SR.cs(c_ModeTitleIds[i])), "", ""));
				lResults.AddResult(new CDoubleRes(SR.cs(87101), SR.cs(104221), fRequiredWeld, CUnts.GetUnit(EUnit.Length), LC.TranslateString(LC.EDest.EGui, SR.cs(112911)), "", ""));
			}
			// Registers the result set under this load case in MainResults.
			MainResults.Add(aLc, lResults);
		}
		
		
		/// <summary>
		/// Data prints the plate, bolt and weld input. Loading defers to the base class. Results
		/// prints each mode's inputs and outcome in mode order, then a summary table and the
		/// checks.
		/// </summary>
		protected override void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection)
		{
			aOutput.SetTabs(SH.Tabs_100_115_120);
			if (aOutputSection == EOutputSection.Data)
			{
				base.DoOutput(aOutput, aOutputSection);
				
				aOutput.AddHeading(LC.TranslateString(LC.EDest.ELang, SR.cs(109405)));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(58659), fPlateHeight, CUnts.GetUnit(EUnit.Length), SR.cs(21537), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(58656), fPlateLength, CUnts.GetUnit(EUnit.Length), SR.cs(21925), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80398), fPlateThickness, CUnts.GetUnit(EUnit.Length), SR.cs(21859), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(58689), fPlate.f_y, CUnts.GetUnit(EUnit.Stress), SR.cs(23305), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80401), fPlate.f_u, CUnts.GetUnit(EUnit.Stress), SR.cs(23389), ""));
				aOutput.AddHeading(LC.TranslateString(LC.EDest.ELang, SR.cs(54217)));
				fBolts.Output(aOutput);
				aOutput.AddGraphic(fPlateImage, LC.TranslateString(LC.EDest.ELang, SR.cs(109405)));
				aOutput.AddHeading(LC.TranslateString(LC.EDest.ELang, SR.cs(119091)));
				fWeld.Output(aOutput);
			}
			else if (aOutputSection == EOutputSection.Loading)
			{
				base.DoOutput(aOutput, aOutputSection);
				
			}
			else if (aOutputSection == EOutputSection.Results)
			{
				// Two heading levels are opened here and two are closed, at the end of the bolt
				// layout and after the modes. The summary and the base output therefore return to
				// the starting level.
				aOutput.AddHeading(LC.TranslateString(LC.EDest.ELang, SR.cs(80249)));
				aOutput.IncHeadingLevel();
				aOutput.AddHeading(LC.TranslateString(LC.EDest.ELang, SR.cs(52397)));
				aOutput.IncHeadingLevel();
				
				// bolt layout
				aOutput.AddHeading(LC.TranslateString(LC.EDest.ELang, SR.cs(113052)));
				aOutput.AddText(CIntRes.ToOutputStr(SR.cs(80599), fN1, SR.cs(53655), ""));
				aOutput.AddText(CIntRes.ToOutputStr(SR.cs(119124), fN2, SR.cs(53739), ""));
				if (!double.IsNaN(fP1))
					aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(81602), fP1, CUnts.GetUnit(EUnit.Length), SR.cs(53819), ""));
				if (!double.IsNaN(fP2))
					aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(119151), fP2, CUnts.GetUnit(EUnit.Length), SR.cs(53923), ""));
				// I_p is NaN whenever there is no horizontal pitch, and then its line is omitted.
				if (!double.IsNaN(fI_p))
					aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(119178), fI_p, CUnts.GetUnit(EUnit.Area), SR.cs(54023), ""));
				aOutput.DecHeadingLevel();
				
				// plate height and rotation capacity
				aOutput.AddHeading(LC.TranslateString(LC.EDest.ELang, SR.cs(113097)));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80822), fPlateHeight, CUnts.GetUnit(EUnit.Length), SR.cs(111784), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(79841), d_b, CUnts.GetUnit(EUnit.Length), SR.cs(112768), ""));
				aOutput.AddText(fCheckPlateHeight.ToLongString(LC.EDest.ELang)).SetColor(fCheckPlateHeight.Passed ? Color.Green : Color.Red).SetDistanceAfter(4d);
				// Values of positive infinity are printed when the corner can never reach the
				// lever-arm line.
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(79868), fRotationBottom, CUnts.GetUnit(EUnit.Angle), SR.cs(112825), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(79939), fRotationTop, CUnts.GetUnit(EUnit.Angle), SR.cs(112825), ""));
				aOutput.AddText(LC.TranslateString(LC.EDest.ELang, SR.cs(80006))).SetColor(Color.Orange).SetDistanceAfter(4d);
				
				// weld
				aOutput.AddHeading(LC.TranslateString(LC.EDest.ELang, SR.cs(113150)));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80739), fPlateThickness, CUnts.GetUnit(EUnit.Length), SR.cs(111688), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(119181), fBeta_w, CUnts.GetUnit(EUnit.None), SR.cs(119226), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80876), fPlate_f_y, CUnts.GetUnit(EUnit.Stress), SR.cs(111411), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80369), fPlate_f_u, CUnts.GetUnit(EUnit.Stress), SR.cs(111562), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(29547), fWeldThroat, CUnts.GetUnit(EUnit.Length), SR.cs(112872), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(108283), fRequiredWeld, CUnts.GetUnit(EUnit.Length), SR.cs(112911), SR.cs(119261)));
				aOutput.AddText(fCheckWeld.ToLongString(LC.EDest.ELang)).SetColor(fCheckWeld.Passed ? Color.Green : Color.Red);
				
				// hollow section supporting member
				if (SuppMember_Section_CHS != null)
				{
					aOutput.AddHeading(LC.TranslateString(LC.EDest.ELang, SR.cs(113304)));
					aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(81658), d_c, CUnts.GetUnit(EUnit.Length), SR.cs(114123), ""));
					aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(119553), t_f_c, CUnts.GetUnit(EUnit.Length), SR.cs(114051), ""));
					aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(119580), f_y_f_c, CUnts.GetUnit(EUnit.Stress), SR.cs(113777), ""));
					aOutput.AddText(fCheckSupportSlenderness.ToLongString(LC.EDest.ELang)).SetColor(fCheckSupportSlenderness.Passed ? Color.Green : Color.Red);
				}
				if (SuppMember_Section_RHS != null)
				{
					aOutput.AddHeading(LC.TranslateString(LC.EDest.ELang, SR.cs(113426)));
					aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(119611), b_c, CUnts.GetUnit(EUnit.Length), SR.cs(113997), ""));
					aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80398), t_f_c, CUnts.GetUnit(EUnit.Length), SR.cs(114051), ""));
					aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(119580), f_y_f_c, CUnts.GetUnit(EUnit.Stress), SR.cs(113777), ""));
					aOutput.AddText(fCheckSupportSlenderness.ToLongString(LC.EDest.ELang)).SetColor(fCheckSupportSlenderness.Passed ? Color.Green : Color.Red);
				}
				if (SuppMember_Section_CHS != null || SuppMember_Section_RHS != null)
				{
					aOutput.AddHeading(LC.TranslateString(LC.EDest.ELang, SR.cs(113548)));
					aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80739), fPlateThickness, CUnts.GetUnit(EUnit.Length), SR.cs(111688), ""));
					aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(119614), f_u_f_c, CUnts.GetUnit(EUnit.Stress), SR.cs(113881), ""));
					aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80876), fPlate_f_y, CUnts.GetUnit(EUnit.Stress), SR.cs(111411), ""));
					aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(119553), t_f_c, CUnts.GetUnit(EUnit.Length), SR.cs(114051), ""));
					aOutput.AddText(fCheckPunching.ToLongString(LC.EDest.ELang)).SetColor(fCheckPunching.Passed ? Color.Green : Color.Red);
				}
				
				// 1: bolts in shear
				aOutput.AddHeading(LC.TranslateString(LC.EDest.ELang, SR.cs(109463)));
				aOutput.AddText(CIntRes.ToOutputStr(SR.cs(80599), fN1, SR.cs(53655), ""));
				aOutput.AddText(CIntRes.ToOutputStr(SR.cs(119124), fN2, SR.cs(53739), ""));
				aOutput.AddText(CIntRes.ToOutputStr(SR.cs(18116), NumberOfBolts, SR.cs(110822), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(48152), fZ, CUnts.GetUnit(EUnit.Length), SR.cs(110929), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(15995), fF_v_Rd, CUnts.GetUnit(EUnit.Force), SR.cs(110954), SR.cs(80296)));
				aOutput.AddText(fF_v_Rd_Res.GetResult("", SR.cs(15893)).ToLongString(LC.EDest.ELang));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(48667), fBoltA, CUnts.GetUnit(EUnit.Area), SR.cs(111056), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(31370), fBoltA_s, CUnts.GetUnit(EUnit.Area), SR.cs(111095), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(15063), fF_ub, CUnts.GetUnit(EUnit.Stress), SR.cs(111144), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(78601), fV_Rd_BoltShear, CUnts.GetUnit(EUnit.Force), SR.cs(55088), ""));
				
				// 2: plate in bearing
				aOutput.AddHeading(LC.TranslateString(LC.EDest.ELang, SR.cs(109510)));
				aOutput.AddText(CIntRes.ToOutputStr(SR.cs(80599), fN1, SR.cs(53655), ""));
				aOutput.AddText(CIntRes.ToOutputStr(SR.cs(119124), fN2, SR.cs(53739), ""));
				aOutput.AddText(CIntRes.ToOutputStr(SR.cs(18116), NumberOfBolts, SR.cs(110822), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(17153), fAlpha, CUnts.GetUnit(EUnit.None), SR.cs(111207), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(40435), fBeta, CUnts.GetUnit(EUnit.None), SR.cs(111240), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(48048), fD, CUnts.GetUnit(EUnit.Length), SR.cs(111335), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80739), fPlateThickness, CUnts.GetUnit(EUnit.Length), SR.cs(111688), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(15063), fF_ub, CUnts.GetUnit(EUnit.Stress), SR.cs(111144), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80369), fPlate_f_u, CUnts.GetUnit(EUnit.Stress), SR.cs(111562), ""));
				aOutput.AddText(LC.TranslateString(LC.EDest.ELang, SR.cs(110890)) + SR.cs(81002)).SetBold(true);
				aOutput.AddText(fF_b_ver_Rd_Res.GetResult("", SR.cs(16088)).ToLongString(LC.EDest.ELang));
				aOutput.AddText(fF_b_ver_Rd_Res.GetResult("", SR.cs(16148)).ToLongString(LC.EDest.ELang));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(81005), fF_b_ver_Rd, CUnts.GetUnit(EUnit.Force), SR.cs(109075), SR.cs(80296)));
				aOutput.AddText(LC.TranslateString(LC.EDest.ELang, SR.cs(110847)) + SR.cs(81002)).SetBold(true);
				aOutput.AddText(fF_b_hor_Rd_Res.GetResult("", SR.cs(16088)).ToLongString(LC.EDest.ELang));
				aOutput.AddText(fF_b_hor_Rd_Res.GetResult("", SR.cs(16148)).ToLongString(LC.EDest.ELang));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(81046), fF_b_hor_Rd, CUnts.GetUnit(EUnit.Force), SR.cs(109160), SR.cs(80296)));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(78647), fV_Rd_PlateBearing, CUnts.GetUnit(EUnit.Force), SR.cs(108863), SR.cs(80296)));
				
				// 3: plate gross section in shear
				aOutput.AddHeading(LC.TranslateString(LC.EDest.ELang, SR.cs(109608)));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80428), fPlateThickness * fPlateHeight, CUnts.GetUnit(EUnit.Area), SR.cs(111382), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80739), fPlateThickness, CUnts.GetUnit(EUnit.Length), SR.cs(111688), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80822), fPlateHeight, CUnts.GetUnit(EUnit.Length), SR.cs(111784), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80876), fPlate_f_y, CUnts.GetUnit(EUnit.Stress), SR.cs(111411), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(78693), fV_Rd_PlateGross, CUnts.GetUnit(EUnit.Force), SR.cs(55088), ""));
				
				// 4: plate net section in shear
				aOutput.AddHeading(LC.TranslateString(LC.EDest.ELang, SR.cs(109766)));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80564), fA_net_Plate, CUnts.GetUnit(EUnit.Area), SR.cs(90805), SR.cs(81173)));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(78885), fV_Rd_PlateNet, CUnts.GetUnit(EUnit.Force), SR.cs(52236), SR.cs(81173)));
				
				// 5: plate block tearing
				aOutput.AddHeading(LC.TranslateString(LC.EDest.ELang, SR.cs(109916)));
				aOutput.AddText(CIntRes.ToOutputStr(SR.cs(80599), fN1, SR.cs(53655), ""));
				aOutput.AddText(CIntRes.ToOutputStr(SR.cs(119124), fN2, SR.cs(53739), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80822), fPlateHeight, CUnts.GetUnit(EUnit.Length), SR.cs(111784), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80849), fE1, CUnts.GetUnit(EUnit.Length), SR.cs(111977), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80876), fPlate_f_y, CUnts.GetUnit(EUnit.Stress), SR.cs(111411), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80369), fPlate_f_u, CUnts.GetUnit(EUnit.Stress), SR.cs(111562), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(90690), fA_nt1, CUnts.GetUnit(EUnit.Area), SR.cs(90723), SR.cs(81173)));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(90772), fA_nv1, CUnts.GetUnit(EUnit.Area), SR.cs(90805), SR.cs(81173)));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(119645), fV_Rd_Block1, CUnts.GetUnit(EUnit.Force), SR.cs(119688), ""));
				if (fN2 == 2)
				{
					aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(90985), fA_nt2, CUnts.GetUnit(EUnit.Area), SR.cs(90723), SR.cs(81173)));
					aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(91018), fA_nv2, CUnts.GetUnit(EUnit.Area), SR.cs(90805), SR.cs(81173)));
					aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(119737), fV_Rd_Block2, CUnts.GetUnit(EUnit.Force), SR.cs(119780), ""));
				}
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(78931), fV_Rd_PlateBlock, CUnts.GetUnit(EUnit.Force), SR.cs(52236), ""));
				
				// 6: plate in bending
				aOutput.AddHeading(LC.TranslateString(LC.EDest.ELang, SR.cs(110040)));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80822), fPlateHeight, CUnts.GetUnit(EUnit.Length), SR.cs(111784), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(48152), fZ, CUnts.GetUnit(EUnit.Length), SR.cs(110929), ""));
				// The modulus and thickness are printed only when the bending formula was actually
				// used.
				if (fPlateHeight < 2.73 * fZ)
				{
					aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(29489), fW_el, CUnts.GetUnit(EUnit.Volume), SR.cs(112177), ""));
					aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80739), fPlateThickness, CUnts.GetUnit(EUnit.Length), SR.cs(111688), ""));
				}
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(78977), fV_Rd_PlateBending, CUnts.GetUnit(EUnit.Force), SR.cs(55088), ""));
				
				// 7: plate buckling
				aOutput.AddHeading(LC.TranslateString(LC.EDest.ELang, SR.cs(110138)));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(29489), fW_el, CUnts.GetUnit(EUnit.Volume), SR.cs(112177), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80822), fPlateHeight, CUnts.GetUnit(EUnit.Length), SR.cs(111784), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80739), fPlateThickness, CUnts.GetUnit(EUnit.Length), SR.cs(111688), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80876), fPlate_f_y, CUnts.GetUnit(EUnit.Stress), SR.cs(111411), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(48152), fZ, CUnts.GetUnit(EUnit.Length), SR.cs(110929), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(81246), fZ_p, CUnts.GetUnit(EUnit.Length), SR.cs(112208), SR.cs(81273)));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(81310), fLambda_LT, CUnts.GetUnit(EUnit.None), SR.cs(112237), SR.cs(81273)));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(81357), fF_pLT, CUnts.GetUnit(EUnit.Stress), SR.cs(112278), SR.cs(81388)));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(79023), fV_Rd_PlateBuckling, CUnts.GetUnit(EUnit.Force), SR.cs(55088), ""));
				
				// 8: beam web in bearing
				aOutput.AddHeading(LC.TranslateString(LC.EDest.ELang, SR.cs(110244)));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(48048), fD, CUnts.GetUnit(EUnit.Length), SR.cs(111335), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(81186), t_w_b, CUnts.GetUnit(EUnit.Length), SR.cs(112443), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(15063), fF_ub, CUnts.GetUnit(EUnit.Stress), SR.cs(111144), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(81215), f_u_w_b, CUnts.GetUnit(EUnit.Stress), SR.cs(112374), ""));
				aOutput.AddText(CIntRes.ToOutputStr(SR.cs(80599), fN1, SR.cs(53655), ""));
				aOutput.AddText(CIntRes.ToOutputStr(SR.cs(119124), fN2, SR.cs(53739), ""));
				aOutput.AddText(CIntRes.ToOutputStr(SR.cs(18116), NumberOfBolts, SR.cs(110822), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(17153), fAlpha, CUnts.GetUnit(EUnit.None), SR.cs(111207), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(40435), fBeta, CUnts.GetUnit(EUnit.None), SR.cs(111240), ""));
				aOutput.AddText(LC.TranslateString(LC.EDest.ELang, SR.cs(110890)) + SR.cs(81002)).SetBold(true);
				aOutput.AddText(fF_b_ver_Rd_Web_Res.GetResult("", SR.cs(16088)).ToLongString(LC.EDest.ELang));
				aOutput.AddText(fF_b_ver_Rd_Web_Res.GetResult("", SR.cs(16148)).ToLongString(LC.EDest.ELang));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(81005), fF_b_ver_Rd_Web, CUnts.GetUnit(EUnit.Force), SR.cs(109249), SR.cs(80296)));
				aOutput.AddText(LC.TranslateString(LC.EDest.ELang, SR.cs(110847)) + SR.cs(81002)).SetBold(true);
				aOutput.AddText(fF_b_hor_Rd_Web_Res.GetResult("", SR.cs(16088)).ToLongString(LC.EDest.ELang));
				aOutput.AddText(fF_b_hor_Rd_Web_Res.GetResult("", SR.cs(16148)).ToLongString(LC.EDest.ELang));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(81046), fF_b_hor_Rd_Web, CUnts.GetUnit(EUnit.Force), SR.cs(109249), SR.cs(80296)));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(79069), fV_Rd_WebBearing, CUnts.GetUnit(EUnit.Force), SR.cs(55088), ""));
				
				// 9: beam gross section in shear
				aOutput.AddHeading(LC.TranslateString(LC.EDest.ELang, SR.cs(110299)));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(81421), fA_v_Web, CUnts.GetUnit(EUnit.Area), SR.cs(112498), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(81452), f_y_w_b, CUnts.GetUnit(EUnit.Stress), SR.cs(112311), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(79115), fV_Rd_WebGross, CUnts.GetUnit(EUnit.Force), SR.cs(55088), ""));
				
				// 10: beam net section in shear
				aOutput.AddHeading(LC.TranslateString(LC.EDest.ELang, SR.cs(110453)));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(81483), fA_v_net_Web, CUnts.GetUnit(EUnit.Area), SR.cs(112529), SR.cs(119829)));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(81215), f_u_w_b, CUnts.GetUnit(EUnit.Stress), SR.cs(112374), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(81421), fA_v_Web, CUnts.GetUnit(EUnit.Area), SR.cs(112498), SR.cs(48188)));
				aOutput.AddText(CIntRes.ToOutputStr(SR.cs(80599), fN1, SR.cs(53655), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80313), fD0, CUnts.GetUnit(EUnit.Length), SR.cs(111868), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(81186), t_w_b, CUnts.GetUnit(EUnit.Length), SR.cs(112443), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(79163), fV_Rd_WebNet, CUnts.GetUnit(EUnit.Force), SR.cs(55088), SR.cs(119868)));
				
				// 11: beam web block tearing
				aOutput.AddHeading(LC.TranslateString(LC.EDest.ELang, SR.cs(110599)));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(81186), t_w_b, CUnts.GetUnit(EUnit.Length), SR.cs(112443), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(81573), fE2Web, CUnts.GetUnit(EUnit.Length), SR.cs(112670), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80313), fD0, CUnts.GetUnit(EUnit.Length), SR.cs(111868), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80689), fA_nt_Web, CUnts.GetUnit(EUnit.Area), SR.cs(111915), SR.cs(81173)));
				aOutput.AddText(CIntRes.ToOutputStr(SR.cs(80599), fN1, SR.cs(53655), ""));
				aOutput.AddText(CIntRes.ToOutputStr(SR.cs(119124), fN2, SR.cs(53739), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(81629), fE1Web, CUnts.GetUnit(EUnit.Length), SR.cs(112568), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(80793), fA_nv_Web, CUnts.GetUnit(EUnit.Area), SR.cs(111946), SR.cs(81173)));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(81452), f_y_w_b, CUnts.GetUnit(EUnit.Stress), SR.cs(112311), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(81215), f_u_w_b, CUnts.GetUnit(EUnit.Stress), SR.cs(112374), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(79213), fV_Rd_WebBlock, CUnts.GetUnit(EUnit.Force), SR.cs(55088), SR.cs(90942)));
				
				// 12: notched beam
				if (Beam_Notches != null)
				{
					// fNotchedBeam is set only when a calculation ran with notches, so this branch
					// needs a prior DoCalculate.
					fNotchedBeam.Output(aOutput, aOutputSection);
					aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(79263), fV_Rd_Notched, CUnts.GetUnit(EUnit.Force), SR.cs(29215), "")).SetBold(true);
				}
				aOutput.DecHeadingLevel();
				
				// summary
				double lV_Rd = fV_Rd[LoadCaseSet.Keys[0]];
				double[] lResistances = GetModeResistances();
				aOutput.AddHeading(LC.TranslateString(LC.EDest.ELang, SR.cs(81729)));
				aOutput.AddText(CDoubleRes.ToOutputStr(SR.cs(3202), lV_Rd, CUnts.GetUnit(EUnit.Force), SR.cs(55088), ""));
				string lGoverning;
				// Falls back to a fixed string when no governing mode was found.
				if (fGoverningMode >= 1 && fGoverningMode <= c_ModeTitleIds.Length)
					lGoverning = LC.TranslateString(LC.EDest.EGui, SR.cs(c_ModeTitleIds[fGoverningMode - 1]));
				else
					lGoverning = SR.cs(81807);
				aOutput.AddText(CTextRes.ToOutputStr("", lGoverning, SR.cs(55313), ""));
				
				ITable lTable = aOutput.AddTable(3, LC.TranslateString(LC.EDest.ELang, SR.cs(81838)));
				// The table lists the same modes as the per-load-case results, and its last row is
				// the overall resistance.
				int lModeCount = Beam_Notches != null ? c_ModeTitleIds.Length : c_ModeTitleIds.Length - 1;
				for (int i = 0; i < lModeCount; i++)
					lTable.AddRow(new object[] { LC.TranslateString(LC.EDest.ELang, SR.cs(c_ModeTitleIds[i])), SR.cs(c_ModeSymbolIds[i]), CUnts.GetFormattedValuePlusUnit(EUnit.Force, lResistances[i]) });
				lTable.AddRow(new object[0]);
				lTable.AddRow(new object[] { LC.TranslateString(LC.EDest.ELang, SR.cs(39029)), SR.cs(3202), CUnts.GetFormattedValuePlusUnit(EUnit.Force, lV_Rd) });
				
				aOutput.AddHeading(LC.TranslateString(LC.EDest.ELang, SR.cs(81917)));
				aOutput.AddText(fCheckGoverningMode.ToLongString(LC.EDest.ELang)).SetColor(fCheckGoverningMode.Passed ? Color.Green : Color.Orange).SetDistanceAfter(4d);
				if (fCheckDuctility != null)
					aOutput.AddText(fCheckDuctility.ToLongString(LC.EDest.ELang)).SetColor(fCheckDuctility.Passed ? Color.Green : Color.Orange).SetDistanceAfter(4d);
				if (fCheckBoltShear != null)
					aOutput.AddText(fCheckBoltShear.ToLongString(LC.EDest.ELang)).SetColor(fCheckBoltShear.Passed ? Color.Green : Color.Orange).SetDistanceAfter(4d);
				
				// Base results are appended after this class's own summary and checks.
				base.DoOutput(aOutput, EOutputSection.Results);
			}
		} // DoOutput
	}
}
