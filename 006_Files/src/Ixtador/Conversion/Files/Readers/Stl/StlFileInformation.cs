/*
 * Holds STL sizing and range values as plain settable properties on a FileInformation subtype:
 * laser-space bounds as points, file and height-map dimensions, height and depth limits,
 * resolution and real image size. Nothing here computes or checks them.
 */
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Reader;

namespace Ixtador.Conversion.Files.Readers.Stl
{
    /// <summary>
    /// Represents header informatio of STL file
    /// </summary>
    public sealed class StlFileInformation : FileInformation
    {
        #region property declaration

        public IxtadorPoint LaserSpaceMin { get; set; }
        public IxtadorPoint LaserSpaceMax { get; set; }
        public float FileZHeight { get; set; }
        public float FileWidth { get; set; }
        public float FileHeight { get; set; }
        public float MaxDepth { get; set; }
        public float MaxHeight { get; set; }
        public float MinHeight { get; set; }
        public float Resolution { get; set; }
        public float HeightMapWidth { get; set; }
        public float HeightMapHeight { get; set; }
        public float ImageRealHeight { get; set; }
        public float ImageRealWidth { get; set; }

        #endregion
    }
}
