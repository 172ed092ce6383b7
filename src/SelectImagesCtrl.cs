#region Using clause

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

using TelbeLia;
using TelbeLia.Controls;
using TelbeLia.Utilities;
using System.Text.RegularExpressions;

#endregion

namespace AlbumMaker
{
    #region class SelectImagesCtrl

    /// <summary>
    /// Select pictures User Control Class.
    /// Implements a control to select pictures for an album
    /// </summary>
    public class SelectImagesCtrl : System.Windows.Forms.UserControl
    {
        #region Declarations

        #region Win32 enums

        /// <summary>
        /// Modes of input handling for the control.
        /// </summary>
        protected enum Mode
        {
            /// <summary>
            /// Loaded images are selected from local hard disk.
            /// </summary>
            Local,
            /// <summary>
            /// Loaded images are selected from Web Share Repository.
            /// </summary>
            PhotoShare,

            /// <summary>
            /// Pictures come from manager nodes mirrored as folders under m_facebookRootPath;
            /// OnRemovePictures treats this mode like Local, comparing against the folder selected
            /// in extTreeCtrl.
            /// </summary>
            Facebook
        }

        // RightToLeft layout
        const int WS_EX_LAYOUTRTL = 0x400000;
        /// <summary>
        /// CreateParams ORs both flags into ExStyle when the application texts are right-to-left,
        /// mirroring this control's layout without passing the mirroring on to child windows.
        /// </summary>
        const int WS_EX_NOINHERITLAYOUT = 0x100000;

        #endregion Win32 enums

        #region User Controls

        #region Buttons

        /// <summary>
        /// Source selectors; all three share radCheckedChanged, and OnLoad shows radLocal only when
        /// at least one of the other two is shown.
        /// </summary>
        private TelbeLia.Controls.ImageRadioButtonCtrl radWeb;
        private TelbeLia.Controls.ImageRadioButtonCtrl radLocal;

        /// <summary>
        /// btnZoomIn and btnZoomOut step the grid of mplvPictures, the AlbumPic pair step
        /// mplvAlbumPictures, all through Zoom.
        /// </summary>
        public TelbeLia.Controls.ImagePushButtonCtrl btnAlbumPicZoomOut;
        public TelbeLia.Controls.ImagePushButtonCtrl btnAlbumPicZoomIn;
        public TelbeLia.Controls.ImagePushButtonCtrl btnZoomOut;
        public TelbeLia.Controls.ImagePushButtonCtrl btnZoomIn;
        /// <summary>
        /// bntSelAllPic selects every shown picture and runs OnAddPictures; bntSelAllAlbumPic
        /// selects every album picture and runs OnRemovePictures.
        /// </summary>
        private TelbeLia.Controls.ImagePushButtonCtrl bntSelAllAlbumPic;
        private TelbeLia.Controls.ImagePushButtonCtrl bntSelAllPic;

        #endregion Buttons

        #region List Views

        /// <summary>
        /// mplvAlbumPictures shows the entries of m_selectedPictures labelled with their adjusted
        /// names; mplvPictures shows the current folder or web folder, leaving out anything already
        /// in the album.
        /// </summary>
        public TelbeLia.Controls.TelbeLiaListView mplvAlbumPictures;
        public TelbeLia.Controls.TelbeLiaListView mplvPictures;

        #endregion List Views

        #region TreeView and ExtendedTreeCtrl

        /// <summary>
        /// Local folder tree; in Facebook mode it also browses the mirrored folders under
        /// m_facebookRootPath, and its selection drives both the local and the Facebook loading
        /// paths.
        /// </summary>
        public TelbeLia.Controls.FileBrowser.FolderBrowser extTreeCtrl;

        #endregion TreeView

        /// <summary>
        /// Move the selection between the two lists; HandleCustomization mirrors the add button's
        /// images in right-to-left layout.
        /// </summary>
        private TelbeLia.Controls.ImagePushButtonCtrl btnAddPictures;
        private TelbeLia.Controls.ImagePushButtonCtrl btnRemovePictures;

        #endregion User Controls

        #region Label controls

        /// <summary>
        /// SetForeColor recolours all six labels together.
        /// </summary>
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label lblDirInfo;
        public System.Windows.Forms.Label lblSelectInfo;

        #endregion Label controls

        #region Global Data

        /// <summary>
        /// Backing delegate for ImagesCountChanged; OnAddPictures raises it only when some source
        /// pictures were selected, OnRemovePictures raises it on every call.
        /// </summary>
        private EventHandler m_imagesCountChanged;
        /// <summary>
        /// Occurs when the images count in the list of selected images has been changed.
        /// </summary>
        public event EventHandler ImagesCountChanged
        {
            // Synchronized makes the accessor lock on this instance, so concurrent subscriptions
            // cannot lose each other's handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_imagesCountChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_imagesCountChanged -= value; }
        }


        /// <summary>
        /// The last input pictures folder
        /// </summary>
        string m_lastPicturesFolder = string.Empty;

        /// <summary>
        /// Holds the Local is PhotoShare Working Mode
        /// </summary>
        Mode m_localMode;

        /// <summary>
        /// Common data.
        /// </summary>
        AlbumMaker.Utils.CommonData m_commonData;

        /// <summary>
        /// Pointer to the array of existing file names.
        /// </summary>
        string[] m_existingFiles;

        /// <summary>
        /// List of existing file names.
        /// </summary>
        List<string> m_existingNames;

        /// <summary>
        /// Gets or sets the common data.
        /// </summary>
        public AlbumMaker.Utils.CommonData CommonData
        {
            get { return m_commonData; }
            set { m_commonData = value; }
        }

        /// <summary>
        /// Gets or sets the array of existing file names.
        /// </summary>
        public string[] ExistingFiles
        {
            get { return m_existingFiles; }
            set
            {
                // Only the file-name part of each path is kept in m_existingNames, which
                // GetExistingNames adds to the names new album entries must avoid; null clears
                // both. Example: C:\a\x.jpg and D:\y.png give x.jpg and y.png.
                if ((m_existingFiles = value) != null)
                {
                    m_existingNames = new List<string>();
                    for (int i = 0; i < m_existingFiles.Length; i++)
                        m_existingNames.Add(Path.GetFileName(m_existingFiles[i]));
                }
                else
                    m_existingNames = null;
            }
        }

        // A list of selected source files and the corresponding file names in the result.
        Dictionary<string, string>
            m_selectedPictures = new Dictionary<string, string>();

        /// <summary>
        /// Gets the list of selected source files and the corresponding 
        /// file names in the result.
        /// </summary>
        public Dictionary<string, string> SelectedPictures
        {
            // Returns the live dictionary, so callers see later additions and removals, and any
            // change they make affects this control.
            get { return m_selectedPictures; }
        }

        // Negative images
        Dictionary<PictureFileData.PictureFileState, string>
            m_invalidFileThumbnails = new Dictionary<PictureFileData.PictureFileState, string>();

        // Imported from Shared PhotoShare
        Dictionary<string, PhotoShareSDK.PhotoShare_Image>
            m_sharedImages = new Dictionary<string, PhotoShareSDK.PhotoShare_Image>();

        // Background and cliparts files list
        List<string>
            m_backgounds = new List<string>(),
            m_cliparts = new List<string>();

        // Gets the image file names within directory.
        void CollectImages(string directory, List<string> images)
        {
            // Walks directory and every subfolder, collecting bare file names of picture files, so
            // a name found in two folders is listed once; a\x.jpg and b\x.jpg yield one x.jpg. An
            // exception while listing a folder is reported through OnException and ends the scan
            // of that folder only, keeping names already collected. A null or empty directory adds
            // nothing.
            if (!string.IsNullOrEmpty(directory))
            {
                try
                {
                    FileSystemInfo[] infos = new DirectoryInfo(directory).GetFileSystemInfos();
                    for (int i = 0; i < infos.Length; i++)
                        if (infos[i] is FileInfo)
                        {
                            if (PictureFileData.CheckPictureFileExtention(infos[i].Name) &&
                                !images.Contains(infos[i].Name))
                                images.Add(infos[i].Name);
                        }
                        else
                            if (infos[i] is DirectoryInfo)
                                CollectImages(infos[i].FullName, images);
                }
                catch (Exception e)
                {
                    AlbumMaker.Utils.GeneralUtils.OnException(e);
                }
            }
        }

        /// <summary>
        /// Filled by PhotoShare_Init in PhotoShareLognin and used as the text of the web tree's
        /// root node.
        /// </summary>
        string m_photoShareAccountName = string.Empty;

        // This flag indicates if Photo Share login had succussfully been performed
        bool m_photoShareLogin;

        #endregion Global Data

        #endregion Declarations

        #region Class init/term

        /// <summary>
        /// Instantiates an object of the SelectImagesCtrl.
        /// Standard c-tor of the class.
        /// </summary>
        public SelectImagesCtrl()
        {
            InitializeComponent();

            // Right-aligns the two title labels when the global application texts are
            // right-to-left; the null check lets the control be built when no texts are loaded.
            if (!DesignMode && TelbeLia.Utilities.ApplicationTexts.Global != null && TelbeLia.Utilities.ApplicationTexts.Global.RightToLeft)
                label1.TextAlign =
                    label4.TextAlign = ContentAlignment.MiddleRight;
        }

        #endregion Class init/term

        #region Overrides

        /// <summary>
        /// Handles OnLoad event of the control derived from the windows.forms.control.
        /// Initializes all objects.
        /// </summary>
        /// <param name="e">event argument.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Loading runs only outside design mode and needs m_commonData set first, since
            // MainForm.Profile, ResourcesFolder and the config folders are read through it.
            if (!DesignMode)
            {
                // Initialize last pictures folder
                m_lastPicturesFolder = Environment.GetFolderPath(
                    Environment.SpecialFolder.MyPictures);
                // GetPrivateProfileString returns the count of characters copied; with My Pictures
                // passed as the default, a missing key still yields My Pictures when that path
                // resolves. The folder then falls back from the stored path to My Pictures and on
                // to Desktop when a candidate does not exist; any exception leaves it empty.
                try
                {
                    // Get last pictures folder path.
                    StringBuilder buff = new StringBuilder(1024);
                    if (TelbeLia.Utilities.Win32Api.GetPrivateProfileString("SELECT_PICTURES",
                        "LAST_PICTURES_FOLDER", m_lastPicturesFolder, buff,
                        buff.Capacity, m_commonData.MainForm.Profile) > 0)
                    {
                        // If folder doesn't exist, use My Pictures
                        if (!Directory.Exists(m_lastPicturesFolder =
                            buff.ToString()))
                            // If um Pictures folder doesn't exist either, use Desktop.
                            if (!Directory.Exists(m_lastPicturesFolder =
                                Environment.GetFolderPath(Environment.SpecialFolder.MyPictures)))
                                m_lastPicturesFolder =
                                    Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    }
                }
                catch
                {
                    m_lastPicturesFolder = string.Empty;
                }

                // PictureFileData is used through its type here, so this setting applies to every
                // user of that class, and it is set before any placeholder path is needed.
                PictureFileData.ResourcesFolder = m_commonData.ResourcesFolder;

                // The wait cursor covers the recursive scans of the background and clipart
                // folders, whose names GetExistingNames later keeps new album names away from.
                Application.UseWaitCursor = true;

                CollectImages(m_commonData.ConfigData.BackgroundFolder, m_backgounds);
                CollectImages(m_commonData.ConfigData.ClipartFolder, m_cliparts);

                #region Logon to Photo Share

                // Hide Photo Share
                this.trvWebFolders.Visible = false;
                // Pins the progress bar to the bottom of the picture list and places the status
                // label from it; with the designer heights of 17 and 13 the label's top sits 2
                // pixels above the bar's top.
                m_facebookProgress.Location = new Point(
                    m_facebookProgress.Location.X,
                    mplvPictures.Bottom - m_facebookProgress.Height);
                m_facebookStatus.Location = new Point(
                    m_facebookStatus.Location.X,
                    m_facebookProgress.Location.Y - (m_facebookProgress.Height - m_facebookStatus.Height) / 2);

                #endregion Logon to Photo Share

                // Each extra source button is shown only when its config switch allows it, and
                // radLocal only when there is something to switch to.
                radWeb.Visible = m_commonData.LocalConfig.PhotoshareWorkflow;
                radFacebook.Visible = m_commonData.LocalConfig.AllowFacebook;
                radLocal.Visible = radWeb.Visible || radFacebook.Visible;

                if (radWeb.Visible)
                {
                    this.radLocal.Checked = true;
                    // The web tree takes exactly the local tree's place, since only one of the two
                    // is visible at a time.
                    this.trvWebFolders.Location = this.extTreeCtrl.Location;
                    this.trvWebFolders.Size = this.extTreeCtrl.Size;
                }

                if (radFacebook.Visible)
                {
                    this.radLocal.Checked = true;
                    // When the web button is hidden, the Facebook button moves into its slot.
                    if (!radWeb.Visible)
                        radFacebook.Location = radWeb.Location;
                }

                // Checking radLocal raises radCheckedChanged, but m_localMode still holds its
                // default Local, so SetLockalMode returns without work; BuildAlbumPicturesView
                // then selects the remembered folder in the tree.
                this.radLocal.Checked = radLocal.Visible;
                BuildAlbumPicturesView();

                Application.UseWaitCursor = false;
            }

            // Title labels are kept out of right-to-left handling; the constructor has already
            // right-aligned them for right-to-left texts.
            label1.RightToLeft = label4.RightToLeft = RightToLeft.No;
        }


