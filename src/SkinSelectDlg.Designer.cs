namespace AlbumMaker
{
	partial class SkinSelectDlg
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
			this.lblPrompt.Text = "Select the skin the new skin is copied from:";
			// 
			// SkinSelectDlg
			// 
			this.Name = "SkinSelectDlg";
			this.Text = "Create Skin";
			this.ResumeLayout(false);

		}

		#endregion
	}
}
