using System;
using System.Drawing;

namespace TelbeLia.Objects
{
	/// <summary>
	/// A skinned button: one picture for each state. A state the skin does not supply is null.
	/// </summary>
	public class CustomUIElementButton : CustomUIElement
	{
		protected Image m_normalPic = null;
		protected Image m_higlightPic = null;
		protected Image m_disabledPic = null;
		protected Image m_downPic = null;

		/// <summary>
		/// Picture of the button at rest.
		/// </summary>
		public Image NormalPic
		{
			get { return m_normalPic; }
			set { m_normalPic = value; }
		}
		/// <summary>
		/// Picture of the button under the mouse.
		/// </summary>
		public Image HiglightPic
		{
			get { return m_higlightPic; }
			set { m_higlightPic = value; }
		}
		/// <summary>
		/// Picture of the disabled button.
		/// </summary>
		public Image DisabledPic
		{
			get { return m_disabledPic; }
			set { m_disabledPic = value; }
		}
		/// <summary>
		/// Picture of the pushed button.
		/// </summary>
		public Image DownPic
		{
			get { return m_downPic; }
			set { m_downPic = value; }
		}
	}
}
