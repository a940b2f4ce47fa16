using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using GlobalManager;
using HM_CSComm;
using EvdeVio.Object.Dialog;
using Xunit;

namespace Tests.Part011
{
    public class EvdeVioTests
    {
        static string Base { get { return AppDomain.CurrentDomain.BaseDirectory; } }

        static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        static object Get(object target, string field)
        {
            return target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
        }

        // The serial-number text of a marked text: start, step, padding, prefix, clamped at the end value.
        [Fact]
        public void JumpNumberTextAdvancesWithTheMarkCountAndStopsAtTheEnd()
        {
            CJumpNumberText text = new CJumpNumberText((int)ChangeTextTpye.eJumpNumber);
            text.jumpNumParameter.m_nStartPoint = 100;
            text.jumpNumParameter.m_nEndPoint = 110;
            text.jumpNumParameter.m_nStepLength = 2;
            text.jumpNumParameter.m_bNeedAppend = true;
            text.jumpNumParameter.m_nJumpTotalLength = 5;
            text.jumpNumParameter.m_appendPreStr = "0";
            text.jumpNumParameter.m_prifixStr = "SN";
            text.jumpNumParameter.m_suffixStr = "";

            Assert.Equal("SN00100", text.GetTextStr());
            text.jumpNumParameter.m_nCurrentMarkTimes = 3;
            Assert.Equal("SN00106", text.GetTextStr());
            text.jumpNumParameter.m_nCurrentMarkTimes = 9;
            Assert.Equal("SN00110", text.GetTextStr());
        }

        // Load a code text file into SQLite: one row a line, in DRADEFEN.db3 beside the program.
        [Fact]
        public void CodeFileLinesAreImportedAsRows()
        {
            string file = Path.Combine(Base, "part011_codes.txt");
            File.WriteAllLines(file, new[] { "A-001", "A-002", "A-003" });
            Func<long> count = () =>
            {
                using (SQLiteConnection con = new SQLiteConnection("Data Source =" + Base + "DRADEFEN.db3"))
                {
                    con.Open();
                    return (long)new SQLiteCommand("select count(*) from t_record", con).ExecuteScalar();
                }
            };
            long before = count();

            using (OblaTia.form.LoadDataBase form = new OblaTia.form.LoadDataBase())
            {
                Set(form, "path", file);
                Call(form, "LoadData2");
            }

            Assert.Equal(before + 3, count());
        }

        // Build a .crt correction table from the levels, write it, and read it back.
        [Fact]
        public void CorrectionTableBuiltFromALevelIsWrittenAndReadBack()
        {
            string crt = Path.Combine(Base, "part011_calibrate.crt");
            using (AdjustSetForm form = new AdjustSetForm())
            {
                AdjustParameterStruct level = new AdjustParameterStruct();
                level.m_GradeNum = 1;
                level.m_boxArea = 100;
                level.m_ScalsX = 1.1f;
                level.m_ScalsY = 1;
                level.m_PositiveScaleX = level.m_NegativeScaleX = level.m_PositiveScaleY = level.m_NegativeScaleY = 1;
                Set(form, "m_adjustList", new List<AdjustParameterStruct> { level });
                Set(form, "dRegionSize", 256.0);

                Assert.True(form._generateCorrection_new(crt));
                Assert.Equal(2048 + 65 * 65 * 16, new FileInfo(crt).Length);

                object[] args = { crt, null };
                Assert.True((bool)Call(form, "ReadCalibrate", args));
                structUdmPos[,] table = (structUdmPos[,])args[1];
                // the base table runs from -100 to 100; the level scales X by 1.1 and leaves Y
                Assert.Equal(110, table[64, 32].x, 3);
                Assert.Equal(-100, table[32, 0].y, 3);
            }
        }

