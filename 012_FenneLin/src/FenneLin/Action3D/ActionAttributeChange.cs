/*
 * Records a change to one 3D shape's angle and offset as an undoable action. SetOldOperateShape
 * takes a snapshot before the change and SetNewOperateShape takes one after it, both for the same
 * shape. The list overload of SetNewOperateShape stores a shape list. Redo and Undo both put that
 * list into the viewer's ShapeList before calling the base class, so SetView must supply a Viewer
 * before either is called.
 */
using System;
using System.Collections.Generic;
using FenneLin.Shapes3D;

namespace FenneLin.Action3D
{
    [Serializable]
    class ActionAttributeChange : ActionBase3D
    {
        Viewer view = new Viewer();
        float new_angle;
        float old_angle;
        LorderiaShape3D m_shape;
        /// <summary>
        /// Each offset component is copied into these Vectors, so a snapshot keeps its values and
        /// does not hold the shape's Offset object.
        /// </summary>
        Vector new_offset = new Vector();
        Vector old_offset = new Vector();
        List<LorderiaShape3D> m_CreateShapeList = new List<LorderiaShape3D>();


        public ActionAttributeChange(GlobalData3D globalData)
        {
            m_globalData = globalData;
        }

        public ActionAttributeChange()
        {
            
        }
        public override void SetView(object _view)
        {
            // The cast throws InvalidCastException for any object that is not a Viewer.
            view = (Viewer)_view;
            base.SetView(_view);
        }

        public override void Redo()
        {
            // The viewer gets the same List reference that was passed to SetNewOperateShape, so
            // later edits to either one show in both.
            view.ShapeList = m_CreateShapeList;
            base.Redo();
        }

        public override void Undo()
        {
            view.ShapeList = m_CreateShapeList;
            base.Redo();
        }

        public override void SetOldOperateShape(FenneLin.Shapes3D.LorderiaShape3D shape)
        {
            // A null shape leaves the earlier snapshot and m_shape as they were.
            if (shape == null)
            {
                
            }
            else
            {
                // m_shape refers to the caller's shape itself, not a copy, and the new-shape call
                // replaces it.
                m_shape = shape;
                old_angle = shape.Angle;
                old_offset.X = shape.Offset.X;
                old_offset.Y = shape.Offset.Y;
                old_offset.Z = shape.Offset.Z;
            }
        }



        public override void SetNewOperateShape(FenneLin.Shapes3D.LorderiaShape3D shape)
        {
            if (shape == null)
            {
                
            }
            else
            {
                m_shape = shape;
                new_angle = shape.Angle;
                new_offset.X = shape.Offset.X;
                new_offset.Y = shape.Offset.Y;
                new_offset.Z = shape.Offset.Z;
            }
        }

        public override void SetNewOperateShape(List<LorderiaShape3D> shapeList)
        {
            m_CreateShapeList = shapeList;
        }

        public override LorderiaShape3D GetCurrentModelShape()
        {
            LorderiaShape3D shape = new LorderiaShape3D();
            // If neither SetOldOperateShape nor SetNewOperateShape was called with a shape,
            // m_shape is null and this throws NullReferenceException.
            shape = m_shape.Clone();
            return shape;
        }

        public override void GetCurrentModelShape(ref LorderiaShape3D desShape, LorderiaShape3D srcShape)
        {
            base.GetCurrentModelShape(ref desShape, srcShape);
        }

        public override void SetGlobalData(GlobalData3D globalData)
        {
            m_globalData = globalData;
            base.SetGlobalData(globalData);
        }

        public override ActionBase3D Clone()
        {
            // The copy gets only a cloned global data object; the angles, offsets, shape, list and
            // view keep their default values.
            ActionAttributeChange actionAttributeChange = new ActionAttributeChange()
            {
                m_globalData = m_globalData.Clone(),
            };

            return actionAttributeChange;
        }
    }
}
