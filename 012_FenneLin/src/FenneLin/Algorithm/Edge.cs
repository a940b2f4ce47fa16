using System;

namespace FenneLin.Algorithm
{
    /// <summary>
    /// 切片线段: the indices of its two end points; Flag is set once the segment is joined into a polyline.
    /// </summary>
    public class Edge
    {
        public int[] pointIndex;
        public bool Flag;

        public Edge(int startIndex, int endIndex)
        {
            pointIndex = new int[] { startIndex, endIndex };
        }
    }
}