        // Two levels with an X offset: the offset moves the table once, the inner level's box too.
        [Fact]
        public void CorrectionTableOfTwoLevelsMovesByTheOffsetOnce()
        {
            string crt = Path.Combine(Base, "part011_levels.crt");
            using (AdjustSetForm form = new AdjustSetForm())
            {
                List<AdjustParameterStruct> levels = new List<AdjustParameterStruct>();
                foreach (float box in new[] { 100f, 50f })
                {
                    AdjustParameterStruct level = new AdjustParameterStruct();
                    level.m_GradeNum = levels.Count + 1;
                    level.m_boxArea = box;
                    level.m_ScalsX = level.m_ScalsY = 1;
                    level.m_PositiveScaleX = level.m_NegativeScaleX = level.m_PositiveScaleY = level.m_NegativeScaleY = 1;
                    levels.Add(level);
                }
                Set(form, "m_adjustList", levels);
                Set(form, "dRegionSize", 256.0);
                Set(form, "dX_Offset", 10.0);

                Assert.True(form._generateCorrection_new(crt));

                object[] args = { crt, null };
                Assert.True((bool)Call(form, "ReadCalibrate", args));
                structUdmPos[,] table = (structUdmPos[,])args[1];
                Assert.Equal(10, table[32, 32].x, 3);
                Assert.Equal(-90, table[0, 32].x, 3);
            }
        }

        // Copy again as the canvas opens it: OK gives the offsets the boxes hold, Z starting at 0; an empty box
        // keeps the dialog from closing as OK.
        [Fact]
        public void CopyAgainOkGivesTheTypedOffsets()
        {
            using (OblaTia.form.CopyAgain form = new OblaTia.form.CopyAgain())
            {
                ((Control)Get(form, "textBoxX_LocationX")).Text = "5";
                Call(form, "buttonX_OK_Click", form, EventArgs.Empty);

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(5f, form.locationX);
                Assert.Equal(0f, form.locationZ);
            }
            using (OblaTia.form.CopyAgain form = new OblaTia.form.CopyAgain())
            {
                ((Control)Get(form, "textBoxX_LocationX")).Text = "";
                Assert.Throws<TargetInvocationException>(() => Call(form, "buttonX_OK_Click", form, EventArgs.Empty));
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
            }
        }

        // One calibration level, box 100, every ratio 1 but negative ratio Y, 0.5 (50 in the grid's last row).
        static List<AdjustParameterStruct> LevelWithNegativeRatioYHalved()
        {
            AdjustParameterStruct level = new AdjustParameterStruct();
            level.m_GradeNum = 1;
            level.m_boxArea = 100;
            level.m_ScalsX = level.m_ScalsY = 1;
            level.m_PositiveScaleX = level.m_NegativeScaleX = level.m_PositiveScaleY = 1;
            level.m_NegativeScaleY = 0.5f;
            return new List<AdjustParameterStruct> { level };
        }

        // Parameters opened from a file fill every row of the level grid, the last one (negative ratio Y) too.
        [Fact]
        public void OpenedCalibrationParametersFillEveryRowOfTheLevelGrid()
        {
            string json = Path.Combine(Base, "part011_adjust.json");
            using (AdjustSetForm form = new AdjustSetForm())
            {
                Set(form, "m_adjustList", LevelWithNegativeRatioYHalved());
                Call(form, "Save_Carlibate_JSON", json);

                Call(form, "Open_Carlibate_JSON", json);
                DataGridView grid = (DataGridView)Get(form, "dataGridViewX1");
                Assert.Equal("50", grid.Rows[12].Cells[0].Value);
            }
        }

