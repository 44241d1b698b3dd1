namespace ClipperLib
{
    // ReSharper disable InconsistentNaming
    public enum PolyType
    {
        /// <summary>
        /// Subject polygons are clipped by clip polygons.
        /// </summary>
        ptSubject,
        ptClip
    };

    //By far the most widely used filling rules for polygons are EvenOdd
    //and NonZero, sometimes called Alternate and Winding respectively.
    public enum PolyFillType
    {
        pftEvenOdd,
        /// <summary>
        /// NonZero treats regions with any nonzero winding number as filled, regardless of which
        /// way the edges run.
        /// </summary>
        pftNonZero,
        pftPositive,
        pftNegative
    };

    public enum ClipType
    {
        ctIntersection,
        ctUnion,
        ctDifference,
        ctXor
    };

    public enum JoinType
    {
        jtSquare,
        jtRound,
        jtMiter
    };

    public enum EndType
    {
        etClosedPolygon,
        etClosedLine,
        etOpenButt,
        etOpenSquare,
        etOpenRound
    };
}
