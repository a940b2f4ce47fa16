/*
 * Holds the running state of a drill-file read: coordinate, unit and zero-format modes, feed rate,
 * tool list, active tool, and current and center positions. Each position setter reads
 * CoordinateMode at the moment of assignment, so the mode must be set before coordinates are
 * written. Assigning UnitMode also recomputes the feed rate.
 */
using System.Collections.Generic;

namespace Ixtador.Conversion.Files.Readers.DrillFile
{
	public class HansDrillStatusInfo
	{
		private CoordinateMode coordinateMode;
		private UnitMode unitMode;
		private ZeroFormatMode zeroFormatMode;
		private float worktableFeedRatePerMinute;

		private DrillMode drillingMode;

		private List<ToolInformation> toolList;
		private ToolInformation activeTool;

		private float currentX;
		private float currentY;
		private float centerX;
		private float centerY;

		internal CoordinateMode CoordinateMode { get => coordinateMode; set => coordinateMode = value; }
		/// <summary>
		/// Every assignment, even of the same unit, reruns UpdateInitialValues and so changes the
		/// feed rate.
		/// </summary>
		internal UnitMode UnitMode { get => unitMode; set { unitMode = value; UpdateInitialValues(); } }
		internal ZeroFormatMode ZeroFormatMode { get => zeroFormatMode; set => zeroFormatMode = value; }

		internal float WorktableFeedRatePerMinute
		{
			get
			{
				return worktableFeedRatePerMinute;
			}
			set
			{
				worktableFeedRatePerMinute = value;
			}
		}

		internal float CurrentX
		{
			get
			{
				return currentX;
			}
			set
			{
				// Absolute mode stores the value; any other mode adds it as an offset, e.g.
				// current 5 with value 2 becomes 7.
				if(this.CoordinateMode == CoordinateMode.Absolute)
				{
					currentX = value;
				}
				else currentX += value;
			}
		}

		internal float CurrentY
		{
			get
			{
				return currentY;
			}
			set
			{
				if (this.CoordinateMode == CoordinateMode.Absolute)
				{
					currentY = value;
				}
				else currentY += value;
			}
		}

		internal float CenterX
		{
			get
			{
				return centerX;
			}
			set
			{
				// Centers follow the same rule as the current position, using the mode in force
				// when written.
				if (this.CoordinateMode == CoordinateMode.Absolute)
				{
					centerX = value;
				}
				else centerX += value;
			}
		}

		internal float CenterY
		{
			get
			{
				return centerY;
			}
			set
			{
				if (this.CoordinateMode == CoordinateMode.Absolute)
				{
					centerY = value;
				}
				else centerY += value;
			}
		}

		/// <summary>
		/// Stays null until assigned, since the constructor sets no active tool.
		/// </summary>
		internal ToolInformation ActiveTool { get => activeTool; set => activeTool = value; }
		internal List<ToolInformation> ToolList { get => toolList; set => toolList = value; }

		public HansDrillStatusInfo()
		{
			coordinateMode = CoordinateMode.Absolute;
			unitMode = UnitMode.Inch;
			zeroFormatMode = ZeroFormatMode.LeadingZero;
			worktableFeedRatePerMinute = 100;
			currentX = 0;
			currentY = 0;
			drillingMode = DrillMode.Drilling;
			centerX = 0;
			centerY = 0;
			toolList = new List<ToolInformation>();
		}

		/// <summary>
		/// Inch restores the default 100; any other unit scales the current rate by 25.4 and
		/// truncates, so 100 becomes 2540.
		/// </summary>
		private void UpdateInitialValues()
		{
			if (unitMode == UnitMode.Inch)
			{
				worktableFeedRatePerMinute = 100;
			}
			else worktableFeedRatePerMinute = (int)(worktableFeedRatePerMinute * 25.4);
		}
	}
}
