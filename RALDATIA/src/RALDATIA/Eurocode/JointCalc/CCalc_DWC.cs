/*
 * Computes a design shear resistance for one bolted joint per load case and writes the inputs and
 * the step-by-step results to an output document. SetSectionData, SetTopBoltPattern and
 * SetBottomBoltPattern must be called before calculating, because they fill almost every field
 * that DoCalculate reads and call Set_DataSection for the three sections the constructor
 * registers. DoCalculate derives lever arms, angles and twenty component resistances for the top
 * bolts, the two legs, the bottom bolts and the beam web. It stores their minimum in fV_Rd_ByCase
 * and the 1-based position of that minimum in fGoverningComponent, then puts a result group into
 * MainResults. DoOutput reads the same fields afterwards, and its summary part prints only the
 * first key of LoadCaseSet. CalcContext and IterationContext carry bolt positions and the owning
 * object into the iteration that yields fV_Rd_SupportBoltShearTension.
 */
using App.JointChecks;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Helper;
using RALDATIA.Library.Language;
using RALDATIA.Library.Messages;
using FW.DocumentOutputLib;
using System.Drawing;
using System;
using System.Collections.Generic;
using RALDATIA.Eurocode.Components;
using RALDATIA.Library.Units;


namespace RALDATIA.Eurocode.JointCalc {

	[LanguageClass]
	public partial class CCalc_DWC: CCalc_FrameJoint {
		// initialized in preparation
		private EN1993_App.CRect_Section st;    // cross section dimensions of the elements
		/// <summary>
		/// Filled from the last argument pair of SetSectionData and placed in the Data output with
		/// AddGraphic, next to sw.
		/// </summary>
		private Bitmap su;                      // bitmap image of the element
		private EN1993_App.CRect_Section sv;    // cross section dimensions of the main
		private Bitmap sw;                      // bitmap image of the element
		/// <summary>
		/// Set from argument h of SetSectionData. It enters cfp, is copied into uv in DoCalculate
		/// and is subtracted from the beam height in uu.
		/// </summary>
		private double sx;                      // distance from the top to the element
		/// <summary>
		/// Set from argument g of SetSectionData. It is used only in the xi formula that decides
		/// whether xg is set.
		/// </summary>
		private double sy;                      // length of the stiffner
		/// <summary>
		/// Set from argument b of SetSectionData. It feeds cfn, cfo, ul and
		/// calcContext.TopDistance, so changing it shifts the support bearing edge, the leg bending
		/// lever arm and the iteration input together.
		/// </summary>
		private double sz;                      // distance from the top to the (first) bolt row
		/// <summary>
		/// Copied from st.h. It is the depth used for the gross, net and block areas of the legs
		/// and for fW_el_SupportLeg.
		/// </summary>
		private double ta;                      // height of the element
		private double tb;                      // width of the element
		/// <summary>
		/// Copied from st.f_y. It is the yield strength in the leg gross, block and bending
		/// resistances and in the geometry range check.
		/// </summary>
		private double tc;                      // yield strength of the element
		private double td;                      // ultimate strength of the element
		private double te;                      // total height of the main (column)
		/// <summary>
		/// Copied from sv.h. It is the depth in fW_el_WebLeg, fA_net_WebLeg, cfr and the deep-part
		/// test tf &gt;= 2.73 * um.
		/// </summary>
		private double tf;                      // height of the (column)
		private double tg;                      // profile thickness
		private double th;                      // yield strength of the profile
		private double ti;                      // ultimate strength of the profile
		/// <summary>
		/// Top bolt pattern. SetTopBoltPattern copies its diameter, hole, count, pitch and area
		/// values into tu, tt, tn, to, tp, tq, tr, tw and tx, and DoCalculate reads BoltClass and
		/// A/A_s from it directly.
		/// </summary>
		private EN1993_App.CBoltPattern tj;     // bolt pattern
		private EN1993_App.CBoltPattern tk;     // bolt pattern
		/// <summary>
		/// Set from argument d of SetTopBoltPattern. It is the first entry of
		/// calcContext.BoltPositions, and it is subtracted from ta in fA_nv_SupportLeg and passed
		/// to F_b_Rd for the leg bearing.
		/// </summary>
		private double tl;
		/// <summary>
		/// Set from argument b of SetTopBoltPattern. It enters cfn, cfo, ul, the top distance for
		/// the iteration and fA_nt_SupportLeg.
		/// </summary>
		private double tm;                      // edge distance in direction 2
		private int tn;                         // number of bolts in direction 1
		private int to;                         // number of bolts in direction 2
		private int tp;                         // total number of bolts
		/// <summary>
		/// NaN when the top pattern has no p1 entries. The bolt position loop and F_b_Rd then
		/// receive NaN.
		/// </summary>
		private double tq;                      // pitch 1 (for eccentricity)
		private double tr;                      // pitch 2 (for eccentricity)
		/// <summary>
		/// Polar second moment of the top group, built like uf. DoCalculate does not read it.
		/// </summary>
		private double ts;                      // second moment of area for shear force transfer
		/// <summary>
		/// Hole value taken from tj.d_0. It is deducted per bolt in the leg net and block areas and
		/// shown next to the bearing values.
		/// </summary>
		private double tt;
		private double tu;                      // diameter
		private double tv;                      // ultimate strength
		private double tw;                      // total area of the bolts
		private double tx;                      // total shear area of the bolts
		/// <summary>
		/// Set from argument d of SetBottomBoltPattern. It enters cfp and cfr and is subtracted
		/// from tf in fA_nv_WebLeg.
		/// </summary>
		private double ty;
		private double tz;                      // edge distance for direction 2
		private int ua;                         // number of bolts in direction 1
		private int ub;                         // number of bolts in direction 2
		private int uc;                         // total number of bolts
		private double ud;                      // pitch 1
		private double ue;                      // pitch 2
		private double uf;                      // second moment of area for shear force transfer
		/// <summary>
		/// Hole value from tk.d_0. It is deducted in the main-member and beam web net and block
		/// areas, and DoDataCheck requires cfp &gt;= 1.2 * ug when the beam is notched.
		/// </summary>
		private double ug;
		private double uh;                      // diameter
		private double ui;                      // ultimate strength of the bolts
		private double uj;                      // total area of the bolts
		private double uk;                      // total shear area of the bolts
		/// <summary>
		/// Computed in DoCalculate as sz - tm minus half of tj.Get_Sum_p_x().
		/// </summary>
		private double ul;                      // eccentricity in direction 1
		/// <summary>
		/// Computed in DoCalculate from te, tz and half of tk.Get_Sum_p_x(). It is the lever arm
		/// for every eccentric bottom-group formula, the two angles, the web bending and the
		/// lateral-torsional checks.
		/// </summary>
		private double um;                      // eccentricity in direction 1
		/// <summary>
		/// Keyed by the load case index aLc. Each value is the minimum of the twenty component
		/// resistances of that case, and DoOutput prints the entry for LoadCaseSet.Keys[0].
		/// </summary>
		private Dictionary<int, double> fV_Rd_ByCase;               // The ResultProperty for the a loading case
		/// <summary>
		/// Created empty in the constructor. DoCalculate does not fill it.
		/// </summary>
		private Dictionary<int, double> uo;                // The ResultProperty for the b loading case
		/// <summary>
		/// Set by DoCalculate to Array.IndexOf(results, minimum) + 1, so 1..20 name a component and
		/// 0 means the minimum was not found in the array.
		/// </summary>
		private int fGoverningComponent;                         // results index/number
		/// <summary>
		/// Set to sv.h in DoCalculate. The uw check compares it with d_b, and it enters both angle
		/// formulas as uq / 2.
		/// </summary>
		private double uq;                      // interim variable (height of stiffner)
		/// <summary>
		/// Set to PositiveInfinity when um exceeds the radius built from um - ut and uq / 2 + uu,
		/// because Math.Asin would otherwise get an argument above 1.
		/// </summary>
		private double ur;                      // angle between pad and main member (in radian)
		/// <summary>
		/// Same construction as ur, but with uv in place of uu. It also becomes PositiveInfinity in
		/// the same out-of-range case.
		/// </summary>
		private double us;
		private double ut;                      // height of the pad
		private double uu;                      // distance between top of the pad and the top of the stiffner
		private double uv;                      // distance between bottom of the pad and the top of the stiffner
		// initialized in calculation
		private CCheckRes uw;
		/// <summary>
		/// Assigned only when JointConfig is CoBe. In every other configuration it stays null, and
		/// DoOutput omits the range-check block.
		/// </summary>
		private CCheckRes ux;                    // checking the ratio
		/// <summary>
		/// Compares the governing resistance with the smaller of fV_Rd_WebBoltShear and
		/// fV_Rd_WebLegLTB. A failure gives a warning, not an error.
		/// </summary>
		private CCheckRes uy;                    // checking the capacitiy
		private CCheckRes uz;                    // checking the efficiency
		/// <summary>
		/// 1.6 * tp * fF_v_Rd_SupportBolt. Example: tp = 4 and fF_v_Rd_SupportBolt = 90 kN give 576
		/// kN.
		/// </summary>
		private double fV_Rd_SupportBoltShear;
		private double fF_v_Rd_SupportBolt;                       // Rd for the shear resistance of one bolt
		/// <summary>
		/// Collects the intermediate values of EN1993_1_8.F_v_Rd. DoOutput reads them back with
		/// GetResult, so a new instance is created on each calculation.
		/// </summary>
		private CCalcRess fF_v_Rd_SupportBolt_Res;
		private double fV_Rd_SupportLegBearing;
		private double fF_b_Rd_SupportLeg;                       // Rd for the bearing resistance of one bolt
		private CCalcRess fF_b_Rd_SupportLeg_Res;
		/// <summary>
		/// Bearing in the support part, halved when fIsDoubleSided is true.
		/// </summary>
		private double fV_Rd_SupportBearing;
		private double fF_b_Rd_Support;                       // Rd for the bearing resistance of one bolt
		private CCalcRess fF_b_Rd_Support_Res;
		/// <summary>
		/// Chosen in DoCalculate from JointConfig and ConnFace. When no branch applies it keeps its
		/// earlier value, which for a new object is ColumnFlange, the enum value 0.
		/// </summary>
		private ConnectionType fSupportType;
		private double fV_Rd_SupportLegGross;                       // Component: Web in shear
		/// <summary>
		/// 2 * fA_net_SupportLeg * td / sqrt(3) / gamma_M2, so it scales with both legs.
		/// </summary>
		private double fV_Rd_SupportLegNet;
		private double fA_net_SupportLeg;                       // A_vc
		/// <summary>
		/// Twice fV_Rd_SupportLegBlockPerCleat.
		/// </summary>
		private double fV_Rd_SupportLegBlock;
		private double fA_nt_SupportLeg;                       // A_act
		private double fA_nv_SupportLeg;                       // A_vc
		/// <summary>
		/// Block resistance of a single leg. The factor on the tension part is 1 or 0.5, depending
		/// on the ta and tn test in DoCalculate.
		/// </summary>
		private double fV_Rd_SupportLegBlockPerCleat;
		private double fV_Rd_SupportLegBending;                       // M_c_Rd
		/// <summary>
		/// Computed once in SetSectionData as tb * ta² / 6, so it reflects the section passed last,
		/// not the bolt data.
		/// </summary>
		private double fW_el_SupportLeg;
		/// <summary>
		/// Depends on the column count ub. It is 2 * fF_v_Rd_WebBolt for a single bolt, reduced for
		/// eccentricity otherwise, and NaN when ub is neither 1 nor 2.
		/// </summary>
		private double fV_Rd_WebBoltShear;
		private double fF_v_Rd_WebBolt;                       // Rd for the shear resistance of one bolt
		private CCalcRess fF_v_Rd_WebBolt_Res;
		/// <summary>
		/// Vertical coefficient added to 1/uc in the web leg bearing interaction. It is 0 for one
		/// column, um * ue / (2 * uf) for two, and -1/uc otherwise.
		/// </summary>
		private double vw;
		/// <summary>
		/// Horizontal coefficient paired with vw. It is 0 for a single bolt and grows with um in
		/// proportion to the pitch.
		/// </summary>
		private double vx;
		private double fV_Rd_WebLegBearing;
		/// <summary>
		/// Computed with cfr, ud, tz and ue as F_b_Rd geometry arguments. It divides the vertical
		/// term of fV_Rd_WebLegBearing.
		/// </summary>
		private double fF_b_ver_Rd_WebLeg;                       // Rd for the bearing resistance of one bolt
		private double fF_b_hor_Rd_WebLeg;                       // Rd for the bearing resistance of one bolt
		private CCalcRess fF_b_ver_Rd_WebLeg_Res;
		private CCalcRess fF_b_hor_Rd_WebLeg_Res;
		private double fV_Rd_WebLegGross;                       // Component: Beam web in shear
		private double fV_Rd_WebLegNet;
		private double fA_net_WebLeg;
		private double fV_Rd_WebLegBlock;
		/// <summary>
		/// Block resistance of one main-member leg. It always uses the 0.5 tension factor.
		/// </summary>
		private double fV_Rd_WebLegBlockPerCleat;
		private double fA_nt_WebLeg;                       // A_vc
		private double fA_nv_WebLeg;
		private double fV_Rd_WebLegBending;
		private double fW_el_WebLeg;
		/// <summary>
		/// Equals fV_Rd_WebLegBending unless wn &gt; tg / 0.15, in which case the smaller of two
		/// reduced moments is used.
		/// </summary>
		private double fV_Rd_WebLegLTB;
		/// <summary>
		/// Effective lever arm for the lateral-torsional check. It is um reduced by half of ue when
		/// there are two columns, and um itself otherwise.
		/// </summary>
		private double wn;
		private double wo;                       // additional variable (lambda_p_0)
		private double wp;                       // additional variable (f_p_LT)
		/// <summary>
		/// Single-web counterpart of fV_Rd_WebLegBearing, computed with wr, ws and the beam web
		/// bearing values.
		/// </summary>
		private double fV_Rd_BeamWebBearing;
		/// <summary>
		/// Vertical coefficient for the beam web, assigned exactly like vw.
		/// </summary>
		private double wr;
		/// <summary>
		/// Horizontal coefficient for the beam web, assigned exactly like vx.
		/// </summary>
		private double ws;
		private double fF_b_ver_Rd_BeamWeb;                       // Rd for the bearing resistance of one bolt
		private double fF_b_hor_Rd_BeamWeb;                       // Rd for the bearing resistance of one bolt
		private CCalcRess fF_b_ver_Rd_BeamWeb_Res;
		private CCalcRess fF_b_hor_Rd_BeamWeb_Res;
		private double fV_Rd_BeamWebGross;
		/// <summary>
		/// Starts as Beam_Section.A_v and is replaced by
		/// Beam_Section_IH.Get_A_v_Notched(Beam_Notches) when notches are present. Gross, net and
		/// output all use this value.
		/// </summary>
		private double fA_v_BeamWeb;                       // A_v
		private double fV_Rd_BeamWebNet;
		private double fA_net_BeamWeb;
		private double fV_Rd_BeamWebBlock;                       // Component: Beam web in shear in the zone of the notch
		private double fA_nt_BeamWeb;
		private double fA_nv_BeamWeb;
		/// <summary>
		/// Created only when Beam_Notches is not null, so DoOutput may touch it only under that
		/// same condition.
		/// </summary>
		private NotchedBeamSectionInBendingAndShear_Cpnt fNotchedBeam; // component notched beam
		/// <summary>
		/// PositiveInfinity when there is no notch, so it can never be the minimum and is left out
		/// of the result group.
		/// </summary>
		private double fV_Rd_NotchedBeam;                       // resistance of the notched beam
		/// <summary>
		/// Assigned only in DoCalculate, and only to true, when xi &lt;= 0. It selects which
		/// delegate FindXvalue uses and which pad values DoOutput prints.
		/// </summary>
		private bool xg;                         // if true, designs a pad
		private double xh;                       // distance from the bolt to the top of the pad
		private double xi;                       // horizontal distance between the top of the pad and the bolt in direction 1
		private double xj;                       // safety factor for the the shear strength of the bolt at RCHS
		/// <summary>
		/// 45 degrees when the top pattern has one bolt in direction 1 (tn == 1), 60 degrees
		/// otherwise. It is converted to radians for xi.
		/// </summary>
		private double xk;                       // angle in radian
		private List<double> xl;                  // A list of eccentricities in direction 1
		private List<double> xm;                  // A list of eccentricities in direction 1
		private double xn;
		private double xo;                       // Rd for the tension resistance of one bolt
		private double xp;                       // force in the pad
		private double fV_Rd_SupportBoltShearTension; // shear force at which the most loaded support bolt reaches a utilisation of 1 in shear and tension
		/// <summary>
		/// Creates both dictionaries and registers three data sections. The same three string keys
		/// are later passed to Set_DataSection by SetSectionData, SetTopBoltPattern and
		/// SetBottomBoltPattern, in that order of keys.
		/// </summary>
		internal CCalc_DWC(string a, string b, CMessages d) : base(a, b, d) {
			fV_Rd_ByCase = new Dictionary<int, double>();
			uo = new Dictionary<int, double>();
			Add_DataSection(StringResources.cs(77756), EAction.Data);
			Add_DataSection(StringResources.cs(77775), EAction.Data);
			Add_DataSection(StringResources.cs(77800), EAction.Data);
		}

