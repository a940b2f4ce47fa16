/*
 * A composite drawing shape that holds two member lists, circleList and otherList, and passes
 * nearly every edit, hit-test, export and marking call on to each member in turn, circleList
 * first. Position, rotation angle and a cached bounding box (m_LeftBound, m_RightBound,
 * m_TopBound, m_BottomBound) belong to the combination itself. RefreshBounds rebuilds the box from
 * member extents, and RefreshLocationSystem turns it into m_ptLocation according to a global
 * anchor setting. Edits run as Edit_Start, then Edit_Do steps, then Edit_End: the steps stage a
 * pending angle in tempAngle, and Edit_End commits it to angle and beforeAngle. A separate Vision
 * path works on cloned snapshots and only swaps them into the member lists in Edit_End_vision.
 * Drawing flattens nested members into one list to compute and draw hatch lines, and the UDM
 * methods write outline and hatch data inside optional repeat blocks.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using System.Collections;
using System.Collections.Generic;

using System.IO;
using System.Text;

using System.Runtime.Serialization;


using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Serialize;
using Lorderia.Framework.Shapes;

namespace DrataTix
{
    /// <summary>
    /// Inherits group behaviour from LorderiaGroup but keeps its own two member lists. Nested
    /// HM_Group and HM_Combina members are recognised by ShapeType, and the drawing, flattening and
    /// index-reset methods recurse into them.
    /// </summary>
    [Serializable]
    public class HM_Combina : LorderiaGroup, IBinarySerializable, I_HM_EntityCommon
    {

        #region Fileds

        //矩形的保存列表
        public List<LorderiaShape> m_entyList;

        /// <summary>
        /// View used to turn world values into pixels in Draw_Hatch and IsCursorOnEntity, for the
        /// hatch computation and for RefreshBound. SetView passes a new view on to each member,
        /// while the deserializing constructor leaves this field unset.
        /// </summary>
        private UserControl_ZoomView m_view;

        //记录该组合图形的数量
        private List<LorderiaShape> circleList = new List<LorderiaShape>();
        /// <summary>
        /// Holds every member that is not in circleList. separateShape fills it from m_entyList,
        /// where AddShapes queues entries, and Edit_DoContrac_Expand can replace its whole contents
        /// with offset polylines.
        /// </summary>
        private List<LorderiaShape> otherList = new List<LorderiaShape>();

        //vision下的list
        private List<LorderiaShape> circleList_Vision = new List<LorderiaShape>();
        /// <summary>
        /// Source lists for the Vision path. Edit_Start_Vision fills them from circleList and
        /// otherList when they are empty, and separateShape adds to otherList_Vision alongside
        /// otherList, so the same objects sit in both lists.
        /// </summary>
        private List<LorderiaShape> otherList_Vision = new List<LorderiaShape>();


        /// <summary>
        /// Scratch slots that hold the clone made in the current loop pass of the Vision methods.
        /// Their values are only read within that pass.
        /// </summary>
        private LorderiaShape tmpaenty_circle;
        private LorderiaShape tmpaenty_other;
        /// <summary>
        /// Anchor point read by the X and Y getters. RefreshLocationSystem sets it from the bounds,
        /// and the X and Y setters store the assigned value here after panning the members.
        /// </summary>
        public PointVal_t m_ptLocation;

        /// <summary>
        /// Pending angle during an edit. Edit_Start seeds it with Angle, rotations and flips
        /// overwrite it, and Edit_End wraps it by one 360 step and commits it to angle.
        /// </summary>
        public double tempAngle = 0.0;
        /// <summary>
        /// Last absolute angle applied to the members. The Angle setter and RefreshData subtract it
        /// from the new angle, so the members are rotated only by the difference rather than by the
        /// full value again.
        /// </summary>
        public double beforeAngle = 0.0;

        PointF startPoint = new PointF(0f, 0f);
        PointF endPoint = new PointF(0f, 0f);


        /// <summary>
        /// Edit-started clones of the Vision lists taken by Edit_Start_Vision. Every pan or rotate
        /// step clones from these again, so steps are measured from this snapshot and do not add
        /// up.
        /// </summary>
        private List<LorderiaShape> tmpcircleList_Vision = new List<LorderiaShape>();
        private List<LorderiaShape> tmpotherList_Vision = new List<LorderiaShape>();

        /// <summary>
        /// Result of the latest Vision pan or rotate step. Edit_End_vision moves these objects into
        /// the real member lists and into the snapshots.
        /// </summary>
        private List<LorderiaShape> tmpcircleList = new List<LorderiaShape>();
        private List<LorderiaShape> tmpotherList = new List<LorderiaShape>();


        /// <summary>
        /// Last Vision pan offsets, rotation angle and rotation centre, as recorded by
        /// Edit_DoPan_Vision and Edit_DoRotate_Vision.
        /// </summary>
        double dDeltaX_Vision = 0;
        double dDeltaY_Vision = 0;
        double dAngle_Vision = 0;  //顺时针为正，逆时针为负
        PointVal_t ptReference_Vision = new PointVal_t();//相对中心旋转

        /// <summary>
        /// Cached bounding box in world values, current only right after RefreshBounds. Top holds
        /// the larger Y and Bottom the smaller, since FindExtents reports (Left, Bottom) as the
        /// lower-left corner.
        /// </summary>
        public double m_LeftBound = 0;
        public double m_RightBound = 0;
        public double m_TopBound = 0;
        public double m_BottomBound = 0;

        /// <summary>
        /// Repeat-block offset and packet index captured when UDMGenBin writes a repeat head. Both
        /// are passed back to Gen_RecycleTail to close the same block.
        /// </summary>
        uint noffset = 0;
        byte Addr = 0;

        /// <summary>
        /// Committed rotation angle. It is read through Angle and serialized under the key "Angle".
        /// </summary>
        private double angle = 0;

        #endregion

        #region Attributes
        /// <summary>
        /// These getters return the live lists rather than copies, so a caller that adds or clears
        /// items changes the combination directly.
        /// </summary>
        public List<LorderiaShape> CircleList
        {
            get { return circleList; }
        }
        public List<LorderiaShape> OtherList
        {
            get { return otherList; }
        }

        public List<LorderiaShape> CircleList_Vision
        {
            get { return circleList_Vision; }
        }

        public List<LorderiaShape> OtherList_Vision
        {
            get { return otherList_Vision; }
        }

        #endregion

        #region constructor

        /// <summary>
        /// Sets only the entry list and the view. circleList and otherList start empty from their
        /// field initializers, and the bounds stay at zero until RefreshBounds runs.
        /// </summary>
        public HM_Combina(UserControl_ZoomView _view)
        {
            m_entyList = new List<LorderiaShape>();
            m_view = _view;
        }

        /// <summary>
        /// Stores the view and hands it to every member through I_HM_EntityCommon, in circleList
        /// and then otherList. The cast throws InvalidCastException for a member that does not
        /// implement that interface.
        /// </summary>
        public void SetView(ref UserControl_ZoomView _view)
        {
            m_view = _view;

            LorderiaShape shape;
            I_HM_EntityCommon entityCommon;

            foreach (LorderiaShape s in circleList)
            {
                shape = s;
                entityCommon = (I_HM_EntityCommon)shape;
                entityCommon.SetView(ref _view);
            }

            foreach (LorderiaShape s in otherList)
            {
                shape = s;
                entityCommon = (I_HM_EntityCommon)shape;
                entityCommon.SetView(ref _view);
            }
        }

        /// <summary>
        /// Turns on both outline and hatch for the shape before queuing it in m_entyList. The shape
        /// is not drawn or marked through this combination until separateShape copies it into
        /// otherList.
        /// </summary>
        public void AddShapes(LorderiaShape ashape)
        {
            ashape.OutLine = true;
            ashape.HatchLine = true;

            this.m_entyList.Add(ashape);
        }

        //分离、合并功能
        public void separateShape()
        {
            // Clears each entry's hatch patterns, then adds the same object to both otherList and
            // otherList_Vision. m_entyList is not emptied, so a second call adds every entry
            // again.
            foreach (LorderiaShape s in m_entyList)
            {
                s.hatchPatternList.Clear();
                this.otherList.Add(s);
                this.otherList_Vision.Add(s);
            }
        }

        /// <summary>
        /// Replaces both member lists with clones of the source's members. The cast requires
        /// sourceShape to be an HM_Combina and throws otherwise; the Vision lists and the private
        /// angle field are not touched here.
        /// </summary>
        protected override void CopyShape(LorderiaShape sourceShape)
        {
            HM_Combina dstShape = (HM_Combina)sourceShape;
            // Copy The list

            this.CircleList.Clear();
            for (int i = 0; i < dstShape.CircleList.Count; i++)
            {
                LorderiaShape tmp = dstShape.CircleList[i].Clone();
                CircleList.Add(tmp);
            }

            this.OtherList.Clear();
            for (int i = 0; i < dstShape.OtherList.Count; ++i)
            {
                LorderiaShape tmp = dstShape.OtherList[i].Clone();
                OtherList.Add(tmp);
            }


        }

        /// <summary>
        /// Expects an HM_Property_Combina and lets it write its stored values back onto this shape
        /// through RestoreParam. Any other argument type makes the cast throw.
        /// </summary>
        public override void HM_SetObjectParam(object theParam)
        {
            HM_Property_Combina param = (HM_Property_Combina)theParam;
            param.RestoreParam(this);
        }
        /// <summary>
        /// Builds a property object from this combination, the same type HM_SetObjectParam accepts
        /// back.
        /// </summary>
        public override object HM_GetObjectParam()
        {
            return new HM_Property_Combina(this);
        }


        /// <summary>
        /// Does nothing for a combination.
        /// </summary>
        public void HM_GenerateShape(SerializationInfo info, StreamingContext context)
        {

        }

        public override void HM_SetObjectData(ref LorderiaShape theDummyShape)
        {

        }

        //序列化组合对象
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes both member lists and the committed angle before the base data. The
            // deserializing constructor reads the same three keys, so their names must stay in
            // step with it.
            info.AddValue("circleList", circleList);
            info.AddValue("otherList", otherList);
            info.AddValue("Angle", angle);
            //需要把原来改变的角度信息也加载进去
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Restores the members and the angle, then sets beforeAngle to the loaded angle so the
        /// next Angle assignment rotates only by the difference. The Vision lists stay empty from
        /// their initializers and m_view and m_entyList stay unset, so SetView has to supply a view
        /// before drawing or hit-testing.
        /// </summary>
        protected HM_Combina(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            circleList = (List<LorderiaShape>)info.GetValue("circleList", typeof(List<LorderiaShape>));
            otherList = (List<LorderiaShape>)info.GetValue("otherList", typeof(List<LorderiaShape>));
            // The stored double is cast to float before being kept in a double field, so the
            // restored angle carries float precision.
            angle = (float)info.GetDouble("Angle");
            beforeAngle = angle;
        }
        #endregion

        #region method
        /// <summary>
        /// Re-applies the change in Angle since the last applied value to the members and then
        /// recomputes the bounds. For example, with Angle 30 and beforeAngle 10 the members rotate
        /// by 20 and beforeAngle becomes 30. No Edit_End follows, so the rotation is left staged in
        /// tempAngle and angle itself is not changed here.
        /// </summary>
        public void RefreshData()  //音叉表笔移动则组合图形也需要重新编译（坐标）
        {
            this.Edit_Start();
            // The pivot is X plus half the width and Y plus half the height, so which point of the
            // shape it lands on depends on the anchor RefreshLocationSystem chose for X and Y.
            PointVal_t rotate0 = new PointVal_t((this.X + (this.m_RightBound - this.m_LeftBound) / 2), (this.Y + (this.m_TopBound - this.m_BottomBound) / 2));
            double _temp = this.Angle - this.beforeAngle;
            this.beforeAngle = this.Angle;
            this.Edit_DoRotate(rotate0, _temp);
            this.bDrawTempGraph = false;
            this.RefreshBounds();
        }

        /// <summary>
        /// Collects member IDs depth-first, circle members before other members, and appends this
        /// shape's own ID last. If any step throws, the whole result is replaced by the base
        /// implementation's list.
        /// </summary>
        public override List<uint> GetIDS()
        {
            try
            {
                List<uint> ULList = new List<uint>();

                LorderiaShape shape;
                foreach (LorderiaShape s in circleList)
                {
                    shape = s;
                    ULList.AddRange(shape.GetIDS());
                }
                foreach (LorderiaShape s in otherList)
                {
                    shape = s;
                    ULList.AddRange(shape.GetIDS());
                }

                ULList.Add(this.GetID());

                return ULList;
            }
            catch (Exception)
            {
                return base.GetIDS();
            }
        }

        /// <summary>
        /// Resets the IDs of all members before the combination's own ID.
        /// </summary>
        public override void ResetID()
        {
            LorderiaShape shape;
            foreach (LorderiaShape s in circleList)
            {
                shape = s;
                shape.ResetID();
            }
            foreach (LorderiaShape s in otherList)
            {
                shape = s;
                shape.ResetID();
            }
            base.ResetID();
        }

        //克隆方法，实现深拷贝
        public override LorderiaShape Clone()
        {
            // Deep copy: a new combination on the same view, colour and base entity fields copied,
            // and each member cloned into the matching list. The private angle field and the
            // Vision lists are not copied, so the clone starts with angle 0.
            HM_Combina dstShape = new HM_Combina(this.m_view);

            dstShape.ColorRGB = this.ColorRGB;
            base.CopyEntityFields(dstShape);
            for (int i = 0; i < circleList.Count; ++i)    //深拷贝其引用的EtlShape对象
            {
                dstShape.circleList.Add(this.circleList[i].Clone());
            }
            for (int i = 0; i < otherList.Count; ++i)
            {
                dstShape.otherList.Add(this.otherList[i].Clone());
            }
            return dstShape;
        }

        /// <summary>
        /// 拖动物体时画图显示
        /// </summary>
        /// <param name="g">图形图像</param>
        public override void Draw_Temp(Graphics g)
        {
            // Drag preview: each member draws its own temporary image, and no hatch is drawn at
            // this stage.
            LorderiaShape shape;
            foreach (LorderiaShape s in this.circleList)
            {
                shape = s;
                shape.Draw_Temp(g);
            }
            foreach (LorderiaShape s in this.otherList)
            {
                shape = s;
                shape.Draw_Temp(g);
            }
        }

        /// <summary>
        /// A combination draws no proximity points.
        /// </summary>
        public override void DrawProximityPoints(Graphics g)
        {
        }
        //清理 hatchLinePoints 调用组合内的 绘图方法
        public void ProcessCombineShape(Graphics g, ref List<LorderiaShape> totalShape)
        {
            // Marks each member finished, gives it this combination's colour and hatch-recompute
            // flag, draws it and appends it to totalShape. Nested Group and Combina members are
            // not drawn as a whole; they recurse and add their own leaves instead. Other members
            // whose type is UNKNOWN are drawn but left out of totalShape, so they play no part in
            // the hatch computation.
            LorderiaShape member;

            foreach (LorderiaShape shape in CircleList)
            {
                member = shape;
                // Members take the combination's colour on every draw, overwriting whatever colour
                // they had.
                member.m_bPlotFinished = true;
                member.ColorRGB = this.ColorRGB;
                member.IsCalHatchDate = IsCalHatchDate;
                member.Draw_Final(g);
                totalShape.Add(member);
            }

            foreach (LorderiaShape shape in OtherList)
            {
                member = shape;
                if (member.ShapeType == LorderiaShapeType.Group)//元素若是Group类型
                {
                    member.m_bPlotFinished = true;
                    member.ColorRGB = this.ColorRGB;
                    member.IsCalHatchDate = IsCalHatchDate;
                    //用作保存当前图形路径，避免多层循环操作路径容器中数据
                    ((HM_Group)member).ProcessGroupShape(g, ref totalShape);
                }
                else if (member.ShapeType == LorderiaShapeType.Combina)//元素若是Combine类型
                {
                    member.m_bPlotFinished = true;
                    member.ColorRGB = this.ColorRGB;
                    member.IsCalHatchDate = IsCalHatchDate;
                    //用作保存当前图形路径，避免多层循环操作路径容器中数据
                    ((HM_Combina)member).ProcessCombineShape(g, ref totalShape);
                }
                else
                {
                    member.m_bPlotFinished = true;
                    member.ColorRGB = this.ColorRGB;
                    member.IsCalHatchDate = IsCalHatchDate;
                    member.Draw_Final(g);
                    //用作保存当前图形路径，避免多层循环操作路径容器中数据
                    if (member.ShapeType != LorderiaShapeType.UNKNOWN)
                    {
                        totalShape.Add(member);
                    }
                }
            }
        }

        /// <summary>
        /// Performs the same flattening as ProcessCombineShape but without drawing or changing
        /// member state. RefreshDataFor3D uses it to gather the leaves of nested combinations.
        /// </summary>
        public void AddCombineShape(ref List<LorderiaShape> totalShape)
        {
            LorderiaShape member;
            foreach (LorderiaShape shape in CircleList)
            {
                member = shape;
                totalShape.Add(member);
            }

            foreach (LorderiaShape shape in OtherList)
            {
                member = shape;
                if (member.ShapeType == LorderiaShapeType.Group)//元素若是Group类型
                {
                    ((HM_Group)member).AddGroupShape(ref totalShape);
                }
                else if (member.ShapeType == LorderiaShapeType.Combina)//元素若是Combine类型
                {
                    ((HM_Combina)member).AddCombineShape(ref totalShape);
                }
                else
                {
                    if (member.ShapeType != LorderiaShapeType.UNKNOWN)
                    {
                        totalShape.Add(member);
                    }
                }
            }
        }

        /// <summary>
        /// Members are drawn first because that pass also builds the flattened leaf list the hatch
        /// computation needs. Hatch points are recomputed only while IsCalHatchDate is set and the
        /// flag is cleared afterwards, so later redraws reuse HatchPointData. With no pattern data,
        /// both the hatch path and the hatch points are cleared.
        /// </summary>
        public override void Draw_Final(Graphics g)
        {
            List<LorderiaShape> _totalShape = new List<LorderiaShape>();

            ProcessCombineShape(g, ref _totalShape);

            //优化hatch比较数据，比较次数仅为集合数
            if (PatternDataList.Count > 0)
            {
                //判断此刻是否需要进行hatch图元数据的计算，从而更新hatchpointdata值
                if (IsCalHatchDate)
                {
                    // Passes the view, the leaf shapes, the pattern list and HatchPointData to
                    // CDrawEx.UpdateLoadedData. Clearing the flag right after keeps this call from
                    // repeating on every redraw.
                    CDrawEx.UpdateLoadedData(m_view, _totalShape, PatternDataList, HatchPointData);
                    IsCalHatchDate = false;
                }

                // Each nested list returned by connectLinesF is drawn as its own figure by
                // Draw_Hatch.
                List<List<PointF>> _hatchList = connectLinesF(HatchPointData);
                Draw_Hatch(g, _hatchList);
            }
            else
            {
                //清空path数据
                GraphicsHatchPath.Reset();
                // Cleared along with the path so that IsCursorOnEntity and Get2DdataTo3DModel see
                // no leftover hatch once the patterns are removed.
                HatchPointData.Clear();
            }
        }

        //添加方式为StartFigure()  AddLines() 
        public void Draw_Hatch(Graphics g, List<List<PointF>> allList)
        {
            // Rebuilds GraphicsHatchPath from scratch in pixel coordinates and strokes it once
            // with DrawPenColor. Each inner list opens a new figure, so separate runs are not
            // joined to each other. A two-point run becomes a single line, a longer run becomes a
            // polyline, and a run with fewer than two points adds only an empty figure.
            // IsCursorOnEntity hit-tests against this path, so hit testing reflects the last draw.
            long tbegin = System.DateTime.Now.Ticks;

            //清空path数据
            GraphicsHatchPath.Reset();

            List<PointF> newList;
            PointF tmpPoint;

            foreach (List<PointF> perList in allList)
            {
                newList = new List<PointF>();

                //将线段集合转换为平台用的screen坐标值
                foreach (PointF perPoint in perList)
                {
                    // Converts world values to screen pixels through the view, with X and Y
                    // converted separately.
                    tmpPoint = new PointF(m_view.GetPixelFromValueX(perPoint.X), m_view.GetPixelFromValueY(perPoint.Y));
                    newList.Add(tmpPoint);
                }

                GraphicsHatchPath.StartFigure();
                if (newList.Count == 2)
                {
                    GraphicsHatchPath.AddLine(newList[0], newList[1]);
                }
                else if (newList.Count > 2)
                {
                    GraphicsHatchPath.AddLines(newList.ToArray());
                }
            }
            // Stroked once for all figures rather than once per run.
            g.DrawPath(DrawPenColor, GraphicsHatchPath);

            long tend = System.DateTime.Now.Ticks;
        }

        //------------------------------------------------------------------------------
        //
        //position & angle
        //------------------------------------------------------------------------------------
        public override int Edit_Start()
        {
            // Starts an edit on each member and marks it finished. Then tempAngle is seeded with
            // the current Angle, so a flip or rotate during this edit is measured from the
            // committed angle.
            LorderiaShape shape;
            foreach (LorderiaShape s in circleList)
            {
                shape = s;
                shape.Edit_Start();
                shape.m_bPlotFinished = true;
            }
            foreach (LorderiaShape s in otherList)
            {
                shape = s;
                shape.Edit_Start();
                shape.m_bPlotFinished = true;
            }
            //为下次旋转而设置的参照面
            tempAngle = Angle;
            // The base edit start runs after the members have been started.
            base.Edit_Start();
            return 0;
        }

        /// <summary>
        /// Scales each member about the shared reference point. The combination's bounds and angle
        /// are not updated here; Height and Width call RefreshBounds after Edit_End.
        /// </summary>
        public override int Edit_DoExtent(ref PointVal_t ptRefrence, double fScaleX, double fScaleY)
        {
            LorderiaShape shape;
            foreach (LorderiaShape s in circleList)
            {
                shape = s;
                shape.Edit_DoExtent(ref ptRefrence, fScaleX, fScaleY);
            }
            foreach (LorderiaShape s in otherList)
            {
                shape = s;
                shape.Edit_DoExtent(ref ptRefrence, fScaleX, fScaleY);
            }
            return 0;
        }

        //-------------------------------------------------------------------
        //Method which will carry out do pan on entity.
        //-------------------------------------------------------------------
        public override int Edit_DoPan(double fDeltaX, double fDeltaY)
        {
            // Pans the members only. m_ptLocation is not changed here; FindExtents recomputes it
            // from the new bounds.
            LorderiaShape shape;
            foreach (LorderiaShape s in circleList)
            {
                shape = s;
                shape.Edit_DoPan(fDeltaX, fDeltaY);
                shape.m_bPlotFinished = true;
            }
            foreach (LorderiaShape s in otherList)
            {
                shape = s;
                shape.Edit_DoPan(fDeltaX, fDeltaY);
                shape.m_bPlotFinished = true;
            }
            return 0;
        }

        /// <summary>
        /// Mirrors the members and stages the negated angle for Edit_End to commit; for example, 30
        /// becomes -30.
        /// </summary>
        public override int Edit_DoFlip_Y()
        {
            LorderiaShape shape;
            foreach (LorderiaShape s in circleList)
            {
                shape = s;
                shape.Edit_DoFlip_Y();
            }
            foreach (LorderiaShape s in otherList)
            {
                shape = s;
                shape.Edit_DoFlip_Y();
            }
            // Staged from the committed Angle, not from any earlier staged value.
            tempAngle = -Angle;
            base.Edit_DoFlip_Y();
            return 0;
        }

        /// <summary>
        /// Mirrors the members and stages 180 minus the angle; for example, 30 becomes 150. When
        /// the staged angle is exactly 0, -180 is staged instead. The test reads tempAngle while
        /// the formula reads Angle, so Edit_Start must have set tempAngle first for the two to
        /// agree.
        /// </summary>
        public override int Edit_DoFlip_X()
        {
            LorderiaShape shape;
            foreach (LorderiaShape s in circleList)
            {
                shape = s;
                shape.Edit_DoFlip_X();
            }
            foreach (LorderiaShape s in otherList)
            {
                shape = s;
                shape.Edit_DoFlip_X();
            }
            if (tempAngle == 0)
            {
                tempAngle = -180;
            }
            else
            {
                tempAngle = (180 - Angle);
            }
            base.Edit_DoFlip_X();
            return 0;
        }

        /// <summary>
        /// Turns the members about the given point and stages the angle with the same rule as
        /// Edit_DoFlip_X, but without calling the base flip.
        /// </summary>
        public override int Edit_Horizontal_Turn(PointVal_t point)
        {
            LorderiaShape shape;
            foreach (LorderiaShape s in circleList)
            {
                shape = s;
                shape.Edit_Horizontal_Turn(point);
            }
            foreach (LorderiaShape s in otherList)
            {
                shape = s;
                shape.Edit_Horizontal_Turn(point);
            }
            if (tempAngle == 0)
            {
                tempAngle = -180;
            }
            else
            {
                tempAngle = (180 - Angle);
            }
            return 0;
        }


        //左右翻转
        public override int Edit_Vertical_Turn(PointVal_t point)
        {
            // Turns the members about the point and stages the negated angle as Edit_DoFlip_Y
            // does, but without a base call.
            LorderiaShape shape;
            foreach (LorderiaShape s in circleList)
            {
                shape = s;
                shape.Edit_Vertical_Turn(point);
            }
            foreach (LorderiaShape s in otherList)
            {
                shape = s;
                shape.Edit_Vertical_Turn(point);
            }
            tempAngle = -Angle;
            return 0;
        }

        //--------------------------------------------------------------------------
        //Method which will carry out do rotate on entity.
        //--------------------------------------------------------------------------
        public override int Edit_DoRotate(PointVal_t ptReference, double fAngle)
        {
            // Rotates the members by fAngle about ptReference and stages Angle plus fAngle.
            // Repeated calls within one edit each restage from Angle, not from the previous staged
            // value. For example, Angle 350 with fAngle 20 stages 370, which Edit_End wraps to 10.
            LorderiaShape shape;
            foreach (LorderiaShape s in circleList)
            {
                shape = s;
                shape.Edit_DoRotate(ptReference, fAngle);
            }
            foreach (LorderiaShape s in otherList)
            {
                shape = s;
                shape.Edit_DoRotate(ptReference, fAngle);
            }

            tempAngle = Angle + fAngle;

            return 0;
        }

        //------------------------------------------------------------------------
        //Method which updates entity on moving proximity points.
        //------------------------------------------------------------------------
        public override int Edit_DoProximityPoint(int nProximityPoint,
                                      PointVal_t ptReference, double fDeltaX, double fDeltaY)
        {
            // Forwards the handle drag to every member with the same handle index and delta. The
            // bounds and angle are left untouched.
            LorderiaShape shape;
            foreach (LorderiaShape s in circleList)
            {
                shape = s;
                shape.Edit_DoProximityPoint(nProximityPoint, ptReference, fDeltaX, fDeltaY);
            }
            foreach (LorderiaShape s in otherList)
            {
                shape = s;
                shape.Edit_DoProximityPoint(nProximityPoint, ptReference, fDeltaX, fDeltaY);
            }
            return 0;
        }

        //------------------------------------------------------------------------------
        //Method which applies changes made on dummy entity to mother entity.
        //-------------------------------------------------------------------------------
        public override int Edit_End()
        {
            // Ends the edit on every member, wraps the staged angle by a single 360 step and
            // commits it to both angle and beforeAngle. Values strictly between -360 and 360 pass
            // unchanged, so -90 stays -90. 370 becomes 10, but 730 only becomes 370.
            LorderiaShape shape;
            foreach (LorderiaShape s in circleList)
            {
                shape = s;
                shape.Edit_End();
            }
            foreach (LorderiaShape s in otherList)
            {
                shape = s;
                shape.Edit_End();
            }

            if (tempAngle >= 360)
            {
                tempAngle -= 360;
            }
            else if (tempAngle <= -360)
            {
                tempAngle += 360;
            }

            // angle and beforeAngle are set together here, so after a completed edit the next
            // Angle assignment measures its difference from this value.
            angle = tempAngle;

            beforeAngle = tempAngle;
            base.Edit_End();
            return 0;
        }

        /// <summary>
        /// Applies one complete rotation inside its own edit and then refreshes the bounds. For
        /// example, with angle 350 and fAngle 20, Edit_DoRotate stages 370, Edit_End commits 10 to
        /// both angle and beforeAngle, and the final modulo keeps 10. The base rotate runs last
        /// with the same arguments.
        /// </summary>
        public override void Edit_SetRotate(PointVal_t ptReference, double fAngle)
        {
            this.Edit_Start();
            this.beforeAngle += fAngle;
            this.Edit_DoRotate(ptReference, fAngle);
            this.Edit_End();
            this.RefreshBounds();
            // The C# remainder keeps the sign of its left operand, so a negative beforeAngle gives
            // a negative angle, for example -30 stays -30.
            this.angle = this.beforeAngle % 360;

            base.Edit_SetRotate(ptReference, fAngle);
        }

        /// <summary>
        /// Asks each member to grow or shrink itself by fDelta in place. The combination's lists
        /// keep the same member objects.
        /// </summary>
        public int Edit_DoContrac_ExpandOld(float fDelta)
        {
            LorderiaShape member;
            foreach (LorderiaShape shape in circleList)
            {
                member = shape;
                member.Edit_DoContrac_Expand(fDelta);
            }

            List<List<LorderiaPoint>> allList = new List<List<LorderiaPoint>>();
            foreach (LorderiaShape shape in otherList)
            {
                member = shape;
                member.Edit_DoContrac_Expand(fDelta);
            }

            return 0;
        }

        /// <summary>
        /// Offsets the outlines by fDelta as a single set. The boundary point lists of all
        /// otherList members are pooled, offset together by inOutOffset, and, when a non-empty
        /// result comes back, otherList is replaced with one new HM_PolyLine2D per non-empty list.
        /// A null or empty result leaves otherList as it was. circleList members are not offset
        /// here.
        /// </summary>
        public override int Edit_DoContrac_Expand(float fDelta)
        {
            LorderiaShape member;
            foreach (LorderiaShape shape in circleList)
            {
                member = shape;
            }

            List<List<LorderiaPoint>> allList = new List<List<LorderiaPoint>>();
            foreach (LorderiaShape shape in otherList)
            {
                member = shape;
                // Null lists and null entries are dropped, so inOutOffset only receives real point
                // lists.
                List<List<LorderiaPoint>> tmpList = member.GetBoundaryPoints();
                if (tmpList != null && tmpList.Count > 0)
                {
                    foreach (List<LorderiaPoint> temp in tmpList)
                    {
                        if (temp != null)
                        {
                            //添加到集合中
                            allList.Add(temp);
                        }
                    }
                }
            }

            // The original members are discarded only after this result is known to be non-empty.
            List<List<LorderiaPoint>> offsetList = inOutOffset(allList, fDelta);//原始
            if (offsetList != null && offsetList.Count > 0)
            {
                //清空
                otherList.Clear();

                foreach (List<LorderiaPoint> list in offsetList)
                {
                    if (list != null && list.Count > 0)
                    {
                        //将点集和赋值给图形，作为线段存在的
                        HM_PolyLine2D bitmapObj = new HM_PolyLine2D(m_view);
                        // Vertices must be set before VerticesToLineNode is called. The polyline
                        // takes its layer from the combination and has temporary drawing turned
                        // off.
                        bitmapObj.Vertices = list;
                        bitmapObj.VerticesToLineNode();
                        bitmapObj.LayerID = this.LayerID;
                        bitmapObj.bDrawTempGraph = false;

                        otherList.Add(bitmapObj);
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Starts a Vision edit by taking cloned, edit-started snapshots of the Vision lists. The
        /// Vision lists of a loaded or cloned shape are first filled from the member lists.
        /// </summary>
        public override int Edit_Start_Vision()  //Vision下移动和旋转的过程控制
        {
            //控制Vision操作过程
            tmpcircleList_Vision.Clear();
            tmpotherList_Vision.Clear();
            // Filled only when empty, so lists filled by separateShape or kept by an earlier
            // Vision edit are reused as they are.
            if (circleList_Vision.Count == 0)
                circleList_Vision.AddRange(circleList);
            if (otherList_Vision.Count == 0)
                otherList_Vision.AddRange(otherList);

            LorderiaShape shape;

            foreach (LorderiaShape s in circleList_Vision)
            {
                shape = s;
                // Each snapshot entry is a clone with Edit_Start already called on it.
                tmpaenty_circle = shape.Clone();
                tmpaenty_circle.Edit_Start();

                tmpcircleList_Vision.Add(tmpaenty_circle);
            }
            foreach (LorderiaShape s in otherList_Vision)
            {
                shape = s;
                tmpaenty_other = shape.Clone();
                tmpaenty_other.Edit_Start();

                tmpotherList_Vision.Add(tmpaenty_other);
            }
            return 0;
        }

        /// <summary>
        /// Rebuilds tmpcircleList and tmpotherList from fresh clones of the snapshot on each call.
        /// fDeltaX and fDeltaY are therefore the total offset from where the Vision edit started,
        /// not an increment: calls with 5 and then 8 leave the members 8 from the start, not 13.
        /// The real member lists are not changed until Edit_End_vision.
        /// </summary>
        public override int Edit_DoPan_Vision(double fDeltaX, double fDeltaY) //Vision下移动的动态过程
        {
            tmpcircleList.Clear();
            tmpotherList.Clear();
            LorderiaShape shape;
            foreach (LorderiaShape s in tmpcircleList_Vision)
            {
                shape = s;
                tmpaenty_circle = shape.Clone();
                tmpaenty_circle.Edit_Start();
                tmpaenty_circle.Edit_DoPan(fDeltaX, fDeltaY);

                tmpcircleList.Add(tmpaenty_circle);
            }
            foreach (LorderiaShape s in tmpotherList_Vision)
            {
                shape = s;
                tmpaenty_other = shape.Clone();
                tmpaenty_other.Edit_Start();
                tmpaenty_other.Edit_DoPan(fDeltaX, fDeltaY);

                tmpotherList.Add(tmpaenty_other);
            }

            // Only the latest offsets are kept, which matches the total-offset meaning of each
            // call.
            dDeltaX_Vision = fDeltaX;
            dDeltaY_Vision = fDeltaY;

            return 0;
        }

        /// <summary>
        /// Works like the pan step but rotates fresh clones of the snapshot by the total fAngle
        /// about ptReference, between the base's rotate start and end calls. The member lists stay
        /// unchanged until Edit_End_vision.
        /// </summary>
        public override int Edit_DoRotate_Vision(PointVal_t ptReference, double fAngle)
        {
            base.Edit_DoRotate_Start(ptReference, fAngle);
            tmpcircleList.Clear();
            tmpotherList.Clear();
            LorderiaShape shape;

            foreach (LorderiaShape s in tmpcircleList_Vision)
            {
                shape = s;
                tmpaenty_circle = shape.Clone();
                tmpaenty_circle.Edit_Start();
                tmpaenty_circle.Edit_DoRotate(ptReference, fAngle);

                tmpcircleList.Add(tmpaenty_circle);
            }
            foreach (LorderiaShape s in tmpotherList_Vision)
            {
                shape = s;
                tmpaenty_other = shape.Clone();
                tmpaenty_other.Edit_Start();
                tmpaenty_other.Edit_DoRotate(ptReference, fAngle);

                tmpotherList.Add(tmpaenty_other);
            }

            base.Edit_DoRotate_End();
            // The angle and centre of the latest step are kept as values copied from ptReference.
            dAngle_Vision = fAngle;
            ptReference_Vision.x = ptReference.x;
            ptReference_Vision.y = ptReference.y;

            return 0;
        }

        //将Vision下备份数据保存给正常显示
        public override int Edit_End_vision()
        {
            // Commits the last step's result: the real member lists and the snapshots are rebuilt
            // from the same objects in tmpcircleList and tmpotherList, so a following Vision step
            // starts from the committed position. The members come only from those temp lists, so
            // a pan or rotate step has to run before this call.
            circleList.Clear();
            otherList.Clear();
            tmpcircleList_Vision.Clear();
            tmpotherList_Vision.Clear();

            LorderiaShape shape;

            foreach (LorderiaShape s in tmpcircleList)
            {
                shape = s;
                // The same object goes into both the snapshot and the member list, so later Vision
                // steps clone from what is now displayed.
                tmpcircleList_Vision.Add(shape);
                circleList.Add(shape);
                shape.Edit_End();
            }

            foreach (LorderiaShape s in tmpotherList)
            {
                shape = s;
                tmpotherList_Vision.Add(shape);
                otherList.Add(shape);
                shape.Edit_End();
            }

            //重写记录的数据
            base.Edit_End();
            return 0;
        }

        /// <returns>左值</returns>
        public double GetLeftBound()
        {
            // These getters return the cached box as it stands; call RefreshBounds first to get
            // current numbers.
            return m_LeftBound;
        }
        public double GetRightBound()
        {
            return m_RightBound;
        }
        public double GetTopBound()
        {
            return m_TopBound;
        }
        public double GetBottomBound()
        {
            return m_BottomBound;
        }

        /// <summary>
        /// 图形的外框发生变化时进行刷新
        /// </summary>
        public void RefreshBounds()
        {
            // Seeds the box from the first member of circleList, or from the first of otherList
            // when circleList is empty, and then widens it with every other member's extents.
            // Members whose FindExtents returns false are skipped; if the seed member fails, the
            // previous bounds serve as the seed. With both lists empty, the old bounds are kept.
            // For example, boxes (0,0)-(10,5) and (4,-2)-(12,3) give Left 0, Right 12, Bottom -2
            // and Top 5.
            LORDERIAPointEx pt = new LORDERIAPointEx();
            LORDERIAPointEx ptR = new LORDERIAPointEx();

            LorderiaShape shape = null;
            // Nested combinations answer FindExtents by refreshing their own bounds first, so the
            // box is rebuilt recursively through every level.
            if (circleList.Count > 0)
            {
                shape = circleList[0];

                if (shape.FindExtents(pt, ptR))
                {
                    m_LeftBound = pt.X;
                    m_RightBound = ptR.X;
                    m_TopBound = ptR.Y;
                    m_BottomBound = pt.Y;
                }

                for (int i = 1; i < circleList.Count; i++)
                {
                    shape = circleList[i];
                    if (shape.FindExtents(pt, ptR))
                    {
                        m_LeftBound = (pt.X < m_LeftBound) ? pt.X : m_LeftBound;
                        m_RightBound = (ptR.X > m_RightBound) ? ptR.X : m_RightBound;
                        m_TopBound = (ptR.Y > m_TopBound) ? ptR.Y : m_TopBound;
                        m_BottomBound = (pt.Y < m_BottomBound) ? pt.Y : m_BottomBound;
                    }
                }
                for (int i = 0; i < otherList.Count; i++)
                {
                    shape = otherList[i];
                    if (shape.FindExtents(pt, ptR))
                    {
                        m_LeftBound = (pt.X < m_LeftBound) ? pt.X : m_LeftBound;
                        m_RightBound = (ptR.X > m_RightBound) ? ptR.X : m_RightBound;
                        m_TopBound = (ptR.Y > m_TopBound) ? ptR.Y : m_TopBound;
                        m_BottomBound = (pt.Y < m_BottomBound) ? pt.Y : m_BottomBound;
                    }
                }
            }
            else {
                // An empty combination returns early and keeps its last bounds.
                if (otherList.Count == 0)
                {
                    return;
                }
                shape = otherList[0];

                if (shape.FindExtents(pt, ptR))
                {
                    m_LeftBound = pt.X;
                    m_RightBound = ptR.X;
                    m_TopBound = ptR.Y;
                    m_BottomBound = pt.Y;
                }

                for (int i = 1; i < otherList.Count; i++)
                {
                    shape = otherList[i];
                    if (shape.FindExtents(pt, ptR))
                    {
                        m_LeftBound = (pt.X < m_LeftBound) ? pt.X : m_LeftBound;
                        m_RightBound = (ptR.X > m_RightBound) ? ptR.X : m_RightBound;
                        m_TopBound = (ptR.Y > m_TopBound) ? ptR.Y : m_TopBound;
                        m_BottomBound = (pt.Y < m_BottomBound) ? pt.Y : m_BottomBound;
                    }
                }

                for (int i = 0; i < circleList.Count; i++)
                {
                    shape = circleList[i];
                    if (shape.FindExtents(pt, ptR))
                    {
                        m_LeftBound = (pt.X < m_LeftBound) ? pt.X : m_LeftBound;
                        m_RightBound = (ptR.X > m_RightBound) ? ptR.X : m_RightBound;
                        m_TopBound = (ptR.Y > m_TopBound) ? ptR.Y : m_TopBound;
                        m_BottomBound = (pt.Y < m_BottomBound) ? pt.Y : m_BottomBound;
                    }
                }
       
            }

        }

        /// <summary>
        /// 加入特征点位
        /// </summary>
        /// <param name="proximityList"></param>
        public ArrayList ADDProximityPoint(ArrayList proximityList)
        {
            // Appends the lower-left and upper-right corners of the freshly refreshed box to the
            // caller's list and returns that same list object.
            RefreshBounds();
            proximityList.Add(new LORDERIAPointEx(m_LeftBound, m_BottomBound));
            proximityList.Add(new LORDERIAPointEx(m_RightBound, m_TopBound));
            return proximityList;
        }

        /// <summary>
        /// 获取左下角和右上角的值
        /// </summary>
        /// <param name="entityLowerLeftPt"></param>
        /// <param name="entityUpperRightPt"></param>
        public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
        {
            // Recomputes the bounds and reports them. As a side effect it also moves m_ptLocation
            // to the anchor chosen by the system setting. It returns true in every case, including
            // an empty combination, whose bounds keep their previous values.
            RefreshBounds();

            entityLowerLeftPt.X = m_LeftBound;
            entityLowerLeftPt.Y = m_BottomBound;

            entityUpperRightPt.X = m_RightBound;
            entityUpperRightPt.Y = m_TopBound;

            // This is what keeps X and Y in step with the box after pans and rotations.
            RefreshLocationSystem();
            return true;
        }

        public override bool IsCursorOnEntity(PointVal_t ptCursor)
        {
            // Hit test in two stages. First the last drawn hatch path is checked; then each member
            // is asked in turn, circleList first, stopping at the first hit. A disabled
            // combination never reports a hit.
            double cursorLen = m_view.fError;
            if (Enable == false)
            {
                return false;
            }
            bool hit = false;

            // Only paths with 1 to 499 points are scanned. Larger or empty hatch paths are
            // skipped, and the test falls through to the members.
            if (GraphicsHatchPath.PointCount > 0 && GraphicsHatchPath.PointCount < 500)
            {
                double ptX = m_view.GetPixelFromValueX(ptCursor.x);
                double ptY = m_view.GetPixelFromValueY(ptCursor.y);

                PointF[] pfs = new PointF[GraphicsHatchPath.PointCount];
                pfs = GraphicsHatchPath.PathPoints;
                // Points are taken in pairs as separate segments: 6 points give segments 0-1, 2-3
                // and 4-5, while with 5 points the last one is not used. The cursor, converted to
                // pixels, counts as a hit when its distance to any segment is below the view's
                // fError.
                for (int j = 0; j < pfs.Length - 1; j = j + 2)
                {
                    //调用工具平台提供的
                    double dis = CDrawEx.dis_ptoline(pfs[j].X, pfs[j].Y, pfs[j + 1].X, pfs[j + 1].Y, ptX, ptY);

                    if (dis < cursorLen)
                    {
                        return true;
                    }
                }
            }

            // The member checks run only when the hatch path gave no hit.
            LorderiaShape shape;
            foreach (LorderiaShape s in circleList)
            {
                shape = s;
                hit = shape.IsCursorOnEntity(ptCursor);
                //添加线段与圆轮廓的逻辑比较，剥夺横优先级
                if (hit)
                {
                    return true;
                }
            }
            foreach (LorderiaShape s in otherList)
            {
                shape = s;
                hit = shape.IsCursorOnEntity(ptCursor);
                if (hit)
                {
                    return true;
                }
            }
            return hit;
        }

        /// <summary>
        /// True as soon as any member reports the rectangle touching it. Unlike IsCursorOnEntity,
        /// the hatch path is not consulted here.
        /// </summary>
        public override bool IsRectangleOnEntity(RectangleF rect)
        {
            bool hit = false;
            LorderiaShape shape;
            foreach (LorderiaShape s in circleList)
            {
                shape = s;
                hit = shape.IsRectangleOnEntity(rect);
                if (hit)
                {
                    return true;
                }
            }
            foreach (LorderiaShape s in otherList)
            {
                shape = s;
                hit = shape.IsRectangleOnEntity(rect);
                if (hit)
                {
                    return true;
                }
            }
            return hit;
        }

        //生成文本
        public override void GenScript(ref StringBuilder strScript)
        {
            // Appends each member's script text to the shared builder, circle members first; the
            // combination adds no text of its own.
            LorderiaShape shape;
            foreach (LorderiaShape s in circleList)
            {
                shape = s;
                shape.GenScript(ref strScript);
            }
            foreach (LorderiaShape s in otherList)
            {
                shape = s;
                shape.GenScript(ref strScript);
            }
        }
        #endregion

        #region UDM

        /// <summary>
        /// Returns every member's UDM progress indices to 0, so the filter in the UDM methods (skip
        /// only when both indices are -1) lets them take part in the next generation. circleList
        /// members are reset without recursion.
        /// </summary>
        public void ReBackIndex()
        {
            LorderiaShape shape;
            foreach (LorderiaShape s in circleList)
            {
                shape = s;
                shape.nUDMIndex = 0;
                shape.nUDMIndexHatch = 0;
            }
            foreach (LorderiaShape s in otherList)
            {
                shape = s;
                if (shape.ShapeType == LorderiaShapeType.Group)
                {
                    ((HM_Group)shape).ReBackIndex();
                }      //LorderiaGroup嵌套
                else if (shape.ShapeType == LorderiaShapeType.Combina)
                {
                    ((HM_Combina)shape).ReBackIndex();
                }      //LorderiaCombine嵌套
                // Nested groups and combinations reset their own members first, and then their own
                // indices are reset here too.
                shape.nUDMIndex = 0;
                shape.nUDMIndexHatch = 0;
            }
        }

        /// <summary>
        /// Writes the marking data in the order chosen by bMarkOutLineFirst: either an outline pass
        /// over the members (circleList, then otherList) followed by the combination's own hatch
        /// pass, or the hatch pass first. When m_repeatCount is above 1, each pass is enclosed by
        /// its own repeat head and tail; otherwise the passes are written without them. On success
        /// both indices become -1, the member indices are reset through ReBackIndex, and the method
        /// returns 1. A -1 from any member or hatch call makes it return -1 at once.
        /// </summary>
        public override int UDMGenBin(ref HM_DAL_UdmGenerator theUDM)
        {
            int iRet = 0;
            uint tmpCount;

            LorderiaShape member;

            #region 轮廓线 优先
            // The outline-first branch; the else branch further down writes the same passes with
            // the hatch first.
            if (bMarkOutLineFirst)
            {
                // A repeat count of 1 or less takes the plain branch, with no repeat head or tail.
                if (MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1) //重复次数大于1
                {
                    if (OutLine) //轮廓线
                    {
                        tmpCount = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                        //增加递归头
                        noffset = (uint)theUDM.Gen_RecycleHead(tmpCount, (byte)ETLUDMDataPacketType.Recycle);
                        // Addr is read right after the head is written and, together with noffset,
                        // lets Gen_RecycleTail close this same block.
                        Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                        nUDMIndex = 1;

                        foreach (LorderiaShape shape in circleList)
                        {
                            member = shape;
                            // Members with both indices at -1 are skipped. ReBackIndex sets them
                            // back to 0 once the whole generation succeeds.
                            if (member.nUDMIndex != -1 || member.nUDMIndexHatch != -1)
                            {
                                iRet = member.UDMGroupGenBin(ref theUDM);
                                if (iRet == -1)
                                {
                                    // On failure the repeat block is still closed before
                                    // returning, so every head keeps its tail. nUDMIndex is set to
                                    // 1 rather than -1, and the member indices are not reset.
                                    nUDMIndex = 1;
                                    theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, noffset, Addr);
                                    return -1;
                                }
                            }
                        }
                        foreach (LorderiaShape shape in otherList)
                        {
                            member = shape;
                            if (member.nUDMIndex != -1 || member.nUDMIndexHatch != -1)
                            {
                                iRet = member.UDMGroupGenBin(ref theUDM);
                                if (iRet == -1)
                                {
                                    nUDMIndex = 1;
                                    theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, noffset, Addr);
                                    return -1;
                                }
                            }
                        }
                        //增加递归尾
                        theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, noffset, Addr);
                    }
                    if (HatchLine) //填充线
                    {
                        // A hatch index of 0 selects GetHatchDataUDMGenBin and a positive index
                        // selects GetHatchDataUDMGenBin2. With a negative index neither branch
                        // runs and no hatch block is written.
                        if (0 == nUDMIndexHatch)
                        {
                            tmpCount = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                            //增加递归头
                            noffset = (uint)theUDM.Gen_RecycleHead(tmpCount, (byte)ETLUDMDataPacketType.Recycle);
                            Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                            iRet = GetHatchDataUDMGenBin(ref theUDM);
                            theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, noffset, Addr);
                        }
                        else if (nUDMIndexHatch > 0)
                        {
                            tmpCount = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                            //增加递归头
                            noffset = (uint)theUDM.Gen_RecycleHead(tmpCount, (byte)ETLUDMDataPacketType.Recycle);
                            Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                            iRet = GetHatchDataUDMGenBin2(ref theUDM);
                            theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, noffset, Addr);
                        }

                        //返回值
                        if (-1 == iRet)
                        {
                            // In the repeat case the tail was written before this check, so a
                            // failed hatch still leaves a closed block.
                            return iRet;
                        }
                    }
                }
                else
                {
                    // Without repeats, the same member loop runs with no head or tail, and a
                    // failure returns at once.
                    if (OutLine)
                    {
                        foreach (LorderiaShape shape in circleList)
                        {
                            member = shape;
                            if (member.nUDMIndex != -1 || member.nUDMIndexHatch != -1)
                            {
                                iRet = member.UDMGroupGenBin(ref theUDM);
                                if (iRet == -1)
                                {
                                    nUDMIndex = 1;
                                    return -1;
                                }
                            }
                        }
                        foreach (LorderiaShape shape in otherList)
                        {
                            member = shape;
                            if (member.nUDMIndex != -1 || member.nUDMIndexHatch != -1)
                            {
                                iRet = member.UDMGroupGenBin(ref theUDM);
                                if (iRet == -1)
                                {
                                    nUDMIndex = 1;
                                    return -1;
                                }
                            }
                        }
                    }
                    if (HatchLine)
                    {
                        if (0 == nUDMIndexHatch)
                        {
                            iRet = GetHatchDataUDMGenBin(ref theUDM);
                        }
                        else if (nUDMIndexHatch > 0)
                        {
                            iRet = GetHatchDataUDMGenBin2(ref theUDM);
                        }
                        if (-1 == iRet)
                        {
                            return iRet;
                        }
                    }
                }
            }
            #endregion 轮廓线 优先
            #region 填充线 优先
            else
            {
                // Hatch-first order: with repeats, the hatch pass and the outline pass each get
                // their own block.
                if (MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1) //重复次数大于1
                {
                    if (HatchLine)
                    {
                        if (0 == nUDMIndexHatch)
                        {
                            tmpCount = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                            //增加递归头
                            noffset = (uint)theUDM.Gen_RecycleHead(tmpCount, (byte)ETLUDMDataPacketType.Recycle);
                            Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                            iRet = GetHatchDataUDMGenBin(ref theUDM);
                            theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, noffset, Addr);
                        }
                        else if (nUDMIndexHatch > 0)
                        {
                            tmpCount = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                            //增加递归头
                            noffset = (uint)theUDM.Gen_RecycleHead(tmpCount, (byte)ETLUDMDataPacketType.Recycle);
                            Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                            iRet = GetHatchDataUDMGenBin2(ref theUDM);
                            theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, noffset, Addr);
                        }
                        //返回值
                        if (-1 == iRet)
                        {
                            return iRet;
                        }
                    }
                    // The outline block is separate from the hatch block above. Its tail is
                    // written after the loops under a second OutLine check, so the head and tail
                    // are written only together.
                    if (OutLine)  //轮廓线
                    {
                        tmpCount = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                        //增加递归头
                        noffset = (uint)theUDM.Gen_RecycleHead(tmpCount, (byte)ETLUDMDataPacketType.Recycle);
                        Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                        nUDMIndex = 1;

                        foreach (LorderiaShape shape in circleList)
                        {
                            member = shape;
                            if (member.nUDMIndex != -1 || member.nUDMIndexHatch != -1)
                            {
                                iRet = member.UDMGroupGenBin(ref theUDM);
                                if (iRet == -1)
                                {
                                    nUDMIndex = 1;
                                    theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, noffset, Addr);
                                    return -1;
                                }
                            }
                        }
                        foreach (LorderiaShape shape in otherList)
                        {
                            member = shape;
                            if (member.nUDMIndex != -1 || member.nUDMIndexHatch != -1)
                            {
                                iRet = member.UDMGroupGenBin(ref theUDM);
                                if (iRet == -1)
                                {
                                    nUDMIndex = 1;
                                    theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, noffset, Addr);
                                    return -1;
                                }
                            }
                        }
                    }
                    //增加递归尾
                    if (OutLine)
                    {
                        // noffset and Addr still hold the values from the outline head, because
                        // nothing between the head and this tail writes a new block.
                        theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, noffset, Addr);
                    }
                }
                else
                {
                    // Plain hatch-first order: hatch data, then the member outlines, with no
                    // repeat blocks.
                    if (HatchLine)
                    {
                        if (0 == nUDMIndexHatch)
                        {
                            iRet = GetHatchDataUDMGenBin(ref theUDM);
                        }
                        else if (nUDMIndexHatch > 0)
                        {
                            iRet = GetHatchDataUDMGenBin2(ref theUDM);
                        }
                        //返回值
                        if (-1 == iRet)
                        {
                            return iRet;
                        }
                    }
                    if (OutLine)
                    {
                        foreach (LorderiaShape shape in circleList)
                        {
                            member = shape;
                            if (member.nUDMIndex != -1 || member.nUDMIndexHatch != -1)
                            {
                                iRet = member.UDMGroupGenBin(ref theUDM);
                                if (iRet == -1)
                                {
                                    nUDMIndex = 1;
                                    return -1;
                                }
                            }
                        }
                        foreach (LorderiaShape shape in otherList)
                        {
                            member = shape;
                            if (member.nUDMIndex != -1 || member.nUDMIndexHatch != -1)
                            {
                                iRet = member.UDMGroupGenBin(ref theUDM);
                                if (iRet == -1)
                                {
                                    nUDMIndex = 1;
                                    return -1;
                                }
                            }
                        }
                    }
                }
            }
            #endregion 填充线 优先
            // Reached only when no member or hatch call returned -1.
            nUDMIndex = -1;
            nUDMIndexHatch = -1;
            ReBackIndex();
            return 1;
        }

        /// <summary>
        /// Nested form of UDMGenBin: the same outline and hatch order and the same failure
        /// handling, but without repeat blocks. This is what a parent calls for each member inside
        /// the parent's own block, as UDMGenBin above does. It returns the last iRet, which is 0
        /// when neither an outline nor a hatch call ran.
        /// </summary>
        public override int UDMGroupGenBin(ref HM_DAL_UdmGenerator theUDM)
        {
            int iRet = 0;
            LorderiaShape member;

            #region 轮廓线 优先
            // Outline first when bMarkOutLineFirst is set; otherwise the hatch pass runs first.
            if (bMarkOutLineFirst)
            {
                if (OutLine)
                {
                    foreach (LorderiaShape shape in circleList)
                    {
                        member = shape;
                        if (member.nUDMIndex != -1 || member.nUDMIndexHatch != -1)
                        {
                            iRet = member.UDMGroupGenBin(ref theUDM);
                            if (iRet == -1)
                            {
                                nUDMIndex = 1;
                                return -1;
                            }
                        }
                    }
                    foreach (LorderiaShape shape in otherList)
                    {
                        member = shape;
                        if (member.nUDMIndex != -1 || member.nUDMIndexHatch != -1)
                        {
                            iRet = member.UDMGroupGenBin(ref theUDM);
                            if (iRet == -1)
                            {
                                nUDMIndex = 1;
                                return -1;
                            }
                        }
                    }
                }
                if (HatchLine)
                {
                    if (0 == nUDMIndexHatch)
                    {
                        iRet = GetHatchDataUDMGenBin(ref theUDM);
                    }
                    else if (nUDMIndexHatch > 0)
                    {
                        iRet = GetHatchDataUDMGenBin2(ref theUDM);
                    }
                    if (-1 == iRet)
                    {
                        return iRet;
                    }
                }
            }
            #endregion 轮廓线 优先
            #region 填充线 优先
            else
            {
                if (HatchLine)
                {
                    if (0 == nUDMIndexHatch)
                    {
                        iRet = GetHatchDataUDMGenBin(ref theUDM);
                    }
                    else if (nUDMIndexHatch > 0)
                    {
                        iRet = GetHatchDataUDMGenBin2(ref theUDM);
                    }
                    if (-1 == iRet)
                    {
                        return iRet;
                    }
                }
                if (OutLine)
                {
                    foreach (LorderiaShape shape in circleList)
                    {
                        member = shape;
                        if (member.nUDMIndex != -1 || member.nUDMIndexHatch != -1)
                        {
                            iRet = member.UDMGroupGenBin(ref theUDM);
                            if (iRet == -1)
                            {
                                nUDMIndex = 1;
                                return -1;
                            }
                        }
                    }
                    foreach (LorderiaShape shape in otherList)
                    {
                        member = shape;
                        if (member.nUDMIndex != -1 || member.nUDMIndexHatch != -1)
                        {
                            iRet = member.UDMGroupGenBin(ref theUDM);
                            if (iRet == -1)
                            {
                                nUDMIndex = 1;
                                return -1;
                            }
                        }
                    }
                }
            }
            #endregion 填充线 优先
            // On success the combination and its members are reset exactly as in UDMGenBin.
            nUDMIndex = -1;
            nUDMIndexHatch = -1;
            ReBackIndex();
            return iRet;
        }

        /// <summary>
        /// Fly-mode counterpart of UDMGenBin. Members write through UDMGenBinGroupFlyMode and the
        /// hatch through GetHatchDataUDMGenBinFly, with a single repeat block around both passes
        /// when m_repeatCount is above 1. The member indices are neither checked nor reset, and the
        /// method returns 1 in every case.
        /// </summary>
        public override int UDMGenBinFlyMode(ref HM_DAL_UdmGenerator theUDM)
        {
            int iRet = 0;
            uint tmpCount, offSet;
            LorderiaShape member;

            #region 轮廓线 优先
            if (bMarkOutLineFirst)
            {
                if (MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1) //重复次数大于1
                {
                    tmpCount = 0;
                    offSet = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                    //增加递归头
                    tmpCount = (uint)theUDM.Gen_RecycleHead(offSet, (byte)ETLUDMDataPacketType.Recycle);
                    if (OutLine)
                    {
                        foreach (LorderiaShape shape in circleList)
                        {
                            member = shape;
                            iRet += member.UDMGenBinGroupFlyMode(ref theUDM);
                        }
                        foreach (LorderiaShape shape in otherList)
                        {
                            member = shape;
                            iRet += member.UDMGenBinGroupFlyMode(ref theUDM);
                        }
                    }
                    if (HatchLine)
                    {
                        GetHatchDataUDMGenBinFly(ref theUDM);
                    }
                    // One tail closes the block for both the outline and the hatch passes.
                    theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, tmpCount);
                }
                else
                {
                    if (OutLine)
                    {
                        foreach (LorderiaShape shape in circleList)
                        {
                            member = shape;
                            iRet += member.UDMGenBinGroupFlyMode(ref theUDM);
                        }
                        foreach (LorderiaShape shape in otherList)
                        {
                            member = shape;
                            iRet += member.UDMGenBinGroupFlyMode(ref theUDM);
                        }
                    }
                    if (HatchLine)
                    {
                        GetHatchDataUDMGenBinFly(ref theUDM);
                    }
                }
            }
            #endregion 轮廓线 优先
            #region 填充线 优先
            else
            {
                if (MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)//重复次数大于1
                {
                    tmpCount = 0;
                    offSet = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                    //增加递归头
                    tmpCount = (uint)theUDM.Gen_RecycleHead(offSet, (byte)ETLUDMDataPacketType.Recycle);
                    if (HatchLine)
                    {
                        GetHatchDataUDMGenBinFly(ref theUDM);
                    }
                    if (OutLine)
                    {
                        foreach (LorderiaShape shape in circleList)
                        {
                            member = shape;
                            iRet += member.UDMGenBinGroupFlyMode(ref theUDM);
                        }
                        foreach (LorderiaShape shape in otherList)
                        {
                            member = shape;
                            iRet += member.UDMGenBinGroupFlyMode(ref theUDM);
                        }
                    }
                    theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, tmpCount);
                }
                else
                {
                    if (HatchLine)
                    {
                        GetHatchDataUDMGenBinFly(ref theUDM);
                    }
                    if (OutLine)
                    {
                        foreach (LorderiaShape shape in circleList)
                        {
                            member = shape;
                            iRet += member.UDMGenBinGroupFlyMode(ref theUDM);
                        }
                        foreach (LorderiaShape shape in otherList)
                        {
                            member = shape;
                            iRet += member.UDMGenBinGroupFlyMode(ref theUDM);
                        }
                    }
                }
            }
            #endregion 填充线 优先
            return 1;
        }

        /// <summary>
        /// Nested fly-mode form: the same order by bMarkOutLineFirst, no repeat block, and it
        /// returns 1 in every case.
        /// </summary>
        public override int UDMGenBinGroupFlyMode(ref HM_DAL_UdmGenerator theUDM)
        {
            LorderiaShape member;

            #region 轮廓线 优先
            if (bMarkOutLineFirst)
            {
                if (OutLine)
                {
                    foreach (LorderiaShape shape in circleList)
                    {
                        member = shape;
                        member.UDMGenBinGroupFlyMode(ref theUDM);
                    }
                    foreach (LorderiaShape shape in otherList)
                    {
                        member = shape;
                        member.UDMGenBinGroupFlyMode(ref theUDM);
                    }
                }
                if (HatchLine)
                {
                    GetHatchDataUDMGenBinFly(ref theUDM);
                }
            }
            #endregion 轮廓线 优先
            #region 填充线 优先
            else
            {
                if (HatchLine)
                {
                    GetHatchDataUDMGenBinFly(ref theUDM);
                }
                if (OutLine)
                {
                    foreach (LorderiaShape shape in circleList)
                    {
                        member = shape;
                        member.UDMGenBinGroupFlyMode(ref theUDM);
                    }
                    foreach (LorderiaShape shape in otherList)
                    {
                        member = shape;
                        member.UDMGenBinGroupFlyMode(ref theUDM);
                    }
                }
            }
            #endregion 填充线 优先
            return 1;
        }

        /// <summary>
        /// Rotates the whole combination by dAngle about the centre of its freshly computed box,
        /// inside one edit so the angle is committed by Edit_End. For example, a box (0,0)-(10,4)
        /// rotates about (5,2).
        /// </summary>
        public override int AlterFlyMarkAngle(double dAngle)
        {
            this.Edit_Start();
            LORDERIAPointEx extentsLeftPt = new LORDERIAPointEx();
            LORDERIAPointEx extentsRightPt = new LORDERIAPointEx();
            if (FindExtents(extentsLeftPt, extentsRightPt))
            {
                // FindExtents returns true in every case, so this rotation always runs.
                this.Edit_DoRotate(new PointVal_t((extentsLeftPt.X + extentsRightPt.X) / 2, (extentsRightPt.Y + extentsLeftPt.Y) / 2), dAngle);
            }
            this.Edit_End();

            return 0;
        }
        #endregion UDM

        #region Properties

        public override string GetPropertyType()
        {
            return "Combina";
        }

        /// <summary>
        /// Joins a non-empty ShapeName and the resource text ZoomCtrlResource._10 with an
        /// underscore, or returns that text alone when ShapeName is null or empty.
        /// </summary>
        public override string GetShapeName()
        {
           
            if (ShapeName != null && ShapeName != "")
                return ShapeName + "_" + ZoomCtrlResource._10;
            else
                return ZoomCtrlResource._10;
        }

        /// <summary>
        /// Setting X pans every member by the difference from the current anchor and then stores
        /// the new value. For example, an anchor x of 10 set to 15 pans the members by 5. Bounds
        /// are not refreshed here, and the getter returns m_ptLocation, which matches the shape
        /// only after RefreshLocationSystem has run.
        /// </summary>
        public double X
        {
            get { return m_ptLocation.x; }
            set
            {
                double tempX = value - m_ptLocation.x;

                LorderiaShape member;
                foreach (LorderiaShape circleObject in circleList)
                {
                    member = circleObject;
                    member.Edit_Start();
                    member.m_bPlotFinished = true;
                }
                // All members of a list are started before any is panned, and all are panned
                // before any edit ends.
                foreach (LorderiaShape circleObject in circleList)
                {
                    member = circleObject;
                    member.Edit_DoPan(tempX, 0);
                    member.m_bPlotFinished = true;
                }
                foreach (LorderiaShape circleObject in circleList)
                {
                    member = circleObject;
                    member.Edit_End();
                }

                foreach (LorderiaShape shape in otherList)
                {
                    member = shape;
                    member.Edit_Start();
                    member.m_bPlotFinished = true;
                }
                foreach (LorderiaShape shape in otherList)
                {
                    member = shape;
                    member.Edit_DoPan(tempX, 0);
                    member.m_bPlotFinished = true;
                }
                foreach (LorderiaShape shape in otherList)
                {
                    member = shape;
                    member.Edit_End();
                }

                // Stored directly rather than recomputed, so X reads back exactly the value
                // assigned.
                m_ptLocation.x = value;
            }
        }

        /// <summary>
        /// Same as X, but for the vertical axis.
        /// </summary>
        public double Y
        {
            get { return m_ptLocation.y; }
            set
            {
                double tempY = value - m_ptLocation.y;

                LorderiaShape member;
                foreach (LorderiaShape circleObject in circleList)
                {
                    member = circleObject;
                    member.Edit_Start();
                    member.m_bPlotFinished = true;
                }
                foreach (LorderiaShape circleObject in circleList)
                {
                    member = circleObject;
                    member.Edit_DoPan(0, tempY);
                    member.m_bPlotFinished = true;
                }
                foreach (LorderiaShape circleObject in circleList)
                {
                    member = circleObject;
                    member.Edit_End();
                }

                foreach (LorderiaShape shape in otherList)
                {
                    member = shape;
                    member.Edit_Start();
                    member.m_bPlotFinished = true;
                }
                foreach (LorderiaShape shape in otherList)
                {
                    member = shape;
                    member.Edit_DoPan(0, tempY);
                    member.m_bPlotFinished = true;
                }
                foreach (LorderiaShape shape in otherList)
                {
                    member = shape;
                    member.Edit_End();
                }

                m_ptLocation.y = value;
            }
        }

        /// <summary>
        /// Scales about the lower-left corner of the stored bounds. scaleX = Width / width comes
        /// out as 1, so only the height changes; for example, going from 20 to 30 gives scaleY 1.5.
        /// Values ≤ 0 are ignored, as is a combination with almost no height, and the bounds must
        /// be current before assigning.
        /// </summary>
        public double Height
        {
            get { return (m_TopBound - m_BottomBound); }
            set
            {
                if (value <= 0 || m_TopBound - m_BottomBound <= 0.001)
                {
                    return;
                }
                this.Edit_Start();
                // The lower-left corner stays fixed while the top edge moves.
                PointVal_t scaleReference = new PointVal_t(m_LeftBound, m_BottomBound);
                double scaleX, scaleY;
                //此时缩放的比例大小需要去掉用变换后的所占的长度大小。
                if ((m_RightBound - m_LeftBound) <= 0.001)
                {
                    scaleX = 1.0;
                    scaleY = value / (m_TopBound - m_BottomBound);
                }
                else
                {
                    scaleY = value / (m_TopBound - m_BottomBound);
                    scaleX = Width / (m_RightBound - m_LeftBound);
                }
                Edit_DoExtent(ref scaleReference, scaleX, scaleY);
                this.Edit_End();
                this.RefreshBounds();
            }
        }

        /// <summary>
        /// Mirror of Height: scales about the lower-left corner and changes only the width, because
        /// Height divided by the height gives scaleY 1. For example, a width of 10 set to 25 gives
        /// scaleX 2.5. Values of 0 or less, or a current width of 0.001 or less, are ignored; a
        /// height of 0.001 or less sets scaleY to 1 directly.
        /// </summary>
        public double Width
        {
            get { return (m_RightBound - m_LeftBound); }
            set
            {
                if (value <= 0 || m_RightBound - m_LeftBound <= 0.001)
                {
                    return;
                }
                this.Edit_Start();
                PointVal_t scaleReference = new PointVal_t(m_LeftBound, m_BottomBound);
                double scaleX, scaleY;
                // This case avoids dividing by a near-zero height.
                if ((m_TopBound - m_BottomBound) <= 0.001)
                {
                    scaleX = value / (m_RightBound - m_LeftBound);
                    scaleY = 1.0;
                }
                else
                {
                    scaleY = Height / (m_TopBound - m_BottomBound);
                    scaleX = value / (m_RightBound - m_LeftBound);
                }
                this.Edit_DoExtent(ref scaleReference, scaleX, scaleY);
                this.Edit_End();
                this.RefreshBounds();
            }
        }

        //幅值一定是介于0-360度之间
        public double Angle
        {
            // Returns the committed angle, which only changes when an edit ends or the setter
            // runs.
            get { return angle; }
            // Rotates by the difference from beforeAngle about the centre of the cached box,
            // commits the change through Edit_End and refreshes the bounds. The bounds should be
            // current before assigning, since they pick the pivot.
            set
            {
                this.Edit_Start();
                // Centre of the cached box, for example (5,2) for a box (0,0)-(10,4).
                PointVal_t rotate0 = new PointVal_t((this.m_RightBound + this.m_LeftBound) / 2, (this.m_TopBound + this.m_BottomBound) / 2);
                double _temp = value - this.beforeAngle;
                this.beforeAngle = value;
                this.Edit_DoRotate(rotate0, _temp);
                this.Edit_End();
                this.RefreshBounds();
                // Overrides the value Edit_End committed with the assigned value modulo 360, which
                // keeps its sign: 370 gives 10 and -30 stays -30.
                this.angle =value % 360;
            }
        }

        /// <summary>
        /// Built from a new LorderiaRectangle, so it does not depend on this shape's members.
        /// </summary>
        public override LorderiaPointReadOnly BasePoint
        {
            get
            {
                LorderiaRectangle tmpRect = new LorderiaRectangle();
                return new LorderiaPointReadOnly(tmpRect.Center);
            }
        }

        /// <summary>
        /// Always reports LorderiaCombineType, whatever was assigned. The setter only stores entityType.
        /// The type checks in ProcessCombineShape, AddCombineShape and ReBackIndex rely on this
        /// value to recurse into nested combinations.
        /// </summary>
        [System.ComponentModel.Description("ShapeType")]
        [System.ComponentModel.Category("HM_Hatch")]
        public override LorderiaShapeType ShapeType
        {
            get
            {
                return LorderiaShapeType.Combina;
            }
            set
            {
                entityType = value;
            }
        }

        /// <summary>
        /// Does nothing; members' m_bPlotFinished is set by the edit and draw methods instead.
        /// </summary>
        public void setPlotFinished(bool bflag)
        {
        }

        /// <summary>
        /// Left, right, top and bottom all report 0 for a combination, so GetHCenter and GetVMiddle
        /// return 0 and BoundingRectangle is an empty rectangle at the origin. The real box is held
        /// in the m_ bound fields.
        /// </summary>
        public override double GetLeft()
        {
            return 0;
        }
        public override double GetRight()
        {
            return 0;
        }

        public override double GetHCenter()
        {
            return GetLeft() + (GetRight() - GetLeft()) / 2;
        }

        public override double GetTop()
        {
            return 0;
        }
        public override double GetBottom()
        {
            return 0;
        }

        //hatch区域的比较优化方法
        public override double GetVMiddle()
        {
            return GetBottom() + (GetTop() - GetBottom()) / 2;
        }

        public override RectangleF BoundingRectangle()
        {
            // Built from the four getters above, so it is a zero-sized rectangle at the origin.
            return new RectangleF((float)GetLeft(), (float)GetBottom(), (float)(GetRight() - GetLeft()), (float)(GetTop() - GetBottom()));
        }

        /// <summary>
        /// Convert to Plt Data
        /// </summary>
        /// <param name="sw"></param>
        public override void ConventToPlt(StreamWriter sw)
        {
            // Writes each member's PLT output, circle members first, and then lets the base write
            // its own part.
            LorderiaShape member;
            foreach (LorderiaShape shape in circleList)
            {
                member = shape;
                member.ConventToPlt(sw);
            }

            foreach (LorderiaShape shape in otherList)
            {
                member = shape;
                member.ConventToPlt(sw);
            }

            base.ConventToPlt(sw);
        }
        #endregion

        #region 3Dmodel
        //转存为可以模型调用的格式
        public override List<PointF> Get2DdataTo3DModel()
        {
            // Flat point list for the 3D model: member outline points and the combination's
            // HatchPointData, in the order set by bMarkOutLineFirst and included according to
            // OutLine and HatchLine. Point runs are appended one after another with no separators
            // between them.
            List<PointF> list = new List<PointF>();

            LorderiaShape member;
            if (bMarkOutLineFirst)
            {
                if (OutLine)
                {
                    foreach (LorderiaShape shape in circleList)
                    {
                        member = shape;
                        list.AddRange(member.Get2DdataTo3DModel());
                    }
                    foreach (LorderiaShape shape in otherList)
                    {
                        member = shape;
                        list.AddRange(member.Get2DdataTo3DModel());
                    }
                }
                if (HatchLine)
                {
                    // Uses the hatch points as last computed by Draw_Final or RefreshDataFor3D.
                    list.AddRange(HatchPointData);
                }
            }
            else
            {
                if (HatchLine)
                {
                    list.AddRange(HatchPointData);
                }
                if (OutLine)
                {
                    foreach (LorderiaShape shape in circleList)
                    {
                        member = shape;
                        list.AddRange(member.Get2DdataTo3DModel());
                    }
                    foreach (LorderiaShape shape in otherList)
                    {
                        member = shape;
                        list.AddRange(member.Get2DdataTo3DModel());
                    }
                }
            }

            //返回
            return list;
        }
        #endregion

        #region 资源内存释放
        /// <summary>
        /// 绘图路径列表中所有图形的路径都释放了
        /// </summary>
        public override void ResourceCollectBack()
        {
            //轮廓控制量
            LorderiaShape member;
            // Members release their resources first, then the base.
            foreach (LorderiaShape shape in CircleList)
            {
                member = shape;
                member.ResourceCollectBack();
            }
            foreach (LorderiaShape shape in OtherList)
            {
                member = shape;
                member.ResourceCollectBack();
            }

            //填充资源回收
            base.ResourceCollectBack();
        }

        //内存资源恢复
        public override void ResourceRestore()
        {
            //轮廓

            LorderiaShape member;
            foreach (LorderiaShape shape in CircleList)
            {
                member = shape;
                member.ResourceRestore();
            }
            foreach (LorderiaShape shape in OtherList)
            {
                member = shape;
                member.ResourceRestore();
            }

            //填充
            base.ResourceRestore();
        }

        //停止释放
        public override void ResourceDestory()
        {
            //轮廓

            LorderiaShape member;
            // Only the members are handled here; there is no base call.
            foreach (LorderiaShape shape in CircleList)
            {
                member = shape;
                member.ResourceDestory();
            }
            foreach (LorderiaShape shape in OtherList)
            {
                member = shape;
                member.ResourceDestory();
            }
        }
        #endregion

        #region 3Dmodelcopy
        //轮廓+填充更新数据，用于3维数据显示
        public override void RefreshDataFor3D()
        {
            // Same leaf gathering and hatch recompute as Draw_Final, but without a Graphics. Every
            // direct member refreshes its own 3D data, nested groups and combinations contribute
            // their leaves through AddGroupShape and AddCombineShape, and UNKNOWN members of
            // otherList are left out. Hatch points are recomputed only while IsCalHatchDate is set
            // and are cleared when there is no pattern data.
            List<LorderiaShape> _totalShape = new List<LorderiaShape>();

            LorderiaShape member;
            foreach (LorderiaShape shape in circleList)
            {
                member = shape;
                member.RefreshDataFor3D();
                _totalShape.Add(member);
            }

            foreach (LorderiaShape shape in otherList)
            {
                member = shape;
                member.RefreshDataFor3D();
                if (member.ShapeType == LorderiaShapeType.Group)//元素若是Group类型
                {
                    ((HM_Group)member).AddGroupShape(ref _totalShape);
                }
                else if (member.ShapeType == LorderiaShapeType.Combina)//元素若是Combine类型
                {
                    ((HM_Combina)member).AddCombineShape(ref _totalShape);
                }
                else
                {
                    if (member.ShapeType != LorderiaShapeType.UNKNOWN)
                    {
                        _totalShape.Add(member);
                    }
                }
            }

            // Bounds are refreshed after the members have updated and before the hatch
            // computation.
            RefreshBounds();

            //优化hatch比较数据，比较次数仅为集合数
            if (PatternDataList.Count > 0)
            {
                //判断此刻是否需要进行hatch图元数据的计算，从而更新hatchpointdata值
                if (IsCalHatchDate)
                {
                    // The flag is cleared right after the computation so later calls reuse
                    // HatchPointData until it is set again.
                    CDrawEx.UpdateLoadedData(m_view, _totalShape, PatternDataList, HatchPointData);
                    IsCalHatchDate = false;
                }
            }
            else
            {
                HatchPointData.Clear();
            }


            //调用实现
            base.RefreshDataFor3D();
        }
        #endregion

        #region 外框
        //刷新外框
        public override void RefreshBound()
        {
            //更新视图区域
            m_view.ReFresh_ZoomViewBound();

            // Asks the view to refresh its zoom bounds before the base refresh runs.
            base.RefreshBound();
        }

        /// <summary>
        /// 根据系统定位的准则更新图像的位置信息
        /// </summary>
        public void RefreshLocationSystem()
        {
            // Anchor codes 0 to 8 walk a 3×3 grid row by row from the top: 0 top-left, 1
            // top-centre, 2 top-right, 3 to 5 the middle row and 6 to 8 the bottom row. Any other
            // value leaves m_ptLocation unchanged. For example, a box (0,0)-(10,4) with code 4
            // gives (5,2).
            switch (GlobalManager.HM_GlobalData._SystemParam.m_location)
            {
                case 0:
                    m_ptLocation.x = m_LeftBound;
                    m_ptLocation.y = m_TopBound;
                    break;
                case 1:
                    m_ptLocation.x = (m_LeftBound + m_RightBound) / 2;
                    m_ptLocation.y = m_TopBound;
                    break;
                case 2:
                    m_ptLocation.x = m_RightBound;
                    m_ptLocation.y = m_TopBound;
                    break;
                case 3:
                    m_ptLocation.x = m_LeftBound;
                    m_ptLocation.y = (m_TopBound + m_BottomBound) / 2;
                    break;
                case 4:
                    m_ptLocation.x = (m_LeftBound + m_RightBound) / 2;
                    m_ptLocation.y = (m_TopBound + m_BottomBound) / 2;
                    break;
                case 5:
                    m_ptLocation.x = m_RightBound;
                    m_ptLocation.y = (m_TopBound + m_BottomBound) / 2;
                    break;
                case 6:
                    m_ptLocation.x = m_LeftBound;
                    m_ptLocation.y = m_BottomBound;
                    break;
                case 7:
                    m_ptLocation.x = (m_LeftBound + m_RightBound) / 2;
                    m_ptLocation.y = m_BottomBound;
                    break;
                case 8:
                    m_ptLocation.x = m_RightBound;
                    m_ptLocation.y = m_BottomBound;
                    break;
            }
        }
        #endregion

        #region 轴心点参照位置
        /// <summary>
        /// 根据输入的值进行实际偏移
        /// </summary>
        /// <param name="m_locationX"></param>
        /// <param name="m_locationY"></param>
        /// <param name="IsAbs"></param>
        public override void SetNewLocation(float m_locationX, float m_locationY, bool IsAbs)
        {
            // Moves every member by a delta: with IsAbs the target minus the current anchor,
            // otherwise the given values as the offset. Bounds and anchor are refreshed first so
            // the absolute delta is measured from the real position. For example, anchor (5,2),
            // IsAbs and target (8,2) pan by (3,0).
            this.RefreshBounds();

            this.RefreshLocationSystem();

            double deltax, deltaY;
            // X and Y read m_ptLocation, which RefreshLocationSystem has just set.
            if (IsAbs)
            {
                deltax = m_locationX - this.X;
                deltaY = m_locationY - this.Y;
            }
            else
            {
                deltax = m_locationX;
                deltaY = m_locationY;
            }

            LorderiaShape member;
            //轮廓---移动
            foreach (LorderiaShape shape in circleList)
            {
                member = shape;
                member.Edit_Start();
                member.m_bPlotFinished = true;
            }

            // As in the X setter, all members are started, then all panned, then all ended.
            foreach (var s in circleList)
            {
                member = s;
                member.Edit_DoPan(deltax, deltaY);
                member.m_bPlotFinished = true;
            }

            foreach (var s in circleList)
            {
                member = s;
                member.Edit_End();
            }

            foreach (LorderiaShape shape in otherList)
            {
                member = shape;
                member.Edit_Start();
                member.m_bPlotFinished = true;
            }

            foreach (var s in otherList)
            {
                member = s;
                member.Edit_DoPan(deltax, deltaY);
                member.m_bPlotFinished = true;
            }

            foreach (var s in otherList)
            {
                member = s;
                member.Edit_End();
            }

            // The base receives the original arguments, not the computed delta.
            base.SetNewLocation(m_locationX, m_locationY, IsAbs);
        }

        #endregion

        #region 移动搬家时获取边框点集

        /// <summary>
        /// 获取轮廓线集合数据
        /// </summary>
        public override List<List<LorderiaPoint>> GetBoundaryPoints()
        {
            // Joins the members' boundary point lists, circleList first. Nested combinations
            // flatten themselves recursively through this same method.
            List<List<LorderiaPoint>> linesList = new List<List<LorderiaPoint>>();

            LorderiaShape member;
            foreach (LorderiaShape shape in circleList)
            {
                member = shape;
                linesList.AddRange(member.GetBoundaryPoints());
            }
            foreach (LorderiaShape shape in otherList)
            {
                member = shape;
                linesList.AddRange(member.GetBoundaryPoints());
            }

            return linesList;
        }

        /// <summary>
        /// 获取全部集合数据（外框点集+填充点集）
        /// </summary>
        public override List<List<LorderiaPoint>> GetShapePoints()
        {
            // Outline lists and hatch lists in marking order, each included only when its flag is
            // set, so the result follows the same order the UDM methods write.
            List<List<LorderiaPoint>> allList = new List<List<LorderiaPoint>>();

            if (bMarkOutLineFirst)
            {
                if (OutLine)
                {
                    allList.AddRange(GetBoundaryPoints());
                }
                if (HatchLine)
                {
                    allList.AddRange(GetHatchPoints());
                }
            }
            else
            {
                if (HatchLine)
                {
                    allList.AddRange(GetHatchPoints());
                }
                if (OutLine)
                {
                    allList.AddRange(GetBoundaryPoints());
                }
            }

            return allList;
        }
        #endregion
    }
}
