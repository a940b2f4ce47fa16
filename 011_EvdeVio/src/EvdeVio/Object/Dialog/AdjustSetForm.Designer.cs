using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace EvdeVio.Object.Dialog
{
    public partial class AdjustSetForm : Office2007Form
    {
        private ButtonX buttonX5;
        private ButtonX buttonX1;
        private ButtonX buttonX_GetBaseModel;
        private ButtonX buttonX_Open;
        private ButtonX buttonX_Save;
        private ButtonX button_ReadPara;
        private ButtonX button_Restore;
        private CheckBoxX checkBoxXUseFile;

        private static T Placed<T>(T control, string strName, string strText, int x, int y, int nWidth) where T : Control
        {
            control.Name = strName;
            control.Text = strText;
            control.Location = new Point(x, y);
            control.Size = new Size(nWidth, control is ButtonX ? 26 : 22);
            return control;
        }

        private ButtonItem Item(ButtonItem item, string strName, string strText, Image image, EventHandler click)
        {
            item.Name = strName;
            item.Text = strText;
            item.Image = image;
            item.Click += click;
            return item;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.errorProvider1 = new ErrorProvider(this.components);
            this.panelEx1 = new PanelEx();
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Dock = DockStyle.Fill;

            // region, spacing, angle, offsets and orientation
            this.groupPanel4 = Placed(new GroupPanel(), "groupPanel4", "Region", 8, 8, 300);
            this.groupPanel4.Height = 230;
            this.labelX_RegionSize = Placed(new LabelX(), "labelX_RegionSize", "Region size", 8, 8, 100);
            this.comboBoxEx_RegionSize = Placed(new ComboBox(), "comboBoxEx_RegionSize", "", 112, 8, 100);
            this.comboBoxEx_RegionSize.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxEx_RegionSize.SelectedIndexChanged += new EventHandler(this.comboBoxEx_RegionSize_SelectedIndexChanged);
            this.labelX5_Unitmm = Placed(new LabelX(), "labelX5_Unitmm", "mm", 216, 8, 40);
            this.labelX2 = Placed(new LabelX(), "labelX2", "Mark area", 8, 36, 100);
            this.textBoxX_MarkSpace = Placed(new TextBoxX(), "textBoxX_MarkSpace", "100", 112, 36, 100);
            this.textBoxX_MarkSpace.TextChanged += new EventHandler(this.textBoxX_MarkSpace_TextChanged);
            this.textBoxX_MarkSpace.KeyPress += new KeyPressEventHandler(this.textBoxX_MarkSpace_KeyPress);
            this.labelX3 = Placed(new LabelX(), "labelX3", "mm", 216, 36, 40);
            this.labelX4 = Placed(new LabelX(), "labelX4", "Rotate angle", 8, 64, 100);
            this.textBoxX_RotateAngle = Placed(new TextBoxX(), "textBoxX_RotateAngle", "0", 112, 64, 100);
            this.textBoxX_RotateAngle.TextChanged += new EventHandler(this.textBoxX_RotateAngle_TextChanged);
            this.textBoxX_RotateAngle.KeyPress += new KeyPressEventHandler(this.textBoxX_RotateAngle_KeyPress);
            this.labelX9 = Placed(new LabelX(), "labelX9", "°", 216, 64, 40);
            this.labelX5 = Placed(new LabelX(), "labelX5", "Offset X", 8, 92, 100);
            this.textBoxX_OffsetX = Placed(new TextBoxX(), "textBoxX_OffsetX", "0", 112, 92, 100);
            this.textBoxX_OffsetX.TextChanged += new EventHandler(this.textBoxX_OffsetX_TextChanged);
            this.textBoxX_OffsetX.KeyPress += new KeyPressEventHandler(this.textBoxX_OffsetX_KeyPress);
            this.labelX6 = Placed(new LabelX(), "labelX6", "mm", 216, 92, 40);
            this.labelX7 = Placed(new LabelX(), "labelX7", "Offset Y", 8, 120, 100);
            this.textBoxX_OffsetY = Placed(new TextBoxX(), "textBoxX_OffsetY", "0", 112, 120, 100);
            this.textBoxX_OffsetY.TextChanged += new EventHandler(this.textBoxX_OffsetY_TextChanged);
            this.textBoxX_OffsetY.KeyPress += new KeyPressEventHandler(this.textBoxX_OffsetY_KeyPress);
            this.labelX8 = Placed(new LabelX(), "labelX8", "mm", 216, 120, 40);
            // the eight axis orientations, offered as the orientation button's drop-down
            this.itemContainer1 = new ItemContainer();
            this.buttonItem1 = Item(new ButtonItem(), "buttonItem1", "X+ Y+", OblaTia.Properties.Resources.xy1, this.buttonItem1_Click);
            this.buttonItem2 = Item(new ButtonItem(), "buttonItem2", "X+ Y-", OblaTia.Properties.Resources.xy2, this.buttonItem2_Click);
            this.buttonItem3 = Item(new ButtonItem(), "buttonItem3", "X- Y+", OblaTia.Properties.Resources.xy3, this.buttonItem3_Click);
            this.buttonItem4 = Item(new ButtonItem(), "buttonItem4", "X- Y-", OblaTia.Properties.Resources.xy4, this.buttonItem4_Click);
            this.buttonItem5 = Item(new ButtonItem(), "buttonItem5", "Y+ X+", OblaTia.Properties.Resources.xy5, this.buttonItem5_Click);
            this.buttonItem6 = Item(new ButtonItem(), "buttonItem6", "Y+ X-", OblaTia.Properties.Resources.xy6, this.buttonItem6_Click);
            this.buttonItem7 = Item(new ButtonItem(), "buttonItem7", "Y- X+", OblaTia.Properties.Resources.xy7, this.buttonItem7_Click);
            this.buttonItem8 = Item(new ButtonItem(), "buttonItem8", "Y- X-", OblaTia.Properties.Resources.xy8, this.buttonItem8_Click);
            this.itemContainer1.SubItems.AddRange(new BaseItem[] { this.buttonItem1, this.buttonItem2, this.buttonItem3, this.buttonItem4, this.buttonItem5, this.buttonItem6, this.buttonItem7, this.buttonItem8 });
            this.buttonX_PositionXY = Placed(new ButtonX(), "buttonX_PositionXY", "Orientation", 8, 152, 100);
            this.buttonX_PositionXY.SubItems.Add(this.itemContainer1);
            this.buttonX5 = Placed(new ButtonX(), "buttonX5", "Lock", 112, 152, 100);
            this.buttonX5.Click += new EventHandler(this.buttonX5_Click);
            this.groupPanel4.Controls.AddRange(new Control[] { this.labelX_RegionSize, this.comboBoxEx_RegionSize, this.labelX5_Unitmm, this.labelX2, this.textBoxX_MarkSpace, this.labelX3,
                this.labelX4, this.textBoxX_RotateAngle, this.labelX9, this.labelX5, this.textBoxX_OffsetX, this.labelX6, this.labelX7, this.textBoxX_OffsetY, this.labelX8, this.buttonX_PositionXY, this.buttonX5 });

            // correction levels: one grid column a level, one row a parameter
            this.groupPanel3 = Placed(new GroupPanel(), "groupPanel3", "Levels", 316, 8, 460);
            this.groupPanel3.Height = 420;
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column1.HeaderText = "L1";
            this.Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewX1 = Placed(new DataGridViewX(), "dataGridViewX1", "", 8, 8, 440);
            this.dataGridViewX1.Height = 360;
            this.dataGridViewX1.Columns.Add(this.Column1);
            this.dataGridViewX1.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridViewX1_CellValueChanged);
            this.dataGridViewX1.KeyPress += new KeyPressEventHandler(this.dataGridViewX1_KeyPress);
            this.buttonX_AddGrade = Placed(new ButtonX(), "buttonX_AddGrade", "Add level", 8, 376, 90);
            this.buttonX_AddGrade.Click += new EventHandler(this.buttonX_AddGrade_Click);
            this.buttonX_DeleteGrade = Placed(new ButtonX(), "buttonX_DeleteGrade", "Delete level", 104, 376, 90);
            this.buttonX_DeleteGrade.Click += new EventHandler(this.buttonX_DeleteGrade_Click);
            this.checkBoxX1 = Placed(new CheckBoxX(), "checkBoxX1", "Mark all levels", 200, 378, 140);
            this.checkBoxX1.CheckedChanged += new EventHandler(this.checkBoxX1_CheckedChanged);
            this.groupPanel3.Controls.AddRange(new Control[] { this.dataGridViewX1, this.buttonX_AddGrade, this.buttonX_DeleteGrade, this.checkBoxX1 });

            // files and the card's table
            this.groupPanel2 = Placed(new GroupPanel(), "groupPanel2", "File", 8, 246, 300);
            this.groupPanel2.Height = 182;
            this.buttonImportFile = Placed(new ButtonX(), "buttonImportFile", "Import crt", 8, 8, 135);
            this.buttonImportFile.Click += new EventHandler(this.buttonImportFile_Click);
            this.buttonExportFile = Placed(new ButtonX(), "buttonExportFile", "Export crt", 150, 8, 135);
            this.buttonExportFile.Click += new EventHandler(this.buttonExportFile_Click);
            this.buttonX_Open = Placed(new ButtonX(), "buttonX_Open", "Open parameters", 8, 40, 135);
            this.buttonX_Open.Click += new EventHandler(this.buttonX_Open_Click);
            this.buttonX_Save = Placed(new ButtonX(), "buttonX_Save", "Save parameters", 150, 40, 135);
            this.buttonX_Save.Click += new EventHandler(this.buttonX_Save_Click);
            this.button_ReadPara = Placed(new ButtonX(), "button_ReadPara", "Read from card", 8, 72, 135);
            this.button_ReadPara.Click += new EventHandler(this.button_ReadPara_Click);
            this.button_Restore = Placed(new ButtonX(), "button_Restore", "Restore default", 150, 72, 135);
            this.button_Restore.Click += new EventHandler(this.button_Restore_Click);
            this.buttonX_GetBaseModel = Placed(new ButtonX(), "buttonX_GetBaseModel", "Save as base", 8, 104, 135);
            this.buttonX_GetBaseModel.Click += new EventHandler(this.buttonX_GetBaseModel_Click);
            this.buttonX1 = Placed(new ButtonX(), "buttonX1", "Solidify base area", 150, 104, 135);
            this.buttonX1.Click += new EventHandler(this.buttonX1_Click);
            this.checkBoxXUseFile = Placed(new CheckBoxX(), "checkBoxXUseFile", "Use file", 8, 138, 135);
            this.checkBoxXUseFile.CheckedChanged += new EventHandler(this.checkBoxXUseFile_CheckedChanged);
            this.groupPanel2.Controls.AddRange(new Control[] { this.buttonImportFile, this.buttonExportFile, this.buttonX_Open, this.buttonX_Save, this.button_ReadPara, this.button_Restore, this.buttonX_GetBaseModel, this.buttonX1, this.checkBoxXUseFile });

            // mark style drop-down, mark, stop, apply, close and the transfer progress
            this.galleryContainer1 = new GalleryContainer();
            this.buttonItem_Style1 = Item(new ButtonItem(), "buttonItem_Style1", "Style 1", null, this.buttonItem_Style1_Click);
            this.buttonItem_Style2 = Item(new ButtonItem(), "buttonItem_Style2", "Style 2", null, this.buttonItem_Style2_Click);
            this.buttonItem_Style3 = Item(new ButtonItem(), "buttonItem_Style3", "Style 3", null, this.buttonItem_Style3_Click);
            this.galleryContainer1.SubItems.AddRange(new BaseItem[] { this.buttonItem_Style1, this.buttonItem_Style2, this.buttonItem_Style3 });
            this.buttonX3 = Placed(new ButtonX(), "buttonX3", "Mark style", 8, 440, 90);
            this.buttonX3.SubItems.Add(this.galleryContainer1);
            this.buttonX_Mark = Placed(new ButtonX(), "buttonX_Mark", "Mark", 104, 440, 90);
            this.buttonX_Mark.Click += new EventHandler(this.buttonX_Mark_Click);
            this.button_StopMark = Placed(new ButtonX(), "button_StopMark", "Stop", 200, 440, 90);
            this.button_StopMark.Click += new EventHandler(this.button_StopMark_Click);
            this.progressBarX1 = Placed(new ProgressBarX(), "progressBarX1", "", 300, 442, 280);
            this.buttonX_Apply = Placed(new ButtonX(), "buttonX_Apply", "Apply", 590, 440, 90);
            this.buttonX_Apply.Click += new EventHandler(this.buttonX_Apply_Click);
            this.buttonXCancel = Placed(new ButtonX(), "buttonXCancel", "Close", 686, 440, 90);
            this.buttonXCancel.Click += new EventHandler(this.buttonXCancel_Click);

            this.panelEx1.Controls.AddRange(new Control[] { this.groupPanel4, this.groupPanel3, this.groupPanel2, this.buttonX3, this.buttonX_Mark, this.button_StopMark, this.progressBarX1, this.buttonX_Apply, this.buttonXCancel });
            this.Controls.Add(this.panelEx1);
            this.Name = "AdjustSetForm";
            this.Text = "Galvo calibration";
            this.ClientSize = new Size(784, 476);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.AdjustSetForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.AdjustSetForm_FormClosing);
        }
    }
}
