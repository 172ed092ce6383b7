using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using TelbeLia.Utilities;

namespace TelbeLia.Controls
{
	/// <summary>
	/// A numbered scale with an optional marker for the current value.
	/// </summary>
	public class ProgressCtrl : System.Windows.Forms.Control
	{
		private System.ComponentModel.IContainer components;
		#region Fields
		private int m_minimum = 0;
		private int m_maximum = 100;
		private int m_increment = 10;
		private int m_value = 0;
		private Image m_marker = null;
		private Image m_delimiter = null;
		private bool m_invalidatingParent = false;

		#endregion

		#region Properties
		/// <summary>
		/// The lower bound of the range this ProgressCtrl is working with.
		/// </summary>
		[Category("ProgressCtrl"),RefreshProperties(RefreshProperties.All)]
		[Description("The lower bound of the range this ProgressCtrl is working with.")]
		public int Minimum
		{
			get { return m_minimum; }
			// Raising the minimum drags maximum and value up with it, keeping Minimum <= Value <=
			// Maximum.
			set
			{
				m_minimum = value;
				if(m_minimum > m_maximum)
				{
					m_maximum = m_minimum;
				}

				if(m_minimum > m_value)
				{
					m_value = m_minimum;
				}
				
				Invalidate();
			}
		}

		/// <summary>
		/// The uppper bound of the range this ProgressCtrl is working with.
		/// </summary>
		[Category("ProgressCtrl"),RefreshProperties(RefreshProperties.All)]
		[Description("The uppper bound of the range this ProgressCtrl is working with.")]
		public int Maximum
		{
			get { return m_maximum; }
			// Lowering the maximum pulls value and minimum down with it, keeping the same order.
			set
			{
				m_maximum = value;
				if(m_maximum < m_value)
				{
					m_value = m_maximum;
				}

				if(m_maximum < m_minimum)
				{
					m_minimum = m_maximum;
				}

				Invalidate();
			}
		}

		/// <summary>
		/// The increment for each notch in the ProgressCtrl.
		/// </summary>
		[Category("ProgressCtrl")]
		public int Increment
		{
			get { return m_increment; }
			// Must be positive: painting divides by it and steps the labels by it.
			set
			{ 
				m_increment = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The current location of the ProgressCtrl.
		/// </summary>
		[Category("ProgressCtrl")]
		public int Value
		{
			get { return m_value; }
			set
			{
				// Out-of-range values are ignored, not clamped; the old value stays.
				if(value >= m_minimum && value <= m_maximum)
				{
					m_value = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// The image to display between each notch marking.
		/// </summary>
		[Category("ProgressCtrl")]
		[DefaultValueAttribute((string)null)]
		public Image Delimter
		{
			get { return m_delimiter; }
			set 
			{ 
				m_delimiter = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The marker to denote the current value in the ProgressCtrl.  If it is null this will not be displayed.
		/// </summary>
		[Category("ProgressCtrl")]
		[DefaultValueAttribute((string)null)]
		public Image Marker
		{
			get { return m_marker; }
			set 
			{ 
				m_marker = value;
				Invalidate();
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Creates a new instance of ProgressCtrl.
		/// </summary>
		public ProgressCtrl()
		{
			InitializeComponent();
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Overrided the method so that the parent also knows to invalidate it's client space when the ProgressCtrl is
		/// invalidated.
		/// </summary>
		protected override void OnInvalidated(System.Windows.Forms.InvalidateEventArgs e)
		{
			base.OnInvalidated (e);
			// No background is painted here, so the parent must redraw the area beneath the
			// control.
			// Mono's parent Invalidate invalidates this control again; the flag ends that loop.
			if(Parent != null && !m_invalidatingParent)
			{
				m_invalidatingParent = true;
				Parent.Invalidate(Bounds, true);
				m_invalidatingParent = false;
			}
		}
				
		/// <summary>
		/// Draws all of the displayed information for the control.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Exceptions while painting are dropped; the scale is then left blank or partly drawn.
			try
			{
				StringFormat format = new StringFormat(StringFormat.GenericDefault);
				if(RightToLeft == RightToLeft.Yes)
				{
					format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
				}
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;

				SizeF size = e.Graphics.MeasureString(m_maximum.ToString(),Font, int.MaxValue, format);
				SolidBrush brush = new SolidBrush(ForeColor);
				RectangleF printRect;
				float printY = ClientRectangle.Top + (ClientRectangle.Height - size.Height)/2;
				// The range is rounded to the nearest whole number of increments, so the last
				// label may pass or fall short of Maximum. Min 0, increment 10: max 95 gives 100,
				// max 94 gives 90.
				int visibleMax = m_minimum + m_increment * (int)((double)(m_maximum-m_minimum)/(double)m_increment + 0.5);
				// Label spacing, holding back one label width so the last label fits. Width 300,
				// label 20, 0 to 100 by 10: 280 / 10 = 28.
				float numXIncrement = (float)(ClientRectangle.Width - size.Width) / (float)((visibleMax - m_minimum) / m_increment);

				for(int i = m_minimum; i <= visibleMax; i += m_increment)
				{
					float printX = 0;
					if(RightToLeft == RightToLeft.Yes)
					{
						printX = ClientRectangle.Right - (float)size.Width - ((float)(i-m_minimum)/(float)m_increment) * numXIncrement;
					}
					else
					{
						printX = ClientRectangle.Left + ((float)(i-m_minimum)/(float)m_increment) * numXIncrement;
					}

					printRect = new RectangleF(printX, printY, size.Width, size.Height);
					// None after the last label; left to right, it is centred in the gap before
					// the next label.
					if(m_delimiter != null && i < visibleMax)
					{
						e.Graphics.DrawImage(m_delimiter, RightToLeft == RightToLeft.Yes ? ((ClientRectangle.Right - (float)printRect.Left + (i+m_increment-m_minimum)/m_increment * numXIncrement)/2 - (float)m_delimiter.Width/2) : ((ClientRectangle.Left + (float)printRect.Right + (i+m_increment-m_minimum)/m_increment * numXIncrement)/2 - (float)m_delimiter.Width/2), printY + (size.Height - m_delimiter.Height)/2);
					}

					e.Graphics.DrawString(i.ToString(), Font, brush, printRect, format);
				}

				if(m_marker != null)
				{
					e.Graphics.DrawImage(m_marker, RightToLeft == RightToLeft.Yes ? ClientRectangle.Right - (float)size.Width/2 - (float)(m_value - m_minimum) * (float)(ClientRectangle.Width - size.Width)/(float)(visibleMax - m_minimum) - m_marker.Width/2 : ClientRectangle.Left + (float)size.Width/2 + (float)(m_value - m_minimum) * (float)(ClientRectangle.Width - size.Width)/(float)(visibleMax - m_minimum) - m_marker.Width/2 , ClientRectangle.Top);
				}
			}
			catch(Exception) {}
			
		}
		#endregion

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams baseParams = base.CreateParams;
				baseParams.ExStyle |= Win32Api.WS_EX_TRANSPARENT;
				// Right-to-left follows the global application texts; skipped in the designer.
				if(!DesignMode && ApplicationTexts.Global != null)
				{
					if( ApplicationTexts.Global.RightToLeft )
					{
						this.RightToLeft = RightToLeft.Yes;
					}
				}

				return baseParams;
			}
		}

		protected override void OnPaintBackground(PaintEventArgs pevent) {}
		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		#endregion
	}
}
