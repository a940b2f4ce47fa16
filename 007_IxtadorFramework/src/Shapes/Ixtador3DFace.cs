using System;
using System.IO;
using Ixtador.Framework.Serialize;
using Ixtador.Framework.Factory;
using Ixtador;
using Ixtador.Framework.Shapes.Manipulator;

namespace Ixtador.Framework.Shapes
{
	/// <summary>
	/// Represents a 3D face
	/// </summary>
	/// <remarks>The 3DFace is a shape created from 3 corners</remarks>
	public class Ixtador3DFace : IxtadorShape, IBinarySerializable
	{
		/// <summary>
		/// The three corners are kept as separate instances. CopyShape copies values into them
		/// instead of sharing the source's points.
		/// </summary>
		private IxtadorPoint firstCornerPoint;
		private IxtadorPoint secondCornerPoint;
		private IxtadorPoint thirdCornerPoint;

		//---------------------------------------------------------------------
		// methods and constructors
		//---------------------------------------------------------------------
		/// <summary>
		/// Constructor
		/// </summary>
		public Ixtador3DFace() : base()
		{
			firstCornerPoint = new IxtadorPoint();
			secondCornerPoint = new IxtadorPoint();
			thirdCornerPoint = new IxtadorPoint();
		}

		/// <summary>
		/// Gets or sets the first corner point of the face
		/// </summary>
		public IxtadorPoint FirstCornerPoint
		{
			get { return firstCornerPoint; }
			set { firstCornerPoint = value; }
		}
		/// <summary>
		/// Gets or sets the second corner point of the face
		/// </summary>
		public IxtadorPoint SecondCornerPoint
		{
			get { return secondCornerPoint; }
			set { secondCornerPoint = value; }
		}
		/// <summary>
		/// Gets or sets the third corner point of the face
		/// </summary>
		public IxtadorPoint ThirdCornerPoint
		{
			get { return thirdCornerPoint; }
			set { thirdCornerPoint = value; }
		}

		#region IxtadorShape Members
		/// <summary>
		/// Gets the type of the shape
		/// </summary>
		public override IxtadorShapeType ShapeType
		{
			get { return IxtadorShapeType.ThreeDFace; }
		}
        /// <summary>
        /// Gets read only shape base point
        /// </summary>
        public override IxtadorPointReadOnly BasePoint
		{
			get
			{
				// The first corner serves as the base point. It is wrapped read-only so callers
				// cannot move the face through it.
				return new IxtadorPointReadOnly(this.firstCornerPoint);
			}
		}

		//---------------------------------------------------------------------
		// methods and events and event handlers
		//---------------------------------------------------------------------
		/// <summary>
		/// Copies data from a specified shape.
		/// </summary>
		/// <param name="sourceShape">The shape to copy from.</param>
		protected override void CopyShape(IxtadorShape sourceShape)
		{
			// Assumes the source is also a 3D face; any other shape makes the cast throw.
			Ixtador3DFace ixtadorObject = (Ixtador3DFace)sourceShape;

			this.firstCornerPoint.Copy(ixtadorObject.FirstCornerPoint);
			this.secondCornerPoint.Copy(ixtadorObject.SecondCornerPoint);
			this.thirdCornerPoint.Copy(ixtadorObject.ThirdCornerPoint);
		}
		/// <summary>
		/// Returns a string representation of the object. 
		/// </summary>
		/// <returns>String containing string representation of the object.</returns>
		public override string ToString()
		{
			return "First:" + this.firstCornerPoint.ToString() +
				" Second:" + this.secondCornerPoint.ToString() +
				" Third:" + this.thirdCornerPoint.ToString();
		}

		#endregion

		#region IBinarySerializable Members

		/// <summary>
		/// Serializes the shape to and from a byte stream.
		/// </summary>
		/// <param name="writer">The binary writer to use to write the object.</param>
		/// <param name="serializeVersion">The serialize version to use.</param>
		public override void Serialize(BinaryWriter writer, float serializeVersion)
		{
			// Each corner is written as a presence flag followed by the point, in first, second,
			// third order. Deserialize must keep the same order.
			base.Serialize(writer, serializeVersion);
			if(firstCornerPoint != null)
			{
				writer.Write(true);
				firstCornerPoint.Serialize(writer);
			}
			else
			{
				writer.Write(false);
			}
			if(secondCornerPoint != null)
			{
				writer.Write(true);
				secondCornerPoint.Serialize(writer);
			}
			else
			{
				writer.Write(false);
			}
			if(thirdCornerPoint != null)
			{
				writer.Write(true);
				thirdCornerPoint.Serialize(writer);
			}
			else
			{
				writer.Write(false);
			}
		}
		/// <summary>
		/// Deserializes the shape to and from a byte stream.
		/// </summary>
		/// <param name="reader">The binary reader to use to read the object.</param>
		/// <param name="deserializeVersion">The serialize version to use.</param>

		public override void Deserialize(BinaryReader reader, float deserializeVersion)
		{
			base.Deserialize(reader, deserializeVersion);

			if(reader.ReadBoolean())
			{
				// This reads into the existing instance. A corner nulled by an earlier load would
				// make this dereference null.
				firstCornerPoint.Deserialize(reader);
			}
			else
			{
				firstCornerPoint = null;
			}
			if(reader.ReadBoolean())
			{
				secondCornerPoint.Deserialize(reader);
			}
			else
			{
				secondCornerPoint = null;
			}
			if(reader.ReadBoolean())
			{
				thirdCornerPoint.Deserialize(reader);
			}
			else
			{
				thirdCornerPoint = null;
			}
		}
		#endregion
	}
}
