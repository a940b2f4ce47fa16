/*
 * Represents a two-dimensional barcode as an editable drawing shape. A barcode generator turns the
 * encode settings into relative skip and mark records, and these are parsed into unscaled line
 * segments plus a GraphicsPath whose bounds later set the scale. Drawing, hit tests and export
 * each map those base segments onto the shape's current size, lower-left location and angle, which
 * fills m_PointFList. An optional caption is rendered through HM_TTF and centred below the code.
 * Interactive edits run in a fixed order: Edit_Start copies the committed values into temp_
 * fields, the Edit_Do methods change only those copies for Draw_Temp to preview, and Edit_End
 * writes them back and regenerates the code.
 */
#region
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework.Shapes;
using EvdeVio.Object.Dialog;
using OblaTia.Interface;
using Dradefen.Barcodes;
using Lorderia.Framework.Hatch;
using FileRead;
#endregion

namespace DrataTix
{
    /// <summary>
    /// 实现二维码图形
    /// </summary>
    [Serializable]
    public class HM_Barcode : LorderiaBarcode, I_HM_EntityCommon
    {
        /// <summary>
        /// Pending angle, signed width and signed height of an edit in progress. Edit_Start and the
        /// Edit_Do, flip and turn methods set them, Draw_Temp draws them, and only Edit_End commits
        /// them.
        /// </summary>
        private double temp_Angle = 0;
        private double temp_Width = 0;
        private double temp_Height = 0;
        /// <summary>
        /// Committed centre reference. Edit_Start copies it into tem_CenterPoint_X and
        /// tem_CenterPoint_Y and Edit_End writes it back from them, so the turn methods change only
        /// the tem_ copies.
        /// </summary>
        public double CenterPoint_X = 0;
        public double CenterPoint_Y = 0;
        /// <summary>
        /// Corner vertices of the code rectangle in the order upper-left, upper-right, lower-right,
        /// lower-left. FindExtents writes entries 0 to 3 directly whenever the list is non-empty,
        /// and the list is serialized under the key verticesInfo.
        /// </summary>
        private ArrayList verticesInfo;

        /// <summary>
        /// View used for model-to-pixel conversion, repaint and bound refresh, and to create the
        /// caption renderer.
        /// </summary>
        private UserControl_ZoomView m_view;

        /// <summary>
        /// Scratch corner vertices filled at insertion and by ADDProximityPoint, then appended to
        /// verticesInfo through AddVertex.
        /// </summary>
        private LORDERIAVertex tempVertex1 = new LORDERIAVertex(0, 0);
        private LORDERIAVertex tempVertex2 = new LORDERIAVertex(0, 0);
        private LORDERIAVertex tempVertex3 = new LORDERIAVertex(0, 0);
        private LORDERIAVertex tempVertex4 = new LORDERIAVertex(0, 0);

        /// <summary>
        /// Corners used while dragging. OnMouseMove measures the cursor against temp_insertPt and
        /// stores the opposite corner in temp_secondPt, and Edit_DoProximityPoint pans both.
        /// </summary>
        private LORDERIAPointEx temp_insertPt = new LORDERIAPointEx(0, 0);
        private LORDERIAPointEx temp_secondPt = new LORDERIAPointEx(0, 0);


        /// <summary>
        /// Caption renderer. It is created with the shape and recreated on demand if it is null.
        /// </summary>
        public HM_TTF ttf = null;
        /// <summary>
        /// Encode settings read by the generator, by the Width and Height setters, by the drawing
        /// conditions and by the text log, and written to the serialization stream.
        /// </summary>
        private EncodeData encodeData;
        public BarcodeTextInfo barcodeTextInfo;
        public HM_Text2D textData;
        /// <summary>
        /// Signed drawing size. Before each use its magnitude is reset to Width and Height while
        /// its sign is kept, so a negative value records a flipped axis and selects an adjusted
        /// angle in the drawing and vertex code.
        /// </summary>
        public double DrawWidth = 0;
        public double DrawHeight = 0;
        /// <summary>
        /// Unscaled segment endpoints from the generator, stored in pairs as start then end.
        /// refreshBarcodePoints scales, rotates and moves them into m_PointFList.
        /// </summary>
        List<PointF> basebacodePoints = null;
        /// <summary>
        /// Unscaled path holding the same segments. Only its bounding box is read, to derive the
        /// scale factors and the rotation pivot in refreshBarcodePoints.
        /// </summary>
        public System.Drawing.Drawing2D.GraphicsPath m_graphicsPath = null;
        /// <summary>
        /// Text-file logging switches and target path, read by OutPutToText and WriteText.
        /// </summary>
        public OutPutText m_outPutText;
        public BarcodeAdvPar m_barAdvPar;
        /// <summary>
        /// Size of the last box found by FindExtents, including the caption when it is shown.
        /// </summary>
        private double BoundWidth = 0;
        private double BoundHeight = 0;
        /// <summary>
        /// Caption width and height as first rendered by CreateFirstTextData.
        /// </summary>
        private double srcWidth = 0;
        private double srcHigth = 0;


        /// <summary>
        /// Edges of the last extents box. RefreshLocationSystem picks NewLocationX and NewLocationY
        /// from them.
        /// </summary>
        public double LeftBound;
        public double RightBound;
        public double UpBound;
        public double DownBound;
        /// <summary>
        /// Backing store for LocationX, LocationY and LocationZ: the lower-left corner of the
        /// unrotated code, which is also the point the drawing rotates about.
        /// </summary>
        private LORDERIAPointEx LowerLeftPoint = new LORDERIAPointEx();
        private LORDERIAPointEx UpperRightPoint = new LORDERIAPointEx();
        /// <summary>
        /// Backing fields of Width, Height, Angle and BarCodeText.
        /// </summary>
        private double dCodeWidth = 0;
        private double dCodeHeight = 0;
        private double dAngle = 0;
        private string strCodeText = "";
        /// <summary>
        /// Raw code size reported by the generator, before any border is added. OnMouseMove uses
        /// their ratio to keep the dragged rectangle in proportion.
        /// </summary>
        private double m_dCodeWidth = 0;
        private double m_dCodeHeight = 0;

        /// <summary>
        /// Copied by Clone and written to the serialization stream.
        /// </summary>
        public int ChangeTextID;
        public bool IsChangeText = false;

        /// <summary>
        /// 临时位置
        /// </summary>
        private LORDERIAPointEx temp_LocationPt=new LORDERIAPointEx();

        /// <summary>
        /// Border rectangle corners computed at insertion.
        /// </summary>
        private PointF[] BorderRectPts = new PointF[4];

        /// <summary>
        /// One generator per shape. CreateBarcode re-initializes it with the current encode data on
        /// every call.
        /// </summary>
        private BarcodeGenerator barcodeGenerator = new BarcodeGenerator();

        /// <summary>
        /// Reused pixel-space path. Within one Draw_Final call, drawBarCode resets and refills it,
        /// and DrawBarcodeTextData then does the same.
        /// </summary>
        private GraphicsPath graphicsOutLine = new GraphicsPath();
        /// <summary>
        /// Offset returned by Gen_RecycleHead and the packet index read right after it. They are
        /// kept so UDMGenBin can close the repeat block with Gen_RecycleTail after the outline and
        /// hatch parts are written.
        /// </summary>
        private uint noffset = 0;
        private byte Addr = 0;

        /// <summary>
        /// Builds an empty barcode bound to a view: type tag, empty vertex list, default caption
        /// settings, text-file output off and an empty advanced parameter list. No encode data is
        /// set here, so SetEncodeData must run before CreateBarcode, the Width and Height setters
        /// or any drawing.
        /// </summary>
        public HM_Barcode(UserControl_ZoomView _view)
        {
            this.m_view = _view;

            this.entityType = LorderiaShapeType.Barcode;
            this.verticesInfo = new ArrayList();

            InitializeBarcodeText(_view);

            this.m_outPutText.outPutText = false;
            this.m_outPutText.outPutTime = false;
            this.m_outPutText.checkMark = false;
            this.m_outPutText.filePath = "";
            m_barAdvPar = new BarcodeAdvPar();
            m_barAdvPar.advParList = new List<AdvancePar>();
        }

        /// <summary>
        /// Resets the caption to defaults: Arial, size 1, a 3 by 1 target box, no character gap,
        /// unit scale, no offset, equal scaling and no hatch patterns. It also creates a new empty
        /// text entity and a new renderer, so any previous caption geometry is dropped.
        /// </summary>
        public void InitializeBarcodeText(UserControl_ZoomView _view)
        {
            this.barcodeTextInfo = new BarcodeTextInfo();
            this.barcodeTextInfo.ttfInfo = new TTF_Info();
            this.barcodeTextInfo.ttfInfo.PatternDataList = new List<HatchPattern>();
            this.barcodeTextInfo.ttfInfo.fontType = "Arial";
            this.barcodeTextInfo.ttfInfo.fontSize = 1;
            this.barcodeTextInfo.ttfInfo.Width = 3;
            this.barcodeTextInfo.ttfInfo.Height = 1;
            this.barcodeTextInfo.ttfInfo.charGap = 0;
            this.barcodeTextInfo.ttfInfo.scaleX = 1.0;
            this.barcodeTextInfo.ttfInfo.scaleY = 1.0;
            this.barcodeTextInfo.offsetX = 0;
            this.barcodeTextInfo.offsetY = 0;
            this.barcodeTextInfo.equalScale = true;

            this.textData = new HM_Text2D(_view, "");
            this.ttf = new HM_TTF(m_view);
        }
        /// <summary>
        /// Rebinds the view used by this shape for pixel conversion and repaint. textData and ttf
        /// are not rebound here.
        /// </summary>
        public void SetView(ref UserControl_ZoomView _view)
        {
            this.m_view = _view;
        }

        /// <summary>
        /// Copies the shape. It creates a fresh barcode on the same view, copies base fields,
        /// geometry, signed draw size, encode data, caption settings and output options, clones
        /// each corner vertex and the text entity, and finally calls CreateBarcode so the copy
        /// builds its own base segments and path.
        /// </summary>
        public override LorderiaShape Clone()
        {
            HM_Barcode result = new HM_Barcode(this.m_view);
            base.CopyEntityFields(result);
            result.m_dCodeWidth = this.m_dCodeWidth;
            result.m_dCodeHeight = this.m_dCodeHeight;
            result.LocationX = this.LocationX;
            result.LocationY = this.LocationY;
            result.LocationZ = this.LocationZ;
            result.LowerLeftPoint = (LORDERIAPointEx)this.LowerLeftPoint.Clone();
            result.Width = this.Width;
            result.Height = this.Height;
            result.Angle = this.Angle;
            result.DrawWidth = this.DrawWidth;
            result.DrawHeight = this.DrawHeight;
            result.markPointTime = this.markPointTime;
            result.ColorRGB = base.ColorRGB;
            result.encodeData = encodeData;
            result.m_graphicsPath = this.m_graphicsPath;

            // Vertex clones are added in source order, keeping the upper-left, upper-right,
            // lower-right, lower-left layout that FindExtents indexes into.
            for (int i = 0; i < this.VerticesAray.Count; i++)
            {
                LORDERIAVertex vertex = (LORDERIAVertex)((LORDERIAVertex)this.VerticesAray[i]).Clone();
                result.AddVertex(ref vertex);
            }

            result.isJumpNumber = this.isJumpNumber;
            result.IsChangeText = this.IsChangeText;
            result.ChangeTextID = this.ChangeTextID;
            // The copy gets its own list object, and each entry of the source list is added to it.
            result.TextChangeList = new List<CTextChange>();
            if (this.textChangeList != null)
            {
                foreach (CTextChange item in this.textChangeList)
                {
                    CTextChange tc = new CTextChange();
                    tc = item;
                    result.TextChangeList.Add(tc);
                }
            }
            result.NewLocationX = this.NewLocationX;
            result.NewLocationY = this.NewLocationY;
            result.barcodeTextInfo = this.barcodeTextInfo;
            result.textData = (HM_Text2D)this.textData.Clone();
            result.m_outPutText = this.m_outPutText;
            result.m_barAdvPar = this.m_barAdvPar;
            // The advanced parameter list is rebuilt as a new List holding the same entries as the
            // source.
            result.m_barAdvPar.advParList = new List<AdvancePar>(this.m_barAdvPar.advParList);

            result.CreateBarcode();

            return result;
        }

        /// <summary>
        /// Restores a barcode from serialization. encodeData is read first because CreateBarcode
        /// and the Width and Height setters both read it. CreateBarcode sets Width and Height from
        /// the generated code, and the stored values read afterwards replace them. m_view is not
        /// restored here, so SetView has to supply it.
        /// </summary>
        protected HM_Barcode(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            encodeData = (EncodeData)info.GetValue("encodeData", typeof(EncodeData));
            SetEncodeData(encodeData);
            CreateBarcode();
            m_dCodeWidth = info.GetDouble("CodeWidth");
            m_dCodeHeight = info.GetDouble("CodeHeight");
            LowerLeftPoint = (LORDERIAPointEx)info.GetValue("LowerLeftPoint", typeof(LORDERIAPointEx));
            Width = info.GetDouble("Width");
            Height = info.GetDouble("Height");
            Angle = info.GetDouble("Angle");
            DrawWidth = info.GetDouble("DrawWidth");
            DrawHeight = info.GetDouble("DrawHeight");
            verticesInfo = (ArrayList)info.GetValue("verticesInfo", typeof(ArrayList));
            textChangeList = (List<CTextChange>)info.GetValue("textChangeList", typeof(List<CTextChange>));
            isJumpNumber = (bool)info.GetValue("isJumpNumber", typeof(bool));
            IsChangeText = (bool)info.GetValue("IsChangeText", typeof(bool));
            ChangeTextID = (int)info.GetValue("ChangeTextID", typeof(int));
            markPointTime = info.GetSingle("markPointTime");

            #region text
            // The text settings are read inside a try. If the stream has no "barcodeTextInfo"
            // entry, the object gets the defaults that InitializeBarcodeText sets.
            try
            {
                barcodeTextInfo = (BarcodeTextInfo)info.GetValue("barcodeTextInfo", typeof(BarcodeTextInfo));
            }
            catch (Exception)
            {
                InitializeBarcodeText(m_view);
            }
            // textData is read with GetValue, which throws if the stream has no textData key.
            textData = (HM_Text2D)info.GetValue("textData", typeof(HM_Text2D));
            #endregion


            m_outPutText = (OutPutText)info.GetValue("m_outPutText", typeof(OutPutText));
            // A new empty path is created only if CreateBarcode above left none, which happens
            // when the generator reports failure.
            if (m_graphicsPath == null)
            {
                m_graphicsPath = new GraphicsPath();
            }

            m_barAdvPar= (BarcodeAdvPar)info.GetValue("m_barAdvPar", typeof(BarcodeAdvPar));
        }

