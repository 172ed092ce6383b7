using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// The Windows API calls of the program, done in managed code so that they work under Mono:
	/// INI files, the shell, the cursor clip, the desktop window and the connection check.
	/// </summary>
	public static class Win32Api
	{
		/// <summary>Extended window style: the window is painted after its siblings.</summary>
		public const int WS_EX_TRANSPARENT = 0x00000020;

		private const int INTERNET_CONNECTION_LAN = 0x02;
		private const int ERROR_INTERNET_CANNOT_CONNECT = 12029;

		private static readonly object m_iniLock = new object();

		/// <summary>
		/// Rectangle given by its edges, as the Windows RECT.
		/// </summary>
		public struct RECT
		{
			/// <summary>Left edge.</summary>
			public int left;
			/// <summary>Top edge.</summary>
			public int top;
			/// <summary>Right edge.</summary>
			public int right;
			/// <summary>Bottom edge.</summary>
			public int bottom;
		}

		/// <summary>
		/// Windows constants.
		/// </summary>
		public static class Win32Constants
		{
			/// <summary>
			/// How a window opened by the shell is shown.
			/// </summary>
			public enum ShowWindowCommands
			{
				/// <summary>Activated and shown in its normal size and place.</summary>
				SW_SHOWNORMAL = 1
			}
		}

		#region INI files

		/// <summary>
		/// Copies the value of key in section of an INI file into retVal (at most size - 1
		/// characters), or defaultValue when the section or key is missing. Section and key
		/// names are compared ignoring case; the value loses its surrounding blanks and quotes.
		/// Returns the number of characters copied.
		/// </summary>
		public static int GetPrivateProfileString(string section, string key, string defaultValue, StringBuilder retVal, int size, string fileName)
		{
			string value = ReadProfileValue(section, key, fileName);
			if (value == null)
			{
				value = (defaultValue ?? string.Empty).TrimEnd();
			}
			retVal.Length = 0;
			if (size <= 0)
			{
				return 0;
			}
			if (value.Length > size - 1)
			{
				value = value.Substring(0, size - 1);
			}
			retVal.Append(value);
			return value.Length;
		}

		/// <summary>
		/// The whole number that the value of key in section of an INI file starts with; 0 when
		/// the value is not a number or is negative, defaultValue when the key is missing.
		/// </summary>
		public static uint GetPrivateProfileInt(string section, string key, int defaultValue, string fileName)
		{
			string value = ReadProfileValue(section, key, fileName);
			if (value == null)
			{
				return (uint)defaultValue;
			}
			long number = 0;
			for (int i = 0; i < value.Length && char.IsDigit(value[i]) && number <= uint.MaxValue; i++)
			{
				number = number * 10 + (value[i] - '0');
			}
			return (uint)Math.Min(number, uint.MaxValue);
		}

		/// <summary>
		/// Sets key of section in an INI file to value, adding the section, the key or the file
		/// when missing; the other lines stay as they are. A null value removes the key. False
		/// when the file can't be written.
		/// </summary>
		public static bool WritePrivateProfileString(string section, string key, string value, string fileName)
		{
			lock (m_iniLock)
			{
				try
				{
					string path = ToLocalPath(fileName);
					List<string> lines = ReadProfileLines(path);
					int end;
					int start = FindSection(lines, section, out end);
					int keyLine = start < 0 ? -1 : FindKey(lines, start, end, key);
					string line = key.Trim() + "=" + value;
					if (keyLine >= 0)
					{
						if (value == null)
						{
							lines.RemoveAt(keyLine);
						}
						else
						{
							lines[keyLine] = line;
						}
					}
					else if (value == null)
					{
						return true;
					}
					else if (start < 0)
					{
						lines.Add("[" + section.Trim() + "]");
						lines.Add(line);
					}
					else
					{
						// After the last line of the section that is not blank.
						int at = end;
						while (at > start + 1 && lines[at - 1].Trim().Length == 0)
						{
							at--;
						}
						lines.Insert(at, line);
					}
					File.WriteAllText(path, string.Join("\r\n", lines.ToArray()) + "\r\n");
					return true;
				}
				catch (IOException)
				{
					return false;
				}
				catch (UnauthorizedAccessException)
				{
					return false;
				}
			}
		}

		/// <summary>
		/// The value of key in section of an INI file without its surrounding blanks and quotes,
		/// or null when the file, the section or the key is missing.
		/// </summary>
		private static string ReadProfileValue(string section, string key, string fileName)
		{
			List<string> lines;
			lock (m_iniLock)
			{
				lines = ReadProfileLines(ToLocalPath(fileName));
			}
			int end;
			int start = FindSection(lines, section, out end);
			int keyLine = start < 0 ? -1 : FindKey(lines, start, end, key);
			if (keyLine < 0)
			{
				return null;
			}
			string value = lines[keyLine].Substring(lines[keyLine].IndexOf('=') + 1).Trim();
			if (value.Length >= 2 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0])
			{
				value = value.Substring(1, value.Length - 2);
			}
			return value;
		}

		private static List<string> ReadProfileLines(string path)
		{
			try
			{
				return new List<string>(File.ReadAllLines(path));
			}
			catch (FileNotFoundException)
			{
				return new List<string>();
			}
			catch (DirectoryNotFoundException)
			{
				return new List<string>();
			}
		}

		/// <summary>
		/// The line of the first header of section, or -1; end is the line after its last line.
		/// </summary>
		private static int FindSection(List<string> lines, string section, out int end)
		{
			int start = -1;
			end = lines.Count;
			for (int i = 0; i < lines.Count; i++)
			{
				string line = lines[i].Trim();
				if (line.StartsWith("[") && line.IndexOf(']') > 0)
				{
					if (start >= 0)
					{
						end = i;
						break;
					}
					if (string.Equals(line.Substring(1, line.IndexOf(']') - 1).Trim(), section.Trim(), StringComparison.OrdinalIgnoreCase))
					{
						start = i;
					}
				}
			}
			return start;
		}

		private static int FindKey(List<string> lines, int start, int end, string key)
		{
			for (int i = start + 1; i < end; i++)
			{
				int equals = lines[i].IndexOf('=');
				if (equals > 0 && !lines[i].TrimStart().StartsWith(";") &&
					string.Equals(lines[i].Substring(0, equals).Trim(), key.Trim(), StringComparison.OrdinalIgnoreCase))
				{
					return i;
				}
			}
			return -1;
		}

		#endregion

		/// <summary>
		/// The path with the Windows separators of the code's paths turned into this system's.
		/// </summary>
		internal static string ToLocalPath(string path)
		{
			return Path.DirectorySeparatorChar == '\\' || path == null ? path : path.Replace('\\', Path.DirectorySeparatorChar);
		}

		/// <summary>
		/// Holds the cursor inside rect (screen coordinates).
		/// </summary>
		public static bool ClipCursor(ref RECT rect)
		{
			Cursor.Clip = Rectangle.FromLTRB(rect.left, rect.top, rect.right, rect.bottom);
			return true;
		}

		/// <summary>
		/// Frees the cursor; the rectangle pointer is always null here (IntPtr.Zero).
		/// </summary>
		public static bool ClipCursor(IntPtr rect)
		{
			Cursor.Clip = Rectangle.Empty;
			return true;
		}

		/// <summary>
		/// The desktop's window handle, as Graphics.FromHwnd takes it: IntPtr.Zero.
		/// </summary>
		public static IntPtr GetDesktopWindow()
		{
			return IntPtr.Zero;
		}

		/// <summary>
		/// True when a network interface other than the loopback is up; flags then tell a LAN
		/// connection.
		/// </summary>
		public static bool InternetGetConnectedState(ref int flags, int reserved)
		{
			flags = 0;
			foreach (NetworkInterface network in NetworkInterface.GetAllNetworkInterfaces())
			{
				if (network.OperationalStatus == OperationalStatus.Up && network.NetworkInterfaceType != NetworkInterfaceType.Loopback)
				{
					flags = INTERNET_CONNECTION_LAN;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 0 when the computer is connected (nothing can be dialled here), else an error code.
		/// </summary>
		public static int InternetAttemptConnect(int reserved)
		{
			int flags = 0;
			return InternetGetConnectedState(ref flags, 0) ? 0 : ERROR_INTERNET_CANNOT_CONNECT;
		}

		/// <summary>
		/// The Windows shell: opening documents, folders and addresses, and file operations.
		/// </summary>
		public static class Shell
		{
			private const int SE_ERR_FNF = 2;
			private const int SE_ERR_NOASSOC = 31;
			private const int SE_SUCCESS = 33;

			/// <summary>
			/// The file operations of SHFileOperation.
			/// </summary>
			public enum FO_Func : uint
			{
				/// <summary>Moves pFrom to pTo.</summary>
				FO_MOVE = 1,
				/// <summary>Copies pFrom to pTo.</summary>
				FO_COPY = 2,
				/// <summary>Deletes pFrom.</summary>
				FO_DELETE = 3,
				/// <summary>Renames pFrom to pTo.</summary>
				FO_RENAME = 4
			}

			/// <summary>
			/// Options of SHFileOperation. Nothing is ever asked or shown here, and a deleted
			/// file is gone for good, so they change nothing.
			/// </summary>
			[Flags]
			public enum FILEOP_FLAGS : ushort
			{
				/// <summary>No progress window.</summary>
				FOF_SILENT = 0x0004,
				/// <summary>No confirmation.</summary>
				FOF_NOCONFIRMATION = 0x0010,
				/// <summary>To the recycle bin when possible.</summary>
				FOF_ALLOWUNDO = 0x0040,
				/// <summary>No error message.</summary>
				FOF_NOERRORUI = 0x0400
			}

			/// <summary>
			/// A file operation, as the Windows SHFILEOPSTRUCT.
			/// </summary>
			public struct SHFILEOPSTRUCT
			{
				/// <summary>Owner window.</summary>
				public IntPtr hwnd;
				/// <summary>The operation (FO_Func).</summary>
				public uint wFunc;
				/// <summary>Source names, each ended by a null character, the list by a second one.</summary>
				public string pFrom;
				/// <summary>Destination name.</summary>
				public string pTo;
				/// <summary>Options (FILEOP_FLAGS).</summary>
				public ushort fFlags;
				/// <summary>Nonzero when the user stopped the operation.</summary>
				public int fAnyOperationsAborted;
				/// <summary>Name mappings (unused).</summary>
				public IntPtr hNameMappings;
				/// <summary>Title of the progress window.</summary>
				public string lpszProgressTitle;
			}

			/// <summary>
			/// Does the operation on every name of pFrom; 0 on success, else nonzero.
			/// </summary>
			public static int SHFileOperation(ref SHFILEOPSTRUCT fileOp)
			{
				try
				{
					string target = string.IsNullOrEmpty(fileOp.pTo) ? null : ToLocalPath(fileOp.pTo.TrimEnd('\0'));
					foreach (string name in fileOp.pFrom.Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries))
					{
						string source = ToLocalPath(name);
						bool isFolder = Directory.Exists(source);
						if (!isFolder && !File.Exists(source))
						{
							return SE_ERR_FNF;
						}
						switch ((FO_Func)fileOp.wFunc)
						{
							case FO_Func.FO_DELETE:
								if (isFolder)
									Directory.Delete(source, true);
								else
									File.Delete(source);
								break;
							case FO_Func.FO_MOVE:
							case FO_Func.FO_RENAME:
								if (isFolder)
									Directory.Move(source, target);
								else
									File.Move(source, target);
								break;
							case FO_Func.FO_COPY:
								if (isFolder ? !FileUtils.CopyDirectory(source, target, true, true) : !FileUtils.CopyFile(source, target))
									return 1;
								break;
							default:
								return 1;
						}
					}
					return 0;
				}
				catch (Exception)
				{
					fileOp.fAnyOperationsAborted = 1;
					return 1;
				}
			}

			/// <summary>
			/// Opens file: a document, folder or address with the desktop's program for it
			/// (xdg-open), a program with its parameters. explorer.exe and notepad.exe stand for
			/// the desktop's file manager and editor: their parameter is opened ("/select,path"
			/// opens the folder of path). Returns more than 32 on success, else an error code
			/// (2: the file does not exist).
			/// </summary>
			public static int ShellExecute(IntPtr hwnd, string operation, string file, string parameters, string directory, int showCommand)
			{
				string program = Path.GetFileName(ToLocalPath(file)).ToLowerInvariant();
				if (program == "explorer.exe" || program == "notepad.exe")
				{
					file = (parameters ?? string.Empty).Trim().Trim('"');
					parameters = null;
					if (file.StartsWith("/select,", StringComparison.OrdinalIgnoreCase))
					{
						file = Path.GetDirectoryName(ToLocalPath(file.Substring(8).Trim('"')));
					}
				}
				if (file.StartsWith("www.", StringComparison.OrdinalIgnoreCase))
				{
					file = "http://" + file;
				}

				Uri uri;
				bool isAddress = Uri.TryCreate(file, UriKind.Absolute, out uri) && !uri.IsFile;
				if (!isAddress)
				{
					file = ToLocalPath(file);
					if (!string.IsNullOrEmpty(directory) && !Path.IsPathRooted(file))
					{
						file = Path.Combine(ToLocalPath(directory), file);
					}
					if (!File.Exists(file) && !Directory.Exists(file))
					{
						return SE_ERR_FNF;
					}
				}

				ProcessStartInfo start;
				if (!isAddress && string.Equals(Path.GetExtension(file), ".exe", StringComparison.OrdinalIgnoreCase))
				{
					start = new ProcessStartInfo(file, parameters ?? string.Empty);
				}
				else
				{
					start = new ProcessStartInfo("xdg-open", "\"" + file + "\"");
				}
				start.UseShellExecute = false;
				if (!string.IsNullOrEmpty(directory) && Directory.Exists(ToLocalPath(directory)))
				{
					start.WorkingDirectory = ToLocalPath(directory);
				}
				try
				{
					using (Process.Start(start))
					{
					}
					return SE_SUCCESS;
				}
				catch (Win32Exception)
				{
					return SE_ERR_NOASSOC;
				}
			}

			/// <summary>
			/// The same as ShellExecute.
			/// </summary>
			public static int ShellExecuteW(IntPtr hwnd, string operation, string file, string parameters, string directory, int showCommand)
			{
				return ShellExecute(hwnd, operation, file, parameters, directory, showCommand);
			}
		}
	}
}
