using System.Collections.Generic;
using static RALDATIA.Eurocode.EN1993_App;
using RALDATIA.Eurocode.Components;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Language;
using RALDATIA.Library.Messages;

namespace App.Joints
{
	[LanguageClass]
    internal partial class BeamToColumnJoint : EurocodeJointBase
	{

        private CWeld FlangeWeld;
        private CWeld WebWeld;
        private double a_f;
        private double a_w;
        private bool IsStiffened2;
        private CRect_Section RectSection;
        private double b_p;
        private double h_p;
        private double t_p;
        private double f_y_p;
        private double f_u_p;
        private double PlateTopOffset;
        private CBoltPattern BoltPattern;
        private double e_1;

        private const int BoltColumnCount = 2;

        private int n_1;
        private double w;
        private double p_1;
        private double AxialForce;
        private double f_ub;
        private double A_Bolt;
        private double A_s_Bolt;
        private double k_b;
        private double m_n;
        private double h_w;
        private double n_Washer;
        private bool HasConstructionStateShear;
        private bool HasConstructionStateCompression;
        private bool HasShearCheckState;
        private bool HasCompressionCheckState;

        private Dictionary<int, CColumnWebInShear_Cpnt> WebShearPanelsA;
        private Dictionary<int, CColumnWebInShear_Cpnt> WebShearPanelsB;
        private Dictionary<int, CColumnWebInShear_Cpnt> WebShearPanelsC;
        private Dictionary<int, CColumnWebInShear_Cpnt> WebShearPanelsD;

        private Dictionary<int, CColumnWebInCompression_Cpnt> WebCompressionA;
        private Dictionary<int, CColumnWebInCompression_Cpnt> WebCompressionB;
        private Dictionary<int, CColumnWebInCompression_Cpnt> WebCompressionC;
        private Dictionary<int, CColumnWebInCompression_Cpnt> WebCompressionD;
        
        private Dictionary<int, CSlabReinforcement_Cpnt> SlabReinforcementA;
        private Dictionary<int, CSlabReinforcement_Cpnt> SlabReinforcementB;
        
        private CBeamFlangeAndWebInCompression_Cpnt FlangeAndWebCompression;

        private Dictionary<int, CColumnWebInTension_Cpnt> WebTensionA;
        private Dictionary<int, CColumnWebInTension_Cpnt> WebTensionB;
        private Dictionary<int, CColumnWebInTension_Cpnt> WebTensionC;
        private Dictionary<int, CColumnWebInTension_Cpnt> WebTensionD;
        private Dictionary<int, CColumnWebInTension_Cpnt> WebTensionE;
        private Dictionary<int, CColumnWebInTension_Cpnt> WebTensionF;
        private Dictionary<int, CColumnWebInTension_Cpnt> WebTensionG;
        private Dictionary<int, CColumnWebInTension_Cpnt> WebTensionH;
        private Dictionary<int, CColumnWebInTension_Cpnt> WebTensionI;
        private Dictionary<int, CColumnWebInTension_Cpnt> WebTensionJ;

        private double F_v_Rd_Bolt;
        private double L_b_Bolt;
        private double TensionCapacity;
        private CCheckRes ShearCheck;
        private CCheckRes CompressionCheck;
        private CCheckRes TensionCheck;
        private double ShearRatio;
        private double CompressionRatio;
        private double ShearLimit;
        private double CompressionLimit;
        private double TensionRatio;
        private Dictionary<int, double> ShearRatios;
        private double TensionLimit;
        private double WeldCapacity;
        private double BoltShearCapacity;
        private double BoltTensionCapacity;
        private Dictionary<int, double> BoltRatios;
        private Dictionary<int, CCheckRes> ShearChecks;
        private Dictionary<int, CCheckRes> TensionChecks;
        private double PanelZoneShear;
        private double PanelZoneCapacity;
        private double StiffenerForce;
        private double StiffenerCapacity;
        private double FlangeMoment;
        private double WebMoment;
        private int StiffenerTotal;
        private double EndPlateThickness2;
        private double EndPlateWidth;
        private double EndPlateHeight;
        private double EndPlateCapacity;
        private CCalcRess FlangeResults;
        private int RowCount;
        private double BoltSpacing2;
        private double BoltGauge;
        private CCalcRess ShearResults;
        private CCalcRess CompressionResults;
        private CCalcRess TensionResults;
        private CCalcRess WeldResults;
        private double WeldLength2;
        private double WeldStrength;
        private CCalcRess BoltResults;
        private CCalcRess PlateResults;
        private CCalcRess StiffenerResults;
        private CCalcRess PanelResults;

