/*
 * Static entry point that creates dialog value getters by delegating to a replaceable
 * CustomValueGetterFactory instance. Assigning the property swaps the factory used by every later
 * CreateDialogValueGetter call.
 */
using LORDERIA.ObjectLibrary.Dialog;

namespace LORDERIA.ObjectLibrary.Dialog
{
    public class ValueGetterFactory
    {
        public static CustomValueGetterFactory customValueGetterFactory = new CustomValueGetterFactory();

        //(2)工厂方法
        public static IDialogValueGetter CreateDialogValueGetter(EDialogValueGetterType valueGetterType)
        {
            return customValueGetterFactory.CreateDialogValueGetter(valueGetterType);
        }

        public static CustomValueGetterFactory CustomValueGetterFactory
        {
            get { return customValueGetterFactory; }
            set { customValueGetterFactory = value; }
        }
    }
}
