/*
 * Reads hardware identifiers through WMI (System.Management) and returns them as strings. Every
 * class name, query and property name comes from CCulture.GetString with a numeric key. The two
 * private helpers go through all instances of a WMI class and return the first property value they
 * can read. The public methods either call those helpers, joining several results, or run a query
 * and scan each result's properties by name. When nothing matches they return an empty string, but
 * a failing query or instance enumeration is not caught, and the class keeps no state between
 * calls.
 */
using System;
using System.Management;

namespace Lorderia.Framework.Security
{
	public sealed class SystemFingerprint
	{
		/// <summary>
		/// The private constructor leaves only the static methods for callers to use.
		/// </summary>
		private SystemFingerprint()
		{ }

        /// <summary>
        /// Returns the t_strVal2 property of the first instance of class t_strVal whose t_strVal3
        /// property, turned into text with ToString, equals a fixed string from CCulture.GetString.
        /// If reading t_strVal2 throws on a matching instance, that instance is skipped and the
        /// search goes on.
        /// </summary>
        private static string GetFilteredIdentifier(string t_strVal, string t_strVal2, string t_strVal3)
		{
			string result = string.Empty;
			ManagementClass managementClass = new ManagementClass(t_strVal);
			ManagementObjectCollection instances = managementClass.GetInstances();
			foreach (ManagementObject instance in instances)
			{
                if (instance[t_strVal3].ToString() == CCulture.GetString(-1706778303) && string.IsNullOrEmpty(result))
				{
					try
					{
						result = instance[t_strVal2].ToString();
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
        /// Returns the named property of the first instance whose value can be read and turned into
        /// text. A null value makes ToString throw, and the empty catch then moves on to the next
        /// instance, so no instances, or no readable ones, give an empty string.
        /// </summary>
        private static string GetIdentifier(string t_strVal1, string t_strVal2)
		{
			string result = string.Empty;
			ManagementClass managementClass = new ManagementClass(t_strVal1);
			ManagementObjectCollection instances = managementClass.GetInstances();
			foreach (ManagementObject instance in instances)
			{
				if (string.IsNullOrEmpty(result))
				{
					try
					{
						result = instance[t_strVal2].ToString();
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
		/// Tries three queries in turn, each with its own property name, and returns the first
		/// value read from any result. A query with no readable result falls through to the next
		/// one, and the empty string is returned only when all three yield nothing.
		/// </summary>
		public static string CpuId()
		{
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(CCulture.GetString(-1706778278));
			ManagementObjectCollection results = searcher.Get();
			string primaryValue = string.Empty;
			string tertiaryValue = string.Empty;
			string secondaryValue = string.Empty;

			foreach (ManagementObject item in results)
			{
				try
				{
                    primaryValue = item[CCulture.GetString(-1706777976)].ToString();
					return primaryValue;
				}
				catch
				{
				}
			}

            ManagementObjectSearcher secondSearcher = new ManagementObjectSearcher(CCulture.GetString(-1706777958));
			ManagementObjectCollection secondResults = secondSearcher.Get();
			foreach (ManagementObject item in secondResults)
			{
				try
				{
                    secondaryValue = item[CCulture.GetString(-1706777910)].ToString();
					return secondaryValue;
				}
				catch
				{
				}
			}

            ManagementObjectSearcher thirdSearcher = new ManagementObjectSearcher(CCulture.GetString(-1706777890));
			ManagementObjectCollection thirdResults = thirdSearcher.Get();
			foreach (ManagementObject item in thirdResults)
			{
				try
				{
                    tertiaryValue = item[CCulture.GetString(-1706778097)].ToString();
					return tertiaryValue;
				}
				catch
				{
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// Checks every property of every query result for a case-insensitive name match. The value
		/// comes back through "as string", so a match whose value is not a string gives null, and
		/// only the case with no match at all gives the empty string.
		/// </summary>
		public static string CDRomDeviceId()
		{
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(CCulture.GetString(-1706778095));
			ManagementObjectCollection results = searcher.Get();
			foreach (ManagementObject item in results)
			{
				PropertyDataCollection.PropertyDataEnumerator properties = item.Properties.GetEnumerator();
				while (properties.MoveNext())
				{
                    if (string.Compare(properties.Current.Name, CCulture.GetString(-1706778035), StringComparison.OrdinalIgnoreCase) == 0)
					{
						return properties.Current.Value as string;
					}
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// Uses the same property scan as CDRomDeviceId, with its own query and property name.
		/// </summary>
		public static string HardDiskFirstPartitionVolumeSerialNumber()
		{
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(CCulture.GetString(-1706778022));
			ManagementObjectCollection results = searcher.Get();
			foreach (ManagementObject item in results)
			{
				PropertyDataCollection.PropertyDataEnumerator properties = item.Properties.GetEnumerator();
				while (properties.MoveNext())
				{
                    if (string.Compare(properties.Current.Name, CCulture.GetString(-1706777725), StringComparison.OrdinalIgnoreCase) == 0)
					{
						return properties.Current.Value as string;
					}
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// Uses the same property-name key as VideoControllerDeviceId but runs a different query.
		/// </summary>
		public static string HardDiskDeviceId()
		{
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(CCulture.GetString(-1706777686));
			ManagementObjectCollection results = searcher.Get();
			foreach (ManagementObject item in results)
			{
				PropertyDataCollection.PropertyDataEnumerator properties = item.Properties.GetEnumerator();
				while (properties.MoveNext())
				{
                    if (string.Compare(properties.Current.Name, CCulture.GetString(-1706777846), StringComparison.OrdinalIgnoreCase) == 0)
					{
						return properties.Current.Value as string;
					}
				}
			}

			return string.Empty;
		}

		public static string VideoControllerDeviceId()
		{
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(CCulture.GetString(-1706777828));
			ManagementObjectCollection results = searcher.Get();
			foreach (ManagementObject item in results)
			{
				PropertyDataCollection.PropertyDataEnumerator properties = item.Properties.GetEnumerator();
				while (properties.MoveNext())
				{
                    if (string.Compare(properties.Current.Name, CCulture.GetString(-1706777846), StringComparison.OrdinalIgnoreCase) == 0)
					{
						return properties.Current.Value as string;
					}
				}
			}

			return string.Empty;
		}

		public static string BiosId()
		{

            // Appends six properties of one class with no separator between them, each read
            // through GetIdentifier. An unreadable part adds nothing, and parts "AB" and "C" give
            // the same result as "A" and "BC".
            return GetIdentifier(CCulture.GetString(-1706777792), CCulture.GetString(-1706777773)) +
                GetIdentifier(CCulture.GetString(-1706777792), CCulture.GetString(-1706777756)) +
                GetIdentifier(CCulture.GetString(-1706777792), CCulture.GetString(-1706777460)) +
                GetIdentifier(CCulture.GetString(-1706777792), CCulture.GetString(-1706777449)) +
                GetIdentifier(CCulture.GetString(-1706777792), CCulture.GetString(-1706777416)) +
                GetIdentifier(CCulture.GetString(-1706777792), CCulture.GetString(-1706777398));
		}

		/// <summary>
		/// Joins four properties of one class in the same unseparated way.
		/// </summary>
		public static string DiskId()
		{
            return GetIdentifier(CCulture.GetString(-1706777384), CCulture.GetString(-1706777362)) +
                  GetIdentifier(CCulture.GetString(-1706777384), CCulture.GetString(-1706777773)) +
                    GetIdentifier(CCulture.GetString(-1706777384), CCulture.GetString(-1706771399)) +
                  GetIdentifier(CCulture.GetString(-1706777384), CCulture.GetString(-1706777350));
		}

		/// <summary>
		/// Joins four properties of one class, two of whose keys are also used in DiskId.
		/// </summary>
		public static string MotherboardId()
		{
            return GetIdentifier(CCulture.GetString(-1706777587), CCulture.GetString(-1706777362)) +
                GetIdentifier(CCulture.GetString(-1706777587), CCulture.GetString(-1706777773)) +
                GetIdentifier(CCulture.GetString(-1706777587), CCulture.GetString(-1706774448)) +
                GetIdentifier(CCulture.GetString(-1706777587), CCulture.GetString(-1706777449)); 
		}

		/// <summary>
		/// Joins two properties of one class.
		/// </summary>
		public static string VideoCardId()
		{
            return GetIdentifier(CCulture.GetString(-1706777581), CCulture.GetString(-1706777537)) +
                GetIdentifier(CCulture.GetString(-1706777581), CCulture.GetString(-1706774448));
		}

        /// <summary>
        /// Uses the filtered lookup, so only the first instance whose filter property equals the
        /// fixed value counts, and the result is empty when none does.
        /// </summary>
        public static string MacId()
        {
            return GetFilteredIdentifier(CCulture.GetString(-1706777533), CCulture.GetString(-1706777477), CCulture.GetString(-1706777206));
        }

	}
}
