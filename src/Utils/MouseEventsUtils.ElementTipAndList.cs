/*
 * Holds the mouse-editing helpers for page template elements: drag and control-mode enums, shared
 * static drawing resources, and strategies that align or space elements. It also manages a
 * floating tip that previews the move, resize or rotation of the single selected element, and a
 * separate element list window. The strategies implement IElementAction: a caller orders the
 * elements with Sort, then positions each against a pattern element with ApplyByPattern. Each
 * strategy writes the real coordinate and its pixel equivalent via GetPixelSize. The tip and list
 * code share m_helper, m_elementsListFrm, m_selectedElements and m_commonData. Every list wrapper
 * checks that the window exists before forwarding and routes exceptions to
 * GeneralUtils.OnException.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using TelbeLia.Files;
using TelbeLia.Utilities;

using AlbumMaker.Utils;

namespace AlbumMaker.Utils
{
	public partial class MouseEventsUtils
	{
		// Mouse control params
		public enum ControlMode{Select, Move, Resize, Rotate, Add};

		/// <summary>
		/// Template is pinned to 3, so the following members continue from it: Frames is 4, Effects
		/// 5 and so on up to Clipart at 11. No member has the value 2.
		/// </summary>
		public enum DragType{None, ImageList, Template = 3, Frames, Effects, Masks, BG, AddElement, PicBox, ExternalCover, Clipart};

		// Default colors and props
		private static Font m_textCursorfont = new Font ("Arial", 10, FontStyle.Bold);
		private static Color m_textCursorForeColor = System.Drawing.Color.FromArgb (67,67,67);
		/// <summary>
		/// Alpha 200 makes this white background partly transparent, so the page shows through
		/// behind the cursor text.
		/// </summary>
		private static Color m_textCursorBGColor = System.Drawing.Color.FromArgb (200, 255, 255, 255);
		private static Color m_textCursorBorderColor = System.Drawing.Color.FromArgb (125,179,204);

		private static Brush brush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Percent10, System.Drawing.Color.DimGray, System.Drawing.Color.WhiteSmoke);

		/// <summary>
		/// Gray at alpha 127, roughly half transparent.
		/// </summary>
		private static Brush m_fillBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(127, 127, 127, 127));
		private static System.Drawing.Pen m_toleranceRectanglePen = null;
		private static Pen m_pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(43, 126, 148), 2.0F);
		/// <summary>
		/// Reuses m_pen's colour, which works only because m_pen is initialised first. Static
		/// initialisers in a file run in textual order, so moving this line above m_pen would throw
		/// a NullReferenceException.
		/// </summary>
		private static Brush m_textBrush = new System.Drawing.SolidBrush(m_pen.Color);
		private static Brush m_textBackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(200, 255, 255, 255));
		private static Font m_font = new Font ("Arial", 20, FontStyle.Bold);

		/// <summary>
		/// None takes value 0 here, so each named handle is one higher than the member of the same
		/// name in ResiazePoint. For example, TopLeft is 1 here and 0 there, so converting between
		/// the two by cast is off by one.
		/// </summary>
		protected enum ResizeHandle{None, TopLeft, Top, TopRight, Right, BottomRight, Bottom, BottomLeft, Left, Rotate};
		protected enum ResiazePoint {TopLeft, Top, TopRight, Right, BottomRight, Bottom, BottomLeft, Left, Rotate};

		protected delegate bool ElementActionDelegate (TmplFileElement element);

		protected delegate bool AllowAccess (TmplFileElement element);

		/// <summary>
		/// Sort puts the list into the order in which elements will be placed. ApplyByPattern moves
		/// one element relative to the pattern and keeps its real and pixel coordinates in step.
		/// </summary>
		protected interface IElementAction
		{
			void Sort (System.Collections.Generic.List<TmplFileElement> elements);
			void ApplyByPattern (TmplFileElement element, TmplFileElement pattern);
		}

		protected class MakeVerticalSpacing : IElementAction
		{
			private double m_space = 0;
			private CommonData m_commonData;

			public MakeVerticalSpacing(CommonData commonData, double space)
			{
				m_commonData = commonData;
				m_space = space;
			}

			/// <summary>
			/// Orders by TopReal so each element can be stacked below the one before it.
			/// </summary>
			void IElementAction.Sort (System.Collections.Generic.List<TmplFileElement> elements)
			{
				elements.Sort (
					delegate (TmplFileElement a, TmplFileElement b) {
						return a.TopReal.CompareTo (b.TopReal);
					}
			    );
			}

			void IElementAction.ApplyByPattern (TmplFileElement element, TmplFileElement pattern)
			{
				// Places the element a fixed gap below the pattern. With pattern TopReal 10,
				// HeightReal 30 and space 5, the element's TopReal becomes 45.
				element.TopReal = pattern.TopReal + pattern.HeightReal + m_space;
				// Converts TopReal to the pixel Top using the displayed page's client height and
				// the template's SizeY, so the on-screen position matches the new real value.
				element.Top = GetPixelSize (m_commonData.MainForm.picDisplayedPage1.ClientSize.Height, m_commonData.PageTemplate1.SizeY, element.TopReal);
			}
		}

		protected class MakeHorizontalSpacing : IElementAction
		{
			private double m_space = 0;
			private CommonData m_commonData;

			public MakeHorizontalSpacing(CommonData commonData, double space)
			{
				m_commonData = commonData;
				m_space = space;
			}

			void IElementAction.Sort (System.Collections.Generic.List<TmplFileElement> elements)
			{
				elements.Sort (
					delegate (TmplFileElement a, TmplFileElement b) {
						return a.LeftReal.CompareTo (b.LeftReal);
					}
				);
			}

			void IElementAction.ApplyByPattern (TmplFileElement element, TmplFileElement pattern)
			{
				// Same as the vertical case on the X axis. With pattern LeftReal 10, WidthReal 100
				// and space 5, the element's LeftReal becomes 115.
				element.LeftReal = pattern.LeftReal + pattern.WidthReal + m_space;
				element.Left = GetPixelSize (m_commonData.MainForm.picDisplayedPage1.ClientSize.Width, m_commonData.PageTemplate1.SizeX, element.LeftReal);
			}
		}

		protected class AlignLeftsAction : IElementAction
		{
			CommonData m_commonData;

			public AlignLeftsAction(CommonData commonData)
			{
				m_commonData = commonData;
			}

			/// <summary>
			/// No ordering is needed: each element is aligned to the pattern alone, so list order
			/// does not change the result.
			/// </summary>
			void IElementAction.Sort (System.Collections.Generic.List<TmplFileElement> elements){}
			void IElementAction.ApplyByPattern (TmplFileElement element, TmplFileElement pattern)
			{
				element.LeftReal = pattern.LeftReal;
				element.Left = GetPixelSize (m_commonData.MainForm.picDisplayedPage1.ClientSize.Width, m_commonData.PageTemplate1.SizeX, element.LeftReal);
			}
		}

		protected class AlignCentersAction : IElementAction
		{
			CommonData m_commonData;

			public AlignCentersAction(CommonData commonData)
			{
				m_commonData = commonData;
			}

			void IElementAction.Sort (System.Collections.Generic.List<TmplFileElement> elements){}
			void IElementAction.ApplyByPattern (TmplFileElement element, TmplFileElement pattern)
			{
				// Matches horizontal centres. With pattern LeftReal 10 and WidthReal 100, and
				// element WidthReal 40, the result is 10 + 50 - 20 = 40.
				element.LeftReal = pattern.LeftReal + pattern.WidthReal / 2 - element.WidthReal / 2;
				element.Left = GetPixelSize (m_commonData.MainForm.picDisplayedPage1.ClientSize.Width, m_commonData.PageTemplate1.SizeX, element.LeftReal);
			}
		}

		protected class AlignRightsAction : IElementAction
		{
			CommonData m_commonData;

			public AlignRightsAction(CommonData commonData)
			{
				m_commonData = commonData;
			}

			void IElementAction.Sort (System.Collections.Generic.List<TmplFileElement> elements){}
			void IElementAction.ApplyByPattern (TmplFileElement element, TmplFileElement pattern)
			{
				// Matches right edges. With the same numbers, 10 + 100 - 40 = 70.
				element.LeftReal = pattern.LeftReal + pattern.WidthReal - element.WidthReal;
				element.Left = GetPixelSize (m_commonData.MainForm.picDisplayedPage1.ClientSize.Width, m_commonData.PageTemplate1.SizeX, element.LeftReal);
			}
		}

		protected class AlignTopsAction : IElementAction
		{
			CommonData m_commonData;

			public AlignTopsAction(CommonData commonData)
			{
				m_commonData = commonData;
			}

			void IElementAction.Sort (System.Collections.Generic.List<TmplFileElement> elements){}
			void IElementAction.ApplyByPattern (TmplFileElement element, TmplFileElement pattern)
			{
				element.TopReal = pattern.TopReal;
				element.Top = GetPixelSize (m_commonData.MainForm.picDisplayedPage1.ClientSize.Height, m_commonData.PageTemplate1.SizeY, element.TopReal);
			}
		}

		protected class AlignMiddlesAction : IElementAction
		{
			CommonData m_commonData;

			public AlignMiddlesAction(CommonData commonData)
			{
				m_commonData = commonData;
			}

			void IElementAction.Sort (System.Collections.Generic.List<TmplFileElement> elements){}
			void IElementAction.ApplyByPattern (TmplFileElement element, TmplFileElement pattern)
			{
				// Matches vertical centres in the same way as AlignCentersAction, using TopReal
				// and HeightReal.
				element.TopReal = pattern.TopReal + pattern.HeightReal / 2 - element.HeightReal / 2;
				element.Top = GetPixelSize (m_commonData.MainForm.picDisplayedPage1.ClientSize.Height, m_commonData.PageTemplate1.SizeY, element.TopReal);
			}
		}

		protected class AlignBottomsAction : IElementAction
		{
			CommonData m_commonData;

			public AlignBottomsAction(CommonData commonData)
			{
				m_commonData = commonData;
			}

			void IElementAction.Sort (System.Collections.Generic.List<TmplFileElement> elements){}
			void IElementAction.ApplyByPattern (TmplFileElement element, TmplFileElement pattern)
			{
				// Matches bottom edges: pattern bottom minus the element's own height.
				element.TopReal = pattern.TopReal + pattern.HeightReal - element.HeightReal;
				element.Top = GetPixelSize (m_commonData.MainForm.picDisplayedPage1.ClientSize.Height, m_commonData.PageTemplate1.SizeY, element.TopReal);
			}
		}

		#region Element tip handling

		private void ElementTipHide ()
		{
			// Guarded, so repeated calls are harmless. The main form is refreshed to repaint the
			// area the tip covered.
			if (m_helper != null)
			{
				m_helper.Hide();
				m_helper.Dispose();
				m_helper = null;
				m_commonData.MainForm.Refresh();
			}
		}

		private void ElementTipUpdateRotate (TmplFileElement element, int incRotate)
		{
			// Dereferences m_helper without a check, so it must only run while the tip exists.
			m_helper.ElementRotate = this.CalculateRotate (element, incRotate);
		}

		private void ElementTipUpdateLocation (TmplFileElement element, 
											   int incCx, int incCy,
											   bool snapToGrid, System.Drawing.SizeF gridSize, System.Drawing.SizeF gridOffset)
		{
			// Works on a clone so the preview computes where a move would land, grid snapping
			// included, without moving the real element.
			TmplFileElement tmp_Element = element.Clone ();

			MoveElement (tmp_Element, incCx, incCy, snapToGrid, gridSize, gridOffset);
			m_helper.ElementLocation = new PointF ((float) tmp_Element.LeftReal, (float) tmp_Element.TopReal);
		}

		// Helper tip
		private delegate void ElementTipUpdateDelegate (TmplFileElement element);

		private void ElementTipUpdateSize(TmplFileElement element, 
										  int incCx, int incCy, 
										  ResizeHandle resizeHandle, 
										  bool keepProp)
		{
			TmplFileElement tmp_Element = element.Clone ();

			// Snapping here comes from the main form's grid settings, not from parameters, and no
			// grid offset is passed.
			ResizeElement (resizeHandle, tmp_Element, incCx, incCy, keepProp, m_commonData.MainForm.Grid.Snap, m_commonData.MainForm.Grid.Size);
			m_helper.ElementLocation = new PointF ((float) tmp_Element.LeftReal, (float) tmp_Element.TopReal);
			m_helper.ElementSize = new System.Drawing.SizeF ((float) tmp_Element.WidthReal, (float) tmp_Element.HeightReal);
		}

		private void ElementTipShow (ElementTipUpdateDelegate helperUpdateDelegate)
		{
			// The tip appears only when the option is on and exactly one element is selected. It
			// is also skipped for elements that forbid editing or are in image-mask editing.
			if (m_commonData.MainForm.MainForm_MoveTip_Show
				&& m_selectedElements.Count == 1)
			{
				TmplFileElement element = (TmplFileElement) m_selectedElements[0];

				if (element.EditType != EditTypes.EditNotAllowed
					&& element.EditType != EditTypes.ImageMaskEdit)
				{
					// An existing tip is updated through the delegate; otherwise the element
					// overload creates a new one.
					if (ElementTipIsVisible ())
					{
						helperUpdateDelegate (element);
					}
					else
					{
						ElementTipShow (element);
					}
				}
			}
		}

		private delegate void MoveElementDelegate (TemplateFileSingle templateFile, TmplFileElement element);

		# endregion

		#region Elements List Frm

		public void ElementsListShow ()
		{
			try
			{
				// A new window is created when none exists, or when the previous one is being
				// disposed or not created, for example after it was closed. ElementSelected is
				// subscribed only on a new window, so the handler is never attached twice.
				if ((m_elementsListFrm == null) 
					|| (m_elementsListFrm.Disposing) 
					|| (!m_elementsListFrm.Created))
				{
					m_elementsListFrm = new TelbeLia.Utilities.ElementsListFrm(m_commonData.ConfigData.Unit);
					m_elementsListFrm.ShowInTaskbar = false;
					m_elementsListFrm.BackColor = m_commonData.MainForm.BackColor;
					m_elementsListFrm.ForeColor = m_commonData.MainForm.ForeColor;
					m_elementsListFrm.ElementSelected += new TelbeLia.Utilities.ElementsListFrm.ElementSelectedHandler (m_elementsListFrm_ElementSelected);
				}

				if (!m_elementsListFrm.Visible)
				{
					// Shown with the main form as owner, so it stays above it.
					m_elementsListFrm.Show (m_commonData.MainForm);
				}
			}
			catch (Exception ex)
			{
				GeneralUtils.OnException (ex);
			}
		}
		
		private void m_elementsListFrm_ElementSelected(object sender, TelbeLia.Utilities.ElementsListFrm.ElementSelectedEventArgs eventArgs)
		{
			// Replaces the whole selection with the list's choice. Non-lab users cannot select
			// elements that forbid editing; those are silently dropped.
			m_selectedElements.Clear();

			foreach (TmplFileElement element in eventArgs.SelectedElements)
			{
				if (m_commonData.IsLabUser || (element.EditType != EditTypes.EditNotAllowed))
				{
					m_selectedElements.Add (element);
				}
			}

			// Repaints the page so the new selection outline is drawn.
			m_commonData.MainForm.picDisplayedPage1.Refresh ();
		}			

		public void ElementsListUpdate (ArrayList elements, ArrayList selectedElements)
		{
			try
			{
				// Does nothing unless the window is already created; it never opens the list.
				if ((m_elementsListFrm != null)
					&& !m_elementsListFrm.Disposing 
					&& m_elementsListFrm.Created)
				{
					m_elementsListFrm.DisplayElements (elements, selectedElements);
				}
			}
			catch (Exception ex)
			{
				GeneralUtils.OnException (ex);
			}
		}

		public void ElementsListDisplay (ArrayList elements, ArrayList selectedElements)
		{
			// Opens the window if needed, then fills it.
			this.ElementsListShow ();
			this.ElementsListUpdate (elements, selectedElements);
		}

		public void ElementsListDisplay ()
		{
			if (m_commonData != null)
			{
				if (m_commonData.PageTemplate1 != null)
				{
					this.ElementsListDisplay (m_commonData.PageTemplate1.Elements, m_selectedElements);
				}
				else
				{
					// With no page template loaded, the list is still opened, but with null
					// collections.
					this.ElementsListDisplay (null, null);
				}
			}
		}

		public void ElementsListUpdate ()
		{
			if (m_commonData != null)
			{
				if (m_commonData.PageTemplate1 != null)
				{
					this.ElementsListUpdate (m_commonData.PageTemplate1.Elements, m_selectedElements);
				}
				else
				{
					// With no template, this branch calls ElementsListDisplay, so unlike the
					// branch above it opens the list window.
					this.ElementsListDisplay (null, null);
				}
			}
		}

		public void ElementsListHide()
		{
			try
			{
				// Unlike the other wrappers, this does not require the window to be created before
				// hiding it.
				if ((m_elementsListFrm != null) && !m_elementsListFrm.Disposing)
				{
					m_elementsListFrm.Hide ();
				}
			}
			catch (Exception ex)
			{
				GeneralUtils.OnException (ex);
			}
		}

		public bool ElementsListIsVisible()
		{
			// Stays false when the window is absent, not created, or when reading Visible throws.
			bool result = false;

			try
			{
				if ((m_elementsListFrm != null)
					&& !m_elementsListFrm.Disposing 
					&& m_elementsListFrm.Created)
				{
					result = m_elementsListFrm.Visible;
				}
			}
			catch (Exception ex)
			{
				GeneralUtils.OnException (ex);
			}

			return result;
		}

		public void ElementsListUpdateElements(ArrayList elements, ArrayList selectedElements)
		{
			try
			{
				if ((m_elementsListFrm != null) && !m_elementsListFrm.Disposing && m_elementsListFrm.Created)
				{
					m_elementsListFrm.UpdateElements (elements, selectedElements);
				}
			}
			catch (Exception ex)
			{
				GeneralUtils.OnException (ex);
			}
		}

		public void ElementsListUpdateElementsSelection(ArrayList elements, ArrayList selectedElements)
		{
			try
			{
				if ((m_elementsListFrm != null) && !m_elementsListFrm.Disposing && m_elementsListFrm.Created)
				{
					m_elementsListFrm.UpdateElementsSelection (elements, selectedElements);
				}
			}
			catch (Exception ex)
			{
				GeneralUtils.OnException (ex);
			}
		}

		public void ElementsListSetElements(ArrayList elements, ArrayList selectedElements)
		{
			try
			{
				if ((m_elementsListFrm != null) && !m_elementsListFrm.Disposing)
				{
					if (m_elementsListFrm.Created)
					{
					}
				}
			}
			catch (Exception ex)
			{
				GeneralUtils.OnException (ex);
			}
		}

		public void ElementsListRemoveElements (TmplFileElement element)
		{
			try
			{
				if ((m_elementsListFrm != null)
					&& !m_elementsListFrm.Disposing 
					&& m_elementsListFrm.Created)
				{
					// Each remaining wrapper forwards to the window of the same name only while it
					// exists and is created, and reports exceptions instead of throwing them.
					m_elementsListFrm.RemoveElement (element);
				}
			}
			catch (Exception ex)
			{
				GeneralUtils.OnException (ex);
			}
		}

		public void ElementsListRemoveElements (ArrayList elements)
		{
			try
			{
				if ((m_elementsListFrm != null)
					&& !m_elementsListFrm.Disposing 
					&& m_elementsListFrm.Created)
				{
					m_elementsListFrm.RemoveElements (elements);
				}
			}
			catch (Exception ex)
			{
				GeneralUtils.OnException (ex);
			}
		}

		public void ElementsListAddElements (ArrayList elements, ArrayList selectedElements)
		{
			try
			{
				if ((m_elementsListFrm != null)
					&& !m_elementsListFrm.Disposing 
					&& m_elementsListFrm.Created)
				{
					m_elementsListFrm.AddElements (elements, selectedElements);
				}
			}
			catch (Exception ex)
			{
				GeneralUtils.OnException (ex);
			}
		}

		public void ElementsListAddElement (TmplFileElement element, ArrayList selectedElements)
		{
			try
			{
				if ((m_elementsListFrm != null)
					&& !m_elementsListFrm.Disposing 
					&& m_elementsListFrm.Created)
				{
					m_elementsListFrm.AddElement (element, selectedElements);
				}
			}
			catch (Exception ex)
			{
				GeneralUtils.OnException (ex);
			}
		}
		#endregion
	}
}
