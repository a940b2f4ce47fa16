 

/*
 * Holds one language-table row: an edit-language key with its English and Chinese text, or a key
 * paired with an edit mode, which leaves both strings empty. The one-string constructor copies the
 * English text into the Chinese slot.
 */
namespace DrataTix
{
    public class LanguageMessage
    {
        public string strLanguage_EN = "";
        public string strLanguage_CN = "";
        public EEditMode mode = EEditMode.Default;
        public EEditLanguageMessage type = EEditLanguageMessage.UserControl_ZoomView_RotateReference;

        public LanguageMessage(EEditMode m, EEditLanguageMessage t)
        {
            mode = m;
            type = t;
        }

        public LanguageMessage(EEditLanguageMessage t, string en, string cn)
            {
            strLanguage_EN = en;
            strLanguage_CN = cn;
            type = t;
            }

        public LanguageMessage(EEditLanguageMessage t, string en)
            {
            strLanguage_EN = en;
            strLanguage_CN = en;
            type = t;
            }
    }
}
