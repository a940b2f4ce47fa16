/*
 * Records the state of a set of drawing shapes before and after an edit, then writes one state or
 * the other back into the same shape objects for undo and redo. SetOldState and SetNewState store
 * each top-level shape with its HM_GetObjectParam result. They also walk nested combinations and
 * groups, copying spiral, barcode and text settings into old_ or new_ lists keyed by shape ID.
 * UnDo and ReDo replay those records: they rebuild barcodes and text hatches, re-apply the stored
 * parameters, restore nested children, then reset each container's position, angle, size and
 * bounds. The rebuilt shape list goes to the view's ProcessActionEditUndo or
 * ProcessActionEditRedo. The state methods must run before undo or redo, and ResourceDestory nulls
 * the entity and snapshot lists, so it has to come last.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorderia.Framework;
using System.Drawing;
using Lorderia.Framework.Shapes;
using DrataTix;
using System.Drawing.Printing;

namespace HM_BLL_Action
{
    [Serializable]
    public class Action_EditEx:Action_Base
    {
        /// <summary>
        /// One entry per top-level shape passed to SetOldState: the shape reference plus the
        /// parameter object HM_GetObjectParam returned at that moment. UnDo walks this list in
        /// order and hands each parameter back through HM_SetObjectParam.
        /// </summary>
        private List<structShapeContextInfo> m_arrShapeContextInfoPre = new List<structShapeContextInfo>();
        /// <summary>
        /// Same layout as the pre-edit list, filled by SetNewState and replayed by ReDo, so ReDo
        /// acts only on shapes that were passed to SetNewState.
        /// </summary>
        private List<structShapeContextInfo> m_arrShapeContextInfoThis = new List<structShapeContextInfo>();
        /// <summary>
        /// Working list emptied at the start of every UnDo and ReDo. It collects the restored
        /// top-level shapes in snapshot order and is what the view receives.
        /// </summary>
        private List<LorderiaShape> m_lstEntities = new List<LorderiaShape>();
       
        /// <summary>
        /// Buffers for barcode encode settings. m_oldDataDeepClone and m_newDataDeepClone fill one
        /// of them field by field and then add it to Ecode_OldData or Ecode_NewData.
        /// </summary>
        private Dradefen.Barcodes.EncodeData m_oldData = new Dradefen.Barcodes.EncodeData();
        private Dradefen.Barcodes.EncodeData m_newData = new Dradefen.Barcodes.EncodeData();
        /// <summary>
        /// Public buffers for text font settings, filled by m_oldDataTextClone and
        /// m_newDataTextClone before being added to the matching list.
        /// </summary>
        public OblaTia.Interface.TTF_Info old_ttfInfo = new OblaTia.Interface.TTF_Info();
        public OblaTia.Interface.TTF_Info new_ttfInfo = new OblaTia.Interface.TTF_Info();
        /// <summary>
        /// Text snapshots of text shapes found inside combinations and groups. processCombine and
        /// processGroup look entries up by shape ID together with font type.
        /// </summary>
        private List<OblaTia.Interface.TTF_Info> old_ttfInfoList = new List<OblaTia.Interface.TTF_Info>();
        private List<OblaTia.Interface.TTF_Info> new_ttfInfoLsit = new List<OblaTia.Interface.TTF_Info>();
        /// <summary>
        /// Barcode snapshots, each stamped with layer ID, shape ID, position and angle, so undo and
        /// redo can find the owning barcode and put it back where it was.
        /// </summary>
        private List<Dradefen.Barcodes.EncodeData> Ecode_OldData = new List<Dradefen.Barcodes.EncodeData>();
        private List<Dradefen.Barcodes.EncodeData> Ecode_NewData = new List<Dradefen.Barcodes.EncodeData>();
        /// <summary>
        /// The remaining pairs follow one pattern: a scratch struct plus a list. These types are
        /// structs declared at the bottom of this class, so List.Add stores a copy of the scratch
        /// value, and refilling the scratch later does not alter entries already in the list.
        /// </summary>
        private PolyLineData m_oldoPolylineData = new PolyLineData();
        private List<PolyLineData> old_PolylineData = new List<PolyLineData>();
        private PolyLineData m_newPolylineData = new PolyLineData();
        private List<PolyLineData> new_PolylineData = new List<PolyLineData>();
        /// <summary>
        /// Geometry of a combination container: position, angle, size and the four bound values. It
        /// is restored onto the HM_Combina after its children are processed.
        /// </summary>
        private CombineData m_oldCombineData = new CombineData();
        private List<CombineData> old_combineList = new List<CombineData>();
        private CombineData m_newCombineData = new CombineData();
        private List<CombineData> new_combineList = new List<CombineData>();
        /// <summary>
        /// Group geometry, kept like the combination snapshot and restored at the same point in
        /// UnDo and ReDo.
        /// </summary>
        private GroupData m_oldGroupData = new GroupData();
        private List<GroupData> old_groupList = new List<GroupData>();
        private GroupData m_newGroupData = new GroupData();
        private List<GroupData> new_groupList = new List<GroupData>();
        private LogoData m_oldLogoData = new LogoData();
        private List<LogoData> old_LogoData = new List<LogoData>();
        private LogoData m_newLogoData = new LogoData();
        private List<LogoData> new_LogoData = new List<LogoData>();
        /// <summary>
        /// Image snapshots carry their own Bitmap copy, so later edits to the shape's bitmap do not
        /// show up in a stored entry.
        /// </summary>
        private ImageData m_oldImageData = new ImageData();
        private List<ImageData> old_ImageData = new List<ImageData>();
        private ImageData m_newImageData = new ImageData();
        private List<ImageData> new_ImageData = new List<ImageData>();
        private BezierCurveData m_oldBezierCurveData = new BezierCurveData();
        private List<BezierCurveData> old_BezierCurveData = new List<BezierCurveData>();
        private BezierCurveData m_newBezierCurveData = new BezierCurveData();
        private List<BezierCurveData> new_BezierCurveData = new List<BezierCurveData>();
        private BCurveData m_oldBCurveData = new BCurveData();
        private List<BCurveData> old_BCurveData = new List<BCurveData>();
        private BCurveData m_newBCurveData = new BCurveData();
        private List<BCurveData> new_BCurveData = new List<BCurveData>();
        private GridData m_oldGridData = new GridData();
        private List<GridData> old_GridData = new List<GridData>();
        private GridData m_newGridData = new GridData();
        private List<GridData> new_GridData = new List<GridData>();
        /// <summary>
        /// The nested-container walks read spiral snapshots back: processCombine and processGroup
        /// use old_SpiralData, and the *Shape variants use new_SpiralData.
        /// </summary>
        private SpiralData m_oldSpiralData = new SpiralData();
        private List<SpiralData> old_SpiralData = new List<SpiralData>();
        private SpiralData m_newSpiralData = new SpiralData();
        private List<SpiralData> new_SpiralData = new List<SpiralData>();
        private LineData m_oldLineData = new LineData();
        private List<LineData> old_LineData = new List<LineData>();
        private LineData m_newLineData = new LineData();
        private List<LineData> new_LineData = new List<LineData>();
        private PolygongData m_oldPolygonData = new PolygongData();
        private List<PolygongData> old_PolygonData = new List<PolygongData>();
        private PolygongData m_newPolygonData = new PolygongData();
        private List<PolygongData> new_PolygonData = new List<PolygongData>();
        private PointData m_oldPointData = new PointData();
        private List<PointData> old_PointData = new List<PointData>();
        private PointData m_newPointData = new PointData();
        private List<PointData> new_PointData = new List<PointData>();
        /// <summary>
        /// Leaves m_view unassigned. The view call at the end of UnDo and ReDo sits inside a try
        /// block, so the NullReferenceException a null view raises there is caught.
        /// </summary>
        public Action_EditEx()
        {

        }
        #region 构造函数
        //构造函数
        public Action_EditEx(UserControl_ZoomView _view)
        {
            // m_view is inherited, since this class does not declare it. It is passed to every
            // HM_TTF created while re-hatching text, and it receives the restored shape list.
            m_view = _view;
        }
        //记录数据
        public void m_oldCombineDataClone(HM_Combina combine)
        {
            // Copies the container's position, angle, size, bounds and ID into the combine buffer
            // and appends it to old_combineList. UnDo later finds the entry whose m_uID equals the
            // combination's m_uID.
            m_oldCombineData.Angle = combine.Angle;
            m_oldCombineData.LocationX = combine.X;
            m_oldCombineData.LocationY = combine.Y;
            m_oldCombineData.Height = combine.Height;
            m_oldCombineData.Width = combine.Width;
            m_oldCombineData.m_LeftBound = combine.m_LeftBound;
            m_oldCombineData.m_RightBound = combine.m_RightBound;
            m_oldCombineData.m_TopBound = combine.m_TopBound;
            m_oldCombineData.m_BottomBound = combine.m_BottomBound;
            m_oldCombineData.m_uID = combine.m_uID;
            // The struct is copied on Add, so old_combineList holds an independent value even
            // though m_oldCombineData is reused for the next combination.
            old_combineList.Add(m_oldCombineData);
        }
        /// <summary>
        /// Same copy as m_oldCombineDataClone, but into new_combineList, which ReDo reads. Both
        /// copy the same nine values, only in a different order.
        /// </summary>
        public void m_newCombineDataClone(HM_Combina combine)
        {
            m_newCombineData.Angle = combine.Angle;
            m_newCombineData.LocationX = combine.X;
            m_newCombineData.LocationY = combine.Y;
            m_newCombineData.m_LeftBound = combine.m_LeftBound;
            m_newCombineData.m_RightBound = combine.m_RightBound;
            m_newCombineData.m_TopBound = combine.m_TopBound;
            m_newCombineData.m_BottomBound = combine.m_BottomBound;
            m_newCombineData.Height = combine.Height;
            m_newCombineData.Width = combine.Width;
            m_newCombineData.m_uID = combine.m_uID;
            new_combineList.Add(m_newCombineData);
        }
       /// <summary>
       /// Group counterpart of m_oldCombineDataClone. The entry goes to old_groupList, where UnDo
       /// matches it on m_uID.
       /// </summary>
       public void m_oldGroupDataClone(HM_Group group)
        {
            m_oldGroupData.Angle = group.Angle;
            m_oldGroupData.LocationX = group.X;
            m_oldGroupData.LocationY = group.Y;
            m_oldGroupData.m_LeftBound = group.m_LeftBound;
            m_oldGroupData.m_RightBound = group.m_RightBound;
            m_oldGroupData.m_TopBound = group.m_TopBound;
            m_oldGroupData.m_BottomBound = group.m_BottomBound;
            m_oldGroupData.Height = group.Height;
            m_oldGroupData.Width = group.Width;
            m_oldGroupData.m_uID = group.m_uID;
            old_groupList.Add(m_oldGroupData);
        }
        /// <summary>
        /// Records a group's post-edit geometry into new_groupList for ReDo to match on m_uID.
        /// </summary>
        public void m_newGroupDataClone(HM_Group group)
        {
            m_newGroupData.Angle = group.Angle;
            m_newGroupData.LocationX = group.X;
            m_newGroupData.LocationY = group.Y;
            m_newGroupData.m_LeftBound = group.m_LeftBound;
            m_newGroupData.m_RightBound = group.m_RightBound;
            m_newGroupData.m_TopBound = group.m_TopBound;
            m_newGroupData.m_BottomBound = group.m_BottomBound;
            m_newGroupData.Height = group.Height;
            m_newGroupData.Width = group.Width;
            m_newGroupData.m_uID = group.m_uID;
            new_groupList.Add(m_newGroupData);
        }
        /// <summary>
        /// Walks a combination's OtherList and records the pre-edit state of each nested spiral,
        /// barcode and text. It descends into nested combinations and groups through
        /// old_ProcessCombine and old_ProcessGroup. Nested shapes of other types get no snapshot
        /// here, and the caller records the container's own geometry.
        /// </summary>
        private void old_ProcessCombine(HM_Combina aCombine)
        {
          foreach (LorderiaShape tmpEntity in aCombine.OtherList)
            {
                // The spiral test uses the property-type string and comes before the ShapeType
                // tests. Because the chain uses else-if, a spiral never reaches the barcode, text
                // or container branches.
                if(tmpEntity.GetPropertyType()=="Spiral")
                {
                    m_oldSpiralDataClone((HM_SpiralLine)tmpEntity);
                }
                else if(tmpEntity.ShapeType==LorderiaShapeType.Barcode)
                {
                    // The direct cast relies on ShapeType agreeing with the runtime type; a
                    // mismatch throws InvalidCastException.
                    m_oldDataDeepClone((HM_Barcode)tmpEntity);
                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Text)
                {
                    m_oldDataTextClone((HM_Text2D)tmpEntity);

                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Combina)
                {
                    // Recursion handles nesting of any depth. For example, with a group inside a
                    // combination inside a combination, each level adds its children's snapshots
                    // to the same shared lists.
                    old_ProcessCombine((HM_Combina)tmpEntity);
                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Group)
                {
                    old_ProcessGroup((HM_Group)tmpEntity);
                }
            }
        }
        //恢复过程全部遍历
        private void processCombine(HM_Combina aCombine)
        {
            // Undo-side walk of a combination. For each nested spiral, barcode or text it looks up
            // the matching old_ snapshot and writes it back into the child, recursing into nested
            // containers. Children with no matching entry are left as they are.
            foreach (LorderiaShape tmpEntity in aCombine.OtherList)
            {
                if (tmpEntity.GetPropertyType() == "Spiral")
                {
                    HM_SpiralLine tmpShape = tmpEntity as HM_SpiralLine;
                    // There is no break in this loop, so every entry with the spiral's ID is
                    // applied in turn. When an ID occurs twice, the later entry's values are the
                    // ones left on the shape.
                    for (int i = 0; i < old_SpiralData.Count; i++)
                    {
                        if (old_SpiralData[i].m_uID == tmpShape.GetID())
                        {
                            tmpShape.CenterX = old_SpiralData[i].CenterX;
                            tmpShape.CenterY = old_SpiralData[i].CenterY;
                            tmpShape.circleNum = old_SpiralData[i].circleNum;
                            tmpShape.InnerRadius = old_SpiralData[i].InnerRadius;
                            tmpShape.Radius = old_SpiralData[i].Radius;
                            tmpShape.Pitch = old_SpiralData[i].Pitch;
                            tmpShape.DrawFlag = old_SpiralData[i].DrawFlag;
                            tmpShape.SpiralAngle = old_SpiralData[i].SpiralAngle;
                        }
                    }
                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Barcode)
                {
                    HM_Barcode tempBarcode = tmpEntity as HM_Barcode;
                    for (int index = 0; index < Ecode_OldData.Count; index++)
                    {
                        // A barcode entry must agree on layer ID, barcode type and shape ID.
                        // bcType is compared with the shape's current encode data, so a barcode
                        // whose current type differs from the stored one matches no entry and is
                        // left unchanged.
                        if (tempBarcode.LayerID == Ecode_OldData[index].LayerId)
                        {
                            if (Ecode_OldData[index].bcType == tempBarcode.GetEncodeData().bcType && Ecode_OldData[index].ShapeId == tempBarcode.GetID())
                            {
                                
                                // Encode data, position and angle are set first, and CreateBarcode
                                // runs last, so the barcode geometry is rebuilt from the restored
                                // settings. The break stops at the first match.
                                tempBarcode.SetEncodeData(Ecode_OldData[index]);
                                tempBarcode.LocationX = Ecode_OldData[index].LocationX;
                                tempBarcode.LocationY = Ecode_OldData[index].LocationY;
                                tempBarcode.Angle = Ecode_OldData[index].Angle;
                                tempBarcode.CreateBarcode();
                                break;
                               
                            }
                        }
                    }
                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Text)
                {
                    HM_Text2D tempText = tmpEntity as HM_Text2D;
                    // Text entries are matched on shape ID and on the font type the shape has now.
                    // There is no break, so each matching entry is applied and re-hatched in turn.
                    for (int index = 0; index < old_ttfInfoList.Count; index++)
                    {
                        if (old_ttfInfoList[index].shapeId == tempText.GetID()&&old_ttfInfoList[index].fontType == tempText.getTTFInfo().fontType)
                        {
                            // Size, position and angle are written onto the shape before
                            // setTTFInfo and the hatch call, so Do_TTF_Hatch starts from the
                            // restored values.
                            tempText.Width = old_ttfInfoList[index].Width;
                            tempText.Hight = old_ttfInfoList[index].Height;
                            tempText.X = old_ttfInfoList[index].X;
                            tempText.Y = old_ttfInfoList[index].Y;
                            tempText.Angle = old_ttfInfoList[index].Angle;
                            tempText.setTTFInfo(old_ttfInfoList[index]);
                            // A new HM_TTF bound to the view is made for each match. Do_TTF_Hatch
                            // gets the shape by ref, the stored edit string, and the stored X and
                            // Y narrowed to float.
                            HM_TTF ttf = new HM_TTF(m_view);
                            ttf.Do_TTF_Hatch(ref tempText, old_ttfInfoList[index].strEdit, (float)old_ttfInfoList[index].X, (float)old_ttfInfoList[index].Y);
                        }
                    }
                    
                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Combina)
                {
                    // Nested containers go through the undo-side walks too, so a combination
                    // holding a group is restored at every level.
                    processCombine((HM_Combina)tmpEntity);
                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Group)
                {
                    processGroup((HM_Group)tmpEntity);
                }
            }
        }
        //old_Group
        private void old_ProcessGroup(HM_Group aCombine)
        {
            // Pre-edit snapshot walk for a group, the same in branch order and effect as
            // old_ProcessCombine. The two call each other to handle mixed nesting.
            foreach (LorderiaShape tmpEntity in aCombine.OtherList)
            {
                if (tmpEntity.GetPropertyType() == "Spiral")
                {
                    m_oldSpiralDataClone((HM_SpiralLine)tmpEntity);
                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Barcode)
                {
                    m_oldDataDeepClone((HM_Barcode)tmpEntity);
                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Text)
                {
                    m_oldDataTextClone((HM_Text2D)tmpEntity);

                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Combina)
                {
                    old_ProcessCombine((HM_Combina)tmpEntity);
                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Group)
                {
                    old_ProcessGroup((HM_Group)tmpEntity);
                }
            }
        }
        //processGroup
        private void processGroup(HM_Group aCombine)
        {
            // Undo-side restore for a group. It tests Text before Barcode, unlike processCombine.
            // Each child has a single ShapeType and the spiral test still comes first, so the
            // outcome per child is the same.
            foreach (LorderiaShape tmpEntity in aCombine.OtherList)
            {
                if (tmpEntity.GetPropertyType() == "Spiral")
                {
                    HM_SpiralLine tmpShape = tmpEntity as HM_SpiralLine;
                    for (int i = 0; i < old_SpiralData.Count; i++)
                    {
                        if (old_SpiralData[i].m_uID == tmpShape.GetID())
                        {
                            tmpShape.CenterX = old_SpiralData[i].CenterX;
                            tmpShape.CenterY = old_SpiralData[i].CenterY;
                            tmpShape.circleNum = old_SpiralData[i].circleNum;
                            tmpShape.InnerRadius = old_SpiralData[i].InnerRadius;
                            tmpShape.Radius = old_SpiralData[i].Radius;
                            tmpShape.Pitch = old_SpiralData[i].Pitch;
                            tmpShape.DrawFlag = old_SpiralData[i].DrawFlag;
                            tmpShape.SpiralAngle = old_SpiralData[i].SpiralAngle;
                        }
                    }
                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Text)
                {
                    HM_Text2D tempText = tmpEntity as HM_Text2D;
                    for (int index = 0; index < old_ttfInfoList.Count; index++)
                    {
                        if (old_ttfInfoList[index].shapeId == tempText.GetID()&&old_ttfInfoList[index].fontType==tempText.getTTFInfo().fontType)
                        {
                            tempText.Width = old_ttfInfoList[index].Width;
                            tempText.Hight = old_ttfInfoList[index].Height;
                            tempText.X = old_ttfInfoList[index].X;
                            tempText.Y = old_ttfInfoList[index].Y;
                            tempText.Angle = old_ttfInfoList[index].Angle;
                            tempText.setTTFInfo(old_ttfInfoList[index]);
                            HM_TTF ttf = new HM_TTF(m_view);
                            ttf.Do_TTF_Hatch(ref tempText, old_ttfInfoList[index].strEdit, (float)old_ttfInfoList[index].X, (float)old_ttfInfoList[index].Y);
                        }
                    }
                    
                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Barcode)
                {
                    HM_Barcode tempBarcode = tmpEntity as HM_Barcode;
                    for (int index = 0; index < Ecode_OldData.Count; index++)
                    {
                        if (tempBarcode.LayerID == Ecode_OldData[index].LayerId)
                        {
                            if (Ecode_OldData[index].bcType == tempBarcode.GetEncodeData().bcType && Ecode_OldData[index].ShapeId == tempBarcode.GetID())
                            {
                                tempBarcode.SetEncodeData(Ecode_OldData[index]);
                                tempBarcode.LocationX = Ecode_OldData[index].LocationX;
                                tempBarcode.LocationY = Ecode_OldData[index].LocationY;
                                tempBarcode.Angle = Ecode_OldData[index].Angle;
                                tempBarcode.CreateBarcode();
                                break;
                            }
                        }
                    }
                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Combina)
                {
                    processCombine((HM_Combina)tmpEntity);
                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Group)
                {
                    processGroup((HM_Group)tmpEntity);
                }
            }
        }
        #endregion
        #region new
        //图元框组合
        private void new_ProcessCombine(HM_Combina aCombine)
        {
            // Records post-edit spiral, barcode and text snapshots for a combination's children
            // into the new_ lists, recursing like old_ProcessCombine.
            foreach (LorderiaShape tmpEntity in aCombine.OtherList)
            {
                if (tmpEntity.GetPropertyType() == "Spiral")
                {
                    m_newSpiralDataClone((HM_SpiralLine)tmpEntity);
                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Barcode)
                {
                    m_newDataDeepClone((HM_Barcode)tmpEntity);
                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Text)
                {
                    m_newDataTextClone((HM_Text2D)tmpEntity);

                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Combina)
                {
                    new_ProcessCombine((HM_Combina)tmpEntity);
                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Group)
                {
                    new_ProcessGroup((HM_Group)tmpEntity);
                }
            }
        }
        /// <summary>
        /// Redo-side restore for a combination's children, reading new_SpiralData and
        /// Ecode_NewData. It has spiral, barcode and container branches but no text branch, so
        /// nested text gets no per-child update from the post-edit text list during ReDo.
        /// </summary>
        private void new_ProcessCombineShape(HM_Combina aCombine)
        {
            foreach (LorderiaShape tmpEntity in aCombine.OtherList)
            {
                if (tmpEntity.GetPropertyType() == "Spiral")
                {
                    HM_SpiralLine tmpShape = tmpEntity as HM_SpiralLine;
                    // As on the undo side, every entry with the spiral's ID is applied without a
                    // break, and the last one wins.
                    for (int i = 0; i < new_SpiralData.Count; i++)
                    {
                        if (new_SpiralData[i].m_uID == tmpShape.GetID())
                        {
                            tmpShape.CenterX = new_SpiralData[i].CenterX;
                            tmpShape.CenterY = new_SpiralData[i].CenterY;
                            tmpShape.circleNum = new_SpiralData[i].circleNum;
                            tmpShape.InnerRadius = new_SpiralData[i].InnerRadius;
                            tmpShape.Radius = new_SpiralData[i].Radius;
                            tmpShape.Pitch = new_SpiralData[i].Pitch;
                            tmpShape.DrawFlag = new_SpiralData[i].DrawFlag;
                            tmpShape.SpiralAngle = new_SpiralData[i].SpiralAngle;
                        }
                    }
                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Barcode)
                {
                    HM_Barcode tempBarcode = tmpEntity as HM_Barcode;
                    // A barcode child must share layer, current type and shape ID with a post-edit
                    // entry. The first match is applied and the barcode rebuilt.
                    for (int index = 0; index < Ecode_NewData.Count; index++)
                    {
                        if (tempBarcode.LayerID == Ecode_NewData[index].LayerId)
                        {
                            if (Ecode_NewData[index].bcType == tempBarcode.GetEncodeData().bcType && Ecode_NewData[index].ShapeId == tempBarcode.GetID())
                            {
                                tempBarcode.SetEncodeData(Ecode_NewData[index]);
                                tempBarcode.LocationX = Ecode_NewData[index].LocationX;
                                tempBarcode.LocationY = Ecode_NewData[index].LocationY;
                                tempBarcode.Angle = Ecode_NewData[index].Angle;
                                tempBarcode.CreateBarcode();
                                break;
                            }
                        }
                    }
                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Combina)
                {
                    // Recursion stays on the *Shape variants, so the whole nested tree is restored
                    // from post-edit data.
                    new_ProcessCombineShape((HM_Combina)tmpEntity);
                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Group)
                {
                    new_ProcessGroupShape((HM_Group)tmpEntity);
                }
            }
        }
        //图元组组合
        private void new_ProcessGroup(HM_Group aCombine)
        {
            // Group version of new_ProcessCombine, filling the same new_ lists.
            foreach (LorderiaShape tmpEntity in aCombine.OtherList)
            {
                if (tmpEntity.GetPropertyType() == "Spiral")
                {
                    m_newSpiralDataClone((HM_SpiralLine)tmpEntity);
                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Barcode)
                {
                    m_newDataDeepClone((HM_Barcode)tmpEntity);
                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Text)
                {
                    m_newDataTextClone((HM_Text2D)tmpEntity);

                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Combina)
                {
                    new_ProcessCombine((HM_Combina)tmpEntity);
                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Group)
                {
                    new_ProcessGroup((HM_Group)tmpEntity);
                }
            }
        }
        /// <summary>
        /// Group version of new_ProcessCombineShape, likewise without a text branch.
        /// </summary>
        private void new_ProcessGroupShape(HM_Group aCombine)
        {
            foreach (LorderiaShape tmpEntity in aCombine.OtherList)
            {
                if (tmpEntity.GetPropertyType() == "Spiral")
                {
                    HM_SpiralLine tmpShape = tmpEntity as HM_SpiralLine;
                    for (int i = 0; i < new_SpiralData.Count; i++)
                    {
                        if (new_SpiralData[i].m_uID == tmpShape.GetID())
                        {
                            tmpShape.CenterX = new_SpiralData[i].CenterX;
                            tmpShape.CenterY = new_SpiralData[i].CenterY;
                            tmpShape.circleNum = new_SpiralData[i].circleNum;
                            tmpShape.InnerRadius = new_SpiralData[i].InnerRadius;
                            tmpShape.Radius = new_SpiralData[i].Radius;
                            tmpShape.Pitch = new_SpiralData[i].Pitch;
                            tmpShape.DrawFlag = new_SpiralData[i].DrawFlag;
                            tmpShape.SpiralAngle = new_SpiralData[i].SpiralAngle;
                        }
                    }
                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Barcode)
                {
                    HM_Barcode tempBarcode = tmpEntity as HM_Barcode;
                    for (int index = 0; index < Ecode_NewData.Count; index++)
                    {
                        if (tempBarcode.LayerID == Ecode_NewData[index].LayerId)
                        {
                            if (Ecode_NewData[index].bcType == tempBarcode.GetEncodeData().bcType && Ecode_NewData[index].ShapeId == tempBarcode.GetID())
                            {
                                tempBarcode.SetEncodeData(Ecode_NewData[index]);
                                tempBarcode.LocationX = Ecode_NewData[index].LocationX;
                                tempBarcode.LocationY = Ecode_NewData[index].LocationY;
                                tempBarcode.Angle = Ecode_NewData[index].Angle;
                                tempBarcode.CreateBarcode();
                                break;
                            }
                        }
                    }
                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Combina)
                {
                    new_ProcessCombineShape((HM_Combina)tmpEntity);
                }
                else if (tmpEntity.ShapeType == LorderiaShapeType.Group)
                {
                    new_ProcessGroupShape((HM_Group)tmpEntity);
                }
            }
        }
        #endregion
        #region 状态改变
        /// <summary>
        /// Captures the pre-edit state of arrShape, read from the live objects, so it has to run
        /// before the edit changes them. For each shape it stores the shape plus HM_GetObjectParam
        /// in m_arrShapeContextInfoPre. It also records encode data for top-level barcodes,
        /// vertices for polylines, and for combinations and groups the nested snapshots followed by
        /// the container geometry.
        /// </summary>
        public void SetOldState(List<LorderiaShape> arrShape)
        {
            // These snapshot lists are emptied first, so entries from an earlier call are not
            // matched during UnDo.
            Ecode_OldData.Clear();
            old_PolylineData.Clear();
            old_combineList.Clear();
            old_ImageData.Clear();
            old_BCurveData.Clear();
            old_groupList.Clear();
            old_ttfInfoList.Clear();
            // Gives the combine buffer a new empty vertex list. CombineData is a struct, so every
            // entry added to old_combineList during this call carries a reference to this same
            // list.
            m_oldCombineData.PolylineVertex = new List<LorderiaPoint>();
            for (int i = 0; i < arrShape.Count; i++)
            {
                structShapeContextInfo tempShape = new structShapeContextInfo();
                tempShape.theShape = arrShape[i];
                // The parameter object is taken here, before any branch, so UnDo can hand the
                // shape's own state back through HM_SetObjectParam.
                tempShape.theParam = tempShape.theShape.HM_GetObjectParam();
                if (arrShape[i].ShapeType == LorderiaShapeType.Barcode)
                {
                    m_oldDataDeepClone((HM_Barcode)arrShape[i]);
                }
                // This test is a separate if, not an else branch of the barcode test, so it runs
                // for every shape. A shape whose property type is PolyLine skips the container
                // branches below.
                if (arrShape[i].GetPropertyType() == "PolyLine")
                {
                    m_oldPolylineDataClone((HM_PolyLine2D)arrShape[i]);
                }
                else if (arrShape[i].ShapeType == LorderiaShapeType.Combina)
                {
                    // Children are snapshotted before the container's own geometry. The two calls
                    // write to different lists, so their order does not change the stored values.
                    old_ProcessCombine((HM_Combina)arrShape[i]);
                    m_oldCombineDataClone((HM_Combina)arrShape[i]);
                }
                else if (arrShape[i].ShapeType == LorderiaShapeType.Group)
                {
                    old_ProcessGroup((HM_Group)arrShape[i]);
                    m_oldGroupDataClone((HM_Group)arrShape[i]);
                }
                m_arrShapeContextInfoPre.Add(tempShape);
            }
        }

        /// <summary>
        /// Captures the post-edit state for ReDo, mirroring SetOldState but with no polyline
        /// branch. It records top-level barcodes and containers with their nested spiral, barcode
        /// and text children.
        /// </summary>
        public void SetNewState(List<LorderiaShape> arrShape)
        {
            Ecode_NewData.Clear();
            new_combineList.Clear();
           
            // Same fresh-list step as in SetOldState, for the post-edit combine buffer.
            m_newCombineData.PolylineVertex = new List<LorderiaPoint>();
            new_PolylineData.Clear();
           
            new_ImageData.Clear();
            new_groupList.Clear();
          
            new_ttfInfoLsit.Clear();
            new_BCurveData.Clear();
            // Each shape is recorded with its current parameters. The list order here is the order
            // in which ReDo restores the shapes and passes them to the view.
            for (int i = 0; i < arrShape.Count; i++)
            {
                structShapeContextInfo tempShape = new structShapeContextInfo();
                tempShape.theShape = arrShape[i];
                tempShape.theParam = tempShape.theShape.HM_GetObjectParam();
                if (arrShape[i].ShapeType == LorderiaShapeType.Barcode)
                {
                    m_newDataDeepClone((HM_Barcode)arrShape[i]);
                }
                else if (arrShape[i].ShapeType == LorderiaShapeType.Combina)
                {
                    // Nested snapshots first, then the combination's own position, angle, size and
                    // bounds.
                    new_ProcessCombine((HM_Combina)arrShape[i]);
                    m_newCombineDataClone((HM_Combina)arrShape[i]);
                }
                else if (arrShape[i].ShapeType == LorderiaShapeType.Group)
                {
                    new_ProcessGroup((HM_Group)arrShape[i]);
                    m_newGroupDataClone((HM_Group)arrShape[i]);
                }
                m_arrShapeContextInfoThis.Add(tempShape);
            }
        }
        #endregion
       
        #region 撤销与恢复
        //恢复
        public override void ReDo()
        {
            // Re-applies the post-edit state to each shape recorded by SetNewState. A barcode is
            // rebuilt from its stored encode data, or a text shape is re-hatched, and then
            // HM_SetObjectParam is called with the stored parameters. For combinations and groups
            // it restores the children and overwrites the container geometry from new_combineList
            // or new_groupList. The shapes are collected in m_lstEntities and passed to the view.
            m_lstEntities.Clear();
            foreach (structShapeContextInfo tempShape in m_arrShapeContextInfoThis)
            {
                 if (tempShape.theShape.ShapeType == LorderiaShapeType.Barcode)
                {
                    HM_Barcode tempBarcode = tempShape.theShape as HM_Barcode;
                    // Top-level barcodes are matched by barcode type and shape ID.
                    foreach (Dradefen.Barcodes.EncodeData ed in Ecode_NewData)
                    {
                        if (ed.bcType == tempBarcode.GetEncodeData().bcType && ed.ShapeId == tempBarcode.GetID())
                        {
                            // Unlike UnDo, this applies only the encode data, not the stored
                            // position and angle, before CreateBarcode rebuilds the barcode.
                            tempBarcode.SetEncodeData(ed);
                            tempBarcode.CreateBarcode();
                            break;
                        }
                    }
                }
                 else if (tempShape.theShape.ShapeType == LorderiaShapeType.Text)
                 {
                     HM_Text2D tempText = tempShape.theShape as HM_Text2D;
                     HM_TTF ttf = new HM_TTF(m_view);
                     // Top-level text is re-hatched from the TTF info the shape holds at this
                     // moment, using its strEdit and its curPointPosition as the start point. No
                     // stored text snapshot is consulted.
                     ttf.Do_TTF_Hatch(ref tempText, tempText.getTTFInfo().strEdit, (float)tempText.getTTFInfo().curPointPosition.X, (float)tempText.getTTFInfo().curPointPosition.Y);
                 }
                 // Runs for every shape after the type-specific rebuild and before the container
                 // restore, so the container geometry set below is the last write.
                 tempShape.theShape.HM_SetObjectParam(tempShape.theParam);
                 if (tempShape.theShape.ShapeType == LorderiaShapeType.Combina)
                 {
                     // Children are restored before the container's geometry is overwritten from
                     // new_combineList.
                     new_ProcessCombineShape((HM_Combina)tempShape.theShape);
                     HM_Combina shape = (HM_Combina)tempShape.theShape;
                     for (int t = 0; t < new_combineList.Count; t++)
                     {

                         // No break here: if two entries share the ID, the later one is applied
                         // last. The nine copied values are position, angle, the four bounds,
                         // height and width.
                         if (new_combineList[t].m_uID == shape.m_uID)
                         {

                             shape.X = new_combineList[t].LocationX;
                             shape.Y = new_combineList[t].LocationY;
                             shape.Angle = new_combineList[t].Angle;
                             shape.m_LeftBound = new_combineList[t].m_LeftBound;
                             shape.m_RightBound = new_combineList[t].m_RightBound;
                             shape.m_TopBound = new_combineList[t].m_TopBound;
                             shape.m_BottomBound = new_combineList[t].m_BottomBound;
                             shape.Height = new_combineList[t].Height;
                             shape.Width = new_combineList[t].Width;
                         }
                     }
                 }
                 if (tempShape.theShape.ShapeType == LorderiaShapeType.Group)
                 {
                     new_ProcessGroupShape((HM_Group)tempShape.theShape);
                     HM_Group shape = (HM_Group)tempShape.theShape;
                     for (int t = 0; t < new_groupList.Count; t++)
                     {
                         if (new_groupList[t].m_uID == shape.m_uID)
                         {
                             shape.X = new_groupList[t].LocationX;
                             shape.Y = new_groupList[t].LocationY;
                             shape.Angle = new_groupList[t].Angle;
                             shape.m_LeftBound = new_groupList[t].m_LeftBound;
                             shape.m_RightBound = new_groupList[t].m_RightBound;
                             shape.m_TopBound = new_groupList[t].m_TopBound;
                             shape.m_BottomBound = new_groupList[t].m_BottomBound;
                             shape.Height = new_groupList[t].Height;
                             shape.Width = new_groupList[t].Width;
                         }
                     }
                 }
                // Added after all restoration, so the view sees the final values.
                m_lstEntities.Add(tempShape.theShape);
            }
            // Any exception from the view call is caught and dropped, so ReDo returns normally
            // even when the view update fails. By then the shapes have already been changed.
            try
            {
                m_view.ProcessActionEditRedo(m_lstEntities);
            }
            catch (Exception)
            {
                
            }
        }

        //撤销 
        public override void UnDo()
        {
            // Reverses the edit using the pre-edit snapshots, walking shapes in SetOldState order.
            // The steps match ReDo with two differences. Top-level barcodes must also match on
            // layer ID, and they get their stored position and angle back. Nested children go
            // through processCombine and processGroup, which also restore text.
            m_lstEntities.Clear();
            foreach (structShapeContextInfo tempShape in m_arrShapeContextInfoPre)
            {
                if (tempShape.theShape.ShapeType == LorderiaShapeType.Barcode)
                {
                    HM_Barcode tempBarcode = tempShape.theShape as HM_Barcode;
                    for (int index = 0; index < Ecode_OldData.Count; index++)
                    {
                        // The entry must share the barcode's layer, current type and shape ID, and
                        // the first match is applied.
                        if (tempBarcode.LayerID == Ecode_OldData[index].LayerId)
                        {
                            if (Ecode_OldData[index].bcType == tempBarcode.GetEncodeData().bcType && Ecode_OldData[index].ShapeId == tempBarcode.GetID())
                            {//找到这个条码图元
                                tempBarcode.SetEncodeData(Ecode_OldData[index]);
                                tempBarcode.LocationX = Ecode_OldData[index].LocationX;
                                tempBarcode.LocationY = Ecode_OldData[index].LocationY;
                                tempBarcode.Angle = Ecode_OldData[index].Angle;
                                tempBarcode.CreateBarcode();
                                break;
                            }
                        }
                    }
                }
                else if (tempShape.theShape.ShapeType == LorderiaShapeType.Text)
                {
                    HM_Text2D tempText = tempShape.theShape as HM_Text2D;
                    // Writes the text's current edit string to the console, framed by dashes,
                    // before it is re-hatched.
                    Console.WriteLine("--------------------------------------" + tempText.getTTFInfo().strEdit + "--------------------------------------");
                    HM_TTF ttf = new HM_TTF(m_view);
                    // As in ReDo, the re-hatch uses the shape's current TTF info, not the
                    // old_ttfInfoList entries.
                    ttf.Do_TTF_Hatch(ref tempText, tempText.getTTFInfo().strEdit, (float)tempText.getTTFInfo().curPointPosition.X, (float)tempText.getTTFInfo().curPointPosition.Y);
                }
                // Stored parameters are applied after the barcode or text rebuild and before the
                // container restore.
                tempShape.theShape.HM_SetObjectParam(tempShape.theParam);
                if (tempShape.theShape.ShapeType == LorderiaShapeType.Combina)
                {

                    // Restores nested spirals, barcodes and text first; the container's own
                    // geometry follows from old_combineList below.
                    processCombine((HM_Combina)tempShape.theShape);
                    HM_Combina shape = (HM_Combina)tempShape.theShape;
                    for (int i = 0; i < old_combineList.Count; i++)
                    {

                        // No break: with duplicate IDs the last matching entry's geometry remains
                        // on the combination.
                        if (old_combineList[i].m_uID == shape.m_uID)
                        {

                            shape.X = old_combineList[i].LocationX;
                            shape.Y = old_combineList[i].LocationY;
                            shape.Angle = old_combineList[i].Angle;
                            shape.Height = old_combineList[i].Height;
                            shape.Width = old_combineList[i].Width;
                            shape.m_LeftBound = old_combineList[i].m_LeftBound;
                            shape.m_RightBound = old_combineList[i].m_RightBound;
                            shape.m_TopBound = old_combineList[i].m_TopBound;
                            shape.m_BottomBound = old_combineList[i].m_BottomBound;

                        }
                    }
                }
                if (tempShape.theShape.ShapeType == LorderiaShapeType.Group)
                {
                    // Group children are restored before the group's geometry is taken from
                    // old_groupList.
                    processGroup((HM_Group)tempShape.theShape);
                    HM_Group shape = (HM_Group)tempShape.theShape;
                    for (int i = 0; i < old_groupList.Count; i++)
                    {
                        if (old_groupList[i].m_uID == shape.m_uID)
                        {
                            shape.X = old_groupList[i].LocationX;
                            shape.Y = old_groupList[i].LocationY;
                            shape.Angle = old_groupList[i].Angle;
                            shape.Height = old_groupList[i].Height;
                            shape.Width = old_groupList[i].Width;
                            shape.m_LeftBound = old_groupList[i].m_LeftBound;
                            shape.m_RightBound = old_groupList[i].m_RightBound;
                            shape.m_TopBound = old_groupList[i].m_TopBound;
                            shape.m_BottomBound = old_groupList[i].m_BottomBound;
                        }
                    }
                }

                m_lstEntities.Add(tempShape.theShape);
            }
            // Failures inside the view's undo handling are caught and dropped, and the shape
            // objects keep the restored state.
            try
            {
                m_view.ProcessActionEditUndo(m_lstEntities);
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region 记录数据
        /// <summary>
        /// Copies every encode setting of the barcode, field by field, into the old buffer and
        /// appends it to Ecode_OldData. It also adds the barcode's layer ID, shape ID, location and
        /// angle, which UnDo and the undo-side walks match on and write back.
        /// </summary>
        public void m_oldDataDeepClone(HM_Barcode BarcodeShape)
        {
            // GetEncodeData is called again for each field, so each value is read from whatever
            // the shape returns at that call.
            m_oldData.AutoIncrement1 = BarcodeShape.GetEncodeData().AutoIncrement1;
            m_oldData.AutoIncrement2 = BarcodeShape.GetEncodeData().AutoIncrement2;
            m_oldData.AutoIncrement3 = BarcodeShape.GetEncodeData().AutoIncrement3;
            m_oldData.AutoIncrement4 = BarcodeShape.GetEncodeData().AutoIncrement4;
            m_oldData.AutoIncrement5 = BarcodeShape.GetEncodeData().AutoIncrement5;
            m_oldData.AutoIncrement6 = BarcodeShape.GetEncodeData().AutoIncrement6;
            m_oldData.bcCDMethod = BarcodeShape.GetEncodeData().bcCDMethod;
            m_oldData.bcSubType = BarcodeShape.GetEncodeData().bcSubType;
            m_oldData.bcType = BarcodeShape.GetEncodeData().bcType;
            m_oldData.dBarSizes = BarcodeShape.GetEncodeData().dBarSizes;
            m_oldData.dBCHeight = BarcodeShape.GetEncodeData().dBCHeight;
            m_oldData.dBCWidth = BarcodeShape.GetEncodeData().dBCWidth;
            m_oldData.dBeamDiameter = BarcodeShape.GetEncodeData().dBeamDiameter;
            m_oldData.dBorderWidth = BarcodeShape.GetEncodeData().dBorderWidth;
            m_oldData.dModuleHeight = BarcodeShape.GetEncodeData().dModuleHeight;
            m_oldData.dNarrowBarWidth = BarcodeShape.GetEncodeData().dNarrowBarWidth;
            m_oldData.dNarrowSpaceWidth = BarcodeShape.GetEncodeData().dNarrowSpaceWidth;
            m_oldData.dNotchHeight = BarcodeShape.GetEncodeData().dNotchHeight;
            m_oldData.dPercentageOverlap = BarcodeShape.GetEncodeData().dPercentageOverlap;
            m_oldData.dSpaceSizes = BarcodeShape.GetEncodeData().dSpaceSizes;
            m_oldData.dSpare2 = BarcodeShape.GetEncodeData().dSpare2;
            m_oldData.dSpare3 = BarcodeShape.GetEncodeData().dSpare3;
            m_oldData.dSpare4 = BarcodeShape.GetEncodeData().dSpare4;
            m_oldData.dSpare5 = BarcodeShape.GetEncodeData().dSpare5;
            m_oldData.dSpare6 = BarcodeShape.GetEncodeData().dSpare6;
            m_oldData.dSpare7 = BarcodeShape.GetEncodeData().dSpare7;
            m_oldData.dSpare8 = BarcodeShape.GetEncodeData().dSpare8;
            m_oldData.dTopBorderDis = BarcodeShape.GetEncodeData().dTopBorderDis;
            m_oldData.dLeftBorderDis = BarcodeShape.GetEncodeData().dLeftBorderDis;
            m_oldData.Field1Data = BarcodeShape.GetEncodeData().Field1Data;
            m_oldData.Field1DI = BarcodeShape.GetEncodeData().Field1DI;
            m_oldData.Field1Variable = BarcodeShape.GetEncodeData().Field1Variable;
            m_oldData.Field2Data = BarcodeShape.GetEncodeData().Field2Data;
            m_oldData.Field2DI = BarcodeShape.GetEncodeData().Field2DI;
            m_oldData.Field2Variable = BarcodeShape.GetEncodeData().Field2Variable;
            m_oldData.Field3Data = BarcodeShape.GetEncodeData().Field3Data;
            m_oldData.Field3DI = BarcodeShape.GetEncodeData().Field3DI;
            m_oldData.Field3Variable = BarcodeShape.GetEncodeData().Field3Variable;
            m_oldData.Field4Data = BarcodeShape.GetEncodeData().Field4Data;
            m_oldData.Field4DI = BarcodeShape.GetEncodeData().Field4DI;
            m_oldData.Field4Variable = BarcodeShape.GetEncodeData().Field4Variable;
            m_oldData.Field5Data = BarcodeShape.GetEncodeData().Field5Data;
            m_oldData.Field5DI = BarcodeShape.GetEncodeData().Field5DI;
            m_oldData.Field5Variable = BarcodeShape.GetEncodeData().Field5Variable;
            m_oldData.Field6Data = BarcodeShape.GetEncodeData().Field6Data;
            m_oldData.Field6DI = BarcodeShape.GetEncodeData().Field6DI;
            m_oldData.Field6Variable = BarcodeShape.GetEncodeData().Field6Variable;
            m_oldData.nAutoIncrement = BarcodeShape.GetEncodeData().nAutoIncrement;
            m_oldData.nDataMatrixFormat = BarcodeShape.GetEncodeData().nDataMatrixFormat;
            m_oldData.nDataMatrixrectangular = BarcodeShape.GetEncodeData().nDataMatrixrectangular;
            m_oldData.nDataMatrixSize = BarcodeShape.GetEncodeData().nDataMatrixSize;
            m_oldData.nEIDVariable = BarcodeShape.GetEncodeData().nEIDVariable;
            m_oldData.nFillType = BarcodeShape.GetEncodeData().nFillType;
            m_oldData.nIncrementBy = BarcodeShape.GetEncodeData().nIncrementBy;
            m_oldData.nIsUIDCode = BarcodeShape.GetEncodeData().nIsUIDCode;
            m_oldData.nNegativePolarity = BarcodeShape.GetEncodeData().nNegativePolarity;
            m_oldData.nParityByte = BarcodeShape.GetEncodeData().nParityByte;
            m_oldData.nPartNumberVariable = BarcodeShape.GetEncodeData().nPartNumberVariable;
            m_oldData.nPDF417Checksum = BarcodeShape.GetEncodeData().nPDF417Checksum;
            m_oldData.nPDF417Cols = BarcodeShape.GetEncodeData().nPDF417Cols;
            m_oldData.nPDF417ECLevel = BarcodeShape.GetEncodeData().nPDF417ECLevel;
            m_oldData.nPDF417FileSize = BarcodeShape.GetEncodeData().nPDF417FileSize;
            m_oldData.nPDF417LastSymbol = BarcodeShape.GetEncodeData().nPDF417LastSymbol;
            m_oldData.nPDF417MacroUsed = BarcodeShape.GetEncodeData().nPDF417MacroUsed;
            m_oldData.nPDF417Rows = BarcodeShape.GetEncodeData().nPDF417Rows;
            m_oldData.nPDF417SegmentCount = BarcodeShape.GetEncodeData().nPDF417SegmentCount;
            m_oldData.nPDF417SegmentIndex = BarcodeShape.GetEncodeData().nPDF417SegmentIndex;
            m_oldData.nPDF417TimeStamp = BarcodeShape.GetEncodeData().nPDF417TimeStamp;
            m_oldData.nQRCodeSize = BarcodeShape.GetEncodeData().nQRCodeSize;
            m_oldData.nQRECLevel = BarcodeShape.GetEncodeData().nQRECLevel;
            m_oldData.nQRFormat = BarcodeShape.GetEncodeData().nQRFormat;
            m_oldData.nQRMask = BarcodeShape.GetEncodeData().nQRMask;
            m_oldData.nQuiteZones = BarcodeShape.GetEncodeData().nQuiteZones;
            m_oldData.nSerialNumberVariable = BarcodeShape.GetEncodeData().nSerialNumberVariable;
            m_oldData.nStructAppendFileID = BarcodeShape.GetEncodeData().nStructAppendFileID;
            m_oldData.nStructAppendIndex = BarcodeShape.GetEncodeData().nStructAppendIndex;
            m_oldData.nStructAppendTotal = BarcodeShape.GetEncodeData().nStructAppendTotal;
            m_oldData.nStructuredAppendUsed = BarcodeShape.GetEncodeData().nStructuredAppendUsed;
            m_oldData.nTranslateEsc = BarcodeShape.GetEncodeData().nTranslateEsc;
            m_oldData.nUIDConstruct = BarcodeShape.GetEncodeData().nUIDConstruct;
            m_oldData.nUIDFormat = BarcodeShape.GetEncodeData().nUIDFormat;
            m_oldData.nVariable = BarcodeShape.GetEncodeData().nVariable;
            m_oldData.nSpare2 = BarcodeShape.GetEncodeData().nSpare2;
            m_oldData.nSpare3 = BarcodeShape.GetEncodeData().nSpare3;
            m_oldData.nSpare4 = BarcodeShape.GetEncodeData().nSpare4;
            m_oldData.nSpare5 = BarcodeShape.GetEncodeData().nSpare5;
            m_oldData.nSpare6 = BarcodeShape.GetEncodeData().nSpare6;
            m_oldData.nSpare7 = BarcodeShape.GetEncodeData().nSpare7;
            m_oldData.nSpare8 = BarcodeShape.GetEncodeData().nSpare8;
            m_oldData.szAddressee = BarcodeShape.GetEncodeData().szAddressee;
            m_oldData.szAutoIncFileName = BarcodeShape.GetEncodeData().szAutoIncFileName;
            m_oldData.szAutoIncMask = BarcodeShape.GetEncodeData().szAutoIncMask;
            m_oldData.szEIDNumber = BarcodeShape.GetEncodeData().szEIDNumber;
            m_oldData.szEIDNumberDI = BarcodeShape.GetEncodeData().szEIDNumberDI;
            m_oldData.szPartNumber = BarcodeShape.GetEncodeData().szPartNumber;
            m_oldData.szPartNumberDI = BarcodeShape.GetEncodeData().szPartNumberDI;
            m_oldData.szPDF417FileID = BarcodeShape.GetEncodeData().szPDF417FileID;
            m_oldData.szPDF417FileName = BarcodeShape.GetEncodeData().szPDF417FileName;
            m_oldData.szPDF417Sender = BarcodeShape.GetEncodeData().szPDF417Sender;
            m_oldData.szQRFmtAppIndicator = BarcodeShape.GetEncodeData().szQRFmtAppIndicator;
            m_oldData.szSerialNumber = BarcodeShape.GetEncodeData().szSerialNumber;
            m_oldData.szSerialNumberDI = BarcodeShape.GetEncodeData().szSerialNumberDI;
            m_oldData.szSerialNumberOutVar = BarcodeShape.GetEncodeData().szSerialNumberOutVar;
            m_oldData.szString = BarcodeShape.GetEncodeData().szString;
            m_oldData.szVariableName = BarcodeShape.GetEncodeData().szVariableName;
            // These five come from the shape, not its encode data: LayerId and ShapeId are the
            // lookup keys, and LocationX, LocationY and Angle are the placement restored on undo.
            m_oldData.LayerId = BarcodeShape.LayerID;
            m_oldData.ShapeId = BarcodeShape.GetID();
            m_oldData.LocationX = BarcodeShape.LocationX;
            m_oldData.LocationY = BarcodeShape.LocationY;
            m_oldData.Angle = BarcodeShape.Angle;
            m_oldData.dLineDistance = BarcodeShape.GetEncodeData().dLineDistance;
            m_oldData.dLatticeBarRadius = BarcodeShape.GetEncodeData().dLatticeBarRadius;
            m_oldData.nMatrixBarType = BarcodeShape.GetEncodeData().nMatrixBarType;
            m_oldData.nHatchType = BarcodeShape.GetEncodeData().nHatchType;
            m_oldData.nLatticeBarNegativePolarityLineNum = BarcodeShape.GetEncodeData().nLatticeBarNegativePolarityLineNum;
            m_oldData.bBarCodeDirect = BarcodeShape.GetEncodeData().bBarCodeDirect;
            m_oldData.bHatchLineConnectEnable = BarcodeShape.GetEncodeData().bHatchLineConnectEnable;
            m_oldData.bHatchEnable = BarcodeShape.GetEncodeData().bHatchEnable;
            m_oldData.bSerpentineHatchEnable = BarcodeShape.GetEncodeData().bSerpentineHatchEnable;
            m_oldData.bDotMatrixBarCodeEnable = BarcodeShape.GetEncodeData().bDotMatrixBarCodeEnable;
            m_oldData.bDefalutSize = BarcodeShape.GetEncodeData().bDefalutSize;
            m_oldData.dNegativeMatrixBorderWidth = BarcodeShape.GetEncodeData().dNegativeMatrixBorderWidth;
            m_oldData.dNegativeMatrixBorderHeight = BarcodeShape.GetEncodeData().dNegativeMatrixBorderHeight;

            Ecode_OldData.Add(m_oldData);
        }

        /// <summary>
        /// Post-edit twin of m_oldDataDeepClone, with the same fields in the same order, appending
        /// to Ecode_NewData for ReDo and the redo-side walks.
        /// </summary>
        public void m_newDataDeepClone(HM_Barcode BarcodeShape)
        {
            m_newData.AutoIncrement1 = BarcodeShape.GetEncodeData().AutoIncrement1;
            m_newData.AutoIncrement2 = BarcodeShape.GetEncodeData().AutoIncrement2;
            m_newData.AutoIncrement3 = BarcodeShape.GetEncodeData().AutoIncrement3;
            m_newData.AutoIncrement4 = BarcodeShape.GetEncodeData().AutoIncrement4;
            m_newData.AutoIncrement5 = BarcodeShape.GetEncodeData().AutoIncrement5;
            m_newData.AutoIncrement6 = BarcodeShape.GetEncodeData().AutoIncrement6;
            m_newData.bcCDMethod = BarcodeShape.GetEncodeData().bcCDMethod;
            m_newData.bcSubType = BarcodeShape.GetEncodeData().bcSubType;
            m_newData.bcType = BarcodeShape.GetEncodeData().bcType;
            m_newData.dBarSizes = BarcodeShape.GetEncodeData().dBarSizes;
            m_newData.dBCHeight = BarcodeShape.GetEncodeData().dBCHeight;
            m_newData.dBCWidth = BarcodeShape.GetEncodeData().dBCWidth;
            m_newData.dBeamDiameter = BarcodeShape.GetEncodeData().dBeamDiameter;
            m_newData.dBorderWidth = BarcodeShape.GetEncodeData().dBorderWidth;
            m_newData.dModuleHeight = BarcodeShape.GetEncodeData().dModuleHeight;
            m_newData.dNarrowBarWidth = BarcodeShape.GetEncodeData().dNarrowBarWidth;
            m_newData.dNarrowSpaceWidth = BarcodeShape.GetEncodeData().dNarrowSpaceWidth;
            m_newData.dNotchHeight = BarcodeShape.GetEncodeData().dNotchHeight;
            m_newData.dPercentageOverlap = BarcodeShape.GetEncodeData().dPercentageOverlap;
            m_newData.dSpaceSizes = BarcodeShape.GetEncodeData().dSpaceSizes;
            m_newData.dSpare2 = BarcodeShape.GetEncodeData().dSpare2;
            m_newData.dSpare3 = BarcodeShape.GetEncodeData().dSpare3;
            m_newData.dSpare4 = BarcodeShape.GetEncodeData().dSpare4;
            m_newData.dSpare5 = BarcodeShape.GetEncodeData().dSpare5;
            m_newData.dSpare6 = BarcodeShape.GetEncodeData().dSpare6;
            m_newData.dSpare7 = BarcodeShape.GetEncodeData().dSpare7;
            m_newData.dSpare8 = BarcodeShape.GetEncodeData().dSpare8;
            m_newData.dTopBorderDis = BarcodeShape.GetEncodeData().dTopBorderDis;
            m_newData.dLeftBorderDis = BarcodeShape.GetEncodeData().dLeftBorderDis;
            m_newData.Field1Data = BarcodeShape.GetEncodeData().Field1Data;
            m_newData.Field1DI = BarcodeShape.GetEncodeData().Field1DI;
            m_newData.Field1Variable = BarcodeShape.GetEncodeData().Field1Variable;
            m_newData.Field2Data = BarcodeShape.GetEncodeData().Field2Data;
            m_newData.Field2DI = BarcodeShape.GetEncodeData().Field2DI;
            m_newData.Field2Variable = BarcodeShape.GetEncodeData().Field2Variable;
            m_newData.Field3Data = BarcodeShape.GetEncodeData().Field3Data;
            m_newData.Field3DI = BarcodeShape.GetEncodeData().Field3DI;
            m_newData.Field3Variable = BarcodeShape.GetEncodeData().Field3Variable;
            m_newData.Field4Data = BarcodeShape.GetEncodeData().Field4Data;
            m_newData.Field4DI = BarcodeShape.GetEncodeData().Field4DI;
            m_newData.Field4Variable = BarcodeShape.GetEncodeData().Field4Variable;
            m_newData.Field5Data = BarcodeShape.GetEncodeData().Field5Data;
            m_newData.Field5DI = BarcodeShape.GetEncodeData().Field5DI;
            m_newData.Field5Variable = BarcodeShape.GetEncodeData().Field5Variable;
            m_newData.Field6Data = BarcodeShape.GetEncodeData().Field6Data;
            m_newData.Field6DI = BarcodeShape.GetEncodeData().Field6DI;
            m_newData.Field6Variable = BarcodeShape.GetEncodeData().Field6Variable;
            m_newData.nAutoIncrement = BarcodeShape.GetEncodeData().nAutoIncrement;
            m_newData.nDataMatrixFormat = BarcodeShape.GetEncodeData().nDataMatrixFormat;
            m_newData.nDataMatrixrectangular = BarcodeShape.GetEncodeData().nDataMatrixrectangular;
            m_newData.nDataMatrixSize = BarcodeShape.GetEncodeData().nDataMatrixSize;
            m_newData.nEIDVariable = BarcodeShape.GetEncodeData().nEIDVariable;
            m_newData.nFillType = BarcodeShape.GetEncodeData().nFillType;
            m_newData.nIncrementBy = BarcodeShape.GetEncodeData().nIncrementBy;
            m_newData.nIsUIDCode = BarcodeShape.GetEncodeData().nIsUIDCode;
            m_newData.nNegativePolarity = BarcodeShape.GetEncodeData().nNegativePolarity;
            m_newData.nParityByte = BarcodeShape.GetEncodeData().nParityByte;
            m_newData.nPartNumberVariable = BarcodeShape.GetEncodeData().nPartNumberVariable;
            m_newData.nPDF417Checksum = BarcodeShape.GetEncodeData().nPDF417Checksum;
            m_newData.nPDF417Cols = BarcodeShape.GetEncodeData().nPDF417Cols;
            m_newData.nPDF417ECLevel = BarcodeShape.GetEncodeData().nPDF417ECLevel;
            m_newData.nPDF417FileSize = BarcodeShape.GetEncodeData().nPDF417FileSize;
            m_newData.nPDF417LastSymbol = BarcodeShape.GetEncodeData().nPDF417LastSymbol;
            m_newData.nPDF417MacroUsed = BarcodeShape.GetEncodeData().nPDF417MacroUsed;
            m_newData.nPDF417Rows = BarcodeShape.GetEncodeData().nPDF417Rows;
            m_newData.nPDF417SegmentCount = BarcodeShape.GetEncodeData().nPDF417SegmentCount;
            m_newData.nPDF417SegmentIndex = BarcodeShape.GetEncodeData().nPDF417SegmentIndex;
            m_newData.nPDF417TimeStamp = BarcodeShape.GetEncodeData().nPDF417TimeStamp;
            m_newData.nQRCodeSize = BarcodeShape.GetEncodeData().nQRCodeSize;
            m_newData.nQRECLevel = BarcodeShape.GetEncodeData().nQRECLevel;
            m_newData.nQRFormat = BarcodeShape.GetEncodeData().nQRFormat;
            m_newData.nQRMask = BarcodeShape.GetEncodeData().nQRMask;
            m_newData.nQuiteZones = BarcodeShape.GetEncodeData().nQuiteZones;
            m_newData.nSerialNumberVariable = BarcodeShape.GetEncodeData().nSerialNumberVariable;
            m_newData.nStructAppendFileID = BarcodeShape.GetEncodeData().nStructAppendFileID;
            m_newData.nStructAppendIndex = BarcodeShape.GetEncodeData().nStructAppendIndex;
            m_newData.nStructAppendTotal = BarcodeShape.GetEncodeData().nStructAppendTotal;
            m_newData.nStructuredAppendUsed = BarcodeShape.GetEncodeData().nStructuredAppendUsed;
            m_newData.nTranslateEsc = BarcodeShape.GetEncodeData().nTranslateEsc;
            m_newData.nUIDConstruct = BarcodeShape.GetEncodeData().nUIDConstruct;
            m_newData.nUIDFormat = BarcodeShape.GetEncodeData().nUIDFormat;
            m_newData.nVariable = BarcodeShape.GetEncodeData().nVariable;
            m_newData.nSpare2 = BarcodeShape.GetEncodeData().nSpare2;
            m_newData.nSpare3 = BarcodeShape.GetEncodeData().nSpare3;
            m_newData.nSpare4 = BarcodeShape.GetEncodeData().nSpare4;
            m_newData.nSpare5 = BarcodeShape.GetEncodeData().nSpare5;
            m_newData.nSpare6 = BarcodeShape.GetEncodeData().nSpare6;
            m_newData.nSpare7 = BarcodeShape.GetEncodeData().nSpare7;
            m_newData.nSpare8 = BarcodeShape.GetEncodeData().nSpare8;
            m_newData.szAddressee = BarcodeShape.GetEncodeData().szAddressee;
            m_newData.szAutoIncFileName = BarcodeShape.GetEncodeData().szAutoIncFileName;
            m_newData.szAutoIncMask = BarcodeShape.GetEncodeData().szAutoIncMask;
            m_newData.szEIDNumber = BarcodeShape.GetEncodeData().szEIDNumber;
            m_newData.szEIDNumberDI = BarcodeShape.GetEncodeData().szEIDNumberDI;
            m_newData.szPartNumber = BarcodeShape.GetEncodeData().szPartNumber;
            m_newData.szPartNumberDI = BarcodeShape.GetEncodeData().szPartNumberDI;
            m_newData.szPDF417FileID = BarcodeShape.GetEncodeData().szPDF417FileID;
            m_newData.szPDF417FileName = BarcodeShape.GetEncodeData().szPDF417FileName;
            m_newData.szPDF417Sender = BarcodeShape.GetEncodeData().szPDF417Sender;
            m_newData.szQRFmtAppIndicator = BarcodeShape.GetEncodeData().szQRFmtAppIndicator;
            m_newData.szSerialNumber = BarcodeShape.GetEncodeData().szSerialNumber;
            m_newData.szSerialNumberDI = BarcodeShape.GetEncodeData().szSerialNumberDI;
            m_newData.szSerialNumberOutVar = BarcodeShape.GetEncodeData().szSerialNumberOutVar;
            m_newData.szString = BarcodeShape.GetEncodeData().szString;
            m_newData.szVariableName = BarcodeShape.GetEncodeData().szVariableName;
            // ReDo compares ShapeId and bcType from this block. LayerId is compared by the
            // redo-side nested walks, not by ReDo's top-level barcode match.
            m_newData.LayerId = BarcodeShape.LayerID;
            m_newData.ShapeId = BarcodeShape.GetID();
            m_newData.LocationX = BarcodeShape.LocationX;
            m_newData.LocationY = BarcodeShape.LocationY;
            m_newData.Angle = BarcodeShape.Angle;
            m_newData.dLineDistance = BarcodeShape.GetEncodeData().dLineDistance;
            m_newData.dLatticeBarRadius = BarcodeShape.GetEncodeData().dLatticeBarRadius;
            m_newData.nMatrixBarType = BarcodeShape.GetEncodeData().nMatrixBarType;
            m_newData.nHatchType = BarcodeShape.GetEncodeData().nHatchType;
            m_newData.nLatticeBarNegativePolarityLineNum = BarcodeShape.GetEncodeData().nLatticeBarNegativePolarityLineNum;
            m_newData.bBarCodeDirect = BarcodeShape.GetEncodeData().bBarCodeDirect;
            m_newData.bHatchLineConnectEnable = BarcodeShape.GetEncodeData().bHatchLineConnectEnable;
            m_newData.bHatchEnable = BarcodeShape.GetEncodeData().bHatchEnable;
            m_newData.bSerpentineHatchEnable = BarcodeShape.GetEncodeData().bSerpentineHatchEnable;
            m_newData.bDotMatrixBarCodeEnable = BarcodeShape.GetEncodeData().bDotMatrixBarCodeEnable;
            m_newData.bDefalutSize = BarcodeShape.GetEncodeData().bDefalutSize;
            m_newData.dNegativeMatrixBorderWidth = BarcodeShape.GetEncodeData().dNegativeMatrixBorderWidth;
            m_newData.dNegativeMatrixBorderHeight = BarcodeShape.GetEncodeData().dNegativeMatrixBorderHeight;
            Ecode_NewData.Add(m_newData);
        }
        /// <summary>
        /// Copies the text shape's TTF settings plus its X, Y, angle, width, height and ID into
        /// old_ttfInfo, then appends it to old_ttfInfoList, where the undo walks find it by shapeId
        /// and fontType.
        /// </summary>
        public void m_oldDataTextClone(HM_Text2D textEntity)
        {
            old_ttfInfo.curPointPosition = textEntity.getTTFInfo().curPointPosition;
            old_ttfInfo.fontType = textEntity.getTTFInfo().fontType;
            old_ttfInfo.strEdit = textEntity.getTTFInfo().strEdit;
            old_ttfInfo.fontSize = textEntity.getTTFInfo().fontSize;
            old_ttfInfo.charGap = textEntity.getTTFInfo().charGap;
            old_ttfInfo.scaleX = textEntity.getTTFInfo().scaleX;
            old_ttfInfo.scaleY = textEntity.getTTFInfo().scaleY;
            old_ttfInfo.m_arcText = textEntity.getTTFInfo().m_arcText;
            old_ttfInfo.m_alignType = textEntity.getTTFInfo().m_alignType;
            old_ttfInfo.lineSpace = textEntity.getTTFInfo().lineSpace;
            old_ttfInfo.X = textEntity.X;
            old_ttfInfo.Y = textEntity.Y;
            old_ttfInfo.Angle = textEntity.Angle;
            old_ttfInfo.Width = textEntity.Width;
            // The shape property is spelled Hight and feeds the snapshot's Height, which the undo
            // walks write back into Hight.
            old_ttfInfo.Height = textEntity.Hight;
            old_ttfInfo.shapeId = textEntity.GetID();
            // The undo walks later pass this entry's strEdit, X and Y to Do_TTF_Hatch and hand the
            // whole entry to setTTFInfo.
            old_ttfInfoList.Add(old_ttfInfo);
        }
        /// <summary>
        /// Post-edit text snapshot for new_ttfInfoLsit, taken from the same TTF info and position
        /// values as the old one.
        /// </summary>
        public void m_newDataTextClone(HM_Text2D textEntity)
        {
            new_ttfInfo.curPointPosition = textEntity.getTTFInfo().curPointPosition;
            new_ttfInfo.fontType = textEntity.getTTFInfo().fontType;
            new_ttfInfo.strEdit = textEntity.getTTFInfo().strEdit;
            new_ttfInfo.fontSize = textEntity.getTTFInfo().fontSize;
            new_ttfInfo.charGap = textEntity.getTTFInfo().charGap;
            new_ttfInfo.scaleX = textEntity.getTTFInfo().scaleX;
            new_ttfInfo.scaleY = textEntity.getTTFInfo().scaleY;
            new_ttfInfo.m_arcText = textEntity.getTTFInfo().m_arcText;
            new_ttfInfo.m_alignType = textEntity.getTTFInfo().m_alignType;
            new_ttfInfo.lineSpace = textEntity.getTTFInfo().lineSpace;
            new_ttfInfo.X = textEntity.X;
            new_ttfInfo.Y = textEntity.Y;
            new_ttfInfo.Width = textEntity.Width;
            new_ttfInfo.Height = textEntity.Hight;
            new_ttfInfo.shapeId = textEntity.GetID();
            new_ttfInfoLsit.Add(new_ttfInfo);
        }
        /// <summary>
        /// Stores the logo's vertex elements themselves, not new points built from X and Y as
        /// m_newLogoDataClone does, together with the logo ID, into old_LogoData.
        /// </summary>
        public void m_oldLogoDataClone(HM_Logo LogoShape)
        {

            m_oldLogoData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < LogoShape.Vertices.Count; i++)
            {
                m_oldLogoData.Vertices.Add(LogoShape.Vertices[i]);
            }
            m_oldLogoData.m_uId = LogoShape.m_uID;
            old_LogoData.Add(m_oldLogoData);
        }
        /// <summary>
        /// Records the image centre from Location, its angle and size, and a cloned Bitmap, keyed
        /// by m_uID.
        /// </summary>
        public void m_oldDataImageClone(HM_Image ImageShape)
        {
            m_oldImageData.CenterX = ImageShape.Location.X;
            m_oldImageData.CenterY = ImageShape.Location.Y;
            m_oldImageData.ImageAngle = ImageShape.ImageAngle;
            m_oldImageData.ImageHeight = ImageShape.ImageHeight;
            m_oldImageData.ImageWidth = ImageShape.ImageWidth;
            // Bitmap.Clone returns a separate image object, so later pixel edits to the shape's
            // bitmap do not reach this snapshot. The cast is needed because Clone returns object.
            m_oldImageData.ImageDataClone = (Bitmap)ImageShape.ImageData.Clone();
            m_oldImageData.m_uId = ImageShape.m_uID;
            old_ImageData.Add(m_oldImageData);

        }

        /// <summary>
        /// Builds new LorderiaPoint objects from X and Y, so the snapshot keeps only the coordinates and
        /// not the original point objects.
        /// </summary>
        public void m_oldBezierDataClone(HM_BezierCurve2D bezierCurve)
        {
            m_oldBezierCurveData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < bezierCurve.Vertices.Count; i++)
            {
                m_oldBezierCurveData.Vertices.Add(new LorderiaPoint( bezierCurve.Vertices[i].X,bezierCurve.Vertices[i].Y));
            }
            m_oldBezierCurveData.m_uID = bezierCurve.m_uID;
            // The struct value is copied into the list together with the reference to the vertex
            // list built just above.
            old_BezierCurveData.Add(m_oldBezierCurveData);
        }

        /// <summary>
        /// B-curve snapshot: new points from each vertex's X and Y, plus the ID, appended to
        /// old_BCurveData.
        /// </summary>
        public void m_oldBCurveDataClone(HM_BCurve BCurve)
        {
            m_oldBCurveData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < BCurve.Vertices.Count; i++)
            {
                m_oldBCurveData.Vertices.Add(new LorderiaPoint(BCurve.Vertices[i].X,BCurve.Vertices[i].Y));
            }
            m_oldBCurveData.m_uID = BCurve.m_uID;
            old_BCurveData.Add(m_oldBCurveData);
        }
        /// <summary>
        /// Grid snapshot that adds the row and column counts to the vertex copies.
        /// </summary>
        public void m_oldGridDataClone(HM_Grid Grid)
        {
            m_oldGridData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < Grid.Vertices.Count; i++)
            {
                m_oldGridData.Vertices.Add(new LorderiaPoint( Grid.Vertices[i].X,Grid.Vertices[i].Y));
            }
            m_oldGridData.m_uID = Grid.m_uID;
            m_oldGridData.NumberofCloumn = Grid.NumberofCloumn;
            m_oldGridData.NumberofROW = Grid.NumberofROW;
            old_GridData.Add(m_oldGridData);
        }
        /// <summary>
        /// Copies the spiral's centre, circleNum, radii, pitch, SpiralAngle, DrawFlag and ID.
        /// processCombine and processGroup look these entries up by m_uID.
        /// </summary>
        public void m_oldSpiralDataClone(HM_SpiralLine Spiral)
        {
            m_oldSpiralData.CenterX = Spiral.CenterX;
            m_oldSpiralData.CenterY = Spiral.CenterY;
            m_oldSpiralData.circleNum = Spiral.circleNum;
            m_oldSpiralData.DrawFlag = Spiral.DrawFlag;
            m_oldSpiralData.InnerRadius = Spiral.InnerRadius;
            m_oldSpiralData.Pitch = Spiral.Pitch;
            m_oldSpiralData.Radius = Spiral.Radius;
            m_oldSpiralData.SpiralAngle = Spiral.SpiralAngle;
            m_oldSpiralData.m_uID = Spiral.m_uID;
            old_SpiralData.Add(m_oldSpiralData);
        }
        /// <summary>
        /// Only X and Y of each end point are copied. StartZ and EndZ keep whatever the buffer
        /// already holds, which is 0 because nothing here assigns them.
        /// </summary>
        public void m_oldLineDataClone(HM_Line2D line)
        {
            m_oldLineData.StartX = line.StartX;
            m_oldLineData.StartY = line.StartY;
            m_oldLineData.EndX = line.EndX;
            m_oldLineData.EndY = line.EndY;
            m_oldLineData.m_uID = line.m_uID;
            old_LineData.Add(m_oldLineData);
        }
        /// <summary>
        /// Polygon vertex elements are added as they are, without building new points, unlike the
        /// polyline and point snapshots.
        /// </summary>
        public void m_oldPolygongDataClone(HM_PolyGon2D polyGon)
        {
            m_oldPolygonData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < polyGon.Vertices.Count; i++)
            {
                m_oldPolygonData.Vertices.Add(polyGon.Vertices[i]);
            }
            m_oldPolygonData.m_uId = polyGon.m_uID;
            old_PolygonData.Add(m_oldPolygonData);
        }
        /// <summary>
        /// The list capacity is preset to the vertex count, and points are rebuilt from X and Y and
        /// stored with MarkTime and the ID.
        /// </summary>
        public void m_oldPointDataClone(HM_Point2D point)
        {
            m_oldPointData.Vertices = new List<LorderiaPoint>(point.Vertices.Count);
            for (int i = 0; i < point.Vertices.Count; i++)
            {
                m_oldPointData.Vertices.Add(new LorderiaPoint(point.Vertices[i].X, point.Vertices[i].Y));
            }
            m_oldPointData.MarkTime = point.MarkTime;
            m_oldPointData.m_uID = point.m_uID;
            old_PointData.Add(m_oldPointData);
        }

        /// <summary>
        /// Polyline snapshot called from SetOldState for shapes whose property type is PolyLine.
        /// Vertices are rebuilt from X and Y into a list sized to the vertex count.
        /// </summary>
        public void m_oldPolylineDataClone(HM_PolyLine2D polyLine)
        {
            m_oldoPolylineData.Vertices = new List<LorderiaPoint>(polyLine.Vertices.Count);
            for (int i = 0; i < polyLine.Vertices.Count; i++)
            {
                m_oldoPolylineData.Vertices.Add(new LorderiaPoint(polyLine.Vertices[i].X, polyLine.Vertices[i].Y));
            }
            m_oldoPolylineData.m_uId = polyLine.m_uID;
            old_PolylineData.Add(m_oldoPolylineData);
        }
        /// <summary>
        /// Post-edit polyline snapshot into new_PolylineData, copying points the same way.
        /// </summary>
        public void m_newPolylineDataClone(HM_PolyLine2D polyLine)
        {
            m_newPolylineData.Vertices = new List<LorderiaPoint>(polyLine.Vertices.Count);
            for (int i = 0; i < polyLine.Vertices.Count; i++)
            {
                m_newPolylineData.Vertices.Add(new LorderiaPoint(polyLine.Vertices[i].X, polyLine.Vertices[i].Y));
            }
            m_newPolylineData.m_uId = polyLine.m_uID;
            new_PolylineData.Add(m_newPolylineData);

        }

        /// <summary>
        /// Post-edit logo snapshot; here each vertex becomes a new point from X and Y.
        /// </summary>
        public void m_newLogoDataClone(HM_Logo LogoShape)
        {
            m_newLogoData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < LogoShape.Vertices.Count; i++)
            {
                m_newLogoData.Vertices.Add(new LorderiaPoint(LogoShape.Vertices[i].X, LogoShape.Vertices[i].Y));
            }
            m_newLogoData.m_uId = LogoShape.m_uID;
            new_LogoData.Add(m_newLogoData);
        }
        /// <summary>
        /// Post-edit image snapshot with its own Bitmap clone, appended to new_ImageData.
        /// </summary>
        public void m_newDataImageClone(HM_Image ImageShape)
        {
            m_newImageData.CenterX = ImageShape.Location.X;
            m_newImageData.CenterY = ImageShape.Location.Y;
            m_newImageData.ImageAngle = ImageShape.ImageAngle;
            m_newImageData.ImageHeight = ImageShape.ImageHeight;
            m_newImageData.ImageWidth = ImageShape.ImageWidth;
            m_newImageData.ImageDataClone = (Bitmap)ImageShape.ImageData.Clone();
            m_newImageData.m_uId = ImageShape.m_uID;
            new_ImageData.Add(m_newImageData);

        }

        /// <summary>
        /// Post-edit Bézier snapshot with new points from X and Y, appended to new_BezierCurveData.
        /// </summary>
        public void m_newBezierDataClone(HM_BezierCurve2D bezierCurve)
        {
            m_newBezierCurveData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < bezierCurve.Vertices.Count; i++)
            {
                m_newBezierCurveData.Vertices.Add(new LorderiaPoint(bezierCurve.Vertices[i].X,bezierCurve.Vertices[i].Y));
            }
            m_newBezierCurveData.m_uID = bezierCurve.m_uID;
            new_BezierCurveData.Add(m_newBezierCurveData);
        }

        /// <summary>
        /// Post-edit B-curve snapshot following the same pattern as the old-state version.
        /// </summary>
        public void m_newBCurveDataClone(HM_BCurve BCurve)
        {
            m_newBCurveData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < BCurve.Vertices.Count; i++)
            {
                m_newBCurveData.Vertices.Add(new LorderiaPoint(BCurve.Vertices[i].X,BCurve.Vertices[i].Y));
            }
            m_newBCurveData.m_uID = BCurve.m_uID;
            new_BCurveData.Add(m_newBCurveData);
        }
        /// <summary>
        /// Post-edit grid snapshot, including the row and column counts.
        /// </summary>
        public void m_newGridDataClone(HM_Grid Grid)
        {
            m_newGridData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < Grid.Vertices.Count; i++)
            {
                m_newGridData.Vertices.Add(new LorderiaPoint(Grid.Vertices[i].X,Grid.Vertices[i].Y));
            }
            m_newGridData.m_uID = Grid.m_uID;
            m_newGridData.NumberofCloumn = Grid.NumberofCloumn;
            m_newGridData.NumberofROW = Grid.NumberofROW;
            new_GridData.Add(m_newGridData);
        }
        /// <summary>
        /// Post-edit spiral snapshot. new_ProcessCombineShape and new_ProcessGroupShape apply these
        /// entries by m_uID.
        /// </summary>
        public void m_newSpiralDataClone(HM_SpiralLine Spiral)
        {
            m_newSpiralData.CenterX = Spiral.CenterX;
            m_newSpiralData.CenterY = Spiral.CenterY;
            m_newSpiralData.circleNum = Spiral.circleNum;
            m_newSpiralData.DrawFlag = Spiral.DrawFlag;
            m_newSpiralData.InnerRadius = Spiral.InnerRadius;
            m_newSpiralData.Pitch = Spiral.Pitch;
            m_newSpiralData.Radius = Spiral.Radius;
            m_newSpiralData.SpiralAngle = Spiral.SpiralAngle;
            m_newSpiralData.m_uID = Spiral.m_uID;
            new_SpiralData.Add(m_newSpiralData);
        }
        /// <summary>
        /// Post-edit line snapshot; as in the old-state version, Z values are not copied.
        /// </summary>
        public void m_newLineDataClone(HM_Line2D line)
        {
            m_newLineData.StartX = line.StartX;
            m_newLineData.StartY = line.StartY;
            m_newLineData.EndX = line.EndX;
            m_newLineData.EndY = line.EndY;
            m_newLineData.m_uID = line.m_uID;
            new_LineData.Add(m_newLineData);
        }
        /// <summary>
        /// Post-edit polygon snapshot that, like the old one, adds the vertex elements themselves.
        /// </summary>
        public void m_newPolygongDataClone(HM_PolyGon2D polyGon)
        {
            m_newPolygonData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < polyGon.Vertices.Count; i++)
            {
                m_newPolygonData.Vertices.Add(polyGon.Vertices[i]);
            }
            m_newPolygonData.m_uId = polyGon.m_uID;
            new_PolygonData.Add(m_newPolygonData);
        }
        /// <summary>
        /// Post-edit point snapshot with rebuilt points, MarkTime and ID.
        /// </summary>
        public void m_newPointDataClone(HM_Point2D point)
        {
            m_newPointData.Vertices = new List<LorderiaPoint>(point.Vertices.Count);
            for (int i = 0; i < point.Vertices.Count; i++)
            {
                m_newPointData.Vertices.Add(new LorderiaPoint(point.Vertices[i].X, point.Vertices[i].Y));
            }
            m_newPointData.MarkTime = point.MarkTime;
            m_newPointData.m_uID = point.m_uID;
            new_PointData.Add(m_newPointData);
        }
        #endregion
        //资源释放
        public override void ResourceDestory()
        {
            // Releases the references this action holds by setting its lists to null, then lets
            // the base class do its own cleanup. After this, UnDo and ReDo would throw
            // NullReferenceException at m_lstEntities.Clear(), so it must be the last call on the
            // object. The barcode lists and the scratch buffers are left as they are.
            m_lstEntities = null;
            m_arrShapeContextInfoPre=null;
            m_arrShapeContextInfoThis=null;

            old_ttfInfoList =null;
            new_ttfInfoLsit=null;

            old_PolylineData=null;
            new_PolylineData=null;

            old_combineList=null;
            new_combineList=null;

            old_groupList=null;
            new_groupList=null;

            old_LogoData=null;
            new_LogoData=null;

            old_ImageData=null;
            new_ImageData=null;

            old_BezierCurveData=null;
            new_BezierCurveData=null;

            old_BCurveData=null;
            new_BCurveData=null;

            old_GridData=null;
            new_GridData=null;

            old_SpiralData=null;
            new_SpiralData=null;

            old_LineData=null;
            new_LineData=null;

            old_PolygonData=null;
            new_PolygonData=null;

            old_PointData=null;
            new_PointData=null;
            // Base cleanup runs after this class has dropped its own lists.
            base.ResourceDestory();

        }

        /// <summary>
        /// Vertex copy and ID of a B-curve.
        /// </summary>
        private struct BCurveData
        {
            public List<LorderiaPoint> Vertices;
            public uint m_uID;
        }

        /// <summary>
        /// Vertex copy and ID of a Bézier curve.
        /// </summary>
        private struct BezierCurveData
        {
            public List<LorderiaPoint> Vertices;
            public uint m_uID;
        }

        /// <summary>
        /// Geometry of a combination container. PolylineVertex gets a new empty list in SetOldState
        /// and SetNewState.
        /// </summary>
        private struct CombineData
        {
            public double Height;
            public double Width;
            public double Angle;
            public double LocationX;
            public double LocationY;
            public double m_LeftBound;
            public double m_RightBound;
            public double m_TopBound;
            public double m_BottomBound;
            public List<LorderiaPoint> PolylineVertex;
            public float LogoAngle;
            public uint m_uID;
        }

        /// <summary>
        /// Grid vertices plus the grid's row and column counts.
        /// </summary>
        private struct GridData
        {
            public List<LorderiaPoint> Vertices;
            public int NumberofROW;
            public int NumberofCloumn;
            public uint m_uID;
        }

        /// <summary>
        /// Group geometry: the same fields as CombineData, without the vertex list and LogoAngle.
        /// </summary>
        private struct GroupData
        {
            public double Height;
            public double Width;
            public double Angle;
            public double LocationX;
            public double LocationY;
            public double m_LeftBound;
            public double m_RightBound;
            public double m_TopBound;
            public double m_BottomBound;
            public uint m_uID;
        }

        /// <summary>
        /// Image centre, size and angle, plus a Bitmap copy that belongs to the snapshot.
        /// </summary>
        private struct ImageData
        {
            public float CenterX;
            public float CenterY;
            public float ImageHeight;
            public float ImageWidth;
            public double ImageAngle;
            public Bitmap ImageDataClone;
            public uint m_uId;
        }

        /// <summary>
        /// Line end points. Z fields exist, but the clone methods fill only X and Y.
        /// </summary>
        private struct LineData
        {
            public double StartX;
            public double StartY;
            public double StartZ;
            public double EndX;
            public double EndY;
            public double EndZ;
            public uint m_uID;
        }

        /// <summary>
        /// Logo vertices and the logo's ID.
        /// </summary>
        private struct LogoData
        {
            public List<LorderiaPoint> Vertices;
            public uint m_uId;
        }

        /// <summary>
        /// Point vertices with MarkTime and ID.
        /// </summary>
        private struct PointData
        {
            public List<LorderiaPoint> Vertices;
            public float MarkTime;
            public uint m_uID;
        }

        /// <summary>
        /// Polyline vertices and ID.
        /// </summary>
        private struct PolyLineData
        {
            public List<LorderiaPoint> Vertices;
            public uint m_uId;
        }

        /// <summary>
        /// Polygon vertices and ID.
        /// </summary>
        public struct PolygongData
        {
            public List<LorderiaPoint> Vertices;
            public uint m_uId;
        }

        /// <summary>
        /// Spiral parameters matched back by m_uID. CenterZ and twopi are part of the struct, but
        /// the clone methods do not set them.
        /// </summary>
        private struct SpiralData
        {
            public float CenterX;
            public float CenterY;
            public float CenterZ;
            public float Radius;
            public int circleNum;
            public double InnerRadius;
            public double Pitch;
            public double SpiralAngle;
            public bool DrawFlag;
            public double twopi;
            public uint m_uID;
        }
    }
}
