/*
 * Shows a message in a fixed dialog skinned with header, logo and footer images and with colors
 * from AlbumMakerRuntimeEnvironment, mirrored for right-to-left texts. An optional countdown
 * closes the dialog. Each constructor runs InitializeComponent and then InitializeDialog, which
 * builds the images and sets the texts. The CreateParams override adds a drop shadow and
 * right-to-left layout styles. OnShown starts a one-second timer when AutoClose is on, and
 * OnClosing stops it.
 */
namespace AlbumMaker.Dialogs
{
	using System;

	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using TelbeLia.Utilities;
	using AlbumMaker.Utils;

	/// <summary>
	/// Summary description for Form_Message.
	/// It is utilized for displaying the message to the user.
	/// </summary>
	public class MsgUserDlg : System.Windows.Forms.Form
	{
    //An application sets the class style to CS_DROPSHADOW to enable the drop shadow effect on a window.
    //Windows double-buffers the drop shadow effect by default.
    //This means that the dropped window will have a shadow even if a window above of it does not support double - buffering.
    private const int CS_DROPSHADOW = 0x00020000;
    /// <summary>
    /// Win32 extended styles: mirror the window layout right to left, and do not pass that
    /// mirroring on to child windows.
    /// </summary>
    private const int WS_EX_LAYOUTRTL = 0x400000;
    private const int WS_EX_NOINHERITLAYOUT = 0x100000;
		private System.ComponentModel.IContainer components;
    private System.Windows.Forms.PictureBox pboxTop;
    private System.Windows.Forms.PictureBox pboxBottom;
    private System.Windows.Forms.PictureBox pboxLogo;
    private Button btnClose;
    private Label lblMessage;
    /// <summary>
    /// Countdown length in seconds; m_btnCloseText keeps the plain button text so the remaining
    /// seconds can be appended, and m_tickCount counts elapsed ticks.
    /// </summary>
    private Int32 m_delay = 10;
    private string m_btnCloseText = null;
    private int m_tickCount = 0;
    private bool m_autoClose;
    private Timer m_timer;

