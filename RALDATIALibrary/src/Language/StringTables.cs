/*
 * Declares tables of static read-only strings whose values are set at run time. Each table's
 * static constructor hands its type and a naming rule to CStringTable.Fill, which writes the
 * placeholder built from each public static string field's name into that field. A static
 * constructor runs before the first read of any member of its table, so a listed field is filled
 * before any caller reads it. lng keeps only the number from its member names, while the other
 * tables keep the whole name. The strings serve as keys: passed to CLng, one comes back as the
 * current language's translation or unchanged.
 */
namespace RALDATIA.Library.Language
{
    /// <summary>
    /// Hidden string table: each member holds the placeholder of its id, "TXT-&lt;id&gt;" (the
    /// id space of StringResources); the texts are not decoded.
    /// </summary>
    public static class lng
    {
        /// <summary>
        /// Only the id goes into the placeholder. Members with the same words after their id still
        /// get different values because their ids differ: _88995_2xn, _89100_2xn and _89236_2xn
        /// hold TXT-88995, TXT-89100 and TXT-89236.
        /// </summary>
        public static readonly string _15893_Haunch_Upper_Flange_Distance_mwr_mhr, _15982_Haunch_Lower_Flange_Distance_mwr_mhr, _16028_Shear_Force_Design_Value_Vhd, _16088_Moment_Design_Value_Mhd, _16148_Compressive_Force_Design_Value_Nhc_Ed, _16182_Moment_Design_Value_at_Interface_Beam_Haunch;
        public static readonly string _16195_Sym, _17142_Single_Row_of_Bolts__H2, _17518_End_Plate__Distance_a, _17568_End_Plate__Distance_b, _17915_Reduced_Bolt_Spacing__Formula, _18008_Reduction_Factor__Formula;
        public static readonly string _18062_Resistance__Formula, _18116_Width_of_End_Plate_but_not_Exceeding, _20383_Sym, _20616_Sym, _20713_Sym, _30796_Text;
        public static readonly string _30948_Sym, _31033_Stiffness_Coefficient, _31923_Beam, _32004_Slenderness, _3202_Sym, _32108_Reduction_Factor;
        public static readonly string _32670_Weighting_Coefficient_Omega, _33698_Stiffener, _36255_Stiffener_Thickness, _36407_Stiffenerheight, _36547_Stiffener_Weld, _36697_None;
        public static readonly string _39029_Bearing, _40655_Sym, _45609_Text, _45728_Mpl, _52236_Result, _52273_k__3;
        public static readonly string _52300_2Row, _57298_Sym, _58656_Sym, _58659_Sym, _58689_Sym, _58916_k__5_3;
        public static readonly string _79023_Sym, _80249_Contribution_of_Bolts, _80428_Sym, _80689_Sym, _80718_to_Edge, _80793_Sym;
        public static readonly string _81002_Text, _81729_Column_Web_in_Shear, _81838_Column_Web_in_Shear_for_, _85164_Column_Web_in_Compression, _85271_Column_Web_Panel_in_Shear, _85366_Upper_Beam;
        public static readonly string _85479_Lower_Beam, _85582_Lower_Flange, _85773_F__T_Rd__i___BP__X_, _85812_Tension_Force_Component_in_Bolt_Ro, _85892_Welds_for_Row__X_, _85934_h__z_i___BP__X_;
        public static readonly string _85965_Lever_Arm_of_Bolt_Row, _86190_Group_of_Bolt_Rows, _86507_Sym, _86542_Summation_of_Fti__Rd_hi, _86618_Sym, _86653_Fti;
        public static readonly string _86731_Sym, _87606_Dimensioning, _87654_Text, _87705_Text, _87754_Text, _87811_Text;
        public static readonly string _87876_Bolt_Pattern, _87915_Weld_Sizes, _87942_Sym, _87969_Flange, _88014_Sym, _88041_Web;
        public static readonly string _88080_Sym, _88111_Sym, _88142_Calculation_Method_for_Design_for_Combined_Lo, _88173_Alternative_Method, _88222_Loading_on_LHS, _88267_Loading_on_RHS;
        public static readonly string _88312_Text, _88315_Beams___Column_Flange, _88352_Sym, _88379_Haunch_Width, _88440_Sym, _88481_Sym;
        public static readonly string _88520_Beam_with_Constant_Thickness, _88579_Sym, _88616_Sym, _88653_Sym, _88694_Flange__Beam, _88769_2Sp;
        public static readonly string _88778_BP, _88783_Column_Web_in_Tension, _88834_Row, _88871_, _88874_End_Plate_in_Bending, _88939_1Row;
        public static readonly string _88968_k__4, _88995_2xn, _89002_BPs___1___BP_X_Y, _89047_Column_Web_in_Tension, _89100_2xn, _89109_End_Plate_in_Bending;
        public static readonly string _89166_Beams___Web, _89221_2Beam, _89236_2xn, _89251_Flange_Checks, _89318_Text, _89351_Flange_Checks_;
        public static readonly string _89434_Flange_Checks_for_Right_Hand_Connection, _89517_Upper_Flange___Lower_Haunch, _89848_Bolt_Rows, _89881_N__2, _89914_N__4, _89947_k__10_4Bolt_ext;
        public static readonly string _89984_F__PlB_Rd__BP__X_, _90029_F__BWT_Rd__BP__X_, _90074_beff__1_Beam, _90101_F__CWT_Rd__BP__X_, _90146_F__PlB_Rd__BP__X_, _90191_Note_Empirical_Factor_GenMR_Generally_1Row;
        public static readonly string _90274_Sym, _90315_Haunch_Checks, _90342_Bolt_Pattern, _90389_Fhwti___Row__X_, _90430_in_Row__X_, _90501_Haunch_Loading;
        public static readonly string _90558_Bearing, _90623_Beams, _90690_Sym, _90723_Beams, _90772_Sym, _90805_Reduced_Area;
        public static readonly string _90850_Sym, _90891_Single_Intermediate_Line, _90942_of_Shear_Force_Transferred_via_Welds, _90985_Sym, _91018_Sym, _91051_Sym;
        public static readonly string _91092_Sym, _91125_Sym, _91158_Sym, _91199_Sym, _91232_Sym, _91265_Sym;
        public static readonly string _91306_Sym, _91339_Sym, _91372_Sym, _91413_SET_and_Beam_in_Compression_Too_Short_but_Column_at_Top, _91488_Result__Along_Column_Face, _91527_Flange_1;
        public static readonly string _91578_Flange, _91607_1Lower_Flange, _91664_Flanges, _91721_Web, _91766_Web, _91799_Sym;
        public static readonly string _91832_Lower_Haunch, _91897_Sym, _91930_Upper_Haunch, _91995_Sym, _92022_Web_Just_Above_Lower_Flange, _92059_Valid_for_Both_Rotation_for_Double_Sided_Co;
        public static readonly string _92098__Stiffeners_are_Inclined_at_an_Angle, _92113_Text, _92148_Sym, _92183_Text, _92250_Sym, _92285_Text;
        public static readonly string _92352_Sym, _92383_Web_Just_Between_Lower_and_Upper_Flange, _92422_Sym, _92465_Column_Web_in_Shear_on_RHS_, _92506_Column_Web_in_Shear_on_RHS_for_, _92581_Welds_for_Row__X_to_Y;
        public static readonly string _92626_Valid_for_Both_Rotation_for_Double_Sided_Co, _92663_Result;

