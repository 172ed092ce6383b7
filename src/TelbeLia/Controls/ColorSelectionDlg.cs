using System;
using System.Drawing;
using System.Windows.Forms;
using TelbeLia.Utilities;

namespace TelbeLia.Controls
{
	/// <summary>
	/// Picks a colour from a palette of basic colours or, in the advanced mode, by its red, green
	/// and blue values.
	/// </summary>
	public partial class ColorSelectionDlg : Form
	{
		/// <summary>
		/// The palette: six rows of eight colours.
		/// </summary>
		private static readonly int[] m_palette = new int[]
		{
			0xFF8080, 0xFFFF80, 0x80FF80, 0x00FF80, 0x80FFFF, 0x0080FF, 0xFF80C0, 0xFF80FF,
			0xFF0000, 0xFFFF00, 0x80FF00, 0x00FF40, 0x00FFFF, 0x0080C0, 0x8080C0, 0xFF00FF,
			0x804040, 0xFF8040, 0x00FF00, 0x008080, 0x004080, 0x8080FF, 0x800040, 0xFF0080,
			0x800000, 0xFF8000, 0x008000, 0x008040, 0x0000FF, 0x0000A0, 0x800080, 0x8000FF,
			0x400000, 0x804000, 0x004000, 0x004040, 0x000080, 0x000040, 0x400040, 0x400080,
			0x000000, 0x808000, 0x808040, 0x808080, 0x408080, 0xC0C0C0, 0x404040, 0xFFFFFF
		};
		private const int PALETTE_COLUMNS = 8;
		private const int SWATCH_SIZE = 25;

		private Color m_selectedColor = Color.Black;
		private bool m_showAdvancedMode = true;
		private bool m_updating = false;

		/// <summary>
		/// Creates the dialog with black selected, in the advanced mode.
		/// </summary>
		public ColorSelectionDlg()
		{
			InitializeComponent();
			if (ApplicationTexts.Global != null)
			{
				ApplicationTexts.Global.SetDialogTexts(this);
				if (ApplicationTexts.Global.RightToLeft)
				{
					RightToLeft = RightToLeft.Yes;
					RightToLeftLayout = true;
				}
			}
			ShowColor(m_selectedColor);
		}

		/// <summary>
		/// The colour chosen.
		/// </summary>
		public Color SelectedColor
		{
			get { return m_selectedColor; }
		}

		/// <summary>
		/// Whether the red, green and blue values are offered beside the palette.
		/// </summary>
		public bool ShowAdvancedMode
		{
			get { return m_showAdvancedMode; }
			set
			{
				m_showAdvancedMode = value;
				grpAdvanced.Visible = value;
				ClientSize = new Size(value ? grpAdvanced.Right + pnlPalette.Left : pnlPalette.Right + pnlPalette.Left, ClientSize.Height);
			}
		}

		/// <summary>
		/// Makes color the selected one and shows it in the palette, the values and the preview.
		/// </summary>
		private void ShowColor(Color color)
		{
			m_selectedColor = Color.FromArgb(color.R, color.G, color.B);
			m_updating = true;
			numRed.Value = color.R;
			numGreen.Value = color.G;
			numBlue.Value = color.B;
			m_updating = false;
			pnlPreview.BackColor = m_selectedColor;
			pnlPalette.Invalidate();
		}

		private Rectangle GetSwatchRect(int index)
		{
			return new Rectangle((index % PALETTE_COLUMNS) * SWATCH_SIZE, (index / PALETTE_COLUMNS) * SWATCH_SIZE,
				SWATCH_SIZE, SWATCH_SIZE);
		}

		private int GetSwatchAt(Point point)
		{
			int column = point.X / SWATCH_SIZE;
			int index = (point.Y / SWATCH_SIZE) * PALETTE_COLUMNS + column;
			return column < PALETTE_COLUMNS && index >= 0 && index < m_palette.Length ? index : -1;
		}

		private void pnlPalette_Paint(object sender, PaintEventArgs e)
		{
			for (int i = 0; i < m_palette.Length; i++)
			{
				Rectangle rect = GetSwatchRect(i);
				Color color = Color.FromArgb(m_palette[i] | unchecked((int)0xFF000000));
				using (SolidBrush brush = new SolidBrush(color))
				{
					e.Graphics.FillRectangle(brush, Rectangle.Inflate(rect, -3, -3));
				}
				e.Graphics.DrawRectangle(SystemPens.ControlDark, rect.X + 3, rect.Y + 3, rect.Width - 7, rect.Height - 7);
				if (color.ToArgb() == m_selectedColor.ToArgb())
				{
					e.Graphics.DrawRectangle(SystemPens.ControlText, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
				}
			}
		}

		private void pnlPalette_MouseClick(object sender, MouseEventArgs e)
		{
			int index = GetSwatchAt(e.Location);
			if (index >= 0)
			{
				ShowColor(Color.FromArgb(m_palette[index] | unchecked((int)0xFF000000)));
			}
		}

		private void pnlPalette_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (GetSwatchAt(e.Location) >= 0)
			{
				DialogResult = DialogResult.OK;
			}
		}

		private void numColor_ValueChanged(object sender, EventArgs e)
		{
			if (!m_updating)
			{
				ShowColor(Color.FromArgb((int)numRed.Value, (int)numGreen.Value, (int)numBlue.Value));
			}
		}
	}
}
