using System;
using System.Collections.Generic;
using Ixtador.Framework.Shapes;

namespace Ixtador.Framework.Algorithms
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

        private IxtadorLayer m_IxtadorLayer;

        #endregion
       
        #region Constructors

        public SequenceEditorLayer(IxtadorLayer layer)
        {
            this.m_LayerName = layer.LayerName;
            this.m_ShapeList = new List<SequenceEditorShape>();
            this.m_IxtadorLayer = layer;
        }

        #endregion
        
        #region Public Properties
        
        public string LayerName
        {
            get { return this.m_LayerName; }
        }

        public IList<SequenceEditorShape> ShapeList
        {
            get { return this.m_ShapeList; }
        }

        public IxtadorLayer Layer
        {
            get { return this.m_IxtadorLayer; }
        }
        #endregion
    }
}
