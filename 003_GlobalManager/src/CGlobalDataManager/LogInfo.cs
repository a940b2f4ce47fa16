/*
 * Appends timestamped lines to a per-day UTF-8 text file in a Log folder under the application
 * base, trims that folder's .TXT files down to 30, and keeps one integer count in a fixed file.
 * Every method is static and opens its file afresh on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
namespace CGlobalDataManager
{
    public class Loginfo
    {
        public static void WriteLoginfo(string info)
        {
            string m_strDir = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Log";
            if (!Directory.Exists(m_strDir))
            {
                Directory.CreateDirectory(m_strDir);
            }
            // The zero-padded month and day give names of the form Log_yyyy_MM_dd.TXT, so every
            // line written on the same day goes to the same file.
            string FileName = m_strDir + "\\" + "Log_" + DateTime.Now.Year.ToString() + "_" + DateTime.Now.Month.ToString().PadLeft(2, '0') + "_" + DateTime.Now.Day.ToString().PadLeft(2, '0') + ".TXT";
            string PrefixInfo = DateTime.Now.ToLocalTime() + "." + DateTime.Now.Millisecond.ToString().PadLeft(3, '0') + "ms ";
            FileStream fs = new FileStream(FileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            StreamWriter sw = new StreamWriter(fs, Encoding.UTF8);
            sw.WriteLine(PrefixInfo + info);
            sw.Close();
        }

        public static string InfoAppendLocalTime(string info)
        {
            // Unlike WriteLoginfo, milliseconds are not padded here, so 7 ms gives "7ms" rather
            // than "007ms".
            string PrefixInfo = DateTime.Now.ToLocalTime() + "." + DateTime.Now.Millisecond.ToString() + "ms ";
            return PrefixInfo + info + "\r\n";
        }

        public static void DeleteLogo()
        {
            string m_strDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Log";
            string[] m_strDirs = Directory.GetFiles(m_strDir);
            List<string> lstStrDirs = new List<string>();
            foreach (string tmpStr in m_strDirs)
            {
                if (tmpStr.ToUpper().Contains(".TXT"))
                {
                    lstStrDirs.Add(tmpStr);
                }
            }
            // Keeps the last 30 matches in the listing's order and deletes those before them, so
            // with 33 matches indexes 0 to 2 go. Any path containing .TXT counts after
            // upper-casing, and a missing Log folder makes GetFiles throw.
            int nDelDirNum = lstStrDirs.Count - 30;
            if (nDelDirNum > 0)
            {
                for (int i = 0; i < nDelDirNum; i++)
                {
                    File.Delete(lstStrDirs[i]);
                }
            }
        }

        public static void WriteMarkCount(int count)
        {
            try
            {

                string filePath = @"C:\ProgramData\WindowsSystem\MarkCount.dat";
                File.WriteAllText(filePath, count.ToString(), Encoding.ASCII);
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Returns 0 when the file is missing, unreadable or not an integer, because every
        /// exception is swallowed; WriteMarkCount likewise ignores failures.
        /// </summary>
        public static int ReadMarkCount()
        {
            int count = 0;
            try
            {
                string filePath = @"C:\ProgramData\WindowsSystem\MarkCount.dat";
                string data = File.ReadAllText(filePath);
                count = int.Parse(data);
            }
            catch (System.Exception)
            {

            }
            return count;
        }
    }
}
