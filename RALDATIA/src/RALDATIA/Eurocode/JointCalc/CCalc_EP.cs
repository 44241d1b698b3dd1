/*
 * Holds the state of an end-plate joint calculation (CCalc_EP, derived from CCalc_EPJoint). It
 * keeps compression-zone components for up to two beams, each with a lower and an upper side, plus
 * per-row arrays and int-keyed result tables. It can also hold a second, reversed instance of
 * itself. Most state is exposed through properties whose setters are private, so only this class
 * can swap the stored objects. The ecc getter computes its value once and caches it.
 * ResetAndRecalculate clears the cached h_z values before it re-applies a bolt pattern.
 */
namespace RALDATIA.Eurocode.JointCalc {
    using System;
    using System.Collections.Generic;
    using RALDATIA.Library.Language;
    using RALDATIA.Library.Calculation;
    using RALDATIA.Eurocode.Components;

    using MBrk = EN1993_App.CBoltRow;

    using MM = App.JointChecks.IComponentResistance;

    [LanguageClassAttribute]
    public partial class CCalc_EP : CCalc_EPJoint {
        /// <summary>
        /// Backing field for revCalc; it holds another CCalc_EP instance, not a copy of this one's
        /// data.
        /// </summary>
        CCalc_EP reverseCalc;
        CBeamFlangeAndWebInCompression_Cpnt beamFlangeWebLower1;
        CBeamFlangeAndWebInCompression_Cpnt beamFlangeWebUpper1;
        CBeamFlangeAndWebInCompression_Cpnt beamFlangeWebLower2;
        CBeamFlangeAndWebInCompression_Cpnt beamFlangeWebUpper2;
        CHaunchFlangeInCompression_Cpnt haunchFlangeLower1;
        CHaunchFlangeInCompression_Cpnt haunchFlangeUpper1;
        CHaunchFlangeInCompression_Cpnt haunchFlangeLower2;
        CHaunchFlangeInCompression_Cpnt haunchFlangeUpper2;
        CColumnWebInCompression_Cpnt beamWebLower1;
        CColumnWebInCompression_Cpnt beamWebUpper1;
        CColumnWebInCompression_Cpnt beamWebLower2;
        CColumnWebInCompression_Cpnt beamWebUpper2;
        List<MBrk.CHelperElement> beamElements1;
        List<MBrk.CHelperElement> beamElements2;
        List<MBrk.CHelperElement> helperElements3;
        /// <summary>
        /// Compile-time constant shared by every instance; changing it changes all calculations
        /// built from this class.
        /// </summary>
        private const double reductionFactor = 0.3;
        double value1;
        double value2;
        CCalcRess resultLower;
        CCalcRess resultUpper;
        double boltTensionResistance;
        bool isCheckedFlagA;
        bool isCheckedFlagB;
        /// <summary>
        /// None of the array-typed fields from here down has an initializer, so each stays null
        /// until something assigns it. Code that indexes them has to run after that assignment.
        /// </summary>
        Dictionary<int, double>[] stageForces;
        Dictionary<int, double> forceByRow;
        double[] rowDistances;
        CCalcRess[] rowResults;
        double[] rowLevels;
        CCalcRess[] rowResultsB;
        double[] rowOffsets;
        CCalcRess[] rowResultsC;
        double value4;
        double value5;
        double value6;
        double value7;
        double value8;
        double value9;
        double value10;
        double value11;
        double value12;
        double value13;
        double value14;
        double value15;
        double value16;
        double value17;
        double value18;
        double value19;
        double value20;
        double value21;
        double value22;
        double value23;
        double value24;
        double value25;
        double value26;
        double value27;
        double value28;
        double value29;
        double value30;
        double value31;
        double value32;
        double value33;
        double value34;
        double value35;
        double value36;
        double value37;
        double value38;
        double value39;
        double value40;
        double value41;
        double value42;
        double value43;
        double value44;
        double value45;
        Dictionary<int, double>[] shearResistancePerIndex;
        double bfc1Rd;
        double bfc1RdUpper;
        double hfc1Rd;
        double hfc1RdUpper;
        double bwc1Rd;
        double bwc1RdUpper;
        double value52;
        double value53;
        CBoltsInTension_Cpnt[] boltsInTension;
        double[] boltLayerValues;
        double k102Bolt;
        double k104Bolt;
        double k104BoltExt;
        CPlateInBending_Cpnt[] platesInBending;
        List<CPlateInBending_Cpnt>[] columnFlangeInBendingGroup;
        double[] cfbRd;
        double[] k4Cfb;
        Dictionary<int, CColumnWebInTension_Cpnt>[] tensionWebsByRow;
        Dictionary<int, List<CColumnWebInTension_Cpnt>>[] columnWebInTensionGroup;
        Dictionary<int, double>[] cwtRd;
        double[] k3Cwt;
        CPlateInBending_Cpnt[] platesInBendingB;
        double[] epb1Rd;
        double[] k5Epb1;
        List<CPlateInBending_Cpnt>[] endPlate1BendingGroup;
        CPlateInBending_Cpnt[] platesInBendingC;
        double[] epb2Rd;
        double[] k5Epb2;
        List<CPlateInBending_Cpnt>[] endPlate2BendingGroup;
        double[] bwt1Rd;
        List<double>[] bwt1GroupRd;
        double[] bwt2Rd;
        List<double>[] bwt2GroupRd;
        /// <summary>
        /// Positive infinity is the identity for Math.Min, so a limit set to this value never
        /// becomes the governing minimum. It is protected, so derived classes can use it too.
        /// </summary>
        protected const double UnboundedLimit = double.PositiveInfinity;
        Dictionary<int, double>[] tRdI;
        Dictionary<int, double>[] tRdISingle;
        Dictionary<int, double>[] tRdITens;
        Dictionary<int, EFailureMode>[] failureModes;
        Dictionary<int, EFailureMode> failureModes2;
        bool elasticBoltForces;
        double hZN;
        double[] valuesArray;
        double value58;
        /// <summary>
        /// The dictionaries and lists initialized from here on start empty rather than null, so
        /// callers can enumerate them or Add to them without a null check. The int keys are indices
        /// chosen by the code that fills them.
        /// </summary>
        Dictionary<int, CColumnWebInShear_Cpnt> columnWebsInShear = new Dictionary<int, CColumnWebInShear_Cpnt>();
        Dictionary<int, List<CColumnWebInCompression_Cpnt>> columnWebsInCompression = new Dictionary<int, List<CColumnWebInCompression_Cpnt>>();
        List<MM> compressionComponentsA = new List<MM>();
        List<MM> compressionComponentsB = new List<MM>();
        Dictionary<int, double> reverseShearResistance = new Dictionary<int, double>();
        Dictionary<int, CCheckRes> checkResults1 = new Dictionary<int, CCheckRes>();
        Dictionary<int, CCheckRes> checkResults2 = new Dictionary<int, CCheckRes>();
        Dictionary<int, CCheckRes> checkResults3 = new Dictionary<int, CCheckRes>();
        Dictionary<int, CCheckRes> checkResults4 = new Dictionary<int, CCheckRes>();
        Dictionary<int, CCheckRes> checkResults5 = new Dictionary<int, CCheckRes>();
        Dictionary<int, CCheckRes> checkResults6 = new Dictionary<int, CCheckRes>();
        Dictionary<int, CCheckRes> checkResults7 = new Dictionary<int, CCheckRes>();
        Dictionary<int, CCheckRes> checkResults8 = new Dictionary<int, CCheckRes>();
        Dictionary<int, CCheckRes> checkResults9 = new Dictionary<int, CCheckRes>();
        Dictionary<int, CCheckRes> checkResults10 = new Dictionary<int, CCheckRes>();
        Dictionary<int, CCheckRes> checkResults11 = new Dictionary<int, CCheckRes>();
        Dictionary<int, CCheckRes> checkResults12 = new Dictionary<int, CCheckRes>();
        Dictionary<int, double> fCwsRd = new Dictionary<int, double>();
        Dictionary<int, double> fCwsRdOhneBeta = new Dictionary<int, double>();
        Dictionary<int, double> k1 = new Dictionary<int, double>();
        Dictionary<int, List<double>> fCwcRd = new Dictionary<int, List<double>>();
        Dictionary<int, List<double>> k2 = new Dictionary<int, List<double>>();
        /// <summary>
        /// These start as NaN, not 0, so a value that was never set cannot be mistaken for a real
        /// zero. Any arithmetic on them yields NaN until they are assigned.
        /// </summary>
        double bfc2Rd = double.NaN;
        double bfc2RdUpper = double.NaN;
        double cachedValue3 = double.NaN;
        double cachedValue4 = double.NaN;
        double bwc2Rd = double.NaN;
        double bwc2RdUpper = double.NaN;
        Dictionary<int, List<double>> cRd = new Dictionary<int, List<double>>();
        internal Dictionary<int, double> tableH = new Dictionary<int, double>();
        internal Dictionary<int, double> tableI = new Dictionary<int, double>();
        internal Dictionary<int, double> tableJ = new Dictionary<int, double>();
        protected Dictionary<int, double> M_Rd_rev = new Dictionary<int, double>();
        Dictionary<int, double> mplNRd = new Dictionary<int, double>();
        Dictionary<int, double> melNRd = new Dictionary<int, double>();
        Dictionary<int, double> mNRd = new Dictionary<int, double>();
        Dictionary<int, double> tableN = new Dictionary<int, double>();
        /// <summary>
        /// Public mutable field: any caller can replace the whole dictionary or edit its entries.
        /// Each value pairs two doubles under an int key.
        /// </summary>
        public Dictionary<int, Tuple<double, double>> Joint_Ed = new Dictionary<int, Tuple<double, double>>();
        Dictionary<int, double> tableO = new Dictionary<int, double>();
        internal Dictionary<int, double> tableP = new Dictionary<int, double>();
        internal Dictionary<int, double> tableQ = new Dictionary<int, double>();
        internal Dictionary<int, double> tableR = new Dictionary<int, double>();
        Dictionary<int, double> tableS = new Dictionary<int, double>();