        static lng()
        {
            // Splitting _15893_Haunch_Upper_Flange_Distance_mwr_mhr on '_' gives an empty first
            // element, because the name starts with '_', then "15893", then the words, so element
            // 1 is the id and the member holds "TXT-15893". _88871_ splits into "", "88871" and
            // "", and holds "TXT-88871". A name with no underscore gives a single element, so [1]
            // throws inside the static constructor and every later use of lng fails with a
            // TypeInitializationException. A name that does not start with '_' would yield its
            // second word instead of an id.
            CStringTable.Fill(typeof(lng), aName => "TXT-" + aName.Split('_')[1]);
        }
    }

    /// <summary>
    /// Hidden string table: each member holds its own name as placeholder.
    /// </summary>
    public static class LanguageData
    {
        /// <summary>
        /// After the static constructor each of these holds exactly its own field name: NatAnnex
        /// holds "NatAnnex" and Utli holds "Utli". Handed to CLng, a name with no translation in
        /// the current language comes back as that same name.
        /// </summary>
        public static readonly string EN1993_1_8_10_Name, EN1993_1_8_3_8_Name, EN1993_1_8_6_2_6_1_NotSupported, EN1993_1_8_6_2_7_2_TableText_Name, EN1993_1_8_6_2_7_3_CheckInText_Name, EN1993_1_8_6_2_7_3_CheckWebPlateWeldSufficientlyThick_DueToBuckling_Name;
        public static readonly string EN1993_1_8_6_2_7_3_LBBEC3_3, EN1993_1_8_6_2_7_3_NotSupported, EN1993_1_8_6_2_7_3_t_s_Name, EN1993_1_8_A_vc_add_DispName, EN1993_1_8_A_vc_add_Name, EN1993_1_8_AlphaDirectional_DispName;
        public static readonly string EN1993_1_8_AlphaDirectional_Name, EN1993_1_8_AlphaPerpendToLoadDir_DispName, EN1993_1_8_AlphaPerpendToLoadDir_Name, EN1993_1_8_AlphaV_DispName, EN1993_1_8_AlphaV_Name, EN1993_1_8_Alpha_DispName;
        public static readonly string EN1993_1_8_Alpha_Name, EN1993_1_8_B_p_Rd_DispName, EN1993_1_8_B_p_Rd_Name, EN1993_1_8_CheckShearPlusTension_DispName, EN1993_1_8_CheckShearPlusTension_Name, EN1993_1_8_CheckShear_DispName;
        public static readonly string EN1993_1_8_CheckShear_Name, EN1993_1_8_CheckTension_DispName, EN1993_1_8_CheckTension_Name, EN1993_1_8_EBoltClass_NotSupported, EN1993_1_8_F_Mode_1_Rd_DispName, EN1993_1_8_F_Mode_1_Rd_Name;
        public static readonly string EN1993_1_8_F_Mode_2_Rd_DispName, EN1993_1_8_F_Mode_2_Rd_Name, EN1993_1_8_F_Mode_3_Rd_DispName, EN1993_1_8_F_Mode_3_Rd_Name, EN1993_1_8_F_Mode_Rd_Name, EN1993_1_8_F_b_Rd_DispName;
        public static readonly string EN1993_1_8_F_b_Rd_Name, EN1993_1_8_F_c_wc_Rd_DispName, EN1993_1_8_F_c_wc_Rd_Name, EN1993_1_8_F_t_Rd_DispName, EN1993_1_8_F_t_Rd_Name, EN1993_1_8_F_t_wc_Rd_DispName;
        public static readonly string EN1993_1_8_F_t_wc_Rd_Name, EN1993_1_8_F_v_Rd_DispName, EN1993_1_8_F_v_Rd_Name, EN1993_1_8_GammaM3_DispName, EN1993_1_8_GammaM3_Name, EN1993_1_8_GammaM3ser_DispName;
        public static readonly string EN1993_1_8_GammaM3ser_Name, EN1993_1_8_K_2_DispName, EN1993_1_8_K_2_Name, EN1993_1_8_K_DispName, EN1993_1_8_K_Name, EN1993_1_8_L_b_DispName;
        public static readonly string EN1993_1_8_L_b_Name, EN1993_1_8_L_eff_1_DispName, EN1993_1_8_L_eff_1_Name, EN1993_1_8_L_eff_2_DispName, EN1993_1_8_L_eff_2_Name, EN1993_1_8_L_eff_3_DispName;
        public static readonly string EN1993_1_8_L_eff_3_Name, EN1993_1_8_L_eff_c_DispName, EN1993_1_8_L_eff_c_Name, EN1993_1_8_L_eff_cp_DispName, EN1993_1_8_L_eff_cp_Name, EN1993_1_8_L_eff_e_stern_DispName;
        public static readonly string EN1993_1_8_L_eff_e_stern_Name, EN1993_1_8_L_eff_nc_DispName, EN1993_1_8_L_eff_nc_Name, EN1993_1_8_L_eff_ungeneralised_DispName, EN1993_1_8_L_eff_ungeneralised_Name, EN1993_1_8_Lambda_p_DispName;
        public static readonly string EN1993_1_8_Lambda_p_Name, EN1993_1_8_M_j_Rd_min_DispName, EN1993_1_8_M_j_Rd_min_Name, EN1993_1_8_Omega_01_DispName, EN1993_1_8_Omega_01_Name, EN1993_1_8_Omega_02_DispName;
        public static readonly string EN1993_1_8_Omega_02_Name, EN1993_1_8_Omega_DispName, EN1993_1_8_Omega_Interpol_NotSupported, EN1993_1_8_Omega_Name, EN1993_1_8_Rho_DispName, EN1993_1_8_Rho_Name;
        public static readonly string EN1993_1_8_S_j_pinned_DispName, EN1993_1_8_S_j_pinned_Name, EN1993_1_8_S_j_rigid_DispName, EN1993_1_8_S_j_rigid_Name, EN1993_1_8_V_wp_Rd_DispName, EN1993_1_8_V_wp_Rd_Name;
        public static readonly string EN1993_1_8_V_wp_add_Rd_DispName, EN1993_1_8_V_wp_add_Rd_Name, EN1993_1_8_WebPlateSteelgradSufficientlyHigh_CheckText_Name, EN1993_1_8_WebPlateSteelgradeSufficientlyHigh_DispName, EN1993_1_8_WebPlateSteelgradeSufficientlyHigh_Name, EN1993_1_8_WebPlateWeldSufficientlyThick_CheckText_Name;
        public static readonly string EN1993_1_8_WebPlateWeldSufficientlyThick_DueToBuckling_CheckText_Name, EN1993_1_8_WebPlate_b_s_CheckText_Name, EN1993_1_8_WebPlate_b_s_Name, EN1993_1_8_WebPlate_t_s_CheckText_Name, EN1993_1_8_WebPlate_t_s_Name, EN1993_1_8_b_eff_c_wc_DispName;
        public static readonly string EN1993_1_8_b_eff_c_wc_Name, EN1993_1_8_betaLf_DispName, EN1993_1_8_betaLf_Name, EN1993_1_8_d_to_t_w_Name, EN1993_1_8_greaterequal, EN1993_1_8_k_wp_DispName;
        public static readonly string EN1993_1_8_k_wp_Name, EN1993_1_8_smallerequal, EN1993_1_8_t_wc_eff_c_DispName, EN1993_1_8_t_wc_eff_c_Name, EN1993_1_8_t_wc_eff_t_DispName, EN1993_1_8_t_wc_eff_t_Name;
        public static readonly string EN1993_1_8_threeseventyseven, GammaM4_DispName, GammaM4_Name, GammaM5_DispName, GammaM5_Name, GammaM6_DispNameSer;
        public static readonly string GammaM6_NameSer, GammaM7_DispName, GammaM7_Name, GammaM_DispName, GammaM_Name, NatAnnex;
        public static readonly string Utli;

