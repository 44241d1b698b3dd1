/*
 * Holds one named load set, with a design moment, axial force and shear force, for
 * RhsEndPlateDesigner. Apart from ElementNo, the values are fixed by the constructor. The designer
 * passes each set to its per-set sizing methods and keeps the largest answer over all sets.
 */
namespace CrhsJointDesign
{
    internal partial class RhsEndPlateDesigner
    {
        public class LoadSet
        {
            private string name;
            /// <summary>
            /// The constructor does not set this, so it stays 0 until assigned through its public
            /// setter.
            /// </summary>
            private int elementNo;
            private double m_Ed;
            private double n_Ed;
            private double v_Ed;

            /// <summary>
            /// The arguments are ordered moment, axial force, shear force; all three are doubles,
            /// so a swap would still compile.
            /// </summary>
            public LoadSet (string name, double m_Ed, double n_Ed, double v_Ed)
            {
                Name = name;
                M_Ed = m_Ed;
                N_Ed = n_Ed;
                V_Ed = v_Ed;
            }

            internal string Name
            {
                get {
                    return name;
                }
                private set {
                    name = value;
                }
            }

            internal int ElementNo
            {
                get {
                    return elementNo;
                }
                set {
                    elementNo = value;
                }
            }

            internal double M_Ed
            {
                get {
                    return m_Ed;
                }
                private set {
                    m_Ed = value;
                }
            }

            internal double N_Ed
            {
                get {
                    return n_Ed;
                }
                private set {
                    n_Ed = value;
                }
            }

            internal double V_Ed
            {
                get {
                    return v_Ed;
                }
                private set {
                    v_Ed = value;
                }
            }
        }
    }
}
