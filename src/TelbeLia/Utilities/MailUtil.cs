using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Sends a mail content to ToEmail through an SMTP server, in the background; SendCompleted
	/// tells when it is done.
	/// </summary>
	public class MailUtil
	{
		protected string m_host;
		protected int m_port;
		protected string m_fromEmail;
		protected string m_toEmail = string.Empty;
		protected MailContentUtil m_content;
		protected SmtpClient m_client;
		protected string m_lastMessage = string.Empty;

		/// <summary>
		/// Raised when a send started by SendMailAsync ends (sent, failed or cancelled).
		/// </summary>
		public event SendCompletedEventHandler SendCompleted;

		/// <summary>
		/// Sends content from fromEmail through the SMTP server host:port.
		/// </summary>
		public MailUtil(string host, int port, string fromEmail, MailContentUtil content)
		{
			m_host = host;
			m_port = port;
			m_fromEmail = fromEmail;
			m_content = content;
		}

		/// <summary>Address the mail is sent to.</summary>
		public string ToEmail
		{
			get { return m_toEmail; }
			set { m_toEmail = value; }
		}

		/// <summary>What the last send (or attempt) came to.</summary>
		public string LastMessage
		{
			get { return m_lastMessage; }
		}

		/// <summary>True while a send runs.</summary>
		public bool SendingMail
		{
			get { return m_client != null; }
		}

		/// <summary>The items a send needs that are missing; null when none is.</summary>
		public string[] RequiredItemsForMailSend
		{
			get
			{
				List<string> missing = new List<string>();
				if (string.IsNullOrEmpty(m_host) || m_port <= 0)
				{
					missing.Add("SMTP server");
				}
				if (string.IsNullOrEmpty(m_fromEmail))
				{
					missing.Add("From");
				}
				if (string.IsNullOrEmpty(m_toEmail))
				{
					missing.Add("To");
				}
				return missing.Count > 0 ? missing.ToArray() : null;
			}
		}

		/// <summary>True when nothing a send needs is missing.</summary>
		public bool CanSendMail
		{
			get { return RequiredItemsForMailSend == null; }
		}

		/// <summary>
		/// Starts sending the mail. False, with LastMessage, when it can't start (a send runs,
		/// an item is missing, an address or attachment is wrong).
		/// </summary>
		public bool SendMailAsync()
		{
			if (SendingMail || !CanSendMail)
			{
				return false;
			}
			MailMessage message = null;
			try
			{
				message = new MailMessage(m_fromEmail, m_toEmail);
				message.Subject = m_content.Subject;
				message.Body = GetBody();
				message.IsBodyHtml = m_content.BodyType != MailBodyType.Text;
				foreach (string cc in m_content.CC.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
				{
					message.CC.Add(cc.Trim());
				}
				foreach (string attachment in m_content.AttachMents)
				{
					message.Attachments.Add(new Attachment(attachment));
				}
				SmtpClient client = new SmtpClient(m_host, m_port);
				client.DeliveryMethod = SmtpDeliveryMethod.Network;
				client.SendCompleted += OnSendCompleted;
				m_client = client;
				m_lastMessage = string.Empty;
				client.SendAsync(message, message);
				return true;
			}
			catch (Exception ex)
			{
				m_client = null;
				m_lastMessage = ex.Message;
				if (message != null)
				{
					message.Dispose();
				}
				return false;
			}
		}

		/// <summary>
		/// Cancels the running send; SendCompleted reports it cancelled.
		/// </summary>
		public void SendMailAsyncCahcel()
		{
			SmtpClient client = m_client;
			if (client != null)
			{
				client.SendAsyncCancel();
			}
		}

		private void OnSendCompleted(object sender, AsyncCompletedEventArgs e)
		{
			((MailMessage)e.UserState).Dispose();
			m_lastMessage = e.Error != null ? e.Error.Message : e.Cancelled ? "Mail send cancelled" : "Mail sent to " + m_toEmail;
			m_client = null;
			if (SendCompleted != null)
			{
				SendCompleted(this, e);
			}
		}

		// The body as it is sent: typed text becomes HTML keeping its lines and alignment.
		private string GetBody()
		{
			if (m_content.BodyType != MailBodyType.HTML_Trusted)
			{
				return m_content.Body;
			}
			string align = m_content.BodyAlignment == HorizontalAlignment.Right ? "right" : m_content.BodyAlignment == HorizontalAlignment.Center ? "center" : "left";
			return string.Format("<html><body><div style=\"text-align:{0}\"{1}>{2}</div></body></html>", align,
				m_content.BodyAlignment == HorizontalAlignment.Right ? " dir=\"rtl\"" : string.Empty,
				WebUtility.HtmlEncode(m_content.Body).Replace("\r\n", "\n").Replace("\n", "<br>\n"));
		}
	}
}
