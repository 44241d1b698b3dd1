using System.Collections.Generic;
using RALDATIA.Eurocode.Components;

namespace RALDATIA.Eurocode.JointCalc
{
    public partial class CCalc_EP : CCalc_EPJoint
    {
        #region Internal Fields and Properties

        #region Other Internal Components
        /// <summary>Holds the reduction factors k_10 of the bolts in tension.</summary>
        protected double[] k_10_BT
        {
            // This returns the stored array itself, not a copy. A caller that writes an element
            // changes the k_10 values every later reader sees. Only this class can swap in a whole
            // new array, because the setter is private.
            get { return boltLayerValues; }
            private set { boltLayerValues = value; }
        }
        /// <summary>Holds the reduction factor k_10 for rows with 2 bolts.</summary>
        protected double k_10_2Bolt
        {
            // This is a single value, not one per bolt layer. Rows with 2 bolts share it.
            get { return k102Bolt; }
            private set { k102Bolt = value; }
        }
        /// <summary>Holds the reduction factor k_10 for rows with 4 bolts.</summary>
        protected double k_10_4Bolt
        {
            get { return k104Bolt; }
            private set { k104Bolt = value; }
        }
        /// <summary>Holds the extended reduction factor k_10 for rows with 4 bolts.</summary>
        protected double k_10_4Bolt_ext
        {
            // This is kept apart from k_10_4Bolt. Setting one never updates the other.
            get { return k104BoltExt; }
            private set { k104BoltExt = value; }
        }

        /// <summary>Holds grouped column flange bendings and takes them into account (with Gamma rules).</summary>
        protected List<CPlateInBending_Cpnt>[] ColumnFlangeInBending_Group
        {
            // Each array slot is its own List, and the getter returns that list itself. Adding or
            // removing components from outside changes the grouping this class later reads.
            get { return columnFlangeInBendingGroup; }
            private set { columnFlangeInBendingGroup = value; }
        }
        /// <summary> Holds grouped column flange components</summary>
        protected double[] F_CFB_Rd
        {
            // F_CFB_Rd and k_4_CFB are separate arrays. Nothing here makes them the same length or
            // keeps their entries matched, so they must be filled together.
            get { return cfbRd; }
            private set { cfbRd = value; }
        }
        /// <summary> Holds grouped column flange components reduction factors k_4</summary>
        protected double[] k_4_CFB
        {
            get { return k4Cfb; }
            private set { k4Cfb = value; }
        }

        /// <summary>Holds grouped column web in tension components ordered by rows.</summary>
        protected Dictionary<int, List<CColumnWebInTension_Cpnt>>[] ColumnWebInTension_Group
        {
            // This is an array of dictionaries keyed by row number. An array slot can be null, or
            // hold a dictionary that lacks a given row, until it is filled.
            get { return columnWebInTensionGroup; }
            private set { columnWebInTensionGroup = value; }
        }
        /// <summary> Holds row grouped column web in tension components</summary>
        protected Dictionary<int, double>[] F_CWT_Rd
        {
            // F_CWT_Rd is keyed by row like ColumnWebInTension_Group. A row in one is not
            // guaranteed to appear in the other.
            get { return cwtRd; }
            private set { cwtRd = value; }
        }
        /// <summary> Holds grouped column web in tension components reduction factors k_3</summary>
        protected double[] k_3_CWT
        {
            get { return k3Cwt; }
            private set { k3Cwt = value; }
        }

        /// <summary> Holds grouped end plate bending (rows with 2 bolts) F_Rd </summary>
        protected double[] F_EPB1_Rd
        {
            get { return epb1Rd; }
            private set { epb1Rd = value; }
        }
        /// <summary> Holds grouped end plate bending (rows with 2 bolts) reduction factors k_5 </summary>
        protected double[] k_5_EPB1
        {
            get { return k5Epb1; }
            private set { k5Epb1 = value; }
        }
        /// <summary>Holds grouped end plate in bending rows with 2 bolts components</summary>
        protected List<CPlateInBending_Cpnt>[] EndPlate1Bending_Group
        {
            get { return endPlate1BendingGroup; }
            private set { endPlate1BendingGroup = value; }
        }
        /// <summary> Holds grouped end plate bending (rows with 4 bolts) F_Rd </summary>
        protected double[] F_EPB2_Rd
        {
            get { return epb2Rd; }
            private set { epb2Rd = value; }
        }
        /// <summary> Holds grouped end plate bending (rows with 4 bolts) reduction factors k_5 </summary>
        protected double[] k_5_EPB2
        {
            get { return k5Epb2; }
            private set { k5Epb2 = value; }
        }
        /// <summary>Holds grouped end plate in bending rows with 4 bolts components</summary>
        protected List<CPlateInBending_Cpnt>[] EndPlate2Bending_Group
        {
            get { return endPlate2BendingGroup; }
            private set { endPlate2BendingGroup = value; }
        }