        private double V_eff_Rd_Top;
        private double V_eff_Rd_Bottom;
        private double A_nt_PlateTop;
        private double A_nv_PlateTop;
        private double V_eff_Rd_PlateTop;
        private double A_nt_PlateBottom;
        private double A_nv_PlateBottom;
        private double V_eff_Rd_PlateBottom;
        private double ShearStress2;
        private double CompressionStress;
        private double V_eff_Rd_Column;
        private double A_nt_Column1;
        private double A_nv_Column1;
        private double V_eff_Rd_Column1;
        private double A_nt_Column2;
        private double A_nv_Column2;
        private double V_eff_Rd_Column2;
        private double A_nt_Column3;
        private double A_nv_Column3;
        private double V_eff_Rd_Column3;
        private double ModulusElasticity;
        private double ShearModulus;
        private double DesignMoment2;
        private double DesignShear2;
        private double DesignAxial2;
        private double MomentRatio;
        private double InteractionRatio;
        private double UtilisationRatio;
        private double AllowableLoad;

        private Dictionary<int, double> ShearRatiosByRow;
        private Dictionary<int, double> CompressionRatiosByRow;
        private Dictionary<int, double> TensionRatiosByRow;
        private Dictionary<int, double> WeldRatiosByRow;
        private Dictionary<int, double> BoltShearRatios;
        private Dictionary<int, double> BoltTensionRatios;
        private Dictionary<int, double> PlateRatios;
        private Dictionary<int, double> StiffenerRatios;
        private Dictionary<int, double> PanelRatios;
        private Dictionary<int, double> FlangeRatios;
        private Dictionary<int, double> WebRatios;
        private Dictionary<int, double> EndPlateRatios;
        private Dictionary<int, double> SlabRatios;
        private Dictionary<int, double> BearingRatios;

        private double ConnectionWeight;
        private CBoltsInTension_Cpnt BoltsInTension;
        private double F_t_Rd_Bolt;
        private Dictionary<int, double> ShearDistances;
        private Dictionary<int, double> CompressionDistances;
        private Dictionary<int, double> TensionDistances;
        private Dictionary<int, double> WeldDistances;

        private bool HasStiffeners2;
        private bool HasEndPlate;
        private bool HasWeld;
        private bool HasBolts;
        private bool HasPanelZone;
        private bool HasSlab;
        private bool HasCompression;
        private bool HasTension;
        private bool HasShear;
        private bool HasBearing;
        
        private CCalcRess ShearCalcResults;
        private CCalcRess CompressionCalcResults;
        private CCalcRess TensionCalcResults;
        private CCalcRess WeldCalcResults;
        private CCalcRess BoltCalcResults;
        private CCalcRess PlateCalcResults;
        private CCalcRess StiffenerCalcResults;
        private CCalcRess PanelCalcResults;
        private CCalcRess FlangeCalcResults;
        private CCalcRess WebCalcResults;
        private CCalcRess EndPlateCalcResults;
        private CCalcRess SlabCalcResults;
        private CCalcRess BearingCalcResults;
        private CCalcRess ShearDemands;
        private CCalcRess CompressionDemands;
        private CCalcRess TensionDemands;
        private CCalcRess WeldDemands;
        private CCalcRess BoltDemands;
        private CCalcRess PlateDemands;
        private CCalcRess StiffenerDemands;
        private CCalcRess PanelDemands;
        private CCalcRess FlangeDemands;
        private CCalcRess WebDemands;
        private CCalcRess EndPlateDemands;

