using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using AlbumMaker.Utils;

namespace TelbeLia.Controls
{
	/// <summary>
	/// A grid of thumbnails with labels: pictures, album pages, layouts, frames, masks, effects,
	/// backgrounds and clipart. Items are addressed by index. Pictures given by path are loaded in
	/// the background by the loading engine; images given in memory are drawn scaled. The grid is
	/// Rows by Cols cells and scrolls by rows (VScrolling) or by columns (HScrolling).
	/// </summary>
	public class TelbeLiaListView : UserControl
	{
		#region Item
		/// <summary>
		/// One thumbnail of the list.
		/// </summary>
		private class ListItem
		{
			/// <summary>The picture file, or null for an image given in memory.</summary>
			public string Path;
			/// <summary>The image given in memory, not owned by the list.</summary>
			public Image Source;
			/// <summary>The thumbnail drawn, owned by the list; null while not loaded or when loading failed.</summary>
			public Image Thumb;
			public string Label;
			public bool Used;
			/// <summary>True once the file was read, successfully or not.</summary>
			public bool Loaded;
			/// <summary>Counts reloads, so a thumbnail loaded before a reload is dropped.</summary>
			public int Version;
			public bool Removed;
		}
		#endregion

		#region Fields
		/// <summary>EXIF tags: the picture's orientation and its embedded thumbnail.</summary>
		private const int EXIF_ORIENTATION = 0x0112;
		private const int EXIF_THUMBNAIL = 0x501B;
		/// <summary>The thumbnail size used before the list has a size.</summary>
		private const int DEFAULT_THUMB_SIZE = 128;

		private readonly List<ListItem> m_items = new List<ListItem>();
		private readonly ArrayList m_selected = new ArrayList();
		private readonly object m_lock = new object();

		// grid
		private int m_rows = 1;
		private int m_cols = 1;
		private int m_cellWidth = 0;
		private int m_leftMargin = 0;
		private int m_topMargin = 0;
		private int m_rightMargin = 0;
		private int m_bottomMargin = 0;
		private int m_xSpace = 0;
		private int m_ySpace = 0;
		private bool m_keepSquare = false;
		private GridPicList.HResizeMethodEnum m_resizeMethod = GridPicList.HResizeMethodEnum.UseColumns;
		private bool m_vScrolling = true;
		private bool m_hScrolling = false;
		private bool m_showScroll = true;

		// appearance
		private Color m_listBackColor = SystemColors.ControlDark;
		private Color m_frameColor = SystemColors.ControlDark;
		private Color m_imageFrameColor = Color.Empty;
		private Color m_selColor = SystemColors.Highlight;
		private Color m_selBgColor = SystemColors.Highlight;
		private Color m_textColor = SystemColors.WindowText;
		private Color m_selectedTextColor = SystemColors.HighlightText;
		private int m_selBorder = 2;
		private bool m_draw3D = false;
		private bool m_alignPicMiddle = false;
		private Color m_shadowColorFrom = Color.Black;
		private Color m_shadowColorTo = Color.Gray;
		private int m_shadowWidth = 0;
		private float m_shadowExponentLevel = 1f;
		private Image m_errorImage = null;

		// labels
		private bool m_drawLabel = true;
		private Font m_textFont = null;
		private HorizontalAlignment m_labelAlign = HorizontalAlignment.Center;
		private int m_labelLineCount = 1;
		private int m_labelImageSpace = 0;
		private bool m_allowCapitalLetters = true;

		// used flags
		private bool m_drawFlag = false;
		private int m_flagSize = 0;
		private Color m_flagColor = Color.LightYellow;
		private Color m_flagPlusColor = Color.LightYellow;
		private Image m_usedImage = null;
		private Image m_usedSelImage = null;
		private Image m_notUsedImage = null;

		// behaviour
		private bool m_multipleSelection = false;
		private bool m_rubberBand = false;
		private bool m_ignoreSelectAll = false;
		private bool m_responseToKeyboard = true;
		private bool m_autoRotate = false;
		private bool m_tryUsingFileThumbs = false;

		// layout state
		private Rectangle m_area = Rectangle.Empty;
		private Size m_cellSize = new Size(1, 1);
		private Size m_thumbSize = new Size(DEFAULT_THUMB_SIZE, DEFAULT_THUMB_SIZE);
		private int m_firstLine = 0;
		private int m_visibleLines = 1;
		private ScrollBar m_scrollBar = null;

		// selection state
		private int m_anchor = -1;
		private int m_focus = -1;
		private MouseEventArgs m_lastMouseDown = null;
		private bool m_banding = false;
		private Point m_bandStart;
		private Rectangle m_band = Rectangle.Empty;
		private ArrayList m_bandBase = null;
		private ArrayList m_bandBefore = null;

		// loading engine
		private Thread m_loader = null;
		private volatile bool m_stopLoading = false;
		private volatile int m_firstVisibleIndex = 0;
		#endregion

		/// <summary>
		/// Raised when the user changes the selection (mouse, keyboard, GoFirst, GoLast, GoUp,
		/// GoDown) and by SetImageSelected when asked to notify.
		/// </summary>
		public event SelChangedEventHandler SelChanged;

		/// <summary>
		/// Creates an empty list of one cell.
		/// </summary>
		public TelbeLiaListView()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
		}

		#region Grid properties
		/// <summary>
		/// The number of rows shown. Init applies a change to the thumbnails.
		/// </summary>
		[Category("Grid"), DefaultValue(1)]
		public int Rows
		{
			get { return m_rows; }
			set
			{
				m_rows = Math.Max(1, value);
				UpdateLayout();
			}
		}

		/// <summary>
		/// The number of columns shown. Init applies a change to the thumbnails.
		/// </summary>
		[Category("Grid"), DefaultValue(1)]
		public int Cols
		{
			get { return m_cols; }
			set
			{
				m_cols = Math.Max(1, value);
				UpdateLayout();
			}
		}

		/// <summary>
		/// A fixed cell width in pixels; 0 fits Cols cells to the width.
		/// </summary>
		[Category("Grid"), DefaultValue(0)]
		public int CellWidth
		{
			get { return m_cellWidth; }
			set
			{
				m_cellWidth = Math.Max(0, value);
				UpdateLayout();
			}
		}

		/// <summary>
		/// The space in pixels between the left edge and the cells.
		/// </summary>
		[Category("Grid"), DefaultValue(0)]
		public int LeftMargin
		{
			get { return m_leftMargin; }
			set
			{
				m_leftMargin = Math.Max(0, value);
				UpdateLayout();
			}
		}

		/// <summary>
		/// The space in pixels between the top edge and the cells.
		/// </summary>
		[Category("Grid"), DefaultValue(0)]
		public int TopMargin
		{
			get { return m_topMargin; }
			set
			{
				m_topMargin = Math.Max(0, value);
				UpdateLayout();
			}
		}

