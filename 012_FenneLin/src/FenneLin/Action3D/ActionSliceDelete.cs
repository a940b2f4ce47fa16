/*
 * Keeps a list of shapes and, on both Undo and Redo, makes it the viewer's shape list before
 * calling the base class. SetNewOperateShape with a list supplies that list, and SetView supplies
 * the viewer, so both must be called before Undo or Redo acts on the real view. A clone copies
 * only the global data, and starts with an empty shape list and a new Viewer.
 */
using System;
using System.Collections.Generic;
using FenneLin.Shapes3D;

namespace FenneLin.Action3D
{
    [Serializable]
    class ActionSliceDelete: ActionBase3D
    {
        LorderiaShape3D m_shape = null; 
        Viewer view = new Viewer();
        List<LorderiaShape3D>  m_CreateShapeList = new List<LorderiaShape3D>(); 
 
        public override void SetView(object _view)
        {
            // The cast throws InvalidCastException if _view is not a Viewer.
            view = (Viewer)_view;
            base.SetView(_view);
        }
       
        public override void Redo()
        { 
            view.ShapeList = m_CreateShapeList; 
             base.Redo();
        }
        public override void Undo()
        {
            view.ShapeList = m_CreateShapeList; 
            base.Undo();
        }
       
        /// <summary>
        /// 设置最新操作的几何体
        /// </summary>
        /// <param name="shape"></param>
        public override void SetNewOperateShape(LorderiaShape3D shape)
        {
            // A null shape leaves any earlier stored shape in place.
            if(shape==null)
            {
                return ;
            }
            m_shape = shape.Clone();
        }

        public override void SetNewOperateShape(List<LorderiaShape3D> shapeList)
        {
            // The list reference itself is kept, so later changes to the caller's list show up in
            // Undo and Redo.
            m_CreateShapeList = shapeList;
        }
        /// <summary>
        /// 获取操作依赖
        /// </summary>
        /// <param name="globalData"></param>
        public override void SetGlobalData(GlobalData3D globalData)
        {
            m_globalData = globalData;
            base.SetGlobalData(globalData);
        }
        public override ActionBase3D Clone()
        {
            return new ActionSliceDelete()
            {
                m_globalData = this.m_globalData.Clone() 
            };
        }
    }
}
