using System;
using System.Windows.Forms;

using AlbumMaker.Utils;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker.Config
{
	/// <summary>
	/// Chooses the output set (paper size) an album type's pages or cover are printed on, and
	/// whether the paper is turned upright.
	/// </summary>
	public partial class OutputSetDlg : Form
	{
		private CommonData m_commonData;
		private OutputSetData m_outputSet = new OutputSetData();

		/// <summary>
		/// Builds the controls only, for collecting the dialog's texts.
		/// </summary>
		public OutputSetDlg(bool forTexts)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Lists the lab's output sets. The caller puts the present size into Outputset before the
		/// dialog is shown; it is chosen in the list when there.
		/// </summary>
		public OutputSetDlg(CommonData commonData, AlbumTypeData albumData)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);
			m_commonData = commonData;
			FillList();
		}

		/// <summary>
		/// The size: the one put in by the caller, after OK the output set chosen (the longer side
		/// as Width).
		/// </summary>
		public OutputSetData Outputset
		{
			get { return m_outputSet; }
		}

		/// <summary>
		/// True when the paper is used upright, its width and height exchanged.
		/// </summary>
		public bool Portrait
		{
			get { return radPortrait.Checked; }
		}

		private void FillList()
		{
			bool metric = (m_commonData.ConfigData.Unit == UnitTypes.Centimeters);
			lstOutputSets.Items.Clear();
			foreach (OutputSetData outputSet in m_commonData.OutputSets)
			{
				lstOutputSets.Items.Add(metric ? outputSet.CmDisplay : outputSet.InchDisplay);
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The output set of the size put in, whichever way round.
			for (int i = 0; i < m_commonData.OutputSets.Count; i++)
			{
				OutputSetData outputSet = (OutputSetData)m_commonData.OutputSets[i];
				if ((Math.Abs(outputSet.Width - m_outputSet.Width) < 0.01 && Math.Abs(outputSet.Height - m_outputSet.Height) < 0.01) ||
					(Math.Abs(outputSet.Width - m_outputSet.Height) < 0.01 && Math.Abs(outputSet.Height - m_outputSet.Width) < 0.01))
				{
					lstOutputSets.SelectedIndex = i;
					break;
				}
			}
			radPortrait.Checked = (m_outputSet.Width < m_outputSet.Height);
			radLandscape.Checked = !radPortrait.Checked;
			btnAdd.Visible = m_commonData.IsLabUser;
			btnOK.Enabled = (lstOutputSets.SelectedIndex >= 0);
		}

		private void lstOutputSets_SelectedIndexChanged(object sender, EventArgs e)
		{
			btnOK.Enabled = (lstOutputSets.SelectedIndex >= 0);
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			if (new AddOutputSetDlg(m_commonData).ShowDialog(this) == DialogResult.OK)
			{
				FillList();
				lstOutputSets.SelectedIndex = lstOutputSets.Items.Count - 1;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (lstOutputSets.SelectedIndex < 0)
			{
				return;
			}
			OutputSetData chosen = (OutputSetData)m_commonData.OutputSets[lstOutputSets.SelectedIndex];
			m_outputSet.Width = chosen.Width;
			m_outputSet.Height = chosen.Height;
			DialogResult = DialogResult.OK;
		}
	}
}
