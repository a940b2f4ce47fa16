/*
 * Records the state of drawing layers before and after an array command and writes it back on undo
 * and redo. SetOldState walks each layer, pushes the layer's colour and mark settings onto its
 * shapes, and copies each shape's geometry or settings into per-kind lists keyed by shape ID,
 * recursing into groups and combinations. SetNewState takes a smaller after-snapshot of barcodes,
 * container polylines and hatch patterns. UnDo can first delete the shapes handed to the
 * constructor, then restores layer parameters and rewrites each shape from the old lists, while
 * ReDo replays the new snapshot. Both pass the collected layers to the view, and ResourceDestory
 * drops every list once the action is retired.
 */
using System;
using System.Collections.Generic;
using Lorderia.Framework.Shapes;
using Dradefen.Barcodes;
using System.Windows.Forms;
using Lorderia.Framework.Hatch;
using OblaTia.Interface;
using System.Drawing;
using AForge.Imaging.Filters;
using AForge.Imaging;
using DrataTix;

namespace HM_BLL_Action
{
    /// <summary>
    /// Undo/redo record for an array command. It holds three kinds of state: the layer context
    /// lists for before and after, one scratch value per shape kind that a clone method fills and
    /// then appends, and the per-kind lists those appends build up. Nothing here changes the
    /// drawing until UnDo or ReDo runs.
    /// </summary>
    [Serializable]
    class Action_Array : Action_Base
    {
        #region 数据结构
        //保存各类实体数据的小结构体
        private struct Arc2DData
        {
            /// <summary>
            /// Arc2DData keeps the centre, radius and angles of an anticlockwise arc, with m_uID as
            /// the key that UnDo compares with GetID(). m_oldArcDataColone never assigns CenterZ,
            /// so it stays at the default it got when m_oldArcData was constructed.
            /// </summary>
            public float CenterX;
            public float CenterY;
            public float CenterZ;
            /// <summary>
            /// radius is a double while the other arc measures are float; UnDo assigns it back to
            /// the arc's Radius without a cast.
            /// </summary>
            public double radius;
            public float sweepAngle;
            public float StartAngle;
            public uint m_uID;
        }

        /// <summary>
        /// Vertex copy of an HM_BCurve. SetOldState's top-level chain has no BCurve branch, so this
        /// list is filled only by the group and combination walks.
        /// </summary>
        private struct BCurveData
        {
            public List<LorderiaPoint> Vertices;
            public uint m_uID;
        }

        /// <summary>
        /// Vertex copy of a Bezier curve, rebuilt point by point by m_oldBezierDataClone and
        /// written back by clearing and refilling the curve's vertex list.
        /// </summary>
        private struct BezierCurveData
        {
            public List<LorderiaPoint> Vertices;
            public uint m_uID;
        }

        /// <summary>
        /// Circle snapshot: centre, the end point of the major axis, radius and minor/major ratio.
        /// Only the top-level chains fill and restore it; circles inside groups or combinations get
        /// no snapshot.
        /// </summary>
        private struct CircleData
        {
            /// <summary>
            /// Stored as float and assigned straight back to RatioMinorMajor during UnDo.
            /// </summary>
            public float ratioMinorMajor;
            public double radius;
            public float CenterX;
            public float CenterY;
            public float majorAxisEndPtX;
            public float majorAxisEndPtY;
            public uint m_uID;
        }

        /// <summary>
        /// Ellipse snapshot. ratioMinorMajor, MajorLength and StartAngle are held as doubles, but
        /// UnDo casts each to float when writing it back, so a round trip goes through float
        /// precision.
        /// </summary>
        private struct EllipseData
        {
            public double ratioMinorMajor;
            public float centerX;
            public float centerY;
            public float majorAxisEndPtX;
            public float majorAxisEndPtY;
            public double MajorLength;
            public double StartAngle;
            public float SweepAngle;
            public uint m_uID;
        }

        /// <summary>
        /// Grid snapshot: the vertex list plus the row and column counts. Every restore writes back
        /// both the counts and the vertices, in either order.
        /// </summary>
        private struct GridData
        {
            public List<LorderiaPoint> Vertices;
            /// <summary>
            /// Restored together with NumberofCloumn; a grid whose vertices were restored but whose
            /// counts were not would disagree with itself, so both are always copied as a pair.
            /// </summary>
            public int NumberofROW;
            public int NumberofCloumn;
            public uint m_uID;
        }

        /// <summary>
        /// Two parallel lists filled by SetNewState: entry i of HatchPatternList belongs to the
        /// shape whose ID is entry i of shapeIdLsit. A shape with three patterns therefore appears
        /// three times in shapeIdLsit.
        /// </summary>
        private struct HactchPattenNewShape
        {
            public List<Lorderia.Framework.Hatch.HatchPattern> HatchPatternList;
            public List<uint> shapeIdLsit;
        }

        /// <summary>
        /// Same parallel layout as the new-side holder, filled by SetOldState and read by UnDo,
        /// which relies on index i lining up in both lists.
        /// </summary>
        private struct HactchPattenShape
        {
            public List<Lorderia.Framework.Hatch.HatchPattern> HatchPatternList;
            public List<uint> shapeIdLsit;
        }

        /// <summary>
        /// Image snapshot. ImageDataClone holds a Bitmap.Clone() of the image, so later edits to
        /// the shape's bitmap do not reach the snapshot.
        /// </summary>
        private struct ImageData
        {
            public float CenterX;
            public float CenterY;
            public float ImageHeight;
            public float ImageWidth;
            public double ImageAngle;
            /// <summary>
            /// Cloned again on restore, so the stored copy stays unchanged and can be applied by
            /// more than one UnDo.
            /// </summary>
            public Bitmap ImageDataClone;
            public uint m_uId;
        }

        /// <summary>
        /// Line snapshot. m_oldLineDataClone fills only the X and Y of both ends, and every restore
        /// writes back only those four values; the Z fields stay at their defaults.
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
        /// Logo snapshot: a fresh list of rebuilt points plus the ID used for matching.
        /// </summary>
        private struct LogoData
        {
            public List<LorderiaPoint> Vertices;
            public uint m_uId;
        }

        /// <summary>
        /// Point snapshot: the vertex list together with MarkTime, both written back when the ID
        /// matches.
        /// </summary>
        private struct PointData
        {
            public List<LorderiaPoint> Vertices;
            public float MarkTime;
            public uint m_uID;
        }

        /// <summary>
        /// Old-side polyline snapshot. newPolylineData further down has the same layout but feeds
        /// ReDo instead of UnDo.
        /// </summary>
        private struct PolyLineData
        {
            public List<LorderiaPoint> Vertices;
            public uint m_uId;
        }

        /// <summary>
        /// Polygon snapshot, captured at top level and inside both lists of groups and
        /// combinations.
        /// </summary>
        public struct PolygongData
        {
            public List<LorderiaPoint> Vertices;
            public uint m_uId;
        }

        /// <summary>
        /// Rectangle snapshot. Angle is captured, but UnDo writes back only the vertex list.
        /// </summary>
        public struct RectangleData
        {
            public List<LorderiaPoint> Vertices;
            public uint m_uId;
            public double Angle;
        }

        /// <summary>
        /// Spiral snapshot. m_oldSpiralDataClone does not assign CenterZ or twopi, and the restores
        /// write back only the fields it does assign.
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

        /// <summary>
        /// Same fields as Arc2DData, kept in a list of its own so clockwise arcs are matched only
        /// against clockwise snapshots and anticlockwise ones only against theirs.
        /// </summary>
        private struct clockwiseArcData
        {
            public float CenterX;
            public float CenterY;
            public float CenterZ;
            public double radius;
            public float sweepAngle;
            public float StartAngle;
            public uint m_uID;
        }

        /// <summary>
        /// After-state polyline copy filled by SetNewState for polylines found directly in a
        /// container's CircleList; ReDo reads it.
        /// </summary>
        private struct newPolylineData
        {
            public List<LorderiaPoint> Vertices;
            public uint m_uId;
        }
        #endregion

        #region 成员变量
        //支持条码
        List<structLayerContextInfo2> m_arrShapeContextInfoPre = new List<structLayerContextInfo2>();

        /// <summary>
        /// Layer contexts taken by SetNewState and replayed by ReDo, paired with
        /// m_arrShapeContextInfoPre, which SetOldState fills for UnDo. Neither setter clears its
        /// list, so a second call appends another entry for each layer and the replay then visits
        /// that layer twice.
        /// </summary>
        List<structLayerContextInfo2> m_arrShapeContextInfoThis = new List<structLayerContextInfo2>();

        /// <summary>
        /// Emptied at the start of every UnDo and ReDo and filled with the layers of the context
        /// list being replayed, then passed to the view in one call.
        /// </summary>
        List<LorderiaLayer> m_lstLayers = new List<LorderiaLayer>(); // for Undo

        /// <summary>
        /// References to the shapes given to the constructor. UnDo uses only their IDs, to find and
        /// remove matching shapes from the core layers.
        /// </summary>
        List<LorderiaShape> m_listShapes = new List<LorderiaShape>();

        /// <summary>
        /// Scratch values for the barcode clones. Each clone assigns fields of one of these and
        /// appends it to the matching list; any field a clone does not assign keeps what the
        /// scratch held before.
        /// </summary>
        private Dradefen.Barcodes.EncodeData m_oldData = new EncodeData();
        private Dradefen.Barcodes.EncodeData m_newData = new EncodeData();
        /// <summary>
        /// Ecode_OldData is read by UnDo, processGroup and processCombine; Ecode_NewData is read
        /// only by ReDo.
        /// </summary>
        private List<Dradefen.Barcodes.EncodeData> Ecode_OldData = new List<EncodeData>();
        private List<Dradefen.Barcodes.EncodeData> Ecode_NewData = new List<EncodeData>();


        //字符阵列部分
        public OblaTia.Interface.TTF_Info old_ttfInfo = new OblaTia.Interface.TTF_Info();
        /// <summary>
        /// Scratch value for m_newDataTextClone, the after-state counterpart of old_ttfInfo.
        /// </summary>
        public OblaTia.Interface.TTF_Info new_ttfInfo = new OblaTia.Interface.TTF_Info();

        /// <summary>
        /// Entries here are matched by shapeId together with fontType, so both must be set by the
        /// text clone for a restore to find them.
        /// </summary>
        private List<OblaTia.Interface.TTF_Info> old_ttfInfoList = new List<OblaTia.Interface.TTF_Info>();
        private List<OblaTia.Interface.TTF_Info> new_ttfInfoLsit = new List<OblaTia.Interface.TTF_Info>();


        //图片阵列部分
        private ImageData m_oldImageData = new ImageData();
        /// <summary>
        /// Each old_ list holds one entry per captured shape in walk order; the restores scan the
        /// whole list for entries whose ID matches the shape at hand.
        /// </summary>
        private List<ImageData> old_ImageData = new List<ImageData>();

        private LogoData m_oldLogoData = new LogoData();
        private List<LogoData> old_LogoData = new List<LogoData>();

        //方形阵列部分
        private RectangleData m_oldRectangleData = new RectangleData();
        private List<RectangleData> old_RectangleData = new List<RectangleData>();

        //多边形阵列部分
        private PolygongData m_oldPolygonData = new PolygongData();
        private List<PolygongData> old_PolygonData = new List<PolygongData>();

        //多义线阵列部分
        private PolyLineData m_oldoPolylineData = new PolyLineData();
        private List<PolyLineData> old_PolylineData = new List<PolyLineData>();


        //贝赛尔曲线阵列部分
        private BezierCurveData m_oldBezierCurveData = new BezierCurveData();
        private List<BezierCurveData> old_BezierCurveData = new List<BezierCurveData>();

        //B样条曲线阵列
        private BCurveData m_oldBCurveData = new BCurveData();
        private List<BCurveData> old_BCurveData = new List<BCurveData>();


        //网格实体阵列部分
        private GridData m_oldGridData = new GridData();
        private List<GridData> old_GridData = new List<GridData>();

        //螺旋实体阵列部分
        private SpiralData m_oldSpiralData = new SpiralData();
        private List<SpiralData> old_SpiralData = new List<SpiralData>();

        //点阵列
        private PointData m_oldPointData = new PointData();
        private List<PointData> old_PointData = new List<PointData>();

        //直线阵列
        private LineData m_oldLineData = new LineData();
        private List<LineData> old_LineData = new List<LineData>();

        //圆形的阵列
        private CircleData m_oldCircleData = new CircleData();
        private List<CircleData> old_CircleData = new List<CircleData>();

        //圆弧用抽象类处理的阵列
        private Arc2DData m_oldArcData = new Arc2DData();
        /// <summary>
        /// Anticlockwise arcs only; clockwise arcs go to old_clockwiseArc below.
        /// </summary>
        private List<Arc2DData> old_ArcData=new List<Arc2DData>();

