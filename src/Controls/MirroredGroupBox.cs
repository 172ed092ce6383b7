/*
 * Group box that switches to right-to-left layout when the global application texts ask for it,
 * and can mirror its child controls to match. The constructor sets only the box's own RightToLeft.
 * InheritAll must be called once the children are in place, so that they are moved too.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Design;

using TelbeLia.Utilities;

namespace AlbumMaker.Controls
{
    /// <summary>
    /// Drawing the group as is
    /// Mirroring all the controls on the group
    /// </summary>
    public class MirroredGroupBox : GroupBox
    {
        private System.ComponentModel.Container components = null;

		public MirroredGroupBox()
		{
            InitializeComponent();
            if (!DesignMode && ApplicationTexts.Global != null && ApplicationTexts.Global.RightToLeft)
            {
                RightToLeft = RightToLeft.Yes;
            }
		}

        public void InheritAll()
        {
            if (!DesignMode && ApplicationTexts.Global != null)
            {
                for (int i = 0; i < Controls.Count; i++)
                {
                    Control ctrl = Controls[i];
                    ctrl.RightToLeft = RightToLeft.Inherit;
                    if (ApplicationTexts.Global.RightToLeft)
                    {
                        // Reflects the child across the box's width. With Width 200, Left 10 and a
                        // child Width of 50, Left becomes 140. Running InheritAll a second time
                        // moves the children back.
                        ctrl.Left = Width - ctrl.Left - ctrl.Width;
                    }
                }
            }
        }

		protected override void Dispose( bool disposing )
		{
            if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        ///////////////////////////////////////
		#region Component Designer generated code

		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
		}
		
		#endregion
        ///////////////////////////////////////
        #region Events

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
		#endregion
	}
}
