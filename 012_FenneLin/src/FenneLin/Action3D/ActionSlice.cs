/*
 * Records a slice operation as an ActionBase3D entry for the undo/redo history. SetView supplies
 * the Viewer, and the two SetNewOperateShape overloads store a clone of the shape before the
 * operation and the list of shapes it produced. Redo and Undo both hand that result list to the
 * viewer's ShapeList before deferring to the base class. Clone copies only the global data.
 */
using FenneLin.Shapes3D;
using System;
using System.Collections.Generic;

namespace FenneLin.Action3D
{
    [Serializable()]
    class ActionSlice : ActionBase3D
    {
        /// <summary>
        /// 界面对象
        /// </summary>
        private Viewer view = new Viewer();

        /// <summary>
        /// 操作前形状
        /// </summary>
        private LorderiaShape3D m_shape;
        /// <summary>
        /// 操作后形状
        /// </summary>
        private List<LorderiaShape3D> m_CreateShapeList = new List<LorderiaShape3D>();

        /// <summary>
        /// 给界面赋值
        /// </summary>
        /// <param name="_view">界面名</param>
        public override void SetView(object _view)
        {
            // The cast throws InvalidCastException if the argument is not a Viewer, so the base
            // call is skipped in that case.
            view = (Viewer)_view;
            base.SetView(_view);
        }

        /// <summary>
        /// 重做
        /// </summary>
        public override void Redo()
        {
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
        /// 给操作前形状赋值
        /// </summary>
        /// <param name="shape">操作前形状</param>
        public override void SetNewOperateShape(LorderiaShape3D shape)
        {
            if (shape == null)
            {
                return;
            }
            // Stores a clone, not the caller's reference, and a null shape leaves the previous
            // value in place.
            m_shape = shape.Clone();
        }

        /// <summary>
        /// 更改形状
        /// </summary>
        /// <param name="shapeList"></param>
        public override void SetNewOperateShape(List<LorderiaShape3D> shapeList)
        {
            // Keeps the caller's list reference itself, so later changes to that list also show up
            // in Redo and Undo.
            m_CreateShapeList = shapeList;
        }
        public override void SetGlobalData(GlobalData3D globalData)
        {
            m_globalData = globalData;
            base.SetGlobalData(globalData);
        }

        /// <summary>
        /// 历史记录用
        /// </summary>
        /// <returns></returns>
        public override ActionBase3D Clone()
        {
            // The copy gets cloned global data only; its view is a new Viewer and its shape fields
            // are empty until set again. A null m_globalData makes this throw
            // NullReferenceException.
            return new ActionSlice() { m_globalData = this.m_globalData.Clone() };
        }
    }
}
