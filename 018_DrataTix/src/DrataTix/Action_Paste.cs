/*
 * Declares an empty class with only a parameterless constructor; it holds no state and does no
 * work.
 */
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Hatch;
using Lorderia.Framework.Shapes.Manipulator;
using Lorderia.Framework.Util;
using CalvaLio.Shapes;
using System.Windows.Forms;
using CalvaLio;

namespace DrataTix
{
    class Action_Paste
    {
        public Action_Paste()
        {
        }
        
    }
}
