/*
 * Wraps a shape for the sequence editor with its display name, its place in the drawing sequence
 * and the layer it came from.
 */
using Ixtador.Framework.Shapes;

namespace Ixtador.Framework.Algorithms
{
    public class SequenceEditorShape
    {
        #region Fields

        private string m_ShapeName;

        private IxtadorShape m_Shape;

        /// <summary>
        /// Sequence number that runs across all layers and starts at 1. SequenceManager rewrites it
        /// when shapes or layers are reordered, which is why it has a setter.
        /// </summary>
        private int m_ShapeIndex;

        /// <summary>
        /// Position of the source layer in the list given to Initialize. It is kept when shapes are
        /// moved or reversed.
        /// </summary>
        private int m_OriginalLayerIndex;

        #endregion

        #region Constructors

        public SequenceEditorShape(string shapeName, 
            IxtadorShape shape, int shapeIndex,
            int originalLayerIndex)
        {
            this.m_ShapeName = shapeName;
            this.m_Shape = shape;
            this.m_ShapeIndex = shapeIndex;
            this.m_OriginalLayerIndex = originalLayerIndex;
        }

        #endregion

        #region public properties

        public int OriginalLayerIndex
        {
            get { return this.m_OriginalLayerIndex; }
        }

        public int ShapeIndex
        {
            get { return this.m_ShapeIndex; }
            set { this.m_ShapeIndex = value; }
        }

        public string ShapeName
        {
            get { return this.m_ShapeName; }
        }

        public IxtadorShape Shape
        {
            get { return this.m_Shape; }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Returns the text of a simple text shape, otherwise the default text.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Simple text shapes show their text; any other shape falls back to object.ToString,
            // which yields the type name.
            if (this.m_Shape.ShapeType == IxtadorShapeType.SimpleText)
            {
                return ((IxtadorSimpleText)this.m_Shape).TextString;
            }
            return base.ToString();
        }
        #endregion
    }
}
