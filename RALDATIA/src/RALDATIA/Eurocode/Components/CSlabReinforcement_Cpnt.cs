/*
 * Computes slab reinforcement values for a composite joint: the minimum reinforcement area and,
 * for the Left joint configuration only, a maximum area with a pass/fail check and a Tow value. It
 * also computes the tension resistance F_SRT_Rd, the concrete edge resistance F_SLC_Rd and the
 * stiffness coefficients k_13 and k_13_c. Callers pass inputs through the SetData_ methods, which
 * copy section properties into private fields and mark their named data section. DoCalculate then
 * turns those fields into results and warnings, and DoOutput writes them to a report. DoCalculate
 * dereferences the beam section, so SetData_Beam must run before it, and DoOutput shows meaningful
 * values only after DoCalculate has run. Several results start as NaN and stay NaN when their
 * branch is skipped.
 */
using System;
using System.Linq;
using RALDATIA.Library.Units;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Language;
using FW.DocumentOutputLib;
using RALDATIA.Eurocode;

namespace RALDATIA.Eurocode.Components
{
    using RALDATIA.Library.Messages;
    using RALDATIA.Eurocode;
    using RALDATIA.Library.Language;
    using FW.DocumentOutputLib;
    using System.Drawing;

    /// <summary>
    /// Overrides the DoCalculate and DoOutput hooks of CComponent. Its fields hold both the copied
    /// inputs and the results, so the two hooks share state without passing parameters.
    /// </summary>
    [LanguageClassAttribute]
    public class CSlabReinforcement_Cpnt : CComponent
    {

        #region Local member declaration

        /// <summary>
        /// Design tension resistance of the reinforcement, A_s·f_y_s/γ_s; it is NaN until
        /// DoCalculate runs.
        /// </summary>
        public double F_SRT_Rd = double.NaN;
        /// <summary>
        /// Concrete resistance over b_eff_conn, 0.85·f_ck/γ_c·b_eff_conn·h_c_slab; it is NaN until
        /// DoCalculate runs.
        /// </summary>
        public double F_SLC_Rd = double.NaN;

        /// <summary>
        /// Divides the area in A_s_max and multiplies it in Tow; for k_s_r it is capped at 1 when
        /// it is larger.
        /// </summary>
        double beta; //bending moment coefficient

        /// <summary>
        /// The smaller of b_eff and b_fc + 0.7·h_fc, set in DoCalculate and reused by both F_SLC_Rd
        /// and k_13_c.
        /// </summary>
        public double b_eff_conn;

        /// <summary>
        /// Product of mK_slip and mK_s_r; it stays NaN until DoCalculate runs.
        /// </summary>
        public double k_13 = double.NaN;
        /// <summary>
        /// Stays NaN unless h_star is a number; only then does DoCalculate fill it and DoOutput
        /// print it.
        /// </summary>
        public double k_13_c = double.NaN;

        /// <summary>
        /// When true, DoOutput omits the detailing checks, the resistances and the k_13 block,
        /// while DoCalculate still computes everything.
        /// </summary>
        bool mForStiffnessOnly; //for stiffness only

        EN1993_App.CIH_Section mSupportingMember_Section;
        /// <summary>
        /// Copied from the supporting section's b. It is subtracted from b_eff for the Left
        /// configuration and also used in A_s_max, b_eff_conn and k_s_r.
        /// </summary>
        double b_fc; //supporting member --> b
        double h_fc; //supporting member --> h

        EN1993_App.CIH_Section mBeam_Section;

        EN1994_App.CSlab_Section mSlab_Section;

        /// <summary>
        /// NaN here means no value was given: it suppresses k_13_c in DoCalculate and the h* and
        /// k_13,c lines in DoOutput.
        /// </summary>
        double h_star;
        double f_ck; //concrete characteristic compressive cylinder strength

        double A_s; // tensile reinforcement area
        double f_y_s; // yield strength of the reinforcement
        double e_L;
        /// <summary>
        /// Set equal to e_L in SetData_Slab, so z_c/e_L in the alpha formula evaluates to 1 for any
        /// nonzero e_L.
        /// </summary>
        double z_c;
        int N_studs;
        double k_sc;

