/*
 * Carries a layer position and a shape position for selection events; SequenceManager reads them
 * from UI events and passes -1 as the shape position when a whole layer is selected.
 */
using System;

namespace Ixtador.Framework.Algorithms
{
    public class SelectionChangedEventArgs : EventArgs
    {
        #region Fields

        private int m_ShapeIndex;

        private int m_LayerIndex;

        #endregion
       
        #region Constructors

        public SelectionChangedEventArgs(int layerIndex, int shapeIndex)
        {
            this.m_LayerIndex = layerIndex;
            this.m_ShapeIndex = shapeIndex;
        }

        #endregion

        #region Public Properties

        public int ShapeIndex
        {
            get { return this.m_ShapeIndex; }
        }

        public int LayerIndex
        {
            get { return this.m_LayerIndex; }
        }
        #endregion
    }
}
