/*
 * Undo/redo record for layer settings. SetOldState takes the layers before the change and
 * SetNewState takes them after. Each stores every layer's HM_GetObjectParam snapshot and pushes
 * the layer's colour, mark parameters, ID and name onto all of its shapes. UnDo reapplies the old
 * snapshots and ReDo the new ones through HM_SetObjectParam, then collects the layers and hands
 * them to the view, discarding any exception from that call.
 */
using System;
using System.Collections.Generic;
using Lorderia.Framework.Shapes;

namespace HM_BLL_Action
{
    [Serializable]
    public class ActionLayerSet : Action_Base
    {
        private List<structLayerContextInfo2> m_arrShapeContextInfoPre = new List<structLayerContextInfo2>();
        private List<structLayerContextInfo2> m_arrShapeContextInfoThis = new List<structLayerContextInfo2>();
        /// <summary>
        /// Rebuilt on each UnDo or ReDo to hold the layers just restored, in snapshot order.
        /// </summary>
        private List<LorderiaLayer> m_lstLayers = new List<LorderiaLayer>();
        private List<LorderiaShape> m_listShapes = new List<LorderiaShape>();

        public ActionLayerSet()
        {
        }

        /// <summary>
        /// Appends rather than replaces. Calling it twice stores two snapshots per layer; UnDo
        /// applies them in order, so the later one wins.
        /// </summary>
        public void SetOldState(List<LorderiaLayer> arrLayer)
        {
            for (int i = 0; i < arrLayer.Count; i++)
            {
                structLayerContextInfo2 structContextInfo = new structLayerContextInfo2();

                structContextInfo.m_layer = arrLayer[i];
                structContextInfo.m_para = structContextInfo.m_layer.HM_GetObjectParam();

                foreach (LorderiaShape shape in structContextInfo.m_layer.shapeList)
                {
                    // At snapshot time each shape is made to follow its layer: m_bUseParentSetting
                    // is forced true while the profile flag copies the layer's. ReDo and UnDo
                    // restore only layer parameters and do not touch shapes.
                    shape.ColorRGB = structContextInfo.m_layer.ColorRGB;
                    shape.setParameters(structContextInfo.m_layer.MarkParameters);
                    shape.MarkParameter.m_bUseParentSetting = true;
                    shape.MarkParameter.m_bUseProfileSetting = structContextInfo.m_layer.MarkParameters.m_bUseProfileSetting;

                    shape.LayerID = structContextInfo.m_layer.LayerID;
                    shape.LayerName = structContextInfo.m_layer.LayerName;
                }

                m_arrShapeContextInfoPre.Add(structContextInfo);
            }
        }

        /// <summary>
        /// Works like SetOldState but fills the list that ReDo applies.
        /// </summary>
        public void SetNewState(List<LorderiaLayer> arrLayer)
        {
            for (int i = 0; i < arrLayer.Count; i++)
            {
                structLayerContextInfo2 structContextInfo = new structLayerContextInfo2();

                structContextInfo.m_layer = arrLayer[i];
                structContextInfo.m_para = structContextInfo.m_layer.HM_GetObjectParam();

                foreach (LorderiaShape shape in structContextInfo.m_layer.shapeList)
                {
                    shape.ColorRGB = structContextInfo.m_layer.ColorRGB;
                    shape.setParameters(structContextInfo.m_layer.MarkParameters);
                    shape.MarkParameter.m_bUseParentSetting = true;
                    shape.MarkParameter.m_bUseProfileSetting = structContextInfo.m_layer.MarkParameters.m_bUseProfileSetting;

                    shape.LayerID = structContextInfo.m_layer.LayerID;
                    shape.LayerName = structContextInfo.m_layer.LayerName;
                }

                m_arrShapeContextInfoThis.Add(structContextInfo);
            }
        }

        public override void ReDo()
        {
            m_lstLayers.Clear();

            foreach (structLayerContextInfo2 action in m_arrShapeContextInfoThis)
            {
                action.m_layer.HM_SetObjectParam(action.m_para);
                m_lstLayers.Add(action.m_layer);
            }

            // notify change
            try
            {
                m_view.ProcessActionLayerSetRedo(m_lstLayers);
            }
            catch (Exception e)
            {
            }
        }

        public override void UnDo()
        {
            m_lstLayers.Clear();

            foreach (structLayerContextInfo2 action in m_arrShapeContextInfoPre)
            {
                action.m_layer.HM_SetObjectParam(action.m_para);
                m_lstLayers.Add(action.m_layer);
            }

            // notify change
            try
            {
                m_view.ProcessActionLayerSetUndo(m_lstLayers);
            }
            catch (Exception e)
            {
            }

        }

        /// <summary>
        /// Nulls every list, after which the action can no longer be undone or redone.
        /// </summary>
        public override void ResourceDestory()
        {
            m_listShapes = null;

            m_lstLayers = null;

            m_arrShapeContextInfoPre = null;
           
            m_arrShapeContextInfoThis = null;

            base.ResourceDestory();
        }
    }
}
