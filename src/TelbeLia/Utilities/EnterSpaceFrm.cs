using System;
using System.Windows.Forms;
using TelbeLia.Objects;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Asks for the spacing to put between elements, in the unit the user works in.
	/// </summary>
	public partial class EnterSpaceFrm : Form
	{
		/// <summary>
		/// unit is the unit the value is entered in (and Space given in): inches get three
		/// decimals, other units two.
		/// </summary>
		public EnterSpaceFrm(UnitTypes unit)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);

			if (unit == UnitTypes.Inches)
			{
				numSpace.DecimalPlaces = 3;
				lblUnit.Text = ApplicationTexts.Global.Text(81);
			}
			else
			{
				lblUnit.Text = ApplicationTexts.Global.Text(80);
			}
		}

		/// <summary>
		/// The spacing entered, in the dialog's unit.
		/// </summary>
		public double Space
		{
			get
			{
				return (double)numSpace.Value;
			}
		}
	}
}