        //圆弧顺时针阵列
        private clockwiseArcData m_oldclockwiseArc=new clockwiseArcData();
        private List<clockwiseArcData> old_clockwiseArc=new List<clockwiseArcData>();


        //新增椭圆阵列
        private EllipseData m_oldEllipseData = new EllipseData();
        private List<EllipseData> old_EllipseData = new List<EllipseData>();
       
        /// <summary>
        /// Scratch and list for after-state polylines; only the five-vertex entries are used by
        /// ReDo.
        /// </summary>
        private newPolylineData m_newPolylineData = new newPolylineData();
        private List<newPolylineData> new_PolylineData = new List<newPolylineData>();
        System.Collections.ArrayList VerticesAray = new System.Collections.ArrayList();

        /// <summary>
        /// hatchShape is refilled by SetOldState for UnDo; new_hatchShape is refilled by
        /// SetNewState.
        /// </summary>
        private HactchPattenShape hatchShape = new HactchPattenShape();
        private HactchPattenNewShape new_hatchShape = new HactchPattenNewShape();
        #endregion

        /// <summary>
        /// The references are copied into a fresh list, so later changes to the caller's list do
        /// not change which shapes UnDo removes. The shapes themselves are shared with the caller,
        /// not cloned.
        /// </summary>
        public Action_Array(List<LorderiaShape> _listShapes)
        {
            foreach (LorderiaShape shape in _listShapes)
            {
                m_listShapes.Add(shape);
            }
        }

        /// <summary>
        /// Must run before the array command changes anything, since UnDo can only write back what
        /// this captured. For each layer it stores the layer and its parameter object, then sends
        /// every shape to a clone method chosen by ShapeType or by the GetPropertyType() string.
        /// </summary>
        public void SetOldState(List<LorderiaLayer> arrLayer)
        {
            // Only the old-side lists are reset here; m_arrShapeContextInfoPre is not, so entries
            // from an earlier call remain and UnDo replays them too.
            Ecode_OldData.Clear();
            old_ttfInfoList.Clear();

            //填充的阵列数据保存
            hatchShape.HatchPatternList = new List<Lorderia.Framework.Hatch.HatchPattern>();
            hatchShape.HatchPatternList.Clear();
            hatchShape.shapeIdLsit = new List<uint>();
            hatchShape.shapeIdLsit.Clear();

            //初始化为两位的数组空间（缺少这部的时候导致阵列清除掉后运算还原时出现数组没有。
            old_ttfInfo.balanceDot = new int[2];
            old_ttfInfo.boundDot = new int[4];

            old_ImageData.Clear();
            old_LogoData.Clear();
            old_RectangleData.Clear();
            old_PolygonData.Clear();
            old_PolylineData.Clear();
            old_BezierCurveData.Clear();
            old_BCurveData.Clear();
            old_GridData.Clear();
            old_SpiralData.Clear();
            old_PointData.Clear();
            old_LineData.Clear();
            old_CircleData.Clear();
            old_ArcData.Clear();
            old_clockwiseArc.Clear();
            old_EllipseData.Clear();

            // One context entry is built per layer, in the order the caller's list gives them.
            for (int i = 0; i < arrLayer.Count; i++)
            {
                structLayerContextInfo2 shapeLayerInfo = new structLayerContextInfo2();
                shapeLayerInfo.m_layer = arrLayer[i];
                // The layer's parameter object is kept next to the layer; UnDo passes it back
                // through HM_SetObjectParam before it touches any shape.
                shapeLayerInfo.m_para = shapeLayerInfo.m_layer.HM_GetObjectParam();

                foreach (LorderiaShape shape in shapeLayerInfo.m_layer.shapeList)
                {
                    // These assignments change the live shapes before anything is captured:
                    // colour, mark parameters, layer ID and layer name are made to match the
                    // containing layer, and m_bUseParentSetting is set to true.
                    shape.ColorRGB = shapeLayerInfo.m_layer.ColorRGB;
                    shape.setParameters(shapeLayerInfo.m_layer.MarkParameters);
                    shape.MarkParameter.m_bUseParentSetting = true;
                    shape.MarkParameter.m_bUseProfileSetting = shapeLayerInfo.m_layer.MarkParameters.m_bUseProfileSetting;
                    shape.LayerID = shapeLayerInfo.m_layer.LayerID;
                    shape.LayerName = shapeLayerInfo.m_layer.LayerName;
                    // Barcode, text, image and logo are tested by ShapeType first; geometry falls
                    // back to the GetPropertyType() string, and containers are tested last. Only
                    // the first matching branch runs. A shape that matches no branch gets no
                    // snapshot of its own.
                    if (shape.ShapeType == LorderiaShapeType.Barcode)
                    {
                        m_oldDataDeepClone((HM_Barcode)shape);
                    }
                    else if (shape.ShapeType == LorderiaShapeType.Text)
                    {
                        m_oldDataTextClone((HM_Text2D)shape);  //文本的克隆函数
                    }
                    else if (shape.ShapeType == LorderiaShapeType.Image)
                    {
                        m_oldDataImageClone((HM_Image)shape);
                    }
                    else if (shape.ShapeType == LorderiaShapeType.Logo)
                    {
                        m_oldLogoDataClone((HM_Logo)shape);
                    }
                    else if (shape.GetPropertyType() == "Rectangle")
                    {
                        m_oldRectangleDataClone((HM_Rectangle2D)shape);
                    }
                    else if (shape.GetPropertyType() == "PolyGon")
                    {
                        m_oldPolygongDataClone((HM_PolyGon2D)shape);
                    }
                    else if (shape.GetPropertyType() == "PolyLine")
                    {
                        m_oldPolylineDataClone((HM_PolyLine2D)shape);
                    }
                    else if (shape.GetPropertyType() == "BezierCurve")
                    {
                        m_oldBezierDataClone((HM_BezierCurve2D)shape);
                    }
                    else if (shape.GetPropertyType() == "Grid")
                    {
                        m_oldGridDataClone((HM_Grid)shape);
                    }
                    else if (shape.GetPropertyType() == "Spiral")
                    {
                        m_oldSpiralDataClone((HM_SpiralLine)shape);
                    }
                    else if (shape.GetPropertyType() == "Point")
                    {
                        m_oldPointDataClone((HM_Point2D)shape);
                    }
                    else if (shape.GetPropertyType() == "Line")
                    {
                        m_oldLineDataClone((HM_Line2D)shape);
                    }
                    else if (shape.GetPropertyType() == "Circle")
                    {
                        m_oldCircleDataClone((HM_Circle2D)shape);
                    }
                        //逆时针、顺时针圆弧阵列
                    else if (shape.GetPropertyType() == "AnticlockwiseArc")
                    {
                        m_oldArcDataColone((HM_Arc2D)shape);
                    }
                    else if (shape.GetPropertyType() == "ClockwiseArc")
                    {
                        m_oldclockwiseArcClone((HM_clockwiseArc2D)shape);
                    }
                    else if (shape.GetPropertyType() == "Ellipse")
                    {
                        m_oldEllipseDataClone((HM_Ellipse2D)shape);
                    }
                    else if (shape.ShapeType == LorderiaShapeType.Group)
                    {
                        // Containers are walked recursively, and all nested members land in the
                        // same flat lists as top-level shapes, keyed only by their own IDs.
                        old_processGroup((HM_Group)shape);
                    }
                    else if (shape.ShapeType == LorderiaShapeType.Combina)
                    {
                        old_processCombine((HM_Combina)shape);
                    }

                    // Patterns are taken only from the top-level shape itself; patterns on members
                    // inside a group or combination are not collected. Each pattern adds one entry
                    // to both parallel lists, keeping their indices aligned.
                    if (shape.hatchPatternList.Count > 0)                                          //判断实体有没有阵列
                    {
                        for (int t = 0; t < shape.hatchPatternList.Count; t++)
                        {
                            hatchShape.HatchPatternList.Add(shape.hatchPatternList[t]);             //保存原始阵列实体的所有阵列属性
                            hatchShape.shapeIdLsit.Add(shape.m_uID); 
                        }
                    }
                }

                // Added after its shapes are processed; UnDo replays the entries in this order.
                m_arrShapeContextInfoPre.Add(shapeLayerInfo);
            }
        }

        /// <summary>
        /// Captures the members of a group. CircleList members are checked only for polygon,
        /// polyline and nested containers; OtherList members for barcode, text, image, logo and
        /// most geometry kinds including BCurve. Rectangles, circles, arcs and ellipses inside a
        /// group get no snapshot.
        /// </summary>
        private void old_processGroup(HM_Group aGroup)
        {
            // CircleList is walked before OtherList; the order decides only the order of entries
            // in the lists, since restores look entries up by ID.
            foreach (LorderiaShape shape in aGroup.CircleList)
            {
                LorderiaShape aShape = shape;
                if (aShape.GetPropertyType() == "PolyGon")
                {
                    m_oldPolygongDataClone((HM_PolyGon2D)aShape);
                }
                else if (aShape.GetPropertyType() == "PolyLine")
                {
                    m_oldPolylineDataClone((HM_PolyLine2D)aShape);
                }
                else if (aShape.ShapeType == LorderiaShapeType.Group)
                {
                    old_processGroup((HM_Group)aShape);
                }
                else if (aShape.ShapeType == LorderiaShapeType.Combina)
                {
                    old_processCombine((HM_Combina)aShape);
                }
            }

            // OtherList uses the same clone methods as the top level, so a member captured here is
            // restored by processGroup through the same per-kind list.
            foreach (LorderiaShape shape in aGroup.OtherList)
            {
                LorderiaShape aShape = shape;
                if (aShape.ShapeType == LorderiaShapeType.Barcode)
                {
                    m_oldDataDeepClone((HM_Barcode)aShape);
                }
                else if (aShape.ShapeType == LorderiaShapeType.Text)  //字符串实体部分
                {
                    m_oldDataTextClone((HM_Text2D)aShape);
                }
                else if (aShape.ShapeType == LorderiaShapeType.Image)
                {
                    m_oldDataImageClone((HM_Image)aShape);
                }
                else if (aShape.ShapeType == LorderiaShapeType.Logo)
                {
                    m_oldLogoDataClone((HM_Logo)aShape);
                }
                else if (aShape.GetPropertyType() == "PolyLine")
                {
                    m_oldPolylineDataClone((HM_PolyLine2D)aShape);
                }
                else if (aShape.GetPropertyType() == "BezierCurve")
                {
                    m_oldBezierDataClone((HM_BezierCurve2D)aShape);
                }
                else if (aShape.GetPropertyType() == "BCurve")
                {
                    m_oldBCurveDataClone((HM_BCurve)aShape);
                }
                else if (aShape.GetPropertyType() == "Grid")
                {
                    m_oldGridDataClone((HM_Grid)aShape);
                }
                else if (aShape.GetPropertyType() == "Spiral")
                {
                    m_oldSpiralDataClone((HM_SpiralLine)aShape);
                }
                else if (aShape.GetPropertyType() == "Point")
                {
                    m_oldPointDataClone((HM_Point2D)aShape);
                }
                else if (aShape.GetPropertyType() == "Line")
                {
                    m_oldLineDataClone((HM_Line2D)aShape);
                }
                else if (aShape.GetPropertyType() == "PolyGon")
                {
                    m_oldPolygongDataClone((HM_PolyGon2D)aShape);
                }
                else if (aShape.ShapeType == LorderiaShapeType.Group)
                {
                    old_processGroup((HM_Group)aShape);
                }
                else if (aShape.ShapeType == LorderiaShapeType.Combina)
                {
                    old_processCombine((HM_Combina)aShape);
                }
            }
        }

