using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using AxisControlLibrary;
using AxisControlLibrary.Configuration;
using Xunit;

namespace Tests.Part001
{
    /// <summary>
    /// The library finds AxisDriver.dll and Axis\AxisConfig.cfg in Application.StartupPath (under
    /// the test host, the host's folder) and reads the file once per process, so both are laid down
    /// before the first test and taken away after the last: X runs on the simulated driver, Y names
    /// a module that does not exist.
    /// </summary>
    public class AxisFolder : IDisposable
    {
        internal static readonly string StartupPath = Application.StartupPath;

        public AxisFolder()
        {
            Directory.CreateDirectory(Path.Combine(StartupPath, "Axis"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AxisDriver.dll"), Path.Combine(StartupPath, "AxisDriver.dll"), true);
            File.WriteAllText(Path.Combine(StartupPath, "Axis", "AxisConfig.cfg"),
                "[General]\r\nUnits=1\r\n[X]\r\nModuleName=AxisDriver\r\nLENS2HomeOffset=0.75\r\nComFlowControl=2\r\n" +
                "[Y]\r\nModuleName=NoSuchDriver\r\n[Z]\r\nIsEnable=False\r\n[R]\r\nIsEnable=False\r\n");
        }

        public void Dispose()
        {
            Directory.Delete(Path.Combine(StartupPath, "Axis"), true);
            File.Delete(Path.Combine(StartupPath, "AxisDriver.dll"));
            File.Delete(Path.Combine(StartupPath, "AxisLog.txt"));
        }
    }

    public class AxisControlTests : IClassFixture<AxisFolder>
    {
        static List<string> Run(Action<AxisControlAPI> job, List<string> messages = null)
        {
            var positions = new List<string>();
            var api = new AxisControlAPI();
            api.X += (sender, e) => positions.Add(e.Position);
            if (messages != null)
                api.AxisMessages += (sender, e) => messages.Add(e.Message);
            try
            {
                api.Initialize();
                job(api);
            }
            finally
            {
                api.Uninitialize();
            }
            return positions;
        }

        [Fact]
        public void MoveAbsoluteThenRelativeIsReadBack()
        {
            var positions = Run(api =>
            {
                api.HomeX();
                api.MoveAbsoluteX(2);
                api.MoveRelativeX(0.5);
                api.GetPositionX();
            });

            Assert.Equal(new[] { 0.0, 2.0, 2.5, 2.5 }, positions.ConvertAll(p => double.Parse(p)));
        }

        [Fact]
        public void SettingWrittenToTheFileIsReadAgain()
        {
            // Lens 2's home offset for X, read from the file, becomes the active offset and is
            // written back to the file and to the parameter file.
            Run(api => api.ChangeOffsetForLensSetting(2));

            var offset = new ConfigEntry<double>("AxisHomeOffset", "X", 0);
            offset.Read();
            Assert.Equal(0.75, offset.Value);
            var lens = new ConfigEntry<int>("CurrentLens", "General", 0);
            lens.Read();
            Assert.Equal(2, lens.Value);
            string[] parameters = File.ReadAllLines(Path.Combine(AxisFolder.StartupPath, "Axis", "AxisParameters.txt"));
            Assert.Equal("0.75", parameters[4]);
            // The serial flow control from the file is what the driver is set up with.
            Assert.Equal(2, Config.Instance[AxisType.X].GetAxisParameters().Handshake);
        }

        [Fact]
        public void UnknownModuleIsReportedThroughAxisMessages()
        {
            var messages = new List<string>();
            Run(api => { }, messages);

            Assert.Contains(messages, m => m.Contains("NoSuchDriver.dll"));
        }
    }
}
