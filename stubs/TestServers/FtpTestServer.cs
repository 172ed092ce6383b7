// Stands in for the lab's FTP server (order upload, payment files, updates) in the tests: a small
// FTP server (RFC 959, passive mode only) serving a local folder on 127.0.0.1 at a free port.
// Commands: USER, PASS, SYST, FEAT, OPTS, TYPE, MODE, STRU, NOOP, PWD, CWD, CDUP, PASV, EPSV,
// STOR, RETR, LIST, NLST, SIZE, MDTM, MKD, DELE, QUIT. Compiled into the test project only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace AlbumMaker.Tests
{
	/// <summary>
	/// An FTP server serving Root to the user UserName with Password.
	/// </summary>
	public class FtpTestServer : IDisposable
	{
		private readonly TcpListener m_listener = new TcpListener(IPAddress.Loopback, 0);
		private readonly List<string> m_commands = new List<string>();

		/// <summary>Serves root (its top is the server's "/").</summary>
		public FtpTestServer(string root, string userName, string password)
		{
			Root = Path.GetFullPath(root);
			UserName = userName;
			Password = password;
			m_listener.Start();
			new Thread(Accept) { IsBackground = true }.Start();
		}

		/// <summary>Folder served.</summary>
		public string Root { get; private set; }
		/// <summary>The one user accepted.</summary>
		public string UserName { get; private set; }
		/// <summary>Its password.</summary>
		public string Password { get; private set; }
		/// <summary>Control port.</summary>
		public int Port
		{
			get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; }
		}
		/// <summary>Every command received, in order (the password hidden).</summary>
		public string[] Commands
		{
			get { lock (m_commands) return m_commands.ToArray(); }
		}

		/// <summary>Stops listening.</summary>
		public void Dispose()
		{
			m_listener.Stop();
		}

		private void Accept()
		{
			try
			{
				while (true)
				{
					TcpClient client = m_listener.AcceptTcpClient();
					new Thread(delegate() { Serve(client); }) { IsBackground = true }.Start();
				}
			}
			catch (SocketException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
		}

		private void Serve(TcpClient client)
		{
			using (client)
			using (NetworkStream stream = client.GetStream())
			{
				StreamReader reader = new StreamReader(stream, Encoding.UTF8);
				StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
				Session session = new Session { Server = this, Writer = writer };
				writer.WriteLine("220 test FTP server ready");
				try
				{
					string line;
					while ((line = reader.ReadLine()) != null)
					{
						int space = line.IndexOf(' ');
						string command = (space < 0 ? line : line.Substring(0, space)).ToUpperInvariant();
						string argument = space < 0 ? string.Empty : line.Substring(space + 1);
						lock (m_commands)
						{
							m_commands.Add(command == "PASS" ? "PASS ***" : line);
						}
						if (!session.Run(command, argument))
						{
							break;
						}
					}
				}
				catch (IOException)
				{
				}
				finally
				{
					session.CloseData();
				}
			}
		}

		private class Session
		{
			public FtpTestServer Server;
			public StreamWriter Writer;
			private string m_user;
			private bool m_loggedIn;
			private string m_cwd = "/";
			private TcpListener m_data;

			// Answers one command; false after QUIT.
			public bool Run(string command, string argument)
			{
				if (!m_loggedIn && command != "USER" && command != "PASS" && command != "QUIT" && command != "FEAT" && command != "SYST")
				{
					Reply("530 Please log in");
					return true;
				}
				switch (command)
				{
					case "USER":
						m_user = argument;
						Reply("331 Password required");
						break;
					case "PASS":
						m_loggedIn = m_user == Server.UserName && argument == Server.Password;
						Reply(m_loggedIn ? "230 Logged in" : "530 Login incorrect");
						break;
					case "SYST":
						Reply("215 UNIX Type: L8");
						break;
					case "FEAT":
						Writer.WriteLine("211-Features:");
						Writer.WriteLine(" SIZE");
						Writer.WriteLine(" MDTM");
						Writer.WriteLine(" EPSV");
						Reply("211 End");
						break;
					case "OPTS":
					case "TYPE":
					case "MODE":
					case "STRU":
					// TYPE, MODE, STRU and OPTS always answer 200 and ignore their argument, so
					// every STOR and RETR copies the bytes unchanged; an FTP server following RFC
					// 959 would convert line endings under TYPE A and refuse modes or structures
					// it does not support.
					case "NOOP":
						Reply("200 OK");
						break;
					case "PWD":
						Reply("257 \"" + m_cwd + "\" is the current directory");
						break;
					case "CWD":
						ChangeDir(argument);
						break;
					case "CDUP":
						ChangeDir("..");
						break;
					case "PASV":
					case "EPSV":
						OpenData(command == "EPSV");
						break;
					case "STOR":
						Store(argument);
						break;
					case "RETR":
						Retrieve(argument);
						break;
					case "LIST":
					case "NLST":
						List(argument, command == "LIST");
						break;
					case "SIZE":
						string sizePath = Local(argument);
						Reply(File.Exists(sizePath) ? "213 " + new FileInfo(sizePath).Length : "550 No such file");
						break;
					case "MDTM":
						string timePath = Local(argument);
						Reply(File.Exists(timePath) ? "213 " + File.GetLastWriteTimeUtc(timePath).ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) : "550 No such file");
						break;
					case "MKD":
						string folder = Local(argument);
						if (folder == null || Directory.Exists(folder) || File.Exists(folder))
						{
							Reply("550 Can't create directory");
						}
						else
						{
							Directory.CreateDirectory(folder);
							Reply("257 \"" + Virtual(argument) + "\" created");
						}
						break;
					case "DELE":
						string file = Local(argument);
						if (file != null && File.Exists(file))
						{
							File.Delete(file);
							Reply("250 Deleted");
						}
						else
						{
							Reply("550 No such file");
						}
						break;
					case "QUIT":
						Reply("221 Goodbye");
						return false;
					default:
						Reply("502 Command not implemented");
						break;
				}
				return true;
			}

			private void Reply(string text)
			{
				Writer.WriteLine(text);
			}

			// The server path of argument (from the current folder unless it starts with '/').
			private string Virtual(string argument)
			{
				string path = argument.StartsWith("/") ? argument : m_cwd.TrimEnd('/') + "/" + argument;
				Stack<string> parts = new Stack<string>();
				foreach (string part in path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
				{
					if (part == "..")
					{
						if (parts.Count > 0)
						{
							parts.Pop();
						}
					}
					else if (part != ".")
					{
						parts.Push(part);
					}
				}
				string[] ordered = parts.ToArray();
				Array.Reverse(ordered);
				return "/" + string.Join("/", ordered);
			}

			// The local path of argument, always inside Root.
			private string Local(string argument)
			{
				string local = Server.Root;
				foreach (string part in Virtual(argument).Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
				{
					local = Path.Combine(local, part);
				}
				return local;
			}

			private void ChangeDir(string argument)
			{
				if (Directory.Exists(Local(argument)))
				{
					m_cwd = Virtual(argument);
					Reply("250 Directory changed to " + m_cwd);
				}
				else
				{
					Reply("550 No such directory");
				}
			}

			private void OpenData(bool extended)
			{
				CloseData();
				m_data = new TcpListener(IPAddress.Loopback, 0);
				m_data.Start();
				int port = ((IPEndPoint)m_data.LocalEndpoint).Port;
				Reply(extended
					? string.Format("229 Entering Extended Passive Mode (|||{0}|)", port)
					: string.Format("227 Entering Passive Mode (127,0,0,1,{0},{1})", port / 256, port % 256));
			}

			public void CloseData()
			{
				if (m_data != null)
				{
					m_data.Stop();
					m_data = null;
				}
			}

			// Runs transfer over the data connection opened by PASV/EPSV, with the 150 and 226
			// replies around it.
			private void Transfer(Action<NetworkStream> transfer)
			{
				if (m_data == null)
				{
					Reply("425 Use PASV first");
					return;
				}
				Reply("150 Opening data connection");
				using (TcpClient client = m_data.AcceptTcpClient())
				using (NetworkStream stream = client.GetStream())
				{
					transfer(stream);
				}
				CloseData();
				Reply("226 Transfer complete");
			}

			private void Store(string argument)
			{
				string path = Local(argument);
				if (!Directory.Exists(Path.GetDirectoryName(path)))
				{
					CloseData();
					Reply("550 No such directory");
					return;
				}
				Transfer(delegate(NetworkStream stream)
				{
					using (FileStream file = File.Create(path))
					{
						stream.CopyTo(file);
					}
				});
			}

			private void Retrieve(string argument)
			{
				string path = Local(argument);
				if (!File.Exists(path))
				{
					CloseData();
					Reply("550 No such file");
					return;
				}
				Transfer(delegate(NetworkStream stream)
				{
					using (FileStream file = File.OpenRead(path))
					{
						file.CopyTo(stream);
					}
				});
			}

			private void List(string argument, bool details)
			{
				if (argument.StartsWith("-"))
				{
					argument = string.Empty;
				}
				string path = Local(argument);
				List<string> lines = new List<string>();
				if (Directory.Exists(path))
				{
					foreach (string entry in Directory.GetFileSystemEntries(path))
					{
						lines.Add(details ? Describe(entry) : Path.GetFileName(entry));
					}
				}
				else if (File.Exists(path))
				{
					lines.Add(details ? Describe(path) : Path.GetFileName(path));
				}
				else
				{
					CloseData();
					Reply("550 No such file or directory");
					return;
				}
				Transfer(delegate(NetworkStream stream)
				{
					byte[] text = Encoding.UTF8.GetBytes(string.Join("", lines.ConvertAll(delegate(string l) { return l + "\r\n"; }).ToArray()));
					stream.Write(text, 0, text.Length);
				});
			}

			// A line of "ls -l".
			private static string Describe(string entry)
			{
				bool folder = Directory.Exists(entry);
				long size = folder ? 0 : new FileInfo(entry).Length;
				DateTime time = File.GetLastWriteTime(entry);
				// The permissions, link count, owner and group in this listing line are fixed
				// text, not read from the file system as a real server's listing would be.
				return string.Format(CultureInfo.InvariantCulture, "{0} 1 owner group {1,12} {2} {3}",
					folder ? "drwxr-xr-x" : "-rw-r--r--", size, time.ToString("MMM dd HH:mm", CultureInfo.InvariantCulture), Path.GetFileName(entry));
			}
		}
	}
}
