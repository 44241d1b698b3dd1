/*
 * Computes, for each load case, the design shear resistance of a bolted joint in which a
 * rectangular plate section is bolted to a column flange, a column web or another beam, and writes
 * the calculation report. SetSectionData, SetBoltData and SetWeldData copy plate, bolt and weld
 * data into fields and mark their data sections. They must run before DoCalculate, which
 * dereferences the stored objects. DoCalculate runs three detailing checks, then evaluates each
 * failure mode and stores two governing minima, fV_Rd_1 and fV_Rd_2, keyed by load case; only the
 * first is compared with V_b_Ed. DoOutput reads the component fields left by the most recent
 * DoCalculate call, plus the minima of the first load case in LoadCaseSet.
 */
using App.JointChecks;
using static RALDATIA.Eurocode.EN1993_App;
using RALDATIA;
using FW.DocumentOutputLib;
using RALDATIA.Eurocode.Components;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Helper;
using RALDATIA.Library.Language;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Units;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace RALDATIA.Eurocode.JointCalc
{
  /// <summary>
  /// Members used here without a declaration, such as JointConfig, t_w_b, gamma_M0 or V_b_Ed, come
  /// from CCalc_FrameJoint or from the statically imported EN1993_App. The attribute goes with the
  /// LanguageInitMethod below.
  /// </summary>
  [LanguageClass()]
  public class CCalc_HP : CCalc_FrameJoint
  {
    #region "Fields"

    /// <summary>
    /// Weld given to SetWeldData; only its throat a_w, copied into fWeld_a_w, enters the weld
    /// check.
    /// </summary>
    private EN1993_App.CWeld fWeld;
    private double fWeld_a_w;
    /// <summary>
    /// Plate section given to SetSectionData. Its h, b, f_y and f_u are copied into the fRect_
    /// fields below, and the calculation reads those fields rather than the object.
    /// </summary>
    private CRect_Section fBeamRectSection;
    /// <summary>
    /// Scheme bitmap that DoOutput adds as a graphic in the Data section.
    /// </summary>
    private Bitmap fJointScheme;
    /// <summary>
    /// Width value from SetSectionData. DoCalculate subtracts the horizontal bolt spacings from it
    /// to get fEdge_horiz, and subtracts fPitch_p2 from it for the bearing edge distance of the
    /// plate.
    /// </summary>
    private double fColWebThickness;
    private double fRect_h;
    private double fRect_b;
    private double fRect_f_y;
    private double fRect_f_u;
    /// <summary>
    /// Offset from SetSectionData. It is the start of the plate interval in the shear-height
    /// overlap and serves as distance f. At the top of a column it is also part of the column end
    /// distance.
    /// </summary>
    private double fColWeldThroat;

    /// <summary>
    /// Bolt pattern from SetBoltData; DoCalculate still reads its d, d_0, p2 array and spacing sums
    /// directly.
    /// </summary>
    private CBoltPattern fBoltPattern;
    private double fEdge_e1;
    /// <summary>
    /// The product n1·n2 is the bolt count that multiplies every per-bolt resistance below.
    /// </summary>
    private int fBolts_n2;
    private int fBolts_n1;
    /// <summary>
    /// First spacing in each direction, or NaN when that direction holds a single bolt.
    /// </summary>
    private double fPitch_p2;
    private double fPitch_p1;
    private double fBolt_f_yb;
    private double fBolt_f_ub;
    private double fBolt_A;
    private double fBolt_A_s;
    /// <summary>
    /// Per-bolt shear resistance returned by EN1993_1_8.F_v_Rd.
    /// </summary>
    private double fBolt_F_v_Rd;

    /// <summary>
    /// These checks stay null until DoCalculate creates them; DoOutput prints only the ones that
    /// are not null.
    /// </summary>
    private CCheckRes fCheckHeight;
    private CCheckRes fCheckThickness;
    private CCheckRes fCheckWeld;

    /// <summary>
    /// Distances e and f and the ratios fRect_b / distance. They are only reported and feed no
    /// check.
    /// </summary>
    private double fDist_e;
    private double fDist_f;
    private double fRatio_e;
    private double fRatio_f;
    /// <summary>
    /// The larger of the two weld correlation factors, for the beam and for the supporting member.
    /// </summary>
    private double fBeta_w;

    private Dictionary<int, CCheckRes> fChecks1;
    private Dictionary<int, CCheckRes> fChecks2;

    /// <summary>
    /// Component resistances and their intermediate areas. Each DoCalculate call overwrites them,
    /// so after several load cases they hold the values of the last one calculated.
    /// </summary>
    private double fV_BoltShear;
    /// <summary>
    /// Each CCalcRess collects the intermediate results of one EN1993_1_8 call, and DoOutput reads
    /// them back through GetResult.
    /// </summary>
    private CCalcRess fRess_BoltShear;
    private double fV_BearingBeam1;
    private double fV_BearingBeam2;
    private CCalcRess fRess_BearingBeam1;
    private double fF_b_Rd_Beam1;
    private CCalcRess fRess_BearingBeam2;
    private double fF_b_Rd_Beam2;
    private double fV_BearingSupp1;
    private double fV_BearingSupp2;
    private double fF_b_Rd_Supp1;
    private double fF_b_Rd_Supp2;
    private CCalcRess fRess_BearingSupp1;
    private CCalcRess fRess_BearingSupp2;
    private double fV_WebBearing;
    private double fA_net;
    private double fV_NetShear;
    private double fV_BlockTearing1;
    private double fV_BlockTearing2;
    private double fA_nt1;
    private double fA_nv1;
    private double fA_nt2;
    private double fA_nv2;
    /// <summary>
    /// Set to positive infinity when bending is not checked, so it can never be the smallest value
    /// in a minimum.
    /// </summary>
    private double fV_Bending;
    private double fW_el;
    private double fLeverArm;
    private double fBoltDist;
    private double fEdge_horiz;
    private double fEdge_vert;
    private double fShearHeight;
    private double fV_BeamWeb;
    private double fV_ColumnBlock;
    private double fA_nt_col1;
    private double fA_nv_col1;
    private double fV_ColBlock1;
    private double fA_nt_col2;
    private double fA_nv_col2;
    private double fV_ColBlock2;
    private double fA_nt_col3;
    private double fA_nv_col3;
    private double fV_ColBlock3;
    /// <summary>
    /// Created anew in DoCalculate only when Beam_Notches is not null; DoOutput then calls its
    /// Output.
    /// </summary>
    private NotchedBeamSectionInBendingAndShear_Cpnt fNotchedBeam;
    private double fV_Notched;
    /// <summary>
    /// Governing resistance per load case index. The two sets differ in which plate end distance
    /// feeds bearing and block tearing, and only set 2 includes the column block tearing.
    /// Dictionary.Add throws on a repeated key, so each load case can be calculated only once per
    /// instance.
    /// </summary>
    private Dictionary<int, double> fV_Rd_1 = new Dictionary<int, double>();
    private Dictionary<int, double> fV_Rd_2 = new Dictionary<int, double>();
    #endregion

    #region "Constructors"

    /// <summary>
    /// Registers the three data sections that the Set methods later mark through Set_DataSection,
    /// using the same resource keys.
    /// </summary>
    internal CCalc_HP(string aName, string aID, CMessages aMessages)
      : base(aName, aID, aMessages)
    {
      // NaN marks the ratios as not yet calculated; DoOutput prints the ratio block only when at
      // least one of them is a number.
      fRatio_e = double.NaN;
      fRatio_f = double.NaN;
      fChecks1 = new Dictionary<int, CCheckRes>();
      fChecks2 = new Dictionary<int, CCheckRes>();

      Add_DataSection(StringResources.cs(129052), CCalculation.EAction.Ignore);
      Add_DataSection(StringResources.cs(103511), CCalculation.EAction.Ignore);
      Add_DataSection(StringResources.cs(103534), CCalculation.EAction.Ignore);
    }


    #endregion

    #region "LanguageInitMethod"
    /// <summary>
    /// Static method, picked up through the attribute, that pairs each key string with its
    /// translation on the given language object. Many first arguments are the same keys that
    /// DoCalculate and DoOutput pass to CLng.TranslateString.
    /// </summary>
    [LanguageInitMethod()]
    private static void InitLanguage(CLanguage aLanguage)
    {
      aLanguage.AddTransStr(StringResources.cs(124885), StringResources.cs(124930));
      aLanguage.AddTransStr(StringResources.cs(124955), StringResources.cs(125012));
      aLanguage.AddTransStr(StringResources.cs(125051), StringResources.cs(125106));
      aLanguage.AddTransStr(StringResources.cs(125143), StringResources.cs(125206));
      aLanguage.AddTransStr(StringResources.cs(125251), StringResources.cs(125300));
      aLanguage.AddTransStr(StringResources.cs(125331), StringResources.cs(71535));
      aLanguage.AddTransStr(StringResources.cs(119226), StringResources.cs(93356));
      aLanguage.AddTransStr(StringResources.cs(125386), StringResources.cs(93452));
      aLanguage.AddTransStr(StringResources.cs(125445), StringResources.cs(93564));
      aLanguage.AddTransStr(StringResources.cs(125514), StringResources.cs(93664));
      aLanguage.AddTransStr(StringResources.cs(125561), StringResources.cs(125608));
      aLanguage.AddTransStr(StringResources.cs(125657), StringResources.cs(125686));
      aLanguage.AddTransStr(StringResources.cs(125805), StringResources.cs(70368));
      aLanguage.AddTransStr(StringResources.cs(125852), StringResources.cs(125919));
      aLanguage.AddTransStr(StringResources.cs(125970), StringResources.cs(93927));
      aLanguage.AddTransStr(StringResources.cs(126033), StringResources.cs(94037));
      aLanguage.AddTransStr(StringResources.cs(126096), StringResources.cs(126153));
      aLanguage.AddTransStr(StringResources.cs(126232), StringResources.cs(126299));
      aLanguage.AddTransStr(StringResources.cs(126350), StringResources.cs(126411));
      aLanguage.AddTransStr(StringResources.cs(126456), StringResources.cs(54765));
      aLanguage.AddTransStr(StringResources.cs(119091), StringResources.cs(103534));
      aLanguage.AddTransStr(StringResources.cs(126499), StringResources.cs(126550));
      aLanguage.AddTransStr(StringResources.cs(126583), StringResources.cs(126618));
      aLanguage.AddTransStr(StringResources.cs(126631), StringResources.cs(126660));
      aLanguage.AddTransStr(StringResources.cs(126667), StringResources.cs(94714));
      aLanguage.AddTransStr(StringResources.cs(126714), StringResources.cs(126777));
      aLanguage.AddTransStr(StringResources.cs(126824), StringResources.cs(66041));
      aLanguage.AddTransStr(StringResources.cs(126889), StringResources.cs(66259));
      aLanguage.AddTransStr(StringResources.cs(126964), StringResources.cs(127039));
      aLanguage.AddTransStr(StringResources.cs(127098), StringResources.cs(127181));
      aLanguage.AddTransStr(StringResources.cs(127252), StringResources.cs(127331));
      aLanguage.AddTransStr(StringResources.cs(127398), StringResources.cs(127471));
      aLanguage.AddTransStr(StringResources.cs(127530), StringResources.cs(127593));
      aLanguage.AddTransStr(StringResources.cs(127640), StringResources.cs(95032));
      aLanguage.AddTransStr(StringResources.cs(127691), StringResources.cs(94837));
      aLanguage.AddTransStr(StringResources.cs(127766), StringResources.cs(68590));
      aLanguage.AddTransStr(StringResources.cs(127845), StringResources.cs(127886));
      aLanguage.AddTransStr(StringResources.cs(127909), StringResources.cs(127934));
      aLanguage.AddTransStr(StringResources.cs(128076), StringResources.cs(95612));
      aLanguage.AddTransStr(StringResources.cs(128105), StringResources.cs(128144));
      aLanguage.AddTransStr(StringResources.cs(128161), StringResources.cs(128204));
      aLanguage.AddTransStr(StringResources.cs(128225), StringResources.cs(95654));
      aLanguage.AddTransStr(StringResources.cs(128260), StringResources.cs(39056));
      aLanguage.AddTransStr(StringResources.cs(128293), StringResources.cs(128344));
      aLanguage.AddTransStr(StringResources.cs(128375), StringResources.cs(128422));
      aLanguage.AddTransStr(StringResources.cs(128449), StringResources.cs(76218));
      aLanguage.AddTransStr(StringResources.cs(128492), StringResources.cs(128535));
      aLanguage.AddTransStr(StringResources.cs(128586), StringResources.cs(76390));
      aLanguage.AddTransStr(StringResources.cs(128629), StringResources.cs(128672));
      aLanguage.AddTransStr(StringResources.cs(128719), StringResources.cs(128764));
      aLanguage.AddTransStr(StringResources.cs(128799), StringResources.cs(128844));
      aLanguage.AddTransStr(StringResources.cs(128873), StringResources.cs(76570));
      aLanguage.AddTransStr(StringResources.cs(128908), StringResources.cs(76570));
      aLanguage.AddTransStr(StringResources.cs(128943), StringResources.cs(76880));
      aLanguage.AddTransStr(StringResources.cs(78223), StringResources.cs(76880));
      aLanguage.AddTransStr(StringResources.cs(128978), StringResources.cs(100878));
      aLanguage.AddTransStr(StringResources.cs(129015), StringResources.cs(101026));
    }
    #endregion

    /// <summary>
    /// Stores the plate geometry and strengths, the width and offset values and the scheme bitmap.
    /// aBeam_RectSection must not be null, because its members are read here.
    /// </summary>
    internal void SetSectionData(CRect_Section aBeam_RectSection, double aColWebThickness, double aColWeldThroat, Bitmap aJointScheme01)
    {
      fBeamRectSection = aBeam_RectSection;
      fJointScheme = aJointScheme01;
      fColWebThickness = aColWebThickness;
      fRect_h = aBeam_RectSection.h;
      fRect_b = aBeam_RectSection.b;
      fRect_f_y = aBeam_RectSection.f_y;
      fRect_f_u = aBeam_RectSection.f_u;
      fColWeldThroat = aColWeldThroat;

      // Marks the section data as supplied, using the key registered in the constructor.
      Set_DataSection(StringResources.cs(129052));
    }
    /// <summary>
    /// Copies the bolt counts, first spacings, bolt class strengths and areas. It keeps the pattern
    /// itself, because the calculation and the output read further values from it.
    /// </summary>
    internal void SetBoltData(CBoltPattern aBoltPattern, double aEdgeColumnBeam_e1)
    {
      fBoltPattern = aBoltPattern;
      fEdge_e1 = aEdgeColumnBeam_e1;

      fBolts_n1 = fBoltPattern.n1;             //number of bolts in traverse 1
      fBolts_n2 = fBoltPattern.n2;             //number of bolts in traverse 2
      // Example: with n2 = 1, fPitch_p2 is NaN. With n2 = 4 and p2 = [60, 100, 60], fPitch_p2 is
      // 60, while DoCalculate reads the middle spacing of 100 itself.
      fPitch_p2 = fBoltPattern.n2 > 1 ? fBoltPattern.p2[0] : double.NaN;

      fPitch_p1 = fBoltPattern.n1 > 1 ? fBoltPattern.p1[0] : double.NaN;

      // Yield and ultimate strengths come from the bolt class alone; null is passed as the second
      // argument.
      fBolt_f_yb = EN1993_1_8.GetBoltYieldStrength(fBoltPattern.BoltClass, null);
      fBolt_f_ub = EN1993_1_8.GetBoltUltimateStrength(fBoltPattern.BoltClass, null);
      fBolt_A = fBoltPattern.A;
      fBolt_A_s = fBoltPattern.A_s;

      Set_DataSection(StringResources.cs(103511));
    }
    /// <summary>
    /// Keeps the weld and copies its throat; aWeld must not be null.
    /// </summary>
    internal void SetWeldData(CWeld aWeld)
    {
      fWeld = aWeld;
      fWeld_a_w = aWeld.a_w;

      Set_DataSection(StringResources.cs(103534));
    }

    #region "CalcMethods"
    protected override void DoPrepare()
    {
      base.DoPrepare();
    }

    protected override void DoDataCheck()
    {
      base.DoDataCheck();
    }

    /// <summary>
    /// Works in stages for load case aLc. It derives the bolt geometry, then runs the height,
    /// thickness and weld checks, logging errors with the 1-based load case number. Next it
    /// computes the bolt, bearing, net shear, block tearing, bending, web and notch resistances. It
    /// stores the minimum of set 1 and of set 2 and records the result against V_b_Ed in
    /// MainResults.
    /// </summary>
    protected override void DoCalculate(int aLc)
    {
      // Index n2/2 − 1 picks the middle spacing: n2 = 2 reads p2[0], and n2 = 4 reads p2[1].
      fBoltDist = fBoltPattern.p2[fBolts_n2 / 2 - 1];
      fEdge_horiz = (fColWebThickness - fBoltPattern.Get_Sum_p_x()) / 2;      //horizontal distance between bolts and beam web 'f'
      // The lever arm is the middle spacing, plus one outer spacing for four columns. Example: p2
      // = [60, 100, 60] gives 100 + 60 = 160.
      if (fBolts_n2 == 2)
      {
        fLeverArm = fBoltDist;
      }
      else if (fBolts_n2 == 4)
      {
        fLeverArm = fBoltDist + fPitch_p2;
      }
      // Remaining plate length past the last bolt row. Example: h = 200, e1 = 40 and a vertical
      // spacing sum of 100 give 60.
      fEdge_vert = fRect_h - fEdge_e1 - fBoltPattern.Get_Sum_p_y();

      // Taking the larger factor of the two steel grades under the active national annex raises
      // weldLimit below.
      fBeta_w = Math.Max(EN1993_1_8.beta_w(Beam_Section.Steelgrade, fNA), EN1993_1_8.beta_w(SuppMember_Section.Steelgrade, fNA));

      // Passes when fRect_h does not exceed d_b. The result is kept for the report, and a failure
      // also logs an error.
      fCheckHeight = new CCheckRes(StringResources.cs(47637), "", StringResources.cs(117245), (fRect_h <= d_b), CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(128449)), "", StringResources.cs(39162));
      // aLc is zero-based, so the message shows aLc + 1.
      if (!fCheckHeight.Passed) { fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.NA, null, CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(128873)) + StringResources.cs(78258) + (aLc + 1), new object[0])); }

      // If fDist_e is zero, the division gives infinity rather than throwing, because it is a
      // double division.
      fDist_e = h_b - fColWeldThroat - fRect_h;
      fRatio_e = fRect_b / fDist_e;
      fDist_f = fColWeldThroat;
      fRatio_f = fRect_b / fDist_f;

      // Passes when the bolt diameter is large enough relative to the plate, or to the supporting
      // part, as 2.8·sqrt(f_y / f_ub). Either alternative is enough. Other JointConfig values
      // leave fCheckThickness as it was.
      if (JointConfig == EJointConfig2.BeC)          //connection to the 'I' or 'H' section column
      {
        if (ConnFace == EConnFace.IH_F)        //plate welded to the column flange
        {
          // Example: d = 20, fRect_b = 10, f_y = 235, f_ub = 800 gives 20/10 = 2 ≥ 2.8·sqrt(0.294)
          // ≈ 1.52, so the plate alternative alone passes.
          fCheckThickness = new CCheckRes(StringResources.cs(77896), "", StringResources.cs(129075), (((fBoltPattern.d / fRect_b) >= 2.8 * Math.Sqrt(fRect_f_y / fBolt_f_ub)) || ((fBoltPattern.d / t_f_c) >= 2.8 * Math.Sqrt(f_y_f_c / fBolt_f_ub))), CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(128586)), "", StringResources.cs(39162));
        }
        else          //plate welded to the column web
        {
          // Same rule as the flange case, but the second alternative uses the column web thickness
          // and yield strength instead of the flange values.
          fCheckThickness = new CCheckRes(StringResources.cs(77896), "", StringResources.cs(129225), (((fBoltPattern.d / fRect_b) >= 2.8 * Math.Sqrt(fRect_f_y / fBolt_f_ub)) || ((fBoltPattern.d / t_w_c) >= 2.8 * Math.Sqrt(f_y_w_c / fBolt_f_ub))), CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(128586)), "", StringResources.cs(39162));
        }
      }

      else if (JointConfig == EJointConfig2.BeBe)
      {
        //beam to beam connection
        fCheckThickness = new CCheckRes(StringResources.cs(77896), "", StringResources.cs(129375), ((fBoltPattern.d / fRect_b) >= 2.8 * Math.Sqrt(fRect_f_y / fBolt_f_ub)), CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(128586)),
            "", StringResources.cs(39162));

        // In this branch a failed check also logs an error tagged with the 1-based load case
        // number.
        if (!fCheckThickness.Passed) { fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.NA, null, CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(128943)) + StringResources.cs(78258) + (aLc + 1), new object[0])); }
      }

      // Required weld throat: (β_w/√2)·(f_y_w_b/f_u_w_b)·(γ_M2/γ_M0)·t_w_b. The weld check below
      // compares a_w against it.
      double weldLimit = (fBeta_w / Math.Sqrt(2)) * f_y_w_b / f_u_w_b * gamma_M2 / gamma_M0 * t_w_b;
      if (fNA == EN1993_1_1.NationalAnnexes.ENationalAnnex.DE) //constraint of the t_w value in German national annex
      {
        // The larger of fRect_b and t_w_b is scaled by 1000 before the root and back afterwards.
        // Example: 0.010 → 10 → √10 − 0.5 ≈ 2.662 → 0.002662.
        double annexLimit = (Math.Sqrt(Math.Max(fRect_b, t_w_b) * 1000) - 0.5) / 1000;
        // The annex value can only raise the limit, never lower it, and every raise is reported as
        // a warning.
        if (weldLimit < annexLimit)
        {
          // The warning carries both limits, formatted with their length unit, and the annex name.
          fMessages.AddMsg(new CMsg(EMsgType.WARNING, EDataMsgOrigin.InputData, null, CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(117308)), new object[] { CUnts.GetFormattedValuePlusUnit(EUnit.Length, weldLimit), CUnts.GetFormattedValuePlusUnit(EUnit.Length, annexLimit), CLng.TranslateString(CLng.EDest.LogStr, StringResources.cs(117353) + fNA) }));
          weldLimit = annexLimit;
        }
      }

      // Uses a strict comparison, so a throat exactly equal to the limit fails.
      fCheckWeld = new CCheckRes(StringResources.cs(117437), "", StringResources.cs(129505), (fWeld_a_w > weldLimit), CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(128629)),
            "", "");
      if (!fCheckWeld.Passed) { fMessages.AddMsg(new CMsg(EMsgType.ERROR, EDataMsgOrigin.NA, null, CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(78223)) + StringResources.cs(78258) + (aLc + 1), new object[0])); }
      // A fresh result holder for each call, so the report shows this call's intermediate bolt
      // shear values.
      fRess_BoltShear = new CCalcRess(fLog, fMessages);
      fBolt_F_v_Rd = EN1993_1_8.F_v_Rd(fBoltPattern.BoltClass, fBolt_A, fBolt_A_s, fBoltPattern.IsShearPlaneInThread, fRess_BoltShear);
      // Example: n1 = 3, n2 = 2 and F_v_Rd = 90 give 0.8·6·90 = 432.
      fV_BoltShear = 0.8 * fBolts_n2 * fBolts_n1 * fBolt_F_v_Rd;
      fRess_BearingBeam1 = new CCalcRess(fLog, fMessages);
      // Set 1 plate bearing takes e1 as the end distance. The lateral edge is half of what remains
      // of the width after fPitch_p2. Bearing per bolt times n1·n2 gives the group value.
      fF_b_Rd_Beam1 = EN1993_1_8.F_b_Rd(fRect_b, fRect_f_u, fBoltPattern.BoltClass, fBoltPattern.d, fBoltPattern.d_0, fEdge_e1, fPitch_p1, (fColWebThickness - fPitch_p2) / 2, fPitch_p2, gamma_M2, fRess_BearingBeam1);
      fV_BearingBeam1 = fBolts_n2 * fBolts_n1 * fF_b_Rd_Beam1;

      // Supporting-part bearing uses the column flange thickness and strength when connected to a
      // column, and the web values of t_w_c for a beam-to-beam joint. NaN is passed for the
      // distances that this configuration does not supply.
      if (JointConfig == EJointConfig2.BeC)
      {
        fRess_BearingSupp1 = new CCalcRess(fLog, fMessages);
        fF_b_Rd_Supp1 = EN1993_1_8.F_b_Rd(t_f_c, f_u_f_c, fBoltPattern.BoltClass, fBoltPattern.d, fBoltPattern.d_0, double.NaN, fPitch_p1, (b_c - fPitch_p2) / 2, double.NaN, gamma_M2, fRess_BearingSupp1);
        fV_BearingSupp1 = fBolts_n2 * fBolts_n1 * fF_b_Rd_Supp1;
      }
      else if (JointConfig == EJointConfig2.BeBe)
      {
        fRess_BearingSupp1 = new CCalcRess(fLog, fMessages);
        fF_b_Rd_Supp1 = EN1993_1_8.F_b_Rd(t_w_c, f_u_w_c, fBoltPattern.BoltClass, fBoltPattern.d, fBoltPattern.d_0, double.NaN, fPitch_p1, double.NaN, double.NaN, gamma_M2, fRess_BearingSupp1);
        fV_BearingSupp1 = fBolts_n2 * fBolts_n1 * fF_b_Rd_Supp1;
      }

      // Example: h·b = 2000, f_y = 235 and γ_M0 = 1.0 give 2·2000/1.27·235/√3 ≈ 427,300.
      fV_WebBearing = 2 * (fRect_h * fRect_b) / 1.27 * fRect_f_y / Math.Sqrt(3) / gamma_M0;
      // One hole of d_0 per bolt row is removed over the plate height. Example: h = 200, n1 = 3,
      // d_0 = 22, b = 10 give (200 − 66)·10 = 1340.
      fA_net = ((fRect_h - fBolts_n1 * fBoltPattern.d_0) * fRect_b);
      fV_NetShear = 2 * fA_net * fRect_f_u / Math.Sqrt(3) / gamma_M2;

      // Net tension area of the block. Example: fEdge_horiz = 40, d_0 = 22, b = 10 give 10·(40 −
      // 11) = 290 for two columns. With four columns and p2 = 60, the result is 10·(60 + 40 − 33)
      // = 670.
      if (fBolts_n2 == 2)
      {
        fA_nt1 = fRect_b * (fEdge_horiz - fBoltPattern.d_0 / 2);
      }
      else if (fBolts_n2 == 4)
      {
        fA_nt1 = fRect_b * (fPitch_p2 + fEdge_horiz - (3 * fBoltPattern.d_0 / 2));
      }

      // h − fEdge_vert equals e1 plus the vertical spacing sum. Example: 10·(200 − 60 − 2.5·22) =
      // 850.
      fA_nv1 = fRect_b * (fRect_h - fEdge_vert - (fBolts_n1 - 0.5) * fBoltPattern.d_0);
      // The boolean passed to Get_V_eff_Rd_ShearBlock is false only for a plate shorter than 1.36
      // times the lever arm that has more than one bolt row. The result is doubled in both
      // branches.
      if (fRect_h < 1.36 * fLeverArm && fBolts_n1 > 1)
      {
        fV_BlockTearing1 = 2 * EN1993_1_8.Get_V_eff_Rd_ShearBlock(fRect_f_u, fRect_f_y, fA_nt1, fA_nv1, false, gamma_M0, gamma_M2);
      }
      else
      {
        fV_BlockTearing1 = 2 * EN1993_1_8.Get_V_eff_Rd_ShearBlock(fRect_f_u, fRect_f_y, fA_nt1, fA_nv1, true, gamma_M0, gamma_M2);
      }

      // Example: b = 10, h = 200 give W_el = 10·40000/6 ≈ 66,667.
      fW_el = fRect_b * (fRect_h * fRect_h) / 6;
      // Bending is skipped once h reaches 1.36·fBoltDist; fBoltDist = 100 gives 136 ≤ 200.
      // Otherwise, with a lever arm of 160 and t_w_b = 8, the divisor is (160 − 8)/2 = 76, giving
      // 2·66,667/76 ≈ 1754·f_y/γ_M0.
      if (fRect_h >= 1.36 * fBoltDist) { fV_Bending = double.PositiveInfinity; }
      else
      {
        fV_Bending = 2 * fW_el / ((fLeverArm - t_w_b) / 2) * fRect_f_y / gamma_M0;
      }

      // Missing notches count as zero depth. The overlap takes the interval from fColWeldThroat
      // over the plate height and the web interval between the notches.
      double notchTop = Beam_Notches != null ? Beam_Notches.dH1 : 0;
      double notchBottom = Beam_Notches != null ? Beam_Notches.dH2 : 0;
      fShearHeight = CMathHelper.Overlap(fColWeldThroat, fColWeldThroat + fRect_h, notchTop, h_b - notchBottom);

      // The section's own A_v applies only when the shear height spans the whole h_b; otherwise
      // the shear area is the shear height times the web thickness.
      if (fShearHeight == h_b)
      {
        A_v_b = Beam_Section.A_v;
      }
      else
      {
        A_v_b = fShearHeight * t_w_b;    //shear resisting part of beam
      }
      fV_BeamWeb = A_v_b * f_y_f_b / (Math.Sqrt(3) * gamma_M0);
      // Reset on every call, so an unnotched beam never governs the minimum and the notched row
      // stays hidden.
      fV_Notched = double.PositiveInfinity;

      if (Beam_Notches != null)
      {
        // The required order is data, then safety factor, then Calculate, and only then V_Rd is
        // read.
        fNotchedBeam = new NotchedBeamSectionInBendingAndShear_Cpnt("", "", null);
        fNotchedBeam.SetData_Beam_IH(Beam_Section_IH, Beam_Notches, 0);
        fNotchedBeam.SetData_SafetyFactors(gamma_M0);
        fNotchedBeam.Calculate();
        fV_Notched = fNotchedBeam.V_Rd;
      }

      // Set 1 governing value: the smallest of nine components, where infinite entries such as an
      // unchecked bending or notch never govern.
      fV_Rd_1.Add(aLc, CMathHelper.MinValue(fV_BoltShear, fV_BearingBeam1, fV_BearingSupp1, fV_WebBearing, fV_NetShear, fV_BlockTearing1, fV_Bending, fV_BeamWeb, fV_Notched));

      fRess_BearingBeam2 = new CCalcRess(fLog, fMessages);
      // Set 2 measures the end distance from the opposite plate end. Example: h = 200, e1 = 40, n1
      // = 3, p1 = 50 give 200 − 40 − 100 = 60; with one row it is simply h − e1.
      fF_b_Rd_Beam2 = EN1993_1_8.F_b_Rd(fRect_b, fRect_f_u, fBoltPattern.BoltClass, fBoltPattern.d, fBoltPattern.d_0, fRect_h - fEdge_e1 - ((fBolts_n1 > 1) ? (fBolts_n1 - 1) * fPitch_p1 : 0), fPitch_p1, (fColWebThickness - fPitch_p2) / 2, fPitch_p2, gamma_M2, fRess_BearingBeam2);
      fV_BearingBeam2 = fBolts_n2 * fBolts_n1 * fF_b_Rd_Beam2;

      if (JointConfig == EJointConfig2.BeC)
      {
        fRess_BearingSupp2 = new CCalcRess(fLog, fMessages);
        // The column edge distance exists only at the top of the column, where it is ColExt plus
        // the offset plus e1; elsewhere NaN is passed.
        fF_b_Rd_Supp2 = EN1993_1_8.F_b_Rd(t_f_c, f_u_f_c, fBoltPattern.BoltClass, fBoltPattern.d, fBoltPattern.d_0, IsTopOfColumn ? ((ColExt + fColWeldThroat + fEdge_e1)) : double.NaN, double.NaN, (b_c - fPitch_p2) / 2, double.NaN, gamma_M2, fRess_BearingSupp2);
        fV_BearingSupp2 = fBolts_n2 * fBolts_n1 * fF_b_Rd_Supp2;
      }
      else if (JointConfig == EJointConfig2.BeBe)
      {
        fRess_BearingSupp2 = new CCalcRess(fLog, fMessages);
        fF_b_Rd_Supp2 = EN1993_1_8.F_b_Rd(t_w_c, f_u_w_c, fBoltPattern.BoltClass, fBoltPattern.d, fBoltPattern.d_0, double.NaN, fPitch_p1, double.NaN, double.NaN, gamma_M2, fRess_BearingSupp2);
        fV_BearingSupp2 = fBolts_n2 * fBolts_n1 * fF_b_Rd_Supp2;
      }

      fA_nt2 = fA_nt1; //critical length, not influenced by the location of the beam notch
      // The same e1 feeds both the plate block below and the column block area.
      double endDistance = fEdge_e1;

      // Example: 10·(200 − 40 − 2.5·22) = 1050. Unlike set 1, the boolean argument is always true.
      fA_nv2 = fRect_b * (fRect_h - endDistance - (fBolts_n1 - 0.5) * fBoltPattern.d_0);
      fV_BlockTearing2 = 2 * EN1993_1_8.Get_V_eff_Rd_ShearBlock(fRect_f_u, fRect_f_y, fA_nt2, fA_nv2, true, gamma_M0, gamma_M2);
      // Stays infinite unless the joint sits at the top of a column, so set 2 is then unaffected
      // by it.
      fV_ColumnBlock = double.PositiveInfinity;

      if (IsTopOfColumn)
      {
        // Pattern 1: tension across the flange between the outer bolt columns, with one hole
        // deducted. The shear runs along both sides over the column end distance, with holes
        // deducted. Example: b_c = 200, p2 = 100, d_0 = 22, t_f_c = 15 give (200 − 100 − 22)·15 =
        // 1170.
        fA_nt_col1 = (b_c - fPitch_p2 - fBoltPattern.d_0) * t_f_c;
        fA_nv_col1 = 2 * (ColExt + endDistance + fBoltPattern.Get_Sum_p_y() - (fBolts_n1 - 0.5) * fBoltPattern.d_0) * t_f_c;
        fV_ColBlock1 = EN1993_1_8.Get_V_eff_Rd_ShearBlock(f_u_f_c, f_y_f_c, fA_nt_col1, fA_nv_col1, true, gamma_M0, gamma_M2);

        // Pattern 2 deducts two holes from the full flange width. Its shear area uses the web
        // thickness t_w_c and has no hole deduction.
        fA_nt_col2 = (b_c - 2 * fBoltPattern.d_0) * t_f_c;
        fA_nv_col2 = (ColExt + endDistance + fBoltPattern.Get_Sum_p_y()) * t_w_c;
        fV_ColBlock2 = EN1993_1_8.Get_V_eff_Rd_ShearBlock(f_u_f_c, f_y_f_c, fA_nt_col2, fA_nv_col2, true, gamma_M0, gamma_M2);

        // Pattern 3 takes the tension strip between the bolt columns together with the shear areas
        // of patterns 1 and 2.
        fA_nt_col3 = (fPitch_p2 - fBoltPattern.d_0) * t_f_c;
        fA_nv_col3 = fA_nv_col1 + fA_nv_col2;
        fV_ColBlock3 = EN1993_1_8.Get_V_eff_Rd_ShearBlock(f_u_f_c, f_y_f_c, fA_nt_col3, fA_nv_col3, true, gamma_M0, gamma_M2);

        fV_ColumnBlock = CMathHelper.MinValue(fV_ColBlock1, fV_ColBlock2, fV_ColBlock3);
      }

      // Set 2 governing value: ten components, including the column block and the opposite-end
      // bearing and block tearing.
      fV_Rd_2.Add(aLc, CMathHelper.MinValue(fV_BoltShear, fV_BearingBeam2, fV_BearingSupp2, fV_WebBearing, fV_NetShear, fV_BlockTearing2, fV_Bending, fV_BeamWeb, fV_ColumnBlock, fV_Notched));

      // Only set 1 goes into MainResults; fV_Rd_2 appears only in the report tables.
      CCalcRess mainResults = new CCalcRess(fLog, fMessages);
      mainResults.SetActGroup(StringResources.cs(78478));

      if (fV_Rd_1.ContainsKey(aLc))
      {
        // Passes when fV_Rd_1 is at least V_b_Ed(aLc). Clearing the active group afterwards keeps
        // the component rows outside the check group.
        mainResults.AddResult(new CCheckRes(StringResources.cs(78487), StringResources.cs(3202), fV_Rd_1[aLc], StringResources.cs(64619), V_b_Ed(aLc), StringResources.cs(78502), CUnts.GetUnit(EUnit.Force), (fV_Rd_1[aLc] >= V_b_Ed(aLc)), "", "", ""));
        mainResults.SetActGroup("");
        mainResults.AddResult(new CDoubleRes(StringResources.cs(3193), StringResources.cs(3202), fV_Rd_1[aLc], CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.LogStr, StringResources.cs(78531)), "", ""));
        mainResults.AddResult(new CDoubleRes(StringResources.cs(78588), StringResources.cs(78601), fV_BoltShear, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.LogStr, StringResources.cs(126667)), "", ""));
        mainResults.AddResult(new CDoubleRes(StringResources.cs(78634), StringResources.cs(78647), fV_BearingBeam1, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.LogStr, StringResources.cs(126714)), "", ""));
        mainResults.AddResult(new CDoubleRes(StringResources.cs(78680), StringResources.cs(78693), fV_BearingSupp1, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.LogStr, StringResources.cs(126964)), "", ""));
        mainResults.AddResult(new CDoubleRes(StringResources.cs(78872), StringResources.cs(78885), fV_WebBearing, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.LogStr, StringResources.cs(127098)), "", ""));
        mainResults.AddResult(new CDoubleRes(StringResources.cs(78918), StringResources.cs(78931), fV_NetShear, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.LogStr, StringResources.cs(127252)), "", ""));
        mainResults.AddResult(new CDoubleRes(StringResources.cs(78964), StringResources.cs(78977), fV_BlockTearing1, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.LogStr, StringResources.cs(127398)), "", ""));
        mainResults.AddResult(new CDoubleRes(StringResources.cs(79010), StringResources.cs(79023), fV_Bending, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.LogStr, StringResources.cs(127530)), "", ""));
        mainResults.AddResult(new CDoubleRes(StringResources.cs(79056), StringResources.cs(79069), fV_BeamWeb, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.LogStr, StringResources.cs(127640)), "", ""));
        // The notched row is added only when a notch value was actually computed.
        if (!double.IsPositiveInfinity(fV_Notched))
        {
          mainResults.AddResult(new CDoubleRes(StringResources.cs(79148), StringResources.cs(79163), fV_Notched, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.LogStr, StringResources.cs(127766)), "", ""));
        }
      }

      // Stored under aLc, alongside the fV_Rd entries.
      MainResults.Add(aLc, mainResults);
    }

    /// <summary>
    /// Writes the requested report section: inputs, bolt pattern and scheme for Data; only the base
    /// output for Loading; checks, component details and two summary tables for Results. Results
    /// needs DoCalculate to have run, including for LoadCaseSet.Keys[0]. The dictionary indexer
    /// would otherwise throw KeyNotFoundException.
    /// </summary>
    protected override void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection)
    {
      aOutput.SetTabs(OutputHelper.Tabs_100_115_120);
      if (aOutputSection == EOutputSection.Data)
      {
        // The base data comes first, followed by this joint's own inputs.
        base.DoOutput(aOutput, aOutputSection);

        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(124885)));

        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(58659), fRect_h, CUnts.GetUnit(EUnit.Length), StringResources.cs(124955), ""));
        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(58656), fColWebThickness, CUnts.GetUnit(EUnit.Length), StringResources.cs(125051), ""));
        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(57298), fRect_b, CUnts.GetUnit(EUnit.Length), StringResources.cs(125143), ""));
        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(58689), fRect_f_y, CUnts.GetUnit(EUnit.Stress), StringResources.cs(125852), ""));
        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(58659), fBeamRectSection.h, CUnts.GetUnit(EUnit.Length), StringResources.cs(21537), ""));
        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(87876)));
        // The bolt pattern writes its own block under the heading just added.
        fBoltPattern.Output(aOutput);
        aOutput.AddGraphic(fJointScheme, CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(124885)));
      }
      else if (aOutputSection == EOutputSection.Loading)
      {
        base.DoOutput(aOutput, aOutputSection);
      }
      else if (aOutputSection == EOutputSection.Results)
      {
        // One shared heading, printed when at least one check exists.
        if ((fCheckHeight != null) || (fCheckThickness != null) || (fCheckWeld != null)) { aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(45543))); }
        if (fCheckHeight != null)
        {
          aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80822), fRect_h, CUnts.GetUnit(EUnit.Length), StringResources.cs(124955), ""));
          aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79841), d_b, CUnts.GetUnit(EUnit.Length), StringResources.cs(125251), ""));
          // Green or red according to the stored pass state.
          aOutput.AddText(((CCalcRes)fCheckHeight).ToLongString(CLng.EDest.Prog)).SetColor(fCheckHeight.Passed ? Color.Green : Color.Red).SetDistanceAfter(4);
        }
        // Both ratios are numbers after any DoCalculate call, so before the first call this block
        // is skipped only because of the NaN set in the constructor.
        if ((!double.IsNaN(fRatio_e)) || (!double.IsNaN(fRatio_f)))
        {
          aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80739), fRect_b, CUnts.GetUnit(EUnit.Length), StringResources.cs(125143), ""));
          if (!double.IsNaN(fRatio_e))
          {
            aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(129785), fDist_e, CUnts.GetUnit(EUnit.Length), StringResources.cs(125657), ""));
            aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79868), fRatio_e, CUnts.GetUnit(EUnit.None), StringResources.cs(125561), ""));
          }
          if (!double.IsNaN(fRatio_f))
          {
            aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(129822), fDist_f, CUnts.GetUnit(EUnit.Length), StringResources.cs(125657), ""));
            aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79939), fRatio_f, CUnts.GetUnit(EUnit.None), StringResources.cs(125561), ""));
          }

          // An orange note closes the ratio block.
          aOutput.AddText(CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(80006))).SetColor(Color.Orange).SetDistanceAfter(4);
        }
        if (fCheckThickness != null)
        {
          aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(48048), fBoltPattern.d, CUnts.GetUnit(EUnit.Length), StringResources.cs(125805), ""));
          aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80739), fRect_b, CUnts.GetUnit(EUnit.Length), StringResources.cs(125143), ""));
          aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(129855), fRect_f_y, CUnts.GetUnit(EUnit.Stress), StringResources.cs(125852), ""));
          aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(129886), f_y_f_c, CUnts.GetUnit(EUnit.Stress), StringResources.cs(125970), ""));
          aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80218), fBolt_f_ub, CUnts.GetUnit(EUnit.Stress), StringResources.cs(126033), ""));
          aOutput.AddText(((CCalcRes)fCheckThickness).ToLongString(CLng.EDest.Prog)).SetColor(fCheckThickness.Passed ? Color.Green : Color.Red).SetDistanceAfter(4);
        }
        if (fCheckWeld != null)
        {
          aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(29547), fWeld_a_w, CUnts.GetUnit(EUnit.Length), StringResources.cs(88041), ""));
          aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(129919), t_w_b, CUnts.GetUnit(EUnit.Length), StringResources.cs(125331), ""));
          aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(119181), fBeta_w, CUnts.GetUnit(EUnit.Number), StringResources.cs(119226), ""));
          aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(129950), f_y_f_b, CUnts.GetUnit(EUnit.Stress), StringResources.cs(125386), ""));
          aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(129983), f_u_f_b, CUnts.GetUnit(EUnit.Stress), StringResources.cs(125445), ""));
          aOutput.AddText(((CCalcRes)fCheckWeld).ToLongString(CLng.EDest.Prog)).SetColor(fCheckWeld.Passed ? Color.Green : Color.Red).SetDistanceAfter(4);
        }

        // The heading level is raised after this heading, so each component heading nests below
        // it; the matching decrease follows the notch output.
        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(80249)));

        aOutput.IncHeadingLevel();

        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(126667)));
        // Reads back the intermediate values that EN1993_1_8.F_v_Rd stored in fRess_BoltShear.
        aOutput.AddText(fRess_BoltShear.GetResult("", StringResources.cs(15893)).ToLongString(CLng.EDest.Prog));
        aOutput.AddText(fRess_BoltShear.GetResult("", StringResources.cs(15982)).ToLongString(CLng.EDest.Prog));
        aOutput.AddText(CIntRes.ToOutputStr(StringResources.cs(18116), (fBolts_n1 * fBolts_n2), StringResources.cs(127845), ""));
        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(130016), fV_BoltShear, CUnts.GetUnit(EUnit.Force), StringResources.cs(52236), "")).SetBold(true);

        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(126714)));
        // Bearing is nested one level deeper, with one sub-heading for set 1 and one for set 2,
        // each ending in its bold group value.
        aOutput.IncHeadingLevel();
        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(81729)));
        aOutput.AddText(fRess_BearingBeam1.GetResult("", StringResources.cs(16028)).ToLongString(CLng.EDest.Prog));
        aOutput.AddText(fRess_BearingBeam1.GetResult("", StringResources.cs(16088)).ToLongString(CLng.EDest.Prog));
        aOutput.AddText(fRess_BearingBeam1.GetResult("", StringResources.cs(16148)).ToLongString(CLng.EDest.Prog));
        aOutput.AddText(fRess_BearingBeam1.GetResult("", StringResources.cs(16182)).ToLongString(CLng.EDest.Prog));
        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(130059), fV_BearingBeam1, CUnts.GetUnit(EUnit.Force), StringResources.cs(52236), "")).SetBold(true);

        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(92465)));
        aOutput.AddText(fRess_BearingBeam2.GetResult("", StringResources.cs(16028)).ToLongString(CLng.EDest.Prog));
        aOutput.AddText(fRess_BearingBeam2.GetResult("", StringResources.cs(16088)).ToLongString(CLng.EDest.Prog));
        aOutput.AddText(fRess_BearingBeam2.GetResult("", StringResources.cs(16148)).ToLongString(CLng.EDest.Prog));
        aOutput.AddText(fRess_BearingBeam2.GetResult("", StringResources.cs(16182)).ToLongString(CLng.EDest.Prog));
        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(130102), fV_BearingBeam2, CUnts.GetUnit(EUnit.Force), StringResources.cs(52236), "")).SetBold(true);

        aOutput.DecHeadingLevel();

        // Supporting-part bearing follows the same two-set layout and reads the holders created in
        // DoCalculate.
        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(126964)));
        aOutput.IncHeadingLevel();
        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(81729)));
        aOutput.AddText(fRess_BearingSupp1.GetResult("", StringResources.cs(16028)).ToLongString(CLng.EDest.Prog));
        aOutput.AddText(fRess_BearingSupp1.GetResult("", StringResources.cs(16088)).ToLongString(CLng.EDest.Prog));
        aOutput.AddText(fRess_BearingSupp1.GetResult("", StringResources.cs(16148)).ToLongString(CLng.EDest.Prog));
        aOutput.AddText(fRess_BearingSupp1.GetResult("", StringResources.cs(16182)).ToLongString(CLng.EDest.Prog));
        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(130141), fV_BearingSupp1, CUnts.GetUnit(EUnit.Force), StringResources.cs(52236), "")).SetBold(true);

        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(92465)));
        aOutput.AddText(fRess_BearingSupp2.GetResult("", StringResources.cs(16028)).ToLongString(CLng.EDest.Prog));
        aOutput.AddText(fRess_BearingSupp2.GetResult("", StringResources.cs(16088)).ToLongString(CLng.EDest.Prog));
        aOutput.AddText(fRess_BearingSupp2.GetResult("", StringResources.cs(16148)).ToLongString(CLng.EDest.Prog));
        aOutput.AddText(fRess_BearingSupp2.GetResult("", StringResources.cs(16182)).ToLongString(CLng.EDest.Prog));
        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(130184), fV_BearingSupp2, CUnts.GetUnit(EUnit.Force), StringResources.cs(52236), "")).SetBold(true);

        aOutput.DecHeadingLevel();

        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(127098)));
        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(78885), fV_WebBearing, CUnts.GetUnit(EUnit.Force), StringResources.cs(52236), "")).SetBold(true);

        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(127252)));
        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80564), fA_net, CUnts.GetUnit(EUnit.Area), StringResources.cs(108803), StringResources.cs(119829)));
        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(78931), fV_NetShear, CUnts.GetUnit(EUnit.Force), StringResources.cs(52236), StringResources.cs(119868))).SetBold(true);

        // Block tearing areas and results for set 1 and then set 2, nested like bearing.
        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(127398)));
        aOutput.IncHeadingLevel();
        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(81729)));
        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(90690), fA_nt1, CUnts.GetUnit(EUnit.Area), StringResources.cs(90723), StringResources.cs(81173)));
        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(90772), fA_nv1, CUnts.GetUnit(EUnit.Area), StringResources.cs(90805), StringResources.cs(81173)));
        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(130223), fV_BlockTearing1, CUnts.GetUnit(EUnit.Force), StringResources.cs(52236), "")).SetBold(true);

        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(92465)));
        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(90690), fA_nt2, CUnts.GetUnit(EUnit.Area), StringResources.cs(90723), StringResources.cs(81173)));
        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(90772), fA_nv2, CUnts.GetUnit(EUnit.Area), StringResources.cs(90805), StringResources.cs(81173)));
        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(130266), fV_BlockTearing2, CUnts.GetUnit(EUnit.Force), StringResources.cs(52236), "")).SetBold(true);
        aOutput.DecHeadingLevel();

        // When bending was skipped, fV_Bending is infinite and is printed as such.
        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(127530)));
        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(29489), fW_el, CUnts.GetUnit(EUnit.VolumeL), StringResources.cs(130305), StringResources.cs(130364)));
        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(130489), fBoltDist, CUnts.GetUnit(EUnit.Length), StringResources.cs(127909), ""));
        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79023), fV_Bending, CUnts.GetUnit(EUnit.Force), StringResources.cs(52236), StringResources.cs(130492))).SetBold(true);

        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(127640)));
        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(80428), A_v_b, CUnts.GetUnit(EUnit.Area), StringResources.cs(130569), ""));
        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79069), fV_BeamWeb, CUnts.GetUnit(EUnit.Force), StringResources.cs(52236), StringResources.cs(91607))).SetBold(true);

        // Printed under the same condition that made DoCalculate compute the column block.
        if (IsTopOfColumn)
        {
          aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(127691)));
          aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(90690), fA_nt_col1, CUnts.GetUnit(EUnit.Area), StringResources.cs(90723), StringResources.cs(81173)));
          aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(90772), fA_nv_col1, CUnts.GetUnit(EUnit.Area), StringResources.cs(90805), StringResources.cs(81173)));
          aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(90850), fV_ColBlock1, CUnts.GetUnit(EUnit.Force), StringResources.cs(119688), StringResources.cs(80905)));
          aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(90985), fA_nt_col2, CUnts.GetUnit(EUnit.Area), StringResources.cs(90723), StringResources.cs(81173)));
          aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(91018), fA_nv_col2, CUnts.GetUnit(EUnit.Area), StringResources.cs(90805), StringResources.cs(81173)));
          aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(91051), fV_ColBlock2, CUnts.GetUnit(EUnit.Force), StringResources.cs(119780), StringResources.cs(80905)));
          aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(91092), fA_nt_col3, CUnts.GetUnit(EUnit.Area), StringResources.cs(90723), StringResources.cs(81173)));
          aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(91125), fA_nv_col3, CUnts.GetUnit(EUnit.Area), StringResources.cs(90805), StringResources.cs(81173)));
          aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(91158), fV_ColBlock3, CUnts.GetUnit(EUnit.Force), StringResources.cs(130616), StringResources.cs(80905)));
          aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(130665), fV_ColumnBlock, CUnts.GetUnit(EUnit.Force), StringResources.cs(52236), "")).SetBold(true);
        }
        // The notch component prints its own calculation, followed by the resulting resistance.
        if (Beam_Notches != null)
        {

          fNotchedBeam.Output(aOutput, aOutputSection);
          aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(79163), fV_Notched, CUnts.GetUnit(EUnit.Force), StringResources.cs(29215), "")).SetBold(true);
        }

        // Closes the nesting opened after the component heading.
        aOutput.DecHeadingLevel();

        // Summary for set 1. The governing value is that of the first load case, while the rows
        // show the component fields from the most recent calculation.
        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(81729)));
        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(130704), fV_Rd_1[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.Force), StringResources.cs(52236), ""));
        // Three columns: translated name, symbol and formatted force.
        ITable table = aOutput.AddTable(3, CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(81838)));
        table.AddRow(new object[]
        {
            CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(126667)),
            StringResources.cs(130743),
            CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_BoltShear)
        });
        table.AddRow(new object[]
        {
            CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(126714)),
            StringResources.cs(78647),
            CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_BearingBeam1)
        });
        table.AddRow(new object[]
        {
            CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(126964)),
            StringResources.cs(78693),
            CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_BearingSupp1)
        });
        table.AddRow(new object[]
        {
            CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(127098)),
            StringResources.cs(78885),
            CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_WebBearing)
        });
        table.AddRow(new object[]
        {
            CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(127252)),
            StringResources.cs(78931),
            CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_NetShear)
        });
        table.AddRow(new object[]
        {
            CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(127398)),
            StringResources.cs(78977),
            CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_BlockTearing1)
        });
        table.AddRow(new object[]
        {
            CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(127530)),
            StringResources.cs(79023),
            CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_Bending)
        });
        table.AddRow(new object[]
        {
            CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(127640)),
            StringResources.cs(79069),
            CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_BeamWeb)
        });

        // Set 1 has no column block row, because the column block enters only set 2.
        if (Beam_Notches != null)
        {
          table.AddRow(new object[]
        {
            CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(127766)),
            StringResources.cs(79163),
            CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_Notched)
        });
        }
        // An empty row separates the components from the governing value.
        table.AddRow(new object[0]);
        table.AddRow(new object[]
        {
            CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(39029)),
            StringResources.cs(3202),
            CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_Rd_1[LoadCaseSet.Keys[0]])
        });

        // Summary for set 2, with the opposite-end bearing and block tearing, plus the column
        // block at the top of a column.
        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(92465)));
        aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(130778), fV_Rd_2[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.Force), StringResources.cs(52236), ""));
        table = aOutput.AddTable(3, CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(92506)));
        table.AddRow(new object[]
        {
            CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(126667)),
            StringResources.cs(78601),
            CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_BoltShear)
        });
        table.AddRow(new object[]
        {
            CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(126714)),
            StringResources.cs(78647),
            CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_BearingBeam2)
        });
        table.AddRow(new object[]
        {
            CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(126824)),
            StringResources.cs(78693),
            CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_BearingSupp2)
        });
        table.AddRow(new object[]
        {
            CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(127098)),
            StringResources.cs(78885),
            CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_WebBearing)
        });
        table.AddRow(new object[]
        {
            CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(127252)),
            StringResources.cs(78931),
            CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_NetShear)
        });
        table.AddRow(new object[]
        {
            CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(127398)),
            StringResources.cs(78977),
            CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_BlockTearing2)
        });
        table.AddRow(new object[]
        {
            CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(127530)),
            StringResources.cs(79023),
            CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_Bending)
        });
        table.AddRow(new object[]
        {
            CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(127640)),
            StringResources.cs(79069),
            CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_BeamWeb)
        });
        // This row appears under the same condition that made fV_ColumnBlock finite.
        if (IsTopOfColumn)
        {
          table.AddRow(new object[]
          {
            CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(127691)),
            StringResources.cs(79115),
            CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_ColumnBlock)
          });
        }
        if (Beam_Notches != null)
        {
          table.AddRow(new object[]
          {
            CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(127766)),
            StringResources.cs(79163),
            CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_Notched)
          });
        }
        table.AddRow(new object[0]);

        table.AddRow(new object[]
        {
            CLng.TranslateString(CLng.EDest.Prog, StringResources.cs(39029)),
            StringResources.cs(3202),
            CUnts.GetFormattedValuePlusUnit(EUnit.Force, fV_Rd_2[LoadCaseSet.Keys[0]])
        });

        // The base results are written after this joint's own sections.
        base.DoOutput(aOutput, EOutputSection.Results);
      }
    }
    #endregion

  }

}