        private double ShearUtilisation;
        private double CompressionUtilisation;
        private double TensionUtilisation;
        private double WeldUtilisation;
        private double BoltUtilisation;
        private double PlateUtilisation;
        private double StiffenerUtilisation;
        private double PanelUtilisation;
        private double FlangeUtilisation;
        private double WebUtilisation;
        private double ShearLimitRatio;
        private double CompressionLimitRatio;
        private double TensionLimitRatio;
        private double WeldLimitRatio;
        private double BoltLimitRatio;
        private double PlateLimitRatio;

        private Dictionary<int, double> ShearLoadsByRow;
        private Dictionary<int, double> CompressionLoadsByRow;
        private Dictionary<int, double> TensionLoadsByRow;
        private Dictionary<int, double> WeldLoadsByRow;
        private Dictionary<int, double> BoltLoadsByRow;
        private Dictionary<int, double> PlateLoadsByRow;
        private Dictionary<int, double> StiffenerLoadsByRow;
        private Dictionary<int, double> PanelLoadsByRow;
        private Dictionary<int, double> FlangeLoadsByRow;
        private Dictionary<int, double> WebLoadsByRow;
        private Dictionary<int, double> EndPlateLoadsByRow;
        private Dictionary<int, double> SlabLoadsByRow;
        private Dictionary<int, double> BearingLoadsByRow;
        private Dictionary<int, double> ShearStrengthsByRow;
        private Dictionary<int, double> CompressionStrengthsByRow;
        private Dictionary<int, double> TensionStrengthsByRow;

        private double ShearForceTop;
        private double ShearForceBottom;
        private double MomentTop;
        private double MomentBottom;
        private double AxialTop;
        private double AxialBottom;
        private double WeldForceTop;
        private double WeldForceBottom;
        private double BoltForceTop;
        private double BoltForceBottom;
        private double PlateForceTop;
        private double PlateForceBottom;
        private double StiffenerForceTop;
        private double StiffenerForceBottom;
        private double PanelForceTop;
        private double PanelForceBottom;
        private double FlangeForceTop;
        private double FlangeForceBottom;
        private double WebForceTop;
        private double WebForceBottom;

        private const double Infinity = double.PositiveInfinity;