    /// <summary>
    /// Each skin color is applied only when it is defined, that is, not Color.Empty.
    /// </summary>
    protected void CustomizationMainArea()
    {
      System.Drawing.Color bkcolor = System.Drawing.Color.Empty;
      if ((bkcolor = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.MainArea.MainAreaBackColor")) != Color.Empty)
      {
        this.BackColor = bkcolor;
      }

      if ((bkcolor = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.MainArea.MainAreaTextColor")) != Color.Empty)
      {
        this.ForeColor = bkcolor;
      }
    }


    /// <summary>
    /// Runs after InitializeComponent because it fills controls created there.
    /// </summary>
    private void InitializeDialog(string message, string btnCloseText)
    {
      int index;

      if (TelbeLia.Utilities.ApplicationTexts.Global.RightToLeft)
      {
        for (index = 0; index < Controls.Count; index++)
        {
          Controls[index].RightToLeft = RightToLeft.Yes;
        }
      }

      System.Drawing.Image elementImage = null;

      CustomizationMainArea();
      
			//
			// pictureBox_Top par example 
			//
      Bitmap newdisplayImgTop = null;
      // The header image is scaled into a bitmap the size of pboxTop, which is kept so the logo
      // can reuse it as background.
      pboxTop.Visible = (null != (elementImage = AlbumMakerRuntimeEnvironment.GetElementImage("Wizards.HeaderFooter.TopPanel")));
      if (pboxTop.Visible)
      {
        if (RightToLeft == RightToLeft.Yes)
        {
          // Mirrors the box horizontally: with the 648-pixel client area and the 980-wide box at
          // 0, Left becomes 648 - 980 = -332, so its right edge meets the form's right edge.
          pboxTop.Left = pboxTop.Parent.ClientRectangle.Width - pboxTop.Right;
        }

        Rectangle rectPboxTop = pboxTop.ClientRectangle;
        newdisplayImgTop = new Bitmap(rectPboxTop.Width, rectPboxTop.Height);
        Graphics newDisplay = Graphics.FromImage(newdisplayImgTop);
        newDisplay.DrawImage(elementImage, new Rectangle(0, 0, newdisplayImgTop.Width, newdisplayImgTop.Height), new Rectangle(0, 0, elementImage.Width, elementImage.Height), GraphicsUnit.Pixel);
        newDisplay.Dispose();

        this.pboxTop.Image = newdisplayImgTop;
      }

			//
			// pictureBox_Middle par example
			//
      Bitmap newdisplayImg = null;
      Graphics newDisplayMiddle;
      pboxLogo.Visible = (null != (elementImage = AlbumMakerRuntimeEnvironment.GetElementImage("Wizards.HeaderFooter.LogoPanel")));
      if (pboxLogo.Visible)
      {
        Rectangle rectPboxMiddle = pboxLogo.ClientRectangle;
        newdisplayImg = new Bitmap(rectPboxMiddle.Width, rectPboxMiddle.Height);
        newDisplayMiddle = Graphics.FromImage(newdisplayImg);
        // Copies the part of the scaled header that lies under the logo box, so the logo sits on
        // the same background.
        if (newdisplayImgTop != null)
        {
          newDisplayMiddle.DrawImage(newdisplayImgTop,
                                     new Rectangle(0, 0, newdisplayImg.Width, newdisplayImg.Height),
                                     new Rectangle(pboxLogo.Bounds.X, pboxLogo.Bounds.Y, newdisplayImg.Width, newdisplayImg.Height),
                                     GraphicsUnit.Pixel);
        }
        // Centers the logo and scales down an image larger than the box. A 100 x 40 logo in the
        // 234 x 55 box lands at (67, 7) with its own size.
        newDisplayMiddle.DrawImage(elementImage,
                                   new Rectangle(Math.Max(0, (newdisplayImg.Width - elementImage.Width) / 2),
                                                 Math.Max(0, (newdisplayImg.Height - elementImage.Height) / 2),
                                                 Math.Min(newdisplayImg.Width, elementImage.Width),
                                                 Math.Min(newdisplayImg.Height, elementImage.Height)),
                                   new Rectangle(0, 0, elementImage.Width, elementImage.Height),
                                   GraphicsUnit.Pixel);
        newDisplayMiddle.Dispose();
        this.pboxLogo.Image = newdisplayImg;

        if (RightToLeft == RightToLeft.Yes)
        {
          // Mirrored position of the logo: 648 - 234 - 8 = 406 with the designer layout.
          pboxLogo.Location = new System.Drawing.Point(
            pboxLogo.Parent.ClientRectangle.Width - pboxLogo.Width - pboxLogo.Location.X, pboxLogo.Location.Y);
        }
      }

			// pictureBox_Bottom par example
      if ((pboxBottom.Visible = (null != (pboxBottom.Image = AlbumMakerRuntimeEnvironment.GetElementImage("Wizards.HeaderFooter.BottomPanel")))))
      {
        // The footer image is not scaled in code; the box's StretchImage mode fits it. In
        // right-to-left mode the box is mirrored like the header.
        if (RightToLeft == RightToLeft.Yes)
        {
          pboxBottom.Left = pboxBottom.Parent.ClientRectangle.Width - pboxBottom.Right;
        }
      }

      lblMessage.Text = message;
			this.m_btnCloseText = this.btnClose.Text = btnCloseText;
    }

    public MsgUserDlg(string message, string btnCloseText)
		{
			InitializeComponent();
			InitializeDialog(message, btnCloseText);
      this.m_autoClose = false;
    }

    /// <summary>
    /// AutoClose and Delay are read only in OnShown, so they take effect if set before the dialog
    /// is shown.
    /// </summary>
    public MsgUserDlg(string message, string btnCloseText, bool autoClose, Int32 delay)
    {
      InitializeComponent();
      InitializeDialog(message, btnCloseText);
      this.m_autoClose = autoClose;
      m_delay = delay;
    }

    protected override CreateParams CreateParams
    {
      get
      {
        CreateParams cp = base.CreateParams;
        // Outside the designer this adds the drop shadow. Under global right-to-left texts it also
        // sets the mirrored layout styles and the form's RightToLeft, which the image placement
        // checks.
        if (!DesignMode)
        {
          cp.ClassStyle |= CS_DROPSHADOW;

          if (null != TelbeLia.Utilities.ApplicationTexts.Global && TelbeLia.Utilities.ApplicationTexts.Global.RightToLeft)
          {
            cp.ExStyle |= WS_EX_NOINHERITLAYOUT | WS_EX_LAYOUTRTL;
            RightToLeft = RightToLeft.Yes;
          }
        }
        return cp;
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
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

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MsgUserDlg));
      this.pboxLogo = new System.Windows.Forms.PictureBox();
      this.pboxBottom = new System.Windows.Forms.PictureBox();
      this.pboxTop = new System.Windows.Forms.PictureBox();
      this.btnClose = new System.Windows.Forms.Button();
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
      // pBoxBottom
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
      // btnClose
      // 
      this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnClose.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
      this.btnClose.Location = new System.Drawing.Point(470, 162);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(167, 34);
      this.btnClose.TabIndex = 13;
      this.btnClose.Text = "Close";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // lblMessage
      // 
      this.lblMessage.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
      this.lblMessage.Location = new System.Drawing.Point(10, 74);
      this.lblMessage.Name = "lblMessage";
      this.lblMessage.Size = new System.Drawing.Size(627, 85);
      this.lblMessage.TabIndex = 14;
      // 
      // MsgUserDlg
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = this.btnClose;
      this.ClientSize = new System.Drawing.Size(648, 225);
      this.Controls.Add(this.lblMessage);
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.pboxLogo);
      this.Controls.Add(this.pboxBottom);
      this.Controls.Add(this.pboxTop);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "MsgUserDlg";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Album Maker";
      ((System.ComponentModel.ISupportInitialize)(this.pboxLogo)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pboxBottom)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pboxTop)).EndInit();
      this.ResumeLayout(false);

		}
    #endregion

