/*
 * Carries the SVG-specific writer options on top of WriterSetting: stroke width, coordinate style
 * and a free-text file description. The constructor sets absolute coordinates and a stroke width
 * of 0.02. The description stays null until a caller sets it.
 */
using System.Drawing.Drawing2D;
using Ixtador.Conversion.Files.Misc;

namespace Ixtador.Conversion.Files.Writers.Svg
{
    public sealed class SvgWriterSetting : WriterSetting
    {
        private float _strokeWidth;
        private WritingCoordinateType _coordinateStyle;
        private string _fileDescription;

        public SvgWriterSetting()
        {
            _coordinateStyle = WritingCoordinateType.Absolute;
            _strokeWidth = .02f;
        }


        public float StrokeWidth
        {
            get { return _strokeWidth; }
            set { _strokeWidth = value; }
        }

        public WritingCoordinateType CoordinateTypeOfWriting
        {
            get { return _coordinateStyle; }
            set { _coordinateStyle = value; }
        }

        public string FileDescription
        {
            get { return _fileDescription; }
            set { _fileDescription = value; }
        }
    }
}
