/*
 * Builds new drawing shapes for the zoom view and carries out its clipboard, delete, hatch and
 * alignment commands. CreateHMObject turns the current tool's shape type into a new shape, but for
 * the text, hatch, group and combine tools it works on pending or selected shapes instead of
 * making fresh geometry. Copy, cut and paste move shapes through the selection manager's copy,
 * editing, bound-selection and selection lists, and the *Finished methods add them to the core
 * document once placement ends, so SetTool_Paste has to run before SetTool_PasteFinished. Delete,
 * cut, hatch, align, paste and repeat-copy each record an undoable action in m_ActionManager and
 * raise events such as m_ObjectAction, objectSelected or m_ChangeRedoUndoDisplayState so outside
 * views stay in step.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Lorderia.Framework;
using Lorderia.Framework.Hatch;
using System.ComponentModel.Design;

using AForge.Imaging; 
using AForge.Imaging.Filters;

using HM_BLL_Action;
using OblaTia.Interface;
using OblaTia;
using NumericTextBox;
using Dradefen.Barcodes;

namespace DrataTix
{
	public partial class UserControl_ZoomView : System.Windows.Forms.UserControl, ISerializable
	{        
        /// <summary>
        /// Returns a new shape for the given type with Enable set, or null for None, Image, Spline,
        /// Hatch, unlisted types and any failure. m_bfirstDraw is set true only when the method
        /// reaches its end, so the early returns in the Text, Hatch, Group and Combina branches
        /// leave it unchanged.
        /// </summary>
        private Lorderia.Framework.Shapes.LorderiaShape CreateHMObject(Lorderia.Framework.Shapes.LorderiaShapeType ety_type)
        {
            Lorderia.Framework.Shapes.LorderiaShape pNewShape = null;
            switch (ety_type)
            {
                case Lorderia.Framework.Shapes.LorderiaShapeType.None:
                    pNewShape = null;
                    break;
                case Lorderia.Framework.Shapes.LorderiaShapeType.Dot:
                    pNewShape = new HM_Point2D(this);
                    break;
                case Lorderia.Framework.Shapes.LorderiaShapeType.Line:
                    pNewShape = new HM_Line2D(this);
                    break;
                case Lorderia.Framework.Shapes.LorderiaShapeType.Polyline:
                    pNewShape = new HM_PolyLine2D(this);
                    break;
                case Lorderia.Framework.Shapes.LorderiaShapeType.TalsaRa_PolyGon2D:
                    pNewShape = new HM_PolyGon2D(this);
                    break;
                case Lorderia.Framework.Shapes.LorderiaShapeType.CIRCLE:
                    pNewShape = new HM_Circle2D(this);
                    break;
                case Lorderia.Framework.Shapes.LorderiaShapeType.ARC:
                    pNewShape = new HM_Arc2D(this);
                    break;
                case Lorderia.Framework.Shapes.LorderiaShapeType.TalsaRa_clockwiseArc2D:
                    pNewShape = new HM_clockwiseArc2D(this);
                    break;
                case Lorderia.Framework.Shapes.LorderiaShapeType.TalsaRa_Rectangle2D:
                    pNewShape = new HM_Rectangle2D(this);
                    break;
                // Text does not construct a shape: it takes the pending m_theText2D, lays out its
                // glyphs at the current cursor position with HM_TTF, and clears m_theText2D on
                // success so the same text object is handed out only once.
                case Lorderia.Framework.Shapes.LorderiaShapeType.Text: // 老化文本入口
                    {
                        // With no pending text there is nothing to place, and the method returns
                        // before m_bfirstDraw is touched.
                        if (m_theText2D == null)
                            return null;
                        pNewShape = m_theText2D;
                        pNewShape.PlotFinished = true;
                        HM_TTF ttf = new HM_TTF(this);
                        HM_Text2D hm_text2D = (HM_Text2D)pNewShape;
                        // The cursor position is written into ttfInfo as well as into the text
                        // object, so both hold the same insertion point before the glyphs are
                        // built.
                        ttfInfo.curPointPosition.X = curPointPosition.x;
                        ttfInfo.curPointPosition.Y = curPointPosition.y;
                        hm_text2D.setCurrentPoint(new PointF(curPointPosition.x,
                                                              curPointPosition.y));
                        Boolean bRet = false;
                        try
                        {
                            // The text object is passed by ref together with ttfInfo.strEdit and
                            // the insertion point.
                            bRet = ttf.Do_TTF_Hatch(ref hm_text2D, ttfInfo.strEdit, 
                                                       curPointPosition.x, curPointPosition.y); 
                            // On a false result the tool type is reset to None and m_theText2D is
                            // kept, so the pending text stays available.
                            if (false == bRet)
                            {
                                m_eLEType = Lorderia.Framework.Shapes.LorderiaShapeType.None;
                                return null;
                            }
                        }                     
                        catch (System.Exception ex) { MessageBox.Show(ex.ToString()); return null; }

                        // Reached only after a successful layout; the failure and exception paths
                        // have already returned and left m_theText2D set.
                        m_theText2D = null;
                    }
                    break;
                case Lorderia.Framework.Shapes.LorderiaShapeType.ELLIPSE:
                    pNewShape = new HM_Ellipse2D(this);
                    break;
                case Lorderia.Framework.Shapes.LorderiaShapeType.BCurvePath:
                    pNewShape = new HM_BCurve(this);// 样条曲线参数
                    break;
                case Lorderia.Framework.Shapes.LorderiaShapeType.BezierPath:
                    pNewShape = new HM_BezierCurve2D(this);
                    break;
                // Image and Spline create nothing here, so the method returns null for them.
                case Lorderia.Framework.Shapes.LorderiaShapeType.Image:
                    break;
                case Lorderia.Framework.Shapes.LorderiaShapeType.Spline:
                    break;
                case Lorderia.Framework.Shapes.LorderiaShapeType.TalsaRa_GridShape:
                    {
                        // The grid takes its column and row counts from the view's current
                        // gridNumberOfCol and gridNumberOfRows, so those must hold the wanted
                        // values before this tool is used.
                        pNewShape = new HM_Grid(this);
                        ((HM_Grid)pNewShape).NumberofCloumn = gridNumberOfCol;
                        ((HM_Grid)pNewShape).NumberofROW = gridNumberOfRows;
                    }
                    break;
                case Lorderia.Framework.Shapes.LorderiaShapeType.TalsaRa_RegularPolyGon2D:
                    {
                        // The polygon copies the view's DrawType and NumberSize at creation;
                        // changing them later does not affect this shape.
                        pNewShape = new HM_RegularPolygon(this);
                        ((HM_RegularPolygon)pNewShape).DrawType = DrawType;
                        ((HM_RegularPolygon)pNewShape).NumberSide = NumberSize;
                    }
                    break;
                case Lorderia.Framework.Shapes.LorderiaShapeType.Barcode:
                    // The barcode is encoded from the barcode dialog's parameters, built with
                    // CreateBarcode, and only then given the dialog's text info, so dlgBarcodeUI
                    // must already hold the settings.
                    HM_Barcode hmBarcode = new HM_Barcode(this);
                    hmBarcode.SetEncodeData(dlgBarcodeUI.GetBarcodeParams());
                    hmBarcode.CreateBarcode();
                    hmBarcode.SetBarcodeTextInfo(dlgBarcodeUI.GetBarcodeTextInfo());
                    pNewShape = hmBarcode; 
                    break;
                case Lorderia.Framework.Shapes.LorderiaShapeType.Spiral:
                    {
                        pNewShape = new HM_SpiralLine(this);
                    }
                    break;                
                // Hatch never yields a new shape: it rewrites the fill patterns of the selected
                // shapes, records an undoable Action_Hatch and leaves the switch with pNewShape
                // still null.
                case Lorderia.Framework.Shapes.LorderiaShapeType.Hatch:
                    int iSelectEntitiesCounts = m_SelectionManager.GetSelectedEntityCount();
                    // With nothing selected there is nothing to fill.
                    if (iSelectEntitiesCounts == 0)
                    {
                        pNewShape = null;
                        return pNewShape;
                    }
                    List<HatchPattern> DataSrtuct = new List<HatchPattern>();
                    I_UI_FillForm patternDlg = new I_UI_FillForm();
                    int IRESULT = 0;

                    // Only the first selected shape is inspected; if it already carries patterns
                    // the dialog opens preloaded with them and with argument 0, otherwise empty
                    // with m_nHatchType.
                    Lorderia.Framework.Shapes.LorderiaShape pShape = m_SelectionManager.GetSelectedEntityList()[0];
                    if (pShape != null && pShape.PatternDataList.Count != 0)
                    {
                        for (int i = 0; i < pShape.PatternDataList.Count; i++)
                        {
                            patternDlg.PatternList.Add(pShape.PatternDataList[i]);
                        }// 显示之前图元已有数据
                        IRESULT = patternDlg.ShowDialog(0);
                    }
                    else
                    {
                        IRESULT = patternDlg.ShowDialog(m_nHatchType);
                    }

                    // A dialog result of 1 ends the command here, before any shape or undo state
                    // is touched.
                    if (IRESULT == 1)
                    {
                        pNewShape = null;
                        return pNewShape;
                    }
                    //增加 
                    HM_BLL_Action.Action_Hatch act_hatch = new Action_Hatch();
                    act_hatch.SetView(this);
                    // The old state has to be captured before the pattern lists below are
                    // rewritten, or the action would hold the new patterns on both sides.
                    act_hatch.SetOldState(m_SelectionManager.GetSelectedEntityList());                    
                    
                    DataSrtuct = patternDlg.PatternList; //保存数据                    
                    List<Lorderia.Framework.Shapes.LorderiaShape> etylist = m_SelectionManager.GetSelectedEntityList();
                    // Every selected shape, not just the first, gets the dialog's whole pattern
                    // list: its own list is cleared first so patterns are replaced rather than
                    // appended, and IsCalHatchDate is set true on it.
                    foreach (Lorderia.Framework.Shapes.LorderiaShape shape in etylist)
                    {
                        Lorderia.Framework.Shapes.LorderiaShape etyShape = shape;
                        etyShape.PatternDataList.Clear();
                        for (int i = 0; i < DataSrtuct.Count; i++)
                        {
                            etyShape.PatternDataList.Add(DataSrtuct[i]); // 保存新数据到图元，供重绘制使用                            
                        }
                        etyShape.IsCalHatchDate = true;
                    } 
                                
                    // Captured after the rewrite so the action holds both the before and after
                    // state.
                    act_hatch.SetNewState(m_SelectionManager.GetSelectedEntityList());      
                                     
                    Action_Base Action_hatch = act_hatch;
                    Action_hatch.SetView(this);
                    // The undo stack has changed, so the redo and undo menu states are re-sent
                    // through m_ChangeRedoUndoDisplayState.
                    m_ActionManager.AddAction(ref Action_hatch);

                    // 更新菜单
                    bool bIsAbleToRedo = m_ActionManager.IsAbleToRedo();
                    // The redo/undo flags are read after AddAction, so the event reports the stack
                    // including this hatch.
                    bool bIsAbleToUndo = m_ActionManager.IsAbleToUndo();
                    RedoUndoDisplayStateEventArgs args = new RedoUndoDisplayStateEventArgs(bIsAbleToRedo, bIsAbleToUndo);
                    m_ChangeRedoUndoDisplayState.Invoke(this, args);
                    break;
                // Group moves the selected shapes into a new HM_Group: each shape is added to the
                // group and removed from every layer list that holds it.
                case Lorderia.Framework.Shapes.LorderiaShapeType.Group:
                    List<Lorderia.Framework.Shapes.LorderiaShape> groupShapeList = m_SelectionManager.GetSelectedEntityList();
                    HM_Group newGroupEty = new HM_Group(this);
                    IList<Lorderia.Framework.Shapes.LorderiaLayer> layerList = m_core.GetEntityDocument().GetObjectList(LORDERIA.ObjectLibrary.EN_ListType.LAYER);
                    // The group and layer list are fetched before this check; with an empty
                    // selection they are dropped and null is returned.
                    if (groupShapeList.Count == 0)
                        return null;
                    foreach (Lorderia.Framework.Shapes.LorderiaShape currentShape in groupShapeList)
                    {
                        Lorderia.Framework.Shapes.LorderiaShape etyShape = currentShape;
                        newGroupEty.AddShapes(etyShape);
                        foreach (Lorderia.Framework.Shapes.LorderiaLayer layer in layerList)
                        {
                            Lorderia.Framework.Shapes.LorderiaLayer item = layer;
                            if (item.ShapeList.Contains(etyShape))
                            {
                                item.ShapeList.Remove(etyShape);
                            }
                        }
                    }
                    newGroupEty.ShapeType = Lorderia.Framework.Shapes.LorderiaShapeType.Group;
                    HM_Group hm_newGroupEty = newGroupEty;
                    hm_newGroupEty.separateShape();
                    // Listeners are told the member shapes were deleted, since they have left the
                    // layers, and the selection is cleared; the group itself is not put into a
                    // layer here.
                    ActionEventArgs temp_args = new ActionEventArgs(groupShapeList, EActionType.DeleteShape);
                    m_ObjectAction.Invoke(this, temp_args);
                    m_SelectionManager.SelectedEntityListClear();
                    pNewShape = newGroupEty;    // for drawing when mouse up 
                    break;
                // Combine follows the same steps as Group with two differences: each member is
                // recoloured to the current layer's ColorRGB before it is added, and the container
                // is marked plot-finished.
                case Lorderia.Framework.Shapes.LorderiaShapeType.Combina:// combina
                    List<Lorderia.Framework.Shapes.LorderiaShape> combinaShapeList = m_SelectionManager.GetSelectedEntityList();
                    HM_Combina newCombinaEty = new HM_Combina(this);
                    IList<Lorderia.Framework.Shapes.LorderiaLayer> combInlayerList = m_core.GetEntityDocument().GetObjectList(LORDERIA.ObjectLibrary.EN_ListType.LAYER);
                    // As with Group, an empty selection returns null after the container was
                    // already created.
                    if (combinaShapeList.Count == 0)
                        return null;
                    foreach (Lorderia.Framework.Shapes.LorderiaShape currentShape in combinaShapeList)
                    {
                        Lorderia.Framework.Shapes.LorderiaShape etyShape = currentShape;
                        // 赋值当层颜色
                        etyShape.ColorRGB = m_core.GetCurrentLayer().ColorRGB;
                        newCombinaEty.AddShapes(etyShape);
                        foreach (Lorderia.Framework.Shapes.LorderiaLayer layer in combInlayerList)
                        {
                            Lorderia.Framework.Shapes.LorderiaLayer item = layer;
                            if (item.ShapeList.Contains(etyShape))
                            {
                                item.ShapeList.Remove(etyShape);
                            }
                        }
                    }
                    newCombinaEty.setPlotFinished(true);
                    newCombinaEty.ShapeType = Lorderia.Framework.Shapes.LorderiaShapeType.Combina; 
                    HM_Combina hm_newCombinaEty = newCombinaEty;
                    hm_newCombinaEty.separateShape();
                    ActionEventArgs tempcombina_args = new ActionEventArgs(combinaShapeList, EActionType.DeleteShape);
                    m_ObjectAction.Invoke(this, tempcombina_args);
                    m_SelectionManager.SelectedEntityListClear();
                    pNewShape = newCombinaEty;    // for drawing when mouse up 
                    break;
                // The timer and I/O shapes need no setup beyond the view reference.
                case Lorderia.Framework.Shapes.LorderiaShapeType.TalsaRa_Timer:// 定时器
                       pNewShape = new HM_Timer(this);
                       break;
                case Lorderia.Framework.Shapes.LorderiaShapeType.TalsaRa_IO_Input:// 输入接口
                       pNewShape = new HM_IO_Input(this);
                       break;
                case Lorderia.Framework.Shapes.LorderiaShapeType.TalsaRa_IO_Output:// 输出接口
                      pNewShape = new HM_IO_Output(this);
                      break;
            }
            // Enable is set only on a real shape; null results pass through untouched.
            if (pNewShape != null)
            {
                pNewShape.Enable = true;
            }
            // Reached by every branch that breaks, including Hatch with its null result.
            m_bfirstDraw = true;
            return pNewShape;
        }


        #region 平面第二功能菜单函数
        /// <summary>
        /// Deletes according to the edit mode: in point-edit mode it removes the chosen control
        /// points, in paste mode it deletes the originals saved when the copy was made, and
        /// otherwise it deletes the selected shapes; each deleting path records an undo action.
        /// </summary>
        public void SetTool_Del()
        {
            // Point edit gathers all entities into one list and passes that same list as both old
            // and new state around DeleteControlPointEdit. This path returns early, so it skips
            // the menu, mode and repaint updates below and raises no redo/undo event.
            if (m_eEditMode == EEditMode.PointEdit)
            {
                List<Lorderia.Framework.Shapes.LorderiaShape> entitiesBeforePasted = new List<Lorderia.Framework.Shapes.LorderiaShape>();
                m_core.GetAllEntities(ref entitiesBeforePasted);

                HM_BLL_Action.Action_EditEx act_edit = new Action_EditEx();
                act_edit.SetView(this);
                act_edit.SetOldState(entitiesBeforePasted);
                m_core.DeleteControlPointEdit();
                act_edit.SetNewState(entitiesBeforePasted);

                HM_BLL_Action.Action_Base action = act_edit;
                m_ActionManager.AddAction(ref action);
                return;
            }

            #region 点击多次删除按钮时，仍然可响应删除操作
            // Runs before the paste and normal checks, so both paths start from a fresh click
            // sequence.
            m_nMouseClickCounter = 0;
            #endregion
            // In paste mode the shapes deleted are m_lstEntitiesBeforeCopy, the originals recorded
            // by SetTool_Copy, not the floating pasted copies; afterwards the paste lists are
            // cleared and the mode falls back to Default.
            if (m_eEditMode == EEditMode.Paste)
            {
                if (m_SelectionManager.m_lstEntitiesBeforeCopy.Count > 0)
                {
                    List<Lorderia.Framework.Shapes.LorderiaShape> etyList = m_SelectionManager.GetBeforeCopyEntityList();
                    IList<Lorderia.Framework.Shapes.LorderiaLayer> layerList = GetCore().Get_Layers();
                    // With no layers the method returns before clearing any list, so the paste
                    // state remains.
                    if (!(layerList.Count > 0))
                        return;
                    // Here the undo action and events come before the shapes leave their layers,
                    // the reverse of the order on the normal path below.
                    HM_BLL_Action.Action_Base deleteAction = new Action_Delete(etyList);
                    deleteAction.SetView(this);
                    m_ActionManager.AddAction(ref deleteAction);

                    bool IsAbleToRedo = m_ActionManager.IsAbleToRedo();
                    bool IsAbleToUndo = m_ActionManager.IsAbleToUndo();
                    RedoUndoDisplayStateEventArgs args = new RedoUndoDisplayStateEventArgs(IsAbleToRedo, IsAbleToUndo);
                    m_ChangeRedoUndoDisplayState.Invoke(this, args);

                    ActionEventArgs actionArgs = new ActionEventArgs(etyList, EActionType.DeleteShape);
                    m_ObjectAction.Invoke(this, actionArgs);
                    PropertyEventArgs propertyArgs = new PropertyEventArgs(null, true, true);
                    objectSelected.Invoke(this, propertyArgs);

                    //修改40层相关bug,处理在删除对象后,对象的层数未更新引起的一系列问题
                    for (int n = 0; n < etyList.Count; n++)
                    {
                        // Matching is by GetID, not by reference, and in each layer only the first
                        // shape with that ID is removed before the inner loop breaks. Example: two
                        // shapes and three layers give up to six scans, each stopping at its first
                        // hit.
                        foreach (Lorderia.Framework.Shapes.LorderiaLayer layer in layerList)
                        {
                            for (int m = 0; m < layer.shapeList.Count; m++)
                            {
                                if (etyList[n].GetID() == layer.shapeList[m].GetID())
                                {
                                    layer.shapeList.RemoveAt(m);
                                    break;
                                }
                            }
                        }
                    }
                }
                // 清除编辑列表
                m_SelectionManager.SelectedEntityListClear();
                m_SelectionManager.ClearEditingEntityList();
                m_SelectionManager.ClearCopyEntityList();
                // 图形显示更改模式
                EditMode = EEditMode.Default;
                // 菜单属性
                m_operate_mode = Operater_Mode.Delete;
                Context_MenuDisPlay_Judge(m_operate_mode);
                return;
            }
            // Normal delete: listeners are notified first, then the shapes are removed by
            // reference from every layer that holds them, then the undo action is recorded and the
            // layer indexes renumbered.
            if (m_SelectionManager.GetSelectedEntityCount() > 0)
            {
                List<Lorderia.Framework.Shapes.LorderiaShape> etyList = m_SelectionManager.GetSelectedEntityList();
                IList<Lorderia.Framework.Shapes.LorderiaLayer> layerList = GetCore().Get_Layers();
                // Returns before the selection is cleared when the document has no layers.
                if (!(layerList.Count > 0))
                    return;

                ActionEventArgs actionArgs = new ActionEventArgs(etyList, EActionType.DeleteShape);
                m_ObjectAction.Invoke(this, actionArgs);
                PropertyEventArgs propertyArgs = new PropertyEventArgs(null, true, true);
                objectSelected.Invoke(this, propertyArgs);

                foreach (Lorderia.Framework.Shapes.LorderiaShape currentEty in etyList)
                {
                    Lorderia.Framework.Shapes.LorderiaShape item = currentEty;
                    foreach (Lorderia.Framework.Shapes.LorderiaLayer layer in layerList)
                    {
                        if (layer.ShapeList.Contains(item))
                        {
                            layer.ShapeList.Remove(item);
                        }
                    }
                }
                HM_BLL_Action.Action_Base deleteAction = new Action_Delete(etyList);
                deleteAction.SetView(this);
                m_ActionManager.AddAction(ref deleteAction);

                bool IsAbleToRedo = m_ActionManager.IsAbleToRedo();
                bool IsAbleToUndo = m_ActionManager.IsAbleToUndo();
                RedoUndoDisplayStateEventArgs args = new RedoUndoDisplayStateEventArgs(IsAbleToRedo, IsAbleToUndo);
                m_ChangeRedoUndoDisplayState.Invoke(this, args);

                // Has to follow the removals so the remaining shapes close the gaps left behind.
                RefreshIndex();                 // 更新图层中的今后排序
            }

            // 清除编辑列表
            m_SelectionManager.SelectedEntityListClear();
            // 图形显示更改模式
            EditMode = EEditMode.Default;
            // 菜单属性
            m_operate_mode = Operater_Mode.Delete;
            Context_MenuDisPlay_Judge(m_operate_mode);
            // Repaint is requested even when nothing was selected, after the selection and mode
            // reset.
            this.Invalidate();
        }

        /// <summary>
        /// Renumbers m_shapeIndexWithinLayer to each shape's position in its layer list. Example: a
        /// layer holding A, B, C that loses B ends with A at 0 and C at 1.
        /// </summary>
        public void RefreshIndex()
        {
            IList<Lorderia.Framework.Shapes.LorderiaLayer> layers = m_core.Get_Layers();
            for (int i = 0; i < layers.Count; i++)
            {
                for (int j = 0; j < layers[i].ShapeList.Count; j++)
                {
                    layers[i].ShapeList[j].m_shapeIndexWithinLayer = j;
                }
            }
        }

        /// <summary>
        /// Starts placing the clipboard: the copy list's shapes, or clones of them, become the new
        /// copy, bound-selection and editing entries, and the view switches to Paste mode with
        /// m_nMouseClickCounter at 1. With an empty copy list it returns to the select tool
        /// instead.
        /// </summary>
        public void SetTool_Paste()
        {
            #region 点击多次删除按钮时，仍然可响应删除操作
            m_nMouseClickCounter = 0;
            #endregion
            this.Cursor = System.Windows.Forms.Cursors.Default;
            if (m_SelectionManager.GetCopyEntityCount() > 0)
            {
                List<Lorderia.Framework.Shapes.LorderiaShape> lst = m_SelectionManager.GetCopyEntitiesList();
                List<Lorderia.Framework.Shapes.LorderiaShape> tmplst = new List<Lorderia.Framework.Shapes.LorderiaShape>();

                // pasteCount wraps to 0 at Int64.MaxValue before it is incremented, the same way
                // SetTool_Copy wraps copyCount.
                if (pasteCount == Int64.MaxValue)
                    pasteCount = 0;
                pasteCount++;

                // The references are saved in tmplst because the copy list they come from is
                // emptied on the next lines.
                tmplst.AddRange(m_SelectionManager.GetCopyEntitiesList());
                m_SelectionManager.SelectedEntityListClear();       // 清空选择对象列表
                m_SelectionManager.GetCopyEntitiesList().Clear();   // 清除原先复制列表
                m_SelectionManager.GetEditingEntityList().Clear();  // 清除编辑列表
                for (int i = 0; i < tmplst.Count; i++)
                {
                    Lorderia.Framework.Shapes.LorderiaShape etyShape;
                    // Only the first paste after a copy reuses the clones SetTool_Copy made; later
                    // pastes clone the shapes the previous paste left in the copy list, so each
                    // paste gets its own instances. Example: copy turns copyCount 3 into
                    // pasteCount 3 and copyCount 4; the first paste raises pasteCount to 4, equal,
                    // so stored shapes are used; the second raises it to 5 and clones.
                    if (copyCount == pasteCount)
                    {
                        etyShape = tmplst[i];
                    }
                    else
                    {
                        etyShape = tmplst[i].Clone();
                    }
                    
                    etyShape.bDrawTempGraph = false;
                    // The same instance goes into the copy, bound-selection and editing lists, so
                    // the next paste starts from these shapes.
                    m_SelectionManager.AddCopyEntity(ref etyShape);
                    m_SelectionManager.AddBoundSelectEntity(ref etyShape);  // 重新加入要编辑的图形
                    m_SelectionManager.AddEditingEntity(ref etyShape);
                }
                m_SelectionManager.RefreshBounds();             // 刷新选择的图元的界线
                EditMode = EEditMode.Paste;
                // Paste editing is started only when the selection is non-empty after the
                // bound-selection additions.
                if (m_SelectionManager.GetSelectedEntityCount() > 0)
                    m_SelectionManager.Edit_StartForPaste(5, new LORDERIA.ObjectLibrary.PointVal_t(0f, 0f), -1);
                m_nMouseClickCounter = 1;                       // 为第二次点击操作指定初始条件
                m_operate_mode = Operater_Mode.Paste;
                Context_MenuDisPlay_Judge(m_operate_mode);
            }
            else
            {
                // With an empty clipboard the tool falls back to selection and clears the
                // temporary drawing flag of each selected shape before emptying the selection.
                SetTool_Select();   //回退到选择模式
                // 取消图元的工具栏显示
                foreach (Lorderia.Framework.Shapes.LorderiaShape shape in m_SelectionManager.GetSelectedEntityList())
                {
                    shape.bDrawTempGraph = false;
                }
                m_SelectionManager.SelectedEntityListClear();
            }           
		}

        // 粘贴完成之后向核心添加图元
        public void SetTool_PasteFinished(double fDeltaX, double fDeltaY)
         {
            // Commits the pasted shapes: each copy-list shape is added to the core, one
            // Action_Create covers them all, listeners get AddShape, and the selection is replaced
            // by the pasted shapes. The copy list keeps these instances, so the next SetTool_Paste
            // clones them instead of reusing them.
            if (m_SelectionManager.GetCopyEntityCount() > 0)
            {
                List<Lorderia.Framework.Shapes.LorderiaShape> copyShapeList = m_SelectionManager.GetCopyEntitiesList();

                int i = 0;
                for (; i < copyShapeList.Count; i++)
                {
                    Lorderia.Framework.Shapes.LorderiaShape etyShape = copyShapeList[i];
                    m_core.AddNewEntity(ref etyShape);
                }
                EditMode = EEditMode.Default;   // 状态变成默认状态，以免操作不延续??
                HM_BLL_Action.Action_Base act = new Action_Create(copyShapeList);
                act.SetView(this);
                m_ActionManager.AddAction(ref act);
                ActionEventArgs args = new ActionEventArgs(copyShapeList, EActionType.AddShape);
                m_ObjectAction.Invoke(this, args);
                m_SelectionManager.SelectedEntityListClear();
                foreach (Lorderia.Framework.Shapes.LorderiaShape shape in copyShapeList)
                {
                    Lorderia.Framework.Shapes.LorderiaShape etyShape = shape;
                    m_SelectionManager.AddSelectedEntity(ref etyShape);
                }
                m_SelectionManager.ClearEditingEntityList();
            }
            // The editing list and Default mode are reset even when the copy list was empty.
            m_SelectionManager.GetEditingEntityList().Clear();
            EditMode = EEditMode.Default;   // 状态变成默认状态，以免操作不延续??
        }

        /// <summary>
        /// Cut removes the selected originals from the layers, records an Action_Delete and then
        /// puts those same instances, not clones, into the copy list. copyCount and pasteCount are
        /// left as they were, so whether the next paste clones them depends on the last copy.
        /// </summary>
        public void SetTool_Cut()
        {
            #region 点击多次删除按钮时，仍然可响应删除操作
            m_nMouseClickCounter = 0;
            #endregion
            this.Cursor = System.Windows.Forms.Cursors.Default;
            if (m_SelectionManager.GetSelectedEntityCount() > 0)
            {
                List<Lorderia.Framework.Shapes.LorderiaShape> lst = m_SelectionManager.GetSelectedEntityList();
                // lst2 keeps its own references to the cut shapes so the copy list can be refilled
                // after the selection, copy and editing lists are cleared below.
                System.Collections.ArrayList lst2 = new System.Collections.ArrayList();
                // 保存copy用的图像
                for (int i = 0; i < lst.Count; i++)
                {
                    lst[i].bDrawTempGraph = false;
                    Lorderia.Framework.Shapes.LorderiaShape etyShape = lst[i];
                    lst2.Add(etyShape);
                }

                IList<Lorderia.Framework.Shapes.LorderiaLayer> layerList = GetCore().Get_Layers();
                // No layers means no cut at all, and the selection stays.
                if (!(layerList.Count > 0))
                    return;
                for (int i = 0; i < lst.Count; i++)
                {
                    foreach (Lorderia.Framework.Shapes.LorderiaLayer layer in layerList)
                    {
                        // Shapes are matched by GetID here, as in the paste-mode delete, not by
                        // reference.
                        for (int j = 0; j < layer.shapeList.Count; j++)
                        {
                            if (lst[i].GetID() == layer.shapeList[j].GetID())
                            {
                                layer.shapeList.RemoveAt(j);
                            }
                        }
                    }
                }

                HM_BLL_Action.Action_Base deleteAction = new Action_Delete(lst);
                deleteAction.SetView(this);
                m_ActionManager.AddAction(ref deleteAction);

                ActionEventArgs args = new ActionEventArgs(lst, EActionType.DeleteShape);
                m_ObjectAction.Invoke(this, args);

                bool IsAbleToRedo = m_ActionManager.IsAbleToRedo();
                bool IsAbleToUndo = m_ActionManager.IsAbleToUndo();
                RedoUndoDisplayStateEventArgs redoUndoArgs = new RedoUndoDisplayStateEventArgs(IsAbleToRedo, IsAbleToUndo);
                m_ChangeRedoUndoDisplayState.Invoke(this, redoUndoArgs);
                PropertyEventArgs propertyArgs = new PropertyEventArgs(null, true, true);
                objectSelected.Invoke(this, propertyArgs);
                // The lists are cleared only after the events, which were raised with lst.
                m_SelectionManager.GetSelectedEntityList().Clear();
                m_SelectionManager.GetCopyEntitiesList().Clear();
                m_SelectionManager.GetEditingEntityList().Clear();
                int k = 0;
                for (; k < lst2.Count; k++)
                {
                    Lorderia.Framework.Shapes.LorderiaShape etyShape = (Lorderia.Framework.Shapes.LorderiaShape)lst2[k];
                    m_SelectionManager.AddCopyEntity(ref etyShape);
                }
                m_SelectionManager.SelectedEntityListClear();
                EditMode = EEditMode.Default;
                this.Refresh();
                m_operate_mode = Operater_Mode.Cut;
                Context_MenuDisPlay_Judge(m_operate_mode);
            }
            // Logged whether or not anything was selected.
            Console.WriteLine("Cut...");
        }

        /// <summary>
        /// Copy stores clones of the selection in the copy list and the originals in
        /// m_lstEntitiesBeforeCopy, which SetTool_Del uses in paste mode; the document itself is
        /// not changed and no undo action is recorded.
        /// </summary>
        public void SetTool_Copy()
        {
            #region 点击多次删除按钮时，仍然可响应删除操作
            m_nMouseClickCounter = 0;
            #endregion
            this.Cursor = System.Windows.Forms.Cursors.Default;
            if (m_SelectionManager.GetSelectedEntityCount() > 0)
            {
                if (copyCount == Int64.MaxValue)
                    copyCount = 0;

                // Setting pasteCount to the old copyCount before incrementing leaves it one
                // behind, which makes the next SetTool_Paste reuse these clones instead of cloning
                // again.
                pasteCount = copyCount;
                copyCount++;
                
                List<Lorderia.Framework.Shapes.LorderiaShape> lst = m_SelectionManager.GetSelectedEntityList();
                System.Collections.ArrayList lst2 = new System.Collections.ArrayList();
                // 保存copy用的图像
                m_SelectionManager.m_lstEntitiesBeforeCopy.Clear();
                for (int i = 0; i < lst.Count; i++)
                {
                    lst[i].bDrawTempGraph = false;
                    Lorderia.Framework.Shapes.LorderiaShape etyShape = lst[i].Clone();
                    lst2.Add(etyShape);
                    m_SelectionManager.m_lstEntitiesBeforeCopy.Add(lst[i]);
                }
                m_SelectionManager.GetCopyEntitiesList().Clear();
                m_SelectionManager.GetEditingEntityList().Clear();  // 清除编辑列表
                int j = 0;
                for (; j < lst2.Count; j++)
                {
                    Lorderia.Framework.Shapes.LorderiaShape etyShape = (Lorderia.Framework.Shapes.LorderiaShape)lst2[j];
                    m_SelectionManager.AddCopyEntity(ref etyShape);
                }
                EditMode = EEditMode.Default;
                m_operate_mode = Operater_Mode.Copy;
                Context_MenuDisPlay_Judge(m_operate_mode);
            }
        }

        // 复制完成之后向核心添加图元
        public void SetTool_CopyFinished(double fDeltaX, double fDeltaY)
        {
            #region 点击多次删除按钮时，仍然可响应删除操作
            m_nMouseClickCounter = 0;
            #endregion
            // Adds every copy-list shape to the core after ending its edit and tells listeners
            // with AddShape; unlike SetTool_PasteFinished it records no undo action and leaves the
            // selection untouched.
            if (m_SelectionManager.GetCopyEntitiesList().Count > 0)
            {
                List<Lorderia.Framework.Shapes.LorderiaShape> lst = m_SelectionManager.GetCopyEntitiesList();
                int i = 0;
                for (; i < lst.Count; i++)
                {
                    Lorderia.Framework.Shapes.LorderiaShape etyShape = lst[i];
                    etyShape.Edit_End();
                    m_core.AddNewEntity(ref etyShape);
                }
                ActionEventArgs args = new ActionEventArgs(lst, EActionType.AddShape);
                m_ObjectAction.Invoke(this, args);
                m_SelectionManager.ClearEditingEntityList();
            }
            m_SelectionManager.GetEditingEntityList().Clear();  // 清除编辑列表
            // Editing list and Default mode are reset even when the copy list was empty.
            EditMode = EEditMode.Default;   // 状态变成默认状态，以免操作不延续??
        }

        /// <summary>
        /// Duplicates the selection at a new location as one undoable step: the Action_Group
        /// records the layers before and after, the clones are placed with SetNewLocation and
        /// handed one by one to _SetTool_ExplodeFinished, then AddShape, selection and SelectShape
        /// events follow.
        /// </summary>
        public void SetTool_CopyAgain(float locationX, float locationY, bool IsAbs)
        {
            List<Lorderia.Framework.Shapes.LorderiaShape> groupShapeList = new List<Lorderia.Framework.Shapes.LorderiaShape>();
            // The action is constructed with groupShapeList while it is still empty; the clones
            // are added to that same list object further down.
            HM_BLL_Action.Action_Group act_group = new Action_Group(groupShapeList);
            act_group.m_bDrawEnable = false;
            act_group.SetView(this);
            // Old layer state is taken before the empty-selection check, so an early return just
            // drops the unused action.
            act_group.SetOldState(m_core.Get_Layers());
            act_group.setNeedDeleteOldShapes(true);

            List<Lorderia.Framework.Shapes.LorderiaShape> currentShapeList = m_SelectionManager.GetSelectedEntityList();
            if (currentShapeList.Count == 0)
                return;

            foreach (Lorderia.Framework.Shapes.LorderiaShape currentShape in currentShapeList)
            {
                Lorderia.Framework.Shapes.LorderiaShape etyShape = currentShape;
                Lorderia.Framework.Shapes.LorderiaShape groupShape = etyShape.Clone();
                // Each clone is marked selected, and locationX, locationY and IsAbs are passed
                // straight to its SetNewLocation.
                groupShape.bSelect = true;
                groupShape.SetNewLocation(locationX, locationY, IsAbs);
                groupShapeList.Add(groupShape);
            }

            // The selection is emptied before the clones are processed, so the selection read
            // afterwards for the events is whatever _SetTool_ExplodeFinished leaves in it.
            m_SelectionManager.SelectedEntityListClear();
            foreach (Lorderia.Framework.Shapes.LorderiaShape currentShape in groupShapeList)
            {
                Lorderia.Framework.Shapes.LorderiaShape etyShape = currentShape;
                _SetTool_ExplodeFinished(etyShape);
            }

            // New layer state is taken after every clone has been processed, so the action spans
            // the whole duplication.
            act_group.SetNewState(m_core.Get_Layers());
            Action_Base action_group = act_group;
            action_group.m_bDrawEnable = false;
            action_group.SetView(this);
            GetActionManager().AddAction(ref action_group);

            ActionEventArgs args = new ActionEventArgs(groupShapeList, EActionType.AddShape);
            m_ObjectAction.Invoke(this, args);

            m_SelectionManager.RefreshBounds();

            PropertyEventArgs propertyArgs = new PropertyEventArgs(m_SelectionManager.GetSelectedEntityList(), true, true);
            objectSelected.Invoke(this, propertyArgs);
            // The SelectShape event is skipped at 10000 or more clones; objectSelected above still
            // fires for any count.
            if (groupShapeList.Count < 10000)    // 修正在开启图形及工具条选择选项时，图形出现生成缓慢的问题
            {
                ActionEventArgs actionArgs = new ActionEventArgs(m_SelectionManager.GetSelectedEntityList(), EActionType.SelectShape);
                m_ObjectAction.Invoke(this, actionArgs);
            }
            // bExplodeEnd, UnlockCurrectImage and the memory clear close the command in this
            // order.
            bExplodeEnd = true;
            UnlockCurrectImage();
            GlobalManager.GC_Collect.ClearMemory();
        }
        #endregion

        #region 填充方法实现
        /// <summary>
        /// Picks the alignment reference: the last shape in the list that is not a Hatch, scanning
        /// from the end. Example: [A, B, H] with H a hatch gives B; an empty list or one of only
        /// hatches gives null.
        /// </summary>
        private Lorderia.Framework.Shapes.LorderiaShape ProcessHatchAlign(List<Lorderia.Framework.Shapes.LorderiaShape> etyList)
        {
            Lorderia.Framework.Shapes.LorderiaShape etyShape = null;
            int shapeCounts = etyList.Count;

            /* 由于填充需要依赖基体图形，故填充图形不作为主体被检测 */ 
            for (int i = shapeCounts - 1; i > -1; i--)
            {
                if (etyList[i].ShapeType != Lorderia.Framework.Shapes.LorderiaShapeType.Hatch)
                    return etyList[i];
            }

            return etyShape;
        }

        /// <summary>
        /// Writes the union bounding box of the list into the four ref values: the first shape
        /// seeds them, then each shape widens them with the smaller left and bottom and the larger
        /// right and top, so top is the larger y. The list must not be empty, since shapeList[0] is
        /// read first. Example: (0,10,5,0) and (-2,4,8,1) as left, right, top, bottom give
        /// (-2,10,8,0).
        /// </summary>
        private void RefreshBounds(List<Lorderia.Framework.Shapes.LorderiaShape> shapeList, 
                                   ref double fLeftBound, ref double fRightBound, ref double fTopBound, ref double fBottomBound)
        {
            double lp, rp, tp, bp;
            lp = rp = tp = bp = 0;
            Lorderia.Framework.Shapes.LorderiaShape etyShape = shapeList[0];
            etyShape.FindBounds(ref fLeftBound, ref fRightBound, ref fTopBound, ref fBottomBound);
            foreach (Lorderia.Framework.Shapes.LorderiaShape shape in shapeList)
            {
                shape.FindBounds(ref lp, ref rp, ref tp, ref bp);
                fLeftBound = lp < fLeftBound ? lp : fLeftBound;
                fRightBound = rp > fRightBound ? rp : fRightBound;
                fTopBound = tp > fTopBound ? tp : fTopBound;
                fBottomBound = bp < fBottomBound ? bp : fBottomBound;
            }
        }
        #endregion
        /// <summary>
        /// Moves each selected shape so its edge or centre matches the union bounding box of the
        /// whole selection, all inside one Action_EditEx so a single undo restores every shape.
        /// </summary>
        public void SetTool_Align(ENUM_HM_EntityAlignmentType eAlignmentType)
        {
            if (m_SelectionManager.GetSelectedEntityCount() > 0)
            {
                Lorderia.Framework.Shapes.LorderiaShape etyShape = m_SelectionManager.GetCurrentEntity();
                List<Lorderia.Framework.Shapes.LorderiaShape> etyList = m_SelectionManager.GetSelectedEntityList();

                List<SizeF_t> listSizeF = new List<SizeF_t>();
                //默认对齐图形为最上层的图形
                etyShape = ProcessHatchAlign(etyList);
                HM_BLL_Action.Action_EditEx act_group = new Action_EditEx();
                act_group.SetView(this);
                // Old state is taken before any shape is panned.
                act_group.SetOldState(etyList);

                double fLeftBound, fRightBound, fTopBound, fBottomBound;
                fLeftBound = fRightBound = fTopBound = fBottomBound = 0;
                RefreshBounds(etyList, 
                            ref fLeftBound, ref fRightBound, ref fTopBound, ref fBottomBound); // 获取全部的边界

                if (etyShape != null && etyList != null)
                {
                    for (int i = 0; i < etyList.Count; i++)
                    {
                        double fDeltaX = 0;
                        double fDeltaY = 0;
                        double fLeft, fRight, fTop, fBottom;
                        fLeft = fRight = fTop = fBottom = 0;
                        etyList[i].FindBounds(ref fLeft, ref fRight, ref fTop, ref fBottom);

                        // Each case pans only along the axes it names. Example: union box left -2,
                        // right 10, top 8, bottom 0 and a shape spanning 0..2 by 0..2: Left gives
                        // dx -2, Top gives dy 6, VHCenter gives (4-1, 4-1) = (3, 3).
                        switch (eAlignmentType)
                        {
                            case ENUM_HM_EntityAlignmentType.ENUM_HM_EntityAlignmentType_Left:
                                fDeltaX = fLeftBound - fLeft;
                                fDeltaY = 0;
                                break;
                            case ENUM_HM_EntityAlignmentType.ENUM_HM_EntityAlignmentType_Right:
                                fDeltaX = fRightBound - fRight;
                                fDeltaY = 0;
                                break;
                            case ENUM_HM_EntityAlignmentType.ENUM_HM_EntityAlignmentType_Top:
                                fDeltaX = 0;
                                fDeltaY = fTopBound - fTop;
                                break;
                            case ENUM_HM_EntityAlignmentType.ENUM_HM_EntityAlignmentType_Bottom:
                                fDeltaX = 0;
                                fDeltaY = fBottomBound - fBottom;
                                break;
                            // HorCenter changes only y, lining up the vertical midpoints;
                            // VerCenter below changes only x.
                            case ENUM_HM_EntityAlignmentType.ENUM_HM_EntityAlignmentType_HorCenter:
                                fDeltaX = 0;
                                fDeltaY = (fTopBound + fBottomBound) / 2 - (fTop + fBottom) / 2;
                                break;
                            case ENUM_HM_EntityAlignmentType.ENUM_HM_EntityAlignmentType_VerCenter:
                                fDeltaX = (fLeftBound + fRightBound) / 2 - (fLeft + fRight) / 2;
                                fDeltaY = 0;
                                break;
                            case ENUM_HM_EntityAlignmentType.ENUM_HM_EntityAlignmentType_VHCenter:
                                fDeltaX = (fLeftBound + fRightBound) / 2 - (fLeft + fRight) / 2;
                                fDeltaY = (fTopBound + fBottomBound) / 2 - (fTop + fBottom) / 2;
                                break;
                        }
                        // 改变相对位置并保存到动作链
                        etyList[i].Edit_Start();
                        etyList[i].Edit_DoPan(fDeltaX, fDeltaY);
                        etyList[i].Edit_End();
                        // The applied offsets are gathered in listSizeF in selection order.
                        SizeF_t sz = new SizeF_t();
                        sz.cx = (float)fDeltaX;
                        sz.cy = (float)fDeltaY;
                        listSizeF.Add(sz);
                    }
                    // 更新边界框
                    m_SelectionManager.RefreshBounds();
                    // 完成动作更新
                    act_group.SetNewState(etyList);
                    HM_BLL_Action.Action_Base act = act_group;
                    act.SetView(this);
                    m_ActionManager.AddAction(ref act);
                    // The flags are read after AddAction so the menu reflects the alignment just
                    // recorded.
                    bool IsAbleToRedo = m_ActionManager.IsAbleToRedo();
                    bool IsAbleToUndo = m_ActionManager.IsAbleToUndo();
                    RedoUndoDisplayStateEventArgs args = new RedoUndoDisplayStateEventArgs(IsAbleToRedo, IsAbleToUndo);
                    m_ChangeRedoUndoDisplayState.Invoke(this, args);
                }
            }
        }
    }
}
