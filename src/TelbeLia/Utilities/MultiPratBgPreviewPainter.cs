using System.Drawing;
using System.Windows.Forms;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Draws the preview of a cover background layout in a control's client area: its parts
	/// side by side, the folds darkest and the middle lightest.
	/// </summary>
	public static class MultiPratBgPreviewPainter
	{
		// Widths of a fold and of a cover board, and height of the top stripe, as fractions of
		// the cover.
		private const float FOLD = 0.08f;
		private const float BOARD = 0.05f;
		private const float STRIPE = 0.2f;

		/// <summary>
		/// Paints layout over control in e. drawBorders outlines the parts; rightToLeft mirrors
		/// the layout.
		/// </summary>
		public static void PreviewPaint(Control control, PaintEventArgs e, MultiPratBgLayout layout, bool drawBorders, bool rightToLeft)
		{
			Rectangle area = control.ClientRectangle;
			area.Inflate(-2, -2);
			if (area.Width <= 0 || area.Height <= 0)
			{
				return;
			}
			float[] widths;
			Color[] colors;
			Color fold = Color.SteelBlue, board = Color.LightSteelBlue, middle = Color.AliceBlue;
			switch (layout)
			{
				case MultiPratBgLayout.SingleFold:
					widths = new float[] { FOLD, 1 - 2 * FOLD, FOLD };
					colors = new Color[] { fold, middle, fold };
					break;
				case MultiPratBgLayout.DoubleFold:
					widths = new float[] { FOLD + BOARD, 1 - 2 * (FOLD + BOARD), FOLD + BOARD };
					colors = new Color[] { fold, middle, fold };
					break;
				case MultiPratBgLayout.BannerHardCover:
					widths = new float[] { FOLD, BOARD, 1 - 2 * (FOLD + BOARD), BOARD, FOLD };
					colors = new Color[] { fold, board, middle, board, fold };
					break;
				default:
					widths = new float[] { 1 };
					colors = new Color[] { middle };
					break;
			}
			Graphics graphics = e.Graphics;
			using (Pen pen = new Pen(SystemColors.ControlDarkDark))
			{
				float left = area.Left;
				for (int i = 0; i < widths.Length; i++)
				{
					int index = rightToLeft ? widths.Length - 1 - i : i;
					RectangleF part = new RectangleF(left, area.Top, widths[index] * area.Width, area.Height);
					using (Brush brush = new SolidBrush(colors[index]))
					{
						graphics.FillRectangle(brush, part);
					}
					if (drawBorders)
					{
						graphics.DrawRectangle(pen, part.X, part.Y, part.Width, part.Height);
					}
					left += part.Width;
				}
				if (layout == MultiPratBgLayout.TopCoverStripeAndBackGround)
				{
					RectangleF stripe = new RectangleF(area.Left, area.Top, area.Width, STRIPE * area.Height);
					using (Brush brush = new SolidBrush(board))
					{
						graphics.FillRectangle(brush, stripe);
					}
					if (drawBorders)
					{
						graphics.DrawRectangle(pen, stripe.X, stripe.Y, stripe.Width, stripe.Height);
					}
				}
			}
		}
	}
}
