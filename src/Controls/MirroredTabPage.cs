using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AlbumMaker.Controls
{
	/// <summary>
	/// MirroredTabPage control is derived from the TabPage control
	/// Implements the RightToLeft capabilities
	/// </summary>
	public class MirroredTabPage : TabPage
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
		/// Constructor that adds the page to a container
		/// </summary>
		public MirroredTabPage(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
			// DesignMode is still false inside the constructor, so this check does not keep the
			// designer out here; the null check on Global does.
			if (!DesignMode && TelbeLia.Utilities.ApplicationTexts.Global != null
				&& TelbeLia.Utilities.ApplicationTexts.Global.RightToLeft)
			{
				RightToLeft = RightToLeft.Yes;
			}
		}
		/// <summary>
		/// View empty constructor
		/// </summary>
		public MirroredTabPage()
		{
			InitializeComponent();
			if (!DesignMode && TelbeLia.Utilities.ApplicationTexts.Global != null
				&& TelbeLia.Utilities.ApplicationTexts.Global.RightToLeft)
			{
				RightToLeft = RightToLeft.Yes;
			}
		}

		/// <summary>
		/// Overriding the CreateParams function
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				// initialize parameters
				CreateParams createParams = base.CreateParams;
				// The layout style is applied when the window handle is created.
				// WS_EX_NOINHERITLAYOUT stops child windows from inheriting the mirrored layout,
				// so only this page is mirrored.
				if (!DesignMode && TelbeLia.Utilities.ApplicationTexts.Global != null
					&& TelbeLia.Utilities.ApplicationTexts.Global.RightToLeft)
				{
					// update the extended style
					createParams.ExStyle |= WS_EX_LAYOUTRTL | WS_EX_NOINHERITLAYOUT;
					// change right to left to Yes
					RightToLeft = RightToLeft.Yes;
				}
				return createParams;
			}
		}

		/// <summary>
		/// This function iterates thrugh all its controls and set their 
		/// RightToLeft property to be Inherited from the MirrorView.
		/// </summary>	
		public void InheritAll()
		{
			// This resets only the direct child controls; deeper descendants keep their own
			// RightToLeft setting.
			for (int i = 0; i < Controls.Count; i++)
			{
				Control c = Controls[i];
				c.RightToLeft = RightToLeft.Inherit;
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
