using Lorderia.Framework.Shapes;

namespace Lorderia.Framework.Algorithms
{
    /// <summary>
    /// Holds a shape with its end points for path ordering; whether the shape may be reversed and
    /// whether it was reversed are kept separately.
    /// </summary>
    public class PathOptimizerShapeDetail
    {
        /// <summary>
        /// Gets or sets a value indicating whether a shape can be reverised.
        /// </summary>
        public bool ShapeCanReversible
        {
            get
            {
                return m_shapeCanReversible; 
            }
            set
            {
                m_shapeCanReversible = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the shape was reversed.
        /// </summary>
        public bool ShapeReversed
        {
            get 
            { 
                return m_shapeReversed; 
            }
            set 
            { 
                m_shapeReversed = value; 
            }
        }

        /// <summary>
        /// Gets or sets a start point of the shape.
        /// </summary>
        public LorderiaPoint StartPoint
        {
            get
            {
                return m_startPoint;
            }
            set
            {
                m_startPoint = value;
            }
        }

        /// <summary>
        /// Gets or sets an end point of the shape.
        /// </summary>
        public LorderiaPoint EndPoint
        {
            get
            {
                return m_endPoint;
            }
            set
            {
                m_endPoint = value;
            }
        }

        /// <summary>
        /// Gets or sets a shape instance.
        /// </summary>
        public LorderiaShape Shape
        {
            get
            {
                return m_shape;
            }
            set
            {
                m_shape = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the PathOptimizerShapeDetail class.
        /// </summary>
        /// <param name="shape">An shape to be manipulated.</param>
        /// <param name="startPoint">A point at the start of the shape.</param>
        /// <param name="endPoint">A point at the end of the shape.</param>
        /// <param name="shapeCanReversible">A value indicating whether the shape can be reversible.</param>
        public PathOptimizerShapeDetail(LorderiaShape shape, LorderiaPoint startPoint, LorderiaPoint endPoint, bool shapeCanReversible)
        {
            m_shape = shape;
            m_startPoint = startPoint;
            m_endPoint = endPoint;
            m_shapeCanReversible = shapeCanReversible;
        }

        /// <summary>
        /// Initializes a new empty instance of the PathOptimizerShapeDetail class.
        /// </summary>
        public PathOptimizerShapeDetail()
        {
        }

        /// <summary>
        /// Points are stored by reference, so changes to the passed objects show here.
        /// </summary>
        LorderiaPoint m_startPoint;
        
        LorderiaPoint m_endPoint;
        
        LorderiaShape m_shape;

        // True if the shape can be reversible; otherwise, false.
        bool m_shapeCanReversible;

        // True if the shape was reversed; otherwise, false.
        bool m_shapeReversed;
    }
}
