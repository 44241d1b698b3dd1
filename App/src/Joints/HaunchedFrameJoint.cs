/*
 * Computes the resistance, shear capacity and rotational stiffness of a beam welded to a column,
 * optionally with lower and upper haunches, one load case at a time. DoPrepare builds one
 * beam-flange or haunch-flange compression component, and every DoCalculate call reads it.
 * DoCalculate runs column web shear, compression and tension components and combines them into
 * moment, shear and stiffness values. It also sizes the required flange weld throat and stores all
 * results in dictionaries keyed by load case index. DoOutput only reads those dictionaries, so
 * each load case in Lcs must have been calculated first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Eurocode.Components;
using RALDATIA.Library.Language;
using FW.DocumentOutputLib;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Helper;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Units;

namespace App.Joints
{
    /// <summary>
    /// Results are stored with Dictionary.Add, so calling DoCalculate twice with the same load case
    /// index on one instance throws ArgumentException.
    /// </summary>
    [LanguageClass]
    internal class HaunchedFrameJoint : RALDATIA.Eurocode.JointCalc.CCalc_FrameJoint
    {
        /// <summary>
        /// Only the a_w throat of each weld is read in this class; SetWelds copies it into fa_f_b
        /// and fa_w_b.
        /// </summary>
        private RALDATIA.Eurocode.EN1993_App.CWeld web_weld;
        private RALDATIA.Eurocode.EN1993_App.CWeld flange_weld;
        /// <summary>
        /// Beam flange weld throat in metres, the unit the code converts to millimetres by
        /// multiplying by 1e3. It stays 0 until SetWelds runs. It is compared with the required
        /// throat in F_matt_Rd.
        /// </summary>
        private double fa_f_b;
        /// <summary>
        /// Beam web weld throat: the first candidate for a_w_axis and the beam web term of
        /// fkwc_Np_Rd.
        /// </summary>
        private double fa_w_b;
        private bool fIsComplicatedSituoation;
        //Column Web
        //Shear 
        private Dictionary<int, CColumnWebInShear_Cpnt> fColWebInShear;
        //Compression
        private Dictionary<int, CColumnWebInCompression_Cpnt> fColWebInCompression;
        //Tension
        private Dictionary<int, CColumnWebInTension_Cpnt> fColWebInTension;
        //flange                       
        private CBeamFlangeAndWebInCompression_Cpnt fBeamCompFlange;
        /// <summary>
        /// Created in DoPrepare only when a lower haunch exists; otherwise it stays null and
        /// fBeamCompFlange is used. Every read is guarded by Is_LowerHaunch__1 for this reason.
        /// </summary>
        private CHaunchFlangeInCompression_Cpnt fHaunchCompFlange;
        /// <summary>
        /// A second column-web-in-compression component that takes the beam section in the column
        /// role, so it models the haunch flange pressing on the beam web. One field serves all load
        /// cases and is rebuilt on each DoCalculate call, so output shows the values from the last
        /// calculated load case.
        /// </summary>
        private CColumnWebInCompression_Cpnt fHaunchCompFlange_ColWebInCompression;
        /// <summary>
        /// Effective shear area: beam shear area divided by cos of the inclination, plus the haunch
        /// web areas. For a two-sided over-poned roof it is the smaller of the two sides.
        /// </summary>
        private double fA_v_eff;
        /// <summary>
        /// Shear resistance of the effective area, f_y·A/(√3·γM0), halved.
        /// </summary>
        private double fkwc_Vp_Rd;
        /// <summary>
        /// Per load case, the smaller of fkwc_Vp_Rd and fkwc_Np_Rd. Neither operand depends on the
        /// load case, so every entry holds the same value.
        /// </summary>
        private Dictionary<int, double> fV_Rd;
        /// <summary>
        /// Smaller of the weld correlation factors for the beam and column steel grades.
        /// </summary>
        private double fk_beta;
        /// <summary>
        /// Despite its name, this holds a length per load case: the required flange weld throat
        /// a_f_req, compared against the actual flange and haunch flange throats.
        /// </summary>
        private Dictionary<int, double> F_matt_Rd;
        /// <summary>
        /// Governing web weld throat: the smallest of the beam web throat and any existing haunch
        /// web throats. Under the Belgian annex it is raised to a thickness-based minimum. It is
        /// recomputed on every DoCalculate call.
        /// </summary>
        private double a_w_axis;
        /// <summary>
        /// Smaller yield strength of beam and column flanges, passed to the full-strength weld
        /// formulas.
        /// </summary>
        private double ff_y_min;
        /// <summary>
        /// Smaller ultimate strength of beam and column flanges; used in the web weld resistance
        /// and in the flange throat requirement.
        /// </summary>
        private double ff_u_min;
        /// <summary>
        /// Moment the flange welds must carry, set equal to M_j_Rd for each load case.
        /// </summary>
        private Dictionary<int, double> F_Ed_FFG;
        /// <summary>
        /// Flange weld throat check per load case; it passes when fa_f_b is at least the required
        /// throat.
        /// </summary>
        private Dictionary<int, CCheckRes> check_t_a_matt;
        /// <summary>
        /// Web weld throat check per load case, comparing fa_w_b with a_w_axis.
        /// </summary>
        private Dictionary<int, CCheckRes> check_a_w;
        /// <summary>
        /// Upper haunch flange throat checks; filled only when an upper haunch exists.
        /// </summary>
        private Dictionary<int, CCheckRes> FCheck_t_f_comp_UP;
        /// <summary>
        /// Lower haunch flange throat checks; filled only when a lower haunch exists.
        /// </summary>
        private Dictionary<int, CCheckRes> FCheck_t_f_comp_LoHaunch;
        /// <summary>
        /// Upper haunch web throat checks; filled only when an upper haunch exists.
        /// </summary>
        private Dictionary<int, CCheckRes> FCheck_t_w_comp_UP;
        /// <summary>
        /// Lower haunch web throat checks; filled only when a lower haunch exists.
        /// </summary>
        private Dictionary<int, CCheckRes> FCheck_t_w_comp_LoHaunch;
        /// <summary>
        /// Constrained column web shear resistance per load case, taken from the shear component.
        /// </summary>
        private Dictionary<int, double> F_Ed_w_to_act;
        /// <summary>
        /// Stiffness factor of the column web in shear per load case; the first term of the
        /// stiffness sum.
        /// </summary>
        private Dictionary<int, double> F_wp__k1;
        /// <summary>
        /// Constrained column web compression resistance per load case.
        /// </summary>
        private Dictionary<int, double> F_wc__k1;
        /// <summary>
        /// Initial stiffness of the column web in compression per load case; the second term of the
        /// stiffness sum.
        /// </summary>
        private Dictionary<int, double> k_wc__k2;
        /// <summary>
        /// Column web tension resistance per load case.
        /// </summary>
        private Dictionary<int, double> F_wt__k1;
        /// <summary>
        /// Reduction coefficient K3 of the tension component, used as the third stiffness term. It
        /// is a single field overwritten on each call, so each stiffness uses the value from the
        /// same call, and output shows the last one.
        /// </summary>
        private double k_eff_k1;
        /// <summary>
        /// Design resistance of the beam flange and web in compression; assigned only when there is
        /// no lower haunch.
        /// </summary>
        private double fF_add_Rd;
        private double fF_haunch_Rd;
        /// <summary>
        /// Haunch-flange web compression resistance scaled by L/h; assigned only when a lower
        /// haunch exists.
        /// </summary>
        private double fF_wc_Rd_constr;
        /// <summary>
        /// Width over which the inclined haunch flange bears on the beam web: t_f divided by sin of
        /// the angle between haunch and beam.
        /// </summary>
        private double fb_eff_LowerHaunch;
        /// <summary>
        /// Total web weld length, counting both sides of the beam web and of each haunch web.
        /// </summary>
        private double fA_c;
        /// <summary>
        /// Shear resistance of the web welds: throat times length times f_u/(√3·β·γM2).
        /// </summary>
        private double fkwc_Np_Rd;
        //Combination of all components 
        private Dictionary<int, double> F_c_Rd;
        /// <summary>
        /// Governing force per load case: the smaller of the tension and compression resistances.
        /// </summary>
        private Dictionary<int, double> F_Ed_com_frg;
        /// <summary>
        /// Moment resistance per load case: governing force times lever arm.
        /// </summary>
        private Dictionary<int, double> M_j_Rd;
        /// <summary>
        /// Two thirds of M_j_Rd per load case.
        /// </summary>
        private Dictionary<int, double> F_Ed_FFG_j;
        /// <summary>
        /// Reported resistance per load case: two thirds of M_j_Rd for the elastic design method,
        /// otherwise the full M_j_Rd.
        /// </summary>
        private Dictionary<int, double> F_add_Rd;
        /// <summary>
        /// Initial rotational stiffness per load case, E·z² divided by the sum of the inverse
        /// component stiffnesses.
        /// </summary>
        private Dictionary<int, double> F_Ed_FFG_CSI;
        /// <summary>
        /// Initial stiffness divided by 1, 2 or 3, depending on the design method and joint
        /// configuration.
        /// </summary>
        private Dictionary<int, double> F_Ed_FFG_j3;
        /// <summary>
        /// Lever arm set from d_st in DoCalculate. It turns the governing force into a moment and
        /// enters the stiffness squared.
        /// </summary>
        private double fz;

        /// <summary>
        /// Creates the empty per-load-case stores and registers the input data section for the
        /// members, loads, connection face and joint configuration actions. It also sets
        /// MNInteractionConsideration to eIfJointConfigTwoSidedMd.
        /// </summary>
        internal HaunchedFrameJoint(string aName, string aDescription, CMessages aMessages)
            : base(aName, aDescription, aMessages)
        {
            fColWebInShear = new Dictionary<int, CColumnWebInShear_Cpnt>();
            fColWebInCompression = new Dictionary<int, CColumnWebInCompression_Cpnt>();
            fColWebInTension = new Dictionary<int, CColumnWebInTension_Cpnt>();
            fV_Rd = new Dictionary<int, double>();
            F_matt_Rd = new Dictionary<int, double>();
            F_Ed_FFG = new Dictionary<int, double>();
            check_t_a_matt = new Dictionary<int, CCheckRes>();
            check_a_w = new Dictionary<int, CCheckRes>();
            FCheck_t_f_comp_UP = new Dictionary<int, CCheckRes>();
            FCheck_t_f_comp_LoHaunch = new Dictionary<int, CCheckRes>();
            FCheck_t_w_comp_UP = new Dictionary<int, CCheckRes>();
            FCheck_t_w_comp_LoHaunch = new Dictionary<int, CCheckRes>();
            F_Ed_w_to_act = new Dictionary<int, double>();
            F_wp__k1 = new Dictionary<int, double>();
            F_wc__k1 = new Dictionary<int, double>();
            k_wc__k2 = new Dictionary<int, double>();
            F_wt__k1 = new Dictionary<int, double>();
            F_c_Rd = new Dictionary<int, double>();
            F_Ed_com_frg = new Dictionary<int, double>();
            M_j_Rd = new Dictionary<int, double>();
            F_Ed_FFG_j = new Dictionary<int, double>();
            F_add_Rd = new Dictionary<int, double>();
            F_Ed_FFG_CSI = new Dictionary<int, double>();
            F_Ed_FFG_j3 = new Dictionary<int, double>();
            Add_DataSection(ResourceLoader.arr(730)
                , CCalculation.EAction.eConnectedMembersAndLoads | CCalculation.EAction.eConnFaceAndJointConfig);
            MNInteractionConsideration = MNInteractionConsiderationType.eIfJointConfigTwoSidedMd;
        }

        /// <summary>
        /// The welds of the beam flanges and web to the column (as CCalc_EPJoint.SetWelds).
        /// </summary>
        internal void SetWelds(RALDATIA.Eurocode.EN1993_App.CWeld aFlangeWeld, RALDATIA.Eurocode.EN1993_App.CWeld aWebWeld)
        {
            flange_weld = aFlangeWeld;
            web_weld = aWebWeld;
            // Only the throats are kept as numbers. Until this runs both are 0, which removes the
            // beam web term from fkwc_Np_Rd and makes the flange throat check fail.
            fa_f_b = aFlangeWeld.a_w;
            fa_w_b = aWebWeld.a_w;
            // Uses the same resource key that the constructor registered with Add_DataSection.
            Set_DataSection(ResourceLoader.arr(730));
        }

        /// <summary>
        /// Builds the one compression component that does not depend on the load case: the haunch
        /// flange if a lower haunch exists, otherwise the beam flange and web. Its result is read
        /// by every DoCalculate call.
        /// </summary>
        protected override void DoPrepare()
        {
            base.DoPrepare();
            //prepare beam flange and web
            if (Is_LowerHaunch__1)
            {
                fHaunchCompFlange = new CHaunchFlangeInCompression_Cpnt(ResourceLoader.arr(46260), "", fLog);
                // Haunch geometry in the horizontal frame: length L·|cos θ| and height h + L·sin
                // θ. For example, L = 0.6, h = 0.3 and θ = 0.1 rad give about 0.597 and 0.360.
                fHaunchCompFlange.SetData_Geometry(L__LowerHaunch__1 * Math.Abs(Math.Cos(Beam_Inclination)), b__LowerHaunch__1, h__LowerHaunch__1 + L__LowerHaunch__1*Math.Sin(Beam_Inclination)
                    , t_f__LowerHaunch__1, t_w__LowerHaunch__1, f_y_f_b, f_u_f_b);
                // assign safety factors
                fHaunchCompFlange.SetData_SafetyFactors(gamma_M0);
                // do the calculation
                fHaunchCompFlange.Calculate();
            }
            else
            {
                // Without a lower haunch, the beam section and its inclination define the
                // compressed flange.
                fBeamCompFlange = new CBeamFlangeAndWebInCompression_Cpnt(ResourceLoader.arr(1611), "", fLog);
                fBeamCompFlange.SetData_Beam_IH(Beam_Section_IH, Beam_Inclination);
                // assign safety factors
                fBeamCompFlange.SetData_SafetyFactors(gamma_M0);
                // do the calculation
                fBeamCompFlange.Calculate();
            }
        }

        /// <summary>
        /// Adds input errors and warnings after the base checks, without stopping at the first one.
        /// </summary>
        protected override void DoDataCheck()
        {
            base.DoDataCheck();
            // A beam wider than the column is reported as an input error.
            if (b_b > b_c)
                fMessages.AddMsg(new CDataMsg(EMsgType.eError, EDataMsgOrigin.eInput, null, null,
                    ResourceLoader.arr(45577)));

            // For a one-sided beam where the other side resists moment, the total heights of both
            // sides (haunches included) may differ by at most 20 % of h_c. For example, totals of
            // 0.50 and 0.62 with h_c = 0.5 give 0.12/0.5 = 0.24, which is an error.
            if (JointConfig == EJointConfig2.eOneSidedBeam && this.fIsOtherSideMresist)
                if (Math.Abs((Pos_Z__Beam2RelativeToBeam1Top + (Is_UpperHaunch__2 ? h__UpperHaunch__2 : 0)
                             + h_b_proj__beam2 + (Is_LowerHaunch__2 ? h__LowerHaunch__2 : 0))
                             - ((this.Is_UpperHaunch__1 ? this.h__UpperHaunch__1 : 0) + h_b_proj + (Is_LowerHaunch__1 ? h__LowerHaunch__1 : 0))) / h_c > 0.20) // difference between heights is larger than 1/5
                {
                    CMsg lErrmessage = fMessages.AddMsg(new CDataMsg(EMsgType.eError, EDataMsgOrigin.eInput, null, null,
                       ResourceLoader.arr(46269)));
                }
            // 30° is compared in radians (about 0.524); a steeper beam only produces a warning.
            if (Beam_Inclination > 30.0 / 180.0 * Math.PI)
                fMessages.AddMsg(new CMsg(EMsgType.eWarning, EDataMsgOrigin.eInput, null,
                   ResourceLoader.arr(45737)));
        }

        /// <summary>
        /// Runs once for each load case index aLc. It computes the load-independent shear and weld
        /// values, then the three column web components, then combines them into F_c_Rd, M_j_Rd and
        /// the stiffness. Next it sizes and checks the weld throats and fills MainResults. It
        /// relies on DoPrepare having created the flange component and on SetWelds having supplied
        /// the throats.
        /// </summary>
        protected override void DoCalculate(int aLc)
        {
            //define modulus of elasticity of material
            double lE = 210e9;
            //lever arm
            fz = this.d_st;

            // Takes the smaller β_w of the two steel grades so a single factor serves both the
            // flange and web weld formulas.
            fk_beta = Math.Min(RALDATIA.Eurocode.EN1993_1_8.beta_w(Beam_Section.Steelgrade, fNA), RALDATIA.Eurocode.EN1993_1_8.beta_w(SuppMember_Section.Steelgrade, fNA));
            //shear area of beam
            double A_vhaunch_t = Is_LowerHaunch__1 ? t_w__LowerHaunch__1 * (h__LowerHaunch__1 - t_f__LowerHaunch1_proj) : 0;
            // Upper haunch web area, counted from its height minus the projected flange thickness.
            // An absent haunch adds 0.
            double A_vhaunch_b = Is_UpperHaunch__1 ? t_w__UpperHaunch__1 * (h__UpperHaunch__1 - t_f__UpperHaunch1_proj) : 0;
            // Dividing by cos θ accounts for the inclined beam web. At θ = 0 this is just A_v_b
            // plus the haunch areas.
            fA_v_eff = (A_v_b / Math.Cos(Beam_Inclination) + A_vhaunch_t + A_vhaunch_b);
            // With beams on both sides, the smaller effective area governs.
            if (JointConfig == EJointConfig2.eTwoSidedBeamsOverPonedRoof)
            {
                double A_vhaunch_t2 = Is_LowerHaunch__2 ? t_w__LowerHaunch__2 * (h__LowerHaunch__2 - t_f__LowerHaunch2_proj) : 0;
                double A_vhaunch_b2 = Is_UpperHaunch__2 ? t_w__UpperHaunch__2 * (h__UpperHaunch__2 - t_f__UpperHaunch2_proj) : 0;
                double A_v_eff2 = (A_v_b__beam2 / Math.Cos(Beam_Inclination__beam2) + A_vhaunch_t2 + A_vhaunch_b2);
                fA_v_eff = Math.Min(fA_v_eff, A_v_eff2);
            }
            // Example: A = 0.002 m², f_y = 235e6 and γM0 = 1.0 give 0.002·235e6/1.732·0.5 ≈
            // 135.7e3 N.
            fkwc_Vp_Rd = fA_v_eff * f_y_w_b / (Math.Sqrt(3) * gamma_M0) * 0.5;

            //web weld length
            fA_c = 2 * d_b;
            // Example: d_b = 0.4 gives 0.8; a lower haunch with h = 0.3 and t_f = 0.012 adds
            // 0.576, for 1.376 in total.
            if (Is_LowerHaunch__1) fA_c += 2 * (h__LowerHaunch__1 - t_f__LowerHaunch1_proj);
            if (Is_UpperHaunch__1) fA_c += 2 * (h__UpperHaunch__1 - t_f__UpperHaunch1_proj);
            ff_u_min = Math.Min(f_u_f_b, f_u_f_c);
            // Each weld length is multiplied by its own throat, so each haunch web weld
            // contributes with its own a_w.
            fkwc_Np_Rd = ((2 * d_b * fa_w_b) + (Is_LowerHaunch__1 ? 2 * (h__LowerHaunch__1 - t_f__LowerHaunch1_proj) * a_w_LowerHaunch__1 : 0)
              + (Is_UpperHaunch__1 ? 2 * (h__UpperHaunch__1 - t_f__UpperHaunch1_proj) * a_w_UpperHaunch__1 : 0))
              * ff_u_min / (Math.Sqrt(3) * fk_beta * gamma_M2);

            // The web welds and the web shear area act in series, so the smaller value is the beam
            // shear resistance.
            fV_Rd.Add(aLc, CMathHelper.MinValue(fkwc_Vp_Rd, fkwc_Np_Rd));

            //Component Column Web in Shear
            fColWebInShear.Add(aLc, new CColumnWebInShear_Cpnt(ResourceLoader.arr(1766), "", fLog));
            // The lever arm is passed for both heights the component expects. Beta and the column
            // axial force come from this load case.
            fColWebInShear[aLc].SetData_General(GetBeta(aLc), fz, fz, N_c1_Ed(aLc), false, false,
                                betaIsAssumedAs1(aLc), IsHorizStiffContinuous);
            fColWebInShear[aLc].SetData_Column_IH(SuppMember_Section_IH, IsTopOfColumn, false, double.NaN, double.NaN, lE);
            fColWebInShear[aLc].SetData_Stiffener(IsBottomStiff, IsTopStiff, IsDiagStiff, t_st, b_st, e_st, f_y_st, d_st, a_w_st);
            fColWebInShear[aLc].SetData_WebPlates(IsLeftWebPlate, IsRightWebPlate, t_wp, a_w_wp, WebPlateStyle);
            fColWebInShear[aLc].SetData_SafetyFactors(gamma_M0, gamma_M2, double.NaN);
            fColWebInShear[aLc].Calculate();

            // The constrained shear resistance becomes the first candidate for F_c_Rd.
            F_Ed_w_to_act.Add(aLc, fColWebInShear[aLc].F_CWS_Rd_constr);
            // The stiffness factor becomes the first term of the stiffness sum.
            F_wp__k1.Add(aLc, fColWebInShear[aLc].KFactor);

            //Component Column Web in compression
            fColWebInCompression.Add(aLc, new CColumnWebInCompression_Cpnt(ResourceLoader.arr(1741), "", fLog));
            // The bearing width spreads the compressed flange thickness by 2√2 times the throat.
            // With a lower haunch, the haunch flange and its weld are used instead of the beam's.
            if (Is_LowerHaunch__1)
            {
                fColWebInCompression[aLc].SetData_General(t_f__LowerHaunch1_proj + 2 * Math.Sqrt(2) * a_f_LowerHaunch__1, GetBeta(aLc), false, false, betaIsAssumedAs1(aLc));
                fColWebInCompression[aLc].SetData_Beam_IH(b__LowerHaunch__1, t_f__LowerHaunch__1, f_y_f_b);
            }
            else
            {
                // Example: t_fu = 0.015 and a_f = 0.005 give 0.015 + 2.828·0.005 ≈ 0.0291.
                fColWebInCompression[aLc].SetData_General(t_fu_b_proj + 2 * Math.Sqrt(2) * fa_f_b, GetBeta(aLc), false, false, betaIsAssumedAs1(aLc));
                fColWebInCompression[aLc].SetData_Beam_IH(Beam_Section_IH);
            }
            fColWebInCompression[aLc].SetData_Column_IH(SuppMember_Section_IH, false, double.NaN);
            fColWebInCompression[aLc].SetData_Stiffener(IsBottomStiff, t_st, b_st, e_st, f_y_st, a_w_st);
            fColWebInCompression[aLc].SetData_WebPlates(IsLeftWebPlate, IsRightWebPlate, t_wp, a_w_wp, WebPlateStyle);
            fColWebInCompression[aLc].SetData_SafetyFactors(gamma_M0, gamma_M1, double.NaN);
            // The required web area is derived from this load case's column moment and axial
            // force.
            fColWebInCompression[aLc].SetLoading(GetA_tw_req(M_c1_Ed(aLc), N_c1_Ed(aLc), SuppMember_Section_IH), double.NaN);
            fColWebInCompression[aLc].Calculate();

            // The constrained compression resistance becomes the second candidate for F_c_Rd.
            F_wc__k1.Add(aLc, fColWebInCompression[aLc].F_CWC_Rd_constr);
            k_wc__k2.Add(aLc, fColWebInCompression[aLc].InitialStiffness);

            //Component Column Web in Tension
            fColWebInTension.Add(aLc, new CColumnWebInTension_Cpnt(ResourceLoader.arr(1750), "", fLog));
            // For a welded column section the root term is √2·a_c; for a rolled section it is the
            // root radius r_c.
            double as_c = SuppMember_Section_IH.IsWelded ? Math.Sqrt(2) * a_c : r_c;
            // Width = spread tension flange + 2.5(as_c + t_f_c) on one side + the same on the
            // other side. At the column top, the second side term is capped by the column
            // extension beyond the flange. Example: 0.0291 + 2·2.5·(0.018 + 0.020) ≈ 0.219 below
            // the top.
            double b_eff = (Is_UpperHaunch__1 ? t_f__UpperHaunch1_proj + 2 * Math.Sqrt(2) * a_f_UpperHaunch__1 : t_fo_b_proj + 2 * Math.Sqrt(2) * fa_f_b)
                + (2.5 * (as_c + t_f_c))
                + (IsTopOfColumn ? Math.Min(2.5*(as_c+t_f_c), ColExt - (Is_UpperHaunch__1? h__UpperHaunch__1 + Math.Sqrt(2)*a_f_UpperHaunch__1 : Math.Sqrt(2)*fa_f_b)) : (2.5 * (as_c + t_f_c)));
            fColWebInTension[aLc].SetData_General(b_eff, b_eff, GetBeta(aLc));
            fColWebInTension[aLc].SetData_Beam_IH(Beam_Section_IH);
            fColWebInTension[aLc].SetData_Column_IH(SuppMember_Section_IH, false, double.NaN);
            fColWebInTension[aLc].SetData_WebPlates(IsLeftWebPlate, IsRightWebPlate, t_wp, a_w_wp, WebPlateStyle);
            fColWebInTension[aLc].SetData_Stiffener(IsTopStiff, t_st, b_st, a_f_st, a_w_st, e_st, f_y_st, f_u_st);
            fColWebInTension[aLc].SetData_SafetyFactors(gamma_M0, gamma_M1, gamma_M2, double.NaN);
            fColWebInTension[aLc].Calculate();
            F_wt__k1.Add(aLc, fColWebInTension[aLc].ColumnWebInTensionResistance);
            // Overwritten per load case; the stiffness below uses the value just set.
            k_eff_k1 = fColWebInTension[aLc].ReductionCoefficientK3;
            //composition ---------------------------------------------------
            if (Is_LowerHaunch__1) fF_haunch_Rd = fHaunchCompFlange.F_Rd;
            else fF_add_Rd = fBeamCompFlange.DesignResistance;

            if (Is_LowerHaunch__1)
            {
                fHaunchCompFlange_ColWebInCompression = new CColumnWebInCompression_Cpnt(ResourceLoader.arr(46304), "", fLog);

                // Absolute inclination of the lower haunch flange from its rise h + L·sin θ over
                // its run L·cos θ.
                double LowerHaunch_Haunch_Inclin = Math.Atan2(h__LowerHaunch__1 + L__LowerHaunch__1 * Math.Sin(Beam_Inclination),
                    L__LowerHaunch__1 * Math.Cos(Beam_Inclination));
                //Haunch inclination- beam inclination in radial
                double LowerHaunch_Beam_delta_Inclination = (LowerHaunch_Haunch_Inclin - Beam_Inclination);
                // Example: h = 0.3, L = 0.6 and θ = 0 give an angle of atan(0.5) ≈ 26.6°, sin ≈
                // 0.447; t_f = 0.012 then gives about 0.0268. The angle difference must not be 0,
                // or the width becomes infinite.
                fb_eff_LowerHaunch = t_f__LowerHaunch__1 / Math.Sin(LowerHaunch_Beam_delta_Inclination);

                // Beta is fixed at 1 here, independent of the load case's beta.
                fHaunchCompFlange_ColWebInCompression.SetData_General(fb_eff_LowerHaunch, 1, false, false, false);
                //dummy value
                fHaunchCompFlange_ColWebInCompression.SetData_Beam_IH(double.NaN, double.NaN, double.NaN);
                // The beam section plays the column role, so the beam web is what gets checked.
                fHaunchCompFlange_ColWebInCompression.SetData_Column_IH(Beam_Section_IH, false, double.NaN);

                //special stiffener data
                double b_st_specific = (Math.Min(b__LowerHaunch__1, b_b) - t_w_b) / 2;
                double e_st_specific = r_b;
                double f_y_st_specific = f_y_f_b;
                double a_w_st_specific = double.NaN;
                double f_u_st_specific = f_u_f_b;
                double beta_w = RALDATIA.Eurocode.EN1993_1_8.beta_w(Beam_Section.Steelgrade, fNA);
                fHaunchCompFlange_ColWebInCompression.SetData_Stiffener(IsLowerBeamStiffener__1, t_f__LowerHaunch__1, b_st_specific
                    , e_st_specific, f_y_st_specific, a_w_st_specific, f_u_st_specific, beta_w);

                fHaunchCompFlange_ColWebInCompression.SetData_SafetyFactors(gamma_M0, gamma_M1, double.NaN, gamma_M2);
                fHaunchCompFlange_ColWebInCompression.SetLoading(GetA_tw_req(M_b_Ed(aLc), N_b_Ed(aLc), Beam_Section_IH), double.NaN);
                fHaunchCompFlange_ColWebInCompression.Calculate();

                // The component's force acts normal to the beam; multiplying by L/h converts it to
                // the haunch flange direction. L = 0.6 and h = 0.3 double it.
                fF_wc_Rd_constr = fHaunchCompFlange_ColWebInCompression.F_CWC_Rd_constr * L__LowerHaunch__1 / h__LowerHaunch__1;

                // The inverse conversion: the haunch flange resistance times h/L gives the normal
                // force used to size the stiffener in DoOutput.
                double fF_add_Rd_RefTo_Zdruck = fHaunchCompFlange.F_Rd * h__LowerHaunch__1 / L__LowerHaunch__1;
                fHaunchCompFlange_ColWebInCompression.DesignStiffener(fF_add_Rd_RefTo_Zdruck);
            }
            // With a lower haunch, the haunch flange term is the smaller of its own resistance and
            // the converted web resistance.
            F_c_Rd.Add(aLc, CMathHelper.MinValue(F_Ed_w_to_act[aLc]
                , F_wc__k1[aLc], Is_LowerHaunch__1 ? Math.Min(fHaunchCompFlange.F_Rd, fF_wc_Rd_constr) : fF_add_Rd));

            // Tension and compression forces are equal at the two flanges, so the weaker zone
            // governs.
            F_Ed_com_frg.Add(aLc, CMathHelper.MinValue(F_wt__k1[aLc], F_c_Rd[aLc]));
            M_j_Rd.Add(aLc, F_Ed_com_frg[aLc] * fz);
            // The 2/3 factor is applied to the moment resistance itself, for example 300 becomes
            // 200.
            F_Ed_FFG_j.Add(aLc, M_j_Rd[aLc] * 2.0 / 3);
            F_add_Rd.Add(aLc, JointDesignMethod == RALDATIA.Eurocode.EN1993_1_8.EJointDesignMethod.eElastic ? F_Ed_FFG_j[aLc] : M_j_Rd[aLc]);
            //definition of composition
            F_Ed_FFG_CSI.Add(aLc, lE * fz * fz / (1.0 / F_wp__k1[aLc] + 1.0 / k_wc__k2[aLc] + 1.0 / k_eff_k1));
            // Elastic design uses the full stiffness; otherwise the stiffness is divided by 2 for
            // a one-sided beam and by 3 for any other configuration.
            double divisor = JointDesignMethod == RALDATIA.Eurocode.EN1993_1_8.EJointDesignMethod.eElastic ? 1 : JointConfig == EJointConfig2.eOneSidedBeam ? 2 : 3;
            F_Ed_FFG_j3.Add(aLc, F_Ed_FFG_CSI[aLc] / divisor);

            // Recomputed here because the weld requirement below needs both the yield and ultimate
            // minimum.
            ff_y_min = Math.Min(f_y_f_b, f_y_f_c);
            ff_u_min = Math.Min(f_u_f_b, f_u_f_c);
            F_Ed_FFG.Add(aLc, M_j_Rd[aLc]);
            // The flange weld runs on both sides of the flange outstands minus web and root.
            // Example: b_b = 0.2, t_w = 0.01 and r = 0.02 give 0.35. Each haunch can only reduce
            // it.
            double b_eff_max = 2 * b_b - t_w_b - 2 * r_b;
            if (Is_LowerHaunch__1) b_eff_max = Math.Min(b_eff_max, 2 * b__LowerHaunch__1 - t_w__LowerHaunch__1);
            if (this.Is_UpperHaunch__1) b_eff_max = Math.Min(b_eff_max, 2 * b__UpperHaunch__1 - t_w__UpperHaunch__1);

            double a_f_req;
            // Above 5° of inclination the weld stress uses √3 in the strength; otherwise √2 is
            // used, which allows a smaller throat. The smaller of the full-strength throat and the
            // throat needed for the moment is taken.
            if (Math.Abs(Beam_Inclination) > 5.0 / 180 * Math.PI) //5°
            {
                // Example: M = 2e5 and z = 0.4 give 5e5 N. With f_u = 360e6 and β·γM2 = 1.0 the
                // strength is 207.8e6, so the throat needed over width 0.3 is about 0.0080.
                a_f_req = Math.Min(RALDATIA.Eurocode.EN1993_1_8.a_FullStrength_DoubleFillet_Sigma_v(fk_beta, ff_y_min
                    , ff_u_min, gamma_M0, gamma_M2, Math.Min(t_fo_b, t_fu_b))
                    , F_Ed_FFG[aLc] / (ff_u_min / Math.Sqrt(3) / (fk_beta * gamma_M2) * b_eff_max * fz));
            }
            else
            {
                a_f_req = Math.Min(RALDATIA.Eurocode.EN1993_1_8.a_FullStrength_DoubleFillet_Directional(fk_beta, ff_y_min
                    , ff_u_min, gamma_M0, gamma_M2, Math.Min(t_fo_b, t_fu_b))
                    , F_Ed_FFG[aLc] / (ff_u_min / Math.Sqrt(2) / (fk_beta * gamma_M2) * b_eff_max * fz));
            }
            // Absent haunches are passed as PositiveInfinity so they cannot be the smaller value.
            a_w_axis = CMathHelper.MinValue(fa_w_b,
                Is_LowerHaunch__1 ? a_w_LowerHaunch__1 : double.PositiveInfinity,
                Is_UpperHaunch__1 ? this.a_w_UpperHaunch__1 : double.PositiveInfinity);

            //National Annex
            if (this.fNA == RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes.ENationalAnnex.eBelgium)
            {
                //maximum of all welded flange thicknesses that enters the welding
                double test_a2 = (Math.Sqrt(CMathHelper.MaxValue(t_fo_b, t_fu_b,
                    ConnFace == EConnFace.eEF ? t_f_c : t_w_c) * 1.0e3) - 0.5) / 1.0e3;
                // The minimum throat takes the thickest welded plate in millimetres, uses its
                // square root minus 0.5, and converts back. A 16 mm plate gives 4 − 0.5 = 3.5 mm.
                // A smaller required throat is raised to this value and an info message is added.
                if (a_f_req < test_a2)
                {
                    fMessages.AddMsg(new CDataMsg(EMsgType.eInfo, EDataMsgOrigin.eInput, null, null,
                        CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(1853)),
                        CUnts.GetFormattedValuePlusUnit(EUnit.eMillimeter, a_f_req),
                        CUnts.GetFormattedValuePlusUnit(EUnit.eMillimeter, test_a2),
                        CLng.TranslateString(CLng.EDest.eGui, ResourceLoader.arr(1898) + fNA)));
                    a_f_req = test_a2;
                }
                //web weld
                test_a2 = (Math.Sqrt(Math.Max(t_w_b, ConnFace == EConnFace.eEF ? t_f_c : t_w_c) * 1.0e3) - 0.5) / 1.0e3;
                // The same minimum for the web weld, using the beam web and the column face plate.
                // It raises a_w_axis, which the web check below compares against.
                if (a_w_axis < test_a2)
                {
                    fMessages.AddMsg(new CDataMsg(EMsgType.eInfo, EDataMsgOrigin.eInput, null, null,
                        CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(1853)),
                        CUnts.GetFormattedValuePlusUnit(EUnit.eMillimeter, a_w_axis),
                        CUnts.GetFormattedValuePlusUnit(EUnit.eMillimeter, test_a2),
                        CLng.TranslateString(CLng.EDest.eGui, ResourceLoader.arr(1898) + fNA)));
                    a_w_axis = test_a2;
                }
            }
            // The stored value includes any raise to the national minimum.
            F_matt_Rd.Add(aLc, a_f_req);
            //check
            check_t_a_matt.Add(aLc, new CCheckRes(ResourceLoader.arr(1939), "", ResourceLoader.arr(1950)
                , fa_f_b >= F_matt_Rd[aLc], CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(1111)), "", ""));
            // The message shows a one-based load case number, aLc + 1.
            if (!check_t_a_matt[aLc].Passed)
                fMessages.AddMsg(new CDataMsg(EMsgType.eError
                            , EDataMsgOrigin.eOutput, null, null
                            , CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(1293))
                            , ResourceLoader.arr(2021) + (aLc + 1) + ResourceLoader.arr(2030)
                            , CUnts.GetFormattedValuePlusUnit(EUnit.eMillimeter, F_matt_Rd[aLc])));

            // The beam web throat must reach a_w_axis, which is its own value unless a haunch
            // throat is smaller or the minimum raised it.
            check_a_w.Add(aLc, new CCheckRes(ResourceLoader.arr(2033), "", ResourceLoader.arr(2044)
                , fa_w_b >= a_w_axis, CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(1205)), "", ""));
            if (!check_a_w[aLc].Passed)
                fMessages.AddMsg(new CDataMsg(EMsgType.eError
                            , EDataMsgOrigin.eOutput, null, null
                            , CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(1455))
                            , ResourceLoader.arr(2021) + (aLc + 1) + ResourceLoader.arr(2030)
                            , CUnts.GetFormattedValuePlusUnit(EUnit.eMillimeter, a_w_axis)));

            // Haunch flange welds are checked against the same required throat as the beam flange
            // weld.
            if (Is_LowerHaunch__1)
            {
                //haunch flange
                FCheck_t_f_comp_LoHaunch.Add(aLc, new CCheckRes(ResourceLoader.arr(46313), "", ResourceLoader.arr(46336)
                    , a_f_LowerHaunch__1 >= F_matt_Rd[aLc], CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(46421)), "", ""));
                if (!FCheck_t_f_comp_LoHaunch[aLc].Passed)
                {
                    fMessages.AddMsg(new CDataMsg(EMsgType.eError
                                , EDataMsgOrigin.eOutput, null, null
                                , CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(46466))
                                , ResourceLoader.arr(2021) + (aLc + 1) + ResourceLoader.arr(2030)
                                , CUnts.GetFormattedValuePlusUnit(EUnit.eMillimeter, F_matt_Rd[aLc])));
                }

                //Haunch Web
                double a_w_LoHaunch_ = a_w_LowerHaunch__1;
                // The haunch web minimum uses the haunch web and column face thicknesses, in the
                // same way as the beam web.
                if (this.fNA == RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes.ENationalAnnex.eBelgium)
                {
                    double test_a2w = (Math.Sqrt(Math.Max(t_w__LowerHaunch__1, ConnFace == EConnFace.eEF ? t_f_c : t_w_c) * 1.0e3) - 0.5) / 1.0e3;
                    if (a_w_LoHaunch_ < test_a2w)
                    {
                        fMessages.AddMsg(new CDataMsg(EMsgType.eInfo, EDataMsgOrigin.eInput, null, null,
                            CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(1853)),
                            CUnts.GetFormattedValuePlusUnit(EUnit.eMillimeter, a_w_LoHaunch_),
                            CUnts.GetFormattedValuePlusUnit(EUnit.eMillimeter, test_a2w),
                            CLng.TranslateString(CLng.EDest.eGui, ResourceLoader.arr(1898) + fNA)));
                        a_w_LoHaunch_ = test_a2w;
                    }
                }
                // Compares the entered lower haunch web throat with the minimum set above.
                FCheck_t_w_comp_LoHaunch.Add(aLc, new CCheckRes(ResourceLoader.arr(46503), "", ResourceLoader.arr(46526)
                    , a_w_LowerHaunch__1 >= a_w_LoHaunch_, CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(46611)), "", ""));

                if (!FCheck_t_w_comp_LoHaunch[aLc].Passed)
                    fMessages.AddMsg(new CDataMsg(EMsgType.eError
                            , EDataMsgOrigin.eOutput, null, null, CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(46656))
                            , ResourceLoader.arr(2021) + (aLc + 1) + ResourceLoader.arr(2030)
                            , CUnts.GetFormattedValuePlusUnit(EUnit.eMillimeter, a_w_axis)));
            }
            // The upper haunch gets the same pair of flange and web throat checks as the lower
            // haunch.
            if (Is_UpperHaunch__1)
            {
                FCheck_t_f_comp_UP.Add(aLc, new CCheckRes(ResourceLoader.arr(46693), "", ResourceLoader.arr(46336)
                   , a_f_UpperHaunch__1 >= F_matt_Rd[aLc], CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(46421)), "", ""));
                if (!FCheck_t_f_comp_UP[aLc].Passed)
                {
                    fMessages.AddMsg(new CDataMsg(EMsgType.eError
                                , EDataMsgOrigin.eOutput, null, null
                                , CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(46466))
                                , ResourceLoader.arr(2021) + (aLc + 1) + ResourceLoader.arr(2030)
                                , CUnts.GetFormattedValuePlusUnit(EUnit.eMillimeter, F_matt_Rd[aLc])));
                }
                // Starts from the entered throat, so only the Belgian minimum can change it.
                double a_w_UpHaunch_ = a_w_UpperHaunch__1;
                if (this.fNA == RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes.ENationalAnnex.eBelgium)
                {
                    double test_a2w = (Math.Sqrt(Math.Max(t_w__UpperHaunch__1, ConnFace == EConnFace.eEF ? t_f_c : t_w_c) * 1.0e3) - 0.5) / 1.0e3;
                    if (a_w_UpHaunch_ < test_a2w)
                    {
                        fMessages.AddMsg(new CDataMsg(EMsgType.eInfo, EDataMsgOrigin.eInput, null, null,
                            CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(1853)),
                            CUnts.GetFormattedValuePlusUnit(EUnit.eMillimeter, a_w_UpHaunch_),
                            CUnts.GetFormattedValuePlusUnit(EUnit.eMillimeter, test_a2w),
                            CLng.TranslateString(CLng.EDest.eGui, ResourceLoader.arr(1898) + fNA)));
                        a_w_UpHaunch_ = test_a2w;
                    }
                }
                // Compares the entered upper haunch web throat with the minimum set above.
                FCheck_t_w_comp_UP.Add(aLc, new CCheckRes(ResourceLoader.arr(46716), "", ResourceLoader.arr(46526)
                    , a_w_UpperHaunch__1 >= a_w_UpHaunch_, CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(46611)), "", ""));

                if (!FCheck_t_w_comp_UP[aLc].Passed)
                    fMessages.AddMsg(new CDataMsg(EMsgType.eError
                            , EDataMsgOrigin.eOutput, null, null, CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(46656))
                            , ResourceLoader.arr(2021) + (aLc + 1) + ResourceLoader.arr(2030)
                            , CUnts.GetFormattedValuePlusUnit(EUnit.eMillimeter, a_w_axis)));
            }

            #region Output calc
            // Builds the per-load-case summary consumed through MainResults. The checked values
            // come first in a named group; the reported values follow in an unnamed group.
            CCalcRess lAllResults = new CCalcRess(this.fLog, this.fMessages);

            lAllResults.SetActGroup(ResourceLoader.arr(2115));
            // Passes when the moment resistance is at least this load case's beam moment.
            lAllResults.AddResult(new CCheckRes(ResourceLoader.arr(46739), ResourceLoader.arr(3665), M_j_Rd[aLc], ResourceLoader.arr(46754)
                , M_b_Ed(aLc), ResourceLoader.arr(39505), CUnts.GetUnit(EUnit.eKiloNewtonMeter)
                , M_j_Rd[aLc] >= M_b_Ed(aLc), "", "", ""));
            // Passes when the shear resistance is at least this load case's beam shear.
            lAllResults.AddResult(new CCheckRes(ResourceLoader.arr(46761), ResourceLoader.arr(2794), fV_Rd[aLc], ResourceLoader.arr(46754)
                , V_b_Ed(aLc), ResourceLoader.arr(39590), CUnts.GetUnit(EUnit.eKiloNewton)
                , fV_Rd[aLc] >= V_b_Ed(aLc), "", "", ""));
            lAllResults.AddResult(new CDoubleRes(ResourceLoader.arr(46776), ResourceLoader.arr(4535)
                , F_Ed_FFG_CSI[aLc], CUnts.GetUnit(EUnit.eKiloNewtonMeterPerRad), CLng.TranslateString(CLng.EDest.eGui, ResourceLoader.arr(37299)), "", ""));

            lAllResults.SetActGroup("");
            lAllResults.AddResult(new CDoubleRes(ResourceLoader.arr(46791), ResourceLoader.arr(3665)
                , F_add_Rd[aLc], CUnts.GetUnit(EUnit.eKiloNewtonMeter), CLng.TranslateString(CLng.EDest.eGui, ResourceLoader.arr(3616)), "", ""));
            lAllResults.AddResult(new CDoubleRes(ResourceLoader.arr(46800), ResourceLoader.arr(46815)
                , M_j_Rd[aLc], CUnts.GetUnit(EUnit.eKiloNewtonMeter), CLng.TranslateString(CLng.EDest.eGui, ResourceLoader.arr(46850)), "", ""));
            lAllResults.AddResult(new CDoubleRes(ResourceLoader.arr(46913), ResourceLoader.arr(46926)
                , F_Ed_FFG_j[aLc], CUnts.GetUnit(EUnit.eKiloNewtonMeter), CLng.TranslateString(CLng.EDest.eGui, ResourceLoader.arr(33879)), "", ""));
            lAllResults.AddResult(new CDoubleRes(ResourceLoader.arr(2785), ResourceLoader.arr(2794)
                , fV_Rd[aLc], CUnts.GetUnit(EUnit.eKiloNewton), CLng.TranslateString(CLng.EDest.eGui, ResourceLoader.arr(2823)), "", ""));
            lAllResults.AddResult(new CDoubleRes(ResourceLoader.arr(46961), ResourceLoader.arr(46970)
                , fz, CUnts.GetUnit(EUnit.eMillimeter), CLng.TranslateString(CLng.EDest.eGui, ResourceLoader.arr(45491)), "", ""));
            lAllResults.AddResult(new CDoubleRes(ResourceLoader.arr(46999), ResourceLoader.arr(5235)
                , F_matt_Rd[aLc], CUnts.GetUnit(EUnit.eMillimeter), CLng.TranslateString(CLng.EDest.eGui, ResourceLoader.arr(47014)), "", ""));

            // Shows the shear resistance returned by the component's F_CWS_Rd_constr_ohneBeta
            // property next to the constrained value.
            if (fColWebInShear.ContainsKey(aLc))
                lAllResults.AddResult(new CDoubleRes(ResourceLoader.arr(47073), ResourceLoader.arr(47088)
                    , fColWebInShear[aLc].F_CWS_Rd_constr_ohneBeta, CUnts.GetUnit(EUnit.eKiloNewton), CLng.TranslateString(CLng.EDest.eGui, ResourceLoader.arr(47123)), "", ""));

            lAllResults.AddResult(new CDoubleRes(ResourceLoader.arr(47188), ResourceLoader.arr(5315)
                , a_w_axis, CUnts.GetUnit(EUnit.eMillimeter), CLng.TranslateString(CLng.EDest.eGui, ResourceLoader.arr(47203)), "", ""));
            lAllResults.AddResult(new CDoubleRes(ResourceLoader.arr(47256), ResourceLoader.arr(47265)
                , GetBeta(aLc), CUnts.GetUnit(EUnit.e_1), CLng.TranslateString(CLng.EDest.eGui, ResourceLoader.arr(47286)), "", ""));
            lAllResults.AddResult(new CDoubleRes(ResourceLoader.arr(47311), ResourceLoader.arr(4038)
                , F_c_Rd[aLc], CUnts.GetUnit(EUnit.eKiloNewton), CLng.TranslateString(CLng.EDest.eGui, ResourceLoader.arr(3979)), "", ""));
            // Separate column web values are listed only for a one-sided beam.
            if (JointConfig == EJointConfig2.eOneSidedBeam)
            {
                lAllResults.AddResult(new CDoubleRes(ResourceLoader.arr(47324), ResourceLoader.arr(47335)
                   , fColWebInCompression[aLc].F_CWC_Rd_constr, CUnts.GetUnit(EUnit.eKiloNewton), CLngGui.TranslateString(ResourceLoader.arr(3368)), "", ""));
                lAllResults.AddResult(new CDoubleRes(ResourceLoader.arr(47370), ResourceLoader.arr(47381)
                    , fColWebInShear[aLc].F_CWS_Rd_constr, CUnts.GetUnit(EUnit.eKiloNewton), CLngGui.TranslateString(ResourceLoader.arr(3319)), "", ""));
            }

            // Lists whichever compression flange component DoPrepare created.
            if (Is_LowerHaunch__1)
            {
                lAllResults.AddResult(new CDoubleRes(ResourceLoader.arr(47416), ResourceLoader.arr(47427)
                    , fHaunchCompFlange.F_Rd, CUnts.GetUnit(EUnit.eKiloNewton), CLng.TranslateString(CLng.EDest.eGui, ResourceLoader.arr(36138)), "", ""));
                lAllResults.AddResult(new CDoubleRes(ResourceLoader.arr(47462), ResourceLoader.arr(47473)
                    , fF_wc_Rd_constr, CUnts.GetUnit(EUnit.eKiloNewton), CLng.TranslateString(CLng.EDest.eGui, ResourceLoader.arr(47508)), "", ""));
            }
            else
            {
                lAllResults.AddResult(new CDoubleRes(ResourceLoader.arr(47565), ResourceLoader.arr(47576)
                    , fBeamCompFlange.DesignResistance, CUnts.GetUnit(EUnit.eKiloNewton), CLng.TranslateString(CLng.EDest.eGui, ResourceLoader.arr(3852)), "", ""));
            }

            // One summary per load case; adding the same index twice throws.
            MainResults.Add(aLc, lAllResults);
            #endregion
        }

        /// <summary>
        /// Writes weld inputs in the initial section, defers the data section to the base class,
        /// and writes the detailed results section. The results section indexes the load-case
        /// dictionaries with every key in Lcs, so each of those load cases must have been
        /// calculated.
        /// </summary>
        protected override void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection)
        {
            // Tab stops are set before any section, so base output uses them too.
            aOutput.SetTabs(OutputHelper.Tabs_100_115_120);

            if (aOutputSection == EOutputSection.eInitial)
            {
                // Base initial output comes first, then the two weld throats.
                base.DoOutput(aOutput, aOutputSection);

                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(2880)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2907), fa_f_b, CUnts.GetUnit(EUnit.eMillimeter),
                       ResourceLoader.arr(2934), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2979), fa_w_b, CUnts.GetUnit(EUnit.eMillimeter),
                       ResourceLoader.arr(3006), ""));
            }
            else
                if (aOutputSection == EOutputSection.eData)
                {
                    base.DoOutput(aOutput, aOutputSection);
                }
                else
                    if (aOutputSection == EOutputSection.eResults)
                    {
                        // Heading levels are raised and lowered in pairs, so the output returns to
                        // this level at the end.
                        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(3616)));
                        aOutput.IncHeadingLevel();

                        #region Head moment first

                        // Detailed output follows the same haunch/no-haunch branch as DoPrepare,
                        // so only the component that exists is written.
                        if (Is_LowerHaunch__1)
                        {
                            aOutput.AddHeading(CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(36138)) + ResourceLoader.arr(43786));
                            fHaunchCompFlange.Output(aOutput, EOutputSection.eResults);
                            aOutput.AddHeading(CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(47508)) + ResourceLoader.arr(43786));
                            // The haunch-to-beam values shown are those of the last calculated
                            // load case, because the component is rebuilt on each call.
                            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30741), fb_eff_LowerHaunch
                                , CUnts.GetUnit(EUnit.eMillimeter), ResourceLoader.arr(47611), ""));
                            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(47672), fHaunchCompFlange_ColWebInCompression.Lambda_p
                                , CUnts.GetUnit(EUnit.e_1), ResourceLoader.arr(47717), ResourceLoader.arr(47786)));
                            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(47823), fHaunchCompFlange_ColWebInCompression.Rho
                                , CUnts.GetUnit(EUnit.e_1), ResourceLoader.arr(47844), ResourceLoader.arr(47903)));
                            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(47924), fHaunchCompFlange_ColWebInCompression.Omega
                                , CUnts.GetUnit(EUnit.e_1), ResourceLoader.arr(47945), ResourceLoader.arr(48008)));
                            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(48041), fHaunchCompFlange_ColWebInCompression.F_CWC_Rd_constr
                                , CUnts.GetUnit(EUnit.eKiloNewton), ResourceLoader.arr(48080), ""));
                            // The bold value is the resistance already converted by L/h, which
                            // enters F_c_Rd.
                            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15199), fF_wc_Rd_constr
                                , CUnts.GetUnit(EUnit.eKiloNewton), ResourceLoader.arr(5705), "")).SetBold(true);

                            if (IsLowerBeamStiffener__1)
                            {
                                aOutput.IncHeadingLevel();
                                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(48139)));

                                // A required dimension below 0.001 (1 mm in metres) counts as no
                                // stiffener being needed, so a fixed text replaces the dimensions.
                                if (fHaunchCompFlange_ColWebInCompression.t_st_req < 0.001 || fHaunchCompFlange_ColWebInCompression.h_st_req < 0.001
                                   || fHaunchCompFlange_ColWebInCompression.a_st_req < 0.001)
                                {
                                    aOutput.AddText(CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(48242)));
                                }
                                else
                                {
                                    aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(48335),
                                        fHaunchCompFlange_ColWebInCompression.t_st_req, CUnts.GetUnit(EUnit.eMillimeter), ResourceLoader.arr(48372), ""));
                                    aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(48467),
                                        fHaunchCompFlange_ColWebInCompression.h_st_req, CUnts.GetUnit(EUnit.eMillimeter), ResourceLoader.arr(48504), ""));
                                    aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(48593),
                                        fHaunchCompFlange_ColWebInCompression.a_st_req, CUnts.GetUnit(EUnit.eMillimeter), ResourceLoader.arr(48634), ""));
                                }
                                aOutput.DecHeadingLevel();
                            }
                        }
                        else
                        {
                            aOutput.AddHeading(CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(3094)));
                            fBeamCompFlange.Output(aOutput, EOutputSection.eResults);
                        }

                        //column web
                        aOutput.DecHeadingLevel();
                        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(3238)));
                        aOutput.IncHeadingLevel();
                        // Writes one component report per calculated load case, in dictionary
                        // order, labelled with a one-based number and the load case name.
                        foreach (KeyValuePair<int, CColumnWebInShear_Cpnt> c_o in fColWebInShear)
                        {
                            aOutput.AddHeading(CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(3319))
                                + ResourceLoader.arr(3220) + (c_o.Key + 1) + ResourceLoader.arr(3233) + Lcs[c_o.Key].Name);
                            fColWebInShear[c_o.Key].Output(aOutput, EOutputSection.eResults);
                        }

                        foreach (KeyValuePair<int, CColumnWebInCompression_Cpnt> c_o in fColWebInCompression)
                        {
                            aOutput.AddHeading(CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(3368))
                                + ResourceLoader.arr(3220) + (c_o.Key + 1) + ResourceLoader.arr(3233) + Lcs[c_o.Key].Name);
                            fColWebInCompression[c_o.Key].Output(aOutput, EOutputSection.eResults);
                        }

                        foreach (KeyValuePair<int, CColumnWebInTension_Cpnt> c_o in fColWebInTension)
                        {
                            aOutput.AddHeading(CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(3429))
                                + ResourceLoader.arr(3220) + (c_o.Key + 1) + ResourceLoader.arr(3233) + Lcs[c_o.Key].Name);
                            fColWebInTension[c_o.Key].Output(aOutput, EOutputSection.eResults);
                        }
                        #endregion

                        #region result
                        ITable lTable;
                        // Writes a summary table of the components for each load case in Lcs.
                        foreach (int lLc in Lcs.Keys)
                        {
                            aOutput.AddHeading(CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(3616)) + ResourceLoader.arr(3220) + (lLc + 1));
                            lTable = aOutput.AddTable(6, CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(3533)));

                            // The stiffness factors are formatted with a millimetre unit alongside
                            // the resistances.
                            lTable.AddRow(new object[] { CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(15643))
                                , CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(3319))
                                , ResourceLoader.arr(3724), CUnts.GetFormattedValuePlusUnit(EUnit.eKiloNewton, F_Ed_w_to_act[lLc])
                                , ResourceLoader.arr(3761), CUnts.GetFormattedValuePlusUnit(EUnit.eMillimeter, fColWebInShear[lLc].KFactor) });

                            lTable.AddRow(new object[] { "", CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(3368))
                                , ResourceLoader.arr(3788), CUnts.GetFormattedValuePlusUnit(EUnit.eKiloNewton, F_wc__k1[lLc])
                                , ResourceLoader.arr(3825), CUnts.GetFormattedValuePlusUnit(EUnit.eMillimeter, fColWebInCompression[lLc].InitialStiffness) });

                            // The compression flange rows depend on whether the haunch component
                            // exists; the haunch row shows the raw web resistance before the L/h
                            // conversion.
                            if (Is_LowerHaunch__1)
                            {
                                lTable.AddRow(new object[] { CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(36341))
                                    , CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(36138))
                                    , ResourceLoader.arr(48727), CUnts.GetFormattedValuePlusUnit(EUnit.eKiloNewton, fHaunchCompFlange.F_Rd) });
                                lTable.AddRow(new object[] { "", CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(47508))
                                    , ResourceLoader.arr(48764), CUnts.GetFormattedValuePlusUnit(EUnit.eKiloNewton, fHaunchCompFlange_ColWebInCompression.F_CWC_Rd_constr) });
                            }
                            else
                            {
                                lTable.AddRow(new object[] { "", CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(3852))
                                    , ResourceLoader.arr(3915), CUnts.GetFormattedValuePlusUnit(EUnit.eKiloNewton, fF_add_Rd), ResourceLoader.arr(3952)
                                    , CUnts.GetFormattedValuePlusUnit(EUnit.eMillimeter, fBeamCompFlange.StiffnessCoefficient) });
                            }
                            lTable.AddRow(new object[] { "", CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(3979))
                                , ResourceLoader.arr(4038), CUnts.GetFormattedValuePlusUnit(EUnit.eKiloNewton, F_c_Rd[lLc]) });

                            lTable.AddRow();
                            lTable.AddRow(new object[] { CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(30153))
                                , CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(3429))
                                , ResourceLoader.arr(4309), CUnts.GetFormattedValuePlusUnit(EUnit.eKiloNewton, F_wt__k1[lLc])
                                , ResourceLoader.arr(4346), CUnts.GetFormattedValuePlusUnit(EUnit.eMillimeter, k_eff_k1) });

                            lTable.AddRow(new object[] { "", CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(4146))
                                , ResourceLoader.arr(4499), CUnts.GetFormattedValuePlusUnit(EUnit.eKiloNewton, F_Ed_com_frg[lLc]) });
                            lTable.AddRow(new object[] { "", CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(4234))
                                , ResourceLoader.arr(4532), CUnts.GetFormattedValuePlusUnit(EUnit.eMillimeter, fz) });

                            // A second table without header rows gives moment resistance and
                            // stiffness.
                            lTable = aOutput.AddTable(5, CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(48801)));
                            lTable.HeaderRowCount = 0;
                            lTable.AddRow(new object[] { CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(46850))
                                , ResourceLoader.arr(46815), CUnts.GetFormattedValuePlusUnit(EUnit.eKiloNewtonMeter, M_j_Rd[lLc])
                                , ResourceLoader.arr(4603), CUnts.GetFormattedValuePlusUnit(EUnit.eKiloNewtonMeterPerRad, F_Ed_FFG_j3[lLc]) });
                            // Two thirds of M_j_Rd is recomputed here and equals F_Ed_FFG_j.
                            lTable.AddRow(new object[] { CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(33879))
                                , ResourceLoader.arr(46926), CUnts.GetFormattedValuePlusUnit(EUnit.eKiloNewtonMeter, 2.0 / 3 * M_j_Rd[lLc])
                                , ResourceLoader.arr(4535), CUnts.GetFormattedValuePlusUnit(EUnit.eKiloNewtonMeterPerRad, F_Ed_FFG_CSI[lLc]) });
                        }
                        #endregion

                        aOutput.DecHeadingLevel();
                        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(5586)));
                        aOutput.IncHeadingLevel();

                        //shear of beam
                        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(5633)));
                        // The plain beam shear area is always shown; the effective area appears
                        // only when a haunch adds to it.
                        aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(48848), A_v_b,
                            CUnts.GetUnit(EUnit.eMeter2), ResourceLoader.arr(1), ""));

                        if (Is_LowerHaunch__1 || Is_UpperHaunch__1)
                        {
                            aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(48879), fA_v_eff,
                                CUnts.GetUnit(EUnit.eMeter2), ResourceLoader.arr(1), ""));
                        }
                        aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2794), fkwc_Vp_Rd,
                            CUnts.GetUnit(EUnit.eKiloNewton), ResourceLoader.arr(5705), "")).SetBold(true);

                        //web welds
                        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(48914)));
                        // The minimum is recomputed from the entered throats, so a Belgian raise
                        // of a_w_axis does not appear here.
                        aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2979), CMathHelper.MinValue(fa_w_b,
                            Is_LowerHaunch__1 ? a_w_LowerHaunch__1 : double.PositiveInfinity,
                            Is_UpperHaunch__1 ? a_w_UpperHaunch__1 : double.PositiveInfinity),
                            CUnts.GetUnit(EUnit.eMillimeter), ResourceLoader.arr(33685), ""));
                        aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(48959), fA_c,
                            CUnts.GetUnit(EUnit.eMillimeter), ResourceLoader.arr(48986), ""));
                        aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2794), fkwc_Np_Rd,
                            CUnts.GetUnit(EUnit.eKiloNewton), ResourceLoader.arr(5705), ResourceLoader.arr(5119))).SetBold(true);
                        aOutput.DecHeadingLevel();

                        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(81)));
                        // The first load case is shown because fV_Rd is the same for every load
                        // case.
                        aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2794), fV_Rd[Lcs.Keys[0]],
                            CUnts.GetUnit(EUnit.eKiloNewton), ResourceLoader.arr(5705), "")).SetBold(true);
                        // Three-column table of the two shear mechanisms and their governing
                        // minimum.
                        lTable = aOutput.AddTable(3, CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(221)));
                        lTable.AddRow(new object[] { CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(5633))
                            , ResourceLoader.arr(19866), CUnts.GetFormattedValuePlusUnit(EUnit.eKiloNewton, fkwc_Vp_Rd) });
                        lTable.AddRow(new object[] { CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(48914))
                            , ResourceLoader.arr(49023), CUnts.GetFormattedValuePlusUnit(EUnit.eKiloNewton, fkwc_Np_Rd) });
                        lTable.AddRow();
                        lTable.AddRow(new object[] { CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(5779))
                            , ResourceLoader.arr(2794), CUnts.GetFormattedValuePlusUnit(EUnit.eKiloNewton, fV_Rd[Lcs.Keys[0]]) });

                        // Groups the weld throat tables that follow under one id.
                        aOutput.SetGroupId(ResourceLoader.arr(39499));
                        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(49062)));
                        // Results history
                        lTable = aOutput.AddTable(4, CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(49103)));
                        // The first row holds the column headers.
                        lTable.HeaderRowCount = 1;
                        lTable.AddRow(new object[] {
                            ResourceLoader.arr(5187),
                            ResourceLoader.arr(2907),
                            ResourceLoader.arr(5235),
                            CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(36815)) });

                        // One row per load case, comparing the actual flange throat with the
                        // required throat and adding a check mark or a cross.
                        foreach (int lLc in Lcs.Keys)
                            lTable.AddRow(new object[] { ResourceLoader.arr(3694) + lLc
                                , CUnts.GetFormattedValuePlusUnit(EUnit.eMillimeter, fa_f_b)
                                , CUnts.GetFormattedValuePlusUnit(EUnit.eMillimeter, F_matt_Rd[lLc])
                                , fa_f_b >= F_matt_Rd[lLc]
                                    ? ResourceLoader.arr(39558) + CheckMark + ResourceLoader.arr(39573)
                                    : ResourceLoader.arr(39534) + BallotX + ResourceLoader.arr(39545) });
                        // The lower haunch flange throat is compared with the same required throat
                        // per load case.
                        if (Is_LowerHaunch__1)
                        {
                            lTable = aOutput.AddTable(4, CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(49150)));
                            lTable.HeaderRowCount = 1;
                            lTable.AddRow(new object[] {
                                ResourceLoader.arr(5187),
                                ResourceLoader.arr(49209),
                                ResourceLoader.arr(5235),
                                CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(36815)) });

                            foreach (int lLc in Lcs.Keys)
                                lTable.AddRow(new object[] { ResourceLoader.arr(3694) + lLc
                                    , CUnts.GetFormattedValuePlusUnit(EUnit.eMillimeter, a_f_LowerHaunch__1)
                                    , CUnts.GetFormattedValuePlusUnit(EUnit.eMillimeter, F_matt_Rd[lLc])
                                    , a_f_LowerHaunch__1 >= F_matt_Rd[lLc]
                                        ? ResourceLoader.arr(39558) + CheckMark + ResourceLoader.arr(39573)
                                        : ResourceLoader.arr(39534) + BallotX + ResourceLoader.arr(39545) });
                        }

                        // The upper haunch flange throat is compared with the same required throat
                        // per load case.
                        if (Is_UpperHaunch__1)
                        {
                            lTable = aOutput.AddTable(4, CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(49250)));
                            lTable.HeaderRowCount = 1;
                            lTable.AddRow(new object[] {
                                ResourceLoader.arr(5187),
                                ResourceLoader.arr(49209),
                                ResourceLoader.arr(5235),
                                CLng.TranslateString(CLng.EDest.e101, ResourceLoader.arr(36815)) });

                            foreach (int lLc in Lcs.Keys)
                                lTable.AddRow(new object[] { ResourceLoader.arr(3694) + lLc
                                    , CUnts.GetFormattedValuePlusUnit(EUnit.eMillimeter, a_f_UpperHaunch__1)
                                    , CUnts.GetFormattedValuePlusUnit(EUnit.eMillimeter, F_matt_Rd[lLc])
                                    , a_f_UpperHaunch__1 >= F_matt_Rd[lLc]
                                        ? ResourceLoader.arr(39558) + CheckMark + ResourceLoader.arr(39573)
                                        : ResourceLoader.arr(39534) + BallotX + ResourceLoader.arr(39545) });
                        }

                        // Base class results are appended after this joint's own results.
                        base.DoOutput(aOutput, EOutputSection.eResults);
                    }
        }
    }
}
