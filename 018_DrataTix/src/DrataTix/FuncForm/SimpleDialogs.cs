/*
 * Small fixed dialogs that gather a few numbers for drawing commands. NumberInputForm stacks
 * label-and-input rows 30 pixels apart using a row counter. Each derived form adds its rows in its
 * constructor and then calls AddButtons, which places OK/Cancel under the last row and sizes the
 * form. Callers read the results through the getters after ShowDialog returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DrataTix
{
    /// <summary>
    /// 几个只收几个数字的小对话框的共同部分：每行一个标签和一个输入框，下面确定/取消
    /// </summary>
    public class NumberInputForm : Office2007Form
    {
        private int m_nRow = 0;

        protected NumberInputForm(string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
        }

        protected NumericUpDown AddNumber(string label, decimal value, decimal minimum, decimal maximum, int decimals)
        {
            // Value is set last in the initializer so it is checked against the new range; setting
            // it while the default 0–100 range still applied would throw for values outside that
            // range.
            NumericUpDown input = new NumericUpDown { Minimum = minimum, Maximum = maximum, DecimalPlaces = decimals, Value = value };
            AddRow(label, input);
            return input;
        }

        protected void AddRow(string label, Control control)
        {
            // Row n puts its label at y = 14 + 30n and its input at y = 10 + 30n, so the third row
            // (n = 2) lands at 74 and 70.
            Controls.Add(new Label { Text = label, Location = new Point(10, 14 + m_nRow * 30), Size = new Size(120, 20) });
            control.Location = new Point(140, 10 + m_nRow * 30);
            control.Size = new Size(120, 22);
            Controls.Add(control);
            m_nRow++;
        }

        /// <summary>
        /// 在最后一行下面放确定/取消
        /// </summary>
        protected void AddButtons()
        {
            // AddButtons reads the current row count, so it comes after the last row. With two
            // rows the buttons sit at y = 76 and the client area is 275 by 112.
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(100, 16 + m_nRow * 30), Size = new Size(75, 25) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(185, 16 + m_nRow * 30), Size = new Size(75, 25) };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(275, 52 + m_nRow * 30);
        }
    }

    /// <summary>
    /// 网格的行数与列数
    /// </summary>
    public class DrawTableForm : NumberInputForm
    {
        private NumericUpDown numericRows;
        private NumericUpDown numericCols;

        public DrawTableForm() : base("Grid")
        {
            numericRows = AddNumber("Rows", 3, 1, 1000, 0);
            numericCols = AddNumber("Columns", 3, 1, 1000, 0);
            AddButtons();
        }

        /// <summary>
        /// Both inputs hold whole numbers from 1 to 1000, so the cast to int loses nothing.
        /// </summary>
        public int GridNumberOfRows { get { return (int)numericRows.Value; } }
        public int GridNumberOfCol { get { return (int)numericCols.Value; } }
    }

    /// <summary>
    /// 正多边形的边数，以及光标定的是顶点（0）还是边的中点（1）
    /// </summary>
    public class PolygonDrawForm : NumberInputForm
    {
        private NumericUpDown numericSides;
        private ComboBox comboType;

        public PolygonDrawForm() : base("Regular polygon")
        {
            numericSides = AddNumber("Sides", 6, 3, 360, 0);
            comboType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            comboType.Items.AddRange(new object[] { "Vertex", "Edge midpoint" });
            comboType.SelectedIndex = 0;
            AddRow("Cursor at", comboType);
            AddButtons();
        }

        public int NumberSize { get { return (int)numericSides.Value; } }
        /// <summary>
        /// 0 means Vertex and 1 means Edge midpoint, following the order of the combo items.
        /// </summary>
        public int DrawType { get { return comboType.SelectedIndex; } }
    }

    /// <summary>
    /// 序号阵列：行列数、间距、先列后行还是先行后列，以及序号是否递增
    /// </summary>
    public class JumpNumberForm : NumberInputForm
    {
        private NumericUpDown numericLines;
        private NumericUpDown numericRows;
        private NumericUpDown numericLineDistance;
        private NumericUpDown numericRowDistance;
        private ComboBox comboOrder;
        private CheckBox checkGrow;

        public JumpNumberForm() : base("Serial number array")
        {
            numericLines = AddNumber("Lines", 1, 1, 10000, 0);
            numericRows = AddNumber("Rows", 1, 1, 10000, 0);
            // Distances allow three decimals and negative values within ±100000.
            numericLineDistance = AddNumber("Line distance", 1, -100000, 100000, 3);
            numericRowDistance = AddNumber("Row distance", 1, -100000, 100000, 3);
            comboOrder = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            comboOrder.Items.AddRange(new object[] { "Line first", "Column first" });
            comboOrder.SelectedIndex = 0;
            AddRow("Order", comboOrder);
            checkGrow = new CheckBox { Text = "Number grows", Checked = true };
            // The check box carries its own text, so its row label is empty.
            AddRow("", checkGrow);
            AddButtons();
        }

        /// <summary>
        /// 以所选文字的高和宽作为默认间距
        /// </summary>
        public void SetHeightAndWidth(double height, double width)
        {
            // Uses 1.5 times the text size, clamped to the inputs' range so the Value setter
            // cannot throw; a height of 4 gives 6.
            numericLineDistance.Value = (decimal)Math.Max(Math.Min(height * 1.5, 100000), -100000);
            numericRowDistance.Value = (decimal)Math.Max(Math.Min(width * 1.5, 100000), -100000);
        }

        public int getlinevalue() { return (int)numericLines.Value; }
        public int getrowvalue() { return (int)numericRows.Value; }
        public double getlinedistantvalue() { return (double)numericLineDistance.Value; }
        public double getrowdistantvalue() { return (double)numericRowDistance.Value; }
        public int getVirticalDirection() { return comboOrder.SelectedIndex == 1 ? 1 : 0; }
        public int getLineDirection() { return comboOrder.SelectedIndex == 0 ? 1 : 0; }
        public bool isJumpNumGrow() { return checkGrow.Checked; }
    }
}