        double L_eff;
        double d_s;
        double h_s;

        double E_cm;
        double gamma_c;
        double gamma_s;

        bool mIsDoubleSidedJoint;

        /// <summary>
        /// Left selects the reduced width for A_sy_min, the A_s_max and Tow branch, and h_fc as the
        /// k_s_r dimension; every other value takes the alternative paths.
        /// </summary>
        EJointConfig2 mJointConfig; // to get the config of the supporting member

        double mM_Ed; //M_Ed --->Moment
        double mM_Ed_other; //M_Ed_other --->Moment

        double a_0;
        double b_eff;
        double A_sy_min;
        CCheckRes mCheck_A_sy_min;
        /// <summary>
        /// These stay NaN and null unless the configuration is Left, and DoOutput reads them only
        /// in that case.
        /// </summary>
        double A_s_max = double.NaN;
        CCheckRes mCheck_A_s_max;

        double alpha;
        double Tow = double.NaN;
        /// <summary>
        /// Slab height h minus h_ps from the slab section; this depth enters A_sy_min, A_s_max and
        /// F_SLC_Rd.
        /// </summary>
        double h_c_slab;
        double mK_s_r;
        double mK_slip;

        /// <summary>
        /// Set in DoCalculate when M_Ed is not positive or when beta exceeds 1, respectively. Each
        /// one adds an orange note to the output.
        /// </summary>
        bool mAngleUnlimited;
        bool mBetaLimited;

        #endregion


        #region Functions and Sub Calculations

        /// <summary>
        /// Registers the five named data sections. Their names must match the strings that the
        /// SetData_ methods pass to Set_DataSection.
        /// </summary>
        public CSlabReinforcement_Cpnt(string aName, string aCaption, CMessages aMessages)
            : base(aName, aCaption, aMessages)
        {
            Add_DataSection("General");
            Add_DataSection("SupportingMember");
            Add_DataSection("Beam");
            Add_DataSection("Slab");
            Add_DataSection("SafetyFactors");
        }
        #endregion

        #region Language

