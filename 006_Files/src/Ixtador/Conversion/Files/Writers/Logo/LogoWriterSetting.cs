namespace Ixtador.Conversion.Files.Writers.Logo
{
    /// <summary>
    /// 部署用ロゴ描画ライターの設定.
    /// Logo drawing writer settings.
    /// </summary>
    public sealed class LogoWriterSetting : WriterSetting
    {
        /// <summary>
        /// Whether to skip the first move or not.
        /// </summary>
        private bool suppressFirstMove;

        /// <summary>
        /// The maximum amount of movement in X-direction.
        /// </summary>
        private float largestWritingStepXDirection;

        /// <summary>
        /// Maximum amount of movement in Y-direction.
        /// </summary>
        private float largestWritingStepYDirection;

        /// <summary>
        /// Whether to set the range to be drawed or not.
        /// </summary>
        private bool enableWritingLimit;

        /// <summary>
        /// Initializes a new instance of the <see cref="LogoWriterSetting"/> class.
        /// Initialize instance class.
        /// </summary>
        public LogoWriterSetting()
        {
            // The default step limit 32767 is the largest value of a signed 16-bit integer.
            this.largestWritingStepXDirection = 32767;
            this.largestWritingStepYDirection = 32767;
        }

        /// <summary>
        /// Whether to skip the first move or not.
        /// </summary>
        public bool SuppressFirstMove
        {
            // Defaults to false, so the first move is written unless this is set.
            get
            {
                return this.suppressFirstMove;
            }

            set
            {
                this.suppressFirstMove = value;
            }
        }

        /// <summary>
        /// The maximum amount of movement in X-direction.
        /// 最大書込みＸ歩幅
        /// </summary>
        public float LargestWritingStepXDirection
        {
            get
            {
                return this.largestWritingStepXDirection;
            }

            set
            {
                this.largestWritingStepXDirection = value;
            }
        }

        /// <summary>
        /// The maximum amount of movement in Y-direction.
        /// 最大書込みＹ歩幅
        /// </summary>
        public float LargestWritingStepYDirection
        {
            get
            {
                return this.largestWritingStepYDirection;
            }

            set
            {
                this.largestWritingStepYDirection = value;
            }
        }

        /// <summary>
        /// True if by setting the range to be drawn to write.
        /// 対象範囲をセットして書込に設定true
        /// </summary>
        public bool EnableWritingLimit
        {
            // Defaults to false.
            get
            {
                return this.enableWritingLimit;
            }

            set
            {
                this.enableWritingLimit = value;
            }
        }
    }
}
