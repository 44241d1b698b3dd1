namespace App.Joints
{
    /// <summary>
    /// Hidden string table of the data-section names: each member holds its own name as
    /// placeholder (see the README).
    /// </summary>
    internal static class Sections
    {
        public static readonly string ST_CalcOpts = nameof(ST_CalcOpts);
        public static readonly string ST_SlabSteelBarLength = nameof(ST_SlabSteelBarLength);
        public static readonly string Material_MinSlabWidth = nameof(Material_MinSlabWidth);
    }
}
