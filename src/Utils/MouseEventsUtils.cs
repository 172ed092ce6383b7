#region namespaces

using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Imaging;
using TelbeLia;
using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;
using System.Drawing.Drawing2D;

using AlbumMaker.Controls;



#endregion

namespace AlbumMaker.Utils
{
	/// <summary>
	/// contains mouse events handling functionality used by main screen.
	/// </summary>
	public partial class MouseEventsUtils
	{
		#region member fields
        protected CommonData m_commonData = null;

		//selected point image
        protected Image m_selPointImage = null;
        // image for the first selected element
        protected Image m_firstSelPointImage = null;

		//holds a value indicating whether image ratio should be kept during resize
        protected bool m_keepProp = false;

		//defines how the mouse is to be handled (resize, move, text edit etc.)
		public ControlMode m_controlMode = ControlMode.Select;
        
        
		//holds the tolerance value, in pixels, for double clicking
		private const int m_tolerance = 8;

		//holds the fraction of the page width (or height) to which a newly added clipart is sized
		private const double m_clipartSizeFraction = 0.25;

		private TmplFileElement m_downElement = null;
		private Point m_downPoint;
		
		//defines the mouse down time
		private DateTime m_downTime;
		
		// tool tip for displaying print warnings during MouseMove
		private ToolTip m_warningTip = new ToolTip();
		//pass through property
        public ArrayList SelectedElements
        {
            get
            {
                return m_selectedElements;
            }
        }
        public TmplFileElement SelectedElement
        {
            get 
            {
                TmplFileElement element = null;
                // The first element in the selection list is treated as the primary one; null when
                // nothing is selected.
                if (m_selectedElements != null && m_selectedElements.Count > 0)
                {
                    element = (TmplFileElement)m_selectedElements[0];
                }
                return element;
            }
        }
		//holds the elements that are selected on the screen
        private ArrayList m_selectedElements = new SelectedElementsList();

		//holds the elements that are copied from selected elements
        public ArrayList m_copiedElements = new ArrayList();

        //holds the copied pics' data
        public Hashtable m_copiedElementsData = new Hashtable();

		//holds the index of the copy page
		protected int m_copyPageIndex = -1;

		//index of copied bg item when users copy then paste bg items on bg item menu
		public int m_copiedBgItemIndex = -1;

		//holds the index of background page for copied background items
        private int m_copiedBgPageIndex = -1;

		//point where previous paste was made
        private Point m_pastePoint;

        protected Point m_copyPoint = default(Point);
        
		//helps in computing whether copied image should be placed in the center of paste point
		private int m_pasteShiftX = 0;
		private int m_pasteShiftY = 0;

		//the following three fields remember the last moving/resizing increments
		private int m_incRotate = 0;
		private int m_incCx = 0;
		private int m_incCy = 0;

		//holds name of image being dragged from listview
		protected string m_draggedImageName = string.Empty;

		protected TmplFileElement.ElTypes m_newTemplateElementType; 
      
		//point where dragging starts
		protected Point m_dragStartPoint = default(Point);
		
		//holds which resize handle is being dragged
		private ResizeHandle m_resizeHandle = ResizeHandle.None;
		
		//defines the index to be used for retrieving the displayed element
		protected int m_selectedIndex = -1;

		//defines the index to be used for retrieving the hot element
		protected int m_mouseOverIndex = -1;

		//holds bg item copied by selection from background menu
		public BgFileElement.MultipleBgItem m_copiedBgItem = null;
		
		//copied background scheme 
		public double[] m_copiedBgScheme = null;

		//holds element reference data fot drag/drop mode
		protected TmplFileElement m_draggedElement = null;
		
		//indicate dragging from list view
		protected bool m_dragFromLV = false;
    
		//indicate dragging from pic box
		protected bool m_dragFromPic = false;

		//holds a value indicating whether mouse is moving after mouse down
		protected bool m_mouseMove = false;

		//holds the type of drag operation
		public DragType m_dragType;

		//holds the height of the background element that marks whole page rather than
		//dividing it
		private double m_bgItemWholePageRelativeHeight = 0.2;

		// holds the image cursor for text edit mode
        protected Image m_textCursorImage = null;

		//used during paintsample function in cases when displaying is not wanted ( i.e. drawing the
		// vertical align control pic
		private Graphics m_picBoxGraphics = null;

        /// <summary>
        ///  set true when mouse down and false when mouse up
        /// </summary>
		private bool m_checkForClick = false;

