/*
 * Enums that describe line joins and crossings, and a stroke generator that turns centre-line
 * points into a stroke of a set pen width. Lines and polylines are fed in through AddLine and
 * AddPolyLine. GenerateStroke takes points and bend and end styles directly.
 */
namespace LORDERIA.ObjectLibrary.LORDERIALineThickness
{
    public enum LineType
    {
        LINE,
        POLYLINE,
        TWOVERTICESPOLYLINE
    }

    public enum NodeType
    {
        IP,SV
    }
    
    public enum State
    {
        NONE_ON,
        NEXT_ON,
        PREVIOUS_ON,
        BOTH_ON
    };

    public enum Turn
    {
        TO_RIGHT,
        TO_LEFT,
        TO_UP,
        TO_DOWN
    };

    public enum Cross
    {
        ENTER,
        EXIT,
        INSIDE,
        NOT_APPL
    };

    public enum Way
    {
        NEXT,
        PREVIOUS
    };

    /// <summary>
    /// The fixed GUID keeps the interface's COM identity the same across builds.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("5DB8BAA4-43C1-4a4a-BBF0-B4FB46AFC469")]
    internal interface IStrokeGenerator
    {
        System.Collections.ArrayList GenerateStroke(System.Collections.ArrayList sourcePoints, double penWidth, EN_LineBendType lineBendType, EN_LineEndType lineEndType);
        void AddLine(float x0, float y0, float x1, float y1);
        /// <summary>
        /// The count is passed apart from arr, so the caller states how many values are meant.
        /// </summary>
        void AddPolyLine(float[] arr, int length);
        void GenerateStrokeEx(float penWidth);
    }
}
