using System;
using System.Drawing;
using System.Windows.Forms;
using TelbeLia.Objects;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// A small tip window showing the location, size and rotation of the element being moved,
	/// resized or rotated. Lengths come in centimeters and are shown in the user's unit.
	/// </summary>
	public partial class ElementPropertiesTipFrm : Form
	{
		protected UnitTypes m_unit;
		protected PointF m_elementLocation;
		protected SizeF m_elementSize;
		protected int m_elementRotate;

		/// <summary>
		/// unit is the unit lengths are shown in.
		/// </summary>
		public ElementPropertiesTipFrm(UnitTypes unit)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			m_unit = unit;
		}

		/// <summary>
		/// The tip never takes the focus from the page being edited.
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Left and top of the element, in centimeters.
		/// </summary>
		public PointF ElementLocation
		{
			get
			{
				return m_elementLocation;
			}
			set
			{
				m_elementLocation = value;
				lblLeftValue.Text = CmToString(value.X);
				lblTopValue.Text = CmToString(value.Y);
			}
		}

		/// <summary>
		/// Width and height of the element, in centimeters.
		/// </summary>
		public SizeF ElementSize
		{
			get
			{
				return m_elementSize;
			}
			set
			{
				m_elementSize = value;
				lblWidthValue.Text = CmToString(value.Width);
				lblHeightValue.Text = CmToString(value.Height);
			}
		}

		/// <summary>
		/// Rotation of the element, in degrees.
		/// </summary>
		public int ElementRotate
		{
			get
			{
				return m_elementRotate;
			}
			set
			{
				m_elementRotate = value;
				lblRotateValue.Text = string.Format("{0}°", value);
			}
		}

		/// <summary>
		/// As the elements list shows lengths: inches with three decimals, centimeters with two,
		/// each followed by the unit's text.
		/// </summary>
		private string CmToString(double cm)
		{
			if (m_unit == UnitTypes.Inches)
			{
				return string.Format("{0:0.000} {1}", MeasureUnit.CmToInch(cm), ApplicationTexts.Global.Text(81));
			}
			return string.Format("{0:0.00} {1}", cm, ApplicationTexts.Global.Text(80));
		}
	}
}
