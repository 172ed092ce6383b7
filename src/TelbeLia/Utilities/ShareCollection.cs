using System;
using System.Collections.Generic;
using System.IO;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Converts between local paths and UNC paths (\\machine\share\...). The shares of this
	/// machine are those of its Samba configuration (/etc/samba/smb.conf): each section with a
	/// path, except global, homes and printers.
	/// </summary>
	public static class ShareCollection
	{
		private const string SAMBA_CONFIG = "/etc/samba/smb.conf";

		/// <summary>
		/// The share holding path: for a UNC path the share it names (null for an unknown share
		/// of this machine), for a local path the share of this machine holding it, or null.
		/// </summary>
		public static Share PathToShare(string path)
		{
			string server, name, rest;
			if (SplitUnc(path, out server, out name, out rest))
			{
				if (!IsThisMachine(server))
					return new Share(name, null, ShareType.NetworkShare);
				return GetLocalShares().Find(delegate(Share s) { return string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase); });
			}
			Share result = null;
			string fullPath = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar);
			foreach (Share share in GetLocalShares())
			{
				string sharePath = share.Path.TrimEnd(Path.DirectorySeparatorChar);
				if ((fullPath == sharePath || fullPath.StartsWith(sharePath + Path.DirectorySeparatorChar)) &&
					(result == null || sharePath.Length > result.Path.TrimEnd(Path.DirectorySeparatorChar).Length))
					result = share;
			}
			return result;
		}

		/// <summary>
		/// The UNC path of a local path in a share of this machine; other paths unchanged.
		/// </summary>
		public static string PathToUnc(string path)
		{
			Share share = PathToShare(path);
			if (share == null || share.ShareType != ShareType.LocalFolder || IsUnc(path))
				return path;
			string rest = Path.GetFullPath(path).Substring(share.Path.TrimEnd(Path.DirectorySeparatorChar).Length);
			return "\\\\" + Environment.MachineName + "\\" + share.Name + rest.Replace(Path.DirectorySeparatorChar, '\\');
		}

		/// <summary>
		/// The local path of a UNC path to a share of this machine. Any other path comes back
		/// unchanged when keepOthers is set, else as an empty string.
		/// </summary>
		public static string UncToPathEx(string path, bool keepOthers)
		{
			string server, name, rest;
			Share share = SplitUnc(path, out server, out name, out rest) ? PathToShare(path) : null;
			if (share != null && share.ShareType == ShareType.LocalFolder)
				return rest.Length > 0 ? Path.Combine(share.Path, rest.Replace('\\', Path.DirectorySeparatorChar)) : share.Path;
			return keepOthers ? path : string.Empty;
		}

		private static bool IsUnc(string path)
		{
			return path != null && (path.StartsWith("\\\\") || path.StartsWith("//"));
		}

		// Splits \\server\share\rest (or with slashes) into its parts.
		private static bool SplitUnc(string path, out string server, out string name, out string rest)
		{
			server = name = rest = string.Empty;
			if (!IsUnc(path))
				return false;
			string[] parts = path.Substring(2).Split(new char[] { '\\', '/' }, 3);
			if (parts.Length < 2 || parts[0].Length == 0 || parts[1].Length == 0)
				return false;
			server = parts[0];
			name = parts[1];
			rest = parts.Length > 2 ? parts[2] : string.Empty;
			return true;
		}

		private static bool IsThisMachine(string server)
		{
			return string.Equals(server, Environment.MachineName, StringComparison.OrdinalIgnoreCase) ||
				string.Equals(server, "localhost", StringComparison.OrdinalIgnoreCase) || server == "127.0.0.1" || server == ".";
		}

		// The shares of the Samba configuration.
		private static List<Share> GetLocalShares()
		{
			List<Share> shares = new List<Share>();
			if (!File.Exists(SAMBA_CONFIG))
				return shares;
			string name = null;
			foreach (string text in File.ReadAllLines(SAMBA_CONFIG))
			{
				string line = text.Trim();
				int equals = line.IndexOf('=');
				if (line.StartsWith("[") && line.EndsWith("]"))
					name = line.Substring(1, line.Length - 2).Trim();
				else if (equals > 0 && name != null && line.Substring(0, equals).Trim().ToLowerInvariant() == "path" &&
					Array.IndexOf(new string[] { "global", "homes", "printers" }, name.ToLowerInvariant()) < 0)
					shares.Add(new Share(name, line.Substring(equals + 1).Trim(), ShareType.LocalFolder));
			}
			return shares;
		}
	}
}