        // Add Level refused because the last box is 10: a cell edited afterwards is still taken into the level;
        // a first level's box beside a fractional second level is taken too.
        [Fact]
        public void CellEditAfterARefusedAddLevelIsTaken()
        {
            using (AdjustSetForm form = new AdjustSetForm())
            {
                Set(form, "dMarkArea", 110.0);
                DataGridView grid = ShowWithTheCardsLevel(form, "part011_add.crt");
                int last = grid.Columns.Count - 1;
                foreach (var edit in new[] { Tuple.Create(0, "10"), Tuple.Create(1, "105") })
                {
                    grid.CurrentCell = grid.Rows[edit.Item1].Cells[last];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = edit.Item2;
                    Assert.True(grid.EndEdit());
                    if (edit.Item1 == 0)
                        Call(form, "buttonX_AddGrade_Click", form, EventArgs.Empty);
                }

                Assert.Equal(last + 1, grid.Columns.Count);
                Assert.Equal(1.05f, ((List<AdjustParameterStruct>)Get(form, "m_adjustList"))[last].m_ScalsX, 3);

                foreach (string box in new[] { "50.5", "60" })
                {
                    grid.CurrentCell = grid.Rows[0].Cells[0];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = box;
                    Assert.True(grid.EndEdit());
                    if (box == "50.5")
                        Call(form, "buttonX_AddGrade_Click", form, EventArgs.Empty);
                }
                Assert.Equal("40.5", grid.Rows[0].Cells[1].Value);
                Assert.Equal(60f, ((List<AdjustParameterStruct>)Get(form, "m_adjustList"))[0].m_boxArea);
                form.Close();
            }
        }

        // Read from card with the current cell on the grid's new-row line, where Enter in the last row leaves it:
        // every parameter row is filled again, the last one (negative ratio Y) too.
        [Fact]
        public void ReadFromCardFillsEveryRowOfTheLevelGridWhateverCellIsCurrent()
        {
            using (AdjustSetForm form = new AdjustSetForm())
            {
                DataGridView grid = ShowWithTheCardsLevel(form, "part011_read.crt");
                grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells[0];

                Call(form, "button_ReadPara_Click", form, EventArgs.Empty);

                Assert.Equal("50", grid.Rows[12].Cells[0].Value);
                Assert.True(grid.Rows[13].IsNewRow);
                form.Close();
            }
        }

        // Shows the level dialog against the card stand-in, which holds the table of the dialog's own level.
        static DataGridView ShowWithTheCardsLevel(AdjustSetForm form, string crtName)
        {
            clsDeviceManager card = new clsDeviceManager();
            Assert.Equal(0, card.HM_CommInit(IntPtr.Zero, 0));
            Assert.Equal(0, card.HM_Connect(0));
            string crt = Path.Combine(Base, crtName);
            Set(form, "m_adjustList", LevelWithNegativeRatioYHalved());
            Set(form, "dRegionSize", 256.0);
            Assert.True(form._generateCorrection_new(crt));
            Assert.Equal(0, card.HM_StreamDownloadStart_DDR_Correction(crt, IntPtr.Zero, 0));
            form.SetDeviceManager(card);
            form.Show();
            return (DataGridView)Get(form, "dataGridViewX1");
        }

        // Opens the fill editor as the canvas does and presses its OK; closes it (Cancel) when OK is refused.
        static int PressOkInFillEditor(OblaTia.Interface.I_UI_FillForm editor, int type)
        {
            int tries = 0;
            using (Timer ok = new Timer { Interval = 100 })
            {
                ok.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                        if (form is FillForm)
                        {
                            if (++tries > 5)
                                form.Close();
                            else
                                Call(form, "buttonXOk_Click", form, EventArgs.Empty);
                            break;
                        }
                };
                ok.Start();
                return editor.ShowDialog(type);
            }
        }

        // The fill editor as the canvas opens it: it shows one line hatch, and OK gives it back.
        [Fact]
        public void FillEditorOpensAndGivesALineHatch()
        {
            OblaTia.Interface.I_UI_FillForm editor = new OblaTia.Interface.I_UI_FillForm();

            Assert.Equal(0, PressOkInFillEditor(editor, 1));
            Lorderia.Framework.Hatch.HatchPatternLine line = Assert.IsType<Lorderia.Framework.Hatch.HatchPatternLine>(Assert.Single(editor.PatternList));
            Assert.Equal(Lorderia.Framework.Hatch.HatchLineStyle.Line, line.LineStyle);
        }