    public Int32 Delay
    {
      get{ return m_delay; }
      set{ m_delay = value; }
    }

    public Boolean AutoClose
    {
      get { return m_autoClose; }
      set { m_autoClose = value; }
    }

    protected override void OnShown(EventArgs e)
    {
      // No countdown runs unless AutoClose is on and Delay is above 1, so a delay of 1 or less
      // leaves the dialog open.
      if (m_autoClose)
      {
        if (m_delay > 1)
        {
          m_tickCount = 0;
          this.btnClose.Text = string.Format("{0} ({1})", m_btnCloseText, m_delay);
          m_timer = new System.Windows.Forms.Timer();
          m_timer.Interval = 1000;
          // With Delay 3 the button reads Close (3), then (2), (1) and (0) after each second. The
          // fourth tick exceeds the delay, restores the plain text and stops the timer. It then
          // closes a modal dialog or hides a modeless one, about four seconds after showing.
          m_timer.Tick += new EventHandler((sender, _e) =>
          {
            m_tickCount++;
            try { if (m_tickCount <= m_delay) this.btnClose.Text = string.Format("{0} ({1})", m_btnCloseText, m_delay - m_tickCount); else this.btnClose.Text = m_btnCloseText; }
            catch { }

            if (m_tickCount > m_delay)
            {
              m_timer.Stop();

              try { if (Modal) this.Close(); else this.Hide(); }
              catch { }
            }
          });

          m_timer.Start();
        }
      }

      base.OnShown(e);
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      // Stops the countdown so that no tick fires after closing begins.
      if (m_timer != null)
      {
        m_timer.Stop();
      }
      base.OnClosing(e);
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
      this.Close();
    }
  }
}
