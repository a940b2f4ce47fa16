/*
 * Holds a grayscale bitmap as a laser-markable shape whose lower-left corner is `location` and
 * whose size is in millimetres. SetImageData loads a bitmap and sizes it from its DPI. The Edit_*
 * methods move and scale it against a snapshot taken by Edit_Start. UDMGenBin, UDMGroupGenBin and
 * BuildImagePart resample the image to a grid spaced by pointSpace and emit it row by row as dots,
 * line runs or raster rows. Power is scaled by gray level. The marking parameters are loaded from
 * and saved to ImageParaSave, and they travel through the custom serialization pair.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LORDERIA.ObjectLibrary;
using Lorderia.Framework;
using Lorderia.Framework.Shapes;
using System.Drawing;
using GlobalManager;
using System.Runtime.Serialization;
using System.Drawing.Drawing2D;

namespace DrataTix
{
    [Serializable]
    public class HM_Image : LorderiaImage, I_HM_EntityCommon
    {
        /// <summary>
        /// Used for every mm-to-pixel conversion in DrawImage and by SetLocation. The
        /// deserialization constructor does not set it, so SetView must be called before either
        /// runs on a loaded shape.
        /// </summary>
        private UserControl_ZoomView m_view=null;
        private float temp_Width=0;
        private float temp_Height=0;
        public string filePath = null;

        private float temp_Angle = 0;

        /// <summary>
        /// Snapshot of `location` taken by Edit_Start. Edit_DoExtent and Edit_DoPan compute from
        /// it, so each drag step replaces the previous one instead of adding to it.
        /// </summary>
        private LorderiaPoint temp_LocationPt = new LorderiaPoint();

        public HM_Image(UserControl_ZoomView _view)
        {
            m_view = _view;
            entityType = LorderiaShapeType.Image;
            // Sets the mark style on every construction, clones included.
            MarkParameter.m_LaserPropritesStruct.m_nMarkStyle = 1;
            initImagePara();
        }

        private void initImagePara()
        {
            ImageParaSave para = new ImageParaSave();
            // If the saved parameters cannot be opened, every field below keeps the value it
            // already had.
            if (para.OpenDrillHolePara(ref para))
            {
                pointSpace = para.PointSpace;
                grayEnable = para.GrayEnable;
                serpentineMark = para.SerpentineMark;
                grayInvert = para.GrayInvert;
                gridDot = para.GridDot;
                lightValue = para.LightValue;
                contrast = para.Contrast;
                vectorModeEnable = para.VectorModeEnable;
                grayLimit = para.GrayLimit;
                markDotEnable = para.MarkDotEnable;
                markDotTime = para.MarkDotTime;
                minPower = para.MinPower;
            }
        }

        /// <summary>
        /// Counterpart of initImagePara: stores this shape's current values so that later instances
        /// start with them.
        /// </summary>
        public void ApplyPara()
        {
            ImageParaSave save = new ImageParaSave();
            save.PointSpace = this.pointSpace;
            save.GrayEnable = this.grayEnable;
            save.SerpentineMark = this.serpentineMark;
            save.GrayInvert = this.grayInvert;
            save.GridDot = this.gridDot;
            save.LightValue = this.lightValue;
            save.Contrast = this.contrast;
            save.VectorModeEnable = this.vectorModeEnable;
            save.GrayLimit = this.grayLimit;
            save.MarkDotEnable = this.markDotEnable;
            save.MarkDotTime = this.markDotTime;
            save.MinPower = this.minPower;
            save.SaveImagePara();
        }


        public void SetView(ref UserControl_ZoomView _view)
        {
            m_view = _view;
        }
        /// <summary>
        /// The new instance runs the normal constructor, so the saved defaults are loaded first.
        /// Fields not assigned below, such as pointSpace, vectorModeEnable and grayLimit, keep
        /// those loaded values instead of this shape's. Both bitmaps are cloned, so the copy can be
        /// edited on its own.
        /// </summary>
        public override LorderiaShape Clone()
        {
            HM_Image shape = new HM_Image(m_view);
            base.CopyEntityFields(shape);
            shape.ImageData = (Bitmap)imageData.Clone();
            shape.SrcImageData = (Bitmap)srcImageData.Clone();
            shape.Location = this.location.Clone();
            shape.ImageWidth = this.imageWidth;
            shape.ImageHeight = this.imageHeight;
            shape.ImageAngle = this.imageAngle;
            shape.ColorRGB = this.ColorRGB;
            shape.filePath = this.filePath;
            shape.GrayInvert = this.grayInvert;
            shape.GrayEnable = this.grayEnable;
            shape.SerpentineMark = this.serpentineMark;
            shape.NewLocationX = this.NewLocationX;
            shape.NewLocationY = this.NewLocationY;
            shape.lightValue = this.lightValue;
            shape.contrast = this.contrast;
            shape.GridDot = this.gridDot;
            shape.markDotEnable = this.markDotEnable;
            shape.markDotTime = this.markDotTime;
            shape.minPower = this.minPower;
            return shape;
        }

        /// <summary>
        /// Keys must match GetObjectData exactly. If any read throws, the reads after it are
        /// skipped and grayLimit, gridDot and markDotTime get the fallbacks in the catch. A stream
        /// without the later keys therefore still loads.
        /// </summary>
        protected HM_Image(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            try
            {
                location = (LorderiaPoint)info.GetValue("imageCenterPoint", typeof(LorderiaPoint));
                imageWidth = (float)info.GetDouble("imageWidth");
                imageHeight = (float)info.GetDouble("imageHeight");
                filePath = info.GetString("FilePath");
                grayInvert = info.GetBoolean("grayInvert");
                grayEnable = info.GetBoolean("grayEnable");
                serpentineMark = info.GetBoolean("serpentineMark");
                imageAngle = (float)info.GetDouble("imageAngle");
                pointSpace = (float)info.GetDouble("pointSpace");
                imageData = (Bitmap)info.GetValue("imageData", typeof(Bitmap));
                srcImageData = (Bitmap)info.GetValue("srcImageData", typeof(Bitmap));

                lightValue = info.GetInt32("lightValue");
                contrast = info.GetInt32("contrast");
                vectorModeEnable = info.GetBoolean("vectorModeEnable");
                grayLimit = info.GetByte("grayLimit");
                gridDot = info.GetBoolean("gridDot");

                markDotEnable = info.GetBoolean("markDotEnable");
                markDotTime = info.GetSingle("markDotTime");
                minPower = info.GetSingle("minPower");
            }
            catch (Exception )
            {
                grayLimit = 50;
                gridDot = false;
                markDotTime = 1;
            }

        }
        /// <summary>
        /// Writes the same key set the deserialization constructor reads; the base fields are added
        /// last.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("imageCenterPoint", location);
            info.AddValue("imageWidth", imageWidth);
            info.AddValue("imageHeight", imageHeight);
            info.AddValue("FilePath", filePath);
            info.AddValue("grayInvert", grayInvert);
            info.AddValue("grayEnable", grayEnable);
            info.AddValue("serpentineMark", serpentineMark);
            info.AddValue("imageAngle", imageAngle);
            info.AddValue("pointSpace", pointSpace);
            info.AddValue("imageData", imageData);
            info.AddValue("srcImageData", srcImageData);

            info.AddValue("lightValue", lightValue);
            info.AddValue("contrast", contrast);
            info.AddValue("vectorModeEnable", vectorModeEnable);
            info.AddValue("grayLimit", grayLimit);
            info.AddValue("gridDot", gridDot);
            info.AddValue("markDotEnable",markDotEnable);
            info.AddValue("markDotTime",markDotTime);
            info.AddValue("minPower", minPower);
            base.GetObjectData(info, context);
            
            
        }
        public override void HM_SetObjectParam(object theParam)
        {
            // An argument of any other type throws InvalidCastException here.
            HM_Property_Image theDummyShape = (HM_Property_Image)theParam;
            theDummyShape.RestoreParam(this);
        }
        public override object HM_GetObjectParam()
        {
            return new HM_Property_Image(this);
        }
        
        public void HM_GenerateShape(SerializationInfo info, StreamingContext context)
        {
           
        }
        

        public override void HM_SetObjectData(ref LorderiaShape theDummyShape)
        {
         
        }
        /// <summary>
        /// Returns without changing the shape; mirroring is done by Edit_Horizontal_Turn and
        /// Edit_Vertical_Turn.
        /// </summary>
        public override int Edit_DoFlip_Y()
        {
            return 0;
        }
        public override int Edit_DoFlip_X()
        {
            return 0;
        }

        /// <summary>
        /// Mirrors X about point.x: x' = 2*px - (x + width). Example: x=3, width=1, px=5 gives 6.
        /// The whole extent is mirrored, not only the corner.
        /// </summary>
        public override int Edit_Horizontal_Turn(PointVal_t point)
        {
            base.Location.X = (float)((location.X + imageWidth) * -1 + 2 * point.x);

            return 0;
        }

        /// <summary>
        /// Same formula as the horizontal turn on Y: y' = 2*py - (y + height), so the whole extent
        /// is mirrored about point.y.
        /// </summary>
        public override int Edit_Vertical_Turn(PointVal_t point)
        {
            base.Location.Y = (float)((base.Location.Y + imageHeight) * -1 + 2 * point.y);
            return 0;
        }

        public void SetImageData(string bitmapFileName)
        {
            location = new LorderiaPoint();
            filePath = bitmapFileName;
            // Throws if the file is missing or not a readable image. In that case `location` and
            // filePath are already replaced.
            Bitmap bmp = new Bitmap(bitmapFileName);

     
            imageData = (Bitmap)this.MakeGrayscale(bmp);
            // A separate copy of the grayscale result is kept as srcImageData.
            srcImageData = new Bitmap(imageData);
            
            grayEnable = true;
            
            double xresolution = imageData.HorizontalResolution;
            double yresolution = imageData.VerticalResolution;
            // Converts pixels to mm as pixels * 25.4 / dpi. For example, 300 px at 96 dpi gives
            // 300*254/960 = 79.375 mm.
            imageWidth = (float)(imageData.Width * 254 / (xresolution * 10.0));
            imageHeight = (float)(imageData.Height * 254 / (yresolution * 10.0));
            // Centres the image on the origin, since `location` is its lower-left corner.
            location.X = -base.ImageWidth / 2;
            location.Y = -base.ImageHeight / 2;
            base.ImageAngle = 0;
        }

        public override void Draw_Temp(Graphics g)
        {
            DrawImage(g);
        }
        public override void Draw_Final(Graphics g)
        {
            DrawImage(g);
        }


        /// <summary>
        /// Draws the bitmap and a blue outline, rotated by the negated imageAngle about the pixel
        /// of the lower-left corner.
        /// </summary>
        private void DrawImage(Graphics g)
        {
            Matrix matrix = new Matrix();
            PointF pt = new PointF(0, 0);

            float nImageWidth = (float)m_view.Unit_mm_to_pixel(imageWidth);
            float nImageHeight = (float)m_view.Unit_mm_to_pixel(imageHeight);

            float nX = (float)m_view.GetPixelFromValueX(location.X);
            // The drawing origin is taken from the upper edge value, location.Y + imageHeight,
            // while the rotation pivot below uses location.Y.
            float nY = (float)m_view.GetPixelFromValueY(location.Y + imageHeight);
            if (imageData != null)
            {
                pt.X = m_view.GetPixelFromValueX(location.X);
                pt.Y = m_view.GetPixelFromValueY(location.Y);

                matrix.RotateAt((float)-imageAngle, pt, MatrixOrder.Append);
                // Assigning Transform replaces whatever transform the Graphics held before.
                g.Transform = matrix;

                g.DrawImage(imageData, nX, nY, nImageWidth, nImageHeight);
                g.DrawRectangle(Pens.Blue, nX, nY, nImageWidth, nImageHeight);
                // Appends the opposite rotation about the same pivot so that later drawing on this
                // Graphics is not left rotated.
                matrix.RotateAt(imageAngle, pt, MatrixOrder.Append);
                g.Transform = matrix;
            }
        }

        /// <summary>
        /// Reports the unrotated box and, as a side effect, recomputes the NewLocation anchor from
        /// it.
        /// </summary>
        public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
        {
            entityLowerLeftPt.X = location.X;
            entityLowerLeftPt.Y = location.Y;
            entityUpperRightPt.X = location.X+imageWidth;
            entityUpperRightPt.Y = location.Y+imageHeight;
            RefreshLocationSystem();
            return true;
        }

        public override int Edit_Start()
        {
            temp_LocationPt.X = location.X;
            temp_LocationPt.Y = location.Y;
            temp_Width = imageWidth;
            temp_Height = imageHeight;
            temp_Angle = imageAngle;
            base.Edit_Start();
            return 0;   
        }
        /// <summary>
        /// Scales the snapshot about ptRefrence, so repeated calls do not compound. For example,
        /// with reference x 0, snapshot X 10 and fScaleX 2, X becomes 20 and a 5 mm width becomes
        /// 10 mm.
        /// </summary>
        public override int Edit_DoExtent(ref PointVal_t ptRefrence, double fScaleX, double fScaleY)
        {
            imageWidth = (float)(fScaleX * temp_Width);
            imageHeight = (float)(fScaleY * temp_Height);
            location.X = (float)(ptRefrence.x + (temp_LocationPt.X - ptRefrence.x) * fScaleX);
            location.Y = (float)(ptRefrence.y + (temp_LocationPt.Y - ptRefrence.y) * fScaleY);
            return 0;
        }
        /// <summary>
        /// The deltas are measured from the Edit_Start snapshot, so Edit_Start must run before a
        /// pan.
        /// </summary>
        public override int Edit_DoPan(double fDeltaX, double fDeltaY)
        {
            location.X = temp_LocationPt.X + (float)fDeltaX;
            location.Y = temp_LocationPt.Y + (float)fDeltaY;
            return 0;
        }

        public override int Edit_DoRotate(PointVal_t ptReference, double fAngle)
        {
            return 0;
        }

        public override int Edit_End()
        {
            base.Edit_End();
            return 0;
        }
        /// <summary>
        /// The rotate step itself leaves the fields unchanged; the base handler runs after the
        /// start/end pair.
        /// </summary>
        public override void Edit_SetRotate(PointVal_t ptReference, double fAngle)
        {
            Edit_Start();
            Edit_DoRotate(ptReference, fAngle);
            Edit_End();
            base.Edit_SetRotate(ptReference, fAngle);
        }
        /// <summary>
        /// Tests the unrotated box with inclusive edges; imageAngle is not taken into account.
        /// </summary>
        public override bool IsCursorOnEntity(PointVal_t ptCursor)
        {

            if (location.X <= ptCursor.x && ptCursor.x <= location.X + imageWidth)
            {
                if (location.Y <= ptCursor.y && ptCursor.y <= location.Y + imageHeight)
                {
                    return true;
                }

            }

            return false;
        }


        /// <summary>
        /// Resamples the image to one gray value per pointSpace cell. For example, 10 mm / 0.1 mm
        /// gives 100 columns, rounded to the nearest integer. The list is read row-major, one row
        /// per output line, and rows run from the top edge downward.
        /// </summary>
        private void buildImageUdm(ref HM_DAL_UdmGenerator theUDM)
        {
            int imageDataWidth = (int)(imageWidth / pointSpace + 0.5);
            int imageDataHeight = (int)(imageHeight / pointSpace + 0.5);
            List<int> list = this.BilinearScaleImagePixel(imageDataWidth,imageDataHeight);
            // An empty resample emits nothing.
            if (list.Count == 0)
            {
                return;
            }                   

            for (int j = 0; j < imageDataHeight; j++)
            {
                List<byte> grayList = new List<byte>();
                for (int i = j * imageDataWidth; i < (j + 1) * imageDataWidth; i++)
                {
                    grayList.Add((byte)list[i]);
                }
                PointVal_t start = new PointVal_t(location.X, location.Y + imageHeight - j * pointSpace);
                PointVal_t end = new PointVal_t(location.X + imageWidth, location.Y + imageHeight - j * pointSpace);
                end.z = ZValue;

                bool reverse = false;
                // Odd rows are run right to left: the endpoints are swapped and the gray values
                // are reversed, so each row starts where the previous one ended.
                if (serpentineMark)//蛇形
                {
                    if (j % 2 == 1)
                    {
                        PointVal_t pt = start;
                        start = end;
                        end = pt;
                        grayList.Reverse();
                        reverse = true;
                    }                                      
                }
                // Mode precedence is dots first, then vector lines, then raster.
                if (markDotEnable)
                {
                    buildImageDotUdm(ref theUDM, start, end, grayList, reverse);
                }
                else if (vectorModeEnable)
                {
                    buildImageLineUdm(ref theUDM, start, end, grayList, reverse);
                }
                else
                theUDM.Gen_Raster(j, start, end, grayList);
                
            }
        }
       
        
        /// <summary>
        /// Turns each run of gray values strictly above grayLimit into one line along the row. For
        /// example, with grayLimit 50, spacing 0.1 and start x 0, the row [0,80,90,10] gives a line
        /// from x 0.1 to 0.3.
        /// </summary>
        private void buildImageLineUdm(ref HM_DAL_UdmGenerator theUDM, PointVal_t start, PointVal_t end, List<byte> grayList, bool bReverse)
        {
            bool bFind = false;
            float pointRealSpace = pointSpace;
            if (bReverse)
            {
                // A negative step makes the x positions walk leftward from the swapped start on
                // reversed rows.
                pointRealSpace *= -1.0f;
            }
            PointVal_t ptstart = new PointVal_t();
            PointVal_t ptend ;
            for (int i = 0; i < grayList.Count; i++)
            {
                if (grayList[i] > grayLimit)
                {
                    if (!bFind)
                    {
                        bFind = true;
                        ptstart = new PointVal_t(start.x + i * pointRealSpace, start.y);                        
                    }
                }
                else
                {
                    if (bFind)
                    {
                        ptend = new PointVal_t(start.x + i * pointRealSpace, start.y);
                        bFind = false;
                        theUDM.Gen_Line2D(ptstart, ptend);
                    }
                }
            }
            // A run still open at the row's end is closed at the row's end point, not at the last
            // sample.
            if (bFind)
            {
                theUDM.Gen_Line2D(ptstart, end);
            }
        }

        /// <summary>
        /// Emits one dot per cell whose gray value is at or above grayLimit. The dot sits at the
        /// cell centre, (i + 0.5) * spacing from the start. Its power is set from that value just
        /// before the dot is written.
        /// </summary>
        private void buildImageDotUdm(ref HM_DAL_UdmGenerator theUDM, PointVal_t start, PointVal_t end, List<byte> grayList, bool bReverse)
        {
            float pointRealSpace = pointSpace;
            if (bReverse)
            {
                pointRealSpace *= -1.0f;
            }
            for (int i = 0; i < grayList.Count; i++)
            {
                float x = (float)(start.x + (i + 0.5) * pointRealSpace);
                float y = (float)start.y;
                if (grayList[i] >= grayLimit)
                {
                    calPointPowerScale(ref theUDM, grayList, i);
                    theUDM.Gen_Point2D(x, y, 0f, markDotTime);
                }                
            }
        }

   
        /// <summary>
        /// Wraps the whole image in a recycle block when the repeat count is above 1. The tail
        /// needs the position returned by the head. Power is reset to full scale afterwards, so
        /// later shapes do not inherit the last per-dot scale.
        /// </summary>
        public override int UDMGenBin(ref HM_DAL_UdmGenerator theUDM)
        {
            uint headerPosition = 0;
            uint repeatCount = (uint)MarkParameters.m_LaserPropritesStruct.m_repeatCount;
            if (repeatCount > 1)
            {
                headerPosition = (uint)theUDM.Gen_RecycleHead(repeatCount, (byte)ETLUDMDataPacketType.Recycle);
            }
            buildImageUdm(ref theUDM);
            if (repeatCount > 1)
            {
                theUDM.Gen_RecycleTail((byte)ETLUDMDataPacketType.Recycle, headerPosition);
            }
            writePower(ref theUDM,1.0f);
            return 1;
        }


        /// <summary>
        /// Emits the image only: no repeat block and no power reset, unlike UDMGenBin.
        /// </summary>
        public override int UDMGroupGenBin(ref HM_DAL_UdmGenerator theUDM)
        {
            buildImageUdm(ref theUDM);
            return 1;
        }

        /// <summary>
        /// Same row walk as buildImageUdm, but in dot mode it stops once the budget of PointCount
        /// is used up. It returns false, with curentCount advanced, so a later call can continue
        /// from there. Only dots count toward the budget. The power reset is written only when the
        /// image completes.
        /// </summary>
        public bool BuildImagePart(ref  HM_DAL_UdmGenerator theUDM, ref int curentCount, ref  int tmpCount, int PointCount)
        {
            int imageDataWidth = (int)(imageWidth / pointSpace + 0.5);
            int imageDataHeight = (int)(imageHeight / pointSpace + 0.5);
            List<int> list = this.BilinearScaleImagePixel(imageDataWidth, imageDataHeight);
            if (list.Count == 0)
            {
                return true;
            }

            for (int j = 0; j < imageDataHeight; j++)
            {
                List<byte> grayList = new List<byte>();
                for (int i = j * imageDataWidth; i < (j + 1) * imageDataWidth; i++)
                {
                    grayList.Add((byte)list[i]);
                }
                PointVal_t start = new PointVal_t(location.X, location.Y + imageHeight - j * pointSpace);
                PointVal_t end = new PointVal_t(location.X + imageWidth, location.Y + imageHeight - j * pointSpace);
                end.z = ZValue;

                bool reverse = false;
                if (serpentineMark)//蛇形
                {
                    if (j % 2 == 1)
                    {
                        PointVal_t pt = start;
                        start = end;
                        end = pt;
                        grayList.Reverse();
                        reverse = true;
                    }
                }
                if (markDotEnable)
                {
                    // Returning here skips the final power reset.
                    if (buildImageDotUdmPart(ref theUDM, start, end, grayList, reverse,ref curentCount,ref tmpCount,PointCount)==false)
                    {
                        return false;
                    }
                }
                else if (vectorModeEnable)
                {
                    buildImageLineUdm(ref theUDM, start, end, grayList, reverse);
                }
                else
                    theUDM.Gen_Raster(j, start, end, grayList);

            }
            writePower(ref theUDM, 1.0f);
            return  true;       
        }

        /// <summary>
        /// For example, with PointCount 30, curentCount 0 and tmpCount 0, dots 1 to 10 bring
        /// tmpCount to 30 and are emitted. Dot 11 reaches 33, is still emitted, stores 33 in
        /// curentCount and ends the call. The skip test counts from whatever tmpCount holds on
        /// entry.
        /// </summary>
        private bool buildImageDotUdmPart(ref HM_DAL_UdmGenerator theUDM, PointVal_t start, PointVal_t end, List<byte> grayList, bool bReverse,ref int curentCount,ref int tmpCount,int PointCount)
        {
            float pointRealSpace = pointSpace;
            if (bReverse)
            {
                pointRealSpace *= -1.0f;
            }
            for (int i = 0; i < grayList.Count; i++)
            {
                float x = (float)(start.x + (i + 0.5) * pointRealSpace);
                float y = (float)start.y;
                if (grayList[i] >= grayLimit)
                {
                    // Each dot counts as 3. On a resumed call, dots already sent are skipped until
                    // tmpCount passes curentCount.
                    tmpCount+=3;
                    if (tmpCount<=curentCount)
                    {
                        continue;   
                    }
                    if(tmpCount>curentCount+PointCount)
                    {
                        curentCount=tmpCount;
                        calPointPowerScale(ref theUDM, grayList, i);
                        theUDM.Gen_Point2D(x, y, 0f , markDotTime);
                        return false;
                    }
                    calPointPowerScale(ref theUDM, grayList, i);
                    theUDM.Gen_Point2D(x, y, 0f, markDotTime);
                }
            }
            return true;
        }






        /// <summary>
        /// Scales power by the gray value, so 128 gives 128/255 ≈ 0.502. With gridDot set, nothing
        /// is written and the dot uses the power already in effect.
        /// </summary>
        private void calPointPowerScale(ref HM_DAL_UdmGenerator theUDM, List<byte> grayList, int i)
        {
            if (!gridDot)
            {
                float pScale = grayList[i] / 255.0f;
                writePower(ref theUDM, pScale);
            }
        }

        /// <summary>
        /// Computes a power word from the global laser settings scaled by pScale. It is clamped
        /// below by this shape's minPower percentage, then added to a fixed command word.
        /// </summary>
        private void writePower(ref HM_DAL_UdmGenerator theUDM, float pScale)
        {
            theUDM.Gen_Irmove(0x7C620000u, 128);

            if (MarkParameters.m_LaserPropritesStruct.m_PowerDependsOnDutyCycle == 1)
            {
                float maxPower;
                float minPower;
                float PulsePeriod = MarkParameters.m_LaserPropritesStruct.m_PulsePeriod; ;
                // The / 100 and * 100 cancel, so this is PulsePeriod * m_power. For example,
                // period 20 and power 50 give 1000; a max duty cycle of 80 then gives 800, and
                // pScale 0.5 gives 400.
                maxPower = PulsePeriod * MarkParameters.m_LaserPropritesStruct.m_power / 100.0f * 100.0f;
                minPower = PulsePeriod * this.minPower / 100.0f * 100.0f;

                int dutyCycledeta = (int)(maxPower * MarkParameters.m_LaserPropritesStruct.m_fMaxDutyCycle / 100.0f);
                dutyCycledeta = (int)(dutyCycledeta * pScale);
                if (dutyCycledeta < minPower)
                {
                    dutyCycledeta = (int)minPower;
                }

                    int Power = 0x25000000 + dutyCycledeta;
                    theUDM.Gen_Immove((uint)Power, 0);
            }
            else
            {
                // Percent of the global maximum. For example, power 50 and maximum 4095 give 2047
                // after truncation, and pScale 0.5 gives 1023. A minPower of 10 gives a floor of
                // 409, so 1023 stays.
                int maxPower = (int)(MarkParameters.m_LaserPropritesStruct.m_power / 100.0f * GlobalManager.HM_GlobalData.nNormalMaxPower);
                // The local maxPower/minPower shadow the field; the field is read as
                // this.minPower.
                int minPower = (int)(this.minPower / 100.0f * GlobalManager.HM_GlobalData.nNormalMaxPower);
                maxPower = (int)(maxPower * pScale);
                if (maxPower < minPower)
                {
                    maxPower = minPower;
                }
               
                    uint Power = (uint)(0x2B000000 + maxPower);
                    theUDM.Gen_Immove(Power, 0);
            }
        }
        public override void Interpolation(Graphics g, double fFeedSpeed, double bSimSleep)
        { 
        
        }

        public override double GetShapeAngle()
        {
            return base.ImageAngle;
        }

        public override void ResourceCollectBack()
        {
            base.ResourceCollectBack();
        }

        public override void ResourceRestore()
        {
            base.ResourceRestore();
        }

        public override String GetPropertyType()
        {
            return "Image";
        }
        public override string GetShapeName()
        {
            // A null or empty name yields the resource text alone; otherwise the name is joined to
            // it with an underscore.
            if (ShapeName != null && ShapeName!="")
            {
                return ShapeName + "_" + ZoomCtrlResource._15;
            }
            else
            return ZoomCtrlResource._15;
        }

        public override void RefreshDataFor3D()
        {
            base.RefreshDataFor3D();
        }
        /// <summary>
        /// Picks the anchor point on the unrotated box from the global location setting. A setting
        /// that matches no case leaves NewLocationX/Y unchanged.
        /// </summary>
        public void RefreshLocationSystem()
        {
            float left = location.X;
            float right = location.X + imageWidth;
            float top = location.Y + imageHeight;
            float bottom = location.Y;
            switch (HM_GlobalData._SystemParam.m_location)
            {
                case (int)LOCATION_ARERA.TOP_LEFT:
                    NewLocationX = (float)left;
                    NewLocationY = (float)top;
                    break;

                case (int)LOCATION_ARERA.TOP_CENTER:
                    // The float cast applies to left, so this is a float average, e.g. left 2 and
                    // right 6 give 4.
                    NewLocationX = (float)(left+right)/2;
                    NewLocationY = (float)(top);
                    break;

                case (int)LOCATION_ARERA.TOP_RIGHT:
                    NewLocationX = (float)(right);
                    NewLocationY = (float)(top);
                    break;

                case (int)LOCATION_ARERA.CENTER_LEFT:
                    NewLocationX = (float)(left);
                    NewLocationY = (float)(top+bottom)/2;
                    break;
                case (int)LOCATION_ARERA.CENTER:
                    NewLocationX = (float)(left + right) / 2;
                    NewLocationY = (float)(top + bottom) / 2;
                    break;
                case (int)LOCATION_ARERA.CENTER_RIGHT:
                    NewLocationX = (float)(right);
                    NewLocationY = (float)(top + bottom) / 2;
                    break;
                case (int)LOCATION_ARERA.BOTTOM_LEFT:
                    NewLocationX = (float)left;
                    NewLocationY = (float)bottom;
                    break;
                case (int)LOCATION_ARERA.BOTTOM_CENTER:
                    NewLocationX = (float)(left+right)/2;
                    NewLocationY = (float)(bottom);
                    break;
                case (int)LOCATION_ARERA.BOTTOM_RIGHT:
                    NewLocationX = (float)right;
                    NewLocationY = (float)bottom;
                    break;
            }
        }

        public void SetLocation(float dx, float dy)
        {
            location.X += dx;
            location.Y += dy;
            // Relies on m_view having been set, either by the constructor or by SetView.
            m_view.ReFresh_ZoomViewBound();
        }
        /// <summary>
        /// In absolute mode, the shape moves so that its anchor lands on the given point. For
        /// example, anchor X 5 and target 8 shift X by 3. This depends on NewLocation being
        /// current, as set by RefreshLocationSystem.
        /// </summary>
        public override void SetNewLocation(float m_locationX, float m_locationY, bool IsAbs)
        {
            if (IsAbs)
            {
                location.X += (m_locationX - this.NewLocationX);
                location.Y += (m_locationY - this.NewLocationY);
            }
            else
            {
                location.X += m_locationX;
                location.Y += m_locationY;
            }
            base.SetNewLocation(m_locationX, m_locationY, IsAbs);
        }
    }
}
