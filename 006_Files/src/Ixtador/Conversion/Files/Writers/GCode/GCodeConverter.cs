namespace Ixtador.Conversion.Files.Writers.GCode
{
    using System.Collections.Generic;
    using Ixtador.Conversion.Files.EventArguments;
    using Ixtador.Conversion.Files.Readers.GCode;
    using Ixtador.Framework;
    using Ixtador.Framework.Shapes;

    /// <summary>
    /// converts IxtadorShapes into GCode commands
    /// </summary>
    public class GCodeConverter : GCodeWriter
    {
        /// <summary> list of converted GCode commands.
        /// </summary>
        private IList<string> gCodeCommands;

        /// <summary>
        /// initializes a new instance of the GCodeConverter
        /// </summary>
        public GCodeConverter()
        {
            this.gCodeCommands = new List<string>();
        }

        /// <summary>
        /// converts given IxtadorShape into GCode commands
        /// </summary>
        /// <param name="shape">the shape to convert into Gcode</param>
        /// <param name="unit">Unit to use in GCode</param>
        /// <param name="scale">Scale to use in GCode</param>
        /// <returns>list of converted GCode commands</returns>
        public IList<string> GetGCodeCommands(IxtadorShape shape, Ixtador.Framework.Unit unit, float scale)
        {
            // Scale and unit are set before writing because WriteShape relies on them for the
            // values it emits.
            this.ScaleValue = scale;
            this.SetScaleAccordingToUnit(unit);
            this.gCodeCommands = new List<string>();
            this.WriteShape(shape);

            // A new list instance is returned on every call, holding only this call's commands.
            return this.gCodeCommands;
        }

        /// <summary>
        /// converts given shapes into GCode commands
        /// </summary>
        /// <param name="shapeList">the shape list to convert into Gcode</param>
        /// <param name="unit">Unit to use in GCode</param>
        /// <param name="scale">Scale to use in GCode</param>
        /// <returns>list of converted GCode commands</returns>
        public IList<string> GetGCodeCommands(IList<IxtadorShape> shapeList, Ixtador.Framework.Unit unit, float scale)
        {
            this.ScaleValue = scale;
            this.SetScaleAccordingToUnit(unit);
            this.gCodeCommands = new List<string>();
            this.WriteShapeList(shapeList);

            // Like the single-shape overload, this starts a new list rather than appending to an
            // accumulated one.
            return this.gCodeCommands;
        }

        /// <summary>
        /// Writes the 'G1' and 'G0' commands
        /// </summary>
        /// <param name="command">GCode command to be written</param>
        /// <param name="moveCommand">if true the command is a move (G0) command</param>
        protected override void WriteCommand(string command, bool moveCommand)
        {
            // Starts empty so the Count checks below are valid even before any event fills the
            // list.
            IList<string> customCommands = new List<string>();

            // When the list is null, nothing is written, custom commands included.
            if (this.gCodeCommands != null)
            {
                // Get the custom commands before commands are being written.
                CustomCommandsInsertingEventArgs customCommandsArgs = new CustomCommandsInsertingEventArgs();
                if (moveCommand)
                {
                    this.InvokeOnBeforeWriteMove(customCommandsArgs);
                }
                else
                {
                    this.InvokeOnBeforeWriteLineOrArc(customCommandsArgs);
                }

                // Assumes the event args always expose a non-null list; Count is read without a
                // null check.
                customCommands = customCommandsArgs.CustomCommands;
                if (customCommands.Count > 0)
                {
                    // Order in the output is: before-commands, the command itself, then
                    // after-commands.
                    this.AddCommandsToList(customCommands);
                }

                this.gCodeCommands.Add(command);

                // Get the custom commands after commands are written.
                customCommandsArgs = new CustomCommandsInsertingEventArgs();
                if (moveCommand)
                {
                    this.InvokeOnAfterWrittenMove(customCommandsArgs);
                }
                else
                {
                    this.InvokeOnAfterWrittenLineOrArc(customCommandsArgs);
                }

                customCommands = customCommandsArgs.CustomCommands;
                if (customCommands.Count > 0)
                {
                    this.AddCommandsToList(customCommands);
                }
            }
        }

        /// <summary>
        /// Adds commands to gCodeCommands list. 
        /// </summary>
        /// <param name="customCommands">Commands to be added.</param>
        private void AddCommandsToList(IList<string> customCommands)
        {
            // Commands are added one by one in the order the handlers supplied them; duplicates
            // and empty strings are kept as they are.
            foreach (string command in customCommands)
            {
                this.gCodeCommands.Add(command);
            }
        }
    }
}
