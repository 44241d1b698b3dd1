/*
 * Builds three MN limit polygons from the two design moments, the joint's Nb_pl_Rd and a full MN
 * diagram. The full diagram is intersected with a rectangle whose left edge is X = 0. The lowest
 * and highest Y on that edge give the two pure axial limits, which together with M_Rd and M_Rev_Rd
 * at zero axial force form the four-point linear diagram. The combined diagram adds flat moment
 * plateaus up to ±5 % of Nb_pl_Rd and straight lines out to the axial limits. The five-percent
 * diagram keeps only the combined points inside that band.
 */
using RALDATIA.Eurocode.JointCalc;
using System.Collections.Generic;
using System.Linq;

namespace RALDATIA.MNInteraction
{
   /// <summary>
    /// Calculates three different MN-Limit-Diagrams based on Eurocode EC3
    /// </summary>
    public class MN_EC3
    {
        /// <summary>
        /// Names the three diagram kinds that the three MN_Limits lists hold.
        /// </summary>
        public enum MN_Interaktion_Diagram
        {
            Fivepercent,
            Linear,
            Combined
        }


        /// <summary>
        /// Scratch values for the point being added: reference is its moment and value its axial
        /// force.
        /// </summary>
        double reference;
        double value;

        /// <summary>
        /// Basic normal force
        /// </summary>
        double normal_base;

        List<MN_Result_Container> limit_basic;
        /// <summary>
        /// MN-Limits from the combined model
        /// </summary>
        public List<MN_Result_Container> MN_Limits_Combined { get; private set; }
        
        /// <summary>
        /// MN-Limits from the linear model
        /// </summary>
        public List<MN_Result_Container> MN_Limits_Linear { get; private set; }
        
        /// <summary>
        /// MN-Limits from the 5%-model
        /// </summary>
        public List<MN_Result_Container> MN_Limits_FivePerCent { get; private set; }



        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="MN_input">MN-Values of the full model just for prettier graphics</param>
        public MN_EC3(CCalc_FrameJoint.MNInteractionConsiderationType MNConsideration, double M_Rd, double M_Rev_Rd,  MNInfoContainer Joint, List<MN_Result_Container> MN_input)
        {
            calc(MNConsideration, M_Rd, M_Rev_Rd, Joint, MN_input);
        }

