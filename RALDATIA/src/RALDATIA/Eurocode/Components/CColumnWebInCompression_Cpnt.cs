/*
 * Computes the design resistance and initial stiffness of a steel column web loaded in transverse
 * compression at a beam connection, with optional web plates, horizontal stiffeners or concrete
 * encasement, and sizes stiffeners when demand exceeds the unstiffened resistance. Callers pass
 * geometry, safety factors and stresses through the SetData_* and SetLoading methods, which only
 * copy values into private fields. The overridden DoCalculate then derives every intermediate
 * value and publishes F_CWC_Rd_final, EffectiveWidth and StiffnessK2. DesignStiffener reads
 * resistances left by DoCalculate, so it must run afterwards. DoOutput writes the inputs and the
 * stored intermediates to a document, so it also needs a prior calculation.
 */
using System;
using System.Drawing;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Language;
using RALDATIA.Library.Units;
using RALDATIA.Library.Messages;
using FW.DocumentOutputLib;
using App.JointChecks;

namespace RALDATIA.Eurocode.Components
{
	/// <summary>
	/// Column web in transverse compression component.
	/// </summary>
	[LanguageClass]
	public class CColumnWebInCompression_Cpnt : CComponent, IComponentResistance {
		#region data: beam
		/// <summary>
		/// Beam flange width, thickness and yield strength, set by SetData_Beam_IH and read only by
		/// the stiffener checks and their output.
		/// </summary>
		private double beamFlangeWidth;
		private double beamFlangeThickness;
		private double beamYieldStrength;
		#endregion
		#region data: column
		/// <summary>
		/// Kept for its IsWelded flag in RootRadius and for its own Output in DoOutput; its
		/// dimensions are copied into the fields below when it is set.
		/// </summary>
		private EN1993_App.CIH_Section columnSection;
		/// <summary>
		/// When true, the spread of the effective width above the load is limited by
		/// columnExtensionAbove instead of the full 2.5 (t_fc + r).
		/// </summary>
		private bool isTopOfColumn;
		private double columnExtensionAbove;
		private double columnWebYieldStrength;
		private double columnDepth;
		private double columnWidth;
		private double columnFlangeThickness;
		private double columnWebThickness;
		private double columnRootRadius;
		private double columnWeldThroat;
		/// <summary>
		/// d is used only for the steel stiffness, while dw drives the slenderness, the web-plate
		/// shear area and the stiffener design.
		/// </summary>
		private double columnWebDepthD;
		private double columnWebDepthDw;
		private double columnShearArea;
		/// <summary>
		/// Selects the stiffened case, in which DoCalculate reports infinite resistance and
		/// stiffness and runs the four stiffener checks. It stays false unless SetData_Stiffener is
		/// called with true.
		/// </summary>
		private bool isHorizontalStiffener;
		private double stiffenerThickness;
		private double stiffenerWidth;
		private double stiffenerWeldThroat;
		private double stiffenerWeldLeg;
		private double stiffenerYieldStrength;
		private double stiffenerUltimateStrength;
		private double stiffenerWeldCorrelation;
		/// <summary>
		/// A web plate on either side; WebPlatesDefined is true when at least one is set.
		/// </summary>
		private bool webPlateLeft;
		private bool webPlateRight;
		private double webPlateThickness;
		private double webPlateWeldThroat;
		private EN1993_1_8.EWebPlateStyle webPlateStyle;
		private double webPlateEffectiveDepth;
		private double effectiveShearArea;
		private bool isEncased;
		private double concreteStrength;
		private double concreteModulus;
		private double webEffectiveWidth;
		private bool isContactPlateConnection;
		/// <summary>
		/// Loaded length along the column, and the transformation parameter beta that selects the
		/// omega interaction formula.
		/// </summary>
		private double lengthL0;
		private double transformationBeta;
		/// <summary>
		/// Read only by DoOutput: when true, the resistance block is skipped and only the stiffness
		/// values are printed.
		/// </summary>
		private bool forStiffnessOnly;
		private bool betaAssumedAs1;
		#endregion
		#region data: loading
		/// <summary>
		/// Design compression stresses in steel and concrete, positive for compression; the steel
		/// value lowers k_wc above 0.7 f_y and the concrete value raises k_c.
		/// </summary>
		private double steelCompressionStress;
		private double concreteCompressionStress;
		/// <summary>
		/// gamma_M0 serves the non-buckling resistance and stiffener sizing, gamma_M1 the buckling
		/// resistance, gamma_C the concrete and gamma_M2 the stiffener weld.
		/// </summary>
		private double gammaM0;
		private double gammaM1;
		private double gammaC;
		private double gammaM2;
		/// <summary>
		/// These check results are created only when DoCalculate runs the matching branch:
		/// stiffener checks when isHorizontalStiffener is set, web-plate checks when web plates are
		/// set.
		/// </summary>
		private RALDATIA.Library.Calculation.CCheckRes checkStiffenerSlenderness;
		private RALDATIA.Library.Calculation.CCheckRes checkStiffenerStrength;
		private RALDATIA.Library.Calculation.CCheckRes checkStiffenerThickness;
		private RALDATIA.Library.Calculation.CCheckRes checkStiffenerWidth;
		private RALDATIA.Library.Calculation.CCheckRes checkWebPlateThickness;
		private RALDATIA.Library.Calculation.CCheckRes checkWebPlateWeld;
		/// <summary>
		/// Intermediate results of DoCalculate, kept as fields so that DoOutput and DesignStiffener
		/// can read them afterwards.
		/// </summary>
		private double effectiveWebThickness;
		private double stressReductionFactor;
		private double lambdaP;
		private double rho;
		private double omega1;
		private double omega2;
		private double omega;
		private double resistanceNoBuckling;
		private double resistanceBuckling;
		private double concreteStressFactor;
		private double concreteWidth;
		private double concreteResistance;
		private double constructiveResistance;
		private double finalResistance;
		private double steelStiffness;
		private double concreteStiffness;
		/// <summary>
		/// Public outputs stay NaN until DoCalculate runs; InitialStiffness and DesignResistance
		/// simply return two of them.
		/// </summary>
		public double F_CWC_Rd_constr = double.NaN;
		public double F_CWC_Rd_final = double.NaN;
		public double EffectiveWidth = double.NaN;
		public double StiffnessK2 = double.NaN;
		/// <summary>
		/// Stiffener requirements stay NaN until DesignStiffener runs, and are all set to zero when
		/// no stiffener force remains.
		/// </summary>
		private double requiredStiffenerHeight = double.NaN;
		private double requiredStiffenerThickness = double.NaN;
		private double requiredStiffenerWeld = double.NaN;
		#endregion
		#region construction + language
		/// <summary>
		/// Registers four data sections. SetData_General, SetData_Beam_IH, SetData_Column_IH and
		/// SetData_SafetyFactors each mark one of them as set, while the stiffener, web-plate and
		/// loading setters mark none.
		/// </summary>
		public CColumnWebInCompression_Cpnt(string aName, string aCaption, RALDATIA.Library.Messages.CMessages aMessages)
			: base(aName, aCaption, aMessages) {
				Add_DataSection(LNG.ST16);
				Add_DataSection(LNG.ST17);
				Add_DataSection(LNG.ST18);
				Add_DataSection(LNG.ST19);
		}
		[LanguageInitMethod]
		private static void InitLanguage(CLanguage aLanguage) {  
			aLanguage.AddTransStr("N<sub>c,Ed,a</sub>", "N<sub>c,Ed,a</sub>");
			aLanguage.AddTransStr("N<sub>c,Ed,c</sub>", "N<sub>c,Ed,c</sub>");
			aLanguage.AddTransStr("No tri-axial check", "Keine tri-axiale Überprüfung");
			aLanguage.AddTransStr("Compression buckling reduction factor", "Abminderungsfaktor Druckknickung");
			aLanguage.AddTransStr("Width of compr. flange resisting l", "Breite des druckbeanspruchten Flansches mit Widerstand l");
			aLanguage.AddTransStr("Stiffness k<sub>2c</sub> of a beam involved in connection", "Steifigkeit k<sub>2c</sub> des involvierten Trägers");
			aLanguage.AddTransStr("Thickness of web plates", "Dicke der Steineckeisen");
			aLanguage.AddTransStr("Stiffness k<sub>2</sub>", "Steifigkeit k<sub>2</sub>");
			aLanguage.AddTransStr("Basic component stiffness coefficient", "Basisvariable der Steifigkeitsberechnung");
			aLanguage.AddTransStr("Beam depth", "Trägerhöhe");
			aLanguage.AddTransStr("Web thickness", "Stegdicke");

			aLanguage.AddTransStr("Column web in transverse compression", "Querdruck in Stützenflansch");
			aLanguage.AddTransStr("<b>NOTE - T/C:</b> Black-marked characteristics: Same rules apply for tension or compression loading<br>",
				"<b>Hinweis:</b> Schwarz markierte Eigenschaften gelten unabhängig vom Druck- oder Zugzweig<br>");
			aLanguage.AddTransStr("Black-marked characteristics: Same rules apply for tension or compression loading", "Schwarzmarkiert: Identische Anforderungen für den Zug- und den Drucklastfall");
			aLanguage.AddTransStr("Red characteristics: Compression loading", "Rote Eigenschaften: Druckzweig");
			aLanguage.AddTransStr("Real stiffener plates added", "Echte Bauteilsrippen montiert");
			aLanguage.AddTransStr("Refined bxp method", "Verbesserte bxp-Methode");
			aLanguage.AddTransStr("Contact plates / Welded solution", "Steineckeisen / Geschweisste Lösung");
			aLanguage.AddTransStr("Tensile area: Welded solution", "Zugseite: Geschweisste Lösung");
			aLanguage.AddTransStr("e<sub>n</sub> ≥ t<sub>fb</sub> + t<sub>Wp</sub>",
				"e<sub>n</sub> ≥ t<sub>fb</sub> + t<sub>Wp</sub>");
			aLanguage.AddTransStr("General case of padding plates or welded solution",
				"Allgemeiner Fall mit Steineckeisen oder Schweissen");
			aLanguage.AddTransStr("Basic variable definition", "Basisvariablen Definition");
			aLanguage.AddTransStr("Service safety factor", "Beizuhaltender Sicherheitsfall");
			aLanguage.AddTransStr("Effective web width", "Wirksame Stegbreite");
			aLanguage.AddTransStr("Slenderness factor", "Schlankheitsfaktor");
			aLanguage.AddTransStr("Reduction factor", "Abminderungsfaktor");
			aLanguage.AddTransStr("Reduction factor for tri-axial stresses (1 or 2 -> set 1)", "Abminderungsfaktor für tri-axiale Spannungen (1 oder 2 -> setze 1)");
			aLanguage.AddTransStr("Tensile resistance", "Widerstand im Zugzweig");
			aLanguage.AddTransStr("Compression resistance", "Widerstand im Druckzweig");
			aLanguage.AddTransStr("Beam flange", "Trägerflansch");
			aLanguage.AddTransStr("Column flange", "Stützenflansch");
			aLanguage.AddTransStr("Column web", "Stützensteg");
			aLanguage.AddTransStr("Tri-axial check not applicable", "Tri-axiale Überprüfung nicht anwendbar");
			aLanguage.AddTransStr("Properties of stiffener", "Eigenschaften der Instabilisierungsrippen");
			aLanguage.AddTransStr("TO ... can be placed in steel file", "");
			aLanguage.AddTransStr("For LC <i>i</i>", "Für LF <i>i</i>");
			aLanguage.AddTransStr("Resistance", "Widerstand");
			aLanguage.AddTransStr("Design resistance", "Design-Widerstand");
			aLanguage.AddTransStr("and beam flange thickness", "und Trägerflanschdicke");
			aLanguage.AddTransStr("and column web thickness", "und Stützsteg Dicke");
			aLanguage.AddTransStr("For column flange thickness", "Für Stützenflanschdicke");
			aLanguage.AddTransStr("Constructive", "Konstruktiv");
			aLanguage.AddTransStr("Limited by web compression buckling", "Limitiert durch Stegdruckknicken");
			aLanguage.AddTransStr("resistance", "Widerstand");
            aLanguage.AddTransStr("Verified", "Eingehalten");
            aLanguage.AddTransStr("Effective width according to EN 1993-1-8 6.2.6.2(3) along the column", "Effektive Breite nach EN 1993-1-8 6.2.6.2(3) zwischen den Rippen");
            aLanguage.AddTransStr("Effective width according to EN 1994-1-1 8.1.2(2) along the column", "Effektive Breite nach EN 1994-1-1 8.1.2(2) zwischen den Rippen");
            aLanguage.AddTransStr("Plate width according to EN 1994-1-1 8.1.2(2)", "Plattenbreite");
            aLanguage.AddTransStr("Uncertainties factor", "Unsicherheitsfaktor");
            aLanguage.AddTransStr("Basic component stiffness coefficient contribution by the beam as per EN 1994-1-1 8.1.2(2) Table 8.2 for composite beams", "Basisvariablen Steifigkeitsbeitrag Träger für Verbindubng mit Plattenelement");
        }
		#endregion
		#region methods: App
		#region verified data
		/// <summary>
		/// Both properties expose fields written by DoCalculate, so they read NaN before the first
		/// calculation.
		/// </summary>
		public double InitialStiffness {
			get { return StiffnessK2; }
		}
		public double DesignResistance {
			get { return F_CWC_Rd_final; }
		}
		#endregion		
		#region stiffeners
		/// <summary>
		/// Results of DesignStiffener; the private setters keep them read-only to callers.
		/// </summary>
		public double h_st_req {
			get { return requiredStiffenerHeight; }
			private set { requiredStiffenerHeight = value; }
		}
		public double t_st_req {
			get { return requiredStiffenerThickness; }
			private set { requiredStiffenerThickness = value; }
		}
		public double a_st_req {
			get { return requiredStiffenerWeld; }
			private set { requiredStiffenerWeld = value; }
		}
		/// <summary>
		/// True if a web plate is on at least one side; both plates are treated as having the same
		/// thickness and weld.
		/// </summary>
		private bool WebPlatesDefined {
			get { return (webPlateLeft || webPlateRight ) ; }
		}
		#endregion
		/// <summary>
		/// Stores the loaded length, beta and flags. betaIsAssumedAs1 only adds a note in the
		/// output and does not change beta itself.
		/// </summary>
		public void SetData_General(double L_0, double beta, bool aIsConnectionWithContactPlate, bool aForStiffnessOnly, bool betaIsAssumedAs1 = false) {
			lengthL0 = L_0;
			transformationBeta = beta;
			forStiffnessOnly = aForStiffnessOnly;
			betaAssumedAs1 = betaIsAssumedAs1;
			isContactPlateConnection = aIsConnectionWithContactPlate;

			Set_DataSection(LNG.ST16);
		}
		/// <summary>
		/// Takes the width, flange thickness t_fo and flange yield strength f_y_f from the section
		/// and forwards them to the value overload.
		/// </summary>
		public void SetData_Beam_IH(EN1993_App.CIH_Section aIH_Section) {
			SetData_Beam_IH(aIH_Section.b, aIH_Section.t_fo, aIH_Section.f_y_f);
		}
		public void SetData_Beam_IH(double b, double t_f, double f_y) {
			beamFlangeWidth = b;
			beamFlangeThickness = t_f;
			beamYieldStrength = f_y;
			Set_DataSection(LNG.ST17);
		}
		/// <summary>
		/// Unencased overload: concrete strength and modulus are passed as NaN, which does not
		/// reach the results because every concrete contribution is guarded by isEncased.
		/// </summary>
		public void SetData_Column_IH(EN1993_App.CIH_Section aIH_Section, bool aIsTopOfColumn, double aColExt_above_L0) {
			SetData_Column_IH(aIH_Section, aIsTopOfColumn, aColExt_above_L0, false, double.NaN, double.NaN);
		}
		/// <summary>
		/// Dimensions are read into fields once here; later, only IsWelded and Output are read from
		/// the section object itself.
		/// </summary>
		public void SetData_Column_IH(EN1993_App.CIH_Section aIH_Section, bool aIsTopOfColumn, double aColExt_above_L0, bool aIsEncased, double f_ck, double E_cm) {
			columnSection = aIH_Section;
			isTopOfColumn = aIsTopOfColumn;
			columnExtensionAbove = aColExt_above_L0;
			isEncased = aIsEncased;
			concreteStrength = f_ck;
			concreteModulus = E_cm;
			// other are all set by the IH_Section
			columnDepth = columnSection.h;
			columnWidth = columnSection.b;
			columnFlangeThickness = columnSection.t_fo;
			columnWebThickness = columnSection.t_w;
			columnRootRadius = columnSection.r;
			columnWeldThroat = columnSection.a;
			columnWebYieldStrength = columnSection.f_y_w;
			columnWebDepthD = columnSection.d;
			columnWebDepthDw = columnSection.dw;
			columnShearArea = columnSection.A_v;

			Set_DataSection(LNG.ST18);
		}
		/// <summary>
		/// OPTIONAL SECTION!! required only if stiffeners are to be designed
		/// </summary>
		/// <param name="aIsHoriStiff">Horizontal or vertical stiffeners</param>
		/// <param name="t_st">Thickness</param>
		/// <param name="b_st">Width</param>
		/// <param name="e_st">Welded leg length</param>
		/// <param name="f_y_st">Yield strength</param>
		/// <param name="a_w_st">Weld throat length</param>
		/// <param name="f_u_st">Ultimate stress</param>
		/// <param name="beta_w_st">Weld corelation factor</param>
		public void SetData_Stiffener(bool aIsHoriStiff, double t_st, double b_st, double e_st, double f_y_st, double a_w_st, double f_u_st = double.NaN, double beta_w_st = double.NaN) {
			// Stores values only. f_u and beta_w default to NaN, which leaves a_st_req NaN in
			// DesignStiffener unless both are given, because Math.Max passes NaN through.
			isHorizontalStiffener = aIsHoriStiff;
			stiffenerThickness = t_st;
			stiffenerWidth = b_st;
			stiffenerWeldLeg = e_st;
			stiffenerYieldStrength = f_y_st;
			stiffenerWeldThroat = a_w_st;
			stiffenerUltimateStrength = f_u_st;
			stiffenerWeldCorrelation = beta_w_st;
		}
		/// <summary>
		/// The style selects the weld rule in DoCalculate: full penetration needs a throat of at
		/// least t_wp, and fillet welds need at least t_wp / √2.
		/// </summary>
		public void SetData_WebPlates(bool aIsLeft, bool aIsRight, double t_wp, double a_w_wp, EN1993_1_8.EWebPlateStyle aPlateStyle) {
			// assuming two plates with same dimension here !!!!
			webPlateLeft = aIsLeft;
			webPlateRight = aIsRight;
			webPlateThickness = t_wp;
			webPlateWeldThroat = a_w_wp;
			webPlateStyle = aPlateStyle;
		}
		/// <summary>
		/// gamma_M2 is needed only by DesignStiffener for the weld throat.
		/// </summary>
		public void SetData_SafetyFactors(double gamma_m0, double gamma_m1, double gamma_c, double gamma_m2 = double.NaN) {
			// safety factors
			gammaM0 = gamma_m0;
			gammaM1 = gamma_m1;
			gammaC = gamma_c;
			gammaM2 = gamma_m2;

			Set_DataSection(LNG.ST19);
		}
		/// <summary>
		/// Both stresses are read by DoCalculate, so this must be called before it.
		/// </summary>
		public void SetLoading(double aSigma_com_a_Ed, double aSigma_com_c_Ed) {
			// positive values mean compression!
			steelCompressionStress = aSigma_com_a_Ed;
			concreteCompressionStress = aSigma_com_c_Ed;
		}
		#endregion
		#region methods, data, results: internals
		public double ConcreteEffectiveWidth {  get { return webEffectiveWidth; }  }
		public double Lambda_p {  get { return lambdaP; }  }
		public double Rho {  get { return rho; }  }
		public double Omega {  get { return omega; }  }
		#endregion
		#region methods: calculation functions
		/// <summary>
		/// Example for a welded section with a = 0.005: r = √2 · 0.005 ≈ 0.00707. This value then
		/// enters the 2.5 (t_fc + r) spread of the effective width.
		/// </summary>
		private double RootRadius {
			get {
				// fillet radius, or its equivalent from the weld throat for welded sections
				if (columnSection.IsWelded)
					return Math.Sqrt(2) * columnWeldThroat;
				else
					return columnRootRadius;
			}
		}

