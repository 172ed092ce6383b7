namespace AlbumMaker
{
    partial class SelectPicturesDlg
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.components = new System.ComponentModel.Container();
            this.pboxBottom = new System.Windows.Forms.PictureBox();
            this.pboxTop = new System.Windows.Forms.PictureBox();
            this.pboxLogo = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlButtons = new AlbumMaker.Controls.MirroredPanel();
            this.btnView = new TelbeLia.Controls.ImagePushButtonCtrl();
            this.lblAlbumDescription = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.progressCtrl1 = new TelbeLia.Controls.ProgressCtrl();
            this.btnHelp = new TelbeLia.Controls.ImagePushButtonCtrl();
            this.btnNext = new TelbeLia.Controls.ImagePushButtonCtrl();
            this.btnPrev = new TelbeLia.Controls.ImagePushButtonCtrl();
            this.pboxButtonsBackground = new System.Windows.Forms.PictureBox();
            this.selectImagesCtrl1 = new AlbumMaker.SelectImagesCtrl();
            ((System.ComponentModel.ISupportInitialize)(this.pboxBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboxTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboxLogo)).BeginInit();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboxButtonsBackground)).BeginInit();
            this.SuspendLayout();
            // 
            // pboxBottom
            // 
            this.pboxBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pboxBottom.Location = new System.Drawing.Point(0, 630);
            this.pboxBottom.Name = "pboxBottom";
            this.pboxBottom.Size = new System.Drawing.Size(980, 17);
            this.pboxBottom.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pboxBottom.TabIndex = 4;
            this.pboxBottom.TabStop = false;
            // 
            // pboxTop
            // 
            this.pboxTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pboxTop.Location = new System.Drawing.Point(0, 0);
            this.pboxTop.Name = "pboxTop";
            this.pboxTop.Size = new System.Drawing.Size(980, 71);
            this.pboxTop.TabIndex = 2;
            this.pboxTop.TabStop = false;
            // 
            // pboxLogo
            // 
            this.pboxLogo.BackColor = System.Drawing.Color.White;
            this.pboxLogo.Location = new System.Drawing.Point(8, 8);
            this.pboxLogo.Name = "pboxLogo";
            this.pboxLogo.Size = new System.Drawing.Size(234, 55);
            this.pboxLogo.TabIndex = 88;
            this.pboxLogo.TabStop = false;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtons.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlButtons.Controls.Add(this.btnView);
            this.pnlButtons.Controls.Add(this.lblAlbumDescription);
            this.pnlButtons.Controls.Add(this.label23);
            this.pnlButtons.Controls.Add(this.progressCtrl1);
            this.pnlButtons.Controls.Add(this.btnHelp);
            this.pnlButtons.Controls.Add(this.btnNext);
            this.pnlButtons.Controls.Add(this.btnPrev);
            this.pnlButtons.Controls.Add(this.pboxButtonsBackground);
            this.pnlButtons.Location = new System.Drawing.Point(0, 69);
            this.pnlButtons.MinimumSize = new System.Drawing.Size(816, 57);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(980, 57);
            this.pnlButtons.TabIndex = 89;
            // 
            // btnView
            // 
            this.btnView.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnView.ColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.btnView.ColorInactive = System.Drawing.Color.Gainsboro;
            this.btnView.ColorNormal = System.Drawing.Color.White;
            this.btnView.ColorPushed = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.btnView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnView.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnView.Location = new System.Drawing.Point(423, 17);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(193, 22);
            this.btnView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnView.TabIndex = 88;
            this.btnView.TabStop = false;
            this.btnView.Text = "Album preview";
            this.btnView.Visible = false;
            // 
            // lblAlbumDescription
            // 
            this.lblAlbumDescription.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAlbumDescription.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAlbumDescription.Location = new System.Drawing.Point(130, 16);
            this.lblAlbumDescription.Name = "lblAlbumDescription";
            this.lblAlbumDescription.Size = new System.Drawing.Size(263, 25);
            this.lblAlbumDescription.TabIndex = 85;
            this.lblAlbumDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAlbumDescription.Visible = false;
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.label23.Location = new System.Drawing.Point(7, 17);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(122, 23);
            this.label23.TabIndex = 15;
            this.label23.Text = "Album name";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label23.Visible = false;
            // 
            // progressCtrl1
            // 
            this.progressCtrl1.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.progressCtrl1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.progressCtrl1.Increment = 1;
            this.progressCtrl1.Location = new System.Drawing.Point(715, 7);
            this.progressCtrl1.Maximum = 3;
            this.progressCtrl1.Minimum = 1;
            this.progressCtrl1.Name = "progressCtrl1";
            this.progressCtrl1.Size = new System.Drawing.Size(106, 43);
            this.progressCtrl1.TabIndex = 6;
            this.progressCtrl1.Value = 1;
            this.progressCtrl1.Visible = false;
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.ColorActive = System.Drawing.SystemColors.WindowText;
            this.btnHelp.ColorInactive = System.Drawing.SystemColors.GrayText;
            this.btnHelp.ColorNormal = System.Drawing.SystemColors.WindowText;
            this.btnHelp.ColorPushed = System.Drawing.SystemColors.WindowText;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelp.Location = new System.Drawing.Point(946, 13);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(21, 31);
            this.btnHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnHelp.TabIndex = 2;
            this.btnHelp.TabStop = false;
            this.btnHelp.Text = "";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.ColorActive = System.Drawing.SystemColors.WindowText;
            this.btnNext.ColorInactive = System.Drawing.SystemColors.GrayText;
            this.btnNext.ColorNormal = System.Drawing.SystemColors.WindowText;
            this.btnNext.ColorPushed = System.Drawing.SystemColors.WindowText;
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.Location = new System.Drawing.Point(889, 12);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(41, 32);
            this.btnNext.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnNext.TabIndex = 1;
            this.btnNext.TabStop = false;
            this.btnNext.Text = "";
            this.btnNext.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.BackColor = System.Drawing.Color.Transparent;
            this.btnPrev.ColorActive = System.Drawing.SystemColors.WindowText;
            this.btnPrev.ColorInactive = System.Drawing.SystemColors.GrayText;
            this.btnPrev.ColorNormal = System.Drawing.SystemColors.WindowText;
            this.btnPrev.ColorPushed = System.Drawing.SystemColors.WindowText;
            this.btnPrev.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrev.Enabled = false;
            this.btnPrev.Location = new System.Drawing.Point(848, 17);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(29, 22);
            this.btnPrev.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnPrev.TabIndex = 0;
            this.btnPrev.TabStop = false;
            this.btnPrev.Text = "";
            // 
            // pboxButtonsBackground
            // 
            this.pboxButtonsBackground.Location = new System.Drawing.Point(0, 0);
            this.pboxButtonsBackground.Name = "pboxButtonsBackground";
            this.pboxButtonsBackground.Size = new System.Drawing.Size(980, 57);
            this.pboxButtonsBackground.TabIndex = 87;
            this.pboxButtonsBackground.TabStop = false;
            // 
            // selectImagesCtrl1
            // 
            this.selectImagesCtrl1.CommonData = null;
            this.selectImagesCtrl1.ExistingFiles = null;
            this.selectImagesCtrl1.Location = new System.Drawing.Point(0, 128);
            this.selectImagesCtrl1.Name = "selectImagesCtrl1";
            this.selectImagesCtrl1.Size = new System.Drawing.Size(978, 500);
            this.selectImagesCtrl1.TabIndex = 6;
            // 
            // SelectPicturesDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(978, 647);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pboxLogo);
            this.Controls.Add(this.selectImagesCtrl1);
            this.Controls.Add(this.pboxBottom);
            this.Controls.Add(this.pboxTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectPicturesDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NewAlbumDlg";
            ((System.ComponentModel.ISupportInitialize)(this.pboxBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboxTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboxLogo)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboxButtonsBackground)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pboxTop;
        private System.Windows.Forms.PictureBox pboxBottom;
        private SelectImagesCtrl selectImagesCtrl1;
        private System.Windows.Forms.PictureBox pboxLogo;
        private AlbumMaker.Controls.MirroredPanel pnlButtons;
        private System.Windows.Forms.Label lblAlbumDescription;
        private System.Windows.Forms.Label label23;
        private TelbeLia.Controls.ProgressCtrl progressCtrl1;
        private TelbeLia.Controls.ImagePushButtonCtrl btnHelp;
        private TelbeLia.Controls.ImagePushButtonCtrl btnNext;
        private TelbeLia.Controls.ImagePushButtonCtrl btnPrev;
        private System.Windows.Forms.PictureBox pboxButtonsBackground;
        private TelbeLia.Controls.ImagePushButtonCtrl btnView;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
