/*
 * Shows a modal three-choice prompt with a message and caller-supplied texts for the Retry, Skip
 * and Cancel buttons, and reports the choice through DialogResult as Retry, Yes or No. Each
 * constructor first builds the designer controls and then calls InitializeDialog. InitializeDialog
 * applies right-to-left layout, theme colours, and the header, logo and footer images from
 * AlbumMakerRuntimeEnvironment, then fills in the texts. CreateParams adds a drop shadow when the
 * window handle is created, and also mirrored layout when the global texts are right-to-left.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using TelbeLia.Files;
using TelbeLia.Utilities;

namespace AlbumMaker.Dialogs
{
	/// <summary>
	/// Summary description for AskUserDlg.
	/// </summary>
	public class AskUserDlg : System.Windows.Forms.Form
	{
		private const int CS_DROPSHADOW = 0x20000;
		private const int WS_EX_LAYOUTRTL = 0x400000;
		private const int WS_EX_NOINHERITLAYOUT = 0x100000;

		private System.Windows.Forms.PictureBox pboxLogo;
		private System.Windows.Forms.PictureBox pboxBottom;
		private System.Windows.Forms.PictureBox pboxTop;
		private System.Windows.Forms.Button btnRetry;
		private System.Windows.Forms.Button btnSkip;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblMessage;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public AskUserDlg(string message,
			string btnRetryText,
			string btnSkipText,
			string btnCancelText)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Convenience form: all three buttons are enabled.
			InitializeDialog (message, btnRetryText, true, btnSkipText, true, btnCancelText, true);
		}

		public AskUserDlg(string message,
			string btnRetryText, bool btnRetryEnabled, 
			string btnSkipText, bool btnSkipEnabled, 
			string btnCancelText, bool btnCancelEnabled)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			InitializeDialog (message, btnRetryText, btnRetryEnabled, btnSkipText, btnSkipEnabled, btnCancelText, btnCancelEnabled);
		}

		/// <summary>
		/// A lookup that returns Color.Empty means the key is not configured, so the designer
		/// colour is kept for that property.
		/// </summary>
		protected void CustomizationMainArea()
		{
			// get colors for Frame and cover
			Color color = Color.Empty;
			// Background
			if ((color = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.MainArea.MainAreaBackColor")) != Color.Empty)
				BackColor = color;
			if ((color = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.MainArea.MainAreaTextColor")) != Color.Empty)
				ForeColor = color;

		}

		private void InitializeDialog(string message,
			string btnRetryText, bool btnRetryEnabled, 
			string btnSkipText, bool btnSkipEnabled, 
			string btnCancelText, bool btnCancelEnabled)
		{
			// set RTL attributes
			if (ApplicationTexts.Global.RightToLeft)
			{
				// Only direct children of the form are switched; this dialog places every control
				// directly on the form.
				for (int i = 0; i < this.Controls.Count; i++)
					this.Controls[i].RightToLeft = RightToLeft.Yes;
			}
			// get colors for Frame and cover
			Color color = Color.Empty;
			System.Drawing.Image image = null;

			CustomizationMainArea();

			Bitmap bmpTop = null;
			// The assignment inside the test hides the header box when no image is configured.
			// When there is one, the image is scaled into a bitmap sized to the box, because this
			// box uses the default SizeMode and would not stretch it.
			if (pboxTop.Visible = ((image = AlbumMakerRuntimeEnvironment.GetElementImage("Wizards.HeaderFooter.TopPanel")) != null))
			{
				// check for RTL settings
				if (RightToLeft == RightToLeft.Yes)
					pboxTop.Left = pboxTop.Parent.ClientRectangle.Width - pboxTop.Right;

                // bmpTop is kept beyond this block so the logo below can reuse it as its
                // background.
                bmpTop = new Bitmap(pboxTop.ClientRectangle.Width, pboxTop.ClientRectangle.Height);
				Graphics g = Graphics.FromImage(bmpTop);
				g.DrawImage(
					image, 
					new Rectangle(0, 0, bmpTop.Width, bmpTop.Height), 
					new Rectangle(0, 0, image.Width, image.Height), 
					GraphicsUnit.Pixel);
				g.Dispose ();
				pboxTop.Image = bmpTop;
			}

			if (pboxLogo.Visible = ((image = AlbumMakerRuntimeEnvironment.GetElementImage("Wizards.HeaderFooter.LogoPanel")) != null))
			{
				Bitmap bmpLogo = new Bitmap(pboxLogo.ClientRectangle.Width, pboxLogo.ClientRectangle.Height);
				Graphics g = Graphics.FromImage(bmpLogo);
				// Copies the part of the header lying under the logo box's bounds, so the logo
				// looks drawn on the header rather than on a plain box.
				if (bmpTop != null)
				{
					// Calculate the topmiddle point
					g.DrawImage(
						bmpTop, 
						new Rectangle(0, 0, bmpLogo.Width, bmpLogo.Height), 
						new Rectangle(pboxLogo.Bounds.X, pboxLogo.Bounds.Y, bmpLogo.Width, bmpLogo.Height),
						GraphicsUnit.Pixel);
				}
				// Centres the logo without upscaling. For a 234x55 box and a 200x40 image, the
				// target is (17,7,200,40). A 300-pixel-wide image gets X 0 and width 234, so it is
				// squeezed to fit.
				g.DrawImage(
					image, 
					new Rectangle(
						Math.Max(0, (bmpLogo.Width - image.Width) / 2), 
						Math.Max(0, (bmpLogo.Height - image.Height) / 2), 
						Math.Min(bmpLogo.Width, image.Width), 
						Math.Min(bmpLogo.Height, image.Height)), 
					new Rectangle(0, 0, image.Width, image.Height), 
					GraphicsUnit.Pixel);
				g.Dispose ();
				pboxLogo.Image = bmpLogo;
				// check for RTL
				if (RightToLeft == RightToLeft.Yes)
					pboxLogo.Location = new Point(pboxLogo.Parent.ClientRectangle.Width - pboxLogo.Width - pboxLogo.Location.X, pboxLogo.Location.Y);
			}
			// Get the image of lower configuration panel and show it on the lower configuration pannel
			if ((pboxBottom.Visible = ((pboxBottom.Image = AlbumMakerRuntimeEnvironment.GetElementImage("Wizards.HeaderFooter.BottomPanel")) != null))
				&& RightToLeft == RightToLeft.Yes)
			{
				pboxBottom.Left = pboxBottom.Parent.ClientRectangle.Width - pboxBottom.Right;
			}

			lblMessage.Text = message;
			btnRetry.Text = btnRetryText;
			btnRetry.Enabled = btnRetryEnabled;
			btnSkip.Text = btnSkipText;
			btnSkip.Enabled = btnSkipEnabled;
			btnCancel.Text = btnCancelText;
			btnCancel.Enabled = btnCancelEnabled;
		}
	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
				if( disposing )
				{
						if (components != null) 
						{
							components.Dispose();
						}
				}
				base.Dispose( disposing );
		}

		protected override CreateParams CreateParams
		{
			get
			{
				// add drop-shadow to frm.
				CreateParams cp = base.CreateParams;

				// Styles are skipped in the designer. The right-to-left branch also sets the
				// RightToLeft property, which InitializeDialog later tests when it mirrors the
				// images.
				if (!DesignMode)
				{
					cp.ClassStyle |= CS_DROPSHADOW; 

					if (ApplicationTexts.Global != null && ApplicationTexts.Global.RightToLeft)
					{
						cp.ExStyle |= WS_EX_LAYOUTRTL | WS_EX_NOINHERITLAYOUT;
						RightToLeft = RightToLeft.Yes;
					}
				}

				return cp;
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AskUserDlg));
			this.pboxLogo = new System.Windows.Forms.PictureBox();
			this.pboxBottom = new System.Windows.Forms.PictureBox();
			this.pboxTop = new System.Windows.Forms.PictureBox();
			this.btnRetry = new System.Windows.Forms.Button();
			this.btnSkip = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblMessage = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pboxLogo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pboxBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pboxTop)).BeginInit();
			this.SuspendLayout();
			// 
			// pboxLogo
			// 
			this.pboxLogo.BackColor = System.Drawing.Color.White;
			this.pboxLogo.Location = new System.Drawing.Point(8, 8);
			this.pboxLogo.Name = "pboxLogo";
			this.pboxLogo.Size = new System.Drawing.Size(234, 55);
			this.pboxLogo.TabIndex = 10;
			this.pboxLogo.TabStop = false;
			// 
			// pboxBottom
			// 
			this.pboxBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.pboxBottom.Location = new System.Drawing.Point(0, 210);
			this.pboxBottom.Name = "pboxBottom";
			this.pboxBottom.Size = new System.Drawing.Size(980, 17);
			this.pboxBottom.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pboxBottom.TabIndex = 9;
			this.pboxBottom.TabStop = false;
			// 
			// pboxTop
			// 
			this.pboxTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pboxTop.Location = new System.Drawing.Point(0, 0);
			this.pboxTop.Name = "pboxTop";
			this.pboxTop.Size = new System.Drawing.Size(980, 71);
			this.pboxTop.TabIndex = 8;
			this.pboxTop.TabStop = false;
			// 
			// btnRetry
			// 
			this.btnRetry.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.btnRetry.Location = new System.Drawing.Point(6, 162);
			this.btnRetry.Name = "btnRetry";
			this.btnRetry.Size = new System.Drawing.Size(167, 34);
			this.btnRetry.TabIndex = 11;
			this.btnRetry.Text = "Retry online payment";
			this.btnRetry.UseVisualStyleBackColor = true;
			this.btnRetry.Click += new System.EventHandler(this.btnRetry_Click);
			// 
			// btnSkip
			// 
			this.btnSkip.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.btnSkip.Location = new System.Drawing.Point(179, 162);
			this.btnSkip.Name = "btnSkip";
			this.btnSkip.Size = new System.Drawing.Size(285, 34);
			this.btnSkip.TabIndex = 12;
			this.btnSkip.Text = "Bring the order myself without payment";
			this.btnSkip.UseVisualStyleBackColor = true;
			this.btnSkip.Click += new System.EventHandler(this.btnSkip_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.btnCancel.Location = new System.Drawing.Point(470, 162);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(167, 34);
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Text = "Cancel order";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblMessage
			// 
			this.lblMessage.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.lblMessage.Location = new System.Drawing.Point(10, 74);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(627, 85);
			this.lblMessage.TabIndex = 14;
			this.lblMessage.Text = resources.GetString("lblMessage.Text");
			// 
			// AskUserDlg
			// 
			this.AcceptButton = this.btnSkip;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(648, 225);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSkip);
			this.Controls.Add(this.btnRetry);
			this.Controls.Add(this.pboxLogo);
			this.Controls.Add(this.pboxBottom);
			this.Controls.Add(this.pboxTop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AskUserDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Album Maker";
			((System.ComponentModel.ISupportInitialize)(this.pboxLogo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pboxBottom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pboxTop)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The three handlers map the buttons to Retry, Yes and No. Enter triggers Skip because it
		/// is the AcceptButton, and Escape triggers Cancel.
		/// </summary>
		private void btnRetry_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Retry;
		}

		private void btnSkip_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Yes;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.No;
		}
	}
}
