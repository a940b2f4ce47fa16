/*
 * Action recording shape creation; it keeps the created-shape list, the data list, a viewer and
 * global data. Lists passed to the setters are stored by reference, not copied, so later changes
 * by the caller show up here. Clone carries over only a copy of the global data.
 */
using Lorderia.Framework.Shapes;
using FenneLin.Shapes3D;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FenneLin.Action3D
{
    [Serializable]
    class ActionCreate : ActionBase3D
    {
     
        List<LorderiaShape3D> m_CreateShapeList = new List<LorderiaShape3D>();
        private List<LorderiaShape3D> m_ShapeList = new List<LorderiaShape3D>();
        

        /// <summary>
        /// Separate from the base class's private view field; SetView assigns both.
        /// </summary>
        Viewer view = new Viewer();

        public ActionCreate(GlobalData3D globalData)
        {
            // The constructor stores a clone, whereas SetGlobalData stores the caller's instance
            // itself.
            m_globalData = globalData.Clone();
        }
        public ActionCreate()
        {
           
        }
        public override void SetView(object _view)
        {
            view = (Viewer)_view;
            base.SetView(_view);
        }
        public override void Redo()
        {
            base.Redo();
        }
        public override void Undo()
        {
            base.Redo();
        }
        public override void SetNewOperateShape(List<LorderiaShape3D> shapeList)
        {
            m_CreateShapeList = shapeList;
        }
        public override void SetDataList(List<LorderiaShape3D> shapeList)
        {
            m_ShapeList = shapeList;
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
        /// <summary>
        /// The new instance starts with empty shape lists and a new Viewer; only global data is
        /// copied.
        /// </summary>
        public override ActionBase3D Clone()
        {
            return new ActionCreate()
            {
                m_globalData = m_globalData.Clone(),
            };
        }
    }
            

}
