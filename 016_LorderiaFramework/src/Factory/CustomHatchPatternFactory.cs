/*
 * Maps a hatching style to a new hatch pattern object of the matching class, covering the line,
 * offset fill, offset in-out and helix styles. The method is virtual, so a derived factory can add
 * or replace styles.
 */
using Lorderia.Framework.Hatch;
using Lorderia.Framework.Shapes;

namespace Lorderia.Framework.Factory
{
	/// <summary>
	/// 线图案工厂基类
	/// </summary>
	public class CustomHatchPatternFactory
	{
        public virtual HatchPattern Create(HatchingStyle hatchingStyle)
        {
            HatchPattern hatchPattern = null;
            switch (hatchingStyle)
            {
                case HatchingStyle.Line:
                    hatchPattern = new HatchPatternLine();
                    break;
                case HatchingStyle.OffsetFill:
                    hatchPattern = new HatchPatternOffset();
                    break;
                case HatchingStyle.OffsetInOut:
                    hatchPattern = new HatchPatternOffsetInOut();
                    break;
                case HatchingStyle.Helix:
                    hatchPattern = new HatchPatternHelix();
                    break;
            }

            // A style with no case above yields null, so callers must check the result.
            return hatchPattern;
        }
	}
}
