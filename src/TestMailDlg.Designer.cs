using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlbumMaker
{
    partial class TestMailDlg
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
            this.m_CheckButton = new System.Windows.Forms.Button();
            this.m_ExitButton = new System.Windows.Forms.Button();
            this.m_ResultLabel = new System.Windows.Forms.TextBox();
            this.m_ToLabel = new System.Windows.Forms.Label();
            this.m_ToText = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // m_CheckButton
            // 
            this.m_CheckButton.Location = new System.Drawing.Point(12, 341);
            this.m_CheckButton.Name = "m_CheckButton";
            this.m_CheckButton.Size = new System.Drawing.Size(150, 23);
            this.m_CheckButton.TabIndex = 1;
            this.m_CheckButton.Text = "Test Mail";
            this.m_CheckButton.UseVisualStyleBackColor = true;
            this.m_CheckButton.Click += new System.EventHandler(this.m_CheckButton_Click);
            // 
            // m_ExitButton
            // 
            this.m_ExitButton.Location = new System.Drawing.Point(233, 341);
            this.m_ExitButton.Name = "m_ExitButton";
            this.m_ExitButton.Size = new System.Drawing.Size(150, 23);
            this.m_ExitButton.TabIndex = 2;
            this.m_ExitButton.Text = "Exit";
            this.m_ExitButton.UseVisualStyleBackColor = true;
            this.m_ExitButton.Click += new System.EventHandler(this.m_ExitButton_Click);
            // 
            // m_ResultLabel
            // 
            this.m_ResultLabel.BackColor = System.Drawing.SystemColors.Control;
            this.m_ResultLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_ResultLabel.Location = new System.Drawing.Point(12, 12);
            this.m_ResultLabel.Multiline = true;
            this.m_ResultLabel.Name = "m_ResultLabel";
            this.m_ResultLabel.ReadOnly = true;
            this.m_ResultLabel.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_ResultLabel.Size = new System.Drawing.Size(371, 291);
            this.m_ResultLabel.TabIndex = 3;
            this.m_ResultLabel.Text = "Press \'Test Mail\' To test email send";
            // 
            // m_ToLabel
            // 
            this.m_ToLabel.Location = new System.Drawing.Point(12, 309);
            this.m_ToLabel.Name = "m_ToLabel";
            this.m_ToLabel.Size = new System.Drawing.Size(56, 20);
            this.m_ToLabel.TabIndex = 4;
            this.m_ToLabel.Text = "To :";
            // 
            // m_ToText
            // 
            this.m_ToText.Location = new System.Drawing.Point(82, 309);
            this.m_ToText.Name = "m_ToText";
            this.m_ToText.Size = new System.Drawing.Size(283, 20);
            this.m_ToText.TabIndex = 5;
            this.m_ToText.TextChanged += new System.EventHandler(this.m_ToText_TextChanged);
            // 
            // TestMailDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(395, 376);
            this.Controls.Add(this.m_ToText);
            this.Controls.Add(this.m_ToLabel);
            this.Controls.Add(this.m_ResultLabel);
            this.Controls.Add(this.m_ExitButton);
            this.Controls.Add(this.m_CheckButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "TestMailDlg";
            this.Text = "Mail Test";
            this.FormClosing += new FormClosingEventHandler(this.OnTestMailDlgClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button m_CheckButton;
        private System.Windows.Forms.Button m_ExitButton;
        private System.Windows.Forms.TextBox m_ResultLabel;
        private System.Windows.Forms.Label m_ToLabel;
        private System.Windows.Forms.TextBox m_ToText;
    }
}
