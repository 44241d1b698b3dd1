/*
 * Checks a fin-plate beam-to-column joint one load case at a time. BeamColumnJoint gathers plate,
 * bolt, weld and contact-plate data through four setters. DoPrepare builds the beam-flange and
 * contact-plate components. DoCalculate then derives two things: the moment resistance and
 * stiffness of the flange connection, and the shear resistance of the bolted plate as the minimum
 * of twelve checks. Per-case results go into dictionaries keyed by load-case index, while many
 * single-valued fields are overwritten on every DoCalculate call. DoOutput reads those values back
 * for the data-check, construction-state and output report sections, so it relies on the setters,
 * DoPrepare and DoCalculate having run first.
 */
namespace App.Joints
{
	using System;
	using System.Collections.Generic;
	using FW;
	using RALDATIA.Eurocode;
	using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;
	using RALDATIA.Eurocode.Components;
	using FW.DocumentOutputLib;
	using RALDATIA.Library.Calculation;
	using RALDATIA.Library.Helper;
	using RALDATIA.Library.Language;
	using RALDATIA.Library.Messages;
	using RALDATIA.Library.Units;
	using CRect_Section = RALDATIA.Eurocode.EN1993_App.CRect_Section;
	using CBoltPattern = RALDATIA.Eurocode.EN1993_App.CBoltPattern;
	
	/// <summary>
	/// Fields in the Indata region are written only by the four Set... methods, and the calculation
	/// fields only by DoCalculate, so the report sections that print them must come after both.
	/// </summary>
	[LanguageClass()]
	internal class BeamColumnJoint : EurocodeJointBase
	{
		
		#region Indata components
		/// <summary>
		/// The section object is kept whole, besides the copied b, h, f_y and f_u, because
		/// DoCalculate reads its Steelgrade and h and DoOutput prints it.
		/// </summary>
		CRect_Section finPlateSection;
		/// <summary>
		/// Plate length from the column face as passed to SetSectionData. DoCalculate subtracts the
		/// edge distance and bolt spread from it to get the bolt eccentricity and the beam end
		/// distance.
		/// </summary>
		double plateOffset;
		double plateTopOffset;
		double plateYieldStrength;
		double plateHeight;
		double plateThickness;
		double plateUltimateStrength;
		CBoltPattern boltPattern;
		double verticalEdgeDistance;
		double horizontalEdgeDistance;
		int boltRows;
		int boltColumns;
		/// <summary>
		/// Always n1 times n2. The bolt-group, bearing and block formulas branch only on
		/// boltColumns being 1 or 2.
		/// </summary>
		int boltCount;
		/// <summary>
		/// First entry of p1, or NaN when the pattern has no vertical spacing. Only p1[0] and p2[0]
		/// are read, so each pitch is taken as the first spacing alone.
		/// </summary>
		double verticalPitch;
		
		double horizontalPitch;
		/// <summary>
		/// Polar moment of the bolt group, set in SetBoltData and used only by the two-column
		/// bolt-group and bearing formulas.
		/// </summary>
		double boltPolarMoment;
		double holeDiameter;
		double boltDiameter;
		double boltUltimateStrength;
		
		double boltShearArea;
		double boltTensileArea;
		/// <summary>
		/// Distance from the lowest bolt row to the bottom edge of the plate, used as the end or
		/// edge distance in both plate bearing calls.
		/// </summary>
		double bottomEdgeDistance;
		RALDATIA.Eurocode.EN1993_App.CWeld plateWeld;
		
		double weldThroat;
		CRect_Section webPlateSection;
		
		double flangeConnectionWidth;
		double contactPlateWidth;
		double contactPlateHeight;
		double contactPlateThickness;
		double contactPlateYieldStrength;
		#endregion
		
		#region Dynamic components
		/// <summary>
		/// Column web components keyed by load-case index; filled only for BF joints, one entry per
		/// DoCalculate call.
		/// </summary>
		private Dictionary<int, CColumnWebInShear_Cpnt> columnWebShear;
		private Dictionary<int, CColumnWebInCompression_Cpnt> columnWebCompression;
		/// <summary>
		/// One slab reinforcement component per load case, created for every joint configuration.
		/// </summary>
		private Dictionary<int, CSlabReinforcement_Cpnt> slabReinforcement = new Dictionary<int, CSlabReinforcement_Cpnt>();
		private CBeamFlangeAndWebInCompression_Cpnt beamFlangeCompression;
		private CContactPlateInCompression_Cpnt contactPlateCompression;
		#endregion
		
		#region Calculation variables
		/// <summary>
		/// Lever arm of the slab reinforcement. It is multiplied by the flange force for the moment
		/// resistance and squared for the initial stiffness.
		/// </summary>
		double leverArm;
		double secondaryLeverArm;
		
		private Dictionary<int, double> columnWebShearResistance = new Dictionary<int, double>();
		private Dictionary<int, double> columnWebShearStiffness = new Dictionary<int, double>();
		private Dictionary<int, double>		columnWebCompressionResistance = new Dictionary<int, double>();
		private Dictionary<int, double> columnWebCompressionStiffness = new Dictionary<int, double>();
		double beamFlangeResistance;
		const double beamFlangeStiffness = double.PositiveInfinity;
		private Dictionary<int, double> slabReinforcementResistance = new Dictionary<int, double>();
		private Dictionary<int, double> slabReinforcementStiffness = new Dictionary<int, double>();
		double contactPlateResistance;
		const double contactPlateStiffness = double.PositiveInfinity;
		private Dictionary<int, double>		compressionResistance = new Dictionary<int, double>();
		private Dictionary<int, double>		flangeForce = new Dictionary<int, double>();
		private Dictionary<int, double> momentResistance = new Dictionary<int, double>();
		private Dictionary<int, double> connectionShearResistance = new Dictionary<int, double>();
		private Dictionary<int, double> initialStiffness = new Dictionary<int, double>();
		private Dictionary<int, double> secantStiffness = new Dictionary<int, double>();
		/// <summary>
		/// Position from 1 to 12 of the governing shear check, or 0 when the minimum is not found
		/// in the array. It is a single field overwritten on each DoCalculate call, so the report
		/// shows the value from the last load case calculated.
		/// </summary>
		int governingCheck;
		
		double boltEccentricity;
		/// <summary>
		/// Result of the arcsine and arctangent expression in DoCalculate, in radians. It stays
		/// positive infinity when the check is skipped or when the arcsine argument would exceed 1.
		/// </summary>
		double rotationAngle;
		double contactGap;
		double plateBottomDistance;
		double weldCorrelationFactor;
		CCheckRes	rotationCheck;
		CCheckRes	weldCheck;
		double requiredWeldThroat;
		double boltGroupResistance;
		double boltShearResistance;
		CCalcRess boltShearResults;
		double plateBearingFactorVertical;
		double plateBearingFactorHorizontal;
		double plateBearingResistance;
		double plateBearingVertical;
		double plateBearingHorizontal;
		CCalcRess	plateBearingVerticalResults;
		CCalcRess	plateBearingHorizontalResults;
		
		double plateGrossShearResistance;
		double plateNetShearArea;
		double plateNetShearResistance;
		double plateBlockTearingSingle;
		double plateBlockTearingDouble;
		double plateBlockTearingResistance;
		double plateBlockTensionArea;
		double plateBlockShearArea;
		double plateBlockTensionAreaDouble;
		double plateBlockShearAreaDouble;
		double plateBendingResistance;
		double plateSectionModulus;
		double plateBucklingResistance;
		double plateBucklingLength;
		double plateSlenderness;
		double plateBucklingStrength;
		
		double beamWebBearingResistance;
		double beamWebBearingVertical;
		double beamWebBearingHorizontal;
		double beamWebBearingFactorVertical;
		double beamWebBearingFactorHorizontal;
		CCalcRess	beamWebBearingVerticalResults;
		CCalcRess	beamWebBearingHorizontalResults;
		
		double beamWebShearResistance;
		double beamShearArea;
		double beamWebNetShearResistance;
		double beamNetShearArea;
		double beamBlockTearingResistance;
		double beamTopEdgeDistance;
		double beamEndDistance;
		double beamBlockTensionArea;
		double beamBlockShearArea;
		NotchedBeamSectionInBendingAndShear_Cpnt notchedBeamCheck;
		double notchedBeamResistance;
		#endregion

		internal BeamColumnJoint( 
			string aRef, 
			string aName, 
			CMessages aMessages) : base(aRef, aName, aMessages)
		{
			// These two dictionaries are built here, while the others use field initialisers.
			// Either way all start empty and grow by one entry per load case.
			columnWebShear = new Dictionary<int, RALDATIA.Eurocode.Components.CColumnWebInShear_Cpnt>();
			columnWebCompression = new Dictionary<int, RALDATIA.Eurocode.Components.CColumnWebInCompression_Cpnt>();
			
			#region Add indata sections
			// Registers the four input sections: plate, bolts, weld and contact plate, in that
			// order. Each setter later marks its own section with Set_DataSection using the same
			// resource key.
			this.Add_DataSection(ResourceLoader.arr(49502), RALDATIA.Library.Calculation.CCalculation.EAction.ShellDefaultValues);
			this.Add_DataSection(ResourceLoader.arr(13943), RALDATIA.Library.Calculation.CCalculation.EAction.ShellDefaultValues);
			this.Add_DataSection(ResourceLoader.arr(29840), RALDATIA.Library.Calculation.CCalculation.EAction.ShellDefaultValues);
			this.Add_DataSection(ResourceLoader.arr(49519), RALDATIA.Library.Calculation.CCalculation.EAction.ShellDefaultValues);
			#endregion
		} //end constructor
		
