/*
 * Holds a fixed table of psi combination factors keyed by national annex, action type, psi number
 * and an altitude flag. A key field left null matches any query value, so one row can serve every
 * annex, every psi number or both altitudes. GetPsi filters all rows against its arguments and
 * returns the factor of the single row that matches.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Permissions;

using RALDATIA.Library.Language;

using RALDATIA.Eurocode;
using static RALDATIA.Eurocode.EN1993_1_1;

namespace RALDATIA.EurocodeLib
{
    public static class EN1990
    {
        public static class AnhangA
        {
            /// <summary>
            /// Overrides neither Equals nor GetHashCode, so two keys with equal fields are
            /// different dictionary keys and indexing PsiFactors with a new key never finds a row;
            /// lookups go through GetPsi's scan instead.
            /// </summary>
            internal class PsiFactorKey
            {
                /// <summary>
                /// A null field acts as a wildcard in GetPsi, for example a null NationalAnnex
                /// makes the NutzlastE and Schnee rows apply under every annex.
                /// </summary>
                public Eurocode.EN1993_1_1.NationalAnnexes.ENationalAnnex? NationalAnnex;
                public Einwirkung? ActionType;
                public PsiNo? PsiType;
                public bool? IsLowAltitude;
            }
            /// <summary>
            /// Each query may match at most one row: a new row overlapping an existing one, such as
            /// a DE Schnee Psi0 row with IsLowAltitude true, would make GetPsi throw for that
            /// query.
            /// </summary>
            private static readonly Dictionary<PsiFactorKey, double> PsiFactors = new Dictionary<PsiFactorKey, double>
            {
                { new PsiFactorKey { ActionType = Einwirkung.NutzlastE, PsiType = PsiNo.Psi0 } , 1.0  },
                { new PsiFactorKey { ActionType = Einwirkung.NutzlastE, PsiType = PsiNo.Psi1 } , 0.9  },
                { new PsiFactorKey { ActionType = Einwirkung.NutzlastE, PsiType = PsiNo.Psi2 } , 0.8  },

                { new PsiFactorKey { ActionType = Einwirkung.Schnee, PsiType = PsiNo.Psi0, IsLowAltitude = true } , 0.5  },
                { new PsiFactorKey { ActionType = Einwirkung.Schnee, PsiType = PsiNo.Psi0, IsLowAltitude = false } , 0.7  },
                { new PsiFactorKey { ActionType = Einwirkung.Schnee, PsiType = PsiNo.Psi1, IsLowAltitude = true } , 0.2  },
                { new PsiFactorKey { ActionType = Einwirkung.Schnee, PsiType = PsiNo.Psi1, IsLowAltitude = false } , 0.5  },
                { new PsiFactorKey { ActionType = Einwirkung.Schnee, PsiType = PsiNo.Psi2, IsLowAltitude = true } , 0.0  },
                { new PsiFactorKey { ActionType = Einwirkung.Schnee, PsiType = PsiNo.Psi2, IsLowAltitude = false } , 0.2  },

                // Deutschland
                { new PsiFactorKey { NationalAnnex = Eurocode.EN1993_1_1.NationalAnnexes.ENationalAnnex.DE, ActionType = Einwirkung.NutzlastH } , 0.0  },
                { new PsiFactorKey { NationalAnnex = Eurocode.EN1993_1_1.NationalAnnexes.ENationalAnnex.DE, ActionType = Einwirkung.Wind, PsiType = PsiNo.Psi0 } , 0.6  },
                { new PsiFactorKey { NationalAnnex = Eurocode.EN1993_1_1.NationalAnnexes.ENationalAnnex.DE, ActionType = Einwirkung.Wind, PsiType = PsiNo.Psi1 } , 0.2  },
                { new PsiFactorKey { NationalAnnex = Eurocode.EN1993_1_1.NationalAnnexes.ENationalAnnex.DE, ActionType = Einwirkung.Wind, PsiType = PsiNo.Psi2 } , 0.0  },
                // UK
                { new PsiFactorKey { NationalAnnex = Eurocode.EN1993_1_1.NationalAnnexes.ENationalAnnex.UK, ActionType = Einwirkung.NutzlastH, PsiType = PsiNo.Psi0 } , 0.7  },
                { new PsiFactorKey { NationalAnnex = Eurocode.EN1993_1_1.NationalAnnexes.ENationalAnnex.UK, ActionType = Einwirkung.NutzlastH, PsiType = PsiNo.Psi1 } , 0.0  },
                { new PsiFactorKey { NationalAnnex = Eurocode.EN1993_1_1.NationalAnnexes.ENationalAnnex.UK, ActionType = Einwirkung.NutzlastH, PsiType = PsiNo.Psi2 } , 0.0  },
                { new PsiFactorKey { NationalAnnex = Eurocode.EN1993_1_1.NationalAnnexes.ENationalAnnex.UK, ActionType = Einwirkung.Wind, PsiType = PsiNo.Psi0 } , 0.5  },
                { new PsiFactorKey { NationalAnnex = Eurocode.EN1993_1_1.NationalAnnexes.ENationalAnnex.UK, ActionType = Einwirkung.Wind, PsiType = PsiNo.Psi1 } , 0.2  },
                { new PsiFactorKey { NationalAnnex = Eurocode.EN1993_1_1.NationalAnnexes.ENationalAnnex.UK, ActionType = Einwirkung.Wind, PsiType = PsiNo.Psi2 } , 0.0  },
                // Frankreich
                { new PsiFactorKey { NationalAnnex = Eurocode.EN1993_1_1.NationalAnnexes.ENationalAnnex.FR, ActionType = Einwirkung.NutzlastH } , 0.0  },
                { new PsiFactorKey { NationalAnnex = Eurocode.EN1993_1_1.NationalAnnexes.ENationalAnnex.FR, ActionType = Einwirkung.Wind, PsiType = PsiNo.Psi0 } , 0.6  },
                { new PsiFactorKey { NationalAnnex = Eurocode.EN1993_1_1.NationalAnnexes.ENationalAnnex.FR, ActionType = Einwirkung.Wind, PsiType = PsiNo.Psi1 } , 0.2  },
                { new PsiFactorKey { NationalAnnex = Eurocode.EN1993_1_1.NationalAnnexes.ENationalAnnex.FR, ActionType = Einwirkung.Wind, PsiType = PsiNo.Psi2 } , 0.0  },
            };
            /// <summary>
            /// isLE1000m matters only for rows with IsLowAltitude set, the Schnee rows: left at
            /// false, Schnee Psi0 gives 0.7, with true it gives 0.5. Wind under DE with Psi1
            /// matches only the DE Psi1 row and gives 0.2; NutzlastH under FR matches its one row
            /// for every psi number.
            /// </summary>
            public static double GetPsi(Eurocode.EN1993_1_1.NationalAnnexes.ENationalAnnex annex, Einwirkung einwirkung, PsiNo no, bool isLE1000m = false)
            {
                // SingleOrDefault returns a default KeyValuePair when nothing matches, so any
                // combination without a row yields 0.0; two matching rows throw
                // InvalidOperationException.
                return PsiFactors.Where(kvp => (kvp.Key.NationalAnnex == null || kvp.Key.NationalAnnex == annex) && kvp.Key.ActionType == einwirkung && (kvp.Key.PsiType == null || kvp.Key.PsiType == no) && (kvp.Key.IsLowAltitude == null || kvp.Key.IsLowAltitude == isLE1000m)).SingleOrDefault().Value;
            }
        }
    }
}