		//holds the offset for the rotation point
		private int ROTATE_POINT_OFFSET = 30;

		//holds the bitmap cursor
        private BitmapCursor m_dragGraphicCursor = null;

        //holds the event handlers for all subscribed events (to be added/removed dynamically)
        private EventHandler m_eventHandler = null;
        private ElementPropertiesTipFrm m_helper = null;
        private ElementsListFrm m_elementsListFrm;

        [DllImport("TemplateDll.dll", EntryPoint = "IsImageFile", CharSet = CharSet.Unicode)]
        protected static extern bool IsImageFile(
         string lpszFullPathName,
         ref int pFileFormat,
         ref bool pHasAlphaChannel
        );


		#endregion

		#region constructors
		public MouseEventsUtils(CommonData commonData)
        {
			m_commonData = commonData;

			// load selection point icon
			FileStream fs = null;

			try
			{
                // Both selection handle images come from embedded resources and are scaled to the
                // resize handle size. Any failure is written to the console only, leaving the
                // images null.
                Assembly a = Assembly.GetExecutingAssembly();
                String resourceName = "AlbumMaker.Resources.selection1.gif";
                Stream s = a.GetManifestResourceStream(resourceName);
				m_selPointImage = Image.FromStream(s);
				// make sure selection point image has correct size
                m_selPointImage = m_selPointImage.GetThumbnailImage(
					PaintUtils.m_resizeHandlePixelSize,
					PaintUtils.m_resizeHandlePixelSize,
					null,
					IntPtr.Zero);
                s.Close();
                s = null;

                resourceName = "AlbumMaker.Resources.selection2.gif";
                s = a.GetManifestResourceStream(resourceName);
                m_firstSelPointImage = Image.FromStream(s);
                // make sure selection point image has correct size
                m_firstSelPointImage = m_firstSelPointImage.GetThumbnailImage(
                    PaintUtils.m_resizeHandlePixelSize,
                    PaintUtils.m_resizeHandlePixelSize,
                   null,
                   IntPtr.Zero);
                s.Close();
                s = null;
            }
			catch(Exception e1)
			{
				Console.WriteLine(e1.Message);
			}
			finally
			{
				if(fs != null)
					fs.Close();
			}

			// This Graphics belongs to the page picture box and is created once for the lifetime
			// of this object.
			m_picBoxGraphics = m_commonData.MainForm.picDisplayedPage1.CreateGraphics();
		}
		#endregion

        #region properties
		public PicInstance CopiedPic
		{
			get
			{
				PicInstance pic = null;

				// Null unless exactly one element is copied and it is a picture.
				if(m_copiedElements.Count == 1 &&
					m_copiedElements[0] is PicInstance)
				{
					pic = (PicInstance)m_copiedElements[0];
				}

				return pic;
			}
		}

		/// <summary>
		/// checks whether only images selected
		/// </summary>
		public bool OnlyImagesSelected
		{
			get
			{
				// False for an empty selection; otherwise true only if every element is a picture
				// with a non-empty file name.
				bool onlyImages = false;
				foreach (TmplFileElement el in m_selectedElements)
				{
					onlyImages = (el is PicInstance && ((PicInstance)el).FileName != string.Empty);
					if (!onlyImages)
						break;
				}
				return onlyImages;
			}
		}

		/// <summary>
		/// checks whether only images copyed
		/// </summary>
		public bool OnlyImagesCopyed
		{
			get
			{
				// Same rule as OnlyImagesSelected, applied to the copied elements.
				bool onlyImages = false;
				foreach (TmplFileElement el in m_copiedElements)
				{
					onlyImages = (el is PicInstance && ((PicInstance)el).FileName != string.Empty);
					if (!onlyImages)
						break;
				}
				return onlyImages;
			}
		}

		/// <summary>
		/// returns copied text if there is text in copy list
		/// </summary>
		public TxtInstance CopiedTxt
		{
			get
			{
				// Null unless exactly one element is copied and it is a text element.
				if( m_copiedElements.Count != 1 ) return null;

				TmplFileElement el = (TmplFileElement)m_copiedElements[0] ;
				if( el.Type != TmplFileElement.ElTypes.TextElement ) return null;

				return (TxtInstance)el;
			}
		}

		/// <summary>
		/// returns true if there is one text in copy list
		/// </summary>
		public bool OneTxtSelected
		{
			get
			{
				bool valid = false;

				if ((valid = m_copiedElements.Count == 1))
				{
					valid = (m_copiedElements[0] as TmplFileElement).Type == TmplFileElement.ElTypes.TextElement;
				}

				return valid;
			}
		}

