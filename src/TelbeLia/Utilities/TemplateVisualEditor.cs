using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TelbeLia.Files;
using TelbeLia.Objects;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// The template editing surface. The album maker keeps one only for the unit lengths are
	/// shown in; its static helpers hit-test elements and change their stacking order. An
	/// element's place in the list is its stacking order (the last is on top), and Order always
	/// holds that place.
	/// </summary>
	public partial class TemplateVisualEditor : UserControl
	{
		/// <summary>
		/// Unit lengths are shown in.
		/// </summary>
		public UnitTypes m_unit = UnitTypes.Centimeters;

		/// <summary>
		/// albumMode is true when the editor works for the album maker (not the template maker).
		/// </summary>
		public TemplateVisualEditor(bool albumMode)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Whether the point (x, y), in page pixels, falls on element (its pixel rectangle turned by
		/// its rotation about its centre), allowing tolerance pixels around it.
		/// </summary>
		public static bool ElementUnderPoint(TmplFileElement element, int x, int y, int tolerance)
		{
			PointF[] point = new PointF[] { new PointF(x, y) };
			using (Matrix matrix = new Matrix())
			{
				matrix.RotateAt(-element.Rotate, new PointF(element.Left + element.Width / 2f, element.Top + element.Height / 2f));
				matrix.TransformPoints(point);
			}
			RectangleF bounds = new RectangleF(element.Left, element.Top, element.Width, element.Height);
			bounds.Inflate(tolerance, tolerance);
			return point[0].X >= bounds.Left && point[0].X <= bounds.Right
				&& point[0].Y >= bounds.Top && point[0].Y <= bounds.Bottom;
		}

		/// <summary>
		/// Indices of the read-only elements (strong or weak), in list order.
		/// </summary>
		public static int[] GetReadonlyElementIndices(IList elements)
		{
			List<int> indices = new List<int>();
			for (int i = 0; i < elements.Count; i++)
			{
				EditTypes editType = ((TmplFileElement)elements[i]).EditType;
				if (editType == EditTypes.StrongReadonly || editType == EditTypes.WeakReadonly)
				{
					indices.Add(i);
				}
			}
			return indices.ToArray();
		}

		/// <summary>
		/// Puts the elements at indices on top of all others, keeping their order among
		/// themselves. Indices out of the list are ignored.
		/// </summary>
		public static void SendToFront(IList elements, int[] indices)
		{
			foreach (TmplFileElement element in TakeOut(elements, indices))
			{
				elements.Add(element);
			}
			Renumber(elements);
		}

		/// <summary>
		/// Puts the elements at indices below all others, keeping their order among themselves.
		/// Indices out of the list are ignored.
		/// </summary>
		public static void SendToBack(IList elements, int[] indices)
		{
			List<TmplFileElement> moved = TakeOut(elements, indices);
			for (int i = 0; i < moved.Count; i++)
			{
				elements.Insert(i, moved[i]);
			}
			Renumber(elements);
		}

		/// <summary>
		/// Moves the element at index one place up. The top element, or an index out of the
		/// list, stays as it is.
		/// </summary>
		public static void MoveForward(IList elements, int index)
		{
			if (index >= 0 && index < elements.Count - 1)
			{
				Swap(elements, index, index + 1);
			}
		}

		/// <summary>
		/// Moves the element at index one place down. The bottom element, or an index out of the
		/// list, stays as it is.
		/// </summary>
		public static void MoveBackward(IList elements, int index)
		{
			if (index > 0 && index < elements.Count)
			{
				Swap(elements, index, index - 1);
			}
		}

		// Removes the elements at indices from elements and returns them in list order.
		private static List<TmplFileElement> TakeOut(IList elements, int[] indices)
		{
			List<TmplFileElement> moved = new List<TmplFileElement>();
			for (int i = 0; i < elements.Count; i++)
			{
				if (Array.IndexOf(indices, i) >= 0)
				{
					moved.Add((TmplFileElement)elements[i]);
				}
			}
			foreach (TmplFileElement element in moved)
			{
				elements.Remove(element);
			}
			return moved;
		}

		private static void Swap(IList elements, int first, int second)
		{
			object element = elements[first];
			elements[first] = elements[second];
			elements[second] = element;
			Renumber(elements);
		}

		private static void Renumber(IList elements)
		{
			for (int i = 0; i < elements.Count; i++)
			{
				((TmplFileElement)elements[i]).Order = i;
			}
		}
	}
}
