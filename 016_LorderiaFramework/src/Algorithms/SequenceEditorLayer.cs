/*
 * Pairs the LorderiaLayer it was built from with an editor-side list of SequenceEditorShape items;
 * the class never adds shapes itself, so callers fill the list through ShapeList.
 */
using System;
using System.Collections.Generic;
using Lorderia.Framework.Shapes;

namespace Lorderia.Framework.Algorithms
{
    /// <summary>
    /// Wraps a layer for the editor; the name is read once at construction and the shape list
    /// starts empty.
    /// </summary>
    public class SequenceEditorLayer
    {
        #region Fields

        private String m_LayerName;

        private List<SequenceEditorShape> m_ShapeList;

        private LorderiaLayer m_LorderiaLayer;

        #endregion
       
        #region Constructors

        public SequenceEditorLayer(LorderiaLayer layer)
        {
            // A null layer throws here, before any field is set.
            this.m_LayerName = layer.LayerName;
            this.m_ShapeList = new List<SequenceEditorShape>();
            this.m_LorderiaLayer = layer;
        }

        #endregion
        
        #region Public Properties
        
        public string LayerName
        {
            get { return this.m_LayerName; }
        }

        /// <summary>
        /// Returns the live backing list, not a copy, so additions and removals made through it
        /// change this layer's shapes directly.
        /// </summary>
        public IList<SequenceEditorShape> ShapeList
        {
            get { return this.m_ShapeList; }
        }

        public LorderiaLayer Layer
        {
            get { return this.m_LorderiaLayer; }
        }
        #endregion
    }
}
