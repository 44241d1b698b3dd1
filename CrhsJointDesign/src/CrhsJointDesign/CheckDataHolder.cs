/*
 * Holds, in the nested CheckData class, one named set of values: an integer Lc, the IsConstr flag
 * and three groups of N, V and M doubles with the suffixes _b, _other and _c1. Every value is set
 * through the constructor, and afterwards only Lc can be reassigned, because every other property
 * has a private setter. No code here computes, checks or combines the values.
 */
namespace CrhsJointDesign
{
    /// <summary>
    /// CheckDataHolder declares no members of its own and only encloses CheckData.
    /// </summary>
    internal class CheckDataHolder
    {
        internal class CheckData
        {
            private string name;
            private int lc;
            private bool isConstr;
            /// <summary>
            /// Backing fields for the properties below; each field is written only through its
            /// property.
            /// </summary>
            private double m_b;
            private double n_b;
            private double v_b;
            private double m_other;
            private double n_other;
            private double v_other;
            private double n_c1;
            private double m_c1;
            private double v_c1;

            /// <summary>
            /// The arguments come in the order n_b, n_other, v_b, v_other, m_b, m_other, then n_c1,
            /// m_c1, v_c1, which differs from the field order. All nine are doubles, so a swapped
            /// pair still compiles; callers must keep this order or use named arguments.
            /// </summary>
            public CheckData (string name, int lc, bool isConstr, double n_b, double n_other, double v_b, double v_other, double m_b, double m_other, double n_c1, double m_c1, double v_c1)
            {
                Name = name;
                Lc = lc;
                IsConstr = isConstr;
                M_b = m_b;
                V_b = v_b;
                N_b = n_b;
                M_other = m_other;
                N_other = n_other;
                V_other = v_other;
                N_c1 = n_c1;
                M_c1 = m_c1;
                V_c1 = v_c1;
            }

            /// <summary>
            /// Nothing checks the name, so a null or empty string is stored as given.
            /// </summary>
            internal string Name
            {
                get {
                    return name;
                }
                private set {
                    name = value;
                }
            }

            /// <summary>
            /// Lc is the one value with a public setter, so code holding a CheckData can change the
            /// number in place after construction.
            /// </summary>
            internal int Lc
            {
                get {
                    return lc;
                }
                set {
                    lc = value;
                }
            }

            internal bool IsConstr
            {
                get {
                    return isConstr;
                }
                private set {
                    isConstr = value;
                }
            }

            internal double M_b
            {
                get {
                    return m_b;
                }
                private set {
                    m_b = value;
                }
            }

            internal double N_b
            {
                get {
                    return n_b;
                }
                private set {
                    n_b = value;
                }
            }

            internal double V_b
            {
                get {
                    return v_b;
                }
                private set {
                    v_b = value;
                }
            }

            internal double M_other
            {
                get {
                    return m_other;
                }
                private set {
                    m_other = value;
                }
            }

            internal double N_other
            {
                get {
                    return n_other;
                }
                private set {
                    n_other = value;
                }
            }

            internal double V_other
            {
                get {
                    return v_other;
                }
                private set {
                    v_other = value;
                }
            }

            internal double N_c1
            {
                get {
                    return n_c1;
                }
                private set {
                    n_c1 = value;
                }
            }

            internal double M_c1
            {
                get {
                    return m_c1;
                }
                private set {
                    m_c1 = value;
                }
            }

            internal double V_c1
            {
                get {
                    return v_c1;
                }
                private set {
                    v_c1 = value;
                }
            }
        }
    }
}
