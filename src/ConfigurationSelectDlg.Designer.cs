namespace AlbumMaker
{
	partial class ConfigurationSelectDlg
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
			this.lblPrompt.Text = "Select the configuration the new configuration is copied from:";
			// 
			// ConfigurationSelectDlg
			// 
			this.Name = "ConfigurationSelectDlg";
			this.Text = "Create Configuration";
			this.ResumeLayout(false);

		}

		#endregion
	}
}