        /// <summary>
        /// Same capture as old_processGroup, applied to a combination; the container branches are
        /// tested combination first. Both walks call each other, so containers nested in either
        /// order are captured at any depth.
        /// </summary>
        private void old_processCombine(HM_Combina aCombine)
        {
            // As in groups, CircleList members are captured only if they are polygons, polylines
            // or containers.
            foreach (LorderiaShape shape in aCombine.CircleList)
            {
                LorderiaShape aShape = shape;
                if (aShape.GetPropertyType() == "PolyGon")
                {
                    m_oldPolygongDataClone((HM_PolyGon2D)aShape);
                }
                else if (aShape.GetPropertyType() == "PolyLine")
                {
                    m_oldPolylineDataClone((HM_PolyLine2D)aShape);
                }
                else if (aShape.ShapeType == LorderiaShapeType.Combina)
                {
                    old_processCombine((HM_Combina)aShape);
                }
                else if (aShape.ShapeType == LorderiaShapeType.Group)
                {
                    old_processGroup((HM_Group)aShape);
                }
            }

            // Member kinds handled here match old_processGroup's OtherList branch, including
            // BCurve.
            foreach (LorderiaShape shape in aCombine.OtherList)
            {
                LorderiaShape aShape = shape;
                if (aShape.ShapeType == LorderiaShapeType.Barcode)
                {
                    m_oldDataDeepClone((HM_Barcode)aShape);
                }
                else if (aShape.ShapeType == LorderiaShapeType.Text)
                {
                    m_oldDataTextClone((HM_Text2D)aShape);
                }
                else if (aShape.ShapeType == LorderiaShapeType.Image)
                {
                    m_oldDataImageClone((HM_Image)aShape);
                }
                else if (aShape.ShapeType == LorderiaShapeType.Logo)
                {
                    m_oldLogoDataClone((HM_Logo)aShape);
                }
                else if (aShape.GetPropertyType() == "PolyLine")
                {
                    m_oldPolylineDataClone((HM_PolyLine2D)aShape);
                }
                else if (aShape.GetPropertyType() == "BezierCurve")
                {
                    m_oldBezierDataClone((HM_BezierCurve2D)aShape);
                }
                else if (aShape.GetPropertyType() == "BCurve")
                {
                    m_oldBCurveDataClone((HM_BCurve)aShape);
                }
                else if (aShape.GetPropertyType() == "Grid")
                {
                    m_oldGridDataClone((HM_Grid)aShape);
                }
                else if (aShape.GetPropertyType() == "Spiral")
                {
                    m_oldSpiralDataClone((HM_SpiralLine)aShape);
                }
                else if (aShape.GetPropertyType() == "Point")
                {
                    m_oldPointDataClone((HM_Point2D)aShape);
                }
                else if (aShape.GetPropertyType() == "Line")
                {
                    m_oldLineDataClone((HM_Line2D)aShape);
                }
                else if (aShape.GetPropertyType() == "PolyGon")
                {
                    m_oldPolygongDataClone((HM_PolyGon2D)aShape);
                }
                else if (aShape.ShapeType == LorderiaShapeType.Combina)
                {
                    old_processCombine((HM_Combina)aShape);
                }
                else if (aShape.ShapeType == LorderiaShapeType.Group)
                {
                    old_processGroup((HM_Group)aShape);
                }
            }
        }

        /// <summary>
        /// 处理组实体的阵列，重新赋值old
        /// </summary>
        /// <param name="aGroup"></param>
        private void processGroup(HM_Group aGroup)
        {
            // Restore pass for a group, the counterpart of old_processGroup. Each member is
            // matched against its kind's old list by ID; in this loop the first match is written
            // back and break ends the scan. Members with no entry keep their current values.
            foreach (LorderiaShape shape in aGroup.OtherList)
            {
                LorderiaShape aShape = shape;
                if (aShape.ShapeType == LorderiaShapeType.Barcode)
                {
                    HM_Barcode BarcodeShape = (HM_Barcode)aShape;
                    for (int i = 0; i < Ecode_OldData.Count; i++)
                    {
                        // The barcode's own LayerID is compared with the saved LayerId, then type
                        // and shape ID. A barcode whose bcType differs from the captured one finds
                        // no entry and is left as it is.
                        if (BarcodeShape.LayerID == Ecode_OldData[i].LayerId)
                        {
                            if (Ecode_OldData[i].bcType == BarcodeShape.GetEncodeData().bcType && Ecode_OldData[i].ShapeId == BarcodeShape.GetID())
                            {
                                // Location and angle are set apart from SetEncodeData because the
                                // clone took them from the shape rather than from its encode data;
                                // CreateBarcode runs only after all of them are in place.
                                BarcodeShape.SetEncodeData(Ecode_OldData[i]);
                                BarcodeShape.LocationX = Ecode_OldData[i].LocationX;
                                BarcodeShape.LocationY = Ecode_OldData[i].LocationY;
                                BarcodeShape.Angle = Ecode_OldData[i].Angle;
                                BarcodeShape.CreateBarcode();
                                break;
                            }
                        }
                    }


                }
                else if (aShape.ShapeType == LorderiaShapeType.Text)
               {

                  // Text is restored in two steps: entity geometry first, then the TTF info and a
                  // rebuild through HM_TTF.
                  HM_Text2D textEntity=(HM_Text2D)aShape;
                  for(int i=0;i<old_ttfInfoList.Count;i++)
                  {
                      // Matching needs both shapeId and fontType, so a text whose font type
                      // changed after capture is not restored.
                      if ((old_ttfInfoList[i].shapeId == textEntity.GetID())&&(old_ttfInfoList[i].fontType==textEntity.getTTFInfo().fontType))
                      {
                          textEntity.Width = old_ttfInfoList[i].Width;
                          textEntity.Hight = old_ttfInfoList[i].Height;
                          textEntity.X = old_ttfInfoList[i].X;
                          textEntity.Y = old_ttfInfoList[i].Y;
                          textEntity.Angle = old_ttfInfoList[i].Angle;//点击撤销，确保方向与原始的实体一致

                          // The TTF info is set before the rebuild so Do_TTF_Hatch works from the
                          // restored settings; it receives the saved strEdit at the just restored
                          // X and Y, and the ref argument lets it update the entity.
                          textEntity.setTTFInfo(old_ttfInfoList[i]);
                              HM_TTF ttf = new HM_TTF(m_view);
                              ttf.Do_TTF_Hatch(ref textEntity, old_ttfInfoList[i].strEdit, (float)(textEntity.X), (float)(textEntity.Y));
                          break;
                      }
                  }
                      
                }
                else if (aShape.ShapeType == LorderiaShapeType.Image)
                {
                    HM_Image ImageShape=(HM_Image)aShape;
                   for(int i=0;i<old_ImageData.Count;i++)
                   {
                       if (old_ImageData[i].m_uId == ImageShape.GetID())
                       {
                           ImageShape.ImageHeight = old_ImageData[i].ImageHeight;
                           ImageShape.ImageWidth = old_ImageData[i].ImageWidth;
                           ImageShape.Location.X = old_ImageData[i].CenterX;
                           ImageShape.Location.Y = old_ImageData[i].CenterY;
                           ImageShape.ImageAngle = (float)old_ImageData[i].ImageAngle;
                           // The stored bitmap is cloned again on restore, so the snapshot stays
                           // intact if UnDo runs again after a ReDo.
                           ImageShape.ImageData = (Bitmap)old_ImageData[i].ImageDataClone.Clone();
                           break;
                       }
                   }

                }
                else if (aShape.ShapeType == LorderiaShapeType.Logo)
                {
                    HM_Logo LogoShape=(HM_Logo)aShape;
                    for(int i=0;i<old_LogoData.Count;i++)
                    {
                        if (old_LogoData[i].m_uId == LogoShape.GetID())
                        {
                            // The logo gets a new vertex list instead of having its list cleared,
                            // unlike the other kinds; any other holder of the old list object
                            // keeps the old points.
                            LogoShape.Vertices = new List<LorderiaPoint>();
                            for (int j = 0; j < old_LogoData[i].Vertices.Count; j++)
                            {
                                LogoShape.Vertices.Add(
                                new LorderiaPoint(old_LogoData[i].Vertices[j].X, old_LogoData[i].Vertices[j].Y));
                            }
                            break;
                        }
                    }
                }
                else if (aShape.GetPropertyType() == "PolyLine")
                {
                    HM_PolyLine2D PolylineShape = (HM_PolyLine2D)aShape;
                    for (int i = 0; i < old_PolylineData.Count; i++)
                    {
                        if (old_PolylineData[i].m_uId == PolylineShape.GetID())
                        {
                            // The polyline keeps its own list object, which is cleared and
                            // refilled with new points built from the saved X and Y.
                            PolylineShape.Vertices.Clear();
                            for (int j = 0; j < old_PolylineData[i].Vertices.Count; j++)
                            {
                                PolylineShape.Vertices.Add(
                                new LorderiaPoint(old_PolylineData[i].Vertices[j].X, old_PolylineData[i].Vertices[j].Y));
                            }
                            break;
                        }
                    }
                }
                else if (aShape.GetPropertyType() == "BezierCurve")
                {
                    HM_BezierCurve2D bezierCurveEntity = (HM_BezierCurve2D)aShape;
                    for (int i = 0; i < old_BezierCurveData.Count; i++)
                    {
                        if (old_BezierCurveData[i].m_uID == bezierCurveEntity.GetID())
                        {
                            bezierCurveEntity.Vertices.Clear();
                            for (int j = 0; j < old_BezierCurveData[i].Vertices.Count; j++)
                            {
                                bezierCurveEntity.Vertices.Add(
                                new LorderiaPoint(old_BezierCurveData[i].Vertices[j].X, old_BezierCurveData[i].Vertices[j].Y));
                            }
                            break;
                        }
                    }
                }
                else if (aShape.GetPropertyType() == "BCurve")
                {
                    HM_BCurve BCurve = (HM_BCurve)aShape;
                    for (int i = 0; i < old_BCurveData.Count; i++)
                    {
                        if (old_BCurveData[i].m_uID == BCurve.GetID())
                        {
                            BCurve.Vertices.Clear();
                            for (int j = 0; j < old_BCurveData[i].Vertices.Count; j++)
                            {
                                BCurve.Vertices.Add(
                                new LorderiaPoint(old_BCurveData[i].Vertices[j].X, old_BCurveData[i].Vertices[j].Y));
                            }
                            break;
                        }
                    }
                }
                else if (aShape.GetPropertyType() == "Grid")
                {
                    // Grid vertices are restored first and the row and column counts after them,
                    // within the same match.
                    HM_Grid hm_Grid = (HM_Grid)aShape;
                    for (int i = 0; i < old_GridData.Count; i++)
                    {
                        if (old_GridData[i].m_uID == hm_Grid.GetID())
                        {
                            hm_Grid.Vertices.Clear();
                            for (int j = 0; j < old_GridData[i].Vertices.Count; j++)
                            {
                                hm_Grid.Vertices.Add(
                                new LorderiaPoint(old_GridData[i].Vertices[j].X, old_GridData[i].Vertices[j].Y));
                            }
                            hm_Grid.NumberofCloumn = old_GridData[i].NumberofCloumn;
                            hm_Grid.NumberofROW = old_GridData[i].NumberofROW;
                            break;
                        }
                    }
                }
                else if (aShape.GetPropertyType() == "Spiral")
                {
                    HM_SpiralLine spiralShape = (HM_SpiralLine)aShape;
                    for (int i = 0; i < old_SpiralData.Count; i++)
                    {
                        if (old_SpiralData[i].m_uID == spiralShape.GetID())
                        {
                            // Only the fields that m_oldSpiralDataClone captures are written back;
                            // CenterZ and twopi play no part.
                            spiralShape.CenterX = old_SpiralData[i].CenterX;
                            spiralShape.CenterY = old_SpiralData[i].CenterY;
                            spiralShape.circleNum = old_SpiralData[i].circleNum;
                            spiralShape.InnerRadius = old_SpiralData[i].InnerRadius;
                            spiralShape.Radius = old_SpiralData[i].Radius;
                            spiralShape.Pitch = old_SpiralData[i].Pitch;
                            spiralShape.DrawFlag = old_SpiralData[i].DrawFlag;
                            spiralShape.SpiralAngle = old_SpiralData[i].SpiralAngle;
                            break;
                        }
                    }
                }
                else if (aShape.GetPropertyType() == "Point")
                {
                    HM_Point2D pointEntity = (HM_Point2D)aShape;
                    for (int i = 0; i < old_PointData.Count; i++)
                    {
                        if (old_PointData[i].m_uID == pointEntity.GetID())
                        {
                            pointEntity.Vertices.Clear();
                            for (int j = 0; j < old_PointData[i].Vertices.Count; j++)
                            {
                                pointEntity.Vertices.Add(
                                new LorderiaPoint(old_PointData[i].Vertices[j].X, old_PointData[i].Vertices[j].Y));
                            }
                            // MarkTime is restored along with the vertices, so both come from the
                            // same snapshot entry.
                            pointEntity.MarkTime = old_PointData[i].MarkTime;
                            break;
                        }
                    }
                }
                else if (aShape.GetPropertyType() == "Line")
                {
                    HM_Line2D LineEntity = (HM_Line2D)aShape;
                    for (int i = 0; i < old_LineData.Count; i++)
                    {
                        if (old_LineData[i].m_uID == LineEntity.GetID())
                        {
                            // Only the X and Y of both ends are written; the line's Z values are
                            // left as they are.
                            LineEntity.StartX = old_LineData[i].StartX;
                            LineEntity.StartY = old_LineData[i].StartY;
                            LineEntity.EndX = old_LineData[i].EndX;
                            LineEntity.EndY = old_LineData[i].EndY;
                            break;
                        }
                    }
                }
                else if (aShape.GetPropertyType() == "PolyGon")
                {
                    HM_PolyGon2D PolyGonEntity = (HM_PolyGon2D)aShape;
                    for (int i = 0; i < old_PolygonData.Count; i++)
                    {
                        if (old_PolygonData[i].m_uId == PolyGonEntity.GetID())
                        {
                            PolyGonEntity.Vertices.Clear();
                            for (int j = 0; j < old_PolygonData[i].Vertices.Count; j++)
                            {
                                PolyGonEntity.Vertices.Add(
                                new LorderiaPoint(old_PolygonData[i].Vertices[j].X, old_PolygonData[i].Vertices[j].Y));
                            }
                            break;
                        }
                    }
                }
                else if (aShape.ShapeType == LorderiaShapeType.Group)
                {
                    processGroup((HM_Group)aShape);
                }
                else if (aShape.ShapeType == LorderiaShapeType.Combina)
                {
                    processCombine((HM_Combina)aShape);
                }
            }

            // In CircleList only polygons and polylines are restored, and these two loops have no
            // break, so if several entries shared an ID each would be applied and the last would
            // decide the result.
            foreach (LorderiaShape shape in aGroup.CircleList)
            {
                LorderiaShape aShape = shape;
                if (aShape.GetPropertyType() == "PolyGon")     //组实体圆实体里面的多边形和多义线
                {
                    HM_PolyGon2D PolyGonEntity = (HM_PolyGon2D)aShape;
                    for (int i = 0; i < old_PolygonData.Count; i++)
                    {
                        if (old_PolygonData[i].m_uId == PolyGonEntity.GetID())
                        {
                            PolyGonEntity.Vertices.Clear();
                            for (int j = 0; j < old_PolygonData[i].Vertices.Count; j++)
                            {
                                PolyGonEntity.Vertices.Add(
                                new LorderiaPoint(old_PolygonData[i].Vertices[j].X, old_PolygonData[i].Vertices[j].Y));
                            }
                        }
                    }
                }
                else if (aShape.GetPropertyType() == "PolyLine")
                {
                    HM_PolyLine2D PolylineShape = (HM_PolyLine2D)aShape;
                    for (int i = 0; i < old_PolylineData.Count; i++)
                    {
                        if (old_PolylineData[i].m_uId == PolylineShape.GetID())
                        {
                            PolylineShape.Vertices.Clear();
                            for (int j = 0; j < old_PolylineData[i].Vertices.Count; j++)
                            {
                                PolylineShape.Vertices.Add(
                                new LorderiaPoint(old_PolylineData[i].Vertices[j].X, old_PolylineData[i].Vertices[j].Y));
                            }
                        }
                    }
                }
                // This is a separate if, not part of the chain above, so nested containers in
                // CircleList are still recursed into.
                if (aShape.ShapeType == LorderiaShapeType.Group)
                {
                    processGroup((HM_Group)aShape);
                }
                else if (aShape.ShapeType == LorderiaShapeType.Combina)
                {
                    processCombine((HM_Combina)aShape);
                }
            }
        }

