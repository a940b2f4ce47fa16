/*
 * Holds application settings in one instance created during type initialization. The constructor
 * defines each entry with a key, a section and a default, then reads them all once. The settings
 * cover four per-axis settings blocks, window placement, units, lens, modules and a list of preset
 * position strings. Presets are stored as a Count entry plus numbered "AxisPrePositionsN" keys in
 * the AxisPositions section. Callers edit the in-memory list with Clear and Add, then persist it
 * with WritePrePositions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace AxisControlLibrary.Configuration
{
    internal class Config
    {
        private static readonly Config instance = new Config();

        /// <summary>
        /// Slots 0 to 3 hold X, Y, Z and R, and the indexer uses (int)AxisType directly, so the
        /// enum values must follow that order.
        /// </summary>
        private readonly AxisSettings[] axisParameters = new AxisSettings[4];
        private readonly List<ConfigEntry<string>> prePositions = new List<ConfigEntry<string>>();

        private ConfigEntry<int> positionCount;

        private ConfigEntry<int> appXPos;
        private ConfigEntry<int> appYPos;
        private ConfigEntry<int> appWidth;
        private ConfigEntry<int> appHeight;
        private ConfigEntry<string> appDefindPositions;
        private ConfigEntry<int> units;
        private ConfigEntry<int> currentLens;
        private ConfigEntry<string> modules;

        private Config()
        {
            axisParameters[0] = new AxisSettings("X");
            axisParameters[1] = new AxisSettings("Y");
            axisParameters[2] = new AxisSettings("Z");
            axisParameters[3] = new AxisSettings("R");
            appXPos = new ConfigEntry<int>("AppXPos", "General", 0);
            appYPos = new ConfigEntry<int>("AppYPos", "General", 0);
            appWidth = new ConfigEntry<int>("AppWidth", "General", 500);
            appHeight = new ConfigEntry<int>("AppHeight", "General", 500);
            Units = new ConfigEntry<int>("Units", "General", 1);
            CurrentLens = new ConfigEntry<int>("CurrentLens", "General", 1);
            positionCount = new ConfigEntry<int>("Count", "AxisPositions", 0);
            appDefindPositions = new ConfigEntry<string>("Axis PrePositions", "AxisPositions", string.Empty);
            Modules = new ConfigEntry<string>("Modules", "General", string.Empty);

            Read();
        }

        internal static Config Instance
        {
            get { return instance; }
        }

        internal ConfigEntry<int> Units
        {
            get { return units; }
            set { units = value; }
        }

        internal ConfigEntry<int> CurrentLens
        {
            get { return currentLens; }
            set { currentLens = value; }
        }

        internal ConfigEntry<string> Modules
        {
            get { return modules; }
            set { modules = value; }
        }

        /// <summary>
        /// An AxisType whose integer value is outside 0 to 3 throws IndexOutOfRangeException.
        /// </summary>
        internal AxisSettings this[AxisType i]
        {
            get { return axisParameters[(int)i]; }
        }

        /// <summary>
        /// The whole AxisPositions section is deleted through a temporary entry, and nothing is
        /// written if that delete fails. The delete also removes the "Axis PrePositions" value from
        /// that section, which this method does not write back.
        /// </summary>
        internal void WritePrePositions()
        {
            const string Section = "AxisPositions";

            positionCount.Value = prePositions.Count;
            var e = new ConfigEntry<string>("AxisPrePositions", Section, string.Empty);
            if (e.IniDeleteSection())
            {
                positionCount.Write();
                for (int i = 0; i < positionCount; i++)
                {
                    prePositions[i].Write();
                }
            }
        }

        internal void ClearPrePositionList()
        {
            prePositions.Clear();
        }

        /// <summary>
        /// The key suffix is the list count before adding, so entries added after a Clear get keys
        /// 0, 1, 2 and so on, matching what Read expects.
        /// </summary>
        internal void AddPrepositions(string position)
        {
            const string Section = "AxisPositions";
            var e = new ConfigEntry<string>("AxisPrePositions" + prePositions.Count, Section, position);
            prePositions.Add(e);
        }

        internal int GetNumberOfPrePositions()
        {
            return prePositions.Count;
        }

        /// <summary>
        /// An index at or beyond the count returns an empty string rather than throwing.
        /// </summary>
        internal string GetPrepositions(int i)
        {
            if (prePositions.Count > i)
            {
                return prePositions[i].Value;
            }

            return string.Empty;
        }

        /// <summary>
        /// Preset positions are rebuilt from scratch. Count is read first, then keys 0 to Count-1,
        /// and a missing key falls back to an empty string. With Count 2, entries AxisPrePositions0
        /// and AxisPrePositions1 are loaded.
        /// </summary>
        private void Read()
        {
            const string Section = "AxisPositions";

            appXPos.Read();
            appYPos.Read();
            appWidth.Read();
            appHeight.Read();
            appDefindPositions.Read();
            Units.Read();
            CurrentLens.Read();
            for (int i = 0; i < 4; i++)
            {
                axisParameters[i].Read();
            }

            positionCount.Read();
            prePositions.Clear();
            for (int i = 0; i < positionCount; i++)
            {
                var entry = new ConfigEntry<string>("AxisPrePositions" + i.ToString(CultureInfo.InvariantCulture), Section, string.Empty);
                entry.Read();
                prePositions.Add(entry);
            }

            Modules.Read();
        }
    }
}
