/*
 * Collects the input of an RHS end-plate joint and turns it into the geometry of both plates. The
 * setters store the two members, the plates, the bolt layout and the weld throats. DoPrepare,
 * which runs after them, resets the per-run result tables and derives m, e, edge distances and
 * lever arms once per plate through SetPlateGeometry. It also builds and calculates the
 * compression component of each member. The helpers lower down (bolt rows, combined shear and
 * tension, bearing, weld throat) read those derived fields, and the many getters near the top
 * expose result fields under the report's names.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using App.JointChecks;
using RALDATIA.Eurocode.Components;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Messages;
using CBoltRow = RALDATIA.Eurocode.EN1993_App.CBoltRow;

namespace RALDATIA.Eurocode.JointCalc
{
    /// <summary>
    /// Fields, constructor and input setters of the RHS end-plate check. Plate 1 sits on member 1
    /// (the RHS), plate 2 on member 2 (the other RHS of a splice, or the same section mirrored);
    /// the "__beam2" names belong to the second side.
    /// </summary>
    public partial class CCalc_EP_RHS : CCalc_FrameJoint
    {
        public enum EConfiguration
        {
            Splice,
            RHS_Beam
        }

        public enum EJDM
        {
            Full,
            Simplified
        }

        #region input
        private EN1993_App.CRHS_Section fMember;
        private EN1993_App.CRHS_Section fMember2;
        /// <summary>
        /// The new modifier hides the inherited member of the same name, so code in the base class
        /// that reads its own member does not see the values set here; the same holds for each
        /// other new member in this class.
        /// </summary>
        private new EConfiguration JointConfig;
        private new EJDM JointDesignMethod;
        private new EN1993_App.CSteelSection SuppMember_Section;
        private Bitmap GeometryImage;

        private EN1993_App.CRect_Section EndPlate_Section;
        private EN1993_App.CRect_Section EndPlate_Section__beam2;
        private double b_pl, b_pl__beam2;

        private EN1993_App.CBoltPattern Bolts;
        private bool isFourSided;
        /// <summary>
        /// n_h is forced to 0 by SetBoltData unless the layout is four-sided, so every formula
        /// using n_h drops the top and bottom rows on two-sided plates.
        /// </summary>
        private int n_h, n_v;
        private double p_h, p_v;
        private double e_h, e_v, e_h__beam2, e_v__beam2;
        private double m_h, m_v, m_h__beam2, m_v__beam2;
        private double dist_h, dist_v, dist_h__beam2, dist_v__beam2;
        private double pitch0_h, pitch0_v, pitch0_h__beam2, pitch0_v__beam2;
        /// <summary>
        /// Lengths of the stubs between side rows; DoPrepare fills one entry of p_v for each gap
        /// between the n_v rows, so the array is empty when n_v is 0 or 1.
        /// </summary>
        private double[] l_stub;
        /// <summary>
        /// Lever arms of the rows in tension of each plate, top row first; the two arrays can
        /// differ in length because each is cut at its own member's height.
        /// </summary>
        private double[] z_Rows, z_Rows__beam2;
        /// <summary>
        /// n_boltsPerRow starts at 2, the two bolt lines of a side row; n1_tens is set in DoPrepare
        /// to the row count common to both plates.
        /// </summary>
        private int n1_tens, row_count, n_bolts, n_boltsPerRow = 2;
        private bool boltLayout = true;
        private bool e_min = false;
        private double h_horStiff, t_horStiff, b_horStiff, v_horStiff;
        private double fGauge, fTopRow, fTopDist;

        private double BeamWidth;
        private double a__beam2;
        private bool useMainProfileWeld;

        private CBeamFlangeAndWebInCompression_Cpnt _BeamFlangeComp;
        private CBeamFlangeAndWebInCompression_Cpnt _BeamFlangeComp__beam2;
        #endregion

        #region results
        private CBoltsInTension_Cpnt bt_w;
        private CCalcRess _ResF_v;
        private double _kjtop, _kjbottom, _F_tRd, _F_vRd, _BeamCapacitycalc;
        private bool isPivot;
        private bool[] isTensionInJoint;
        private double _Maxbetaw, _Maxbetaw__beam2;
        private double MaxWidth, MaxDepth;
        private double[] f_Top, f_Top__beam2, f_Side, f_Side__beam2;
        private CPlateInBending_Cpnt[] PlBending_Top, PlBending_Top__beam2, PlBending_Side, PlBending_Side__beam2;
        private List<CPlateInBending_Cpnt>[] PlBending_TopGroups, PlBending_TopGroups__beam2, PlBending_SideGroups, PlBending_SideGroups__beam2;
        private double[] _effstubs, _effstubs_v;
        private EFailureMode[] _TopFailureModes, _SideFailureModes, _TableFM;
        private Dictionary<int, double> N_t_Rd;
        /// <summary>
        /// These three dictionaries are set to null in DoPrepare, so a new run never sees the
        /// tables of the one before.
        /// </summary>
        private Dictionary<int, double> CompressionLimits;
        private Dictionary<int, EFailureMode> _GoverningMode;
        private double _SumWeldHole, _SumWeldHole__beam2, _WelCapacity, _WelCapacity__beam2;
        private double[] _z;
        private double _F_fc_Rd, _F_fc_Rd__beam2, _F_c_Rd;
        private CPlateInBending_Cpnt[] PlBending_Rows, PlBending_Rows__beam2;
        private List<CPlateInBending_Cpnt>[] PlBending_RowGroups, PlBending_RowGroups__beam2;
        private double[] f_Rows, f_Rows__beam2, k_Rows, k_Rows__beam2, f_WebRows, f_WebRows__beam2;
        private List<double>[] f_WebRowGroups, f_WebRowGroups__beam2;
        private double[] _k_eff_rows;
        private double _z_eq, _k_eq;
        private double[] _Fts;
        private bool _UpperMostBoltConeOverlap;
        private double MomentResistance;
        private double ShearResistance;
        private double _M_j_Rd_el, referenceCapacity, _S_j_ini, _S_j;
        private double[] _FtRows_v, _FtRows_h, _Ft, _FtWbs, _FtWds;
        private double _SumFtWbs;
        private double _Fb_Group, _Fb_Group__beam2;
        private double[,] _Fb_Rd, _Fb_Rd__beam2;
        private double[] _Fb_Rows, _Fb_Rows__beam2;
        private double Fv0Wb, Fv0Wb_All, Fv0Wc, Fv0Wc_All, Fw0Wb, Fw0Wc, M0Wwb, M0Wwc;
        private double[,] FwBiwdWas;
        private double _SumMw, _SumV, _SumVt, _MaximumVPat, _MaximumVSum;
        private double[] Fm1Wc, Fm0Wp;
        private Dictionary<int, double> AllowableWidths;
        private Dictionary<int, double> AllowableDepths;
        private CCalcRess[,] WeldResults, WeldResultsReverse;

        public List<Utils> UtilsList;
        public Utils WorstLCUtils;
        public int WorstLC;
        #endregion

        #region member and plate values
        private new EN1993_App.CSteelSection Beam_Section { get { return fMember; } }
        private new EN1993_App.CSteelSection Beam_Section__beam2 { get { return fMember2; } }
        private new double h_b { get { return fMember.H; } }
        private new double b_b { get { return fMember.B; } }
        private double t_b { get { return fMember.T; } }
        private new double r_b { get { return fMember.r_i; } }
        private double r_o_b { get { return fMember.r_o; } }
        private double f_y_b { get { return fMember.f_y; } }
        private double f_u_b { get { return fMember.f_u; } }
        private new double A_v_b { get { return fMember.A_v; } }
        private double h_b__beam2 { get { return fMember2.H; } }
        private new double b_b__beam2 { get { return fMember2.B; } }
        private double t_b__beam2 { get { return fMember2.T; } }
        private new double r_b__beam2 { get { return fMember2.r_i; } }
        private double r_o_b__beam2 { get { return fMember2.r_o; } }
        private double f_y_b__beam2 { get { return fMember2.f_y; } }
        private double f_u_b__beam2 { get { return fMember2.f_u; } }
        private new double A_v_b__beam2 { get { return fMember2.A_v; } }
        private new double f_y_f_b;
        private new double f_y_f_b__beam2;

        private double h_pl { get { return EndPlate_Section.h; } }
        private double t_pl { get { return EndPlate_Section.b; } }
        private double f_y_pl { get { return EndPlate_Section.f_y; } }
        private double f_u_pl { get { return EndPlate_Section.f_u; } }
        private double h_pl__beam2 { get { return EndPlate_Section__beam2.h; } }
        private double t_pl__beam2 { get { return EndPlate_Section__beam2.b; } }
        private double f_y_pl__beam2 { get { return EndPlate_Section__beam2.f_y; } }
        private double f_u_pl__beam2 { get { return EndPlate_Section__beam2.f_u; } }
        // the ductility check of the first plate is made "or" against the counter plate
        private new double t_f_c { get { return t_pl__beam2; } }
        private new double f_y_f_c { get { return f_y_pl__beam2; } }

        private double A_b { get { return Bolts.A; } }
        private double A_s { get { return Bolts.A_s; } }
        private double d_0 { get { return Bolts.d_0; } }
        private double Depth { get { return Bolts.d; } }
        private double f_ub { get { return EN1993_1_8.GetBoltUltimateStrength(Bolts.BoltClass, null); } }
        private double t_washer { get { return Bolts.h_w; } }
        private double k_head { get { return Bolts.k_b; } }
        private double m_nut { get { return Bolts.m_n; } }
        private double n_washers { get { return Bolts.n_Washer; } }
        #endregion

        #region the report's names of the calculated values
        private double tp_pl { get { return t_b; } }
        private double h_beam { get { return h_pl__beam2; } }
        private double b_beam { get { return b_pl__beam2; } }
        private double t_beam { get { return t_pl__beam2; } }
        private double tp_beam { get { return t_b__beam2; } }
        private EN1993_App.CBoltPattern SteelGrade { get { return Bolts; } }
        private CBeamFlangeAndWebInCompression_Cpnt FrontWall { get { return _BeamFlangeComp; } }
        private CBeamFlangeAndWebInCompression_Cpnt SideWall { get { return _BeamFlangeComp__beam2; } }
        private CBoltsInTension_Cpnt FlangePlate { get { return bt_w; } }
        private double FlangePlateResistance { get { return _F_c_Rd; } }
        private double ConnectionResistance { get { return _F_tRd; } }
        private double FlangeArea { get { return A_s; } }
        /// <summary>
        /// Ratio F_t,Rd γ_M2 / (f_ub A_s); since EN 1993-1-8 Table 3.4 gives F_t,Rd = k2 f_ub A_s /
        /// γ_M2, the ratio equals k2 of the bolt.
        /// </summary>
        private double BetaFactor { get { return _F_tRd * gamma_M2 / (f_ub * A_s); } }
        /// <summary>
        /// Clamping length of a bolt through both plates, with head, nut and washers, for the bolt
        /// elongation after EN 1993-1-8.
        /// </summary>
        private double ConnectionLength { get { return EN1993_1_8.L_b_Bolt(t_pl__beam2 + t_pl, k_head, m_nut, t_washer, n_washers); } }
        /// <summary>
        /// Centre-to-centre distance of the outer bolts of a top row, e.g. 4 bolts at 60 give 3 ·
        /// 60 = 180; 0 or negative when n_h is 0.
        /// </summary>
        private double ConnectionLengthFourSided { get { return (n_h - 1) * p_h; } }
        private CPlateInBending_Cpnt[] TensionRows { get { return PlBending_Rows; } }
        private CPlateInBending_Cpnt[] SideRows { get { return PlBending_Rows__beam2; } }
        private List<CPlateInBending_Cpnt>[] TensionRowGroups { get { return PlBending_RowGroups; } }
        private List<CPlateInBending_Cpnt>[] SideRowGroups { get { return PlBending_RowGroups__beam2; } }
        private double[] TensionRowCompression { get { return f_WebRows; } }
        private double[] SideRowCompression { get { return f_WebRows__beam2; } }
        private List<double>[] TensionRowCompressionGroups { get { return f_WebRowGroups; } }
        private List<double>[] SideRowCompressionGroups { get { return f_WebRowGroups__beam2; } }
        private double[] TensionRowLengths { get { return k_Rows; } }
        private double[] SideRowLengths { get { return k_Rows__beam2; } }
        private double[] LaminationResistances { get { return _Fts; } }
        private double[] BucklingLengths { get { return _z; } }
        private CPlateInBending_Cpnt[] EdgeTensionRows { get { return PlBending_Top; } }
        private CPlateInBending_Cpnt[] EdgeCompressionRows { get { return PlBending_Top__beam2; } }
        private List<CPlateInBending_Cpnt>[] EdgeInnerTensionRows { get { return PlBending_TopGroups; } }
        private List<CPlateInBending_Cpnt>[] EdgeInnerCompressionRows { get { return PlBending_TopGroups__beam2; } }
        private CPlateInBending_Cpnt[] InnerTensionRows { get { return PlBending_Side; } }
        private CPlateInBending_Cpnt[] InnerCompressionRows { get { return PlBending_Side__beam2; } }
        private List<CPlateInBending_Cpnt>[] InnerOuterTensionRows { get { return PlBending_SideGroups; } }
        private List<CPlateInBending_Cpnt>[] InnerOuterCompressionRows { get { return PlBending_SideGroups__beam2; } }
        private double[] EdgeLaminationResistances { get { return _effstubs; } }
        private double[] InnerLaminationResistances { get { return _effstubs_v; } }
        private double[] EdgeRowForces { get { return _FtRows_h; } }
        private double[] InnerRowForces { get { return _FtRows_v; } }
        private bool[] TensionGoverned { get { return isTensionInJoint; } }
        private CCalcRess LoadResults { get { return _ResF_v; } }
        private double[] RowForces { get { return _FtWbs; } }
        private double[] GoverningRowForces { get { return _FtWds; } }
        private double[] RowShear { get { return Fm1Wc; } }
        private double[] GoverningRowShear { get { return Fm0Wp; } }
        private double MinShear { get { return _SumV; } }
        private double GoverningMinShear { get { return _SumVt; } }
        private double TotalShear { get { return _MaximumVPat; } }
        private double GoverningTotalShear { get { return _MaximumVSum; } }
        private double[,] RowShearResistances { get { return FwBiwdWas; } }
        private double MinRowShearResistance { get { return _SumMw; } }
        private double OuterWeldFactor { get { return 2; } }
        /// <summary>
        /// Bolts of a four-sided top row besides its two outer ones, e.g. n_h = 4 gives 2;
        /// two-sided plates have none.
        /// </summary>
        private double InnerWeldFactor { get { return isFourSided ? n_h - 2 : 0; } }
        private double WeldAreaFront { get { return Fv0Wb; } }
        private double WeldAreaSide { get { return Fv0Wc; } }
        private double WeldResistanceFront { get { return Fv0Wb_All; } }
        private double WeldResistanceSide { get { return Fv0Wc_All; } }
        private double RequiredThroatFront { get { return Fw0Wb; } }
        private double RequiredThroatSide { get { return Fw0Wc; } }
        private double ThroatResistanceFront { get { return M0Wwb; } }
        private double ThroatResistanceSide { get { return M0Wwc; } }
        private double FrontCheckLength { get { return _SumWeldHole; } }
        private double SideCheckLength { get { return _SumWeldHole__beam2; } }
        private double FrontCheckResistance { get { return _WelCapacity; } }
        private double SideCheckResistance { get { return _WelCapacity__beam2; } }
        private double MomentResistanceReverse { get { return _M_j_Rd_el; } }
        private double RotationalStiffness { get { return _S_j_ini; } }
        private double RotationalStiffnessReverse { get { return _S_j; } }
        #endregion

        /// <summary>
        /// Registers three data sections under fixed resource ids; SetSectionData, SetBoltData and
        /// SetWeldData each pass the same id back to Set_DataSection when they store their input.
        /// </summary>
        internal CCalc_EP_RHS(string aName, string aCaption, CMessages aLog) : base(aName, aCaption, aLog)
        {
            Add_DataSection(StringResources.cs(129052), CCalculation.EAction.Ignore);
            Add_DataSection(StringResources.cs(103511), CCalculation.EAction.Ignore);
            Add_DataSection(StringResources.cs(103534), CCalculation.EAction.Ignore);
        }

        /// <summary>
        /// The two RHS members (the same section twice for a symmetric splice), the configuration and
        /// the design method. A support section is needed for RHS_Beam only (its grade enters beta_w).
        /// </summary>
        internal void SetSectionData(EN1993_App.CRHS_Section aMember, EN1993_App.CRHS_Section aMember2, EConfiguration aConfig, EJDM aMethod, EN1993_App.CSteelSection aSupport, Bitmap aImage)
        {
            fMember = aMember;
            fMember2 = aMember2;
            JointConfig = aConfig;
            JointDesignMethod = aMethod;
            SuppMember_Section = aSupport;
            GeometryImage = aImage;
            Set_DataSection(StringResources.cs(129052));
        }

        /// <summary>
        /// The end plates (CRect_Section: b = thickness, h = height) with their widths.
        /// </summary>
        internal void SetPlateData(EN1993_App.CRect_Section aPlate, double aWidth, EN1993_App.CRect_Section aPlate2, double aWidth2)
        {
            EndPlate_Section = aPlate;
            b_pl = aWidth;
            EndPlate_Section__beam2 = aPlate2;
            b_pl__beam2 = aWidth2;
        }

        /// <summary>
        /// Bolt rows on the two side walls (n_v rows, pitch p_v, the first aTopRow below the top wall,
        /// the two bolt lines aGauge apart) and, on four sides, a row of n_h bolts (pitch p_h) aTopDist
        /// above the top wall and one as far below the bottom wall. The bolt pattern gives the bolt;
        /// the welds (throats a1 on member 1, a2 on member 2) give m after EN 1993-1-8 6.2.6.5.
        /// </summary>
        internal void SetBoltData(EN1993_App.CBoltPattern aBolts, bool aFourSided, int aN_v, double aP_v, double aGauge, double aTopRow, int aN_h, double aP_h, double aTopDist)
        {
            Bolts = aBolts;
            isFourSided = aFourSided;
            n_v = aN_v;
            p_v = aP_v;
            n_h = aFourSided ? aN_h : 0;
            p_h = aP_h;
            fGauge = aGauge;
            fTopRow = aTopRow;
            fTopDist = aFourSided ? aTopDist : 0;
            Set_DataSection(StringResources.cs(103511));
        }

        /// <summary>
        /// aA1 is kept in BeamWidth and aA2 in a__beam2; DoPrepare passes them to SetPlateGeometry
        /// as the weld throats of member 1 and member 2.
        /// </summary>
        internal void SetWeldData(double aA1, double aA2, bool aUseMainProfileWeld)
        {
            BeamWidth = aA1;
            a__beam2 = aA2;
            useMainProfileWeld = aUseMainProfileWeld;
            Set_DataSection(StringResources.cs(103534));
        }

        /// <summary>
        /// Needs every setter to have run first, since the plate geometry reads fGauge, fTopRow,
        /// fTopDist, n_v, n_h, p_h and both plate sections.
        /// </summary>
        protected override void DoPrepare()
        {
            base.DoPrepare();
            N_t_Rd = null;
            CompressionLimits = null;
            _GoverningMode = null;
            FwBiwdWas = null;
            AllowableWidths = new Dictionary<int, double>();
            AllowableDepths = new Dictionary<int, double>();
            // Four-sided plates add a row above the top wall and one below the bottom wall, e.g.
            // n_v = 3 gives 5 rows.
            row_count = isFourSided ? n_v + 2 : n_v;
            // Each side row has one bolt per side wall and each top or bottom row has n_h bolts,
            // e.g. n_v = 3 and n_h = 4 give 6 + 8 = 14.
            n_bolts = 2 * n_v + 2 * n_h;
            l_stub = new double[Math.Max(n_v - 1, 0)];
            for (int i = 0; i < l_stub.Length; i++) l_stub[i] = p_v;
            SetPlateGeometry(fMember, BeamWidth, b_pl, h_pl, out m_v, out e_v, out m_h, out e_h, out pitch0_v, out pitch0_h, out dist_v, out z_Rows);
            SetPlateGeometry(fMember2, a__beam2, b_pl__beam2, h_pl__beam2, out m_v__beam2, out e_v__beam2, out m_h__beam2, out e_h__beam2, out pitch0_v__beam2, out pitch0_h__beam2, out dist_v__beam2, out z_Rows__beam2);
            // The distance between the top row and the first side row serves both directions, so
            // the horizontal value is a copy of the vertical one.
            dist_h = dist_v;
            dist_h__beam2 = dist_v__beam2;
            // Only as many rows count in tension as both plates have lever arms for, e.g. 3 on one
            // plate and 2 on the other give 2.
            n1_tens = Math.Min(z_Rows.Length, z_Rows__beam2.Length);
            // Both compression components are calculated here, once per run, before any load case
            // is checked.
            _BeamFlangeComp = CreateFlangeComp(fMember, StringResources.cs(85433));
            _BeamFlangeComp__beam2 = CreateFlangeComp(fMember2, StringResources.cs(85695));
        }

        /// <summary>
        /// Distances of one plate: m and e of the side bolts (across) and of the top row (along the
        /// member), the end distance of the first side row and of the outer top bolt, the distance
        /// between the top row and the first side row, and the lever arms of the rows in tension,
        /// measured from the mid-plane of the bottom wall, the top row first.
        /// </summary>
        private void SetPlateGeometry(EN1993_App.CRHS_Section aMember, double aWeld, double aWidth, double aHeight, out double aM_v, out double aE_v, out double aM_h, out double aE_h, out double aPitch0_v, out double aPitch0_h, out double aDist, out double[] aZ)
        {
            double lWeld = 0.8 * Math.Sqrt(2d) * aWeld;
            double lOverhang = (aHeight - aMember.H) / 2d;
            // Bolt line to side wall minus the weld; e.g. gauge 260, B 150 and weld term 5.66 give
            // m = 55 − 5.66 ≈ 49.3, and a plate 320 wide gives e = (320 − 260) / 2 = 30.
            aM_v = (fGauge - aMember.B) / 2d - lWeld;
            aE_v = (aWidth - fGauge) / 2d;
            aM_h = fTopDist - lWeld;
            // The top bolt sits fTopDist beyond the wall, so its end distance is the plate
            // overhang minus that, e.g. plate 300 high on H = 200 with fTopDist 40 gives 50 − 40 =
            // 10.
            aE_h = lOverhang - fTopDist;
            aPitch0_v = lOverhang + fTopRow;
            // Centres the top row across the plate; on two-sided plates n_h is 0 and this value
            // stays unused in the row counts.
            aPitch0_h = (aWidth - (n_h - 1) * p_h) / 2d;
            aDist = fTopDist + fTopRow;
            List<double> lZ = new List<double>();
            double lTopWall = aMember.H - aMember.T / 2d;
            // The four-sided top row lies fTopDist above the top wall's mid-plane and becomes the
            // first lever arm.
            if (isFourSided) lZ.Add(lTopWall + fTopDist);
            for (int i = 0; i < n_v; i++)
            {
                double lZ_i = lTopWall - fTopRow - i * p_v;
                // Stops at the first side row not above (H − T) / 2, and the rows after it lie
                // lower still. E.g. H = 200, T = 10, fTopRow 50, p_v 70: the top wall gives 195,
                // row 0 gives 145 and is kept, row 1 gives 75 ≤ 95 and ends the loop.
                if (lZ_i <= (aMember.H - aMember.T) / 2d) break;
                lZ.Add(lZ_i);
            }
            aZ = lZ.ToArray();
        }

        /// <summary>
        /// Needs gamma_M0 already set, since the component is calculated at once.
        /// </summary>
        private CBeamFlangeAndWebInCompression_Cpnt CreateFlangeComp(EN1993_App.CRHS_Section aMember, string aName)
        {
            CBeamFlangeAndWebInCompression_Cpnt lComp = new CBeamFlangeAndWebInCompression_Cpnt(aName, "", fLog);
            lComp.SetData_Beam_RHS(aMember);
            lComp.SetData_SafetyFactors(gamma_M0);
            lComp.Calculate();
            return lComp;
        }

        /// <summary>
        /// One CBoltRow per bolt of a line of bolts along one wall (RHS normal-force rows): the outer
        /// bolts lie next to the plate edge, or, on four sides, next to the corner bolt of the other
        /// line; the others lie between bolts.
        /// </summary>
        private void Get_BoltRows(ref CBoltRow[] aRows, bool aFourSided, double aDist, double aM, double aM_other, double aE, double aE_other, double aPitch0, double aP, bool aHorizontal)
        {
            // aRows must come pre-sized; each slot gets a fresh row, so old contents are replaced.
            // With 3 rows: row 0 is edge left and bolt right, row 1 is bolt on both sides, row 2
            // is bolt left and edge right.
            for (int i = 0; i < aRows.Length; i++)
            {
                CBoltRow lRow = new CBoltRow(1).Set_IsNormalForceCalculation();
                if (aHorizontal) lRow.Set_HorizontalRow();
                // A one-element array takes both the first and the last branch, so its single row
                // is bounded by edges on both sides.
                if (i == 0)
                {
                    lRow.Set_AdjacentType_Left_ToEdgeRHS(aM, aE, aPitch0);
                    // On four sides the corner-bolt call follows the edge call, so for the outer
                    // bolt it sets the left side over again with the other line's m and e.
                    if (aFourSided) lRow.Set_AdjacentType_Left_ToCornerBoltRHS(aDist, aM, aM_other, aE, aE_other);
                }
                else
                {
                    lRow.Set_AdjacentType_Left_ToBoltRHS(aM, aP, aE);
                }
                if (i == aRows.Length - 1)
                {
                    lRow.Set_AdjacentType_Right_ToEdgeRHS(aM, aM_other, aE, aE_other, aPitch0);
                    if (aFourSided) lRow.Set_AdjacentType_Right_ToCornerBoltRHS(aDist, aM, aM_other, aE, aE_other);
                }
                else
                {
                    lRow.Set_AdjacentType_Right_ToBoltRHS(aM, aP, aE);
                }
                aRows[i] = lRow;
            }
        }

        /// <summary>
        /// Shear resistance of each row of aN bolt lines (aBoltsPerRow bolts each) while the bolts
        /// carry the tension aStubs[i] of their T-stub: EN 1993-1-8 Table 3.4,
        /// F_v + F_t / 1.4 F_t,Rd &lt;= 1 with F_v = F_v,Rd per bolt.
        /// </summary>
        private double[] Ft_(int aN, int aBoltsPerRow, double[] aStubs, double aF_t_Rd, double aF_v_Rd)
        {
            double[] lF = new double[aN];
            for (int i = 0; i < aN; i++)
                lF[i] = aBoltsPerRow * aF_v_Rd * Math.Max(0d, 1d - aStubs[i] / aBoltsPerRow / (1.4 * aF_t_Rd));
            return lF;
        }

        /// <summary>
        /// Bearing of the bolts on one plate under the vertical shear (EN 1993-1-8 Table 3.4): per
        /// bolt [row, 0 = outer, 1 = inner], per row and in sum. The results of each bolt go to
        /// WeldResults (first plate) or WeldResultsReverse (second plate).
        /// </summary>
        private void GetFmWbWp(bool aFourSided, CMessages aLog, CMessages aMessages, out double aGroup, out double[,] aFb_Rd, out double[] aFb_Rows, int aRowCount, double aE_h, double aE_v, double aPitch0_h, double aPitch0_v, double aDist_h, double aDist_v,
            double aP_h, double aP_v, int aN_h, int aN_v, double aH_st, double aT_st, double aB_st, double aV_st, double aB, double aH_pl, double aB_pl, double aT_pl, double aF_u_pl, double aGamma_M2, double aD_0, double aD, EN1993_1_8.EBoltClass aBoltClass, bool aFirstPlate)
        {
            aFb_Rd = new double[aRowCount, 2];
            aFb_Rows = new double[aRowCount];
            CCalcRess[,] lRess = new CCalcRess[aRowCount, 2];
            aGroup = 0;
            for (int jj = 0; jj < aRowCount; jj++)
            {
                // On four-sided plates the first and last rows are the top and bottom rows, whose
                // bolts take horizontal distances; every other row is a side row.
                bool lEdgeRow = aFourSided && (jj == 0 || jj == aRowCount - 1);
                for (int ii = 0; ii < 2; ii++)
                {
                    lRess[jj, ii] = new CCalcRess(aLog, aMessages);
                    if (lEdgeRow)
                        aFb_Rd[jj, ii] = EN1993_1_8.F_b_Rd(aT_pl, aF_u_pl, aBoltClass, aD, aD_0, jj == 0 ? aE_h : double.NaN, double.NaN, ii == 0 ? aPitch0_h : double.NaN, aN_h > 1 ? aP_h : double.NaN, aGamma_M2, lRess[jj, ii]);
                    else
                        aFb_Rd[jj, ii] = EN1993_1_8.F_b_Rd(aT_pl, aF_u_pl, aBoltClass, aD, aD_0, !aFourSided && jj == 0 ? aPitch0_v : double.NaN, aN_v > 1 ? aP_v : double.NaN, aE_v, double.NaN, aGamma_M2, lRess[jj, ii]);
                }
                // An edge row counts its two outer bolts plus n_h − 2 inner ones, e.g. outer 90
                // and inner 100 with n_h = 4 give 180 + 200 = 380; side rows count two bolts at
                // the outer value.
                aFb_Rows[jj] = lEdgeRow ? 2 * aFb_Rd[jj, 0] + (aN_h - 2) * aFb_Rd[jj, 1] : 2 * aFb_Rd[jj, 0];
                aGroup += aFb_Rows[jj];
            }
            // The per-bolt results of the plate go to the table chosen by aFirstPlate; a second
            // call for the same plate replaces the table.
            if (aFirstPlate) WeldResults = lRess;
            else WeldResultsReverse = lRess;
        }

        /// <summary>
        /// Throat of the fillet weld all round the RHS that carries N, M and V (directional method,
        /// EN 1993-1-8 4.5.3.2, forces per unit length of the elastic weld section, the shear on
        /// the two webs).
        /// </summary>
        private double Calculation_weld(double aM, double aN, double aV, double aH, double aB, double aT, double aR_o, double aGamma_M2, double aBeta_w, double aF_u_b, double aF_u_pl)
        {
            // Straight wall lengths between the outer corner radii, e.g. H = 200, B = 100, r_o =
            // 10 give 180 and 80, so a perimeter of 520.
            double lH = aH - 2d * aR_o;
            double lB = aB - 2d * aR_o;
            double lL_w = 2d * (lH + lB);
            // Weld section as lines: the two flange welds of length lB at ±H/2 (Steiner term only)
            // plus two web welds with lH³ / 12 each.
            double lI_w = 2d * lB * (aH / 2d) * (aH / 2d) + 2d * lH * lH * lH / 12d;
            // Largest normal force per unit length, with the moment taken over the elastic weld
            // modulus I_w / (H / 2).
            double lNormal = aN / lL_w + aM / (lI_w / (aH / 2d));
            // Only the two web welds carry V.
            double lShear = aV / (2d * lH);
            double lF_vw_d = Math.Min(aF_u_b, aF_u_pl) / Math.Sqrt(3d) / (aBeta_w * aGamma_M2);
            // The resultant force per unit length divided by f_vw,d gives a length, the throat
            // needed.
            return Math.Sqrt(lNormal * lNormal + lShear * lShear) / lF_vw_d;
        }

        private double Phi_Cd(int aLc)
        {
            return GetBeta(aLc);
        }
    }
}
