/*
 * Undoes hatch edits by taking a snapshot of each shape's pattern list before and after the edit,
 * then copying one snapshot back into the shapes. The shape list and both snapshots line up by
 * index, so SetOldState must run before the edit and SetNewState after it, on the same shapes in
 * the same order.
 */
using System;
using System.Collections.Generic;
using Lorderia.Framework.Hatch;
using Lorderia.Framework.Shapes;

namespace HM_BLL_Action
{
    /// <summary>
    /// 填充参数的撤销/重做：记下每个图形修改前后的填充图案
    /// </summary>
    [Serializable]
    public class Action_Hatch : Action_Base
    {
        List<LorderiaShape> m_lstEntities = new List<LorderiaShape>();
        List<List<HatchPattern>> m_lstOldPatterns = new List<List<HatchPattern>>();
        List<List<HatchPattern>> m_lstNewPatterns = new List<List<HatchPattern>>();

        public void SetOldState(List<LorderiaShape> arrShape)
        {
            // Copies the list, so later changes to the caller's list do not change which shapes
            // are restored.
            m_lstEntities = new List<LorderiaShape>(arrShape);
            m_lstOldPatterns = Snapshot(arrShape);
        }

        public void SetNewState(List<LorderiaShape> arrShape)
        {
            m_lstNewPatterns = Snapshot(arrShape);
        }

        private static List<List<HatchPattern>> Snapshot(List<LorderiaShape> arrShape)
        {
            List<List<HatchPattern>> patterns = new List<List<HatchPattern>>();
            foreach (LorderiaShape shape in arrShape)
            {
                // Makes a new list per shape, so the Clear and AddRange in Restore cannot alter a
                // snapshot.
                patterns.Add(new List<HatchPattern>(shape.PatternDataList));
            }
            return patterns;
        }

        public override void ReDo()
        {
            Restore(m_lstNewPatterns);
        }

        public override void UnDo()
        {
            Restore(m_lstOldPatterns);
        }

        private void Restore(List<List<HatchPattern>> patterns)
        {
            // Stops at the shorter list; if SetNewState was never called, redo changes nothing.
            for (int i = 0; i < m_lstEntities.Count && i < patterns.Count; i++)
            {
                // Replaces the contents in place, so everything holding this shape's
                // PatternDataList sees the restored patterns.
                m_lstEntities[i].PatternDataList.Clear();
                m_lstEntities[i].PatternDataList.AddRange(patterns[i]);
                // Set after each restore, as Action_Move does after panning.
                m_lstEntities[i].IsCalHatchDate = true;
            }
        }

        public override void ResourceDestory()
        {
            m_lstEntities = null;
            base.ResourceDestory();
        }
    }
}
