/*
 * Groups clock fields: six single bytes and an unsigned 16-bit year.
 */
namespace JalraNex
{
    struct _RTC_TIME_T
    {
        public byte second;
        public byte minute;
        public byte hour;
        public byte day;
        public byte week;
        public byte month;
        public ushort year;
    }
}