        /// <summary>
        /// Writes every key that the serialization constructor reads; keys and types must stay
        /// paired with it. The base data is added last.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("encodeData", encodeData);
            info.AddValue("CodeWidth", m_dCodeWidth);
            info.AddValue("CodeHeight", m_dCodeHeight);
            info.AddValue("LowerLeftPoint", this.LowerLeftPoint);
            info.AddValue("Width", Width);
            info.AddValue("Height", Height);
            info.AddValue("Angle", Angle);
            info.AddValue("DrawWidth", DrawWidth);
            info.AddValue("DrawHeight", DrawHeight);
            info.AddValue("verticesInfo", verticesInfo);
            info.AddValue("textChangeList", this.textChangeList);
            info.AddValue("isJumpNumber", isJumpNumber);
            info.AddValue("IsChangeText", IsChangeText);
            info.AddValue("ChangeTextID", ChangeTextID);
            info.AddValue("markPointTime", markPointTime);

            #region text
            info.AddValue("barcodeTextInfo", this.barcodeTextInfo);
            info.AddValue("textData", textData);
            #endregion
            info.AddValue("m_outPutText", m_outPutText);
            info.AddValue("m_barAdvPar", m_barAdvPar);
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// 跟踪器传通用参数到Shape
        /// </summary>
        public override void HM_SetObjectParam(Object theParam)
        {
            // Applies a property object built by HM_GetObjectParam back onto this shape. The
            // argument must be an HM_Property_Barcode or the cast throws.
            HM_Property_Barcode curParam = (HM_Property_Barcode)theParam;
            curParam.RestoreParam(this);
        }

        /// <summary>
        /// Shape传通用参数到跟踪器
        /// </summary>
        public override Object HM_GetObjectParam()
        {
            return new HM_Property_Barcode(this);
        }

        public void HM_GenerateShape(SerializationInfo info, StreamingContext context)
        {
        }

        public override void HM_SetObjectData(ref LorderiaShape theDummyShape)
        {


        }

        /// <summary>
        /// Mirrors across the X axis by negating the pending Y location, the signed height and the
        /// angle, then lets the base class mirror its own data. Only temp_ values change, so
        /// Edit_End must follow to commit them.
        /// </summary>
        public override int Edit_DoFlip_Y()
        {
            this.temp_LocationPt.Y = this.LocationY * (-1);
            this.temp_Height = this.DrawHeight * (-1);
            this.temp_Angle = -this.Angle;
            base.Edit_DoFlip_Y();

            return 0;
        }
        /// <summary>
        /// Mirrors across the Y axis by negating the pending X location and the signed width. The
        /// pending angle becomes 180 minus Angle, or -180 when the pending angle is 0.
        /// </summary>
        public override int Edit_DoFlip_X()
        {
            this.temp_LocationPt.X = this.LocationX * (-1);
            this.temp_Width = this.DrawWidth * (-1);
            if (this.temp_Angle == 0)
            {
                this.temp_Angle = -180;
            }
            else
            {
                this.temp_Angle = 180 - this.Angle;
            }
            base.Edit_DoFlip_X();
            return 0;
        }

        /// <summary>
        /// Horizontal turn about the vertical line x = point.x. The pending X becomes 2·point.x −
        /// LocationX, so LocationX 3 turned about x 10 gives 17. The width sign and angle change as
        /// in Edit_DoFlip_X, and the pivot X is recorded for CenterPoint_X.
        /// </summary>
        public override int Edit_Horizontal_Turn(PointVal_t point)
        {
            this.tem_CenterPoint_X = point.x;
            this.temp_Width = this.DrawWidth * (-1);
            if (this.temp_Angle == 0)
            {
                this.temp_Angle = -180;
            }
            else
            {
                this.temp_Angle = 180 - this.Angle;
            }
            this.temp_LocationPt.X = this.LocationX * (-1) + 2 * point.x;

            return 0;
        }
        /// <summary>
        /// Vertical turn about y = point.y. The pending Y becomes 2·point.y − LocationY, so
        /// LocationY 4 turned about y 1 gives -2. The signed height and the angle are negated.
        /// </summary>
        public override int Edit_Vertical_Turn(PointVal_t point)
        {
            this.temp_Height = this.DrawHeight * (-1);
            this.tem_CenterPoint_Y = point.y;
            this.temp_LocationPt.Y = this.LocationY * (-1) + 2 * point.y;
            this.temp_Angle = -this.Angle;

            return 0;
        }

        /// <summary>
        /// Returns the current settings object. SetEncodeData replaces it without regenerating
        /// anything, so CreateBarcode has to be called afterwards for the change to show.
        /// </summary>
        public EncodeData GetEncodeData()
        {
            return this.encodeData;
        }
        public void SetEncodeData(EncodeData encodeData)
        {
            this.encodeData = encodeData;
        }
        public void SetBarcodeTextInfo(BarcodeTextInfo barcodeTextInfo)
        {
            this.barcodeTextInfo = barcodeTextInfo;
        }

        private double tem_CenterPoint_X = 0;
        private double tem_CenterPoint_Y = 0;

        /// <summary>
        /// Runs the generator in metric units on the current encode data. When the generator
        /// reports success, the base segments, the path and Width and Height are rebuilt from its
        /// output. On failure nothing changes and the previous geometry stays.
        /// </summary>
        public void CreateBarcode()
        {
            double[] bcData = new double[0];
            int nCodeLen = 0;
            double dCodeWidth = 0;
            double dCodeHeight = 0;


            barcodeGenerator.Initialize(encodeData, eBarcodeUnits.BCD_METRIC, new string[0]);
            if (barcodeGenerator.GetBarcodeData(ref bcData, ref nCodeLen, ref dCodeWidth, ref dCodeHeight))
            {
                AnalysisBarcodeData(bcData, nCodeLen, dCodeWidth, dCodeHeight);
            }
        }

        /// <summary>
        /// Parses the generator's flat array of three-value records (code, dx, dy) with a running
        /// pen position that starts at 0,0. Width and Height become the code size, plus twice the
        /// left and top border distances when negative polarity is on. For example, a 20 by 20 code
        /// with borders of 1 gives 22 by 22. The parsed segments then pass through comebinaLines.
        /// </summary>
        private void AnalysisBarcodeData(double[] bcData, int nCodeLen, double dCodeWidth, double dCodeHeight)
        {
            this.basebacodePoints = new List<PointF>();
            this.m_graphicsPath = new GraphicsPath();

            m_dCodeWidth = dCodeWidth;
            m_dCodeHeight = dCodeHeight;

            if (encodeData.nNegativePolarity == 1)
            {
                Width = dCodeWidth + encodeData.dLeftBorderDis * 2; //抠码加外框
                Height = dCodeHeight + encodeData.dTopBorderDis * 2;
            }
            else
            {
                Width = dCodeWidth;
                Height = dCodeHeight;
            }


            // Every branch that sets step sets it to 3, so records are read at offsets 0, 3, 6 and
            // so on.
            int step = 3;
            int ncodeattribute = 40;
            double[] bcPoint = new double[5];

            double x = 0;
            double y = 0;
            for (int j = 0; j < nCodeLen - 1; j += step)
            {
                ncodeattribute = (int)bcData[j];
                bcPoint[1] = bcData[j + 1];
                bcPoint[2] = bcData[j + 2];

                // A record of code 40 only moves the pen by its offsets. A record of code 41 also
                // emits a segment from the old position to the new one. Any other code is skipped
                // without moving the pen.
                switch (ncodeattribute)
                {
                    case 40: //Cod_Skip
                        x = x + bcPoint[1];
                        y = y + bcPoint[2];
                        step = 3;
                        break;
                    case 41: //Cod_Mark
                        PointF _point = new PointF((float)x, (float)y);
                        PointF _point1 = new PointF((float)(x + bcPoint[1]), (float)(y + bcPoint[2]));
                        basebacodePoints.Add(_point);
                        basebacodePoints.Add(_point1);
                        // StartFigure keeps each segment separate in the path. Skip moves add no
                        // geometry, so the path bounds cover the marked segments only.
                        m_graphicsPath.StartFigure();
                        m_graphicsPath.AddLine(_point, _point1);
                        x = x + bcPoint[1];
                        y = y + bcPoint[2];
                        step = 3;
                        break;
                    default:
                        break;
                }
            }

            Console.Write("AnalysisFinish\n");

            // Merging may rebuild the list. Fewer than two points afterwards means nothing can be
            // drawn, and a message box reports bad barcode data.
            this.basebacodePoints = comebinaLines(this.basebacodePoints);
            if (this.basebacodePoints == null || this.basebacodePoints.Count < 2)
            {
                MessageBox.Show("二维码数据有误");
            }
        }

        /// <summary>
        /// 根据基础点集 和参数  获取恰当的实际点集
        /// </summary>
        /// <returns></returns>
        private void refreshBarcodePoints(double seeWidth, double seeHeight, LORDERIAPointEx locationPt, double dAngle)
        {
            // With no usable base segments the method shows a message and returns, leaving
            // m_PointFList as it was.
            if (this.basebacodePoints == null || this.basebacodePoints.Count < 2)
            {
                MessageBox.Show("二维码数据有误");
                return;
            }

            // Maps the path's bounding box onto a seeWidth by seeHeight rectangle whose lower-left
            // corner is locationPt, rotated by dAngle radians. Callers pass the negated angle, so
            // a positive Angle turns the code counter-clockwise. The path's Left edge goes to
            // locationPt.X and its Bottom, the largest generator y, to the top edge.
            float renderWith = (float)seeWidth;
            float rendetHight = (float)seeHeight;
            // Rotated top-left corner: locationPt plus seeHeight along the rotated up direction.
            // The path's scaled left-bottom pivot lands here. At angle 0 this is locationPt.X,
            // locationPt.Y + seeHeight.
            float afterMoveRotateLocationX = (float)(locationPt.X + rendetHight * Math.Sin(dAngle));
            float afterMoveRotateLocationY = (float)(locationPt.Y + rendetHight * Math.Cos(dAngle));



            // X and Y are scaled independently. Path bounds of 10 by 10 drawn at 20 by 20 give a
            // factor of 2 on both axes.
            double scalX = renderWith / this.m_graphicsPath.GetBounds().Width;
            double scalY = rendetHight / this.m_graphicsPath.GetBounds().Height;

            double leftP = this.m_graphicsPath.GetBounds().Left;
            double bottomP = this.m_graphicsPath.GetBounds().Bottom;

            // The scaled left-bottom corner of the path is the rotation pivot, and tempOfX and
            // tempOfY move that pivot onto the rotated top-left corner.
            double ofWidthWithLeft = leftP * scalX;
            double ofHightWithBottom = bottomP * scalY;

            double tempOfX = afterMoveRotateLocationX - ofWidthWithLeft;
            double tempOfY = afterMoveRotateLocationY - ofHightWithBottom;

            m_PointFList = new List<PointF>();

            for (int i = 0; i < this.basebacodePoints.Count; i++)
            {
                PointF tempPoint = new PointF();
                double tempXValue = this.basebacodePoints[i].X * scalX;
                double tempYValue = this.basebacodePoints[i].Y * scalY;

                // Rotates each point about the pivot by dAngle. Worked case at angle 0, with
                // bounds left 0, top 0, size 10 by 10, scale 2 and location 5,5: base point (0,10)
                // maps to (5,25) and (0,0) maps to (5,5), so a larger generator y ends up higher
                // in model coordinates.
                double tempRotateXValue = (tempXValue - ofWidthWithLeft) * Math.Cos(dAngle) + (tempYValue - ofHightWithBottom) * Math.Sin(dAngle) + ofWidthWithLeft;
                double tempRotateYValue = -(tempXValue - ofWidthWithLeft) * Math.Sin(dAngle) + (tempYValue - ofHightWithBottom) * Math.Cos(dAngle) + ofHightWithBottom;

                tempPoint.X = (float)(tempRotateXValue + tempOfX);
                tempPoint.Y = (float)(tempRotateYValue + tempOfY);
                m_PointFList.Add(tempPoint);
            }
        }

