using System.Collections.Generic;
using System.Windows.Forms;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// The captions of one dialog, by control name, or of one menu, by the position of each
	/// item ("2.0" is the first item under the third).
	/// </summary>
	public class GUITexts
	{
		private readonly Dictionary<string, string> m_texts = new Dictionary<string, string>();

		/// <summary>
		/// The captions by control name or menu position, in the order they were found.
		/// </summary>
		internal Dictionary<string, string> Texts
		{
			get { return m_texts; }
		}

		/// <summary>
		/// Takes the captions of form and of every named control on it. What the user types
		/// (text boxes, lists, number boxes) is not a caption and is left out.
		/// </summary>
		public void GetDialogTexts(Form form)
		{
			GetControlTexts(form);
		}

		/// <summary>
		/// Takes the captions of every item of menu and its submenus; separators are left out.
		/// </summary>
		public void GetMenuTexts(Menu menu)
		{
			GetMenuTexts(menu, string.Empty);
		}

		/// <summary>
		/// Puts the captions back on control and the controls on it, by name.
		/// </summary>
		internal void SetDialogTexts(Control control)
		{
			string text;
			if (!string.IsNullOrEmpty(control.Name) && m_texts.TryGetValue(control.Name, out text))
			{
				control.Text = text;
			}
			foreach (Control child in control.Controls)
			{
				SetDialogTexts(child);
			}
		}

		/// <summary>
		/// Puts the captions back on the items of menu whose position starts with prefix.
		/// </summary>
		internal void SetMenuTexts(Menu menu, string prefix)
		{
			for (int i = 0; i < menu.MenuItems.Count; i++)
			{
				string key = prefix + i;
				string text;
				if (m_texts.TryGetValue(key, out text))
				{
					menu.MenuItems[i].Text = text;
				}
				SetMenuTexts(menu.MenuItems[i], key + ".");
			}
		}

		private void GetControlTexts(Control control)
		{
			if (!string.IsNullOrEmpty(control.Name) && !string.IsNullOrEmpty(control.Text) &&
				!(control is TextBoxBase) && !(control is ListControl) && !(control is UpDownBase))
			{
				m_texts[control.Name] = control.Text;
			}
			foreach (Control child in control.Controls)
			{
				GetControlTexts(child);
			}
		}

		private void GetMenuTexts(Menu menu, string prefix)
		{
			for (int i = 0; i < menu.MenuItems.Count; i++)
			{
				string key = prefix + i;
				string text = menu.MenuItems[i].Text;
				if (!string.IsNullOrEmpty(text) && text != "-")
				{
					m_texts[key] = text;
				}
				GetMenuTexts(menu.MenuItems[i], key + ".");
			}
		}
	}
}
