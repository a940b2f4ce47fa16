/*
 * Undoable copy command that works on a caller-supplied list of entities. ReDo enables each entity
 * and pans it by the stored offset. UnDo disables each entity and pans it back by the negated
 * offset. Each pan runs inside an Edit_Start and Edit_End pair on that entity.
 */
using System;
using System.Collections.Generic;

using Lorderia.Framework.Shapes;

namespace HM_BLL_Action
{
    [Serializable]
    public class Action_Copy : HM_BLL_Action.Action_Base
    {
        #region Fields
        /// <summary>
        /// The caller's list reference is kept, not copied, so later changes to that list change
        /// what ReDo and UnDo act on.
        /// </summary>
        List<LorderiaShape> m_lstEntities;        // 图纸对象
        double m_fDeltaX = 1.0; // 横向偏移量
        double m_fDeltaY = 1.0; // 纵向偏移量
        #endregion

        #region Constructors
        public Action_Copy(List<LorderiaShape> _lstEntities, double fDeltaX, double fDeltaY)
        {
            m_lstEntities = _lstEntities;
            m_fDeltaX = fDeltaX;
            m_fDeltaY = fDeltaY;
        }
        #endregion

        public override void ReDo()
        {
            foreach (LorderiaShape entity in m_lstEntities)
            {
                entity.Enable = true;
                entity.Edit_Start();
                entity.Edit_DoPan(m_fDeltaX, m_fDeltaY);
                entity.Edit_End();
            }
        }

        public override void UnDo()
        {
            foreach (LorderiaShape entity in m_lstEntities)
            {
                entity.Enable = false;
                entity.Edit_Start();
                entity.Edit_DoPan(-m_fDeltaX, -m_fDeltaY);
                entity.Edit_End();
            }
        }

        public override void ResourceDestory()
        {
            base.ResourceDestory();
        }
    }
}
