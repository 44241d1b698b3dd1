using System;
using System.Collections.Generic;
using System.Drawing;
using RALDATIA.Eurocode;
using RALDATIA.Eurocode.Components;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Units;

namespace App.Joints
{
    /// <summary>
    /// The inputs of the composite joint family: the setters that fill the base fields, the load
    /// cases and the per-load-case values the joints read (V_Ed ... Beta, HasWebPanelShear, the
    /// Get_ methods behind them and the results Get_M_j_Rd ... Get_S_j_ini_alt), and the stiffness
    /// classification handed in by SetStiffness (through Set_S_j_ini).
    /// The base fields carry the values of the beam and column sections under their symbols,
    /// _b for the beam and _c for the column as in CCalc_FrameJoint (for example h_b is the
    /// beam depth in z).
    /// </summary>
    abstract partial class EurocodeJointBase
    {
        private const double E_a = 2.1e11;

        private double fL_b;
        private bool fIsBraced;
        private bool fIs_Kb_div_Kc_greater_01;
        private readonly Dictionary<int, double> fS_j_ini = new Dictionary<int, double>();
        private readonly Dictionary<int, double> fS_j_ini_alt = new Dictionary<int, double>();

        #region setters

        /// <summary>
        /// Joint layout, one- or two-sided, the beam length and frame data for the stiffness
        /// classification (EN 1993-1-8 5.2.2.5), the national annex (gamma_M0, gamma_M1,
        /// gamma_M2) and the concrete and reinforcement factors gamma_c and gamma_s.
        /// </summary>
        internal void SetGeneralData(EJointConfig2 aJointConfig, bool aIsDoubleSided, double L_b, bool aIsBraced, bool aIs_Kb_div_Kc_greater_01,
            EN1993_1_1.NationalAnnexes.ENationalAnnex aNationalAnnex, double gamma_c, double gamma_s)
        {
            JointConfig = aJointConfig;
            IsDoubleSided = aIsDoubleSided;
            fL_b = L_b;
            fIsBraced = aIsBraced;
            fIs_Kb_div_Kc_greater_01 = aIs_Kb_div_Kc_greater_01;
            fNA = aNationalAnnex;
            fGamma_M0 = gamma_M0;
            fGamma_M1 = gamma_M1;
            fGamma_M2 = gamma_M2;
            fGamma_c = gamma_c;
            fGamma_s = gamma_s;
            Set_DataSection(ResourceLoader.arr(38146));
        }

        /// <summary>
        /// The steel beam: depth, flange, web and root radius for the lever arm and the web under
        /// transverse load, its strengths and its shear area.
        /// </summary>
        internal void SetBeam(EN1993_App.CIH_Section aBeam, Bitmap aBitmap, EN1993_App.CNotches aNotches)
        {
            BeamSection = aBeam;
            BeamGraphic = aBitmap;
            Notches = aNotches;
            h_b = aBeam.h;
            t_f_b = aBeam.t_fo;
            t_w_b = aBeam.t_w;
            r_b = aBeam.r;
            d_b = aBeam.d;
            b_b = aBeam.b;
            f_y_f_b = aBeam.f_y_f;
            f_u_f_b = aBeam.f_u_f;
            f_y_w_b = aBeam.f_y_w;
            f_u_w_b = aBeam.f_u_w;
            A_v_b = aBeam.A_v;
            Set_DataSection(ResourceLoader.arr(38161));
        }