		/// <summary>
		/// Runs in a fixed order: effective width, stress factors, web-plate changes to thickness
		/// and shear area, slenderness and rho, omega from beta, the resistances, the stiffener
		/// checks, then results and stiffness. Each step reads fields set by the ones before it.
		/// Effective width example with L0 = 0.2, t_fc = 0.02 and r = 0.018: 2.5 · 0.038 = 0.095 on
		/// each side gives 0.39, while at a column top with 0.05 extension the upper spread is
		/// 0.05, giving 0.345.
		/// </summary>
		protected override void DoCalculate() {
			// Steel elastic modulus; its value and the 2.35e8 reference strength below imply
			// stresses in Pa and lengths in m.
			const double E_w = 2.1e11;

			// effective width
			webEffectiveWidth = lengthL0 + 2.5 * (columnFlangeThickness + RootRadius) + ( isTopOfColumn ? Math.Min(2.5 * (columnFlangeThickness + RootRadius), columnExtensionAbove) : 2.5 * (columnFlangeThickness + RootRadius) );

			// initial values       
			stressReductionFactor = isEncased ? 1.0 : ( steelCompressionStress <= 0.7 * columnWebYieldStrength ? 1.0 : 1.7 - steelCompressionStress / columnWebYieldStrength );
			// k_c grows with concrete stress and is capped at 2: f_ck = 30e6, gamma_C = 1.5 and
			// 5e6 compression give 1.3 + 3.3 · 5/20 = 2.125, so 2 is used. The k_wc factor just
			// above is 1 for encased webs. Otherwise it drops once stress exceeds 0.7 f_y, e.g.
			// 300e6 on 355e6 gives 1.7 − 0.845 = 0.855.
			concreteStressFactor = isEncased ? Math.Min( 1.3 + 3.3 * concreteCompressionStress / (concreteStrength / gammaC), 2) : double.NaN;

			// Starts from the bare web thickness; the web-plate branch may enlarge it, and it then
			// feeds slenderness, omega, resistances and stiffness.
			effectiveWebThickness = columnWebThickness;

			// Extra shear area from web plates; it stays zero when no plate is set or a plate
			// check fails.
			double Aeffwc = 0;
			// A failed thickness check adds an error message and leaves the bare web values in
			// place, so the calculation continues without the plates.
			if ( WebPlatesDefined ) {
				checkWebPlateThickness = new RALDATIA.Library.Calculation.CCheckRes(LNG.ST26, "", LNG.ST27, webPlateThickness >= columnWebThickness, LNG.ST21, "", LNG.VERIFIED);
				if ( !checkWebPlateThickness.Passed )
					fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.Component, null, LNG.ST3));

