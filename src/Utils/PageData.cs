using System.Collections.Generic;
using System.Drawing;

using TelbeLia.Files;

namespace AlbumMaker.Utils
{
	/// <summary>
	/// One page being edited: its template, its sample image, its changed flags and its undo/redo
	/// history. An undo step is a copy of the template taken before a change; undoing puts the
	/// copy back and keeps the current template for redo.
	/// </summary>
	public class PageData
	{
		/// <summary>The page sample image (null until it is created).</summary>
		public Image m_image;
		/// <summary>The page differs from its .pck file.</summary>
		public bool m_changed;
		/// <summary>The page differs from its sample image file.</summary>
		public bool m_sampleFileChanged;

		protected TemplateFileSingle m_templateFileSingle;
		protected Stack<TemplateFileSingle> m_undo = new Stack<TemplateFileSingle>();
		protected Stack<TemplateFileSingle> m_redo = new Stack<TemplateFileSingle>();

		/// <summary>A page of the given template (null for a page whose template is not read).</summary>
		public PageData(TemplateFileSingle templateFileSingle)
			: this(templateFileSingle, null)
		{
		}

		/// <summary>A page of the given template and sample image.</summary>
		public PageData(TemplateFileSingle templateFileSingle, Image image)
		{
			m_templateFileSingle = templateFileSingle;
			m_image = image;
		}

		/// <summary>The page template.</summary>
		public TemplateFileSingle TemplateFileSingle
		{
			get
			{
				return m_templateFileSingle;
			}
			set
			{
				m_templateFileSingle = value;
			}
		}

		/// <summary>
		/// Records the template as it is now, before a change, and drops the redo history.
		/// </summary>
		public void AddUndo()
		{
			m_undo.Push(CopyOf(m_templateFileSingle));
			m_redo.Clear();
		}

		/// <summary>
		/// Puts back the template recorded by the last AddUndo; the current one goes to redo.
		/// Returns false when there is nothing to undo.
		/// </summary>
		public bool Undo()
		{
			if (m_undo.Count == 0)
			{
				return false;
			}
			m_redo.Push(m_templateFileSingle);
			m_templateFileSingle = m_undo.Pop();
			return true;
		}

		/// <summary>
		/// Puts back the template the last Undo replaced; the current one goes to undo. Returns
		/// false when there is nothing to redo.
		/// </summary>
		public bool Redo()
		{
			if (m_redo.Count == 0)
			{
				return false;
			}
			m_undo.Push(m_templateFileSingle);
			m_templateFileSingle = m_redo.Pop();
			return true;
		}

		/// <summary>True when an undo step is recorded.</summary>
		public bool CanUndo()
		{
			return m_undo.Count > 0;
		}

		/// <summary>True when an undone step can be redone.</summary>
		public bool CanRedo()
		{
			return m_redo.Count > 0;
		}

		/// <summary>Forgets the undo and redo history.</summary>
		public void ClearUndo()
		{
			m_undo.Clear();
			m_redo.Clear();
		}

		private static TemplateFileSingle CopyOf(TemplateFileSingle template)
		{
			TemplateFileSingle copy = null;
			if (template != null)
			{
				(copy = new TemplateFileSingle()).CopyWithElements(template);
			}
			return copy;
		}
	}
}
