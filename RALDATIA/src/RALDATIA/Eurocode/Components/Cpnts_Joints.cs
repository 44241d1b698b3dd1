/*
 * Three joint components built on CComponent check plates in bearing, beams in compression and
 * bolts in tension. Each one takes its inputs through SetData_ methods, which store fields and
 * pass a data-section name registered in the constructor to Set_DataSection. DoCalculate then
 * turns those fields into resistances, and DoOutput writes them per output section. DoCalculate
 * must run after the setters and before DoOutput, because DoOutput reads result objects and values
 * that only DoCalculate creates. The formula work is done by the static EN1993_1_1, EN1993_1_5 and
 * EN1993_1_8 helpers.
 */
using System;


using System.Linq;


using RALDATIA.Library.Language;

using RALDATIA.Library.Calculation;

using RALDATIA.Library.Messages;

using RALDATIA.Library.Units;

using FW.DocumentOutputLib;

using App.JointChecks;



namespace RALDATIA.Eurocode.Components

{
    #region class CPlateInBearing_Cpnt

    /// <summary>

    /// Plate in bearing component according to EN 1993-1-8

    /// </summary>

    [LanguageClass()]
    public class CPlateInBearing_Cpnt : CComponent
    {
        #region Parameters

        /// <summary>

        /// Bolt class

        /// </summary>

        private EN1993_1_8.EBoltClass m_BoltClass;

        /// <summary>

        /// Number of bolt rows.

        /// </summary>

        private int m_n2;

        /// <summary>

        /// Nominal diameter of the fasterner.

        /// </summary>

        private double m_d;

        /// <summary>

        /// Diameter of the hole for the fasterner.

        /// </summary>

        private double m_d_0;


        /// <summary>

        /// Plate thickness.

        /// </summary>

        private double m_t;

        /// <summary>

        /// Ultimate tensile strength of the plate.

        /// </summary>

        private double m_f_u;

        /// <summary>

        /// Spacing in y-direction between the fastener centre lines.

        /// </summary>

        private double m_p1;

        /// <summary>

        /// End distance in y-direction between the fastener centre line.

        /// </summary>

        private double m_e1;

        /// <summary>

        /// Spacing in x-direction between adjacent rows of bolts.

        /// </summary>

        private double m_p2;

        /// <summary>

        /// End distance in x-direction between the fastener centre line.

        /// </summary>

        private double m_e2;

        /// <summary>

        /// Normal spacing of fasteners in y-direction
        /// </summary>
        private double m_p1_0;

        /// <summary>

        /// Normal end distance of fasteners in y-direction
        /// </summary>
        private double m_e1_0;

        /// <summary>

        /// Partial safety factor gamma_M2.

        /// </summary>

        private double m_gamma_M2;

        #endregion


        #region Results

        /// <summary>

        /// The resistance of the plate

        /// </summary>

        public CCalcRess Res_F_b_Rd_down;

        /// <summary>

        /// The resistance of the plate

        /// </summary>

        public CCalcRess Res_F_b_Rd_up;

        /// <summary>
        /// Per-bolt bearing resistance from the actual spacing p1 and end distance e1. It is NaN
        /// until DoCalculate assigns it, and only DoCalculate writes it, through the private
        /// setter.
        /// </summary>
        double m_F_b_Rd_Bolt_down = double.NaN;

        /// <summary>
        /// Row resistance, equal to m_n2 times the per-bolt value of the same case. It is NaN
        /// before DoCalculate runs.
        /// </summary>
        double m_F_b_Rd_Row_down = double.NaN;

        /// <summary>
        /// Per-bolt bearing resistance from the normal spacing m_p1_0 and normal end distance
        /// m_e1_0 instead of the actual ones. It is NaN until calculated.
        /// </summary>
        double m_F_b_Rd_Bolt_up = double.NaN;

        double m_F_b_Rd_Row_up = double.NaN;

        /// <summary>

        /// The resistance of the plate bearing

        /// </summary>

