using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevComponents.DotNetBar;
using CalvaLio;
using Lorderia.Framework.Shapes;
using DrataTix;
using System.IO;
using Dradefen.Barcodes;
namespace HM_BLL_Action
{
    /// <summary>
    /// One instance covers one rotation. Its two context lists hold references to the live shapes
    /// rather than new shape objects, so UnDo and ReDo change the very objects the view draws. The
    /// fourteen old_/new_ list pairs are written only through SetOldState, SetNewState and the
    /// clone and capture methods. They are read back by UnDo, ReDo and the process* restore walks.
    /// </summary>
    [Serializable] ///此类支持序列化
    class Action_Rotate : Action_Base
    {
        /// <summary>
        /// Filled by SetOldState with one entry per shape passed in. Each entry pairs the live
        /// shape with whatever HM_GetObjectParam returned at that moment. UnDo walks this list
        /// front to back and hands each parameter object back through HM_SetObjectParam, so the
        /// order here is the order shapes are restored and handed to the view.
        /// </summary>
        private List<structShapeContextInfo> m_arrShapeContextInfoPre = new List<structShapeContextInfo>();
        /// <summary>
        /// Counterpart of the list above: SetNewState appends to it and ReDo walks it. The two
        /// lists are filled independently, so each of UnDo and ReDo only touches the shapes that
        /// its own capture call received.
        /// </summary>
        private List<structShapeContextInfo> m_arrShapeContextInfoThis = new List<structShapeContextInfo>();
        /// <summary>
        /// Scratch list rebuilt from empty at the start of every UnDo and ReDo. Each restored shape
        /// is added in iteration order, and the finished list goes to ProcessActionEditUndo or
        /// ProcessActionEditRedo. Nothing in it matters between calls.
        /// </summary>
        private List<LorderiaShape> m_lstEntities = new List<LorderiaShape>();
        /// <summary>
        /// Scratch barcode snapshot that m_oldDataDeepClone fills field by field and then adds to
        /// Ecode_OldData; m_newData below does the same for m_newDataDeepClone and Ecode_NewData.
        /// One variable serves every barcode, so after a capture walk it holds the values of the
        /// last barcode met.
        /// </summary>
        EncodeData m_oldData;
        EncodeData m_newData;
        /// <summary>
        /// Scratch text snapshot reused by m_oldDataTextClone for every text shape, with the
        /// finished value added to old_ttfInfoList. new_ttfInfo plays the same part for
        /// m_newDataTextClone and new_ttfInfoLsit.
        /// </summary>
        public OblaTia.Interface.TTF_Info old_ttfInfo;
        public OblaTia.Interface.TTF_Info new_ttfInfo;
        /// <summary>
        /// Text snapshots taken by SetOldState's capture walks. The old-state restore walks pick an
        /// entry only when both shapeId and fontType equal the live text's values. They then write
        /// size, position, angle and TTF info back and re-hatch the text.
        /// </summary>
        List<OblaTia.Interface.TTF_Info> old_ttfInfoList = new List<OblaTia.Interface.TTF_Info>();
        /// <summary>
        /// Text snapshots from SetNewState's capture walks, read by new_ProcessCombineShape and
        /// new_ProcessGroupShape with the same shapeId-plus-fontType match.
        /// </summary>
        List<OblaTia.Interface.TTF_Info> new_ttfInfoLsit = new List<OblaTia.Interface.TTF_Info>();
        /// <summary>
        /// Barcode snapshots from SetOldState, for top-level barcodes and barcodes nested in
        /// containers alike. UnDo and the old-state restore walks apply an entry only when LayerId,
        /// bcType and ShapeId all equal the live barcode's values, and they stop at the first such
        /// entry.
        /// </summary>
        List<EncodeData> Ecode_OldData = new List<EncodeData>();
        /// <summary>
        /// Barcode snapshots from SetNewState. ReDo matches a top-level barcode on bcType and
        /// ShapeId without testing LayerId, while the nested restore walks test LayerId as well.
        /// </summary>
        List<EncodeData> Ecode_NewData = new List<EncodeData>();
        /// <summary>
        /// PolyLine2D深拷贝
        /// </summary>
        private struct PolyLineData
        {
            /// <summary>
            /// New point objects built at capture time, never the shape's own points, so rotating
            /// or editing the shape afterwards leaves these coordinates as they were.
            /// </summary>
            public List<LorderiaPoint> Vertices;
            /// <summary>
            /// Filled from the shape's m_uID field but compared with GetID() on restore, so a
            /// snapshot is written back only where those two agree.
            /// </summary>
            public uint m_uId;
        }
        /// <summary>
        /// Scratch value reused for every polyline capture. PolyLineData is a struct, so each
        /// List.Add stores a separate copy. Reuse stays harmless because Vertices is pointed at a
        /// new list before each add, so no two entries share a vertex list.
        /// </summary>
        PolyLineData m_oldoPolylineData;
        List<PolyLineData> old_PolylineData = new List<PolyLineData>();
        PolyLineData m_newPolylineData;
        List<PolyLineData> new_PolylineData = new List<PolyLineData>();
        /// <summary>
        /// Combina深拷贝
        /// </summary>
        private struct CombineData
        {
            /// <summary>
            /// Container-level values of one Combina: size, position, angle and the four bounds.
            /// UnDo and ReDo write these onto the container after its children have been restored,
            /// so the container ends with exactly the captured numbers.
            /// </summary>
            public double Height;
            public double Width;
            public double Angle;
            public double LocationX;
            public double LocationY;
            /// <summary>
            /// Copied and restored as plain numbers. Nothing in this class recomputes them from the
            /// children, so the restored box is the captured box.
            /// </summary>
            public double m_LeftBound, m_RightBound, m_TopBound, m_BottomBound;
            public List<LorderiaPoint> PolylineVertex;
            public float LogoAngle;
            /// <summary>
            /// Key of this entry. UnDo and ReDo compare it with the container's m_uID field
            /// directly, whereas the child snapshots are matched against GetID().
            /// </summary>
            public uint m_uID;
        }

        /// <summary>
        /// Scratch for m_oldCombineDataClone. Only SetOldState calls that method, so
        /// old_combineList gets one entry per top-level Combina. A Combina nested inside another
        /// container is walked for its children only, and its own size and angle are not in this
        /// list.
        /// </summary>
        CombineData m_oldCombineData;
        List<CombineData> old_combineList = new List<CombineData>();
        /// <summary>
        /// Same role for SetNewState and ReDo, with the same rule that only top-level Combina
        /// shapes get an entry in new_combineList.
        /// </summary>
        CombineData m_newCombineData;
        List<CombineData> new_combineList = new List<CombineData>();
        /// <summary>
        /// 编组数据深拷贝
        /// </summary>
        private struct GroupData
        {
            /// <summary>
            /// Container-level values of one Group. They are restored onto the group after its
            /// children in UnDo and ReDo, so these numbers are what the group ends with.
            /// </summary>
            public double Height;
            public double Width;
            public double Angle;
            public double LocationX;
            public double LocationY;
            public double m_LeftBound, m_RightBound, m_TopBound, m_BottomBound;
            /// <summary>
            /// Compared with the group's m_uID field in UnDo and ReDo; the loops there apply every
            /// entry with this key, so the last one decides.
            /// </summary>
            public uint m_uID;
        }
        /// <summary>
        /// Scratch for m_oldGroupDataClone. Like the Combina list, old_groupList only receives
        /// top-level groups from SetOldState, and nested groups are walked for their children only.
        /// </summary>
        GroupData m_oldGroupData;
        List<GroupData> old_groupList = new List<GroupData>();
        GroupData m_newGroupData;
        List<GroupData> new_groupList = new List<GroupData>();
        /// <summary>
        /// Logo数据深拷贝
        /// </summary>
        private struct LogoData
        {
            /// <summary>
            /// Logo outline points copied one by one at capture. Restore builds the logo's list
            /// from new points made from these, so the snapshot never shares point objects with the
            /// live logo.
            /// </summary>
            public List<LorderiaPoint> Vertices;
            /// <summary>
            /// Set from the logo's m_uID and matched against GetID() when the logo is restored.
            /// </summary>
            public uint m_uId;
        }
        LogoData m_oldLogoData;
        List<LogoData> old_LogoData = new List<LogoData>();
        LogoData m_newLogoData;
        List<LogoData> new_LogoData = new List<LogoData>();
        /// <summary>
        /// Image数据深拷贝
        /// </summary>
        private struct ImageData
        {
            /// <summary>
            /// CenterX and CenterY are read from the image's Location at capture and written back
            /// to Location.X and Location.Y on restore.
            /// </summary>
            public float CenterX;
            public float CenterY;
            public float ImageHeight;
            public float ImageWidth;
            /// <summary>
            /// Kept as double; restore narrows it back with a float cast when it assigns
            /// ImageAngle.
            /// </summary>
            public double ImageAngle;
            /// <summary>
            /// Separate Bitmap made with Clone at capture. Restore clones it again before
            /// assigning, so the shape never holds this Bitmap itself. The same snapshot can then
            /// be applied on every later UnDo or ReDo.
            /// </summary>
            public Bitmap ImageDataClone;
            public uint m_uId;
        }
        ImageData m_oldImageData;
        List<ImageData> old_ImageData = new List<ImageData>();
        ImageData m_newImageData;
        List<ImageData> new_ImageData = new List<ImageData>();
        /// <summary>
        /// 贝塞尔曲线深拷贝
        /// </summary>
        private struct BezierCurveData
        {
            /// <summary>
            /// Control points of a Bezier curve, stored as new points; restore clears the curve's
            /// list and refills it from these.
            /// </summary>
            public List<LorderiaPoint> Vertices;
            public uint m_uID;
        }
        BezierCurveData m_oldBezierCurveData;
        List<BezierCurveData> old_BezierCurveData = new List<BezierCurveData>();
        BezierCurveData m_newBezierCurveData;
        List<BezierCurveData> new_BezierCurveData = new List<BezierCurveData>();
        /// <summary>
        /// BCurve数据深拷贝
        /// </summary>
        private struct BCurveData
        {
            /// <summary>
            /// Points of a BCurve, stored as new points; restored by clearing the curve's list and
            /// refilling it in the same order.
            /// </summary>
            public List<LorderiaPoint> Vertices;
            public uint m_uID;
        }
        BCurveData m_oldBCurveData;
        List<BCurveData> old_BCurveData = new List<BCurveData>();
        BCurveData m_newBCurveData;
        List<BCurveData> new_BCurveData = new List<BCurveData>();
        /// <summary>
        /// Grid数据深拷贝
        /// </summary>
        private struct GridData
        {
            /// <summary>
            /// Row count captured with the vertices. Restore sets both counts right after refilling
            /// the vertices, so the counts and the point set come from the same moment.
            /// </summary>
            public int NumberofROW;
            public int NumberofCloumn;
            /// <summary>
            /// Grid points copied as new points at capture.
            /// </summary>
            public List<LorderiaPoint> Vertices;
            public uint m_uID;
        }
        GridData m_oldGridData;
        List<GridData> old_GridData = new List<GridData>();
        GridData m_newGridData;
        List<GridData> new_GridData = new List<GridData>();
        /// <summary>
        /// Spiral数据深拷贝
        /// </summary>
        private struct SpiralData
        {
            public float CenterX;//螺线中心X
            public float CenterY;//螺线中心Y
            public float CenterZ;//螺线中心Z
            public float Radius;//螺线最大半径
            public int circleNum;//是螺线绕中心圈数
            public double InnerRadius;//扫描的内半径
            public double twopi; //=2π/N(N：分段数)
            public double Pitch; //螺线相邻圈之间径向距离
            public double SpiralAngle; //螺线的旋转角度
            public bool DrawFlag;//判断是否需要重绘的标志
            /// <summary>
            /// Matched against the spiral's GetID() on restore. The clone and restore code reads
            /// and writes eight values: centre X and Y, loop count, both radii, pitch, draw flag
            /// and angle.
            /// </summary>
            public uint m_uID;
        }
        SpiralData m_oldSpiralData;
        List<SpiralData> old_SpiralData = new List<SpiralData>();
        SpiralData m_newSpiralData;
        List<SpiralData> new_SpiralData = new List<SpiralData>();
        /// <summary>
        /// Line深拷贝
        /// </summary>
        private struct LineData
        {
            public double StartX;//线的起点
            public double StartY;
            public double StartZ;
            public double EndX;//线的终点
            public double EndY;
            public double EndZ;
            /// <summary>
            /// Key matched against GetID(). Clone and restore handle just the X and Y of each end.
            /// </summary>
            public uint m_uID;
        }
        LineData m_oldLineData;
        List<LineData> old_LineData = new List<LineData>();
        LineData m_newLineData;
        List<LineData> new_LineData = new List<LineData>();
        /// <summary>
        /// Polygon深拷贝
        /// </summary>
        public struct PolygongData
        {
            /// <summary>
            /// Polygon vertices as new points; restored by clearing the live polygon's list and
            /// refilling it in order.
            /// </summary>
            public List<LorderiaPoint> Vertices;
            /// <summary>
            /// Filled from the polygon's m_uID and compared with GetID() on restore.
            /// </summary>
            public uint m_uId;
        }
        PolygongData m_oldPolygonData;
        List<PolygongData> old_PolygonData = new List<PolygongData>();
        PolygongData m_newPolygonData;
        List<PolygongData> new_PolygonData = new List<PolygongData>();
        /// <summary>
        /// 标点深拷贝
        /// </summary>
        private struct PointData
        {
            /// <summary>
            /// Vertices of a point shape, copied as new points. Restore gives the shape a new list
            /// sized to this count. For example, a snapshot of 3 points gives a list of capacity 3
            /// holding 3 fresh points.
            /// </summary>
            public List<LorderiaPoint> Vertices;
            /// <summary>
            /// Captured and restored together with the vertices, so a point's timing always matches
            /// the snapshot it came from.
            /// </summary>
            public float MarkTime;
            public uint m_uID;
        }
        PointData m_oldPointData;
        List<PointData> old_PointData = new List<PointData>();
        PointData m_newPointData;
        List<PointData> new_PointData = new List<PointData>();
        /// <summary>
        /// Only stores the view; no snapshot is taken here. The view is later used to build HM_TTF
        /// objects that re-hatch text, and to receive the restored shape list.
        /// </summary>
        public Action_Rotate(UserControl_ZoomView _view)
        {
            // m_view is not declared in this class, so it comes from Action_Base. UnDo and ReDo
            // rely on it being set, both for text re-hatching and for the final hand-off.
            m_view = _view;
        }


