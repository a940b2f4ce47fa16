/*
 * Carries the options for reading STL files as a ReaderSetting subtype: target file and image
 * sizes, width and height ranges, resolution, and whether output is a height map or polylines.
 * Every property passes straight through to its field, with no validation and no link between
 * values, so readers of these settings must handle unset or inconsistent combinations themselves.
 */
using Ixtador.Conversion.Files.Misc;

namespace Ixtador.Conversion.Files.Readers.Stl
{
    /// <summary>
    /// STL reader setting
    /// </summary>
    public sealed class StlReaderSetting : ReaderSetting
    {
        #region Local variables

        /// <summary>
        /// Every size and range starts at -1, and the setters store any value unchanged, including
        /// negatives.
        /// </summary>
        private float m_StlFileWidth = -1, m_StlFileHeight = -1,
            m_MinHeight = -1, m_MaxHeight = -1,
            m_MinWidth = -1, m_MaxWidth = -1,
            m_ImageWidth = -1, m_ImageHeight = -1;

        /// <summary>
        /// Resolution is 72 unless a caller sets it.
        /// </summary>
        private int m_Resolution = 72;

        /// <summary>
        /// Height-map output is on by default; set it to false to get polylines instead.
        /// </summary>
        private bool m_OutputAsHeightMap = true;

        #endregion

        #region property declaration

        // Output setting
        /// <summary>
        /// If output setting as heightmap is true outputs as heightmap in output otherwise outputs as polyline
        /// </summary>
        public bool OutputAsHeightMap
        {
            get { return m_OutputAsHeightMap; }
            set { m_OutputAsHeightMap = value; }
        }

        #endregion

        #region public property

        /// <summary>
        /// Get/Set the specauified minimum height for the easer
        /// </summary>
        public float MinHeight
        {
            get { return m_MinHeight; }
            set { m_MinHeight = value; }
        }

        /// <summary>
        /// Get/Set the specauified maximum height for the easer
        /// </summary>
        public float MaxHeight
        {
            get { return m_MaxHeight; }
            set { m_MaxHeight = value; }
        }

        /// <summary>
        /// Get/Set the specauified minimum width for the easer
        /// </summary>
        public float MinWidth
        {
            get { return m_MinWidth; }
            set { m_MinWidth = value; }
        }

        /// <summary>
        /// Get/Set the specauified maximum width for the easer
        /// </summary>
        public float MaxWidth
        {
            get { return m_MaxWidth; }
            set { m_MaxWidth = value; }
        }

        /// <summary>
        /// Get/Set the width of STL file.
        /// </summary>
        public float StlFileWidth
        {
            get { return m_StlFileWidth; }
            set { m_StlFileWidth = value; }
        }

        /// <summary>
        /// Get/Set the height of STL file.
        /// </summary>
        public float StlFileHeight
        {
            get { return m_StlFileHeight; }
            set { m_StlFileHeight = value; }
        }

        /// <summary>
        /// Get/Set the width of image to be read.
        /// </summary>
        public float ImageWidth
        {
            get { return m_ImageWidth; }
            set { m_ImageWidth = value; }
        }

        /// <summary>
        /// Get/Set the height of image to be read.
        /// </summary>
        public float ImageHeight
        {
            get { return m_ImageHeight; }
            set { m_ImageHeight = value; }
        }

        /// <summary>
        /// Get/Set the resolution of STL file.
        /// </summary>
        public int Resolution
        {
            get { return this.m_Resolution; }
            set { this.m_Resolution = value; }
        }

        #endregion
    }
}