        /// <summary>
        /// Only forwards the name, URL and message sink to the base constructor. Every other field
        /// relies on its initializer or on later assignment.
        /// </summary>
        internal CCalc_EP(string sElName, string sEl_Url, Library.Messages.CMessages _oMessages) : base(sElName,sEl_Url,_oMessages) { }

        #region flip-revS_oo
        /// <summary>provide access/storage to/of 2<sup>nd</sup> calc.</summary>
        public CCalc_EP revCalc {
            get {
                return reverseCalc;
            }
            // Private setter, so only code inside this class can attach or replace the second
            // calculation.
            private set {
                reverseCalc = value;
            }
        }
        #endregion

        #region additional input data
        /// <summary>
        /// Lazy getter that uses NaN in _ecc as the "not yet computed" marker. After the first call
        /// the cached value is returned even if the geometry inputs change, unless _ecc is set back
        /// to NaN elsewhere.
        /// </summary>
        public override double ecc {
            get {
                if (double.IsNaN(_ecc)) {
                    // Set to 0 before the condition so that single-sided beam-to-column joints
                    // (IsBeCo true, fIsDoubleSided false) return 0 and still count as computed.
                    _ecc = 0;
                    // h is half of h_c only when IsBeCo is true, and 0 otherwise. It is added to
                    // each plate thickness to give the distance over which the inclination acts.
                    if (fIsDoubleSided || !IsBeCo) { var h = IsBeCo ? h_c / 2 : 0d;
                    var tp = t_pl;
                    var tp2 = t_pl__EP2;
                    var b1 = Beam_Inclination;
                    var b2 = Beam_Inclination__beam2;
                    // Reference level of beam 1 is half its projected depth. Beam 2 is
                    // additionally shifted by Pos_Z__Beam2RelativeToBeam1Top.
                    var e1 = h_b_proj / 2;
                    var e2 = Pos_Z__Beam2RelativeToBeam1Top + h_b_proj__beam2 / 2;
                    // Math.Tan takes radians, so Beam_Inclination and Beam_Inclination__beam2 must
                    // be in radians. Example with both inclinations 0: h_b_proj = 400,
                    // h_b_proj__beam2 = 300 and Pos_Z = 60 give r1 = 200, r2 = 60 + 150 = 210, so
                    // ecc = 10.
                    var r1 = Math.Tan(b1) * (h + tp) + e1;
                    var r2 = Math.Tan(b2) * (h + tp2) + e2;
                    // Sign convention: the result is positive when beam 2's reference level (r2)
                    // is larger than beam 1's.
                    _ecc = r2 - r1;
                 }
                }
                return _ecc;
            }
        }
        #endregion

