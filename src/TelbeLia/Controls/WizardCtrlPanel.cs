/*
 * Gives panels right-to-left mirrored layout when the application runs in a right-to-left
 * language. Outside design mode, the mirroring styles are added when the window is created and
 * RightToLeft is switched on.
 */
using System.ComponentModel;
using System.Windows.Forms;
using static TelbeLia.Utilities.ApplicationTexts;

namespace TelbeLia.Controls
{
	/// <summary>
	/// Summary description for WizardCtrlPanel.
	/// </summary>
	[Designer(typeof(WizardCtrlPanelDesinger)), ToolboxItem(false)]
	public class WizardCtrlPanel : Panel
    {
        private const int WS_EX_LAYOUTRTL = 0x400000;
        private const int WS_EX_NOINHERITLAYOUT = 0x100000;
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Design mode is skipped so the designer shows an unmirrored layout.
                if (!this.DesignMode && Global.RightToLeft)
                {
                    cp.ExStyle |= WS_EX_LAYOUTRTL | WS_EX_NOINHERITLAYOUT;
                    this.RightToLeft = RightToLeft.Yes;
                }

                return cp;
            }
        }

    
	}

}
