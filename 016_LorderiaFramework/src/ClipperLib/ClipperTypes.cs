namespace ClipperLib
{
    /// <summary>
    /// No values are given, so each member's number is its position from 0. Reordering changes any
    /// stored value.
    /// </summary>
    public enum ClipType { ctIntersection, ctUnion, ctDifference, ctXor };
    public enum PolyType { ptSubject, ptClip };
    //By far the most widely used winding rules for polygon filling are EvenOdd and NonZero (GDI, GDI+, XLib and OpenGL)
    //Positive and Negative filling options are also supported.
    public enum PolyFillType { pftEvenOdd, pftNonZero, pftPositive, pftNegative };
    /// <summary>
    /// The Open kinds apply to open paths and the Closed kinds to closed outlines.
    /// </summary>
    public enum EndType { etClosedPolygon, etClosedLine, etOpenButt, etOpenSquare, etOpenRound };
    public enum JoinType { jtSquare, jtRound, jtMiter }
}