        /// <summary>
        /// 处理组合实体的阵列，还原数据
        /// </summary>
        /// <param name="aCombine"></param>
        private void processCombine(HM_Combina aCombine)
        {
            // Restore pass for a combination, mirroring processGroup. Apart from barcodes, which
            // stop at the first match, these branches have no break: every entry with a matching
            // ID is applied in turn and the last one decides the final state.
            foreach (LorderiaShape shape in aCombine.OtherList)
            {
                LorderiaShape aShape = shape;
                if (aShape.ShapeType == LorderiaShapeType.Barcode)
                {
                    HM_Barcode BarcodeShape = (HM_Barcode)aShape;
                    for (int i = 0; i < Ecode_OldData.Count; i++)
                    {
                        if (BarcodeShape.LayerID == Ecode_OldData[i].LayerId)
                        {
                            // Same three-part match as in processGroup: layer, barcode type, then
                            // shape ID.
                            if (Ecode_OldData[i].bcType == BarcodeShape.GetEncodeData().bcType && Ecode_OldData[i].ShapeId == BarcodeShape.GetID())
                            {
                                BarcodeShape.SetEncodeData(Ecode_OldData[i]);
                                BarcodeShape.LocationX = Ecode_OldData[i].LocationX;
                                BarcodeShape.LocationY = Ecode_OldData[i].LocationY;
                                BarcodeShape.Angle = Ecode_OldData[i].Angle;
                                BarcodeShape.CreateBarcode();
                                break;
                            }
                        }
                    }
                }
                else if (aShape.ShapeType == LorderiaShapeType.Text)
                {

                    HM_Text2D textEntity = (HM_Text2D)aShape;
                    for (int i = 0; i < old_ttfInfoList.Count; i++)
                    {
                        // Without a break, each matching entry runs Do_TTF_Hatch again, so the
                        // text is rebuilt once per match.
                        if ((old_ttfInfoList[i].shapeId == textEntity.GetID()) && (old_ttfInfoList[i].fontType == textEntity.getTTFInfo().fontType))
                        {
                            textEntity.Width = old_ttfInfoList[i].Width;
                            textEntity.Hight = old_ttfInfoList[i].Height;
                            textEntity.X = old_ttfInfoList[i].X;
                            textEntity.Y = old_ttfInfoList[i].Y;
                            textEntity.Angle = old_ttfInfoList[i].Angle;//点击撤销，确保方向与原始的实体一致
                            textEntity.setTTFInfo(old_ttfInfoList[i]);
                            HM_TTF ttf = new HM_TTF(m_view);
                            ttf.Do_TTF_Hatch(ref textEntity, old_ttfInfoList[i].strEdit, (float)(textEntity.X), (float)(textEntity.Y));
                        }
                    }

                }
                else if (aShape.ShapeType == LorderiaShapeType.Image)
                {
                    HM_Image ImageShape = (HM_Image)aShape;
                    for (int i = 0; i < old_ImageData.Count; i++)
                    {
                        if (old_ImageData[i].m_uId == ImageShape.GetID())
                        {
                            ImageShape.ImageHeight = old_ImageData[i].ImageHeight;
                            ImageShape.ImageWidth = old_ImageData[i].ImageWidth;
                            ImageShape.Location.X = old_ImageData[i].CenterX;
                            ImageShape.Location.Y = old_ImageData[i].CenterY;
                            ImageShape.ImageAngle = (float)old_ImageData[i].ImageAngle;
                            // Each matching entry replaces the image with a fresh clone of its
                            // stored bitmap.
                            ImageShape.ImageData = (Bitmap)old_ImageData[i].ImageDataClone.Clone();
                          
                        }
                    }

                }
                else if (aShape.ShapeType == LorderiaShapeType.Logo)
                {
                    HM_Logo LogoShape = (HM_Logo)aShape;
                    for (int i = 0; i < old_LogoData.Count; i++)
                    {
                        if (old_LogoData[i].m_uId == LogoShape.GetID())
                        {
                            // As in processGroup, the logo's vertex list is replaced by a new
                            // list, not cleared.
                            LogoShape.Vertices = new List<LorderiaPoint>();
                            for (int j = 0; j < old_LogoData[i].Vertices.Count; j++)
                            {
                                LogoShape.Vertices.Add(
                                new LorderiaPoint(old_LogoData[i].Vertices[j].X, old_LogoData[i].Vertices[j].Y));
                            }
                        }
                    }
                }
                else if (aShape.GetPropertyType() == "PolyLine")
                {
                    HM_PolyLine2D PolylineShape = (HM_PolyLine2D)aShape;
                    for (int i = 0; i < old_PolylineData.Count; i++)
                    {
                        if (old_PolylineData[i].m_uId == PolylineShape.GetID())
                        {
                            PolylineShape.Vertices.Clear();
                            for (int j = 0; j < old_PolylineData[i].Vertices.Count; j++)
                            {
                                PolylineShape.Vertices.Add(
                                new LorderiaPoint(old_PolylineData[i].Vertices[j].X, old_PolylineData[i].Vertices[j].Y));
                            }
                        }
                    }
                }
                else if (aShape.GetPropertyType() == "BezierCurve")
                {
                    HM_BezierCurve2D bezierCurveEntity = (HM_BezierCurve2D)aShape;
                    for (int i = 0; i < old_BezierCurveData.Count; i++)
                    {
                        if (old_BezierCurveData[i].m_uID == bezierCurveEntity.GetID())
                        {
                            bezierCurveEntity.Vertices.Clear();
                            for (int j = 0; j < old_BezierCurveData[i].Vertices.Count; j++)
                            {
                                bezierCurveEntity.Vertices.Add(
                                new LorderiaPoint(old_BezierCurveData[i].Vertices[j].X, old_BezierCurveData[i].Vertices[j].Y));
                            }
                        }
                    }
                }
                else if (aShape.GetPropertyType() == "BCurve")
                {
                    HM_BCurve BCurve = (HM_BCurve)aShape;
                    for (int i = 0; i < old_BCurveData.Count; i++)
                    {
                        if (old_BCurveData[i].m_uID == BCurve.GetID())
                        {
                            BCurve.Vertices.Clear();
                            for (int j = 0; j < old_BCurveData[i].Vertices.Count; j++)
                            {
                                BCurve.Vertices.Add(
                                new LorderiaPoint(old_BCurveData[i].Vertices[j].X, old_BCurveData[i].Vertices[j].Y));
                            }
                        }
                    }
                }
                else if (aShape.GetPropertyType() == "Grid")
                {
                    HM_Grid hm_Grid = (HM_Grid)aShape;
                    for (int i = 0; i < old_GridData.Count; i++)
                    {
                        if (old_GridData[i].m_uID == hm_Grid.GetID())
                        {
                            // Counts are written before the vertices here, the reverse of
                            // processGroup; both are set before the method returns.
                            hm_Grid.NumberofCloumn = old_GridData[i].NumberofCloumn;
                            hm_Grid.NumberofROW = old_GridData[i].NumberofROW;
                            hm_Grid.Vertices.Clear();
                            for (int j = 0; j < old_GridData[i].Vertices.Count; j++)
                            {
                                hm_Grid.Vertices.Add(
                                new LorderiaPoint(old_GridData[i].Vertices[j].X, old_GridData[i].Vertices[j].Y));
                            }
                        }
                    }
                }
                else if (aShape.GetPropertyType() == "Spiral")
                {
                    HM_SpiralLine spiralShape = (HM_SpiralLine)aShape;
                    for (int i = 0; i < old_SpiralData.Count; i++)
                    {
                        if (old_SpiralData[i].m_uID == spiralShape.GetID())
                        {
                            spiralShape.CenterX = old_SpiralData[i].CenterX;
                            spiralShape.CenterY = old_SpiralData[i].CenterY;
                            spiralShape.circleNum = old_SpiralData[i].circleNum;
                            spiralShape.InnerRadius = old_SpiralData[i].InnerRadius;
                            spiralShape.Radius = old_SpiralData[i].Radius;
                            spiralShape.Pitch = old_SpiralData[i].Pitch;
                            spiralShape.DrawFlag = old_SpiralData[i].DrawFlag;
                            spiralShape.SpiralAngle = old_SpiralData[i].SpiralAngle;
                        }
                    }
                }
                else if (aShape.GetPropertyType() == "Point")
                {
                    HM_Point2D pointEntity = (HM_Point2D)aShape;
                    for (int i = 0; i < old_PointData.Count; i++)
                    {
                        if (old_PointData[i].m_uID == pointEntity.GetID())
                        {
                            // The point gets a new list presized to the saved count, replacing its
                            // list object rather than clearing it.
                            pointEntity.Vertices = new List<LorderiaPoint>(old_PointData[i].Vertices.Count);
                            for (int j = 0; j < old_PointData[i].Vertices.Count; j++)
                            {
                                pointEntity.Vertices.Add(
                                new LorderiaPoint(old_PointData[i].Vertices[j].X, old_PointData[i].Vertices[j].Y));
                            }
                            pointEntity.MarkTime = old_PointData[i].MarkTime;
                        }
                    }
                }
                else if (aShape.GetPropertyType() == "Line")
                {
                    HM_Line2D LineEntity = (HM_Line2D)aShape;
                    for (int i = 0; i < old_LineData.Count; i++)
                    {
                        if (old_LineData[i].m_uID == LineEntity.GetID())
                        {
                            LineEntity.StartX = old_LineData[i].StartX;
                            LineEntity.StartY = old_LineData[i].StartY;
                            LineEntity.EndX = old_LineData[i].EndX;
                            LineEntity.EndY = old_LineData[i].EndY;
                        }
                    }
                }
                else if (aShape.GetPropertyType() == "PolyGon")
                {
                    HM_PolyGon2D PolyGonEntity = (HM_PolyGon2D)aShape;
                    for (int i = 0; i < old_PolygonData.Count; i++)
                    {
                        if (old_PolygonData[i].m_uId == PolyGonEntity.GetID())
                        {
                            PolyGonEntity.Vertices.Clear();
                            for (int j = 0; j < old_PolygonData[i].Vertices.Count; j++)
                            {
                                PolyGonEntity.Vertices.Add(
                                new LorderiaPoint(old_PolygonData[i].Vertices[j].X, old_PolygonData[i].Vertices[j].Y));
                            }
                        }
                    }
                }
                // A separate if again, so a combination or group member is recursed into even
                // after the chain above.
                if (aShape.ShapeType == LorderiaShapeType.Combina)
                {
                    processCombine((HM_Combina)aShape);
                }
                else if (aShape.ShapeType == LorderiaShapeType.Group)
                {
                    processGroup((HM_Group)aShape);
                }
            }

            foreach (LorderiaShape shape in aCombine.CircleList)
            {
                LorderiaShape aShape = shape;
                if (aShape.GetPropertyType() == "PolyGon")
                {
                    HM_PolyGon2D PolyGonEntity = (HM_PolyGon2D)aShape;
                    for (int i = 0; i < old_PolygonData.Count; i++)
                    {
                        if (old_PolygonData[i].m_uId == PolyGonEntity.GetID())
                        {
                            PolyGonEntity.Vertices.Clear();
                            for (int j = 0; j < old_PolygonData[i].Vertices.Count; j++)
                            {
                                PolyGonEntity.Vertices.Add(
                                new LorderiaPoint(old_PolygonData[i].Vertices[j].X, old_PolygonData[i].Vertices[j].Y));
                            }
                        }
                    }
                }
                else if (aShape.GetPropertyType() == "PolyLine")
                {
                    HM_PolyLine2D PolylineShape = (HM_PolyLine2D)aShape;
                    for (int i = 0; i < old_PolylineData.Count; i++)
                    {
                        if (old_PolylineData[i].m_uId == PolylineShape.GetID())
                        {
                            PolylineShape.Vertices.Clear();
                            for (int j = 0; j < old_PolylineData[i].Vertices.Count; j++)
                            {
                                PolylineShape.Vertices.Add(
                                new LorderiaPoint(old_PolylineData[i].Vertices[j].X, old_PolylineData[i].Vertices[j].Y));
                            }
                        }
                    }
                }
                if (aShape.ShapeType == LorderiaShapeType.Combina)
                {
                    processCombine((HM_Combina)aShape);
                }
                else if (aShape.ShapeType == LorderiaShapeType.Group)
                {
                    processGroup((HM_Group)aShape);
                }
            }
        }
     
