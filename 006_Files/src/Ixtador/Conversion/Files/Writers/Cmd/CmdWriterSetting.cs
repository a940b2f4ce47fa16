using Ixtador.Framework.Shapes;
using Ixtador.Conversion.Files.Miscutil;
using Ixtador.Framework;
using Ixtador.Framework.Util;

namespace Ixtador.Conversion.Files.Writers.Cmd
{
    /// <summary>
    /// The writer setting for writing IXTADOR CMD file
    /// </summary>
    public sealed class CmdWriterSetting : WriterSetting
    {
        #region private fields
        /// <summary>
        /// The largest pen down step in the direction of X axis
        /// </summary>
        private float largestWritingStepXDirection;
        /// <summary>
        /// The largest pen down step in the direction of Y axis
        /// </summary>
        private float largestWritingStepYDirection;
        /// <summary>
        /// Indicates whether the writing limit is enabled.
        /// </summary>
        private bool enableWritingLimit;

        #endregion private fields

        #region public methods
        /// <summary>
        /// Initializes a new instance of the <see cref="CmdWriterSetting"/> class.
        /// </summary>
        public CmdWriterSetting()
        {
            // The default step limit in both axes is 32767, the largest 16-bit signed value. The
            // limit applies only when EnableWritingLimit is true, and that defaults to false.
            this.largestWritingStepXDirection = 32767.0f;
            this.largestWritingStepYDirection = 32767.0f;
        }
        #endregion
        #region properties
        /// <summary>
        /// Gets or sets the largest writing step X direction.
        /// </summary>
        /// <value>The largest writing step X direction.</value>
        public float LargestWritingStepXDirection
        {
            get { return this.largestWritingStepXDirection; }
            set { this.largestWritingStepXDirection = value; }
        }

        /// <summary>
        /// Gets or sets the largest writing step Y direction.
        /// </summary>
        /// <value>The largest writing step Y direction.</value>
        public float LargestWritingStepYDirection
        {
            get { return this.largestWritingStepYDirection; }
            set { this.largestWritingStepYDirection = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [enable writing limit].
        /// </summary>
        /// <value>
        ///     <c>true</c> if [enable writing limit]; otherwise, <c>false</c>.
        /// </value>
        public bool EnableWritingLimit
        {
            get { return this.enableWritingLimit; }
            set { this.enableWritingLimit = value; }
        }
        #endregion properties
    }
}
