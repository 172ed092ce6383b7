using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TelbeLia.Files
{
	/// <summary>
	/// A page template: its size in real units, its edit type, its background and its elements,
	/// and the rules that split its background into items.
	/// </summary>
	public class TemplateFile
	{
		/// <summary>Called for a background item that SetMultipleBackgrond added.</summary>
		public delegate void OnAddItemDelegate(TemplateFile templateFile, BgFileElement.MultipleBgItem item);

		/// <summary>Called for a background item whose share SetMultipleBackgrond changed.</summary>
		public delegate void OnItemChangedDelegate(TemplateFile templateFile, BgFileElement.MultipleBgItem item);

		/// <summary>Called for a background item that SetMultipleBackgrond removed.</summary>
		public delegate void OnRemoveItemDelegate(TemplateFile templateFile, BgFileElement.MultipleBgItem item);

		protected double m_sizeX = 0;
		protected double m_sizeY = 0;
		protected EditTypes m_editType = EditTypes.Editable;
		protected BgFileElement m_bgElement = new BgFileElement();
		protected ArrayList m_elements = new ArrayList();

		/// <summary>Page width in real units.</summary>
		public double SizeX
		{
			get { return m_sizeX; }
			set { m_sizeX = value; }
		}

		/// <summary>Page height in real units.</summary>
		public double SizeY
		{
			get { return m_sizeY; }
			set { m_sizeY = value; }
		}

		/// <summary>What the user may do with the page.</summary>
		public EditTypes EditType
		{
			get { return m_editType; }
			set { m_editType = value; }
		}

		/// <summary>The page background.</summary>
		public BgFileElement BgElement
		{
			get { return m_bgElement; }
			set { m_bgElement = value; }
		}

		/// <summary>The page elements (TmplFileElement).</summary>
		[XmlArrayItem(typeof(PicInstance))]
		[XmlArrayItem(typeof(TxtInstance))]
		[XmlArrayItem(typeof(RTFTextInstance))]
		[XmlArrayItem(typeof(HtmlTextInstance))]
		[XmlArrayItem(typeof(BmpInstance))]
		[XmlArrayItem(typeof(StampInstance))]
		[XmlArrayItem(typeof(BarcodeInstance))]
		public ArrayList Elements
		{
			get { return m_elements; }
		}

		/// <summary>The shares of the page background items, in page order.</summary>
		public static double[] GetScheme(TemplateFile templateFile)
		{
			List<double> scheme = new List<double>();
			foreach (BgFileElement.MultipleBgItem item in templateFile.BgElement.Items)
			{
				scheme.Add(item.RelativeWidth);
			}
			return scheme.ToArray();
		}

		/// <summary>count equal shares (e.g. 2 gives 0.5, 0.5).</summary>
		public static double[] GetFlatScheme(int count)
		{
			double[] scheme = new double[Math.Max(count, 0)];
			for (int i = 0; i < scheme.Length; i++)
			{
				scheme[i] = 1.0 / count;
			}
			return scheme;
		}

		/// <summary>Splits the page background into count equal items (see the scheme overload).</summary>
		public static bool SetMultipleBackgrond(TemplateFile templateFile, int count,
			OnAddItemDelegate onAddItem = null, OnRemoveItemDelegate onRemoveItem = null)
		{
			return SetMultipleBackgrond(templateFile, GetFlatScheme(count), onAddItem, onRemoveItem);
		}

		/// <summary>
		/// Splits the page background into one item for each value of scheme, each taking its
		/// value's part of the sum of scheme. Items beyond the scheme are removed from the end;
		/// missing items are added at the end as copies of the last item (white when there is
		/// none). The delegates are then called for each removed, added and resized item. A
		/// single colour background is first made an item background. False, with nothing
		/// changed, when scheme is empty or holds a value that is not above 0.
		/// </summary>
		public static bool SetMultipleBackgrond(TemplateFile templateFile, double[] scheme,
			OnAddItemDelegate onAddItem = null, OnRemoveItemDelegate onRemoveItem = null,
			OnItemChangedDelegate onItemChanged = null)
		{
			if (scheme == null || scheme.Length == 0 || Array.Exists(scheme, delegate(double share) { return !(share > 0); }))
			{
				return false;
			}
			VerifyTemplateBackgrond(templateFile);

			double sum = 0;
			foreach (double share in scheme)
			{
				sum += share;
			}
			List<BgFileElement.MultipleBgItem> items = templateFile.BgElement.Items;
			List<BgFileElement.MultipleBgItem> removed = new List<BgFileElement.MultipleBgItem>();
			List<BgFileElement.MultipleBgItem> added = new List<BgFileElement.MultipleBgItem>();
			List<BgFileElement.MultipleBgItem> changed = new List<BgFileElement.MultipleBgItem>();

			while (items.Count > scheme.Length)
			{
				removed.Add(items[items.Count - 1]);
				items.RemoveAt(items.Count - 1);
			}
			for (int i = 0; i < scheme.Length; i++)
			{
				double share = scheme[i] / sum;
				if (i < items.Count)
				{
					if (items[i].RelativeWidth != share)
					{
						items[i].RelativeWidth = share;
						changed.Add(items[i]);
					}
				}
				else
				{
					BgFileElement.MultipleBgItem item = new BgFileElement.MultipleBgItem();
					if (items.Count > 0)
					{
						item.Copy(items[items.Count - 1]);
					}
					item.RelativeWidth = share;
					items.Add(item);
					added.Add(item);
				}
			}
			templateFile.BgElement.Type = BgFileElement.BgType.BgType_MultipleImages;

			foreach (BgFileElement.MultipleBgItem item in removed)
			{
				if (onRemoveItem != null)
				{
					onRemoveItem(templateFile, item);
				}
			}
			foreach (BgFileElement.MultipleBgItem item in added)
			{
				if (onAddItem != null)
				{
					onAddItem(templateFile, item);
				}
			}
			foreach (BgFileElement.MultipleBgItem item in changed)
			{
				if (onItemChanged != null)
				{
					onItemChanged(templateFile, item);
				}
			}
			return true;
		}

		/// <summary>
		/// Makes the page background an item background: a single colour background becomes one
		/// item of its colour and picture, an item background without items gets one white item,
		/// and shares that are not above 0 or do not add up to 1 are made equal or scaled to 1.
		/// False only for a template without one.
		/// </summary>
		public static bool VerifyTemplateBackgrond(TemplateFile templateFile)
		{
			if (templateFile == null)
			{
				return false;
			}
			if (templateFile.BgElement == null)
			{
				templateFile.BgElement = new BgFileElement();
			}
			BgFileElement bg = templateFile.BgElement;
			if (bg.Type != BgFileElement.BgType.BgType_MultipleImages)
			{
				BgFileElement.MultipleBgItem item = new BgFileElement.MultipleBgItem();
				item.BackColor = bg.BackColor;
				if (bg.Type == BgFileElement.BgType.BgType_SingleColorWithImage && !string.IsNullOrEmpty(bg.BgPicture))
				{
					PicInstance picture = new PicInstance();
					picture.FileName = bg.BgPicture;
					picture.Opacity = bg.Opacity;
					item.Template = picture;
				}
				bg.Items.Clear();
				bg.Items.Add(item);
				bg.BgPicture = string.Empty;
				bg.Type = BgFileElement.BgType.BgType_MultipleImages;
			}
			if (bg.Items.Count == 0)
			{
				bg.Items.Add(new BgFileElement.MultipleBgItem());
			}

			double sum = 0;
			bool positive = true;
			foreach (BgFileElement.MultipleBgItem item in bg.Items)
			{
				sum += item.RelativeWidth;
				positive &= item.RelativeWidth > 0;
			}
			if (!positive)
			{
				foreach (BgFileElement.MultipleBgItem item in bg.Items)
				{
					item.RelativeWidth = 1.0 / bg.Items.Count;
				}
			}
			else if (Math.Abs(sum - 1) > 0.0001)
			{
				foreach (BgFileElement.MultipleBgItem item in bg.Items)
				{
					item.RelativeWidth /= sum;
				}
			}
			return true;
		}
	}
}
