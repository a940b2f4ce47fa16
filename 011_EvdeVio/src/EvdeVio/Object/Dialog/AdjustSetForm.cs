/*
 * Edits a list of parameter sets shown in a grid, with one column per set (headed L1, L2, …) and
 * one row for each of 13 parameters, and keeps m_adjustList in the same order as the columns. On
 * load, the sets come from m_adjustList as it stands after Open_Carlibate_Xml when AdjustForm.json
 * exists, or from a single default set otherwise; UpLoad is then called. Adding a set clones the
 * last column with a box size 10 lower, deleting removes the current column and renumbers the
 * later sets, and cell edits are validated and written back into the list, with box sizes required
 * to fall strictly from left to right. m_bUserChange is the shared guard: while it is true, the
 * cell-change handler ignores grid writes made by the code itself. A lock toggle moves editing
 * between the region and offset fields and the grid, and the position items pick a PositionEnum
 * value.
 */
namespace EvdeVio.Object.Dialog
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using OblaTia;
    using HM_CSComm;
    using CalvaLio;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public partial class AdjustSetForm : Office2007Form
    {
        /// <summary>
        /// Orientation chosen from the position items; each item's click handler stores one of
        /// these values in m_positionStyle and shows that item's image on buttonX_PositionXY.
        /// </summary>
        private enum PositionEnum
        {
            X_P_Y_P = 0,
            X_P_Y_N = 1,
            X_N_Y_P = 2,
            X_N_Y_N = 3,
            Y_P_X_P = 4,
            Y_P_X_N = 5,
            Y_N_X_P = 6,
            Y_N_X_N = 7
        }

        /// <summary>
        /// Number of parameter rows in the grid and of strings held for one set in
        /// m_CurrentGradeStrArr; Load adds exactly this many rows.
        /// </summary>
        private readonly int m_adjustParaTotalNumbers = 13;
        private bool m_bApplicationEnable = false;
        /// <summary>
        /// While true, the region, spacing, angle, offset and position controls stay disabled and
        /// the grid and level buttons stay enabled; processLockState applies whichever state is
        /// current.
        /// </summary>
        private bool m_lockFlag = true;
        private int m_currentGrade = 0;
        /// <summary>
        /// Count of level columns in the grid, starting at one for the column already present;
        /// Columns[m_TotaladjustGrade - 1] is treated as the last column when cloning it or reading
        /// its box size.
        /// </summary>
        private int m_TotaladjustGrade = 1;
        private int m_recycleTimes = 0;
        /// <summary>
        /// One entry per grid column, in column order: index i holds the set whose m_GradeNum is i
        /// + 1. Edits look entries up by that index or number, and deletes look them up by number,
        /// so list order and column order must stay in step.
        /// </summary>
        private List<AdjustParameterStruct> m_adjustList = new List<AdjustParameterStruct>();
        /// <summary>
        /// Scratch text for one column, filled in row order (box size, X and Y scale as percent,
        /// the six shape values, then the four ratios as percent) before it is copied into the
        /// cells.
        /// </summary>
        private string[] m_CurrentGradeStrArr = new string[13];
        /// <summary>
        /// Row header texts; the array holds 14 entries, of which Load uses the first 13.
        /// </summary>
        private string[] m_paraNameArr;
        private string strCaliPath = (AppDomain.CurrentDomain.BaseDirectory + "Default.crt");
        private string strCaliApply = (AppDomain.CurrentDomain.BaseDirectory + "Calibrate.crt");
        private PositionEnum m_positionStyle = PositionEnum.X_P_Y_P;
        private IContainer components = null;
        private PanelEx panelEx1;
        private ErrorProvider errorProvider1;
        private GroupPanel groupPanel2;
        private ButtonX buttonExportFile;
        private ButtonX buttonImportFile;
        private ButtonX buttonX3;
        private DataGridViewTextBoxColumn Column1;
        private TextBoxX textBoxX_OffsetX;
        private GroupPanel groupPanel3;
        private ButtonX buttonX_DeleteGrade;
        private ButtonX buttonX_AddGrade;
        private GroupPanel groupPanel4;
        private ComboBox comboBoxEx_RegionSize;
        private TextBoxX textBoxX_MarkSpace;
        private TextBoxX textBoxX_RotateAngle;
        private TextBoxX textBoxX_OffsetY;
        private LabelX labelX2;
        private LabelX labelX3;
        private LabelX labelX5_Unitmm;
        private LabelX labelX_RegionSize;
        private LabelX labelX4;
        private LabelX labelX9;
        private LabelX labelX5;
        private LabelX labelX6;
        private LabelX labelX7;
        private LabelX labelX8;
        private ButtonX buttonX_Mark;
        private ButtonX buttonXCancel;
        private ButtonX buttonX_Apply;
        private ButtonX buttonX_PositionXY;
        private CheckBoxX checkBoxX1;
        private HM_CSComm.clsDeviceManager m_clsDeviceManager = new HM_CSComm.clsDeviceManager();
        private bool bOutPutFlag = false;
        private DataGridViewX dataGridViewX1;
        private ItemContainer itemContainer1;
        private ButtonItem buttonItem1;
        private ButtonItem buttonItem2;
        private ButtonItem buttonItem3;
        private ButtonItem buttonItem4;
        private ButtonItem buttonItem5;
        private ButtonItem buttonItem6;
        private ButtonItem buttonItem7;
        private ButtonItem buttonItem8;
        private GalleryContainer galleryContainer1;
        private ButtonItem buttonItem_Style1;
        private ButtonItem buttonItem_Style2;
        private ButtonItem buttonItem_Style3;
        private int nCalibrationAreaIndex = -1;
        private double dRegionSize = 0.0;
        /// <summary>
        /// Parsed from textBoxX_MarkSpace when no saved file exists; the edit handler truncates it
        /// to int and uses it as the exclusive upper limit for the first column's box size.
        /// </summary>
        private double dMarkArea = 0.0;
        private double dSpinAngle = 0.0;
        private double dX_Offset = 0.0;
        private double dY_Offset = 0.0;
        private float m_RegionSize1 = 128f;
        private float m_RegionSize2 = 128f;
        private float m_OffsetX1 = 0f;
        private float m_OffsetX2 = 0f;
        private float m_OffsetY1 = 0f;
        private float m_OffsetY2 = 0f;
        /// <summary>
        /// Guard for dataGridViewX1_CellValueChanged: while it is true, cell writes are neither
        /// validated nor stored. Code that fills cells sets it to true first and back to false
        /// afterwards, and Load clears it once the grid is filled.
        /// </summary>
        private bool m_bUserChange = true;
        private string m_stFileLoad = null;
        public OblaTia.Interface.I_UI_CarlibateTableForm Father = null;
        private int SendStatue = 0;
        private int m_nMarkStyle = 1;
        private ProgressBarX progressBarX1;
        private bool m_bDownLoadEnd = false;
        private int m_nUploadStatue = 0;
        private bool m_bUpload = false;
        private ButtonX button_StopMark;

        public AdjustSetForm()
        {
            this.InitializeComponent();
            // Region sizes offered in the combo box; Load's default branch selects index 3, which
            // is "256".
            this.comboBoxEx_RegionSize.Items.Add("64");
            this.comboBoxEx_RegionSize.Items.Add("128");
            this.comboBoxEx_RegionSize.Items.Add("192");
            this.comboBoxEx_RegionSize.Items.Add("256");
            this.comboBoxEx_RegionSize.Items.Add("320");
            this.comboBoxEx_RegionSize.Items.Add("448");
            this.comboBoxEx_RegionSize.Items.Add("512");
            this.comboBoxEx_RegionSize.Items.Add("640");
            this.comboBoxEx_RegionSize.Items.Add("768");
            this.comboBoxEx_RegionSize.Items.Add("832");
            this.comboBoxEx_RegionSize.Items.Add("960");
            this.comboBoxEx_RegionSize.Items.Add("1024");
            this.comboBoxEx_RegionSize.Items.Add("1280");
            this.comboBoxEx_RegionSize.Items.Add("1536");
            this.comboBoxEx_RegionSize.Items.Add("2048");

         
            this.dataGridViewX1.RowHeadersWidth = 150;
            this.m_paraNameArr = new string[] { 
                DialogResource.BoxSize, DialogResource.Scale_X, DialogResource.Scale_Y, DialogResource.ConcaveConvex_X, DialogResource.ConcaveConvex_Y, DialogResource.Trapezoidal_X, DialogResource.Trapezoidal_Y, DialogResource.Parallel_X, DialogResource.Parallel_Y, DialogResource.PositiveRatio_X, 
                DialogResource.NegtiveRatio_X, DialogResource.PositiveRatio_Y, DialogResource.NegtiveRatio_Y, ""
             };
        }

        /// <summary>
        /// Replaces the clsDeviceManager created with the form, so the form uses the caller's
        /// instance from then on.
        /// </summary>
        public void SetDeviceManager(clsDeviceManager pclsDeviceManager)
        {
            m_clsDeviceManager = pclsDeviceManager;

        }

        /// <summary>
        /// Switches which group of controls can be edited. With m_lockFlag set, only the grid, the
        /// level buttons and checkBoxX1 are enabled; with it cleared, only the region, spacing,
        /// angle, offset and position controls are. The two groups are never enabled together.
        /// </summary>
        private void processLockState()
        {
            if (this.m_lockFlag)
            {
                this.comboBoxEx_RegionSize.Enabled = false;
                this.textBoxX_MarkSpace.Enabled = false;
                this.textBoxX_RotateAngle.Enabled = false;
                this.textBoxX_OffsetX.Enabled = false;
                this.textBoxX_OffsetY.Enabled = false;
                this.buttonX_PositionXY.Enabled = false;
                this.dataGridViewX1.Enabled = true;
                this.buttonX_AddGrade.Enabled = true;
                this.buttonX_DeleteGrade.Enabled = true;
                this.checkBoxX1.Enabled = true;
            }
            else
            {
                this.comboBoxEx_RegionSize.Enabled = true;
                this.textBoxX_MarkSpace.Enabled = true;
                this.textBoxX_RotateAngle.Enabled = true;
                this.textBoxX_OffsetX.Enabled = true;
                this.textBoxX_OffsetY.Enabled = true;
                this.buttonX_PositionXY.Enabled = true;
                this.dataGridViewX1.Enabled = false;
                this.buttonX_AddGrade.Enabled = false;
                this.buttonX_DeleteGrade.Enabled = false;
                this.checkBoxX1.Enabled = false;
            }
        }

        /// <summary>
        /// Flips m_lockFlag and reapplies the enabled states, so each click hands editing to the
        /// other group of controls.
        /// </summary>
        private void buttonX5_Click(object sender, EventArgs e)
        {
            if (this.m_lockFlag)
            {
                this.m_lockFlag = false;
                this.processLockState();
            }
            else
            {
                this.m_lockFlag = true;
                this.processLockState();
            }
        }

        /// <summary>
        /// Builds the 13 parameter rows, fills one column per set, and then calls UpLoad. Any
        /// exception on the way, such as a text box that double.Parse cannot read, is shown in a
        /// message box, and the remaining steps, including UpLoad, are skipped.
        /// </summary>
        private void AdjustSetForm_Load(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < this.m_adjustParaTotalNumbers; i++)
                {
                    this.dataGridViewX1.Rows.Add();
                    // Row headers come from m_paraNameArr in the same order in which cell values
                    // are written below.
                    this.dataGridViewX1.Rows[i].HeaderCell.Value = this.m_paraNameArr[i];
                }
                // Whether AdjustForm.json exists in the application's base directory decides
                // between the stored sets and a single default set; only the file's existence is
                // checked here.
                string path = AppDomain.CurrentDomain.BaseDirectory + @"AdjustForm.json";
                if (File.Exists(path))
                {
                    this.Open_Carlibate_Xml();
                    // Adds Count - 1 columns because the grid already holds one; with three stored
                    // sets, two clones are added, headed L2 and L3.
                    for (int j = 0; j < (this.m_adjustList.Count - 1); j++)
                    {
                        DataGridViewColumn column = (DataGridViewColumn)this.dataGridViewX1.Columns[this.m_TotaladjustGrade - 1].Clone();
                        column.SortMode = DataGridViewColumnSortMode.NotSortable;
                        column.HeaderText = "L" + (this.dataGridViewX1.Columns.Count + 1).ToString();
                        int index = this.dataGridViewX1.Columns.Add(column);
                        this.m_TotaladjustGrade++;
                    }
                    for (int k = 0; k < this.m_adjustList.Count; k++)
                    {
                        AdjustParameterStruct storedGrade = this.m_adjustList[k];
                        // Scale and ratio values are kept as fractions and shown as percentages,
                        // so a stored 1 is displayed as 100; box size and the other parameters are
                        // shown unchanged.
                        this.m_CurrentGradeStrArr[0] = storedGrade.m_boxArea.ToString();
                        this.m_CurrentGradeStrArr[1] = (storedGrade.m_ScalsX * 100f).ToString();
                        this.m_CurrentGradeStrArr[2] = (storedGrade.m_ScalsY * 100f).ToString();
                        this.m_CurrentGradeStrArr[3] = storedGrade.m_ConcaveX.ToString();
                        this.m_CurrentGradeStrArr[4] = storedGrade.m_ConcaveY.ToString();
                        this.m_CurrentGradeStrArr[5] = storedGrade.m_trapeziumX.ToString();
                        this.m_CurrentGradeStrArr[6] = storedGrade.m_trapeziumY.ToString();
                        this.m_CurrentGradeStrArr[7] = storedGrade.m_polarX.ToString();
                        this.m_CurrentGradeStrArr[8] = storedGrade.m_polarY.ToString();
                        this.m_CurrentGradeStrArr[9] = (storedGrade.m_PositiveScaleX * 100f).ToString();
                        this.m_CurrentGradeStrArr[10] = (storedGrade.m_NegativeScaleX * 100f).ToString();
                        this.m_CurrentGradeStrArr[11] = (storedGrade.m_PositiveScaleY * 100f).ToString();
                        this.m_CurrentGradeStrArr[12] = (storedGrade.m_NegativeScaleY * 100f).ToString();

                        // Raising the guard keeps the cell-change handler from treating these
                        // writes as user edits.
                        this.m_bUserChange = true;
                        int rowCount = this.dataGridViewX1.Rows.Count - 1;
                        // Every grid row except the last is filled from the matching index of
                        // m_CurrentGradeStrArr, and column k receives set k.
                        for (int m = 0; m < rowCount; m++)
                        {
                            this.dataGridViewX1.Rows[m].Cells[k].Value = this.m_CurrentGradeStrArr[m];
                        }
                        this.m_bUserChange = false;
                        this.Refresh();
                    }
                }
                else
                {
                    // No saved file: one default set with box size 100, all scales and ratios 1
                    // (shown as 100) and the other parameters 0. m_bUserChange is initialised to
                    // true, so the cell writes below are not validated.
                    AdjustParameterStruct defaultGrade = new AdjustParameterStruct();
                    defaultGrade.m_GradeNum = 1;
                    defaultGrade.m_boxArea = 100f;
                    defaultGrade.m_ConcaveX = 0f;
                    defaultGrade.m_ConcaveY = 0f;
                    defaultGrade.m_NegativeScaleX = 1f;
                    defaultGrade.m_NegativeScaleY = 1f;
                    defaultGrade.m_polarX = 0f;
                    defaultGrade.m_polarY = 0f;
                    defaultGrade.m_ScalsX = 1f;
                    defaultGrade.m_ScalsY = 1f;
                    defaultGrade.m_trapeziumX = 0f;
                    defaultGrade.m_trapeziumY = 0f;
                    defaultGrade.m_PositiveScaleX = 1f;
                    defaultGrade.m_PositiveScaleY = 1f;
                    this.m_adjustList.Add(defaultGrade);
                    this.m_CurrentGradeStrArr[0] = defaultGrade.m_boxArea.ToString();
                    this.m_CurrentGradeStrArr[1] = (defaultGrade.m_ScalsX * 100f).ToString();
                    this.m_CurrentGradeStrArr[2] = (defaultGrade.m_ScalsY * 100f).ToString();
                    this.m_CurrentGradeStrArr[3] = defaultGrade.m_ConcaveX.ToString();
                    this.m_CurrentGradeStrArr[4] = defaultGrade.m_ConcaveY.ToString();
                    this.m_CurrentGradeStrArr[5] = defaultGrade.m_trapeziumX.ToString();
                    this.m_CurrentGradeStrArr[6] = defaultGrade.m_trapeziumY.ToString();
                    this.m_CurrentGradeStrArr[7] = defaultGrade.m_polarX.ToString();
                    this.m_CurrentGradeStrArr[8] = defaultGrade.m_polarY.ToString();
                    this.m_CurrentGradeStrArr[9] = (defaultGrade.m_PositiveScaleX * 100f).ToString();
                    this.m_CurrentGradeStrArr[10] = (defaultGrade.m_NegativeScaleX * 100f).ToString();
                    this.m_CurrentGradeStrArr[11] = (defaultGrade.m_PositiveScaleY * 100f).ToString();
                    this.m_CurrentGradeStrArr[12] = (defaultGrade.m_NegativeScaleY * 100f).ToString();
                    int rowCount = this.dataGridViewX1.Rows.Count - 1;
                    for (int n = 0; n < rowCount; n++)
                    {
                        this.dataGridViewX1.Rows[n].Cells[0].Value = this.m_CurrentGradeStrArr[n];
                    }
                    // Index 3 selects "256". The combo box's text and the four text boxes are then
                    // parsed into the double fields, and text that double.Parse rejects throws and
                    // jumps to the catch.
                    this.comboBoxEx_RegionSize.SelectedIndex = 3;
                    this.nCalibrationAreaIndex = this.comboBoxEx_RegionSize.SelectedIndex;
                    this.dRegionSize = double.Parse(this.comboBoxEx_RegionSize.Text);
                    this.dMarkArea = double.Parse(this.textBoxX_MarkSpace.Text);
                    this.dSpinAngle = double.Parse(this.textBoxX_RotateAngle.Text);
                    this.dX_Offset = double.Parse(this.textBoxX_OffsetX.Text);
                    this.dY_Offset = double.Parse(this.textBoxX_OffsetY.Text);
                }

                this.CenterToScreen();
                // From here on, cell edits are validated and stored by the cell-change handler.
                m_bUserChange = false;
                UpLoad();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Appends a level column cloned from the last one, with default parameters and a box size
        /// 10 below the last level, and records it in m_adjustList as a new set numbered after the
        /// existing ones.
        /// </summary>
        private void buttonX_AddGrade_Click(object sender, EventArgs e)
        {
            try
            {
                // Set before any cell is touched, so the new column's values bypass the edit
                // handler.
                this.m_bUserChange = true;
                AdjustParameterStruct item = new AdjustParameterStruct();
                item.m_GradeNum = 1;
                item.m_boxArea = 100f;
                item.m_ConcaveX = 0f;
                item.m_ConcaveY = 0f;
                item.m_NegativeScaleX = 1f;
                item.m_NegativeScaleY = 1f;
                item.m_polarX = 0f;
                item.m_polarY = 0f;
                item.m_ScalsX = 1f;
                item.m_ScalsY = 1f;
                item.m_trapeziumX = 0f;
                item.m_trapeziumY = 0f;
                item.m_PositiveScaleX = 1f;
                item.m_PositiveScaleY = 1f;
                // A new level starts 10 below the box size of the current last column. A last
                // level of 100 gives 90. When the last level is 10 or less, nothing is added, and
                // later cell edits count as user changes again.
                float befortBoxArea = Convert.ToSingle(this.dataGridViewX1.Rows[0].Cells[this.m_TotaladjustGrade - 1].Value);
                if (befortBoxArea > 10)
                {
                    item.m_boxArea = befortBoxArea - 10f;
                }
                else
                {
                    this.m_bUserChange = false;
                    return;
                }
                // Cloning copies the last column's settings, and sorting is turned off so a header
                // click cannot reorder the parameter rows. The header is the new column count,
                // e.g. L4 when three columns already exist.
                DataGridViewColumn column = (DataGridViewColumn)this.dataGridViewX1.Columns[this.m_TotaladjustGrade - 1].Clone();
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.HeaderText = "L" + (this.dataGridViewX1.Columns.Count + 1).ToString();
                int index = this.dataGridViewX1.Columns.Add(column);
                this.m_TotaladjustGrade++;
                // The set number equals the new column count, so with three levels the new set
                // gets 4 and lands at list index 3, matching its column.
                item.m_GradeNum = this.m_TotaladjustGrade;
                this.m_adjustList.Add(item);
                this.m_CurrentGradeStrArr[0] = item.m_boxArea.ToString();
                this.m_CurrentGradeStrArr[1] = (item.m_ScalsX * 100f).ToString();
                this.m_CurrentGradeStrArr[2] = (item.m_ScalsY * 100f).ToString();
                this.m_CurrentGradeStrArr[3] = item.m_ConcaveX.ToString();
                this.m_CurrentGradeStrArr[4] = item.m_ConcaveY.ToString();
                this.m_CurrentGradeStrArr[5] = item.m_trapeziumX.ToString();
                this.m_CurrentGradeStrArr[6] = item.m_trapeziumY.ToString();
                this.m_CurrentGradeStrArr[7] = item.m_polarX.ToString();
                this.m_CurrentGradeStrArr[8] = item.m_polarY.ToString();
                this.m_CurrentGradeStrArr[9] = (item.m_PositiveScaleX * 100f).ToString();
                this.m_CurrentGradeStrArr[10] = (item.m_NegativeScaleX * 100f).ToString();
                this.m_CurrentGradeStrArr[11] = (item.m_PositiveScaleY * 100f).ToString();
                this.m_CurrentGradeStrArr[12] = (item.m_NegativeScaleY * 100f).ToString();
                int rowCount = this.dataGridViewX1.Rows.Count - 1;
                for (int i = 0; i < rowCount; i++)
                {
                    // Only the new last column is written; earlier columns keep their values.
                    this.dataGridViewX1.Rows[i].Cells[this.m_TotaladjustGrade - 1].Value = this.m_CurrentGradeStrArr[i];
                }
                this.Refresh();
                this.m_bUserChange = false;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Removes the column holding the current cell, together with its set, then renumbers the
        /// later sets so their numbers again run from 1 in column order. The last remaining level
        /// cannot be deleted; DialogResource._17 is shown instead.
        /// </summary>
        private void buttonX_DeleteGrade_Click(object sender, EventArgs e)
        {
            try
            {
                this.m_bUserChange = true;
                if (this.m_TotaladjustGrade > 1)
                {
                    int currentSelectGrade = 0;
                    // Set numbers are one-based column positions, so deleting in the second column
                    // targets m_GradeNum 2.
                    currentSelectGrade = this.dataGridViewX1.CurrentCell.ColumnIndex + 1;
                    this.dataGridViewX1.Columns.RemoveAt(this.dataGridViewX1.CurrentCell.ColumnIndex);
                    int count = this.m_adjustList.Count;
                    // Only the first set carrying that number is removed.
                    for (int j = 0; j < count; j++)
                    {
                        if (this.m_adjustList[j].m_GradeNum == currentSelectGrade)
                        {
                            this.m_adjustList.RemoveAt(j);
                            break;
                        }
                    }
                    // Copying to an array lets each element's m_GradeNum be decremented in place
                    // before the list is rebuilt in the same order. With sets 1, 2 and 3 and
                    // column 2 deleted, set 3 becomes 2.
                    AdjustParameterStruct[] sArray = new AdjustParameterStruct[this.m_adjustList.Count];
                    this.m_adjustList.CopyTo(sArray, 0);
                    this.m_adjustList.Clear();
                    for (int k = 0; k < sArray.Length; k++)
                    {
                        if (sArray[k].m_GradeNum > currentSelectGrade)
                        {
                            sArray[k].m_GradeNum--;
                        }
                        this.m_adjustList.Add(sArray[k]);
                    }
                    int columCount = this.dataGridViewX1.Columns.Count;
                    // Headers are rebuilt from column position, so after deleting L2 of three the
                    // remaining columns read L1 and L2.
                    for (int i = 0; i < columCount; i++)
                    {
                        this.dataGridViewX1.Columns[i].HeaderText = "L" + (i + 1).ToString();
                    }
                    this.m_TotaladjustGrade--;
                    this.Refresh();
                }
                else
                {
                    MessageBox.Show(DialogResource._17);
                }
                // Cleared whether or not a column was removed, so later user edits are handled
                // again.
                this.m_bUserChange = false;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Validates a cell change made while m_bUserChange is false and copies it into
        /// m_adjustList. The edited cell is taken from SelectedCells[0], not from the event
        /// arguments, and its column gives the one-based set number. Non-numeric text resets the
        /// cell to 0 with _18, an empty cell is restored from the list with _20, and box sizes in
        /// row 0 are range-checked before being stored.
        /// </summary>
        private void dataGridViewX1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!this.m_bUserChange)
            {
                DataGridView view = (DataGridView)sender;
                if (view.SelectedCells.Count > 0)
                {
                    int currentSelectGrade = view.SelectedCells[0].ColumnIndex + 1;
                    int row = view.SelectedCells[0].RowIndex;
                    if (view.SelectedCells[0].Value != null)
                    {
                        string message = (view.SelectedCells[0].Value == null) ? string.Empty : view.SelectedCells[0].Value.ToString();
                        if (!this.isNumberic(message))
                        {
                            // Writing the cell raises CellValueChanged again, and because the
                            // guard is still false, the 0 is then checked like a typed entry.
                            view.SelectedCells[0].Value = 0;
                            MessageBox.Show(DialogResource._18);
                            return;
                        }
                        // Row 0 holds box sizes, which must fall strictly from left to right.
                        if (0 == row)
                        {
                            float boxArea = (float)Convert.ToDouble(view.SelectedCells[0].Value);
                            // Truncated, so a dMarkArea of 100.9 gives a limit of 100.
                            int maxBoxArea = (int)this.dMarkArea;
                            // First column: the value must lie above the second column's value, or
                            // above 0 when it is the only column, and below the truncated limit.
                            // With a limit of 100 and a second level of 90, 95 is accepted, while
                            // 100 or 90 is refused.
                            if (0 == view.SelectedCells[0].ColumnIndex)
                            {
                                float nextBoxArea = 0;
                                if (view.Columns.Count > 1)
                                {
                                    nextBoxArea = Convert.ToSingle(view.Rows[0].Cells[1].Value);
                                }
                                // The right-hand neighbour is read as a float, as the new value
                                // is. A first level of 50.5 next to a second level of 50 is
                                // accepted, next to one of 50.7 refused.
                                if ((nextBoxArea >= boxArea) || (boxArea >= maxBoxArea))
                                {
                                    MessageBox.Show(DialogResource.OutOfNumber);
                                    // A refused entry is replaced by the stored box size of that
                                    // column's set.
                                    view.SelectedCells[0].Value = this.m_adjustList[currentSelectGrade - 1].m_boxArea.ToString();
                                }
                                else
                                {
                                    // The updated entry replaces the one at index 0, so the list
                                    // order is unchanged.
                                    AdjustParameterStruct firstGrade = this.m_adjustList[0];
                                    firstGrade.m_boxArea = boxArea;
                                    this.m_adjustList.RemoveAt(0);
                                    this.m_adjustList.Insert(0, firstGrade);
                                }
                            }
                            else
                            {
                                // Other columns: the value must lie above the next column's
                                // displayed value (0 for the last column) and below the stored box
                                // size of the set to its left. With levels 100, 90 and 80,
                                // changing the middle one to 85 passes, and changing it to 80 or
                                // 100 fails.
                                float nextBoxArea = 0;
                                if (view.Columns.Count > (view.SelectedCells[0].ColumnIndex + 1))
                                {
                                    nextBoxArea = Convert.ToSingle(view.Rows[0].Cells[view.SelectedCells[0].ColumnIndex + 1].Value);
                                }
                                if ((nextBoxArea >= boxArea) || (boxArea >= this.m_adjustList[view.SelectedCells[0].ColumnIndex - 1].m_boxArea))
                                {
                                    view.SelectedCells[0].Value = this.m_adjustList[currentSelectGrade - 1].m_boxArea.ToString();
                                    MessageBox.Show(DialogResource._19);
                                }
                                else
                                {
                                    AdjustParameterStruct editedGrade = this.m_adjustList[currentSelectGrade - 1];
                                    editedGrade.m_boxArea = boxArea;
                                    // Stored back at the set's own index, so its position in the
                                    // list is kept.
                                    this.m_adjustList[currentSelectGrade - 1] = editedGrade;
                                }
                            }
                        }
                        else
                        {
                            // Rows 1 to 12: the set carrying the column's number is found,
                            // removed, updated and reinserted at index currentSelectGrade - 1, so
                            // its position still matches its column.
                            if (this.m_adjustList.Count > 0)
                            {
                                Predicate<AdjustParameterStruct> match = delegate (AdjustParameterStruct grade)
                                {
                                    return grade.m_GradeNum == currentSelectGrade;
                                };
                                AdjustParameterStruct item = this.m_adjustList.Find(match);
                                item.m_GradeNum = currentSelectGrade;
                                AdjustParameterStruct editedGrade = item;
                                this.m_adjustList.Remove(item);
                                // Rows 1, 2 and 9 to 12 are entered as percentages and stored as
                                // fractions, so 105 becomes 1.05; the other rows are stored as
                                // typed.
                                switch (row)
                                {
                                    case 0:
                                        editedGrade.m_boxArea = Convert.ToSingle(view.SelectedCells[0].Value);
                                        break;

                                    case 1:
                                        editedGrade.m_ScalsX = Convert.ToSingle(view.SelectedCells[0].Value) / 100f;
                                        break;

                                    case 2:
                                        editedGrade.m_ScalsY = Convert.ToSingle(view.SelectedCells[0].Value) / 100f;
                                        break;

                                    case 3:
                                        editedGrade.m_ConcaveX = Convert.ToSingle(view.SelectedCells[0].Value);
                                        break;

                                    case 4:
                                        editedGrade.m_ConcaveY = Convert.ToSingle(view.SelectedCells[0].Value);
                                        break;

                                    case 5:
                                        editedGrade.m_trapeziumX = Convert.ToSingle(view.SelectedCells[0].Value);
                                        break;

                                    case 6:
                                        editedGrade.m_trapeziumY = Convert.ToSingle(view.SelectedCells[0].Value);
                                        break;

                                    case 7:
                                        editedGrade.m_polarX = Convert.ToSingle(view.SelectedCells[0].Value);
                                        break;

                                    case 8:
                                        editedGrade.m_polarY = Convert.ToSingle(view.SelectedCells[0].Value);
                                        break;

                                    case 9:
                                        editedGrade.m_PositiveScaleX = Convert.ToSingle(view.SelectedCells[0].Value) / 100f;
                                        break;

                                    case 10:
                                        editedGrade.m_NegativeScaleX = Convert.ToSingle(view.SelectedCells[0].Value) / 100f;
                                        break;

                                    case 11:
                                        editedGrade.m_PositiveScaleY = Convert.ToSingle(view.SelectedCells[0].Value) / 100f;
                                        break;

                                    case 12:
                                        editedGrade.m_NegativeScaleY = Convert.ToSingle(view.SelectedCells[0].Value) / 100f;
                                        break;
                                }
                                this.m_adjustList.Insert(currentSelectGrade - 1, editedGrade);
                            }
                        }
                    }
                    else
                    {
                        // An empty cell is not stored; the previous value is put back from the
                        // list, with the percentage rows multiplied by 100 again.
                        MessageBox.Show(DialogResource._20);
                        switch (this.dataGridViewX1.SelectedCells[0].RowIndex)
                        {
                            case 0:
                                view.SelectedCells[0].Value = this.m_adjustList[currentSelectGrade - 1].m_boxArea.ToString();
                                break;

                            case 1:
                                view.SelectedCells[0].Value = (this.m_adjustList[currentSelectGrade - 1].m_ScalsX * 100f).ToString();
                                break;

                            case 2:
                                view.SelectedCells[0].Value = (this.m_adjustList[currentSelectGrade - 1].m_ScalsY * 100f).ToString();
                                break;

                            case 3:
                                view.SelectedCells[0].Value = this.m_adjustList[currentSelectGrade - 1].m_ConcaveX.ToString();
                                break;

                            case 4:
                                view.SelectedCells[0].Value = this.m_adjustList[currentSelectGrade - 1].m_ConcaveY.ToString();
                                break;

                            case 5:
                                view.SelectedCells[0].Value = this.m_adjustList[currentSelectGrade - 1].m_trapeziumX.ToString();
                                break;

                            case 6:
                                view.SelectedCells[0].Value = this.m_adjustList[currentSelectGrade - 1].m_trapeziumY.ToString();
                                break;

                            case 7:
                                view.SelectedCells[0].Value = this.m_adjustList[currentSelectGrade - 1].m_polarX.ToString();
                                break;

                            case 8:
                                view.SelectedCells[0].Value = this.m_adjustList[currentSelectGrade - 1].m_polarY.ToString();
                                break;

                            case 9:
                                view.SelectedCells[0].Value = (this.m_adjustList[currentSelectGrade - 1].m_PositiveScaleX * 100f).ToString();
                                break;

                            case 10:
                                view.SelectedCells[0].Value = (this.m_adjustList[currentSelectGrade - 1].m_NegativeScaleX * 100f).ToString();
                                break;

                            case 11:
                                view.SelectedCells[0].Value = (this.m_adjustList[currentSelectGrade - 1].m_PositiveScaleY * 100f).ToString();
                                break;

                            case 12:
                                view.SelectedCells[0].Value = (this.m_adjustList[currentSelectGrade - 1].m_NegativeScaleY * 100f).ToString();
                                break;
                        }
                    }
                }
   
            }
        }

        /// <summary>
        /// Returns true when double.Parse accepts the text under the current culture; any
        /// exception, including for null or empty text, yields false.
        /// </summary>
        protected bool isNumberic(string message)
        {
            try
            {
                double.Parse(message);
                return true;
            }
            catch
            {
                return false;

            }
        }

        /// <summary>
        /// Each position item stores its orientation in m_positionStyle and copies its own image
        /// onto buttonX_PositionXY, so the button shows the current choice.
        /// </summary>
        private void buttonItem1_Click(object sender, EventArgs e)
        {
            this.m_positionStyle = PositionEnum.X_P_Y_P;
            this.buttonX_PositionXY.Image = this.buttonItem1.Image;
        }

        private void buttonItem2_Click(object sender, EventArgs e)
        {
            this.m_positionStyle = PositionEnum.X_P_Y_N;
            this.buttonX_PositionXY.Image = this.buttonItem2.Image;
        }

        /// <summary>
        /// Same pattern as the other items, selecting X_N_Y_P.
        /// </summary>
        private void buttonItem3_Click(object sender, EventArgs e)
        {
            this.m_positionStyle = PositionEnum.X_N_Y_P;
            this.buttonX_PositionXY.Image = this.buttonItem3.Image;
           
        }

        private void buttonItem4_Click(object sender, EventArgs e)
        {
            this.m_positionStyle = PositionEnum.X_N_Y_N;
            this.buttonX_PositionXY.Image = this.buttonItem4.Image;
        }

        /// <summary>
        /// Same pattern, selecting Y_P_X_P.
        /// </summary>
        private void buttonItem5_Click(object sender, EventArgs e)
        {
            this.m_positionStyle = PositionEnum.Y_P_X_P;
            this.buttonX_PositionXY.Image = this.buttonItem5.Image;
        }

        private void buttonItem6_Click(object sender, EventArgs e)
        {
            this.m_positionStyle = PositionEnum.Y_P_X_N;
            this.buttonX_PositionXY.Image = this.buttonItem6.Image;
        }

        /// <summary>
        /// Same pattern, selecting Y_N_X_P.
        /// </summary>
        private void buttonItem7_Click(object sender, EventArgs e)
        {
            this.m_positionStyle = PositionEnum.Y_N_X_P;
            this.buttonX_PositionXY.Image = this.buttonItem7.Image;
        }
    }
}