        /// <summary>
        /// Regenerates the caption when it is enabled. The text is rendered at angle 0 to measure
        /// it, its scale is set so it matches the target box, and it is rendered again so the real
        /// size can be written back to the settings. A third render uses the shape angle, and
        /// finally the text is translated so the centre of its extents sits on
        /// GetBarcodeTextCenter.
        /// </summary>
        public void CreateTextData()
        {
            #region Text
            if (this.barcodeTextInfo.textEnable)
            {
                textData.OutLine = true;
                // The caption is first placed at the barcode's lower-left location. Its final
                // position comes from the centring step below, so this point only seeds the
                // renderer.
                TTF_Info newTtfInfo = this.barcodeTextInfo.ttfInfo;
                newTtfInfo.curPointPosition.X = (float)LocationX;
                newTtfInfo.curPointPosition.Y = (float)LocationY;

                textData.setTTFInfo(newTtfInfo);
                textData.setCurrentPoint(new PointF(newTtfInfo.curPointPosition.X, newTtfInfo.curPointPosition.Y));
                textData.IsCalHatchDate = true;
                if (ttf == null)
                {
                    ttf = new HM_TTF(m_view);
                }
                // Equal scaling uses the height ratio on both axes, so the width follows the
                // font's proportions. A target height of 2 with a measured height of 4 gives 0.5
                // for X and Y.
                if (this.barcodeTextInfo.equalScale)
                {
                    textData.Angle = 0;
                    ttf.Do_TTF_Hatch(ref this.textData, newTtfInfo.strEdit, newTtfInfo.curPointPosition.X, newTtfInfo.curPointPosition.Y);
                    textData.ttfInfo.scaleX = this.barcodeTextInfo.ttfInfo.Height / textData.Hight;
                    textData.ttfInfo.scaleY = this.barcodeTextInfo.ttfInfo.Height / textData.Hight;
                    ttf.Do_TTF_Hatch(ref this.textData, newTtfInfo.strEdit, newTtfInfo.curPointPosition.X, newTtfInfo.curPointPosition.Y);
                    // The measured size after scaling becomes the new target box, so the next call
                    // starts from the rendered size.
                    this.barcodeTextInfo.ttfInfo.Width = textData.Width;
                    this.barcodeTextInfo.ttfInfo.Height = textData.Hight;
                    textData.Angle = Angle;
                    ttf.Do_TTF_Hatch(ref this.textData, newTtfInfo.strEdit, newTtfInfo.curPointPosition.X, newTtfInfo.curPointPosition.Y);
                }
                else
                {
                    // Free scaling fits width and height separately. A target of 6 by 2 with a
                    // measured 3 by 4 gives 2 on X and 0.5 on Y.
                    textData.Angle = 0;
                    ttf.Do_TTF_Hatch(ref this.textData, newTtfInfo.strEdit, newTtfInfo.curPointPosition.X, newTtfInfo.curPointPosition.Y);
                    textData.ttfInfo.scaleX = this.barcodeTextInfo.ttfInfo.Width / textData.Width;
                    textData.ttfInfo.scaleY = this.barcodeTextInfo.ttfInfo.Height / textData.Hight;
                    ttf.Do_TTF_Hatch(ref this.textData, newTtfInfo.strEdit, newTtfInfo.curPointPosition.X, newTtfInfo.curPointPosition.Y);
                    this.barcodeTextInfo.ttfInfo.Width = textData.Width;
                    this.barcodeTextInfo.ttfInfo.Height = textData.Hight;
                    textData.Angle = Angle;
                    ttf.Do_TTF_Hatch(ref this.textData, newTtfInfo.strEdit, newTtfInfo.curPointPosition.X, newTtfInfo.curPointPosition.Y);
                }
                // Centres the rendered caption by moving the midpoint of its extents box onto the
                // point below the code, translating every vertex by the same offset.
                LORDERIAPointEx lowerLeftPoint_text = new LORDERIAPointEx();
                LORDERIAPointEx upperRightPoint_text = new LORDERIAPointEx();
                textData.FindExtents(lowerLeftPoint_text, upperRightPoint_text);
                LORDERIAPointEx textCenter = new LORDERIAPointEx((lowerLeftPoint_text.X + upperRightPoint_text.X) / 2, (lowerLeftPoint_text.Y + upperRightPoint_text.Y) / 2);
                PointF barcodeTextCenter = GetBarcodeTextCenter();
                float moveX = (float)(barcodeTextCenter.X - textCenter.X);
                float moveY = (float)(barcodeTextCenter.Y - textCenter.Y);
                foreach (LorderiaPoint item in textData.Vertices)
                {
                    item.X += moveX;
                    item.Y += moveY;
                }

                // After the move, hatch data is rebuilt from the caption's pattern list when there
                // is one, otherwise it is cleared and hatching is switched off.
                if (this.barcodeTextInfo.ttfInfo.PatternDataList.Count > 0)
                {
                    CDrawEx.UpdateLoadedData(this.m_view, textData, this.barcodeTextInfo.ttfInfo.PatternDataList, textData.HatchPointData);
                    textData.HatchLine = true;
                }
                else
                {
                    textData.HatchPointData.Clear();
                    textData.HatchLine = false;
                }
            }
            else
            {
                // With the caption off, the text entity's outline and hatch flags are both
                // cleared, so drawing and export skip it.
                textData.OutLine = false;
                textData.HatchLine = false;
            }
            #endregion
        }

        /// <summary>
        /// First-time caption build used at insertion. It renders once at the shape angle with the
        /// stored scale, takes the rendered size as the target box and as srcWidth and srcHigth,
        /// and then centres the text the same way CreateTextData does.
        /// </summary>
        public void CreateFirstTextData()
        {
            #region Text
            if (this.barcodeTextInfo.textEnable)
            {
                textData.OutLine = true;
                TTF_Info newttfinfo = this.barcodeTextInfo.ttfInfo;
                newttfinfo.curPointPosition.X = (float)LocationX;
                newttfinfo.curPointPosition.Y = (float)LocationY;
                textData.Angle = Angle;
                textData.setTTFInfo(newttfinfo);
                textData.setCurrentPoint(new PointF(newttfinfo.curPointPosition.X, newttfinfo.curPointPosition.Y));
                textData.IsCalHatchDate = true;

                if (ttf == null)
                {
                    ttf = new HM_TTF(m_view);
                }
                ttf.Do_TTF_Hatch(ref this.textData, newttfinfo.strEdit, newttfinfo.curPointPosition.X, newttfinfo.curPointPosition.Y);

                this.barcodeTextInfo.ttfInfo.Width = textData.Width;
                this.barcodeTextInfo.ttfInfo.Height = textData.Hight;

                srcWidth = textData.Width;
                srcHigth = textData.Hight;

                LORDERIAPointEx lowerLeftPoint_text = new LORDERIAPointEx();
                LORDERIAPointEx upperRightPoint_text = new LORDERIAPointEx();

                textData.FindExtents(lowerLeftPoint_text, upperRightPoint_text);
                LORDERIAPointEx textCenter = new LORDERIAPointEx((lowerLeftPoint_text.X + upperRightPoint_text.X) / 2, (lowerLeftPoint_text.Y + upperRightPoint_text.Y) / 2);
                PointF barcodeTextCenter = GetBarcodeTextCenter();
                float moveX = (float)(barcodeTextCenter.X - textCenter.X);
                float moveY = (float)(barcodeTextCenter.Y - textCenter.Y);
                foreach (LorderiaPoint item in textData.Vertices)
                {
                    item.X += moveX;
                    item.Y += moveY;
                }
                if (this.barcodeTextInfo.ttfInfo.PatternDataList.Count > 0)
                {
                    CDrawEx.UpdateLoadedData(this.m_view, textData, this.barcodeTextInfo.ttfInfo.PatternDataList, textData.HatchPointData);
                    textData.HatchLine = true;
                }
                else
                {
                    textData.HatchPointData.Clear();
                    textData.HatchLine = false;
                }
            }
            else
            {
                textData.OutLine = false;
                textData.HatchLine = false;
            }
            #endregion
        }

        /// <summary>
        /// Returns the caption centre. It starts at the centre of the corner vertices' box, moves
        /// down by half of Height plus 3, adds the user offsets, then rotates about the box centre
        /// by Angle. With no vertices the box centre is 0,0. Vertices spanning 0..10 on both axes
        /// with Height 10, no offset and angle 0 give (5, -3).
        /// </summary>
        public PointF GetBarcodeTextCenter()
        {
            double minX = verticesInfo.Count > 0 ? ((LORDERIAVertex)verticesInfo[0]).Vertex.X : 0;
            double maxX = minX;
            double minY = verticesInfo.Count > 0 ? ((LORDERIAVertex)verticesInfo[0]).Vertex.Y : 0;
            double maxY = minY;
            // The loop visits the first vertex again, so the seeded values only provide a starting
            // point for the min and max.
            if (verticesInfo.Count > 0)
            {
                maxX = ((LORDERIAVertex)verticesInfo[0]).Vertex.X;
                minY = ((LORDERIAVertex)verticesInfo[0]).Vertex.Y;
                minX = ((LORDERIAVertex)verticesInfo[0]).Vertex.X;
                maxY = ((LORDERIAVertex)verticesInfo[0]).Vertex.Y;
                foreach (LORDERIAVertex item in verticesInfo)
                {
                    minX = Math.Min(minX, item.Vertex.X);
                    minY = Math.Min(minY, item.Vertex.Y);
                    maxX = Math.Max(maxX, item.Vertex.X);
                    maxY = Math.Max(maxY, item.Vertex.Y);
                }
            }
            PointVal_t pt = new PointVal_t((float)(maxX + minX) / 2, (float)(maxY + minY) / 2);
            PointF textCenter = new PointF((float)pt.x, (float)(pt.y - this.Height / 2 - 3));
            textCenter.X += (float)this.barcodeTextInfo.offsetX;
            textCenter.Y += (float)this.barcodeTextInfo.offsetY;
            PointF newCenter = new PointF();
            this.Edit_DoRotate_PointF(ref newCenter, textCenter, pt, Angle);
            return newCenter;
        }

        /// <summary>
        /// Angle already applied to the caption by RotateBarcodeText. Each call rotates the text
        /// only by the difference to the current Angle.
        /// </summary>
        public double tempTextAngle = 0;
        /// <summary>
        /// Rotates the caption about the barcode's lower-left location. With tempTextAngle 30 and
        /// Angle 45 the text turns by 15 and 45 is stored. Hatch data is then rebuilt or cleared to
        /// match.
        /// </summary>
        public void RotateBarcodeText()
        {
            double dAngle = Angle - tempTextAngle;
            PointVal_t ptref = new PointVal_t(this.LocationX, this.LocationY);
            this.textData.Edit_SetRotate(ptref, dAngle);
            tempTextAngle = Angle;
            if (this.barcodeTextInfo.ttfInfo.PatternDataList.Count > 0)
            {
                CDrawEx.UpdateLoadedData(this.m_view, textData, this.barcodeTextInfo.ttfInfo.PatternDataList, textData.HatchPointData);
                textData.HatchLine = true;
            }
            else
            {
                textData.HatchPointData.Clear();
                textData.HatchLine = false;
            }
        }

        /// <summary>
        /// 更新文本数据
        /// </summary>
        public void RefreshTextData()
        {
            // Copies the encoded string into the caption, rebuilds the caption and repaints. After
            // this call the caption shows the current encode string.
            this.barcodeTextInfo.ttfInfo.strEdit = this.encodeData.szString;
            CreateTextData();
            RefreshView();
        }

        #region position
        /// <summary>
        /// [ICanvas]快捷菜单按下时间
        /// </summary>
        public override bool OnLButtonDown(int nMouseClickCounter, PointVal_t ptVal)
        {
            // Only insert mode reacts. The first left click places the lower-left corner, builds
            // the border rectangle and the four corner vertices from the current Width and Height,
            // renders the caption and ends placement. Once placement has finished, further clicks
            // return false.
            if (m_view.EditMode == EEditMode.Default)//选择状态
            {

            }
            else if (m_view.EditMode == EEditMode.Insert)//添加元素状态
            {
                if (m_bPlotFinished)
                {
                    return false;
                }
                this.LocationX = ptVal.x;
                this.LocationY = ptVal.y;
                this.LocationZ = ptVal.z;


                // The border points are the code box grown by the left border distance on both
                // sides horizontally and by the top border distance above and below, listed
                // clockwise from the upper-left.
                BorderRectPts[0].X = (float)(LocationX - encodeData.dLeftBorderDis);
                BorderRectPts[0].Y = (float)(LocationY + Height + encodeData.dTopBorderDis);
                BorderRectPts[1].X = (float)(LocationX + Width + encodeData.dLeftBorderDis);
                BorderRectPts[1].Y = (float)(LocationY + Height + encodeData.dTopBorderDis);
                BorderRectPts[2].X = (float)(LocationX + Width + encodeData.dLeftBorderDis);
                BorderRectPts[2].Y = (float)(LocationY - encodeData.dTopBorderDis);
                BorderRectPts[3].X = (float)(LocationX - encodeData.dLeftBorderDis);
                BorderRectPts[3].Y = (float)(LocationY - encodeData.dTopBorderDis);

                // The corners are added as upper-left, upper-right, lower-right, lower-left, the
                // same order that FindExtents and ADDProximityPoint rebuild.
                this.tempVertex1.Vertex.X = ptVal.x;
                this.tempVertex1.Vertex.Y = ptVal.y + Height;

                this.tempVertex2.Vertex.X = ptVal.x + Width;
                this.tempVertex2.Vertex.Y = tempVertex1.Vertex.Y;

                this.tempVertex3.Vertex.X = tempVertex2.Vertex.X;
                this.tempVertex3.Vertex.Y = ptVal.y;

                this.tempVertex4.Vertex.X = ptVal.x;
                this.tempVertex4.Vertex.Y = ptVal.y;

                this.AddVertex(ref tempVertex1);
                this.AddVertex(ref tempVertex2);
                this.AddVertex(ref tempVertex3);
                this.AddVertex(ref tempVertex4);

                // The caption is built after the vertices exist because its centre is derived from
                // them.
                CreateFirstTextData();

                m_bPlotFinished = true;

                return m_bPlotFinished;
            }
            else if (m_view.EditMode == EEditMode.Move)//移动元素状态
            {

            }
            else if (m_view.EditMode == EEditMode.Zoom)//放大元素状态
            {

            }

            return false;
        }
        /// <summary>
        /// [ICanvas]快捷菜单按下时间
        /// </summary>
        public override bool OnRButtonDown(int nMouseClickCounter, PointVal_t ptVal)
        {
            if (m_view.EditMode == EEditMode.Default)//选择状态
            {

            }
            else if (m_view.EditMode == EEditMode.Insert)//添加元素状态
            {
                // A right click ends placement only while placement is still open and the counter
                // reports a second click.
                if (m_bPlotFinished == false && nMouseClickCounter == 2)
                {
                    m_bPlotFinished = true;
                    return m_bPlotFinished;
                }
                return false;
            }

            return false;
        }
        /// <summary>
        /// 编辑开始
        /// </summary>
        public override int Edit_Start()
        {
            // Takes the snapshot for an edit: the pending location, signed size, angle, lattice
            // radius and centre start out equal to the committed values. Every Edit_Do method and
            // Draw_Temp work from these copies, so Edit_Start must run first.
            this.temp_LocationPt.X = this.LocationX;
            this.temp_LocationPt.Y = this.LocationY;
            this.temp_LocationPt.Z = this.LocationZ;

            // Resyncs the signed draw size with Width and Height while keeping its sign. DrawWidth
            // -5 with Width 8 becomes -8.
            if (DrawWidth < 0)
            {
                DrawWidth = -Width;
            }
            else
            {
                DrawWidth = Width;
            }

            if (DrawHeight < 0)
            {
                DrawHeight = -Height;
            }
            else
            {
                DrawHeight = Height;
            }
            this.temp_Width = ((float)this.DrawWidth);
            this.temp_Height = ((float)this.DrawHeight);
            this.temp_Angle = this.Angle;
            // Baseline lattice radius, so repeated Edit_DoExtent calls during one drag scale from
            // the start value instead of compounding.
            tmpLatticeBarRadius = this.encodeData.dLatticeBarRadius;
            tem_CenterPoint_X = this.CenterPoint_X;
            tem_CenterPoint_Y = this.CenterPoint_Y;
            base.Edit_Start();
            return 0;
        }
        /// <summary>
        /// 执行形状元素的旋转操作
        /// </summary>
        /// <param name="ptReference">旋转参考点</param>
        /// <param name="fAngle">旋转角度</param>
        public override int Edit_DoRotate(PointVal_t ptReference, double fAngle)
        {

            // Rotates the lower-left location about the reference point into the pending location
            // and adds fAngle to the pending angle; the size is left as it is. Angle 350 plus 20
            // gives a pending 370, which Edit_End folds to 10.
            base.Edit_DoRotate_Start(ptReference, fAngle);
            LORDERIAVertex entityLowerLeftPt = new LORDERIAVertex();
            base.Edit_DoRotate_Vertex(ref entityLowerLeftPt, new LORDERIAVertex(LocationX, LocationY, LocationZ), ptReference, fAngle);

            this.temp_LocationPt.X = entityLowerLeftPt.Vertex.X;
            this.temp_LocationPt.Y = entityLowerLeftPt.Vertex.Y;
            this.temp_LocationPt.Z = entityLowerLeftPt.Vertex.Z;

            temp_Angle = this.Angle + fAngle;
            base.Edit_DoRotate_End();
            return 0;
        }

