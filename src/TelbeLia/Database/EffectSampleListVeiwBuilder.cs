using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using TelbeLia.Utilities;

namespace TelbeLia.Database
{
	/// <summary>
	/// Fills a list view with the effect samples (FileInfo of the sample pictures): a thumbnail
	/// and the effect's name each. Also the list view setup the template list builder shares.
	/// </summary>
	public class EffectSampleListVeiwBuilder
	{
		protected ListView m_listView = null;

		/// <summary>
		/// The list view filled; setting it gives it the image lists and the one column of the
		/// details view.
		/// </summary>
		public ListView ListView
		{
			get { return m_listView; }
			set
			{
				m_listView = value;
				Prepare(m_listView);
			}
		}

		/// <summary>
		/// Adds an item for each sample (FileInfo) of samples.
		/// </summary>
		public void AddItems(ArrayList samples)
		{
			m_listView.BeginUpdate();
			foreach (FileInfo sample in samples)
			{
				AddThumbnail(m_listView, sample.FullName, sample.FullName);
				ListViewItem item = m_listView.Items.Add(ItemText(sample), sample.FullName);
				item.Tag = sample;
			}
			m_listView.EndUpdate();
		}

		/// <summary>
		/// Sets every item's text for the list view's present view.
		/// </summary>
		public void RefreshListViewItemsText()
		{
			foreach (ListViewItem item in m_listView.Items)
			{
				item.Text = ItemText((FileInfo)item.Tag);
			}
		}

		/// <summary>
		/// The file name in the details view, the effect's name (without extension) under the
		/// icons.
		/// </summary>
		protected string ItemText(FileInfo sample)
		{
			return m_listView.View == View.Details ? sample.Name : Path.GetFileNameWithoutExtension(sample.Name);
		}

		/// <summary>
		/// Gives listView new large (96 x 96) and small (16 x 16) image lists and one column,
		/// without header, as wide as the view.
		/// </summary>
		internal static void Prepare(ListView listView)
		{
			listView.LargeImageList = new ImageList { ImageSize = new Size(96, 96), ColorDepth = ColorDepth.Depth24Bit };
			listView.SmallImageList = new ImageList { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth24Bit };
			listView.Columns.Clear();
			listView.Columns.Add(string.Empty, listView.ClientSize.Width);
			listView.HeaderStyle = ColumnHeaderStyle.None;
		}

		/// <summary>
		/// Puts the picture of path under key into listView's image lists, fitted in their size;
		/// nothing when it can't be read.
		/// </summary>
		internal static void AddThumbnail(ListView listView, string key, string path)
		{
			using (Bitmap picture = ImageUtil.SafeOpenBitmap(path))
			{
				if (picture != null)
				{
					foreach (ImageList images in new ImageList[] { listView.LargeImageList, listView.SmallImageList })
					{
						images.Images.RemoveByKey(key);
						images.Images.Add(key, Fit(picture, images.ImageSize));
					}
				}
			}
		}

		/// <summary>
		/// picture scaled into the middle of a white image of size, its proportions kept.
		/// </summary>
		protected static Bitmap Fit(Image picture, Size size)
		{
			double scale = Math.Min((double)size.Width / picture.Width, (double)size.Height / picture.Height);
			int width = Math.Max(1, (int)(picture.Width * scale)), height = Math.Max(1, (int)(picture.Height * scale));
			Bitmap result = new Bitmap(size.Width, size.Height);
			using (Graphics graphics = Graphics.FromImage(result))
			{
				graphics.Clear(Color.White);
				graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
				graphics.DrawImage(picture, (size.Width - width) / 2, (size.Height - height) / 2, width, height);
			}
			return result;
		}
	}
}
