using System.Windows.Forms.Design;

namespace TelbeLia.Controls
{
	/// <summary>
	/// Designer of a wizard panel: it holds controls dropped on it, and is shown selected but can
	/// be neither moved nor resized, since the wizard places it.
	/// </summary>
	internal class WizardCtrlPanelDesinger : ParentControlDesigner
	{
		public override SelectionRules SelectionRules
		{
			get { return SelectionRules.Visible | SelectionRules.Locked; }
		}
	}
}
