/*
 * Holds a mutable set of text formatting values for a run of text, so that one run's format can be
 * copied with Clone and then changed without touching the original.
 */
using System.Drawing;

namespace Ixtador.Conversion.Files.Readers.Dxf
{
	/// <summary>
	/// Represents the class to perform <see cref="TextFormat"/> operations
	/// </summary>
	internal class TextFormat
	{
		#region Private Fields

		private string fontFaceName = null;
		private float textHeight = 0.0F;
		private float charWidth = 0.0F;
		private float charGap = 0.0F;
		private float obliqueAngle = 0.0F;
		private int colorValue = 0;
		private int alignment = 0;
		private int codePageValue = 0;
		private int penWidth = 0;
		private bool overline = false;
		private bool superscript = false;
		/// <summary>
		/// Defaults to Regular; FontStyle is a flags enum, so bold, italic and the other styles can
		/// be combined in this one value.
		/// </summary>
		private FontStyle textStyle = FontStyle.Regular;

		#endregion Private Fields

		#region Public Properties

		public int PenWidth
		{
			set { this.penWidth = value; }
		}

		public int CodePageValue
		{
			get { return this.codePageValue; }
			set { this.codePageValue = value; }
		}

		public string FontFaceName
		{
			get { return this.fontFaceName; }
			set { this.fontFaceName = value; }
		}

		public float TextHeight
		{
			get { return this.textHeight; }
			set { this.textHeight = value; }
		}

		public float CharWidth
		{
			get { return this.charWidth; }
			set { this.charWidth = value; }
		}

		public float CharGap
		{
			get { return this.charGap; }
			set { this.charGap = value; }
		}

		public float ObliqueAngle
		{
			get { return this.obliqueAngle; }
			set { this.obliqueAngle = value; }
		}

		public int ColorValue
		{
			get { return this.colorValue; }
			set { this.colorValue = value; }
		}

		public int Alignment
		{
			get { return this.alignment; }
			set { this.alignment = value; }
		}

		public bool Overline
		{
			get { return this.overline; }
			set { this.overline = value; }
		}

		public FontStyle TextStyle
		{
			get { return this.textStyle; }
			set { this.textStyle = value; }
		}

		public bool Superscript
		{
			get { return this.superscript; }
			set { this.superscript = value; }
		}
		#endregion Public Properties

		#region Public Methods

		/// <summary>
		/// Copies ten of the twelve settings; PenWidth and CodePageValue are not copied and start
		/// at 0 in the new object. The initializer mixes field and property names, but this has the
		/// same effect, since the properties only read and write their fields. All copied values
		/// are value types or strings, so the copy shares nothing that can be changed.
		/// </summary>
		public TextFormat Clone()
		{
			return new TextFormat()
			{
				alignment = this.Alignment,
				charGap = this.CharGap,
				CharWidth = this.CharWidth,
				ColorValue = this.ColorValue,
				fontFaceName = this.FontFaceName,
				ObliqueAngle = this.ObliqueAngle,
				Overline = this.Overline,
				Superscript = this.Superscript,
				TextHeight = this.TextHeight,
				TextStyle = this.TextStyle
			};
		}
		#endregion Public Methods
	}
}
