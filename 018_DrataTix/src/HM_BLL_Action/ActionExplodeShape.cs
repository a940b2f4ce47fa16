/*
 * Undo/redo record for exploding shapes on one layer, holding the original shapes and the pieces
 * that replaced them. ReDo removes the originals from the layer and adds and selects the pieces;
 * UnDo does the reverse. Each then passes both lists and the base's m_bNeedDeleteOldEnties to the
 * view. Exceptions from that view call are discarded, so the layer changes already made stay.
 */
using System;
using System.Collections.Generic;

using Lorderia.Framework.Shapes;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework;

namespace HM_BLL_Action
{
    [Serializable]
    class ActionExplodeShape : Action_Base
    {
        private List<LorderiaShape> m_oldListEntities = new List<LorderiaShape>();
        private List<LorderiaShape> m_lstEntities = new List<LorderiaShape>();
        private LorderiaLayer m_theLayer = null;

        /// <summary>
        /// Builds its own lists, so later changes to the caller's lists do not change what this
        /// action removes or restores.
        /// </summary>
        public ActionExplodeShape(List<LorderiaShape> _oldListEntities, List<LorderiaShape> _lstEntities, LorderiaLayer theLayer)
        {
            LorderiaShape shape;

            foreach (LorderiaShape fromShape in _oldListEntities)
            {
                shape = fromShape;
                m_oldListEntities.Add(shape);
            }

            foreach (LorderiaShape fromShape in _lstEntities)
            {
                shape = fromShape;
                m_lstEntities.Add(shape);
            }

            this.m_theLayer = theLayer;
        }

        public override void ReDo()
        {
            // Clearing the selection first leaves exactly the added pieces selected afterwards.
            this.m_view.GetSelectionManager().SelectedEntityListClear();
            LorderiaShape tmpPlnEntity;

            foreach (LorderiaShape tmpEntity in this.m_oldListEntities)
            {
                tmpPlnEntity = tmpEntity;

                // Originals are enabled before removal, so they come back enabled when UnDo
                // re-adds them.
                tmpPlnEntity.Enable = true;

                m_theLayer.ShapeList.Remove(tmpPlnEntity);
            }

            foreach (LorderiaShape tmpEntity in this.m_lstEntities)
            {
                tmpPlnEntity = tmpEntity;
                tmpPlnEntity.Enable = true;
                // Pieces take the layer's current colour each time they are added.
                tmpPlnEntity.ColorRGB = m_theLayer.ColorRGB;
                m_theLayer.ShapeList.Add(tmpPlnEntity);
                this.m_view.GetSelectionManager().GetSelectedEntityList().Add(tmpPlnEntity);
            }

            // notify change
            try
            {
                m_view.ProcessActionExplodeShapeRedo(m_oldListEntities, m_lstEntities, m_bNeedDeleteOldEnties);
            }
            catch (Exception e)
            {
            }
        }

        public override void UnDo()
        {
            // Mirror of ReDo: the originals return with the layer's colour and end up as the only
            // selected shapes.
            this.m_view.GetSelectionManager().SelectedEntityListClear();
            LorderiaShape tmpPlnEntity;

            foreach (LorderiaShape tmpEntity in this.m_oldListEntities)
            {
                tmpPlnEntity = tmpEntity;

                tmpPlnEntity.Enable = true;
                tmpPlnEntity.ColorRGB = m_theLayer.ColorRGB;

                this.m_theLayer.ShapeList.Add(tmpPlnEntity);
                this.m_view.GetSelectionManager().GetSelectedEntityList().Add(tmpPlnEntity);
            }

            foreach (LorderiaShape tmpEntity in this.m_lstEntities)
            {
                tmpPlnEntity = tmpEntity;
                m_theLayer.ShapeList.Remove(tmpPlnEntity);
            }

            // notify change
            try
            {
                m_view.ProcessActionExplodeShapeUndo(m_oldListEntities, m_lstEntities, m_bNeedDeleteOldEnties);
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Nulls both lists; ReDo or UnDo called after this would throw.
        /// </summary>
        public override void ResourceDestory()
        {
            m_lstEntities = null;

            m_oldListEntities = null;

            base.ResourceDestory();
        }
    }
}
