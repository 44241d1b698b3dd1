/*
 * Works out how a joint's component rows, as springs at height ZCoord with a given stiffness,
 * share a bending moment M and an axial force N by rotating about a neutral axis. The first
 * constructor tries each row height, plus one just below the lowest, as the cut between active and
 * inactive rows. It accepts the first cut whose solved axis is consistent with that cut, and
 * derives the rotation, the initial stiffness M/angle and the row forces from it. The second
 * constructor only sums row forces that are already known.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALDATIA.Eurocode.Components;

namespace RALDATIA.Eurocode.JointCalc
{
    public class CCalcHelper_S_J_ResultPoint
    {
        /// <summary>
        /// ComponentRows must hold at least one row, because taking the lowest ZCoord throws on an
        /// empty list.
        /// </summary>
        public CCalcHelper_S_J_ResultPoint(List<CComponentRow> ComponentRows,double M,double N)
        {
            List<CComponentRow> TensionRows = ComponentRows.Where(a => a.IsTension).ToList();
            List<CComponentRow> PressRows = ComponentRows.Where(a => !a.IsTension).ToList();
            InitialStiffness = double.PositiveInfinity;
            RotationAngle = 0;
            M_el = M;

            List<double> ztest = new List<double>();
            ComponentRows.ForEach(a => ztest.Add(a.ZCoord));
            // With a cut 0.001 below the lowest row, every row is active when M >= 0.
            ztest.Add(ComponentRows.Min(a =>a.ZCoord)-0.001);
            // The sign of M picks the active side: rows above the cut for M >= 0, and rows below
            // it otherwise.
            bool Comp = M >= 0;
            foreach (double z in ztest)
            {
                if (Comp)
                    ActiveRows = ComponentRows.Where(a => a.ZCoord> z).ToList();
                else
                    ActiveRows = ComponentRows.Where(a => a.ZCoord < z).ToList();
                // No row on the active side carries nothing: its axis is 0/0 and must not be taken.
                if (ActiveRows.Count == 0)
                    continue;

                double k = ActiveRows.Sum(a => a.Stiffness);
                double sz2 = ActiveRows.Sum(a => a.ZCoord);
                double z2 = ActiveRows.Sum(a => a.Stiffness * a.ZCoord);
                double z3 = ActiveRows.Sum(a => a.Stiffness * a.ZCoord * a.ZCoord);
                // For N = 0 this gives z2/k, the stiffness-weighted mean height; for example, two
                // rows of stiffness 2 at 0.1 and 0.3 give 0.8/4 = 0.2.
                NeutralAxisZ = (M * z2 + N * z3) / (M * k + N * z2);
                // If no cut is accepted, ActiveRows keeps the last candidate's rows and
                // RotationAngle stays 0.
                if (NeutralAxisZ==z ||(   TensionRows.Where(a=>Comp ? a.ZCoord > NeutralAxisZ : a.ZCoord < NeutralAxisZ).Count() == ActiveRows.Where(a=>a.IsTension).Count()
                        && PressRows.Where(a=>Comp ? a.ZCoord > NeutralAxisZ : a.ZCoord < NeutralAxisZ).Count() == ActiveRows.Where(a=>!a.IsTension).Count()))
                {
                    // With M = 0, the angle comes from the axial balance instead of the moment
                    // balance.
                    RotationAngle = (M != 0) ? Math.Atan(M / (z3 - NeutralAxisZ * z2)) : Math.Atan(-N / (z2 - NeutralAxisZ * k));
                    // Leaving here keeps InitialStiffness at positive infinity.
                    if(RotationAngle==0||M==0)
                        break;
                    InitialStiffness = M/ RotationAngle;
                    break;
                }
            }

            F_ActiveRows = new Dictionary<double, double>();
            ElementMoment = 0;
            ElementAxialForce = 0;
            if (RotationAngle != 0)
            {
                foreach (CComponentRow row in ActiveRows)
                {
                    // The force grows linearly with the distance from the axis. Because forces are
                    // keyed by ZCoord, rows at the same height keep only the last force.
                    double F = -Math.Tan(RotationAngle) * (row.ZCoord - NeutralAxisZ) * row.Stiffness;
                    F_ActiveRows[row.ZCoord] = F;
                    ElementMoment -= F * row.ZCoord;
                    ElementAxialForce += F;
                }
            }
            else
            {
                // Without rotation, every active row gets the same force: N divided by the summed
                // stiffness.
                double h = ActiveRows.Sum(a => a.Stiffness);
                double FInt = N / h;
                ActiveRows.ForEach(a => F_ActiveRows[a.ZCoord] = FInt);
                ElementAxialForce = -F_ActiveRows.Values.Sum(); 
            }

            // Both totals are rounded to whole units.
            ElementMoment = Math.Round(ElementMoment);
            ElementAxialForce = Math.Round(ElementAxialForce);
        }




        /// <summary>
        /// A result point whose row forces are known already (keyed by ZCoord), e.g. those of the
        /// joint's M-N resistance; rows without force are not active.
        /// </summary>
        public CCalcHelper_S_J_ResultPoint(List<CComponentRow> ComponentRows, Dictionary<double, double> F_Rows, double M)
        {
            // A row with a zero force or no entry is inactive. ToDictionary throws if two active
            // rows share a ZCoord.
            ActiveRows = ComponentRows.Where(a => F_Rows.ContainsKey(a.ZCoord) && F_Rows[a.ZCoord] != 0).ToList();
            F_ActiveRows = ActiveRows.ToDictionary(a => a.ZCoord, a => F_Rows[a.ZCoord]);
            M_el = M;
            // These stay NaN, because no axis, rotation or stiffness is known from given forces.
            NeutralAxisZ = RotationAngle = InitialStiffness = double.NaN;
            ElementMoment = Math.Round(-F_ActiveRows.Sum(a => a.Value * a.Key));
            ElementAxialForce = Math.Round(F_ActiveRows.Values.Sum());
        }

        /// <summary>
        /// The moment the row forces were worked out for.
        /// </summary>
        public double M_el
        {
            get;
            private set;
        }

        public double ElementMoment
        {
            get;
            private set;
        }

        public double ElementAxialForce
        {
            get;
            private set;
        }

        public double NeutralAxisZ
        {
            get;
            private set;
        }

        public double RotationAngle
        {
            get;
            private set;
        }

        public double InitialStiffness
        {
            get;
            private set;
        }

        public Dictionary<double, double> F_ActiveRows
        {
            get;
            private set;
        }

        public List<CComponentRow> ActiveRows
        {
            get;
            private set;
        }
    }
}