        public bool OneRTFItemSelected
        {
            get
            {
                bool valid = false;

                if ((valid = m_copiedElements.Count == 1))
                {
                    valid = (m_copiedElements[0] as TmplFileElement).Type == TmplFileElement.ElTypes.RTFText;
                }

                return valid;
            }
        }
        #endregion

		#region implementation

        #region event handlers

		/// <summary>
		/// event handler for MainForm MouseUp event
		/// </summary>
        public void OnMainMouseUp()
		{
			// While an element is being added, clicks outside the page must not end the drag.
			if (m_dragType == DragType.AddElement) {
				return;
            }
            
			// Any click on the main form ends a pending drag, and the paste point is reset to
			// (-1,-1) so the next paste does not reuse the old location.
			DraggingDone();
            //reset paste point
            m_pastePoint = new System.Drawing.Point(-1, -1);
        }

		/// <summary>
		/// event handler for MainForm MouseDown event
		/// </summary>
        public void OnMainMouseDown()
        {
			if(m_dragType == DragType.AddElement)
				return;
			DraggingDone();
            //reset paste point
            m_pastePoint = new System.Drawing.Point(-1, -1);
        }
		/// <summary>
		/// event handler for PictureBox MouseDown event
		/// </summary>
        public void OnMouseDown(object sender, MouseEventArgs e)
        {
			if (m_commonData.DisplayType != DisplayTypes.Album) 
				return;

			if (m_commonData.PageTemplate1 == null)
				return;

            // External cover album is not editable
			if (GeneralUtils.IsExternalCoverAlbum(m_commonData.AlbumData) && GeneralUtils.IsAlbumCover(m_commonData, m_commonData.Page1))
                return;
            
            m_pastePoint = m_downPoint = e.Location;
			m_downTime = System.DateTime.Now;

			// right click
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                HandleRightButtonDown(sender, e);
            }
				// left click
			else if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				HandleLeftButtonDown(sender, e);
			}
		}
        /// <summary>
        /// 显示具体的菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleRightButtonDown(object sender, MouseEventArgs e)
        {
            // 鼠标模型置为模型选择
            m_controlMode = ControlMode.Select;
            // 刷新主窗体的右窗体
            m_commonData.MainForm.picDisplayedPage1.Invalidate();

            // Elements are searched at the screen position of the cursor; the true argument is
            // passed to FindClickedElements along with it.
            FindClickedElements(Control.MousePosition, true);
            
            // 选中没有，显示背景的菜单
            if (m_selectedElements.Count == 0)
            {
                // With nothing hit, the background menu is built for the background item under the
                // click.
                m_commonData.MainForm.EditUtil.BuildRightClickOnBackgroundMenu(GetBackgroundItem(e.Location)).Show(m_commonData.MainForm.picDisplayedPage1, e.Location);
            }
            else
            {
                // 选中的是元素则弹出元素的菜单
                ArrayList selectedElementListWithoutLock;

                // 去掉锁元素操作
                if (m_commonData.IsLabUser)
                {
                    selectedElementListWithoutLock = m_selectedElements;
                }
                else
                {
                    selectedElementListWithoutLock = new ArrayList();
                    foreach (TmplFileElement element in m_selectedElements)
                    {
                        if (element.EditType != EditTypes.Locked)
                        {
                            selectedElementListWithoutLock.Add(element);
                        }
                    }
                }

                if (selectedElementListWithoutLock.Count > 0)
                {
                    m_commonData.MainForm.EditUtil.BuildRightClickOnElementMenu(selectedElementListWithoutLock).Show(m_commonData.MainForm.picDisplayedPage1, e.Location);
                }
            }
        }

		private void HandleLeftButtonDown(object sender, MouseEventArgs e)
		{
            //reset rotate/increase  move/resize etc.
            m_incRotate = 0;
            m_incCx = 0;
            m_incCy = 0;

			System.Drawing.Point clickedPoint = new System.Drawing.Point(e.X, e.Y);

			TmplFileElement foundElement = FindElementUnderMousePoint(m_commonData.PageTemplate1, clickedPoint);

            // 如果找到的元素没有被选中并且处于添加元素模式，则元素置为空。用于防止误选。
			if (foundElement != null)
            {
				//in case of move/resize don't accept click not on selected element
				if (!(m_checkForClick = m_selectedElements.Contains(foundElement)) 
						&& m_dragType == DragType.AddElement)
				{
					foundElement = null;
				}
            }

            //set multiselect mode to true when Ctrl key down 
            SelectElement(foundElement, !(Control.ModifierKeys == Keys.Control));

            // 图片拖拽
            m_dragFromPic = true;

            //repaint
            m_commonData.MainForm.picDisplayedPage1.Invalidate();
		}
        /// <summary>
        /// event handler for PictureBox MouseUp event
        /// </summary>
        public void OnMouseUp(object sender, MouseEventArgs e)
		{
			// 左键弹出时，判断是否拖拽图片
			// 如果是点击图片则还不能真正移动元素
			// 要等到窗体弹起并且在中间没有拖拽时才真正执行元素的移动
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // 右键弹起，不作任何操作！
                return;
            }

            if (m_commonData.DisplayType != DisplayTypes.Album) return;

            if (m_commonData.PageTemplate1 == null)
                return;

            // External cover album is not editable
            if (GeneralUtils.IsExternalCoverAlbum(m_commonData.AlbumData) && GeneralUtils.IsAlbumCover(m_commonData, m_commonData.Page1))
                return;

            ElementTipHide();

			bool isClick = true;

			//get the max time for a double click
			if (isClick = (System.DateTime.Now <= m_downTime.AddMilliseconds(System.Windows.Forms.SystemInformation.DoubleClickTime)))
			{
				//get the double click search
				Rectangle searchArea = new Rectangle(
					m_downPoint.X - SystemInformation.DoubleClickSize.Width / 2,
					m_downPoint.Y - SystemInformation.DoubleClickSize.Height / 2,
					SystemInformation.DoubleClickSize.Width,
					SystemInformation.DoubleClickSize.Height);

				isClick = searchArea.Contains(e.Location);
			}

			if (!isClick)
			{
				//reset list view drag mode flag
				m_dragFromLV = false;

                //indicate whether sample was updated
                bool setRefresh = false;

                //get the area which we consider a drag (not just a small mouse twitch)
                Rectangle dragArea = new Rectangle(
                    new Point(m_downPoint.X - SystemInformation.DragSize.Width / 2, 
							  m_downPoint.Y - SystemInformation.DragSize.Height / 2),
                    SystemInformation.DragSize);
				
				// Releases inside the system drag rectangle around the down point are treated as
				// twitches and change nothing; Select mode also applies nothing.
				if (!dragArea.Contains(e.Location) && (m_controlMode != ControlMode.Select))
				{
                    // A page that is not editable drops the selection and shows a message instead
                    // of applying the change, so locked pages are never moved or resized.
                    if (m_commonData.PageTemplate1.EditType != EditTypes.Editable)
                    {
                        ClearSelected();
                        m_commonData.MainForm.picDisplayedPage1.Invalidate();

                        CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(55023), ApplicationTexts.Global.Text(3));
                           
                        return;
                    }

                    if (m_controlMode == ControlMode.Move)
                    {
                        setRefresh = MoveSelected(m_incCx, m_incCy);
                    }
                    else if (m_controlMode == ControlMode.Resize)
                    {
                        setRefresh = ResizeSelected(m_incCx, m_incCy);
                    }
                    else if (m_controlMode == ControlMode.Rotate)
                    {
                        setRefresh = RotateSelected(m_incRotate);
                    }

					//restore drag type
                     if (setRefresh)
                     {
                           m_commonData.MainForm.UpdateDisplayedSample();
                     }
					// Mode and drag type go back to Select and None after every applied change, so
					// the next mouse move starts from hover handling.
					m_dragType = DragType.None;
				
					m_controlMode = ControlMode.Select;
					m_commonData.MainForm.picDisplayedPage1.Refresh();
				}
			}			
			else
			{
				// A click on the page while adding an element leaves text drag mode instead of
				// changing the selection.
				if (m_dragType == DragType.AddElement 
					&& (sender == m_commonData.MainForm.picDisplayedPage1))
				{
					ExitTextDragMode();
					return;
				}

				//update flag
				if (m_checkForClick)
				{
					//get flag value
					m_checkForClick = false;

					TmplFileElement selElement = FindElementUnderMousePoint(m_commonData.PageTemplate1, e.Location);

					// Only a click on an element that was already selected at mouse down reaches
					// here. With Ctrl held, or when it is the only selected element, the click
					// toggles it off; otherwise it becomes the sole selection.
					if (selElement != null && IsSelectedElement(selElement))
					{
						bool isMulSel = true;

						//decide whether it is multyselect mode
						if (!(isMulSel = (System.Windows.Forms.Control.ModifierKeys == Keys.Control)))
							isMulSel = (m_selectedElements.Count == 1);

						if (isMulSel)
							UnSelectElement(selElement);
						else
							SelectElement(selElement, true);
						//always repaint to insure correct display
						m_commonData.MainForm.picDisplayedPage1.Invalidate();
					}
				}
			}
        }
        /// <summary>
        /// event handler for PictureBox MouseEnter event
        /// </summary>
		public void OnMouseEnter(object sender, EventArgs e)
		{

			m_commonData.MainForm.Cursor = (IsDraggingFromListView()) ?
				OverrideDragCursorBmp(Cursors.Default) :
            Cursors.Default;

			m_commonData.MainForm.picDisplayedPage1.Invalidate();
        }

        //handle picbox mouse move
        public void OnMouseMove(MouseEventArgs e)
		{
			if (m_commonData.DisplayType != DisplayTypes.Album) return;

			if (m_dragType == DragType.AddElement)
				return;

            // External cover album is not editable
            if (GeneralUtils.IsExternalCoverAlbum(m_commonData.AlbumData) && GeneralUtils.IsAlbumCover(m_commonData, m_commonData.Page1))
            {
                return;
            }

            System.Drawing.Point p = new Point(e.X, e.Y); 

            //no key pressed - mouse hover action
            if (Control.MouseButtons == MouseButtons.None)
            {
                m_controlMode = ControlMode.Select;

                PrintWarningTypes wt = PrintWarningTypes.Unknown;
                
                // The tooltip text is set only while it is empty, so the text is not reset on
                // every mouse move while the pointer stays over the same warning.
                if (NeedsDisplayWarning(p, ref wt))
                {
                    if (string.IsNullOrEmpty(m_warningTip.GetToolTip(m_commonData.MainForm.picDisplayedPage1)))
                    {
                        string wMsg;
                        if (wt == PrintWarningTypes.MinorResolution)
                        {
                            m_warningTip.ToolTipIcon = ToolTipIcon.Warning;
                            m_warningTip.ToolTipTitle = ApplicationTexts.Global.Text(61149);
                            wMsg = ApplicationTexts.Global.Text(10318);
                        }
                        else if (wt == PrintWarningTypes.CriticalResolution)
                        {
                            m_warningTip.ToolTipIcon = ToolTipIcon.Error;
                            m_warningTip.ToolTipTitle = ApplicationTexts.Global.Text(61150);
                            wMsg = ApplicationTexts.Global.Text(10260);
                        }
                        else if (wt == PrintWarningTypes.ColorSpace)
                        {
                            m_warningTip.ToolTipIcon = ToolTipIcon.Error;
                            m_warningTip.ToolTipTitle = ApplicationTexts.Global.Text(61151);
                            wMsg = ApplicationTexts.Global.Text(13070);
                        }
                        else
                        {
                            m_warningTip.ToolTipIcon = ToolTipIcon.Error;
                            m_warningTip.ToolTipTitle = "Something is wrong...";
                            wMsg = "Something is wrong...";
                        }
                        m_warningTip.SetToolTip(m_commonData.MainForm.picDisplayedPage1, wMsg);
                    }
                    m_commonData.MainForm.picDisplayedPage1.Cursor = Cursors.Help; //Warning Message under the Cursor
                }
                else
                {
                    // Clearing all tooltips here lets the next warning set its text again.
                    m_warningTip.RemoveAll();
                    //set control cursor automatically by control mode
                    m_commonData.MainForm.picDisplayedPage1.Cursor = GetCursor(p);
                }

                m_commonData.MainForm.picDisplayedPage1.Refresh();
            }
                //not multiple selection mode and the left mouse key is down
            else if (Control.MouseButtons == MouseButtons.Left)
            {
				if (m_controlMode == ControlMode.Select)
				{
					//area not containing the mouse down click 
					Rectangle rd = new Rectangle(
						new Point(m_downPoint.X - SystemInformation.DragSize.Width / 2, m_downPoint.Y - SystemInformation.DragSize.Height / 2),
						SystemInformation.DragSize);
					if (!rd.Contains(p))
					{
						//a drag operation is about to start in the picbox;
						//determine which element was under the mousedown point
						TmplFileElement downElement = FindElementUnderMousePoint(m_commonData.PageTemplate1, m_downPoint);
						if (downElement != null)
						{						
							//determine which control mode is to be used
							if ((m_resizeHandle = GetResizeHandle(downElement, m_downPoint)) == ResizeHandle.None)
								m_controlMode = ControlMode.Move;
							else if (m_resizeHandle == ResizeHandle.Rotate)
							{
								//set the element reference
								m_downElement = downElement;
								m_controlMode = ControlMode.Rotate;
							}
							else
								m_controlMode = ControlMode.Resize;
						}
					}
				}
				if (m_controlMode == ControlMode.Move)
				{
					// Increments are measured from the mouse down point, not from the previous
					// move, so they are the total offset; paint and mouse up apply them as a
					// whole.
					m_incCx = p.X - m_downPoint.X;
                    m_incCy = p.Y - m_downPoint.Y;

					ElementTipShow(delegate(TmplFileElement element)
					{
						ElementTipUpdateLocation(element,
							m_incCx,
							m_incCy,
							m_commonData.MainForm.Grid.Snap,
							m_commonData.MainForm.Grid.Size,
							GetGridOffset(m_commonData.PageTemplate1, m_commonData.MainForm.Grid));
					});

					//change the cursor
					m_commonData.MainForm.picDisplayedPage1.Cursor = GetMoveCursor(p);
					//repaint display
					m_commonData.MainForm.picDisplayedPage1.Refresh();
				}
				else if (m_controlMode == ControlMode.Resize)
				{
					//update resize delta
                    m_incCx = p.X - m_downPoint.X;
                    m_incCy = p.Y - m_downPoint.Y;

					ElementTipShow(delegate(TmplFileElement element)
					{
						ElementTipUpdateSize(element, m_incCx, m_incCy, m_resizeHandle, m_keepProp);
					});

					//adjust cursor accordingly
					m_commonData.MainForm.picDisplayedPage1.Cursor = GetResizeCursor(m_resizeHandle);
					//repaint display
					m_commonData.MainForm.picDisplayedPage1.Refresh();
				}
				else if (m_controlMode == ControlMode.Rotate)
				{
                    // With one selected element the angle is taken around that element and shown
                    // in the tip; otherwise it is taken around the element pressed at mouse down.
                    if (m_selectedElements.Count == 1)
                    {
                        m_incRotate = CalculateRotateIncrement((TmplFileElement)m_selectedElements[0], p);
                        ElementTipShow(delegate(TmplFileElement element)
                        {
                            ElementTipUpdateRotate(element, m_incRotate);
                        });
                    }
                    else
                    {
                        m_incRotate = CalculateRotateIncrement(m_downElement, p);   
                    }
					//adjust cursor
					m_commonData.MainForm.picDisplayedPage1.Cursor = GetResizeCursor(m_resizeHandle);
					//repaint display
					m_commonData.MainForm.picDisplayedPage1.Refresh();
				}
				else if (m_controlMode == ControlMode.Select)
				{
                    //按住Shift时拖动画布
					if (m_commonData.Zoom > 0)
					{
						// Shift plus left drag in Select mode pans a zoomed page instead of
						// selecting.
						if (Control.ModifierKeys == Keys.Shift)
						{
							if (m_commonData.MainForm.picDisplayedPage1.Parent is ScrollableControl)
							{
								ScrollableControl c = m_commonData.MainForm.picDisplayedPage1.Parent as ScrollableControl;

								// Panning only happens when the zoomed page is larger than the
								// visible client area in at least one direction; otherwise the
								// scroll position is left alone.
								if (c.ClientRectangle.Width < c.DisplayRectangle.Width ||
									c.ClientRectangle.Height < c.DisplayRectangle.Height)
								{
									// 刷新鼠标移动标志
									m_commonData.MainForm.picDisplayedPage1.Cursor = Cursors.SizeAll;

									// AutoScrollPosition reads back negative but is set with
									// positive values, so the current position is negated before
									// the mouse delta is subtracted. m_downPoint is then moved by
									// the shift the page box made, so the next move scrolls only by
									// the new delta rather than the total since mouse down.
									Point oldScroll = c.AutoScrollPosition;
									c.AutoScrollPosition = new Point(
										-oldScroll.X + m_downPoint.X - p.X,
										-oldScroll.Y + m_downPoint.Y - p.Y);
									m_downPoint = new Point(
										p.X - (c.AutoScrollPosition.X - oldScroll.X),
										p.Y - (c.AutoScrollPosition.Y - oldScroll.Y));
								}
							}
						}
						else
						{
							m_commonData.MainForm.picDisplayedPage1.Cursor = Cursors.Default;
						}
					}
				}
            }

            //Dragging From Image Box to Template
			if (!m_dragFromPic) return;
            if (m_controlMode != ControlMode.Move) return;

			// If the mouse moves a certain sensitive distance then start a drag
			Point dist = new Point(Math.Abs(m_dragStartPoint.X - p.X), Math.Abs(m_dragStartPoint.Y - p.Y));
			float dragSensitivity = (float)Math.Sqrt(dist.X * dist.X + dist.Y * dist.Y);

            if (dragSensitivity < 10.0f)
                return;

            if (m_selectedElements.Count != 1) return;

            // 设置拖拽模式为拖拽物理
            m_dragType = DragType.PicBox;
        }

        /// <summary>
        ///  called on MouseMove to calculate the rotate increment
        /// </summary>
        /// <param name="elemnent"></param>
        /// <param name="mousePoint"></param>
        /// <returns></returns>
        private int CalculateRotateIncrement(TmplFileElement elemnent, Point mousePoint)
        {
            if (elemnent != null)
            {
                //calculate middle point of the elemnent
                int cX = elemnent.Left + elemnent.Width / 2;
                int cY = elemnent.Top + elemnent.Height / 2;
                //x axis difference
                int xDiff = cX - mousePoint.X;
                //y axis difference
                int yDiff = cY - mousePoint.Y;
                //get the mouse down point relative to element center
                int prevXDiff = cX - m_downPoint.X;
                int prevYDiff = cY - m_downPoint.Y;

                // Angle change in degrees between the mouse-down point and the current point, both
                // taken from the element centre; sign follows screen coordinates, where y grows
                // downward. Example: centre (100,100), down at (150,100), now at (100,150):
                // Atan2(-50,0) - Atan2(0,-50) = -pi/2 - pi = -3pi/2, giving -270. The result is
                // not normalised into -180..180.
                return (int)(180 *
                    (Math.Atan2((double)yDiff, (double)xDiff) -
                    Math.Atan2((double)prevYDiff, (double)prevXDiff))
                        / Math.PI);
            }

            return 0;
        }

        /// <summary>
        /// event handler for PictureBox Paint event
        /// 绘制放大缩小的矩形框！
        /// </summary>
        public void OnPaint(PaintEventArgs e)
		{
			if (m_commonData.DisplayType != DisplayTypes.Album)
			{
				//delegate displayed page painting to paint utilities
				// 绘制其他类型的图片，直接按照制定的位置，大小绘制
				m_commonData.PaintUtils.PaintDisplayedPage(m_commonData, m_commonData.MainForm, e.Graphics);
				return;
			}

			// delegate displayed page painting to paint utilities
			if (m_commonData.PageTemplate1 != null)
			{
				// Selection, move, resize and rotate previews are drawn only on editable pages,
				// for every selected element; the first selected element is flagged so it can use
				// its own handle image.
				if (m_commonData.PageTemplate1.EditType == EditTypes.Editable)
				{
					//if of controlmode
					switch (m_controlMode)
					{
							//if select
						case ControlMode.Select:

							foreach (TmplFileElement el in m_selectedElements) {
                                //draw the selection
                                DrawMovePreview(e.Graphics, el, 0, 0,
                                    object.ReferenceEquals(SelectedElement, el), false, SizeF.Empty, SizeF.Empty);

                            }

							break;
							//if move
						case ControlMode.Move:

							//draw selected elements frame at move point
							foreach (TmplFileElement el in m_selectedElements) {
                             DrawMovePreview(e.Graphics, el, m_incCx, m_incCy,
								 object.ReferenceEquals(SelectedElement, el),
								 m_commonData.MainForm.Grid.Snap,
								 m_commonData.MainForm.Grid.Size,
								 GetGridOffset(m_commonData.PageTemplate1, m_commonData.MainForm.Grid));
							}

							break;

							//if resize
						case ControlMode.Resize:

							//distinguish between corner resize and resize by middle handle
							m_keepProp = (Control.ModifierKeys == Keys.Shift);

							//draw selection at top left with desired size 
							foreach (TmplFileElement el in m_selectedElements) {
                                DrawResizePreview(e.Graphics, el, m_incCx, m_incCy,
                                        m_keepProp, m_commonData.MainForm.Grid.Snap, m_commonData.MainForm.Grid.Size,
                                        m_resizeHandle, object.ReferenceEquals(SelectedElement, el));
							}

							break;
							//if rotate
						case ControlMode.Rotate:

							foreach (TmplFileElement el in m_selectedElements)
							{
                                DrawRotatePreview(e.Graphics, el, m_incRotate,
									object.ReferenceEquals(SelectedElement, el));
							}
							break;

					}
				}

				Point p = m_commonData.MainForm.picDisplayedPage1.PointToClient(Control.MousePosition);

				//画边框
				if (Control.MouseButtons == MouseButtons.Left &&
					m_commonData.PageTemplate1.EditType == EditTypes.Editable)
				{
					if (m_dragType == DragType.ImageList ||
						m_dragType == DragType.PicBox)
					{
						//check whether even able
						bool okToDraw = true;

						//check validity - can't drop img from list view on external cover
						if (m_commonData.DisplayType == DisplayTypes.Album &&
							GeneralUtils.IsExternalCoverAlbum(m_commonData.AlbumData) &&
							GeneralUtils.IsAlbumCover(m_commonData, m_commonData.Page1))
						{
							okToDraw = false;
						}

						//check validity - can't move or resize element not on current page
						//if multiple selection has elements not on this page then invalid
						if (okToDraw && (m_dragType == DragType.PicBox) && !OneImageSelected())
						{
							okToDraw = false;
						}

						//画一个边框来提示
						if (okToDraw)
						{
							DrawPicboxBorder(m_commonData.MainForm.picDisplayedPage1.ClientRectangle,
								p,
								m_commonData.PageTemplate1,
								GeneralUtils.AllowLeftRightLayout(m_commonData.AlbumData.AlbumTypeData,
								GeneralUtils.GetAlbumPageType(m_commonData, m_commonData.Page1)),
								e.Graphics);
						}
					}
					else if (m_dragType == DragType.BG &&
						m_commonData.PageTemplate1.EditType == EditTypes.Editable)
					{
						//check for the availability of the dragged background, check whether binding
						//is not Coil, or in case binding is coil check if current page is a cover page -
						//background marking is displayed only on cover pages for Coil binding
						bool okToDraw = false;

						// Standard binding always shows the background marking; any other binding
						// shows it only on a cover page whose page type allows a multi-part
						// layout.
						if (m_commonData.AlbumData.TemplateSetData.BindingMethod == BindingMethodTypes.Standard)
							okToDraw = true;
						else if (GeneralUtils.IsAlbumCover(m_commonData, m_commonData.Page1))
							okToDraw = GeneralUtils.AllowMultiPartLayout(m_commonData.AlbumData.AlbumTypeData,
								GeneralUtils.GetAlbumPageType(m_commonData, m_commonData.Page1));
						else
							okToDraw = false;

						//画出背景标记
						if (okToDraw)
						{
							DrawBackgroundMarking(
								m_commonData.MainForm.picDisplayedPage1.ClientRectangle,
								m_commonData.PageTemplate1,
								GeneralUtils.AllowMultipleBackground(m_commonData.AlbumData.AlbumTypeData,
								GeneralUtils.GetAlbumPageType(m_commonData, m_commonData.Page1)),
								GeneralUtils.AllowLeftRightLayout(m_commonData.AlbumData.AlbumTypeData,
								GeneralUtils.GetAlbumPageType(m_commonData, m_commonData.Page1)),
								e.Graphics);
						}
					}
				}
                
				// 绘制页面
				m_commonData.PaintUtils.PaintDisplayedPage(m_commonData, m_commonData.MainForm, e.Graphics);

				//画出分析线
				bool drawGrid = !GeneralUtils.IsAlbumCover(m_commonData, m_commonData.Page1) ||
					!GeneralUtils.IsExternalCoverAlbum(m_commonData.AlbumData);

				if (drawGrid)
				{
					DrawGrid(e.Graphics);
				}
			}
		}

		/// <summary>
		/// event handler for PictureBox MouseLeave event
		/// </summary>
		public void OnMouseLeave(object sender, EventArgs e)
        {
			// While dragging from the list view, leaving the page shows the "no" drag cursor.
			m_commonData.MainForm.Cursor = (IsDraggingFromListView()) ?
				OverrideDragCursorBmp(Cursors.No) :
				Cursors.Default;

            UpdateControlCursors();
        }
        #endregion

		#endregion //end of implementation	
	}
}
