/*
 * Sends a test email through a MailUtil and logs the outcome in a read-only box. The check button
 * toggles between starting an asynchronous send and cancelling it, and its caption follows
 * MailUtil.SendingMail. On SendCompleted the handler logs LastMessage and refreshes the button.
 * The recipient box writes straight into MailUtil.ToEmail, and closing the form cancels a running
 * send and waits for it to stop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TelbeLia.Utilities;

namespace AlbumMaker
{
	public partial class TestMailDlg : Form
	{
		#region Members
		MailUtil m_TestMail = null;
		#endregion

		#region Constructor
		/// <summary>
		/// Leaves m_TestMail null, so the check button only logs an error and the recipient box
		/// changes nothing.
		/// </summary>
		public TestMailDlg(bool forText)
		{
			InitializeComponent();
		}

		public TestMailDlg(MailUtil TestMail)
		{
			InitializeComponent();

			m_TestMail = TestMail;
			
			// Subscribing here, before any send starts, lets a completed send be logged and the
			// button caption reset.
			m_TestMail.SendCompleted += new System.Net.Mail.SendCompletedEventHandler(OnMailTestCompleted);

			m_ToText.Text = m_TestMail.ToEmail;
		}
		#endregion
		
		#region Delegates

		private delegate void Updater();
		private delegate void TextUpdater(string text);

		#endregion // Delegates

		#region Updating

		private void OnMailTestCompleted(object sender, AsyncCompletedEventArgs e)
		{
			try
			{
				new TextUpdater(UpdateResultText).Invoke(m_TestMail.LastMessage);
			}
			catch (Exception ex)
			{
				string message = ex.Message;
			}
			UpdateCheckButton();
		}

		private void UpdateCheckButton()
		{
			if (m_TestMail.SendingMail)
			{
				SetStopButton();
			}
			else
			{
				SetStartButton();
			}
		}

		private void SetStartButton()
		{
			m_CheckButton.Text = "Test Mail";
		}

		private void SetStopButton()
		{
			m_CheckButton.Text = "Stop Test";
		}

		#endregion // Updating


		#region Handlers

		/// <summary>
		/// Without a MailUtil the click logs an error and returns without touching the button.
		/// </summary>
		private void m_CheckButton_Click(object sender, EventArgs e)
		{
			if(m_TestMail == null)
			{
			  UpdateResultText("General error starting mail send . email parameters are empty");
			  return;
			}
			else if (m_TestMail.SendingMail)
			{
				StopSending();
			}
			else
			{
				SendMail();
			}
			UpdateCheckButton();
		}

		private void m_ExitButton_Click(object sender, EventArgs e)
		{
			Close();
		}
		#endregion // Handlers

		#region Control

		private void SendMail()
		{

			// When sending is not possible, lists the missing items if MailUtil names them,
			// otherwise logs its last message, and returns without starting.
			if (!m_TestMail.CanSendMail)
			{
				string[] missingItems = m_TestMail.RequiredItemsForMailSend;
				if(missingItems == null)
				{
				  UpdateResultText("Error sending email " + m_TestMail.LastMessage);

				}
				else
				{
				  string missingItemsStr = "The Folowing Items are missing :\n";
				  foreach (string missingItem in missingItems) { missingItemsStr += missingItem + "\n"; }

				  UpdateResultText(missingItemsStr);
				}
				return;
			}
			
			UpdateResultText("Starting Test");
			if (!m_TestMail.SendMailAsync())
			{
				UpdateResultText(m_TestMail.LastMessage);
				return;
			}

			UpdateCheckButton();
		}

		

		private void StopSending()
		{
			UpdateResultText("Ending Test");
			m_TestMail.SendMailAsyncCahcel();
		}

		#endregion // Control

		#region Updating the Display

		/// <summary>
		/// Appends a separator line and the text, stripped of trailing newlines, after the existing
		/// lines, so the log grows with every call.
		/// </summary>
		private void UpdateResultText(string text)
		{
			List<string> lines = new List<string>(m_ResultLabel.Lines);
			lines.Add("============================================");
	          lines.Add(text.TrimEnd(new char[]{'\n'}));
			m_ResultLabel.Lines = lines.ToArray();
		}

		#endregion // Updating the Display

		/// <summary>
		/// Cancels a running send and polls SendingMail every 50 ms until it clears, so the form
		/// does not close mid-send; the closing thread is blocked meanwhile.
		/// </summary>
		private void OnTestMailDlgClosing(object sender, FormClosingEventArgs e)
		{
			if (m_TestMail != null && m_TestMail.SendingMail)
			{
				UpdateResultText("Stoping Mail Send");
				m_TestMail.SendMailAsyncCahcel();
				while (m_TestMail.SendingMail)
				{
					Thread.Sleep(50);
				}
			}
		}

		/// <summary>
		/// Keeps MailUtil's recipient in step with every edit of the box.
		/// </summary>
		private void m_ToText_TextChanged(object sender, EventArgs e)
		{
			if (m_TestMail != null)
			{
				m_TestMail.ToEmail = m_ToText.Text;
			}
		}

	
	}
}