        private Dictionary<int, double> ShearLoadsByRowA;
        private Dictionary<int, double> ShearLoadsByRowB;
        private double SlabDepth2;
        private Dictionary<int, double> ShearStiffnessByRow;
        private Dictionary<int, double> CompressionStiffnessByRow;
        private Dictionary<int, double> TensionStiffnessByRow;
        private Dictionary<int, double> WeldStiffnessByRow;
        private Dictionary<int, double> BoltStiffnessByRow;
        private double PlateStiffness;
        private Dictionary<int, double> PlateStiffnessByRow;
        private Dictionary<int, double> StiffenerStiffnessByRow;
        private Dictionary<int, double> PanelStiffnessByRow;
        private Dictionary<int, double> FlangeStiffnessByRow;
        private Dictionary<int, double> WebStiffnessByRow;
        private Dictionary<int, double> EndPlateStiffnessByRow;
        private Dictionary<int, double> SlabStiffnessByRow;
        private double BearingStiffness;
        private Dictionary<int, double> ShearCapacityByRow;
        private Dictionary<int, double> CompressionCapacityByRow;
        private Dictionary<int, double> TensionCapacityByRow;
        private double WeldCapacityValue;
        private Dictionary<int, double> BoltCapacityByRow;
        private Dictionary<int, double> PlateCapacityByRow;
        private double StiffenerCapacityValue;
        private Dictionary<int, double> StiffenerCapacityByRow;
        private Dictionary<int, double> PanelCapacityByRow;
        private Dictionary<int, double> FlangeCapacityByRow;
        private Dictionary<int, double> WebCapacityByRow;
        private Dictionary<int, double> EndPlateCapacityByRow;
        private double SlabCapacityValue;
        private Dictionary<int, double> SlabCapacityByRow;
        private Dictionary<int, double> BearingCapacityByRow;
        private Dictionary<int, double> ShearUsageByRow;
        private Dictionary<int, double> CompressionUsageByRow;
        private Dictionary<int, double> TensionUsageByRow;
        private Dictionary<int, double> WeldUsageByRow;
        private Dictionary<int, double> BoltUsageByRow;
        private double PlateUsageValue;
        private Dictionary<int, double> PlateUsageByRow;
        private Dictionary<int, double> StiffenerUsageByRow;
        private Dictionary<int, double> PanelUsageByRow;
        private Dictionary<int, double> FlangeUsageByRow;
        private Dictionary<int, double> WebUsageByRow;
        private Dictionary<int, double> EndPlateUsageByRow;
        private Dictionary<int, double> SlabUsageByRow;
        private Dictionary<int, double> BearingUsageByRow;
        private Dictionary<int, double> ShearRatiosDetailed;
        private Dictionary<int, double> CompressionRatiosDetailed;
        private Dictionary<int, double> TensionRatiosDetailed;
        private double WeldRatioValue;
        private Dictionary<int, double> WeldRatiosDetailed;
        private Dictionary<int, double> BoltRatiosDetailed;
        private Dictionary<int, double> PlateRatiosDetailed;
        private Dictionary<int, double> StiffenerRatiosDetailed;
        private Dictionary<int, double> PanelRatiosDetailed;
        private double FlangeRatioValue;
        private Dictionary<int, double> FlangeRatiosDetailed;
        private Dictionary<int, double> WebRatiosDetailed;
        private Dictionary<int, double> EndPlateRatiosDetailed;
        private Dictionary<int, double> SlabRatiosDetailed;
        private Dictionary<int, double> BearingRatiosDetailed;
        private Dictionary<int, double> ShearCheckByRow;
        private Dictionary<int, double> CompressionCheckByRow;
        private double TensionRatioValue;
        private Dictionary<int, double> WeldCheckByRow;
        private Dictionary<int, double> BoltCheckByRow;
        private Dictionary<int, double> PlateCheckByRow;
        private double StiffenerRatioValue;
        private double PanelRatioValue;
        private Dictionary<int, double> StiffenerCheckByRow;
        private Dictionary<int, double> PanelCheckByRow;
        private Dictionary<int, double> FlangeCheckByRow;
        private Dictionary<int, double> WebCheckByRow;
        private Dictionary<int, double> EndPlateCheckByRow;
        private double SlabRatioValue;
        private double BearingRatioValue;
        private Dictionary<int, double> SlabCheckByRow;
        private Dictionary<int, double> BearingCheckByRow;
        private Dictionary<int, double> ShearDistancesByRow;
        private Dictionary<int, double> CompressionDistancesByRow;
        private Dictionary<int, double> TensionDistancesByRow;
        private Dictionary<int, double> WeldDistancesByRow;
        private Dictionary<int, double> BoltDistancesByRow;
        private double PlateDistanceValue;
        private double StiffenerDistanceValue;
        private Dictionary<int, double> PlateDistancesByRow;
        private Dictionary<int, double> StiffenerDistancesByRow;
        private Dictionary<int, double> PanelDistancesByRow;
        private Dictionary<int, double> FlangeDistancesByRow;
        private Dictionary<int, double> WebDistancesByRow;
        private Dictionary<int, double> EndPlateDistancesByRow;
        private Dictionary<int, double> SlabDistancesByRow;
        private Dictionary<int, double> BearingDistancesByRow;
        private Dictionary<int, double> ShearBoltsByRow;
        private Dictionary<int, double> TensionBoltsByRow;

