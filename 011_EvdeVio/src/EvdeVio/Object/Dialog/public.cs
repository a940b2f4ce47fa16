/*
 * Process-wide state shared through a static field, plus a plain day/hour/minute/second holder.
 */
using System;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using CGlobalDataManager;

namespace EvdeVio.Object.Dialog
{
    public class GlobalDataClass
    {
        public static int m_languageId = 0;       //系统使用的语言ID 0代表中文 1代表英语繁体
    }

    public class dateStruct
    {
        public int m_day;
        public int m_hour;
        public int m_miniute;
        public int m_second;
    }
}
