using System;
using System.Drawing;
using System.Windows.Forms;
using TelbeLia.Objects;
using AlbumMaker.Utils;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// A tool window editing the page grid (step, colour, alignment, show and snap). It keeps the
	/// step in centimeters and shows it in the user's unit; every change raises PropertyChanged
	/// at once, so the owner can apply it while the window stays open.
	/// </summary>
	public partial class GridPropertiesFrm : Form
	{
		protected UnitTypes m_unit;
		protected Color m_gridColor = Color.LightGray;
		// True while values are put into the controls from code, so no PropertyChanged is raised.
		protected bool m_updating = false;

		/// <summary>
		/// Raised whenever the user changes one of the values.
		/// </summary>
		public event EventHandler PropertyChanged;

		/// <summary>
		/// unit is the unit the step is shown in: inches get three decimals, other units two.
		/// </summary>
		public GridPropertiesFrm(UnitTypes unit)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);

			m_unit = unit;
			m_updating = true;
			if (unit == UnitTypes.Inches)
			{
				numWidth.DecimalPlaces = numHeight.DecimalPlaces = 3;
				lblUnit.Text = ApplicationTexts.Global.Text(81);
			}
			else
			{
				lblUnit.Text = ApplicationTexts.Global.Text(80);
			}
			cmbHAlign.SelectedIndex = 0;
			cmbVAlign.SelectedIndex = 0;
			m_updating = false;
		}

		/// <summary>
		/// Where the grid is anchored across the page.
		/// </summary>
		public GridData.GridAlignment HorizontalAligent
		{
			get
			{
				return (GridData.GridAlignment)cmbHAlign.SelectedIndex;
			}
			set
			{
				SetSilently(delegate { cmbHAlign.SelectedIndex = (int)value; });
			}
		}

		/// <summary>
		/// Where the grid is anchored down the page.
		/// </summary>
		public GridData.GridAlignment VerticalAligent
		{
			get
			{
				return (GridData.GridAlignment)cmbVAlign.SelectedIndex;
			}
			set
			{
				SetSilently(delegate { cmbVAlign.SelectedIndex = (int)value; });
			}
		}

		/// <summary>
		/// Grid step across, in centimeters.
		/// </summary>
		public double GridCmWidth
		{
			get
			{
				return DisplayUnitToCm((double)numWidth.Value);
			}
			set
			{
				SetSilently(delegate { SetNumber(numWidth, value); });
			}
		}

		/// <summary>
		/// Grid step down, in centimeters.
		/// </summary>
		public double GridCmHeight
		{
			get
			{
				return DisplayUnitToCm((double)numHeight.Value);
			}
			set
			{
				SetSilently(delegate { SetNumber(numHeight, value); });
			}
		}

		/// <summary>
		/// Colour of the grid lines.
		/// </summary>
		public Color GridColor
		{
			get
			{
				return m_gridColor;
			}
			set
			{
				m_gridColor = value;
				pnlColor.BackColor = value;
			}
		}

		/// <summary>
		/// The grid is drawn. (Hides Form.Show: cast to Form to show the window.)
		/// </summary>
		public new bool Show
		{
			get
			{
				return chkShow.Checked;
			}
			set
			{
				SetSilently(delegate { chkShow.Checked = value; });
			}
		}

		/// <summary>
		/// Moved and resized elements snap to the grid.
		/// </summary>
		public bool SnapToGrid
		{
			get
			{
				return chkSnap.Checked;
			}
			set
			{
				SetSilently(delegate { chkSnap.Checked = value; });
			}
		}

		private void SetSilently(MethodInvoker change)
		{
			bool updating = m_updating;
			m_updating = true;
			change();
			m_updating = updating;
		}

		private void SetNumber(NumericUpDown number, double cm)
		{
			decimal value = (decimal)(m_unit == UnitTypes.Inches ? MeasureUnit.CmToInch(cm) : cm);
			number.Value = Math.Max(number.Minimum, Math.Min(number.Maximum, value));
		}

		private double DisplayUnitToCm(double value)
		{
			return m_unit == UnitTypes.Inches ? MeasureUnit.InchToCm(value) : value;
		}

		private void OnValueChanged(object sender, EventArgs e)
		{
			if (!m_updating && PropertyChanged != null)
			{
				PropertyChanged(this, EventArgs.Empty);
			}
		}

		private void btnColor_Click(object sender, EventArgs e)
		{
			Color color = m_gridColor;
			if (GeneralUtils.SelectColor(ref color))
			{
				GridColor = color;
				OnValueChanged(sender, e);
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