        /// <summary>
        /// Registers English/French text pairs. Each English key must match exactly the text later
        /// passed to TranslateString, such as "Asy,min" in DoCalculate.
        /// </summary>
        [LanguageInitMethodAttribute]
        static void Init_Language(CLanguage aLanguageBase)
        {
            aLanguageBase.AddTransStr("Tensile slab reinforcement within effective width", "Armature tendue de la dalle dans la largeur participante");
            aLanguageBase.AddTransStr("yield strength of the slab reinforcement", "limite d'élasticité de l'armature de la dalle");
            aLanguageBase.AddTransStr("used amount of reinforcement", "armature effective");
            aLanguageBase.AddTransStr("distance from bottom to neutral fiber of the steel beam under uniform temperature", "distance entre le bas et la fibre neutre de la poutre en acier sous température uniforme");
            aLanguageBase.AddTransStr("distance from center of reinforcement to neutral fiber", "distance entre le centre de l'armature et la fibre neutre");
            aLanguageBase.AddTransStr("A_cp, GTO_cp = Compression reinforcement (only in case of contra trapeze)", "A_cp, GTO_cp = Armature de compression (uniquement dans le cas de contre trapèze)");
            aLanguageBase.AddTransStr("Height of the plate required if a cavity is left in the plate", "Hauteur de la plaque nécessaire si une cavité est laissée dans la plaque");
            aLanguageBase.AddTransStr("combined tension resistance of slab reinforcement and part of decking within the effective width at SLS", "résistance en traction de l'armature de la dalle et d'une partie du bac dans la largeur participante à l'ELS");
            aLanguageBase.AddTransStr("shear capacity of longitudinal edge of the concrete slab at SLS", "résistance au cisaillement du bord longitudinal de la dalle en béton à l'ELS");
            aLanguageBase.AddTransStr("effective width under combined hogging moment and axial tension", "largeur participante sous moment négatif et traction combinés");
            aLanguageBase.AddTransStr("stiffness coefficient of the slab reinforcement", "coefficient de rigidité de l'armature de la dalle");
            aLanguageBase.AddTransStr("slip modulus of the connection (suppressing cracking)", "module de glissement de la connexion (fissuration empêchée)");
            aLanguageBase.AddTransStr("mean thickness of the solid slab under the ribs for calculating h_eff (see above)", "épaisseur moyenne de la dalle pleine sous les nervures pour le calcul de h_eff (voir ci-dessus)");
            aLanguageBase.AddTransStr("concrete secant modulus of elasticity", "module d'élasticité sécant du béton");
            aLanguageBase.AddTransStr("factor for effectiveness of the reinforcement (According to saw tooth theory or Nielsen (most probably))", "facteur d'efficacité de l'armature (selon la théorie en dents de scie ou Nielsen (très probablement))");
            aLanguageBase.AddTransStr("slip modulus of the connection", "module de glissement de la connexion");
            aLanguageBase.AddTransStr("for detailing rules", "pour les règles de construction");
            aLanguageBase.AddTransStr("equation 9.2", "équation 9.2");
            aLanguageBase.AddTransStr("equation 4.26", "équation 4.26");
            aLanguageBase.AddTransStr("Important: For double sided joints, taking the middle of the reinforcement (and not the middle of the spacing between both reinforcings) is conservative",
                                      "Important : pour les assemblages bilatéraux, prendre le milieu de l'armature (et non le milieu de l'espacement entre les deux armatures) est du côté de la sécurité");
            aLanguageBase.AddTransStr("Asy,min", "GTO,min");
            aLanguageBase.AddTransStr("Asy,max", "GTO,max");
            aLanguageBase.AddTransStr("The resistance of the reinforcement to carry the reaction force due to suspension", "Résistance du renforcement pour reprendre les efforts à la suspension");
            aLanguageBase.AddTransStr("Important: This part of the report is only relevant if this joint is connected to 2 truses", "Important : cette partie du rapport n'est pertinente que si cet assemblage est relié à 2 poutres");
            aLanguageBase.AddTransStr("4a. Steel shear resistance (Reinforcement)", "4a. Résistance au cisaillement de l'acier (armature)");
            aLanguageBase.AddTransStr("The minimum required reinforcement (for detailing rules) is not met: As,y = {0}", "L'armature minimale requise (règles de construction) n'est pas respectée : As,y = {0}");
            aLanguageBase.AddTransStr("GROESSERER GTO = {0}", "GTO PLUS GRAND = {0}");
            aLanguageBase.AddTransStr("4a. Skratchan Trennung", "4a. Séparation");
            aLanguageBase.AddTransStr("(Note: Only the maximum value of the bending moments is used for calculating the shear forces in the bolts due to the bending moment."
                                      + "Should both values differ therefore significatly, it could so happen, that the bolts are not well shared among all the bearing bolts.)",
                                      "(Remarque : seule la valeur maximale des moments fléchissants est utilisée pour calculer les efforts de cisaillement dans les boulons dus au moment fléchissant. "
                                      + "Si les deux valeurs diffèrent fortement, il se peut que les efforts ne soient pas bien répartis entre tous les boulons porteurs.)");
            aLanguageBase.AddTransStr("Important notice: the angle of the truss is unlimited (which is unrealistic, but somewhat conservative). "
                                      + "As a very small angle dominates, most of the force is then probably taken by the bearing bolts, hence fine.",
                                      "Remarque importante : l'angle de la poutre n'est pas limité (ce qui est irréaliste, mais plutôt du côté de la sécurité). "
                                      + "Comme un très petit angle domine, la plus grande partie de l'effort est alors probablement reprise par les boulons porteurs, ce qui convient.");
        }
        #endregion

        #region Set data

