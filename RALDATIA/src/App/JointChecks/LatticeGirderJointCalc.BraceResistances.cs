using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Library.Language;

namespace App.JointChecks
{
    /// <summary>
    /// Lattice girder joint check with optional multiplanar braces
    /// </summary>
    partial class LatticeGirderJointCalc : CCalc_LatticeGirderJoint
    {
        /// <summary>
        /// Get_NBraces
        /// </summary>
        protected override int Get_NBraces()
        {
            if (IsMultiplanar)
                return 4;
            else
                return 2;
        }

        /// <summary>
        /// Get_N_i_Rd
        /// </summary>
        protected override double Get_N_i_Rd(int iBrace, int aLc)
        {
            // For a multiplanar joint, brace 3 takes the base-class axial resistance of brace 1,
            // and brace 4 that of brace 2; for example, Get_N_i_Rd(4, aLc) returns
            // base.Get_N_i_Rd(2, aLc).
            if (IsMultiplanar && (iBrace == 3))
            {
                return base.Get_N_i_Rd(1, aLc);
            }
            else if (IsMultiplanar && (iBrace == 4))
            {
                return base.Get_N_i_Rd(2, aLc);
            }
            // Planar joints, and braces 1 and 2, pass the index through unchanged.
            return base.Get_N_i_Rd(iBrace, aLc);
        }

        /// <summary>
        /// Get_M_ip_i_Rd
        /// </summary>
        protected override double Get_M_ip_i_Rd(int iBrace, int aLc)
        {
            // In-plane moment resistance uses the same mapping as the axial case, 3 to 1 and 4 to
            // 2.
            if (IsMultiplanar && (iBrace == 3))
            {
                return base.Get_M_ip_i_Rd(1, aLc);
            }
            else if (IsMultiplanar && (iBrace == 4))
            {
                return base.Get_M_ip_i_Rd(2, aLc);
            }
            return base.Get_M_ip_i_Rd(iBrace, aLc);
        }

        /// <summary>
        /// Get_M_op_i_Rd
        /// </summary>
        protected override double Get_M_op_i_Rd(int iBrace, int aLc)
        {
            // Out-of-plane moment resistance follows the same mapping.
            if (IsMultiplanar && (iBrace == 3))
            {
                return base.Get_M_op_i_Rd(1, aLc);
            }
            else if (IsMultiplanar && (iBrace == 4))
            {
                return base.Get_M_op_i_Rd(2, aLc);
            }
            return base.Get_M_op_i_Rd(iBrace, aLc);
        }

        /// <summary>
        /// RelevantYieldStressesForReduction
        /// </summary>
        protected override double[] RelevantYieldStressesForReduction
        {
            // A new array is built on each read, in the order f_y_0, f_y_1, f_y_2, f_yp, with no
            // separate entry for braces 3 and 4.
            get { return new double[4] { f_y_0, f_y_1, f_y_2, f_yp }; }
        }
    }
}
