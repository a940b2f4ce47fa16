/*
 * Event data carrying the layer and shape indices of a selection change; both are fixed in the
 * constructor and exposed read-only.
 */
using System;

namespace Lorderia.Framework.Algorithms
{
    public class SelectionChangedEventArgs : EventArgs
    {
        private int m_layerIndex;
        private int m_shapeIndex;

        /// <summary>
        /// 被更改的图形
        /// </summary>
        public int ShapeIndex
        {
            get { return m_shapeIndex; }
        }

        /// <summary>
        /// 图层的序号,从0开始
        /// </summary>
        public int LayerIndex
        {
            get { return m_layerIndex; }
        }

        /// <summary>
        /// Stores both indices as given, with no range check, so negative or out-of-range values
        /// pass through to handlers unchanged.
        /// </summary>
        public SelectionChangedEventArgs(int layerIndex, int shapeIndex)
        {
            m_layerIndex = layerIndex;
            m_shapeIndex = shapeIndex;
        }
    }
}
