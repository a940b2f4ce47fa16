/*
 * Tests the global data manager's file, database, log and folder helpers, with every file placed
 * under the AppDomain base directory. AssemblySetup's module initializer makes that directory end
 * with a separator, so paths built by plain concatenation such as Base + "LaserInfo" name a
 * subfolder. Tests run one at a time, so these shared files are not touched by two tests at once.
 */
using System;
using System.Data.SQLite;
using System.IO;
using CGlobalDataManager;
using GlobalManager;
using Xunit;

namespace Tests.Part003
{
    public class GlobalManagerTests
    {
        static string Base { get { return AppDomain.CurrentDomain.BaseDirectory; } }

        [Fact]
        public void SystemParametersSavedAreLoadedBack()
        {
            // The current preferences are read first, so only the laser name changes and every
            // other field is saved back as it was read.
            SystemParamStruct param = SystemParamClass.Read_PreferenceData();
            param.m_laserSet.m_laser.laserName = "saved laser";
            SystemParamClass.Save_PreferenceData(param);

            Assert.Equal("saved laser", SystemParamClass.Read_PreferenceData().m_laserSet.m_laser.laserName);
            // a successful load leaves the backup copy beside the main file
            Assert.True(File.Exists(Path.Combine(Base, "systemParam1.dat")));
        }

        [Fact]
        public void LaserPresetSavedIsListedWithItsValues()
        {
            // The folder is made before the save because the preset is expected at
            // LaserInfo/MOPA.laser, a file named after its laser type and not after its laser
            // name.
            Directory.CreateDirectory(Base + "LaserInfo");
            DefaultMarkParemeterStruct preset = new DefaultMarkParemeterStruct();
            preset.m_laserType = LaserType.MOPA;
            preset.m_laserName = "mopa 20W";
            DefaultMarkParemeterStruct.saveLaser(preset);

            Assert.True(File.Exists(Path.Combine(Base, "LaserInfo", "MOPA.laser")));
            Assert.Contains(DefaultMarkParemeterStruct.openExistsLaser(), p => p.m_laserType == LaserType.MOPA && p.m_laserName == "mopa 20W");
        }

        [Fact]
        public void SqlHelperInsertsAndCounts()
        {
            // Deleting every row before inserting makes the count of 2 hold even when an earlier
            // run left rows in the table.
            sqlHelper.InsertValue("create table if not exists codes (code text)");
            sqlHelper.InsertValue("delete from codes");
            SQLiteParameter[] paras = { new SQLiteParameter("@c", "A-001") };
            // One row goes in through the parameter passed by ref and one through the literal
            // insert.
            sqlHelper.ExcuteNonQuery("insert into codes values (@c)", ref paras);
            sqlHelper.InsertValue("insert into codes values ('A-002')");

            Assert.Equal(2, sqlHelper.GetCount("select count(*) from codes"));
            // Ordering by code puts A-001 first, so row 0, column 0 is the value bound to @c.
            Assert.Equal("A-001", sqlHelper.ExecuteDataTable("select code from codes order by code").Rows[0][0]);
        }

        [Fact]
        public void LogLineGoesToTheDayFile()
        {
            Loginfo.WriteLoginfo("a line of the day");
            DateTime now = DateTime.Now;
            // The day file's name pads the month and day to two digits, so month 3 and day 7
            // become 03 and 07.
            string file = Path.Combine(Base, "Log", string.Format("Log_{0}_{1:00}_{2:00}.TXT", now.Year, now.Month, now.Day));

            Assert.Contains("a line of the day", File.ReadAllText(file));
        }

        [Fact]
        public void FolderWithFilesIsDeleted()
        {
            string dir = Path.Combine(Base, "FolderToDelete");
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "sub", "a.txt"), "a");
            // The folder holds a subfolder with a file, so the call has to remove nested contents,
            // not only an empty directory.
            FileProcess.DeleteFloder(dir);

            Assert.False(Directory.Exists(dir));
        }
    }
}
