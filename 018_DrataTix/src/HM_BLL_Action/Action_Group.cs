/*
 * Undoable group action: it records an earlier and a later snapshot of the affected layers and
 * replays one or the other through the view. SetOldState records the earlier layers and collects
 * every hatch pattern together with its owning shape's ID. SetNewState records the later layers.
 * ReDo restores the later parameters and strips those hatch patterns. UnDo can first delete the
 * group's shapes from all core layers, then restores the earlier parameters, puts the patterns
 * back and rebuilds text. Both setters must run before ReDo or UnDo, and ResourceDestory must come
 * after the last of them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;

using Lorderia.Framework;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Hatch;

using OblaTia.Interface;

using HM_BLL_Action;

using DrataTix;
using DrataTix.FileDialog;


using CGlobalDataManager;



namespace HM_BLL_Action
{
    /// <summary>
    /// 图元组合操作的Action
    /// </summary>
    [Serializable]
    class Action_Group : Action_Base
    {
        //浅拷贝  我们组合的需求只需要将Layer中的shapeList替换掉，其他的无变化
        List<structLayerContextInfo2> m_arrShapeContextInfoPre = new List<structLayerContextInfo2>() ;
        /// <summary>
        /// Later snapshot, filled by SetNewState and replayed by ReDo; the list above is the
        /// earlier snapshot, replayed by UnDo.
        /// </summary>
        List<structLayerContextInfo2> m_arrShapeContextInfoThis = new List<structLayerContextInfo2>() ;

        /// <summary>
        /// Scratch list, cleared and refilled on every ReDo and UnDo to pass the touched layers to
        /// the view.
        /// </summary>
        List<LorderiaLayer> m_lstLayers = new List<LorderiaLayer>();
        /// <summary>
        /// The action's own copy of the group's shapes; UnDo uses it to find shapes to delete by
        /// ID.
        /// </summary>
        List<LorderiaShape> m_listShapes=new List<LorderiaShape>();
        /// <summary>
        /// Holds two parallel lists: index j stores one hatch pattern and the ID of the shape it
        /// came from, so a shape with two patterns appears twice.
        /// </summary>
        HactchPattenShape hatchShape=new HactchPattenShape ();

        //处理他组合中包含旋转文字
       public TTF_Info old_ttfInfo = new TTF_Info ();
       public TTF_Info new_ttfInfo = new TTF_Info ();

       /// <summary>
       /// Each call to m_oldDataTextClone refills old_ttfInfo and appends it here;
       /// m_newDataTextClone does the same with new_ttfInfo and the next list.
       /// </summary>
       List<TTF_Info> old_ttfInfoList = new List<TTF_Info>();
       List<TTF_Info> new_ttfInfoLsit = new List<TTF_Info>();

       /// <summary>
       /// Copies the references into a new list, so later changes to the caller's list don't change
       /// what UnDo deletes; the shape objects themselves are shared.
       /// </summary>
       public Action_Group(List<LorderiaShape> _listShapes)
        {
            foreach (LorderiaShape v in _listShapes)
            {
                this.m_listShapes.Add(v);
            }
        }

        public void SetOldState(List<LorderiaLayer> arrLayer)
        {
            // Fresh lists are created on each call, so a second call drops any patterns collected
            // earlier.
            hatchShape.HatchPatternList = new List<HatchPattern>();
            hatchShape.HatchPatternList.Clear();
            hatchShape.shapeIdLsit = new List<uint>();

            for (int i = 0; i < arrLayer.Count; i++)
            {
                structLayerContextInfo2 _into = new structLayerContextInfo2();
                _into.m_layer = arrLayer[i];
                // Parameter object captured now and written back with HM_SetObjectParam in UnDo.
                _into.m_para = _into.m_layer.HM_GetObjectParam();

                foreach (var shapem in _into.m_layer.shapeList)
                {
                   
                    // Before recording, each shape is forced to follow its layer: colour, mark
                    // parameters, the parent-setting flag, layer ID and layer name are copied from
                    // the layer into the shape in place.
                    shapem.ColorRGB = _into.m_layer.ColorRGB;
                    shapem.setParameters(_into.m_layer.MarkParameters);
                    shapem.MarkParameter.m_bUseParentSetting = true;
                    shapem.MarkParameter.m_bUseProfileSetting = _into.m_layer.MarkParameters.m_bUseProfileSetting;
                    shapem.LayerID = _into.m_layer.LayerID;
                    shapem.LayerName = _into.m_layer.LayerName;
                    if (shapem.ShapeType==LorderiaShapeType.Text)
                    {
                        // Text shapes also have their TTF settings saved through
                        // m_oldDataTextClone.
                        m_oldDataTextClone ((HM_Text2D )shapem);
                    }

                    if (shapem.hatchPatternList.Count > 0)
                    {                      
                        // Pattern j of the shape is paired with the shape's m_uID at the same
                        // index in both lists. For example, shape 7 with patterns A and B gives
                        // [A, B] and [7, 7].
                        for (int j = 0; j < shapem.hatchPatternList.Count; j++)
                        {                          
                            hatchShape.HatchPatternList.Add(shapem.hatchPatternList[j]);
                            hatchShape.shapeIdLsit.Add(shapem.m_uID);
                        }
                    }
                }
                m_arrShapeContextInfoPre.Add(_into);
            }
        }

        public void SetNewState(List<LorderiaLayer> arrLayer)
        {
            // Same layer capture and shape sync as SetOldState, but without saving text or
            // collecting hatch patterns.
            for (int i = 0; i < arrLayer.Count; i++)
            {
                structLayerContextInfo2 _into = new structLayerContextInfo2();
                _into.m_layer = arrLayer[i];
                _into.m_para = _into.m_layer.HM_GetObjectParam();
                foreach (var shapem in _into.m_layer.shapeList)
                {
                    shapem.ColorRGB = _into.m_layer.ColorRGB;
                    shapem.setParameters(_into.m_layer.MarkParameters);
                    shapem.MarkParameter.m_bUseParentSetting = true;
                    shapem.MarkParameter.m_bUseProfileSetting = _into.m_layer.MarkParameters.m_bUseProfileSetting;
                    shapem.LayerID = _into.m_layer.LayerID;
                    shapem.LayerName = _into.m_layer.LayerName;
                }
                m_arrShapeContextInfoThis.Add(_into);
            }
        }


        public override void ReDo()
        {
            m_lstLayers.Clear();

            foreach (var stc in m_arrShapeContextInfoThis)
            {
                // Restores the layer's later parameters first, then empties the hatch pattern list
                // of any shape whose ID was collected by SetOldState.
                stc.m_layer.HM_SetObjectParam(stc.m_para);
                //恢复真正的preview列表状态
                for (int i = 0; i < stc.m_layer.ShapeList.Count; i++)
                {
                    for (int j = 0; j < hatchShape.shapeIdLsit.Count; j++)
                    {
                        if (stc.m_layer.ShapeList[i].m_uID == hatchShape.shapeIdLsit[j])
                        {
                            stc.m_layer.ShapeList[i].ClearHatchPatternList();                          
                        }
                    }
                }
                m_lstLayers.Add(stc.m_layer);
            }
            // Errors raised by the view are swallowed, so the restored layer state stays in place
            // even if the view call fails.
            try
            {
                m_view.ProcessActionLayerSetRedo(m_lstLayers);
            }
            catch (Exception)
            {
            }
        }

        public override void UnDo()
        {
            m_lstLayers.Clear();

             // m_bNeedDeleteOldEnties comes from the base class. When it is set, every shape whose
             // ID matches one of the group's shapes is removed from all core layers.
             if (m_bNeedDeleteOldEnties)
            {
                foreach (LorderiaShape shape in this.m_listShapes)
                {
                    foreach (LorderiaLayer layer in m_view.GetCore().Get_Layers())
                    {
                        // Iterates over a copy, because removing from layer.shapeList while
                        // enumerating that same list would throw InvalidOperationException.
                        foreach (LorderiaShape shape2 in new List<LorderiaShape>(layer.shapeList))
                        {
                            if (shape.GetID() == shape2.GetID())
                            {
                                layer.shapeList.Remove(shape2);
                            }
                        }
                    }
                }

             }

            foreach (var stc in m_arrShapeContextInfoPre)
            {
                stc.m_layer.HM_SetObjectParam(stc.m_para);
                //恢复真正的preview列表状态
                for (int i = 0; i < stc.m_layer.ShapeList.Count; i++)
                {
                    for (int j = 0; j < hatchShape.shapeIdLsit.Count; j++)
                    {
                        // Finds the first index whose ID matches this shape and re-adds the
                        // pattern stored there; break ends the search at that point, so with [A,
                        // B] and [7, 7], shape 7 gets A back.
                        if (hatchShape.shapeIdLsit[j] == stc.m_layer.ShapeList[i].m_uID)
                        {
                            stc.m_layer.ShapeList[i].hatchPatternList.Add(hatchShape.HatchPatternList[j]);
                            break;
                        }


                    }

                    //处理 他组合中包含文字是，会有一部分文字是需要旋转的
                    if (stc.m_layer.ShapeList[i].ShapeType == LorderiaShapeType.Text)
                    {
                        // Text shapes are passed to HM_TTF.Do_TTF_Hatch together with their stored
                        // edit string and cursor position.
                        HM_Text2D text = (HM_Text2D)stc.m_layer.ShapeList[i];
                        Console.WriteLine("--------------------------------------" + text.getTTFInfo().strEdit + "--------------------------------------");
                        HM_TTF ttf = new HM_TTF(m_view);
                        ttf.Do_TTF_Hatch(ref text, text.getTTFInfo().strEdit, text.getTTFInfo().curPointPosition.X, text.getTTFInfo().curPointPosition.Y);
                    }


                }

                
                m_lstLayers.Add(stc.m_layer);
            }


            try
            {
                m_view.ProcessActionLayerSetUndo(m_lstLayers);
            }
            catch (Exception)
            {
            }
         
        }

        /// <summary>
        /// 原线条TTF_Info 值
        /// </summary>
        /// <param name="textEntity"></param>
       public  void m_oldDataTextClone(HM_Text2D textEntity)
        {

            // Copies the text's TTF settings plus its position, angle, size and ID into
            // old_ttfInfo, then appends old_ttfInfo to old_ttfInfoList.
            TTF_Info _ttfInfo = textEntity.getTTFInfo();

            old_ttfInfo.curPointPosition = _ttfInfo.curPointPosition;
            old_ttfInfo.fontType = _ttfInfo.fontType;
            old_ttfInfo.strEdit = _ttfInfo.strEdit;
            old_ttfInfo.fontSize = _ttfInfo.fontSize;
            old_ttfInfo.charGap = _ttfInfo.charGap;
            old_ttfInfo.scaleX = _ttfInfo.scaleX;
            old_ttfInfo.scaleY = _ttfInfo.scaleY;
            old_ttfInfo.m_arcText = _ttfInfo.m_arcText;
            old_ttfInfo.m_alignType = _ttfInfo.m_alignType;
            old_ttfInfo.lineSpace = _ttfInfo.lineSpace;
            old_ttfInfo.X = textEntity.X;
            old_ttfInfo.Y = textEntity.Y;
            old_ttfInfo.Angle = textEntity.Angle;
            old_ttfInfo.Width = textEntity.Width;
            old_ttfInfo.Height  = textEntity.Hight;

            old_ttfInfo.shapeId = textEntity.GetID();
            old_ttfInfoList.Add(old_ttfInfo);
            
        }

       public void m_newDataTextClone(HM_Text2D textEntity)
       {

           // Works like m_oldDataTextClone but fills new_ttfInfo and new_ttfInfoLsit, and copies
           // no angle.
           TTF_Info _ttfInfo = textEntity.getTTFInfo();

           new_ttfInfo.curPointPosition = _ttfInfo.curPointPosition;
           new_ttfInfo.fontType = _ttfInfo.fontType;
           new_ttfInfo.strEdit = _ttfInfo.strEdit;
           new_ttfInfo.fontSize = _ttfInfo.fontSize;
           new_ttfInfo.charGap = _ttfInfo.charGap;
           new_ttfInfo.scaleX = _ttfInfo.scaleX;
           new_ttfInfo.scaleY= _ttfInfo.scaleY;
           new_ttfInfo.m_arcText = _ttfInfo.m_arcText;
           new_ttfInfo.m_alignType = _ttfInfo.m_alignType;
           new_ttfInfo.lineSpace = _ttfInfo.lineSpace;
           new_ttfInfo.X = textEntity.X;
           new_ttfInfo.Y = textEntity.Y;           
           new_ttfInfo.Width = textEntity.Width;
           new_ttfInfo.Height = textEntity.Hight;
           new_ttfInfo.shapeId = textEntity.GetID();
           new_ttfInfoLsit.Add(new_ttfInfo);
       }
        public override void ResourceDestory()
        {
            // Drops the action's lists; after this, ReDo and UnDo would throw on
            // m_lstLayers.Clear(), so this must be the last call.
            m_listShapes = null;
            m_lstLayers = null;
            
            m_arrShapeContextInfoPre = null;
            m_arrShapeContextInfoThis = null;
            
            old_ttfInfoList = null;
            new_ttfInfoLsit = null;

            base.ResourceDestory();
           
        }
        /// <summary>
        /// Value type holding the two parallel lists; it is used only through the hatchShape field,
        /// which is updated in place.
        /// </summary>
        struct HactchPattenShape
        {
            public List<HatchPattern> HatchPatternList;

            public List<uint> shapeIdLsit;
        }
    }   
}