     /// <summary>
     /// Call after the array command has run. It also pushes layer settings onto each shape, but
     /// captures only top-level barcodes, polylines found directly in a group's or combination's
     /// CircleList, and hatch patterns. Text, images and other kinds get no after-state snapshot.
     /// </summary>
     public void SetNewState(List<LorderiaLayer> arrLayer)
        {
            Ecode_NewData.Clear();
            // new_PolylineData is reset, but m_arrShapeContextInfoThis is not, so a second call
            // adds another entry per layer for ReDo to replay.
            new_PolylineData.Clear();
         
            //清空之前的数据
            new_hatchShape.HatchPatternList = new List<Lorderia.Framework.Hatch.HatchPattern>();
            new_hatchShape.HatchPatternList.Clear();
            new_hatchShape.shapeIdLsit = new List<uint>();

          //初始化为两位的数组空间（缺少这部的时候导致阵列清除掉后运算还原时出现数组没有。
            new_ttfInfo.balanceDot = new int[2];
            new_ttfInfo.boundDot = new int[4];


            for (int i = 0; i < arrLayer.Count; i++)
            {
                structLayerContextInfo2 shapeLayerInfo = new structLayerContextInfo2();
                shapeLayerInfo.m_layer = arrLayer[i];
                shapeLayerInfo.m_para = shapeLayerInfo.m_layer.HM_GetObjectParam();

                foreach (LorderiaShape shape in shapeLayerInfo.m_layer.shapeList)
                {
                    shape.ColorRGB = shapeLayerInfo.m_layer.ColorRGB;
                    shape.setParameters(shapeLayerInfo.m_layer.MarkParameters);
                    shape.MarkParameter.m_bUseParentSetting = true;
                    shape.MarkParameter.m_bUseProfileSetting = shapeLayerInfo.m_layer.MarkParameters.m_bUseProfileSetting;
                    shape.LayerID = shapeLayerInfo.m_layer.LayerID;
                    shape.LayerName = shapeLayerInfo.m_layer.LayerName;
                    // Only barcodes and the two container kinds are examined; any other shape only
                    // receives the layer settings above and its patterns.
                    if (shape.ShapeType == LorderiaShapeType.Barcode)
                    {
                        m_newDataDeepClone((HM_Barcode)shape);
                    }
                  else if (shape.ShapeType == LorderiaShapeType.Combina)
                   {
                        // Just one level is scanned: a polyline inside a container nested within
                        // this combination is not captured.
                        foreach (LorderiaShape subshape in ((HM_Combina)shape).CircleList)
                        {
                            LorderiaShape aShape = subshape;
                            if (aShape.GetPropertyType() == "PolyLine")
                            {
                                m_newPolylineDataClone((HM_PolyLine2D)aShape);
                            }
                        }
                   }
                   else if (shape.ShapeType == LorderiaShapeType.Group)
                    {
                        // Same one-level scan for groups, reading only CircleList.
                        foreach (LorderiaShape subshape in ((HM_Group)shape).CircleList)
                        {
                            LorderiaShape aShape = subshape;
                            if (aShape.GetPropertyType() == "PolyLine")
                            {
                                m_newPolylineDataClone((HM_PolyLine2D)aShape);
                            }
                        }
                    }

                   // Every pattern of the shape adds one entry to both parallel lists, so their
                   // indices stay aligned.
                   if (shape.hatchPatternList.Count > 0)                 
                    {
                        for (int t = 0; t < shape.hatchPatternList.Count; t++)    //确定实体阵列属性后，变化数据后的属性保存
                        {
                            // Patterns seen after the command go into new_hatchShape, kept apart
                            // from the container that SetOldState fills and UnDo reads.
                            new_hatchShape.HatchPatternList.Add(shape.hatchPatternList[t]);
                            new_hatchShape.shapeIdLsit.Add(shape.m_uID);
                          
                        }
                    }
                
                }

                // Added after the shape loop, so ReDo visits layers in the order they were passed
                // here.
                m_arrShapeContextInfoThis.Add(shapeLayerInfo);
            }
        }

        public override void ReDo()
        {
            // ReDo replays m_arrShapeContextInfoThis: layer parameters first, then barcode
            // snapshots, then the combination and group rewrites, and finally the layers go to the
            // view. Shapes of other kinds keep whatever state they already have.
            m_lstLayers.Clear();
            foreach (structLayerContextInfo2 structLayer in m_arrShapeContextInfoThis)
            {
                // Setting the parameter object before the shape loop means the shapes are
                // rewritten under the layer settings captured after the command.
                structLayer.m_layer.HM_SetObjectParam(structLayer.m_para);

                for (int k = 0; k < structLayer.m_layer.ShapeList.Count; k++)
                {
                    // Only top-level barcodes, combinations and groups have branches here; every
                    // other shape is passed over.
                    if (structLayer.m_layer.ShapeList[k].ShapeType == LorderiaShapeType.Barcode)
                    {
                        HM_Barcode BarcodeShape = (HM_Barcode)structLayer.m_layer.ShapeList[k];
                        for (int i = 0; i < Ecode_NewData.Count; i++)
                        {
                            // Each top-level barcode gets the snapshot that m_newDataDeepClone
                            // captured for it, matched by layer and shape ID.
                            if (Ecode_NewData[i].LayerId == structLayer.m_layer.LayerID && Ecode_NewData[i].ShapeId == BarcodeShape.GetID())
                            {
                                // Unlike UnDo, only the encode data is applied; the barcode's
                                // location and angle stay as they are when CreateBarcode runs.
                                BarcodeShape.SetEncodeData(Ecode_NewData[i]);
                                BarcodeShape.CreateBarcode();
                                break;
                            }
                        }
                    }
                 
                   else if (structLayer.m_layer.ShapeList[k].ShapeType == LorderiaShapeType.Combina)   //圆形阵列时，组合实体返回前一步出现重合线影响扫描图形
                    {
                        // Every Hatch member in the combination's OtherList loses all its patterns
                        // before the polylines are rewritten.
                        foreach (LorderiaShape subshape in ((HM_Combina)structLayer.m_layer.ShapeList[k]).OtherList)
                        {
                            LorderiaShape aShape = subshape;
                            if (aShape.ShapeType == LorderiaShapeType.Hatch)
                            {
                                aShape.hatchPatternList.Clear();
                            }
                        }
                        foreach (LorderiaShape subshape in ((HM_Combina)structLayer.m_layer.ShapeList[k]).CircleList)
                        {
                            LorderiaShape aShape = subshape;
                            if (aShape.GetPropertyType() == "PolyLine")
                            {
                                HM_PolyLine2D PolylineShape = (HM_PolyLine2D)aShape;
                                for (int i = 0; i < new_PolylineData.Count; i++)
                                {
                                    // Only saved polylines with exactly five vertices are
                                    // rewritten: points 0 to 3 are copied and point 0 is added
                                    // again as the fifth, so the outline ends where it starts.
                                    // Saved (0,0),(10,0),(10,5),(0,5),(0.1,0) becomes
                                    // (0,0),(10,0),(10,5),(0,5),(0,0). Polylines with any other
                                    // count are left alone.
                                    if ((new_PolylineData[i].m_uId == PolylineShape.GetID()) && (new_PolylineData[i].Vertices.Count == 5))
                                    {
                                        PolylineShape.Vertices.Clear();
                                        for (int j = 0; j < new_PolylineData[i].Vertices.Count - 1; j++)
                                        {
                                            PolylineShape.Vertices.Add(new LorderiaPoint(new_PolylineData[i].Vertices[j].X,
                                                                                     new_PolylineData[i].Vertices[j].Y));
                                        }
                                        // The closing point is a new LorderiaPoint built from
                                        // vertex 0, not the stored fifth vertex.
                                        PolylineShape.Vertices.Add(new LorderiaPoint(new_PolylineData[i].Vertices[0].X,
                                            new_PolylineData[i].Vertices[0].Y));   
                                    }
                                }
                            }
                        }

                    }
                   else if (structLayer.m_layer.ShapeList[k].ShapeType == LorderiaShapeType.Group)
                    {
                        foreach (LorderiaShape subshape in ((HM_Group)structLayer.m_layer.ShapeList[k]).CircleList)
                        {
                            LorderiaShape aShape = subshape;
                            if (aShape.GetPropertyType() == "PolyLine")
                            {
                                HM_PolyLine2D PolylineShape = (HM_PolyLine2D)aShape;

                                for (int i = 0; i < new_PolylineData.Count; i++)
                                {
                                    // Same 5-vertex rule as the combination branch: the list is
                                    // cleared, the first 4 points are added and point 0 is then
                                    // added again.
                                    if ((new_PolylineData[i].m_uId == PolylineShape.GetID()) && (new_PolylineData[i].Vertices.Count == 5))
                                    {
                                        PolylineShape.Vertices.Clear();
                                        for (int j = 0; j < new_PolylineData[i].Vertices.Count - 1; j++)
                                        {
                                            // In the group branch the saved LorderiaPoint objects
                                            // are added as they are, where the combination branch
                                            // builds new points from their coordinates.
                                            PolylineShape.Vertices.Add(new_PolylineData[i].Vertices[j]);
                                        }
                                        PolylineShape.Vertices.Add(new_PolylineData[i].Vertices[0]);    
                                    }
                                }
                            }
                        }

                    }
                }

                // Each replayed layer is collected once per context entry, even if none of its
                // shapes changed.
                m_lstLayers.Add(structLayer.m_layer);
            }
         
            // Any exception from the view call is caught and discarded, so ReDo returns normally
            // even when the view did not apply the layers.
            try
            {
                m_view.ProcessActionLayerSetRedo(m_lstLayers);
            }
            catch (Exception e)
            {
            }
        }

