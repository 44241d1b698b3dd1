/*
 * Finds the state in which one nonductile spring of a joint reaches its design resistance while
 * the joint rotates about a given height, then sums the resulting spring forces into N and M. The
 * constructor picks the joint or its reversed form by direction, sizes the per-spring arrays and
 * calls getResultContainer. That method tests each nonductile spring in turn as the governing one.
 * For the first that fits, setValues derives every spring's elongation, force and stiffness from
 * the shared rotation, and the MN_Result_Container(MN_NonDuctile) constructor copies these values.
 * setValues must run before that constructor and only once, because it adds to N and M.
 */
using RALDATIA.Eurocode.JointCalc;
using System;
using System.Collections.Generic;

namespace RALDATIA.MNInteraction
{
    public class MN_NonDuctile
    {
        #region Properties
        private double[] F_spring_Rd_field;
        public double[] F_spring_Rd
        {
            get
            {
                return F_spring_Rd_field;
            }
            private set
            {
                F_spring_Rd_field = value;
            }
        }


        private double[] springStiffness_field;
        public double[] springStiffness
        {
            get
            {
                return springStiffness_field;
            }
            private set
            {
                springStiffness_field = value;
            }
        }

        private double[] springElongation_field;
        public double[] springElongation
        {
            get
            {
                return springElongation_field;
            }
            private set
            {
                springElongation_field = value;
            }
        }

        private double[] springStiffness_initial_field;
        public double[] springStiffness_initial
        {
            get
            {
                return springStiffness_initial_field;
            }
            private set
            {
                springStiffness_initial_field = value;
            }
        }

        private double zRotPoint_field;
        public double zRotPoint
        {
            get
            {
                return zRotPoint_field;
            }
            private set
            {
                zRotPoint_field = value;
            }
        }

        private double M_field;

        public double M
        {
            get
            {
                return M_field;
            }

            private set
            {
                M_field = value;
            }
        }
        private double N_field;

        public double N
        {
            get
            {
                return N_field;
            }

            private set
            {
                N_field = value;
            }
        }

        private MN_Result_Container.momentdirection direction_field;
        public MN_Result_Container.momentdirection direction
        {
            get
            {
                return direction_field;
            }

            private set
            {
                direction_field = value;
            }
        }
        /// <summary>
        /// Every result from this model is elastic.
        /// </summary>
        private MN_Result_Container.Bemessungsverfahren Bemessung_field =
            MN_Result_Container.Bemessungsverfahren.elastisch;
        public MN_Result_Container.Bemessungsverfahren Bemessung
        {
            get
            {
                return Bemessung_field;
            }

            private set
            {
                Bemessung_field = value;
            }
        }

        private int Spring_nonductile_field;
        public int Spring_nonductile
        {
            get
            {
                return Spring_nonductile_field;
            }
            private set
            {
                Spring_nonductile_field = value;
            }
        }

        private MN_Result_Container ResultContainer_field;

        public MN_Result_Container ResultContainer
        {
            get
            {
                return ResultContainer_field;
            }

            private set
            {
                ResultContainer_field = value;
            }
        }

        private MNInfoContainer Joint_field;

        public MNInfoContainer Joint
        {
            get
            {
                return Joint_field;
            }

            private set
            {
                Joint_field = value;
            }
        }
        #endregion


        /// <summary>
        /// rotation is elongation per unit of lever-arm distance from the rotation point, shared by
        /// all springs; Fi is per-spring scratch for setValues.
        /// </summary>
        double rotation;
        double springElongation_NonDuctile;
        double Fi;
        private List<int> Springs;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="zRotPoint">Height of the rotationpoint</param>
        public MN_NonDuctile(MNInfoContainer joint, MN_Result_Container.momentdirection direction, double zRotPoint)
        {
            this.direction = direction;
            this.Joint = direction == MN_Result_Container.momentdirection.hogging ? joint : joint.ReversedJoint;

            this.zRotPoint = zRotPoint;

            Springs = Joint.NonductileSprings;
         
            // The arrays are indexed by spring container, while Springs lists only the nonductile
            // indices into them.
            F_spring_Rd = new double[Joint.SpringContainerCount];
            springStiffness_initial = Joint.springStiffness_initial;
            springStiffness = new double[Joint.SpringContainerCount];
            springElongation = new double[Joint.SpringContainerCount];
            
            ResultContainer = getResultContainer();
        
        }


