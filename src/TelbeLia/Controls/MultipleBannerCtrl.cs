using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using TelbeLia.Utilities;

namespace TelbeLia.Controls
{
	/// <summary>
	/// The promotion area: shows the pictures of its banners in turn, each for its own duration,
	/// and opens a banner's page in the web browser when it is clicked.
	/// </summary>
	public class MultipleBannerCtrl : PictureBox
	{
		private class Banner
		{
			public string LinkUrl;
			public string ImageUrl;
			public int Duration;
			public Image Picture;
		}

		private List<Banner> m_banners = new List<Banner>();
		private int m_current = -1;
		private Timer m_timer = new Timer();

		/// <summary>
		/// No banners; hidden until ShowBanners has one to show.
		/// </summary>
		public MultipleBannerCtrl()
		{
			SizeMode = PictureBoxSizeMode.Zoom;
			Visible = false;
			m_timer.Tick += new EventHandler(OnTimerTick);
		}

		/// <summary>
		/// Adds a banner linking to linkUrl and shown for duration seconds. Its picture is
		/// picture, or, when that is null, the picture fetched from imageUrl once ShowBanners
		/// runs.
		/// </summary>
		public void AddBanner(string linkUrl, string imageUrl, int duration, Image picture)
		{
			Banner banner = new Banner();
			banner.LinkUrl = linkUrl;
			banner.ImageUrl = imageUrl;
			banner.Duration = duration;
			banner.Picture = picture;
			m_banners.Add(banner);
		}

		/// <summary>
		/// Starts showing the banners from the first. Banners still without a picture are
		/// skipped until their picture has arrived; with no picture at all the area stays hidden.
		/// </summary>
		public void ShowBanners()
		{
			foreach (Banner banner in m_banners)
			{
				if (banner.Picture == null && !string.IsNullOrEmpty(banner.ImageUrl))
				{
					FetchPicture(banner);
				}
			}
			m_current = -1;
			ShowNext();
		}

		private void FetchPicture(Banner banner)
		{
			WebClient client = new WebClient();
			client.DownloadDataCompleted += delegate(object sender, DownloadDataCompletedEventArgs e)
			{
				client.Dispose();
				if (e.Error == null && !e.Cancelled)
				{
					try
					{
						banner.Picture = Image.FromStream(new MemoryStream(e.Result));
					}
					catch (ArgumentException)
					{
						return;
					}
					if (m_current < 0)
					{
						ShowNext();
					}
				}
			};
			try
			{
				client.DownloadDataAsync(new Uri(banner.ImageUrl));
			}
			catch (UriFormatException)
			{
				client.Dispose();
			}
		}

		// Shows the next banner that has a picture and waits its duration (at least a second).
		private void ShowNext()
		{
			m_timer.Stop();
			for (int step = 1; step <= m_banners.Count; step++)
			{
				int index = (m_current + step) % m_banners.Count;
				if (m_banners[index].Picture != null)
				{
					m_current = index;
					Image = m_banners[index].Picture;
					Cursor = string.IsNullOrEmpty(m_banners[index].LinkUrl) ? Cursors.Default : Cursors.Hand;
					Visible = true;
					m_timer.Interval = Math.Max(1, m_banners[index].Duration) * 1000;
					m_timer.Start();
					return;
				}
			}
		}

		private void OnTimerTick(object sender, EventArgs e)
		{
			ShowNext();
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (m_current >= 0 && !string.IsNullOrEmpty(m_banners[m_current].LinkUrl))
			{
				AffiliateIdUtil.OpenURL(m_banners[m_current].LinkUrl);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_timer.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
