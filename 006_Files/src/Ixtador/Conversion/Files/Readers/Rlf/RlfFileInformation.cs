using Ixtador.Conversion.Files.Misc;
using Ixtador.Framework.Reader;
using Ixtador.Framework.Shapes;

namespace Ixtador.Conversion.Files.Readers.Rlf
{
    /// <summary>
    /// Represents header information for RLF file
    /// </summary>
    public sealed class RlfFileInformation : FileInformation
    {
        #region property declaration

        /// <summary>
        /// The major version of the relief format
        /// </summary>
        public byte Vermajor { get; set; }

        /// <summary>
        /// The minor version of the relief format
        /// </summary>
        public byte Verminor { get; set; }

        /// <summary>
        /// unused
        /// </summary>
        public int Reserved { get; set; }

        /// <summary>
        /// The width of the height map
        /// </summary>
        public int HeightMapWidth { get; set; }

        /// <summary>
        /// The height of the height map.
        /// </summary>
        public int HeightMapHeight { get; set; }

        /// <summary>
        /// If 1 then millimetres are used
        /// </summary>
        public byte UseMM { get; set; }

        /// <summary>
        /// The real width of the image.
        /// </summary>
        public float ImageRealWidth { get; set; }

        /// <summary>
        /// The real height of the image.
        /// </summary>
        public float ImageRealHeight { get; set; }

        /// <summary>
        /// The maximum height of the height map. (unused)
        /// </summary>
        public float MaxHeight { get; set; }

        /// <summary>
        /// The minimum height of the height map. (unused)
        /// </summary>
        public float MinimumHeight { get; set; }

        /// <summary>
        /// The scaling factor. (unused)
        /// </summary>
        public float Scale { get; set; }

        /// <summary>
        /// The precision of the relief values
        /// </summary>
        public byte FormatData { get; set; }

        /// <summary>
        /// The compression used
        /// </summary>
        public byte Compression { get; set; }

        /// <summary>
        /// The offset of the start of height data
        /// </summary>
        public int ReliefDataOffsets { get; set; }

        /// <summary>
        /// XOffset
        /// </summary>
        public float XOffset { get; set; }

        /// <summary>
        /// YOffset
        /// </summary>
        public float YOffset { get; set; }

        /// <summary>
        /// ZOffset
        /// </summary>
        public float ZOffset { get; set; }

        /// <summary>
        /// MaxDepth
        /// </summary>
        public int MaxDepth { get; set; }

        /// <summary>
        /// MinDepth
        /// </summary>
        public int MinDepth { get; set; }

        #endregion
    }
}