        /// <summary>
        /// Gets the Resultcontainer of the nonductile-component-model
        /// </summary>
        private MN_Result_Container getResultContainer()
        {
            MN_Result_Container result = null;

            // The original joint expects a positive rotation, the reversed joint a negative one.
            bool positiveRotation = !Joint.IsReversedJoint;

            for (int i = 0; i < Springs.Count; i++)
            {
                int j = Springs[i];

                // Elongation at which spring j reaches its design force FiRd[j].
                double elongationRd = Joint.SpringContainers[j].calc_xSpring(Joint.FiRd[j]);

                double zSpring = Joint.SpringContainers[j].Leverarm;
                // A spring at the rotation height cannot elongate under rotation and is skipped,
                // which also avoids a division by zero.
                if (zRotPoint != zSpring)
                {
                    // Example: elongation 2 at lever arm 0.4 with the rotation point at 0.1 gives
                    // rotation 2 / 0.3 ≈ 6.67.
                    double spring2rotation = elongationRd / (zSpring - zRotPoint);

                    if (((positiveRotation) && (spring2rotation > 0)) ||
                        ((positiveRotation == false) && (spring2rotation < 0))) 
                    {
                        bool finished = true;
                        
                        // check whether there are other components with greater forces
                        for (int k = 0; k < Springs.Count; k++)
                        {
                            int s2 = Springs[k];

                            if (j != s2)
                            {
                                // Despite its name, this is spring s2's elongation at its own
                                // design force. SpringForce_calc is the elongation the same
                                // rotation would demand from it.
                                double SpringForce = Joint.SpringContainers[s2].calc_xSpring(Joint.FiRd[s2]);
                                double zSpring2 = Joint.SpringContainers[s2].Leverarm;

                                double SpringForce_calc = spring2rotation * (zSpring2 - zRotPoint);

                                // Another spring stretched the same way beyond its capacity
                                // elongation means j does not govern. Example: rotation 6.67
                                // demands 0.6 × 6.67 = 4 from a spring at lever arm 0.7, so a
                                // capacity of 3 rejects j.
                                if (Math.Sign(SpringForce) == Math.Sign(SpringForce_calc))
                                {
                                    if (Math.Abs(SpringForce) < Math.Abs(SpringForce_calc))
                                    {
                                        finished = false;
                                        break;
                                    }
                                }
                            }
                        }



                        // Springs are tested in list order, and the first that passes ends the
                        // search.
                        if (finished)
                        {
                            Spring_nonductile = j;
                            springElongation_NonDuctile = elongationRd;

                            rotation = spring2rotation;
                            setValues();

                            result = new MN_Result_Container(this);
                            break;
                        }
                        else 
                        {
                            // Only a failed check on the last listed spring throws. If no spring
                            // passes the sign test, the method returns null.
                            if (i == Springs.Count -1)
                            {
                                throw new Exception("No valid solution for spring found");
                            }

                        }
                            

                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Berechnung des Einzelfedermoments und der Federkraft 
        /// </summary>
        private void setValues()
        {
            // The governing spring sits exactly at its capacity elongation and force FiRd. Every
            // other spring gets elongation = rotation × (lever arm − zRotPoint) and a force read
            // from its curve.
            for (int i = 0; i < Joint.SpringContainerCount; i++)
            {

                double currentKi;


                if (i == Spring_nonductile)
                {
                    Fi = springElongation_NonDuctile;
                    
                    F_spring_Rd[i] = Joint.FiRd[i];
                }
                else
                {
                    Fi = rotation * (Joint.SpringContainers[i].Leverarm - zRotPoint);

                    F_spring_Rd[i] = calculateForce(Joint.SpringContainers[i], Fi, Joint.FiRd[i]);
                }



                if (F_spring_Rd[i] != 0)
                {
                    // A non-zero force needs a non-zero elongation to form the secant stiffness
                    // force / elongation.
                    if (Fi == 0) throw new Exception("cannot be");

                    currentKi = F_spring_Rd[i] / Fi;
                }
                else
                {
                    // With zero force the initial stiffness is stored instead of a secant value.
                    currentKi = Joint.springStiffness_initial[i];
                }
                
                // The stored stiffness is the secant or initial value divided by the constant
                // 2.1e11.
                springStiffness[i] = currentKi / 2.1e11;


                springElongation[i] = Fi;
                
                // N and M start at zero and only grow here, so a second call would double them. M
                // sums each force times its lever arm measured from zero, not from the rotation
                // point.
                N += F_spring_Rd[i];
                M += F_spring_Rd[i] * Joint.SpringContainers[i].Leverarm;
            }

           
        }


        /// <summary>
        /// Interpolates on the force-displacement curve for a given displacement
        /// </summary>
        private double calculateForce(SpringContainer wfc, double Fi, double fi)
        {
            // fi_calc is the elongation at the design force fi; fi_calc0 is what calc_xSpring
            // returns for zero force. Fi is compared to both as ratios.
            double fi_calc = wfc.calc_xSpring(fi);
            double fi_calc0 = wfc.calc_xSpring(0d * fi);

            double value;
            // Up to fi_calc0 the force is linear with Ki_ini. Between the two limits it is
            // iterated, and at or beyond fi_calc it is held at the design force fi. Any other
            // case, for instance a negative Fi/fi_calc0 with Fi/fi_calc below 1, gives zero.
            if (( 0d <= Fi / fi_calc0) && (Fi / fi_calc0 <= 1d))
            {
                value = wfc.Ki_ini * Fi;
            }
            else if ((1d <= Fi / fi_calc0) && (Fi / fi_calc < 1d))
            {
                value = calculateForceStart(wfc, Fi, fi);
            }
            else if (Fi / fi_calc >= 1d)
            {
                value = fi;
            }
            else
            {
                value = 0;
            }

            return value;
        }


        /// <summary>
        /// Iterates to find the corresponding force to given deformation on the forced-displacement-curve
        /// </summary>
        private double calculateForceStart(SpringContainer wfc, double Fi, double fi)
        {
            // Seeks a force F with F = Fi · calc_Ki(F), starting from the design force fi. Each
            // pass evaluates calc_Ki at the average of the previous guess and the previous result,
            // which damps the steps.
            double current_value = fi;
            double oldvalue = fi;
            int i = 0;

            double diff;
            do
            {
                oldvalue = (current_value + oldvalue) / 2d;

                current_value = Fi * wfc.calc_Ki(wfc.ComponentContainers, oldvalue);
                
                i++;

                // Stops when the result and the averaged guess differ by less than 0.1 %. With a
                // constant Ki where Fi·Ki = 80 and fi = 100, the guesses run 100, 90, 85, 82.5 …,
                // halving the gap to 80 until it falls below about 0.08.
                diff = Math.Abs(current_value / oldvalue - 1);
            }
            while (diff >= 1e-3); // Accuracy

            return current_value;
         }
    }
}
