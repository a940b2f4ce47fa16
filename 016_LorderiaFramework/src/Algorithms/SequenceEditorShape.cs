using Lorderia.Framework.Shapes;

namespace Lorderia.Framework.Algorithms
{
    /// <summary>
    /// Pairs a shape with its user name and its layer positions for the sequence editor.
    /// </summary>
    public class SequenceEditorShape
    {
        /// <summary>
        /// Initializes a new instance of the class SequenceEditorShape.
        /// </summary>
        /// <param name="shapeName"></param>
        /// <param name="shape"></param>
        /// <param name="shapeIndex"></param>
        /// <param name="originalLayerIndex"></param>
        public SequenceEditorShape(string shapeName, LorderiaShape shape, int shapeIndex, int originalLayerIndex)
        {
            this.m_strShapeName = shapeName;
            this.m_shape = shape;
            this.m_placedShapeIndex = shapeIndex;
            this.m_originalLayerIndex = originalLayerIndex;
        }

        #region Interface - Object
        public override string ToString()
        {
            // Simple text shows its text; other shapes fall back to the type name.
            if( this.m_shape.ShapeType == LorderiaShapeType.SimpleText )
            {
                return ((LorderiaSimpleText)m_shape).TextString;
            }
           
            return base.ToString();
        }
        #endregion
        
        #region Properties
        /// <summary>
        /// Layer index fixed at construction; the shape index can change as shapes are reordered.
        /// </summary>
        public int OriginalLayerIndex 
        {  
            get { return m_originalLayerIndex; }
        }
        public int ShapeIndex
        {
            get { return m_placedShapeIndex; }
            set { m_placedShapeIndex = value; }
        }
        public string ShapeName 
        { 
            get { return m_strShapeName; }
        }
        public LorderiaShape Shape
        {
            get { return m_shape; }
        }
        #endregion

        // Name of the shape - user defined name of the shape
        string m_strShapeName;

        // Shape - shape object on the board 
        LorderiaShape m_shape;

        // Index of the shape - placed index of the shape in the same layer
        int m_placedShapeIndex;

        // Original index of the layer - original index ofthe layer where the shape was positioned on
        int m_originalLayerIndex;
    }
}
