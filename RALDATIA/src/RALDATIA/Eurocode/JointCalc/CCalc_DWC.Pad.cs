using System;
using System.Collections.Generic;

namespace RALDATIA.Eurocode.JointCalc {

	public partial class CCalc_DWC {

		private sealed partial class IterationContext {
			/// <summary>
			/// Utilisation of the most loaded top bolt under the shear force aV when the cleats turn
			/// about their top edge (no pad): the moment V/2 * TopDistance of one cleat is taken by
			/// the bolt rows in tension, z_i measured from the top; shear and tension are combined
			/// after EN 1993-1-8 Table 3.4.
			/// </summary>
			public double cal(double aV) {
				CCalc_DWC lOwner = Context.Owner;
				if(ForceHistory == null) {
					ForceHistory = new List<double>();
				}
				ForceHistory.Add(aV);
				CleatLoads = Context.BoltTensions(aV, 0d);
				lOwner.xh = Context.BoltPositions[Context.BoltPositions.Count - 1];
				lOwner.xj = CleatLoads[CleatLoads.Count - 1];
				return Context.Utilisation(aV, lOwner.xj);
			}
		}

		private sealed partial class CalcContext {
			/// <summary>
			/// Same as IterationContext.cal, but the cleats turn about the bottom of the pad, so each
			/// lever arm grows by the pad height; the pad takes the sum of the bolt tensions.
			/// </summary>
			public double cap(double aV) {
				List<double> lTensions = BoltTensions(aV, Owner.ut);
				Owner.xo = EN1993_1_8.F_t_Rd(Owner.tj.BoltClass, Owner.tx, Owner.gamma_M2, null);
				Owner.xn = lTensions[lTensions.Count - 1];
				Owner.xp = 0;
				foreach(double lF in lTensions) {
					Owner.xp += Owner.to * lF;
				}
				return Utilisation(aV, Owner.xn);
			}

			/// <summary>
			/// Tension of one bolt in each top row, elastic about the pivot: F_i = M * z_i / (n2 * sum z^2).
			/// </summary>
			public List<double> BoltTensions(double aV, double aPivotOffset) {
				double lMoment = aV / 2d * TopDistance;
				double lSumZ2 = 0;
				foreach(double lZ in BoltPositions) {
					lSumZ2 += (lZ + aPivotOffset) * (lZ + aPivotOffset);
				}
				List<double> lTensions = new List<double>();
				foreach(double lZ in BoltPositions) {
					lTensions.Add(lMoment * (lZ + aPivotOffset) / (Owner.to * lSumZ2));
				}
				return lTensions;
			}

			/// <summary>
			/// F_v,Ed / F_v,Rd + F_t,Ed / (1.4 F_t,Rd) of one top bolt; the shear aV is shared by the
			/// bolts of both cleats.
			/// </summary>
			public double Utilisation(double aV, double aF_t_Ed) {
				double lF_t_Rd = EN1993_1_8.F_t_Rd(Owner.tj.BoltClass, Owner.tx, Owner.gamma_M2, null);
				return aV / (2d * Owner.tp) / Owner.fF_v_Rd_SupportBolt + aF_t_Ed / (1.4 * lF_t_Rd);
			}
		}
	}
}
