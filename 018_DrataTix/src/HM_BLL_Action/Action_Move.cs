/*
 * Undoes a move by storing only the shapes and the offset, then panning them by that offset or its
 * negation, so no coordinates are saved.
 */
using System;
using System.Collections.Generic;
using Lorderia.Framework.Shapes;

namespace HM_BLL_Action
{
    /// <summary>
    /// 平移的撤销/重做：重做时按 (dx, dy) 平移，撤销时按相反方向平移
    /// </summary>
    [Serializable]
    public class Action_Move : Action_Base
    {
        List<LorderiaShape> m_lstEntities;
        double m_fDeltaX;
        double m_fDeltaY;

        public Action_Move(List<LorderiaShape> _lstEntities, double fDeltaX, double fDeltaY)
        {
            m_lstEntities = new List<LorderiaShape>(_lstEntities);
            m_fDeltaX = fDeltaX;
            m_fDeltaY = fDeltaY;
        }

        public override void ReDo()
        {
            Pan(m_fDeltaX, m_fDeltaY);
        }

        public override void UnDo()
        {
            // An offset of (5, -2) is undone by panning (-5, 2).
            Pan(-m_fDeltaX, -m_fDeltaY);
        }

        private void Pan(double fDeltaX, double fDeltaY)
        {
            foreach (LorderiaShape shape in m_lstEntities)
            {
                // Each pan is bracketed by Edit_Start and Edit_End, and IsCalHatchDate is set
                // afterwards, as Action_Hatch does after a restore.
                shape.Edit_Start();
                shape.Edit_DoPan(fDeltaX, fDeltaY);
                shape.Edit_End();
                shape.IsCalHatchDate = true;
            }
        }

        public override void ResourceDestory()
        {
            m_lstEntities = null;
            base.ResourceDestory();
        }
    }
}
