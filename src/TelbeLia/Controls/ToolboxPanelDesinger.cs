/*
 * Designer for a panel that hosts child controls at design time and can be selected, but not moved
 * or resized.
 */
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;

namespace TelbeLia.Controls
{
    internal class ToolboxPanelDesinger : ParentControlDesigner
    {
        public override System.Windows.Forms.Design.SelectionRules SelectionRules
        {
            get
            {
                // Visible draws the selection frame; Locked blocks moving and sizing.
                return (System.Windows.Forms.Design.SelectionRules.Visible | System.Windows.Forms.Design.SelectionRules.Locked);
            }
        }
    }
}
