/*
 * Maps an EDialogValueGetterType to a form that implements IDialogValueGetter. A subclass can
 * override the protected hook to supply its own getter. The public method asks the hook first and
 * falls back to the built-in switch only when the hook returns null. A type that neither the hook
 * nor the switch handles yields null.
 */
using System.Windows.Forms;

namespace LORDERIA.ObjectLibrary.Dialog
{
    public class CustomValueGetterFactory
    {
        /// <summary>
        /// The base hook returns null, so without an override every request goes to the built-in
        /// switch.
        /// </summary>
        protected virtual IDialogValueGetter CreateCustomizedDialogValueGetter(EDialogValueGetterType valueGetterType)
        {
            return null;
        }

        public IDialogValueGetter CreateDialogValueGetter(EDialogValueGetterType valueGetterType)
        {
            IDialogValueGetter valueGetter = CreateCustomizedDialogValueGetter(valueGetterType);
            if (valueGetter == null)
            {
                switch (valueGetterType)
                {
                    case EDialogValueGetterType.Hatching:
                        return new HatchSettingsDLG();
                    case EDialogValueGetterType.HatchingEX:
                        return new HatchSettings();
                    case EDialogValueGetterType.Tollerance:
                        return new TolleranceForm();
                    case EDialogValueGetterType.Thickness:
                        return new LineThicknessForm();
                    default:
                        return null;
                }

            }
            return valueGetter;
        }

    }
}
