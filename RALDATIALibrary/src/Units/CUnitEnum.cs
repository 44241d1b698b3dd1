/*
 * Declares three unit enumerations: EUnitCat lists categories, EBaseUnit pairs a category with a
 * base quantity, and EUnit lists derived units followed by many alias names. Each alias is
 * assigned the value of an earlier member, so several names compare equal, and turning a value
 * back into text with ToString or Enum.GetName may give any one of the names sharing it.
 */
using A = RALDATIA.Laguage.A;

using RALDATIA.Library.Messages;

using RALDATIA.Library.Language;

namespace RALDATIA.Library.Units
{
    /// <summary>
    /// Base unit of each category, named Category_Quantity to match EUnitCat.
    /// </summary>
    public enum EBaseUnit
    {
        /// <summary>
        /// None is 0, the default value of an unset EBaseUnit field.
        /// </summary>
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
        Other_Force,

        /// <summary>
        /// Force and Length are aliases carrying the values of Force_Force (5) and Dim_Length (1),
        /// so a switch cannot have case labels for both an alias and its target.
        /// </summary>
        Force = Force_Force,
        Length = Dim_Length
    }

    /// <summary>
    /// Unit categories; each name is the prefix used in EBaseUnit and EUnit members.
    /// </summary>
    public enum EUnitCat
    {
        /// <summary>
        /// Values follow declaration order from 0, so inserting a member renumbers every member
        /// after it.
        /// </summary>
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
        /// <summary>
        /// The named units take 0 through 22 in order, e.g. Cross_Length2 is 4 and Area_m2 is 22;
        /// the aliases below add no new values.
        /// </summary>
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
        Util_Util,
        /// <summary>
        /// Length_m, Angle_Rad, Force_N and Area_m2 (19 to 22) sit after Util_Util, so inserting a
        /// unit above them shifts their values.
        /// </summary>
        Length_m,
        Angle_Rad,
        Force_N,
        Area_m2,

        // The spellings the callers use; spellings of one meaning share one value.
        none = None, NoUnit = None, Dimensionless = None, Ratio = None, ratio = None, Plain = None, Componentwise = None, Const = None, Factor = None, Unitless = None, Number = None, DimLess = None, Unknown = None, NotDefined = None, e_1 = None,
        /// <summary>
        /// Every name here equals Dim_Length (1), so for example mm == Thickness is true.
        /// </summary>
        Length = Dim_Length, length = Dim_Length, mm = Dim_Length, Length_mm = Dim_Length, L__mm = Dim_Length, eMillimeter = Dim_Length, mmm = Dim_Length, Thickness = Dim_Length, ThicknessOfSmallParts = Dim_Length, er = Dim_Length, L_Big = Dim_Length, MeterMilli = Dim_Length, Distance = Dim_Length, Displacement = Dim_Length, StiffnessCoefficient = Dim_Length, Stiffness = Dim_Length,
        /// <summary>
        /// m and lengthM equal Length_m (19), not Dim_Length (1), so they never compare equal to mm
        /// or Length.
        /// </summary>
        m = Length_m, lengthM = Length_m,
        Angle = Angle_Angle, deg = Angle_Angle, Deg = Angle_Angle, Degree = Angle_Angle, TensileStressOrAngle = Angle_Angle,
        Rotation = Angle_Rad, Radian = Angle_Rad,
        Area = Cross_Length2, area = Cross_Length2, mm2 = Cross_Length2, mmXmm = Cross_Length2, mmmp2 = Cross_Length2, mm_2 = Cross_Length2, LengthSquared = Cross_Length2, Area_mm2 = Cross_Length2,
        eMeter2 = Area_m2,
        SectionModulus = Cross_Length3, cm3 = Cross_Length3, kNv3id2 = Cross_Length3, Volume = Cross_Length3, VolumeL = Cross_Length3,
        momentOfInertia = Cross_Length4, SecondMomentOfArea = Cross_Length4,
        /// <summary>
        /// kN and its spellings equal Force_Force (8), while N on the next line equals Force_N
        /// (21); the two force groups stay distinct.
        /// </summary>
        Force = Force_Force, force = Force_Force, kN = Force_Force, KN = Force_Force, F__kN_ = Force_Force, Force_kN = Force_Force, eKiloNewton = Force_Force, loadN = Force_Force, ForceZ = Force_Force, ForceY = Force_Force,
        N = Force_N, Newton = Force_N,
        F__kN_mm__1 = Force_ForcePerLength,
        Moment = Force_Moment, moment = Force_Moment, kNm = Force_Moment, KNm = Force_Moment, Moment_kNm = Force_Moment, eKiloNewtonMeter = Force_Moment, M__kN_mm_ = Force_Moment, voidVolume = Force_Moment,
        kNm_m = Force_MomentPerLength,
        /// <summary>
        /// All these spellings equal Stress_Stress (12).
        /// </summary>
        Stress = Stress_Stress, stress = Stress_Stress, MPa = Stress_Stress, TensileStress = Stress_Stress, ForcePerArea = Stress_Stress, Stress_N_mm2 = Stress_Stress, N_mm2 = Stress_Stress, Nmm2 = Stress_Stress, f__N_mm_2 = Stress_Stress, kNPerXeXe = Stress_Stress,
        ExtensionalStiffness = Stiff_ExtensionalStiffness,
        /// <summary>
        /// Every name in this group equals Stiff_RotationalStiffness (17).
        /// </summary>
        RotationalStiffness = Stiff_RotationalStiffness, kNm_rad = Stiff_RotationalStiffness, RotStiffness_kNm_rad = Stiff_RotationalStiffness, KNmprad = Stiff_RotationalStiffness, kNmPerRad = Stiff_RotationalStiffness, eKiloNewtonMeterPerRad = Stiff_RotationalStiffness, RotationalStiffness_kNm_rad = Stiff_RotationalStiffness, rotReg = Stiff_RotationalStiffness, Springstif = Stiff_RotationalStiffness, kNPerXe = Stiff_RotationalStiffness
    }
}