        /// <summary>
        /// 写日志文件
        /// </summary>
        /// <param name="text"></param>
        /// <param name="txtName"></param>
        public void WriteFile(string text, string txtName)
        {
            // FileMode.Append opens the file at its end and creates it when absent, so each call
            // adds text after whatever earlier calls wrote. The path is used exactly as given.
            FileStream fs = new FileStream(txtName, FileMode.Append);
            // Encoding.Default makes the bytes written depend on the runtime's default encoding
            // rather than a fixed one.
            StreamWriter sw = new StreamWriter(fs, Encoding.Default);
            //开始写入
            sw.Write(text);
            //关闭流
            sw.Close();
            // Closing the StreamWriter already closes the FileStream under it, so this second
            // Close has nothing left to do.
            fs.Close();
        }
        /// <summary>
        /// 深拷贝Combina
        /// </summary>
        /// <param name="combine"></param>
        public void m_oldCombineDataClone(HM_Combina combine)
        {
            // Records the Combina's own transform into the shared scratch struct and appends it.
            // SetOldState calls this after old_ProcessCombine, so the children's snapshots are
            // already in their lists when the container's entry is added.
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
            // CombineData is a struct, so this Add stores a copy, and the next call that
            // overwrites m_oldCombineData leaves this entry's numbers unchanged.
            old_combineList.Add(m_oldCombineData);
        }
        /// <summary>
        /// 深拷贝Combina
        /// </summary>
        /// <param name="combine"></param>
        public void m_newCombineDataClone(HM_Combina combine)
        {
            // Post-rotation twin of the method above, called by SetNewState after
            // new_ProcessCombine. It takes the same values including the ID. ReDo writes them onto
            // the Combina once new_ProcessCombineShape has restored the children.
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
        /// 深拷贝编组
        /// </summary>
        /// <param name="group"></param>
        public void m_oldGroupDataClone(HM_Group group)
        {
            // Group version of the Combina capture: plain numbers and the ID, appended to
            // old_groupList. SetOldState calls it after old_ProcessGroup has captured the
            // children.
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
            // A struct copy goes into the list, so later captures reusing m_oldGroupData do not
            // alter this entry.
            old_groupList.Add(m_oldGroupData);
        }
        /// <summary>
        /// 深拷贝编组
        /// </summary>
        /// <param name="group"></param>
        public void m_newGroupDataClone(HM_Group group)
        {
            // Captures a group after rotation; ReDo writes these values back after
            // new_ProcessGroupShape has restored the group's children.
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
        /// 设置操作之前的状态
        /// </summary>
        /// <param name="arrShape"></param>
        public void SetOldState(List<LorderiaShape> arrShape)
        {
            // The lists emptied here are refilled by the loop below, so a repeated call on the
            // same instance replaces their content instead of adding to it.
            Ecode_OldData.Clear();
            old_PolylineData.Clear();
            old_combineList.Clear();
            old_ImageData.Clear();
            old_BCurveData.Clear();
            old_groupList.Clear();
            old_ttfInfoList.Clear();
            m_oldCombineData.PolylineVertex = new List<LorderiaPoint>();
            // Every shape gets a context entry whatever its type. At top level only barcodes,
            // polylines, Combina and Group shapes also get value snapshots, and the container
            // branches capture their nested children too.
            for (int i = 0; i < arrShape.Count; i++)
            {
                structShapeContextInfo theShapeContextInfo = new structShapeContextInfo();
                theShapeContextInfo.theShape = arrShape[i];
                // The parameter object is taken before any snapshot. UnDo gives it back to the
                // shape with HM_SetObjectParam after the barcode or text rebuild.
                theShapeContextInfo.theParam = theShapeContextInfo.theShape.HM_GetObjectParam();
                // This test stands apart from the else-if chain below, so a barcode is captured
                // here and then still runs through the PolyLine, Combina and Group tests.
                if (arrShape[i].ShapeType == LorderiaShapeType.Barcode)
                {
                    m_oldDataDeepClone((HM_Barcode)arrShape[i]);
                }
                if (arrShape[i].GetPropertyType() == "PolyLine")
                {
                    m_oldPolylineDataClone((HM_PolyLine2D)arrShape[i]);
                }

                else if (arrShape[i].ShapeType == LorderiaShapeType.Combina)
                {
                    // Children first: old_ProcessCombine walks the container's two child lists at
                    // every depth, then m_oldCombineDataClone records the container itself.
                    old_ProcessCombine((HM_Combina)arrShape[i]);
                    m_oldCombineDataClone((HM_Combina)arrShape[i]);
                }
                else if (arrShape[i].ShapeType == LorderiaShapeType.Group)
                {
                    // Same two steps for a group: nested children are captured recursively, then
                    // the group's own transform is added to old_groupList.
                    old_ProcessGroup((HM_Group)arrShape[i]);
                    m_oldGroupDataClone((HM_Group)arrShape[i]);
                }
                // Appended after the snapshots, so UnDo restores shapes in the order the caller
                // listed them.
                m_arrShapeContextInfoPre.Add(theShapeContextInfo);
            }
        }

        /// <summary>
        /// 设置操作后的状态
        /// </summary>
        /// <param name="arrShape"></param>
        public void SetNewState(List<LorderiaShape> arrShape)
        {
            // Empties the new-state lists this method refills, so a repeated call replaces their
            // content.
            Ecode_NewData.Clear();
            new_combineList.Clear();
            m_newCombineData.PolylineVertex = new List<LorderiaPoint>();
            new_PolylineData.Clear();
            new_ImageData.Clear();
            new_groupList.Clear();
            new_ttfInfoLsit.Clear();
            new_BCurveData.Clear();
            // Mirrors SetOldState, with two differences in the chain below. The barcode test heads
            // the same else-if chain as Combina and Group, and there is no top-level polyline
            // branch, so such a polyline comes back on redo only through its parameter object.
            for (int i = 0; i < arrShape.Count; i++)
            {
                structShapeContextInfo theShapeContextInfo = new structShapeContextInfo();
                theShapeContextInfo.theShape = arrShape[i];
                theShapeContextInfo.theParam = theShapeContextInfo.theShape.HM_GetObjectParam();
                if (arrShape[i].ShapeType == LorderiaShapeType.Barcode)
                {
                    m_newDataDeepClone((HM_Barcode)arrShape[i]);
                }

                else if (arrShape[i].ShapeType == LorderiaShapeType.Combina)
                {
                    // new_ProcessCombine fills the new_ lists from every child at any depth;
                    // m_newCombineDataClone then adds the container's own values for ReDo to write
                    // back last.
                    new_ProcessCombine((HM_Combina)arrShape[i]);
                    m_newCombineDataClone((HM_Combina)arrShape[i]);
                }
                else if (arrShape[i].ShapeType == LorderiaShapeType.Group)
                {
                    new_ProcessGroup((HM_Group)arrShape[i]);
                    // The group's own transform is captured after its children, matching the order
                    // ReDo restores them in.
                    m_newGroupDataClone((HM_Group)arrShape[i]);
                }
                // ReDo walks these entries in this order and passes the shapes to the view in the
                // same order.
                m_arrShapeContextInfoThis.Add(theShapeContextInfo);
            }
        }
        /// <summary>
        /// 重做
        /// </summary>
        public override void ReDo()
        {
            // Cleared so the list handed to the view holds only the shapes of this redo.
            m_lstEntities.Clear();
            // Each post-rotation entry goes through three stages in a fixed order. First comes the
            // type-specific rebuild of barcodes and text, then HM_SetObjectParam, then child and
            // container restore for Combina and Group.
            foreach (structShapeContextInfo theShapeContextInfo in m_arrShapeContextInfoThis)
            {

                if (theShapeContextInfo.theShape.ShapeType == LorderiaShapeType.Barcode)
                {
                    HM_Barcode TheShape = (HM_Barcode)theShapeContextInfo.theShape;
                    // A top-level barcode takes the first post-rotation entry with the same
                    // barcode type and shape ID.
                    foreach (EncodeData enCode in Ecode_NewData)
                    {
                        if (enCode.bcType == TheShape.GetEncodeData().bcType && enCode.ShapeId == TheShape.GetID())
                        {
                            // SetEncodeData puts the stored data back before CreateBarcode
                            // regenerates the barcode, so the regeneration works from the
                            // post-rotation values.
                            TheShape.SetEncodeData(enCode);
                            TheShape.CreateBarcode();
                            break;
                        }
                    }

                }
                else if (theShapeContextInfo.theShape.ShapeType == LorderiaShapeType.Text)
                {
                    // Text is re-hatched from its current TTF info: the edit string and the
                    // insertion point curPointPosition. A new HM_TTF bound to the view is made for
                    // each text shape.
                    HM_Text2D TheShape = (HM_Text2D)theShapeContextInfo.theShape;
                    HM_TTF ttf = new HM_TTF(m_view);
                    // TheShape is passed by ref, so Do_TTF_Hatch may replace this local. The
                    // context entry keeps its own reference, and that reference is what goes to
                    // HM_SetObjectParam and to the view.
                    ttf.Do_TTF_Hatch(ref TheShape, (TheShape).getTTFInfo().strEdit, (TheShape).getTTFInfo().curPointPosition.X, (TheShape).getTTFInfo().curPointPosition.Y);
                }
                // Runs for every shape after the type-specific rebuild and applies the parameter
                // object captured in SetNewState.
                theShapeContextInfo.theShape.HM_SetObjectParam(theShapeContextInfo.theParam);



                // Children are put back first through new_ProcessCombineShape, then the
                // container's own fields. Coming after HM_SetObjectParam, these assignments decide
                // the final X, Y, Angle, bounds and size.
                if (theShapeContextInfo.theShape.ShapeType == LorderiaShapeType.Combina)
                {
                    new_ProcessCombineShape((HM_Combina)theShapeContextInfo.theShape);
                    HM_Combina TheShape = (HM_Combina)theShapeContextInfo.theShape;
                    // No break: every entry with this m_uID is applied in list order, so the last
                    // one wins. If the same Combina had been captured twice, first with X 10 and
                    // then with X 25, the shape ends at X 25.
                    for (int j = 0; j < new_combineList.Count; j++)
                        if (new_combineList[j].m_uID == TheShape.m_uID)
                        {
                            TheShape.X = new_combineList[j].LocationX;
                            TheShape.Y = new_combineList[j].LocationY;
                            TheShape.Angle = new_combineList[j].Angle;
                            TheShape.m_LeftBound = new_combineList[j].m_LeftBound;
                            TheShape.m_RightBound = new_combineList[j].m_RightBound;
                            TheShape.m_TopBound = new_combineList[j].m_TopBound;
                            TheShape.m_BottomBound = new_combineList[j].m_BottomBound;
                            TheShape.Height = new_combineList[j].Height;
                            TheShape.Width = new_combineList[j].Width;
                        }
                }
                // Group counterpart: the children are restored through new_ProcessGroupShape, then
                // the group's own values from new_groupList.
                if (theShapeContextInfo.theShape.ShapeType == LorderiaShapeType.Group)
                {
                    new_ProcessGroupShape((HM_Group)theShapeContextInfo.theShape);
                    HM_Group TheShape = (HM_Group)theShapeContextInfo.theShape;
                    // As with Combina, every matching entry is applied and the last one decides.
                    for (int j = 0; j < new_groupList.Count; j++)
                        if (new_groupList[j].m_uID == TheShape.m_uID)
                        {
                            TheShape.X = new_groupList[j].LocationX;
                            TheShape.Y = new_groupList[j].LocationY;
                            TheShape.Angle = new_groupList[j].Angle;
                            TheShape.m_LeftBound = new_groupList[j].m_LeftBound;
                            TheShape.m_RightBound = new_groupList[j].m_RightBound;
                            TheShape.m_TopBound = new_groupList[j].m_TopBound;
                            TheShape.m_BottomBound = new_groupList[j].m_BottomBound;
                            TheShape.Height = new_groupList[j].Height;
                            TheShape.Width = new_groupList[j].Width;
                        }
                }
                // Added after all restores, so the view receives the shape in its final state.
                m_lstEntities.Add(theShapeContextInfo.theShape);
            }

            // Any exception from the view is caught and dropped. The shapes already changed above
            // stay changed, and nothing is rolled back.
            try
            {
                m_view.ProcessActionEditRedo(m_lstEntities);
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// 撤销
        /// </summary>
        public override void UnDo()
        {
            // Same three stages as ReDo, but over the pre-rotation entries and the old_ snapshot
            // lists.
            m_lstEntities.Clear();
            foreach (structShapeContextInfo theShapeContextInfo in m_arrShapeContextInfoPre)
            {
                if (theShapeContextInfo.theShape.ShapeType == LorderiaShapeType.Barcode)
                {
                    HM_Barcode TheShape = (HM_Barcode)theShapeContextInfo.theShape;
                    // A top-level barcode on undo must match the snapshot's LayerId as well as its
                    // bcType and ShapeId; ReDo does not test the layer. The loop stops at the
                    // first full match.
                    for (int j = 0; j < Ecode_OldData.Count; j++)
                    {
                        if (TheShape.LayerID == Ecode_OldData[j].LayerId)
                        {
                            if (Ecode_OldData[j].bcType == TheShape.GetEncodeData().bcType && Ecode_OldData[j].ShapeId == TheShape.GetID())
                            {
                                TheShape.SetEncodeData(Ecode_OldData[j]);
                                // Location and angle come back from the snapshot before
                                // CreateBarcode rebuilds the barcode, so the rebuilt barcode sits
                                // at the pre-rotation place and angle.
                                TheShape.LocationX = Ecode_OldData[j].LocationX;
                                TheShape.LocationY = Ecode_OldData[j].LocationY;
                                TheShape.Angle = Ecode_OldData[j].Angle;
                                TheShape.CreateBarcode();
                                break;
                            }
                        }
                    }

                }
                else if (theShapeContextInfo.theShape.ShapeType == LorderiaShapeType.Text)
                {
                    HM_Text2D TheShape = (HM_Text2D)theShapeContextInfo.theShape;
                    // Writes the text's edit string to the console between dash rules before
                    // re-hatching.
                    System.Console.WriteLine("--------------------------------------" + TheShape.getTTFInfo().strEdit + "--------------------------------------");
                    HM_TTF ttf = new HM_TTF(m_view);
                    // Re-hatched from the text's current edit string and insertion point, in the
                    // same way as ReDo.
                    ttf.Do_TTF_Hatch(ref TheShape, (TheShape).getTTFInfo().strEdit, (TheShape).getTTFInfo().curPointPosition.X, (TheShape).getTTFInfo().curPointPosition.Y);
                }
                // Applies the parameter object captured in SetOldState, after the barcode or text
                // rebuild.
                theShapeContextInfo.theShape.HM_SetObjectParam(theShapeContextInfo.theParam);


                if (theShapeContextInfo.theShape.ShapeType == LorderiaShapeType.Combina)
                {
                    // processCombine restores every captured child at any depth from the old_
                    // lists. The loop below then restores the container's own values, and the last
                    // entry with a matching m_uID wins.
                    processCombine((HM_Combina)theShapeContextInfo.theShape);
                    HM_Combina TheShape = (HM_Combina)theShapeContextInfo.theShape;
                    for (int j = 0; j < old_combineList.Count; j++)
                        if (old_combineList[j].m_uID == TheShape.m_uID)
                        {
                            TheShape.X = old_combineList[j].LocationX;
                            TheShape.Y = old_combineList[j].LocationY;
                            TheShape.Angle = old_combineList[j].Angle;
                            TheShape.Height = old_combineList[j].Height;
                            TheShape.Width = old_combineList[j].Width;
                            TheShape.m_LeftBound = old_combineList[j].m_LeftBound;
                            TheShape.m_RightBound = old_combineList[j].m_RightBound;
                            TheShape.m_TopBound = old_combineList[j].m_TopBound;
                            TheShape.m_BottomBound = old_combineList[j].m_BottomBound;
                        }
                }
                // Group counterpart: processGroup puts the children back, then old_groupList
                // supplies the group's own values.
                if (theShapeContextInfo.theShape.ShapeType == LorderiaShapeType.Group)
                {
                    processGroup((HM_Group)theShapeContextInfo.theShape);
                    HM_Group TheShape = (HM_Group)theShapeContextInfo.theShape;
                    for (int j = 0; j < old_groupList.Count; j++)
                        if (old_groupList[j].m_uID == TheShape.m_uID)
                        {
                            TheShape.X = old_groupList[j].LocationX;
                            TheShape.Y = old_groupList[j].LocationY;
                            TheShape.Angle = old_groupList[j].Angle;
                            TheShape.Height = old_groupList[j].Height;
                            TheShape.Width = old_groupList[j].Width;
                            TheShape.m_LeftBound = old_groupList[j].m_LeftBound;
                            TheShape.m_RightBound = old_groupList[j].m_RightBound;
                            TheShape.m_TopBound = old_groupList[j].m_TopBound;
                            TheShape.m_BottomBound = old_groupList[j].m_BottomBound;
                        }
                }
                m_lstEntities.Add(theShapeContextInfo.theShape);
            }

            try
            {
                // Exceptions from the view are swallowed here too, and the restored shapes keep
                // their new values.
                m_view.ProcessActionEditUndo(m_lstEntities);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Captures pre-rotation values of every child of a Combina, at any depth. CircleList
        /// children are tested for polyline, polygon, Combina and Group only, so other kinds there
        /// get no snapshot. Each kind goes to its own old_ list, keyed by ID.
        /// </summary>
        private void old_ProcessCombine(HM_Combina aCombine)
        {
            foreach (LorderiaShape aEntity in aCombine.CircleList)
            {
                LorderiaShape anEntity = aEntity;
                // Kinds are told apart partly by the GetPropertyType string and partly by
                // ShapeType. The first test that matches decides which clone method runs.
                if (anEntity.GetPropertyType() == "PolyLine")
                {
                    m_oldPolylineDataClone((HM_PolyLine2D)anEntity);
                }
                else if (anEntity.GetPropertyType() == "PolyGon")
                {
                    m_oldPolygongDataClone((HM_PolyGon2D)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Combina)
                {
                    // A nested Combina is only walked for its children. Its own size and angle are
                    // not recorded, because only SetOldState calls m_oldCombineDataClone.
                    old_ProcessCombine((HM_Combina)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Group)
                {
                    old_ProcessGroup((HM_Group)anEntity);
                }
            }
            // OtherList children can be any of the kinds below. A barcode here goes into
            // Ecode_OldData, the same list top-level barcodes use, and a text shape goes into
            // old_ttfInfoList.
            foreach (LorderiaShape aEntity in aCombine.OtherList)
            {
                LorderiaShape anEntity = aEntity;
                if (anEntity.GetPropertyType() == "PolyLine")
                {
                    m_oldPolylineDataClone((HM_PolyLine2D)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Logo)
                {
                    m_oldLogoDataClone((HM_Logo)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Barcode)
                {
                    m_oldDataDeepClone((HM_Barcode)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Image)
                {
                    m_oldDataImageClone((HM_Image)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Text)
                {
                    // Text geometry and TTF settings are stored under the text's ID and font type,
                    // which is how processCombine finds them again.
                    m_oldDataTextClone((HM_Text2D)anEntity);
                }
                else if (anEntity.GetPropertyType() == "BezierCurve")
                {
                    m_oldBezierDataClone((HM_BezierCurve2D)anEntity);
                }
                else if (anEntity.GetPropertyType() == "BCurve")
                {
                    m_oldBCurveDataClone((HM_BCurve)anEntity);
                }
                else if (anEntity.GetPropertyType() == "Grid")
                {
                    m_oldGridDataClone((HM_Grid)anEntity);
                }
                else if (anEntity.GetPropertyType() == "Spiral")
                {
                    m_oldSpiralDataClone((HM_SpiralLine)anEntity);
                }
                else if (anEntity.GetPropertyType() == "Line")
                {
                    m_oldLineDataClone((HM_Line2D)anEntity);
                }
                else if (anEntity.GetPropertyType() == "PolyGon")
                {
                    // Reached only when none of the earlier tests matched, so a shape whose
                    // property type is PolyGon is captured here.
                    m_oldPolygongDataClone((HM_PolyGon2D)anEntity);
                }
                else if (anEntity.GetPropertyType() == "Point")
                {
                    m_oldPointDataClone((HM_Point2D)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Combina)
                {
                    old_ProcessCombine((HM_Combina)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Group)
                {
                    old_ProcessGroup((HM_Group)anEntity);
                }
            }
        }
        /// <summary>
        /// Puts pre-rotation values back onto every child of a Combina, at any depth, from the old_
        /// lists that old_ProcessCombine filled. Each child is looked up by ID in its kind's list,
        /// and a child with no entry is left as it is.
        /// </summary>
        private void processCombine(HM_Combina aCombine)
        {
            foreach (LorderiaShape aEntity in aCombine.CircleList)
            {
                LorderiaShape anEntity = aEntity;
                if (anEntity.GetPropertyType() == "PolyLine")
                {
                    HM_PolyLine2D mPolyLine2D = (HM_PolyLine2D)anEntity;
                    // The loop has no break, so every entry with this ID is applied in order and
                    // the last one decides the vertices.
                    for (int i = 0; i < old_PolylineData.Count; i++)
                    {
                        if (old_PolylineData[i].m_uId == mPolyLine2D.GetID())
                        {
                            // Clearing and refilling keeps the same list object, so anything else
                            // holding a reference to that list sees the restored points.
                            mPolyLine2D.Vertices.Clear();
                            for (int a = 0; a < old_PolylineData[i].Vertices.Count; a++)
                            {
                                // Fresh LorderiaPoint objects are added so that the live shape never
                                // shares points with the snapshot. A later rotation then cannot
                                // change the stored values.
                                mPolyLine2D.Vertices.Add(new LorderiaPoint(old_PolylineData[i].Vertices[a].X, old_PolylineData[i].Vertices[a].Y));
                            }
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "PolyGon")
                {
                    HM_PolyGon2D mPolyGon2D = (HM_PolyGon2D)anEntity;
                    for (int i = 0; i < old_PolygonData.Count; i++)
                    {
                        if (old_PolygonData[i].m_uId == mPolyGon2D.GetID())
                        {
                            mPolyGon2D.Vertices.Clear();
                            for (int a = 0; a < old_PolygonData[i].Vertices.Count; a++)
                            {
                                mPolyGon2D.Vertices.Add(new LorderiaPoint(old_PolygonData[i].Vertices[a].X, old_PolygonData[i].Vertices[a].Y));
                            }
                        }
                    }
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Combina)
                {
                    // Recurses into a nested Combina; its own transform is not restored here
                    // because no snapshot of it exists.
                    processCombine((HM_Combina)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Group)
                {
                    processGroup((HM_Group)anEntity);
                }
            }
            // OtherList children get the full set of kinds; each branch reads the old_ list its
            // capture branch wrote.
            foreach (LorderiaShape aEntity in aCombine.OtherList)
            {
                LorderiaShape anEntity = aEntity;
                if (anEntity.GetPropertyType() == "PolyLine")
                {
                    HM_PolyLine2D mPolyLine2D = (HM_PolyLine2D)anEntity;

                    for (int i = 0; i < old_PolylineData.Count; i++)
                    {
                        if (old_PolylineData[i].m_uId == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.Vertices.Clear();
                            for (int a = 0; a < old_PolylineData[i].Vertices.Count; a++)
                            {
                                mPolyLine2D.Vertices.Add(new LorderiaPoint(old_PolylineData[i].Vertices[a].X, old_PolylineData[i].Vertices[a].Y));
                            }
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "Logo")
                {
                    HM_Logo mLog = (HM_Logo)anEntity;
                    for (int i = 0; i < old_LogoData.Count; i++)
                    {
                        if (old_LogoData[i].m_uId == mLog.GetID())
                        {
                            // The logo gets a new list object here, and its previous list is left
                            // alone.
                            mLog.Vertices = new List<LorderiaPoint>();
                            for (int a = 0; a < old_LogoData[i].Vertices.Count; a++)
                            {
                                mLog.Vertices.Add(new LorderiaPoint(old_LogoData[i].Vertices[a].X, old_LogoData[i].Vertices[a].Y));
                            }
                        }
                    }
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Image)
                {
                    HM_Image mPolyLine2D = (HM_Image)anEntity;
                    for (int i = 0; i < old_ImageData.Count; i++)
                    {
                        if (old_ImageData[i].m_uId == mPolyLine2D.GetID())
                        {
                            // Size, centre and angle come back together; the angle is narrowed
                            // from the stored double.
                            mPolyLine2D.ImageHeight = old_ImageData[i].ImageHeight;
                            mPolyLine2D.ImageWidth = old_ImageData[i].ImageWidth;
                            mPolyLine2D.Location.X = old_ImageData[i].CenterX;
                            mPolyLine2D.Location.Y = old_ImageData[i].CenterY;
                            mPolyLine2D.ImageAngle = (float)old_ImageData[i].ImageAngle;
                            // Cloned again so the shape receives its own Bitmap and the snapshot's
                            // copy stays unchanged for any later undo.
                            mPolyLine2D.ImageData = (Bitmap)old_ImageData[i].ImageDataClone.Clone();
                        }
                    }
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Barcode)
                {
                    HM_Barcode TheShape = (HM_Barcode)anEntity;
                    // A nested barcode needs LayerId, bcType and ShapeId to match, and only the
                    // first full match is applied.
                    for (int j = 0; j < Ecode_OldData.Count; j++)
                    {
                        if (TheShape.LayerID == Ecode_OldData[j].LayerId)
                        {
                            if (Ecode_OldData[j].bcType == TheShape.GetEncodeData().bcType && Ecode_OldData[j].ShapeId == TheShape.GetID())
                            {
                                TheShape.SetEncodeData(Ecode_OldData[j]);
                                TheShape.LocationX = Ecode_OldData[j].LocationX;
                                TheShape.LocationY = Ecode_OldData[j].LocationY;
                                TheShape.Angle = Ecode_OldData[j].Angle;
                                // Location and angle are set before CreateBarcode so the rebuilt
                                // barcode uses them.
                                TheShape.CreateBarcode();
                                break;
                            }
                        }
                    }
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Text)
                {
                    HM_Text2D mPolyLine2D = (HM_Text2D)anEntity;
                    // The match needs both the ID and the current fontType, so a text whose font
                    // type differs from the snapshot is left as it is.
                    for (int j = 0; j < old_ttfInfoList.Count; j++)
                        if (old_ttfInfoList[j].shapeId == mPolyLine2D.GetID() && old_ttfInfoList[j].fontType == mPolyLine2D.getTTFInfo().fontType)
                        {
                            mPolyLine2D.Width = old_ttfInfoList[j].Width;
                            mPolyLine2D.Hight = old_ttfInfoList[j].Height;
                            mPolyLine2D.X = old_ttfInfoList[j].X;
                            mPolyLine2D.Y = old_ttfInfoList[j].Y;
                            mPolyLine2D.Angle = old_ttfInfoList[j].Angle;
                            // setTTFInfo restores the font settings and edit string. Do_TTF_Hatch
                            // then re-hatches at the stored X and Y rather than at
                            // curPointPosition, which UnDo uses for top-level text.
                            mPolyLine2D.setTTFInfo(old_ttfInfoList[j]);
                            HM_TTF ttf = new HM_TTF(m_view);
                            ttf.Do_TTF_Hatch(ref mPolyLine2D, old_ttfInfoList[j].strEdit, (float)old_ttfInfoList[j].X, (float)old_ttfInfoList[j].Y);
                        }
                }
                else if (anEntity.GetPropertyType() == "BezierCurve")
                {
                    HM_BezierCurve2D mPolyLine2D = (HM_BezierCurve2D)anEntity;
                    for (int i = 0; i < old_BezierCurveData.Count; i++)
                    {
                        if (old_BezierCurveData[i].m_uID == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.Vertices.Clear();
                            for (int a = 0; a < old_BezierCurveData[i].Vertices.Count; a++)
                            {
                                mPolyLine2D.Vertices.Add(new LorderiaPoint(old_BezierCurveData[i].Vertices[a].X, old_BezierCurveData[i].Vertices[a].Y));
                            }
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "BCurve")
                {
                    HM_BCurve mPolyLine2D = (HM_BCurve)anEntity;
                    for (int i = 0; i < old_BCurveData.Count; i++)
                    {
                        if (old_BCurveData[i].m_uID == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.Vertices.Clear();
                            for (int a = 0; a < old_BCurveData[i].Vertices.Count; a++)
                            {
                                mPolyLine2D.Vertices.Add(new LorderiaPoint(old_BCurveData[i].Vertices[a].X, old_BCurveData[i].Vertices[a].Y));
                            }
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "Grid")
                {
                    // Vertices and both counts are restored together, so the row and column
                    // numbers fit the restored point set.
                    HM_Grid TheShape = (HM_Grid)anEntity;
                    for (int i = 0; i < old_GridData.Count; i++)
                    {
                        if (old_GridData[i].m_uID == TheShape.GetID())
                        {
                            TheShape.Vertices.Clear();
                            for (int a = 0; a < old_GridData[i].Vertices.Count; a++)
                            {
                                TheShape.Vertices.Add(new LorderiaPoint(old_GridData[i].Vertices[a].X, old_GridData[i].Vertices[a].Y));
                            }
                            TheShape.NumberofCloumn = old_GridData[i].NumberofCloumn;
                            TheShape.NumberofROW = old_GridData[i].NumberofROW;
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "Spiral")
                {
                    // Spiral parameters are plain values copied straight back; there is no vertex
                    // list in this snapshot.
                    HM_SpiralLine mPolyLine2D = (HM_SpiralLine)anEntity;
                    for (int i = 0; i < old_SpiralData.Count; i++)
                    {
                        if (old_SpiralData[i].m_uID == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.CenterX = old_SpiralData[i].CenterX;
                            mPolyLine2D.CenterY = old_SpiralData[i].CenterY;
                            mPolyLine2D.circleNum = old_SpiralData[i].circleNum;
                            mPolyLine2D.InnerRadius = old_SpiralData[i].InnerRadius;
                            mPolyLine2D.Radius = old_SpiralData[i].Radius;
                            mPolyLine2D.Pitch = old_SpiralData[i].Pitch;
                            mPolyLine2D.DrawFlag = old_SpiralData[i].DrawFlag;
                            mPolyLine2D.SpiralAngle = old_SpiralData[i].SpiralAngle;
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "Line")
                {
                    // Only the X and Y of each end are written back.
                    HM_Line2D mPolyLine2D = (HM_Line2D)anEntity;
                    for (int i = 0; i < old_LineData.Count; i++)
                    {
                        if (old_LineData[i].m_uID == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.StartX = old_LineData[i].StartX;
                            mPolyLine2D.StartY = old_LineData[i].StartY;
                            mPolyLine2D.EndX = old_LineData[i].EndX;
                            mPolyLine2D.EndY = old_LineData[i].EndY;
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "PolyGon")
                {
                    HM_PolyGon2D mPolyLine2D = (HM_PolyGon2D)anEntity;
                    for (int i = 0; i < old_PolygonData.Count; i++)
                    {
                        if (old_PolygonData[i].m_uId == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.Vertices.Clear();
                            for (int a = 0; a < old_PolygonData[i].Vertices.Count; a++)
                            {
                                mPolyLine2D.Vertices.Add(new LorderiaPoint(old_PolygonData[i].Vertices[a].X, old_PolygonData[i].Vertices[a].Y));
                            }
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "Point")
                {
                    HM_Point2D mPolyLine2D = (HM_Point2D)anEntity;
                    for (int i = 0; i < old_PointData.Count; i++)
                    {
                        if (old_PointData[i].m_uID == mPolyLine2D.GetID())
                        {
                            // A new list sized to the snapshot count replaces the point's list;
                            // for example, 4 stored points give capacity 4.
                            mPolyLine2D.Vertices = new List<LorderiaPoint>(old_PointData[i].Vertices.Count);
                            for (int a = 0; a < old_PointData[i].Vertices.Count; a++)
                            {
                                mPolyLine2D.Vertices.Add(new LorderiaPoint(old_PointData[i].Vertices[a].X, old_PointData[i].Vertices[a].Y));
                            }
                            // MarkTime comes back together with the vertices.
                            mPolyLine2D.MarkTime = old_PointData[i].MarkTime;
                        }
                    }
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Combina)
                {
                    // Nested containers inside OtherList are recursed into in the same way as
                    // those in CircleList.
                    processCombine((HM_Combina)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Group)
                {
                    processGroup((HM_Group)anEntity);
                }
            }
        }
        /// <summary>
        /// Same capture walk as old_ProcessCombine, applied to a Group's two child lists. Nested
        /// containers are recursed into without their own transform being recorded.
        /// </summary>
        private void old_ProcessGroup(HM_Group aCombine)
        {
            foreach (LorderiaShape aEntity in aCombine.CircleList)
            {
                LorderiaShape anEntity = aEntity;
                if (anEntity.GetPropertyType() == "PolyLine")
                {
                    m_oldPolylineDataClone((HM_PolyLine2D)anEntity);
                }
                else if (anEntity.GetPropertyType() == "PolyGon")
                {
                    m_oldPolygongDataClone((HM_PolyGon2D)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Combina)
                {
                    old_ProcessCombine((HM_Combina)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Group)
                {
                    old_ProcessGroup((HM_Group)anEntity);
                }
            }
            foreach (LorderiaShape aEntity in aCombine.OtherList)
            {
                LorderiaShape anEntity = aEntity;
                if (anEntity.GetPropertyType() == "PolyLine")
                {
                    m_oldPolylineDataClone((HM_PolyLine2D)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Logo)
                {
                    m_oldLogoDataClone((HM_Logo)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Barcode)
                {
                    m_oldDataDeepClone((HM_Barcode)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Image)
                {
                    m_oldDataImageClone((HM_Image)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Text)
                {
                    m_oldDataTextClone((HM_Text2D)anEntity);
                }
                else if (anEntity.GetPropertyType() == "BezierCurve")
                {
                    m_oldBezierDataClone((HM_BezierCurve2D)anEntity);
                }
                else if (anEntity.GetPropertyType() == "BCurve")
                {
                    m_oldBCurveDataClone((HM_BCurve)anEntity);
                }
                else if (anEntity.GetPropertyType() == "Grid")
                {
                    m_oldGridDataClone((HM_Grid)anEntity);
                }
                else if (anEntity.GetPropertyType() == "Spiral")
                {
                    m_oldSpiralDataClone((HM_SpiralLine)anEntity);
                }
                else if (anEntity.GetPropertyType() == "Line")
                {
                    m_oldLineDataClone((HM_Line2D)anEntity);
                }
                else if (anEntity.GetPropertyType() == "PolyGon")
                {
                    m_oldPolygongDataClone((HM_PolyGon2D)anEntity);
                }
                else if (anEntity.GetPropertyType() == "Point")
                {
                    m_oldPointDataClone((HM_Point2D)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Combina)
                {
                    old_ProcessCombine((HM_Combina)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Group)
                {
                    old_ProcessGroup((HM_Group)anEntity);
                }
            }
        }
        /// <summary>
        /// Restore walk for a Group. In CircleList it handles polylines and nested containers;
        /// OtherList gets the same branches as processCombine.
        /// </summary>
        private void processGroup(HM_Group aCombine)
        {
            foreach (LorderiaShape aEntity in aCombine.CircleList)
            {
                LorderiaShape anEntity = aEntity;
                if (anEntity.GetPropertyType() == "PolyLine")
                {
                    HM_PolyLine2D mPolyLine2D = (HM_PolyLine2D)anEntity;
                    for (int i = 0; i < old_PolylineData.Count; i++)
                    {
                        if (old_PolylineData[i].m_uId == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.Vertices.Clear();
                            for (int a = 0; a < old_PolylineData[i].Vertices.Count; a++)
                            {
                                mPolyLine2D.Vertices.Add(new LorderiaPoint(old_PolylineData[i].Vertices[a].X, old_PolylineData[i].Vertices[a].Y));
                            }
                        }
                    }
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Combina)
                {
                    processCombine((HM_Combina)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Group)
                {
                    processGroup((HM_Group)anEntity);
                }
            }
            foreach (LorderiaShape aEntity in aCombine.OtherList)
            {
                LorderiaShape anEntity = aEntity;
                if (anEntity.GetPropertyType() == "PolyLine")
                {
                    HM_PolyLine2D mPolyLine2D = (HM_PolyLine2D)anEntity;

                    for (int i = 0; i < old_PolylineData.Count; i++)
                    {
                        if (old_PolylineData[i].m_uId == mPolyLine2D.GetID())
                        {
                            // Here the polyline gets a new list sized to the snapshot count
                            // instead of having its existing list cleared.
                            mPolyLine2D.Vertices = new List<LorderiaPoint>(old_PolylineData[i].Vertices.Count);
                            for (int a = 0; a < old_PolylineData[i].Vertices.Count; a++)
                            {
                                mPolyLine2D.Vertices.Add(new LorderiaPoint(old_PolylineData[i].Vertices[a].X, old_PolylineData[i].Vertices[a].Y));
                            }
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "Logo")
                {
                    HM_Logo mLog = (HM_Logo)anEntity;
                    for (int i = 0; i < old_LogoData.Count; i++)
                    {
                        if (old_LogoData[i].m_uId == mLog.GetID())
                        {
                            mLog.Vertices = new List<LorderiaPoint>();
                            for (int a = 0; a < old_LogoData[i].Vertices.Count; a++)
                            {
                                mLog.Vertices.Add(new LorderiaPoint(old_LogoData[i].Vertices[a].X, old_LogoData[i].Vertices[a].Y));
                            }
                        }
                    }
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Image)
                {
                    HM_Image mPolyLine2D = (HM_Image)anEntity;
                    for (int i = 0; i < old_ImageData.Count; i++)
                    {
                        if (old_ImageData[i].m_uId == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.ImageHeight = old_ImageData[i].ImageHeight;
                            mPolyLine2D.ImageWidth = old_ImageData[i].ImageWidth;
                            mPolyLine2D.Location.X = old_ImageData[i].CenterX;
                            mPolyLine2D.Location.Y = old_ImageData[i].CenterY;
                            mPolyLine2D.ImageAngle = (float)old_ImageData[i].ImageAngle;
                            mPolyLine2D.ImageData = (Bitmap)old_ImageData[i].ImageDataClone.Clone();
                        }
                    }
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Barcode)
                {
                    // Nested barcode: layer, type and ID must all match, and the first hit is
                    // applied before the loop stops.
                    HM_Barcode TheShape = (HM_Barcode)anEntity;
                    for (int j = 0; j < Ecode_OldData.Count; j++)
                    {
                        if (TheShape.LayerID == Ecode_OldData[j].LayerId)
                        {
                            if (Ecode_OldData[j].bcType == TheShape.GetEncodeData().bcType && Ecode_OldData[j].ShapeId == TheShape.GetID())
                            {
                                TheShape.SetEncodeData(Ecode_OldData[j]);
                                TheShape.LocationX = Ecode_OldData[j].LocationX;
                                TheShape.LocationY = Ecode_OldData[j].LocationY;
                                TheShape.Angle = Ecode_OldData[j].Angle;
                                TheShape.CreateBarcode();
                                break;
                            }
                        }
                    }

                }
                else if (anEntity.ShapeType == LorderiaShapeType.Text)
                {
                    HM_Text2D mPolyLine2D = (HM_Text2D)anEntity;
                    for (int j = 0; j < old_ttfInfoList.Count; j++)
                    {
                        // Same ID-and-fontType match as in processCombine, so a text whose font
                        // type has changed is not restored.
                        if (old_ttfInfoList[j].shapeId == mPolyLine2D.GetID() && old_ttfInfoList[j].fontType == mPolyLine2D.getTTFInfo().fontType)
                        {
                            mPolyLine2D.Width = old_ttfInfoList[j].Width;
                            mPolyLine2D.Hight = old_ttfInfoList[j].Height;
                            mPolyLine2D.X = old_ttfInfoList[j].X;
                            mPolyLine2D.Y = old_ttfInfoList[j].Y;
                            mPolyLine2D.Angle = old_ttfInfoList[j].Angle;
                            mPolyLine2D.setTTFInfo(old_ttfInfoList[j]);
                            HM_TTF ttf = new HM_TTF(m_view);
                            // Re-hatched at the stored X and Y after the TTF info is restored.
                            ttf.Do_TTF_Hatch(ref mPolyLine2D, old_ttfInfoList[j].strEdit, (float)old_ttfInfoList[j].X, (float)old_ttfInfoList[j].Y);
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "BezierCurve")
                {
                    HM_BezierCurve2D mPolyLine2D = (HM_BezierCurve2D)anEntity;
                    for (int i = 0; i < old_BezierCurveData.Count; i++)
                    {
                        if (old_BezierCurveData[i].m_uID == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.Vertices.Clear();
                            for (int a = 0; a < old_BezierCurveData[i].Vertices.Count; a++)
                            {
                                mPolyLine2D.Vertices.Add(new LorderiaPoint(old_BezierCurveData[i].Vertices[a].X, old_BezierCurveData[i].Vertices[a].Y));
                            }
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "BCurve")
                {
                    HM_BCurve mPolyLine2D = (HM_BCurve)anEntity;
                    for (int i = 0; i < old_BCurveData.Count; i++)
                    {
                        if (old_BCurveData[i].m_uID == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.Vertices.Clear();
                            for (int a = 0; a < old_BCurveData[i].Vertices.Count; a++)
                            {
                                mPolyLine2D.Vertices.Add(new LorderiaPoint(old_BCurveData[i].Vertices[a].X, old_BCurveData[i].Vertices[a].Y));
                            }
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "Grid")
                {
                    HM_Grid TheShape = (HM_Grid)anEntity;
                    for (int i = 0; i < old_GridData.Count; i++)
                    {
                        if (old_GridData[i].m_uID == TheShape.GetID())
                        {
                            TheShape.Vertices.Clear();
                            for (int a = 0; a < old_GridData[i].Vertices.Count; a++)
                            {
                                TheShape.Vertices.Add(new LorderiaPoint(old_GridData[i].Vertices[a].X, old_GridData[i].Vertices[a].Y));
                            }
                            TheShape.NumberofCloumn = old_GridData[i].NumberofCloumn;
                            TheShape.NumberofROW = old_GridData[i].NumberofROW;
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "Spiral")
                {
                    HM_SpiralLine mPolyLine2D = (HM_SpiralLine)anEntity;
                    for (int i = 0; i < old_SpiralData.Count; i++)
                    {
                        if (old_SpiralData[i].m_uID == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.CenterX = old_SpiralData[i].CenterX;
                            mPolyLine2D.CenterY = old_SpiralData[i].CenterY;
                            mPolyLine2D.circleNum = old_SpiralData[i].circleNum;
                            mPolyLine2D.InnerRadius = old_SpiralData[i].InnerRadius;
                            mPolyLine2D.Radius = old_SpiralData[i].Radius;
                            mPolyLine2D.Pitch = old_SpiralData[i].Pitch;
                            mPolyLine2D.DrawFlag = old_SpiralData[i].DrawFlag;
                            mPolyLine2D.SpiralAngle = old_SpiralData[i].SpiralAngle;
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "Line")
                {
                    HM_Line2D mPolyLine2D = (HM_Line2D)anEntity;
                    for (int i = 0; i < old_LineData.Count; i++)
                    {
                        if (old_LineData[i].m_uID == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.StartX = old_LineData[i].StartX;
                            mPolyLine2D.StartY = old_LineData[i].StartY;
                            mPolyLine2D.EndX = old_LineData[i].EndX;
                            mPolyLine2D.EndY = old_LineData[i].EndY;
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "PolyGon")
                {
                    HM_PolyGon2D mPolyLine2D = (HM_PolyGon2D)anEntity;
                    for (int i = 0; i < old_PolygonData.Count; i++)
                    {
                        if (old_PolygonData[i].m_uId == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.Vertices.Clear();
                            for (int a = 0; a < old_PolygonData[i].Vertices.Count; a++)
                            {
                                mPolyLine2D.Vertices.Add(new LorderiaPoint(old_PolygonData[i].Vertices[a].X, old_PolygonData[i].Vertices[a].Y));
                            }
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "Point")
                {
                    HM_Point2D mPolyLine2D = (HM_Point2D)anEntity;
                    for (int i = 0; i < old_PointData.Count; i++)
                    {
                        if (old_PointData[i].m_uID == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.Vertices = new List<LorderiaPoint>(old_PointData[i].Vertices.Count);
                            for (int a = 0; a < old_PointData[i].Vertices.Count; a++)
                            {
                                mPolyLine2D.Vertices.Add(new LorderiaPoint(old_PointData[i].Vertices[a].X, old_PointData[i].Vertices[a].Y));
                            }
                            mPolyLine2D.MarkTime = old_PointData[i].MarkTime;
                        }
                    }
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Combina)
                {
                    processCombine((HM_Combina)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Group)
                {
                    processGroup((HM_Group)anEntity);
                }
            }
        }
        /// <summary>
        /// Post-rotation capture walk for a Combina. It uses the same dispatch as
        /// old_ProcessCombine, but writes to the new_ lists through the m_new*Clone methods.
        /// </summary>
        private void new_ProcessCombine(HM_Combina aCombine)
        {
            foreach (LorderiaShape aEntity in aCombine.CircleList)
            {
                LorderiaShape anEntity = aEntity;
                if (anEntity.GetPropertyType() == "PolyLine")
                {
                    m_newPolylineDataClone((HM_PolyLine2D)anEntity);
                }
                else if (anEntity.GetPropertyType() == "PolyGon")
                {
                    m_newPolygongDataClone((HM_PolyGon2D)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Combina)
                {
                    new_ProcessCombine((HM_Combina)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Group)
                {
                    new_ProcessGroup((HM_Group)anEntity);
                }
            }
            foreach (LorderiaShape aEntity in aCombine.OtherList)
            {
                LorderiaShape anEntity = aEntity;
                if (anEntity.GetPropertyType() == "PolyLine")
                {
                    m_newPolylineDataClone((HM_PolyLine2D)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Logo)
                {
                    m_newLogoDataClone((HM_Logo)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Barcode)
                {
                    m_newDataDeepClone((HM_Barcode)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Image)
                {
                    m_newDataImageClone((HM_Image)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Text)
                {
                    m_newDataTextClone((HM_Text2D)anEntity);
                }
                else if (anEntity.GetPropertyType() == "BezierCurve")
                {
                    m_newBezierDataClone((HM_BezierCurve2D)anEntity);
                }
                else if (anEntity.GetPropertyType() == "BCurve")
                {
                    m_newBCurveDataClone((HM_BCurve)anEntity);
                }
                else if (anEntity.GetPropertyType() == "Grid")
                {
                    m_newGridDataClone((HM_Grid)anEntity);
                }
                else if (anEntity.GetPropertyType() == "Spiral")
                {
                    m_newSpiralDataClone((HM_SpiralLine)anEntity);
                }
                else if (anEntity.GetPropertyType() == "Line")
                {
                    m_newLineDataClone((HM_Line2D)anEntity);
                }
                else if (anEntity.GetPropertyType() == "PolyGon")
                {
                    m_newPolygongDataClone((HM_PolyGon2D)anEntity);
                }
                else if (anEntity.GetPropertyType() == "Point")
                {
                    m_newPointDataClone((HM_Point2D)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Combina)
                {
                    new_ProcessCombine((HM_Combina)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Group)
                {
                    new_ProcessGroup((HM_Group)anEntity);
                }
            }
        }
        /// <summary>
        /// Post-rotation restore walk used by ReDo. It reads the new_ lists and writes the values
        /// back onto each child at any depth. CircleList handles polylines and nested containers,
        /// and OtherList handles every captured kind.
        /// </summary>
        private void new_ProcessCombineShape(HM_Combina aCombine)
        {
            foreach (LorderiaShape aEntity in aCombine.CircleList)
            {
                LorderiaShape anEntity = aEntity;
                if (anEntity.GetPropertyType() == "PolyLine")
                {
                    HM_PolyLine2D mPolyLine2D = (HM_PolyLine2D)anEntity;
                    for (int i = 0; i < new_PolylineData.Count; i++)
                    {
                        // No break, so the last entry with this ID decides the vertices.
                        if (new_PolylineData[i].m_uId == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.Vertices.Clear();
                            for (int a = 0; a < new_PolylineData[i].Vertices.Count; a++)
                            {
                                mPolyLine2D.Vertices.Add(new LorderiaPoint(new_PolylineData[i].Vertices[a].X, new_PolylineData[i].Vertices[a].Y));
                            }
                        }
                    }
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Combina)
                {
                    new_ProcessCombineShape((HM_Combina)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Group)
                {
                    new_ProcessGroupShape((HM_Group)anEntity);
                }
            }
            foreach (LorderiaShape aEntity in aCombine.OtherList)
            {
                LorderiaShape anEntity = aEntity;
                if (anEntity.GetPropertyType() == "PolyLine")
                {
                    HM_PolyLine2D mPolyLine2D = (HM_PolyLine2D)anEntity;
                    for (int i = 0; i < new_PolylineData.Count; i++)
                    {
                        if (new_PolylineData[i].m_uId == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.Vertices.Clear();
                            for (int a = 0; a < new_PolylineData[i].Vertices.Count; a++)
                            {
                                mPolyLine2D.Vertices.Add(new LorderiaPoint(new_PolylineData[i].Vertices[a].X, new_PolylineData[i].Vertices[a].Y));
                            }
                           
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "Logo")
                {
                    HM_Logo mLog = (HM_Logo)anEntity;
                    for (int i = 0; i < new_LogoData.Count; i++)
                    {
                        if (new_LogoData[i].m_uId == mLog.GetID())
                        {
                            // Here the logo's list is cleared and refilled, whereas the old-state
                            // restore assigns the logo a new list.
                            mLog.Vertices.Clear();
                            for (int a = 0; a < new_LogoData[i].Vertices.Count; a++)
                            {
                                mLog.Vertices.Add(new LorderiaPoint(new_LogoData[i].Vertices[a].X, new_LogoData[i].Vertices[a].Y));
                            }
                        }
                    }
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Image)
                {
                    HM_Image mPolyLine2D = (HM_Image)anEntity;
                    for (int i = 0; i < new_ImageData.Count; i++)
                    {
                        if (new_ImageData[i].m_uId == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.ImageHeight = new_ImageData[i].ImageHeight;
                            mPolyLine2D.ImageWidth = new_ImageData[i].ImageWidth;
                            mPolyLine2D.Location.X = new_ImageData[i].CenterX;
                            mPolyLine2D.Location.Y = new_ImageData[i].CenterY;
                            mPolyLine2D.ImageAngle = (float)new_ImageData[i].ImageAngle;
                            // A fresh clone of the post-rotation Bitmap, so the snapshot can serve
                            // more than one redo.
                            mPolyLine2D.ImageData = (Bitmap)new_ImageData[i].ImageDataClone.Clone();
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "BezierCurve")
                {
                    HM_BezierCurve2D mPolyLine2D = (HM_BezierCurve2D)anEntity;
                    for (int i = 0; i < new_BezierCurveData.Count; i++)
                    {
                        if (new_BezierCurveData[i].m_uID == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.Vertices.Clear();
                            for (int a = 0; a < new_BezierCurveData[i].Vertices.Count; a++)
                            {
                                mPolyLine2D.Vertices.Add(new LorderiaPoint(new_BezierCurveData[i].Vertices[a].X, new_BezierCurveData[i].Vertices[a].Y));
                            }
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "BCurve")
                {
                    HM_BCurve mPolyLine2D = (HM_BCurve)anEntity;
                    for (int i = 0; i < new_BCurveData.Count; i++)
                    {
                        if (new_BCurveData[i].m_uID == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.Vertices.Clear();
                            for (int a = 0; a < new_BCurveData[i].Vertices.Count; a++)
                            {
                                mPolyLine2D.Vertices.Add(new LorderiaPoint(new_BCurveData[i].Vertices[a].X, new_BCurveData[i].Vertices[a].Y));
                            }
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "Grid")
                {
                    HM_Grid TheShape = (HM_Grid)anEntity;
                    for (int i = 0; i < new_GridData.Count; i++)
                    {
                        if (new_GridData[i].m_uID == TheShape.GetID())
                        {
                            TheShape.Vertices.Clear();
                            for (int a = 0; a < new_GridData[i].Vertices.Count; a++)
                            {
                                TheShape.Vertices.Add(new LorderiaPoint(new_GridData[i].Vertices[a].X, new_GridData[i].Vertices[a].Y));
                            }
                            // Counts are set after the vertices, both from the same snapshot
                            // entry.
                            TheShape.NumberofCloumn = new_GridData[i].NumberofCloumn;
                            TheShape.NumberofROW = new_GridData[i].NumberofROW;
                         
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "Spiral")
                {
                    HM_SpiralLine mPolyLine2D = (HM_SpiralLine)anEntity;
                    for (int i = 0; i < new_SpiralData.Count; i++)
                    {
                        if (new_SpiralData[i].m_uID == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.CenterX = new_SpiralData[i].CenterX;
                            mPolyLine2D.CenterY = new_SpiralData[i].CenterY;
                            mPolyLine2D.circleNum = new_SpiralData[i].circleNum;
                            mPolyLine2D.InnerRadius = new_SpiralData[i].InnerRadius;
                            mPolyLine2D.Radius = new_SpiralData[i].Radius;
                            mPolyLine2D.Pitch = new_SpiralData[i].Pitch;
                            mPolyLine2D.DrawFlag = new_SpiralData[i].DrawFlag;
                            mPolyLine2D.SpiralAngle = new_SpiralData[i].SpiralAngle;
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "Line")
                {
                    HM_Line2D mPolyLine2D = (HM_Line2D)anEntity;
                    for (int i = 0; i < new_LineData.Count; i++)
                    {
                        if (new_LineData[i].m_uID == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.StartX = new_LineData[i].StartX;
                            mPolyLine2D.StartY = new_LineData[i].StartY;
                            mPolyLine2D.EndX = new_LineData[i].EndX;
                            mPolyLine2D.EndY = new_LineData[i].EndY;
                            
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "PolyGon")
                {
                    HM_PolyGon2D mPolyLine2D = (HM_PolyGon2D)anEntity;
                    for (int i = 0; i < new_PolygonData.Count; i++)
                    {
                        if (new_PolygonData[i].m_uId == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.Vertices.Clear();
                            for (int a = 0; a < new_PolygonData[i].Vertices.Count; a++)
                            {
                                mPolyLine2D.Vertices.Add(new LorderiaPoint(new_PolygonData[i].Vertices[a].X, new_PolygonData[i].Vertices[a].Y));
                            }
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "Point")
                {
                    HM_Point2D mPolyLine2D = (HM_Point2D)anEntity;
                    for (int i = 0; i < new_PointData.Count; i++)
                    {
                        if (new_PointData[i].m_uID == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.Vertices = new List<LorderiaPoint>(new_PointData[i].Vertices.Count);
                            for (int a = 0; a < new_PointData[i].Vertices.Count; a++)
                            {
                                mPolyLine2D.Vertices.Add(new LorderiaPoint(new_PointData[i].Vertices[a].X, new_PointData[i].Vertices[a].Y));
                            }
                            mPolyLine2D.MarkTime = new_PointData[i].MarkTime;
                        }
                    }
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Barcode)
                {
                    // Here the barcode branch follows the geometry kinds. Matching still needs
                    // LayerId, bcType and ShapeId, and it stops at the first hit.
                    HM_Barcode TheShape = (HM_Barcode)anEntity;
                    for (int j = 0; j < Ecode_NewData.Count; j++)
                    {
                        if (TheShape.LayerID == Ecode_NewData[j].LayerId)
                        {
                            if (Ecode_NewData[j].bcType == TheShape.GetEncodeData().bcType && Ecode_NewData[j].ShapeId == TheShape.GetID())
                            {
                                TheShape.SetEncodeData(Ecode_NewData[j]);
                                TheShape.LocationX = Ecode_NewData[j].LocationX;
                                TheShape.LocationY = Ecode_NewData[j].LocationY;
                                TheShape.Angle = Ecode_NewData[j].Angle;
                                TheShape.CreateBarcode();
                                break;
                            }
                        }

                    }
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Text)
                {
                    // Text comes back from new_ttfInfoLsit by ID and fontType, then is re-hatched
                    // at the stored X and Y.
                    HM_Text2D mPolyLine2D = (HM_Text2D)anEntity;
                    for (int j = 0; j < new_ttfInfoLsit.Count; j++)
                        if (new_ttfInfoLsit[j].shapeId == mPolyLine2D.GetID() && new_ttfInfoLsit[j].fontType == mPolyLine2D.getTTFInfo().fontType)
                        {
                            mPolyLine2D.Width = new_ttfInfoLsit[j].Width;
                            mPolyLine2D.Hight = new_ttfInfoLsit[j].Height;
                            mPolyLine2D.X = new_ttfInfoLsit[j].X;
                            mPolyLine2D.Y = new_ttfInfoLsit[j].Y;
                            mPolyLine2D.Angle = new_ttfInfoLsit[j].Angle;
                            mPolyLine2D.setTTFInfo(new_ttfInfoLsit[j]);
                            HM_TTF ttf = new HM_TTF(m_view);
                            ttf.Do_TTF_Hatch(ref mPolyLine2D, new_ttfInfoLsit[j].strEdit, (float)new_ttfInfoLsit[j].X, (float)new_ttfInfoLsit[j].Y);
                        }
                }

                else if (anEntity.ShapeType == LorderiaShapeType.Combina)
                {
                    new_ProcessCombineShape((HM_Combina)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Group)
                {
                    new_ProcessGroupShape((HM_Group)anEntity);
                }
            }
        }
        /// <summary>
        /// Group version of new_ProcessCombine, filling the new_ lists from every child at any
        /// depth.
        /// </summary>
        private void new_ProcessGroup(HM_Group aCombine)
        {
            foreach (LorderiaShape aEntity in aCombine.CircleList)
            {
                LorderiaShape anEntity = aEntity;
                if (anEntity.GetPropertyType() == "PolyLine")
                {
                    m_newPolylineDataClone((HM_PolyLine2D)anEntity);
                }
                else if (anEntity.GetPropertyType() == "PolyGon")
                {
                    m_newPolygongDataClone((HM_PolyGon2D)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Combina)
                {
                    new_ProcessCombine((HM_Combina)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Group)
                {
                    new_ProcessGroup((HM_Group)anEntity);
                }
            }
            foreach (LorderiaShape aEntity in aCombine.OtherList)
            {
                LorderiaShape anEntity = aEntity;
                if (anEntity.GetPropertyType() == "PolyLine")
                {
                    m_newPolylineDataClone((HM_PolyLine2D)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Logo)
                {
                    m_newLogoDataClone((HM_Logo)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Barcode)
                {
                    m_newDataDeepClone((HM_Barcode)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Image)
                {
                    m_newDataImageClone((HM_Image)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Text)
                {
                    m_newDataTextClone((HM_Text2D)anEntity);
                }
                else if (anEntity.GetPropertyType() == "BezierCurve")
                {
                    m_newBezierDataClone((HM_BezierCurve2D)anEntity);
                }
                else if (anEntity.GetPropertyType() == "BCurve")
                {
                    m_newBCurveDataClone((HM_BCurve)anEntity);
                }
                else if (anEntity.GetPropertyType() == "Grid")
                {
                    m_newGridDataClone((HM_Grid)anEntity);
                }
                else if (anEntity.GetPropertyType() == "Spiral")
                {
                    m_newSpiralDataClone((HM_SpiralLine)anEntity);
                }
                else if (anEntity.GetPropertyType() == "Line")
                {
                    m_newLineDataClone((HM_Line2D)anEntity);
                }
                else if (anEntity.GetPropertyType() == "PolyGon")
                {
                    m_newPolygongDataClone((HM_PolyGon2D)anEntity);
                }
                else if (anEntity.GetPropertyType() == "Point")
                {
                    m_newPointDataClone((HM_Point2D)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Combina)
                {
                    new_ProcessCombine((HM_Combina)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Group)
                {
                    new_ProcessGroup((HM_Group)anEntity);
                }
            }
        }
        /// <summary>
        /// Group version of new_ProcessCombineShape, called by ReDo and by recursion from nested
        /// containers.
        /// </summary>
        private void new_ProcessGroupShape(HM_Group aCombine)
        {
            foreach (LorderiaShape aEntity in aCombine.CircleList)
            {
                LorderiaShape anEntity = aEntity;
                if (anEntity.GetPropertyType() == "PolyLine")
                {
                    HM_PolyLine2D mPolyLine2D = (HM_PolyLine2D)anEntity;
                    for (int i = 0; i < new_PolylineData.Count; i++)
                    {
                        if (new_PolylineData[i].m_uId == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.Vertices.Clear();
                            for (int a = 0; a < new_PolylineData[i].Vertices.Count; a++)
                            {
                                mPolyLine2D.Vertices.Add(new LorderiaPoint(new_PolylineData[i].Vertices[a].X, new_PolylineData[i].Vertices[a].Y));
                            }
                           
                        }
                    }
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Combina)
                {
                    new_ProcessCombineShape((HM_Combina)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Group)
                {
                    new_ProcessGroupShape((HM_Group)anEntity);
                }
            }
            foreach (LorderiaShape aEntity in aCombine.OtherList)
            {
                LorderiaShape anEntity = aEntity;
                if (anEntity.GetPropertyType() == "PolyLine")
                {
                    HM_PolyLine2D mPolyLine2D = (HM_PolyLine2D)anEntity;
                    for (int i = 0; i < new_PolylineData.Count; i++)
                    {
                        if (new_PolylineData[i].m_uId == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.Vertices.Clear();
                            for (int a = 0; a < new_PolylineData[i].Vertices.Count; a++)
                            {
                                mPolyLine2D.Vertices.Add(new LorderiaPoint(new_PolylineData[i].Vertices[a].X, new_PolylineData[i].Vertices[a].Y));
                            }
                           
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "Logo")
                {
                    HM_Logo mLog = (HM_Logo)anEntity;
                    for (int i = 0; i < new_LogoData.Count; i++)
                    {
                        if (new_LogoData[i].m_uId == mLog.GetID())
                        {
                            // A new list object is assigned to the logo before the post-rotation
                            // points are added.
                            mLog.Vertices = new List<LorderiaPoint>();
                            for (int a = 0; a < new_LogoData[i].Vertices.Count; a++)
                            {
                                mLog.Vertices.Add(new LorderiaPoint(new_LogoData[i].Vertices[a].X, new_LogoData[i].Vertices[a].Y));
                            }
                        }
                    }
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Image)
                {
                    HM_Image mPolyLine2D = (HM_Image)anEntity;
                    for (int i = 0; i < new_ImageData.Count; i++)
                    {
                        if (new_ImageData[i].m_uId == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.ImageHeight = new_ImageData[i].ImageHeight;
                            mPolyLine2D.ImageWidth = new_ImageData[i].ImageWidth;
                            mPolyLine2D.Location.X = new_ImageData[i].CenterX;
                            mPolyLine2D.Location.Y = new_ImageData[i].CenterY;
                            mPolyLine2D.ImageAngle = (float)new_ImageData[i].ImageAngle;
                            mPolyLine2D.ImageData = (Bitmap)new_ImageData[i].ImageDataClone.Clone();
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "BezierCurve")
                {
                    HM_BezierCurve2D mPolyLine2D = (HM_BezierCurve2D)anEntity;
                    for (int i = 0; i < new_BezierCurveData.Count; i++)
                    {
                        if (new_BezierCurveData[i].m_uID == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.Vertices.Clear();
                            for (int a = 0; a < new_BezierCurveData[i].Vertices.Count; a++)
                            {
                                mPolyLine2D.Vertices.Add(new LorderiaPoint(new_BezierCurveData[i].Vertices[a].X, new_BezierCurveData[i].Vertices[a].Y));
                            }
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "BCurve")
                {
                    HM_BCurve mPolyLine2D = (HM_BCurve)anEntity;
                    for (int i = 0; i < new_BCurveData.Count; i++)
                    {
                        if (new_BCurveData[i].m_uID == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.Vertices.Clear();
                            for (int a = 0; a < new_BCurveData[i].Vertices.Count; a++)
                            {
                                mPolyLine2D.Vertices.Add(new LorderiaPoint(new_BCurveData[i].Vertices[a].X, new_BCurveData[i].Vertices[a].Y));
                            }
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "Grid")
                {
                    HM_Grid TheShape = (HM_Grid)anEntity;
                    for (int i = 0; i < new_GridData.Count; i++)
                    {
                        if (new_GridData[i].m_uID == TheShape.GetID())
                        {
                            TheShape.Vertices.Clear();
                            for (int a = 0; a < new_GridData[i].Vertices.Count; a++)
                            {
                                TheShape.Vertices.Add(new LorderiaPoint(new_GridData[i].Vertices[a].X, new_GridData[i].Vertices[a].Y));
                            }
                            TheShape.NumberofCloumn = new_GridData[i].NumberofCloumn;
                            TheShape.NumberofROW = new_GridData[i].NumberofROW;
                           
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "Spiral")
                {
                    HM_SpiralLine mPolyLine2D = (HM_SpiralLine)anEntity;
                    for (int i = 0; i < new_SpiralData.Count; i++)
                    {
                        if (new_SpiralData[i].m_uID == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.CenterX = new_SpiralData[i].CenterX;
                            mPolyLine2D.CenterY = new_SpiralData[i].CenterY;
                            mPolyLine2D.circleNum = new_SpiralData[i].circleNum;
                            mPolyLine2D.InnerRadius = new_SpiralData[i].InnerRadius;
                            mPolyLine2D.Radius = new_SpiralData[i].Radius;
                            mPolyLine2D.Pitch = new_SpiralData[i].Pitch;
                            mPolyLine2D.DrawFlag = new_SpiralData[i].DrawFlag;
                            mPolyLine2D.SpiralAngle = new_SpiralData[i].SpiralAngle;
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "Line")
                {
                    HM_Line2D mPolyLine2D = (HM_Line2D)anEntity;
                    for (int i = 0; i < new_LineData.Count; i++)
                    {
                        if (new_LineData[i].m_uID == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.StartX = new_LineData[i].StartX;
                            mPolyLine2D.StartY = new_LineData[i].StartY;
                            mPolyLine2D.EndX = new_LineData[i].EndX;
                            mPolyLine2D.EndY = new_LineData[i].EndY;
                           
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "PolyGon")
                {
                    HM_PolyGon2D mPolyLine2D = (HM_PolyGon2D)anEntity;
                    for (int i = 0; i < new_PolygonData.Count; i++)
                    {
                        if (new_PolygonData[i].m_uId == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.Vertices.Clear();
                            for (int a = 0; a < new_PolygonData[i].Vertices.Count; a++)
                            {
                                mPolyLine2D.Vertices.Add(new LorderiaPoint(new_PolygonData[i].Vertices[a].X, new_PolygonData[i].Vertices[a].Y));
                            }
                        }
                    }
                }
                else if (anEntity.GetPropertyType() == "Point")
                {
                    HM_Point2D mPolyLine2D = (HM_Point2D)anEntity;
                    for (int i = 0; i < new_PointData.Count; i++)
                    {
                        if (new_PointData[i].m_uID == mPolyLine2D.GetID())
                        {
                            mPolyLine2D.Vertices = new List<LorderiaPoint>(new_PointData[i].Vertices.Count);
                            for (int a = 0; a < new_PointData[i].Vertices.Count; a++)
                            {
                                mPolyLine2D.Vertices.Add(new LorderiaPoint(new_PointData[i].Vertices[a].X, new_PointData[i].Vertices[a].Y));
                            }
                            mPolyLine2D.MarkTime = new_PointData[i].MarkTime;
                        }
                    }
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Barcode)
                {
                    HM_Barcode TheShape = (HM_Barcode)anEntity;
                    for (int j = 0; j < Ecode_NewData.Count; j++)
                    {
                        if (TheShape.LayerID == Ecode_NewData[j].LayerId)
                        {
                            // Same three-key barcode match as in the Combina walk, first hit only.
                            if (Ecode_NewData[j].bcType == TheShape.GetEncodeData().bcType && Ecode_NewData[j].ShapeId == TheShape.GetID())
                            {
                                TheShape.SetEncodeData(Ecode_NewData[j]);
                                TheShape.LocationX = Ecode_NewData[j].LocationX;
                                TheShape.LocationY = Ecode_NewData[j].LocationY;
                                TheShape.Angle = Ecode_NewData[j].Angle;
                                TheShape.CreateBarcode();
                                break;
                            }
                        }

                    }
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Text)
                {
                    HM_Text2D mPolyLine2D = (HM_Text2D)anEntity;
                    for (int j = 0; j < new_ttfInfoLsit.Count; j++)
                        if (new_ttfInfoLsit[j].shapeId == mPolyLine2D.GetID() && new_ttfInfoLsit[j].fontType == mPolyLine2D.getTTFInfo().fontType)
                        {
                            mPolyLine2D.Width = new_ttfInfoLsit[j].Width;
                            mPolyLine2D.Hight = new_ttfInfoLsit[j].Height;
                            mPolyLine2D.X = new_ttfInfoLsit[j].X;
                            mPolyLine2D.Y = new_ttfInfoLsit[j].Y;
                            mPolyLine2D.Angle = new_ttfInfoLsit[j].Angle;
                            mPolyLine2D.setTTFInfo(new_ttfInfoLsit[j]);
                            HM_TTF ttf = new HM_TTF(m_view);
                            ttf.Do_TTF_Hatch(ref mPolyLine2D, new_ttfInfoLsit[j].strEdit, (float)new_ttfInfoLsit[j].X, (float)new_ttfInfoLsit[j].Y);
                        }
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Combina)
                {
                    new_ProcessCombineShape((HM_Combina)anEntity);
                }
                else if (anEntity.ShapeType == LorderiaShapeType.Group)
                {
                    new_ProcessGroupShape((HM_Group)anEntity);
                }
            }
        }
        /// <summary>
        /// 深拷贝Barcode
        /// </summary>
        /// <param name="BarcodeShape"></param>
        public void m_oldDataDeepClone(HM_Barcode BarcodeShape)
        {
            // Copies each EncodeData field the barcode reports into the scratch m_oldData, calling
            // GetEncodeData once per field, then adds the result to Ecode_OldData. These entries
            // are what UnDo and the old-state restore walks pass to SetEncodeData.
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
            // These five come from the shape rather than its encode data. LayerId and ShapeId,
            // with bcType, are the lookup keys, and LocationX, LocationY and Angle are written
            // back onto the barcode on undo.
            m_oldData.LayerId = BarcodeShape.LayerID;
            m_oldData.ShapeId = BarcodeShape.GetID();
            m_oldData.LocationX = BarcodeShape.LocationX;
            m_oldData.LocationY = BarcodeShape.LocationY;
            m_oldData.Angle = BarcodeShape.Angle;
            // Any EncodeData field with no line in this method keeps whatever m_oldData held from
            // the previous barcode captured.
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
            // Appended once per call; SetOldState and the capture walks call this for every
            // barcode they meet.
            Ecode_OldData.Add(m_oldData);
        }
        /// <summary>
        /// 深拷贝Barcode
        /// </summary>
        /// <param name="BarcodeShape"></param>
        public void m_newDataDeepClone(HM_Barcode BarcodeShape)
        {
            // Post-rotation twin of m_oldDataDeepClone. It takes the same field list, writes it
            // into m_newData and appends it to Ecode_NewData for ReDo and the new-state restore
            // walks.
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
            // Keys and transform come from the shape itself. ReDo matches top-level barcodes on
            // bcType and ShapeId, and the nested restores match on LayerId too.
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
            // A field added to EncodeData needs a line in both deep-clone methods, or it keeps the
            // previous barcode's value in the scratch.
            Ecode_NewData.Add(m_newData);
        }
        /// <summary>
        /// 深拷贝文本
        /// </summary>
        /// <param name="textEntity"></param>
        public void m_oldDataTextClone(HM_Text2D textEntity)
        {
            // The TTF info is read once into a local, then copied field by field into the scratch
            // old_ttfInfo.
            OblaTia.Interface.TTF_Info t_ttfInfo = (textEntity).getTTFInfo();
            old_ttfInfo.curPointPosition = t_ttfInfo.curPointPosition;
            old_ttfInfo.fontType = t_ttfInfo.fontType;
            old_ttfInfo.strEdit = t_ttfInfo.strEdit;
            old_ttfInfo.fontSize = t_ttfInfo.fontSize;
            old_ttfInfo.charGap = t_ttfInfo.charGap;
            old_ttfInfo.scaleX = t_ttfInfo.scaleX;
            old_ttfInfo.scaleY = t_ttfInfo.scaleY;
            old_ttfInfo.m_arcText = t_ttfInfo.m_arcText;
            old_ttfInfo.m_alignType = t_ttfInfo.m_alignType;
            old_ttfInfo.lineSpace = t_ttfInfo.lineSpace;
            // Position, angle and size come from the text shape, not from its TTF info. The
            // restore walks assign them back to X, Y, Angle, Width and Hight and use X and Y as
            // the re-hatch point.
            old_ttfInfo.X = textEntity.X;
            old_ttfInfo.Y = textEntity.Y;
            old_ttfInfo.Angle = textEntity.Angle;
            old_ttfInfo.Width = textEntity.Width;
            old_ttfInfo.Height = textEntity.Hight;
            // shapeId, together with fontType, is the lookup key used on restore.
            old_ttfInfo.shapeId = textEntity.GetID();
            old_ttfInfoList.Add(old_ttfInfo);
        }
        /// <summary>
        /// 深拷贝文本
        /// </summary>
        /// <param name="textEntity"></param>
        public void m_newDataTextClone(HM_Text2D textEntity)
        {
            // Post-rotation twin, filling new_ttfInfo and appending it to new_ttfInfoLsit.
            OblaTia.Interface.TTF_Info t_ttfInfo = (textEntity).getTTFInfo();
            new_ttfInfo.curPointPosition = t_ttfInfo.curPointPosition;
            new_ttfInfo.fontType = t_ttfInfo.fontType;
            new_ttfInfo.strEdit = t_ttfInfo.strEdit;
            new_ttfInfo.fontSize = t_ttfInfo.fontSize;
            new_ttfInfo.charGap = t_ttfInfo.charGap;
            new_ttfInfo.scaleX = t_ttfInfo.scaleX;
            new_ttfInfo.scaleY = t_ttfInfo.scaleY;
            new_ttfInfo.m_arcText = t_ttfInfo.m_arcText;
            new_ttfInfo.m_alignType = t_ttfInfo.m_alignType;
            new_ttfInfo.lineSpace = t_ttfInfo.lineSpace;
            new_ttfInfo.X = textEntity.X;
            new_ttfInfo.Y = textEntity.Y;
            new_ttfInfo.Angle = textEntity.Angle;
            new_ttfInfo.Width = textEntity.Width;
            // Read from the shape's Hight and restored to Hight.
            new_ttfInfo.Height = textEntity.Hight;
            new_ttfInfo.shapeId = textEntity.GetID();
            new_ttfInfoLsit.Add(new_ttfInfo);

        }
        /// <summary>
        /// 深拷贝Logo
        /// </summary>
        /// <param name="LogoShape"></param>
        public void m_oldLogoDataClone(HM_Logo LogoShape)
        {
            // A new list per call, so each LogoData entry owns its points even though the scratch
            // struct is reused.
            m_oldLogoData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < LogoShape.Vertices.Count; i++)
            {
                m_oldLogoData.Vertices.Add(new LorderiaPoint(LogoShape.Vertices[i].X, LogoShape.Vertices[i].Y));
            }
            // The ID comes from m_uID; restore compares it with GetID().
            m_oldLogoData.m_uId = LogoShape.m_uID;
            old_LogoData.Add(m_oldLogoData);

        }
        /// <summary>
        /// 深拷贝Image
        /// </summary>
        /// <param name="ImageShape"></param>
        public void m_oldDataImageClone(HM_Image ImageShape)
        {
            // Centre, angle and size are plain values. The bitmap is cloned so that later changes
            // to the shape's image do not reach the snapshot.
            m_oldImageData.CenterX = ImageShape.Location.X;
            m_oldImageData.CenterY = ImageShape.Location.Y;
            m_oldImageData.ImageAngle = ImageShape.ImageAngle;
            m_oldImageData.ImageHeight = ImageShape.ImageHeight;
            m_oldImageData.ImageWidth = ImageShape.ImageWidth;
            m_oldImageData.ImageDataClone = (Bitmap)ImageShape.ImageData.Clone();
            m_oldImageData.m_uId = ImageShape.m_uID;
            old_ImageData.Add(m_oldImageData);

        }
        /// <summary>
        /// 深拷贝BezierCurve
        /// </summary>
        /// <param name="bezierCurve"></param>
        public void m_oldBezierDataClone(HM_BezierCurve2D bezierCurve)
        {
            // Bezier control points copied into a new list of new points.
            m_oldBezierCurveData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < bezierCurve.Vertices.Count; i++)
            {
                m_oldBezierCurveData.Vertices.Add(new LorderiaPoint(bezierCurve.Vertices[i].X, bezierCurve.Vertices[i].Y));
            }
            m_oldBezierCurveData.m_uID = bezierCurve.m_uID;
            old_BezierCurveData.Add(m_oldBezierCurveData);

        }
        /// <summary>
        /// 深拷贝BCurve
        /// </summary>
        /// <param name="BCurve"></param>
        public void m_oldBCurveDataClone(HM_BCurve BCurve)
        {
            // BCurve points copied into a new list of new points, keyed by m_uID.
            m_oldBCurveData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < BCurve.Vertices.Count; i++)
            {
                m_oldBCurveData.Vertices.Add(new LorderiaPoint(BCurve.Vertices[i].X, BCurve.Vertices[i].Y));
            }
            m_oldBCurveData.m_uID = BCurve.m_uID;
            old_BCurveData.Add(m_oldBCurveData);

        }
        /// <summary>
        /// 深拷贝Grid
        /// </summary>
        /// <param name="Grid"></param>
        public void m_oldGridDataClone(HM_Grid Grid)
        {
            // Vertices plus row and column counts; restore writes back all three.
            m_oldGridData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < Grid.Vertices.Count; i++)
            {
                m_oldGridData.Vertices.Add(new LorderiaPoint(Grid.Vertices[i].X, Grid.Vertices[i].Y));
            }
            m_oldGridData.m_uID = Grid.m_uID;
            m_oldGridData.NumberofCloumn = Grid.NumberofCloumn;
            m_oldGridData.NumberofROW = Grid.NumberofROW;
            old_GridData.Add(m_oldGridData);

        }
        /// <summary>
        /// 深拷贝Spiral
        /// </summary>
        /// <param name="Spiral"></param>
        public void m_oldSpiralDataClone(HM_SpiralLine Spiral)
        {
            // Plain values only; the spiral's shape is rebuilt from these parameters rather than
            // from stored points.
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
        /// 深拷贝Line
        /// </summary>
        /// <param name="line"></param>
        public void m_oldLineDataClone(HM_Line2D line)
        {
            // Start and end X and Y, keyed by m_uID.
            m_oldLineData.StartX = line.StartX;
            m_oldLineData.StartY = line.StartY;
            m_oldLineData.EndX = line.EndX;
            m_oldLineData.EndY = line.EndY;
            m_oldLineData.m_uID = line.m_uID;
            old_LineData.Add(m_oldLineData);
        }
        /// <summary>
        /// 深拷贝Polygong
        /// </summary>
        /// <param name="polyGon"></param>
        public void m_oldPolygongDataClone(HM_PolyGon2D polyGon)
        {
            // The capture walks call this for polygons in both CircleList and OtherList.
            m_oldPolygonData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < polyGon.Vertices.Count; i++)
            {
                m_oldPolygonData.Vertices.Add(new LorderiaPoint(polyGon.Vertices[i].X, polyGon.Vertices[i].Y));
            }
            m_oldPolygonData.m_uId = polyGon.m_uID;
            old_PolygonData.Add(m_oldPolygonData);
        }
        /// <summary>
        /// 深拷贝Point
        /// </summary>
        /// <param name="point"></param>
        public void m_oldPointDataClone(HM_Point2D point)
        {
            // Capacity preset to the vertex count; MarkTime is stored alongside.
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
        /// Captures a polyline's vertices as new points under its m_uID. SetOldState calls it for a
        /// top-level polyline and the capture walks call it for nested ones.
        /// </summary>
        public void m_oldPolylineDataClone(HM_PolyLine2D polyLine)
        {
            m_oldoPolylineData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < polyLine.Vertices.Count; i++)
            {
                m_oldoPolylineData.Vertices.Add(new LorderiaPoint(polyLine.Vertices[i].X, polyLine.Vertices[i].Y));
            }
            m_oldoPolylineData.m_uId = polyLine.m_uID;
            old_PolylineData.Add(m_oldoPolylineData);
        }
        /// <summary>
        /// Post-rotation twin, appending to new_PolylineData. Only the capture walks call it, since
        /// SetNewState has no top-level polyline branch.
        /// </summary>
        public void m_newPolylineDataClone(HM_PolyLine2D polyLine)
        {
            m_newPolylineData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < polyLine.Vertices.Count; i++)
            {
                m_newPolylineData.Vertices.Add(new LorderiaPoint(polyLine.Vertices[i].X, polyLine.Vertices[i].Y));
            }
            m_newPolylineData.m_uId = polyLine.m_uID;
            new_PolylineData.Add(m_newPolylineData);
        }
        /// <summary>
        /// Post-rotation logo capture that new_ProcessCombineShape and new_ProcessGroupShape read
        /// back.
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
        /// 深拷贝Image
        /// </summary>
        /// <param name="ImageShape"></param>
        public void m_newDataImageClone(HM_Image ImageShape)
        {
            // Post-rotation image capture; the bitmap is cloned here and cloned again on each
            // redo.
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
        /// 深拷贝BezierCurve
        /// </summary>
        /// <param name="bezierCurve"></param>
        public void m_newBezierDataClone(HM_BezierCurve2D bezierCurve)
        {
            // Post-rotation Bezier capture into new_BezierCurveData.
            m_newBezierCurveData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < bezierCurve.Vertices.Count; i++)
            {
                m_newBezierCurveData.Vertices.Add(new LorderiaPoint(bezierCurve.Vertices[i].X, bezierCurve.Vertices[i].Y));
            }
            m_newBezierCurveData.m_uID = bezierCurve.m_uID;
            new_BezierCurveData.Add(m_newBezierCurveData);

        }
        /// <summary>
        /// 深拷贝BCurve
        /// </summary>
        /// <param name="BCurve"></param>
        public void m_newBCurveDataClone(HM_BCurve BCurve)
        {
            // Post-rotation BCurve capture into new_BCurveData.
            m_newBCurveData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < BCurve.Vertices.Count; i++)
            {
                m_newBCurveData.Vertices.Add(new LorderiaPoint(BCurve.Vertices[i].X, BCurve.Vertices[i].Y));
            }
            m_newBCurveData.m_uID = BCurve.m_uID;
            new_BCurveData.Add(m_newBCurveData);

        }
        /// <summary>
        /// 深拷贝Grid
        /// </summary>
        /// <param name="Grid"></param>
        public void m_newGridDataClone(HM_Grid Grid)
        {
            // Post-rotation grid capture: points and both counts.
            m_newGridData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < Grid.Vertices.Count; i++)
            {
                m_newGridData.Vertices.Add(new LorderiaPoint(Grid.Vertices[i].X, Grid.Vertices[i].Y));
            }
            m_newGridData.m_uID = Grid.m_uID;
            m_newGridData.NumberofCloumn = Grid.NumberofCloumn;
            m_newGridData.NumberofROW = Grid.NumberofROW;
            new_GridData.Add(m_newGridData);

        }
        /// <summary>
        /// 深拷贝Spiral
        /// </summary>
        /// <param name="Spiral"></param>
        public void m_newSpiralDataClone(HM_SpiralLine Spiral)
        {
            // Post-rotation spiral capture, with the same eight values as the old-state version.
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
        /// 深拷贝Line
        /// </summary>
        /// <param name="line"></param>
        public void m_newLineDataClone(HM_Line2D line)
        {
            // Post-rotation line capture of both ends' X and Y.
            m_newLineData.StartX = line.StartX;
            m_newLineData.StartY = line.StartY;
            m_newLineData.EndX = line.EndX;
            m_newLineData.EndY = line.EndY;
            m_newLineData.m_uID = line.m_uID;
            new_LineData.Add(m_newLineData);
        }
        /// <summary>
        /// 深拷贝Polygong
        /// </summary>
        /// <param name="polyGon"></param>
        public void m_newPolygongDataClone(HM_PolyGon2D polyGon)
        {
            // Post-rotation polygon capture into new_PolygonData.
            m_newPolygonData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < polyGon.Vertices.Count; i++)
            {
                m_newPolygonData.Vertices.Add(new LorderiaPoint(polyGon.Vertices[i].X, polyGon.Vertices[i].Y));
            }
            m_newPolygonData.m_uId = polyGon.m_uID;
            new_PolygonData.Add(m_newPolygonData);
        }
        /// <summary>
        /// 深拷贝Point
        /// </summary>
        /// <param name="point"></param>
        public void m_newPointDataClone(HM_Point2D point)
        {
            // Post-rotation point capture with its MarkTime.
            m_newPointData.Vertices = new List<LorderiaPoint>(point.Vertices.Count);
            for (int i = 0; i < point.Vertices.Count; i++)
            {
                m_newPointData.Vertices.Add(new LorderiaPoint(point.Vertices[i].X, point.Vertices[i].Y));
            }
            m_newPointData.MarkTime = point.MarkTime;
            m_newPointData.m_uID = point.m_uID;
            new_PointData.Add(m_newPointData);
        }
        /// <summary>
        /// Drops the references to the context, entity and snapshot lists before the base cleanup
        /// runs. Afterwards SetOldState, SetNewState, UnDo or ReDo would meet a null list, so this
        /// must be the last call on the instance.
        /// </summary>
        public override void ResourceDestory()
        {
            //释放行为序列
            m_lstEntities = null;
            m_arrShapeContextInfoPre = null;
            m_arrShapeContextInfoThis = null;
            old_ttfInfoList = null;
            new_ttfInfoLsit = null;
            old_PolylineData = null;
            new_PolylineData = null;
            old_combineList = null;
            new_combineList = null;
            old_groupList = null;
            new_groupList = null;
            old_LogoData = null;
            new_LogoData = null;
            old_ImageData = null;
            new_ImageData = null;
            old_BezierCurveData = null;
            new_BezierCurveData = null;
            old_BCurveData = null;
            new_BCurveData = null;
            old_GridData = null;
            new_GridData = null;
            old_SpiralData = null;
            new_SpiralData = null;
            old_LineData = null;
            new_LineData = null;
            old_PolygonData = null;
            new_PolygonData = null;
            old_PointData = null;
            new_PointData = null;
            // The base cleanup runs after this class has released its own lists.
            base.ResourceDestory();
        }

    }
}
