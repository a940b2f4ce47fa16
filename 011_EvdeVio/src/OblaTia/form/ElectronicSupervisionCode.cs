/*
 * Saves and restores the settings held in GlobalManager.ElectronicSupervisionCodeMark to and from
 * DataBaseSet.xml through SystemConfig. WriteXml stores every field as text under a fixed key.
 * ReadXml reads the same keys back and parses each value into its field type, so both methods must
 * keep the same key-to-field pairing.
 */
using EvdeVio.Object.Dialog;
using System;

namespace OblaTia.form
{
    public class ElectronicSupervisionCode
    {
        //! 写入DataBaseSet.xml内容
        public static void WriteXml()
        {
            // The file name is set before the writes so that they target DataBaseSet.xml. Key
            // names differ from field names: FileLoad holds stFilePath and FilePath holds stPath,
            // and ReadXml reads them back the same way.
            SystemConfig.SetXML_Name("DataBaseSet.xml");
            SystemConfig.WriteConfigData("Type", GlobalManager.ElectronicSupervisionCodeMark.eType.ToString());
            SystemConfig.WriteConfigData("FileLoad", GlobalManager.ElectronicSupervisionCodeMark.stFilePath);
            SystemConfig.WriteConfigData("FilePath", GlobalManager.ElectronicSupervisionCodeMark.stPath);
            SystemConfig.WriteConfigData("Server", GlobalManager.ElectronicSupervisionCodeMark.stServer);
            SystemConfig.WriteConfigData("UserName", GlobalManager.ElectronicSupervisionCodeMark.stUserName);
            SystemConfig.WriteConfigData("PassWd", GlobalManager.ElectronicSupervisionCodeMark.stPasswd);
            SystemConfig.WriteConfigData("LimitBitLength", GlobalManager.ElectronicSupervisionCodeMark.nLimitBitLength.ToString());
            SystemConfig.WriteConfigData("ReadRecordNum", GlobalManager.ElectronicSupervisionCodeMark.nReadRecordNum.ToString());
            SystemConfig.WriteConfigData("CurrectProductCode", GlobalManager.ElectronicSupervisionCodeMark.stCurrectProductCode);
            SystemConfig.WriteConfigData("ImportTxtLoad", GlobalManager.ElectronicSupervisionCodeMark.stImportTxtLoad);
            SystemConfig.WriteConfigData("LimitRecordNum", GlobalManager.ElectronicSupervisionCodeMark.nLimitRecordNum.ToString());
            // bool.ToString writes "True" or "False", which bool.Parse in ReadXml accepts.
            SystemConfig.WriteConfigData("LimitRecordNumEnable", GlobalManager.ElectronicSupervisionCodeMark.bLimitRecordEnable.ToString());
        }

        //! 读取DataBaseSet.xml内容
        public static void ReadXml()
        {
            string strFilePath = AppDomain.CurrentDomain.BaseDirectory + "DataBaseSet.xml";
            // When the file is absent, nothing is read and every field keeps its current value.
            if (System.IO.File.Exists(strFilePath))
            {
                SystemConfig.SetXML_Name("DataBaseSet.xml");
                // Enum.Parse ignores case here. A missing key yields string.Empty, which
                // Enum.Parse rejects with ArgumentException and Int32.Parse or bool.Parse reject
                // with FormatException. Fields assigned before the throwing line have already
                // changed.
                GlobalManager.ElectronicSupervisionCodeMark.eType = (GlobalManager.DataBaseType)Enum.Parse(typeof(GlobalManager.DataBaseType), SystemConfig.GetConfigData("Type", string.Empty), true);
                GlobalManager.ElectronicSupervisionCodeMark.stFilePath = SystemConfig.GetConfigData("FileLoad", string.Empty);
                GlobalManager.ElectronicSupervisionCodeMark.stPath = SystemConfig.GetConfigData("FilePath", string.Empty);
                GlobalManager.ElectronicSupervisionCodeMark.stServer=SystemConfig.GetConfigData("Server", string.Empty);
                GlobalManager.ElectronicSupervisionCodeMark.stUserName = SystemConfig.GetConfigData("UserName", string.Empty);
                GlobalManager.ElectronicSupervisionCodeMark.stPasswd = SystemConfig.GetConfigData("PassWd", string.Empty);
                GlobalManager.ElectronicSupervisionCodeMark.nLimitBitLength = Int32.Parse(SystemConfig.GetConfigData("LimitBitLength", string.Empty));
                GlobalManager.ElectronicSupervisionCodeMark.nReadRecordNum = Int32.Parse(SystemConfig.GetConfigData("ReadRecordNum", string.Empty));
                GlobalManager.ElectronicSupervisionCodeMark.stCurrectProductCode = SystemConfig.GetConfigData("CurrectProductCode", string.Empty);
                GlobalManager.ElectronicSupervisionCodeMark.stImportTxtLoad = SystemConfig.GetConfigData("ImportTxtLoad", string.Empty);
                GlobalManager.ElectronicSupervisionCodeMark.nLimitRecordNum = Int32.Parse(SystemConfig.GetConfigData("LimitRecordNum", string.Empty));
                GlobalManager.ElectronicSupervisionCodeMark.bLimitRecordEnable = bool.Parse(SystemConfig.GetConfigData("LimitRecordNumEnable", string.Empty));
            }
        }
    }
}