		// foreign language methods...
		[LanguageInitMethod]
		private static void InitLanguage(CLanguage a) {
			// Static registration with the CLanguage instance passed in, one AddTransStr call per
			// pair of string resources. Several first keys here (for example 65702, 67006 and
			// 68024) are the same keys that DoCalculate and DoOutput later pass to
			// CLng.TranslateString for captions and headings.
			a.AddTransStr(StringResources.cs(65582), StringResources.cs(65643));
			a.AddTransStr(StringResources.cs(65702), StringResources.cs(65753));
			a.AddTransStr(StringResources.cs(65834), StringResources.cs(65889));
			a.AddTransStr(StringResources.cs(65974), StringResources.cs(66041));
			a.AddTransStr(StringResources.cs(66090), StringResources.cs(66151));
			a.AddTransStr(StringResources.cs(66194), StringResources.cs(66259));
			a.AddTransStr(StringResources.cs(66320), StringResources.cs(66397));
			a.AddTransStr(StringResources.cs(66508), StringResources.cs(66581));
			a.AddTransStr(StringResources.cs(66688), StringResources.cs(66761));
			a.AddTransStr(StringResources.cs(66868), StringResources.cs(66923));
			a.AddTransStr(StringResources.cs(67006), StringResources.cs(67057));
			a.AddTransStr(StringResources.cs(67132), StringResources.cs(67187));
			a.AddTransStr(StringResources.cs(67266), StringResources.cs(67323));
			a.AddTransStr(StringResources.cs(67362), StringResources.cs(67439));
			a.AddTransStr(StringResources.cs(67544), StringResources.cs(67617));
			a.AddTransStr(StringResources.cs(67718), StringResources.cs(67791));
			a.AddTransStr(StringResources.cs(67892), StringResources.cs(67947));
			a.AddTransStr(StringResources.cs(68024), StringResources.cs(68081));
			a.AddTransStr(StringResources.cs(68168), StringResources.cs(68247));
			a.AddTransStr(StringResources.cs(68314), StringResources.cs(68389));
			a.AddTransStr(StringResources.cs(68452), StringResources.cs(68527));
			a.AddTransStr(StringResources.cs(29379), StringResources.cs(68590));
			a.AddTransStr(StringResources.cs(68673), StringResources.cs(68744));
			a.AddTransStr(StringResources.cs(68797), StringResources.cs(68832));
			a.AddTransStr(StringResources.cs(68883), StringResources.cs(68918));
			a.AddTransStr(StringResources.cs(68971), StringResources.cs(68998));
			a.AddTransStr(StringResources.cs(69065), StringResources.cs(69104));
			a.AddTransStr(StringResources.cs(69153), StringResources.cs(69200));
			a.AddTransStr(StringResources.cs(69259), StringResources.cs(69296));
			a.AddTransStr(StringResources.cs(69353), StringResources.cs(69384));
			a.AddTransStr(StringResources.cs(69471), StringResources.cs(69502));
			a.AddTransStr(StringResources.cs(69533), StringResources.cs(69572));
			a.AddTransStr(StringResources.cs(69615), StringResources.cs(69682));
			a.AddTransStr(StringResources.cs(69731), StringResources.cs(69806));
			a.AddTransStr(StringResources.cs(69863), StringResources.cs(69902));
			a.AddTransStr(StringResources.cs(69925), StringResources.cs(69966));
			a.AddTransStr(StringResources.cs(69985), StringResources.cs(70036));
			a.AddTransStr(StringResources.cs(70067), StringResources.cs(70132));
			a.AddTransStr(StringResources.cs(70183), StringResources.cs(69902));
			a.AddTransStr(StringResources.cs(70218), StringResources.cs(69902));
			a.AddTransStr(StringResources.cs(70251), StringResources.cs(69902));
			a.AddTransStr(StringResources.cs(70290), StringResources.cs(69902));
			a.AddTransStr(StringResources.cs(70319), StringResources.cs(70368));
			a.AddTransStr(StringResources.cs(70395), StringResources.cs(70426));
			a.AddTransStr(StringResources.cs(70447), StringResources.cs(70486));
			// Some pairs reuse a second resource already used by another pair. Each call is still
			// independent, so the order of the calls does not matter to the shown code.
			a.AddTransStr(StringResources.cs(70515), StringResources.cs(23216));
			a.AddTransStr(StringResources.cs(70564), StringResources.cs(29988));
			a.AddTransStr(StringResources.cs(70597), StringResources.cs(28664));
			a.AddTransStr(StringResources.cs(70624), StringResources.cs(70655));
			a.AddTransStr(StringResources.cs(70791), StringResources.cs(32073));
			a.AddTransStr(StringResources.cs(70834), StringResources.cs(70869));
			a.AddTransStr(StringResources.cs(70966), StringResources.cs(71031));
			a.AddTransStr(StringResources.cs(71084), StringResources.cs(71153));
			a.AddTransStr(StringResources.cs(71210), StringResources.cs(71285));
			a.AddTransStr(StringResources.cs(71348), StringResources.cs(71419));
			a.AddTransStr(StringResources.cs(71478), StringResources.cs(71535));
			a.AddTransStr(StringResources.cs(71572), StringResources.cs(71639));
			a.AddTransStr(StringResources.cs(71692), StringResources.cs(71753));
			a.AddTransStr(StringResources.cs(71800), StringResources.cs(71847));
			a.AddTransStr(StringResources.cs(71872), StringResources.cs(71921));
			a.AddTransStr(StringResources.cs(71948), StringResources.cs(71985));
			a.AddTransStr(StringResources.cs(72074), StringResources.cs(72111));
			a.AddTransStr(StringResources.cs(72194), StringResources.cs(71985));
			a.AddTransStr(StringResources.cs(72249), StringResources.cs(72111));
			a.AddTransStr(StringResources.cs(72304), StringResources.cs(72379));
			a.AddTransStr(StringResources.cs(72486), StringResources.cs(72561));
			a.AddTransStr(StringResources.cs(72662), StringResources.cs(72697));
			a.AddTransStr(StringResources.cs(72766), StringResources.cs(72801));
			a.AddTransStr(StringResources.cs(72864), StringResources.cs(72901));
			a.AddTransStr(StringResources.cs(72982), StringResources.cs(73015));
			a.AddTransStr(StringResources.cs(73062), StringResources.cs(42495));
			a.AddTransStr(StringResources.cs(73095), StringResources.cs(73130));
			a.AddTransStr(StringResources.cs(73189), StringResources.cs(73234));
			a.AddTransStr(StringResources.cs(73255), StringResources.cs(73296));
			a.AddTransStr(StringResources.cs(73313), StringResources.cs(73346));
			a.AddTransStr(StringResources.cs(73405), StringResources.cs(73438));
			a.AddTransStr(StringResources.cs(73493), StringResources.cs(73524));
			a.AddTransStr(StringResources.cs(73641), StringResources.cs(73672));
			a.AddTransStr(StringResources.cs(73785), StringResources.cs(73818));
			a.AddTransStr(StringResources.cs(73948), StringResources.cs(73979));
			a.AddTransStr(StringResources.cs(74090), StringResources.cs(74121));
			a.AddTransStr(StringResources.cs(74228), StringResources.cs(74261));
			a.AddTransStr(StringResources.cs(74384), StringResources.cs(74415));
			a.AddTransStr(StringResources.cs(70564), StringResources.cs(29988));
			a.AddTransStr(StringResources.cs(74506), StringResources.cs(74541));
			a.AddTransStr(StringResources.cs(74552), StringResources.cs(74585));
			a.AddTransStr(StringResources.cs(74622), StringResources.cs(74663));
			a.AddTransStr(StringResources.cs(74708), StringResources.cs(74767));
			a.AddTransStr(StringResources.cs(74834), StringResources.cs(74885));
			a.AddTransStr(StringResources.cs(74942), StringResources.cs(74767));
			a.AddTransStr(StringResources.cs(74979), StringResources.cs(75028));
			a.AddTransStr(StringResources.cs(75083), StringResources.cs(75130));
			a.AddTransStr(StringResources.cs(75155), StringResources.cs(27886));
			a.AddTransStr(StringResources.cs(75206), StringResources.cs(75255));
			a.AddTransStr(StringResources.cs(75322), StringResources.cs(75371));
			a.AddTransStr(StringResources.cs(75432), StringResources.cs(75493));
			a.AddTransStr(StringResources.cs(75596), StringResources.cs(75641));
			a.AddTransStr(StringResources.cs(75704), StringResources.cs(75749));
			a.AddTransStr(StringResources.cs(75806), StringResources.cs(75871));
			a.AddTransStr(StringResources.cs(76173), StringResources.cs(76218));
			a.AddTransStr(StringResources.cs(76269), StringResources.cs(76314));
			a.AddTransStr(StringResources.cs(76345), StringResources.cs(76390));
			a.AddTransStr(StringResources.cs(76437), StringResources.cs(76484));
			a.AddTransStr(StringResources.cs(76533), StringResources.cs(76570));
			a.AddTransStr(StringResources.cs(76631), StringResources.cs(76668));
			a.AddTransStr(StringResources.cs(76713), StringResources.cs(76750));
			a.AddTransStr(StringResources.cs(76843), StringResources.cs(76880));
			a.AddTransStr(StringResources.cs(76937), StringResources.cs(76976));
			a.AddTransStr(StringResources.cs(77240), StringResources.cs(77279));
			a.AddTransStr(StringResources.cs(77509), StringResources.cs(77548));
		}

