/*
 * Loads and saves SystemParamStruct as a binary file, systemParam.dat, in the application base
 * folder, and keeps systemParam1.dat as a copy of the last file that loaded. Loading returns
 * defaults when no file exists, refreshes the backup after a good read, and falls back to the
 * backup when the read fails. Errors are logged and shown in message boxes. Saving replaces the
 * primary file under a lock that only orders concurrent saves.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;

namespace GlobalManager
{
    public static class SystemParamClass
    {
        //定义临时存储路径
        static string systemParamPath = AppDomain.CurrentDomain.BaseDirectory + "systemParam.dat";
        static string systemParamBackupPath = AppDomain.CurrentDomain.BaseDirectory + "systemParam1.dat";
        static object saveLock = new object();
        /// <summary>
        /// 加载系统配置文件
        /// </summary>
        /// <returns></returns>
        public static SystemParamStruct Read_PreferenceData()
        {
            SystemParamStruct systemParamStruct = new SystemParamStruct();
            
            Stream stream = null;
            try
            {
                // These defaults are returned when the file is absent or unreadable; a successful
                // read replaces the whole object, laser settings included.
                systemParamStruct = new SystemParamStruct();
                systemParamStruct.m_laserSet = new Laser_Set();

                laser_Parameter laserpara = new laser_Parameter();
                mark_Parameter markpara = new mark_Parameter();
                systemParamStruct.m_laserSet.m_laser = new Laser(laserpara, markpara);

                systemParamStruct.m_laserSet.m_laser.laserName = "IPG Laser";

                if (File.Exists(systemParamPath))
                {
                    stream = File.Open(systemParamPath, FileMode.Open);
                    BinaryFormatter binFormat = new BinaryFormatter();
                    systemParamStruct = (SystemParamStruct)binFormat.Deserialize(stream);
                    stream.Close();
                    
                    // The backup is refreshed only after the primary has deserialized, so it holds
                    // the last primary that loaded. File.Copy without overwrite needs the old copy
                    // deleted first.
                    if (File.Exists(systemParamBackupPath))
                    {
                        File.Delete(systemParamBackupPath);
                    }
                    
                    File.Copy(systemParamPath, systemParamBackupPath);
                    
                    System.Threading.Thread.Sleep(1);
                }
                
            }
            catch (Exception er)
            {
                // Closing releases the file handle before the backup is tried. A failure during
                // the backup refresh also lands in this block, so an already loaded primary is
                // then replaced by the backup if one exists.
                if (stream != null)
                    stream.Close();
                
                CGlobalDataManager.Loginfo.WriteLoginfo("打开系统配置文件失败Read_PreferenceData Error:" + er.ToString());
                //当前配置文件打开失败时需要尝试打开备份配置文件
                try
                {
                    if (File.Exists(systemParamBackupPath))
                    {
                        Stream backupStream = File.Open(systemParamBackupPath, FileMode.Open);
                        BinaryFormatter backupFormat = new BinaryFormatter();
                        systemParamStruct = (SystemParamStruct)backupFormat.Deserialize(backupStream);
                        backupStream.Close();
                    }
                    else
                    {
                        // With no backup the user is told, and the object built so far is
                        // returned.
                        MessageBox.Show("配置文件错误");
                    }
                }
                catch (Exception er1)
                {
                    MessageBox.Show("Read_PreferenceData Error:" + er.ToString());
                    CGlobalDataManager.Loginfo.WriteLoginfo("打开备份系统配置文件失败Read_PreferenceData Error:" + er1.ToString());
                }

            }
            return systemParamStruct;
        }

        /// <summary>
        /// 保存系统配置文件
        /// </summary>
        /// <param name="param"></param>
        public static void Save_PreferenceData(SystemParamStruct param)
        {
            // Orders concurrent saves within this process; Read_PreferenceData does not take this
            // lock.
            lock (saveLock)
            {
                FileStream stream = null;
                try
                {
                    // The primary is deleted before writing, so a failure during serialization
                    // leaves it missing or partial, and the next load then turns to the backup.
                    if (File.Exists(systemParamPath))
                    {
                        File.Delete(systemParamPath);
                    }
                    // WriteThrough together with Flush(true) asks the system to push the bytes
                    // through its cache to the disk before Close; the buffer is 100 KB.
                    stream = new FileStream(systemParamPath, FileMode.Create, FileAccess.Write, FileShare.None, 1024 * 100, FileOptions.WriteThrough);
                    BinaryFormatter binFormat = new BinaryFormatter();
                    //序列化，保存配置
                    binFormat.Serialize(stream, param);
                    stream.Flush(true);
                    stream.Close();
                }
                catch (Exception er)
                {
                    if (stream != null)
                        stream.Close();

                    CGlobalDataManager.Loginfo.WriteLoginfo("Save_PreferenceData Error:" + er.ToString());
                    MessageBox.Show("Save_PreferenceData Error:" + er.ToString());
                }
            }
        }
    }
}
