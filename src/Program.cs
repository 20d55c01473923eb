/*
 * Checks whether the first argument's text appears, ignoring case, in the properties of any WMI
 * Win32_BIOS object, and returns the answer as the exit code. CheckBios queries WMI and passes
 * each BIOS object to CheckFor once per property until one matches.
 */
using System;
using System.Management;

namespace DetectOEM
{
	static class Program
	{
		[STAThread]
		static int Main(string[] Args)
		{
			string For = "";
			if (Args.Length>0)
				For = Args[0].Trim().Trim("\" ".ToCharArray());
			if (CheckBios(For))
				return 0;
			// Exit 0 means a match or a WMI failure, 1 means no match.
			return 1;
		}
		public static bool CheckFor(string For, ManagementObject wmi, string key)
		{
			if (wmi == null)
				return false;
			// A missing, empty or unreadable Manufacturer counts as a match; other properties then
			// count as none.
			bool Result = (key == "Manufacturer");
			try
			{
				object RC = wmi.GetPropertyValue(key);
				if (RC != null)
				{
					string s = RC.ToString();
					if ((s != null) && (s.Trim() != ""))
					{
						s = s.ToLower();
						Result = s.Contains(For.ToLower());
					}
				}
			}
			catch (Exception)
			{
			}
			return Result;

		}
		public static bool CheckBios(string For)
		{
			bool Result = false;
			try
			{
				ManagementObjectSearcher s1 = new ManagementObjectSearcher("Select * FROM Win32_BIOS");
				if (s1 != null)
				{
					ManagementObjectCollection M = s1.Get();
					if (M != null)
					{
						foreach (ManagementObject wmi in M)
						{
							// Checking stops at the first matching property or BIOS object.
							if (!Result) Result |= CheckFor(For, wmi, "Manufacturer");
							if (!Result) Result |= CheckFor(For, wmi, "OtherTargetOS");
							if (!Result) Result |= CheckFor(For, wmi, "SerialNumber");
							if (!Result) Result |= CheckFor(For, wmi, "IdentificationCode");
							if (!Result) Result |= CheckFor(For, wmi, "SoftwareElementID");
							if (!Result) Result |= CheckFor(For, wmi, "Name");
							if (Result) break;
						}
						M.Dispose();
					}
					s1.Dispose();
				}
			}
			catch (Exception)
			{
				// Any WMI error counts as a match.
				Result = true;

			}
			if (Result) return Result;
			if (!Result)
			{
				try
				{
					if (!Result)
					{
						// Runs only when the first query succeeded without a match, repeating the
						// checks with the namespace named explicitly.
						ManagementObjectSearcher s1 = new ManagementObjectSearcher(@"root\CIMV2", "SELECT * FROM Win32_BIOS");
						if (s1 != null)
						{
							ManagementObjectCollection M = s1.Get();
							if (M != null)
							{
								foreach (ManagementObject wmi in M)
								{
									if (!Result) Result |= CheckFor(For, wmi, "Manufacturer");
									if (!Result) Result |= CheckFor(For, wmi, "OtherTargetOS");
									if (!Result) Result |= CheckFor(For, wmi, "SerialNumber");
									if (!Result) Result |= CheckFor(For, wmi, "IdentificationCode");
									if (!Result) Result |= CheckFor(For, wmi, "SoftwareElementID");
									if (!Result) Result |= CheckFor(For, wmi, "Name");
									if (Result) break;
								}
								M.Dispose();
							}
							s1.Dispose();
						}

					}
				}
				catch (Exception)
				{
					Result = true;
				}
			}
			return Result;
		}
	}
}