        public override void UnDo()
        {
            // UnDo may delete shapes first, then replays m_arrShapeContextInfoPre, writing back
            // each top-level shape from its kind's old list and restoring saved hatch patterns,
            // and finally hands the layers to the view.
            m_lstLayers.Clear();

            // When the inherited flag is set, every shape in any core layer whose ID equals the ID
            // of a shape given to the constructor is removed before anything is restored.
            if (m_bNeedDeleteOldEnties)
            {
                foreach (LorderiaShape ss in m_listShapes)
                {
                    // Each shape list is enumerated through a copy, so Remove on the real list
                    // does not break the enumeration; with two shapes of ID 5 in one layer, both
                    // are removed.
                    foreach (LorderiaLayer layer in m_view.GetCore().Get_Layers())
                        foreach (LorderiaShape cs in new List<LorderiaShape>(layer.shapeList))
                        {
                            if (ss.GetID() == cs.GetID())
                            {
                                layer.shapeList.Remove(cs);
                            }
                        }
                }
            }

            // Layers are restored in the order SetOldState captured them, including any entries
            // left from earlier captures.
            foreach (structLayerContextInfo2 structLayer in m_arrShapeContextInfoPre)
            {
                // Layer parameters are set before the shapes, matching the order SetOldState read
                // them in.
                structLayer.m_layer.HM_SetObjectParam(structLayer.m_para);

                for (int k = 0; k < structLayer.m_layer.ShapeList.Count; k++)
                {
                    if (structLayer.m_layer.ShapeList[k].ShapeType == LorderiaShapeType.Barcode)
                    {
                        HM_Barcode BarcodeShape = (HM_Barcode)structLayer.m_layer.ShapeList[k];
                        for (int i = 0; i < Ecode_OldData.Count; i++)
                        {
                            // This compares the shape's LayerID with the layer being replayed
                            // rather than with the entry's LayerId, so within its own layer an
                            // entry is chosen by barcode type and shape ID.
                            if (BarcodeShape.LayerID == structLayer.m_layer.LayerID)
                            {
                                if (Ecode_OldData[i].bcType == BarcodeShape.GetEncodeData().bcType && Ecode_OldData[i].ShapeId == BarcodeShape.GetID())
                                {
                                    BarcodeShape.SetEncodeData(Ecode_OldData[i]);
                                    BarcodeShape.LocationX = Ecode_OldData[i].LocationX;
                                    BarcodeShape.LocationY = Ecode_OldData[i].LocationY;
                                    BarcodeShape.Angle = Ecode_OldData[i].Angle;
                                    BarcodeShape.CreateBarcode();
                                    break;
                                }
                            }
                        }


                    }
                    else if (structLayer.m_layer.ShapeList[k].ShapeType == LorderiaShapeType.Text)
                    {

                        HM_Text2D textEntity = (HM_Text2D)structLayer.m_layer.ShapeList[k];
                        for (int i = 0; i < old_ttfInfoList.Count; i++)
                        {
                            // The same layer check guards text; there is no break, so every entry
                            // matching ID and font type is applied and the text is rebuilt each
                            // time.
                            if (textEntity.LayerID == structLayer.m_layer.LayerID)
                            {
                                if ((old_ttfInfoList[i].shapeId == textEntity.GetID()) && (old_ttfInfoList[i].fontType == textEntity.getTTFInfo().fontType))
                                {
                                    textEntity.Width = old_ttfInfoList[i].Width;
                                    textEntity.Hight = old_ttfInfoList[i].Height;
                                    textEntity.X = old_ttfInfoList[i].X;
                                    textEntity.Y = old_ttfInfoList[i].Y;
                                    textEntity.Angle = old_ttfInfoList[i].Angle;
                                    textEntity.setTTFInfo(old_ttfInfoList[i]);
                                    HM_TTF ttf = new HM_TTF(m_view);
                                    ttf.Do_TTF_Hatch(ref textEntity, old_ttfInfoList[i].strEdit, (float)(textEntity.X), (float)(textEntity.Y));
                                }
                            }
                        }

                    }
                    else if (structLayer.m_layer.ShapeList[k].ShapeType == LorderiaShapeType.Image)
                    {
                        HM_Image ImageShape = (HM_Image)structLayer.m_layer.ShapeList[k];
                        for (int i = 0; i < old_ImageData.Count; i++)
                        {
                            // All matching entries are applied in list order, each with a fresh
                            // bitmap clone.
                            if (old_ImageData[i].m_uId == ImageShape.GetID())
                            {
                                ImageShape.ImageHeight = old_ImageData[i].ImageHeight;
                                ImageShape.ImageWidth = old_ImageData[i].ImageWidth;
                                ImageShape.Location.X = old_ImageData[i].CenterX;
                                ImageShape.Location.Y = old_ImageData[i].CenterY;
                                ImageShape.ImageAngle = (float)old_ImageData[i].ImageAngle;
                                ImageShape.ImageData = (Bitmap)old_ImageData[i].ImageDataClone.Clone();
                            }
                        }

                    }
                    else if (structLayer.m_layer.ShapeList[k].ShapeType == LorderiaShapeType.Logo)
                    {
                        HM_Logo LogoShape = (HM_Logo)structLayer.m_layer.ShapeList[k];
                        for (int i = 0; i < old_LogoData.Count; i++)
                        {
                            if (old_LogoData[i].m_uId == LogoShape.GetID())
                            {
                                // In UnDo the logo's list is cleared and refilled, unlike the
                                // group and combination passes, which replace it.
                                LogoShape.Vertices.Clear();
                                for (int j = 0; j < old_LogoData[i].Vertices.Count; j++)
                                {
                                    LogoShape.Vertices.Add(
                                    new LorderiaPoint(old_LogoData[i].Vertices[j].X, old_LogoData[i].Vertices[j].Y));
                                }
                            }
                        }
                    }
                    else if (structLayer.m_layer.ShapeList[k].GetPropertyType() == "Rectangle")
                    {
                        // Only the vertex list is written back here; the Angle stored in
                        // RectangleData is not applied.
                        HM_Rectangle2D RectangleShape = (HM_Rectangle2D)structLayer.m_layer.ShapeList[k];
                        for (int i = 0; i < old_RectangleData.Count; i++)
                        {
                            if (old_RectangleData[i].m_uId == RectangleShape.GetID())
                            {
                                RectangleShape.Vertices.Clear();
                                for (int j = 0; j < old_RectangleData[i].Vertices.Count; j++)
                                {
                                    RectangleShape.Vertices.Add(new LorderiaPoint(old_RectangleData[i].Vertices[j].X,
                                        old_RectangleData[i].Vertices[j].Y));
                                }
                            }
                        }

                    }
                    else if (structLayer.m_layer.ShapeList[k].GetPropertyType() == "PolyGon")
                    {
                        HM_PolyGon2D PolyGonEntity = (HM_PolyGon2D)structLayer.m_layer.ShapeList[k];
                        for (int i = 0; i < old_PolygonData.Count; i++)
                        {
                            if (old_PolygonData[i].m_uId == PolyGonEntity.GetID())
                            {
                                PolyGonEntity.Vertices.Clear();
                                for (int j = 0; j < old_PolygonData[i].Vertices.Count; j++)
                                {
                                    PolyGonEntity.Vertices.Add(
                                    new LorderiaPoint(old_PolygonData[i].Vertices[j].X, old_PolygonData[i].Vertices[j].Y));
                                }
                            }
                        }
                    }
                    else if (structLayer.m_layer.ShapeList[k].ShapeType == LorderiaShapeType.Group)
                    {
                        // Containers go to processGroup or processCombine, which restore their
                        // members from the same old lists.
                        processGroup((HM_Group)structLayer.m_layer.ShapeList[k]);
                    }
                    else if (structLayer.m_layer.ShapeList[k].ShapeType == LorderiaShapeType.Combina)
                    {
                        processCombine((HM_Combina)structLayer.m_layer.ShapeList[k]);
                    }
                    else if (structLayer.m_layer.ShapeList[k].GetPropertyType() == "PolyLine")
                    {
                        HM_PolyLine2D PolylineShape = (HM_PolyLine2D)structLayer.m_layer.ShapeList[k];
                        for (int i = 0; i < old_PolylineData.Count; i++)
                        {
                            if (old_PolylineData[i].m_uId == PolylineShape.GetID())
                            {
                                PolylineShape.Vertices.Clear();
                                for (int j = 0; j < old_PolylineData[i].Vertices.Count; j++)
                                {
                                    PolylineShape.Vertices.Add(
                                    new LorderiaPoint(old_PolylineData[i].Vertices[j].X, old_PolylineData[i].Vertices[j].Y));
                                }
                            }
                        }
                    }
                    else if (structLayer.m_layer.ShapeList[k].GetPropertyType() == "BezierCurve")
                    {
                        HM_BezierCurve2D bezierCurveEntity = (HM_BezierCurve2D)structLayer.m_layer.ShapeList[k];
                        for (int i = 0; i < old_BezierCurveData.Count; i++)
                        {
                            if (old_BezierCurveData[i].m_uID == bezierCurveEntity.GetID())
                            {
                                bezierCurveEntity.Vertices.Clear();
                                for (int j = 0; j < old_BezierCurveData[i].Vertices.Count; j++)
                                {
                                    bezierCurveEntity.Vertices.Add(
                                    new LorderiaPoint(old_BezierCurveData[i].Vertices[j].X, old_BezierCurveData[i].Vertices[j].Y));
                                }
                            }
                        }
                    }
                    else if (structLayer.m_layer.ShapeList[k].GetPropertyType() == "BCurve")
                    {
                        HM_BCurve BCurveEntity = (HM_BCurve)structLayer.m_layer.ShapeList[k];
                        for (int i = 0; i < old_BCurveData.Count; i++)
                        {
                            if (old_BCurveData[i].m_uID == BCurveEntity.GetID())
                            {
                                BCurveEntity.Vertices.Clear();
                                for (int j = 0; j < old_BCurveData[i].Vertices.Count; j++)
                                {
                                    BCurveEntity.Vertices.Add(
                                    new LorderiaPoint(old_BCurveData[i].Vertices[j].X, old_BCurveData[i].Vertices[j].Y));
                                }
                            }
                        }
                    }
                    else if (structLayer.m_layer.ShapeList[k].GetPropertyType() == "Grid")
                    {
                        HM_Grid hm_Grid = (HM_Grid)structLayer.m_layer.ShapeList[k];
                        for (int i = 0; i < old_GridData.Count; i++)
                        {
                            if (old_GridData[i].m_uID == hm_Grid.GetID())
                            {
                                // Row and column counts are restored ahead of the vertices, all
                                // from the same matching entry.
                                hm_Grid.NumberofCloumn = old_GridData[i].NumberofCloumn;
                                hm_Grid.NumberofROW = old_GridData[i].NumberofROW;
                                hm_Grid.Vertices.Clear();
                                for (int j = 0; j < old_GridData[i].Vertices.Count; j++)
                                {
                                    hm_Grid.Vertices.Add(
                                    new LorderiaPoint(old_GridData[i].Vertices[j].X, old_GridData[i].Vertices[j].Y));
                                }
                            }
                        }
                    }
                    else if (structLayer.m_layer.ShapeList[k].GetPropertyType() == "Spiral")
                    {
                        // Spiral parameters are written back field by field; the order of these
                        // assignments does not depend on any other branch.
                        HM_SpiralLine spiralShape = (HM_SpiralLine)structLayer.m_layer.ShapeList[k];
                        for (int i = 0; i < old_SpiralData.Count; i++)
                        {
                            if (old_SpiralData[i].m_uID == spiralShape.GetID())
                            {
                                spiralShape.CenterX = old_SpiralData[i].CenterX;
                                spiralShape.CenterY = old_SpiralData[i].CenterY;
                                spiralShape.circleNum = old_SpiralData[i].circleNum;
                                spiralShape.InnerRadius = old_SpiralData[i].InnerRadius;
                                spiralShape.Radius = old_SpiralData[i].Radius;
                                spiralShape.Pitch = old_SpiralData[i].Pitch;
                                spiralShape.SpiralAngle = old_SpiralData[i].SpiralAngle;
                                spiralShape.DrawFlag = old_SpiralData[i].DrawFlag;
                            }
                        }
                    }
                    else if (structLayer.m_layer.ShapeList[k].GetPropertyType() == "Point")
                    {
                        HM_Point2D pointEntity = (HM_Point2D)structLayer.m_layer.ShapeList[k];
                        for (int i = 0; i < old_PointData.Count; i++)
                        {
                            if (old_PointData[i].m_uID == pointEntity.GetID())
                            {
                                // The point's list object is replaced by a new one sized to the
                                // saved count before the points are added.
                                pointEntity.Vertices = new List<LorderiaPoint>(old_PointData[i].Vertices.Count);
                                for (int j = 0; j < old_PointData[i].Vertices.Count; j++)
                                {
                                    pointEntity.Vertices.Add(
                                    new LorderiaPoint(old_PointData[i].Vertices[j].X, old_PointData[i].Vertices[j].Y));
                                }
                                pointEntity.MarkTime = old_PointData[i].MarkTime;
                            }
                        }
                    }
                    else if (structLayer.m_layer.ShapeList[k].GetPropertyType() == "Line")
                    {
                        HM_Line2D LineEntity = (HM_Line2D)structLayer.m_layer.ShapeList[k];
                        for (int i = 0; i < old_LineData.Count; i++)
                        {
                            if (old_LineData[i].m_uID == LineEntity.GetID())
                            {
                                LineEntity.StartX = old_LineData[i].StartX;
                                LineEntity.StartY = old_LineData[i].StartY;
                                LineEntity.EndX = old_LineData[i].EndX;
                                LineEntity.EndY = old_LineData[i].EndY;
                            }
                        }
                    }
                    else if (structLayer.m_layer.ShapeList[k].GetPropertyType() == "Circle")
                    {
                        HM_Circle2D circleEntity = (HM_Circle2D)structLayer.m_layer.ShapeList[k];
                        for (int i = 0; i < old_CircleData.Count; i++)
                        {
                            if (old_CircleData[i].m_uID == circleEntity.GetID())
                            {
                                // Centre, major axis end point, radius and ratio are all taken
                                // from one entry; if several share the ID, the last in list order
                                // wins.
                                circleEntity.CenterX = old_CircleData[i].CenterX;
                                circleEntity.CenterY = old_CircleData[i].CenterY;
                                circleEntity.majorAxisEndPt.X = old_CircleData[i].majorAxisEndPtX;
                                circleEntity.majorAxisEndPt.Y = old_CircleData[i].majorAxisEndPtY;
                                circleEntity.Radius = old_CircleData[i].radius;
                                circleEntity.RatioMinorMajor = old_CircleData[i].ratioMinorMajor;
                            }
                        }
                    }
                    else if (structLayer.m_layer.ShapeList[k].GetPropertyType() == "AnticlockwiseArc")
                    {
                        //圆弧
                        HM_Arc2D arc = (HM_Arc2D)structLayer.m_layer.ShapeList[k];
                        for (int i = 0; i < old_ArcData.Count; i++)
                        {
                            if (old_ArcData[i].m_uID == arc.GetID())
                            {
                                // Anticlockwise arcs read from old_ArcData only, so a clockwise
                                // arc with the same ID is never used here.
                                arc.CenterX = old_ArcData[i].CenterX;
                                arc.CenterY = old_ArcData[i].CenterY;
                                arc.Radius = old_ArcData[i].radius;
                                arc.SweepAngle = old_ArcData[i].sweepAngle;
                                arc.StartAngle = old_ArcData[i].StartAngle;
                            }
                        }
                    }
                    else if (structLayer.m_layer.ShapeList[k].GetPropertyType() == "ClockwiseArc")
                    {
                        HM_clockwiseArc2D clockwiseArc = (HM_clockwiseArc2D)structLayer.m_layer.ShapeList[k];

                        for (int i = 0; i < old_clockwiseArc.Count; i++)
                        {
                            if (old_clockwiseArc[i].m_uID == clockwiseArc.GetID())
                            {
                                // Clockwise arcs read only from old_clockwiseArc.
                                clockwiseArc.CenterX = old_clockwiseArc[i].CenterX;
                                clockwiseArc.CenterY = old_clockwiseArc[i].CenterY;
                                clockwiseArc.Radius = old_clockwiseArc[i].radius;
                                clockwiseArc.SweepAngle = old_clockwiseArc[i].sweepAngle;
                                clockwiseArc.StartAngle = old_clockwiseArc[i].StartAngle;
                            }
                        }
                    }
                    else if (structLayer.m_layer.ShapeList[k].GetPropertyType() == "Ellipse")
                    {
                        HM_Ellipse2D ellipseEntity = (HM_Ellipse2D)structLayer.m_layer.ShapeList[k];
                        for (int i = 0; i < old_EllipseData.Count; i++)
                        {
                            if (old_EllipseData[i].m_uID == ellipseEntity.GetID())
                            {
                                ellipseEntity.CenterX = old_EllipseData[i].centerX;
                                ellipseEntity.CenterY = old_EllipseData[i].centerY;
                                // The doubles saved for ratio, start angle and major length are
                                // cast to float on the way back.
                                ellipseEntity.RatioMinorMajor = (float)old_EllipseData[i].ratioMinorMajor;
                                ellipseEntity.SweepAngle = old_EllipseData[i].SweepAngle;
                                ellipseEntity.StartAngle = (float)old_EllipseData[i].StartAngle;
                                ellipseEntity.MajorLength = (float)old_EllipseData[i].MajorLength;
                                ellipseEntity.majorAxisEndPt.X = old_EllipseData[i].majorAxisEndPtX;
                                ellipseEntity.majorAxisEndPt.Y = old_EllipseData[i].majorAxisEndPtY;
                            }
                        }
                    }

                    // The pattern restore runs for every top-level shape after its kind-specific
                    // restore, containers included.
                    for (int i = 0; i < hatchShape.shapeIdLsit.Count;i++)
                     {
                         // Saved patterns are matched to shapes by m_uID alone. The first matching
                         // entry clears the shape's list, and every matching entry adds its own pattern.
                         if (hatchShape.shapeIdLsit[i] == structLayer.m_layer.ShapeList[k].m_uID)      //根据保存的Hacth实体pattern撤销,改变原来的删除所有再添加方法
                        {
                            // IndexOf returns the first position of the ID, so only the first
                            // entry for a shape clears its list. With IDs [7,7,9]: for shape 7,
                            // i=0 clears and adds pattern 0, i=1 adds pattern 1, giving [p0,p1];
                            // shape 9 gets [p2]; a shape with no saved entry keeps its current
                            // patterns.
                            if (hatchShape.shapeIdLsit.IndexOf(hatchShape.shapeIdLsit[i]) == i)
                                structLayer.m_layer.ShapeList[k].hatchPatternList.Clear();
                            structLayer.m_layer.ShapeList[k].hatchPatternList.Add(hatchShape.HatchPatternList[i]);
                        }
                    }

                }
                
                // The layer is collected after all its shapes are restored, so the view receives
                // finished layers.
                m_lstLayers.Add(structLayer.m_layer);
            }

            // As in ReDo, any exception from the view call is caught and discarded, so UnDo
            // returns normally either way.
            try
            {
                m_view.ProcessActionLayerSetUndo(m_lstLayers);
            }
            catch (Exception e)
            {
            }
          
        }

