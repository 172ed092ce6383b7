using System.ComponentModel;
using System.Windows.Forms;

namespace AlbumMaker.Controls
{
	/// <summary>
	/// Panel that is mirrored for right-to-left languages.
	/// </summary>
	public class MirroredPanel : Panel
	{
		private const int WS_EX_LAYOUTRTL = 0x400000;
		private const int WS_EX_NOINHERITLAYOUT = 0x100000;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MirroredPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		// change the CreateParams property to make the panel mirrored
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// The designer is never mirrored, and nothing is mirrored until the global
				// application texts exist.
				if (!DesignMode && TelbeLia.Utilities.ApplicationTexts.Global != null && TelbeLia.Utilities.ApplicationTexts.Global.RightToLeft)
				{
					// WS_EX_LAYOUTRTL mirrors this window's layout, and WS_EX_NOINHERITLAYOUT
					// stops its child windows from inheriting that mirroring.
					cp.ExStyle |= WS_EX_LAYOUTRTL | WS_EX_NOINHERITLAYOUT;
					RightToLeft = RightToLeft.Yes;
				}
				return cp;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
