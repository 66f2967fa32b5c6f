using System;
using System.IO;
using System.Reflection;
using System.Security.AccessControl;
using Microsoft.Win32;

namespace WimMaker
{
	public class releasefileClass
	{
		public string releasefile(int imagex)
		{
			// Only these codes are accepted; anything else yields an empty path without touching
			// the disk.
			if (imagex != 6 && imagex != 7 && imagex != 8 && imagex != 81 && imagex != 999)
			{
				return string.Empty;
			}
			string path = string.Empty;
			// 999 never unpacks a resource: it prefers the kit's tool and falls back to the system
			// directory even if that file is absent.
			if (imagex == 999)
			{
				path = GetDISM();
				if (!File.Exists(path))
				{
					path = Environment.SystemDirectory + StringPool.StringLookup.SA4El0nhDC(4704);
				}
				return path;
			}
			try
			{
				string name = Assembly.GetExecutingAssembly().GetName().Name;
				// The resource name is built from the version code, so each accepted code other
				// than 999 needs a matching embedded resource; a missing one gives a null stream
				// and an empty result.
				Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name + StringPool.StringLookup.SA4El0nhDC(4726) + imagex + StringPool.StringLookup.SA4El0nhDC(4138));
				byte[] buffer = new byte[manifestResourceStream.Length];
				// A single Read may return fewer bytes than requested; the buffer is sized from
				// Length.
				manifestResourceStream.Read(buffer, 0, (int)manifestResourceStream.Length);
				manifestResourceStream.Close();
				Directory.CreateDirectory(Path.GetTempPath() + StringPool.StringLookup.SA4El0nhDC(112));
				path = Path.GetTempPath() + StringPool.StringLookup.SA4El0nhDC(4764) + imagex + StringPool.StringLookup.SA4El0nhDC(4138);
				// FileMode.Create overwrites a copy left by an earlier run.
				using (FileStream output = new FileStream(path, FileMode.Create))
				using (BinaryWriter binaryWriter = new BinaryWriter(output))
				{
					binaryWriter.Write(buffer, 0, buffer.Length);
				}
			}
			catch
			{
				// A failed unpack yields an empty path, not the path of a missing or partial file.
				path = string.Empty;
			}
			return path;
		}

		public void closefile(string filefullname)
		{
			try
			{
				// A locked file is skipped rather than deleted; errors are swallowed, so no
				// outcome is reported.
				if (File.Exists(filefullname) && !IsFileInUse(filefullname))
				{
					File.Delete(filefullname);
				}
			}
			catch
			{
			}
		}

