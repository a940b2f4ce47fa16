using System;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using Lorderia.Framework;

namespace DrataTix.RasterImageEnergyProfileEditor
{
    /// <summary>
    /// Represents the gray level values for raster editor
    /// </summary>
    class GrayLevelValue
    {
        private float energyValue;
        private int intensityValue;
        private bool overlapEnabled;

        private IBarGraphEnergyProfileServices barGraphServices;

        #region  Constructors 

        /// <summary>
        /// Initializes a new instance of the <see cref="GrayLevelValue"/> class.
        /// </summary>
        /// <param name="barGraphServices">
        /// The instance of <see cref="IBarGraphEnergyProfileServices"/>
        /// </param>
        public GrayLevelValue(IBarGraphEnergyProfileServices barGraphServices)
        {
            this.barGraphServices = barGraphServices;            
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copies the three values from source but keeps this instance's own bar graph services.
        /// </summary>
        public void Copy(GrayLevelValue source)
        {
            this.intensityValue = source.intensityValue;            
            this.energyValue = source.energyValue;
            this.overlapEnabled = source.overlapEnabled;
        }
         
        /// <summary>
        /// Deserializes this instance
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="version">The version.</param>
        public void Deserialize(BinaryReader reader, float version)
        {            
            // Fields are read in the same order Serialize writes them: Int32, Single, then
            // Boolean. The version argument does not change the layout.
            intensityValue = reader.ReadInt32();
            energyValue = reader.ReadSingle();
            overlapEnabled = reader.ReadBoolean();            
        }

        /// <summary>
        /// Serializes using the specified writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public void Serialize(BinaryWriter writer)
        {
            // The write order must match Deserialize: intensity, energy, then overlap flag.
            writer.Write(intensityValue);
            writer.Write(energyValue);
            writer.Write(overlapEnabled);            
        }

        #endregion

        #region Properties
         
        /// <summary>
        /// Gets or sets the energy value.
        /// </summary>
        /// <value>The energy value.</value>
        public float EnergyValue
        {
            get { return energyValue; }
            set { energyValue = value; }
        }

        /// <summary>
        /// Gets or sets the energy value for data grid.
        /// </summary>
        /// <value>The energy value for data grid.</value>
        public float EnergyValueForDataGrid
        {
            
            get
            {
                // Scales the stored 0..1 fraction to the chart's axis span, rounds to two decimals
                // and floors at zero. Example: span 200, energy 0.3333 gives 66.66.
                return (float)Math.Max(Math.Round((double)((barGraphServices.MaximumY - barGraphServices.MinimumY) * energyValue), 2), 0d);                
            }
            set
            {               
                // When updates are not accepted, the entry is dropped and nothing changes, with no
                // notice.
                if (barGraphServices.AcceptUpdate)
                {                    
                    // Converts the axis-scaled grid entry back to a 0..1 fraction of the span
                    // (MaximumY - MinimumY). Example: span 200, entry 50 gives 0.25. A zero span
                    // makes the float division give infinity or NaN.
                    energyValue = value / (barGraphServices.MaximumY - barGraphServices.MinimumY);                    
                    // Values above 1 are clamped to 1 and values below 0 to 0, each with a notice.
                    // NaN fails both tests and is kept.
                    if (energyValue > 1)
                    {
                        energyValue = 1;
                        // Right-to-left UI cultures get RTL reading and right alignment in the
                        // message box; otherwise no options are set.
                        MessageBoxOptions msgOptions = CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ?
                                                       (MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign) : 0;
                        MessageBox.Show("ProvidedValueIsLarger", ApplicationInformation.ApplicationName,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information,
                                        MessageBoxDefaultButton.Button1, msgOptions);
                    }
                    else if (energyValue < 0)
                    {
                        energyValue = 0;
                        MessageBoxOptions msgOptions = CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ?
                                                       (MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign) : 0;
                        MessageBox.Show("ProvidedValueIsLess", ApplicationInformation.ApplicationName,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information,
                                        MessageBoxDefaultButton.Button1, msgOptions);
                    }
                    // Any accepted grid edit of the energy clears the overlap flag before
                    // listeners are told of the change.
                    overlapEnabled = false;
                    barGraphServices.DataGridValueChanged();
                }
            }
            
        }

        /// <summary>
        /// Gets or sets the gray value.
        /// </summary>
        /// <value>The gray value.</value>
        public int IntensityValue
        {
            get { return intensityValue; }
            set { intensityValue = value; }
        }

        public bool OverlapEnabled
        {
            get { return overlapEnabled; }
            set { overlapEnabled = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [overlap enabled value for data grid].
        /// </summary>
        /// <value>
        /// <c>true</c> if [overlap enabled value for data grid]; otherwise, <c>false</c>.
        /// </value>
        public bool OverlapEnabledValueForDataGrid
        {
            get { return overlapEnabled; }
            set
            {                
                overlapEnabled = value;
                // Grid edits of the flag notify the services. Setting OverlapEnabled directly does
                // not.
                barGraphServices.DataGridValueChanged();
            }
        }      

        #endregion
    }
}
