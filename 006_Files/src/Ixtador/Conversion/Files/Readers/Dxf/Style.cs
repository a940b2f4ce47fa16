using System;
using System.Drawing;
namespace Ixtador.Conversion.Files.Readers.Dxf
{
	/// <summary>
	/// Defines a text stype
	/// </summary>
	internal sealed class Style
	{
		/// <summary>
		/// The constructor assigns only textStyle, so the strings stay null and the numeric fields
		/// stay 0 until their setters run.
		/// </summary>
		private System.String name;
		private System.String primaryFontFileName;
		private System.String bigFontFileName;
		/// <summary>
		/// FontStyle is a flags enum in which Regular is zero, so styles combine with bitwise OR,
		/// such as Bold | Italic, and Regular means no bits are set.
		/// </summary>
		private System.Drawing.FontStyle textStyle;
		private System.Double textHeight;
		/// <summary>
		/// Stays 0 when never set, because no default of 1 is applied here.
		/// </summary>
		private System.Double widthFactor;
		private System.Double obliqueAngle;
		private System.Double lastHeight;
		private System.Int32 textGenerationFlag;
		private System.Int32 standardFlag;

		/// <summary>
		/// Gets or sets the text style bitwise flag
		/// </summary>
		/// <value>The text style.</value>
		public System.Drawing.FontStyle TextStyle 
		{ 
			get { return textStyle; } 
			set { textStyle = value; }
		} 

		/// <summary>
		/// Gets or sets the primary fn ame.
		/// </summary>
		/// <value>The primary fn ame.</value>
		public System.String PrimaryFontFileName 
		{ 
			get { return primaryFontFileName; } 
			set { primaryFontFileName = value; }
		}

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		public System.String Name 
		{ 
			get { return name; } 
			set { name = value; }
		}

		/// <summary>
		/// Sets the name of the font file.
		/// </summary>
		/// <value>The name of the font file.</value>
		public System.String BigFontFileName 
		{ 
			// This and the setters below are write-only: the values are stored but cannot be read
			// back through this class.
			set { bigFontFileName = value; }
		}

		/// <summary>
		/// Sets the height of the text.
		/// </summary>
		/// <value>The height of the text.</value>
		public System.Double TextHeight 
		{ 
			set { textHeight = value; }
		}

		/// <summary>
		/// Sets the width factor.
		/// </summary>
		/// <value>The width factor.</value>
		public System.Double WidthFactor 
		{ 
			set { widthFactor = value; }
		}

		/// <summary>
		/// Sets the oblique angle.
		/// </summary>
		/// <value>The oblique angle.</value>
		public System.Double ObliqueAngle
		{ 
			set { obliqueAngle = value; }
		}

		/// <summary>
		/// Sets the last height.
		/// </summary>
		/// <value>The last height.</value>
		public System.Double LastHeight 
		{ 
			set { lastHeight = value; }
		}

		/// <summary>
		/// Sets the text generation flag.
		/// </summary>
		/// <value>The text generation flag.</value>
		public System.Int32 TextGenerationFlag 
		{ 
			set { textGenerationFlag = value; }
		}

		/// <summary>
		/// Sets the standard flag.
		/// </summary>
		/// <value>The standard flag.</value>
		public System.Int32 StandardFlag 
		{ 
			set { standardFlag = value; }
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="Style"/> class.
		/// </summary>
		public Style() { textStyle = System.Drawing.FontStyle.Regular; }
	}
}
