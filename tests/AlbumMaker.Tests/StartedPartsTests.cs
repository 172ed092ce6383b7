using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlbumMaker.Dialogs;
using AlbumMaker.Utils;
using TelbeLia.Controls;
using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;
using Xunit;

namespace AlbumMaker.Tests
{
	/// <summary>
	/// The parts that the program starts from its menus and dialogs: the SDK payment of an order,
	/// the HTML preview, the lab's mail dialogs and its photo-share SDK.
	/// </summary>
	[Collection("Jobs")]
	public class StartedPartsTests
	{
		private readonly JobsFixture m_program;
		private readonly CommonData m_data;

		public StartedPartsTests(JobsFixture program)
		{
			m_program = program;
			m_data = program.CommonData;
		}

		/// <summary>
		/// Runs job on this thread, closing the message boxes it shows, except those that answer
		/// (if given) answers itself and returns true for; returns their texts.
		/// </summary>
		private static List<string> Boxes(Action job, Func<Form, bool> answer = null)
		{
			List<string> shown = new List<string>();
			using (Timer timer = new Timer { Interval = 200 })
			{
				timer.Tick += delegate
				{
					foreach (Form form in Application.OpenForms.OfType<Form>().Where(f => f.Modal).ToList())
					{
						FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						shown.Add(text != null ? (string)text.GetValue(form) : form.GetType().Name);
						if (answer == null || !answer(form))
						{
							form.Close();
						}
					}
				};
				timer.Start();
				job();
			}
			return shown;
		}

		/// <summary>
		/// Clicks the button of owner and works the modal dialog T it opens: step is called on it
		/// every 200 ms until it answers true (or 20 s have passed), then the dialog is closed.
		/// </summary>
		private static void WorkModal<T>(Form owner, string button, Func<T, bool> step) where T : Form
		{
			int ticks = 0;
			using (Timer timer = new Timer { Interval = 200 })
			{
				timer.Tick += delegate
				{
					T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
					if (dialog != null && (step(dialog) || ++ticks > 100))
					{
						dialog.Close();
					}
				};
				timer.Start();
				((Button)owner.Controls.Find(button, true)[0]).PerformClick();
			}
		}

		/// <summary>The text box (or other control) named name of form.</summary>
		private static Control Find(Form form, string name)
		{
			return form.Controls.Find(name, true)[0];
		}

		/// <summary>Reads the local settings of text, as AlbumMaker.ini would give them.</summary>
		private void SetLocal(string text)
		{
			string ini = Path.Combine(m_program.Temp, "local.ini");
			File.WriteAllText(ini, text);
			Assert.True(m_data.LocalConfig.Init(ini));
		}

		[Fact]
		public void SdkOrderReachesThePaymentServiceWhichRefusesIt()
		{
			new JobsTests(m_program).MakeAndOpenAlbum(2, 2, 3);
			// The SDK payment workflow; orders are kept in a folder of the test, and no contact
			// details are asked for.
			string local = string.Format("[GENERAL]\nBASE_SUBMIT_FOLDER={0}\n[CUSTOMER]\nUSER_DETAILS={1}\n[PAYMENT]\nSDK_WORKFLOW={2}\n",
				m_data.LocalConfig.BaseSubmitFolder, m_data.LocalConfig.UserDetails ? 1 : 0, m_data.LocalConfig.SdkWorkflow ? 1 : 0);
			SetLocal(string.Format("[GENERAL]\nBASE_SUBMIT_FOLDER={0}\n[CUSTOMER]\nUSER_DETAILS=0\n[PAYMENT]\nSDK_WORKFLOW=1\n", Path.Combine(m_program.Temp, "Submitted")));
			try
			{
				using (SubmitDlg dialog = new SubmitDlg(m_data))
				{
					// Order > Order album, through the wizard's panels to its Finish.
					List<string> boxes = Boxes(delegate
					{
						dialog.Show();
						Application.DoEvents();
						WizardCtrl wizard = (WizardCtrl)dialog.Controls.Find("wizardCtrl1", true)[0];
						for (int i = 0; i < wizard.Panels.Count; i++)
						{
							wizard.GoToNext();
						}
					});
					// The order is made and sent to the payment service, which refuses it: the order
					// is not sent, and the program says so once.
					Assert.Single(Directory.GetFiles(Path.Combine(m_program.Temp, "Submitted"), m_data.AlbumOrderData.OrderData.Number + "*.zip"));
					Assert.Equal(new[] { ApplicationTexts.Global.Text(10005) }, boxes);
					Assert.Equal(DialogResult.Cancel, dialog.DialogResult);
				}
			}
			finally
			{
				SetLocal(local);
			}
		}

