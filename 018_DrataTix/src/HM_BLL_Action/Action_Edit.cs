using System;
using System.Collections.Generic;
using Lorderia.Framework;
using Lorderia.Framework.Shapes;

namespace HM_BLL_Action
{
    /// <summary>
    /// Undoable edit that restores shape parameters.
    /// </summary>
    [Serializable]
    class Action_Edit : Action_Base
    {
        private List<structShapeContextInfo> m_arrShapeContextInfo = new List<structShapeContextInfo>();

        /// <summary>
        /// Parameters are read when this is constructed, so they reflect each shape's state at that
        /// moment.
        /// </summary>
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
            // Applies the snapshot taken in the constructor.
            foreach (structShapeContextInfo action in m_arrShapeContextInfo)
            {
                action.theShape.HM_SetObjectParam(action.theParam);
            }
        }

        public override void UnDo()
        {
            foreach (structShapeContextInfo action in m_arrShapeContextInfo)
            {
                action.theShape.HM_SetObjectParam(action.theParam);
            }
        }

        public override void ResourceDestory()
        {
            // After this the list is null, so ReDo and UnDo can no longer run.
            this.m_arrShapeContextInfo = null;

            base.ResourceDestory();
        }
    }
}
