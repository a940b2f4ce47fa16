/*
 * Two internal enums, one for a direction (right to left or left to right) and one for an edge
 * side (left or right).
 */
namespace ClipperLib
{
    enum Direction { dRightToLeft, dLeftToRight };
    enum EdgeSide { esLeft, esRight };
}
