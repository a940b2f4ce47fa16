/*
 * Dialog that edits a barcode's type, content, width and height, whether text is shown below it,
 * and that text's height. The constructor lays the controls out in rows and loads defaults through
 * ResetVariable. Callers can then pass their own data to Initialize and InitializeTextInfo, which
 * store it and show its values. Clicking OK runs Apply, which writes the controls into the stored
 * m_encodeData and m_textInfo that the two getters return; Cancel has no handler, so nothing is
 * written.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Dradefen.Barcodes;
using Lorderia.Framework.Hatch;
using OblaTia.Interface;

namespace DrataTix
{
    /// <summary>
    /// 条码设置对话框：条码类型、内容、尺寸和下方文本。
    /// </summary>
    public class BarcodeUI : Office2007Form
    {
        private EncodeData m_encodeData;
        private eBarcodeUnits m_units = eBarcodeUnits.BCD_METRIC;
        private BarcodeTextInfo m_textInfo;

        private ComboBox comboBoxType = new ComboBox();
        private TextBox textBoxContent = new TextBox();
        private NumericUpDown numericWidth = new NumericUpDown();
        private NumericUpDown numericHeight = new NumericUpDown();
        private CheckBox checkBoxText = new CheckBox();
        private NumericUpDown numericTextHeight = new NumericUpDown();

        public BarcodeUI()
        {
            Text = "Barcode";
            ClientSize = new Size(360, 240);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            foreach (eBarcodeType type in Enum.GetValues(typeof(eBarcodeType)))
            {
                // BCD_NONE is left out of the list, so no-barcode cannot be chosen.
                if (type != eBarcodeType.BCD_NONE)
                    comboBoxType.Items.Add(type);
            }
            comboBoxType.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (NumericUpDown n in new[] { numericWidth, numericHeight, numericTextHeight })
            {
                n.DecimalPlaces = 3;
                // Maximum 10000 matches the clamp in Initialize and InitializeTextInfo; assigning
                // a Value outside Minimum to Maximum throws ArgumentOutOfRangeException, which is
                // why those methods clamp first.
                n.Maximum = 10000;
            }
            checkBoxText.Text = "Text";
            AddRow(0, "Type", comboBoxType);
            AddRow(1, "Content", textBoxContent);
            AddRow(2, "Width", numericWidth);
            AddRow(3, "Height", numericHeight);
            AddRow(4, "", checkBoxText);
            AddRow(5, "Text height", numericTextHeight);
            Button buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(180, 205), Size = new Size(80, 26) };
            Button buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(270, 205), Size = new Size(80, 26) };
            // Apply runs in the Click handler, before ShowDialog returns OK.
            buttonOK.Click += delegate { Apply(); };
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            // Called last, after the type list is filled, so the default Code128 can be selected.
            ResetVariable();
        }

        private void AddRow(int row, string label, Control control)
        {
            // Rows are 32 pixels apart: row 2 puts the label at y 76 and the control at y 74.
            Controls.Add(new Label { Text = label, Location = new Point(10, 12 + row * 32), Size = new Size(90, 20) });
            control.Location = new Point(110, 10 + row * 32);
            control.Size = new Size(240, 22);
            Controls.Add(control);
        }

        /// <summary>
        /// 恢复默认：Code128，内容 123456，宽 20、高 5，带文本
        /// </summary>
        public void ResetVariable()
        {
            // Replaces the stored data and text info, so values passed earlier to Initialize are
            // no longer returned by the getters.
            EncodeData data = new EncodeData();
            data.Init();
            data.bcType = eBarcodeType.BCD_CODE128;
            data.szString = "123456";
            data.dBCWidth = 20;
            data.dBCHeight = 5;
            BarcodeTextInfo textInfo = new BarcodeTextInfo();
            textInfo.textEnable = true;
            textInfo.equalScale = true;
            textInfo.ttfInfo = new TTF_Info();
            textInfo.ttfInfo.PatternDataList = new List<HatchPattern>();
            textInfo.ttfInfo.fontType = "Arial";
            textInfo.ttfInfo.fontSize = 1;
            textInfo.ttfInfo.Width = 3;
            textInfo.ttfInfo.Height = 1;
            textInfo.ttfInfo.scaleX = 1.0;
            textInfo.ttfInfo.scaleY = 1.0;
            Initialize(data, eBarcodeUnits.BCD_METRIC);
            InitializeTextInfo(textInfo);
        }

        public void Initialize(EncodeData encodeData, eBarcodeUnits units)
        {
            m_encodeData = encodeData;
            m_units = units;
            comboBoxType.SelectedItem = encodeData.bcType;
            textBoxContent.Text = encodeData.szString;
            // Clamped to the box range: a width of 12000 shows as 10000 and a negative width as 0.
            // The stored data keeps its own value until Apply overwrites it with the shown one.
            numericWidth.Value = (decimal)Math.Min(Math.Max(encodeData.dBCWidth, 0), 10000);
            numericHeight.Value = (decimal)Math.Min(Math.Max(encodeData.dBCHeight, 0), 10000);
        }

        public void InitializeTextInfo(BarcodeTextInfo textInfo)
        {
            m_textInfo = textInfo;
            checkBoxText.Checked = textInfo.textEnable;
            // Same 0 to 10000 clamp as the width and height boxes.
            numericTextHeight.Value = (decimal)Math.Min(Math.Max(textInfo.ttfInfo.Height, 0), 10000);
        }

        private void Apply()
        {
            // With no type selected, the stored type is kept rather than cleared.
            if (comboBoxType.SelectedItem != null)
                m_encodeData.bcType = (eBarcodeType)comboBoxType.SelectedItem;
            m_encodeData.szString = textBoxContent.Text;
            m_encodeData.dBCWidth = (double)numericWidth.Value;
            m_encodeData.dBCHeight = (double)numericHeight.Value;
            m_textInfo.textEnable = checkBoxText.Checked;
            m_textInfo.ttfInfo.Height = (float)numericTextHeight.Value;
            // The text shown below the barcode is set to the barcode content, so after OK the two
            // always match.
            m_textInfo.ttfInfo.strEdit = m_encodeData.szString;
        }

        public EncodeData GetBarcodeParams()
        {
            return m_encodeData;
        }

        public BarcodeTextInfo GetBarcodeTextInfo()
        {
            return m_textInfo;
        }
    }
}