        static LanguageData()
        {
            // Fill reaches only the fields declared on LanguageData itself. The strings of the
            // nested Eurocode class are not fields of LanguageData, so Eurocode's own static
            // constructor sets them.
            CStringTable.Fill(typeof(LanguageData), aName => aName);
        }

        public static class Eurocode
        {
            /// <summary>
            /// Reading a member of Eurocode runs Eurocode's static constructor but not, by itself,
            /// the one of LanguageData, so each of the two is filled on its own first use.
            /// </summary>
            public static readonly string EN1993_1_8_6_2_7_3_CheckBelowTable3_3_Name, EN1993_1_8_e_1_max_DispName, EN1993_1_8_e_1_max_Name, EN1993_1_8_e_1_min_DispName, EN1993_1_8_e_1_min_Name, EN1993_1_8_e_2_max_DispName;
            public static readonly string EN1993_1_8_e_2_max_Name, EN1993_1_8_e_2_min_DispName, EN1993_1_8_e_2_min_Name, EN1993_1_8_e_3_max_DispName, EN1993_1_8_e_3_max_Name, EN1993_1_8_e_3_min_DispName;
            public static readonly string EN1993_1_8_e_3_min_Name, EN1993_1_8_e_4_max_DispName, EN1993_1_8_e_4_max_Name, EN1993_1_8_e_4_min_DispName, EN1993_1_8_e_4_min_Name, EN1993_1_8_p_1_0_max_DispName;
            public static readonly string EN1993_1_8_p_1_0_max_Name, EN1993_1_8_p_1_0_min_DispName, EN1993_1_8_p_1_0_min_Name, EN1993_1_8_p_1_i_max_DispName, EN1993_1_8_p_1_i_max_Name, EN1993_1_8_p_1_i_min_DispName;
            public static readonly string EN1993_1_8_p_1_i_min_Name, EN1993_1_8_p_1_max_DispName, EN1993_1_8_p_1_max_Name, EN1993_1_8_p_1_min_DispName, EN1993_1_8_p_1_min_Name, EN1993_1_8_p_2_max_DispName;
            public static readonly string EN1993_1_8_p_2_max_Name, EN1993_1_8_p_2_min_DispName, EN1993_1_8_p_2_min_Name, F_ub_DispName, F_ub_Name, F_yb_DispName;
            public static readonly string F_yb_Name;

