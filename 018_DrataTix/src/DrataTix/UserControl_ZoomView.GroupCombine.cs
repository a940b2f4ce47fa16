/*
 * Carries out grouping, ungrouping and combining of the shapes selected in this zoom view, plus
 * helpers that rebuild exploded polylines as rectangles, circles or ellipses, and a move-to-origin
 * command. Most edit commands follow the same sequence. They read the selection from
 * m_SelectionManager and snapshot the layers into an Action_Array with SetOldState before changing
 * anything. They then change the layer shape lists through m_core, raise m_ObjectAction so
 * listeners see deletes and adds, and finally call SetNewState and push the action for undo. Both
 * ungroup commands delegate to ExplodeGroup, which runs each member of a group's CircleList
 * through polyLineToCircle before reinserting it. The commands share view state through
 * m_curEntity, m_eEditMode, m_eLEType, m_nMouseClickCounter and m_operate_mode.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Runtime.Serialization;
using System.Windows.Forms;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Shapes;
using Dradefen.Barcodes;
using OblaTia;
using HM_BLL_Action;

namespace DrataTix
{
    public partial class UserControl_ZoomView : System.Windows.Forms.UserControl, ISerializable
    {
        /// <summary>
        /// 组合
        /// </summary>
        public void DoGroup()
        {
            // Any exception from the steps below is shown with its full text in a message box
            // instead of reaching the caller.
            try
            {
                 // Grouping goes ahead only with at least one selected shape; otherwise the else
                 // branch resets the current entity, the selection and the edit mode.
                 if (m_SelectionManager.GetSelectedEntityCount() > 0)
                {
                    // A single selected shape of type UNKNOWN ends the command silently, before
                    // any snapshot is taken or any layer is touched.
                    foreach (LorderiaShape item in m_SelectionManager.GetSelectedEntityList())
                    {
                        if (item.ShapeType == LorderiaShapeType.UNKNOWN
                            || item.ShapeType == LorderiaShapeType.UNKNOWN
                            || item.ShapeType == LorderiaShapeType.UNKNOWN)
                        {
                            return;
                        }
                    }

                    // The undo record is seeded with the selection and the layer state captured
                    // here, before the group exists, so its old state describes the layers without
                    // the group.
                    Action_Array layersAction = new Action_Array(m_SelectionManager.GetSelectedEntityList());
                    layersAction.SetView(this);
                    layersAction.SetOldState(m_core.Get_Layers());
                    // CreateHMObject builds the group, which is then marked PlotFinished before it
                    // is handed to the core.
                    m_curEntity = CreateHMObject(LorderiaShapeType.Group);
                    m_curEntity.PlotFinished = true;
                    this.SetTool_InsertEntity(LorderiaShapeType.Group);
                    // AddNewEntity takes the entity by ref, and everything else in this block,
                    // including the undo record, runs only when it reports success.
                    if (m_curEntity != null && m_core.AddNewEntity(ref m_curEntity))
                    {
                        this.InsertTemplate(true);
                        // When the added entity is not UNKNOWN, it becomes the only selected
                        // shape; otherwise the selection is simply emptied.
                        if (m_curEntity.ShapeType != LorderiaShapeType.UNKNOWN
                            && m_curEntity.ShapeType != LorderiaShapeType.UNKNOWN
                            && m_curEntity.ShapeType != LorderiaShapeType.UNKNOWN)
                        {
                            this.m_SelectionManager.SelectedEntityListClear();
                            this.m_SelectionManager.AddSelectedEntity(ref m_curEntity);
                        }
                        else
                        {
                            this.m_SelectionManager.SelectedEntityListClear();
                        }
                        //选中组合后的组合对象。这里是清除鼠标操作记录。当循环第二次创建组合时，也就清除了一些某些标志变量位。
                        this.m_eEditMode = EEditMode.Default;
                        // Resetting the edit mode and the pending shape type returns the view to
                        // its default state after the insert.
                        this.m_eLEType = LorderiaShapeType.None;
                        List<LorderiaShape> lstAdd = new List<LorderiaShape>();
                        lstAdd.Add(m_curEntity);
                        // Listeners on m_ObjectAction get the new group as an AddShape.
                        // objectSelected then receives the same single-item list.
                        ActionEventArgs e = new ActionEventArgs(lstAdd, EActionType.AddShape);
                        m_ObjectAction.Invoke(this, e);
                        List<LorderiaShape> newEntityList = new List<LorderiaShape>();
                        newEntityList.Add(m_curEntity);
                        PropertyEventArgs args = new PropertyEventArgs(newEntityList, true, true);
                        objectSelected.Invoke(this, args);

                        // The after-state is captured only once the group is in the layers. The
                        // action is pushed through GetActionManager, while the redo and undo flags
                        // are read from m_ActionManager.
                        layersAction.SetNewState(m_core.Get_Layers());
                        Action_Base action = layersAction;
                        action.SetView(this);
                        GetActionManager().AddAction(ref action);
                        // Both flags are read after the push, so the values sent through
                        // m_ChangeRedoUndoDisplayState already include the new group action.
                        bool bAbleToRedo = m_ActionManager.IsAbleToRedo();
                        bool bAbleToUndo = m_ActionManager.IsAbleToUndo();

                        RedoUndoDisplayStateEventArgs redoUndoArgs = new RedoUndoDisplayStateEventArgs(bAbleToRedo, bAbleToUndo);
                        m_ChangeRedoUndoDisplayState.Invoke(this, redoUndoArgs);
                    }
                    // m_curEntity is cleared whether or not the add succeeded. The operate mode
                    // becomes Group and is passed to Context_MenuDisPlay_Judge.
                    this.m_curEntity = null;
                    m_operate_mode = Operater_Mode.Group;
                    Context_MenuDisPlay_Judge(m_operate_mode);
                }
                else
                {
                    m_curEntity = null;
                    m_SelectionManager.SelectedEntityListClear();
                    this.m_eEditMode = EEditMode.Default;
                    this.m_eLEType = LorderiaShapeType.None;
                }
                // The click counter is reset on both branches, so the next mouse sequence starts
                // from zero.
                m_nMouseClickCounter = 0;
            }
            catch (System.Exception tt)
            {
                MessageBox.Show("DoGroup 错误：" + tt.ToString());
            }
        }

        /// <summary>
        /// Ungroups a single selected HM_Group. It removes the group from every layer holding its
        /// ID, reports it deleted, explodes its members into agroup.LayerID and records one undo
        /// action. Any other selection only runs the mode updates at the end.
        /// </summary>
        public void DoUnGroup_before()
        {
            try
            {
                if (m_SelectionManager.GetSelectedEntityCount() > 0)
                {
                    // labc holds the first selected shape and is the payload of the delete event
                    // raised below.
                    List<LorderiaShape> lstUnGroup = m_SelectionManager.GetSelectedEntityList();
                    //撤销组合 
                    List<LorderiaShape> labc = new List<LorderiaShape>();
                    labc.Add(lstUnGroup[0]);
                    if (lstUnGroup.Count == 0) return;
                    // Only a selection of exactly one shape that is a group is ungrouped here;
                    // several selected shapes fall through to the mode updates.
                    if (lstUnGroup.Count == 1 && lstUnGroup[0].ShapeType == LorderiaShapeType.Group)
                    {
                        HM_Group agroup = (HM_Group)(lstUnGroup[0]);
                        // bgroup is the same reference as agroup, so the members exploded later
                        // are those of the removed group.
                        HM_Group bgroup = agroup;
                        // aLayer is read from the entity document, and removals from each
                        // ShapeList below are made on those layer lists.
                        IList<LorderiaLayer> aLayer = this.m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
                        List<LorderiaShape> lExplodeGroup = new List<LorderiaShape>();
                        List<LorderiaShape> lExplodeGroupForSelect = new List<LorderiaShape>();

                        Action_Array layersAction = new Action_Array(m_SelectionManager.GetSelectedEntityList());

                        layersAction.SetView(this);
                        layersAction.SetOldState(m_core.Get_Layers());

                        // Layers are matched by ID, not by reference. Each layer loses at most its
                        // first shape with the group's ID, because the break leaves the inner loop
                        // right after RemoveAt.
                        foreach (var item in aLayer)
                        {
                            LorderiaLayer alyr = item;
                            IList<LorderiaShape> layerShapes = alyr.ShapeList;
                            for (int ii = 0; ii < layerShapes.Count; ii++)
                            {
                                if (agroup.GetID() == layerShapes[ii].GetID())
                                {
                                    //必需只能有一个A才能删除 
                                    layerShapes.RemoveAt(ii);
                                    break;
                                }
                            }//end for 
                        }
                        //记录组shape A，以便ExplodeGroup后删除相应的shape，否则数据库会重复增加 
                        ActionEventArgs deleteArgs = new ActionEventArgs(labc, EActionType.DeleteShape);
                        // The delete is raised before the members are added, so listeners see the
                        // group go before its parts appear.
                        m_ObjectAction.Invoke(this, deleteArgs);

                        ExplodeGroup(bgroup, lExplodeGroup, lExplodeGroupForSelect);
                        ActionEventArgs addArgs = new ActionEventArgs(lExplodeGroup, EActionType.AddShape);
                        // The exploded members are announced as AddShape but are not put into the
                        // selection in this variant.
                        m_ObjectAction.Invoke(this, addArgs);

                        layersAction.SetNewState(m_core.Get_Layers());
                        Action_Base action = layersAction;
                        action.SetView(this);
                        GetActionManager().AddAction(ref action);

                        // Invalidate(true) repaints this control and its child controls so the
                        // exploded shapes show.
                        this.Invalidate(true);

                        //对撤销组的解组。清空对钩 
                        ActionEventArgs deselectArgs = new ActionEventArgs(null, EActionType.DeSelectShape);
                        // A DeSelectShape event with a null list, followed by clearing the
                        // selection, leaves nothing selected after this ungroup.
                        m_ObjectAction.Invoke(this, deselectArgs);
                        //清空组
                        m_SelectionManager.SelectedEntityListClear();
                    }
                }
                // These mode updates also run when nothing was ungrouped, for example when the
                // single selected shape is not a group.
                Judge_ContextMenu_Mode();
                m_operate_mode = Operater_Mode.UnGroup;
                Context_MenuDisPlay_Judge(m_operate_mode);
            }
            catch (System.Exception tt)
            {
                MessageBox.Show("DoUnGroup 错误：" + tt.ToString());
            }
        }

        /// <summary>
        /// Ungroups every HM_Group in the selection under one undo action, then selects all shapes
        /// in the layers whose bSelect flag is set. This includes the exploded members.
        /// </summary>
        public void DoUnGroup()
        {
            try
            {
                if (m_SelectionManager.GetSelectedEntityCount() > 0)
                {
                    List<LorderiaShape> lstUnGroup = m_SelectionManager.GetSelectedEntityList();

                    List<LorderiaShape> lForUnGroup = new List<LorderiaShape>();
                    List<LorderiaShape> lForSelect = new List<LorderiaShape>();
                    if (lstUnGroup.Count == 0)
                    {
                        return;
                    }
                    // One snapshot is taken before the loop, so a single Action_Array covers the
                    // removal and explosion of all selected groups.
                    IList<LorderiaLayer> aLayer = this.m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
                    Action_Array layersAction = new Action_Array(m_SelectionManager.GetSelectedEntityList());
                    layersAction.SetView(this);
                    layersAction.SetOldState(m_core.Get_Layers());
                    // Selected shapes that are not groups stay where they are. Each group is
                    // removed from the layers by ID, reported with DeleteSelectShape, then
                    // exploded.
                    for (int iii = 0; iii < lstUnGroup.Count; iii++)
                    {
                        if (lstUnGroup[iii].ShapeType == LorderiaShapeType.Group)
                        {
                            //撤销组合 
                            List<LorderiaShape> labc = new List<LorderiaShape>();
                            labc.Add(lstUnGroup[iii]);

                            List<LorderiaShape> lGroupItems = new List<LorderiaShape>();
                            List<LorderiaShape> lGroupSelect = new List<LorderiaShape>();

                            HM_Group agroup = (HM_Group)(lstUnGroup[iii]);
                            HM_Group bgroup = agroup;

                            foreach (LorderiaLayer item in aLayer)
                            {
                                LorderiaLayer alyr = item;
                                IList<LorderiaShape> layerShapes = alyr.ShapeList;
                                for (int ii = 0; ii < layerShapes.Count; ii++)
                                {
                                    if (agroup.GetID() == layerShapes[ii].GetID())
                                    {
                                        //必需只能有一个A才能删除 
                                        layerShapes.RemoveAt(ii);
                                        break;
                                    }
                                }//end for 
                            }

                            //记录组shape A，以便ExplodeGroup后删除相应的shape，否则数据库会重复增加 
                            ActionEventArgs deleteArgs = new ActionEventArgs(labc, EActionType.DeleteSelectShape);
                            // Unlike DoUnGroup_before, the removal is reported as
                            // DeleteSelectShape, with one event per group.
                            m_ObjectAction.Invoke(this, deleteArgs);

                            //begin 操作数据
                            ExplodeGroup(bgroup, lGroupItems, lGroupSelect);
                            // Members from all groups accumulate in lForUnGroup in the order the
                            // groups appear in the selection.
                            lForUnGroup.AddRange(lGroupItems);
                            //end

                        }
                    }
                    // If no group produced a member, this return leaves the try block. No undo
                    // action is recorded, and the mode updates at the end are skipped.
                    if (lForUnGroup.Count == 0) return;
                    foreach (LorderiaShape ety in lForUnGroup)
                    {
                        // Setting bSelect on each member is what lets the layer scan below find
                        // them again.
                        ety.bSelect = true;
                    }
                    // lForSelect is built by scanning every layer for shapes with bSelect set, so
                    // it follows layer order and includes any other shape already flagged.
                    foreach (LorderiaLayer item in aLayer)
                    {
                        LorderiaLayer alyr = item;
                        IList<LorderiaShape> layerShapes = alyr.ShapeList;
                        for (int ii = 0; ii < layerShapes.Count; ii++)
                        {
                            if (layerShapes[ii].bSelect == true)
                            {
                                lForSelect.Add(layerShapes[ii]);
                            }
                        }//end for 
                    }

                    //记录Action 
                    layersAction.SetNewState(m_core.Get_Layers());
                    Action_Base action = layersAction;
                    action.SetView(this);
                    GetActionManager().AddAction(ref action);


                    // The selection is replaced with the scanned list, after the undo action has
                    // captured the new layer state.
                    m_SelectionManager.SelectedEntityListClear();
                    m_SelectionManager.AddSelectedEntityList(lForSelect);



                    // The UnGroupShape event carries only the exploded members, not the full
                    // scanned selection list.
                    ActionEventArgs ungroupArgs = new ActionEventArgs(lForUnGroup, EActionType.UnGroupShape);
                    m_ObjectAction.Invoke(this, ungroupArgs);

                    this.Invalidate(true);
                }
                Judge_ContextMenu_Mode();
                m_operate_mode = Operater_Mode.UnGroup;
                Context_MenuDisPlay_Judge(m_operate_mode);
            }
            catch (System.Exception tt)
            {
                MessageBox.Show("DoUnGroup 错误：" + tt.ToString());
            }
        }

        /// <summary>
        ///组shape 进行打散计算
        /// </summary>
        private void ExplodeGroup(HM_Group agroup, List<LorderiaShape> lstEntity, List<LorderiaShape> etylist)
        {
            //begin 这里组的类型我们统一Polyline型 
            foreach (var item in agroup.CircleList)
            {
                //circle type is polyline
                LorderiaShape ety = item;
                // Each CircleList member is passed through polyLineToCircle. That call may return
                // a new rectangle, ellipse or circle, or the same shape, and its result is what
                // gets inserted.
                LorderiaShape ShapeTmp = ety;

                ShapeTmp = polyLineToCircle(ShapeTmp);
                ShapeTmp.PlotFinished = true;
                // Both loops set PlotFinished and EnableMarking before insertion, and both insert
                // into agroup.LayerID rather than the current layer.
                ShapeTmp.EnableMarking = true;

                if (m_core.AddNewEntity(ref ShapeTmp, agroup.LayerID))
                {
                    // Only shapes that AddNewEntity accepts are returned through lstEntity; a
                    // rejected shape is left out without notice.
                    lstEntity.Add(ShapeTmp);
                }
            }

            //这里可做相应处理，不管们这里只考虑到polyline和circle的两种情况 
            foreach (var item in agroup.OtherList)
            {
                // OtherList members are reinserted without any conversion.
                LorderiaShape ety = item;
                LorderiaShape shape = ety;
                shape.PlotFinished = true;
                shape.EnableMarking = true;

                if (m_core.AddNewEntity(ref shape, agroup.LayerID))
                {
                    lstEntity.Add(shape);
                }
            }
        }

        /// <summary>
        /// Rebuilds a shape from its polyline vertices. A 5-vertex polyline with a right angle at
        /// its second vertex becomes an HM_Rectangle2D, one with 30 or more vertices becomes an
        /// HM_Circle2D or HM_Ellipse2D, and anything else is returned unchanged. Converted shapes
        /// take the source's m_uID and its PatternDataList entries.
        /// </summary>
        private LorderiaShape polyLineToCircle(LorderiaShape ety)
        {
            List<double> vx = new List<double>();
            List<double> vy = new List<double>();

            // Only a shape whose property type string is PolyLine contributes vertices; any other
            // type leaves vx empty and ends at the unchanged return below.
            if (ety.GetPropertyType() == "PolyLine")
            {
                HM_PolyLine2D et = (HM_PolyLine2D)ety;
                foreach (LorderiaPoint ptt in et.Vertices)
                {
                    vx.Add((double)ptt.X);
                    vy.Add((double)ptt.Y);
                }
            }
            else //不支持 
            {
            }

            //judge polyline is rectangle
            //如果是矩形则转换成矩形

            double dis = 0;
            double resf = 0;
            double resm = 0;
            double resl = 0;

            // With five vertices, the corner at vertex 1 is tested with Pythagoras on squared
            // lengths. For (0,0), (4,0), (4,3): resl=16, res1=9 and reso=25, and since 16+9−25=0
            // is below 0.01, the outline counts as a rectangle.
            if (vx.Count == 5)
            {
                resf = (vx[0] - vx[1]) * (vx[0] - vx[1]);
                resm = (vy[0] - vy[1]) * (vy[0] - vy[1]);
                resl = resf + resm;

                resf = (vx[1] - vx[2]) * (vx[1] - vx[2]);
                resm = (vy[1] - vy[2]) * (vy[1] - vy[2]);
                double res1 = resf + resm;

                resf = (vx[0] - vx[2]) * (vx[0] - vx[2]);
                resm = (vy[0] - vy[2]) * (vy[0] - vy[2]);
                double reso = resf + resm;

                if (Math.Abs(resl + res1 - reso) < 0.01)
                {
                    //rectange
                    HM_Rectangle2D hetc = new HM_Rectangle2D(this);
                    // The rectangle is anchored at vertex 0 with Angle 0. Width is the length of
                    // edge 0–1 and Height the length of edge 1–2, so the example above gives Width
                    // 4 and Height 3.
                    hetc.LocationX = vx[0];
                    hetc.LocationY = vy[0];
                    hetc.LocationZ = 0.0;
                    hetc.Angle = 0.0;
                    hetc.Width = Math.Sqrt((vx[0] - vx[1]) * (vx[0] - vx[1]) + (vy[0] - vy[1]) * (vy[0] - vy[1]));
                    hetc.Height = Math.Sqrt((vx[1] - vx[2]) * (vx[1] - vx[2]) + (vy[1] - vy[2]) * (vy[1] - vy[2]));

                    // Only the first four vertices are added to the rectangle; the fifth is not
                    // used.
                    LORDERIAVertex vertex = new LORDERIAVertex(vx[0], vy[0]);
                    hetc.AddVertex(ref vertex);

                    LORDERIAVertex vertex1 = new LORDERIAVertex(vx[1], vy[1]);
                    hetc.AddVertex(ref vertex1);

                    LORDERIAVertex vertex2 = new LORDERIAVertex(vx[2], vy[2]);
                    hetc.AddVertex(ref vertex2);

                    LORDERIAVertex vertex3 = new LORDERIAVertex(vx[3], vy[3]);
                    hetc.AddVertex(ref vertex3);

                    // m_uID is reused, and each PatternDataList entry is added to the new shape,
                    // so the rectangle keeps the source's identity and pattern entries.
                    hetc.m_uID = ety.m_uID;
                    int pi;
                    for (pi = 0; pi < ety.PatternDataList.Count; pi++)
                    {
                        hetc.PatternDataList.Add(ety.PatternDataList[pi]);
                    }
                    return hetc;
                }
            }

            // Any polyline that is not a right-angled five-point outline and has fewer than 30
            // points comes back unchanged.
            if (vx.Count < 30)
            {
                return ety; //其它情况不处理 
            }
            else
            {
                //circle 
                List<double> diameters = new List<double>();
                // Points are paired with the point half the count further on. With count=40,
                // vertex i is measured against vertex i+20 for i from 0 to 19, giving 20 chord
                // lengths that are treated as diameters.
                int count = vx.Count;

                //save distance
                for (int ii = 0; ii < count / 2; ii++)
                {
                    resf = (vx[ii] - vx[ii + count / 2]) * (vx[ii] - vx[ii + count / 2]);
                    resm = (vy[ii] - vy[ii + count / 2]) * (vy[ii] - vy[ii + count / 2]);
                    dis = Math.Sqrt(resf + resm);
                    diameters.Add(dis);
                }

                //计算最大差值和最小差值
                double dismin = diameters[0];
                double dismax = diameters[0];
                for (int ii = 1; ii < diameters.Count; ii++)
                {
                    dismin = dismin < diameters[ii] ? dismin : diameters[ii];
                    dismax = dismax > diameters[ii] ? dismax : diameters[ii];
                }

                // minsat and maxsat keep the last index whose chord matches the minimum or maximum
                // within 0.0001. The scan starts at 1, so index 0 is used only when no later chord
                // matches.
                int minsat = 0, maxsat = 0;
                for (int ii = 1; ii < diameters.Count; ii++)
                {
                    if (Math.Abs(diameters[ii] - dismin) < 0.0001)
                    {
                        minsat = ii;
                    }
                    if (Math.Abs(diameters[ii] - dismax) < 0.0001)
                    {
                        maxsat = ii;
                    }
                }

                // The centre is the midpoint of the longest chord. That chord's two endpoints are
                // also passed to CDrawEx.GetAngle for the start angle.
                double cx = (vx[maxsat] + vx[maxsat + count / 2]) / 2;
                double cy = (vy[maxsat] + vy[maxsat + count / 2]) / 2;

                LorderiaPoint min = new LorderiaPoint((float)vx[maxsat], (float)vy[maxsat]);
                LorderiaPoint max = new LorderiaPoint((float)vx[maxsat + count / 2], (float)vy[maxsat + count / 2]);

                float ang = CDrawEx.GetAngle(min, max);

                // rat is the shortest chord over the longest, so 6 and 10 give 0.6. A ratio within
                // 0.0001 of 1 yields a circle, otherwise an ellipse.
                float rat = (float)(dismin / dismax);

                if (Math.Abs(rat - 1.0) > 0.0001)
                {
                    //ellipse 
                    HM_Ellipse2D elli = new HM_Ellipse2D(this);
                    // MajorLength is half the longest chord, so a 10-unit chord gives 5. The
                    // ellipse sweeps a full 360 starting at the longest chord's angle.
                    elli.MajorLength = (float)(dismax / 2);
                    elli.RatioMinorMajor = rat;
                    elli.CenterX = (float)cx;
                    elli.CenterY = (float)cy;
                    elli.CenterZ = 0;
                    elli.SweepAngle = 360;
                    elli.StartAngle = ang;
                    // Identity, vision template data and vision origin data are assigned from the
                    // source shape, and the vision centre is set to the computed centre.
                    elli.m_uID = ety.m_uID;
                    elli.m_strVisionTemplateDataList = ety.m_strVisionTemplateDataList;
                    elli.EtyVisionOriginData = ety.EtyVisionOriginData;
                    elli.m_EtyVisionOriginData = ety.m_EtyVisionOriginData;
                    elli.VisionShapeModelData = ety.VisionShapeModelData;
                    elli.VisionTemplateDataList = ety.VisionTemplateDataList;
                    elli.CenterPoint_Vision.X = (float)cx;
                    elli.CenterPoint_Vision.Y = (float)cy;

                    for (int pi = 0; pi < ety.PatternDataList.Count; pi++)
                    {
                        elli.PatternDataList.Add(ety.PatternDataList[pi]);
                    }

                    return elli;
                }
                else
                {
                    //circle
                    HM_Circle2D circle = new HM_Circle2D(this);
                    circle.CenterX = (float)cx;
                    circle.CenterY = (float)cy;
                    circle.CenterZ = 0;
                    // The radius is half the longest chord; the shortest chord has already matched
                    // it within tolerance.
                    circle.Radius = dismax / 2;
                    circle.m_uID = ety.m_uID;
                    circle.m_strVisionTemplateDataList = ety.m_strVisionTemplateDataList;
                    circle.EtyVisionOriginData = ety.EtyVisionOriginData;
                    circle.m_EtyVisionOriginData = ety.m_EtyVisionOriginData;
                    circle.VisionShapeModelData = ety.VisionShapeModelData;
                    circle.VisionTemplateDataList = ety.VisionTemplateDataList;
                    circle.CenterPoint_Vision.X = (float)cx;
                    circle.CenterPoint_Vision.Y = (float)cy;
                    for (int pi = 0; pi < ety.PatternDataList.Count; pi++)
                    {
                        circle.PatternDataList.Add(ety.PatternDataList[pi]);
                    }

                    return circle;
                }
            }
        }

        /// <summary>
        /// 组合
        /// </summary>
        public void DoCombina()
        {
            // Merges all selected shapes into one new HM_Logo built from their boundary points and
            // removes the originals from the layers. If the logo is added, it is recorded as a
            // single undo action.
            try
            {
                List<LorderiaShape> lShapeSelected = m_SelectionManager.GetSelectedEntityList();
                if (lShapeSelected.Count > 0)
                {
                    LorderiaShape ety;
                    HM_Group agroup;
                    foreach (LorderiaShape item in lShapeSelected)
                    {
                        ety = item;
                        // A Text shape, an UNKNOWN shape, or a group with a Text shape in its
                        // OtherList rejects the whole command with a message before anything
                        // changes.
                        if (ety.ShapeType == LorderiaShapeType.UNKNOWN
                            || ety.ShapeType == LorderiaShapeType.UNKNOWN
                            || ety.ShapeType == LorderiaShapeType.UNKNOWN
                            || ety.ShapeType == LorderiaShapeType.Text)
                        {
                            MessageBox.Show("选中的图形不支持组合");
                            return;
                        }
                        if (ety.ShapeType == LorderiaShapeType.Group)
                        {
                            agroup = (HM_Group)ety;
                            foreach (var vv in agroup.OtherList)
                            {
                                if (vv.ShapeType == LorderiaShapeType.Text)
                                {
                                    MessageBox.Show("选中的图形不支持组合", "操作提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                    return;
                                }
                            }
                        }
                    }

                    // The undo record is seeded before the originals are removed, so its old state
                    // still holds them.
                    Action_Array layersAction = new Action_Array(lShapeSelected);
                    layersAction.SetView(this);
                    layersAction.SetOldState(m_core.Get_Layers());
                    List<List<LorderiaPoint>> pp = new List<List<LorderiaPoint>>();

                    //save the select entity
                    foreach (LorderiaShape item in lShapeSelected)
                    {
                        ety = item;
                        // Every selected shape's boundary point lists are gathered in selection
                        // order, and the logo receives them all at once through SetNewVertices.
                        pp.AddRange(ety.GetBoundaryPoints());
                    }

                    LorderiaShape logo = new HM_Logo(this);
                    ((HM_Logo)logo).SetNewVertices(pp);
                    logo.PlotFinished = true;

                    //删除相应的节点 
                    IList<LorderiaLayer> aLayer = this.m_core.GetEntityDocument().GetObjectList(EN_ListType.LAYER);
                    //删除shape
                    foreach (LorderiaShape ett in lShapeSelected)
                    {
                        // Each original is removed by reference from every layer whose ShapeList
                        // contains it, unlike the ID match used when ungrouping.
                        foreach (LorderiaLayer item in aLayer)
                        {
                            LorderiaLayer alyr = item;

                            //找到其中的node
                            if (alyr.ShapeList.Contains(ett))
                            {
                                alyr.ShapeList.Remove(ett);
                            }
                        }
                    }

                    //制作UNDO
                    ActionEventArgs deleteArgs = new ActionEventArgs(lShapeSelected, EActionType.DeleteShape);
                    // The deletion is reported and the selection cleared before the logo is added.
                    m_ObjectAction.Invoke(this, deleteArgs);

                    //去掉选中状态
                    m_SelectionManager.SelectedEntityListClear();


                    SetTool_InsertEntity(LorderiaShapeType.Logo);
                    // The logo's AddShape event, the objectSelected notice and the undo push all
                    // happen only when AddNewEntity succeeds.
                    if (logo != null && m_core.AddNewEntity(ref logo))
                    {
                        m_SelectionManager.SelectedEntityListClear();
                        // The new logo becomes the only selected shape.
                        m_SelectionManager.AddSelectedEntity(ref logo);
                        this.m_eEditMode = EEditMode.Default;
                        this.m_eLEType = LorderiaShapeType.None;
                        List<LorderiaShape> lstAdd = new List<LorderiaShape>();
                        lstAdd.Add(logo);
                        ActionEventArgs e = new ActionEventArgs(lstAdd, EActionType.AddShape);
                        m_ObjectAction.Invoke(this, e);
                        List<LorderiaShape> newEntityList = new List<LorderiaShape>();
                        newEntityList.Add(logo);
                        PropertyEventArgs args = new PropertyEventArgs(newEntityList, true, true);
                        objectSelected.Invoke(this, args);

                        layersAction.SetNewState(m_core.Get_Layers());
                        Action_Base action = layersAction;
                        action.SetView(this);
                        GetActionManager().AddAction(ref action);
                        bool bAbleToRedo = m_ActionManager.IsAbleToRedo();
                        bool bAbleToUndo = m_ActionManager.IsAbleToUndo();

                        RedoUndoDisplayStateEventArgs redoUndoArgs = new RedoUndoDisplayStateEventArgs(bAbleToRedo, bAbleToUndo);
                        m_ChangeRedoUndoDisplayState.Invoke(this, redoUndoArgs);
                    }
                    // The click counter is reset only when something was selected; an empty
                    // selection leaves all state untouched.
                    m_nMouseClickCounter = 0;
                }
            }
            catch (System.Exception tt)
            {
                MessageBox.Show("DoCombina 错误：" + tt.ToString());
            }
        }

        /// <summary>
        /// 组合，包涵的属性较多
        /// </summary>
        public void DoCombinaOld()
        {
            // Builds a Combina entity through CreateHMObject with the same steps as DoGroup.
            // Unlike DoGroup, it leaves m_operate_mode and the context menu unchanged, and it does
            // nothing at all when the selection is empty.
            try
            {
                if (m_SelectionManager.GetSelectedEntityCount() > 0)
                {
                    foreach (LorderiaShape item in m_SelectionManager.GetSelectedEntityList())
                    {
                        LorderiaShape ety = item;
                        if (ety.ShapeType == LorderiaShapeType.UNKNOWN
                            || ety.ShapeType == LorderiaShapeType.UNKNOWN
                            || ety.ShapeType == LorderiaShapeType.UNKNOWN)
                        {
                            return;
                        }
                    }

                    Action_Array layersAction = new Action_Array(m_SelectionManager.GetSelectedEntityList());
                    layersAction.SetView(this);
                    layersAction.SetOldState(m_core.Get_Layers());
                    // The Combina entity is marked PlotFinished and the insert tool set before
                    // AddNewEntity, in the same order as in DoGroup.
                    m_curEntity = CreateHMObject(LorderiaShapeType.Combina);
                    m_curEntity.PlotFinished = true;
                    this.SetTool_InsertEntity(LorderiaShapeType.Combina);
                    if (m_curEntity != null && m_core.AddNewEntity(ref m_curEntity))
                    {
                        this.InsertTemplate(true);
                        if (m_curEntity.ShapeType != LorderiaShapeType.UNKNOWN
                            && m_curEntity.ShapeType != LorderiaShapeType.UNKNOWN
                            && m_curEntity.ShapeType != LorderiaShapeType.UNKNOWN)
                        {
                            this.m_SelectionManager.SelectedEntityListClear();
                            this.m_SelectionManager.AddSelectedEntity(ref m_curEntity);
                        }
                        else
                        {
                            this.m_SelectionManager.SelectedEntityListClear();
                        }
                        //选中组合后的组合对象。这里是清除鼠标操作记录。当循环第二次创建组合时，也就清除了一些某些标志变量位。
                        this.m_eEditMode = EEditMode.Default;
                        this.m_eLEType = LorderiaShapeType.None;
                        List<LorderiaShape> lstAdd = new List<LorderiaShape>();
                        lstAdd.Add(m_curEntity);
                        ActionEventArgs e = new ActionEventArgs(lstAdd, EActionType.AddShape);
                        m_ObjectAction.Invoke(this, e);
                        List<LorderiaShape> newEntityList = new List<LorderiaShape>();
                        newEntityList.Add(m_curEntity);
                        PropertyEventArgs args = new PropertyEventArgs(newEntityList, true, true);
                        objectSelected.Invoke(this, args);

                        layersAction.SetNewState(m_core.Get_Layers());
                        Action_Base action = layersAction;
                        action.SetView(this);
                        GetActionManager().AddAction(ref action);
                        bool bAbleToRedo = m_ActionManager.IsAbleToRedo();
                        bool bAbleToUndo = m_ActionManager.IsAbleToUndo();

                        RedoUndoDisplayStateEventArgs redoUndoArgs = new RedoUndoDisplayStateEventArgs(bAbleToRedo, bAbleToUndo);
                        m_ChangeRedoUndoDisplayState.Invoke(this, redoUndoArgs);
                    }
                    // m_curEntity is cleared whether or not the add succeeded.
                    this.m_curEntity = null;
                    m_nMouseClickCounter = 0;
                }
            }
            catch (System.Exception tt)
            {
                MessageBox.Show("DoCombina 错误：" + tt.ToString());
            }
        }
        //common    形状相交合并（合并图形为一个整体）
        public void RemoveOverlaps()
        {
            try
            {
                List<LorderiaShape> lstUnGroup = m_SelectionManager.GetSelectedEntityList();
                // Only HM_Logo shapes in the selection are processed, and no undo action is
                // recorded for the change.
                foreach (LorderiaShape ety in lstUnGroup)
                {
                    if (ety.ShapeType == LorderiaShapeType.Logo)
                    {
                        ((HM_Logo)ety).RemoveOverlaps();
                    }
                }
                // The OK message is shown even when no logo was selected.
                MessageBox.Show("OK");
            }
            catch (System.Exception tt)
            {
                MessageBox.Show("RemoveOverlaps 去重" + tt.ToString());
            }
        }

        //common    图形闭合
        public void CloseAllPoly()
        {
            try
            {
                // As in RemoveOverlaps, only HM_Logo shapes are processed, the message shows
                // regardless, and nothing goes onto the undo stack.
                List<LorderiaShape> lstUnGroup = m_SelectionManager.GetSelectedEntityList();
                foreach (LorderiaShape ety in lstUnGroup)
                {
                    if (ety.ShapeType == LorderiaShapeType.Logo)
                    {
                        ((HM_Logo)ety).CloseAllPoly();
                    }
                }

                MessageBox.Show("OK");
            }
            catch (System.Exception tt)
            {
                MessageBox.Show("CloseAllPoly 闭合" + tt.ToString());
            }
        }
        #region 缩放控件鼠标事件
        //鼠标进入
        private void pictureBox_Canvas_MouseEnter(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// The setter ignores the assigned value, so callers can only read the existing
        /// m_SelectionManager.
        /// </summary>
        public HM_SelectionManager SelectionManager
        {
            get { return m_SelectionManager; }
            set { }
        }
        /// <summary>
        /// 移至原点
        /// </summary>
        public void MoveToOrigin()
        {
            // Moves the selection so the centre of its bounds lands on (0,0). For example, left
            // 10, right 30, bottom 20 and top 40 give a centre of (20,30). Exceptions here are not
            // caught.
            if (this.m_SelectionManager.GetSelectedEntityCount() > 0)
            {
                PointVal_t ptOrigin = new PointVal_t(0, 0);
                ptOrigin.x = (this.m_SelectionManager.GetLeftBound() + this.m_SelectionManager.GetRightBound()) / 2;
                ptOrigin.y = (this.m_SelectionManager.GetBottomBound() + this.m_SelectionManager.GetTopBound()) / 2;

                m_eEditMode = EEditMode.Zoom;
                // The edit starts at the bounds centre and DoExtent_End ends it at (0,0); the
                // selection manager then reports the resulting offset through GetDeltaX and
                // GetDeltaY.
                this.m_SelectionManager.Edit_Start(5, ptOrigin, -1);

                PointVal_t _beginPt = new PointVal_t(0, 0); //_beginPt保持不变，为0点
                this.m_SelectionManager.DoExtent_End(_beginPt);
                double x = this.m_SelectionManager.GetDeltaX();
                double y = this.m_SelectionManager.GetDeltaY();

                // The same offsets are applied through SetTool_PanFinished and stored in an
                // Action_Move for the undo stack.
                this.SetTool_PanFinished(true, x, y);

                List<LorderiaShape> lst = m_SelectionManager.GetSelectedEntityList();
                HM_BLL_Action.Action_Base action = new HM_BLL_Action.Action_Move(lst, x, y);
                m_ActionManager.AddAction(ref action);
                bool bAbleToRedo = m_ActionManager.IsAbleToRedo();
                bool bAbleToUndo = m_ActionManager.IsAbleToUndo();

                RedoUndoDisplayStateEventArgs args = new RedoUndoDisplayStateEventArgs(bAbleToRedo, bAbleToUndo);
                m_ChangeRedoUndoDisplayState.Invoke(this, args);

                // Property listeners are sent the moved selection, and the operate mode becomes
                // RunTo_Origin.
                PropertyEventArgs propertyArgs = new PropertyEventArgs(m_SelectionManager.GetSelectedEntityList(), true, true);
                objectSelected.Invoke(this, propertyArgs);
                m_operate_mode = Operater_Mode.RunTo_Origin;
                Context_MenuDisPlay_Judge(m_operate_mode);
            }
        }
    }
}
