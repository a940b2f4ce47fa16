/*
 * Extends the image entity with a selection rectangle (X, Y, width, height as floats), a list of
 * rectangles and an untyped vector-conversion object. It can be built from an existing image, and
 * its serialization adds these extra fields after the base image fields.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
	[Serializable()]
	public class LORDERIAImageEx:LORDERIAImage
	{
		private ArrayList	listRectangles=null;
		private float		height;
		private object		vectorConversion=null;
		private float		width;
		private float		x;
		private float		y;
		
		public LORDERIAImageEx()
		{
			entityType=EN_EntityType.IMAGEEX;
		}

		/// <summary>
		/// Copies the placement, clip and display fields from the given image, cloning its points,
		/// clip boundary and bitmap so they are not shared; the sizes are cut to whole numbers by
		/// the int casts.
		/// </summary>
		public LORDERIAImageEx(LORDERIAImage image):base()
		{
			this.CopyEntityFields(image);
			entityType=EN_EntityType.IMAGEEX;
			this.InsertPoint=(LORDERIAPointEx)(image.InsertPoint.Clone());
			this.SecondPoint=(LORDERIAPointEx)(image.SecondPoint.Clone());
			this.ClipBoundry=(ETLLWPolyLine)(image.ClipBoundry.Clone());
			this.UVectorX=image.UVectorX;
			this.UVectorY=image.UVectorY;
			this.VVectorX=image.VVectorX;
			this.VVectorY=image.VVectorY;
			this.SizeU=(int)(image.SizeU);
			this.SizeV=(int)(image.SizeV);
			this.ImagedefRef=image.ImagedefRef;
			this.DispProperties=image.DispProperties;
			this.ClipState=image.ClipState;
			this.BoundryType=image.BoundryType;
			this.ImageData=(System.Drawing.Bitmap)image.ImageData.Clone();
		}

		protected LORDERIAImageEx(SerializationInfo info, StreamingContext context):base(info,context)
		{
			// The extra fields are read only when the current file version has reached
			// FirstModifiedVersion; below it they stay at their defaults, a null list and zeros.
			if(LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
			{
				listRectangles=(ArrayList)info.GetValue("imageExLineRect",typeof(ArrayList));
				x=info.GetSingle("imageExX");
				y=info.GetSingle("imageExY");
				width=info.GetSingle("imageExWidth");
				height=info.GetSingle("imageExHeight");
			}
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Always writes the extra keys, whatever version was read; the base writes its fields
			// first.
			base.GetObjectData(info,context);
			info.AddValue("imageExLineRect",listRectangles);
			info.AddValue("imageExX",x);
			info.AddValue("imageExY",y);
			info.AddValue("imageExWidth",width);
			info.AddValue("imageExHeight",height);
		}
		
		public ArrayList Rectangles
		{
			get{return listRectangles;}
			set{listRectangles=value;}
		}
		
		public float SelectionHeight
		{
			get{return height;}
			set{height=value;}
		}
		
		public float SelectionWidth
		{
			get{return width;}
			set{width=value;}
		}
		
		public float SelectionX
		{
			get{return x;}
			set{x=value;}
		}
		
		public float SelectionY
		{
			get{return y;}
			set{y=value;}
		}
		
		public object VectorConversion
		{
			get{return vectorConversion;}
			set{vectorConversion=value;}
		}
	}
}
