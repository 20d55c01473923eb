// Stand-in for WMI (System.Management) where Windows is not the host: only the members DetectOEM calls.
// A query of Win32_BIOS gives one object whose properties are read, when asked, from the SMBIOS files
// in /sys/class/dmi/id, or in the folder that DMI_ID_DIR names; any other class gives no object.
using System;
using System.Collections;
using System.IO;

namespace System.Management
{
	public class ManagementObjectSearcher : IDisposable
	{
		string Query;
		public ManagementObjectSearcher(string query) : this(null, query)
		{
		}
		public ManagementObjectSearcher(string scope, string query)
		{
			Query = query;
		}
		public ManagementObjectCollection Get()
		{
			string[] Words = Query.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (string.Equals(Words[Words.Length - 1], "Win32_BIOS", StringComparison.OrdinalIgnoreCase))
				return new ManagementObjectCollection(new ManagementObject[] { new ManagementObject() });
			return new ManagementObjectCollection(new ManagementObject[0]);
		}
		public void Dispose()
		{
		}
	}
	public class ManagementObjectCollection : IDisposable
	{
		ManagementObject[] Objects;
		internal ManagementObjectCollection(ManagementObject[] objects)
		{
			Objects = objects;
		}
		public IEnumerator GetEnumerator()
		{
			return Objects.GetEnumerator();
		}
		public void Dispose()
		{
		}
	}
	public class ManagementObject
	{
		public object GetPropertyValue(string key)
		{
			string FileName;
			switch (key)
			{
				case "Manufacturer": FileName = "bios_vendor"; break;
				case "Name":
				case "SoftwareElementID": FileName = "bios_version"; break;
				case "SerialNumber": FileName = "product_serial"; break;
				// A property name not listed here gives null in this stub, unlike WMI, which
				// throws ManagementException.
				default: return null;
			}
			string Dir = Environment.GetEnvironmentVariable("DMI_ID_DIR") ?? "/sys/class/dmi/id";
			string PathName = Path.Combine(Dir, FileName);
			if (!File.Exists(PathName))
				return null;
			return File.ReadAllText(PathName).Trim();
		}
	}
}