        internal BeamToColumnJoint(string OutputFilePath, string DocumentName, RALDATIA.Library.Messages.CMessages messages)
            :base(OutputFilePath, DocumentName, messages)
		{       
            WebShearPanelsA = new Dictionary<int, CColumnWebInShear_Cpnt>();
            WebShearPanelsB = new Dictionary<int, CColumnWebInShear_Cpnt>();
            WebShearPanelsC = new Dictionary<int, CColumnWebInShear_Cpnt>();
            WebShearPanelsD = new Dictionary<int, CColumnWebInShear_Cpnt>();

            WebCompressionA = new Dictionary<int, CColumnWebInCompression_Cpnt>();
            WebCompressionB = new Dictionary<int, CColumnWebInCompression_Cpnt>();
            WebCompressionC = new Dictionary<int, CColumnWebInCompression_Cpnt>();
            WebCompressionD = new Dictionary<int, CColumnWebInCompression_Cpnt>();

            SlabReinforcementA = new Dictionary<int, CSlabReinforcement_Cpnt>();
            SlabReinforcementB = new Dictionary<int, CSlabReinforcement_Cpnt>();

            WebTensionA = new Dictionary<int, CColumnWebInTension_Cpnt>();
            WebTensionB = new Dictionary<int, CColumnWebInTension_Cpnt>();
            WebTensionC = new Dictionary<int, CColumnWebInTension_Cpnt>();
            WebTensionD = new Dictionary<int, CColumnWebInTension_Cpnt>();
            WebTensionE = new Dictionary<int, CColumnWebInTension_Cpnt>();
            WebTensionF = new Dictionary<int, CColumnWebInTension_Cpnt>();
            WebTensionG = new Dictionary<int, CColumnWebInTension_Cpnt>();
            WebTensionH = new Dictionary<int, CColumnWebInTension_Cpnt>();
            WebTensionI = new Dictionary<int, CColumnWebInTension_Cpnt>();
            WebTensionJ = new Dictionary<int, CColumnWebInTension_Cpnt>();

            ShearLimit = double.NaN;
            CompressionLimit = double.NaN;

            ShearRatios = new Dictionary<int, double>();
            BoltRatios = new Dictionary<int, double>();
            ShearChecks = new Dictionary<int, CCheckRes>();
            TensionChecks = new Dictionary<int, CCheckRes>();

            ShearRatiosByRow = new Dictionary<int, double>();
            CompressionRatiosByRow = new Dictionary<int, double>();
            TensionRatiosByRow = new Dictionary<int, double>();
            WeldRatiosByRow = new Dictionary<int, double>();
            BoltShearRatios = new Dictionary<int, double>();
            BoltTensionRatios = new Dictionary<int, double>();
            PlateRatios = new Dictionary<int, double>();
            StiffenerRatios = new Dictionary<int, double>();
            PanelRatios = new Dictionary<int, double>();
            FlangeRatios = new Dictionary<int, double>();
            WebRatios = new Dictionary<int, double>();
            EndPlateRatios = new Dictionary<int, double>();
            SlabRatios = new Dictionary<int, double>();
            BearingRatios = new Dictionary<int, double>();

            ShearDistances = new Dictionary<int, double>();
            CompressionDistances = new Dictionary<int, double>();
            TensionDistances = new Dictionary<int, double>();
            WeldDistances = new Dictionary<int, double>();

            ShearLimitRatio = double.NaN;
            CompressionLimitRatio = double.NaN;
            TensionLimitRatio = double.NaN;
            WeldLimitRatio = double.NaN;
            BoltLimitRatio = double.NaN;
            PlateLimitRatio = double.NaN;

            BoltForceTop = double.NaN;
            BoltForceBottom = double.NaN;
            PlateForceTop = double.NaN;
            PlateForceBottom = double.NaN;
            StiffenerForceTop = double.NaN;
            StiffenerForceBottom = double.NaN;

            ShearLoadsByRowA = new Dictionary<int, double>();
            ShearLoadsByRowB = new Dictionary<int, double>();
            ShearStiffnessByRow = new Dictionary<int, double>();
            CompressionStiffnessByRow = new Dictionary<int, double>();
            TensionStiffnessByRow = new Dictionary<int, double>();
            WeldStiffnessByRow = new Dictionary<int, double>();
            BoltStiffnessByRow = new Dictionary<int, double>();
            PlateStiffnessByRow = new Dictionary<int, double>();
            StiffenerStiffnessByRow = new Dictionary<int, double>();
            PanelStiffnessByRow = new Dictionary<int, double>();
            FlangeStiffnessByRow = new Dictionary<int, double>();
            WebStiffnessByRow = new Dictionary<int, double>();
            EndPlateStiffnessByRow = new Dictionary<int, double>();
            SlabStiffnessByRow = new Dictionary<int, double>();

            ShearCapacityByRow = new Dictionary<int, double>();
            CompressionCapacityByRow = new Dictionary<int, double>();
            TensionCapacityByRow = new Dictionary<int, double>();
            BoltCapacityByRow = new Dictionary<int, double>();
            PlateCapacityByRow = new Dictionary<int, double>();
            StiffenerCapacityByRow = new Dictionary<int, double>();
            PanelCapacityByRow = new Dictionary<int, double>();
            FlangeCapacityByRow = new Dictionary<int, double>();
            WebCapacityByRow = new Dictionary<int, double>();
            EndPlateCapacityByRow = new Dictionary<int, double>();
            SlabCapacityByRow = new Dictionary<int, double>();
            BearingCapacityByRow = new Dictionary<int, double>();

            ShearUsageByRow = new Dictionary<int, double>();
            CompressionUsageByRow = new Dictionary<int, double>();
            TensionUsageByRow = new Dictionary<int, double>();
            WeldUsageByRow = new Dictionary<int, double>();
            BoltUsageByRow = new Dictionary<int, double>();
            PlateUsageByRow = new Dictionary<int, double>();
            StiffenerUsageByRow = new Dictionary<int, double>();
            PanelUsageByRow = new Dictionary<int, double>();
            FlangeUsageByRow = new Dictionary<int, double>();
            WebUsageByRow = new Dictionary<int, double>();
            EndPlateUsageByRow = new Dictionary<int, double>();
            SlabUsageByRow = new Dictionary<int, double>();
            BearingUsageByRow = new Dictionary<int, double>();

            ShearRatiosDetailed = new Dictionary<int, double>();
            CompressionRatiosDetailed = new Dictionary<int, double>();
            TensionRatiosDetailed = new Dictionary<int, double>();
            WeldRatiosDetailed = new Dictionary<int, double>();
            BoltRatiosDetailed = new Dictionary<int, double>();
            PlateRatiosDetailed = new Dictionary<int, double>();
            StiffenerRatiosDetailed = new Dictionary<int, double>();
            PanelRatiosDetailed = new Dictionary<int, double>();
            FlangeRatiosDetailed = new Dictionary<int, double>();
            WebRatiosDetailed = new Dictionary<int, double>();
            EndPlateRatiosDetailed = new Dictionary<int, double>();
            SlabRatiosDetailed = new Dictionary<int, double>();
            BearingRatiosDetailed = new Dictionary<int, double>();

            ShearCheckByRow = new Dictionary<int, double>();
            CompressionCheckByRow = new Dictionary<int, double>();
            WeldCheckByRow = new Dictionary<int, double>();
            BoltCheckByRow = new Dictionary<int, double>();
            PlateCheckByRow = new Dictionary<int, double>();
            StiffenerCheckByRow = new Dictionary<int, double>();
            PanelCheckByRow = new Dictionary<int, double>();
            FlangeCheckByRow = new Dictionary<int, double>();
            WebCheckByRow = new Dictionary<int, double>();
            EndPlateCheckByRow = new Dictionary<int, double>();
            SlabCheckByRow = new Dictionary<int, double>();
            BearingCheckByRow = new Dictionary<int, double>();

            ShearDistancesByRow = new Dictionary<int, double>();
            CompressionDistancesByRow = new Dictionary<int, double>();
            TensionDistancesByRow = new Dictionary<int, double>();
            WeldDistancesByRow = new Dictionary<int, double>();
            BoltDistancesByRow = new Dictionary<int, double>();
            PlateDistancesByRow = new Dictionary<int, double>();
            StiffenerDistancesByRow = new Dictionary<int, double>();
            PanelDistancesByRow = new Dictionary<int, double>();
            FlangeDistancesByRow = new Dictionary<int, double>();
            WebDistancesByRow = new Dictionary<int, double>();
            EndPlateDistancesByRow = new Dictionary<int, double>();
            SlabDistancesByRow = new Dictionary<int, double>();
            BearingDistancesByRow = new Dictionary<int, double>();
            ShearBoltsByRow = new Dictionary<int, double>();
            TensionBoltsByRow = new Dictionary<int, double>();

            Add_DataSection(Sections.ST_CalcOpts, CCalculation.EAction.CompanyData);

            Add_DataSection(Sections.ST_SlabSteelBarLength, CCalculation.EAction.CompanyData);

            Add_DataSection(Sections.Material_MinSlabWidth, CCalculation.EAction.CompanyData);
        }

