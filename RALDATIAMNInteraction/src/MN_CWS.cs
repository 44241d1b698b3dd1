/*
 * Turns an existing MN result into a Shear-tagged result for the joint's CWS component. The
 * constructor copies direction, moment, axial force, spring forces, rotation-point height and Z_Rd
 * from the given container. It picks the joint or its reversed form by direction and reads the CWS
 * component value. createResult then divides the lever-arm force by that value to form a ratio,
 * scales N and M of the point by the ratio, and stores the ratio as utilization. A NaN Z_Rd makes
 * the constructor throw instead.
 */
using RALDATIA.Eurocode.JointCalc;
using System;

namespace RALDATIA.MNInteraction
{
    public class MN_CWS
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
        private double z_field;

        public double ZRd
        {
            get
            {
                return z_field;
            }
            
           private set
            {
                z_field = value;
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
        private MN_Result_Container Result_field;

        public MN_Result_Container Result
        {
            get
            {
                return Result_field;
            }
           
            private set
            {
                Result_field = value;
            }
        }

        #endregion
        
        private MNInfoContainer jointData;
        /// <summary>
        /// Starts as NaN and is set from jointData.CWS.F_Rd_component in the constructor;
        /// createResult divides the lever-arm force by it.
        /// </summary>
        private double CWSStiffness = double.NaN;


        /// <summary>
        /// Every result built here is tagged with the Shear design method.
        /// </summary>
        private MN_Result_Container.Bemessungsverfahren Bemessung
        {
            get 
            {
                return MN_Result_Container.Bemessungsverfahren.Shear;
            }
        }
        private CCalc_EP_MN calculator;
        public MN_CWS(MNInfoContainer joint, MN_Result_Container result0, bool isColumnHead, double beta, bool isDoubleSided, bool isVerification, CCalc_EP_MN calc, int aLc)
        {
            direction = result0.Momentdirection;

            
            // For any direction other than hogging, the CWS value is read from the reversed joint.
            jointData = direction == MN_Result_Container.momentdirection.hogging ? joint : joint.ReversedJoint;

            calculator = calc;

            F_spring_Rd  = result0.F_springRd;  
            CWSStiffness = jointData.CWS.F_Rd_component;

            zRotPoint = result0.zRotPoint;
            
            M = result0.M;
            N = result0.N;

            ZRd = result0.Z_Rd;
            // Result holds result0 only until the check below: with a valid Z_Rd it is replaced by
            // the new result, otherwise the constructor throws.
            Result = result0;
            if (!double.IsNaN(ZRd))
            {
                Result = createResult(aLc, isVerification, isDoubleSided,isColumnHead,beta);
            }
            else 
            {
                throw new Exception("For CWS ResultContainer, czRot must not be NaN");
            }
        }


        /// <summary>
        /// Chooses the moment and axial force on this side, the moment from the other side
        /// (spring2Moment) and two shears, then forms ratio = |((moment − spring2Moment) / ZRd −
        /// (shear1 − shear2) / 2) / CWSStiffness|.
        /// </summary>
        private MN_Result_Container createResult(int aLc, bool isVerification, bool isDoubleSided,bool colHead, double beta)
        {
            double moment = M;
            double axForce = N;
            double spring2Moment;
            double shear1;
            double shear2;


            // In verification mode every action comes from the calculator for load case aLc, and M
            // and N from result0 are not used.
            if (isVerification)
            {
                moment = calculator.M_b_Ed(aLc);
                axForce = calculator.N_b_Ed(aLc);
                spring2Moment = calculator.M_other_Ed_Ecc(aLc);
                shear1 = calculator.V_c1_Ed(aLc);
                shear2 = calculator.V_c2_Ed(aLc);
            }
            else if (colHead)
            {
                if (isDoubleSided)
                {
                    // beta picks the other side's moment: 0 gives M, 1 gives 0 and 2 gives −M. The
                    // comparisons are exact, so any other value, even 0.999, throws.
                    if (beta == 0)
                    {
                        spring2Moment = M;
                    }
                    else if (beta == 1)
                    {
                        spring2Moment = 0;
                    }
                    else if (beta == 2)
                    {
                        spring2Moment = -M;
                    }
                    else throw new Exception("beta must be between 0 and 3");

                    
                    // At a column head the axial force N is also used as shear1, with shear2 zero.
                    axForce = N;
                    shear1 = N;
                    shear2 = 0;
                }
                else
                {
                    spring2Moment = 0;
                    axForce = N;
                    shear1 = N;
                    shear2 = 0;
                }
            }
            else 
            {
                if (isDoubleSided)
                {
                    if (beta == 0)
                    {
                        spring2Moment = M;
                    }
                    else if (beta == 1)
                    {
                        spring2Moment = 0;
                    }
                    else if (beta == 2)
                    {
                        spring2Moment = -M;
                    }
                    else throw new Exception("beta must be between 0 and 3");

                    // Away from the column head no shear enters the ratio.
                    shear1 = shear2 = 0;
                }
                else
                {
                    spring2Moment = shear1 = shear2 = 0;
                }
            }


            // Example: moment = 200, spring2Moment = 0, ZRd = 0.5, both shears 0 and CWSStiffness
            // = 800 give |400 / 800| = 0.5. With beta = 2 the same moment gives spring2Moment =
            // −200 and a ratio of 1.
            double disturbedStiffness =Math.Abs(((moment - spring2Moment) / ZRd - (shear1 - shear2) / 2) / CWSStiffness);

            // The floor of 0.001 keeps the division below finite and limits the scaling to 1000
            // times when moment and shears are near zero.
            if (disturbedStiffness < 0.001)
                disturbedStiffness = 0.001;




            // Dividing N and M by the ratio moves the acting point to where the ratio would be 1.
            // With ratio 0.5, N = 10 and M = 200 become 20 and 400, which the container rounds to
            // whole numbers.
            MN_Result_Container result = new MN_Result_Container(direction, axForce / disturbedStiffness, moment / disturbedStiffness, Bemessung, zRotPoint, F_spring_Rd);
            // Utilization keeps the unscaled ratio. Z_Rd is set separately because no public
            // constructor takes it.
            result.SetUtilization(disturbedStiffness);
            result.SetZRd(ZRd);
            return result;
            
        }


        
    }
}