				if ( checkWebPlateThickness.Passed ) {
					// Each weld style has its own throat requirement, and the weld must pass
					// before the plates are counted.
					if (webPlateStyle == EN1993_1_8.EWebPlateStyle.FullPenetrationWelds) {
						checkWebPlateWeld = new RALDATIA.Library.Calculation.CCheckRes(LNG.ST28, "", LNG.ST29, webPlateWeldThroat >= webPlateThickness, LNG.ST30, "", LNG.VERIFIED);
						if (!checkWebPlateWeld.Passed)
							fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.Component, null, LNG.ST5, CUnts.GetFormattedValuePlusUnit(EUnit.Length, webPlateThickness)));
					} else if (webPlateStyle == EN1993_1_8.EWebPlateStyle.FilletWelds) {
						checkWebPlateWeld = new RALDATIA.Library.Calculation.CCheckRes(LNG.ST31, "", LNG.ST32, webPlateWeldThroat >= webPlateThickness / Math.Sqrt(2), LNG.ST33, "", LNG.VERIFIED);
						if (!checkWebPlateWeld.Passed)
							fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.Component, null, LNG.ST5, CUnts.GetFormattedValuePlusUnit(EUnit.Length, webPlateThickness / Math.Sqrt(2))));
					}
					// Example with t_w = 0.01: plates on both sides give 0.02, and one plate gives
					// 0.015.
					if (checkWebPlateWeld.Passed) {
						if ( webPlateLeft && webPlateRight )
							// both sides
							effectiveWebThickness *= 2;
						else if ( webPlateLeft || webPlateRight )
							// one side
							effectiveWebThickness *= 1.5;
						// Fillet-welded plates lose 2 t_wp of depth, e.g. dw = 0.3 and t_wp =
						// 0.012 give 0.276. The added shear area multiplies this depth by the
						// column web thickness.
						webPlateEffectiveDepth = (webPlateStyle == EN1993_1_8.EWebPlateStyle.FilletWelds ? columnWebDepthDw - 2 * webPlateThickness : columnWebDepthDw);
						Aeffwc = webPlateEffectiveDepth * columnWebThickness;
					}
				}
			}

			// A_vc plus any plate area; it enters omega1 and omega2 through the ratio b_eff ·
			// t_eff / A_vc.
			effectiveShearArea = columnShearArea + Aeffwc;

			// Plate slenderness from b_eff, dw and f_y over E times the effective thickness
			// squared, so thicker webs or added plates lower it.
			lambdaP = 0.932 * Math.Sqrt( webEffectiveWidth * columnWebDepthDw * columnWebYieldStrength / ( E_w * effectiveWebThickness * effectiveWebThickness ) );
			// Up to 0.72 there is no reduction; e.g. lambdaP = 1.0 gives rho = (1.0 − 0.2) / 1.0 =
			// 0.8.
			rho = lambdaP <= 0.72 ? 1 : ( lambdaP - 0.2 ) / ( lambdaP * lambdaP );
			// omega1 and omega2 use the same squared ratio with factors 1.3 and 5.2, so for
			// positive inputs omega2 ≤ omega1 ≤ 1.
			omega1 = 1 / Math.Sqrt( 1 + 1.3 * Math.Pow( webEffectiveWidth * effectiveWebThickness / effectiveShearArea, 2 ) );
			omega2 = 1 / Math.Sqrt( 1 + 5.2 * Math.Pow( webEffectiveWidth * effectiveWebThickness / effectiveShearArea, 2 ) );
			// Piecewise in beta: 1 below 0.5, linear from 1 down to omega1 between 0.5 and 1, and
			// linear from omega1 to omega2 between 1 and 2. With omega1 = 0.8 and omega2 = 0.6,
			// beta 0.75 gives 0.8 + 2 · 0.25 · 0.2 = 0.9 and beta 1.5 gives 0.7. Negative, NaN and
			// above-2 values all fall to the last branch.
			if ( transformationBeta >= 0 && transformationBeta < 0.5 ) {
				omega = 1;
			} else if ( transformationBeta >= 0.5 && transformationBeta < 1 ) {
				omega = omega1 + 2 * ( 1 - transformationBeta ) * ( 1 - omega1 );
			} else if ( transformationBeta == 1 ) {
				omega = omega1;
			} else if ( transformationBeta > 1 && transformationBeta < 2 ) {
				omega = omega1 + ( transformationBeta - 1 ) * ( omega2 - omega1 );
			} else if ( transformationBeta == 2 ) {
				omega = omega2;
			} else {
				omega = 1 / Math.Sqrt(1 + 1.3 * Math.Pow(transformationBeta, 2) * Math.Pow(webEffectiveWidth * effectiveWebThickness / effectiveShearArea, 2)  );
			}
		    // The non-buckling resistance uses gamma_M0, and the buckling one adds rho and uses
		    // gamma_M1. Both scale with omega, k_wc, b_eff, t_eff and f_y.
		    resistanceNoBuckling = omega * stressReductionFactor * webEffectiveWidth * effectiveWebThickness * columnWebYieldStrength / gammaM0;
            resistanceBuckling = omega * stressReductionFactor * rho * webEffectiveWidth * effectiveWebThickness * columnWebYieldStrength / gammaM1;
		    // The concrete width uses t_fc without the root radius and deducts the stiffener
		    // thickness when horizontal stiffeners exist; it is NaN when the column is not
		    // encased.
		    concreteWidth = isEncased ? lengthL0 + 2.5 * columnFlangeThickness + ( isTopOfColumn ? Math.Min(2.5 * columnFlangeThickness, columnExtensionAbove) : 2.5 * columnFlangeThickness) - (isHorizontalStiffener ? stiffenerThickness : 0) : double.NaN;
		    // Concrete acts over the column width minus the effective web thickness. The term is 0
		    // when not encased, so it can be added below without a further test.
		    concreteResistance = isEncased ? ( 0.85 * concreteStressFactor * concreteWidth * ( columnWidth - effectiveWebThickness ) * concreteStrength / gammaC ) : 0;

            // stiffeners?
            if ( isHorizontalStiffener ) {
                // Outstand ratio (b_st − √2 a) / t_st compared with 14 √(2.35e8 / f_y); a failure
                // only adds a warning.
                checkStiffenerSlenderness = new RALDATIA.Library.Calculation.CCheckRes(LNG.ST34, "", LNG.ST35, ( stiffenerWidth - Math.Sqrt(2) * stiffenerWeldThroat ) / stiffenerThickness <= 14 * Math.Sqrt(2.35e8 / stiffenerYieldStrength), LNG.ST36, "", LNG.VERIFIED);
                if ( !checkStiffenerSlenderness.Passed )
                    fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.Component, null, LNG.ST6));

                // A stiffener weaker than the beam flange is reported as an error, while the other
                // three checks only warn.
                checkStiffenerStrength = new RALDATIA.Library.Calculation.CCheckRes(LNG.ST37, "", LNG.ST38, stiffenerYieldStrength >= beamYieldStrength, LNG.ST39, LNG.ST40, LNG.VERIFIED);
                if ( !checkStiffenerStrength.Passed )
                    fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.Component, null, LNG.ST7));

                // The 1e-5 tolerance lets a stiffener as thick as the beam flange pass despite
                // rounding.
                checkStiffenerThickness = new RALDATIA.Library.Calculation.CCheckRes(LNG.ST41, "", LNG.ST42, stiffenerThickness + 1e-5 >= beamFlangeThickness, LNG.ST43, LNG.ST40, LNG.VERIFIED);
                if ( !checkStiffenerThickness.Passed )
                    fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.Component, null, LNG.ST8));

                // The required outstand is half the beam flange width minus the column web
                // thickness, e.g. (0.2 − 0.01) / 2 = 0.095.
                checkStiffenerWidth = new RALDATIA.Library.Calculation.CCheckRes(LNG.ST44, "", LNG.ST45, stiffenerWidth + 1e-5 >= ( beamFlangeWidth - columnWebThickness ) / 2, LNG.ST46, "", LNG.VERIFIED);
                if ( !checkStiffenerWidth.Passed )
                    fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.Component, null, LNG.ST9));
            }

            // early results
            constructiveResistance = isHorizontalStiffener ? double.PositiveInfinity : Math.Min(resistanceNoBuckling, resistanceBuckling);
            // Stiffened joints report infinite resistance. Otherwise, encased webs take the
            // non-buckling resistance and unencased ones the smaller of the two. Because the
            // conditional binds looser than +, the concrete term sits inside the unstiffened
            // branch, where it is 0 unless encased.
            finalResistance = isHorizontalStiffener ? double.PositiveInfinity : ( isEncased ? resistanceNoBuckling : Math.Min(resistanceNoBuckling, resistanceBuckling) ) + concreteResistance;
            // outputs
            F_CWC_Rd_constr = constructiveResistance;
            F_CWC_Rd_final = finalResistance;
            EffectiveWidth = webEffectiveWidth;

            // final results
            steelStiffness = EN1993_1_8.ColumnWebCompressionStiffness(webEffectiveWidth, effectiveWebThickness, columnWebDepthD);
		    // Contact-plate connections scale the steel stiffness by the fixed factor below before
		    // it enters k_2 and the output.
		    if (isContactPlateConnection)
		        steelStiffness *= 0.28571428571428575;
		    // k_2c is computed in every case, even from NaN concrete inputs, but it is only added
		    // when the column is encased.
		    concreteStiffness = EN1994_1_1.k_2c(concreteModulus, E_w, concreteWidth, columnWidth, columnDepth, isContactPlateConnection);
            // Infinite with stiffeners; otherwise steel stiffness plus concrete stiffness for
            // encased columns.
            StiffnessK2 = isHorizontalStiffener ? double.PositiveInfinity : steelStiffness + (isEncased ? concreteStiffness : 0 );
		}

	    #endregion
		/// <summary>
		/// Needs DoCalculate first, since it reads resistanceNoBuckling and resistanceBuckling. The
		/// stiffener inputs from SetData_Stiffener and gamma_M0 and gamma_M2 must also be set.
		/// </summary>
		public void DesignStiffener(double F_CWC_Ed) {
			// Each stiffener carries half of the demand above the unstiffened resistance, e.g.
			// 500e3 against 300e3 gives 100e3.
			double F_hs_Ed = (F_CWC_Ed - Math.Min(resistanceNoBuckling, resistanceBuckling)) / 2;
			// Zero, negative or NaN stiffener force means no stiffener is needed, so all three
			// requirements become 0.
			if ( !(F_hs_Ed > 0) ) {
				t_st_req = 0;
				h_st_req = 0;
				a_st_req = 0;
				return;
			}
			// r4 = dw + e is the height limit tested below, and r3 = h / 3 is the minimum height.
			double r4 = columnWebDepthDw + stiffenerWeldLeg;
			double r3 = columnDepth / 3.0;
			// Thickness comes from yield over the net width b_st − e and does not go below the
			// given thickness. For example, F = 100e3, gamma_M0 = 1, b = 0.1, e = 0.02 and f_y =
			// 355e6 give about 0.0035, so a given 0.01 stays.
			t_st_req = F_hs_Ed * gammaM0 / ( ( stiffenerWidth - stiffenerWeldLeg ) * stiffenerYieldStrength);
			t_st_req = Math.Max(stiffenerThickness, t_st_req );
			// The height is the largest of three strength-based expressions and h / 3, each using
			// the thickness just fixed.
			h_st_req = 9 / ( 2 * Math.Sqrt( 3 ) ) * F_hs_Ed * ( stiffenerWidth + stiffenerWeldLeg ) * gammaM0 / ( ( stiffenerWidth - stiffenerWeldLeg) * stiffenerYieldStrength * t_st_req ) - stiffenerWeldLeg / 2;
			h_st_req = Math.Max( h_st_req, 6 / Math.Sqrt( 3 ) * F_hs_Ed * gammaM0 / ( stiffenerYieldStrength * t_st_req ) );
			h_st_req = Math.Max(h_st_req, Math.Sqrt(3) / ( 4 * Math.Sqrt(stiffenerYieldStrength * t_st_req) ) * Math.Sqrt(8 * ( stiffenerWidth + stiffenerWeldLeg ) * F_hs_Ed * gammaM0 + 3 * Math.Pow(stiffenerWeldLeg, 2) * stiffenerYieldStrength * t_st_req) + stiffenerWeldLeg / 4 );
			h_st_req = Math.Max( h_st_req, r3 );
			// When the height exceeds r4, it is set to r4 + e, and the thickness is raised so that
			// bending and shear still fit within that height.
			if ( h_st_req > r4 ) {
				h_st_req = r4 + stiffenerWeldLeg;
				t_st_req = Math.Max( t_st_req, Math.Sqrt(3) / 2 * F_hs_Ed * gammaM0 * ( stiffenerWidth + stiffenerWeldLeg) / ( h_st_req * ( stiffenerWidth - stiffenerWeldLeg ) * stiffenerYieldStrength ) );
				t_st_req = Math.Max( t_st_req, Math.Sqrt(3) * F_hs_Ed * gammaM0 / ( ( h_st_req - 2 * stiffenerWeldLeg ) * stiffenerYieldStrength ) );
			}
			// Shear area weld
			double r1, r2;
			// Weld shear stresses from the force split over two welds along the net length b_st −
			// e.
			r1 = r2 = F_hs_Ed / (2 * Math.Sqrt(2) ) / (stiffenerWidth - stiffenerWeldLeg);
			// stress ratio due to bending moment
			double xx1, xx2, xx3, xx4;
			// Same limit test as above. With a positive weld leg the capped height r4 + e still
			// exceeds r4, so the capped case takes this branch.
			if (h_st_req > r4) {
				xx1 = F_hs_Ed / 2 * ( stiffenerWidth + stiffenerWeldLeg ) / 2 / h_st_req / ( stiffenerWidth - stiffenerWeldLeg );   // bending only (e = 0)
				xx2 = F_hs_Ed / 2 / ( h_st_req - 2 * stiffenerWeldLeg );                     // transverse loads only
				xx3 = xx4 = 0;
			} else {
				xx1 = F_hs_Ed / 2 * 3 / 2 * ( stiffenerWidth + stiffenerWeldLeg ) / ( 2 * h_st_req + stiffenerWeldLeg ) / ( stiffenerWidth - stiffenerWeldLeg ) ;
				xx2 = F_hs_Ed / 2 / (h_st_req - stiffenerWeldLeg);
				double xx = F_hs_Ed / Math.Sqrt(2) * 3 / 2 * (stiffenerWidth + stiffenerWeldLeg) / ( 2 * h_st_req + stiffenerWeldLeg) / ( h_st_req - stiffenerWeldLeg );
				xx3 = xx4 = xx;
			}
			// The throat comes from the combined stress √(σ² + 3(τ² + τ²)) times beta_w · gamma_M2
			// / f_u for two stress states. The larger result is taken, with a floor of 0.003.
			a_st_req = Math.Sqrt( Math.Pow(r1, 2) + 3 * ( Math.Pow(r2, 2) + Math.Pow(xx1, 2) ) ) * stiffenerWeldCorrelation * gammaM2 / stiffenerUltimateStrength;
			a_st_req = Math.Max(a_st_req, Math.Sqrt( Math.Pow(xx3, 2) + 3 * (Math.Pow(xx4, 2) + Math.Pow(xx2, 2)) ) * stiffenerWeldCorrelation * gammaM2 / stiffenerUltimateStrength);
			a_st_req = Math.Max(a_st_req, 0.003);
		}
		#region methods: output
		/// <summary>
		/// Writes one of three sections. Data lists the column and notes plates or stiffeners,
		/// Loading writes nothing, and Results prints messages and the values stored by
		/// DoCalculate.
		/// </summary>
		protected override void DoOutput(FW.DocumentOutputLib.IDocumentOutput aOutput, EOutputSection aOutputSection) {
			// scope
			string aHeaderStr;
			if (aOutputSection == EOutputSection.Data) {
				// scope        
				aHeaderStr = CLng.TranslateString(CLng.EDest.Output, LNG.ST10);
				IHeading aHeader = aOutput.AddHeading(aHeaderStr);

				// column
				columnSection.Output(aOutput);
				// contact plates
				if (WebPlatesDefined) {
					aHeaderStr = CLng.TranslateString(CLng.EDest.Output, LNG.ST12);
					IHeading aHeader3 = aOutput.AddHeading(aHeaderStr);
					IText aText4 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.THICKNESS, webPlateThickness, CUnts.GetUnit(EUnit.Length), LNG.AND_COLUMN_WEB_THICKNESS, ""));
				}
				// stiffeners
				if ( isHorizontalStiffener ) {
					aHeaderStr = CLng.TranslateString(CLng.EDest.Output, LNG.ST15);
					IHeading aHeader4 = aOutput.AddHeading(aHeaderStr);
					IText aText5 = aOutput.AddText(CLng.TranslateString(CLng.EDest.Output, LNG.ST14)).SetColor(Color.Orange);
				}
			} else if (aOutputSection == EOutputSection.Loading) {
				// nothing
			} else if (aOutputSection == EOutputSection.Results) {
				// scope
				fMessages.Output(aOutput, LNG.ST2);

				// code value
				if ( WebPlatesDefined ) {
					IText aText2 = aOutput.AddText(CLng.TranslateString(CLng.EDest.Output, LNG.ST75)).SetColor(Color.Orange);
				}

				// The resistance block is skipped for stiffness-only runs; effective width and
				// stiffness are printed in either case.
				if (!forStiffnessOnly ) {
					IText aText3 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST23, transformationBeta, CUnts.GetUnit(EUnit.Plain), LNG.BETA_LOWER, ""));
					if ( betaAssumedAs1 )
						aOutput.AddText(string.Format(LNG.AS_LABEL_ASSUMED, CLng.TranslateString(CLng.EDest.Output, LNG.BEAM)));


					IText aText5 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST25, steelCompressionStress, CUnts.GetUnit(EUnit.Stress), LNG.N_C_E_D_T, ""));
					if ( isEncased )
						aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST76, concreteCompressionStress, CUnts.GetUnit(EUnit.Stress), LNG.N_C_E_D_C, ""));

					IText aText4 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST58, lengthL0, CUnts.GetUnit(EUnit.Length), LNG.L_LOWER, ""));
					IText aText6 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST24, effectiveShearArea, CUnts.GetUnit(EUnit.Distance), LNG.N_TC, ""));
					IText aText7 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST59, columnWebDepthDw, CUnts.GetUnit(EUnit.Length), LNG.DW_LOWER, ""));
					IText aText8 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST55, webEffectiveWidth, CUnts.GetUnit(EUnit.Length), LNG.BETA, LNG.GEN_CASE_OF_PADDING_PLATES_OR_WELDED_SOLUTION));
					if ( WebPlatesDefined ) {
						IText aText9 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST73, effectiveWebThickness, CUnts.GetUnit(EUnit.Length), LNG.X, LNG.REFINED_BXP_METHOD));
					}
					// Slenderness and rho are printed only for unencased webs, matching
					// finalResistance, which ignores buckling for encased ones.
					if (!isEncased) // not encased
					{
						IText aText10 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST52, lambdaP, CUnts.GetUnit(EUnit.Plain), LNG.LAMBDA, LNG.SLENDERNESS_FACTOR));
						IText aText11 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST53, rho, CUnts.GetUnit(EUnit.Plain), LNG.ST_LOWER, LNG.REDUCTION_FACTOR));
					}
					IText aText12 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST44, omega1, CUnts.GetUnit(EUnit.Plain), LNG.ST20, LNG.REDUCTION_FACTOR));
					IText aText13 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST45, omega2, CUnts.GetUnit(EUnit.Plain), LNG.ST21, LNG.REDUCTION_FACTOR));
					IText aText14 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST46, omega, CUnts.GetUnit(EUnit.Plain), LNG.OMEGA, LNG.REDUCTION_FACTOR));
					IText aText15 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST21, stressReductionFactor, CUnts.GetUnit(EUnit.Plain), LNG.OME_FS, LNG.SERVICE_SAFETY_FACTOR));
					IText aText16 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST47, resistanceNoBuckling, CUnts.GetUnit(EUnit.Force), LNG.F_C_RD_FR, LNG.TENSILE_RESISTANCE));
					if (!isEncased) // not encased
					{
						IText aText17 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST48, resistanceBuckling, CUnts.GetUnit(EUnit.Force), LNG.F_C_RD_FC, LNG.TENSILE_RESISTANCE));
					}
					// The stiffener check results exist only if isHorizontalStiffener was already
					// true when DoCalculate ran, so this guard relies on the flag not changing in
					// between.
					if ( isHorizontalStiffener ) {
						// The heading level is raised for this sub-block and lowered afterwards,
						// so the two calls must stay paired.
						int col = aOutput.IncHeadingLevel();
						IHeading aHeader9 = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, LNG.ST72));
						IText aText18 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST41, stiffenerWidth, CUnts.GetUnit(EUnit.Length), LNG.ST40, ""));
						IText aText19 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST36, stiffenerThickness, CUnts.GetUnit(EUnit.Length), LNG.ST28, ""));
						IText aText20 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST37, stiffenerYieldStrength, CUnts.GetUnit(EUnit.Stress), LNG.ST20, ""));
						IText aText21 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST35, stiffenerWeldThroat, CUnts.GetUnit(EUnit.Length), LNG.ST27, ""));
						IText aText22 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST26, beamFlangeWidth, CUnts.GetUnit(EUnit.Length), LNG.ST18, ""));
						IText aText23 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST38, beamYieldStrength, CUnts.GetUnit(EUnit.Stress), LNG.ST19, ""));
						IText aText24 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST31, beamFlangeThickness, CUnts.GetUnit(EUnit.Length), LNG.ST17, ""));
						IContentElement aText26 = aOutput.AddText(checkStiffenerSlenderness.ToLongString(CLng.EDest.Output)).SetColor(checkStiffenerSlenderness.Passed ? Color.Green : Color.Red).SetDistanceAfter(4);
						IContentElement aText27 = aOutput.AddText(checkStiffenerStrength.ToLongString(CLng.EDest.Output)).SetColor(checkStiffenerStrength.Passed ? Color.Green : Color.Red).SetDistanceAfter(4);
						IContentElement aText28 = aOutput.AddText(checkStiffenerThickness.ToLongString(CLng.EDest.Output)).SetColor(checkStiffenerThickness.Passed ? Color.Green : Color.Red).SetDistanceAfter(4);
						IContentElement aText29 = aOutput.AddText(checkStiffenerWidth.ToLongString(CLng.EDest.Output)).SetColor(checkStiffenerWidth.Passed ? Color.Green : Color.Red).SetDistanceAfter(4);
						int bol = aOutput.DecHeadingLevel();
					}
					// Same paired raise and lower of the heading level as the stiffener block.
					if ( isEncased ) {
						aOutput.IncHeadingLevel();
						IHeading aHeader10 = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, "Encased column"));
						IText aText30 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST29, concreteModulus, CUnts.GetUnit(EUnit.Stress), LNG.ST11, ""));
						IText aText31 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST33, concreteStressFactor, CUnts.GetUnit(EUnit.Plain), LNG.L, LNG.PLATE_WIDTH_ACCORDING_TO_EN_1994_1_1_8_1_2_2));
						IText aText32 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST34, concreteWidth, CUnts.GetUnit(EUnit.Length), LNG.P_LOWER, ""));
						IText aText33 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST32, concreteResistance, CUnts.GetUnit(EUnit.Force), LNG.ST13, LNG.BASIC_VARIABLE_DEFINITION));
						int bwv = aOutput.DecHeadingLevel();
					}
					// finalResistance is shown in bold as the governing value, followed by the
					// effective thickness and dw.
					IText aText35 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST54, finalResistance, CUnts.GetUnit(EUnit.Force), "F<sub>c,Rd</sub>", "")).SetBold(true);
					IText aText34 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST56, effectiveWebThickness, CUnts.GetUnit(EUnit.Length), LNG.T_WP, ""));
					IText aText39 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST59, columnWebDepthDw, CUnts.GetUnit(EUnit.Length), LNG.DW_LOWER, ""));
				}
				IText aText40 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST55, webEffectiveWidth, CUnts.GetUnit(EUnit.Length), LNG.BETA, LNG.GEN_CASE_OF_PADDING_PLATES_OR_WELDED_SOLUTION));
				if (isEncased) {
					IText aText36 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST39, concreteStiffness, CUnts.GetUnit(EUnit.Unitless), "k", LNG.STIFFNESS_K_2_C_OF_A_BEAM_INVOLVED_IN_CONNECTION));
				}
				// The steel stiffness is printed as computed, including any contact-plate factor.
				// The bold k_2 is the total returned by InitialStiffness.
				IText aText37 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.ST30, steelStiffness, CUnts.GetUnit(EUnit.Unitless), LNG.K_2_LOWER, LNG.BASIC_COMPONENT_STIFFNESS_COEFFICIENT));
				IText aText38 = aOutput.AddText(CDoubleRes.ToOutputStr(LNG.STIFFNESS_K_2, StiffnessK2, CUnts.GetUnit(EUnit.Unitless), LNG.K_2, "")).SetBold(true);

			}
		}
		#endregion
	}
}
