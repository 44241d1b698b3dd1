/*
 * Holds the shared state and checks for Eurocode lattice-girder joints. It stores the chord
 * section, plate and weld data, a 16-slot force vector per load case, and member resistances read
 * back from the calculation results, then turns these into checks and report output. The setup
 * calls fill fields and mark input data sections: SetJointConfiguration, SetMultiplanar, a chord
 * setter, SetPlate, SetWelds and SetLoadingValues. DoDataCheck compares the elastic chord stress
 * with the yield stress for each load case. DoCheckWelds, DoCheckWeldsBrace2 and CalcPlateWelds
 * size the welds and store the required sizes. DoAfterCalculation fills the resistance
 * dictionaries by result label and checks every member, and DoOutput prints input, loads and
 * result tables from that same state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALDATIA.Library.Calculation;
using FW.DocumentOutputLib;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Vector;
using RALDATIA.Library.Units;
using System.Drawing;
using RALDATIA.Library.Language;
using RALDATIA.Library.Helper;
using static RALDATIA.Eurocode.EN1993_1_1;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;
using static RALDATIA.Eurocode.EN1993_App;

namespace RALDATIA.Eurocode.JointCalc
{
    /// <summary>
    /// Derived classes must supply RelevantYieldStressesForReduction,
    /// SumOf_NiEd_CosTheta_i_For_Sigma_p and Get_NBraces. These drive the S355 reduction factor,
    /// the chord stress with braces, and the number of members that are checked and printed.
    /// </summary>
    [LanguageClass()]
    public abstract class CCalc_LatticeGirderJoint : CCalc_Joint
    {
        #region Data fields

        /// <summary>
        /// Set by one of the Set...Chord methods. The typed Chord_Section_as_* views cast it with
        /// as, and the dimension properties branch on whichever view matches its runtime type.
        /// </summary>
        protected CSteelSection Chord_Section;
        protected Bitmap Chord_Bitmap;
        /// <summary>
        /// Copied from the section when a chord is set. IH and UC chords supply flange strengths
        /// here. SetPlate falls back to these values, and the utilisation methods divide by f_y_0.
        /// Until a chord is set it holds 0, because the constructor does not set it to NaN.
        /// </summary>
        protected double f_y_0;
        protected double f_u_0;
        /// <summary>
        /// Gross chord area. It is NaN until a chord setter runs, and it divides the chord axial
        /// force in both chord stress methods.
        /// </summary>
        protected double A_0;
        /// <summary>
        /// Weld of brace 1 as seen after any renumbering swap in SetWelds.
        /// </summary>
        protected CWeld fWeld;

        /// <summary>
        /// Welds for right brace in multiplanar joints. For 2D joints null.
        /// </summary>
        protected CWeld fWeld2;

        /// <summary>
        /// Backing value for a_w, taken from the weld object passed to SetWelds.
        /// </summary>
        private double fA_w;

        /// <summary>
        /// Aw1. For 3D joints Aw1 is left Aw
        /// </summary>
        public double a_w
        {
            get { return fA_w; }
            protected set { fA_w = value; }
        }

        /// <summary>
        /// Stays 0 when SetWelds receives no second weld and the numbering is not swapped.
        /// </summary>
        private double fA_w2;

        /// <summary>
        /// Aw2. For 2D joints this is 0.
        /// </summary>
        public double a_w2
        {
            get { return fA_w2; }
            protected set { fA_w2 = value; }
        }

        /// <summary>
        /// When true, braces 1 and 2 trade places. N_1_Ed and its moment accessors read slots 6–8,
        /// the brace 2 accessors read slots 3–5, and SetWelds swaps the two welds. Nothing in this
        /// class sets it.
        /// </summary>
        protected bool IsBraceNumberingChanged;

        /// <summary>
        /// Stored by SetJointConfiguration. No member of this class reads it.
        /// </summary>
        protected CCalc_Joint.EMemberConfig fMemberConfig;

        /// <summary>
        /// Chooses the plate block printed in the data output, the hint text the weld checks add,
        /// and whether the flange-plate weld block appears in the results.
        /// </summary>
        protected CCalc_Joint.EConnectionType fConnectionType;

        /// <summary>
        /// Set only by SetMultiplanar. When true, the data output prints phi.
        /// </summary>
        protected bool IsMultiplanar;

        /// <summary>
        /// Angle between the two brace planes, printed in degrees units by DoOutput.
        /// </summary>
        protected double phi;

        private double fT_p;

        public double t_p
        {
            get { return fT_p; }
            protected set { fT_p = value; }
        }

        /// <summary>
        /// width/diameter of plate or bracket
        /// </summary>
        protected double hp_or_bp;

        /// <summary>
        /// NaN until SetPlate runs. It is printed as the gap length for side and flange plates.
        /// </summary>
        protected double l_p;

        protected ESteelgradeFromEC3 PlateSteelGrade;

        /// <summary>
        /// Plate yield strength. SetPlate substitutes f_y_0 when it is given NaN.
        /// </summary>
        protected double f_yp;

        protected double f_up;

        /// <summary>
        /// Plate weld size. CalcPlateWelds compares it with a_p_req, and the flange-plate output
        /// prints it.
        /// </summary>
        protected double a_p;

        /// <summary>
        /// Backing field for beta. The constructor sets it to NaN, and nothing in this class
        /// computes it.
        /// </summary>
        private double fBeta;

        public double beta
        {
            get { return fBeta; }
            protected set { fBeta = value; }
        }

        private double fTheta1;

        public double Theta1
        {
            get { return fTheta1; }
            protected set { fTheta1 = value; }
        }

        private double fGamma_p;

        public double gamma_p
        {
            get { return fGamma_p; }
            protected set { fGamma_p = value; }
        }

        /// <summary>
        /// h_0_read stays NaN until DoAfterCalculation copies the chord h_0 into it. No code here
        /// assigns h_1_read except to NaN.
        /// </summary>
        public double h_0_read = double.NaN;
        public double h_1_read = double.NaN;

        protected CCheckRes fCheck_sigma0;

        /// <summary>
        /// NaN means no preset utilisation. SetLoadingWithPresetUtilisation stores a single value
        /// here, and both chord utilisation methods then return it for every load case, so the last
        /// call wins.
        /// </summary>
        private double fCustomKappa = double.NaN;

        /// <summary>
        /// Check results created by the weld methods. They are null until those methods run, which
        /// is why DoOutput tests Req_a for null before printing the single weld block.
        /// </summary>
        protected CCheckRes Req_a;
        protected CCheckRes Req_a_2;
        protected CCheckRes Req_a_p;
        protected CCheckRes Req_l_p;

        /// <summary>
        /// Required weld sizes. a_req and a_req_2 come from the two weld checks, a_p_req from
        /// CalcPlateWelds, and a_req_testor is the larger of the two brace values.
        /// </summary>
        protected double a_req;
        protected double a_req_testor;
        /// <summary>
        /// Starts as NaN so DoOutput can tell whether DoCheckWeldsBrace2 has run. Once it holds a
        /// number, two weld blocks are printed instead of one.
        /// </summary>
        protected double a_req_2 = double.NaN;
        protected double a_p_req;
        protected double l_p_req;

        /// <summary>
        /// DoDataCheck appends two entries per load case, the upper and lower yield bounds. It
        /// never clears the list, so repeated runs add further entries.
        /// </summary>
        protected List<CCheckRes> Check_sigma_0_Ed_List = new List<CCheckRes>();

        /// <summary>
        /// Inputs of the weld formulas kept for the report: governing strengths, β_w, thickness and
        /// weld type for brace 1 and brace 2.
        /// </summary>
        protected double f_y__a_req;
        protected double f_y__a_req_2;
        protected double f_u__a_req;
        protected double f_u__a_req_2;
        protected double beta_w__a_req;
        protected double beta_w__a_req_2;
        protected double t__a_req;
        protected double t__a_req_2;
        protected EN1993_1_8.EWeldType weldType_req;
        protected EN1993_1_8.EWeldType weldType_req_2;

        /// <summary>
        /// Resistances keyed by load case number, filled in DoAfterCalculation from results stored
        /// under the labels given there. They are null before that runs, so the get_ methods below
        /// depend on DoAfterCalculation having run first.
        /// </summary>
        private Dictionary<int, double> Lcs_N_1Rd_p;
        private Dictionary<int, double> Lcs_N_2Rd_n;
        private Dictionary<int, double> Lcs_Mip_1Rd;
        private Dictionary<int, double> Lcs_Mop_1Rd;
        private Dictionary<int, double> Lcs_N_3Rd_p;
        private Dictionary<int, double> Lcs_N_3Rd_n;
        private Dictionary<int, double> Lcs_Mip_2Rd;
        private Dictionary<int, double> Lcs_Mop_2Rd;
        private Dictionary<int, double> Lcs_N_4Rd_p;
        private Dictionary<int, double> Lcs_N_4Rd_n;
        private Dictionary<int, double> Lcs_N_5Rd_p;
        private Dictionary<int, double> Lcs_N_5Rd_n;
        private Dictionary<int, double> Lcs_N_5Rd;

        #region Internals

        /// <summary>
        /// Yield stresses that decide whether the S355 reduction applies.
        /// </summary>
        protected abstract double[] RelevantYieldStressesForReduction { get; }

        /// <summary>
        /// Sum of the brace axial components for load case aLc. CalcChordStressWithBraces subtracts
        /// it from N_0_Ed.
        /// </summary>
        protected abstract double SumOf_NiEd_CosTheta_i_For_Sigma_p(int aLc);

        /// <summary>
        /// Number of braces. Check loops run from 0 to this value inclusive, with 0 as the chord,
        /// while the load table adds one column triple per brace.
        /// </summary>
        protected abstract int Get_NBraces();

        /// <summary>
        /// True as soon as any relevant yield stress strictly exceeds 355e6. A value of exactly
        /// 355e6 does not trigger it, and an empty array gives false. For example, {275e6, 460e6}
        /// returns true at the second element.
        /// </summary>
        protected bool ReductionDueToYieldStressAboveS355Required
        {
            get
            {
                for (int i = 0; i < RelevantYieldStressesForReduction.Length; i++)
                {
                    if (RelevantYieldStressesForReduction[i] > 355e6) { return true; }
                }
                return false;
            }
        }

        /// <summary>
        /// Example: with a 460e6 yield stress the factor is 0.9, so a resistance of 100 becomes 90.
        /// With only 355e6 or lower it stays 1.0.
        /// </summary>
        protected double ReductionFactorDueToYieldStressAboveS355
        {
            get
            {
                if (ReductionDueToYieldStressAboveS355Required) { return 0.9; }
                else { return 1.0; }
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Geometry, plate and material inputs start as NaN to mean "not given". The three data
        /// sections registered here are marked later by the setters through Set_DataSection under
        /// the same names.
        /// </summary>
        public CCalc_LatticeGirderJoint(string aName, string aCaption, CMessages aLog)
            : base(aName, aCaption, aLog)
        {
            A_0 = Double.NaN;
            l_p = Double.NaN;
            t_p = Double.NaN;
            hp_or_bp = Double.NaN;
            f_yp = Double.NaN;
            f_up = Double.NaN;
            a_p = Double.NaN;
            h_0_read = Double.NaN;
            h_1_read = Double.NaN;
            gamma_p = Double.NaN;
            fBeta = Double.NaN;
            fTheta1 = Double.NaN;

            Add_DataSection("Members configuration", CCalculation.EAction.Input);
            Add_DataSection("Chord section", CCalculation.EAction.Input);
            Add_DataSection("Welds", CCalculation.EAction.Input);
        }

        /// <summary>
        /// Registers pairs of English text and Danish text. The English string is the lookup key,
        /// so any change to a string used by TranslateText or the output helpers needs a matching
        /// entry here.
        /// </summary>
        [LanguageInitMethod()]
        private static void InitTrans(RALDATIA.Library.Language.CLanguage aLang)
        {
            aLang.AddTransStr("Members configuration", "Stabs- og system konfiguration");
            aLang.AddTransStr("You want to calculate a joint of multiplanar lattice girder. Individual planes are calculated separately in accordance with calculation of 2D joints.", "Stabnoden beregnes som en flerplanet stabnode, dvs. hver planintersektion beregnet separat efter gældende formler for én tråd");
            aLang.AddTransStr("Joint configuration: lattice girder, joint 3D", "System konfiguration: lattice girder, noden er flerplanet");
            aLang.AddTransStr("The joint calculation is done according to Eurocode.", "Nodeberegningen er gennemført i.h.t. Eurocode");
            aLang.AddTransStr("The maximum deviation of the plane from the worked points (line of action of brace belt frame elements) out of the plane of considered analysis is ", "Den maksimale numeriske afvigelse af planen fra arbejdslinierne (Vinklingslinierne for stabnode stængerne) ud af den betragtede analyseplan er på: ");
            aLang.AddTransStr("Angle between adjacent brace plane of the joint is ", "Vinklen mellem den tilstødende skråstavsplan er");
            aLang.AddTransStr("Angle between braces in node plane is ", "Vinklen mellem skråstavene i nodeplanen er ");
            aLang.AddTransStr("The check applies for any design point according to a standard EN1993-1-1 - §5.3.2(1). This value shall only be exceeded if it can be demonstrated as permissible.", "Kontrollen gælder alle punkter i henhold til EN1993-1-1, §5.3.2(1). Denne må kun overskrides, hvs det kan bevises, at det er acceptabelt.");
            aLang.AddTransStr("The minimum angle between the tube chords and/or braces shall therefore exceed the value of 30°.", "Vinklen imellem gitterliggere og skråstave må derfor kun være mindre end 30°, hvis det kan bevises, at det er acceptabelt.");
            aLang.AddTransStr("angle between braces sufficient", "Vinklen mellem gitterliggere og skråstav er tilstrækkelig stor");
            aLang.AddTransStr("Chord section", "Gitterligger profil");
            aLang.AddTransStr("m<sup>-1</sup>", "m<sup>-1</sup>");
            aLang.AddTransStr("deg", "grader");
            // Formatting fragments and symbols map to themselves, so they pass through translation
            // unchanged.
            aLang.AddTransStr("<Center><FONT SIZE=\"33\"><b>J</b></FONT>", "<Center><FONT SIZE=\"33\"><b>J</b></FONT>");
            aLang.AddTransStr("<FONT SIZE=\"17\">N</FONT>", "<FONT SIZE=\"17\">N</FONT>");
            aLang.AddTransStr("<FONT SIZE=\"17\">1</FONT>", "<FONT SIZE=\"17\">1</FONT>");
            aLang.AddTransStr("<FONT SIZE=\"17\">, </FONT>", "<FONT SIZE=\"17\">, </FONT>");
            aLang.AddTransStr("<FONT SIZE=\"17\">Ed</FONT>", "<FONT SIZE=\"17\">Ed</FONT>");
            aLang.AddTransStr("<FONT SIZE=\"17\">M</FONT>", "<FONT SIZE=\"17\">M</FONT>");
            aLang.AddTransStr("<FONT SIZE=\"17\">ip,1</FONT>", "<FONT SIZE=\"17\">ip,1</FONT>");
            aLang.AddTransStr("<FONT SIZE=\"17\">op,1,ED</FONT>", "<FONT SIZE=\"17\">op,1,ED</FONT>");
            aLang.AddTransStr("<FONT SIZE=\"17\">2</FONT>", "<FONT SIZE=\"17\">2</FONT>");
            aLang.AddTransStr("<FONT SIZE=\"17\">3</FONT>", "<FONT SIZE=\"17\">3</FONT>");
            aLang.AddTransStr("<FONT SIZE=\"17\">1</FONT><sub><=</sub><FONT SIZE=\"17\">1</FONT>", "<FONT SIZE=\"17\">1</FONT><sub><=</sub><FONT SIZE=\"17\">1</FONT>");
            aLang.AddTransStr("Forces at brace 2", "Stabkæsekræfter i stav 2");
            aLang.AddTransStr("They have to be smaller than resistances of brace 2.", "De skal være mindre end bæreevnen for stav 2");
            aLang.AddTransStr("Acceptable: It is assumed that the displacment of chord indicated by bmin<sub>0</sub> is small. Otherwise transverse forces pursuant to 7.4.3 of EN 1993-1-8 have to be considered.", "Acceptabel: Dimensionsstørrelserne i afsnit 7.2.2 gælder for mindste skydevinkel (her 29°). For mindste skydevinkel gælder desuden, at gitterliggerens forskydning b<sub>min0</sub> er tilstrækkelig lille.");
            aLang.AddTransStr("Minimum angle between braces and chord is ", "Mindste vinkel mellem stav og gitterligger er");
            aLang.AddTransStr("Check for overal capacity of chord - maximal utilization ratio is ", "Kontrol for gitterliggers overordnede bæreevne - maksimal udnyttelsesgrad er");
            aLang.AddTransStr("g", "g");
            aLang.AddTransStr("Length of gap  (pay attention to minimal gap length of 10 mm)", "Længde af spaltebredde (overhold den minimale spaltebredde på 10 mm)");
            aLang.AddTransStr("l<sub>p</sub>", "l<sub>p</sub>");
            aLang.AddTransStr("<FONT SIZE=\"10\">min</FONT>", "<FONT SIZE=\"10\">min</FONT>");
            aLang.AddTransStr("b<sub>p</sub>", "b<sub>p</sub>");
            aLang.AddTransStr("t<sub>p</sub>", "t<sub>p</sub>");
            aLang.AddTransStr("f<sub>u,0</sub>", "f<sub>u,0</sub>");
            aLang.AddTransStr("f<sub>y,0</sub>", "f<sub>y,0</sub>");
            aLang.AddTransStr("b<sub>p,req</sub>", "b<sub>p,req</sub>");
            aLang.AddTransStr("according to Geometrical requirements", "jf. kvalitive krav");
            aLang.AddTransStr("max(", "max(");
            aLang.AddTransStr(";", ";");
            aLang.AddTransStr(")", ")");
            aLang.AddTransStr("depht of flange plate", "fladeplade højde");
            aLang.AddTransStr("thickness of gusset plate", "forbindelsespladens tykkelse");
            aLang.AddTransStr("steel grade of gusset plate", "forbindelsespladens stålkvalitet");
            aLang.AddTransStr("radius of semicircle on the edge of the bracket", "halv kærvplade højde");
            aLang.AddTransStr("according to §2.1 of EOTA TR 019:2019-10 - Bolted connection in timber with slotted-in steel plates - MPA Universität Stuttgart:", "jf. §2.1 af EOTA TR 19:2019-10 - Metalbeslag - Krav til fremstilling af stålbeslag , der skal benyttes til tømmerkonstruktioner");
            aLang.AddTransStr("w", "w");
            aLang.AddTransStr("<FONT SIZE=\"17\">1</FONT>", "<FONT SIZE=\"17\">1</FONT>");
            aLang.AddTransStr("Equations 4.3 and 4.5", "ligning 4.3 og 4.5");
            aLang.AddTransStr("need to be satisfied simultaneously.", "skal være opfyldte SAMTIDIGT.");
            aLang.AddTransStr("<= 0.35", "<= 0.35");
            aLang.AddTransStr("<= 0.25", "<= 0.25");
            aLang.AddTransStr("<= 1.0", "<= 1.0");
            aLang.AddTransStr("Other detailing requirement", "Yderligere detaljeringskriterier");
            aLang.AddTransStr("In order to prevent buckling of unsupported components or overstressing of the weld, the unsupported distance of the webs", "For at undgå buckling af de ikke-understøttede komponenter eller overbelastedning af svejsen, skal den ikke-understøttede");
            aLang.AddTransStr("should not exceed ", " skal være mindst ");
            aLang.AddTransStr("in the compression chord, with the value given by the lesser of a 0,015 d<sub>0</sub> or b<sub>0</sub>  ", "længde i trykzonen, som mindst skal være  0.015d<sub>0</sub> eller b<sub>0</sub> ,  ");
            aLang.AddTransStr("and in the tension chord", "og for trækzonen skal den være");
            aLang.AddTransStr("Other detailing requirement according to EN1993-1-8, clause 3.2.1 (6)", "Yderligere detalkriterier er iflg. EN1993-1-8, pkt. 3.2.1 (6)");
            aLang.AddTransStr("Joints which are statically heavily loaded, and joints subject to impact, fatigue and/or low temperature, should not be detailed with sections having t<sub>0</sub> > 6 mm where", "Forbindelser som er statisk belastede, og forbindelser, som er påvirket af stød, udmattelse og/eller lave temperaturer, skal ikke detaljeres med profiler, hvor t<sub>0</sub> > 6 mm, hvor");
            aLang.AddTransStr("For checking of overall capacity of chord (max. utilization ratio ", "For at kontrollere samlet bæreevne af gitterliggeren, (");
            aLang.AddTransStr("is ", "udnyttelsesgrad er ");
        }

        #region Chord related

        /// <summary>
        /// Each typed view is null unless the chord has that runtime type, because it uses as. The
        /// properties below test them in a fixed order to pick the right dimension.
        /// </summary>
        protected CRHS_Section Chord_Section_as_RHS
        {
            get { return Chord_Section as CRHS_Section; }
        }

        protected CCHS_Section Chord_Section_as_CHS
        {
            get { return Chord_Section as CCHS_Section; }
        }

        protected CIH_Section Chord_Section_as_IH
        {
            get { return Chord_Section as CIH_Section; }
        }

        protected CUC_Section Chord_Section_as_UC
        {
            get { return Chord_Section as CUC_Section; }
        }

        /// <summary>
        /// Sectional width B for RHS and IH
        /// </summary>
        protected double b_0
        {
            get
            {
                // Tests RHS, then IH, then UC. A UC chord reports its h as the width, and a CHS or
                // unset chord gives NaN.
                if (Chord_Section_as_RHS != null)
                {
                    return Chord_Section_as_RHS.B;
                }
                else
                {
                    if (Chord_Section_as_IH != null)
                    {
                        return Chord_Section_as_IH.b;
                    }
                    else
                    {
                        if (Chord_Section_as_UC != null) { return Chord_Section_as_UC.h; }
                    }
                }
                return Double.NaN;
            }
        }

        /// <summary>
        /// Section height H or diameter D
        /// </summary>
        protected double h_0
        {
            get
            {
                // Tests RHS H, IH h, UC b and then CHS D, so with a UC chord h_0 and b_0 use b and
                // h the other way round. Any other case gives NaN.
                if (Chord_Section_as_RHS != null)
                {
                    return Chord_Section_as_RHS.H;
                }
                else
                {
                    if (Chord_Section_as_IH != null)
                    {
                        return Chord_Section_as_IH.h;
                    }
                    else
                    {
                        if (Chord_Section_as_UC != null) { return Chord_Section_as_UC.b; }
                        else
                        {
                            if (Chord_Section_as_CHS != null) { return Chord_Section_as_CHS.D; }
                        }
                    }
                }
                return Double.NaN;
            }
        }

        protected double d_0
        {
            get
            {
                // Valid only for a CHS chord. For any other chord the cast is null, and reading D
                // throws a NullReferenceException.
                return Chord_Section_as_CHS.D;
            }
        }


        protected double d_w_0
        {
            get
            {
                // Clear web depth h_0 − 2t_f − 2r. t_f_0 is NaN except for IH, so only an IH chord
                // gives a number. Example: h = 300 mm, t_f = 10.7 mm and r = 27 mm give 224.6 mm.
                return h_0 - 2.0 * t_f_0 - 2.0 * r_0;
            }
        }
        /// <summary>
        /// Section wall thikness T
        /// </summary>
        protected double t_0
        {
            get
            {
                // Uses T for RHS and CHS and t_w for UC. An IH chord gives NaN, and the German
                // minimum weld rule then falls back to t_f_0.
                if (Chord_Section_as_RHS != null)
                {
                    return Chord_Section_as_RHS.T;
                }
                else
                {
                    if (Chord_Section_as_CHS != null)
                    {
                        return Chord_Section_as_CHS.T;
                    }
                    else
                    {
                        if (Chord_Section_as_UC != null) { return Chord_Section_as_UC.t_w; }
                    }
                }
                return Double.NaN;
            }
        }

        /// <summary>
        /// Web thickness t<sub>w</sub>
        /// </summary>
        protected double t_w_0
        {
            get
            {
                // Uses t_w for IH and t_f for UC, mirroring the UC mapping in t_0. Other chords
                // give NaN.
                if (Chord_Section_as_IH != null) { return Chord_Section_as_IH.t_w; }
                else
                {
                    if (Chord_Section_as_UC != null) { return Chord_Section_as_UC.t_f; }
                }
                return Double.NaN;
            }
        }

        /// <summary>
        /// Flange thickness t<sub>f</sub>
        /// </summary>
        protected double t_f_0
        {
            get
            {
                // Only an IH chord has a flange thickness here. Every other section gives NaN.
                if (Chord_Section_as_IH != null) { return Chord_Section_as_IH.t_fo; }
                return Double.NaN;
            }
        }
        /// <summary>
        /// internal Fillet radius r<sub>o</sub>
        /// </summary>
        protected double ri_0
        {
            get
            {
                // RHS only. Any other chord type makes the cast null, and the access throws.
                return Chord_Section_as_RHS.r_i;
            }
        }
        /// <summary>
        /// External fillet radius r<sub>o</sub>
        /// </summary>
        protected double ro_0
        {
            get
            {
                // RHS only, like ri_0.
                return Chord_Section_as_RHS.r_o;
            }
        }

        /// <summary>
        /// Root fillet radius r<sub>o</sub>
        /// </summary>
        protected double r_0
        {
            get
            {
                // Uses the IH radius, and otherwise reads the UC radius directly, so a chord that
                // is neither IH nor UC throws here.
                if (Chord_Section_as_IH != null) { return Chord_Section_as_IH.r; }
                else { return Chord_Section_as_UC.r; }
            }
        }

        #endregion

        internal void SetJointConfiguration(CCalc_Joint.EMemberConfig aMemberConfig, CCalc_Joint.EConnectionType aConnectionType, ENationalAnnex aNationalAnnex)
        {
            // fNA chooses β_w in the weld checks and enables the German minimum weld size.
            // Set_DataSection marks the configuration input as supplied.
            fMemberConfig = aMemberConfig;
            fConnectionType = aConnectionType;
            fNA = aNationalAnnex;
            Set_DataSection("Members configuration");
        }

        /// <summary>
        /// Marks the joint as multiplanar (KK, XX, TT): aPhi is the angle between the two brace
        /// planes.
        /// </summary>
        internal void SetMultiplanar(double aPhi)
        {
            // No method in this class clears the flag again.
            IsMultiplanar = true;
            phi = aPhi;
        }

        /// <summary>
        /// Nodal Weld on left (on 2D - on single joint 1D).
        /// </summary>
        internal void SetWelds(CWeld aWeld, CWeld aWeld2 = null)
        {
            // With the numbering swapped, aWeld2 becomes brace 1's weld and must not be null.
            // Without the swap, a null aWeld2 leaves fWeld2 and a_w2 unchanged.
            if (IsBraceNumberingChanged)
            {
                fWeld = aWeld2;
                a_w = aWeld2.a_w;
                fWeld2 = aWeld;
                a_w2 = aWeld.a_w;
            }
            else
            {
                fWeld = aWeld;
                a_w = aWeld.a_w;
                if (aWeld2 != null)
                {
                    fWeld2 = aWeld2;
                    a_w2 = aWeld2.a_w;
                }
            }
            Set_DataSection("Welds");
        }

        internal void SetRhsChord(CRHS_Section aChordSection, Bitmap aBitmap)
        {
            // The strengths and the area are doubles copied at this point, so later checks use
            // these copies rather than reading the section again.
            Chord_Section = aChordSection;

            Chord_Bitmap = aBitmap;

            f_y_0 = aChordSection.f_y;
            f_u_0 = aChordSection.f_u;
            A_0 = aChordSection.A;

            Set_DataSection("Chord section");
        }

        internal void SetChsChord(CCHS_Section aChordSection, Bitmap aBitmap)
        {
            Chord_Section = aChordSection;

            Chord_Bitmap = aBitmap;

            f_y_0 = aChordSection.f_y;
            f_u_0 = aChordSection.f_u;
            A_0 = aChordSection.A;

            Set_DataSection("Chord section");
        }

        internal void SetIhChord(CIH_Section aChordSection, Bitmap aBitmap)
        {
            Chord_Section = aChordSection;

            Chord_Bitmap = aBitmap;

            // IH and UC chords take the flange strengths f_y_f and f_u_f rather than a single
            // section strength.
            f_y_0 = aChordSection.f_y_f;
            f_u_0 = aChordSection.f_u_f;
            A_0 = aChordSection.A;

            Set_DataSection("Chord section");
        }

        internal void SetUcChord(CUC_Section aChordSection, Bitmap aBitmap)
        {
            Chord_Section = aChordSection;

            Chord_Bitmap = aBitmap;

            f_y_0 = aChordSection.f_y_f;
            f_u_0 = aChordSection.f_u_f;
            A_0 = aChordSection.A;

            Set_DataSection("Chord section");
        }

        internal void SetPlate(double at_p, double ahp_or_bp, double al_p, double af_y, double af_u, ESteelgradeFromEC3 aSteelgrade, double aa_p)
        {
            this.t_p = at_p;
            this.hp_or_bp = ahp_or_bp;
            this.l_p = al_p;
            this.PlateSteelGrade = aSteelgrade;
            // A NaN plate strength means "same as chord", so a chord setter should run first;
            // otherwise the plate takes the default 0. SetPlate does not mark any data section.
            if (Double.IsNaN(af_y)) { this.f_yp = this.f_y_0; }
            else { this.f_yp = af_y; }

            if (Double.IsNaN(af_u)) { this.f_up = this.f_u_0; }
            else { this.f_up = af_u; }
            this.a_p = aa_p;
        }

        /// <summary>
        /// Load vector layout: three values (N, M_ip, M_op) per member. Slots 0–2 are the chord and
        /// 3–5, 6–8, 9–11 and 12–14 are braces 1 to 4; slot 15 is the chord shear V_0,Ed.
        /// </summary>
        protected override int Loading_Dim { get { return 16; } }

        /// <summary>
        /// Slot 15 holds the chord shear. SetLoadingValues writes it with a default of 0.
        /// </summary>
        public double V_0_Ed(int aLc) { return Get_X_c_Ed(aLc)[15]; }

        public double N_0_Ed(int aLc) { return Get_X_c_Ed(aLc)[0]; }
        public double M_ip_0_Ed(int aLc) { return Get_X_c_Ed(aLc)[1]; }
        public double M_op_0_Ed(int aLc) { return Get_X_c_Ed(aLc)[2]; }

        /// <summary>
        /// Brace 1 reads slots 3–5 normally and slots 6–8 when IsBraceNumberingChanged is true. The
        /// brace 2 accessors below do the reverse.
        /// </summary>
        public double N_1_Ed(int aLc) { if (IsBraceNumberingChanged) { return Get_X_c_Ed(aLc)[6]; } else { return Get_X_c_Ed(aLc)[3]; } }
        public double M_ip_1_Ed(int aLc) { if (IsBraceNumberingChanged) { return Get_X_c_Ed(aLc)[7]; } else { return Get_X_c_Ed(aLc)[4]; } }
        public double M_op_1_Ed(int aLc) { if (IsBraceNumberingChanged) { return Get_X_c_Ed(aLc)[8]; } else { return Get_X_c_Ed(aLc)[5]; } }

        public double N_2_Ed(int aLc) { if (IsBraceNumberingChanged) { return Get_X_c_Ed(aLc)[3]; } else { return Get_X_c_Ed(aLc)[6]; } }
        public double M_ip_2_Ed(int aLc) { if (IsBraceNumberingChanged) { return Get_X_c_Ed(aLc)[4]; } else { return Get_X_c_Ed(aLc)[7]; } }
        public double M_op_2_Ed(int aLc) { if (IsBraceNumberingChanged) { return Get_X_c_Ed(aLc)[5]; } else { return Get_X_c_Ed(aLc)[8]; } }

        /// <summary>
        /// Braces 3 and 4 are never renumbered. They always read slots 9–11 and 12–14.
        /// </summary>
        public double N_3_Ed(int aLc) { return Get_X_c_Ed(aLc)[9]; }
        public double M_ip_3_Ed(int aLc) { return Get_X_c_Ed(aLc)[10]; }
        public double M_op_3_Ed(int aLc) { return Get_X_c_Ed(aLc)[11]; }

        public double N_4_Ed(int aLc) { return Get_X_c_Ed(aLc)[12]; }
        public double M_ip_4_Ed(int aLc) { return Get_X_c_Ed(aLc)[13]; }
        public double M_op_4_Ed(int aLc) { return Get_X_c_Ed(aLc)[14]; }

        internal double GetClampedChordStress(int aLC)
        {
            // Limits the elastic stress to the range from −f_y_0 to f_y_0. Example: with f_y_0 =
            // 355 MPa, a computed −420 MPa becomes −355 MPa, so utilisation never exceeds 1 in
            // magnitude.
            double Sigma_0_Ed_p = CalcChordElasticStress(aLC);
            if (Sigma_0_Ed_p < -f_y_0) { Sigma_0_Ed_p = -f_y_0; }
            else if (Sigma_0_Ed_p > f_y_0) { Sigma_0_Ed_p = f_y_0; }
            return Sigma_0_Ed_p;
        }

        internal double CalcChordElasticStress(int aLC)
        {
            // Tension is positive. Both moment terms are taken as absolute values and subtracted,
            // so bending always makes the stress more compressive. Example: N = −200 kN over A =
            // 4e-3 m² gives −50 MPa; M_ip = 10 kNm over W = 2e-4 m³ gives 50 MPa; the result is
            // −100 MPa.
            return N_0_Ed(aLC) / A_0 - System.Math.Abs(M_ip_0_Ed(aLC)) / Chord_Section.W_el_y - System.Math.Abs(M_op_0_Ed(aLC)) / Chord_Section.W_el_z;
        }
        internal double GetClampedChordStressWithBraces(int aLC)
        {
            double Sigma_0_Ed_p = CalcChordStressWithBraces(aLC);
            if (Sigma_0_Ed_p < -f_y_0) { Sigma_0_Ed_p = -f_y_0; }
            else if (Sigma_0_Ed_p > f_y_0) { Sigma_0_Ed_p = f_y_0; }
            return Sigma_0_Ed_p;
        }

        internal double CalcChordStressWithBraces(int aLC)
        {
            // Subtracts the brace components from the chord force, then combines the two bending
            // stresses as a square root of squares rather than a sum. Example: 30 MPa and 40 MPa
            // combine to 50 MPa instead of 70 MPa.
            return (N_0_Ed(aLC) - SumOf_NiEd_CosTheta_i_For_Sigma_p(aLC)) / A_0 - System.Math.Sqrt(System.Math.Pow(M_ip_0_Ed(aLC) / Chord_Section.W_el_y, 2.0) + System.Math.Pow(M_op_0_Ed(aLC) / Chord_Section.W_el_z, 2.0));
        }

        protected internal double GetChordUtilisation(int aLC)
        {
            // The sign is flipped so compression gives positive utilisation. Example: clamped
            // −177.5 MPa over 355 MPa gives 0.5. Tension gives a negative value, bounded at −1 by
            // the clamp.
            if (Double.IsNaN(fCustomKappa))
            {
                return -GetClampedChordStress(aLC) / f_y_0;
            }
            else
            {
                return fCustomKappa;
            }
        }

        protected internal double GetChordUtilisationWithBraces(int aLC)
        {
            // Same rule as GetChordUtilisation, but it uses the stress that includes the brace
            // components.
            if (Double.IsNaN(fCustomKappa))
            {
                return -GetClampedChordStressWithBraces(aLC) / f_y_0;
            }
            else
            {
                return fCustomKappa;
            }

        }

        protected double V_pl_Rd_0(double A_v)
        {
            // Shear resistance with the chord yield strength.
            return V_pl_Rd_0(A_v, f_y_0);
        }

        protected double V_pl_Rd_0(double A_v, double f_y)
        {
            // A_v·f_y/(√3·γ_M0). Example: A_v = 1e-3 m², f_y = 355 MPa and γ_M0 = 1.0 give about
            // 205 kN.
            return A_v * f_y / Math.Sqrt(3.0) / gamma_M0;
        }

        protected double N_pl_Rd_0(double A, double f_y)
        {
            // Plastic axial resistance A·f_y/γ_M0, with no reduction applied.
            return A * f_y / gamma_M0;
        }

        internal void SetLoadingWithPresetUtilisation(string aLoadTxt, int aLC, double aKappa, double aN_1_Ed, double aM_ip_1_Ed, double aM_op_1_Ed, double aN_2_Ed, double aM_ip_2_Ed, double aM_op_2_Ed, double aN_3_Ed)
        {
            // Chord forces, brace 3 moments and brace 4 values stay NaN, and the chord shear takes
            // its default of 0. The chord utilisation is then supplied directly as aKappa instead
            // of being computed from stress.
            this.SetLoadingValues(aLoadTxt, aLC, double.NaN, double.NaN, double.NaN, aN_1_Ed, aM_ip_1_Ed, aM_op_1_Ed, aN_2_Ed, aM_ip_2_Ed, aM_op_2_Ed, aN_3_Ed, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            fCustomKappa = aKappa;
        }

        internal void SetLoadingValues(string aLoadTxt, int aLC, double aN_0_Ed, double aM_ip_0_Ed, double aM_op_0_Ed, double aN_1_Ed, double aM_ip_1_Ed, double aM_op_1_Ed, double aN_2_Ed, double aM_ip_2_Ed, double aM_op_2_Ed, double aN_3_Ed, double aM_ip_3_Ed, double aM_op_3_Ed, double aN_4_Ed, double aM_ip_4_Ed, double aM_op_4_Ed, double aV_0_Ed = 0.0)
        {
            // Registers the load case through SetLoading before its vector is fetched. All 16
            // slots follow the Loading_Dim layout, and brace values go to their raw slots whatever
            // IsBraceNumberingChanged says.
            SetLoading(aLoadTxt, aLC, false);
            CVector X = Get_X_c_Ed(aLC);
            X[0] = aN_0_Ed;
            X[1] = aM_ip_0_Ed;
            X[2] = aM_op_0_Ed;
            X[3] = aN_1_Ed;
            X[4] = aM_ip_1_Ed;
            X[5] = aM_op_1_Ed;
            X[6] = aN_2_Ed;
            X[7] = aM_ip_2_Ed;
            X[8] = aM_op_2_Ed;
            X[9] = aN_3_Ed;
            X[10] = aM_ip_3_Ed;
            X[11] = aM_op_3_Ed;
            X[12] = aN_4_Ed;
            X[13] = aM_ip_4_Ed;
            X[14] = aM_op_4_Ed;
            X[15] = aV_0_Ed;
            Set_DataSection("Member (brace) forces");
        }

        protected override void DoDataCheck()
        {
            // Runs the base checks before the chord stress bounds are added.
            base.DoDataCheck();

            #region Check sigma_0_Ed

            CCheckRes fCheck_sigma0_p, fCheck_sigma0_n;
            // For each load case, the unclamped elastic stress must lie between −f_y_0 and f_y_0,
            // and equality passes. Each bound that fails adds a separate error carrying the
            // stress-to-yield ratio.
            for (int i = 0; i < LoadCaseSet.Count; i++)
            {
                Check_sigma_0_Ed_List.Add(fCheck_sigma0_p = new CCheckRes("σ<sub>0,Ed,p</sub> &lt; min(f<sub>y,0</sub>)", "", CalcChordElasticStress(LoadCaseSet.Keys[i]) <= f_y_0, "", "", ""));
                Check_sigma_0_Ed_List.Add(fCheck_sigma0_n = new CCheckRes("σ<sub>0,Ed,p</sub> &gt; -min(f<sub>y,0</sub>)", "", CalcChordElasticStress(LoadCaseSet.Keys[i]) >= -f_y_0, "", "", ""));
                if (!fCheck_sigma0_p.Passed)
                {
                    fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.FwProgVerification, null, LNG.Instance.TranslateText("Check"), new object[] { "σ<sub>0,Ed,p</sub> &lt; min(f<sub>y,0</sub>) "
                            ,"is not satisified for design point "
                        ,i
                        , CUnts.GetFormattedValue(EUnit.none,CalcChordElasticStress(i)/f_y_0)
                        ,
                        ", however it should be, according to the standard"
                    }));
                }
                if (!fCheck_sigma0_n.Passed)
                {
                    CMsg MySIgc = this.fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.FwProgVerification, null, LNG.Instance.TranslateText("Check"), new object[] { "σ<sub>0,Ed,p</sub> &gt; -min(f<sub>y,0</sub>)"
                            ,"is not satisified for design point "
                        ,i
                        , CUnts.GetFormattedValue(EUnit.none,-CalcChordElasticStress(i)/f_y_0)
                        ,
                        ", however it should be, according to the standard"
                    }));
                }


            }

            #endregion
        }

        #region post calculation

        protected void DoCheckWelds(double fy, double[] fus, double t, int NoOfWelds, ESteelgradeFromEC3[] aSteelGrades, bool isPlate, bool isIHconcerned)
        {
            // The smallest ultimate strength governs. Its position picks the steel grade for β_w,
            // so fus and aSteelGrades must be parallel arrays; with duplicate values IndexOf takes
            // the first.
            f_u__a_req = CMathHelper.MinValue(fus);
            int I = Array.IndexOf(fus, f_u__a_req);
            f_y__a_req = fy;
            beta_w__a_req = EN1993_1_8.beta_w(aSteelGrades[I],fNA);
            t__a_req = t;
            // A non-plate wall thicker than 8 mm uses a butt weld with a_req = t/n and a 3 mm
            // floor. Example: t = 10 mm and n = 2 give 5 mm.
            if (!isPlate && t > 8e-3)
            {
                a_req = t / NoOfWelds;
                weldType_req = EN1993_1_8.EWeldType.Butt;
                a_req = Math.Max(a_req, 3e-3);
                Req_a = new CCheckRes("Weld leg length","", "aw,req = t / n", a_w >= a_req, "", "", "");
            }
            else
            {
                // Fillet sizing √2·(f_y/f_u)·β_w·(γ_M2/γ_M0)·t/n. Example: 355/490 MPa, β_w = 0.9,
                // γ_M2 = 1.25, γ_M0 = 1.0, t = 6 mm and n = 1 give about 6.9 mm.
                a_req = (Math.Sqrt(2.0)) * f_y__a_req / f_u__a_req * beta_w__a_req * gamma_M2 / gamma_M0 * t__a_req / NoOfWelds;
                weldType_req = isPlate ? EN1993_1_8.EWeldType.Fillet : EN1993_1_8.EWeldType.WeldPlusFillet;
                a_req = Math.Max(a_req, 3e-3);
                // For the German annex with a plate or IH case, this also requires at least √t_max
                // − 0.5 in mm. t_max is the larger of t and the chord wall (t_0, or t_f_0 when t_0
                // is NaN). Example: t = 9 mm and a 16 mm chord give 3.5 mm.
                if (fNA == ENationalAnnex.DE && (isPlate | isIHconcerned))
                {
                    double a_w_min = (Math.Sqrt(1e3 * Math.Max(t__a_req, (!Double.IsNaN(t_0) ? t_0 : t_f_0))) - 0.5) / 1e3;
                    a_req = Math.Max(a_req, a_w_min);
                }
                Req_a = new CCheckRes("Weld leg length", "", "aw,req = 1/2*(t_max/√2-1/2) and aw,req >=10 mm", a_w >= a_req, "", "", "");
            }
            // A failed weld check only adds a hint, not an error. The hint text depends on whether
            // the connection is a flange plate.
            if (fConnectionType == CCalc_Joint.EConnectionType.FlangePlate)
            {
                if (!Req_a.Passed){fMessages.AddMsg(new CMsg(EMsgType.Hint, EDataMsgOrigin.FwProgVerification, null, LNG.Instance.TranslateText("You should ensure the weld has a cenceve shape. This is determined by molding overheight, leg length aw and weld angles. Thereby it is required to use leg length ab > "), new object[] { CUnts.GetFormattedValuePlusUnit(EUnit.mm, a_req) }));}}

            else
            {
                if (!Req_a.Passed) { CMsg Mhin = fMessages.AddMsg(new CMsg(EMsgType.Hint, EDataMsgOrigin.FwProgVerification, null, LNG.Instance.TranslateText("You should ensure minimum leg length of "), new object[] { CUnts.GetFormattedValuePlusUnit(EUnit.mm, a_req) }));}}

        }

        /// <summary>
        /// Fillet weld of the flange plate to the chord, of length aL, carrying the resultant of
        /// the brace forces (EN 1993-1-8 4.5.3.3, simplified method): a_p,req = F·√3·β_w·γM2/(f_u·L),
        /// at least 3 mm.
        /// </summary>
        protected void CalcPlateWelds(double af_u, double aL, double aTheta1, double aTheta2, double aGamma_M2, double aN_1_Ed, double aN_2_Ed)
        {
            // Resultant of the two brace forces. The horizontal part flips the sign of brace 1.
            // Example: +100 kN and −100 kN, both at 45°, give F_h = −141.4 kN and F_v = 0.
            double F_h = -aN_1_Ed * Math.Cos(aTheta1) + aN_2_Ed * Math.Cos(aTheta2);
            double F_v = aN_1_Ed * Math.Sin(aTheta1) + aN_2_Ed * Math.Sin(aTheta2);
            // β_w comes from the chord steel grade, regardless of the af_u passed in.
            double beta_w = EN1993_1_8.beta_w(Chord_Section.Steelgrade, fNA);
            // Example: F = 141.4 kN, β_w = 0.9, γ_M2 = 1.25, f_u = 490 MPa and L = 0.3 m give
            // about 1.9 mm, which the 3 mm floor raises to 3 mm.
            a_p_req = Math.Max(Math.Sqrt(F_h * F_h + F_v * F_v) * Math.Sqrt(3.0) * beta_w * aGamma_M2 / (af_u * aL), 3e-3);
            Req_a_p = new CCheckRes("Weld leg length", "", "a<sub>p</sub> >= a<sub>p,req</sub>", a_p >= a_p_req, "", "", "");
        }

        protected void DoCheckWeldsBrace2(double fy, double[] fus, double t, int NoOfWelds, ESteelgradeFromEC3[] aSteelGrades, bool isPlate, bool isIHconcerned)
        {
            // Same rules as DoCheckWelds, applied to brace 2. Results go to the _2 fields and are
            // checked against a_w2.
            f_u__a_req_2 = CMathHelper.MinValue(fus);
            int I = Array.IndexOf(fus, f_u__a_req_2);
            f_y__a_req_2 = fy;
            beta_w__a_req_2 = EN1993_1_8.beta_w(aSteelGrades[I],fNA);
            t__a_req_2 = t;
            if (!isPlate && t > 8e-3)
            {
                a_req_2 = t / NoOfWelds;
                weldType_req_2 = EN1993_1_8.EWeldType.Butt;
                a_req_2 = Math.Max(a_req_2, 3e-3);
                Req_a_2 = new CCheckRes("Weld leg length","", "aw,req = t / n", a_w2 >= a_req_2, "", "", "");
            }
            else
            {
                a_req_2 = (Math.Sqrt(2.0)) * f_y__a_req_2 / f_u__a_req_2 * beta_w__a_req_2 * gamma_M2 / gamma_M0 * t__a_req_2 / NoOfWelds;
                weldType_req_2 = isPlate ? EN1993_1_8.EWeldType.Fillet : EN1993_1_8.EWeldType.WeldPlusFillet;
                a_req_2 = Math.Max(a_req_2, 3e-3);
                if (fNA == ENationalAnnex.DE && (isPlate | isIHconcerned))
                {
                    double a_w_min = (Math.Sqrt(1e3 * Math.Max(t__a_req_2, (!Double.IsNaN(t_0) ? t_0 : t_f_0))) - 0.5) / 1e3;
                    a_req_2 = Math.Max(a_req_2, a_w_min);
                }
                Req_a_2 = new CCheckRes("Weld leg length", "", "aw,req = 1/2*(t_max/√2-1/2) and aw,req >=10 mm", a_w2 >= a_req_2, "", "", "");
            }
            // Uses a_req from an earlier DoCheckWelds call. If that call has not run, a_req is
            // still 0 and the result equals a_req_2.
            a_req_testor = Math.Max(a_req, a_req_2);
            if (fConnectionType == CCalc_Joint.EConnectionType.FlangePlate)
            {
                if (!Req_a_2.Passed) { CMsg MsgHin = fMessages.AddMsg(new CMsg(EMsgType.Hint, EDataMsgOrigin.FwProgVerification, null, LNG.Instance.TranslateText("You should ensure the weld has a cenceve shape. This is determined by molding overheight, leg length aw and weld angles. Thereby it is required to use leg length ab > "), new object[] { CUnts.GetFormattedValuePlusUnit(EUnit.mm, a_req_2) })); }
            }
            else
            {
                if (!Req_a_2.Passed) { CMsg MsgHint = fMessages.AddMsg(new CMsg(EMsgType.Hint, EDataMsgOrigin.FwProgVerification, null, LNG.Instance.TranslateText("You should ensure minimum leg length of "), new object[] { CUnts.GetFormattedValuePlusUnit(EUnit.mm, a_req_2) })); }
            }

        }

        /// <summary>
        /// Compression, and also NaN since !(x &gt;= 0) is true for it, reads the ...2Rd,n entry.
        /// A missing load case gives NaN.
        /// </summary>
        private double get_N_1_Rd(int aLc)
        {
            double res;
            if (!(N_1_Ed(aLc) >= 0)) { res = Lcs_N_2Rd_n.ContainsKey(aLc) ? Lcs_N_2Rd_n[aLc] : double.NaN; }
            else { res = Lcs_N_1Rd_p.ContainsKey(aLc) ? Lcs_N_1Rd_p[aLc] : double.NaN; }
            return res;
        }

        /// <summary>
        /// Moment resistances have no sign split. A load case absent from the dictionary gives NaN.
        /// </summary>
        private double get_M_ip_1_Rd(int aLc)
        {
            double res;
            if (!Lcs_Mip_1Rd.ContainsKey(aLc)) { res = double.NaN; }
            else { res = Lcs_Mip_1Rd[aLc]; }
            return res;
        }

        private double get_M_op_1_Rd(int aLc)
        {
            double res;
            if (!Lcs_Mop_1Rd.ContainsKey(aLc)) { res = double.NaN; }
            else { res = Lcs_Mop_1Rd[aLc]; }
            return res;
        }

        private double get_N_2_Rd(int aLc)
        {
            double res;
            // Brace 2 reads the resistances stored under the N_3 labels. Zero or positive force
            // uses the p entry; negative or NaN force uses the n entry.
            if (!(N_2_Ed(aLc) >= 0))
            {
                if (!Lcs_N_3Rd_n.ContainsKey(aLc)) { res = double.NaN; }
                else { res = Lcs_N_3Rd_n[aLc]; }
            }
            else
            {
                if (!Lcs_N_3Rd_p.ContainsKey(aLc)) { res = double.NaN; }
                else { res = Lcs_N_3Rd_p[aLc]; }
            }
            return res;
        }

        private double get_M_ip_2_Rd(int aLc)
        {
            double res;
            if (!Lcs_Mip_2Rd.ContainsKey(aLc)) { res = double.NaN; }
            else { res = Lcs_Mip_2Rd[aLc]; }
            return res;
        }

        private double get_M_op_2_Rd(int aLc)
        {
            double res;
            if (!Lcs_Mop_2Rd.ContainsKey(aLc)) { res = double.NaN; }
            else { res = Lcs_Mop_2Rd[aLc]; }
            return res;
        }

        private double get_N_3_Rd(int aLc)
        {
            double res;
            // Brace 3 reads the N_4 dictionaries, with the same sign and NaN rule as brace 2.
            if (!(N_3_Ed(aLc) >= 0))
            {
                if (!Lcs_N_4Rd_n.ContainsKey(aLc)) { res = double.NaN; }
                else { res = Lcs_N_4Rd_n[aLc]; }
            }
            else
            {
                if (!Lcs_N_4Rd_p.ContainsKey(aLc)) { res = double.NaN; }
                else { res = Lcs_N_4Rd_p[aLc]; }
            }
            return res;
        }

        private double get_N_4_Rd(int aLc)
        {
            double res;
            // Brace 4 reads the N_5 p and n dictionaries.
            if (!(N_4_Ed(aLc) >= 0))
            {
                if (!Lcs_N_5Rd_n.ContainsKey(aLc)) { res = double.NaN; }
                else { res = Lcs_N_5Rd_n[aLc]; }
            }
            else
            {
                if (!Lcs_N_5Rd_p.ContainsKey(aLc)) { res = double.NaN; }
                else { res = Lcs_N_5Rd_p[aLc]; }
            }
            return res;
        }

        private double get_N_5_Rd(int aLc)
        {
            // The unsigned N_5 resistance serves the chord, which is member 0 in Get_N_i_Rd.
            if (!Lcs_N_5Rd.ContainsKey(aLc)) { return double.NaN; }
            else { return Lcs_N_5Rd[aLc]; }
        }

        protected virtual double Get_N_i_Rd(int iBrace, int aLc)
        {
            // Member 0 is the chord and 1–4 are braces; any other index gives NaN. The method is
            // virtual, so derived classes can replace the lookup.
            if (iBrace == 0) { return get_N_5_Rd(aLc); }
            else if (iBrace == 1) { return get_N_1_Rd(aLc); }
            else if (iBrace == 2) { return get_N_2_Rd(aLc); }
            else if (iBrace == 3) { return get_N_3_Rd(aLc); }
            else if (iBrace == 4) { return get_N_4_Rd(aLc); }
            else { return Double.NaN; }
        }
        protected double Get_N_i_Ed(int iBrace, int aLc)
        {
            if (iBrace == 0) { return N_0_Ed(aLc); }
            else if (iBrace == 1) { return N_1_Ed(aLc); }
            else if (iBrace == 2) { return N_2_Ed(aLc); }
            else if (iBrace == 3) { return N_3_Ed(aLc); }
            else if (iBrace == 4) { return N_4_Ed(aLc); }
            else { return Double.NaN; }
        }
        protected virtual double Get_M_ip_i_Rd(int iBrace, int aLc)
        {
            // Only braces 1 and 2 have moment resistances here. Braces 3 and 4 get NaN, which the
            // member check and the tables treat as 0.
            if (iBrace == 1) { return get_M_ip_1_Rd(aLc); }
            else if (iBrace == 2) { return get_M_ip_2_Rd(aLc); }
            else { return Double.NaN; }
        }
        protected double Get_M_ip_i_Ed(int iBrace, int aLc)
        {
            // Index 0 gives NaN for moments, since chord moments are not part of the member
            // checks.
            if (iBrace == 1) { return M_ip_1_Ed(aLc); }
            else if (iBrace == 2) { return M_ip_2_Ed(aLc); }
            else if (iBrace == 3) { return M_ip_3_Ed(aLc); }
            else if (iBrace == 4) { return M_ip_4_Ed(aLc); }
            else { return Double.NaN; }
        }
        protected virtual double Get_M_op_i_Rd(int iBrace, int aLc)
        {
            if (iBrace == 1) { return get_M_op_1_Rd(aLc); }
            else if (iBrace == 2) { return get_M_op_2_Rd(aLc); }
            else { return Double.NaN; }
        }

        protected double Get_M_op_i_Ed(int iBrace, int aLc)
        {
            if (iBrace == 1) { return M_op_1_Ed(aLc); }
            else if (iBrace == 2) { return M_op_2_Ed(aLc); }
            else if (iBrace == 3) { return M_op_3_Ed(aLc); }
            else if (iBrace == 4) { return M_op_4_Ed(aLc); }
            else { return Double.NaN; }
        }


        protected override void DoAfterCalculation()
        {
            base.DoAfterCalculation();

            // The labels are lookup keys into the stored results and must match them exactly. A
            // label with no results gives whatever Get_Lcs_Dictionary returns for it.
            Lcs_N_1Rd_p = Get_Lcs_Dictionary("N<sub>1,Rd,p</sub>");
            Lcs_N_2Rd_n = Get_Lcs_Dictionary("N<sub>2,Rd,n</sub>");
            Lcs_Mip_1Rd = Get_Lcs_Dictionary("M<sub>ip,1,Rd</sub>");
            Lcs_Mop_1Rd = Get_Lcs_Dictionary("M<sub>op,1,Rd</sub>");

            Lcs_N_3Rd_p = Get_Lcs_Dictionary("N<sub>3,Rd,p</sub>");
            Lcs_N_3Rd_n = Get_Lcs_Dictionary("N<sub>3,Rd,n</sub>");
            Lcs_Mip_2Rd = Get_Lcs_Dictionary("M<sub>2,ip,Rd</sub>");
            Lcs_Mop_2Rd = Get_Lcs_Dictionary("M<sub>op,2,Rd</sub>");

            Lcs_N_4Rd_p = Get_Lcs_Dictionary("N<sub>4,Rd,p</sub>");
            Lcs_N_4Rd_n = Get_Lcs_Dictionary("N<sub>4,Rd,n</sub>");

            Lcs_N_5Rd_p = Get_Lcs_Dictionary("N<sub>5,Rd,p</sub>");
            Lcs_N_5Rd_n = Get_Lcs_Dictionary("N<sub>5,Rd,n</sub>");

            Lcs_N_5Rd = Get_Lcs_Dictionary("N<sub>5,Rd</sub>");

            // Records the chord depth actually used, after the calculation.
            h_0_read = h_0;

            // Check against member capacity
            for (int i = 0; i <= Get_NBraces(); i++)
            {

                // Member 0 is the chord and members 1 to Get_NBraces() are braces. Each member and
                // load case can add at most one error.
                foreach (int Lc in LoadCaseSet.Keys)
                {
                    bool OK = true;

                    if (i == 0)
                    {
                        // For the chord, a NaN resistance skips the check. Otherwise the absolute
                        // force must not exceed the absolute resistance.
                        double Chord_NRd = Get_N_i_Rd(0, Lc);
                        if (!Double.IsNaN(Chord_NRd) && Math.Abs(Get_N_i_Ed(0, Lc)) > Math.Abs(Chord_NRd))
                        { OK = false; }
                    }
                    else
                    {
                        double Brace_NRd = Get_N_i_Rd(i, Lc);
                        // For braces, a NaN resistance becomes 0, so any nonzero action fails
                        // while a zero action passes the direct comparison.
                        if (Double.IsNaN(Brace_NRd)) { Brace_NRd = 0; }
                        if (Math.Abs(Get_N_i_Ed(i, Lc)) > Math.Abs(Brace_NRd))
                        { OK = false; }
                        double Brace_M_ip_Rd = Get_M_ip_i_Rd(i, Lc);
                        if (Double.IsNaN(Brace_M_ip_Rd)) { Brace_M_ip_Rd = 0; }
                        if (Math.Abs(Get_M_ip_i_Ed(i, Lc)) > Math.Abs(Brace_M_ip_Rd))
                        { OK = false; }
                        double Brace_M_op_Rd = Get_M_op_i_Rd(i, Lc);
                        if (Double.IsNaN(Brace_M_op_Rd)) { Brace_M_op_Rd = 0; }
                        if (Math.Abs(Get_M_op_i_Ed(i, Lc)) > Math.Abs(Brace_M_op_Rd))
                        { OK = false; }
                        // Interaction sum: axial ratio, plus in-plane ratio (squared for a CHS
                        // chord, linear otherwise), plus out-of-plane ratio, which must not exceed
                        // 1. Example: 0.5 + 0.6² + 0.2 = 1.06 fails. A 0/0 term makes the sum NaN,
                        // and the comparison then does not fail.
                        if (Math.Abs(Get_N_i_Ed(i, Lc) / Brace_NRd) + Math.Pow(Math.Abs(Get_M_ip_i_Ed(i, Lc) / Brace_M_ip_Rd), (Chord_Section_as_CHS != null ? 2.0 : 1.0)) + Math.Abs(Get_M_op_i_Ed(i, Lc) / Brace_M_op_Rd) > 1.0)
                        { OK = false; }
                    }

                    // The message names the load case rather than the member index.
                    if (!OK)
                    { fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.Calc, null, "Check", new object[] { "Member " + LoadCaseSet[Lc].Name + " capacity exceeded." })); }
                }
            }
        }

        protected override void DoOutput(FW.DocumentOutputLib.IDocumentOutput aOutput, RALDATIA.Eurocode.Components.EOutputSection aOutputSection)
        {
            #region Input File

            // The data section prints the chord, its bitmap and, for multiplanar joints, phi. It
            // then prints a plate block only for side, flange or divergent plates.
            if (aOutputSection == global::RALDATIA.Eurocode.Components.EOutputSection.Data)
            {
                IHeading ihead1 = aOutput.AddHeading(LNG.Instance.TranslateText("Chord section"));
                Chord_Section.Output(aOutput);
                IGraphic igra1 = aOutput.AddGraphic(Chord_Bitmap);
                if (IsMultiplanar)
                {
                    IText itext1 = aOutput.AddText(CDoubleRes.ToOutputStr("φ", phi, CUnts.GetUnit(EUnit.deg), "Angle between adjacent brace plane of the joint is ", ""));
                }

                if (fConnectionType == CCalc_Joint.EConnectionType.SidePlates)
                {
                    IHeading ihead3 = aOutput.AddHeading(LNG.Instance.TranslateText("Gusset plates"));
                    IText itext3 = aOutput.AddText(CDoubleRes.ToOutputStr("l<sub>p</sub>", l_p, CUnts.GetUnit(EUnit.mm), "Length of gap  (pay attention to minimal gap length of 10 mm)", ""));
                    IText itext2 = aOutput.AddText(CDoubleRes.ToOutputStr("b<sub>p</sub>", hp_or_bp, CUnts.GetUnit(EUnit.mm), "depht of flange plate", ""));
                    IText itext4 = aOutput.AddText(CDoubleRes.ToOutputStr("t<sub>p</sub>", t_p, CUnts.GetUnit(EUnit.mm), "thickness of gusset plate", ""));
                    IText itext7 = aOutput.AddText(CDoubleRes.ToOutputStr("f<sub>y,p</sub>", f_yp, CUnts.GetUnit(EUnit.MPa), "steel grade of gusset plate", ""));
                }
                else if (fConnectionType == CCalc_Joint.EConnectionType.FlangePlate)
                {
                    IHeading ihead3 = aOutput.AddHeading(LNG.Instance.TranslateText("Flange plate"));
                    IText itext1 = aOutput.AddText(CDoubleRes.ToOutputStr("l<sub>p</sub>", l_p, CUnts.GetUnit(EUnit.mm), "Length of gap  (pay attention to minimal gap length of 10 mm)", ""));
                    IText itext2 = aOutput.AddText(CDoubleRes.ToOutputStr("b<sub>p</sub>", hp_or_bp, CUnts.GetUnit(EUnit.mm), "depht of flange plate", ""));
                    IText itext4 = aOutput.AddText(CDoubleRes.ToOutputStr("t<sub>p</sub>", t_p, CUnts.GetUnit(EUnit.mm), "thickness of flange plate", ""));
                    IText itext5 = aOutput.AddText(CDoubleRes.ToOutputStr("a<sub>p</sub>", a_p, CUnts.GetUnit(EUnit.mm), "radius of semicircle on the edge of the bracket", ""));
                    IText itext7 = aOutput.AddText(CDoubleRes.ToOutputStr("f<sub>y,p</sub>", f_yp, CUnts.GetUnit(EUnit.MPa), "steel grade of gusset plate", ""));
                }
                else if (fConnectionType == CCalc_Joint.EConnectionType.DivPlate)
                {
                    IHeading ihead3 = aOutput.AddHeading(LNG.Instance.TranslateText("Divergent plate"));
                    IText itext4 = aOutput.AddText(CDoubleRes.ToOutputStr("t<sub>p</sub>", t_p, CUnts.GetUnit(EUnit.mm), "thickness of divergent plate", ""));
                    IText itext2 = aOutput.AddText(CDoubleRes.ToOutputStr("b<sub>p</sub>", hp_or_bp, CUnts.GetUnit(EUnit.mm), "height of divergent plate edge", ""));
                }
            }

            #endregion

            #region Loading

            if (aOutputSection == global::RALDATIA.Eurocode.Components.EOutputSection.Loading)
            {
                #region Members forces

                // Column indices into the 16-slot vector: the chord comes first, then one triple
                // per brace. Example: two braces give slots 0–8. The chord shear in slot 15 is
                // never printed.
                List<int> ints = new List<int> { 0,1, 2 };
                List<string> htxt = new List<string>() { "N<sub>0,Ed</sub>","M<sub>ip,0,Ed</sub>","M<sub>op,0,Ed</sub>"};
                List<CUnit> units = new List<CUnit>() { CUnts.GetUnit(EUnit.kN), CUnts.GetUnit(EUnit.kNm), CUnts.GetUnit(EUnit.kNm) };



                for (int i = 0; i < Get_NBraces(); i++)
                {
                    ints.AddRange(new int[] { 3 * (i + 1), 3 * (i + 1) + 1, 3 * (i + 1) + 2 });
                    htxt.AddRange(new string[] { "N<sub>"+(i+1)+",Ed</sub>", "M<sub>ip,"+(i+1)+",Ed</sub>" , "M<sub>op,"+(i+1)+",Ed</sub>" });
                    units.AddRange(new CUnit[] { CUnts.GetUnit(EUnit.kN), CUnts.GetUnit(EUnit.kNm), CUnts.GetUnit(EUnit.kNm) });
                }

                OutputLoading(aOutput, ints.ToArray(), htxt.ToArray(), units.ToArray(), LNG.Instance.TranslateText("Introduced loading."));

                #endregion

            }

            #endregion

            #region Results

            if (aOutputSection == global::RALDATIA.Eurocode.Components.EOutputSection.Results)
            {
                #region out - global data

                aOutput.SetTabs(OutputHelper.Tabs_100_115_120);

                IHeading ihead12 = aOutput.AddHeading(LNG.Instance.TranslateText("Verification"));
                aOutput.IncHeadingLevel();

                // Two weld blocks are printed only when the brace 2 weld check has run. Otherwise
                // a single block is printed, when the joint checks its weld at all.
                if (!Double.IsNaN(a_req_2))
                {
                    // The first block shows brace 1 values from DoCheckWelds. The second shows
                    // brace 2 values from DoCheckWeldsBrace2.
                    IHeading ihead32 = aOutput.AddHeading(LNG.Instance.TranslateText("Bracings connection of chord section"));
                    IText itexta1 = aOutput.AddText(CDoubleRes.ToOutputStr("t", t__a_req, CUnts.GetUnit(EUnit.mm), "Thickness of bracing", ""));
                    IText itexta2 = aOutput.AddText(CDoubleRes.ToOutputStr("β<sub>w</sub><sub>,1</sub>", beta_w__a_req, CUnts.GetUnit(EUnit.none), "βw - correlation factor for weld", ""));
                    IText itexta3 = aOutput.AddText(CDoubleRes.ToOutputStr("σ<sub>1</sub>", f_y__a_req, CUnts.GetUnit(EUnit.MPa), "σ<sub>1</sub> - yield strength of steel", ""));
                    IText itexta4 = aOutput.AddText(CDoubleRes.ToOutputStr("f<sub>u1</sub>", f_u__a_req, CUnts.GetUnit(EUnit.MPa), "f<sub>u1</sub> - ultimate strength", ""));
                    IText itext6 = aOutput.AddText(CDoubleRes.ToOutputStr("a<sub>w,1</sub>", a_w, CUnts.GetUnit(EUnit.mm), "Adopted leg length of weld", ""));
                    IText itext5 = aOutput.AddText(CDoubleRes.ToOutputStr("a<sub>w,req</sub>", a_req, CUnts.GetUnit(EUnit.mm), "Required leg length of weld (validation of weld assumption)", ""));
                    IText itext7 = aOutput.AddText(CEnumRes.ToOutputStr("", weldType_req, "Type of weld: ", ""));
                    IText itext7_2 = aOutput.AddText(Req_a.ToLongString(fMessages.Destination)).SetColor(Req_a.Passed ? Color.Green : Color.Red);

                    IHeading ihead1 = aOutput.AddHeading(LNG.Instance.TranslateText("Connected bracing"));
                    IText itext2 = aOutput.AddText(CDoubleRes.ToOutputStr("t", t__a_req_2, CUnts.GetUnit(EUnit.mm), "Thickness of bracing", ""));
                    IText itext1 = aOutput.AddText(CDoubleRes.ToOutputStr("β<sub>w</sub><sub>,2</sub>", beta_w__a_req_2, CUnts.GetUnit(EUnit.none), "βw - correlation factor for weld", ""));
                    IText itextb3 = aOutput.AddText(CDoubleRes.ToOutputStr("σ<sub>2</sub>", f_y__a_req_2, CUnts.GetUnit(EUnit.MPa), "σ<sub>2</sub> - yield strength of steel", ""));
                    IText itextb4 = aOutput.AddText(CDoubleRes.ToOutputStr("f<sub>u2</sub>", f_u__a_req_2, CUnts.GetUnit(EUnit.MPa), "f<sub>u2</sub> - ultimate strength", ""));
                    IText itext8 = aOutput.AddText(CDoubleRes.ToOutputStr("a<sub>w,2</sub>", a_w2, CUnts.GetUnit(EUnit.mm), "Adopted leg length of weld", ""));
                    IText itextc5 = aOutput.AddText(CDoubleRes.ToOutputStr("a<sub>w,req</sub>", a_req_2, CUnts.GetUnit(EUnit.mm), "Required leg length of weld (validation of weld assumption)", ""));
                    IText itext9 = aOutput.AddText(CEnumRes.ToOutputStr("", weldType_req_2, "Type of weld: ", ""));
                    IText itext10 = aOutput.AddText(Req_a_2.ToLongString(fMessages.Destination)).SetColor(Req_a_2.Passed ? Color.Green : Color.Red);
                }
                else if (Req_a != null)
                {
                    // Printed when only DoCheckWelds has produced a result.
                    IHeading ihead2 = aOutput.AddHeading(LNG.Instance.TranslateText("Weld diagonal to chord"));
                    IText itext1 = aOutput.AddText(CDoubleRes.ToOutputStr("t", t__a_req, CUnts.GetUnit(EUnit.mm), "Thickness of bracing", ""));
                    IText itext2 = aOutput.AddText(CDoubleRes.ToOutputStr("β<sub>w</sub>", beta_w__a_req, CUnts.GetUnit(EUnit.none), "βw - korelation factor for weld", ""));
                    IText itext3 = aOutput.AddText(CDoubleRes.ToOutputStr("σ<sub>1</sub>", f_y__a_req, CUnts.GetUnit(EUnit.MPa), "Lower yielding strength of material", ""));
                    IText itext4 = aOutput.AddText(CDoubleRes.ToOutputStr("f<sub>u</sub>", f_u__a_req, CUnts.GetUnit(EUnit.MPa), "Lower ultimate strength of material", ""));
                    IText itext6 = aOutput.AddText(CDoubleRes.ToOutputStr("a<sub>w</sub>", a_w, CUnts.GetUnit(EUnit.mm), "Adopted leg length of weld", ""));
                    IText itext5 = aOutput.AddText(CDoubleRes.ToOutputStr("a<sub>w.req</sub>", a_req, CUnts.GetUnit(EUnit.mm), "Required leg length of weld", ""));
                    IText itext7 = aOutput.AddText(CEnumRes.ToOutputStr("", weldType_req, "Type of weld: ", ""));
                    IText itext7_2 = aOutput.AddText(Req_a.ToLongString(fMessages.Destination)).SetColor(Req_a.Passed ? Color.Green : Color.Red);
                }

                // The flange-plate block calls Req_a_p directly, so CalcPlateWelds must have run.
                // The β_w and f_u printed here are the brace weld values from DoCheckWelds.
                if (fConnectionType == CCalc_Joint.EConnectionType.FlangePlate)
                {
                    IHeading ihead1 = aOutput.AddHeading(LNG.Instance.TranslateText("Weld flange plate to bracing (critical thickness)"));
                    IText itext1 = aOutput.AddText(CDoubleRes.ToOutputStr("β<sub>w</sub>", beta_w__a_req, CUnts.GetUnit(EUnit.none), "βw - korelation factor for weld", ""));
                    IText itext3 = aOutput.AddText(CDoubleRes.ToOutputStr("f<sub>u</sub>", f_u__a_req, CUnts.GetUnit(EUnit.MPa), "Lower ultimate strength of material", ""));
                    IText itext4 = aOutput.AddText(CDoubleRes.ToOutputStr("a<sub>p</sub>", a_p, CUnts.GetUnit(EUnit.mm), "Radius of semicircle", ""));
                    IText itext5 = aOutput.AddText(CDoubleRes.ToOutputStr("a<sub>p,req</sub>", a_p_req, CUnts.GetUnit(EUnit.mm), "Required leg length of weld", " =(t + 3)/3 according to EN1090-2 – Table 19"));
                    IText itext7 = aOutput.AddText(CEnumRes.ToOutputStr("", EN1993_1_8.EWeldType.Fillet, "Type of weld: ", ""));
                    IText itext8 = aOutput.AddText(Req_a_p.ToLongString(fMessages.Destination)).SetColor(Req_a_p.Passed ? Color.Green : Color.Red);
                }

                #endregion

                #region out - Nodal point Joint connection EN1993-1 3D lattice girder

                // Tables from here on belong to the "Resistance" group. The group switches to
                // "Summary" after the member loop.
                aOutput.SetGroupId("Resistance");

                int NoOfBraces = Get_NBraces();

                bool HasHeading = false;

                for (int i = 0; i <= NoOfBraces; i++)
                {
                    #region init

                    // These flags record, per member, whether any load case has a nonzero action.
                    // For the chord, that load case must also have a known resistance. Only
                    // flagged tables are printed.
                    bool IsNormalForceEvaluatedForChord = false;
                    bool IsNormalForeEvaluatedForBrace_n = false;
                    bool IsBendingAroundYY_Evaluated = false;
                    bool IsBendingAroundZZ_Evaluated = false;
                    if (i == 0)
                    {
                        foreach (int Lc in LoadCaseSet.Keys)
                        {
                            double NiEd = Get_N_i_Ed(0, Lc);
                            double NiRd = Get_N_i_Rd(0, Lc);
                            if (!Double.IsNaN(NiRd))
                            {
                                if (Math.Abs(NiEd) > 0.0)
                                {
                                    IsNormalForceEvaluatedForChord = true;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (int Lc in LoadCaseSet.Keys)
                        {
                            double NiEd = Get_N_i_Ed(i, Lc);
                            if (Math.Abs(NiEd) > 0.0)
                            {
                                IsNormalForeEvaluatedForBrace_n = true;
                                break;
                            }
                        }

                        foreach (int Lc in LoadCaseSet.Keys)
                        {
                            double MipiEd = Get_M_ip_i_Ed(i, Lc);
                            if (Math.Abs(MipiEd) > 0.0)
                            {
                                IsBendingAroundYY_Evaluated = true;
                                break;
                            }
                        }

                        foreach (int Lc in LoadCaseSet.Keys)
                        {
                            double MopiEd = Get_M_op_i_Ed(i, Lc);
                            if (Math.Abs(MopiEd) > 0.0)
                            {
                                IsBendingAroundZZ_Evaluated = true;
                                break;
                            }
                        }
                    }
                    #endregion

                    // The common heading is added once, before the first member that produces a
                    // table.
                    if (!HasHeading && (IsNormalForceEvaluatedForChord | IsNormalForeEvaluatedForBrace_n | IsBendingAroundYY_Evaluated | IsBendingAroundZZ_Evaluated))
                                {
                                    IHeading inod = aOutput.AddHeading(LNG.Instance.TranslateText("Nodal point joint connection"));
                                      HasHeading = true;
                                }

                    Dictionary<int, double> dict1 = new Dictionary<int, double>();
                    ITable ita1 = null;
                    if (i == 0)
                    {
                        // Chord rows appear only for load cases with a known resistance. The table
                        // header is created on the first such row.
                        if (IsNormalForceEvaluatedForChord)
                        {
                            bool HasTable = false;
                            foreach (int Lc in LoadCaseSet.Keys)
                            {
                                double NiEd = Get_N_i_Ed(0, Lc);
                                double NiRd = Get_N_i_Rd(0, Lc);
                                if (!Double.IsNaN(NiRd))
                                {
                                    if (!HasTable)
                                    {
                                        ita1 = aOutput.AddTable(5, LNG.Instance.TranslateText("Chord, check for compression/tension force"));
                                        ita1.SetWrapTypes(new WrapType[] { WrapType.Normal, WrapType.Normal, WrapType.Normal, WrapType.Normal });
                                        ita1.HeaderRowCount = 1;
                                        ita1.AddRow(new object[] {"Lc",
                                        "N<sub>0,Ed</sub>"
                                        ,"N<sub>0,Rd</sub>"
                                        ,LNG.Instance.TranslateText("Utilization ratio")
                                        ,LNG.Instance.TranslateText("Check")
                                        });
                                        HasTable = true;
                                    }

                                    // A row where both force and resistance are 0 shows a
                                    // utilisation of 0 instead of the stored NaN.
                                    dict1.Add(Lc, Math.Abs(NiEd / NiRd));

                                    ita1.AddRow(new object[] {
                                    Lc,
                                    CUnts.GetFormattedValuePlusUnit(EUnit.kN, NiEd),
                                    CUnts.GetFormattedValuePlusUnit(EUnit.kN, NiRd),
                                    CUnts.GetFormattedValuePlusUnit(EUnit.Dimensionless, NiEd == 0 & NiRd == 0 ? 0 : dict1[Lc]),
                                    Math.Abs(NiEd) <= Math.Abs(NiRd) ? "<font color=\"green\">" + CheckMark + "</font>" : "<font color=\"red\">" + BallotX + "</font>"
                                    });
                                }
                            }
                        }
                    }

                    // dict2 to dict4 keep the brace ratios per load case for the combination
                    // table. A NaN resistance is replaced by 0, so a nonzero action stores
                    // infinity.
                    Dictionary<int, double> dict2 = new Dictionary<int, double>();
                    if (IsNormalForeEvaluatedForBrace_n)
                    {
                        ita1 = aOutput.AddTable(5, String.Format(LNG.Instance.TranslateText("Brace {0}, check for compression/tension force"), i));
                        ita1.SetWrapTypes(new WrapType[] { WrapType.Normal, WrapType.Normal, WrapType.Normal, WrapType.Normal });
                        ita1.HeaderRowCount = 1;
                        ita1.AddRow(new object[] {"Lc",
                                        "N<sub>"+i+",Ed</sub>"
                                        ,"N<sub>"+i+",Rd</sub>"
                                        ,LNG.Instance.TranslateText("Utilization ratio")
                                        ,LNG.Instance.TranslateText("Check")
                                    });

                        foreach (int Lc in LoadCaseSet.Keys)
                        {
                            double NiEd = Get_N_i_Ed(i, Lc);
                            double NiRd = Get_N_i_Rd(i, Lc);
                            if (Double.IsNaN(NiRd)) { NiRd = 0; }
                            dict2.Add(Lc, Math.Abs(NiEd / NiRd));
                            ita1.AddRow(new object[] {
                                    Lc + 1,
                                    CUnts.GetFormattedValuePlusUnit(EUnit.kN, NiEd),
                                    CUnts.GetFormattedValuePlusUnit(EUnit.kN, NiRd),
                                    CUnts.GetFormattedValuePlusUnit(EUnit.Dimensionless, NiEd == 0 & NiRd == 0 ? 0 : dict2[Lc]),
                                    Math.Abs(NiEd) <= Math.Abs(NiRd) ? "<font color=\"green\">" + CheckMark + "</font>" : "<font color=\"red\">" + BallotX + "</font>"
                                    });
                        }
                    }

                    Dictionary<int, double> dict3 = new Dictionary<int, double>();
                    if (IsBendingAroundYY_Evaluated)
                    {
                        ita1 = aOutput.AddTable(5, String.Format(LNG.Instance.TranslateText("Brace {0}, check for bending around yy - in-plane"), i));
                        ita1.SetWrapTypes(new WrapType[] { WrapType.Normal, WrapType.Normal, WrapType.Normal, WrapType.Normal });
                        ita1.HeaderRowCount = 1;
                        ita1.AddRow(new object[] {"Lc",
                                        "M<sub>ip,"+i+",Ed</sub>"
                                        ,"M<sub>ip,"+i+",Rd</sub>"
                                        ,LNG.Instance.TranslateText("Utilization ratio")
                                        ,LNG.Instance.TranslateText("Check")
                                    });

                        foreach (int Lc in LoadCaseSet.Keys)
                        {
                            double MipiEd = Get_M_ip_i_Ed(i, Lc);
                            double MipiRd = Get_M_ip_i_Rd(i, Lc);
                            if (Double.IsNaN(MipiRd)) { MipiRd = 0; }
                            dict3.Add(Lc, Math.Abs(MipiEd / MipiRd));
                            ita1.AddRow(new object[] {
                                    Lc + 1,
                                    CUnts.GetFormattedValuePlusUnit(EUnit.kNm, MipiEd),
                                    CUnts.GetFormattedValuePlusUnit(EUnit.kNm, MipiRd),
                                    CUnts.GetFormattedValuePlusUnit(EUnit.Dimensionless, MipiEd == 0 & MipiRd == 0 ? 0 : dict3[Lc]),
                                    Math.Abs(MipiEd) <= Math.Abs(MipiRd) ? "<font color=\"green\">" + CheckMark + "</font>" : "<font color=\"red\">" + BallotX + "</font>"
                                    });
                        }
                    }

                    Dictionary<int, double> dict4 = new Dictionary<int, double>();
                    if (IsBendingAroundZZ_Evaluated)
                    {
                        ita1 = aOutput.AddTable(5, String.Format(LNG.Instance.TranslateText("Brace {0}, check for bending around zz - out-plane"), i));
                        ita1.SetWrapTypes(new WrapType[] { WrapType.Normal, WrapType.Normal, WrapType.Normal, WrapType.Normal });
                        ita1.HeaderRowCount = 1;
                        ita1.AddRow(new object[] {"Lc",
                                        "M<sub>op,"+i+",Ed</sub>"
                                        ,"M<sub>op,"+i+",Rd</sub>"
                                        ,LNG.Instance.TranslateText("Utilization ratio")
                                        ,LNG.Instance.TranslateText("Check")
                                    });

                        foreach (int Lc in LoadCaseSet.Keys)
                        {
                            double MopiEd = Get_M_op_i_Ed(i, Lc);
                            double MopiRd = Get_M_op_i_Rd(i, Lc);
                            if (Double.IsNaN(MopiRd)) { MopiRd = 0; }
                            dict4.Add(Lc, Math.Abs(MopiEd / MopiRd));
                            ita1.AddRow(new object[] {
                                    Lc + 1,
                                    CUnts.GetFormattedValuePlusUnit(EUnit.kNm, MopiEd),
                                    CUnts.GetFormattedValuePlusUnit(EUnit.kNm, MopiRd),
                                    CUnts.GetFormattedValuePlusUnit(EUnit.Dimensionless, MopiEd == 0 & MopiRd == 0 ? 0 : dict4[Lc]),
                                    Math.Abs(MopiEd) <= Math.Abs(MopiRd) ? "<font color=\"green\">" + CheckMark + "</font>" : "<font color=\"red\">" + BallotX + "</font>"
                                    });
                        }
                    }

                    Dictionary<int, double> dict5 = new Dictionary<int, double>();
                    // The combination table appears when at least two of the three action kinds
                    // (axial, in-plane, out-of-plane) are present for the brace.
                    if (IsNormalForeEvaluatedForBrace_n & IsBendingAroundYY_Evaluated | IsNormalForeEvaluatedForBrace_n & IsBendingAroundZZ_Evaluated | IsBendingAroundYY_Evaluated & IsBendingAroundZZ_Evaluated)
                    {
                        ita1 = aOutput.AddTable(3, String.Format(LNG.Instance.TranslateText("Brace {0}, check for combination of compression/tension and bending"), i));
                        ita1.SetWrapTypes(new WrapType[] { WrapType.Normal, WrapType.Normal });
                        ita1.HeaderRowCount = 1;
                        ita1.AddRow(new object[] {"Lc",
                                        LNG.Instance.TranslateText("Utilization ratio")
                                        ,LNG.Instance.TranslateText("Check")
                                    });

                        foreach (int Lc in LoadCaseSet.Keys)
                        {
                            // Same exponent rule as DoAfterCalculation. Missing or NaN moment
                            // ratios count as 0. Example for a CHS chord: 0.4 + 0.5² + 0.1 = 0.75,
                            // which passes.
                            dict5.Add(Lc, (dict2.ContainsKey(Lc) && !Double.IsNegativeInfinity(dict2[Lc]) ? dict2[Lc] : 0) + Math.Pow((dict3.ContainsKey(Lc) && !Double.IsNaN(dict3[Lc]) ? dict3[Lc] : 0), (Chord_Section_as_CHS != null ? 2.0 : 1.0)) + (dict4.ContainsKey(Lc) && !Double.IsNaN(dict4[Lc]) ? dict4[Lc] : 0));
                            ita1.AddRow(new object[] {
                                    Lc,
                                    CUnts.GetFormattedValuePlusUnit(EUnit.Dimensionless,dict5[Lc]),
                                    dict5[Lc] <= 1.0 ? "<font color=\"green\">" + CheckMark + "</font>" : "<font color=\"red\">" + BallotX + "</font>"
                                    });
                        }
                    }
                }

                // Undoes the heading level raised under "Verification" at the start of the results
                // section.
                int tempB = aOutput.DecHeadingLevel();
                aOutput.SetGroupId("Summary");
                #endregion
            }

            #endregion
        }
        #endregion
    }
}
