using System;
using System.Linq;

namespace RALDATIA.MNInteraction
{
    /// <summary>
    /// Derives the lever arm between the tension and compression resultants from the spring forces;
    /// all work is done in the constructor.
    /// </summary>
    public class Calc_Z_Rd
    {
        public enum Shearcase {tension_dominant, compression_dominant, regular};

        public Shearcase shearcase { get; private set; }

        public double Z_Rd { get; private set; }

        double[] Spring_Fi_Rd;                 //  springindex, forceindex (the same as in ResultContainer)

        bool allCompressionSpringsTension;
        bool allTensionSpringTension;

        int first_compression_index;
        int last_compression_index;

        MNInfoContainer JointCon;

        double sumFi_o;
        public double SumFi_o { get { return sumFi_o; } }

        double sumFi_u;
        public double SumFi_u { get { return sumFi_u; } }

        /// <summary>
        /// calculates Z_Rd as the distance between the compression and tension area, which has to be overcome in addition to the pure moment joint resistance to achieve the same joint rotation. (Z_Rd is a positive value)
        /// </summary>
        /// <param name="jointContainer"> jointContainer, containing the forces in the components and comon Joint informations.</param>
        /// <param name="f_spring_Rd">computed Joint normal forces.</param>
        public Calc_Z_Rd(MNInfoContainer jointContainer, double[] f_spring_Rd)
        {
            Spring_Fi_Rd = f_spring_Rd;
            JointCon = jointContainer;

            Z_Rd = Calculate();


        }

        private double Calculate()
        {
            #region Initializations

            SpringContainer[] tensionsprings = null;
            SpringContainer[] compressionSprings = null;

            double Z_Rd;

            //shear Zone indices
            first_compression_index = JointCon.first_compression_spring;
            last_compression_index = JointCon.last_compression_spring;

            // look for all possible tension concentrations in the tension area
            allCompressionSpringsTension = true;
            // Despite the flag name, this stays true only when no spring in the tension list
            // carries a positive force.
            foreach (SpringContainer con in JointCon.TensionSpringContainers)
                if (Spring_Fi_Rd[JointCon.SpringContainers.IndexOf(con)] > 0.0)
                {
                    allCompressionSpringsTension = false;
                    break;
                }
            // look for all possible compression concentrations in the compression area
            allTensionSpringTension = true;
            // Stays true only when no spring in the compression list carries a negative force.
            foreach (SpringContainer con in JointCon.CompressionSpringContainers)
                if (Spring_Fi_Rd[JointCon.SpringContainers.IndexOf(con)] < 0)
                {
                    allTensionSpringTension = false;
                    break;
                }
            // The split here goes by lever arm sign, not by IsTensionSpring, so a spring at lever
            // arm zero lands on the tension side.
            tensionsprings = JointCon.SpringContainers.Where(a => a.Leverarm >= 0).ToArray();
            compressionSprings = JointCon.SpringContainers.Where(a => a.Leverarm < 0).ToArray();
            #endregion

            // figure out the shear case from the computed internal forces:

            if (allCompressionSpringsTension && !allTensionSpringTension)
                shearcase = Shearcase.compression_dominant;
            else if (!allCompressionSpringsTension && !allTensionSpringTension)
                shearcase = Shearcase.regular;
            else if (!allCompressionSpringsTension && allTensionSpringTension)
                shearcase = Shearcase.tension_dominant;
            else
                throw new Exception("Überprüfung der Zugfedern und Druckfedern nicht schlüssig!");



            // Each side yields a force-weighted mean lever arm; sumFi_o and sumFi_u receive the
            // signed force sums.
            double dist_tension = CalculateZRdSlave(tensionsprings, out sumFi_o);
            double dist_compression = CalculateZRdSlave(compressionSprings, out sumFi_u);
            // Example: tension centroid 0.25 and compression centroid -0.15 give Z_Rd 0.40; Abs
            // keeps it positive whatever the order.
            Z_Rd = Math.Abs(dist_tension - dist_compression);

            return Z_Rd;
        }

        /// <summary>
        /// Weights each lever arm by the absolute spring force, so mixed signs on one side do not
        /// cancel. Example: arms 0.3 and 0.1 with forces 100 and -300 give (30+30)/400 = 0.15.
        /// </summary>
        private double CalculateZRdSlave(SpringContainer[] PrimarySprings, out double weight)
        {
            double result;
            double sumMult_SpringForceIndex = 0;

            weight = 0d;
            double weightOnlySpringforce = 0d;

            foreach (SpringContainer springCon in PrimarySprings)
            {
                int springindex = JointCon.SpringContainers.IndexOf(springCon);
                double spring_forceindex = Spring_Fi_Rd[springindex];
                weight += spring_forceindex;
                double abs_springforce = Math.Abs(spring_forceindex);

                sumMult_SpringForceIndex += springCon.Leverarm * abs_springforce;
                weightOnlySpringforce += abs_springforce;
            }

            // When the side carries practically no force, the result falls back to the smallest
            // lever arm magnitude, signed like the last spring; an empty array throws here.
            if (weightOnlySpringforce > 1e-10)
            {
                result = sumMult_SpringForceIndex / weightOnlySpringforce;
            }
            else
            {
                result = Math.Sign(PrimarySprings.Last().Leverarm) * PrimarySprings.Min(a => Math.Abs(a.Leverarm));
            }

            return result;
        }



    }
}
