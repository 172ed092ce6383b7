using System;
using System.Drawing;
using System.Windows.Forms;
using TelbeLia.Database;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Edits a formatted (RTF) text block: font, colour and alignment of the selection, and
	/// whether the font size follows the element's size. Preview hands the text to the page while
	/// the dialog stays open.
	/// </summary>
	public partial class TextFormatDlgEx : Form
	{
		private static bool m_useSingletonEditing = false;
		private static TextFormatDlgEx m_singleton = null;

		protected DBDatabase m_database;
		protected bool m_showDynamicText;
		protected bool m_isAlbumEnvOnly;
		protected string m_segmentName = string.Empty;

		/// <summary>
		/// Raised when the user asks to see the text on the page.
		/// </summary>
		public event EventHandler Preview;

		/// <summary>
		/// Dialogs are made by CreateDialog.
		/// </summary>
		protected TextFormatDlgEx()
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
		}

		/// <summary>
		/// When set, CreateDialog hands out one shared dialog instead of a new one each time.
		/// </summary>
		public static bool UseSingletonEditing
		{
			get
			{
				return m_useSingletonEditing;
			}
			set
			{
				m_useSingletonEditing = value;
			}
		}

		/// <summary>
		/// A dialog with an empty text block: the shared one (emptied) when UseSingletonEditing
		/// is set, else a new one.
		/// </summary>
		public static TextFormatDlgEx CreateDialog()
		{
			if (!m_useSingletonEditing)
			{
				return new TextFormatDlgEx();
			}
			if (m_singleton == null || m_singleton.IsDisposed)
			{
				m_singleton = new TextFormatDlgEx();
			}
			m_singleton.rtbText.Clear();
			m_singleton.chkAutoFontSize.Checked = false;
			return m_singleton;
		}

		/// <summary>
		/// The lab database the text may draw on.
		/// </summary>
		public DBDatabase Database
		{
			get
			{
				return m_database;
			}
			set
			{
				m_database = value;
			}
		}

		/// <summary>
		/// Whether texts filled in from the order (dynamic texts) are offered.
		/// </summary>
		public bool ShowDynamicText
		{
			get
			{
				return m_showDynamicText;
			}
			set
			{
				m_showDynamicText = value;
			}
		}

		/// <summary>
		/// The text is edited for an album (not for a template).
		/// </summary>
		public bool IsAlbumEnvOnly
		{
			get
			{
				return m_isAlbumEnvOnly;
			}
			set
			{
				m_isAlbumEnvOnly = value;
			}
		}

		/// <summary>
		/// Name of the text segment edited; empty for a free text.
		/// </summary>
		public string SegmentName
		{
			get
			{
				return m_segmentName;
			}
			set
			{
				m_segmentName = value;
			}
		}

		/// <summary>
		/// The font size follows the size of the element.
		/// </summary>
		public bool AutoFontSize
		{
			get
			{
				return chkAutoFontSize.Checked;
			}
			set
			{
				chkAutoFontSize.Checked = value;
			}
		}

		/// <summary>
		/// The text block as RTF.
		/// </summary>
		public string RTFTextBlock_CPP
		{
			get
			{
				return rtbText.Rtf;
			}
			set
			{
				rtbText.Rtf = value;
			}
		}

		/// <summary>
		/// The text block as plain text.
		/// </summary>
		public string TextBlock
		{
			get
			{
				return rtbText.Text;
			}
		}

		/// <summary>
		/// Size in screen pixels the text takes, drawn in the font of its start (at least one
		/// line high and one character wide).
		/// </summary>
		public Size TextAreaPixelSize
		{
			get
			{
				int start = rtbText.SelectionStart;
				int length = rtbText.SelectionLength;
				rtbText.Select(0, 0);
				Font font = rtbText.SelectionFont ?? rtbText.Font;
				rtbText.Select(start, length);
				string text = rtbText.Text.Length > 0 ? rtbText.Text : " ";
				return TextRenderer.MeasureText(text, font);
			}
		}

		/// <summary>
		/// Replaces the text block by text in font and foreColor (on backColor unless it is
		/// empty), aligned by alignment.
		/// </summary>
		public void SetText(string text, Font font, Color foreColor, Color backColor, HorizontalAlignment alignment)
		{
			rtbText.Clear();
			rtbText.SelectionFont = font;
			rtbText.SelectionColor = foreColor;
			if (!backColor.IsEmpty)
			{
				rtbText.SelectionBackColor = backColor;
			}
			rtbText.SelectionAlignment = alignment;
			rtbText.SelectedText = text;
		}

		private void btnFont_Click(object sender, EventArgs e)
		{
			using (FontDialog dialog = new FontDialog())
			{
				dialog.Font = rtbText.SelectionFont ?? rtbText.Font;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					rtbText.SelectionFont = dialog.Font;
				}
			}
		}

		private void btnColor_Click(object sender, EventArgs e)
		{
			Color color = rtbText.SelectionColor;
			if (AlbumMaker.Utils.GeneralUtils.SelectColor(ref color))
			{
				rtbText.SelectionColor = color;
			}
		}

		private void btnAlignLeft_Click(object sender, EventArgs e)
		{
			rtbText.SelectionAlignment = HorizontalAlignment.Left;
		}

		private void btnAlignCenter_Click(object sender, EventArgs e)
		{
			rtbText.SelectionAlignment = HorizontalAlignment.Center;
		}

		private void btnAlignRight_Click(object sender, EventArgs e)
		{
			rtbText.SelectionAlignment = HorizontalAlignment.Right;
		}

		private void btnPreview_Click(object sender, EventArgs e)
		{
			if (Preview != null)
			{
				Preview(this, EventArgs.Empty);
			}
		}
	}
}
