/*
 * Holds an image shape: a working bitmap (imageData), the source bitmap it came from, its
 * placement (location, extents, rotation, slant, Z) and display and marking settings such as gray
 * inversion, brightness, contrast, dot time and minimum power. The pixel helpers lock a bitmap,
 * wrap the locked memory in an AForge UnmanagedImage or walk Scan0 directly, and step through rows
 * with raw pointers, skipping the stride padding after each row. Most helpers copy their input
 * bitmap and return the changed copy. BilinearScaleImagePixel instead reads the imageData field in
 * place. Gray values are read from byte index 2 only, which is red in GDI+'s B,G,R(,A) layout.
 * That red byte equals the gray level only after MakeGrayscale has set R=G=B, so
 * GetImageExsitGrayLevel converts to grayscale before it collects values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel;
using Lorderia.Framework.Serialize;
using AForge.Imaging;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace Lorderia.Framework.Shapes
{
    /// <summary>
    /// Represents an image shape in a 2D plane.
    /// </summary>
    public class LorderiaImage : LorderiaShape, IDisposable, IBinarySerializable
    {
        #region 私有变量
        /// <summary>
        /// Working bitmap that BilinearScaleImagePixel samples and that Dispose releases.
        /// </summary>
        protected Bitmap imageData;
        /// <summary>
        /// Source bitmap kept alongside imageData; it is not disposed in this class.
        /// </summary>
        protected Bitmap srcImageData;
        /// <summary>
        /// Reference point of the image; BasePoint wraps it, and the constructor sets it to a new
        /// LorderiaPoint so it starts non-null.
        /// </summary>
        protected LorderiaPoint location;
        /// <summary>
        /// Spacing between sampled points; the constructor sets it to 0.5.
        /// </summary>
        protected float pointSpace;
        /// <summary>
        /// Passes through to imageWidth; the field comment describes it as the extent left and
        /// right of the reference point.
        /// </summary>
        public float ImageWidth
        {
            get { return imageWidth; }
            set { imageWidth = value; }
        }
        public float ImageHeight
        {
            get { return imageHeight; }
            set { imageHeight = value; }
        }
        /// <summary>
        /// Passes through to imageAngle, the rotation of the image.
        /// </summary>
        public float ImageAngle
        {
            get { return imageAngle; }
            set { imageAngle = value; }
        }

        /// <summary>
        /// Gets or sets the slant of the image's left edge from the vertical, in radians.
        /// </summary>
        public float ItalicAngle
        {
            get { return italicAngle; }
            set { italicAngle = value; }
        }
        /// <summary>
        /// Backing field for ItalicAngle; only the property reads or writes it.
        /// </summary>
        protected float italicAngle;
        protected bool m_EqualFlag;
        /// <summary>
        /// This public field is separate from the NewLocationX property, which is backed by newX,
        /// so writing one does not change the other.
        /// </summary>
        public float newLocationX;
        private float newX;
        private float newY;
        private float newZ;

        #endregion

        #region 属性

        /// <summary>
        /// 位图数据 X向灰度值
        /// </summary>
        public Bitmap ImageData
        {
            get
            {
                return imageData;
            }
            set
            {
                imageData = value;
            }
        }

        /// <summary>
        /// 原始位图数据
        /// </summary>
        public Bitmap SrcImageData
        {
            get
            {
                return srcImageData;
            }
            set
            {
                srcImageData = value;
            }
        }

        /// <summary>
        /// 图片相对参考点左右
        /// </summary>
        protected float imageWidth;
        protected float imageHeight;//位图相对参考点上下
        protected float imageAngle; //图片旋转角度

        public LorderiaPoint Location
        {
            get
            {
                return location;
            }
            set
            {
                location = value;
            }
        }
        /// <summary>
        /// 灰度反转
        /// </summary>
        public bool GrayInvert
        {
            get
            {
                return grayInvert;
            }
            set
            {
                grayInvert = value;
            }
        }

        public bool GrayEnable
        {
            get
            {
                return grayEnable;
            }
            set
            {
                grayEnable = value;
            }
        }

        public bool SerpentineMark
        {
            get
            {
                return serpentineMark;
            }
            set
            {
                serpentineMark = value;
            }
        }
        /// <summary>
        /// 亮度值
        /// </summary>
        public int LightValue
        {
            get
            {
                return lightValue;
            }
            set
            {
                lightValue = value;
            }
        }
        /// <summary>
        /// 对比度值
        /// </summary>
        public int Contrast
        {
            get
            {
                return contrast;
            }
            set
            {
                contrast = value;
            }
        }

        public bool GridDot
        {
            get
            {
                return gridDot;
            }
            set
            {
                gridDot = value;
            }
        }

        /// <summary>
        /// 开始值是确定点精雕的功能
        /// </summary>
        public bool MarkDotEnable
        {
            get
            {
                return markDotEnable;
            }
            set
            {
                markDotEnable = value;
            }
        }

        public float MarkDotTime
        {
            get
            {
                return markDotTime;
            }
            set
            {
                markDotTime = value;
            }
        }

        /// <summary>
        /// 当前材料的最小功率（默认1W）
        /// </summary>
        public float MinPower
        {
            get
            {
                return minPower;
            }
            set
            {
                minPower = value;
            }
        }

        /// <summary>
        /// These three properties read and write the private newX, newY and newZ fields.
        /// </summary>
        public float NewLocationX { get => newX; set => newX = value; }
        public float NewLocationY { get => newY; set => newY = value; }
        public float NewLocationZ { get => newZ; set => newZ = value; }

        #endregion

        #region 属性重载

        /// <summary>
        /// The getter always reports Image. The setter stores into the base entityType field, which
        /// this getter never reads.
        /// </summary>
        public override LorderiaShapeType ShapeType
        {
            get
            {
                return LorderiaShapeType.Image;
            }
            set
            {
                entityType = value;
            }
        }

        [Browsable(false)]
        public override LorderiaPointReadOnly BasePoint
        {
            // Builds a new read-only wrapper around location on each read.
            get
            {
                return new LorderiaPointReadOnly(location);
            }
        }

        [Browsable(false)]
        public override bool EqualFlag
        {
            get
            {
                return m_EqualFlag;
            }
            set
            {
                m_EqualFlag = value;
            }
        }

        #endregion
        /// <summary>
        /// Default 0.5, set in the constructor, not in the declaration.
        /// </summary>
        public float PointSpace
        {
            get
            {
                return pointSpace;
            }
            set
            {
                pointSpace = value;
            }
        }
        public bool VectorModeEnable
        {
            get
            {
                return this.vectorModeEnable;
            }
            set
            {
                this.vectorModeEnable = value;
            }
        }
        /// <summary>
        /// A byte, so the limit is confined to 0..255; the default is 5.
        /// </summary>
        public byte GrayLimit
        {
            get
            {
                return grayLimit;
            }
            set
            {
                grayLimit = value;
            }
        }
        /// <summary>
        /// Backed by the private zValue, which starts at 0.
        /// </summary>
        public float ZValue { get => zValue; set => zValue = value; }
        #region 成员变量

        //图像显示属性
        protected bool grayEnable = true;
        protected bool serpentineMark = false;
        protected bool grayInvert = false;
        protected bool gridDot = false;
        protected int lightValue = 0;
        protected int contrast = 0;
        protected bool vectorModeEnable = false;
        /// <summary>
        /// The defaults in this region apply to every new instance before any property is set: gray
        /// processing on, no inversion, no serpentine, neutral brightness and contrast.
        /// </summary>
        protected Byte grayLimit = 5;
        private float zValue = 0;

        /// <summary>
        /// Dot marking starts enabled, with a 0.2 dot time and a minimum power of 1.0.
        /// </summary>
        protected bool markDotEnable = true;         //开始点精雕使能
        protected float markDotTime = 0.2f;            //打点时间
        protected float minPower = 1.0f;                 //最小功率
        #endregion

        /// <summary>
        /// 初始化一个EtlImage类型的实例。
        /// </summary>
        public LorderiaImage()
        {
            // location must not be null, because BasePoint wraps it directly.
            pointSpace = 0.5f;
            location = new LorderiaPoint();
            m_EqualFlag = true;
        }

        #region Dispose

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases only imageData, and only when called from Dispose(); a second call finds the
        /// field null and does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && imageData != null)
            {
                imageData.Dispose();
            }
            // Cleared even when disposing is false, so later calls cannot reach the released
            // bitmap through this field.
            imageData = null;
        }

        #endregion


        #region 序列化

        /// <summary>
        /// Deserialization defers entirely to the base class; none of the image fields declared
        /// here are restored.
        /// </summary>
        protected LorderiaImage(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }

        /// <summary>
        /// Writes only what the base class writes; the bitmaps and image settings here are not
        /// added to info.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        #endregion

        /// <summary>
        /// 深度复制。
        /// </summary>
        /// <param name="sourceShape">要复制的对象。</param>
        protected override void CopyShape(LorderiaShape sourceShape)
        {

        }

        /// <summary>
        /// 图片灰度双线性插值
        /// </summary>
        /// <param name="dstW"></param>
        /// <param name="dstH"></param>
        /// <returns></returns>
        public List<int> BilinearScaleImagePixel(int dstW, int dstH)
        {
            //图片插值计算结果
            List<int> BilinearImageList = new List<int>();
            int srcW, srcH;

            // imageData must be non-null here, or these reads throw before any locking happens.
            srcW = imageData.Width;
            srcH = imageData.Height;

            Bitmap ImageData = new Bitmap(dstW, dstH);

            ImageData = imageData;
            // The lock covers the whole imageData in its own pixel format. DoScaleImage therefore
            // sees that format's real pixel size and stride.
            BitmapData bitmapdata = ImageData.LockBits(new Rectangle(0, 0, srcW, srcH), ImageLockMode.ReadWrite, ImageData.PixelFormat);

            try
            {
                // The UnmanagedImage points into the locked buffer, so it is only valid until
                // UnlockBits in the finally block.
                UnmanagedImage unmanagedImage = new UnmanagedImage(bitmapdata);
                BilinearImageList = DoScaleImage(unmanagedImage, dstW, dstH);
            }
            finally
            {
                // Runs even if scaling throws, so imageData is never left locked.
                ImageData.UnlockBits(bitmapdata);
            }

            return BilinearImageList;
        }

        public unsafe List<int> DoScaleImageGrid(UnmanagedImage unmanagedImage, int dstW, int dstH)
        {
            //图片插值计算结果
            List<int> BilinearImageList = new List<int>();
            int adst, bdst; //位图上点的坐标
            double adouble, bdouble;//实际坐标对应的位图上的坐标           
            
            try
            {
                // Ratio of source to destination size. For example, 200 source columns resampled
                // to 100 give 2.0, so destination column 3 maps to source column 6.
                double scale_x = (double)unmanagedImage.Width / (double)dstW;    //对应的原图像上的双倍坐标的比例
                double scale_y = (double)unmanagedImage.Height / (double)dstH;   //对应的原图像上的双倍坐标的比例

                System.Drawing.Imaging.PixelFormat pixelFormat = unmanagedImage.PixelFormat;
                // Only 24bpp counts as 3 bytes per pixel; every other format is walked as 4 bytes
                // per pixel.
                int pixelSize = pixelFormat == System.Drawing.Imaging.PixelFormat.Format24bppRgb ? 3 : 4;
                // Padding bytes at the end of each row, for example a stride of 32 minus 10 pixels
                // times 3 bytes gives 2.
                int unmdataOffset = unmanagedImage.Stride - unmanagedImage.Width * pixelSize;
                byte* pixeldata = (byte*)(unmanagedImage.ImageData == null ? null : unmanagedImage.ImageData.ToPointer());

                byte* tmpsrcdata = pixeldata;               //即将进行赋值的位图
                // Produces dstW*dstH values in row-major order: all columns of destination row 0,
                // then row 1, and so on.
                for (adst = 0; adst < dstH; adst++)
                {
                    adouble = adst * scale_y;
                    double dt_i = adouble - (int)adouble;

                   
                    for (bdst = 0; bdst < dstW; bdst++)
                    {
                        bdouble = bdst * scale_x;
                        double dt_j = bdouble - (int)bdouble;

                        // Row offset times (lineSize + padding) is row times Stride. With width
                        // 10, 24bpp and stride 32, row 3, column 4 gives 90 + 6 + 12 = 108 = 3*32
                        // + 12.
                        tmpsrcdata = pixeldata + (((int)adouble * (unmanagedImage.Width * pixelSize)) + (int)adouble * unmdataOffset + (int)bdouble * pixelSize); //源位图

                        // Takes the red byte of the pixel at the floored source coordinates, with
                        // no blending between neighbours.
                        BilinearImageList.Add((int)tmpsrcdata[2]);
                    }
                    
                }

            }
            catch
            {
                // Any exception empties the list, so callers receive an empty result rather than a
                // partial one.
                BilinearImageList.Clear();
            }

            return BilinearImageList;
        }
        public unsafe List<int> DoScaleImage(UnmanagedImage unmanagedImage, int dstW, int dstH)
        {
            //图片插值计算结果
            List<int> BilinearImageList = new List<int>();
            int adst, bdst; //位图上点的坐标
            double adouble, bdouble;//实际坐标对应的位图上的坐标           
            string condition = null;

            try
            {
                // Because adst < dstH and bdst < dstW, the mapped source coordinates stay below
                // Height and Width, so their floors are always valid indices.
                double scale_x = (double)unmanagedImage.Width / (double)dstW;
                double scale_y = (double)unmanagedImage.Height / (double)dstH;

                System.Drawing.Imaging.PixelFormat pixelFormat = unmanagedImage.PixelFormat;
                int pixelSize = pixelFormat == System.Drawing.Imaging.PixelFormat.Format24bppRgb ? 3 : 4;
                int unmdataOffset = unmanagedImage.Stride - unmanagedImage.Width * pixelSize;
                byte* pixeldata = (byte*)(unmanagedImage.ImageData == null ? null : unmanagedImage.ImageData.ToPointer());

                // lineSize is the pixel bytes in one row; lineSize plus unmdataOffset equals
                // Stride in every offset below.
                int lineSize = unmanagedImage.Width * pixelSize;
                // Index of the last source row, used to clamp neighbours at the bottom edge.
                int lastRow = unmanagedImage.Height - 1;

                int x = 0;

                byte* tmpsrcdata = pixeldata;

                for (adst = 0; adst < dstH; adst++)
                {
                    // dt_i is the fractional row position, used as the weight of the lower
                    // neighbour. For example, 2.25 gives row 2 with weight 0.25.
                    adouble = adst * scale_y;
                    double dt_i = adouble - (int)adouble;

                    for (bdst = 0; bdst < dstW; bdst++)
                    {
                        bdouble = bdst * scale_x;
                        double dt_j = bdouble - (int)bdouble;

                        // Top-left sample at the floored row and column, addressed the same way as
                        // in DoScaleImageGrid.
                        tmpsrcdata = pixeldata + ((int)adouble * lineSize + (int)adouble * unmdataOffset + (int)bdouble * pixelSize);

                        //图片边界的插值
                        byte* lastRowData = pixeldata + (lastRow * lineSize + lastRow * unmdataOffset + (int)bdouble * pixelSize);
                        // Last pixel of the current source row, used as the right neighbour when
                        // no column lies beyond the floored one.
                        byte* prevRowEndData = pixeldata + ((int)adouble * lineSize + (int)adouble * unmdataOffset + lineSize - pixelSize);
                        // Expands to lastRow*Stride + lineSize - pixelSize, the last pixel of the
                        // last row.
                        byte* lastPixelData = pixeldata + (unmanagedImage.Height * lineSize - pixelSize + lastRow * unmdataOffset);

                        // Width 3, destination 4 gives scale 0.75. Column 3 maps to 2.25, and
                        // (int)3.25 = 3 >= 3, so the right neighbour would fall off the row.
                        if ((int)(bdouble + 1) >= unmanagedImage.Width)
                        {
                            // Bottom-right corner: the floored pixel is already the last pixel of
                            // the last row. All four pointers then refer to it, and the result is
                            // its red value.
                            if ((int)adouble + 1 >= unmanagedImage.Height)
                            {
                                condition = "XY超出";
                                x = (int)((1.0 - dt_j) * (1.0 - dt_i) * tmpsrcdata[2]
                                        + (1.0 - dt_j) * dt_i * lastRowData[2]
                                        + dt_j * (1.0 - dt_i) * prevRowEndData[2]
                                        + dt_j * dt_i * lastPixelData[2]);
                            }
                            else
                            {
                                condition = "X超出,Y不超出";
                                // Same column one row down; valid because the floored row is not
                                // the last row.
                                byte* nextRowData = pixeldata + (((int)adouble + 1) * unmdataOffset + ((int)adouble + 1) * lineSize + (int)bdouble * pixelSize);
                                // Points at the last pixel of the next row. With the floored
                                // column being the last column, this equals nextRowData, so the
                                // blend reduces to vertical interpolation.
                                byte* nextRowStartData = pixeldata + (((int)adouble + 1) * lineSize + ((int)adouble + 1) * unmdataOffset + lineSize - pixelSize);
                                x = (int)((1.0 - dt_j) * (1.0 - dt_i) * tmpsrcdata[2]
                                        + (1.0 - dt_j) * dt_i * nextRowData[2]
                                        + dt_j * (1.0 - dt_i) * prevRowEndData[2]
                                        + dt_j * dt_i * nextRowStartData[2]);
                            }
                        }
                        else
                        {
                            // Bottom edge: lastRowData equals tmpsrcdata here, because the floored
                            // row is the last row.
                            if ((int)adouble + 1 >= unmanagedImage.Height)
                            {
                                condition = "X不超出,Y超出";
                                // Right neighbour in the same row. Paired with lastRowNextColData,
                                // which equals it on the last row, the blend becomes purely
                                // horizontal.
                                byte* nextColData = pixeldata + ((int)adouble * lineSize + (int)adouble * unmdataOffset + (int)(bdouble + 1) * pixelSize);
                                byte* lastRowNextColData = pixeldata + (lastRow * lineSize + lastRow * unmdataOffset + (int)(bdouble + 1) * pixelSize);
                                x = (int)((1.0 - dt_j) * (1.0 - dt_i) * tmpsrcdata[2]
                                        + (1.0 - dt_j) * dt_i * lastRowData[2]
                                        + dt_j * (1.0 - dt_i) * nextColData[2]
                                        + dt_j * dt_i * lastRowNextColData[2]);
                            }
                            else
                            {
                                condition = "X不超出,Y不超出";
                                // Interior case: all four neighbours exist, giving ordinary
                                // bilinear interpolation of the red byte.
                                byte* nextColData = pixeldata + ((int)adouble * lineSize + (int)adouble * unmdataOffset + ((int)bdouble + 1) * pixelSize);
                                byte* nextRowData = pixeldata + (((int)adouble + 1) * unmdataOffset + ((int)adouble + 1) * lineSize + (int)bdouble * pixelSize);
                                byte* nextDiagData = pixeldata + (((int)adouble + 1) * unmdataOffset + ((int)adouble + 1) * lineSize + ((int)bdouble + 1) * pixelSize);
                                // The four weights sum to 1, so x stays within 0..255. The cast
                                // truncates, so 153.9 becomes 153.
                                x = (int)((1.0 - dt_j) * (1.0 - dt_i) * tmpsrcdata[2]
                                        + (1.0 - dt_j) * dt_i * nextRowData[2]
                                        + dt_j * (1.0 - dt_i) * nextColData[2]
                                        + dt_j * dt_i * nextDiagData[2]);
                            }
                        }
                        // One value per destination pixel; the strings assigned to condition above
                        // do not affect this result.
                        BilinearImageList.Add(x);
                    }
                }
            }

            catch
            {
                // On any exception the partial result is dropped, and an empty list is returned.
                BilinearImageList.Clear();
            }

            return BilinearImageList;
        }
        //图像数字化的等效灰度级
        public unsafe void ProcessFilter(UnmanagedImage sourceData, ref List<int> array)
        {

            //获取图像参数
            int width = sourceData.Width;
            int height = sourceData.Height;
            PixelFormat pixelFormat = sourceData.PixelFormat;
            // As in the scaling methods, any format other than 24bpp is walked as 4 bytes per
            // pixel.
            int pixelSize = pixelFormat == PixelFormat.Format24bppRgb ? 3 : 4;
            // Padding skipped after each row so src lands on the first pixel of the next row.
            int offset = sourceData.Stride - width * pixelSize;

            byte* src = (byte*)(sourceData.ImageData == null ? null : sourceData.ImageData.ToPointer());

            for (int y = 0; y < height; y++)
            {
                // src advances by one pixel per column and is never reset, so one pointer walks
                // the whole image.
                for (int x = 0; x < width; ++x, src += pixelSize)
                {
                    // Adds each red value not already present, keeping the order of first
                    // appearance. Values passed in by the caller are kept and also suppress
                    // duplicates.
                    if (!array.Contains((int)src[2]))
                    {
                        array.Add((int)src[2]);
                    }

                    // A byte has only 256 values, so once the list holds 256 entries no new value
                    // can appear.
                    if (array.Count == 256)
                    {
                        // Forces the outer loop to stop after the break, ending the scan early.
                        y = height;
                        break;
                    }
                }
                // Applied after each row, including the row where the early exit breaks.
                src += offset;
            }
        }

        public System.Drawing.Image MakeGrayscale(System.Drawing.Image image)
        {
            //实例化图像空间位置
            Bitmap MyBitMap = new Bitmap(image.Width, image.Height);
            Graphics MyGraphics = Graphics.FromImage(MyBitMap);
            // the screen's resolution, which Windows gives a new bitmap and libgdiplus leaves 0
            MyBitMap.SetResolution(MyGraphics.DpiX, MyGraphics.DpiY);

            //定义颜色矩阵对象
            ColorMatrix MyColorMatrix;
            ImageAttributes MyImgAttr;//定义图片属性

            //定义灰度处理数值矩阵
            float[][] MyMatrix = {
			                         new float[] {0.3f, 0.3f, 0.3f, 0, 0},
			                         new float[] {0.59f, 0.59f, 0.59f, 0, 0},
			                         new float[] {0.11f, 0.11f, 0.11f, 0, 0},
			                         new float[] { 0, 0, 0, 1, 0},
			                         new float[] { 0, 0, 0, 0, 1}
				                 };

            //注意矩阵数值的顺序
            MyColorMatrix = new ColorMatrix(MyMatrix);
            // Each row of the matrix scales one input channel into R, G and B. Every output
            // channel becomes 0.3R + 0.59G + 0.11B, so (100, 200, 50) maps to 153.5 in all three.
            // Alpha passes through unchanged.
            MyImgAttr = new ImageAttributes();
            //绘图设置
            MyImgAttr.SetColorMatrix(MyColorMatrix);
            MyGraphics.SmoothingMode = SmoothingMode.AntiAlias;
            // The bitmap is cleared to black first, so transparent parts of the source blend over
            // black.
            MyGraphics.Clear(Color.Black);
            // Draws the whole source at its own pixel size, applying the color matrix on the way.
            MyGraphics.DrawImage(image, 
                new Rectangle(0, 0, image.Width, image.Height), 
                0, 0, 
                image.Width, image.Height, 
                GraphicsUnit.Pixel, 
                MyImgAttr);
          
            // The graphics and attributes are released here; the new bitmap itself is handed to
            // the caller.
            MyGraphics.Dispose();
            MyImgAttr.Dispose();

            return MyBitMap;
        }

        public unsafe System.Drawing.Image MakeGrayInvert(Bitmap bitmap)
        {
            //生成原位图的拷贝位图(复制在内存中)
            Bitmap InvertImage =new Bitmap(bitmap);
            // Only the copy is locked and changed, so the caller's bitmap is left as it was.
            BitmapData bitmapData = InvertImage.LockBits(new Rectangle(0, 0, InvertImage.Width, InvertImage.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, InvertImage.PixelFormat);
                          

            try
            {
                UnmanagedImage sourceData = new UnmanagedImage(bitmapData);

                //获取图像参数
                PixelFormat pixelFormat = sourceData.PixelFormat;
                // Under the 3-or-4 byte rule, a 32-bit pixel's fourth byte (alpha) is skipped and
                // left unchanged.
                int pixelSize = pixelFormat == PixelFormat.Format24bppRgb ? 3 : 4;
                int offset = sourceData.Stride - sourceData.Width * pixelSize;

                byte* src = (byte*)(sourceData.ImageData == null ? null : sourceData.ImageData.ToPointer());

                for (int y = 0; y < sourceData.Height; ++y)
                {
                    // Each channel becomes 255 minus itself: 30 becomes 225, 0 becomes 255.
                    for (int x = 0; x < sourceData.Width; ++x, src += pixelSize)
                    {
                        //将原始像素与255的差值赋值到图位上
                        src[2] = (byte)(255 - src[2]); //R
                        src[1] = (byte)(255 - src[1]); //G
                        src[0] = (byte)(255 - src[0]); //B                     
                    }
                    // Skips row padding so writes never touch the bytes between rows.
                    src += offset;
                }
            }
            finally
            {
                // Writes the inverted pixels back into InvertImage, even if the loop throws.
                InvertImage.UnlockBits(bitmapData);
            }

            return InvertImage;

        }

        public void GetImageExsitGrayLevel(ref List<int> GrayList, System.Drawing.Image hmimage)
        {
            
            // The source is converted to grayscale first. Then R=G=B, and the red byte that
            // ProcessFilter reads is the gray level.
            Bitmap MyBitmap = new Bitmap(MakeGrayscale(hmimage));
            
            BitmapData bitmapData = MyBitmap.LockBits(new Rectangle(0, 0, MyBitmap.Width, MyBitmap.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, MyBitmap.PixelFormat);

            try
            {
                UnmanagedImage sourceData = new UnmanagedImage(bitmapData);
                // Appends the distinct gray levels of this image to GrayList, in first-seen order.
                ProcessFilter(sourceData, ref GrayList);
            }
            finally
            {
                MyBitmap.UnlockBits(bitmapData);
            }
                        
        }

        public unsafe Bitmap KiLighten(Bitmap bitmap, int degree)
        {
            //增加亮度
            if (bitmap == null) return null;
            // Works on a copy, so the input bitmap keeps its pixels.
            Bitmap kiBitmap =new Bitmap(bitmap);

            // Clamps to ±255, the widest shift that can still move a byte from one end of its
            // range to the other.
            if (degree < -255) degree = -255;
            if (degree > 255) degree = 255;

            try
            {
                int width = kiBitmap.Width;
                int height = kiBitmap.Height;
                
                int k = 0;
                // Locking as 24bpp gives exactly 3 bytes per pixel whatever the source format,
                // which matches the fixed step of 3 below.
                BitmapData srcData =kiBitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                byte* p = (byte*)(void*)srcData.Scan0;
                int offset = srcData.Stride - width * 3;

                for( int y=0;y<height;y++)
                {
                    for(int x=0;x<width;x++)
                    {
                        //分别对图像的RGB三通道加上匹配值，并且保证值的大小在0~255范围内
                        for(int i=0;i<3;i++)
                        {
                            // k is an int, so the sum can leave 0..255 before it is clamped. For
                            // example, 240 + 30 = 270 is stored as 255.
                            k = p[i] + degree;
                            // Only the side that can overflow is clamped. With degree 0 neither
                            // branch runs, and the pixel stays as it was.
                            if (degree < 0) p[i] = (byte)Math.Max(0, k);
                            if (degree > 0) p[i] = (byte)Math.Min(255, k);
                        }
                        p += 3;
                    }
                        p += offset;
                }
                // The changed 24-bit buffer is written back into kiBitmap here.
                kiBitmap.UnlockBits(srcData);
                return kiBitmap;
            }
            catch
            {
                // Any exception makes the method return null instead of a bitmap.
                return null;
            }

        }

        public unsafe Bitmap KiContrast(Bitmap bitmap, int degree)
        {
            //调整对比度
            if (bitmap == null) return null;
            Bitmap kiBitmap = new Bitmap(bitmap);

            if (degree < -100) degree = -100;
            if (degree > 100) degree = 100;

            try
            {
                double pixel = 0;
                // Clamping degree to -100..100 keeps this factor between 0 and 2 before it is
                // squared. At -100 the factor is 0, so every channel becomes the midpoint.
                double contrast = (100.0 + degree) / 100.0;
                // Squaring makes the response nonlinear: degree 50 gives 1.5 squared, which is
                // 2.25.
                contrast *= contrast;
                
                int width = kiBitmap.Width;
                int height = kiBitmap.Height;
                BitmapData srcData = kiBitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                byte* p = (byte*)(void*)srcData.Scan0;
                int offset = srcData.Stride - width * 3;

               for(int y=0;y<height;y++)
               {
                   for(int x=0;x<width;x++)
                   {
                       for(int i=0;i<3;i++)
                       {
                           // Channels are stretched around mid-gray. With factor 2.25, 100 becomes
                           // 65.6 (stored as 65), and 200 becomes about 290, which is clamped to
                           // 255.
                           pixel = ((p[i] / 255.0 - 0.5) * contrast + 0.5) * 255.0;
                           // Clamps to the byte range before the cast, so overshoot saturates
                           // instead of wrapping.
                           if (pixel < 0) pixel = 0;
                           if (pixel > 255) pixel = 255;
                           p[i] = (byte)pixel;
                           
                       }
                       p += 3;
                   }
                   p += offset;
               }
               kiBitmap.UnlockBits(srcData);
               return kiBitmap;
            }
            catch
            {
                return null;
            }
        }

        public unsafe Bitmap DitherImage(Bitmap bitmap)
        {
            //添加抖动算法(orderd dither algorthm)           
            double[,] pixel = { { 0, 32, 8, 40, 2, 34, 10, 42 },   /* 8x8 Bayer ordered dithering */
                                   {48, 16, 56, 24, 50, 18, 58, 26},  /* pattern. Each input pixel */
                                   {12, 44, 4, 36, 14, 46, 6, 38 },   /* is scaled to the 0..63 range */
                                   {60, 28, 52, 20, 62, 30, 54, 22 }, /* before looking in this table */
                                   {3, 35, 11, 43, 1, 33, 9, 41 },    /* to determine the action. */
                                   {51, 19, 59, 27, 49, 17, 57, 25 },
                                   {15, 47, 7, 39, 13, 45, 5, 37 },
                                   {63, 31, 55, 23, 61, 29, 53, 21 }};
            //生成原位图的拷贝位图(复制在内存中)
            Bitmap ditherImage = new Bitmap(bitmap);
            // The copy is locked in its own pixel format, so pixelSize below follows the copy's
            // actual layout.
            BitmapData bitmapData = ditherImage.LockBits(new Rectangle(0,0,ditherImage.Width,ditherImage.Height),ImageLockMode.ReadWrite,ditherImage.PixelFormat);

            try
            {
                //将位图锁定到内存中
                UnmanagedImage sourceData = new UnmanagedImage(bitmapData);

                //获取位图参数
                PixelFormat pixelFormat = sourceData.PixelFormat;
                // Every non-24bpp format is walked as 4 bytes per pixel, as in the other helpers.
                int pixelSize = pixelFormat == PixelFormat.Format24bppRgb ? 3 : 4;
                int offset = sourceData.Stride - sourceData.Width * pixelSize;

                byte* src = (byte*)(sourceData.ImageData == null ? null : sourceData.ImageData.ToPointer());

                for (int y = 0; y < sourceData.Height; y++)
                {
                    for (int x = 0; x < sourceData.Width; x++, src += pixelSize)
                    {
                        // Red divided by 4 maps 0..255 onto 0..63.75, which is compared with the
                        // threshold at (y mod 8, x mod 8). For example, red 200 gives 50: white at
                        // (0,0), whose threshold is 0, but black at (3,0), whose threshold is 60.
                        if (src[2] / 4.0 > pixel[y & 7, x & 7])
                        {
                            src[2] = 255;
                            src[1] = 255;
                            src[0] = 255;
                        }
                        else
                        {
                            src[2] = 0;
                            src[1] = 0;
                            src[0] = 0;
                        }
                    }

                    // Skips row padding so the tile position in the 8x8 table stays aligned with
                    // real pixel columns.
                    src += offset;
                }
            }
            finally
            {
                //将位图立即释放
                ditherImage.UnlockBits(bitmapData);
            }

            // The returned bitmap holds only pure black and pure white in its color channels.
            return ditherImage;
        }
    }
}
