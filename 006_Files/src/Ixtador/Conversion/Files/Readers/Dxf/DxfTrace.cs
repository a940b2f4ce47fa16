/*
 * Holds the four corner points of a DXF trace entity as plain get and set properties, with no
 * conversion logic of its own.
 */
using Ixtador.Framework.Shapes;

namespace Ixtador.Conversion.Files.Readers.Dxf
{
	internal sealed class DxfTrace : LorderiaDxfShape
	{
		#region Private Fields

		private IxtadorPoint firstCorner = null;
		private IxtadorPoint secondCorner = null;
		private IxtadorPoint thirdCorner = null;
		private IxtadorPoint fourthCorner = null;

		#endregion Private Fields

		#region Public Properties

		public IxtadorPoint FirstCorner
		{
			get { return this.firstCorner; }
			set { this.firstCorner = value; }
		}

		public IxtadorPoint SecondCorner
		{
			get { return this.secondCorner; }
			set { this.secondCorner = value; }
		}

		public IxtadorPoint ThirdCorner
		{
			get { return this.thirdCorner; }
			set { this.thirdCorner = value; }
		}

		public IxtadorPoint FourthCorner
		{
			get { return this.fourthCorner; }
			set { this.fourthCorner = value; }
		}
		#endregion Public Properties

		#region Constructor Methods

		/// <summary>
		/// Each corner starts as a new default point, so reading a corner does not give null unless
		/// a setter stores null.
		/// </summary>
		public DxfTrace()
		{
			this.SetShapeType(DxfShapeType.Trace);
			this.firstCorner = new IxtadorPoint();
			this.secondCorner = new IxtadorPoint();
			this.thirdCorner = new IxtadorPoint();
			this.fourthCorner = new IxtadorPoint();
		}
		#endregion Constructor Methods
	}
}