        // OK checks every panel, the hidden line panel too: it starts with no error, so an in/out hatch is taken,
        // with the gaps and counts its panel shows (2), not 0.
        [Fact]
        public void FillEditorGivesAnInOutHatchAtTheGapsItShows()
        {
            OblaTia.Interface.I_UI_FillForm editor = new OblaTia.Interface.I_UI_FillForm();

            Assert.Equal(0, PressOkInFillEditor(editor, 3));
            var inOut = Assert.IsType<Lorderia.Framework.Hatch.HatchPatternOffsetInOut>(Assert.Single(editor.PatternList));
            Assert.Equal(2, inOut.InsideOffsetGap);
            Assert.Equal(2, inOut.OutsideOffsetCount);
        }

        // The fill editor opened on hatches whose corners its lists do not name (bevel, circular): OK gives each
        // back with the corners it had.
        [Fact]
        public void FillEditorKeepsCornersItsListsDoNotName()
        {
            Lorderia.Framework.Hatch.HatchPatternLine line = new Lorderia.Framework.Hatch.HatchPatternLine { Spacing = 1, CornerStyle = Lorderia.Framework.Hatch.HatchCornerStyle.Bevel };
            Lorderia.Framework.Hatch.HatchPatternOffset offset = new Lorderia.Framework.Hatch.HatchPatternOffset { OffsetGap = 1, CornerStyle = Lorderia.Framework.Hatch.HatchCornerStyle.CornerBevel };
            Lorderia.Framework.Hatch.HatchPatternOffsetInOut inOut = new Lorderia.Framework.Hatch.HatchPatternOffsetInOut { InsideOffsetGap = 1, InsideOffsetCount = 1, OutsideOffsetGap = 1, OutsideOffsetCount = 1, CornerStyle = Lorderia.Framework.Hatch.HatchCornerStyle.Circular };
            int type = 1;
            foreach (Lorderia.Framework.Hatch.HatchPattern pattern in new Lorderia.Framework.Hatch.HatchPattern[] { line, offset, inOut })
            {
                object corners = pattern.GetType().GetProperty("CornerStyle").GetValue(pattern);
                OblaTia.Interface.I_UI_FillForm editor = new OblaTia.Interface.I_UI_FillForm();
                editor.PatternList = new List<Lorderia.Framework.Hatch.HatchPattern> { pattern };

                Assert.Equal(0, PressOkInFillEditor(editor, type++));
                Lorderia.Framework.Hatch.HatchPattern back = Assert.Single(editor.PatternList);
                Assert.Equal(pattern.GetType(), back.GetType());
                Assert.Equal(corners, back.GetType().GetProperty("CornerStyle").GetValue(back));
            }
        }

        // The 3D calibration table shipped next to the program, read as the 3D mark jobs read it: no correction,
        // so the focus motor stays at its base for any height (A * (base - z) + B - offset).
        [Fact]
        public void ShippedThreeDCalibrationGivesNoCorrection()
        {
            CalibrateParameter3D table;
            using (OblaTia.form.Adjust_3D dialog = new OblaTia.form.Adjust_3D())
                table = dialog.Get3DCalibrateParameter();

            Assert.Equal(290.3f, table.m_BaseFocalDistance);
            foreach (float z in new[] { 0f, 10f, -5f })
                Assert.Equal(0, table.m_FactorA * (table.m_BaseFocalDistance - z) + table.m_FactorB - table.m_MotorOffset);
            Assert.Equal(new double[7], table.m_parameterArray);
        }

        // A 3D calibration exported and imported again: the base Z is the motor position measured at the base focal distance.
        [Fact]
        public void ImportedThreeDCalibrationTakesTheBaseZAtTheBaseFocalDistance()
        {
            string path = Path.Combine(Base, "part011_base.crt3");
            using (OblaTia.form.Adjust_3D dialog = new OblaTia.form.Adjust_3D())
            {
                foreach (DataGridViewRow row in ((DataGridView)Get(dialog, "dataGridViewX1")).Rows)
                    row.Cells[1].Value = 289.3 + float.Parse(row.Cells[0].Value.ToString());
                Call(dialog, "exportCalibrate", path);
            }
            using (OblaTia.form.Adjust_3D dialog = new OblaTia.form.Adjust_3D())
            {
                Call(dialog, "importCalibrate", path);
                Assert.Equal(1f, dialog.m_BaseZ);
            }
            File.Delete(path);
        }

