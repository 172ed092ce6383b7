// Stands in for the mail server (the test mail) in the tests: an SMTP sink on 127.0.0.1 at a free
// port that accepts every message (HELO/EHLO, MAIL, RCPT, DATA, RSET, NOOP, QUIT) and records it.
// Compiled into the test project only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace AlbumMaker.Tests
{
	/// <summary>
	/// An SMTP server that keeps the messages it receives.
	/// </summary>
	public class SmtpTestSink : IDisposable
	{
		/// <summary>
		/// A message received: its sender, recipients and data (headers and body, as sent).
		/// </summary>
		public class Message
		{
			/// <summary>Address of MAIL FROM.</summary>
			public string From;
			/// <summary>Addresses of RCPT TO, in order.</summary>
			public List<string> Recipients = new List<string>();
			/// <summary>What DATA brought (dot-stuffing undone).</summary>
			public string Data;
		}

		private readonly TcpListener m_listener = new TcpListener(IPAddress.Loopback, 0);
		private readonly List<Message> m_messages = new List<Message>();

		/// <summary>Starts listening.</summary>
		public SmtpTestSink()
		{
			m_listener.Start();
			new Thread(Accept) { IsBackground = true }.Start();
		}

		/// <summary>Port listened to.</summary>
		public int Port
		{
			get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; }
		}

		/// <summary>The messages received so far.</summary>
		public Message[] Messages
		{
			get { lock (m_messages) return m_messages.ToArray(); }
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
				StreamReader reader = new StreamReader(stream, Encoding.ASCII);
				StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
				Message message = new Message();
				writer.WriteLine("220 127.0.0.1 test SMTP sink");
				try
				{
					string line;
					while ((line = reader.ReadLine()) != null)
					{
						string command = (line.Length >= 4 ? line.Substring(0, 4) : line).ToUpperInvariant();
						switch (command)
						{
							case "EHLO":
								writer.WriteLine("250-127.0.0.1");
								writer.WriteLine("250 8BITMIME");
								break;
							case "HELO":
								writer.WriteLine("250 127.0.0.1");
								break;
							case "MAIL":
								message = new Message { From = Address(line) };
								writer.WriteLine("250 OK");
								break;
							case "RCPT":
								message.Recipients.Add(Address(line));
								writer.WriteLine("250 OK");
								break;
							case "DATA":
								writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
								StringBuilder data = new StringBuilder();
								while ((line = reader.ReadLine()) != null && line != ".")
								{
									data.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\r\n");
								}
								message.Data = data.ToString();
								lock (m_messages)
								{
									m_messages.Add(message);
								}
								writer.WriteLine("250 OK queued");
								break;
							case "RSET":
								message = new Message();
								writer.WriteLine("250 OK");
								break;
							case "NOOP":
								writer.WriteLine("250 OK");
								break;
							case "QUIT":
								writer.WriteLine("221 Bye");
								return;
							default:
								writer.WriteLine("502 Command not implemented");
								break;
						}
					}
				}
				catch (IOException)
				{
				}
			}
		}

		// The address between '<' and '>' of a MAIL or RCPT line.
		private static string Address(string line)
		{
			int start = line.IndexOf('<');
			int end = line.IndexOf('>', start + 1);
			return start >= 0 && end > start ? line.Substring(start + 1, end - start - 1) : line.Substring(line.IndexOf(':') + 1).Trim();
		}
	}
}
