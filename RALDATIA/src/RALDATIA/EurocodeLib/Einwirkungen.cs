/*
 * Psi factor numbers and action types used as GetPsi's lookup arguments.
 */
using RALDATIA.Library.Language;

namespace RALDATIA.EurocodeLib
{
    public enum PsiNo
    {
        Psi0,
        Psi1,
        Psi2
    }
    public enum Einwirkung
    {
        NutzlastE,
        NutzlastH,
        Wind,
        Schnee,
    }
}
