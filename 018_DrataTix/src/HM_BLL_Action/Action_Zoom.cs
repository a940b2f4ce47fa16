/*
 * Undo/redo record for scaling shapes about a reference point. ReDo scales every shape by the
 * stored X and Y factors, and UnDo scales by their reciprocals about the same point. Each scaling
 * is wrapped in Edit_Start and Edit_End.
 */
using System;
using System.Collections.Generic;
using Lorderia.Framework.Shapes;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework;

namespace HM_BLL_Action
{
    [Serializable]
    class Action_Zoom : Action_Base
    {
        private List<LorderiaShape> m_lstEntities = null;
        private LORDERIA.ObjectLibrary.PointVal_t m_ptReference;
        private double m_fScaleX = 1;
        private double m_fScaleY = 1;

        public Action_Zoom(List<LorderiaShape> _lstEntities, PointVal_t ptReference, double fScaleX, double fScaleY)
        {           
            // Keeps the caller's list object itself, so shapes later added to or removed from it
            // are the ones scaled.
            this.m_lstEntities = _lstEntities;
            this.m_ptReference = ptReference;
            this.m_fScaleX = fScaleX;
            this.m_fScaleY = fScaleY;
       }

        public override  void ReDo()
        {
            foreach (LorderiaShape tmp in m_lstEntities)
            {
                tmp.Edit_Start();
                tmp.Edit_DoExtent(ref this.m_ptReference, this.m_fScaleX, this.m_fScaleY);
                tmp.Edit_End();
            }
        }

        public override  void UnDo()
        {
            foreach (LorderiaShape tmp in m_lstEntities)
            {
                tmp.Edit_Start();
                // Factors 2 and 0.5 become 0.5 and 2, returning each shape to its size before
                // ReDo.
                tmp.Edit_DoExtent(ref this.m_ptReference, 1 / this.m_fScaleX, 1 / this.m_fScaleY);
                tmp.Edit_End();
            }
        }

        public override void ResourceDestory()
        {
            // Runs only the base cleanup; the shape list reference is kept.
            base.ResourceDestory();
        }
    }
}
