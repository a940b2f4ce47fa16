/*
 * A text shape whose strokes come from HM_TTF: ttfInfo.strEdit is turned into segment pairs in
 * Vertices. refreshProperty then derives width, height, insertion point and locating point from
 * their bounding box. Variable text rebuilds strEdit and calls UpdateText to regenerate the
 * strokes; it comes from TextChangeList parts, lines read from a file, or a row-by-column array.
 * Mouse edits snapshot vertices and placement in Edit_Start, recompute from that snapshot in each
 * Edit_Do call and remeasure in Edit_End. Mark output, PLT and 3D data go through HM_ShapeCommon,
 * with GenOutline writing the stroke polylines.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Globalization;
using EvdeVio.Object.Dialog;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Native;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Util;
using OblaTia.Interface;

namespace DrataTix
{
    /// <summary>
    /// 文本从文件逐行读入的设置
    /// </summary>
    [Serializable]
    public struct InPutToText
    {
        /// <summary>
        /// When false, InputToText does nothing.
        /// </summary>
        public bool inPutText;
        public string filePath;
        /// <summary>
        /// Index of the next line to take from strArray. InputToText only increments it and never
        /// wraps it back.
        /// </summary>
        public int curCount;
        /// <summary>
        /// 文件的各行，文字面板选定文件时读入
        /// </summary>
        public List<string> strArray;
    }

    /// <summary>
    /// 文本图元：HM_TTF 按 ttfInfo 把文字变成笔画，Vertices 两点一段存放这些线段。
    /// 直线排列的文字以外框左下角对齐 (X, Y)，圆弧排列的文字以 curPointPosition 为圆心。
    /// </summary>
    [Serializable]
    public class HM_Text2D : LorderiaSimpleText, I_HM_EntityCommon
    {
        /// <summary>
        /// View used for pixel conversion in drawing and handed to HM_TTF. The serialization
        /// constructor leaves it unset, so SetView supplies it.
        /// </summary>
        UserControl_ZoomView m_view;
        public TTF_Info ttfInfo;
        public List<int> charPointCount = new List<int>();
        public Array_Rectangle arrayRect;
        public InPutToText m_inPutText;
        private double m_x, m_y, m_z, m_width, m_hight, m_angle;
        /// <summary>
        /// Snapshot taken by Edit_Start: vertex copies, position, font scales, angle and insertion
        /// point. The Edit_Do methods compute only from these.
        /// </summary>
        private List<LorderiaPoint> m_editVertices = new List<LorderiaPoint>();
        private double m_editX, m_editY, m_editScaleX, m_editScaleY, m_editAngle;
        private PointF m_editCurrent;

        public HM_Text2D(UserControl_ZoomView _view, string text)
        {
            m_view = _view;
            entityType = LorderiaShapeType.Text;
            TextString = text;
            ttfInfo.strEdit = text;
            ttfInfo.scaleX = 1;
            ttfInfo.scaleY = 1;
            arrayRect.initialize();
            Vertices_Vision = new List<LorderiaPoint>();
        }

        public void SetView(ref UserControl_ZoomView _view)
        {
            m_view = _view;
        }

        public UserControl_ZoomView GetView()
        {
            return m_view;
        }

        #region 属性
        public TTF_Info getTTFInfo()
        {
            return ttfInfo;
        }

        public void setTTFInfo(TTF_Info info)
        {
            ttfInfo = info;
        }

        public double X { get { return m_x; } set { m_x = value; } }
        public double Y { get { return m_y; } set { m_y = value; } }
        public double Z { get { return m_z; } set { m_z = value; } }
        public double Width { get { return m_width; } set { m_width = value; } }
        public double Hight { get { return m_hight; } set { m_hight = value; } }
        /// <summary>
        /// 旋转角（度）
        /// </summary>
        public double Angle { get { return m_angle; } set { m_angle = value; } }
        /// <summary>
        /// Locating point computed by RefreshLocationSystem, or taken from the circle center by
        /// RefreshLocationSystem2.
        /// </summary>
        public float NewLocationX { get; set; }
        public float NewLocationY { get; set; }
        public double MarkDelayTime { get; set; } = 1;  // the text panel's box starts at 1 and takes no 0
        public bool IsJumpNumber { get; set; }
        public List<CTextChange> TextChangeList { get; set; }
        public bool IsCustomeStr { get; set; }
        public string CustomeChangeText { get; set; } = "";
        /// <summary>
        /// 与条码配对的编号：药监码标刻中 ChangeTextID 相同的条码与文字成一对
        /// </summary>
        public int ChangeTextID;

        /// <summary>
        /// 设定插入点：直线文字的左下角与圆弧文字的圆心
        /// </summary>
        public void setCurrentPoint(PointF point)
        {
            // m_x/m_y and curPointPosition are set together, since straight text is placed by the
            // first and arc text by the second.
            m_x = point.X;
            m_y = point.Y;
            ttfInfo.curPointPosition = point;
        }

        /// <summary>
        /// 跳号得到的文字：作为编辑文字与 TextString；bJump 时填充需要重算
        /// </summary>
        public void setJumpStrEdit(string strEdit, bool bJump)
        {
            ttfInfo.strEdit = strEdit;
            TextString = strEdit;
            // Only a jumped value marks the fill dirty.
            if (bJump)
                IsCalHatchDate = true;
        }

        public void setScaleXY(double scaleX, double scaleY)
        {
            ttfInfo.scaleX = scaleX;
            ttfInfo.scaleY = scaleY;
        }
        #endregion

        #region 生成笔画
        /// <summary>
        /// 当前字体设置下 TextString 的轮廓线段，两点一段，单位与字高相同
        /// </summary>
        public List<LorderiaPoint> RefreshTextPoints()
        {
            List<LorderiaPoint> points = new List<LorderiaPoint>();
            // GetLoadedData returns integer outline data. Null or empty data gives an empty list.
            int[] data = GetLoadedData();
            if (data == null || data.Length == 0)
                return points;
            using (Matrix matrix = new Matrix())
            {
                // The matrix divides coordinates by TextNativeMethods.IntegerScale, bringing the
                // integers back to drawing units.
                float scale = 1f / TextNativeMethods.IntegerScale;
                matrix.Scale(scale, scale);
                PointF[] dots;
                foreach (PointF pt in LogoUtil.ConvertCbnToPoints(data, matrix, out dots))
                {
                    points.Add(new LorderiaPoint(pt.X, pt.Y));
                }
            }
            return points;
        }

        /// <summary>
        /// 笔画更新后重算宽高；直线文字的插入点取外框左下角
        /// </summary>
        public void refreshProperty()
        {
            LORDERIAPointEx lowerLeft = new LORDERIAPointEx();
            LORDERIAPointEx upperRight = new LORDERIAPointEx();
            // With no vertices, width, height and position keep their old values, but the fill is
            // still marked dirty.
            if (FindExtents(lowerLeft, upperRight))
            {
                m_width = upperRight.X - lowerLeft.X;
                m_hight = upperRight.Y - lowerLeft.Y;
                // Only straight text moves its insertion point to the lower-left corner. Arc text
                // keeps m_x/m_y because it is placed by curPointPosition.
                if (ttfInfo.m_alignType == AlignTextType.Liner)
                {
                    m_x = lowerLeft.X;
                    m_y = lowerLeft.Y;
                }
            }
            IsCalHatchDate = true;
            RefreshLocationSystem();
        }

        /// <summary>
        /// 按 ttfInfo.strEdit 重新生成笔画
        /// </summary>
        public void UpdateText()
        {
            // this cannot be passed by ref in a class, so a local holding the reference is passed
            // instead. The current m_x and m_y go along as the placement.
            HM_Text2D text = this;
            TextString = ttfInfo.strEdit;
            new HM_TTF(m_view).Do_TTF_Hatch(ref text, ttfInfo.strEdit, (float)m_x, (float)m_y);
        }

        /// <summary>
        /// 由变量文本（跳号、日期、文件）拼出文字并重新生成
        /// </summary>
        public void RefreshTextString()
        {
            // Without variable parts the text stays as it is and nothing is regenerated.
            if (TextChangeList == null || TextChangeList.Count == 0)
                return;
            StringBuilder text = new StringBuilder();
            foreach (CTextChange part in TextChangeList)
            {
                // Parts are joined in list order. Example: parts giving "LOT-" and "007" yield
                // "LOT-007".
                text.Append(part.GetTextStr());
            }
            ttfInfo.strEdit = text.ToString();
            UpdateText();
        }

        /// <summary>
        /// 从文件读入的各行中取下一行作为文字
        /// </summary>
        public void InputToText()
        {
            if (!m_inPutText.inPutText || m_inPutText.strArray == null)
                return;
            // Once every line is used, the text stays on the last line taken.
            if (m_inPutText.curCount < m_inPutText.strArray.Count)
            {
                ttfInfo.strEdit = m_inPutText.strArray[m_inPutText.curCount];
                m_inPutText.curCount++;
                UpdateText();
            }
        }

        /// <summary>
        /// 跳号回到第一次打标
        /// </summary>
        public void JumpNumBackToOrigin()
        {
            // Only jump-number parts are reset; other TextChangeList entries are untouched.
            foreach (CJumpNumberText part in JumpNumberParts())
            {
                part.jumpNumParameter.m_nCurrentMarkTimes = 0;
            }
        }

        /// <summary>
        /// 跳号的阵列序号回到 0
        /// </summary>
        public void JumpNumBackToZero()
        {
            foreach (CJumpNumberText part in JumpNumberParts())
            {
                part.jumpNumParameter.m_orderForArray = 0;
            }
        }

        /// <summary>
        /// Filters TextChangeList to its jump-number parts. A null list gives an empty result, so
        /// callers can loop without checks.
        /// </summary>
        private List<CJumpNumberText> JumpNumberParts()
        {
            List<CJumpNumberText> parts = new List<CJumpNumberText>();
            if (TextChangeList != null)
            {
                foreach (CTextChange part in TextChangeList)
                {
                    if (part is CJumpNumberText)
                        parts.Add((CJumpNumberText)part);
                }
            }
            return parts;
        }

        /// <summary>
        /// 文字阵列：arrayRect 启用时按行列偏移重复文字，跳号按格子序号递增；否则只重新生成一份
        /// </summary>
        public void GetArrayRectData()
        {
            // The first copy is generated before the array check, so a disabled or single-cell
            // array just refreshes the text once.
            if (TextChangeList != null && TextChangeList.Count > 0)
                RefreshTextString();
            else
                UpdateText();
            if (!arrayRect.m_ArrayEnable || arrayRect.m_Row * arrayRect.m_Column <= 1)
                return;
            List<LorderiaPoint> all = new List<LorderiaPoint>();
            // order numbers the cells row by row. Example: with 3 columns, the cell at row 1,
            // column 2 has order 5.
            int order = 0;
            for (int row = 0; row < arrayRect.m_Row; row++)
            {
                for (int column = 0; column < arrayRect.m_Column; column++, order++)
                {
                    foreach (CJumpNumberText part in JumpNumberParts())
                    {
                        // Each jump-number part receives the current cell's order before the text
                        // is rebuilt.
                        part.jumpNumParameter.m_orderForArray = order;
                    }
                    // Cell 0 reuses the text generated above. Later cells regenerate only for jump
                    // numbers; otherwise every cell copies the same strokes.
                    if (order > 0 && IsJumpNumber)
                        RefreshTextString();
                    // Example: column 2, row 1 with offsets 10 and 5 shifts that copy by (20, 5).
                    float dx = (float)(column * arrayRect.m_OffsetX);
                    float dy = (float)(row * arrayRect.m_OffsetY);
                    // all replaces Vertices only after the last cell, so each cell copies the
                    // current single set of strokes.
                    foreach (LorderiaPoint pt in Vertices)
                    {
                        all.Add(new LorderiaPoint(pt.X + dx, pt.Y + dy));
                    }
                }
            }
            // Vertices now holds every cell, and refreshProperty measures the whole array.
            Vertices = all;
            refreshProperty();
        }
        #endregion

        #region 位置
        /// <summary>
        /// 平移文字
        /// </summary>
        public void SetLocaton(double dx, double dy)
        {
            // Moves the strokes, the position and the insertion point together so all placements
            // stay consistent, then marks the fill dirty.
            foreach (LorderiaPoint pt in Vertices)
            {
                pt.X += (float)dx;
                pt.Y += (float)dy;
            }
            m_x += dx;
            m_y += dy;
            ttfInfo.curPointPosition = new PointF(ttfInfo.curPointPosition.X + (float)dx, ttfInfo.curPointPosition.Y + (float)dy);
            IsCalHatchDate = true;
        }

        /// <summary>
        /// 按系统设定的定位基准点取外框上的位置
        /// </summary>
        public void RefreshLocationSystem()
        {
            LORDERIAPointEx lowerLeft = new LORDERIAPointEx();
            LORDERIAPointEx upperRight = new LORDERIAPointEx();
            if (!FindExtents(lowerLeft, upperRight))
                return;
            // m_location picks a point on a three-by-three grid of the box. location % 3 chooses
            // left, middle or right, and location / 3 chooses top, middle or bottom. Example: 4 is
            // the center and 8 the bottom-right corner.
            int location = GlobalManager.HM_GlobalData._SystemParam.m_location;
            double left = lowerLeft.X, right = upperRight.X, bottom = lowerLeft.Y, top = upperRight.Y;
            NewLocationX = (float)(location % 3 == 0 ? left : location % 3 == 1 ? (left + right) / 2 : right);
            // top is upperRight.Y, the larger Y value, so row 0 of the grid is the upper edge.
            NewLocationY = (float)(location / 3 == 0 ? top : location / 3 == 1 ? (top + bottom) / 2 : bottom);
        }

        /// <summary>
        /// 圆弧排列的文字以圆心定位
        /// </summary>
        public void RefreshLocationSystem2()
        {
            NewLocationX = ttfInfo.curPointPosition.X;
            NewLocationY = ttfInfo.curPointPosition.Y;
        }
        #endregion

        #region 序列化、克隆、撤销
        /// <summary>
        /// Keys read here must match those written in GetObjectData. The base is restored first,
        /// and TextString is set from strEdit last.
        /// </summary>
        protected HM_Text2D(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            ttfInfo = (TTF_Info)info.GetValue("ttfInfo", typeof(TTF_Info));
            Vertices = (List<LorderiaPoint>)info.GetValue("Vertices", typeof(List<LorderiaPoint>));
            Vertices_Vision = (List<LorderiaPoint>)info.GetValue("Vertices_Vision", typeof(List<LorderiaPoint>));
            m_x = info.GetDouble("X");
            m_y = info.GetDouble("Y");
            m_z = info.GetDouble("Z");
            m_width = info.GetDouble("Width");
            m_hight = info.GetDouble("Hight");
            m_angle = info.GetDouble("Angle");
            IsJumpNumber = info.GetBoolean("IsJumpNumber");
            TextChangeList = (List<CTextChange>)info.GetValue("TextChangeList", typeof(List<CTextChange>));
            IsCustomeStr = info.GetBoolean("IsCustomeStr");
            CustomeChangeText = info.GetString("CustomeChangeText");
            arrayRect = (Array_Rectangle)info.GetValue("arrayRect", typeof(Array_Rectangle));
            m_inPutText = (InPutToText)info.GetValue("m_inPutText", typeof(InPutToText));
            MarkDelayTime = info.GetDouble("MarkDelayTime");
            ChangeTextID = info.GetInt32("ChangeTextID");
            TextString = ttfInfo.strEdit;
        }

        /// <summary>
        /// Adding a field needs a key here and a matching read in the serialization constructor.
        /// Base data is written after this shape's own keys.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ttfInfo", ttfInfo);
            info.AddValue("Vertices", Vertices);
            info.AddValue("Vertices_Vision", Vertices_Vision);
            info.AddValue("X", m_x);
            info.AddValue("Y", m_y);
            info.AddValue("Z", m_z);
            info.AddValue("Width", m_width);
            info.AddValue("Hight", m_hight);
            info.AddValue("Angle", m_angle);
            info.AddValue("IsJumpNumber", IsJumpNumber);
            info.AddValue("TextChangeList", TextChangeList);
            info.AddValue("IsCustomeStr", IsCustomeStr);
            info.AddValue("CustomeChangeText", CustomeChangeText);
            info.AddValue("arrayRect", arrayRect);
            info.AddValue("m_inPutText", m_inPutText);
            info.AddValue("MarkDelayTime", MarkDelayTime);
            info.AddValue("ChangeTextID", ChangeTextID);
            base.GetObjectData(info, context);
        }

        public override LorderiaShape Clone()
        {
            // The constructor fills strEdit, scales and arrayRect; the lines below overwrite them
            // with this shape's values.
            HM_Text2D copy = new HM_Text2D(m_view, ttfInfo.strEdit);
            CopyEntityFields(copy);
            copy.entityType = entityType;
            copy.ttfInfo = ttfInfo;
            copy.m_x = m_x;
            copy.m_y = m_y;
            copy.m_z = m_z;
            copy.m_width = m_width;
            copy.m_hight = m_hight;
            copy.m_angle = m_angle;
            // Vertices are copied point by point, so editing the copy leaves this shape's strokes
            // unchanged.
            copy.Vertices = new List<LorderiaPoint>();
            foreach (LorderiaPoint pt in Vertices)
            {
                copy.Vertices.Add(new LorderiaPoint(pt.X, pt.Y, pt.Z));
            }
            copy.IsJumpNumber = IsJumpNumber;
            if (TextChangeList != null)
            {
                // Variable-text parts are cloned one by one for the same reason. A null list stays
                // null in the copy.
                copy.TextChangeList = new List<CTextChange>();
                foreach (CTextChange part in TextChangeList)
                {
                    copy.TextChangeList.Add((CTextChange)part.CloneObject());
                }
            }
            copy.IsCustomeStr = IsCustomeStr;
            copy.CustomeChangeText = CustomeChangeText;
            copy.arrayRect = arrayRect.Clone();
            // InPutToText is a struct, so curCount is copied by value, while the copy and this
            // shape share one strArray list.
            copy.m_inPutText = m_inPutText;
            copy.MarkDelayTime = MarkDelayTime;
            copy.ChangeTextID = ChangeTextID;
            copy.NewLocationX = NewLocationX;
            copy.NewLocationY = NewLocationY;
            return copy;
        }

        public override void HM_SetObjectParam(object theParam)
        {
            ((HM_Property_Text2D)theParam).RestoreParam(this);
            // After the saved properties are restored, the fill is marked dirty for the next draw.
            IsCalHatchDate = true;
        }

        public override object HM_GetObjectParam()
        {
            return new HM_Property_Text2D(this);
        }
        #endregion

        #region 作图
        /// <summary>
        /// 文本在第一次单击时已在该点生成（CreateHMObject），单击即完成插入
        /// </summary>
        public override bool OnLButtonDown(int nMouseClickCounter, PointVal_t ptVal)
        {
            // Returns m_bPlotFinished unchanged; the click point is not used.
            return m_bPlotFinished;
        }

        public override void Draw_Temp(Graphics g)
        {
            DrawSegments(g, Pens.Blue);
        }

        public override void Draw_Final(Graphics g)
        {
            DrawSegments(g, DrawPenColor);
            HM_ShapeCommon.DrawHatch(this, g, m_view);
        }

        private void DrawSegments(Graphics g, Pen pen)
        {
            // Vertices holds segments as point pairs, so i steps by two. An unpaired last point is
            // not drawn.
            for (int i = 0; i + 1 < Vertices.Count; i += 2)
            {
                g.DrawLine(pen, m_view.GetPixelFromValueX(Vertices[i].X), m_view.GetPixelFromValueY(Vertices[i].Y),
                    m_view.GetPixelFromValueX(Vertices[i + 1].X), m_view.GetPixelFromValueY(Vertices[i + 1].Y));
            }
        }
        #endregion

        #region 编辑
        public override int Edit_Start()
        {
            // A fresh list of point copies is needed because the Edit_Do methods write into
            // Vertices and must read the unchanged originals.
            m_editVertices = new List<LorderiaPoint>();
            foreach (LorderiaPoint pt in Vertices)
            {
                m_editVertices.Add(new LorderiaPoint(pt.X, pt.Y, pt.Z));
            }
            m_editX = m_x;
            m_editY = m_y;
            m_editScaleX = ttfInfo.scaleX;
            m_editScaleY = ttfInfo.scaleY;
            m_editAngle = m_angle;
            m_editCurrent = ttfInfo.curPointPosition;
            base.Edit_Start();
            return 0;
        }

        public override int Edit_DoPan(double fDeltaX, double fDeltaY)
        {
            // Both counts bound the loop, so points beyond the snapshot are left as they are.
            for (int i = 0; i < Vertices.Count && i < m_editVertices.Count; i++)
            {
                Vertices[i].X = m_editVertices[i].X + (float)fDeltaX;
                Vertices[i].Y = m_editVertices[i].Y + (float)fDeltaY;
            }
            m_x = m_editX + fDeltaX;
            m_y = m_editY + fDeltaY;
            ttfInfo.curPointPosition = new PointF(m_editCurrent.X + (float)fDeltaX, m_editCurrent.Y + (float)fDeltaY);
            return 0;
        }

        public override int Edit_DoExtent(ref PointVal_t ptRefrence, double fScaleX, double fScaleY)
        {
            for (int i = 0; i < Vertices.Count && i < m_editVertices.Count; i++)
            {
                Vertices[i].X = (float)(ptRefrence.x + (m_editVertices[i].X - ptRefrence.x) * fScaleX);
                Vertices[i].Y = (float)(ptRefrence.y + (m_editVertices[i].Y - ptRefrence.y) * fScaleY);
            }
            // Font scales take absolute factors and stay positive; a negative factor only mirrors
            // the vertices. Example: fScaleX -2 flips and doubles the strokes and doubles scaleX.
            ttfInfo.scaleX = m_editScaleX * Math.Abs(fScaleX);
            ttfInfo.scaleY = m_editScaleY * Math.Abs(fScaleY);
            ttfInfo.curPointPosition = new PointF((float)(ptRefrence.x + (m_editCurrent.X - ptRefrence.x) * fScaleX),
                (float)(ptRefrence.y + (m_editCurrent.Y - ptRefrence.y) * fScaleY));
            return 0;
        }

        public override int Edit_DoRotate(PointVal_t ptReference, double fAngle)
        {
            for (int i = 0; i < Vertices.Count && i < m_editVertices.Count; i++)
            {
                Edit_DoRotate_LorderiaPoint(Vertices[i], new PointF(m_editVertices[i].X, m_editVertices[i].Y), ptReference, fAngle);
            }
            // The insertion point goes through a temporary LorderiaPoint because
            // Edit_DoRotate_LorderiaPoint writes its result into one.
            LorderiaPoint current = new LorderiaPoint();
            Edit_DoRotate_LorderiaPoint(current, m_editCurrent, ptReference, fAngle);
            ttfInfo.curPointPosition = new PointF(current.X, current.Y);
            // The angle builds on the snapshot. Example: 30 plus a 15-degree drag gives 45,
            // however many times the drag updates.
            m_angle = m_editAngle + fAngle;
            return 0;
        }

        public override void Edit_SetRotate(PointVal_t ptReference, double fAngle)
        {
            // Wraps one rotation in Start and End, so the snapshot is fresh and refreshProperty
            // runs afterwards.
            Edit_Start();
            Edit_DoRotate(ptReference, fAngle);
            Edit_End();
        }

        public override int Edit_End()
        {
            base.Edit_End();
            // Recomputes size, position and locating point from the edited strokes, and marks the
            // fill dirty.
            refreshProperty();
            return 0;
        }
        #endregion

        #region 拾取与包围盒
        public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
        {
            // Null or empty Vertices returns false and leaves the outputs untouched.
            if (Vertices == null || Vertices.Count == 0)
                return false;
            entityLowerLeftPt.X = entityUpperRightPt.X = Vertices[0].X;
            entityLowerLeftPt.Y = entityUpperRightPt.Y = Vertices[0].Y;
            foreach (LorderiaPoint pt in Vertices)
            {
                entityLowerLeftPt.X = Math.Min(entityLowerLeftPt.X, pt.X);
                entityLowerLeftPt.Y = Math.Min(entityLowerLeftPt.Y, pt.Y);
                entityUpperRightPt.X = Math.Max(entityUpperRightPt.X, pt.X);
                entityUpperRightPt.Y = Math.Max(entityUpperRightPt.Y, pt.Y);
            }
            return true;
        }

        /// <summary>
        /// 光标落在文字外框内即选中
        /// </summary>
        public override bool IsCursorOnEntity(PointVal_t ptCursor)
        {
            LORDERIAPointEx lowerLeft = new LORDERIAPointEx();
            LORDERIAPointEx upperRight = new LORDERIAPointEx();
            // The hit test uses the bounding box in model units, without the pixel tolerance used
            // for arcs. A cursor anywhere inside the box selects the text, gaps between letters
            // included.
            return FindExtents(lowerLeft, upperRight)
                && ptCursor.x >= lowerLeft.X && ptCursor.x <= upperRight.X
                && ptCursor.y >= lowerLeft.Y && ptCursor.y <= upperRight.Y;
        }

        public override bool IsRectangleOnEntity(RectangleF rect)
        {
            // A hit needs at least one stroke point inside rect, edges included.
            foreach (LorderiaPoint pt in Vertices)
            {
                if (pt.X >= rect.Left && pt.X <= rect.Right && pt.Y >= rect.Top && pt.Y <= rect.Bottom)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 笔画线段连成的折线
        /// </summary>
        public override List<List<LorderiaPoint>> GetBoundaryPoints()
        {
            // The segment pairs go to connectLines, whose polylines serve outline output, PLT
            // export and the marked-point lists.
            List<PointF> pairs = new List<PointF>();
            foreach (LorderiaPoint pt in Vertices)
            {
                pairs.Add(new PointF(pt.X, pt.Y));
            }
            return connectLines(pairs);
        }

        public override List<List<LorderiaPoint>> GetShapePoints()
        {
            return HM_ShapeCommon.GetShapePoints(this);
        }

        /// <summary>
        /// 刷新整个View  包括边界
        /// </summary>
        public void RefreshView()
        {
            m_view.ZoomViewRefreshBound();
            m_view.UnlockCurrectImage();
            m_view.Refresh();
        }

        public override void RefreshBound()
        {
            m_view.ReFresh_ZoomViewBound();
            base.RefreshBound();
        }
        #endregion

        #region 输出
        public override int UDMGenBin(ref HM_DAL_UdmGenerator theUDM)
        {
            return HM_ShapeCommon.UDMGenBin(this, ref theUDM, GenOutline, true);
        }

        public int UDMGenMarkParaBin(ref HM_DAL_UdmGenerator theUDM, ref GlobalManager.DefaultMarkParemeterStruct lastMarkParameter)
        {
            return HM_ShapeCommon.UDMGenMarkParaBin(this, ref theUDM, ref lastMarkParameter);
        }

        public override int UDMGroupGenBin(ref HM_DAL_UdmGenerator theUDM)
        {
            // Same output as UDMGenBin, without a repeat loop around it.
            return HM_ShapeCommon.UDMGenBin(this, ref theUDM, GenOutline, false);
        }

        public override int UDMGenBinFlyMode(ref HM_DAL_UdmGenerator theUDM)
        {
            return HM_ShapeCommon.UDMGenBinFly(this, ref theUDM, GenOutline, true);
        }

        public override int UDMGenBinGroupFlyMode(ref HM_DAL_UdmGenerator theUDM)
        {
            // Fly output without the repeat loop.
            return HM_ShapeCommon.UDMGenBinFly(this, ref theUDM, GenOutline, false);
        }

        /// <summary>
        /// 条码下方文字：随条码一起输出，不单独循环
        /// </summary>
        public void BarcodeTextUDM(ref HM_DAL_UdmGenerator theUDM)
        {
            // HM_ShapeCommon.UDMGenBin writes a part only while its index is 0 and then sets it to
            // -1. Resetting both indexes lets the text be written again with its barcode, and no
            // repeat loop is added.
            nUDMIndex = 0;
            nUDMIndexHatch = 0;
            HM_ShapeCommon.UDMGenBin(this, ref theUDM, GenOutline, false);
        }

        private void GenOutline(HM_DAL_UdmGenerator theUDM)
        {
            // Each connected stroke becomes one polyline command. GenPolyline skips strokes with
            // fewer than two points.
            foreach (List<LorderiaPoint> stroke in GetBoundaryPoints())
            {
                HM_ShapeCommon.GenPolyline(theUDM, stroke);
            }
        }

        public override void GenScript(ref StringBuilder strScript)
        {
            // Script line format is "text2d x,y,text;" with six decimals for the position.
            strScript.Append("text2d " + m_x.ToString("F6") + "," + m_y.ToString("F6") + "," + ttfInfo.strEdit + ";\r\n");
        }

        public override void ConventToPlt(StreamWriter sw)
        {
            foreach (List<LorderiaPoint> stroke in GetBoundaryPoints())
            {
                // A single-point stroke has no pen-down move, so it is skipped.
                if (stroke.Count < 2)
                    continue;
                string info = "PU" + (stroke[0].X * 40).ToString(CultureInfo.InvariantCulture) + "," + (stroke[0].Y * 40).ToString(CultureInfo.InvariantCulture) + ";";
                for (int i = 1; i < stroke.Count; i++)
                {
                    info += "PD" + (stroke[i].X * 40).ToString(CultureInfo.InvariantCulture) + "," + (stroke[i].Y * 40).ToString(CultureInfo.InvariantCulture) + ";";
                }
                sw.WriteLine(info);
            }
            // The base output follows the stroke lines.
            base.ConventToPlt(sw);
        }

        public override List<PointF> Get2DdataTo3DModel()
        {
            return HM_ShapeCommon.Get2DdataTo3DModel(this);
        }

        public override string GetPropertyType()
        {
            return "Text";
        }

        public override string GetShapeName()
        {
            // With a ShapeName set, the text is appended after an underscore; otherwise the text
            // alone is the name.
            if (!string.IsNullOrEmpty(ShapeName))
            {
                return ShapeName + "_" + ttfInfo.strEdit;
            }
            return ttfInfo.strEdit;
        }
        #endregion
    }
}