		[Fact]
		public void CardOrderAsksForTheCardAndPutsTheGatewaysRefusalToTheCustomer()
		{
			new JobsTests(m_program).MakeAndOpenAlbum(2, 2, 3);
			// Card payment to the lab's gateway, nothing else of the payment settings; orders are
			// kept in a folder of the test, and no contact details are asked for.
			string local = string.Format("[GENERAL]\nBASE_SUBMIT_FOLDER={0}\n[CUSTOMER]\nUSER_DETAILS={1}\n[PAYMENT]\nALLOW_CREDIT_CARD_PAYMENT={2}\nPAYMENT_SUPPLIER={3}\n",
				m_data.LocalConfig.BaseSubmitFolder, m_data.LocalConfig.UserDetails ? 1 : 0, m_data.LocalConfig.AllowCreditCardPayment ? 1 : 0, m_data.LocalConfig.PaymentSupplier);
			string submitted = Path.Combine(m_program.Temp, "CardSubmitted");
			SetLocal(string.Format("[GENERAL]\nBASE_SUBMIT_FOLDER={0}\n[CUSTOMER]\nUSER_DETAILS=0\n[PAYMENT]\nALLOW_CREDIT_CARD_PAYMENT=1\nPAYMENT_SUPPLIER=pelecard\n", submitted));
			try
			{
				using (SubmitDlg dialog = new SubmitDlg(m_data))
				{
					dialog.Show();
					Application.DoEvents();
					WizardCtrl wizard = (WizardCtrl)Find(dialog, "wizardCtrl1");
					TextBox number = (TextBox)Find(dialog, "txtCreditCardNumber");
					ComboBox month = (ComboBox)Find(dialog, "cmbExpDateMonth"), year = (ComboBox)Find(dialog, "cmbExtDateYear");
					int asked = 0;
					List<string> boxes = Boxes(delegate
					{
						// Order > Order album, Next up to the wizard's last page: the card's.
						while (wizard.Index < wizard.Panels.Count - 1)
						{
							wizard.GoToNext();
						}
						Assert.True(number.Visible);
						// Finish without a card number: refused there, the number marked.
						wizard.GoToNext();
						Assert.Equal(Color.Red, number.BackColor);
						// A card that ran out last month (in January the year list, from this year
						// on, has no such date: last year is put in).
						number.Text = "4580000000000000";
						DateTime expired = DateTime.Now.AddMonths(-1);
						if (!year.Items.Contains(expired.Year.ToString()))
						{
							year.Items.Insert(0, expired.Year.ToString());
						}
						year.SelectedItem = expired.Year.ToString();
						month.SelectedItem = expired.Month.ToString("00");
						wizard.GoToNext();
						Assert.Equal(Color.Red, year.BackColor);
						// A card still valid goes to the gateway, which refuses it: the customer is
						// asked, retries and is asked again, cancels and is told the refusal.
						year.SelectedItem = (DateTime.Now.Year + 1).ToString();
						wizard.GoToNext();
					}, delegate (Form form)
					{
						if (form is AskUserDlg && ++asked == 1)
						{
							((Button)Find(form, "btnRetry")).PerformClick();
							return true;
						}
						return false;
					});
					Assert.Equal(new[] { "AskUserDlg", "AskUserDlg", ApplicationTexts.Global.Text(10278) }, boxes);
					// No order is made.
					Assert.Equal(DialogResult.Cancel, dialog.DialogResult);
					Assert.False(Directory.Exists(submitted));
				}
			}
			finally
			{
				SetLocal(local);
			}
		}

