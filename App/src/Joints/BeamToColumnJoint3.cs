/*
 * Computes, for each load case, the moment resistance, rotational stiffness and shear resistance
 * of a composite beam-to-column joint, and writes the report for it. The four setters copy plate,
 * bolt and contact plate data into fields. DoPrepare then builds the beam flange and contact plate
 * components, which do not depend on the load case. DoCalculate must run once per load case after
 * that; it fills dictionaries keyed by load case and overwrites the scalar shear fields, so the
 * last run is what remains. DoOutput reads both kinds of state and belongs after all DoCalculate
 * calls.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using RALDATIA.Library.Helper;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Language;
using RALDATIA.Library.Units;

using FW.DocumentOutputLib;

using RALDATIA.Eurocode.Components;

namespace App.Joints {
    
    
    /// <summary>
    /// Joint check for a beam to column connection with contact plate, slab reinforcement and
    /// double outer and inner bolted plates, evaluated per load case.
    /// </summary>
    [LanguageClassAttribute()]
    internal class BeamToColumnJoint3 : EurocodeJointBase {
        
        /// <summary>
        /// Kept whole so that DoOutput can print its b. The calculation itself uses only the scalar
        /// copies taken in SetSectionData.
        /// </summary>
        private RALDATIA.Eurocode.EN1993_App.CRect_Section outerPlateSection;
        
        /// <summary>
        /// Its h is read directly for plateGap and checkedPlateHeight in DoCalculate. That is the
        /// same value SetSectionData copies into innerPlateHeight, and only b is printed from the
        /// section.
        /// </summary>
        private RALDATIA.Eurocode.EN1993_App.CRect_Section innerPlateSection;
        
        //  Geometrische Eingabegrössen
        private double plateOffset;
        
        /// <summary>
        /// Length of each outer plate from the column face. outerPlateLeverArm, columnEdgeDistance
        /// and outerBoltLever all start from it, and DoOutput prints it with the general input.
        /// </summary>
        private double outerPlateLength;
        
        /// <summary>
        /// Outer plate height, the h of its section. The remaining end distance, the gross and net
        /// shear areas and the block shear path all grow linearly with it.
        /// </summary>
        private double outerPlateHeight;
        
        /// <summary>
        /// Outer plate thickness, the b of its section. Every outer plate area and the outer
        /// bearing call take it as the thickness of one plate, and the results are doubled
        /// afterwards for the two plates.
        /// </summary>
        private double outerPlateThickness;
        
        /// <summary>
        /// Yield strength of the outer plates. It is used for the gross shear check, the shear part
        /// of block tearing and the lever check.
        /// </summary>
        private double outerPlateYieldStrength;
        
        /// <summary>
        /// Ultimate strength of the outer plates. It is used for bearing, net shear and the tension
        /// part of block tearing.
        /// </summary>
        private double outerPlateUltimateStrength;
        
        /// <summary>
        /// Length of the inner plates from the column face. innerBoltLever and beamEdgeDistance
        /// both start from it, so a longer plate raises the bolt group eccentricity one for one.
        /// </summary>
        private double innerPlateLength;
        
        /// <summary>
        /// Inner plate height. It enters the remaining end distance, net shear, gross shear, block
        /// shear and the slenderness, and decides through the 2.73 test whether the inner lever
        /// check applies at all.
        /// </summary>
        private double innerPlateHeight;
        
        /// <summary>
        /// Inner plate thickness. The slenderness divides by its square, so halving it doubles the
        /// slenderness, and it also sets the t/0.15 limit that switches the buckling check on.
        /// </summary>
        private double innerPlateThickness;
        
        /// <summary>
        /// Yield strength of the inner plates. It is passed to Get_f_pLT and used for gross shear,
        /// block shear, the lever and the buckling resistance.
        /// </summary>
        private double innerPlateYieldStrength;
        
        /// <summary>
        /// Ultimate strength of the inner plates, used for both bearing directions, net shear and
        /// the tension part of block tearing.
        /// </summary>
        private double innerPlateUltimateStrength;
        
        
        //  außen- und innenliegende Schrauben
        private RALDATIA.Eurocode.EN1993_App.CBoltPattern outerBolts;
        
        /// <summary>
        /// Bolt pattern of the inner plates. Besides the copied counts and spacings, DoCalculate
        /// reads its BoltClass, A, A_s, IsShearPlaneInThread and Get_Sum_p_x directly, and DoOutput
        /// calls its Output.
        /// </summary>
        private RALDATIA.Eurocode.EN1993_App.CBoltPattern innerBolts;
        
        /// <summary>
        /// End distance e1 of the outer bolts from the top of the plate. It is the end distance in
        /// the outer plate bearing call and is subtracted from the height at the start of the block
        /// shear path.
        /// </summary>
        private double outerEndDistance;
        
        /// <summary>
        /// Edge distance e2 of the outer bolts from the free plate end. It is subtracted from the
        /// plate length for both outer levers, added for columnEdgeDistance, and sets the
        /// one-column tension area.
        /// </summary>
        private double outerEdgeDistance;
        
        
        //  Anzahl der Schrauben
        private int outerBoltRows;
        
        /// <summary>
        /// Number of outer bolt columns n2. Block tearing has a tension area formula only for 1 and
        /// 2 columns; other counts leave the tension area from an earlier call.
        /// </summary>
        private int outerBoltColumns;
        
        /// <summary>
        /// Total outer bolts n1·n2, for example 3 rows and 2 columns give 6. Bolt shear, plate
        /// bearing and support bearing all scale linearly with this count.
        /// </summary>
        private int outerBoltCount;
        
        /// <summary>
        /// First entry of p1, or NaN when the pattern has no row spacing. Later entries are
        /// ignored, so an uneven pitch list enters every check with its first value only.
        /// </summary>
        private double outerPitch;
        
        /// <summary>
        /// First entry of p2, or NaN when the pattern has no column spacing. A NaN gauge adds
        /// nothing to outerPlateLeverArm because of the IsNaN test there.
        /// </summary>
        private double outerGauge;
        
        private double outerSpareValue;
        
        /// <summary>
        /// Hole diameter d_0 of the outer bolts. It removes one hole per row from the net shear
        /// area and the stated hole fractions from the block tearing areas.
        /// </summary>
        private double outerHoleDiameter;
        
        /// <summary>
        /// Bolt diameter d of the outer bolts, passed to the outer plate bearing call and to every
        /// support bearing call.
        /// </summary>
        private double outerBoltDiameter;
        
        /// <summary>
        /// This value is only printed in DoOutput. The shear and bearing calls take the bolt class
        /// instead of this number.
        /// </summary>
        private double outerBoltUltimateStrength;
        
        /// <summary>
        /// Edge distance for bearing on the column flange. Only the Flange branch of the support
        /// bearing passes it; the web and lapped branches pass NaN in its place.
        /// </summary>
        private double columnEdgeDistance;
        
        private double outerRemainingEndDistance;
        
        /// <summary>
        /// Copied from the pattern's A and only printed. The outer bolt shear call reads
        /// outerBolts.A itself, so changing this field alters nothing in the calculation.
        /// </summary>
        private double outerWeldSize;
        
        /// <summary>
        /// Copied from the pattern's A_s and only printed. The outer bolt shear call reads
        /// outerBolts.A_s itself.
        /// </summary>
        private double outerPlateOverhang;
        
        /// <summary>
        /// End distance e1 of the inner bolts. beamEndDistance adds the plate offset to it, and it
        /// starts the inner plate block shear path.
        /// </summary>
        private double innerEndDistance;
        
        /// <summary>
        /// Edge distance e2 of the inner bolts. It shortens innerBoltLever and beamEdgeDistance,
        /// and the two inner plate bearing calls use it once as edge and once as end distance.
        /// </summary>
        private double innerEdgeDistance;
        
        /// <summary>
        /// Rows of inner bolts n1. Net shear removes one hole per row, the polar sum grows with its
        /// cube, and the two-column vertical share is dropped when it is 1.
        /// </summary>
        private int innerBoltRows;
        
        /// <summary>
        /// Columns of inner bolts n2. The bolt shear, both sets of bearing factors, the tension
        /// areas and the buckling lever each branch on whether it is 1, 2 or another value.
        /// </summary>
        private int innerBoltColumns;
        
        /// <summary>
        /// Total inner bolts n1·n2. It is the n in the direct 1/n share, in the single-column
        /// factor 6e/(p·n·(n+1)) and in the single-column shear formula.
        /// </summary>
        private int innerBoltCount;
        
        /// <summary>
        /// First inner pitch p1[0], or NaN when there is no row spacing.
        /// </summary>
        private double innerPitch;
        
        /// <summary>
        /// First inner gauge p2[0], or NaN when there is no column spacing.
        /// </summary>
        private double innerGauge;
        
        /// <summary>
        /// Σr² of the inner bolt group, computed once in SetTopBoltPattern. Only the two-column
        /// formulas divide by it, so it must be non-zero when there are two columns.
        /// </summary>
        private double innerBoltPolarSum;
        
        /// <summary>
        /// Inner hole diameter d_0, used for the net and tearing areas of the inner plates and of
        /// the beam web, and for all four inner bearing calls.
        /// </summary>
        private double innerHoleDiameter;
        
        /// <summary>
        /// Inner bolt diameter d, passed to both inner plate and both beam web bearing calls.
        /// </summary>
        private double innerBoltDiameter;
        
        /// <summary>
        /// Only printed. The inner shear and bearing calls use the bolt class instead.
        /// </summary>
        private double innerBoltUltimateStrength;
        
        /// <summary>
        /// Copied from the inner pattern's A and only printed; the inner shear call reads
        /// innerBolts.A.
        /// </summary>
        private double innerWeldSize;
        
        /// <summary>
        /// Copied from the inner pattern's A_s and only printed; the inner shear call reads
        /// innerBolts.A_s.
        /// </summary>
        private double innerPlateOverhang;
        
        /// <summary>
        /// Distance from the top of the beam to the first inner bolt row, less any top notch depth.
        /// With notches it is the end distance of the first beam web bearing call and the edge of
        /// the second one; it always starts the beam web block shear path.
        /// </summary>
        private double beamEndDistance;
        
        /// <summary>
        /// Edge distance of the inner bolts in the beam web. It serves as the edge in the first web
        /// bearing call and as the end in the second, and it sets the beam web tension area.
        /// </summary>
        private double beamEdgeDistance;
        
        /// <summary>
        /// What remains of the inner plate below the last bolt row. It is the end distance in the
        /// first inner bearing call and the edge distance in the second.
        /// </summary>
        private double innerRemainingEndDistance;
        
        private RALDATIA.Eurocode.EN1993_App.CRect_Section reinforcementSection;
        
        private double reinforcementThickness;
        
        /// <summary>
        /// Set from the aHeight argument of SetContactPlate. It caps the load spread length of the
        /// column web in compression and is the second plate value passed to the contact plate
        /// component in DoPrepare.
        /// </summary>
        private double contactPlateWidth;
        
        /// <summary>
        /// The h of the contact plate section, passed first to SetData_ContactPlate in DoPrepare.
        /// </summary>
        private double contactPlateHeight;
        
        /// <summary>
        /// The b of the contact plate section. It lengthens the load spread in the column web and
        /// is copied into compressionOffset on every DoCalculate.
        /// </summary>
        private double contactPlateThickness;
        
        /// <summary>
        /// The f_y of the contact plate section, passed as the last plate value to
        /// SetData_ContactPlate.
        /// </summary>
        private double contactPlateStrength;
        
        
        /// <summary>
        /// Filled only for the AllBolted configuration, one component per calculated load case.
        /// GetAllComponents and DoOutput enumerate it, and it stays empty for the other
        /// configurations.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, RALDATIA.Eurocode.Components.CColumnWebInShear_Cpnt> columnWebShear;
        
        /// <summary>
        /// Same rules as columnWebShear: one component per load case, AllBolted only, keyed by the
        /// load case index.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, RALDATIA.Eurocode.Components.CColumnWebInCompression_Cpnt> columnWebCompression;
        
        /// <summary>
        /// One slab reinforcement component per load case. Unlike the column web dictionaries it is
        /// filled in every configuration.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, RALDATIA.Eurocode.Components.CSlabReinforcement_Cpnt> slabReinforcement;
        
        /// <summary>
        /// Built and calculated once in DoPrepare with no load case input. Each DoCalculate reads
        /// its DesignResistance, and DoOutput prints it and its stiffness coefficient.
        /// </summary>
        private RALDATIA.Eurocode.Components.CBeamFlangeAndWebInCompression_Cpnt beamFlangeCompression;
        
        /// <summary>
        /// Built once in DoPrepare. DoCalculate reads F_CPC_Rd from it for every load case, and
        /// DoOutput prints it both in the General and in the Results section.
        /// </summary>
        private RALDATIA.Eurocode.Components.CContactPlateInCompression_Cpnt contactPlate;
        
        
        /// <summary>
        /// Lever arm z of the slab reinforcement. It is recomputed in each DoCalculate from
        /// geometry alone, so every load case gets the same value; the moment is force times z and
        /// the stiffness grows with z².
        /// </summary>
        private double slabLeverArm;
        
        /// <summary>
        /// Second lever arm, handed only to the column web shear component. It leaves out the slab
        /// depth and the stud spacing term.
        /// </summary>
        private double haunchLeverArm;
        
        private double outerBoltLever;
        
        /// <summary>
        /// Eccentricity e of the inner bolt group from the support. It drives the inner bolt shear
        /// reduction, all bearing factors, the inner lever and buckling checks and the clearance
        /// angle, so most inner results change with it.
        /// </summary>
        private double innerBoltLever;
        
        
        /// <summary>
        /// Column web shear resistance per load case, AllBolted only. It enters the compression
        /// minimum only when HasWebPanelShear holds for that load case.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, double> columnWebShearResistance;
        
        /// <summary>
        /// KFactor of the column web shear component per load case, used as its stiffness k in the
        /// flexibility sum.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, double> columnWebShearStiffness;
        
        /// <summary>
        /// Column web compression resistance per load case, AllBolted only. It is always a
        /// candidate in the AllBolted compression minimum.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, double> columnWebCompressionResistance;
        
        /// <summary>
        /// Stiffness k of the column web in compression per load case. Its inverse is always part
        /// of the AllBolted flexibility sum.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, double> columnWebCompressionStiffness;
        
        /// <summary>
        /// Resistance of the beam flange and web in compression. It is a single value rather than a
        /// dictionary, because its component carries no load case data.
        /// </summary>
        private double beamFlangeResistance;
        
        /// <summary>
        /// Slab reinforcement resistance per load case, the tension side of the joint force
        /// minimum.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, double> slabReinforcementResistance;
        
        /// <summary>
        /// Stiffness k_13 of the slab reinforcement per load case. Its inverse appears in both
        /// stiffness formulas that can give a non-zero result.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, double> slabReinforcementStiffness;
        
        /// <summary>
        /// Contact plate resistance, read again from the shared contact plate component in every
        /// DoCalculate.
        /// </summary>
        private double contactPlateResistance;
        
        private const double InfiniteResistance = System.Double.PositiveInfinity;
        
        /// <summary>
        /// Weakest compression component per load case. For AllBolted it is chosen from four
        /// candidates, otherwise only from the beam flange and the contact plate.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, double> compressionResistance;
        
        /// <summary>
        /// The smaller of slab reinforcement and compression resistance per load case. The moment
        /// resistance multiplies it by slabLeverArm.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, double> jointForceResistance;
        
        /// <summary>
        /// Moment resistance per load case. It is 0 for a joint that is neither AllBolted nor
        /// double-sided.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, double> momentResistance;
        
        /// <summary>
        /// Smallest of the nineteen shear component resistances per load case. The summary in
        /// DoOutput prints the entry of the first load case key.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, double> shearResistance;
        
        /// <summary>
        /// Initial stiffness per load case. Set_S_j_ini hands the same value to the base class
        /// directly after it is stored.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, double> initialStiffness;
        
        /// <summary>
        /// Initial stiffness divided by 1.5 per load case, or 0 where the initial stiffness is 0.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, double> secantStiffness;
        
        
        /// <summary>
        /// 1-based index of the governing entry in the shear resistance array, or 0 when none
        /// matched. It is a single field, so after all load cases it holds the mode of the last
        /// DoCalculate call.
        /// </summary>
        private int governingShearMode;
        
        /// <summary>
        /// Inner plate height used by the plate height check and the clearance angle. It is set
        /// only when that check runs.
        /// </summary>
        private double checkedPlateHeight;
        
        /// <summary>
        /// Rotation clearance angle, or positive infinity when the lever exceeds the diagonal. It
        /// is assigned only in the construction or lapped single-sided branch and otherwise keeps
        /// its last value.
        /// </summary>
        private double clearanceAngle;
        
        /// <summary>
        /// Copy of the contact plate thickness, set at the start of the geometry step in
        /// DoCalculate. It shortens the lever in the clearance angle, reduces beamEdgeDistance and
        /// is passed to the notched beam component.
        /// </summary>
        private double compressionOffset;
        
        /// <summary>
        /// Beam height left below the inner plates. In the clearance geometry it is added to half
        /// the plate height.
        /// </summary>
        private double plateGap;
        
        
        /// <summary>
        /// Check that the inner plate height does not exceed d_b. It is null until the construction
        /// or lapped single-sided branch creates it, and DoOutput prints its details only when it
        /// exists.
        /// </summary>
        private RALDATIA.Library.Calculation.CCheckRes plateHeightCheck;
        
        /// <summary>
        /// Total outer bolt shear resistance: 1.6 times the bolt count times the single-bolt value.
        /// Example: 6 bolts at 90 give 1.6·6·90 = 864.
        /// </summary>
        private double outerBoltShearResistance;
        
        /// <summary>
        /// Shear resistance of one outer bolt, as returned by F_v_Rd.
        /// </summary>
        private double outerBoltShearSingle;
        
        /// <summary>
        /// Intermediate results of the outer bolt shear call. DoOutput prints one named entry from
        /// it, and it is replaced in every DoCalculate.
        /// </summary>
        private RALDATIA.Library.Calculation.CCalcRess outerBoltShearResults;
        
        /// <summary>
        /// Outer plate bearing for both plates and all bolts, twice the bolt count times the single
        /// value.
        /// </summary>
        private double outerPlateBearingResistance;
        
        /// <summary>
        /// Bearing resistance of one bolt in one outer plate, as returned by F_b_Rd.
        /// </summary>
        private double outerPlateBearingSingle;
        
        /// <summary>
        /// Intermediate results of the outer plate bearing call. DoOutput prints two named entries
        /// from it.
        /// </summary>
        private RALDATIA.Library.Calculation.CCalcRess outerPlateBearingResults;
        
        /// <summary>
        /// Bearing of the outer bolts in the supporting member. It is twice the bolt count times
        /// the single value, halved again for double-sided joints.
        /// </summary>
        private double supportBearingResistance;
        
        /// <summary>
        /// Bearing resistance per outer bolt in the support element that supportBearingCase names.
        /// </summary>
        private double supportBearingSingle;
        
        /// <summary>
        /// Intermediate results of the support bearing call. It is null until one of the three
        /// support branches in DoCalculate runs, and DoOutput prints three entries from it.
        /// </summary>
        private RALDATIA.Library.Calculation.CCalcRess supportBearingResults;
        
        /// <summary>
        /// Which support element the outer bolts bear on. As an enum field it starts as Flange, the
        /// first value, until a support branch in DoCalculate assigns it; DoOutput chooses its
        /// input lines from it.
        /// </summary>
        private BeamToColumnJoint3.BoltRowCase supportBearingCase;
        
        /// <summary>
        /// Gross shear resistance of the two outer plates, including the 1.27 reduction.
        /// </summary>
        private double outerPlateBendingResistance;
        
        /// <summary>
        /// Net shear resistance of the two outer plates.
        /// </summary>
        private double outerPlateNetShearResistance;
        
        /// <summary>
        /// Net shear area of one outer plate, t·(h − rows·d0).
        /// </summary>
        private double outerPlateNetShearArea;
        
        /// <summary>
        /// Block tearing resistance of both outer plates, twice outerPlateBlockTearingSingle.
        /// </summary>
        private double outerPlateBlockTearingResistance;
        
        /// <summary>
        /// Tension area Ant of one outer plate for block tearing. It is set only for one or two
        /// bolt columns.
        /// </summary>
        private double outerPlateTensionArea;
        
        /// <summary>
        /// Shear area Anv of one outer plate for block tearing.
        /// </summary>
        private double outerPlateBlockShearArea;
        
        /// <summary>
        /// Block tearing resistance of a single outer plate, before doubling.
        /// </summary>
        private double outerPlateBlockTearingSingle;
        
        /// <summary>
        /// Shear force the two outer plates can carry at their lever arm in elastic bending.
        /// </summary>
        private double outerPlateLeverResistance;
        
        /// <summary>
        /// Lever arm of the outer plate bending check: plate length less edge distance plus half a
        /// gauge.
        /// </summary>
        private double outerPlateLeverArm;
        
        /// <summary>
        /// Elastic section modulus b·h²/6 of one outer plate, set in SetSectionData.
        /// </summary>
        private double outerPlateSectionModulus;
        
        /// <summary>
        /// Shear resistance of the whole inner bolt group under the eccentricity innerBoltLever.
        /// Example for two columns, e = 60, g = 80, p = 60, 3 rows, Σr² = 24000, n = 6 and a single
        /// value of 100: the horizontal share is 0.1 + 0.1667, the vertical 0.15, the root ≈ 0.306,
        /// and the result 2·100/0.306 ≈ 654.
        /// </summary>
        private double innerBoltShearResistance;
        
        /// <summary>
        /// Shear resistance of one inner bolt, as returned by F_v_Rd.
        /// </summary>
        private double innerBoltShearSingle;
        
        /// <summary>
        /// Intermediate results of the inner bolt shear call. DoOutput prints one named entry from
        /// it.
        /// </summary>
        private RALDATIA.Library.Calculation.CCalcRess innerBoltShearResults;
        
        /// <summary>
        /// Moment share added to the direct 1/n share in the first bearing direction. For column
        /// counts other than 1 and 2 it stays −1/n, which cancels the direct share.
        /// </summary>
        private double innerPlateFactorX;
        
        /// <summary>
        /// Moment share in the second bearing direction. It is 0 unless there are one or two
        /// columns, and for two columns also more than one row.
        /// </summary>
        private double innerPlateFactorY;
        
        /// <summary>
        /// Bearing resistance of the two inner plates from the two-direction interaction.
        /// </summary>
        private double innerPlateBearingResistance;
        
        /// <summary>
        /// Bearing resistance of one bolt in one inner plate in the first direction.
        /// </summary>
        private double innerPlateBearingX;
        
        /// <summary>
        /// Bearing resistance of one bolt in one inner plate in the second direction, with end and
        /// edge, and pitch and gauge, swapped.
        /// </summary>
        private double innerPlateBearingY;
        
        /// <summary>
        /// Intermediate results of the first inner plate bearing call. DoOutput prints two named
        /// entries from it.
        /// </summary>
        private RALDATIA.Library.Calculation.CCalcRess innerPlateBearingResultsX;
        
        /// <summary>
        /// Intermediate results of the second inner plate bearing call. DoOutput prints three named
        /// entries from it.
        /// </summary>
        private RALDATIA.Library.Calculation.CCalcRess innerPlateBearingResultsY;
        
        /// <summary>
        /// First-direction moment share for the beam web, computed in the same way as
        /// innerPlateFactorX.
        /// </summary>
        private double beamWebFactorX;
        
        /// <summary>
        /// Second-direction moment share for the beam web, computed in the same way as
        /// innerPlateFactorY.
        /// </summary>
        private double beamWebFactorY;
        
        /// <summary>
        /// Bearing resistance of the beam web, one ply, not doubled.
        /// </summary>
        private double beamWebBearingResistance;
        
        /// <summary>
        /// Bearing resistance of one bolt in the beam web in the first direction.
        /// </summary>
        private double beamWebBearingX;
        
        /// <summary>
        /// Bearing resistance of one bolt in the beam web in the second direction.
        /// </summary>
        private double beamWebBearingY;
        
        /// <summary>
        /// Intermediate results of the first beam web bearing call, printed in DoOutput.
        /// </summary>
        private RALDATIA.Library.Calculation.CCalcRess beamWebBearingResultsX;
        
        /// <summary>
        /// Intermediate results of the second beam web bearing call, printed in DoOutput.
        /// </summary>
        private RALDATIA.Library.Calculation.CCalcRess beamWebBearingResultsY;
        
        /// <summary>
        /// Gross shear resistance of the two inner plates, using the same formula as the outer
        /// plates.
        /// </summary>
        private double innerPlateBendingResistance;
        
        /// <summary>
        /// Net shear resistance of the two inner plates.
        /// </summary>
        private double innerPlateNetShearResistance;
        
        /// <summary>
        /// Net shear area of one inner plate, t·(h − rows·d0).
        /// </summary>
        private double innerPlateNetShearArea;
        
        /// <summary>
        /// Block tearing resistance of both inner plates.
        /// </summary>
        private double innerPlateBlockTearingResistance;
        
        /// <summary>
        /// Block tearing resistance of one inner plate, before doubling.
        /// </summary>
        private double innerPlateBlockTearingSingle;
        
        /// <summary>
        /// Tension area of one inner plate for block tearing. It is set only for one or two
        /// columns.
        /// </summary>
        private double innerPlateTensionArea;
        
        /// <summary>
        /// Shear area of one inner plate for block tearing.
        /// </summary>
        private double innerPlateBlockShearArea;
        
        /// <summary>
        /// Lever resistance of the two inner plates, or positive infinity when the plate height is
        /// at least 2.73·e.
        /// </summary>
        private double innerPlateLeverResistance;
        
        /// <summary>
        /// Elastic section modulus of one inner plate, b·h²/6, set in SetSectionData.
        /// </summary>
        private double innerPlateSectionModulus;
        
        /// <summary>
        /// Lateral torsional buckling resistance of the inner plates. It falls back to the lever
        /// resistance when the buckling lever is short.
        /// </summary>
        private double innerPlateBucklingResistance;
        
        /// <summary>
        /// Lever for the buckling check: e, less half a gauge when there are two columns.
        /// </summary>
        private double innerPlateBucklingLever;
        
        /// <summary>
        /// Slenderness of the inner plate from its buckling lever, height and thickness.
        /// </summary>
        private double innerPlateSlenderness;
        
        /// <summary>
        /// Reduced strength returned by Get_f_pLT for that slenderness.
        /// </summary>
        private double innerPlateBucklingStrength;
        
        /// <summary>
        /// Plastic shear resistance of the beam web.
        /// </summary>
        private double beamWebShearResistance;
        
        /// <summary>
        /// Shear area of the beam: A_v, or the value from Get_A_v_Notched when there are notches.
        /// </summary>
        private double beamShearArea;
        
        /// <summary>
        /// Net shear resistance of the beam web, using the ultimate strength and γM2.
        /// </summary>
        private double beamWebNetShearResistance;
        
        /// <summary>
        /// beamShearArea less one hole per inner bolt row through the web thickness.
        /// </summary>
        private double beamNetShearArea;
        
        /// <summary>
        /// Block tearing resistance of the beam web.
        /// </summary>
        private double beamWebBlockTearingResistance;
        
        /// <summary>
        /// Tension area of the beam web for block tearing. It is set only for one or two columns.
        /// </summary>
        private double beamWebTensionArea;
        
        /// <summary>
        /// Shear area of the beam web for block tearing.
        /// </summary>
        private double beamWebBlockShearArea;
        
        /// <summary>
        /// Notched section component. It is created in DoCalculate only when Notches is set;
        /// otherwise it keeps whatever an earlier call left, initially null.
        /// </summary>
        private RALDATIA.Eurocode.Components.NotchedBeamSectionInBendingAndShear_Cpnt notchedBeam;
        
        /// <summary>
        /// V_Rd of the notched beam component, or positive infinity without notches.
        /// </summary>
        private double notchedBeamResistance;
        
        /// <summary>
        /// Per-load-case dictionaries are keyed by load case index and filled only in DoCalculate.
        /// </summary>
        internal BeamToColumnJoint3(string aName, string aDescription, CMessages aMessages) : 
                base(aName, aDescription, aMessages) {
            // All dictionaries start empty here. DoCalculate adds one entry per load case with
            // Add, and GetAllComponents can run before any entry exists.
            this.columnWebShear = new System.Collections.Generic.Dictionary<int, RALDATIA.Eurocode.Components.CColumnWebInShear_Cpnt>();
            this.columnWebCompression = new System.Collections.Generic.Dictionary<int, RALDATIA.Eurocode.Components.CColumnWebInCompression_Cpnt>();
            this.slabReinforcement = new System.Collections.Generic.Dictionary<int, RALDATIA.Eurocode.Components.CSlabReinforcement_Cpnt>();
            this.columnWebShearResistance = new System.Collections.Generic.Dictionary<int, double>();
            this.columnWebShearStiffness = new System.Collections.Generic.Dictionary<int, double>();
            this.columnWebCompressionResistance = new System.Collections.Generic.Dictionary<int, double>();
            this.columnWebCompressionStiffness = new System.Collections.Generic.Dictionary<int, double>();
            this.slabReinforcementResistance = new System.Collections.Generic.Dictionary<int, double>();
            this.slabReinforcementStiffness = new System.Collections.Generic.Dictionary<int, double>();
            this.compressionResistance = new System.Collections.Generic.Dictionary<int, double>();
            this.jointForceResistance = new System.Collections.Generic.Dictionary<int, double>();
            this.momentResistance = new System.Collections.Generic.Dictionary<int, double>();
            this.shearResistance = new System.Collections.Generic.Dictionary<int, double>();
            this.initialStiffness = new System.Collections.Generic.Dictionary<int, double>();
            this.secantStiffness = new System.Collections.Generic.Dictionary<int, double>();
            // Registers four data sections. Each key is the one that one of SetSectionData,
            // SetBottomBoltPattern, SetTopBoltPattern and SetContactPlate later passes to
            // Set_DataSection, in that order.
            base.Add_DataSection(ResourceLoader.arr(54750), CCalculation.EAction.Beam);
            base.Add_DataSection(ResourceLoader.arr(29790), CCalculation.EAction.Beam);
            base.Add_DataSection(ResourceLoader.arr(29815), CCalculation.EAction.Beam);
            base.Add_DataSection(ResourceLoader.arr(29840), CCalculation.EAction.Beam);
        }
        
        /// <summary>
        /// The outer plates (bolted to the column; b is the thickness, h the height) and the inner
        /// plates (bolted to the beam web), their lengths from the column face, and the offset of
        /// the plates below the top of the beam.
        /// </summary>
        internal void SetSectionData(RALDATIA.Eurocode.EN1993_App.CRect_Section aOuterPlate, double aOuterLength,
            RALDATIA.Eurocode.EN1993_App.CRect_Section aInnerPlate, double aInnerLength, double aPlateOffset) {
            // b is read as plate thickness and h as plate height everywhere below. Passing a
            // section with the two sides exchanged exchanges every area and modulus derived from
            // it.
            this.outerPlateSection = aOuterPlate;
            this.outerPlateThickness = aOuterPlate.b;
            this.outerPlateHeight = aOuterPlate.h;
            this.outerPlateYieldStrength = aOuterPlate.f_y;
            this.outerPlateUltimateStrength = aOuterPlate.f_u;
            this.outerPlateLength = aOuterLength;
            // Elastic modulus of one plate bent about its height. Example: b = 10 and h = 200 give
            // 10·40000/6 ≈ 66667. It feeds the outer plate lever resistance.
            this.outerPlateSectionModulus = aOuterPlate.b * aOuterPlate.h * aOuterPlate.h / 6d;
            this.innerPlateSection = aInnerPlate;
            this.innerPlateThickness = aInnerPlate.b;
            this.innerPlateHeight = aInnerPlate.h;
            this.innerPlateYieldStrength = aInnerPlate.f_y;
            this.innerPlateUltimateStrength = aInnerPlate.f_u;
            this.innerPlateLength = aInnerLength;
            // The same modulus for the inner plate, used by the inner lever and buckling checks.
            // Example: b = 10 and h = 150 give 37500.
            this.innerPlateSectionModulus = aInnerPlate.b * aInnerPlate.h * aInnerPlate.h / 6d;
            // Offset of the inner plates below the beam top. beamEndDistance and plateGap are both
            // built from it.
            this.plateOffset = aPlateOffset;
            // Passes the first of the keys registered in the constructor.
            base.Set_DataSection(ResourceLoader.arr(54750));
        }

        /// <summary>
        /// The bolts of the outer plates in the column (n1 rows at p1, n2 columns at p2; e1 the end
        /// distance from the top of the plate, e2 the edge distance from the free end).
        /// </summary>
        internal void SetBottomBoltPattern(RALDATIA.Eurocode.EN1993_App.CBoltPattern aBolts, double e1, double e2) {
            // The pattern object is kept because DoCalculate reads its BoltClass, A, A_s,
            // IsShearPlaneInThread and Get_Sum_p_x, and DoOutput calls its Output.
            this.outerBolts = aBolts;
            this.outerEndDistance = e1;
            this.outerEdgeDistance = e2;
            this.outerBoltRows = aBolts.n1;
            this.outerBoltColumns = aBolts.n2;
            // Bolt count as rows times columns. Example: n1 = 3 and n2 = 2 give 6.
            this.outerBoltCount = aBolts.n1 * aBolts.n2;
            // A pattern with an empty p1 gives NaN here. That NaN reaches the outer bearing call
            // as the pitch, and (rows − 1)·NaN in the remaining end distance stays NaN even with
            // one row.
            this.outerPitch = aBolts.p1.Length != 0 ? aBolts.p1[0] : double.NaN;
            this.outerGauge = aBolts.p2.Length != 0 ? aBolts.p2[0] : double.NaN;
            this.outerBoltDiameter = aBolts.d;
            this.outerHoleDiameter = aBolts.d_0;
            // The value is only printed; the outer bolt shear and bearing calls work from the bolt
            // class.
            this.outerBoltUltimateStrength = RALDATIA.Eurocode.EN1993_1_8.GetBoltUltimateStrength(aBolts.BoltClass, null);
            this.outerWeldSize = aBolts.A;
            this.outerPlateOverhang = aBolts.A_s;
            // Passes the second key registered in the constructor.
            base.Set_DataSection(ResourceLoader.arr(29790));
        }

        /// <summary>
        /// The bolts of the inner plates in the beam web (as SetBottomBoltPattern), with the polar
        /// sum of the group (as CCalc_FP.SetBoltData).
        /// </summary>
        internal void SetTopBoltPattern(RALDATIA.Eurocode.EN1993_App.CBoltPattern aBolts, double e1, double e2) {
            // Mirrors SetBottomBoltPattern for the inner bolts. The only extra value it derives is
            // the polar sum.
            this.innerBolts = aBolts;
            this.innerEndDistance = e1;
            this.innerEdgeDistance = e2;
            this.innerBoltRows = aBolts.n1;
            this.innerBoltColumns = aBolts.n2;
            this.innerBoltCount = aBolts.n1 * aBolts.n2;
            this.innerPitch = aBolts.p1.Length != 0 ? aBolts.p1[0] : double.NaN;
            this.innerGauge = aBolts.p2.Length != 0 ? aBolts.p2[0] : double.NaN;
            // For two columns this is Σr² of the group: n1·g²/2 from the columns plus
            // n1(n1²−1)·p²/6 from the rows. Example: 3 rows, g = 80 and p = 60 give 9600 + 14400 =
            // 24000, the same as summing x² + y² over the six bolts. A NaN gauge or pitch
            // contributes 0.
            this.innerBoltPolarSum = (double.IsNaN(this.innerGauge) ? 0d : this.innerBoltRows / 2d * this.innerGauge * this.innerGauge)
                + (double.IsNaN(this.innerPitch) ? 0d : 1d / 6d * this.innerBoltRows * (this.innerBoltRows * this.innerBoltRows - 1) * this.innerPitch * this.innerPitch);
            this.innerBoltDiameter = aBolts.d;
            this.innerHoleDiameter = aBolts.d_0;
            this.innerBoltUltimateStrength = RALDATIA.Eurocode.EN1993_1_8.GetBoltUltimateStrength(aBolts.BoltClass, null);
            this.innerWeldSize = aBolts.A;
            this.innerPlateOverhang = aBolts.A_s;
            // Passes the third key registered in the constructor.
            base.Set_DataSection(ResourceLoader.arr(29815));
        }

        /// <summary>
        /// The contact plate below the beam: b is its thickness, h its width; aHeight its height.
        /// </summary>
        internal void SetContactPlate(RALDATIA.Eurocode.EN1993_App.CRect_Section aContactPlate, double aHeight) {
            // The section is stored in reinforcementSection. The contact plate values used later
            // are the scalar copies taken below.
            this.reinforcementSection = aContactPlate;
            this.contactPlateThickness = aContactPlate.b;
            this.contactPlateHeight = aContactPlate.h;
            this.contactPlateStrength = aContactPlate.f_y;
            // The aHeight argument is stored as contactPlateWidth. That width caps the web
            // compression load spread and is the second plate value in DoPrepare.
            this.contactPlateWidth = aHeight;
            base.Set_DataSection(ResourceLoader.arr(29840));
        }

        /// <summary>
        /// The component list is returned in a fixed order: column web shear per load case, then
        /// web compression, then beam flange, contact plate and slab reinforcement.
        /// beamFlangeCompression and contactPlate exist only after DoPrepare, so calling this
        /// earlier adds nulls.
        /// </summary>
        protected override CComponent[] GetAllComponents() {
            // Before any DoCalculate call the three dictionaries are empty, so the array holds
            // only the two DoPrepare components, or nulls if DoPrepare has not run.
            System.Collections.Generic.List<CComponent> components = new System.Collections.Generic.List<CComponent>();
            System.Collections.Generic.Dictionary<int, RALDATIA.Eurocode.Components.CColumnWebInShear_Cpnt>.Enumerator webShearEnumerator = this.columnWebShear.GetEnumerator();
            {
                // One entry per calculated load case, in the dictionary's enumeration order.
                while (webShearEnumerator.MoveNext()) {
                    System.Collections.Generic.KeyValuePair<int, RALDATIA.Eurocode.Components.CColumnWebInShear_Cpnt> webShearEntry = webShearEnumerator.Current;
                    components.Add(webShearEntry.Value);
                }
            }
            System.Collections.Generic.Dictionary<int, RALDATIA.Eurocode.Components.CColumnWebInCompression_Cpnt>.Enumerator webCompressionEnumerator = this.columnWebCompression.GetEnumerator();
            {
                // Column web compression components follow all column web shear components, not
                // interleaved by load case.
                while (webCompressionEnumerator.MoveNext()) {
                    System.Collections.Generic.KeyValuePair<int, RALDATIA.Eurocode.Components.CColumnWebInCompression_Cpnt> webCompressionEntry = webCompressionEnumerator.Current;
                    components.Add(webCompressionEntry.Value);
                }
            }
            // These two are added once rather than per load case, because every load case shares
            // them.
            components.Add(this.beamFlangeCompression);
            components.Add(this.contactPlate);
            System.Collections.Generic.Dictionary<int, RALDATIA.Eurocode.Components.CSlabReinforcement_Cpnt>.Enumerator slabEnumerator = this.slabReinforcement.GetEnumerator();
            {
                // Slab components come last, one per calculated load case, in every configuration.
                while (slabEnumerator.MoveNext()) {
                    System.Collections.Generic.KeyValuePair<int, RALDATIA.Eurocode.Components.CSlabReinforcement_Cpnt> slabEntry = slabEnumerator.Current;
                    components.Add(slabEntry.Value);
                }
            }
            return components.ToArray();
        }
        
        /// <summary>
        /// The compression components that do not depend on the load case are built here once. Both
        /// sections are required, and missing either one raises a CException.
        /// </summary>
        protected override void DoPrepare() {
            // The base preparation runs first. BeamSection and ColumnSection are tested only
            // afterwards.
            base.DoPrepare();
            if ((((object)(this.BeamSection) != null) 
                        && ((object)(this.ColumnSection) != null))) {
                // Created with the shared log fLog and an empty description.
                this.beamFlangeCompression = new RALDATIA.Eurocode.Components.CBeamFlangeAndWebInCompression_Cpnt(ResourceLoader.arr(29865), "", this.fLog);
                // The second argument 0 is passed as given, since the component takes no load case
                // input.
                this.beamFlangeCompression.SetData_Beam_IH(this.BeamSection, 0);
                this.beamFlangeCompression.SetData_SafetyFactors(this.fGamma_M0);
                // Calculated here, once. Every DoCalculate only reads DesignResistance from it, so
                // all load cases share one beam flange value.
                this.beamFlangeCompression.Calculate();
                this.contactPlate = new RALDATIA.Eurocode.Components.CContactPlateInCompression_Cpnt(ResourceLoader.arr(29874), "", this.fLog);
                // The contact plate gets the column, encasement, bottom stiffener flag, stiffener
                // width and joint configuration first, then the beam, then the plate dimensions.
                this.contactPlate.SetData_SuppMember_IH(this.ColumnSection, this.IsEncased, this.IsBottomStiff, this.b_st, this.JointConfig);
                this.contactPlate.SetData_Beam_IH(this.BeamSection);
                // The argument order is the h of the contact plate section, then the aHeight value
                // stored as contactPlateWidth, then thickness and strength.
                this.contactPlate.SetData_ContactPlate(this.contactPlateHeight, this.contactPlateWidth, this.contactPlateThickness, this.contactPlateStrength);
                this.contactPlate.SetData_SafetyFactors(this.fGamma_M0);
                return;
            }
            // Reached only when either section is null.
            throw new CException(ResourceLoader.arr(1618));
        }
        
        /// <summary>
        /// Adds nothing to the base class data check.
        /// </summary>
        protected override void DoDataCheck() {
            base.DoDataCheck();
        }
        
        /// <summary>
        /// Runs one load case aLc in three stages. First the compression, column web and slab
        /// springs give the joint force, moment and stiffness. Then the plate geometry gives
        /// levers, distances and the clearance check. Finally nineteen shear component resistances
        /// give the joint shear resistance and its governing mode. Per-case values go into
        /// dictionaries and MainResults, while the shear and geometry scalars are overwritten on
        /// each call.
        /// </summary>
        protected override void DoCalculate(int aLc) {
            // Young's modulus in Pa. The same literal is passed separately to the column web shear
            // component, so a change here does not reach that component.
            double youngsModulus = 210000000000;
            // The lever arm runs from the middle of the column flange through the column depth,
            // then up through slab and haunch, less the stud spacing term. Example: column depth
            // 0.3, flange 0.02, slab 0.12, haunch 0.05, stud term 0.03 gives 0.29 + 0.14 = 0.43.
            // Moment resistance and initial stiffness both use this value; the stiffness depends
            // on its square.
            this.slabLeverArm = ((this.h_b - (0.5 * this.t_f_b)) 
                        + (this.SlabDepth + (this.SlabHaunchHeight - this.a_cs)));
            // The haunch lever arm is passed only to the column web shear component. The moment
            // and stiffness below use slabLeverArm.
            this.haunchLeverArm = ((this.h_b - (0.5 * this.t_f_b)) 
                        + this.SlabHaunchHeight);
            RALDATIA.Eurocode.Components.CSlabReinforcement_Cpnt slabComponent;
            double[] shearResistances;
            RALDATIA.Library.Calculation.CCalcRess mainResults;
            // Only the all-bolted joint models the column web as springs. Other configurations
            // skip both column web components, and their dictionaries get no entry for this load
            // case.
            if ((this.JointConfig == RALDATIA.Eurocode.Components.EJointConfig2.AllBolted)) {
                // A new component per load case, since Beta and N_j_c2_Ed depend on aLc.
                RALDATIA.Eurocode.Components.CColumnWebInShear_Cpnt webShear = new RALDATIA.Eurocode.Components.CColumnWebInShear_Cpnt(ResourceLoader.arr(29924), "", this.fLog);
                // Each per-load-case dictionary uses Add, so DoCalculate must run once per load
                // case on a fresh instance. Calling it a second time for the same aLc throws on
                // the duplicate key.
                this.columnWebShear.Add(aLc, webShear);
                // Both lever arms go in, slabLeverArm before haunchLeverArm. The four flags are
                // passed as given.
                webShear.SetData_General(this.Beta(aLc), this.slabLeverArm, this.haunchLeverArm, this.N_j_c2_Ed(aLc), true, true, false, true);
                webShear.SetData_Column_IH(this.ColumnSection, this.IsTopOfColumn, this.IsEncased, this.f_ck_c, this.E_cm_c, 210000000000);
                // Stiffener and web plate data come from base class properties that do not depend
                // on the load case.
                webShear.SetData_Stiffener(this.IsBottomStiff, this.IsTopStiff, this.IsDiagStiff, this.t_st, this.b_st, this.e_st, this.f_y_st, this.d_st, this.a_w_st);
                webShear.SetData_WebPlates(this.IsLeftWebPlate, this.IsRightWebPlate, this.t_wp, this.a_w_wp, this.WebPlateStyle);
                webShear.SetData_SafetyFactors(this.fGamma_M0, this.fGamma_M2, this.fGamma_c);
                // Calculate runs after all SetData calls, and the resistance and KFactor are read
                // only after it.
                webShear.Calculate();
                // F_CWS_Rd_final is stored as the resistance. KFactor becomes the stiffness k in
                // the flexibility sum.
                this.columnWebShearResistance.Add(aLc, webShear.F_CWS_Rd_final);
                this.columnWebShearStiffness.Add(aLc, webShear.KFactor);
                // Built per load case because SetLoading below takes the stresses of aLc.
                RALDATIA.Eurocode.Components.CColumnWebInCompression_Cpnt webCompression = new RALDATIA.Eurocode.Components.CColumnWebInCompression_Cpnt(ResourceLoader.arr(29931), "", this.fLog);
                this.columnWebCompression.Add(aLc, webCompression);
                // The load spread length for the web in compression is flange thickness plus
                // contact plate thickness, capped at the contact plate width. Example: 20 + 15 =
                // 35 against a width of 30 gives 30.
                webCompression.SetData_General(Math.Min((this.t_f_b + this.contactPlateThickness), this.contactPlateWidth), this.Beta(aLc), true, false, false);
                // Beam section first, then column section. NaN fills the values this joint does
                // not supply.
                webCompression.SetData_Beam_IH(this.BeamSection);
                webCompression.SetData_Column_IH(this.ColumnSection, false, System.Double.NaN, this.IsEncased, this.f_ck_c, this.E_cm_c);
                webCompression.SetData_Stiffener(this.IsBottomStiff, this.t_st, this.b_st, this.e_st, this.f_y_st, this.a_w_st, System.Double.NaN, System.Double.NaN);
                webCompression.SetData_WebPlates(this.IsLeftWebPlate, this.IsRightWebPlate, this.t_wp, this.a_w_wp, this.WebPlateStyle);
                webCompression.SetData_SafetyFactors(this.fGamma_M0, this.fGamma_M1, this.fGamma_c, System.Double.NaN);
                // The two stress values for this load case are, besides Beta, the only load case
                // input of this component.
                webCompression.SetLoading(this.sigma_com_a_Ed(aLc), this.sigma_com_c_Ed(aLc));
                webCompression.Calculate();
                this.columnWebCompressionResistance.Add(aLc, webCompression.F_CWC_Rd_final);
                // InitialStiffness of the component is its k in the flexibility sum.
                this.columnWebCompressionStiffness.Add(aLc, webCompression.InitialStiffness);
            }
            // beamFlangeCompression and contactPlate are built once in DoPrepare and hold no load
            // case data. Their resistances are read straight into scalar fields, and the last load
            // case leaves the final value.
            this.beamFlangeResistance = this.beamFlangeCompression.DesignResistance;
            // Created for every configuration, so slabReinforcement and its resistance and
            // stiffness dictionaries have an entry for each calculated load case.
            slabComponent = new RALDATIA.Eurocode.Components.CSlabReinforcement_Cpnt(ResourceLoader.arr(1759), "", this.fLog);
            this.slabReinforcement.Add(aLc, slabComponent);
            // Beta, both design moments for aLc and the joint configuration go in; the last flag
            // is false.
            slabComponent.SetData_General(this.Beta(aLc), this.IsDoubleSided, this.JointConfig, this.M_Ed(aLc), this.M_Ed_other(aLc), false);
            slabComponent.SetData_SupportingMember(this.ColumnSection);
            slabComponent.SetData_Beam(this.BeamSection);
            // The slab gets two lever arms: one from the column mid-depth and one from the middle
            // of the column flange, each raised by slab height less the stud spacing term.
            slabComponent.SetData_Slab(this.SlabSection, System.Double.NaN, ((this.h_b / 2) 
                                + (this.SlabSection.h - this.a_cs)), ((this.h_b - (this.t_f_b / 2)) 
                                + (this.SlabSection.h - this.a_cs)));
            // Concrete and reinforcement safety factors, in that order.
            slabComponent.SetData_SafetyFactors(this.fGamma_c, this.fGamma_s);
            slabComponent.Calculate();
            // F_SRT_Rd is the tension side resistance, and k_13 is the slab stiffness coefficient.
            this.slabReinforcementResistance.Add(aLc, slabComponent.F_SRT_Rd);
            this.slabReinforcementStiffness.Add(aLc, slabComponent.k_13);
            // Read from the shared instance built in DoPrepare, so every load case gets the same
            // contact plate value.
            this.contactPlateResistance = this.contactPlate.F_CPC_Rd;
            //  Berechnung der effektiven Feder
            if ((this.JointConfig == RALDATIA.Eurocode.Components.EJointConfig2.AllBolted)) {
                // For the bolted joint the compression side is the weakest of column web shear,
                // column web compression, beam flange and contact plate. The column web shear term
                // is replaced by positive infinity when HasWebPanelShear is false for this load case, which
                // removes it from the minimum without changing the array length.
                this.compressionResistance.Add(aLc, CMathHelper.MinValue(new double[] {
                                    this.HasWebPanelShear(aLc) ? (columnWebShearResistance[aLc]) : (System.Double.PositiveInfinity), 
                                    columnWebCompressionResistance[aLc], 
                                    beamFlangeResistance, 
                                    contactPlateResistance}));
                // Tension and compression act in series, so the weaker governs. Example: slab 400
                // and compression 350 give 350, and with z = 0.43 the moment becomes 350·0.43 =
                // 150.5.
                this.jointForceResistance.Add(aLc, CMathHelper.MinValue(new double[] {
                                    slabReinforcementResistance[aLc], 
                                    compressionResistance[aLc]}));
                // Moment resistance is the joint force times the same lever arm that is squared in
                // the stiffness.
                this.momentResistance.Add(aLc, (jointForceResistance[aLc] * slabLeverArm));
                // Initial stiffness is E·z² divided by the sum of the component flexibilities 1/k.
                // The column web shear spring adds its flexibility only when HasWebPanelShear holds, which
                // matches the resistance minimum above. Example: E = 2.1e11, z = 0.5 and k values
                // 0.004, 0.006 and 0.012 give flexibilities 250 + 166.7 + 83.3 = 500, so S =
                // 2.1e11·0.25/500 = 1.05e8. A zero stiffness from any included component makes its
                // flexibility infinite and the stiffness zero.
                this.initialStiffness.Add(aLc, (youngsModulus * slabLeverArm * slabLeverArm 
                                / ((this.HasWebPanelShear(aLc) ? (1d / columnWebShearStiffness[aLc]) : (0d)) 
                                + (1d / columnWebCompressionStiffness[aLc]) 
                                + (1d / slabReinforcementStiffness[aLc]))));
                // The secant stiffness is the initial stiffness divided by a fixed ratio of 1.5.
                // The report pairs it with two thirds of the moment resistance, which is the same
                // 1/1.5 factor. Change both together.
                double stiffnessRatio = 1.5;
                // Example: an initial stiffness of 1.05e8 gives a secant stiffness of 7.0e7.
                this.secantStiffness.Add(aLc, (initialStiffness[aLc] / stiffnessRatio));
            }
            else {
                // Without column web springs only the beam flange and the contact plate form the
                // compression side. Example: 500 and 320 give 320.
                this.compressionResistance.Add(aLc, CMathHelper.MinValue(new double[] {
                                    this.beamFlangeResistance, 
                                    contactPlateResistance}));
                // The same series rule as in the bolted branch: the weaker of tension and
                // compression governs.
                this.jointForceResistance.Add(aLc, CMathHelper.MinValue(new double[] {
                                    slabReinforcementResistance[aLc], 
                                    compressionResistance[aLc]}));
                // Only a double-sided joint gets a moment and a stiffness here. A single-sided one
                // takes the zeros below.
                if (this.IsDoubleSided) {
                    // Example: a joint force of 320 with z = 0.43 gives 137.6.
                    this.momentResistance.Add(aLc, (jointForceResistance[aLc] * slabLeverArm));
                    // With only the slab reinforcement spring active, E·z²/(1/k) reduces to
                    // E·z²·k. It is kept in the flexibility form to match the bolted branch.
                    this.initialStiffness.Add(aLc, (youngsModulus 
                                    * slabLeverArm * slabLeverArm / (1d / slabReinforcementStiffness[aLc])));
                    // The same 1.5 ratio as in the bolted branch, so the report's two-thirds
                    // moment pairs with it here too.
                    double stiffnessRatio = 1.5;
                    this.secantStiffness.Add(aLc, (initialStiffness[aLc] / stiffnessRatio));
                }
                else {
                    // A single-sided joint without the column web springs gets no moment
                    // resistance and no stiffness. The zeros are stored, not skipped, so every
                    // later lookup by load case still finds a key.
                    this.momentResistance.Add(aLc, 0d);
                    this.initialStiffness.Add(aLc, 0d);
                    this.secantStiffness.Add(aLc, 0d);
                }
            }
            // Set before the geometry below reads it. In this method it stays equal to the contact
            // plate thickness for the whole call.
            this.compressionOffset = this.contactPlateThickness;
            // The bolt group lever is measured from the plate end to the centre of the bolt
            // columns, so only half of the summed column spacing is subtracted.
            this.outerBoltLever = ((this.outerPlateLength - this.outerEdgeDistance) 
                        - (this.outerBolts.Get_Sum_p_x() / 2));
            // Example: length 150, edge 40 and Get_Sum_p_x 80 give 150 − 40 − 40 = 70. This lever
            // is the e of every inner bolt, bearing, lever and buckling formula below.
            this.innerBoltLever = ((this.innerPlateLength - this.innerEdgeDistance) 
                        - (this.innerBolts.Get_Sum_p_x() / 2));
            //  außenliegende Schrauben
            this.outerPlateLeverArm = ((this.outerPlateLength - this.outerEdgeDistance) 
                        + ((System.Double.IsNaN(this.outerGauge) 
                            == false) ? ((this.outerGauge / 2)) : (0)));
            // Column edge distance is half the difference between b_c and the plate
            // length, plus the plate edge distance. It feeds only the flange-face bearing call.
            this.columnEdgeDistance = (((this.b_c - this.outerPlateLength) 
                        / 2) + this.outerEdgeDistance);
            // The remaining end distance is what is left below the last row: plate height less the
            // top end distance less the pitch spans. Example: height 200, end 40, 3 rows at 60
            // gives 200 − 40 − 120 = 40. It is negative when the pattern does not fit on the
            // plate.
            this.outerRemainingEndDistance = ((this.outerPlateHeight - this.outerEndDistance) 
                        - ((this.outerBoltRows - 1) * this.outerPitch));
            // The same rule for the inner plate, feeding both inner bearing calls. With a single
            // row the pitch is NaN, and (1 − 1)·NaN is still NaN, so this distance becomes NaN.
            this.innerRemainingEndDistance = ((this.innerPlateHeight - this.innerEndDistance) 
                        - ((this.innerBoltRows - 1) * this.innerPitch));
            // Example: offset 50 and end distance 40 place the first row 90 below the beam top.
            this.beamEndDistance = (this.plateOffset + this.innerEndDistance);
            // The edge distance in the beam web is measured past the full bolt group and reduced
            // by the contact plate thickness stored in compressionOffset. Because of this,
            // compressionOffset must be set before this line.
            this.beamEdgeDistance = (this.innerPlateLength - this.innerEdgeDistance 
                        - this.innerBolts.Get_Sum_p_x() - this.compressionOffset);
            // A top notch shortens the end distance in the beam web by its depth dH1.
            if ((this.Notches != null)) {
                // Example: 90 with a notch depth dH1 of 30 gives 60.
                this.beamEndDistance = (this.beamEndDistance - this.Notches.dH1);
            }
            // The gap is the beam height left over after the plate offset and the inner plate
            // height. It can be negative if the plate projects below the beam.
            this.plateGap = ((this.BeamSection.h - this.plateOffset) 
                        - this.innerPlateSection.h);
            // The plate height and rotation clearance check applies only in the construction
            // state, or for lapped bolting on a single-sided joint. In all other cases
            // plateHeightCheck stays null and clearanceAngle keeps its previous value. The report
            // tests for null before printing either of them.
            if ((base.Lcs[aLc].IsConstructionState 
                        || ((this.JointConfig == RALDATIA.Eurocode.Components.EJointConfig2.BoltedWithLaps) 
                        && (this.IsSingleSided == true)))) {
                // Uses the section's h, which has the same value as innerPlateHeight.
                this.checkedPlateHeight = this.innerPlateSection.h;
                // Passes when the height is at most d_b. The check is recreated in every load case
                // that enters this branch, so DoOutput sees only the last one.
                this.plateHeightCheck = new RALDATIA.Library.Calculation.CCheckRes(ResourceLoader.arr(13973), "", ResourceLoader.arr(54769), (this.checkedPlateHeight <= this.d_b), CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(54834)), "", ResourceLoader.arr(14047));
                if ((this.plateHeightCheck.Passed == false)) {
                    // A failed check only adds a warning, and the calculation continues.
                    this.fMessages.AddMsg(new CDataMsg(EMsgType.Warning, EDataMsgOrigin.Peripheral, null, null, CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(54879))));
                }
                // If the lever is longer than the diagonal from the compression point to the far
                // plate corner, there is no contact angle. Asin would then get an argument above 1
                // and return NaN, so infinity is stored instead.
                if ((this.innerBoltLever > Math.Sqrt((((this.innerBoltLever - this.compressionOffset) 
                                    * (this.innerBoltLever - this.compressionOffset)) 
                                    + (((this.checkedPlateHeight / 2) 
                                    + this.plateGap) 
                                    * ((this.checkedPlateHeight / 2) 
                                    + this.plateGap)))))) {
                    this.clearanceAngle = System.Double.PositiveInfinity;
                }
                else {
                    // The angle is asin(e/r) minus atan(a/b), where a = e − offset, b = h/2 + gap
                    // and r = √(a² + b²). Example: e = 60, offset 10, h = 100, gap 10 gives a =
                    // 50, b = 60, r ≈ 78.1. Then asin(0.768) ≈ 0.876 and atan(0.833) ≈ 0.695, so
                    // the result is ≈ 0.181 rad. The value is in radians although the report
                    // labels it in degrees.
                    this.clearanceAngle = (Math.Asin((this.innerBoltLever / Math.Sqrt((((this.innerBoltLever - this.compressionOffset) 
                                    * (this.innerBoltLever - this.compressionOffset)) 
                                    + (((this.checkedPlateHeight / 2) 
                                    + this.plateGap) 
                                    * ((this.checkedPlateHeight / 2) 
                                    + this.plateGap)))))) 
                                - Math.Atan(((this.innerBoltLever - this.compressionOffset) 
                                    / ((this.checkedPlateHeight / 2) 
                                    + this.plateGap))));
                }
            }
            //  Schraube bzw. Bolzen auf Abscheren
            this.outerBoltShearResults = new RALDATIA.Library.Calculation.CCalcRess(this.fLog, this.fMessages);
            // The pattern's A, A_s and thread flag are read straight from outerBolts.
            this.outerBoltShearSingle = RALDATIA.Eurocode.EN1993_1_8.F_v_Rd(this.outerBolts.BoltClass, this.outerBolts.A, this.outerBolts.A_s, this.outerBolts.IsShearPlaneInThread, this.outerBoltShearResults);
            // The outer bolt shear uses the single-bolt value times 1.6 per bolt. Bearing below
            // uses 2 per bolt, one for each of the two outer plates.
            this.outerBoltShearResistance = ((1.6 * this.outerBoltCount) 
                        * this.outerBoltShearSingle);
            //  Lochleibung
            this.outerPlateBearingResults = new RALDATIA.Library.Calculation.CCalcRess(this.fLog, this.fMessages);
            // Example: a single value of 50 with 6 bolts gives 2·6·50 = 600 for both plates.
            this.outerPlateBearingSingle = RALDATIA.Eurocode.EN1993_1_8.F_b_Rd(this.outerPlateThickness, this.outerPlateUltimateStrength, this.outerBolts.BoltClass, this.outerBoltDiameter, this.outerHoleDiameter, this.outerEndDistance, this.outerPitch, this.outerEdgeDistance, this.outerGauge, this.fGamma_M2, this.outerPlateBearingResults);
            this.outerPlateBearingResistance = ((2 * this.outerBoltCount) 
                        * this.outerPlateBearingSingle);
            // The support element follows from the configuration and the connection face. Each
            // branch records its case for DoOutput and gets a fresh results object.
            if ((this.JointConfig == RALDATIA.Eurocode.Components.EJointConfig2.AllBolted)) {
                if ((this.ConnectionFace == RALDATIA.Eurocode.Components.EConnFace.Flange)) {
                    this.supportBearingCase = BeamToColumnJoint3.BoltRowCase.Flange;
                    this.supportBearingResults = new RALDATIA.Library.Calculation.CCalcRess(this.fLog, this.fMessages);
                    // Column flange: thickness t_f_c and strength f_u_f_c, end distance NaN, edge
                    // distance columnEdgeDistance.
                    this.supportBearingSingle = RALDATIA.Eurocode.EN1993_1_8.F_b_Rd(this.t_f_c, this.f_u_f_c, this.outerBolts.BoltClass, this.outerBoltDiameter, this.outerHoleDiameter, System.Double.NaN, this.outerPitch, this.columnEdgeDistance, this.outerGauge, this.fGamma_M2, this.supportBearingResults);
                }
                else if ((this.ConnectionFace == RALDATIA.Eurocode.Components.EConnFace.Web)) {
                    this.supportBearingCase = BeamToColumnJoint3.BoltRowCase.Web;
                    this.supportBearingResults = new RALDATIA.Library.Calculation.CCalcRess(this.fLog, this.fMessages);
                    // Column web: thickness t_w_c, with both end and edge distance passed as NaN.
                    this.supportBearingSingle = RALDATIA.Eurocode.EN1993_1_8.F_b_Rd(this.t_w_c, this.f_u_f_c, this.outerBolts.BoltClass, this.outerBoltDiameter, this.outerHoleDiameter, System.Double.NaN, this.outerPitch, System.Double.NaN, this.outerGauge, this.fGamma_M2, this.supportBearingResults);
                }
            }
            else {
                if ((this.JointConfig == RALDATIA.Eurocode.Components.EJointConfig2.BoltedWithLaps)) {
                    // Lapped bolting uses the same arguments as the web case. Only the recorded
                    // case, and with it the report heading, differs.
                    this.supportBearingCase = BeamToColumnJoint3.BoltRowCase.Stiffened;
                    this.supportBearingResults = new RALDATIA.Library.Calculation.CCalcRess(this.fLog, this.fMessages);
                    this.supportBearingSingle = RALDATIA.Eurocode.EN1993_1_8.F_b_Rd(this.t_w_c, this.f_u_f_c, this.outerBolts.BoltClass, this.outerBoltDiameter, this.outerHoleDiameter, System.Double.NaN, this.outerPitch, System.Double.NaN, this.outerGauge, this.fGamma_M2, this.supportBearingResults);
                }
            }
            // The support bearing is halved when the joint is double-sided. supportBearingSingle is
            // set only in the three branches above; for other configurations or connection faces
            // it keeps a value from an earlier call, and it is 0 on the first call.
            this.supportBearingResistance = ((2 * this.outerBoltCount) 
                        * (this.supportBearingSingle / (this.IsDoubleSided ? 2 : 1) ));
            //  Biegung
            this.outerPlateBendingResistance = (((2 * this.outerPlateHeight) 
                        * this.outerPlateThickness) 
                        * ((this.outerPlateYieldStrength / 1.27) 
                        * (1 / (Math.Sqrt(3) * this.fGamma_M0))));
            //  Schub
            this.outerPlateNetShearArea = (this.outerPlateThickness 
                        * (this.outerPlateHeight 
                        - (this.outerBoltRows * this.outerHoleDiameter)));
            // The net shear uses the ultimate strength, the factor fGamma_M2, the two plates and
            // the net area t·(h − rows·d0). Example: t = 10, h = 200, 3 rows with d0 = 22 gives
            // 10·134 = 1340 per plate.
            this.outerPlateNetShearResistance = (((2 * this.outerPlateNetShearArea) 
                        * this.outerPlateUltimateStrength) 
                        * (1 / (Math.Sqrt(3) * this.fGamma_M2)));
            // The tension area for block tearing depends on the number of columns. One column
            // loses half a hole; two columns add the gauge and lose one and a half holes. Other
            // column counts leave the area from the previous call.
            if ((this.outerBoltColumns == 1)) {
                // One column: t·(e2 − d0/2). Example: t = 10, e2 = 40 and d0 = 22 give 10·29 =
                // 290.
                this.outerPlateTensionArea = (this.outerPlateThickness 
                            * (this.outerEdgeDistance 
                            - (this.outerHoleDiameter / 2)));
            }
            else if ((this.outerBoltColumns == 2)) {
                // Two columns: t·(g + e2 − 1.5·d0). Example: g = 80 with the values above gives
                // 10·(80 + 40 − 33) = 870.
                this.outerPlateTensionArea = (this.outerPlateThickness 
                            * (this.outerGauge 
                            + this.outerEdgeDistance 
                            - ((3 * this.outerHoleDiameter) / 2)));
            }
            // The shear path runs from the top end distance down through all rows. It loses (rows
            // − 0.5) holes because the last hole is only half cut.
            this.outerPlateBlockShearArea = (this.outerPlateThickness 
                        * ((this.outerPlateHeight 
                        - this.outerEndDistance) 
                        - ((this.outerBoltRows - 0.5) 
                        * this.outerHoleDiameter)));
            // Block tearing is 0.5·fu·Ant/γ (with γ = fGamma_M2) plus fy·Anv/(√3·γ) (with γ =
            // fGamma_M0), per plate. It is then doubled for the two plates.
            this.outerPlateBlockTearingSingle = (((0.5 * this.outerPlateUltimateStrength) 
                        * (this.outerPlateTensionArea / this.fGamma_M2)) 
                        + (this.outerPlateYieldStrength 
                        * (this.outerPlateBlockShearArea * (1 / (Math.Sqrt(3) * this.fGamma_M0)))));
            // Example: fu = 360, Ant = 290, γM2 = 1.25, fy = 235, Anv = 1050 and γM0 = 1.0 give
            // 41760 + 142461 ≈ 184221 per plate, and 368442 for both.
            this.outerPlateBlockTearingResistance = (2 * this.outerPlateBlockTearingSingle);
            // The lever resistance is the elastic moment 2·W·fy/γ divided by the lever arm.
            // outerPlateSectionModulus is not set in the shown code, so it keeps its default of 0
            // and this resistance is 0 unless it is assigned elsewhere.
            this.outerPlateLeverResistance = (2 * this.outerPlateSectionModulus / this.outerPlateLeverArm 
                        * this.outerPlateYieldStrength / this.fGamma_M0);
            //  innenliegende Schrauben
            this.innerBoltShearResults = new RALDATIA.Library.Calculation.CCalcRess(this.fLog, this.fMessages);
            // The same single-bolt call as for the outer bolts, with the inner pattern's data.
            this.innerBoltShearSingle = RALDATIA.Eurocode.EN1993_1_8.F_v_Rd(this.innerBolts.BoltClass, this.innerBolts.A, this.innerBolts.A_s, this.innerBolts.IsShearPlaneInThread, this.innerBoltShearResults);
            // Inner bolt shear under eccentricity differs by layout. One column uses a triangular
            // distribution, two columns use the polar moment. Any other column count sets the
            // resistance to 0, and that value then governs the minimum.
            if ((this.innerBoltColumns == 1)) {
                // For a single column the factor is √(1 + (6e/((n+1)p))²). Example: e = 60, n = 3,
                // p = 60 gives 6·60/240 = 1.5, factor √3.25 ≈ 1.80. Each bolt then carries about
                // 0.55 of its pure-shear value, and the result is counted over n bolts and two
                // shear planes.
                this.innerBoltShearResistance = ((2 * this.innerBoltCount) 
                            * (this.innerBoltShearSingle 
                            / Math.Sqrt((1 + Math.Pow(((6 * this.innerBoltLever) 
                                        / ((this.innerBoltCount + 1) 
                                        * this.innerPitch)), 2)))));
            }
            else if ((this.innerBoltColumns == 2)) {
                // For two columns the horizontal share is e·g/(2Σr²) plus 1/n, and the vertical
                // share is e·p·(rows − 1)/(2Σr²). The vertical share is dropped for a single row.
                // Σr² comes from innerBoltPolarSum and must be non-zero.
                this.innerBoltShearResistance = (2 
                            * (this.innerBoltShearSingle 
                            / Math.Sqrt((Math.Pow((((this.innerBoltLever * this.innerGauge) 
                                        / (2 * this.innerBoltPolarSum)) + (1d / this.innerBoltCount)), 2) 
                                        + ((this.innerBoltRows > 1) ? (Math.Pow((((this.innerBoltLever * this.innerPitch) 
                                            / (2 * this.innerBoltPolarSum)) 
                                            * (this.innerBoltRows - 1)), 2)) : (0d))))));
            }
            else {
                // As the first zero in the array this entry fixes the governing mode at 8, unless
                // an earlier entry is also 0.
                this.innerBoltShearResistance = 0;
            }
            this.innerPlateBearingResultsX = new RALDATIA.Library.Calculation.CCalcRess(this.fLog, this.fMessages);
            // In the X direction, end and edge come from the remaining end distance and the edge
            // distance, with pitch and gauge. The Y call swaps the roles so that bearing
            // perpendicular uses gauge as pitch and edge as end.
            this.innerPlateBearingX = RALDATIA.Eurocode.EN1993_1_8.F_b_Rd(this.innerPlateThickness, this.innerPlateUltimateStrength, this.innerBolts.BoltClass, this.innerBoltDiameter, this.innerHoleDiameter, this.innerRemainingEndDistance, this.innerPitch, this.innerEdgeDistance, this.innerGauge, this.fGamma_M2, this.innerPlateBearingResultsX);
            this.innerPlateBearingResultsY = new RALDATIA.Library.Calculation.CCalcRess(this.fLog, this.fLog);
            this.innerPlateBearingY = RALDATIA.Eurocode.EN1993_1_8.F_b_Rd(this.innerPlateThickness, this.innerPlateUltimateStrength, this.innerBolts.BoltClass, this.innerBoltDiameter, this.innerHoleDiameter, this.innerEdgeDistance, this.innerGauge, this.innerRemainingEndDistance, this.innerPitch, this.fGamma_M2, this.innerPlateBearingResultsY);
            // The factors hold the moment share per bolt. For X the default is −1/n, and for a
            // single column X is reset to 0 because the moment then produces only vertical force.
            this.innerPlateFactorX = (-1d / this.innerBoltCount);
            // The second share starts at 0, which is what a layout of three or more columns keeps.
            this.innerPlateFactorY = 0;
            if ((this.innerBoltColumns == 1)) {
                this.innerPlateFactorX = 0;
                // Single column: 6e/(p·n·(n+1)). Example: e = 60, p = 60 and n = 3 give 360/720 =
                // 0.5.
                this.innerPlateFactorY = ((6 * this.innerBoltLever) 
                            / ((this.innerPitch 
                            * this.innerBoltCount) 
                            * (this.innerBoltCount + 1)));
            }
            else if ((this.innerBoltColumns == 2)) {
                // Two columns: e/Σr²·g/2. Example: e = 60, Σr² = 24000 and g = 80 give 0.0025·40 =
                // 0.1.
                this.innerPlateFactorX = ((this.innerBoltLever / this.innerBoltPolarSum) 
                            * (this.innerGauge / 2));
                // Example with the same values, 3 rows and p = 60: 0.0025·2·30 = 0.15.
                this.innerPlateFactorY = ((this.innerBoltRows > 1) ? ((this.innerBoltLever / this.innerBoltPolarSum) 
                            * ((this.innerBoltRows - 1) 
                            * (this.innerPitch / 2))) : (0d));
            }
            // Inner plate bearing is the interaction √((Fx/Fb,x)² + (Fy/Fb,y)²) per unit shear,
            // inverted and doubled for the two plates. A bearing value of 0 in either direction
            // makes its term infinite and the resistance 0.
            this.innerPlateBearingResistance = (2 / Math.Sqrt((Math.Pow((((1d / this.innerBoltCount) + this.innerPlateFactorX) / this.innerPlateBearingX), 2) 
                        + Math.Pow((this.innerPlateFactorY / this.innerPlateBearingY), 2))));
            // Beam web bearing uses the web thickness t_w_b and strength f_u_w_b with the inner
            // bolt data.
            this.beamWebBearingResultsX = new RALDATIA.Library.Calculation.CCalcRess(this.fLog, this.fMessages);
            // Bearing in the beam web uses the notched end distance only when notches exist.
            // Otherwise NaN is passed, which the bearing function treats as having no end
            // distance.
            this.beamWebBearingX = RALDATIA.Eurocode.EN1993_1_8.F_b_Rd(this.t_w_b, this.f_u_w_b, this.innerBolts.BoltClass, this.innerBoltDiameter, this.innerHoleDiameter, ((this.Notches != null) ? this.beamEndDistance : (System.Double.NaN)), this.innerPitch, this.beamEdgeDistance, this.innerGauge, this.fGamma_M2, this.beamWebBearingResultsX);
            this.beamWebBearingResultsY = new RALDATIA.Library.Calculation.CCalcRess(this.fLog, this.fMessages);
            // The second call swaps end and edge, and pitch and gauge, just like the second inner
            // plate call.
            this.beamWebBearingY = RALDATIA.Eurocode.EN1993_1_8.F_b_Rd(this.t_w_b, this.f_u_w_b, this.innerBolts.BoltClass, this.innerBoltDiameter, this.innerHoleDiameter, this.beamEdgeDistance, this.innerGauge, ((this.Notches != null) ? this.beamEndDistance : (System.Double.NaN)), this.innerPitch, this.fGamma_M2, this.beamWebBearingResultsY);
            // These factors repeat the inner plate factors exactly, since the same bolt group and
            // lever load the beam web.
            this.beamWebFactorX = (-1d / this.innerBoltCount);
            this.beamWebFactorY = 0;
            if ((this.innerBoltColumns == 1)) {
                this.beamWebFactorX = 0;
                this.beamWebFactorY = ((6 * this.innerBoltLever) 
                            / ((this.innerPitch 
                            * this.innerBoltCount) 
                            * (this.innerBoltCount + 1)));
            }
            else if ((this.innerBoltColumns == 2)) {
                this.beamWebFactorX = ((this.innerBoltLever / this.innerBoltPolarSum) 
                            * (this.innerGauge / 2));
                this.beamWebFactorY = ((this.innerBoltRows > 1) ? ((this.innerBoltLever / this.innerBoltPolarSum) 
                            * ((this.innerBoltRows - 1) 
                            * (this.innerPitch / 2))) : (0d));
            }
            // The beam web is a single ply, so the interaction is inverted without the factor 2
            // used for the two inner plates.
            this.beamWebBearingResistance = (1 / Math.Sqrt((Math.Pow((((1d / this.innerBoltCount) + this.beamWebFactorX) / this.beamWebBearingX), 2) 
                        + Math.Pow((this.beamWebFactorY / this.beamWebBearingY), 2))));
            // The same gross shear rule as the outer plates, applied to the inner plates.
            this.innerPlateBendingResistance = (((2 * this.innerPlateHeight) 
                        * this.innerPlateThickness) 
                        * ((this.innerPlateYieldStrength / 1.27) 
                        * (1 / (Math.Sqrt(3) * this.fGamma_M0))));
            // Net area of one inner plate, with one hole per row removed.
            this.innerPlateNetShearArea = (this.innerPlateThickness 
                        * (this.innerPlateHeight 
                        - (this.innerBoltRows * this.innerHoleDiameter)));
            // Both inner plates, using the ultimate strength and γM2.
            this.innerPlateNetShearResistance = (((2 * this.innerPlateNetShearArea) 
                        * this.innerPlateUltimateStrength) 
                        * (1 / (Math.Sqrt(3) * this.fGamma_M2)));
            // The same one- and two-column tension areas as the outer plates. Other column counts
            // leave the value from an earlier call.
            if ((this.innerBoltColumns == 1)) {
                this.innerPlateTensionArea = (this.innerPlateThickness 
                            * (this.innerEdgeDistance 
                            - (this.innerHoleDiameter / 2)));
            }
            else if ((this.innerBoltColumns == 2)) {
                this.innerPlateTensionArea = (this.innerPlateThickness 
                            * (this.innerGauge 
                            + this.innerEdgeDistance 
                            - ((3 * this.innerHoleDiameter) / 2)));
            }
            // Shear path from the inner end distance downward, losing (rows − 0.5) holes.
            this.innerPlateBlockShearArea = (this.innerPlateThickness 
                        * ((this.innerPlateHeight 
                        - this.innerEndDistance) 
                        - ((this.innerBoltRows - 0.5) 
                        * this.innerHoleDiameter)));
            // The same combination as the outer plates: tension with fu and γM2, shear with fy and
            // γM0.
            this.innerPlateBlockTearingSingle = (((0.5 * this.innerPlateUltimateStrength) 
                        * (this.innerPlateTensionArea / this.fGamma_M2)) 
                        + (this.innerPlateBlockShearArea 
                        * (this.innerPlateYieldStrength 
                        * (1 / (Math.Sqrt(3) * this.fGamma_M0)))));
            this.innerPlateBlockTearingResistance = (2 * this.innerPlateBlockTearingSingle);
            // Once the plate height reaches 2.73 times the lever, the lever check is treated as
            // not governing and set to infinity. The report tests the same 2.73 limit to decide
            // whether to print the section modulus.
            if ((this.innerPlateHeight >= (2.73 * this.innerBoltLever))) {
                this.innerPlateLeverResistance = System.Double.PositiveInfinity;
            }
            else {
                // Example: W = 37500, e = 70, h = 150 (below 2.73·70 ≈ 191), fy = 235 and γM0 =
                // 1.0 give 2·37500/70·235 ≈ 251786.
                this.innerPlateLeverResistance = (2 * this.innerPlateSectionModulus / this.innerBoltLever 
                            * this.innerPlateYieldStrength / this.fGamma_M0);
            }
            // For two columns the buckling lever is measured to the nearer column, half a gauge
            // closer.
            this.innerPlateBucklingLever = ((this.innerBoltColumns == 2) ? (this.innerBoltLever - (this.innerGauge / 2)) : (this.innerBoltLever));
            // Slenderness is 2.8·√(e·h/(1.5·t²)). Example: e = 60, h = 200, t = 10 gives
            // √(12000/150) = √80 ≈ 8.94, so 25.0.
            this.innerPlateSlenderness = (2.8 * Math.Sqrt(((((this.innerPlateBucklingLever * this.innerPlateHeight) 
                        / 1.5) 
                        / this.innerPlateThickness) / this.innerPlateThickness)));
            // Get_f_pLT gives the reduced strength for the slenderness just computed.
            this.innerPlateBucklingStrength = RALDATIA.Eurocode.EN1993_App.Get_f_pLT(this.innerPlateYieldStrength, this.innerPlateSlenderness);
            // Lateral torsional buckling of the plate is checked only when the lever exceeds
            // t/0.15, about 6.7 thicknesses. Below that limit the lever resistance is reused.
            if ((this.innerPlateBucklingLever > (this.innerPlateThickness 
                        / 0.15))) {
                // The smaller of a buckling form at lever e, which uses the reduced strength over
                // 0.6 and γM1, and a yield form at the buckling lever, doubled for the two plates.
                // Example: W = 37500, both levers 100, f_pLT = 200, fy = 235 and both factors 1.0
                // give min(125000, 88125)·2 = 176250.
                this.innerPlateBucklingResistance = (2 * Math.Min(
                        this.innerPlateSectionModulus / this.innerBoltLever * this.innerPlateBucklingStrength / 0.6 / this.fGamma_M1, 
                        this.innerPlateSectionModulus / this.innerPlateBucklingLever * this.innerPlateYieldStrength / this.fGamma_M0));
            }
            else {
                this.innerPlateBucklingResistance = this.innerPlateLeverResistance;
            }
            //  Stegwirkung - Abscheren im Steg
            this.beamShearArea = this.BeamSection.A_v;
            if ((this.Notches != null)) {
                // With notches the notched shear area replaces A_v for both gross and net web
                // shear.
                this.beamShearArea = this.BeamSection.Get_A_v_Notched(this.Notches);
            }
            // Plastic web shear is A_v·fy/(√3·γ), with the yield value taken from f_y_w_b.
            this.beamWebShearResistance = ((this.beamShearArea * this.f_y_w_b) 
                        * (1 / (Math.Sqrt(3) * this.fGamma_M0)));
            // The net area removes one hole per row through the web thickness.
            this.beamNetShearArea = (this.beamShearArea - (this.innerBoltRows 
                        * (this.innerHoleDiameter * this.t_w_b)));
            // Example: a net area of 2000, fu = 360 and γM2 = 1.25 give 720000/2.165 ≈ 332556.
            this.beamWebNetShearResistance = (((this.beamNetShearArea * this.f_u_w_b) 
                        * 1) / (Math.Sqrt(3) * this.fGamma_M2));
            if ((this.innerBoltColumns == 1)) {
                // One column: the beam web edge distance less half a hole, through the web
                // thickness.
                this.beamWebTensionArea = (this.t_w_b 
                            * (this.beamEdgeDistance 
                            - (this.innerHoleDiameter / 2)));
            }
            else if ((this.innerBoltColumns == 2)) {
                // Two columns add the gauge and lose one and a half holes.
                this.beamWebTensionArea = (this.t_w_b 
                            * (this.innerGauge 
                            + this.beamEdgeDistance 
                            - ((3 * this.innerHoleDiameter) / 2)));
            }
            // The shear path in the beam web runs from the notched end down to the last row. It
            // spans (rows − 1) pitches and loses (rows − 0.5) holes.
            this.beamWebBlockShearArea = (this.t_w_b 
                        * ((this.beamEndDistance 
                        + ((this.innerBoltRows - 1) 
                        * this.innerPitch)) 
                        - ((this.innerBoltRows - 0.5) 
                        * this.innerHoleDiameter)));
            // The beam web is a single ply, so unlike the plate checks this sum is not doubled.
            this.beamWebBlockTearingResistance = (((0.5 * this.f_u_w_b) 
                        * (this.beamWebTensionArea / this.fGamma_M2)) 
                        + ((1 / Math.Sqrt(3)) 
                        * (this.f_y_w_b 
                        * (this.beamWebBlockShearArea * (1 / this.fGamma_M0)))));
            // Without notches this component never governs. With notches the notched section
            // component supplies V_Rd.
            this.notchedBeamResistance = System.Double.PositiveInfinity;
            if ((this.Notches != null)) {
                // Created per call with empty names and no log.
                this.notchedBeam = new RALDATIA.Eurocode.Components.NotchedBeamSectionInBendingAndShear_Cpnt("", "", null);
                // The beam, the notches and compressionOffset, the contact plate thickness, are
                // passed in.
                this.notchedBeam.SetData_Beam_IH(this.BeamSection, this.Notches, this.compressionOffset);
                // Uses base.gamma_M0 as its safety factor.
                this.notchedBeam.SetData_SafetyFactors(base.gamma_M0);
                this.notchedBeam.Calculate();
                this.notchedBeamResistance = this.notchedBeam.V_Rd;
            }
            // The order of these nineteen entries is a contract with the switch on
            // governingShearMode and with the summary table in DoOutput. Insert, remove or swap
            // entries in all three places together. notchedBeamResistance stays last and is
            // positive infinity without notches, so it drops out of the minimum.
            shearResistances = new double[] {
                        this.outerBoltShearResistance, 
                        this.outerPlateBearingResistance, 
                        this.supportBearingResistance, 
                        this.outerPlateBendingResistance, 
                        this.outerPlateNetShearResistance, 
                        this.outerPlateBlockTearingResistance, 
                        this.outerPlateLeverResistance, 
                        this.innerBoltShearResistance, 
                        this.innerPlateBearingResistance, 
                        this.beamWebBearingResistance, 
                        this.innerPlateBendingResistance, 
                        this.innerPlateNetShearResistance, 
                        this.innerPlateBlockTearingResistance, 
                        this.innerPlateLeverResistance, 
                        this.innerPlateBucklingResistance, 
                        this.beamWebShearResistance, 
                        this.beamWebNetShearResistance, 
                        this.beamWebBlockTearingResistance, 
                        this.notchedBeamResistance};
            // The joint shear resistance is the smallest of all component resistances. Components
            // that do not apply are set to positive infinity so they never govern, for example the
            // inner plate lever arm when the plate is tall enough, or the notched section without
            // notches.
            this.shearResistance.Add(aLc, CMathHelper.MinValue(shearResistances));
            // The governing mode is the 1-based position of the minimum in the shearResistances
            // array, so the switch in DoOutput only labels the right component while the order of
            // that array and the order of the cases 1 to 19 stay identical. If two components give
            // exactly the same value, the first one in the array is reported. A NaN entry never
            // equals the minimum, so IndexOf can return -1, which makes the mode 0 and falls to
            // the default label.
            this.governingShearMode = (Array.IndexOf<double>(shearResistances, shearResistance[aLc]) + 1);
            // The stiffness is handed to the base class for classification; the stiffness class
            // per load case is read back below from stiffnessClassesByLoad. For this reason this
            // call must come after initialStiffness is filled.
            this.Set_S_j_ini(aLc, initialStiffness[aLc], System.Double.NaN);
            // A new results set per load case, stored in MainResults under aLc at the end.
            mainResults = new RALDATIA.Library.Calculation.CCalcRess(this.fLog, this.fMessages);
            // Groups the results that follow under one heading.
            mainResults.SetActGroup(ResourceLoader.arr(2115));
            if (base.Lcs[aLc].IsFinalState) {
                // The moment and stiffness results are reported only for load cases with the flag
                // set. ContainsKey guards keep the lookups valid for every branch above.
                if (this.momentResistance.ContainsKey(aLc)) {
                    mainResults.AddResult(new RALDATIA.Library.Calculation.CDoubleRes(ResourceLoader.arr(2124), ResourceLoader.arr(29938), this.momentResistance[aLc], CUnts.GetUnit(EUnit.KNm), "", "", ""));
                }
                if (this.secantStiffness.ContainsKey(aLc)) {
                    mainResults.AddResult(new RALDATIA.Library.Calculation.CDoubleRes(ResourceLoader.arr(2206), ResourceLoader.arr(2235), this.secantStiffness[aLc], CUnts.GetUnit(EUnit.KNmprad), "", "", ""));
                }
                if (this.initialStiffness.ContainsKey(aLc)) {
                    mainResults.AddResult(new RALDATIA.Library.Calculation.CDoubleRes(ResourceLoader.arr(2272), ResourceLoader.arr(2309), this.initialStiffness[aLc], CUnts.GetUnit(EUnit.KNmprad), "", "", ""));
                }
                if (this.stiffnessClassesByLoad.ContainsKey(aLc)) {
                    mainResults.AddResult(new RALDATIA.Library.Calculation.CEnumRes(ResourceLoader.arr(2354), CLng.TranslateString(CLng.EDest.Base, ResourceLoader.arr(54675)), this.stiffnessClassesByLoad[aLc], "", "", ""));
                }
            }
            // shearResistance already holds aLc from the minimum above, so the shear result is
            // added for every load case, final or not.
            if (this.shearResistance.ContainsKey(aLc)) {
                mainResults.AddResult(new RALDATIA.Library.Calculation.CDoubleRes(ResourceLoader.arr(14911), ResourceLoader.arr(2794), this.shearResistance[aLc], CUnts.GetUnit(EUnit.KN), "", "", ""));
            }
            // Stored under the load case index, after all results for it are collected.
            base.MainResults.Add(aLc, mainResults);
        }
        
        /// <summary>
        /// Writes one of three report sections. General prints the base input, plate lengths and
        /// thicknesses, both bolt patterns and the contact plate. Verification is the base output
        /// only. Results prints component detail and moment tables for final-state load cases, then
        /// every shear check and a summary. The shear checks read scalar fields, so they show the
        /// last DoCalculate call, while the summary total uses the first load case key. Any other
        /// section value produces nothing after SetTabs.
        /// </summary>
        protected override void DoOutput(IDocumentOutput aOutput, RALDATIA.Eurocode.Components.EOutputSection aOutputSection) {
            // Tab stops are set before any branch, so they apply to every section.
            aOutput.SetTabs(OutputHelper.Tabs_100_115_120);
            if ((aOutputSection == RALDATIA.Eurocode.Components.EOutputSection.General)) {
                //  Input
                base.DoOutput(aOutput, aOutputSection);
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(54916)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(54965), this.outerPlateLength, CUnts.GetUnit(EUnit.er), ResourceLoader.arr(54992), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(55029), this.innerPlateLength, CUnts.GetUnit(EUnit.er), ResourceLoader.arr(55056), ""));
                // The b of each section, which SetSectionData treats as thickness.
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(29980), this.outerPlateSection.b, CUnts.GetUnit(EUnit.er), ResourceLoader.arr(55093), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30007), this.innerPlateSection.b, CUnts.GetUnit(EUnit.er), ResourceLoader.arr(55148), ""));
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(55203)));
                this.outerBolts.Output(aOutput);
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(55252)));
                this.innerBolts.Output(aOutput);
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(54551)));
                // contactPlate is built in DoPrepare, so this section needs DoPrepare to have run.
                this.contactPlate.Output(aOutput, RALDATIA.Eurocode.Components.EOutputSection.General);
                return;
            }
            else if ((aOutputSection == RALDATIA.Eurocode.Components.EOutputSection.Verification)) {
                // The verification section adds nothing beyond the base class.
                base.DoOutput(aOutput, aOutputSection);
                return;
            }
            else if ((aOutputSection == RALDATIA.Eurocode.Components.EOutputSection.Results)) {
                FW.DocumentOutputLib.ITable table;
                string governingMode;
                // Component detail appears only when some final-state load is positive.
                if (this.AnyFinalLoadPositive) {
                    // The component detail is skipped only for lapped bolting on a single-sided
                    // joint, which is the same case where the moment resistance is 0.
                    if (((this.JointConfig != RALDATIA.Eurocode.Components.EJointConfig2.BoltedWithLaps) 
                                || (this.IsSingleSided != true))) {
                        //  Komponenten einzeln
                        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(3045)));
                        // The heading level raised here is lowered again at the end of this block.
                        aOutput.IncHeadingLevel();
                        if ((this.JointConfig == RALDATIA.Eurocode.Components.EJointConfig2.AllBolted)) {
                            System.Collections.Generic.Dictionary<int, RALDATIA.Eurocode.Components.CColumnWebInShear_Cpnt>.Enumerator webShearEnumerator = this.columnWebShear.GetEnumerator();
                            {
                                while (webShearEnumerator.MoveNext()) {
                                    System.Collections.Generic.KeyValuePair<int, RALDATIA.Eurocode.Components.CColumnWebInShear_Cpnt> webShearEntry = webShearEnumerator.Current;
                                    // Only final-state load cases are printed, although components
                                    // exist for every calculated case.
                                    if (base.Lcs[webShearEntry.Key].IsFinalState) {
                                        // Load case numbers in headings are the key plus 1.
                                        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(3319)) 
                                                        + ResourceLoader.arr(3220) 
                                                        + (webShearEntry.Key + 1) 
                                                        + ResourceLoader.arr(3233) 
                                                        + base.Lcs[webShearEntry.Key].Name);
                                        this.columnWebShear[webShearEntry.Key].Output(aOutput, RALDATIA.Eurocode.Components.EOutputSection.Results);
                                    }
                                }
                            }
                            System.Collections.Generic.Dictionary<int, RALDATIA.Eurocode.Components.CColumnWebInCompression_Cpnt>.Enumerator webCompressionEnumerator = this.columnWebCompression.GetEnumerator();
                            {
                                while (webCompressionEnumerator.MoveNext()) {
                                    System.Collections.Generic.KeyValuePair<int, RALDATIA.Eurocode.Components.CColumnWebInCompression_Cpnt> webCompressionEntry = webCompressionEnumerator.Current;
                                    // The same final-state filter and heading pattern as for
                                    // column web shear.
                                    if (base.Lcs[webCompressionEntry.Key].IsFinalState) {
                                        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(3368)) 
                                                        + ResourceLoader.arr(3220) 
                                                        + (webCompressionEntry.Key + 1) 
                                                        + ResourceLoader.arr(3233) 
                                                        + base.Lcs[webCompressionEntry.Key].Name);
                                        this.columnWebCompression[webCompressionEntry.Key].Output(aOutput, RALDATIA.Eurocode.Components.EOutputSection.Results);
                                    }
                                }
                            }
                        }
                        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(3094)));
                        // The beam flange component is printed once, not per load case.
                        this.beamFlangeCompression.Output(aOutput, RALDATIA.Eurocode.Components.EOutputSection.Results);
                        System.Collections.Generic.Dictionary<int, RALDATIA.Eurocode.Components.CSlabReinforcement_Cpnt>.Enumerator slabEnumerator = this.slabReinforcement.GetEnumerator();
                        {
                            while (slabEnumerator.MoveNext()) {
                                System.Collections.Generic.KeyValuePair<int, RALDATIA.Eurocode.Components.CSlabReinforcement_Cpnt> slabEntry = slabEnumerator.Current;
                                // Slab components are printed per final-state load case in every
                                // configuration.
                                if (base.Lcs[slabEntry.Key].IsFinalState) {
                                    aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(3169)) 
                                                    + ResourceLoader.arr(3220) 
                                                    + (slabEntry.Key + 1) 
                                                    + ResourceLoader.arr(3233) 
                                                    + base.Lcs[slabEntry.Key].Name);
                                    this.slabReinforcement[slabEntry.Key].Output(aOutput, RALDATIA.Eurocode.Components.EOutputSection.Results);
                                }
                            }
                        }
                        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(54600)));
                        // The contact plate results close the component list.
                        this.contactPlate.Output(aOutput, RALDATIA.Eurocode.Components.EOutputSection.Results);
                        aOutput.DecHeadingLevel();
                    }
                }
                // The moment section appears only when a positive load exists.
                if (this.HasPositiveLoad) {
                    aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(3238)));
                    aOutput.IncHeadingLevel();
                    // The construction heading and note are printed whenever such a load is
                    // positive. The check details follow only if plateHeightCheck exists.
                    if (this.AnyConstructionLoadPositive) {
                        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(3482)));
                        aOutput.AddText(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(30034)));
                        aOutput.IncHeadingLevel();
                        if ((this.plateHeightCheck != null)) {
                            aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(49808)));
                            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(55301), this.innerPlateHeight, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(55330), ""));
                            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17016), this.d_b, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(55377), ""));
                            // Green for a passed check, red otherwise.
                            aOutput.AddText(this.plateHeightCheck.ToLongString(CLng.EDest.GUI)).SetColor(this.plateHeightCheck.Passed ? (Color.Green) : (Color.Red)).SetDistanceAfter(4);
                            // Prints the last computed clearance angle, which may be positive
                            // infinity.
                            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(49969), this.clearanceAngle, CUnts.GetUnit(EUnit.Deg), ResourceLoader.arr(55436), ""));
                            aOutput.AddText(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(17351))).SetColor(Color.Orange).SetDistanceAfter(4);
                        }
                        aOutput.DecHeadingLevel();
                    }
                    if (this.AnyFinalLoadPositive) {
                        // The moment table is printed only where DoCalculate filled real springs.
                        // For lapped, single-sided joints only a note is printed.
                        if (((this.JointConfig == RALDATIA.Eurocode.Components.EJointConfig2.AllBolted) 
                                    || (this.IsDoubleSided == true))) {
                            // One table per final-state load case, indexed by load case key in
                            // each dictionary.
                            foreach (int loadCase in base.Lcs.Keys) {
                                if (base.Lcs[loadCase].IsFinalState) {
                                    aOutput.AddHeading(ResourceLoader.arr(3694) 
                                                    + (loadCase + 1) 
                                                    + ResourceLoader.arr(3233) 
                                                    + base.Lcs[loadCase].Name);
                                    // Six columns: group, component, resistance symbol,
                                    // resistance, stiffness symbol and stiffness.
                                    table = aOutput.AddTable(6, CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(3533)));
                                    table.SetWrapTypes(new FW.DocumentOutputLib.WrapType[] {
                                                FW.DocumentOutputLib.WrapType.FullLine, 
                                                FW.DocumentOutputLib.WrapType.FullLine, 
                                                FW.DocumentOutputLib.WrapType.FullLine, 
                                                FW.DocumentOutputLib.WrapType.None, 
                                                FW.DocumentOutputLib.WrapType.FullLine});
                                    // The column web rows exist only for the all-bolted joint.
                                    // Their dictionaries have no entries for the other
                                    // configurations.
                                    if ((this.JointConfig == RALDATIA.Eurocode.Components.EJointConfig2.AllBolted)) {
                                        table.AddRow(new object[] {
                                                    ResourceLoader.arr(3701), 
                                                    CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(3319)), 
                                                    ResourceLoader.arr(3724), 
                                                    CUnts.GetFormattedValuePlusUnit(EUnit.KN, this.columnWebShearResistance[loadCase]), 
                                                    ResourceLoader.arr(3761), 
                                                    CUnts.GetFormattedValuePlusUnit(EUnit.mmm, this.columnWebShear[loadCase].KFactor)});
                                        table.AddRow(new object[] {
                                                    "", 
                                                    CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(3368)), 
                                                    ResourceLoader.arr(3788), 
                                                    CUnts.GetFormattedValuePlusUnit(EUnit.KN, this.columnWebCompressionResistance[loadCase]), 
                                                    ResourceLoader.arr(3825), 
                                                    CUnts.GetFormattedValuePlusUnit(EUnit.mmm, this.columnWebCompression[loadCase].InitialStiffness)});
                                    }
                                    // The beam flange stiffness coefficient is printed, but
                                    // DoCalculate leaves it out of the flexibility sum.
                                    table.AddRow(new object[] {
                                                "", 
                                                CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(3852)), 
                                                ResourceLoader.arr(3915), 
                                                CUnts.GetFormattedValuePlusUnit(EUnit.KN, this.beamFlangeResistance), 
                                                ResourceLoader.arr(3952), 
                                                CUnts.GetFormattedValuePlusUnit(EUnit.mmm, this.beamFlangeCompression.StiffnessCoefficient)});
                                    // The contact plate is treated as rigid, so its stiffness is
                                    // printed as infinite.
                                    table.AddRow(new object[] {
                                                "", 
                                                CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(43262)), 
                                                ResourceLoader.arr(30087), 
                                                CUnts.GetFormattedValuePlusUnit(EUnit.KN, this.contactPlateResistance), 
                                                ResourceLoader.arr(30124), 
                                                CUnts.GetFormattedValuePlusUnit(EUnit.mmm, System.Double.PositiveInfinity)});
                                    // The stiffness column is left out of the summary rows for
                                    // compression, joint force and lever arm, so these rows have
                                    // four cells.
                                    table.AddRow(new object[] {
                                                "", 
                                                CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(3979)), 
                                                ResourceLoader.arr(4038), 
                                                CUnts.GetFormattedValuePlusUnit(EUnit.KN, this.compressionResistance[loadCase])});
                                    // An empty row separates the compression side from the tension
                                    // side.
                                    table.AddRow(new object[0]);
                                    // The slab row shows the resistance and k_13 that entered the
                                    // minimum and the stiffness.
                                    table.AddRow(new object[] {
                                                ResourceLoader.arr(4294), 
                                                CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(3169)), 
                                                ResourceLoader.arr(4080), 
                                                CUnts.GetFormattedValuePlusUnit(EUnit.KN, this.slabReinforcementResistance[loadCase]), 
                                                ResourceLoader.arr(4117), 
                                                CUnts.GetFormattedValuePlusUnit(EUnit.mmm, this.slabReinforcement[loadCase].k_13)});
                                    // The joint force, the minimum of slab and compression.
                                    table.AddRow(new object[] {
                                                "", 
                                                CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(4146)), 
                                                ResourceLoader.arr(4499), 
                                                CUnts.GetFormattedValuePlusUnit(EUnit.KN, this.jointForceResistance[loadCase])});
                                    // The lever arm z, which is the same for every load case.
                                    table.AddRow(new object[] {
                                                "", 
                                                CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(4234)), 
                                                ResourceLoader.arr(4532), 
                                                CUnts.GetFormattedValuePlusUnit(EUnit.mmm, this.slabLeverArm)});
                                    table.AddRow(new object[0]);
                                    // The moment resistance beside the initial stiffness.
                                    table.AddRow(new object[] {
                                                "", 
                                                "", 
                                                ResourceLoader.arr(3665), 
                                                CUnts.GetFormattedValuePlusUnit(EUnit.KNm, this.momentResistance[loadCase]), 
                                                ResourceLoader.arr(4535), 
                                                CUnts.GetFormattedValuePlusUnit(EUnit.KNmprad, this.initialStiffness[loadCase])});
                                    // Two thirds of the moment resistance pairs with the secant
                                    // stiffness, which is the initial stiffness divided by 1.5.
                                    table.AddRow(new object[] {
                                                "", 
                                                "", 
                                                ResourceLoader.arr(4570), 
                                                CUnts.GetFormattedValuePlusUnit(EUnit.KNm, (0.6666666666666666 * momentResistance[loadCase])), 
                                                ResourceLoader.arr(4603), 
                                                CUnts.GetFormattedValuePlusUnit(EUnit.KNmprad, this.secantStiffness[loadCase])});
                                }
                            }
                        }
                        else {
                            // Joints that are neither AllBolted nor double-sided get a heading and
                            // a note instead of the table.
                            aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(30184)));
                            aOutput.AddText(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(30034)));
                        }
                    }
                    aOutput.DecHeadingLevel();
                }
                // Negative loads get only a heading and a note text.
                if (this.HasNegativeLoad) {
                    aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(4630)));
                    aOutput.AddText(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(30221)));
                }
                // The shear section prints every component check from the scalar fields.
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(5586)));
                aOutput.IncHeadingLevel();
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(55485)));
                // The outer bolt count is printed once as is and once doubled.
                aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(15145), this.outerBoltCount, ResourceLoader.arr(55536), ""));
                aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(15145), (2 * this.outerBoltCount), ResourceLoader.arr(55567), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30313), this.outerWeldSize, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(55606), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30316), this.outerPlateOverhang, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(55647), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30343), this.outerBoltUltimateStrength, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(55698), ""));
                // One named entry from the outer bolt shear results.
                aOutput.AddText(this.outerBoltShearResults.GetResult("", ResourceLoader.arr(17643)).ToLongString(CLng.EDest.GUI));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(51372), this.outerBoltShearSingle, CUnts.GetUnit(EUnit.KN), ResourceLoader.arr(55763), ResourceLoader.arr(51470)));
                // A bold line closes each check with its resistance.
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2794), this.outerBoltShearResistance, CUnts.GetUnit(EUnit.KN), ResourceLoader.arr(30372), "")).SetBold(true);
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(55830)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30429), this.outerHoleDiameter, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(55885), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30284), this.outerPlateThickness, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(55093), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30343), this.outerBoltUltimateStrength, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(55698), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(50758), this.outerPlateUltimateStrength, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(55934), ""));
                // Two named entries of the outer bearing results are printed.
                aOutput.AddText(this.outerPlateBearingResults.GetResult("", ResourceLoader.arr(18060)).ToLongString(CLng.EDest.GUI));
                aOutput.AddText(this.outerPlateBearingResults.GetResult("", ResourceLoader.arr(18075)).ToLongString(CLng.EDest.GUI));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(56001), this.outerPlateBearingSingle, CUnts.GetUnit(EUnit.KN), ResourceLoader.arr(56034), ResourceLoader.arr(51470)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(31766), this.outerPlateBearingResistance, CUnts.GetUnit(EUnit.KN), ResourceLoader.arr(30372), "")).SetBold(true);
                // These input lines follow the bearing case set in DoCalculate. The bearing
                // results below assume one of the three branches ran.
                if ((supportBearingCase == BeamToColumnJoint3.BoltRowCase.Flange)) {
                    aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(56109)));
                    aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(15145), this.outerBoltCount, ResourceLoader.arr(55536), ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30489), this.t_f_c, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(56176), ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30343), this.outerBoltUltimateStrength, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(55698), ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(4990), this.f_u_f_c, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(56209), ""));
                }
                else if ((supportBearingCase == BeamToColumnJoint3.BoltRowCase.Web)) {
                    aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(56244)));
                    aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(15145), this.outerBoltCount, ResourceLoader.arr(55536), ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30489), this.t_w_c, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(56305), ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30343), this.outerBoltUltimateStrength, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(55698), ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(4990), this.f_u_f_c, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(56338), ""));
                }
                else if ((supportBearingCase == BeamToColumnJoint3.BoltRowCase.Stiffened)) {
                    aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(56373)));
                    aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(15145), this.outerBoltCount, ResourceLoader.arr(55536), ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30489), this.t_w_c, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(56438), ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30343), this.outerBoltUltimateStrength, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(55698), ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(4990), this.f_u_f_c, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(56473), ""));
                }
                // Three entries of the support bearing results follow for whichever case ran.
                aOutput.AddText(this.supportBearingResults.GetResult("", ResourceLoader.arr(18060)).ToLongString(CLng.EDest.GUI));
                aOutput.AddText(this.supportBearingResults.GetResult("", ResourceLoader.arr(18075)).ToLongString(CLng.EDest.GUI));
                aOutput.AddText(this.supportBearingResults.GetResult("", ResourceLoader.arr(18082)).ToLongString(CLng.EDest.GUI));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2794), this.supportBearingResistance, CUnts.GetUnit(EUnit.KN), ResourceLoader.arr(30372), ResourceLoader.arr(51470))).SetBold(true);
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(56510)));
                // The gross area t·h of one outer plate.
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(5678), (this.outerPlateThickness * this.outerPlateHeight), CUnts.GetUnit(EUnit.mmmp2), ResourceLoader.arr(56587), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30284), this.outerPlateThickness, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(55093), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(55301), this.outerPlateHeight, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(56618), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(56665), this.outerPlateYieldStrength, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(56698), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2794), this.outerPlateBendingResistance, CUnts.GetUnit(EUnit.KN), ResourceLoader.arr(30372), ResourceLoader.arr(18977))).SetBold(true);
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(56759)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(18704), this.outerPlateNetShearArea, CUnts.GetUnit(EUnit.mmmp2), ResourceLoader.arr(56832), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30284), this.outerPlateThickness, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(55093), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(55301), this.outerPlateHeight, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(56618), ""));
                // The row count behind the net area.
                aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(50171), this.outerBoltRows, ResourceLoader.arr(50256), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30429), this.outerHoleDiameter, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(55885), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(50758), this.outerPlateUltimateStrength, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(55934), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2794), this.outerPlateNetShearResistance, CUnts.GetUnit(EUnit.KN), ResourceLoader.arr(30372), ResourceLoader.arr(56871))).SetBold(true);
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(56948)));
                // The block tearing tension area, followed by the inputs used for it.
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53946), this.outerPlateTensionArea, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(57021), ResourceLoader.arr(57054)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17043), this.outerPlateThickness, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(55093), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(57075), this.outerEdgeDistance, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(57102), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30429), this.outerHoleDiameter, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(55885), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(54064), this.outerPlateBlockShearArea, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(57133), ResourceLoader.arr(57054)));
                aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(50171), this.outerBoltRows, ResourceLoader.arr(50256), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(16989), this.outerPlateHeight, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(56618), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(52466), this.outerEndDistance, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(57166), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(50664), this.outerPlateYieldStrength, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(56698), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(50758), this.outerPlateUltimateStrength, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(55934), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2794), this.outerPlateBlockTearingResistance, CUnts.GetUnit(EUnit.KN), ResourceLoader.arr(30372), ResourceLoader.arr(18571))).SetBold(true);
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(57197)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(16989), this.outerPlateHeight, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(56618), ""));
                // The lever arm and section modulus behind the outer lever resistance.
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(57252), this.outerPlateLeverArm, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(57281), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(19034), this.outerPlateSectionModulus, CUnts.GetUnit(EUnit.deg), ResourceLoader.arr(57314), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(50664), this.outerPlateYieldStrength, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(56698), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(54347), this.outerPlateLeverResistance, CUnts.GetUnit(EUnit.KN), ResourceLoader.arr(30372), ResourceLoader.arr(57347))).SetBold(true);
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(57390)));
                // Inner bolt group: the count and the lever e come first.
                aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(15145), this.innerBoltCount, ResourceLoader.arr(57441), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(4532), this.innerBoltLever, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(57472), ""));
                aOutput.AddText(this.innerBoltShearResults.GetResult("", ResourceLoader.arr(17643)).ToLongString(CLng.EDest.GUI));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(51372), this.innerBoltShearSingle, CUnts.GetUnit(EUnit.KN), ResourceLoader.arr(55763), ResourceLoader.arr(51470)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30313), this.innerWeldSize, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(55606), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30316), this.innerPlateOverhang, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(55647), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30343), this.innerBoltUltimateStrength, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(55698), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(54413), this.innerBoltShearResistance, CUnts.GetUnit(EUnit.KN), ResourceLoader.arr(30372), "")).SetBold(true);
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(57499)));
                aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(15145), this.innerBoltCount, ResourceLoader.arr(57441), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17400), this.innerBoltDiameter, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(57554), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17043), this.innerPlateThickness, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(55148), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30343), this.innerBoltUltimateStrength, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(55698), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(50758), this.innerPlateUltimateStrength, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(55934), ""));
                // The moment shares used in the inner plate interaction.
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(51695), this.innerPlateFactorX, CUnts.GetUnit(EUnit.er), ResourceLoader.arr(57603), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(47265), this.innerPlateFactorY, CUnts.GetUnit(EUnit.er), ResourceLoader.arr(57638), ""));
                aOutput.AddText(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(57671)) + ResourceLoader.arr(18042)).SetBold(true);
                // Two entries from the first-direction bearing results.
                aOutput.AddText(this.innerPlateBearingResultsX.GetResult("", ResourceLoader.arr(18060)).ToLongString(CLng.EDest.GUI));
                aOutput.AddText(this.innerPlateBearingResultsX.GetResult("", ResourceLoader.arr(18075)).ToLongString(CLng.EDest.GUI));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(51866), this.innerPlateBearingX, CUnts.GetUnit(EUnit.KN), ResourceLoader.arr(57712), ResourceLoader.arr(51470)));
                aOutput.AddText(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(57787)) + ResourceLoader.arr(18042)).SetBold(true);
                // The second direction prints three entries, one more than the first.
                aOutput.AddText(this.innerPlateBearingResultsY.GetResult("", ResourceLoader.arr(18060)).ToLongString(CLng.EDest.GUI));
                aOutput.AddText(this.innerPlateBearingResultsY.GetResult("", ResourceLoader.arr(18075)).ToLongString(CLng.EDest.GUI));
                aOutput.AddText(this.innerPlateBearingResultsY.GetResult("", ResourceLoader.arr(18082)).ToLongString(CLng.EDest.GUI));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(52035), this.innerPlateBearingY, CUnts.GetUnit(EUnit.KN), ResourceLoader.arr(57712), ResourceLoader.arr(51470)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2794), this.innerPlateBearingResistance, CUnts.GetUnit(EUnit.KN), ResourceLoader.arr(30372), "")).SetBold(true);
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(57832)));
                // Beam web bearing mirrors the inner plate output with the web thickness and
                // strength.
                aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(15145), this.innerBoltCount, ResourceLoader.arr(57441), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17400), this.innerBoltDiameter, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(57554), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53082), this.t_w_b, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(57889), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30343), this.innerBoltUltimateStrength, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(55698), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53166), this.f_u_w_b, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(57946), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(51695), this.beamWebFactorX, CUnts.GetUnit(EUnit.er), ResourceLoader.arr(57603), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(47265), this.beamWebFactorY, CUnts.GetUnit(EUnit.er), ResourceLoader.arr(57638), ""));
                aOutput.AddText(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(57671)) + ResourceLoader.arr(18042)).SetBold(true);
                aOutput.AddText(this.beamWebBearingResultsX.GetResult("", ResourceLoader.arr(18060)).ToLongString(CLng.EDest.GUI));
                aOutput.AddText(this.beamWebBearingResultsX.GetResult("", ResourceLoader.arr(18075)).ToLongString(CLng.EDest.GUI));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(51866), this.beamWebBearingX, CUnts.GetUnit(EUnit.KN), ResourceLoader.arr(55763), ResourceLoader.arr(51470)));
                aOutput.AddText(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(57787)) + ResourceLoader.arr(18042)).SetBold(true);
                aOutput.AddText(this.beamWebBearingResultsY.GetResult("", ResourceLoader.arr(18060)).ToLongString(CLng.EDest.GUI));
                aOutput.AddText(this.beamWebBearingResultsY.GetResult("", ResourceLoader.arr(18075)).ToLongString(CLng.EDest.GUI));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(52035), this.beamWebBearingY, CUnts.GetUnit(EUnit.KN), ResourceLoader.arr(55763), ResourceLoader.arr(51470)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(54481), this.beamWebBearingResistance, CUnts.GetUnit(EUnit.KN), ResourceLoader.arr(30372), "")).SetBold(true);
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(58017)));
                // Gross area t·h of one inner plate.
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(5678), (this.innerPlateThickness * this.innerPlateHeight), CUnts.GetUnit(EUnit.mmmp2), ResourceLoader.arr(56587), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17043), this.innerPlateThickness, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(55148), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(16989), this.innerPlateHeight, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(56618), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(50664), this.innerPlateYieldStrength, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(56698), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(54516), this.innerPlateBendingResistance, CUnts.GetUnit(EUnit.KN), ResourceLoader.arr(30372), ResourceLoader.arr(18854))).SetBold(true);
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(58094)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(18704), this.innerPlateNetShearArea, CUnts.GetUnit(EUnit.mmmp2), ResourceLoader.arr(56832), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17043), this.innerPlateThickness, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(55148), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(16989), this.innerPlateHeight, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(56618), ""));
                aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(50171), this.innerBoltRows, ResourceLoader.arr(50256), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30429), this.innerHoleDiameter, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(55885), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(50758), this.innerPlateUltimateStrength, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(55934), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(58167), this.innerPlateNetShearResistance, CUnts.GetUnit(EUnit.KN), ResourceLoader.arr(30372), ResourceLoader.arr(58202))).SetBold(true);
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(58265)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53946), this.innerPlateTensionArea, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(57021), ResourceLoader.arr(58338)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17043), this.innerPlateThickness, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(55148), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(57075), this.innerEdgeDistance, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(58375), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30429), this.innerHoleDiameter, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(55885), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(54064), this.innerPlateBlockShearArea, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(57133), ResourceLoader.arr(58338)));
                aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(50171), this.innerBoltRows, ResourceLoader.arr(50256), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(16989), this.innerPlateHeight, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(56618), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(52466), this.innerEndDistance, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(58406), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(50664), this.innerPlateYieldStrength, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(56698), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(50758), this.innerPlateUltimateStrength, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(55934), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(58437), this.innerPlateBlockTearingResistance, CUnts.GetUnit(EUnit.KN), ResourceLoader.arr(30372), ResourceLoader.arr(58338))).SetBold(true);
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(58472)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(16989), this.innerPlateHeight, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(56618), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(4532), this.innerBoltLever, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(57472), ""));
                // The section modulus is printed only when the lever formula was used, which is
                // the same 2.73 limit as in DoCalculate.
                if ((innerPlateHeight < (2.73 * innerBoltLever))) {
                    aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(19034), this.innerPlateSectionModulus, CUnts.GetUnit(EUnit.deg), ResourceLoader.arr(57314), ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17043), this.innerPlateThickness, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(55148), ""));
                }
                // Prints positive infinity when the lever check does not apply.
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(58527), this.innerPlateLeverResistance, CUnts.GetUnit(EUnit.KN), ResourceLoader.arr(30372), "")).SetBold(true);
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(58562)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(19034), this.innerPlateSectionModulus, CUnts.GetUnit(EUnit.deg), ResourceLoader.arr(57314), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(16989), this.innerPlateHeight, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(56618), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17043), this.innerPlateThickness, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(55148), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(50664), this.innerPlateYieldStrength, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(56698), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(4532), this.innerBoltLever, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(57472), ""));
                // Buckling lever, slenderness and reduced strength, in the order they are
                // computed.
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(52749), this.innerPlateBucklingLever, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(58619), ResourceLoader.arr(52805)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(52842), this.innerPlateSlenderness, CUnts.GetUnit(EUnit.er), ResourceLoader.arr(58650), ResourceLoader.arr(52805)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(52930), this.innerPlateBucklingStrength, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(58693), ResourceLoader.arr(52994)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(58728), this.innerPlateBucklingResistance, CUnts.GetUnit(EUnit.KN), ResourceLoader.arr(30372), "")).SetBold(true);
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(58763)));
                // The shear area, notched or not, as used in DoCalculate.
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53418), this.beamShearArea, CUnts.GetUnit(EUnit.mmmp2), ResourceLoader.arr(58842), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53480), this.f_y_w_b, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(58875), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(58940), this.beamWebShearResistance, CUnts.GetUnit(EUnit.KN), ResourceLoader.arr(30372), ResourceLoader.arr(18854))).SetBold(true);
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(58975)));
                // The net area and its inputs.
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53647), this.beamNetShearArea, CUnts.GetUnit(EUnit.mmmp2), ResourceLoader.arr(59050), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53166), this.f_u_w_b, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(57946), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53418), this.beamShearArea, CUnts.GetUnit(EUnit.mmmp2), ResourceLoader.arr(58842), ""));
                aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(50171), this.innerBoltRows, ResourceLoader.arr(50256), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30429), this.innerHoleDiameter, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(55885), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53082), this.t_w_b, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(57889), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(59091), this.beamWebNetShearResistance, CUnts.GetUnit(EUnit.KN), ResourceLoader.arr(30372), ResourceLoader.arr(58202))).SetBold(true);
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(59126)));
                // Beam web block tearing areas and their inputs.
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53946), this.beamWebTensionArea, CUnts.GetUnit(EUnit.mmmp2), ResourceLoader.arr(57021), ResourceLoader.arr(18390)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53082), this.t_w_b, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(57889), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53888), this.beamEdgeDistance, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(58375), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30429), this.innerHoleDiameter, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(55885), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(54064), this.beamWebBlockShearArea, CUnts.GetUnit(EUnit.mmmp2), ResourceLoader.arr(57133), ResourceLoader.arr(18390)));
                aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(50171), this.innerBoltRows, ResourceLoader.arr(50256), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(50287), this.innerPitch, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(59201), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(54006), this.beamEndDistance, CUnts.GetUnit(EUnit.mmm), ResourceLoader.arr(59232), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53480), this.f_y_w_b, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(58875), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53166), this.f_u_w_b, CUnts.GetUnit(EUnit.MPa), ResourceLoader.arr(57946), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(59265), this.beamWebBlockTearingResistance, CUnts.GetUnit(EUnit.KN), ResourceLoader.arr(30372), ResourceLoader.arr(18571))).SetBold(true);
                // notchedBeam exists only when notches were present during DoCalculate.
                if ((this.Notches != null)) {
                    // notchedBeam prints with the current section, which is Results here.
                    this.notchedBeam.Output(aOutput, aOutputSection);
                    aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(59300), this.notchedBeamResistance, CUnts.GetUnit(EUnit.KN), ResourceLoader.arr(54167), "")).SetBold(true);
                }
                aOutput.DecHeadingLevel();
                // Summary heading for the joint shear resistance.
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(17997)));
                // The summary reports the shear resistance of the first load case key.
                // governingShearMode holds the value from the last DoCalculate call.
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(31606), this.shearResistance[base.Lcs.Keys[0]], CUnts.GetUnit(EUnit.KN), ResourceLoader.arr(30372), ""));
                // Case numbers map one-to-one onto positions in the shearResistances array built
                // in DoCalculate, counted from 1. Keep both lists in the same order.
                switch (this.governingShearMode) {
                    // Case numbers 1 to 7 name the outer plate side, 8 to 15 the inner plates and
                    // bolts, 16 to 18 the beam web and 19 the notched section. Cases 1, 2 and 4 to
                    // 18 reuse the resource key of the matching heading printed above, so renaming
                    // such a heading also renames its summary label.
                    case 1:
                        governingMode = CLng.TranslateString(CLng.EDest.Base, ResourceLoader.arr(55485));
                        break;
                    case 2:
                        governingMode = CLng.TranslateString(CLng.EDest.Base, ResourceLoader.arr(55830));
                        break;
                    case 3:
                        governingMode = CLng.TranslateString(CLng.EDest.Base, ResourceLoader.arr(59335));
                        break;
                    case 4:
                        governingMode = CLng.TranslateString(CLng.EDest.Base, ResourceLoader.arr(56510));
                        break;
                    case 5:
                        governingMode = CLng.TranslateString(CLng.EDest.Base, ResourceLoader.arr(56759));
                        break;
                    case 6:
                        governingMode = CLng.TranslateString(CLng.EDest.Base, ResourceLoader.arr(56948));
                        break;
                    case 7:
                        governingMode = CLng.TranslateString(CLng.EDest.Base, ResourceLoader.arr(57197));
                        break;
                    case 8:
                        governingMode = CLng.TranslateString(CLng.EDest.Base, ResourceLoader.arr(57390));
                        break;
                    case 9:
                        governingMode = CLng.TranslateString(CLng.EDest.Base, ResourceLoader.arr(57499));
                        break;
                    case 10:
                        governingMode = CLng.TranslateString(CLng.EDest.Base, ResourceLoader.arr(57832));
                        break;
                    case 11:
                        governingMode = CLng.TranslateString(CLng.EDest.Base, ResourceLoader.arr(58017));
                        break;
                    case 12:
                        governingMode = CLng.TranslateString(CLng.EDest.Base, ResourceLoader.arr(58094));
                        break;
                    case 13:
                        governingMode = CLng.TranslateString(CLng.EDest.Base, ResourceLoader.arr(58265));
                        break;
                    case 14:
                        governingMode = CLng.TranslateString(CLng.EDest.Base, ResourceLoader.arr(58472));
                        break;
                    case 15:
                        governingMode = CLng.TranslateString(CLng.EDest.Base, ResourceLoader.arr(58562));
                        break;
                    case 16:
                        governingMode = CLng.TranslateString(CLng.EDest.Base, ResourceLoader.arr(58763));
                        break;
                    case 17:
                        governingMode = CLng.TranslateString(CLng.EDest.Base, ResourceLoader.arr(58975));
                        break;
                    case 18:
                        governingMode = CLng.TranslateString(CLng.EDest.Base, ResourceLoader.arr(59126));
                        break;
                    case 19:
                        governingMode = CLng.TranslateString(CLng.EDest.Base, ResourceLoader.arr(59410));
                        break;
                    default:
                        // Default label for mode 0 or any value outside 1 to 19.
                        governingMode = ResourceLoader.arr(31639);
                        break;
                }
                // Prints the governing label as text.
                aOutput.AddText(CTextRes.ToOutputStr("", governingMode, ResourceLoader.arr(31670), ""));
                // Three columns: component, symbol and resistance. The rows run in the same order
                // as the shear array in DoCalculate.
                table = aOutput.AddTable(3, CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(20264)));
                table.AddRow(new object[] {
                                CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(55485)), 
                                ResourceLoader.arr(31733), 
                                CUnts.GetFormattedValuePlusUnit(EUnit.KN, this.outerBoltShearResistance)});
                table.AddRow(new object[] {
                                CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(55830)), 
                                ResourceLoader.arr(31766), 
                                CUnts.GetFormattedValuePlusUnit(EUnit.KN, this.outerPlateBearingResistance)});
                table.AddRow(new object[] {
                                CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(59335)), 
                                ResourceLoader.arr(31799), 
                                CUnts.GetFormattedValuePlusUnit(EUnit.KN, this.supportBearingResistance)});
                table.AddRow(new object[] {
                                CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(56510)), 
                                ResourceLoader.arr(31832), 
                                CUnts.GetFormattedValuePlusUnit(EUnit.KN, this.outerPlateBendingResistance)});
                table.AddRow(new object[] {
                                CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(56759)), 
                                ResourceLoader.arr(31865), 
                                CUnts.GetFormattedValuePlusUnit(EUnit.KN, this.outerPlateNetShearResistance)});
                table.AddRow(new object[] {
                                CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(56948)), 
                                ResourceLoader.arr(31898), 
                                CUnts.GetFormattedValuePlusUnit(EUnit.KN, this.outerPlateBlockTearingResistance)});
                table.AddRow(new object[] {
                                CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(57197)), 
                                ResourceLoader.arr(54347), 
                                CUnts.GetFormattedValuePlusUnit(EUnit.KN, this.outerPlateLeverResistance)});
                table.AddRow(new object[] {
                                CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(57390)), 
                                ResourceLoader.arr(54347), 
                                CUnts.GetFormattedValuePlusUnit(EUnit.KN, this.innerBoltShearResistance)});
                table.AddRow(new object[] {
                                CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(57499)), 
                                ResourceLoader.arr(54446), 
                                CUnts.GetFormattedValuePlusUnit(EUnit.KN, this.innerPlateBearingResistance)});
                table.AddRow(new object[] {
                                CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(57832)), 
                                ResourceLoader.arr(54481), 
                                CUnts.GetFormattedValuePlusUnit(EUnit.KN, this.beamWebBearingResistance)});
                table.AddRow(new object[] {
                                CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(58017)), 
                                ResourceLoader.arr(54516), 
                                CUnts.GetFormattedValuePlusUnit(EUnit.KN, this.innerPlateBendingResistance)});
                table.AddRow(new object[] {
                                CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(58094)), 
                                ResourceLoader.arr(58167), 
                                CUnts.GetFormattedValuePlusUnit(EUnit.KN, this.innerPlateNetShearResistance)});
                table.AddRow(new object[] {
                                CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(58265)), 
                                ResourceLoader.arr(58437), 
                                CUnts.GetFormattedValuePlusUnit(EUnit.KN, this.innerPlateBlockTearingResistance)});
                table.AddRow(new object[] {
                                CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(58472)), 
                                ResourceLoader.arr(58527), 
                                CUnts.GetFormattedValuePlusUnit(EUnit.KN, this.innerPlateLeverResistance)});
                table.AddRow(new object[] {
                                CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(58562)), 
                                ResourceLoader.arr(58728), 
                                CUnts.GetFormattedValuePlusUnit(EUnit.KN, this.innerPlateBucklingResistance)});
                table.AddRow(new object[] {
                                CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(58763)), 
                                ResourceLoader.arr(58940), 
                                CUnts.GetFormattedValuePlusUnit(EUnit.KN, this.beamWebShearResistance)});
                table.AddRow(new object[] {
                                CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(58975)), 
                                ResourceLoader.arr(59091), 
                                CUnts.GetFormattedValuePlusUnit(EUnit.KN, this.beamWebNetShearResistance)});
                table.AddRow(new object[] {
                                CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(59126)), 
                                ResourceLoader.arr(59265), 
                                CUnts.GetFormattedValuePlusUnit(EUnit.KN, this.beamWebBlockTearingResistance)});
                // This row is added only with notches, matching mode 19.
                if ((this.Notches != null)) {
                    table.AddRow(new object[] {
                                    CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(59410)), 
                                    ResourceLoader.arr(59300), 
                                    CUnts.GetFormattedValuePlusUnit(EUnit.KN, this.notchedBeamResistance)});
                }
                // An empty row before the total.
                table.AddRow(new object[0]);
                // Closing row: the shear resistance of the first load case key again.
                table.AddRow(new object[] {
                                CLng.TranslateString(CLng.EDest.GUI, ResourceLoader.arr(5779)), 
                                ResourceLoader.arr(2794), 
                                CUnts.GetFormattedValuePlusUnit(EUnit.KN, this.shearResistance[base.Lcs.Keys[0]])});
                // The base class output comes last in the Results section.
                base.DoOutput(aOutput, RALDATIA.Eurocode.Components.EOutputSection.Results);
            }
        }
        /// <summary>
        /// These values record which support element the outer bolts bear on: the column flange,
        /// the column web, or the stiffener for lapped bolting.
        /// </summary>
        private enum BoltRowCase {
            
            /// <summary>
            /// Set when the joint is AllBolted and connected to the column flange.
            /// </summary>
            Flange,
            
            /// <summary>
            /// Set when the joint is AllBolted and connected to the column web.
            /// </summary>
            Web,
            
            /// <summary>
            /// Set for lapped bolting; it uses the web arguments but its own report heading.
            /// </summary>
            Stiffened,
        }
    }
}
