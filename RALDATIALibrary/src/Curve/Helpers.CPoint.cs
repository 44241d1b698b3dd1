/*
 * Models a curve as a list of points kept sorted by X and then Y, and evaluates it at a given X as
 * a step function or by linear interpolation. Points assigned through the indexer or the Points
 * setter hold a back reference to the curve, so changing their X or Y re-sorts it. SuspendSorting
 * and ResumeSorting bracket batch edits: while suspended, Sort does nothing, and after resuming a
 * Sort call is needed to restore the order.
 */
using System;
using System.Collections.Generic;
using RALDATIA.Library.Helper;
using RALDATIA.Library.Language;

namespace RALDATIA.Library.Curve {
  [LanguageClassAttribute]
  public class CCurve {
    #region Strings
    [LanguageInitMethodAttribute]
    static private void LoadStrings(CLanguage aLanguage) {
      aLanguage.AddTransStr("CURVE_TYPE_CONTINUOUS", "Kontinuierlich interpoliert");
      aLanguage.AddTransStr("CURVE_TYPE_STEP_HIGH_AT_POINT", "Stetig mit Sprung in Punkt aufwärts");
      aLanguage.AddTransStr("CURVE_TYPE_STEP_LOW_AT_POINT", "Stetig mit Sprung in Punkt abwärts");
    }
    #endregion
    /// <summary>
    /// Kept sorted by CPoint.Compare (X ascending, then Y) unless sorting is suspended; GetValue
    /// and isEqual rely on that order.
    /// </summary>
    List<CPoint> fPoints = new List<CPoint>();
    ECurveType fCurveType;
    /// <summary>
    /// Nesting depth of SuspendSorting calls; Sort does nothing while it is above zero.
    /// </summary>
    int fSortingSupressionCount = 0;

    public CCurve() { }

    public CPoint this[int Index] {
      get { return fPoints[Index]; }
      // In the setter, the curve is assigned to the new value, so editing its X or Y will re-sort
      // the curve.
      set { value.Curve = this; fPoints[Index] = value; Sort(); }
    }

    public CPoint[] Points {
      get { return fPoints.ToArray(); }
      set {
        fPoints.Clear();
        for (int i = 0; i < value.Length; i++) {
          value[i].Curve = this;
          fPoints.Add(value[i]);
        }
        Sort();
      }
    }

    public double[] Xs() {
      List<double> tempXs = new List<double>();
      for (int i = 0; i < fPoints.Count; i++) tempXs.Add(fPoints[i].X);
      return tempXs.ToArray();
    }

    public double[] Ys() {
      List<double> tempXs = new List<double>();
      for (int i = 0; i < fPoints.Count; i++) tempXs.Add(fPoints[i].Y);
      return tempXs.ToArray();
    }

    public ECurveType CurveType { get { return fCurveType; } set { fCurveType = value; } }

    public int Count { get { return fPoints.Count; } }

    public void Clear() { fPoints.Clear(); }

    public int Add(double aX, double aY) { return Add(new CPoint(aX, aY)); }

    /// <summary>
    /// Returns the index the point ends up at after sorting, found by reference since CPoint does
    /// not override Equals.
    /// </summary>
    public int Add(CPoint aPoint) {
      fPoints.Add(aPoint);
      Sort();
      return fPoints.IndexOf(aPoint);
    }

    public int Insert(int aIndex, double aX, double aY) { return Insert(aIndex, new CPoint(aX, aY)); }

    /// <summary>
    /// The requested index only holds while sorting is suspended; otherwise Sort moves the point to
    /// its ordered place, and that place is what is returned.
    /// </summary>
    public int Insert(int aIndex, CPoint aPoint) {
      fPoints.Insert(aIndex, aPoint);
      Sort();
      return fPoints.IndexOf(aPoint);
    }

    public void SuspendSorting() { fSortingSupressionCount++; }

    /// <summary>
    /// Resuming does not sort; call Sort afterwards to reorder points changed in the meantime.
    /// aForce drops all nesting levels at once.
    /// </summary>
    public void ResumeSorting(bool aForce) { if (aForce || fSortingSupressionCount <= 0) fSortingSupressionCount = 0; else fSortingSupressionCount--; }

