/*
 * Holds the state of one component row of a joint: its vertical position, whether it is in
 * tension, its initial stiffness, resistances for hogging and sagging, effective resistances and a
 * ductility flag per bending direction. The constructor fixes position and tension flag; every
 * other value is set afterwards through its Set_ method, while properties stay read-only to
 * callers.
 */
namespace RALDATIA.Eurocode.Components
{
    public class CComponentRow
    {
        /// <summary>
        /// NaN only as a field default; the constructor always overwrites it.
        /// </summary>
        private double ZCoord__ = double.NaN;
        private bool IsTension__;
        /// <summary>
        /// A row counts as ductile in both directions until Set_DuctilityHog or Set_DuctilitySag
        /// says otherwise.
        /// </summary>
        private bool IsDuctileHog__ = true;
        private bool IsDuctileSag__ = true;
        private double k_ini__;
        private double F_Rd_Hog__;
        private double F_Rd_Sag__;
        private double F_Rd_eff__;
        private double F_v_Rd_eff__;

        public CComponentRow(double aZCoord, bool aIsTension)
        {
            ZCoord = aZCoord;
            IsTension = aIsTension;
        }

        public double ZCoord
        {
            get { return ZCoord__; }
            private set { ZCoord__ = value; }
        }

        public bool IsTension
        {
            get { return IsTension__; }
            private set { IsTension__ = value; }
        }

        public bool IsDuctileHog
        {
            get { return IsDuctileHog__; }
            private set { IsDuctileHog__ = value; }
        }

        public bool IsDuctileSag
        {
            get { return IsDuctileSag__; }
            private set { IsDuctileSag__ = value; }
        }

        public double k_ini
        {
            get { return k_ini__; }
            private set { k_ini__ = value; }
        }

        public double Stiffness
        {
            // Scales k_ini by 2.1e11, putting 10 in place of an infinite k_ini; e.g. 0.005 gives
            // 1.05e9, infinity gives 2.1e12, and zero gives zero.
            get { return (double.IsInfinity(k_ini) ? 10.0 : k_ini) * 2.1e+11; }
        }

        public double F_Rd_Hog
        {
            get { return F_Rd_Hog__; }
            private set { F_Rd_Hog__ = value; }
        }

        public double F_Rd_Sag
        {
            get { return F_Rd_Sag__; }
            private set { F_Rd_Sag__ = value; }
        }

        public double F_Rd_eff
        {
            get { return F_Rd_eff__; }
            private set { F_Rd_eff__ = value; }
        }

        public double F_v_Rd_eff
        {
            get { return F_v_Rd_eff__; }
            private set { F_v_Rd_eff__ = value; }
        }

        /// <summary>
        /// The Set_ methods store their argument without any range check.
        /// </summary>
        public void Set_k_ini(double ak_ini)
        {
            k_ini = ak_ini;
        }

        public void Set_F_Rd_Hog(double aF_Rd_Hog)
        {
            F_Rd_Hog = aF_Rd_Hog;
        }

        public void Set_F_Rd_Sag(double aF_Rd_Sag)
        {
            F_Rd_Sag = aF_Rd_Sag;
        }

        public void Set_F_Rd_eff(double aF_Rd_eff)
        {
            F_Rd_eff = aF_Rd_eff;
        }

        public void Set_DuctilityHog(bool aIsDuctile)
        {
            IsDuctileHog = aIsDuctile;
        }

        public void Set_DuctilitySag(bool aIsDuctile)
        {
            IsDuctileSag = aIsDuctile;
        }

        public void Set_F_v_Rd_eff(double aF_v_Rd_eff)
        {
            F_v_Rd_eff = aF_v_Rd_eff;
        }
    }
}
