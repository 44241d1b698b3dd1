/*
 * Holds one point of an MN diagram, moment M and axial force N, together with how it was obtained.
 * That covers direction, design method, rotation-point height, spring forces and beta, plus for
 * the nonductile model the governing spring and per-spring stiffness and elongation arrays. Every
 * public constructor with arguments chains into the private main constructor, which rounds N and M
 * to whole numbers and derives Angle from the unrounded values. Z_Rd and Utilization stay NaN and
 * 0 until SetZRd and SetUtilization are called, as MN_CWS does. RotatePi mirrors a point through
 * the origin.
 */
using System;

namespace RALDATIA.MNInteraction
{
    public class MN_Result_Container
    {
        public enum momentdirection
        {
            hogging,
            sagging,
            not_given,
            /// <summary>
            /// The ductile model's name for hogging: the original, not the reversed joint.
            /// </summary>
            left = hogging
        }

        public enum Bemessungsverfahren
        {
            plastisch,
            elastisch,
            Shear,
            not_given
        }

        /// <summary>
        /// NaN until SetZRd is called; no constructor sets it.
        /// </summary>
        private double Z_Rd_field = double.NaN;

        private momentdirection Momentdirection_field;

        public momentdirection Momentdirection
        {
            get
            {
                return Momentdirection_field;
            }
            private set
            {
                Momentdirection_field = value;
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

        public double Z_Rd
        {
            get
            {
                return Z_Rd_field;
            }
           private set
            {
                Z_Rd_field = value;
            }
        }

        /// <summary>
        /// N is a public field, so unlike M it can be changed from outside after rounding.
        /// </summary>
        public double N;

        private double[] F_springRd_field;

        public double[] F_springRd
        {
            get
            {
                return F_springRd_field;
            }
            private set
            {
                F_springRd_field = value;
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

        public double[] springStiffness_initial;

        public double[] springStiffness;

        public double[] springElongation;

        private double beta_field;

        public double beta
        {
            get
            {
                return beta_field;
            }
            private set
            {
                beta_field = value;
            }
        }

        /// <summary>
        /// Another name for zRotPoint; MN_Ductile's spring_k is passed in as the rotation-point
        /// height.
        /// </summary>
        public double spring_k
        {
            
            get
            {
                return zRotPoint;
            }
        }
        private Bemessungsverfahren Bemessung_field;

        public Bemessungsverfahren Bemessung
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

        private Nullable<int> NonDuctileSpring_field;

        /// <summary>
        /// number of spring, if constructed for nonductile components behaviour
        /// </summary>
        public Nullable<int> NonDuctileSpring
        {
            get
            {
                return NonDuctileSpring_field;
            }
            private set
            {
                NonDuctileSpring_field = value;
            }
        }

        private double Angle_field;

        public double Angle
        {
            get
            {
                return Angle_field;
            }
            private set
            {
                Angle_field = value;
            }
        }

        /// <summary>
        /// Angle converted from radians to degrees, e.g. Angle = π/4 gives 45.
        /// </summary>
        public double al_Grad
        {
            get
            {
                return Angle * 180 / Math.PI;
            }
        }

        private double Utilization_field;

        public double Utilization
        {
            get
            {
                return Utilization_field;
            }
            private set
            {
                Utilization_field = value;
            }
        }
       
        /// <summary>
        /// Utilization stays 0 unless set here; MN_CWS stores its ratio through this.
        /// </summary>
        internal void SetUtilization(double utilization)
        {
            this.Utilization = utilization;
            
        }

        internal void SetZRd(double z)
        {
            Z_Rd = z;
            
        }
        #region Constructor

        /// <summary>
        /// Leaves every value at its default: Z_Rd NaN, NonDuctileSpring null, Angle 0.
        /// </summary>
        public MN_Result_Container()
        {

        }

        /// <summary>
        /// without given Z_Rd and rotation point
        /// </summary>
        public MN_Result_Container(momentdirection Momentdirection, double N, double M, Bemessungsverfahren Bemessung, double[] F_springRd = null)
            :this(Momentdirection, N, M, Bemessung, double.NaN, F_springRd, double.NaN)
        {
         
        }

        /// <summary>
        /// point given by its coordinates, XK = M and YK = N (as in ToVec)
        /// </summary>
        public MN_Result_Container(momentdirection Momentdirection, double YK, double XK, Bemessungsverfahren bemessung = Bemessungsverfahren.not_given)
            : this(Momentdirection, YK, XK, bemessung, double.NaN, null, double.NaN)
        {
        }

        /// <summary>
        /// constructer with ductile component
        /// </summary>
        public MN_Result_Container(MN_Ductile ductile)
            : this(ductile.direction, ductile.NormalForce, ductile.Moment, ductile.Bemessung, ductile.spring_k, ductile.F_spring_Rd, ductile.Joint.beta)
        {

         }

        /// <summary>
        /// constructer with non-ductile component
        /// </summary>
        public MN_Result_Container(MN_NonDuctile nonDuctile)
            : this(nonDuctile.direction, nonDuctile.N, nonDuctile.M, MN_Result_Container.Bemessungsverfahren.elastisch, nonDuctile.zRotPoint, nonDuctile.F_spring_Rd, nonDuctile.Joint.beta, nonDuctile.Spring_nonductile, nonDuctile.springStiffness_initial, nonDuctile.springStiffness, nonDuctile.springElongation) 
        {        }
        

        /// <summary>
        /// constructor with given rotation point
        /// </summary>
        /// <param name="h0">Height of the rotation point</param>
        public MN_Result_Container(momentdirection Momentdirection, double N, double M, Bemessungsverfahren Bemessung, double h0, double[] F_springRd)
            :this(Momentdirection, N, M, Bemessung, h0, F_springRd,double.NaN, null)
        { }


        /// <summary>
        /// Main constructor
        /// </summary>
        /// <param name="h0">Height of the rotation point</param>
        private MN_Result_Container(momentdirection Momentdirection, double N, double M, Bemessungsverfahren Bemessung, double h0, double[] F_springRd, double beta, Nullable<int> NonDuctileSpring = null, double[] springStiffness_initial = null, double[] springStiffness = null, double[] springElongation = null) 
        {
         
            // A four-argument call (direction, double, double, method) binds to the YK/XK overload
            // because that overload needs no default parameter. Both overloads pass the first
            // double as N and the second as M.
            this.Momentdirection = Momentdirection;

            // Every constructed point is rounded here. Math.Round uses banker's rounding, so 12.6
            // becomes 13 and 12.5 becomes 12.
            this.N = Math.Round(N,0);
            this.M = Math.Round(M, 0);
            
            this.zRotPoint = h0;
            this.F_springRd = F_springRd;
            this.Bemessung = Bemessung;
            this.NonDuctileSpring = NonDuctileSpring;
            this.beta = beta;
            this.springStiffness = springStiffness;
            this.springStiffness_initial = springStiffness_initial;
            this.springElongation = springElongation;

            // Angle is derived from the N and M passed in, not from the rounded fields.
            this.Angle = Helper.getAl(N, M);
        }

        #endregion

      

        /// <summary>
        /// Mirrors the point through the origin. Angle, beta and the spring arrays keep their
        /// values.
        /// </summary>
        public void RotatePi()
        {
            M = M * -1;
            N = N * -1;
        }


        public override string ToString()
        {
            // Values are divided by 1000 for the kNm and kN labels, so M = 150000 prints as M =
            // 150.00 kNm.
            return string.Format("M = {0,4:0.00} kNm , N = {1,4:0.00} kN",M/1000, N/1000);
        }

        /// <summary>
        /// Beta is otherwise set only at construction; this lets other code in the same assembly
        /// change it afterwards.
        /// </summary>
        internal void SetBeta(double p)
        {
            this.beta = p;
        }
    }
}
