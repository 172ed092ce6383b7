using System;
using System.ComponentModel;
using System.Windows.Forms;
#if COMMERCIAL_VER
using AlbumMaker;
#endif

namespace TelbeLia.Controls
{
    /// <summary>
    /// Summary description for ToolboxPanel.
    /// </summary>
    [Designer(typeof(ToolboxPanelDesinger)), ToolboxItem(false), Serializable]
    public class ToolboxPanel : Panel
    {
        #region properties
        [Browsable(true)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        #endregion
    }
}