        /// <summary> Holds grouped beam web in tension components F_Rd </summary>
        protected double[] F_BWT1_Rd
        {
            get { return bwt1Rd; }
            private set { bwt1Rd = value; }
        }
        /// <summary> Holds (not added up) combined forces of beam web in tension groups </summary>
        protected List<double>[] F_BWT1_Group_Rd
        {
            // This holds the uncombined group forces. The total in F_BWT1_Rd is stored separately,
            // so editing these lists does not change that total.
            get { return bwt1GroupRd; }
            private set { bwt1GroupRd = value; }
        }
        /// <summary> Holds grouped beam web in tension components F_Rd </summary>
        protected double[] F_BWT2_Rd
        {
            get { return bwt2Rd; }
            private set { bwt2Rd = value; }
        }
        /// <summary> Holds (not added up) combined forces of beam web in tension groups </summary>
        protected List<double>[] F_BWT2_Group_Rd
        {
            // This is the same separation as F_BWT1_Group_Rd versus F_BWT1_Rd, here for the BWT2
            // values.
            get { return bwt2GroupRd; }
            private set { bwt2GroupRd = value; }
        }
        #endregion

        #region Component Forces
        /// <summary> The resistance of a compression group with combined compression forces / key is the number of the group /
        /// the double is the resistance of this group. </summary>
        public Dictionary<int, List<double>> F_c_Rd
        {
            // The setter is private, but the getter is public and returns the live dictionary.
            // Outside callers can still add, remove or edit groups.
            get { return cRd; }
            private set { cRd = value; }
        }

        /// <summary> The tension resistance of a group (or pair) of row components i
        /// seperated components with multiple bolt tension resistance resistances </summary>
        public Dictionary<int, double>[] F_t_Rd_i
        {
            // F_t_Rd_i, F_t_Rd_i_single and F_t_Rd_i_tens are three independent stores. Filling
            // one does not fill the others.
            get { return tRdI; }
            private set { tRdI = value; }
        }
        /// <summary> The tension resistance of a single group component i </summary>
        public Dictionary<int, double>[] F_t_Rd_i_single
        {
            get { return tRdISingle; }
            private set { tRdISingle = value; }
        }
        /// <summary> The tension resistance of a combined group component i </summary>
        public Dictionary<int, double>[] F_t_Rd_i_tens
        {
            get { return tRdITens; }
            private set { tRdITens = value; }
        }


        /// <summary> The failure mode of all components.
        /// If F[0] it's the column web panel shear / if F[1] it´s the compression group /
        /// if F[2] it´s is the row group and if F[3] it is the beam web in tension </summary>
        public Dictionary<int, EFailureMode>[] FailureModes
        {
            // Each array position has the meaning listed in the summary above. Writing a result
            // into the wrong position would report it as a different failure mode.
            get { return failureModes; }
            private set { failureModes = value; }
        }
        /// <summary> The failure mode of the group with the lowest F_t_Rd_i value. </summary>
        public Dictionary<int, EFailureMode> MainFailureMode
        {
            // This is a separate dictionary from FailureModes. Updating one never updates the
            // other.
            get { return failureModes2; }
            private set { failureModes2 = value; }
        }

        /// <summary><c>true</c> if bolt forces are calculated elastically otherwise plastically.</summary>
        public bool isElasticBoltForces
        {
            // The setter is private, so outside code can read this flag but cannot switch between
            // elastic and plastic bolt forces.
            get { return elasticBoltForces; }
            private set { elasticBoltForces = value; }
        }
        
        /// <summary>The distance in the neutral axis to the center of the resitance.</summary>
        public double h_z_N
        {
            get { return hZN; }
            private set { hZN = value; }
        }
        /// <summary> The plastic resistance moment for a group i </summary>
        protected Dictionary<int, double> M_pl_N_Rd
        {
            get { return mplNRd; }
            // Unlike most members here, the setter is not private. Derived classes can replace the
            // whole dictionary, so earlier references to it may go stale.
            set { mplNRd = value; }
        }
        /// <summary> The elastic resistance moment for a group i</summary>
        protected Dictionary<int, double> M_el_N_Rd
        {
            // The setter is not private, as with M_pl_N_Rd. It is also stored separately from
            // M_N_Rd, so changing it does not update that value.
            get { return melNRd; }
            set { melNRd = value; }
        }
        /// <summary> The resistance moment for a group i</summary>
        public Dictionary<int, double> M_N_Rd
        {
            get { return mNRd; }
            private set { mNRd = value; }
        }
        /// <summary> The shear resistance for a group i</summary>
        public Dictionary<int, double> V_Rd
        {
            get { return tableN; }
            // Derived classes may replace this dictionary through the protected setter.
            protected set { tableN = value; }
        }

        public override double Get_S_j_ini(int aLc) { return tableP.ContainsKey(aLc) ? tableP[aLc] : double.NaN; }
        public override double Get_M_j_Rd(int aLc) { return tableH.ContainsKey(aLc) ? tableH[aLc] : double.NaN; }
        public override double Get_V_j_Rd(int aLc) { return V_Rd.ContainsKey(aLc) ? V_Rd[aLc] : double.NaN; }
        #endregion

