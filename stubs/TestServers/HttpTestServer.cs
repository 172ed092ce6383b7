// Stands in for the lab's web server (update content, prices, shared-photo downloads) in the
// tests: an HttpListener on 127.0.0.1 at a free port serving a local folder (GET and HEAD, with
// Last-Modified; a folder gets a page linking its entries). Compiled into the test project only.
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
	/// A web server serving Root at Url.
	/// </summary>
	public class HttpTestServer : IDisposable
	{
		private readonly HttpListener m_listener = new HttpListener();
		private readonly List<string> m_requests = new List<string>();

		/// <summary>Serves root (its top is the server's "/").</summary>
		public HttpTestServer(string root)
		{
			Root = Path.GetFullPath(root);
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Url = "http://127.0.0.1:" + port + "/";
			m_listener.Prefixes.Add(Url);
			m_listener.Start();
			new Thread(Listen) { IsBackground = true }.Start();
		}

		/// <summary>Folder served.</summary>
		public string Root { get; private set; }
		/// <summary>Address of the server's top, ending with '/'.</summary>
		public string Url { get; private set; }
		/// <summary>Every request received ("METHOD path"), in order.</summary>
		public string[] Requests
		{
			get { lock (m_requests) return m_requests.ToArray(); }
		}

		/// <summary>Stops the server.</summary>
		public void Dispose()
		{
			m_listener.Close();
		}

		private void Listen()
		{
			try
			{
				while (m_listener.IsListening)
				{
					HttpListenerContext context = m_listener.GetContext();
					ThreadPool.QueueUserWorkItem(delegate { Serve(context); });
				}
			}
			catch (HttpListenerException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
			catch (InvalidOperationException)
			{
			}
		}

		private void Serve(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			HttpListenerResponse response = context.Response;
			string relative = Uri.UnescapeDataString(request.Url.AbsolutePath).TrimStart('/');
			lock (m_requests)
			{
				m_requests.Add(request.HttpMethod + " /" + relative);
			}
			try
			{
				string path = Path.GetFullPath(Path.Combine(Root, relative));
				byte[] body = null;
				if (!path.StartsWith(Root) || (request.HttpMethod != "GET" && request.HttpMethod != "HEAD"))
				{
					response.StatusCode = 403;
				}
				else if (File.Exists(path))
				{
					body = File.ReadAllBytes(path);
					response.ContentType = "application/octet-stream";
					response.Headers[HttpResponseHeader.LastModified] = File.GetLastWriteTimeUtc(path).ToString("R");
				}
				else if (Directory.Exists(path))
				{
					StringBuilder page = new StringBuilder("<html><body>\n");
					foreach (string entry in Directory.GetFileSystemEntries(path))
					{
						string name = Path.GetFileName(entry) + (Directory.Exists(entry) ? "/" : string.Empty);
						page.AppendFormat("<a href=\"{0}\">{1}</a><br>\n", Uri.EscapeDataString(name.TrimEnd('/')) + (name.EndsWith("/") ? "/" : string.Empty), WebUtility.HtmlEncode(name));
					}
					page.Append("</body></html>\n");
					body = Encoding.UTF8.GetBytes(page.ToString());
					response.ContentType = "text/html; charset=utf-8";
				}
				else
				{
					response.StatusCode = 404;
				}
				if (body != null)
				{
					response.ContentLength64 = body.Length;
					if (request.HttpMethod == "GET")
					{
						response.OutputStream.Write(body, 0, body.Length);
					}
				}
			}
			finally
			{
				response.Close();
			}
		}
	}
}
