namespace AlbumMaker
{
	partial class CustomerVersionDeleteDlg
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
			this.lblPrompt.Text = "Select the customer versions to delete:";
			// 
			// lstItems
			// 
			this.lstItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			// 
			// CustomerVersionDeleteDlg
			// 
			this.Name = "CustomerVersionDeleteDlg";
			this.Text = "Delete Customer Versions";
			this.ResumeLayout(false);

		}

		#endregion
	}
}
