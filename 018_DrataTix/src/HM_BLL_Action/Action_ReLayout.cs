/*
 * Makes a move of a set of entities undoable, panning each by its own offset inside an edit
 * start/end bracket. ReDo applies the offsets and UnDo applies them negated.
 */
using System;
using System.Collections.Generic;
namespace HM_BLL_Action
{
    [Serializable()]
    public class Action_ReLayout : Action_Base
    {
        List<LORDERIA.ObjectLibrary.LORDERIAEntity> m_lstEntities;
        List<DrataTix.SizeF_t> m_lstPanDelta;
        /// <summary>
        /// Both lists are kept by reference and read in parallel by index, so the delta list needs
        /// at least as many items as the entity list.
        /// </summary>
        public Action_ReLayout(List<LORDERIA.ObjectLibrary.LORDERIAEntity> _lstEntities, List<DrataTix.SizeF_t> _lstPanDelta)
        {
            this.m_lstEntities = _lstEntities;
            this.m_lstPanDelta = _lstPanDelta;
        }
        public override void ReDo()
        {
            for (int i = 0; i < this.m_lstEntities.Count; ++i)
            {
                m_lstEntities[i].Edit_Start();
                m_lstEntities[i].Edit_DoPan(this.m_lstPanDelta[i].cx, this.m_lstPanDelta[i].cy);
                m_lstEntities[i].Edit_End();
            }
        }

        public override void UnDo()
        {
            for (int i = 0; i < this.m_lstEntities.Count; ++i)
            {
                this.m_lstEntities[i].Edit_Start();
                // Negating each offset reverses the pan: a delta of (5, -2) is undone by panning
                // (-5, 2).
                this.m_lstEntities[i].Edit_DoPan(-this.m_lstPanDelta[i].cx, -this.m_lstPanDelta[i].cy);
                this.m_lstEntities[i].Edit_End();
            }
        }

        public override void ResourceDestory()
        {
            base.ResourceDestory();

        }
    }
}