            static Eurocode()
            {
                CStringTable.Fill(typeof(Eurocode), aName => aName);
            }
        }
    }

    /// <summary>
    /// Hidden string table: each member holds its own name as placeholder.
    /// </summary>
    public class LNG
    {
        /// <summary>
        /// Instance has the type LNG, not string, so Fill passes over it. It keeps the object
        /// created by its initializer, which runs before the static constructor body.
        /// </summary>
        public static LNG Instance = new LNG();

        public string TranslateText(string aText)
        {
            // The destination has no effect on the lookup in CLng.TranslateString: the text is
            // looked up in the current language and returned unchanged when it has no translation.
            // The first lookup also builds CLng.Language, which runs every [LanguageInitMethod] of
            // the loaded assemblies. An instance to call this on exists only after LNG's static
            // constructor has run, so the fields are already filled.
            return CLng.TranslateString(CLng.EDest.Default, aText);
        }

        /// <summary>
        /// Each holds its own name, so BEAM holds "BEAM" and ST10 holds "ST10"; these values are
        /// the keys that TranslateText looks up.
        /// </summary>
        public static readonly string AND_COLUMN_WEB_THICKNESS, AS_LABEL_ASSUMED, BASIC_COMPONENT_STIFFNESS_COEFFICIENT, BASIC_VARIABLE_DEFINITION, BEAM, BETA;
        public static readonly string BETA_LOWER, DW_LOWER, F_C_RD_FC, F_C_RD_FR, GEN_CASE_OF_PADDING_PLATES_OR_WELDED_SOLUTION, K_2;
        public static readonly string K_2_LOWER, L, LAMBDA, L_LOWER, N_C_E_D_C, N_C_E_D_T;
        public static readonly string N_TC, OMEGA, OME_FS, PLATE_WIDTH_ACCORDING_TO_EN_1994_1_1_8_1_2_2, P_LOWER, REDUCTION_FACTOR;
        public static readonly string REFINED_BXP_METHOD, SERVICE_SAFETY_FACTOR, SLENDERNESS_FACTOR, ST10, ST11, ST12;
        public static readonly string ST13, ST14, ST15, ST16, ST17, ST18;
        public static readonly string ST19, ST2, ST20, ST21, ST23, ST24;
        public static readonly string ST25, ST26, ST27, ST28, ST29, ST3;
        public static readonly string ST30, ST31, ST32, ST33, ST34, ST35;
        public static readonly string ST36, ST37, ST38, ST39, ST40, ST41;
        public static readonly string ST42, ST43, ST44, ST45, ST46, ST47;
        public static readonly string ST48, ST5, ST52, ST53, ST54, ST55;
        public static readonly string ST56, ST58, ST59, ST6, ST7, ST72;
        public static readonly string ST73, ST75, ST76, ST8, ST9, STIFFNESS_K_2;
        public static readonly string STIFFNESS_K_2_C_OF_A_BEAM_INVOLVED_IN_CONNECTION, ST_LOWER, TENSILE_RESISTANCE, THICKNESS, T_WP, VERIFIED;
        public static readonly string X;

        static LNG()
        {
            CStringTable.Fill(typeof(LNG), aName => aName);
        }
    }

    /// <summary>
    /// Used by lng, LanguageData, its nested Eurocode class and LNG, each from its own static
    /// constructor.
    /// </summary>
    internal static class CStringTable
    {
        /// <summary>
        /// Sets every static string field of the table to the placeholder made from its name.
        /// </summary>
        public static void Fill(System.Type aTable, System.Func<string, string> aPlaceholder)
        {
            // Public and Static without FlattenHierarchy return only the public static fields
            // declared on aTable itself. Fields of base classes or nested classes are not touched,
            // and non-public fields are skipped.
            foreach (System.Reflection.FieldInfo field in aTable.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
                if (field.FieldType == typeof(string))
                    field.SetValue(null, aPlaceholder(field.Name));
        }
    }
}