        /// <summary>
        /// The column: face connected to, top of column with the extension above the joint, an
        /// encasement (f_ck, E_cm), flange and web thickness, root radius and strengths.
        /// </summary>
        internal void SetColumn(EN1993_App.CIH_Section aColumn, Bitmap aBitmap, EConnFace aConnFace, bool aIsTopOfColumn, double aColExt,
            bool aIsEncased, double f_ck, double E_cm)
        {
            ColumnSection = aColumn;
            ColumnGraphic = aBitmap;
            ConnectionFace = aConnFace;
            IsTopOfColumn = aIsTopOfColumn;
            ColExt = aColExt;
            IsEncased = aIsEncased;
            f_ck_c = f_ck;
            E_cm_c = E_cm;
            b_c = aColumn.b;
            t_f_c = aColumn.t_fo;
            t_w_c = aColumn.t_w;
            r_c = aColumn.r;
            f_y_f_c = aColumn.f_y_f;
            f_u_f_c = aColumn.f_u_f;
            f_y_w_c = aColumn.f_y_w;
            f_u_w_c = aColumn.f_u_w;
            Set_DataSection(ResourceLoader.arr(4071));
        }

        /// <summary>
        /// The concrete slab with its reinforcement: h_c = h - h_ps above the sheeting or haunch
        /// h_ps, and a_cs, the distance of the reinforcement from the top of the slab.
        /// </summary>
        internal void SetSlab(EN1994_App.CSlab_Section aSlab, Bitmap aBitmap)
        {
            SlabSection = aSlab;
            SlabGraphic = aBitmap;
            SlabDepth = aSlab.h - aSlab.h_ps;
            SlabHaunchHeight = aSlab.h_ps;
            a_cs = aSlab.a_cs;
            Set_DataSection(ResourceLoader.arr(38170));
        }

        /// <summary>
        /// Column stiffeners (as CCalc_FrameJoint.SetStiffeners): top, bottom and diagonal, their
        /// thickness, width, eccentricity, flange and web welds and strengths.
        /// </summary>
        internal void SetStiffeners(bool aIsTopStiff, bool aIsBottomStiff, bool aIsDiagStiff, double t_st, double b_st, double e_st,
            double a_f_st, double a_w_st, double f_y_st, double f_u_st)
        {
            IsTopStiff = aIsTopStiff;
            IsBottomStiff = aIsBottomStiff;
            IsDiagStiff = aIsDiagStiff;
            this.t_st = t_st;
            this.b_st = b_st;
            this.e_st = e_st;
            this.a_f_st = a_f_st;
            this.a_w_st = a_w_st;
            this.f_y_st = f_y_st;
            this.f_u_st = f_u_st;
            Set_DataSection(ResourceLoader.arr(38191));
        }

        /// <summary>
        /// Supplementary web plates of the column (as CCalc_FrameJoint.SetWebPlates).
        /// </summary>
        internal void SetWebPlates(bool aIsLeftWebPlate, bool aIsRightWebPlate, double t_wp, double a_w_wp, EN1993_1_8.EWebPlateStyle aWebPlateStyle)
        {
            IsLeftWebPlate = aIsLeftWebPlate;
            IsRightWebPlate = aIsRightWebPlate;
            this.t_wp = t_wp;
            this.a_w_wp = a_w_wp;
            WebPlateStyle = aWebPlateStyle;
        }

        /// <summary>
        /// One load case: shear V_Ed, beam moments M_Ed (this side) and M_Ed_other, and the
        /// compression stresses of the column web sigma_com_a_Ed (steel) and sigma_com_c_Ed
        /// (encasement). A positive moment puts the slab reinforcement in tension.
        /// </summary>
        internal void AddLoadCase(string aName, int aLc, bool aIsConstructionState, double V_Ed, double M_Ed, double M_Ed_other,
            double sigma_com_a_Ed, double sigma_com_c_Ed)
        {
            SetLoading(aName, aLc, aIsConstructionState);
            RALDATIA.Library.Vector.CVector lX = Get_X_c_Ed(aLc);
            lX[0] = V_Ed;
            lX[1] = M_Ed;
            lX[2] = M_Ed_other;
            lX[3] = sigma_com_a_Ed;
            lX[4] = sigma_com_c_Ed;
        }

        #endregion

        #region per load case

        /// <summary>Shear force V_Ed of the load case.</summary>
        protected double V_Ed(int aLc)
        {
            return Get_X_c_Ed(aLc)[0];
        }

        protected double M_Ed(int aLc)
        {
            return Get_M_Ed(aLc);
        }

