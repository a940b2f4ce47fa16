/*
 * Holds an image entity for a drawing: a Bitmap with placement data (insert and second points, U/V
 * vectors and sizes, angle, width, height and a lower-left location), a clip boundary with its
 * flags, and a list of vertices offered as proximity points. Objects are built empty by the public
 * constructor or rebuilt by the protected serialization constructor, which reads the same keys
 * that GetObjectData writes. Clone produces an independent copy of the points, clip boundary and
 * bitmap. FindExtents turns a copy of the second point by the angle about the insert point and
 * takes per-axis minimum and maximum for the bounding box. The browsable getters round to three
 * decimals.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;


namespace LORDERIA.ObjectLibrary
{
	[Serializable()]
	public class LORDERIAImage : LORDERIAEntity
	{
		protected bool		boundryTypeFlag;
		protected bool		clipStateFlag;
		protected int		displayProperties;
		protected ETLLWPolyLine	imageClipBoundry;
		protected string	imageDefReference;
		protected double	imageSizeUVal;
		protected double	imageSizeVVal;
        /// <summary>
        /// Has no access modifier, so it is private; subclasses reach it only through ImageAngle.
        /// </summary>
        double imgAngle;
        /// <summary>
        /// Stays null until LoadBitmapData, LoadBitmapDataFromFile, the ImageData setter or
        /// deserialization fills it.
        /// </summary>
        Bitmap imgData;
		protected LORDERIAPointEx		insertPt;
		protected LORDERIAPointEx		secondPt;
		protected double	uVectorXVal;
		protected double	uVectorYVal;
		protected double	vVectorXVal;
		protected double	vVectorYVal;
        protected double ImageWidth;
        protected double ImageHeight;
        /// <summary>
        /// Backs LocationX, LocationY and LocationZ, and is serialized under the key
        /// imageCenterPoint.
        /// </summary>
        protected LORDERIAPointEx ImageLowerLeftPt;
 
        /// <summary>
        /// Starts as an empty list so AddVertex works on new objects; deserialization replaces it
        /// with the stored list, which may be null.
        /// </summary>
        protected ArrayList verticesInfo = new ArrayList();
		/// <summary>
		/// Sets every number to zero and every flag to false, and gives each point and the clip
		/// boundary a fresh object, so no reference field but imgData starts null.
		/// </summary>
		public LORDERIAImage()
		{
			entityType=EN_EntityType.IMAGE;
			insertPt=new LORDERIAPointEx();
			secondPt=new LORDERIAPointEx();
			imageClipBoundry=new ETLLWPolyLine();
			uVectorXVal=0;
			uVectorYVal=0;
			vVectorXVal=0;
			vVectorYVal=0;
			imageSizeUVal=0;
			imageSizeVVal=0;
			imageDefReference="";
			displayProperties=0;
			clipStateFlag=false;
			boundryTypeFlag=false;
            imgAngle = 0;
            ImageWidth = 0;
            ImageHeight = 0;
            ImageLowerLeftPt = new LORDERIAPointEx();

		}
		[Browsable(false)]
		public ArrayList VerticesAray
		{
			get
			{
				if(verticesInfo != null)
				{
					return verticesInfo;
				}
				return null;
			}
		}

		
		[Browsable(false)]
		public int VerticesNo
		{
			get
			{
				int noOfVertex=0;
				if(verticesInfo != null)
				{
					noOfVertex=verticesInfo.Count;
				}	
				return noOfVertex;
			}
		}


		/// <summary>
		/// Appends the vertex object itself, not a copy; when the list is null the call silently
		/// does nothing.
		/// </summary>
		public void AddVertex(ref LORDERIAVertex vertex)
		{

			if(verticesInfo != null)
			{
				verticesInfo.Add(vertex);
			}
		}
		
		/// <summary>
		/// Each key here must match the one GetObjectData writes, spelling included;
		/// SerializationInfo throws a SerializationException for a name it does not hold.
		/// </summary>
		protected LORDERIAImage(SerializationInfo info, StreamingContext context):base(info,context)
		{
			boundryTypeFlag=info.GetBoolean("imageBTF");
			clipStateFlag=info.GetBoolean("imageCSF");
			displayProperties=info.GetInt32("imageDP");			
			imageClipBoundry=(ETLLWPolyLine)info.GetValue("imageCP",typeof(ETLLWPolyLine));
			imageDefReference=info.GetString("imageDR");
			imageSizeUVal=info.GetDouble("imageUValue");
			imageSizeVVal=info.GetDouble("imageVValue");
            imgAngle = info.GetDouble("imageAngle");
			imgData=(Bitmap)info.GetValue("imageData",typeof(Bitmap));
			insertPt=(LORDERIAPointEx)info.GetValue("imageInsertP",typeof(LORDERIAPointEx));
			secondPt=(LORDERIAPointEx)info.GetValue("imageSecondP",typeof(LORDERIAPointEx));
			uVectorXVal=info.GetDouble("imageUVectorX");
			uVectorYVal=info.GetDouble("imageUVectirY");
			vVectorXVal=info.GetDouble("imageVVectorX");
			vVectorYVal=info.GetDouble("imageVVectorY");
            ImageWidth = info.GetDouble("imageWidth");
            ImageHeight = info.GetDouble("ImageHeight");
            verticesInfo = (ArrayList)info.GetValue("verticesInfo", typeof(ArrayList));
            ImageLowerLeftPt = (LORDERIAPointEx)info.GetValue("imageCenterPoint", typeof(LORDERIAPointEx));
			
			
		}
		
		/// <summary>
		/// Writes this class's fields first and then hands the same SerializationInfo to the base,
		/// so the keys must not clash with the base class's keys.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("imageBTF",boundryTypeFlag);
			info.AddValue("imageCSF",clipStateFlag);
			info.AddValue("imageDP",displayProperties);			
			info.AddValue("imageCP",imageClipBoundry);
			info.AddValue("imageDR",imageDefReference);
			info.AddValue("imageUValue",imageSizeUVal);
			info.AddValue("imageVValue",imageSizeVVal);
            info.AddValue("imageAngle", imgAngle);
			info.AddValue("imageData",imgData);
			info.AddValue("imageInsertP",insertPt);
			info.AddValue("imageSecondP",secondPt);
			info.AddValue("imageUVectorX",uVectorXVal);
			info.AddValue("imageUVectirY",uVectorYVal);
			info.AddValue("imageVVectorX",vVectorXVal);
			info.AddValue("imageVVectorY",vVectorYVal);
            info.AddValue("imageWidth", ImageWidth);
            info.AddValue("ImageHeight", ImageHeight);
            info.AddValue("verticesInfo", verticesInfo);
            info.AddValue("imageCenterPoint", ImageLowerLeftPt);
			base.GetObjectData (info,context);
		}
		
		/// <summary>
		/// Adds the point of each vertex to the caller's list, then lets the base add its own
		/// points and returns the base's result.
		/// </summary>
		public override ArrayList ADDProximityPoint(ArrayList proximityList)
		{
			if(VerticesAray != null)
			{
				foreach(LORDERIAVertex tempVertex in VerticesAray)
				{
					proximityList.Add(tempVertex.Vertex);
				}
			}

			return base.ADDProximityPoint(proximityList);
		}


		/// <summary>
		/// CopyEntityFields fills the shared entity fields first; the lines after it copy the
		/// image-specific state.
		/// </summary>
		public override object Clone()
		{
			LORDERIAImage imgEntity=new LORDERIAImage();
			this.CopyEntityFields(imgEntity);

			imgEntity.InsertPoint=(LORDERIAPointEx)(this.InsertPoint.Clone());
			imgEntity.SecondPoint=(LORDERIAPointEx)(this.SecondPoint.Clone());
			imgEntity.ClipBoundry=(ETLLWPolyLine)(this.ClipBoundry.Clone());
			imgEntity.UVectorX=this.UVectorX;
			imgEntity.UVectorY=this.UVectorY;
			imgEntity.VVectorX=this.VVectorX;
			imgEntity.VVectorY=this.VVectorY;
			// The int cast drops the fraction, so a size of 640.7 becomes 640 in the copy.
			imgEntity.SizeU=(int)this.SizeU;
			imgEntity.SizeV=(int)this.SizeV;
			imgEntity.ImagedefRef=this.ImagedefRef;
			imgEntity.DispProperties=this.DispProperties;
			imgEntity.ClipState=this.ClipState;
			imgEntity.BoundryType=this.BoundryType;
			// A null bitmap stays null; otherwise the copy gets its own Bitmap object.
			imgEntity.ImageData=this.ImageData == null ? null : (Bitmap)this.ImageData.Clone();
            imgEntity.imgAngle = this.imgAngle;
            // ArrayList.Clone copies only the list, so the copy holds the same vertex objects as
            // this entity.
            imgEntity.verticesInfo = this.verticesInfo == null ? null : (ArrayList)this.verticesInfo.Clone();
            imgEntity.ImageWidth = this.ImageWidth;
            imgEntity.ImageHeight = this.ImageHeight;
            // The lower-left point is cloned, so the copy has its own point object.
            imgEntity.ImageLowerLeftPt = (LORDERIAPointEx)ImageLowerLeftPt.Clone();
			return imgEntity;
		}

		/// <summary>
		/// Writes the bounding box into the two caller-supplied points instead of returning new
		/// ones.
		/// </summary>
		public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
		{
            // Working on a clone keeps the stored secondPt unchanged by the rotation.
            LORDERIAPointEx endPtAfterRot = (LORDERIAPointEx)secondPt.Clone();
            // ImageAngle is in degrees, as SetNewAngle takes it.
            endPtAfterRot.SetNewAngle(ImageAngle, insertPt);
			// Each axis is sorted on its own: insert (5,2) and turned end (1,4) give lower-left
			// (1,2) and upper-right (5,4).
			if(insertPt.X<endPtAfterRot.X)
			{
				entityLowerLeftPt.X=insertPt.X;
				entityUpperRightPt.X=endPtAfterRot.X;
				
			}
			else
			{
				
				entityUpperRightPt.X=insertPt.X;
				entityLowerLeftPt.X=endPtAfterRot.X;

			}
			if(insertPt.Y<endPtAfterRot.Y)
			{
				entityLowerLeftPt.Y=insertPt.Y;
				entityUpperRightPt.Y=endPtAfterRot.Y;
				
			}
			else
			{
				
				entityUpperRightPt.Y=insertPt.Y;
				entityLowerLeftPt.Y=endPtAfterRot.Y;
				

			}


			// No case makes this return false, even for an image with no bitmap.
			return true;
		}



		/// <summary>
		/// Keeps the caller's Bitmap reference, so later changes to that Bitmap show in this
		/// entity.
		/// </summary>
		public void LoadBitmapData(Bitmap bitmap)
		{
			imgData=bitmap;
		}

		public void LoadBitmapDataFromFile(string bitmapFileName)
		{
			// GDI+ keeps the file open for the life of this Bitmap, and the constructor throws if
			// the file cannot be read as an image.
			imgData=new Bitmap(bitmapFileName);
		}

        /// <summary>
        /// Width
        /// </summary>
        [Category("Image")]
        [Description("Width")]
        public double Width
        {
            get
            { 
                // Rounds to three decimals by formatting and parsing back, e.g. 12.34567 gives
                // "12.346" and then 12.346; both steps use the current culture, so the round trip
                // parses.
                string width = ImageWidth.ToString("F3");
                return Convert.ToDouble(width);
            }
            set
            {
                ImageWidth = value;
            }
        }
        /// <summary>
        /// Height
        /// </summary>
        [Category("Image")]
        [Description("Height")]
        public double Height
        {
            get
            { 
                string Height =ImageHeight.ToString("F3");
                return Convert.ToDouble(Height);
            }
            set
            {
                ImageHeight = value;
            }
        }


        /// <summary>
        /// Angle
        /// </summary>
        [Category("Image")]
        [Description("Angle")]
        public double ImageAngle
        {
            get
            { 
                string angle =imgAngle.ToString("F3");
                return Convert.ToDouble(angle);
            }
            set
            {
                // Subtracts 360 once, so 370 is stored as 10; values below 360, negatives
                // included, are stored as given.
                if (value >=  360)
                {
                    value -= 360;
                }
                imgAngle = value ;
            }
        }

        /// <summary>
        /// Location X
        /// </summary>
        [Category("Image")]
        [Description("Location X")]
        public double LocationX
        {
            get
            { 
                // Same three-decimal rounding as Width; LocationZ returns its value unrounded.
                string Xcor =ImageLowerLeftPt.X.ToString("F3");
                return Convert.ToDouble(Xcor);
            }
            set
            {
                ImageLowerLeftPt.X = value;
            }
        }


        /// <summary>
        /// Location Y
        /// </summary>
        [Category("Image")]
        [Description("Location Y")]
        public double LocationY
        {
            get
            { 
                string Ycor =ImageLowerLeftPt.Y.ToString("F3");
                return Convert.ToDouble(Ycor);
            }
            set
            {                
                ImageLowerLeftPt.Y = value;
            }
        }

        /// <summary>
        /// Location Z
        /// </summary>
        [Category("Image")]
        [Description("Location Z")]
        public double LocationZ
        {
            get
            {
                return this.ImageLowerLeftPt.Z;
            }
            set
            {
                ImageLowerLeftPt.Z = value;
            }
        }

		[Browsable(false)]
		public bool BoundryType
		{
			get{return boundryTypeFlag;}
			set{boundryTypeFlag=value;}
		}
		
		[Browsable(false)]
		public ETLLWPolyLine ClipBoundry
		{
			get{return imageClipBoundry;}
			set{imageClipBoundry=value;}
		}
		
		[Browsable(false)]
		public bool ClipState
		{
			get{return clipStateFlag;}
			set{clipStateFlag=value;}
		}

        [Category("Image")]
        [Browsable(false)]
        [Description("Image Data")]
        public int DispProperties
		{
			get{return displayProperties;}
			set{displayProperties=value;}
		}
		
		[Category("Image")]
		[Description("Image Data")]
		[Browsable(false)]
		
		public Bitmap ImageData
		{
			get{return imgData;}
			set{imgData=value;}
		}

		[Description("imageDefReference")]
		[Browsable(false)]
		[Category("Image")]
		
		public string ImagedefRef
		{
			get{return imageDefReference;}
			set{imageDefReference=value;}
		}
		
		[Browsable(false)]
		public LORDERIAPointEx InsertPoint
		{
			get{return insertPt;}
			set{insertPt=value;}
		}
		
		[Browsable(false)]
		public LORDERIAPointEx SecondPoint
		{
			get{return secondPt;}
			set{secondPt=value;}
		}
		
		[Browsable(false)]
		public double SizeU
		{
			get{return imageSizeUVal;}
			set{imageSizeUVal=value;}
		}
		
		[Browsable(false)]
		public double SizeV
		{
			get{return imageSizeVVal;}
			set{imageSizeVVal=value;}
		}

		[Browsable(false)]
		public double UVectorX
		{
			get{return uVectorXVal;}
			set{uVectorXVal=value;}
		}
	
		[Browsable(false)]
		public double UVectorY
		{
			get{return uVectorYVal;}
			set{uVectorYVal=value;}
		}

		[Browsable(false)]
		public double VVectorX
		{
			get{return vVectorXVal;}
			set{vVectorXVal=value;}
		}
		
		[Browsable(false)]
		public double VVectorY
		{
			get{return vVectorYVal;}
			set{vVectorYVal=value;}
		}
	}
}
