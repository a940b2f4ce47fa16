/*
 * Holds a serializable set of date and time settings: one flag plus a pair of "in" and "def"
 * strings for each of year, month, day, hour, minute, second and week. initialize sets the flag to
 * false and every string to empty. A default struct leaves its strings null, so callers that need
 * empty strings must call initialize first.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace EvdeVio.Object.Dialog
{
    [Serializable]
    public struct SelfDefineDate
    {
        /// <summary>
        /// initialize clears this flag, and nothing in this struct ever sets it to true.
        /// </summary>
        public bool IsSelfDefDate;
        public string inYearStr;
        public string defYearStr;
        public string inMonthStr;
        public string defMonthStr;
        public string inDayStr;
        public string defDayStr;
        public string inHourStr;
        public string defHourStr;
        public string inMinStr;
        public string defMinStr;
        public string inSecStr;
        public string defSecStr;
        public string inWeekStr;
        public string defWeekStr;

        public void initialize()
        {
            IsSelfDefDate = false;
            this.inYearStr = "";
            this.inMonthStr = "";
            this.inDayStr = "";
            this.inWeekStr = "";
            this.inHourStr = "";
            this.inMinStr = "";
            this.inSecStr = "";
            this.defYearStr = "";
            this.defMonthStr = "";
            this.defDayStr = "";
            this.defWeekStr = "";
            this.defHourStr = "";
            this.defMinStr = "";
            this.defSecStr = "";
        }
    }
}
