/*
 * Extends LORDERIAImage with a list of rectangles, a selection rectangle stored as four floats,
 * and an untyped VectorConversion object. A copy constructor builds one from a plain image. It
 * clones the points, the clip boundary and the bitmap, and assigns the other image properties as
 * they are. Serialization writes and reads the rectangle list and the selection, but not
 * vectorConversion, so that field is null after loading.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.Serialization;
using LORDERIA.CompleteEntities;

namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// Summary description for LORDERIAImageEx.
    /// </summary>
    [Serializable]
    public class LORDERIAImageEx : LORDERIAImage
    {
        #region Data Members

        /// <summary>
        /// Untyped list, written and read as a single value.
        /// </summary>
        private ArrayList listRectangles;
        private float x;
        private float y;
        private float width;
        private float height;

        /// <summary>
        /// Not written by GetObjectData, so it does not survive serialization.
        /// </summary>
        private object vectorConversion;  
        #endregion
        #region Properties

        public ArrayList Rectangles
        {
            get
            {
                return listRectangles;
            }
            set
            {
                listRectangles = value;
            }
        }
        public float SelectionX
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }
        public float SelectionY
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }
        public float SelectionWidth
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }
        public float SelectionHeight
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }

        public object VectorConversion
        {
            get
            {
                return vectorConversion;
            }
            set
            {
                vectorConversion = value;
            }
        }
    
        #endregion

        #region Constructors and Destructor

        public LORDERIAImageEx()
            : base()
        {
            // Leaves Rectangles null and the selection at zero.
            entityType = EN_EntityType.IMAGEEX;
        }

        public LORDERIAImageEx(LORDERIAImage image)
            : base()
        {
            CopyEntityFields(image);
            entityType = EN_EntityType.IMAGEEX;
            // The points, the clip boundary and the bitmap are cloned, so the new entity does not
            // share those objects with the source. The Rectangles list and the selection are not
            // copied, so they stay null and zero.
            InsertPoint = (LORDERIAPointEx)image.InsertPoint.Clone();
            SecondPoint = (LORDERIAPointEx)image.SecondPoint.Clone();
            ClipBoundry = (ETLLWPolyLine)image.ClipBoundry.Clone();
            UVectorX = image.UVectorX;
            UVectorY = image.UVectorY;
            VVectorX = image.VVectorX;
            VVectorY = image.VVectorY;
            // SizeU and SizeV are cast to int.
            SizeU = (int)image.SizeU;
            SizeV = (int)image.SizeV;
            ImagedefRef = image.ImagedefRef;
            DispProperties = image.DispProperties;
            ClipState = image.ClipState;
            BoundryType = image.BoundryType;
            ImageData = (Bitmap)image.ImageData.Clone();
        }

        #endregion

        #region ISerializable Members

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Add the information that you would like to be serialized in this method  	
            // do not forget to add this object's parent class's version to the one you 
            // specify. 	
            base.GetObjectData(info, context);
            // Keys use an imageEx prefix. They must match the names read in the protected
            // constructor.
            info.AddValue("imageExLineRect", listRectangles);
            info.AddValue("imageExX", x);
            info.AddValue("imageExY", y);
            info.AddValue("imageExWidth", width);
            info.AddValue("imageExHeight", height);
        }

        protected LORDERIAImageEx(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // For files older than FirstModifiedVersion, Rectangles stays null and the selection
            // stays at zero.
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                listRectangles = (ArrayList)info.GetValue("imageExLineRect", typeof(ArrayList));
                x = (float)info.GetSingle("imageExX");
                y = (float)info.GetSingle("imageExY");
                width = (float)info.GetSingle("imageExWidth");
                height = (float)info.GetSingle("imageExHeight");
            }
        }

        #endregion
   
    }
}
