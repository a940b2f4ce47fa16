/*
 * Adds one shape to the custom-command insertion event data, stored and returned unchanged through
 * a read-write property.
 */
using Ixtador.Framework.Shapes;

namespace Ixtador.Conversion.Files.EventArguments
{
    public class ShapeWiseCustomCommandsInsertingEventArgs : CustomCommandsInsertingEventArgs
    {
        private IxtadorShape _shape;

        public IxtadorShape Shape
        {
            get { return _shape; }
            set { _shape = value; }
        }
    }
}
