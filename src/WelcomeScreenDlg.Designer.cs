namespace AlbumMaker
{
	partial class WelcomeScreenDlg
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnNew = new System.Windows.Forms.Button();
			this.btnOpen = new System.Windows.Forms.Button();
			this.btnLoad = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.lnkDemo = new System.Windows.Forms.LinkLabel();
			this.lnkWelcome = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// btnNew
			// 
			this.btnNew.BackColor = System.Drawing.SystemColors.Control;
			this.btnNew.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnNew.Location = new System.Drawing.Point(24, 180);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(140, 26);
			this.btnNew.TabIndex = 0;
			this.btnNew.Text = "New Album";
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnOpen
			// 
			this.btnOpen.BackColor = System.Drawing.SystemColors.Control;
			this.btnOpen.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnOpen.Location = new System.Drawing.Point(24, 212);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(140, 26);
			this.btnOpen.TabIndex = 1;
			this.btnOpen.Text = "Open Album";
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// btnLoad
			// 
			this.btnLoad.BackColor = System.Drawing.SystemColors.Control;
			this.btnLoad.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnLoad.Location = new System.Drawing.Point(24, 244);
			this.btnLoad.Name = "btnLoad";
			this.btnLoad.Size = new System.Drawing.Size(140, 26);
			this.btnLoad.TabIndex = 2;
			this.btnLoad.Text = "Load Order";
			this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
			// 
			// btnExit
			// 
			this.btnExit.BackColor = System.Drawing.SystemColors.Control;
			this.btnExit.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnExit.Location = new System.Drawing.Point(24, 276);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(140, 26);
			this.btnExit.TabIndex = 3;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// lnkDemo
			// 
			this.lnkDemo.Location = new System.Drawing.Point(190, 184);
			this.lnkDemo.Name = "lnkDemo";
			this.lnkDemo.Size = new System.Drawing.Size(200, 20);
			this.lnkDemo.TabIndex = 4;
			this.lnkDemo.BackColor = System.Drawing.Color.Transparent;
			this.lnkDemo.Text = "Watch the demo";
			this.lnkDemo.Visible = false;
			this.lnkDemo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDemo_LinkClicked);
			// 
			// lnkWelcome
			// 
			this.lnkWelcome.Location = new System.Drawing.Point(190, 216);
			this.lnkWelcome.Name = "lnkWelcome";
			this.lnkWelcome.Size = new System.Drawing.Size(200, 20);
			this.lnkWelcome.TabIndex = 5;
			this.lnkWelcome.BackColor = System.Drawing.Color.Transparent;
			this.lnkWelcome.Text = "Welcome page";
			this.lnkWelcome.Visible = false;
			this.lnkWelcome.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWelcome_LinkClicked);
			// 
			// WelcomeScreenDlg
			// 
			this.ClientSize = new System.Drawing.Size(500, 340);
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.btnOpen);
			this.Controls.Add(this.btnLoad);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.lnkDemo);
			this.Controls.Add(this.lnkWelcome);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WelcomeScreenDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Album Maker";
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button btnNew;
		private System.Windows.Forms.Button btnOpen;
		private System.Windows.Forms.Button btnLoad;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.LinkLabel lnkDemo;
		private System.Windows.Forms.LinkLabel lnkWelcome;
	}
}
