using System.ComponentModel;
using System.Windows.Forms;

namespace AlbumMaker.Controls
{
	/// <summary>
	/// MirroredTabControl control is derived from the TabControl control
	/// Implements the RightToLeft capabilities
	/// </summary>
	public class MirroredTabControl : TabControl
	{
		/// <summary>
		/// windows style for RTL
		/// </summary>
		private const int WS_EX_LAYOUTRTL = 0x400000;
		/// <summary>
		/// windows style for RTL - do not inherit this style from the parent
		/// </summary>
		private const int WS_EX_NOINHERITLAYOUT = 0x100000;

		/// <summary>
		/// the components used by this control
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// View empty constructor
		/// </summary>
		public MirroredTabControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Overriding the CreateParams function
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams createParams = base.CreateParams;
				// The layout style is applied when the window handle is created; only the tab
				// strip is mirrored, the pages mirror themselves.
				if (!DesignMode && TelbeLia.Utilities.ApplicationTexts.Global != null
					&& TelbeLia.Utilities.ApplicationTexts.Global.RightToLeft)
				{
					createParams.ExStyle |= WS_EX_LAYOUTRTL | WS_EX_NOINHERITLAYOUT;
					RightToLeft = RightToLeft.Yes;
				}
				return createParams;
			}
		}

		#region IDisposable
		/// <summary>
		/// Dispose on exit
		/// </summary>
		/// <param name="disposing">indicates whether or not to dispose</param>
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
		#endregion
		#region Private Methods
		/// <summary>
		/// Initializes the component.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