        // The supervision-code database dialog: OK builds the connection string that DataBase opens (SQL Server).
        [Fact]
        public void DataBaseSetBuildsTheConnectionStringDataBaseOpens()
        {
            using (OblaTia.form.DataBaseSet dialog = new OblaTia.form.DataBaseSet())
            {
                dialog.Show();
                ((ComboBox)Get(dialog, "comboBoxEx_Type")).SelectedIndex = (int)GlobalManager.DataBaseType.ODBC;
                ((TextBox)Get(dialog, "textBoxX_FilePath")).Text = "codes";
                ((TextBox)Get(dialog, "textBoxX_Server")).Text = "localhost";
                ((TextBox)Get(dialog, "textBoxX_UserName")).Text = "marker";
                Call(dialog, "buttonX_OK_Click", dialog, EventArgs.Empty);
            }

            Assert.Equal(GlobalManager.DataBaseType.ODBC, GlobalManager.ElectronicSupervisionCodeMark.eType);
            System.Data.SqlClient.SqlConnectionStringBuilder connection = new System.Data.SqlClient.SqlConnectionStringBuilder(GlobalManager.ElectronicSupervisionCodeMark.stPath);
            Assert.Equal("localhost", connection.DataSource);
            Assert.Equal("codes", connection.InitialCatalog);
            Assert.Equal("marker", connection.UserID);
        }

        // Data manage: OK takes the typed record count; pasted text that is no number leaves the stored count.
        [Fact]
        public void DataManageOkTakesTheRecordCountAndKeepsItForTextThatIsNoNumber()
        {
            foreach (string typed in new[] { "40", "4O" })
                using (OblaTia.form.DataBaseManage dialog = new OblaTia.form.DataBaseManage())
                {
                    dialog.Show();
                    ((TextBox)Get(dialog, "textBoxX_ReadRecordNum")).Text = typed;
                    Call(dialog, "buttonX_OK_Click", dialog, EventArgs.Empty);
                    Assert.Equal(40, GlobalManager.ElectronicSupervisionCodeMark.nReadRecordNum);
                }
        }

        // Electronic supervision code settings: written to DataBaseSet.xml and read back.
        [Fact]
        public void SupervisionCodeSettingsAreWrittenAndReadBack()
        {
            GlobalManager.ElectronicSupervisionCodeMark.eType = GlobalManager.DataBaseType.ODBC;
            GlobalManager.ElectronicSupervisionCodeMark.stServer = "localhost";
            GlobalManager.ElectronicSupervisionCodeMark.nReadRecordNum = 25;
            OblaTia.form.ElectronicSupervisionCode.WriteXml();
            GlobalManager.ElectronicSupervisionCodeMark.eType = GlobalManager.DataBaseType.Access2003;
            GlobalManager.ElectronicSupervisionCodeMark.stServer = null;
            GlobalManager.ElectronicSupervisionCodeMark.nReadRecordNum = 0;

            OblaTia.form.ElectronicSupervisionCode.ReadXml();

            Assert.Equal(GlobalManager.DataBaseType.ODBC, GlobalManager.ElectronicSupervisionCodeMark.eType);
            Assert.Equal("localhost", GlobalManager.ElectronicSupervisionCodeMark.stServer);
            Assert.Equal(25, GlobalManager.ElectronicSupervisionCodeMark.nReadRecordNum);
        }