		/// <summary>
		/// The space in pixels between the cells and the right edge.
		/// </summary>
		[Category("Grid"), DefaultValue(0)]
		public int RightMargin
		{
			get { return m_rightMargin; }
			set
			{
				m_rightMargin = Math.Max(0, value);
				UpdateLayout();
			}
		}

		/// <summary>
		/// The space in pixels between the cells and the bottom edge.
		/// </summary>
		[Category("Grid"), DefaultValue(0)]
		public int BottomMargin
		{
			get { return m_bottomMargin; }
			set
			{
				m_bottomMargin = Math.Max(0, value);
				UpdateLayout();
			}
		}

		/// <summary>
		/// The horizontal space in pixels between cells.
		/// </summary>
		[Category("Grid"), DefaultValue(0)]
		public int XSpace
		{
			get { return m_xSpace; }
			set
			{
				m_xSpace = Math.Max(0, value);
				UpdateLayout();
			}
		}

		/// <summary>
		/// The vertical space in pixels between cells.
		/// </summary>
		[Category("Grid"), DefaultValue(0)]
		public int YSpace
		{
			get { return m_ySpace; }
			set
			{
				m_ySpace = Math.Max(0, value);
				UpdateLayout();
			}
		}

		/// <summary>
		/// Whether the cells are square: as wide as high when fitting rows to the height, as high
		/// as wide when fitting columns to the width.
		/// </summary>
		[Category("Grid"), DefaultValue(false)]
		public bool KeepSquare
		{
			get { return m_keepSquare; }
			set
			{
				m_keepSquare = value;
				UpdateLayout();
			}
		}

		/// <summary>
		/// Which count the square cells follow (see KeepSquare): the columns or the rows.
		/// </summary>
		[Category("Grid"), DefaultValue(GridPicList.HResizeMethodEnum.UseColumns)]
		public GridPicList.HResizeMethodEnum ResizeMethodISource
		{
			get { return m_resizeMethod; }
			set
			{
				m_resizeMethod = value;
				UpdateLayout();
			}
		}

		/// <summary>
		/// Whether the items run in rows, scrolled up and down.
		/// </summary>
		[Category("Grid"), DefaultValue(true)]
		public bool VScrolling
		{
			get { return m_vScrolling; }
			set
			{
				m_vScrolling = value;
				UpdateLayout();
			}
		}

		/// <summary>
		/// Whether the items run in columns, scrolled left and right; used when VScrolling is off.
		/// </summary>
		[Category("Grid"), DefaultValue(false)]
		public bool HScrolling
		{
			get { return m_hScrolling; }
			set
			{
				m_hScrolling = value;
				UpdateLayout();
			}
		}

		/// <summary>
		/// Whether a scroll bar is shown when the items do not fit.
		/// </summary>
		[Category("Grid"), DefaultValue(true)]
		public bool ShowScroll
		{
			get { return m_showScroll; }
			set
			{
				m_showScroll = value;
				UpdateLayout();
			}
		}
		#endregion

