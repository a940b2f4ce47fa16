/*
 * Records a scale operation as an undoable action. SetNewOperateShape keeps a clone of the shape,
 * and its list overload stores a shape list. Redo and Undo assign that list to the viewer's
 * ShapeList before calling the base versions, so SetView must supply a Viewer first.
 */
using System;
using System.Collections.Generic;
using FenneLin.Shapes3D;

namespace FenneLin.Action3D
{
    [Serializable]
    class ActionScale : ActionBase3D
    {
        Viewer view = new Viewer();
        LorderiaShape3D m_shape;
        List<LorderiaShape3D> m_CreateShapeList = new List<LorderiaShape3D>();

        public override void SetView(object _view)
        {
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

        public override void SetNewOperateShape(FenneLin.Shapes3D.LorderiaShape3D shape)
        {
            // A null shape leaves m_shape as it was; otherwise a clone is kept, so later edits to
            // the caller's shape do not change it.
            if (shape == null)
            {
                
            }
            else
                m_shape = shape.Clone();
        }

        public override void SetNewOperateShape(List<LorderiaShape3D> shapeList)
        {
            // The caller's list is stored by reference, not copied.
            m_CreateShapeList = shapeList;
        }

        public override void SetGlobalData(GlobalData3D globalData)
        {
            m_globalData = globalData;
            base.SetGlobalData(globalData);
        }

        public override ActionBase3D Clone()
        {
            // Only global data is cloned into the copy; view, m_shape and the list start at their
            // defaults.
            ActionScale actionScale = new ActionScale()
            {
                m_globalData = m_globalData.Clone(),
            };

            return actionScale;
        }
    }
}