        #region Internal Components Flattened
        /// <summary> Holds the combined resistance of all tension groups </summary>
        protected internal Dictionary<int, double> F_CWS_Rd
        {
            get { return fCwsRd; }
            // F_CWS_Rd and F_CWS_Rd_ohne_beta are separate dictionaries. Their keys only match if
            // both are filled for the same groups.
            private set { fCwsRd = value; }
        }
        /// <summary> Holds the combined resistance of all tension groups ungamma'd</summary>
        protected internal Dictionary<int, double> F_CWS_Rd_ohne_beta
        {
            get { return fCwsRdOhneBeta; }
            private set { fCwsRdOhneBeta = value; }
        }
        /// <summary> Holds the combined reduction factors k_1 of all tension groups </summary>
        protected Dictionary<int, double> k_1
        {
            get { return k1; }
            private set { k1 = value; }
        }

        /// <summary> General resitance force for the areas in compression </summary>
        protected internal Dictionary<int, List<double>> F_CWC_Rd
        {
            // Each key maps to a List, and so does k_2. Entries at the same position belong
            // together only if both lists are built in the same order.
            get { return fCwcRd; }
            private set { fCwcRd = value; }
        }
        /// <summary> General reduction factors for the areas in compression </summary>
        protected Dictionary<int, List<double>> k_2
        {
            get { return k2; }
            private set { k2 = value; }
        }


        /// <summary> internal possible failure mode / F_BFC1 in the Finngerpring Method </summary>
        protected internal double F_BFC1_Rd
        {
            get { return bfc1Rd; }
            private set { bfc1Rd = value; }
        }
        /// <summary> internal possible failure mode / F_BFC1_upper in the Finngerpring Method </summary>
        protected internal double F_BFC1_Rd_upper
        {
            get { return bfc1RdUpper; }
            private set { bfc1RdUpper = value; }
        }
        /// <summary> internal possible failure mode / F_BFC2 in the Finngerpring Method </summary>
        protected internal double F_BFC2_Rd
        {
            get { return bfc2Rd; }
            private set { bfc2Rd = value; }
        }
        /// <summary> internal possible failure mode / F_BFC2_upper in the Finngerpring Method </summary>
        protected internal double F_BFC2_Rd_upper
        {
            get { return bfc2RdUpper; }
            private set { bfc2RdUpper = value; }
        }
        /// <summary> internal possible failure mode / F_HFC1 in the Finngerpring Method </summary>
        protected internal double F_HFC1_Rd
        {
            get { return hfc1Rd; }
            private set { hfc1Rd = value; }
        }
        /// <summary> internal possible failure mode / F_HFC1_upper in the Finngerpring Method </summary>
        protected internal double F_HFC1_Rd_upper
        {
            get { return hfc1RdUpper; }
            private set { hfc1RdUpper = value; }
        }
        /// <summary> internal possible failure mode / F_HFC2 in the Finngerpring Method </summary>
        protected internal double F_HFC2_Rd
        {
            // The F_HFC2 pair reads and writes cachedValue3 and cachedValue4. Getter and setter
            // must name the same field, or a written value would not be read back.
            get { return cachedValue3; }
            private set { cachedValue3 = value; }
        }
        /// <summary> internal possible failure mode / F_HFC2_upper in the Finngerpring Method </summary>
        protected internal double F_HFC2_Rd_upper
        {
            get { return cachedValue4; }
            private set { cachedValue4 = value; }
        }
        /// <summary> internal possible failure mode / F_BWC1 in the Finngerpring Method </summary>
        protected internal double F_BWC1_Rd
        {
            get { return bwc1Rd; }
            private set { bwc1Rd = value; }
        }
        /// <summary> internal possible failure mode / F_BWC1_upper in the Finngerpring Method </summary>
        protected internal double F_BWC1_Rd_upper
        {
            get { return bwc1RdUpper; }
            private set { bwc1RdUpper = value; }
        }
        /// <summary> internal possible failure mode / F_BWC2 in the Finngerpring Method </summary>
        protected internal double F_BWC2_Rd
        {
            get { return bwc2Rd; }
            private set { bwc2Rd = value; }
        }
        /// <summary> internal possible failure mode / F_BWC2_upper in the Finngerpring Method </summary>
        protected internal double F_BWC2_Rd_upper
        {
            get { return bwc2RdUpper; }
            private set { bwc2RdUpper = value; }
        }
        #endregion
        /// <summary>
        /// Gets the total lever arm for the eq model.
        /// </summary>
        /// <value>
        /// The z_eq_k lever arm.
        /// </value>
        public double z_eq_k
        {
            // Only this class can assign z_eq_k. Its value comes from value58 as it stands at the
            // time of the read.
            get { return value58; }
            private set { value58 = value; }
        }
        #endregion
    }
}