        protected double M_Ed_other(int aLc)
        {
            return Get_M_Ed_other(aLc);
        }

        protected double N_j_c2_Ed(int aLc)
        {
            return Get_N_j_c2_Ed(aLc);
        }

        protected double sigma_com_a_Ed(int aLc)
        {
            return Get_sigma_com_a_Ed(aLc);
        }

        protected double sigma_com_c_Ed(int aLc)
        {
            return Get_sigma_com_c_Ed(aLc);
        }

        protected double Beta(int aLc)
        {
            return GetBeta(aLc);
        }

        protected bool HasWebPanelShear(int aLc)
        {
            return ConsidersWebShear(aLc);
        }

        protected void Set_S_j_ini(int aLc, double S_j_ini, double S_j_ini_alt)
        {
            SetStiffness(aLc, S_j_ini, S_j_ini_alt);
        }

        /// <summary>Bending moment M_Ed of this beam.</summary>
        protected double Get_M_Ed(int aLc)
        {
            return Get_X_c_Ed(aLc)[1];
        }

        /// <summary>Bending moment M_Ed of the beam on the other side.</summary>
        protected double Get_M_Ed_other(int aLc)
        {
            return Get_X_c_Ed(aLc)[2];
        }

        /// <summary>sigma_com,a,Ed: compression stress in the steel web of the column.</summary>
        protected double Get_sigma_com_a_Ed(int aLc)
        {
            return Get_X_c_Ed(aLc)[3];
        }

        /// <summary>sigma_com,c,Ed: compression stress in the encasement of the column.</summary>
        protected double Get_sigma_com_c_Ed(int aLc)
        {
            return Get_X_c_Ed(aLc)[4];
        }

        /// <summary>N_j,c2,Ed: the compression force of the column, sigma_com,a,Ed times A.</summary>
        protected double Get_N_j_c2_Ed(int aLc)
        {
            return Get_sigma_com_a_Ed(aLc) * ColumnSection.A;
        }

        /// <summary>
        /// Transformation parameter beta (EN 1993-1-8 5.3(9)): 1 for a one-sided joint, else
        /// |1 - M_Ed,other / M_Ed| and at most 2.
        /// </summary>
        protected double GetBeta(int aLc)
        {
            if (!IsDoubleSided)
                return 1d;
            double lM = Get_M_Ed(aLc);
            return lM == 0d ? 2d : Math.Min(Math.Abs(1d - Get_M_Ed_other(aLc) / lM), 2d);
        }

        /// <summary>The column web panel in shear counts unless beta is 0 (balanced moments).</summary>
        protected bool ConsidersWebShear(int aLc)
        {
            return GetBeta(aLc) != 0d;
        }

        /// <summary>
        /// M_j,Rd of the load case for its sign and state: positive final (2124) or construction
        /// (2383), negative final (2469) or construction (2699); NaN when the joint gave none.
        /// </summary>
        protected double Get_M_j_Rd(int aLc)
        {
            bool lConstruction = Lcs[aLc].IsConstructionState;
            if (M_Ed(aLc) >= 0d)
                return ValueOf(lConstruction ? M_j_Rd_ConstructionByLoad : M_j_Rd_FinalByLoad, aLc);
            return ValueOf(lConstruction ? M_j_Rd_NegativeConstructionByLoad : M_j_Rd_NegativeFinalByLoad, aLc);
        }

        /// <summary>V_Rd of the load case: 14969 for a negative moment where the joint stored one, else 14911.</summary>
        protected double Get_V_j_Rd(int aLc)
        {
            return ValueOf(M_Ed(aLc) < 0d && V_j_Rd_NegativeByLoad.ContainsKey(aLc) ? V_j_Rd_NegativeByLoad : V_j_Rd_ByLoad, aLc);
        }

        /// <summary>S_j,ini handed to SetStiffness.</summary>
        protected double Get_S_j_ini(int aLc)
        {
            return ValueOf(fS_j_ini, aLc);
        }

