/*
 * Builds the ductile design state of a joint for one moment direction. Each spring's design force
 * is clipped by sign at a cut position spring_k, and the clipped forces are summed into a normal
 * force and a moment about the lever-arm origin. The result container is then built from this
 * object and given z.
 */
using System;
using System.Linq;

namespace RALDATIA.MNInteraction
{
    public class MN_Ductile
    {
        public double[] F_spring_Rd { get; private set; }        //  springindex, forceindex (the same as in ResultContainer)

        public double spring_k { get; private set; }

        public double Moment { get; private set; }

        public double NormalForce { get; private set; }

        public MN_Result_Container.momentdirection direction { get; private set; }

        public MN_Result_Container.Bemessungsverfahren Bemessung { get; private set; }

        public MN_Result_Container ResultContainer { get; private set; }
        public MNInfoContainer Joint { get; private set; }

		public MN_Ductile(MNInfoContainer jointContainer, MN_Result_Container.momentdirection _direction, double _spring_k, double z = double.NaN)
        {
            direction = _direction;
            spring_k = _spring_k;

            // Any direction other than left uses the reversed joint, so all later indices and
            // lever arms refer to that mirrored geometry.
            Joint = (direction == MN_Result_Container.momentdirection.left) ? jointContainer : jointContainer.ReversedJoint;

            ResultContainer = calculate(Joint);
            ResultContainer.SetZRd(z);

        }

		private MN_Result_Container calculate(MNInfoContainer Joint)
        {

            F_spring_Rd = new double[Joint.SpringContainerCount];
            NormalForce = 0d;
            Moment = 0d;


            // With spring_k = 2.3, springs 0 to 2 keep only their positive part. Spring 3 goes to
            // Helper.Interpolate with its negative and positive parts as end values and 2.3
            // between 2 and 3. Springs 4 onward keep only their negative part.
            for (int i = 0; i < Joint.SpringContainerCount; i++)
            {
                F_spring_Rd[i] = Joint.FiRd[i];
                if (i <= Math.Floor(spring_k))
                    F_spring_Rd[i] = Math.Max(0, F_spring_Rd[i]);
                else if (i > Math.Floor(spring_k) + 1)
                    F_spring_Rd[i] = Math.Min(0, F_spring_Rd[i]);
                else
                    F_spring_Rd[i] = Helper.Interpolate(Math.Floor(spring_k), Math.Floor(spring_k) + 1, spring_k, Math.Min(0, F_spring_Rd[i]), Math.Max(0, F_spring_Rd[i]));

                NormalForce += F_spring_Rd[i];
                Moment += F_spring_Rd[i] * Joint.SpringContainers[i].Leverarm;
            }

            MN_Result_Container _Result = new MN_Result_Container(this);
            return _Result;
        }



    }
}