		#region Appearance properties
		/// <summary>
		/// The colour of a picture's place while it is being loaded.
		/// </summary>
		[Category("Appearance")]
		public Color ListBackColor
		{
			get { return m_listBackColor; }
			set
			{
				m_listBackColor = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The colour of each cell's frame.
		/// </summary>
		[Category("Appearance")]
		public Color FrameColor
		{
			get { return m_frameColor; }
			set
			{
				m_frameColor = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The colour of the line around each picture; none when empty.
		/// </summary>
		[Category("Appearance")]
		public Color ImageFrameColor
		{
			get { return m_imageFrameColor; }
			set
			{
				m_imageFrameColor = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The colour of a selected cell's border.
		/// </summary>
		[Category("Appearance")]
		public Color SelColor
		{
			get { return m_selColor; }
			set
			{
				m_selColor = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The background of a selected cell.
		/// </summary>
		[Category("Appearance")]
		public Color SelBgColor
		{
			get { return m_selBgColor; }
			set
			{
				m_selBgColor = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The width in pixels of a selected cell's border; the space is kept in every cell.
		/// </summary>
		[Category("Appearance"), DefaultValue(2)]
		public int SelBorder
		{
			get { return m_selBorder; }
			set
			{
				m_selBorder = Math.Max(0, value);
				UpdateLayout();
			}
		}

		/// <summary>
		/// The label colour of cells not selected.
		/// </summary>
		[Category("Appearance")]
		public Color TextColor
		{
			get { return m_textColor; }
			set
			{
				m_textColor = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The label colour of selected cells.
		/// </summary>
		[Category("Appearance")]
		public Color SelectedTextColor
		{
			get { return m_selectedTextColor; }
			set
			{
				m_selectedTextColor = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Whether cells get a raised 3D frame (sunken when selected) instead of a flat one.
		/// </summary>
		[Category("Appearance"), DefaultValue(false)]
		public bool Draw3D
		{
			get { return m_draw3D; }
			set
			{
				m_draw3D = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Whether pictures are centred in their place; otherwise they stand on the label.
		/// </summary>
		[Category("Appearance"), DefaultValue(false)]
		public bool AlignPicMiddle
		{
			get { return m_alignPicMiddle; }
			set
			{
				m_alignPicMiddle = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The shadow colour next to the picture.
		/// </summary>
		[Category("Appearance")]
		public Color ShadowColorFrom
		{
			get { return m_shadowColorFrom; }
			set
			{
				m_shadowColorFrom = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The shadow colour at its outer edge.
		/// </summary>
		[Category("Appearance")]
		public Color ShadowColorTo
		{
			get { return m_shadowColorTo; }
			set
			{
				m_shadowColorTo = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The width in pixels of the shadow to the right of and below each picture; 0 for none.
		/// </summary>
		[Category("Appearance"), DefaultValue(0)]
		public int ShadowWidth
		{
			get { return m_shadowWidth; }
			set
			{
				m_shadowWidth = Math.Max(0, value);
				UpdateLayout();
			}
		}

		/// <summary>
		/// How the shadow fades: its colour at distance d of width w is From + (To - From) *
		/// (d / w) ^ level, so below 1 it lightens quickly near the picture.
		/// </summary>
		[Category("Appearance"), DefaultValue(1f)]
		public float ShadowExponentLevel
		{
			get { return m_shadowExponentLevel; }
			set
			{
				m_shadowExponentLevel = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The picture shown for a file that cannot be read or an empty image.
		/// </summary>
		[Category("Appearance"), DefaultValue(null)]
		public Image ErrorImage
		{
			get { return m_errorImage; }
			set
			{
				m_errorImage = value;
				Invalidate();
			}
		}
		#endregion

		#region Label properties
		/// <summary>
		/// Whether the labels are drawn under the pictures.
		/// </summary>
		[Category("Label"), DefaultValue(true)]
		public bool DrawLabel
		{
			get { return m_drawLabel; }
			set
			{
				m_drawLabel = value;
				UpdateLayout();
			}
		}

		/// <summary>
		/// The font of the labels; the control's font when null.
		/// </summary>
		[Category("Label")]
		public Font TextFont
		{
			get { return m_textFont ?? Font; }
			set
			{
				m_textFont = value;
				UpdateLayout();
			}
		}

		/// <summary>
		/// The alignment of the labels in their cells.
		/// </summary>
		[Category("Label"), DefaultValue(HorizontalAlignment.Center)]
		public HorizontalAlignment LabelAlign
		{
			get { return m_labelAlign; }
			set
			{
				m_labelAlign = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The number of text lines kept for a label; 0 for no label.
		/// </summary>
		[Category("Label"), DefaultValue(1)]
		public int LabelLineCount
		{
			get { return m_labelLineCount; }
			set
			{
				m_labelLineCount = Math.Max(0, value);
				UpdateLayout();
			}
		}

		/// <summary>
		/// The space in pixels between a picture and its label.
		/// </summary>
		[Category("Label"), DefaultValue(0)]
		public int LabelImageSpace
		{
			get { return m_labelImageSpace; }
			set
			{
				m_labelImageSpace = Math.Max(0, value);
				UpdateLayout();
			}
		}

		/// <summary>
		/// Whether labels keep their capital letters; otherwise they are shown in lower case.
		/// </summary>
		[Category("Label"), DefaultValue(true)]
		public bool AllowCapitalLetters
		{
			get { return m_allowCapitalLetters; }
			set
			{
				m_allowCapitalLetters = value;
				Invalidate();
			}
		}
		#endregion

		#region Used flag properties
		/// <summary>
		/// Whether each cell shows its used flag in its top corner.
		/// </summary>
		[Category("Flag"), DefaultValue(false)]
		public bool DrawFlag
		{
			get { return m_drawFlag; }
			set
			{
				m_drawFlag = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The side in pixels of the used flag; 0 for none.
		/// </summary>
		[Category("Flag"), DefaultValue(0)]
		public int FlagSize
		{
			get { return m_flagSize; }
			set
			{
				m_flagSize = Math.Max(0, value);
				Invalidate();
			}
		}

		/// <summary>
		/// The flag colour of an item not used.
		/// </summary>
		[Category("Flag")]
		public Color FlagColor
		{
			get { return m_flagColor; }
			set
			{
				m_flagColor = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The flag colour of a used item.
		/// </summary>
		[Category("Flag")]
		public Color FlagPlusColor
		{
			get { return m_flagPlusColor; }
			set
			{
				m_flagPlusColor = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The mark drawn in the flag of a used item.
		/// </summary>
		[Category("Flag"), DefaultValue(null)]
		public Image UsedImage
		{
			get { return m_usedImage; }
			set
			{
				m_usedImage = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The mark drawn in the flag of a used item that is selected; UsedImage when null.
		/// </summary>
		[Category("Flag"), DefaultValue(null)]
		public Image UsedSelImage
		{
			get { return m_usedSelImage; }
			set
			{
				m_usedSelImage = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The mark drawn in the flag of an item not used.
		/// </summary>
		[Category("Flag"), DefaultValue(null)]
		public Image NotUsedImage
		{
			get { return m_notUsedImage; }
			set
			{
				m_notUsedImage = value;
				Invalidate();
			}
		}
		#endregion

		#region Behaviour properties
		/// <summary>
		/// Whether more than one item can be selected (Ctrl and Shift clicks, the rubber band,
		/// SelectAll).
		/// </summary>
		[Category("Behavior"), DefaultValue(false)]
		public bool MultipleSelection
		{
			get { return m_multipleSelection; }
			set { m_multipleSelection = value; }
		}

		/// <summary>
		/// Whether dragging from an empty place selects the items in the dragged rectangle.
		/// </summary>
		[Category("Behavior"), DefaultValue(false)]
		public bool RubberBand
		{
			get { return m_rubberBand; }
			set { m_rubberBand = value; }
		}

		/// <summary>
		/// Whether selecting all (SelectAll(true), Ctrl+A) is ignored.
		/// </summary>
		[Category("Behavior"), DefaultValue(false)]
		public bool IgnoreSelectAll
		{
			get { return m_ignoreSelectAll; }
			set { m_ignoreSelectAll = value; }
		}

		/// <summary>
		/// Whether the arrow, page, Home and End keys move the selection.
		/// </summary>
		[Category("Behavior"), DefaultValue(true)]
		public bool ResponseToKeyboard
		{
			get { return m_responseToKeyboard; }
			set { m_responseToKeyboard = value; }
		}

		/// <summary>
		/// Whether pictures read from files are turned upright by their EXIF orientation.
		/// </summary>
		[Category("Behavior"), DefaultValue(false)]
		public bool AutoRotate
		{
			get { return m_autoRotate; }
			set { m_autoRotate = value; }
		}

		/// <summary>
		/// Whether the thumbnail stored in a picture file is used when it is large enough, instead
		/// of scaling the whole picture.
		/// </summary>
		[Category("Behavior"), DefaultValue(false)]
		public bool TryUsingFileThumbs
		{
			get { return m_tryUsingFileThumbs; }
			set { m_tryUsingFileThumbs = value; }
		}
		#endregion

		#region Items
		/// <summary>
		/// The number of items.
		/// </summary>
		[Browsable(false)]
		public int Count
		{
			get { return m_items.Count; }
		}

		/// <summary>
		/// The number of pictures in the list, one per item.
		/// </summary>
		[Browsable(false)]
		public int ImageCount
		{
			get { return m_items.Count; }
		}

		/// <summary>
		/// The indexes (int) of the selected items, in ascending order. The list is live: it
		/// follows the selection, and removing or inserting items renumbers it.
		/// </summary>
		[Browsable(false)]
		public ArrayList SelectedItems
		{
			get { return m_selected; }
		}

		/// <summary>
		/// Adds the picture file at path at the end, with label.
		/// </summary>
		public void AddImage(string path, string label)
		{
			InsertImage(m_items.Count, path, label, false);
		}

		/// <summary>
		/// Adds image at the end, with label. The list draws the image but does not own it.
		/// </summary>
		public void AddImage(Image image, string label)
		{
			InsertImage(m_items.Count, image, label);
		}

		/// <summary>
		/// Inserts the picture file at path at index, with label and its used flag. The items from
		/// index on, and their selection, move up by one.
		/// </summary>
		public void InsertImage(int index, string path, string label, bool used)
		{
			ListItem item = new ListItem();
			item.Path = path;
			item.Label = label;
			item.Used = used;
			Insert(index, item);
			StartLoading();
		}

		/// <summary>
		/// Inserts image at index, with label. The items from index on, and their selection, move
		/// up by one.
		/// </summary>
		public void InsertImage(int index, Image image, string label)
		{
			ListItem item = new ListItem();
			item.Source = image;
			item.Label = label;
			Insert(index, item);
		}

		/// <summary>
		/// Reads the picture file of the item at index again.
		/// </summary>
		public void ReloadImage(int index)
		{
			ListItem item = m_items[index];
			lock (m_lock)
			{
				ResetThumb(item);
			}
			StartLoading();
			Invalidate();
		}

		/// <summary>
		/// Replaces the picture of the item at index with image; null shows the error image.
		/// </summary>
		public void ReloadImage(int index, Image image)
		{
			ListItem item = m_items[index];
			lock (m_lock)
			{
				ResetThumb(item);
				item.Path = null;
				item.Source = image;
			}
			Invalidate();
		}

		/// <summary>
		/// Removes the item at index. The items after it, and their selection, move down by one.
		/// </summary>
		public void RemoveImage(int index)
		{
			lock (m_lock)
			{
				ListItem item = m_items[index];
				item.Removed = true;
				ResetThumb(item);
				m_items.RemoveAt(index);
			}
			m_selected.Remove(index);
			for (int i = 0; i < m_selected.Count; i++)
			{
				if ((int)m_selected[i] > index)
				{
					m_selected[i] = (int)m_selected[i] - 1;
				}
			}
			m_anchor = m_anchor > index ? m_anchor - 1 : (m_anchor == index ? -1 : m_anchor);
			m_focus = m_focus > index ? m_focus - 1 : (m_focus == index ? -1 : m_focus);
			UpdateLayout();
		}

		/// <summary>
		/// Removes every item.
		/// </summary>
		public void Clear()
		{
			lock (m_lock)
			{
				foreach (ListItem item in m_items)
				{
					item.Removed = true;
					ResetThumb(item);
				}
				m_items.Clear();
			}
			m_selected.Clear();
			m_anchor = m_focus = -1;
			m_firstLine = 0;
			UpdateLayout();
		}

		/// <summary>
		/// The picture of the item at index: the image given, or the thumbnail of the file (read
		/// now if the engine has not yet), or the error image when there is none.
		/// </summary>
		public Image GetImage(int index)
		{
			ListItem item = m_items[index];
			if (item.Path == null)
			{
				return item.Source ?? m_errorImage;
			}
			if (!item.Loaded)
			{
				Image thumb = LoadThumbnail(item.Path, m_thumbSize);
				lock (m_lock)
				{
					if (!item.Loaded)
					{
						item.Thumb = thumb;
						item.Loaded = true;
						item.Version++;
						thumb = null;
					}
				}
				if (thumb != null)
				{
					thumb.Dispose();
				}
			}
			return item.Thumb ?? m_errorImage;
		}

		/// <summary>
		/// The picture file of the item at index; empty for an image given in memory.
		/// </summary>
		public string GetImagePath(int index)
		{
			return m_items[index].Path ?? string.Empty;
		}

		/// <summary>
		/// The label of the item at index.
		/// </summary>
		public string GetLabelAt(int index)
		{
			return m_items[index].Label;
		}

		/// <summary>
		/// Changes the label of the item at index.
		/// </summary>
		public void SetLabelAt(int index, string label)
		{
			m_items[index].Label = label;
			Invalidate();
		}

		/// <summary>
		/// The index of the item at point (in client coordinates), or -1.
		/// </summary>
		public int GetItemAt(Point point)
		{
			int last = Math.Min(m_items.Count, FirstVisibleIndex + ItemsPerLine * m_visibleLines);
			for (int i = FirstVisibleIndex; i < last; i++)
			{
				if (GetItemRect(i).Contains(point))
				{
					return i;
				}
			}
			return -1;
		}
		#endregion

		#region Selection
		/// <summary>
		/// The index of the first selected item, or -1.
		/// </summary>
		public int GetSelectedItemIndex()
		{
			return m_selected.Count > 0 ? (int)m_selected[0] : -1;
		}

		/// <summary>
		/// Selects or deselects the item at index without raising SelChanged. Selecting an item
		/// of a list without MultipleSelection deselects the others. An index outside the list is
		/// ignored.
		/// </summary>
		public void SetImageSelected(int index, bool selected)
		{
			SetImageSelected(index, selected, false);
		}

		/// <summary>
		/// Selects or deselects the item at index as the two-argument overload does, and raises
		/// SelChanged when notify is true.
		/// </summary>
		public void SetImageSelected(int index, bool selected, bool notify)
		{
			if (index < 0 || index >= m_items.Count)
			{
				return;
			}

			if (selected)
			{
				if (!m_multipleSelection)
				{
					m_selected.Clear();
				}
				Select(index);
				m_anchor = m_focus = index;
			}
			else
			{
				m_selected.Remove(index);
			}
			Invalidate();
			if (notify)
			{
				RaiseSelChanged();
			}
		}

		/// <summary>
		/// Selects every item (ignored with IgnoreSelectAll or without MultipleSelection), or
		/// deselects them all. SelChanged is not raised.
		/// </summary>
		public void SelectAll(bool select)
		{
			if (select)
			{
				if (m_ignoreSelectAll || !m_multipleSelection)
				{
					return;
				}
				m_selected.Clear();
				for (int i = 0; i < m_items.Count; i++)
				{
					m_selected.Add(i);
				}
			}
			else
			{
				m_selected.Clear();
			}
			Invalidate();
		}

		/// <summary>
		/// Selects only the first item and shows it.
		/// </summary>
		public void GoFirst()
		{
			MoveTo(0, false);
		}

		/// <summary>
		/// Selects only the last item and shows it.
		/// </summary>
		public void GoLast()
		{
			MoveTo(m_items.Count - 1, false);
		}

		/// <summary>
		/// Selects only the item before the current one and shows it; the first stays.
		/// </summary>
		public void GoUp()
		{
			MoveTo(CurrentIndex - 1, false);
		}

		/// <summary>
		/// Selects only the item after the current one and shows it; the last stays.
		/// </summary>
		public void GoDown()
		{
			MoveTo(CurrentIndex + 1, false);
		}

		/// <summary>
		/// Scrolls so that the item at index is shown. An index outside the list is ignored.
		/// </summary>
		public void ScrollItemToView(int index)
		{
			if (index < 0 || index >= m_items.Count)
			{
				return;
			}
			int line = index / ItemsPerLine;
			if (line < m_firstLine)
			{
				ScrollToLine(line);
			}
			else if (line >= m_firstLine + m_visibleLines)
			{
				ScrollToLine(line - m_visibleLines + 1);
			}
		}

		/// <summary>
		/// Handles a mouse press on the list: a click selects the item under the mouse, Ctrl adds
		/// or removes it and Shift selects up to it (with MultipleSelection); a press on an empty
		/// place starts the rubber band. The list calls it for its own MouseDown; a handler of
		/// that event may call it first, and the press is then handled once.
		/// </summary>
		public void TelbeLiaListView_MouseDown(object sender, MouseEventArgs e)
		{
			if (object.ReferenceEquals(e, m_lastMouseDown))
			{
				return;
			}
			m_lastMouseDown = e;
			if (CanFocus)
			{
				Focus();
			}

			ArrayList before = new ArrayList(m_selected);
			int index = GetItemAt(e.Location);
			bool control = (ModifierKeys & Keys.Control) != 0;
			bool shift = (ModifierKeys & Keys.Shift) != 0;
			if (index < 0)
			{
				if (e.Button == MouseButtons.Left && m_rubberBand && m_multipleSelection)
				{
					m_banding = true;
					m_bandStart = e.Location;
					m_band = Rectangle.Empty;
					m_bandBefore = before;
					m_bandBase = control ? before : new ArrayList();
					m_selected.Clear();
					m_selected.AddRange(m_bandBase);
					Invalidate();
					// SelChanged waits for the end of the band.
					return;
				}
			}
			else if (e.Button == MouseButtons.Right && m_selected.Contains(index))
			{
				// A right click on a selected item keeps the selection for its context menu.
			}
			else if (m_multipleSelection && control)
			{
				if (m_selected.Contains(index))
				{
					m_selected.Remove(index);
				}
				else
				{
					Select(index);
				}
				m_anchor = m_focus = index;
			}
			else if (m_multipleSelection && shift && m_anchor >= 0)
			{
				SelectRange(m_anchor, index);
				m_focus = index;
			}
			else
			{
				m_selected.Clear();
				m_selected.Add(index);
				m_anchor = m_focus = index;
			}

			Invalidate();
			if (!SameSelection(before))
			{
				RaiseSelChanged();
			}
		}

		/// <summary>
		/// Stops the loading engine, which reads the pictures of the files in the background. It
		/// starts again when pictures are added or reloaded.
		/// </summary>
		public void KillLoadingImagesEngine()
		{
			Thread loader;
			lock (m_lock)
			{
				m_stopLoading = true;
				loader = m_loader;
			}
			if (loader != null && loader != Thread.CurrentThread)
			{
				loader.Join(2000);
			}
		}

		/// <summary>
		/// Lays out the grid after Rows or Cols changed and reads the pictures again at the new
		/// size, keeping the first selected item in view.
		/// </summary>
		public void Init()
		{
			m_firstLine = 0;
			UpdateLayout();
			lock (m_lock)
			{
				foreach (ListItem item in m_items)
				{
					ResetThumb(item);
				}
			}
			ScrollItemToView(GetSelectedItemIndex());
			StartLoading();
			Invalidate();
		}
		#endregion

		#region Selection implementation
		/// <summary>
		/// The item the keyboard and GoUp/GoDown move from: the last one clicked or selected,
		/// else the first selected.
		/// </summary>
		private int CurrentIndex
		{
			get { return m_focus >= 0 && m_focus < m_items.Count ? m_focus : GetSelectedItemIndex(); }
		}

		/// <summary>
		/// Adds index to the selection, keeping it in ascending order.
		/// </summary>
		private void Select(int index)
		{
			int position = m_selected.BinarySearch(index);
			if (position < 0)
			{
				m_selected.Insert(~position, index);
			}
		}

		private void SelectRange(int from, int to)
		{
			m_selected.Clear();
			for (int i = Math.Min(from, to); i <= Math.Max(from, to); i++)
			{
				m_selected.Add(i);
			}
		}

		/// <summary>
		/// Moves the selection to the item at index (kept inside the list), or with extend selects
		/// from the anchor to it; shows it and raises SelChanged when the selection changed.
		/// </summary>
		private void MoveTo(int index, bool extend)
		{
			if (m_items.Count == 0)
			{
				return;
			}
			index = Math.Max(0, Math.Min(m_items.Count - 1, index));
			ArrayList before = new ArrayList(m_selected);
			if (extend && m_multipleSelection && m_anchor >= 0)
			{
				SelectRange(m_anchor, index);
			}
			else
			{
				m_selected.Clear();
				m_selected.Add(index);
				m_anchor = index;
			}
			m_focus = index;
			ScrollItemToView(index);
			Invalidate();
			if (!SameSelection(before))
			{
				RaiseSelChanged();
			}
		}

		private bool SameSelection(ArrayList other)
		{
			if (other.Count != m_selected.Count)
			{
				return false;
			}
			for (int i = 0; i < other.Count; i++)
			{
				if ((int)other[i] != (int)m_selected[i])
				{
					return false;
				}
			}
			return true;
		}

		private void RaiseSelChanged()
		{
			if (SelChanged != null)
			{
				SelChanged(this, new SelChangedEventArgs());
			}
		}
		#endregion

		#region Layout
		/// <summary>
		/// Whether the items run in columns (scrolled sideways) rather than in rows.
		/// </summary>
		private bool Horizontal
		{
			get { return !m_vScrolling && m_hScrolling; }
		}

		/// <summary>
		/// The number of items in a row (or in a column, when Horizontal).
		/// </summary>
		private int ItemsPerLine
		{
			get { return Horizontal ? m_rows : m_cols; }
		}

		private int LineCount
		{
			get { return (m_items.Count + ItemsPerLine - 1) / ItemsPerLine; }
		}

		private int FirstVisibleIndex
		{
			get { return m_firstLine * ItemsPerLine; }
		}

		/// <summary>
		/// Fits the cells to the client area, shows the scroll bar when the items do not fit and
		/// keeps the scroll position in range.
		/// </summary>
		private void UpdateLayout()
		{
			bool scrolling = m_vScrolling || m_hScrolling;
			bool showBar = false;
			for (int pass = 0; pass < 2; pass++)
			{
				Rectangle area = ClientRectangle;
				if (showBar)
				{
					if (Horizontal)
					{
						area.Height -= SystemInformation.HorizontalScrollBarHeight;
					}
					else
					{
						area.Width -= SystemInformation.VerticalScrollBarWidth;
						if (RightToLeft == RightToLeft.Yes)
						{
							area.X += SystemInformation.VerticalScrollBarWidth;
						}
					}
				}
				m_area = Rectangle.FromLTRB(area.Left + m_leftMargin, area.Top + m_topMargin,
					Math.Max(area.Left + m_leftMargin + 1, area.Right - m_rightMargin),
					Math.Max(area.Top + m_topMargin + 1, area.Bottom - m_bottomMargin));

				int width = m_cellWidth > 0 ? m_cellWidth : Math.Max(1, (m_area.Width - (m_cols - 1) * m_xSpace) / m_cols);
				int height = Math.Max(1, (m_area.Height - (m_rows - 1) * m_ySpace) / m_rows);
				if (m_keepSquare)
				{
					if (m_resizeMethod == GridPicList.HResizeMethodEnum.UseRows)
					{
						width = height;
					}
					else
					{
						height = width;
					}
				}
				m_cellSize = new Size(width, height);
				m_visibleLines = Horizontal ?
					Math.Max(1, (m_area.Width + m_xSpace) / (width + m_xSpace)) :
					Math.Max(1, (m_area.Height + m_ySpace) / (height + m_ySpace));

				if (showBar || !scrolling || !m_showScroll || LineCount <= m_visibleLines)
				{
					break;
				}
				showBar = true;
			}

			Rectangle picture = GetPictureArea(new Rectangle(Point.Empty, m_cellSize));
			Size thumbSize = picture.Width > 1 && picture.Height > 1 ? picture.Size : new Size(DEFAULT_THUMB_SIZE, DEFAULT_THUMB_SIZE);
			if (thumbSize != m_thumbSize)
			{
				lock (m_lock)
				{
					m_thumbSize = thumbSize;
					// Images given in memory are scaled again when next drawn; files wait for
					// Init and are drawn scaled meanwhile.
					foreach (ListItem item in m_items)
					{
						if (item.Path == null)
						{
							ResetThumb(item);
						}
					}
				}
			}

			int maxFirstLine = scrolling ? Math.Max(0, LineCount - m_visibleLines) : 0;
			m_firstLine = Math.Max(0, Math.Min(m_firstLine, maxFirstLine));
			m_firstVisibleIndex = FirstVisibleIndex;
			UpdateScrollBar(showBar);
			Invalidate();
		}

		private void UpdateScrollBar(bool show)
		{
			if (!show)
			{
				if (m_scrollBar != null)
				{
					m_scrollBar.Visible = false;
				}
				return;
			}

			if (m_scrollBar == null || (m_scrollBar is HScrollBar) != Horizontal)
			{
				if (m_scrollBar != null)
				{
					Controls.Remove(m_scrollBar);
					m_scrollBar.Dispose();
				}
				m_scrollBar = Horizontal ? (ScrollBar)new HScrollBar() : new VScrollBar();
				m_scrollBar.Scroll += new ScrollEventHandler(OnScrollBarScroll);
				Controls.Add(m_scrollBar);
			}

			Rectangle client = ClientRectangle;
			if (Horizontal)
			{
				m_scrollBar.Bounds = new Rectangle(client.Left, client.Bottom - SystemInformation.HorizontalScrollBarHeight,
					client.Width, SystemInformation.HorizontalScrollBarHeight);
			}
			else
			{
				int x = RightToLeft == RightToLeft.Yes ? client.Left : client.Right - SystemInformation.VerticalScrollBarWidth;
				m_scrollBar.Bounds = new Rectangle(x, client.Top, SystemInformation.VerticalScrollBarWidth, client.Height);
			}
			m_scrollBar.Minimum = 0;
			m_scrollBar.Maximum = Math.Max(0, LineCount - 1);
			m_scrollBar.LargeChange = m_visibleLines;
			m_scrollBar.SmallChange = 1;
			m_scrollBar.Value = m_firstLine;
			m_scrollBar.Visible = true;
		}

		private void ScrollToLine(int line)
		{
			int maxFirstLine = Math.Max(0, LineCount - m_visibleLines);
			line = Math.Max(0, Math.Min(line, maxFirstLine));
			if (line != m_firstLine)
			{
				m_firstLine = line;
				m_firstVisibleIndex = FirstVisibleIndex;
				if (m_scrollBar != null && m_scrollBar.Visible)
				{
					m_scrollBar.Value = line;
				}
				Invalidate();
				StartLoading();
			}
		}

		private void OnScrollBarScroll(object sender, ScrollEventArgs e)
		{
			ScrollToLine(e.NewValue);
		}

		/// <summary>
		/// The cell of the item at index; outside the client area when it is scrolled away.
		/// </summary>
		private Rectangle GetItemRect(int index)
		{
			int line = index / ItemsPerLine - m_firstLine;
			int position = index % ItemsPerLine;
			int column = Horizontal ? line : position;
			int row = Horizontal ? position : line;
			int x = RightToLeft == RightToLeft.Yes ?
				m_area.Right - (column + 1) * m_cellSize.Width - column * m_xSpace :
				m_area.Left + column * (m_cellSize.Width + m_xSpace);
			int y = m_area.Top + row * (m_cellSize.Height + m_ySpace);
			return new Rectangle(x, y, m_cellSize.Width, m_cellSize.Height);
		}

		private int LabelHeight
		{
			get { return m_drawLabel ? m_labelLineCount * TextFont.Height : 0; }
		}

		/// <summary>
		/// The place of the picture in cell: inside the selection border, above the label and
		/// leaving room for the shadow.
		/// </summary>
		private Rectangle GetPictureArea(Rectangle cell)
		{
			Rectangle inner = Rectangle.Inflate(cell, -m_selBorder, -m_selBorder);
			int labelHeight = LabelHeight;
			return new Rectangle(inner.X, inner.Y, Math.Max(0, inner.Width - m_shadowWidth),
				Math.Max(0, inner.Height - labelHeight - (labelHeight > 0 ? m_labelImageSpace : 0) - m_shadowWidth));
		}
		#endregion

		#region Painting
		private void DrawItem(Graphics graphics, int index, Rectangle cell)
		{
			ListItem item = m_items[index];
			bool selected = m_selected.BinarySearch(index) >= 0;

			using (SolidBrush brush = new SolidBrush(selected ? m_selBgColor : BackColor))
			{
				graphics.FillRectangle(brush, cell);
			}
			if (m_draw3D)
			{
				ControlPaint.DrawBorder3D(graphics, cell, selected ? Border3DStyle.Sunken : Border3DStyle.Raised);
			}
			else
			{
				using (Pen pen = new Pen(m_frameColor))
				{
					graphics.DrawRectangle(pen, cell.X, cell.Y, cell.Width - 1, cell.Height - 1);
				}
			}
			if (selected)
			{
				using (Pen pen = new Pen(m_selColor))
				{
					for (int i = 0; i < m_selBorder; i++)
					{
						graphics.DrawRectangle(pen, cell.X + i, cell.Y + i, cell.Width - 1 - 2 * i, cell.Height - 1 - 2 * i);
					}
				}
			}

			Rectangle area = GetPictureArea(cell);
			Image image = GetDrawnImage(item, area.Size);
			if (image == null)
			{
				using (SolidBrush brush = new SolidBrush(m_listBackColor))
				{
					graphics.FillRectangle(brush, area);
				}
			}
			else if (area.Width > 0 && area.Height > 0)
			{
				Rectangle rect = FitImage(image.Size, area);
				DrawShadow(graphics, rect);
				graphics.DrawImage(image, rect);
				if (!m_imageFrameColor.IsEmpty)
				{
					using (Pen pen = new Pen(m_imageFrameColor))
					{
						graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
					}
				}
			}

			int labelHeight = LabelHeight;
			if (labelHeight > 0 && !string.IsNullOrEmpty(item.Label))
			{
				Rectangle inner = Rectangle.Inflate(cell, -m_selBorder, -m_selBorder);
				Rectangle labelRect = new Rectangle(inner.X, inner.Bottom - labelHeight, inner.Width, labelHeight);
				using (SolidBrush brush = new SolidBrush(selected ? m_selectedTextColor : m_textColor))
				using (StringFormat format = new StringFormat())
				{
					format.Alignment = m_labelAlign == HorizontalAlignment.Left ? StringAlignment.Near :
						(m_labelAlign == HorizontalAlignment.Right ? StringAlignment.Far : StringAlignment.Center);
					format.Trimming = StringTrimming.EllipsisCharacter;
					if (m_labelLineCount == 1)
					{
						format.FormatFlags |= StringFormatFlags.NoWrap;
					}
					if (RightToLeft == RightToLeft.Yes)
					{
						format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
					}
					graphics.DrawString(m_allowCapitalLetters ? item.Label : item.Label.ToLower(), TextFont, brush, labelRect, format);
				}
			}

			if (m_drawFlag && m_flagSize > 0)
			{
				Rectangle inner = Rectangle.Inflate(cell, -m_selBorder, -m_selBorder);
				Rectangle flag = new Rectangle(RightToLeft == RightToLeft.Yes ? inner.Left : inner.Right - m_flagSize,
					inner.Top, m_flagSize, m_flagSize);
				using (SolidBrush brush = new SolidBrush(item.Used ? m_flagPlusColor : m_flagColor))
				{
					graphics.FillRectangle(brush, flag);
				}
				Image mark = item.Used ? (selected && m_usedSelImage != null ? m_usedSelImage : m_usedImage) : m_notUsedImage;
				if (mark != null)
				{
					graphics.DrawImage(mark, flag);
				}
			}
		}

		/// <summary>
		/// The image to draw for item: its thumbnail (made now, at size, for an image given in
		/// memory), the error image when there is no picture, or null while the file loads.
		/// </summary>
		private Image GetDrawnImage(ListItem item, Size size)
		{
			if (item.Path == null)
			{
				if (item.Source == null)
				{
					return m_errorImage;
				}
				if (item.Thumb == null && size.Width > 0 && size.Height > 0)
				{
					item.Thumb = ScaleImage(item.Source, size, RotateFlipType.RotateNoneFlipNone);
				}
				return item.Thumb ?? item.Source;
			}
			if (!item.Loaded)
			{
				return null;
			}
			return item.Thumb ?? m_errorImage;
		}

		/// <summary>
		/// The largest rectangle of the image's proportions inside area, centred across; down the
		/// area it is centred with AlignPicMiddle, else at the bottom.
		/// </summary>
		private Rectangle FitImage(Size image, Rectangle area)
		{
			double scale = Math.Min((double)area.Width / Math.Max(1, image.Width), (double)area.Height / Math.Max(1, image.Height));
			int width = Math.Max(1, (int)(image.Width * scale));
			int height = Math.Max(1, (int)(image.Height * scale));
			int x = area.X + (area.Width - width) / 2;
			int y = m_alignPicMiddle ? area.Y + (area.Height - height) / 2 : area.Bottom - height;
			return new Rectangle(x, y, width, height);
		}

		private void DrawShadow(Graphics graphics, Rectangle rect)
		{
			// From the outer edge in, each band covers the one before, so each distance keeps its
			// own colour.
			for (int distance = m_shadowWidth; distance > 0; distance--)
			{
				double t = Math.Pow((double)(distance - 1) / m_shadowWidth, m_shadowExponentLevel);
				Color color = Color.FromArgb(
					(int)(m_shadowColorFrom.R + (m_shadowColorTo.R - m_shadowColorFrom.R) * t),
					(int)(m_shadowColorFrom.G + (m_shadowColorTo.G - m_shadowColorFrom.G) * t),
					(int)(m_shadowColorFrom.B + (m_shadowColorTo.B - m_shadowColorFrom.B) * t));
				using (SolidBrush brush = new SolidBrush(color))
				{
					graphics.FillRectangle(brush, rect.X + distance, rect.Y + distance, rect.Width, rect.Height);
				}
			}
		}
		#endregion

		#region Loading engine
		/// <summary>
		/// Drops the thumbnail of item so that it is made again. Called under m_lock.
		/// </summary>
		private void ResetThumb(ListItem item)
		{
			if (item.Thumb != null)
			{
				item.Thumb.Dispose();
				item.Thumb = null;
			}
			item.Loaded = false;
			item.Version++;
		}

		private void Insert(int index, ListItem item)
		{
			lock (m_lock)
			{
				m_items.Insert(index, item);
			}
			for (int i = 0; i < m_selected.Count; i++)
			{
				if ((int)m_selected[i] >= index)
				{
					m_selected[i] = (int)m_selected[i] + 1;
				}
			}
			if (m_anchor >= index)
			{
				m_anchor++;
			}
			if (m_focus >= index)
			{
				m_focus++;
			}
			UpdateLayout();
		}

		/// <summary>
		/// Starts the loading engine if files wait to be read and it is not running.
		/// </summary>
		private void StartLoading()
		{
			lock (m_lock)
			{
				m_stopLoading = false;
				if (m_loader == null && NextItemToLoad() != null)
				{
					m_loader = new Thread(new ThreadStart(LoadImages));
					m_loader.IsBackground = true;
					m_loader.Name = "TelbeLiaListView loader";
					m_loader.Start();
				}
			}
		}

		/// <summary>
		/// The next item whose file waits to be read: from the first shown item on, then from the
		/// top. Called under m_lock.
		/// </summary>
		private ListItem NextItemToLoad()
		{
			int count = m_items.Count;
			int first = Math.Min(m_firstVisibleIndex, count);
			for (int i = 0; i < count; i++)
			{
				ListItem item = m_items[(first + i) % count];
				if (item.Path != null && !item.Loaded)
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// The engine: reads the waiting files one by one until none is left or it is stopped,
		/// repainting the list after each.
		/// </summary>
		private void LoadImages()
		{
			while (true)
			{
				ListItem item;
				string path;
				int version;
				Size size;
				lock (m_lock)
				{
					item = m_stopLoading ? null : NextItemToLoad();
					if (item == null)
					{
						m_loader = null;
						return;
					}
					path = item.Path;
					version = item.Version;
					size = m_thumbSize;
				}

				Image thumb = LoadThumbnail(path, size);
				lock (m_lock)
				{
					if (!item.Removed && !item.Loaded && item.Version == version)
					{
						item.Thumb = thumb;
						item.Loaded = true;
						thumb = null;
					}
				}
				if (thumb != null)
				{
					thumb.Dispose();
				}

				try
				{
					if (IsHandleCreated)
					{
						BeginInvoke(new MethodInvoker(Invalidate));
					}
				}
				catch (InvalidOperationException)
				{
				}
			}
		}

		/// <summary>
		/// A thumbnail of the picture file at path fitting size, upright by its EXIF orientation
		/// with AutoRotate, from its embedded thumbnail with TryUsingFileThumbs when that is large
		/// enough; null when the file cannot be read.
		/// </summary>
		private Image LoadThumbnail(string path, Size size)
		{
			try
			{
				using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				using (Image image = Image.FromStream(stream))
				{
					List<int> tags = new List<int>(image.PropertyIdList);
					RotateFlipType rotation = RotateFlipType.RotateNoneFlipNone;
					if (m_autoRotate && tags.Contains(EXIF_ORIENTATION))
					{
						rotation = GetRotation(image.GetPropertyItem(EXIF_ORIENTATION).Value[0]);
					}
					// Turned a quarter, the picture must fit the size turned as well.
					bool quarter = rotation == RotateFlipType.Rotate90FlipNone || rotation == RotateFlipType.Rotate270FlipNone ||
						rotation == RotateFlipType.Rotate90FlipX || rotation == RotateFlipType.Rotate270FlipX;
					Size box = quarter ? new Size(size.Height, size.Width) : size;

					if (m_tryUsingFileThumbs && tags.Contains(EXIF_THUMBNAIL))
					{
						using (MemoryStream thumbStream = new MemoryStream(image.GetPropertyItem(EXIF_THUMBNAIL).Value))
						using (Image embedded = Image.FromStream(thumbStream))
						{
							Rectangle fit = FitImage(embedded.Size, new Rectangle(Point.Empty, box));
							if (embedded.Width >= fit.Width && embedded.Height >= fit.Height)
							{
								return ScaleImage(embedded, box, rotation);
							}
						}
					}
					return ScaleImage(image, box, rotation);
				}
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// The rotation that turns a picture of EXIF orientation value upright.
		/// </summary>
		private static RotateFlipType GetRotation(byte value)
		{
			switch (value)
			{
				case 2:
					return RotateFlipType.RotateNoneFlipX;
				case 3:
					return RotateFlipType.Rotate180FlipNone;
				case 4:
					return RotateFlipType.Rotate180FlipX;
				case 5:
					return RotateFlipType.Rotate90FlipX;
				case 6:
					return RotateFlipType.Rotate90FlipNone;
				case 7:
					return RotateFlipType.Rotate270FlipX;
				case 8:
					return RotateFlipType.Rotate270FlipNone;
				default:
					return RotateFlipType.RotateNoneFlipNone;
			}
		}

		/// <summary>
		/// A copy of image scaled to fit size with its proportions, then turned by rotation.
		/// </summary>
		private static Bitmap ScaleImage(Image image, Size size, RotateFlipType rotation)
		{
			double scale = Math.Min(1.0, Math.Min((double)size.Width / Math.Max(1, image.Width), (double)size.Height / Math.Max(1, image.Height)));
			Bitmap thumb = new Bitmap(Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)), PixelFormat.Format32bppArgb);
			using (Graphics graphics = Graphics.FromImage(thumb))
			{
				graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
				graphics.DrawImage(image, new Rectangle(0, 0, thumb.Width, thumb.Height));
			}
			if (rotation != RotateFlipType.RotateNoneFlipNone)
			{
				thumb.RotateFlip(rotation);
			}
			return thumb;
		}
		#endregion

		#region Overrides
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int last = Math.Min(m_items.Count, FirstVisibleIndex + ItemsPerLine * m_visibleLines);
			for (int i = FirstVisibleIndex; i < last; i++)
			{
				Rectangle cell = GetItemRect(i);
				if (cell.IntersectsWith(e.ClipRectangle))
				{
					DrawItem(e.Graphics, i, cell);
				}
			}
			if (m_banding && !m_band.IsEmpty)
			{
				using (Pen pen = new Pen(m_selColor))
				{
					pen.DashStyle = DashStyle.Dash;
					e.Graphics.DrawRectangle(pen, m_band);
				}
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			UpdateLayout();
		}

		protected override void OnRightToLeftChanged(EventArgs e)
		{
			base.OnRightToLeftChanged(e);
			UpdateLayout();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			UpdateLayout();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			TelbeLiaListView_MouseDown(this, e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (m_banding)
			{
				m_band = Rectangle.FromLTRB(Math.Min(m_bandStart.X, e.X), Math.Min(m_bandStart.Y, e.Y),
					Math.Max(m_bandStart.X, e.X), Math.Max(m_bandStart.Y, e.Y));
				m_selected.Clear();
				m_selected.AddRange(m_bandBase);
				int last = Math.Min(m_items.Count, FirstVisibleIndex + ItemsPerLine * m_visibleLines);
				for (int i = FirstVisibleIndex; i < last; i++)
				{
					if (GetItemRect(i).IntersectsWith(m_band))
					{
						Select(i);
					}
				}
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (m_banding)
			{
				m_banding = false;
				m_band = Rectangle.Empty;
				Invalidate();
				if (!SameSelection(m_bandBefore))
				{
					RaiseSelChanged();
				}
			}
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (m_vScrolling || m_hScrolling)
			{
				ScrollToLine(m_firstLine - e.Delta / 120);
			}
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
				case Keys.Home:
				case Keys.End:
				case Keys.PageUp:
				case Keys.PageDown:
					return m_responseToKeyboard;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (!m_responseToKeyboard || m_items.Count == 0 || e.Handled)
			{
				return;
			}

			if (e.KeyCode == Keys.A && e.Control)
			{
				ArrayList before = new ArrayList(m_selected);
				SelectAll(true);
				if (!SameSelection(before))
				{
					RaiseSelChanged();
				}
				e.Handled = true;
				return;
			}

			// Along a line the next item is one on; across lines it is a whole line on.
			int current = CurrentIndex;
			int line = ItemsPerLine;
			int sideways = RightToLeft == RightToLeft.Yes ? -1 : 1;
			int target;
			switch (e.KeyCode)
			{
				case Keys.Left:
					target = current - sideways * (Horizontal ? line : 1);
					break;
				case Keys.Right:
					target = current + sideways * (Horizontal ? line : 1);
					break;
				case Keys.Up:
					target = current - (Horizontal ? 1 : line);
					break;
				case Keys.Down:
					target = current + (Horizontal ? 1 : line);
					break;
				case Keys.Home:
					target = 0;
					break;
				case Keys.End:
					target = m_items.Count - 1;
					break;
				case Keys.PageUp:
					target = current - line * m_visibleLines;
					break;
				case Keys.PageDown:
					target = current + line * m_visibleLines;
					break;
				default:
					return;
			}
			MoveTo(current < 0 ? 0 : target, e.Shift);
			e.Handled = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				KillLoadingImagesEngine();
				lock (m_lock)
				{
					foreach (ListItem item in m_items)
					{
						item.Removed = true;
						ResetThumb(item);
					}
				}
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
