/*
 * Computes the moment–axial force (M-N) resistance of a joint for each load case, builds lists of
 * M-N limit points, and writes result tables. For one load case, CalculateJointResistance turns
 * the load into an angle in the N–M plane and repeatedly asks CalculateResistanceForMethod for a
 * resistance point until the utilization settles. CalculateMNResistance computes the start and end
 * points of the hogging and sagging branches of the chosen model (ductile, non-ductile from
 * interpolated elasticPoints, or shear panel), picks the branch whose angle range holds the load,
 * and hands it to IterateResistance. IterateResistance steps and then bisects a position along
 * that branch until the point's angle matches the load angle. Under BeCo, points are rebuilt with
 * the spring model from BuildSpringModel for the load case. The elastic paths read the shared
 * elasticPoints list, so it must be filled before they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALDATIA.Library.Language;
using RALDATIA.Library.Units;
using RALDATIA.Library.Helper;
using RALDATIA.Eurocode;
using RALDATIA.Eurocode.Components;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Library.Messages;
using FW.DocumentOutputLib;
using System.IO;

namespace RALDATIA.MNInteraction
{
    [LanguageClassAttribute]
    public partial class CCalc_EP_MN
        : CCalc_EP
    {
        private const int IndexIncrement = 1;
        private const double IndexStep = 2.7;

        private MN_Result_Container plasticResult;
        /// <summary>
        /// Scratch slot that CalculateNonDuctileLimits overwrites with every point it builds, so
        /// afterwards it holds only the last one.
        /// </summary>
        private MN_Result_Container nonDuctileResult;
        /// <summary>
        /// Written by CalculateDuctileBeCoList as the spring_k of the current point plus the pair
        /// offset j, which is 0 or 1.
        /// </summary>
        private double currentSpringK;
        /// <summary>
        /// Values that InterpolateElasticPoint reads by fractional index and
        /// CalculateNonDuctileLimits reads one by one; both index into it directly, so it must hold
        /// values before any elastic calculation.
        /// </summary>
        private List<double> elasticPoints;

        /// <summary>
        /// Limit on the steps of one IterateResistance search; once it is passed the search throws
        /// instead of returning a partial point.
        /// </summary>
        private int maxIterations = 100;
        /// <summary>
        /// Limit on the utilization loop in CalculateJointResistance; the loop test is i &lt;=
        /// maxUtilIterations, so up to 101 passes run with the default of 100.
        /// </summary>
        private int maxUtilIterations = 100;
        private List<List<MN_Result_Container>> resultLists = new List<List<MN_Result_Container>>();
        private bool calculateResults = true;

        /// <summary>
        /// Running total of angle-search steps over all IterateResistance calls; it is only added
        /// to here, never reset.
        /// </summary>
        private int angleIterationCount;
        private int auxiliaryIterationCount;
        /// <summary>
        /// Running total of utilization passes over all CalculateJointResistance calls; it is only
        /// added to here, never reset.
        /// </summary>
        private int utilIterationCount;


        public Dictionary<int, List<MN_Result_Container>>[] MN_Limits_Ductile_Beta;
        public Dictionary<int, List<MN_Result_Container>>[] MN_Limits_NonDuctile_Beta;
        public Dictionary<int, List<MN_Result_Container>>[] MN_Limits_CWS_Beta;

        public Dictionary<int, List<MN_Result_Container>> MN_Final = new Dictionary<int, List<MN_Result_Container>>();

        public Dictionary<int, List<MN_Result_Container>>[] MN_Final_Beta, MN_EC3_Beta;
        public Dictionary<int, List<Tuple<double, List<MN_Result_Container>>>> MN_FixedBetas = new Dictionary<int, List<Tuple<double, List<MN_Result_Container>>>>();
        /// <summary>
        /// OutputNormalChecks reads this only through ContainsValue, to choose the footnote under
        /// the summary table.
        /// </summary>
        public Dictionary<int, CCalc_FrameJoint.MNInteractionConsiderationType> MN_ConsiderationForLC = new Dictionary<int, CCalc_FrameJoint.MNInteractionConsiderationType>();
        /// <summary>
        /// One resistance point per load case. The summary table in OutputNormalChecks indexes it
        /// with every key of Lcs, so each load case needs an entry before that output runs.
        /// </summary>
        public Dictionary<int, MN_Result_Container> Joint_Rd = new Dictionary<int, MN_Result_Container>();
        /// <summary>
        /// Exposed through JointsBeta; OutputMNdiagram reads the first container stored under key
        /// 0.
        /// </summary>
        private Dictionary<int, List<MNInfoContainer>> jointsBeta = new Dictionary<int, List<MNInfoContainer>>();
        /// <summary>
        /// Backing field of calculate_BetaEqual2; it starts true and changes only through the
        /// private setter.
        /// </summary>
        private bool betaEqual2 = true;

        /// <summary>
        /// Backing field of useLoadcaseKappa; it starts true and changes only through the private
        /// setter.
        /// </summary>
        private bool loadcaseKappa = true;

        /// <summary>
        /// Passes name, caption and log on to CCalc_EP; all fields keep their declared starting
        /// values.
        /// </summary>
        public CCalc_EP_MN(string aName, string aCaption, CMessages aLog)
            : base(aName, aCaption, aLog)
        {
        }

        /// <summary>
        /// Registers the English user-facing strings of this class with their German text in the
        /// given CLanguage.
        /// </summary>
        [LanguageInitMethod]
        static private void AddTranslations(CLanguage L)
        {
            L.AddTransStr("MN-Controll", "M-N-Kontrolle");
            L.AddTransStr("Check on load-capacity and additional detailed information", "Tragfähigkeitsnachweis und erweiterte detaillierte Informationen");

            L.AddTransStr("M-N Limits", "M-N-Grenzen");
            L.AddTransStr("Normalforce-Limit", "Normalkraftgrenze");
            L.AddTransStr("This Normalforce is derived from the sum of the tension components.", "Die maximal ertragbare Normalkraft wird aus der Summe der Zugkomponentenwiderstände ermittelt.");

            L.AddTransStr("This limit is based on the tension- and compression-components.", "Dieses Limit basiert auf den Zug- und Druckkomponentenwiderständen.");
            L.AddTransStr("This limit is based on Eurocode 3.", "Dieser Grenzwert basiert auf dem Eurocode3.");
            L.AddTransStr("This limit combines the tension components and the compression resistance.", "Dieser Grenzwert kombiniert die Zugkomponentenwiderstände mit dem Druckwiderstand.");
            L.AddTransStr("M-N Resistance of the joint", "M-N-Traglast der Verbindung");

            L.AddTransStr("Interpolation region", "Interpolationsbereich");
        }

        /// <summary>
        /// Read-only from outside; the private setter is the only way to change the value.
        /// </summary>
        public bool calculate_BetaEqual2
        {
            get { return this.betaEqual2; }
            private set { this.betaEqual2 = value; }
        }

        public bool useLoadcaseKappa
        {
            get { return this.loadcaseKappa; }
            private set { this.loadcaseKappa = value; }
        }

        public Dictionary<int, List<MNInfoContainer>> JointsBeta
        {
            get { return this.jointsBeta; }
        }

        protected override void DoPrepare()
        {
            base.DoPrepare();
        }

        protected override void DoDataCheck()
        {
            base.DoDataCheck();
        }

        /// <summary>
        /// Reads elasticPoints at a fractional position A by linear interpolation between the two
        /// neighbouring entries. For sagging it walks the list forward; for hogging it walks it
        /// from the end. Example with values [0, 10, 20, 30] and A = 1.5: sagging uses entries 1
        /// and 2 and gives 10 + (20 - 10) * 0.5 = 15; hogging uses entries 2 and 1 and gives 20 +
        /// (10 - 20) * 0.5 = 15.
        /// </summary>
        private double InterpolateElasticPoint(double A, bool aMhogging)
        {
            int nMax0 = this.elasticPoints.Count;
            // A may not pass the last index. When the elastic stepping loop in CalculatePoint
            // moves past the end without finding a defined point, it stops with this exception.
            if (A > nMax0 - 1) throw new Exception("Invalid startpoint");

            int aSubIndex1 = (int)A;
            int aSubIndex2 = aSubIndex1 + 1;
            double aSubIndex = (A - aSubIndex1);

            // Mirrors the position for hogging. With 4 values, A = 0 becomes entry 3 and moves
            // down toward entry 2, so position 0 is the last value of the list.
            if (aMhogging)
            {
                aSubIndex1 = nMax0 - aSubIndex1 - 1;
                aSubIndex2 = aSubIndex1 - 1;
            }

            double v1 = this.elasticPoints[aSubIndex1];
            // There is no neighbour beyond either end of the list, so the entry is returned as is
            // and nothing is extrapolated.
            if (aSubIndex2 > nMax0 - 1 || aSubIndex2 < 0) return v1;
            double v2 = this.elasticPoints[aSubIndex2];
            // (1 - 0) is the spacing of one between neighbouring indices, so this is plain linear
            // interpolation by the fraction of A.
            return v1 + (v2 - v1) / (1 - 0) * aSubIndex;
        }

        /// <summary>
        /// Builds one resistance point of the requested model at position A. The ductile model uses
        /// A directly as a spring position. The elastic model turns A into an interpolated
        /// elasticPoints value and may move A forward through ref. The shear model builds from
        /// aShear and does not use A. Under BeCo, ductile and elastic points are rebuilt with the
        /// load-case spring model, and p3 is passed on as the utilization.
        /// </summary>
        private MN_Result_Container CalculatePoint(ref double A, double p3, int aLC, MNInfoContainer aMNInfo, MN_Result_Container.momentdirection aMdirection, MN_Result_Container.Bemessungsverfahren aMethod, bool aCalcOnlyOnePoint, MN_Result_Container aShear = null)
        {
            MN_Result_Container tempres = null;
            switch (aMethod)
            {
                case MN_Result_Container.Bemessungsverfahren.plastisch:
                    double y1 = A;
                    MN_Ductile aduc = new MN_Ductile(aMNInfo, aMdirection, y1, double.NaN);
                    if (base.IsBeCo)
                    {
                        tempres = RecalculateForBeCo(aMNInfo, aduc.ResultContainer, MN_Result_Container.Bemessungsverfahren.plastisch, aLC, p3);
                    }
                    else
                    {
                        tempres = aduc.ResultContainer;

                    }
                    break;
                case MN_Result_Container.Bemessungsverfahren.elastisch:
                    // A is lowered first because the loop raises it before each try, so the first
                    // try uses the A that was passed in.
                    A -= 1;
                    do
                    {
                        A += 1;
                        double h = this.InterpolateElasticPoint(A, aMdirection == MN_Result_Container.momentdirection.hogging);

                        MNInfoContainer _tmpMNInfo = aMNInfo;

                        MN_NonDuctile q = new MN_NonDuctile(_tmpMNInfo, aMdirection, h);
                        tempres = q.ResultContainer;

                        if (base.IsBeCo)
                        {
                            if (q.ResultContainer != null)
                            {
                                tempres = this.RecalculateForBeCo(aMNInfo, q.ResultContainer, MN_Result_Container.Bemessungsverfahren.elastisch, aLC, p3);
                            }                          
                        }
                        // A null point is not defined at this position. If only one point is
                        // wanted, the null goes back to the caller. Otherwise A moves on by one
                        // and the loop tries again, and the caller sees the moved A through ref.
                        if (tempres == null)
                        {
                            if (aCalcOnlyOnePoint) { break; } else { continue; }
                        }
                        break;
                    }
                    while (true);
                    break;
                case MN_Result_Container.Bemessungsverfahren.Shear:
                    // aShear supplies the load direction and the beta for the shear panel model;
                    // the transverse-stiffener flag is looked up for this load case.
                    MN_CWS MNInf2 = new MN_CWS(aMNInfo, aShear, base.IsTopOfColumn, base.isTransverseSymmetricalStiffener(aLC), fIsOtherSideMresist, true, this, aLC);
                    tempres = MNInf2.Result;
                    break;
            }
            return tempres;
        }

        /// <summary>
        /// Sets the full position range of a branch and computes the points at both ends. The
        /// ductile range runs from -1 to SpringContainerCount - 1; the elastic range covers every
        /// index of elasticPoints. For other methods, A and p2 keep the values the caller gave.
        /// Index 0 of the returned list is the start point and index 1 is the end point.
        /// </summary>
        private List<MN_Result_Container> CalculateBoundaryPoints(ref double A, ref double p2, double p3, int aLC, MNInfoContainer aMNInfo, MN_Result_Container.momentdirection aMdirection, MN_Result_Container.Bemessungsverfahren aMethod)
        {
            List<MN_Result_Container> results = new List<MN_Result_Container>();
            switch (aMethod)
            {
                case MN_Result_Container.Bemessungsverfahren.plastisch:
                    A = -1;
                    p2 = aMNInfo.SpringContainerCount - 1;
                    break;
                case MN_Result_Container.Bemessungsverfahren.elastisch:
                    A = 0;
                    p2 = this.elasticPoints.Count - 1;
                    break;
                default:
                    break;
            }
            // Both calls pass by ref, so an undefined elastic start point moves A forward to the
            // first defined index. IterateResistance later uses that moved value as the lower
            // bound of its search.
            results.Add(CalculatePoint(ref A, p3, aLC, aMNInfo, aMdirection, aMethod, false));
            results.Add(CalculatePoint(ref p2, p3, aLC, aMNInfo, aMdirection, aMethod, false));
            return results;
        }

        /// <summary>
        /// Finds the resistance point on the load ray of load case aLC and its utilization. It
        /// repeats the resistance search with the latest utilization until the largest recent
        /// utilizations agree. It returns null when no point of the chosen branch lies on the load
        /// ray. Mshear seeds the shear method and is ignored by the others.
        /// </summary>
        private MN_Result_Container CalculateJointResistance(MNInfoContainer aMNInfo, MN_Result_Container.Bemessungsverfahren aMethod, int aLC, MN_Result_Container Mshear = null)
        {
            MN_Result_Container result = Mshear;
            double moment = this.M_b_Ed(aLC);
            // N_b_Ed is negated here and in CalculateMNResistance, so both use the same sign
            // convention for N.
            double n_normal = -this.N_b_Ed(aLC);
            double zM = this.Get_z_eq(moment);

            // With no load there is nothing to search: a point with utilization 0 and the lever
            // arm for a zero moment is returned.
            if (moment == 0 && n_normal == 0)
            {
                result = new MN_Result_Container();
                result.SetUtilization(0);
                result.SetZRd(zM);
                return result;
            }
            // A zero moment counts as hogging.
            MN_Result_Container.momentdirection aMomentdirection = moment >= 0 ? MN_Result_Container.momentdirection.hogging : MN_Result_Container.momentdirection.sagging;

            // Load direction as an angle in [0, 2π), with M on the first axis and N on the second;
            // for example, M = 100 and N = 100 give 45°.
            double alpha = NormalizeAngle(Math.Atan2(n_normal, moment));

            // Iteration Loop
            double util = 2.0;
            // The utilization starts at 2.0 and is handed to the first pass. Each later pass
            // receives the utilization of the pass before it.
            int i = 0;
            int keepUtilsMax = 6;
            // Holds at most the last six utilizations; the oldest is dropped before a new one is
            // added.
            Queue<double> utils = new Queue<double>();
            bool recalculate;
            do
            {
                // For Shear, the result of the previous pass goes back in as Mcws, so each pass
                // starts from the last shear point; the first pass uses the Mshear argument.
                result = this.CalculateResistanceForMethod(aMNInfo, util, aLC, alpha, aMethod, aMomentdirection, result);
                // No point of the branch lies on the load ray: the null goes back to the caller,
                // which takes the ductile curve in place of the elastic one.
                if (result == null) return null;
                // The utilization is the load over the resistance along the moment axis, for
                // example |120 / 150| = 0.8. When |M| is 1.0 or less it is taken along the N axis,
                // which avoids dividing a tiny moment.
                util = Math.Abs(moment) > 1.0 ? Math.Abs(moment / result.M) : Math.Abs(n_normal / result.N);
                result.SetUtilization(util);
                if (utils.Count >= keepUtilsMax)
                    utils.Dequeue();
                utils.Enqueue(util);
                double[] utils_sorted = utils.ToList().OrderByDescending(xy1 => xy1).ToArray();
                // The loop stops once the two largest kept utilizations differ by at most 0.01.
                // For example, kept values 0.95 and 0.958 stop it. A single value always forces
                // another pass.
                recalculate = utils_sorted.Length < 2? true: utils_sorted[0] - utils_sorted[1] > 0.01;
                i++; utilIterationCount += 1;
            } while (i <= maxUtilIterations && recalculate != false);

            // Z_Rd is overwritten after the loop with the lever arm for the load moment, whatever
            // the method set.
            result.SetZRd(zM);

            if (aMethod == MN_Result_Container.Bemessungsverfahren.Shear)
            {
                // Shear points get N negated, as CalculateShearLimits also does for its points.
                result.N = result.N * -1;
            }
            return result;
        }

        /// <summary>
        /// Dispatches one resistance evaluation. Shear builds a point from the incoming container
        /// Mcws. Every other method searches the M-N branches along the angle alpha.
        /// </summary>
        private MN_Result_Container CalculateResistanceForMethod(MNInfoContainer aMNInfo, double util, int aLC, double alpha, MN_Result_Container.Bemessungsverfahren aMethod, MN_Result_Container.momentdirection aMomentdirection, MN_Result_Container Mcws)
        {
            MN_Result_Container result = null;
            // wenn Schubfeld
            if (aMethod == MN_Result_Container.Bemessungsverfahren.Shear)
            {
                double A = double.NaN;
                result = this.CalculatePoint(ref A, util, aLC, aMNInfo, aMomentdirection, aMethod, false, Mcws);
                // The beta is copied from Mcws, so Mcws must not be null in the shear branch.
                result.SetBeta(Mcws.beta);
            }
            else
            {
                // ansonsten Nachweis (M, N)
                result = this.CalculateMNResistance(aMNInfo, util, aLC, alpha, aMethod, aMomentdirection);
            }
            return result;
        }

        /// <summary>
        /// Chooses the model and the branch for the load angle alpha, then searches that branch. If
        /// the joint and its reversed joint both lack non-ductile springs, the elastic request is
        /// computed as plastic. If the load points into the end region between the two branch ends,
        /// the point is built directly without a search.
        /// </summary>
        private MN_Result_Container CalculateMNResistance(MNInfoContainer aMNInfo, double aUtil, int aLC, double alpha, MN_Result_Container.Bemessungsverfahren aMethod, MN_Result_Container.momentdirection aMomentdirection)
        {
            MN_Result_Container result = null;
            double backupi, backupX;

            List<MN_Result_Container> upperLowerResults, upperLowerResults2;
            double A = -1, A2 = -1, B = -1, B2 = -1;


            double aMomentum = this.M_b_Ed(aLC);
            double aNormal = -this.N_b_Ed(aLC);

            if (aMethod == MN_Result_Container.Bemessungsverfahren.elastisch)
            {
                // With no non-ductile springs in either direction there is nothing elastic to
                // interpolate, so both directions use the ductile model.
                if (aMNInfo.NonductileSprings.Count == 0 && aMNInfo.ReversedJoint.NonductileSprings.Count == 0)
                { // none in both joints, use plastic calculation
                    aMethod = MN_Result_Container.Bemessungsverfahren.plastisch;
                    upperLowerResults = this.CalculateBoundaryPoints(ref A, ref B, aUtil, aLC, aMNInfo, MN_Result_Container.momentdirection.hogging, aMethod);
                    upperLowerResults2 = this.CalculateBoundaryPoints(ref A2, ref B2, aUtil, aLC, aMNInfo, MN_Result_Container.momentdirection.sagging, aMethod);
                }
                else
                {
                    upperLowerResults = this.CalculateBoundaryPoints(ref A, ref B, aUtil, aLC, aMNInfo, MN_Result_Container.momentdirection.hogging, aMethod);
                    upperLowerResults2 = this.CalculateBoundaryPoints(ref A2, ref B2, aUtil, aLC, aMNInfo, MN_Result_Container.momentdirection.sagging, aMethod);

                    // If alpha lies on the arc that runs from the first sagging point to the first
                    // hogging point, the elastic results are dropped and both directions are
                    // recomputed with the plastic model.
                    if (this.IsAngleInRange(upperLowerResults2[0].Angle, upperLowerResults[0].Angle, alpha))
                    {
                        aMethod = MN_Result_Container.Bemessungsverfahren.plastisch;
                        upperLowerResults = this.CalculateBoundaryPoints(ref A, ref B, aUtil, aLC, aMNInfo, MN_Result_Container.momentdirection.hogging, aMethod);
                        upperLowerResults2 = this.CalculateBoundaryPoints(ref A2, ref B2, aUtil, aLC, aMNInfo, MN_Result_Container.momentdirection.sagging, aMethod);
                    }
                }
            }
            else
            {
                upperLowerResults = this.CalculateBoundaryPoints(ref A, ref B, aUtil, aLC, aMNInfo, MN_Result_Container.momentdirection.hogging, aMethod);
                upperLowerResults2 = this.CalculateBoundaryPoints(ref A2, ref B2, aUtil, aLC, aMNInfo, MN_Result_Container.momentdirection.sagging, aMethod);
            }

            // Index 0 is each branch's start point and index 1 its end point; only their angles
            // are used to classify alpha.
            double rotPoint1 = upperLowerResults[0].Angle;
            double rotPoint2 = upperLowerResults[1].Angle;

            double rotPoint1_2 = upperLowerResults2[0].Angle;
            double rotPoint2_2 = upperLowerResults2[1].Angle;

            // The load points between the two branch ends. The point takes the mean N of the two
            // end points and the M of the load ray at that N. Example: end N values of 400 and 420
            // give 410; with M_Ed = 50 and N = 100 this gives M = 50 * 410 / 100 = 205.
            if (this.IsAngleInRange(rotPoint2, rotPoint2_2, alpha))
            {
                double upperNormal = (upperLowerResults[1].N + upperLowerResults2[1].N) / 2.0;
                double upperMoment = aMomentum * upperNormal / aNormal;
                result = new MN_Result_Container(MN_Result_Container.momentdirection.not_given, upperNormal, upperMoment, aMethod);

                double _Z_Rd = (upperLowerResults[1].Z_Rd + upperLowerResults2[1].Z_Rd) / 2;
                result.SetBeta(aMNInfo.beta);
                result.SetZRd(_Z_Rd);

                return result;
            }
            // select plastic range
            else if (this.IsAngleInRange(rotPoint1, rotPoint2, alpha))
            {
                // alpha lies on the hogging branch, between its start and end angles.
                aMomentdirection = MN_Result_Container.momentdirection.hogging;
            }
            else if (this.IsAngleInRange(rotPoint2_2, rotPoint1_2, alpha))
            {
                // The sagging arc is tested from its end angle to its start angle, because its
                // angles run the other way round the circle.
                aMomentdirection = MN_Result_Container.momentdirection.sagging;
            }
            else
            {
                // alpha lies in none of the hogging, end-region or sagging arcs.
                throw new Exception("no valid range found");
            }

            // A and B bound a hogging search, and A2 and B2 bound a sagging one. backupi and
            // backupX receive the final position and angle and are not used further. A false
            // result means the search left its range, and the null then goes to the caller.
            if (!this.IterateResistance(out result, alpha, out backupi, out backupX, aUtil, aLC, aMNInfo, aMomentdirection, aMethod, A, A2, B, B2))
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Searches a position x along one branch for the point whose angle in the N–M plane equals
        /// aTargetAngle, within 0.001°. First it steps x by one position toward the target until
        /// the signed angle error changes sign. Then it bisects the bracket that gives. It returns
        /// false if x leaves the branch range, and it throws after maxIterations steps. On success,
        /// result holds the last evaluated point.
        /// </summary>
        private bool IterateResistance(out MN_Result_Container result, double aTargetAngle, out double x, out double alpha, double aUtil, int aLC, MNInfoContainer aMNInfo, MN_Result_Container.momentdirection aMomentdirection,
                          MN_Result_Container.Bemessungsverfahren aMethod, double flo3, double flo3_2, double B, double B2)
        {
            // When the branch direction disagrees with the sign of the load moment (sagging with
            // M_Ed > 0, or hogging with M_Ed < 0), the target is turned by π. The found point is
            // turned back by RotatePi at the end.
            bool needRotate = aMomentdirection == MN_Result_Container.momentdirection.sagging && M_b_Ed(aLC) > 0 || aMomentdirection == MN_Result_Container.momentdirection.hogging && M_b_Ed(aLC) < 0;
            if (needRotate) { aTargetAngle += Math.PI; }
            // The search range of the chosen direction: the start position from
            // CalculateBoundaryPoints, which may have been moved forward, up to its end position.
            double start = aMomentdirection == MN_Result_Container.momentdirection.hogging ? flo3 : flo3_2;
            double Bnew = aMomentdirection == MN_Result_Container.momentdirection.hogging ? B : B2;
            x = start;
            // Coarse step of one position, used until the sign change is found.
            double temp = 1;
            int backupi2 = 0;
            double newalpha = double.NaN, newalphabackup = double.NaN, backupx2 = x;
            // AA holds the two bracketing positions and AA2 the signed angle errors at them; NaN
            // marks a value that is not yet known.
            double[] AA = new double[2];
            double[] AA2 = new double[2];
            AA[0] = double.NaN; AA2[0] = double.NaN;
            AA[1] = double.NaN; AA2[1] = double.NaN;
            bool calcNewX, keepIterating = true, firstFix = true;

            // iteration loop
            do
            {
                // With aCalcOnlyOnePoint true, the elastic model does not step past an undefined
                // position.
                result = CalculatePoint(ref x, aUtil, aLC, aMNInfo, aMomentdirection, aMethod, true);
                alpha = this.NormalizeAngle(Math.Atan2(result.N, result.M));
                double diffAngles = this.AngleDifference(aTargetAngle, alpha);

                // The angle error in degrees; any value of 0.001 or less ends the search at this
                // point.
                double diff = Math.Abs(diffAngles * 180.0 / Math.PI);

                // Only while a debugger is attached, each pass appends one tab-separated trace
                // line to a fixed text file; the result does not depend on it.
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.IO.StreamWriter swr = new System.IO.StreamWriter("d:/FW37resi_cgd_7.txt", true);
                    swr.WriteLine(String.Join("\t", new string[] 
                    {   string.Format("i={0}", aUtil),
                        string.Format("x={0}", x),
                        string.Format("aUtil={0}", aTargetAngle *180/Math.PI),
                        string.Format("alpha={0}", alpha*180/Math.PI),
                        string.Format("diffAngles={0}", diffAngles*180/Math.PI),
                        string.Format("M={0}", result.M/1e3),
                        string.Format("N={0}", result.N/1e3),
                        string.Format("beta={0}", result.beta),
                        string.Format("z_rd={0}", result.Z_Rd),
                        string.Format("backupi2={0}", backupi2)
                    }));
                    swr.Close();
                }

                if (diff > 0.001)
                {
                    calcNewX = true;

                    // The signed error is negated for hogging, so a positive newalpha always means
                    // x must increase, whichever way the branch turns.
                    newalpha = diffAngles;
                    if (aMomentdirection == MN_Result_Container.momentdirection.hogging)
                    {
                        newalpha = -diffAngles;
                    }

                    // Coarse phase. Example from start -1: at x = -1 the error is positive (no
                    // previous sign), so x becomes 0. At 0 it is still positive, so x becomes 1.
                    // At 1 it turns negative, so the bracket is [0, 1], x becomes 0.5, and
                    // bisection takes over.
                    if (firstFix)
                    {
                        AA[0] = backupx2; AA2[0] = newalphabackup;
                        AA[1] = x; AA2[1] = newalpha;
                        newalphabackup = newalpha; backupx2 = x;

                        // No previous error, or the same sign as before: the target has not been
                        // crossed yet, so x moves one position in the direction the sign gives.
                        if (double.IsNaN(AA2[0]) || Math.Sign(newalpha) == Math.Sign(AA2[0]))
                        {
                            if (Math.Sign(newalpha) > 0)
                            { x = x + temp; }
                            else
                            { x = x - temp; }
                        }
                        else
                        {
                            // The sign changed between the previous and the current position, so
                            // these two now bracket the target and the midpoint is tried next.
                            x = this.Average(AA);
                            firstFix = false;
                        }
                    }
                    else
                    {
                        // Bisection: the bracket end whose error has the same sign as the new
                        // error is replaced by x, so the target stays between the two ends.
                        if (Math.Sign(newalpha) == Math.Sign(AA2[0]))
                        {
                            AA[0] = x; AA2[0] = newalpha;
                        }
                        else if (Math.Sign(newalpha) == Math.Sign(AA2[1]))
                        {
                            AA[1] = x; AA2[1] = newalpha;
                        }
                        else
                        {
                            throw new Exception("things didn't met up according to their magnitudes");
                        }

                        backupx2 = x;
                        x = this.Average(AA);
                    }


                    // Leaving the branch range means the target angle cannot be reached here; for
                    // example, a first error that points below the start position ends the search
                    // at once.
                    if (x < start || x > Bnew)
                    {
                        return false;
                    }

                    // Once the new midpoint is within 1e-8 of the position just evaluated, the
                    // loop ends with that evaluated point.
                    if (Math.Abs(x - backupx2) < 1e-08)
                    {
                        keepIterating = false;
                    }

                    backupi2++;
                    angleIterationCount += 1;

                    // The count includes coarse steps and bisection steps; passing maxIterations
                    // throws rather than returning an unconverged point.
                    if (backupi2 > maxIterations)
                    {
                        throw new Exception("Values do not convert to the given tolerance");
                    }

                    if (!keepIterating) { calcNewX = false; }
                }
                else
                {
                    calcNewX = false;
                }
            } while (calcNewX);
            // Undoes the π turn of the target for a search on the opposite branch.
            if (needRotate) { result.RotatePi(); }
            return true;
        }

        /// <summary>
        /// Creates a table with one column per header value. It has two header rows when units are
        /// given and one otherwise.
        /// </summary>
        protected ITable OutputMNResistanceTables(IDocumentOutput aOutput, string tableName, List<string> _values, List<string> _units, List<WrapType> _wraps)
        {
            int nCols = _values.Count();
            ITable hTable = aOutput.AddTable(nCols, tableName);

            hTable.SetWrapTypes(_wraps.ToArray());
            hTable.HeaderRowCount = _units != null ? 2 : 1;

            hTable.AddRow(_values.ToArray());
            if (_units != null) { hTable.AddRow(_units.ToArray()); }
            return hTable;
        }

        /// <summary>
        /// Adds one result point to the table. A point with spring forces gets one row per spring,
        /// and only the first row repeats the point number, M, N and method. A point without spring
        /// forces gets a single row marked with "*", and interpolatedPoint is set.
        /// </summary>
        protected void OutputAddResistanceRow(ITable hTable, MN_Result_Container result, int _resultIndex, ref bool interpolatedPoint)
        {
            int i2;
            string col1, col2, col3, col4, col5, col6, col7, col8;
            col1 = _resultIndex.ToString();
            col2 = CUnts.GetFormattedValue(EUnit.Moment, result.M);
            // N is shown with the opposite sign of the stored value.
            col3 = CUnts.GetFormattedValue(EUnit.Force, -1 * result.N);
            col4 = result.Bemessung.ToString();
            col5 = "";
            col6 = "";
            col7 = "";
            col8 = "";
            if (result.F_springRd != null)
            {
                for (int i = 0; i < result.F_springRd.Count(); ++i)
                {
                    col5 = (i + 1).ToString();
                    // Hogging lists the springs in stored order and sagging in reverse; for
                    // example, with 3 springs the sagging row i = 0 shows spring force index 2.
                    if (result.Momentdirection == MN_Result_Container.momentdirection.hogging)
                    {
                        i2 = i;
                    }
                    else
                    {
                        i2 = result.F_springRd.Count() - 1 - i;
                    }

                    // Later rows of the same point leave the point columns empty, so they read as
                    // a group under the first row.
                    if (i != 0)
                    {
                        col1 = "";
                        col2 = "";
                        col3 = "";
                        col4 = "";
                    }
                    col6 = CUnts.GetFormattedValue(EUnit.Force, result.F_springRd[i2]);
                    // Elongation and stiffness are shown only for elastic points that carry
                    // stiffness values; otherwise the last two cells keep their previous contents.
                    if (result.Bemessung == MN_Result_Container.Bemessungsverfahren.elastisch && result.springStiffness != null)
                    {
                        col7 = CUnts.GetFormattedValue(EUnit.Displacement, result.springElongation[i2]);
                        col8 = CUnts.GetFormattedValue(EUnit.ExtensionalStiffness, result.springStiffness[i2]);
                    }
                    hTable.AddRow(col1, col2, col3, col4, col5, col6, col7, col8);
                }
            }
            else
            {
                // Points without spring forces come from interpolation; the "*" on M and N ties
                // them to the footnote in OutputNormalChecks.
                interpolatedPoint = true;
                col4 = "";
                col2 += "*";
                col3 += "*";

                hTable.AddRow(col1, col2, col3, col4, col5, col6, col7, col8);
            }
        }

        /// <summary>
        /// After the base output, writes spring tables for the first stored info container. One
        /// table gives ductile forces and stiffness per spring. Another gives the non-ductile
        /// forces and the stiffness that calc_xSpring yields at those forces for hogging. A third
        /// does the same for sagging using the reversed joint.
        /// </summary>
        protected override void OutputMNdiagram(IDocumentOutput aOutput)
        {
            base.OutputMNdiagram(aOutput);

            // The heading level is lowered for the "M-N Limits" heading and then raised again for
            // the tables under it.
            int old = aOutput.DecHeadingLevel();
            IHeading header = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.VisualUserMessage, "M-N Limits"));
            int old2 = aOutput.IncHeadingLevel();

            List<SpringContainer> lSpring;
            MNInfoContainer lMNInfo;
            List<string> values = new List<string>();
            List<string> units = new List<string>();


            // Ductile Principle

            lMNInfo = JointsBeta[0][0];

            // All tables below read the first container stored under key 0 of JointsBeta, so that
            // entry must exist.
            values.Add(CLng.TranslateString(CLng.EDest.VisualUserMessage, "ID"));
            units.Add("");

            values.Add("Lever arm");
            units.Add(this.strDim_Length);

            values.Add("Ductile resistance");
            units.Add(this.strUnitForce);

            values.Add("Elastic resistance");
            units.Add(this.strUnitForce);

            values.Add("Ductile extensional stiffness");
            units.Add(this.strStiff_ExtensionalStiffness);

            int n = values.Count;
            // string.Format gets an empty string for {0} and the beta for {1}; the title only uses
            // {1}.
            ITable hTable = aOutput.AddTable(n, string.Format(CLng.TranslateString(CLng.EDest.VisualUserMessage, "Ductile Force and Stiffness for Beta = {1}"), string.Empty, lMNInfo.beta));
            hTable.HeaderRowCount = 2;

            hTable.AddRow(values.ToArray());
            hTable.AddRow(units.ToArray());

            lSpring = new List<SpringContainer>(lMNInfo.SpringContainers);

            foreach (SpringContainer lSpr in lSpring)
            {
                List<string> lColls = new List<string>();

                // Row numbers are one-based positions in SpringContainers.
                int lId = lMNInfo.SpringContainers.IndexOf(lSpr);
                lColls.Add((lId + 1).ToString());
                lColls.Add(uDim_Length.GetFormattedValue(lSpr.Leverarm));
                lColls.Add(uForce.GetFormattedValue(lSpr.Fii_Rd));
                lColls.Add(uForce.GetFormattedValue(lSpr.Fii_el));
                lColls.Add(uStiff_ExtensionalStiffness.GetFormattedValue(lSpr.ki_ini_coefficient));
                hTable.AddRow(lColls.ToArray());
            }

            // Non Ductile Principle

            values.Clear();
            units.Clear();

            values.Add(CLng.TranslateString(CLng.EDest.VisualUserMessage, "ID"));
            units.Add("");

            values.Add("Ductile resistance for zero-spring");
            units.Add(this.strUnitForce);

            values.Add("Elastic resistance for zero-spring");
            units.Add(this.strUnitForce);

            values.Add("Ductile extensional stiffness no Mu");
            units.Add(this.strStiff_ExtensionalStiffness);

            values.Add("Ductile extensional stiffness with Mu");
            units.Add(this.strStiff_ExtensionalStiffness);

            n = values.Count();
            string str = CLng.TranslateString(CLng.EDest.VisualUserMessage, "Ductile Force and Stiffness for Beta = {1}") + " " + CLng.TranslateString(CLng.EDest.VisualUserMessage, "(Hogging)");
            hTable = aOutput.AddTable(n, str);
            hTable.AddRow(values.ToArray());
            hTable.AddRow(units.ToArray());

            lSpring = new List<SpringContainer>(lMNInfo.SpringContainers);

            // For each spring: the stored FiRd force, the elastic force, and calc_xSpring
            // evaluated at each of the two forces.
            foreach (SpringContainer lSpr in lSpring)
            {
                List<string> lColls = new List<string>();

                int lId = lSpring.IndexOf(lSpr);
                lColls.Add((lId + 1).ToString());
                lColls.Add(uForce.GetFormattedValue(lMNInfo.FiRd[lId]));
                lColls.Add(uForce.GetFormattedValue(lSpr.Fii_el));
                lColls.Add(uStiff_ExtensionalStiffness.GetFormattedValue(lSpr.calc_xSpring(lMNInfo.FiRd[lId])));
                lColls.Add(uStiff_ExtensionalStiffness.GetFormattedValue(lSpr.calc_xSpring(lSpr.Fii_el)));
                hTable.AddRow(lColls.ToArray());
            }

            // The sagging table has the same columns; its rows come from the reversed joint.
            str = CLng.TranslateString(CLng.EDest.VisualUserMessage, "Ductile Force and Stiffness for Beta = {1}") + " " + CLng.TranslateString(CLng.EDest.VisualUserMessage, "(Sagging)");
            hTable = aOutput.AddTable(n, str);
            hTable.AddRow(values.ToArray());
            hTable.AddRow(units.ToArray());

            // Non Ductile Principle reversed
            // Reversed joint

            lMNInfo = lMNInfo.ReversedJoint;
            lSpring = new List<SpringContainer>(lMNInfo.SpringContainers);
            // The reversed joint's springs are listed from last to first, so the numbering follows
            // the original joint's order.
            lSpring.Reverse();

            foreach (SpringContainer lSpr in lSpring)
            {
                List<string> lColls = new List<string>();

                int lId = lSpring.IndexOf(lSpr);
                // Maps the row back to the stored index: with 3 springs, row 0 reads index 2 and
                // row 2 reads index 0.
                int lId2 = lSpring.Count() - lId - 1;
                lColls.Add((lId + 1).ToString());
                lColls.Add(uForce.GetFormattedValue(lMNInfo.FiRd[lId2]));
                lColls.Add(uForce.GetFormattedValue(lMNInfo.SpringContainers[lId2].Fii_el));
                lColls.Add(uStiff_ExtensionalStiffness.GetFormattedValue(lSpr.calc_xSpring(lMNInfo.FiRd[lId2])));
                lColls.Add(uStiff_ExtensionalStiffness.GetFormattedValue(lSpr.calc_xSpring(lMNInfo.SpringContainers[lId2].Fii_el)));
                hTable.AddRow(lColls.ToArray());
            }
        }

        /// <summary>
        /// Writes two tables after the base checks. The first lists, per loaded load case, the
        /// resistance point and its spring rows. The second summarizes load, resistance and the
        /// larger of the N and M utilizations. Footnotes explain points marked "*".
        /// </summary>
        protected override void OutputNormalChecks(IDocumentOutput aOutput)
        {
            base.OutputNormalChecks(aOutput);

            ITable hTable;
            bool interpolatedPoint = false;

            IHeading iHeading = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.VisualUserMessage, "Check on load-capacity and additional detailed information"));

            List<string> values, units;
            List<WrapType> wraps;

            string tableName = CLng.TranslateString(CLng.EDest.VisualUserMessage, "M-N Resistance of the joint");

            values = new List<string>()
            { CLng.TranslateString(CLng.EDest.VisualUserMessage, "Point"),
              "N,Ed",
              "N,Rd",
              CLng.TranslateString(CLng.EDest.VisualUserMessage, "M,Ed"),
              CLng.TranslateString(CLng.EDest.VisualUserMessage, "ID"),
              "Interpolated Point ?",
              "Dist-Selection",
              "Mathematical Selection"
            };

            units = new List<string>()
            { "",
              "[" + CUnts.GetUnit(EUnit.Moment).GetUnit() + "]",
              "[" + CUnts.GetUnit(EUnit.Force).GetUnit() + "]",
              "",
              "",
              "[" + CUnts.GetUnit(EUnit.Force).GetUnit() + "]",
              "[" + CUnts.GetUnit(EUnit.Displacement).GetUnit() + "]",
              "[" + CUnts.GetUnit(EUnit.ExtensionalStiffness).GetUnit() + "]"
            };

            wraps = new List<WrapType>()
            { WrapType.NoWrap,WrapType.NoWrap,WrapType.NoWrap,WrapType.NoWrap,WrapType.NoWrap,
              WrapType.NoWrap,WrapType.NoWrap,WrapType.NoWrap
            };

            // Header with eight columns, two header rows and no wrapping.
            hTable = OutputMNResistanceTables(aOutput, tableName, values, units, wraps);

            // Renders Resultcontainers 

            foreach (int Lc in Lcs.Keys)
            {
                // Load cases without load are skipped, so they get no row in this table.
                if (N_b_Ed(Lc) == 0 && M_b_Ed(Lc) == 0)
                {
                    continue;
                }

                // The flag is cleared before each row, so after the loop it reflects only the row
                // written last.
                interpolatedPoint = false;

                MN_Result_Container aresult = this.Joint_Rd[Lc];
                OutputAddResistanceRow(hTable, aresult, Lc, ref interpolatedPoint);
            }
            // The footnote text depends on the joint-wide interaction setting, not on the
            // per-load-case dictionary.
            if (interpolatedPoint)
            {
                if (this.MNInteractionConsideration == CCalc_FrameJoint.MNInteractionConsiderationType.coded)
                    aOutput.AddText("*" + CLng.TranslateString(CLng.EDest.VisualUserMessage, "The interpolation region is described in the Design-section."));
                else if (this.MNInteractionConsideration == CCalc_FrameJoint.MNInteractionConsiderationType.interpolate)
                    aOutput.AddText("*" + CLng.TranslateString(CLng.EDest.VisualUserMessage, "Interpolated points are always the last points in a cycle-row i.e. (N=0,M=y) or (N=x,M=0)"));
            }

            // Util

            values = new List<string>(){CLng.TranslateString(CLng.EDest.VisualUserMessage, "Point"), "N{0}", "M{0}", "Utilization",
                                        "Result", CLng.TranslateString(CLng.EDest.VisualUserMessage, "Max. N-M Utilization"), CLng.TranslateString(CLng.EDest.VisualUserMessage, "Selection")};
            units = null;

            tableName = CLng.TranslateString(CLng.EDest.VisualUserMessage, "Summary of Check on load-capacity") + 
                "*";
            // Summary table of seven columns with a single header row.
            hTable = aOutput.AddTable(7, tableName);
            hTable.SetWrapTypes(WrapType.NoWrap, WrapType.NoWrap, WrapType.NoWrap, WrapType.NoWrap, WrapType.NoWrap, WrapType.NoWrap);
            hTable.HeaderRowCount = 1;
            hTable.AddRow(CLng.TranslateString(CLng.EDest.VisualUserMessage, "Point"), "N{0}", "M{0}", "Utilization",
                                        "Result", CLng.TranslateString(CLng.EDest.VisualUserMessage, "Max. N-M Utilization"), CLng.TranslateString(CLng.EDest.VisualUserMessage, "Selection"));

            foreach (int LC in this.Lcs.Keys)
            {
                double _NEd = N_b_Ed(LC);
                double _MEd = M_b_Ed(LC);

                double _NRd = -1 * this.Joint_Rd[LC].N;
                double _MRd = this.Joint_Rd[LC].M;

                double _NRd2, _MRd2;
                // Each ratio is 0 when its load component is 0, and the larger ratio decides.
                // Example: N 100 of 400 gives 0.25, M 60 of 80 gives 0.75, so the utilization is
                // 0.75, shown as fulfilled.
                _NRd2 = _NEd == 0 ? 0 : Math.Abs(_NEd / _NRd);
                _MRd2 = _MEd == 0 ? 0 : Math.Abs(_MEd / _MRd);

                double _util = Math.Max(_NRd2, _MRd2);

                // Load cases are numbered from 1 here, while the resistance table shows the key as
                // stored.
                hTable.AddRow(LC + 1, CUnts.GetFormattedValuePlusUnit(EUnit.Force, _NEd), CUnts.GetFormattedValuePlusUnit(EUnit.Force, _NRd)
                                    , CUnts.GetFormattedValuePlusUnit(EUnit.Moment, _MEd), CUnts.GetFormattedValuePlusUnit(EUnit.Moment, _MRd)
                                    , _util.ToString("F3")
                                    , _util <= 1.0 ? "<span class=\"ok\">" + CLng.TranslateString(CLng.EDest.VisualUserMessage, "fulfilled") + "</span>"
                                                   : "<span class=\"bad\">" + CLng.TranslateString(CLng.EDest.VisualUserMessage, "not fulfilled") + "</span>");
            }

            // If any load case uses interpolation, that footnote wins over the one for calculated
            // points.
            if (this.MN_ConsiderationForLC.ContainsValue(CCalc_FrameJoint.MNInteractionConsiderationType.interpolate))
            {
                aOutput.AddText("*" + CLng.TranslateString(CLng.EDest.VisualUserMessage, "Interpolated points."));
            }
            else if (this.MN_ConsiderationForLC.ContainsValue(CCalc_FrameJoint.MNInteractionConsiderationType.coded))
            {
                IText temp = aOutput.AddText("*" + CLng.TranslateString(CLng.EDest.VisualUserMessage, "Calculated points. The interpolation region is described in the Design-section."));
            }
        }

        /// <summary>
        /// Joins two point lists into one: the compression list reversed, then the tension list in
        /// order. Either list may be null and is then skipped. Example: compression [c1, c2] and
        /// tension [t1, t2] give [c2, c1, t1, t2].
        /// </summary>
        private static List<MN_Result_Container> addTogehterCompressionTension(List<MN_Result_Container> aListCompr, List<MN_Result_Container> aListTens)
        {
            List<MN_Result_Container> Newlist = new List<MN_Result_Container>();

            if (aListCompr != null)
            {
                List<MN_Result_Container> list_new = new List<MN_Result_Container>(aListCompr);
                list_new.Reverse();

                foreach (MN_Result_Container res in list_new)
                {
                    Newlist.Add(res);
                }
            }

            if (aListTens != null)
            {
                foreach (MN_Result_Container res in aListTens)
                {
                    Newlist.Add(res);
                }
            }
            return Newlist;
        }

        /// <summary>
        /// Builds a resistance point on a straight interaction line. The line runs between the
        /// pure-moment point and the pure-axial point of the list that match the load signs. The
        /// load is taken from N_and_M, with Item1 as M and Item2 as N. Pure or near-zero loads are
        /// handled first; otherwise the load ray is intersected with the line.
        /// </summary>
        private MN_Result_Container InterpolateResult(Tuple<double, double> N_and_M, List<MN_Result_Container> list, bool maxutil, double util)
        {
            List<MN_Result_Container> Allres = new List<MN_Result_Container>(list);

            double NEd = N_and_M.Item2;
            double MEd = N_and_M.Item1;

            // Pure-moment candidate: among points with N exactly 0, the largest M for MEd >= 0 and
            // the smallest otherwise. The pure-axial candidate is chosen the same way among points
            // with M exactly 0, by the sign of NEd.
            MN_Result_Container _hoggingResult = MEd >= 0 ? Allres.Where(xyz => xyz.N == 0).WhereMax(xyz => xyz.M).First()        // hogging
                                                       : Allres.Where(xyz => xyz.N == 0).WhereMin(xyz => xyz.M).First();         // sagging

            MN_Result_Container _compressionResult = NEd >= 0 ? Allres.Where(xyz => xyz.M == 0).WhereMax(xyz => xyz.N).First()     // Tension
                                                        : Allres.Where(xyz => xyz.M == 0).WhereMin(xyz => xyz.N).First();           // Compression


            double  MRd = _hoggingResult.M, 
                    NRd = _compressionResult.N ;
            double utilMoment = MEd;
            double utilNormal = NEd;
            MN_Result_Container.momentdirection aMomentdirection;
            MN_Result_Container.Bemessungsverfahren aMethod;
            // No load gives a zero point with no direction and no method.
            if (utilMoment == 0 && utilNormal == 0)
            {
                aMomentdirection = MN_Result_Container.momentdirection.not_given;
                aMethod = MN_Result_Container.Bemessungsverfahren.not_given;
                return new MN_Result_Container(aMomentdirection, 0, 0, aMethod);
            }

            // not necessarily needed but good for plots to restrict to min 5% tension-resistance
            if ( base.MNInteractionConsideration == CCalc_FrameJoint.MNInteractionConsiderationType.interpolate)
            {
                // In interpolate mode, a small axial load is lifted to 5% of N_pl_b with the
                // load's sign, at the full moment resistance. Example: N_pl_b = 2000 means any |N|
                // up to 100 becomes ±100.
                if(Math.Abs(utilNormal) <= 0.05*base.N_pl_b)
                {
                   aMomentdirection = _hoggingResult.Momentdirection;
                   aMethod = MN_Result_Container.Bemessungsverfahren.not_given;
                   return new MN_Result_Container(aMomentdirection, Math.Sign(N_and_M.Item2) * 0.05 * N_pl_b , _hoggingResult.M, aMethod);
                }
            }


            // A pure axial load takes the axial resistance, and a pure moment load takes the
            // moment resistance, with no interpolation.
            if (utilMoment == 0)
            {
                if (_compressionResult == null)
                {
                    aMomentdirection = MN_Result_Container.momentdirection.not_given;
                    aMethod = MN_Result_Container.Bemessungsverfahren.plastisch;
                }
                else
                {
                    aMomentdirection = _compressionResult.Momentdirection;
                    aMethod = _compressionResult.Bemessung;
                }
                return new MN_Result_Container(aMomentdirection, NRd, 0, aMethod);
            }
            else if (utilNormal == 0)
            {
                aMomentdirection = _hoggingResult.Momentdirection;
                aMethod = _hoggingResult.Bemessung;
                return new MN_Result_Container(aMomentdirection, 0, MRd, aMethod);
            }
            // Intersects the load ray N = ratioPN * M with the line N/NRd + M/MRd = 1. NRdUsed
            // holds the moment and MRdUsed the axial force of that point. Example: NRd = 1000, MRd
            // = 200, N = 100, M = 50 gives ratio 2, NRdUsed = 1000 / 7 ≈ 142.9 and MRdUsed ≈
            // 285.7, and 285.7/1000 + 142.9/200 = 1.
            double ratioPN = utilNormal / utilMoment;
            double NRdUsed = NRd / (ratioPN + NRd / MRd);
            double MRdUsed = ratioPN * NRdUsed;

            aMomentdirection = _hoggingResult.Momentdirection;
            aMethod = _hoggingResult.Bemessung;

            if (maxutil)
            {
                // Make sure that we have no point at N=0 and M=tiny
                if (Math.Abs(MRdUsed) < 0.05 * Math.Abs(util))
                {
                    // If MRdUsed is below 5% of |util|, NRdUsed is reset to the smaller of |MRd|
                    // and |0.05 * util / ratioPN|, keeping its sign, and MRdUsed is recomputed
                    // along the ray.
                    NRdUsed = Math.Sign(NRdUsed) * Math.Min(Math.Abs(MRd), Math.Abs(0.05 * util / ratioPN));
                    MRdUsed = ratioPN * NRdUsed;
                }
            }

            // The arguments go in the N, M order used by the other constructor calls here, so
            // MRdUsed becomes N and NRdUsed becomes M.
            MN_Result_Container result = new MN_Result_Container(aMomentdirection, MRdUsed, NRdUsed, aMethod);

            return result;
        }

        /// <summary>
        /// One ductile point per position, from -1 up to SpringContainerCount - 1, each with the
        /// lever arm for a unit moment of the given direction. For example, 3 spring containers
        /// give positions -1, 0, 1, 2, which is 4 points.
        /// </summary>
        private List<MN_Result_Container> CalculateDuctileLimits(MNInfoContainer aMNInfo, MN_Result_Container.momentdirection aMomentDir)
        {
            // Get_z_eq is asked with +1 for hogging and -1 for sagging, so only the sign of the
            // moment selects the lever arm.
            double z_eq = aMomentDir == MN_Result_Container.momentdirection.hogging ? Get_z_eq(1) : Get_z_eq(-1);  // >= 0 hogging | <0 sagging

            List<MN_Result_Container> aResultContainer = new List<MN_Result_Container>();
            aResultContainer.Clear();
            int i = -1;

            while (i < aMNInfo.SpringContainerCount)
            {
                MN_Ductile aDuctile = new MN_Ductile(aMNInfo, aMomentDir, i, z_eq);

                aResultContainer.Add(aDuctile.ResultContainer);
                i++;
            }
            return aResultContainer;
        }

        /// <summary>
        /// Under BeCo, rebuilds a point with the info container from BuildSpringModel for this load
        /// case and beta, keeping the rotation point. Z_Rd is taken from the original joint for
        /// hogging and from the reversed joint for sagging. Returns null when the non-ductile
        /// rebuild fails. The utilization is always written, even when nothing is rebuilt.
        /// </summary>
        private MN_Result_Container  RecalculateForBeCo(MNInfoContainer aMNInfo, MN_Result_Container aMNResult, MN_Result_Container.Bemessungsverfahren aMethod, int aLC, double aUtil=double.NaN, double aBeta = double.NaN)
        {
            bool isDuktil = aMethod == MN_Result_Container.Bemessungsverfahren.plastisch;
            double zRotPoint = double.NaN;
            MN_Result_Container tempres = aMNResult;
            if (aMNInfo.isBeCo)
            {
                // The Z_Rd joint is picked from the container that was passed in, before aMNInfo
                // is replaced by the rebuilt model below.
                MNInfoContainer zRdJoint = tempres.Momentdirection == MN_Result_Container.momentdirection.hogging ? aMNInfo : aMNInfo.ReversedJoint;

                // The rebuilt model depends only on the load case and the beta of the container
                // that was passed in.
                aMNInfo = BuildSpringModel(aLC, aMNInfo.beta);

                if (isDuktil)
                {
                    // The ductile point is rebuilt at the same rotation point, so it stays at the
                    // same position on the branch.
                    MN_Ductile ADuc = new MN_Ductile(aMNInfo, tempres.Momentdirection, tempres.zRotPoint, double.NaN);
                    tempres = ADuc.ResultContainer;
                }
                else
                {
                    zRotPoint = aMNResult.zRotPoint;
                    MN_NonDuctile qNonDuc = new MN_NonDuctile(aMNInfo, tempres.Momentdirection, zRotPoint);
                    tempres = qNonDuc.ResultContainer;
                    if (tempres == null) { return null; }
                }
                // Z_Rd is computed from the spring forces of the rebuilt point.
                tempres.SetZRd(new Calc_Z_Rd(zRdJoint, tempres.F_springRd).Z_Rd);
            }
            tempres.SetUtilization(aUtil);
            
            return tempres;
        }

        /// <summary>
        /// Under BeCo, rebuilds the ductile limit list for load case aLC. Each adjacent pair with
        /// different N contributes both of its points, so a point shared by two pairs appears twice
        /// before the cleanup pass. Without BeCo, the same list instance is returned unchanged. The
        /// callers' utilization arrives as aBeta, while the utilization argument is NaN.
        /// </summary>
        private List<MN_Result_Container> CalculateDuctileBeCoList(int aLC, MNInfoContainer aMNInfo, List<MN_Result_Container> aResultContainer, double util)
        {
            List<MN_Result_Container> aResultContainerNew = new List<MN_Result_Container>();

            // only renders additional plastic points when algorithm selected
            if (base.IsBeCo)
            {
                int i = 0;
                while (i < aResultContainer.Count() - 1)
                {
                    // Neighbours with the same N add nothing; for N values [0, 50, 50, 120], only
                    // the pairs (0, 1) and (2, 3) are used, which gives 4 entries.
                    if (aResultContainer[i].N == aResultContainer[i + 1].N)
                    {
                        i += 1; continue;
                    }
                    for (int j = 0; j <= 1; j++)
                    {
                        // j is 0 for the lower point of the pair and 1 for the upper; only the two
                        // listed cases can occur.
                        currentSpringK = aResultContainer[i].spring_k + j * (1.0) / (1.0);
                        MN_Result_Container aresult;
                        switch (j)
                        {
                            case 0:
                                aresult = aResultContainer[i];
                                break;
                            case 1:
                                aresult = aResultContainer[i + 1];
                                break;
                            default:
                                aresult = new MN_Ductile(aMNInfo, aResultContainer[i].Momentdirection, currentSpringK, double.NaN).ResultContainer;
                                break;
                        }

                        // M-N elastisch und plastisch zusammenführen
                        aResultContainerNew.Add(RecalculateForBeCo(aMNInfo, aresult, MN_Result_Container.Bemessungsverfahren.plastisch, aLC, double.NaN, util));
                    }
                    i++;
                }
                // Cleanup pass: where two neighbours share the same Z_Rd and the first one's
                // rotation point is not a whole number, the first one is removed.
                int aCounter = 0;
                while (aCounter < aResultContainerNew.Count - 1)
                {
                    if (aResultContainerNew[aCounter].Z_Rd == aResultContainerNew[aCounter + 1].Z_Rd)
                    {
                        if (aResultContainerNew[aCounter].zRotPoint % 1 != 0)
                        {
                            aResultContainerNew.RemoveAt(aCounter);
                        }
                    }
                    aCounter++;
                }
            }
            else
            {
                aResultContainerNew = aResultContainer;
            }
            return aResultContainerNew;
        }

        /// <summary>
        /// Under BeCo, rebuilds every non-ductile point for load case aLC and drops those whose
        /// rebuild gives null. A null input list gives null. Without BeCo, the same list instance
        /// is returned unchanged.
        /// </summary>
        private List<MN_Result_Container> CalculateNonDuctileBeCoList(int aLC, MNInfoContainer aMNInfo, List<MN_Result_Container> aResultContainer, double util)
        {
            MNInfoContainer aNewInfo = aMNInfo;
            List<MN_Result_Container> aResultContainerNew = null;
            
            // only renders additional plastic points when algorithm selected
            if (base.IsBeCo)
            {
                if (aResultContainer != null)
                {
                    aResultContainerNew = new List<MN_Result_Container>();
                    int i = 0;

                    foreach (MN_Result_Container _oResult in aResultContainer)
                    {
                        MN_Result_Container result = RecalculateForBeCo(aNewInfo, _oResult, MN_Result_Container.Bemessungsverfahren.elastisch, aLC, double.NaN, util);

                        // points that are not defined are skipped
                        if (result != null)
                        {
                            aResultContainerNew.Add(result);
                        }

                        i++;
                    }
                }
            }
            else
            {
                aResultContainerNew = aResultContainer;
            }

            return aResultContainerNew;
        }
    
        /// <summary>
        /// Builds the non-ductile limit points for one direction, one per elasticPoints value, with
        /// each point's Z_Rd set to the lever arm for a unit moment of that direction. Values whose
        /// point is undefined are left out. It returns null when the direction has no non-ductile
        /// springs.
        /// </summary>
        private List<MN_Result_Container> CalculateNonDuctileLimits(int aLC, MNInfoContainer aMNInfo, MN_Result_Container.momentdirection aMomentDir)
        {
            List<MN_Result_Container> aResultContainer = null;

            // z_eq =  >= 0 hogging | <0 sagging
            double z_eq = aMomentDir == MN_Result_Container.momentdirection.hogging ? Get_z_eq(1) : Get_z_eq(-1);

            // Hogging counts the joint's own non-ductile springs; sagging counts those of the
            // reversed joint.
            int iNonDuctile = aMomentDir == MN_Result_Container.momentdirection.hogging ? aMNInfo.NonductileSprings.Count : aMNInfo.ReversedJoint.NonductileSprings.Count;
            if (iNonDuctile > 0)
            {
                aResultContainer = new List<MN_Result_Container>();

                for (int k = 0; k < elasticPoints.Count; k++)
                {
                    MN_NonDuctile aNonDuctile = new MN_NonDuctile(aMNInfo, aMomentDir, elasticPoints[k]);

                    nonDuctileResult = aNonDuctile.ResultContainer;

                    if (nonDuctileResult != null)
                    {
                        nonDuctileResult.SetZRd(z_eq);
                        aResultContainer.Add(nonDuctileResult);
                    }
                }
            }
            else
            {
                aResultContainer = null;
            }

            return aResultContainer;
        }

        /// <summary>
        /// Samples the shear panel resistance in 36 load directions around the N–M plane for load
        /// case aLC. Each direction uses a load of magnitude 1e5, with M = cos and N = sin of the
        /// angle. The returned points have N negated.
        /// </summary>
        private List<MN_Result_Container> CalculateShearLimits(MNInfoContainer qJoint, int aLC)
        {
            List<MN_Result_Container> tempMN = new List<MN_Result_Container>();

            MNInfoContainer q = new MNInfoContainer(null, null, 0, qJoint.beta, true);
            // 36 samples place the directions 10° apart.
            int max = 36;

            for (int i = 0; i < max; ++i)
            {
                double alpha = 2 * Math.PI / max * i;

                // Example: i = 18 gives an angle of π, so M = -1e5 and N ≈ 0, and the load is
                // treated as sagging because M is negative.
                double y3 = Math.Cos(alpha) * 1E5;
                double y4 = Math.Sin(alpha) * 1E5;

                MN_Result_Container Mshear =
                    new MN_Result_Container(y3 >= 0 ? MN_Result_Container.momentdirection.hogging : MN_Result_Container.momentdirection.sagging,
                        y4, y3,
                        MN_Result_Container.Bemessungsverfahren.Shear);

                // The lever arm is the one for the sample's own moment sign.
                Mshear.SetZRd(Get_z_eq(y3));

                MN_CWS MNInf2 = new MN_CWS(qJoint, Mshear, base.IsTopOfColumn, qJoint.beta, fIsOtherSideMresist, false, this, aLC);

                MN_Result_Container tmp = MNInf2.Result;

                // N is negated, as CalculateJointResistance does for shear points.
                tmp.N = tmp.N * -1;
                tempMN.Add(tmp);
            }
            return tempMN;
        }

        /// <summary>
        /// Under BeCo, builds one shear panel point for each listed point that has a whole-number
        /// rotation point, and leaves out results with an infinite M or N. Without BeCo, the list
        /// is empty.
        /// </summary>
        private List<MN_Result_Container> CalculateCWSLimits(MNInfoContainer MNInfo, List<MN_Result_Container> aShear, int aLC)
        {
            List<MN_Result_Container> aListCWS = new List<MN_Result_Container>();

            if (base.IsBeCo)
            {
                int i = 0;
                foreach (MN_Result_Container aMshear in aShear)
                {                   
                    i++;
                    // Points with a fractional rotation point lie between spring positions and are
                    // skipped.
                    if (aMshear.zRotPoint % 1 != 0) continue;

                    MN_CWS MNInf2 = new MN_CWS(MNInfo, aMshear, base.IsTopOfColumn, MNInfo.beta, fIsOtherSideMresist, false, this, aLC);

                    MN_Result_Container aResult = MNInf2.Result;
                    if (double.IsInfinity(aResult.M) || double.IsInfinity(aResult.N)) continue;

                    aListCWS.Add(aResult);
                }
            }
            return aListCWS;
        }

        /// <summary>
        /// Adds 2π once to a negative angle. This maps the output of Atan2, which lies in (-π, π],
        /// onto [0, 2π); for example, -90° becomes 270°.
        /// </summary>
        private double NormalizeAngle(double alpha)
        {
            if (alpha < 0)
                alpha += Math.PI * 2;
            return alpha;
        }

        /// <summary>
        /// Signed difference alpha2 - alpha1 taken the short way round the circle, in [-π, π].
        /// Example: alpha1 = 350° and alpha2 = 10° give -340°, which becomes +20°.
        /// </summary>
        private double AngleDifference(double alpha1, double alpha2)
        {
            alpha2 = NormalizeAngle(alpha2);
            alpha1 = NormalizeAngle(alpha1);

            double diffAlpha = alpha2 - alpha1;

            if (Math.Abs(diffAlpha) > Math.PI)
            {
                if (diffAlpha <= 0)
                    diffAlpha = Math.PI * 2 + diffAlpha;
                else
                    diffAlpha = -Math.PI * 2 + diffAlpha;
            }

            return diffAlpha;
        }

        /// <summary>
        /// Returns the value of PointsA where the straight line through the pairs (PointsA[i],
        /// PointsB[i]) reaches PointsB = 0. Example: A = [2, 4] and B = [-1, 1] give 2 - (2 / 2) *
        /// (-1) = 3.
        /// </summary>
        private double FindRoot(double[] PointsA, double[] PointsB)
        {
            return PointsA[0] - (((PointsA[1]) - (PointsA[0])) / (PointsB[1] - PointsB[0])) * PointsB[0];
        }

        /// <summary>
        /// Midpoint of the two entries; IterateResistance uses it for every bisection step.
        /// </summary>
        private double Average(double[] PointsA)
        {
            return (PointsA[0] + PointsA[1]) / 2;
        }

        /// <summary>
        /// True when angleTested lies on the counter-clockwise arc from angleStart to angleEnd,
        /// ends included, for inputs in [0, 2π). Example: start 350° and end 10° span 20°; a tested
        /// 5° lies 15° along the arc and is inside, while 180° lies 190° along and is outside.
        /// </summary>
        private bool IsAngleInRange(double angleStart, double angleEnd, double angleTested)
        {
            angleEnd = NormalizeAngle(angleEnd - angleStart);
            angleTested = NormalizeAngle(angleTested - angleStart);

            return angleTested <= angleEnd;
        }
    }

}
