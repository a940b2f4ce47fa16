using System.Collections.Generic;

using Lorderia.Framework.Shapes;

namespace Lorderia.Framework.Algorithms
{
    /// <summary>
    /// Holds the four output lists of an explode run. The same shape may be in both the result
    /// lists and the exploded or non-exploded lists, so counts across lists need not add up.
    /// </summary>
    public class ShapeExplodeResult
    {
        // positively, there are three types of shapes in this list
        // 1. exploded shapes, those that comply with the explode rule, l.e. on lines, polylines and arcs
        // 2. those shapes too small to be exploded
        // 3. those shapes ignored by the de-compose just be added by the algorthm
        private List<LorderiaShape> m_ResultShapeList;
        // result shapes that do not match the destination types
        private List<LorderiaShape> m_ResultShapeNotMatchList;
        // all exploded shapes
        private List<LorderiaShape> m_ExplodeShapeList;
        // shapes that cannot be exploded according to the rules
        private List<LorderiaShape> m_NonExplodedShapesList;

        /// <summary>
        /// Returns the live list rather than a copy, so any change a caller makes is seen by every
        /// other holder of this result.
        /// </summary>
        public IList<LorderiaShape> ResultShapes
        {
            get
            {
                return m_ResultShapeList;
            }
        }

        public IList<LorderiaShape> ResultShapesNotMatchingDestinationTypes
        {
            get
            {
                return m_ResultShapeNotMatchList;
            }
        }

        public IList<LorderiaShape> ExplodedShapes
        {
            get
            {
                return m_ExplodeShapeList;
            }
        }

        public IList<LorderiaShape> NonExplodedShapes
        {
            get
            {
                return m_NonExplodedShapesList;
            }
        }

        /// <summary>
        /// Internal, so only the explode code in this assembly builds results. All four lists start
        /// empty and are never null.
        /// </summary>
        internal ShapeExplodeResult()
        {
            m_ResultShapeList = new List<LorderiaShape>();
            m_ResultShapeNotMatchList = new List<LorderiaShape>();
            m_ExplodeShapeList = new List<LorderiaShape>();
            m_NonExplodedShapesList = new List<LorderiaShape>();
        }
    }
}
