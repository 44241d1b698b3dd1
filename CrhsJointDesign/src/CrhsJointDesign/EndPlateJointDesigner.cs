/*
 * Searches for bolted end-plate joints of an inclined I-section beam, either against a column or
 * on the beam alone, that pass the moment, web panel, stiffness and shear checks for a set of load
 * cases, and ranks them with a configurable comparer. The constructor turns on/off flags into
 * lists of bolt row layouts, stiffener sides and stiffener modes, and stores section, limit and
 * load data. DoDesign then tries every combination of bolt pattern, plate steel, plate thickness,
 * side, layout and mode. Each combination starts from beam flange elements and bolt rows and may
 * be rejected early on geometry, plate thickness, angle or shear. Otherwise a repair loop per load
 * set rebuilds the calculation and adds rows, haunches, stiffeners or web plates until no action
 * is left. Within a pass RunCandidate runs first, then the Read calls, and only then are fields
 * such as failureModes and tensionForces read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALDATIA.Eurocode;
using RALDATIA.Eurocode.Components;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;
using static RALDATIA.Eurocode.EN1993_App;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.JointDesign;
using RALDATIA.Library.Helper;
using static RALDATIA.Eurocode.EN1993_1_8;
using StiffenerType = RALDATIA.Eurocode.EN1993_App.CBoltRow.CHelperElement_Stiffener.StiffenerType;


namespace CrhsJointDesign
{
    partial class EndPlateJointDesigner : JointDesigner<CCalc_EP_Advanced>
    {
        /// <summary>
        /// Only the Outer side lets DoDesign extend the plate above or below the beam flanges.
        /// Whether the whole stiffenerSides list contains Inner decides if the first layout gets a
        /// bolt row above the top flange, whichever side is being tried.
        /// </summary>
        enum StiffenerSide { Outer = 0, Inner = 1 }
        /// <summary>
        /// OneRow places 2 bolts per row and the other layouts 4; ThreeRows then cuts the inner
        /// rows to 2 bolts each.
        /// </summary>
        enum BoltRowMode { OneRow = 0, TwoRows = 1, ThreeRows = 2 }
        /// <summary>
        /// Left sizes and adds a haunch below the beam and only accepts a result that has one;
        /// Right does the same above the beam. Both adds no haunch and allows plate extension on
        /// either side.
        /// </summary>
        enum StiffenerMode { Left = 0, Right = 1, Both = 2 }
        /// <summary>
        /// ClassifyMNShortfall produces these values when the moment check fails. Ok and Warning
        /// lead to new rows or haunch changes, and Critical and Limited lead to compression-zone
        /// checks. Failed is the default and turns into Limited when the web panel check also
        /// fails.
        /// </summary>
        enum CheckResult { Ok = 0, Warning = 1, Critical = 2, Unknown = 3, Limited = 4, Deferred = 5, Failed = 6 }
        /// <summary>
        /// Each value is turned into a change of rows, plate ends, haunch or flags by the switch at
        /// the end of each repair pass; the effect noted on each member is the one that switch
        /// applies, whatever the member name suggests.
        /// </summary>
        enum RepairAction
        {
            /// <summary>
            /// Adds a bolt row at newRowZ, which NewRowPosition supplied in the same pass.
            /// </summary>
            PlaceBolt = 0,
            /// <summary>
            /// Adds a bolt row above the top flange and sets plateTop to the extended plate length.
            /// </summary>
            PlaceBoltAlt = 1,
            /// <summary>
            /// Adds a bolt row below the bottom flange and sets plateBottom to the extended plate
            /// length.
            /// </summary>
            PlaceTopStiffener = 2,
            /// <summary>
            /// Sets the topStiffener flag passed to RunCandidate.
            /// </summary>
            PlaceBottomStiffener = 3,
            /// <summary>
            /// Sets the bottomStiffener flag passed to RunCandidate.
            /// </summary>
            ContinueSearch = 4,
            /// <summary>
            /// Sets the diagonal stiffener flag and rebuilds the element list with
            /// ElementsWithDiagonalStiffener.
            /// </summary>
            AddLoadStep = 5,
            /// <summary>
            /// Marks a bottom haunch, adds a bolt row inside it and the haunch's lower flange
            /// element, and lengthens plateBottom by haunchLength.
            /// </summary>
            AddTopStiffener = 6,
            /// <summary>
            /// Marks a top haunch, adds a bolt row inside it and the haunch's upper flange element,
            /// and lengthens plateTop by haunchLength.
            /// </summary>
            AddBottomStiffener = 7,
            /// <summary>
            /// Sets webPlateRight.
            /// </summary>
            SetShortFlag = 8,
            /// <summary>
            /// Sets webPlateLeft.
            /// </summary>
            SetExtraFlag = 9,
            /// <summary>
            /// Removes the bolt row at position removeIndex among the bolt rows and clears the
            /// accepted flag.
            /// </summary>
            RemoveLastBolt = 10,
            /// <summary>
            /// Lengthens the bottom haunch by one pitch, moving its flange element down and adding
            /// a bolt row one pitch below the last bolt row.
            /// </summary>
            MergeBolts = 11,
            /// <summary>
            /// Lengthens the top haunch by one pitch, moving its flange element up and adding a
            /// bolt row one pitch above the first bolt row.
            /// </summary>
            ExtendBottom = 12,
            /// <summary>
            /// Ends the repair loop for the current load set.
            /// </summary>
            StopSearch = 13
        }

        /// <summary>
        /// These three modes mark a failure on the column side. When entry 0 of failureModes (or
        /// entry 1, if the topmost element is a bolt row) holds one of them, the Ok/Warning branch
        /// may add column flange stiffeners.
        /// </summary>
        private const CCalc_EP.EFailureMode ColumnWebTensionMode = CCalc_EP.EFailureMode.ColumnWebTension;
        private const CCalc_EP.EFailureMode ColumnFlangeBendingMode = CCalc_EP.EFailureMode.ColumnFlangeBending;
        private const CCalc_EP.EFailureMode ColumnBoltTensionMode = CCalc_EP.EFailureMode.BoltTensionColumnFlangeBending;

        /// <summary>
        /// Filled in the order Inner then Outer; an empty list means DoDesign's side loop never
        /// runs and no result is produced.
        /// </summary>
        private List<StiffenerSide> stiffenerSides = new List<StiffenerSide>();
        /// <summary>
        /// allowWebPlates is true only when web plates were requested and neither diagonal nor
        /// flange stiffeners are allowed.
        /// </summary>
        private bool allowFlangeStiffeners, allowWebPlates, allowDiagonalStiffeners, limitPlateThickness, extraCheck, beamOnly;
        private double limitValue;
        private bool limitEnabled;
        private double bucklingLength;
        private bool braced;
        /// <summary>
        /// Each entry is one layout that DoDesign tries; it is filled from the three row flags in
        /// the order one, two, three.
        /// </summary>
        private List<BoltRowMode> boltRowModes = new List<BoltRowMode>();
        private bool isActive = true;
        private bool is_Kb_div_Kc_greater_01;
        private EGlobalAnalysis globalAnalysis;
        EJointDesignMethod designMethod;
        CCalc_FrameJoint.MNInteractionConsiderationType interactionType;
        CIH_Section beamSection;
        double beamAngle;
        int rowStep = 2;
        /// <summary>
        /// Starts with Both, so Both is tried for every combination even when the Left and Right
        /// flags are off; Left and Right are appended after it.
        /// </summary>
        List<StiffenerMode> stiffenerModes = new List<StiffenerMode> { StiffenerMode.Both };
        private CIH_Section beamSection2;
        double beamAngle2;
        /// <summary>
        /// Compared against the sum of bolts over all rows: a row is added only while the current
        /// count plus boltsPerRow stays at or below this value.
        /// </summary>
        private double maxBoltCount;
        /// <summary>
        /// Set in the constructor as extensionFactor times beam depth; it caps haunch length and
        /// the room left for lengthening a haunch by one pitch.
        /// </summary>
        private double maxHaunchLength;
        /// <summary>
        /// Radian values like beamAngle. A Left candidate is rejected when Angle30 − beamAngle &lt;
        /// Angle10, so beamAngle = 0.4 gives 0.5236 − 0.4 = 0.1236 &lt; 0.1745 and is rejected; a
        /// Right candidate is rejected under the same test with +beamAngle.
        /// </summary>
        private const double Angle30 = 0.5235987755982988, Angle10 = 0.17453292519943295;
        bool detailedOutput;
        EStiffnessClassification stiffnessClassification;
        private CIH_Section columnSection;
        EConnFace connectionFace;
        public List<string> messages = new List<string>();
        private bool isTopOfColumn;
        /// <summary>
        /// Positive infinity when there is no column section, so MaxPlateExtension is then called
        /// with an unbounded column limit.
        /// </summary>
        private double columnLimit;
        private bool extraFlag;
        private double extraValue;
        private double extraValue2;
        private IList<CSteel> plateSteels;
        private IList<double> plateSizes;
        /// <summary>
        /// Static switches shared by every instance; when RingbuchGen is set, a few named beam
        /// sections get fixed weld sizes and a nut-based bolt clearance in DoDesign.
        /// </summary>
        public static bool RingbuchGen { get => ringbuchGen; set => ringbuchGen = value; }
        public static bool RingbuchGen2 { get => ringbuchGen2; set => ringbuchGen2 = value; }
        private static bool ringbuchGen;
        private static bool ringbuchGen2;
        private bool rotationCheck;
        /// <summary>
        /// The load sets in use. DoDesign replaces this list with a reordering of the constructor's
        /// list for each candidate, so after a run it holds the last ordering made.
        /// </summary>
        private List<CheckDataHolder.CheckData> loadSetList;
        private IEnumerable<CBoltPattern> boltSets;
        /// <summary>
        /// These fields hold values of the current pass. The design loop reads them after
        /// RunCandidate and the Read calls of that pass; being fields, they keep the previous
        /// pass's values until overwritten.
        /// </summary>
        private double[] tensionForces;
        private double[] compressionForces;
        private List<double> resistanceLimits;
        private double shearLimit;
        private double shearValue;
        private double bendingValue;
        private double bendingLimit;
        private double webValue;
        private double webLimit;
        private double lowerCompression;
        private double upperCompression;
        private double flangeLimit;
        private CCalc_EP.EFailureMode[] failureModes;
        private double residualValue;
        private double panelValue;
        private double panelDemand;
        private double flangeDemand;

        /// <summary>
        /// Turns the option flags into the lists that DoDesign multiplies and stores geometry,
        /// limits and loads; second-beam fields receive the same section and angle as the first
        /// beam.
        /// </summary>
        public EndPlateJointDesigner(bool oneBoltRow, bool twoBoltRows, bool threeBoltRows, bool innerStiffener, bool outerStiffener, bool flangeStiffeners, bool columnRows, bool leftMode, bool rightMode, bool webStiffeners, bool limitPlateThickness, bool extraCheck, double extensionFactor, double maxBoltCount, bool beamOnly, double limitValue, bool limitEnabled, double bucklingLength, bool braced, bool is_Kb_div_Kc_greater_01, EGlobalAnalysis globalAnalysis, EJointDesignMethod designMethod, CCalc_FrameJoint.MNInteractionConsiderationType interactionType, CIH_Section beamSection, double beamAngle, CIH_Section columnSection, bool isTopOfColumn, double columnLimit, bool rotationCheck, bool detailedOutput, IEnumerable<CBoltPattern> boltSets, IList<double> plateSizes, IList<CSteel> plateSteels, EStiffnessClassification stiffnessClassification, List<CheckDataHolder.CheckData> loadsets, ENationalAnnex nationalAnnex) : base(nationalAnnex)
        {

            // If all three row flags are false, boltRowModes stays empty and DoDesign produces
            // nothing.
            if (oneBoltRow) { boltRowModes.Add(BoltRowMode.OneRow); }
            if (twoBoltRows) { boltRowModes.Add(BoltRowMode.TwoRows); }
            if (threeBoltRows) { boltRowModes.Add(BoltRowMode.ThreeRows); }
            // Left and Right are appended after the Both entry already in the list.
            if (leftMode) { stiffenerModes.Add(StiffenerMode.Left); }
            if (rightMode) { stiffenerModes.Add(StiffenerMode.Right); }
            // Inner is added before Outer, so Inner candidates are tried first for each thickness.
            if (innerStiffener) { stiffenerSides.Add(StiffenerSide.Inner); }
            if (outerStiffener) { stiffenerSides.Add(StiffenerSide.Outer); }
            // The columnRows flag is what enables diagonal column stiffeners.
            allowDiagonalStiffeners = columnRows;
            allowFlangeStiffeners = flangeStiffeners;
            // Column web plates are offered only when neither diagonal stiffeners nor flange
            // stiffeners are enabled.
            allowWebPlates = (columnRows || flangeStiffeners) ? false : webStiffeners;
            // The haunch length limit scales with beam depth; a factor of 0.5 on h = 0.400 allows
            // 0.200.
            maxHaunchLength = extensionFactor * beamSection.h;
            this.maxBoltCount = maxBoltCount;
            this.limitPlateThickness = limitPlateThickness;
            this.extraCheck = extraCheck;
            this.beamOnly = beamOnly;
            this.limitValue = limitValue;
            this.limitEnabled = limitEnabled;
            // Goes through the property, which writes the bucklingLength field used by
            // BeamBucklingLength.
            BeamBucklingLength = bucklingLength;
            this.braced = braced;
            this.is_Kb_div_Kc_greater_01 = is_Kb_div_Kc_greater_01;
            this.globalAnalysis = globalAnalysis;
            this.designMethod = designMethod;
            // The property writes the beamSection field; the beam_section accessors read from it
            // from here on.
            beam_section = beamSection;
            this.beamAngle = beamAngle;
            // The second beam takes the same section and angle as the first.
            beam_section_2 = beamSection;
            beamAngle2 = beamAngle;
            column_section = columnSection;
            // The top-of-column flag is ignored when there is no column section.
            this.isTopOfColumn = columnSection != null && isTopOfColumn;
            this.rotationCheck = rotationCheck;
            this.detailedOutput = detailedOutput;
            this.stiffnessClassification = stiffnessClassification;
            // DoDesign keeps this list as its base and reorders it per candidate.
            this.loadsets = loadsets;
            // An infinite limit when no column is given keeps column-based plate length checks
            // from ever binding.
            this.columnLimit = columnSection == null ? double.PositiveInfinity : columnLimit;

            // These three lists drive the three outer loops of DoDesign.
            this.ListBoltSets = boltSets;
            this.ListPlateSteels = plateSteels;
            this.ListPlateSizes = plateSizes;


        }

        /// <summary>
        /// True only when the design is beam-only and no column section was given; DoDesign then
        /// passes NaN for column dimensions and treats the panel check as passed.
        /// </summary>
        private bool NoColumn => beamOnly && column_section == null;
        public double BeamBucklingLength { get => bucklingLength; private set => bucklingLength = value; }
        public CIH_Section beam_section { get => beamSection; private set => beamSection = value; }
        private double BeamHeight => beam_section.h;
        /// <summary>
        /// Depth measured along the inclined end plate: h = 0.400 at beamAngle = 0.2 gives 0.400 /
        /// cos 0.2 ≈ 0.4081.
        /// </summary>
        private double InclinedHeight => beam_section.h / Math.Cos(beamAngle);
        private double BeamWidth => beam_section.b;
        private double TopFlange => beam_section.t_fo;

        public CIH_Section beam_section_2 { get => beamSection2; private set => beamSection2 = value; }
        /// <summary>
        /// Flange thicknesses are scaled by 1/cos(beamAngle) in the same way as the depth, so all z
        /// positions on the plate use one inclined measure.
        /// </summary>
        private double InclinedTopFlange => beam_section.t_fo / Math.Cos(beamAngle);
        private double BottomFlange => beam_section.t_fu;
        private double InclinedBottomFlange => beam_section.t_fu / Math.Cos(beamAngle);
        private double BeamWeb => beam_section.t_w;
        /// <summary>
        /// Rolled sections give a root radius and NaN weld size, and welded sections the reverse,
        /// so downstream helpers receive exactly one of the two as a number.
        /// </summary>
        private double BeamRadius => beam_section.IsWelded ? double.NaN : beam_section.r;
        private double BeamWeldSize => beam_section.IsWelded ? beam_section.a : double.NaN;
        private double BeamFlangeFy => beam_section.f_y_f;
        private double BeamFlangeFu => beam_section.f_u_f;
        private double BeamWebFy => beam_section.f_y_w;
        private double BeamWebFu => beam_section.f_u_w;
        private RALDATIA.Eurocode.EN1993_1_1.ESteelgradeFromEC3 BeamSteelgrade => beam_section.Steelgrade;
        public CIH_Section column_section { get => columnSection; private set => columnSection = value; }
        private double ColumnHeight => column_section.h;
        private double ColumnWidth => column_section.b;
        private double ColumnDepth => column_section.d;
        private double ColumnTopFlange => column_section.t_fo;
        private double ColumnBottomFlange => column_section.t_fu;
        private double ColumnWeb => column_section.t_w;
        /// <summary>
        /// Same radius/weld rule as for the beam, applied to the column section.
        /// </summary>
        private double ColumnRadius => column_section.IsWelded ? double.NaN : column_section.r;
        private double ColumnWeldSize => column_section.IsWelded ? column_section.a : double.NaN;
        private double ColumnFlangeFy => column_section.f_y_f;
        private double ColumnFlangeFu => column_section.f_u_f;
        private double ColumnWebFy => column_section.f_y_w;
        private double ColumnWebFu => column_section.f_u_w;
        private RALDATIA.Eurocode.EN1993_1_1.ESteelgradeFromEC3 ColumnSteelgrade => column_section.Steelgrade;
        public IList<CSteel> ListPlateSteels { get => plateSteels; private set => plateSteels = value; }
        public IList<double> ListPlateSizes { get => plateSizes; private set => plateSizes = value; }
        public IEnumerable<CBoltPattern> ListBoltSets { get => boltSets; private set => boltSets = value; }
        public List<CheckDataHolder.CheckData> loadsets { get => loadSetList; private set => loadSetList = value; }

        /// <summary>
        /// Supplies the comparer that ranks results by the given sort keys.
        /// </summary>
        protected override IComparer<CCalc_EP_Advanced> getSorter(IList<Sortcase> sortparams) => new Calc_EP_Advanced_Comparer(sortparams);


        /// <summary>
        /// Builds one sign per criterion and returns the first nonzero one in the order of
        /// sortCases, so earlier keys dominate. In an ascending sort, fewer stiffeners, haunches,
        /// extensions, bolts, smaller bolts, plates and welds come first, while higher stiffness
        /// and higher minimum utilisation ratios come first.
        /// </summary>
        public class Calc_EP_Advanced_Comparer : IComparer<CCalc_EP_Advanced>
        {
            private readonly IList<Sortcase> sortCases;


            public Calc_EP_Advanced_Comparer(IList<Sortcase> sortcases) => sortCases = sortcases;
            public int Compare(CCalc_EP_Advanced joint1, CCalc_EP_Advanced joint2)
            {
                // A null joint compares as equal to anything.
                if (joint1 == null || joint2 == null)
                    return 0;

                // Counts up to three stiffener slots: bottom stiffener or right web plate counts
                // once, top stiffener or left web plate once, and a diagonal stiffener once. A
                // joint with both a top stiffener and a left web plate still scores 1 for that
                // slot.
                var firstStiffeners = (joint1.IsBottomStiff || joint1.IsRightWebPlate ? 1 : 0) + (joint1.IsTopStiff || joint1.IsLeftWebPlate ? 1 : 0) + (joint1.IsDiagStiff ? 1 : 0);
                var secondStiffeners = (joint2.IsBottomStiff || joint2.IsRightWebPlate ? 1 : 0) + (joint2.IsTopStiff || joint2.IsLeftWebPlate ? 1 : 0) + (joint2.IsDiagStiff ? 1 : 0);
                int stiffenerSign = Math.Sign(firstStiffeners - secondStiffeners);
                // Haunch count from 0 to 2, one each for a lower and an upper haunch.
                int haunchSign = Math.Sign((joint1.Is_LowerHaunch__1 ? 1 : 0) + (joint1.Is_UpperHaunch__1 ? 1 : 0) - ((joint2.Is_LowerHaunch__1 ? 1 : 0) + (joint2.Is_UpperHaunch__1 ? 1 : 0)));
                // Counts from 0 to 2 whether e_bp is less than e_pl minus any upper haunch height,
                // and whether e_bp plus the summed pitches p1 exceeds e_pl plus any lower haunch
                // height; the difference of these counts gives the sign.
                int extendedSign = Math.Sign((joint1.e_bp < joint1.e_pl - (joint1.Is_UpperHaunch__1 ? joint1.h__UpperHaunch__1 : 0) ? 1 : 0) +
                    (joint1.e_bp + joint1.BoltPattern.p1.Sum() > joint1.e_pl + (joint1.Is_LowerHaunch__1 ? joint1.h__LowerHaunch__1 : 0) ? 1 : 0) -
                    ((joint2.e_bp < joint2.e_pl - (joint2.Is_UpperHaunch__1 ? joint2.h__UpperHaunch__1 : 0) ? 1 : 0) +
                    (joint2.e_bp + joint2.BoltPattern.p1.Sum() > joint2.e_pl + (joint2.Is_LowerHaunch__1 ? joint2.h__LowerHaunch__1 : 0) ? 1 : 0)));
                var boltCountSign = Math.Sign(joint1.TotalBoltCount - joint2.TotalBoltCount);
                var boltDiameterSign = Math.Sign(joint1.BoltPattern.d - joint2.BoltPattern.d);
                var plateThicknessSign = Math.Sign(joint1.t_pl - joint2.t_pl);
                // Operands are swapped so that the joint with the higher initial stiffness at load
                // index 0 gives a negative sign.
                int stiffnessSign = Math.Sign(joint2.Get_S_j_ini(0) - joint1.Get_S_j_ini(0));
                // Uses each joint's smallest ratio over all load cases; the larger minimum gives a
                // negative sign.
                int mnFactorSign = Math.Sign(joint2.lambda_MN_con.Min(d => d.Value) - joint1.lambda_MN_con.Min(d => d.Value));
                int shearFactorSign = Math.Sign(joint2.lambda_V_Con.Min(d => d.Value) - joint1.lambda_V_Con.Min(d => d.Value));
                // Sums the signs of the flange and web weld differences before taking the sign, so
                // a larger flange weld with a smaller web weld ties. For example, a_f 0.005 vs
                // 0.004 gives +1 and a_w 0.004 vs 0.005 gives −1, so the result is 0.
                int weldSign = Math.Sign(Math.Sign(joint1.a_f - joint2.a_f) + Math.Sign(joint1.a_w - joint2.a_w));
                // Keys follow the order of sortCases; a sort case not tested below adds no key.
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
                    if (sortCase == Sortcase.util_MN)
                        keys.Add(mnFactorSign);
                    if (sortCase == Sortcase.util_V)
                        keys.Add(shearFactorSign);
                }
                // Returns 0 when every key ties or no key was added.
                return keys.FirstOrDefault(d => d != 0);
            }
        }

        private sealed partial class BoltCandidate
        {
            /// <summary>
            /// The pattern of the current outer loop pass; its IsUnderMinSpacing method also serves
            /// as the predicate for the gauge spacing check.
            /// </summary>
            public CBoltPattern BoltPattern;
        }

        private sealed partial class JointCandidate
        {
            /// <summary>
            /// Plastic shear resistance of the beam web, A_v·f_y/(√3·γM0): A_v = 0.0042 with f_y =
            /// 235e6 and γM0 = 1.0 gives about 5.70e5. It is set before BeamWebFailsShear is tested
            /// on every load set.
            /// </summary>
            public double ShearResistance;
            /// <summary>
            /// Keyed by load index Lc and overwritten each repair pass with the joint's V_j_Rd for
            /// that load.
            /// </summary>
            public Dictionary<int, double> ResistanceByLoadCase;
            /// <summary>
            /// The calculation of the latest repair pass; this object is added to results when the
            /// candidate is accepted.
            /// </summary>
            public CCalc_EP_Advanced Joint;
        }

        /// <summary>
        /// Loops over every bolt pattern, plate steel, plate thickness, side, row layout and mode.
        /// For each combination it builds a starting layout, rejects it on early checks, then runs
        /// a repair loop per load set and adds the final calculation to results if it is accepted.
        /// </summary>
        protected override void DoDesign(List<CCalc_EP_Advanced> results)
        {
            // Keeps the constructor's list, since the loadsets field is replaced by a reordering
            // for each candidate and each reordering must start from the original.
            var baseLoadsets = loadsets;
            foreach (var boltPattern in ListBoltSets)
            {
                var boltCandidate = new BoltCandidate();
                boltCandidate.BoltPattern = boltPattern;
                var bolt = boltCandidate.BoltPattern;
                double f_ub = EN1993_1_8.f_ub(bolt.BoltClass);
                foreach (var plateSteel in ListPlateSteels)
                {
                    var plateGrade = plateSteel.Steelgrade;
                    foreach (var t_p in ListPlateSizes)
                    {
                        foreach (var side in stiffenerSides)
                        {
                            foreach (var rowMode in boltRowModes)
                            {
                                // A OneRow layout puts two bolts in each row; both other layouts
                                // start with four.
                                int boltsPerRow = rowMode == BoltRowMode.OneRow ? 2 : 4;
                                foreach (var mode in stiffenerModes)
                                {
                                    // Fresh per combination, so shear and resistance data never
                                    // leak between candidates.
                                    var jointCandidate = new JointCandidate();
                                    jointCandidate.Joint = null;
                                    var rows = new List<CBoltRow.CHelperElement>();
                                    // Plate strengths depend on the thickness being tried.
                                    double f_y_p = plateSteel.fy(t_p);
                                    double f_u_p = plateSteel.fu(t_p);
                                    // The larger β_w of the beam and plate grades is used for all
                                    // welds.
                                    double betaW = Math.Max(EN1993_1_8.beta_w(BeamSteelgrade, NationalAnnex), EN1993_1_8.beta_w(plateGrade, NationalAnnex));
                                    // Weld design strengths take the weaker of beam and plate
                                    // material, separately for flange and web.
                                    double f_y_flange = Math.Min(BeamFlangeFy, f_y_p);
                                    double f_u_flange = Math.Min(BeamFlangeFu, f_u_p);
                                    double f_y_web = Math.Min(BeamWebFy, f_y_p);
                                    double f_u_web = Math.Min(BeamWebFu, f_u_p);
                                    // The thicker of the two flanges sets the flange weld size.
                                    double t_flange = Math.Max(TopFlange, BottomFlange);
                                    // Full-strength double fillet flange weld. The σ_v formula is
                                    // used when |beamAngle| is above the threshold and the
                                    // directional formula otherwise; either result is rounded and
                                    // raised to at least 0.003.
                                    double a_f = Math.Max(Math.Abs(beamAngle) > 0.08726646259971647
                                        ? RoundUp(EN1993_1_8.a_FullStrength_DoubleFillet_Sigma_v(betaW, f_y_flange, f_u_flange, gamma_M0, gamma_M2, t_flange), 3)
                                        : RoundUp(EN1993_1_8.a_FullStrength_DoubleFillet_Directional(betaW, f_y_flange, f_u_flange, gamma_M0, gamma_M2, t_flange), 3), 0.003);
                                    double a_w = Math.Max(RoundUp(EN1993_1_8.a_FullStrength_DoubleFillet_Directional(betaW, f_y_web, f_u_web, gamma_M0, gamma_M2, BeamWeb), 3), 0.003);
                                    // With the static switch on, a few named sections get fixed
                                    // flange and web weld sizes in place of the computed ones.
                                    if (RingbuchGen)
                                    {
                                        if (beam_section.Name == "IPE 400" || beam_section.Name == "IPE450" || beam_section.Name == "IPE160" || beam_section.Name == "HEM 160")
                                        {
                                            a_f = 5e-3;
                                            a_w = 6e-3;
                                        }
                                    }

                                    // Zero before the first pass; afterwards each pass hands the
                                    // welds of the previous calculation to RunCandidate.
                                    double previousA_f = 0;
                                    double previousA_w = 0;
                                    double boltSpacing = WrenchClearance(bolt.d);
                                    double boltClearance;
                                    // Unless the switch is on and the beam is one of the named
                                    // sections, the clearance comes from HalfNutWidth; otherwise
                                    // it is half the larger of d_w and e.
                                    if (!RingbuchGen || beam_section.Name != "IPE 330" && beam_section.Name != "IPE 400" && beam_section.Name != "IPE 330")
                                        boltClearance = HalfNutWidth(bolt.d, false);
                                    else
                                        boltClearance = Math.Max(bolt.d_w, bolt.e) * 0.5;
                                    // NaN on beam-only designs, and passed on to InnerGauge in
                                    // that case.
                                    double columnClearance = NoColumn ? double.NaN : ColumnWebClearance(bolt.d_0, ColumnRadius, bolt.d_w);
                                    // This is the distance kept between a bolt row and a flange or
                                    // stiffener: the larger of boltSpacing and boltClearance plus the weld
                                    // leg √2·a_f. For example, a_f = 0.005 gives a leg of about
                                    // 0.0071. Beams no deeper than 0.1 get no extra term.
                                    double rowOffset = Math.Max(boltSpacing, boltClearance + Math.Sqrt(2) * a_f) + (BeamHeight > 0.1 ? HalfFlangeThickness(t_flange) + RolledDepthTolerance(BeamHeight) : 0);
                                    // Column inputs become NaN on beam-only designs so that
                                    // InnerGauge works from beam geometry and bolt clearances; the
                                    // last flag asks whether the section name contains "Euro".
                                    double gauge = InnerGauge(BeamWidth, BeamWeb, FlangeOutstand(BeamWidth, BeamWeb), a_w,
                                        NoColumn ? double.NaN : ColumnWeb,
                                        NoColumn ? double.NaN : FlangeOutstand(ColumnWidth, ColumnWeb),
                                        NoColumn ? double.NaN : ColumnRadius,
                                        NoColumn ? double.NaN : ColumnWeldSize,
                                        boltSpacing, boltClearance, columnClearance, rowMode == BoltRowMode.OneRow, beam_section.Name.Contains("Euro"));
                                    // For two- and three-row layouts the gauge is widened by twice
                                    // the rounded minimum spacing p2_min before the plate width is
                                    // sized against beam and column width.
                                    double plateWidth = PlateWidth(BeamWidth, NoColumn ? double.PositiveInfinity : ColumnWidth, bolt.d_0,
                                        gauge + (rowMode == BoltRowMode.OneRow ? 0 : 2 * RoundUpFive(EN1993_1_8.p_2_min(bolt.d_0), 3)));
                                    // Only the OneRow layout passes plate width and gauge to
                                    // EdgeDistance; the other layouts get NaN for both.
                                    double edgeDistance = rowMode == BoltRowMode.OneRow ? EdgeDistance(bolt.d_0, plateWidth, gauge) : EdgeDistance(bolt.d_0, double.NaN, double.NaN);
                                    // Flange elements sit at ±(h/2 − t/2) in inclined coordinates,
                                    // with negative z at the top flange: h = 0.408 and t = 0.0138
                                    // put the upper flange at −0.197.
                                    rows.Add(new CBoltRow.CHelperElement_Stiffener(StiffenerType.BeamFlange_upper, InclinedTopFlange, a_f, -InclinedHeight / 2 + InclinedTopFlange / 2));
                                    rows.Add(new CBoltRow.CHelperElement_Stiffener(StiffenerType.BeamFlange_lower, InclinedBottomFlange, a_f, InclinedHeight / 2 - InclinedBottomFlange / 2));
                                    // The two starting bolt rows lie just inside the top and
                                    // bottom flanges, rowOffset clear of each.
                                    double firstRow = RowBelowTopFlange(InclinedHeight, InclinedTopFlange, rowOffset);
                                    double secondRow = RowAboveBottomFlange(firstRow, InclinedHeight, InclinedBottomFlange, rowOffset);
                                    rows.Add(new CBoltRow.CHelperElement_Bolts(firstRow));
                                    rows.Add(new CBoltRow.CHelperElement_Bolts(secondRow));
                                    // The row above the top flange depends on the whole
                                    // stiffenerSides list lacking Inner, not on the side being
                                    // tried.
                                    if (!stiffenerSides.Contains(StiffenerSide.Inner))
                                        rows.Add(new CBoltRow.CHelperElement_Bolts(RowAboveTopFlange(InclinedHeight, rowOffset)));
                                    // plateTop and plateBottom start as the plain extension;
                                    // extendedPlate is the length needed for a row outside a
                                    // flange and is what the extension actions switch to.
                                    double plateTop = PlateExtension(a_f, t_p, double.NaN, rowOffset, beamAngle, NoColumn);
                                    double plateBottom = plateTop;
                                    double extensionOffset = OuterRowEndDistance(a_f, rowOffset);
                                    double extendedPlate = PlateExtension(a_f, t_p, extensionOffset, rowOffset, 0, false);
                                    double maxPlateExtension = MaxPlateExtension(columnLimit, beamAngle, t_p);
                                    // Extension above the top flange needs the Outer side, a mode
                                    // other than Right, and an extended plate within
                                    // maxPlateExtension. Extension below has no limit check here.
                                    bool canExtendTop = side == StiffenerSide.Outer && mode != StiffenerMode.Right && extendedPlate < maxPlateExtension;
                                    bool canExtendBottom = side == StiffenerSide.Outer && mode != StiffenerMode.Left;
                                    // A layout that already has the row above the top flange
                                    // starts with the extended plate at the top.
                                    if (!stiffenerSides.Contains(StiffenerSide.Inner))
                                        plateTop = extendedPlate;

                                    // Spacings are checked only for the starting rows; rows added
                                    // later are placed by NewRowPosition with the pitch.
                                    double[] rowSpacings = RowDistances(rows.OfType<CBoltRow.CHelperElement_Bolts>().Select(r => r.z).ToList());
                                    double[] gauges = BoltLineDistances(plateWidth, gauge, edgeDistance, rowMode == BoltRowMode.OneRow);
                                    var rowBoltCounts = new List<int>();
                                    // Each added or shifted row is one pitch from its neighbour,
                                    // and a haunch is lengthened by one pitch at a time.
                                    double pitch = RowPitch(bolt.d_0);
                                    // Design state that the repair actions change; it is reset for
                                    // every combination and passed to RunCandidate on each pass.
                                    bool bottomStiffener = false;
                                    bool topStiffener = false;
                                    bool diagonalStiffener = false;
                                    bool diagonalBothSides = false;
                                    bool webPlateRight = false;
                                    bool webPlateLeft = false;
                                    double webPlateThickness = NoColumn ? double.NaN : ColumnWeb;
                                    double haunchLength = double.NaN;
                                    double haunchDepth = double.NaN;
                                    double haunchWidth = double.NaN;
                                    double haunchFlangeThickness = double.NaN;
                                    bool haunchBottom = false;
                                    bool haunchTop = false;
                                    bool rejected = false;
                                    // The summed bolt-line distances may exceed the beam width by
                                    // at most one hole diameter: b = 0.200 with d_0 = 0.022 allows
                                    // up to 0.222.
                                    if (gauges.Sum() > BeamWidth + 2 * bolt.d_0 / 2)
                                        rejected = true;
                                    if (edgeDistance < EN1993_1_8.e_2_min(bolt.d_0) || gauges.Any(boltCandidate.IsUnderMinSpacing))
                                        rejected = true;
                                    if (rowSpacings.Min() < EN1993_1_8.p_1_min(bolt.d_0))
                                        rejected = true;

                                    // Bolts outside the beam flange need the plate to reach
                                    // LeastPlateThickness for the overhang per side. Gauges of 0.220
                                    // on a 0.200 beam give 0.010.
                                    if (gauges.Sum() > BeamWidth)
                                    {
                                        if (t_p < LeastPlateThickness(bolt.d_0, (gauges.Sum() - BeamWidth) / 2))
                                            rejected = true;
                                    }
                                    // The thickness limit for a ductile plate is only enforced
                                    // when limitPlateThickness is set or the global analysis is
                                    // rigid.
                                    if (!rejected)
                                    {
                                        // m is half the width left after both edge distances, the
                                        // outer gauges of multi-row layouts, the web and
                                        // 0.8·√2·a_w on each side. For a OneRow plate of 0.220
                                        // with e = 0.040, web 0.0086 and a_w = 0.004: (0.220 −
                                        // 0.080 − 0.0086 − 0.0091)/2 ≈ 0.061.
                                        double m = (plateWidth - 2 * edgeDistance - (rowMode == BoltRowMode.OneRow ? 0 : gauges[0] + gauges[2]) - BeamWeb - 1.6 * Math.Sqrt(2) * a_w) / 2;
                                        // The list is still in insertion order here, so the first
                                        // bolt element is the row below the top flange and the
                                        // first stiffener element is the top flange; the gap is
                                        // reduced by half the flange and 0.8·√2·a_f.
                                        double m_x = Math.Abs(rows.First(r => r is CBoltRow.CHelperElement_Bolts).z - rows.First(r => r is CBoltRow.CHelperElement_Stiffener).z) - InclinedTopFlange / 2 - 0.8 * Math.Sqrt(2) * a_f;
                                        double t_max = MaxDuctilePlateThickness(m, m_x, edgeDistance, bolt.d, f_ub, f_y_p, EN1993_1_8.F_t_Rd(bolt.BoltClass, bolt.A_s, gamma_M2), gamma_M0, globalAnalysis, designMethod);
                                        if (limitPlateThickness || globalAnalysis == EGlobalAnalysis.rigid)
                                            if (t_p > t_max)
                                                rejected = true;
                                    }
                                    // Compared by absolute value against the column-based limit,
                                    // which is infinite when there is no column.
                                    if (Math.Abs(plateTop) > Math.Abs(maxPlateExtension))
                                        rejected = true;
                                    if ((mode == StiffenerMode.Left && Angle30 - beamAngle < Angle10) || (mode == StiffenerMode.Right && Angle30 + beamAngle < Angle10))
                                        rejected = true;
                                    jointCandidate.ShearResistance = beam_section.A_v * BeamWebFy / (Math.Sqrt(3) * gamma_M0);
                                    // A single load set whose shear the beam web cannot carry
                                    // rejects the candidate.
                                    if (loadsets.Any(jointCandidate.BeamWebFailsShear))
                                        rejected = true;

                                    jointCandidate.ResistanceByLoadCase = new Dictionary<int, double>();
                                    if (stiffnessClassification == EStiffnessClassification.RigidClassification)
                                    {
                                        RigidStiffnessLimit(2.1e11, beam_section.I_yy, BeamBucklingLength, braced);
                                    }

                                    // The rows are repaired load set by load set in an order
                                    // chosen by flange tension. Each load set is added to
                                    // checkedLoads first, so every calculation built covers all
                                    // load sets handled so far.
                                    if (!rejected)
                                    {
                                        var checkedLoads = new List<int>();
                                        double halfHeight = InclinedHeight / 2 - InclinedBottomFlange / 2;
                                        // Left orders by tension in one flange and Right by the
                                        // other, using the same lever arm halfHeight for both;
                                        // Both orders by tension in either flange.
                                        if (mode == StiffenerMode.Left)
                                            loadsets = OrderByFlangeTension(baseLoadsets, halfHeight, halfHeight, true, beamAngle);
                                        else if (mode == StiffenerMode.Right)
                                            loadsets = OrderByFlangeTension(baseLoadsets, halfHeight, halfHeight, false, beamAngle);
                                        else
                                            loadsets = OrderByEitherFlangeTension(baseLoadsets, halfHeight, halfHeight, beamAngle);

                                        // Renumbers Lc to the new order so that Lc can index the
                                        // calculation's per-load results.
                                        for (int i = 0; i < loadsets.Count; i++)
                                            loadsets[i].Lc = i;

                                        // accepted and boltAdded carry over between load sets, so
                                        // once a stiffness-driven row has been added, later load
                                        // sets skip the ReadReserves branch.
                                        bool accepted = false;
                                        bool boltAdded = false;
                                        foreach (var loadset in loadsets)
                                        {
                                            int index = loadset.Lc;
                                            checkedLoads.Add(index);
                                            bool stop = false;
                                            int redoCount = 0;
                                            // Each pass rebuilds the calculation from the current
                                            // rows and applies the chosen actions; only StopSearch
                                            // ends the loop.
                                            while (!stop)
                                            {
                                                // Sorting by z makes the first element the topmost
                                                // and the last the bottommost, and keeps
                                                // rowBoltCounts aligned with the bolt rows.
                                                rows.Sort(CompareByZ);
                                                rowBoltCounts.Clear();
                                                foreach (var row in rows)
                                                {
                                                    if (row is CBoltRow.CHelperElement_Bolts)
                                                        rowBoltCounts.Add(boltsPerRow);
                                                }

                                                // From bolt row k on, each row gets 2 bolts; k is 2
                                                // when the topmost element is a bolt row. Five bolt
                                                // rows under a top flange become 4, 2, 2, 2, 2; with
                                                // a row above the flange they become 4, 4, 2, 2, 2.
                                                if (rowMode == BoltRowMode.ThreeRows)
                                                {
                                                    int k = rows.First() is CBoltRow.CHelperElement_Bolts ? 2 : 1;
                                                    while (k < rowBoltCounts.Count)
                                                    {
                                                        rowBoltCounts[k] = 2;
                                                        k++;
                                                    }
                                                    // residual bolt row for hogging moments
                                                    if (loadsets.Any(l => l.M_b < 0))
                                                    {
                                                        rowBoltCounts[rowBoltCounts.Count - 1] = 4;
                                                        if (rows.Last() is CBoltRow.CHelperElement_Bolts)
                                                            rowBoltCounts[rowBoltCounts.Count - 2] = 4;
                                                    }
                                                }

                                                double plateLength = PlateLength(plateTop, plateBottom, InclinedHeight);
                                                // A new calculation each pass, built over every load
                                                // checked so far.
                                                jointCandidate.Joint = CreateJoint(checkedLoads);
                                                RunCandidate(jointCandidate.Joint, checkedLoads, index, rows, bolt, t_p, plateLength, plateTop, plateWidth, f_y_p, f_u_p, edgeDistance, gauges, rowBoltCounts.ToArray(), a_f, a_w,
                                                    bottomStiffener, topStiffener, diagonalStiffener, diagonalBothSides, plateGrade, haunchBottom, haunchTop, haunchLength, haunchDepth, haunchWidth, webPlateRight, webPlateLeft, webPlateThickness, previousA_f, previousA_w);
                                                var calc = jointCandidate.Joint;

                                                double M_b = calc.M_b_Ed(index);
                                                double N_b = calc.N_b_Ed(index);
                                                EStiffnessClassification classification = calc.Get_StiffnessClassification(index);
                                                bool sagging = !calc.M_N_Result_con[index].IsHog;
                                                // Stored so that the next pass's RunCandidate
                                                // receives this pass's welds.
                                                previousA_f = calc.a_f;
                                                previousA_w = calc.a_w;
                                                // RunCandidate and this read must come before the
                                                // fields of this pass are used below.
                                                ReadLoadCaseResults(index);
                                                // Every bolt row counts its own bolts. This
                                                // figure is what is compared with maxBoltCount
                                                // before a row is added.
                                                double boltCount = rowBoltCounts.Sum();
                                                jointCandidate.ResistanceByLoadCase[index] = calc.V_j_Rd[index];
                                                ReadCompressionResistances(index);
                                                // Stays Failed when the moment check passes; only
                                                // then can a failed panel turn it into Limited.
                                                var failure = CheckResult.Failed;
                                                int tensionRowCount = calc.M_N_Result_con[index].ActiveTensRows.Count();
                                                bool momentOk = calc.lambda_MN_con[index] >= 1;
                                                if (!momentOk)
                                                    failure = ClassifyMNShortfall(calc.M_N_Result_con[index]);

                                                // column web panel check
                                                bool panelOk = NoColumn || calc.lambda_wp[index] >= 1;
                                                if (failure == CheckResult.Failed && !panelOk)
                                                    failure = CheckResult.Limited;

                                                bool stiffnessOk = MeetsStiffnessClass(stiffnessClassification, classification);
                                                // Shear must hold for every load checked so far.
                                                bool allChecked = checkedLoads.All(jointCandidate.CarriesShear);
                                                // Shear is required only on the last load set;
                                                // earlier load sets are accepted on moment, panel
                                                // and stiffness alone.
                                                accepted = index == loadsets.Last().Lc ? momentOk & panelOk & stiffnessOk & allChecked : momentOk & panelOk & stiffnessOk;

                                                var actions = new List<RepairAction>();
                                                double newRowZ = double.NaN;
                                                int removeIndex = 0;

                                                // Moment or panel shortfalls lead first to haunch
                                                // sizing and then to at most one action from one of
                                                // the two failure-class chains.
                                                if (!momentOk || !panelOk)
                                                {
                                                    // A column-side mode in entry 0 of failureModes, or
                                                    // in entry 1 when the topmost element is a bolt row,
                                                    // opens the column flange stiffener options below.
                                                    bool columnFailure = failureModes[0] == ColumnFlangeBendingMode || failureModes[0] == ColumnBoltTensionMode || failureModes[0] == ColumnWebTensionMode
                                                        || rows.First() is CBoltRow.CHelperElement_Bolts && (failureModes[1] == ColumnFlangeBendingMode || failureModes[1] == ColumnBoltTensionMode || failureModes[1] == ColumnWebTensionMode);
                                                    // No haunch flange thickness is required in the
                                                    // branches that pass this value.
                                                    double requiredHaunchFlange = 0;
                                                    // Left mode sizes a bottom haunch once, until one is
                                                    // placed. In hogging the haunch length comes from
                                                    // the moment deficit and the effective resistance of
                                                    // the compression row with the smallest z; if
                                                    // stiffness is short, it is sized to the maximum
                                                    // length instead.
                                                    if (!haunchBottom && mode == StiffenerMode.Left)
                                                    {
                                                        if (!sagging)
                                                        {
                                                            double addedLeverArm = AddedLeverArm(Math.Abs(calc.M_b_Ed(index) - calc.M_j_Rd_N[index]), calc.M_N_Result_con[index].ActiveCompRows.WhereMin(r => r.z).First().F_Rd_eff);
                                                            SizeHaunch(stiffnessOk ? addedLeverArm : maxHaunchLength, HaunchFlangeAngle(beamAngle, Angle30), InclinedBottomFlange, beamAngle, rowOffset, maxHaunchLength, requiredHaunchFlange, out haunchLength, out haunchDepth, out haunchWidth, out haunchFlangeThickness);
                                                        }
                                                        else
                                                        {
                                                            // In sagging only the least haunch depth is
                                                            // requested, with the inclined bottom flange as the
                                                            // required haunch flange.
                                                            SizeHaunch(LeastHaunchDepth(rowOffset, InclinedBottomFlange), HaunchFlangeAngle(beamAngle, Angle30), InclinedBottomFlange, beamAngle, rowOffset, maxHaunchLength, InclinedBottomFlange, out haunchLength, out haunchDepth, out haunchWidth, out haunchFlangeThickness);
                                                        }
                                                    }
                                                    else if (!haunchTop && mode == StiffenerMode.Right)
                                                    {
                                                        // Mirror of the Left branch for a top haunch, with
                                                        // the angle negated and the sagging and hogging
                                                        // roles swapped.
                                                        if (sagging)
                                                        {
                                                            double addedLeverArm = AddedLeverArm(Math.Abs(calc.M_b_Ed(index) - calc.M_j_Rd_N[index]), calc.M_N_Result_con[index].ActiveCompRows.WhereMax(r => r.z).First().F_Rd_eff);
                                                            // Right-mode haunches are capped at the room left
                                                            // under maxPlateExtension after plateTop.
                                                            SizeHaunch(stiffnessOk ? addedLeverArm : maxHaunchLength, HaunchFlangeAngle(-beamAngle, Angle30), InclinedBottomFlange, -beamAngle, rowOffset, Math.Min(maxHaunchLength, maxPlateExtension - plateTop), requiredHaunchFlange, out haunchLength, out haunchDepth, out haunchWidth, out haunchFlangeThickness);
                                                        }
                                                        else
                                                        {
                                                            SizeHaunch(LeastHaunchDepth(rowOffset, InclinedBottomFlange), HaunchFlangeAngle(-beamAngle, Angle30), InclinedBottomFlange, -beamAngle, rowOffset, Math.Min(maxHaunchLength, maxPlateExtension - plateTop), InclinedBottomFlange, out haunchLength, out haunchDepth, out haunchWidth, out haunchFlangeThickness);
                                                        }
                                                    }

                                                    // One action is chosen in order of priority: bottom
                                                    // haunch, lengthen bottom haunch, top haunch,
                                                    // lengthen top haunch, extend above, extend below,
                                                    // plain new row, then column flange stiffeners.
                                                    if (failure == CheckResult.Ok || failure == CheckResult.Warning)
                                                    {
                                                        // The side for the new row: true for Warning in
                                                        // hogging or Ok in sagging, false otherwise.
                                                        bool tensionSide = failure == CheckResult.Warning && !sagging || failure == CheckResult.Ok && sagging;
                                                        newRowZ = NewRowPosition(rows, rowOffset, pitch, tensionSide);
                                                        // Adds the bottom haunch only if a haunch length was
                                                        // sized, the bottommost element is a flange, the
                                                        // bolt limit allows another row and the negated
                                                        // summed tensionForces do not exceed N_b.
                                                        if (mode == StiffenerMode.Left && !haunchBottom && rows.Last() is CBoltRow.CHelperElement_Stiffener && haunchLength > 0
                                                            && boltCount + boltsPerRow <= maxBoltCount && -tensionForces.Sum() <= N_b)
                                                            actions.Add(RepairAction.AddTopStiffener);
                                                        else if (tensionSide && haunchBottom && haunchLength + pitch < maxHaunchLength)
                                                            actions.Add(RepairAction.MergeBolts);
                                                        else if (mode == StiffenerMode.Right && !haunchTop && rows.First() is CBoltRow.CHelperElement_Stiffener && haunchLength > 0
                                                            && boltCount + boltsPerRow <= maxBoltCount && -tensionForces.Sum() <= N_b)
                                                            actions.Add(RepairAction.AddBottomStiffener);
                                                        else if (!tensionSide && haunchTop && haunchLength + pitch < maxHaunchLength)
                                                            actions.Add(RepairAction.ExtendBottom);
                                                        else if (!tensionSide && canExtendTop && rows.First() is CBoltRow.CHelperElement_Stiffener && boltCount + boltsPerRow <= maxBoltCount)
                                                            actions.Add(RepairAction.PlaceBoltAlt);
                                                        else if (tensionSide && canExtendBottom && rows.Last() is CBoltRow.CHelperElement_Stiffener && boltCount + boltsPerRow <= maxBoltCount)
                                                            actions.Add(RepairAction.PlaceTopStiffener);
                                                        else if (!double.IsNaN(newRowZ) && boltCount + boltsPerRow <= maxBoltCount)
                                                            actions.Add(RepairAction.PlaceBolt);
                                                        else if (columnFailure && allowFlangeStiffeners)
                                                        {
                                                            if (!bottomStiffener && tensionSide)
                                                                actions.Add(RepairAction.ContinueSearch);
                                                            else if (!topStiffener && !tensionSide)
                                                                actions.Add(RepairAction.PlaceBottomStiffener);
                                                        }
                                                    }

                                                    // Critical and Limited shortfalls look at the
                                                    // compression zone and may add a row between tension
                                                    // rows or extend the plate.
                                                    if (failure == CheckResult.Critical || failure == CheckResult.Limited)
                                                    {
                                                        ReadCompressionZone();
                                                        // These three flags read fields as they stand before
                                                        // ReadWebPanelShear, ReadWebCompression and
                                                        // ReadRowTension run in this pass; without a column,
                                                        // only the shear flag can be set.
                                                        bool flangeCritical = !NoColumn && flangeDemand > flangeLimit;
                                                        bool limitCritical = !NoColumn && panelDemand > resistanceLimits.First();
                                                        bool shearCritical = panelDemand > shearLimit;
                                                        bool addRowBetween = false;
                                                        bool extendTop = false;
                                                        bool extendBottom = false;
                                                        ReadWebPanelShear();
                                                        ReadWebCompression();
                                                        ReadRowTension();
                                                        if (shearCritical || limitCritical || flangeCritical)
                                                        {
                                                            newRowZ = NewRowPosition(rows, rowOffset, pitch, sagging);
                                                            // A row between needs more than one active tension
                                                            // row and a new z smaller than that of the last
                                                            // active tension row among the bolt rows.
                                                            if (tensionRowCount > 1)
                                                                addRowBetween = !double.IsNaN(newRowZ) && boltCount + boltsPerRow <= maxBoltCount
                                                                    && newRowZ < rows.FindAll(r => r is CBoltRow.CHelperElement_Bolts)[tensionRowCount - 1].z;
                                                            // Hogging tries extending above the top flange and
                                                            // sagging below the bottom flange, each only when
                                                            // that end is still a flange element.
                                                            if (!sagging)
                                                                extendTop = canExtendTop && boltCount + boltsPerRow <= maxBoltCount && rows.First() is CBoltRow.CHelperElement_Stiffener;
                                                            else
                                                                extendBottom = canExtendBottom && boltCount + boltsPerRow <= maxBoltCount && rows.Last() is CBoltRow.CHelperElement_Stiffener;
                                                        }

                                                        // Left mode without a bottom haunch takes the haunch
                                                        // first when M_b is not negative and the bolt limit
                                                        // allows, before any row or extension.
                                                        if (mode == StiffenerMode.Left && !haunchBottom && M_b >= 0 && boltCount + boltsPerRow <= maxBoltCount)
                                                            actions.Add(RepairAction.AddTopStiffener);
                                                        else if (addRowBetween)
                                                            actions.Add(RepairAction.PlaceBolt);
                                                        else if (extendTop)
                                                            actions.Add(RepairAction.PlaceBoltAlt);
                                                        else if (extendBottom)
                                                            actions.Add(RepairAction.PlaceTopStiffener);
                                                    }
                                                }
                                                else if (!boltAdded && redoCount < 10)
                                                {
                                                    ReadReserves();
                                                }

                                                // checks passed, only the stiffness is insufficient
                                                if (!stiffnessOk && momentOk && panelOk)
                                                {
                                                    // With stiffness alone short, column measures are
                                                    // tried before plate measures: flange stiffener
                                                    // flags by sagging or hogging, then diagonal
                                                    // stiffeners, then web plates, then plate extension,
                                                    // a new row, and finally a haunch.
                                                    bool addTopStiffener = !NoColumn && allowFlangeStiffeners && !topStiffener && sagging;
                                                    bool addBottomStiffener = !NoColumn && allowFlangeStiffeners && !bottomStiffener && !sagging;
                                                    bool addDiagonalStiffener = !NoColumn && allowDiagonalStiffeners && !diagonalStiffener;
                                                    bool addRightWebPlate = !NoColumn && allowWebPlates && !webPlateRight;
                                                    bool addLeftWebPlate = !NoColumn && allowWebPlates && !webPlateLeft;
                                                    // A haunch is considered only where its end is still
                                                    // a beam flange and no haunch has been placed yet.
                                                    bool haunchBelow = mode == StiffenerMode.Left && !sagging && rows.Last() is CBoltRow.CHelperElement_Stiffener && !haunchBottom;
                                                    bool haunchAbove = mode == StiffenerMode.Right && sagging && rows.First() is CBoltRow.CHelperElement_Stiffener && !haunchTop;
                                                    bool extendAbove = canExtendTop && !sagging && rows.First() is CBoltRow.CHelperElement_Stiffener && !haunchTop;
                                                    bool extendBelow = canExtendBottom && sagging && rows.Last() is CBoltRow.CHelperElement_Stiffener && !haunchBottom;
                                                    // A new row position is computed only when the
                                                    // summed tensionForces fall short of
                                                    // lowerCompression.
                                                    bool lacksTension = tensionForces.Sum() < lowerCompression;
                                                    if (lacksTension)
                                                        newRowZ = NewRowPosition(rows, rowOffset, pitch, sagging);
                                                    if (haunchBelow)
                                                    {
                                                        // The haunch flange is sized from lowerCompression
                                                        // and the beam's width and flange yield strength at
                                                        // the haunch angle; the haunch is then sized to the
                                                        // maximum length.
                                                        double requiredHaunchFlange = HaunchFlangeThickness(lowerCompression, gamma_M0, BeamWidth, BeamFlangeFy, HaunchFlangeAngle(beamAngle, Angle30));
                                                        SizeHaunch(maxHaunchLength, HaunchFlangeAngle(beamAngle, Angle30), InclinedBottomFlange, beamAngle, rowOffset, maxHaunchLength, requiredHaunchFlange, out haunchLength, out haunchDepth, out haunchWidth, out haunchFlangeThickness);
                                                    }
                                                    if (haunchAbove)
                                                    {
                                                        double requiredHaunchFlange = HaunchFlangeThickness(lowerCompression, gamma_M0, BeamWidth, BeamFlangeFy, HaunchFlangeAngle(-beamAngle, Angle30));
                                                        // The top haunch is capped at the room left below
                                                        // maxPlateExtension after plateTop.
                                                        SizeHaunch(maxHaunchLength, HaunchFlangeAngle(-beamAngle, Angle30), InclinedBottomFlange, -beamAngle, rowOffset, Math.Min(maxHaunchLength, maxPlateExtension - plateTop), requiredHaunchFlange, out haunchLength, out haunchDepth, out haunchWidth, out haunchFlangeThickness);
                                                    }
                                                    if (addTopStiffener)
                                                        actions.Add(RepairAction.PlaceBottomStiffener);
                                                    else if (addBottomStiffener)
                                                        actions.Add(RepairAction.ContinueSearch);
                                                    else if (addDiagonalStiffener)
                                                        actions.Add(RepairAction.AddLoadStep);
                                                    else if (addRightWebPlate && !allowFlangeStiffeners && !allowDiagonalStiffeners)
                                                        actions.Add(RepairAction.SetShortFlag);
                                                    else if (addLeftWebPlate && !allowFlangeStiffeners && !allowDiagonalStiffeners)
                                                        actions.Add(RepairAction.SetExtraFlag);
                                                    else if (extendAbove)
                                                        actions.Add(RepairAction.PlaceBoltAlt);
                                                    else if (extendBelow)
                                                        actions.Add(RepairAction.PlaceTopStiffener);
                                                    else if (lacksTension && !double.IsNaN(newRowZ) && boltCount + boltsPerRow <= maxBoltCount)
                                                    {
                                                        actions.Add(RepairAction.PlaceBolt);
                                                        boltAdded = true;
                                                    }
                                                    else if (haunchBelow)
                                                        actions.Add(RepairAction.AddTopStiffener);
                                                    else if (haunchAbove)
                                                        actions.Add(RepairAction.AddBottomStiffener);
                                                }

                                                // Only the last load set can finish with no action,
                                                // and then the shear fallback below gets a chance to
                                                // add a row.
                                                bool nothingToDo = actions.Count < 1 && index == loadsets.Last().Lc;
                                                // find a matching load case that has not been satisfied yet
                                                if (!allChecked && nothingToDo)
                                                {
                                                    // This takes the first checked load set that
                                                    // FailsShear reports and places the row on the
                                                    // side given by the sign of its M_b.
                                                    int next = checkedLoads.Find(jointCandidate.FailsShear);
                                                    // The new row goes on the side given by M_b of that
                                                    // load: positive M_b counts as sagging.
                                                    newRowZ = NewRowPosition(rows, rowOffset, pitch, calc.M_b_Ed(next) > 0);
                                                    if (!double.IsNaN(newRowZ) && boltCount + boltsPerRow <= maxBoltCount)
                                                    {
                                                        actions.Add(RepairAction.PlaceBolt);
                                                        boltAdded = true;
                                                    }
                                                }

                                                // With nothing to change, the loop for this load set
                                                // ends after this pass.
                                                if (actions.Count < 1)
                                                    actions.Add(RepairAction.StopSearch);

                                                // Actions change rows, plate ends and flags; the
                                                // next pass re-sorts the rows and rebuilds the
                                                // calculation.
                                                foreach (var action in actions)
                                                {
                                                    switch (action)
                                                    {
                                                        case RepairAction.PlaceBolt:
                                                            rows.Add(new CBoltRow.CHelperElement_Bolts(newRowZ));
                                                            break;
                                                        case RepairAction.PlaceBoltAlt:
                                                            rows.Add(new CBoltRow.CHelperElement_Bolts(RowAboveTopFlange(InclinedHeight, rowOffset)));
                                                            plateTop = extendedPlate;
                                                            break;
                                                        case RepairAction.PlaceTopStiffener:
                                                            rows.Add(new CBoltRow.CHelperElement_Bolts(RowBelowBottomFlange(InclinedHeight, rowOffset)));
                                                            plateBottom = extendedPlate;
                                                            break;
                                                        case RepairAction.ContinueSearch:
                                                            bottomStiffener = true;
                                                            break;
                                                        case RepairAction.PlaceBottomStiffener:
                                                            topStiffener = true;
                                                            break;
                                                        case RepairAction.AddLoadStep:
                                                            diagonalStiffener = true;
                                                            // The stiffener is applied on both sides in hogging,
                                                            // or on any load set after the first.
                                                            diagonalBothSides = !sagging || loadset != loadsets.First();
                                                            // Replaces the element list with one that includes
                                                            // the column's diagonal stiffener elements.
                                                            rows = ElementsWithDiagonalStiffener(rows, bolt.m_n, ColumnHeight, ColumnTopFlange, ColumnBottomFlange, rowOffset, pitch, diagonalBothSides);
                                                            break;
                                                        case RepairAction.AddTopStiffener:
                                                            haunchBottom = true;
                                                            // The new row lies haunchFlangeThickness + rowOffset
                                                            // inside the haunch end at h/2 + haunchLength,
                                                            // rounded and measured from the top face at −h/2;
                                                            // the haunch flange element is centred half its
                                                            // thickness inside that end.
                                                            rows.Add(new CBoltRow.CHelperElement_Bolts(-InclinedHeight / 2 + RoundDownFive(InclinedHeight + haunchLength - (haunchFlangeThickness + rowOffset), 3)));
                                                            rows.Add(new CBoltRow.CHelperElement_Stiffener(StiffenerType.HaunchFlange_lower, haunchFlangeThickness, a_f, InclinedHeight / 2 + haunchLength - haunchFlangeThickness / 2));
                                                            plateBottom += haunchLength;
                                                            break;
                                                        case RepairAction.MergeBolts:
                                                            {
                                                                // The haunch flange element moves one pitch down,
                                                                // and a new bolt row goes one pitch below the last
                                                                // bolt row.
                                                                double stiffenerZ = rows.FindLast(r => r is CBoltRow.CHelperElement_Stiffener).z + pitch;
                                                                rows.Remove(rows.FindLast(r => r is CBoltRow.CHelperElement_Stiffener));
                                                                rows.Add(new CBoltRow.CHelperElement_Bolts(rows.FindLast(r => r is CBoltRow.CHelperElement_Bolts).z + pitch));
                                                                rows.Add(new CBoltRow.CHelperElement_Stiffener(StiffenerType.HaunchFlange_lower, haunchFlangeThickness, a_f, stiffenerZ));
                                                                // Depth is scaled by the new over the old length
                                                                // before the length is raised: length 0.30 and depth
                                                                // 0.20 with pitch 0.07 give 0.37/0.30·0.20 ≈ 0.247.
                                                                haunchDepth = (haunchLength + pitch) / haunchLength * haunchDepth;
                                                                haunchLength += pitch;
                                                                plateBottom += pitch;
                                                            }
                                                            break;
                                                        case RepairAction.AddBottomStiffener:
                                                            haunchTop = true;
                                                            // Mirror of the bottom haunch: the row lies
                                                            // haunchFlangeThickness + rowOffset below the top
                                                            // end at −h/2 − haunchLength, rounded.
                                                            rows.Add(new CBoltRow.CHelperElement_Bolts(-RoundDownFive(InclinedHeight / 2 + haunchLength - (haunchFlangeThickness + rowOffset), 3)));
                                                            rows.Add(new CBoltRow.CHelperElement_Stiffener(StiffenerType.HaunchFlange_upper, haunchFlangeThickness, a_f, -InclinedHeight / 2 - haunchLength + haunchFlangeThickness / 2));
                                                            plateTop += haunchLength;
                                                            break;
                                                        case RepairAction.ExtendBottom:
                                                            {
                                                                // The top haunch flange element moves one pitch up,
                                                                // and a new bolt row goes one pitch above the first
                                                                // bolt row.
                                                                double stiffenerZ = rows.First(r => r is CBoltRow.CHelperElement_Stiffener).z - pitch;
                                                                rows.Remove(rows.First(r => r is CBoltRow.CHelperElement_Stiffener));
                                                                rows.Add(new CBoltRow.CHelperElement_Bolts(rows.First(r => r is CBoltRow.CHelperElement_Bolts).z - pitch));
                                                                rows.Add(new CBoltRow.CHelperElement_Stiffener(StiffenerType.HaunchFlange_upper, haunchFlangeThickness, a_f, stiffenerZ));
                                                                haunchDepth = (haunchLength + pitch) / haunchLength * haunchDepth;
                                                                haunchLength += pitch;
                                                                plateTop += pitch;
                                                            }
                                                            break;
                                                        case RepairAction.SetShortFlag:
                                                            webPlateRight = true;
                                                            break;
                                                        case RepairAction.SetExtraFlag:
                                                            webPlateLeft = true;
                                                            break;
                                                        case RepairAction.RemoveLastBolt:
                                                            rows.Remove(rows.OfType<CBoltRow.CHelperElement_Bolts>().ElementAt(removeIndex));
                                                            accepted = false;
                                                            break;
                                                        case RepairAction.StopSearch:
                                                            stop = true;
                                                            break;
                                                    }
                                                }
                                            }
                                            // The first load set that cannot be satisfied ends the
                                            // search for this candidate with accepted false.
                                            if (!accepted)
                                                break;
                                        }
                                        // accepted stays false for an empty load list or any
                                        // failed load set, so neither gives a result.
                                        if (accepted)
                                        {
                                            // Left mode needs a bottom haunch and Right mode a top
                                            // haunch to be kept.
                                            if (mode != StiffenerMode.Left || haunchBottom)
                                            {
                                                if (mode != StiffenerMode.Right || haunchTop)
                                                {
                                                    // An Outer-side candidate is dropped when its
                                                    // topmost and bottommost elements are both flange
                                                    // elements, that is, when no row lies beyond either
                                                    // flange.
                                                    if (!(side == StiffenerSide.Outer && rows.First() is CBoltRow.CHelperElement_Stiffener && rows.Last() is CBoltRow.CHelperElement_Stiffener))
                                                        results.Add(jointCandidate.Joint);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