        /// <summary>
        /// Stores the moment coefficient, the joint type and both moments. In DoCalculate, M_Ed
        /// decides whether k_s_r uses beta (M_Ed &gt; 0) or the unlimited-angle case.
        /// </summary>
        public void SetData_General(double beta,
                                          bool IsDoubleSidedJoint,
                                            EJointConfig2 aJointConfig,
                                            double M_Ed, //bending moment from left beam
                                            double M_Ed_other, //bending moment from right beam
                                            bool aForStiffnessOnly)
        {

            this.beta = beta;

            this.mIsDoubleSidedJoint = IsDoubleSidedJoint;
            mForStiffnessOnly = aForStiffnessOnly;

            this.mJointConfig = aJointConfig;

            mM_Ed = M_Ed;
            mM_Ed_other = M_Ed_other;

            Set_DataSection("General");
        }

        /// <summary>
        /// Besides the reference, only the width b and height h of the supporting section are kept
        /// for later formulas.
        /// </summary>
        public void SetData_SupportingMember(EN1993_App.CIH_Section aSupportingMember_Section)
        {
            mSupportingMember_Section = aSupportingMember_Section;
            b_fc = aSupportingMember_Section.b;
            h_fc = aSupportingMember_Section.h;

            Set_DataSection("SupportingMember");
        }

        /// <summary>
        /// The beam section's I_yy feeds k_slip, so this setter must be called before DoCalculate.
        /// </summary>
        public void SetData_Beam(EN1993_App.CIH_Section Beam_Section)
        {
            mBeam_Section = Beam_Section;
            Set_DataSection("Beam");
        }

        /// <summary>
        /// Copies the slab properties into fields; h_star may be NaN to skip the k_13_c calculation
        /// and its output.
        /// </summary>
        public void SetData_Slab(EN1994_App.CSlab_Section Slab_Section,
                                 double h_star,
                                 double d_s, double h_s)
        {
            mSlab_Section = Slab_Section;
            this.h_star = h_star;
            this.d_s = d_s;
            this.h_s = h_s;

            a_0 = Slab_Section.a_0;
            // Example: h = 130 and h_ps = 60 give h_c_slab = 70.
            h_c_slab = Slab_Section.h - Slab_Section.h_ps;
            f_ck = Slab_Section.f_ck;
            e_L = Slab_Section.e_L;
            // Taking z_c equal to e_L fixes alpha in DoCalculate at atan(1.35·0.8).
            z_c = e_L;

            A_s = Slab_Section.A_s;
            f_y_s = Slab_Section.f_y_s;
            b_eff = Slab_Section.b_eff;

            N_studs = Slab_Section.N_studs;
            k_sc = Slab_Section.k_sc;
            L_eff = Slab_Section.L_eff;

            E_cm = Slab_Section.E_c;

            Set_DataSection("Slab");
        }

        /// <summary>
        /// γ_c divides f_ck in A_s_max and F_SLC_Rd, and γ_s divides f_y_s in A_s_max and F_SRT_Rd.
        /// </summary>
        public void SetData_SafetyFactors(double gamma_c,
                                          double gamma_s)
        {
            this.gamma_c = gamma_c;
            this.gamma_s = gamma_s;


            Set_DataSection("SafetyFactors");
        }