        /// <summary>
        /// The end plate (as CCalc_FP.SetSectionData: b is its thickness t_p, h its height h_p),
        /// its width b_p and its offset above the top of the beam (negative when it stands out).
        /// </summary>
        internal void SetPlateData(CRect_Section aPlate, double b_p, double aTopOffset)
        {
            RectSection = aPlate;
            t_p = aPlate.b;
            h_p = aPlate.h;
            f_y_p = aPlate.f_y;
            f_u_p = aPlate.f_u;
            this.b_p = b_p;
            PlateTopOffset = aTopOffset;
        }

        /// <summary>
        /// The bolts of the end plate: n1 rows at p1, the first e1 below the top of the plate, two
        /// lines at the gauge w; their areas, f_ub and the data of the bolt length L_b.
        /// </summary>
        internal void SetBoltPattern(CBoltPattern aBolts, double e1, double w)
        {
            BoltPattern = aBolts;
            e_1 = e1;
            this.w = w;
            n_1 = aBolts.n1;
            p_1 = aBolts.p1.Length != 0 ? aBolts.p1[0] : double.NaN;
            A_Bolt = aBolts.A;
            A_s_Bolt = aBolts.A_s;
            f_ub = RALDATIA.Eurocode.EN1993_1_8.GetBoltUltimateStrength(aBolts.BoltClass, null);
            k_b = aBolts.k_b;
            m_n = aBolts.m_n;
            h_w = aBolts.h_w;
            n_Washer = aBolts.n_Washer;
        }

