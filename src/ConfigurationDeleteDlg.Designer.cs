namespace AlbumMaker
{
	partial class ConfigurationDeleteDlg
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
			this.lblPrompt.Text = "Select the configurations to delete:";
			// 
			// lstItems
			// 
			this.lstItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			// 
			// ConfigurationDeleteDlg
			// 
			this.Name = "ConfigurationDeleteDlg";
			this.Text = "Delete Configurations";
			this.ResumeLayout(false);

		}

		#endregion
	}
}