        /// <summary>
        /// Copies the encode settings from GetEncodeData() field by field into the scratch
        /// m_oldData, adds the shape's location, layer, angle and ID, and appends the result to
        /// Ecode_OldData. The restores match on LayerId, bcType and ShapeId from these values.
        /// </summary>
        public void m_oldDataDeepClone(HM_Barcode BarcodeShape)
        {
            // GetEncodeData() is called once per field, so every field reads the shape's current
            // encode data at the time of capture.
            m_oldData.AutoIncrement1 = BarcodeShape.GetEncodeData().AutoIncrement1;
            m_oldData.AutoIncrement2 = BarcodeShape.GetEncodeData().AutoIncrement2;
            m_oldData.AutoIncrement3 = BarcodeShape.GetEncodeData().AutoIncrement3;
            m_oldData.AutoIncrement4 = BarcodeShape.GetEncodeData().AutoIncrement4;
            m_oldData.AutoIncrement5 = BarcodeShape.GetEncodeData().AutoIncrement5;
            m_oldData.AutoIncrement6 = BarcodeShape.GetEncodeData().AutoIncrement6;

            m_oldData.bcCDMethod = BarcodeShape.GetEncodeData().bcCDMethod;
            m_oldData.bcSubType = BarcodeShape.GetEncodeData().bcSubType;
            m_oldData.bcType = BarcodeShape.GetEncodeData().bcType;          //这句比较前4个属性用来判断是否条码未改变。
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
            m_oldData.dLineDistance = BarcodeShape.GetEncodeData().dLineDistance;
            m_oldData.dLatticeBarRadius = BarcodeShape.GetEncodeData().dLatticeBarRadius;
            // Fields that only the new-side clone copies, such as nHatchType or
            // bSerpentineHatchEnable, are not assigned here and keep what m_oldData held from its
            // construction or an earlier clone.
            m_oldData.bHatchEnable = BarcodeShape.GetEncodeData().bHatchEnable;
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
            // Location and angle come from the shape itself, which is why every restore writes
            // them back separately from SetEncodeData.
            m_oldData.LocationX = BarcodeShape.LocationX;
            m_oldData.LocationY = BarcodeShape.LocationY;
            m_oldData.LayerId = BarcodeShape.LayerID;
            m_oldData.Angle = BarcodeShape.Angle;
            // ShapeId and LayerId are the lookup keys; without them no restore could find this
            // entry.
            m_oldData.ShapeId = BarcodeShape.GetID();
            // The entry is appended with the values the scratch holds at this point; the scratch
            // itself is reused by the next barcode clone.
            Ecode_OldData.Add(m_oldData);
        }
        /// <summary>
        /// Fills m_newData the same way as the old-state clone, with a few extra hatch and matrix
        /// fields. ReDo applies each snapshot to the barcode with the same layer and shape ID.
        /// </summary>
        public void m_newDataDeepClone(HM_Barcode BarcodeShape)
        {
            // Like the old-side clone, each field is read through a fresh GetEncodeData() call
            // into the single scratch m_newData.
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
            m_newData.LocationX = BarcodeShape.LocationX;
            m_newData.LocationY = BarcodeShape.LocationY;
            m_newData.LayerId = BarcodeShape.LayerID;
            m_newData.ShapeId = BarcodeShape.GetID();
            m_newData.Angle = BarcodeShape.Angle;
            m_newData.dLineDistance = BarcodeShape.GetEncodeData().dLineDistance;
            m_newData.dLatticeBarRadius = BarcodeShape.GetEncodeData().dLatticeBarRadius;
            // These matrix, hatch and direction settings are captured only on the new side, so
            // ReDo can carry them while UnDo does not set them from its snapshot.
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
            // Entries are appended in walk order; ReDo applies the first entry that matches both
            // layer and shape ID.
            Ecode_NewData.Add(m_newData);
        }

        /// <summary>
        /// Captures the layout settings of the text's TTF info plus the entity's position, size and
        /// angle into the scratch old_ttfInfo, then appends it; shapeId and fontType later serve as
        /// the lookup keys.
        /// </summary>
        public void m_oldDataTextClone(HM_Text2D textEntity)
        {
            TTF_Info oldTTF_Info = textEntity.getTTFInfo();
            old_ttfInfo.curPointPosition = oldTTF_Info.curPointPosition;
            old_ttfInfo.fontType = oldTTF_Info.fontType;
            old_ttfInfo.strEdit = oldTTF_Info.strEdit;
            old_ttfInfo.fontSize = oldTTF_Info.fontSize;
            old_ttfInfo.charGap = oldTTF_Info.charGap;
            old_ttfInfo.scaleX = oldTTF_Info.scaleX;
            old_ttfInfo.scaleY = oldTTF_Info.scaleY;
            old_ttfInfo.m_arcText = oldTTF_Info.m_arcText;
            old_ttfInfo.m_alignType = oldTTF_Info.m_alignType;
            old_ttfInfo.lineSpace = oldTTF_Info.lineSpace;
            // X, Y, angle, width and height come from the entity, not its TTF info; the restores
            // write them back to the entity before calling setTTFInfo.
            old_ttfInfo.X = textEntity.X;
            old_ttfInfo.Y = textEntity.Y;
            old_ttfInfo.Angle = textEntity.Angle;
            old_ttfInfo.Width = textEntity.Width;
            old_ttfInfo.Height = textEntity.Hight;
            // Without shapeId no restore loop could match this entry to its text.
            old_ttfInfo.shapeId = textEntity.GetID();
            old_ttfInfoList.Add(old_ttfInfo);
        }
        /// <summary>
        /// Fills new_ttfInfo the same way as m_oldDataTextClone, but Angle is not copied, so
        /// new_ttfInfo keeps whatever angle it held before.
        /// </summary>
        public void m_newDataTextClone(HM_Text2D textEntity)
        {
            TTF_Info oldTTF_Info = textEntity.getTTFInfo();
            new_ttfInfo.curPointPosition = oldTTF_Info.curPointPosition;
            new_ttfInfo.fontType = oldTTF_Info.fontType;
            new_ttfInfo.strEdit = oldTTF_Info.strEdit;
            new_ttfInfo.fontSize = oldTTF_Info.fontSize;
            new_ttfInfo.charGap = oldTTF_Info.charGap;
            new_ttfInfo.scaleX = oldTTF_Info.scaleX;
            new_ttfInfo.scaleY = oldTTF_Info.scaleY;
            new_ttfInfo.m_arcText = oldTTF_Info.m_arcText;
            new_ttfInfo.m_alignType = oldTTF_Info.m_alignType;
            new_ttfInfo.lineSpace = oldTTF_Info.lineSpace;
            new_ttfInfo.X = textEntity.X;
            new_ttfInfo.Y = textEntity.Y;
            new_ttfInfo.Width = textEntity.Width;
            new_ttfInfo.Height = textEntity.Hight;
            new_ttfInfo.shapeId = textEntity.GetID();
            new_ttfInfoLsit.Add(new_ttfInfo);
        }

