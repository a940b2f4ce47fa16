namespace JalraNex
{
    /// <summary>
    /// Card registers of the offline (flash) download, the same words SingleOutMachineMarkForm names:
    /// the mode it reads, the save mode it sets, the flag the card clears when a job is stored and
    /// the flash slot that takes it.
    /// </summary>
    public static class CommandDefine
    {
        public const uint LSYSTEM_RUNNING_STATUS = 0x1FE10650;
        public const uint LSYSTEM_MARKTASK_FLAG = 0x1FE10654;
        public const uint SYSTEM_MARKTASK_WRITING_FLAG = 0x1FE1063C;
        public const uint SYSTEM_MARKTASK_INDEX = 0x1FE10640;
    }
}