        /// <summary>
        /// Calculates the MN-Limit-Diagram
        /// </summary>
        private void calc(CCalc_FrameJoint.MNInteractionConsiderationType MNConsideration, double M_Rd, double M_Rev_Rd, MNInfoContainer Joint, List<MN_Result_Container> MN_input)
        {
            List<ClipperLib.IntPoint> plHelper = Helper.CopyIntPoints(MN_input);


            // Rectangle from X = 0 to 1e8 and Y = −1e8 to 1e8; the intersection cuts away the part
            // of the diagram with negative X.
            List<ClipperLib.IntPoint> plMN_Test = Helper.CopyIntPoints(new List<ClipperLib.IntPoint>(){ new ClipperLib.IntPoint(0,100000000),
                new ClipperLib.IntPoint( 100000000, 100000000),new ClipperLib.IntPoint( 100000000,-100000000),new ClipperLib.IntPoint(0,-100000000)});


            List<ClipperLib.IntPoint> solution_t = Helper.ClipIntersection(plHelper, plMN_Test);

            MN_Limits_Linear = new List<MN_Result_Container>();

            normal_base = Joint.Nb_pl_Rd;

            value = 0;
            reference = M_Rd;

            // This four-argument call binds to the (direction, YK, XK, bemessung) constructor, so
            // value becomes N and reference becomes M.
            MN_Limits_Linear.Add(new MN_Result_Container(MN_Result_Container.momentdirection.hogging, value, reference, MN_Result_Container.Bemessungsverfahren.not_given));


            reference = 0;

            // Lowest Y among clipped points lying exactly on X = 0. If none lie there, Min throws
            // InvalidOperationException.
            value = solution_t.Where(x => x.X == 0).Min(j => j.Y);

            MN_Limits_Linear.Add(new MN_Result_Container(MN_Result_Container.momentdirection.not_given, value, reference, MN_Result_Container.Bemessungsverfahren.not_given));
            
            
            value = 0;
            reference = M_Rev_Rd;

            MN_Limits_Linear.Add(new MN_Result_Container(MN_Result_Container.momentdirection.sagging, value, reference, MN_Result_Container.Bemessungsverfahren.not_given));


            reference = 0;
            
            value = solution_t.Where(x => x.X == 0).Max(j => j.Y);

            MN_Limits_Linear.Add(new MN_Result_Container(MN_Result_Container.momentdirection.not_given, value, reference, MN_Result_Container.Bemessungsverfahren.not_given));
            
            // Copy of the linear list: index 0 = (0, M_Rd), 1 = lowest axial limit, 2 = (0,
            // M_Rev_Rd), 3 = highest axial limit. The combined points below refer to these
            // indices.
            limit_basic = new List<MN_Result_Container>(MN_Limits_Linear);

            MN_Limits_Combined = new List<MN_Result_Container>();

            MN_Limits_Combined.Add(limit_basic[0]);

            // Plateau at full M_Rd up to N = 0.05·Nb_pl_Rd, then the point on the line from (0,
            // M_Rd) to point 3 at that N. Example: Nb_pl_Rd = 1000, M_Rd = 200 and point 3 at N =
            // 500 give (50, 200) and, if Helper.Interpolate is linear, (50, 180).
            MN_Limits_Combined.Add(new MN_Result_Container(limit_basic[0].Momentdirection, 0.05 * normal_base, limit_basic[0].M, limit_basic[0].Bemessung));
            MN_Limits_Combined.Add(new MN_Result_Container(limit_basic[0].Momentdirection, 0.05 * normal_base, Helper.Interpolate(limit_basic[0].N, limit_basic[3].N, 0.05 * normal_base, limit_basic[0].M, limit_basic[3].M), limit_basic[0].Bemessung));


            MN_Limits_Combined.Add(limit_basic[3]);

            
            
            // Same on the sagging side: the point on the line from point 3 back to (0, M_Rev_Rd)
            // at N = 0.05·Nb_pl_Rd, then the plateau at M_Rev_Rd.
            MN_Limits_Combined.Add(new MN_Result_Container(limit_basic[2].Momentdirection, 0.05 * normal_base, Helper.Interpolate(0, limit_basic[3].N, 0.05 * normal_base, limit_basic[2].M, 0), limit_basic[2].Bemessung));
            MN_Limits_Combined.Add(new MN_Result_Container(limit_basic[2].Momentdirection, 0.05 * normal_base, limit_basic[2].M, limit_basic[2].Bemessung));

            MN_Limits_Combined.Add(limit_basic[2]);

            // The negative half mirrors this with −0.05·Nb_pl_Rd and point 1, running from
            // M_Rev_Rd through point 1 back to M_Rd. The last add repeats point 0 to close the
            // polygon.
            MN_Limits_Combined.Add(new MN_Result_Container(limit_basic[2].Momentdirection, -0.05 * normal_base, limit_basic[2].M, limit_basic[2].Bemessung));
            MN_Limits_Combined.Add(new MN_Result_Container(limit_basic[2].Momentdirection, -0.05 * normal_base, Helper.Interpolate(0, limit_basic[1].N, -0.05 * normal_base, limit_basic[2].M, 0),limit_basic[2].Bemessung));

            MN_Limits_Combined.Add(limit_basic[1]);

            MN_Limits_Combined.Add(new MN_Result_Container(limit_basic[0].Momentdirection, -0.05 * normal_base, Helper.Interpolate(0, limit_basic[1].N, -0.05 * normal_base, limit_basic[0].M, 0),limit_basic[0].Bemessung));
            MN_Limits_Combined.Add(new MN_Result_Container(limit_basic[0].Momentdirection, -0.05 * normal_base, limit_basic[0].M, limit_basic[0].Bemessung));

            MN_Limits_Combined.Add(limit_basic[0]);

            // Keeps the points whose stored, rounded N lies within ±0.05·Nb_pl_Rd, so axial limit
            // points outside that band drop out.
            MN_Limits_FivePerCent = MN_Limits_Combined.Where(x => x.N <= 0.05 * normal_base && x.N >= -0.05 * normal_base).ToList();
        }
        
    }
}
