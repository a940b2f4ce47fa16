/*
 * Map modes and y-axis orientations, with explicit integer values that stay the same if members
 * are reordered.
 */
namespace Ixtador.Conversion.Files.Readers.Mwm
{
		public enum MapMode
		{
		    /// <summary>
		    /// None at 0 is the default value of any MapMode that is never set.
		    /// </summary>
		    None = 0,
                    MMText = 1,
                MMLOMetric = 2,
                MmhiMetric = 3,
                MmloEnglish = 4,
                MmhiEnglish = 5,
                MMTwips = 6,
                MMIsoTropic = 7,
                MMAnisoTropic = 8
		}

    public enum YAxisOrientation
    {
        TopToBottom = 0,
        BottomToTop = 1
    }
}
