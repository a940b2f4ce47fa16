namespace LORDERIA.ObjectLibrary
{
    public class HM_DAL_UDMConfig
    {
        /// <summary>
        /// These are compile-time constants, so callers keep the old values until they are
        /// recompiled.
        /// </summary>
        public const int CONST_SegmentSize = 8;
        public const bool CONST_ReverseBytes=false;    //by default reverse bytes is false

        public HM_DAL_UDMConfig()
        {
            
        }
    }
}
