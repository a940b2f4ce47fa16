using DrataTix;
using Xunit;

namespace Tests.Part018
{
    public class ArrayDialogTests
    {
        // The array dialog of each kind (rectangle, circle, ring) and the spiral dialog of the
        // canvas lay out each of their controls.
        [Fact]
        public void ArrayAndSpiralDialogsShowEveryControl()
        {
            for (int kind = 0; kind < 3; kind++)
            {
                using (ShapeArrayForm array = new ShapeArrayForm(kind, null, null))
                    DialogLayout.AssertEachControlShown(array);
            }
            using (DrawSprialForm spiral = new DrawSprialForm())
                DialogLayout.AssertEachControlShown(spiral);
        }
    }
}
