/*
 * Base class for undoable 3D actions, in which Redo, Undo and most setters are empty virtual hooks
 * for subclasses to override. The one real state it manages is a two-level list of 2D shapes,
 * cloned shape by shape both on the way in and on the way out, so callers and the action never
 * share list instances. Clone here yields a fresh instance that carries none of the current
 * fields.
 */
using Lorderia.Framework.Shapes;
using FenneLin.Shapes3D;
using System;
using System.Collections.Generic;

namespace FenneLin.Action3D
{
    [Serializable]
    class ActionBase3D
    {
        Viewer view;
        public GlobalData3D m_globalData = new GlobalData3D();
        public List<List<LorderiaShape>> ShapeList2D;


        public ActionBase3D()
        {
            
        }

        public virtual void Redo()
        {
           
        }
        public virtual void Undo()
        {
          
        }

        /// <summary>
        /// Casts without a check, so an argument that is not a Viewer throws InvalidCastException.
        /// </summary>
        public virtual void SetView(object _view)
        {
            view = (Viewer)_view;
        }
        public virtual void SetDataList(List<LorderiaShape3D> shapeList)
        {
    
        }
        public virtual void SetOldOperateShape(LorderiaShape3D shape)
        {

        }
        public virtual void SetNewOperateShape(LorderiaShape3D shape)
        {

        }

        public virtual void SetOldOperateShape(List<LorderiaShape3D> shapeList)
        {

        }
        public virtual void SetNewOperateShape(List<LorderiaShape3D> shapeList)
        {

        }
        public virtual LorderiaShape3D GetCurrentModelShape()
        {
            return new LorderiaShape3D();
        }
        /// <summary>
        /// Replaces the caller's variable with a clone of srcShape; the incoming value of desShape
        /// is ignored.
        /// </summary>
        public virtual void GetCurrentModelShape(ref LorderiaShape3D desShape, LorderiaShape3D srcShape)
        {
            desShape = srcShape.Clone();          
        }

        public virtual void SetGlobalData(GlobalData3D globalData)
        {

        }

        /// <summary>
        /// Builds new outer and inner lists and clones each shape, so later edits to the caller's
        /// lists do not reach the stored copy.
        /// </summary>
        public virtual void SetShapeList2D(List<List<LorderiaShape>> shapeList2D)
        {
            ShapeList2D = new List<List<LorderiaShape>>();
            foreach (var item in shapeList2D)
            {
                List<LorderiaShape> tempList = new List<LorderiaShape>();
                foreach (var item1 in item)
                {
                    tempList.Add(item1.Clone());
                }
                ShapeList2D.Add(tempList);
            }
        }

        /// <summary>
        /// Returns another cloned copy each call; throws if SetShapeList2D has not been called,
        /// because ShapeList2D is then null.
        /// </summary>
        public virtual List<List<LorderiaShape>> GetShapeList2D()
        {
            List<List<LorderiaShape>> copy = new List<List<LorderiaShape>>();

       
            foreach (var item in ShapeList2D)
            {
                List<LorderiaShape> tempList = new List<LorderiaShape>();
                foreach (var item1 in item)
                {
                    tempList.Add(item1.Clone());
                }
                copy.Add(tempList);
            }
            return copy;
        }

        public virtual ActionBase3D Clone()
        {
            return new ActionBase3D();
        }
    }
}