        /// <summary>The second S_j,ini handed to SetStiffness.</summary>
        protected double Get_S_j_ini_alt(int aLc)
        {
            return ValueOf(fS_j_ini_alt, aLc);
        }

        private static double ValueOf(Dictionary<int, double> aValues, int aLc)
        {
            double lValue;
            return aValues.TryGetValue(aLc, out lValue) ? lValue : double.NaN;
        }

        /// <summary>
        /// Classifies the joint by its stiffness (EN 1993-1-8 5.2.2.5) with EI_b of the steel beam
        /// and L_b: S_j_ini into stiffnessClassesByLoad and, unless NaN, S_j_ini_alt into
        /// stiffnessClassesAltByLoad; the values of the classification go to the results the
        /// report shows.
        /// </summary>
        protected void SetStiffness(int aLc, double S_j_ini, double S_j_ini_alt)
        {
            double lEI_b = E_a * BeamSection.I_yy;
            fS_j_ini[aLc] = S_j_ini;
            stiffnessClassesByLoad[aLc] = EN1993_1_8.JointClassification_Stiffness(S_j_ini, lEI_b, fL_b, fIsBraced, fIs_Kb_div_Kc_greater_01, null);
            if (stiffnessResults == null)
            {
                stiffnessResults = new CCalcRess(fLog, fMessages);
                stiffnessResults.AddResult(new CDoubleRes(ResourceLoader.arr(15145), "E_a", E_a, CUnts.GetUnit(EUnit.Stress), "", "", ""));
                stiffnessResults.AddResult(new CDoubleRes(ResourceLoader.arr(39619), "I_b", BeamSection.I_yy, CUnts.GetUnit(EUnit.momentOfInertia), "", "", ""));
                stiffnessResults.AddResult(new CDoubleRes(ResourceLoader.arr(39634), "EI_b", lEI_b, CUnts.GetUnit(EUnit.NoUnit), "", "", ""));
                stiffnessResults.AddResult(new CDoubleRes(ResourceLoader.arr(39641), "L_b", fL_b, CUnts.GetUnit(EUnit.Length), "", "", ""));
                stiffnessClassResults = ClassificationResults(lEI_b);
            }
            if (!double.IsNaN(S_j_ini_alt))
            {
                fS_j_ini_alt[aLc] = S_j_ini_alt;
                stiffnessClassesAltByLoad[aLc] = EN1993_1_8.JointClassification_Stiffness(S_j_ini_alt, lEI_b, fL_b, fIsBraced, fIs_Kb_div_Kc_greater_01, null);
                if (stiffnessClassAltResults == null)
                    stiffnessClassAltResults = ClassificationResults(lEI_b);
            }
        }

        /// <summary>The limits of the classification (k, L_b, S_j,rigid, S_j,pinned) under the ids the report reads.</summary>
        private CCalcRess ClassificationResults(double aEI_b)
        {
            double lK = fIsBraced ? 8d : 25d;
            CCalcRess lRess = new CCalcRess(fLog, fMessages);
            lRess.AddResult(new CDoubleRes(ResourceLoader.arr(39683), "k", lK, CUnts.GetUnit(EUnit.NoUnit), "", "5.2.2.5", ""));
            lRess.AddResult(new CDoubleRes(ResourceLoader.arr(39690), "L_b", fL_b, CUnts.GetUnit(EUnit.Length), "", "5.2.2.5", ""));
            lRess.AddResult(new CDoubleRes(ResourceLoader.arr(39697), "S_j,rigid", lK * aEI_b / fL_b, CUnts.GetUnit(EUnit.RotationalStiffness), "", "5.2.2.5", ""));
            lRess.AddResult(new CDoubleRes(ResourceLoader.arr(39714), "S_j,pinned", 0.5 * aEI_b / fL_b, CUnts.GetUnit(EUnit.RotationalStiffness), "", "5.2.2.5", ""));
            return lRess;
        }

        #endregion
    }
}
