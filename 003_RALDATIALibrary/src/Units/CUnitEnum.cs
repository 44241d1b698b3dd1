using A = RALDATIA.Laguage.A;

using RALDATIA.Library.Messages;

using RALDATIA.Library.Language;
using RALDATIA.Library.DataObj.Reflection;

namespace RALDATIA.Library.Units
{
    /// <summary>
    /// Base unit of each category, named Category_Quantity to match EUnitCat.
    /// </summary>
    public enum EBaseUnit
    {
        None,
        Dim_Length,
        Angle_Angle,
        Cross_Length,
        Cross_PerLength,
        Force_Force,
        Force_Length,
        Force_PerLength,
        Stress_Force,
        Stress_PerLength,
        Strain_Strain,
        Weight_Force,
        Weight_PerLength,
        Stiff_Force,
        Stiff_Length,
        Stiff_PerLength,
        Stiff_Angle,
        Util_Util,
        Other_Length,
        Other_PerLength,
        Other_Force
    }

    /// <summary>
    /// Unit categories; each name is the prefix used in EBaseUnit and EUnit members.
    /// </summary>
    public enum EUnitCat
    {
        None,
        Dim,
        
        Angle,
        
        Cross,
        
        Force,
        
        Stress,

        Strain,
        
        Weight,
        
        Stiff,
        
        Util,

        Other
    }

    /// <summary>
    /// Derived units; the suffix gives the power, for example Cross_Length4 is length to the fourth
    /// power.
    /// </summary>
    public enum EUnit
    {
        None,
        Dim_Length,

        Angle_Angle,
        Cross_Length,
        /// <summary>
        /// Cross_Length5 is skipped, so the values here do not track the powers.
        /// </summary>
        Cross_Length2,
        Cross_Length3,
        Cross_Length4,
        Cross_Length6,
        Force_Force,
        Force_ForcePerLength,
        Force_Moment,
        Force_MomentPerLength,
        Stress_Stress,
        Strain_Strain,
        Weight_Weight,
        Stiff_BendingStiffness,
        Stiff_ExtensionalStiffness,
        Stiff_RotationalStiffness,
        Util_Util
    }
}
