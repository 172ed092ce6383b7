namespace AlbumMaker
{
	partial class SkinDeleteDlg
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// lblPrompt
			// 
			this.lblPrompt.Text = "Select the skins to delete:";
			// 
			// lstItems
			// 
			this.lstItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			// 
			// SkinDeleteDlg
			// 
			this.Name = "SkinDeleteDlg";
			this.Text = "Delete Skins";
			this.ResumeLayout(false);

		}

		#endregion
	}
}
