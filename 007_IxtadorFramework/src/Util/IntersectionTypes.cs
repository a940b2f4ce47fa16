namespace Ixtador.Framework.Util
{
    /// <summary>Enum containing various intersection type</summary>
    public enum IntersectionTypes
    {
        /// <summary>No intersection </summary>
        None = 0,

        /// <summary>Inner intersection on shape A (the rectangle, as opposed to the line/lineSegment)</summary>
        InnerA = 0x01,

        /// <summary>Inner intersection on shape B (the line/lineSegment, as opposed to the rectangle)</summary>
        InnerB = 0x02,

        /// <summary>On the start point of shape A (the rectangle, as opposed to the line/lineSegment)</summary>
        OnStartA = 0x04,

        /// <summary>On the end point of shape A (the rectangle, as opposed to the line/lineSegment)</summary>
        OnEndA = 0x08,

        /// <summary>On the start point of shape B (the line/lineSegment, as opposed to the rectangle)</summary>
        OnStartB = 0x10,

        /// <summary>On the end point of shape B (the line/lineSegment, as opposed to the rectangle)</summary>
        OnEndB = 0x20,

        /// <summary>Outer intersection on start point of the shape A (that is, first intersection point is located outside shape A)</summary>
        OuterStartA = 0x40,

        /// <summary>Outer intersection on end point of the shape A (that is, second intersection point is located outside shape A)</summary>
        OuterEndA = 0x80,

        /// <summary>Outer intersection on start point of the shape B (that is, first intersection point is located outside shape B)</summary>
        OuterStartB = 0x100,

        /// <summary>Outer intersection on end point of the shape B (that is, second intersection point is located outside shape B)</summary>
        OuterEndB = 0x200,

        /// <summary>Inner intersections on both shape A and shape B. </summary>
        Inner = 0x03,

        /// <summary>Outer intersection on end point of both shape A and shape B </summary>
        OuterEnd = 0x280,

        /// <summary>Outer intersection on start point of both shape A and shape B </summary>
        OuterStart = 0x140,

        /// <summary>Inner intersection on shape A, outer intersection on end point of the shape B</summary>
        InnerAOuterEndB = 0x201,

        /// <summary>Outer intersection on end point of shape A, Inner intersection on shape B</summary>
        InnerBOuterEndA = 0x082
    }
}