		/// <summary>
		/// The fin plate (as CCalc_FP.SetSectionData: b is the thickness, h the height), its
		/// length from the column face and its offset from the top of the beam.
		/// </summary>
		internal void SetSectionData(CRect_Section aPlate, double aPlateLength, double aPlateTopOffset)
		{
			// Copies the plate dimensions and strengths into scalar fields, so DoCalculate and
			// DoOutput read them without going back to the section object.
			finPlateSection = aPlate;
			plateThickness = aPlate.b;
			plateHeight = aPlate.h;
			plateYieldStrength = aPlate.f_y;
			plateUltimateStrength = aPlate.f_u;
			plateOffset = aPlateLength;
			plateTopOffset = aPlateTopOffset;
			// Elastic modulus t·h²/6; for example, t = 10 and h = 230 give 10·52900/6 ≈ 88167.
			// Used by the bending and buckling checks.
			plateSectionModulus = plateThickness * plateHeight * plateHeight / 6d;
			this.Set_DataSection(ResourceLoader.arr(49502));
		}

		/// <summary>
		/// The bolts of the fin plate (as CCalc_FP.SetBoltData): n1 rows at p1, n2 columns at p2,
		/// edge distances e2 (horizontal) and e1 (vertical).
		/// </summary>
		internal void SetBoltData(CBoltPattern aBolts, double aE2, double aE1)
		{
			boltPattern = aBolts;
			horizontalEdgeDistance = aE2;
			verticalEdgeDistance = aE1;
			boltRows = aBolts.n1;
			boltColumns = aBolts.n2;
			boltCount = aBolts.n1 * aBolts.n2;
			// A pattern with a single row may have an empty p1, leaving NaN here; the polar moment
			// below then drops its row term.
			verticalPitch = aBolts.p1.Length != 0 ? aBolts.p1[0] : double.NaN;
			horizontalPitch = aBolts.p2.Length != 0 ? aBolts.p2[0] : double.NaN;
			// Worked example for 3 rows, p2 = 60, p1 = 70: 3/2·3600 = 5400, plus 1/6·3·8·4900 =
			// 19600, total 25000. If p2 is empty, horizontalPitch is NaN and so is this sum; only
			// the two-column formulas read it.
			boltPolarMoment = boltRows / 2d * horizontalPitch * horizontalPitch
				+ (double.IsNaN(verticalPitch) ? 0d : 1d / 6d * boltRows * (boltRows * boltRows - 1) * verticalPitch * verticalPitch);
			boltDiameter = aBolts.d;
			holeDiameter = aBolts.d_0;
			// Looked up from the bolt class for the report only. The shear resistance itself is
			// computed from the bolt class by F_v_Rd in DoCalculate.
			boltUltimateStrength = EN1993_1_8.GetBoltUltimateStrength(aBolts.BoltClass, null);
			boltShearArea = aBolts.A;
			boltTensileArea = aBolts.A_s;
			this.Set_DataSection(ResourceLoader.arr(13943));
		}

		internal void SetWeldData(RALDATIA.Eurocode.EN1993_App.CWeld aWeld)
		{
			plateWeld = aWeld;
			// Only the throat a_w enters the calculation, where it is compared with the required
			// throat. The weld object is kept for the data-check output.
			weldThroat = aWeld.a_w;
			this.Set_DataSection(ResourceLoader.arr(29840));
		}

		/// <summary>
		/// The contact plate below the beam: b is its thickness (also the gap between beam and
		/// column), h its width; aHeight its height.
		/// </summary>
		internal void SetContactPlate(CRect_Section aContactPlate, double aHeight)
		{
			// Thickness doubles as contactGap in DoCalculate and adds to the beam flange thickness
			// for the column web width. DoPrepare copies height, width, thickness and f_y into the
			// contact plate component, so this setter must run before DoPrepare.
			webPlateSection = aContactPlate;
			contactPlateThickness = aContactPlate.b;
			contactPlateHeight = aContactPlate.h;
			contactPlateYieldStrength = aContactPlate.f_y;
			contactPlateWidth = aHeight;
			this.Set_DataSection(ResourceLoader.arr(49519));
		}

		/// <summary>
		/// Gathers the components in a fixed order: column web shear per load case, column web
		/// compression per load case, beam flange, contact plate, then slab reinforcement per load
		/// case. The two single components exist only after DoPrepare.
		/// </summary>
		protected override RALDATIA.Eurocode.Components.CComponent[] GetAllComponents()
		{
			List<CComponent> components = new List<CComponent>();
			
			foreach (KeyValuePair<int, CColumnWebInShear_Cpnt> val in columnWebShear)
			{
				components.Add(val.Value);
			}
			
			foreach (KeyValuePair<int, CColumnWebInCompression_Cpnt> val in columnWebCompression)
			{
				components.Add(val.Value);
			}
			
			components.Add(beamFlangeCompression);
			components.Add(contactPlateCompression);
			
			foreach (KeyValuePair<int, CSlabReinforcement_Cpnt> val in slabReinforcement)
			{
				components.Add(val.Value);
			}
			
			return components.ToArray();
		}
		
		/// <summary>
		/// Base preparation runs first. A missing beam or column section then aborts with the same
		/// message before any component is built on it.
		/// </summary>
		protected override void DoPrepare()
		{
			base.DoPrepare();
			
			if (BeamSection == null) { throw new RALDATIA.Library.Messages.CException(ResourceLoader.arr(1618)); }

			if (ColumnSection == null) { throw new RALDATIA.Library.Messages.CException(ResourceLoader.arr(1618)); }
			
			// The beam flange and contact plate components are built once here, from inputs that
			// do not depend on the load case. DoCalculate only calls Calculate on them for each
			// load case.
			this.beamFlangeCompression = new CBeamFlangeAndWebInCompression_Cpnt(ResourceLoader.arr(29865), "", this.fLog);
			this.beamFlangeCompression.SetData_Beam_IH(this.BeamSection, 0);
			this.beamFlangeCompression.SetData_SafetyFactors(this.fGamma_M0);
			
			this.contactPlateCompression = new CContactPlateInCompression_Cpnt(ResourceLoader.arr(29874), "", this.fLog);
			// Column data, encasement, bottom stiffener and its width b_st, and the joint
			// configuration are set before the beam and the contact plate geometry.
			this.contactPlateCompression.SetData_SuppMember_IH(this.ColumnSection,this.IsEncased,this.IsBottomStiff,this.b_st,this.JointConfig);
			this.contactPlateCompression.SetData_Beam_IH(this.BeamSection);
			this.contactPlateCompression.SetData_ContactPlate(this.contactPlateHeight, this.contactPlateWidth, this.contactPlateThickness, this.contactPlateYieldStrength);
			this.contactPlateCompression.SetData_SafetyFactors(this.fGamma_M0);
		}

		/// <summary>
		/// Adds no checks beyond the base class.
		/// </summary>
		protected override void DoDataCheck()
		{
			base.DoDataCheck();
		}
		
