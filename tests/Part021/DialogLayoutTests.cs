using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using JalraNex;
using JalraNex.FunctionForm;
using Xunit;

namespace Tests.Part021
{
    public class DialogLayoutTests
    {
        static frmMain StartMainWindow()
        {
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LaserInfo"));
            frmMain main = new frmMain();
            main.Show();
            Application.DoEvents();
            return main;
        }

        static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        // Settings > System setting, built as the main window builds it: every field of its six
        // tabs has a place of its own, and a laser type chosen in the list becomes the dialog's laser.
        [Fact]
        public void SystemSettingShowsEveryFieldAndTakesTheChosenLaser()
        {
            frmMain main = StartMainWindow();
            try
            {
                SystemSetting setting = new SystemSetting(main.GetCurrentDoc().m_rootParameterStruct);
                DialogLayout.AssertEachControlShown(setting);

                ComboBoxEx laserTypes = Field<ComboBoxEx>(setting, "comboBox_lasertype");
                int mopa = laserTypes.Items.IndexOf(GlobalManager.LaserType.MOPA.ToString());
                Assert.True(mopa >= 0);
                laserTypes.SelectedIndex = mopa;
                Assert.Equal(GlobalManager.LaserType.MOPA, setting.CurrentLaser.m_laserType);
                setting.Dispose();

                // a laser type that no profile holds (the first start makes the first eight) opens
                // the dialog with no entry chosen
                GlobalManager.DefaultMarkParemeterStruct yag = new GlobalManager.DefaultMarkParemeterStruct();
                yag.m_laserType = GlobalManager.LaserType.HM_LASER_YAG;
                setting = new SystemSetting(yag);
                Assert.Equal(-1, Field<ComboBoxEx>(setting, "comboBox_lasertype").SelectedIndex);
                setting.Dispose();
            }
            finally
            {
                main.Dispose();
            }
        }

        // Mark > Documents, Mark > Offline documents and Settings > Material library lay out each
        // of their controls.
        [Fact]
        public void MarkAndLibraryDialogsShowEveryControl()
        {
            frmMain main = StartMainWindow();
            try
            {
                HM_CSComm.clsDeviceManager card = Field<HM_CSComm.clsDeviceManager>(main, "m_clsDeviceManager");
                MaterialLibraryForm library = new MaterialLibraryForm();
                // Its laser, colour and parameter fields show once a profile is picked.
                typeof(MaterialLibraryForm).GetMethod("Display_Show", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(library, null);
                foreach (Form dialog in new Form[] { new ManyDocMark(main), new LoadFileForm(main, card), library })
                {
                    DialogLayout.AssertEachControlShown(dialog);
                    dialog.Dispose();
                }
            }
            finally
            {
                main.Dispose();
            }
        }
    }
}
