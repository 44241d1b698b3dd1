namespace RALDATIA.Helper.ApplicationAttributes
{
    /// <summary>
    /// Defines the permissible release types for an assembly.
    /// </summary>
    public enum EAssemblyReleaseType
    {
        /// <summary>
        /// Members are ordered from earliest release to final.
        /// </summary>
        Alpha,
        Beta,
        RC,
        Final
    }
}
