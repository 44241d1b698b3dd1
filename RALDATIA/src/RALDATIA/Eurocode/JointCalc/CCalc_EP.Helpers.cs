/*
 * Sizes fillet-weld throats for the stiffeners and the beam web and flange of an end-plate joint,
 * and holds the failure-mode list, its display names, label builders and a helper that scales a
 * force pair to limits. ComputeStiffenedRowCapacity drives the weld sizing. It takes per-row and
 * per-group forces from the plate and row resistance arrays and passes them to the single-weld
 * throat helpers. It then applies the DE annex minimums and finally checks the flange welds
 * against M_Ed through the two bending helpers. Each throat starts from a floor value and is only
 * ever raised by taking the maximum with each new requirement.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RALDATIA.Library.Helper;
using RALDATIA.Library.Language;

using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;
using RALDATIA.Eurocode.Components;
using App.JointChecks;

using CHelperElement = RALDATIA.Eurocode.EN1993_App.CBoltRow.CHelperElement;
using CHelperElement_Stiffener = RALDATIA.Eurocode.EN1993_App.CBoltRow.CHelperElement_Stiffener;
using CHelperElement_Bolts = RALDATIA.Eurocode.EN1993_App.CBoltRow.CHelperElement_Bolts;

namespace RALDATIA.Eurocode.JointCalc
{
  public partial class CCalc_EP : CCalc_EPJoint
  {
    /// <summary>
    /// Failure modes reported by the joint calculation. The short aliases below share the
    /// underlying values of the long names, so for example BT and BoltTension are the same value
    /// and get the same name text.
    /// </summary>
    public enum EFailureMode
    {
      /// <summary>
      /// None is the zero, default value; GetFailureModeName has no case for it and returns the
      /// default text.
      /// </summary>
      None,
      ColumnWebShear, ColumnWebCompression,
      HorizontalFlangeCompression, BeamWebCompression, BeamFlangeCompression,
      HorizontalFlangeCompressionTwo, BeamWebCompressionTwo, BeamFlangeCompressionTwo,
      ColumnWebTension,
      ColumnFlangeBending,
      EndPlateBendingOne,
      BeamWebTensionOne,
      BeamWebTensionTwo,
      EndPlateBendingTwo,
      BoltTension,
      BoltTensionEndPlateBendingOne,
      BoltTensionEndPlateBendingTwo,
      BoltTensionColumnFlangeBending,
      ElasticDistr,
      // short names of the calculation: compression of haunch flange, beam web, beam flange on
      // side 1 / 2; T-stub modes 1 (plate yields) and 2 (bolts and plate) of the column flange
      // and end plates 1 and 2 (bis); bolts in tension (mode 3)
      HF1 = HorizontalFlangeCompression, BW1 = BeamWebCompression, BF1 = BeamFlangeCompression,
      HF2 = HorizontalFlangeCompressionTwo, BW2 = BeamWebCompressionTwo, BF2 = BeamFlangeCompressionTwo,
      CFBM1 = ColumnFlangeBending, CFBM2 = BoltTensionColumnFlangeBending,
      EPBM1 = EndPlateBendingOne, EPBM2 = BoltTensionEndPlateBendingOne,
      EPBM1bis = EndPlateBendingTwo, EPBM2bis = BoltTensionEndPlateBendingTwo,
      BT = BoltTension,
    }

    /// <summary>
    /// A moment of zero counts as positive and uses this calculation's z_eq_k; negative moments use
    /// the lever arm of revCalc.
    /// </summary>
    public double Get_z_eq (double M_Ed)
    {
      return M_Ed >= 0 ? z_eq_k : revCalc.z_eq_k;
    }

    /// <summary>
    /// Builds one array entry per row dictionary, taking each row's value for the same key; a row
    /// without that key makes the Dictionary indexer throw KeyNotFoundException.
    /// </summary>
    static double[] CollectColumnValues(Dictionary<int, double>[] rows, int key)
    {
      double[] values = new double[rows.Length];

      for (int i = 0; i < rows.Length; i++)
      {
        values[i] = rows[i][key];
      }

      return values;
    }

    /// <summary>
    /// Throat for a weld carrying a line force together with the shear stress tau: required =
    /// beta_w·gamma_M2/f_u·sqrt(2F²/L² + 3tau²). If this exceeds the full-strength throat, the
    /// throat is capped. The force the capped weld can still carry is then found by inverting the
    /// same formula, and the shortfall is added to excessForce. The shortfall is added, not
    /// assigned, so callers can total it over several welds. If tau alone uses up the capped
    /// throat, the transferable force is zero.
    /// </summary>
    static double ComputeFilletCapacityWithRef(double force, double f_y, double f_u, double t, double length, double tau, ref double excessForce, double beta_w, double gamma_M0, double gamma_M2)
    {
      double throat = 0;
      double fullStrength = EN1993_1_8.a_FullStrength_DoubleFillet_Directional(beta_w, f_y, f_u, gamma_M0, gamma_M2, t);
      double required = beta_w * gamma_M2 / f_u * Math.Sqrt(2 * force * force / (length * length) + 3 * tau * tau);

      if (required > fullStrength)
      {
        throat = fullStrength;
        double transferable;

        if (Math.Pow(fullStrength * f_u / (beta_w * gamma_M2), 2) - 3 * tau * tau > 0)
        {
          transferable = Math.Sqrt((Math.Pow(fullStrength * f_u / (beta_w * gamma_M2), 2) - 3 * tau * tau) / 2) * length;
        }
        else
        {
          transferable = 0;
        }

        excessForce += force - transferable;
      }
      else
      {
        throat = Math.Max(throat, required);
      }

      return throat;
    }

    /// <summary>
    /// Throat for a force with no shear term: required = beta_w·gamma_M2·F·sqrt(2)/(f_u·L).
    /// Example: beta_w = 0.8, gamma_M2 = 1.25, F = 100000, f_u = 360e6, L = 0.2 give about 0.00196.
    /// Above the full-strength throat the result is capped, and excessForce is the force beyond
    /// what the capped weld carries; otherwise excessForce is 0.
    /// </summary>
    static double ComputeDirectionalCapacity(double t, double f_y, double f_u, double length, double force, out double excessForce, double beta_w, double gamma_M0, double gamma_M2)
    {
      double throat = 0;
      double fullStrength = EN1993_1_8.a_FullStrength_DoubleFillet_Directional(beta_w, f_y, f_u, gamma_M0, gamma_M2, t);
      double required = beta_w * gamma_M2 * force / f_u * Math.Sqrt(2) / length;

      if (required > fullStrength)
      {
        throat = fullStrength;
        double transferable = length * f_u * fullStrength / Math.Sqrt(2) / (beta_w * gamma_M2);
        excessForce = force - transferable;
      }
      else
      {
        throat = Math.Max(throat, required);
        excessForce = 0;
      }

      return throat;
    }

    /// <summary>
    /// Same pattern as ComputeDirectionalCapacity, but with required =
    /// sqrt(3)·beta_w·gamma_M2·F/(f_u·L) and the Sigma_v full-strength throat. When capped, the
    /// transferable force uses 2·L with the capped throat.
    /// </summary>
    static double ComputeVonMisesCapacity(double t, double f_y, double f_u, double length, double force, out double excessForce, double beta_w, double gamma_M0, double gamma_M2)
    {
      double throat = 0;
      double fullStrength = EN1993_1_8.a_FullStrength_DoubleFillet_Sigma_v(beta_w, f_y, f_u, gamma_M0, gamma_M2, t);
      double required = Math.Sqrt(3) * beta_w * gamma_M2 * force / f_u / length;

      if (required > fullStrength)
      {
        throat = fullStrength;
        double transferable = 2 * length * f_u * fullStrength / Math.Sqrt(3) / (beta_w * gamma_M2);
        excessForce = force - transferable;
      }
      else
      {
        throat = Math.Max(throat, required);
        excessForce = 0;
      }

      return throat;
    }

    /// <summary>
    /// Returns the smaller of the required and full-strength throats without tracking excess force.
    /// directional picks the same formula pair as ComputeDirectionalCapacity; otherwise it uses the
    /// pair from ComputeVonMisesCapacity.
    /// </summary>
    static double ComputeMinimumCapacity(double t, double f_y, double f_u, double length, double force, double beta_w, double gamma_M0, double gamma_M2, bool directional)
    {
      double required, fullStrength;

      if (directional)
      {
        fullStrength = EN1993_1_8.a_FullStrength_DoubleFillet_Directional(beta_w, f_y, f_u, gamma_M0, gamma_M2, t);
        required = beta_w * gamma_M2 * force / f_u * Math.Sqrt(2) / length;
      }
      else
      {
        fullStrength = EN1993_1_8.a_FullStrength_DoubleFillet_Sigma_v(beta_w, f_y, f_u, gamma_M0, gamma_M2, t);
        required = Math.Sqrt(3) * beta_w * gamma_M2 * force / f_u / length;
      }

      return CMathHelper.MinValue(new[] { required, fullStrength });
    }

    /// <summary>
    /// elements is the top-to-bottom sequence of bolt rows and stiffeners. plates, rowResistances,
    /// rowLengths and rowLengthsMode1 are indexed by bolt row, and the group lists are indexed by
    /// bolt row and then by group entry. elements must be non-empty and contain at least one
    /// stiffener, because First, Last with a predicate and Max throw on empty sequences. Both
    /// throats come out at least 0.003.
    /// </summary>
    static void ComputeStiffenedRowCapacity(List<CHelperElement> elements, double endForce, double V_Ed, double M_Ed, CPlateInBending_Cpnt[] plates, List<CPlateInBending_Cpnt>[] groupPlates, double[] rowResistances, List<double>[] groupResistances, double[] rowLengthsMode1, double[] rowLengths, List<double>[] groupLengthsMode1, List<double>[] groupLengths, double h, double b, double t_f, double t_w, double r, bool firstHaunchFull, bool firstHaunch, double firstHaunchHeight, double firstHaunchWebThickness, bool secondHaunchFull, bool secondHaunch, double secondHaunchHeight, double secondHaunchWebThickness, double f_y, double f_u, double beta_w, double gamma_M0, double gamma_M2, ENationalAnnex nationalAnnex, out double a_flange, out double a_web, int maxRows = int.MaxValue)
    {
      // Web height for the shear stress: h − 2r, plus the height of each haunch that is present,
      // minus each stiffener's projected thickness. V_Ed is spread over two welds on that height.
      double webHeight = h - 2 * r;
      if (firstHaunch || firstHaunchFull) webHeight += firstHaunchHeight;
      if (secondHaunch || secondHaunchFull) webHeight += secondHaunchHeight;
      foreach (CHelperElement stiffenerElement in elements.FindAll(element => element is CHelperElement_Stiffener))
      {
        webHeight -= ((CHelperElement_Stiffener)stiffenerElement).t_proj;
      }
      double tau = V_Ed / (webHeight * 2);

      int boltRowCount = elements.Count(element => element is CHelperElement_Bolts);
      // 1/cos 5° ≈ 1.0038. A stiffener whose t scaled by this is still below t_proj uses the
      // Sigma_v formula; otherwise the directional one is used.
      double projectionFactor = 1 / Math.Cos(5 * Math.PI / 180.0);

      a_web = 0.003;

      // The first bolt row is skipped when it is the first element and there is no second haunch,
      // and the last row is skipped when it is the last element and there is no first haunch. With
      // the default maxRows the bound is rowBound alone.
      int rowIndex = elements.First() is CHelperElement_Bolts && !secondHaunch ? 1 : 0;
      int rowBound = elements.Last() is CHelperElement_Bolts && !firstHaunch ? boltRowCount - 1 : boltRowCount;
      while (rowIndex < CMathHelper.MinValue(new double[] { rowBound, maxRows }))
      {
        double webThickness = t_w;
        double rowZ = elements.FindAll(element => element is CHelperElement_Bolts)[rowIndex].z;

        // The second-haunch test runs after the first-haunch test, so it wins when both apply.
        if (firstHaunchFull || firstHaunch && rowZ < firstHaunchHeight)
          webThickness = firstHaunchWebThickness;

        if (secondHaunchFull || secondHaunch && rowZ > h + (firstHaunchFull ? firstHaunchHeight : 0))
          webThickness = secondHaunchWebThickness;

        // Row force is the smaller of the plate's F_PlB_Rd and the row resistance. The weld length
        // is twice the row's effective length, and a plate in Mode 1 uses its mode-1 length.
        double rowForce = CMathHelper.MinValue(new double[] { plates[rowIndex].F_PlB_Rd, rowResistances[rowIndex] });
        double effectiveLength = 2 * (plates[rowIndex].Mode == 1 ? rowLengthsMode1[rowIndex] : rowLengths[rowIndex]);
        double excessForce = 0;

        a_web = CMathHelper.MaxValue(new[] { ComputeFilletCapacityWithRef(rowForce, f_y, f_u, webThickness, effectiveLength, tau, ref excessForce, beta_w, gamma_M0, gamma_M2), a_web });

        // Every group entry of this row is sized the same way with the same web thickness and tau.
        // a_web keeps the largest throat over all rows and groups.
        for (int i = 0; i < groupPlates[rowIndex].Count; i++)
        {
          double groupForce = CMathHelper.MinValue(new double[] { groupPlates[rowIndex][i].F_PlB_Rd, groupResistances[rowIndex][i] });
          double groupLength = 2 * (groupPlates[rowIndex][i].Mode == 1 ? groupLengthsMode1[rowIndex][i] : groupLengths[rowIndex][i]);
          double groupExcess = 0;
          a_web = CMathHelper.MaxValue(new[] { ComputeFilletCapacityWithRef(groupForce, f_y, f_u, webThickness, groupLength, tau, ref groupExcess, beta_w, gamma_M0, gamma_M2), a_web });
        }
        rowIndex++;
      }

      a_flange = 0.003;

      // Starts at −1 so the first bolt element moves it to 0. At a stiffener, rowIndex is the last
      // bolt row above it, and the loop stops once rowIndex reaches the row bound.
      rowIndex = -1;

      for (int index = 0; index < elements.Count() && rowIndex < CMathHelper.MinValue(new double[] { boltRowCount, maxRows }); index++)
      {
        if (elements[index] is CHelperElement_Stiffener)
        {
          CHelperElement_Stiffener stiffener = (CHelperElement_Stiffener)elements[index];
          double previousRowForce = 0;
          double nextRowForce = 0;
          // A bolt row directly above this stiffener counts only if no stiffener sits directly
          // above that row. A row between two stiffeners is therefore charged only to the upper
          // one, as its next row, and not counted twice.
          if (index > 0 && elements[index - 1] is CHelperElement_Bolts && (index - 2 < 0 || !(elements[index - 2] is CHelperElement_Stiffener)))
            previousRowForce = CMathHelper.MinValue(new[] { plates[rowIndex].F_PlB_Rd, rowResistances[rowIndex] });
          if (index + 1 < elements.Count() && elements[index + 1] is CHelperElement_Bolts && rowIndex + 1 < CMathHelper.MinValue(new double[] { boltRowCount, maxRows }))
            nextRowForce = CMathHelper.MinValue(new[] { plates[rowIndex + 1].F_PlB_Rd, rowResistances[rowIndex + 1] });

          double stiffenerExcess;
          if (stiffener.t * projectionFactor < stiffener.t_proj)
            a_flange = CMathHelper.MaxValue(new[] { ComputeVonMisesCapacity(stiffener.t, f_y, f_u, stiffener.L_w, previousRowForce + nextRowForce, out stiffenerExcess, beta_w, gamma_M0, gamma_M2), a_flange });
          else
            a_flange = CMathHelper.MaxValue(new[] { ComputeDirectionalCapacity(stiffener.t, f_y, f_u, stiffener.L_w, previousRowForce + nextRowForce, out stiffenerExcess, beta_w, gamma_M0, gamma_M2), a_flange });
        }
        else
          rowIndex++;
      }

      // The last stiffener is also sized for endForce alone, with the required throat capped at
      // its full-strength value. The result only raises a_flange.
      CHelperElement_Stiffener lastStiffener = (CHelperElement_Stiffener)elements.Last(element => element is CHelperElement_Stiffener);
      double lastStiffenerThroat = ComputeMinimumCapacity(lastStiffener.t, f_y, f_u, lastStiffener.L_w, endForce, beta_w, gamma_M0, gamma_M2, lastStiffener.t * projectionFactor >= lastStiffener.t_proj);
      a_flange = Math.Max(a_flange, lastStiffenerThroat);

      // DE annex minimums: sqrt(t·1000)·0.001 − 0.0005 from the thickest stiffener or web, then
      // 0.15 of the thickest stiffener. Example: t = 0.016 gives 4·0.001 − 0.0005 = 0.0035.
      // a_flange is also kept at least a_web.
      if (nationalAnnex == ENationalAnnex.DE)
      {
        double maxStiffenerThickness = (elements.FindAll(element => element is CHelperElement_Stiffener)).ToList().Max(element => ((CHelperElement_Stiffener)element).t);
        double maxWebThickness = CMathHelper.MaxValue(new double[] { t_w, firstHaunchWebThickness, secondHaunchWebThickness });
        a_flange = CMathHelper.MaxValue(new double[] { a_flange, (Math.Sqrt(maxStiffenerThickness * 1000) * 0.001 - 0.0005) });
        a_web = CMathHelper.MaxValue(new double[] { a_web, (Math.Sqrt(maxWebThickness * 1000) * 0.001 - 0.0005) });
        a_flange = CMathHelper.MaxValue(new double[] { a_flange, 0.15 * maxStiffenerThickness, a_web });
        a_web = CMathHelper.MaxValue(new double[] { a_web, 0.15 * maxStiffenerThickness });
      }

      // Flange throat needed for M_Ed after the web welds take their share. A negative M_Ed gives
      // a negative value and changes nothing. If the flange throat is capped at full strength for
      // t_f, the web throat is recomputed for the capped flange throat and capped for t_w.
      double flangeThroat = ComputeFlangeStress(h, b, t_f, t_w, r, a_web, f_u, beta_w, gamma_M2, M_Ed);
      if (flangeThroat > a_flange)
      {
        bool limited = false;
        double flangeFullStrength = EN1993_1_8.a_FullStrength_DoubleFillet_Directional(beta_w, f_y, f_u, gamma_M0, gamma_M2, t_f);
        if (flangeThroat > flangeFullStrength)
        {
          flangeThroat = flangeFullStrength;
          limited = true;
        };
        a_flange = Math.Max(a_flange, flangeThroat);
        if (limited)
        {
          double webThroat = ComputeFlangeStressWithShear(h, b, t_f, t_w, r, a_flange, f_u, beta_w, gamma_M2, M_Ed);
          double webFullStrength = EN1993_1_8.a_FullStrength_DoubleFillet_Directional(beta_w, f_y, f_u, gamma_M0, gamma_M2, t_w);
          if (webThroat > webFullStrength) webThroat = webFullStrength;
          a_web = Math.Max(a_web, webThroat);
        }
      }
    }

    /// <summary>
    /// Treats the welds as lines with second moments a·L³/12 for each web weld and
    /// a·width·distance² for the outer and inner flange welds. It solves for the flange throat once
    /// the web welds' part is subtracted from M_Ed·h/sqrt(2) divided by the strength
    /// f_u/(beta_w·gamma_M2).
    /// </summary>
    static double ComputeFlangeStress(double h, double b, double t_f, double t_w, double r, double a_web, double f_u, double beta_w, double gamma_M2, double M_Ed)
    {
      double webLength = h - 2 * t_f - 2 * r;
      double strength = f_u / (beta_w * gamma_M2);

      return (M_Ed * h / Math.Sqrt(2) / strength - 2 * a_web * webLength * webLength * webLength / 12) / (2 * b * (0.5 * h) * (0.5 * h) + 2 * (b - 2 * r - t_w) * (0.5 * h - t_f) * (0.5 * h - t_f));
    }

    /// <summary>
    /// Inverse of ComputeFlangeStress: with the flange throat a_flange fixed, it returns the web
    /// throat that makes up the remaining second moment.
    /// </summary>
    static double ComputeFlangeStressWithShear(double h, double b, double t_f, double t_w, double r, double a_flange, double f_u, double beta_w, double gamma_M2, double M_Ed)
    {
      double webLength = h - 2 * t_f - 2 * r;
      double strength = f_u / (beta_w * gamma_M2);

      return (M_Ed * h / Math.Sqrt(2) / strength - 2 * a_flange * b * (0.5 * h) * (0.5 * h) - 2 * a_flange * (b - 2 * r - t_w) * (0.5 * h - t_f) * (0.5 * h - t_f)) / (2 * webLength * webLength * webLength / 12);
    }

    /// <summary>
    /// index is 0-based and must be valid for LoadCaseSet; the label shows index + 1 and that load
    /// case's name.
    /// </summary>
    string BuildRowLabel(int index)
    {
      return string.Format(StringResources.cs(92702), CLng.TranslateString(CLng.EDest.Appended, StringResources.cs(89318)), index + 1, LoadCaseSet[index].Name);
    }

    /// <summary>
    /// Shows the 0-based index as index + 1.
    /// </summary>
    string BuildStiffenerLabel(int index)
    {
      return string.Format(StringResources.cs(92727), CLng.TranslateString(CLng.EDest.Appended, StringResources.cs(92746)), index + 1);
    }

    /// <summary>
    /// The One/Two variants of a mode share the same text, and any value without a case, None
    /// included, gets the default text.
    /// </summary>
    internal static string GetFailureModeName(EFailureMode mode)
    {
      switch (mode)
      {
        case EFailureMode.ColumnWebShear:
          return StringResources.cs(85271);
        case EFailureMode.ColumnWebCompression:
          return StringResources.cs(85164);
        case EFailureMode.HorizontalFlangeCompression:
          return StringResources.cs(85366);
        case EFailureMode.BeamWebCompression:
          return StringResources.cs(85479);
        case EFailureMode.BeamFlangeCompression:
          return StringResources.cs(85582);
        case EFailureMode.HorizontalFlangeCompressionTwo:
          return StringResources.cs(85366);
        case EFailureMode.BeamWebCompressionTwo:
          return StringResources.cs(85479);
        case EFailureMode.BeamFlangeCompressionTwo:
          return StringResources.cs(85582);
        case EFailureMode.ColumnWebTension:
          return StringResources.cs(89047);
        case EFailureMode.ColumnFlangeBending:
          return StringResources.cs(88874);
        case EFailureMode.EndPlateBendingOne:
          return StringResources.cs(89109);
        case EFailureMode.BeamWebTensionOne:
          return StringResources.cs(89166);
        case EFailureMode.BeamWebTensionTwo:
          return StringResources.cs(89166);
        case EFailureMode.EndPlateBendingTwo:
          return StringResources.cs(89109);
        case EFailureMode.BoltTension:
          return StringResources.cs(88783);
        case EFailureMode.BoltTensionEndPlateBendingOne:
          return StringResources.cs(92767);
        case EFailureMode.BoltTensionEndPlateBendingTwo:
          return StringResources.cs(92767);
        case EFailureMode.BoltTensionColumnFlangeBending:
          return StringResources.cs(92858);
        case EFailureMode.ElasticDistr:
          return StringResources.cs(92957);
        default:
          return StringResources.cs(93014);
      }
    }

    /// <summary>
    /// Scales a pair so that the first part stays within maxFirst and the second within 5% of
    /// reference, while keeping the pair's ratio and signs. Example: (10, 4) with maxFirst 20 and
    /// reference 40 gives limit 2 and ratio 0.4, so first = min(20, 2/0.4) = 5 and second = 0.4·5 =
    /// 2, returning (5, 2). A zero part gets limit 0; (0, 0) returns (0, 0). The list always holds
    /// one pair.
    /// </summary>
    List<Tuple<double, double>> LimitComponentPair(Tuple<double, double> pair, double maxFirst, double reference)
    {
      List<Tuple<double, double>> result = new List<Tuple<double, double>>();
      double maxSecond = reference * 0.05;
      double second = pair.Item2;
      double first = pair.Item1;

      if (second == 0)
      {
        maxSecond = 0;
        maxFirst = Math.Sign(first) * maxFirst;
      }
      else if (first == 0)
      {
        maxFirst = 0;
        maxSecond = Math.Sign(second) * maxSecond;
      }
      else
      {
        double ratio = Math.Abs(second / first);

        maxFirst = Math.Sign(first) * Math.Min(maxFirst, maxSecond / ratio);
        maxSecond = Math.Sign(second) * Math.Abs(ratio * maxFirst);
      }

      result.Add(new Tuple<double, double>(maxFirst, maxSecond));

      return result;
    }
  }
}
