/*
 * Holds the springs of a joint along with derived design values: a design resistance per spring,
 * the indices of tension springs close to their bolt limit, and a per-spring value computed by
 * each spring from its resistance. The public constructor builds the instance for the given order
 * and also a second instance for the reversed order. In the reversed instance the springs are
 * clones, and their bolt-group entries are moved onto neighbouring tension springs before the list
 * is flipped. Both instances then fill FiRd first, because the nonductile check and xSpringRd both
 * read it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RALDATIA.MNInteraction
{
    public class MNInfoContainer
    {
        private List<SpringContainer> _SpringContainers;
        private ComponentContainer _CWS;
        private double _beta;
        private bool _isBeCo;
        private double _Nb_pl_Rd;
        private double[] _FiRd;
        private double[] _xSpring;
        private List<int> _NonductileSprings;
        private MNInfoContainer _ReversedMNInfoContainer;

        #region Konstruktoren

        public MNInfoContainer(IEnumerable<SpringContainer> springContainers, ComponentContainer CWS, double Nb_pl_Rd, double beta,bool isBeCo)
            : this(springContainers, CWS, Nb_pl_Rd, beta, false, isBeCo)
        {
        }
        private MNInfoContainer(IEnumerable<SpringContainer> springContainers, ComponentContainer CWS, double Nb_pl_Rd, double beta, bool ReverseContainers,bool isBeCo)
        {
            this.CWS = CWS;
            this.Nb_pl_Rd = Nb_pl_Rd;
            this.beta = beta;
            this.isBeCo = isBeCo;
            
            if (springContainers != null)
            {
                if (ReverseContainers)
                {
                    // The list holds clones because ReverseSprings edits FmiRd_Group on the
                    // springs it is given and reverses the list in place.
                    this.SpringContainers = springContainers.Select(sp => sp.Clone()/*Unbedingt mit dem Clone-Befehl*/).ToList();
                    // ReverseSprings reads TensionSpringContainers through this instance, so
                    // SpringContainers must already be set by the line above.
                    this.SpringContainers = ReverseSprings(this);
                }
                else
                {
                    this.SpringContainers = springContainers.ToList();
                    // Only the non-reversed path builds a partner, so the recursion stops after
                    // one level and the reversed instance keeps ReversedJoint null.
                    this.ReversedJoint = new MNInfoContainer(SpringContainers, CWS, Nb_pl_Rd, beta, true, isBeCo);
                }
                // FiRd must be complete before the next two calls, since both read it by index.
                this.FiRd = new double[this.SpringContainerCount];
                for (int n = 0; n < this.SpringContainerCount; n++)
                {
                    FiRd[n] = calcFiRd_irx(n);
                }

                NonductileSprings = calculateNonductileSprings();
                this.xSpringRd = calcxSpringRd();
            }
        }
        #endregion

        #region Eigenschaften
        public List<SpringContainer> SpringContainers
        {
            get
            {
                return _SpringContainers;
            }
            private set
            {
                _SpringContainers = value;
            }
        }
        public ComponentContainer CWS
        {
            get
            {
                return _CWS;
            }
            private set
            {
                _CWS = value;
            }
        }
        public SpringContainer[] TensionSpringContainers
        {
            get
            {
                return SpringContainers.Where(s => s.IsTensionSpring).ToArray();
            }
        }
        public SpringContainer[] CompressionSpringContainers
        {
            get
            {
                return SpringContainers.Where(s => s.IsCompressionSpring).ToArray();
            }
        }
        public int SpringContainerCount
        {
            get
            {
                return this.SpringContainers.Count;
            }
        }
        public MNInfoContainer ReversedJoint
        {
            get
            {
                return _ReversedMNInfoContainer;
            }
            private set
            {
                _ReversedMNInfoContainer = value;
            }
        }
        /// <summary>
        /// This is also true when springContainers was null, because ReversedJoint is then never
        /// set.
        /// </summary>
        public bool IsReversedJoint
        { get { return this.ReversedJoint==null; } }
        public double beta
        {
            get
            {
                return _beta;
            }
            private set
            {
                _beta = value;
            }
        }
        public bool isBeCo
        {
            get { return _isBeCo; }
            private set { _isBeCo = value; }
        }
        public double Nb_pl_Rd
        {
            get
            {
                return _Nb_pl_Rd;
            }
            private set
            {
                _Nb_pl_Rd = value;
            }
        }
        public double[] FiRd
        {
            get
            {
                return _FiRd;
            }
            private set
            {
                _FiRd = value;
            }
        }
        public double[] xSpringRd
        {
     
            get
            {
                return _xSpring;
            }
            private set 
            {
                _xSpring = value;
            }
        }
        /// <summary>
        /// Throws if there is no compression spring, because element 0 of an empty array does not
        /// exist; last_compression_spring throws the same way through Last().
        /// </summary>
        public int first_compression_spring
        {
            get
            {
                return SpringContainers.IndexOf(CompressionSpringContainers[0]);
            }
        }
        public int last_compression_spring
        {
            get
            {
                return SpringContainers.IndexOf(CompressionSpringContainers.Last());
            }
        }
        public double[] springStiffness_initial
        {
          get
          {
              return this.SpringContainers.Select(s => s.Ki_ini).ToArray();
          }
        }

        public List<int> NonductileSprings
        {
          get{return _NonductileSprings;}
          private set{_NonductileSprings=value;}
        }
        #endregion

        #region Methoden
        /// <summary>
        /// ist nichtduktile Resttragfähigkeit enthalten (vgl. HSS,Eq3.17a+b+c)?
        /// </summary>
        /// <param name="irx"></param>
        /// <returns></returns>
        private double calcFiRd_irx(int irx)
        {
            // NaN is only a placeholder, because one of the two branches below always assigns the
            // result.
            double iFiRd=double.NaN;
            if (SpringContainers[irx].IsCompressionSpring)
            {
                iFiRd = SpringContainers[irx].Fii_Rd;
            }
            else//zugfeste Komponente
            {
                // Position of this spring among the tension springs only, which is the numbering
                // FmiRd_Group refers to.
                int iTSC = Array.IndexOf(TensionSpringContainers, SpringContainers[irx]);
                double mininit_FiiRd = TensionSpringContainers[iTSC].Fii_Rd;
                double sum_FmiRd_Group = 0.0;
                // Group entry m is capped together with the m+1 nearest tension springs before
                // irx, so the group needs at most as many entries as there are preceding tension
                // springs.
                for (int n = TensionSpringContainers[iTSC].FmiRd_Group.Count(), m = 0; m < n; m++)
                {
                    int jn = irx;
                    // Tension springs up to and including irx, in reverse order: index 0 is irx
                    // itself and index m+1 is the (m+1)-th tension spring above it.
                    SpringContainer betw_tspc =
                        SpringContainers.Take(jn + 1).Where(s => s.IsTensionSpring).Reverse().ToList()[m + 1];//idx betweentension_springcontainers
                    // The predecessor's resistance is computed again by recursion rather than read
                    // from FiRd. Each recursive call only looks further up the list, so the
                    // recursion ends.
                    sum_FmiRd_Group += calcFiRd_irx(SpringContainers.IndexOf(betw_tspc));
                    // Example: with Fii_Rd 100, group [180, 250] and predecessors worth 90 and
                    // then 70, the first cap is min(100, 180-90)=90 and the second is min(90,
                    // 250-160)=90.
                    mininit_FiiRd = Math.Min(mininit_FiiRd, TensionSpringContainers[iTSC].FmiRd_Group[m] - sum_FmiRd_Group);
                }
                iFiRd = mininit_FiiRd;
            }
            return iFiRd;
        }
        private List<int> calculateNonductileSprings()
        {
            List<int> nonduc_index = new List<int>();
            int n = 0;
            while(n<this.SpringContainerCount)
            {
                if (SpringContainers[n].IsTensionSpring)
                {
                    // Example: with a bolt tension resistance of 200, the limit is 190, so a FiRd
                    // of 190 is listed and 189 is not.
                    if (FiRd[n] >= 0.95 * SpringContainers[n].Bolttensionresistance)
                    {
                        nonduc_index.Add(n);
                    }
                }
                n++;
            }
            return nonduc_index;
        }
        /// <summary>
        /// kehrt die Reihenfolge der SpringContainers um, indem Bolzengruppen gemeinsam ein Querschnittselement bilden.
        /// </summary>
        /// <param name="MNI_originalObtained"></param>
        /// <returns></returns>
        private static List<SpringContainer> ReverseSprings(MNInfoContainer MNI_originalObtained)
        {
            // Tension springs are visited top-down, so every spring that receives entries has
            // already cleared its own entries and keeps the new ones.
            foreach (var s in MNI_originalObtained.TensionSpringContainers)
            {
                int s_idx = Array.IndexOf(MNI_originalObtained.TensionSpringContainers, s);
                for (int n = 0; n < s.FmiRd_Group.Count(); n++)
                {
                    // Entry n goes to the tension spring n+1 places earlier, so a spring at
                    // tension position k may hold at most k entries.
                    MNI_originalObtained.TensionSpringContainers[s_idx - (n + 1)].FmiRd_Group.Add(s.FmiRd_Group[n]);//Bolzengruppen zusammenknipsen
                }
                 s.FmiRd_Group.Clear();
            }
            // Reverses the instance's own list in place and returns that same list object.
            MNI_originalObtained.SpringContainers.Reverse();
            return MNI_originalObtained.SpringContainers;
        }

        private double[] calcxSpringRd()
        {
            double[] xSpringRd = new double[SpringContainerCount];
            for (int n = 0; n < SpringContainerCount; n++)
                xSpringRd[n] = SpringContainers[n].calc_xSpring(FiRd[n]);
            
            return xSpringRd;
        }
        #endregion

    }
}
