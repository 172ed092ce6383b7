using System.Windows.Forms;

using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker.Dialogs
{
	/// <summary>
	/// Shows the details of the pickup point chosen for the order, for the user to confirm.
	/// </summary>
	public partial class PickupPointUserDlg : Form
	{
		/// <summary>
		/// Lists the details (name and value) of pickupPoint.
		/// </summary>
		public PickupPointUserDlg(SelfPickupPointData pickupPoint)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);

			foreach (SelfPickupPointData.SelfPickupPointDataItem item in pickupPoint.Items)
			{
				lvDetails.Items.Add(new ListViewItem(new string[] { item.Name, item.Value }));
			}
		}
	}
}
