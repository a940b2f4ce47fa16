/*
 * Records the deletion of a layer for undo and redo. It passes the layer and its shape list to the
 * view's undo and redo handlers, and flips a flag so the two directions alternate.
 */
using System;
using Lorderia.Framework.Shapes;
namespace HM_BLL_Action
{   
    [Serializable]
    public class ActionDeleteLayer : Action_Base
    {
        /// <summary>
        /// Starts false, so UnDo is the first call that acts; each successful call flips it, and a
        /// repeated call in the same direction does nothing.
        /// </summary>
        private bool bExecute;
        private LorderiaLayer m_layer = null;
        public ActionDeleteLayer(LorderiaLayer alyer)
        {
            m_layer = alyer;
        }
        public override void ReDo()
        {
            if(bExecute)
            {
                try
                {
                    m_view.ProcessActionDeleteLayerRedo(m_layer, m_layer.shapeList);
                    bExecute = false;
                }
                catch(System.Exception ex)
                {
                    
                }
            }
        }
        public override void UnDo()
        {
            if (!bExecute)
            {
                try
                {
                    m_view.ProcessActionDeleteLayerUndo(m_layer, m_layer.shapeList);
                    bExecute = true;
                }
                catch (System.Exception ex)
                {
                    
                }
            }
        }
        public override void ResourceDestory()
        {
            base.ResourceDestory();
        }

    }
}