        private double tmpLatticeBarRadius = 0;

        /// <summary>
        /// 执行形状元素的变形操作
        /// </summary>
        /// <param name="ptRefrence">变形基点</param>
        /// <param name="fScaleX">X方向变形缩放值</param>
        /// <param name="fScaleY">Y方向变形缩放值</param>
        public override int Edit_DoExtent(ref PointVal_t ptRefrence, double fScaleX, double fScaleY)
        {
            // Scales the pending size from the committed draw size by the factors and scales the
            // lattice radius from the Edit_Start baseline. The pending angle is reset to the
            // committed Angle.
            temp_Angle = Angle;
            LORDERIAPointEx entityLowerLeftPt = new LORDERIAPointEx(this.LocationX, this.LocationY, this.LocationZ);
            // QR and Micro QR codes keep a square aspect. If either factor shrinks, both take the
            // smaller one; otherwise both take the larger. Factors 0.8 and 1.2 give 0.8 for both,
            // and 1.5 and 1.2 give 1.5 for both.
            if (this.encodeData.bcType == eBarcodeType.BCD_QRCODE || this.encodeData.bcType == eBarcodeType.BCD_MICROQRCODE)
            {
                if (fScaleX < 1 || fScaleY < 1)
                {
                    fScaleX = fScaleX < fScaleY ? fScaleX : fScaleY;
                    fScaleY = fScaleX < fScaleY ? fScaleX : fScaleY;
                }
                else
                {
                    fScaleX = fScaleX > fScaleY ? fScaleX : fScaleY;
                    fScaleY = fScaleX > fScaleY ? fScaleX : fScaleY;
                }
            }
            temp_Width = (float)(fScaleX * this.DrawWidth);
            temp_Height = (float)(fScaleY * this.DrawHeight);
            // The lattice radius follows the X factor only.
            encodeData.dLatticeBarRadius = fScaleX * tmpLatticeBarRadius;
            // The base helper updates the pending location from the committed lower-left corner,
            // the reference point and the factors.
            base.Edit_DoExtent_PointEx(ref this.temp_LocationPt, entityLowerLeftPt, ref ptRefrence, fScaleX, fScaleY);

            return 0;
        }

        /// <summary>
        /// 刷新整个View  包括边界
        /// </summary>
        public void RefreshView()
        {
            // Recomputes the view bounds before unlocking and repainting the view.
            m_view.ZoomViewRefreshBound();
            m_view.UnlockCurrectImage();
            m_view.Refresh();
        }
        /// <summary>
        /// 执行图形元素的平移操作
        /// </summary>
        /// <param name="fDeltaX">平移距离X</param>
        /// <param name="fDeltaY">平移距离Y</param>
        public override int Edit_DoPan(double fDeltaX, double fDeltaY)
        {
            // Panning only shifts the pending location, computed from the committed lower-left
            // corner and the deltas; Edit_End commits it.
            LORDERIAPointEx entityLowerLeftPt = new LORDERIAPointEx(this.LocationX, this.LocationY, this.LocationZ);

            base.Edit_DoPan_PointEx(ref this.temp_LocationPt, entityLowerLeftPt, fDeltaX, fDeltaY);

            return 0;
        }
        /// <summary>
        /// 执行形状关键点拖拉操作
        /// </summary>
        /// <param name="nProximityPoint">拖拉的热点标记</param>
        /// <param name="ptReference">拖拉参考点</param>
        /// <param name="fDeltaX">拖拉距离X</param>
        /// <param name="fDeltaY">拖拉距离Y</param>
        public override int Edit_DoProximityPoint(int nProximityPoint, PointVal_t ptReference, double fDeltaX, double fDeltaY)
        {
            // Drags a corner handle. Handle 0 moves the insert point by both deltas and handle 2
            // moves the second point by both. Handles 1 and 3 split the move, sending Y to the
            // insert point and X to the second point. Results land only in temp_insertPt and
            // temp_secondPt.
            LORDERIAPointEx temp_entityLowerLeftPt = this.temp_insertPt;
            LORDERIAPointEx temp_entityUpperRighttPt = this.temp_secondPt;
            switch (nProximityPoint)
            {
                case 0:
                    Edit_DoPan_PointEx(ref this.temp_insertPt, this.insertPt, fDeltaX, fDeltaY);
                    Edit_DoPan_PointEx(ref this.temp_secondPt, this.secondPt, 0, 0);
                    break;
                case 1:
                    Edit_DoPan_PointEx(ref this.temp_insertPt, this.insertPt, 0, fDeltaY);
                    Edit_DoPan_PointEx(ref this.temp_secondPt, this.secondPt, fDeltaX, 0);
                    break;
                case 2:
                    Edit_DoPan_PointEx(ref this.temp_insertPt, this.insertPt, 0, 0);
                    Edit_DoPan_PointEx(ref this.temp_secondPt, this.secondPt, fDeltaX, fDeltaY);
                    break;
                case 3:
                    Edit_DoPan_PointEx(ref this.temp_insertPt, this.insertPt, 0, fDeltaY);
                    Edit_DoPan_PointEx(ref this.temp_secondPt, this.secondPt, fDeltaX, 0);
                    break;
            }
            return 0;
        }
        /// <summary>
        /// 编辑完成
        /// </summary>
        public override int Edit_End()
        {
            // Commits the pending edit: location, angle folded by one turn, Width and Height as
            // magnitudes with the sign kept in DrawWidth and DrawHeight, and the centre.
            // CreateBarcode then regenerates the code for the new size.
            this.LocationX = this.temp_LocationPt.X;
            this.LocationY = this.temp_LocationPt.Y;
            this.LocationZ = this.temp_LocationPt.Z;

            // One full turn is removed in either direction, so 370 becomes 10 and -400 becomes
            // -40. Values beyond two turns stay outside that range.
            if (temp_Angle >= 360)
            {
                temp_Angle -= 360;
            }
            else if (temp_Angle <= -360)
            {
                temp_Angle += 360;
            }

            this.Angle = temp_Angle;
            // The Width and Height setters ignore values of 0 or below. A pending size of 0
            // therefore keeps the old size while DrawWidth or DrawHeight still becomes 0.
            this.Width = Math.Abs(temp_Width);
            this.Height = Math.Abs(temp_Height);
            DrawWidth = this.temp_Width;
            DrawHeight = this.temp_Height;
            this.CenterPoint_X = tem_CenterPoint_X;
            this.CenterPoint_Y = tem_CenterPoint_Y;
            base.Edit_End();
            CreateBarcode();
            return 0;
        }
        /// <summary>
        /// 图形旋转
        /// </summary>
        /// <param name="ptReference">旋转参考点</param>
        /// <param name="fAngle">旋转角度</param>
        public override void Edit_SetRotate(PointVal_t ptReference, double fAngle)
        {
            // Runs a complete start, rotate and end cycle so the rotation is committed at once,
            // then lets the base class rotate its own data.
            Edit_Start();
            Edit_DoRotate(ptReference, fAngle);
            Edit_End();
            base.Edit_SetRotate(ptReference, fAngle);
        }

        /// <summary>
        /// Appends to the corner list when it exists. Calls made while the list is null are
        /// ignored.
        /// </summary>
        public void AddVertex(ref LORDERIAVertex vertex)
        {
            if (this.verticesInfo != null)
            {
                this.verticesInfo.Add(vertex);
            }
        }

        /// <summary>
        /// Ray-casting test against the corner polygon. It counts crossings of a ray running from
        /// the target to the right and returns true for an odd count. The list must hold at least
        /// one vertex. The first edge checked runs from the last vertex to the first, which closes
        /// the polygon.
        /// </summary>
        public bool IsPointInsidePolygon(LORDERIAPointEx targetPt)
        {
            int cnt = 0;

            LORDERIAPointEx pt = ((LORDERIAVertex)verticesInfo[verticesInfo.Count - 1]).Vertex;
            for (int i = 0; i < VerticesNo; i++)
            {
                LORDERIAPointEx pt2 = ((LORDERIAVertex)verticesInfo[i]).Vertex;
                // 射线的X坐标在线段两端X坐标之间
                if ((targetPt.Y - pt.Y) * (targetPt.Y - pt2.Y) <= 0)
                {
                    // 射线与线段有交点
                    double k = pt2.Y - pt.Y;
                    // j is the X at which the edge meets the horizontal line through the target.
                    // For edge (0,0) to (4,4) and target (1,2), j = 2·4/4 + 0 = 2, which lies on
                    // the edge and to the right of the target, so the crossing counts.
                    double b = pt2.X - pt.X;
                    double j = (targetPt.Y - pt.Y) * b / k + pt.X; // j为线段上的一点: (j, targetPt.Y)
                    // j在pt1和pt2之间并且j大于targetPt.X
                    if ((j - pt.X) * (j - pt2.X) <= 0 && j >= targetPt.X)
                    {
                        // An edge's direction decides whether a hit at a vertex counts: each edge
                        // ignores a hit exactly at its lower endpoint. A ray passing through a
                        // vertex where the boundary continues is therefore counted once.
                        // Horizontal edges, at angle 0 or pi, never count.
                        double angle = Math.Atan2((pt2.Y - pt.Y), (pt2.X - pt.X));
                        if (angle > 0 && angle < Math.PI)
                        {
                            // targetPt在pt2的上方, 也要计算在内
                            // j和targetPt.Y如果等于pt1.Y, 就不计算在内了
                            if (!(j == pt.X && targetPt.Y == pt.Y))
                            {
                                cnt++;
                            }
                        }
                        else if (angle < 0 && angle > -Math.PI)
                        {
                            // targetPt在pt2的下方, pt2就不计算在内了
                            if (!(j == pt2.X && targetPt.Y == pt2.Y))
                            {
                                cnt++;
                            }
                        }
                    }
                }
                pt = pt2;
            }
            return (cnt % 2 == 1); // cnt是奇数时,目标点(targetPt)在多边形(polygon)内
        }

        /// <summary>
        /// 判断点是否在矩形内
        /// </summary>
        private static bool IsPointInRectangle(RectangleF rect, PointF point)
        {
            // Point test against a rectangle with its edges included. Top is the smaller Y, so Y
            // must lie between Top and Bottom.
            double x = point.X;
            double y = point.Y;
            return x >= rect.Left && x <= rect.Right && y <= rect.Bottom && y >= rect.Top;
        }

