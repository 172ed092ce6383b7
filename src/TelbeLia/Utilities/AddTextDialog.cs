using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using TelbeLia.Database;
using TelbeLia.Files;
using TelbeLia.Objects;
using AlbumMaker.Utils;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Adds or edits a plain text element (m_textEl): its text, font, colours and alignment, and,
	/// when barcodes are enabled, whether it is a barcode and the barcode's type, width and
	/// rotation. The element is changed only when the user confirms.
	/// </summary>
	public partial class AddTextDialog : Form
	{
		// Line break of the stored text (a backslash and an n), shown as a real line break.
		private const string STORED_LINE_BREAK = @"\n";

		/// <summary>
		/// The element edited; set before the dialog is shown.
		/// </summary>
		public TxtInstance m_textEl;

		protected ArrayList m_fonts = new ArrayList();
		protected bool m_enableBarcode = false;
		protected bool m_allowEmptyText = false;
		protected Color m_foreColor;
		protected Color m_backColor;

		/// <summary>
		/// database, showDynamicText, showSegments, isAlbumEnvOnly and segmentName are the
		/// dynamic (data base) text options, which the album maker never offers (it passes null,
		/// false and empty).
		/// </summary>
		public AddTextDialog(DBDatabase database, bool showDynamicText, bool showSegments, bool isAlbumEnvOnly, string segmentName)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
		}

		/// <summary>
		/// Names of the fonts offered.
		/// </summary>
		public ArrayList Fonts
		{
			get
			{
				return m_fonts;
			}
			set
			{
				m_fonts = value ?? new ArrayList();
			}
		}

		/// <summary>
		/// The user may make the text a barcode (or a barcode a text).
		/// </summary>
		public bool EnableBarcode
		{
			get
			{
				return m_enableBarcode;
			}
			set
			{
				m_enableBarcode = value;
			}
		}

		/// <summary>
		/// OK is allowed with an empty text.
		/// </summary>
		public bool AllowEmptyText
		{
			get
			{
				return m_allowEmptyText;
			}
			set
			{
				m_allowEmptyText = value;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			txtText.Text = m_textEl.Text == null ? string.Empty : m_textEl.Text.Replace(STORED_LINE_BREAK, Environment.NewLine);

			Font font = m_textEl.Font ?? new Font("Arial", 12f);
			foreach (object name in m_fonts)
			{
				cmbFont.Items.Add(name);
			}
			if (!cmbFont.Items.Contains(font.Name))
			{
				cmbFont.Items.Add(font.Name);
			}
			cmbFont.SelectedItem = font.Name;
			numFontSize.Value = Math.Max(numFontSize.Minimum, Math.Min(numFontSize.Maximum, (decimal)font.SizeInPoints));
			chkBold.Checked = font.Bold;
			chkItalic.Checked = font.Italic;

			m_foreColor = m_textEl.ForeColor;
			m_backColor = m_textEl.BackColor;
			pnlForeColor.BackColor = m_foreColor;
			ShowBackColor();
			cmbAlign.SelectedIndex = (int)m_textEl.Alignment;

			chkBarcode.Enabled = m_enableBarcode;
			chkBarcode.Checked = m_enableBarcode && m_textEl.Barcode;
			foreach (object type in Enum.GetValues(m_textEl.BarcodeType.GetType()))
			{
				cmbBarcodeType.Items.Add(type);
			}
			cmbBarcodeType.SelectedItem = m_textEl.BarcodeType;
			chkAutoWidth.Checked = m_textEl.BarcodeAutoWidth;
			numZoom.Value = Math.Max(numZoom.Minimum, Math.Min(numZoom.Maximum, (decimal)m_textEl.BarcodeAutoWidthZoom));
			numRotate.Value = ((m_textEl.Rotate % 360) + 360) % 360;

			UpdateControls();
		}

		private void ShowBackColor()
		{
			pnlBackColor.BackColor = m_backColor.IsEmpty ? SystemColors.Control : m_backColor;
		}

		// Text fields for a text, barcode fields for a barcode; OK only with a text unless
		// empty texts are allowed.
		private void UpdateControls()
		{
			bool barcode = chkBarcode.Checked;
			cmbFont.Enabled = numFontSize.Enabled = chkBold.Enabled = chkItalic.Enabled = cmbAlign.Enabled = !barcode;
			grpBarcode.Enabled = barcode;
			numZoom.Enabled = barcode && chkAutoWidth.Checked;
			btnOk.Enabled = m_allowEmptyText || txtText.Text.Trim().Length > 0;
		}

		private void OnControlChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		private void btnForeColor_Click(object sender, EventArgs e)
		{
			if (GeneralUtils.SelectColor(ref m_foreColor))
			{
				pnlForeColor.BackColor = m_foreColor;
			}
		}

		private void btnBackColor_Click(object sender, EventArgs e)
		{
			if (GeneralUtils.SelectColor(ref m_backColor))
			{
				ShowBackColor();
			}
		}

		private void btnNoBackColor_Click(object sender, EventArgs e)
		{
			m_backColor = Color.Empty;
			ShowBackColor();
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			m_textEl.Text = txtText.Text.Replace(Environment.NewLine, STORED_LINE_BREAK).Replace("\n", STORED_LINE_BREAK);
			FontStyle style = (chkBold.Checked ? FontStyle.Bold : FontStyle.Regular) | (chkItalic.Checked ? FontStyle.Italic : FontStyle.Regular);
			m_textEl.Font = new Font(cmbFont.Text, (float)numFontSize.Value, style);
			m_textEl.ForeColor = m_foreColor;
			m_textEl.BackColor = m_backColor;
			m_textEl.Alignment = (TextAlignTypes)cmbAlign.SelectedIndex;
			m_textEl.Barcode = chkBarcode.Checked;
			if (chkBarcode.Checked)
			{
				if (cmbBarcodeType.SelectedItem != null)
				{
					m_textEl.BarcodeType = (BarcodeTypes)cmbBarcodeType.SelectedItem;
				}
				m_textEl.BarcodeAutoWidth = chkAutoWidth.Checked;
				m_textEl.BarcodeAutoWidthZoom = (double)numZoom.Value;
				m_textEl.Rotate = (int)numRotate.Value;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
