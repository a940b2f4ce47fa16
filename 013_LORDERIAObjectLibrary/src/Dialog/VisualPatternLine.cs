/*
 * Exposes one hatch pattern line's angle, base point, line gap and safety margin as property-grid
 * entries whose labels are given as resource keys. Every getter and setter goes straight to the
 * hatchPat line object, so edits take effect on it immediately.
 */
using System;
using System.Windows.Forms;

namespace LORDERIA.ObjectLibrary.Dialog
{
	public class VisualPatternLine: VisualPattern
	{

		[GlobalizedProperty("PATTERNLINE_ANGLE", 
		Description="PATTERNLINE_ANGLE_DEC", 
		Category="CATEGORY")]
		public double Angle 
		{ 
			get 
			{ 
				return this.hatchPat.Angle; 
			} 
			set
			{
				this.hatchPat.Angle = value; 
			}
		}

		[GlobalizedProperty("PATTERNLINE_BASEX",
 		Description="PATTERNLINE_BASEX_DEC", 
		Category = "CATEGORY_ADVANCED")]
		public double BaseX 
		{ 
			get 
			{ 
				return this.hatchPat.BaseX; 
			} 
			set
			{
				this.hatchPat.BaseX = value; 
			}
		}

		[GlobalizedProperty("PATTERNLINE_BASEY",
		Description="PATTERNLINE_BASEY_DEC", 
		Category = "CATEGORY_ADVANCED")]
		public double BaseY 
		{ 
			get 
			{ 
				return this.hatchPat.BaseY;
			} 
			set
			{
				this.hatchPat.BaseY = value; 
			}
		}

		[GlobalizedProperty("PATTERNLINE_OFFSET", 
		Description="PATTERNLINE_OFFSET_DEC", 
		Category="CATEGORY")]
		public double LineGap 
		{ 
			// The gap is the length of the (OffsetX, OffsetY) vector, rounded to six decimals. For
			// example, an offset of (3, 4) gives 5.
			get 
			{ 
				LORDERIAHatchPatternLine hatchPatLine = this.hatchPat;
				double tempoffD =
					System.Math.Round(System.Math.Sqrt(
					hatchPatLine.OffsetX * hatchPatLine.OffsetX +
					hatchPatLine.OffsetY * hatchPatLine.OffsetY), 6); 
				return tempoffD;
			} 
			set
			{
				// The new gap is laid perpendicular to the current Angle (Angle + π/2, in
				// radians), so Angle should be set before LineGap. With Angle 0 and value 2, the
				// offset becomes about (0, 2).
				LORDERIAHatchPatternLine hatchPatLine = this.hatchPat;
				hatchPatLine.OffsetX = value * System.Math.Cos(hatchPatLine.Angle + System.Math.PI/2) ;
				hatchPatLine.OffsetY = value * System.Math.Sin(hatchPatLine.Angle + System.Math.PI/2); 
			}
		}

		[GlobalizedProperty("PATTERNLINE_SAFETYMARGIN", 
		Description="PATTERNLINE_SAFETYMARGIN_DEC", 
		Category="CATEGORY")]
		public double SafetyMargin 
		{ 
			get 
			{ 
				return this.hatchPat.SafetyMargin; 
			} 
			set
			{
					// Zero is accepted. A negative value only shows a message box and leaves the
					// old margin in place.
					if (value >= 0)
					{
						this.hatchPat.SafetyMargin = value; 
					}
					else
					{
						MessageBox.Show(" Value must be greater than zero! ",
							"Invalid Parameter",
							MessageBoxButtons.OK,
							MessageBoxIcon.Information);
				}
			}
		}
	}
}