		/// <summary>
		/// Runs once per load case index aLc in three stages. First the flange connection (column
		/// web for BF, beam flange, slab, contact plate) gives moment resistance and stiffness.
		/// Then come the fin plate and beam web shear checks, and last the main results. Per-case
		/// values go into dictionaries; scalar fields are overwritten on each call.
		/// </summary>
		protected override void DoCalculate(int aLc)
		{
			// For example, h_b = 0.4, t_f_b = 0.02, slab depth 0.12, haunch 0 and a_cs = 0.03 give
			// 0.4 − 0.01 + 0.12 + 0 − 0.03 = 0.48.
			leverArm = h_b - 0.5*t_f_b + SlabDepth + SlabHaunchHeight - a_cs;
			// Leaves out the slab depth and a_cs; the same inputs give 0.39. Only the column web
			// shear component receives it.
			secondaryLeverArm = h_b - 0.5*t_f_b + SlabHaunchHeight;
			
			// Column web components exist only for BF joints. For other configurations their
			// dictionaries get no entry for this load case, and the code below reads them only in
			// BF branches.
			if (JointConfig == EJointConfig2.BF)
			{
				CColumnWebInShear_Cpnt columnWebShearCpnt = new CColumnWebInShear_Cpnt(ResourceLoader.arr(29924), "", fLog);
				// Dictionary.Add throws when the key already exists, so DoCalculate must run at
				// most once per load-case index unless the dictionaries are cleared.
				columnWebShear.Add(aLc, columnWebShearCpnt);
			
				// Beta(aLc) and N_j_c2_Ed(aLc) carry this load case; both lever arms come from
				// above.
				columnWebShearCpnt.SetData_General(Beta(aLc), leverArm, secondaryLeverArm, N_j_c2_Ed(aLc), true, true, false, true);
				columnWebShearCpnt.SetData_Column_IH(ColumnSection, IsTopOfColumn, IsEncased, f_ck_c, E_cm_c, 2.1e+11);
				columnWebShearCpnt.SetData_Stiffener(IsBottomStiff, IsTopStiff, IsDiagStiff, t_st, b_st, e_st, f_y_st, d_st, a_w_st);
				columnWebShearCpnt.SetData_WebPlates(IsLeftWebPlate, IsRightWebPlate, t_wp, a_w_wp, WebPlateStyle);
				columnWebShearCpnt.SetData_SafetyFactors(fGamma_M0, fGamma_M2, fGamma_c);
				columnWebShearCpnt.Calculate();
			
				// Final resistance and KFactor are stored per load case for the compression
				// minimum, the stiffness sum and the flange table in the report.
				columnWebShearResistance.Add(aLc, columnWebShearCpnt.F_CWS_Rd_final);
				columnWebShearStiffness.Add(aLc, columnWebShearCpnt.KFactor);
				
				CColumnWebInCompression_Cpnt columnWebCompressionCpnt = new CColumnWebInCompression_Cpnt(ResourceLoader.arr(29931), "", fLog);
				columnWebCompression.Add(aLc, columnWebCompressionCpnt);
			
				// Effective width is the smaller of (beam flange thickness plus contact plate
				// thickness) and the contact plate width. For example, 0.015 + 0.010 = 0.025
				// against 0.2 gives 0.025.
				columnWebCompressionCpnt.SetData_General(Math.Min(t_f_b + contactPlateThickness, contactPlateWidth), Beta(aLc), true, false, false);
				columnWebCompressionCpnt.SetData_Beam_IH(BeamSection);
				columnWebCompressionCpnt.SetData_Column_IH(ColumnSection, false, double.NaN, IsEncased, f_ck_c, E_cm_c);
				columnWebCompressionCpnt.SetData_Stiffener(IsBottomStiff, t_st, b_st, e_st, f_y_st, a_w_st, double.NaN, double.NaN);
				columnWebCompressionCpnt.SetData_WebPlates(IsLeftWebPlate, IsRightWebPlate, t_wp, a_w_wp, WebPlateStyle);
				columnWebCompressionCpnt.SetData_SafetyFactors(fGamma_M0, fGamma_M1, fGamma_c, double.NaN);
				columnWebCompressionCpnt.SetLoading(sigma_com_a_Ed(aLc), sigma_com_c_Ed(aLc));
				columnWebCompressionCpnt.Calculate();
			
				columnWebCompressionResistance.Add(aLc, columnWebCompressionCpnt.F_CWC_Rd_final);
				columnWebCompressionStiffness.Add(aLc, columnWebCompressionCpnt.InitialStiffness);
			}
			
			// Recalculated for each load case on the same component, so beamFlangeResistance holds
			// the latest result.
			beamFlangeCompression.Calculate();
			beamFlangeResistance = beamFlangeCompression.DesignResistance;
			
			// Created for every configuration, so both slab dictionaries always have an entry for
			// this load case, which the flange force below relies on.
			CSlabReinforcement_Cpnt slabReinforcementCpnt = new CSlabReinforcement_Cpnt(ResourceLoader.arr(1759), "", this.fLog);
			slabReinforcement.Add(aLc, slabReinforcementCpnt);
			
			slabReinforcementCpnt.SetData_General(this.Beta(aLc), this.IsDoubleSided, this.JointConfig, this.M_Ed(aLc), this.M_Ed_other(aLc), false);
			slabReinforcementCpnt.SetData_SupportingMember(this.ColumnSection);
			slabReinforcementCpnt.SetData_Beam(this.BeamSection);
			// The two distances are h_b/2 + slab height − a_cs and h_b − t_f_b/2 + slab height −
			// a_cs. These use SlabSection.h, whereas the lever arm above uses SlabDepth and the
			// haunch. The second argument is left NaN.
			slabReinforcementCpnt.SetData_Slab(this.SlabSection, double.NaN, h_b / 2 + SlabSection.h - a_cs, h_b - t_f_b / 2 + SlabSection.h - a_cs);
			slabReinforcementCpnt.SetData_SafetyFactors(this.fGamma_c, this.fGamma_s);
			slabReinforcementCpnt.Calculate();
			
			slabReinforcementResistance.Add(aLc, slabReinforcementCpnt.F_SRT_Rd);
			slabReinforcementStiffness.Add(aLc, slabReinforcementCpnt.k_13);
			
			// Same component as in DoPrepare, recalculated for each load case;
			// contactPlateResistance keeps only the latest value.
			contactPlateCompression.Calculate();
			contactPlateResistance = contactPlateCompression.F_CPC_Rd;
			
			//Flange Connection
			if (JointConfig == EJointConfig2.BF)
			{
				// Compression resistance is the weakest of the column web in shear, the column web
				// in compression, the beam flange and the contact plate. Column web shear only
				// counts when HasWebPanelShear is true; otherwise positive infinity stands in its place so the
				// minimum ignores it.
				compressionResistance.Add(aLc, CMathHelper.MinValue(new Double[]{HasWebPanelShear(aLc) ? columnWebShearResistance[aLc] : double.PositiveInfinity, columnWebCompressionResistance[aLc], beamFlangeResistance, contactPlateResistance}));
				// Flange force is capped by both the slab reinforcement and the compression side;
				// for example, 400 and 350 give 350.
				flangeForce.Add(aLc, CMathHelper.MinValue(new Double[]{slabReinforcementResistance[aLc], compressionResistance[aLc]}));
				// A flange force of 350 and a lever arm of 0.48 give a moment resistance of 168.
				momentResistance.Add(aLc, flangeForce[aLc] * leverArm);
				// Initial stiffness follows the springs-in-series rule: the reciprocals of the
				// column web shear, column web compression and slab reinforcement stiffnesses are
				// summed, and 2.1e11 times the lever arm squared is divided by that sum. Column
				// web shear is left out of the sum (its term is 0) when HasWebPanelShear is false. The beam
				// flange and contact plate are stiffness constants of positive infinity, so they
				// would add zero and are not listed.
				initialStiffness.Add(aLc, 2.1e11 * leverArm * leverArm / ((HasWebPanelShear(aLc) ? 1 / columnWebShearStiffness[aLc] : 0)  + 1 / columnWebCompressionStiffness[aLc] + 1 / slabReinforcementStiffness[aLc]));

				double zeta = 1.5;
				// Initial stiffness divided by zeta = 1.5; for example, 3.0e7 gives 2.0e7. The
				// report pairs this value with two-thirds of the moment resistance.
				secantStiffness.Add(aLc, initialStiffness[aLc] / zeta);
			}
			else
			{
				// Without column web components, the compression side is only the beam flange and
				// the contact plate.
				compressionResistance.Add(aLc, CMathHelper.MinValue(new Double[]{beamFlangeResistance, contactPlateResistance}));
				flangeForce.Add(aLc, CMathHelper.MinValue(new Double[]{slabReinforcementResistance[aLc], compressionResistance[aLc]}));
				
				if (IsDoubleSided)
				{
					momentResistance.Add(aLc, flangeForce[aLc] * leverArm);
					// Only the slab spring remains, so this reduces to 2.1e11·z²·k. For example, z
					// = 0.48 and k = 0.005 give 2.1e11·0.2304·0.005 ≈ 2.42e8.
					initialStiffness.Add(aLc, 2.1e11 * leverArm * leverArm / (1 / slabReinforcementStiffness[aLc]));
					
					double zeta = 1.5;
					secantStiffness.Add(aLc, initialStiffness[aLc] / zeta);
				}
				else
				{
					// A joint that is neither BF nor double-sided is given zero moment, initial
					// stiffness and secant stiffness. The flange force is still recorded for it.
					momentResistance.Add(aLc, 0);
					initialStiffness.Add(aLc, 0);
					secantStiffness.Add(aLc, 0);
				}
			}
			
			// contactGap feeds the rotation expression, the beam end distance and the notched beam
			// component.
			contactGap = contactPlateThickness;
			
			// For example, 230 − 45 − 2·70 = 45. With one row and a NaN pitch, the product 0·NaN
			// is NaN, so this distance is NaN as well.
			bottomEdgeDistance = plateHeight - verticalEdgeDistance - (boltRows - 1) * verticalPitch;
			
			// Plate length minus e2 minus half the value from Get_Sum_p_x; for example, 100 − 40 −
			// 0 gives 60.
			boltEccentricity = plateOffset - horizontalEdgeDistance - boltPattern.Get_Sum_p_x() / 2;
			
			// Distance from the beam top to the top bolt row; a top notch depth dH1 is subtracted
			// below when notches exist.
			beamTopEdgeDistance = plateTopOffset + verticalEdgeDistance;
			
			// Plate length minus e2, the full Get_Sum_p_x value and the contact gap; for example,
			// 100 − 40 − 0 − 10 = 50.
			beamEndDistance = plateOffset - horizontalEdgeDistance - boltPattern.Get_Sum_p_x() - contactGap;
			if (Notches != null) {beamTopEdgeDistance -= Notches.dH1;}
			
			// Reset for every load case, so a skipped rotation check leaves null. DoOutput tests
			// for null before printing that block.
			rotationCheck = null;
			weldCheck = null;
			
			rotationAngle = double.PositiveInfinity;
			
			// Beam height minus the plate's top offset minus plate height; for example, 400 − 50 −
			// 230 = 120.
			plateBottomDistance = BeamSection.h - plateTopOffset - finPlateSection.h;
			
			// The rotation check only runs in the construction state, or for a single-sided EP
			// joint. Otherwise rotationCheck stays null, rotationAngle stays infinite, and the
			// report skips that block.
			if (base.Lcs[aLc].IsConstructionState || JointConfig == EJointConfig2.EP && IsSingleSided)
			{
				// Passes when the plate height does not exceed d_b. A failure adds the error
				// message below, but the calculation continues.
				rotationCheck = new CCheckRes(ResourceLoader.arr(13973), "", ResourceLoader.arr(49528), plateHeight <= d_b, CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(49591)), "", ResourceLoader.arr(14047));
				
				// The message is tagged as a user input error, since the only input it depends on
				// is plate height against d_b.
				if (!rotationCheck.Passed) { this.fMessages.AddMsg(new CDataMsg(RALDATIA.Library.Messages.EMsgType.Error, RALDATIA.Library.Messages.EDataMsgOrigin.UserInput, null, null, CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(13534)), ResourceLoader.arr(16989), ResourceLoader.arr(17016))); }
				
				// Guards the arcsine. When the eccentricity exceeds the hypotenuse, the ratio
				// would exceed 1 and Math.Asin would return NaN, so infinity is stored instead.
				if (boltEccentricity > Math.Sqrt((boltEccentricity - contactGap) * (boltEccentricity - contactGap) + (plateHeight / 2 + plateBottomDistance) * (plateHeight / 2 + plateBottomDistance)))
				{
					rotationAngle = double.PositiveInfinity;
				}
				else
				{
					// For e = 60, gap = 10, h = 230 and bottom distance 120: the hypotenuse is
					// √(50² + 235²) ≈ 240.26. asin(0.2497) ≈ 0.2524 and atan(50/235) ≈ 0.2097, so
					// the angle is about 0.0427 rad.
					rotationAngle = Math.Asin(boltEccentricity / Math.Sqrt((boltEccentricity - contactGap) * (boltEccentricity - contactGap) + (plateHeight / 2 + plateBottomDistance) * (plateHeight / 2 + plateBottomDistance))) - Math.Atan((boltEccentricity - contactGap) / (plateHeight / 2 + plateBottomDistance));
				}	
			}
			