		[Fact]
		public void OrderKeepsTheSelfPickupChosenWhenTheCopiesChange()
		{
			new JobsTests(m_program).MakeAndOpenAlbum(2, 2, 3);
			// Shipment (one address a copy) and self pickup both offered; no contact details asked for.
			string local = string.Format("[CUSTOMER]\nUSER_DETAILS={0}\n[ORDER]\nALLOW_ORDER_SHIPMENT={1}\nALLOW_MULTIPLE_SHIPMENT={2}\nALLOW_ORDER_SELF_PICKUP={3}\n",
				m_data.LocalConfig.UserDetails ? 1 : 0, m_data.LocalConfig.AllowOrderShipment ? 1 : 0, m_data.LocalConfig.AllowMultipleShipment ? 1 : 0, m_data.LocalConfig.AllowOrderSelfPickup ? 1 : 0);
			SetLocal("[CUSTOMER]\nUSER_DETAILS=0\n[ORDER]\nALLOW_ORDER_SHIPMENT=1\nALLOW_MULTIPLE_SHIPMENT=1\nALLOW_ORDER_SELF_PICKUP=1\n");
			ShipmentPriceData post = new ShipmentPriceData { Method = "Post", Price = 7 };
			m_data.Prices.ShipmentPrices.Add(post);
			try
			{
				using (SubmitDlg dialog = new SubmitDlg(m_data))
				{
					AlbumOrderData order = (AlbumOrderData)typeof(SubmitDlg).GetField("m_albumOrderData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
					Boxes(delegate
					{
						dialog.Show();
						Application.DoEvents();
						WizardCtrl wizard = (WizardCtrl)Find(dialog, "wizardCtrl1");
						int copies = wizard.Panels.IndexOf(wizard.Panels.First(panel => panel.Name == "wizardCtrlPanel3")), ordering = wizard.Panels.IndexOf(wizard.Panels.First(panel => panel.Name == "wizardCtrlPanel5"));
						// On to the shipment page, where self pickup is chosen; back to the copies,
						// one more, and on to the shipment page again.
						while (wizard.Index < ordering)
						{
							wizard.GoToNext();
						}
						((RadioButton)Find(dialog, "radOrderSelfPickup")).PerformClick();
						wizard.GoTo(copies);
						((NumericUpDown)Find(dialog, "numCopies")).UpButton();
						while (wizard.Index < ordering)
						{
							wizard.GoToNext();
						}
					});
					// The order is still picked up, and the shipment page, chosen again, has a
					// recipient a copy.
					Assert.Equal(new[] { false, true }, new[] { order.Shipment, order.Pickup });
					Assert.True(order.OrderData.Copies > 1);
					Assert.Equal(order.OrderData.Copies, ((ComboBox)Find(dialog, "cmbShipment")).Items.Count);
				}
			}
			finally
			{
				m_data.Prices.ShipmentPrices.Remove(post);
				SetLocal(local);
			}
		}

		[Fact]
		public void ShipAddressWithOneRegionCaptionAsksForTheCountryShown()
		{
			new JobsTests(m_program).MakeAndOpenAlbum(2, 2, 3);
			string local = string.Format("[CUSTOMER]\nMANDATORY_COUNTRY={0}\n", m_data.LocalConfig.MandatoryCountry ? 1 : 0);
			SetLocal("[CUSTOMER]\nMANDATORY_COUNTRY=1\n");
			try
			{
				using (SubmitDlg dialog = new SubmitDlg(m_data))
				{
					// A language whose country and state captions read the same: one region field
					// is shown, the country's, and the state box is hidden and left empty.
					Find(dialog, "lblShipState").Text = Find(dialog, "lblShipCountry").Text;
					dialog.Show();
					foreach (string name in new[] { "txtShipFirstName", "txtShipLastName", "txtShipPhone1", "txtShipPhone2", "txtShipStreet", "txtShipCity", "txtShipZipCode", "cmbShipCountry" })
					{
						Find(dialog, name).Text = "x";
					}
					Find(dialog, "txtShipState").Text = string.Empty;
					Assert.True((bool)typeof(SubmitDlg).GetMethod("CheckShipAddress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, null));
				}
			}
			finally
			{
				SetLocal(local);
			}
		}

		[Fact]
		public void HtmlPreviewShowsTheAlbumsPagesWithTheirTurning()
		{
			// The preview's files are copied from the program folder (the test host's): they are
			// put there for the test.
			string[] shipped = { "Style.css", "left.gif", "left_end.gif", "right.gif", "right_end.gif", "script.js" };
			List<string> put = new List<string>();
			foreach (string name in shipped)
			{
				string path = Path.Combine(Application.StartupPath, name);
				if (!File.Exists(path))
				{
					File.Copy(Path.Combine(m_program.Output, name), path);
					put.Add(path);
				}
			}
			try
			{
				using (m_program.NoModalBox())
				{
					new JobsTests(m_program).MakeAndOpenAlbum(3, 2, 5);
					// View > HTML preview.
					typeof(MainForm).GetMethod("miViewHtmlPreview_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_program.MainForm, new object[] { null, EventArgs.Empty });
					string preview = Path.Combine(m_data.ConfigData.TempFolder, m_data.AlbumOrderData.OrderData.Number + "_Preview");
					Assert.True(File.Exists(Path.Combine(preview, "Album.htm")));
					string files = Path.Combine(preview, "Album_files");
					foreach (string name in shipped.Concat(new[] { "1.jpg", "2.jpg", "3.jpg" }))
					{
						Assert.True(File.Exists(Path.Combine(files, name)), name);
					}
					Assert.Contains("var numPics  = 3;", File.ReadAllText(Path.Combine(files, "script_params.js")));
				}
			}
			finally
			{
				put.ForEach(File.Delete);
			}
		}

		[Fact]
		public void LabPropertiesEditTheLabsMailContentAndTestMailItWithTheLabsSettings()
		{
			// The lab's start behind the licence check (its box closed) has read the configuration
			// and made its folders absolute under the program folder; as Initialize goes on past it,
			// the mail content is kept under the common folder.
			CommonData lab = JobsFixture.StartLab();
			string folder = Path.Combine(Application.StartupPath, "MailSettings");
			string contents = MailContentUtil.DefaultContentPath;
			MailContentUtil.DefaultContentPath = Path.Combine(lab.ConfigData.CommonFolder, "MailSettings");
			try
			{
				using (PhotoLabDlg dialog = new PhotoLabDlg())
				{
					// Configuration > Lab properties, as the lab's start hands it the lab and its settings.
					dialog.PhotoLab.Email = "lab@example.com";
					dialog.ComnonData.SmtpServer = "127.0.0.1";
					dialog.Show();
					WorkModal<EmailConfigDlg>(dialog, "btnMailContent", delegate(EmailConfigDlg mail)
					{
						Find(mail, "m_MailSubjectText").Text = "Your album";
						((Button)Find(mail, "m_OKButton")).PerformClick();
						return false;
					});
					// Saved in the program folder, where the next start reads it.
					Assert.True(File.Exists(Path.Combine(folder, "Order.xml")));
					Assert.Equal("Your album", MailContentUtil.OpenMailContent("Order", false).Subject);
					// The test mail (sent through MailUtil, see ServicesTests) lacks only the address
					// to send to: the server and the sender are the lab's.
					string result = null;
					WorkModal<TestMailDlg>(dialog, "btnTestMail", delegate(TestMailDlg test)
					{
						((Button)Find(test, "m_CheckButton")).PerformClick();
						result = Find(test, "m_ResultLabel").Text;
						return true;
					});
					Assert.Equal("To", result.Trim().Split('\n').Last().Trim());
				}
			}
			finally
			{
				MailContentUtil.DefaultContentPath = contents;
				if (Directory.Exists(folder))
				{
					Directory.Delete(folder, true);
				}
			}
		}

		[Fact]
		public void LabLoadingAnOrderTakesItsSharedPictureFromTheLabSideSDK()
		{
			// The customer's order: its picture photo1.jpg was taken from the photo share, whose
			// folder holds it as Trip/b.jpg; the order names an address that can't be had.
			string number = new JobsTests(m_program).MakeAndOpenAlbum(1, 2, 2);
			string order = Path.Combine(m_program.Temp, Path.GetRandomFileName()), share = Path.Combine(m_program.Temp, Path.GetRandomFileName());
			FileSupport.CopyDirectory(Path.Combine(m_data.LocalConfig.BaseFolder, number), order, true, true, null);
			File.Delete(Path.Combine(FileAlbumOrder.GetAlbumPicturesFolder(Path.GetDirectoryName(order), Path.GetFileName(order)), "photo1.jpg"));
			AlbumOrderLoader.WriteSharedImagesProperties(new Dictionary<string, string> { { "photo1.jpg", "Trip/b.jpg|30|20|file:///nowhere/b.jpg" } }, Path.Combine(order, AlbumOrderLoader.SHARED_IMAGES_FILE));
			string zip = order + ".zip";
			new ZipCreator().CreateZip(zip, order, m_data.ConfigData.ZipPassword, false, null, false);
			Directory.CreateDirectory(Path.Combine(share, "Trip"));
			using (System.Drawing.Bitmap picture = new System.Drawing.Bitmap(30, 20))
			{
				picture.Save(Path.Combine(share, "Trip", "b.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
			}
			// The lab-side plug-in is put into the program folder (the test host's) for the test.
			JobsFixture.WithPlugin("PhotoShareLabSideSDK.dll", "<configuration><appSettings><add key=\"PicturesFolder\" value=\"" + share + "\" /></appSettings></configuration>", delegate
			{
				// The lab, behind its licence check, loads the order zip as AlbumMakerIO.UnzipAndLoadAlbum does.
				CommonData lab = null;
				Boxes(delegate { lab = new CommonData(true); });
				string albums = Path.Combine(m_program.Temp, Path.GetRandomFileName());
				AlbumOrderLoader loader = new AlbumOrderLoader(null, m_data.ConfigData, albums, m_data.ConfigData.AlbumFolder, 1024, true);
				loader.LabSDK = lab.LabSDK;
				Assert.True(loader.UnzipAndLoadAlbum(zip));
				using (System.Drawing.Image picture = System.Drawing.Image.FromFile(Path.Combine(FileAlbumOrder.GetAlbumPicturesFolder(albums, number), "photo1.jpg")))
				{
					Assert.Equal(30, picture.Width);
				}
			});
		}
	}
}
