namespace AlbumMaker
{
    partial class PicElementProperitesDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PicElementProperitesDlg));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.tlbPicturePorerties = new System.Windows.Forms.TableLayoutPanel();
            this.lblPixelHeight = new System.Windows.Forms.Label();
            this.lblPixelHeightValue = new System.Windows.Forms.Label();
            this.lblPicPixelWidthValue = new System.Windows.Forms.Label();
            this.lblPicNameValue = new System.Windows.Forms.Label();
            this.lblPicName = new System.Windows.Forms.Label();
            this.lblPicPixelWidth = new System.Windows.Forms.Label();
            this.tlpElementProperties = new System.Windows.Forms.TableLayoutPanel();
            this.lblRotateValue = new System.Windows.Forms.Label();
            this.lblOpacityValue = new System.Windows.Forms.Label();
            this.lblHeightValue = new System.Windows.Forms.Label();
            this.lblOpacity = new System.Windows.Forms.Label();
            this.lblHeight = new System.Windows.Forms.Label();
            this.lblWidthValue = new System.Windows.Forms.Label();
            this.lblRotate = new System.Windows.Forms.Label();
            this.lblWidth = new System.Windows.Forms.Label();
            this.lblTopValue = new System.Windows.Forms.Label();
            this.lblTop = new System.Windows.Forms.Label();
            this.lblLeftValue = new System.Windows.Forms.Label();
            this.lblLeft = new System.Windows.Forms.Label();
            this.lblEffectNameValue = new System.Windows.Forms.Label();
            this.lblEffectName = new System.Windows.Forms.Label();
            this.lblFrameNameValue = new System.Windows.Forms.Label();
            this.lblFrame = new System.Windows.Forms.Label();
            this.lblMaskName = new System.Windows.Forms.Label();
            this.lblMaskNameValue = new System.Windows.Forms.Label();
            this.lblCropName = new System.Windows.Forms.Label();
            this.lblCropValue = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tlbPicturePorerties.SuspendLayout();
            this.tlpElementProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tlbPicturePorerties, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tlpElementProperties, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(281, 389);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.button1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.button2, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(116, 357);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(162, 29);
            this.tableLayoutPanel2.TabIndex = 3;
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(3, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.Location = new System.Drawing.Point(84, 3);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            // 
            // tlbPicturePorerties
            // 
            this.tlbPicturePorerties.AutoSize = true;
            this.tlbPicturePorerties.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlbPicturePorerties.ColumnCount = 2;
            this.tlbPicturePorerties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlbPicturePorerties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlbPicturePorerties.Controls.Add(this.lblPixelHeight, 0, 2);
            this.tlbPicturePorerties.Controls.Add(this.lblPixelHeightValue, 1, 2);
            this.tlbPicturePorerties.Controls.Add(this.lblPicPixelWidthValue, 1, 1);
            this.tlbPicturePorerties.Controls.Add(this.lblPicNameValue, 1, 0);
            this.tlbPicturePorerties.Controls.Add(this.lblPicName, 0, 0);
            this.tlbPicturePorerties.Controls.Add(this.lblPicPixelWidth, 0, 1);
            this.tlbPicturePorerties.Location = new System.Drawing.Point(3, 4);
            this.tlbPicturePorerties.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tlbPicturePorerties.Name = "tlbPicturePorerties";
            this.tlbPicturePorerties.RowCount = 3;
            this.tlbPicturePorerties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlbPicturePorerties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlbPicturePorerties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlbPicturePorerties.Size = new System.Drawing.Size(275, 78);
            this.tlbPicturePorerties.TabIndex = 0;
            // 
            // lblPixelHeight
            // 
            this.lblPixelHeight.Location = new System.Drawing.Point(10, 52);
            this.lblPixelHeight.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.lblPixelHeight.Name = "lblPixelHeight";
            this.lblPixelHeight.Size = new System.Drawing.Size(128, 26);
            this.lblPixelHeight.TabIndex = 4;
            this.lblPixelHeight.Text = "Pixel Height";
            this.lblPixelHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPixelHeightValue
            // 
            this.lblPixelHeightValue.Location = new System.Drawing.Point(144, 52);
            this.lblPixelHeightValue.Name = "lblPixelHeightValue";
            this.lblPixelHeightValue.Size = new System.Drawing.Size(128, 26);
            this.lblPixelHeightValue.TabIndex = 7;
            this.lblPixelHeightValue.Text = "value";
            this.lblPixelHeightValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPicPixelWidthValue
            // 
            this.lblPicPixelWidthValue.Location = new System.Drawing.Point(144, 26);
            this.lblPicPixelWidthValue.Name = "lblPicPixelWidthValue";
            this.lblPicPixelWidthValue.Size = new System.Drawing.Size(128, 26);
            this.lblPicPixelWidthValue.TabIndex = 6;
            this.lblPicPixelWidthValue.Text = "value";
            this.lblPicPixelWidthValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPicNameValue
            // 
            this.lblPicNameValue.Location = new System.Drawing.Point(144, 0);
            this.lblPicNameValue.Name = "lblPicNameValue";
            this.lblPicNameValue.Size = new System.Drawing.Size(128, 26);
            this.lblPicNameValue.TabIndex = 5;
            this.lblPicNameValue.Text = "value";
            this.lblPicNameValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPicName
            // 
            this.lblPicName.Location = new System.Drawing.Point(10, 0);
            this.lblPicName.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.lblPicName.Name = "lblPicName";
            this.lblPicName.Size = new System.Drawing.Size(128, 26);
            this.lblPicName.TabIndex = 2;
            this.lblPicName.Text = "Name";
            this.lblPicName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPicPixelWidth
            // 
            this.lblPicPixelWidth.Location = new System.Drawing.Point(10, 26);
            this.lblPicPixelWidth.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.lblPicPixelWidth.Name = "lblPicPixelWidth";
            this.lblPicPixelWidth.Size = new System.Drawing.Size(128, 26);
            this.lblPicPixelWidth.TabIndex = 3;
            this.lblPicPixelWidth.Text = "Pixel Width";
            this.lblPicPixelWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpElementProperties
            // 
            this.tlpElementProperties.AutoSize = true;
            this.tlpElementProperties.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpElementProperties.ColumnCount = 2;
            this.tlpElementProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpElementProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpElementProperties.Controls.Add(this.lblRotateValue, 1, 9);
            this.tlpElementProperties.Controls.Add(this.lblOpacityValue, 1, 4);
            this.tlpElementProperties.Controls.Add(this.lblHeightValue, 1, 8);
            this.tlpElementProperties.Controls.Add(this.lblOpacity, 0, 4);
            this.tlpElementProperties.Controls.Add(this.lblHeight, 0, 8);
            this.tlpElementProperties.Controls.Add(this.lblWidthValue, 1, 7);
            this.tlpElementProperties.Controls.Add(this.lblRotate, 0, 9);
            this.tlpElementProperties.Controls.Add(this.lblWidth, 0, 7);
            this.tlpElementProperties.Controls.Add(this.lblTopValue, 1, 6);
            this.tlpElementProperties.Controls.Add(this.lblTop, 0, 6);
            this.tlpElementProperties.Controls.Add(this.lblLeftValue, 1, 5);
            this.tlpElementProperties.Controls.Add(this.lblLeft, 0, 5);
            this.tlpElementProperties.Controls.Add(this.lblEffectNameValue, 1, 1);
            this.tlpElementProperties.Controls.Add(this.lblEffectName, 0, 1);
            this.tlpElementProperties.Controls.Add(this.lblFrameNameValue, 1, 0);
            this.tlpElementProperties.Controls.Add(this.lblFrame, 0, 0);
            this.tlpElementProperties.Controls.Add(this.lblMaskName, 0, 2);
            this.tlpElementProperties.Controls.Add(this.lblMaskNameValue, 1, 2);
            this.tlpElementProperties.Controls.Add(this.lblCropName, 0, 3);
            this.tlpElementProperties.Controls.Add(this.lblCropValue, 1, 3);
            this.tlpElementProperties.Location = new System.Drawing.Point(3, 90);
            this.tlpElementProperties.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tlpElementProperties.Name = "tlpElementProperties";
            this.tlpElementProperties.RowCount = 10;
            this.tlpElementProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpElementProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpElementProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpElementProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpElementProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpElementProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpElementProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpElementProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpElementProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpElementProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpElementProperties.Size = new System.Drawing.Size(275, 260);
            this.tlpElementProperties.TabIndex = 1;
            // 
            // lblRotateValue
            // 
            this.lblRotateValue.Location = new System.Drawing.Point(144, 234);
            this.lblRotateValue.Name = "lblRotateValue";
            this.lblRotateValue.Size = new System.Drawing.Size(128, 26);
            this.lblRotateValue.TabIndex = 20;
            this.lblRotateValue.Text = "value";
            this.lblRotateValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOpacityValue
            // 
            this.lblOpacityValue.Location = new System.Drawing.Point(144, 104);
            this.lblOpacityValue.Name = "lblOpacityValue";
            this.lblOpacityValue.Size = new System.Drawing.Size(128, 26);
            this.lblOpacityValue.TabIndex = 22;
            this.lblOpacityValue.Text = "value";
            this.lblOpacityValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHeightValue
            // 
            this.lblHeightValue.Location = new System.Drawing.Point(144, 208);
            this.lblHeightValue.Name = "lblHeightValue";
            this.lblHeightValue.Size = new System.Drawing.Size(128, 26);
            this.lblHeightValue.TabIndex = 18;
            this.lblHeightValue.Text = "value";
            this.lblHeightValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOpacity
            // 
            this.lblOpacity.Location = new System.Drawing.Point(10, 104);
            this.lblOpacity.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.lblOpacity.Name = "lblOpacity";
            this.lblOpacity.Size = new System.Drawing.Size(128, 26);
            this.lblOpacity.TabIndex = 21;
            this.lblOpacity.Text = "Opacity";
            this.lblOpacity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHeight
            // 
            this.lblHeight.Location = new System.Drawing.Point(10, 208);
            this.lblHeight.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(128, 26);
            this.lblHeight.TabIndex = 17;
            this.lblHeight.Text = "Height";
            this.lblHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWidthValue
            // 
            this.lblWidthValue.Location = new System.Drawing.Point(144, 182);
            this.lblWidthValue.Name = "lblWidthValue";
            this.lblWidthValue.Size = new System.Drawing.Size(128, 26);
            this.lblWidthValue.TabIndex = 16;
            this.lblWidthValue.Text = "value";
            this.lblWidthValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRotate
            // 
            this.lblRotate.Location = new System.Drawing.Point(10, 234);
            this.lblRotate.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.lblRotate.Name = "lblRotate";
            this.lblRotate.Size = new System.Drawing.Size(128, 26);
            this.lblRotate.TabIndex = 19;
            this.lblRotate.Text = "Rotate";
            this.lblRotate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWidth
            // 
            this.lblWidth.Location = new System.Drawing.Point(10, 182);
            this.lblWidth.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(128, 26);
            this.lblWidth.TabIndex = 15;
            this.lblWidth.Text = "Width";
            this.lblWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTopValue
            // 
            this.lblTopValue.Location = new System.Drawing.Point(144, 156);
            this.lblTopValue.Name = "lblTopValue";
            this.lblTopValue.Size = new System.Drawing.Size(128, 26);
            this.lblTopValue.TabIndex = 14;
            this.lblTopValue.Text = "value";
            this.lblTopValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTop
            // 
            this.lblTop.Location = new System.Drawing.Point(10, 156);
            this.lblTop.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.lblTop.Name = "lblTop";
            this.lblTop.Size = new System.Drawing.Size(128, 26);
            this.lblTop.TabIndex = 13;
            this.lblTop.Text = "Top";
            this.lblTop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLeftValue
            // 
            this.lblLeftValue.Location = new System.Drawing.Point(144, 130);
            this.lblLeftValue.Name = "lblLeftValue";
            this.lblLeftValue.Size = new System.Drawing.Size(128, 26);
            this.lblLeftValue.TabIndex = 12;
            this.lblLeftValue.Text = "value";
            this.lblLeftValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLeft
            // 
            this.lblLeft.Location = new System.Drawing.Point(10, 130);
            this.lblLeft.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.lblLeft.Name = "lblLeft";
            this.lblLeft.Size = new System.Drawing.Size(128, 26);
            this.lblLeft.TabIndex = 11;
            this.lblLeft.Text = "Left";
            this.lblLeft.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEffectNameValue
            // 
            this.lblEffectNameValue.Location = new System.Drawing.Point(144, 26);
            this.lblEffectNameValue.Name = "lblEffectNameValue";
            this.lblEffectNameValue.Size = new System.Drawing.Size(128, 26);
            this.lblEffectNameValue.TabIndex = 8;
            this.lblEffectNameValue.Text = "value";
            this.lblEffectNameValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEffectName
            // 
            this.lblEffectName.Location = new System.Drawing.Point(10, 26);
            this.lblEffectName.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.lblEffectName.Name = "lblEffectName";
            this.lblEffectName.Size = new System.Drawing.Size(128, 26);
            this.lblEffectName.TabIndex = 7;
            this.lblEffectName.Text = "Effect name";
            this.lblEffectName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFrameNameValue
            // 
            this.lblFrameNameValue.Location = new System.Drawing.Point(144, 0);
            this.lblFrameNameValue.Name = "lblFrameNameValue";
            this.lblFrameNameValue.Size = new System.Drawing.Size(128, 26);
            this.lblFrameNameValue.TabIndex = 6;
            this.lblFrameNameValue.Text = "value";
            this.lblFrameNameValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFrame
            // 
            this.lblFrame.Location = new System.Drawing.Point(10, 0);
            this.lblFrame.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.lblFrame.Name = "lblFrame";
            this.lblFrame.Size = new System.Drawing.Size(128, 26);
            this.lblFrame.TabIndex = 5;
            this.lblFrame.Text = "Frame name";
            this.lblFrame.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMaskName
            // 
            this.lblMaskName.Location = new System.Drawing.Point(10, 52);
            this.lblMaskName.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.lblMaskName.Name = "lblMaskName";
            this.lblMaskName.Size = new System.Drawing.Size(128, 26);
            this.lblMaskName.TabIndex = 21;
            this.lblMaskName.Text = "Mask name";
            this.lblMaskName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMaskNameValue
            // 
            this.lblMaskNameValue.Location = new System.Drawing.Point(144, 52);
            this.lblMaskNameValue.Name = "lblMaskNameValue";
            this.lblMaskNameValue.Size = new System.Drawing.Size(128, 26);
            this.lblMaskNameValue.TabIndex = 22;
            this.lblMaskNameValue.Text = "value";
            this.lblMaskNameValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCropName
            // 
            this.lblCropName.Location = new System.Drawing.Point(10, 78);
            this.lblCropName.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.lblCropName.Name = "lblCropName";
            this.lblCropName.Size = new System.Drawing.Size(128, 26);
            this.lblCropName.TabIndex = 9;
            this.lblCropName.Text = "Crop";
            this.lblCropName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCropValue
            // 
            this.lblCropValue.Location = new System.Drawing.Point(144, 78);
            this.lblCropValue.Name = "lblCropValue";
            this.lblCropValue.Size = new System.Drawing.Size(128, 26);
            this.lblCropValue.TabIndex = 10;
            this.lblCropValue.Text = "value";
            this.lblCropValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PicElementProperitesDlg
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(284, 392);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PicElementProperitesDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Properites";
            this.TopMost = true;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tlbPicturePorerties.ResumeLayout(false);
            this.tlpElementProperties.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TableLayoutPanel tlbPicturePorerties;
        private System.Windows.Forms.Label lblPixelHeight;
        private System.Windows.Forms.Label lblPixelHeightValue;
        private System.Windows.Forms.Label lblPicPixelWidthValue;
        private System.Windows.Forms.Label lblPicNameValue;
        private System.Windows.Forms.Label lblPicName;
        private System.Windows.Forms.Label lblPicPixelWidth;
        private System.Windows.Forms.TableLayoutPanel tlpElementProperties;
        private System.Windows.Forms.Label lblRotateValue;
        private System.Windows.Forms.Label lblOpacityValue;
        private System.Windows.Forms.Label lblHeightValue;
        private System.Windows.Forms.Label lblOpacity;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.Label lblWidthValue;
        private System.Windows.Forms.Label lblRotate;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.Label lblTopValue;
        private System.Windows.Forms.Label lblTop;
        private System.Windows.Forms.Label lblLeftValue;
        private System.Windows.Forms.Label lblLeft;
        private System.Windows.Forms.Label lblEffectNameValue;
        private System.Windows.Forms.Label lblEffectName;
        private System.Windows.Forms.Label lblFrameNameValue;
        private System.Windows.Forms.Label lblFrame;
        private System.Windows.Forms.Label lblMaskName;
        private System.Windows.Forms.Label lblMaskNameValue;
        private System.Windows.Forms.Label lblCropName;
        private System.Windows.Forms.Label lblCropValue;
    }
}
