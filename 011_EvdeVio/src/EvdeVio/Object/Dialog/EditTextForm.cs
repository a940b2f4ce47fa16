/*
 * Collects the settings for one piece of text (its string, font kind, TTF family and style or SHX
 * font names, height, spacing, horizontal or arc layout and hatch patterns) and stores them in a
 * TTF_Info object that TtfInfo exposes. The constructor fills the SHX font lists from two folders
 * beside the program. The Load handler adds the installed font families, and RefreshUI then copies
 * ttfInfo into the controls. After that, each control's change handler writes its value straight
 * back into ttfInfo, so the object is up to date whenever the dialog closes. Because of this, the
 * caller must assign TtfInfo before the form is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using DevComponents.Editors;
using OblaTia.form;
using Lorderia.Framework.Hatch;
using System.IO;
namespace EvdeVio.Object.Dialog
{
    public partial class EditTextForm : Form
    {

        public EditTextForm()
        {
            // Setting SelectedIndex below fires comboBox_Align_SelectedIndexChanged, and
            // loadShxFont fires comboBox_fontStyle_SelectedIndexChanged. Both handlers write into
            // the default ttfInfo created by the field initializer, not into any object assigned
            // to TtfInfo later.
            InitializeComponent();
            this.comboBox_Align.SelectedIndex = 0;
            loadShxFont();
        }
        public OblaTia.Interface.TTF_Info TtfInfo
        {
            get { return ttfInfo; }
            // Replacing the object only takes effect in the controls if it happens before Load,
            // because RefreshUI runs only from EditTextForm_Load.
            set
            {
                this.ttfInfo = value;
            }
        }
        private void buttonX_Ok_Click(object sender, EventArgs e)
        {
            // Assigning DialogResult closes a modal form. Nothing is copied back here, because the
            // handlers have already written every change into ttfInfo.
            this.DialogResult = DialogResult.OK;
        }

        private void buttonX_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Item 0 is horizontal layout and item 1 is arc layout. The arc settings button is enabled
        /// only for arc, and the spacing controls only for horizontal.
        /// </summary>
        private void comboBox_Align_SelectedIndexChanged(object sender, EventArgs e)
        {
            ttfInfo.m_alignType = this.comboBox_Align.SelectedIndex;
            if (1 == ttfInfo.m_alignType)
            {
                this.button_Arc.Enabled = true;
                // A radius of zero or less counts as "no arc set yet". For example, a fresh
                // TTF_Info with radius 0 gets radius 25 and end angle 180, while an arc already
                // edited keeps its values.
                if (ttfInfo.m_arcText.radius <= 0)
                {
                    ttfInfo.m_arcText.radius = 25;// 默认半径25
                    ttfInfo.m_arcText.endAngle = 180;   // 默认结束角度180
                }
                textBoxX_CharGap.Enabled = false;
                textBox_LineSpace.Enabled = false;
                checkBox_widthInvariant.Enabled = false;
            }
            else
            {
                this.button_Arc.Enabled = false;
                textBoxX_CharGap.Enabled = true;
                textBox_LineSpace.Enabled = true;
                checkBox_widthInvariant.Enabled = true;
            }

        }

        private void EditTextForm_Load(object sender, EventArgs e)
        {
            // DropDownList stops users from typing names that are not in the lists, so the
            // selection getters only ever return listed items.
            this.comboBox_Align.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxEx1_TTFType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxEx2_SHX_ENG.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxEx3_SHX_CHN.DropDownStyle = ComboBoxStyle.DropDownList;
            // The family list has to be filled before RefreshUI. Otherwise SelectedFontFamily's
            // FindString would find nothing and clear the selection.
            FontFamily[] fam = FontFamily.Families;//获取系统字体
            for (int i = 0; i < fam.Length; i++)
            {
                this.comboBoxEx1_TTFType.Items.Add(fam[i].Name);
            }
            RefreshUI();
        }

        /// <summary>
        /// Both folders must exist, because Directory.GetFiles throws if a folder is missing and
        /// this method runs inside the constructor.
        /// </summary>
        private void loadShxFont()
        {
            string path1 = AppDomain.CurrentDomain.BaseDirectory + "shxFonts\\CH";
            string[] fileNames = Directory.GetFiles(path1);
            for (int i = 0; i < fileNames.Length; i++)
            {
                // The check is case-insensitive and matches ".SHX" anywhere in the path, not only
                // at the end.
                if (fileNames[i].ToUpper().Contains(".SHX"))
                {

                    // Turns a full path into a bare upper-case name. For example, base +
                    // "shxFonts\CH\hztxt.shx" becomes "\hztxt.shx", then "\HZTXT.SHX", then
                    // "HZTXT.SHX", and finally "HZTXT". The path prefix is removed before the
                    // upper-casing, so it is matched exactly as GetFiles returned it.
                    fileNames[i] = fileNames[i].Replace(path1, "");
                    fileNames[i] = fileNames[i].ToUpper();
                    fileNames[i] = fileNames[i].Replace("\\", "").Replace("/", "");
                    fileNames[i] = fileNames[i].Replace(".SHX", "");
                    this.comboBoxEx3_SHX_CHN.Items.Add(fileNames[i]);
                }
            }

            path1 = AppDomain.CurrentDomain.BaseDirectory + "shxFonts\\EN";
            fileNames = Directory.GetFiles(path1);
            for (int i = 0; i < fileNames.Length; i++)
            {
                if (fileNames[i].ToUpper().Contains(".SHX"))
                {

                    fileNames[i] = fileNames[i].Replace(path1, "");
                    fileNames[i] = fileNames[i].ToUpper();
                    fileNames[i] = fileNames[i].Replace("\\", "").Replace("/", "");
                    fileNames[i] = fileNames[i].Replace(".SHX", "");
                    this.comboBoxEx2_SHX_ENG.Items.Add(fileNames[i]);
                }
            }
            // Fires comboBox_fontStyle_SelectedIndexChanged, which shows the TTF panel and sets
            // selectFontStyle to TTF.
            this.comboBox_fontStyle.SelectedIndex = 0;
        }

        /// <summary>
        /// The getter returns null when nothing is selected. The setter looks the name up with
        /// FindString, which does a case-insensitive prefix match. A null value selects index 8 of
        /// the installed-family list, and an unknown name gives -1, which clears the selection.
        /// </summary>
        private string SelectedFontFamily    /// 选择的字体类型
        {
            get
            {
                if (this.comboBoxEx1_TTFType == null)
                    return null;
                int index = this.comboBoxEx1_TTFType.SelectedIndex;
                if (index == -1)
                    return null;
                return (string)this.comboBoxEx1_TTFType.SelectedItem;
            }


            set
            {
                if (this.comboBoxEx1_TTFType == null)

                {
                    return;
                }


                int index = 8;


                if (value != null)
                    index = this.comboBoxEx1_TTFType.FindString(value);


                this.comboBoxEx1_TTFType.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Same pattern for the English SHX list, but a null value selects the first listed font.
        /// Changing the selection fires comboBoxEx2_SHX_ENG_SelectedIndexChanged, which writes the
        /// result back into ttfInfo.selectENFont. A name that is not found therefore becomes null
        /// there.
        /// </summary>
        private string selectENFont
        {
            get
            {
                if (this.comboBoxEx2_SHX_ENG == null)
                    return null;
                int index = this.comboBoxEx2_SHX_ENG.SelectedIndex;
                if (index == -1)
                    return null;
                return (string)this.comboBoxEx2_SHX_ENG.SelectedItem;
            }


            set
            {
                if (this.comboBoxEx2_SHX_ENG == null)

                {
                    return;
                }


                int index = 0;


                if (value != null)
                    index = this.comboBoxEx2_SHX_ENG.FindString(value);


                this.comboBoxEx2_SHX_ENG.SelectedIndex = index;
            }
        }

        private string selectCHFont
        {
            get
            {
                if (this.comboBoxEx3_SHX_CHN == null)
                    return null;
                int index = this.comboBoxEx3_SHX_CHN.SelectedIndex;
                if (index == -1)
                    return null;
                return (string)this.comboBoxEx3_SHX_CHN.SelectedItem;
            }


            set
            {
                if (this.comboBoxEx3_SHX_CHN == null)

                {
                    return;
                }

                // The default is the first listed name that starts with this fixed name. If no
                // such name exists the result is -1, which leaves nothing selected when value is
                // null.
                int index = this.comboBoxEx3_SHX_CHN.FindString("HANS楷体单线");


                if (value != null)
                    index = this.comboBoxEx3_SHX_CHN.FindString(value);


                this.comboBoxEx3_SHX_CHN.SelectedIndex = index;
            }
        }

        /// <summary>
        /// The getter parses the combo's text as an integer and returns 5 only when the combo is
        /// null. The setter maps 0 to index 4, the "0.4" item. Any other value is found by prefix,
        /// so 4 selects "4" (index 13) before "48", and 1 selects "1" (index 10), because "0.1"
        /// does not start with "1".
        /// </summary>
        private int SelectedSize
        {
            get
            {
                if (this.comboBoxEx_FontSize == null)
                    return 5;
                return Int32.Parse(this.comboBoxEx_FontSize.Text);
            }


            set
            {
                if (this.comboBoxEx_FontSize == null)
                    return;
                int index = 4;
                if (value != 0)
                {
                    index = this.comboBoxEx_FontSize.FindString(value.ToString());
                }

                this.comboBoxEx_FontSize.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Applies the family and the bold/italic choices to the input box at a fixed 24-point
        /// size, whatever height is chosen. It then records the family and style in ttfInfo. Any
        /// exception, for example from building the Font, skips the remaining lines, so the box
        /// font and ttfInfo keep their previous values.
        /// </summary>
        private void setFont()
        {
            try
            {
                FontStyle style = FontStyle.Regular;
                //设置字体样式  

                if (this.checkBoxX_Bold.Checked)
                    style |= FontStyle.Bold;

                if (this.checkBox_Italic.Checked)
                    style |= FontStyle.Italic;


                Font m_font = new Font(SelectedFontFamily, 24, style);
                this.textBoxX_Input.Font = m_font;
                this.textBoxX_Input.Focus();

                ttfInfo.fontType = SelectedFontFamily;
                ttfInfo.font_Style = style;
            }
            catch (Exception)
            { }
        }

        private void comboBoxEx_TTFType_SelectedIndexChanged(object sender, EventArgs e)
        {
            setFont();
        }

        private void comboBoxEx_FontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void checkBoxX_Bold_CheckedChanged(object sender, EventArgs e)
        {
            setFont();
        }

        private void checkBox_Italic_CheckedChanged(object sender, EventArgs e)
        {
            setFont();
        }

        private void textBoxX_Input_TextChanged(object sender, EventArgs e)
        {
            // Keeps ttfInfo.strEdit equal to the typed text at all times. RefreshUI's assignment
            // of Text also passes through here.
            ttfInfo.strEdit = textBoxX_Input.Text;

        }


        /// <summary>
        /// Copies ttfInfo into the controls. Many of the assignments fire change handlers that
        /// write straight back into ttfInfo, so the order of the steps matters.
        /// </summary>
        private void RefreshUI()
        {
            string savedFontType = ttfInfo.fontType;
            // Only exact values are tested. Any style other than Regular, Bold or Italic alone,
            // such as Bold|Italic, checks both boxes, and underline or strikeout bits are not kept
            // in the boxes.
            if (FontStyle.Regular == ttfInfo.font_Style)
            {
                this.checkBox_Italic.Checked = false;
                this.checkBoxX_Bold.Checked = false;
            }
            else if (FontStyle.Bold == ttfInfo.font_Style)
            {
                this.checkBoxX_Bold.Checked = true;
                this.checkBox_Italic.Checked = false;
            }
            else if (FontStyle.Italic == ttfInfo.font_Style)
            {
                this.checkBox_Italic.Checked = true;
                this.checkBoxX_Bold.Checked = false;
            }
            else
            {
                this.checkBox_Italic.Checked = true;
                this.checkBoxX_Bold.Checked = true;
            }
            this.textBoxX_Input.Text = ttfInfo.strEdit;
            if (ttfInfo.selectFontStyle == OblaTia.Interface.SelectFontStyle.TTF)
            {
                this.comboBox_fontStyle.SelectedIndex = 0;
            }
            else if (ttfInfo.selectFontStyle == OblaTia.Interface.SelectFontStyle.SHX)
            {
                this.comboBox_fontStyle.SelectedIndex = 1;
            }
            else
            {
                this.comboBox_fontStyle.SelectedIndex = 2;
            }
            // Each setter fires its combo's handler, which stores the combo's actual selection
            // back into ttfInfo. A null ENG name therefore becomes the first listed font, and a
            // name that is not found becomes null.
            this.selectENFont = ttfInfo.selectENFont;
            this.selectCHFont = ttfInfo.selectCHFont;
            this.SelectedFontFamily = savedFontType;
            // A height of zero or less shows "5". Setting Text fires
            // comboBoxEx_FontSize_TextChanged, which stores 5 into ttfInfo.fontSize.
            if (ttfInfo.fontSize <= 0)
            {
                this.comboBoxEx_FontSize.Text = "5";
            }
            else
            {
                this.comboBoxEx_FontSize.Text = ttfInfo.fontSize.ToString();
            }

            this.textBoxX_CharGap.Text = ttfInfo.charGap.ToString();
            this.textBox_LineSpace.Text = ttfInfo.lineSpace.ToString();
            this.checkBox_widthInvariant.Checked = ttfInfo.bWidthInvariant;
            // Set last so that its handler's enabling or disabling of the spacing controls is the
            // final state, overriding what the width-invariant check box set just before.
            this.comboBox_Align.SelectedIndex = ttfInfo.m_alignType;

        }

        private void comboBoxEx2_SHX_ENG_SelectedIndexChanged(object sender, EventArgs e)
        {
            ttfInfo.selectENFont = selectENFont;

        }

        private void comboBoxEx3_SHX_CHN_SelectedIndexChanged(object sender, EventArgs e)
        {
            ttfInfo.selectCHFont = selectCHFont;
        }

        /// <summary>
        /// Edits the arc parameters in a child dialog. OK stores the result. Any other result sets
        /// ttfInfo.m_alignType to 0, the horizontal index, but leaves comboBox_Align showing arc.
        /// </summary>
        private void button_Arc_Click(object sender, EventArgs e)
        {
            ArcTextSetForm frm = new ArcTextSetForm();
            frm.ARCText = ttfInfo.m_arcText;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                ttfInfo.m_arcText = frm.ARCText;
            }
            else
            {
                ttfInfo.m_alignType = 0;
            }
            frm.Dispose();
        }

        /// <summary>
        /// The TTF panel, which holds the family combo and the bold and italic boxes, is visible
        /// only for TTF. SHX and dot-matrix text use the SHX name lists instead.
        /// </summary>
        private void comboBox_fontStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBox_fontStyle.SelectedIndex == 0)
            {
                panelEx1_TTF.Visible = true;
                ttfInfo.selectFontStyle = OblaTia.Interface.SelectFontStyle.TTF;

            }
            else if (this.comboBox_fontStyle.SelectedIndex == 1)
            {
                panelEx1_TTF.Visible = false;
                ttfInfo.selectFontStyle = OblaTia.Interface.SelectFontStyle.SHX;
            }
            else if (this.comboBox_fontStyle.SelectedIndex == 2)
            {
                panelEx1_TTF.Visible = false;
                ttfInfo.selectFontStyle = OblaTia.Interface.SelectFontStyle.DotMatrix;
            }
        }

        private void textBoxX_CharGap_TextChanged(object sender, EventArgs e)
        {
            float value;
            // Partial entries such as "", "." or "-", and any text TryParse rejects, leave charGap
            // at its last valid value. For example, typing "-2" stores nothing after "-" and then
            // stores -2.
            if (this.textBoxX_CharGap.Text != "" && this.textBoxX_CharGap.Text != "." && this.textBoxX_CharGap.Text != "-" && float.TryParse(this.textBoxX_CharGap.Text, out value))
            {
                ttfInfo.charGap = value;
            }
        }

        private void textBox_LineSpace_TextChanged(object sender, EventArgs e)
        {
            float value;
            if (this.textBox_LineSpace.Text != "" && this.textBox_LineSpace.Text != "." && this.textBox_LineSpace.Text != "-" && float.TryParse(this.textBox_LineSpace.Text, out value))
            {
                ttfInfo.lineSpace = value;
            }
        }

        /// <summary>
        /// Limits keys to a signed decimal of at most 8 characters, with at most 4 digits after one
        /// point. Backspace is (char)Keys.Back and always gets through once the length limit allows it.
        /// </summary>
        private void textBoxX_CharGap_KeyPress(object sender, KeyPressEventArgs e)
        {
            // When the text already has 8 or more characters, a key is refused unless it is
            // Backspace or there is a selection for it to replace.
            int textCount = 0;
            textCount = this.textBoxX_CharGap.Text.Length;
            if (textCount > 7)
            {
                if (e.KeyChar != (char)Keys.Back && this.textBoxX_CharGap.SelectedText.Length == 0)
                {
                    e.Handled = true;
                    return;
                }
            }
            // The minus-sign path: when the text would be empty after replacing the selection, or
            // the caret is at position 0 and there is no leading '-', a '-' or a digit is accepted
            // at once and the checks below are skipped. The || short-circuits for empty text, so
            // Text[0] is only read when the text has at least one character. For example, caret at
            // 0 in "12" plus '-' gives "-12".
            if (this.textBoxX_CharGap.Text.Length - this.textBoxX_CharGap.SelectedText.Length == 0 || (this.textBoxX_CharGap.SelectionStart == 0 && this.textBoxX_CharGap.Text[0] != '-'))
            {
                if (e.KeyChar == '-' || char.IsNumber(e.KeyChar))
                {
                    return;
                }
            }
            // Only digits, '.' and Backspace get past this point. char.IsNumber also accepts other
            // Unicode numeric characters, and a '-' that is not at the start is refused by the
            // else branch.
            if (char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
            {
                e.Handled = false;
                int pointNum = 0;
                int count = 0;
                int pointIndex = -1;
                bool result = false;
                // A scan of the current text. pointNum counts points, result turns true at the
                // first point, and count counts the digits after it, but only when the key is a
                // digit.
                for (int i = 0; i < textBoxX_CharGap.Text.Length; i++)
                {
                    if (this.textBoxX_CharGap.Text[i] == '.')
                    { pointNum++; result = true; pointIndex = i; }
                    if (result)
                    {
                        if (char.IsNumber(this.textBoxX_CharGap.Text[i]) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        { count++; }
                    }
                    // A second point is refused unless the selection being replaced contains the
                    // existing point.
                    if (pointNum >= 1)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (this.textBoxX_CharGap.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }

                    }
                    // A new point is refused if more than two characters would follow it. For
                    // example, in "12345" with the caret at 1, 5-1-0=4 is more than 2, so it is
                    // refused. With the caret at 3 the result is 2, so "123.45" is allowed.
                    if (!result)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (this.textBoxX_CharGap.Text.Length - this.textBoxX_CharGap.SelectionStart - this.textBoxX_CharGap.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }
                    // With four digits already after the point, a further digit typed after the
                    // point with no selection is refused. For example, in "1.2345" with the caret
                    // at 6, which is after the point at index 1, the digit is blocked.
                    if (count == 4)
                    {
                        if (this.textBoxX_CharGap.SelectionStart > this.textBoxX_CharGap.Text.IndexOf('.') && this.textBoxX_CharGap.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
                            e.Handled = true;
                    }
                }
            }
            else
            {
                e.Handled = true;
            }

        }

        /// <summary>
        /// Same filtering rules as textBoxX_CharGap_KeyPress, applied to the line-spacing box.
        /// </summary>
        private void textBox_LineSpace_KeyPress(object sender, KeyPressEventArgs e)
        {
            int textCount = 0;
            textCount = this.textBox_LineSpace.Text.Length;
            if (textCount > 7)
            {
                if (e.KeyChar != (char)Keys.Back && this.textBox_LineSpace.SelectedText.Length == 0)
                {
                    e.Handled = true;
                    return;
                }
            }
            if (this.textBox_LineSpace.Text.Length - this.textBox_LineSpace.SelectedText.Length == 0 || (this.textBox_LineSpace.SelectionStart == 0 && this.textBox_LineSpace.Text[0] != '-'))
            {
                if (e.KeyChar == '-' || char.IsNumber(e.KeyChar))
                {
                    return;
                }
            }
            if (char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
            {
                e.Handled = false;
                int pointNum = 0;
                int count = 0;
                int pointIndex = -1;
                bool result = false;
                for (int i = 0; i < textBox_LineSpace.Text.Length; i++)
                {
                    if (this.textBox_LineSpace.Text[i] == '.')
                    { pointNum++; result = true; pointIndex = i; }
                    if (result)
                    {
                        if (char.IsNumber(this.textBox_LineSpace.Text[i]) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        { count++; }
                    }
                    if (pointNum >= 1)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (this.textBox_LineSpace.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }

                    }
                    if (!result)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (this.textBox_LineSpace.Text.Length - this.textBox_LineSpace.SelectionStart - this.textBox_LineSpace.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }
                    if (count == 4)
                    {
                        if (this.textBox_LineSpace.SelectionStart > this.textBox_LineSpace.Text.IndexOf('.') && this.textBox_LineSpace.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
                            e.Handled = true;
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }


        /// <summary>
        /// When width is kept fixed, character gap and line spacing cannot be edited. Unchecking
        /// the box re-enables both, whatever layout is selected.
        /// </summary>
        private void checkBox_widthInvariant_CheckedChanged(object sender, EventArgs e)
        {
            ttfInfo.bWidthInvariant = this.checkBox_widthInvariant.Checked;
            if (this.checkBox_widthInvariant.Checked)
            {
                this.textBoxX_CharGap.Enabled = false;
                this.textBox_LineSpace.Enabled = false;
            }
            else
            {
                this.textBoxX_CharGap.Enabled = true;
                this.textBox_LineSpace.Enabled = true;
            }
        }

        private void comboBoxEx_FontSize_TextChanged(object sender, EventArgs e)
        {
            // Unlike the other two TextChanged handlers, this one calls float.Parse rather than
            // TryParse. It therefore relies on the list items and comboBoxEx_FontSize_KeyPress to
            // keep the text numeric.
            if (this.comboBoxEx_FontSize.Text != "" && this.comboBoxEx_FontSize.Text != "." && this.comboBoxEx_FontSize.Text != "-")
            {
                ttfInfo.fontSize = float.Parse(this.comboBoxEx_FontSize.Text);
            }
        }

        /// <summary>
        /// A variant of the decimal filter for the height. The 8-character limit applies even when
        /// there is a selection, and '-' and '.' are refused when the text would be empty. There is
        /// no leading-minus path, so '-' always reaches the else branch and is refused. The point
        /// and four-decimal rules match textBoxX_CharGap_KeyPress.
        /// </summary>
        private void comboBoxEx_FontSize_KeyPress(object sender, KeyPressEventArgs e)
        {
            int textCount = 0;
            textCount = this.comboBoxEx_FontSize.Text.Length;
            if (textCount > 7)
            {
                if (e.KeyChar != (char)Keys.Back)
                {
                    e.Handled = true;
                    return;
                }
            }
            if (this.comboBoxEx_FontSize.Text.Length - this.comboBoxEx_FontSize.SelectedText.Length == 0)
            {
                if (e.KeyChar == '-' || e.KeyChar == '.')
                {
                    e.Handled = true;
                    return;
                }
            }
            if (char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == (char)Keys.Back || e.KeyChar == '.')
            {
                e.Handled = false;
                int pointNum = 0;
                int count = 0;
                int pointIndex = -1;
                bool result = false;
                for (int i = 0; i < comboBoxEx_FontSize.Text.Length; i++)
                {
                    if (this.comboBoxEx_FontSize.Text[i] == '.')
                    { pointNum++; result = true; pointIndex = i; }
                    if (result)
                    {
                        if (char.IsNumber(this.comboBoxEx_FontSize.Text[i]) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        { count++; }
                    }
                    if (pointNum >= 1)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (this.comboBoxEx_FontSize.SelectedText.IndexOf('.') == -1)
                                e.Handled = true;
                        }

                    }
                    if (!result)
                    {
                        if (e.KeyChar == '.')
                        {
                            if (this.comboBoxEx_FontSize.Text.Length - this.comboBoxEx_FontSize.SelectionStart - this.comboBoxEx_FontSize.SelectedText.Length > 2)
                                e.Handled = true;
                        }
                    }
                    if (count == 4)
                    {
                        if (this.comboBoxEx_FontSize.SelectionStart > this.comboBoxEx_FontSize.Text.IndexOf('.') && this.comboBoxEx_FontSize.SelectedText.Length == 0 && e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
                            e.Handled = true;
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        private void button_Hatch_Click(object sender, EventArgs e)
        {
            // The dialog gets a copy of the current patterns, added one by one, so its edits do
            // not touch PatternList unless they are accepted below.
            OblaTia.Interface.I_UI_FillForm dig = new OblaTia.Interface.I_UI_FillForm();
            for (int i = 0; i < PatternList.Count; i++)
            {
                dig.PatternList.Add(PatternList[i]);
            }
            int dr = dig.ShowDialog(0);
            // A return value of 1 keeps the current patterns. Any other value takes the dialog's
            // list as both PatternList and ttfInfo.PatternDataList.
            if (dr == 1)
            {
                return;
            }
            else
            {
                PatternList = dig.PatternList;
                ttfInfo.PatternDataList = dig.PatternList;
            }
        }
    }
}
