using A = RALDATIA.Laguage.A;

using RALDATIA.Library.Language;
using RALDATIA.Library.Messages;



using RALDATIA.Library.Units;

namespace RALDATIA.Library.Curve
{
    /// <summary>
    /// Curve defines how line will be interpolated between points.
    /// </summary>
    [LanguageClass("Curve_CurveType")]
    public enum ECurveType
    {
        /// <summary>
        /// Step curves hold the value constant between points; the name says which side of the
        /// point takes the value.
        /// </summary>
        Step_LowAtPoint,
        Step_HighAtPoint,
        /// <summary>
        /// Linear interpolation between nodal values
        /// </summary>
        Linear,
        HighStep,
        LowStep,
        /// <summary>
        /// Holds the value of the point to the left, up to and including the next point.
        /// </summary>
        Continuous
    }   
}