        /// <summary>The welds of the beam flanges and web to the end plate.</summary>
        internal void SetWelds(CWeld aFlangeWeld, CWeld aWebWeld)
        {
            FlangeWeld = aFlangeWeld;
            WebWeld = aWebWeld;
            a_f = aFlangeWeld.a_w;
            a_w = aWebWeld.a_w;
        }

        /// <summary>
        /// The calculation options (company data) of the construction and the final state, on the
        /// positive (shear) and the negative (compression) side: with the final-state option on
        /// the positive side the moment resistance and stiffness are computed.
        /// </summary>
        internal void SetCalculationOptions(bool aHasConstructionStateShear, bool aHasConstructionStateCompression, bool aHasShearCheckState, bool aHasCompressionCheckState)
        {
            HasConstructionStateShear = aHasConstructionStateShear;
            HasConstructionStateCompression = aHasConstructionStateCompression;
            HasShearCheckState = aHasShearCheckState;
            HasCompressionCheckState = aHasCompressionCheckState;
            Set_DataSection(Sections.ST_CalcOpts);
            Set_DataSection(Sections.ST_SlabSteelBarLength);
            Set_DataSection(Sections.Material_MinSlabWidth);
        }

        protected override bool AnyConstructionLoadPositive
        {
            get
            {
                foreach (var actItem in this.Lcs.Keys)
                {
                    if (HasConstructionStateShear)
                    {
                        if (this.Lcs[actItem].IsConstructionState)
                        {
#if !VSTO_CAD
                            if (this.M_Ed(actItem) >= 0)
#endif
                            {
                                return true;
                            }
                        }
                    }
                }

                return false;
            }
        }