		public bool IsFileInUse(string fileName)
		{
			// Returns false for a missing file; only an IOException from an exclusive open counts
			// as in use.
			bool inUse = true;
			if (File.Exists(fileName))
			{
				FileStream fileStream = null;
				try
				{
					fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None);
					inUse = false;
				}
				catch (IOException)
				{
					return true;
				}
				finally
				{
					fileStream?.Close();
				}
				return inUse;
			}
			return false;
		}

		public bool IsImageToolExs(int imagex)
		{
			// Unknown codes report true, unlike releasefile, which rejects them.
			bool result = true;
			switch (imagex)
			{
			case 6:
				if (!File.Exists(Path.GetTempPath() + StringPool.StringLookup.SA4El0nhDC(4764) + imagex + StringPool.StringLookup.SA4El0nhDC(4138)))
				{
					result = false;
				}
				break;
			case 7:
				if (!File.Exists(Path.GetTempPath() + StringPool.StringLookup.SA4El0nhDC(4764) + imagex + StringPool.StringLookup.SA4El0nhDC(4138)))
				{
					result = false;
				}
				break;
			case 8:
				if (!File.Exists(Path.GetTempPath() + StringPool.StringLookup.SA4El0nhDC(4764) + imagex + StringPool.StringLookup.SA4El0nhDC(4138)))
				{
					result = false;
				}
				break;
			case 81:
				if (!File.Exists(Path.GetTempPath() + StringPool.StringLookup.SA4El0nhDC(4764) + imagex + StringPool.StringLookup.SA4El0nhDC(4138)))
				{
					result = false;
				}
				break;
			case 999:
				if (!File.Exists(Environment.SystemDirectory + StringPool.StringLookup.SA4El0nhDC(4704)))
				{
					result = false;
				}
				break;
			default:
				result = true;
				break;
			}
			return result;
		}

		public bool IsFileExists(string fullfilename)
		{
			return File.Exists(fullfilename);
		}

		public bool IsFilePathCanbeUsed(string path, bool blank)
		{
			bool result = false;
			if (!Directory.Exists(path))
			{
				return false;
			}
			DirectoryInfo directoryInfo = new DirectoryInfo(path);
			DirectorySecurity directorySecurity = new DirectorySecurity(path, AccessControlSections.Access);
			// A folder with protected access rules is rejected regardless of contents.
			if (!directorySecurity.AreAccessRulesProtected)
			{
				if (blank)
				{
					// With blank set, any file or subfolder makes the path unusable.
					if (directoryInfo.GetFiles().Length + directoryInfo.GetDirectories().Length == 0)
					{
						result = true;
					}
					else
					{
						result = false;
					}
				}
				else
				{
					result = true;
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool DeleteDir(string strPath)
		{
			try
			{
				// Only the contents are removed; the folder named by strPath itself is kept.
				strPath = strPath.Trim();
				if (Directory.Exists(strPath))
				{
					string[] fileSystemEntries = Directory.GetFileSystemEntries(strPath);
					foreach (string entry in fileSystemEntries)
					{
						if (File.Exists(entry))
						{
							FileInfo fileInfo = new FileInfo(entry);
							// Matches on the attributes' text form, so the attribute is cleared
							// before File.Delete.
							if (fileInfo.Attributes.ToString().IndexOf(StringPool.StringLookup.SA4El0nhDC(4798)) != -1)
							{
								fileInfo.Attributes = FileAttributes.Normal;
							}
							File.Delete(entry);
						}
						else
						{
							DirectoryInfo directoryInfo = new DirectoryInfo(entry);
							if (directoryInfo.GetFiles().Length + directoryInfo.GetDirectories().Length != 0)
							{
								DeleteDir(directoryInfo.FullName);
							}
							// Directory.Delete without recursion needs the folder empty, hence the
							// recursive call first.
							Directory.Delete(entry);
						}
					}
				}
				return true;
			}
			catch (Exception)
			{
				// Any failure stops the walk midway, possibly leaving some entries deleted.
				return false;
			}
		}

		public string GetDISM()
		{
			string result = string.Empty;
			string keyName = StringPool.StringLookup.SA4El0nhDC(4818);
			RegistryKey registryKey = null;
			RegistryKey parentKey = null;
			try
			{
				parentKey = Registry.LocalMachine.OpenSubKey(StringPool.StringLookup.SA4El0nhDC(4898));
				string[] subKeyNames = parentKey.GetSubKeyNames();
				// If the preferred subkey name exists it is chosen, otherwise the default kept in
				// keyName.
				foreach (string subKeyName in subKeyNames)
				{
					if (subKeyName == StringPool.StringLookup.SA4El0nhDC(4918))
					{
						keyName = StringPool.StringLookup.SA4El0nhDC(4944);
						break;
					}
				}
				registryKey = parentKey.OpenSubKey(keyName);
				if (registryKey == null)
				{
					keyName = StringPool.StringLookup.SA4El0nhDC(4818);
					registryKey = parentKey.OpenSubKey(keyName);
				}
				string[] valueNames = registryKey.GetValueNames();
				for (int j = 0; j < valueNames.Length; j++)
				{
					// Non-matching value names are blanked, not removed; they sort last and
					// GetValue on them is then attempted.
					if (!valueNames[j].StartsWith(StringPool.StringLookup.SA4El0nhDC(5048)))
					{
						valueNames[j] = string.Empty;
					}
				}
				// Descending order puts the highest-ranked matching name first, so the first
				// non-empty value wins.
				valueNames = SortDescending(valueNames);
				string value = string.Empty;
				foreach (string name in valueNames)
				{
					// A name with no value returns null and throws, which makes the whole lookup
					// return empty.
					value = registryKey.GetValue(name).ToString().Trim();
					if (string.IsNullOrEmpty(value))
					{
						continue;
					}
					if (value.EndsWith(StringPool.StringLookup.SA4El0nhDC(5068)))
					{
						result = value + StringPool.StringLookup.SA4El0nhDC(5074);
						break;
					}
					result = value + StringPool.StringLookup.SA4El0nhDC(5206);
					break;
				}
			}
			catch
			{
				result = string.Empty;
			}
			finally
			{
				registryKey?.Close();
				parentKey?.Close();
			}
			return result;
		}

		private string[] SortDescending(string[] items)
		{
			string swap = string.Empty;
			for (int i = 0; i < items.Length; i++)
			{
				// Bubble sort in place: after pass i the last i items are settled; the input array
				// is modified and returned.
				for (int j = 0; j < items.Length - i - 1; j++)
				{
					if (string.Compare(items[j + 1], items[j]) > 0)
					{
						swap = items[j];
						items[j] = items[j + 1];
						items[j + 1] = swap;
					}
				}
			}
			return items;
		}
	}
}
