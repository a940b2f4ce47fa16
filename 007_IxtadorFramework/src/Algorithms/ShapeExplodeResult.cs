using System.Collections.Generic;
using System.Linq;

using Ixtador.Framework.Shapes;

namespace Ixtador.Framework.Algorithms
{
    /// <summary>This class is used to return the result of ShapeProcessingUtility.ExplodeShapes.</summary>
    public class ShapeExplodeResult
    {
        #region PACKAGE ACCESSORS

        /// <summary>
        /// Only code in the same assembly can construct this, so callers outside the library
        /// receive a result but never build one themselves.
        /// </summary>
        internal ShapeExplodeResult()
        {
            // Create the list
            mResultShapes = new List<IxtadorShape>();
            // Every list starts empty rather than null, so callers can enumerate any of them
            // without a null check when nothing was exploded.
            mResultShapesNotMatchingDestinationTypes = new List<IxtadorShape>();
            mExplodedShapes = new List<IxtadorShape>();
            mNotExplodedShapes = new List<IxtadorShape>();
        }

        #endregion

        /// <summary>The shapes that resulted from exploding all the source shapes (includes shapes that matched destination types, and those that do not)</summary>
        public IList<IxtadorShape> ResultShapes
        {
            get
            {
                // The live list is returned rather than a copy, so a caller adding or removing
                // items changes this result for everyone holding it.
                return mResultShapes;
            }
        }

        /// <summary>The shapes that did not fit in any of the destination types.</summary>
        public IList<IxtadorShape> ResultShapesNotMatchingDestinationTypes
        {
            get
            {
                return mResultShapesNotMatchingDestinationTypes;
            }
        }

        /// <summary>The sources shapes that were exploded (they had types that matched the source types).</summary>
        public IList<IxtadorShape> ExplodedShapes
        {
            get
            {
                return mExplodedShapes;
            }
        }

        /// <summary>The source shapes that were not exploded (they had types that did not match the source types).</summary>
        public IList<IxtadorShape> NonExplodedShapes
        {
            get
            {
                return mNotExplodedShapes;
            }
        }

        /// <summary>
        /// The shapes in the not-matching list are expected to also appear here, since this list
        /// holds every produced shape.
        /// </summary>
        List<IxtadorShape> mResultShapes;
        List<IxtadorShape> mResultShapesNotMatchingDestinationTypes;

        List<IxtadorShape> mExplodedShapes;
        List<IxtadorShape> mNotExplodedShapes;
    }
}
