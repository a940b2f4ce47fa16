namespace Ixtador.Framework.Algorithms
{
    /// <summary>
    /// Represents an edge in the advance mesh structure.
    /// </summary>
    public sealed class Edge
    {
        private NodePoint m_centerPoint;
        /// <summary>
        /// Holds 0 for right and 1 for left. No other values are checked.
        /// </summary>
        private int m_direction;

        /// <summary>
        /// Creates an edge instance.
        /// </summary>
        /// <param name="centerPoint">The edge vertex.</param>
        /// <param name="direction">The direction of the edge, equal to 0 if the edge is pointing right
        /// or equal to 1 if the edge is pointing left.</param>
        public Edge(NodePoint centerPoint, int direction)
        {
            m_centerPoint = centerPoint;
            // The direction is fixed at construction, while the center can be replaced later
            // through the Center property.
            m_direction = direction;
        }
        /// <summary>
        /// Gets or sets the edge vertex.
        /// </summary>
        public NodePoint Center
        {
            get { return m_centerPoint; }
            set { m_centerPoint = value; }
        }
        /// <summary>
        /// Gets the direction of the edge.
        /// </summary>
        public int Direction
        {
            get { return m_direction; }
        }
    }
}
