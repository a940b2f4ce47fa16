/*
 * Records one 3D model edit as an undoable step. The manager that holds it calls SetView and
 * SetNewOperateShape to give it the viewer and the full shape list after the edit. Undo or Redo
 * later puts that list back into the viewer before the base class runs. Clone carries over only a
 * copy of the global state.
 */
using System;
using System.Collections.Generic;
using FenneLin.Shapes3D;

namespace FenneLin.Action3D
{
    /// <summary>
    /// 三维单个图形编辑器
    /// </summary>
    [Serializable]
    class ActionModelChange : ActionBase3D
    {
        LorderiaShape3D m_shape;
        /// <summary>
        /// Starts as a new Viewer, so Undo and Redo have a target even when SetView was never
        /// called.
        /// </summary>
        Viewer view = new Viewer();

        //Action 总的Shape列表
        List<LorderiaShape3D> m_CreateShapeList = new List<LorderiaShape3D>();

        /// <summary>
        /// 传入显示区域
        /// </summary>
        /// <param name="_view"></param>
        public override void SetView(object _view)
        {
            view = (Viewer)_view;
            base.SetView(_view);
        }
        /// <summary>
        /// 重做
        /// </summary>
        public override void Redo()
        {
            // The viewer gets this list object itself, so later changes made through either
            // reference are seen by both.
            view.ShapeList = m_CreateShapeList;
            base.Redo();
        }
        /// <summary>
        /// 撤销
        /// </summary>
        public override void Undo()
        {
            view.ShapeList = m_CreateShapeList;
            base.Undo();
        }
        /// <summary>
        /// 设置新的操作图形
        /// </summary>
        /// <param name="shape"></param>
        public override void SetNewOperateShape(LorderiaShape3D shape)
        {
            
            // Null input leaves the previously stored shape unchanged.
            if (shape == null) 
                return;

            m_shape = shape.Clone();
        }
        /// <summary>
        /// 设置操作后所有的图形
        /// </summary>
        /// <param name="shapeList"></param>
        public override void SetNewOperateShape(List<LorderiaShape3D> shapeList)
        {
            // Stores the caller's list by reference, and Undo and Redo hand this same list to the
            // viewer.
            m_CreateShapeList = shapeList;
        }

        /// <summary>
        /// 设置当前的状态值
        /// </summary>
        /// <param name="globalData"></param>
        public override void SetGlobalData(GlobalData3D globalData)
        {
            m_globalData = globalData;
            base.SetGlobalData(globalData);
        }

        /// <summary>
        /// 克隆ActionBase3D
        /// </summary>
        /// <returns></returns>
        public override ActionBase3D Clone()
        {
            ActionModelChange action = new ActionModelChange();
            action.m_globalData = m_globalData.Clone();

            return action;
        }
    }
}