        /// <summary>
        ///		Handler OnHandleDestroyed event.
        /// </summary>
        /// <param name="e">event argument.</param>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);

            // Writes the folder back under the same profile section and key OnLoad reads, only
            // when it still exists; any failure is swallowed.
            try
            {
                // Save last input pictures folder path.
                if (!string.IsNullOrEmpty(m_lastPicturesFolder) &&
                    Directory.Exists(m_lastPicturesFolder))
                {
                    Win32Api.WritePrivateProfileString("SELECT_PICTURES",
                        "LAST_PICTURES_FOLDER", m_lastPicturesFolder,
                        m_commonData.MainForm.Profile);
                }
            }
            catch
            {
            }
        }

        #endregion Overrides

        #region Public methods.

        /// <summary>
        /// Applies the customized images and colors to the control elements.
        /// </summary>
        public void HandleCustomization()
        {
            // Applies skin images and colours looked up by key; a lookup returning Color.Empty
            // leaves the designer colour in place. It fills m_invalidFileThumbnails with Add,
            // which throws ArgumentException if this method runs twice on the same instance, so it
            // must be called once.
            trvWebFolders.RightToLeft = RightToLeft.No;
            extTreeCtrl.RightToLeft = RightToLeft.No;

            AlbumMakerRuntimeEnvironment.SetButtonImages(btnZoomOut, "Wizards.OtherButtons.ZoomoutButton");
            AlbumMakerRuntimeEnvironment.SetButtonImages(btnZoomIn, "Wizards.OtherButtons.ZoominButton");
            AlbumMakerRuntimeEnvironment.SetButtonImages(btnAlbumPicZoomOut, "Wizards.OtherButtons.ZoomoutButton");
            AlbumMakerRuntimeEnvironment.SetButtonImages(btnAlbumPicZoomIn, "Wizards.OtherButtons.ZoominButton");
            AlbumMakerRuntimeEnvironment.SetButtonImages(btnAddPictures, "Wizards.OtherButtons.AddPicturesButton");
            AlbumMakerRuntimeEnvironment.SetButtonImages(btnRemovePictures, "Wizards.OtherButtons.RemovePicturesButton");

            // Mirror the add button images in the right to left layout
            if (this.RightToLeft == RightToLeft.Yes)
            {
                // RotateFlip changes each Image object in place, so the flip lasts as long as the
                // button keeps these images.
                if (btnAddPictures.ImageNormal != null)
                    btnAddPictures.ImageNormal.RotateFlip(RotateFlipType.RotateNoneFlipX);
                if (btnAddPictures.ImageActive != null)
                    btnAddPictures.ImageActive.RotateFlip(RotateFlipType.RotateNoneFlipX);
                if (btnAddPictures.ImagePushed != null)
                    btnAddPictures.ImagePushed.RotateFlip(RotateFlipType.RotateNoneFlipX);
                if (btnAddPictures.ImageInactive != null)
                    btnAddPictures.ImageInactive.RotateFlip(RotateFlipType.RotateNoneFlipX);
            }

            Color color = Color.Empty;
            // Each of the five text-style buttons gets the same four state colours, looked up
            // again on every pass, and the shared text button image.
            TelbeLia.Controls.ImagePushButtonCtrl[] textButtons = new TelbeLia.Controls.ImagePushButtonCtrl[]
                { radLocal, radWeb, radFacebook, bntSelAllPic, bntSelAllAlbumPic };
            for (int i = 0; i < textButtons.Length; i++)
            {
                if ((color = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.TextButtons.TextColor")) != Color.Empty)
                    textButtons[i].ColorNormal = color;
                if ((color = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.TextButtons.HighlightColor")) != Color.Empty)
                    textButtons[i].ColorActive = color;
                if ((color = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.TextButtons.DisabledColor")) != Color.Empty)
                    textButtons[i].ColorInactive = color;
                if ((color = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.TextButtons.SelectedColor")) != Color.Empty)
                    textButtons[i].ColorPushed = color;
                AlbumMakerRuntimeEnvironment.SetButtonImages(textButtons[i], "Wizards.TextButtons.TextButton");
            }

            // One background colour goes to both trees and both lists, so the look stays the same
            // whichever source is visible.
            if ((color = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.SelectPicturesList.BgColor")) != Color.Empty)
                extTreeCtrl.BackColor = trvWebFolders.BackColor =
                    mplvAlbumPictures.BackColor = mplvPictures.BackColor = color;
            if ((color = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.SelectPicturesList.BorderColor")) != Color.Empty)
                mplvAlbumPictures.FrameColor = mplvPictures.FrameColor = color;
            if ((color = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.SelectPicturesList.SelectedColor")) != Color.Empty)
                mplvAlbumPictures.SelBgColor = mplvPictures.SelBgColor = color;
            if ((color = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.SelectPicturesList.LabelColor")) != Color.Empty)
                mplvAlbumPictures.TextColor = mplvPictures.TextColor = color;
            if ((color = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.SelectPicturesList.LabelSelectedColor")) != Color.Empty)
                mplvAlbumPictures.SelectedTextColor = mplvPictures.SelectedTextColor = color;
            if ((color = AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.SelectPicturesList.SelectedBorderColor")) != Color.Empty)
                mplvAlbumPictures.SelColor = mplvPictures.SelColor = color;

            // Thumbnails shown instead of the files that could not be used
            m_invalidFileThumbnails.Add(PictureFileData.PictureFileState.HugeFile, PictureFileData.HugeFileThumbnail);
            m_invalidFileThumbnails.Add(PictureFileData.PictureFileState.MacFile, PictureFileData.MacFileThumbnail);
            m_invalidFileThumbnails.Add(PictureFileData.PictureFileState.IncorrectFile, PictureFileData.IncorrectFileThumbnail);
            m_invalidFileThumbnails.Add(PictureFileData.PictureFileState.IncorrectName, PictureFileData.IncorrectNameThumbnail);

            // The IncorrectFile placeholder also becomes the picture list's error image; if it
            // cannot be opened the designer's error image stays.
            Bitmap errorImage = TelbeLia.Utilities.ImageUtil.SafeOpenBitmap(
                m_invalidFileThumbnails[PictureFileData.PictureFileState.IncorrectFile]);
            if (errorImage != null)
                mplvPictures.ErrorImage = errorImage;
        }

        /// <summary>
        /// Gets the list of files selected for the album.
        /// </summary>
        /// <returns>the list of files from images selected for the album</returns>
        public List<PictureFileData> GetAlbumFilesCollection()
        {
            // Builds one PictureFileData per entry of m_selectedPictures with the source path and
            // the adjusted album name. An entry whose path is a key in m_sharedImages is a
            // downloaded web thumbnail and gets the web image's id, label, URIs and size copied;
            // local and Facebook entries leave IsSharedFile false.
            List<PictureFileData> filesList = new List<PictureFileData>();

            foreach (KeyValuePair<string, string> image in m_selectedPictures)
            {
                PictureFileData file = new PictureFileData();
                file.Path = image.Key;
                file.AdjustedFileName = image.Value;
                // Assigns and tests in one step: IsSharedFile records whether the path is a
                // downloaded web thumbnail.
                if (file.IsSharedFile = m_sharedImages.ContainsKey(image.Key))
                {
                    file.Id = m_sharedImages[image.Key].Id;
                    file.Label = m_sharedImages[image.Key].Label;
                    file.ImageUri = m_sharedImages[image.Key].ImageUri;
                    file.ThumbnailUri = m_sharedImages[image.Key].ThumbnailUri;
                    file.ImageWidth = m_sharedImages[image.Key].ImageWidth;
                    file.ImageHeight = m_sharedImages[image.Key].ImageHeight;
                }
                filesList.Add(file);
            }

            return filesList;
        }

        /// <summary>
        /// Sets the fore color.
        /// </summary>
        /// <param name="color"></param>
        public void SetForeColor(Color color)
        {
            // Covers the six labels only; buttons and lists keep the colours set by
            // HandleCustomization.
            label1.ForeColor = color;
            label4.ForeColor = color;
            label2.ForeColor = color;
            label3.ForeColor = color;
            lblDirInfo.ForeColor = color;
            lblSelectInfo.ForeColor = color;
        }

        /// <summary>
        /// Stops all background activities
        /// </summary>
        public void StopAddImagesMechanism()
        {
            // Stop the thread that loads the image directory thumbnails
            extTreeCtrl.Dispose();

            // Stop the thread that loads the album images
            mplvAlbumPictures.KillLoadingImagesEngine();

            // Stop the thread that loads the current directory images
            mplvPictures.KillLoadingImagesEngine();
        }

        #endregion Public methods

        #region Implementation

        /// <summary>
        /// Gets list view parameters.
        /// </summary>
        /// <param name="listView"></param>
        /// <param name="zoomIn"></param>
        /// <param name="cols"></param>
        /// <param name="rows"></param>
        void GetListViewParams(TelbeLiaListView listView, bool zoomIn, ref int cols, ref int rows)
        {
            // first try to set the zoom with new ratio
            if (listView.Cols == 4 && listView.Rows == 4)
            {
                // Steps for the picture grid: with zoomIn false, 1x1 goes to 1x2, 1x2 to 2x2, 2x2
                // to 3x3, 3x3 to 4x4, and 4x4 stays; with true the steps run back down and 1x1
                // stays. A grid of any other size leaves cols and rows as passed in.
                if (!zoomIn)
                {
                    cols = 4; rows = 4;
                }
                else
                {
                    cols = 3; rows = 3;
                }
            }
            else if (listView.Cols == 3 && listView.Rows == 3)
            {
                if (!zoomIn)
                {
                    cols = 4; rows = 4;
                }
                else
                {
                    cols = 2; rows = 2;
                }
            }
            else if (listView.Cols == 2 && listView.Rows == 2)
            {
                if (!zoomIn)
                {
                    cols = 3; rows = 3;
                }
                else
                {
                    cols = 1; rows = 2;
                }
            }
            else if (listView.Cols == 1 && listView.Rows == 2)
            {
                if (!zoomIn)
                {
                    cols = 2; rows = 2;
                }
                else
                {
                    cols = 1; rows = 1;
                }
            }
            else if (listView.Cols == 1 && listView.Rows == 1)
            {
                if (!zoomIn)
                {
                    cols = 1; rows = 2;
                }
                else
                {
                    cols = 1; rows = 1;
                }
            }
        }

        /// <summary>
        /// Album grid toggles between two sizes: with zoomIn true 2x5 becomes 1x3, with false 1x3
        /// becomes 2x5, and the other two cases keep the current size. Any other grid leaves cols
        /// and rows as passed in.
        /// </summary>
        void GetListViewParams2(TelbeLiaListView listView, bool zoomIn, ref int cols, ref int rows)
        {
            // Album 
            // first try to set the zoom with new ratio
            if (listView.Cols == 2 && listView.Rows == 5)
            {
                if (!zoomIn)
                {
                    cols = 2; rows = 5;

                }
                else
                {
                    cols = 1; rows = 3;
                }
            }
            else if (listView.Cols == 1 && listView.Rows == 3)
            {
                if (!zoomIn)
                {
                    cols = 2; rows = 5;
                }
                else
                {
                    cols = 1; rows = 3;
                }
            }
        }

        /// <summary>
        /// Builds album pictures view.
        /// </summary>
        protected void BuildAlbumPicturesView()
        {
            // The starting sizes 2x5 and 3x3 are entries of the step tables in GetListViewParams2
            // and GetListViewParams, so zooming works from the first click; Init follows the size
            // change, the same order Zoom uses.
            mplvAlbumPictures.Cols = 2;
            mplvAlbumPictures.Rows = 5;
            mplvPictures.Cols = 3; mplvPictures.Rows = 3;
            mplvAlbumPictures.Init();
            mplvPictures.Init();

            try
            {
                // Selecting the remembered folder opens the local tree at it; any exception is
                // swallowed so loading goes on.
                extTreeCtrl.SelectPath(m_lastPicturesFolder, true);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Gets the existing names.
        /// </summary>
        /// <returns></returns>
        private string[] GetExistingNames()
        {
            // Concatenates, in this order, the album names already assigned, the background and
            // clipart names and the names from ExistingFiles, so AdjustPictureFileName can steer
            // clear of all of them; returns null rather than an empty array when the total is
            // zero. Example: 2 selected, 1 background, 0 cliparts and 3 existing names give a
            // 6-slot array filled at offsets 0, 2 and 3.
            string[] existingNames = null;
            int count = m_selectedPictures.Count + m_backgounds.Count + m_cliparts.Count +
                (m_existingNames != null ? m_existingNames.Count : 0);
            if (count > 0)
            {
                existingNames = new string[count];
                int i = 0;

                if (m_selectedPictures.Count > 0)
                {
                    m_selectedPictures.Values.CopyTo(existingNames, i);
                    i += m_selectedPictures.Count;
                }
                if (m_backgounds.Count > 0)
                {
                    m_backgounds.CopyTo(existingNames, i);
                    i += m_backgounds.Count;
                }
                if (m_cliparts.Count > 0)
                {
                    m_cliparts.CopyTo(existingNames, i);
                    i += m_cliparts.Count;
                }
                if (m_existingNames != null && m_existingNames.Count > 0)
                    m_existingNames.CopyTo(existingNames, i);
            }

            return existingNames;
        }

        /// <summary>
        /// Adds the selected pictures to the album, assigning file names for them.
        /// </summary>
        private void OnAddPictures()
        {
            // Moves the selected source pictures into the album. A picture is skipped and stays in
            // the source list when its path is empty, missing on disk, or one of the placeholder
            // images ProcessFileToShow inserts for unusable files. A picture already in the album
            // is not added again but is still taken out of the source list.
            string imagePath = string.Empty;
            string fileName = string.Empty;

            if (mplvPictures.SelectedItems.Count > 0)
            {
                // The album count is read once, so every picture of this batch is inserted at that
                // same index.
                int index = this.mplvAlbumPictures.Count;

                // Create an enumeartion array and sort it in reverse order
                // (to avoid wrong image shifts when scanning the list)
                int[] selArray = new int[mplvPictures.SelectedItems.Count];
                this.mplvPictures.SelectedItems.CopyTo(selArray, 0);
                // Walking from the highest index down means removing an item never shifts the
                // indices still waiting; with items 1 and 4 selected, item 4 is removed first and
                // item 1 keeps its index.
                Array.Sort(selArray);
                for (int i = selArray.Length - 1; i >= 0; i--)
                {
                    imagePath = this.mplvPictures.GetImagePath(selArray[i]);
                    if (!string.IsNullOrEmpty(imagePath) && File.Exists(imagePath) &&     // File path is valid
                        !m_invalidFileThumbnails.ContainsValue(imagePath))                // File is not a corrupted file or file of a invalid extension
                    {
                        if (!m_selectedPictures.ContainsKey(imagePath))       // Check if file is not in dest. list
                        {
                            // A web thumbnail is named after its label, any other file after its
                            // path, with DEFAULT_NAME when that is empty; GetExistingNames is
                            // called per picture, so names assigned earlier in this batch are
                            // already taken.
                            string name = m_sharedImages.ContainsKey(imagePath) ? m_sharedImages[imagePath].Label : imagePath;
                            fileName = PictureFileData.AdjustPictureFileName(
                                string.IsNullOrEmpty(name) ? PictureFileData.DEFAULT_NAME : name,
                                GetExistingNames());
                            m_selectedPictures.Add(imagePath, fileName);
                            // Create new element in this collection with adjusted file name
                            mplvAlbumPictures.InsertImage(index, imagePath, fileName, false);
                        }

                        this.mplvPictures.RemoveImage(selArray[i]);
                        this.mplvPictures.Refresh();
                    }
                }

                // The counts come from the lists after removal; SetDirectoryInfo shows only the
                // image count.
                SetDirectoryInfo(mplvPictures.ImageCount, mplvPictures.SelectedItems.Count);
                SetAlbumImagesInfo(mplvAlbumPictures.Count);

                // Notify about the changed images count
                if (m_imagesCountChanged != null)
                    m_imagesCountChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Deletes selected pictures from the album
        /// </summary>
        private void OnRemovePictures()
        {
            // Takes the first selected album item again and again until none is selected, drops it
            // from m_selectedPictures and the album list, and puts it back into the source list
            // when it belongs to the source now shown. In PhotoShare mode it belongs when its path
            // equals the FileName of an image of the selected web folder; in Local and Facebook
            // modes when its folder equals the tree's selected folder, ignoring case.
            int index = -1;
            string filePath = string.Empty;

            while (this.mplvAlbumPictures.SelectedItems.Count != 0)
            {
                index = (int)this.mplvAlbumPictures.SelectedItems[0];
                // The path is read before RemoveImage, while the index still points at this item.
                filePath = this.mplvAlbumPictures.GetImagePath(index);
                m_selectedPictures.Remove(filePath);
                this.mplvAlbumPictures.RemoveImage(index);
                this.mplvAlbumPictures.Refresh();

                bool doInsert = false;
                if (m_localMode == Mode.PhotoShare)
                {
                    if (trvWebFolders.SelectedNode != null &&
                        trvWebFolders.SelectedNode.Tag != null &&
                        trvWebFolders.SelectedNode.Tag is List<PhotoShareSDK.PhotoShare_Image>)
                    {
                        // Strained the same way OnSharedFolderSelect filters the folder; FileName
                        // holds the temp path set there, which is the key stored in
                        // m_selectedPictures.
                        List<PhotoShareSDK.PhotoShare_Image> images =
                            StrainSharedImages(trvWebFolders.SelectedNode.Tag as List<PhotoShareSDK.PhotoShare_Image>);
                        for (int i = 0; i < images.Count && !(doInsert =
                            string.Compare(images[i].FileName, filePath, true, CultureInfo.InvariantCulture) == 0);)
                            i++;
                    }
                }
                else if (extTreeCtrl.SelectedItem != null && Directory.Exists(extTreeCtrl.SelectedItem.Path))
                    doInsert = string.Compare(extTreeCtrl.SelectedItem.Path,
                        Path.GetDirectoryName(filePath), true, CultureInfo.InvariantCulture) == 0;

                if (doInsert)
                {
                    // Reinserted at the end of the source list, so the earlier position is not
                    // restored.
                    this.mplvPictures.InsertImage(this.mplvPictures.Count,
                        filePath, Path.GetFileName(filePath), false);
                    this.mplvPictures.Refresh();
                }
            }

            // Counts are refreshed and ImagesCountChanged raised even when no album item was
            // selected.
            SetDirectoryInfo(mplvPictures.ImageCount, mplvPictures.SelectedItems.Count);
            SetAlbumImagesInfo(mplvAlbumPictures.Count);

            // Notify about the changed images count
            if (m_imagesCountChanged != null)
                m_imagesCountChanged(this, new EventArgs());
        }

        /// <summary>
        /// Zooms in/out TelbeLiaListView.
        /// </summary>
        /// <param name="zoomOut"></param>
        void Zoom(TelbeLiaListView listView, bool zoomOut)
        {
            int cols = 0, rows = 0;
            // The step table is chosen by list identity: mplvPictures uses GetListViewParams, any
            // other list GetListViewParams2. The flag goes in as zoomIn, so btnZoomIn_Click's
            // false turns a 3x3 picture grid into 4x4.
            if (object.ReferenceEquals(listView, this.mplvPictures))
                GetListViewParams(listView, zoomOut, ref cols, ref rows);
            else
                GetListViewParams2(listView, zoomOut, ref cols, ref rows);

            // Init rebuilds the layout only when the size actually changed.
            if (listView.Cols != cols || listView.Rows != rows)
            {
                listView.Cols = cols;
                listView.Rows = rows;
                listView.Init();
            }
        }

        /// <summary>
        /// Handles expTreeCtrl.ExpTreeNodeSelected event.
        /// </summary>
        /// <param name="item">item for which the event was invoked</param>
        protected void OnExtTreeCtrlExpTreeNodeSelected(TelbeLia.Controls.FileBrowser.ShellItem item)
        {
            // Clears the source list first, so a failing folder still leaves it empty with the
            // count label hidden. Only files directly in the folder are listed, not subfolders.
            // The folder becomes m_lastPicturesFolder only when at least one item was inserted,
            // placeholders included, so OnHandleDestroyed saves the last folder that showed
            // something; any exception ends the fill silently.
            mplvPictures.Clear();
            mplvPictures.Refresh();
            SetDirectoryInfo(0, 0);

            try
            {
                if (item != null)
                {
                    string path = item.Path;
                    if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
                    {
                        string[] files = null;
                        if ((files = Directory.GetFiles(path)).Length > 0)
                        {
                            foreach (string file in files)
                            {
                                ProcessFileToShow(file);
                            }
                            if (mplvPictures.Count > 0)
                                m_lastPicturesFolder = path;
                        }
                    }
                }

                SetDirectoryInfo(mplvPictures.ImageCount, mplvPictures.SelectedItems.Count);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The procedure checks whether file extention is supported and 
        /// file could be opened without any problems.
        /// In case of success file path will be added into mplvPictures.
        /// If file issupported but could not be opened additional image
        /// will be added to the listview and file will not be added 
        /// into the list of selected files.
        /// </summary>
        /// <param name="filePath"></param>
        private void ProcessFileToShow(string filePath)
        {
            // Skips missing files, unsupported extensions and paths already in the album. A
            // ValidFile is inserted under its own path; a state that has a placeholder in
            // m_invalidFileThumbnails inserts the placeholder path labelled with the real file
            // name, which OnAddPictures later refuses; any other state inserts nothing.
            if (!File.Exists(filePath))
                return;

            if (PictureFileData.CheckPictureFileExtention(filePath) &&
                !m_selectedPictures.ContainsKey(filePath))
            {
                PictureFileData.PictureFileState state = PictureFileData.PictureFileState.None;
                if ((state = PictureFileData.CheckPictureFileState(filePath)) == PictureFileData.PictureFileState.ValidFile)
                    mplvPictures.InsertImage(mplvPictures.Count, filePath,
                        Path.GetFileName(filePath), false);
                else
                {
                    if (m_invalidFileThumbnails.ContainsKey(state))
                        mplvPictures.InsertImage(mplvPictures.Count,
                            m_invalidFileThumbnails[state],
                            Path.GetFileName(filePath), false);
                }
            }
        }

        // show info about the count of picture files in the current directory
        void SetDirectoryInfo(int imageCount, int selectedCount)
        {
            // Hides the label when the count is zero, leaving its old text; selectedCount does not
            // enter the text. Example: 12 gives "12 " followed by application text 966.
            if (lblDirInfo.Visible = imageCount > 0)
                lblDirInfo.Text = string.Format("{0} {1}",
                    imageCount, ApplicationTexts.Global.Text(966));
        }

        // show info about the count of picture files selected for the album
        void SetAlbumImagesInfo(int imageCount)
        {
            // Same format and text id as SetDirectoryInfo, for the album list.
            if (lblSelectInfo.Visible = imageCount > 0)
                lblSelectInfo.Text = string.Format("{0} {1}",
                    imageCount, ApplicationTexts.Global.Text(966));
        }

        /// <summary>
        /// True when no image's FileName equals fileName ignoring case under the invariant culture;
        /// stops at the first match, and an empty list gives true.
        /// </summary>
        private bool FileNameIsUnique(List<PhotoShareSDK.PhotoShare_Image> images, string fileName)
        {
            bool result = true;
            foreach (PhotoShareSDK.PhotoShare_Image image in images)
                if (!(result = string.Compare(
                    fileName, image.FileName, true, CultureInfo.InvariantCulture) != 0))
                    break;

            return result;
        }

        // remove duplicates
        List<PhotoShareSDK.PhotoShare_Image> StrainSharedImages(List<PhotoShareSDK.PhotoShare_Image> images)
        {
            // Keeps, in order, only images that have an Id, ImageUri and ThumbnailUri, and drops
            // an image when any one of those three equals the same field of an image already kept,
            // ignoring case. Example: A with id 1 and uri p is kept; B with id 2 and uri p is
            // dropped for the shared uri. A null list gives an empty list, and the kept entries
            // are the same objects as in the input.
            List<PhotoShareSDK.PhotoShare_Image> resultImages = new List<PhotoShareSDK.PhotoShare_Image>();

            if (images != null)
            {
                bool uniqueImage;
                foreach (var image in images)
                    if (!string.IsNullOrEmpty(image.Id) && !string.IsNullOrEmpty(image.ImageUri) &&
                        !string.IsNullOrEmpty(image.ThumbnailUri))
                    {
                        uniqueImage = true;
                        foreach (PhotoShareSDK.PhotoShare_Image resultImage in resultImages)
                        {
                            if (!(uniqueImage = (string.Compare(resultImage.Id, image.Id,
                                true, CultureInfo.InvariantCulture) != 0 &&
                                string.Compare(resultImage.ImageUri, image.ImageUri,
                                true, CultureInfo.InvariantCulture) != 0 &&
                                string.Compare(resultImage.ThumbnailUri, image.ThumbnailUri,
                                true, CultureInfo.InvariantCulture) != 0)))
                                break;
                        }
                        if (uniqueImage)
                            resultImages.Add(image);
                    }
            }

            return resultImages;
        }

        /// <summary>
        /// Handles hared folder selection
        /// </summary>
        protected void OnSharedFolderSelect()
        {
            //Prepare pictures view
            mplvPictures.Clear();
            // Fills the source list from the web folder selected in trvWebFolders. An image with
            // no FileName, or whose FileName is not yet a key in m_sharedImages, has its thumbnail
            // downloaded, saved as a .jpg temp file and recorded under that path. FileName is set
            // on the shared objects in the node's Tag, so a later visit finds them cached and
            // skips both downloading and the progress bar.
            mplvPictures.Refresh();
            m_progressManager.CleanProgressDisplay();

            if (trvWebFolders.SelectedNode != null && trvWebFolders.SelectedNode.Tag != null &&
                trvWebFolders.SelectedNode.Tag is List<PhotoShareSDK.PhotoShare_Image> &&
                (trvWebFolders.SelectedNode.Tag as List<PhotoShareSDK.PhotoShare_Image>).Count > 0)
            {
                // Strain images
                List<PhotoShareSDK.PhotoShare_Image> images =
                    StrainSharedImages(trvWebFolders.SelectedNode.Tag as List<PhotoShareSDK.PhotoShare_Image>);
                if (images.Count > 0)
                {
                    System.Windows.Forms.Application.UseWaitCursor = true;

                    // The progress bar is shown only when at least one image still needs
                    // downloading; the loop stops at the first such image.
                    bool requireProgressBar = false;
                    for (int i = 0; i < images.Count &&
                        !(requireProgressBar = string.IsNullOrEmpty(images[i].FileName) || !m_sharedImages.ContainsKey(images[i].FileName)); )
                        ++i;
                    if (requireProgressBar)
                        // Initialize progress manager
                        m_progressManager.InitProgressDisplay(0, images.Count, 1,
                            ApplicationTexts.Global.Text(20614),
                            !ApplicationTexts.Global.RightToLeft);

                    // Enumerate, saving thumbnails into files
                    for (int i = 0; i < images.Count; i++)
                    {
                        if (requireProgressBar)
                            m_progressManager.UpdateProgress();

                        if (string.IsNullOrEmpty(images[i].FileName) ||
                            !m_sharedImages.ContainsKey(images[i].FileName))
                        {
                            // GetTempFileName creates an empty .tmp file and only its name with a
                            // .jpg extension is used; FileName is set before the save, and since a
                            // failed save never reaches m_sharedImages the next visit retries with
                            // a fresh name.
                            images[i].FileName = Path.ChangeExtension(Path.GetTempFileName(), ".jpg");
                            // A failed download or save skips the image entirely: it is neither
                            // cached nor shown.
                            if (!AlbumOrderLoader.SaveImageAsJpeg(AlbumOrderLoader.DownloadImage(
                                images[i].ThumbnailUri), string.Empty, images[i].FileName,
                                (int)m_commonData.ConfigData.SentPicJpgCompression))
                                continue;
                            m_sharedImages.Add(images[i].FileName, images[i]);
                        }

                        // Images already in the album stay out of the source list, matching
                        // ProcessFileToShow.
                        if (!m_selectedPictures.ContainsKey(images[i].FileName))
                            // Insert item in mplvPictures
                            mplvPictures.InsertImage(mplvPictures.Count,
                                images[i].FileName, images[i].Label, false);
                    }

                    if (requireProgressBar)
                        m_progressManager.CleanProgressDisplay();

                    System.Windows.Forms.Application.UseWaitCursor = false;
                }
            }

            // Runs even when the folder held nothing, which hides the count labels.
            SetDirectoryInfo(mplvPictures.ImageCount, mplvPictures.SelectedItems.Count);
            SetAlbumImagesInfo(mplvAlbumPictures.Count);
        }

        #endregion Implementation

        #region Event handlers

        /// <summary>
        /// Handles expTreeCtrl.BtnAddPictures.Button.Click event.
        /// </summary>
        /// <param name="sender">object that sent the event</param>
        /// <param name="e">event data</param>
        private void btnAddPicturs_Click(object sender, System.EventArgs e)
        {
            OnAddPictures();
        }

        /// <summary>
        /// Unselects all pictures in album images.
        /// </summary>
        /// <param name="sender">object that sent the event</param>
        /// <param name="e">event data</param>
        private void bntRemovePictres_Click(object sender, System.EventArgs e)
        {
            // Unselects every album picture without removing any.
            mplvAlbumPictures.SelectAll(false);
            mplvAlbumPictures.Refresh();
        }

        /// <summary>
        /// Handles expTreeCtrl.bntSelAllPic Click event.
        /// Selects all pictures in picture group and adds them to the album.
        /// </summary>
        /// <param name="sender">object that sent the event</param>
        /// <param name="e">event data</param>
        private void bntSelAllPic_Click(object sender, System.EventArgs e)
        {
            // Selecting everything first makes OnAddPictures move the whole source list;
            // placeholders and missing files stay behind.
            mplvPictures.SelectAll(true);
            mplvPictures.Refresh();
            OnAddPictures();
        }

        /// <summary>
        /// Handles expTreeCtrl.bntUnselAllPic Click event.
        /// Unselect all pictures in picture group.
        /// </summary>
        /// <param name="sender">object that sent the event</param>
        /// <param name="e">event data</param>
        private void bntUnselAllPic_Click(object sender, System.EventArgs e)
        {
            mplvPictures.SelectAll(false);
            mplvPictures.Refresh();
        }

        /// <summary>
        /// Handles expTreeCtrl.bntSelAllAlbumPic Click event.
        /// Selects all pictures in album images and removes them from the album.
        /// </summary>
        /// <param name="sender">object that sent the event</param>
        /// <param name="e">event data</param>
        private void bntSelAllAlbumPic_Click(object sender, System.EventArgs e)
        {
            // Selecting all and removing empties the album; pictures from the shown folder go back
            // to the source list.
            mplvAlbumPictures.SelectAll(true);
            mplvAlbumPictures.Refresh();
            OnRemovePictures();
        }

        /// <summary>
        /// Handles expTreeCtrl.bntUnselAllAlbumPic Click event.
        /// Unselect all pictures in album images.
        /// </summary>
        /// <param name="sender">object that sent the event</param>
        /// <param name="e">event data</param>
        private void bntUnselAllAlbumPic_Click(object sender, System.EventArgs e)
        {
            mplvAlbumPictures.SelectAll(false);
            mplvAlbumPictures.Refresh();
        }


        /// <summary>
        /// Handles Local Disk Folders tree item selection event.
        /// </summary>
        /// <param name="sender">object that sent the event</param>
        /// <param name="e">event data</param>
        private void extTreeCtrl_ExpTreeNodeSelected(object sender, TelbeLia.Controls.FileBrowser.SelectedFolderChangedEventArgs e)
        {
            // Ignored in design mode so the designer never lists folders.
            if (!DesignMode)
                OnExtTreeCtrlExpTreeNodeSelected(e.Item);
        }

        /// <summary>
        /// Processes the DoubleClick on the list of found files.
        /// </summary>
        /// <param name="sender">the object that sent the event</param>
        /// <param name="e">event data</param>
        private void mplvPictures_DoubleClick(System.Object sender, System.EventArgs e)
        {
            // Adds the whole current selection, not only the clicked item.
            OnAddPictures();
        }

        /// <summary>
        /// Processes the DoubleClick on the list of album file names.
        /// </summary>
        /// <param name="sender">the object that sent the event</param>
        /// <param name="e">event data</param>
        private void mplvAlbumPictures_DoubleClick(System.Object sender, System.EventArgs e)
        {
            // Removes the whole album selection, not only the clicked item.
            OnRemovePictures();
        }

        /// <summary>
        /// Builds tree control.
        /// </summary>
        /// <param name="root">root element in tree</param>
        /// <param name="folder">folder information</param>
        private void AddSharedFiles(TreeNode root, PhotoShareSDK.PhotoShare_Folder folder)
        {
            // Recursively mirrors the web share's folders: a folder with at least one image or
            // subfolder becomes a child of root tagged with its image list, and its subfolders are
            // visited under it; a folder with neither is left out. Each call makes two SDK
            // requests, so the whole tree is fetched at login.
            List<PhotoShareSDK.PhotoShare_Image> images =
                m_commonData.UserSDK.PhotoShare_GetFiles(folder.Id);
            List<PhotoShareSDK.PhotoShare_Folder> sharedFolders =
                m_commonData.UserSDK.PhotoShare_GetFolders(folder.Id);

            if (images.Count > 0 || sharedFolders.Count > 0)
            {
                TreeNode root1 = new TreeNode(folder.Label);
                root1.Tag = images;   // List<PhotoShareSDK.PhotoShare_Image>
                root.Nodes.Add(root1);
                for (int i = 0; i < sharedFolders.Count; i++)
                    AddSharedFiles(root1, sharedFolders[i]);
            }
        }

        /// <summary>
        /// Login to the Photo Share
        /// </summary>
        /// <returns>true if success</returns>
        private bool PhotoShareLognin()
        {
            // Logs in only while m_photoShareLogin is false; after a success it returns true at
            // once, so the tree is built a single time. On success the root node, named after the
            // account, is tagged with the top-level image list and the folder tree is added
            // beneath it; a failed login leaves the flag false so the next call tries again.
            if (!m_photoShareLogin)
            {
                if (m_photoShareLogin =
                    m_commonData.UserSDK.PhotoShare_Init(ref m_photoShareAccountName))
                {
                    TreeNode root = new TreeNode(m_photoShareAccountName);
                    root.Tag = m_commonData.UserSDK.PhotoShare_GetFiles();  // List<PhotoShareSDK.PhotoShare_Image>
                    trvWebFolders.Nodes.Add(root);
                    List<PhotoShareSDK.PhotoShare_Folder> sharedFolders =
                        m_commonData.UserSDK.PhotoShare_GetFolders();
                    for (int i = 0; i < sharedFolders.Count; i++)
                        AddSharedFiles(root, sharedFolders[i]);
                }

                // Also runs after a failed attempt, when no nodes were added.
                trvWebFolders.ExpandAll();
            }
            return m_photoShareLogin;
        }

        /// <summary>
        /// Signs in the Web Share and sets PhotoSahre UI
        /// </summary>
        /// <returns>true if success</returns>
        private bool SetPhotoShareMode()
        {
            // On success and when not already in PhotoShare mode, swaps the local tree for the web
            // tree, restores the picture list's height when leaving Facebook mode, and loads the
            // selected web folder. On failure it records Local as the mode and changes no
            // controls; radCheckedChanged then checks radLocal.
            bool result = false;
            if (result = PhotoShareLognin())
            {
                if (m_localMode != Mode.PhotoShare)
                {
                    this.trvWebFolders.Visible = true;
                    this.extTreeCtrl.Visible = false;

                    // back from the Facebook mode
                    if (m_localMode == Mode.Facebook)
                        HideFacebookStatus();

                    // The mode changes before the folder loads, so OnRemovePictures matches
                    // against web folders from this point.
                    m_localMode = Mode.PhotoShare;
                    mplvPictures.Clear();
                    mplvPictures.Refresh();

                    OnSharedFolderSelect();

                    // Place focus on the details list
                    trvWebFolders.Focus();
                }
            }
            else
                m_localMode = Mode.Local;

            return result;
        }

        /// <summary>
        /// Sets local UI
        /// </summary>
        /// <returns>true if success</returns>
        private bool SetLockalMode()
        {
            // Does nothing when already Local, which covers the first check made in OnLoad.
            // Leaving Facebook mode selects the folder remembered by SetFacebookMode or the tree
            // handler and hides the status area; the picture list is then reloaded from whatever
            // the tree selects. It returns true.
            if (m_localMode != Mode.Local)
            {
                this.trvWebFolders.Visible = false;
                this.extTreeCtrl.Visible = true;

                // on returning back from the facebook mode
                if (m_localMode == Mode.Facebook)
                {
                    if (m_lastLocalDiskSelectedItem != null)
                    {
                        extTreeCtrl.SelectPath(m_lastLocalDiskSelectedItem.Path, true);
                        m_lastLocalDiskSelectedItem = null;
                    }
                    HideFacebookStatus();
                }

                m_localMode = Mode.Local;
                OnExtTreeCtrlExpTreeNodeSelected(extTreeCtrl.SelectedItem);

                // Place focus on the details list
                extTreeCtrl.Focus();
                // Focus, select, invalidate and refresh bring the tree forward with a repaint;
                // SetFacebookMode ends with the same sequence.
                extTreeCtrl.Select();
                extTreeCtrl.Invalidate();
                extTreeCtrl.Refresh();
                extTreeCtrl.Select();
            }

            return true;
        }

        /// <summary>
        /// Support of the radio buttons selection with buttons of the type <see cref="TelbeLia.Controls.ImageRadioButtonCtrl"/>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radCheckedChanged(object sender, System.EventArgs e)
        {
            // All three radios route here and the checked one decides, tested in the order Local,
            // Web, Facebook. A failed switch to Web or Facebook checks radLocal, which raises this
            // handler again and takes the Local branch; a Facebook failure also shows text 56000,
            // or the built-in English message when that text is empty, under title text 2.
            if (radLocal.Checked)
                SetLockalMode();
            else if (radWeb.Checked)
            {
                if (!SetPhotoShareMode())
                    radLocal.Checked = true;
            }
            else if (radFacebook.Checked)
            {
                if (!SetFacebookMode())
                {
                    string message = TelbeLia.Utilities.ApplicationTexts.Global.Text(56000);
                    if (string.IsNullOrEmpty(message))
                        message = "Could not connect to Facebook. User login failure or a network problem occurred.";
                    CultureSupport.ShowMessageBox(message, TelbeLia.Utilities.ApplicationTexts.Global.Text(2));
                    radLocal.Checked = true;
                }
            }
        }

        #endregion Event handlers

        #region Data

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Tree item to return to when leaving Facebook mode; SetLockalMode selects its path and
        /// then clears it.
        /// </summary>
        private TelbeLia.Controls.FileBrowser.ShellItem m_lastLocalDiskSelectedItem = null;

        #region Facebook sys

        /// <summary>
        /// True once the manager has been pointed at the node for the tree's current folder; while
        /// false, m_Manager_MainListUpdated looks for the nearest node after each rebuild.
        /// </summary>
        private bool m_WasFacebookInformedOfSelectedNode = false;

        /// <summary>
        /// Drives the waiting sweep of m_facebookProgress; created on first use by
        /// UpdateAutoProgress.
        /// </summary>
        private System.Timers.Timer m_AutoFacebookProgressTimer = null;
        /// <summary>
        /// Local folder that mirrors the manager's tree; null until InitFacebookPath sets it, or
        /// when no folder could be created.
        /// </summary>
        private string m_facebookRootPath = null;
        /// <summary>
        /// Background manager that supplies the node tree and thumbnails; InitListViewExManager
        /// replaces it when found not running.
        /// </summary>
        private FacebookManager.ListViewExManager m_Manager;
        /// <summary>
        /// Maps each mirrored folder path to its manager node, sorted by path so IndexOfKey can
        /// find nodes; it is also the lock object for every access from the UI thread and from
        /// manager callbacks.
        /// </summary>
        private SortedList<string, FacebookManager.MainListNode>
            m_SortedFacebookItems = new SortedList<string, FacebookManager.MainListNode>();
        /// <summary>
        /// Web share folder tree; each node's Tag holds that folder's image list.
        /// </summary>
        private TreeView trvWebFolders;

        [DllImport("shell32.dll")]
        private static extern bool SHGetPathFromIDList(
            IntPtr pidl,    //LPCITEMIDLIST pidl
            StringBuilder path  // LPTSTR pszPath
            );

        /// <summary>
        /// Folder name created under the system drive root, or else under the temp folder, by
        /// InitFacebookPath.
        /// </summary>
        const string FACEBOK_ROOT_FOLDER = "Facebook Downloaded";

        #endregion Facebook sys

        /// <summary>
        /// Shows download progress while OnSharedFolderSelect fetches web thumbnails.
        /// </summary>
        TelbeLia.Controls.ProgressManager m_progressManager = new TelbeLia.Controls.ProgressManager();

        private TelbeLia.Controls.ImageRadioButtonCtrl radFacebook;
        /// <summary>
        /// OnLoad places this bar and the status label under mplvPictures, and ShowFacebookStatus
        /// shortens the list to make room for them.
        /// </summary>
        private ProgressBar m_facebookProgress;
        private Label m_facebookStatus;
        private delegate void ProgressUpdater(string status, int progress, bool doWaitProgress);
        /// <summary>
        /// Current and maximum values that UpdateProgress applies to m_facebookProgress; written
        /// from the UI thread and from the timer thread.
        /// </summary>
        private FacebookManager.ProgressManagerData m_FacebookProgressManager =
            new FacebookManager.ProgressManagerData();
        /// <summary>
        /// Status text last requested; UpdateProgress copies it into m_facebookStatus on the UI
        /// thread.
        /// </summary>
        private string m_CurrentFacebookStatus = "Waiting for connection...";
        /// <summary>
        /// Characters FilterFolderBlockedChars replaces; built on first use.
        /// </summary>
        private SortedList<char, char> m_invalidPathChars = null;

        #endregion Data

        #region Windows.Forms UI support

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources
                = new System.ComponentModel.ComponentResourceManager(typeof(SelectImagesCtrl));
            this.trvWebFolders = new System.Windows.Forms.TreeView();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDirInfo = new System.Windows.Forms.Label();
            this.lblSelectInfo = new System.Windows.Forms.Label();
            this.m_facebookProgress = new System.Windows.Forms.ProgressBar();
            this.m_facebookStatus = new System.Windows.Forms.Label();
            this.radFacebook = new TelbeLia.Controls.ImageRadioButtonCtrl();
            this.btnRemovePictures = new TelbeLia.Controls.ImagePushButtonCtrl();
            this.bntSelAllAlbumPic = new TelbeLia.Controls.ImagePushButtonCtrl();
            this.radWeb = new TelbeLia.Controls.ImageRadioButtonCtrl();
            this.radLocal = new TelbeLia.Controls.ImageRadioButtonCtrl();
            this.label3 = new System.Windows.Forms.Label();
            this.btnAlbumPicZoomOut = new TelbeLia.Controls.ImagePushButtonCtrl();
            this.btnAlbumPicZoomIn = new TelbeLia.Controls.ImagePushButtonCtrl();
            this.label2 = new System.Windows.Forms.Label();
            this.btnZoomOut = new TelbeLia.Controls.ImagePushButtonCtrl();
            this.btnZoomIn = new TelbeLia.Controls.ImagePushButtonCtrl();
            this.bntSelAllPic = new TelbeLia.Controls.ImagePushButtonCtrl();
            this.mplvAlbumPictures = new TelbeLia.Controls.TelbeLiaListView();
            this.mplvPictures = new TelbeLia.Controls.TelbeLiaListView();
            this.extTreeCtrl = new TelbeLia.Controls.FileBrowser.FolderBrowser();
            this.btnAddPictures = new TelbeLia.Controls.ImagePushButtonCtrl();
            ((System.ComponentModel.ISupportInitialize)(this.radFacebook)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemovePictures)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntSelAllAlbumPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWeb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLocal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAlbumPicZoomOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAlbumPicZoomIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZoomOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZoomIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntSelAllPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddPictures)).BeginInit();
            this.SuspendLayout();
            // 
            // trvWebFolders
            // 
            this.trvWebFolders.HideSelection = false;
            this.trvWebFolders.Location = new System.Drawing.Point(134, 356);
            this.trvWebFolders.Name = "trvWebFolders";
            this.trvWebFolders.Size = new System.Drawing.Size(121, 97);
            this.trvWebFolders.TabIndex = 56;
            this.trvWebFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvWebFolders_AfterSelect);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.label4.Location = new System.Drawing.Point(774, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 23);
            this.label4.TabIndex = 46;
            this.label4.Text = "Selected";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.label1.Location = new System.Drawing.Point(4, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(591, 23);
            this.label1.TabIndex = 45;
            this.label1.Text = "Select pictures for the album";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDirInfo
            // 
            this.lblDirInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDirInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDirInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.lblDirInfo.Location = new System.Drawing.Point(437, 472);
            this.lblDirInfo.Name = "lblDirInfo";
            this.lblDirInfo.Size = new System.Drawing.Size(187, 23);
            this.lblDirInfo.TabIndex = 58;
            this.lblDirInfo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblSelectInfo
            // 
            this.lblSelectInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSelectInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.lblSelectInfo.Location = new System.Drawing.Point(874, 473);
            this.lblSelectInfo.Name = "lblSelectInfo";
            this.lblSelectInfo.Size = new System.Drawing.Size(101, 22);
            this.lblSelectInfo.TabIndex = 59;
            this.lblSelectInfo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_facebookProgress
            // 
            this.m_facebookProgress.Location = new System.Drawing.Point(500, 375);
            this.m_facebookProgress.Name = "m_facebookProgress";
            this.m_facebookProgress.Size = new System.Drawing.Size(239, 17);
            this.m_facebookProgress.TabIndex = 61;
            // 
            // m_facebookStatus
            // 
            this.m_facebookStatus.AutoSize = true;
            this.m_facebookStatus.Location = new System.Drawing.Point(262, 379);
            this.m_facebookStatus.Name = "m_facebookStatus";
            this.m_facebookStatus.Size = new System.Drawing.Size(70, 13);
            this.m_facebookStatus.TabIndex = 62;
            this.m_facebookStatus.Text = "Connecting...";
            // 
            // radFacebook
            // 
            this.radFacebook.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radFacebook.BackColor = System.Drawing.Color.WhiteSmoke;
            this.radFacebook.Checked = false;
            this.radFacebook.ColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.radFacebook.ColorInactive = System.Drawing.Color.Gainsboro;
            this.radFacebook.ColorNormal = System.Drawing.Color.White;
            this.radFacebook.ColorPushed = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.radFacebook.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radFacebook.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radFacebook.Group = true;
            this.radFacebook.Location = new System.Drawing.Point(201, 473);
            this.radFacebook.Name = "radFacebook";
            this.radFacebook.Size = new System.Drawing.Size(95, 22);
            this.radFacebook.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.radFacebook.TabIndex = 60;
            this.radFacebook.TabStop = false;
            this.radFacebook.Text = "Facebook";
            this.radFacebook.CheckedChanged += new System.EventHandler(this.radCheckedChanged);
            // 
            // btnRemovePictures
            // 
            this.btnRemovePictures.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnRemovePictures.BackColor = System.Drawing.Color.Transparent;
            this.btnRemovePictures.ColorActive = System.Drawing.SystemColors.ControlText;
            this.btnRemovePictures.ColorInactive = System.Drawing.SystemColors.GrayText;
            this.btnRemovePictures.ColorNormal = System.Drawing.SystemColors.ControlText;
            this.btnRemovePictures.ColorPushed = System.Drawing.SystemColors.ControlText;
            this.btnRemovePictures.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRemovePictures.Location = new System.Drawing.Point(746, 247);
            this.btnRemovePictures.Name = "btnRemovePictures";
            this.btnRemovePictures.Size = new System.Drawing.Size(20, 20);
            this.btnRemovePictures.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnRemovePictures.TabIndex = 57;
            this.btnRemovePictures.TabStop = false;
            this.btnRemovePictures.Text = "";
            this.btnRemovePictures.Click += new System.EventHandler(this.btnRemovePictures_Click);
            // 
            // bntSelAllAlbumPic
            // 
            this.bntSelAllAlbumPic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bntSelAllAlbumPic.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bntSelAllAlbumPic.ColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.bntSelAllAlbumPic.ColorInactive = System.Drawing.Color.Gainsboro;
            this.bntSelAllAlbumPic.ColorNormal = System.Drawing.Color.White;
            this.bntSelAllAlbumPic.ColorPushed = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.bntSelAllAlbumPic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bntSelAllAlbumPic.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bntSelAllAlbumPic.Location = new System.Drawing.Point(777, 473);
            this.bntSelAllAlbumPic.Name = "bntSelAllAlbumPic";
            this.bntSelAllAlbumPic.Size = new System.Drawing.Size(95, 22);
            this.bntSelAllAlbumPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.bntSelAllAlbumPic.TabIndex = 44;
            this.bntSelAllAlbumPic.TabStop = false;
            this.bntSelAllAlbumPic.Text = "Unselect All";
            this.bntSelAllAlbumPic.Click += new System.EventHandler(this.bntSelAllAlbumPic_Click);
            // 
            // radWeb
            // 
            this.radWeb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radWeb.BackColor = System.Drawing.Color.WhiteSmoke;
            this.radWeb.Checked = false;
            this.radWeb.ColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.radWeb.ColorInactive = System.Drawing.Color.Gainsboro;
            this.radWeb.ColorNormal = System.Drawing.Color.White;
            this.radWeb.ColorPushed = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.radWeb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radWeb.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radWeb.Group = true;
            this.radWeb.Location = new System.Drawing.Point(102, 473);
            this.radWeb.Name = "radWeb";
            this.radWeb.Size = new System.Drawing.Size(95, 22);
            this.radWeb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.radWeb.TabIndex = 55;
            this.radWeb.TabStop = false;
            this.radWeb.Text = "Web";
            this.radWeb.CheckedChanged += new System.EventHandler(this.radCheckedChanged);
            // 
            // radLocal
            // 
            this.radLocal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radLocal.BackColor = System.Drawing.Color.WhiteSmoke;
            this.radLocal.Checked = false;
            this.radLocal.ColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.radLocal.ColorInactive = System.Drawing.Color.Gainsboro;
            this.radLocal.ColorNormal = System.Drawing.Color.White;
            this.radLocal.ColorPushed = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.radLocal.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radLocal.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLocal.Group = true;
            this.radLocal.Location = new System.Drawing.Point(3, 473);
            this.radLocal.Name = "radLocal";
            this.radLocal.Size = new System.Drawing.Size(95, 22);
            this.radLocal.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.radLocal.TabIndex = 54;
            this.radLocal.TabStop = false;
            this.radLocal.Text = "Local";
            this.radLocal.CheckedChanged += new System.EventHandler(this.radCheckedChanged);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(862, 6);
            this.label3.Margin = new System.Windows.Forms.Padding(4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 22);
            this.label3.TabIndex = 53;
            this.label3.Text = "Zoom";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnAlbumPicZoomOut
            // 
            this.btnAlbumPicZoomOut.BackColor = System.Drawing.Color.Transparent;
            this.btnAlbumPicZoomOut.ColorActive = System.Drawing.SystemColors.ControlText;
            this.btnAlbumPicZoomOut.ColorInactive = System.Drawing.SystemColors.GrayText;
            this.btnAlbumPicZoomOut.ColorNormal = System.Drawing.SystemColors.ControlText;
            this.btnAlbumPicZoomOut.ColorPushed = System.Drawing.SystemColors.ControlText;
            this.btnAlbumPicZoomOut.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAlbumPicZoomOut.Location = new System.Drawing.Point(952, 6);
            this.btnAlbumPicZoomOut.Name = "btnAlbumPicZoomOut";
            this.btnAlbumPicZoomOut.Size = new System.Drawing.Size(22, 22);
            this.btnAlbumPicZoomOut.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnAlbumPicZoomOut.TabIndex = 52;
            this.btnAlbumPicZoomOut.TabStop = false;
            this.btnAlbumPicZoomOut.Text = "";
            this.btnAlbumPicZoomOut.Click += new System.EventHandler(this.btnAlbumPicZoomOut_Click);
            // 
            // btnAlbumPicZoomIn
            // 
            this.btnAlbumPicZoomIn.BackColor = System.Drawing.Color.Transparent;
            this.btnAlbumPicZoomIn.ColorActive = System.Drawing.SystemColors.ControlText;
            this.btnAlbumPicZoomIn.ColorInactive = System.Drawing.SystemColors.GrayText;
            this.btnAlbumPicZoomIn.ColorNormal = System.Drawing.SystemColors.ControlText;
            this.btnAlbumPicZoomIn.ColorPushed = System.Drawing.SystemColors.ControlText;
            this.btnAlbumPicZoomIn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAlbumPicZoomIn.Location = new System.Drawing.Point(927, 6);
            this.btnAlbumPicZoomIn.Name = "btnAlbumPicZoomIn";
            this.btnAlbumPicZoomIn.Size = new System.Drawing.Size(22, 22);
            this.btnAlbumPicZoomIn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnAlbumPicZoomIn.TabIndex = 51;
            this.btnAlbumPicZoomIn.TabStop = false;
            this.btnAlbumPicZoomIn.Text = "";
            this.btnAlbumPicZoomIn.Click += new System.EventHandler(this.btnAlbumPicZoomIn_Click);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(623, 6);
            this.label2.Margin = new System.Windows.Forms.Padding(4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 22);
            this.label2.TabIndex = 50;
            this.label2.Text = "Zoom";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.BackColor = System.Drawing.Color.Transparent;
            this.btnZoomOut.ColorActive = System.Drawing.SystemColors.ControlText;
            this.btnZoomOut.ColorInactive = System.Drawing.SystemColors.GrayText;
            this.btnZoomOut.ColorNormal = System.Drawing.SystemColors.ControlText;
            this.btnZoomOut.ColorPushed = System.Drawing.SystemColors.ControlText;
            this.btnZoomOut.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZoomOut.Location = new System.Drawing.Point(715, 5);
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.Size = new System.Drawing.Size(22, 22);
            this.btnZoomOut.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnZoomOut.TabIndex = 49;
            this.btnZoomOut.TabStop = false;
            this.btnZoomOut.Text = "";
            this.btnZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.BackColor = System.Drawing.Color.Transparent;
            this.btnZoomIn.ColorActive = System.Drawing.SystemColors.ControlText;
            this.btnZoomIn.ColorInactive = System.Drawing.SystemColors.GrayText;
            this.btnZoomIn.ColorNormal = System.Drawing.SystemColors.ControlText;
            this.btnZoomIn.ColorPushed = System.Drawing.SystemColors.ControlText;
            this.btnZoomIn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZoomIn.Location = new System.Drawing.Point(690, 5);
            this.btnZoomIn.Name = "btnZoomIn";
            this.btnZoomIn.Size = new System.Drawing.Size(22, 22);
            this.btnZoomIn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnZoomIn.TabIndex = 48;
            this.btnZoomIn.TabStop = false;
            this.btnZoomIn.Text = "";
            this.btnZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
            // 
            // bntSelAllPic
            // 
            this.bntSelAllPic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bntSelAllPic.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bntSelAllPic.ColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.bntSelAllPic.ColorInactive = System.Drawing.Color.Gainsboro;
            this.bntSelAllPic.ColorNormal = System.Drawing.Color.White;
            this.bntSelAllPic.ColorPushed = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.bntSelAllPic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bntSelAllPic.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bntSelAllPic.Location = new System.Drawing.Point(642, 473);
            this.bntSelAllPic.Name = "bntSelAllPic";
            this.bntSelAllPic.Size = new System.Drawing.Size(95, 22);
            this.bntSelAllPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.bntSelAllPic.TabIndex = 42;
            this.bntSelAllPic.TabStop = false;
            this.bntSelAllPic.Text = "Select All";
            this.bntSelAllPic.Click += new System.EventHandler(this.bntSelAllPic_Click);
            // 
            // mplvAlbumPictures
            // 
            this.mplvAlbumPictures.AlignPicMiddle = true;
            this.mplvAlbumPictures.AllowCapitalLetters = true;
            this.mplvAlbumPictures.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mplvAlbumPictures.BackColor = System.Drawing.Color.White;
            this.mplvAlbumPictures.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mplvAlbumPictures.BottomMargin = 0;
            this.mplvAlbumPictures.CellWidth = 0;
            this.mplvAlbumPictures.Cols = 5;
            this.mplvAlbumPictures.Draw3D = false;
            this.mplvAlbumPictures.DrawFlag = false;
            this.mplvAlbumPictures.DrawLabel = true;
            this.mplvAlbumPictures.ErrorImage = ((System.Drawing.Image)(resources.GetObject("mplvAlbumPictures.ErrorImage")));
            this.mplvAlbumPictures.FlagColor = System.Drawing.Color.LightYellow;
            this.mplvAlbumPictures.FlagPlusColor = System.Drawing.Color.LightYellow;
            this.mplvAlbumPictures.FlagSize = 14;
            this.mplvAlbumPictures.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mplvAlbumPictures.ForeColor = System.Drawing.Color.White;
            this.mplvAlbumPictures.FrameColor = System.Drawing.Color.Black;
            this.mplvAlbumPictures.HScrolling = false;
            this.mplvAlbumPictures.IgnoreSelectAll = false;
            this.mplvAlbumPictures.ImageFrameColor = System.Drawing.Color.White;
            this.mplvAlbumPictures.KeepSquare = false;
            this.mplvAlbumPictures.LabelAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mplvAlbumPictures.LabelImageSpace = 6;
            this.mplvAlbumPictures.LabelLineCount = 1;
            this.mplvAlbumPictures.LeftMargin = 2;
            this.mplvAlbumPictures.ListBackColor = System.Drawing.Color.DarkGray;
            this.mplvAlbumPictures.Location = new System.Drawing.Point(773, 31);
            this.mplvAlbumPictures.MultipleSelection = true;
            this.mplvAlbumPictures.Name = "mplvAlbumPictures";
            this.mplvAlbumPictures.NotUsedImage = null;
            this.mplvAlbumPictures.ResizeMethodISource = 0;
            this.mplvAlbumPictures.ResponseToKeyboard = true;
            this.mplvAlbumPictures.RightMargin = 0;
            this.mplvAlbumPictures.Rows = 5;
            this.mplvAlbumPictures.RubberBand = true;
            this.mplvAlbumPictures.SelBgColor = System.Drawing.Color.LightGray;
            this.mplvAlbumPictures.SelBorder = 2;
            this.mplvAlbumPictures.SelColor = System.Drawing.Color.DarkGray;
            this.mplvAlbumPictures.SelectedTextColor = System.Drawing.Color.Black;
            this.mplvAlbumPictures.ShadowColorFrom = System.Drawing.Color.Black;
            this.mplvAlbumPictures.ShadowColorTo = System.Drawing.Color.Gray;
            this.mplvAlbumPictures.ShadowExponentLevel = 0.85F;
            this.mplvAlbumPictures.ShadowWidth = 2;
            this.mplvAlbumPictures.ShowScroll = true;
            this.mplvAlbumPictures.Size = new System.Drawing.Size(202, 437);
            this.mplvAlbumPictures.TabIndex = 39;
            this.mplvAlbumPictures.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.mplvAlbumPictures.TextFont = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.mplvAlbumPictures.TopMargin = 2;
            this.mplvAlbumPictures.TryUsingFileThumbs = false;
            this.mplvAlbumPictures.UsedImage = null;
            this.mplvAlbumPictures.UsedSelImage = null;
            this.mplvAlbumPictures.VScrolling = true;
            this.mplvAlbumPictures.XSpace = 4;
            this.mplvAlbumPictures.YSpace = 4;
            this.mplvAlbumPictures.DoubleClick += new System.EventHandler(this.mplvAlbumPictures_DoubleClick);
            this.mplvAlbumPictures.AutoRotate = true;
            // 
            // mplvPictures
            // 
            this.mplvPictures.AlignPicMiddle = false;
            this.mplvPictures.AllowCapitalLetters = true;
            this.mplvPictures.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.mplvPictures.BackColor = System.Drawing.Color.White;
            this.mplvPictures.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mplvPictures.BottomMargin = 0;
            this.mplvPictures.CellWidth = 0;
            this.mplvPictures.Cols = 5;
            this.mplvPictures.Draw3D = false;
            this.mplvPictures.DrawFlag = false;
            this.mplvPictures.DrawLabel = true;
            this.mplvPictures.ErrorImage = ((System.Drawing.Image)(resources.GetObject("mplvPictures.ErrorImage")));
            this.mplvPictures.FlagColor = System.Drawing.Color.LightYellow;
            this.mplvPictures.FlagPlusColor = System.Drawing.Color.LightYellow;
            this.mplvPictures.FlagSize = 14;
            this.mplvPictures.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mplvPictures.ForeColor = System.Drawing.Color.White;
            this.mplvPictures.FrameColor = System.Drawing.Color.Black;
            this.mplvPictures.HScrolling = false;
            this.mplvPictures.IgnoreSelectAll = false;
            this.mplvPictures.ImageFrameColor = System.Drawing.Color.White;
            this.mplvPictures.KeepSquare = false;
            this.mplvPictures.LabelAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mplvPictures.LabelImageSpace = 6;
            this.mplvPictures.LabelLineCount = 1;
            this.mplvPictures.LeftMargin = 2;
            this.mplvPictures.ListBackColor = System.Drawing.Color.DarkGray;
            this.mplvPictures.Location = new System.Drawing.Point(263, 31);
            this.mplvPictures.MultipleSelection = true;
            this.mplvPictures.Name = "mplvPictures";
            this.mplvPictures.NotUsedImage = null;
            this.mplvPictures.ResizeMethodISource = 0;
            this.mplvPictures.ResponseToKeyboard = true;
            this.mplvPictures.RightMargin = 0;
            this.mplvPictures.Rows = 5;
            this.mplvPictures.RubberBand = true;
            this.mplvPictures.SelBgColor = System.Drawing.Color.LightGray;
            this.mplvPictures.SelBorder = 2;
            this.mplvPictures.SelColor = System.Drawing.Color.DarkGray;
            this.mplvPictures.SelectedTextColor = System.Drawing.Color.Black;
            this.mplvPictures.ShadowColorFrom = System.Drawing.Color.Black;
            this.mplvPictures.ShadowColorTo = System.Drawing.Color.Gray;
            this.mplvPictures.ShadowExponentLevel = 0.85F;
            this.mplvPictures.ShadowWidth = 2;
            this.mplvPictures.ShowScroll = true;
            this.mplvPictures.Size = new System.Drawing.Size(476, 436);
            this.mplvPictures.TabIndex = 38;
            this.mplvPictures.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.mplvPictures.TextFont = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.mplvPictures.TopMargin = 2;
            this.mplvPictures.TryUsingFileThumbs = false;
            this.mplvPictures.UsedImage = null;
            this.mplvPictures.UsedSelImage = null;
            this.mplvPictures.VScrolling = true;
            this.mplvPictures.XSpace = 4;
            this.mplvPictures.YSpace = 4;
            this.mplvPictures.DoubleClick += new System.EventHandler(this.mplvPictures_DoubleClick);
            this.mplvPictures.AutoRotate = true;
            // 
            // extTreeCtrl
            // 
            this.extTreeCtrl.AllowDrop = true;
            this.extTreeCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.extTreeCtrl.BackColor = System.Drawing.Color.WhiteSmoke;
            this.extTreeCtrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.extTreeCtrl.Cursor = System.Windows.Forms.Cursors.Default;
            this.extTreeCtrl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.extTreeCtrl.ListViewMode = System.Windows.Forms.View.List;
            this.extTreeCtrl.Location = new System.Drawing.Point(4, 31);
            this.extTreeCtrl.Name = "extTreeCtrl";
            this.extTreeCtrl.Size = new System.Drawing.Size(252, 436);
            this.extTreeCtrl.StartUpDirectory = TelbeLia.Controls.FileBrowser.SpecialFolders.Desktop;
            this.extTreeCtrl.TabIndex = 37;
            this.extTreeCtrl.SelectedFolderChanged += new TelbeLia.Controls.FileBrowser.SelectedFolderChangedEventHandler(this.extTreeCtrl_ExpTreeNodeSelected);
            // 
            // btnAddPictures
            // 
            this.btnAddPictures.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnAddPictures.BackColor = System.Drawing.Color.Transparent;
            this.btnAddPictures.ColorActive = System.Drawing.SystemColors.ControlText;
            this.btnAddPictures.ColorInactive = System.Drawing.SystemColors.GrayText;
            this.btnAddPictures.ColorNormal = System.Drawing.SystemColors.ControlText;
            this.btnAddPictures.ColorPushed = System.Drawing.SystemColors.ControlText;
            this.btnAddPictures.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddPictures.Location = new System.Drawing.Point(746, 221);
            this.btnAddPictures.Name = "btnAddPictures";
            this.btnAddPictures.Size = new System.Drawing.Size(20, 20);
            this.btnAddPictures.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnAddPictures.TabIndex = 41;
            this.btnAddPictures.TabStop = false;
            this.btnAddPictures.Text = "";
            this.btnAddPictures.Click += new System.EventHandler(this.btnAddPicturs_Click);
            // 
            // SelectImages
            // 
            this.Controls.Add(this.radFacebook);
            this.Controls.Add(this.lblSelectInfo);
            this.Controls.Add(this.lblDirInfo);
            this.Controls.Add(this.btnRemovePictures);
            this.Controls.Add(this.bntSelAllAlbumPic);
            this.Controls.Add(this.radWeb);
            this.Controls.Add(this.radLocal);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnAlbumPicZoomOut);
            this.Controls.Add(this.btnAlbumPicZoomIn);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnZoomOut);
            this.Controls.Add(this.btnZoomIn);
            this.Controls.Add(this.bntSelAllPic);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.mplvAlbumPictures);
            this.Controls.Add(this.mplvPictures);
            this.Controls.Add(this.extTreeCtrl);
            this.Controls.Add(this.btnAddPictures);
            this.Controls.Add(this.trvWebFolders);
            this.Controls.Add(this.m_facebookProgress);
            this.Controls.Add(this.m_facebookStatus);
            this.Name = "SelectImagesCtrl";
            this.Size = new System.Drawing.Size(978, 500);
            ((System.ComponentModel.ISupportInitialize)(this.radFacebook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemovePictures)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntSelAllAlbumPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWeb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLocal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAlbumPicZoomOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAlbumPicZoomIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZoomOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZoomIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntSelAllPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddPictures)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Clean up any managed resources.
        /// </summary>
        /// <param name="disposing">bool value, which identifies whether managed resources should be shut down</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when present, then lets the base class dispose the
            // child controls.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Read by WinForms when the window handle is created, so the mirroring is fixed at
        /// creation and follows the global texts of that moment.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams par = base.CreateParams;
                if (!this.DesignMode)
                    if (TelbeLia.Utilities.ApplicationTexts.Global != null && TelbeLia.Utilities.ApplicationTexts.Global.RightToLeft)
                        par.ExStyle |= WS_EX_LAYOUTRTL | WS_EX_NOINHERITLAYOUT;  // mirrored control
                return par;
            }
        }

        #endregion Windows.Forms UI support



        #region Facebook support

        /// <summary>
        /// Handles connection with Facebook and setting PhotoSahre UI
        /// </summary>
        /// <returns>true if success</returns>
        private bool SetFacebookMode()
        {
            bool result = false;

            // Switches to the Facebook source under the items lock, failing without touching the
            // UI when the manager cannot be started or no root folder can be made. It remembers
            // the local tree item only when coming from Local mode, selects the root folder,
            // collapses the topmost tree node, selects the root again so it is the selection after
            // the collapse, and shows the status area with the status for that folder.
            lock (m_SortedFacebookItems)
            {
                if (!InitListViewExManager())
                    return false;

                if (!InitFacebookPath())
                    return false;

                this.trvWebFolders.Visible = false;
                this.extTreeCtrl.Visible = true;

                // it is necessary to save the current DiskLocal directory
                if (m_localMode == Mode.Local)
                    m_lastLocalDiskSelectedItem = extTreeCtrl.SelectedItem;
                else
                    m_lastLocalDiskSelectedItem = null;

                m_localMode = Mode.Facebook;

                extTreeCtrl.SelectPath(m_facebookRootPath, true);
                TreeNode root = extTreeCtrl.SelectedNode;

                while (root.Parent != null)
                    root = root.Parent;
                root.Collapse();

                extTreeCtrl.SelectPath(m_facebookRootPath, true);
                ShowFacebookStatus();
                UpdateStatusBySelectedPath();

                // Place focus on the details list
                extTreeCtrl.Focus();
                extTreeCtrl.Select();
                extTreeCtrl.Invalidate();
                extTreeCtrl.Refresh();
                extTreeCtrl.Select();

                result = true;
            }

            return result;
        }

        /// <summary>
        /// Runs on the UI thread, re-entering through Invoke from other threads and swallowing
        /// Invoke errors. The new height adds the tree's X position and takes away the bar height
        /// and 10 pixels: with the tree at X 4 and a bar 17 high, a 436-pixel list becomes 413, and
        /// the list is then cleared and reinitialised.
        /// </summary>
        private void ShowFacebookStatus()
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new ThreadStart(ShowFacebookStatus));
                }
                catch { }
                return;
            }

            mplvPictures.Height =
                extTreeCtrl.Location.X + mplvPictures.Height - m_facebookProgress.Height - 10;
            mplvPictures.Clear();
            mplvPictures.Init();
        }
        /// <summary>
        /// Same thread handling as ShowFacebookStatus; gives mplvPictures the tree's height again
        /// and reinitialises it without clearing.
        /// </summary>
        private void HideFacebookStatus()
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new ThreadStart(HideFacebookStatus));
                }
                catch { }
                return;
            }

            mplvPictures.Height =
                extTreeCtrl.Height;
            mplvPictures.Init();
        }

        /// <summary>
        /// A running manager is reused as is; one that has stopped is shut down, with any exception
        /// ignored, and replaced by a new manager whose update events are wired to this control
        /// along with an extra tree selection handler. Returns false when switching to the Facebook
        /// main list manager still leaves it not running.
        /// </summary>
        private bool InitListViewExManager()
        {
            // try to update the manager if it has been cancelled
            if (m_Manager != null)
            {
                if (!m_Manager.IsRunning)
                {
                    try
                    {
                        m_Manager.StopManager();
                    }
                    catch (Exception ex) { string m = ex.Message; }
                    m_Manager = null;
                }
                else
                    return true;
            }
            if (m_Manager == null)
            {
                m_Manager = new FacebookManager.ListViewExManager();

                m_Manager.MainListUpdated += new FacebookManager.ListViewExManager.NodeUpdateHandler(m_Manager_MainListUpdated);
                m_Manager.ThumbnailListUpdated += new FacebookManager.ListViewExManager.ThumbnailUpdateHandler(m_Manager_ThumbnailListUpdated);
                extTreeCtrl.SelectedFolderChanged += new TelbeLia.Controls.FileBrowser.SelectedFolderChangedEventHandler(extTreeCtrl_SelectedFolderChanged_FacebookManager);
            }

            if (!m_Manager.IsRunning)
            {
                m_Manager.SwitchMainListManager(typeof(FacebookManager.FaceBookMainListManager));
                if (!m_Manager.IsRunning)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// A folder counts as a Facebook node when its path contains the root path anywhere and the
        /// manager runs; for such a folder the manager is pointed at the mapped node, or the
        /// informed flag is cleared so the next main list update looks for it. The radios then
        /// follow the tree: leaving the mirrored folders while radFacebook is checked remembers the
        /// item and switches to Local, and entering them checks radFacebook, which runs
        /// SetFacebookMode through radCheckedChanged.
        /// </summary>
        private void extTreeCtrl_SelectedFolderChanged_FacebookManager(object sender, TelbeLia.Controls.FileBrowser.SelectedFolderChangedEventArgs e)
        {
            bool isFacebookNode = false;
            if (m_facebookRootPath != null && e.Path.IndexOf(m_facebookRootPath) != -1
                && m_Manager.IsRunning)
            {
                isFacebookNode = true;

                lock (m_SortedFacebookItems)
                {
                    int index = m_SortedFacebookItems.IndexOfKey(e.Path);
                    if (index == -1)
                        m_WasFacebookInformedOfSelectedNode = false;
                    else
                    {
                        m_WasFacebookInformedOfSelectedNode = true;

                        m_Manager.SetCurentMainListNode(
                            m_SortedFacebookItems.Values[index]);
                    }
                }
                UpdateStatusBySelectedPath();
            }

            if (!isFacebookNode && radFacebook.Checked)
            {
                m_lastLocalDiskSelectedItem = extTreeCtrl.SelectedItem;
                radFacebook.Checked = false;
                radLocal.Checked = true;
            }
            else if (isFacebookNode && !radFacebook.Checked)
            {
                radLocal.Checked = false;
                radFacebook.Checked = true;
            }
        }

        /// <summary>
        /// Each thumbnail's name is made folder-safe, or becomes "Unknown " plus its position when
        /// nothing is left. The handler is removed before it may be added, and delegates for the
        /// same method and target compare equal, so this method leaves at most one subscription per
        /// thumbnail. When the node is mapped, an existing folder\name.jpg is loaded as
        /// OriginalImage; otherwise the control waits for ThumbnailUpdated to save it. Example:
        /// "Beach.Day?" in folder F gives F\Beach_Day.jpg.
        /// </summary>
        private void m_Manager_ThumbnailListUpdated(FacebookManager.ThumbnailData[] thumbnails)
        {
            lock (m_SortedFacebookItems)
            {
                for (int i = 0; i < thumbnails.Length; i++)
                {
                    FacebookManager.ThumbnailData thumb = thumbnails[i];
                    thumb.ThumbnailName = FilterFolderBlockedChars(thumb.ThumbnailName);
                    if (thumb.ThumbnailName == string.Empty)
                        thumb.ThumbnailName = "Unknown " + i.ToString();

                    ParameterizedThreadStart
                        updateOpHandler = new ParameterizedThreadStart(SelectImagesCtrl_ThumbnailUpdated);

                    thumb.ThumbnailUpdated -= updateOpHandler;

                    int index = m_SortedFacebookItems.IndexOfValue(thumb.OwnerNode);
                    if (index != -1)
                    {
                        string path = Path.Combine(m_SortedFacebookItems.Keys[index], thumb.ThumbnailName);
                        path += ".jpg";

                        if (File.Exists(path))
                        {
                            Bitmap image = TelbeLia.Utilities.ImageUtil.SafeOpenBitmap(path);
                            if (image != null)
                                thumb.OriginalImage = image;
                        }
                        else
                            thumb.ThumbnailUpdated += updateOpHandler;
                    }
                }
            }

            UpdateStatusBySelectedPath();
        }
        /// <summary>
        /// Called with the updated thumbnail on whatever thread the manager uses. The path is
        /// resolved under the lock as in m_Manager_ThumbnailListUpdated; nothing happens when the
        /// node is unmapped, there is no image, the file already exists or saving fails. A newly
        /// saved file is shown if its folder is the selected one, and the status is refreshed.
        /// </summary>
        private void SelectImagesCtrl_ThumbnailUpdated(object obj)
        {
            if (obj == null)
                return;
            if (!(obj is FacebookManager.ThumbnailData))
                return;

            FacebookManager.ThumbnailData thumb = (FacebookManager.ThumbnailData)obj;
            string path = null;
            lock (m_SortedFacebookItems)
            {
                int index = m_SortedFacebookItems.IndexOfValue(thumb.OwnerNode);
                if (index != -1)
                    path = Path.Combine(m_SortedFacebookItems.Keys[index], thumb.ThumbnailName) + ".jpg";
            }

            Bitmap image = thumb.OriginalImage;
            if (image != null && path != null)
            {
                if (File.Exists(path))
                    return;

                if (!TelbeLia.Utilities.ImageUtilEx.SaveBitmapAsJpegEx(path, image))
                    return;

                OnFacebookImageAdded(image, path);
                UpdateStatusBySelectedPath();
            }
        }

        /// <summary>
        /// Only images saved into the folder now selected in the tree are shown, compared as exact
        /// strings; Invoke runs ProcessFileToShow on the UI thread and waits for it, and its errors
        /// are swallowed.
        /// </summary>
        private void OnFacebookImageAdded(Bitmap image, string path)
        {
            string dirPath = Path.GetDirectoryName(path);

            // We are adding images, only if THE ACTIVE FACEBOOK ALBUM has changed
            if (extTreeCtrl.SelectedItem != null && dirPath == extTreeCtrl.SelectedItem.Path)
            {
                try
                {
                    this.Invoke(new ThreadStart(
                        delegate()
                        {
                            ProcessFileToShow(path);
                        }));
                }
                catch (Exception ex) { string m = ex.Message; }
            }
        }

        /// <summary>
        /// Deletes every subfolder recursively and every file directly in path, going on past
        /// single failures, while path itself is kept; returns false if any delete failed or the
        /// folder could not be listed.
        /// </summary>
        private bool CleanDirectory(string path)
        {
            bool result = true;
            try
            {
                string[] directories = Directory.GetDirectories(path);
                string[] files = Directory.GetFiles(path);

                for (int i = 0; i < directories.Length; i++)
                {
                    try
                    {
                        Directory.Delete(directories[i], true);
                    }
                    catch (Exception ex)
                    {
                        string m = ex.Message;
                        result = false;
                    }
                }

                for (int i = 0; i < files.Length; i++)
                {
                    try
                    {
                        File.Delete(files[i]);
                    }
                    catch (Exception ex)
                    {
                        string m = ex.Message;
                        result = false;
                    }
                }
            }
            catch (Exception ex)
            {
                string m = ex.Message;
                return false;
            }
            return result;
        }

        /// <summary>
        /// Handles a new node tree on the UI thread, re-entering through Invoke. A stopped manager
        /// is shut down and the source falls back to Local; a null node is ignored. Otherwise the
        /// path map is rebuilt from scratch with folders created to match, and if the manager has
        /// not yet been told the tree's folder it is pointed at the nearest mapped node; the flag
        /// is set only when that node's path is exactly the selected folder, so a parent match is
        /// tried again on the next update.
        /// </summary>
        private void m_Manager_MainListUpdated(FacebookManager.MainListNode node)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new FacebookManager.ListViewExManager.NodeUpdateHandler(m_Manager_MainListUpdated), new object[] { node });
                }
                catch (Exception ex) { string m = ex.Message; }
                return;
            }

            if (!m_Manager.IsRunning)
            {
                m_Manager.StopManager();
                radLocal.Checked = true;
                return;
            }

            if (node == null)
                return;

            lock (m_SortedFacebookItems)
            {
                m_SortedFacebookItems.Clear();

                // create new folder tree
                InternalUpdatePaths(m_facebookRootPath, node);

                // try to inform the manager about the 
                // current SelectedItem
                if (!m_WasFacebookInformedOfSelectedNode &&
                    extTreeCtrl.SelectedItem != null)
                {
                    // find the index of the nearest manager node to the
                    // current folder selected
                    int index =
                        GetNearestManagerNodeIndex(extTreeCtrl.SelectedItem.Path);

                    if (index != -1)
                    {
                        FacebookManager.MainListNode refNode = m_SortedFacebookItems.Values[index];
                        string refPath = m_SortedFacebookItems.Keys[index];

                        m_Manager.SetCurentMainListNode(refNode);

                        // we can tell the TreeView that we are done
                        // WE CAN SET THE NODE LOADED FALG ON
                        // IF A USER WOULD SELECT A DIRECTORY OTHER
                        // THAN THAT WHICH HAS BEEN JUST LOADED,
                        // THE NEW DIR IS GOING TO REFRESH OUR STATUS
                        if (refPath == extTreeCtrl.SelectedItem.Path)
                            m_WasFacebookInformedOfSelectedNode = true;
                    }
                }
            }
            // Reselects the current path once the mirror folders exist on disk.
            extTreeCtrl.SelectPath(extTreeCtrl.SelectedItem.Path, true);

            UpdateStatusBySelectedPath();
        }
        /// <summary>
        /// Sets the status text and bar mode for the selected folder, only when the manager runs
        /// and the folder lies under the root. In order: no mapped nodes yet gives a connecting
        /// message with the sweep; the root itself asks for a friend; an unmapped folder with no
        /// mapped parent reports no albums; a node without a grandparent is a friend, asking for an
        /// album once its sub-nodes are loaded and sweeping while they load; an album without a
        /// thumbnail reference sweeps while its list is fetched; otherwise the bar counts updated
        /// thumbnails. Each text uses an application text id with an English default.
        /// </summary>
        private void UpdateStatusBySelectedPath()
        {
            if (extTreeCtrl.SelectedItem == null)
                return;

            if (m_Manager.IsRunning)
            {
                string path = extTreeCtrl.SelectedItem.Path;

                if (!IsRootParent(path, m_facebookRootPath))
                    return;

                lock (m_SortedFacebookItems)
                {
                    if (m_SortedFacebookItems.Count == 0)
                        UpdateProgress(
                            ApplicationTexts.Global.Text(56001, "Connecting to facebook..."),
                            -1, -1, true);

                    else if (path == m_facebookRootPath)
                        UpdateProgress(
                            ApplicationTexts.Global.Text(56002, "Please select a friend"), 0, -1, false);
                    else
                    {
                        int index = GetNearestManagerNodeIndex(path);

                        if (index == -1)
                            UpdateProgress(
                                ApplicationTexts.Global.Text(56003, "No Albums found under this name"),
                                0, -1, false);
                        else
                        {
                            FacebookManager.MainListNode node = m_SortedFacebookItems.Values[index];

                            bool isAlbum = false;
                            if (node.Parent != null && node.Parent.Parent != null)
                                isAlbum = true;
                            if (!isAlbum)
                            {
                                if (node.WasSubNodesRefferenceDataLoaded)
                                    UpdateProgress(
                                        ApplicationTexts.Global.Text(56004, "Please select an album"),
                                        0, -1, false);
                                else
                                    UpdateProgress(
                                        ApplicationTexts.Global.Text(56005, "Reading friend's albums..."),
                                        -1, -1, true);
                            }
                            else if (node.ThumbnailsRefference == null)
                                UpdateProgress(
                                    ApplicationTexts.Global.Text(56006, "Retrieving picture list..."),
                                    -1, -1, true);
                            else
                            {
                                // Example: 3 of 10 thumbnails updated gives "Downloading
                                // pictures..." with the bar at 3 of 10; at 10 of 10 the text asks
                                // for images to add and the bar drops to 0.
                                FacebookManager.ThumbnailData[] thumbnails = node.Thumbnails;
                                int max = thumbnails.Length;
                                int current = 0;
                                for (int i = 0; i < thumbnails.Length; i++)
                                    if (thumbnails[i].WasThumbnailUpdated)
                                        current++;

                                if (current == max)
                                    UpdateProgress(
                                        ApplicationTexts.Global.Text(56007, "Select images to add"),
                                        0, -1, false);
                                else
                                    UpdateProgress(
                                        ApplicationTexts.Global.Text(56008, "Downloading pictures..."),
                                        current, max, false);
                            }
                        }
                    }
                }
            }
        }

        private int GetNearestManagerNodeIndex(string path)
        {
            // Returns the map index of path itself, else of its parent folder, else -1; only one
            // level up is tried. Example: C:\Root\Ann\Trip unmapped with C:\Root\Ann mapped gives
            // the index of C:\Root\Ann. The lock is re-entrant, so callers already holding it are
            // not blocked.
            lock (m_SortedFacebookItems)
            {
                int index = m_SortedFacebookItems.IndexOfKey(path);
                if (index == -1)
                {
                    string parentDir = path.TrimEnd(new char[] { '\\' });
                    index = path.LastIndexOf('\\');
                    if (index != -1)
                    {
                        parentDir = parentDir.Substring(0, index);
                        index = m_SortedFacebookItems.IndexOfKey(parentDir);
                    }
                }

                return index;
            }
        }
        private bool IsRootParent(string child, string parent)
        {
            // True when each backslash-separated segment of parent equals the segment at the same
            // position in child, case-sensitively. Example: parent C:\Root with child C:\Root\Ann
            // gives true, with C:\Root2\Ann false because Root differs from Root2. A trailing
            // backslash on parent adds an empty segment the child must also have.
            string[] childParts = child.Split(new char[] { '\\' });
            string[] parentParts = parent.Split(new char[] { '\\' });

            for (int i = 0; i < parentParts.Length; i++)
            {
                if (i >= childParts.Length ||
                    parentParts[i] != childParts[i])
                    return false;
            }

            return true;
        }

        private string FilterFolderBlockedChars(string path)
        {
            // Built once: the invalid file name and path characters plus '.', with duplicates
            // dropped.
            if (m_invalidPathChars == null)  // fill the sorted list with the ivalid file name chars
            {
                List<char> invalidPathChars
                    = new List<char>(Path.GetInvalidFileNameChars());
                invalidPathChars.AddRange(Path.GetInvalidPathChars());
                invalidPathChars.Add('.');

                m_invalidPathChars = new SortedList<char, char>();
                for (int i = 0; i < invalidPathChars.Count; i++)
                {
                    if (!m_invalidPathChars.ContainsKey(invalidPathChars[i]))
                        m_invalidPathChars.Add(invalidPathChars[i], invalidPathChars[i]);
                }
            }

            int index;
            // Replace changes every copy of the character at once and keeps the length, so the
            // loop index stays in range. Example: "Beach.Day?" becomes "Beach_Day_" and then,
            // after trimming, "Beach_Day"; a name made only of such characters becomes empty.
            for (int i = 0; i < path.Length; i++)
            {
                index = m_invalidPathChars.IndexOfKey(path[i]);
                if (index != -1)
                    path =
                        path.Replace(
                        m_invalidPathChars.Values[index], '_');
            }

            path = path.TrimEnd('_');
            return path;
        }

        private bool InternalUpdatePaths(string path, FacebookManager.MainListNode currentNode)
        {
            // Recursively creates a folder for each child node under path, named by its filtered
            // DisplayName, and maps that folder path to the node, replacing any earlier entry for
            // the same path. Folders already on disk are kept, including ones no node matches, and
            // children whose names filter to the same text share one folder with the later child
            // holding the map entry. A path missing from disk makes GetDirectories throw;
            // otherwise it returns true.
            List<string> oldSubNodes = new List<string>(
                Directory.GetDirectories(path));
            FacebookManager.MainListNode[] childNodes = currentNode.ChildNodes;


            int index = -1;
            for (int i = 0; i < childNodes.Length; i++)
            {
                string child = childNodes[i].DisplayName;
                child = FilterFolderBlockedChars(child);
                string subNodePath = Path.Combine(path, child);

                index = oldSubNodes.IndexOf(subNodePath);
                if (index != -1)
                    oldSubNodes.RemoveAt(index);

                Directory.CreateDirectory(subNodePath);
                index = m_SortedFacebookItems.IndexOfKey(subNodePath);
                if (index != -1)
                    m_SortedFacebookItems.RemoveAt(index);
                m_SortedFacebookItems.Add(subNodePath, childNodes[i]);

                // Internal update subnodes
                InternalUpdatePaths(subNodePath, childNodes[i]);
            }

            return true;
        }

        private bool InitFacebookPath()
        {
            // make sure we are in My Documents
            TelbeLia.Utilities.FileSupport.ResolveWorkingDir();

            // ResolveWorkingDir runs on every call. The root is computed once as the system drive
            // root plus the folder name, so a system folder C:\Windows\System32 gives C:\Facebook
            // Downloaded, and is kept for later calls; if it cannot be created the temp folder is
            // used instead. True means one of the two exists or was created.
            if (m_facebookRootPath == null)
            {
                m_facebookRootPath
                    = Path.GetPathRoot(Environment.SystemDirectory);
                m_facebookRootPath
                    = Path.Combine(m_facebookRootPath,
                    FACEBOK_ROOT_FOLDER);
            }

            if (!Directory.Exists(m_facebookRootPath))
            {
                try
                {
                    Directory.CreateDirectory(m_facebookRootPath);
                }
                catch (Exception)
                {
                    m_facebookRootPath = null;
                }
            }

            if (m_facebookRootPath == null)
            {
                try
                {
                    m_facebookRootPath
                        = Path.Combine(Path.GetTempPath(),
                        FACEBOK_ROOT_FOLDER);
                    if (!Directory.Exists(m_facebookRootPath))
                        Directory.CreateDirectory(m_facebookRootPath);
                }
                catch (Exception ex)
                {
                    string m = ex.Message;
                    m_facebookRootPath = null;
                }
            }

            return m_facebookRootPath != null;
        }

        private void UpdateProgress(string status, int progress, int maxProgress, bool? doWaitProgress)
        {
            // A null status, a progress below zero, a maximum of zero or less and a null wait flag
            // each leave that setting unchanged before the stored values are pushed to the
            // controls. Example: (text, -1, -1, true) changes the text and starts the sweep but
            // keeps the bar's numbers.
            if (status != null)
                m_CurrentFacebookStatus = status;
            if (maxProgress > 0)
                m_FacebookProgressManager.MaxProgress = maxProgress;
            if (progress >= 0)
                m_FacebookProgressManager.CurrentProgress = progress;
            if (doWaitProgress != null)
                UpdateAutoProgress((bool)doWaitProgress);
            UpdateProgress();
        }
        private void UpdateAutoProgress(bool doWaitProgress)
        {
            // true starts the repeating timer, creating it on first use; before a start, a bar
            // whose maximum is below 30 gets a maximum of 50 so the sweep has room. false stops a
            // running timer and leaves the bar where it is.
            if (doWaitProgress)
            {
                if (m_AutoFacebookProgressTimer == null)
                {
                    m_AutoFacebookProgressTimer = new System.Timers.Timer();
                    // System.Timers.Timer raises Elapsed on a thread-pool thread, so the progress
                    // update it triggers goes through the BeginInvoke in UpdateProgress(). With a 100
                    // ms tick and a maximum of 50, one sweep of the bar takes about 5 seconds.
                    m_AutoFacebookProgressTimer.Interval = 100;
                    m_AutoFacebookProgressTimer.AutoReset = true;
                    m_AutoFacebookProgressTimer.Elapsed += new ElapsedEventHandler(OnAutoProgressUpdateElapsed);
                }
                if (!m_AutoFacebookProgressTimer.Enabled)
                {
                    if (m_facebookProgress.Maximum < 30)
                        UpdateProgress(null, -1, 50, null);
                    m_AutoFacebookProgressTimer.Start();
                }
            }
            else if (m_AutoFacebookProgressTimer != null &&
                m_AutoFacebookProgressTimer.Enabled)
                    m_AutoFacebookProgressTimer.Stop();
        }

        private void OnAutoProgressUpdateElapsed(object sender, ElapsedEventArgs e)
        {
            // Advances the bar by one and wraps to 0 on reaching the maximum: with a maximum of
            // 50, 49 becomes 50 and the next tick gives 0.
            int progress = m_FacebookProgressManager.CurrentProgress;
            if (progress == m_FacebookProgressManager.MaxProgress)
                progress = 0;
            else
                progress++;

            UpdateProgress(null, progress, -1, null);
        }
        private void UpdateProgress()
        {
            // Copies the stored status and numbers into the controls on the UI thread; from other
            // threads it queues itself with BeginInvoke and returns without waiting.
            if (this.InvokeRequired)
            {
                try
                {
                    this.BeginInvoke(new ThreadStart(UpdateProgress));
                }
                catch (Exception ex) { string m = ex.Message; }
                return;
            }
            this.m_facebookStatus.Text = m_CurrentFacebookStatus;
            // Maximum is set before Value so a value up to the new maximum is accepted by the
            // ProgressBar.
            this.m_facebookProgress.Maximum = m_FacebookProgressManager.MaxProgress;
            this.m_facebookProgress.Value = m_FacebookProgressManager.CurrentProgress;
        }

        #endregion Facebook support

        private void imagePushButtonCtrl1_Click(object sender, EventArgs e)
        {
            // Same action as btnRemovePictures_Click.
            OnRemovePictures();
        }

        private void btnZoomIn_Click(object sender, EventArgs e)
        {
            // Passes false as zoomIn, which moves the picture grid toward more cells, 3x3 to 4x4.
            Zoom(mplvPictures, false);
        }

        private void btnZoomOut_Click(object sender, EventArgs e)
        {
            // Passes true as zoomIn, which moves the picture grid toward fewer cells, 3x3 to 2x2.
            Zoom(mplvPictures, true);
        }

        private void btnAlbumPicZoomIn_Click(object sender, EventArgs e)
        {
            // Passes false: an album grid of 1x3 becomes 2x5, and 2x5 stays.
            Zoom(mplvAlbumPictures, false);
        }

        private void btnAlbumPicZoomOut_Click(object sender, EventArgs e)
        {
            // Passes true: an album grid of 2x5 becomes 1x3, and 1x3 stays.
            Zoom(mplvAlbumPictures, true);
        }

        private void trvWebFolders_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Each new selection in the web tree reloads the source list from that node's Tag.
            OnSharedFolderSelect();
        }

        private void btnRemovePictures_Click(object sender, EventArgs e)
        {
            // Moves the album selection back out; this is the handler wired to btnRemovePictures
            // in InitializeComponent.
            OnRemovePictures();
        }
    }
    #endregion
}
