/*
 * Keeps a bounded undo/redo history of 3D editing actions and applies it to a viewer and a shared
 * global state. AddAction appends a step, drops the oldest step past 20 and empties the redo list.
 * EditUndo moves the newest step to the redo list as a clone and applies the previous step's Undo,
 * while EditRedo moves the newest redo clone back. m_globalData follows whichever step was applied
 * last and is read through GetGlobalModel. SetView has to be called before undo or redo, since
 * both invalidate m_view.
 */
using System;
using System.Collections.Generic;
using FenneLin.Action3D;
using FenneLin.Shapes3D;

namespace FenneLin
{
    [Serializable]
    class ActionManager3D
    {
        Viewer m_view;

        /// <summary>
        /// 传入显示区域
        /// </summary>
        /// <param name="_view"></param>
        public void SetView(Viewer _view)
        {
            m_view = _view;
        }

        /// <summary>
        /// 获取最新的操作全局状态
        /// </summary>
        /// <param name="globalData"></param>
        public void GetGlobalData(GlobalData3D globalData)
        {
        }
        /// <summary>
        /// 获取更新后的全局状态
        /// </summary>
        /// <returns></returns>
        public GlobalData3D GetGlobalModel()
        {
            return m_globalData;

        }
        /// <summary>
        /// 添加一个操作
        /// </summary>
        /// <param name="action"></param>
        public void AddAction(ActionBase3D action)
        {
            UndoActionList.Add(action);

            // Example: with 20 steps stored, adding a 21st removes index 0, which leaves 20
            // entries and m_undoIndex at 19.
            if (UndoActionList.Count > m_nMaxStep)
            {
                UndoActionList.RemoveAt(0);
            }

            m_undoIndex = UndoActionList.Count - 1;
            m_redoIndex = -1;
            RedoActionList.Clear();
        }
        /// <summary>
        /// 执行撤销操作
        /// </summary>
        public void EditUndo()
        {

            // With steps A, B, C (index 2), a clone of C goes to the redo list and a clone of B
            // runs Undo and supplies the global state. C is then removed, which leaves A, B at
            // index 1.
            if (m_undoIndex > 0)
            {
                ActionBase3D actionRedo = new ActionBase3D();
                actionRedo = UndoActionList[m_undoIndex].Clone();
                RedoActionList.Add(actionRedo);
                m_redoIndex = RedoActionList.Count - 1;

                m_undoIndex -= 1;
                ActionBase3D actionUndo = new ActionBase3D();
                actionUndo = UndoActionList[m_undoIndex].Clone();
                // Undo is virtual, so what it does to the viewer depends on the concrete type of
                // the cloned step.
                actionUndo.Undo();

                m_globalData = actionUndo.m_globalData;
                m_view.Invalidate();

                UndoActionList.RemoveAt(UndoActionList.Count - 1);
            }
            else if (m_undoIndex == 0)
            {

                // Undoing the only step empties the history and the viewer. The global state keeps
                // that step's settings but has no current or listed model shapes.
                ActionBase3D actionRedo = new ActionBase3D();
                actionRedo = UndoActionList[m_undoIndex].Clone();
                RedoActionList.Add(actionRedo);
                m_redoIndex = RedoActionList.Count - 1;

                m_undoIndex -= 1;
                UndoActionList.Clear();
                m_view.ShapeList.Clear();
                m_view.Invalidate();

                m_globalData = actionRedo.m_globalData.Clone();
                m_globalData.m_currentModelShape = new LorderiaShape3D();
                m_globalData.m_modelShapeList.Clear();
            }


        }
        /// <summary>
        /// 执行重做操作
        /// </summary>
        public void EditRedo()
        {
            // m_redoIndex always points at the last redo entry, so the clone taken is the most
            // recently undone step, and it is appended back to the undo list.
            if (m_redoIndex >= 0)
            {
                ActionBase3D actionRedo = new ActionBase3D();
                actionRedo = RedoActionList[m_redoIndex].Clone();
                UndoActionList.Add(actionRedo);

                actionRedo.Redo();
                m_globalData = actionRedo.m_globalData.Clone();
                m_view.Invalidate();

                RedoActionList.RemoveAt(RedoActionList.Count - 1);

                m_undoIndex = UndoActionList.Count - 1;
                m_redoIndex -= 1;
            }
        }

        List<ActionBase3D> UndoActionList = new List<ActionBase3D>();
        List<ActionBase3D> RedoActionList = new List<ActionBase3D>();
        GlobalData3D m_globalData = new GlobalData3D();
        /// <summary>
        /// A value of -1 means there is nothing left to undo; otherwise it is the index of the
        /// newest entry in UndoActionList.
        /// </summary>
        int m_undoIndex = -1;
        int m_redoIndex = -1;
        int m_nMaxStep = 20;
    }
}
