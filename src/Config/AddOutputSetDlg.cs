using System;
using System.Drawing;
using System.Windows.Forms;

using AlbumMaker.Utils;
using TelbeLia.Database;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker.Config
{
	/// <summary>
	/// Adds an output set (a paper size the lab prints on) to the lab's database and to the
	/// output sets of CommonData.
	/// </summary>
	public partial class AddOutputSetDlg : Form
	{
		private CommonData m_commonData;
		private bool m_metric = true;

		/// <summary>
		/// Builds the controls only, for collecting the dialog's texts.
		/// </summary>
		public AddOutputSetDlg(bool forTexts)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Asks the names and the size (in the lab's unit) of the new output set.
		/// </summary>
		public AddOutputSetDlg(CommonData commonData)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);
			m_commonData = commonData;
			m_metric = (commonData.ConfigData.Unit == UnitTypes.Centimeters);
			lblUnit.Text = commonData.UnitStr;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			DBOutputSet dbOutputSet = new DBOutputSet(m_commonData.DataBase.Handle);
			string cmName = txtCmName.Text.Trim();
			double side1 = MarginsSettingsDlg.GetLength(numWidth, m_metric);
			double side2 = MarginsSettingsDlg.GetLength(numHeight, m_metric);
			// The name must be new and the sides set; a box in error is marked red.
			txtCmName.BackColor = (cmName.Length == 0 || dbOutputSet.ReadOutputSetID(cmName) != 0) ? Color.Red : SystemColors.Window;
			numWidth.BackColor = (side1 <= 0) ? Color.Red : SystemColors.Window;
			numHeight.BackColor = (side2 <= 0) ? Color.Red : SystemColors.Window;
			if (txtCmName.BackColor == Color.Red || side1 <= 0 || side2 <= 0)
			{
				return;
			}

			OutputSetData outputSet = new OutputSetData();
			// Output sets keep the longer side as their width.
			outputSet.Width = Math.Max(side1, side2);
			outputSet.Height = Math.Min(side1, side2);
			outputSet.CmDisplay = cmName;
			outputSet.InchDisplay = (txtInchName.Text.Trim().Length > 0) ? txtInchName.Text.Trim() : cmName;
			outputSet.Ordering = dbOutputSet.ReadOutputSetCount();
			if (dbOutputSet.NewOutputSet(outputSet))
			{
				m_commonData.OutputSets.Add(outputSet);
				DialogResult = DialogResult.OK;
			}
		}
	}
}
