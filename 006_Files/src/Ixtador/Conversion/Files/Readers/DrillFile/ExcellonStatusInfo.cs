using System.Collections.Generic;

namespace Ixtador.Conversion.Files.Readers.DrillFile
{
    /// <summary>
    /// The drill status info.
    /// </summary>
    public sealed class ExcellonStatusInfo
    {
        #region Members
        /// <summary>
        /// Coordinate mode.
        /// </summary>
        private CoordinateMode coordinateMode_;

        /// <summary>
        /// Unit
        /// </summary>
        private MeasurementUnit unit_;

        /// <summary>
        /// Zero suppression.
        /// </summary>
        private ZeroSuppression zeroSuppression_;

        /// <summary>
        /// Scale
        /// </summary>
        private float scale_;

        /// <summary>
        /// Drill format.
        /// </summary>
        private DrillFormat drillFormat_;

        /// <summary>
        /// Tools.
        /// </summary>
        private List<ToolInformation> tools_;

        /// <summary>
        /// Current tool.
        /// </summary>
        private ToolInformation currentTool_;

        /// <summary>
        /// Current X position.
        /// </summary>
        private float positionX_;

        /// <summary>
        /// Current Y position.
        /// </summary>
        private float positionY_;

        /// <summary>
        /// Source X.
        /// </summary>
        private float sourceX_;

        /// <summary>
        /// Source Y.
        /// </summary>
        private float sourceY_;

        /// <summary>
        /// Target X.
        /// </summary>
        private float targetX_;

        /// <summary>
        /// Target Y.
        /// </summary>
        private float targetY_;

        #endregion

        #region Initialization

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ExcellonStatusInfo()
        {
            // Defaults apply until the file header overrides them: absolute coordinates, inch
            // units, leading zeros suppressed and a scale of 100.
            coordinateMode_ = CoordinateMode.Absolute;
            unit_ = MeasurementUnit.Inch;
            zeroSuppression_ = ZeroSuppression.Leading;
            // 100 is the inch scale; UpdateUnits restores exactly this value whenever the unit is
            // set to inch.
            scale_ = 100;
            positionX_ = 0;
            positionY_ = 0;
            drillFormat_ = DrillFormat.Default;
            sourceX_ = 0;
            sourceY_ = 0;
            targetX_ = 0;
            targetY_ = 0;
            // The tool list starts empty rather than null, so callers can add header tools without
            // a null check; no current tool is set until one is selected.
            tools_ = new List<ToolInformation>();
        }

        #endregion Initialization

        #region Internal Functions

        /// <summary>
        /// Get the coordinate mode.
        /// </summary>
        internal CoordinateMode GetCoordinateMode()
        {
            return coordinateMode_;
        }

        /// <summary>
        /// Set the coordinate mode.
        /// </summary>
        internal void SetCoordinateMode(CoordinateMode value)
        {
            coordinateMode_ = value;
        }

        /// <summary>
        /// Get the measurement unit.
        /// </summary>
        internal MeasurementUnit GetUnits()
        {
            return unit_;
        }

        /// <summary>
        /// Set the measurement unit.
        /// </summary>
        internal void SetUnits(MeasurementUnit value)
        {
            // The unit is stored before UpdateUnits runs because the scale is derived from the new
            // unit.
            unit_ = value;
            UpdateUnits();
        }

        /// <summary>
        /// Get the zero suppression.
        /// </summary>
        internal ZeroSuppression GetZeroSuppression()
        {
            return zeroSuppression_;
        }

        /// <summary>
        /// Set the zero suppression.
        /// </summary>
        internal void SetZeroSuppression(ZeroSuppression value)
        {
            zeroSuppression_ = value;
        }

        /// <summary>
        /// Get the scale.
        /// </summary>
        internal float GetScale()
        {
            return scale_;
        }

        /// <summary>
        /// Set the scale.
        /// </summary>
        internal void SetScale(float value)
        {
            scale_ = value;
        }

        /// <summary>
        /// Get the current X position.
        /// </summary>
        internal float GetPositionX()
        {
            return positionX_;
        }

        /// <summary>
        /// Moves the X position; absolute mode sets it, otherwise the value is added.
        /// </summary>
        internal void MovePositionX(float value)
        {
            // The mode is read at each call, so switching modes between moves changes how later
            // values are applied; in incremental mode the value is an offset from the last
            // position.
            if (GetCoordinateMode() == CoordinateMode.Absolute)
                positionX_ = value;
            else
                positionX_ += value;
        }

        /// <summary>
        /// Get the current Y position.
        /// </summary>
        internal float GetPositionY()
        {
            return positionY_;
        }

        /// <summary>
        /// Moves the Y position; absolute mode sets it, otherwise the value is added.
        /// </summary>
        internal void MovePositionY(float value)
        {
            // Same rule as X: absolute replaces the position, any other mode accumulates onto it.
            if (GetCoordinateMode() == CoordinateMode.Absolute)
                positionY_ = value;
            else
                positionY_ += value;
        }

        /// <summary>
        /// Get the drill format.
        /// </summary>
        internal DrillFormat GetDrillFormat()
        {
            return drillFormat_;
        }

        /// <summary>
        /// Set the drill format.
        /// </summary>
        internal void SetDrillFormat(DrillFormat value)
        {
            drillFormat_ = value;
        }

        /// <summary>
        /// Get the source X.
        /// </summary>
        internal float GetSourceX()
        {
            return sourceX_;
        }

        /// <summary>
        /// Set the source X.
        /// </summary>
        internal void SetSourceX(float value)
        {
            sourceX_ = value;
        }

        /// <summary>
        /// Get the source Y.
        /// </summary>
        internal float GetSourceY()
        {
            return sourceY_;
        }

        /// <summary>
        /// Set the source Y.
        /// </summary>
        internal void SetSourceY(float value)
        {
            sourceY_ = value;
        }

        /// <summary>
        /// Get the target X.
        /// </summary>
        internal float GetTargetX()
        {
            return targetX_;
        }

        /// <summary>
        /// Set the target X.
        /// </summary>
        internal void SetTargetX(float value)
        {
            targetX_ = value;
        }

        /// <summary>
        /// Get the target Y.
        /// </summary>
        internal float GetTargetY()
        {
            return targetY_;
        }

        /// <summary>
        /// Set the target Y.
        /// </summary>
        internal void SetTargetY(float value)
        {
            targetY_ = value;
        }

        /// <summary>
        /// Get the currently used tool.
        /// </summary>
        internal ToolInformation GetCurrentTool()
        {
            return currentTool_;
        }

        /// <summary>
        /// Set the currently used tool.
        /// </summary>
        internal void SetCurrentTool(ToolInformation value)
        {
            currentTool_ = value;
        }

        /// <summary>
        /// Get the list of available tools as defined by their headers.
        /// </summary>
        internal List<ToolInformation> GetTools()
        {
            // The live list is returned, so changes made by the caller alter this status directly.
            return tools_;
        }

        /// <summary>
        /// Set the list of available tools as defined by their headers.
        /// </summary>
        internal void SetTools(List<ToolInformation> value)
        {
            // The given list is stored as is, with no copy; a null value makes later GetTools
            // calls return null.
            tools_ = value;
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Updates the scale according to file units.
        /// </summary>
        private void UpdateUnits()
        {
            // Inch always resets the scale to 100, so repeated inch settings are stable.
            if (unit_ == MeasurementUnit.Inch)
                scale_ = 100f;
            else
                scale_ = (int)(100f * 25.4);
        }

        #endregion
    }
}