        // The controller detect exchange goes to the address in system.ini, which is this machine: with no
        // controller there, the command comes back as it was sent.
        [Fact]
        public void NetworkDetectGoesToTheAddressInSystemIni()
        {
            XY_IniFile ini = new XY_IniFile();
            ini.XY_SetIniFile(Base + "system.ini");
            string ip = ini.XY_INIGetStringValue("DEVICE", "IPAddr", "0.0.0.0");
            Assert.Equal("127.0.0.1", ip);

            using (frmNetConnect form = new frmNetConnect())
            {
                string cmd = "update";
                Assert.Equal(6, form._UDP_InterruptDevice(ref cmd, System.Net.IPAddress.Parse(ip).GetAddressBytes()));
                Assert.StartsWith("update\0", cmd);
            }
        }
        // Preferences: the values on the form are saved to systemParam.dat on OK, and the program reads them back.
        [Fact]
        public void PreferencesSavedOnOkAreReadBack()
        {
            if (Directory.Exists(Base + "LaserInfo"))
                foreach (string ini in Directory.GetFiles(Base + "LaserInfo", "*.Ini"))
                    File.Delete(ini);
            // the four laser profiles the program hands in, with a work current range
            List<Laser> lasers = new List<Laser>();
            foreach (string name in new[] { "IPG Laser", "MP Laser", "CO2 Laser", "YAG Laser" })
            {
                Laser laser = new Laser(new laser_Parameter(), new mark_Parameter());
                laser.laserName = name;
                laser.m_laserParameter.m_fMaxWorkCurrent = 100;
                lasers.Add(laser);
            }
            // the settings shipped with the program are put back for the other tests
            byte[] shipped = File.ReadAllBytes(Base + "systemParam.dat");
            try
            {
                using (PreferencesForm form = new PreferencesForm(lasers))
                {
                    form.Show();   // Load fills the form from systemParam.dat
                    ((TextBox)Get(form, "textBox_MarkWidth")).Text = "150";
                    ((TextBox)Get(form, "textBox_OffsetX")).Text = "2.5";
                    Call(form, "buttonX1_Click", form, EventArgs.Empty);
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }

                SystemParamStruct saved = SystemParamClass.Read_PreferenceData();
                Assert.Equal(150, saved.m_MarkWidth);
                Assert.Equal(2.5f, saved.m_X_Offset);
                Assert.True(File.Exists(Base + "LaserInfo/IPG Laser.Ini"));
            }
            finally
            {
                File.WriteAllBytes(Base + "systemParam.dat", shipped);
            }
        }

        // The IO test as the main window opens it: each output box is wide enough for its whole caption,
        // OUT0 to OUT15, and the boxes stand clear of each other.
        [Fact]
        public void IoTestShowsEachOutputCaptionInFull()
        {
            using (OblaTia.form.IO_Test form = new OblaTia.form.IO_Test())
            {
                form.m_clsDeviceManager = new clsDeviceManager();
                CheckBox[] outputs = (CheckBox[])Get(form, "checkBoxX_Output");
                for (int i = 0; i < outputs.Length; i++)
                {
                    Assert.Equal("OUT" + i, outputs[i].Text);
                    CheckBox fitted = new CheckBox { AutoSize = true, Text = outputs[i].Text, Font = outputs[i].Font };
                    Assert.True(fitted.PreferredSize.Width <= outputs[i].Width, outputs[i].Text);
                }
                Tests.DialogLayout.AssertEachControlShown(form);
            }
        }

        // The card stand-in: connect, take the correction table and give it back, and a register written as
        // text in one data type comes back as the same text.
        [Fact]
        public void CardConnectsAndKeepsTheCorrectionTableAndRegisterValues()
        {
            clsDeviceManager card = new clsDeviceManager();
            Assert.Equal(0, card.HM_CommInit(IntPtr.Zero, 0));
            Assert.Equal(0, card.HM_Connect(0));
            Assert.Equal(HM_Common.enumResult.HM_OK, card._CheckConnectionState(0));

            string back = Base + "part011_back.crt";
            Assert.Equal(0, card.HM_StreamDownloadStart_DDR_Correction(Base + "Default.crt", IntPtr.Zero, 0));
            Assert.Equal(0, card.HM_StreamUploadStart_DDR_CrtFile(back, IntPtr.Zero, 0));
            Assert.Equal(File.ReadAllBytes(Base + "Default.crt"), File.ReadAllBytes(back));

            Assert.Equal(0, card.HM_RegWrite_AsString(0x1FE10718, HM_Common.clsEnumDataType.ENUM_DataType_INT16, "-2"));
            StringBuilder text = new StringBuilder();
            Assert.Equal(0, card.HM_RegRead_AsString(0x1FE10718, HM_Common.clsEnumDataType.ENUM_DataType_INT16, HM_Common.clsDataFormat.ENUM_DataFormat_Auto, text));
            Assert.Equal("-2", text.ToString());
        }

