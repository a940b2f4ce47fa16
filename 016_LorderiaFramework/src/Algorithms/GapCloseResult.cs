using System.Collections.Generic;
using Lorderia.Framework.Shapes;

namespace Lorderia.Framework.Algorithms
{
    /// <summary>
    /// <see cref="GapCloser.JoinShapes(IEnumerable&lt;LorderiaShape&gt;, float, ClosingOption)"/> function
    /// returns an instance of this class.
    /// An instance of this class contains information about the results of the gap closing
    /// operation. This class contains three lists "Result Shapes"
    /// "Joined Shapes" and "Non Joined Shapes"
    /// </summary>
    public class GapCloseResult
    {
        private List<LorderiaShape> result;
        private List<LorderiaShape> join;
        private List<LorderiaShape> open;

        internal GapCloseResult()
        {
            result = new List<LorderiaShape>();
            join = new List<LorderiaShape>();
            open = new List<LorderiaShape>();
        }
        /// <summary>
        /// Contains the result of the joining operation. These shapes are the results of unification 
        /// of the joined counterparts of the shapes, or are the results of unclosed but joinalbe shapes 
        /// them selves. Generally these shapes in this list are closed after the joining operation.
        /// </summary>
        public IList<LorderiaShape> ResultShapes
        {
            get { return result; }
        }
        /// <summary>
        /// Contains the shapes which were attempted to close and succeeded in any way and join as a result of the join operation. 
        /// These shapes are included in <see cref="ResultShapes"/> list as a single shape.
        /// </summary>
        public IList<LorderiaShape> JoinedShapes
        {
            get { return join; }
        }
        /// <summary>
        /// Contains a list of unjoined shapes which are either closed or not closed and yet can not be closed. 
        /// </summary>
        public IList<LorderiaShape> NonJoinedShapes
        {
            get { return open; }
        }
    }
}
