using System;
using System.Drawing;
using System.Windows.Forms;
using TelbeLia.Files;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Asks which part of a page a picture becomes the background of: the whole page, its left
	/// half or its right half. A sketch of the page, in its proportions, shows the part chosen.
	/// </summary>
	public partial class SelectMultipleBgItemDlg : Form
	{
		protected float m_pageRatio = 1f;

		/// <summary>
		/// templateFileSingle is the page whose background is set.
		/// </summary>
		public SelectMultipleBgItemDlg(TemplateFileSingle templateFileSingle)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);

			if (templateFileSingle.SizeX > 0 && templateFileSingle.SizeY > 0)
			{
				m_pageRatio = (float)(templateFileSingle.SizeY / templateFileSingle.SizeX);
			}
		}

		/// <summary>
		/// The picture covers the whole page.
		/// </summary>
		public bool WholePageBackground
		{
			get
			{
				return radWholePage.Checked;
			}
		}

		/// <summary>
		/// The picture covers the left half of the page.
		/// </summary>
		public bool LeftSideBackground
		{
			get
			{
				return radLeftSide.Checked;
			}
		}

		/// <summary>
		/// The picture covers the right half of the page.
		/// </summary>
		public bool RightSideBackground
		{
			get
			{
				return radRightSide.Checked;
			}
		}

		private void OnSelectionChanged(object sender, EventArgs e)
		{
			pnlPreview.Invalidate();
		}

		// The page as large as the panel allows, with the chosen part filled.
		private void pnlPreview_Paint(object sender, PaintEventArgs e)
		{
			Rectangle area = pnlPreview.ClientRectangle;
			area.Inflate(-4, -4);
			int width = Math.Min(area.Width, (int)(area.Height / m_pageRatio));
			int height = (int)(width * m_pageRatio);
			Rectangle page = new Rectangle(area.Left + (area.Width - width) / 2, area.Top + (area.Height - height) / 2, width, height);

			Rectangle part = page;
			if (LeftSideBackground || RightSideBackground)
			{
				part.Width = page.Width / 2;
				if (RightSideBackground)
				{
					part.X = page.Right - part.Width;
				}
			}
			if (WholePageBackground || LeftSideBackground || RightSideBackground)
			{
				e.Graphics.FillRectangle(SystemBrushes.Highlight, part);
			}
			e.Graphics.DrawLine(SystemPens.ControlDark, page.Left + page.Width / 2, page.Top, page.Left + page.Width / 2, page.Bottom);
			e.Graphics.DrawRectangle(SystemPens.ControlText, page);
		}
	}
}
