using System.ComponentModel;
using System.Windows.Forms;

namespace AlbumMaker.Controls
{
	/// <summary>
	/// List view that is mirrored for right-to-left languages.
	/// </summary>
	public class MirroredListView : System.Windows.Forms.ListView
	{
		private const int WS_EX_LAYOUTRTL = 0x400000;
		private const int WS_EX_NOINHERITLAYOUT = 0x100000;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		public MirroredListView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		
		// change the CreateParams property to make the list view mirrored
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
					// InheritAll reads RightToLeft, so it is set here as well as in the window
					// style.
					RightToLeft = RightToLeft.Yes;
				}
				return cp;
			}
		}

		/// <summary>
		/// Aligns every column header to the reading direction and resizes the last column so that
		/// the column widths add up to Width.
		/// </summary>
		public void InheritAll()
		{
			int width = 0;
			for (int i = 0; i < Columns.Count; i++)
			{
				ColumnHeader ch = (ColumnHeader) Columns[i];
				ch.TextAlign = RightToLeft == RightToLeft.Yes ? HorizontalAlignment.Right : HorizontalAlignment.Left;
				width += ch.Width;
			}
			if (Columns.Count > 0)
			{
				ColumnHeader ch = (ColumnHeader) Columns[Columns.Count - 1];
				// For example, with Width 300 and columns of 100 and 80, the last column grows by
				// 120 to 200. If the columns are wider than the control, the last column shrinks.
				ch.Width += Width - width;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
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
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			base.OnPaint (pe);
		}
		
	}
}
