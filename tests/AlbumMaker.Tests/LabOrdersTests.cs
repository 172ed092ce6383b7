using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AlbumMaker.Dialogs;
using AlbumMaker.Utils;
using TelbeLia.Database;
using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;
using Xunit;

namespace AlbumMaker.Tests
{
	/// <summary>
	/// The lab's jobs on the orders that the customer's program (the fixture's) makes through its
	/// order dialog: an order zip and an internet order folder. The lab program is begun behind the
	/// licence check: CommonData(true) stops there, and its start's database steps are done here on
	/// a new SQLite database.
	/// </summary>
	[Collection("Jobs")]
	public class LabOrdersTests
	{
		private readonly JobsFixture m_program;
		private readonly CommonData m_data;
		private readonly string m_submitFolder;
		private const string Password = "lab-secret";

		public LabOrdersTests(JobsFixture program)
		{
			m_program = program;
			m_data = program.CommonData;
			m_submitFolder = Path.Combine(program.Temp, Path.GetRandomFileName());
		}

		private void SetSubmitFolder(string folder)
		{
			string settings = Path.Combine(m_program.Temp, "submit.ini");
			File.WriteAllText(settings, "[GENERAL]\nBASE_SUBMIT_FOLDER=" + folder + "\n");
			Assert.True(m_data.LocalConfig.ReadFromFile(settings));
		}

