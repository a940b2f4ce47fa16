/*
 * Tests the TORMENEX project model by saving and loading: settings files, projects with layers,
 * texts, laser passes and text types written as XML, a culture switch between save and load,
 * serial and batch text sources, a named-parameter fallback, and a barcode's inch conversion.
 * xunit builds a new instance for each test, so every test gets its own temporary folder, made in
 * the constructor and deleted with its contents in Dispose. Static state such as Defaults,
 * CBase.NamedParams and the thread culture outlives a test, which is why the tests that change the
 * last two put them back in finally blocks.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Threading;
using TORMENEX;
using TormenexExample;
using Xunit;

namespace Tests.Part008
{
    public class TormenexTests : IDisposable
    {
        /// <summary>
        /// A Guid in "N" format, 32 hex digits without hyphens, gives each instance a folder that
        /// no other test or run shares.
        /// </summary>
        private readonly string m_zDir = Path.Combine(Path.GetTempPath(), "part008-" + Guid.NewGuid().ToString("N"));

        public TormenexTests()
        {
            Directory.CreateDirectory(m_zDir);
        }

        public void Dispose()
        {
            Directory.Delete(m_zDir, true);
        }

        [Fact]
        public void SettingsAreWrittenToTheSettingsFileAndReadBack()
        {
            // ApplicationPath sends the settings save into the temporary folder; the test then
            // reads LMS.EXE.Settings from there.
            Defaults.ApplicationPath = m_zDir;
            Defaults.LoginSettings.UserName = "operator";
            Defaults.AppearanceCMDEditor.CommandHelpWindowWidth = 320;
            UtilityCalls.SaveSettings(false);

            // Overwriting both values before the read makes the asserts prove that they came from
            // the file and not from the static fields left by the save.
            Defaults.LoginSettings.UserName = "";
            Defaults.AppearanceCMDEditor.CommandHelpWindowWidth = 200;
            Defaults.ReadXml(Path.Combine(m_zDir, "LMS.EXE.Settings"));

            Assert.Equal("operator", Defaults.LoginSettings.UserName);
            Assert.Equal(320, Defaults.AppearanceCMDEditor.CommandHelpWindowWidth);
        }

        [Fact]
        public void AProjectWithALayerAndATextIsSavedToXmlAndLoadedBack()
        {
            Project project = new Project();
            project.Name = "Job";
            // Each property set here differs from what it is reset to nowhere else, so each assert
            // after the load checks a value that only the file could supply.
            Layer layer = project.AddLayer("Marks");
            layer.SurroundFill = true;
            ((CLaserPass)layer.Passes[0]).Type = EPassType.Fill;
            Text text = layer.AddText("SN 0001");
            text.X.Value = 12.5;
            text.TextHeight.Value = 4;
            text.TextJustification = ETextJustification.Center;
            string zFile = Path.Combine(m_zDir, "job.xml");
            project.Save(zFile);

            Project loaded = Project.Load(zFile);
            Layer loadedLayer = (Layer)loaded.Layers[0];
            Text loadedText = (Text)loadedLayer.Elements[0];
            Assert.Equal("Job", loaded.Name);
            Assert.Equal("Marks", loadedLayer.Name);
            Assert.True(loadedLayer.SurroundFill);
            Assert.Equal(EPassType.Fill, ((CLaserPass)loadedLayer.Passes[0]).Type);
            // The address joins project, layer and element kind with dots: Job, Marks and Text
            // give Job.Marks.Text.
            Assert.Equal("Job.Marks.Text", loadedText.Address);
            Assert.Equal("SN 0001", loadedText.Text.Value);
            Assert.Equal(12.5, loadedText.X.Value);
            Assert.Equal(4, loadedText.TextHeight.Value);
            Assert.Equal(ETextJustification.Center, loadedText.TextJustification);
        }

        [Fact]
        public void ALaserKeepsItsBeamEndAndPassCountThroughTheProjectFile()
        {
            Project project = new Project();
            // A beam end is set both on the project and on a border laser object in PPObjectList,
            // so both levels are checked after the round trip.
            project.BeamEndY.Value = 2.5;
            CLaserEx border = new CLaserEx();
            border.ProcessParaObjType = EProParaObjType.Border;
            border.BeamEndY.Value = 1.5;
            project.PPObjectList.Add(border);
            project.PassesCount = 1;
            string zFile = Path.Combine(m_zDir, "laser.xml");
            project.Save(zFile);

            Project loaded = Project.Load(zFile);
            Assert.Equal(2.5, loaded.BeamEndY.Value);
            Assert.Equal(1, loaded.PassesCount);
            Assert.Equal(1.5, ((CLaserEx)loaded.PPObjectList[0]).BeamEndY.Value);
        }

        [Fact]
        public void AProjectSavedUnderACommaDecimalCultureLoadsUnderAnother()
        {
            // The culture is kept so that the finally block restores it for the tests that run on
            // this thread later.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Project project = new Project();
            project.AddLayer("Marks").AddText("A").X.Value = 12.5;
            string zFile = Path.Combine(m_zDir, "culture.xml");
            try
            {
                // Under de-DE, 12.5 is written as 12,5; loading it back as 12.5 under en-US holds
                // only if the saved number does not depend on the culture in force at the save.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                project.Save(zFile);
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Text loadedText = (Text)((Layer)Project.Load(zFile).Layers[0]).Elements[0];
                Assert.Equal(12.5, loadedText.X.Value);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ASerialTextTakesEachNewNumberFromItsFile()
        {
            string zSerialFile = Path.Combine(m_zDir, "serial.txt");
            Text text = new Project().AddLayer("Marks").AddText("");
            CTextType serial = new CTextType();
            serial.Type = ETextType.Serial;
            serial.FileName = zSerialFile;
            text.SetTextTypes(new ArrayList { serial });

            // Each UpdateView reads the serial file again: first 0001, then 0002 after the file is
            // rewritten, and both calls return true.
            File.WriteAllText(zSerialFile, "0001\r\n");
            Assert.True(text.UpdateView());
            Assert.Equal("0001", text.Text.Value);
            File.WriteAllText(zSerialFile, "0002\r\n");
            Assert.True(text.UpdateView());
            Assert.Equal("0002", text.Text.Value);
        }

        [Fact]
        public void ABatchDatabaseFieldDropsTheRowNumberBeforeTheFirstBlank()
        {
            string zBatchFile = Path.Combine(m_zDir, "batch.txt");
            Text text = new Project().AddLayer("Marks").AddText("old");
            DBTextType field = new DBTextType();
            field.Type = ETextType.DatabaseField;
            field.Batchmode = true;
            field.FileName = zBatchFile;
            text.SetTextTypes(new ArrayList { field });

            // In batch mode, "0001 ABC123" loses everything up to the first blank, leaving ABC123;
            // the blank-free ABC124 makes UpdateView return false and leaves the text unchanged.
            File.WriteAllText(zBatchFile, "0001 ABC123\r\n");
            Assert.True(text.UpdateView());
            Assert.Equal("ABC123", text.Text.Value);
            File.WriteAllText(zBatchFile, "ABC124\r\n");
            Assert.False(text.UpdateView());
            Assert.Equal("ABC123", text.Text.Value);
        }

        [Fact]
        public void AnIncrementingTextTypeKeepsItsVariableThroughTheProjectFile()
        {
            Project project = new Project();
            Text text = project.AddLayer("Marks").AddText("1000");
            CTextType counter = new CTextType();
            counter.Type = ETextType.IncNumeric;
            counter.IsVariable = true;
            counter.VariableName = "SerialNo";
            // The variable flag, its name and the step of 5 are the values checked after the load.
            counter.IncBy = 5;
            text.SetTextTypes(new ArrayList { counter });
            string zFile = Path.Combine(m_zDir, "counter.xml");
            project.Save(zFile);

            Text loadedText = (Text)((Layer)Project.Load(zFile).Layers[0]).Elements[0];
            CTextType loadedCounter = (CTextType)loadedText.GetTextTypes()[0];
            Assert.Equal(ETextType.IncNumeric, loadedCounter.Type);
            Assert.True(loadedCounter.IsVariable);
            Assert.Equal("SerialNo", loadedCounter.VariableName);
            Assert.Equal(5, loadedCounter.IncBy);
        }

        [Fact]
        public void ASectioningPassWhoseColourIsGoneTakesTheDefaultColourOnLoad()
        {
            CLaserEx colour = new CLaserEx();
            // The default entry with index 7 and speed 250 goes into the static CBase.NamedParams,
            // shared across tests, and the finally block removes it.
            colour.NamedParaIndex = 7;
            colour.IsDefault = true;
            colour.Speed.Value = 250;
            CBase.NamedParams.Add(colour);
            try
            {
                Project project = new Project();
                // The pass is made with index 3; after the load the test expects it to carry the
                // default entry's index 7 and that entry's speed of 250.
                CLaserPass pass = new CLaserPass("Section", 3, EPassType.Border, project);
                project.SectioningPasses.Add(pass);
                string zFile = Path.Combine(m_zDir, "sections.xml");
                project.Save(zFile);

                CLaserPass loadedPass = (CLaserPass)Project.Load(zFile).SectioningPasses[0];
                Assert.Equal(7, loadedPass.NamedParam);
                Assert.Equal(250, loadedPass.GetLaserParam().Speed.Value);
            }
            finally
            {
                CBase.NamedParams.List.Remove(colour);
            }
        }

        /// <summary>
        /// An empty private subclass is enough here, as the test uses only members inherited from
        /// CBarcodePlus.
        /// </summary>
        private class PlusBarcode : CBarcodePlus
        {
        }

        [Fact]
        public void ABarcodeTurnedToInchesTurnsItsBarWidthsWithItsSize()
        {
            CBarcodePlus barcode = new PlusBarcode();
            Dradefen.Barcodes.EncodeData data = barcode.GetEncodeData();
            // A 0.254 mm narrow bar and a 25.4 mm width, each divided by 25.4, give the 0.01 and 1
            // inch checked to six places.
            data.dNarrowBarWidth = 0.254;
            barcode.SetEncodeData(data);
            barcode.Width = new CmpDouble(25.4);

            barcode.ToInch();

            Assert.Equal(1, barcode.Width.Value, 6);
            Assert.Equal(0.01, barcode.GetEncodeData().dNarrowBarWidth, 6);
        }
    }
}