        public override bool IsRectangleOnEntity(RectangleF rect)
        {
            // Rectangle selection. The shape is selected if any outline point lies inside the
            // rectangle or any span between neighbouring points crosses it; the outline loop steps
            // by one point and the hatch loop by two. m_PointFList must already have been filled
            // by a draw or refresh.
            for (int i = 0; i < m_PointFList.Count - 1; i++)
            {
                if (IsPointInRectangle(rect, m_PointFList[i]) || IsPointInRectangle(rect, m_PointFList[i + 1]))
                {
                    return true;
                }
                if (RSIntersection(rect, m_PointFList[i], m_PointFList[i + 1]))
                {
                    return true;
                }
            }
            if (base.HatchPointData.Count > 0)
            {
                for (int i = 0; i < base.HatchPointData.Count - 1; i += 2)
                {
                    if (IsPointInRectangle(rect, base.HatchPointData[i]) || IsPointInRectangle(rect, base.HatchPointData[i + 1]))
                    {
                        return true;
                    }
                    if (RSIntersection(rect, base.HatchPointData[i], base.HatchPointData[i + 1]))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 实现图形元素各种系统操作的鼠标移动响应方法
        /// </summary>
        /// <param name="nMouseClickCounter">鼠标点击计数器</param>
        /// <param name="ptVal">鼠标值</param>
        public override bool OnMouseMove(int nMouseClickCounter, PointVal_t ptVal)
        {
            // The cursor is snapped so the dragged rectangle keeps the code's height-to-width
            // ratio. A code 20 wide by 10 high gives a ratio of 0.5. A cursor offset of (4, 6) has
            // slope 1.5, so X is pushed out to 12 from the insert point and Y is kept.
            double getAngle = m_dCodeHeight / m_dCodeWidth;

            double _x = ptVal.x - temp_insertPt.X;
            double _y = ptVal.y - temp_insertPt.Y;

            #region
            // Straight above or below the insert point the slope is infinite, so X is adjusted.
            // Exactly on the insert point the slope is NaN, the comparison fails, and Y is set to
            // the insert Y.
            double mAngle = Math.Abs(_y / _x);
            if (mAngle > getAngle)
            {
                if (_x > 0)
                {
                    ptVal.x = temp_insertPt.X + Math.Abs(_y / getAngle);
                }
                else
                {
                    ptVal.x = temp_insertPt.X - Math.Abs(_y / getAngle);
                }
            }
            else
            {
                if (_y > 0)
                {
                    ptVal.y = temp_insertPt.Y + Math.Abs(_x * getAngle);
                }
                else
                {
                    ptVal.y = temp_insertPt.Y - Math.Abs(_x * getAngle);
                }
            }
            #endregion

            if (m_view.EditMode == EEditMode.Default)//选择状态
            {

            }
            else if (m_view.EditMode == EEditMode.Insert)//添加元素状态
            {
                // While placement is open and a click has been made, the second corner follows the
                // cursor. The pending location becomes the lower-left of the two corners and the
                // pending size their absolute differences.
                if (m_bPlotFinished == false)
                {
                    if (nMouseClickCounter > 0)
                    {
                        temp_secondPt.X = ptVal.x;
                        temp_secondPt.Y = ptVal.y;
                        tempVertex2.Vertex.X = ptVal.x;
                        tempVertex3.Vertex.X = ptVal.x;
                        tempVertex3.Vertex.Y = ptVal.y;
                        tempVertex4.Vertex.Y = ptVal.y;

                        if (temp_insertPt.X < temp_secondPt.X)
                        {
                            this.temp_LocationPt.X = temp_insertPt.X;
                        }
                        else
                        {
                            this.temp_LocationPt.X = temp_secondPt.X;
                        }
                        if (temp_insertPt.Y > temp_secondPt.Y)
                        {
                            this.temp_LocationPt.Y = (float)temp_secondPt.Y;
                        }
                        else
                        {
                            this.temp_LocationPt.Y = (float)temp_insertPt.Y;
                        }
                        temp_Width = (float)(Math.Abs(temp_insertPt.X - temp_secondPt.X));
                        temp_Height = (float)(Math.Abs(temp_insertPt.Y - temp_secondPt.Y));
                    }
                    else
                    {

                    }
                    return m_bPlotFinished;
                }
            }
            else if (m_view.EditMode == EEditMode.Move)//移动元素状态
            {
                if (nMouseClickCounter > 0)
                {

                }
            }
            else if (m_view.EditMode == EEditMode.Zoom)//放大元素状态
            {
                if (nMouseClickCounter > 0)
                {

                }
            }
            else if (m_view.EditMode == EEditMode.Default)//拖动元素状态
            {
                if (IsPointInsidePolygon(new LORDERIAPointEx(ptVal.x, ptVal.y)))
                {
                    m_bProximityPoints = true;
                }
                else
                {
                    m_bProximityPoints = false;
                }
            }

            return false;
        }
        /// <summary>
        /// 绘制EtlBarcode
        /// </summary>
        /// <param name="g">绘图对象</param>
        public override void Draw_Temp(Graphics g)
        {
            // Previews the pending edit in blue. A negative width selects an adjusted angle: with
            // the height positive the angle minus 180 is used, and with both negative 180 plus the
            // angle. The result is negated and converted to radians for refreshBarcodePoints.
            double _dAngle = this.temp_Angle;
            if (this.temp_Width < 0 && this.temp_Height > 0)
            {
                _dAngle = this.temp_Angle - 180;
            }
            else if (this.temp_Width < 0 && this.temp_Height < 0)
            {
                _dAngle = 180 + this.temp_Angle;
            }
            double mAngle = -_dAngle * Math.PI / 180;
            drawBarCode(g, System.Drawing.Pens.Blue, temp_Width, temp_Height, temp_LocationPt, mAngle);
        }
        /// <summary>
        /// 绘制EtlBarcode
        /// </summary>
        /// <param name="g">绘图对象</param>
        public override void Draw_Final(Graphics g)
        {
            // Draws the committed code. The signed size is resynced to Width and Height, the angle
            // is adjusted for flips as in Draw_Temp, the caption is drawn, and shape hatch lines
            // are drawn when the condition below holds.
            if (this.DrawWidth < 0)
            {
                DrawWidth = -Width;
            }
            else
            {
                DrawWidth = Width;
            }

            if (this.DrawHeight < 0)
            {
                DrawHeight = -Height;
            }
            else
            {
                DrawHeight = Height;
            }

            LORDERIAPointEx entityLowerLeftPt_Barcode = new LORDERIAPointEx(LocationX, LocationY, LocationZ);
            double _dAngle = this.Angle;
            if (this.DrawWidth < 0 && this.DrawHeight > 0)
            {
                _dAngle = this.Angle - 180;
            }
            else if (this.DrawWidth < 0 && this.DrawHeight < 0)
            {
                _dAngle = 180 + this.Angle;
            }
            double mAngle = -_dAngle * Math.PI / 180;
            drawBarCode(g, this.DrawPenColor, DrawWidth, DrawHeight, entityLowerLeftPt_Barcode, mAngle);
            DrawBarcodeTextData(g, DrawWidth, DrawHeight, entityLowerLeftPt_Barcode, mAngle);

            // Because && binds tighter than ||, hatching is drawn when dot-matrix mode is on with
            // a non-zero matrix type, or when the encode data's hatch flag is 0.
            if (encodeData.bDotMatrixBarCodeEnable == 1 && encodeData.nMatrixBarType != 0 || encodeData.bHatchEnable == 0)
            {
                if (base.PatternDataList.Count > 0)
                {
                    // Hatch lines are rebuilt from the patterns once after IsCalHatchDate is set,
                    // then reused on later paints.
                    if (base.IsCalHatchDate)
                    {
                        CDrawEx.UpdateLoadedData(this.m_view, this, this.PatternDataList, base.HatchPointData);
                        base.IsCalHatchDate = false;
                    }
                    base.GraphicsHatchPath.Reset();
                    for (int i = 0; i < base.HatchPointData.Count - 1; i += 2)
                    {
                        PointF startPoint = new PointF();
                        startPoint.X = (float)m_view.GetPixelFromValueX(base.HatchPointData[i].X);
                        startPoint.Y = (float)m_view.GetPixelFromValueY(base.HatchPointData[i].Y);
                        PointF endPoint = new PointF();
                        endPoint.X = (float)m_view.GetPixelFromValueX(base.HatchPointData[i + 1].X);
                        endPoint.Y = (float)m_view.GetPixelFromValueY(base.HatchPointData[i + 1].Y);
                        base.GraphicsHatchPath.StartFigure();
                        base.GraphicsHatchPath.AddLine(startPoint, endPoint);
                    }
                    g.DrawPath(this.DrawPenColor, base.GraphicsHatchPath);
                }
                else
                {
                    base.GraphicsHatchPath.Reset();
                    base.HatchPointData.Clear();
                }
            }
        }
        /// <summary>
        /// 绘制条码
        /// </summary>
        /// <param name="g">绘图对象</param>
        /// <param name="pen">画笔</param>
        /// <param name="seeWidth">宽度</param>
        /// <param name="seeHeight">高度</param>
        /// <param name="locationPt">坐标</param>
        /// <param name="dAngle">角度</param>
        private void drawBarCode(Graphics g, Pen pen, double seeWidth, double seeHeight, LORDERIAPointEx locationPt, double dAngle)
        {
            // Maps the base segments for the given size, location and angle into m_PointFList,
            // converts each pair to pixels and strokes each pair as its own figure in one path.
            // The model-space list stays in m_PointFList for hit tests and export.
            refreshBarcodePoints(seeWidth, seeHeight, locationPt, dAngle);

            List<PointF> PointFlist = m_PointFList;

            if (PointFlist == null || PointFlist.Count < 2)
            {
                MessageBox.Show("drawBarCode error 二维码数据有误");
                return;
            }
            graphicsOutLine.Reset();
            for (int i = 0; i < PointFlist.Count - 1; i += 2)
            {
                PointF startPoint = new PointF();
                startPoint.X = (float)m_view.GetPixelFromValueX(PointFlist[i].X);
                startPoint.Y = (float)m_view.GetPixelFromValueY(PointFlist[i].Y);
                PointF endPoint = new PointF();
                endPoint.X = (float)m_view.GetPixelFromValueX(PointFlist[i + 1].X);
                endPoint.Y = (float)m_view.GetPixelFromValueY(PointFlist[i + 1].Y);
                graphicsOutLine.StartFigure();
                graphicsOutLine.AddLine(startPoint, endPoint);
            }
            g.DrawPath(pen, graphicsOutLine);
        }
        /// <summary>
        /// 绘制条码上文字
        /// </summary>
        /// <param name="g">绘图对象</param>
        /// <param name="seeWidth">宽度</param>
        /// <param name="seeHeight">高度</param>
        /// <param name="locationPt">坐标</param>
        /// <param name="dAngle">角度</param>
        public void DrawBarcodeTextData(Graphics g, double seeWidth, double seeHeight, LORDERIAPointEx locationPt, double dAngle)
        {
            // Caption vertices and hatch points are read as start and end pairs, so a trailing odd
            // point is ignored. Drawing reuses the barcode's outline path and the shape's hatch
            // path, and both are rebuilt on each paint.
            if (this.barcodeTextInfo.textEnable)
            {
                PointF startPoint = new PointF(0, 0);
                PointF endPoint = new PointF(0, 0);
                graphicsOutLine.Reset();
                for (int i = 0; i < textData.Vertices.Count - 1; i += 2)
                {
                    startPoint.X = (float)m_view.GetPixelFromValueX(textData.Vertices[i].X);
                    startPoint.Y = (float)m_view.GetPixelFromValueY(textData.Vertices[i].Y);
                    endPoint.X = (float)m_view.GetPixelFromValueX(textData.Vertices[i + 1].X);
                    endPoint.Y = (float)m_view.GetPixelFromValueY(textData.Vertices[i + 1].Y);
                    graphicsOutLine.StartFigure();
                    graphicsOutLine.AddLine(startPoint, endPoint);
                }
                g.DrawPath(this.DrawPenColor, graphicsOutLine);
                if (this.barcodeTextInfo.ttfInfo.PatternDataList.Count > 0)
                {
                    base.GraphicsHatchPath.Reset();
                    for (int i = 0; i < textData.HatchPointData.Count - 1; i += 2)
                    {
                        startPoint.X = (float)m_view.GetPixelFromValueX(textData.HatchPointData[i].X);
                        startPoint.Y = (float)m_view.GetPixelFromValueY(textData.HatchPointData[i].Y);
                        endPoint.X = (float)m_view.GetPixelFromValueX(textData.HatchPointData[i + 1].X);
                        endPoint.Y = (float)m_view.GetPixelFromValueY(textData.HatchPointData[i + 1].Y);
                        base.GraphicsHatchPath.StartFigure();
                        base.GraphicsHatchPath.AddLine(startPoint, endPoint);
                    }
                    g.DrawPath(this.DrawPenColor, base.GraphicsHatchPath);
                }
            }
        }

        /// <summary>
        /// 绘制元素各热点Grip
        /// </summary>
        /// <param name="g">绘图设备</param>
        public override void DrawProximityPoints(Graphics g)
        {
            // Builds the grip list from the refreshed corner vertices and converts it to pixels
            // before the base class draws the grips.
            ArrayList proximityList = new ArrayList();
            proximityList = ADDProximityPoint(proximityList);
            ArrayList pixelfPointList = m_view.ToPixelFFromValue_LORDERIAPointEX(ref proximityList);
            base.DrawProximityPoints(g, ref pixelfPointList);
        }
        /// <summary>
        /// 将图形的几何特征添加到关键点数组ProximityList中
        /// </summary>
        /// <param name="proximityList">关键点</param>
        public override ArrayList ADDProximityPoint(ArrayList proximityList)
        {
            // Rebuilds the four corners from the location, signed size and flip-adjusted angle,
            // then hands them to the base class as grips. A non-empty list is cleared first, so
            // once the list exists it ends with four entries in upper-left, upper-right,
            // lower-right, lower-left order.
            if (this.DrawWidth < 0)
            {
                DrawWidth = -Width;
            }
            else
            {
                DrawWidth = Width;
            }

            if (this.DrawHeight < 0)
            {
                DrawHeight = -Height;
            }
            else
            {
                DrawHeight = Height;
            }

            if (this.VerticesNo > 0)
            {
                verticesInfo.Clear();
            }

            // Here the angle is used without negation, because these corner formulas rotate
            // counter-clockwise directly. At angle 90 with width 10, height 4 and location 0,0
            // they give upper-left (-4,0), upper-right (-4,10) and lower-right (0,10).
            double mAngle = Angle * Math.PI / 180;
            if (this.DrawWidth < 0 && this.DrawHeight > 0)
            {
                mAngle = (Angle - 180) * Math.PI / 180;
            }
            else if (this.DrawWidth < 0 && this.DrawHeight < 0)
            {
                mAngle = (180 + Angle) * Math.PI / 180;
            }
            tempVertex1.Vertex.X = LocationX - DrawHeight * Math.Sin(mAngle);
            tempVertex1.Vertex.Y = LocationY + DrawHeight * Math.Cos(mAngle);

            tempVertex2.Vertex.X = tempVertex1.Vertex.X + DrawWidth * Math.Cos(mAngle);
            tempVertex2.Vertex.Y = tempVertex1.Vertex.Y + DrawWidth * Math.Sin(mAngle);

            tempVertex3.Vertex.X = LocationX + DrawWidth * Math.Cos(mAngle);
            tempVertex3.Vertex.Y = LocationY + DrawWidth * Math.Sin(mAngle);

            tempVertex4.Vertex.X = LocationX;
            tempVertex4.Vertex.Y = LocationY;

            AddVertex(ref tempVertex1);
            AddVertex(ref tempVertex2);
            AddVertex(ref tempVertex3);
            AddVertex(ref tempVertex4);

            return base.ADDProximityPoint(proximityList);
        }

        /// <summary>
        /// 获取几何图形边界点,更新图形边界
        /// </summary>
        /// <param name="entityLowerLeftPt">引用型参数"元素左下点"</param>
        /// <param name="entityUpperRightPt">引用型参数"元素右上点"</param>
        /// <returns>(bool)"元素是否有边界定义点"</returns>
        public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
        {
            // Recomputes the four corners in place from location, size and angle and takes their
            // min and max as the extents. With the caption on, it regenerates the caption and
            // grows the box to cover its vertices. The bounds fields and the anchored location are
            // updated each time. With no vertices it returns false and leaves the output points
            // untouched; with vertices, entries 0 to 3 must exist.
            if (VerticesNo > 0)
            {
                if (this.DrawWidth < 0)
                {
                    DrawWidth = -Width;
                }
                else
                {
                    DrawWidth = Width;
                }

                if (this.DrawHeight < 0)
                {
                    DrawHeight = -Height;
                }
                else
                {
                    DrawHeight = Height;
                }

                double mAngle = Angle * Math.PI / 180;
                if (this.DrawWidth < 0 && this.DrawHeight > 0)
                {
                    mAngle = (Angle - 180) * Math.PI / 180;
                }
                else if (this.DrawWidth < 0 && this.DrawHeight < 0)
                {
                    mAngle = (180 + Angle) * Math.PI / 180;
                }

                ((LORDERIAVertex)verticesInfo[0]).Vertex.X = LocationX - DrawHeight * Math.Sin(mAngle);
                ((LORDERIAVertex)verticesInfo[0]).Vertex.Y = LocationY + DrawHeight * Math.Cos(mAngle);

                ((LORDERIAVertex)verticesInfo[1]).Vertex.X = ((LORDERIAVertex)verticesInfo[0]).Vertex.X + DrawWidth * Math.Cos(mAngle);
                ((LORDERIAVertex)verticesInfo[1]).Vertex.Y = ((LORDERIAVertex)verticesInfo[0]).Vertex.Y + DrawWidth * Math.Sin(mAngle);

                ((LORDERIAVertex)verticesInfo[2]).Vertex.X = LocationX + DrawWidth * Math.Cos(mAngle);
                ((LORDERIAVertex)verticesInfo[2]).Vertex.Y = LocationY + DrawWidth * Math.Sin(mAngle);

                ((LORDERIAVertex)verticesInfo[3]).Vertex.X = LocationX;
                ((LORDERIAVertex)verticesInfo[3]).Vertex.Y = LocationY;

                if (verticesInfo.Count > 0)
                {
                    entityLowerLeftPt.X = ((LORDERIAVertex)verticesInfo[0]).Vertex.X;
                    entityLowerLeftPt.Y = ((LORDERIAVertex)verticesInfo[0]).Vertex.Y;
                    entityUpperRightPt.X = ((LORDERIAVertex)verticesInfo[0]).Vertex.X;
                    entityUpperRightPt.Y = ((LORDERIAVertex)verticesInfo[0]).Vertex.Y;

                    foreach (LORDERIAVertex item in verticesInfo)
                    {
                        entityLowerLeftPt.X = Math.Min(entityLowerLeftPt.X, item.Vertex.X);
                        entityLowerLeftPt.Y = Math.Min(entityLowerLeftPt.Y, item.Vertex.Y);
                        entityUpperRightPt.X = Math.Max(entityUpperRightPt.X, item.Vertex.X);
                        entityUpperRightPt.Y = Math.Max(entityUpperRightPt.Y, item.Vertex.Y);
                    }

                    BoundWidth = entityUpperRightPt.X - entityLowerLeftPt.X;
                    BoundHeight = entityUpperRightPt.Y - entityLowerLeftPt.Y;
                    LeftBound = entityLowerLeftPt.X;
                    RightBound = entityUpperRightPt.X;
                    UpBound = entityUpperRightPt.Y;
                    DownBound = entityLowerLeftPt.Y;
                    RefreshLocationSystem();
                }

                #region Text
                // The caption is rebuilt on every extents query and centred using the corners just
                // computed, so its layout always matches the current geometry.
                if (this.barcodeTextInfo.textEnable)
                {
                    CreateTextData();
                    foreach (LorderiaPoint item in textData.Vertices)
                    {
                        entityLowerLeftPt.X = Math.Min(entityLowerLeftPt.X, item.X);
                        entityLowerLeftPt.Y = Math.Min(entityLowerLeftPt.Y, item.Y);
                        entityUpperRightPt.X = Math.Max(entityUpperRightPt.X, item.X);
                        entityUpperRightPt.Y = Math.Max(entityUpperRightPt.Y, item.Y);
                    }
                    BoundWidth = entityUpperRightPt.X - entityLowerLeftPt.X;
                    BoundHeight = entityUpperRightPt.Y - entityLowerLeftPt.Y;
                    LeftBound = entityLowerLeftPt.X;
                    RightBound = entityUpperRightPt.X;
                    UpBound = entityUpperRightPt.Y;
                    DownBound = entityLowerLeftPt.Y;
                    RefreshLocationSystem();
                }
                #endregion
            }
            return VerticesNo > 0;
        }

        /// <summary>
        /// 判断图形元素是否和鼠标冲突
        /// </summary>
        /// <param name="ptCursor">鼠标坐标值</param>
        /// <returns>(bool)图形元素是否和鼠标冲突</returns>
        public override bool IsCursorOnEntity(PointVal_t ptCursor)
        {
            // The cursor hit test uses only the corner polygon; the caption does not take part.
            return IsPointInsidePolygon(new LORDERIAPointEx(ptCursor.x, ptCursor.y));
        }
        /// <summary>
        /// 生成图形脚本(Begin And End)
        /// </summary>
        /// <param name="strScript">引用型参数"脚本字符串"</param>
        public override void GenScript(ref StringBuilder strScript)
        {

        }
        /// <summary>
        /// 生成二维码的UDM点
        /// </summary>
        /// <param name="theUDM">字符数据结构</param>
        /// <returns>成功与否标志</returns>
        private int barcodeUdm(ref HM_DAL_UdmGenerator theUDM)
        {
            // Writes the mapped outline into the UDM generator. Dot-matrix codes with matrix type
            // 0 emit one point per group of four list entries, at the midpoint of the group's
            // first segment, with markPointTime as the dwell. Other codes group touching segments
            // into polylines. The caption follows, errors show a message, and the return value is
            // 1 in every case.
            try
            {
                List<PointF> PointfList = m_PointFList;
                // For right-to-left marking m_PointFList itself is reversed, and it is reversed
                // back after writing so that drawing and hit tests see the original order.
                if (bMarkDirection == LorderiaShapeMarkDirection.RightToLeft)
                {
                    PointfList.Reverse();
                }

                #region
                if (encodeData.bDotMatrixBarCodeEnable == 1 && encodeData.nMatrixBarType == 0)
                {
                    for (int i = 0; i < PointfList.Count; i += 4)
                    {
                        float tempPointF_X = (PointfList[i].X + PointfList[i + 1].X) / 2;
                        float tempPointF_Y = (PointfList[i].Y + PointfList[i + 1].Y) / 2;
                        theUDM.Gen_Point2D(tempPointF_X, tempPointF_Y, 0, markPointTime);
                    }
                }
                else
                {
                    // Entries come in start and end pairs. The loop compares each segment's end
                    // with the next segment's start; when they are 0.001 or more apart, the
                    // running polyline is closed and a new one begins at that start. Segments
                    // (0,0)-(1,0) and (1,0)-(1,1) form one polyline of points (0,0), (1,0), (1,1).
                    List<PointF> polyline = new List<PointF>();
                    List<List<PointF>> polylines = new List<List<PointF>>();
                    polyline.Add(PointfList[0]);
                    for (int i = 1; i < PointfList.Count - 1; i += 2)
                    {
                        float dx = Math.Abs(PointfList[i].X - PointfList[i + 1].X);
                        float dy = Math.Abs(PointfList[i].Y - PointfList[i + 1].Y);
                        float gap = (float)Math.Sqrt(dx * dx + dy * dy);
                        polyline.Add(PointfList[i]);
                        if (!(gap < 0.001f))
                        {
                            //相邻线段不相连时另起一条折线
                            polylines.Add(polyline);
                            polyline = new List<PointF>();
                            polyline.Add(PointfList[i + 1]);
                        }
                    }
                    polyline.Add(PointfList[PointfList.Count - 1]);
                    polylines.Add(polyline);

                    foreach (List<PointF> item in polylines)
                    {
                        // Groups of three or more points go out as a polyline and groups of
                        // exactly two as a single line; smaller groups are dropped.
                        if (item.Count > 2)
                        {
                            theUDM.Gen_Polyline2D(item);
                        }
                        else if (item.Count == 2)
                        {
                            theUDM.Gen_Line2D(item);
                        }
                    }
                }
                #endregion
                // Caption strokes are written after the outline. nUDMIndex is then set to -1, so
                // the outline branches that test for 0 do nothing until the index is 0 again.
                WriteBarcodeTextUDM(ref theUDM);
                nUDMIndex = -1;

                if (bMarkDirection == LorderiaShapeMarkDirection.RightToLeft)
                {
                    PointfList.Reverse();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return 1;
        }
        /// <summary>
        /// 生成条码上文字的UDM点
        /// </summary>
        /// <param name="theUDM">字符数据结构</param>
        private void WriteBarcodeTextUDM(ref HM_DAL_UdmGenerator theUDM)
        {
            // Both text UDM indexes are reset to 0 before writing, and the caption is written only
            // when it is enabled.
            textData.nUDMIndexHatch = 0;
            textData.nUDMIndex = 0;

            if (this.barcodeTextInfo.textEnable)
            {
                textData.BarcodeTextUDM(ref theUDM);
            }
            nUDMIndex = -1;
        }
        /// <summary>
        /// 条码自己的打标参数语句（写法同图层）
        /// </summary>
        /// <param name="theUDM">UDM接口</param>
        /// <param name="lastMarkParameter">上一个参数值</param>
        /// <returns>成功:0 其他：失败</returns>
        public int UDMGenMarkParaBin(ref HM_DAL_UdmGenerator theUDM, ref GlobalManager.DefaultMarkParemeterStruct lastMarkParameter)
        {
            // The shared helper writes this shape's mark parameters against the previous parameter
            // set.
            return HM_ShapeCommon.UDMGenMarkParaBin(this, ref theUDM, ref lastMarkParameter);
        }

        /// <summary>
        /// 二维码加工数据转换
        /// </summary>
        /// <param name="theUDM">字符数据结构</param>
        /// <returns>成功与否标志</returns>
        public override int UDMGenBin(ref HM_DAL_UdmGenerator theUDM)
        {
            // Writes outline and hatch data for normal marking. With a repeat count above 1 the
            // data is wrapped in a recycle block. The outline branch opens the head, or the hatch
            // branch opens it when the outline is off, and the tail is then written with the saved
            // offset and packet index. After a successful run both indexes become -1 and 1 is
            // returned.
            int retValue = 0;

            if (base.MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)
            {
                if (base.OutLine == true)
                {
                    if (0 == nUDMIndex)
                    {
                        uint LaserParamCount = (uint)(base.MarkParameters.m_LaserPropritesStruct.m_repeatCount);
                        noffset = (uint)theUDM.Gen_RecycleHead(LaserParamCount, (byte)ETLUDMDataPacketType.Recycle);
                        // The packet index is read right after the head is generated and is later
                        // passed to Gen_RecycleTail together with the offset.
                        Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;

                        retValue = barcodeUdm(ref theUDM);//OutLine
                    }
                    else if (nUDMIndex > 0)
                    {

                    }
                }
                if (base.HatchLine)
                {
                    if (0 == nUDMIndexHatch)
                    {
                        if (base.OutLine == false)
                        {
                            uint LaserParamCount = (uint)(base.MarkParameters.m_LaserPropritesStruct.m_repeatCount);
                            noffset = (uint)theUDM.Gen_RecycleHead(LaserParamCount, (byte)ETLUDMDataPacketType.Recycle);
                            Addr = GlobalManager.UDM_BinSet.UDM_PacketIndex;
                        }
                        // An index of 0 starts hatch output through the first base method; a
                        // positive index continues it through the second.
                        retValue = base.GetHatchDataUDMGenBin(ref theUDM);//填充
                    }
                    else if (nUDMIndexHatch > 0)
                    {
                        retValue = base.GetHatchDataUDMGenBin2(ref theUDM);
                    }
                    if (-1 == retValue)
                    {
                        return retValue;
                    }
                }
                if (-1 == retValue)
                {
                    return retValue;
                }

                theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, noffset, Addr);
            }
            else
            {
                // Without repeats the same outline and hatch steps run with no wrapper.
                if (base.OutLine == true)
                {
                    if (0 == nUDMIndex)
                    {
                        retValue = barcodeUdm(ref theUDM);//OutLine
                    }
                    else if (nUDMIndex > 0)
                    {
                    }

                }
                if (base.HatchLine)
                {
                    if (0 == nUDMIndexHatch)
                    {
                        retValue = base.GetHatchDataUDMGenBin(ref theUDM);//填充
                    }
                    else if (nUDMIndexHatch > 0)
                    {
                        retValue = base.GetHatchDataUDMGenBin2(ref theUDM);
                    }

                    if (-1 == retValue)
                    {
                        return retValue;
                    }
                }
                if (-1 == retValue)
                {
                    return retValue;
                }
            }
            nUDMIndex = -1;
            nUDMIndexHatch = -1;
            return 1;
        }
        /// <summary>
        /// 生成二维码数控组合加工数据
        /// </summary>
        /// <param name="theUDM">字符数据结构</param>
        /// <returns>成功与否标志</returns>
        public override int UDMGroupGenBin(ref HM_DAL_UdmGenerator theUDM)
        {
            int retValue = 0;
            // Group export writes only the outline and caption, and only when the outline index is
            // 0. Hatch data is not written here, but both indexes are still set to -1.
            if (0 == nUDMIndex)
            {
                retValue = barcodeUdm(ref theUDM);
            }
            else if (nUDMIndex > 0)
            {
            }
            if (-1 == retValue)
            {
                return retValue;
            }
            nUDMIndex = -1;
            nUDMIndexHatch = -1;
            return 1;
        }
        /// <summary>
        /// 生成飞行二维码的UDM点
        /// </summary>
        /// <param name="theUDM">字符数据结构</param>
        /// <returns>成功与否标志</returns>
        public override int UDMGenBinFlyMode(ref HM_DAL_UdmGenerator theUDM)
        {
            // Fly-mode export writes the outline and caption, inside a recycle block when the
            // repeat count is above 1. The block uses a local offset and the tail overload without
            // a packet index. The index fields are not changed, and the result is 1 in both
            // branches.
            if (base.MarkParameters.m_LaserPropritesStruct.m_repeatCount > 1)
            {
                uint noffset = 0;
                uint LaserParamCount = (uint)(base.MarkParameters.m_LaserPropritesStruct.m_repeatCount);
                noffset = (uint)theUDM.Gen_RecycleHead(LaserParamCount, (byte)ETLUDMDataPacketType.Recycle);

                barcodeUdm(ref theUDM);

                theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, noffset);
            }
            else
            {
                barcodeUdm(ref theUDM);//OutLine
            }
            return 1;
        }

        /// <summary>
        /// 生成二维码组合飞行加工数据
        /// </summary>
        /// <param name="theUDM">字符数据结构</param>
        /// <returns>成功与否标志</returns>
        public override int UDMGenBinGroupFlyMode(ref HM_DAL_UdmGenerator theUDM)
        {
            // Group fly mode writes the outline and caption with no repeat wrapper.
            barcodeUdm(ref theUDM);//OutLine
            return 1;
        }
        /// <summary>
        /// 二维码飞行中包含的图形旋转
        /// </summary>
        /// <param name="dAngle">旋转角度</param>
        /// <returns>成功与否标志</returns>
        public override int AlterFlyMarkAngle(double dAngle)
        {
            // Rotates about the centre of the current extents box within a full edit cycle. With
            // no vertices only the start and end steps run, which still commit the pending values
            // and regenerate the code.
            Edit_Start();
            LORDERIAPointEx ptRefBegin = new LORDERIAPointEx();
            LORDERIAPointEx ptRefEnd = new LORDERIAPointEx();
            if (FindExtents(ptRefBegin, ptRefEnd))
            {
                Edit_DoRotate(new PointVal_t((ptRefBegin.X + ptRefEnd.X) / 2, (ptRefEnd.Y + ptRefBegin.Y) / 2), dAngle);
            }
            Edit_End();
            return 0;
        }
        /// <summary>
        /// 图形插值方法,用来模拟加工路径
        /// </summary>
        /// <param name="g">绘图对象</param>
        /// <param name="fFeedSpeed">插值数值</param>
        /// <param name="bSimSleep">线程休眠时间</param>
        public override void Interpolation(Graphics g, double fFeedSpeed, double bSimSleep)
        {

        }
        /// <summary>
        /// 获取最左端的值
        /// </summary>
        public override double GetLeft()
        {
            // All four edge getters return 0, so both centre getters return 0 and
            // BoundingRectangle is an empty rectangle at the origin.
            return 0;
        }
        /// <summary>
        /// 获取最右端的值
        /// </summary>
        public override double GetRight()
        {
            return 0;
        }
        /// <summary>
        /// 获取水平方向中心的值
        /// </summary>
        public override double GetHCenter()
        {
            return GetLeft() + (GetRight() - GetLeft()) / 2;
        }
        /// <summary>
        /// 获取最上端的值
        /// </summary>
        public override double GetTop()
        {
            return 0;
        }
        /// <summary>
        /// 获取最下端的值
        /// </summary>
        public override double GetBottom()
        {
            return 0;
        }
        /// <summary>
        /// 获取垂直方向中心的值
        /// </summary>
        public override double GetVMiddle()
        {
            return GetBottom() + (GetTop() - GetBottom()) / 2;
        }
        /// <summary>
        /// 获取元素外边界矩形
        /// </summary>
        public override System.Drawing.RectangleF BoundingRectangle()
        {
            return new RectangleF((float)GetLeft(), (float)GetBottom(), (float)(GetRight() - GetLeft()), (float)(GetTop() - GetBottom()));
        }
        /// <summary>
        /// 图形顶点数组
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public ArrayList VerticesAray
        {
            get
            {
                if (verticesInfo != null)
                {
                    return this.verticesInfo;
                }
                return null;
            }
        }

        /// <summary>
        /// 图形顶点数组的数量
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int VerticesNo
        {
            get
            {
                int ret = 0;
                if (verticesInfo != null)
                {
                    ret = verticesInfo.Count;
                }
                return ret;
            }
        }



        /// <summary>
        /// 二维码输出UDM数据
        /// </summary>
        public void getDataForUDMBin()
        {

            // Prepares export data. The current point list is emptied, and refreshBarcodePoints
            // then assigns a new list for the committed size, location and flip-adjusted angle;
            // with invalid base data the emptied list stays. Shape hatch lines are refreshed under
            // the same condition as in Draw_Final, and the base 3D refresh runs last.
            List<PointF> PointfList = m_PointFList;
            if (PointfList.Count != 0)
                PointfList.Clear();
            if (this.DrawWidth < 0)
            {
                DrawWidth = -Width;
            }
            else
            {
                DrawWidth = Width;
            }

            if (this.DrawHeight < 0)
            {
                DrawHeight = -Height;
            }
            else
            {
                DrawHeight = Height;
            }

            LORDERIAPointEx entityLowerLeftPt_Barcode = new LORDERIAPointEx(LocationX, LocationY, LocationZ);
            double _dAngle = this.Angle;
            if (this.DrawWidth < 0 && this.DrawHeight > 0)
            {
                _dAngle = this.Angle - 180;
            }
            else if (this.DrawWidth < 0 && this.DrawHeight < 0)
            {
                _dAngle = 180 + this.Angle;
            }
            double mAngle = -_dAngle * Math.PI / 180;


            refreshBarcodePoints(DrawWidth, DrawHeight, entityLowerLeftPt_Barcode, mAngle);
            if (encodeData.bDotMatrixBarCodeEnable == 1 && encodeData.nMatrixBarType != 0 || encodeData.bHatchEnable == 0)
            {
                if (base.PatternDataList.Count > 0)
                {
                    if (base.IsCalHatchDate)
                    {
                        CDrawEx.UpdateLoadedData(this.m_view, this, this.PatternDataList, base.HatchPointData);
                        base.IsCalHatchDate = false;
                    }
                }
            }

            base.RefreshDataFor3D();
        }

        /// <summary>
        /// 获取图形类型
        /// </summary>
        /// <returns></returns>
        public override string GetPropertyType()
        {
            return "Barcode";
        }

        /// <summary>
        /// 获取元素名称
        /// </summary>
        /// <returns></returns>
        public override string GetShapeName()
        {
            // A non-empty shape name is joined to the resource label with an underscore; otherwise
            // the label alone is returned.
            if (this.ShapeName != null && this.ShapeName != "")
            {
                return this.ShapeName + "_" + ZoomCtrlResource._5;
            }
            return ZoomCtrlResource._5;
        }
        #endregion
        #region Attribute

        /// <summary>
        /// 获取和设置元素中心位置的横坐标值
        /// </summary>
        [Description("Location X")]
        [Category("Barcode Location")]
        public double LocationX
        {
            get
            {
                return LowerLeftPoint.X;
            }
            set
            {
                LowerLeftPoint.X = value;
            }
        }
        /// <summary>
        /// 获取和设置元素中心位置的纵坐标值
        /// </summary>
        [Category("Barcode Location")]
        [Description("Location Y")]
        public double LocationY
        {
            get
            {
                return LowerLeftPoint.Y;
            }
            set
            {
                LowerLeftPoint.Y = value;
            }
        }
        /// <summary>
        /// 获取和设置元素中心位置的Z坐标值
        /// </summary>
        [Category("Barcode Location")]
        [Description("Location Z")]
        public double LocationZ
        {
            get
            {
                return LowerLeftPoint.Z;
            }
            set
            {
                LowerLeftPoint.Z = value;
            }
        }

        public double NewLocationX { get; set; }
        public double NewLocationY { get; set; }
        public double NewLocationZ { get; set; }

        /// <summary>
        /// 获取和设置元素X方向长度值
        /// </summary>
        [Description("Location Width")]
        [Category("Barcode Width_Height")]
        public double Width
        {
            get
            {
                return dCodeWidth;
            }
            set
            {
                // Values of 0 or below are ignored. A positive value also sets the encoded width,
                // minus both left borders under negative polarity (22 with a border of 1 gives
                // 20), and asks the barcode interface for the matching narrow bar width. The code
                // is not regenerated here; CreateBarcode does that. encodeData must be set before
                // this runs.
                if (value <= 0)
                {
                    return;
                }
                dCodeWidth = value;
                CBarcodeInterface cBarcodeInterface = new CBarcodeInterface();
                double dNarrowBarWidth = 0;
                if (encodeData.nNegativePolarity == 1)
                {
                    encodeData.dBCWidth = value - encodeData.dLeftBorderDis * 2;
                }
                else
                {
                    encodeData.dBCWidth = value;
                }
                if (cBarcodeInterface.GetNarrowBarWidth(ref dNarrowBarWidth, encodeData))
                {
                    encodeData.dNarrowBarWidth = dNarrowBarWidth;
                }

            }
        }
        /// <summary>
        /// 获取和设置元素Y方向长度值
        /// </summary>
        [Description("Location Height")]
        [Category("Barcode Width_Height")]
        public double Height
        {
            get
            {
                return dCodeHeight;
            }
            set
            {
                // Height follows the same rule without a narrow-bar update. Under negative
                // polarity the encoded height is the value minus twice the top border.
                if (value <= 0)
                {
                    return;
                }
                dCodeHeight = value;
                if (encodeData.nNegativePolarity == 1)
                {
                    encodeData.dBCHeight = value - encodeData.dTopBorderDis * 2;
                }
                else
                {
                    encodeData.dBCHeight = value;
                }
            }
        }
        /// <summary>
        /// 获取和设置元素旋转角度值
        /// </summary>
        [Category("Barcode Angle")]
        [Description("Location Angle")]
        public double Angle
        {
            get
            {
                return dAngle;
            }
            set
            {

                // Only one turn is removed from values of 360 or more, so 370 stores 10 and 730
                // stores 370. Negative values are stored as given.
                if (value >= 360)
                {
                    value = value - 360;
                }
                dAngle = value;
            }
        }
        /// <summary>
        /// 获取和设置条码中的文字
        /// </summary>
        [Category("Barcode Text")]
        [Description("Location Text")]
        public string BarCodeText
        {
            get
            {
                return strCodeText;
            }
            set
            {
                strCodeText = value;
            }
        }

        private List<CTextChange> textChangeList;

        public List<CTextChange> TextChangeList
        {
            set
            {
                this.textChangeList = value;
            }
            get
            {
                return this.textChangeList;
            }
        }
        private bool isJumpNumber = false;
        public bool IsJumpNumber
        {
            get
            {
                return isJumpNumber;
            }
            set
            {
                isJumpNumber = value;
            }
        }

        /// <summary>
        /// Dwell time per dot for dot-matrix output, passed to Gen_Point2D. It defaults to 1 and is
        /// serialized.
        /// </summary>
        private float markPointTime = 1;

        public float MarkPointTime
        {
            get
            {
                return markPointTime;
            }
            set
            {
                markPointTime = value;
            }
        }
        #endregion

        /// <summary>
        /// 转换成plt格式
        /// </summary>
        /// <param name="sw"></param>
        public override void ConventToPlt(StreamWriter sw)
        {
            // Writes the outline as one HPGL line. For each segment a PU command moves to the
            // start and a PD command draws to the end. Coordinates are multiplied by 40 and
            // formatted with the invariant culture so the decimal separator is always a dot. The
            // base class then appends its own output.
            List<PointF> PointFlist = m_PointFList;
            string strData = "";
            for (int i = 0; i < PointFlist.Count - 1; i += 2)
            {
                strData = strData + "PU" + (PointFlist[i].X * 40).ToString(CultureInfo.InvariantCulture) + "," + (PointFlist[i].Y * 40).ToString(CultureInfo.InvariantCulture) + ";";
                strData = strData + "PD" + (PointFlist[i + 1].X * 40).ToString(CultureInfo.InvariantCulture) + "," + (PointFlist[i + 1].Y * 40).ToString(CultureInfo.InvariantCulture) + ";";
            }
            sw.WriteLine(strData);
            base.ConventToPlt(sw);
        }

        /// <summary>
        /// 获取飞行打标时第一个标刻的点
        /// </summary>
        /// <returns></returns>
        public override LorderiaPoint GetFlyMarkFirstOnePenPosition()
        {
            // Returns the first mapped point for left-to-right marking and the last one for any
            // other direction; m_PointFList must hold at least one point.
            List<PointF> PointfList = m_PointFList;
            if (bMarkDirection == LorderiaShapeMarkDirection.LeftToRight)
            {
                return new LorderiaPoint(PointfList[0].X, PointfList[0].Y, 0);
            }
            else
            {
                return new LorderiaPoint(PointfList[PointfList.Count - 1].X, PointfList[PointfList.Count - 1].Y, 0);
            }
        }

        /// <summary>
        /// 用来包含模型预览需要的数据，具体根据图形类型而定
        /// </summary>
        /// <returns></returns>
        public override List<PointF> Get2DdataTo3DModel()
        {
            // Builds preview data as start and end pairs. The outline and shape hatch come first,
            // in the order set by bMarkOutLineFirst, then the caption outline and caption hatch
            // when the caption is on.
            List<PointF> PointfList = m_PointFList;
            List<PointF> mData = new List<PointF>();

            if (bMarkOutLineFirst)
            {
                if (OutLine)
                {
                    #region Bar
                    for (int i = 0; i < PointfList.Count - 1; i += 2)
                    {
                        mData.Add(new PointF(PointfList[i].X, PointfList[i].Y));
                        mData.Add(new PointF(PointfList[i + 1].X, PointfList[i + 1].Y));
                    }
                    #endregion
                }
                if (HatchLine)
                {
                    mData.AddRange(this.HatchPointData);
                }
            }
            else
            {
                if (HatchLine)
                {
                    mData.AddRange(this.HatchPointData);
                }
                if (OutLine)
                {
                    #region Bar
                    for (int i = 0; i < PointfList.Count - 1; i += 2)
                    {
                        mData.Add(new PointF(PointfList[i].X, PointfList[i].Y));
                        mData.Add(new PointF(PointfList[i + 1].X, PointfList[i + 1].Y));
                    }
                    #endregion
                }
            }
            if (this.barcodeTextInfo.textEnable)
            {
                for (int i = 0; i < textData.Vertices.Count - 1; i += 2)
                {
                    mData.Add(new PointF(textData.Vertices[i].X, textData.Vertices[i].Y));
                    mData.Add(new PointF(textData.Vertices[i + 1].X, textData.Vertices[i + 1].Y));
                }
                if (textData.HatchPointData.Count > 0)
                    mData.AddRange(textData.HatchPointData);
            }
            return mData;
        }

        /// <summary>
        /// 图形刷新时重置3D预览数据
        /// </summary>
        public override void RefreshDataFor3D()
        {

            // The preview refresh reuses the export preparation, and the base version runs at its
            // end.
            getDataForUDMBin();
        }
        /// <summary>
        /// 刷新工作区边界
        /// </summary>
        public override void RefreshBound()
        {

            m_view.ReFresh_ZoomViewBound();
            base.RefreshBound();
        }

        /// <summary>
        /// 判断两个图形 的属性是否相等
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool CompareShapeEquals(object obj)
        {
            // Both branches return false, so a barcode is never reported equal to another shape.
            if (GetPropertyType() != ((LorderiaShape)obj).GetPropertyType())
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// 更新距离右坐标和相对中心点位置
        /// </summary>
        public void RefreshLocationSystem()
        {
            // Anchors NewLocationX and NewLocationY on the last extents box. The global setting
            // selects a cell of a 3 by 3 grid read row by row from the top: 0 is top-left, 4 the
            // centre and 8 bottom-right. Setting 4 with bounds 0..10 by 0..6 gives (5, 3). Any
            // other value leaves the anchor unchanged.
            switch (GlobalManager.HM_GlobalData._SystemParam.m_location)
            {
                case 0:
                    NewLocationX = LeftBound;
                    NewLocationY = UpBound;
                    break;
                case 1:
                    NewLocationX = (LeftBound + RightBound) / 2;
                    NewLocationY = UpBound;
                    break;
                case 2:
                    NewLocationX = RightBound;
                    NewLocationY = UpBound;
                    break;
                case 3:
                    NewLocationX = LeftBound;
                    NewLocationY = (UpBound + DownBound) / 2;
                    break;
                case 4:
                    NewLocationX = (LeftBound + RightBound) / 2;
                    NewLocationY = (UpBound + DownBound) / 2;
                    break;
                case 5:
                    NewLocationX = RightBound;
                    NewLocationY = (UpBound + DownBound) / 2;
                    break;
                case 6:
                    NewLocationX = LeftBound;
                    NewLocationY = DownBound;
                    break;
                case 7:
                    NewLocationX = (LeftBound + RightBound) / 2;
                    NewLocationY = DownBound;
                    break;
                case 8:
                    NewLocationX = RightBound;
                    NewLocationY = DownBound;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Shifts the lower-left location by the deltas and recomputes the view bounds. The corners
        /// and the anchor are not updated here.
        /// </summary>
        public void SetLocation(double dx, double dy)
        {
            this.LocationX += dx;
            this.LocationY += dy;
            m_view.ReFresh_ZoomViewBound();
        }

        /// <summary>
        /// 元素移动位置
        /// </summary>
        /// <param name="m_locationX"></param>
        /// <param name="m_locationY"></param>
        /// <param name="IsAbs"></param>
        public override void SetNewLocation(float m_locationX, float m_locationY, bool IsAbs)
        {
            // An absolute move shifts the code so the current anchor lands on the given point: an
            // anchor at 5,3 with a target of 8,3 moves the code by 3 in X. A relative move adds
            // the values directly.
            if (IsAbs)
            {
                this.LocationX += m_locationX - this.NewLocationX;
                this.LocationY += m_locationY - this.NewLocationY;
            }
            else
            {
                this.LocationX += m_locationX;
                this.LocationY += m_locationY;
            }
            base.SetNewLocation(m_locationX, m_locationY, IsAbs);
        }

        public override List<List<LorderiaPoint>> GetBoundaryPoints()
        {
            List<List<LorderiaPoint>> mList = new List<List<LorderiaPoint>>();
            mList.AddRange(connectLines(m_PointFList));
            return mList;
        }
        public override List<List<LorderiaPoint>> GetShapePoints()
        {
            List<List<LorderiaPoint>> shapePoints = new List<List<LorderiaPoint>>();
            // Outline and hatch sequences are returned in the order set by bMarkOutLineFirst, each
            // only when its flag is set.
            if (base.bMarkOutLineFirst)
            {
                if (base.OutLine)
                {
                    shapePoints.AddRange(GetBoundaryPoints());
                }
                if (base.HatchLine)
                {
                    shapePoints.AddRange(GetHatchPoints());
                }
            }
            else
            {
                if (base.HatchLine)
                {
                    shapePoints.AddRange(GetHatchPoints());
                }
                if (base.OutLine)
                {
                    shapePoints.AddRange(GetBoundaryPoints());
                }
            }
            return shapePoints;
        }

        /// <summary>
        /// 二维码输出到txt
        /// </summary>
        public void OutPutToText()
        {
            // Appends a log line only when text output is enabled; WriteText then also requires a
            // file path.
            if (this.m_outPutText.outPutText)
            {
                WriteText();
            }
        }
        public void WriteText()
        {
            if (this.m_outPutText.filePath == "" || this.m_outPutText.filePath == null)
            {
                return;
            }
            // Opens the file in append mode, creating it if needed. It writes one tab-separated
            // record holding the time or a null marker, the encoded text, the laser parameters and
            // the line distance, ended by CR LF.
            FileStream fileOutPutText = new FileStream(this.m_outPutText.filePath, FileMode.Append);
            StreamWriter sw = new StreamWriter(fileOutPutText);
            if (this.m_outPutText.outPutTime)
            {
                string time;
                DateTime dt = DateTime.Now;
                dt = dt.ToLocalTime();
                time = dt.ToString("yyyy/MM/dd HH:mm:ss");
                sw.Write("时间：" + time);
                sw.Write('\t');
            }
            else
            {
                sw.Write("时间：null");
                sw.Write('\t');
            }
            if (this.encodeData.szString == "")
            {
                sw.Write("文本：null");
                sw.Write('\t');
            }
            else
            {
                sw.Write("文本：" + this.encodeData.szString);
                sw.Write('\t');
            }
            sw.Write("打标速度(mm/s)：" + base.MarkParameters.m_LaserPropritesStruct.m_markSpeed.ToString());
            sw.Write('\t');
            sw.Write("跳转速度(mm/s)：" + base.MarkParameters.m_LaserPropritesStruct.m_jumpSpeed.ToString());
            sw.Write('\t');
            sw.Write("激光能量(%)：" + base.MarkParameters.m_LaserPropritesStruct.m_power.ToString());
            sw.Write('\t');
            // The frequency field is 1000 divided by the pulse period, so a period of 50 gives 20.
            sw.Write("Q频(KHz)：" + (1000f / base.MarkParameters.m_LaserPropritesStruct.m_PulsePeriod).ToString());
            sw.Write('\t');
            sw.Write("脉宽(ns)：" + base.MarkParameters.m_LaserPropritesStruct.m_nEmitTime.ToString());
            sw.Write('\t');
            sw.Write("走笔延时(us)：" + base.MarkParameters.m_LaserPropritesStruct.m_markDelay.ToString());
            sw.Write('\t');
            sw.Write("拐弯延时(us)：" + base.MarkParameters.m_LaserPropritesStruct.m_polyDelay.ToString());
            sw.Write('\t');
            sw.Write("跳转延时(us)：" + base.MarkParameters.m_LaserPropritesStruct.m_jumpDelay.ToString());
            sw.Write('\t');
            sw.Write("开激光延时(us)：" + base.MarkParameters.m_LaserPropritesStruct.m_laserOnDelay.ToString());
            sw.Write('\t');
            sw.Write("关激光延时(us)：" + base.MarkParameters.m_LaserPropritesStruct.m_laserOffDelay.ToString());
            sw.Write('\t');
            sw.Write("打标次数：" + base.MarkParameters.m_LaserPropritesStruct.m_repeatCount.ToString());
            sw.Write('\t');
            sw.Write("线间距(mm)：" + this.encodeData.dLineDistance.ToString());
            sw.Write('\r');
            sw.Write('\n');
            sw.Flush();
            sw.Close();
            fileOutPutText.Close();
        }

        /// <summary>
        /// 线路合并
        /// 思路：
        /// 1.将点集分成线段点集
        /// 2.从第一组往后，比较第一条线段和接下来每一条线段的公共点，相同时，记录两条线段
        /// 3.比较第2条线段和接下来每一条线段的公共点，相同时，记录两条线段
        /// 4.其他依次类推，最后找出所有合并线路
        /// </summary>
        /// <param name="bacodePointList"></param>
        /// <returns></returns>
        private List<PointF> comebinaLines(List<PointF> bacodePointList)
        {
            #region test
            // Merges segments only for QR and Micro QR codes with both dot-matrix and hatch off;
            // in every other case the input list is returned as it is. Segments for which SameLine
            // finds a partner are marked used and both are left out. The rest go to
            // ConnectPolylines, and the joined polylines are flattened back into start and end
            // pairs. The input list is cleared and refilled, so the same object is returned.
            DateTime PerTime = DateTime.Now;//程序开始时间
            #endregion
            try
            {
                if (encodeData.bcType == eBarcodeType.BCD_QRCODE || encodeData.bcType == eBarcodeType.BCD_MICROQRCODE)//二维码(QR Code)
                {
                }
                else
                {
                    return bacodePointList;
                }
                //使用点阵码时，不使用线路连接
                if (encodeData.bDotMatrixBarCodeEnable == 0 && encodeData.bHatchEnable == 0)
                {
                }
                else
                {
                    return bacodePointList;
                }
                //LineCode用于记录每一组点
                //由点的集合分出线段存储
                List<LineCode> lineCodelist = new List<LineCode>();
                // Segments are built from consecutive pairs, so a trailing odd point is dropped.
                for (int i = 0; i < bacodePointList.Count - 1; i += 2)
                {
                    LineCode tempLineCode = new LineCode(bacodePointList[i], bacodePointList[i + 1], false);
                    lineCodelist.Add(tempLineCode);
                }
                // Each unused segment is compared with every later unused one. A match marks both,
                // and the outer segment keeps being compared after its first match.
                for (int i = 0; i < lineCodelist.Count; i++)
                {
                    if (lineCodelist[i].Used == true)
                        continue;
                    //lineCodelist[i].Used == false的时候执行
                    for (int j = i + 1; j < lineCodelist.Count; j++)
                    {

                        if (lineCodelist[j].Used == true)
                            continue;
                        if (lineCodelist[i].SameLine(lineCodelist[j]))
                        {
                            lineCodelist[i].Used = true;
                            lineCodelist[j].Used = true;
                        }
                    }
                }
                List<List<PointF>> newPointFList = new List<List<PointF>>();
                LineCode newLineCode = null;//线型
                foreach (var item in lineCodelist)
                {
                    newLineCode = item;
                    if (newLineCode.Used == false)
                    {
                        List<PointF> newPList = new List<PointF>();
                        newPList.Add(newLineCode.StartPoint);
                        newPList.Add(newLineCode.EndPoint);
                        newPointFList.Add(newPList);
                    }
                }
                // Only segments without a partner are joined end to end here.
                ProcessPolylines processPolylines = new ProcessPolylines();
                newPointFList = processPolylines.ConnectPolylines(newPointFList);
                // If an exception occurs after this point, the catch shows it and the list is
                // returned in whatever state it reached.
                bacodePointList.Clear();//bacodePointList是原始的点的集合
                foreach (var item in newPointFList)
                {
                    // Each consecutive point pair of a joined polyline becomes its own segment
                    // again, so a polyline through A, B and C yields A-B and B-C.
                    for (int i = 0; i < item.Count - 1; i++)
                    {
                        double dx2 = item[i].X - item[i + 1].X;
                        double dy2 = item[i].Y - item[i + 1].Y;
                        // Steps of 0.001 or less are left out, which removes zero-length segments.
                        if (Math.Sqrt(dx2 * dx2 + dy2 * dy2) > 0.001)
                        {
                            bacodePointList.Add(new PointF(item[i].X, item[i].Y));
                            bacodePointList.Add(new PointF(item[i + 1].X, item[i + 1].Y));
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("barcode comebinaLines" + ex.ToString());
            }

            #region test
            DateTime PerEndTime = DateTime.Now;//程序结束时间
            // The merge duration in ticks is written to the console.
            System.Console.WriteLine("connect time:" + (PerEndTime.Ticks - PerTime.Ticks).ToString());
            #endregion

            return bacodePointList;
        }
    }
}
