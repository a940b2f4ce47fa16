/*
 * Keeps a set of drawing shapes as one editable, drawable and exportable group. The members live
 * in circleList and otherList, and most operations are forwarded to each member, circle list
 * first. Shapes arrive through AddShapes into m_entyList and reach otherList and its Vision copy
 * only when separateShape runs. Edits follow the order Edit_Start, one or more Edit_Do* calls,
 * then Edit_End, which commits tempAngle into angle; the Vision methods do the same on cloned
 * snapshots and swap them in at Edit_End_vision. RefreshBounds caches the union of member extents,
 * which FindExtents, Height, Width, Angle and the location anchor read, while UDM generation
 * writes members in turn and uses their nUDMIndex markers to skip ones already written.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Runtime.Serialization;
using System.IO;
using LORDERIA.ObjectLibrary;
using System.Collections;
using Lorderia.Framework.Shapes;

namespace DrataTix
{
    /// <summary>
    /// The group holds its members in circleList and otherList, plus parallel Vision lists used for
    /// preview editing. Only circleList and otherList go through serialization. m_view must come
    /// from the public constructor or from SetView before RefreshBound is used.
    /// </summary>
    [Serializable]
    public class HM_Group : LorderiaGroup, Lorderia.Framework.Serialize.IBinarySerializable, I_HM_EntityCommon
    {
        /// <summary>
        /// Staging list that AddShapes fills. Only the public constructor assigns it, so a
        /// deserialized group does not have it. Its shapes take part in drawing, editing and output
        /// only after separateShape copies them into otherList.
        /// </summary>
        public List<LorderiaShape> m_entyList;
        /// <summary>
        /// View used by RefreshBound. The deserialization constructor leaves it unset, so SetView
        /// has to run on a loaded group before RefreshBound.
        /// </summary>
        UserControl_ZoomView m_view;
        /// <summary>
        /// Committed angle returned by Angle. Edit_End, the Angle setter and Edit_SetRotate write
        /// it.
        /// </summary>
        public double angle;//设置角度时的值
        /// <summary>
        /// Scratch references the Vision methods use while cloning. Each loop pass overwrites them,
        /// so afterwards they hold only the last clone made.
        /// </summary>
        LorderiaShape tmpaenty_circle;
        LorderiaShape tmpaenty_other;

        /// <summary>
        /// Creates the empty staging list. circleList, otherList and both Vision lists start empty
        /// through their field initializers.
        /// </summary>
        public HM_Group(UserControl_ZoomView _view)
        {
            this.m_entyList = new List<LorderiaShape>();
            this.m_view = _view;
        }
        /// <summary>
        /// Hands the same view to each member in both lists through I_HM_EntityCommon. A member
        /// whose type does not implement that interface makes the cast throw InvalidCastException.
        /// Members earlier in the loop have already received the view by then.
        /// </summary>
        public void SetView(ref UserControl_ZoomView _view)
        {
            this.m_view = _view;
            foreach (LorderiaShape aent in this.circleList)
            {
                I_HM_EntityCommon ptag = (I_HM_EntityCommon)aent;
                ptag.SetView(ref _view);
            }
            foreach (LorderiaShape aent in this.otherList)
            {
                I_HM_EntityCommon ptag = (I_HM_EntityCommon)aent;
                ptag.SetView(ref _view);
            }
        }
        /// <summary>
        /// Turns on outline and hatch drawing for the shape, then stages it. Nothing reaches
        /// circleList or otherList until separateShape runs.
        /// </summary>
        public void AddShapes(LorderiaShape ashape)
        {
            ashape.OutLine = true;
            ashape.HatchLine = true;
            this.m_entyList.Add(ashape);
        }

        /// <summary>
        /// Members the forwarding methods visit before otherList. RefreshBounds seeds from its
        /// first entry when it is not empty, and the fly-mark start position is taken from it
        /// first.
        /// </summary>
        List<LorderiaShape> circleList = new List<LorderiaShape>();

        public List<LorderiaShape> CircleList
        {
            get { return circleList; }
        }

        /// <summary>
        /// Holds the remaining members. These can include nested groups and combinas, which
        /// ReBackIndex, ProcessGroupShape and AddGroupShape recurse into.
        /// </summary>
        List<LorderiaShape> otherList = new List<LorderiaShape>();

        public List<LorderiaShape> OtherList
        {
            get { return otherList; }
        }

        /// <summary>
        /// Source that Edit_Start_Vision clones its snapshot from. separateShape and Clone fill it.
        /// When it is empty it is seeded from circleList, which makes it share those objects. It is
        /// not serialized.
        /// </summary>
        List<LorderiaShape> circleList_Vision = new List<LorderiaShape>();

        public List<LorderiaShape> CircleList_Vision
        {
            get { return circleList_Vision; }
        }

        /// <summary>
        /// Same role as circleList_Vision, for the otherList members.
        /// </summary>
        List<LorderiaShape> otherList_Vision = new List<LorderiaShape>();

        public List<LorderiaShape> OtherList_Vision
        {
            get { return otherList_Vision; }
        }

        public bool DoRotate = false;
        /// <summary>
		/// 把shape分类到相应的List中
		/// </summary>
        public void separateShape()
        {
            foreach (LorderiaShape Shape in m_entyList)
            {
                otherList.Add(Shape);
                otherList_Vision.Add(Shape);
            }
        }

       

        /// <summary>
        /// 拷贝形体
        /// </summary>
        /// <param name="sourceShape">实体指针</param>
        protected override void CopyShape(LorderiaShape sourceShape)
        {
            // The cast requires the source to be an HM_Group, and any other shape type throws
            // InvalidCastException. Only circleList and otherList are rebuilt, from fresh clones
            // of the source's members. This object's Vision lists keep whatever they held.
            HM_Group tempGroup = (HM_Group)sourceShape;
            CircleList.Clear();
            for (int i = 0; i < tempGroup.CircleList.Count; i++)
            {
                LorderiaShape tempShape = tempGroup.CircleList[i].Clone();
                CircleList.Add(tempShape);
            }
            OtherList.Clear();
            for (int i = 0; i < tempGroup.OtherList.Count; i++)
            {
                LorderiaShape tempShape = tempGroup.OtherList[i].Clone();
                OtherList.Add(tempShape);
            }
        }

        public override void HM_SetObjectParam(object theParam)
        {
            // The parameter must be an HM_Property_Group, or the cast throws. RestoreParam then
            // writes its stored values back onto this group.
            HM_Property_Group theShapeProperty = (HM_Property_Group)theParam;
            theShapeProperty.RestoreParam(this);
        }

        public override object HM_GetObjectParam()
        {
            // Packages the group's current values in a new HM_Property_Group. HM_SetObjectParam
            // reads this kind of object back.
            return new HM_Property_Group(this);
        }

        public void HM_GenerateShape(SerializationInfo info, StreamingContext context)
        {

        }

        public override void HM_SetObjectData(ref LorderiaShape theShape)
        {
        }

        #region ISerializable 成员
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The keys "circleList" and "otherList" must match the names the deserialization
            // constructor reads. This class does not write the Vision lists, m_entyList or the
            // angle fields.
            info.AddValue("circleList", this.circleList, typeof(List<LorderiaShape>));
            info.AddValue("otherList", this.otherList, typeof(List<LorderiaShape>));
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Restores both member lists after the base state is read. The Vision lists come back
        /// empty from their initializers, and m_view stays null until SetView runs.
        /// </summary>
        protected HM_Group(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            circleList = (List<LorderiaShape>)info.GetValue("circleList", typeof(List<LorderiaShape>));
            otherList = (List<LorderiaShape>)info.GetValue("otherList", typeof(List<LorderiaShape>));
        }
        #endregion

        /// <summary>
        /// Get all IDS in the group
        /// </summary>
        /// <returns></returns>
        public override List<uint> GetIDS()
        {
            try
            {
                // Collects each member's IDs in list order, circles first, and appends this
                // group's own ID last. If any step throws, the partial list is dropped and
                // base.GetIDS() is returned instead.
                List<uint> theIDS = new List<uint>();
                foreach (LorderiaShape aent in this.circleList)
                {
                    LorderiaShape shape = aent;
                    theIDS.AddRange(shape.GetIDS());
                }

                foreach (LorderiaShape aent in this.otherList)
                {
                    LorderiaShape shape = aent;
                    theIDS.AddRange(shape.GetIDS());
                }

                theIDS.Add(this.GetID());
                return theIDS;
            }
            catch (Exception)
            {
                return base.GetIDS();
            }
        }

        /// <summary>
        /// Reset the shape's ID
        /// </summary>
        public override void ResetID()
        {
            // Gives members new IDs before the group renews its own through the base class.
            foreach (LorderiaShape aent in this.circleList)
            {
                LorderiaShape shape = aent;
                shape.ResetID();
            }

            foreach (LorderiaShape aent in this.otherList)
            {
                LorderiaShape shape = aent;
                shape.ResetID();
            }

            base.ResetID();
        }

        /// <summary>
        /// 克隆形体
        /// </summary>
        /// <returns>被克隆出来的形体</returns>
        public override LorderiaShape Clone()
        {
            // The copy gets the same view, the same colour, and the base fields through
            // CopyEntityFields. Each member is cloned twice, once for the main list and once for
            // the Vision list, so the two lists of the copy hold separate objects.
            // EtyVisionOriginData is assigned directly rather than cloned here.
            HM_Group NewEnt = new HM_Group(this.m_view);
            NewEnt.ColorRGB = this.ColorRGB;
            base.CopyEntityFields(NewEnt);
            for (int i = 0; i < circleList.Count; i++)
            {
                NewEnt.circleList.Add(circleList[i].Clone());
                NewEnt.circleList_Vision.Add(circleList[i].Clone());
            }
            for (int i = 0; i < otherList.Count; i++)
            {
                NewEnt.otherList.Add(otherList[i].Clone());
                NewEnt.otherList_Vision.Add(otherList[i].Clone());
            }
            NewEnt.EtyVisionOriginData = EtyVisionOriginData;
            return NewEnt;
        }

        /// <summary>
        /// 临时绘制在view上的
        /// </summary>
        /// <param name="g"></param>
        public override void Draw_Temp(Graphics g)
        {
            // Draws members directly onto g. Unlike Draw_Final, it pushes no colour, pattern or
            // flag from the group.
            foreach (LorderiaShape aent in this.circleList)
            {
                LorderiaShape shape = aent;
                shape.Draw_Temp(g);
            }

            foreach (LorderiaShape aent in this.otherList)
            {
                LorderiaShape shape = aent;
                shape.Draw_Temp(g);
            }
         
        }


        /// <summary>
        /// 绘制领近点
        /// </summary>
        /// <param name="g"></param>
        public override void DrawProximityPoints(Graphics g)
        {
        }

        /// <summary>
		/// 永久绘制到view上时用
		/// </summary>
        public override void Draw_Final(Graphics g)
        {
            // Before drawing, each member is marked finished and receives the group's colour and
            // hatch-recalculation flag. The group's PatternDataList replaces a member's list only
            // when the group list has entries, so an empty group list leaves members' own patterns
            // in place.
            foreach (LorderiaShape aent in this.circleList)
            {
                LorderiaShape shape = aent;
                if (this.PatternDataList.Count > 0)
                {
                    shape.PatternDataList = this.PatternDataList;
                }
                shape.m_bPlotFinished = true;
                shape.ColorRGB = this.ColorRGB;
                shape.IsCalHatchDate = this.IsCalHatchDate;
                shape.Draw_Final(g);
            }
            foreach (LorderiaShape aent in this.otherList)
            {
                LorderiaShape shape = aent;
                if (this.PatternDataList.Count > 0)
                {
                    shape.PatternDataList = this.PatternDataList;
                }
                shape.m_bPlotFinished = true;
                shape.IsCalHatchDate = this.IsCalHatchDate;
                shape.ColorRGB = this.ColorRGB;
                shape.Draw_Final(g);
            }
            // Clearing the flag after every member has drawn means a hatch recalculation requested
            // on the group applies to one Draw_Final pass only.
            this.IsCalHatchDate = false;
        }

        //保存编辑信息
        public override int Edit_Start()
        {
           
            // Starts an edit on each member and marks it finished. Then it snapshots the committed
            // Angle into tempAngle. Later Edit_Do* calls adjust tempAngle, and Edit_End commits
            // it, so this call must come first.
            foreach (LorderiaShape aent in this.circleList)
            {
                LorderiaShape shape = aent;
                shape.Edit_Start();
                shape.m_bPlotFinished = true;
            }
            foreach (LorderiaShape aent in this.otherList)
            {
                LorderiaShape shape = aent;
                shape.Edit_Start();
                shape.m_bPlotFinished = true;
            }
            this.tempAngle = this.Angle;
            base.Edit_Start();
            return 0;
        }

        //实体拉伸
        public override int Edit_DoExtent(ref LORDERIA.ObjectLibrary.PointVal_t ptRefrence, double fScaleX, double fScaleY)
        {
            // Scales each member about the same reference point with the same factors. tempAngle
            // is not changed, so Edit_End keeps the angle captured at Edit_Start.
            foreach (LorderiaShape aent in this.circleList)
            {
                LorderiaShape shape = aent;
                shape.Edit_DoExtent(ref ptRefrence, fScaleX, fScaleY);
            }
            foreach (LorderiaShape aent in this.otherList)
            {
                LorderiaShape shape = aent;
                shape.Edit_DoExtent(ref ptRefrence, fScaleX, fScaleY);
            }
            return 0;
        }

        //实体平移
        public override int Edit_DoPan(double fDeltaX, double fDeltaY)
        {
            // Moves each member by the same offset and marks it finished. The group angle is
            // unaffected.
            foreach (LorderiaShape aent in this.circleList)
            {
                LorderiaShape shape = aent;
                shape.Edit_DoPan(fDeltaX, fDeltaY);
                shape.m_bPlotFinished = true;
            }
            foreach (LorderiaShape aent in this.otherList)
            {
                LorderiaShape shape = aent;
                shape.Edit_DoPan(fDeltaX, fDeltaY);
                shape.m_bPlotFinished = true;
            }
            return 0;
        }

        //实体Y轴对称
        public override int Edit_DoFlip_Y()
        {
            // Mirrors each member, then records the negated committed angle. For example, Angle 30
            // gives tempAngle -30, which Edit_End then commits.
            foreach (LorderiaShape aent in this.circleList)
            {
                LorderiaShape shape = aent;
                shape.Edit_DoFlip_Y();
            }
            foreach (LorderiaShape aent in this.otherList)
            {
                LorderiaShape shape = aent;
                shape.Edit_DoFlip_Y();
            }
            this.tempAngle = -1 * this.Angle;
            base.Edit_DoFlip_Y();
            return 0;
        }

        //实体X轴对称
        public override int Edit_DoFlip_X()
        {
            foreach (LorderiaShape aent in this.circleList)
            {
                LorderiaShape shape = aent;
                shape.Edit_DoFlip_X();
            }
            foreach (LorderiaShape aent in this.otherList)
            {
                LorderiaShape shape = aent;
                shape.Edit_DoFlip_X();
            }
            // A zero snapshot maps to -180. Otherwise the angle becomes 180 minus the committed
            // Angle, so Angle 30 gives 150. Both results go through Edit_End's normalization.
            if (this.tempAngle == 0.0)
            {
                this.tempAngle = -180.0;
            }
            else
            {
                this.tempAngle = 180 - this.Angle;
            }
            base.Edit_DoFlip_X();
            return 0;
        }

        //水平翻转
        public override int Edit_Horizontal_Turn(LORDERIA.ObjectLibrary.PointVal_t point)
        {
            // Turns each member about the given point and applies the same angle rule as
            // Edit_DoFlip_X, but does not call a base method afterwards.
            foreach (LorderiaShape aent in this.circleList)
            {
                LorderiaShape shape = aent;
                shape.Edit_Horizontal_Turn(point);
            }
            foreach (LorderiaShape aent in this.otherList)
            {
                LorderiaShape shape = aent;
                shape.Edit_Horizontal_Turn(point);
            }
            if (this.tempAngle == 0.0)
            {
                this.tempAngle = -180.0;
            }
            else
            {
                this.tempAngle = 180 - this.Angle;
            }
            return 0;
        }

        //垂直翻转
        public override int Edit_Vertical_Turn(LORDERIA.ObjectLibrary.PointVal_t point)
        {
            // Turns each member about the given point and records the negated angle, as
            // Edit_DoFlip_Y does, without calling a base method.
            foreach (LorderiaShape aent in this.circleList)
            {
                LorderiaShape shape = aent;
                shape.Edit_Vertical_Turn(point);
            }
            foreach (LorderiaShape aent in this.otherList)
            {
                LorderiaShape shape = aent;
                shape.Edit_Vertical_Turn(point);
            }
            this.tempAngle = -1 * this.Angle;
            return 0;
        }

        //实体旋转
        public override int Edit_DoRotate(LORDERIA.ObjectLibrary.PointVal_t ptReference, double fAngle)
        {
            foreach (LorderiaShape aent in this.circleList)
            {
                LorderiaShape shape = aent;
                shape.Edit_DoRotate(ptReference, fAngle);
            }
            foreach (LorderiaShape aent in this.otherList)
            {
                LorderiaShape shape = aent;
                shape.Edit_DoRotate(ptReference, fAngle);
            }
            // tempAngle is built from the committed Angle, not from the previous tempAngle. After
            // several rotations in one edit it therefore reflects only the last fAngle. For
            // example, with Angle 10, a call with 20 gives tempAngle 30.
            this.tempAngle = this.Angle + fAngle;
            return 0;
        }

        //实体节点移动
        public override int Edit_DoProximityPoint(int nProximityPoint, LORDERIA.ObjectLibrary.PointVal_t ptReference, double fDeltaX, double fDeltaY)
        {
            // Passes the same handle index and offsets to every member. Each member reads the
            // index against its own handles.
            foreach (LorderiaShape aent in this.circleList)
            {
                LorderiaShape shape = aent;
                shape.Edit_DoProximityPoint(nProximityPoint, ptReference, fDeltaX, fDeltaY);
            }
            foreach (LorderiaShape aent in this.otherList)
            {
                LorderiaShape shape = aent;
                shape.Edit_DoProximityPoint(nProximityPoint, ptReference, fDeltaX, fDeltaY);
            }
            return 0;
        }

        //编辑操作完成
        public override int Edit_End()
        {
            foreach (LorderiaShape aent in this.circleList)
            {
                LorderiaShape shape = aent;
                shape.Edit_End();
            }
            foreach (LorderiaShape aent in this.otherList)
            {
                LorderiaShape shape = aent;
                shape.Edit_End();
            }
            // One step of 360 is applied. For example, 370 becomes 10, -400 becomes -40, and
            // exactly 360 or -360 becomes 0. Values strictly between -360 and 360 pass unchanged.
            if (this.tempAngle >= 360)
            {
                this.tempAngle -= 360;
            }
            else if (this.tempAngle <= (0 - 360))
            {
                this.tempAngle += 360;
            }
            // Commits the normalized value both as the angle and as the beforeAngle baseline that
            // the Angle setter subtracts from.
            this.angle = this.tempAngle;
            beforeAngle = tempAngle;
            base.Edit_End();
            return 0;
        }
        /// <summary>
        /// Written by Edit_Start and by the Edit_Do* steps that change the angle. Edit_End reads
        /// it, normalizes it and commits it.
        /// </summary>
        public double tempAngle = 0.0;//旋转之前的角度
        /// <summary>
        /// Baseline the Angle setter subtracts from to find the rotation step. Edit_End resets it
        /// to the committed angle.
        /// </summary>
        public double beforeAngle = 0.0;
        public override void Edit_SetRotate(LORDERIA.ObjectLibrary.PointVal_t ptReference, double fAngle)
        {
            // Runs a full Start, Rotate, End cycle. Example: with angle 350 and fAngle 20,
            // tempAngle becomes 370, and Edit_End normalizes it to 10 and sets beforeAngle to 10.
            // The increment on the next line is replaced by that value.
            Edit_Start();
            beforeAngle += fAngle;
            Edit_DoRotate(ptReference, fAngle);
            Edit_End();
            //以下重新定位Shape轮廓线的位置
            RefreshBounds();
            // C# remainder keeps the sign of the left side, so -30 stays -30 and 370 becomes 10.
            this.angle = beforeAngle % 360;
            base.Edit_SetRotate(ptReference, fAngle);
        }

        //实体收缩扩展
        public override int Edit_DoContrac_Expand(float fDelta)
        {
            // Forwards the same contraction or expansion amount to each member. The group angle is
            // unaffected.
            foreach (LorderiaShape aent in this.circleList)
            {
                LorderiaShape shape = aent;
                shape.Edit_DoContrac_Expand(fDelta);
            }
            foreach (LorderiaShape aent in this.otherList)
            {
                LorderiaShape shape = aent;
                shape.Edit_DoContrac_Expand(fDelta);
            }
            return 0;
        }

        /// <summary>
        /// The two Vision lists hold the snapshot Edit_Start_Vision takes. The other two hold the
        /// latest preview result, which Edit_End_vision installs as the members.
        /// </summary>
        List<LorderiaShape> tmpcircleList_Vision = new List<LorderiaShape>();
        List<LorderiaShape> tmpotherList_Vision = new List<LorderiaShape>();
        List<LorderiaShape> tmpcircleList = new List<LorderiaShape>();
        List<LorderiaShape> tmpotherList = new List<LorderiaShape>();

        /// <summary>
        /// group临时对照视图
        /// </summary>
        public override int Edit_Start_Vision()
        {
            #region 临时编辑
            // Each call rebuilds the snapshot from scratch, so a new preview session starts from
            // the Vision lists, not from an earlier preview.
            tmpcircleList_Vision.Clear();
            tmpotherList_Vision.Clear();
            // A loaded group has no Vision lists yet; they start from its members.
            if (circleList_Vision.Count == 0)
                circleList_Vision.AddRange(circleList);
            if (otherList_Vision.Count == 0)
                otherList_Vision.AddRange(otherList);
            // Cloning keeps preview moves from touching the Vision shapes or the member shapes.
            foreach (LorderiaShape aent in this.circleList_Vision)
            {
                LorderiaShape shape = aent;
                tmpaenty_circle = shape.Clone();
                tmpaenty_circle.Edit_Start();
                tmpcircleList_Vision.Add(tmpaenty_circle);
            }
            foreach (LorderiaShape aent in this.otherList_Vision)
            {
                LorderiaShape shape = aent;
                tmpaenty_other = shape.Clone();
                tmpaenty_other.Edit_Start();
                tmpotherList_Vision.Add(tmpaenty_other);
            }
            #endregion
            return 0;
        }

        /// <summary>
        /// Record the arguments of the last preview pan and preview rotation. The offsets are
        /// measured from the Edit_Start_Vision snapshot.
        /// </summary>
        double dDeltaX_Vision = 0;//平移X偏移量
        double dDeltaY_Vision = 0;//平移Y偏移量
        double dAngle_Vision = 0;//角度值
        PointVal_t ptReference_Vision = new PointVal_t();//旋转点

        public override int Edit_DoPan_Vision(double fDeltaX, double fDeltaY)
        {
            // Each call clones the snapshot again and pans it by the full offset, so offsets are
            // absolute from Edit_Start_Vision, not cumulative. For example, calls with 5 and then
            // 8 leave the preview shifted by 8, not 13.
            tmpcircleList.Clear();
            tmpotherList.Clear();
            foreach (LorderiaShape aent in this.tmpcircleList_Vision)
            {
                LorderiaShape shape = aent;
                tmpaenty_circle = shape.Clone();
                tmpaenty_circle.Edit_Start();
                tmpaenty_circle.Edit_DoPan(fDeltaX, fDeltaY);
                tmpcircleList.Add(tmpaenty_circle);
            }
            foreach (LorderiaShape aent in this.tmpotherList_Vision)
            {
                LorderiaShape shape = aent;
                tmpaenty_other = shape.Clone();
                tmpaenty_other.Edit_Start();
                tmpaenty_other.Edit_DoPan(fDeltaX, fDeltaY);
                tmpotherList.Add(tmpaenty_other);
            }

            this.dDeltaX_Vision = fDeltaX;
            this.dDeltaY_Vision = fDeltaY;
            return 0;
        }

        public override int Edit_DoRotate_Vision(LORDERIA.ObjectLibrary.PointVal_t ptReference, double fAngle)
        {
            // Follows the same rebuild-from-snapshot pattern, so the angle is measured from
            // Edit_Start_Vision. The member rotations run between the base rotate-start and
            // rotate-end calls.
            base.Edit_DoRotate_Start(ptReference, fAngle);
            tmpcircleList.Clear();
            tmpotherList.Clear();
            foreach (LorderiaShape aent in this.tmpcircleList_Vision)
            {
                LorderiaShape shape = aent;
                tmpaenty_circle = shape.Clone();
                tmpaenty_circle.Edit_Start();
                tmpaenty_circle.Edit_DoRotate(ptReference, fAngle);
                tmpcircleList.Add(tmpaenty_circle);
            }
            foreach (LorderiaShape aent in this.tmpotherList_Vision)
            {
                LorderiaShape shape = aent;
                tmpaenty_other = shape.Clone();
                tmpaenty_other.Edit_Start();
                tmpaenty_other.Edit_DoRotate(ptReference, fAngle);
                tmpotherList.Add(tmpaenty_other);
            }

            base.Edit_DoRotate_End();
            this.dAngle_Vision = fAngle;
            this.ptReference_Vision.x = ptReference.x;
            this.ptReference_Vision.y = ptReference.y;
            return 0;
        }
        /// <summary>
        /// 编辑结束
        /// </summary>
        /// <returns></returns>
        public override int Edit_End_vision()
        {
            // Replaces the members with the preview shapes and also makes those shapes the new
            // snapshot. The required order is Edit_Start_Vision, at least one Edit_DoPan_Vision or
            // Edit_DoRotate_Vision, then this call. Whatever the preview lists hold at this point
            // becomes the group.
            this.circleList.Clear();
            otherList.Clear();
            tmpcircleList_Vision.Clear();
            tmpotherList_Vision.Clear();
            foreach (LorderiaShape aent in this.tmpcircleList)
            {
                LorderiaShape shape = aent;
                tmpcircleList_Vision.Add(shape);
                // The same object goes into the snapshot list and the member list before Edit_End
                // closes its edit.
                this.circleList.Add(shape);
                shape.Edit_End();
            }
            foreach (LorderiaShape aent in this.tmpotherList)
            {
                LorderiaShape shape = aent;
                tmpotherList_Vision.Add(shape);
                otherList.Add(shape);
                shape.Edit_End();
            }
            base.Edit_End();
            return 0;
        }

        #region   数据(这里的数据都应该是已经旋转过的)
        /// <summary>
        /// Cached union of member extents, with Y increasing upward so Top is the larger Y. Only
        /// RefreshBounds writes these fields, so readers see the values from the last refresh.
        /// </summary>
        public double m_LeftBound = 0;
        public double m_RightBound = 0;
        public double m_TopBound = 0;
        public double m_BottomBound = 0;
        public double GetLeftBound()
        {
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
        public void RefreshBounds()
        {
            // Seeds from the first circle member when one exists, otherwise from the first other
            // member, then widens with the rest. Example: a circle spanning (0,0)-(10,5) and
            // another shape spanning (-2,3)-(4,8) give Left -2, Right 10, Bottom 0 and Top 8.
            LORDERIAPointEx aMin = new LORDERIAPointEx();
            LORDERIAPointEx aMax = new LORDERIAPointEx();
            LORDERIAPointEx minPt = new LORDERIAPointEx();
            //
            LorderiaShape aShape = null;
            //首先计算
            if (circleList.Count > 0)
            {
                aShape = circleList[0];
                // If the seed shape reports no extents, the previous cached values stay and are
                // only widened, so earlier bounds can carry over.
                if (aShape.FindExtents(aMin, aMax))
                {
                    m_LeftBound = aMin.X;
                    m_RightBound = aMax.X;
                    m_TopBound = aMax.Y;
                    m_BottomBound = aMin.Y;
                }
                //先计算圆形节点
                for (int i = 1; i < circleList.Count; i++)
                {
                    aShape = circleList[i];
                    if (aShape.FindExtents(aMin, aMax))
                    {
                        m_LeftBound = aMin.X < m_LeftBound ? aMin.X : m_LeftBound;
                        m_RightBound = aMax.X > m_RightBound ? aMax.X : m_RightBound;
                        m_TopBound = aMax.Y > m_TopBound ? aMax.Y : m_TopBound;
                        m_BottomBound = aMin.Y < m_BottomBound ? aMin.Y : m_BottomBound;
                    }
                }
                //再计算其他节点
                for (int i = 0; i < otherList.Count; i++)
                {
                    aShape = otherList[i];
                    if (aShape.FindExtents(aMin, aMax))
                    {
                        m_LeftBound = aMin.X < m_LeftBound ? aMin.X : m_LeftBound;
                        m_RightBound = aMax.X > m_RightBound ? aMax.X : m_RightBound;
                        m_TopBound = aMax.Y > m_TopBound ? aMax.Y : m_TopBound;
                        m_BottomBound = aMin.Y < m_BottomBound ? aMin.Y : m_BottomBound;
                    }
                }
            }
            else
            {
                // With no members at all, the method returns and the cached bounds keep their
                // previous values.
                if (otherList.Count == 0)
                    return;
                //只计算其他节点
                aShape = otherList[0];
                if (aShape.FindExtents(aMin, aMax))
                {
                    m_LeftBound = aMin.X;
                    m_RightBound = aMax.X;
                    m_TopBound = aMax.Y;
                    m_BottomBound = aMin.Y;
                }
                for (int i = 1; i < otherList.Count; i++)
                {
                    aShape = otherList[i];
                    if (aShape.FindExtents(aMin, aMax))
                    {
                        m_LeftBound = aMin.X < m_LeftBound ? aMin.X : m_LeftBound;
                        m_RightBound = aMax.X > m_RightBound ? aMax.X : m_RightBound;
                        m_TopBound = aMax.Y > m_TopBound ? aMax.Y : m_TopBound;
                        m_BottomBound = aMin.Y < m_BottomBound ? aMin.Y : m_BottomBound;
                    }
                }
                //再计算圆形节点
                for (int i = 0; i < circleList.Count; i++)
                {
                    aShape = circleList[i];
                    if (aShape.FindExtents(aMin, aMax))
                    {
                        m_LeftBound = aMin.X < m_LeftBound ? aMin.X : m_LeftBound;
                        m_RightBound = aMax.X > m_RightBound ? aMax.X : m_RightBound;
                        m_TopBound = aMax.Y > m_TopBound ? aMax.Y : m_TopBound;
                        m_BottomBound = aMin.Y < m_BottomBound ? aMin.Y : m_BottomBound;
                    }
                }
            }
        }
        /// <summary>
        /// 设置移动或者拉伸的close时的参考点
        /// </summary>
        /// <returns></returns>
        public ArrayList ADDProximityPoint(ArrayList proximityList)
        {
            // Recomputes the bounds, appends their lower-left and upper-right corners to the
            // caller's list, and returns that same list.
            RefreshBounds();
            proximityList.Add(new LORDERIAPointEx(m_LeftBound, m_BottomBound));
            proximityList.Add(new LORDERIAPointEx(m_RightBound, m_TopBound));
            return proximityList;
        }
        /// <summary>
        /// Get min-max of entity
        /// </summary>
        public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
        {
            // Recomputes the bounds and copies them out. As a side effect it also updates the
            // location anchor. It returns true even for an empty group, which then reports the
            // cached values.
            RefreshBounds();
            entityLowerLeftPt.X = m_LeftBound;
            entityLowerLeftPt.Y = m_BottomBound;
            entityUpperRightPt.X = m_RightBound;
            entityUpperRightPt.Y = m_TopBound;
            RefreshLocationSystem();
            return true;
        }
        /// <summary>
        /// 鼠标点中group群节点
        /// </summary>
        /// <param name="ptCursor"></param>
        /// <returns></returns>
        public override bool IsCursorOnEntity(PointVal_t ptCursor)
        {
            // A disabled group is never hit. Members are tested circles first, and the first hit
            // returns true. Reaching the end means no member was hit.
            if (!this.Enable)
                return false;
            bool bIsON = false;
            foreach (LorderiaShape aent in this.circleList)
            {
                LorderiaShape shape = aent;
                bIsON = shape.IsCursorOnEntity(ptCursor);
                if (bIsON)
                    return true;
            }
            foreach (LorderiaShape aent in this.otherList)
            {
                LorderiaShape shape = aent;
                bIsON = shape.IsCursorOnEntity(ptCursor);
                if (bIsON)
                    return true;
            }
            return bIsON;
        }
        /// <summary>
        /// 矩形选中group群
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        public override bool IsRectangleOnEntity(System.Drawing.RectangleF rect)
        {
            if (!this.Enable)
                return false;
            // Uses the same short-circuit as cursor hit testing: one member touching the rectangle
            // selects the whole group.
            bool bIsON = false;
            foreach (LorderiaShape aent in this.circleList)
            {
                LorderiaShape shape = aent;
                bIsON = shape.IsRectangleOnEntity(rect);
                if (bIsON)
                    return true;
            }
            foreach (LorderiaShape aent in this.otherList)
            {
                LorderiaShape shape = aent;
                bIsON = shape.IsRectangleOnEntity(rect);
                if (bIsON)
                    return true;
            }
            return bIsON;
        }
        #endregion


        /// <summary>
        /// 生成脚本
        /// </summary>
        /// <param name="strScript"></param>
        public override void GenScript(ref StringBuilder strScript)
        {
            // Appends each member's script to the shared builder, circles first. The group adds
            // nothing of its own.
            foreach (LorderiaShape aent in this.circleList)
            {
                LorderiaShape shape = aent;
                shape.GenScript(ref strScript);
            }
            foreach (LorderiaShape aent in this.otherList)
            {
                LorderiaShape shape = aent;
                shape.GenScript(ref strScript);
            }
        }
        /// <summary>
        /// reSet Indexs
        /// </summary>
        public void ReBackIndex()
        {
            // Sets both write markers to 0 on each member so they count as not yet written. Nested
            // Group and Combina members in otherList are also reset recursively. The cast is
            // chosen by ShapeType, so a shape reporting Group must really be an HM_Group.
            foreach (LorderiaShape aent in this.circleList)
            {
                LorderiaShape shape = aent;
                shape.nUDMIndex = 0;
                shape.nUDMIndexHatch = 0;
            }
            foreach (LorderiaShape aent in this.otherList)
            {
                LorderiaShape shape = aent;
                if (shape.ShapeType == LorderiaShapeType.Group)
                {
                    HM_Group aClone = (HM_Group)shape;
                    aClone.ReBackIndex();
                }
                else if (shape.ShapeType == LorderiaShapeType.Combina)
                {
                    HM_Combina theClone = (HM_Combina)shape;
                    theClone.ReBackIndex();
                }
                shape.nUDMIndex = 0;
                shape.nUDMIndexHatch = 0;
            }
        }

        /// <summary>
        /// Hold the offset Gen_RecycleHead returns and the packet index read right after it. Both
        /// go to Gen_RecycleTail to close that same repeat block.
        /// </summary>
        uint noffset = 0;
        byte Addr = 0;

        /// <summary>
        /// 生成udm
        /// </summary>
        /// <param name="theUDM"></param>
        /// <returns></returns>
        public override int UDMGenBin(ref HM_DAL_UdmGenerator theUDM)
        {
            int tempUDMIndex = 0;
            #region 输出的是群列表
            // A repeat count above 1 wraps the members in a repeat block, so a count of 3 passes 3
            // to Gen_RecycleHead. A count of 1 or less writes the members directly.
            if (MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)
            {
                uint RecycleCount = 1;
                RecycleCount = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                noffset = (uint)theUDM.Gen_RecycleHead(RecycleCount, (byte)LorderiaShapeType.Group);
                Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                foreach (LorderiaShape aent in this.circleList)
                {
                    LorderiaShape aShape = aent;
                    // Each member takes the group's outline, hatch and outline-first settings
                    // before it is written.
                    aShape.OutLine = this.OutLine;
                    aShape.HatchLine = this.HatchLine;
                    aShape.bMarkOutLineFirst = this.bMarkOutLineFirst;
                    // A member is skipped only when both markers are -1. If either one differs,
                    // the member is written.
                    if (aShape.nUDMIndex != -1 || aShape.nUDMIndexHatch != -1)           //是否已经被写入过文件 0 - 停止 1 - 已有数据，未写入
                    {
                        tempUDMIndex = aShape.UDMGroupGenBin(ref theUDM);
                        if (tempUDMIndex == -1)
                        {
                            // When a member fails, the group marks itself 1 and closes the open
                            // repeat block so the head gets its tail. It returns -1 without
                            // writing the members after it, whose markers are left as they are.
                            this.nUDMIndex = 1;
                            theUDM.Gen_RecycleTail((byte)LorderiaShapeType.Group, noffset, Addr);
                            return -1;
                        }
                    }
                }
                foreach (LorderiaShape aent in this.otherList)
                {
                    LorderiaShape aShape = aent;
                    aShape.OutLine = this.OutLine;
                    aShape.HatchLine = this.HatchLine;
                    aShape.bMarkOutLineFirst = this.bMarkOutLineFirst;
                    if (aShape.nUDMIndex != -1 || aShape.nUDMIndexHatch != -1)           //是否已经被写入过文件 0 - 停止 1 - 已有数据，未写入
                    {
                        tempUDMIndex = aShape.UDMGroupGenBin(ref theUDM);
                        if (tempUDMIndex == -1)
                        {
                            this.nUDMIndex = 1;
                            theUDM.Gen_RecycleTail((byte)LorderiaShapeType.Group, noffset, Addr);
                            return -1;
                        }
                    }
                }
                // Closes the repeat block once both lists are written.
                theUDM.Gen_RecycleTail((byte)LorderiaShapeType.Group, noffset, Addr);
            }
            #endregion
            #region 不输出的是单个折线
            else
            {
                foreach (LorderiaShape aent in this.circleList)
                {
                    LorderiaShape aShape = aent;
                    aShape.OutLine = this.OutLine;
                    aShape.HatchLine = this.HatchLine;
                    aShape.bMarkOutLineFirst = this.bMarkOutLineFirst;
                    if (aShape.nUDMIndex != -1 || aShape.nUDMIndexHatch != -1)           //是否已经被写入过文件 0 - 停止 1 - 已有数据，未写入
                    {
                        tempUDMIndex = aShape.UDMGroupGenBin(ref theUDM);
                        if (tempUDMIndex == -1)
                        {
                            this.nUDMIndex = 1;
                            return -1;
                        }
                    }
                }
                foreach (LorderiaShape aent in this.otherList)
                {
                    LorderiaShape aShape = aent;
                    aShape.OutLine = this.OutLine;
                    aShape.HatchLine = this.HatchLine;
                    aShape.bMarkOutLineFirst = this.bMarkOutLineFirst;
                    if (aShape.nUDMIndex != -1 || aShape.nUDMIndexHatch != -1)           //是否已经被写入过文件 0 - 停止 1 - 已有数据，未写入
                    {
                        tempUDMIndex = aShape.UDMGroupGenBin(ref theUDM);
                        if (tempUDMIndex == -1)
                        {
                            this.nUDMIndex = 1;
                            return -1;
                        }
                    }
                }
            }
            #endregion
            // On success the group is marked written with both markers at -1. ReBackIndex then
            // resets member markers to 0, so the next generation writes them again.
            this.nUDMIndex = -1;
            this.nUDMIndexHatch = -1;
            ReBackIndex();
            return 1;
        }
        public override int UDMGroupGenBin(ref HM_DAL_UdmGenerator theUDM)
        {
            // Runs the same member loop as UDMGenBin without a repeat block. Members are written
            // through this method, so a nested group is written through it too. It returns 1 on
            // success or -1 at the first failing member.
            int tempUDMIndex = 0;
            foreach (LorderiaShape aent in this.circleList)
            {
                LorderiaShape aShape = aent;
                aShape.OutLine = this.OutLine;
                aShape.HatchLine = this.HatchLine;
                aShape.bMarkOutLineFirst = this.bMarkOutLineFirst;
                if (aShape.nUDMIndex != -1 || aShape.nUDMIndexHatch != -1)           //是否已经被写入过文件 0 - 停止 1 - 已有数据，未写入
                {
                    tempUDMIndex = aShape.UDMGroupGenBin(ref theUDM);
                    if (tempUDMIndex == -1)
                    {
                        nUDMIndex = 1;
                        return -1;
                    }
                }
            }
            foreach (LorderiaShape aent in this.otherList)
            {
                LorderiaShape aShape = aent;
                aShape.OutLine = this.OutLine;
                aShape.HatchLine = this.HatchLine;
                aShape.bMarkOutLineFirst = this.bMarkOutLineFirst;
                if (aShape.nUDMIndex != -1 || aShape.nUDMIndexHatch != -1)           //是否已经被写入过文件 0 - 停止 1 - 已有数据，未写入
                {
                    tempUDMIndex = aShape.UDMGroupGenBin(ref theUDM);
                    if (tempUDMIndex == -1)
                    {
                        nUDMIndex = 1;
                        return -1;
                    }
                }
            }
            this.nUDMIndex = -1;
            this.nUDMIndexHatch = -1;
            ReBackIndex();
            return 1;
        }
        /// <summary>
        /// UDM 流动模式
        /// </summary>
        /// <param name="theUDM"></param>
        /// <returns></returns>
        public override int UDMGenBinFlyMode(ref HM_DAL_UdmGenerator theUDM)
        {
            // Adds up the record lengths members return. Unlike UDMGenBin, it checks no markers
            // and has no early exit on failure. The local Addr holds the head offset passed to the
            // two-argument Gen_RecycleTail.
            int RecordLength = 0;
            #region 输出的是群列表
            if (this.MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)
            {
                uint Addr = 0, RecycleCount = 1;
                RecycleCount = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
                Addr = (uint)theUDM.Gen_RecycleHead(RecycleCount, (byte)LorderiaShapeType.Group);
                foreach (LorderiaShape aent in this.circleList)
                {
                    LorderiaShape aShape = aent;
                    aShape.OutLine = this.OutLine;
                    aShape.HatchLine = this.HatchLine;
                    aShape.bMarkOutLineFirst = this.bMarkOutLineFirst;
                    RecordLength += aShape.UDMGenBinGroupFlyMode(ref theUDM);
                }
                foreach (LorderiaShape aent in this.otherList)
                {
                    LorderiaShape aShape = aent;
                    aShape.OutLine = this.OutLine;
                    aShape.HatchLine = this.HatchLine;
                    aShape.bMarkOutLineFirst = this.bMarkOutLineFirst;
                    RecordLength += aShape.UDMGenBinGroupFlyMode(ref theUDM);
                }
                theUDM.Gen_RecycleTail((byte)LorderiaShapeType.Group, Addr);
            }
            #endregion
            #region 不输出的是单个折线
            else
            {
                foreach (LorderiaShape aent in this.circleList)
                {
                    LorderiaShape aShape = aent;
                    aShape.OutLine = this.OutLine;
                    aShape.HatchLine = this.HatchLine;
                    aShape.bMarkOutLineFirst = this.bMarkOutLineFirst;
                    RecordLength += aShape.UDMGenBinGroupFlyMode(ref theUDM);
                }
                foreach (LorderiaShape aent in this.otherList)
                {
                    LorderiaShape aShape = aent;
                    aShape.OutLine = this.OutLine;
                    aShape.HatchLine = this.HatchLine;
                    aShape.bMarkOutLineFirst = this.bMarkOutLineFirst;
                    RecordLength += aShape.UDMGenBinGroupFlyMode(ref theUDM);
                }
            }
            #endregion

            return RecordLength;
        }

        public override int UDMGenBinGroupFlyMode(ref HM_DAL_UdmGenerator theUDM)
        {
            // Writes the members the same way as the fly-mode method above, but ignores their
            // returned lengths and always returns 1.
            foreach (LorderiaShape aent in this.circleList)
            {
                LorderiaShape aShape = aent;
                aShape.OutLine = this.OutLine;
                aShape.HatchLine = this.HatchLine;
                aShape.bMarkOutLineFirst = this.bMarkOutLineFirst;
                aShape.UDMGenBinGroupFlyMode(ref theUDM);
            }
            foreach (LorderiaShape aent in this.otherList)
            {
                LorderiaShape aShape = aent;
                aShape.OutLine = this.OutLine;
                aShape.HatchLine = this.HatchLine;
                aShape.bMarkOutLineFirst = this.bMarkOutLineFirst;
                aShape.UDMGenBinGroupFlyMode(ref theUDM);
            }
            return 1;
        }
        /// <summary>
        /// 修改标刻偏转角
        /// </summary>
        public override int AlterFlyMarkAngle(double dAngle)
        {
            // Rotates the whole group by dAngle about the centre of its extents inside one Start,
            // End cycle. For example, extents (0,0)-(10,4) give pivot (5,2). FindExtents always
            // returns true, so the rotation always runs.
            this.Edit_Start();
            LORDERIAPointEx ptLowerLeft = new LORDERIAPointEx();
            LORDERIAPointEx ptUpperRight = new LORDERIAPointEx();
            if (this.FindExtents(ptLowerLeft, ptUpperRight))
            {
                this.Edit_DoRotate(new PointVal_t((ptLowerLeft.X + ptUpperRight.X) / 2, (ptUpperRight.Y + ptLowerLeft.Y) / 2), dAngle);
            }
            this.Edit_End();
            return 0;
        }

        public override string GetPropertyType()
        {
            return "Group";
        }
        public override string GetShapeName()
        {
            // A null or empty ShapeName gives the resource text alone. Otherwise the name and the
            // resource text are joined with an underscore.
            if (this.ShapeName != null && this.ShapeName != "")
                return this.ShapeName + "_" + ZoomCtrlResource._13;
            else
                return ZoomCtrlResource._13;
        }


        /// <summary>
        /// Anchor point that RefreshLocationSystem picks from the cached bounds. X and Y read it,
        /// so they are only as current as the last FindExtents or SetNewLocation call.
        /// </summary>
        public PointVal_t m_ptLocation;
        public double X
        {
            get
            {
                return m_ptLocation.x;
            }
            set
            {
                // Moves members by the difference from the cached anchor. For example, anchor 5
                // set to 12 pans by 7. Each list runs its Start, Pan and End steps as separate
                // passes. The cached bounds are not refreshed here; only the anchor's x changes.
                double dChange = value - this.m_ptLocation.x;
                foreach (LorderiaShape aent in this.circleList)
                {
                    LorderiaShape shape = aent;
                    shape.Edit_Start();
                    shape.m_bPlotFinished = true;
                }
                foreach (LorderiaShape aent in this.circleList)
                {
                    LorderiaShape shape = aent;
                    shape.Edit_DoPan(dChange, 0.0);
                    shape.m_bPlotFinished = true;
                }
                foreach (LorderiaShape aent in this.circleList)
                {
                    LorderiaShape shape = aent;
                    shape.Edit_End();
                }

                foreach (LorderiaShape aent in this.otherList)
                {
                    LorderiaShape shape = aent;
                    shape.Edit_Start();
                    shape.m_bPlotFinished = true;
                }
                foreach (LorderiaShape aent in this.otherList)
                {
                    LorderiaShape shape = aent;
                    shape.Edit_DoPan(dChange, 0.0);
                    shape.m_bPlotFinished = true;
                }
                foreach (LorderiaShape aent in this.otherList)
                {
                    LorderiaShape shape = aent;
                    shape.Edit_End();
                }
                this.m_ptLocation.x = value;
            }
        }
        public double Y
        {
            get
            {
                return m_ptLocation.y;
            }
            set
            {
                // Mirrors the X setter vertically. For example, anchor y 3 set to -1 pans every
                // member by -4.
                double dChange = value - m_ptLocation.y;
                foreach (LorderiaShape aent in this.circleList)
                {
                    LorderiaShape shape = aent;
                    shape.Edit_Start();
                    shape.m_bPlotFinished = true;
                }
                foreach (LorderiaShape aent in this.circleList)
                {
                    LorderiaShape shape = aent;
                    shape.Edit_DoPan(0.0, dChange);
                    shape.m_bPlotFinished = true;
                }
                foreach (LorderiaShape aent in this.circleList)
                {
                    LorderiaShape shape = aent;
                    shape.Edit_End();
                }

                foreach (LorderiaShape aent in this.otherList)
                {
                    LorderiaShape shape = aent;
                    shape.Edit_Start();
                    shape.m_bPlotFinished = true;
                }
                foreach (LorderiaShape aent in this.otherList)
                {
                    LorderiaShape shape = aent;
                    shape.Edit_DoPan(0.0, dChange);
                    shape.m_bPlotFinished = true;
                }
                foreach (LorderiaShape aent in this.otherList)
                {
                    LorderiaShape shape = aent;
                    shape.Edit_End();
                }
                this.m_ptLocation.y = value;
            }
        }
        public double Height
        {
            get
            {
                // Read from the cached bounds, so it reflects the last RefreshBounds call.
                return (m_TopBound - m_BottomBound);
            }
            set
            {
                // Zero or negative sizes are ignored, as is a group with almost no height.
                if (value <= 0 || m_TopBound - m_BottomBound <= 0.001)
                    return;
                // Scales about the lower-left corner of the cached bounds. Example: height 4 set
                // to 10 gives scale Y 2.5. Scale X is Width divided by that same width span, which
                // is 1, so the width is kept.
                Edit_Start();
                LORDERIA.ObjectLibrary.PointVal_t pt = new PointVal_t(m_LeftBound, m_BottomBound);
                double tempScaleX, tempScaleY;
                if (m_RightBound - m_LeftBound <= 0.001)
                {
                    // A group with almost no width keeps X unscaled instead of dividing by a
                    // near-zero span.
                    tempScaleX = 1;
                    tempScaleY = (double)(value / (this.m_TopBound - this.m_BottomBound));
                }
                else
                {
                    tempScaleY = (double)(value / (this.m_TopBound - this.m_BottomBound));
                    tempScaleX = Width / (this.m_RightBound - this.m_LeftBound);
                }
                Edit_DoExtent(ref pt, tempScaleX, tempScaleY);
                Edit_End();
                //以下重新定位Shape轮廓线的位置
                RefreshBounds();
            }
        }
        public double Width
        {
            get
            {
                return (this.m_RightBound - this.m_LeftBound);
            }
            set
            {
                // Zero or negative sizes are ignored, as is a group with almost no width.
                if (value <= 0 || m_RightBound - m_LeftBound <= 0.001)
                    return;
                // Mirrors the Height setter. Width 5 set to 15 gives scale X 3, while scale Y is
                // Height over its own span, which is 1.
                Edit_Start();
                LORDERIA.ObjectLibrary.PointVal_t pt = new PointVal_t(m_LeftBound, m_BottomBound);
                double tempScaleX, tempScaleY;
                if (m_TopBound - m_BottomBound <= 0.001)
                {
                    // A group with almost no height keeps Y unscaled.
                    tempScaleX = value / (this.m_RightBound - this.m_LeftBound);
                    tempScaleY = 1;
                }
                else
                {
                    tempScaleY = (double)(Height / (this.m_TopBound - this.m_BottomBound));
                    tempScaleX = value / (this.m_RightBound - this.m_LeftBound);
                }
                Edit_DoExtent(ref pt, tempScaleX, tempScaleY);
                Edit_End();
                //以下重新定位Shape轮廓线的位置
                RefreshBounds();
            }
        }

        public double Angle
        {
            get
            {
                return angle;
            }
            set
            {
                // Rotates by the difference from beforeAngle about the centre of the cached
                // bounds. Example: with angle and beforeAngle both 30, setting 100 rotates by 70,
                // and Edit_End commits 30+70=100. Setting 400 instead rotates by 370, and both
                // Edit_End and the final remainder give 40.
                Edit_Start();
                PointVal_t pt = new PointVal_t((m_RightBound + m_LeftBound) / 2, (m_TopBound + m_BottomBound) / 2);
                double changeValue = value - beforeAngle;
                beforeAngle = value;
                Edit_DoRotate(pt, changeValue); ;
                Edit_End();
                RefreshBounds();
                this.angle = value % 360;
            }
        }
        public override LorderiaPointReadOnly BasePoint
        {
            get
            {
                // Taken from the centre of a newly built LorderiaRectangle, so it does not depend
                // on this group's members or bounds.
                LorderiaRectangle shape = new LorderiaRectangle();
                return new LorderiaPointReadOnly(shape.Center);
            }
        }
        [System.ComponentModel.Category("HM_Hatch")]
        [System.ComponentModel.Description("ShapeType")]
        public override LorderiaShapeType ShapeType
        {
            // Always reports Group, whatever the setter stored in entityType. ReBackIndex,
            // ProcessGroupShape and AddGroupShape rely on this to recognise nested groups before
            // casting.
            get
            {
                return LorderiaShapeType.Group;
            }
            set
            {
                this.entityType = value;
            }
        }


        public override double GetLeft()
        {
            // The four edge methods return 0 here, so GetHCenter, GetVMiddle and BoundingRectangle
            // all come out at the origin. The group's extent is available through FindExtents and
            // the cached bound fields.
            return 0;
        }
        public override double GetRight()
        {
            return 0;
        }
        public override double GetHCenter()
        {
            return (this.GetLeft() + ((this.GetRight() - this.GetLeft()) / 2));
        }
        public override double GetTop()
        {
            return 0;
        }
        public override double GetBottom()
        {
            return 0;
        }
        public override double GetVMiddle()
        {
            return (this.GetBottom() + ((this.GetTop() - this.GetBottom()) / 2));
        }
        public override RectangleF BoundingRectangle()
        {
            return new RectangleF((float)this.GetLeft(), (float)this.GetBottom(), (float)(this.GetRight() - this.GetLeft()), (float)(this.GetTop() - this.GetBottom()));
        }

        /// <summary>
        /// 转换为plt数据
        /// </summary>
        /// <returns></returns>
        public override void ConventToPlt(StreamWriter sw)
        {
            // Writes each member's output to the same writer, circles first. The group adds
            // nothing of its own.
            foreach (LorderiaShape aent in this.circleList)
            {
                LorderiaShape shape = aent;
                shape.ConventToPlt(sw);
            }
            foreach (LorderiaShape aent in this.otherList)
            {
                LorderiaShape shape = aent;
                shape.ConventToPlt(sw);
            }
        }

        #region 面示刻 ，三维模型输出
        public override List<System.Drawing.PointF> Get2DdataTo3DModel()
        {
            // Concatenates member outline points with the group's own HatchPointData.
            // bMarkOutLineFirst decides which part comes first, and OutLine and HatchLine each
            // decide whether their part is included.
            List<System.Drawing.PointF> outlineList = new List<System.Drawing.PointF>();
            if (bMarkOutLineFirst) //表示勾选了先刻线
            {
                if (this.OutLine)
                {
                    foreach (LorderiaShape aent in this.circleList)
                    {
                        LorderiaShape shape = aent;
                        List<System.Drawing.PointF> tempShape = shape.Get2DdataTo3DModel();
                        outlineList.AddRange(tempShape);

                    }
                    foreach (LorderiaShape aent in this.otherList)
                    {
                        LorderiaShape shape = aent;
                        List<System.Drawing.PointF> tempShape = shape.Get2DdataTo3DModel();
                        outlineList.AddRange(tempShape);
                    }
                }
                if (this.HatchLine)
                {
                    // Hatch points come from the group itself, not from its members.
                    outlineList.AddRange(this.HatchPointData);
                }
            }
            else              //表示勾选了先刻面
            {
                if (this.HatchLine)
                {
                    outlineList.AddRange(this.HatchPointData);
                }
                if (this.OutLine)
                {
                    foreach (LorderiaShape aent in this.circleList)
                    {
                        LorderiaShape shape = aent;
                        List<System.Drawing.PointF> tempShape = shape.Get2DdataTo3DModel();
                        outlineList.AddRange(tempShape);

                    }
                    foreach (LorderiaShape aent in this.otherList)
                    {
                        LorderiaShape shape = aent;
                        List<System.Drawing.PointF> tempShape = shape.Get2DdataTo3DModel();
                        outlineList.AddRange(tempShape);
                    }
                }
            }
            return outlineList;
        }

        #endregion

        /// <summary>
        /// 标记背景图上的每个标记
        /// </summary>
        /// <param name="g"></param>
        /// <param name="totalShape"></param>
        public void ProcessGroupShape(Graphics g, ref List<LorderiaShape> totalShape)
        {
            // Draws each plain member with the group's colour and hatch flag and appends it to
            // totalShape. Nested groups and combinas are flattened by recursing into them instead
            // of being added as one shape. Circle members are always added. In otherList, a
            // barcode is drawn but not added.
            foreach (LorderiaShape aent in this.CircleList)
            {
                LorderiaShape shape = aent;
                shape.m_bPlotFinished = true;
                shape.ColorRGB = this.ColorRGB;
                shape.IsCalHatchDate = this.IsCalHatchDate;
                shape.Draw_Final(g);
                totalShape.Add(shape);
            }
            foreach (LorderiaShape aent in this.OtherList)
            {
                LorderiaShape shape = aent;
                if (shape.ShapeType == LorderiaShapeType.Group)
                {
                    HM_Group theGroup = (HM_Group)shape;
                    theGroup.ProcessGroupShape(g, ref totalShape);
                }
                else if (shape.ShapeType == LorderiaShapeType.Combina)
                {
                    HM_Combina theCombine = (HM_Combina)shape;
                    theCombine.ProcessCombineShape(g, ref totalShape);
                }
                else
                {
                    shape.m_bPlotFinished = true;
                    shape.ColorRGB = this.ColorRGB;
                    shape.IsCalHatchDate = this.IsCalHatchDate;
                    shape.Draw_Final(g);
                    if (!(shape.ShapeType == LorderiaShapeType.Barcode))
                    {
                        totalShape.Add(shape);
                    }
                }
            }
        }

        /// <summary>
        /// 标记背景图上的每个标记
        /// </summary>
        /// <param name="totalShape"></param>
        public void AddGroupShape(ref List<LorderiaShape> totalShape)
        {
            // Flattens the same way as ProcessGroupShape, but does no drawing and pushes no
            // colour. Barcodes in otherList are left out.
            foreach (LorderiaShape aent in this.CircleList)
            {
                LorderiaShape shape = aent;
                totalShape.Add(shape);
            }
            foreach (LorderiaShape aent in this.OtherList)
            {
                LorderiaShape shape = aent;
                if (shape.ShapeType == LorderiaShapeType.Group)
                {
                    HM_Group theGroup = (HM_Group)shape;
                    theGroup.AddGroupShape(ref totalShape);
                }
                else if (shape.ShapeType == LorderiaShapeType.Combina)
                {
                    HM_Combina theCombine = (HM_Combina)shape;
                    theCombine.AddCombineShape(ref totalShape);
                }
                else
                {
                    if (!(shape.ShapeType == LorderiaShapeType.Barcode))
                    {
                        totalShape.Add(shape);
                    }
                }
            }
        }

        public override void ResourceCollectBack()
        {
            // Members release their resources before the base class does.
            foreach (LorderiaShape aent in this.CircleList)
            {
                LorderiaShape shape = aent;
                shape.ResourceCollectBack();
            }
            foreach (LorderiaShape aent in this.OtherList)
            {
                LorderiaShape shape = aent;
                shape.ResourceCollectBack();
            }
            base.ResourceCollectBack();
        }

        public override void ResourceRestore()
        {
            // Members are restored before the base class, the same order as ResourceCollectBack.
            foreach (LorderiaShape aent in this.CircleList)
            {
                LorderiaShape shape = aent;
                shape.ResourceRestore();
            }
            foreach (LorderiaShape aent in this.OtherList)
            {
                LorderiaShape shape = aent;
                shape.ResourceRestore();
            }
            base.ResourceRestore();
        }

        public override void ResourceDestory()
        {
            // Forwards the destroy call to each member. No base call is made here.
            foreach (LorderiaShape aent in this.CircleList)
            {
                LorderiaShape shape = aent;
                shape.ResourceDestory();
            }
            foreach (LorderiaShape aent in this.OtherList)
            {
                LorderiaShape shape = aent;
                shape.ResourceDestory();
            }
        }
        public override LorderiaPoint GetFlyMarkFirstOnePenPosition()
        {
            // Start position of the first member in list order, circles first. An empty group
            // falls back to the base result.
            if (circleList.Count > 0)
            {
                return circleList[0].GetFlyMarkFirstOnePenPosition();
            }
            else if (otherList.Count > 0)
            {
                return otherList[0].GetFlyMarkFirstOnePenPosition();
            }
            else
                return base.GetFlyMarkFirstOnePenPosition();
        }
        public override void RefreshDataFor3D()
        {
            // Bounds are recomputed after the members refresh, so the cached edges reflect the
            // updated member data before the base refresh runs.
            foreach (LorderiaShape aent in this.CircleList)
            {
                LorderiaShape shape = aent;
                shape.RefreshDataFor3D();
            }
            foreach (LorderiaShape aent in this.OtherList)
            {
                LorderiaShape shape = aent;
                shape.RefreshDataFor3D();
            }
            RefreshBounds();
            base.RefreshDataFor3D();
        }
        public override void RefreshBound()
        {
            // Needs m_view, so on a deserialized group SetView must already have run.
            m_view.ReFresh_ZoomViewBound();
            base.RefreshBound();
        }
        public void RefreshLocationSystem()
        {
            // The setting picks one of nine anchor points on a 3x3 grid. Values 0 to 2 lie on the
            // top edge, 3 to 5 at mid-height and 6 to 8 on the bottom edge, each row running left,
            // centre, right. Example: value 4 with bounds (0,0)-(10,4) gives (5,2). Any other
            // value leaves the anchor unchanged.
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
                default:
                    break;
            }
        }
        public override void SetNewLocation(float m_locationX, float m_locationY, bool IsAbs)
        {
            // Bounds and anchor are refreshed first so absolute targets are measured from the
            // current position. Example: anchor (2,8) and absolute target (10,10) pan by (8,2). A
            // relative call pans by the given values directly.
            RefreshBounds();
            RefreshLocationSystem();
            double changeX, changeY;
            if (IsAbs)
            {
                changeX = m_locationX - this.X;
                changeY = m_locationY - this.Y;
            }
            else
            {
                changeX = m_locationX;
                changeY = m_locationY;
            }
            // Each list runs its Start, Pan and End steps as separate passes, and the base class
            // then receives the original arguments.
            foreach (LorderiaShape aent in this.circleList)
            {
                LorderiaShape shape = aent;
                shape.Edit_Start();
                shape.m_bPlotFinished = true;
            }
            foreach (LorderiaShape aent in this.circleList)
            {
                LorderiaShape shape = aent;
                shape.Edit_DoPan(changeX, changeY);
                shape.m_bPlotFinished = true;
            }
            foreach (LorderiaShape aent in this.circleList)
            {
                LorderiaShape shape = aent;
                shape.Edit_End();
            }

            foreach (LorderiaShape aent in this.otherList)
            {
                LorderiaShape shape = aent;
                shape.Edit_Start();
                shape.m_bPlotFinished = true;
            }
            foreach (LorderiaShape aent in this.otherList)
            {
                LorderiaShape shape = aent;
                shape.Edit_DoPan(changeX, changeY);
                shape.m_bPlotFinished = true;
            }
            foreach (LorderiaShape aent in this.otherList)
            {
                LorderiaShape shape = aent;
                shape.Edit_End();
            }
            base.SetNewLocation(m_locationX, m_locationY, IsAbs);
        }
        public override List<List<LorderiaPoint>> GetBoundaryPoints()
        {
            // Concatenates each member's point lists, circles first. Each list stays a separate
            // element, so outlines are not merged.
            List<List<LorderiaPoint>> outlineList = new List<List<LorderiaPoint>>();
            foreach (LorderiaShape aent in this.circleList)
            {
                LorderiaShape shape = aent;
                List<List<LorderiaPoint>> tempShape = shape.GetBoundaryPoints();
                outlineList.AddRange(tempShape);

            }
            foreach (LorderiaShape aent in this.otherList)
            {
                LorderiaShape shape = aent;
                List<List<LorderiaPoint>> tempShape = shape.GetBoundaryPoints();
                outlineList.AddRange(tempShape);
            }
            return outlineList;
        }

        public override List<List<LorderiaPoint>> GetShapePoints()
        {
            // Gathers member shape points the same way as GetBoundaryPoints, circles first, one
            // list per outline.
            List<List<LorderiaPoint>> outlineList = new List<List<LorderiaPoint>>();
            foreach (LorderiaShape aent in this.circleList)
            {
                LorderiaShape shape = aent;
                List<List<LorderiaPoint>> tempShape = shape.GetShapePoints();
                outlineList.AddRange(tempShape);

            }
            foreach (LorderiaShape aent in this.otherList)
            {
                LorderiaShape shape = aent;
                List<List<LorderiaPoint>> tempShape = shape.GetShapePoints();
                outlineList.AddRange(tempShape);
            }

            return outlineList;
        }

    }
}
