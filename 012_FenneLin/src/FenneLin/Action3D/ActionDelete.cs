/*
 * Records a deletion of 3D shapes as an action that can be redone or undone. A caller hands it the
 * view, the global data, the full shape list and the shapes to delete through the setters. Redo
 * and Undo then point the viewer's shape list at the deleted shapes, recolor the first one and
 * defer to the base Redo.
 */
namespace FenneLin.Action3D
{
    using FenneLin;
    using FenneLin.Shapes3D;
    using System.Collections.Generic;

    internal class ActionDelete : ActionBase3D
    {
        private List<LorderiaShape3D> m_DeleteShapeList = new List<LorderiaShape3D>();

        private List<LorderiaShape3D> m_ShapeList = new List<LorderiaShape3D>();
        private Viewer view = new Viewer();

        public override ActionBase3D Clone()
        {
            // The copy gets only a cloned global data object, while its shape lists and view start
            // fresh and must be set again before use.
            ActionDelete delete = new ActionDelete();
            delete.m_globalData = this.m_globalData.Clone();
            return delete;
        }

        public override void Redo()
        {
            this.view.ShapeList = this.m_DeleteShapeList;
            // The count check keeps an empty delete list from throwing when index 0 is read.
            if (this.view.ShapeList.Count != 0)
            {
                this.view.ShapeList[0].Colors = GlobalManager.HM_GlobalData._SystemParam.Cur3DShapeColor;
            }
            base.Redo();
        }

        public override void SetDataList(List<LorderiaShape3D> shapeList)
        {
            this.m_ShapeList = shapeList;
        }

        public override void SetGlobalData(GlobalData3D globalData)
        {
            this.m_globalData = globalData;
            base.SetGlobalData(globalData);
        }

        public override void SetNewOperateShape(List<LorderiaShape3D> shapeList)
        {
            this.m_DeleteShapeList = shapeList;
        }

        public override void SetView(object _view)
        {
            this.view = (Viewer) _view;
            base.SetView(_view);
        }

        public override void Undo()
        {
            this.view.ShapeList = this.m_DeleteShapeList;
            if (this.view.ShapeList.Count != 0)
            {
                this.view.ShapeList[0].Colors = GlobalManager.HM_GlobalData._SystemParam.Cur3DShapeColor;
            }
            base.Redo();
        }
    }
}
