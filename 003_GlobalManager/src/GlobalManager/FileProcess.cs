/*
 * Static file-system helpers for copying a file and for creating, emptying and removing folders;
 * IsFloaderExist falls back to CreateFloder when the folder is missing.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace GlobalManager
{
    /// <summary>
    /// 文件操作类
    /// </summary>
    [Serializable]
    public class FileProcess
    {
        /// <summary>
        /// 复制文件
        /// </summary>
        /// <param name="stSoureLoad"></param>
        /// <param name="stDestinationLoad"></param>
        public static void FileCopy(String stSoureLoad, String stDestinationLoad)
        {
            // If either path is null, nothing is copied and no error is raised.
            if (stSoureLoad == null || stDestinationLoad == null)
            {
                return;
            }
            // Identical path strings skip the copy, because File.Copy onto the same file throws;
            // the comparison is exact, so paths that differ only in case or form still reach
            // File.Copy.
            if (stSoureLoad.Equals(stDestinationLoad))
            {
                return;
            }
            // true overwrites an existing destination file.
            File.Copy(stSoureLoad, stDestinationLoad, true);
        }

        /// <summary>
        /// 创建文件夹
        /// </summary>
        /// <param name="stFloaderName"></param>
        public static void CreateFloder(String stFloaderName)
        {
            if (!Directory.Exists(stFloaderName))
            {
                Directory.CreateDirectory(stFloaderName);
            }
        }

        //删除文件夹
        public static void DeleteFloder(String stFloaderName)
        {
            if (Directory.Exists(stFloaderName))
            {
                // Recursive delete: the folder goes together with all its files and subfolders.
                Directory.Delete(stFloaderName, true);
            }
        }

        //判断文件夹是否存在 如果存在  清除文件  如果不存在创建
        public static void IsFloaderExist(String stFloaderName)
        {
            if (Directory.Exists(stFloaderName))
            {
                DirectoryInfo di = new DirectoryInfo(stFloaderName);
                FileInfo[] fi = di.GetFiles();
                // Only files directly inside the folder are deleted; subfolders and their contents
                // remain.
                foreach (FileInfo fiTemp in fi)
                {
                    fiTemp.Delete();
                }

            }
            else CreateFloder(stFloaderName);
        }
    }
}
