/*
 * Keeps a recently opened file list in the current user's registry, under a fixed key path, with
 * values named "1", "2" and so on. GetMRU reads them in order, lowercases each name, and drops
 * files that no longer exist and repeated names. AddMRU puts the new name first, follows it with
 * earlier entries from GetMRU, and writes them back as values 1 to n. Both methods swallow every
 * exception: GetMRU returns what it gathered before the failure, and AddMRU may stop partway
 * through writing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace FenneLin
{
   static class RegAccess
    {
        /// <summary>
        /// 获取注册表最近打开的文件
        /// </summary>
        /// <returns></returns>
        static public string[] GetMRU()
        {
            List<string> fileList = new List<string>();
            try
            {
                // OpenSubKey returns null for a missing key, so the next call throws; the catch
                // then yields an empty array.
                RegistryKey regKey = Registry.CurrentUser.OpenSubKey("Software").OpenSubKey("ModuleWorks").OpenSubKey("STLView").OpenSubKey("Recent File List");
                for (int ctr = 0; ctr < regKey.ValueCount; ctr++)
                {
                    // Values are looked up by the names "1" to ValueCount. A missing name gives
                    // null, ToLower throws, and reading stops with the entries gathered so far.
                    string fileName = regKey.GetValue(string.Format("{0}", ctr + 1)) as string;
                    fileName = fileName.ToLower();
                    if (File.Exists(fileName))
                    {
                        if (!fileList.Contains(fileName))
                        {
                            fileList.Add(fileName);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return fileList.ToArray();
        }

        /// <summary>
        ///设置注册表最近打开的文件
        /// </summary>
        /// <param name="fileName"></param>
        static public void AddMRU(string fileName)
        {
            try
            {
                fileName = fileName.ToLower();
                string[] currentMRU = RegAccess.GetMRU();
                List<string> mruList = new List<string>();
                mruList.Add(fileName);
                foreach (string s in currentMRU)
                {
                    if (!mruList.Contains(s))
                    {
                        mruList.Add(s);
                        // The list holds at most four names. Example: new "c.stl" with stored [a,
                        // b, c, d] gives [c, a, b, d], because c is skipped and the loop breaks at
                        // d.
                        if (mruList.Count == 4) break;
                    }
                }
                RegistryKey regKey = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey("ModuleWorks").CreateSubKey("STLView").CreateSubKey("Recent File List");
                for (int ctr = 0; ctr < mruList.Count; ctr++)
                {
                    regKey.SetValue(string.Format("{0}", ctr + 1),
                                         mruList[ctr]);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