        public double F_b_Rd_Bolt_down
        {

            get { return m_F_b_Rd_Bolt_down; }

            private set { m_F_b_Rd_Bolt_down = value; }

        }

        /// <summary>

        /// The resistance of the plate bearing

        /// </summary>

        public double F_b_Rd_Row_down
        {

            get { return m_F_b_Rd_Row_down; }

            private set { m_F_b_Rd_Row_down = value; }

        }

        /// <summary>

        /// The resistance of the plate bearing

        /// </summary>

        public double F_b_Rd_Bolt_up
        {

            get { return m_F_b_Rd_Bolt_up; }

            private set { m_F_b_Rd_Bolt_up = value; }

        }

        /// <summary>

        /// The resistance of the plate bearing

        /// </summary>

        public double F_b_Rd_Row_up
        {

            get { return m_F_b_Rd_Row_up; }

            private set { m_F_b_Rd_Row_up = value; }

        }
        #endregion


        /// <summary>

        /// Constructor

        /// </summary>

        public CPlateInBearing_Cpnt(string aName, string aCaption, CMessages aMessages)

            : base(aName, aCaption, aMessages)
        {
            // These names must match, character for character, the strings the setters pass to
            // Set_DataSection.
            Add_DataSection("Plate Properties");

            Add_DataSection("Bolt Properties");

            Add_DataSection("general");


        }


        /// <summary>

        /// Translates the components messages

        /// </summary>

        [LanguageInitMethod()]
        static void LanguageInitMethod(CLanguage aLanguage)
        {
        }

        /// <summary>
        /// Stores the bolt data used by both bearing calls. n2 is the row count that multiplies
        /// each per-bolt result.
        /// </summary>
        public void SetData_Bolts(EN1993_1_8.EBoltClass BoltClass, int n2, double d, double d_0)
        {
            m_BoltClass = BoltClass;
            m_n2 = n2;
            m_d = d;
            m_d_0 = d_0;

            Set_DataSection("Bolt Properties");

        }
        
        /// <summary>
        /// The signature takes e2 before p2. p1n and e1n fill the normal-distance fields that only
        /// the "up" case reads.
        /// </summary>
        public void SetData_Plate(double p1, double e1, double p1n, double e1n, double e2, double p2, double t_pl, double f_u_pl)
        {
            m_p1 = p1;
            m_e1 = e1;

            m_p1_0 = p1n;
            m_e1_0 = e1n;

            m_p2 = p2;
            m_e2 = e2;
            m_t = t_pl;
            m_f_u = f_u_pl;

            Set_DataSection("Plate Properties");

        }

        /// <summary>

        /// Set the inputs for the analysis <br/> 

        /// </summary>

        public void SetData_General(double gamma_M2)
        {
            m_gamma_M2 = gamma_M2;

            Set_DataSection("general");

        }

        /// <summary>

        /// Calculate the component

        /// </summary>

        protected override void DoCalculate()
        {

            // A fresh CCalcRess is created on every run, so the output shows only the latest
            // calculation. Res_F_b_Rd_down stays null until this line runs.
            Res_F_b_Rd_down = new CCalcRess(fLog, fMessages);
            // The "down" case passes the actual e1 and p1. e2, p2, t, f_u, d, d_0 and gamma_M2 are
            // the same in both calls.
            F_b_Rd_Bolt_down = EN1993_1_8.F_b_Rd(m_t, m_f_u, m_BoltClass, m_d, m_d_0, m_e1, m_p1, m_e2, m_p2, m_gamma_M2,
                                        Res_F_b_Rd_down);

            // For example, with n2 = 2 and a per-bolt value of 80, the row value is 2 × 80 = 160.
            // If n2 = 0, the row value is 0.
            F_b_Rd_Row_down = m_n2 * F_b_Rd_Bolt_down;

            Res_F_b_Rd_up = new CCalcRess(fLog, fMessages);
            // The same call as the "down" case, except that m_e1_0 and m_p1_0 replace m_e1 and
            // m_p1. The up and down results therefore differ only through those two distances.
            F_b_Rd_Bolt_up = EN1993_1_8.F_b_Rd(m_t, m_f_u, m_BoltClass, m_d, m_d_0, m_e1_0, m_p1_0, m_e2, m_p2, m_gamma_M2,
                                        Res_F_b_Rd_up);


            F_b_Rd_Row_up =m_n2 * F_b_Rd_Bolt_up;
        }

