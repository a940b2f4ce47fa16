/*
 * A modal dialog that edits a clone of a gray-energy profile. The profile draws itself and handles
 * mouse input on the canvas, fills the data grid and repaints through its DataModified event.
 * Presets can be loaded into the clone in place or saved from it. OK closes the dialog with
 * DialogResult.OK so the caller can read selectedEnergyProfile.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace DrataTix.RasterImageEnergyProfileEditor
{
    /// <summary>
    /// 图像灰度-能量曲线编辑窗体：在画板上拖动曲线，可从预设打开或保存为预设；确定后
    /// selectedEnergyProfile 为编辑后的曲线。
    /// </summary>
    public class PixelEnergyProfileEditor : Office2007Form
    {
        public IEnergyProfileObject selectedEnergyProfile;

        private int[] usedGrayLevels;
        private float minimumY;
        private float maximumY;
        private string axisYName;
        private PictureBox pictureBoxBackground;
        private PictureBox pictureBoxCanvas;
        private DataGridViewX dataGridView;
        private ButtonX buttonOpen;
        private ButtonX buttonSave;
        private ButtonX buttonOK;
        private ButtonX buttonCancel;

        /// <param name="energyProfile">要编辑的曲线，编辑的是它的副本</param>
        /// <param name="usedGrayLevels">图像中出现的灰度</param>
        /// <param name="initVoltage">纵轴起点</param>
        /// <param name="finalVoltage">纵轴终点</param>
        /// <param name="maxAdjust">能量最大调整百分比</param>
        /// <param name="label">纵轴名称</param>
        public PixelEnergyProfileEditor(IEnergyProfileObject energyProfile, int[] usedGrayLevels, float initVoltage, float finalVoltage, float maxAdjust, string label)
        {
            this.usedGrayLevels = usedGrayLevels;
            this.minimumY = initVoltage;
            this.maximumY = finalVoltage;
            this.axisYName = label;
            // Cloning keeps edits away from the caller's profile until it reads
            // selectedEnergyProfile after OK; on Cancel the clone is simply left unused.
            selectedEnergyProfile = energyProfile.Clone();
            InitializeComponent();
            // The Y axis is cut into ten units, so a range of 0 to 100 gives a unit length of 10;
            // the X axis is always gray 0 to 255.
            float unitLengthY = (finalVoltage - initVoltage) / 10f;
            selectedEnergyProfile.SetBackground(pictureBoxBackground, pictureBoxCanvas, usedGrayLevels, 0, 255, minimumY, maximumY, unitLengthY, "Gray", axisYName);
            selectedEnergyProfile.FillDataGrid(dataGridView, false);
            // Any data change in the profile forces a canvas repaint, which calls Draw again
            // through the Paint handler.
            selectedEnergyProfile.DataModified += delegate { pictureBoxCanvas.Invalidate(); };
        }

        private void InitializeComponent()
        {
            pictureBoxBackground = new PictureBox();
            pictureBoxCanvas = new PictureBox();
            dataGridView = new DataGridViewX();
            buttonOpen = new ButtonX();
            buttonSave = new ButtonX();
            buttonOK = new ButtonX();
            buttonCancel = new ButtonX();

            pictureBoxBackground.Location = new Point(10, 10);
            pictureBoxBackground.Size = new Size(420, 340);
            pictureBoxCanvas.Location = new Point(50, 10);
            pictureBoxCanvas.Size = new Size(350, 280);
            pictureBoxCanvas.BackColor = Color.White;
            pictureBoxCanvas.Paint += (s, e) => selectedEnergyProfile.Draw(e.Graphics, pictureBoxCanvas);
            pictureBoxCanvas.MouseDown += (s, e) => selectedEnergyProfile.DrawPadMouseDown(pictureBoxCanvas, e, pictureBoxCanvas.PointToScreen(e.Location));
            pictureBoxCanvas.MouseMove += (s, e) => selectedEnergyProfile.DrawPadMouseMove(pictureBoxCanvas, e);
            pictureBoxCanvas.MouseUp += (s, e) => selectedEnergyProfile.DrawPadMouseUp(pictureBoxCanvas, e);
            pictureBoxBackground.Controls.Add(pictureBoxCanvas);

            dataGridView.Location = new Point(440, 10);
            dataGridView.Size = new Size(260, 340);

            buttonOpen.Text = "Open preset";
            buttonOpen.Location = new Point(10, 360);
            buttonOpen.Size = new Size(100, 26);
            buttonOpen.Click += buttonOpen_Click;
            buttonSave.Text = "Save preset";
            buttonSave.Location = new Point(120, 360);
            buttonSave.Size = new Size(100, 26);
            buttonSave.Click += buttonSave_Click;
            buttonOK.Text = "OK";
            buttonOK.Location = new Point(520, 360);
            buttonOK.Size = new Size(80, 26);
            buttonOK.DialogResult = DialogResult.OK;
            buttonCancel.Text = "Cancel";
            buttonCancel.Location = new Point(620, 360);
            buttonCancel.Size = new Size(80, 26);
            buttonCancel.DialogResult = DialogResult.Cancel;

            ClientSize = new Size(710, 396);
            Controls.AddRange(new Control[] { pictureBoxBackground, dataGridView, buttonOpen, buttonSave, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Gray - energy";
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            using (PresetsDialog dialog = new PresetsDialog(DialogState.OpenDialog))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK && dialog.SelectedEnergyProfile != null)
                {
                    // Copy fills the existing clone instead of replacing the field, so the
                    // DataModified subscription made in the constructor still holds; the grid is
                    // refilled and the canvas repainted here by hand.
                    selectedEnergyProfile.Copy(dialog.SelectedEnergyProfile);
                    selectedEnergyProfile.FillDataGrid(dataGridView, false);
                    pictureBoxCanvas.Invalidate();
                }
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            using (PresetsDialog dialog = new PresetsDialog(DialogState.SaveDialog))
            {
                dialog.SetEnergyProfileObject(selectedEnergyProfile);
                // The save dialog's result is not checked, and nothing in this form changes after
                // saving.
                dialog.ShowDialog(this);
            }
        }
    }
}
