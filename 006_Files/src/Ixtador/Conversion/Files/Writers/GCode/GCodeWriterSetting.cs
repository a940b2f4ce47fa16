namespace Ixtador.Conversion.Files.Writers.GCode
{
    using Ixtador.Conversion.Files.Misc;
    using Ixtador.Conversion.Files.Readers.GCode;
    using Ixtador.Framework;

    /// <summary>
    /// Gcode writer settings class.
    /// </summary>
    public sealed class GCodeWriterSetting : WriterSetting
    {
        /// <summary>
        /// File writing mode. shows whether an application can overWrite a file or append to it.
        /// </summary>
        private FileWritingMode fileWritingMode;

        /// <summary>
        /// FileDescription that indicates the gcode file is generated for. It is written as a comment on the first line of gcode file.
        /// default value is null.
        /// </summary>
        private string fileDescription;

        /// <summary>
        /// Indicate the writing coordinate type of Gcode.
        /// default is Absolute.
        /// </summary>
        private WritingCoordinateType coordinateType;

        /// <summary>
        /// Indicate the writing Unit type of Gcode.
        /// default is metric.
        /// </summary>
        private UnitType writingUnitType;

        /// <summary>
        /// Initializes a new instance of the GCodeWriterSetting class.
        /// </summary>
        public GCodeWriterSetting()
        {
            // Only coordinate type and unit get explicit defaults; WritingMode keeps the enum's
            // zero value and FileDescription stays null.
            this.coordinateType = WritingCoordinateType.Absolute;
            this.writingUnitType = UnitType.Metric;
        }

        /// <summary>
        /// Gets or sets indicate that the gcode is generated for, it is written as a comment on the first line of gcode file.
        /// </summary>
        public string FileDescription
        {
            get
            {
                return this.fileDescription;
            }

            set
            {
                // Stored as given; null is allowed and is the default.
                this.fileDescription = value;
            }
        }

        /// <summary>
        /// Gets or sets Writing coordinate type of Gcode
        /// </summary>
        public WritingCoordinateType CoordinateType
        {
            get
            {
                return this.coordinateType;
            }

            set
            {
                this.coordinateType = value;
            }
        }

        /// <summary>
        /// Gets or sets an enumeration value which indicates whether an generated GCode document overWrites
        /// a file or appended to a file.
        /// </summary>
        public FileWritingMode WritingMode
        {
            get
            {
                return this.fileWritingMode;
            }

            set
            {
                // Not set in the constructor, so until assigned it holds the FileWritingMode
                // member whose value is zero.
                this.fileWritingMode = value;
            }
        }

        /// <summary>
        /// Gets or sets an enumeration value that indicates UnitType like as metric or imperial.
        /// </summary>
        public UnitType WritingUnitType
        {
            get
            {
                return this.writingUnitType;
            }

            set
            {
                // Stored without checking, so any UnitType value, even one outside the defined
                // members, is accepted.
                this.writingUnitType = value;
            }
        }
    }
}