			// amax and amin take the weaker yield and ultimate strength of the plate and the
			// column flange.
			double amax = Math.Min(plateYieldStrength, f_y_f_c), amin = Math.Min(plateUltimateStrength, f_u_f_c);
			// The steel grade for beta_w follows whichever part supplies amin; the plate is used
			// when the strengths tie.
			weldCorrelationFactor = EN1993_1_8.beta_w(amin == plateUltimateStrength ? finPlateSection.Steelgrade : ColumnSection.Steelgrade, fNA);
			// For example, beta_w = 0.8, amax = 235, amin = 360, γM2 = 1.25, γM0 = 1 and t = 0.010
			// give 0.5657·0.6528·1.25·0.010 ≈ 0.00462.
			requiredWeldThroat = weldCorrelationFactor / Math.Sqrt(2) * amax / amin * fGamma_M2 / fGamma_M0 * plateThickness;
			
			if (fNA == ENationalAnnex.SP)
			{
				//Check minimum fillet weld throat thickness for Sp
				double minThroat = (Math.Sqrt(Math.Max(plateThickness, ConnectionFace == EConnFace.AB ? t_f_c : t_w_c) * 1000) - 0.5) / 1000;
				
				// t_max is the larger of plate thickness and the column flange thickness (face AB)
				// or web thickness. For example, 0.010 and 0.016 give (√16 − 0.5)/1000 = 0.0035. A
				// smaller required throat is replaced by that value after the warning.
				if (requiredWeldThroat < minThroat)
				{
					this.fMessages.AddMsg(new CDataMsg(RALDATIA.Library.Messages.EMsgType.Warning, RALDATIA.Library.Messages.EDataMsgOrigin.Calculation, null, null, CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(1853)), CUnts.GetFormattedValuePlusUnit(EUnit.mm, requiredWeldThroat), CUnts.GetFormattedValuePlusUnit(EUnit.mm, minThroat), CLng.TranslateString(CLng.EDest.Screen, ResourceLoader.arr(1898) + fNA)));
					requiredWeldThroat = minThroat;
				}
			}
			
			// Passes only when the provided throat is strictly greater than the required one.
			// Equal values fail and add the error message.
			weldCheck = new CCheckRes(ResourceLoader.arr(14070), "", ResourceLoader.arr(49634), weldThroat > requiredWeldThroat, CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(49677)), "", ResourceLoader.arr(14047));
			if (!weldCheck.Passed) {this.fMessages.AddMsg(new CDataMsg(RALDATIA.Library.Messages.EMsgType.Error, RALDATIA.Library.Messages.EDataMsgOrigin.UserInput, null, null, CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(13685)), CUnts.GetFormattedValuePlusUnit(EUnit.mm, requiredWeldThroat)));}
			
			boltShearResults = new CCalcRess(this.fLog, this.fMessages);
			// Shear resistance of one bolt, from its class, shear and tensile areas and thread
			// position. boltShearResults keeps the intermediate values that DoOutput prints.
			boltShearResistance = RALDATIA.Eurocode.EN1993_1_8.F_v_Rd(boltPattern.BoltClass, boltShearArea, boltTensileArea, boltPattern.IsShearPlaneInThread, boltShearResults);
			
			if (boltColumns == 1)
			{
				// For example, 3 bolts with Fv = 90, e = 50 and p1 = 70: 6·50/4/70 ≈ 1.071, then
				// √(1 + 1.148) ≈ 1.466, giving 270/1.466 ≈ 184.
				boltGroupResistance = boltCount * boltShearResistance / Math.Sqrt(1 + Math.Pow(6 * boltEccentricity / (boltCount + 1) / verticalPitch, 2));
			}
			else if (boltColumns == 2)
			{
				// For 3 rows, e = 50, p2 = 60, p1 = 70 and Ip = 25000: the terms are (0.06 + 1/6)²
				// ≈ 0.0514 and 0.14² = 0.0196. √0.0710 ≈ 0.266, so the group resistance is about
				// 3.75·Fv, or 338 for Fv = 90.
				boltGroupResistance = boltShearResistance / Math.Sqrt(Math.Pow((boltEccentricity * horizontalPitch / 2 / boltPolarMoment + 1d / (boltRows * boltColumns)), 2) + Math.Pow((boltEccentricity * verticalPitch / 2 / boltPolarMoment * (boltRows - 1)), 2));
			}
			else
			{
				// Any other column count gives a group resistance of zero.
				boltGroupResistance = 0;
			}
			
			plateBearingVerticalResults = new CCalcRess(fLog, fMessages);

			// Vertical bearing uses the bottom edge distance with p1 along the load, and e2 with
			// p2 across it.
			plateBearingVertical = RALDATIA.Eurocode.EN1993_1_8.F_b_Rd(plateThickness, plateUltimateStrength, boltPattern.BoltClass, boltPattern.d, boltPattern.d_0, bottomEdgeDistance, verticalPitch, horizontalEdgeDistance, horizontalPitch, fGamma_M2, plateBearingVerticalResults);
			plateBearingHorizontalResults = new CCalcRess(fLog, fMessages);

			// Horizontal bearing swaps the roles: e2 and p2 along the load, the bottom edge
			// distance and p1 across it.
			plateBearingHorizontal = RALDATIA.Eurocode.EN1993_1_8.F_b_Rd(plateThickness, plateUltimateStrength, boltPattern.BoltClass, boltPattern.d, boltPattern.d_0, horizontalEdgeDistance, horizontalPitch, bottomEdgeDistance, verticalPitch, fGamma_M2, plateBearingHorizontalResults);
			
			// Defaults for column counts other than 1 or 2. Vertical −1/n cancels the 1/n term and
			// horizontal is 0, so the combined bearing resistance below becomes 1/√0, positive
			// infinity, and drops out of the minimum.
			plateBearingFactorVertical = -1d / boltCount;
			plateBearingFactorHorizontal = 0;
			if (boltColumns == 1)
			{
				plateBearingFactorVertical = 0;
				// For a single column, the moment gives only horizontal bolt force. For example, n
				// = 3, e = 50 and p1 = 70 give 300/840 ≈ 0.357. With both bearing values at 100,
				// the combined resistance is 1/√((0.333/100)² + (0.357/100)²) ≈ 205.
				plateBearingFactorHorizontal = 6 * boltEccentricity / (verticalPitch * boltCount * (boltCount + 1));
			}
			else if (boltColumns == 2)
			{
				// For two columns, each factor is e/Ip times the half-spread of the group in that
				// direction. With e = 50, Ip = 25000, p2 = 60, p1 = 70 and 3 rows this gives 0.06
				// vertical and 0.14 horizontal.
				plateBearingFactorVertical = boltEccentricity / boltPolarMoment * horizontalPitch / 2;
				plateBearingFactorHorizontal = boltEccentricity / boltPolarMoment * (boltRows - 1) / 2 * verticalPitch;
			}

			
			// The vertical and horizontal bearing demands per unit shear combine as a vector.
			plateBearingResistance = 1 / Math.Sqrt(Math.Pow((1d / boltCount + plateBearingFactorVertical) / (plateBearingVertical), 2) + Math.Pow(plateBearingFactorHorizontal / plateBearingHorizontal, 2));
			
			// h·t divided by 1.27, times f_y/√3/γM0. For example, h = 230, t = 10, f_y = 275 and
			// γM0 = 1 give 2300/1.27·158.8 ≈ 287600.
			plateGrossShearResistance = plateHeight * plateThickness / 1.27 * plateYieldStrength / Math.Sqrt(3) / fGamma_M0;
			// One hole per row is taken out of the sheared depth; for example, (230 − 3·22)·10 =
			// 1640.
			plateNetShearArea = (plateHeight - boltRows * holeDiameter) * plateThickness;
			plateNetShearResistance = plateNetShearArea * plateUltimateStrength / Math.Sqrt(3) / fGamma_M2;
			// Tension area of the block. With one column it runs from the hole to edge e2; with
			// two it spans p2 plus e2 less one and a half holes. No other column count sets it.
			if (boltColumns == 1)
			{
				plateBlockTensionArea = (horizontalEdgeDistance - holeDiameter / 2) * plateThickness;
			}
			else if (boltColumns == 2)
			{
				plateBlockTensionArea = (horizontalPitch + horizontalEdgeDistance - 3 * holeDiameter / 2) * plateThickness;
			}
			// Runs from the top edge distance down past every row, less (rows − 0.5) holes; for
			// example, (230 − 45 − 2.5·22)·10 = 1300.
			plateBlockShearArea = (plateHeight - verticalEdgeDistance - (boltRows - 0.5) * holeDiameter) * plateThickness;
			plateBlockTearingSingle = RALDATIA.Eurocode.EN1993_1_8.Get_V_eff_Rd_ShearBlock(plateUltimateStrength, plateYieldStrength, plateBlockTensionArea, plateBlockShearArea, false, fGamma_M0, fGamma_M2);
			// Infinity keeps the double-block case out of the minimum unless there are two
			// columns.
			plateBlockTearingDouble = double.PositiveInfinity;
			
			if (boltColumns == 2)
			{
				// The block between two columns has tension over p2 less one hole and shear along
				// two lines, hence the factor 2 on the shear area.
				plateBlockTensionAreaDouble = (horizontalPitch - holeDiameter) * plateThickness;
				plateBlockShearAreaDouble = 2 * (plateHeight - verticalEdgeDistance - (boltRows - 0.5) * holeDiameter) * plateThickness;
				plateBlockTearingDouble = RALDATIA.Eurocode.EN1993_1_8.Get_V_eff_Rd_ShearBlock(plateUltimateStrength, plateYieldStrength, plateBlockTensionAreaDouble, plateBlockShearAreaDouble, true, fGamma_M0, fGamma_M2);
			}
			plateBlockTearingResistance = Math.Min(plateBlockTearingSingle, plateBlockTearingDouble);
			
			// For example, e = 60 gives 2.73·60 = 163.8, so a 230 plate gets infinite bending
			// resistance and bending cannot govern.
			if (plateHeight >= 2.73 * boltEccentricity)
			{
				plateBendingResistance = double.PositiveInfinity;
			}
			else
			{
				plateBendingResistance = plateSectionModulus / boltEccentricity * plateYieldStrength / fGamma_M0;
			}
			// The eccentricity, reduced by half of p2 for two columns; for example, 60 − 30 = 30.
			plateBucklingLength = boltColumns == 2 ? boltEccentricity - horizontalPitch / 2 : boltEccentricity;
			// For example, L = 60, h = 230 and t = 10 give 2.8·√(13800/1.5/100) = 2.8·√92 ≈ 26.9.
			plateSlenderness = 2.8 * Math.Sqrt(plateBucklingLength * plateHeight / 1.5 / plateThickness / plateThickness);
			plateBucklingStrength = RALDATIA.Eurocode.EN1993_App.Get_f_pLT(plateYieldStrength, plateSlenderness);
			// When L exceeds t/0.15 (66.7 for t = 10), the smaller of the buckling and yield
			// expressions is taken. Otherwise the bending resistance is reused, including its
			// infinite value.
			if (plateBucklingLength > plateThickness / 0.15)
			{
				plateBucklingResistance = Math.Min(plateSectionModulus / boltEccentricity * plateBucklingStrength / 0.6 / this.fGamma_M1, plateSectionModulus / plateBucklingLength * plateYieldStrength / this.fGamma_M0);
			}
			else
			{
				plateBucklingResistance = plateBendingResistance;
			}
			
			beamWebBearingVerticalResults = new CCalcRess(fLog, fMessages);

			// Uses the beam web thickness and strength. The vertical edge distance is
			// beamTopEdgeDistance only for a notched beam and NaN otherwise; beamEndDistance is
			// the horizontal edge.
			beamWebBearingVertical = RALDATIA.Eurocode.EN1993_1_8.F_b_Rd(t_w_b, f_u_w_b, boltPattern.BoltClass, boltDiameter, holeDiameter, this.Notches != null ? beamTopEdgeDistance : double.NaN, verticalPitch, beamEndDistance, horizontalPitch, fGamma_M2, beamWebBearingVerticalResults);
			
			beamWebBearingHorizontalResults = new CCalcRess(this.fLog, this.fMessages);

			beamWebBearingHorizontal = RALDATIA.Eurocode.EN1993_1_8.F_b_Rd(t_w_b, f_u_w_b, boltPattern.BoltClass, boltDiameter, holeDiameter, beamEndDistance, horizontalPitch, this.Notches != null ? beamTopEdgeDistance : double.NaN, verticalPitch, fGamma_M2, beamWebBearingHorizontalResults);
			
			// The beam-web factors mirror the plate factors above.
			beamWebBearingFactorVertical = -1d / boltCount;
			beamWebBearingFactorHorizontal = 0;
			if (boltColumns == 1)
			{
				beamWebBearingFactorVertical = 0;
				beamWebBearingFactorHorizontal = 6 * boltEccentricity / (verticalPitch * boltCount * (boltCount + 1));
			}
			else if (boltColumns == 2)
			{
				beamWebBearingFactorVertical = boltEccentricity / boltPolarMoment * horizontalPitch / 2;
				beamWebBearingFactorHorizontal = boltEccentricity / boltPolarMoment * (boltRows - 1) / 2 * verticalPitch;
			}
			
			beamWebBearingResistance = 1 / Math.Sqrt(Math.Pow((1d / boltCount + beamWebBearingFactorVertical) / beamWebBearingVertical, 2) + Math.Pow(beamWebBearingFactorHorizontal / beamWebBearingHorizontal, 2));
			
			// The section's A_v, or the notched value when notches exist. The net check below
			// reduces this same area by the holes.
			beamShearArea = BeamSection.A_v;
			if (Notches != null) { beamShearArea = BeamSection.Get_A_v_Notched(Notches); }
			beamWebShearResistance = beamShearArea * f_y_w_b / Math.Sqrt(3) / fGamma_M0;
			// For example, 4000 − 3·22·8.6 = 3432.4.
			beamNetShearArea = beamShearArea - boltRows * holeDiameter * t_w_b;
			beamWebNetShearResistance = beamNetShearArea * f_u_w_b / Math.Sqrt(3) / fGamma_M2;
			if (boltColumns == 1)
			{
				beamBlockTensionArea = t_w_b * (beamEndDistance - holeDiameter / 2);
			}
			else if (boltColumns == 2)
			{
				beamBlockTensionArea = t_w_b * (horizontalPitch + beamEndDistance - 3 * holeDiameter / 2);
			}
			// Runs from the beam top, less any notch, down past every row, less (rows − 0.5)
			// holes, across the web thickness.
			beamBlockShearArea = t_w_b * (beamTopEdgeDistance + (boltRows - 1) * verticalPitch - (boltRows - 0.5) * holeDiameter);
			// Computed inline rather than through Get_V_eff_Rd_ShearBlock: half of f_u times the
			// tension area over γM2, plus f_y/√3 times the shear area over γM0.
			beamBlockTearingResistance = 0.5 * f_u_w_b * beamBlockTensionArea / fGamma_M2 + 1 / Math.Sqrt(3) * f_y_w_b * beamBlockShearArea / fGamma_M0;
			
			if (Notches != null)
			{
				// Built on every notched calculation with empty names and no log. The notches and
				// contactGap go in, and only V_Rd is read back.
				notchedBeamCheck = new NotchedBeamSectionInBendingAndShear_Cpnt("", "", null);
				notchedBeamCheck.SetData_Beam_IH(BeamSection, Notches, contactGap);
				notchedBeamCheck.SetData_SafetyFactors(this.gamma_M0);
				notchedBeamCheck.Calculate();
				notchedBeamResistance = notchedBeamCheck.V_Rd;
			}
			else
			{
				// Infinity keeps the notched check out of the minimum for an unnotched beam.
				notchedBeamResistance = double.PositiveInfinity;
			}
			
			// The order of these twelve entries fixes governingCheck and must match the switch and
			// the summary table rows in DoOutput.
			double[] resistances = new double[]{boltGroupResistance, plateBearingResistance, plateGrossShearResistance, plateNetShearResistance, plateBlockTearingResistance, plateBendingResistance, plateBucklingResistance, beamWebBearingResistance, beamWebShearResistance, beamWebNetShearResistance, beamBlockTearingResistance, notchedBeamResistance};
			connectionShearResistance.Add(aLc, CMathHelper.MinValue(resistances));
			// Array.IndexOf returns the first match, so a tie goes to the earlier check. Adding 1
			// numbers the checks from 1 to 12 and turns a miss (−1) into 0.
			governingCheck = Array.IndexOf(resistances, connectionShearResistance[aLc]) + 1;
			
			// Hands this load case's initial stiffness to the base class; the second argument is
			// left NaN.
			Set_S_j_ini(aLc, initialStiffness[aLc], double.NaN);
			
			//Main result
			CCalcRess ccRess = new CCalcRess(this.fLog, this.fMessages); 

			// Moment, secant and initial stiffness, and the stiffness class are added only for
			// ultimate limit states. The shear resistance is added for every load case.
			ccRess.SetActGroup(ResourceLoader.arr(2115));
			if (base.Lcs[aLc].IsUltimateLimitState)
			{
				if (momentResistance.ContainsKey(aLc)) {CCalcRes F_2 = ccRess.AddResult(new CDoubleRes(ResourceLoader.arr(2124), ResourceLoader.arr(29938), momentResistance[aLc], CUnts.GetUnit(EUnit.kNm), "", "", ""));}
				if (secantStiffness.ContainsKey(aLc)) {ccRess.AddResult(new CDoubleRes(ResourceLoader.arr(2206), ResourceLoader.arr(2235), secantStiffness[aLc], CUnts.GetUnit(EUnit.kNPerXe), "", "", ""));}
				if (initialStiffness.ContainsKey(aLc)) {CCalcRes S_T = ccRess.AddResult(new CDoubleRes(ResourceLoader.arr(2272), ResourceLoader.arr(2309), initialStiffness[aLc], CUnts.GetUnit(EUnit.kNPerXe), "", "", ""));}
				
				// The stiffness class is added only if stiffnessClassesByLoad already holds an
				// entry for this load case.
				if (stiffnessClassesByLoad.ContainsKey(aLc)) {CCalcRes EquivStiff = ccRess.AddResult(new CEnumRes(ResourceLoader.arr(2354), CLng.TranslateString(CLng.EDest.Screen, ResourceLoader.arr(49429)), stiffnessClassesByLoad[aLc], "", "", ""));}
			}
			
			if (connectionShearResistance.ContainsKey(aLc)) {CCalcRes F_r = ccRess.AddResult(new CDoubleRes(ResourceLoader.arr(14911), ResourceLoader.arr(2794), connectionShearResistance[aLc], CUnts.GetUnit(EUnit.kN), "", "", ""));}
			
			// Stored in the base class under the load-case index.
			base.MainResults.Add(aLc, ccRess);
		} //end protected override void DoCalculate(int aLc)
		
		/// <summary>
		/// Writes one of three report sections. DataCheck and Output dereference plate, bolt, weld
		/// and component objects, so they need the setters, DoPrepare and DoCalculate to have run.
		/// </summary>
		protected override void DoOutput(FW.DocumentOutputLib.IDocumentOutput aOutput, RALDATIA.Eurocode.Components.EOutputSection aOutputSection)
		{
			aOutput.SetTabs(OutputHelper.Tabs_100_115_120);

			// Base inputs come first, then the fin plate, bolt pattern, weld and contact plate,
			// each under its own heading.
			if (aOutputSection == EOutputSection.DataCheck)
			{
				base.DoOutput(aOutput, aOutputSection);
				
				IHeading headSection;
				headSection = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(49720)));
				
				finPlateSection.Output(aOutput);
				
				IHeading headBolt;
				headBolt = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(49759)));
				
				boltPattern.Output(aOutput);
				
				IHeading headWeld;
				headWeld = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(730)));
				
				plateWeld.Output(aOutput);
				
				IHeading headCP;
				headCP = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(49309)));
				
				contactPlateCompression.Output(aOutput, EOutputSection.DataCheck);
			}
			else if (aOutputSection == EOutputSection.ConstructionState)
			{
				// Adds nothing beyond the base output. The rotation check tied to construction
				// loads is printed in the Output section instead.
				base.DoOutput(aOutput, aOutputSection);
			}
			else if (aOutputSection == EOutputSection.Output)
			{
				// Flange component details are printed only when a final load is positive and the
				// joint is not single-sided EP.
				if (AnyFinalLoadPositive)
				{
					if (this.JointConfig != EJointConfig2.EP || !IsSingleSided)
					{
						aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(3045)));
						
						// Each IncHeadingLevel in this method is matched by a DecHeadingLevel at
						// the end of its block; keep them paired when adding content.
						int hlevel = aOutput.IncHeadingLevel();
						
						if (this.JointConfig == EJointConfig2.BF)
						{
							// One heading per load case, numbered from 1 (key + 1) and followed by
							// the load-case name.
							foreach (KeyValuePair<int, CColumnWebInShear_Cpnt> val in columnWebShear)
							{
								IHeading headingM3 = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(3319)) + ResourceLoader.arr(3220) + (val.Key + 1) + ResourceLoader.arr(3233) + base.Lcs[val.Key].Name);
								this.columnWebShear[val.Key].Output(aOutput, EOutputSection.Output);
							}
							
							foreach (KeyValuePair<int, CColumnWebInCompression_Cpnt> val in columnWebCompression)
							{
								IHeading headingM5 = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(3368)) + ResourceLoader.arr(3220) + (val.Key + 1) + ResourceLoader.arr(3233) + base.Lcs[val.Key].Name);
								this.columnWebCompression[val.Key].Output(aOutput, EOutputSection.Output);
							}
						}
						
						IHeading headingM6 = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(3094)));
						beamFlangeCompression.Output(aOutput, EOutputSection.Output);
						
						foreach (KeyValuePair<int, CSlabReinforcement_Cpnt> val in slabReinforcement)
						{
							IHeading headingM7 = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(3169)) + ResourceLoader.arr(3220) + (val.Key + 1) + ResourceLoader.arr(3233) + base.Lcs[val.Key].Name);
							this.slabReinforcement[val.Key].Output(aOutput, EOutputSection.Output);
						}
						
						IHeading headingM8 = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(49356)));
						contactPlateCompression.Output(aOutput, EOutputSection.Output);
						
						aOutput.DecHeadingLevel();
					}
				}
				
				if (HasPositiveLoad)
				{
					IHeading headBoltICA = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(3238)));
					int hlevel = aOutput.IncHeadingLevel();

					if (AnyConstructionLoadPositive)
					{
						IHeading headTriang = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(3482)));
						IText txtTriang = aOutput.AddText(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(30034)));
						
						int triangLevel = aOutput.IncHeadingLevel();
						
						// Non-null only if the last DoCalculate call ran the rotation check, so
						// this block reflects the last load case calculated.
						if (rotationCheck != null)
						{
							IHeading headingTriangCS = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(49808)));
							
							aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(16989), plateHeight, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(49861), ""));
							IText textH = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17016), this.d_b, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(49912), ""));
							IContentElement textCheckCS = aOutput.AddText(rotationCheck.ToLongString(CLng.EDest.Text)).SetColor(rotationCheck.Passed ? System.Drawing.Color.Green : System.Drawing.Color.Red).SetDistanceAfter(4);
							
							// Printed in radians; it may be infinity when the arcsine guard
							// applied.
							IText G_equal_d = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(49969), rotationAngle, CUnts.GetUnit(EUnit.Radian), ResourceLoader.arr(50030), ""));
							IContentElement textS_j = aOutput.AddText(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(17351))).SetColor(System.Drawing.Color.Orange).SetDistanceAfter(4);
						}
						
						aOutput.DecHeadingLevel();
					}
					
					if (AnyFinalLoadPositive)
					{
						// The flange table is only meaningful where a moment resistance was
						// computed: for a BF joint, or for a double-sided one.
						if(JointConfig == EJointConfig2.BF || IsDoubleSided)
						{
							// Only ultimate limit state cases get a table. Each dictionary lookup
							// below assumes DoCalculate ran for lc, otherwise the indexer throws
							// KeyNotFoundException.
							foreach (int lc in base.Lcs.Keys)
							{
								if (base.Lcs[lc].IsUltimateLimitState)
								{
									aOutput.AddHeading(ResourceLoader.arr(3694) + (lc + 1) + ResourceLoader.arr(3233) + base.Lcs[lc].Name);
									
									// Six columns: group label, component, symbol, resistance,
									// stiffness symbol and stiffness. Five wrap types are set.
									ITable tableFP = aOutput.AddTable(6, CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(3533)));
									
									tableFP.SetWrapTypes(
										WrapType.Scientific, 
										WrapType.Scientific, 
										WrapType.Scientific, 
										WrapType.ForbiddenBreak, 
										WrapType.Scientific);
										
									if (this.JointConfig == EJointConfig2.BF)
									{
										tableFP.AddRow(
											CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(15643)), 
											CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(3319)), ResourceLoader.arr(3724), 
											CUnts.GetFormattedValuePlusUnit(EUnit.kN, columnWebShearResistance[lc]), 
											ResourceLoader.arr(3761), 
											CUnts.GetFormattedValuePlusUnit(EUnit.mm, columnWebShearStiffness[lc]));
											
										tableFP.AddRow(
											"", 
											CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(3368)),ResourceLoader.arr(3788), 
											CUnts.GetFormattedValuePlusUnit(EUnit.kN, columnWebCompressionResistance[lc]), 
											ResourceLoader.arr(3825), 
											CUnts.GetFormattedValuePlusUnit(EUnit.mm, columnWebCompressionStiffness[lc]));
									}
									
									// For BF the group label already sits on the column web shear
									// row, so this row leaves it blank.
									tableFP.AddRow(
										this.JointConfig == EJointConfig2.BF ? "" : CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(36341)),
										CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(3852)),
										ResourceLoader.arr(3915), 
										CUnts.GetFormattedValuePlusUnit(EUnit.kN, beamFlangeResistance),
										ResourceLoader.arr(3952), 
										CUnts.GetFormattedValuePlusUnit(EUnit.mm, beamFlangeCompression.StiffnessCoefficient));

									// The contact plate stiffness is printed as infinity, matching
									// the constant used in the stiffness sum.
									tableFP.AddRow(
										"",
										CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(49356)),
										ResourceLoader.arr(30087), 
										CUnts.GetFormattedValuePlusUnit(EUnit.kN, contactPlateResistance),
										ResourceLoader.arr(30124), 
										CUnts.GetFormattedValuePlusUnit(EUnit.mm, double.PositiveInfinity));
									
									tableFP.AddRow(
										"",
										CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(3979)),
										ResourceLoader.arr(4038), 
										CUnts.GetFormattedValuePlusUnit(EUnit.kN, compressionResistance[lc]));
									
									tableFP.AddRow();
									
									tableFP.AddRow(
										ResourceLoader.arr(4294), 
										CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(3169)),
										ResourceLoader.arr(4080), 
										CUnts.GetFormattedValuePlusUnit(EUnit.kN, slabReinforcementResistance[lc]), 
										ResourceLoader.arr(4117), 
										CUnts.GetFormattedValuePlusUnit(EUnit.mm, slabReinforcementStiffness[lc]));

									tableFP.AddRow(
										"",
										CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(4146)),
										ResourceLoader.arr(4499), 
										CUnts.GetFormattedValuePlusUnit(EUnit.kN, flangeForce[lc]));
									
									tableFP.AddRow(
										"",
										CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(4234)),
										ResourceLoader.arr(4532), 
										CUnts.GetFormattedValuePlusUnit(EUnit.mm, leverArm));
									
									tableFP.AddRow();
									
									// Moment resistance is paired with initial stiffness here, and
									// the next row pairs two-thirds of it with the secant
									// stiffness.
									tableFP.AddRow(
										"", "", 
										ResourceLoader.arr(3665), 
										CUnts.GetFormattedValuePlusUnit(EUnit.kNm, momentResistance[lc]),
										ResourceLoader.arr(4535), 
										CUnts.GetFormattedValuePlusUnit(EUnit.kNPerXe, initialStiffness[lc]));
									
									tableFP.AddRow(
										"", "", 
										ResourceLoader.arr(4570), 
										CUnts.GetFormattedValuePlusUnit(EUnit.kNm, 2.0 / 3 * momentResistance[lc]),
										ResourceLoader.arr(4603), 
										CUnts.GetFormattedValuePlusUnit(EUnit.kNPerXe, secantStiffness[lc]));
								} //end if isUltimateLimitState
							} //end for each Lc
						}
						else
						{
							// A single-sided joint that is not BF has zero moment and stiffness,
							// so only a note is printed.
							IHeading headingEquivStiffness = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(30184)));
							IText txtNotNeeded = aOutput.AddText(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(30034)));
						}
					}
					
					aOutput.DecHeadingLevel();
				}
				
				// Negative loads get a heading and a fixed text only.
				if (HasNegativeLoad)
				{
					IHeading headWld = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(4630)));
					
					aOutput.AddText(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(30221)));
				}
				
				IHeading headWR = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(5586)));
				// Opens two heading levels. The inner one closes after the bolt-group subheading,
				// the outer one after the notched beam block.
				int hlevel2 = aOutput.IncHeadingLevel();
				
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(50077)));
				
				aOutput.IncHeadingLevel();
				IHeading headBeam = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(50126)));
				IText rowCoupRow = aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(50171), boltRows, ResourceLoader.arr(50198), ""));
				IText rowCoupCol = aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(50229), boltColumns, ResourceLoader.arr(50256), ""));
				IText c_a = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(50287), verticalPitch, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(50314), ""));
				IText c_b = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(50371), horizontalPitch, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(50398), ""));
				IText c_c = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(50455), boltPolarMoment, CUnts.GetUnit(EUnit.mmXmm), ResourceLoader.arr(50458), ""));
				
				aOutput.DecHeadingLevel();

				IHeading headBeamT = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(50507)));
				
				IText beamT_a = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17043), plateThickness, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(50572), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17532), weldCorrelationFactor, CUnts.GetUnit(EUnit.NotDefined), ResourceLoader.arr(50629), ""));
				IText beamT_b = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(50664), plateYieldStrength, CUnts.GetUnit(EUnit.kNPerXeXe), ResourceLoader.arr(50693), ""));
				IText beamT_c = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(50758), plateUltimateStrength, CUnts.GetUnit(EUnit.kNPerXeXe), ResourceLoader.arr(50787), ""));
				IText beamT_d = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17498), weldThroat, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(50858), ""));
				IText beamT_e = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(50897), requiredWeldThroat, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(50928), ResourceLoader.arr(50983)));
				// Coloured by the weld check from the last DoCalculate call.
				IText beamTResult = aOutput.AddText(weldCheck.ToLongString(CLng.EDest.Text)).SetColor(weldCheck.Passed ? System.Drawing.Color.Green : System.Drawing.Color.Red);
				
				IHeading headRow = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(51275)));
				IText row_rows = aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(50171), boltRows, ResourceLoader.arr(50198), ""));
				IText row_columns = aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(50229), boltColumns, ResourceLoader.arr(50256), ""));
				aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(15145), boltCount, ResourceLoader.arr(51322), ""));
				IText row_b = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(4532), boltEccentricity, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(51347), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(51372), boltShearResistance, CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(51405), ResourceLoader.arr(51470)));						
				// Reads one named intermediate result from boltShearResults, which F_v_Rd filled.
				aOutput.AddText(boltShearResults.GetResult("", ResourceLoader.arr(17643)).ToLongString(CLng.EDest.Text));
				IText row_c = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30313), boltShearArea, CUnts.GetUnit(EUnit.mmXmm), ResourceLoader.arr(51487), ""));
				IText row_w = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30316), boltTensileArea, CUnts.GetUnit(EUnit.mmXmm), ResourceLoader.arr(51526), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30343), boltUltimateStrength, CUnts.GetUnit(EUnit.kNPerXeXe), ResourceLoader.arr(51575), ""));
				IText row_d = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2794), boltGroupResistance, CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(30372), ""));
				
				IHeading headSLS = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(51638)));
				IText SLS_rows = aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(50171), boltRows, ResourceLoader.arr(50198), ""));
				IText SLS_columns = aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(50229), boltColumns, ResourceLoader.arr(50256), ""));
				aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(15145), boltCount, ResourceLoader.arr(51322), ""));
				IText SLS_k_s = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(51695), plateBearingFactorVertical, CUnts.GetUnit(EUnit.NotDefined), ResourceLoader.arr(51716), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(47265), plateBearingFactorHorizontal, CUnts.GetUnit(EUnit.NotDefined), ResourceLoader.arr(51749), ""));
				IText SLS_k_b = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17400), boltDiameter, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(51780), ""));
				IText SLS_b = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17043), plateThickness, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(50572), ""));
				IText SLS_f_ub = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30343), boltUltimateStrength, CUnts.GetUnit(EUnit.kNPerXeXe), ResourceLoader.arr(51575), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(50758), plateUltimateStrength, CUnts.GetUnit(EUnit.kNPerXeXe), ResourceLoader.arr(50787), ""));
				IText SLS_r = aOutput.AddText(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(51827)) + ResourceLoader.arr(18042)).SetBold(true);
				aOutput.AddText(plateBearingVerticalResults.GetResult("", ResourceLoader.arr(18060)).ToLongString(CLng.EDest.Text));
				aOutput.AddText(plateBearingVerticalResults.GetResult("", ResourceLoader.arr(18075)).ToLongString(CLng.EDest.Text));
				IText SLS_b_p = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(51866), plateBearingVertical, CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(51907), ResourceLoader.arr(51470)));
				aOutput.AddText(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(51992)) + ResourceLoader.arr(18042)).SetBold(true);
				aOutput.AddText(plateBearingHorizontalResults.GetResult("", ResourceLoader.arr(18060)).ToLongString(CLng.EDest.Text));
				aOutput.AddText(plateBearingHorizontalResults.GetResult("", ResourceLoader.arr(18075)).ToLongString(CLng.EDest.Text));
				IText SLS_d_p = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(52035), plateBearingHorizontal, CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(52076), ResourceLoader.arr(51470)));
				IText SLS_d = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2794), plateBearingResistance, CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(52165), ResourceLoader.arr(51470)));
				
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(52216)));
				IText beam1_A = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(5678), plateThickness * plateHeight, CUnts.GetUnit(EUnit.mmXmm), ResourceLoader.arr(52295), ""));
				IText beam1_tfb = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17043), plateThickness, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(50572), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(16989), plateHeight, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(49861), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(50664), plateYieldStrength, CUnts.GetUnit(EUnit.kNPerXeXe), ResourceLoader.arr(50693), ""));
				IText beam1_V = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2794), plateGrossShearResistance, CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(30372), ""));
				
				IHeading beam2 = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(52324)));
				IText beam2_A = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(18704), plateNetShearArea, CUnts.GetUnit(EUnit.mmXmm), ResourceLoader.arr(18436), ResourceLoader.arr(18390)));
				IText beam2_V = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2794), plateNetShearResistance, CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(5705), ResourceLoader.arr(18390)));
				
				IHeading beam3 = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(52399)));
				IText beam3_rows = aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(50171), boltRows, ResourceLoader.arr(50198), ""));
				IText beam3_columns = aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(50229), boltColumns, ResourceLoader.arr(50198), ""));
				IText beam3_h = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(16989), plateHeight, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(49861), ""));
				IText beam3_e_1 = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(52466), verticalEdgeDistance, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(52493), ""));
				IText beam3_tw = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(50664), plateYieldStrength, CUnts.GetUnit(EUnit.kNPerXeXe), ResourceLoader.arr(50693), ""));
				IText beam3_tf = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(50758), plateUltimateStrength, CUnts.GetUnit(EUnit.kNPerXeXe), ResourceLoader.arr(50787), ""));
				IText beam3_An = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(18308), plateBlockTensionArea, CUnts.GetUnit(EUnit.mmXmm), ResourceLoader.arr(18341), ResourceLoader.arr(18390)));
				IText beam3_M_sII = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(18403), plateBlockShearArea, CUnts.GetUnit(EUnit.mmXmm), ResourceLoader.arr(18436), ResourceLoader.arr(18390)));
				IText beam3_V_efII = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(52520), plateBlockTearingSingle, CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(18522), ""));
						
				// The double-block values are only computed for two columns, so they are only
				// printed then.
				if (boltColumns == 2)
				{
					aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(19903), plateBlockTensionAreaDouble, CUnts.GetUnit(EUnit.mmXmm), ResourceLoader.arr(18341), ResourceLoader.arr(18390)));
					aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(19936), plateBlockShearAreaDouble, CUnts.GetUnit(EUnit.mmXmm), ResourceLoader.arr(18436), ResourceLoader.arr(18390)));
					aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(52563), plateBlockTearingDouble, CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(20010), ""));
				}
				
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(14930), plateBlockTearingResistance, CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(5705), ""));
		
				IHeading beam4 = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(52606)));
				IText beam4_h = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(16989), plateHeight, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(49861), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(4532), boltEccentricity, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(51347), ""));
				// Modulus and thickness are printed only when bending was computed, that is when h
				// < 2.73·e.
				if (plateHeight < 2.73 * boltEccentricity)
				{
					aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(19034), plateSectionModulus, CUnts.GetUnit(EUnit.kNv3id2), ResourceLoader.arr(52663), ""));
					IText beam4_tw = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17043), plateThickness, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(50572), ""));
				}
				IText beam4_V = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2794), plateBendingResistance, CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(30372), ""));
				
				IHeading beam5 = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(52694)));
				IText beam5_F_V_x_Ed_Sl = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(19034), plateSectionModulus, CUnts.GetUnit(EUnit.kNv3id2), ResourceLoader.arr(52663), ""));
				IText beam5_h = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(16989), plateHeight, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(49861), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17043), plateThickness, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(50572), ""));
				IText beam5_tw = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(50664), plateYieldStrength, CUnts.GetUnit(EUnit.kNPerXeXe), ResourceLoader.arr(50693), ""));
				IText beam5_e_1 = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(4532), boltEccentricity, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(51347), ""));
				IText beam5_s_s = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(52749), plateBucklingLength, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(52776), ResourceLoader.arr(52805)));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(52842), plateSlenderness, CUnts.GetUnit(EUnit.NotDefined), ResourceLoader.arr(52889), ResourceLoader.arr(52805)));
				IText beam5_alpha_ult_lim = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(52930), plateBucklingStrength, CUnts.GetUnit(EUnit.kNPerXeXe), ResourceLoader.arr(52961), ResourceLoader.arr(52994)));
				IText beam5_V = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2794), plateBucklingResistance, CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(30372), ""));
				
				IHeading weld = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(53027)));
				IText weld_k_b = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17400), boltDiameter, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(51780), ""));
				IText weld_tcp = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53082), t_w_b, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(53111), ""));
				IText weld_f_u_k = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30343), boltUltimateStrength, CUnts.GetUnit(EUnit.kNPerXeXe), ResourceLoader.arr(51575), ""));
				IText weld_fcpu = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53166), f_u_w_b, CUnts.GetUnit(EUnit.kNPerXeXe), ResourceLoader.arr(53197), ""));
				aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(50171), boltRows, ResourceLoader.arr(50198), ""));
				aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(50229), boltColumns, ResourceLoader.arr(50256), ""));
				IText lRow = aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(15145), boltCount, ResourceLoader.arr(51322), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(51695), beamWebBearingFactorVertical, CUnts.GetUnit(EUnit.NotDefined), ResourceLoader.arr(51716), ""));
				IText landl = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(47265), beamWebBearingFactorHorizontal, CUnts.GetUnit(EUnit.NotDefined), ResourceLoader.arr(51749), ""));
				IText weld_beam_r = aOutput.AddText(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(51827)) + ResourceLoader.arr(18042)).SetBold(true);
				IText weld_beam_r_1 = aOutput.AddText(beamWebBearingVerticalResults.GetResult("", ResourceLoader.arr(18060)).ToLongString(CLng.EDest.Text));
				IText weld_beam_r_2 = aOutput.AddText(beamWebBearingVerticalResults.GetResult("", ResourceLoader.arr(18075)).ToLongString(CLng.EDest.Text));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(51866), beamWebBearingVertical, CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(53266), ResourceLoader.arr(51470)));
				IText weld_a_1 = aOutput.AddText(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(51992)) + ResourceLoader.arr(18042)).SetBold(true);
				IText weld_a_2 = aOutput.AddText(beamWebBearingHorizontalResults.GetResult("", ResourceLoader.arr(18060)).ToLongString(CLng.EDest.Text));
				IText weld_a_3 = aOutput.AddText(beamWebBearingHorizontalResults.GetResult("", ResourceLoader.arr(18075)).ToLongString(CLng.EDest.Text));
				IText weld_p_Rd2 = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(52035), beamWebBearingHorizontal, CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(53266), ResourceLoader.arr(51470)));
				IText weld_Ed = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2794), beamWebBearingResistance, CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(30372), ""));
				
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(53341)));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53418), beamShearArea, CUnts.GetUnit(EUnit.mmXmm), ResourceLoader.arr(53449), ""));
				IText f_y = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53480), f_y_w_b, CUnts.GetUnit(EUnit.kNPerXeXe), ResourceLoader.arr(53511), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2794), beamWebShearResistance, CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(30372), ""));
				
				IHeading headSLSWeb = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(53574)));
				IText SLSTension_A_v = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53647), beamNetShearArea, CUnts.GetUnit(EUnit.mmXmm), ResourceLoader.arr(53686), ResourceLoader.arr(18776)));
				IText SLSTension_f_y = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53166), f_u_w_b, CUnts.GetUnit(EUnit.kNPerXeXe), ResourceLoader.arr(53197), ""));
				IText SLSTension_Ed = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53418), beamShearArea, CUnts.GetUnit(EUnit.mmXmm), ResourceLoader.arr(53449), ResourceLoader.arr(53725)));
				IText SLSTension_n = aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(50171), boltRows, ResourceLoader.arr(50256), ""));
				IText SLSTension_p_L = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30429), holeDiameter, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(53768), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53082), t_w_b, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(53111), ""));
				IText SLSTension_Ed_Tens = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2794), beamWebNetShearResistance, CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(30372), ResourceLoader.arr(18854)));
				
				IHeading SLSTension_Ew = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(53815)));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53082), t_w_b, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(53111), ""));
				IText SLSTension_w = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53888), beamEndDistance, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(53917), ""));
				IText SLSTension_p_LII = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30429), holeDiameter, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(53768), ""));
				IText SLSTension_Ael = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53946), beamBlockTensionArea, CUnts.GetUnit(EUnit.mmXmm), ResourceLoader.arr(53975), ResourceLoader.arr(18390)));
				aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(50171), boltRows, ResourceLoader.arr(50256), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(54006), beamTopEdgeDistance, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(54035), ""));
				IText SLSTension_A_netel = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(54064), beamBlockShearArea, CUnts.GetUnit(EUnit.mmXmm), ResourceLoader.arr(54093), ResourceLoader.arr(18390)));
				IText SLSTension_f_u = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53480), f_y_w_b, CUnts.GetUnit(EUnit.kNPerXeXe), ResourceLoader.arr(53511), ""));
				IText SLSTension_f_y2 = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53166), f_u_w_b, CUnts.GetUnit(EUnit.kNPerXeXe), ResourceLoader.arr(53197), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2794), beamBlockTearingResistance, CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(30372), ResourceLoader.arr(54124)));
				
				if (Notches != null)
				{
					notchedBeamCheck.Output(aOutput, aOutputSection);
					IText beam6_V_pl_Rd = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2794), notchedBeamResistance, CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(54167), "")).SetBold(true);
				}
				
				aOutput.DecHeadingLevel();
				
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(17997)));
				// Shows the shear resistance of the first load-case key, while governingCheck
				// comes from the last one calculated.
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(31606), connectionShearResistance[base.Lcs.Keys[0]], CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(30372), ""));
		
				//find the type of failure
				string WebType = "";
				// Maps governingCheck 1–12 to the heading of the matching check, in the order of
				// the resistances array. 0 or any other value gets the fallback text.
				switch (governingCheck)
				{
					case 1 : WebType = CLng.TranslateString(CLng.EDest.Screen, ResourceLoader.arr(51275)); break; 
					case 2 : WebType = CLng.TranslateString(CLng.EDest.Screen, ResourceLoader.arr(51638)); break;
					case 3 : WebType = CLng.TranslateString(CLng.EDest.Screen, ResourceLoader.arr(52216)); break;
					case 4 : WebType = CLng.TranslateString(CLng.EDest.Screen, ResourceLoader.arr(52324)); break; 
					case 5 : WebType = CLng.TranslateString(CLng.EDest.Screen, ResourceLoader.arr(52399)); break; 
					case 6 : WebType = CLng.TranslateString(CLng.EDest.Screen, ResourceLoader.arr(52606)); break; 
					case 7 : WebType = CLng.TranslateString(CLng.EDest.Screen, ResourceLoader.arr(52694)); break;
					case 8 : WebType = CLng.TranslateString(CLng.EDest.Screen, ResourceLoader.arr(53027)); break; 
					case 9 : WebType = CLng.TranslateString(CLng.EDest.Screen, ResourceLoader.arr(53341)); break; 
					case 10 : WebType = CLng.TranslateString(CLng.EDest.Screen, ResourceLoader.arr(53574)); break; 
					case 11 : WebType = CLng.TranslateString(CLng.EDest.Screen, ResourceLoader.arr(53815)); break; 
					case 12 : WebType = CLng.TranslateString(CLng.EDest.Screen, ResourceLoader.arr(54268)); break;
					default : WebType = ResourceLoader.arr(31639); break;
				}
	
				IText type = aOutput.AddText(CTextRes.ToOutputStr("", WebType, ResourceLoader.arr(31670), ""));
				
				ITable headTable = aOutput.AddTable(3, CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(20264)));
				headTable.AddRow(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(51275)), ResourceLoader.arr(31733), CUnts.GetFormattedValuePlusUnit(EUnit.kN, boltGroupResistance));
				headTable.AddRow(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(51638)), ResourceLoader.arr(31766), CUnts.GetFormattedValuePlusUnit(EUnit.kN, plateBearingResistance));
				headTable.AddRow(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(52216)), ResourceLoader.arr(31799), CUnts.GetFormattedValuePlusUnit(EUnit.kN, plateGrossShearResistance));
				headTable.AddRow(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(52324)), ResourceLoader.arr(31832), CUnts.GetFormattedValuePlusUnit(EUnit.kN, plateNetShearResistance));
				headTable.AddRow(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(52399)), ResourceLoader.arr(31865), CUnts.GetFormattedValuePlusUnit(EUnit.kN, plateBlockTearingResistance));
				headTable.AddRow(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(52606)), ResourceLoader.arr(31898), CUnts.GetFormattedValuePlusUnit(EUnit.kN, plateBendingResistance));
				headTable.AddRow(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(52694)), ResourceLoader.arr(54347), CUnts.GetFormattedValuePlusUnit(EUnit.kN, plateBucklingResistance));
				headTable.AddRow(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(53027)), ResourceLoader.arr(54380), CUnts.GetFormattedValuePlusUnit(EUnit.kN, beamWebBearingResistance));
				headTable.AddRow(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(53341)), ResourceLoader.arr(54413), CUnts.GetFormattedValuePlusUnit(EUnit.kN, beamWebShearResistance));
				headTable.AddRow(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(53574)), ResourceLoader.arr(54446), CUnts.GetFormattedValuePlusUnit(EUnit.kN, beamWebNetShearResistance));
				headTable.AddRow(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(53815)), ResourceLoader.arr(54481), CUnts.GetFormattedValuePlusUnit(EUnit.kN, beamBlockTearingResistance));
				
				// Appears only with notches; otherwise the twelfth resistance is infinity and is
				// not listed.
				if (Notches != null) {headTable.AddRow(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(54268)), ResourceLoader.arr(54516), CUnts.GetFormattedValuePlusUnit(EUnit.kN, notchedBeamResistance));}
				headTable.AddRow();
				// Closing row of the summary table, again taken from the first load-case key.
				headTable.AddRow(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(5779)), ResourceLoader.arr(2794), CUnts.GetFormattedValuePlusUnit(EUnit.kN, connectionShearResistance[base.Lcs.Keys[0]]));
				
				IHeading footer = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(18138)));
				IText footerText = aOutput.AddText(CLng.TranslateString(CLng.EDest.Text, ResourceLoader.arr(30221)));
				
				// Base output is appended after all joint-specific content.
				base.DoOutput(aOutput, aOutputSection);
			}
		}

	} //end class
} //end namespace