		/// <summary>
		/// Edge distance passed to F_b_Rd for the column flange bearing. Example: b_c = 200, sz =
		/// 100 and tm = 30 give (200 - 100) / 2 + 30 = 80.
		/// </summary>
		private double cfn {get {
				return ((b_c - sz) / 2 + tm);
			}}
		/// <summary>
		/// Leg lever arm for bending and for the block factor test. tr is ignored when it is NaN,
		/// that is, when the top pattern has no p2 entries. Example: sz = 100, tm = 30 and tr = 60
		/// give 40; with tr NaN the result is 70.
		/// </summary>
		private double cfo {get {
				return (sz - tm - (double.IsNaN(tr) ? 0 : tr / 2));
			}}
		/// <summary>
		/// Distance used for the beam web bearing and block, reduced by the notch depth dH1 when
		/// notches exist. Example: sx = 50, ty = 40 and dH1 = 30 give 60.
		/// </summary>
		private double cfp {get {
				return (sx + ty - (Beam_Notches == null ? 0 : Beam_Notches.dH1));
			}}
		/// <summary>
		/// Distance used as an edge value in beam web bearing and in fA_nt_BeamWeb. Example: te =
		/// 300, tz = 40, tk.Get_Sum_p_x() = 60 and ut = 40 give 160.
		/// </summary>
		private double cfq {get {
				return (te - tz - tk.Get_Sum_p_x() - ut);
			}}
		/// <summary>
		/// Part of tf left after ty and the (ua - 1) bottom pitches, passed to F_b_Rd for the
		/// main-member bearing. Example: tf = 300, ty = 50, ua = 3 and ud = 70 give 110.
		/// </summary>
		private double cfr {get {
				return (tf - ty - (ua - 1) * ud);
			}}
		/// <summary>
		/// The arguments are not stored in their declared order: b goes to sz, e to te, g to sy, h
		/// to sx, m to ut, and the bitmaps n and p to su and sw.
		/// </summary>
		internal void SetSectionData(EN1993_App.CRect_Section a, double b, EN1993_App.CRect_Section d, double e, double g, double h, double m, Bitmap n, Bitmap p) {
			st = a;
			sz = b;
			su = n;
			sv = d;
			te = e;
			sw = p;
			sx = h;
			sy = g;
			// The dimensions and strengths are copied out of st here, so later formulas use these
			// doubles and not the section object.
			tb = st.b;
			ta = st.h;
			tc = st.f_y;
			td = st.f_u;
			// Elastic section modulus of a rectangle, b*h^2/6. Example: b = 10, h = 200 gives 66
			// 666.7. fV_Rd_SupportLegBending depends on it.
			fW_el_SupportLeg = tb * ta * ta / 6d;
			// Same copy for the main section sv. tg and tf are its width and height in every
			// main-member formula.
			tg = sv.b;
			tf = sv.h;
			th = sv.f_y;
			ti = sv.f_u;
			// Same rectangular section modulus for the main member. fV_Rd_WebLegBending and
			// fV_Rd_WebLegLTB depend on it.
			fW_el_WebLeg = tg * tf * tf / 6d;
			// ut enters cfq, both angle formulas, xi and the notched beam component, so it must be
			// set before DoCalculate.
			ut = m;
			// Called after all section values are stored, with the first key registered in the
			// constructor.
			Set_DataSection(StringResources.cs(77756));
		}
		/// <summary>
		/// b is stored as tm and d as tl. The two names are easy to confuse because their argument
		/// order differs from their field order.
		/// </summary>
		internal void SetTopBoltPattern(EN1993_App.CBoltPattern a, double b, double d) {
			tj = a;
			tl = d;
			tm = b;
			tu = tj.d;
			tt = tj.d_0;
			// The bolt class alone gives the ultimate strength; null is passed as the second
			// argument.
			tv = EN1993_1_8.GetBoltUltimateStrength(tj.BoltClass, null);
			tn = tj.n1;
			to = tj.n2;
			// Total bolt count is the product of the two directions. Example: 3 by 2 gives 6.
			tp = tn * to;
			// Only the first pitch of each array is kept, so the formulas assume equal pitches. An
			// empty array gives NaN, which cfo checks for explicitly.
			tq = tj.p1.Length != 0 ? tj.p1[0] : double.NaN;
			tr = tj.p2.Length != 0 ? tj.p2[0] : double.NaN;
			// Polar second moment of the group about its centre. Example: tn = 3, to = 2, tr = 60
			// and tq = 70 give 3/2 * 3600 + 1/6 * 3 * 8 * 4900 = 5400 + 19600 = 25000.
			ts = (to > 1 ? tn / 2d * tr * tr : 0) + (tn > 1 ? 1 / 6d * tn * (tn * tn - 1) * tq * tq : 0);
			tw = tj.A;
			tx = tj.A_s;
			Set_DataSection(StringResources.cs(77775));
		}
		/// <summary>
		/// Same as SetTopBoltPattern, but for the bolts into the main member. Its pitches also feed
		/// the eccentric-group formulas for fV_Rd_WebBoltShear, fV_Rd_WebLegBearing and
		/// fV_Rd_BeamWebBearing.
		/// </summary>
		internal void SetBottomBoltPattern(EN1993_App.CBoltPattern a, double b, double d) {
			// b is stored as tz and d as ty, mirroring SetTopBoltPattern.
			tk = a;
			ty = d;
			tz = b;
			uh = tk.d;
			ug = tk.d_0;
			// Bolt class of the bottom pattern, looked up the same way as for the top bolts.
			ui = EN1993_1_8.GetBoltUltimateStrength(tk.BoltClass, null);
			ua = tk.n1;
			ub = tk.n2;
			// Total number of bottom bolts. It is the divisor in every 1/uc term of the bearing
			// interactions.
			uc = ua * ub;
			// NaN when the arrays are empty. fA_nv_BeamWeb avoids multiplying ud when ua is 1,
			// because 0 * NaN is still NaN.
			ud = tk.p1.Length != 0 ? tk.p1[0] : double.NaN;
			ue = tk.p2.Length != 0 ? tk.p2[0] : double.NaN;
			// Same polar second moment as ts, computed for the bottom pattern. It is the divisor in
			// fV_Rd_WebBoltShear, vw, vx, wr and ws, so it must stay nonzero wherever ub == 2 is
			// used.
			uf = (ub > 1 ? ua / 2d * ue * ue : 0) + (ua > 1 ? 1 / 6d * ua * (ua * ua - 1) * ud * ud : 0);
			uj = tk.A;
			uk = tk.A_s;
			Set_DataSection(StringResources.cs(77800));
		}
		// the method checks data validity
		protected override void DoDataCheck() {
			// The base checks run first, and this class only adds the notch rule.
			base.DoDataCheck();
			// A notched beam needs cfp of at least 1.2 hole values. Example: ug = 22 gives a limit
			// of 26.4, so cfp = 25 raises a data error.
			if(Beam_Notches != null && cfp < 1.2 * ug) {
				fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.Data, null, StringResources.cs(76713)));
			}
		}
		protected override void DoPrepare() {
			// No preparation of its own. All derived values are computed in the setters and in
			// DoCalculate.
			base.DoPrepare();
		}
		// the method performs calculations
		protected override void DoCalculate(int aLc) {
			// Holds the top distance and bolt positions for the iteration at the end of this
			// method. Owner lets the delegates reach this object.
			CalcContext calcContext = new CalcContext();
			calcContext.Owner = this;
			// Defining some initial informationss
			ul = (sz - tm - tj.Get_Sum_p_x() / 2);
			// Example: te = 200, tz = 40 and tk.Get_Sum_p_x() = 60 give um = 200 - 40 - 30 = 130.
			um = te - tz - tk.Get_Sum_p_x() / 2;
			// Beam height at position 0 minus sx minus the main member height.
			uu = Beam_Section.GetHeight(0) - sx - sv.h;
			uv = sx;
			uq = sv.h;
			// Checks uq against d_b. A failure is reported as an error, and the calculation still
			// continues.
			uw = new CCheckRes(StringResources.cs(47637), "", StringResources.cs(77825), uq <= d_b, CLng.TranslateString(CLng.EDest.Output, StringResources.cs(76173)), "", StringResources.cs(39162));
			if(!(uw.Passed)) {
				fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.Calculation, null, CLng.TranslateString(CLng.EDest.Output, StringResources.cs(76533))));
			}
			// Angle from arcsine minus arctangent. Example: um = 100, ut = 40, uq = 200 and uu =
			// 20 give a radius of sqrt(60² + 120²) ≈ 134.2, then asin(0.745) ≈ 0.841 minus
			// atan(0.5) ≈ 0.464, so ur ≈ 0.38 rad.
			if(um > System.Math.Sqrt((um - ut) * (um - ut) + (uq / 2 + uu) * (uq / 2 + uu))) {
				ur = double.PositiveInfinity;
			} else {
				ur = Math.Asin(um / System.Math.Sqrt((um - ut) * (um - ut) + (uq / 2 + uu) * (uq / 2 + uu))) - Math.Atan((um - ut) / (uq / 2 + uu));
			}
			// Same angle with uv (that is, sx) in place of uu.
			if(um > System.Math.Sqrt((um - ut) * (um - ut) + (uq / 2 + uv) * (uq / 2 + uv))) {
				us = double.PositiveInfinity;
			} else {
				us = Math.Asin(um / System.Math.Sqrt((um - ut) * (um - ut) + (uq / 2 + uv) * (uq / 2 + uv))) - Math.Atan((um - ut) / (uq / 2 + uv));
			}

			// Verification of the range of geometry
			if(JointConfig == EJointConfig2.CoBe) {
				if(ConnFace == EConnFace.IH_F) {
					// Passes if either ratio meets its limit: the leg ratio tj.d / st.b or the
					// ratio against the support plate. Example: tc = 235 and tv = 800 give a limit
					// of 2.8 * sqrt(0.294) ≈ 1.52, so d = 20 and b = 10 (ratio 2.0) pass.
					ux = new CCheckRes(StringResources.cs(77896), "", StringResources.cs(77905), tj.d / st.b >= 2.8 * Math.Sqrt(tc / tv) || tj.d / t_f_c >= 2.8 * Math.Sqrt(f_y_f_c / tv), CLng.TranslateString(CLng.EDest.Output, StringResources.cs(76345)), "", StringResources.cs(39162));
				} else {
					ux = new CCheckRes(StringResources.cs(77896), "", StringResources.cs(78063), tj.d / st.b >= 2.8 * Math.Sqrt(tc / tv) || tj.d / t_w_c >= 2.8 * Math.Sqrt(f_y_w_c / tv), CLng.TranslateString(CLng.EDest.Output, StringResources.cs(76345)), "", StringResources.cs(39162));
				}
				if(!(ux.Passed)) {
					// The message carries the load case number as aLc + 1, so the first case
					// prints 1.
					fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.Calculation, null, CLng.TranslateString(CLng.EDest.Output, StringResources.cs(78223)) + StringResources.cs(78258) + (aLc + 1)));
				}
			}

			// A new CCalcRess is created before each F_v_Rd or F_b_Rd call, so DoOutput shows the
			// intermediates of the latest calculation.
			fF_v_Rd_SupportBolt_Res = new CCalcRess(this.fLog, this.fMessages);
			fF_v_Rd_SupportBolt = EN1993_1_8.F_v_Rd(tj.BoltClass, tj.A, tj.A_s, tj.IsShearPlaneInThread, fF_v_Rd_SupportBolt_Res);
			fV_Rd_SupportBoltShear = 1.6 * tp * fF_v_Rd_SupportBolt;
			fF_b_Rd_SupportLeg_Res = new CCalcRess(this.fLog, this.fMessages);
			// Leg bearing uses tb and td of the leg, tl, tq, tm and tr as geometry, and gamma_M2.
			fF_b_Rd_SupportLeg = EN1993_1_8.F_b_Rd(tb, td, tj.BoltClass, tu, tt, tl, tq, tm, tr, gamma_M2, fF_b_Rd_SupportLeg_Res);
			// Two legs times tp bolts. Example: tp = 4 and fF_b_Rd_SupportLeg = 60 kN give 480 kN.
			fV_Rd_SupportLegBearing = 2 * tp * fF_b_Rd_SupportLeg;
			if(JointConfig == EJointConfig2.CoBe) {
				// The support part is chosen by configuration and face. Only the flange case
				// supplies an edge distance (cfn); the web and beam-to-beam cases pass NaN there.
				if(ConnFace == EConnFace.IH_F) {
					fSupportType = ConnectionType.ColumnFlange;
					fF_b_Rd_Support_Res = new CCalcRess(this.fLog, this.fMessages);
					fF_b_Rd_Support = EN1993_1_8.F_b_Rd(t_f_c, f_u_f_c, tj.BoltClass, tu, tt, double.NaN, tq, cfn, tr, gamma_M2, fF_b_Rd_Support_Res);
				} else if(ConnFace == EConnFace.IH_W) {
					fSupportType = ConnectionType.ColumnWeb;
					fF_b_Rd_Support_Res = new CCalcRess(this.fLog, this.fMessages);
					fF_b_Rd_Support =
					 EN1993_1_8.F_b_Rd(t_w_c, f_u_w_c, tj.BoltClass, tu, tt, double.NaN, tq, double.NaN, tr, gamma_M2, fF_b_Rd_Support_Res);
				}
			} else {
				if(JointConfig == EJointConfig2.BeBe) {
					fSupportType = ConnectionType.BeamToBeam;
					fF_b_Rd_Support_Res = new CCalcRess(this.fLog, this.fMessages);
					fF_b_Rd_Support =
					 EN1993_1_8.F_b_Rd(t_w_c, f_u_w_c, tj.BoltClass, tu, tt, double.NaN, tq, double.NaN, tr, gamma_M2, fF_b_Rd_Support_Res);
				}
			}
			// Example: tp = 4 and fF_b_Rd_Support = 100 kN give 800 kN, or 400 kN when
			// fIsDoubleSided is true.
			fV_Rd_SupportBearing = 2 * tp * fF_b_Rd_Support / (fIsDoubleSided ? 2 : 1);
			// Example: ta = 200, tb = 10, tc = 235 and gamma_M0 = 1.0 give 2 * 2000 / 1.27 * 235 /
			// 1.732 ≈ 427 kN in newtons and millimetres.
			fV_Rd_SupportLegGross = 2 * ta * tb / 1.27d * tc / Math.Sqrt(3) / gamma_M0;
			// The leg width times its depth less tn holes. Example: tb = 10, ta = 200, tn = 3 and
			// tt = 22 give 1340.
			fA_net_SupportLeg = tb * (ta - tn * tt);
			fV_Rd_SupportLegNet = 2 * fA_net_SupportLeg * td / Math.Sqrt(3) / gamma_M2;
			// fA_nt_SupportLeg stays at its last value when to is neither 1 nor 2.
			if(to == 1) {
				// One column: tension area tb * (tm - tt / 2). Example: tb = 10, tm = 40 and tt =
				// 22 give 290.
				fA_nt_SupportLeg = tb * (tm - tt / 2);
			} else if(to == 2) {
				// Two columns: the pitch tr is added and one and a half holes are deducted.
				// Example: tr = 60 with the values above gives 10 * (60 + 40 - 33) = 670.
				fA_nt_SupportLeg = tb * (tr + tm - 3 * tt / 2);
			}
			// Shear path along the leg: ta less tl less (tn - 0.5) holes. Example: ta = 200, tl =
			// 40, tn = 3 and tt = 22 give 10 * (160 - 55) = 1050.
			fA_nv_SupportLeg = tb * (ta - tl - (tn - 0.5) * tt);
			// The full tension term applies only for more than one row and a leg at least 1.36
			// times (2 * cfo + t_w_b) deep. Otherwise the tension term is halved.
			if(ta >= 1.36 * (2 * cfo + t_w_b) && tn > 1) {
				fV_Rd_SupportLegBlockPerCleat = td * fA_nt_SupportLeg / gamma_M2 + tc * fA_nv_SupportLeg / Math.Sqrt(3) / gamma_M0;
			} else {
				fV_Rd_SupportLegBlockPerCleat = 0.5 * td * fA_nt_SupportLeg / gamma_M2 + tc * fA_nv_SupportLeg / Math.Sqrt(3) / gamma_M0;
			}
			// Doubled for the two legs, the same factor 2 as in the other leg components.
			fV_Rd_SupportLegBlock = 2 * fV_Rd_SupportLegBlockPerCleat;
			// Cleat bending: two cleats, section modulus fW_el_SupportLeg, lever arm cfo. A cfo of
			// 0 gives infinity, and a negative cfo gives a negative value.
			fV_Rd_SupportLegBending = 2 * fW_el_SupportLeg / cfo * tc / gamma_M0;
			fF_v_Rd_WebBolt_Res = new CCalcRess(this.fLog, this.fMessages);
			// Bottom bolts use their own class and areas, so the two patterns may differ.
			fF_v_Rd_WebBolt = EN1993_1_8.F_v_Rd(tk.BoltClass, tk.A, tk.A_s, tk.IsShearPlaneInThread, fF_v_Rd_WebBolt_Res);
			// Branches on the number of bottom bolt columns. Only 1 and 2 are handled by formulas.
			if(ub == 1) {
				if(ua == 1) {
					// A single bolt carries no moment term, only the factor 2 for the two legs.
					fV_Rd_WebBoltShear = 2 * fF_v_Rd_WebBolt;
				} else {
					// A single column of bolts under moment um uses the elastic vertical/horizontal
					// interaction. Example: uc = 3, um = 50, ud = 70 gives 6*50/4/70 = 1.071 and
					// sqrt(1 + 1.148) = 1.466, so fV_Rd_WebBoltShear = 6*fF_v_Rd_WebBolt/1.466.
					fV_Rd_WebBoltShear = 2 * uc * fF_v_Rd_WebBolt / Math.Sqrt(1 + Math.Pow(6 * um / (uc + 1) / ud, 2));
				}
			} else if(ub == 2) {
				// Two columns: the vertical term combines the moment share with 1/uc and the
				// horizontal term uses the row spread. Example: ua = 3, uc = 6, um = 100, ue = 60,
				// ud = 70 and uf = 25000 give sqrt(0.287² + 0.28²) ≈ 0.401, so fV_Rd_WebBoltShear
				// ≈ 4.99 * fF_v_Rd_WebBolt.
				fV_Rd_WebBoltShear = 2 * fF_v_Rd_WebBolt / Math.Sqrt(Math.Pow(um * ue / 2 / uf + 1d / uc, 2) + (ua > 1 ? Math.Pow(um * ud / 2 / uf * (ua - 1), 2) : 0));
			} else {
				// More than two columns, or none, gives NaN. The default branch of the
				// governing-component switch covers the case where this NaN makes the minimum
				// unmatched.
				fV_Rd_WebBoltShear = double.NaN;
			}
			fF_b_ver_Rd_WebLeg_Res = new CCalcRess(this.fLog, this.fMessages);
			// Main-member bearing in the vertical direction, computed with tg and ti of sv and the
			// bottom pattern geometry.
			fF_b_ver_Rd_WebLeg = EN1993_1_8.F_b_Rd(tg, ti, tk.BoltClass, uh, ug, cfr, ud, tz, ue, gamma_M2, fF_b_ver_Rd_WebLeg_Res);
			fF_b_hor_Rd_WebLeg_Res = new CCalcRess(this.fLog, this.fLog);
			// Bearing for the horizontal component, with end and edge distances and pitches swapped
			// relative to fF_b_ver_Rd_WebLeg.
			fF_b_hor_Rd_WebLeg = EN1993_1_8.F_b_Rd(tg, ti, tk.BoltClass, uh, ug, tz, ue, cfr, ud, gamma_M2, fF_b_hor_Rd_WebLeg_Res);
			// With these defaults 1/uc + vw is zero and vx is zero when ub is neither 1 nor 2. The
			// square root in fV_Rd_WebLegBearing is then zero, and dividing by it gives positive
			// infinity.
			vw = -1d / uc;
			vx = 0;
			if(ub == 1) {
				vw = 0;
				if(ua == 1) {
					vx = 0;
				} else {
					// One column: the horizontal share comes from the elastic moment distribution.
					// Example: uc = 3, um = 50 and ud = 70 give 300 / 840 ≈ 0.357.
					vx = 6 * um / (ud * uc * (uc + 1));
				}
			} else if(ub == 2) {
				// Two columns: the same moment terms as in fV_Rd_WebBoltShear, without the 1/uc
				// part, which the bearing formula adds.
				vw = um / uf * ue / 2;
				vx = ua > 1 ? um / uf * (ua - 1) / 2 * ud : 0;
			}
			// Vector interaction of the two bearing values. Example: uc = 3, vw = 0, vx = 0.357,
			// vertical 100 kN and horizontal 80 kN give sqrt(1.11e-5 + 1.99e-5) ≈ 0.00557, so 2 /
			// 0.00557 ≈ 359 kN.
			fV_Rd_WebLegBearing = 2 / Math.Sqrt(Math.Pow((1d / uc + vw) / fF_b_ver_Rd_WebLeg, 2) + Math.Pow(vx / fF_b_hor_Rd_WebLeg, 2));

			// Gross shear of the main member part, built like fV_Rd_SupportLegGross but from the
			// bottom geometry.
			fV_Rd_WebLegGross = 2 * tf * tg / 1.27d * th / Math.Sqrt(3) / gamma_M0;
			// Main-member depth less ua holes, times tg. Example: tg = 10, tf = 300, ua = 3 and ug
			// = 22 give 2340.
			fA_net_WebLeg = tg * (tf - ua * ug);
			// Doubled like the other leg components.
			fV_Rd_WebLegNet = 2 * fA_net_WebLeg * ti / Math.Sqrt(3) / gamma_M2;
			if(ub == 1) {
				// fA_nt_WebLeg stays unchanged when ub is neither 1 nor 2.
				fA_nt_WebLeg = tg * (tz - ug / 2);
			} else if(ub == 2) {
				// Two columns add the pitch ue and deduct one and a half holes, as for the top
				// legs.
				fA_nt_WebLeg = tg * (ue + tz - 3 * ug / 2);
			}
			// Shear path along tf less ty less (ua - 0.5) holes. Example: tf = 300, ty = 50, ua =
			// 3 and ug = 22 give 10 * 195 = 1950.
			fA_nv_WebLeg = tg * (tf - ty - (ua - 0.5) * ug);
			// Block tear-out always uses the 0.5 tension factor here, unlike
			// fV_Rd_SupportLegBlockPerCleat.
			fV_Rd_WebLegBlockPerCleat = 0.5 * ti * fA_nt_WebLeg / gamma_M2 + fA_nv_WebLeg * th / Math.Sqrt(3) / gamma_M0;
			// Doubled for the two legs.
			fV_Rd_WebLegBlock = 2 * fV_Rd_WebLegBlockPerCleat;
			// For a deep part (tf >= 2.73*um), bending is taken as not governing and set to
			// infinity. The output shows fW_el_WebLeg and tg only in the other case.
			if(tf >= 2.73 * um) {
				fV_Rd_WebLegBending = double.PositiveInfinity;
			} else {
				// Example: fW_el_WebLeg = 150000, um = 130, th = 235 and gamma_M0 = 1 give 2 *
				// 150000 / 130 * 235 ≈ 542 kN.
				fV_Rd_WebLegBending = 2 * fW_el_WebLeg / um * th / gamma_M0;
			}
			// Example: um = 130 and ue = 60 give wn = 100 for two columns, and 130 for one.
			wn = (ub == 2 ? um - ue / 2 : um);
			// Example: wn = 100, tf = 300 and tg = 10 give 2.8 * sqrt(100 * 300 / 1.5 / 100) = 2.8
			// * 14.14 ≈ 39.6.
			wo = 2.8 * Math.Sqrt(wn * tf / 1.5 / tg / tg);
			// The reduced strength wp comes from th and wo. It is used only in the first term of
			// the lateral-torsional minimum.
			wp = EN1993_App.Get_f_pLT(th, wo);
			// Lateral-torsional reduction is checked only for a long arm (wn > tg/0.15). Otherwise
			// fV_Rd_WebLegLTB equals fV_Rd_WebLegBending and may be infinite.
			if(wn > tg / 0.15) {
				// Example threshold: tg = 10 gives tg / 0.15 ≈ 66.7, so wn = 100 enters this
				// branch.
				fV_Rd_WebLegLTB = 2 * Math.Min(fW_el_WebLeg / um * wp / 0.6 / gamma_M1, fW_el_WebLeg / wn * th / gamma_M0);
			} else {
				fV_Rd_WebLegLTB = fV_Rd_WebLegBending;
			}
			fF_b_ver_Rd_BeamWeb_Res = new CCalcRess(this.fLog, this.fMessages);
			// Beam web bearing uses cfp as a distance only when notches exist. Without them NaN is
			// passed for that argument.
			fF_b_ver_Rd_BeamWeb = EN1993_1_8.F_b_Rd(t_w_b, f_u_w_b, tk.BoltClass, uh, ug, Beam_Notches != null ? cfp : double.NaN, ud, cfq, ue, gamma_M2, fF_b_ver_Rd_BeamWeb_Res);
			fF_b_hor_Rd_BeamWeb_Res = new CCalcRess(this.fLog, this.fMessages);
			// Horizontal component, with roles swapped as for fF_b_hor_Rd_WebLeg.
			fF_b_hor_Rd_BeamWeb = EN1993_1_8.F_b_Rd(t_w_b, f_u_w_b, tk.BoltClass, uh, ug, cfq, ue, Beam_Notches != null ? cfp : double.NaN, ud, gamma_M2, fF_b_hor_Rd_BeamWeb_Res);
			wr = -1d / uc;
			ws = 0;
			if(ub == 1) {
				wr = 0;
				if(ua == 1) {
					ws = 0;
				} else {
					ws = 6 * um / (ud * uc * (uc + 1));
				}
			} else if(ub == 2) {
				wr = um / uf * ue / 2;
				ws = ua > 1 ? um / uf * (ua - 1) / 2 * ud : 0;
			}
			// Same vector interaction as fV_Rd_WebLegBearing, but for a single web, so there is no
			// factor 2.
			fV_Rd_BeamWebBearing = 1 / Math.Sqrt(Math.Pow((1d / uc + wr) / fF_b_ver_Rd_BeamWeb, 2) + Math.Pow(ws / fF_b_hor_Rd_BeamWeb, 2));
			// Unnotched shear area first. It is replaced by the notched value in the same step so
			// that every later beam web formula sees one consistent area.
			fA_v_BeamWeb = Beam_Section.A_v;
			if(Beam_Notches != null) {
				fA_v_BeamWeb = Beam_Section_IH.Get_A_v_Notched(Beam_Notches);
			}
			// Gross beam web shear from fA_v_BeamWeb, f_y_w_b and gamma_M0, with no factor 2
			// because there is one web.
			fV_Rd_BeamWebGross = fA_v_BeamWeb * f_y_w_b / Math.Sqrt(3) / gamma_M0;
			// Deducts ua holes over the thickness t_w_b. Example: fA_v_BeamWeb = 2000, ua = 3, ug
			// = 22 and t_w_b = 8 give 1472.
			fA_net_BeamWeb = fA_v_BeamWeb - ua * ug * t_w_b;
			fV_Rd_BeamWebNet = fA_net_BeamWeb * f_u_w_b / Math.Sqrt(3) / gamma_M2;
			if(ub == 1) {
				// fA_nt_BeamWeb is left unchanged when ub is neither 1 nor 2, as for the leg
				// tension areas.
				fA_nt_BeamWeb = t_w_b * (cfq - ug / 2);
			} else if(ub == 2) {
				fA_nt_BeamWeb = t_w_b * (ue + cfq - 3 * ug / 2);
			}
			// When ua is 1 the pitch term is written as 0, because ud is NaN when the pattern has
			// no p1 entries and 0 * NaN would still be NaN.
			if(ua == 1) {
				fA_nv_BeamWeb = t_w_b * (cfp + 0 - (ua - 0.5) * ug);
			} else {
				// Example: t_w_b = 8, cfp = 60, ua = 3, ud = 70 and ug = 22 give 8 * (60 + 140 -
				// 55) = 1160.
				fA_nv_BeamWeb = t_w_b * (cfp + (ua - 1) * ud - (ua - 0.5) * ug);
			}
			// Beam web block with the 0.5 tension factor, single web.
			fV_Rd_BeamWebBlock = 0.5 * f_u_w_b * fA_nt_BeamWeb / gamma_M2 + 1 / Math.Sqrt(3) * f_y_w_b * fA_nv_BeamWeb / gamma_M0;
			// Resistance of the notched beam
			fV_Rd_NotchedBeam = double.PositiveInfinity;
			if(Beam_Notches != null) {
				// The data setters are called before Calculate, and V_Rd is read only after it.
				fNotchedBeam = new NotchedBeamSectionInBendingAndShear_Cpnt("", "", null);
				fNotchedBeam.SetData_Beam_IH(Beam_Section_IH, Beam_Notches, ut);
				fNotchedBeam.SetData_BoltPattern(tk, tz);
				fNotchedBeam.SetData_SafetyFactors(gamma_M0);
				fNotchedBeam.Calculate();
				fV_Rd_NotchedBeam = fNotchedBeam.V_Rd;
			}

			// xk also controls how far xi reaches, because both its sine and cosine scale st.b and
			// sy.
			xk = ((tn == 1) ? 45 : 60) * Math.PI / 180;
			// Example: xk = 60°, st.b = 10, sy = 100 and ut = 40 give (5 + 50 + 86.6 - 100 + 8.66)
			// / 0.866 - 40 ≈ 18.0, so xg stays unchanged.
			xi = (Math.Cos(xk) * st.b + sy * Math.Cos(xk) + sy * Math.Sin(xk) - sy + st.b * Math.Sin(xk)) / Math.Sin(xk) - ut;
			if(xi <= 0) {
				xg = true;
			}
			// Main results
			double minResistance = CMathHelper.MinValue(new double[]{fV_Rd_SupportBoltShear, fV_Rd_SupportLegBearing, fV_Rd_SupportBearing, fV_Rd_SupportLegGross, fV_Rd_SupportLegNet, fV_Rd_SupportLegBlock, fV_Rd_SupportLegBending, fV_Rd_WebBoltShear, fV_Rd_WebLegBearing, fV_Rd_WebLegGross, fV_Rd_WebLegNet, fV_Rd_WebLegBlock, fV_Rd_WebLegBending, fV_Rd_BeamWebBearing, fV_Rd_WebLegLTB, fV_Rd_BeamWebGross, fV_Rd_BeamWebNet, fV_Rd_BeamWebBlock, fV_Rd_NotchedBeam}); // minimum excluding the pad
			// Same distance as sz - tm in cfo and ul, stored for the iteration delegates.
			calcContext.TopDistance = sz - tm;
			calcContext.BoltPositions = new List<double>();
			// First bolt at tl. Each later one adds tq. Example: tl = 40, tq = 70 and tn = 3 give
			// 40, 110 and 180.
			calcContext.BoltPositions.Add(tl);

			// For tn = 1 the loop body never runs and only tl is stored.
			for(int i = 1; i <= tn - 1; i += 1) {
				calcContext.BoltPositions.Add(calcContext.BoltPositions[i - 1] + tq);
			}

			// FindXvalue receives minResistance, a delegate and 1. The delegate is
			// IterationContext.cal when xg is false and CalcContext.cap when it is true, and both
			// reach this object through calcContext.
			if(!(xg)) {
				IterationContext iterationContext = new IterationContext();
				// The iteration context shares the same calcContext, with CleatLoads set to null
				// before the call.
				iterationContext.Context = calcContext;
				iterationContext.CleatLoads = null;
				this.fV_Rd_SupportBoltShearTension = CMathHelper.Iteration.FindXvalue(minResistance, new CMathHelper.Iteration.Func(iterationContext.cal), 1d);
			} else {
				this.fV_Rd_SupportBoltShearTension = CMathHelper.Iteration.FindXvalue(minResistance, new CMathHelper.Iteration.Func(calcContext.cap), 1d);
			}
			// The order here defines fGoverningComponent. It must match the switch cases 1..20 in
			// DoOutput and the summary table.
			double[] results = {fV_Rd_SupportBoltShear, fV_Rd_SupportLegBearing, fV_Rd_SupportBearing, fV_Rd_SupportLegGross, fV_Rd_SupportLegNet, fV_Rd_SupportLegBlock, fV_Rd_SupportLegBending, fV_Rd_WebBoltShear, fV_Rd_WebLegBearing, fV_Rd_WebLegGross, fV_Rd_WebLegNet, fV_Rd_WebLegBlock, fV_Rd_WebLegBending, fV_Rd_BeamWebBearing, fV_Rd_WebLegLTB, fV_Rd_BeamWebGross, fV_Rd_BeamWebNet, fV_Rd_BeamWebBlock, fV_Rd_NotchedBeam, fV_Rd_SupportBoltShearTension};
			// Dictionary.Add throws if the same load case is calculated twice without clearing
			// fV_Rd_ByCase.
			fV_Rd_ByCase.Add(aLc, CMathHelper.MinValue(results));
			// Array.IndexOf returns the first equal entry, so on ties the earlier component in the
			// array wins. Example: if fV_Rd_WebLegNet, the eleventh entry, is the smallest,
			// fGoverningComponent is 11.
			fGoverningComponent = Array.IndexOf(results, fV_Rd_ByCase[aLc]) + 1;
			// Passes only when the governing value is strictly below both fV_Rd_WebBoltShear and
			// fV_Rd_WebLegLTB. Otherwise a warning names the smaller of the two.
			uy = new CCheckRes(StringResources.cs(78271), "", StringResources.cs(78282), fV_Rd_ByCase[aLc] < Math.Min(fV_Rd_WebBoltShear, fV_Rd_WebLegLTB), StringResources.cs(78401), "", "");
			if(!(uy.Passed)) {
				// The second text names fV_Rd_WebBoltShear when it is not larger than
				// fV_Rd_WebLegLTB, and the lateral-torsional component otherwise, through their
				// caption keys.
				fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.Calculation, null, CLng.TranslateString(CLng.EDest.Output, StringResources.cs(77240)), CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(fV_Rd_WebBoltShear <= fV_Rd_WebLegLTB ? 67006 : 68024))));
			}

			// Calculation Results
			CCalcRess calcResults = new CCalcRess(this.fLog, this.fMessages);
			// The design check is put in its own named group, and the group is then reset to ""
			// for the component list.
			calcResults.SetActGroup(StringResources.cs(78478));
			if(fV_Rd_ByCase.ContainsKey(aLc)) {
				// The shear design check: the governing resistance fV_Rd_ByCase[aLc] against V_b_Ed
				// for this load case.
				calcResults.AddResult(new CCheckRes(StringResources.cs(78487), StringResources.cs(3202), fV_Rd_ByCase[aLc], StringResources.cs(64619), V_b_Ed(aLc), StringResources.cs(78502), CUnts.GetUnit(EUnit.Force), fV_Rd_ByCase[aLc] >= V_b_Ed(aLc)));
				calcResults.SetActGroup("");
				// The governing value is listed again as a plain double, followed by every
				// component with its symbol, value and caption. The caption keys are the ones used
				// for the output headings.
				calcResults.AddResult(new CDoubleRes(StringResources.cs(3193), StringResources.cs(3202), fV_Rd_ByCase[aLc], CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(78531))));
				calcResults.AddResult(new CDoubleRes(StringResources.cs(78588), StringResources.cs(78601), fV_Rd_SupportBoltShear, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(65702))));
				calcResults.AddResult(new CDoubleRes(StringResources.cs(78634), StringResources.cs(78647), fV_Rd_SupportLegBearing, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(65834))));
				// The caption for the support bearing adds a suffix chosen from fSupportType,
				// matching the three support branches above.
				calcResults.AddResult(new CDoubleRes(StringResources.cs(78680), StringResources.cs(78693), fV_Rd_SupportBearing, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(78726) + (fSupportType == ConnectionType.ColumnFlange ? StringResources.cs(78829) : fSupportType == ConnectionType.ColumnWeb ? StringResources.cs(78792) : StringResources.cs(78751)))));
				calcResults.AddResult(new CDoubleRes(StringResources.cs(78872), StringResources.cs(78885), fV_Rd_SupportLegGross, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(66320))));
				calcResults.AddResult(new CDoubleRes(StringResources.cs(78918), StringResources.cs(78931), fV_Rd_SupportLegNet, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(66508))));
				calcResults.AddResult(new CDoubleRes(StringResources.cs(78964), StringResources.cs(78977), fV_Rd_SupportLegBlock, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(66688))));
				calcResults.AddResult(new CDoubleRes(StringResources.cs(79010), StringResources.cs(79023), fV_Rd_SupportLegBending, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(66868))));
				calcResults.AddResult(new CDoubleRes(StringResources.cs(79056), StringResources.cs(79069), fV_Rd_WebBoltShear, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(67006))));
				calcResults.AddResult(new CDoubleRes(StringResources.cs(79102), StringResources.cs(79115), fV_Rd_WebLegBearing, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(67132))));
				calcResults.AddResult(new CDoubleRes(StringResources.cs(79148), StringResources.cs(79163), fV_Rd_WebLegGross, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(67362))));
				calcResults.AddResult(new CDoubleRes(StringResources.cs(79198), StringResources.cs(79213), fV_Rd_WebLegNet, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(67544))));
				calcResults.AddResult(new CDoubleRes(StringResources.cs(79248), StringResources.cs(79263), fV_Rd_WebLegBlock, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(67718))));
				calcResults.AddResult(new CDoubleRes(StringResources.cs(79298), StringResources.cs(79313), fV_Rd_WebLegBending, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(67892))));
				calcResults.AddResult(new CDoubleRes(StringResources.cs(79348), StringResources.cs(79363), fV_Rd_WebLegLTB, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(68024))));
				calcResults.AddResult(new CDoubleRes(StringResources.cs(79398), StringResources.cs(79413), fV_Rd_BeamWebBearing, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(67266))));
				calcResults.AddResult(new CDoubleRes(StringResources.cs(79448), StringResources.cs(79463), fV_Rd_BeamWebGross, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(68168))));
				calcResults.AddResult(new CDoubleRes(StringResources.cs(79498), StringResources.cs(79513), fV_Rd_BeamWebNet, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(68314))));
				calcResults.AddResult(new CDoubleRes(StringResources.cs(79548), StringResources.cs(79563), fV_Rd_BeamWebBlock, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(68452))));
				// Omitted when there is no notch, because fV_Rd_NotchedBeam is then infinite.
				if(!(double.IsPositiveInfinity(fV_Rd_NotchedBeam))) {
					calcResults.AddResult(new CDoubleRes(StringResources.cs(79598), StringResources.cs(79613), fV_Rd_NotchedBeam, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(29379))));
				}
				// The shear-tension value is listed whether xg is true or false.
				calcResults.AddResult(new CDoubleRes(StringResources.cs(79648), StringResources.cs(79663), fV_Rd_SupportBoltShearTension, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(68673))));

			}

			// Stored under aLc, the same key used in fV_Rd_ByCase.
			MainResults.Add(aLc, calcResults);
		}

		// the method outputs results
		protected override void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection) {
			// The tab layout is set once for all three sections.
			aOutput.SetTabs(OutputHelper.Tabs_100_115_120);
			// DATA
			if(aOutputSection == EOutputSection.Data) {
				// The base data output comes first, then the joint dimensions, the two bitmaps and
				// each bolt pattern's own Output.
				base.DoOutput(aOutput, aOutputSection);
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(71872)));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79698), sz, CUnts.GetUnit(EUnit.Length), StringResources.cs(71948), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79725), te, CUnts.GetUnit(EUnit.Length), StringResources.cs(72074), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79752), st.b, CUnts.GetUnit(EUnit.Length), StringResources.cs(72194), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79779), sv.b, CUnts.GetUnit(EUnit.Length), StringResources.cs(72249), ""));
				aOutput.AddGraphic(su, CLng.TranslateString(CLng.EDest.Output, StringResources.cs(75596)));
				aOutput.AddGraphic(sw, CLng.TranslateString(CLng.EDest.Output, StringResources.cs(75704)));
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(75206)));
				// Top pattern first, then bottom pattern, each under its own heading.
				tj.Output(aOutput);
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(75322)));
				tk.Output(aOutput);
			} else if(aOutputSection == EOutputSection.Loading) {
				// LOADING
				base.DoOutput(aOutput, aOutputSection);

			} else if(aOutputSection == EOutputSection.Results) {
				// RESULTS
				if(uw != null) {
					// uw is null before DoCalculate, so both the heading and its lines are skipped
					// when no calculation was run.
					aOutput.AddHeading(
					 CLng.TranslateString(CLng.EDest.Output, StringResources.cs(45543))
					);
				}
				if(uw != null) {
					aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79806), uq, CUnts.GetUnit(EUnit.Length), StringResources.cs(71800), ""));
					aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79841), d_b, CUnts.GetUnit(EUnit.Length), StringResources.cs(74834), ""));
					// Green when the check passed, red otherwise.
					aOutput.AddText(uw.ToLongString(CLng.EDest.Output)).SetColor(uw.Passed ? Color.Green : Color.Red).SetDistanceAfter(4);
				}
				// ur and us are printed even when they are PositiveInfinity.
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79868), ur, CUnts.GetUnit(EUnit.Angle), StringResources.cs(74979), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79939), us, CUnts.GetUnit(EUnit.Angle), StringResources.cs(74979), ""));
				// Printed in orange whether or not uw exists.
				aOutput.AddText(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(80006))).SetColor(Color.Orange).SetDistanceAfter(4);
				// ux exists only for the CoBe configuration, so this block appears only there.
				if(ux != null) {
					aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(48048), tj.d, CUnts.GetUnit(EUnit.Length), StringResources.cs(70319), ""));
					aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79752), st.b, CUnts.GetUnit(EUnit.Length), StringResources.cs(72194), ""));
					aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80055), tc, CUnts.GetUnit(EUnit.Stress), StringResources.cs(71692), ""));
					// The IH_W face prints the web values and any other face prints the flange
					// values, as in the range check.
					if(ConnFace == EConnFace.IH_W) {
						aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80094), t_w_c, CUnts.GetUnit(EUnit.Length), StringResources.cs(73062), ""));
						aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80123), f_y_w_c, CUnts.GetUnit(EUnit.Stress), StringResources.cs(71084), ""));
					} else {
						aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80156), t_f_c, CUnts.GetUnit(EUnit.Length), StringResources.cs(72982), ""));
						aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80185), f_y_f_c, CUnts.GetUnit(EUnit.Stress), StringResources.cs(71210), ""));
					}
					aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80218), tv, CUnts.GetUnit(EUnit.Stress), StringResources.cs(70067), ""));
					aOutput.AddText(ux.ToLongString(CLng.EDest.Output)).SetColor(ux.Passed ? Color.Green : Color.Red).SetDistanceAfter(4);
				}
				// Component headings from here on are one level deeper until DecHeadingLevel after
				// the shear-tension part.
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(80249)));
				aOutput.IncHeadingLevel();
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(65702)));
				aOutput.AddText(CIntRes.ToOutputStr(StringResources.cs(18116), tp, StringResources.cs(69353), ""));
				// Prints tp and twice tp; the bold result line then shows fV_Rd_SupportBoltShear.
				aOutput.AddText(CIntRes.ToOutputStr(StringResources.cs(18116), 2 * tp, StringResources.cs(69533), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(48667), tw, CUnts.GetUnit(EUnit.Area), StringResources.cs(69925), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(31370), tx, CUnts.GetUnit(EUnit.Area), StringResources.cs(69985), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(15063), tv, CUnts.GetUnit(EUnit.Stress), StringResources.cs(70067), ""));
				// GetResult reads a named intermediate back from the CCalcRess that F_v_Rd filled
				// during DoCalculate.
				aOutput.AddText(fF_v_Rd_SupportBolt_Res.GetResult("", StringResources.cs(15893)).ToLongString(CLng.EDest.Output));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(15995), fF_v_Rd_SupportBolt, CUnts.GetUnit(EUnit.Force), StringResources.cs(69615), StringResources.cs(80296)));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(3202), fV_Rd_SupportBoltShear, CUnts.GetUnit(EUnit.Force), StringResources.cs(55088), "")).SetBold(true);
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(65834)));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80313), tt, CUnts.GetUnit(EUnit.Length), StringResources.cs(70515), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80340), tb, CUnts.GetUnit(EUnit.Length), StringResources.cs(72194), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(15063), tv, CUnts.GetUnit(EUnit.Stress), StringResources.cs(70067), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80369), td, CUnts.GetUnit(EUnit.Stress), StringResources.cs(71572), ""));
				// Two intermediates of the leg bearing are printed, then the single-bolt value and
				// the bold total.
				aOutput.AddText(fF_b_Rd_SupportLeg_Res.GetResult("", StringResources.cs(16088)).ToLongString(CLng.EDest.Output));
				aOutput.AddText(fF_b_Rd_SupportLeg_Res.GetResult("", StringResources.cs(16148)).ToLongString(CLng.EDest.Output));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(16195), fF_b_Rd_SupportLeg, CUnts.GetUnit(EUnit.Force), StringResources.cs(72304), StringResources.cs(80296)));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(78647), fV_Rd_SupportLegBearing, CUnts.GetUnit(EUnit.Force), StringResources.cs(55088), "")).SetBold(true);
				// The support heading and inputs follow fSupportType. Each branch prints tp,
				// thickness, tv and the matching ultimate strength.
				if(fSupportType == ConnectionType.ColumnFlange) {
					aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(65974)));
					aOutput.AddText(CIntRes.ToOutputStr(StringResources.cs(18116), tp, StringResources.cs(69353), ""));
					aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80398), t_f_c, CUnts.GetUnit(EUnit.Length), StringResources.cs(72982), ""));
					aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(15063), tv, CUnts.GetUnit(EUnit.Stress), StringResources.cs(70067), ""));
					aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80401), f_u_f_c, CUnts.GetUnit(EUnit.Stress), StringResources.cs(72662), ""));
				} else if(fSupportType == ConnectionType.ColumnWeb) {
					aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(66090)));
					aOutput.AddText(CIntRes.ToOutputStr(StringResources.cs(18116), tp, StringResources.cs(69353), ""));
					aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80398), t_w_c, CUnts.GetUnit(EUnit.Length), StringResources.cs(73062), ""));
					aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(15063), tv, CUnts.GetUnit(EUnit.Stress), StringResources.cs(70067), ""));
					aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80401), f_u_w_c, CUnts.GetUnit(EUnit.Stress), StringResources.cs(72766), ""));
				} else if(fSupportType == ConnectionType.BeamToBeam) {
					aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(66194)));
					aOutput.AddText(CIntRes.ToOutputStr(StringResources.cs(18116), tp, StringResources.cs(69353), ""));
					aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80398), t_w_c, CUnts.GetUnit(EUnit.Length), StringResources.cs(73095), ""));
					aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(15063), tv, CUnts.GetUnit(EUnit.Stress), StringResources.cs(70067), ""));
					aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80401), f_u_w_c, CUnts.GetUnit(EUnit.Stress), StringResources.cs(72864), ""));
				}
				// Three intermediates are printed for the support bearing, one more than for the
				// leg bearing.
				aOutput.AddText(fF_b_Rd_Support_Res.GetResult("", StringResources.cs(16088)).ToLongString(CLng.EDest.Output));
				aOutput.AddText(fF_b_Rd_Support_Res.GetResult("", StringResources.cs(16148)).ToLongString(CLng.EDest.Output));
				aOutput.AddText(fF_b_Rd_Support_Res.GetResult("", StringResources.cs(16182)).ToLongString(CLng.EDest.Output));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(3202), fV_Rd_SupportBearing, CUnts.GetUnit(EUnit.Force), StringResources.cs(55088), StringResources.cs(80296))).SetBold(true);
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(66320)));
				// The gross area is printed as tb * ta; the 1.27 reduction appears only in the
				// bold result.
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80428), tb * ta, CUnts.GetUnit(EUnit.Area), StringResources.cs(70395), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80340), tb, CUnts.GetUnit(EUnit.Length), StringResources.cs(72194), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80455), ta, CUnts.GetUnit(EUnit.Length), StringResources.cs(71800), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80484), tc, CUnts.GetUnit(EUnit.Stress), StringResources.cs(71692), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(3202), fV_Rd_SupportLegGross, CUnts.GetUnit(EUnit.Force), StringResources.cs(55088), StringResources.cs(80517))).SetBold(true);
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(66508)));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80564), fA_net_SupportLeg, CUnts.GetUnit(EUnit.Area), StringResources.cs(70447), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80340), tb, CUnts.GetUnit(EUnit.Length), StringResources.cs(72194), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80455), ta, CUnts.GetUnit(EUnit.Length), StringResources.cs(71800), ""));
				// Prints tn, the number of holes deducted in fA_net_SupportLeg.
				aOutput.AddText(CIntRes.ToOutputStr(StringResources.cs(80599), tn, StringResources.cs(53739), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80313), tt, CUnts.GetUnit(EUnit.Length), StringResources.cs(70515), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80369), td, CUnts.GetUnit(EUnit.Stress), StringResources.cs(71572), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(3202), fV_Rd_SupportLegNet, CUnts.GetUnit(EUnit.Force), StringResources.cs(55088), StringResources.cs(80626))).SetBold(true);
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(66688)));
				// Block areas are printed together with the inputs that build them: tb, tm, tt,
				// tn, ta and tl.
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80689), fA_nt_SupportLeg, CUnts.GetUnit(EUnit.Area), StringResources.cs(73313), StringResources.cs(80718)));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80739), tb, CUnts.GetUnit(EUnit.Length), StringResources.cs(72194), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80766), tm, CUnts.GetUnit(EUnit.Length), StringResources.cs(73641), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80313), tt, CUnts.GetUnit(EUnit.Length), StringResources.cs(70515), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80793), fA_nv_SupportLeg, CUnts.GetUnit(EUnit.Area), StringResources.cs(73405), StringResources.cs(80718)));
				aOutput.AddText(CIntRes.ToOutputStr(StringResources.cs(80599), tn, StringResources.cs(53739), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80822), ta, CUnts.GetUnit(EUnit.Length), StringResources.cs(71800), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80849), tl, CUnts.GetUnit(EUnit.Length), StringResources.cs(73493), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80876), tc, CUnts.GetUnit(EUnit.Stress), StringResources.cs(71692), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80369), td, CUnts.GetUnit(EUnit.Stress), StringResources.cs(71572), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(3202), fV_Rd_SupportLegBlock, CUnts.GetUnit(EUnit.Force), StringResources.cs(55088), StringResources.cs(80905))).SetBold(true);
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(66868)));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80822), ta, CUnts.GetUnit(EUnit.Length), StringResources.cs(71800), ""));
				// Prints cfo, the lever arm that divides the leg bending value.
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80940), cfo, CUnts.GetUnit(EUnit.Length), StringResources.cs(73785), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(29489), fW_el_SupportLeg, CUnts.GetUnit(EUnit.SectionModulus), StringResources.cs(70564), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80876), tc, CUnts.GetUnit(EUnit.Stress), StringResources.cs(71692), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79023), fV_Rd_SupportLegBending, CUnts.GetUnit(EUnit.Force), StringResources.cs(55088), StringResources.cs(80969))).SetBold(true);
				// Bottom bolt shear: prints uc, the lever arm um, the F_v_Rd intermediates and the
				// bottom bolt data.
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(67006)));
				aOutput.AddText(CIntRes.ToOutputStr(StringResources.cs(18116), uc, StringResources.cs(69471), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(48152), um, CUnts.GetUnit(EUnit.Length), StringResources.cs(70597), ""));
				aOutput.AddText(fF_v_Rd_WebBolt_Res.GetResult("", StringResources.cs(15893)).ToLongString(CLng.EDest.Output));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(15995), fF_v_Rd_WebBolt, CUnts.GetUnit(EUnit.Force), StringResources.cs(69615), StringResources.cs(80296)));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(48667), uj, CUnts.GetUnit(EUnit.Area), StringResources.cs(69925), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(31370), uk, CUnts.GetUnit(EUnit.Area), StringResources.cs(69985), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(15063), ui, CUnts.GetUnit(EUnit.Stress), StringResources.cs(70067), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79069), fV_Rd_WebBoltShear, CUnts.GetUnit(EUnit.Force), StringResources.cs(55088), "")).SetBold(true);
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(67132)));
				aOutput.AddText(CIntRes.ToOutputStr(StringResources.cs(18116), uc, StringResources.cs(69471), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(48048), uh, CUnts.GetUnit(EUnit.Length), StringResources.cs(70319), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80739), tg, CUnts.GetUnit(EUnit.Length), StringResources.cs(72249), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(15063), ui, CUnts.GetUnit(EUnit.Stress), StringResources.cs(70067), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80369), ti, CUnts.GetUnit(EUnit.Stress), StringResources.cs(71572), ""));
				// The coefficients vw and vx are printed without unit before the two directional
				// bearing values.
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(17153), vw, CUnts.GetUnit(EUnit.None), StringResources.cs(70183), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(40435), vx, CUnts.GetUnit(EUnit.None), StringResources.cs(70218), ""));
				// Each bold sub-heading is built by joining a translated label with a suffix
				// resource.
				aOutput.AddText(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(73255)) + StringResources.cs(81002)).SetBold(true);
				aOutput.AddText(fF_b_ver_Rd_WebLeg_Res.GetResult("", StringResources.cs(16088)).ToLongString(CLng.EDest.Output));
				aOutput.AddText(fF_b_ver_Rd_WebLeg_Res.GetResult("", StringResources.cs(16148)).ToLongString(CLng.EDest.Output));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(81005), fF_b_ver_Rd_WebLeg, CUnts.GetUnit(EUnit.Force), StringResources.cs(72486), StringResources.cs(80296)));
				aOutput.AddText(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(73189)) + StringResources.cs(81002)).SetBold(true);
				aOutput.AddText(fF_b_hor_Rd_WebLeg_Res.GetResult("", StringResources.cs(16088)).ToLongString(CLng.EDest.Output));
				aOutput.AddText(fF_b_hor_Rd_WebLeg_Res.GetResult("", StringResources.cs(16148)).ToLongString(CLng.EDest.Output));
				aOutput.AddText(fF_b_hor_Rd_WebLeg_Res.GetResult("", StringResources.cs(16182)).ToLongString(CLng.EDest.Output));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(81046), fF_b_hor_Rd_WebLeg, CUnts.GetUnit(EUnit.Force), StringResources.cs(72486), StringResources.cs(80296)));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79115), fV_Rd_WebLegBearing, CUnts.GetUnit(EUnit.Force), StringResources.cs(55088), "")).SetBold(true);
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(67362)));
				// Main-member gross area printed as tg * tf.
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80428), tg * tf, CUnts.GetUnit(EUnit.Area), StringResources.cs(70395), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80739), tg, CUnts.GetUnit(EUnit.Length), StringResources.cs(72249), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80822), tf, CUnts.GetUnit(EUnit.Length), StringResources.cs(71800), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80876), th, CUnts.GetUnit(EUnit.Stress), StringResources.cs(71692), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79163), fV_Rd_WebLegGross, CUnts.GetUnit(EUnit.Force), StringResources.cs(55088), StringResources.cs(81087))).SetBold(true);
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(67544)));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80564), fA_net_WebLeg, CUnts.GetUnit(EUnit.Area), StringResources.cs(70447), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80739), tg, CUnts.GetUnit(EUnit.Length), StringResources.cs(72249), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80822), tf, CUnts.GetUnit(EUnit.Length), StringResources.cs(71800), ""));
				aOutput.AddText(CIntRes.ToOutputStr(StringResources.cs(80599), ua, StringResources.cs(53739), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80313), ug, CUnts.GetUnit(EUnit.Length), StringResources.cs(70515), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80369), ti, CUnts.GetUnit(EUnit.Stress), StringResources.cs(71572), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79213), fV_Rd_WebLegNet, CUnts.GetUnit(EUnit.Force), StringResources.cs(55088), StringResources.cs(81120))).SetBold(true);
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(67718)));
				// Block tear-out inputs for the main member: fA_nt_WebLeg with tg, tz and ug, then
				// fA_nv_WebLeg with ua, tf and ty.
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80689), fA_nt_WebLeg, CUnts.GetUnit(EUnit.Area), StringResources.cs(73313), StringResources.cs(81173)));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80739), tg, CUnts.GetUnit(EUnit.Length), StringResources.cs(72249), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80766), tz, CUnts.GetUnit(EUnit.Length), StringResources.cs(74090), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80313), ug, CUnts.GetUnit(EUnit.Length), StringResources.cs(70515), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80793), fA_nv_WebLeg, CUnts.GetUnit(EUnit.Area), StringResources.cs(73405), StringResources.cs(81173)));
				aOutput.AddText(CIntRes.ToOutputStr(StringResources.cs(80599), ua, StringResources.cs(53739), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80822), tf, CUnts.GetUnit(EUnit.Length), StringResources.cs(71800), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80849), ty, CUnts.GetUnit(EUnit.Length), StringResources.cs(73948), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80876), th, CUnts.GetUnit(EUnit.Stress), StringResources.cs(71692), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80369), ti, CUnts.GetUnit(EUnit.Stress), StringResources.cs(71572), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79263), fV_Rd_WebLegBlock, CUnts.GetUnit(EUnit.Force), StringResources.cs(55088), StringResources.cs(81173))).SetBold(true);
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(67892)));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80822), tf, CUnts.GetUnit(EUnit.Length), StringResources.cs(71800), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(48152), um, CUnts.GetUnit(EUnit.Length), StringResources.cs(70597), ""));
				// Mirrors the condition in DoCalculate. The modulus is shown only when
				// fV_Rd_WebLegBending is not infinite.
				if(tf < 2.73 * um) {
					aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(29489), fW_el_WebLeg, CUnts.GetUnit(EUnit.SectionModulus), StringResources.cs(70564), ""));
					aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80739), tg, CUnts.GetUnit(EUnit.Length), StringResources.cs(72249), ""));
				}
				// Printed even when it is PositiveInfinity in the deep-part case.
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79313), fV_Rd_WebLegBending, CUnts.GetUnit(EUnit.Force), StringResources.cs(55088), "")).SetBold(true);
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(67266)));
				aOutput.AddText(CIntRes.ToOutputStr(StringResources.cs(18116), uc, StringResources.cs(69471), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(48048), uh, CUnts.GetUnit(EUnit.Length), StringResources.cs(70319), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(81186), t_w_b, CUnts.GetUnit(EUnit.Length), StringResources.cs(71478), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(15063), ui, CUnts.GetUnit(EUnit.Stress), StringResources.cs(70067), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(81215), f_u_w_b, CUnts.GetUnit(EUnit.Stress), StringResources.cs(71348), ""));
				// wr and ws are printed with no unit, as vw and vx are.
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(17153), wr, CUnts.GetUnit(EUnit.None), StringResources.cs(70183), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(40435), ws, CUnts.GetUnit(EUnit.None), StringResources.cs(70218), ""));
				aOutput.AddText(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(73255)) + StringResources.cs(81002)).SetBold(true);
				aOutput.AddText(fF_b_ver_Rd_BeamWeb_Res.GetResult("", StringResources.cs(16088)).ToLongString(CLng.EDest.Output));
				aOutput.AddText(fF_b_ver_Rd_BeamWeb_Res.GetResult("", StringResources.cs(16148)).ToLongString(CLng.EDest.Output));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(81005), fF_b_ver_Rd_BeamWeb, CUnts.GetUnit(EUnit.Force), StringResources.cs(69615), StringResources.cs(80296)));
				aOutput.AddText(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(73189)) + StringResources.cs(81002)).SetBold(true);
				aOutput.AddText(fF_b_hor_Rd_BeamWeb_Res.GetResult("", StringResources.cs(16088)).ToLongString(CLng.EDest.Output));
				aOutput.AddText(fF_b_hor_Rd_BeamWeb_Res.GetResult("", StringResources.cs(16148)).ToLongString(CLng.EDest.Output));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(81046), fF_b_hor_Rd_BeamWeb, CUnts.GetUnit(EUnit.Force), StringResources.cs(69615), StringResources.cs(80296)));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79363), fV_Rd_BeamWebBearing, CUnts.GetUnit(EUnit.Force), StringResources.cs(55088), "")).SetBold(true);
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(68024)));
				// Prints all inputs of the lateral-torsional check, including wn, wo and wp,
				// whichever branch decided fV_Rd_WebLegLTB.
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(29489), fW_el_WebLeg, CUnts.GetUnit(EUnit.SectionModulus), StringResources.cs(70564), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80822), tf, CUnts.GetUnit(EUnit.Length), StringResources.cs(71800), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80739), tg, CUnts.GetUnit(EUnit.Length), StringResources.cs(72249), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80876), th, CUnts.GetUnit(EUnit.Stress), StringResources.cs(71692), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(48152), um, CUnts.GetUnit(EUnit.Length), StringResources.cs(70597), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(81246), wn, CUnts.GetUnit(EUnit.Length), StringResources.cs(70624), StringResources.cs(81273)));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(81310), wo, CUnts.GetUnit(EUnit.None), StringResources.cs(70791), StringResources.cs(81273)));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(81357), wp, CUnts.GetUnit(EUnit.Stress), StringResources.cs(70834), StringResources.cs(81388)));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79413), fV_Rd_WebLegLTB, CUnts.GetUnit(EUnit.Force), StringResources.cs(55088), "")).SetBold(true);
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(68168)));
				// Shows the possibly notched fA_v_BeamWeb used in both gross and net.
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(81421), fA_v_BeamWeb, CUnts.GetUnit(EUnit.Area), StringResources.cs(74552), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(81452), f_y_w_b, CUnts.GetUnit(EUnit.Stress), StringResources.cs(70966), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79463), fV_Rd_BeamWebGross, CUnts.GetUnit(EUnit.Force), StringResources.cs(55088), StringResources.cs(81087))).SetBold(true);
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(68314)));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(81483), fA_net_BeamWeb, CUnts.GetUnit(EUnit.Area), StringResources.cs(74622), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(81215), f_u_w_b, CUnts.GetUnit(EUnit.Stress), StringResources.cs(71348), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(81421), fA_v_BeamWeb, CUnts.GetUnit(EUnit.Area), StringResources.cs(74552), ""));
				aOutput.AddText(CIntRes.ToOutputStr(StringResources.cs(80599), ua, StringResources.cs(53739), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80313), ug, CUnts.GetUnit(EUnit.Length), StringResources.cs(70515), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(81186), t_w_b, CUnts.GetUnit(EUnit.Length), StringResources.cs(71478), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79513), fV_Rd_BeamWebNet, CUnts.GetUnit(EUnit.Force), StringResources.cs(55088), StringResources.cs(81522))).SetBold(true);
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(68452)));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80689), fA_nt_BeamWeb, CUnts.GetUnit(EUnit.Area), StringResources.cs(73313), StringResources.cs(81173)));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(81186), t_w_b, CUnts.GetUnit(EUnit.Length), StringResources.cs(71478), ""));
				// cfq and cfp are printed because fA_nt_BeamWeb and fA_nv_BeamWeb are built from
				// them.
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(81573), cfq, CUnts.GetUnit(EUnit.Length), StringResources.cs(74090), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80313), ug, CUnts.GetUnit(EUnit.Length), StringResources.cs(70515), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80793), fA_nv_BeamWeb, CUnts.GetUnit(EUnit.Area), StringResources.cs(73405), StringResources.cs(81173)));
				aOutput.AddText(CIntRes.ToOutputStr(StringResources.cs(80599), ua, StringResources.cs(53739), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(81602), ud, CUnts.GetUnit(EUnit.Length), StringResources.cs(74384), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(81629), cfp, CUnts.GetUnit(EUnit.Length), StringResources.cs(74228), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(81452), f_y_w_b, CUnts.GetUnit(EUnit.Stress), StringResources.cs(70966), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(81215), f_u_w_b, CUnts.GetUnit(EUnit.Stress), StringResources.cs(71348), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79563), fV_Rd_BeamWebBlock, CUnts.GetUnit(EUnit.Force), StringResources.cs(55088), StringResources.cs(80905))).SetBold(true);
				if(Beam_Notches != null) {
					// fNotchedBeam exists only when a notch was set during calculation.
					fNotchedBeam.Output(aOutput, aOutputSection);
					// Bold line for the notched beam resistance, after the component's own output.
					aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79613), fV_Rd_NotchedBeam, CUnts.GetUnit(EUnit.Force), StringResources.cs(29215), "")).SetBold(true);
				}
				// The pad-related lines depend on xg, the same flag that chose the iteration
				// delegate.
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(68673)));
				aOutput.AddText(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(75806)));
				if(!(xg)) {
					// When xg is false, xi, xh and xj are printed.
					aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(57391), xi, CUnts.GetUnit(EUnit.Length), StringResources.cs(68797), ""));
					aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(57360), xh, CUnts.GetUnit(EUnit.Length), StringResources.cs(68883), ""));
					aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(81658), xj, CUnts.GetUnit(EUnit.Force), StringResources.cs(68971), ""));
				} else {
					// When xg is true, xo, xn and xp are printed instead.
					aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(81661), xo, CUnts.GetUnit(EUnit.Force), StringResources.cs(69065), ""));
					aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(81046), xn, CUnts.GetUnit(EUnit.Force), StringResources.cs(69153), ""));
					aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(81696), xp, CUnts.GetUnit(EUnit.Force), StringResources.cs(69259), ""));
				}
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79663), fV_Rd_SupportBoltShearTension, CUnts.GetUnit(EUnit.Force), StringResources.cs(55088), "")).SetBold(true);
				// Closes the level opened before the component headings.
				aOutput.DecHeadingLevel();
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(81729)));
				// The summary uses the first key of LoadCaseSet. fV_Rd_ByCase must contain that
				// key, or the indexer throws.
				aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(81774), fV_Rd_ByCase[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.Force), StringResources.cs(55088), ""));
				string governingComponent;
				// The case numbers match the positions in the results array of DoCalculate.
				// Reordering that array requires changing these cases and the table rows together.
				switch(fGoverningComponent) {
				case 1:
					governingComponent = CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(65702));
					break;
				case 2:
					governingComponent = CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(65834));
					break;
				case 3:
					governingComponent = CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(69731));
					break;
				case 4:
					governingComponent = CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(66320));
					break;
				case 5:
					governingComponent = CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(66508));
					break;
				case 6:
					governingComponent = CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(66688));
					break;
				case 7:
					governingComponent = CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(66868));
					break;
				case 8:
					governingComponent = CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(67006));
					break;
				case 9:
					governingComponent = CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(67132));
					break;
				case 10:
					governingComponent = CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(67362));
					break;
				case 11:
					governingComponent = CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(67544));
					break;
				case 12:
					governingComponent = CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(67718));
					break;
				case 13:
					governingComponent = CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(67892));
					break;
				case 14:
					governingComponent = CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(67266));
					break;
				case 15:
					governingComponent = CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(68024));
					break;
				case 16:
					governingComponent = CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(68168));
					break;
				case 17:
					governingComponent = CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(68314));
					break;
				case 18:
					governingComponent = CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(68452));
					break;
				case 19:
					governingComponent = CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(29379));
					break;
				case 20:
					governingComponent = CLng.TranslateString(CLng.EDest.Gui, StringResources.cs(68673));
					break;
				default:
					// Reached when fGoverningComponent is 0, meaning the minimum was not found in
					// the array (for example NaN).
					governingComponent = StringResources.cs(81807);
					break;
				}
				// Prints the chosen governing component name as a text result.
				aOutput.AddText(CTextRes.ToOutputStr("", governingComponent, StringResources.cs(55313), ""));
				// Three columns: translated caption, symbol, and value with its force unit.
				ITable summaryTable = aOutput.AddTable(3, CLng.TranslateString(CLng.EDest.Output, StringResources.cs(81838)));
				summaryTable.AddRow(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(65702)), StringResources.cs(78601), CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_Rd_SupportBoltShear));
				summaryTable.AddRow(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(65834)), StringResources.cs(78647), CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_Rd_SupportLegBearing));
				summaryTable.AddRow(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(69731)), StringResources.cs(78693), CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_Rd_SupportBearing));
				summaryTable.AddRow(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(66320)), StringResources.cs(78885), CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_Rd_SupportLegGross));
				summaryTable.AddRow(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(66508)), StringResources.cs(78931), CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_Rd_SupportLegNet));
				summaryTable.AddRow(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(66688)), StringResources.cs(78977), CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_Rd_SupportLegBlock));
				summaryTable.AddRow(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(66868)), StringResources.cs(79023), CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_Rd_SupportLegBending));
				summaryTable.AddRow(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(67006)), StringResources.cs(79069), CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_Rd_WebBoltShear));
				summaryTable.AddRow(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(67132)), StringResources.cs(79115), CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_Rd_WebLegBearing));
				summaryTable.AddRow(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(67362)), StringResources.cs(79163), CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_Rd_WebLegGross));
				summaryTable.AddRow(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(67544)), StringResources.cs(79213), CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_Rd_WebLegNet));
				summaryTable.AddRow(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(67718)), StringResources.cs(79263), CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_Rd_WebLegBlock));
				summaryTable.AddRow(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(67892)), StringResources.cs(79313), CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_Rd_WebLegBending));
				summaryTable.AddRow(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(67266)), StringResources.cs(79363), CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_Rd_BeamWebBearing));
				summaryTable.AddRow(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(68024)), StringResources.cs(79413), CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_Rd_WebLegLTB));
				summaryTable.AddRow(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(68168)), StringResources.cs(79463), CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_Rd_BeamWebGross));
				summaryTable.AddRow(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(68314)), StringResources.cs(79513), CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_Rd_BeamWebNet));
				summaryTable.AddRow(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(68452)), StringResources.cs(79563), CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_Rd_BeamWebBlock));
				// The notched beam row appears only with notches, as in the result group.
				if(Beam_Notches != null) {
					summaryTable.AddRow(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(29379)), StringResources.cs(79613), CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_Rd_NotchedBeam));
				}
				summaryTable.AddRow(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(68673)), StringResources.cs(79663), CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_Rd_SupportBoltShearTension));
				// An empty row separates the components from the governing value.
				summaryTable.AddRow();
				// Governing value of the first load case, the same value printed above.
				summaryTable.AddRow(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(39029)), StringResources.cs(3202), CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_Rd_ByCase[LoadCaseSet.Keys[0]]));
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(81917)));
				// The uy check is orange rather than red when it fails, matching the warning type
				// used in DoCalculate.
				aOutput.AddText(uy.ToLongString(CLng.EDest.Output)).SetColor(uy.Passed ? Color.Green : Color.Orange).SetDistanceAfter(4);
				// The base class results are appended after this class's own results.
				base.DoOutput(aOutput, EOutputSection.Results);
			}
		}

		private sealed partial class IterationContext {
			public List<double> ForceHistory;
			/// <summary>
			/// DoCalculate sets this to null before passing the context to FindXvalue.
			/// </summary>
			public List<double> CleatLoads;
			/// <summary>
			/// Points to the same CalcContext that DoCalculate filled with TopDistance and
			/// BoltPositions.
			/// </summary>
			public CalcContext Context;
		}
		private sealed partial class CalcContext {
			/// <summary>
			/// tl, then each further position adds tq, one entry per top bolt in direction 1.
			/// </summary>
			public List<double> BoltPositions;
			/// <summary>
			/// Set to sz - tm before the iteration.
			/// </summary>
			public double TopDistance;
			/// <summary>
			/// The calculating object, through which the delegates reach its fields.
			/// </summary>
			public CCalc_DWC Owner;
		}
		/// <summary>
		/// Stored in fSupportType. DoCalculate sets it per configuration, and DoOutput and the
		/// result caption choose their text from it.
		/// </summary>
		private enum ConnectionType: int {
			/// <summary>
			/// ColumnFlange is 0, so it is also the value of an unassigned fSupportType.
			/// </summary>
			ColumnFlange = 0, ColumnWeb = 1, BeamToBeam = 2
		}
	}
}
