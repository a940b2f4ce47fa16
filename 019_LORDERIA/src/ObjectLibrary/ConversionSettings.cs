/*
 * Keeps export settings as keys and values in two parallel lists, appended together so each pair
 * shares one index.
 */
using System;
using System.Collections;

namespace LORDERIA.ObjectLibrary
{
	/// <summary>
	/// Summary description for ConversionSettings.
	/// </summary>
	public class ConversionSettings
	{
		private ArrayList settingEntries;
		private ArrayList valueEntries;

		public ConversionSettings()
		{
            settingEntries = new ArrayList();
            valueEntries = new ArrayList();
		}
        public void AddSetting(EN_FileExportSettings setting, object settingValue)
        {
            settingEntries.Add(setting);
            valueEntries.Add(settingValue);
        }

        public object GetSetting(EN_FileExportSettings setting)
        {
            // IndexOf returns the first match, so a repeated setting keeps its first value; an
            // absent one gives null.
            int index = settingEntries.IndexOf(setting);
            if (index == -1)
                return null;
            return valueEntries[index];
        }

    }
}
