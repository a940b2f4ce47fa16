/*
 * Keeps one list of actions that have already been carried out, with a cursor that counts how many
 * of them are applied. Undo moves the cursor back and reverts the action it then points at. Redo
 * reapplies the action at the cursor and moves it forward, so both do nothing at the ends of the
 * list.
 */
using System;
using System.Collections.Generic;

namespace HM_BLL_Action
{
    /// <summary>
    /// 撤销/重做管理：已做的动作在当前位置之前，已撤销的在其后；新动作丢弃已撤销的部分
    /// （不释放它们：撤销了的删除动作的图元已回到文档，Action_Delete.ResourceDestory 会毁掉它们）。
    /// 动作在加入前已经执行过，所以 AddAction 只记录。
    /// </summary>
    [Serializable]
    public class ActionManager
    {
        private List<Action_Base> m_lstAction = new List<Action_Base>();
        private int m_nCurrent = 0;
        private DrataTix.HmCadCore m_core;
        /// <summary>
        /// 关闭时不再记录动作
        /// </summary>
        public bool bActionEnable = true;

        public ActionManager(ref DrataTix.HmCadCore _core)
        {
            m_core = _core;
        }

        public void AddAction(ref Action_Base action)
        {
            if (!bActionEnable || action == null)
                return;
            // Drops every undone entry past the cursor without destroying it; with five actions
            // and the cursor at 3, entries 3 and 4 are removed.
            m_lstAction.RemoveRange(m_nCurrent, m_lstAction.Count - m_nCurrent);
            // Every recorded action is bound to the one core given to the constructor.
            action.SetCore(ref m_core);
            m_lstAction.Add(action);
            m_nCurrent = m_lstAction.Count;
        }

        public bool IsAbleToUndo()
        {
            return m_nCurrent > 0;
        }

        public bool IsAbleToRedo()
        {
            return m_nCurrent < m_lstAction.Count;
        }

        public void OnEditUndo()
        {
            if (IsAbleToUndo())
            {
                m_nCurrent--;
                m_lstAction[m_nCurrent].UnDo();
            }
        }

        public void OnEditRedo()
        {
            if (IsAbleToRedo())
            {
                m_lstAction[m_nCurrent].ReDo();
                m_nCurrent++;
            }
        }

        public void DisposeActionManager()
        {
            foreach (Action_Base action in m_lstAction)
            {
                // Destroys every stored action, including undone ones still ahead of the cursor.
                action.ResourceDestory();
            }
            m_lstAction.Clear();
            m_nCurrent = 0;
        }
    }
}
