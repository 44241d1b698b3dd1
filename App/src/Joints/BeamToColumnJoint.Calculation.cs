using System;
using System.Collections.Generic;
using RALDATIA.Library.Helper;
using RALDATIA.Library.Language;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Units;
using RALDATIA.Eurocode;
using RALDATIA.Eurocode.Components;
using static RALDATIA.Eurocode.EN1993_App;
using ENationalAnnex = RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes.ENationalAnnex;

namespace App.Joints
{
    internal partial class BeamToColumnJoint : EurocodeJointBase
    {
        #region METHODS

        /// <summary>
        /// Runs the whole joint check for load case aLc. It fills every per-load-case dictionary
        /// exactly once with the key aLc. Dictionary.Add throws on a duplicate key, so calculating
        /// the same load case twice without clearing these dictionaries fails partway through.
        /// Later blocks read values stored by earlier blocks with the same key, so the order of the
        /// regions matters.
        /// </summary>
        protected override void DoCalculate( int aLc )
        {
            // h is the spacing passed to the group effective-length calls as the row pitch. The
            // same property is added to the first row position to get the second row position.
            double h = this.p_1;

            // Datafield "e" is required in several functions, therefore calculate it here once.
            double e = Math.Min( ( this.b_p - this.w ) / 2d, ( this.b_c - this.w ) / 2d );

            // The bolt component has to be calculated before anything else. F_t_Rd_Bolt and
            // TensionCapacity are copied from it here and are then used in every T-stub call and
            // every series stiffness sum below.
            this.BoltsInTension = new CBoltsInTension_Cpnt( ResourceLoader.arr( 13966 ), "", this.fLog );
            // L_b_Bolt has to be set before the bolt component is configured because it
            // is passed into SetData_General on the next lines.
            this.L_b_Bolt = EN1993_1_8.L_b_Bolt( this.t_f_c + this.t_p, this.k_b, this.m_n, this.h_w, this.n_Washer );
            this.BoltsInTension.SetData_General( this.BoltPattern.BoltClass, this.A_s_Bolt, this.L_b_Bolt, this.fGamma_M2, this.BoltPattern.n2 );
            this.BoltsInTension.Calculate();
            this.F_t_Rd_Bolt = this.BoltsInTension.F_t_Rd;
            this.TensionCapacity = this.BoltsInTension.BoltStiffnessFactor;

            this.FlangeResults = new CCalcRess( this.fLog, this.fMessages );
            // FlangeResults collects the log entries of this resistance call. F_v_Rd_Bolt feeds
            // the per-bolt sums in both the sagging and the hogging bolt-row blocks.
            this.F_v_Rd_Bolt = EN1993_1_8.F_v_Rd( this.BoltPattern.BoltClass, this.A_Bolt, this.A_s_Bolt, this.BoltPattern.IsShearPlaneInThread, this.FlangeResults );

            // The larger factor of the two steel grades governs, so a mixed-grade joint always
            // uses the more conservative one. TensionRatio is used later in the minimum weld size
            // and in the full-strength weld formulas.
            this.TensionRatio = Math.Max( EN1993_1_8.beta_w( ( (CSteelSection)this.BeamSection ).Steelgrade, this.fNA ), EN1993_1_8.beta_w( ( (CSteelSection)this.ColumnSection ).Steelgrade, this.fNA ) );

            // && binds tighter than ||. The positive branch therefore applies when the moment sign
            // from V_Ed is non-negative and either the construction state or the final state is
            // active without its flag already set. A sign of exactly zero is counted as positive.
            bool checkPositive = !this.HasConstructionStateShear && this.Lcs [ aLc ].IsConstructionState && this.V_Ed( aLc ) >= 0d
                || !this.HasShearCheckState && this.Lcs [ aLc ].IsFinalState && this.V_Ed( aLc ) >= 0d;
            // This mirrors checkPositive for a strictly negative moment sign. Because of the >= 0
            // / < 0 split, a load case can never set both flags.
            bool checkNegative = !this.HasConstructionStateCompression && this.Lcs [ aLc ].IsConstructionState && this.V_Ed( aLc ) < 0d
                || !this.HasCompressionCheckState && this.Lcs [ aLc ].IsFinalState && this.V_Ed( aLc ) < 0d;

            #region GENERAL CHECKS

            // The non-short-circuit | gives the same result as || here, since both operands are
            // plain booleans already computed. The general checks run once if either moment
            // direction applies.
            if ( checkPositive | checkNegative )
            {
                // The check passes only while h_p does not exceed d_b. A failure
                // is reported as a critical message that carries the one-based load case number
                // (aLc + 1).
                this.ShearCheck = new CCheckRes( ResourceLoader.arr( 13973 ), "", ResourceLoader.arr( 13982 ), this.h_p <= this.d_b, CLng.TranslateString( CLng.EDest.Code, ResourceLoader.arr( 13016 ) ), "", ResourceLoader.arr( 14047 ) );
                if ( !this.ShearCheck.Passed )
                    this.fMessages.AddMsg( new CDataMsg( EMsgType.Critical, EDataMsgOrigin.CalcEval, null, null, CLng.TranslateString( CLng.EDest.Code, ResourceLoader.arr( 13534 ) ) + ResourceLoader.arr( 3220 ) + ( aLc + 1 ), new object[0] ) );

                // The ratio test needs d / t ≥ 2.8·√(a / b). For example, with a / b = 4 the limit
                // is 2.8 × 2 = 5.6, so d = 0.020 and t = 0.0035 pass (5.71). A zero f_ub
                // makes the root infinite, so the test fails. A zero thickness makes the left side
                // infinite, so it passes.
                bool plateRatioOk = this.BoltPattern.d / this.t_p >= 2.8 * Math.Sqrt( this.f_y_p / this.f_ub );
                // The plate test alone is enough to pass. Otherwise the second plate must satisfy
                // the same 2.8 root rule. Its numerator under the root depends on the joint
                // configuration: f_y_f_c for a column-flange joint, f_y_w_c
                // otherwise.
                if ( this.JointConfig == EJointConfig2.ColumnFlange )
                    this.CompressionCheck = new CCheckRes( ResourceLoader.arr( 14070 ), "", ResourceLoader.arr( 14079 ), plateRatioOk || this.BoltPattern.d / this.t_f_c >= 2.8 * Math.Sqrt( this.f_y_f_c / this.f_ub ), CLng.TranslateString( CLng.EDest.Code, ResourceLoader.arr( 13224 ) ), "", ResourceLoader.arr( 14047 ) );
                else
                    this.CompressionCheck = new CCheckRes( ResourceLoader.arr( 14070 ), "", ResourceLoader.arr( 14253 ), plateRatioOk || this.BoltPattern.d / this.t_f_c >= 2.8 * Math.Sqrt( this.f_y_w_c / this.f_ub ), CLng.TranslateString( CLng.EDest.Code, ResourceLoader.arr( 13224 ) ), "", ResourceLoader.arr( 14047 ) );
                if ( !this.CompressionCheck.Passed )
                    this.fMessages.AddMsg( new CDataMsg( EMsgType.Critical, EDataMsgOrigin.CalcEval, null, null, CLng.TranslateString( CLng.EDest.Code, ResourceLoader.arr( 13685 ) ) + ResourceLoader.arr( 3220 ) + ( aLc + 1 ), new object[0] ) );

                // This is the minimum weld size from the code formula, built as a product of
                // ratios. It is reported in mm further down, so the inputs are expected to be in
                // consistent base units. A zero f_u_w_b or fGamma_M0 makes it infinite,
                // and the weld check then always fails.
                double minWeld = this.TensionRatio / Math.Sqrt( 2d ) * this.f_y_w_b / this.f_u_w_b * this.fGamma_M2 / this.fGamma_M0 * this.t_w_b;

                // Only the German annex adds a lower bound on the weld size. Every other annex
                // keeps the formula value.
                if ( this.fNA == ENationalAnnex.Germany )
                {
                    // The thickness is converted to mm before the root is taken and then converted
                    // back. For example, with the larger thickness 0.016 m: √16 − 0.5 = 3.5 mm,
                    // giving 0.0035 m.
                    double minWeldNA = ( Math.Sqrt( Math.Max( this.t_p, this.t_w_b ) * 1000d ) - 0.5 ) / 1000d;
                    if ( minWeld < minWeldNA )
                    {
                        // The message is built before minWeld is overwritten, so it reports both
                        // the computed value and the annex bound.
                        this.fMessages.AddMsg( new CDataMsg( EMsgType.Info, EDataMsgOrigin.Calc, null, null, CLng.TranslateString( CLng.EDest.Code, ResourceLoader.arr( 1853 ) ),
                            new object[]
                            {
                                CUnts.GetFormattedValuePlusUnit( EUnit.mm, minWeld ), CUnts.GetFormattedValuePlusUnit( EUnit.mm, minWeldNA ), CLng.TranslateString( CLng.EDest.Gui, ResourceLoader.arr( 1898 ) + this.fNA )
                            } ) );
                        // From here on the larger annex value is the one compared against the
                        // provided weld.
                        minWeld = minWeldNA;
                    }
                }

                // The comparison is strict: a weld exactly equal to the minimum fails.
                this.TensionCheck = new CCheckRes( ResourceLoader.arr( 14425 ), "", ResourceLoader.arr( 14434 ), this.a_w > minWeld, CLng.TranslateString( CLng.EDest.Code, ResourceLoader.arr( 13324 ) ), "", "" );
                if ( !this.TensionCheck.Passed )
                    this.fMessages.AddMsg( new CDataMsg( EMsgType.Critical, EDataMsgOrigin.CalcEval, null, null, CLng.TranslateString( CLng.EDest.Code, ResourceLoader.arr( 13787 ) ) + ResourceLoader.arr( 3220 ) + ( aLc + 1 ), new object[0] ) );
            }

            // The ratio and limit are only set for the direction under check, so values from an
            // earlier load case remain in the other pair. A zero ShearRatio gives an infinite or
            // NaN limit.
            if ( checkPositive )
            {
                this.ShearRatio = this.h_b - this.PlateTopOffset - this.h_p;
                this.ShearLimit = this.t_p / this.ShearRatio;
            }

            if ( checkNegative )
            {
                this.CompressionRatio = this.PlateTopOffset;
                this.CompressionLimit = this.t_p / this.CompressionRatio;
            }

            #endregion

            #region BOLT ROWS, POSITIVE MOMENT

            // This is the position of the first sagging bolt row. A negative value means the row
            // lies beyond the flange, and it is then handled as the row above.
            double rowFirst = this.PlateTopOffset + this.e_1;
            // The second row exists only with more than one row. It is one pitch further on.
            double rowSecond = this.n_1 > 1 ? rowFirst + this.p_1 : double.NaN;
            // NaN marks "no such row". All the flags below test for it with double.IsNaN.
            double rowAbove = rowFirst < 0d ? rowFirst : double.NaN;
            // The first inner row is the first row if that row is not outside. Otherwise it is the
            // second row, provided a row above exists. For example, rowFirst = −0.03 and a pitch
            // of 0.09 give rowAbove = −0.03 and rowInner1 = 0.06.
            double rowInner1 = rowFirst >= 0d ? rowFirst : !double.IsNaN( rowAbove ) ? rowSecond : double.NaN;
            // The second inner row only exists when there is no outside row. With an outside row,
            // the second row has already become rowInner1.
            double rowInner2 = double.IsNaN( rowAbove ) ? rowSecond : double.NaN;

            this.HasStiffeners2 = !double.IsNaN( rowAbove );
            // A row only counts if it lies within half the beam depth h_b. Rows further down are
            // treated as being in compression and are dropped.
            this.HasEndPlate = !double.IsNaN( rowInner1 ) && rowInner1 <= this.h_b / 2d;
            this.HasWeld = !double.IsNaN( rowInner2 ) && rowInner2 <= this.h_b / 2d;
            // The group of the row above and the first inner row is checked only when both rows
            // exist and IsTopStiff is false.
            this.HasBolts = this.HasStiffeners2 && this.HasEndPlate && !this.IsTopStiff;
            this.HasPanelZone = this.HasEndPlate && this.HasWeld;

            // Each lever arm is measured from the centre of the compression flange (h_b −
            // t_f_b/2). It is set to 0 for an absent row so that it drops out of
            // the weighted sums further down. For an outside row, subtracting the negative
            // position lengthens the arm: 0.40 − 0.01 − (−0.03) = 0.42.
            this.SlabDepth2 = this.HasStiffeners2 ? this.h_b - this.t_f_b / 2d - rowAbove : 0d;
            this.PlateStiffness = this.HasEndPlate ? this.h_b - this.t_f_b / 2d - rowInner1 : 0d;
            this.BearingStiffness = this.HasWeld ? this.h_b - this.t_f_b / 2d - rowInner2 : 0d;
            // This lever arm runs to the slab level and is always present, independent of the
            // bolt-row flags.
            this.WeldCapacityValue = this.h_b - this.t_f_b / 2d + this.SlabDepth + this.SlabHaunchHeight - this.a_cs;
            this.StiffenerCapacityValue = this.HasStiffeners2 ? this.h_b - this.t_f_b / 2d - rowAbove : 0d;
            this.SlabCapacityValue = this.HasEndPlate ? this.h_b - this.t_f_b / 2d - rowInner1 : 0d;
            this.PlateUsageValue = this.HasWeld ? this.h_b - this.t_f_b / 2d - rowInner2 : 0d;

            // In this state, each present row gets a fixed share of the per-bolt value. Any
            // remaining rows get two bolts at full value.
            if ( this.HasConstructionStateShear )
            {
                this.StiffenerForce = this.HasStiffeners2 ? 0.5714285714285715 * this.F_v_Rd_Bolt : 0d;
                this.StiffenerCapacity = this.HasEndPlate ? 0.5714285714285715 * this.F_v_Rd_Bolt : 0d;
                this.FlangeMoment = this.HasWeld ? 0.5714285714285715 * this.F_v_Rd_Bolt : 0d;
                this.StiffenerTotal = ( this.HasStiffeners2 ? 1 : 0 ) + ( this.HasEndPlate ? 1 : 0 ) + ( this.HasWeld ? 1 : 0 );
                // Max(…, 0) stops the remaining-row term from going negative when more rows are
                // flagged than n_1. For example, with 4 rows and 2 flagged: 2 × 2 × F.
                this.WebMoment = 2 * Math.Max( this.n_1 - this.StiffenerTotal, 0 ) * this.F_v_Rd_Bolt;
                this.PanelZoneShear = this.StiffenerForce + this.StiffenerCapacity + this.FlangeMoment + this.WebMoment;
            }
            else
            {
                // NaN marks these row shares as not applicable in this state. StiffenerTotal is
                // set to 0 so that the next line uses every row. For example, 3 rows give 1.6 × 3
                // × F = 4.8 F.
                this.StiffenerForce = this.StiffenerCapacity = this.FlangeMoment = this.WebMoment = double.NaN;
                this.StiffenerTotal = 0;
                this.PanelZoneShear = 1.6 * ( this.n_1 - this.StiffenerTotal ) * this.F_v_Rd_Bolt;
            }

            this.ShearResults = new CCalcRess( this.fLog, this.fMessages );
            // Bearing at the edge row. The end distance is passed and the pitch is NaN, so the
            // called method treats this as an end bolt.
            double bearingEdge = EN1993_1_8.F_b_Rd( this.t_p, this.f_u_p, this.BoltPattern.BoltClass, this.BoltPattern.d, this.BoltPattern.d_0, this.e_1, double.NaN, ( this.b_p - this.w ) / 2d, this.w, this.fGamma_M2, this.ShearResults );
            this.CompressionResults = new CCalcRess( this.fLog, this.fMessages );
            // Bearing at an inner row. The pitch is passed only when there are at least two rows,
            // and the end distance is NaN.
            double bearingInner = EN1993_1_8.F_b_Rd( this.t_p, this.f_u_p, this.BoltPattern.BoltClass, this.BoltPattern.d, this.BoltPattern.d_0, double.NaN, this.n_1 >= 2 ? this.p_1 : double.NaN, ( this.b_p - this.w ) / 2d, this.w, this.fGamma_M2, this.CompressionResults );
            // Two bolts per row, with the weaker of the edge and inner bearing values governing
            // for every row. For example, 3 rows with min = 50 give 2 × 3 × 50 = 300.
            this.BoltSpacing2 = 2 * this.n_1 * Math.Min( bearingEdge, bearingInner );

            // The bearing on the other plate depends on the configuration. For a column-flange
            // joint it uses the column plate with its own edge distance. Otherwise it uses the
            // stiffener plate with no edge or end distances.
            if ( this.JointConfig == EJointConfig2.ColumnFlange )
            {
                this.BoltResults = new CCalcRess( this.fLog, this.fMessages );
                double bearingColumnEdge = EN1993_1_8.F_b_Rd( this.t_f_c, this.f_u_f_c, this.BoltPattern.BoltClass, this.BoltPattern.d, this.BoltPattern.d_0, double.NaN, double.NaN, ( this.b_c - this.w ) / 2d, double.NaN, this.fGamma_M2, this.BoltResults );
                this.PlateResults = new CCalcRess( this.fLog, this.fMessages );
                double bearingColumnInner = EN1993_1_8.F_b_Rd( this.t_f_c, this.f_u_f_c, this.BoltPattern.BoltClass, this.BoltPattern.d, this.BoltPattern.d_0, double.NaN, this.n_1 >= 2 ? this.p_1 : double.NaN, ( this.b_c - this.w ) / 2d, double.NaN, this.fGamma_M2, this.PlateResults );
                this.WeldLength2 = 2 * this.n_1 * Math.Min( bearingColumnEdge, bearingColumnInner );
            }
            else
            {
                this.BoltResults = new CCalcRess( this.fLog, this.fMessages );
                double bearingColumnEdge = EN1993_1_8.F_b_Rd( this.t_w_c, this.f_u_w_c, this.BoltPattern.BoltClass, this.BoltPattern.d, this.BoltPattern.d_0, double.NaN, double.NaN, double.NaN, double.NaN, this.fGamma_M2, this.BoltResults );
                this.PlateResults = new CCalcRess( this.fLog, this.fMessages );
                double bearingColumnInner = EN1993_1_8.F_b_Rd( this.t_w_c, this.f_u_w_c, this.BoltPattern.BoltClass, this.BoltPattern.d, this.BoltPattern.d_0, double.NaN, this.n_1 >= 2 ? this.p_1 : double.NaN, double.NaN, double.NaN, this.fGamma_M2, this.PlateResults );
                this.WeldLength2 = 2 * this.n_1 * Math.Min( bearingColumnEdge, bearingColumnInner );
            }

            // Infinity keeps this term neutral in the minimum at the end of this region whenever
            // the block-shear branch is skipped.
            this.V_eff_Rd_Top = double.PositiveInfinity;
            if ( !this.HasConstructionStateShear )
            {
                // This is the net area along the tension path, with one hole deducted.
                this.A_nt_PlateTop = ( this.b_p - this.w - this.BoltPattern.d_0 ) * this.t_p;
                // This is the net shear area on both sides, with n_1 − 0.5 holes
                // deducted per side. For example, 3 rows deduct 2.5 holes.
                this.A_nv_PlateTop = 2d * ( this.e_1 + this.BoltPattern.Get_Sum_p_y() - ( this.n_1 - 0.5 ) * this.BoltPattern.d_0 ) * this.t_p;
                this.V_eff_Rd_PlateTop = EN1993_1_8.Get_V_eff_Rd_ShearBlock( this.f_u_p, this.f_y_p, this.A_nt_PlateTop, this.A_nv_PlateTop, true, this.fGamma_M0, this.fGamma_M2 );
                this.V_eff_Rd_Top = this.V_eff_Rd_PlateTop;
            }

            // All three are set to infinity before the branch so that a skipped branch cannot hold
            // values from a previous load case. They are also read again in the hogging minimum
            // further down.
            this.CompressionStress = double.PositiveInfinity;
            this.ModulusElasticity = double.PositiveInfinity;
            this.AllowableLoad = double.PositiveInfinity;
            // This runs if either state flag is unset, so the hogging part can also use these
            // values.
            if ( !this.HasConstructionStateShear || !this.HasConstructionStateCompression )
            {
                this.ShearStress2 = ( this.h_p - this.n_1 * this.BoltPattern.d_0 ) * this.t_p;
                this.CompressionStress = 2d * this.ShearStress2 * this.f_u_p / Math.Sqrt( 3d ) / this.fGamma_M2;
                this.ShearModulus = 2d * this.h_p * this.t_p * this.f_y_p / 1.27 / Math.Sqrt( 3d ) / this.fGamma_M0;
                this.DesignMoment2 = this.t_p * this.h_p * this.h_p / 6d;
                this.DesignShear2 = ( this.w - this.t_w_b ) / 2d;
                this.DesignAxial2 = this.w;
                // Infinity means this limit does not govern once h_p reaches 1.36 times
                // the distance. Otherwise the value comes from the bending formula.
                this.MomentRatio = this.h_p >= 1.36 * this.DesignAxial2 ? double.PositiveInfinity : 2d * ( this.DesignMoment2 * this.f_y_p / this.fGamma_M0 ) / this.DesignShear2;
                // The smaller of the two plate-bending limits governs.
                this.ModulusElasticity = Math.Min( this.ShearModulus, this.MomentRatio );
                this.InteractionRatio = CMathHelper.Overlap( this.PlateTopOffset, this.PlateTopOffset + this.h_p, 0d, this.h_b );
                // An overlap equal to the full beam depth h_b means the full depth is covered, so the
                // section's own shear area is used. Otherwise the overlap length times
                // t_w_b is used. The test is an exact floating-point equality.
                if ( this.InteractionRatio == this.h_b )
                    this.UtilisationRatio = ( (CSteelSection)this.BeamSection ).A_v;
                else
                    this.UtilisationRatio = this.InteractionRatio * this.t_w_b;
                // This is a shear resistance from area × strength / (√3 × factor). A zero
                // fGamma_M0 gives infinity.
                this.AllowableLoad = this.UtilisationRatio * this.f_y_f_b / ( Math.Sqrt( 3d ) * this.fGamma_M0 );
            }

            // The governing sagging shear value is the smallest of all the candidates. Terms that
            // were skipped are infinite and never win.
            this.ShearRatiosByRow.Add( aLc, CMathHelper.MinValue( new double[] { this.PanelZoneShear, this.BoltSpacing2, this.WeldLength2, this.V_eff_Rd_Top, this.CompressionStress, this.ModulusElasticity, this.AllowableLoad } ) );

            #endregion

            #region COLUMN WEB IN COMPRESSION AND SLAB, POSITIVE MOMENT

            // The sagging web-compression component. Its constructed and final results and its k_2
            // are stored per load case for the distribution and stiffness steps below.
            CColumnWebInCompression_Cpnt webCompression = new CColumnWebInCompression_Cpnt( ResourceLoader.arr( 1741 ), "", this.fLog );
            this.WebCompressionA.Add( aLc, webCompression );
            // This effective width is a base width plus the smaller of that same width and the
            // distance still available to the column end. Near the end, the smaller term caps the
            // spread.
            webCompression.SetData_General(
                this.t_f_b / 2d + Math.Sqrt( 2d ) * this.a_f + this.t_p + Math.Min( this.t_f_b / 2d + Math.Sqrt( 2d ) * this.a_f + this.t_p, this.PlateTopOffset + this.h_p - ( this.h_b - this.t_f_b / 2d ) )
                , this.Beta( aLc ), false, false, false );
            webCompression.SetData_Beam_IH( this.BeamSection );
            webCompression.SetData_Column_IH( this.ColumnSection, false, double.NaN, this.IsEncased, this.f_ck_c, this.E_cm_c );
            webCompression.SetData_Stiffener( this.IsBottomStiff, this.t_st, this.b_st, this.e_st, this.f_y_st, this.a_w_st, double.NaN, double.NaN );
            webCompression.SetData_WebPlates( this.IsLeftWebPlate, this.IsRightWebPlate, this.t_wp, this.a_w_wp, this.WebPlateStyle );
            webCompression.SetData_SafetyFactors( this.fGamma_M0, this.fGamma_M1, this.fGamma_c, double.NaN );
            webCompression.SetLoading( this.sigma_com_a_Ed( aLc ), this.sigma_com_c_Ed( aLc ) );
            webCompression.Calculate();
            this.PanelRatios.Add( aLc, webCompression.F_CWC_Rd_constr );
            this.FlangeRatios.Add( aLc, webCompression.F_CWC_Rd_final );
            this.SlabRatios.Add( aLc, webCompression.InitialStiffness );
            // ConnectionWeight is an extra cap in both force-distribution minima, sagging and
            // hogging.
            this.ConnectionWeight = this.FlangeAndWebCompression.DesignResistance;

            // The sagging slab reinforcement. F_SRT_Rd limits the tension force, and k_13 enters
            // the stiffness as the slab spring. This instance is also read again in the hogging
            // part for F_SLC_Rd.
            CSlabReinforcement_Cpnt slabReinforcement = new CSlabReinforcement_Cpnt( ResourceLoader.arr( 1759 ), "", this.fLog );
            this.SlabReinforcementA.Add( aLc, slabReinforcement );
            slabReinforcement.SetData_General( this.Beta( aLc ), this.IsDoubleSided, this.JointConfig, this.M_Ed( aLc ), this.M_Ed_other( aLc ), false );
            slabReinforcement.SetData_SupportingMember( this.ColumnSection );
            slabReinforcement.SetData_Beam( this.BeamSection );
            // Both slab distances are measured to the same reference, reduced by a_cs.
            // The first is taken from mid-depth and the second from the flange centre.
            slabReinforcement.SetData_Slab( this.SlabSection, double.NaN, this.h_b / 2d + this.SlabSection.h - this.a_cs, this.h_b - this.t_f_b / 2d + this.SlabSection.h - this.a_cs );
            slabReinforcement.SetData_SafetyFactors( this.fGamma_c, this.fGamma_s );
            slabReinforcement.Calculate();
            this.ShearDistances.Add( aLc, slabReinforcement.F_SRT_Rd );
            this.TensionDistances.Add( aLc, slabReinforcement.k_13 );

            #endregion

            #region COLUMN WEB IN TENSION, POSITIVE MOMENT

            // This is the distance from the bolt to the weld toe, reduced by 0.8 times
            // r_c.
            double mColumn = ( this.w - this.t_w_c ) / 2d - 0.8 * this.r_c;
            double eColumn = ( this.b_c - this.w ) / 2d;
            // The extra span only applies at the top of the column. Otherwise it is 0, and the
            // effective-length calls use no span term.
            double spanAbove = this.IsTopOfColumn && this.HasStiffeners2 ? this.ColExt + rowAbove : 0d;
            double spanInner = this.IsTopOfColumn && !this.HasStiffeners2 ? this.ColExt + rowInner1 : 0d;
            // This m value exists only when the matching row exists, and is NaN otherwise. For the
            // outside row, −rowAbove is positive.
            double mStiffAbove = this.HasStiffeners2 ? -rowAbove - 0.8 * Math.Sqrt( 2d ) * this.a_f_st : double.NaN;
            double mStiffInner = this.HasEndPlate ? rowInner1 - this.t_f_b - 0.8 * Math.Sqrt( 2d ) * this.a_f_st : double.NaN;

            if ( this.HasStiffeners2 )
            {
                double lEffCp = double.NaN;
                double lEffNc = double.NaN;
                this.ShearCalcResults = new CCalcRess( this.fLog, this.fMessages );
                // With IsTopStiff set, the row is evaluated as a stiffened row using
                // mStiffAbove. Otherwise the plain-row formula is used. Both return the circular
                // and non-circular lengths through out parameters.
                double lEff = this.IsTopStiff ? EN1993_1_8.Get_L_eff_StiffRow( mColumn, eColumn, mStiffAbove, spanAbove, out lEffCp, out lEffNc, this.ShearCalcResults ) : EN1993_1_8.Get_L_eff_OtherRow( mColumn, eColumn, spanAbove, out lEffCp, out lEffNc, this.ShearCalcResults );
                // The same e from the start of the method is used for every row. The 2 is the
                // number of bolts in the T-stub, one row.
                this.ShearUtilisation = EN1993_1_8.Get_F_TStub_Rd( mColumn, e, lEffCp, lEffNc, this.t_f_c, this.f_y_f_c, this.fGamma_M0, 2, this.A_s_Bolt, this.F_t_Rd_Bolt, this.L_b_Bolt, this.ShearCalcResults );
                this.ShearLimitRatio = EN1993_1_8.k_4( lEff, this.t_f_c, mColumn );
                CColumnWebInTension_Cpnt webTension = new CColumnWebInTension_Cpnt( ResourceLoader.arr( 14714 ), "", this.fLog );
                this.WebTensionA.Add( aLc, webTension );
                webTension.SetData_Column_IH( this.ColumnSection, this.IsEncased, this.f_ck_c );
                webTension.SetData_Beam_IH( this.BeamSection );
                webTension.SetData_SafetyFactors( this.fGamma_M0, this.fGamma_M1, this.fGamma_M2, this.fGamma_c );
                webTension.SetData_WebPlates( this.IsLeftWebPlate, this.IsRightWebPlate, this.t_wp, this.a_w_wp, this.WebPlateStyle );
                webTension.SetData_General( lEff, lEff, this.Beta( aLc ) );
                webTension.Calculate();
                // The dictionary is created on first use because this row may be absent for
                // earlier load cases. Readers check HasStiffeners2 before indexing.
                if ( this.ShearLoadsByRow == null )
                    this.ShearLoadsByRow = new Dictionary<int, double>();
                this.ShearLoadsByRow.Add( aLc, webTension.ColumnWebInTensionResistance );
                if ( this.EndPlateLoadsByRow == null )
                    this.EndPlateLoadsByRow = new Dictionary<int, double>();
                this.EndPlateLoadsByRow.Add( aLc, webTension.ReductionCoefficientK3 );
            }

            if ( this.HasEndPlate )
            {
                double lEffCp = double.NaN;
                double lEffNc = double.NaN;
                this.CompressionCalcResults = new CCalcRess( this.fLog, this.fMessages );
                double lEff = this.IsTopStiff ? EN1993_1_8.Get_L_eff_StiffRow( mColumn, eColumn, mStiffInner, spanInner, out lEffCp, out lEffNc, this.CompressionCalcResults ) : EN1993_1_8.Get_L_eff_OtherRow( mColumn, eColumn, spanInner, out lEffCp, out lEffNc, this.CompressionCalcResults );
                this.CompressionUtilisation = EN1993_1_8.Get_F_TStub_Rd( mColumn, e, lEffCp, lEffNc, this.t_f_c, this.f_y_f_c, this.fGamma_M0, 2, this.A_s_Bolt, this.F_t_Rd_Bolt, this.L_b_Bolt, this.CompressionCalcResults );
                this.CompressionLimitRatio = EN1993_1_8.k_4( lEff, this.t_f_c, mColumn );
                CColumnWebInTension_Cpnt webTension = new CColumnWebInTension_Cpnt( ResourceLoader.arr( 14725 ), "", this.fLog );
                this.WebTensionB.Add( aLc, webTension );
                webTension.SetData_Column_IH( this.ColumnSection, this.IsEncased, this.f_ck_c );
                webTension.SetData_Beam_IH( this.BeamSection );
                webTension.SetData_SafetyFactors( this.fGamma_M0, this.fGamma_M1, this.fGamma_M2, this.fGamma_c );
                webTension.SetData_WebPlates( this.IsLeftWebPlate, this.IsRightWebPlate, this.t_wp, this.a_w_wp, this.WebPlateStyle );
                webTension.SetData_General( lEff, lEff, this.Beta( aLc ) );
                webTension.Calculate();
                if ( this.CompressionLoadsByRow == null )
                    this.CompressionLoadsByRow = new Dictionary<int, double>();
                this.CompressionLoadsByRow.Add( aLc, webTension.ColumnWebInTensionResistance );
                if ( this.SlabLoadsByRow == null )
                    this.SlabLoadsByRow = new Dictionary<int, double>();
                this.SlabLoadsByRow.Add( aLc, webTension.ReductionCoefficientK3 );
            }

            if ( this.HasWeld )
            {
                double lEffCp = double.NaN;
                double lEffNc = double.NaN;
                this.TensionCalcResults = new CCalcRess( this.fLog, this.fMessages );
                // The second inner row is never next to a stiffener, so only the plain-row formula
                // applies.
                double lEff = EN1993_1_8.Get_L_eff_OtherRow( mColumn, eColumn, double.NaN, out lEffCp, out lEffNc, this.TensionCalcResults );
                this.TensionUtilisation = EN1993_1_8.Get_F_TStub_Rd( mColumn, e, lEffCp, lEffNc, this.t_f_c, this.f_y_f_c, this.fGamma_M0, 2, this.A_s_Bolt, this.F_t_Rd_Bolt, this.L_b_Bolt, this.TensionCalcResults );
                this.TensionLimitRatio = EN1993_1_8.k_4( lEff, this.t_f_c, mColumn );
                CColumnWebInTension_Cpnt webTension = new CColumnWebInTension_Cpnt( ResourceLoader.arr( 14736 ), "", this.fLog );
                this.WebTensionC.Add( aLc, webTension );
                webTension.SetData_Column_IH( this.ColumnSection, this.IsEncased, this.f_ck_c );
                webTension.SetData_SafetyFactors( this.fGamma_M0, this.fGamma_M1, this.fGamma_M2, this.fGamma_c );
                webTension.SetData_General( lEff, lEff, this.Beta( aLc ) );
                webTension.SetData_Beam_IH( this.BeamSection );
                webTension.SetData_WebPlates( this.IsLeftWebPlate, this.IsRightWebPlate, this.t_wp, this.a_w_wp, this.WebPlateStyle );
                webTension.Calculate();
                if ( this.TensionLoadsByRow == null )
                    this.TensionLoadsByRow = new Dictionary<int, double>();
                this.TensionLoadsByRow.Add( aLc, webTension.ColumnWebInTensionResistance );
                if ( this.BearingLoadsByRow == null )
                    this.BearingLoadsByRow = new Dictionary<int, double>();
                this.BearingLoadsByRow.Add( aLc, webTension.ReductionCoefficientK3 );
            }

            // The group of two rows adds the circular and non-circular lengths of both ends. It is
            // checked as a 4-bolt T-stub.
            if ( this.HasBolts )
            {
                double lEffCp1 = double.NaN;
                double lEffNc1 = double.NaN;
                double lEffCp2 = double.NaN;
                double lEffNc2 = double.NaN;
                this.WeldCalcResults = new CCalcRess( this.fLog, this.fMessages );
                // The span is only passed at the top of the column. The second call never gets one.
                double lEff1 = EN1993_1_8.Get_L_eff_GroupEnd( mColumn, eColumn, this.IsTopOfColumn ? spanAbove : double.NaN, h, out lEffCp1, out lEffNc1, this.WeldCalcResults );
                this.BoltCalcResults = new CCalcRess( this.fLog, this.fMessages );
                double lEff2 = EN1993_1_8.Get_L_eff_GroupEnd( mColumn, eColumn, double.NaN, h, out lEffCp2, out lEffNc2, this.BoltCalcResults );
                this.WeldUtilisation = EN1993_1_8.Get_F_TStub_Rd( mColumn, e, lEffCp1 + lEffCp2, lEffNc1 + lEffNc2, this.t_f_c, this.f_y_f_c, this.fGamma_M0, 4, this.A_s_Bolt, this.F_t_Rd_Bolt, this.L_b_Bolt, this.WeldCalcResults );
                double lEff = lEff1 + lEff2;
                CColumnWebInTension_Cpnt webTension = new CColumnWebInTension_Cpnt( ResourceLoader.arr( 14747 ), "", this.fLog );
                this.WebTensionD.Add( aLc, webTension );
                webTension.SetData_Column_IH( this.ColumnSection, this.IsEncased, this.f_ck_c );
                webTension.SetData_WebPlates( this.IsLeftWebPlate, this.IsRightWebPlate, this.t_wp, this.a_w_wp, this.WebPlateStyle );
                webTension.SetData_Beam_IH( this.BeamSection );
                webTension.SetData_SafetyFactors( this.fGamma_M0, this.fGamma_M1, this.fGamma_M2, this.fGamma_c );
                webTension.SetData_General( lEff, lEff, this.Beta( aLc ) );
                webTension.Calculate();
                if ( this.WeldLoadsByRow == null )
                    this.WeldLoadsByRow = new Dictionary<int, double>();
                this.WeldLoadsByRow.Add( aLc, webTension.ColumnWebInTensionResistance );
            }

            if ( this.HasPanelZone )
            {
                double lEffCp1 = double.NaN;
                double lEffNc1 = double.NaN;
                double lEffCp2 = double.NaN;
                double lEffNc2 = double.NaN;
                this.PlateCalcResults = new CCalcRess( this.fLog, this.fMessages );
                double lEff1;
                // When IsTopStiff is set, the first row of the group uses the stiffened
                // group formula.
                if ( !this.IsTopStiff )
                    lEff1 = EN1993_1_8.Get_L_eff_GroupEnd( mColumn, eColumn, this.IsTopOfColumn ? spanInner : double.NaN, h, out lEffCp1, out lEffNc1, this.PlateCalcResults );
                else
                    lEff1 = EN1993_1_8.Get_L_eff_GroupStiff( mColumn, eColumn, mStiffInner, h, out lEffCp1, out lEffNc1, this.PlateCalcResults );
                this.StiffenerCalcResults = new CCalcRess( this.fLog, this.fMessages );
                double lEff2 = EN1993_1_8.Get_L_eff_GroupEnd( mColumn, eColumn, double.NaN, h, out lEffCp2, out lEffNc2, this.StiffenerCalcResults );
                // Only PlateCalcResults receives the log of the combined resistance. The second
                // group call keeps its own log in StiffenerCalcResults.
                this.BoltUtilisation = EN1993_1_8.Get_F_TStub_Rd( mColumn, e, lEffCp1 + lEffCp2, lEffNc1 + lEffNc2, this.t_f_c, this.f_y_f_c, this.fGamma_M0, 4, this.A_s_Bolt, this.F_t_Rd_Bolt, this.L_b_Bolt, this.PlateCalcResults );
                double lEff = lEff1 + lEff2;
                CColumnWebInTension_Cpnt webTension = new CColumnWebInTension_Cpnt( ResourceLoader.arr( 14760 ), "", this.fLog );
                this.WebTensionE.Add( aLc, webTension );
                webTension.SetData_Column_IH( this.ColumnSection, this.IsEncased, this.f_ck_c );
                webTension.SetData_Beam_IH( this.BeamSection );
                webTension.SetData_WebPlates( this.IsLeftWebPlate, this.IsRightWebPlate, this.t_wp, this.a_w_wp, this.WebPlateStyle );
                webTension.SetData_SafetyFactors( this.fGamma_M0, this.fGamma_M1, this.fGamma_M2, this.fGamma_c );
                webTension.SetData_General( lEff, lEff, this.Beta( aLc ) );
                webTension.Calculate();
                if ( this.BoltLoadsByRow == null )
                    this.BoltLoadsByRow = new Dictionary<int, double>();
                this.BoltLoadsByRow.Add( aLc, webTension.ColumnWebInTensionResistance );
            }

            #endregion

            #region BEAM WEB/FLANGE IN TENSION, POSITIVE MOMENT

            // This is the beam-side distance from the bolt to the weld toe, reduced by 0.8·√2
            // times the weld size.
            double mBeam = ( this.w - this.t_w_b ) / 2d - 0.8 * Math.Sqrt( 2d ) * this.a_w;
            double eBeam = ( this.b_p - this.w ) / 2d;
            // These terms for the outside row are set only when that row exists. For the outside
            // row, the T-stub resistance uses mxBeam and exBeam in place of the inner values.
            double mxBeam = this.HasStiffeners2 ? -rowAbove - 0.8 * Math.Sqrt( 2d ) * this.a_f : double.NaN;
            double exBeam = this.HasStiffeners2 ? this.e_1 : double.NaN;
            double wBeam = this.HasStiffeners2 ? this.w : double.NaN;
            // This is computed unconditionally. If rowInner1 is NaN the result is NaN, but it is
            // only used inside HasEndPlate and HasPanelZone.
            double mStiffBeam = rowInner1 - this.t_f_b - 0.8 * Math.Sqrt( 2d ) * this.a_f;

            if ( this.HasStiffeners2 )
            {
                double lEffCp = double.NaN;
                double lEffNc = double.NaN;
                this.CompressionDemands = new CCalcRess( this.fLog, this.fMessages );
                double lEff = EN1993_1_8.Get_L_eff_ExtRow( mBeam, eBeam, mxBeam, exBeam, wBeam, out lEffCp, out lEffNc, this.CompressionDemands );
                this.ShearForceTop = EN1993_1_8.Get_F_TStub_Rd( mxBeam, exBeam, lEffCp, lEffNc, this.t_p, this.f_y_p, this.fGamma_M0, 2, this.A_s_Bolt, this.F_t_Rd_Bolt, this.L_b_Bolt, this.CompressionDemands );
                this.BoltForceTop = EN1993_1_8.k_5( lEff, this.t_p, mxBeam );
            }

            if ( this.HasEndPlate )
            {
                double lEffCp = double.NaN;
                double lEffNc = double.NaN;
                this.TensionDemands = new CCalcRess( this.fLog, this.fMessages );
                double lEff = EN1993_1_8.Get_L_eff_StiffRow( mBeam, eBeam, mStiffBeam, double.NaN, out lEffCp, out lEffNc, this.TensionDemands );
                this.ShearForceBottom = EN1993_1_8.Get_F_TStub_Rd( mBeam, e, lEffCp, lEffNc, this.t_p, this.f_y_p, this.fGamma_M0, 2, this.A_s_Bolt, this.F_t_Rd_Bolt, this.L_b_Bolt, this.TensionDemands );
                this.BoltForceBottom = EN1993_1_8.k_5( lEff, this.t_p, mBeam );
                // This is a plain yield resistance of length × thickness × strength / factor.
                this.PanelForceTop = lEff * this.t_w_b * this.f_y_f_b / this.fGamma_M0;
            }

            if ( this.HasWeld )
            {
                double lEffCp = double.NaN;
                double lEffNc = double.NaN;
                this.WeldDemands = new CCalcRess( this.fLog, this.fMessages );
                double lEff = EN1993_1_8.Get_L_eff_OtherRow( mBeam, eBeam, double.NaN, out lEffCp, out lEffNc, this.WeldDemands );
                this.MomentTop = EN1993_1_8.Get_F_TStub_Rd( mBeam, e, lEffCp, lEffNc, this.t_p, this.f_y_p, this.fGamma_M0, 2, this.A_s_Bolt, this.F_t_Rd_Bolt, this.L_b_Bolt, this.WeldDemands );
                this.PlateForceTop = EN1993_1_8.k_5( lEff, this.t_p, mBeam );
                this.PanelForceBottom = lEff * this.t_w_b * this.f_y_f_b / this.fGamma_M0;
            }

            if ( this.HasPanelZone )
            {
                double lEffCp1 = double.NaN;
                double lEffNc1 = double.NaN;
                double lEffCp2 = double.NaN;
                double lEffNc2 = double.NaN;
                this.BoltDemands = new CCalcRess( this.fLog, this.fMessages );
                this.PlateDemands = new CCalcRess( this.fLog, this.fMessages );
                // Here the first group row always uses the stiffened formula, with no flag check.
                double lEff1 = EN1993_1_8.Get_L_eff_GroupStiff( mBeam, eBeam, mStiffBeam, h, out lEffCp1, out lEffNc1, this.BoltDemands );
                double lEff2 = EN1993_1_8.Get_L_eff_GroupEnd( mBeam, eBeam, double.NaN, h, out lEffCp2, out lEffNc2, this.PlateDemands );
                this.MomentBottom = EN1993_1_8.Get_F_TStub_Rd( mBeam, e, lEffCp1 + lEffCp2, lEffNc1 + lEffNc2, this.t_p, this.f_y_p, this.fGamma_M0, 4, this.A_s_Bolt, this.F_t_Rd_Bolt, this.L_b_Bolt, this.BoltDemands );
                this.FlangeForceTop = ( lEff1 + lEff2 ) * this.t_w_b * this.f_y_f_b / this.fGamma_M0;
            }

            #endregion

            #region STIFFNESS AND COLUMN WEB IN SHEAR, POSITIVE MOMENT

            // These are the stiffness coefficients of the springs in series: 1 / Σ(1/kᵢ). For
            // example, four springs of 2 give 0.5. The dictionary is indexed only when its row
            // exists, so a missing key is never read. Absent rows get 0 and drop out of the sums
            // below.
            this.StiffenerUsageByRow.Add( aLc, this.HasStiffeners2 ? 1d / ( 1d / this.EndPlateLoadsByRow [ aLc ] + 1d / this.ShearLimitRatio + 1d / this.BoltForceTop + 1d / this.TensionCapacity ) : 0d );
            this.PanelUsageByRow.Add( aLc, this.HasEndPlate ? 1d / ( 1d / this.SlabLoadsByRow [ aLc ] + 1d / this.CompressionLimitRatio + 1d / this.BoltForceBottom + 1d / this.TensionCapacity ) : 0d );
            this.FlangeUsageByRow.Add( aLc, this.HasWeld ? 1d / ( 1d / this.BearingLoadsByRow [ aLc ] + 1d / this.TensionLimitRatio + 1d / this.PlateForceTop + 1d / this.TensionCapacity ) : 0d );
            // The equivalent lever arm is z_eq = Σk·h² / Σk·h. For example, k = 1, 1 with h = 0.3,
            // 0.2 gives 0.13 / 0.5 = 0.26. With no row present, both sums are 0 and the result is
            // NaN.
            this.WebUsageByRow.Add( aLc, ( this.StiffenerUsageByRow [ aLc ] * this.SlabDepth2 * this.SlabDepth2 + this.PanelUsageByRow [ aLc ] * this.PlateStiffness * this.PlateStiffness + this.FlangeUsageByRow [ aLc ] * this.BearingStiffness * this.BearingStiffness )
                / ( this.StiffenerUsageByRow [ aLc ] * this.SlabDepth2 + this.PanelUsageByRow [ aLc ] * this.PlateStiffness + this.FlangeUsageByRow [ aLc ] * this.BearingStiffness ) );
            // This is the same equivalent lever arm, but it also includes the slab spring at the
            // slab lever arm.
            this.EndPlateUsageByRow.Add( aLc, ( this.TensionDistances [ aLc ] * this.WeldCapacityValue * this.WeldCapacityValue + this.StiffenerUsageByRow [ aLc ] * this.StiffenerCapacityValue * this.StiffenerCapacityValue + this.PanelUsageByRow [ aLc ] * this.SlabCapacityValue * this.SlabCapacityValue + this.FlangeUsageByRow [ aLc ] * this.PlateUsageValue * this.PlateUsageValue )
                / ( this.TensionDistances [ aLc ] * this.WeldCapacityValue + this.StiffenerUsageByRow [ aLc ] * this.StiffenerCapacityValue + this.PanelUsageByRow [ aLc ] * this.SlabCapacityValue + this.FlangeUsageByRow [ aLc ] * this.PlateUsageValue ) );
            // The equivalent spring is k_eq = Σk·h / z_eq. It has to come after the lever arm on
            // the line above.
            this.SlabUsageByRow.Add( aLc, ( this.TensionDistances [ aLc ] * this.WeldCapacityValue + this.StiffenerUsageByRow [ aLc ] * this.StiffenerCapacityValue + this.PanelUsageByRow [ aLc ] * this.SlabCapacityValue + this.FlangeUsageByRow [ aLc ] * this.PlateUsageValue ) / this.EndPlateUsageByRow [ aLc ] );

            CColumnWebInShear_Cpnt webShear = new CColumnWebInShear_Cpnt( ResourceLoader.arr( 14773 ), "", this.fLog );
            this.WebShearPanelsA.Add( aLc, webShear );
            // The web-shear panel uses the lever arm just computed, so this has to follow the
            // stiffness block.
            webShear.SetData_General( this.Beta( aLc ), double.NaN, this.WebUsageByRow [ aLc ], this.N_j_c2_Ed( aLc ), false, true, false, true );
            // 2.1e+11 is passed as the same modulus that appears in the joint stiffness formulas
            // further down.
            webShear.SetData_Column_IH( this.ColumnSection, this.IsTopOfColumn, false, this.f_ck_c, this.E_cm_c, 2.1e+11 );
            webShear.SetData_Stiffener( this.IsBottomStiff, this.IsTopStiff, this.IsDiagStiff, this.t_st, this.b_st, this.e_st, this.f_y_st, base.d_st, this.a_w_st );
            webShear.SetData_WebPlates( this.IsLeftWebPlate, this.IsRightWebPlate, this.t_wp, this.a_w_wp, this.WebPlateStyle );
            webShear.SetData_SafetyFactors( this.fGamma_M0, this.fGamma_M2, this.fGamma_c );
            webShear.Calculate();
            this.TensionRatiosByRow.Add( aLc, webShear.F_CWS_Rd_constr );

            CColumnWebInShear_Cpnt webShearFinal = new CColumnWebInShear_Cpnt( ResourceLoader.arr( 14784 ), "", this.fLog );
            this.WebShearPanelsC.Add( aLc, webShearFinal );
            // The final-state panel gets the lever arm and a second value capped at the
            // flange-centre-to-haunch distance, whichever is smaller.
            webShearFinal.SetData_General( this.Beta( aLc ), this.EndPlateUsageByRow [ aLc ], Math.Min( this.EndPlateUsageByRow [ aLc ], this.h_b - this.t_f_b / 2d + this.SlabHaunchHeight ), this.N_j_c2_Ed( aLc ), false, true, false, true );
            webShearFinal.SetData_Column_IH( this.ColumnSection, this.IsTopOfColumn, this.IsEncased, this.f_ck_c, this.E_cm_c, 2.1e+11 );
            webShearFinal.SetData_Stiffener( this.IsBottomStiff, this.IsTopStiff, this.IsDiagStiff, this.t_st, this.b_st, this.e_st, this.f_y_st, base.d_st, this.a_w_st );
            webShearFinal.SetData_WebPlates( this.IsLeftWebPlate, this.IsRightWebPlate, this.t_wp, this.a_w_wp, this.WebPlateStyle );
            webShearFinal.SetData_SafetyFactors( this.fGamma_M0, this.fGamma_M2, this.fGamma_c );
            webShearFinal.Calculate();
            this.WeldRatiosByRow.Add( aLc, webShearFinal.F_CWS_Rd_final );
            this.BoltShearRatios.Add( aLc, webShearFinal.KFactor );

            #endregion

            #region TENSION FORCE DISTRIBUTION, POSITIVE MOMENT

            // The Belgian annex uses 1.8 instead of 1.9. This factor sets both the thin-plate
            // limit and the plastic-distribution threshold below.
            double boltTensionFactor = this.fNA == ENationalAnnex.Belgium ? 1.8 : 1.9;
            // The thin-plate condition holds if either plate satisfies t ≤ d/factor·√(ratio). It
            // is used only under the Dutch annex.
            bool thinPlates = this.t_p <= this.BoltPattern.d / boltTensionFactor * Math.Sqrt( this.f_ub / this.f_y_p )
                || this.t_f_c <= this.BoltPattern.d / boltTensionFactor * Math.Sqrt( this.f_ub / this.f_y_f_c );

            // This is the cap for the whole tension side: the minimum of web shear (only when HasWebPanelShear
            // holds), web compression and ConnectionWeight.
            this.ShearLoadsByRowA.Add( aLc, CMathHelper.MinValue( new double[] { this.HasWebPanelShear( aLc ) ? this.TensionRatiosByRow [ aLc ] : double.PositiveInfinity, this.PanelRatios [ aLc ], this.ConnectionWeight } ) );
            // The force of the first row is the minimum of its own resistances and the side cap.
            this.ShearLoadsByRowB.Add( aLc, CMathHelper.MinValue( new double[] { this.HasStiffeners2 ? this.ShearLoadsByRow [ aLc ] : double.PositiveInfinity, this.ShearUtilisation, this.ShearForceTop, this.ShearLoadsByRowA [ aLc ] } ) );
            // A group resistance leaves only the remainder after the rows already assigned. Max(…,
            // 0) stops it going negative. Infinity removes the term when the group is absent or
            // its resistance is 0.
            this.ShearStiffnessByRow.Add( aLc, this.HasBolts ? Math.Max( 0d, this.WeldLoadsByRow [ aLc ] - this.ShearLoadsByRowB [ aLc ] ) : double.PositiveInfinity );
            this.CompressionStiffnessByRow.Add( aLc, this.WeldUtilisation != 0d ? Math.Max( 0d, this.WeldUtilisation - this.ShearLoadsByRowB [ aLc ] ) : double.PositiveInfinity );
            // This is the part of the cap left over after the first row.
            this.TensionStiffnessByRow.Add( aLc, Math.Max( 0d, this.ShearLoadsByRowA [ aLc ] - this.ShearLoadsByRowB [ aLc ] ) );
            // The second row takes the minimum of its own, group and remaining values.
            this.WeldStiffnessByRow.Add( aLc, CMathHelper.MinValue( new double[]
            {
                this.HasEndPlate ? this.CompressionLoadsByRow [ aLc ] : double.PositiveInfinity, this.CompressionUtilisation, this.ShearStiffnessByRow [ aLc ], this.CompressionStiffnessByRow [ aLc ]
                , this.ShearForceBottom, this.PanelForceTop, this.TensionStiffnessByRow [ aLc ]
            } ) );

            // If the first row carries more than factor × F_t_Rd_Bolt, the second row is
            // limited linearly by the lever arm ratio: F₂ ≤ F₁ · h₂ / h₁. For example, 300 × 0.4 /
            // 0.5 = 240. Under the Dutch annex this only applies to thin plates.
            bool plasticRow2 = this.ShearLoadsByRowB [ aLc ] > boltTensionFactor * this.F_t_Rd_Bolt;
            if ( this.fNA == ENationalAnnex.Netherlands )
                plasticRow2 &= thinPlates;
            this.BoltStiffnessByRow.Add( aLc, plasticRow2 ? Math.Min( this.ShearLoadsByRowB [ aLc ] / this.SlabDepth2 * this.PlateStiffness, this.WeldStiffnessByRow [ aLc ] ) : this.WeldStiffnessByRow [ aLc ] );

            this.PlateStiffnessByRow.Add( aLc, this.HasPanelZone ? Math.Max( 0d, this.BoltLoadsByRow [ aLc ] - this.WeldStiffnessByRow [ aLc ] ) : double.PositiveInfinity );
            this.StiffenerStiffnessByRow.Add( aLc, this.BoltUtilisation != 0d ? Math.Max( 0d, this.BoltUtilisation - this.WeldStiffnessByRow [ aLc ] ) : double.PositiveInfinity );
            this.PanelStiffnessByRow.Add( aLc, this.MomentBottom != 0d ? Math.Max( 0d, this.MomentBottom - this.WeldStiffnessByRow [ aLc ] ) : double.PositiveInfinity );
            this.FlangeStiffnessByRow.Add( aLc, this.FlangeForceTop != 0d ? Math.Max( 0d, this.FlangeForceTop - this.WeldStiffnessByRow [ aLc ] ) : double.PositiveInfinity );
            this.WebStiffnessByRow.Add( aLc, Math.Max( 0d, this.ShearLoadsByRowA [ aLc ] - this.ShearLoadsByRowB [ aLc ] - this.WeldStiffnessByRow [ aLc ] ) );
            this.EndPlateStiffnessByRow.Add( aLc, CMathHelper.MinValue( new double[]
            {
                this.HasWeld ? this.TensionLoadsByRow [ aLc ] : double.PositiveInfinity, this.TensionUtilisation, this.PlateStiffnessByRow [ aLc ], this.StiffenerStiffnessByRow [ aLc ]
                , this.MomentTop, this.PanelForceBottom, this.PanelStiffnessByRow [ aLc ], this.FlangeStiffnessByRow [ aLc ], this.WebStiffnessByRow [ aLc ]
            } ) );

            // Once a row above is over the threshold, the rows below are limited too. That is why
            // this uses || with the earlier flag.
            bool plasticRow3 = plasticRow2 || this.WeldStiffnessByRow [ aLc ] > boltTensionFactor * this.F_t_Rd_Bolt;
            if ( this.fNA == ENationalAnnex.Netherlands )
                plasticRow3 &= thinPlates;
            this.SlabStiffnessByRow.Add( aLc, plasticRow3 ? Math.Min( this.WeldStiffnessByRow [ aLc ] / this.PlateStiffness * this.BearingStiffness, this.EndPlateStiffnessByRow [ aLc ] ) : this.EndPlateStiffnessByRow [ aLc ] );

            // This is the sagging moment resistance Σ Fᵢ·hᵢ. It is only computed in the
            // construction state and is 0 otherwise.
            if ( this.HasConstructionStateShear )
                this.ShearCapacityByRow.Add( aLc, this.ShearLoadsByRowB [ aLc ] * this.SlabDepth2 + this.BoltStiffnessByRow [ aLc ] * this.PlateStiffness + this.SlabStiffnessByRow [ aLc ] * this.BearingStiffness );
            else
                this.ShearCapacityByRow.Add( aLc, 0d );

            // This repeats the same distribution for the final state, where the slab bar force
            // comes first in the side cap.
            this.CompressionCapacityByRow.Add( aLc, CMathHelper.MinValue( new double[] { this.HasWebPanelShear( aLc ) ? this.WeldRatiosByRow [ aLc ] : double.PositiveInfinity, this.FlangeRatios [ aLc ], this.ConnectionWeight } ) );
            // The slab reinforcement takes its force first, up to the side cap. The bolt rows
            // share what is left.
            this.TensionCapacityByRow.Add( aLc, Math.Min( this.ShearDistances [ aLc ], this.CompressionCapacityByRow [ aLc ] ) );
            this.BoltCapacityByRow.Add( aLc, Math.Max( 0d, this.CompressionCapacityByRow [ aLc ] - this.TensionCapacityByRow [ aLc ] ) );
            this.PlateCapacityByRow.Add( aLc, CMathHelper.MinValue( new double[] { this.HasStiffeners2 ? this.ShearLoadsByRow [ aLc ] : double.PositiveInfinity, this.ShearUtilisation, this.ShearForceTop, this.CompressionCapacityByRow [ aLc ] } ) );
            this.StiffenerCapacityByRow.Add( aLc, this.HasBolts ? Math.Max( 0d, this.WeldLoadsByRow [ aLc ] - this.PlateCapacityByRow [ aLc ] ) : double.PositiveInfinity );
            this.PanelCapacityByRow.Add( aLc, this.WeldUtilisation != 0d ? Math.Max( 0d, this.WeldUtilisation - this.PlateCapacityByRow [ aLc ] ) : double.PositiveInfinity );
            this.FlangeCapacityByRow.Add( aLc, Math.Max( 0d, this.CompressionCapacityByRow [ aLc ] - this.TensionCapacityByRow [ aLc ] - this.PlateCapacityByRow [ aLc ] ) );
            this.WebCapacityByRow.Add( aLc, CMathHelper.MinValue( new double[]
            {
                this.HasEndPlate ? this.CompressionLoadsByRow [ aLc ] : double.PositiveInfinity, this.CompressionUtilisation, this.StiffenerCapacityByRow [ aLc ], this.PanelCapacityByRow [ aLc ]
                , this.ShearForceBottom, this.PanelForceTop, this.FlangeCapacityByRow [ aLc ]
            } ) );
            this.SlabCapacityByRow.Add( aLc, this.HasPanelZone ? Math.Max( 0d, this.BoltLoadsByRow [ aLc ] - this.WebCapacityByRow [ aLc ] ) : double.PositiveInfinity );
            this.BearingCapacityByRow.Add( aLc, this.BoltUtilisation != 0d ? Math.Max( 0d, this.BoltUtilisation - this.WebCapacityByRow [ aLc ] ) : double.PositiveInfinity );
            this.ShearUsageByRow.Add( aLc, this.MomentBottom != 0d ? Math.Max( 0d, this.MomentBottom - this.WebCapacityByRow [ aLc ] ) : double.PositiveInfinity );
            this.CompressionUsageByRow.Add( aLc, this.FlangeForceTop != 0d ? Math.Max( 0d, this.FlangeForceTop - this.WebCapacityByRow [ aLc ] ) : double.PositiveInfinity );
            this.TensionUsageByRow.Add( aLc, Math.Max( 0d, this.CompressionCapacityByRow [ aLc ] - this.TensionCapacityByRow [ aLc ] - this.PlateCapacityByRow [ aLc ] - this.WebCapacityByRow [ aLc ] ) );
            this.WeldUsageByRow.Add( aLc, CMathHelper.MinValue( new double[]
            {
                this.HasWeld ? this.TensionLoadsByRow [ aLc ] : double.PositiveInfinity, this.TensionUtilisation, this.SlabCapacityByRow [ aLc ], this.BearingCapacityByRow [ aLc ]
                , this.MomentTop, this.PanelForceBottom, this.ShearUsageByRow [ aLc ], this.CompressionUsageByRow [ aLc ], this.TensionUsageByRow [ aLc ]
            } ) );

            bool plasticFinalRow2 = this.PlateCapacityByRow [ aLc ] > boltTensionFactor * this.F_t_Rd_Bolt;
            if ( this.fNA == ENationalAnnex.Netherlands )
                plasticFinalRow2 &= thinPlates;
            this.EndPlateCapacityByRow.Add( aLc, plasticFinalRow2 ? Math.Min( this.PlateCapacityByRow [ aLc ] / this.StiffenerCapacityValue * this.SlabCapacityValue, this.WebCapacityByRow [ aLc ] ) : this.WebCapacityByRow [ aLc ] );

            bool plasticFinalRow3 = plasticFinalRow2 || this.WebCapacityByRow [ aLc ] > boltTensionFactor * this.F_t_Rd_Bolt;
            if ( this.fNA == ENationalAnnex.Netherlands )
                plasticFinalRow3 &= thinPlates;
            this.BoltUsageByRow.Add( aLc, plasticFinalRow3 ? Math.Min( this.WebCapacityByRow [ aLc ] / this.SlabCapacityValue * this.PlateUsageValue, this.WeldUsageByRow [ aLc ] ) : this.WeldUsageByRow [ aLc ] );

            if ( this.HasShearCheckState )
            {
                this.PlateUsageByRow.Add( aLc, this.TensionCapacityByRow [ aLc ] * this.WeldCapacityValue + this.PlateCapacityByRow [ aLc ] * this.StiffenerCapacityValue + this.EndPlateCapacityByRow [ aLc ] * this.SlabCapacityValue + this.BoltUsageByRow [ aLc ] * this.PlateUsageValue );
                // This is the initial stiffness E·z² / Σ(1/k). The web-shear spring only counts
                // when HasWebPanelShear holds. A zero spring coefficient makes a term infinite and the
                // stiffness 0.
                this.BearingUsageByRow.Add( aLc, 2.1e+11 * this.EndPlateUsageByRow [ aLc ] * this.EndPlateUsageByRow [ aLc ] / ( ( this.HasWebPanelShear( aLc ) ? 1d / this.BoltShearRatios [ aLc ] : 0d ) + 1d / this.SlabRatios [ aLc ] + 1d / this.SlabUsageByRow [ aLc ] ) );
                // The secant stiffness is the initial stiffness divided by 2. For example, 40 000
                // gives 20 000.
                double stiffnessRatio = 2d;
                this.ShearRatiosDetailed.Add( aLc, this.BearingUsageByRow [ aLc ] / stiffnessRatio );
            }
            else
            {
                // Zero entries keep every dictionary keyed for this load case, so the reporting
                // and later lookups always find the key.
                this.PlateUsageByRow.Add( aLc, 0d );
                this.BearingUsageByRow.Add( aLc, 0d );
                this.ShearRatiosDetailed.Add( aLc, 0d );
            }

            #endregion

            #region BOLT ROWS, NEGATIVE MOMENT

            // The hogging rows are counted from the opposite edge, so the last sagging row becomes
            // the first hogging row. For example, with a depth of 0.40, positions 0.05 + 0.01 and
            // 2 pitches of 0.09: 0.40 − 0.24 = 0.16.
            double rowBottomFirst = this.h_b - ( this.PlateTopOffset + this.e_1 + this.p_1 * ( this.n_1 - 1 ) );
            double rowBottomSecond = this.n_1 > 1 ? rowBottomFirst + this.p_1 : double.NaN;
            double rowBelow = rowBottomFirst < 0d ? rowBottomFirst : double.NaN;
            double rowBottomInner1 = rowBottomFirst >= 0d ? rowBottomFirst : !double.IsNaN( rowBelow ) ? rowBottomSecond : double.NaN;
            double rowBottomInner2 = double.IsNaN( rowBelow ) ? rowBottomSecond : double.NaN;

            this.HasSlab = !double.IsNaN( rowBelow );
            this.HasCompression = !double.IsNaN( rowBottomInner1 ) && rowBottomInner1 <= this.h_b / 2d;
            this.HasTension = !double.IsNaN( rowBottomInner2 ) && rowBottomInner2 <= this.h_b / 2d;
            // The hogging group check needs both rows and IsBottomStiff to be false. This
            // mirrors the sagging use of IsTopStiff.
            this.HasShear = this.HasSlab && this.HasCompression && !this.IsBottomStiff;
            this.HasBearing = this.HasCompression && this.HasTension;

            this.WeldRatioValue = this.HasSlab ? this.h_b - this.t_f_b / 2d - rowBelow : 0d;
            this.FlangeRatioValue = this.HasCompression ? this.h_b - this.t_f_b / 2d - rowBottomInner1 : 0d;
            this.TensionRatioValue = this.HasTension ? this.h_b - this.t_f_b / 2d - rowBottomInner2 : 0d;
            // These hogging lever arms run to the slab mid-depth above the haunch, not to the
            // column flange centre.
            this.StiffenerRatioValue = this.HasSlab ? this.h_b + this.SlabHaunchHeight + this.SlabDepth / 2d - rowBelow : 0d;
            this.SlabRatioValue = this.HasCompression ? this.h_b + this.SlabHaunchHeight + this.SlabDepth / 2d - rowBottomInner1 : 0d;
            this.PlateDistanceValue = this.HasTension ? this.h_b + this.SlabHaunchHeight + this.SlabDepth / 2d - rowBottomInner2 : 0d;

            if ( this.HasConstructionStateCompression )
            {
                this.EndPlateThickness2 = this.HasSlab ? 0.5714285714285715 * this.F_v_Rd_Bolt : 0d;
                this.EndPlateWidth = this.HasCompression ? 0.5714285714285715 * this.F_v_Rd_Bolt : 0d;
                this.EndPlateHeight = this.HasTension ? 0.5714285714285715 * this.F_v_Rd_Bolt : 0d;
                this.RowCount = ( this.HasSlab ? 1 : 0 ) + ( this.HasCompression ? 1 : 0 ) + ( this.HasTension ? 1 : 0 );
                this.EndPlateCapacity = 2 * Math.Max( this.n_1 - this.RowCount, 0 ) * this.F_v_Rd_Bolt;
                this.PanelZoneCapacity = this.EndPlateThickness2 + this.EndPlateWidth + this.EndPlateHeight + this.EndPlateCapacity;
            }
            else
            {
                this.EndPlateThickness2 = this.EndPlateWidth = this.EndPlateHeight = this.EndPlateCapacity = double.NaN;
                this.RowCount = 0;
                this.PanelZoneCapacity = 1.6 * ( this.n_1 - this.RowCount ) * this.F_v_Rd_Bolt;
            }

            this.TensionResults = new CCalcRess( this.fLog, this.fMessages );
            // The end distance of the bottom edge row is what is left of h_p after the
            // first position and all the pitches. With a single row, no pitch is subtracted.
            double bearingEdgeBottom = EN1993_1_8.F_b_Rd( this.t_p, this.f_u_p, this.BoltPattern.BoltClass, this.BoltPattern.d, this.BoltPattern.d_0, this.h_p - this.e_1 - ( this.n_1 >= 2 ? ( this.n_1 - 1 ) * this.p_1 : 0d ), double.NaN, ( this.b_p - this.w ) / 2d, this.w, this.fGamma_M2, this.TensionResults );
            this.WeldResults = new CCalcRess( this.fLog, this.fMessages );
            double bearingInnerBottom = EN1993_1_8.F_b_Rd( this.t_p, this.f_u_p, this.BoltPattern.BoltClass, this.BoltPattern.d, this.BoltPattern.d_0, double.NaN, this.n_1 >= 2 ? this.p_1 : double.NaN, ( this.b_p - this.w ) / 2d, this.w, this.fGamma_M2, this.WeldResults );
            this.BoltGauge = 2 * this.n_1 * Math.Min( bearingEdgeBottom, bearingInnerBottom );

            if ( this.JointConfig == EJointConfig2.ColumnFlange )
            {
                this.StiffenerResults = new CCalcRess( this.fLog, this.fMessages );
                // Here the end distance is passed only at the top of the column. Otherwise it is NaN.
                double bearingColumnEdge = EN1993_1_8.F_b_Rd( this.t_f_c, this.f_u_f_c, this.BoltPattern.BoltClass, this.BoltPattern.d, this.BoltPattern.d_0, this.IsTopOfColumn ? this.ColExt + this.PlateTopOffset + this.e_1 : double.NaN, double.NaN, ( this.b_c - this.w ) / 2d, double.NaN, this.fGamma_M2, this.StiffenerResults );
                this.PanelResults = new CCalcRess( this.fLog, this.fMessages );
                double bearingColumnInner = EN1993_1_8.F_b_Rd( this.t_f_c, this.f_u_f_c, this.BoltPattern.BoltClass, this.BoltPattern.d, this.BoltPattern.d_0, double.NaN, this.n_1 >= 2 ? this.p_1 : double.NaN, ( this.b_c - this.w ) / 2d, double.NaN, this.fGamma_M2, this.PanelResults );
                this.WeldStrength = 2 * this.n_1 * Math.Min( bearingColumnEdge, bearingColumnInner );
            }
            else
            {
                this.StiffenerResults = new CCalcRess( this.fLog, this.fMessages );
                double bearingColumnEdge = EN1993_1_8.F_b_Rd( this.t_w_c, this.f_u_w_c, this.BoltPattern.BoltClass, this.BoltPattern.d, this.BoltPattern.d_0, double.NaN, double.NaN, double.NaN, double.NaN, this.fGamma_M2, this.StiffenerResults );
                this.PanelResults = new CCalcRess( this.fLog, this.fMessages );
                double bearingColumnInner = EN1993_1_8.F_b_Rd( this.t_w_c, this.f_u_w_c, this.BoltPattern.BoltClass, this.BoltPattern.d, this.BoltPattern.d_0, double.NaN, this.n_1 >= 2 ? this.p_1 : double.NaN, double.NaN, double.NaN, this.fGamma_M2, this.PanelResults );
                this.WeldStrength = 2 * this.n_1 * Math.Min( bearingColumnEdge, bearingColumnInner );
            }

            // Both are set to infinity so that the skipped branches leave neutral terms in the
            // minimum below.
            this.V_eff_Rd_Bottom = double.PositiveInfinity;
            this.V_eff_Rd_Column = double.PositiveInfinity;
            if ( !this.HasConstructionStateCompression )
            {
                this.A_nt_PlateBottom = ( this.b_p - this.w - this.BoltPattern.d_0 ) * this.t_p;
                this.A_nv_PlateBottom = 2d * ( this.h_p - this.e_1 - ( this.n_1 - 0.5 ) * this.BoltPattern.d_0 ) * this.t_p;
                this.V_eff_Rd_PlateBottom = EN1993_1_8.Get_V_eff_Rd_ShearBlock( this.f_u_p, this.f_y_p, this.A_nt_PlateBottom, this.A_nv_PlateBottom, true, this.fGamma_M0, this.fGamma_M2 );
                this.V_eff_Rd_Bottom = this.V_eff_Rd_PlateBottom;
                // The three block-shear paths on the second plate exist only at the top of the
                // column. The smallest of them governs.
                if ( this.IsTopOfColumn )
                {
                    this.A_nt_Column1 = ( this.b_c - this.w - this.BoltPattern.d_0 ) * this.t_f_c;
                    // This net shear length starts from whichever sagging row is the first one:
                    // the outside row if present, otherwise the first inner row.
                    this.A_nv_Column1 = 2d * ( this.ColExt + ( this.HasStiffeners2 ? rowAbove : rowInner1 ) + this.BoltPattern.Get_Sum_p_y() - ( this.n_1 - 0.5 ) * this.BoltPattern.d_0 ) * this.t_f_c;
                    this.V_eff_Rd_Column1 = EN1993_1_8.Get_V_eff_Rd_ShearBlock( this.f_u_f_c, this.f_y_f_c, this.A_nt_Column1, this.A_nv_Column1, true, this.fGamma_M0, this.fGamma_M2 );
                    this.A_nt_Column2 = ( this.b_c - 2d * this.BoltPattern.d_0 ) * this.t_f_c;
                    this.A_nv_Column2 = ( this.ColExt + ( this.HasStiffeners2 ? rowAbove : rowInner1 ) + this.BoltPattern.Get_Sum_p_y() ) * this.t_w_c;
                    this.V_eff_Rd_Column2 = EN1993_1_8.Get_V_eff_Rd_ShearBlock( this.f_u_f_c, this.f_y_f_c, this.A_nt_Column2, this.A_nv_Column2, true, this.fGamma_M0, this.fGamma_M2 );
                    this.A_nt_Column3 = ( this.w - this.BoltPattern.d_0 ) * this.t_f_c;
                    this.A_nv_Column3 = this.A_nv_Column1 + this.A_nv_Column2;
                    this.V_eff_Rd_Column3 = EN1993_1_8.Get_V_eff_Rd_ShearBlock( this.f_u_f_c, this.f_y_f_c, this.A_nt_Column3, this.A_nv_Column3, true, this.fGamma_M0, this.fGamma_M2 );
                    this.V_eff_Rd_Column = CMathHelper.MinValue( new double[] { this.V_eff_Rd_Column1, this.V_eff_Rd_Column2, this.V_eff_Rd_Column3 } );
                }
            }

            // This minimum reuses CompressionStress, ModulusElasticity and AllowableLoad from the
            // sagging block. Those values must be set (or infinite) before this line.
            this.CompressionRatiosByRow.Add( aLc, CMathHelper.MinValue( new double[] { this.PanelZoneCapacity, this.BoltGauge, this.WeldStrength, this.V_eff_Rd_Bottom, this.V_eff_Rd_Column, this.CompressionStress, this.ModulusElasticity, this.AllowableLoad } ) );
            // The compression capacity of the slab comes from the sagging slab instance, which was
            // calculated earlier for this load case.
            this.CompressionDistances.Add( aLc, slabReinforcement.F_SLC_Rd );

            #endregion

            #region COLUMN WEB IN TENSION, NEGATIVE MOMENT

            // No extra span is used for the hogging rows, so the top of a column gets no span term
            // here.
            double spanBelow = 0d;
            double spanBottomInner = 0d;
            double mStiffBelow = this.HasSlab ? -rowBelow - 0.8 * Math.Sqrt( 2d ) * this.a_f_st : double.NaN;
            double mStiffBottomInner = this.HasCompression ? rowBottomInner1 - this.t_f_b - 0.8 * Math.Sqrt( 2d ) * this.a_f_st : double.NaN;

            if ( this.HasSlab )
            {
                double lEffCp = double.NaN;
                double lEffNc = double.NaN;
                this.PanelCalcResults = new CCalcRess( this.fLog, this.fMessages );
                // For the hogging rows, IsBottomStiff selects the stiffened formula.
                // IsTopStiff does that for the sagging rows.
                double lEff = this.IsBottomStiff ? EN1993_1_8.Get_L_eff_StiffRow( mColumn, eColumn, mStiffBelow, spanBelow, out lEffCp, out lEffNc, this.PanelCalcResults ) : EN1993_1_8.Get_L_eff_OtherRow( mColumn, eColumn, spanBelow, out lEffCp, out lEffNc, this.PanelCalcResults );
                this.PlateUtilisation = EN1993_1_8.Get_F_TStub_Rd( mColumn, e, lEffCp, lEffNc, this.t_f_c, this.f_y_f_c, this.fGamma_M0, 2, this.A_s_Bolt, this.F_t_Rd_Bolt, this.L_b_Bolt, this.PanelCalcResults );
                this.WeldLimitRatio = EN1993_1_8.k_4( lEff, this.t_f_c, mColumn );
                CColumnWebInTension_Cpnt webTension = new CColumnWebInTension_Cpnt( ResourceLoader.arr( 14795 ), "", this.fLog );
                this.WebTensionF.Add( aLc, webTension );
                webTension.SetData_Column_IH( this.ColumnSection, this.IsEncased, this.f_ck_c );
                webTension.SetData_Beam_IH( this.BeamSection );
                webTension.SetData_SafetyFactors( this.fGamma_M0, this.fGamma_M1, this.fGamma_M2, this.fGamma_c );
                webTension.SetData_WebPlates( this.IsLeftWebPlate, this.IsRightWebPlate, this.t_wp, this.a_w_wp, this.WebPlateStyle );
                webTension.SetData_General( lEff, lEff, this.Beta( aLc ) );
                webTension.Calculate();
                if ( this.PlateLoadsByRow == null )
                    this.PlateLoadsByRow = new Dictionary<int, double>();
                this.PlateLoadsByRow.Add( aLc, webTension.ColumnWebInTensionResistance );
                if ( this.ShearStrengthsByRow == null )
                    this.ShearStrengthsByRow = new Dictionary<int, double>();
                this.ShearStrengthsByRow.Add( aLc, webTension.ReductionCoefficientK3 );
            }

            if ( this.HasCompression )
            {
                double lEffCp = double.NaN;
                double lEffNc = double.NaN;
                this.FlangeCalcResults = new CCalcRess( this.fLog, this.fMessages );
                double lEff = this.IsBottomStiff ? EN1993_1_8.Get_L_eff_StiffRow( mColumn, eColumn, mStiffBottomInner, spanBottomInner, out lEffCp, out lEffNc, this.FlangeCalcResults ) : EN1993_1_8.Get_L_eff_OtherRow( mColumn, eColumn, spanBottomInner, out lEffCp, out lEffNc, this.FlangeCalcResults );
                this.StiffenerUtilisation = EN1993_1_8.Get_F_TStub_Rd( mColumn, e, lEffCp, lEffNc, this.t_f_c, this.f_y_f_c, this.fGamma_M0, 2, this.A_s_Bolt, this.F_t_Rd_Bolt, this.L_b_Bolt, this.FlangeCalcResults );
                this.BoltLimitRatio = EN1993_1_8.k_4( lEff, this.t_f_c, mColumn );
                CColumnWebInTension_Cpnt webTension = new CColumnWebInTension_Cpnt( ResourceLoader.arr( 14806 ), "", this.fLog );
                this.WebTensionG.Add( aLc, webTension );
                webTension.SetData_Column_IH( this.ColumnSection, this.IsEncased, this.f_ck_c );
                webTension.SetData_Beam_IH( this.BeamSection );
                webTension.SetData_SafetyFactors( this.fGamma_M0, this.fGamma_M1, this.fGamma_M2, this.fGamma_c );
                webTension.SetData_WebPlates( this.IsLeftWebPlate, this.IsRightWebPlate, this.t_wp, this.a_w_wp, this.WebPlateStyle );
                webTension.SetData_General( lEff, lEff, this.Beta( aLc ) );
                webTension.Calculate();
                if ( this.StiffenerLoadsByRow == null )
                    this.StiffenerLoadsByRow = new Dictionary<int, double>();
                this.StiffenerLoadsByRow.Add( aLc, webTension.ColumnWebInTensionResistance );
                if ( this.CompressionStrengthsByRow == null )
                    this.CompressionStrengthsByRow = new Dictionary<int, double>();
                this.CompressionStrengthsByRow.Add( aLc, webTension.ReductionCoefficientK3 );
            }

            if ( this.HasTension )
            {
                double lEffCp = double.NaN;
                double lEffNc = double.NaN;
                this.WebCalcResults = new CCalcRess( this.fLog, this.fMessages );
                double lEff = EN1993_1_8.Get_L_eff_OtherRow( mColumn, eColumn, double.NaN, out lEffCp, out lEffNc, this.WebCalcResults );
                this.PanelUtilisation = EN1993_1_8.Get_F_TStub_Rd( mColumn, e, lEffCp, lEffNc, this.t_f_c, this.f_y_f_c, this.fGamma_M0, 2, this.A_s_Bolt, this.F_t_Rd_Bolt, this.L_b_Bolt, this.WebCalcResults );
                this.PlateLimitRatio = EN1993_1_8.k_4( lEff, this.t_f_c, mColumn );
                CColumnWebInTension_Cpnt webTension = new CColumnWebInTension_Cpnt( ResourceLoader.arr( 14817 ), "", this.fLog );
                this.WebTensionH.Add( aLc, webTension );
                webTension.SetData_Column_IH( this.ColumnSection, this.IsEncased, this.f_ck_c );
                webTension.SetData_Beam_IH( this.BeamSection );
                webTension.SetData_SafetyFactors( this.fGamma_M0, this.fGamma_M1, this.fGamma_M2, this.fGamma_c );
                webTension.SetData_WebPlates( this.IsLeftWebPlate, this.IsRightWebPlate, this.t_wp, this.a_w_wp, this.WebPlateStyle );
                webTension.SetData_General( lEff, lEff, this.Beta( aLc ) );
                webTension.Calculate();
                if ( this.PanelLoadsByRow == null )
                    this.PanelLoadsByRow = new Dictionary<int, double>();
                this.PanelLoadsByRow.Add( aLc, webTension.ColumnWebInTensionResistance );
                if ( this.TensionStrengthsByRow == null )
                    this.TensionStrengthsByRow = new Dictionary<int, double>();
                this.TensionStrengthsByRow.Add( aLc, webTension.ReductionCoefficientK3 );
            }

            if ( this.HasShear )
            {
                double lEffCp1 = double.NaN;
                double lEffNc1 = double.NaN;
                double lEffCp2 = double.NaN;
                double lEffNc2 = double.NaN;
                this.EndPlateCalcResults = new CCalcRess( this.fLog, this.fMessages );
                this.SlabCalcResults = new CCalcRess( this.fLog, this.fMessages );
                double lEff1 = EN1993_1_8.Get_L_eff_GroupEnd( mColumn, eColumn, this.IsTopOfColumn ? spanBelow : double.NaN, h, out lEffCp1, out lEffNc1, this.EndPlateCalcResults );
                double lEff2 = EN1993_1_8.Get_L_eff_GroupEnd( mColumn, eColumn, double.NaN, h, out lEffCp2, out lEffNc2, this.SlabCalcResults );
                this.FlangeUtilisation = EN1993_1_8.Get_F_TStub_Rd( mColumn, e, lEffCp1 + lEffCp2, lEffNc1 + lEffNc2, this.t_f_c, this.f_y_f_c, this.fGamma_M0, 4, this.A_s_Bolt, this.F_t_Rd_Bolt, this.L_b_Bolt, this.EndPlateCalcResults );
                double lEff = lEff1 + lEff2;
                CColumnWebInTension_Cpnt webTension = new CColumnWebInTension_Cpnt( ResourceLoader.arr( 14828 ), "", this.fLog );
                this.WebTensionI.Add( aLc, webTension );
                webTension.SetData_Column_IH( this.ColumnSection, this.IsEncased, this.f_ck_c );
                webTension.SetData_Beam_IH( this.BeamSection );
                webTension.SetData_SafetyFactors( this.fGamma_M0, this.fGamma_M1, this.fGamma_M2, this.fGamma_c );
                webTension.SetData_WebPlates( this.IsLeftWebPlate, this.IsRightWebPlate, this.t_wp, this.a_w_wp, this.WebPlateStyle );
                webTension.SetData_General( lEff, lEff, this.Beta( aLc ) );
                webTension.Calculate();
                if ( this.FlangeLoadsByRow == null )
                    this.FlangeLoadsByRow = new Dictionary<int, double>();
                this.FlangeLoadsByRow.Add( aLc, webTension.ColumnWebInTensionResistance );
            }

            if ( this.HasBearing )
            {
                double lEffCp1 = double.NaN;
                double lEffNc1 = double.NaN;
                double lEffCp2 = double.NaN;
                double lEffNc2 = double.NaN;
                this.BearingCalcResults = new CCalcRess( this.fLog, this.fMessages );
                this.ShearDemands = new CCalcRess( this.fLog, this.fMessages );
                double lEff1;
                if ( !this.IsBottomStiff )
                    lEff1 = EN1993_1_8.Get_L_eff_GroupEnd( mColumn, eColumn, this.IsTopOfColumn ? spanBottomInner : double.NaN, h, out lEffCp1, out lEffNc1, this.BearingCalcResults );
                else
                    lEff1 = EN1993_1_8.Get_L_eff_GroupStiff( mColumn, eColumn, mStiffBottomInner, h, out lEffCp1, out lEffNc1, this.BearingCalcResults );
                double lEff2 = EN1993_1_8.Get_L_eff_GroupEnd( mColumn, eColumn, double.NaN, h, out lEffCp2, out lEffNc2, this.ShearDemands );
                this.WebUtilisation = EN1993_1_8.Get_F_TStub_Rd( mColumn, e, lEffCp1 + lEffCp2, lEffNc1 + lEffNc2, this.t_f_c, this.f_y_f_c, this.fGamma_M0, 4, this.A_s_Bolt, this.F_t_Rd_Bolt, this.L_b_Bolt, this.BearingCalcResults );
                double lEff = lEff1 + lEff2;
                CColumnWebInTension_Cpnt webTension = new CColumnWebInTension_Cpnt( ResourceLoader.arr( 14841 ), "", this.fLog );
                this.WebTensionJ.Add( aLc, webTension );
                webTension.SetData_Column_IH( this.ColumnSection, this.IsEncased, this.f_ck_c );
                webTension.SetData_Beam_IH( this.BeamSection );
                webTension.SetData_SafetyFactors( this.fGamma_M0, this.fGamma_M1, this.fGamma_M2, this.fGamma_c );
                webTension.SetData_WebPlates( this.IsLeftWebPlate, this.IsRightWebPlate, this.t_wp, this.a_w_wp, this.WebPlateStyle );
                webTension.SetData_General( lEff, lEff, this.Beta( aLc ) );
                webTension.Calculate();
                if ( this.WebLoadsByRow == null )
                    this.WebLoadsByRow = new Dictionary<int, double>();
                this.WebLoadsByRow.Add( aLc, webTension.ColumnWebInTensionResistance );
            }

            #endregion

            #region BEAM WEB/FLANGE IN TENSION, NEGATIVE MOMENT

            // These beam terms for the outside row mirror the sagging ones. The end distance is
            // what is left of h_p after the first position and the pitches.
            double mxBeamBottom = this.HasSlab ? -rowBelow - 0.8 * Math.Sqrt( 2d ) * this.a_f : double.NaN;
            double exBeamBottom = this.HasSlab ? this.h_p - this.e_1 - ( this.n_1 - 1 ) * this.p_1 : double.NaN;
            double wBeamBottom = this.HasSlab ? this.w : double.NaN;
            // This is computed unconditionally and is NaN when the first inner row is absent. It
            // is only used in the HasCompression and HasBearing blocks.
            double mStiffBeamBottom = rowBottomInner1 - this.t_f_b - 0.8 * Math.Sqrt( 2d ) * this.a_f;

            if ( this.HasSlab )
            {
                double lEffCp = double.NaN;
                double lEffNc = double.NaN;
                this.StiffenerDemands = new CCalcRess( this.fLog, this.fMessages );
                double lEff = EN1993_1_8.Get_L_eff_ExtRow( mBeam, eBeam, mxBeamBottom, exBeamBottom, wBeamBottom, out lEffCp, out lEffNc, this.StiffenerDemands );
                this.AxialTop = EN1993_1_8.Get_F_TStub_Rd( mxBeamBottom, exBeamBottom, lEffCp, lEffNc, this.t_p, this.f_y_p, this.fGamma_M0, 2, this.A_s_Bolt, this.F_t_Rd_Bolt, this.L_b_Bolt, this.StiffenerDemands );
                this.PlateForceBottom = EN1993_1_8.k_5( lEff, this.t_p, mxBeamBottom );
            }

            if ( this.HasCompression )
            {
                double lEffCp = double.NaN;
                double lEffNc = double.NaN;
                this.PanelDemands = new CCalcRess( this.fLog, this.fMessages );
                double lEff = EN1993_1_8.Get_L_eff_StiffRow( mBeam, eBeam, mStiffBeamBottom, double.NaN, out lEffCp, out lEffNc, this.PanelDemands );
                this.AxialBottom = EN1993_1_8.Get_F_TStub_Rd( mBeam, e, lEffCp, lEffNc, this.t_p, this.f_y_p, this.fGamma_M0, 2, this.A_s_Bolt, this.F_t_Rd_Bolt, this.L_b_Bolt, this.PanelDemands );
                this.StiffenerForceTop = EN1993_1_8.k_5( lEff, this.t_p, mBeam );
                this.FlangeForceBottom = lEff * this.t_w_b * this.f_y_f_b / this.fGamma_M0;
            }

            if ( this.HasTension )
            {
                double lEffCp = double.NaN;
                double lEffNc = double.NaN;
                this.FlangeDemands = new CCalcRess( this.fLog, this.fMessages );
                double lEff = EN1993_1_8.Get_L_eff_OtherRow( mBeam, eBeam, double.NaN, out lEffCp, out lEffNc, this.FlangeDemands );
                this.WeldForceTop = EN1993_1_8.Get_F_TStub_Rd( mBeam, e, lEffCp, lEffNc, this.t_p, this.f_y_p, this.fGamma_M0, 2, this.A_s_Bolt, this.F_t_Rd_Bolt, this.L_b_Bolt, this.FlangeDemands );
                this.StiffenerForceBottom = EN1993_1_8.k_5( lEff, this.t_p, mBeam );
                this.WebForceTop = lEff * this.t_w_b * this.f_y_f_b / this.fGamma_M0;
            }

            if ( this.HasBearing )
            {
                double lEffCp1 = double.NaN;
                double lEffNc1 = double.NaN;
                double lEffCp2 = double.NaN;
                double lEffNc2 = double.NaN;
                this.WebDemands = new CCalcRess( this.fLog, this.fMessages );
                this.EndPlateDemands = new CCalcRess( this.fLog, this.fMessages );
                double lEff1 = EN1993_1_8.Get_L_eff_GroupStiff( mBeam, eBeam, mStiffBeamBottom, h, out lEffCp1, out lEffNc1, this.WebDemands );
                double lEff2 = EN1993_1_8.Get_L_eff_GroupEnd( mBeam, eBeam, double.NaN, h, out lEffCp2, out lEffNc2, this.EndPlateDemands );
                this.WeldForceBottom = EN1993_1_8.Get_F_TStub_Rd( mBeam, e, lEffCp1 + lEffCp2, lEffNc1 + lEffNc2, this.t_p, this.f_y_p, this.fGamma_M0, 4, this.A_s_Bolt, this.F_t_Rd_Bolt, this.L_b_Bolt, this.WebDemands );
                this.WebForceBottom = ( lEff1 + lEff2 ) * this.t_w_b * this.f_y_f_b / this.fGamma_M0;
            }

            #endregion

            #region STIFFNESS, COLUMN WEB IN SHEAR AND COMPRESSION, NEGATIVE MOMENT

            // This reads k_3 straight from the stored component and not from a copied dictionary.
            // WebTensionF exists for aLc only when HasSlab, which the ternary checks first.
            this.PanelDistancesByRow.Add( aLc, this.HasSlab ? 1d / ( 1d / this.WebTensionF [ aLc ].ReductionCoefficientK3 + 1d / this.WeldLimitRatio + 1d / this.PlateForceBottom + 1d / this.TensionCapacity ) : 0d );
            this.FlangeDistancesByRow.Add( aLc, this.HasCompression ? 1d / ( 1d / this.WebTensionG [ aLc ].ReductionCoefficientK3 + 1d / this.BoltLimitRatio + 1d / this.StiffenerForceTop + 1d / this.TensionCapacity ) : 0d );
            this.WebDistancesByRow.Add( aLc, this.HasTension ? 1d / ( 1d / this.WebTensionH [ aLc ].ReductionCoefficientK3 + 1d / this.PlateLimitRatio + 1d / this.StiffenerForceBottom + 1d / this.TensionCapacity ) : 0d );
            // The equivalent hogging lever arm to the column flange centre, Σk·h² / Σk·h. It is
            // NaN when no row is present.
            this.EndPlateDistancesByRow.Add( aLc, ( this.PanelDistancesByRow [ aLc ] * this.WeldRatioValue * this.WeldRatioValue + this.FlangeDistancesByRow [ aLc ] * this.FlangeRatioValue * this.FlangeRatioValue + this.WebDistancesByRow [ aLc ] * this.TensionRatioValue * this.TensionRatioValue )
                / ( this.PanelDistancesByRow [ aLc ] * this.WeldRatioValue + this.FlangeDistancesByRow [ aLc ] * this.FlangeRatioValue + this.WebDistancesByRow [ aLc ] * this.TensionRatioValue ) );
            // The same lever arm measured to the slab mid-depth. The equivalent spring on the next
            // line depends on it.
            this.SlabDistancesByRow.Add( aLc, ( this.PanelDistancesByRow [ aLc ] * this.StiffenerRatioValue * this.StiffenerRatioValue + this.FlangeDistancesByRow [ aLc ] * this.SlabRatioValue * this.SlabRatioValue + this.WebDistancesByRow [ aLc ] * this.PlateDistanceValue * this.PlateDistanceValue )
                / ( this.PanelDistancesByRow [ aLc ] * this.StiffenerRatioValue + this.FlangeDistancesByRow [ aLc ] * this.SlabRatioValue + this.WebDistancesByRow [ aLc ] * this.PlateDistanceValue ) );
            this.BearingDistancesByRow.Add( aLc, ( this.PanelDistancesByRow [ aLc ] * this.StiffenerRatioValue + this.FlangeDistancesByRow [ aLc ] * this.SlabRatioValue + this.WebDistancesByRow [ aLc ] * this.PlateDistanceValue ) / this.SlabDistancesByRow [ aLc ] );

            CColumnWebInShear_Cpnt webShearBottom = new CColumnWebInShear_Cpnt( ResourceLoader.arr( 14854 ), "", this.fLog );
            this.WebShearPanelsB.Add( aLc, webShearBottom );
            webShearBottom.SetData_General( this.Beta( aLc ), double.NaN, this.EndPlateDistancesByRow [ aLc ], this.N_j_c2_Ed( aLc ), false, true, false, true );
            webShearBottom.SetData_Column_IH( this.ColumnSection, this.IsTopOfColumn, false, this.f_ck_c, this.E_cm_c, 2.1e+11 );
            webShearBottom.SetData_Stiffener( this.IsBottomStiff, this.IsTopStiff, this.IsDiagStiff, this.t_st, this.b_st, this.e_st, this.f_y_st, base.d_st, this.a_w_st );
            webShearBottom.SetData_WebPlates( this.IsLeftWebPlate, this.IsRightWebPlate, this.t_wp, this.a_w_wp, this.WebPlateStyle );
            webShearBottom.SetData_SafetyFactors( this.fGamma_M0, this.fGamma_M2, this.fGamma_c );
            webShearBottom.Calculate();
            this.BoltTensionRatios.Add( aLc, webShearBottom.F_CWS_Rd_constr );

            CColumnWebInShear_Cpnt webShearBottomFinal = new CColumnWebInShear_Cpnt( ResourceLoader.arr( 14865 ), "", this.fLog );
            this.WebShearPanelsD.Add( aLc, webShearBottomFinal );
            // The final hogging panel receives the lever arm shifted by half the slab depth in
            // each direction.
            webShearBottomFinal.SetData_General( this.Beta( aLc ), this.SlabDistancesByRow [ aLc ] + this.SlabDepth / 2d, this.SlabDistancesByRow [ aLc ] - this.SlabDepth / 2d, this.N_j_c2_Ed( aLc ), false, true, false, true );
            webShearBottomFinal.SetData_Column_IH( this.ColumnSection, this.IsTopOfColumn, this.IsEncased, this.f_ck_c, this.E_cm_c, 2.1e+11 );
            webShearBottomFinal.SetData_Stiffener( this.IsBottomStiff, this.IsTopStiff, this.IsDiagStiff, this.t_st, this.b_st, this.e_st, this.f_y_st, base.d_st, this.a_w_st );
            webShearBottomFinal.SetData_WebPlates( this.IsLeftWebPlate, this.IsRightWebPlate, this.t_wp, this.a_w_wp, this.WebPlateStyle );
            webShearBottomFinal.SetData_SafetyFactors( this.fGamma_M0, this.fGamma_M2, this.fGamma_c );
            webShearBottomFinal.Calculate();
            this.PlateRatios.Add( aLc, webShearBottomFinal.F_CWS_Rd_final );
            this.StiffenerRatios.Add( aLc, webShearBottomFinal.KFactor );

            CColumnWebInCompression_Cpnt webCompressionBottom = new CColumnWebInCompression_Cpnt( ResourceLoader.arr( 1793 ), "", this.fLog );
            this.WebCompressionB.Add( aLc, webCompressionBottom );
            // Here the effective width is capped by the distance to the column end on the other
            // side.
            webCompressionBottom.SetData_General(
                this.t_f_b / 2d + Math.Sqrt( 2d ) * this.a_f + this.t_p + Math.Min( this.t_f_b / 2d + Math.Sqrt( 2d ) * this.a_f + this.t_p, -this.PlateTopOffset + this.t_f_b / 2d )
                , this.Beta( aLc ), false, false, false );
            webCompressionBottom.SetData_Beam_IH( this.BeamSection );
            webCompressionBottom.SetData_Column_IH( this.ColumnSection, this.IsTopOfColumn, this.ColExt - Math.Sqrt( 2d ) * this.a_f, this.IsEncased, this.f_ck_c, this.E_cm_c );
            webCompressionBottom.SetData_Stiffener( this.IsTopStiff, this.t_st, this.b_st, this.e_st, this.f_y_st, this.a_w_st, double.NaN, double.NaN );
            webCompressionBottom.SetData_WebPlates( this.IsLeftWebPlate, this.IsRightWebPlate, this.t_wp, this.a_w_wp, this.WebPlateStyle );
            webCompressionBottom.SetData_SafetyFactors( this.fGamma_M0, this.fGamma_M1, this.fGamma_c, double.NaN );
            webCompressionBottom.SetLoading( this.sigma_com_a_Ed( aLc ), this.sigma_com_c_Ed( aLc ) );
            webCompressionBottom.Calculate();
            this.WebRatios.Add( aLc, webCompressionBottom.F_CWC_Rd_constr );

            // This slab-level compression component is loaded with SlabDepth as its width. Its
            // final result is read in the hogging final cap.
            CColumnWebInCompression_Cpnt webCompressionSlab = new CColumnWebInCompression_Cpnt( ResourceLoader.arr( 1804 ), "", this.fLog );
            this.WebCompressionC.Add( aLc, webCompressionSlab );
            webCompressionSlab.SetData_General( this.SlabDepth, this.Beta( aLc ), false, false, false );
            webCompressionSlab.SetData_Beam_IH( this.BeamSection );
            webCompressionSlab.SetData_Column_IH( this.ColumnSection, this.IsTopOfColumn, this.ColExt - Math.Sqrt( 2d ) * this.a_f, this.IsEncased, this.f_ck_c, this.E_cm_c );
            webCompressionSlab.SetData_Stiffener( false, this.t_st, this.b_st, this.e_st, this.f_y_st, this.a_w_st, double.NaN, double.NaN );
            webCompressionSlab.SetData_WebPlates( this.IsLeftWebPlate, this.IsRightWebPlate, this.t_wp, this.a_w_wp, this.WebPlateStyle );
            webCompressionSlab.SetData_SafetyFactors( this.fGamma_M0, this.fGamma_M1, this.fGamma_c, double.NaN );
            webCompressionSlab.SetLoading( this.sigma_com_a_Ed( aLc ), this.sigma_com_c_Ed( aLc ) );
            webCompressionSlab.Calculate();

            #endregion

            #region TENSION FORCE DISTRIBUTION, NEGATIVE MOMENT

            // This is the hogging construction-state cap: web shear, web compression and
            // ConnectionWeight. Unlike the sagging cap, the web shear is not gated by HasWebPanelShear.
            this.CompressionRatiosDetailed.Add( aLc, CMathHelper.MinValue( new double[] { this.BoltTensionRatios [ aLc ], this.WebRatios [ aLc ], this.ConnectionWeight } ) );
            this.TensionRatiosDetailed.Add( aLc, CMathHelper.MinValue( new double[] { this.HasSlab ? this.PlateLoadsByRow [ aLc ] : double.PositiveInfinity, this.PlateUtilisation, this.AxialTop, this.CompressionRatiosDetailed [ aLc ] } ) );
            this.WeldRatiosDetailed.Add( aLc, this.HasShear ? Math.Max( 0d, this.FlangeLoadsByRow [ aLc ] - this.TensionRatiosDetailed [ aLc ] ) : double.PositiveInfinity );
            this.BoltRatiosDetailed.Add( aLc, this.FlangeUtilisation != 0d ? Math.Max( 0d, this.FlangeUtilisation - this.TensionRatiosDetailed [ aLc ] ) : double.PositiveInfinity );
            this.PlateRatiosDetailed.Add( aLc, Math.Max( 0d, this.CompressionRatiosDetailed [ aLc ] - this.TensionRatiosDetailed [ aLc ] ) );
            this.StiffenerRatiosDetailed.Add( aLc, CMathHelper.MinValue( new double[]
            {
                this.HasCompression ? this.StiffenerLoadsByRow [ aLc ] : double.PositiveInfinity, this.StiffenerUtilisation, this.WeldRatiosDetailed [ aLc ], this.BoltRatiosDetailed [ aLc ]
                , this.AxialBottom, this.FlangeForceBottom, this.PlateRatiosDetailed [ aLc ]
            } ) );
            this.FlangeRatiosDetailed.Add( aLc, this.HasBearing ? Math.Max( 0d, this.WebLoadsByRow [ aLc ] - this.StiffenerRatiosDetailed [ aLc ] ) : double.PositiveInfinity );
            this.WebRatiosDetailed.Add( aLc, this.WebUtilisation != 0d ? Math.Max( 0d, this.WebUtilisation - this.StiffenerRatiosDetailed [ aLc ] ) : double.PositiveInfinity );
            this.EndPlateRatiosDetailed.Add( aLc, this.WeldForceBottom != 0d ? Math.Max( 0d, this.WeldForceBottom - this.StiffenerRatiosDetailed [ aLc ] ) : double.PositiveInfinity );
            this.SlabRatiosDetailed.Add( aLc, this.WebForceBottom != 0d ? Math.Max( 0d, this.WebForceBottom - this.StiffenerRatiosDetailed [ aLc ] ) : double.PositiveInfinity );
            this.BearingRatiosDetailed.Add( aLc, Math.Max( 0d, this.CompressionRatiosDetailed [ aLc ] - this.TensionRatiosDetailed [ aLc ] - this.StiffenerRatiosDetailed [ aLc ] ) );
            this.ShearCheckByRow.Add( aLc, CMathHelper.MinValue( new double[]
            {
                this.HasTension ? this.PanelLoadsByRow [ aLc ] : double.PositiveInfinity, this.PanelUtilisation, this.FlangeRatiosDetailed [ aLc ], this.WebRatiosDetailed [ aLc ]
                , this.WeldForceTop, this.WebForceTop, this.EndPlateRatiosDetailed [ aLc ], this.SlabRatiosDetailed [ aLc ], this.BearingRatiosDetailed [ aLc ]
            } ) );

            // The same lever-arm limit as in the sagging distribution, scaled by the hogging lever
            // arms.
            bool plasticBottomRow2 = this.TensionRatiosDetailed [ aLc ] > boltTensionFactor * this.F_t_Rd_Bolt;
            if ( this.fNA == ENationalAnnex.Netherlands )
                plasticBottomRow2 &= thinPlates;
            this.PanelRatiosDetailed.Add( aLc, plasticBottomRow2 ? Math.Min( this.TensionRatiosDetailed [ aLc ] / this.WeldRatioValue * this.FlangeRatioValue, this.StiffenerRatiosDetailed [ aLc ] ) : this.StiffenerRatiosDetailed [ aLc ] );

            bool plasticBottomRow3 = plasticBottomRow2 || this.StiffenerRatiosDetailed [ aLc ] > boltTensionFactor * this.F_t_Rd_Bolt;
            if ( this.fNA == ENationalAnnex.Netherlands )
                plasticBottomRow3 &= thinPlates;
            this.CompressionCheckByRow.Add( aLc, plasticBottomRow3 ? Math.Min( this.StiffenerRatiosDetailed [ aLc ] / this.FlangeRatioValue * this.TensionRatioValue, this.ShearCheckByRow [ aLc ] ) : this.ShearCheckByRow [ aLc ] );

            // The hogging moment resistance Σ F·h. It is only computed in the construction state
            // and is 0 otherwise.
            if ( this.HasConstructionStateCompression )
                this.WeldCheckByRow.Add( aLc, this.TensionRatiosDetailed [ aLc ] * this.WeldRatioValue + this.PanelRatiosDetailed [ aLc ] * this.FlangeRatioValue + this.CompressionCheckByRow [ aLc ] * this.TensionRatioValue );
            else
                this.WeldCheckByRow.Add( aLc, 0d );

            this.BoltCheckByRow.Add( aLc, CMathHelper.MinValue( new double[] { this.HasWebPanelShear( aLc ) ? this.PlateRatios [ aLc ] : double.PositiveInfinity, this.WebCompressionC [ aLc ].F_CWC_Rd_final, this.CompressionDistances [ aLc ] } ) );
            this.PlateCheckByRow.Add( aLc, CMathHelper.MinValue( new double[] { this.HasSlab ? this.PlateLoadsByRow [ aLc ] : double.PositiveInfinity, this.PlateUtilisation, this.AxialTop, this.BoltCheckByRow [ aLc ] } ) );
            this.StiffenerCheckByRow.Add( aLc, this.HasShear ? Math.Max( 0d, this.FlangeLoadsByRow [ aLc ] - this.PlateCheckByRow [ aLc ] ) : double.PositiveInfinity );
            this.PanelCheckByRow.Add( aLc, this.FlangeUtilisation != 0d ? Math.Max( 0d, this.FlangeUtilisation - this.PlateCheckByRow [ aLc ] ) : double.PositiveInfinity );
            this.FlangeCheckByRow.Add( aLc, Math.Max( 0d, this.BoltCheckByRow [ aLc ] - this.PlateCheckByRow [ aLc ] ) );
            this.WebCheckByRow.Add( aLc, CMathHelper.MinValue( new double[]
            {
                this.HasCompression ? this.StiffenerLoadsByRow [ aLc ] : double.PositiveInfinity, this.StiffenerUtilisation, this.StiffenerCheckByRow [ aLc ], this.PanelCheckByRow [ aLc ]
                , this.AxialBottom, this.FlangeForceBottom, this.FlangeCheckByRow [ aLc ]
            } ) );
            this.SlabCheckByRow.Add( aLc, this.HasBearing ? Math.Max( 0d, this.WebLoadsByRow [ aLc ] - this.WebCheckByRow [ aLc ] ) : double.PositiveInfinity );
            this.BearingCheckByRow.Add( aLc, this.WebUtilisation != 0d ? Math.Max( 0d, this.WebUtilisation - this.WebCheckByRow [ aLc ] ) : double.PositiveInfinity );
            this.ShearDistancesByRow.Add( aLc, this.WeldForceBottom != 0d ? Math.Max( 0d, this.WeldForceBottom - this.WebCheckByRow [ aLc ] ) : double.PositiveInfinity );
            this.CompressionDistancesByRow.Add( aLc, this.WebForceBottom != 0d ? Math.Max( 0d, this.WebForceBottom - this.WebCheckByRow [ aLc ] ) : double.PositiveInfinity );
            this.TensionDistancesByRow.Add( aLc, Math.Max( 0d, this.BoltCheckByRow [ aLc ] - this.PlateCheckByRow [ aLc ] - this.WebCheckByRow [ aLc ] ) );
            this.WeldDistancesByRow.Add( aLc, CMathHelper.MinValue( new double[]
            {
                this.HasTension ? this.PanelLoadsByRow [ aLc ] : double.PositiveInfinity, this.PanelUtilisation, this.SlabCheckByRow [ aLc ], this.BearingCheckByRow [ aLc ]
                , this.WeldForceTop, this.WebForceTop, this.ShearDistancesByRow [ aLc ], this.CompressionDistancesByRow [ aLc ], this.TensionDistancesByRow [ aLc ]
            } ) );

            bool plasticBottomFinalRow2 = this.PlateCheckByRow [ aLc ] > boltTensionFactor * this.F_t_Rd_Bolt;
            if ( this.fNA == ENationalAnnex.Netherlands )
                plasticBottomFinalRow2 &= thinPlates;
            this.EndPlateCheckByRow.Add( aLc, plasticBottomFinalRow2 ? Math.Min( this.PlateCheckByRow [ aLc ] / this.StiffenerRatioValue * this.SlabRatioValue, this.WebCheckByRow [ aLc ] ) : this.WebCheckByRow [ aLc ] );

            bool plasticBottomFinalRow3 = plasticBottomFinalRow2 || this.WebCheckByRow [ aLc ] > boltTensionFactor * this.F_t_Rd_Bolt;
            if ( this.fNA == ENationalAnnex.Netherlands )
                plasticBottomFinalRow3 &= thinPlates;
            this.BoltDistancesByRow.Add( aLc, plasticBottomFinalRow3 ? Math.Min( this.WebCheckByRow [ aLc ] / this.SlabRatioValue * this.PlateDistanceValue, this.WeldDistancesByRow [ aLc ] ) : this.WeldDistancesByRow [ aLc ] );

            // The depth of the concrete compression block is the total row force divided by
            // 0.85·f_ck/γ·b_eff, and it is capped at SlabDepth. For example, 600 / (0.85 × 20 /
            // 1.5 × 1.0) ≈ 52.9. It has to come before the lever arms below, which move to the
            // centre of the block.
            this.StiffenerDistancesByRow.Add( aLc, Math.Min( this.SlabDepth, ( this.PlateCheckByRow [ aLc ] + this.EndPlateCheckByRow [ aLc ] + this.BoltDistancesByRow [ aLc ] ) / ( this.SlabSection.f_ck / this.fGamma_c * this.SlabReinforcementA [ aLc ].b_eff_conn * 0.85 ) ) );
            // Each lever arm moves from the slab mid-depth to the centre of the compression block,
            // which is half the block depth below the slab top.
            this.PanelRatioValue = this.StiffenerRatioValue + this.SlabDepth / 2d - this.StiffenerDistancesByRow [ aLc ] / 2d;
            this.BearingRatioValue = this.SlabRatioValue + this.SlabDepth / 2d - this.StiffenerDistancesByRow [ aLc ] / 2d;
            this.StiffenerDistanceValue = this.PlateDistanceValue + this.SlabDepth / 2d - this.StiffenerDistancesByRow [ aLc ] / 2d;

            CColumnWebInCompression_Cpnt webCompressionFinal = new CColumnWebInCompression_Cpnt( ResourceLoader.arr( 14876 ), "", this.fLog );
            this.WebCompressionD.Add( aLc, webCompressionFinal );
            // The final compression component uses the block depth just computed as its width.
            webCompressionFinal.SetData_General( this.StiffenerDistancesByRow [ aLc ], this.Beta( aLc ), false, false, false );
            webCompressionFinal.SetData_Beam_IH( this.BeamSection );
            webCompressionFinal.SetData_Column_IH( this.ColumnSection, this.IsTopOfColumn, this.ColExt - Math.Sqrt( 2d ) * this.a_f, this.IsEncased, this.f_ck_c, this.E_cm_c );
            webCompressionFinal.SetData_Stiffener( false, this.t_st, this.b_st, this.e_st, this.f_y_st, this.a_w_st, double.NaN, double.NaN );
            webCompressionFinal.SetData_WebPlates( this.IsLeftWebPlate, this.IsRightWebPlate, this.t_wp, this.a_w_wp, this.WebPlateStyle );
            webCompressionFinal.SetData_SafetyFactors( this.fGamma_M0, this.fGamma_M1, this.fGamma_c, double.NaN );
            webCompressionFinal.SetLoading( this.sigma_com_a_Ed( aLc ), this.sigma_com_c_Ed( aLc ) );
            webCompressionFinal.Calculate();
            this.EndPlateRatios.Add( aLc, webCompressionFinal.F_CWC_Rd_final );
            this.BearingRatios.Add( aLc, webCompressionFinal.InitialStiffness );

            CSlabReinforcement_Cpnt slabReinforcementFinal = new CSlabReinforcement_Cpnt( ResourceLoader.arr( 1836 ), "", this.fLog );
            this.SlabReinforcementB.Add( aLc, slabReinforcementFinal );
            slabReinforcementFinal.SetData_General( this.Beta( aLc ), this.IsDoubleSided, this.JointConfig, this.M_Ed( aLc ), this.M_Ed_other( aLc ), true );
            slabReinforcementFinal.SetData_SupportingMember( this.ColumnSection );
            slabReinforcementFinal.SetData_Beam( this.BeamSection );
            // The final slab instance gets the block depth, so its k_13_c reflects the compression
            // zone.
            slabReinforcementFinal.SetData_Slab( this.SlabSection, this.StiffenerDistancesByRow [ aLc ], this.h_b / 2d + this.SlabSection.h - this.a_cs, this.h_b - this.t_f_b / 2d + this.SlabSection.h - this.a_cs );
            slabReinforcementFinal.SetData_SafetyFactors( this.fGamma_c, this.fGamma_s );
            slabReinforcementFinal.Calculate();
            this.WeldDistances.Add( aLc, slabReinforcementFinal.k_13_c );

            if ( this.HasCompressionCheckState )
            {
                this.PlateDistancesByRow.Add( aLc, this.PlateCheckByRow [ aLc ] * this.PanelRatioValue + this.EndPlateCheckByRow [ aLc ] * this.BearingRatioValue + this.BoltDistancesByRow [ aLc ] * this.StiffenerDistanceValue );
                // The hogging stiffness, E·z² / Σ(1/k). The lever arm is taken to the centre of
                // the compression block, and the concrete spring is included as a fourth term.
                this.ShearBoltsByRow.Add( aLc, 2.1e+11 * Math.Pow( this.SlabDistancesByRow [ aLc ] + this.SlabDepth / 2d - this.StiffenerDistancesByRow [ aLc ] / 2d, 2d )
                    / ( ( this.HasWebPanelShear( aLc ) ? 1d / this.StiffenerRatios [ aLc ] : 0d ) + 1d / this.BearingRatios [ aLc ] + 1d / this.BearingDistancesByRow [ aLc ] + 1d / this.WeldDistances [ aLc ] ) );
                double stiffnessRatio = 2d;
                // Again, the secant stiffness is half the initial stiffness.
                this.TensionBoltsByRow.Add( aLc, this.ShearBoltsByRow [ aLc ] / stiffnessRatio );
            }
            else
            {
                this.PlateDistancesByRow.Add( aLc, 0d );
                this.ShearBoltsByRow.Add( aLc, 0d );
                this.TensionBoltsByRow.Add( aLc, 0d );
            }

            #endregion

            #region WELDS

            // Each of the two minima takes the weaker of the two values on its side of the weld.
            this.TensionLimit = Math.Min( this.f_y_f_b, this.f_y_f_c );
            this.WeldCapacity = Math.Min( this.f_u_f_b, this.f_u_f_c );
            // The weld is designed for the largest moment among the states and directions that
            // have any load. Directions without load contribute 0.
            this.BoltRatios.Add( aLc, CMathHelper.MaxValue( new double[]
            {
                this.AnyConstructionLoadPositive ? this.ShearCapacityByRow [ aLc ] : 0d, this.AnyFinalLoadPositive ? this.PlateUsageByRow [ aLc ] : 0d
                , this.AnyConstructionLoadNegative ? this.WeldCheckByRow [ aLc ] : 0d, this.AnyFinalLoadNegative ? this.PlateDistancesByRow [ aLc ] : 0d
            } ) );
            this.BoltShearCapacity = EN1993_1_8.a_FullStrength_DoubleFillet_Directional( this.TensionRatio, this.TensionLimit, this.WeldCapacity, this.fGamma_M0, this.fGamma_M2, this.t_f_b );
            // The required size is the smaller of the full-strength size and the size scaled from
            // the governing moment over the weld group lever arm. A zero denominator gives an
            // infinite scaled size, and then the full-strength size governs.
            this.ShearRatios.Add( aLc, Math.Min( this.BoltShearCapacity, this.BoltRatios [ aLc ] / ( this.WeldCapacity / Math.Sqrt( 2d ) / ( this.TensionRatio * this.fGamma_M2 ) * ( 2d * this.b_b - this.t_w_b - 2d * this.r_b ) * ( this.h_b - this.t_f_b ) ) ) );
            this.BoltTensionCapacity = EN1993_1_8.a_FullStrength_DoubleFillet_Directional( this.TensionRatio, this.TensionLimit, this.WeldCapacity, this.fGamma_M0, this.fGamma_M2, this.t_w_b );

            if ( this.HasAnyLoadCase )
            {
                // The provided size must be at least the required size, so equality passes. A
                // failure reports the load case number and the required size in mm.
                this.ShearChecks.Add( aLc, new CCheckRes( ResourceLoader.arr( 14889 ), "", ResourceLoader.arr( 1950 ), this.a_f >= this.ShearRatios [ aLc ], CLng.TranslateString( CLng.EDest.Code, ResourceLoader.arr( 13424 ) ), "", "" ) );
                if ( !this.ShearChecks [ aLc ].Passed )
                    this.fMessages.AddMsg( new CDataMsg( EMsgType.Critical, EDataMsgOrigin.CalcEval, null, null, CLng.TranslateString( CLng.EDest.Code, ResourceLoader.arr( 13832 ) ),
                        new object[]
                        {
                            ResourceLoader.arr( 2021 ) + ( aLc + 1 ) + ResourceLoader.arr( 2030 ), CUnts.GetFormattedValuePlusUnit( EUnit.mm, this.ShearRatios [ aLc ] )
                        } ) );

                this.TensionChecks.Add( aLc, new CCheckRes( ResourceLoader.arr( 14900 ), "", ResourceLoader.arr( 2044 ), this.a_w >= this.BoltTensionCapacity, CLng.TranslateString( CLng.EDest.Code, ResourceLoader.arr( 13479 ) ), "", "" ) );
                if ( !this.TensionChecks [ aLc ].Passed )
                    this.fMessages.AddMsg( new CDataMsg( EMsgType.Critical, EDataMsgOrigin.CalcEval, null, null, CLng.TranslateString( CLng.EDest.Code, ResourceLoader.arr( 13879 ) ),
                        new object[]
                        {
                            ResourceLoader.arr( 2021 ) + ( aLc + 1 ) + ResourceLoader.arr( 2030 ), CUnts.GetFormattedValuePlusUnit( EUnit.mm, this.BoltTensionCapacity )
                        } ) );
            }

            #endregion

            // The stiffness values are passed back through Set_S_j_ini only after both moment
            // directions have stored them. Both keys exist because every branch above adds an
            // entry, even if it is 0.
            this.Set_S_j_ini( aLc, this.BearingUsageByRow [ aLc ], this.ShearBoltsByRow [ aLc ] );

            #region MAIN RESULTS

            CCalcRess mainResults = new CCalcRess( this.fLog, this.fMessages );
            mainResults.SetActGroup( ResourceLoader.arr( 2115 ) );
            // The sign of M_Ed selects which direction is reported: sagging results for a value of 0
            // or more, hogging results otherwise.
            if ( this.M_Ed( aLc ) >= 0d )
            {
                if ( this.Lcs [ aLc ].IsFinalState )
                {
                    // The ContainsKey guards keep the report from throwing for a key that was
                    // never added. The stiffness class dictionaries are filled outside this
                    // method.
                    if ( this.PlateUsageByRow.ContainsKey( aLc ) )
                        mainResults.AddResult( new CDoubleRes( ResourceLoader.arr( 2124 ), ResourceLoader.arr( 2155 ), this.PlateUsageByRow [ aLc ], CUnts.GetUnit( EUnit.kNm ), "", "", "" ) );
                    if ( this.ShearRatiosDetailed.ContainsKey( aLc ) )
                        mainResults.AddResult( new CDoubleRes( ResourceLoader.arr( 2206 ), ResourceLoader.arr( 2235 ), this.ShearRatiosDetailed [ aLc ], CUnts.GetUnit( EUnit.kNm_rad ), "", "", "" ) );
                    if ( this.BearingUsageByRow.ContainsKey( aLc ) )
                        mainResults.AddResult( new CDoubleRes( ResourceLoader.arr( 2272 ), ResourceLoader.arr( 2309 ), this.BearingUsageByRow [ aLc ], CUnts.GetUnit( EUnit.kNm_rad ), "", "", "" ) );
                    // A final state reports resistance, secant and initial stiffness, and the
                    // stiffness class. Any other state reports only the construction-state
                    // resistance.
                    if ( this.stiffnessClassesByLoad.ContainsKey( aLc ) )
                        mainResults.AddResult( new CEnumRes( ResourceLoader.arr( 2354 ), CLng.TranslateString( CLng.EDest.Gui, ResourceLoader.arr( 7592 ) ), this.stiffnessClassesByLoad [ aLc ], "", "", "" ) );
                }
                else if ( this.ShearCapacityByRow.ContainsKey( aLc ) )
                    mainResults.AddResult( new CDoubleRes( ResourceLoader.arr( 2383 ), ResourceLoader.arr( 2416 ), this.ShearCapacityByRow [ aLc ], CUnts.GetUnit( EUnit.kNm ), "", "", "" ) );

                if ( this.ShearRatiosByRow.ContainsKey( aLc ) )
                    mainResults.AddResult( new CDoubleRes( ResourceLoader.arr( 14911 ), ResourceLoader.arr( 14930 ), this.ShearRatiosByRow [ aLc ], CUnts.GetUnit( EUnit.kN ), "", "", "" ) );
            }
            else
            {
                if ( this.Lcs [ aLc ].IsFinalState )
                {
                    if ( this.PlateDistancesByRow.ContainsKey( aLc ) )
                        mainResults.AddResult( new CDoubleRes( ResourceLoader.arr( 2469 ), ResourceLoader.arr( 2500 ), this.PlateDistancesByRow [ aLc ], CUnts.GetUnit( EUnit.kNm ), "", "", "" ) );
                    if ( this.TensionBoltsByRow.ContainsKey( aLc ) )
                        mainResults.AddResult( new CDoubleRes( ResourceLoader.arr( 2551 ), ResourceLoader.arr( 2580 ), this.TensionBoltsByRow [ aLc ], CUnts.GetUnit( EUnit.kNm_rad ), "", "", "" ) );
                    if ( this.ShearBoltsByRow.ContainsKey( aLc ) )
                        mainResults.AddResult( new CDoubleRes( ResourceLoader.arr( 2617 ), ResourceLoader.arr( 2654 ), this.ShearBoltsByRow [ aLc ], CUnts.GetUnit( EUnit.kNm_rad ), "", "", "" ) );
                    if ( this.stiffnessClassesAltByLoad.ContainsKey( aLc ) )
                        mainResults.AddResult( new CEnumRes( ResourceLoader.arr( 2354 ), CLng.TranslateString( CLng.EDest.Gui, ResourceLoader.arr( 7592 ) ), this.stiffnessClassesAltByLoad [ aLc ], "", "", "" ) );
                }
                else if ( this.WeldCheckByRow.ContainsKey( aLc ) )
                    mainResults.AddResult( new CDoubleRes( ResourceLoader.arr( 2699 ), ResourceLoader.arr( 2732 ), this.WeldCheckByRow [ aLc ], CUnts.GetUnit( EUnit.kNm ), "", "", "" ) );

                if ( this.CompressionRatiosByRow.ContainsKey( aLc ) )
                    mainResults.AddResult( new CDoubleRes( ResourceLoader.arr( 14969 ), ResourceLoader.arr( 14984 ), this.CompressionRatiosByRow [ aLc ], CUnts.GetUnit( EUnit.kN ), "", "", "" ) );
            }

            // Exactly one result group is stored per load case. Adding the same aLc a second time
            // throws.
            base.MainResults.Add( aLc, mainResults );

            #endregion
        }

        #endregion
    }
}
