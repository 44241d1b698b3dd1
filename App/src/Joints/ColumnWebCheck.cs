/*
 * Computes, for each load case, the moment resistance and rotational stiffness of a beam-to-column
 * joint with a concrete slab. It builds Eurocode components for the column web, the beam flange
 * and the slab reinforcement, then checks the beam's weld throats and writes a report. DoPrepare
 * builds one beam-flange compression component that every load case shares. SetWelds supplies the
 * weld throats, which DoCalculate reads for loaded widths and weld checks. DoCalculate(aLc)
 * creates fresh components for one load case and stores each resistance and stiffness in
 * dictionaries keyed by aLc. DoOutput reads those dictionaries back by the same keys, so every
 * load case it prints must already have been calculated.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RALDATIA.Library.Language;
using RALDATIA.Library.Units;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Helper;
using RALDATIA.Library.DataObj;
using RALDATIA.Library.Calculation;
using FW.DocumentOutputLib;
using RALDATIA.Eurocode.Components;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;

namespace App.Joints
{
	/// <summary>
	/// Joint check derived from EurocodeJointBase. Values such as h_b, t_f_b, r_c, the safety
	/// factors, Lcs and MainResults are not declared here; this class only overrides preparation,
	/// calculation, output and the component listing.
	/// </summary>
	[LanguageClass]
	class ColumnWebCheck : EurocodeJointBase
	{
		/// <summary>
		/// Builds every per-load-case dictionary empty so that DoCalculate can add to them. It also
		/// registers data section ResourceLoader.arr(730) for the Assemble and Calculate actions;
		/// SetWelds later passes the same key to Set_DataSection.
		/// </summary>
		internal ColumnWebCheck(string aName, string aDescription, CMessages aMessages)
			:
			base(aName, aDescription, aMessages)
		{
			// Every dictionary is keyed by the load-case index aLc. Dictionary.Add throws
			// ArgumentException for a key already present, so DoCalculate can fill them only once
			// per load case on one instance.
			shearComponents = new Dictionary<int, RALDATIA.Eurocode.Components.CColumnWebInShear_Cpnt>();
			shearAtStiffenerEndComponents = new Dictionary<int, RALDATIA.Eurocode.Components.CColumnWebInShear_Cpnt>();
			compressionComponents = new Dictionary<int, RALDATIA.Eurocode.Components.CColumnWebInCompression_Cpnt>();
			compressionAtStiffenerEndComponents = new Dictionary<int, RALDATIA.Eurocode.Components.CColumnWebInCompression_Cpnt>();
			compressionAtFlangeComponents = new Dictionary<int, RALDATIA.Eurocode.Components.CColumnWebInCompression_Cpnt>();
			compressionZoneComponents = new Dictionary<int, RALDATIA.Eurocode.Components.CColumnWebInCompression_Cpnt>();
			tensionComponents = new Dictionary<int, RALDATIA.Eurocode.Components.CColumnWebInTension_Cpnt>();
			tensionAtStiffenerEndComponents = new Dictionary<int, RALDATIA.Eurocode.Components.CColumnWebInTension_Cpnt>();
			slabComponents = new Dictionary<int, RALDATIA.Eurocode.Components.CSlabReinforcement_Cpnt>();
			slabAtStiffenerEndComponents = new Dictionary<int, RALDATIA.Eurocode.Components.CSlabReinforcement_Cpnt>();
			shearResistanceByLc = new Dictionary<int, double>();
			requiredFlangeThroatByLc = new Dictionary<int, double>();
			designMomentByLc = new Dictionary<int, double>();
			flangeWeldChecks = new Dictionary<int, CCheckRes>();
			webWeldChecks = new Dictionary<int, CCheckRes>();
			shearConstrByLc = new Dictionary<int, double>();
			shearFinalByLc = new Dictionary<int, double>();
			shearK1ByLc = new Dictionary<int, double>();
			shearEndConstrByLc = new Dictionary<int, double>();
			shearEndFinalByLc = new Dictionary<int, double>();
			shearEndK1ByLc = new Dictionary<int, double>();
			compressionConstrByLc = new Dictionary<int, double>();
			compressionFinalByLc = new Dictionary<int, double>();
			compressionEndConstrByLc = new Dictionary<int, double>();
			compressionFlangeFinalByLc = new Dictionary<int, double>();
			compressionK2ByLc = new Dictionary<int, double>();
			compressionZoneK2ByLc = new Dictionary<int, double>();
			tensionByLc = new Dictionary<int, double>();
			tensionK3ByLc = new Dictionary<int, double>();
			tensionEndByLc = new Dictionary<int, double>();
			tensionEndK3ByLc = new Dictionary<int, double>();
			slabTensionByLc = new Dictionary<int, double>();
			slabK13ByLc = new Dictionary<int, double>();
			slabCompressionByLc = new Dictionary<int, double>();
			slabK13cByLc = new Dictionary<int, double>();
			compressionRowConstrByLc = new Dictionary<int, double>();
			tensionRowConstrByLc = new Dictionary<int, double>();
			momentConstrByLc = new Dictionary<int, double>();
			compressionRowFinalByLc = new Dictionary<int, double>();
			slabRowFinalByLc = new Dictionary<int, double>();
			tensionRowFinalByLc = new Dictionary<int, double>();
			remainingCompressionByLc = new Dictionary<int, double>();
			momentFinalByLc = new Dictionary<int, double>();
			leverArmByLc = new Dictionary<int, double>();
			equivalentStiffnessByLc = new Dictionary<int, double>();
			initialStiffnessByLc = new Dictionary<int, double>();
			secantStiffnessByLc = new Dictionary<int, double>();
			compressionRowEndConstrByLc = new Dictionary<int, double>();
			tensionRowEndConstrByLc = new Dictionary<int, double>();
			momentEndConstrByLc = new Dictionary<int, double>();
			compressionRowEndFinalByLc = new Dictionary<int, double>();
			tensionRowEndFinalByLc = new Dictionary<int, double>();
			momentEndFinalByLc = new Dictionary<int, double>();
			compressionZoneDepthByLc = new Dictionary<int, double>();
			initialStiffnessEndByLc = new Dictionary<int, double>();
			secantStiffnessEndByLc = new Dictionary<int, double>();

			Add_DataSection(ResourceLoader.arr(730), CCalculation.EAction.Assemble | CCalculation.EAction.Calculate);
		}

		#region Private data

		// General data
		/// <summary>The welds of the beam flanges and web to the column.</summary>
		internal void SetWelds(RALDATIA.Eurocode.EN1993_App.CWeld aFlangeWeld, RALDATIA.Eurocode.EN1993_App.CWeld aWebWeld)
		{
			// The weld objects are kept, and their throat sizes a_w are copied into plain fields
			// that DoCalculate reads directly.
			flangeWeld = aFlangeWeld;
			webWeld = aWebWeld;
			// Reading a_w dereferences both arguments, so a null weld throws
			// NullReferenceException here before any field after this line is set.
			flangeWeldThroat = aFlangeWeld.a_w;
			webWeldThroat = aWebWeld.a_w;
			// Uses the same resource key that the constructor passed to Add_DataSection, which
			// ties the weld input to that registered section.
			Set_DataSection(ResourceLoader.arr(730));
		}

		private RALDATIA.Eurocode.EN1993_App.CWeld flangeWeld;
		private RALDATIA.Eurocode.EN1993_App.CWeld webWeld;
		/// <summary>
		/// Holds 0 until SetWelds runs. A zero throat reduces each loaded width t_f_b + 2√2·a to
		/// t_f_b alone, and the flange weld check then compares 0 against the required throat.
		/// </summary>
		private double flangeWeldThroat;
		private double webWeldThroat;
		private bool weldsChecked;

		// Properties
		private Dictionary<int, RALDATIA.Eurocode.Components.CColumnWebInShear_Cpnt> shearComponents;
		private Dictionary<int, RALDATIA.Eurocode.Components.CColumnWebInShear_Cpnt> shearAtStiffenerEndComponents;
		private Dictionary<int, RALDATIA.Eurocode.Components.CColumnWebInCompression_Cpnt> compressionComponents;
		private Dictionary<int, RALDATIA.Eurocode.Components.CColumnWebInCompression_Cpnt> compressionAtStiffenerEndComponents;
		private Dictionary<int, RALDATIA.Eurocode.Components.CColumnWebInCompression_Cpnt> compressionAtFlangeComponents;
		private Dictionary<int, RALDATIA.Eurocode.Components.CColumnWebInCompression_Cpnt> compressionZoneComponents;
		private Dictionary<int, RALDATIA.Eurocode.Components.CColumnWebInTension_Cpnt> tensionComponents;
		private Dictionary<int, RALDATIA.Eurocode.Components.CColumnWebInTension_Cpnt> tensionAtStiffenerEndComponents;
		/// <summary>
		/// Built once in DoPrepare rather than per load case. Its DesignResistance caps the
		/// compression row in every load case, and GetAllComponents adds this single instance once.
		/// </summary>
		private RALDATIA.Eurocode.Components.CBeamFlangeAndWebInCompression_Cpnt beamFlangeCompression;
		private Dictionary<int, RALDATIA.Eurocode.Components.CSlabReinforcement_Cpnt> slabComponents;
		private Dictionary<int, RALDATIA.Eurocode.Components.CSlabReinforcement_Cpnt> slabAtStiffenerEndComponents;

		/// <summary>
		/// Plain shear resistance A_v·f_y/√3/γ_M0 of the beam. It does not depend on the load case,
		/// but it is recomputed on each DoCalculate call.
		/// </summary>
		private double shearResistance;
		private Dictionary<int, double> shearResistanceByLc;
		/// <summary>
		/// Smaller of the two β_w correlation factors for the beam and column steel grades under
		/// the active national annex.
		/// </summary>
		private double weldCorrelationFactor;
		private Dictionary<int, double> requiredFlangeThroatByLc;
		private double weldYieldStrength;
		private double weldUltimateStrength;
		/// <summary>
		/// Full-strength throat for a double fillet weld on the beam flange thickness. It is
		/// overwritten on every DoCalculate call.
		/// </summary>
		private double fullStrengthFlangeThroat;
		/// <summary>
		/// Full-strength throat for the beam web. It is a single field, so the Belgian minimum
		/// below can raise it, and the raised value then stays for later load cases and for the
		/// output.
		/// </summary>
		private double requiredWebThroat;

		private Dictionary<int, double> designMomentByLc;
		private Dictionary<int, CCheckRes> flangeWeldChecks;
		private Dictionary<int, CCheckRes> webWeldChecks;

		private Dictionary<int, double> shearConstrByLc;
		private Dictionary<int, double> shearFinalByLc;
		private Dictionary<int, double> shearK1ByLc;
		private Dictionary<int, double> shearEndConstrByLc;
		private Dictionary<int, double> shearEndFinalByLc;
		private Dictionary<int, double> shearEndK1ByLc;
		private Dictionary<int, double> compressionConstrByLc;
		private Dictionary<int, double> compressionFinalByLc;
		private Dictionary<int, double> compressionEndConstrByLc;
		private Dictionary<int, double> compressionFlangeFinalByLc;
		private Dictionary<int, double> compressionK2ByLc;
		private Dictionary<int, double> compressionZoneK2ByLc;
		private Dictionary<int, double> tensionByLc;
		private Dictionary<int, double> tensionK3ByLc;
		private Dictionary<int, double> tensionEndByLc;
		private Dictionary<int, double> tensionEndK3ByLc;

		/// <summary>
		/// Copied from the shared beamFlangeCompression on each DoCalculate call, so it is the same
		/// for every load case.
		/// </summary>
		private double beamFlangeCompressionResistance;
		private Dictionary<int, double> slabTensionByLc;
		private Dictionary<int, double> slabK13ByLc;
		private Dictionary<int, double> slabCompressionByLc;
		private Dictionary<int, double> slabK13cByLc;

		private Dictionary<int, double> compressionRowConstrByLc;
		private Dictionary<int, double> tensionRowConstrByLc;
		private Dictionary<int, double> momentConstrByLc;
		private Dictionary<int, double> compressionRowFinalByLc;
		private Dictionary<int, double> slabRowFinalByLc;
		private Dictionary<int, double> tensionRowFinalByLc;
		/// <summary>
		/// Compression capacity left for the beam tension row once the slab row has taken its
		/// share. It is clamped so that it is never negative.
		/// </summary>
		private Dictionary<int, double> remainingCompressionByLc;
		private Dictionary<int, double> momentFinalByLc;
		/// <summary>
		/// Equivalent lever arm that combines the slab row and the beam tension row, weighted by
		/// their stiffness coefficients. It collapses to leverArmTension when k_3 is infinite.
		/// </summary>
		private Dictionary<int, double> leverArmByLc;
		private Dictionary<int, double> equivalentStiffnessByLc;
		private Dictionary<int, double> initialStiffnessByLc;
		private Dictionary<int, double> secantStiffnessByLc;
		private Dictionary<int, double> compressionRowEndConstrByLc;
		private Dictionary<int, double> tensionRowEndConstrByLc;
		private Dictionary<int, double> momentEndConstrByLc;
		private Dictionary<int, double> compressionRowEndFinalByLc;
		private Dictionary<int, double> tensionRowEndFinalByLc;
		private Dictionary<int, double> momentEndFinalByLc;
		private Dictionary<int, double> compressionZoneDepthByLc;
		private Dictionary<int, double> initialStiffnessEndByLc;
		private Dictionary<int, double> secantStiffnessEndByLc;

		/// <summary>
		/// Lever arms are measured from the mid-plane of the beam's bottom flange. leverArmTension
		/// reaches the top flange mid-plane, leverArmSlab a level a_cs below the slab top, and
		/// leverArmFlange the slab mid-depth.
		/// </summary>
		private double leverArmTension;
		private double leverArmSlab;
		private double leverArmFlange;
		/// <summary>
		/// Lever arm to the centre of the concrete compression block, SlabDepth/2 − x/2 beyond
		/// leverArmFlange. It is recomputed from each load case's zone depth x and used straight
		/// away for that case's end moment and stiffness.
		/// </summary>
		private double leverArmEnd;

		#endregion


		#region Protected methods

		/// <summary>
		/// Collects every component created so far into one array. The order is the eight
		/// column-web dictionaries, then the shared beam-flange component, then both slab
		/// dictionaries. .NET does not define the enumeration order of a Dictionary, so the
		/// load-case order inside each group should not be relied on.
		/// </summary>
		override protected CComponent[] GetAllComponents()
		{
			List<CComponent> vComponents = new List<CComponent>();

			foreach (var vItem in shearComponents)
				vComponents.Add(vItem.Value);

			foreach (var vItem in shearAtStiffenerEndComponents)
				vComponents.Add(vItem.Value);

			foreach (var vItem in compressionComponents)
				vComponents.Add(vItem.Value);

			foreach (var vItem in compressionAtStiffenerEndComponents)
				vComponents.Add(vItem.Value);

			foreach (var vItem in compressionAtFlangeComponents)
				vComponents.Add(vItem.Value);

			foreach (var vItem in compressionZoneComponents)
				vComponents.Add(vItem.Value);

			foreach (var vItem in tensionComponents)
				vComponents.Add(vItem.Value);

			foreach (var vItem in tensionAtStiffenerEndComponents)
				vComponents.Add(vItem.Value);

			vComponents.Add(beamFlangeCompression);

			foreach (var vItem in slabComponents)
				vComponents.Add(vItem.Value);

			foreach (var vItem in slabAtStiffenerEndComponents)
				vComponents.Add(vItem.Value);

			return vComponents.ToArray();
		}


		/// <summary>
		/// Runs the base preparation first. It then rejects a joint that has no beam or no column
		/// section before building anything that dereferences them.
		/// </summary>
		protected override void DoPrepare()
		{
			base.DoPrepare();

			if (BeamSection == null || ColumnSection == null)
				throw new CException(ResourceLoader.arr(1618));

			// The beam flange-and-web compression component gets the beam section, 0 as the second
			// argument and only γ_M0. It is calculated here once, so DoPrepare must precede
			// DoCalculate, which reads its DesignResistance.
			beamFlangeCompression = new RALDATIA.Eurocode.Components.CBeamFlangeAndWebInCompression_Cpnt(ResourceLoader.arr(1611), "", fLog);
			beamFlangeCompression.SetData_Beam_IH(BeamSection, 0d);
			beamFlangeCompression.SetData_SafetyFactors(fGamma_M0);
			beamFlangeCompression.Calculate();
		}


		override protected void DoDataCheck()
		{
			base.DoDataCheck();
		}


		/// <summary>
		/// Runs for one load case aLc. It sets up the construction-stage column-web compression,
		/// tension and slab components, derives the equivalent lever arm and stiffness, then runs
		/// construction-stage shear. It then builds the construction and final row forces, moments
		/// and stiffnesses. A second set of components does the same for the stiffener-end case.
		/// The method finishes with the weld throat checks and the result group. Later steps read
		/// values that earlier steps stored under aLc, so the order cannot be changed freely.
		/// </summary>
		override protected void DoCalculate(int aLc)
		{
			// Elastic modulus in the same SI units as the lengths. Lengths are in metres, as the
			// ×1.0E3 conversion to millimetres in the Belgian weld limits shows.
			const double E = 2.1E+11;
			// Distance between the mid-planes of the beam flanges. For example, h_b = 0.4 and
			// t_f_b = 0.02 give 0.38.
			leverArmTension = h_b - t_f_b;

			// With h_b = 0.4, t_f_b = 0.02, no haunch, SlabDepth = 0.12 and a_cs = 0.03,
			// leverArmSlab = 0.39 + 0.12 − 0.03 = 0.48 and leverArmFlange = 0.39 + 0.06 = 0.45.
			leverArmSlab = h_b - t_f_b / 2 + SlabHaunchHeight + SlabDepth - a_cs;
			leverArmFlange = h_b - t_f_b / 2 + SlabHaunchHeight + SlabDepth / 2;

			// Taking the smaller β_w makes the weld strength f_u/(β_w·γ_M2) used later come from
			// the grade with the higher ratio of the two.
			weldCorrelationFactor = Math.Min(
				RALDATIA.Eurocode.EN1993_1_8.beta_w(BeamSection.Steelgrade, fNA),
				RALDATIA.Eurocode.EN1993_1_8.beta_w(ColumnSection.Steelgrade, fNA));
			// For example, A_v = 0.003, f_y = 235E+6 and γ_M0 = 1.0 give 0.003·235E+6/1.732 ≈
			// 4.07E+5.
			shearResistance = A_v_b * f_y_w_b / Math.Sqrt(3) / fGamma_M0;
			// Stored under aLc so that the result group at the end can list it per load case.
			shearResistanceByLc.Add(aLc, CMathHelper.MinValue(shearResistance));
			
			// Compression resistance transverse | construction stage

			RALDATIA.Eurocode.Components.CColumnWebInCompression_Cpnt vCWC_con =
				new RALDATIA.Eurocode.Components.CColumnWebInCompression_Cpnt(ResourceLoader.arr(1741), "", fLog);
			// The component is added to the dictionary before it is configured. The dictionary
			// holds the same object, so it reflects the later Calculate.
			compressionComponents.Add(aLc, vCWC_con);
			// The loaded width is the flange thickness plus the weld legs on both sides, t_f_b +
			// 2√2·a. For example, 0.02 + 2·1.414·0.005 ≈ 0.0341.
			vCWC_con.SetData_General(t_f_b + 2 * Math.Sqrt(2) * flangeWeldThroat, Beta(aLc), false, false, false);
			vCWC_con.SetData_Beam_IH(BeamSection);
			// double.NaN is passed here, while the final-stage compression components pass ColExt
			// − √2·a in the same position.
			vCWC_con.SetData_Column_IH(ColumnSection, false, double.NaN, IsEncased, f_ck_c, E_cm_c);
			// The construction-stage compression uses the bottom stiffener flag. The tension
			// component and the later stiffener-end compression components use IsTopStiff.
			vCWC_con.SetData_Stiffener(IsBottomStiff, t_st, b_st, e_st, f_y_st, a_w_st, double.NaN, double.NaN);
			vCWC_con.SetData_WebPlates(IsLeftWebPlate, IsRightWebPlate, t_wp, a_w_wp, WebPlateStyle);
			vCWC_con.SetData_SafetyFactors(fGamma_M0, fGamma_M1, fGamma_c, double.NaN);
			vCWC_con.SetLoading(sigma_com_a_Ed(aLc), sigma_com_c_Ed(aLc));
			vCWC_con.Calculate();
			// Three results are kept: the construction-stage resistance, the final-stage
			// resistance and the initial stiffness. That stiffness later serves as k_2 in the
			// initial stiffness.
			compressionConstrByLc.Add(aLc, vCWC_con.F_CWC_Rd_constr);
			compressionFinalByLc.Add(aLc, vCWC_con.F_CWC_Rd_final);
			compressionK2ByLc.Add(aLc, vCWC_con.InitialStiffness);

			// Tension resistance transverse | construction stage

			RALDATIA.Eurocode.Components.CColumnWebInTension_Cpnt vCWT_con =
				new RALDATIA.Eurocode.Components.CColumnWebInTension_Cpnt(ResourceLoader.arr(1750), "", fLog);
			tensionComponents.Add(aLc, vCWT_con);

			// Worked example: t_f = 0.02, a = 0.005 and r_c + t_f_c = 0.01 give
			// L0 = 0.02 + 0.0141 + 0.025 = 0.0591.
			double vCWT_con_L0 = t_f_b + 2 * Math.Sqrt(2) * flangeWeldThroat + 2.5 * (r_c + t_f_c);
			// When IsTopOfColumn is true, the added length is capped by ColExt. Otherwise
			// the full 2.5× term is used; with the values above this adds 0.025, giving L_eff =
			// 0.0841.
			double vCWT_con_Lt = IsTopOfColumn ? Math.Min(2.5 * (r_c + t_f_c), ColExt) : 2.5 * (r_c + t_f_c);
			double vCWT_con_L_eff = vCWT_con_L0 + vCWT_con_Lt;

			// The same effective length is passed for both length arguments.
			vCWT_con.SetData_General(vCWT_con_L_eff, vCWT_con_L_eff, Beta(aLc));
			vCWT_con.SetData_Beam_IH(BeamSection);
			vCWT_con.SetData_Column_IH(ColumnSection, IsEncased, f_ck_c);
			vCWT_con.SetData_WebPlates(IsLeftWebPlate, IsRightWebPlate, t_wp, a_w_wp, WebPlateStyle);
			// The stiffener for web tension is described by the top stiffener flag together with
			// the flange-weld throat a_f_st and the ultimate strength f_u_st.
			vCWT_con.SetData_Stiffener(IsTopStiff, t_st, b_st, a_f_st, a_w_st, e_st, f_y_st, f_u_st);
			vCWT_con.SetData_SafetyFactors(fGamma_M0, fGamma_M1, fGamma_M2, fGamma_c);
			vCWT_con.Calculate();
			// ReductionCoefficientK3 serves as k_3 in the lever-arm weighting and in the spring
			// sum. An infinite value takes the separate branch below.
			tensionByLc.Add(aLc, vCWT_con.ColumnWebInTensionResistance);
			tensionK3ByLc.Add(aLc, vCWT_con.ReductionCoefficientK3);

			// Copied from the component calculated in DoPrepare. It is therefore identical for
			// every load case.
			beamFlangeCompressionResistance = beamFlangeCompression.DesignResistance;

			// Slab reinforcement

			RALDATIA.Eurocode.Components.CSlabReinforcement_Cpnt vSLC_fin =
				new RALDATIA.Eurocode.Components.CSlabReinforcement_Cpnt(ResourceLoader.arr(1759), "", fLog);
			slabComponents.Add(aLc, vSLC_fin);
			// The slab component receives both the joint moment M_Ed(aLc) and the moment on the
			// other side, together with the double-sided flag and the joint configuration. The
			// final argument is false here and true for the second slab component further down.
			vSLC_fin.SetData_General(Beta(aLc), IsDoubleSided, JointConfig, M_Ed(aLc), M_Ed_other(aLc), false);
			vSLC_fin.SetData_SupportingMember(ColumnSection);
			vSLC_fin.SetData_Beam(BeamSection);
			// The two distances after NaN are computed with SlabSection.h, while the lever arms
			// above use SlabDepth.
			vSLC_fin.SetData_Slab(SlabSection, double.NaN, h_b / 2 + SlabSection.h - a_cs, h_b - t_f_b / 2 + SlabSection.h - a_cs);
			vSLC_fin.SetData_SafetyFactors(fGamma_c, fGamma_s);
			vSLC_fin.Calculate();
			// F_SRT_Rd and k_13 are stored here. The same component's F_SLC_Rd is read later, at
			// slabCompressionByLc.
			slabTensionByLc.Add(aLc, vSLC_fin.F_SRT_Rd);
			slabK13ByLc.Add(aLc, vSLC_fin.k_13);

			// With k_3 = +∞ the weighted formula gives ∞/∞ = NaN. This branch takes
			// leverArmTension, which is the limit of the formula, and equivalentStiffness then
			// becomes (k_13·h_s + ∞)/h_t = ∞, so 1/k_eq drops to 0 in the spring sum.
			if (double.IsInfinity(tensionK3ByLc[aLc]))
				leverArmByLc.Add(aLc, leverArmTension);
			else
				leverArmByLc.Add(aLc, (slabK13ByLc[aLc] * leverArmSlab * leverArmSlab + tensionK3ByLc[aLc] * leverArmTension * leverArmTension)
					/ (slabK13ByLc[aLc] * leverArmSlab + tensionK3ByLc[aLc] * leverArmTension));
			// k_eq = Σk·h / z, which keeps k_eq·z equal to the sum of the row contributions. With
			// the numbers above, 0.0042/0.426 ≈ 0.00986.
			equivalentStiffnessByLc.Add(aLc, (slabK13ByLc[aLc] * leverArmSlab + tensionK3ByLc[aLc] * leverArmTension) / leverArmByLc[aLc]);

			// Shear resistance | construction stage

			RALDATIA.Eurocode.Components.CColumnWebInShear_Cpnt vCWS_con =
				new RALDATIA.Eurocode.Components.CColumnWebInShear_Cpnt(ResourceLoader.arr(1766), "", fLog);
			shearComponents.Add(aLc, vCWS_con);
			// Construction-stage shear takes the equivalent lever arm and the smaller of that arm
			// and h_b − t_f_b/2 + haunch.
			vCWS_con.SetData_General(Beta(aLc), leverArmByLc[aLc], Math.Min(leverArmByLc[aLc], h_b - t_f_b / 2 + SlabHaunchHeight),
				N_j_c2_Ed(aLc), false, true, false, true);
			vCWS_con.SetData_Column_IH(ColumnSection, IsTopOfColumn, IsEncased, f_ck_c, E_cm_c, E);
			vCWS_con.SetData_Stiffener(IsBottomStiff, IsTopStiff, IsDiagStiff, t_st, b_st, e_st, f_y_st, d_st, a_w_st);
			vCWS_con.SetData_WebPlates(IsLeftWebPlate, IsRightWebPlate, t_wp, a_w_wp, WebPlateStyle);
			vCWS_con.SetData_SafetyFactors(fGamma_M0, fGamma_M2, fGamma_c);
			vCWS_con.Calculate();
			shearConstrByLc.Add(aLc, vCWS_con.F_CWS_Rd_constr);
			shearFinalByLc.Add(aLc, vCWS_con.F_CWS_Rd_final);
			shearK1ByLc.Add(aLc, vCWS_con.KFactor);

			// Passing +Infinity in place of the shear resistance lets MinValue ignore the shear
			// component when HasWebPanelShear(aLc) is false, so the row is then governed by web compression and
			// the beam flange only.
			compressionRowConstrByLc.Add(aLc, CMathHelper.MinValue(HasWebPanelShear(aLc) ? shearConstrByLc[aLc] : double.PositiveInfinity, compressionConstrByLc[aLc], beamFlangeCompressionResistance));
			// The tension row cannot carry more than the compression side resists, so it is capped
			// by compressionRowConstr. The construction moment uses only this row times
			// leverArmTension, so the slab plays no part here.
			tensionRowConstrByLc.Add(aLc, CMathHelper.MinValue(tensionByLc[aLc], compressionRowConstrByLc[aLc]));
			momentConstrByLc.Add(aLc, tensionRowConstrByLc[aLc] * leverArmTension);

			// Final stage. The slab row takes compression capacity first, and the beam tension row
			// gets what is left. For example, a compression row of 500 kN and a slab of 350 kN
			// leave 150 kN; with a web tension of 200 kN the tension row is 150 kN, and the moment
			// is 350·h_s + 150·h_t.
			compressionRowFinalByLc.Add(aLc, CMathHelper.MinValue(HasWebPanelShear(aLc) ? shearFinalByLc[aLc] : double.PositiveInfinity, compressionFinalByLc[aLc], beamFlangeCompressionResistance));
			slabRowFinalByLc.Add(aLc, CMathHelper.MinValue(slabTensionByLc[aLc], compressionRowFinalByLc[aLc]));
			// Clamped at zero so that the tension row never becomes negative.
			remainingCompressionByLc.Add(aLc, Math.Max(0, compressionRowFinalByLc[aLc] - slabRowFinalByLc[aLc]));
			tensionRowFinalByLc.Add(aLc, CMathHelper.MinValue(tensionByLc[aLc], remainingCompressionByLc[aLc]));
			momentFinalByLc.Add(aLc, slabRowFinalByLc[aLc] * leverArmSlab + tensionRowFinalByLc[aLc] * leverArmTension);

			// The initial stiffness is E·z² divided by the sum of the component flexibilities.
			// When HasWebPanelShear(aLc) is false, the shear term is left out rather than set to infinity. For
			// example, z = 0.454, 1/k_2 = 0.5 and 1/k_eq = 0.35 (shear left out) give 2.1E+11 ·
			// 0.206 / 0.85 ≈ 5.1E+10.
			initialStiffnessByLc.Add(aLc, E * leverArmByLc[aLc] * leverArmByLc[aLc]
				/ ((HasWebPanelShear(aLc) ? 1 / shearK1ByLc[aLc] : 0) + 1 / compressionK2ByLc[aLc] + 1 / equivalentStiffnessByLc[aLc]));
			// The secant stiffness is the initial stiffness divided by this factor. For example,
			// 5.1E+10 becomes 2.55E+10.
			double vk_2 = 2.0; // NBNA, k_2
			secantStiffnessByLc.Add(aLc, initialStiffnessByLc[aLc] / vk_2);

			// Shear resistance | final stage

			RALDATIA.Eurocode.Components.CColumnWebInShear_Cpnt vCWS_fin =
				new RALDATIA.Eurocode.Components.CColumnWebInShear_Cpnt(ResourceLoader.arr(1775), "", fLog);
			shearAtStiffenerEndComponents.Add(aLc, vCWS_fin);
			// The stiffener-end shear uses h_b − t_f_b/2 + haunch + SlabDepth as its lever arm and
			// the same depth without the slab as the second value.
			vCWS_fin.SetData_General(Beta(aLc), h_b - t_f_b / 2 + SlabHaunchHeight + SlabDepth, h_b - t_f_b / 2 + SlabHaunchHeight,
				N_j_c2_Ed(aLc), false, true, false, true);
			vCWS_fin.SetData_Column_IH(ColumnSection, IsTopOfColumn, IsEncased, f_ck_c, E_cm_c, E);
			vCWS_fin.SetData_Stiffener(IsBottomStiff, IsTopStiff, IsDiagStiff, t_st, b_st, e_st, f_y_st, d_st, a_w_st);
			vCWS_fin.SetData_WebPlates(IsLeftWebPlate, IsRightWebPlate, t_wp, a_w_wp, WebPlateStyle);
			vCWS_fin.SetData_SafetyFactors(fGamma_M0, fGamma_M2, fGamma_c);
			vCWS_fin.Calculate();
			shearEndConstrByLc.Add(aLc, vCWS_fin.F_CWS_Rd_constr);
			shearEndFinalByLc.Add(aLc, vCWS_fin.F_CWS_Rd_final);
			shearEndK1ByLc.Add(aLc, vCWS_fin.KFactor);

			// Tension resistance transverse | final stage

			RALDATIA.Eurocode.Components.CColumnWebInTension_Cpnt vCWT_fin =
				new RALDATIA.Eurocode.Components.CColumnWebInTension_Cpnt(ResourceLoader.arr(1784), "", fLog);
			tensionAtStiffenerEndComponents.Add(aLc, vCWT_fin);

			// Unlike the construction stage, L0 takes 5·(r_c + t_f_c), with no cap for the top of
			// the column. With the example values above this gives 0.02 + 0.0141 + 0.05 = 0.0841,
			// and that one length is passed for both length arguments.
			double vCWT_fin_L0 = t_f_b + 2 * Math.Sqrt(2) * flangeWeldThroat + 5 * (r_c + t_f_c);
			vCWT_fin.SetData_General(vCWT_fin_L0, vCWT_fin_L0, Beta(aLc));
			vCWT_fin.SetData_Column_IH(ColumnSection, IsEncased, f_ck_c);
			vCWT_fin.SetData_Beam_IH(BeamSection);
			vCWT_fin.SetData_WebPlates(IsLeftWebPlate, IsRightWebPlate, t_wp, a_w_wp, WebPlateStyle);
			// The stiffener-end tension component uses the bottom stiffener flag, the opposite of
			// the construction-stage tension component.
			vCWT_fin.SetData_Stiffener(IsBottomStiff, t_st, b_st, a_f_st, a_w_st, e_st, f_y_st, f_u_st);
			vCWT_fin.SetData_SafetyFactors(fGamma_M0, fGamma_M1, fGamma_M2, fGamma_c);
			vCWT_fin.Calculate();
			tensionEndByLc.Add(aLc, vCWT_fin.ColumnWebInTensionResistance);
			tensionEndK3ByLc.Add(aLc, vCWT_fin.ReductionCoefficientK3);

			// Slab compression comes from the first slab component, which was calculated without a
			// compression-zone depth.
			slabCompressionByLc.Add(aLc, vSLC_fin.F_SLC_Rd);

			// Compression resistance transverse | final stage

			RALDATIA.Eurocode.Components.CColumnWebInCompression_Cpnt vCWC_fin =
				new RALDATIA.Eurocode.Components.CColumnWebInCompression_Cpnt(ResourceLoader.arr(1793), "", fLog);
			compressionAtStiffenerEndComponents.Add(aLc, vCWC_fin);
			// The loaded width is again t_f_b + 2√2·a, but the top stiffener now applies. Only the
			// construction-stage resistance of this component is kept.
			vCWC_fin.SetData_General(t_f_b + 2 * Math.Sqrt(2) * flangeWeldThroat, Beta(aLc), false, false, false);
			vCWC_fin.SetData_Beam_IH(BeamSection);
			// The column is given ColExt reduced by √2·a to allow for the weld leg.
			vCWC_fin.SetData_Column_IH(ColumnSection, IsTopOfColumn, ColExt - Math.Sqrt(2) * flangeWeldThroat, IsEncased, f_ck_c, E_cm_c);
			vCWC_fin.SetData_Stiffener(IsTopStiff, t_st, b_st, e_st, f_y_st, a_w_st, double.NaN, double.NaN);
			vCWC_fin.SetData_WebPlates(IsLeftWebPlate, IsRightWebPlate, t_wp, a_w_wp, WebPlateStyle);
			vCWC_fin.SetData_SafetyFactors(fGamma_M0, fGamma_M1, fGamma_c, double.NaN);
			vCWC_fin.SetLoading(sigma_com_a_Ed(aLc), sigma_com_c_Ed(aLc));
			vCWC_fin.Calculate();
			compressionEndConstrByLc.Add(aLc, vCWC_fin.F_CWC_Rd_constr);

			RALDATIA.Eurocode.Components.CColumnWebInCompression_Cpnt vCWC_fin_fl =
				new RALDATIA.Eurocode.Components.CColumnWebInCompression_Cpnt(ResourceLoader.arr(1804), "", fLog);
			compressionAtFlangeComponents.Add(aLc, vCWC_fin_fl);
			// The loaded width is the slab depth, and only the final-stage resistance of this
			// component is kept.
			vCWC_fin_fl.SetData_General(SlabDepth, Beta(aLc), false, false, false);
			vCWC_fin_fl.SetData_Beam_IH(BeamSection);
			vCWC_fin_fl.SetData_Column_IH(ColumnSection, IsTopOfColumn, ColExt - Math.Sqrt(2) * flangeWeldThroat, IsEncased, f_ck_c, E_cm_c);
			vCWC_fin_fl.SetData_Stiffener(IsTopStiff, t_st, b_st, e_st, f_y_st, a_w_st, double.NaN, double.NaN);
			vCWC_fin_fl.SetData_WebPlates(IsLeftWebPlate, IsRightWebPlate, t_wp, a_w_wp, WebPlateStyle);
			vCWC_fin_fl.SetData_SafetyFactors(fGamma_M0, fGamma_M1, fGamma_c, double.NaN);
			vCWC_fin_fl.SetLoading(sigma_com_a_Ed(aLc), sigma_com_c_Ed(aLc));
			vCWC_fin_fl.Calculate();
			compressionFlangeFinalByLc.Add(aLc, vCWC_fin_fl.F_CWC_Rd_final);

			// This is the construction-stage row at the stiffener end. It is the same minimum as
			// in the tension case, but built from the stiffener-end components, and its moment
			// again uses leverArmTension.
			compressionRowEndConstrByLc.Add(aLc, CMathHelper.MinValue(HasWebPanelShear(aLc) ? shearEndConstrByLc[aLc] : double.PositiveInfinity, compressionEndConstrByLc[aLc], beamFlangeCompressionResistance));
			tensionRowEndConstrByLc.Add(aLc, CMathHelper.MinValue(tensionEndByLc[aLc], compressionRowEndConstrByLc[aLc]));
			momentEndConstrByLc.Add(aLc, tensionRowEndConstrByLc[aLc] * leverArmTension);
			// Final stage at the stiffener end. Slab compression takes the place of the
			// beam-flange resistance as the third limit, and the tension row is capped by this
			// compression row.
			compressionRowEndFinalByLc.Add(aLc, CMathHelper.MinValue(HasWebPanelShear(aLc) ? shearEndFinalByLc[aLc] : double.PositiveInfinity, compressionFlangeFinalByLc[aLc], slabCompressionByLc[aLc]));
			tensionRowEndFinalByLc.Add(aLc, CMathHelper.MinValue(tensionEndByLc[aLc], compressionRowEndFinalByLc[aLc]));
			// x = F/(0.85·f_ck/γ_c·b_eff), limited to the slab depth. For example, F = 4.0E+5,
			// f_ck = 30E+6, γ_c = 1.5 and b_eff = 1.0 give 4.0E+5/1.7E+7 ≈ 0.0235, which is below
			// a SlabDepth of 0.12.
			compressionZoneDepthByLc.Add(aLc, Math.Min(SlabDepth, tensionRowEndFinalByLc[aLc] / (SlabSection.f_ck / fGamma_c * vSLC_fin.b_eff_conn * 0.85)));
			// With the lever arms above (0.45 + 0.06) and x = 0.0235 this gives 0.51 − 0.01175 ≈
			// 0.498, the centre of the compression block.
			leverArmEnd = leverArmFlange + SlabDepth / 2 - compressionZoneDepthByLc[aLc] / 2;

			RALDATIA.Eurocode.Components.CColumnWebInCompression_Cpnt vCWC_fin_lc =
				new RALDATIA.Eurocode.Components.CColumnWebInCompression_Cpnt(ResourceLoader.arr(1815), "", fLog);
			compressionZoneComponents.Add(aLc, vCWC_fin_lc);
			// The loaded width is the compression-zone depth x, with the fourth argument set to
			// true. Only the initial stiffness of this component is used, as k_2 in the end spring
			// sum.
			vCWC_fin_lc.SetData_General(compressionZoneDepthByLc[aLc], Beta(aLc), false, true, false);
			vCWC_fin_lc.SetData_Beam_IH(BeamSection);
			vCWC_fin_lc.SetData_Column_IH(ColumnSection, IsTopOfColumn, ColExt - Math.Sqrt(2) * flangeWeldThroat, IsEncased, f_ck_c, E_cm_c);
			vCWC_fin_lc.SetData_Stiffener(IsTopStiff, t_st, b_st, e_st, f_y_st, a_w_st, double.NaN, double.NaN);
			vCWC_fin_lc.SetData_WebPlates(IsLeftWebPlate, IsRightWebPlate, t_wp, a_w_wp, WebPlateStyle);
			vCWC_fin_lc.SetData_SafetyFactors(fGamma_M0, fGamma_M1, fGamma_c, double.NaN);
			vCWC_fin_lc.SetLoading(sigma_com_a_Ed(aLc), sigma_com_c_Ed(aLc));
			vCWC_fin_lc.Calculate();
			compressionZoneK2ByLc.Add(aLc, vCWC_fin_lc.InitialStiffness);

			RALDATIA.Eurocode.Components.CSlabReinforcement_Cpnt vSLC_fin_lc =
				new RALDATIA.Eurocode.Components.CSlabReinforcement_Cpnt(ResourceLoader.arr(1836), "", fLog);
			slabAtStiffenerEndComponents.Add(aLc, vSLC_fin_lc);
			// The slab component is built again with the final argument set to true and the zone
			// depth x. Only its k_13_c is used, as the slab-compression spring.
			vSLC_fin_lc.SetData_General(Beta(aLc), IsDoubleSided, JointConfig, M_Ed(aLc), M_Ed_other(aLc), true);
			vSLC_fin_lc.SetData_SupportingMember(ColumnSection);
			vSLC_fin_lc.SetData_Beam(BeamSection);
			vSLC_fin_lc.SetData_Slab(SlabSection, compressionZoneDepthByLc[aLc], h_b / 2 + SlabSection.h - a_cs, h_b - t_f_b / 2 + SlabSection.h - a_cs);
			vSLC_fin_lc.SetData_SafetyFactors(fGamma_c, fGamma_s);
			vSLC_fin_lc.Calculate();
			slabK13cByLc.Add(aLc, vSLC_fin_lc.k_13_c);

			// The end moment is the end tension row times the lever arm to the centre of the
			// compression block.
			momentEndFinalByLc.Add(aLc, tensionRowEndFinalByLc[aLc] * leverArmEnd);
			// The end stiffness puts four springs in series: shear (omitted when HasWebPanelShear is false),
			// web compression over the compression zone, tension and slab compression. The lever
			// arm used is leverArmEnd.
			initialStiffnessEndByLc.Add(aLc, E * leverArmEnd * leverArmEnd
				/ ((HasWebPanelShear(aLc) ? 1 / shearEndK1ByLc[aLc] : 0) + 1 / compressionZoneK2ByLc[aLc] + 1 / tensionEndK3ByLc[aLc] + 1 / slabK13cByLc[aLc]));
			secantStiffnessEndByLc.Add(aLc, initialStiffnessEndByLc[aLc] / vk_2);

			// The weld strengths are the smaller of the beam and column flange values.
			weldYieldStrength = Math.Min(f_y_f_b, f_y_f_c);
			weldUltimateStrength = Math.Min(f_u_f_b, f_u_f_c);
			// The weld is designed for the largest of the four moments, construction and final,
			// tension and stiffener end, whatever the sign of M_Ed(aLc).
			designMomentByLc.Add(aLc, CMathHelper.MaxValue(momentConstrByLc[aLc], momentFinalByLc[aLc], momentEndConstrByLc[aLc], momentEndFinalByLc[aLc]));
			// The same full-strength formula gives the flange throat from t_f_b and the web throat
			// from t_w_b.
			fullStrengthFlangeThroat = RALDATIA.Eurocode.EN1993_1_8.a_FullStrength_DoubleFillet_Directional(weldCorrelationFactor, weldYieldStrength, weldUltimateStrength, fGamma_M0, fGamma_M2, t_f_b);
			requiredWebThroat = RALDATIA.Eurocode.EN1993_1_8.a_FullStrength_DoubleFillet_Directional(weldCorrelationFactor, weldYieldStrength, weldUltimateStrength, fGamma_M0, fGamma_M2, t_w_b);
			// Flange force M/(h_b − t_f_b) divided by the weld length (2b − t_w − 2r) and by the
			// strength f_u/√2/(β_w·γ_M2). For example, M = 2.0E+5, 0.38, b = 0.2, t_w = 0.01, r =
			// 0.02 and a strength of 2.546E+8 give 5.26E+5/(2.546E+8·0.35) ≈ 0.0059. The
			// full-strength throat caps the result.
			double vThroat = Math.Min(fullStrengthFlangeThroat, designMomentByLc[aLc]
				/ (weldUltimateStrength / Math.Sqrt(2) / (weldCorrelationFactor * fGamma_M2) * (2 * b_b - t_w_b - 2 * r_b) * (h_b - t_f_b)));

			//-------------- [6.2.6.8.3], [TW 102 Lasgeometrieen i.v.m. staalconstructies] -------------
			#region Annex E913AnderhalveWeeEuroCode31.dgn

			if (fNA == ENationalAnnex.Belgium)
			{
				// Verification that the throat thickness is not less than the minimum h_w,min [in mm]
				// required for the flange thickness t_f for welds made with filler materials number 1 or 2 in 
				// accordance with EN 1011-2.
				double h_w_min = (Math.Sqrt(Math.Max(t_f_b, ConnectionFace == EConnFace.Flange ? t_f_c : t_w_c) * 1.0E3) - 0.5) / 1.0E3;
				if (vThroat < h_w_min)
				{
					// An info message reports both sizes, and the required flange throat is then
					// raised to the minimum.
					fMessages.AddMsg(new CDataMsg(
						EMsgType.info, EDataMsgOrigin.referenceDoc, null, null,
						CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(1853)),
						CUnts.GetFormattedValuePlusUnit(EUnit.length, vThroat),
						CUnts.GetFormattedValuePlusUnit(EUnit.length, h_w_min),
						CLng.TranslateString(CLng.EDest.Screen, ResourceLoader.arr(1898) + fNA)));
					vThroat = h_w_min;
				}

				// The same rule applies to the web, with t_w_b in place of t_f_b. A raised value
				// stays in the shared requiredWebThroat field for later load cases.
				double h_w_max = (Math.Sqrt(Math.Max(t_w_b, ConnectionFace == EConnFace.Flange ? t_f_c : t_w_c) * 1.0E3) - 0.5) / 1.0E3;
				if (requiredWebThroat < h_w_max)
				{
					var vMsg = fMessages.AddMsg(new CDataMsg(
						EMsgType.info, EDataMsgOrigin.referenceDoc, null, null,
						CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(1853)),
						CUnts.GetFormattedValuePlusUnit(EUnit.length, requiredWebThroat),
						CUnts.GetFormattedValuePlusUnit(EUnit.length, h_w_max),
						CLng.TranslateString(CLng.EDest.Screen, ResourceLoader.arr(1898) + fNA)));
					requiredWebThroat = h_w_max;
				}
			}
			#endregion

			// The stored throat already includes any raise from the Belgian minimum.
			requiredFlangeThroatByLc.Add(aLc, vThroat);

			// The flange check passes when the throat supplied in SetWelds is at least the
			// required value. The error message numbers the load case as aLc + 1.
			flangeWeldChecks.Add(aLc, new CCheckRes(ResourceLoader.arr(1939), "", ResourceLoader.arr(1950),
				flangeWeldThroat >= requiredFlangeThroatByLc[aLc],
				CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(1111)), "", ""));
			if (!flangeWeldChecks[aLc].Passed)
				fMessages.AddMsg(new CDataMsg(EMsgType.error, EDataMsgOrigin.input, null, null,
					CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(1293)),
					ResourceLoader.arr(2021) + (aLc + 1) + ResourceLoader.arr(2030),
					CUnts.GetFormattedValuePlusUnit(EUnit.length, requiredFlangeThroatByLc[aLc])));


			// The web check compares against requiredWebThroat, which does not depend on the load
			// case apart from a possible Belgian raise.
			webWeldChecks.Add(aLc, new CCheckRes(ResourceLoader.arr(2033), "", ResourceLoader.arr(2044),
				webWeldThroat >= requiredWebThroat, CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(1205)), "", ""));
			if (!webWeldChecks[aLc].Passed)
			{
				var vMsg = fMessages.AddMsg(new CDataMsg(EMsgType.error, EDataMsgOrigin.input, null, null,
					CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(1455)),
					ResourceLoader.arr(2021) + (aLc + 1) + ResourceLoader.arr(2030),
					CUnts.GetFormattedValuePlusUnit(EUnit.length, requiredWebThroat)));
			}

			//---------------- Stiffness calculation ------------
			Set_S_j_ini(aLc, initialStiffnessByLc[aLc], initialStiffnessEndByLc[aLc]);

			// Collects the headline results of this load case into one group, which goes into
			// MainResults under aLc.
			CCalcRess vOk = new CCalcRess(fLog, fMessages);
			vOk.SetActGroup(ResourceLoader.arr(2115));
			// The sign of M_Ed(aLc) selects which set of results becomes the main result: the
			// tension-row results when it is non-negative, otherwise the stiffener-end results.
			if (M_Ed(aLc) >= 0)
			{
				// The sign of M_Ed picks the tension-row or the stiffener-end set. IsValid_Fin
				// then picks the final-stage moment and stiffnesses, or only the
				// construction-stage moment.
				if (Lcs[aLc].IsValid_Fin)
				{
					// The moment and stiffness dictionaries were filled above for aLc. These
					// guards matter for stiffnessClassesByLoad and stiffnessClassesAltByLoad,
					// which this class does not fill.
					if (momentFinalByLc.ContainsKey(aLc))
						vOk.AddResult(new CDoubleRes(ResourceLoader.arr(2124), ResourceLoader.arr(2155), momentFinalByLc[aLc], CUnts.GetUnit(EUnit.voidVolume), "", "", ""));
					if (secantStiffnessByLc.ContainsKey(aLc))
						vOk.AddResult(new CDoubleRes(ResourceLoader.arr(2206), ResourceLoader.arr(2235), secantStiffnessByLc[aLc], CUnts.GetUnit(EUnit.momentOfInertia), "", "", ""));
					if (initialStiffnessByLc.ContainsKey(aLc))
						vOk.AddResult(new CDoubleRes(ResourceLoader.arr(2272), ResourceLoader.arr(2309), initialStiffnessByLc[aLc], CUnts.GetUnit(EUnit.momentOfInertia), "", "", ""));
					if (stiffnessClassesByLoad.ContainsKey(aLc))
						vOk.AddResult(new CEnumRes(ResourceLoader.arr(2354), CLng.TranslateString(CLng.EDest.Screen, ResourceLoader.arr(993)), stiffnessClassesByLoad[aLc], "", "", ""));
				}
				else
				{
					if (momentConstrByLc.ContainsKey(aLc))
						vOk.AddResult(new CDoubleRes(ResourceLoader.arr(2383), ResourceLoader.arr(2416), momentConstrByLc[aLc], CUnts.GetUnit(EUnit.voidVolume), "", "", ""));
				}
			}
			else
			{
				if (Lcs[aLc].IsValid_Fin)
				{
					if (momentEndFinalByLc.ContainsKey(aLc))
						vOk.AddResult(new CDoubleRes(ResourceLoader.arr(2469), ResourceLoader.arr(2500), momentEndFinalByLc[aLc], CUnts.GetUnit(EUnit.voidVolume), "", "", ""));
					if (secantStiffnessEndByLc.ContainsKey(aLc))
						vOk.AddResult(new CDoubleRes(ResourceLoader.arr(2551), ResourceLoader.arr(2580), secantStiffnessEndByLc[aLc], CUnts.GetUnit(EUnit.momentOfInertia), "", "", ""));
				
					if (initialStiffnessEndByLc.ContainsKey(aLc))
						vOk.AddResult(new CDoubleRes(ResourceLoader.arr(2617), ResourceLoader.arr(2654), initialStiffnessEndByLc[aLc], CUnts.GetUnit(EUnit.momentOfInertia), "", "", ""));

					if (stiffnessClassesAltByLoad.ContainsKey(aLc))
						vOk.AddResult(new CEnumRes(ResourceLoader.arr(2354), CLng.TranslateString(CLng.EDest.Screen, ResourceLoader.arr(993)), stiffnessClassesAltByLoad[aLc], "", "", ""));
				}
				else
				{
					if (momentEndConstrByLc.ContainsKey(aLc))
						vOk.AddResult(new CDoubleRes(ResourceLoader.arr(2699), ResourceLoader.arr(2732), momentEndConstrByLc[aLc], CUnts.GetUnit(EUnit.voidVolume), "", "", ""));
				}
			}

			// The shear resistance is added for every load case, whatever the sign of M_Ed.
			if (shearResistanceByLc.ContainsKey(aLc))
				vOk.AddResult(new CDoubleRes(ResourceLoader.arr(14911), ResourceLoader.arr(2794), shearResistanceByLc[aLc], CUnts.GetUnit(EUnit.stress), CLng.TranslateString(CLng.EDest.Screen, ResourceLoader.arr(2823)), "", ""));

			// MainResults.Add also throws when aLc is already present, so a repeated calculation
			// of the same load case fails here too.
			MainResults.Add(aLc, vOk);
		}


		/// <summary>
		/// Writes one of three report sections. Input and Intermediate mainly defer to the base.
		/// Output prints the shared beam-flange and slab components, a block for positive loads, a
		/// block for negative loads, the weld table and the shear resistance. The Output section
		/// reads the per-load-case dictionaries by key, so every key in Lcs must have been
		/// calculated.
		/// </summary>
		override protected void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection)
		{
			aOutput.SetTabs(RALDATIA.Library.Calculation.OutputHelper.Tabs_100_115_120);

			// For the input section the weld throats from SetWelds are listed after the base
			// output.
			if (aOutputSection == EOutputSection.Input)
			{
				base.DoOutput(aOutput, aOutputSection);

				IHeading vBeam_General = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(2880)));
				
				IText vTextO_sv = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2907), flangeWeldThroat,
				                                                         CUnts.GetUnit(EUnit.length), ResourceLoader.arr(2934), ""));
				IText vTextO_sd = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2979), webWeldThroat,
				                                                         CUnts.GetUnit(EUnit.length), ResourceLoader.arr(3006), ""));
			}
			else if (aOutputSection == EOutputSection.Intermediate)
			{
				base.DoOutput(aOutput, aOutputSection);
			}
			else if (aOutputSection == EOutputSection.Output)
			{
				// The beam-flange component is printed once because it is shared. The slab
				// components follow, only for load cases valid in the final stage.
				if (HasAnyLoadCase)
				{
					IHeading vBeamFlangeAndWebInCompression = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(3045)));
					int vLev1 = aOutput.IncHeadingLevel();
					IHeading vF_Rd = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(3094)));
					beamFlangeCompression.Output(aOutput, EOutputSection.Output);

					foreach (KeyValuePair<int, RALDATIA.Eurocode.Components.CSlabReinforcement_Cpnt> vSlab in slabComponents)
					{
						if (Lcs[vSlab.Key].IsValid_Fin)
						{
							IHeading vHeadingSlab = aOutput.AddHeading(
								CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(3169)) + ResourceLoader.arr(3220) + (vSlab.Key + 1) + ResourceLoader.arr(3233) + Lcs[vSlab.Key].Name);
							slabComponents[vSlab.Key].Output(aOutput, EOutputSection.Output);
						}
					}

					aOutput.DecHeadingLevel();
				}

				#region Check the transverse compression resistance
				// Positive-load block. Each construction-stage component is printed when its load
				// case is in a stage for which a positive load exists.
				if (HasPositiveLoad)
				{
					aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(3238)));
					aOutput.IncHeadingLevel();

					foreach (KeyValuePair<int, RALDATIA.Eurocode.Components.CColumnWebInShear_Cpnt> vCWSC in shearComponents)
					{
						if ((AnyConstructionLoadPositive && Lcs[vCWSC.Key].IsConstructionState) ||
						    (AnyFinalLoadPositive && Lcs[vCWSC.Key].IsValid_Fin))
						{
							IHeading vHeadingShearColumnStiffener_con = aOutput.AddHeading(
								CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(3319)) + ResourceLoader.arr(3220) + (vCWSC.Key + 1) + ResourceLoader.arr(3233) + Lcs[vCWSC.Key].Name);
							shearComponents[vCWSC.Key].Output(aOutput, EOutputSection.Output);
						}
					}

					foreach (KeyValuePair<int, RALDATIA.Eurocode.Components.CColumnWebInCompression_Cpnt> vCWCC in compressionComponents)
					{
						if ((AnyConstructionLoadPositive && Lcs[vCWCC.Key].IsConstructionState) ||
						    (AnyFinalLoadPositive && Lcs[vCWCC.Key].IsValid_Fin))
						{
							IHeading vHeadingCompressionColumnStiffener_con = aOutput.AddHeading(
								CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(3368)) + ResourceLoader.arr(3220) + (vCWCC.Key + 1) + ResourceLoader.arr(3233) + Lcs[vCWCC.Key].Name);
							compressionComponents[vCWCC.Key].Output(aOutput, EOutputSection.Output);
						}
					}

					foreach (KeyValuePair<int, RALDATIA.Eurocode.Components.CColumnWebInTension_Cpnt> vCWT in tensionComponents)
					{
						if ((AnyConstructionLoadPositive && Lcs[vCWT.Key].IsConstructionState) ||
						    (AnyFinalLoadPositive && Lcs[vCWT.Key].IsValid_Fin))
						{
							IHeading vHeadingTensionColumnStiffener = aOutput.AddHeading(
								CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(3429)) + ResourceLoader.arr(3220) + (vCWT.Key + 1) + ResourceLoader.arr(3233) + Lcs[vCWT.Key].Name);
							tensionComponents[vCWT.Key].Output(aOutput, EOutputSection.Output);
						}
					}

					// Construction-stage load cases get a one-row table with the construction
					// moment only.
					foreach (int vLc in Lcs.Keys)
					{
						if (Lcs[vLc].IsConstructionState)
						{
							IHeading vHeadingResult = aOutput.AddHeading(
								CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(3482)) + ResourceLoader.arr(3220) + (vLc + 1));

							ITable vTableResultCompressionsResistance_Con = aOutput.AddTable(4, CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(3533)));

							vTableResultCompressionsResistance_Con.AddRow(
								new object[]
								{
									CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(3616)), "", ResourceLoader.arr(3665),
									CUnts.GetFormattedValuePlusUnit(EUnit.voidVolume, momentConstrByLc[vLc])
								});
						}
					}

					// Final-stage load cases get a six-column table. It lists each limit with its
					// stiffness coefficient, then the slab row with its lever arm, the tension row
					// with its lever arm, and the moment with the stiffnesses.
					foreach (int vLc in Lcs.Keys)
					{
						if (Lcs[vLc].IsValid_Fin)
						{
							IHeading vHeadng = aOutput.AddHeading(
								ResourceLoader.arr(3694) + (vLc + 1) + ResourceLoader.arr(3233) + Lcs[vLc].Name);
							ITable vTableResult = aOutput.AddTable(6, CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(3533)));
							vTableResult.SetWrapTypes(new[]
							{
								WrapType.noBreak, WrapType.noBreak,
								WrapType.noBreak, WrapType.none, WrapType.noBreak
							});

							vTableResult.AddRow(new object[]
							                    	{
							                    		ResourceLoader.arr(3701), CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(3319)), ResourceLoader.arr(3724),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.stress, shearFinalByLc[vLc]),
							                    		ResourceLoader.arr(3761),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.length, shearK1ByLc[vLc])
							                    	});
							vTableResult.AddRow(new object[]
							                    	{
							                    		"", CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(3368)), ResourceLoader.arr(3788),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.stress, compressionFinalByLc[vLc]),
							                    		ResourceLoader.arr(3825), CUnts.GetFormattedValuePlusUnit(EUnit.length, compressionK2ByLc[vLc])
							                    	});
							vTableResult.AddRow(new object[]
							                    	{
							                    		"", CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(3852)), ResourceLoader.arr(3915),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.stress, beamFlangeCompressionResistance),
							                    		ResourceLoader.arr(3952), CUnts.GetFormattedValuePlusUnit(EUnit.length, beamFlangeCompression.StiffnessCoefficient)
							                    	});
							vTableResult.AddRow(new object[]
							                    	{
							                    		"", CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(3979)), ResourceLoader.arr(4038),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.stress, compressionRowFinalByLc[vLc])
							                    	});

							// An empty row separates the groups of the table.
							vTableResult.AddRow(new object[0]);
							vTableResult.AddRow(new object[]
							                    	{
							                    		ResourceLoader.arr(4071), CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(3169)), ResourceLoader.arr(4080),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.stress, slabTensionByLc[vLc]),
							                    		ResourceLoader.arr(4117), CUnts.GetFormattedValuePlusUnit(EUnit.length, slabK13ByLc[vLc])
							                    	});
							vTableResult.AddRow(new object[]
							                    	{
							                    		"", CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(4146)), ResourceLoader.arr(4197),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.stress, slabRowFinalByLc[vLc])
							                    	});
							vTableResult.AddRow(new object[]
							                    	{
							                    		"", CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(4234)), ResourceLoader.arr(4267),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.length, leverArmSlab)
							                    	});

							vTableResult.AddRow(new object[0]);
							vTableResult.AddRow(new object[]
							                    	{
							                    		ResourceLoader.arr(4294), CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(3429)), ResourceLoader.arr(4309),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.stress, tensionByLc[vLc]),
							                    		ResourceLoader.arr(4346), CUnts.GetFormattedValuePlusUnit(EUnit.length, tensionK3ByLc[vLc])
							                    	});
							vTableResult.AddRow(new object[]
							                    	{
							                    		"", CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(4373)), ResourceLoader.arr(4454),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.stress, remainingCompressionByLc[vLc])
							                    	});
							vTableResult.AddRow(new object[]
							                    	{
							                    		"", CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(4146)), ResourceLoader.arr(4499),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.stress, tensionRowFinalByLc[vLc])
							                    	});
							vTableResult.AddRow(new object[]
							                    	{
							                    		"", CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(4234)), ResourceLoader.arr(4532),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.length, leverArmTension)
							                    	});

							vTableResult.AddRow(new object[0]);
							vTableResult.AddRow(new object[]
							                    	{
							                    		"", "", ResourceLoader.arr(3665),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.voidVolume, momentFinalByLc[vLc]),
							                    		ResourceLoader.arr(4535), CUnts.GetFormattedValuePlusUnit(EUnit.momentOfInertia, initialStiffnessByLc[vLc])
							                    	});
							// The row prints two thirds of the final moment next to the secant
							// stiffness.
							vTableResult.AddRow(new object[]
							                    	{
							                    		"", "", ResourceLoader.arr(4570),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.voidVolume, 2.0 / 3.0 * momentFinalByLc[vLc]),
							                    		ResourceLoader.arr(4603), CUnts.GetFormattedValuePlusUnit(EUnit.momentOfInertia, secantStiffnessByLc[vLc])
							                    	});
						}
					}

					aOutput.DecHeadingLevel();
				}
				#endregion

				#region Check the shear resistance, resistance at the end of the stiffener
				// Negative-load block. It mirrors the positive block with the stiffener-end
				// components and results.
				if (HasNegativeLoad)
				{
					IHeading vStiffenerEnd = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(4630)));
					int vLev1 = aOutput.IncHeadingLevel();

					foreach (KeyValuePair<int, RALDATIA.Eurocode.Components.CColumnWebInShear_Cpnt> vCWSC in shearAtStiffenerEndComponents)
					{
						if ((AnyConstructionLoadNegative && Lcs[vCWSC.Key].IsConstructionState) ||
						    (AnyFinalLoadNegative && Lcs[vCWSC.Key].IsValid_Fin))
						{
							IHeading vResult = aOutput.AddHeading(
								CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(3319)) + ResourceLoader.arr(3220) + (vCWSC.Key + 1) + ResourceLoader.arr(3233) + Lcs[vCWSC.Key].Name);
							shearAtStiffenerEndComponents[vCWSC.Key].Output(aOutput, EOutputSection.Output);
						}
					}

					// Construction-stage compression at the stiffener end and final-stage
					// compression over the slab depth are printed separately. Each is gated by its
					// own stage flag.
					if (AnyConstructionLoadNegative)
					{
						foreach (KeyValuePair<int, RALDATIA.Eurocode.Components.CColumnWebInCompression_Cpnt> vCWCC in compressionAtStiffenerEndComponents)
						{
							if (Lcs[vCWCC.Key].IsConstructionState)
							{
								IHeading vResult = aOutput.AddHeading(
									CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(3368)) + ResourceLoader.arr(3220) + (vCWCC.Key + 1) + ResourceLoader.arr(3233) + Lcs[vCWCC.Key].Name);
								compressionAtStiffenerEndComponents[vCWCC.Key].Output(aOutput, EOutputSection.Output);
							}
						}
					}

					if (AnyFinalLoadNegative)
					{
						foreach (KeyValuePair<int, RALDATIA.Eurocode.Components.CColumnWebInCompression_Cpnt> vCWCC in compressionAtFlangeComponents)
						{
							if (Lcs[vCWCC.Key].IsValid_Fin)
							{
								IHeading vResult = aOutput.AddHeading(
									CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(3368)) + ResourceLoader.arr(3220) + (vCWCC.Key + 1) + ResourceLoader.arr(3233) + Lcs[vCWCC.Key].Name);
								compressionAtFlangeComponents[vCWCC.Key].Output(aOutput, EOutputSection.Output);
							}
						}
					}

					foreach (KeyValuePair<int, RALDATIA.Eurocode.Components.CColumnWebInTension_Cpnt> vCWT in tensionAtStiffenerEndComponents)
					{
						if ((AnyConstructionLoadNegative && Lcs[vCWT.Key].IsConstructionState) ||
						    (AnyFinalLoadNegative && Lcs[vCWT.Key].IsValid_Fin))
						{
							IHeading vResult = aOutput.AddHeading(
								CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(3429)) + ResourceLoader.arr(3220) + (vCWT.Key + 1) + ResourceLoader.arr(3233) + Lcs[vCWT.Key].Name);
							tensionAtStiffenerEndComponents[vCWT.Key].Output(aOutput, EOutputSection.Output);
						}
					}

					foreach (int vLc in Lcs.Keys)
					{
						if (Lcs[vLc].IsConstructionState)
						{
							IHeading vHeadng = aOutput.AddHeading(
								CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(3482)) + ResourceLoader.arr(3220) + (vLc + 1));
							ITable vTableResult = aOutput.AddTable(4, CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(4711)));
							vTableResult.AddRow(new object[]
							                    	{
							                    		CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(3616)), "", ResourceLoader.arr(3665),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.voidVolume, momentEndConstrByLc[vLc])
							                    	});
						}
					}

					// For each final-stage load case, the compression-zone component and the
					// second slab component are printed at a deeper heading level before the
					// summary table.
					foreach (int vLc in Lcs.Keys)
					{
						if (Lcs[vLc].IsValid_Fin)
						{
							IHeading vHeadng = aOutput.AddHeading(
								ResourceLoader.arr(3694) + (vLc + 1) + ResourceLoader.arr(3233) + Lcs[vLc].Name);
							int vLev2 = aOutput.IncHeadingLevel();

							IHeading vHeadngFin = aOutput.AddHeading(
								CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(3368)) + ResourceLoader.arr(3220) + (vLc + 1) + ResourceLoader.arr(4794) + CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(329)) + ResourceLoader.arr(2030));
							compressionZoneComponents[vLc].Output(aOutput, EOutputSection.Output);

							IHeading vHeadngFinFlange = aOutput.AddHeading(
								CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(4799)) + ResourceLoader.arr(3220) + (vLc + 1) + ResourceLoader.arr(4794) + CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(329)) + ResourceLoader.arr(2030));
							slabAtStiffenerEndComponents[vLc].Output(aOutput, EOutputSection.Output);

							int vLev3 = aOutput.DecHeadingLevel();

							// shear resistance

							ITable vTableResult = aOutput.AddTable(6, CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(4711)));
							vTableResult.SetWrapTypes(new[]
							{
								WrapType.noBreak, WrapType.noBreak,
								WrapType.noBreak, WrapType.none, WrapType.noBreak
							});

							vTableResult.AddRow(new object[]
							                    	{
							                    		ResourceLoader.arr(3701), CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(3319)), ResourceLoader.arr(3724),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.stress, shearEndFinalByLc[vLc]), ResourceLoader.arr(3761),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.length, shearEndK1ByLc[vLc])
							                    	});
							vTableResult.AddRow(new object[]
							                    	{
							                    		"", CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(4799)), ResourceLoader.arr(4850),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.stress, slabCompressionByLc[vLc]), ResourceLoader.arr(4887),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.length, slabK13cByLc[vLc])
							                    	});
							vTableResult.AddRow(new object[]
							                    	{
							                    		"", CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(3368)), ResourceLoader.arr(3788),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.stress, compressionFlangeFinalByLc[vLc]), ResourceLoader.arr(3825),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.length, compressionZoneK2ByLc[vLc])
							                    	});
							vTableResult.AddRow(new object[]
							                    	{
							                    		"", CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(3979)), ResourceLoader.arr(4038),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.stress, compressionRowEndFinalByLc[vLc])
							                    	});

							vTableResult.AddRow(new object[0]);
							vTableResult.AddRow(new object[]
							                    	{
							                    		ResourceLoader.arr(4294), CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(3429)), ResourceLoader.arr(4309),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.stress, tensionEndByLc[vLc]), ResourceLoader.arr(4346),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.length, tensionEndK3ByLc[vLc])
							                    	});
							vTableResult.AddRow(new object[]
							                    	{
							                    		"", CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(4146)), ResourceLoader.arr(4499),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.stress, tensionRowEndFinalByLc[vLc])
							                    	});
							vTableResult.AddRow(new object[]
							                    	{
							                    		"", CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(4234)), ResourceLoader.arr(4532),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.length, leverArmEnd)
							                    	});

							vTableResult.AddRow(new object[0]);
							vTableResult.AddRow(new object[]
							                    	{
							                    		"", "", ResourceLoader.arr(3665),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.voidVolume, momentEndFinalByLc[vLc]), ResourceLoader.arr(4535),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.momentOfInertia, initialStiffnessEndByLc[vLc])
							                    	});
							vTableResult.AddRow(new object[]
							                    	{
							                    		"", "", ResourceLoader.arr(4570),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.voidVolume, 2.0 / 3.0 * momentEndFinalByLc[vLc]), ResourceLoader.arr(4603),
							                    		CUnts.GetFormattedValuePlusUnit(EUnit.momentOfInertia, secantStiffnessEndByLc[vLc])
							                    	});
						}
					}
				}
				#endregion

				// Weld section. The supplied throats and the governing weld strengths are listed,
				// followed by one table row per load case with the design moment, the required
				// throats and the pass or fail marks.
				IHeading vWeldVerification = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(683)));
				IText vTextO_sv2 = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2907), flangeWeldThroat,
				                                                          CUnts.GetUnit(EUnit.length), ResourceLoader.arr(2934), ""));
				IText vTextO_sd2 = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2979), webWeldThroat,
				                                                          CUnts.GetUnit(EUnit.length), ResourceLoader.arr(3006), ""));
				IText vTextWeldLength = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(4920), weldYieldStrength,
				                                                               CUnts.GetUnit(EUnit.area), ResourceLoader.arr(4947), ""));
				IText vTextWeldLength2 = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(4990), weldUltimateStrength,
				                                                                CUnts.GetUnit(EUnit.area), ResourceLoader.arr(5017), ""));
				IText vTestTheoThroatH = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(5066), fullStrengthFlangeThroat,
				                                                                CUnts.GetUnit(EUnit.length), ResourceLoader.arr(741),
				                                                                ResourceLoader.arr(5119)));
				IText vTestRequiredThroatH = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(5134), requiredWebThroat,
				                                                                    CUnts.GetUnit(EUnit.length), ResourceLoader.arr(873),
				                                                                    ResourceLoader.arr(5119)));
				ITable vTableWeld = aOutput.AddTable(6, CLng.TranslateString(CLng.EDest.Document, CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(585))));
				vTableWeld.SetWrapTypes(new[] { WrapType.noBreak, WrapType.noBreak, WrapType.noBreak, WrapType.none, WrapType.noBreak });
				vTableWeld.HeaderRowCount = 1;

				vTableWeld.AddRow(new[] { ResourceLoader.arr(5187), ResourceLoader.arr(5192), ResourceLoader.arr(5235), CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(5270)), ResourceLoader.arr(5315), CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(5350)) });

				foreach (int vLc in Lcs.Keys)
				{
					vTableWeld.AddRow(new object[]
					                  	{
					                  		vLc, CUnts.GetFormattedValuePlusUnit(EUnit.voidVolume, designMomentByLc[vLc]),
					                  		CUnts.GetFormattedValuePlusUnit(EUnit.length, requiredFlangeThroatByLc[vLc]),
					                  		flangeWeldChecks[vLc].Passed ? ResourceLoader.arr(5498) + CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(5533)) + ResourceLoader.arr(5473) : ResourceLoader.arr(5389) + CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(5420)) + ResourceLoader.arr(5473),
					                  		CUnts.GetFormattedValuePlusUnit(EUnit.length, requiredWebThroat),
					                  		webWeldChecks[vLc].Passed ? ResourceLoader.arr(5498) + CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(5533)) + ResourceLoader.arr(5473) : ResourceLoader.arr(5389) + CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(5420)) + ResourceLoader.arr(5473)
					                  	});
				}

				int vLevWeld = aOutput.DecHeadingLevel();

				IHeading vHeadngWet = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(5586)));
				int vLevWet = aOutput.IncHeadingLevel();

				// The shear block prints the shear area and shearResistance. shearResistance holds
				// the value from the last DoCalculate call; it does not depend on the load case.
				IHeading vHeadngDes = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(5633)));
				IText vTextShearForce = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(5678), A_v_b, CUnts.GetUnit(EUnit.force),
				                                                               ResourceLoader.arr(1), ""));
				IText vText = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2794), shearResistance, CUnts.GetUnit(EUnit.stress),
				                                                     ResourceLoader.arr(5705), "")).SetBold(true);

				vLevWet = aOutput.DecHeadingLevel();

				IHeading vFl = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(81)));
				IText vTextFl = aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2794), shearResistance, CUnts.GetUnit(EUnit.stress),
				                                                       ResourceLoader.arr(5705), "")).SetBold(true);

				ITable vWeldTable = aOutput.AddTable(3, CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(221)));
				vWeldTable.AddRow(new object[] { CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(5633)), ResourceLoader.arr(5742), CUnts.GetFormattedValuePlusUnit(EUnit.stress, shearResistance) });
				vWeldTable.AddRow(new object[0]);
				// The per-load-case shear value is read for the first key in Lcs only.
				vWeldTable.AddRow(new object[] { CLng.TranslateString(CLng.EDest.Document, ResourceLoader.arr(5779)), ResourceLoader.arr(2794), CUnts.GetFormattedValuePlusUnit(EUnit.stress, shearResistanceByLc[Lcs.Keys[0]]) });

				// For the output section the base output is appended after this class's own
				// content.
				base.DoOutput(aOutput, aOutputSection);
			}
		}
		#endregion
	}
}
