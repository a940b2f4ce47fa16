/*
 * Hands listeners the editor's full layer list together with the shape that the event concerns.
 */
using System;
using System.Collections.Generic;
using Ixtador.Framework.Shapes;

namespace Ixtador.Framework.Algorithms
{
    public class SequenceEditorEventArgs : EventArgs
    {
        #region Fields

        /// <summary>
        /// The list is stored as given, so listeners of SequenceManager's events see its live
        /// editor layer list.
        /// </summary>
        private IList<SequenceEditorLayer> m_LayerList;

        /// <summary>
        /// Null when no shape is selected or when the whole sequence changed.
        /// </summary>
        private IxtadorShape m_SelectedShape;

        #endregion
       
        #region Constructors
        
        public SequenceEditorEventArgs(
            IList<SequenceEditorLayer> layerList, IxtadorShape selectedShape)
        {
            this.m_LayerList = layerList;
            this.m_SelectedShape = selectedShape;
        }

        #endregion

        #region Public Properties

        public IxtadorShape SelectedShape
        {
            get { return this.m_SelectedShape; }
        }

        public IList<SequenceEditorLayer> LayerList
        {
            get { return this.m_LayerList; }            
        }

        #endregion
    }
}