        /// <summary>
        /// 图片数据克隆
        /// </summary>
        /// <param name="ImageShape"></param>
        public void m_oldDataImageClone(HM_Image ImageShape)     //图片元素阵列
        {
            // Captures location, angle, size and a copy of the bitmap into the scratch image
            // snapshot before appending it.
            m_oldImageData.CenterX = ImageShape.Location.X;
            m_oldImageData.CenterY = ImageShape.Location.Y;
            m_oldImageData.ImageAngle = ImageShape.ImageAngle;
            m_oldImageData.ImageHeight = ImageShape.ImageHeight;
            m_oldImageData.ImageWidth = ImageShape.ImageWidth;
            // Bitmap.Clone() gives a separate copy, so edits to the shape's bitmap after capture
            // do not alter the snapshot.
            m_oldImageData.ImageDataClone = (Bitmap)ImageShape.ImageData.Clone();
            // Keyed by the m_uID field; the restores compare this value with GetID().
            m_oldImageData.m_uId = ImageShape.m_uID;
            old_ImageData.Add(m_oldImageData);
        }
        public void m_oldLogoDataClone(HM_Logo LogoShape)
        {
            // A new list is created for each logo, since the struct copied into old_LogoData only
            // references its list; reusing one list would make every entry share the same points.
            m_oldLogoData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < LogoShape.Vertices.Count; i++)
            {
                m_oldLogoData.Vertices.Add(new LorderiaPoint(LogoShape.Vertices[i].X, LogoShape.Vertices[i].Y));
            }
            m_oldLogoData.m_uId = LogoShape.m_uID;
            old_LogoData.Add(m_oldLogoData);
        }
        public void m_oldRectangleDataClone(HM_Rectangle2D RectangleShape)
        {
            // Angle is stored with the vertices, but only the vertices are used by UnDo.
            m_oldRectangleData.Angle = RectangleShape.Angle;
            m_oldRectangleData.m_uId = RectangleShape.m_uID;
            m_oldRectangleData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < RectangleShape.Vertices.Count; i++)
            {
                m_oldRectangleData.Vertices.Add(new LorderiaPoint(RectangleShape.Vertices[i].X, RectangleShape.Vertices[i].Y));
            }
            m_oldRectangleData.m_uId = RectangleShape.m_uID;
            old_RectangleData.Add(m_oldRectangleData);
        }
        public void m_oldPolygongDataClone(HM_PolyGon2D polyGon)
        {
            // A new list is created per polygon, since the struct copied into old_PolygonData only
            // references it. Each vertex is rebuilt as a new LorderiaPoint from X and Y.
            m_oldPolygonData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < polyGon.Vertices.Count; i++)
            {
                m_oldPolygonData.Vertices.Add(new LorderiaPoint(polyGon.Vertices[i].X, polyGon.Vertices[i].Y));
            }
            m_oldPolygonData.m_uId = polyGon.m_uID;
            old_PolygonData.Add(m_oldPolygonData);
        }
        public void m_oldPolylineDataClone(HM_PolyLine2D polyLine)
        {
            // Each polyline gets its own new list; the points are rebuilt from X and Y so later
            // edits to the shape's points do not touch the snapshot.
            m_oldoPolylineData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < polyLine.Vertices.Count; i++)
            {
                m_oldoPolylineData.Vertices.Add(new LorderiaPoint(polyLine.Vertices[i].X, polyLine.Vertices[i].Y));
            }
            m_oldoPolylineData.m_uId = polyLine.m_uID;
            old_PolylineData.Add(m_oldoPolylineData);
        }

        public void m_oldBezierDataClone(HM_BezierCurve2D bezierCurve)
       {
            // Same per-shape list and point rebuild as the polyline clone.
            m_oldBezierCurveData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < bezierCurve.Vertices.Count; i++)
           {
                m_oldBezierCurveData.Vertices.Add(new LorderiaPoint(bezierCurve.Vertices[i].X, bezierCurve.Vertices[i].Y));
           }
            m_oldBezierCurveData.m_uID = bezierCurve.m_uID;
            old_BezierCurveData.Add(m_oldBezierCurveData);
        }
        public void m_oldBCurveDataClone(HM_BCurve BCurve)
        {
            // Same pattern for BCurve; only the group and combination walks call it.
            m_oldBCurveData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < BCurve.Vertices.Count; i++)
            {
                m_oldBCurveData.Vertices.Add(new LorderiaPoint(BCurve.Vertices[i].X, BCurve.Vertices[i].Y));
            }
            m_oldBCurveData.m_uID = BCurve.m_uID;
            old_BCurveData.Add(m_oldBCurveData);
        }
        public void m_oldGridDataClone(HM_Grid Grid)
        {
            // Vertices are rebuilt into a new list before the counts are copied, all into one
            // scratch value.
            m_oldGridData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < Grid.Vertices.Count; i++)
            {
                m_oldGridData.Vertices.Add(new LorderiaPoint(Grid.Vertices[i].X, Grid.Vertices[i].Y));
            }
            m_oldGridData.m_uID = Grid.m_uID;
            // Row and column counts are captured with the vertices so both can be restored as a
            // pair.
            m_oldGridData.NumberofCloumn = Grid.NumberofCloumn;
            m_oldGridData.NumberofROW = Grid.NumberofROW;
            old_GridData.Add(m_oldGridData);
        }


        public void m_oldSpiralDataClone(HM_SpiralLine Spiral)
        {
            // Copies the scalar spiral parameters only; CenterZ and twopi are not captured.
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
        public void m_oldPointDataClone(HM_Point2D point)
        {
            // List capacity is preset to the vertex count; each point is rebuilt from its X and Y.
            m_oldPointData.Vertices = new List<LorderiaPoint>(point.Vertices.Count);
            for (int i = 0; i < point.Vertices.Count; i++)
            {
                m_oldPointData.Vertices.Add(new LorderiaPoint(point.Vertices[i].X, point.Vertices[i].Y));
            }
            // MarkTime travels with the vertices so the restores can put both back from one entry.
            m_oldPointData.MarkTime = point.MarkTime;
            m_oldPointData.m_uID = point.m_uID;
            old_PointData.Add(m_oldPointData);
        }
        public void m_oldLineDataClone(HM_Line2D line)
        {
            // Only the X and Y of both ends are captured; the Z fields of the snapshot stay at
            // their defaults.
            m_oldLineData.StartX = line.StartX;
            m_oldLineData.StartY = line.StartY;
            m_oldLineData.EndX = line.EndX;
            m_oldLineData.EndY = line.EndY;
            m_oldLineData.m_uID = line.m_uID;
            old_LineData.Add(m_oldLineData);
        }

        public void m_oldCircleDataClone(HM_Circle2D circle)
        {
            // Copies centre, major axis end point, radius and ratio; all are scalar values, so no
            // per-entry list is needed.
            m_oldCircleData.CenterX = circle.CenterX;
            m_oldCircleData.CenterY = circle.CenterY;
            m_oldCircleData.majorAxisEndPtX = circle.majorAxisEndPt.X;
            m_oldCircleData.majorAxisEndPtY = circle.majorAxisEndPt.Y;
            m_oldCircleData.radius = circle.Radius;
            m_oldCircleData.ratioMinorMajor = circle.RatioMinorMajor;
            m_oldCircleData.m_uID = circle.m_uID;
            old_CircleData.Add(m_oldCircleData);
        }
        /// <summary>
        /// 圆弧的克隆函数
        /// </summary>
        /// <param name="arc2d"></param>
        public void m_oldArcDataColone(HM_Arc2D arc2d)
        {
            // Centre, radius and both angles are copied; CenterZ is left unassigned.
            m_oldArcData.CenterX = arc2d.CenterX;
            m_oldArcData.CenterY = arc2d.CenterY;
            m_oldArcData.radius = arc2d.Radius;
            m_oldArcData.StartAngle = arc2d.StartAngle;
            m_oldArcData.sweepAngle = arc2d.SweepAngle;
            m_oldArcData.m_uID = arc2d.m_uID;
            old_ArcData.Add(m_oldArcData);  
        }
         /// <summary>
         /// 顺时针圆弧的克隆函数，为顺时针圆弧阵列服务
         /// </summary>
         /// <param name="arc2d"></param>
        public void m_oldclockwiseArcClone(HM_clockwiseArc2D arc2d)
        {
            // Same fields as the anticlockwise arc clone, written to the clockwise scratch and
            // list.
            this.m_oldclockwiseArc.CenterX = arc2d.CenterX;
            this.m_oldclockwiseArc.CenterY = arc2d.CenterY;
            this.m_oldclockwiseArc.radius = arc2d.Radius;
            this.m_oldclockwiseArc.sweepAngle=arc2d.SweepAngle;
            this.m_oldclockwiseArc.StartAngle=arc2d.StartAngle;
            this.m_oldclockwiseArc.m_uID = arc2d.m_uID;
            this.old_clockwiseArc.Add(m_oldclockwiseArc);
        }
         /// <summary>
         /// 椭圆的克隆函数，为椭圆阵列服务
         /// </summary>
         /// <param name="ellipse2d"></param>
        public void m_oldEllipseDataClone(HM_Ellipse2D ellipse2d)
        {
            // Captures centre, major axis end point, major length, ratio and both angles; the
            // doubles held here are cast to float again on restore.
            this.m_oldEllipseData.centerX = ellipse2d.CenterX;
            this.m_oldEllipseData.centerY = ellipse2d.CenterY;
            this.m_oldEllipseData.majorAxisEndPtX=ellipse2d.majorAxisEndPt.X;
            this.m_oldEllipseData.majorAxisEndPtY=ellipse2d.majorAxisEndPt.Y;
            this.m_oldEllipseData.MajorLength=ellipse2d.MajorLength;
            this.m_oldEllipseData.ratioMinorMajor=ellipse2d.RatioMinorMajor;
            // StartAngle is kept as a double in the snapshot, and UnDo narrows it back to float.
            this.m_oldEllipseData.StartAngle=ellipse2d.StartAngle;
            this.m_oldEllipseData.SweepAngle=ellipse2d.SweepAngle;
            this.m_oldEllipseData.m_uID = ellipse2d.m_uID;
            this.old_EllipseData.Add(m_oldEllipseData);
        }

        /// <summary>
        /// Fills new_PolylineData for ReDo, which rewrites only entries whose saved vertex count is
        /// five.
        /// </summary>
        public void m_newPolylineDataClone(HM_PolyLine2D polyLine)
        {
            m_newPolylineData.Vertices = new List<LorderiaPoint>();
            for (int i = 0; i < polyLine.Vertices.Count; i++)
            {
                m_newPolylineData.Vertices.Add(new LorderiaPoint(polyLine.Vertices[i].X, polyLine.Vertices[i].Y));
            }
            m_newPolylineData.m_uId = polyLine.m_uID;
            // The scratch struct is copied into the list, but its Vertices list is new for each
            // polyline, so entries do not share point lists.
            new_PolylineData.Add(m_newPolylineData);
        }

        /// <summary>
        /// Drops the references to every list so captured shapes, layers and bitmap copies can
        /// become eligible for collection once nothing else refers to them, then runs the base
        /// cleanup.
        /// </summary>
        public override void ResourceDestory()
        {
            // After these assignments, a call to UnDo, ReDo or either SetState method reaches a
            // null list and throws NullReferenceException, so this must be the last call made on
            // the action.
            m_listShapes = null;
            m_lstLayers = null;
            m_arrShapeContextInfoPre = null;
            m_arrShapeContextInfoThis = null;

            Ecode_OldData = null;
            Ecode_NewData = null;
            old_ttfInfoList = null;
            new_ttfInfoLsit = null;
            old_PolylineData = null;
            new_PolylineData = null;
            old_RectangleData = null;
            old_LogoData = null;
            old_ImageData = null;
            old_BezierCurveData = null;
            old_BCurveData = null;
            old_GridData = null;
            old_SpiralData = null;
            old_LineData = null;
            old_PolygonData = null;
            old_PointData = null;
            old_CircleData = null;
            old_ArcData = null;
            old_clockwiseArc = null;
            old_EllipseData = null;
            // The base cleanup runs after this class has released its own lists.
            base.ResourceDestory();
        }
    }
}