        // A register written as text: an unsigned value past the signed range is kept whole, and text that is no
        // number is refused and leaves the register as it was.
        [Fact]
        public void RegisterTextPastTheSignedRangeIsKeptAndTextThatIsNoNumberIsRefused()
        {
            clsDeviceManager card = new clsDeviceManager();
            Assert.Equal(0, card.HM_CommInit(IntPtr.Zero, 0));
            Assert.Equal(0, card.HM_Connect(0));
            byte uint32 = HM_Common.clsEnumDataType.ENUM_DataType_UINT32;

            Assert.Equal(0, card.HM_RegWrite_AsString(0x1FE10718, uint32, "3000000000"));
            Assert.Equal(1, card.HM_RegWrite_AsString(0x1FE10718, uint32, "3x"));
            uint value = 0;
            Assert.Equal(0, card.HM_RegRead_AsUInt(0x1FE10718, uint32, ref value));
            Assert.Equal(3000000000u, value);
        }

        // The layer-box calibration on a fresh grid: a measured size with decimals is taken in the X and Y cells,
        // and the table it builds gives the ratio nominal over measured at that height (Y as X).
        [Fact]
        public void LayerBoxCalibrationTakesDecimalSizesOnAFreshGrid()
        {
            File.Delete(Base + "layerBoxZ.crtB");
            using (OblaTia.form.Adjust_LayerBox form = new OblaTia.form.Adjust_LayerBox())
            {
                form.Show();
                DataGridView grid = (DataGridView)Get(form, "dataGridViewX1");
                Assert.Equal(5f, grid.Rows[0].Cells[0].Value);
                foreach (int column in new[] { 1, 2 })
                {
                    grid.CurrentCell = grid.Rows[0].Cells[column];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = "97.5";
                    Assert.True(grid.EndEdit());
                }
                Call(form, "buttonX_Apply_Click", form, EventArgs.Empty);

                LayerBoxStruct table = form.GetLayerBoxParam();
                double ratioY = 0;
                for (int j = 0; j < table.m_parameterArrayY.Length; j++)
                    ratioY += table.m_parameterArrayY[j] * Math.Pow(5, j);
                Assert.Equal(100 / 97.5, ratioY, 4);
                form.Close();
            }
        }

        // The layer-box calibration's test mark, joined as the program joins it (its MarkAction builds the job):
        // the job goes down to the card, whose stream end starts it and whose halt ends the mark.
        [Fact]
        public void LayerBoxCalibrationMarkRunsOnTheCardToItsHalt()
        {
            clsDeviceManager card = new clsDeviceManager();
            Assert.Equal(0, card.HM_CommInit(IntPtr.Zero, 0));
            using (OblaTia.form.Adjust_LayerBox form = new OblaTia.form.Adjust_LayerBox())
            {
                form.SetDeviceManager(card);
                form.MarkAction += delegate(object sender, OblaTia.form.Adjust_LayerBox.OptionMarkEventArgs e)
                {
                    LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator gen = new LORDERIA.ObjectLibrary.HM_DAL_UdmGenerator(Base + "udm.bin");
                    gen.Gen_Main();
                    gen.Gen_Line2D(new LORDERIA.ObjectLibrary.PointVal_t(0, 0), new LORDERIA.ObjectLibrary.PointVal_t(e.boxSize, e.boxSize));
                    gen.End_Main();
                    gen.SaveToFile();
                };
                form.Show();
                Call(form, "button_Mark_Click", form, EventArgs.Empty);
                Control bar = (Control)Get(form, "progressBarX1");
                DateTime end = DateTime.Now.AddSeconds(10);
                while (bar.Text != "打标完成..." && DateTime.Now < end)
                    Application.DoEvents();
                Assert.Equal("打标完成...", bar.Text);
                Assert.True(((Control)Get(form, "button_Mark")).Enabled);
                form.Close();
            }
        }
    }
}
