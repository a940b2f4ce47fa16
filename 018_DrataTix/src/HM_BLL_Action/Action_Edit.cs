/*
 * Undo/redo record for edits to shape parameters. The constructor snapshots each shape's
 * HM_GetObjectParam, so it must see the shapes in their state before the edit. UnDo and ReDo both
 * swap the live parameters with the stored ones, so they must alternate.
 */
using System;
using System.Collections.Generic;
using Lorderia.Framework;
using Lorderia.Framework.Shapes;

namespace HM_BLL_Action
{
    [Serializable]
    class Action_Edit : Action_Base
    {
        private List<structShapeContextInfo> m_arrShapeContextInfo = new List<structShapeContextInfo>();

        public Action_Edit(List<LorderiaShape> arrShape)
        {
            for (int i = 0; i < arrShape.Count; i++)
            {
                structShapeContextInfo structContextInfo = new structShapeContextInfo();

                structContextInfo.theShape = arrShape[i];

                structContextInfo.theParam = structContextInfo.theShape.HM_GetObjectParam();

                m_arrShapeContextInfo.Add(structContextInfo);
            }
        }

        public override void ReDo()
        {
            // Applies the state saved by the last UnDo and keeps the current state for the next UnDo.
            for (int i = 0; i < m_arrShapeContextInfo.Count; i++)
            {
                structShapeContextInfo action = m_arrShapeContextInfo[i];
                structShapeContextInfo current = new structShapeContextInfo();
                current.theShape = action.theShape;
                // Reading the live parameters before setting is what makes this a swap. Example:
                // with A stored and B live, the shape ends with A and the record holds B.
                current.theParam = action.theShape.HM_GetObjectParam();
                action.theShape.HM_SetObjectParam(action.theParam);
                m_arrShapeContextInfo[i] = current;
            }
        }

        /// <summary>
        /// Same swap as ReDo: the shape gets the stored pre-edit parameters, and its edited ones
        /// are kept for the next ReDo.
        /// </summary>
        public override void UnDo()
        {
            for (int i = 0; i < m_arrShapeContextInfo.Count; i++)
            {
                structShapeContextInfo action = m_arrShapeContextInfo[i];
                structShapeContextInfo current = new structShapeContextInfo();
                current.theShape = action.theShape;
                current.theParam = action.theShape.HM_GetObjectParam();
                action.theShape.HM_SetObjectParam(action.theParam);
                m_arrShapeContextInfo[i] = current;
            }
        }

        public override void ResourceDestory()
        {
            this.m_arrShapeContextInfo = null;

            base.ResourceDestory();
        }
    }
}
