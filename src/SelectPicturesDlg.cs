/*
 * Shows the image-selection control inside a fixed dialog and skins its header, logo, footer and
 * button bar with images and colors looked up by key from the runtime environment. The constructor
 * that takes CommonData applies the texts and right-to-left setting and hands the data to the
 * selection control. It then composites bitmaps so that the logo and the transparent buttons sit
 * on slices of the header and bar images. Next closes the dialog with OK only when pictures are
 * selected. Closing stops the control's add-images work, and AlbumFiles and ExistingFiles pass
 * straight through to that control.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using AlbumMaker.Utils;
using AlbumMaker.Controls;
using static TelbeLia.Utilities.ApplicationTexts;


namespace AlbumMaker
{
	/// <summary>
	/// Summary description for SelectPicturesDlg.
	/// </summary>
	public partial class SelectPicturesDlg : System.Windows.Forms.Form
	{
        /// <summary>
        /// Extended window styles that CreateParams ORs in: mirror the window's layout
        /// right-to-left, and do not pass that mirroring on to child windows.
        /// </summary>
        private const int WS_EX_LAYOUTRTL = 0x400000;
        private const int WS_EX_NOINHERITLAYOUT = 0x100000;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Milliseconds that OnShown keeps the Next-button tooltip on screen.
        /// </summary>
        private int duration = 4000;
        /// <summary>
        /// Used only by btnHelp_Click, and null when the other constructor is used, so Help then
        /// does nothing.
        /// </summary>
        private CommonData m_commonData;

		/// <summary>
		/// Builds the designer controls only; no texts, skin, selection data or help data are
		/// applied.
		/// </summary>
		public SelectPicturesDlg(bool forTexts)
		{
			InitializeComponent();
		}

        public SelectPicturesDlg(CommonData commonData)
		{
			InitializeComponent();

            Global.SetDialogTexts(this);

            // Only the form's direct children are switched; nested controls keep whatever
            // RightToLeft they inherit.
            for (int i = 0; i < Controls.Count; i++)
            {
                Control ctl = Controls[i];
                if (Global.RightToLeft)
                {
                    ctl.RightToLeft = RightToLeft.Yes;
                }
            }
			
			// The data is assigned before HandleCustomization is called.
			selectImagesCtrl1.CommonData = commonData;
            selectImagesCtrl1.HandleCustomization();
            Color col = Color.Empty;
            Image elem = null;
            // Color.Empty from GetElementColor means the key has no value, so the designer color
            // stays.
            if ((col = AlbumMaker.AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.MainArea.MainAreaBackColor")) != Color.Empty)
                this.BackColor = col;
            if ((col = AlbumMaker.AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.MainArea.MainAreaTextColor")) != Color.Empty)
            {
                this.ForeColor = col;
                selectImagesCtrl1.SetForeColor(col);
            }

            Bitmap bmp = null;
            // The assignment inside the condition shows the header only when its image exists. The
            // image is stretched into a bitmap of pboxTop's client size (980x71), and bmp keeps it
            // for the logo background.
            if (pboxTop.Visible = ((elem = AlbumMakerRuntimeEnvironment.GetElementImage("Wizards.HeaderFooter.TopPanel")) != null))
            {
                Rectangle rc = pboxTop.ClientRectangle;
                bmp = new Bitmap(rc.Width, pboxTop.ClientRectangle.Height);
                Graphics g = Graphics.FromImage(bmp);
                g.DrawImage(elem, new Rectangle(0, 0, bmp.Width, bmp.Height), new Rectangle(0, 0, elem.Width, elem.Height), GraphicsUnit.Pixel);
                g.Dispose();
                pboxTop.Image = bmp;
            }
            // The logo bitmap first gets the part of the header bitmap under the logo's bounds.
            // This works because pboxTop sits at the form origin, so form and header coordinates
            // match. The logo is then centred: a 200x40 image in the 234x55 box lands at (17,7) at
            // its own size, while a 300x80 image is drawn at (0,0) squeezed to 234x55.
            if (pboxLogo.Visible = ((elem = AlbumMakerRuntimeEnvironment.GetElementImage("Wizards.HeaderFooter.LogoPanel")) != null))
            {
                Rectangle rc = pboxLogo.ClientRectangle;
                Bitmap bmp2 = new Bitmap(rc.Width, pboxLogo.ClientRectangle.Height);
                Graphics g = Graphics.FromImage(bmp2);
                if (bmp != null)
                    g.DrawImage(bmp, new Rectangle(0, 0, bmp2.Width, bmp2.Height), new Rectangle(pboxLogo.Bounds.X, pboxLogo.Bounds.Y, bmp2.Width, bmp2.Height), GraphicsUnit.Pixel);
                g.DrawImage(elem, new Rectangle(Math.Max(0, (bmp2.Width - elem.Width) / 2), Math.Max(0, (bmp2.Height - elem.Height) / 2), Math.Min(bmp2.Width, elem.Width), Math.Min(bmp2.Height, elem.Height)), new Rectangle(0, 0, elem.Width, elem.Height), GraphicsUnit.Pixel);
                g.Dispose();
                pboxLogo.Image = bmp2;
                // Mirrors the x position inside the parent: x becomes parent width - 234 - 8, so
                // with a client width of 978 the logo moves to x 736.
                if (this.RightToLeft == RightToLeft.Yes)
                {
                    pboxLogo.Location = new Point(pboxLogo.Parent.ClientRectangle.Width - pboxLogo.Width - pboxLogo.Location.X, pboxLogo.Location.Y);
                }
            }

            // The image is assigned unscaled; pboxBottom's StretchImage mode fits it to the 980x17
            // box.
            pboxBottom.Visible = ((pboxBottom.Image = AlbumMakerRuntimeEnvironment.GetElementImage("Wizards.HeaderFooter.BottomPanel")) != null);
            // The bar image is stretched to the 980x57 background box. Each image button then gets
            // the slice of it under its own bounds as its background; for example, btnNext takes
            // the region at (889,12) sized 41x32. Bounds are relative to pnlButtons, where the
            // background box sits at (0,0), so they index the bar bitmap directly.
            if (pboxButtonsBackground.Visible = ((elem = AlbumMakerRuntimeEnvironment.GetElementImage("Wizards.HeaderFooter.ButtonsPanel")) != null))
            {
                Rectangle rc = pboxButtonsBackground.ClientRectangle;
                bmp = new Bitmap(rc.Width, pboxButtonsBackground.ClientRectangle.Height);
                Graphics g = Graphics.FromImage(bmp);
                g.DrawImage(elem, new Rectangle(0, 0, bmp.Width, bmp.Height), new Rectangle(0, 0, elem.Width, elem.Height), GraphicsUnit.Pixel);
                g.Dispose();


                // btnView gets no slice and keeps its own back color.
                Control[] controls = new Control[] { btnNext, btnPrev, btnHelp };
                for (int i = 0; i < controls.Length; i++)
                {
                    controls[i].BackgroundImage = new Bitmap(controls[i].Bounds.Width, controls[i].Bounds.Height);
                    g = Graphics.FromImage(controls[i].BackgroundImage);
                    g.DrawImage(bmp, new Rectangle(0, 0, controls[i].BackgroundImage.Width, controls[i].BackgroundImage.Height), controls[i].Bounds, GraphicsUnit.Pixel);
                    g.Dispose();
                    // Slices are cut in unmirrored coordinates and then flipped one by one.
                    if (this.RightToLeft == RightToLeft.Yes)
                    {
                        controls[i].BackgroundImage.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    }
                }

                // The full bar is flipped only after all slices are cut, so the slices come from
                // the unflipped image.
                pboxButtonsBackground.Image = bmp;
                if (this.RightToLeft == RightToLeft.Yes)
                {
                    pboxButtonsBackground.Image.RotateFlip(RotateFlipType.RotateNoneFlipX);
                }
            }


            // A missing image or color leaves the progress control's default.
            if ((elem = AlbumMakerRuntimeEnvironment.GetElementImage("Wizards.HeaderFooter.PageCurrent")) != null)
                progressCtrl1.Marker = elem;
            if ((elem = AlbumMakerRuntimeEnvironment.GetElementImage("Wizards.HeaderFooter.PageSeperators")) != null)
                progressCtrl1.Delimter = elem;
            if ((col = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.HeaderFooter.PageTextColor")) != Color.Empty)
                progressCtrl1.ForeColor = col;
            if ((col = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.HeaderFooter.AlbumNameForeColor")) != Color.Empty)
                lblAlbumDescription.ForeColor = col;
            if ((col = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.HeaderFooter.AlbumNameBackColor")) != Color.Empty)
                lblAlbumDescription.BackColor = col;

            // SetButtonImages runs before the right-to-left block, so the flips below act on the
            // images it assigned.
            AlbumMakerRuntimeEnvironment.SetButtonImages(btnNext, "Wizards.HeaderFooter.Next");
            AlbumMakerRuntimeEnvironment.SetButtonImages(btnPrev, "Wizards.HeaderFooter.Prev");
            AlbumMakerRuntimeEnvironment.SetButtonImages(btnHelp, "Wizards.HeaderFooter.Help");

            if (this.RightToLeft == RightToLeft.Yes)
            {
                // Only Next and Prev are flipped; Help's images keep their orientation.
                TelbeLia.Controls.ImagePushButtonCtrl[] buttons = new TelbeLia.Controls.ImagePushButtonCtrl[] { btnNext, btnPrev, };
                for (int i = 0; i < buttons.Length; i++)
                {
                    // Each state image may be absent and is then skipped.
                    if (buttons[i].ImageNormal != null)
                        buttons[i].ImageNormal.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    if (buttons[i].ImageActive != null)
                        buttons[i].ImageActive.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    if (buttons[i].ImagePushed != null)
                        buttons[i].ImagePushed.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    if (buttons[i].ImageInactive != null)
                        buttons[i].ImageInactive.RotateFlip(RotateFlipType.RotateNoneFlipX);
                }
            }

            // The text-button colors apply to btnView alone, each only when its key gives a color.
            if ((col = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.TextButtons.TextColor")) != Color.Empty)
                btnView.ColorNormal = col;
            if ((col = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.TextButtons.HighlightColor")) != Color.Empty)
                btnView.ColorActive = col;
            if ((col = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.TextButtons.DisabledColor")) != Color.Empty)
                btnView.ColorInactive = col;
            if ((col = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.TextButtons.SelectedColor")) != Color.Empty)
                btnView.ColorPushed = col;
            AlbumMakerRuntimeEnvironment.SetButtonImages(btnView, "Wizards.TextButtons.TextButton");

            m_commonData = commonData;

            // OnShown shows the same text again, for duration milliseconds, once the dialog
            // appears.
            toolTip.SetToolTip(btnNext, Global.Text(11012));

		}

        #region own properties

        /// <summary>
        /// Built by the selection control on each get.
        /// </summary>
        public System.Collections.Generic.List<PictureFileData> AlbumFiles
        {
			get
			{
				return selectImagesCtrl1.GetAlbumFilesCollection();
			}
		}

		public string[] ExistingFiles
		{
			get
			{
				return selectImagesCtrl1.ExistingFiles;
			}
			set
			{
				selectImagesCtrl1.ExistingFiles = value;
			}
		}
        #endregion

        #region own methods
        /// <summary>
        /// Besides adding the mirroring styles, the getter sets RightToLeft to Yes, which the
        /// constructor's right-to-left checks rely on. Design mode is excluded so the designer
        /// keeps a normal layout.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (!this.DesignMode && Global.RightToLeft)
                {
                    cp.ExStyle |= WS_EX_LAYOUTRTL | WS_EX_NOINHERITLAYOUT;

                    this.RightToLeft = RightToLeft.Yes;
                }

                return cp;
            }
        }


        /// <summary>
        /// The add-images work is stopped before base.OnClosing raises Closing, so it stops even if
        /// a handler then cancels the close.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            selectImagesCtrl1.StopAddImagesMechanism();

            base.OnClosing(e);
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it. With no picture selected, the click does
        /// nothing and the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
		{
			if(selectImagesCtrl1.SelectedPictures.Count > 0)
			{
				this.DialogResult = DialogResult.OK;
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Does nothing when the dialog was built without CommonData.
		/// </summary>
		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			if(m_commonData!=null)
				m_commonData.ShowHelp("AlbumMakerHelp.htm");
		}

        /// <summary>
        /// base.OnShown runs first, so the tooltip appears over the visible form.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            toolTip.Show(Global.Text(11012), btnNext, duration);
        }

        #endregion
		
    }
}
