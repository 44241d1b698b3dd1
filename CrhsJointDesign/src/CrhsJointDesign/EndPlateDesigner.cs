/*
 * Searches for end-plate beam-to-column joint designs that pass Eurocode checks, and ranks them.
 * DoDesign walks every combination of bolt pattern, plate steel, plate thickness, web side, row
 * layout and haunch option. It first drops geometrically impossible layouts. It then builds a
 * CCalc_EP candidate for each load case in turn, folding in all cases seen so far, and repeatedly
 * applies remedy actions until the candidate passes or is rejected. Remedies include added or
 * spaced bolt rows, haunch extensions, stiffeners and web plates. The instance fields set in the
 * constructor are shared across all iterations. The loadsets property is reassigned to a reordered
 * list for each candidate. Calc_EP_Comparer orders the accepted joints by caller-chosen criteria.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using RALDATIA.Eurocode;
using RALDATIA.Eurocode.JointCalc;
using static RALDATIA.Eurocode.EN1993_App;
using RALDATIA.Eurocode.Components;
using RALDATIA.JointDesign;
using RALDATIA.Library.Helper;
using HelperElement = RALDATIA.Eurocode.EN1993_App.CBoltRow.CHelperElement;
using BoltElement = RALDATIA.Eurocode.EN1993_App.CBoltRow.CHelperElement_Bolts;
using StiffenerElement = RALDATIA.Eurocode.EN1993_App.CBoltRow.CHelperElement_Stiffener;
using static System.Math;

namespace CrhsJointDesign
{
internal partial class EndPlateDesigner : JointDesigner<CCalc_EP>
{
#region Decomposition
	/// <summary>
	/// Which bolt-line arrangement a combination uses; the constructor fills the sides list from
	/// its flags. Right is checked separately so that, when it is absent, each layout starts with
	/// an extra bolt row above the top flange.
	/// </summary>
	private enum WebSide
	{
		Left = 0,
		Right = 1
}
	/// <summary>
	/// Row layout being tried. Start gives two bolts per row and a different edge-distance rule;
	/// every other layout gives four bolts per row, and End thins inner rows to two.
	/// </summary>
	private enum RowPosition
	{
		Start = 0,
		Middle = 1,
		End = 2
}
	/// <summary>
	/// Haunch option being tried. UpperHaunch is always in the haunch list. A NoHaunch or
	/// LowerHaunch candidate is only kept if the matching extension was actually added during the
	/// design loop.
	/// </summary>
	private enum HaunchSide
	{
		NoHaunch = 0,
		LowerHaunch = 1,
		UpperHaunch = 2
}
	/// <summary>
	/// Classification of a moment check. Acceptable and Marginal lead to light remedies such as
	/// extra rows or extensions. Inadequate and Critical lead to a per-component analysis of the
	/// column web. An Undefined result paired with failed panel shear is promoted to Critical.
	/// </summary>
	private enum CheckOutcome
	{
		Acceptable = 0,
		Marginal = 1,
		Inadequate = 2,
		Critical = 3,
		Reviewed = 4,
		Undefined = 5
}
	/// <summary>
	/// Changes the design loop can apply to a candidate before re-evaluating it. Several can be
	/// applied in one pass. Reject ends the loop for the current load case, and AddBoltSpacing
	/// removes a bolt row and forces another pass.
	/// </summary>
	private enum RemedyAction
	{
		Accept = 0,
		AddBoltRow = 1,
		AddBoltRowSecond = 2,
		AddStiffener = 3,
		AddStiffenerOpposite = 4,
		AddStiffenerDouble = 5,
		ExtendStiffener = 6,
		ExtendStiffenerOpposite = 7,
		StiffenWeb = 8,
		StiffenWebOpposite = 9,
		AddBoltSpacing = 10,
		RemoveBolt = 11,
		ShiftBolts = 12,
		Reject = 13
}
	/// <summary>
	/// Angle reference for haunch flanges. The rejection test subtracts or adds the beam angle to
	/// it and requires at least MinHaunchAngleMargin to remain.
	/// </summary>
	private const double HaunchReferenceAngle = 0.5235987755982988;
	private const double MinHaunchAngleMargin = 0.17453292519943295;
	/// <summary>
	/// Failure modes that count as column-side failures when they govern one of the first two rows;
	/// stiffeners are then proposed for Acceptable or Marginal outcomes.
	/// </summary>
	private const CCalc_EP.EFailureMode ColumnWebTensionMode = CCalc_EP.EFailureMode.ColumnWebTension;
	private const CCalc_EP.EFailureMode ColumnFlangeBendingMode = CCalc_EP.EFailureMode.ColumnFlangeBending;
	private const CCalc_EP.EFailureMode ColumnBoltTensionMode = CCalc_EP.EFailureMode.BoltTensionColumnFlangeBending;
	/// <summary>
	/// A joint whose failure modes include either of these two counts as non-ductile in the
	/// comparer's Ductile key.
	/// </summary>
	private const CCalc_EP.EFailureMode NonDuctileFailureModeA = CCalc_EP.EFailureMode.BoltTension;
	private const CCalc_EP.EFailureMode NonDuctileFailureModeB = CCalc_EP.EFailureMode.ElasticDistr;
	/// <summary>
	/// The upper haunch-flange type is placed at negative z (above the beam) by
	/// ExtendStiffenerOpposite and ShiftBolts. The lower type is placed at positive z by
	/// ExtendStiffener and RemoveBolt.
	/// </summary>
	private const StiffenerElement.StiffenerType ExtensionStiffenerNegative = StiffenerElement.StiffenerType.HaunchFlange_upper;
	private const StiffenerElement.StiffenerType ExtensionStiffenerPositive = StiffenerElement.StiffenerType.HaunchFlange_lower;

	/// <summary>
	/// Compares two joints lexicographically by the sort criteria in the given order. Each
	/// criterion contributes a sign, and the first non-zero sign decides. Duplicate criteria only
	/// repeat a key, and an empty list makes every pair compare equal.
	/// </summary>
	public class Calc_EP_Comparer : IComparer<CCalc_EP>
	{
		public Calc_EP_Comparer(IList<Sortcase> sortparams)
		{
			sortCases = sortparams;
		}
		/// <summary>
		/// A negative result places joint1 first in an ascending sort. Counts, bolt size, plate and
		/// weld thickness therefore sort smallest first, while stiffness, moment and shear
		/// resistance sort largest first because their differences are taken as joint2 minus
		/// joint1.
		/// </summary>
		public int Compare(CCalc_EP joint1, CCalc_EP joint2)
		{
			// A null on either side compares as equal, so nulls keep no defined position.
			if (joint1 == null || joint2 == null)
				return 0;
			// Web plates count alongside stiffeners. Each of the three slots is 0 or 1, so a
			// joint's count ranges from 0 to 3 and stiffenerSign compares those totals.
			int firstBottom = (joint1.IsBottomStiff || joint1.IsRightWebPlate) ? 1 : 0;
			int firstTop = (joint1.IsTopStiff || joint1.IsLeftWebPlate) ? 1 : 0;
			int firstDiagonal = joint1.IsDiagStiff ? 1 : 0;
			int secondBottom = (joint2.IsBottomStiff || joint2.IsRightWebPlate) ? 1 : 0;
			int secondTop = (joint2.IsTopStiff || joint2.IsLeftWebPlate) ? 1 : 0;
			int secondDiagonal = joint2.IsDiagStiff ? 1 : 0;
			// Example: joint1 with a top stiffener and a diagonal stiffener (2) against joint2
			// with one web plate (1) gives Sign(1) = 1, so joint1 sorts after joint2 under
			// stifforwebplatecount.
			var stiffenerSign = Math.Sign(firstBottom + firstTop + firstDiagonal - (secondBottom + secondTop + secondDiagonal));
			var haunchSign = Math.Sign((joint1.Is_LowerHaunch__1 ? 1 : 0) + (joint1.Is_UpperHaunch__1 ? 1 : 0) - ((joint2.Is_LowerHaunch__1 ? 1 : 0) + (joint2.Is_UpperHaunch__1 ? 1 : 0)));
			// Counts plate extensions: one if the first bolt row lies above the plate edge less
			// any upper haunch height, one if the last row lies below it plus any lower haunch
			// height. The difference of the counts ranges from -2 to 2; only its sign matters to
			// the caller.
			var extendedSign = Math.Sign((joint1.e_bp < joint1.e_pl - (joint1.Is_UpperHaunch__1 ? joint1.h__UpperHaunch__1 : 0)) ? 1 : 0) + Math.Sign((joint1.e_bp + joint1.BoltPattern.p1.Sum() > joint1.e_pl + (joint1.Is_LowerHaunch__1 ? joint1.h__LowerHaunch__1 : 0)) ? 1 : 0) - (Math.Sign((joint2.e_bp < joint2.e_pl - (joint2.Is_UpperHaunch__1 ? joint2.h__UpperHaunch__1 : 0)) ? 1 : 0) + Math.Sign((joint2.e_bp + joint2.BoltPattern.p1.Sum() > joint2.e_pl + (joint2.Is_LowerHaunch__1 ? joint2.h__LowerHaunch__1 : 0)) ? 1 : 0));
			var boltCountSign = Math.Sign(joint1.TotalBoltCount - joint2.TotalBoltCount);
			var boltDiameterSign = Math.Sign(joint1.BoltPattern.d - joint2.BoltPattern.d);
			var plateThicknessSign = Math.Sign(joint1.t_pl - joint2.t_pl);
			// Stiffness, moment and shear are read at load-case index 0 only, so these keys ignore
			// the other load cases.
			var stiffnessSign = Math.Sign(joint2.Get_S_j_ini(0) - joint1.Get_S_j_ini(0));
			var momentSign = Math.Sign(joint2.Get_M_j_Rd(0) - joint1.Get_M_j_Rd(0));
			var shearSign = Math.Sign(joint2.Get_V_j_Rd(0) - joint1.Get_V_j_Rd(0));
			// Sign of the sum of the flange and web weld signs. A thicker flange weld paired with
			// a thinner web weld gives 0, and the next criterion then decides.
			var weldSign = Math.Sign(Math.Sign(joint1.a_f - joint2.a_f) + Math.Sign(joint1.a_w - joint2.a_w));
			// 1 minus 0 puts a joint with a non-ductile failure mode in any row after a joint
			// without one. Two joints that both have one, or both lack one, tie.
			var ductileSign = Math.Sign(joint1.FailureModes.Any(modes => modes.Values.Contains(NonDuctileFailureModeA) || modes.Values.Contains(NonDuctileFailureModeB)) ? 1 : 0) - Math.Sign(joint2.FailureModes.Any(modes => modes.Values.Contains(NonDuctileFailureModeA) || modes.Values.Contains(NonDuctileFailureModeB)) ? 1 : 0);
			var keys = new List<int>();
			foreach (var sortCase in sortCases)
			{
				if (sortCase == Sortcase.haunchcount)
					keys.Add(haunchSign);
				if (sortCase == Sortcase.stifforwebplatecount)
					keys.Add(stiffenerSign);
				if (sortCase == Sortcase.extended)
					keys.Add(extendedSign);
				if (sortCase == Sortcase.boltcount)
					keys.Add(boltCountSign);
				if (sortCase == Sortcase.boltdiam)
					keys.Add(boltDiameterSign);
				if (sortCase == Sortcase.platethick)
					keys.Add(plateThicknessSign);
				if (sortCase == Sortcase.weldthick)
					keys.Add(weldSign);
				if (sortCase == Sortcase.stiffness)
					keys.Add(stiffnessSign);
				if (sortCase == Sortcase.M_res)
					keys.Add(momentSign);
				if (sortCase == Sortcase.V_res)
					keys.Add(shearSign);
				if (sortCase == Sortcase.Ductile)
					keys.Add(ductileSign);
			}
			// FirstOrDefault returns 0 when every key is zero or the list is empty, so such joints
			// compare as equal.
			return keys.FirstOrDefault(key => key != 0);
		}
		private IList<Sortcase> sortCases;
	}

	private sealed partial class BoltPatternContext
	{
		/// <summary>
		/// Holds the bolt pattern of the current outer iteration; DoDesign uses its
		/// IsUnderMinSpacing as the per-distance spacing test.
		/// </summary>
		public CBoltPattern BoltPattern;
	}

	private sealed partial class JointResultContext
	{
		/// <summary>
		/// Beam web plastic shear resistance, set before the BeamWebFailsShear test runs over the
		/// load cases.
		/// </summary>
		public double ShearResistance;
		/// <summary>
		/// Bolt-group shear resistance under the concurrent bolt tension, keyed by load-case index.
		/// It is filled once per evaluation of the while loop and read by the CarriesShear and
		/// FailsShear checks.
		/// </summary>
		public Dictionary<int, double> ResistanceByLoadCase;
		/// <summary>
		/// The candidate last built by CreateJoint and RunCandidate; it is added to the results
		/// only if the final acceptance test passes.
		/// </summary>
		public CCalc_EP Joint;
	}

	private sealed partial class IndexCollector
	{
		/// <summary>
		/// Bolt-row indices that can be removed for one load case; the design loop intersects these
		/// across all cases seen so far.
		/// </summary>
		public List<int> Indices;
	}
#endregion Decomposition
#region Algorithm
	private bool allowStiffeners;
	private bool allowWebPlates;
	private bool allowShearStiffeners;
	private bool requireDuctility;
	private bool optionA;
	private bool allowMissingColumn;
	private double beam2PositionZ;
	private bool isOtherSideMresist;
	private bool isBracedFrame;
	private bool is_Kb_div_Kc_greater_01;
	private EN1993_1_8.EGlobalAnalysis globalAnalysis;
	private EN1993_1_8.EJointDesignMethod designMethod;
	private CCalc_FrameJoint.MNInteractionConsiderationType mnInteraction;
	private double beamAngle;
	private double beamAngle2;
	private EConnFace connectionFace;
	private bool isTopOfColumn;
	private double columnExtentLimit;
	private bool optionF;
	private double valueB;
	private double valueC;
	private bool optionD;
	private double maxBoltCount;
	private double maxHaunchLength;
	private bool optionE;
	private EN1993_1_8.EStiffnessClassification stiffnessClass;
	/// <summary>
	/// Filled from the constructor flags; each entry multiplies the number of candidates DoDesign
	/// tries.
	/// </summary>
	private List<WebSide> sides = new List<WebSide>();
	private bool optionG = true;
	private List<RowPosition> rowPositions = new List<RowPosition>();
	private int defaultRowCount = 2;
	/// <summary>
	/// UpperHaunch is preset, so every design run tries it whatever the flags say.
	/// </summary>
	private List<HaunchSide> haunchSides = new List<HaunchSide> { HaunchSide.UpperHaunch };
	public List<string> Messages = new List<string>();

	/// <summary>
	/// Stores the search space and design settings. The beam is also used as the second beam, with
	/// the same angle. Every IEnumerable and IList argument is iterated in DoDesign.
	/// </summary>
	public EndPlateDesigner(bool startRows, bool middleRows, bool endRows, bool rightSide, bool leftSide, bool allowStiffeners, bool allowShearStiffeners, bool allowNoHaunch, bool allowLowerHaunch, bool allowWebPlates, bool requireDuctility, bool optionA, double maxHaunchFactor, double maxBoltCount, bool allowMissingColumn, double beam2PositionZ, bool isOtherSideMresist, double beamBucklingLength, bool isBracedFrame, bool is_Kb_div_Kc_greater_01, EN1993_1_8.EGlobalAnalysis globalAnalysis, EN1993_1_8.EJointDesignMethod designMethod, CCalc_FrameJoint.MNInteractionConsiderationType mnInteraction, CIH_Section beam, double beamAngle, CIH_Section column, bool isTopOfColumn, double columnExtentLimit, bool optionD, bool optionE, IEnumerable<CBoltPattern> boltSets, IList<double> plateSizes, IList<CSteel> plateSteels, EN1993_1_8.EStiffnessClassification stiffnessClass, List<CheckDataHolder.CheckData> loadCases, EN1993_1_1.NationalAnnexes.ENationalAnnex nationalAnnex) : base(nationalAnnex)
	{
		if (startRows)
			rowPositions.Add(RowPosition.Start);
		if (middleRows)
			rowPositions.Add(RowPosition.Middle);
		if (endRows)
			rowPositions.Add(RowPosition.End);
		if (allowNoHaunch)
			haunchSides.Add(HaunchSide.NoHaunch);
		if (allowLowerHaunch)
			haunchSides.Add(HaunchSide.LowerHaunch);
		if (rightSide)
			sides.Add(WebSide.Right);
		if (leftSide)
			sides.Add(WebSide.Left);
		this.allowShearStiffeners = allowShearStiffeners;
		this.allowStiffeners = allowStiffeners;
		// Web plates stay enabled only when neither kind of stiffener is allowed, so the remedy
		// logic never offers both stiffeners and web plates.
		this.allowWebPlates = !(allowShearStiffeners || allowStiffeners) && allowWebPlates;
		// Haunch length limit scales with beam depth; a factor of 0.5 on a beam 0.4 deep caps
		// haunches at 0.2.
		maxHaunchLength = maxHaunchFactor * beam.h;
		this.maxBoltCount = maxBoltCount;
		this.requireDuctility = requireDuctility;
		this.optionA = optionA;
		this.allowMissingColumn = allowMissingColumn;
		this.beam2PositionZ = beam2PositionZ;
		this.isOtherSideMresist = isOtherSideMresist;
		BeamBucklingLength = beamBucklingLength;
		this.isBracedFrame = isBracedFrame;
		this.is_Kb_div_Kc_greater_01 = is_Kb_div_Kc_greater_01;
		this.globalAnalysis = globalAnalysis;
		this.designMethod = designMethod;
		beam_section = beam;
		this.beamAngle = beamAngle;
		beam_section_2 = beam;
		beamAngle2 = beamAngle;
		column_section = column;
		// Without a column, isTopOfColumn is forced off and the extent limit becomes unbounded.
		this.isTopOfColumn = column != null && isTopOfColumn;
		this.optionD = optionD;
		this.optionE = optionE;
		this.stiffnessClass = stiffnessClass;
		loadsets = loadCases;
		// An unbounded limit means MaxPlateExtension never restricts extensions when there is no
		// column.
		this.columnExtentLimit = column == null ? double.PositiveInfinity : columnExtentLimit;
		ListBoltSets = boltSets;
		ListPlateSteels = plateSteels;
		ListPlateSizes = plateSizes;
	}

	/// <summary>
	/// True only when a missing column is permitted and no column section was given. Every
	/// column-dependent quantity is then NaN, infinite or skipped.
	/// </summary>
	private bool WithoutColumn
	{
		get { return allowMissingColumn && column_section == null; }
	}
	public double BeamBucklingLength { get; private set; }
	public CIH_Section beam_section { get; private set; }
	public CIH_Section beam_section_2 { get; private set; }
	public CIH_Section column_section { get; private set; }
	public IList<CSteel> ListPlateSteels { get; private set; }
	public IList<double> ListPlateSizes { get; private set; }
	public IEnumerable<CBoltPattern> ListBoltSets { get; private set; }
	public List<CheckDataHolder.CheckData> loadsets { get; private set; }

	private double BeamHeight { get { return beam_section.h; } }
	private double BeamHeightInclined { get { return beam_section.h / Cos(beamAngle); } }
	private double BeamWidth { get { return beam_section.b; } }
	private double TopFlangeThickness { get { return beam_section.t_fo; } }
	private double TopFlangeThicknessInclined { get { return beam_section.t_fo / Cos(beamAngle); } }
	private double BottomFlangeThickness { get { return beam_section.t_fu; } }
	private double BottomFlangeThicknessInclined { get { return beam_section.t_fu / Cos(beamAngle); } }
	private double BeamWebThickness { get { return beam_section.t_w; } }
	/// <summary>
	/// Welded sections have no root radius, so NaN is returned; the shear-stiffener setup then
	/// falls back to the weld size times √2.
	/// </summary>
	private double BeamRootRadius { get { return beam_section.IsWelded ? double.NaN : beam_section.r; } }
	private double BeamWeldSize { get { return beam_section.IsWelded ? beam_section.a : double.NaN; } }
	private double BeamFlangeYield { get { return beam_section.f_y_f; } }
	private double BeamFlangeUltimate { get { return beam_section.f_u_f; } }
	private double BeamWebYield { get { return beam_section.f_y_w; } }
	private double BeamWebUltimate { get { return beam_section.f_u_w; } }
	private EN1993_1_1.ESteelgradeFromEC3 BeamSteelGrade { get { return beam_section.Steelgrade; } }
	private double ColumnHeight { get { return column_section.h; } }
	private double ColumnWidth { get { return column_section.b; } }
	private double ColumnDepth { get { return column_section.d; } }
	private double ColumnTopFlangeThickness { get { return column_section.t_fo; } }
	private double ColumnBottomFlangeThickness { get { return column_section.t_fu; } }
	private double ColumnWebThickness { get { return column_section.t_w; } }
	private double ColumnRootRadius { get { return column_section.IsWelded ? double.NaN : column_section.r; } }
	private double ColumnWeldSize { get { return column_section.IsWelded ? column_section.a : double.NaN; } }
	private double ColumnFlangeYield { get { return column_section.f_y_f; } }
	private double ColumnFlangeUltimate { get { return column_section.f_u_f; } }
	private double ColumnWebYield { get { return column_section.f_y_w; } }
	private double ColumnWebUltimate { get { return column_section.f_u_w; } }
	private EN1993_1_1.ESteelgradeFromEC3 ColumnSteelGrade { get { return column_section.Steelgrade; } }

	public static bool RingbuchGen { get; set; } = false;
	public static bool RingbuchGen2 { get; set; } = false;
	/// <summary>
	/// Supplies the ranking comparer built from the caller's sort criteria.
	/// </summary>
	protected override IComparer<CCalc_EP> getSorter(IList<Sortcase> sortparams)
	{
		return new Calc_EP_Comparer(sortparams);
	}

	/// <summary>
	/// Outer loops form the search space; the body of the innermost loop designs one candidate from
	/// scratch. All mutable design state (elements, extensions, haunch sizes, stiffener flags) is
	/// local to that body and therefore starts fresh for each combination.
	/// </summary>
	protected override void DoDesign(List<CCalc_EP> results)
	{
		// Keeps the caller's load-case list. The loadsets property is reassigned to a reordered
		// copy for each candidate and renumbered, while the reorderings always start from this
		// list.
		var baseLoadsets = loadsets;
		foreach (var boltPattern in ListBoltSets)
		{
			var boltContext = new BoltPatternContext();
			boltContext.BoltPattern = boltPattern;
			var bolt = boltContext.BoltPattern;
			var boltUltimateStrength = EN1993_1_8.f_ub(bolt.BoltClass, null);
			foreach (var plateSteel in ListPlateSteels)
			{
				var plateGrade = plateSteel.Steelgrade;
				foreach (var plateThickness in ListPlateSizes)
				{
					foreach (var side in sides)
					{
						foreach (var rowPosition in rowPositions)
						{
							foreach (var haunch in haunchSides)
							{
								var result = new JointResultContext();
								result.Joint = null;
								var elements = new List<HelperElement>();
								// Start rows carry two bolts and the other layouts four. The
								// per-row list is rebuilt on every pass of the design loop from
								// this value.
								var boltsPerRow = rowPosition == RowPosition.Start ? 2 : 4;
								var plateFy = plateSteel.fy(plateThickness);
								var plateFu = plateSteel.fu(plateThickness);
								// Weld design takes the larger correlation factor, the larger
								// yield strength and the smaller ultimate strength of the beam and
								// plate steels. This gives the most demanding of the two
								// materials.
								var betaW = Max(EN1993_1_8.beta_w(BeamSteelGrade, NationalAnnex), EN1993_1_8.beta_w(plateGrade, NationalAnnex));
								var flangeFy = Max(BeamFlangeYield, plateFy);
								var flangeFu = Min(BeamFlangeUltimate, plateFu);
								var webFy = Max(BeamWebYield, plateFy);
								var webFu = Min(BeamWebUltimate, plateFu);
								double flangeWeldRequired;
								// For beam angles up to the threshold, the directional
								// full-strength fillet formula is used; steeper beams switch to
								// the normal and shear stress formula. Both size the weld for the
								// thicker beam flange.
								if (!(Abs(beamAngle) > 0.08726646259971647))
									flangeWeldRequired = RoundUp(EN1993_1_8.a_FullStrength_DoubleFillet_Directional(betaW, flangeFy, flangeFu, gamma_M0, gamma_M2, Max(TopFlangeThickness, BottomFlangeThickness)), 3);
								else
									flangeWeldRequired = RoundUp(EN1993_1_8.a_FullStrength_DoubleFillet_Sigma_v(betaW, flangeFy, flangeFu, gamma_M0, gamma_M2, Max(TopFlangeThickness, BottomFlangeThickness)), 3);
								// A minimum weld size of 0.003 applies; a rounded requirement of
								// 0.002 becomes 0.003.
								var flangeWeld = Max(flangeWeldRequired, 0.003);
								var webWeld = Max(RoundUp(EN1993_1_8.a_FullStrength_DoubleFillet_Directional(betaW, webFy, webFu, gamma_M0, gamma_M2, BeamWebThickness), 3), 0.003);
								double lastFlangeWeld = 0;
								double lastWebWeld = 0;
								// Spacing needed for a wrench around a bolt; it feeds both the
								// minimum row distance and the gauge.
								var boltSpacing = WrenchClearance(bolt.d);
								var boltClearance = RingbuchGen && (beam_section.Name == EmbeddedResourceLoader.lw(114) || beam_section.Name == EmbeddedResourceLoader.lw(54) || beam_section.Name == EmbeddedResourceLoader.lw(127)) ? Max(bolt.d_w, bolt.e) * 0.5 : HalfNutWidth(bolt.d, false);
								var columnClearance = WithoutColumn ? double.NaN : ColumnWebClearance(bolt.d_0, ColumnRootRadius, bolt.d_w);
								// The minimum distance from a flange face to a row is the larger
								// of the wrench clearance and the nut clearance plus the flange
								// weld leg. Example: spacing 0.04 against 0.015 + √2·0.006 ≈
								// 0.0235 gives 0.04. For beams deeper than 0.1, half the flange
								// thickness and a rolling tolerance are added.
								var minRowDistance = Max(boltSpacing, boltClearance + Sqrt(2) * flangeWeld) + (BeamHeight > 0.1 ? HalfFlangeThickness(Max(TopFlangeThickness, BottomFlangeThickness)) + RolledDepthTolerance(BeamHeight) : 0);
								var gauge = InnerGauge(BeamWidth, BeamWebThickness, FlangeOutstand(BeamWidth, BeamWebThickness), webWeld, WithoutColumn ? double.NaN : ColumnWebThickness, WithoutColumn ? double.NaN : FlangeOutstand(ColumnWidth, ColumnWebThickness), WithoutColumn ? double.NaN : ColumnRootRadius, WithoutColumn ? double.NaN : ColumnWeldSize, boltSpacing, boltClearance, columnClearance, rowPosition == RowPosition.Start, beam_section.Name.Contains(EmbeddedResourceLoader.lw(142)));
								// Non-start layouts have an extra bolt line on each side of the
								// gauge, so twice the rounded minimum p2 spacing is added before
								// sizing the plate width.
								var plateWidth = PlateWidth(BeamWidth, WithoutColumn ? double.PositiveInfinity : ColumnWidth, bolt.d_0, gauge + (rowPosition == RowPosition.Start ? 0 : 2 * RoundUpFive(EN1993_1_8.p_2_min(bolt.d_0, null), 3)));
								// Start layouts set the edge distance from the plate width and
								// gauge; other layouts pass NaN for both, leaving the edge
								// distance to depend on the hole diameter.
								var edgeDistance = rowPosition == RowPosition.Start ? EdgeDistance(bolt.d_0, plateWidth, gauge) : EdgeDistance(bolt.d_0, double.NaN, double.NaN);
								// z is measured from beam mid-height along the inclined section
								// and grows downward. The top flange sits at −h/2 + t/2, the
								// bottom at +h/2 − t/2, and both are modelled as stiffener
								// elements so later steps can find the outermost flanges by type.
								elements.Add(new StiffenerElement(StiffenerElement.StiffenerType.BeamFlange_upper, TopFlangeThicknessInclined, flangeWeld, -BeamHeightInclined / 2 + TopFlangeThicknessInclined / 2, double.NaN, null));
								elements.Add(new StiffenerElement(StiffenerElement.StiffenerType.BeamFlange_lower, BottomFlangeThicknessInclined, flangeWeld, BeamHeightInclined / 2 - BottomFlangeThicknessInclined / 2, double.NaN, null));
								// The two initial rows sit just inside the flanges; the bottom row
								// is placed relative to the top row.
								var topRowZ = RowBelowTopFlange(BeamHeightInclined, TopFlangeThicknessInclined, minRowDistance);
								var bottomRowZ = RowAboveBottomFlange(topRowZ, BeamHeightInclined, BottomFlangeThicknessInclined, minRowDistance);
								elements.Add(new BoltElement(topRowZ, double.NaN));
								elements.Add(new BoltElement(bottomRowZ, double.NaN));
								// Without the right-side arrangement, each candidate starts with
								// an extended row above the top flange, and the upper extension is
								// later set to match.
								if (!sides.Contains(WebSide.Right))
									elements.Add(new BoltElement(RowAboveTopFlange(BeamHeightInclined, minRowDistance), double.NaN));
								// Both extensions start at the flush value; the haunch and
								// row-adding actions grow them during the design loop.
								var upperExtension = PlateExtension(flangeWeld, plateThickness, double.NaN, minRowDistance, beamAngle, WithoutColumn);
								var lowerExtension = upperExtension;
								var extensionOffset = OuterRowEndDistance(flangeWeld, minRowDistance);
								var extendedLength = PlateExtension(flangeWeld, plateThickness, extensionOffset, minRowDistance, 0, false);
								// Extensions must stay within this limit from the column extent;
								// an upper extension beyond it rejects the candidate, and the
								// limit also caps a lower haunch.
								var maxExtension = MaxPlateExtension(columnExtentLimit, beamAngle, plateThickness);
								// Adding a row outside a flange is only possible for the left-side
								// arrangement. The top needs a layout without a lower haunch and
								// an extension that fits; the bottom needs a haunch variant.
								var canExtendTop = side == WebSide.Left && haunch != HaunchSide.LowerHaunch && extendedLength < maxExtension;
								var canExtendBottom = side == WebSide.Left && haunch != HaunchSide.NoHaunch;
								if (!sides.Contains(WebSide.Right))
									upperExtension = extendedLength;
								// Vertical pitches between successive bolt rows, taken from the
								// initial elements; their minimum is checked against p1 below.
								var rowPitches = RowDistances(elements.OfType<BoltElement>().Select(x => x.z).ToList());
								var horizontalDistances = BoltLineDistances(plateWidth, gauge, edgeDistance, rowPosition == RowPosition.Start);
								var boltsPerRowList = new List<int>();
								var pitchStep = RowPitch(bolt.d_0);
								var stiffenerThickness = WithoutColumn ? double.NaN : Max(TopFlangeThickness, BottomFlangeThickness);
								var stiffenerWidth = WithoutColumn ? double.NaN : (Min(BeamWidth, ColumnWidth) - ColumnWebThickness) / 2;
								var hasStiffenerOpposite = false;
								var hasStiffener = false;
								var hasShearStiffener = false;
								var shearStiffenerBothSides = false;
								var hasWebPlate = false;
								var hasWebPlateOpposite = false;
								var webPlateThickness = WithoutColumn ? double.NaN : ColumnWebThickness;
								var haunchLength = double.NaN;
								var haunchHeight = double.NaN;
								var haunchWidth = double.NaN;
								var haunchStiffenerThickness = double.NaN;
								var extendedTop = false;
								var extendedBottom = false;
								var rejected = false;
								// Geometric rejections follow. Each only sets the flag, so all are
								// evaluated, but a single failure is enough to skip the design
								// loop.
								if (horizontalDistances.Sum() > BeamWidth + 2 * bolt.d_0 / 2)
									rejected = true;
								// Edge distance must meet e2 minimum, and each horizontal distance
								// must pass the bolt pattern's spacing test.
								if (edgeDistance < EN1993_1_8.e_2_min(bolt.d_0, null) || horizontalDistances.Any(boltContext.IsUnderMinSpacing))
									rejected = true;
								// Rows closer than the p1 minimum for the hole size reject the
								// candidate.
								if (rowPitches.Min() < EN1993_1_8.p_1_min(bolt.d_0, null))
									rejected = true;
								// When the bolt lines spread beyond the beam width, the plate
								// cantilevers past the flange by half the excess. It must then be
								// at least the least thickness for that overhang.
								if (horizontalDistances.Sum() > BeamWidth)
								{
									if (plateThickness < LeastPlateThickness(bolt.d_0, (horizontalDistances.Sum() - BeamWidth) / 2))
										rejected = true;
								}
								if (!rejected)
								{
									// Free plate width between the bolt line and the web weld toe,
									// and free height from the first bolt row to the first flange
									// less the weld. Both feed the ductile plate-thickness limit.
									var freeWidth = (plateWidth - 2 * edgeDistance - (rowPosition == RowPosition.Start ? 0 : horizontalDistances[0] + horizontalDistances[2]) - BeamWebThickness - 1.6 * Sqrt(2) * webWeld) / 2;
									var freeHeight = Abs(elements.First(x => x is BoltElement).z - elements.First(x => x is StiffenerElement).z) - TopFlangeThicknessInclined / 2 - 0.8 * Sqrt(2) * flangeWeld;
									var maxPlateThickness = MaxDuctilePlateThickness(freeWidth, freeHeight, edgeDistance, bolt.d, boltUltimateStrength, plateFy, EN1993_1_8.F_t_Rd(bolt.BoltClass, bolt.A_s, gamma_M2, null), gamma_M0, globalAnalysis, designMethod);
									// The ductility limit applies when ductility is required or
									// the global analysis is plastic; otherwise thicker plates are
									// allowed.
									if ((requireDuctility || globalAnalysis == EN1993_1_8.EGlobalAnalysis.Plastic) && plateThickness > maxPlateThickness)
										rejected = true;
								}
								// Absolute values are compared so that the direction of the
								// extension does not matter.
								if (Abs(upperExtension) > Abs(maxExtension))
									rejected = true;
								// Rejects layouts whose haunch flange would be too close to the
								// reference angle: NoHaunch uses the reference minus the beam
								// angle, LowerHaunch the reference plus it.
								if ((haunch == HaunchSide.NoHaunch && HaunchReferenceAngle - beamAngle < MinHaunchAngleMargin) || (haunch == HaunchSide.LowerHaunch && HaunchReferenceAngle + beamAngle < MinHaunchAngleMargin))
									rejected = true;
								// Beam web plastic shear resistance, A_v·f_y/(√3·γM0). Any load
								// case exceeding it rejects the candidate before any joint is
								// built.
								result.ShearResistance = beam_section.A_v * BeamWebYield / (Sqrt(3) * gamma_M0);
								if (loadsets.Any(result.BeamWebFailsShear))
									rejected = true;
								result.ResistanceByLoadCase = new Dictionary<int, double>();
								if (!rejected)
								{
									var loadCaseIndices = new List<int>();
									// Load cases are reordered by flange tension at the bottom
									// flange position, with the direction set by the haunch
									// option; the upper-haunch option orders by tension in either
									// flange. The reordered list becomes the loadsets property.
									if (haunch == HaunchSide.NoHaunch)
										loadsets = OrderByFlangeTension(baseLoadsets, BeamHeightInclined / 2 - BottomFlangeThicknessInclined / 2, BeamHeightInclined / 2 - BottomFlangeThicknessInclined / 2, true, beamAngle);
									else if (haunch == HaunchSide.LowerHaunch)
										loadsets = OrderByFlangeTension(baseLoadsets, BeamHeightInclined / 2 - BottomFlangeThicknessInclined / 2, BeamHeightInclined / 2 - BottomFlangeThicknessInclined / 2, false, beamAngle);
									else
										loadsets = OrderByEitherFlangeTension(baseLoadsets, BeamHeightInclined / 2 - BottomFlangeThicknessInclined / 2, BeamHeightInclined / 2 - BottomFlangeThicknessInclined / 2, beamAngle);
									// Renumbers the load cases to their new position, so Lc
									// doubles as the index into every per-load-case array of the
									// joint.
									for (int index = 0; index < loadsets.Count; index++)
										loadsets[index].Lc = index;
									var accepted = false;
									var boltRowFinal = false;
									// Processes load cases in order. Each adds its index to
									// loadCaseIndices, and the candidate is rebuilt to cover all
									// cases so far, so changes made for one case are rechecked
									// against the earlier ones.
									foreach (var loadCase in loadsets)
									{
										var lc = loadCase.Lc;
										loadCaseIndices.Add(lc);
										var stop = false;
										var removedRows = 0;
										// Each pass rebuilds the joint from the current elements
										// and flags, evaluates it, chooses remedy actions and
										// applies them. Only a Reject action stops it, so
										// acceptance also ends by finding nothing left to change.
										while (!stop)
										{
											// Rows and flanges must be in z order, because the
											// code below reads first and last elements as the
											// outermost top and bottom parts.
											elements.Sort(CompareByZ);
											boltsPerRowList.Clear();
											foreach (var element in elements)
												if (element is BoltElement)
													boltsPerRowList.Add(boltsPerRow);
											// Example for End layout with sorted elements bolt,
											// flange, bolt, bolt, flange: the list [4,4,4] becomes
											// [4,4,2] from index 2. If any load case has a
											// negative moment, the last entry returns to 4; the
											// second-last is also set only when the last element
											// is a bolt.
											if (rowPosition == RowPosition.End)
											{
												var rowIndex = elements.First() is BoltElement ? 2 : 1;
												while (rowIndex < boltsPerRowList.Count)
												{
													boltsPerRowList[rowIndex] = 2;
													rowIndex++;
												}
												// Under a negative moment the bottom rows are in
												// tension, so they keep four bolts.
												if (loadsets.Any(x => x.M_b < 0))
												{
													boltsPerRowList[boltsPerRowList.Count - 1] = 4;
													if (elements.Last() is BoltElement)
														boltsPerRowList[boltsPerRowList.Count - 2] = 4;
												}
											}
											// Plate length and a fresh joint are derived from the
											// current state on every pass, so flags and extensions
											// changed by the previous pass take effect here.
											var plateLength = PlateLength(upperExtension, lowerExtension, BeamHeightInclined);
											result.Joint = CreateJoint(loadCaseIndices);
											RunCandidate(result.Joint, loadCaseIndices, lc, elements, bolt, plateThickness, plateLength, upperExtension, plateWidth, plateFy, plateFu, edgeDistance, horizontalDistances, boltsPerRowList.ToArray(), flangeWeld, webWeld, hasStiffenerOpposite, hasStiffener, hasShearStiffener, shearStiffenerBothSides, plateGrade, extendedTop, extendedBottom, haunchLength, haunchHeight, haunchWidth, hasWebPlate, hasWebPlateOpposite, webPlateThickness, lastFlangeWeld, lastWebWeld);
											var moment = result.Joint.M_b_Ed(lc);
											var normalForce = result.Joint.N_b_Ed(lc);
											var columnShear = result.Joint.V_c1_Ed(lc);
											var otherMoment = result.Joint.M_other_Ed(lc);
											var otherNormalForce = result.Joint.N_b_other_Ed(lc);
											// For a negative moment the reversed calculation is
											// the one in tension, so every quantity below is read
											// from the joint whose tension side matches this load
											// case.
											var activeJoint = moment >= 0 ? result.Joint : result.Joint.revCalc;
											var reverseJoint = moment >= 0 ? result.Joint.revCalc : result.Joint;
											var jointStiffness = activeJoint.Get_StiffnessClassification(lc);
											var negativeMoment = moment < 0;
											var leverArms = activeJoint.h_z;
											var normalLeverArm = activeJoint.h_z_N;
											var reverseLeverArms = reverseJoint.h_z;
											var reverseNormalLeverArm = reverseJoint.h_z_N;
											var stiffenerDistance = Abs(elements.First(x => x is StiffenerElement).z - elements.Last(x => x is StiffenerElement).z);
											lastFlangeWeld = result.Joint.a_f;
											lastWebWeld = result.Joint.a_w;
											double leverArm;
											var boltTension = EN1993_1_8.F_t_Rd(bolt.BoltClass, bolt.A_s, gamma_M2, null);
											var boltShear = EN1993_1_8.F_v_Rd(bolt.BoltClass, bolt.A, bolt.A_s, true, null);
											var rowForces = new double[activeJoint.F_t_Rd_i_tens.Length];
											for (int row = 0; row < rowForces.Length; row++)
												rowForces[row] = activeJoint.F_t_Rd_i_tens[row][lc];
											var reverseRowForces = new double[reverseJoint.F_t_Rd_i_tens.Length];
											for (int row = 0; row < reverseRowForces.Length; row++)
												reverseRowForces[row] = reverseJoint.F_t_Rd_i_tens[row][lc];
											var webCompression = WithoutColumn ? new List<double>() : activeJoint.F_CWC_Rd[lc];
											// A haunched side has no separate flange compression
											// limit, so its flange value is infinite, and the
											// haunch flange and haunch web values apply instead.
											// Unhaunched sides do the opposite.
											var lowerFlange = activeJoint.Is_LowerHaunch__1 ? double.PositiveInfinity : activeJoint.F_BFC1_Rd;
											var upperFlange = activeJoint.Is_UpperHaunch__1 ? double.PositiveInfinity : activeJoint.F_BFC1_Rd_upper;
											var lowerHaunchFlange = activeJoint.Is_LowerHaunch__1 ? activeJoint.F_HFC1_Rd : double.PositiveInfinity;
											var upperHaunchFlange = activeJoint.Is_UpperHaunch__1 ? activeJoint.F_HFC1_Rd_upper : double.PositiveInfinity;
											var lowerHaunchWeb = activeJoint.Is_LowerHaunch__1 ? activeJoint.F_BWC1_Rd : double.PositiveInfinity;
											var upperHaunchWeb = activeJoint.Is_UpperHaunch__1 ? activeJoint.F_BWC1_Rd_upper : double.PositiveInfinity;
											// Compression resistance at each end is the smaller of
											// the column web value and the beam flange or haunch
											// value. Without a column the web part is infinite.
											var lowerCompression = CMathHelper.MinValue(new[] { WithoutColumn ? double.PositiveInfinity : webCompression.First(), activeJoint.Is_LowerHaunch__1 ? Min(lowerHaunchFlange, lowerHaunchWeb) : lowerFlange });
											var upperCompression = CMathHelper.MinValue(new[] { WithoutColumn ? double.PositiveInfinity : webCompression.Last(), activeJoint.Is_UpperHaunch__1 ? Min(upperHaunchFlange, upperHaunchWeb) : upperFlange });
											var webShearResistance = WithoutColumn ? double.NaN : activeJoint.F_CWS_Rd_ohne_beta[lc];
											double boltCount = boltsPerRowList.Sum();
											// Bolt-group shear under concurrent tension, by the
											// combined shear and tension rule. Example: 8 bolts,
											// F_t,Rd 100 and total row tension 560 give (1 −
											// 560/1120)·8·F_v,Rd, half the full shear capacity.
											result.ResistanceByLoadCase[lc] = (1 - rowForces.Sum() / (1.4 * boltCount * boltTension)) * boltCount * boltShear;
											var failureModes = new CCalc_EP.EFailureMode[activeJoint.FailureModes.Length];
											for (int mode = 0; mode < failureModes.Length; mode++)
												failureModes[mode] = activeJoint.FailureModes[mode][lc];
											CheckOutcome outcome;
											int tensionRowCount;
											// CheckMoment reports the outcome, lever arm and
											// tension-row count used below. The final NaN argument
											// leaves every row active, unlike the row-removal
											// check further down.
											var momentOk = CheckMoment(out outcome, out leverArm, out tensionRowCount, leverArms, reverseLeverArms, normalLeverArm, reverseNormalLeverArm, stiffenerDistance, rowForces, reverseRowForces, lowerCompression, upperCompression, Abs(moment), normalForce, double.NaN);
											var shearForce = WithoutColumn ? double.NaN : WebPanelShear(leverArm, moment, otherMoment, columnShear, normalForce - otherNormalForce - columnShear);
											var shearOk = WithoutColumn || WebPanelCarriesShear(webShearResistance, shearForce);
											// Panel shear failure with an undefined moment outcome
											// is treated as the worst case, which routes it to the
											// column-web analysis.
											if (outcome == CheckOutcome.Undefined && !shearOk)
												outcome = CheckOutcome.Critical;
											var stiffnessOk = MeetsStiffnessClass(stiffnessClass, jointStiffness);
											var allCasesOk = loadCaseIndices.All(result.CarriesShear);
											// The bolt-group shear of all cases so far is only
											// required on the last load case, so earlier cases are
											// accepted on moment, shear and stiffness alone.
											accepted = lc == loadsets.Last().Lc ? momentOk & shearOk & stiffnessOk & allCasesOk : momentOk & shearOk & stiffnessOk;
											var actions = new List<RemedyAction>();
											var newRowZ = double.NaN;
											var removeIndex = 0;
											// Remedies for a failed moment or panel-shear check.
											// Acceptance is already false here, so the loop
											// continues until a remedy succeeds or nothing is left
											// to try.
											if (!momentOk || !shearOk)
											{
												// A column-side failure in the first row, or in the
												// second when the first element is an extended row,
												// allows stiffeners as a remedy.
												var columnFailure = failureModes[0] == ColumnFlangeBendingMode || failureModes[0] == ColumnBoltTensionMode || failureModes[0] == ColumnWebTensionMode || (elements.First() is BoltElement && (failureModes[1] == ColumnFlangeBendingMode || failureModes[1] == ColumnBoltTensionMode || failureModes[1] == ColumnWebTensionMode));
												// Before any extension exists, the haunch is sized
												// for this pass. Its length is derived from the
												// lever-arm and panel-shear shortfalls when
												// stiffness passes, and from the full allowed length
												// otherwise. Against the haunch direction only the
												// least depth is used.
												if (!extendedTop && haunch == HaunchSide.NoHaunch)
												{
													if (!negativeMoment)
													{
														var tensionDemand = LeverArmShortfall(Abs(moment), normalForce, leverArms, normalLeverArm, rowForces, lowerCompression);
														var shearDemand = WithoutColumn ? 0 : WebPanelLeverArm(webShearResistance, moment, otherMoment, normalForce, otherNormalForce, columnShear);
														var requiredHaunchFlange = HaunchFlangeThickness(lowerCompression, gamma_M0, BeamWidth, BeamFlangeYield, HaunchFlangeAngle(beamAngle, HaunchReferenceAngle));
														// The shear demand is reduced by the normal-force
														// lever arm before comparing it with the tension
														// demand.
														SizeHaunch(stiffnessOk ? Max(tensionDemand, shearDemand - normalLeverArm) : maxHaunchLength, HaunchFlangeAngle(beamAngle, HaunchReferenceAngle), BottomFlangeThicknessInclined, beamAngle, minRowDistance, maxHaunchLength, requiredHaunchFlange, out haunchLength, out haunchHeight, out haunchWidth, out haunchStiffenerThickness);
													}
													else
														SizeHaunch(LeastHaunchDepth(minRowDistance, BottomFlangeThicknessInclined), HaunchFlangeAngle(beamAngle, HaunchReferenceAngle), BottomFlangeThicknessInclined, beamAngle, minRowDistance, maxHaunchLength, BottomFlangeThicknessInclined, out haunchLength, out haunchHeight, out haunchWidth, out haunchStiffenerThickness);
												}
												else if (!extendedBottom && haunch == HaunchSide.LowerHaunch)
												{
													if (negativeMoment)
													{
														var tensionDemand = LeverArmShortfall(Abs(moment), normalForce, leverArms, normalLeverArm, rowForces, lowerCompression);
														var shearDemand = WithoutColumn ? 0 : WebPanelLeverArm(webShearResistance, moment, otherMoment, normalForce, otherNormalForce, columnShear);
														var requiredHaunchFlange = HaunchFlangeThickness(lowerCompression, gamma_M0, BeamWidth, BeamFlangeYield, HaunchFlangeAngle(-beamAngle, HaunchReferenceAngle));
														SizeHaunch(stiffnessOk ? Max(tensionDemand, shearDemand - normalLeverArm) : maxHaunchLength, HaunchFlangeAngle(-beamAngle, HaunchReferenceAngle), BottomFlangeThicknessInclined, -beamAngle, minRowDistance, Min(maxHaunchLength, maxExtension - upperExtension), requiredHaunchFlange, out haunchLength, out haunchHeight, out haunchWidth, out haunchStiffenerThickness);
													}
													else
														SizeHaunch(LeastHaunchDepth(minRowDistance, BottomFlangeThicknessInclined), HaunchFlangeAngle(-beamAngle, HaunchReferenceAngle), BottomFlangeThicknessInclined, -beamAngle, minRowDistance, Min(maxHaunchLength, maxExtension - upperExtension), BottomFlangeThicknessInclined, out haunchLength, out haunchHeight, out haunchWidth, out haunchStiffenerThickness);
												}
												// Light failures: exactly one action is chosen, by
												// priority. It covers haunch extensions, growing an
												// existing haunch by one pitch, a row outside a
												// flange, a row inside, and finally stiffeners for
												// column-side failures.
												if (outcome == CheckOutcome.Acceptable || outcome == CheckOutcome.Marginal)
												{
													// Decides on which side the new row goes. A Marginal
													// outcome under a positive moment and an Acceptable
													// one under a negative moment both target the
													// tension side.
													var tensionSide = (outcome == CheckOutcome.Marginal && !negativeMoment) || (outcome == CheckOutcome.Acceptable && negativeMoment);
													newRowZ = NewRowPosition(elements, minRowDistance, pitchStep, tensionSide);
													// Every row-adding option requires the bolt count to
													// stay within maxBoltCount. Haunch extension also
													// needs the total row tension to be at least the
													// compressive normal force.
													if (haunch == HaunchSide.NoHaunch && !extendedTop && elements.Last() is StiffenerElement && haunchLength > 0 && boltCount + boltsPerRow <= maxBoltCount && -rowForces.Sum() <= normalForce)
														actions.Add(RemedyAction.ExtendStiffener);
													else if (tensionSide && extendedTop && haunchLength + pitchStep < maxHaunchLength)
														actions.Add(RemedyAction.RemoveBolt);
													else if (haunch == HaunchSide.LowerHaunch && !extendedBottom && elements.First() is StiffenerElement && haunchLength > 0 && boltCount + boltsPerRow <= maxBoltCount && -rowForces.Sum() <= normalForce)
														actions.Add(RemedyAction.ExtendStiffenerOpposite);
													else if (!tensionSide && extendedBottom && haunchLength + pitchStep < maxHaunchLength)
														actions.Add(RemedyAction.ShiftBolts);
													else if (!tensionSide && canExtendTop && elements.First() is StiffenerElement && boltCount + boltsPerRow <= maxBoltCount)
														actions.Add(RemedyAction.AddBoltRow);
													else if (tensionSide && canExtendBottom && elements.Last() is StiffenerElement && boltCount + boltsPerRow <= maxBoltCount)
														actions.Add(RemedyAction.AddBoltRowSecond);
													else if (!double.IsNaN(newRowZ) && boltCount + boltsPerRow <= maxBoltCount)
														actions.Add(RemedyAction.Accept);
													else if (columnFailure && allowStiffeners)
													{
														if (!hasStiffenerOpposite && tensionSide)
															actions.Add(RemedyAction.AddStiffenerOpposite);
														else if (!hasStiffener && !tensionSide)
															actions.Add(RemedyAction.AddStiffener);
													}
												}
												// Heavy failures: compression at each end and panel
												// shear are compared with the column web and flange
												// resistances. Trial stiffener and web-plate
												// configurations are then evaluated on the joint's
												// own component objects to see which one would
												// suffice.
												if (outcome == CheckOutcome.Inadequate || outcome == CheckOutcome.Critical)
												{
													// Compression is split between the flanges from the
													// row tensions, moment and normal force; the lower
													// share is checked against the lower web and flange,
													// the upper share against the upper web.
													var compressionBase = CompressionFromRowTension(leverArms, normalLeverArm, rowForces, moment, normalForce);
													var upperCompressionForce = OtherFlangeCompression(Abs(moment), normalForce, normalLeverArm, stiffenerDistance);
													var lowerCompressionForce = CompressionFlangeForce(compressionBase, upperCompressionForce, Abs(moment), normalForce, normalLeverArm);
													var webShearDemand = WithoutColumn ? double.NaN : shearForce;
													var webShearFails = !WithoutColumn && webShearDemand > webShearResistance;
													var lowerWebFails = !WithoutColumn && lowerCompressionForce > webCompression.First();
													var upperWebFails = !WithoutColumn && upperCompressionForce > webCompression.Last();
													var flangeFails = lowerCompressionForce > lowerFlange;
													var stiffenerSuffices = false;
													var addShearStiffener = false;
													var webPlateForShear = false;
													var webPlateSuffices = false;
													var webPlatesBothSuffice = false;
													var addStiffenerOpposite = false;
													var addStiffener = false;
													var addRowTop = false;
													var addRowBottom = false;
													var addRowBetween = false;
													// Panel shear alone fails. A shear stiffener is
													// proposed if allowed, and a trial transverse
													// stiffener or a one-sided web plate is calculated
													// on the shear panel to see which suffices.
													if (webShearFails && !flangeFails)
													{
														addShearStiffener = allowShearStiffeners && !hasShearStiffener;
														if (!(hasStiffener && hasStiffenerOpposite) && allowStiffeners && !hasShearStiffener)
														{
															// Trial stiffener position near the bottom of the
															// beam, or at the haunch stiffener when the top is
															// already extended.
															var stiffenerPosition = BeamHeightInclined - TopFlangeThicknessInclined / 2 + (extendedTop ? haunchLength - haunchStiffenerThickness / 2 : -BottomFlangeThicknessInclined / 2);
															var shearPanel = activeJoint.ColumnWebInShear[lc];
															// Changes the joint's shear panel component in
															// place. The next pass builds a new joint through
															// CreateJoint, and any remedy found here is recorded
															// only as an action flag.
															shearPanel.SetData_Stiffener(true, true, false, stiffenerThickness, stiffenerWidth, double.IsNaN(ColumnRootRadius) ? Sqrt(2) * ColumnWeldSize : ColumnRootRadius, ColumnWebYield, stiffenerPosition, flangeWeld);
															shearPanel.SetData_WebPlates(false, false, double.NaN, double.NaN, EN1993_1_8.EWebPlateStyle.HaunchUnilateral);
															shearPanel.Calculate();
															stiffenerSuffices = webShearDemand < shearPanel.F_CWS_Rd_final;
														}
														if (!hasWebPlate && !hasWebPlateOpposite && allowWebPlates)
														{
															var shearPanel = activeJoint.ColumnWebInShear[lc];
															shearPanel.SetData_Stiffener(false, false, false, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
															shearPanel.SetData_WebPlates(false, true, webPlateThickness, webPlateThickness, EN1993_1_8.EWebPlateStyle.HaunchUnilateral);
															shearPanel.Calculate();
															webPlateForShear = webShearDemand < shearPanel.F_CWS_Rd_final;
														}
													}
													// Lower web fails while the flange holds. The
													// stiffener side follows the moment sign; then one
													// web plate, then plates on both sides, are
													// calculated to find the lightest that works.
													if (lowerWebFails && !flangeFails)
													{
														if (!addStiffener)
															addStiffener = negativeMoment && !hasStiffener && allowStiffeners;
														if (!addStiffenerOpposite)
															addStiffenerOpposite = !negativeMoment && !hasStiffenerOpposite && allowStiffeners;
														// No plate yet: try one; if it falls short, try both
														// and record whether the pair suffices. With one
														// plate already present, only the pair is tried.
														if (!(hasWebPlate & hasWebPlateOpposite) && allowWebPlates)
														{
															var lowerWeb = activeJoint.ColumnWebInCompression[lc].First();
															if (!hasWebPlate)
															{
																lowerWeb.SetData_Stiffener(false, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
																lowerWeb.SetData_WebPlates(false, true, webPlateThickness, webPlateThickness, EN1993_1_8.EWebPlateStyle.HaunchUnilateral);
																lowerWeb.Calculate();
																webPlateSuffices = lowerCompressionForce < lowerWeb.F_CWC_Rd_final;
															}
															// webPlateSuffices is also set when the pair
															// succeeds, so the later condition treats a
															// two-sided solution as sufficient.
															if (!webPlateSuffices)
															{
																lowerWeb.SetData_Stiffener(false, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
																lowerWeb.SetData_WebPlates(true, true, webPlateThickness, webPlateThickness, EN1993_1_8.EWebPlateStyle.HaunchUnilateral);
																lowerWeb.Calculate();
																webPlatesBothSuffice = webPlateSuffices = lowerCompressionForce < lowerWeb.F_CWC_Rd_final;
															}
														}
														else if (hasWebPlate && !hasWebPlateOpposite)
														{
															var lowerWeb = activeJoint.ColumnWebInCompression[lc].First();
															lowerWeb.SetData_Stiffener(false, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
															lowerWeb.SetData_WebPlates(true, true, webPlateThickness, webPlateThickness, EN1993_1_8.EWebPlateStyle.HaunchUnilateral);
															lowerWeb.Calculate();
															webPlatesBothSuffice = lowerCompressionForce < lowerWeb.F_CWC_Rd_final;
														}
													}
													// Same trial sequence for the upper web, with
													// stiffener sides swapped relative to the moment
													// sign.
													if (upperWebFails)
													{
														if (!addStiffener)
															addStiffener = !negativeMoment && !hasStiffener && allowStiffeners;
														if (!addStiffenerOpposite)
															addStiffenerOpposite = negativeMoment && !hasStiffenerOpposite && allowStiffeners;
														if (!hasWebPlate && allowWebPlates)
														{
															var upperWeb = activeJoint.ColumnWebInCompression[lc].Last();
															upperWeb.SetData_Stiffener(false, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
															upperWeb.SetData_WebPlates(false, true, webPlateThickness, webPlateThickness, EN1993_1_8.EWebPlateStyle.HaunchUnilateral);
															upperWeb.Calculate();
															webPlateSuffices = upperCompressionForce < upperWeb.F_CWC_Rd_final;
															if (!webPlateSuffices)
															{
																upperWeb.SetData_Stiffener(false, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
																upperWeb.SetData_WebPlates(true, true, webPlateThickness, webPlateThickness, EN1993_1_8.EWebPlateStyle.HaunchUnilateral);
																upperWeb.Calculate();
																webPlatesBothSuffice = upperCompressionForce < upperWeb.F_CWC_Rd_final;
															}
														}
														else if (hasWebPlate && !hasWebPlateOpposite)
														{
															var upperWeb = activeJoint.ColumnWebInCompression[lc].Last();
															upperWeb.SetData_Stiffener(false, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
															upperWeb.SetData_WebPlates(true, true, webPlateThickness, webPlateThickness, EN1993_1_8.EWebPlateStyle.HaunchUnilateral);
															upperWeb.Calculate();
															webPlatesBothSuffice = upperCompressionForce < upperWeb.F_CWC_Rd_final;
														}
													}
													// For flange, lower web or panel shear failures,
													// extra bolt rows are also considered: between
													// existing rows, or outside the top or bottom flange
													// depending on the moment sign.
													if (flangeFails | lowerWebFails | webShearFails)
													{
														newRowZ = NewRowPosition(elements, minRowDistance, pitchStep, negativeMoment);
														// A row between is offered only when the new z lies
														// before bolt row number tensionRowCount (the number of
														// rows in tension), counting rows from 1.
														if (tensionRowCount > 1)
															addRowBetween = !double.IsNaN(newRowZ) && boltCount + boltsPerRow <= maxBoltCount && newRowZ < elements.FindAll(x => x is BoltElement)[tensionRowCount - 1].z;
														if (!negativeMoment)
															addRowTop = canExtendTop && boltCount + boltsPerRow <= maxBoltCount && elements.First() is StiffenerElement;
														else
															addRowBottom = canExtendBottom && boltCount + boltsPerRow <= maxBoltCount && elements.Last() is StiffenerElement;
													}
													// Applies the first sufficient remedy by priority:
													// stiffeners (both sides when a trial stiffener
													// alone suffices), a shear stiffener, web plates, a
													// haunch extension for positive moment, then new
													// rows.
													if (stiffenerSuffices | addStiffener | addStiffenerOpposite)
													{
														if ((stiffenerSuffices && !hasStiffener) | addStiffener)
															actions.Add(RemedyAction.AddStiffener);
														if ((stiffenerSuffices && !hasStiffener) | addStiffenerOpposite)
															actions.Add(RemedyAction.AddStiffenerOpposite);
													}
													else if (addShearStiffener)
														actions.Add(RemedyAction.AddStiffenerDouble);
													else if ((webPlateForShear && webPlateSuffices) || (webPlateForShear && !lowerWebFails) || (!webShearFails && (webPlateSuffices || webPlatesBothSuffice)))
													{
														if (webPlateForShear | webPlateSuffices)
															actions.Add(RemedyAction.StiffenWeb);
														if (webPlatesBothSuffice)
															actions.Add(RemedyAction.StiffenWebOpposite);
													}
													else if (haunch == HaunchSide.NoHaunch && !extendedTop && moment >= 0 && boltCount + boltsPerRow <= maxBoltCount)
														actions.Add(RemedyAction.ExtendStiffener);
													else if (addRowBetween)
														actions.Add(RemedyAction.Accept);
													else if (addRowTop)
														actions.Add(RemedyAction.AddBoltRow);
													else if (addRowBottom)
														actions.Add(RemedyAction.AddBoltRowSecond);
												}
											}
											else if (!boltRowFinal && removedRows < 10)
											{
												// Checks passed: looks for bolt rows the joint can
												// do without. A row qualifies only if removing it
												// keeps moment and panel shear acceptable for every
												// load case so far. It must also sit more than one
												// pitch from a neighbour. At most 10 rows are
												// removed per load case, and none after a row was
												// added as final.
												List<int> removableRows = null;
												foreach (var caseIndex in loadCaseIndices)
												{
													var collector = new IndexCollector();
													var caseJoint = result.Joint.M_b_Ed(caseIndex) < 0 ? result.Joint.revCalc : result.Joint;
													var caseReverse = result.Joint.M_b_Ed(caseIndex) >= 0 ? result.Joint.revCalc : result.Joint;
													var rowCount = elements.FindAll(x => x is BoltElement).Count;
													collector.Indices = new List<int>();
													var caseRowForces = new double[caseJoint.F_t_Rd_i_tens.Length];
													for (int row = 0; row < caseRowForces.Length; row++)
														caseRowForces[row] = caseJoint.F_t_Rd_i_tens[row][caseIndex];
													var caseReverseRowForces = new double[caseReverse.F_t_Rd_i_tens.Length];
													for (int row = 0; row < caseReverseRowForces.Length; row++)
														caseReverseRowForces[row] = caseReverse.F_t_Rd_i_tens[row][caseIndex];
													var caseWebCompression = WithoutColumn ? new List<double>() : caseJoint.F_CWC_Rd[caseIndex];
													var caseLowerFlange = caseJoint.Is_LowerHaunch__1 ? double.PositiveInfinity : caseJoint.F_BFC1_Rd;
													var caseUpperFlange = caseJoint.Is_UpperHaunch__1 ? double.PositiveInfinity : caseJoint.F_BFC1_Rd_upper;
													var caseLowerHaunchFlange = caseJoint.Is_LowerHaunch__1 ? caseJoint.F_HFC1_Rd : double.PositiveInfinity;
													var caseUpperHaunchFlange = caseJoint.Is_UpperHaunch__1 ? caseJoint.F_HFC1_Rd_upper : double.PositiveInfinity;
													var caseLowerHaunchWeb = caseJoint.Is_LowerHaunch__1 ? caseJoint.F_BWC1_Rd : double.PositiveInfinity;
													var caseUpperHaunchWeb = caseJoint.Is_UpperHaunch__1 ? caseJoint.F_BWC1_Rd_upper : double.PositiveInfinity;
													var caseLowerCompression = CMathHelper.MinValue(new[] { WithoutColumn ? double.PositiveInfinity : caseWebCompression.First(), caseJoint.Is_LowerHaunch__1 ? Min(caseLowerHaunchFlange, caseLowerHaunchWeb) : caseLowerFlange });
													var caseUpperCompression = CMathHelper.MinValue(new[] { WithoutColumn ? double.PositiveInfinity : caseWebCompression.Last(), caseJoint.Is_UpperHaunch__1 ? Min(caseUpperHaunchFlange, caseUpperHaunchWeb) : caseUpperFlange });
													var caseWebShear = WithoutColumn ? double.NaN : caseJoint.F_CWS_Rd_ohne_beta[caseIndex];
													CheckOutcome caseOutcome;
													double caseLeverArm;
													var boltRow = elements.First() is BoltElement ? 2 : 1;
													// Outermost rows are never candidates. Example: five
													// rows with an extended first row and a flange last
													// tests indices 2 and 3 only.
													while (boltRow < rowCount - (elements.Last() is BoltElement ? 2 : 1))
													{
														var boltRows = elements.FindAll(x => x is BoltElement).ToList();
														var tolerance = 0.001;
														// Only rows spaced more than one pitch (plus 0.001)
														// from a neighbour are tried, so tightly packed
														// groups stay intact.
														if (Abs(boltRows[boltRow].z - boltRows[boltRow - 1].z) > pitchStep + tolerance || Abs(boltRows[boltRow + 1].z - boltRows[boltRow].z) > pitchStep + tolerance)
														{
															// The last argument names the row to leave out. For
															// a negative moment the reversed joint counts rows
															// from the other end, so the index is mirrored as
															// rowCount − 1 − boltRow.
															if (CheckMoment(out caseOutcome, out caseLeverArm, out tensionRowCount, caseJoint.h_z, caseReverse.h_z, caseJoint.h_z_N, caseReverse.h_z_N, stiffenerDistance, caseRowForces, caseReverseRowForces, caseLowerCompression, caseUpperCompression, Abs(caseJoint.M_b_Ed(caseIndex)), caseJoint.N_b_Ed(caseIndex), result.Joint.M_b_Ed(caseIndex) < 0 ? rowCount - 1 - boltRow : boltRow))
															{
																if ((!WithoutColumn && WebPanelCarriesShear(caseWebShear, WebPanelShear(caseLeverArm, caseJoint.M_b_Ed(caseIndex), caseJoint.M_other_Ed(caseIndex), caseJoint.V_c1_Ed(caseIndex), caseJoint.N_b_Ed(caseIndex) - caseJoint.N_b_other_Ed(caseIndex) - caseJoint.V_c1_Ed(caseIndex)))) || WithoutColumn)
																	collector.Indices.Add(boltRow);
															}
														}
														boltRow++;
													}
													// Intersects the removable rows across load cases:
													// the first case seeds the list and each later case
													// keeps only rows it also allows.
													removableRows = removableRows == null ? collector.Indices : removableRows.FindAll(collector.Contains).ToList();
												}
												// The highest qualifying index is removed, which is
												// the removable row furthest along in z order.
												if (removableRows.Count > 0)
												{
													actions.Add(RemedyAction.AddBoltSpacing);
													removeIndex = removableRows.Max();
													removedRows++;
												}
											}
											// Strength passes but stiffness does not. Haunch sizes
											// are prepared at full length, then a single action is
											// chosen by priority: stiffeners, a shear stiffener,
											// web plates (only when no stiffeners are allowed),
											// outside rows, a final inner row, then haunch
											// extensions.
											if (!stiffnessOk & momentOk & shearOk)
											{
												var stiffenerCandidate = (!WithoutColumn && allowStiffeners && !hasStiffener) & negativeMoment;
												var stiffenerOppositeCandidate = !WithoutColumn && allowStiffeners && !hasStiffenerOpposite && !negativeMoment;
												var shearStiffenerCandidate = !WithoutColumn && allowShearStiffeners && !hasShearStiffener;
												var webPlateCandidate = !WithoutColumn && allowWebPlates && !hasWebPlate;
												var webPlateOppositeCandidate = !WithoutColumn && allowWebPlates && !hasWebPlateOpposite;
												var extendTopCandidate = haunch == HaunchSide.NoHaunch && !negativeMoment && elements.Last() is StiffenerElement && !extendedTop;
												var extendBottomCandidate = haunch == HaunchSide.LowerHaunch && negativeMoment && elements.First() is StiffenerElement && !extendedBottom;
												var addRowTopCandidate = canExtendTop && !negativeMoment && elements.First() is StiffenerElement && !extendedBottom;
												var addRowBottomCandidate = canExtendBottom && negativeMoment && elements.Last() is StiffenerElement && !extendedTop;
												// An inner row is only proposed when total row
												// tension is below the compression resistance, since
												// more tension could not be balanced.
												var tensionBelowCompression = rowForces.Sum() < lowerCompression;
												if (tensionBelowCompression)
													newRowZ = NewRowPosition(elements, minRowDistance, pitchStep, negativeMoment);
												if (extendTopCandidate)
												{
													var requiredHaunchFlange = HaunchFlangeThickness(lowerCompression, gamma_M0, BeamWidth, BeamFlangeYield, HaunchFlangeAngle(beamAngle, HaunchReferenceAngle));
													SizeHaunch(maxHaunchLength, HaunchFlangeAngle(beamAngle, HaunchReferenceAngle), BottomFlangeThicknessInclined, beamAngle, minRowDistance, maxHaunchLength, requiredHaunchFlange, out haunchLength, out haunchHeight, out haunchWidth, out haunchStiffenerThickness);
												}
												if (extendBottomCandidate)
												{
													var requiredHaunchFlange = HaunchFlangeThickness(lowerCompression, gamma_M0, BeamWidth, BeamFlangeYield, HaunchFlangeAngle(-beamAngle, HaunchReferenceAngle));
													SizeHaunch(maxHaunchLength, HaunchFlangeAngle(-beamAngle, HaunchReferenceAngle), BottomFlangeThicknessInclined, -beamAngle, minRowDistance, Min(maxHaunchLength, maxExtension - upperExtension), requiredHaunchFlange, out haunchLength, out haunchHeight, out haunchWidth, out haunchStiffenerThickness);
												}
												// The branches run in priority order, so the haunch
												// extension is applied only when no stiffener, web
												// plate or outside row is available, even though the
												// haunch was sized earlier.
												if (stiffenerCandidate)
													actions.Add(RemedyAction.AddStiffener);
												else if (stiffenerOppositeCandidate)
													actions.Add(RemedyAction.AddStiffenerOpposite);
												else if (shearStiffenerCandidate)
													actions.Add(RemedyAction.AddStiffenerDouble);
												else if (webPlateCandidate && !allowStiffeners && !allowShearStiffeners)
													actions.Add(RemedyAction.StiffenWeb);
												else if (webPlateOppositeCandidate && !allowStiffeners && !allowShearStiffeners)
													actions.Add(RemedyAction.StiffenWebOpposite);
												else if (addRowTopCandidate)
													actions.Add(RemedyAction.AddBoltRow);
												else if (addRowBottomCandidate)
													actions.Add(RemedyAction.AddBoltRowSecond);
												else if (tensionBelowCompression && !double.IsNaN(newRowZ) && boltCount + boltsPerRow <= maxBoltCount)
												{
													actions.Add(RemedyAction.Accept);
													boltRowFinal = true;
												}
												else if (extendTopCandidate)
													actions.Add(RemedyAction.ExtendStiffener);
												else if (extendBottomCandidate)
													actions.Add(RemedyAction.ExtendStiffenerOpposite);
											}
											// Nothing left to change on the last load case ends
											// the search. If bolt-group shear still fails for some
											// case, one more row is added on the side matching
											// that case's moment sign.
											var done = actions.Count < 1 && lc == loadsets.Last().Lc;
											if (!allCasesOk & done)
											{
												var failingCase = loadCaseIndices.Find(result.FailsShear);
												newRowZ = NewRowPosition(elements, minRowDistance, pitchStep, result.Joint.M_b_Ed(failingCase) > 0);
												if (!double.IsNaN(newRowZ) && boltCount + boltsPerRow <= maxBoltCount)
												{
													actions.Add(RemedyAction.Accept);
													boltRowFinal = true;
												}
											}
											// With no action chosen, Reject ends the loop; whether
											// the candidate counts depends on the accepted flag
											// from this pass.
											if (actions.Count < 1)
												actions.Add(RemedyAction.Reject);
											// Actions change the elements and flags that the next
											// pass reads. Several stiffener or web-plate actions
											// from one pass combine, and row actions each add one
											// row.
											foreach (var action in actions)
											{
												switch (action)
												{
													case RemedyAction.Accept:
														// newRowZ comes from NewRowPosition; every branch
														// that selects Accept checks it for NaN first.
														elements.Add(new BoltElement(newRowZ, double.NaN));
														break;
													case RemedyAction.AddBoltRow:
														elements.Add(new BoltElement(RowAboveTopFlange(BeamHeightInclined, minRowDistance), double.NaN));
														// A row outside a flange sets the extension on that
														// side to the full extended length.
														upperExtension = extendedLength;
														break;
													case RemedyAction.AddBoltRowSecond:
														elements.Add(new BoltElement(RowBelowBottomFlange(BeamHeightInclined, minRowDistance), double.NaN));
														lowerExtension = extendedLength;
														break;
													case RemedyAction.AddStiffenerOpposite:
														hasStiffenerOpposite = true;
														break;
													case RemedyAction.AddStiffener:
														hasStiffener = true;
														break;
													case RemedyAction.AddStiffenerDouble:
														hasShearStiffener = true;
														// Both sides are stiffened unless the moment is
														// negative in the first load case.
														shearStiffenerBothSides = !negativeMoment || !ReferenceEquals(loadCase, loadsets.First());
														elements = ElementsWithDiagonalStiffener(elements, bolt.m_n, ColumnHeight, ColumnTopFlangeThickness, ColumnBottomFlangeThickness, minRowDistance, pitchStep, shearStiffenerBothSides);
														break;
													case RemedyAction.ExtendStiffener:
														extendedTop = true;
														// Extends below the bottom flange by the haunch
														// length. The new row sits one row distance plus the
														// stiffener thickness inside the haunch end, and the
														// haunch flange stiffener is placed at that end.
														elements.Add(new BoltElement(-BeamHeightInclined / 2 + RoundDownFive(BeamHeightInclined + haunchLength - (haunchStiffenerThickness + minRowDistance), 3), double.NaN));
														elements.Add(new StiffenerElement(ExtensionStiffenerPositive, haunchStiffenerThickness, flangeWeld, BeamHeightInclined / 2 + haunchLength - haunchStiffenerThickness / 2, double.NaN, null));
														lowerExtension += haunchLength;
														break;
													case RemedyAction.RemoveBolt:
													{
														// Moves the haunch end stiffener one pitch further
														// out and adds a row one pitch beyond the last row.
														// Height scales with length: length 0.3, height 0.15
														// and pitch 0.07 give height 0.185 and length 0.37.
														var movedStiffenerZ = elements.FindLast(x => x is StiffenerElement).z + pitchStep;
														elements.Remove(elements.FindLast(x => x is StiffenerElement));
														elements.Add(new BoltElement(elements.FindLast(x => x is BoltElement).z + pitchStep, double.NaN));
														elements.Add(new StiffenerElement(ExtensionStiffenerPositive, haunchStiffenerThickness, flangeWeld, movedStiffenerZ, double.NaN, null));
														haunchHeight = (haunchLength + pitchStep) / haunchLength * haunchHeight;
														haunchLength += pitchStep;
														lowerExtension += pitchStep;
														break;
													}
													case RemedyAction.ExtendStiffenerOpposite:
														extendedBottom = true;
														// Mirror of ExtendStiffener above the top flange: z
														// values are negated and the upper extension grows.
														elements.Add(new BoltElement(-RoundDownFive(BeamHeightInclined / 2 + haunchLength - (haunchStiffenerThickness + minRowDistance), 3), double.NaN));
														elements.Add(new StiffenerElement(ExtensionStiffenerNegative, haunchStiffenerThickness, flangeWeld, -BeamHeightInclined / 2 - haunchLength + haunchStiffenerThickness / 2, double.NaN, null));
														upperExtension += haunchLength;
														break;
													case RemedyAction.ShiftBolts:
													{
														// Mirror of the one-pitch haunch growth toward
														// negative z, moving the first stiffener and adding
														// a row before the first row.
														var movedStiffenerZ = elements.First(x => x is StiffenerElement).z - pitchStep;
														elements.Remove(elements.First(x => x is StiffenerElement));
														elements.Add(new BoltElement(elements.First(x => x is BoltElement).z - pitchStep, double.NaN));
														elements.Add(new StiffenerElement(ExtensionStiffenerNegative, haunchStiffenerThickness, flangeWeld, movedStiffenerZ, double.NaN, null));
														haunchHeight = (haunchLength + pitchStep) / haunchLength * haunchHeight;
														haunchLength += pitchStep;
														upperExtension += pitchStep;
														break;
													}
													case RemedyAction.StiffenWeb:
														hasWebPlate = true;
														break;
													case RemedyAction.StiffenWebOpposite:
														hasWebPlateOpposite = true;
														break;
													case RemedyAction.AddBoltSpacing:
														elements.Remove(elements.OfType<BoltElement>().ElementAt(removeIndex));
														// Removing a row invalidates the last evaluation, so
														// the loop must pass again before the candidate
														// counts as accepted.
														accepted = false;
														break;
													case RemedyAction.Reject:
														stop = true;
														break;
												}
											}
										}
										// A load case that ends without acceptance drops the whole
										// candidate; later cases are not tried.
										if (!accepted)
											break;
									}
									// A joint is kept only if it was accepted on every load case
									// and its haunch option actually produced the matching
									// extension. A left-side joint also needs at least one row
									// outside a flange, meaning an outermost element that is not a
									// stiffener.
									if (accepted && (haunch != HaunchSide.NoHaunch || extendedTop) && (haunch != HaunchSide.LowerHaunch || extendedBottom) && (side != WebSide.Left || !(elements.First() is StiffenerElement) || !(elements.Last() is StiffenerElement)))
										results.Add(result.Joint);
								}
							}
						}
					}
				}
			}
		}
	}
#endregion Algorithm
}
}
