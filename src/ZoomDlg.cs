using System;
using System.Windows.Forms;

using TelbeLia.Utilities;

namespace AlbumMaker
{
	/// <summary>
	/// Asks for the zoom of the displayed page, in percent (10 to 500).
	/// </summary>
	public partial class ZoomDlg : Form
	{
		/// <summary>
		/// Builds the controls only, for collecting the dialog's texts.
		/// </summary>
		public ZoomDlg(bool forText)
		{
			InitializeComponent();
		}

		public ZoomDlg()
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);
		}

		/// <summary>
		/// The zoom in percent; a value outside 10 to 500 is brought to the nearer end.
		/// </summary>
		public int Zoom
		{
			get { return (int)numZoom.Value; }
			set { numZoom.Value = Math.Max(numZoom.Minimum, Math.Min(numZoom.Maximum, value)); }
		}
	}
}
