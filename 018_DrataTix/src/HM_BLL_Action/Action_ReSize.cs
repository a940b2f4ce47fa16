/*
 * Undo/redo entry for a resize of a list of entities. Both directions run an Edit_Start/Edit_End
 * pair on each stored entity. The entity list and the list of size deltas are kept by reference,
 * so later changes to those lists show here.
 */
using System;
using System.Collections.Generic;
using DrataTix;
using LORDERIA.ObjectLibrary;

namespace HM_BLL_Action
{
    [Serializable]
    public class Action_ReSize:  Action_Base
    {
        private List<LORDERIAEntity> m_lstEntities;
        private List<SizeF_t> m_lstPanDelta;

        public Action_ReSize(List<LORDERIAEntity> _lstEntities,List<SizeF_t> _lstPanDelta)
        {
            m_lstEntities = _lstEntities;
            m_lstPanDelta = _lstPanDelta;
        }

        /// <summary>
        /// No sizes are applied here, only the start/end pair on each entity in list order.
        /// </summary>
        public override void ReDo()
        {
            for (int i = 0; i < m_lstEntities.Count; i++)
            {
                m_lstEntities[i].Edit_Start();
                m_lstEntities[i].Edit_End();
            }
        }

        /// <summary>
        /// The inner loop runs over the whole list once for every entity in the outer foreach.
        /// </summary>
        public override void UnDo()
        {
            foreach (LORDERIAEntity entity in m_lstEntities)
            {
                for (int i = 0; i < m_lstEntities.Count; i++)
                {
                    m_lstEntities[i].Edit_Start();
                    m_lstEntities[i].Edit_End();
                }
            }
        }
        public override void ResourceDestory()
        {
            base.ResourceDestory();
        }
    }
}