        protected override void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection)
        {
            if (aOutputSection == EOutputSection.Data)
            {
            }
            else if (aOutputSection == EOutputSection.Loading)
            {
            }
            else if (aOutputSection == EOutputSection.Results)
            {
                // The Results section formats Res_F_b_Rd_down only. Its four lines differ only in
                // the line breaks appended to the label. The call needs DoCalculate to have run,
                // or Res_F_b_Rd_down is null.
                IText t = aOutput.AddText(Res_F_b_Rd_down.GetResult("", "F_{b,Rd,down}\n\n\n").ToLongString(CLng.EDest.GB_EN));

                IText tt = aOutput.AddText(Res_F_b_Rd_down.GetResult("", "F_{b,Rd,down}\n\n\n").ToLongString(CLng.EDest.GB_EN));

                IText ttt = aOutput.AddText(Res_F_b_Rd_down.GetResult("", "F_{b,Rd,down}\n\n").ToLongString(CLng.EDest.GB_EN));

                IText tttt = aOutput.AddText(Res_F_b_Rd_down.GetResult("", "F_{b,Rd,down}").ToLongString(CLng.EDest.GB_EN));

            }

        }
    }
    #endregion

    #region class CBeamFlangeAndWebInCompression_Cpnt

    /// <summary>

    /// Beam flange and web in compression component according to EN 1993-1-8

    /// </summary>

    [LanguageClass()]
    public class CBeamFlangeAndWebInCompression_Cpnt : CComponent, IComponentResistance

    {
        #region Member parameters

        /// <summary>
        /// Holds either a CIH_Section or a CRHS_Section. The beamSectionIH and beamSectionRHS casts
        /// below decide which DoCalculate branch runs.
        /// </summary>
        EN1993_App.CSteelSection m_Beam_CrossSection;

        /// <summary>
        /// Passed to Math.Cos, so it is in radians. The default of 0 gives a factor of 1.
        /// </summary>
        double m_Beam_Inclination;

        double m_b__UpperHaunch;

        double m_h__UpperHaunch;

        double m_t_f__UpperHaunch;

        double m_t_w__UpperHaunch;

        double m_b__LowerHaunch;

        double m_h__LowerHaunch;

        double m_t_f__LowerHaunch;

        double m_t_w__LowerHaunch;

        /// <summary>
        /// Divides the moment resistance in DoCalculate. If it is left at 0, the result becomes
        /// infinite or NaN.
        /// </summary>
        double m_gamma_M0;

        double m_f_y;

        double m_f_u;

        double m_h;

        double m_b;

        double m_t_fo;

        double m_t_w;

        /// <summary>
        /// Wall thickness for the RHS branch. The IH branch uses m_t_fo instead.
        /// </summary>
        double m_t;

        double m_r;

        /// <summary>
        /// Printed as k_{1} in the Results output. Nothing in this class assigns it, so it stays
        /// positive infinity unless a caller sets this public field.
        /// </summary>
        public double StiffnessCoefficient = double.PositiveInfinity;

        #endregion


        #region Member results

        /// <summary>
        /// Section class as returned by the classify helpers. DoCalculate uses it to choose which
        /// section modulus enters the moment resistance.
        /// </summary>
        int m_Class;

        double W_el_y;

        double W_pl_y;

        double W_y_eff;

        double M_pl_y_Rd;

        double F_c_Rd;

        /// <summary>
        /// NaN before the first calculation. After DoCalculate it always equals F_c_Rd, which keeps
        /// its default of 0 when the section is neither IH nor RHS.
        /// </summary>
        double m_F_Rd = double.NaN;

        /// <summary>

        /// The design resistance of the component

        /// </summary>

        public double DesignResistance
        {

            get { return m_F_Rd; }

            private set { m_F_Rd = value; }

        }
        /// <summary>

        /// Calculated initial stiffness according to component method.

        /// </summary>

        public double InitialStiffness
        {

            // The b terms cancel, so the result is stiffnessfactor × t_fu; for example, t_fu = 10
            // gives 100 × 10 = 1000. With b = 0 the result is NaN. For an RHS section
            // beamSectionIH is null, and reading this property throws NullReferenceException.
            get { return beamSectionIH.b * beamSectionIH.t_fu / (beamSectionIH.b / stiffnessfactor); }

        }

        /// <summary>

        /// Gets the stiffness correction factor used for the initial stiffness.

        /// </summary>

        public double stiffnessfactor
        {

            // A fixed value of 100. It divides b in InitialStiffness and so scales the result
            // linearly.
            get { return 100; }

        }
        #endregion


        #region Internal casts



        EN1993_App.CRHS_Section beamSectionRHS
        {

            get
            {

                // Returns null when no section is set or the section is of another type.
                // DoCalculate relies on that null to pick its branch.
                if (m_Beam_CrossSection is EN1993_App.CRHS_Section) return m_Beam_CrossSection as EN1993_App.CRHS_Section;

                return null;

            }

        }



        EN1993_App.CIH_Section beamSectionIH

        {

            get

            {

                if (m_Beam_CrossSection is EN1993_App.CIH_Section) return m_Beam_CrossSection as EN1993_App.CIH_Section;

                return null;

            }

        }
        #endregion


        /// <summary>

        /// Constructor

        /// </summary>

        public CBeamFlangeAndWebInCompression_Cpnt(string aName, string aCaption, CMessages aMessages)

            : base(aName, aCaption, aMessages)
        {

            Add_DataSection("Beam");

            Add_DataSection("general");

        }


        /// <summary>

        /// Translates the components messages

        /// </summary>

        [LanguageInitMethod()]
        static void LanguageInitMethod(CLanguage aLanguage)
        {

            aLanguage.AddTransStr("Class", "Classification");

            aLanguage.AddTransStr("W_{el,y}", "Elastic modulus");

            aLanguage.AddTransStr("W_{pl,y}", "Plastic modulus");

            aLanguage.AddTransStr("W_{eff,y}", "Effective width modulus");

            aLanguage.AddTransStr("M_{y,Ed}", "Maximum plastic bending capacity");

            aLanguage.AddTransStr("F_{Rd}", "Resistance of compression beam");

        }


        /// <summary>
        /// IH and RHS sections share m_Beam_CrossSection, so whichever setter ran last decides the
        /// branch. Omitting the inclination gives 0, so cos = 1 and the force is not reduced.
        /// </summary>
        public void SetData_Beam_IH(EN1993_App.CIH_Section aIH_Section, double aBeam_Inclination = 0)

        {

            m_Beam_CrossSection = aIH_Section;

            m_Beam_Inclination = aBeam_Inclination;

            Set_DataSection("Beam");

        }



        public void SetData_Beam_RHS(EN1993_App.CRHS_Section aRHS_Section, double aBeam_Inclination = 0)

        {

            m_Beam_CrossSection = aRHS_Section;

            m_Beam_Inclination = aBeam_Inclination;

            Set_DataSection("Beam");

        }



        public void SetData_UpperHaunches(double b__UpperHaunch, double h__UpperHaunch, double t_f__UpperHaunch, double t_w__UpperHaunch)

        {

            m_b__UpperHaunch = b__UpperHaunch;

            m_h__UpperHaunch = h__UpperHaunch;

            m_t_f__UpperHaunch = t_f__UpperHaunch;

            m_t_w__UpperHaunch = t_w__UpperHaunch;

        }



        public void SetData_LowerHaunches(double b__LowerHaunch, double h__LowerHaunch, double t_f__LowerHaunch, double t_w__LowerHaunch)

        {

            m_b__LowerHaunch = b__LowerHaunch;

            m_h__LowerHaunch = h__LowerHaunch;

            m_t_f__LowerHaunch = t_f__LowerHaunch;

            m_t_w__LowerHaunch = t_w__LowerHaunch;

        }


        /// <summary>

        /// Set the inputs for the analysis <br/> 

        /// </summary>

        public void SetData_SafetyFactors(double gamma_m0)

        {

            m_gamma_M0 = gamma_m0;

            Set_DataSection("general");

        }

        public void SetData_Loading(double N, double M_y)
        {
            Set_DataSection("Loading");
        }

        protected override void DoCalculate()

        {

            // The RHS test comes first; when it fails, the IH test below is tried.
            if (beamSectionRHS != null)

            {

                m_h = beamSectionRHS.H;

                m_b = beamSectionRHS.B;

                m_t = beamSectionRHS.T;

                m_r = beamSectionRHS.r_i;

                m_f_y = beamSectionRHS.f_y;

                m_f_u = beamSectionRHS.f_u;



                m_Class = EN1993_1_1.Classify_RHS("", m_b, m_h, m_t, m_r, m_f_y, 1, 0, 0, null);



                W_el_y = beamSectionRHS.W_el_y;

                W_pl_y = beamSectionRHS.W_pl_y;

                W_y_eff = EN1993_1_5.Get_W_y_eff_RHS(beamSectionRHS, null);



                // Class 1 or 2 uses W_pl_y, class 3 uses W_el_y, and any higher class uses
                // W_y_eff. For example, class 3 with W_el_y = 500, f_y = 355 and gamma_M0 = 1.0
                // gives 500 × 355 / 1.0 = 177500.
                M_pl_y_Rd = (m_Class <= 2 ? W_pl_y : (m_Class == 3 ? W_el_y : W_y_eff)) * m_f_y / m_gamma_M0;

                // Converts the moment into a force over the lever arm h − t, then scales it by cos
                // of the inclination. For example, M = 200, h − t = 0.4 and inclination 0 give 200
                // / 0.4 × 1 = 500. If h equals t, the division by zero makes the force infinite.
                F_c_Rd = M_pl_y_Rd / (m_h - m_t) * Math.Cos(m_Beam_Inclination);



            }

            else if (beamSectionIH != null)

            {

                m_h = beamSectionIH.h;

                m_b = beamSectionIH.b;

                m_t_fo = beamSectionIH.t_fo;

                m_t_w = beamSectionIH.t_w;

                m_r = beamSectionIH.r;

                // Web and flange may have different strengths. Taking the minimum lets the weaker
                // material govern both the classification and the moment resistance.
                m_f_y = Math.Min(beamSectionIH.f_y_w, beamSectionIH.f_y_f);

                m_f_u = Math.Min(beamSectionIH.f_u_w, beamSectionIH.f_u_f);



                m_Class = EN1993_1_1.Classify_IH("", m_b, m_h, m_t_fo, m_t_w, m_r, m_f_y, m_f_y, 0.0, 1.0, 0.0, null);



                W_el_y = beamSectionIH.W_el_y;

                W_pl_y = beamSectionIH.W_pl_y;

                W_y_eff = EN1993_1_5.Get_W_y_eff(beamSectionIH, null);



                M_pl_y_Rd = (m_Class <= 2 ? W_pl_y : (m_Class == 3 ? W_el_y : W_y_eff)) * m_f_y / m_gamma_M0;

                // Same conversion as the RHS branch, but the lever arm is h − t_fo, using the
                // flange thickness.
                F_c_Rd = M_pl_y_Rd / (m_h - m_t_fo) * Math.Cos(m_Beam_Inclination);

            }



            // If neither cast matched, F_c_Rd is not touched here. It keeps its value from an
            // earlier run, or 0 on the first run.
            DesignResistance = F_c_Rd;


        }


        protected override void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection)

        {


            if (aOutputSection == EOutputSection.Data)

            {

                IHeading aHeader = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.GB_EN, "Beam Properties"));

                // Delegates the data output to the section object. The early return ends the
                // method, and a null section would throw at this call.
                m_Beam_CrossSection.Output(aOutput);

                return;

            }

            else if (aOutputSection == EOutputSection.Loading)

            {

            }

            else if (aOutputSection == EOutputSection.Results)

            {

                fMessages.Output(aOutput, "Beam Section Classification");

                // The class and the three moduli are printed whatever the class, even though only
                // one modulus fed M_pl_y_Rd.
                IText aText = aOutput.AddText(CIntRes.ToOutputStr("Classification ", m_Class, "Class", ""));

                aOutput.AddText(CDoubleRes.ToOutputStr("Plastic modulus", W_pl_y, CUnts.GetUnit(EUnit.cm3), "W_{pl,y}", ""));

                aOutput.AddText(CDoubleRes.ToOutputStr("Elastic modulus", W_el_y, CUnts.GetUnit(EUnit.cm3), "W_{el,y}", ""));


                
                aOutput.AddText(CDoubleRes.ToOutputStr("Effective width modulus", W_y_eff, CUnts.GetUnit(EUnit.cm3), "W_{eff,y}", "EN 1993-1-5"));

                aOutput.AddText(CDoubleRes.ToOutputStr("Maximum plastic bending capacity", M_pl_y_Rd, CUnts.GetUnit(EUnit.kNm), "M_{y,Ed}", "M_{pl,Rd}=W_{pl,y}."
                        + "f_{y}/\\gamma_{M0}= "));


                // Bold summary line showing F_c_Rd, which is the same value DoCalculate copied
                // into DesignResistance.
                IText aResult = aOutput.AddText(CDoubleRes.ToOutputStr("Resistance of compression beam", F_c_Rd, CUnts.GetUnit(EUnit.kN), "F_{Rd}", "M_{pl,Rd}/(h-t_fo)"));

                aResult.SetBold(true);

                IText aResult2 = aOutput.AddText(CDoubleRes.ToOutputStr("Initial Stiffness (indicative value)", StiffnessCoefficient, CUnts.GetUnit(EUnit.Stiffness), "k_{1}", "100E"));

                aResult2.SetBold(true);

            }

        }
    }
    #endregion
    #region class CBoltsInTension_Cpnt

    /// <summary>

    /// Bolts in tension according to EN 1993-1-8

    /// </summary>

    [LanguageClass()]
    public class CBoltsInTension_Cpnt : CComponent
    {


        #region Member parameters



        /// <summary>

        /// Bolt class

        /// </summary>

        private EN1993_1_8.EBoltClass m_BoltClass;



        /// <summary>

        /// Tensile stress area of the fastener (shaft)

        /// </summary>

        private double m_A_s;



        /// <summary>

        /// Shaft length (exact length can be "L_b = t + 0.5 * d_m")

        /// </summary>

        private double m_L_b;



        /// <summary>

        /// Number of bolt rows.

        /// </summary>

        private int m_n2;



        /// <summary>

        /// Partial safety factor gamma_M2.

        /// </summary>

        private double m_gamma_M2;

        #endregion



        #region Member results



        /// <summary>
        /// Created in DoCalculate and read by DoOutput, so output before calculation finds it null.
        /// </summary>
        CCalcRess m_A_s_Res;



        /// <summary>

        /// The resistance of the bolts in tension

        /// </summary>

        public double F_t_Rd = double.NaN;



        /// <summary>

        /// The factor k_bolt used in other Cptns

        /// </summary>

        public double BoltStiffnessFactor;





        #endregion





        /// <summary>

        /// Constructor

        /// </summary>

        public CBoltsInTension_Cpnt(string aName, string aCaption, CMessages aMessages)

            : base(aName, aCaption, aMessages)
        {

            // A single data section, because SetData_General fills every input in one call.
            Add_DataSection("general");
        }



        /// <summary>

        /// Translates the components messages

        /// </summary>

        [LanguageInitMethod()]
        static void LanguageInitMethod(CLanguage aLanguage)
        {

            // The keys must stay identical to the symbol strings passed to ToOutputStr in
            // DoOutput, or the translation lookup will not match them.
            aLanguage.AddTransStr("Nominal diameter of the fasterner (shaft)", "Nominal diameter of the fastener");

            aLanguage.AddTransStr("Shaft length (exact length can be \"L_b = t + 0.5 * d_m\"", "Shaft length");

            aLanguage.AddTransStr("Stiffness coefficient for a connection in tension", "Stiffness coefficient");

        }



        /// <summary>
        /// The argument order (class, A_s, L_b, gamma_M2, n2) differs from the field order. Callers
        /// must pass n2 last.
        /// </summary>
        public void SetData_General(EN1993_1_8.EBoltClass BoltClass, double A_s, double L_b, double gamma_M2, int n2)
        {

            m_BoltClass = BoltClass;

            m_A_s = A_s;

            m_L_b = L_b;

            m_n2 = n2;

            m_gamma_M2 = gamma_M2;



            Set_DataSection("general");

        }


        protected override void DoCalculate()
        {
            m_A_s_Res = new CCalcRess(fLog, fMessages);

            // The tension resistance depends only on the bolt class, A_s and gamma_M2. m_A_s_Res
            // collects the intermediate results that DoOutput prints.
            F_t_Rd = EN1993_1_8.F_t_Rd(m_BoltClass, m_A_s, m_gamma_M2, m_A_s_Res);

            // The factor is 1.8 only when n2 is exactly 4, and 1.0 for any other count. For
            // example, an axial stiffness of 5 gives 9 with n2 = 4, and 5 with n2 = 2 or 3.
            BoltStiffnessFactor = (m_n2 == 4 ? 1.8 : 1.0) * EN1993_1_8.BoltAxialStiffness(m_A_s, m_L_b);
        }


        protected override void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection)
        {




            if (aOutputSection == EOutputSection.Data)
            {

            }

            else if (aOutputSection == EOutputSection.Loading)
            {



            }

            else if (aOutputSection == EOutputSection.Results)
            {

                IText aText;

                aOutput.AddText(CDoubleRes.ToOutputStr("Nominal diameter of the fastener", m_A_s, CUnts.GetUnit(EUnit.mm2), "Nominal diameter of the fasterner (shaft)", ""));






                // Both lines read from the same m_A_s_Res under different labels. Only the second
                // one is made bold.
                aText = aOutput.AddText(m_A_s_Res.GetResult("", "Ultimate strength").ToLongString(CLng.EDest.GB_EN));

                aText = aOutput.AddText(m_A_s_Res.GetResult("", "Ultimate requirements").ToLongString(CLng.EDest.GB_EN));
                aText.SetBold(true);



                // A caller can pass NaN for L_b to suppress the bolt length line.
                if (!double.IsNaN(m_L_b))
                {
                    aOutput.AddText(CDoubleRes.ToOutputStr("Bolt length", m_L_b, CUnts.GetUnit(EUnit.mm), "Shaft length (exact length can be \"L_b = t + 0.5 * d_m\"", ""));

                }



                // The field starts at 0, not NaN, so this check passes even before DoCalculate.
                // The line is skipped only when the computed factor is NaN.
                if (!double.IsNaN(BoltStiffnessFactor))
                {

                    IText t = aOutput.AddText(CDoubleRes.ToOutputStr("k_10 factor (2 bolt rows)", BoltStiffnessFactor, CUnts.GetUnit(EUnit.Stiffness),

                        "Stiffness coefficient for a connection in tension", ""));

                    t.SetBold(true);
                }

            }

        }
    }
    #endregion
}
