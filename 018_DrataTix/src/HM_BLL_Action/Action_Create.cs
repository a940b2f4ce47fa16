/*
 * Records a batch of newly created shapes so that their creation can be undone and redone. UnDo
 * collects back the shapes' resources, removes the shapes from the layers by ID and notifies the
 * view. ReDo restores the resources, groups the shapes by layer, sorts each group by its stored
 * position within the layer, reinserts the shapes at those positions and notifies the view. Both
 * read the layers through m_view, so SetView must be called first.
 */
using System;
using System.Collections.Generic;
using Lorderia.Framework.Shapes;

namespace HM_BLL_Action
{
    [Serializable()]
    public class Action_Create : Action_Base
    {
        /// <summary>
        /// A separate list holding the same shape objects, so later changes to the caller's list do
        /// not alter what is undone or redone.
        /// </summary>
        List<LorderiaShape> m_lstEntities = new List<LorderiaShape>();
        public Action_Create(List<LorderiaShape> _lstEntities)
        {
            foreach (LorderiaShape _ent in _lstEntities)
            {
                m_lstEntities.Add(_ent);
            }
            GlobalManager.GC_Collect.ClearMemory();
        }
        public override void ReDo()
        {
            try
            {
                foreach (LorderiaShape _ent in m_lstEntities)
                {
                    // Restores each shape's resources before the shape is put back, reversing
                    // ResourceCollectBack in UnDo.
                    _ent.ResourceRestore();
                }
                int iLayerCount = m_view.GetCore().Get_Layers().Count;
                // One bucket per current layer, indexed the same way as Get_Layers.
                LorderiaLayer[] lstLayer = new LorderiaLayer[iLayerCount];
                for (int i = 0; i < iLayerCount; i++)
                {
                    lstLayer[i] = new LorderiaLayer();
                }
                int ii = 0;
                int jj = 0;
                int kk = 0;
                int k = 0;
                LorderiaShape _entity = null;
                List<LorderiaLayer> lstCurrLayers = m_view.GetCore().Get_Layers();
                // Buckets the shapes by matching LayerID; a shape whose layer is no longer present
                // lands in no bucket and is not reinserted.
                for (ii = 0; ii < lstCurrLayers.Count; ii++)
                {
                    foreach (LorderiaShape _ent in m_lstEntities)
                    {
                        _entity = _ent;
                        if (_entity.LayerID == lstCurrLayers[ii].LayerID)
                        {
                            lstLayer[ii].shapeList.Add(_entity);
                            lstLayer[ii].LayerID = _entity.LayerID;
                        }
                    }
                }
                // Bubble sort by m_shapeIndexWithinLayer, ascending, so lower positions are filled
                // first and the higher stored indices still point to the right slots: a bucket
                // holding indices 5 and 2 is swapped to 2, 5.
                for (ii = 0; ii < iLayerCount; ii++)
                {
                    kk = lstLayer[ii].shapeList.Count;
                    for (; kk > 0; kk--)
                    {
                        for (jj = 0; jj < lstLayer[ii].shapeList.Count - 1; jj++)
                        {
                            if (lstLayer[ii].shapeList[jj].m_shapeIndexWithinLayer > lstLayer[ii].shapeList[jj + 1].m_shapeIndexWithinLayer)
                            {
                                _entity = lstLayer[ii].shapeList[jj];
                                lstLayer[ii].shapeList[jj] = lstLayer[ii].shapeList[jj + 1];
                                lstLayer[ii].shapeList[jj + 1] = _entity;
                            }
                        }
                    }
                }
                // Each bucket is matched back to its live layer by LayerID.
                kk = 0;
                for (; kk < iLayerCount; kk++)
                {
                    for (ii = 0; ii < lstCurrLayers.Count; ii++)
                    {
                        if (lstLayer[kk].LayerID == lstCurrLayers[ii].LayerID)
                        {
                            List<LorderiaShape> lstEnts = lstLayer[kk].shapeList;
                            for (jj = 0; jj < lstEnts.Count; jj++)
                            {
                                // An empty layer, or a stored index above the layer's count,
                                // appends; otherwise the shape goes to its stored index. With 3
                                // shapes in the layer, index 1 inserts at position 1, index 3
                                // inserts at the end, and index 4 appends.
                                if (lstCurrLayers[ii].shapeList.Count == 0 || lstCurrLayers[ii].shapeList.Count < lstEnts[jj].m_shapeIndexWithinLayer)
                                {
                                    lstCurrLayers[ii].shapeList.Add(lstEnts[jj]);
                                }
                                else
                                {
                                    lstCurrLayers[ii].shapeList.Insert(lstEnts[jj].m_shapeIndexWithinLayer, lstEnts[jj]);
                                }
                            }
                            // Called once for each bucket that matches a layer, and each time with
                            // the whole batch.
                            m_view.ProcessActionCreateRedo(this.m_lstEntities);
                            // Stops at the first layer with this LayerID.
                            break;
                        }
                    }
                }
                GlobalManager.GC_Collect.ClearMemory();
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user with the exception text; shapes already
                // inserted stay in their layers.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        public override void UnDo()
        {
            foreach (LorderiaShape _ent in this.m_lstEntities)
            {
                // Collects back each shape's resources before removal; ReDo restores them.
                _ent.ResourceCollectBack();
            }
            GlobalManager.GC_Collect.ClearMemory();
            List<LorderiaLayer> lstLayerInfo = m_view.GetCore().Get_Layers();
            // With no layers there is nothing to remove, and the view is not notified.
            if (lstLayerInfo.Count <= 0)
                return;
            //remove from list
            for (int i = 0; i < this.m_lstEntities.Count; i++)
                foreach (LorderiaLayer _lay in lstLayerInfo)
                {
                    for (int j = 0; j < _lay.shapeList.Count; j++)
                    {
                        // Shapes are matched by GetID, so a shape with the same ID is removed from
                        // whichever layer holds it.
                        if (m_lstEntities[i].GetID() == _lay.shapeList[j].GetID())	
                        {
                            _lay.shapeList.RemoveAt(j);
                        }
                    }
                }
            try
            {
                // Exceptions from the view update are discarded, so the removal from the layers
                // stands even if the view fails.
                m_view.ProcessActionCreateUndo(m_lstEntities);
                GlobalManager.GC_Collect.ClearMemory();
            }
            catch (Exception)
            {
            }
        }
        //去除undo项
        public override void ResourceDestory()
        {
            // Drops this class's list, then the base clears its own.
            m_lstEntities = null;
            base.ResourceDestory();
        }
    }
}
