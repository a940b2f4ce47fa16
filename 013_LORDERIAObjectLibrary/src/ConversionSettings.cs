/*
 * Keeps export settings in two parallel lists that AddSetting grows together, so each value sits
 * at its key's index. Re-adding a key appends an entry that GetSetting never reaches, since
 * IndexOf finds the first match; a missing key and a stored null both return null.
 */
using System;
using System.Collections;

#region Using Directives

#endregion

namespace LORDERIA.ObjectLibrary
{
    public class ConversionSettings
    {
        private readonly ArrayList settingEntries = new ArrayList();
        private readonly ArrayList valueEntries = new ArrayList();

        public void AddSetting(EN_FileExportSettings setting, object settingValue)
        {
            settingEntries.Add(setting);
            valueEntries.Add(settingValue);
        }

        public object GetSetting(EN_FileExportSettings setting)
        {
            int index = settingEntries.IndexOf(setting);
            if (index == -1)
            {
                return null;
            }
            else
            {
                return valueEntries[index];
            }
        }
    }
}
