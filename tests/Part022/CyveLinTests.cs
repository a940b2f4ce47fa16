/*
 * Saves the static system configuration to SystemConfig.dat beside the program, changes a value in
 * memory, and checks that opening the file restores the saved mark area.
 */
using System;
using System.IO;
using CyveLin;
using Xunit;

namespace Tests.Part022
{
    public class CyveLinTests
    {
        [Fact]
        public void SystemConfigSavedIsOpenedBack()
        {
            GlobalData.MarkArea = 160;
            GlobalData.PLCServerIP = "127.0.0.1";
            GlobalData.SaveSystemConfig();
            Assert.True(File.Exists(AppDomain.CurrentDomain.BaseDirectory + "SystemConfig.dat"));

            // The in-memory value is changed so the assert can pass only if OpenSystemConfig reads
            // 160 back from the file.
            GlobalData.MarkArea = 110;
            GlobalData.OpenSystemConfig();
            Assert.Equal(160, GlobalData.MarkArea);
        }
    }
}
