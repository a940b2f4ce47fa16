/*
 * Undo/redo action for edits to layer properties. SetOldState records each layer with the
 * parameter object from HM_GetObjectParam before the edit, and SetNewState does the same after it.
 * ReDo reapplies the new parameters and UnDo the old ones. Each then sets every shape's color to
 * its layer's color and hands the layers to the view's redo or undo handler.
 */
using System;
using System.Collections.Generic;

namespace HM_BLL_Action
{
    [Serializable]
    public class ActionChangeLayerProperty : Action_Base
    {
        /// <summary>
        /// One entry per layer, in the order given to SetOldState.
        /// </summary>
        private List<structLayerContextInfo> m_arrShapeContextInfoPre = new List<structLayerContextInfo>();

        private List<structLayerContextInfo> m_arrShapeContextInfoThis = new List<structLayerContextInfo>();

        /// <summary>
        /// Scratch list rebuilt on every ReDo or UnDo. It holds the layers passed to the view.
        /// </summary>
        private List<Lorderia.Framework.Shapes.LorderiaLayer> m_lstLayers = new List<Lorderia.Framework.Shapes.LorderiaLayer>();

        public ActionChangeLayerProperty()
        {
        }

        public void SetOldState(List<Lorderia.Framework.Shapes.LorderiaLayer> arrLayer)
        {
            // Appends without clearing, so a second call adds further entries. On UnDo those later
            // entries are applied after the earlier ones.
            for (int i = 0; i < arrLayer.Count; i++)
            {
                structLayerContextInfo structLayerContextInfo = default(structLayerContextInfo);
                structLayerContextInfo.theLayer = arrLayer[i];
                structLayerContextInfo.theParam = structLayerContextInfo.theLayer.HM_GetObjectParam();
                this.m_arrShapeContextInfoPre.Add(structLayerContextInfo);
            }
        }

        public void SetNewState(List<Lorderia.Framework.Shapes.LorderiaLayer> arrLayer)
        {
            for (int i = 0; i < arrLayer.Count; i++)
            {
                structLayerContextInfo structLayerContextInfo = default(structLayerContextInfo);
                structLayerContextInfo.theLayer = arrLayer[i];
                structLayerContextInfo.theParam = structLayerContextInfo.theLayer.HM_GetObjectParam();
                this.m_arrShapeContextInfoThis.Add(structLayerContextInfo);
            }
        }

        public override void ReDo()
        {
            this.m_lstLayers.Clear();
            foreach (structLayerContextInfo structLayerContextInfo in this.m_arrShapeContextInfoThis)
            {
                // Parameters are applied outside the try block, so a failure here propagates. Only
                // the color and view steps below have their errors swallowed.
                structLayerContextInfo.theLayer.HM_SetObjectParam(structLayerContextInfo.theParam);
                this.m_lstLayers.Add(structLayerContextInfo.theLayer);
            }
            try
            {
                foreach (Lorderia.Framework.Shapes.LorderiaLayer lorderiaLayer in this.m_lstLayers)
                {
                    foreach (Lorderia.Framework.Shapes.LorderiaShape lorderiaShape in lorderiaLayer.ShapeList)
                    {
                        // Shapes take their layer's color once the parameters are in place, so a
                        // restored layer color also shows on its shapes.
                        lorderiaShape.ColorRGB = lorderiaLayer.ColorRGB;
                    }
                }
                this.m_view.ProcessActionEditLayerRedo(this.m_lstLayers);
            }
            catch (Exception)
            {
            }
        }

        public override void UnDo()
        {
            this.m_lstLayers.Clear();
            foreach (structLayerContextInfo structLayerContextInfo in this.m_arrShapeContextInfoPre)
            {
                structLayerContextInfo.theLayer.HM_SetObjectParam(structLayerContextInfo.theParam);
                this.m_lstLayers.Add(structLayerContextInfo.theLayer);
            }
            try
            {
                foreach (Lorderia.Framework.Shapes.LorderiaLayer lorderiaLayer in this.m_lstLayers)
                {
                    foreach (Lorderia.Framework.Shapes.LorderiaShape lorderiaShape in lorderiaLayer.ShapeList)
                    {
                        lorderiaShape.ColorRGB = lorderiaLayer.ColorRGB;
                    }
                }
                this.m_view.ProcessActionEditLayerUndo(this.m_lstLayers);
            }
            catch (Exception)
            {
            }
        }

        public override void ResourceDestory()
        {
            // Clears the captured states, so ReDo and UnDo cannot be used after this call.
            this.m_arrShapeContextInfoPre = null;
            this.m_arrShapeContextInfoThis = null;
            this.m_lstLayers = null;
            base.ResourceDestory();
        }
    }
}
