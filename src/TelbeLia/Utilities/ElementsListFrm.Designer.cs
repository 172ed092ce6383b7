using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelbeLia.Objects;
using AlbumMaker.Utils;
namespace TelbeLia.Utilities
{
    partial class ElementsListFrm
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
            this.ltvElements = new System.Windows.Forms.ListView();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // ltvElements
            // 
            this.ltvElements.Alignment = System.Windows.Forms.ListViewAlignment.Left;
            this.ltvElements.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8});
            this.ltvElements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ltvElements.FullRowSelect = true;
            this.ltvElements.GridLines = true;
            this.ltvElements.HideSelection = false;
            this.ltvElements.Location = new System.Drawing.Point(0, 0);
            this.ltvElements.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ltvElements.Name = "ltvElements";
            this.ltvElements.Size = new System.Drawing.Size(700, 150);
            this.ltvElements.TabIndex = 0;
            this.ltvElements.UseCompatibleStateImageBehavior = false;
            this.ltvElements.View = System.Windows.Forms.View.Details;
            this.ltvElements.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.ltvElements_ItemSelectionChanged);
            // 
            // columnHeader1
            //
            this.columnHeader1.Text = "Element";
            this.columnHeader1.Width = AlbumMaker.Properties.Settings.Default.ElementsListFrm_CH1_Width;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Left";
            this.columnHeader2.Width = AlbumMaker.Properties.Settings.Default.ElementsListFrm_CH2_Width;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Top";
            this.columnHeader3.Width = AlbumMaker.Properties.Settings.Default.ElementsListFrm_CH3_Width;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Width";
            this.columnHeader4.Width = AlbumMaker.Properties.Settings.Default.ElementsListFrm_CH4_Width;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Height";
            this.columnHeader5.Width = AlbumMaker.Properties.Settings.Default.ElementsListFrm_CH5_Width;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Rotate";
            this.columnHeader6.Width = AlbumMaker.Properties.Settings.Default.ElementsListFrm_CH6_Width;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Order";
            this.columnHeader7.Width = AlbumMaker.Properties.Settings.Default.ElementsListFrm_CH7_Width;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Content";
            this.columnHeader8.Width = AlbumMaker.Properties.Settings.Default.ElementsListFrm_CH8_Width;
            // 
            // ElementsListFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = AlbumMaker.Properties.Settings.Default.ElementsListFrm_ClientSize;
            this.Controls.Add(this.ltvElements);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Location", global::AlbumMaker.Properties.Settings.Default, "ElementsListFrm_Location", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DataBindings.Add(new System.Windows.Forms.Binding("ClientSize", global::AlbumMaker.Properties.Settings.Default, "ElementsListFrm_ClientSize", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Location = global::AlbumMaker.Properties.Settings.Default.ElementsListFrm_Location;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ElementsListFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ElementsListFrm";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView ltvElements;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;

    }
}