        protected override bool AnyFinalLoadPositive
        {
            get
            {
                foreach (var actItem in this.Lcs.Keys)
                {
                    if (HasShearCheckState)
                    {
                        if (this.Lcs[actItem].IsFinalState)
                        {
#if !VSTO_CAD
                            if (this.M_Ed(actItem) >= 0)
#endif
                            {
                                return true;
                            }
                        }
                    }
                }

                return false;
            }
        }

        protected override bool AnyConstructionLoadNegative
        {
            get
            {
                foreach (var actItem in this.Lcs.Keys)
                {
                    if (HasConstructionStateCompression)
                    {
                        if (this.Lcs[actItem].IsConstructionState)
                        {
#if !VSTO_CAD
                            if (this.M_Ed(actItem) < 0)
#endif
                            {
                                return true;
                            }
                        }
                    }
                }

                return false;
            }
        }

        protected override bool AnyFinalLoadNegative
        {
            get
            {
                foreach (var actItem in this.Lcs.Keys)
                {
                    if (HasCompressionCheckState)
                    {
                        if (this.Lcs[actItem].IsFinalState)
                        {
#if !VSTO_CAD
                            if (this.M_Ed(actItem) < 0)
#endif
                            {
                                return true;
                            }
                        }
                    }

                }

                return false;
            }
        }

        protected override RALDATIA.Eurocode.Components.CComponent[] GetAllComponents()
        {
            List<RALDATIA.Eurocode.Components.CComponent> _cpnts = new List<RALDATIA.Eurocode.Components.CComponent>();

            foreach (var item in WebShearPanelsA) { _cpnts.Add(item.Value); }
            foreach (var item in WebShearPanelsC) { _cpnts.Add(item.Value); }
            foreach (var item in WebShearPanelsB) { _cpnts.Add(item.Value); }
            foreach (var item in WebShearPanelsD) { _cpnts.Add(item.Value); }

            foreach (var item in WebCompressionA) { _cpnts.Add(item.Value); }
            foreach (var item in WebCompressionB) { _cpnts.Add(item.Value); }
            foreach (var item in WebCompressionC) { _cpnts.Add(item.Value); }
            foreach (var item in WebCompressionD) { _cpnts.Add(item.Value); }

            _cpnts.Add(FlangeAndWebCompression);

            foreach (var item in SlabReinforcementA) { _cpnts.Add(item.Value); }
            foreach (var item in SlabReinforcementB) { _cpnts.Add(item.Value); }

            foreach (var item in WebTensionA) { _cpnts.Add(item.Value); }
            foreach (var item in WebTensionB) { _cpnts.Add(item.Value); }
            foreach (var item in WebTensionC) { _cpnts.Add(item.Value); }
            foreach (var item in WebTensionD) { _cpnts.Add(item.Value); }
            foreach (var item in WebTensionE) { _cpnts.Add(item.Value); }
            foreach (var item in WebTensionF) { _cpnts.Add(item.Value); }
            foreach (var item in WebTensionG) { _cpnts.Add(item.Value); }
            foreach (var item in WebTensionH) { _cpnts.Add(item.Value); }
            foreach (var item in WebTensionI) { _cpnts.Add(item.Value); }
            foreach (var item in WebTensionJ) { _cpnts.Add(item.Value); }

            if ((object)BoltsInTension != null) { _cpnts.Add(BoltsInTension); }

            return _cpnts.ToArray();

        }
        protected override void DoPrepare()
        {
            base.DoPrepare();

            if ((object)BeamSection != null)
            {
                if ((object)ColumnSection != null)
                {
                    FlangeAndWebCompression = new CBeamFlangeAndWebInCompression_Cpnt("BeamFlangeAndWebInCompression", "", fLog);
                    FlangeAndWebCompression.SetData_Beam_IH(BeamSection, 0.00);
                    FlangeAndWebCompression.SetData_SafetyFactors(fGamma_M0);
                    FlangeAndWebCompression.Calculate();
                }
                else
                {
                    throw new RALDATIA.Library.Messages.CException("Problème dans la définition des données d'entrées", new object[] { });
                }
            }

            else
            {
                throw new RALDATIA.Library.Messages.CException("Problème dans la définition des données d'entrées", new object[] { });
            }


        }

    }
}
