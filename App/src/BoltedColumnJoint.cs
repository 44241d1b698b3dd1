/*
 * Computes and reports the design resistance of a beam seated on a plate that is bolted to a
 * column, with a contact plate on the seat plate and an optional slab. The three setters store
 * plate, contact plate and bolt data; DoPrepare then builds the load-independent beam flange and
 * contact plate components. DoCalculate is run once per load case index: it fills per-load-case
 * dictionaries and overwrites a group of scalar fields, so those scalars always hold the values
 * from the most recent call. The shear resistance is the smallest of six checks, while the moment
 * resistance and rotational stiffness come from the weakest compression component and the slab.
 * DoOutput only reads what DoCalculate stored, so every active load case must have been calculated
 * before output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using RALDATIA;

using RALDATIA.Library.Calculation;
using RALDATIA.Library.Language;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Helper;
using RALDATIA.Library.DataObj;
using RALDATIA.Library.Units;

using RALDATIA.Eurocode;
using static RALDATIA.Eurocode.EN1993_App;
using RALDATIA.Eurocode.Components;

using FW.DocumentOutputLib;

namespace App
{
  namespace Joints
  {
    /// <summary>
    /// Seated joint built on EurocodeJointBase; the base supplies the section properties (h_b,
    /// t_f_b, t_w_c and the like), the partial factors, the load cases in Lcs and the output hooks
    /// that the overrides below fill in.
    /// </summary>
    [LanguageClass]
    internal class BoltedColumnJoint : EurocodeJointBase
    {
      /// <summary>
      /// Neutral value for the minimum searches: a component that is left out is given infinity so
      /// it can never be the smallest. It is also printed as the contact plate's stiffness in the
      /// result table.
      /// </summary>
      private const double NoLimit = double.PositiveInfinity;
      /// <summary>
      /// Divisor from initial to secant stiffness; for example, 3000 / 1.5 = 2000.
      /// </summary>
      private const double StiffnessRatio = 1.5;
      /// <summary>
      /// Elastic modulus used by the patch loading formulas and the initial stiffness, and passed
      /// to the column web shear component.
      /// </summary>
      private const double ElasticModulus = 2.1e+11;

      /// <summary>
      /// The seat plate section given to SetPlate, kept whole so the input output can print it.
      /// </summary>
      private CRect_Section plateSection1;
      /// <summary>
      /// The contact plate section given to SetContactPlate, kept whole for the input output.
      /// </summary>
      private CRect_Section plateSection2;
      private double plateWidth;
      private double plateThickness;
      private double plateOverhang;
      private double plateUltimateStrength;
      private double plateYieldStrength;
      private double plateLength;
      private double bearingLength;
      /// <summary>
      /// The column-side bolt pattern; SetBoltData copies its count, spacing, diameters and areas
      /// into the fields that follow.
      /// </summary>
      private CBoltPattern primaryBolts;
      private int boltRows;
      private int boltCount;
      private double boltEndDistance;
      private double boltSpacing;
      private double holeDiameter;
      private double boltDiameter;
      private double boltUltimateStrength;
      /// <summary>
      /// Holds the pattern's A, not a diameter; it goes to F_v_Rd and is printed with a length
      /// unit.
      /// </summary>
      private double boltShearDiameter;
      /// <summary>
      /// Holds the pattern's A_s, likewise passed to F_v_Rd.
      /// </summary>
      private double boltTensionDiameter;
      /// <summary>
      /// Edge distance of the bolts on the column flange, derived from b_c in DoCalculate and used
      /// only for flange bearing.
      /// </summary>
      private double columnBoltEdgeDistance;
      private CBoltPattern secondaryBolts;
      private double contactPlateHeight;
      private double contactPlateWidth;
      private double contactPlateThickness;
      private double contactPlateYieldStrength;

      /// <summary>
      /// This dictionary and the next two hold one component per load case index, added in
      /// DoCalculate; Add throws if the same index is calculated twice on one instance.
      /// </summary>
      private Dictionary<int, CColumnWebInShear_Cpnt> webShearComponents = new Dictionary<int, CColumnWebInShear_Cpnt>();
      private Dictionary<int, CColumnWebInCompression_Cpnt> webCompressionComponents = new Dictionary<int, CColumnWebInCompression_Cpnt>();
      private Dictionary<int, CSlabReinforcement_Cpnt> slabReinforcementComponents = new Dictionary<int, CSlabReinforcement_Cpnt>();
      private CBeamFlangeAndWebInCompression_Cpnt beamFlangeComponent;
      private CContactPlateInCompression_Cpnt contactPlateComponent;
      /// <summary>
      /// One-based position of the smallest value in DoCalculate's resistance array (1 to 6); the
      /// summary switch in DoOutput maps it to a heading.
      /// </summary>
      private int governingMode;
      /// <summary>
      /// Lever arm including the slab, used for the moment and the stiffness.
      /// </summary>
      private double leverArm;
      /// <summary>
      /// Lever arm without slab depth and a_cs; it is only passed to the web shear component.
      /// </summary>
      private double steelLeverArm;
      /// <summary>
      /// The per-load-case dictionaries from here on are written by DoCalculate with Add and read
      /// by DoOutput by index, so a missing load case throws KeyNotFoundException during output.
      /// </summary>
      private Dictionary<int, double> webShearResistance = new Dictionary<int, double>();
      private Dictionary<int, double> webShearStiffness = new Dictionary<int, double>();
      private Dictionary<int, double> webCompressionResistance = new Dictionary<int, double>();
      private Dictionary<int, double> webCompressionStiffness = new Dictionary<int, double>();
      private double beamFlangeResistance;
      private Dictionary<int, double> slabResistance = new Dictionary<int, double>();
      private Dictionary<int, double> slabStiffness = new Dictionary<int, double>();
      private double contactPlateResistance;
      private Dictionary<int, double> compressionResistance = new Dictionary<int, double>();
      private Dictionary<int, double> governingForce = new Dictionary<int, double>();
      private Dictionary<int, double> momentResistance = new Dictionary<int, double>();
      private Dictionary<int, double> shearResistance = new Dictionary<int, double>();
      private Dictionary<int, double> initialStiffness = new Dictionary<int, double>();
      private Dictionary<int, double> secantStiffness = new Dictionary<int, double>();
      /// <summary>
      /// Result of the thickness check; it passes when the contact plate is no thicker than the
      /// seat plate.
      /// </summary>
      private CCheckRes plateThicknessCheck;
      private double boltShearResistance;
      private CCalcRess boltShearResults;
      private double boltShearPerBolt;
      private double plateBearingResistance;
      private double plateBearingPerBolt;
      private CCalcRess plateBearingResults;
      private double supportBearingResistance;
      private double supportBearingPerBolt;
      private CCalcRess supportBearingResults;
      /// <summary>
      /// Records which supporting-member bearing case DoCalculate used, so the output can choose
      /// the matching heading and values.
      /// </summary>
      private BearingMode bearingMode;
      private double plateEffectiveWidth;
      private double plateArea;
      private double plateAxialResistance;
      private double compressionWidth;
      private double compressionLength;
      private double compressionYieldStrength;
      private double plateCompressionResistance;
      private double stiffBearingLength;
      private double bearingOffset;
      private double webHeight;
      private double bucklingCoefficient;
      private double flangeParameter;
      private double webParameter;
      private double effectiveLoadedLength;
      private double loadedLength;
      private double criticalForce;
      private double slenderness;
      private double reductionFactor;
      private double effectiveLength;
      /// <summary>
      /// The scalars from plateBearingResistance on do not depend on the load case; each
      /// DoCalculate call recomputes them from the same inputs.
      /// </summary>
      private double patchLoadingResistance;

      /// <summary>
      /// Registers four data sections under resource keys; SetPlate marks the first,
      /// SetContactPlate the second and SetBoltData the last two by calling Set_DataSection with
      /// the same strings.
      /// </summary>
      internal BoltedColumnJoint(string aName, string aDescription, CMessages aMessages) : base(aName, aDescription, aMessages)
      {
        Add_DataSection(ResourceLoader.GetString(29765), CCalculation.EAction.All);
        Add_DataSection(ResourceLoader.GetString(29790), CCalculation.EAction.All);
        Add_DataSection(ResourceLoader.GetString(29815), CCalculation.EAction.All);
        Add_DataSection(ResourceLoader.GetString(29840), CCalculation.EAction.All);
      }

      /// <summary>
      /// The seat plate bolted to the column (as CCalc_FP.SetSectionData: b is the thickness, h
      /// the width), its length, the overhang beside the column and the stiff bearing length s_s.
      /// </summary>
      internal void SetPlate(CRect_Section aPlate, double aLength, double aOverhang, double aBearingLength)
      {
        // Keeps the section, then copies b as thickness and h as width, as the summary says, along
        // with the yield and ultimate strengths that feed the compression and bearing checks.
        plateSection1 = aPlate;
        plateThickness = aPlate.b;
        plateWidth = aPlate.h;
        plateYieldStrength = aPlate.f_y;
        plateUltimateStrength = aPlate.f_u;
        plateLength = aLength;
        plateOverhang = aOverhang;
        bearingLength = aBearingLength;
        // Marks the plate section as supplied, using the key registered in the constructor.
        Set_DataSection(ResourceLoader.GetString(29765));
      }

      /// <summary>
      /// The contact plate on the seat plate: b is its thickness, h its width; aHeight its height.
      /// </summary>
      internal void SetContactPlate(CRect_Section aContactPlate, double aHeight)
      {
        // The contact plate values must be set before DoPrepare, which hands width, height,
        // thickness and yield strength to the contact plate component.
        plateSection2 = aContactPlate;
        contactPlateThickness = aContactPlate.b;
        contactPlateWidth = aContactPlate.h;
        contactPlateYieldStrength = aContactPlate.f_y;
        contactPlateHeight = aHeight;
        // Marks the contact plate section as supplied.
        Set_DataSection(ResourceLoader.GetString(29790));
      }

      /// <summary>
      /// The bolts of the seat plate (n2 lines at p2 across the plate width, e1 the end distance
      /// on the column) and those of the beam on the plate.
      /// </summary>
      internal void SetBoltData(CBoltPattern aBolts, double aE1, CBoltPattern aBeamBolts)
      {
        // boltRows is the number of lines n2 and boltCount is n1 × n2; for example, 2 × 2 gives 4
        // bolts, the multiplier for all three group resistances.
        primaryBolts = aBolts;
        boltEndDistance = aE1;
        boltRows = aBolts.n2;
        boltCount = aBolts.n1 * aBolts.n2;
        // Only the first p2 spacing is used; an empty array gives a spacing of 0.
        boltSpacing = aBolts.p2.Length != 0 ? aBolts.p2[0] : 0d;
        boltDiameter = aBolts.d;
        holeDiameter = aBolts.d_0;
        // Ultimate strength looked up from the bolt class; it is only printed, since the
        // resistance helpers take the class directly.
        boltUltimateStrength = EN1993_1_8.GetBoltUltimateStrength(aBolts.BoltClass, null);
        boltShearDiameter = aBolts.A;
        boltTensionDiameter = aBolts.A_s;
        // The beam bolts are only printed in the input section and take no part in the
        // calculation.
        secondaryBolts = aBeamBolts;
        // Both bolt sections are marked supplied by one call.
        Set_DataSection(ResourceLoader.GetString(29815));
        Set_DataSection(ResourceLoader.GetString(29840));
      }

      /// <summary>
      /// Gathers web shear and web compression components for every load case, the single beam
      /// flange and contact plate components, and then the slab components per load case. Before
      /// DoPrepare has run, the two single fields are null and go into the array as null.
      /// </summary>
      protected override CComponent[] GetAllComponents()
      {
        List<CComponent> components = new List<CComponent>();
        components.AddRange(webShearComponents.Values);
        components.AddRange(webCompressionComponents.Values);
        components.Add(beamFlangeComponent);
        components.Add(contactPlateComponent);
        components.AddRange(slabReinforcementComponents.Values);
        return components.ToArray();
      }

      /// <summary>
      /// Runs once before the load cases. It throws if the beam or column section is missing,
      /// because every component below takes them.
      /// </summary>
      protected override void DoPrepare()
      {
        base.DoPrepare();
        if (ReferenceEquals(BeamSection, null) || ReferenceEquals(ColumnSection, null))
          throw new CException(ResourceLoader.GetString(1618), new object[0]);

        // The beam flange component depends on no load, so it is calculated here once; every load
        // case in DoCalculate reads the same DesignResistance.
        beamFlangeComponent = new CBeamFlangeAndWebInCompression_Cpnt(ResourceLoader.GetString(29865), "", fLog);
        beamFlangeComponent.SetData_Beam_IH(BeamSection, 0d);
        beamFlangeComponent.SetData_SafetyFactors(fGamma_M0);
        beamFlangeComponent.Calculate();

        // The contact plate component takes the column, beam and contact plate data; no Calculate
        // call follows here, and DoCalculate reads its F_CPC_Rd.
        contactPlateComponent = new CContactPlateInCompression_Cpnt(ResourceLoader.GetString(29874), "", fLog);
        contactPlateComponent.SetData_SuppMember_IH(ColumnSection, IsEncased, IsBottomStiff, b_st, JointConfig);
        contactPlateComponent.SetData_Beam_IH(BeamSection);
        contactPlateComponent.SetData_ContactPlate(contactPlateWidth, contactPlateHeight, contactPlateThickness, contactPlateYieldStrength);
        contactPlateComponent.SetData_SafetyFactors(fGamma_M0);
      }

      /// <summary>
      /// Adds no checks of its own beyond the base.
      /// </summary>
      protected override void DoDataCheck()
      {
        base.DoDataCheck();
      }

      /// <summary>
      /// Calculates one load case aLc. It first finds six shear resistances that need no load and
      /// takes their minimum, then builds the load-dependent web and slab components to derive the
      /// moment resistance and stiffness, and finally records the main results for aLc.
      /// </summary>
      protected override void DoCalculate(int aLc)
      {
        // bolts in shear
        boltShearResults = new CCalcRess(fLog, fMessages);
        // Per-bolt shear resistance from the bolt class, the two areas and the thread flag;
        // boltShearResults keeps the intermediate values that DoOutput prints.
        boltShearPerBolt = EN1993_1_8.F_v_Rd(primaryBolts.BoltClass, boltShearDiameter, boltTensionDiameter, primaryBolts.IsShearPlaneInThread, boltShearResults);
        // For two or more bolt rows, one spacing is taken out before halving. For example,
        // b_c 200 and spacing 80 give (200-80)/2 = 60. With a single row, the result is
        // simply b_c/2.
        columnBoltEdgeDistance = (b_c - (boltRows < 2 ? 0d : boltSpacing)) / 2d;

        // For example, a 15 contact plate on a 20 seat plate passes. A failure adds an error
        // message but does not stop the calculation.
        plateThicknessCheck = new CCheckRes(ResourceLoader.GetString(13973), "", contactPlateThickness <= plateThickness,
          CLng.TranslateString(CLng.EDest.Program, ResourceLoader.GetString(28503)), ResourceLoader.GetString(29881), "");
        if (!plateThicknessCheck.Passed)
        {
          fMessages.AddMsg(new CDataMsg(EMsgType.Error, EDataMsgOrigin.Calculation, (object)null, (CDataProp[])null,
            CLng.TranslateString(CLng.EDest.Program, ResourceLoader.GetString(28264)), new object[] { ResourceLoader.GetString(29881) }));
        }
        // Group shear resistance; for example, 4 bolts at 90 give 360.
        boltShearResistance = boltCount * boltShearPerBolt;

        // bearing in the plate
        plateBearingResults = new CCalcRess(fLog, fLog);
        // The edge distance across the plate is found like columnBoltEdgeDistance, but from the
        // plate width: 200 and spacing 100 give 50. The end distance is passed as NaN.
        plateBearingPerBolt = EN1993_1_8.F_b_Rd(plateThickness, plateUltimateStrength, primaryBolts.BoltClass, boltDiameter, holeDiameter, double.NaN, double.NaN,
          (plateWidth - (boltRows >= 2 ? boltSpacing : 0d)) / 2d, boltSpacing, fGamma_M2, plateBearingResults);
        // The per-bolt bearing value is multiplied by all bolts, the same way as for shear.
        plateBearingResistance = boltCount * plateBearingPerBolt;

        // bearing in the supporting member
        if (JointConfig == EJointConfig2.SingleSided)
        {
          // Single-sided on the column flange uses the flange thickness t_f_c and the edge
          // distance derived above. When no branch matches, bearingMode, supportBearingPerBolt and
          // supportBearingResults keep their earlier values, which on a fresh instance are
          // Primary, 0 and null.
          if (ConnectionFace == EConnFace.ColumnFlange)
          {
            bearingMode = BearingMode.Primary;
            supportBearingResults = new CCalcRess(fLog, fLog);
            supportBearingPerBolt = EN1993_1_8.F_b_Rd(t_f_c, f_u_f_c, primaryBolts.BoltClass, boltDiameter, holeDiameter, double.NaN, boltEndDistance,
              columnBoltEdgeDistance, boltSpacing, fGamma_M2, supportBearingResults);
          }
          else if (ConnectionFace == EConnFace.ColumnWeb)
          {
            // Single-sided on the column web uses t_w_c with no edge distance (NaN), but still
            // takes the ultimate strength f_u_f_c.
            bearingMode = BearingMode.Secondary;
            supportBearingResults = new CCalcRess(fLog, fLog);
            supportBearingPerBolt = EN1993_1_8.F_b_Rd(t_w_c, f_u_f_c, primaryBolts.BoltClass, boltDiameter, holeDiameter, double.NaN, boltEndDistance,
              double.NaN, boltSpacing, fGamma_M2, supportBearingResults);
          }
        }
        else if (JointConfig == EJointConfig2.DoubleSided)
        {
          // Double-sided uses the same web inputs as the single-sided web case and differs only in
          // the mode that selects the output heading.
          bearingMode = BearingMode.Tertiary;
          supportBearingResults = new CCalcRess(fLog, fLog);
          supportBearingPerBolt = EN1993_1_8.F_b_Rd(t_w_c, f_u_f_c, primaryBolts.BoltClass, boltDiameter, holeDiameter, double.NaN, boltEndDistance,
            double.NaN, boltSpacing, fGamma_M2, supportBearingResults);
        }
        // With IsDoubleSided, the per-bolt bearing sum is halved. For example, 4 bolts at 50 each
        // give 200 when single-sided and 100 when double-sided.
        supportBearingResistance = boltCount * supportBearingPerBolt / (IsDoubleSided ? 2 : 1);

        // plate in compression
        compressionWidth = Math.Min(t_w_b + 2d * (r_b + t_f_b), plateWidth);
        // The loaded length is 2·t_p + s_s, capped at the plate length, minus the contact plate
        // thickness: t_p 20, s_s 50, length 150 and contact plate 15 give min(90,150) − 15 = 75.
        // The width above is t_w_b + 2(r_b + t_f_b), for example 8 + 2(12+10) = 52, capped at the
        // plate width.
        compressionLength = Math.Min(2d * plateThickness + bearingLength, plateLength) - contactPlateThickness;
        // The weaker of the plate and the beam flange governs the yield strength.
        compressionYieldStrength = Math.Min(plateYieldStrength, f_y_f_b);
        // The resistance is the width times the length times the yield strength, divided by the
        // safety factor fGamma_M0.
        plateCompressionResistance = compressionWidth * compressionLength * compressionYieldStrength / fGamma_M0;

        // The overhang is added on both sides and the result is capped at the plate width; for
        // example, 52 + 2·30 = 112 against 200 gives 112.
        plateEffectiveWidth = Math.Min(compressionWidth + 2d * plateOverhang, plateWidth);
        // Gross area for the axial check; for example, 112 × 150 = 16800.
        plateArea = plateEffectiveWidth * plateLength;
        plateAxialResistance = plateArea * plateYieldStrength / fGamma_M0;

        // Notches only produce a warning here and a blue note in the output; they do not change
        // any calculated value.
        if (!ReferenceEquals(Notches, null))
        {
          fMessages.AddMsg(new CDataMsg(EMsgType.Warning, EDataMsgOrigin.Calculation, (object)null, (CDataProp[])null,
            CLng.TranslateString(CLng.EDest.Program, ResourceLoader.GetString(28679)), new object[0]));
        }

        // web under transverse load
        stiffBearingLength = compressionLength;
        // The stiff bearing length is the compression length found above, with no added offset.
        bearingOffset = 0d;
        // Clear web height between the beam flanges; for example, 300 − 2·10 = 280.
        webHeight = h_b - 2d * t_f_b;
        // The buckling coefficient grows with s_s/h_w and is capped at 6; for example, 2 +
        // 6·75/280 = 3.61.
        bucklingCoefficient = Math.Min(2d + 6d * (stiffBearingLength + bearingOffset) / webHeight, 6d);
        // f_y_f_b cancels, so the value equals b_b / t_w_b, for example 150/8 = 18.75, as long as
        // f_y_f_b is not zero.
        flangeParameter = f_y_f_b * b_b / (f_y_f_b * t_w_b);
        // The second parameter is fixed at zero, so it drops out of both square roots below.
        webParameter = 0d;
        // The effective loaded length is the smaller of the buckling-based length and the stiff
        // bearing length.
        effectiveLoadedLength = Math.Min(bucklingCoefficient * ElasticModulus * t_w_b * t_w_b / (2d * f_y_f_b * webHeight),
          stiffBearingLength + bearingOffset);
        // This ratio is relative to the flange thickness. It is zero if t_f_b is
        // zero, and then it divides by zero.
        double relativeLength = effectiveLoadedLength / t_f_b;
        // Takes the smaller of two candidates. With ℓ_e 75, t_f 10 and m1 18.75, the first gives
        // 75 + 10·√(9.375+56.25) ≈ 156.0 and the second 75 + 10·√18.75 ≈ 118.3, so 118.3 is used.
        loadedLength = Math.Min(effectiveLoadedLength + t_f_b * Math.Sqrt(flangeParameter / 2d + relativeLength * relativeLength + webParameter),
          effectiveLoadedLength + t_f_b * Math.Sqrt(flangeParameter + webParameter));
        // The critical force grows with the cube of the web thickness and falls with the web
        // height.
        criticalForce = 0.9 * bucklingCoefficient * ElasticModulus * t_w_b * t_w_b * t_w_b / webHeight;
        // The slenderness compares the yield load over the loaded length with the critical force.
        slenderness = Math.Sqrt(loadedLength * t_w_b * f_y_f_b / criticalForce);
        // The reduction is 0.5/λ capped at 1: λ 0.4 gives 1.25, which is capped to 1, and λ 1.0
        // gives 0.5.
        reductionFactor = Math.Min(0.5 / slenderness, 1d);
        effectiveLength = loadedLength * reductionFactor;
        // The patch loading resistance uses fGamma_M1, unlike the plate checks, which use
        // fGamma_M0.
        patchLoadingResistance = f_y_f_b * effectiveLength * t_w_b / fGamma_M1;

        // The order of this array fixes the numbering of governingMode and must match the switch
        // cases and summary rows in DoOutput. None of the six values depends on aLc, so every load
        // case receives the same shear resistance.
        double[] resistances = new double[] { boltShearResistance, plateBearingResistance, supportBearingResistance, plateCompressionResistance, plateAxialResistance, patchLoadingResistance };
        double minResistance = CMathHelper.MinValue(resistances);
        shearResistance.Add(aLc, minResistance);
        // IndexOf returns the first match, so a tie goes to the earlier check; for example, {360,
        // 300, 300, …} with minimum 300 gives index 1 and mode 2.
        governingMode = Array.IndexOf(resistances, minResistance) + 1;

        // moment resistance and stiffness
        leverArm = h_b - 0.5 * t_f_b + SlabDepth + SlabHaunchHeight - a_cs;
        // The lever arm above is h_b − t_f_b/2 + slab depth + haunch − a_cs, for example 300 − 5 +
        // 120 + 0 − 30 = 385; the steel arm leaves out slab depth and a_cs, giving 295.
        steelLeverArm = h_b - 0.5 * t_f_b + SlabHaunchHeight;

        // The column web components are built only for single-sided joints; other configurations
        // leave these two dictionaries without an entry for aLc.
        if (JointConfig == EJointConfig2.SingleSided)
        {
          CColumnWebInShear_Cpnt webShear = new CColumnWebInShear_Cpnt(ResourceLoader.GetString(29924), "", fLog);
          webShearComponents.Add(aLc, webShear);
          webShear.SetData_General(GetBeta(aLc), leverArm, steelLeverArm, Get_N_j_c2_Ed(aLc), true, true, false, true);
          webShear.SetData_Column_IH(ColumnSection, IsTopOfColumn, IsEncased, f_ck_c, E_cm_c, ElasticModulus);
          webShear.SetData_Stiffener(IsBottomStiff, IsTopStiff, IsDiagStiff, t_st, b_st, e_st, f_y_st, d_st, a_w_st);
          webShear.SetData_SafetyFactors(fGamma_M0, fGamma_M2, fGamma_c);
          webShear.Calculate();
          // Each load case gets its own component, and its final resistance and stiffness factor
          // are copied into the dictionaries used by the moment formulas and the output table.
          webShearResistance.Add(aLc, webShear.F_CWS_Rd_final);
          webShearStiffness.Add(aLc, webShear.KFactor);

          CColumnWebInCompression_Cpnt webCompression = new CColumnWebInCompression_Cpnt(ResourceLoader.GetString(29931), "", fLog);
          webCompressionComponents.Add(aLc, webCompression);
          // The loaded height is t_f_b plus the contact plate thickness, capped at
          // the contact plate height.
          webCompression.SetData_General(Math.Min(t_f_b + contactPlateThickness, contactPlateHeight), GetBeta(aLc), true, false, false);
          webCompression.SetData_Beam_IH(BeamSection);
          webCompression.SetData_Column_IH(ColumnSection, false, double.NaN, IsEncased, f_ck_c, E_cm_c);
          webCompression.SetData_Stiffener(IsBottomStiff, t_st, b_st, e_st, f_y_st, a_w_st, double.NaN, double.NaN);
          webCompression.SetData_WebPlates(IsLeftWebPlate, IsRightWebPlate, t_wp, a_w_wp, WebPlateStyle);
          webCompression.SetData_SafetyFactors(fGamma_M0, fGamma_M1, fGamma_c, double.NaN);
          webCompression.SetLoading(Get_sigma_com_a_Ed(aLc), Get_sigma_com_c_Ed(aLc));
          webCompression.Calculate();
          // The compression resistance and initial stiffness are stored per load case in the same
          // way.
          webCompressionResistance.Add(aLc, webCompression.F_CWC_Rd_final);
          webCompressionStiffness.Add(aLc, webCompression.InitialStiffness);
        }
        // This value comes from the component calculated once in DoPrepare, so it is the same in
        // every load case.
        beamFlangeResistance = beamFlangeComponent.DesignResistance;

        // The slab component is built for every configuration, one per load case.
        CSlabReinforcement_Cpnt slab = new CSlabReinforcement_Cpnt(ResourceLoader.GetString(1759), "", fLog);
        slabReinforcementComponents.Add(aLc, slab);
        slab.SetData_General(GetBeta(aLc), IsDoubleSided, JointConfig, Get_M_Ed(aLc), Get_M_Ed_other(aLc), false);
        slab.SetData_SupportingMember(ColumnSection);
        slab.SetData_Beam(BeamSection);
        // The two distances use SlabSection.h rather than SlabDepth; for example, h_b 300, t_f_b
        // 10, h 120 and a_cs 30 give 240 and 385.
        slab.SetData_Slab(SlabSection, double.NaN, h_b / 2d + SlabSection.h - a_cs, h_b - t_f_b / 2d + SlabSection.h - a_cs);
        slab.SetData_SafetyFactors(fGamma_c, fGamma_s);
        slab.Calculate();
        slabResistance.Add(aLc, slab.F_SRT_Rd);
        slabStiffness.Add(aLc, slab.k_13);

        // Read from the component configured in DoPrepare.
        contactPlateResistance = contactPlateComponent.F_CPC_Rd;

        if (JointConfig == EJointConfig2.SingleSided)
        {
          // When the web shear component is left out, NoLimit replaces its resistance and its
          // flexibility term becomes 0.
          bool withWebShear = ConsidersWebShear(aLc);
          // For example, with web shear left out, min(∞, 500, 700, 450) = 450.
          compressionResistance.Add(aLc, CMathHelper.MinValue(new double[] { withWebShear ? webShearResistance[aLc] : NoLimit, webCompressionResistance[aLc], beamFlangeResistance, contactPlateResistance }));
          governingForce.Add(aLc, CMathHelper.MinValue(new double[] { slabResistance[aLc], compressionResistance[aLc] }));
          // For example, 450 × 0.385 = 173.25 with force in kN and arm in m.
          momentResistance.Add(aLc, governingForce[aLc] * leverArm);
          // Springs in series: E·z² divided by the sum of the flexibilities 1/k. The beam flange
          // and the contact plate add no term, so only web shear, web compression and slab set the
          // stiffness.
          initialStiffness.Add(aLc, ElasticModulus * leverArm * leverArm
            / ((withWebShear ? 1d / webShearStiffness[aLc] : 0d) + 1d / webCompressionStiffness[aLc] + 1d / slabStiffness[aLc]));
          // The secant value is the initial value divided by StiffnessRatio.
          secantStiffness.Add(aLc, initialStiffness[aLc] / StiffnessRatio);
        }
        else
        {
          // Without column web components, only the beam flange and the contact plate limit
          // compression.
          compressionResistance.Add(aLc, CMathHelper.MinValue(new double[] { beamFlangeResistance, contactPlateResistance }));
          governingForce.Add(aLc, CMathHelper.MinValue(new double[] { slabResistance[aLc], compressionResistance[aLc] }));
          // A single-sided joint reports zero moment resistance and zero stiffness
          // rather than a computed value.
          if (IsDoubleSided)
          {
            momentResistance.Add(aLc, governingForce[aLc] * leverArm);
            // Dividing by 1/k_13 leaves E·z²·k_13, so the slab alone sets the stiffness.
            initialStiffness.Add(aLc, ElasticModulus * leverArm * leverArm / (1d / slabStiffness[aLc]));
            secantStiffness.Add(aLc, initialStiffness[aLc] / StiffnessRatio);
          }
          else
          {
            momentResistance.Add(aLc, 0d);
            initialStiffness.Add(aLc, 0d);
            secantStiffness.Add(aLc, 0d);
          }
        }
        // Hands the initial stiffness to the base, with the second value left as NaN.
        SetStiffness(aLc, initialStiffness[aLc], double.NaN);

        // main results
        CCalcRess results = new CCalcRess(fLog, fMessages);
        // Moment and stiffness results are added only for active load cases; the shear resistance
        // is added whenever it was stored.
        results.SetActGroup(ResourceLoader.GetString(2115));
        if (Lcs[aLc].IsActive)
        {
          if (momentResistance.ContainsKey(aLc))
            results.AddResult(new CDoubleRes(ResourceLoader.GetString(2124), ResourceLoader.GetString(29938), momentResistance[aLc], CUnts.GetUnit(EUnit.Moment), "", "", ""));
          if (secantStiffness.ContainsKey(aLc))
            results.AddResult(new CDoubleRes(ResourceLoader.GetString(2206), ResourceLoader.GetString(2235), secantStiffness[aLc], CUnts.GetUnit(EUnit.RotationalStiffness), "", "", ""));
          if (initialStiffness.ContainsKey(aLc))
            results.AddResult(new CDoubleRes(ResourceLoader.GetString(2272), ResourceLoader.GetString(2309), initialStiffness[aLc], CUnts.GetUnit(EUnit.RotationalStiffness), "", "", ""));
          // The stiffness class is reported only if the base's stiffnessClassesByLoad already
          // holds an entry for aLc.
          if (stiffnessClassesByLoad.ContainsKey(aLc))
            results.AddResult(new CEnumRes(ResourceLoader.GetString(2354), CLng.TranslateString(CLng.EDest.Program, ResourceLoader.GetString(23567)), stiffnessClassesByLoad[aLc], "", "", ""));
        }
        if (shearResistance.ContainsKey(aLc))
          results.AddResult(new CDoubleRes(ResourceLoader.GetString(14911), ResourceLoader.GetString(2794), shearResistance[aLc], CUnts.GetUnit(EUnit.Force), "", "", ""));
        // Add throws if this load case already has main results.
        MainResults.Add(aLc, results);
      }

      /// <summary>
      /// Prints the input data, the loads or the results depending on the section; any other
      /// section prints nothing beyond setting the tabs.
      /// </summary>
      protected override void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection)
      {
        aOutput.SetTabs(OutputHelper.Tabs_100_115_120);

        // The input section dereferences both bolt patterns and the contact plate component, so
        // SetBoltData and DoPrepare must have run before it.
        if (aOutputSection == EOutputSection.Input)
        {
          base.DoOutput(aOutput, aOutputSection);
          aOutput.AddHeading(Translated(21935));
          AddValue(aOutput, 29977, plateWidth, EUnit.None, 21995);
          AddValue(aOutput, 15019, plateSection1.b, EUnit.None, 22081);
          AddValue(aOutput, 15022, plateSection2.b, EUnit.None, 22335);
          AddValue(aOutput, 29980, plateSection1.b, EUnit.None, 20940);
          AddValue(aOutput, 30007, plateSection2.b, EUnit.None, 21070);
          aOutput.AddHeading(Translated(23119));
          // Each bolt pattern prints its own data under its heading.
          primaryBolts.Output(aOutput);
          aOutput.AddHeading(Translated(23259));
          secondaryBolts.Output(aOutput);
          aOutput.AddHeading(Translated(20722));
          contactPlateComponent.Output(aOutput, EOutputSection.Input);
          return;
        }

        if (aOutputSection == EOutputSection.Loads)
        {
          base.DoOutput(aOutput, aOutputSection);
          return;
        }

        if (aOutputSection != EOutputSection.Results)
          return;

        // components
        if (AnyFinalLoadPositive && (JointConfig != EJointConfig2.DoubleSided || !IsSingleSided))
        {
          // Component details are printed only when some final load is positive and the joint is
          // not double-sided while IsSingleSided is set.
          aOutput.AddHeading(Translated(3045));
          aOutput.IncHeadingLevel();
          if (JointConfig == EJointConfig2.SingleSided)
          {
            // Only active load cases are printed, in the dictionary's order.
            foreach (KeyValuePair<int, CColumnWebInShear_Cpnt> entry in webShearComponents)
            {
              if (Lcs[entry.Key].IsActive)
              {
                aOutput.AddHeading(LoadCaseTitle(Translated(23656), entry.Key));
                entry.Value.Output(aOutput, EOutputSection.Results);
              }
            }
            foreach (KeyValuePair<int, CColumnWebInCompression_Cpnt> entry in webCompressionComponents)
            {
              if (Lcs[entry.Key].IsActive)
              {
                aOutput.AddHeading(LoadCaseTitle(Translated(23884), entry.Key));
                entry.Value.Output(aOutput, EOutputSection.Results);
              }
            }
          }
          // The beam flange component exists once, so it is printed without a load case title.
          aOutput.AddHeading(Translated(24508));
          beamFlangeComponent.Output(aOutput, EOutputSection.Results);
          foreach (KeyValuePair<int, CSlabReinforcement_Cpnt> entry in slabReinforcementComponents)
          {
            if (Lcs[entry.Key].IsActive)
            {
              aOutput.AddHeading(LoadCaseTitle(Translated(3169), entry.Key));
              entry.Value.Output(aOutput, EOutputSection.Results);
            }
          }
          aOutput.AddHeading(Translated(25137));
          contactPlateComponent.Output(aOutput, EOutputSection.Results);
          aOutput.DecHeadingLevel();
        }

        // moment resistance and stiffness
        if (HasPositiveLoad)
        {
          // The moment and stiffness section is shown only for positive load.
          aOutput.AddHeading(Translated(3238));
          aOutput.IncHeadingLevel();
          // For construction loads, a fixed text is printed and no values.
          if (AnyConstructionLoadPositive)
          {
            aOutput.AddHeading(Translated(3482));
            aOutput.AddText(Translated(30034));
          }
          if (AnyFinalLoadPositive)
          {
            // Tables are printed only for the configurations in which DoCalculate computed a
            // moment; the other case gets a fixed text.
            if (JointConfig == EJointConfig2.SingleSided || IsDoubleSided)
            {
              // Indexes the per-load-case dictionaries by lc, so every active load case must have
              // been calculated.
              foreach (int lc in Lcs.Keys)
              {
                if (!Lcs[lc].IsActive)
                  continue;
                // Load cases are numbered from 1 in the heading.
                aOutput.AddHeading(string.Concat(new object[] { ResourceLoader.GetString(3694), lc + 1, ResourceLoader.GetString(3233), Lcs[lc].Name }));
                ITable table = aOutput.AddTable(6, Translated(3533));
                table.SetWrapTypes(new WrapType[] { WrapType.Wrap, WrapType.Wrap, WrapType.Wrap, WrapType.NoWrap, WrapType.Wrap });
                if (JointConfig == EJointConfig2.SingleSided)
                {
                  // The web shear and web compression rows exist only for single-sided joints,
                  // matching the components built in DoCalculate.
                  table.AddRow(new object[] { Translated(15643), Translated(3319), ResourceLoader.GetString(3724), CUnts.GetFormattedValuePlusUnit(EUnit.Force, webShearResistance[lc]),
                    ResourceLoader.GetString(3761), CUnts.GetFormattedValuePlusUnit(EUnit.Length, webShearComponents[lc].KFactor) });
                  table.AddRow(new object[] { "", Translated(23884), ResourceLoader.GetString(3788), CUnts.GetFormattedValuePlusUnit(EUnit.Force, webCompressionResistance[lc]),
                    ResourceLoader.GetString(3825), CUnts.GetFormattedValuePlusUnit(EUnit.Length, webCompressionComponents[lc].InitialStiffness) });
                }
                table.AddRow(new object[] { "", Translated(24508), ResourceLoader.GetString(3915), CUnts.GetFormattedValuePlusUnit(EUnit.Force, beamFlangeResistance),
                  ResourceLoader.GetString(3952), CUnts.GetFormattedValuePlusUnit(EUnit.Length, beamFlangeComponent.StiffnessCoefficient) });
                // The contact plate's stiffness column shows NoLimit, which is infinity.
                table.AddRow(new object[] { "", Translated(25137), ResourceLoader.GetString(30087), CUnts.GetFormattedValuePlusUnit(EUnit.Force, contactPlateResistance),
                  ResourceLoader.GetString(30124), CUnts.GetFormattedValuePlusUnit(EUnit.Length, NoLimit) });
                table.AddRow(new object[] { "", Translated(3979), ResourceLoader.GetString(4038), CUnts.GetFormattedValuePlusUnit(EUnit.Force, compressionResistance[lc]) });
                table.AddRow(new object[0]);
                table.AddRow(new object[] { Translated(30153), Translated(3169), ResourceLoader.GetString(4080), CUnts.GetFormattedValuePlusUnit(EUnit.Force, slabResistance[lc]),
                  ResourceLoader.GetString(4117), CUnts.GetFormattedValuePlusUnit(EUnit.Length, slabReinforcementComponents[lc].k_13) });
                table.AddRow(new object[] { "", Translated(4146), ResourceLoader.GetString(4499), CUnts.GetFormattedValuePlusUnit(EUnit.Force, governingForce[lc]) });
                table.AddRow(new object[] { "", Translated(4234), ResourceLoader.GetString(4532), CUnts.GetFormattedValuePlusUnit(EUnit.Length, leverArm) });
                table.AddRow(new object[0]);
                table.AddRow(new object[] { "", "", ResourceLoader.GetString(3665), CUnts.GetFormattedValuePlusUnit(EUnit.Moment, momentResistance[lc]),
                  ResourceLoader.GetString(4535), CUnts.GetFormattedValuePlusUnit(EUnit.RotationalStiffness, initialStiffness[lc]) });
                // The second moment value is two thirds of the resistance; for example, 2/3 ·
                // 173.25 = 115.5. It is shown next to the secant stiffness.
                table.AddRow(new object[] { "", "", ResourceLoader.GetString(4570), CUnts.GetFormattedValuePlusUnit(EUnit.Moment, 2d / 3d * momentResistance[lc]),
                  ResourceLoader.GetString(4603), CUnts.GetFormattedValuePlusUnit(EUnit.RotationalStiffness, secantStiffness[lc]) });
              }
            }
            else
            {
              aOutput.AddHeading(Translated(30184));
              aOutput.AddText(Translated(30034));
            }
          }
          aOutput.DecHeadingLevel();
        }

        // For negative load, only a fixed text is printed.
        if (HasNegativeLoad)
        {
          aOutput.AddHeading(Translated(4630));
          aOutput.AddText(Translated(30221));
        }

        // shear resistance
        aOutput.AddHeading(Translated(5586));
        // Everything up to the summary prints the scalar values of the six shear checks, as left
        // by the last DoCalculate call.
        aOutput.IncHeadingLevel();

        aOutput.AddHeading(Translated(28176));
        AddValue(aOutput, 15025, contactPlateThickness, EUnit.Length, 20812);
        AddValue(aOutput, 30284, plateThickness, EUnit.Length, 20940);
        // The check text is green when it passed and red when it failed.
        aOutput.AddText(plateThicknessCheck.ToLongString(CLng.EDest.Output))
          .SetColor(plateThicknessCheck.Passed ? Color.Green : Color.Red)
          .SetDistanceAfter(4d);

        aOutput.AddHeading(Translated(24918));
        aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.GetString(15145), boltCount, ResourceLoader.GetString(21196), ""));
        // Two intermediate values are read back by key from the results that F_v_Rd filled.
        aOutput.AddText(boltShearResults.GetResult("", ResourceLoader.GetString(17643)).ToLongString(CLng.EDest.Output));
        aOutput.AddText(boltShearResults.GetResult("", ResourceLoader.GetString(17658)).ToLongString(CLng.EDest.Output));
        AddValue(aOutput, 30313, boltShearDiameter, EUnit.Length, 23397);
        AddValue(aOutput, 30316, boltTensionDiameter, EUnit.Length, 23471);
        AddValue(aOutput, 30343, boltUltimateStrength, EUnit.Stress, 21856);
        AddValue(aOutput, 2794, boltShearResistance, EUnit.Force, 30372).SetBold(true);

        aOutput.AddHeading(Translated(24408));
        AddValue(aOutput, 30429, holeDiameter, EUnit.Length, 21766);
        AddValue(aOutput, 30284, plateThickness, EUnit.Length, 20940);
        AddValue(aOutput, 30343, boltUltimateStrength, EUnit.Stress, 21856);
        AddValue(aOutput, 30456, plateUltimateStrength, EUnit.Stress, 22991);
        // The plate bearing block prints the four bearing intermediates.
        AddBearingResults(aOutput, plateBearingResults);
        AddValue(aOutput, 2794, plateBearingResistance, EUnit.Force, 30372).SetBold(true);

        // The heading and the thickness shown follow the bearing case chosen in DoCalculate:
        // flange thickness for Primary, web thickness for the other two.
        if (bearingMode == BearingMode.Primary)
        {
          aOutput.AddHeading(Translated(24018));
          aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.GetString(15145), boltCount, ResourceLoader.GetString(21196), ""));
          AddValue(aOutput, 30489, t_f_c, EUnit.Length, 21280);
          AddValue(aOutput, 30343, boltUltimateStrength, EUnit.Stress, 21856);
          AddValue(aOutput, 4990, f_u_f_c, EUnit.Stress, 21374);
        }
        else if (bearingMode == BearingMode.Secondary || bearingMode == BearingMode.Tertiary)
        {
          aOutput.AddHeading(Translated(bearingMode == BearingMode.Secondary ? 24099 : 24329));
          aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.GetString(15145), boltCount, ResourceLoader.GetString(21196), ""));
          AddValue(aOutput, 30489, t_w_c, EUnit.Length, 21486);
          AddValue(aOutput, 30343, boltUltimateStrength, EUnit.Stress, 21856);
          AddValue(aOutput, 4990, f_u_f_c, EUnit.Stress, 21594);
        }
        // Uses the results object created in whichever bearing branch ran.
        AddBearingResults(aOutput, supportBearingResults);
        AddValue(aOutput, 30492, supportBearingResistance, EUnit.Force, 30372).SetBold(true);

        aOutput.AddHeading(Translated(24981));
        AddValue(aOutput, 29977, plateWidth, EUnit.Length, 21995);
        AddValue(aOutput, 21759, contactPlateThickness, EUnit.Length, 21714);
        AddValue(aOutput, 30521, compressionWidth, EUnit.Length, 25863);
        AddValue(aOutput, 30554, bearingLength, EUnit.Length, 22217);
        AddValue(aOutput, 30583, compressionLength, EUnit.Length, 25953);
        AddValue(aOutput, 4920, compressionYieldStrength, EUnit.Stress, 26047);
        AddValue(aOutput, 15534, fGamma_M0, EUnit.None, 30616);
        AddValue(aOutput, 2794, plateCompressionResistance, EUnit.Force, 30372).SetBold(true);

        aOutput.AddHeading(Translated(25283));
        AddValue(aOutput, 30667, plateEffectiveWidth, EUnit.Length, 22551);
        AddValue(aOutput, 15019, plateThickness, EUnit.Length, 22685);
        AddValue(aOutput, 30313, plateArea, EUnit.Area, 22801);
        AddValue(aOutput, 4920, plateYieldStrength, EUnit.Stress, 22883);
        AddValue(aOutput, 2794, plateAxialResistance, EUnit.Force, 30372, ResourceLoader.GetString(30698)).SetBold(true);

        aOutput.AddHeading(Translated(25563));
        // The note appears whenever notches are set, as with the warning in DoCalculate.
        if (!ReferenceEquals(Notches, null))
          aOutput.AddText(Translated(28936)).SetColor(Color.Blue);
        AddValue(aOutput, 29977, plateWidth, EUnit.Length, 21995);
        AddValue(aOutput, 21759, contactPlateThickness, EUnit.Length, 21714);
        AddValue(aOutput, 30741, stiffBearingLength, EUnit.Length, 25863, ResourceLoader.GetString(30768));
        AddValue(aOutput, 30809, bucklingCoefficient, EUnit.None, 26171, ResourceLoader.GetString(30836));
        AddValue(aOutput, 30875, flangeParameter, EUnit.None, 26289, ResourceLoader.GetString(30902));
        AddValue(aOutput, 30953, webParameter, EUnit.None, 26349, ResourceLoader.GetString(30980));
        AddValue(aOutput, 31031, effectiveLoadedLength, EUnit.Length, 26392, ResourceLoader.GetString(31058));
        AddValue(aOutput, 31111, loadedLength, EUnit.Length, 26450, ResourceLoader.GetString(31138));
        AddValue(aOutput, 31201, criticalForce, EUnit.Force, 26580, ResourceLoader.GetString(31230));
        AddValue(aOutput, 31281, slenderness, EUnit.None, 26654, ResourceLoader.GetString(31326));
        AddValue(aOutput, 31377, reductionFactor, EUnit.None, 26732, ResourceLoader.GetString(31422));
        AddValue(aOutput, 31473, effectiveLength, EUnit.Length, 26854, ResourceLoader.GetString(31504));
        AddValue(aOutput, 2794, patchLoadingResistance, EUnit.Force, 18930, ResourceLoader.GetString(31555)).SetBold(true);

        // summary
        aOutput.AddHeading(Translated(17997));
        // Reads the first key of Lcs; since the shear resistance does not depend on the load case,
        // this equals the value for every calculated case.
        AddValue(aOutput, 31606, shearResistance[Lcs.Keys[0]], EUnit.Force, 30372);

        string governing;
        // Maps governingMode in the order of the resistance array; mode 3 uses the bearing heading
        // chosen by bearingMode, and any other value falls to the default text.
        switch (governingMode)
        {
          case 1:
            governing = CLng.TranslateString(CLng.EDest.Program, ResourceLoader.GetString(24918));
            break;
          case 2:
            governing = CLng.TranslateString(CLng.EDest.Program, ResourceLoader.GetString(24408));
            break;
          case 3:
            governing = CLng.TranslateString(CLng.EDest.Program, ResourceLoader.GetString(BearingHeadingKey()));
            break;
          case 4:
            governing = CLng.TranslateString(CLng.EDest.Program, ResourceLoader.GetString(24981));
            break;
          case 5:
            governing = CLng.TranslateString(CLng.EDest.Program, ResourceLoader.GetString(25283));
            break;
          case 6:
            governing = CLng.TranslateString(CLng.EDest.Program, ResourceLoader.GetString(25429));
            break;
          default:
            governing = ResourceLoader.GetString(31639);
            break;
        }
        aOutput.AddText(CTextRes.ToOutputStr("", governing, ResourceLoader.GetString(31670), ""));

        // Lists the six resistances in the same order as the array, then the governing minimum.
        ITable summary = aOutput.AddTable(3, Translated(20264));
        summary.AddRow(new object[] { Translated(24918), ResourceLoader.GetString(31733), CUnts.GetFormattedValuePlusUnit(EUnit.Force, boltShearResistance) });
        summary.AddRow(new object[] { Translated(24408), ResourceLoader.GetString(31766), CUnts.GetFormattedValuePlusUnit(EUnit.Force, plateBearingResistance) });
        summary.AddRow(new object[] { Translated(BearingHeadingKey()), ResourceLoader.GetString(31799), CUnts.GetFormattedValuePlusUnit(EUnit.Force, supportBearingResistance) });
        summary.AddRow(new object[] { Translated(24981), ResourceLoader.GetString(31832), CUnts.GetFormattedValuePlusUnit(EUnit.Force, plateCompressionResistance) });
        summary.AddRow(new object[] { Translated(25283), ResourceLoader.GetString(31865), CUnts.GetFormattedValuePlusUnit(EUnit.Force, plateAxialResistance) });
        summary.AddRow(new object[] { Translated(25429), ResourceLoader.GetString(31898), CUnts.GetFormattedValuePlusUnit(EUnit.Force, patchLoadingResistance) });
        summary.AddRow(new object[0]);
        summary.AddRow(new object[] { Translated(5779), ResourceLoader.GetString(2794),
          CUnts.GetFormattedValuePlusUnit(EUnit.Force, shearResistance[Lcs.Keys[0]]) });

        aOutput.AddHeading(Translated(18138));
        aOutput.AddText(Translated(30221));
        // The base adds its own results after this joint's blocks.
        base.DoOutput(aOutput, EOutputSection.Results);
      }

      /// <summary>
      /// Returns the heading key for the bearing case: 24018 for Primary, 24099 for Secondary and
      /// 24329 for anything else, matching the headings printed in the bearing block.
      /// </summary>
      private int BearingHeadingKey()
      {
        if (bearingMode == BearingMode.Primary)
          return 24018;
        if (bearingMode == BearingMode.Secondary)
          return 24099;
        return 24329;
      }

      /// <summary>
      /// Builds the title, a separator, the one-based load case number, a second separator and the
      /// load case name; aLc 0 is shown as 1.
      /// </summary>
      private string LoadCaseTitle(string aTitle, int aLc)
      {
        return string.Concat(new object[] { aTitle, ResourceLoader.GetString(3220), aLc + 1, ResourceLoader.GetString(3233), Lcs[aLc].Name });
      }

      /// <summary>
      /// Prints four named intermediates from a CCalcRess filled by F_b_Rd; it is shared by the
      /// plate bearing and support bearing blocks.
      /// </summary>
      private static void AddBearingResults(IDocumentOutput aOutput, CCalcRess aResults)
      {
        aOutput.AddText(aResults.GetResult("", ResourceLoader.GetString(18045)).ToLongString(CLng.EDest.Output));
        aOutput.AddText(aResults.GetResult("", ResourceLoader.GetString(18060)).ToLongString(CLng.EDest.Output));
        aOutput.AddText(aResults.GetResult("", ResourceLoader.GetString(18075)).ToLongString(CLng.EDest.Output));
        aOutput.AddText(aResults.GetResult("", ResourceLoader.GetString(18082)).ToLongString(CLng.EDest.Output));
      }

      /// <summary>
      /// Translates for the output destination, while the calculation messages translate for the
      /// program destination.
      /// </summary>
      private static string Translated(int aKey)
      {
        return CLng.TranslateString(CLng.EDest.Output, ResourceLoader.GetString(aKey));
      }

      /// <summary>
      /// Same as the overload below, with an empty note.
      /// </summary>
      private static IText AddValue(IDocumentOutput aOutput, int aSymbolKey, double aValue, EUnit aUnit, int aTextKey)
      {
        return AddValue(aOutput, aSymbolKey, aValue, aUnit, aTextKey, "");
      }

      /// <summary>
      /// Formats symbol, value, unit, text and note as one line and returns the text so callers can
      /// chain SetBold.
      /// </summary>
      private static IText AddValue(IDocumentOutput aOutput, int aSymbolKey, double aValue, EUnit aUnit, int aTextKey, string aNote)
      {
        return aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.GetString(aSymbolKey), aValue, CUnts.GetUnit(aUnit), ResourceLoader.GetString(aTextKey), aNote));
      }

      /// <summary>
      /// Names the three supporting-member bearing cases set in DoCalculate; Primary is the default
      /// value of a fresh instance.
      /// </summary>
      private enum BearingMode
      {
        Primary = 0,
        Secondary = 1,
        Tertiary = 2,
      }
    }
  }
}
