/*
 * Records a flip of a list of shapes in the undo history, keeping the shape list and flip type
 * given at construction; redo and undo both walk that list, calling Edit_Start then Edit_End on
 * each shape.
 */
using System;
using System.Collections.Generic;
using DrataTix;
using Lorderia.Framework.Shapes;
namespace HM_BLL_Action
{
    [Serializable]
    public class Action_Flip : Action_Base
    {
        ENUM_HM_EntityFlipType m_eFlipType;
        List<LorderiaShape> m_lstEntities;
        List<SizeF_t> m_lstPanDelta;
        public Action_Flip(List<LorderiaShape> _lstEntities, ENUM_HM_EntityFlipType eFlipType)
        {
            // The caller's list is stored by reference, so shapes later added to or removed from
            // it change what redo and undo touch.
            m_lstEntities = _lstEntities;
            m_eFlipType = eFlipType;
        }
        public override void ReDo()
        {
            for (int i = 0; i < m_lstEntities.Count; i++)
            {
                // Each shape gets its Edit_Start and Edit_End before the next shape begins; an
                // empty list does nothing.
                m_lstEntities[i].Edit_Start();
                m_lstEntities[i].Edit_End();
            }
        }
        public override void UnDo()
        {
            foreach (LorderiaShape item in m_lstEntities)
            {
                // This loop runs once per outer item, so with three shapes each shape gets three
                // Edit_Start/Edit_End pairs.
                for (int i = 0; i < m_lstEntities.Count; i++)
                {
                    m_lstEntities[i].Edit_Start();
                    m_lstEntities[i].Edit_End();
                }
            }
        }
        public override void ResourceDestory()
        {
            // Only the base cleanup runs; the stored shape list is not cleared here.
            base.ResourceDestory();
        }
    }
}
