/*
 * Loads DAQ channel settings rows through the data layer into an in-memory list of chart entries,
 * capped at a caller-given count, and writes single edits back. InitChartInfo fills the shared
 * list that GetChartInfo, GetChartChannelCount and UpdateChartInfo read or change. The two
 * converters copy the same eleven fields, one in each direction.
 */
using System.Collections.Generic;
namespace HM_Common
{
    public class clsDaqManager
    {
        /// <summary>
        /// Entry i holds a copy of the i-th row returned by GetModelList during the last
        /// InitChartInfo.
        /// </summary>
        private List<clsChartInfo> m_arrChartInfo = new List<clsChartInfo>();
        private Maticsoft.BLL.HM.DaqChannelSettings m_bllDaqChannelSettings = new Maticsoft.BLL.HM.DaqChannelSettings();
        public void InitChartInfo(int nMaxCount)
        {
            m_arrChartInfo.Clear();
            List<Maticsoft.Model.HM.DaqChannelSettings> arrDaqSettings = new List<Maticsoft.Model.HM.DaqChannelSettings>();
            // The condition 1=1 is always true, so it filters out no row.
            arrDaqSettings = m_bllDaqChannelSettings.GetModelList("1=1");

            int i = 0;
            int nLength = arrDaqSettings.Count;
            // With 10 rows and nMaxCount 8, 8 entries are kept; with 5 rows, all 5; with nMaxCount
            // of zero or less, the list stays empty.
            if (nLength >= nMaxCount)
            {
                nLength = nMaxCount;
            }
            for (i = 0; i < nLength; i++)
            {
                // The list was cleared above, so inserting at i acts as an append.
                m_arrChartInfo.Insert(i, DaqSettingsToclsChartInfo(arrDaqSettings[i]));
            }
        }
        /// <summary>
        /// Builds a new chart entry field by field; a field added to the settings model must be
        /// copied here and in clsChartInfoToDaqSettings.
        /// </summary>
        public clsChartInfo DaqSettingsToclsChartInfo(Maticsoft.Model.HM.DaqChannelSettings tempDaqSettings)
        {
           clsChartInfo  tempChartInfo = new  clsChartInfo();
           tempChartInfo.ID = tempDaqSettings.ID ;
           tempChartInfo.m_bEnabled = tempDaqSettings.m_bEnabled;
           tempChartInfo.m_crColor = tempDaqSettings.m_crColor;
           tempChartInfo.m_nAxisY = tempDaqSettings.m_nAxisY;
           tempChartInfo.m_nChannel = tempDaqSettings.m_nChannel;
           tempChartInfo.m_nDataFormat = tempDaqSettings.m_nDataFormat;
           tempChartInfo.m_nDataType = tempDaqSettings.m_nDataType;
           tempChartInfo.m_nParamID = tempDaqSettings.m_nParamID;
           tempChartInfo.m_strLabel = tempDaqSettings.m_strLabel;
           tempChartInfo.m_strUnit = tempDaqSettings.m_strUnit;
           tempChartInfo.m_uAddr = tempDaqSettings.m_uAddr;
           return tempChartInfo;
        }

        /// <summary>
        /// Produces a plain model object from a chart entry so it can be passed to the data layer's
        /// Update.
        /// </summary>
        public Maticsoft.Model.HM.DaqChannelSettings clsChartInfoToDaqSettings(clsChartInfo tempChartInfo)
        {
            Maticsoft.Model.HM.DaqChannelSettings tempDaqSettings =new Maticsoft.Model.HM.DaqChannelSettings ();
            tempDaqSettings.ID = tempChartInfo.ID;
            tempDaqSettings.m_bEnabled = tempChartInfo.m_bEnabled;
            tempDaqSettings.m_crColor = tempChartInfo.m_crColor;
            tempDaqSettings.m_nAxisY = tempChartInfo.m_nAxisY;
            tempDaqSettings.m_nChannel = tempChartInfo.m_nChannel;
            tempDaqSettings.m_nDataFormat = tempChartInfo.m_nDataFormat;
            tempDaqSettings.m_nDataType = tempChartInfo.m_nDataType;
            tempDaqSettings.m_nParamID = tempChartInfo.m_nParamID;
            tempDaqSettings.m_strLabel = tempChartInfo.m_strLabel;
            tempDaqSettings.m_strUnit = tempChartInfo.m_strUnit;
            tempDaqSettings.m_uAddr = tempChartInfo.m_uAddr;
           return tempDaqSettings;
        }

        public clsChartInfo GetChartInfo(int nIndex)
        {
            // An index outside 0 to Count-1 throws ArgumentOutOfRangeException.
            return m_arrChartInfo[nIndex];
        }
        public int GetChartChannelCount()
        {
            return m_arrChartInfo.Count;
        }
        public void UpdateChartInfo(int nIndex, clsChartInfo cChartInfo)
        {
            // The cached entry is replaced before the data-layer write, so a failing Update still
            // leaves the new value in the list.
            m_arrChartInfo[nIndex] = cChartInfo;
            m_bllDaqChannelSettings.Update(clsChartInfoToDaqSettings(cChartInfo));
        }
    }
}
