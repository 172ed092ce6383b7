using System;
using System.Windows.Forms;

using TelbeLia.Utilities;

namespace AlbumMaker
{
	/// <summary>
	/// Picks how a cover page's background is divided: one background, single fold, double fold
	/// or hard cover with banner, each shown with a preview of its parts.
	/// </summary>
	public partial class SelectMultipleBgLayoutDlg : Form
	{
		private RadioButton[] m_radios;
		private PictureBox[] m_previews;
		private MultiPratBgLayout[] m_layouts = new MultiPratBgLayout[] { MultiPratBgLayout.None, MultiPratBgLayout.SingleFold, MultiPratBgLayout.DoubleFold, MultiPratBgLayout.BannerHardCover };
		private bool m_rtl = false;

		public SelectMultipleBgLayoutDlg()
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);
			m_radios = new RadioButton[] { radNone, radSingleFold, radDoubleFold, radBannerHardCover };
			m_previews = new PictureBox[] { picNone, picSingleFold, picDoubleFold, picBannerHardCover };
		}

		/// <summary>
		/// The layout selected; one background until set.
		/// </summary>
		public MultiPratBgLayout MultiPratLayout
		{
			get
			{
				int index = Array.FindIndex(m_radios, delegate(RadioButton radio) { return radio.Checked; });
				return m_layouts[Math.Max(0, index)];
			}
			set
			{
				int index = Array.IndexOf(m_layouts, value);
				m_radios[Math.Max(0, index)].Checked = true;
			}
		}

		/// <summary>
		/// True when the album reads right to left: the previews are drawn mirrored.
		/// </summary>
		public bool Rtl
		{
			get { return m_rtl; }
			set
			{
				m_rtl = value;
				foreach (PictureBox preview in m_previews)
				{
					preview.Invalidate();
				}
			}
		}

		private void preview_Paint(object sender, PaintEventArgs e)
		{
			int index = Array.IndexOf(m_previews, sender);
			if (index >= 0)
			{
				MultiPratBgPreviewPainter.PreviewPaint((Control)sender, e, m_layouts[index], true, m_rtl);
			}
		}

		private void preview_Click(object sender, EventArgs e)
		{
			m_radios[Array.IndexOf(m_previews, sender)].Checked = true;
		}
	}
}
