using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlbumMaker.Dialogs;
using AlbumMaker.Utils;
using Xunit;

namespace AlbumMaker.Tests
{
	/// <summary>
	/// File > Save As and Order > Order Another Copy through MainForm's menu handlers on the
	/// program the fixture started: the copy opens with the album's pages and pictures.
	/// </summary>
	[Collection("Jobs")]
	public class AlbumCopyTests
	{
		private readonly JobsFixture m_program;
		private readonly JobsTests m_jobs;

		public AlbumCopyTests(JobsFixture program)
		{
			m_program = program;
			m_jobs = new JobsTests(program);
		}

		/// <summary>
		/// Makes and opens an album, clicks the menu item of handler, answers its question with
		/// answer (the reorder dialog with its own album type) and checks the copy it opens.
		/// Returns the modal forms that were shown.
		/// </summary>
		private string[] CopyAlbum(string handler, DialogResult answer)
		{
			CommonData data = m_program.CommonData;
			string number = m_jobs.MakeAndOpenAlbum(2, 2, 3);
			string pictures = m_jobs.PagePictures();
			List<string> shown = new List<string>();
			using (Timer timer = new Timer { Interval = 200 })
			{
				timer.Tick += delegate
				{
					foreach (Form form in Application.OpenForms.OfType<Form>().Where(f => f.Modal && f.DialogResult == DialogResult.None).ToList())
					{
						shown.Add(form.GetType().Name);
						form.DialogResult = (form is ReorderAlbumDlg) ? DialogResult.OK : answer;
					}
				};
				timer.Start();
				typeof(MainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_program.MainForm, new object[] { null, EventArgs.Empty });
			}
			Assert.Equal(DisplayTypes.Album, data.DisplayType);
			Assert.NotEqual(number, data.AlbumOrderData.OrderData.Number);
			Assert.Equal(pictures, m_jobs.PagePictures());
			Assert.Equal(3, data.Files.Count);
			return shown.ToArray();
		}

		[Fact]
		public void SaveAsThroughTheReorderDialogOpensTheCopy()
		{
			Assert.Equal(new[] { "MessageBoxForm", "ReorderAlbumDlg" }, CopyAlbum("miFileSaveAs_Click", DialogResult.No));
		}

		[Fact]
		public void OrderAnotherCopyOpensTheCopy()
		{
			Assert.Equal(new[] { "MessageBoxForm" }, CopyAlbum("miOrderAnotherCopy_Click", DialogResult.Yes));
		}
	}
}