        #endregion
        #region Calculation
        /// <summary>
        /// Reads only the fields filled by the SetData_ methods and writes the result fields that
        /// DoOutput prints. Steps run in dependency order: k_s_r before k_slip, and both before
        /// k_13.
        /// </summary>
        protected override void DoCalculate()
        {
            // Minimum detailing area is 0.004·h_c_slab·width, and Left removes the supporting
            // width b_fc from b_eff. Example: h_c_slab = 70, b_eff = 1000 and b_fc = 200 give 224
            // for Left and 280 otherwise.
            if (this.mJointConfig != EJointConfig2.Left)
                A_sy_min = 0.004 * h_c_slab * (b_eff - 0);
            else
            {
                A_sy_min = 0.004 * h_c_slab * (b_eff - b_fc);
            }

            // Passes when the used area A_s is at least A_sy_min; the result object is kept so
            // DoOutput can print it in green or red.
            mCheck_A_sy_min = new CCheckRes("min char. reinforcement required for detailing rules",
                                        "",
                                        A_s, //used area of reinforcement
                                        "GTO,min",
                                        A_sy_min,
                                        CUnts.GetUnit(EUnit.mm2),
                                        A_s >= A_sy_min,
                                        RALDATIA.Library.Language.CLng.TranslateString(CLng.EDest.Output, "Asy,min"),
                                        "calculated value",
                                        ""
                                        );
            // A failed check only adds a warning message with the required area, and the
            // calculation continues.
            if (!mCheck_A_sy_min.Passed)
            {
                CMsg msg = fMessages.AddMsg(new CMsg(EMsgType.Warning, //MsgType
                                                         EDataMsgOrigin.Eurocode, //MsgOrigin
                                                         null,
                                                         RALDATIA.Library.Language.CLng.TranslateString(CLng.EDest.Output, "The minimum required reinforcement (for detailing rules) is not met: As,y = {0}"),
                                                         new object[] { CUnts.GetFormattedValuePlusUnit(EUnit.mm2, A_sy_min) }  //parameter
                                                         ));
            }

            // The upper limit and Tow apply only to Left. For other configurations, A_s_max and
            // Tow stay NaN and mCheck_A_s_max stays null.
            if (this.mJointConfig == EJointConfig2.Left)
            {
                // Example: f_ck = 30, γ_c = 1.5, b_fc = 200, h_c_slab = 70, beta = 1, f_y_s = 500
                // and γ_s = 1.15 give 1.1·17·200·70/434.78 ≈ 602.1 mm².
                A_s_max = 1.1 * (0.85 * f_ck / gamma_c) * b_fc * h_c_slab / beta / (f_y_s / gamma_s);

                mCheck_A_s_max = new CCheckRes("Cross section check",
                                        "",
                                        A_s, //used area of reinforcement
                                        "GTO,used",
                                        A_s_max,
                                        CUnts.GetUnit(EUnit.mm2),
                                        A_s <= A_s_max,
                                        RALDATIA.Library.Language.CLng.TranslateString(CLng.EDest.Output, "Asy,max"),
                                        "",
                                        ""
                                        );
                // As with the minimum check, exceeding the limit adds only a warning that quotes
                // A_s_max.
                if (!mCheck_A_s_max.Passed)
                {
                    CMsg msg = fMessages.AddMsg(new CMsg(EMsgType.Warning, //MsgType
                                                             EDataMsgOrigin.Eurocode, //MsgOrigin
                                                             null,
                                                             RALDATIA.Library.Language.CLng.TranslateString(CLng.EDest.Output, "GROESSERER GTO = {0}"),
                                                             new object[] { CUnts.GetFormattedValuePlusUnit(EUnit.mm2, A_s_max) }  //parameter
                                                             ));
                }

                // Because z_c equals e_L, the argument is 1.35·0.8 = 1.08, so alpha ≈ 0.824 rad
                // and tan(alpha) = 1.08.
                alpha = System.Math.Atan(1.35 * (z_c / e_L - 0.2));
                // Double-sided joints take half. Example: A_s = 500 and beta = 1 give Tow ≈ 463.0
                // single-sided and ≈ 231.5 double-sided.
                Tow = (mIsDoubleSidedJoint ? 0.5 : 1) * beta * A_s / System.Math.Tan(alpha);
            }



            // Computed for every configuration. Example: A_s = 500, f_y_s = 500 and γ_s = 1.15
            // give about 217,391.
            F_SRT_Rd = A_s * f_y_s / gamma_s;
            // Example: b_fc = 200 and h_fc = 300 give 410, which is below b_eff = 1000, so 410 is
            // used.
            b_eff_conn = System.Math.Min(b_eff, b_fc + 0.7 * h_fc);
            // With 0.85·30/1.5 = 17, b_eff_conn = 410 and h_c_slab = 70, this gives 487,900.
            F_SLC_Rd = 0.85 * f_ck / gamma_c * b_eff_conn * h_c_slab;


            // Only a positive M_Ed uses beta; a zero, negative or NaN M_Ed takes the else branch.
            if (mM_Ed > 0)
            {
                if (beta <= 1)
                {
                    // For Left joints the supporting height h_fc is passed as the dimension, and
                    // otherwise the width b_fc.
                    mK_s_r = EN1994_1_1.k_s_r(A_s, this.mJointConfig == EJointConfig2.Left ? h_fc : b_fc, beta, mIsDoubleSidedJoint, mM_Ed, mM_Ed_other);
                }
                else
                {
                    //limit to 1
                    mK_s_r = EN1994_1_1.k_s_r(A_s, this.mJointConfig == EJointConfig2.Left ? h_fc : b_fc, 1.0, mIsDoubleSidedJoint, mM_Ed, mM_Ed_other);
                    // This flag makes DoOutput print the note about using only the maximum bending
                    // moment.
                    mBetaLimited = true;
                }
            }
            else
            {
                // Passes beta 0 with a NaN moment and a zero other moment, then raises
                // mAngleUnlimited, which adds the unlimited-angle note to the report.
                mK_s_r = EN1994_1_1.k_s_r(A_s, this.mJointConfig == EJointConfig2.Left ? h_fc : b_fc, 0.0, mIsDoubleSidedJoint, double.NaN, 0);
                mAngleUnlimited = true;
            }

            // Needs mK_s_r, so it must follow the branch above. mBeam_Section must already be set
            // by SetData_Beam, or reading I_yy throws.
            mK_slip = EN1994_1_1.k_slip(EN1994_1_1.E_s, A_s, 2.1e+11,
                                                    mBeam_Section.I_yy, mK_s_r, N_studs, k_sc, L_eff, d_s, h_s);

            // The stiffness coefficient is the product of the two factors, so a NaN in either one
            // makes k_13 NaN.
            k_13 = mK_slip * mK_s_r;

            // Only a numeric h_star yields k_13_c, computed as
            // E_cm·√(b_eff_conn·h_star)/1.275/2.1e11. Example: 33000·√(410·60)/1.275/2.1e11 ≈
            // 1.93e-5.
            if (!double.IsNaN(h_star))
            {
                k_13_c = E_cm * System.Math.Sqrt(b_eff_conn * h_star) / 1.275 / 2.1e+11;
            }


        }
        #endregion
        #region Output
        /// <summary>
        /// Writes output only for the Results section, and any other section produces nothing. All
        /// values come from the latest DoCalculate.
        /// </summary>
        protected override void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection)
        {
            if (aOutputSection == EOutputSection.Results)
            {
                // The component's messages, including any warnings added in DoCalculate, are
                // written first under this heading.
                fMessages.Output(aOutput, "3.13 applied load on the slab");


                // The detailing and resistance block is skipped when the component was set up for
                // stiffness only.
                if (!mForStiffnessOnly)
                {
                    // Single-sided Left joints get an orange note that this part only matters when
                    // two members are connected.
                    if (!mIsDoubleSidedJoint && this.mJointConfig == EJointConfig2.Left)
                    {
                        aOutput.AddText(RALDATIA.Library.Language.CLng.TranslateString(CLng.EDest.Output, "Important: This part of the report is only relevant if this joint is connected to 2 truses")).SetColor(System.Drawing.Color.Orange);
                    }

                    aOutput.AddText(RALDATIA.Library.Language.CLng.TranslateString(CLng.EDest.Output, "4a. Steel shear resistance (Reinforcement)")).SetColor(System.Drawing.Color.Orange);

                    aOutput.AddText(CDoubleRes.ToOutputStr("GTO, min", A_sy_min,
                                                             CUnts.GetUnit(EUnit.mm2),
                                                             "for detailing rules",
                                                             "calculated value"));


                    IContentElement helper = aOutput.AddText(mCheck_A_sy_min.ToLongString(CLng.EDest.Output)).SetColor(mCheck_A_sy_min.Passed ? System.Drawing.Color.Green : System.Drawing.Color.Red).SetDistanceAfter(4);

                    // A_s_max, its check and Tow exist only for Left, matching the branch in
                    // DoCalculate, so mCheck_A_s_max is never read while it is null.
                    if (this.mJointConfig == EJointConfig2.Left)
                    {
                        IText helper5 = aOutput.AddText(CDoubleRes.ToOutputStr("GTO, used", A_s_max,
                                                                                      CUnts.GetUnit(EUnit.mm2),
                                                                                      "equation 9.2",
                                                                                      "valeur réelle"));
                        IContentElement helper6 = aOutput.AddText(mCheck_A_s_max.ToLongString(CLng.EDest.Output)).SetColor(mCheck_A_s_max.Passed ? System.Drawing.Color.Green : System.Drawing.Color.Red).SetDistanceAfter(4);


                        IText helper7 = aOutput.AddText(RALDATIA.Library.Language.CLng.TranslateString(CLng.EDest.Output, "4a. Skratchan Trennung")).SetColor(System.Drawing.Color.Orange);

                        aOutput.AddText(CDoubleRes.ToOutputStr("Tow", Tow,
                                                                              CUnts.GetUnit(EUnit.mm2),
                                                                              "equation 4.26",
                                                                              "valeur réelle"));

                    }

                    // Prints beta as stored, not the value capped at 1 that k_s_r used when beta
                    // exceeded 1.
                    aOutput.AddText(CDoubleRes.ToOutputStr("β", beta,
                                                            CUnts.GetUnit(EUnit.NoUnit),
                                                            "Bending Moment Coefficient for EC (for double sided joints: sum of both reinforcement areas times beta is used as As)",
                                                            "this is unsigned"));


                    IText helper3 = aOutput.AddText(CDoubleRes.ToOutputStr("A_s", A_s,
                                                             CUnts.GetUnit(EUnit.mm2),
                                                             "Tensile slab reinforcement within effective width",
                                                             ""));

                    aOutput.AddText(CDoubleRes.ToOutputStr("f_y,k", f_y_s,
                                        CUnts.GetUnit(EUnit.MPa),
                                        "yield strength of the slab reinforcement",
                                        ""));

                    IText helper4 = aOutput.AddText(CDoubleRes.ToOutputStr("γ_s", gamma_s,
                                        CUnts.GetUnit(EUnit.NoUnit),
                                        "safety factor of the reinforcing steel",
                                        ""));

                    aOutput.AddText(CDoubleRes.ToOutputStr("e_L", e_L,
                                        CUnts.GetUnit(EUnit.mm),
                                        "distance from bottom to neutral fiber of the steel beam under uniform temperature",
                                        ""));

                    // The side note on z_c is translated, while most other descriptions are passed
                    // as plain text.
                    IText helper2 = aOutput.AddText(CDoubleRes.ToOutputStr("z_c", z_c,
                                                                            CUnts.GetUnit(EUnit.mm),
                                                                            "distance from center of reinforcement to neutral fiber",
                                                                            RALDATIA.Library.Language.CLng.TranslateString(CLng.EDest.Output, "Important: For double sided joints, taking the middle of the reinforcement (and not the middle of the spacing between both reinforcings) is conservative")));
                }

                // b_eff_conn and E_cm are printed in every run, including stiffness-only runs.
                IText helper9 = aOutput.AddText(CDoubleRes.ToOutputStr("b_eff,conn", b_eff_conn,
                                                                        CUnts.GetUnit(EUnit.mm),
                                                                        "effective width under combined hogging moment and axial tension",
                                                                        " (according to Aribert and Leskela, factor for critical width of tension zone)"));

                IText helper10 = aOutput.AddText(CDoubleRes.ToOutputStr("E_cm", E_cm,
                                                                        CUnts.GetUnit(EUnit.MPa),
                                                                        "concrete secant modulus of elasticity",
                                                                        ""));

                // h* appears only when a numeric h_star was supplied through SetData_Slab.
                if (!double.IsNaN(h_star))
                {
                    aOutput.AddText(CDoubleRes.ToOutputStr("h*", h_star,
                                                            CUnts.GetUnit(EUnit.mm),
                                                            "mean thickness of the solid slab under the ribs for calculating h_eff (see above)",
                                                            ""));
                }


                // Resistances, the warning notes and the k_13 chain are hidden for stiffness-only
                // runs.
                if (!mForStiffnessOnly)
                {
                    IText helper20 = aOutput.AddText(CDoubleRes.ToOutputStr("F_SRT,Rd", F_SRT_Rd,
                                                                           CUnts.GetUnit(EUnit.kN),
                                                                           "combined tension resistance of slab reinforcement and part of decking within the effective width at SLS",
                                                                           "Important: Should be compared to the design value of the tensile force in the slab in the sections in which the reinforcement is terminated (within b_eff) or at a join in the beam or haunch in the slab")).SetBold(true);

                    IText helper21 = aOutput.AddText(CDoubleRes.ToOutputStr("F_SLC,Rd", F_SLC_Rd,
                                                                              CUnts.GetUnit(EUnit.kN),
                                                                              "shear capacity of longitudinal edge of the concrete slab at SLS",
                                                                              "")).SetBold(true);

                    // These notes mirror the flags set in DoCalculate: beta capped at 1, or M_Ed
                    // not positive.
                    if (mBetaLimited)
                    {
                        IContentElement helper23 = aOutput.AddText(RALDATIA.Library.Language.CLng.TranslateString(CLng.EDest.Output, "(Note: Only the maximum value of the bending moments is used for calculating the shear forces in the bolts due to the bending moment."
                            + "Should both values differ therefore significatly, it could so happen, that the bolts are not well shared among all the bearing bolts.)")).SetColor(System.Drawing.Color.Orange).SetDistanceBefore(3);
                    }
                    if (mAngleUnlimited)
                    {
                        IContentElement helper26 = aOutput.AddText(RALDATIA.Library.Language.CLng.TranslateString(CLng.EDest.Output, "Important notice: the angle of the truss is unlimited (which is unrealistic, but somewhat conservative). "
                            + "As a very small angle dominates, most of the force is then probably taken by the bearing bolts, hence fine.")).SetColor(System.Drawing.Color.Orange).SetDistanceBefore(3);
                    }

                    // Prints mK_s_r, the factor from which k_slip and k_13 were computed.
                    IText helper27 = aOutput.AddText(CDoubleRes.ToOutputStr("k_s,r", mK_s_r,
                                                                            CUnts.GetUnit(EUnit.mm),
                                                                            "factor for effectiveness of the reinforcement (According to saw tooth theory or Nielsen (most probably))",
                                                                            " (sometimes I set it on purpose to wrong values for testing and documentation; so please verify)"));
                    IText helper28 = aOutput.AddText(CDoubleRes.ToOutputStr("k_slip", mK_slip,
                                                                                  CUnts.GetUnit(EUnit.NoUnit),
                                                                                  "slip modulus of the connection",
                                                                                  " (according to Aribert)"));
                    IText helper29 = aOutput.AddText(CDoubleRes.ToOutputStr("k_13", k_13,
                                                                        CUnts.GetUnit(EUnit.StiffnessCoefficient),
                                                                        "stiffness coefficient of the slab reinforcement",
                                                                        " (according to Aribert)")).SetBold(true);

                }

                // Printed whenever h_star is numeric, independent of mForStiffnessOnly.
                if (!double.IsNaN(h_star))
                {
                    IText helper30 = aOutput.AddText(CDoubleRes.ToOutputStr("k_13,c", k_13_c,
                                                                        CUnts.GetUnit(EUnit.StiffnessCoefficient),
                                                                        "slip modulus of the connection (suppressing cracking)",
                                                                        " (according to Aribert and Leskela, factor for critical width of tension zone)")).SetBold(true);
                }


            }
        }
        #endregion
    }
}
