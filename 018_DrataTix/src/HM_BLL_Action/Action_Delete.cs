/*
 * Makes the deletion of a set of shapes undoable. ReDo selects the shapes, lets the view process
 * the deletion, takes each shape out of every layer that holds it and releases its resources. UnDo
 * restores those resources and puts each shape back into its layer at its recorded position within
 * that layer. Both directions end by refreshing the view's index. The shapes are held in a private
 * list that ResourceDestory tears down, after which neither direction can run.
 */
using System;
using System.Collections.Generic;
using Lorderia.Framework.Shapes;
namespace HM_BLL_Action
{    
    [Serializable]
    internal class Action_Delete : Action_Base
    {
        private List<LorderiaShape> m_lstEntities = new List<LorderiaShape>();       
        /// <summary>
        /// Copies the caller's references into a list of its own, so later changes to the caller's
        /// list do not alter what is deleted or restored.
        /// </summary>
        public Action_Delete(List<LorderiaShape> _lstEntities)
        {
            foreach (LorderiaShape shape in _lstEntities)
            {
                m_lstEntities.Add(shape);
            }
            GlobalManager.GC_Collect.ClearMemory();
        }
        ~Action_Delete()
        {
         
        }
        public override void ReDo()
        {          
            List<LorderiaLayer> lstLayer = m_view.GetCore().Get_Layers();
            // With no layers there is nothing to remove from, so the method returns before
            // selecting or touching any shape.
            if (lstLayer.Count <= 0)
            {
                return;
            }
            foreach (LorderiaShape shape in m_lstEntities)
            {
                LorderiaShape etlshape = shape;
                etlshape.bSelect = true;
            }
            m_view.ProcessActionDeleteRedo(m_lstEntities);//处理视觉编辑特征
            //将参考线在各图层上移除
            foreach (LorderiaShape shape in m_lstEntities)
            {
                LorderiaShape etlshape = shape;
                // Each shape is checked against every layer, not just the one matching its
                // LayerID, so it is removed wherever it is found.
                foreach (LorderiaLayer layer in lstLayer)
                {
                    if (layer.ShapeList.Contains(etlshape))
                    {
                        layer.ShapeList.Remove(etlshape);
                    }
                }
            }
            try
            {   
                //将图层中的被移除了的参考线释放
                foreach (LorderiaShape shape in m_lstEntities)
                {                 
                    shape.ResourceCollectBack(); 
                }
                this.m_view.RefreshIndex();
                GlobalManager.GC_Collect.ClearMemory();
            }
            catch(System.Exception ex)
            { 
                
            }
        }

        public override void UnDo()
        {
            foreach (LorderiaShape shape in m_lstEntities)
            {
                shape.ResourceRestore();
            }
            GlobalManager.GC_Collect.ClearMemory();
            /// 预备一个临时的图层数组
            int _nCount = m_view.GetCore().Get_Layers().Count;
            // One scratch layer per real layer; tempLayer[i] collects the restored shapes whose
            // LayerID matches templ[i].
            LorderiaLayer[] tempLayer = new LorderiaLayer[_nCount];
            int i;
            for (i = 0; i < _nCount; i++)
            {
                tempLayer[i] = new LorderiaLayer();
            }
            i = 0;
            int j = 0;
            int _k = 0;
            List<LorderiaLayer> templ = m_view.GetCore().Get_Layers();
            //排序——按图层排序
            for (i = 0; i < templ.Count; i++)
            {
                foreach (LorderiaShape shape in m_lstEntities)
                {
                    if (shape.LayerID == templ[i].LayerID)
                    {
                        tempLayer[i].shapeList.Add(shape);
                        tempLayer[i].LayerID = shape.LayerID;
                    }
                }
            }
            try
            {
                List<LorderiaShape> _tempfeats;
                //排序——按在图层的顺序排序
                for (j = 0; j < _nCount; j++)
                {
                    for (i = 0; i < templ.Count; i++)
                    {
                        if (tempLayer[j].LayerID == templ[i].LayerID)
                        {
                            _tempfeats = tempLayer[j].shapeList;
                            _tempfeats.Sort((a, b) => a.m_shapeIndexWithinLayer.CompareTo(b.m_shapeIndexWithinLayer));
                            for (_k = 0; _k < _tempfeats.Count; _k++)
                            {
                                // For example, a layer now holding 3 shapes gets back shapes
                                // recorded at 1 and 4: the first is inserted at 1, making 4
                                // shapes, and since 4 <= 4 the second is appended, landing at
                                // index 4.
                                if (templ[i].shapeList.Count == 0 || templ[i].shapeList.Count <= _tempfeats[_k].m_shapeIndexWithinLayer)
                                {
                                    templ[i].shapeList.Add(_tempfeats[_k]);
                                }
                                else
                                {
                                    // Shapes are inserted in ascending order of their recorded
                                    // index, so each lands at its recorded position.
                                    templ[i].shapeList.Insert(_tempfeats[_k].m_shapeIndexWithinLayer, _tempfeats[_k]);
                                }
                                _tempfeats[_k].bSelect = false; 
                            }
                            // The view is told about the restored shapes one layer at a time, and
                            // the break stops the search after the first real layer with a
                            // matching LayerID.
                            m_view.ProcessActionDeleteUndo(_tempfeats);
                            break;
                        }
                    }
                }
                GlobalManager.GC_Collect.ClearMemory();
                this.m_view.RefreshIndex();
            }
            catch (System.Exception ex)
            {
               
            }            
        }
        public override void ResourceDestory()
        {
            {
                if (m_lstEntities != null)
                {
                    for (int i = 0; i < m_lstEntities.Count; i++)
                    {
                        if (m_lstEntities[i] != null)
                        {
                            m_lstEntities[i].ResourceDestory();
                            m_lstEntities[i].ResourceRestore();
                            m_lstEntities[i] = null;
                        }
                    }
                    // Once the list is null, a later ReDo or UnDo would fail on it, so this must
                    // be the last call on the action.
                    m_lstEntities = null;
                }
                base.ResourceDestory();
            }
        }
    }
}
