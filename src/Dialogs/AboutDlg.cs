using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using TelbeLia.Utilities;

namespace AlbumMaker.Dialogs
{
	/// <summary>
	/// Shows the about picture of the skin with the program's icon, name and version.
	/// </summary>
	public partial class AboutDlg : Form
	{
		/// <summary>
		/// Builds the controls only, for collecting the dialog's texts.
		/// </summary>
		public AboutDlg(bool forTexts)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows aboutImage (it stays the caller's) above the program's icon, name and version.
		/// </summary>
		public AboutDlg(Image aboutImage)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);

			picAbout.Image = aboutImage;
			Icon icon = AlbumMakerRuntimeEnvironment.AlbumMakerRuntimeIcon;
			if (icon != null)
			{
				this.Icon = icon;
				picIcon.Image = icon.ToBitmap();
			}
			AssemblyName program = Assembly.GetExecutingAssembly().GetName();
			lblProgram.Text = program.Name;
			lblVersion.Text = program.Version.ToString();
		}
	}
}