		/// <summary>
		/// A new album of the customer ordered through the order dialog (SubmitDlg.FinishOrder's
		/// payment file and submit) with copies, as an internet order or an order zip, into the
		/// submit folder. Returns the order's number.
		/// </summary>
		private string Order(int copies, bool internet)
		{
			string number = new JobsTests(m_program).MakeAndOpenAlbum(2, 2, 3);
			// The submit folder of the local settings, the zip password of the lab's profile.
			string submitFolder = m_data.LocalConfig.BaseSubmitFolder, password = m_data.ConfigData.ZipPassword;
			SetSubmitFolder(m_submitFolder);
			m_data.ConfigData.ZipPassword = Password;
			try
			{
				using (SubmitDlg dialog = new SubmitDlg(m_data))
				{
					dialog.Show();
					((NumericUpDown)dialog.Controls.Find("numCopies", true)[0]).Value = copies;
					((RadioButton)dialog.Controls.Find(internet ? "radInternetOrder" : "radCDOrder", true)[0]).Checked = true;
					object[] paymentArgs = { null };
					Assert.True((bool)typeof(SubmitDlg).GetMethod("CreatePaymentFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, paymentArgs));
					Assert.Contains("COPIES=" + copies, File.ReadAllText((string)paymentArgs[0]));
					// Without the FTP uploader the internet order is made but not handed on.
					object[] submitArgs = { internet, paymentArgs[0], null, null };
					typeof(SubmitDlg).GetMethod("SubmitOrder", BindingFlags.NonPublic | BindingFlags.Instance, null,
						new[] { typeof(bool), typeof(string), typeof(string).MakeByRefType(), typeof(string).MakeByRefType() }, null).Invoke(dialog, submitArgs);
					Assert.StartsWith(Path.Combine(m_submitFolder, number), (string)submitArgs[2]);
				}
			}
			finally
			{
				SetSubmitFolder(submitFolder);
				m_data.ConfigData.ZipPassword = password;
			}
			m_program.MainForm.CloseDisplayedItem();
			return number;
		}

		/// <summary>
		/// The lab program behind the licence check: CommonData(true) stops at it (its message box
		/// closed); the start's steps after it are done on a new database holding the lab's
		/// configuration (that of the profile the customer's program has, with its zip password),
		/// with an albums folder of its own, and the main form is initialized.
		/// </summary>
		private MainForm StartLab()
		{
			CommonData lab = JobsFixture.StartLab();
			Assert.False(lab.Initialized);
			lab.DataBase.ConnectionString = "Driver=SQLite3;Database=" + Path.Combine(m_program.Temp, Path.GetRandomFileName() + ".db");
			Assert.True(lab.DataBase.Open());
			Assert.True(new DBCommonConfig(lab.DataBase.Handle).SaveConfig(m_data.ConfigData));
			Assert.True(new DBCommonConfig(lab.DataBase.Handle).ReadConfig(lab.ConfigData));
			lab.ConfigData.ZipPassword = Password;
			lab.LocalConfig.BaseFolder = lab.ConfigData.AlbumBaseFolder = Path.Combine(m_program.Temp, Path.GetRandomFileName());
			Directory.CreateDirectory(lab.LocalConfig.BaseFolder);
			MainForm labForm = new MainForm(lab);
			labForm.SetApplicationTexts();
			// MainForm.Init's lab part reads the dongle, and ends the program without one.
			lab.IsLabUser = false;
			Assert.True(labForm.Init());
			lab.IsLabUser = true;
			return labForm;
		}

		/// <summary>
		/// File > Load on the lab: the submit folder chosen in LoadOrderDlg, the order's row
		/// selected, then MainForm.LoadAlbum as miFileLoad_Click calls it. Returns what it gave.
		/// </summary>
		private bool Load(MainForm labForm, string number)
		{
			using (LoadOrderDlg dialog = new LoadOrderDlg(labForm.CommonData))
			{
				dialog.StartupPath = m_submitFolder;
				dialog.Show();
				ListView orders = (ListView)dialog.Controls.Find("ltvOrders", true)[0];
				foreach (ListViewItem item in orders.Items)
				{
					item.Selected = item.Text == number;
				}
				Assert.True(dialog.Controls.Find("btnOK", true)[0].Enabled);
				return (bool)typeof(MainForm).GetMethod("LoadAlbum", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(labForm, new object[] { dialog.OrderPath, dialog.Order == AlbumOrderLoader.OrderType.CD });
			}
		}

		/// <summary>The album print jobs of the loaded order in the lab's database.</summary>
		private static JobData[] Jobs(CommonData lab)
		{
			ArrayList jobs = new ArrayList();
			long orderId = new DBOrder(lab.DataBase.Handle).ReadOrderID(lab.AlbumOrderData.OrderData.Number);
			Assert.True(new DBJob(lab.DataBase.Handle).ReadOrderJobs(orderId, jobs, UnitTypes.Pixel, DBJob.OldJobTypes.Album));
			return (JobData[])jobs.ToArray(typeof(JobData));
		}

		[Fact]
		public void LabListsAndLoadsBothKindsOfOrderWithTheCopiesOrdered()
		{
			string zipped, internet;
			using (m_program.NoModalBox())
			{
				zipped = Order(3, false);
				internet = Order(2, true);
			}
			using (MainForm labForm = StartLab())
			using (m_program.NoModalBox())
			{
				CommonData lab = labForm.CommonData;
				using (LoadOrderDlg dialog = new LoadOrderDlg(lab))
				{
					// The folder chosen lists its orders: the FTP order folders, then the zips.
					dialog.StartupPath = m_submitFolder;
					dialog.Show();
					ListView orders = (ListView)dialog.Controls.Find("ltvOrders", true)[0];
					Assert.Equal(new[] { internet, zipped }, new[] { orders.Items[0].Text, orders.Items[1].Text });
				}
				foreach (string number in new[] { zipped, internet })
				{
					Assert.True(Load(labForm, number));
					Assert.Equal(DisplayTypes.Album, lab.DisplayType);
					Assert.Equal(number, lab.AlbumOrderData.OrderData.Number);
					Assert.Equal(2, lab.PagesData.Count);
					OrderData order = new OrderData { ID = new DBOrder(lab.DataBase.Handle).ReadOrderID(number) };
					Assert.True(new DBOrder(lab.DataBase.Handle).ReadOrder(order));
					long copies = number == zipped ? 3 : 2;
					Assert.Equal(new[] { copies, copies, copies }, new long[] { lab.AlbumOrderData.OrderData.Copies, order.Copies, Assert.Single(Jobs(lab)).Copies });
					Assert.Equal(3, Directory.GetFiles(FileAlbumOrder.GetAlbumPicturesFolder(lab.LocalConfig.BaseFolder, number)).Length);
				}
			}
		}

		[Fact]
		public void LabRefusesAnOrderZipWithAnotherPasswordOrDamaged()
		{
			string number;
			using (m_program.NoModalBox())
			{
				number = Order(3, false);
			}
			string zip = Assert.Single(Directory.GetFiles(m_submitFolder, "*.zip"));
			using (MainForm labForm = StartLab())
			using (m_program.NoModalBox())
			{
				CommonData lab = labForm.CommonData;
				lab.ConfigData.ZipPassword = "another";
				Assert.False(Load(labForm, number));
				lab.ConfigData.ZipPassword = Password;
				byte[] bytes = File.ReadAllBytes(zip);
				Array.Resize(ref bytes, bytes.Length / 2);
				File.WriteAllBytes(zip, bytes);
				Assert.False(Load(labForm, number));
				Assert.Equal(DisplayTypes.None, lab.DisplayType);
				Assert.Equal(0, new DBOrder(lab.DataBase.Handle).ReadOrderID(number));
				Assert.Empty(Directory.GetFileSystemEntries(lab.LocalConfig.BaseFolder));
			}
		}

		/// <summary>Runs job, closing the message boxes it shows. Returns how many it showed.</summary>
		private static int BoxesShown(Action job)
		{
			int shown = 0;
			using (Timer closer = new Timer { Interval = 200 })
			{
				closer.Tick += delegate
				{
					foreach (Form form in Application.OpenForms)
					{
						if (form.Modal)
						{
							shown++;
							form.Close();
							break;
						}
					}
				};
				closer.Start();
				job();
			}
			return shown;
		}

		[Fact]
		public void LabRefusesWithAMessageAnOrderOfAnAlbumTypeItLacks()
		{
			string number;
			using (m_program.NoModalBox())
			{
				number = Order(3, false);
			}
			using (MainForm labForm = StartLab())
			{
				CommonData lab = labForm.CommonData;
				lab.PhysAlbums.Clear();
				// File > Load of the order zip, then the order's reload from the database (as Save As does).
				Assert.Equal(1, BoxesShown(() => Assert.False(Load(labForm, number))));
				Assert.Equal(1, BoxesShown(() => Assert.False(labForm.AlbumIO.LoadAlbum(number, labForm))));
				Assert.Equal(DisplayTypes.None, lab.DisplayType);
			}
		}

		private sealed class JobsListener : TraceListener
		{
			public readonly ArrayList Lines = new ArrayList();

			public override void Write(string message)
			{
			}

			public override void WriteLine(string message)
			{
				Lines.Add(message);
			}
		}

		[Fact]
		public void PrintAlbumHandsTheLoadedOrdersJobToThePrintEngine()
		{
			string number;
			using (m_program.NoModalBox())
			{
				number = Order(2, true);
			}
			using (MainForm labForm = StartLab())
			using (m_program.NoModalBox())
			{
				Assert.True(Load(labForm, number));
				JobData job = Assert.Single(Jobs(labForm.CommonData));
				Assert.Equal(job.ID, job.ParentId);
				JobsListener listener = new JobsListener();
				Trace.Listeners.Add(listener);
				try
				{
					// Print > Album.
					typeof(MainForm).GetMethod("miPrintAlbum_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(labForm, new object[] { null, EventArgs.Empty });
				}
				finally
				{
					Trace.Listeners.Remove(listener);
				}
				Assert.Equal(new object[] { "JobsList.RunJob " + job.ID }, listener.Lines.ToArray());
			}
		}

		[Fact]
		public void OrderGoneFromTheDatabasePrintsNoJobAndStillLosesAPicture()
		{
			string number;
			using (m_program.NoModalBox())
			{
				number = Order(2, true);
			}
			using (MainForm labForm = StartLab())
			{
				CommonData lab = labForm.CommonData;
				using (m_program.NoModalBox())
				{
					Assert.True(Load(labForm, number));
				}
				Assert.True(new DBOrder(lab.DataBase.Handle).RemoveOrder(new DBOrder(lab.DataBase.Handle).ReadOrderID(number)));
				JobsListener listener = new JobsListener();
				Trace.Listeners.Add(listener);
				try
				{
					// Print > Album.
					Assert.NotEqual(0, BoxesShown(() => typeof(MainForm).GetMethod("miPrintAlbum_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(labForm, new object[] { null, EventArgs.Empty })));
				}
				finally
				{
					Trace.Listeners.Remove(listener);
				}
				Assert.Empty(listener.Lines);

				AlbumPicFileData picture = (AlbumPicFileData)lab.AlbumData.Files[0];
				BoxesShown(() => typeof(MainForm).GetMethod("RemovePicturesFromAlbum", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(labForm, new object[] { new System.Collections.Generic.List<AlbumPicFileData> { picture } }));
				Assert.False(File.Exists(Path.Combine(picture.Folder, picture.Name)));
				Assert.DoesNotContain(picture, lab.AlbumData.Files.ToArray());
			}
		}
	}
}
