using Ixtador.Framework.Shapes;
using Ixtador.Framework.Util;

namespace Ixtador.Framework.Algorithms
{
    /// <summary>
    /// This class represents a LOM/Shape/Outline/Text changed chain item reverse changed.
    /// </summary>
    public class ShapeReverseChangeDetail : SequenceChangeDetail
    {
        /// <summary>
        /// Layer index.
        /// </summary>
        private int m_layerIndex;

        /// <summary>
        /// Shape index.
        /// </summary>
        private int m_shapeIndex;

        /// <summary>
        /// The shape after reverse.
        /// </summary>
        private IxtadorShape m_shapeAfterReverse;

        /// <summary>
        /// Initializes a new instance of the ShapeReverseChangeDetail class.
        /// </summary>
        /// <param name="layerIndex">Layer index.</param>
        /// <param name="shapeIndex">Shape index.</param>
        /// <param name="shapeAfterReverse">That is the new shape, which overrides the original one.</param>
        public ShapeReverseChangeDetail(int layerIndex, int shapeIndex, IxtadorShape shapeAfterReverse)
            : base()
        {
            // The change type is set here so the undo sequence can tell this entry apart from
            // other change details.
            this.ChangeType = SequenceChangeType.ShapeReverse;
            this.m_layerIndex = layerIndex;
            this.m_shapeIndex = shapeIndex;
            this.m_shapeAfterReverse = shapeAfterReverse;
        }

        /// <summary>
        /// Gets or sets the shape after reverse.
        /// </summary>
        public IxtadorShape ShapeAfterReverse
        {
            get { return m_shapeAfterReverse; }
            set { m_shapeAfterReverse = value; }
        }

        /// <summary>
        /// Gets or sets the layer index.
        /// </summary>
        public int LayerIndex
        {
            get { return m_layerIndex; }
            set { m_layerIndex = value; }
        }

        /// <summary>
        /// Gets or sets the shape index.
        /// </summary>
        public int ShapeIndex
        {
            get { return m_shapeIndex; }
            set { m_shapeIndex = value; }
        }
    }
}
