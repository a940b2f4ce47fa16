/*
 * Keeps a hatch's boundary shapes and patterns and caches the command data built from them.
 * GetLoadedData builds the float array through HatchUtil.GetHatchedData only while the cache is
 * null. AddBoundaryShapes, ClearBoundaryShapes and CopyShape clear the cache, so the next read
 * rebuilds it from the current lists.
 */
namespace Lorderia.Framework.Shapes
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;
    using Lorderia.Framework.Hatch;
    using Lorderia.Framework.Util;

    /// <summary>
    /// A hatch: boundary shapes filled with hatch patterns. The hatch data (the native command
    /// stream of moves and lines) is made on first use and kept until it is invalidated.
    /// </summary>
    [Serializable]
    public class LorderiaHatch : LorderiaShape
    {
        protected List<LorderiaShape> boundaryShapeList = new List<LorderiaShape>();
        protected List<HatchPattern> patternList = new List<HatchPattern>();
        private bool associativity;
        /// <summary>
        /// Null means not built yet; any code that changes the boundary or pattern lists has to
        /// call InvalidateLoadedData, or GetLoadedData keeps returning the old array.
        /// </summary>
        private float[] loadedData;
        protected bool m_EqualFlag = true;

        public LorderiaHatch()
        {
            entityType = LorderiaShapeType.Hatch;
        }

        protected LorderiaHatch(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public ReadOnlyCollection<LorderiaShape> BoundaryShapeList
        {
            // Read-only view over the live list: callers see later changes but cannot add or
            // remove through it. Editing a shape in place does not clear the cache.
            get { return boundaryShapeList.AsReadOnly(); }
        }

        public ReadOnlyCollection<HatchPattern> PatternList
        {
            get { return patternList.AsReadOnly(); }
        }

        /// <summary>
        /// Whether the hatch follows its boundary shapes; an associative hatch is not moved by
        /// its own transforms.
        /// </summary>
        public bool Associativity
        {
            get { return associativity; }
            set { associativity = value; }
        }

        public void AddBoundaryShapes(IEnumerable<LorderiaShape> boundaryShapesToAdd)
        {
            boundaryShapeList.AddRange(boundaryShapesToAdd);
            // Cleared after the list changes so the next GetLoadedData call builds from the new
            // boundaries.
            InvalidateLoadedData();
        }

        public void ClearBoundaryShapes()
        {
            boundaryShapeList.Clear();
            InvalidateLoadedData();
        }

        public virtual float[] GetLoadedData()
        {
            if (loadedData == null)
            {
                loadedData = HatchUtil.GetHatchedData(boundaryShapeList, patternList);
            }
            return loadedData;
        }

        public virtual void InvalidateLoadedData()
        {
            loadedData = null;
        }

        public override LorderiaPointReadOnly BasePoint
        {
            // A hatch has no single base point, so callers get null and must handle it.
            get { return null; }
        }

        public override bool EqualFlag
        {
            get { return m_EqualFlag; }
            set { m_EqualFlag = value; }
        }

        public override LorderiaShapeType ShapeType
        {
            // The getter always reports Hatch whatever the setter wrote to entityType.
            get { return LorderiaShapeType.Hatch; }
            set { entityType = value; }
        }

        protected override void CopyShape(LorderiaShape sourceShape)
        {
            LorderiaHatch source = (LorderiaHatch)sourceShape;
            // Deep clones keep the copy from sharing boundary shapes or patterns with the source.
            // Associativity is reset to false rather than copied, and the cache is cleared so the
            // copy builds its own data.
            boundaryShapeList = ShapeUtil.CreateDeepClone(source.boundaryShapeList);
            patternList = HatchUtil.CreateDeepClone(source.patternList);
            associativity = false;
            loadedData = null;
        }
    }
}
