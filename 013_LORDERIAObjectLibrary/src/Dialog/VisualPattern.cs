/*
 * Exposes a hatch pattern line's gap direction and name as editable, tagged properties that
 * forward to the wrapped LORDERIAHatchPatternLine; the entity itself is tagged as hidden.
 */
using System.ComponentModel;
using LORDERIA.ObjectLibrary.Dialog;

namespace LORDERIA.ObjectLibrary.Dialog
{
    //正在使用的类
    public class VisualPattern : GlobalizedObject
    {
        /// <summary>
        /// This must be assigned through HatchPatternEntity before Direction or Name is used,
        /// because both dereference it.
        /// </summary>
        protected LORDERIAHatchPatternLine hatchPat;

        [GlobalizedProperty("PATTERN_GAPDIRECTION", Description = "PATTERN_GAPDIRECTION_DEC", Category = "CATEGORY")]
        public EN_BorderGapDirection Direction
        {
            get { return hatchPat.BorderGapDirection; }
            set { hatchPat.BorderGapDirection = value; }
        }

        /// <summary>
        /// Browsable = false makes GetFilteredProperties drop this property, so it is settable from
        /// code but absent from the property list.
        /// </summary>
        [GlobalizedProperty ("", Description = "", Category = "", Browsable = false)]
        public LORDERIAHatchPatternLine HatchPatternEntity
        {
            get { return hatchPat; }
            set { hatchPat = value; }
        }

        [GlobalizedProperty("PATTERN_NAME", Description = "PATTERN_NAME_DEC", Category = "CATEGORY")]
        public string Name
        {
            get { return hatchPat.Name; }
            set { hatchPat.Name = value; }
        }

    }
}
