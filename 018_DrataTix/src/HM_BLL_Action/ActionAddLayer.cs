/*
 * Undoable add-layer action: it keeps the added layer and a snapshot of that layer's shapes. ReDo
 * and UnDo hand both to the view's add-layer handlers and ignore any exception those handlers
 * throw.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using Lorderia.Framework;
using Lorderia.Framework.Shapes;
using DrataTix.FileDialog;
using CGlobalDataManager;

namespace HM_BLL_Action
{
    /// <summary>
    /// 添加图层
    /// </summary>
    [Serializable]
    public class ActionAddLayer : Action_Base
    {
        LorderiaLayer m_layer=null;
        List< LorderiaShape> m_lstEntities = new List< LorderiaShape>();   

        /// <summary>
        /// The shape references are copied into a new list, so later additions or removals on the
        /// layer don't change the snapshot. A null layer throws NullReferenceException here, and an
        /// empty layer leaves the snapshot empty.
        /// </summary>
        public ActionAddLayer(LorderiaLayer _lstLayers)
        {
            m_layer = _lstLayers;

            if (_lstLayers.ShapeList.Count == 0)
            {
                return;
            }
            
            foreach (LorderiaShape entity in _lstLayers.ShapeList)
            {
                m_lstEntities.Add(entity);
            }                                  
        }

        public override void ReDo()
        {
            try
            {
                m_view.processAddLayerActionRedo(m_layer, m_lstEntities);
            }
            catch (Exception)
            {
            }
        }

        public override void UnDo()
        {
            try
            {
                m_view.processAddLayerActionUndo(m_layer, m_lstEntities);
            }
            catch (Exception)
            {
            }
         
        }

        public override void ResourceDestory()
        {
            // Drops the snapshot, so ReDo and UnDo would pass null to the view after this call.
            m_lstEntities = null;
            base.ResourceDestory();
        }

    }
}
