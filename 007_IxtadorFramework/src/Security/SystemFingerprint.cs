/*
 * Reads hardware properties through WMI and returns them as strings that can serve as a machine
 * identifier. The two private Identifier overloads enumerate a WMI class and return the first
 * instance's property that can be read, optionally only from instances whose guard property reads
 * "True". The composite methods join several Identifier results without a separator. The
 * single-value methods run a query, take the first instance, and look up one property by name.
 * Missing instances or properties mostly end in an empty string rather than an exception.
 */
using System;
using System.Linq;
using System.Management;

namespace Ixtador.Framework.Security
{
    /// <summary>
    /// Gets a unique Identifier from the hardware of the machine based on the CPU identification string
    /// </summary>
    public sealed class SystemFingerprint
    {
        /// <summary>
        /// Get WMI identifier from hardware
        /// </summary>
        /// <param name="wmiClass"></param>
        /// <param name="wmiProperty"></param>
        /// <param name="wmiMustBeTrue"></param>
        /// <returns></returns>
        private static string Identifier(string wmiClass, string wmiProperty, string wmiMustBeTrue)
        {
            // This empty string is what the method returns when no instance passes the guard or
            // every property read fails.
            string result = string.Empty;
            ManagementClass mc = new ManagementClass(wmiClass);
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                // The guard value is compared as text, so only an exact "True" string lets an
                // instance through. For example, an adapter whose IPEnabled is False is skipped
                // and the next one is tried.
                if (mo[wmiMustBeTrue].ToString() == "True" && string.IsNullOrEmpty(result))
                {
                    try
                    {
                        // A missing property or a null value makes this line throw. The empty
                        // catch below then moves the loop on to the next instance.
                        result = mo[wmiProperty].ToString();
                        break;
                    }
                    catch
                    {
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Get WMI class
        /// </summary>
        /// <param name="wmiClass"></param>
        /// <param name="wmiProperty"></param>
        /// <returns></returns>
        private static string Identifier(string wmiClass, string wmiProperty)
        {
            string result = string.Empty;
            ManagementClass mc = new ManagementClass(wmiClass);
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                // With no guard, the first instance whose property can be read wins, even if its
                // value is an empty string, because the break follows the assignment.
                if (string.IsNullOrEmpty(result))
                {
                    try
                    {
                        result = mo[wmiProperty].ToString();
                        break;
                    }
                    catch
                    {
                    }
                }
            }
            // A class with no instances also ends here with an empty string.
            return result;
        }

        /// <summary>
        /// CPU identification
        /// </summary>
        /// <returns></returns>
        public static string CpuId()
        {
            // Three sources are tried in order: processor ProcessorId, then motherboard
            // IdentifyingNumber, then video controller DeviceId. The first readable value is
            // returned, so the caller cannot tell which source produced it.
            ManagementObjectSearcher mos = new ManagementObjectSearcher("select * from Win32_Processor");
            ManagementObjectCollection moc = mos.Get();
            string result = string.Empty;
            string mbInfo = string.Empty;
            string videoInfo = string.Empty;
            const string filter = "ProcessorId";
            foreach (ManagementObject mo in moc)
            {
                try
                {
                    // The first processor with a readable ProcessorId ends the method. A read
                    // failure on every processor falls through to the motherboard query.
                    result = mo[filter].ToString();
                    return result;
                }
                catch
                {
                }
            }

            // This query is reached only when no processor gave a readable ProcessorId.
            ManagementObjectSearcher mffos = new ManagementObjectSearcher("SELECT IdentifyingNumber FROM Win32_MotherboardDevice");
            ManagementObjectCollection mfmoc = mffos.Get();
            const string mfFilter = "IdentifyingNumber";
            foreach (ManagementObject mo in mfmoc)
            {
                try
                {
                    mbInfo = mo[mfFilter].ToString();
                    return mbInfo;
                }
                catch
                {
                }
            }

            // This is the last fallback, used only when neither a processor nor a motherboard
            // device produced a value.
            ManagementObjectSearcher vos = new ManagementObjectSearcher("select * from Win32_VideoController");
            ManagementObjectCollection voc = vos.Get();
            const string videoFilter = "DeviceId";
            foreach (ManagementObject mo in voc)
            {
                try
                {
                    videoInfo = mo[videoFilter].ToString();
                    return videoInfo;
                }
                catch
                {
                }
            }

            // An empty string here means all three sources failed.
            return string.Empty;
        }

        /// <summary>
        /// CD-ROM identification
        /// </summary>
        /// <returns></returns>
        public static string CDRomDeviceId()
        {
            // Only the first CD-ROM drive is examined. FirstOrDefault gives null when there is
            // none, which leads to the empty-string return.
            ManagementObject mngObjDat = new ManagementObjectSearcher("select * from Win32_CDROMDrive").Get().OfType<ManagementObject>().FirstOrDefault();
            if (mngObjDat != null)
            {
                foreach (PropertyData prop in mngObjDat.Properties)
                {
                    // Properties are scanned by name, case-insensitively, instead of using the
                    // indexer, so a missing property returns an empty string rather than throwing.
                    if (string.Compare(prop.Name, "DeviceID", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // The as cast gives null for a null or non-string value, so this method
                        // can return null as well as an empty string.
                        string result = prop.Value as string;
                        return result;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// HardDisk Volume Serial Number
        /// </summary>
        /// <returns></returns>
        public static string HardDiskFirstPartitionVolumeSerialNumber()
        {
            // Only the first partition in the query result is used. If it has no property of that
            // name, the loop ends and an empty string is returned.
            ManagementObject mngObjDat = new ManagementObjectSearcher("select * from Win32_DiskPartition").Get().OfType<ManagementObject>().FirstOrDefault();

            if (mngObjDat != null)
            {
                foreach (PropertyData prop in mngObjDat.Properties)
                {
                    if (string.Compare(prop.Name, "VolumeSerialNumber", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // The same as cast applies here: a null or non-string value is returned as
                        // null.
                        string result = prop.Value as string;

                        return result;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Hard disk identification
        /// </summary>
        /// <returns></returns>
        public static string HardDiskDeviceId()
        {
            // This is the Model text of the first disk drive, not a serial number. DiskId reads
            // the serial instead.
            ManagementObject mngObjDat = new ManagementObjectSearcher("select * from Win32_DiskDrive").Get().OfType<ManagementObject>().FirstOrDefault();
            if (mngObjDat != null)
            {
                foreach (PropertyData prop in mngObjDat.Properties)
                {
                    if (string.Compare(prop.Name, "Model", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        string result = prop.Value as string;
                        return result;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Video Controller identification
        /// </summary>
        /// <returns></returns>
        public static string VideoControllerDeviceId()
        {
            // This reads the Model property of the first Win32_DesktopMonitor instance.
            ManagementObject mngObjDat = new ManagementObjectSearcher("select * from Win32_DesktopMonitor").Get().OfType<ManagementObject>().FirstOrDefault();

            if (mngObjDat != null)
            {
                foreach (PropertyData prop in mngObjDat.Properties)
                {
                    if (string.Compare(prop.Name, "Model", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        string result = prop.Value as string;
                        return result;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Return BiosId from the mother board
        /// </summary>
        /// <returns></returns>
        public static string BiosId()
        {
            // Six BIOS values are joined with no separator. A failed read adds an empty string, so
            // "A" + "" + "B" and "AB" + "" + "" produce the same result.
            return Identifier("Win32_BIOS", "Manufacturer")
                       + Identifier("Win32_BIOS", "SMBIOSBIOSVersion")
                       + Identifier("Win32_BIOS", "IdentificationCode")
                       + Identifier("Win32_BIOS", "SerialNumber")
                       + Identifier("Win32_BIOS", "ReleaseDate")
                       + Identifier("Win32_BIOS", "Version");
        }

        /// <summary>
        /// Return unique id
        /// </summary>
        /// <returns></returns>
        public static string DiskId()
        {
            // This is the serial number of the first disk-drive instance whose SerialNumber can be
            // read.
            return Identifier("Win32_DiskDrive", "SerialNumber");
        }

        /// <summary>
        /// Return unique motherboard id
        /// </summary>
        /// <returns></returns>
        public static string MotherboardId()
        {
            // Each Identifier call runs its own WMI enumeration, so this composite queries
            // Win32_BaseBoard four times.
            return Identifier("Win32_BaseBoard", "Model")
                + Identifier("Win32_BaseBoard", "Manufacturer")
                + Identifier("Win32_BaseBoard", "Name")
                + Identifier("Win32_BaseBoard", "SerialNumber");
        }

        /// <summary>
        /// Return unique video card id
        /// </summary>
        /// <returns></returns>
        public static string VideoCardId()
        {
            // Driver version and name each come from the first video controller whose value can be
            // read. These may be different controllers.
            return Identifier("Win32_VideoController", "DriverVersion")
                + Identifier("Win32_VideoController", "Name");
        }

        /// <summary>
        /// Return unique Mac Address
        /// </summary>
        /// <returns></returns>
        public static string MacId()
        {
            // Only adapters whose IPEnabled reads "True" are considered, and the MAC of the first
            // such adapter is returned.
            return Identifier("Win32_NetworkAdapterConfiguration", "MACAddress", "IPEnabled");
        }
    }
}