    public void Sort() { if (fSortingSupressionCount == 0) fPoints.Sort(CPoint.Compare); }

    public void CopyTo(CCurve aCurve) {
      aCurve.CurveType = this.CurveType;
      // The points are copied, so each curve keeps its own points.
      aCurve.Points = Array.ConvertAll(this.Points, p => new CPoint(p.X, p.Y));
    }

    /// <summary>
    /// Compares position by position by X and Y values, not by reference, so two sorted curves with
    /// the same type and coordinates are equal.
    /// </summary>
    public bool isEqual(CCurve aCurve) {
      if (this.CurveType != aCurve.CurveType) return false;
      if (this.Count != aCurve.Count) return false;
      for (int i = 0; i < Count; i++) if (CPoint.Compare(fPoints[i], aCurve[i]) != 0) return false;
      return true;
    }

    /// <summary>
    /// Evaluates the curve from the point at or left of aX. Example with points
    /// (0,10),(5,20),(10,30): at aX=7 the step types give 20 and Linear interpolates between (5,20)
    /// and (10,30); at aX=5 the step types give 20 and Continuous gives 10.
    /// </summary>
    public double GetValue(double aX) {
      ECurveType tempCurveType = fCurveType;
      // LowStep and HighStep are handled as the matching at-point step types.
      if (tempCurveType == ECurveType.LowStep) tempCurveType = ECurveType.Step_LowAtPoint;
      if (tempCurveType == ECurveType.HighStep) tempCurveType = ECurveType.Step_HighAtPoint;

      // NaN outside the range from first to last X, and also at the first X for Continuous and at
      // the last X for Step_HighAtPoint. The first-X exclusion keeps tempIndex - 1 valid for
      // Continuous below.
      if ((fPoints.Count == 0)
        || (aX < fPoints[0].X)
        || ((aX == fPoints[0].X) && (tempCurveType == ECurveType.Continuous))
        || (fPoints[fPoints.Count - 1].X < aX)
        || ((fPoints[fPoints.Count - 1].X == aX) && (tempCurveType == ECurveType.Step_HighAtPoint))
        ) return Double.NaN;

      // Walks back from the last point to the last one with X <= aX; the range check above makes
      // it stop at index 0 or later.
      int tempIndex = fPoints.Count - 1;
      while (fPoints[tempIndex].X > aX) tempIndex--;


      if (fPoints[tempIndex].X == aX) {
        // Continuous takes the Y of the point before the match, the left-hand value at a jump.
        if (tempCurveType == ECurveType.Continuous) return fPoints[tempIndex - 1].Y;
        return fPoints[tempIndex].Y;
      }
      if (tempCurveType == ECurveType.Linear) return CMathHelper.LinInterpol(fPoints[tempIndex].X, fPoints[tempIndex].Y, fPoints[tempIndex + 1].X, fPoints[tempIndex + 1].Y, aX);
      return fPoints[tempIndex].Y;
    }
  }

  public class CPoint {
    double fX;
    double fY;
    CCurve fCurve;

    public CPoint() { }
    public CPoint(double aX, double aY) {
      fX = aX;
      fY = aY;
    }

    public double X {
      get { return fX; }
      set {
        fX = value;
        // Re-sorts the owning curve so its list stays ordered after the edit.
        if (fCurve != null) fCurve.Sort();
      }
    }

    public double Y {
      get { return fY; }
      set {
        fY = value;
        if (fCurve != null) fCurve.Sort();
      }
    }

    public CCurve Curve { get { return fCurve; } set { fCurve = value; } }

    /// <summary>
    /// Orders by X, then by Y; returns 0 only when both coordinates match.
    /// </summary>
    public static int Compare(CPoint x, CPoint y) {
      if (x.X < y.X || (x.X == y.X && x.Y < y.Y)) return -1;
      if (x.X > y.X || (x.X == y.X && x.Y > y.Y)) return 1;
      return 0;
    }
  }
}
