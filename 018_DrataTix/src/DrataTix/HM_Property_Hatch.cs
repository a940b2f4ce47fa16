/*
 * Holds a snapshot of a hatch shape's state: the constructor copies it out of an HM_Hatch and
 * RestoreParam writes it back into one. Entities in the block and in the entity list are cloned
 * when captured and cloned again when restored, so the snapshot never shares entity objects with a
 * shape. The pattern list and the hatch data array are assigned directly, so the snapshot and the
 * shape refer to the same instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CalvaLio.Shapes;

namespace DrataTix
{
    [Serializable]
    public class HM_Property_Hatch
    {
        private bool bIsSelected;//标志是否被选中
        private System.Collections.Generic.List<Lorderia.Framework.Hatch.HatchPattern> m_HatchPatternList;//用于支持图案填充的组合图元
        private List<Lorderia.Framework.Shapes.LorderiaShape> m_EntityList = new List<Lorderia.Framework.Shapes.LorderiaShape>();
        private float[] m_HatchData;
        public LorderiaBlock m_blockEnty = new LorderiaBlock();

        private ArrayList EntityList = new ArrayList();
        private List<Lorderia.Framework.Shapes.LorderiaShape> ListLorderiaShape = new List<Lorderia.Framework.Shapes.LorderiaShape>();//单纯的点线构成
        public string m_stFileName = null;
        /// <summary>
        /// Captures theShape's patterns, data, selection flag and cloned entities.
        /// </summary>
        public HM_Property_Hatch(HM_Hatch theShape)
        {
            // These are reference assignments, so later in-place edits to the shape's pattern list
            // or data array also show up in this snapshot.
            this.m_HatchPatternList = theShape.m_HatchPatternList;
            this.bIsSelected = theShape.bIsSelected;
            this.m_HatchData = theShape.m_HatchData;
            
            if(theShape.m_blockEnty.EntityList.Count>0)
            {
                this.m_blockEnty.EntityList.Clear();
            }
            if(theShape.m_EntityList.Count>0)
            {
                this.m_EntityList.Clear();
            }
            Lorderia.Framework.Shapes.LorderiaShape shap;
            // Block entities are enumerated as object and cast, so an element that is not a
            // LorderiaShape throws InvalidCastException here.
            foreach (Object lordeRiaShap in theShape.m_blockEnty.EntityList)
            {
                shap = (Lorderia.Framework.Shapes.LorderiaShape)lordeRiaShap;
                this.m_blockEnty.EntityList.Add(shap.Clone());
            }  
            foreach (Lorderia.Framework.Shapes.LorderiaShape lordeRiaShap in theShape.m_EntityList)
            {
                shap = lordeRiaShap;
                this.m_EntityList.Add(shap.Clone());
            }
        }
        /// <summary>
        /// The shape receives fresh clones of the snapshot's entities, so the snapshot keeps its
        /// own objects and can be restored more than once. The selection flag
        /// is captured on construction but never restored.
        /// </summary>
        public void RestoreParam(HM_Hatch theShape)
        {
            // Hands back the same list and array instances captured at construction, not copies.
            theShape.m_HatchPatternList = this.m_HatchPatternList;
            theShape.m_HatchData = this.m_HatchData;

            // Both target lists are emptied first, so the restored entities replace what the shape
            // held instead of being added to it.
            if (theShape.m_blockEnty.EntityList.Count > 0)
            {
                theShape.m_blockEnty.EntityList.Clear();
            }
            if (theShape.m_EntityList.Count > 0)
            {
                theShape.m_EntityList.Clear();
            }
            Lorderia.Framework.Shapes.LorderiaShape shap;
            foreach (Object lordeRiaShap in m_blockEnty.EntityList)
            {
                shap = (Lorderia.Framework.Shapes.LorderiaShape)lordeRiaShap;
                theShape.m_blockEnty.EntityList.Add(shap.Clone());
            }
            foreach (Lorderia.Framework.Shapes.LorderiaShape lordeRiaShap in m_EntityList)
            {
                shap = lordeRiaShap;
                theShape.m_EntityList.Add(shap.Clone());
            }
        }
    }
}
