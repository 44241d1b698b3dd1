/*
 * Holds the shared input and derived values of a steel frame joint checked with EN 1993-1-8
 * helpers. Internal setters fill the general data, beam 1, an optional beam 2, an optional
 * supporting column, haunches or gussets, column stiffeners, web plates and then the load cases.
 * Section values are read live from the stored sections; beam 2 and column values read NaN when
 * that member is absent, while beam 1 must be set before its values are read. Each load case is
 * kept as a nine-entry vector of global horizontal and vertical components, and getters rotate it
 * back into each beam's axes, so the beams must be set before AddLoadCase. Output prints the
 * members, the loading and each load case's main results, then calls three virtual hooks that are
 * empty here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using FW.DocumentOutputLib;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Units;
using RALDATIA.Library.Vector;
using RALDATIA.Eurocode.Components;

namespace RALDATIA.Eurocode.JointCalc
{
    /// <summary>
    /// Base of the frame joints (end plate, fin plate, header plate, cleats, haunched and RHS
    /// joints): one or two beams on a column or on each other, with haunches or gussets, column
    /// stiffeners and web plates, and nine forces per load case.
    /// </summary>
    public abstract partial class CCalc_FrameJoint : CCalc_Joint
    {
        /// <summary>
        /// Chosen through SetGeneralData or the public MNInteractionConsideration setter; the
        /// constructor starts it at None.
        /// </summary>
        public enum MNInteractionConsiderationType
        {
            None,
            MN_EC3_Simple,
            coded,
            interpolate,
            eIfJointConfigTwoSidedMd
        }

        /// <summary>
        /// A haunch (with flange) or a gusset (web only) at the upper or lower edge of a beam.
        /// Values not given stay NaN.
        /// </summary>
        private class CHaunch
        {
            /// <summary>
            /// Only SetHaunch sets IsHaunch and only SetGusset sets IsGusset, and nothing in this
            /// class clears either flag, so a fresh instance reads neither haunch nor gusset.
            /// </summary>
            public bool IsHaunch;
            public bool IsGusset;
            /// <summary>
            /// SetGusset fills only h, t_w, L and a_w, so on a gusset b, t_f and a_f stay NaN and
            /// t_f_proj returns NaN.
            /// </summary>
            public double b = double.NaN, h = double.NaN, t_f = double.NaN, t_w = double.NaN, L = double.NaN, a_f = double.NaN, a_w = double.NaN;
            public bool IsBeamStiffener;

            /// <summary>
            /// Vertical cut through the haunch flange, which rises from the beam at
            /// atan((h + L sin α) / (L cos α)).
            /// </summary>
            public double t_f_proj(double aInclination)
            {
                // Worked case with α = 0, h = 0.3, L = 1.0 and t_f = 0.02: atan2(0.3, 1.0) =
                // 0.2915 rad and its cosine is 0.9578, giving 0.02 / 0.9578 = 0.02088. Atan2 keeps
                // the angle in the right quadrant while L cos α stays positive.
                return t_f / Math.Cos(Math.Atan2(h + L * Math.Sin(aInclination), L * Math.Cos(aInclination)));
            }
        }

        /// <summary>
        /// One instance per beam edge, created here and never replaced, so the haunch properties
        /// never meet null. Absent haunches read false and NaN.
        /// </summary>
        private CHaunch fUpperHaunch1 = new CHaunch();
        private CHaunch fLowerHaunch1 = new CHaunch();
        private CHaunch fUpperHaunch2 = new CHaunch();
        private CHaunch fLowerHaunch2 = new CHaunch();

        /// <summary>
        /// A new joint is a splice with no M-N interaction until SetSupportMember and
        /// SetGeneralData change these values.
        /// </summary>
        protected CCalc_FrameJoint(string aName, string aCaption, CMessages aLog)
            : base(aName, aCaption, aLog)
        {
            // Stays Sp unless SetSupportMember is called; no method in this class sets it back.
            JointConfig = EJointConfig2.Sp;
            MNInteractionConsideration = MNInteractionConsiderationType.None;
        }

        #region general data

        /// <summary>BeCo once a supporting column is set, a splice (Sp) before.</summary>
        public EJointConfig2 JointConfig { get; protected set; }
        public bool IsBeCo { get { return JointConfig == EJointConfig2.BeCo; } }

        /// <summary>
        /// When false, GetBeta returns 1 whatever moments the load case carries.
        /// </summary>
        protected bool fIsDoubleSided;
        protected bool fIsOtherSideMresist;
        /// <summary>
        /// Vertical position of beam 2's top relative to beam 1's top. The axis offset below adds
        /// half of each projected depth: with 0.1, beam 2 0.4 deep and beam 1 0.5 deep, 0.1 + 0.2 −
        /// 0.25 = 0.05. Without beam 2 the axis offset reads NaN.
        /// </summary>
        public double Pos_Z__Beam2RelativeToBeam1Top { get; private set; }
        /// <summary>Offset of the axis of beam 2 below the axis of beam 1.</summary>
        public double Pos_Z__Beam2AxisRelativeToBeam1Axis { get { return Pos_Z__Beam2RelativeToBeam1Top + h_b_proj__beam2 / 2 - h_b_proj / 2; } }
        /// <summary>
        /// L_b, IsBraced and Is_Kb_div_Kc_greater_01 feed Get_StiffnessClassification together with
        /// S_j,ini and beam 1's I_yy.
        /// </summary>
        protected double L_b { get; private set; }
        protected bool IsBraced { get; private set; }
        protected bool Is_Kb_div_Kc_greater_01 { get; private set; }
        protected EN1993_1_8.EGlobalAnalysis GlobalAnalysis { get; private set; }
        protected EN1993_1_8.EJointDesignMethod JointDesignMethod { get; private set; }
        /// <summary>
        /// Public setter, so it can still be changed after SetGeneralData.
        /// </summary>
        public MNInteractionConsiderationType MNInteractionConsideration { get; set; }
        /// <summary>The transformation parameter β is taken as 1 (EN 1993-1-8 5.3(8)).</summary>
        protected bool fBetaIsAssumedAs1;
        /// <summary>Set on the run with the moment reversed.</summary>
        public bool isReverse { get; protected set; }
        internal object JointSettings { get; set; }

        /// <summary>
        /// Copies every argument without checks; calling it again overwrites all values, including
        /// an interaction type set earlier through the public property.
        /// </summary>
        internal void SetGeneralData(bool aIsDoubleSided, double aPos_Z__Beam2RelativeToBeam1Top, bool aIsOtherSideMresist, double aL_b,
            bool aIsBraced, bool aIs_Kb_div_Kc_greater_01, EN1993_1_1.NationalAnnexes.ENationalAnnex aNA, EN1993_1_8.EGlobalAnalysis aGlobalAnalysis,
            EN1993_1_8.EJointDesignMethod aJointDesignMethod, MNInteractionConsiderationType aMNInteraction, bool aBetaIsAssumedAs1)
        {
            fIsDoubleSided = aIsDoubleSided;
            Pos_Z__Beam2RelativeToBeam1Top = aPos_Z__Beam2RelativeToBeam1Top;
            fIsOtherSideMresist = aIsOtherSideMresist;
            L_b = aL_b;
            IsBraced = aIsBraced;
            Is_Kb_div_Kc_greater_01 = aIs_Kb_div_Kc_greater_01;
            fNA = aNA;
            GlobalAnalysis = aGlobalAnalysis;
            JointDesignMethod = aJointDesignMethod;
            MNInteractionConsideration = aMNInteraction;
            fBetaIsAssumedAs1 = aBetaIsAssumedAs1;
        }

        protected double _ecc = double.NaN;
        /// <summary>Vertical offset between the two beams' reference levels at the joint.</summary>
        public virtual double ecc { get { return 0; } }

        #endregion

        #region beam 1

        /// <summary>
        /// Beam 1 getters below dereference this section directly, so they throw until SetBeam1 has
        /// run, unlike the NaN-returning beam 2 and column getters.
        /// </summary>
        protected EN1993_App.CIH_Section Beam_Section_IH { get; private set; }
        protected EN1993_App.CSteelSection Beam_Section { get { return Beam_Section_IH; } }
        protected EN1993_App.CNotches Beam_Notches { get; private set; }
        protected Bitmap Beam_Bitmap { get; private set; }
        /// <summary>Inclination of beam 1 [rad].</summary>
        public double Beam_Inclination { get; private set; }

        /// <summary>
        /// aBeam must not be null, because its shear area is read at once.
        /// </summary>
        internal void SetBeam1(EN1993_App.CIH_Section aBeam, EN1993_App.CNotches aNotches, Bitmap aBitmap, double aInclination)
        {
            Beam_Section_IH = aBeam;
            Beam_Notches = aNotches;
            Beam_Bitmap = aBitmap;
            Beam_Inclination = aInclination;
            // The shear area is copied once here, while the other beam 1 values are read from the
            // section on each call; its protected setter lets a derived joint type overwrite it
            // later.
            A_v_b = aBeam.A_v;
        }

        protected double h_b { get { return Beam_Section_IH.h; } }
        /// <summary>Depth cut vertically through the inclined beam (h / cos α); so the other _proj values.</summary>
        protected double h_b_proj { get { return Beam_Section_IH.h / Math.Cos(Beam_Inclination); } }
        protected double b_b { get { return Beam_Section_IH.b; } }
        protected double d_b { get { return Beam_Section_IH.d; } }
        /// <summary>
        /// Example: d = 0.45 and α = 0.1 rad give cos α = 0.995 and 0.45 / 0.995 = 0.4523.
        /// </summary>
        protected double d_b_proj { get { return Beam_Section_IH.d / Math.Cos(Beam_Inclination); } }
        protected double t_w_b { get { return Beam_Section_IH.t_w; } }
        protected double t_fo_b { get { return Beam_Section_IH.t_fo; } }
        protected double t_fu_b { get { return Beam_Section_IH.t_fu; } }
        protected double t_fo_b_proj { get { return Beam_Section_IH.t_fo / Math.Cos(Beam_Inclination); } }
        protected double t_fu_b_proj { get { return Beam_Section_IH.t_fu / Math.Cos(Beam_Inclination); } }
        protected double r_b { get { return Beam_Section_IH.r; } }
        protected double r_b_proj { get { return Beam_Section_IH.r / Math.Cos(Beam_Inclination); } }
        protected double A_v_b { get; set; }
        /// <summary>
        /// Uses the web yield strength for the whole area: A = 0.01, f_y,w = 355e6 and γ_M0 = 1.0
        /// give 3.55e6.
        /// </summary>
        protected double N_pl_b { get { return Beam_Section_IH.A * Beam_Section_IH.f_y_w / gamma_M0; } }
        protected double f_y_f_b { get { return Beam_Section_IH.f_y_f; } }
        protected double f_u_f_b { get { return Beam_Section_IH.f_u_f; } }
        protected double f_y_w_b { get { return Beam_Section_IH.f_y_w; } }
        protected double f_u_w_b { get { return Beam_Section_IH.f_u_w; } }

        #endregion

        #region beam 2

        protected EN1993_App.CIH_Section Beam_Section_IH__beam2 { get; private set; }
        protected EN1993_App.CSteelSection Beam_Section__beam2 { get { return Beam_Section_IH__beam2; } }
        protected Bitmap Beam_Bitmap__beam2 { get; private set; }
        /// <summary>
        /// Stays 0 when SetBeam2 is never called, so AddLoadCase then rotates beam 2's forces with
        /// cos 1 and sin 0.
        /// </summary>
        public double Beam_Inclination__beam2 { get; private set; }

        /// <summary>
        /// A null section is accepted; the beam 2 getters then read NaN. Unlike SetBeam1, nothing
        /// is copied from the section.
        /// </summary>
        internal void SetBeam2(EN1993_App.CIH_Section aBeam, Bitmap aBitmap, double aInclination)
        {
            Beam_Section_IH__beam2 = aBeam;
            Beam_Bitmap__beam2 = aBitmap;
            Beam_Inclination__beam2 = aInclination;
        }

        // Without a second beam these read NaN.
        private double Beam2(Func<EN1993_App.CIH_Section, double> aValue)
        {
            // The selector is only invoked when a second beam exists, so a missing section yields
            // NaN instead of an exception.
            return Beam_Section_IH__beam2 == null ? double.NaN : aValue(Beam_Section_IH__beam2);
        }

        /// <summary>
        /// NaN from a missing beam 2 stays NaN through the division by the cosine.
        /// </summary>
        protected double h_b_proj__beam2 { get { return Beam2(s => s.h) / Math.Cos(Beam_Inclination__beam2); } }
        protected double b_b__beam2 { get { return Beam2(s => s.b); } }
        protected double d_b_proj__beam2 { get { return Beam2(s => s.d) / Math.Cos(Beam_Inclination__beam2); } }
        protected double t_w_b__beam2 { get { return Beam2(s => s.t_w); } }
        protected double t_fo_b__beam2 { get { return Beam2(s => s.t_fo); } }
        protected double t_fu_b__beam2 { get { return Beam2(s => s.t_fu); } }
        protected double t_fo_b_proj__beam2 { get { return Beam2(s => s.t_fo) / Math.Cos(Beam_Inclination__beam2); } }
        protected double t_fu_b_proj__beam2 { get { return Beam2(s => s.t_fu) / Math.Cos(Beam_Inclination__beam2); } }
        protected double r_b__beam2 { get { return Beam2(s => s.r); } }
        protected double r_b_proj__beam2 { get { return Beam2(s => s.r) / Math.Cos(Beam_Inclination__beam2); } }
        /// <summary>
        /// Read from the section on every call, unlike beam 1's copied A_v_b.
        /// </summary>
        protected double A_v_b__beam2 { get { return Beam2(s => s.A_v); } }
        protected double f_y_f_b__beam2 { get { return Beam2(s => s.f_y_f); } }
        protected double f_u_f_b__beam2 { get { return Beam2(s => s.f_u_f); } }
        protected double f_y_w_b__beam2 { get { return Beam2(s => s.f_y_w); } }

        #endregion

        #region supporting member

        protected EN1993_App.CIH_Section SuppMember_Section_IH { get; private set; }
        protected EN1993_App.CSteelSection SuppMember_Section { get { return SuppMember_Section_IH; } }
        protected EN1993_App.CCHS_Section SuppMember_Section_CHS { get { return SuppMember_Section as EN1993_App.CCHS_Section; } }
        protected EN1993_App.CRHS_Section SuppMember_Section_RHS { get { return SuppMember_Section as EN1993_App.CRHS_Section; } }
        protected Bitmap SuppMember_Bitmap { get; private set; }
        protected EConnFace ConnFace { get; private set; }
        /// <summary>
        /// IsTopOfColumn and ColExt are stored as given; nothing in this class reads them.
        /// </summary>
        protected bool IsTopOfColumn { get; private set; }
        /// <summary>Column extension above the top of beam 1.</summary>
        protected double ColExt { get; private set; }

        /// <summary>Makes the joint a beam-to-column joint.</summary>
        internal void SetSupportMember(EN1993_App.CIH_Section aColumn, EConnFace aConnFace, bool aIsTopOfColumn, double aColExt,
            bool aIsEncased, double f_ck, double E_cm, Bitmap aBitmap)
        {
            // aIsEncased, f_ck and E_cm are not stored by this method.
            SuppMember_Section_IH = aColumn;
            ConnFace = aConnFace;
            IsTopOfColumn = aIsTopOfColumn;
            ColExt = aColExt;
            SuppMember_Bitmap = aBitmap;
            // Setting a column is the only way the joint becomes beam-to-column; IsBeCo reads true
            // from here on.
            JointConfig = EJointConfig2.BeCo;
        }

        // Without a column these read NaN.
        private double Column(Func<EN1993_App.CIH_Section, double> aValue)
        {
            // Without a column, every value derived from it, such as theta_st_Diag through h_c and
            // t_f_c, becomes NaN.
            return SuppMember_Section_IH == null ? double.NaN : aValue(SuppMember_Section_IH);
        }

        protected double h_c { get { return Column(s => s.h); } }
        protected double b_c { get { return Column(s => s.b); } }
        protected double d_c { get { return Column(s => s.d); } }
        protected double t_w_c { get { return Column(s => s.t_w); } }
        /// <summary>
        /// The column's flange thickness is taken from its upper flange value t_fo.
        /// </summary>
        protected double t_f_c { get { return Column(s => s.t_fo); } }
        protected double r_c { get { return Column(s => s.r); } }
        protected double a_c { get { return Column(s => s.a); } }
        protected double f_y_f_c { get { return Column(s => s.f_y_f); } }
        protected double f_u_f_c { get { return Column(s => s.f_u_f); } }
        protected double f_y_w_c { get { return Column(s => s.f_y_w); } }
        protected double f_u_w_c { get { return Column(s => s.f_u_w); } }

        #endregion

        #region haunches and gussets

        /// <summary>
        /// The __1 values belong to beam 1 and their projected flange thickness uses beam 1's
        /// inclination; the __2 values use beam 2's.
        /// </summary>
        public bool Is_UpperHaunch__1 { get { return fUpperHaunch1.IsHaunch; } }
        public bool Is_UpperGusset__1 { get { return fUpperHaunch1.IsGusset; } }
        public double h__UpperHaunch__1 { get { return fUpperHaunch1.h; } }
        protected double b__UpperHaunch__1 { get { return fUpperHaunch1.b; } }
        protected double t_f__UpperHaunch__1 { get { return fUpperHaunch1.t_f; } }
        protected double t_w__UpperHaunch__1 { get { return fUpperHaunch1.t_w; } }
        protected double L__UpperHaunch__1 { get { return fUpperHaunch1.L; } }
        protected double a_f_UpperHaunch__1 { get { return fUpperHaunch1.a_f; } }
        protected double a_w_UpperHaunch__1 { get { return fUpperHaunch1.a_w; } }
        /// <summary>
        /// Passes beam 1's inclination, so the haunch flange is cut vertically in the same way as
        /// beam 1's own flanges.
        /// </summary>
        protected double t_f__UpperHaunch1_proj { get { return fUpperHaunch1.t_f_proj(Beam_Inclination); } }
        protected bool IsUpperBeamStiffener__1 { get { return fUpperHaunch1.IsBeamStiffener; } }

        public bool Is_UpperHaunch__2 { get { return fUpperHaunch2.IsHaunch; } }
        public bool Is_UpperGusset__2 { get { return fUpperHaunch2.IsGusset; } }
        public double h__UpperHaunch__2 { get { return fUpperHaunch2.h; } }
        protected double b__UpperHaunch__2 { get { return fUpperHaunch2.b; } }
        protected double t_f__UpperHaunch__2 { get { return fUpperHaunch2.t_f; } }
        protected double t_w__UpperHaunch__2 { get { return fUpperHaunch2.t_w; } }
        protected double L__UpperHaunch__2 { get { return fUpperHaunch2.L; } }
        protected double a_f_UpperHaunch__2 { get { return fUpperHaunch2.a_f; } }
        protected double a_w_UpperHaunch__2 { get { return fUpperHaunch2.a_w; } }
        /// <summary>
        /// Uses beam 2's inclination for the upper haunch of beam 2.
        /// </summary>
        protected double t_f__UpperHaunch2_proj { get { return fUpperHaunch2.t_f_proj(Beam_Inclination__beam2); } }
        protected bool IsUpperBeamStiffener__2 { get { return fUpperHaunch2.IsBeamStiffener; } }

        public bool Is_LowerHaunch__1 { get { return fLowerHaunch1.IsHaunch; } }
        public bool Is_LowerGusset__1 { get { return fLowerHaunch1.IsGusset; } }
        public double h__LowerHaunch__1 { get { return fLowerHaunch1.h; } }
        protected double b__LowerHaunch__1 { get { return fLowerHaunch1.b; } }
        protected double t_f__LowerHaunch__1 { get { return fLowerHaunch1.t_f; } }
        protected double t_w__LowerHaunch__1 { get { return fLowerHaunch1.t_w; } }
        protected double L__LowerHaunch__1 { get { return fLowerHaunch1.L; } }
        protected double a_f_LowerHaunch__1 { get { return fLowerHaunch1.a_f; } }
        protected double a_w_LowerHaunch__1 { get { return fLowerHaunch1.a_w; } }
        protected double t_f__LowerHaunch1_proj { get { return fLowerHaunch1.t_f_proj(Beam_Inclination); } }
        protected bool IsLowerBeamStiffener__1 { get { return fLowerHaunch1.IsBeamStiffener; } }

        public bool Is_LowerHaunch__2 { get { return fLowerHaunch2.IsHaunch; } }
        public bool Is_LowerGusset__2 { get { return fLowerHaunch2.IsGusset; } }
        public double h__LowerHaunch__2 { get { return fLowerHaunch2.h; } }
        protected double b__LowerHaunch__2 { get { return fLowerHaunch2.b; } }
        protected double t_f__LowerHaunch__2 { get { return fLowerHaunch2.t_f; } }
        protected double t_w__LowerHaunch__2 { get { return fLowerHaunch2.t_w; } }
        protected double L__LowerHaunch__2 { get { return fLowerHaunch2.L; } }
        protected double a_f_LowerHaunch__2 { get { return fLowerHaunch2.a_f; } }
        protected double a_w_LowerHaunch__2 { get { return fLowerHaunch2.a_w; } }
        protected double t_f__LowerHaunch2_proj { get { return fLowerHaunch2.t_f_proj(Beam_Inclination__beam2); } }
        protected bool IsLowerBeamStiffener__2 { get { return fLowerHaunch2.IsBeamStiffener; } }
        /// <summary>
        /// Each setter writes to one of the four fixed CHaunch objects; calling one twice simply
        /// overwrites its values.
        /// </summary>
        internal void SetUpperHaunch1(double b, double h, double t_f, double t_w, double L, double a_f, double a_w, bool aIsBeamStiffener) { SetHaunch(fUpperHaunch1, b, h, t_f, t_w, L, a_f, a_w, aIsBeamStiffener); }
        internal void SetLowerHaunch1(double b, double h, double t_f, double t_w, double L, double a_f, double a_w, bool aIsBeamStiffener) { SetHaunch(fLowerHaunch1, b, h, t_f, t_w, L, a_f, a_w, aIsBeamStiffener); }
        internal void SetUpperHaunch2(double b, double h, double t_f, double t_w, double L, double a_f, double a_w, bool aIsBeamStiffener) { SetHaunch(fUpperHaunch2, b, h, t_f, t_w, L, a_f, a_w, aIsBeamStiffener); }
        internal void SetLowerHaunch2(double b, double h, double t_f, double t_w, double L, double a_f, double a_w, bool aIsBeamStiffener) { SetHaunch(fLowerHaunch2, b, h, t_f, t_w, L, a_f, a_w, aIsBeamStiffener); }
        /// <summary>
        /// Gusset setters leave b, t_f, a_f and the beam-stiffener flag as they were, which is NaN
        /// or false on a fresh object.
        /// </summary>
        internal void SetUpperGusset1(double h, double t_w, double L, double a_w) { SetGusset(fUpperHaunch1, h, t_w, L, a_w); }
        internal void SetLowerGusset1(double h, double t_w, double L, double a_w) { SetGusset(fLowerHaunch1, h, t_w, L, a_w); }
        internal void SetUpperGusset2(double h, double t_w, double L, double a_w) { SetGusset(fUpperHaunch2, h, t_w, L, a_w); }
        internal void SetLowerGusset2(double h, double t_w, double L, double a_w) { SetGusset(fLowerHaunch2, h, t_w, L, a_w); }

        /// <summary>
        /// Overwrites every dimension and marks a haunch; IsGusset is left as it was.
        /// </summary>
        private static void SetHaunch(CHaunch aHaunch, double b, double h, double t_f, double t_w, double L, double a_f, double a_w, bool aIsBeamStiffener)
        {
            aHaunch.IsHaunch = true;
            aHaunch.b = b;
            aHaunch.h = h;
            aHaunch.t_f = t_f;
            aHaunch.t_w = t_w;
            aHaunch.L = L;
            aHaunch.a_f = a_f;
            aHaunch.a_w = a_w;
            aHaunch.IsBeamStiffener = aIsBeamStiffener;
        }

        /// <summary>
        /// Marks a gusset and sets only the web-related dimensions; IsHaunch is left unchanged.
        /// </summary>
        private static void SetGusset(CHaunch aHaunch, double h, double t_w, double L, double a_w)
        {
            aHaunch.IsGusset = true;
            aHaunch.h = h;
            aHaunch.t_w = t_w;
            aHaunch.L = L;
            aHaunch.a_w = a_w;
        }

        #endregion

        #region column stiffeners and web plates

        public bool IsTopStiff { get; private set; }
        public bool IsBottomStiff { get; private set; }
        public bool IsDiagStiff { get; private set; }
        protected bool IsDiagStiffAtBottom { get; private set; }
        protected bool IsHorizStiffContinuous { get; private set; }
        protected double t_st { get; private set; }
        protected double b_st { get; private set; }
        protected double a_f_st { get; private set; }
        protected double a_w_st { get; private set; }
        protected double e_st { get; private set; }
        protected double f_y_st { get; private set; }
        protected double f_u_st { get; private set; }

        /// <summary>
        /// Parameters share the property names, which is why the assignments below use this.
        /// </summary>
        internal void SetStiffeners(bool aIsTop, bool aIsBottom, bool aIsDiag, bool aIsDiagAtBottom, double t_st, double b_st,
            double a_f_st, double a_w_st, double e_st, double f_y_st, double f_u_st, bool aIsHorizContinuous)
        {
            IsTopStiff = aIsTop;
            IsBottomStiff = aIsBottom;
            IsDiagStiff = aIsDiag;
            IsDiagStiffAtBottom = aIsDiagAtBottom;
            // Without this the parameter would be assigned to itself and the property would stay
            // 0.
            this.t_st = t_st;
            this.b_st = b_st;
            this.a_f_st = a_f_st;
            this.a_w_st = a_w_st;
            this.e_st = e_st;
            this.f_y_st = f_y_st;
            this.f_u_st = f_u_st;
            IsHorizStiffContinuous = aIsHorizContinuous;
        }

        /// <summary>
        /// Distance between the top and the bottom stiffener: between the compression and tension
        /// flange centres, haunches included.
        /// </summary>
        protected double d_st
        {
            get
            {
                // Example at α = 0 with h_b = 0.5, both flanges 0.02 and no haunches: 0.5 − 0.01 −
                // 0.01 = 0.48. Adding a lower haunch with h = 0.3 and projected flange 0.02088
                // adds 0.01 + 0.3 − 0.01044 = 0.29956, giving 0.7796, which runs from the upper
                // flange centre to the haunch flange centre.
                return h_b_proj - t_fo_b_proj / 2 - t_fu_b_proj / 2
                    + (Is_LowerHaunch__1 ? t_fu_b_proj / 2 + h__LowerHaunch__1 - t_f__LowerHaunch1_proj / 2 : 0)
                    + (Is_UpperHaunch__1 ? t_fo_b_proj / 2 + h__UpperHaunch__1 - t_f__UpperHaunch1_proj / 2 : 0);
            }
        }
        /// <summary>The horizontal stiffeners lie in line with the beam flanges.</summary>
        protected double theta_st_Top { get { return Beam_Inclination; } }
        /// <summary>
        /// Same inclination as the top stiffener, because both follow beam 1's flanges.
        /// </summary>
        protected double theta_st_Bottom { get { return Beam_Inclination; } }
        /// <summary>The diagonal stiffener runs across the web panel, d_st high and h_c − 2 t_f,c wide.</summary>
        protected double theta_st_Diag { get { return Math.Atan2(d_st, h_c - 2 * t_f_c); } }

        public bool IsLeftWebPlate { get; private set; }
        public bool IsRightWebPlate { get; private set; }
        protected double t_wp { get; private set; }
        protected double a_w_wp { get; private set; }
        protected EN1993_1_8.EWebPlateStyle WebPlateStyle { get; private set; }

        /// <summary>
        /// As with the stiffeners, the parameters shadow the properties and are assigned through
        /// this.
        /// </summary>
        internal void SetWebPlates(bool aIsLeft, bool aIsRight, double t_wp, double a_w_wp, EN1993_1_8.EWebPlateStyle aStyle)
        {
            IsLeftWebPlate = aIsLeft;
            IsRightWebPlate = aIsRight;
            this.t_wp = t_wp;
            this.a_w_wp = a_w_wp;
            WebPlateStyle = aStyle;
        }

        #endregion

        #region loading

        /// <summary>
        /// The force vector of a load case holds global components (H horizontal, V vertical):
        /// 0 H_b, 1 V_b_other, 2 V_b, 3 M_b, 4 N_c1, 5 M_c1, 6 V_c1, 7 M_other, 8 H_b_other.
        /// </summary>
        protected override int Loading_Dim { get { return 9; } }

        /// <summary>
        /// Load case aLc with the beam forces in the beams' own axes (N along, V across the
        /// inclined beam) and the column forces.
        /// </summary>
        internal void AddLoadCase(string aName, int aLc, bool aIsConstructionState, double N_b, double N_b_other, double V_b, double V_b_other,
            double M_b, double M_other, double N_c1, double M_c1, double V_c1)
        {
            // The load case is registered first; its vector is then fetched and written through X
            // with no store back afterwards.
            SetLoading(aName, aLc, aIsConstructionState);
            CVector X = Get_X_c_Ed(aLc);
            // Rotates from the beam's axes into global H and V. Example: α = 0.1 rad, N_b = 100
            // and V_b = 50 give H = 99.50 + 4.99 = 104.49 and V = 49.75 − 9.98 = 39.77.
            double c1 = Math.Cos(Beam_Inclination), s1 = Math.Sin(Beam_Inclination);
            double c2 = Math.Cos(Beam_Inclination__beam2), s2 = Math.Sin(Beam_Inclination__beam2);
            X[0] = N_b * c1 + V_b * s1;
            X[2] = V_b * c1 - N_b * s1;
            // Beam 2 goes to slots 8 (H) and 1 (V), following the fixed slot layout and not the
            // order of the arguments.
            X[8] = N_b_other * c2 + V_b_other * s2;
            X[1] = V_b_other * c2 - N_b_other * s2;
            // Moments and column forces are stored unrotated.
            X[3] = M_b;
            X[7] = M_other;
            X[4] = N_c1;
            X[5] = M_c1;
            X[6] = V_c1;
        }

        /// <summary>
        /// Inverse rotation of AddLoadCase: with the example's H = 104.49 and V = 39.77, 104.49 ·
        /// 0.995 − 39.77 · 0.0998 gives N = 100 again.
        /// </summary>
        public double N_b_Ed(int aLc) { CVector X = Get_X_c_Ed(aLc); return X[0] * Math.Cos(Beam_Inclination) - X[2] * Math.Sin(Beam_Inclination); }
        public double V_b_Ed(int aLc) { CVector X = Get_X_c_Ed(aLc); return X[0] * Math.Sin(Beam_Inclination) + X[2] * Math.Cos(Beam_Inclination); }
        public double M_b_Ed(int aLc) { return Get_X_c_Ed(aLc)[3]; }
        /// <summary>
        /// Beam 2's axial force and shear are rotated back with beam 2's own inclination from slots
        /// 8 and 1.
        /// </summary>
        public double N_b_other_Ed(int aLc) { CVector X = Get_X_c_Ed(aLc); return X[8] * Math.Cos(Beam_Inclination__beam2) - X[1] * Math.Sin(Beam_Inclination__beam2); }
        public double V_b_other_Ed(int aLc) { CVector X = Get_X_c_Ed(aLc); return X[8] * Math.Sin(Beam_Inclination__beam2) + X[1] * Math.Cos(Beam_Inclination__beam2); }
        public double M_other_Ed(int aLc) { return Get_X_c_Ed(aLc)[7]; }
        /// <summary>
        /// Column forces are returned as stored, with no rotation.
        /// </summary>
        public double N_c1_Ed(int aLc) { return Get_X_c_Ed(aLc)[4]; }
        public double M_c1_Ed(int aLc) { return Get_X_c_Ed(aLc)[5]; }
        public double V_c1_Ed(int aLc) { return Get_X_c_Ed(aLc)[6]; }
        /// <summary>
        /// Shear of the column on the other side of the joint, from the balance of the node in the
        /// sense of EN 1993-1-8 5.3(3) (a shear passing through gives V_c2 = -V_c1), as the web
        /// panel of the joint configuration and the end-plate designer take it.
        /// </summary>
        public double V_c2_Ed(int aLc) { return N_b_Ed(aLc) - N_b_other_Ed(aLc) - V_c1_Ed(aLc); }

        /// <summary>
        /// A zero moment counts as not negative, so such a load case makes posMoment true.
        /// </summary>
        public bool isNegMoment(int aLc) { return M_b_Ed(aLc) < 0; }
        /// <summary>True when some load case has a moment that is not negative.</summary>
        public bool posMoment() { return LoadCaseSet.Keys.Any(lc => !isNegMoment(lc)); }
        /// <summary>
        /// With no load cases both posMoment and negMoment return false.
        /// </summary>
        public bool negMoment() { return LoadCaseSet.Keys.Any(lc => isNegMoment(lc)); }

        /// <summary>
        /// The load case is not used; one flag set in SetGeneralData holds for all load cases.
        /// </summary>
        public bool betaIsAssumedAs1(int aLc) { return fBetaIsAssumedAs1; }

        /// <summary>
        /// Transformation parameter β of EN 1993-1-8 5.3(9): |1 − M_other / M_b| up to 2; 1 for a
        /// single-sided joint, or where β is assumed as 1.
        /// </summary>
        public double GetBeta(int aLc)
        {
            // A single-sided joint or an assumed β skips the moment ratio altogether.
            if (betaIsAssumedAs1(aLc) || !fIsDoubleSided)
                return 1;
            // Examples: M_b = 100 with M_other = −50 gives |1 + 0.5| = 1.5; M_other = −150 gives
            // 2.5, capped at 2; M_b = 0 takes the ratio as 0 and gives 1, avoiding division by
            // zero.
            double lM_b = M_b_Ed(aLc);
            return Math.Min(2, Math.Abs(1 - (lM_b == 0 ? 0 : M_other_Ed(aLc) / lM_b)));
        }

        /// <summary>
        /// Largest compressive stress σ_com,Ed in the web of aSection at the root of the radius
        /// (EN 1993-1-8 6.2.6.2(2)) from N (tension positive) and M; 0 without compression.
        /// </summary>
        public double GetA_tw_req(double M, double N, EN1993_App.CIH_Section aSection)
        {
            // Distance from the centroid to the root of the radius; a welded section has no root
            // radius, so r is left out. Example: h = 0.3, t_fo = 0.0107, r = 0.015 gives z =
            // 0.1243.
            double z = aSection.h / 2 - aSection.t_fo - (aSection.IsWelded ? 0 : aSection.r);
            // Tension reduces compression, so N is subtracted. Example: N = −100e3, A = 0.00538, M
            // = 50e3, I = 8.356e-5 give 18.59e6 + 74.38e6 = 92.97e6. A large tension makes the sum
            // negative, and it is clipped to 0.
            return Math.Max(0, -N / aSection.A + Math.Abs(M) * z / aSection.I_yy);
        }

        /// <summary>Initial rotational stiffness S_j,ini of load case aLc; NaN where the check gives none.</summary>
        public virtual double Get_S_j_ini(int aLc) { return double.NaN; }
        /// <summary>Design moment resistance M_j,Rd of load case aLc; NaN where the check gives none.</summary>
        public virtual double Get_M_j_Rd(int aLc) { return double.NaN; }
        /// <summary>Design shear resistance V_j,Rd of load case aLc; NaN where the check gives none.</summary>
        public virtual double Get_V_j_Rd(int aLc) { return double.NaN; }

        /// <summary>Stiffness class of the joint in load case aLc (EN 1993-1-8 5.2.2.5), from S_j,ini and beam 1.</summary>
        public EN1993_1_8.EStiffnessClassification Get_StiffnessClassification(int aLc)
        {
            // Passes 2.1e11 times beam 1's I_yy together with L_b and the two flags from
            // SetGeneralData; with the base S_j,ini of NaN the classifier receives NaN.
            return EN1993_1_8.JointClassification_Stiffness(Get_S_j_ini(aLc), 2.1e11 * Beam_Section.I_yy, L_b, IsBraced, Is_Kb_div_Kc_greater_01, null);
        }

        #endregion

        #region output

        /// <summary>
        /// Empty here; DoOutput calls it once in the Results section, after all load cases, for a
        /// joint type to override.
        /// </summary>
        protected virtual void OutputWeldChecks(IDocumentOutput aOutput)
        {
        }

        /// <summary>
        /// Empty hook called after the weld output in the Results section.
        /// </summary>
        protected virtual void OutputNormalChecks(IDocumentOutput aOutput)
        {
        }

        /// <summary>
        /// Empty hook called last in the Results section.
        /// </summary>
        protected virtual void OutputMNdiagram(IDocumentOutput aOutput)
        {
        }

        /// <summary>
        /// Data: the members; Loading: the forces of each load case; Results: the main results of
        /// each load case, then the weld, normal-force and M-N output of the joint type.
        /// </summary>
        protected override void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection)
        {
            // Only the sections Data, Loading and Results produce output; any other section writes
            // nothing.
            if (aOutputSection == EOutputSection.Data)
            {
                // Each member is printed only when set, so a splice without a column shows only
                // its beams.
                if (Beam_Section_IH != null)
                {
                    aOutput.AddHeading(Beam_Section_IH.Name);
                    Beam_Section_IH.Output(aOutput);
                }
                if (Beam_Section_IH__beam2 != null)
                {
                    aOutput.AddHeading(Beam_Section_IH__beam2.Name);
                    Beam_Section_IH__beam2.Output(aOutput);
                }
                if (SuppMember_Section_IH != null)
                {
                    aOutput.AddHeading(SuppMember_Section_IH.Name);
                    SuppMember_Section_IH.Output(aOutput);
                }
            }
            else if (aOutputSection == EOutputSection.Loading)
            {
                // Reorders the stored slots so beam 1, beam 2 and then the column are printed. The
                // index, label and unit arrays must stay the same length and match position by
                // position.
                OutputLoading(aOutput, new[] { 0, 2, 3, 8, 1, 7, 4, 5, 6 },
                    new[] { "H_b", "V_b", "M_b", "H_b,other", "V_b,other", "M_other", "N_c1", "M_c1", "V_c1" },
                    new[] { CUnts.GetUnit(EUnit.kN), CUnts.GetUnit(EUnit.kN), CUnts.GetUnit(EUnit.kNm), CUnts.GetUnit(EUnit.kN),
                        CUnts.GetUnit(EUnit.kN), CUnts.GetUnit(EUnit.kNm), CUnts.GetUnit(EUnit.kN), CUnts.GetUnit(EUnit.kNm), CUnts.GetUnit(EUnit.kN) },
                    "Loading");
            }
            else if (aOutputSection == EOutputSection.Results)
            {
                // Load cases without a main result are skipped and get no heading.
                foreach (int lc in LoadCaseSet.Keys)
                {
                    if (!MainResults.ContainsKey(lc) || MainResults[lc] == null)
                        continue;
                    // The heading numbers load cases from 1, while the key starts at 0.
                    aOutput.AddHeading((lc + 1) + " " + LoadCaseSet[lc].Name);
                    foreach (CCalcRes lRes in MainResults[lc].Results)
                        aOutput.AddText(lRes.ToLongString());
                }
                // The three hooks run once for the whole joint, not once per load case.
                OutputWeldChecks(aOutput);
                OutputNormalChecks(aOutput);
                OutputMNdiagram(aOutput);
            }
        }

        #endregion
    }
}
