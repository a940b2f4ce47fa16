/*
 * Undoable ungroup: the constructor snapshots the group's member shapes, ReDo enables them, adds
 * them to the layer and disables the group, and UnDo re-enables the group and its members and
 * removes the snapshot from the layer. Each step then notifies the view, discarding any exception
 * it throws.
 */
using System;
using System.Collections.Generic;
using Lorderia.Framework.Shapes;
using DrataTix;

namespace HM_BLL_Action
{
    [Serializable]
    class Action_UnGroup:Action_Base
    {
        List<LorderiaShape> m_lstEntities;
        DrataTix.HM_Group m_theGroup = null;
        LorderiaLayer m_theLayer = null;

        public Action_UnGroup(ref DrataTix.HM_Group theGroup, LorderiaLayer theLayer)
        {
            m_lstEntities = new List<LorderiaShape>();
            m_theGroup = theGroup;
            m_theLayer = theLayer;
            // The separate copy keeps ReDo and UnDo working on the members as they were at
            // construction, even if the group's own list changes later.
            foreach (LorderiaShape member in m_theGroup.ShapeList)
            {
                m_lstEntities.Add(member);
            }
        }

        public override void ReDo()
        {
            foreach (LorderiaShape entity in m_lstEntities)
            {
                entity.Enable = true;
                m_theLayer.AddShapes(entity);
            }
            m_theGroup.Enable = false;
            try
            {
                m_view.ProcessActionUnGroupRedo(m_theGroup, m_lstEntities);
            }
            catch (Exception) { }
        }
        public override void UnDo()
        {
            m_theGroup.Enable = true;
            foreach (LorderiaShape entity in m_theGroup.ShapeList)
            {
                entity.Enable = true;
            }
            foreach (LorderiaShape entity in m_lstEntities)
            {
                m_theLayer.ShapeList.Remove(entity);
            }
            try
            {
                m_view.ProcessActionUnGroupUndo(m_theGroup, m_lstEntities);
            }
            catch (Exception) { }
        }
        public override void ResourceDestory()
        {
            // After this, ReDo and UnDo must not be called, since both iterate this list.
            m_lstEntities = null;
            base.ResourceDestory();
        }
    }
}
