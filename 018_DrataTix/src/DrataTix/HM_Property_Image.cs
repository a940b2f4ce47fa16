/*
 * Holds two small parameter snapshots. HM_Property_Image copies an HM_Image's position, size and
 * angle so they can be written back later. ImageParaSave keeps image-marking settings and persists
 * them with BinaryFormatter to Parameter Library\Image.dat under the application folder. Loading
 * goes through ImageParaSaveBinder, which accepts only the ImageParaSave type name from the
 * stream.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Lorderia.Framework.Shapes;

namespace DrataTix
{
    [Serializable]
    public class HM_Property_Image
    {
        #region 创建参数
        private float CenterX;
        private float CenterY;
        private float ImageHeight;
        private float ImageWidth;
        private double ImageAngle;
        #endregion

        /// <summary>
        /// Captures the values at construction; RestoreParam writes the same five values back, so
        /// the pair works as a save and restore of the image's geometry.
        /// </summary>
        public HM_Property_Image(HM_Image theShape)
        {
            CenterX = theShape.Location.X;
            CenterY = theShape.Location.Y;
            ImageHeight = theShape.ImageHeight;
            ImageWidth = theShape.ImageWidth;
            ImageAngle = theShape.ImageAngle;
        }

        public void RestoreParam(HM_Image theShape)
        {
            theShape.Location.X = CenterX;
            theShape.Location.Y = CenterY;

            theShape.ImageHeight = ImageHeight;
            theShape.ImageWidth = ImageWidth;

            // The angle is kept as a double but narrowed to float on restore.
            theShape.ImageAngle = (float)ImageAngle;
        }
    }

    

    [Serializable]
    public class ImageParaSave
    {
        #region 图片参数
        public bool GrayEnable = true;
        public bool SerpentineMark = false;
        public bool GrayInvert = false;
        public bool GridDot = false;
        public int LightValue = 0;
        public int Contrast = 0;
        public float PointSpace;

        //位图数据
        public bool VectorModeEnable = false;
        public byte GrayLimit = 5;

        public bool MarkDotEnable = true;
        public float MarkDotTime = 0.2f;
        public float MinPower = 1.0f;
        #endregion

        //保存
        public bool SaveImagePara()
        {
            System.IO.Stream theStream = null;
            try
            {
                string path = AppDomain.CurrentDomain.BaseDirectory + "Parameter Library\\";

                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }

                string filePath = path + "Image.dat";

                // The existing file is deleted before FileMode.Create, so a failure after this
                // point leaves no earlier settings file to fall back on.
                if (System.IO.File.Exists(filePath))
                {
                    System.IO.File.Delete(filePath);
                }

                theStream = System.IO.File.Open(filePath, System.IO.FileMode.Create);

                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter theFormat = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                theFormat.Serialize(theStream, this);
                theStream.Close();
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box and reported as false; the stream is closed
                // here because the Close in the try block was skipped.
                MessageBox.Show(ex.ToString());
                if (theStream != null)
                {
                    theStream.Close();
                }
                return false;
            }

            return true;
        }

        //打开
        public bool OpenDrillHolePara(ref ImageParaSave para)
        {
            string path = AppDomain.CurrentDomain.BaseDirectory + "Parameter Library\\";
            string filePath = path + "Image.dat";
            System.IO.Stream theStream = null;
            try
            {
                if (System.IO.File.Exists(filePath))
                {
                    theStream = System.IO.File.Open(filePath, System.IO.FileMode.Open);
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter theFormat = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    theFormat.Binder = new ImageParaSaveBinder();
                    para = (ImageParaSave)theFormat.Deserialize(theStream);
                    theStream.Close();
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                if (theStream != null)
                {
                    theStream.Close();
                }
                //Delete file
                if (System.IO.File.Exists(filePath))
                {
                    System.IO.File.Delete(filePath);
                }
                return false;
            }

            return true;
        }
    }

    //只允许反序列化图片参数类型
    internal sealed class ImageParaSaveBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // Matches on the full type name only and ignores the assembly name; any other type
            // name in the stream makes deserialization throw SerializationException, which
            // OpenDrillHolePara catches.
            if (typeName == typeof(ImageParaSave).FullName)
            {
                return typeof(ImageParaSave);
            }
            throw new SerializationException("Unexpected type: " + typeName);
        }
    }
}