        /// <summary>
        /// The flag parameter defaults to false and is passed unchanged to SetBoltPattern.
        /// </summary>
        internal void ResetAndRecalculate(EN1993_App.CBoltPattern boltPattern, double value, bool flag = false) {
            // The cached _h_z values for both end plates are cleared before SetBoltPattern runs.
            // During and after that call they therefore no longer hold values from the previous
            // bolt pattern.
            _h_z__EP1 = null; _h_z__EP2 = null;
            SetBoltPattern(boltPattern, value, flag);
        }

        /// <summary>Column w. in Shear</summary>
        public Dictionary<int, CColumnWebInShear_Cpnt> ColumnWebInShear {
            // Returns the stored dictionary itself, not a copy, so changes made by a caller alter
            // this calculation's state.
            get { return columnWebsInShear; }
            private set { columnWebsInShear = value; }
        }
        /// <summary>Column w. in Compression</summary>
        public Dictionary<int, List<CColumnWebInCompression_Cpnt>> ColumnWebInCompression {
            get { return columnWebsInCompression; }
            private set { columnWebsInCompression = value; }
        }
        /// <summary>Beam fl. w. in Compression</summary>
        public CBeamFlangeAndWebInCompression_Cpnt BeamFlangeAndWebInCompression__1_lower {
            get { return beamFlangeWebLower1; }
            private set { beamFlangeWebLower1 = value; }
        }
        /// <summary>Beam fl. w. in Compression</summary>
        public CBeamFlangeAndWebInCompression_Cpnt BeamFlangeAndWebInCompression__1_upper {
            get { return beamFlangeWebUpper1; }
            private set { beamFlangeWebUpper1 = value; }
        }
        /// <summary>Beam fl. w. in Compression</summary>
        public CBeamFlangeAndWebInCompression_Cpnt BeamFlangeAndWebInCompression__2_lower {
            get { return beamFlangeWebLower2; }
            private set { beamFlangeWebLower2 = value; }
        }
        /// <summary>Beam fl. w. in Compression</summary>
        public CBeamFlangeAndWebInCompression_Cpnt BeamFlangeAndWebInCompression__2_upper {
            get { return beamFlangeWebUpper2; }
            private set { beamFlangeWebUpper2 = value; }
        }
        /// <summary>Haunch fl. In Compression</summary>
        public CHaunchFlangeInCompression_Cpnt HaunchFlangeInCompression__1_lower {
            get { return haunchFlangeLower1; }
            private set { haunchFlangeLower1 = value; }
        }
        /// <summary>Haunch fl. In Compression</summary>
        public CHaunchFlangeInCompression_Cpnt HaunchFlangeInCompression__1_upper {
            get { return haunchFlangeUpper1; }
            private set { haunchFlangeUpper1 = value; }
        }
        /// <summary>Haunch fl. In Compression</summary>
        public CHaunchFlangeInCompression_Cpnt HaunchFlangeInCompression__2_lower {
            get { return haunchFlangeLower2; }
            private set { haunchFlangeLower2 = value; }
        }
        /// <summary>Haunch fl. In Compression</summary>
        public CHaunchFlangeInCompression_Cpnt HaunchFlangeInCompression__2_upper {
            get { return haunchFlangeUpper2; }
            private set { haunchFlangeUpper2 = value; }
        }
        /// <summary>Beam w. in Comp.</summary>
        public CColumnWebInCompression_Cpnt BeamWebInCompression__1_lower {
            get { return beamWebLower1; }
            private set { beamWebLower1 = value; }
        }
        /// <summary>Beam w. in Comp.</summary>
        public CColumnWebInCompression_Cpnt BeamWebInCompression__1_upper {
            get { return beamWebUpper1; }
            private set { beamWebUpper1 = value; }
        }
        /// <summary>Beam w. in Comp.</summary>
        public CColumnWebInCompression_Cpnt BeamWebInCompression__2_lower {
            get { return beamWebLower2; }
            private set { beamWebLower2 = value; }
        }
        /// <summary>Beam w. in Comp.</summary>
        public CColumnWebInCompression_Cpnt BeamWebInCompression__2_upper {
            get { return beamWebUpper2; }
            private set { beamWebUpper2 = value; }
        }

        /// <summary>
        /// The internal compression lists, one per beam side, start empty and are returned as the
        /// live List instances, so additions by callers persist.
        /// </summary>
        internal List<MM> CompressionComponents__1 {
            get { return compressionComponentsA; }
            private set { compressionComponentsA = value; }
        }

        internal List<MM> CompressionComponents__2 {
            get { return compressionComponentsB; }
            private set { compressionComponentsB = value; }
        }
    }
}
