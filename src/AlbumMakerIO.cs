/*
 * Connects the in-memory album model held in CommonData (AlbumData, PagesData, PhysAlbums) to the
 * order folders on disk, the page template .pck files and, for lab users, the order database.
 * Loading flows through ReadOrderPages: it resolves the physical album type, calls
 * PrepareDisplayForAlbum to size the page and cover displays, and then reads every page through
 * ReadTemplateAndCalculateScreenCoords, which needs those display sizes to turn real-unit
 * coordinates into pixels. Pages live in two parallel lists, m_commonData.PagesData (PageData) and
 * AlbumOrderData.Pages (AlbumPage); every add, insert and remove here touches both at the same
 * index. Page folders are numbered by type, so inserting a middle page first renames later folders
 * upward. Template-set editing works on m_templateSetData through a separate group of methods.
 * Most database work runs only when IsLabUser is true; other users get file-only behaviour.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using TelbeLia;
using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Database;
using TelbeLia.Utilities;
using TelbeLia.Controls;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using AlbumMaker.Utils;
using System.Globalization;

namespace AlbumMaker
{
    /// <summary>
    /// IDisposable is implemented explicitly, so disposing needs a cast to IDisposable or a using
    /// block; the only resource released is the RichTextBox that GetText creates lazily.
    /// </summary>
    public class AlbumMakerIO: System.IDisposable
    {
        /// <summary>
        /// Shared application state that every method reads and writes. Both constructors
        /// dereference it at once, so it must not be null.
        /// </summary>
        private CommonData m_commonData = null;
        /// <summary>
        /// Set only by the constructor that takes a PictureBox. ReplaceTemplate calls IsStubText on
        /// it, so objects built with the one-argument constructor must not be used for template
        /// replacement.
        /// </summary>
        private StubTextUtil m_stubTexts;

        /// <summary>
        /// Template-set state for the template-set editing methods. It is null until the
        /// TemplateSetData setter runs, and ReadTemplateSetPages, AddTemplateSetPage and
        /// AddTemplateSetSpreadCover dereference it.
        /// </summary>
        private TemplateSetCommonData m_templateSetData = null;

        /// <summary>
        /// Used to read the screen DPI in the constructor and resized by ReadTemplateSetPages to
        /// the template set's proportions.
        /// </summary>
        System.Windows.Forms.PictureBox m_displayPictureBox1 = null;

        /// <summary>
        /// CreateSampleImages shows a progress display only when this form is non-null.
        /// </summary>
        protected Form m_form = null;

        /// <summary>
        /// Pixel size of the inside-page display. PrepareDisplayForAlbum or
        /// UpdateAlbumPagePixelSize computes it, and ToRealW/ToRealH divide by it, so it stays 0
        /// until one of them has run.
        /// </summary>
        protected int m_albumDisplayX = 0;
        protected int m_albumDisplayY = 0;

        /// <summary>
        /// Pixel size of the cover display, kept apart from the page display because a printed
        /// cover can differ in size from an inside page; the cover flag of the conversion methods
        /// selects it.
        /// </summary>
        protected int m_albumCoverDisplayX = 0;
        protected int m_albumCoverDisplayY = 0;

        /// <summary>
        /// Created on the first GetText call and reused after that, so repeated RTF-to-text
        /// conversions share one control; Dispose releases it.
        /// </summary>
        protected RichTextBox m_richTextBox = null;

        /// <summary>
        /// Read once at construction. When false, SaveAlbumPicture passes every downloaded shared
        /// image through CrucifyImage before saving it.
        /// </summary>
        private bool m_allowWebPhotoSharing = false;

        /// <summary>
        /// Cleared at the start of ReadOrderPages and ReadAlbumTemplateSet and set when they fail;
        /// the Load... methods show it in a message box.
        /// </summary>
        public string LastError 
        { 
            get { return m_lastError; }
        }

        public StubTextUtil StubTexts
        {
            get { return m_stubTexts; }
        }


        /// <summary>
        /// Users who are not lab users get true without any hardware query. For lab users the
        /// result is true only when HaspCntl initializes and reports the Web_Photo_Sharing module.
        /// </summary>
        private bool ReadWebPhotoSharePermissionFromHasp()
        {
            bool bRes = false;

            // The assignment inside the condition stores !IsLabUser in bRes. For a non-lab user
            // bRes becomes true and the block is skipped; for a lab user it becomes false and the
            // key is queried.
            if (!(bRes = !m_commonData.IsLabUser))
            {
                TelbeLia.HaspUtil.HaspCntl haspCntl = new TelbeLia.HaspUtil.HaspCntl();

                // If Initialize fails, bRes stays false and HasModule is never called.
                if (bRes = haspCntl.Initialize())
                {
                    bRes = haspCntl.HasModule(TelbeLia.HaspUtil.ProgramModule.Web_Photo_Sharing);
                }
            }

            return bRes;

        }




        /// <summary>
        /// Orders DirectoryInfo objects by creation time, oldest first. ReadOrdersFromDisk uses it
        /// so orders come back in the order their folders were created; any other object type makes
        /// the casts throw InvalidCastException.
        /// </summary>
        public class DirectoryInfoComparer : System.Collections.IComparer
        {
            public DirectoryInfoComparer()
            { }

            public int Compare(object o1, object o2)
            {
                DirectoryInfo info1 = (DirectoryInfo)o1;
                DirectoryInfo info2 = (DirectoryInfo)o2;
                return DateTime.Compare(info1.CreationTime, info2.CreationTime);
            }
        }

        /// <summary>
        /// ReplaceTemplate sorts usedFiles with this invariant-culture comparer and later
        /// binary-searches the list with the same one. The sort and the search must share a
        /// comparer, or BinarySearch can miss names that are present.
        /// </summary>
        private System.Collections.CaseInsensitiveComparer _caseInsensitiveComparer = new System.Collections.CaseInsensitiveComparer(System.Globalization.CultureInfo.InvariantCulture);


        /// <summary>
        /// The constructor copies the configured measurement unit into this editor.
        /// </summary>
        public TemplateVisualEditor m_visualEditor = new TemplateVisualEditor(true);
        /// <summary>
        /// Defaults to 96 and is replaced by the picture box's horizontal DPI in the PictureBox
        /// constructor; the other constructor keeps 96.
        /// </summary>
        protected int m_dpi = 96;

        protected string m_lastError = string.Empty;

        /// <summary>
        /// Replacement character that GetSafeFileName writes for each character
        /// GeneralUtils.IsInvalidChar rejects.
        /// </summary>
        private static Char m_defultChar = '_';
        /// <summary>
        /// Maximum number of characters GetSafeFileName keeps from the name without extension.
        /// </summary>
        private static int m_maxFileNameLength = 54;


        /// <summary>
        /// Full constructor for interactive use. It reads the display DPI, checks the web photo
        /// sharing permission and loads the stub texts from the language folder, which
        /// ReplaceTemplate relies on.
        /// </summary>
        public AlbumMakerIO(CommonData commonData, PictureBox picBox1)
        {
            m_commonData = commonData;
            m_visualEditor.m_unit = m_commonData.ConfigData.Unit; 
            m_displayPictureBox1 = picBox1;

            // CreateGraphics needs the picture box's window handle. The Graphics is disposed right
            // after reading DpiX, and the cast truncates, so a DpiX of 120.0 gives 120.
            System.Drawing.Graphics graphics1 = m_displayPictureBox1.CreateGraphics();
            m_dpi = (int)(graphics1.DpiX);
            graphics1.Dispose();

            // The permission is cached here, so later changes to the key are not seen by this
            // object.
            m_allowWebPhotoSharing = ReadWebPhotoSharePermissionFromHasp();
            m_stubTexts = new StubTextUtil(m_commonData.ConfigData.LangFolder);
        }

        /// <summary>
        /// Light constructor without a picture box. It leaves m_displayPictureBox1 and m_stubTexts
        /// null and m_dpi at 96, so only the file and database operations that do not touch those
        /// fields should be called.
        /// </summary>
        public AlbumMakerIO(CommonData commonData)
        {
            m_commonData = commonData;
            m_allowWebPhotoSharing = ReadWebPhotoSharePermissionFromHasp();
        }

        /// <summary>
        /// Only the lazily created RichTextBox is released. The field is set to null, so a second
        /// Dispose does nothing and a later GetText would create a new control.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (m_richTextBox != null)
            {
                m_richTextBox.Dispose();
                m_richTextBox = null;
            }
        }



        /// <summary>
        /// Pass-through to m_commonData.AlbumData, so assigning it here replaces the album for
        /// every holder of the same CommonData instance.
        /// </summary>
        public AlbumMaker.Utils.AlbumCommonData AlbumData
        {
            get { return m_commonData.AlbumData; }
            set { m_commonData.AlbumData = value; }
        }


        public TemplateSetCommonData TemplateSetData
        {
            get { return m_templateSetData; }
            set { m_templateSetData = value; }
        }



        /// <summary>
        /// Returns the cached pixel width of the cover or page display; it is 0 until
        /// PrepareDisplayForAlbum or an Update... method has run.
        /// </summary>
        public int AlbumDisplayX(bool cover)
        {
            if (!cover)
                return m_albumDisplayX;

            return m_albumCoverDisplayX;
        }

        public int AlbumDisplayY(bool cover)
        {
            if (!cover)
                return m_albumDisplayY;

            return m_albumCoverDisplayY;
        }


        /// <summary>
        /// Linear search of PhysAlbums for the entry whose name equals the order's
        /// PhysicalAlbumName, compared case-insensitively with the invariant culture. On a match x
        /// and y get the page width and height and true is returned; with no match they keep their
        /// input values and the result is false.
        /// </summary>
        public bool GetAlbumSize(ref double x, ref double y)
        {
            bool res = false;

            foreach (TemplateFileAlbumType type in m_commonData.PhysAlbums)
            {
                // res holds the result of the latest comparison; the break on a match keeps it
                // true, and a loop that ends without a match leaves it false.
                if (res = (String.Compare(AlbumData.AlbumOrderData.PhysicalAlbumName, type.AlbumTypeData.Name, true, System.Globalization.CultureInfo.InvariantCulture) == 0))
                {
                    x = type.AlbumTypeData.Width;
                    y = type.AlbumTypeData.Height;
                    break;
                }
            }

            return res;
        }

        /// <summary>
        /// Same lookup as GetAlbumSize, but it returns the size used for the cover display.
        /// </summary>
        public bool GetAlbumCoverSize(ref double x, ref double y)
        {
            bool res = false;

            foreach (TemplateFileAlbumType type in m_commonData.PhysAlbums)
            {
                if (res = (String.Compare(AlbumData.AlbumOrderData.PhysicalAlbumName, type.AlbumTypeData.Name, true, System.Globalization.CultureInfo.InvariantCulture) == 0))
                {
                    // Albums bound with Add_Pages use the page size for the cover; all other
                    // binding methods use the separately configured printed cover size.
                    if (type.AlbumTypeData.BindingMethod == BindingMethodTypes.Add_Pages)
                    {
                        x = type.AlbumTypeData.Width;
                        y = type.AlbumTypeData.Height;
                    }
                    else
                    {
                        x = type.AlbumTypeData.PrintedCoverSizeX;
                        y = type.AlbumTypeData.PrintedCoverSizeY;
                    }
                    break;
                }
            }
            return res;
        }


        /// <summary>
        /// Both sizes must be found. If GetAlbumSize fails, the &amp;&amp; skips the cover lookup
        /// and neither display size changes. Otherwise CalculatePictureBoxSize fits each physical
        /// size into DisplayMaxW by DisplayMaxH and writes the pixel results into the cached
        /// fields.
        /// </summary>
        public bool PrepareDisplayForAlbum()
        {
            bool res = false;
            double x = 0;
            double y = 0;
            double xc = 0;
            double yc = 0;
            // Run this before any ToPixel/ToReal conversion, because those divide by or scale with
            // the values computed here.
            if (res = (GetAlbumSize(ref x, ref y) && GetAlbumCoverSize(ref xc, ref yc)))
            {
                m_commonData.PaintUtils.CalculatePictureBoxSize(x, y, m_commonData.DisplayMaxW, m_commonData.DisplayMaxH, m_commonData, ref m_albumDisplayX, ref m_albumDisplayY);
                m_commonData.PaintUtils.CalculatePictureBoxSize(xc, yc, m_commonData.DisplayMaxW, m_commonData.DisplayMaxH, m_commonData, ref m_albumCoverDisplayX, ref m_albumCoverDisplayY);
            }
            return res;
        }

        /// <summary>
        /// Recomputes only the page display size, for a page whose physical size differs from the
        /// album type's default; the cover size is left alone.
        /// </summary>
        public void UpdateAlbumPagePixelSize(double physicalWidth, double physicalHeight)
        {
            m_commonData.PaintUtils.CalculatePictureBoxSize(physicalWidth, physicalHeight, m_commonData.DisplayMaxW, m_commonData.DisplayMaxH, m_commonData, ref m_albumDisplayX, ref m_albumDisplayY);
        }
        /// <summary>
        /// Recomputes only the cover display size, which is needed when a dynamic cover's printed
        /// width changes with the page count.
        /// </summary>
        public void UpdateDynamicCoverPixelSize(double physicalWidth, double physicalHeight)
        {
            m_commonData.PaintUtils.CalculatePictureBoxSize(physicalWidth, physicalHeight, m_commonData.DisplayMaxW, m_commonData.DisplayMaxH, m_commonData, ref m_albumCoverDisplayX, ref m_albumCoverDisplayY);
        }

        /// <summary>
        /// Proportional conversion from pixels to real units. For example pixelH 150 on a 600-pixel
        /// page display with pageRealH 10 gives 10 * 150 / 600 = 2.5; with a zero display height
        /// the double division yields infinity or NaN instead of throwing.
        /// </summary>
        public double ToRealH(int pixelH, double pageRealH, bool cover)
        {
            int pageH = cover ? m_albumCoverDisplayY : m_albumDisplayY;
            return pageRealH * ((double)pixelH / (double)pageH);
        }

        public double ToRealW(int pixelW, double pageRealW, bool cover)
        {
            int pageW = cover ? m_albumCoverDisplayX : m_albumDisplayX;
            return pageRealW * ((double)pixelW / (double)pageW);
        }

        /// <summary>
        /// Converts real units to display pixels and rounds by adding 0.5 before the int cast. For
        /// realW 2.52, pageW 10 and a 600-pixel display: 2.52 * 600 / 10 = 151.2, plus 0.5 is
        /// 151.7, cast to 151. The local named pageRealW holds the display's pixel width.
        /// </summary>
        public int ToPixelW(double realW, double pageW, bool cover)
        {
            int pageRealW = cover ? m_albumCoverDisplayX : m_albumDisplayX;
            return (int)(realW * pageRealW / pageW + 0.5);
        }

        /// <summary>
        /// Height counterpart of ToPixelW with the same rounding. The truncating cast rounds halves
        /// up only for non-negative values; -1.7 becomes -1.2 and then -1.
        /// </summary>
        public int ToPixelH(double realH, double pageH, bool cover)
        {
            int _pageRealH = cover ? m_albumCoverDisplayY : m_albumDisplayY;
            return (int)(realH * _pageRealH / pageH + 0.5);
        }


        /// <summary>
        /// Appends every customer record read through DBContact to the caller's list; it needs an
        /// open database handle.
        /// </summary>
        public void ReadPhotographers(System.Collections.ArrayList photographers)
        {
            TelbeLia.Database.DBContact dbContact = new TelbeLia.Database.DBContact(m_commonData.DataBase.Handle);
            dbContact.ReadCustomers(photographers);
        }

        /// <summary>
        /// Looks up the end customer of the given order by EndCustomerId. A failed read returns
        /// null instead of a partly filled object.
        /// </summary>
        public TelbeLia.Objects.CustomerData GetCustomerData(TelbeLia.Objects.AlbumOrderData orderData)
        {
            TelbeLia.Database.DBContact dbContact = new TelbeLia.Database.DBContact(m_commonData.DataBase.Handle);
            TelbeLia.Objects.CustomerData customerData = new TelbeLia.Objects.CustomerData();
            customerData.ID = orderData.OrderData.EndCustomerId;
            if (!dbContact.ReadCustomer(customerData)) return null;
            return customerData;
        }

        /// <summary>
        /// Only lab users create database orders, so everyone else gets false. The loader works on
        /// the current album's AlbumOrderData.
        /// </summary>
        public bool NewDBOrder()
        {
            if (!m_commonData.IsLabUser) return false;
            AlbumOrderLoader albumOrderLoader = new AlbumOrderLoader(
                    m_commonData.DataBase.Handle,
                    m_commonData.ConfigData,
                    this.AlbumData.AlbumOrderData,
                    m_commonData.LocalConfig.BaseFolder,
                    m_commonData.ConfigData.AlbumFolder,
                    true);

            return albumOrderLoader.NewDBOrder();
        }

        /// <summary>
        /// Resolves the database ID of the album currently loaded; callers treat 0 as not found.
        /// </summary>
        public long ReadOrderID()
        {
            return ReadOrderID(AlbumData.AlbumOrderData.OrderData.Number);
        }

        public long ReadOrderID(string orderNumber)
        {
            TelbeLia.Database.DBOrder dbOrder = new TelbeLia.Database.DBOrder(m_commonData.DataBase.Handle);
            long id = dbOrder.ReadOrderID(orderNumber);
            return id;
        }

        /// <summary>
        /// Takes the first job of the order as the pages job. Returns null when the order ID could
        /// not be resolved (ReadJobs has then already shown a message) or the order has no jobs.
        /// </summary>
        public JobData ReadPagesJob()
        {
            System.Collections.ArrayList jobs = ReadJobs();
            if (jobs == null || jobs.Count == 0)
                return null;
            JobData job = (JobData)jobs[0];
            return job;
        }


        /// <summary>
        /// Resolves the order ID, reports a missing order with a message box and returns null, and
        /// otherwise reads the order's jobs in pixel units.
        /// </summary>
        public System.Collections.ArrayList ReadJobs()
        {
            long orderId = ReadOrderID();

            if (orderId == 0)
            {
                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10169), ApplicationTexts.Global.Text(2));
                return null;
            }

            // The resolved ID is written back into the current OrderData so later database updates
            // on this order use it.
            AlbumData.AlbumOrderData.OrderData.ID = orderId;

            TelbeLia.Database.DBJob dbJob = new TelbeLia.Database.DBJob(m_commonData.DataBase.Handle);


            System.Collections.ArrayList jobs = new System.Collections.ArrayList();

            TelbeLia.Database.DBJob.OldJobTypes jobTypes = unchecked((TelbeLia.Database.DBJob.OldJobTypes)(-1));
            // -1 is passed as the job-type argument when reading the jobs.
            dbJob.ReadOrderJobs(orderId, jobs, TelbeLia.Objects.UnitTypes.Pixel, jobTypes);

            return jobs;
        }

        /// <summary>
        /// Copies the ParentId of the first three jobs into job1, job2 and job3 in job order.
        /// References with no matching job keep their input values; when the order cannot be found
        /// nothing is changed.
        /// </summary>
        public void GetParentJobIds(ref long job1, ref long job2, ref long job3)
        {
            System.Collections.ArrayList jobs = ReadJobs();
            if (jobs == null)
                return;
            System.Collections.ArrayList parentIds = new System.Collections.ArrayList();

            TelbeLia.Database.DBJob dbJob = new TelbeLia.Database.DBJob(m_commonData.DataBase.Handle);

            for (int i = 0; i < jobs.Count; i++)
            {
                JobData job = (JobData)jobs[i];
                if (i == 0)
                    job1 = job.ParentId;
                else if (i == 1)
                    job2 = job.ParentId;
                else if (i == 2)
                    job3 = job.ParentId;
            }
        }


        /// <summary>
        /// Finds the output set that matches the paper size, with 0.5 passed as the tolerance
        /// argument, and fills the job's output set, paper surface, machine and machine width. The
        /// job is only changed in memory; a missing output set shows a message and returns false.
        /// </summary>
        protected bool GetOutputsetAndMachineForJob(JobData job, double paperW, double paperH)
        {
            DBOutputSet dbOutput = new DBOutputSet(m_commonData.DataBase.Handle);

            OutputSetData outputSetData = new OutputSetData();

            // The output set must be resolved first, because the default machine depends on it and
            // on the paper surface, and the machine width depends on the machine and the output
            // set.
            if (!dbOutput.ReadOutputSet(paperW, paperH, 0.5, outputSetData))
            {
                CultureSupport.ShowMessageBox( ApplicationTexts.Global.Text(10005) , ApplicationTexts.Global.Text(2));
                return false;
            }

            job.OutputSetId = outputSetData.ID;

            DBMachine dbMachine = new DBMachine(m_commonData.DataBase.Handle);

            job.PaperSurface = AlbumData.AlbumOrderData.PaperSurface;
            job.MachineId = dbMachine.ReadDefaultMachineId(job.OutputSetId, job.PaperSurface);
            job.MachineWidth = dbMachine.ReadMatchingWidth(job.MachineId, job.OutputSetId);

            return true;
        }

        /// <summary>
        /// Returns 0 when there is no pages job, the same not-found value ReadOrderID uses.
        /// </summary>
        public long ReadJobID()
        {
            TelbeLia.Objects.JobData job = ReadPagesJob();

            if (job == null)
                return 0;

            return job.ID;
        }


        /// <summary>
        /// Locking only matters in client-server mode; a standalone installation always succeeds. A
        /// lock refusal shows a message and returns false, so the caller must not open the order.
        /// </summary>
        public bool LockOrder(string orderNumber)
        {
            if (!m_commonData.ClientServer)
                return true;

            long orderId = ReadOrderID(orderNumber);

            TelbeLia.Database.DBObjectLock dbObjectLock = new DBObjectLock(m_commonData.DataBase.Handle);

            if (!dbObjectLock.LockOrder(orderId, DBObjectLock.AppTypes.AlbumMaker))
            {
                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(906), ApplicationTexts.Global.Text(2));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Mirror of LockOrder: it does nothing outside client-server mode, and otherwise releases
        /// the AlbumMaker lock for the order number's ID.
        /// </summary>
        public void ReleaseOrder(string orderNumber)
        {
            if (!m_commonData.ClientServer)
                return;

            TelbeLia.Database.DBObjectLock dbObjectLock = new DBObjectLock(m_commonData.DataBase.Handle);

            long orderId = ReadOrderID(orderNumber);
            dbObjectLock.ReleaseOrder(orderId, DBObjectLock.AppTypes.AlbumMaker);
        }

        /// <summary>
        /// Returns the order's customer ID as a decimal string, or an empty string for users who
        /// are not lab users and for orders whose CustomerId is 0.
        /// </summary>
        public string ReadCustomerIDFromDB(string orderNumber)
        {
            if (!m_commonData.IsLabUser)
                return "";

            TelbeLia.Database.DBOrder dbOrder = new TelbeLia.Database.DBOrder(m_commonData.DataBase.Handle);
            TelbeLia.Objects.OrderData order = new OrderData();

            order.ID = ReadOrderID(orderNumber);

            dbOrder.ReadOrder(order);

            if (order.CustomerId == 0)
                return "";
            return order.CustomerId.ToString();
        }

        #region Shared Images processing

        private void SharedImagesSaveProperties()
        {// Saves web shared images details in file "SharedImages.txt" in the album folder, if there are any.

            Dictionary<string, string> sharedFilesProperties = new Dictionary<string, string>();

            // Collect web shared image details
            foreach (AlbumPicFileData pictureFile in m_commonData.AlbumData.Files)
            {
                if (pictureFile.IsSharedFile)
                {
                    // Keys are picture names, so two album files with the same Name make
                    // Dictionary.Add throw ArgumentException.
                    sharedFilesProperties.Add(pictureFile.Name, pictureFile.FileSharingToString());
                }
            }

            {
                string sharedImagesFile = Path.Combine(Path.Combine(
                    m_commonData.LocalConfig.BaseFolder,
                    m_commonData.AlbumData.AlbumOrderData.OrderData.Number),
                    "SharedImages.txt");

                // The file is written only when at least one picture is shared; otherwise an
                // existing file is deleted so old entries cannot mark pictures as shared on the
                // next SharedImagesReadProperties. Delete failures are ignored.
                if (sharedFilesProperties.Count > 0)
                {
                    // Add / modify "SharedImages.txt" file
                    AlbumOrderLoader.WriteSharedImagesProperties(sharedFilesProperties, sharedImagesFile);
                }
                else
                {// Remove / delete "SharedImages.txt" file 
                    if (File.Exists(sharedImagesFile))
                    {
                        try
                        {
                            File.Delete(sharedImagesFile);
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the album folder's SharedImages.txt back into the picture list. It does nothing
        /// when the file is missing or holds no entries.
        /// </summary>
        private void SharedImagesReadProperties()
        {
            string sharedImagesFile = Path.Combine(Path.Combine(
                m_commonData.LocalConfig.BaseFolder,
                m_commonData.AlbumData.AlbumOrderData.OrderData.Number),
                    "SharedImages.txt");

            if (File.Exists(sharedImagesFile))
            {
                // Read web shared image details
                Dictionary<string, string> sharedFilesProperties = new Dictionary<string, string>();
                AlbumOrderLoader.ReadSharedImagesProperties(sharedFilesProperties, sharedImagesFile);

                if (sharedFilesProperties.Count > 0)
                {
                    foreach (AlbumPicFileData pictureFile in m_commonData.AlbumData.Files)
                    {
                        // When there are entries, IsSharedFile is overwritten for every album
                        // picture: true when its name is a key, with the saved properties
                        // restored, and false otherwise. The lookup uses the default,
                        // case-sensitive string comparer.
                        if (pictureFile.IsSharedFile = sharedFilesProperties.ContainsKey(pictureFile.Name))
                        {
                            pictureFile.FileSharingFromString(sharedFilesProperties[pictureFile.Name]);
                        }
                    }
                }
            }
        }
        #endregion Shared Images processing

        /// <summary>
        /// Read-modify-write, so every other order field keeps its stored value and only CustomerId
        /// changes; users who are not lab users skip the database.
        /// </summary>
        public void SaveCustomerIDToDB(string orderNumber, long customerId)
        {
            if (!m_commonData.IsLabUser)
                return ;

            TelbeLia.Database.DBOrder dbOrder = new TelbeLia.Database.DBOrder(m_commonData.DataBase.Handle);
            TelbeLia.Objects.OrderData order = new OrderData();

            order.ID = ReadOrderID(orderNumber);

            // The order is read by the ID resolved from the number; ReadOrderID returns 0 for an
            // unknown number.
            dbOrder.ReadOrder(order);

            order.CustomerId = customerId;

            dbOrder.UpdateOrder(order);
        }

        /// <summary>
        /// Writes the .aorder file and, when savePages is true, every page template. It then stores
        /// the shared image list and, for lab users, refreshes the job's copy count and the album
        /// order in the database. Only a failed .aorder write returns false; later steps do not
        /// affect the result.
        /// </summary>
        public bool SaveAlbum(bool savePages)
        {
            TelbeLia.Files.FileAlbumOrder fileAlbumOrder = new FileAlbumOrder();
            fileAlbumOrder.AlbumOrder = AlbumData.AlbumOrderData;
            if (!fileAlbumOrder.WriteAlbumOrder(m_commonData.LocalConfig.BaseFolder)) return false;

            if (savePages)
            {
                for (int index = 0; index < m_commonData.PagesData.Count; index++)
                {
                    TelbeLia.Files.TemplateFileSingle template = (((PageData)(m_commonData.PagesData[index])).TemplateFileSingle);

                    if (template != null)
                    {
                        AlbumPageType pageType = GeneralUtils.GetAlbumPageType(m_commonData, index);

                        // On inside-left and inside-right pages the first bitmap named
                        // NonPrintableArea.jpg is given full access and moved to the correct half
                        // of the page, taking the album's RightToLeft setting into account. The
                        // break means only the first such bitmap on a page is handled.
                        if (pageType == AlbumPageType.InsideLeft) // Inside Left
                        {
                            foreach (TmplFileElement element in template.Elements)
                            {
                                if (element is BmpInstance && String.Compare(Path.GetFileName(((BmpInstance)(element)).Path), "NonPrintableArea.jpg", true, CultureInfo.InvariantCulture) == 0)
                                {
                                    element.EditType = EditTypes.Full_access;
                                    GeneralUtils.SetHalfPageBitmapLocation(template, element, pageType, m_commonData.AlbumData.AlbumTypeData.RightToLeft);
                                    break;
                                }
                            }
                        }
                        else if (pageType == AlbumPageType.InsideRight)// Inside Right
                        {
                            foreach (TmplFileElement element in template.Elements)
                            {
                                if (element is BmpInstance && String.Compare(Path.GetFileName(((BmpInstance)(element)).Path), "NonPrintableArea.jpg", true, CultureInfo.InvariantCulture) == 0)
                                {
                                    element.EditType = EditTypes.Full_access;
                                    GeneralUtils.SetHalfPageBitmapLocation(template, element, pageType, m_commonData.AlbumData.AlbumTypeData.RightToLeft);
                                    break;
                                }
                            }
                        }
                        else if (pageType == AlbumPageType.CoverPrinted)// Dynamic Cover
                        {// We should replace the spine text with autospin, if we save the album
                            // A printed cover is rebuilt as a dynamic cover only when it has no
                            // HTML spine element, so covers that already carry one keep their
                            // spine.
                            if (template.HtmlText_SpineElement() == null)
                            {
                                MakeDynamicAlbumCover(template);
                            }
                        }

                        // Every page with a template is saved on each call, whether or not it
                        // changed.
                        template.SaveTemplate(GeneralUtils.GetPckPath(m_commonData, index), m_commonData.ConfigData.ClipartFolder);
                    }
                }
            }

            SharedImagesSaveProperties();

            // The job copy count is derived from the page count. For example, 10 pages in a
            // regular photo book without a separate saddle-stitch cover and with an editable
            // inside cover gives 2 * 9 = 18, and a saddle-stitch separate cover gives 2 * 8 = 16.
            if (m_commonData.IsLabUser)
            {
                JobData job = new JobData();
                job.ID = ReadJobID();
                TelbeLia.Database.DBJob dbJob = new TelbeLia.Database.DBJob(m_commonData.DataBase.Handle);
                dbJob.ReadJob(job, TelbeLia.Objects.UnitTypes.Pixel);

                if (m_commonData.AlbumData.AlbumTypeData.AlbumProductType == AlbumProductTypes.Regular_Photo_Book ||
                    m_commonData.AlbumData.AlbumTypeData.AlbumProductType == AlbumProductTypes.eGreeting_Book)
                {
                    if (m_commonData.AlbumData.AlbumTypeData.PrintData.SaddleStitchSeparateCover)
                    {
                        if (m_commonData.AlbumData.AlbumTypeData.EditableInsideCover)
                            job.Copies = 2 * (m_commonData.PagesData.Count - 2);
                        else
                            job.Copies = 2 * (m_commonData.PagesData.Count - 2);
                    }
                    else
                    {
                        if (m_commonData.AlbumData.AlbumTypeData.EditableInsideCover)
                            job.Copies = 2 * (m_commonData.PagesData.Count - 1);
                        else
                            job.Copies = 2 * m_commonData.PagesData.Count;
                    }
                }
                else
                {
                    // Other product types start from the page count and drop one for an editable
                    // cover and one for an editable inside cover, never going below 0.
                    // Fill_The_Last_Page then doubles the result, so 10 pages with both editable
                    // become 8 and then 16.
                    job.Copies = m_commonData.PagesData.Count;

                    if (m_commonData.AlbumData.AlbumTypeData.EditableCover && job.Copies > 0)
                        job.Copies--;

                    if (m_commonData.AlbumData.AlbumTypeData.EditableInsideCover && job.Copies > 0)
                        job.Copies--;

                    if (m_commonData.AlbumData.AlbumTypeData.BindingMethod == BindingMethodTypes.Fill_The_Last_Page)
                        job.Copies *= 2;
                }

                dbJob.UpdateJob(job);

                AlbumOrderData albumOrderData = new AlbumOrderData();
                DBAlbumOrder dbAlbumOrder = new DBAlbumOrder(m_commonData.DataBase.Handle);

                // The middle-page count is recalculated from the current page list before it is
                // written, so the database matches pages added or removed since loading.
                m_commonData.AlbumOrderData.CalcMiddlePagesNumber(m_commonData.AlbumData.AlbumTypeData);
                dbAlbumOrder.UpdateAlbumOrder(m_commonData.AlbumOrderData.OrderData.ID, m_commonData.AlbumOrderData);
            }
            return true;
        }

        /// <summary>
        /// Rebuilds a printed cover around a spine whose width depends on the page count. It acts
        /// only for Fold_Dynamic and Hard_Cover_Dynamic cover types.
        /// </summary>
        public void MakeDynamicAlbumCover(TelbeLia.Files.TemplateFileSingle templateFileSingle)
        {
            if (m_commonData.AlbumData.AlbumTypeData.EditableCoverType == EditableCoverTypes.Fold_Dynamic ||
                m_commonData.AlbumData.AlbumTypeData.EditableCoverType == EditableCoverTypes.Hard_Cover_Dynamic)
            {
                // At least one of page thickness, cover thickness or minimum spine width must
                // exceed 0.001; below that all three are treated as zero and the cover is left as
                // it is.
                if (m_commonData.AlbumData.AlbumTypeData.PrintData.PageThickness > 0.001 ||
                    m_commonData.AlbumData.AlbumTypeData.PrintData.CoverThickness > 0.001 ||
                    m_commonData.AlbumData.AlbumTypeData.PrintData.MinSplineWidth > 0.001)
                {
                    string spineText = ApplicationTexts.Global.Text(963);
                    Font spineFont = new Font("Arial", 25.0f);

                    Color spineColor = Color.Gray;
                    // The default spine text comes from the localized text table. An existing RTF
                    // spine element replaces it with its own plain text and is switched to
                    // Hardware_crop.
                    RTFTextInstance spineElem = templateFileSingle.SpineTextElement();
                    if (spineElem != null)
                    {
                        // A temporary RichTextBox turns the stored RTF into plain text.
                        spineText = new RichTextBox { Rtf = spineElem.Text }.Text;
                        spineElem.EditType = EditTypes.Hardware_crop;
                    }
                    
                    templateFileSingle.MakeDynamicAlbumCover(m_commonData.AlbumData.AlbumTypeData.PrintedCoverSizeX,
                        m_commonData.AlbumData.AlbumTypeData.PrintedCoverSizeY,
                        m_commonData.PagesData.Count,
                        m_commonData.AlbumData.AlbumTypeData.PrintData.PageThickness,
                        m_commonData.AlbumData.AlbumTypeData.PrintData.CoverThickness,
                        m_commonData.AlbumData.AlbumTypeData.PrintData.MinSplineWidth,
                        m_commonData.AlbumData.AlbumTypeData.SpineAutoText != AlbumTypeData.SpineAutoTextType.NoAutoText,
                        spineText,
                        spineFont,
                        spineColor,
                        m_commonData.AlbumData.AlbumTypeData.DynamicSpineRotate);
                }
            }
        }

        /// <summary>
        /// Lab users pick backgrounds from the high-resolution folder, others from the configured
        /// background folder; FindBackground and IsCustomBackground both rely on this choice.
        /// </summary>
        private string GetBackgroundFolder()
        {
            if (!m_commonData.IsLabUser)
            {
                return m_commonData.ConfigData.BackgroundFolder;
            }
            return m_commonData.BackgroundHiresFolder;
        }

        /// <summary>
        /// Resolves a background name to a full path, trying three places in order: the stock
        /// background folder through FindFirstBackgoundFile, the album's Pictures folder, then the
        /// folder of the template file. On success the ref argument is replaced by the found path;
        /// otherwise it is left unchanged. An empty name returns false.
        /// </summary>
        private bool FindBackground(string albumPicturesFolder, string templateFile, ref string background)
        {
            bool bRes = false;
            if (!string.IsNullOrEmpty(background))
            {
                string stock = string.Empty;
                if (!(bRes = GeneralUtils.FindFirstBackgoundFile(GetBackgroundFolder(), background, ref stock)))
                {
                    // stock is pre-set to the Pictures-folder path so it holds the right value if
                    // that file exists.
                    string tmpBg = Path.Combine(albumPicturesFolder, background);
                    stock = tmpBg;
                    if (!(bRes = File.Exists(tmpBg)))
                    {
                        // The assignment inside the call makes stock the template-folder path,
                        // which is copied back when this last candidate exists.
                        bRes = File.Exists(stock = Path.Combine(Path.GetDirectoryName(templateFile), background));
                    }
                }
                if (bRes)
                {
                    background = stock;
                }
            }
            return bRes;
        }

        /// <summary>
        /// Lists the full background paths used by one page template, reading only its text. A
        /// missing or empty path, an unreadable template or a page without a background element
        /// gives an empty list.
        /// </summary>
        private System.Collections.Generic.List<string> CollectTemplateBackgroundImages(string templateFile, string albumPicturesFolder)
        {
            System.Collections.Generic.List<string> backgrounds = new System.Collections.Generic.List<string>();
            if (!(string.IsNullOrEmpty(templateFile) || !System.IO.File.Exists(templateFile)))
            {
                TelbeLia.Files.TemplateFileSingle template = new TelbeLia.Files.TemplateFileSingle();
                if (template.ReadTemplateTextOnly(templateFile))
                {
                    if (template.BgElement != null)
                    {
                        // A single-colour background with an image contributes its one picture. A
                        // multiple-image background contributes each PicInstance item's file,
                        // skipping paths already listed with the case-sensitive List.Contains.
                        if (template.BgElement.Type == TelbeLia.Files.BgFileElement.BgType.BgType_SingleColorWithImage)
                        {
                            if (!string.IsNullOrEmpty(template.BgElement.BgPicture))
                            {
                                string tmpBg = template.BgElement.BgPicture;
                                if (FindBackground(albumPicturesFolder, templateFile, ref tmpBg))
                                {
                                    backgrounds.Add(tmpBg);
                                }
                            }
                        }
                        else
                        if (template.BgElement.Type == TelbeLia.Files.BgFileElement.BgType.BgType_MultipleImages)
                        {
                            for (int i = 0; i < template.BgElement.Items.Count; i++)
                            {
                                if (template.BgElement.Items[i].Template is TelbeLia.Files.PicInstance)
                                {
                                    string tmpBg = (template.BgElement.Items[i].Template as TelbeLia.Files.PicInstance).FileName;
                                    if (FindBackground(albumPicturesFolder, templateFile, ref tmpBg) && !backgrounds.Contains(tmpBg))
                                    {
                                        backgrounds.Add(tmpBg);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return backgrounds;
        }

        /// <summary>
        /// A background counts as custom when its directory does not start with the stock
        /// background folder returned by GetBackgroundFolder. For a lab user, a file directly in
        /// that folder gives false, and a file under the album's Pictures folder gives true.
        /// </summary>
        private bool IsCustomBackground(string background)
        {
            bool bRes = false;
            string stockPath = GetBackgroundFolder();
            string bgFolder = Path.GetDirectoryName(background);

            // A path shorter than the stock folder cannot lie inside it, so bRes stays false and
            // the method returns true.
            if (bRes = background.Length >= stockPath.Length)
            {
                bRes = String.Compare(bgFolder, 0, stockPath, 0, m_commonData.BackgroundHiresFolder.Length, true, System.Globalization.CultureInfo.InvariantCulture) == 0;
            }
            return !bRes;
        }


        /// <summary>
        /// Builds album\page\page.pck. For pageName "P_3" the result is albumFolder\P_3\P_3.pck; a
        /// name with a dot, such as "a.b", would end in "a.pck", because ChangeExtension replaces
        /// the last extension.
        /// </summary>
        private string GetAlbumPageTemplateFile(string albumFolder, string pageName)
        {
            return Path.Combine(Path.Combine(albumFolder, pageName), Path.ChangeExtension(pageName, ".pck"));
        }

        /// <summary>
        /// Collects the custom backgrounds of every page of the given order from that order's own
        /// folder, keeping each path once.
        /// </summary>
        private System.Collections.Generic.List<string> CollectAlbumCustomBackgrouns(TelbeLia.Objects.AlbumOrderData albumOrderData)
        {
            System.Collections.Generic.List<string> backgrounds = new System.Collections.Generic.List<string>();
            string albumFolder = Path.Combine(m_commonData.LocalConfig.BaseFolder, albumOrderData.OrderData.Number);
            string picturesFolder = Path.Combine(albumFolder, "Pictures");

            foreach (TelbeLia.Objects.AlbumOrderData.AlbumPage page in albumOrderData.Pages)
            {
                System.Collections.Generic.List<string> tmlpateBackgrounds = CollectTemplateBackgroundImages(GetAlbumPageTemplateFile(albumFolder, page.Name), picturesFolder);
                for (int i = 0; i < tmlpateBackgrounds.Count; i++)
                {
                    if (IsCustomBackground(tmlpateBackgrounds[i]) && !backgrounds.Contains(tmlpateBackgrounds[i]))
                    {
                        backgrounds.Add(tmlpateBackgrounds[i]);
                    }
                }
            }
            return backgrounds;
        }

        /// <summary>
        /// Builds the current album from the folders of origAlbum. It copies the shared image list,
        /// the album background image and each non-middle page (plus an optional separate inside
        /// cover), grows the middle pages round-robin until the count reaches pageNum, refills
        /// picture slots from AlbumData.Files, and imports the original's custom backgrounds as
        /// album files. Pages are appended to PagesData and AlbumOrderData.Pages without clearing
        /// them, so both lists are expected to start empty; any copy failure returns false.
        /// </summary>
        public bool DuplicateAlbum(
            TelbeLia.Objects.AlbumOrderData origAlbum,
            bool autoFillImages,
            int pageNum)
        {
            String baseFolder = m_commonData.LocalConfig.BaseFolder;
            String albumFolder = Path.Combine(baseFolder, AlbumData.AlbumOrderData.OrderData.Number);
            String origFolder = Path.Combine(baseFolder, origAlbum.OrderData.Number);
            string origSharedImages = Path.Combine(origFolder, "SharedImages.txt");
            
            // A missing SharedImages.txt or background image is simply skipped; only a failed copy
            // aborts.
            if (File.Exists(origSharedImages))
            {
                if (!FileUtils.CopyFile(origSharedImages, Path.Combine(albumFolder, "SharedImages.txt")))
                {
                    return false;
                }
            }
            
            if (origAlbum.BGImage != "" && File.Exists(Path.Combine(origFolder, origAlbum.BGImage)))
            {
                if (!FileUtils.CopyFile(Path.Combine(origFolder, origAlbum.BGImage), Path.Combine(albumFolder, origAlbum.BGImage)))
                {
                    return false;
                }
            }

            TemplateFileAlbumType albumType = new TemplateFileAlbumType(m_commonData.ConfigData.AlbumFolder);
            albumType.ReadPhysicalAlbum(origAlbum.PhysicalAlbumName);
            
            bool haveSeparateInsideCoverPage = false;

            // Only Add_Pages albums with an editable inside cover look for a SeparateInsideCover
            // page in the template set; in every other case the flag stays false.
            if (albumType.AlbumTypeData.BindingMethod == BindingMethodTypes.Add_Pages &&
                albumType.AlbumTypeData.EditableInsideCover)
            {
                FileTemplateSet fts = new FileTemplateSet();
                fts.ReadTemplateSet(m_commonData.ConfigData.TemplateSetFolder, origAlbum.PhysicalAlbumName);
                for (int index = 0; index < fts.TemplateSet.Pages.Count; index++)
                {
                    TelbeLia.Objects.TemplateSetData.Page templatePage = (TelbeLia.Objects.TemplateSetData.Page)fts.TemplateSet.Pages[index];
                    if (templatePage.PageType == AlbumPageType.SeparateInsideCover)
                    {
                        haveSeparateInsideCoverPage = true;
                        break;
                    }
                }
            }


            bool isSeparateCover = false;

            int lastMiddlePageIndex = 0;
            int nPages = 0;
            for (int i = 0; i < origAlbum.Pages.Count; i++)
            {
                AlbumOrderData.AlbumPage page = (AlbumOrderData.AlbumPage)origAlbum.Pages[i];

                // Middle pages are skipped here because the loop below creates them. When the
                // template set has a separate inside cover, the first middle page is retyped as
                // SeparateInsideCover on the original's own page object, so the growth loop no
                // longer counts it as a middle page.
                if (page.PageType == AlbumPageType.MiddlePage)
                {
                    if (isSeparateCover || !haveSeparateInsideCoverPage)
                        continue;
                    page.PageType = AlbumPageType.SeparateInsideCover;
                    isSeparateCover = true;
                }

                // Counts pages that come before the middle run, giving the insertion point for new
                // middle pages. For example, CoverPrinted, FirstPage and LastPage give 2, so
                // middle pages go between the first and last page.
                if (page.PageType == AlbumPageType.FirstPage ||
                    page.PageType == AlbumPageType.SeparateInsideCover ||
                    page.PageType == AlbumPageType.CoverPrinted ||
                    page.PageType == AlbumPageType.InsideLeft)
                {
                    lastMiddlePageIndex ++;
                }

                // nPages starts as the number of printable non-middle pages; the growth loop adds
                // to it until it reaches pageNum.
                if (page.PageType == AlbumPageType.FirstPage ||
                    page.PageType == AlbumPageType.LastPage ||
                    page.PageType == AlbumPageType.SeparateInsideCover ||
                    page.PageType == AlbumPageType.InsideLeft ||
                    page.PageType == AlbumPageType.InsideRight)
                {
                    nPages ++;
                }

                bool copied = true;

                // A cover with both a colour and a material set is not copied, because it is a
                // material cover. It still gets a PageData with a null template so both page lists
                // stay aligned.
                if (page.PageType == AlbumPageType.AlbumCover || page.PageType == AlbumPageType.CoverPrinted)
                {
                    if (!String.IsNullOrEmpty(origAlbum.CoverColor) && !String.IsNullOrEmpty(origAlbum.CoverMaterial))
                    {
                        copied = false;
                    }
                }
                PageData pageData = null;
                if (copied)
                {
                    String newFolder = Path.Combine(albumFolder, page.Name);
                    String origPage = Path.Combine(origFolder, page.Name);

                    if (!FileUtils.CopyDirectory(origPage, newFolder, true))
                        return false;

                    TemplateFileSingle template = new TemplateFileSingle();

                    // The cover flag picks the cover display size for the pixel conversion; the
                    // path is built with backslashes.
                    if (!ReadTemplateAndCalculateScreenCoords(template, newFolder + "\\" + page.Name + ".pck", GeneralUtils.IsAlbumCover(page.PageType)))
                        return false;

                    pageData = new PageData(template);
                    pageData.m_changed = true;
                    pageData.m_sampleFileChanged = true;
                }
                else
                {
                    pageData = new PageData(null);
                    pageData.m_changed = true;
                    pageData.m_sampleFileChanged = true;
                }

                m_commonData.PagesData.Add(pageData);
                AlbumData.AlbumOrderData.Pages.Add(page);
            }

            // index1 walks origAlbum.Pages circularly. Middle-page numbering starts at 2 instead
            // of 1 when a separate inside cover page is present.
            int index1 = 0;
            int iteration = 1;

            if (haveSeparateInsideCoverPage)
                iteration ++;

            // The page-lock setting is carried over from the original.
            AlbumData.AlbumOrderData.LockAlbumPages = origAlbum.LockAlbumPages;

            // Without any middle page in the original, the growth loop would never find a page to
            // copy, so it does not run at all.
            bool hasMiddlePage = false;
            foreach (AlbumOrderData.AlbumPage middleCandidate in origAlbum.Pages)
            {
                if (middleCandidate.PageType == AlbumPageType.MiddlePage)
                    hasMiddlePage = true;
            }

            // New middle pages are copied round-robin from the original's middle pages until the
            // page count reaches pageNum. If the original has no Middle page, no pages are added.
            while (hasMiddlePage && nPages < pageNum)
            {
                // Round-robin example: originals with two middle pages, nPages 2 and pageNum 6 add
                // four copies, alternating between the two sources. Under Fill_The_Last_Page each
                // copy counts twice, so two copies are enough.
                AlbumOrderData.AlbumPage page = (AlbumOrderData.AlbumPage)origAlbum.Pages[index1];
                AlbumPageType pageType = page.PageType;
                if (pageType == AlbumPageType.MiddlePage)
                {
                    // New folders are named by the middle-page folder name, "_" and the running
                    // iteration number, so copies never reuse a source name unless the numbers
                    // happen to match.
                    string newName = GeneralUtils.PageFolderName(page.PageType) + "_" + iteration.ToString();
                    string newFolder = Path.Combine(albumFolder, newName);
                    string origFolder1 = Path.Combine(origFolder, page.Name);

                    iteration ++;
                    
                    if (!FileUtils.CopyDirectory(origFolder1, newFolder, true))
                        return false;
                    
                    // The copied .pck still carries the source page's name, so it is renamed to
                    // match the new folder; a failed move shows the exception message and aborts
                    // the duplication.
                    if (String.Compare(newName, page.Name, true, CultureInfo.InvariantCulture) != 0)
                    {
                        try
                        {
                            File.Move(newFolder + "\\" + page.Name + ".pck", newFolder + "\\" + newName + ".pck");
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(e.Message);
                            return false;
                        }
                    }
                    TemplateFileSingle template = new TemplateFileSingle();
                    if (!ReadTemplateAndCalculateScreenCoords(template, newFolder + "\\" + newName + ".pck", false))
                        return false;
                    PageData pageData = new PageData(template);
                    pageData.m_changed = true;
                    pageData.m_sampleFileChanged = true;
                    // Both lists get the copy at the same index, and the index then advances so
                    // the next copy follows it.
                    m_commonData.PagesData.Insert(lastMiddlePageIndex, pageData);
                    TelbeLia.Objects.AlbumOrderData.AlbumPage page1 = new TelbeLia.Objects.AlbumOrderData.AlbumPage();
                    page1.Name = newName;
                    page1.PageType = pageType;
                    AlbumData.AlbumOrderData.Pages.Insert(lastMiddlePageIndex, page1);
                    lastMiddlePageIndex ++;
                    nPages ++;
                    if (m_commonData.AlbumData.AlbumTypeData.BindingMethod == BindingMethodTypes.Fill_The_Last_Page)
                        nPages ++;
                    index1 ++;
                    if (index1 == origAlbum.Pages.Count) index1 = 0;
                }
                else
                {
                    index1 ++;
                    if (index1 == origAlbum.Pages.Count) index1 = 0;
                }
            }

            int index2 = 0;


            // Refills every picture slot in page order. With autoFillImages the next unused file
            // from AlbumData.Files is placed and the page index is added to its Used list; when
            // the files run out, or without auto-fill, the slot is cleared. Picture actions are
            // cleared in every case.
            for (int index = 0; index < AlbumData.AlbumOrderData.Pages.Count; index++)
            {
                PageData page = (PageData)m_commonData.PagesData[index];
                TemplateFileSingle template = (TemplateFileSingle)(page.TemplateFileSingle);

                if (template != null)
                {
                    foreach (TmplFileElement element in template.Elements)
                    {
                        if (element is PicInstance)
                        {
                            PicInstance pic = element as PicInstance;
                            // index2 advances only when a file is placed, so files are used once
                            // each, in list order.
                            if (index2 < AlbumData.Files.Count && autoFillImages != false)
                            {
                                AlbumPicFileData af = (AlbumPicFileData)AlbumData.Files[index2];
                                pic.FileName = af.Name;
                                index2 ++;
                                af.Used.Add(index);
                            }
                            else
                            {
                                pic.FileName = String.Empty;
                            }
                            pic.Actions.Clear();
                        }
                        m_commonData.PaintUtils.CheckIfShouldWarnForPrint(template, m_commonData, element);
                    }
                }
            }

            // Custom backgrounds of the original are copied into the new album as pictures through
            // AddPictureFilesToAlbum, and every page whose background refers to one of them has
            // its index added to that picture's Used list.
            System.Collections.Generic.List<string> backgrounds = CollectAlbumCustomBackgrouns(origAlbum);
            if (backgrounds.Count > 0)
            {
                System.Collections.Generic.List<PictureFileData> photoFiles = new System.Collections.Generic.List<PictureFileData>();
                for (int i = 0; i < backgrounds.Count; i++)
                {
                    PictureFileData item = new PictureFileData();
                    item.Path = backgrounds[i];
                    item.AdjustedFileName = Path.GetFileName(backgrounds[i]);
                    photoFiles.Add(item);
                }
                if (photoFiles.Count > 0)
                {
                    bool porcessed = false;
                    if (AddPictureFilesToAlbum(photoFiles, AlbumData))
                    {
                        foreach (TelbeLia.Objects.AlbumPicFileData albumPictureFile in AlbumData.Files)
                        {
                            for (int j = 0; j < backgrounds.Count; j++)
                            {
                                // porcessed holds the latest comparison, and break stops on the
                                // first match, so it is true only for album pictures named like
                                // one of the backgrounds.
                                if (porcessed = String.Compare(Path.GetFileName(backgrounds[j]), albumPictureFile.Name, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                                {
                                    break;
                                }
                            }
                            if (porcessed)
                            {
                                // Names are compared case-insensitively against the single
                                // background picture, or against each PicInstance item of a
                                // multiple-image background; an item matching several times adds
                                // the page index several times.
                                foreach (AlbumMaker.Utils.PageData page in m_commonData.PagesData)
                                {
                                    if (page.TemplateFileSingle != null && page.TemplateFileSingle.BgElement != null)
                                    {
                                        if (page.TemplateFileSingle.BgElement.Type == TelbeLia.Files.BgFileElement.BgType.BgType_SingleColorWithImage)
                                        {
                                            if (String.Compare(albumPictureFile.Name, page.TemplateFileSingle.BgElement.BgPicture, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                                            {
                                                albumPictureFile.Used.Add(m_commonData.PagesData.IndexOf(page));
                                            }
                                        }
                                        else
                                        if (page.TemplateFileSingle.BgElement.Type == TelbeLia.Files.BgFileElement.BgType.BgType_MultipleImages)
                                        {
                                            for (int i = 0; i < page.TemplateFileSingle.BgElement.Items.Count; i++)
                                            {
                                                if (page.TemplateFileSingle.BgElement.Items[i].Template is TelbeLia.Files.PicInstance &&
                                                    String.Compare(albumPictureFile.Name, (page.TemplateFileSingle.BgElement.Items[i].Template as TelbeLia.Files.PicInstance).FileName, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                                                {
                                                    albumPictureFile.Used.Add(m_commonData.PagesData.IndexOf(page));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Clones the current album on disk under newID and switches the current album to the
        /// clone. It fails when the target folder already exists or when any copy step fails.
        /// </summary>
        public bool DuplicateCurrentAlbum(string newID, string newDescription)
        {
            string baseFolder = m_commonData.LocalConfig.BaseFolder;


            String newFolder = Path.Combine(baseFolder, newID);
            String origFolder = Path.Combine(baseFolder, AlbumData.AlbumOrderData.OrderData.Number);

            // An existing folder counts as a clash with another order, so nothing is overwritten.
            if (Directory.Exists(newFolder))
                return false;

            Directory.CreateDirectory(newFolder);

            String newFile = Path.Combine(newFolder, newID + ".aorder");
            String origFile = Path.Combine(origFolder, AlbumData.AlbumOrderData.OrderData.Number + ".aorder");

            try
            {
                File.Copy(origFile, newFile);
            }
            catch
            {
                return false;
            }

            FileAlbumOrder fileAlbumOrder = new FileAlbumOrder();

            // The copied order file is reread so that number and description can be replaced and
            // CleanNewAlbumFields can reset the values that must not carry over to a new order.
            fileAlbumOrder.ReadAlbumOrder(baseFolder, newID, m_commonData.ConfigData.AlbumFolder);
            fileAlbumOrder.AlbumOrder.OrderData.Number = newID;
            fileAlbumOrder.AlbumOrder.OrderData.Description = newDescription;

            AlbumOrderData.CleanNewAlbumFields(fileAlbumOrder.AlbumOrder);

            fileAlbumOrder.WriteAlbumOrder(baseFolder);

            if (!CopyPicturesFolder(newID))
                return false;

            if (!CopyPagesFolders(newID))
                return false;

            // The switch to the new order happens only after the folder copies, because
            // CopyPicturesFolder and CopyPagesFolders read the source order number from the
            // current AlbumData.
            AlbumData.AlbumOrderData = fileAlbumOrder.AlbumOrder;

            if (m_commonData.IsLabUser)
            {
                AlbumOrderLoader albumOrderLoader = new AlbumOrderLoader(m_commonData.DataBase.Handle, m_commonData.ConfigData,
                    this.AlbumData.AlbumOrderData, m_commonData.LocalConfig.BaseFolder, m_commonData.ConfigData.AlbumFolder, true);

                if (!albumOrderLoader.NewDBOrder())
                    return false;
                if (!albumOrderLoader.NewJob())
                    return false;
                if (!albumOrderLoader.AddDBOrderFiles(this.AlbumData.Files))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Copies the whole Pictures folder of the current order to the new order; an existing
        /// target returns false instead of merging.
        /// </summary>
        protected bool CopyPicturesFolder(string newAlbumName)
        {
            string baseFolder = m_commonData.LocalConfig.BaseFolder;
            string newFolder = FileAlbumOrder.GetAlbumPicturesFolder(baseFolder, newAlbumName);
            string origFolder = FileAlbumOrder.GetAlbumPicturesFolder(baseFolder, AlbumData.AlbumOrderData.OrderData.Number);

            if (Directory.Exists(newFolder))
                return false;

            if (!FileUtils.CopyDirectory(origFolder, newFolder, true))
                return false;

            return true;
        }

        /// <summary>
        /// Copies the folder of each page of the current order, stopping at the first failure.
        /// </summary>
        protected bool CopyPagesFolders(string newAlbumName)
        {
            string baseFolder = m_commonData.LocalConfig.BaseFolder;
            string newAlbumFolder = Path.Combine(baseFolder, newAlbumName);
            string origAlbumFolder = Path.Combine(baseFolder, AlbumData.AlbumOrderData.OrderData.Number);

            for (int i = 0; i < AlbumData.AlbumOrderData.Pages.Count; i++)
            {
                AlbumOrderData.AlbumPage page = (AlbumOrderData.AlbumPage)AlbumData.AlbumOrderData.Pages[i];
                string newPageFolder = Path.Combine(newAlbumFolder, page.Name);
                string origPageFolder = Path.Combine(origAlbumFolder, page.Name);
                if (!FileUtils.CopyDirectory(origPageFolder, newPageFolder, true))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Reads a template's text and converts each element's real-unit rectangle to display
        /// pixels relative to the template's SizeX/SizeY and the chosen display. For example,
        /// LeftReal 5 on a 20-wide template with a 600-pixel page display gives Left 150.
        /// </summary>
        public bool ReadTemplateAndCalculateScreenCoords(TemplateFileSingle tmp, string pageFile, bool cover)
        {
            if (!tmp.ReadTemplateTextOnly(pageFile))
                return false;

            for (int i = 0; i < tmp.Elements.Count; i++)
            {
                TmplFileElement elem = ((TmplFileElement)tmp.Elements[i]);

                // These conversions use the cached display sizes, so PrepareDisplayForAlbum or an
                // Update... method must have run first.
                elem.Left   = ToPixelW(elem.LeftReal, tmp.SizeX, cover);
                elem.Top    = ToPixelH(elem.TopReal, tmp.SizeY, cover);
                elem.Width  = ToPixelW(elem.WidthReal, tmp.SizeX, cover);
                elem.Height = ToPixelH(elem.HeightReal, tmp.SizeY, cover);
                SetElementEditType(elem);
            }

            return true;
        }

        /// <summary>
        /// Adjusts only elements whose edit type is No_access. Barcode text gets Full_access, fold
        /// text gets Hardware_crop (which wins when both apply, since it is checked second), and
        /// the NonPrintableArea.jpg bitmap gets Full_access.
        /// </summary>
        public void SetElementEditType(TmplFileElement elem)
        {
            if (elem.EditType != EditTypes.No_access)
                return;
            if (elem.Type == TmplFileElement.ElTypes.TextElement)
            {
                TxtInstance txtInstance = (TxtInstance)elem;
                if (txtInstance.Barcode)
                    elem.EditType = EditTypes.Full_access;
                // A text element is cast to TxtInstance on the strength of its Type value alone.
                if (txtInstance.IsFoldTextElement)
                    elem.EditType = EditTypes.Hardware_crop;
            }
            if (elem.Type == TmplFileElement.ElTypes.Bitmap)
            {
                if (string.Compare(Path.GetFileName((elem as BmpInstance).Path), "NonPrintableArea.jpg", true, CultureInfo.InvariantCulture) == 0)
                    elem.EditType = EditTypes.Full_access;
            }
        }

        /// <summary>
        /// Refreshes print-quality warnings for every element and the page background; it always
        /// returns true. The background element is dereferenced without a null check, so templates
        /// passed here need one.
        /// </summary>
        public bool CheckIfShouldWarnForPrint(TelbeLia.Files.TemplateFileSingle tmp, int pageIndex)
        {
            bool bRes = true;
            if (tmp != null)
            {
                foreach (TmplFileElement element in tmp.Elements)
                {
                    m_commonData.PaintUtils.CheckIfShouldWarnForPrint(tmp, m_commonData, element);
                }

                if (tmp.BgElement.Type != TelbeLia.Files.BgFileElement.BgType.BgType_MultipleImages)
                {
                    m_commonData.PaintUtils.CheckIfShouldWarnForPrintForBG(tmp, m_commonData, pageIndex);
                }
                else
                {
                    for (int i = 0; i < tmp.BgElement.Items.Count; i++)
                    {
                        if (tmp.BgElement.Items[i].Template != null)
                        {
                            if (tmp.BgElement.Items[i].Template is TelbeLia.Files.PicInstance)
                            {
                                // Multiple-image background items get a real size before the
                                // check. For example, SizeX 30 and RelativeWidth 0.5 give
                                // WidthReal 15.0000, while HeightReal is SizeY rounded to a whole
                                // number using Math.Round's default to-even rule, so 20.5 becomes
                                // 20.
                                tmp.BgElement.Items[i].Template.WidthReal = Math.Round(tmp.SizeX * tmp.BgElement.Items[i].RelativeWidth, 4);
                                tmp.BgElement.Items[i].Template.HeightReal = Math.Round(tmp.SizeY);
                                string foundFilePath = string.Empty;

                                // Backgrounds found in the stock folder never get a warning; only
                                // other images are checked for print resolution.
                                if (!GeneralUtils.FindFirstBackgoundFile(m_commonData.IsLabUser ? m_commonData.BackgroundHiresFolder : m_commonData.ConfigData.BackgroundFolder, (tmp.BgElement.Items[i].Template as TelbeLia.Files.PicInstance).FileName, ref foundFilePath))
                                {
                                    m_commonData.PaintUtils.CheckIfShouldWarnForPrint(tmp, m_commonData, tmp.BgElement.Items[i].Template as TelbeLia.Files.PicInstance);
                                }
                                else
                                {
                                    (tmp.BgElement.Items[i].Template as TelbeLia.Files.PicInstance).WarnForPrint = TelbeLia.Objects.PrintWarningTypes.NoWarning;
                                }
                            }
                        }
                    }
                    foreach (TmplFileElement element in tmp.Elements)
                    {
                        if (element is PicInstance)
                        {
                            m_commonData.PaintUtils.CheckIfShouldWarnForPrint(tmp, m_commonData, element as PicInstance);
                        }
                    }
                }
            }
            return bRes;
        }

        /// <summary>
        /// Reads each page of the order with a full ReadTemplate from base\number\page\page plus
        /// the .pck extension. It stops at the first unreadable page and leaves the pages already
        /// read in orderPages.
        /// </summary>
        public bool ReadOrderPages(TelbeLia.Objects.AlbumOrderData order, System.Collections.ArrayList orderPages)
        {
            for (int i = 0; i < order.Pages.Count; i++)
            {
                TelbeLia.Objects.AlbumOrderData.AlbumPage page = (TelbeLia.Objects.AlbumOrderData.AlbumPage)order.Pages[i];
                string pageFile = m_commonData.LocalConfig.BaseFolder + @"\" + order.OrderData.Number + @"\" + page.Name +
                    @"\" + page.Name + CommonData.PCK_EXT;
                TelbeLia.Files.TemplateFileSingle template = new TelbeLia.Files.TemplateFileSingle();

                if (!template.ReadTemplate(pageFile))
                {
                    return false;
                }

                orderPages.Add(template);
            }
            return true;
        }


        /// <summary>
        /// Builds a 48 by 48 white placeholder crossed with two red diagonals, shown when the
        /// external cover image cannot be loaded.
        /// </summary>
        private Bitmap CreateStabBitmap()
        {
            Bitmap bitmap = new Bitmap(48, 48);
            Graphics g = Graphics.FromImage(bitmap);
            g.Clear(Color.White);
            g.DrawLine(Pens.Red, 0, 0, bitmap.Width, bitmap.Height);
            g.DrawLine(Pens.Red, bitmap.Width, 0, 0, bitmap.Height);
            return bitmap;
        }

        /// <summary>
        /// Main loader for the current order. It resolves the album type, rebuilds PagesData, reads
        /// every page with pixel coordinates, optionally rebuilds the picture list from the
        /// thumbnails folder, marks which pages use each picture and restores shared-image flags.
        /// Failures set m_lastError and return false.
        /// </summary>
        public bool ReadOrderPages(bool addImagesToFiles, Form form, bool hasSamples)
        {
            

            
            m_lastError = string.Empty;

            
            string physAlbumName = AlbumData.AlbumOrderData.PhysicalAlbumName;
            int i;
            TelbeLia.Files.TemplateFileAlbumType templateFile;
            
            // Names are compared with ==, so case must match, and without a break the last
            // matching entry sets the album type.
            for (i = 0; i < m_commonData.PhysAlbums.Count; i++)
            {
                templateFile = (TelbeLia.Files.TemplateFileAlbumType)m_commonData.PhysAlbums[i];
                if (physAlbumName == templateFile.AlbumTypeData.Name)
                {
                    AlbumData.AlbumTypeData = templateFile.AlbumTypeData;
                }
            }
            if (AlbumData.AlbumTypeData == null)
            {
                // Template was not found
                m_lastError = physAlbumName + ApplicationTexts.Global.Text(10950);// " - physical album template was not found.";
                return false;
            }


            // The first middle page index depends on the album type just resolved;
            // CreateAlbumPages and page numbering use it.
            AlbumData.FirstMiddlePage = TelbeLia.Objects.AlbumTypeData.GetFirstMiddlePage(AlbumData.AlbumTypeData);

            m_commonData.PagesData = new System.Collections.ArrayList();
            
            System.Collections.ArrayList pagesImagesMap = new System.Collections.ArrayList();

            // Display sizes must be ready before the page loop converts coordinates; the boolean
            // result is not checked here.
            PrepareDisplayForAlbum();

            bool hasExternalCover = false;
            TelbeLia.Objects.AlbumCoverData externalCoverData = null;

            // An external cover becomes a PageData with no template and a bitmap loaded from the
            // album type's folder. Any exception or a missing file falls back to the placeholder,
            // so the page list always gets an entry for it.
            if (hasExternalCover = (externalCoverData = GeneralUtils.GetExternalAlbumCoverData(m_commonData.AlbumData)) != null)
            {
                PageData pageData = new PageData(null);
                pageData.m_changed = false;
                pageData.m_sampleFileChanged = !hasSamples;

                try
                {
                    string coverPicture = Path.Combine(Path.Combine(m_commonData.ConfigData.AlbumFolder, m_commonData.AlbumData.AlbumTypeData.Name), externalCoverData.PictureFileName);

                    if (File.Exists(coverPicture))
                    {
                        // The image is copied into a new Bitmap inside the using blocks because a
                        // GDI+ Bitmap built on a stream needs the stream for its lifetime; the
                        // copy lets the file close.
                        using (FileStream imgStream = new FileStream(coverPicture, FileMode.Open, FileAccess.Read, FileShare.Read))
                        using (Bitmap streamImage = new Bitmap(imgStream))
                        {
                            pageData.m_image = new Bitmap(streamImage);
                        }
                    }
                }
                catch
                {
                    pageData.m_image = null;
                }

                if (pageData.m_image == null)
                {
                    pageData.m_image = CreateStabBitmap();
                }
                m_commonData.PagesData.Add(pageData);
            }

            
            string albumThumbsFolder;
            string albumPicturesFolder;

            ProgressManager progressManager = new ProgressManager();

            // The progress range is the number of order pages, one step per page.
            progressManager.InitProgressDisplay(form, 0, AlbumData.AlbumOrderData.Pages.Count, 1, ApplicationTexts.Global.Text(10128), !ApplicationTexts.Global.RightToLeft);// "Loading album pages ...");

            for (int i1 = 0; i1 < AlbumData.AlbumOrderData.Pages.Count; i1++)
            {
                progressManager.UpdateProgress();

                TelbeLia.Objects.AlbumOrderData.AlbumPage page = (TelbeLia.Objects.AlbumOrderData.AlbumPage)AlbumData.AlbumOrderData.Pages[i1];

                bool cover = GeneralUtils.IsAlbumCover(page.PageType);

                string folder = GeneralUtils.GetPckPath(m_commonData.AlbumData, m_commonData, i1);

                // With an external cover, the cover's PageData already exists at this index. Only
                // its template is filled, with a text-only read when the .pck exists and null
                // otherwise, and no new PageData is added.
                if (cover && hasExternalCover != false)
                {
                    if (File.Exists(folder))
                    {
                        (((AlbumMaker.Utils.PageData)m_commonData.PagesData[i1]).TemplateFileSingle = new TelbeLia.Files.TemplateFileSingle()).ReadTemplateTextOnly(folder);
                    }
                    else
                    {
                        ((AlbumMaker.Utils.PageData)m_commonData.PagesData[i1]).TemplateFileSingle = null;
                    }

                    continue;
                }


                TemplateFileSingle tmp = new TemplateFileSingle();

                // A page whose template cannot be read is dropped from the order, and i1 is
                // decremented so the page that moved into this index is processed next. No
                // PageData is added for it, which keeps the two lists aligned.
                if (!ReadTemplateAndCalculateScreenCoords(tmp, folder, cover))
                {
                    AlbumData.AlbumOrderData.Pages.RemoveAt(i1);
                    i1 --;
                    continue;
                }

                // Each page loaded here adds one entry of image names to pagesImagesMap; GetUsed
                // later reports positions in that map.
                CollectPageImages(pagesImagesMap, tmp);

                PageData pageData = new PageData(tmp);
                pageData.m_changed = false;
                pageData.m_sampleFileChanged = !hasSamples;
                m_commonData.PagesData.Add(pageData);
            }
            progressManager.CleanProgressDisplay();

            // With addImagesToFiles, every image in the thumbnails folder becomes an
            // AlbumPicFileData pointing at both the thumbnails and Pictures folders. Entries are
            // appended to AlbumData.Files without clearing it; a missing thumbnails folder is a
            // load error.
            if (addImagesToFiles)
            {
                albumThumbsFolder = FileAlbumOrder.GetAlbumThumbsFolder(m_commonData.LocalConfig.BaseFolder, AlbumData.AlbumOrderData.OrderData.Number);
                albumPicturesFolder = FileAlbumOrder.GetAlbumPicturesFolder(m_commonData.LocalConfig.BaseFolder, AlbumData.AlbumOrderData.OrderData.Number);
                

                if (!Directory.Exists(albumThumbsFolder))
                {
                    m_lastError = ApplicationTexts.Global.Text(10951) + " " + albumThumbsFolder;
                    return false;
                }

                // Non-image files are filtered out below by GeneralUtils.IsImageFile.
                string[] files = Directory.GetFiles(albumThumbsFolder);

                progressManager = new ProgressManager();
                progressManager.InitProgressDisplay(form, 0, AlbumData.AlbumOrderData.Pages.Count, 1, ApplicationTexts.Global.Text(10134), !ApplicationTexts.Global.RightToLeft);

                for (int _i = 0; _i < files.Length; _i++)
                {
                    progressManager.UpdateProgress();

                    string file = files[_i];

                    if (GeneralUtils.IsImageFile(file))
                    {
                        AlbumPicFileData albumPic = new AlbumPicFileData(Path.GetFileName(file), albumThumbsFolder, albumPicturesFolder);
                        albumPic.MaxSize = m_commonData.LocalConfig.MaxImgSize;
                        albumPic.CalculateSize();

                        // Used receives the map index of every page that references this picture
                        // name.
                        GetUsed(pagesImagesMap, albumPic.Name, albumPic.Used);

                        AlbumData.Files.Add(albumPic);
                    }
                }

                progressManager.CleanProgressDisplay();

            }
            else
            {
                // Without reloading files, the existing pictures get their page usage added to
                // their current Used lists.
                for (int _i = 0; _i < AlbumData.Files.Count; _i++)
                {
                    TelbeLia.Objects.AlbumPicFileData albumPic = (TelbeLia.Objects.AlbumPicFileData)AlbumData.Files[_i];
                    GetUsed(pagesImagesMap, albumPic.Name, albumPic.Used);
                }
            }

            // Shared flags are restored last, because they are matched by name against the picture
            // list built above.
            SharedImagesReadProperties();

            return true;
        }

        //---------------------------------------------------------------------
        // Read all albums from the folder (for cli version)

        public bool ReadOrdersFromDisk(System.Collections.ArrayList albumOrderDatas, bool sampleAlbums, bool customerAlbums, bool readPages)
        {
            // Keeps the original four-argument signature; albums whose physical album type is
            // unknown are left out.
            return ReadOrdersFromDisk(albumOrderDatas, sampleAlbums, customerAlbums, false, readPages);
        }

        /// <summary>
        /// Scans the base folder's subfolders, oldest first, treating each folder name without
        /// extension as an order number. The result is always true; unreadable orders are skipped.
        /// </summary>
        public bool ReadOrdersFromDisk(System.Collections.ArrayList albumOrderDatas, bool sampleAlbums, bool customerAlbums, bool includeBadAlbums, bool readPages)
        {
            string serverFolder = m_commonData.LocalConfig.BaseFolder;
            string localFolder = m_commonData.LocalConfig.BaseFolder;

            if (!Directory.Exists(localFolder))
            {
                return true; // many machines do not have the folder
            }

            // Sorting by creation time means orders come back in the order their folders were
            // created, not by name.
            DirectoryInfoComparer comparer = new DirectoryInfoComparer();

            DirectoryInfo di = new DirectoryInfo(localFolder);
            DirectoryInfo[] dirs = di.GetDirectories();
            // sort directories
            System.Array.Sort(dirs, comparer);

            DBAlbumOrder dbAlbumOrder = null;
            DBOrder dbOrder = null;

            if (m_commonData.IsLabUser)
            {
                dbOrder = new DBOrder(m_commonData.DataBase.Handle);
                dbAlbumOrder = new DBAlbumOrder(m_commonData.DataBase.Handle);
            }

            for (int i = 0; i < dirs.Length; i++)
            {
                string folder = dirs[i].FullName;
                // GetFileNameWithoutExtension drops anything after the last dot, so a folder named
                // "123.x" is read as order "123".
                string orderNumber = Path.GetFileNameWithoutExtension(folder);

                AlbumOrderData albumOrder = null;
                // Lab users listing without pages read the order from the database and skip
                // folders with no matching order ID. Everyone else, or any listing with pages,
                // reads the .aorder file and skips folders where that fails.
                if (m_commonData.IsLabUser && !readPages)
                {
                    albumOrder = new AlbumOrderData();

                    albumOrder.OrderData.ID = dbOrder.ReadOrderID(orderNumber);
                    if (albumOrder.OrderData.ID == 0)
                        continue;
                    dbAlbumOrder.ReadAlbumOrder(albumOrder.OrderData.ID, albumOrder);
                    dbOrder.ReadOrder(albumOrder.OrderData);
                }
                else
                {
                    TelbeLia.Files.FileAlbumOrder fileAlbumOrder = new FileAlbumOrder();
                    if (!fileAlbumOrder.ReadAlbumOrder(serverFolder, orderNumber, m_commonData.ConfigData.AlbumFolder))
                        continue;
                    albumOrder = fileAlbumOrder.AlbumOrder;
                }

                
                // Unless bad albums are wanted, an order is kept only when its physical album name
                // exactly matches one of the configured album types.
                if (!includeBadAlbums)
                {
                    bool physAlbumFound = false;
                    for (int j = 0; j < m_commonData.PhysAlbums.Count; j++)
                    {
                        TelbeLia.Files.TemplateFileAlbumType templateFile = (TelbeLia.Files.TemplateFileAlbumType)m_commonData.PhysAlbums[j];
                        if (templateFile.AlbumTypeData.Name == albumOrder.PhysicalAlbumName)
                        {
                            physAlbumFound = true;
                            break;
                        }
                    }
                    if (!physAlbumFound)
                        continue;
                }
                


                // Sample albums are added only when sampleAlbums is set and customer albums only
                // when customerAlbums is set, so both flags false returns nothing.
                if (albumOrder.SampleAlbum && sampleAlbums != false)
                {
                    albumOrderDatas.Add(albumOrder);
                }
                else if (!albumOrder.SampleAlbum)
                {
                    if (customerAlbums != false)
                    {
                        albumOrderDatas.Add(albumOrder);
                    }
                }
            }

            return true;
        }

        public string GetNewOrderNumber()
        {
            string orderNumber = "";

            string customerNumber = m_commonData.CustomerData.Number;

            
            // Lab users start from the database's next order number; others get a generated unique
            // number. Either way the loop below skips numbers whose folder already exists.
            if (m_commonData.IsLabUser)
            {
                TelbeLia.Database.DBOrder dbOrder = new TelbeLia.Database.DBOrder(m_commonData.DataBase.Handle);
                orderNumber = dbOrder.GetNewOrderNumber();
            }
            else
            {
                orderNumber = OrderIdManager.GenerateUniqeOrderNumber();
            }

            // For lab users a taken folder bumps the numeric order number by one, so if folder
            // 1041 exists, 1042 is tried next; others simply draw another generated number.
            while (true)
            {
                string folder = m_commonData.LocalConfig.BaseFolder + @"\" + orderNumber.ToString();
                if (!Directory.Exists(folder))
                {
                    break;
                }

                if (m_commonData.IsLabUser)
                {
                    try
                    {
                        int ordNum = System.Convert.ToInt32(orderNumber);
                        ordNum++;
                        orderNumber = ordNum.ToString();
                    }
                    catch
                    {
                    }
                }
                else
                {
                    orderNumber = OrderIdManager.GenerateUniqeOrderNumber();
                }
            }
            return orderNumber;
        }

        /// <summary>
        /// Creates the folder of a new order, stamps its creation time, creates the database order
        /// and job for lab users, and then writes the .aorder file. The database step comes first,
        /// so a database failure leaves an empty folder and no order file.
        /// </summary>
        public bool NewOrder(AlbumCommonData albumData)
        {
            FileAlbumOrder fileAlbumOrder = new FileAlbumOrder();
            fileAlbumOrder.AlbumOrder = albumData.AlbumOrderData;



            // Create a folder with the order number name
            string folder = Path.Combine(m_commonData.LocalConfig.BaseFolder, albumData.AlbumOrderData.OrderData.Number);

            // An existing folder is reused as it is.
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            // DateTime.Now is the local clock time.
            fileAlbumOrder.AlbumOrder.OrderData.CreatedTime = DateTime.Now;

            // Add the order to DB
            if (m_commonData.IsLabUser)
            {
                AlbumOrderLoader albumOrderLoader = new AlbumOrderLoader(m_commonData.DataBase.Handle, m_commonData.ConfigData,
                    albumData.AlbumOrderData, m_commonData.LocalConfig.BaseFolder, m_commonData.ConfigData.AlbumFolder, true);

                if (!albumOrderLoader.NewDBOrder())
                    return false;
                if (!albumOrderLoader.NewJob())
                    return false;
            }

            if (!fileAlbumOrder.WriteAlbumOrder(m_commonData.LocalConfig.BaseFolder))
                return false;
            return true;
        }

        //---------------------------------------------------------------------
        // Remove album
        //
        public bool RemoveOrder(string orderNumber)
        {
            // Deletes the order's folder, then for lab users its database order; the result is
            // always true.
            string folder = m_commonData.LocalConfig.BaseFolder + @"\" + orderNumber;
            if (Directory.Exists(folder))
            {
                TelbeLia.Utilities.FileSupport.DeleteDirectory(folder, false, true);
            }

            if (m_commonData.IsLabUser)
            {
                TelbeLia.Database.DBOrder dbOrder = new TelbeLia.Database.DBOrder(m_commonData.DataBase.Handle);

                long orderId = dbOrder.ReadOrderID(orderNumber);

                dbOrder.RemoveOrder(orderId);
            }

            return true;
        }

        //---------------------------------------------------------------------
        // Remove file from the current order
        //
        public bool RemoveFile(string imagePath, bool removeFromDisk)
        {
            
            // For lab users the file's database ID is found from the order's Pictures folder and
            // the file name, and the file is unlinked from the order and from every job of the
            // order.
            if (m_commonData.IsLabUser)
            {
                TelbeLia.Database.DBOrder dbOrder = new TelbeLia.Database.DBOrder(m_commonData.DataBase.Handle);
                TelbeLia.Database.DBJob dbJob = new TelbeLia.Database.DBJob(m_commonData.DataBase.Handle);
                TelbeLia.Database.DBFile dbFile = new TelbeLia.Database.DBFile(m_commonData.DataBase.Handle);

                long orderId = ReadOrderID();
                string folder = m_commonData.LocalConfig.BaseFolder + "\\" + m_commonData.AlbumOrderData.OrderData.Number + "\\Pictures";

                long fileId = dbFile.ReadFileID(folder, Path.GetFileName(imagePath));

                dbOrder.RemoveOrderFile(orderId, fileId);

                System.Collections.ArrayList jobs = ReadJobs();
                for (int i = 0; jobs != null && i < jobs.Count; i++)
                {
                    JobData job = (JobData)jobs[i];
                    dbJob.RemoveJobFile(job.ID, fileId);
                }
            }

            // With removeFromDisk the given path and the same file name in the order's Pictures
            // folder are deleted; failures on either are ignored.
            if (removeFromDisk)
            {
                if (File.Exists(imagePath))
                {
                    try
                    {
                        File.Delete(imagePath);
                    }
                    catch
                    { }
                }

                string thumb = FileAlbumOrder.GetAlbumPicturesFolder(m_commonData.LocalConfig.BaseFolder, m_commonData.AlbumOrderData.OrderData.Number) + @"\" + Path.GetFileName(imagePath);
                if (File.Exists(thumb))
                {
                    try
                    {
                        File.Delete(thumb);
                    }
                    catch
                    { }
                }
            }

            return true;
        }

        public bool ReadTemplateSetPages()
        {
            // Shortcut that reloads the pages of the template set held in m_templateSetData.
            return ReadTemplateSetPages(m_templateSetData.PagesData,
                                        m_templateSetData.FileTemplateSet);
        }

        /// <summary>
        /// Resizes the display to the template set's page size and rebuilds
        /// m_templateSetData.PagesData from each page's .pck, read as text only. The first
        /// unreadable page stops the loop and sets PagesData to null; a set with no pages also
        /// leaves res false and PagesData null.
        /// </summary>
        public bool ReadTemplateSetPages(System.Collections.ArrayList pages,
                                            FileTemplateSet templateSet)
        {
            m_commonData.PaintUtils.ResizePictureBox(m_templateSetData.FileTemplateSet.TemplateSet.SizeX, m_templateSetData.FileTemplateSet.TemplateSet.SizeY, m_displayPictureBox1, m_commonData);

            m_templateSetData.PagesData = new System.Collections.ArrayList();

            
            TelbeLia.Files.TemplateFileSingle tmp = null;
            bool res = false;

            for (int i = 0; i < m_templateSetData.FileTemplateSet.TemplateSet.Pages.Count; i++)
            {
                // GetPckPath resolves the page path from the current CommonData display, so the
                // template set being read must be the one on display.
                if (!(res = (tmp = new TelbeLia.Files.TemplateFileSingle()).ReadTemplateTextOnly(GeneralUtils.GetPckPath(m_commonData, i))))
                {
                    break;
                }
                PageData pageData = new PageData(tmp);
                pageData.m_changed = false;
                m_templateSetData.PagesData.Add(pageData);

            }
            if (!res)
            {
                m_templateSetData.PagesData = null;
            }
            return res;
        }

        //---------------------------------------------------------------------
        // Read all template sets from the folder
        //
        public bool ReadTemplateSetsFromDisk(string tsFolder, System.Collections.ArrayList templateSetDatas, bool failIfNotExist)
        {
            // A missing folder is a failure only when failIfNotExist is set. Subfolders are read
            // in invariant-culture name order, and those that do not load as template sets are
            // skipped.
            if (!Directory.Exists(tsFolder))
            {
                if (failIfNotExist)
                    return false;
                return true;
            }

            string[] dirs = Directory.GetDirectories(tsFolder);
            System.Array.Sort(dirs, new System.Collections.Comparer(CultureInfo.InvariantCulture));


            for (int i = 0; i < dirs.Length; i++)
            {
                string folder = dirs[i];
                string tsName = Path.GetFileName(folder);

                FileTemplateSet fileTemplateSet = new FileTemplateSet();
                if (fileTemplateSet.ReadTemplateSet(tsFolder, tsName))
                {
                    templateSetDatas.Add(fileTemplateSet);
                }

            }

            return true;
        }

        /// <summary>
        /// Reads from the configured template set folder and treats its absence as a failure.
        /// </summary>
        public bool ReadTemplateSetsFromDisk(System.Collections.ArrayList templateSetDatas)
        {
            return ReadTemplateSetsFromDisk(m_commonData.ConfigData.TemplateSetFolder, templateSetDatas, true);
        }

        
        public bool LoadAlbum(string orderNumber, System.Windows.Forms.Form form)
        {

            bool isLabUser = m_commonData.IsLabUser;
            // Only lab users load albums from the database; for others the call succeeds without
            // doing anything.
            if (!isLabUser) return true;

            AlbumOrderLoader albumOrderLoader = new AlbumOrderLoader(m_commonData.DataBase.Handle, m_commonData.ConfigData,
                m_commonData.LocalConfig.BaseFolder, m_commonData.ConfigData.AlbumFolder, m_commonData.LocalConfig.MaxImgSize, true);

            if (!albumOrderLoader.LoadAlbum(orderNumber))
            {
                return false;
            }
            
            // The new AlbumCommonData must be in place before ReadOrderPages, which reads the
            // order data and fills the page and picture lists through AlbumData.
            AlbumData = new AlbumCommonData();
            AlbumData.AlbumOrderData = albumOrderLoader.AlbumOrderData;

            // On a failed page or template set load the error is shown and AlbumData is set to
            // null, so no half-loaded album stays current.
            if (!ReadOrderPages(true, form, false))
            {
                CultureSupport.ShowMessageBox(m_lastError, ApplicationTexts.Global.Text(2));
                m_commonData.AlbumData = null;
                return false;
            }

            if (!ReadAlbumTemplateSet())
            {
                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10162) , ApplicationTexts.Global.Text(2));
                m_commonData.AlbumData = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the current order's folder only when the display shows an album with a non-empty
        /// order number; otherwise an empty string.
        /// </summary>
        public static string GetAlbumFolder(CommonData commonData)
        {
            string albumFolder = System.String.Empty;

            if (commonData.DisplayType == DisplayTypes.Album
                && commonData.AlbumOrderData != null && commonData.AlbumOrderData.OrderData != null
                && !System.String.IsNullOrEmpty(commonData.AlbumOrderData.OrderData.Number))
            {
                albumFolder = Path.Combine(commonData.LocalConfig.BaseFolder, commonData.AlbumOrderData.OrderData.Number);
            }

            return albumFolder;
        }

        /// <summary>
        /// Returns the CustomerReport subfolder of the current album folder, or an empty string
        /// when there is no current album.
        /// </summary>
        public static string GetCustomerReportFolderForLabSide(CommonData commonData)
        {
            string reportFolder = string.Empty;

            if (!String.IsNullOrEmpty(reportFolder = GetAlbumFolder(commonData)))
            {
                return System.IO.Path.Combine(reportFolder, "CustomerReport");
            }

            return string.Empty;
        }

        /// <summary>
        /// Same flow as LoadAlbum, but the loader first unpacks the order archive, using the lab
        /// SDK passed to it.
        /// </summary>
        public bool UnzipAndLoadAlbum(string orderZipPath, System.Windows.Forms.Form form)
        {
            
            bool isLabUser = m_commonData.IsLabUser;
            if (!isLabUser) return true;
            

            AlbumOrderLoader albumOrderLoader = new AlbumOrderLoader(m_commonData.DataBase.Handle, m_commonData.ConfigData,
                m_commonData.LocalConfig.BaseFolder, m_commonData.ConfigData.AlbumFolder, m_commonData.LocalConfig.MaxImgSize, true);

            albumOrderLoader.LabSDK = m_commonData.LabSDK;
            if (!albumOrderLoader.UnzipAndLoadAlbum(orderZipPath))
            {
                return false;
            }


            AlbumData = new AlbumCommonData();
            AlbumData.AlbumOrderData = albumOrderLoader.AlbumOrderData;
            
            if (!ReadOrderPages(true, form, false))
            {
                CultureSupport.ShowMessageBox(m_lastError, ApplicationTexts.Global.Text(2));
                m_commonData.AlbumData = null;
                return false;
            }
                        
            if (!ReadAlbumTemplateSet())
            {
                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10162), ApplicationTexts.Global.Text(2));
                m_commonData.AlbumData = null;
                return false;
            }
            return true;
        }


        /// <summary>
        /// Loads an album delivered as an FTP order folder. The folder must pass both the format
        /// check and the file CRC check before anything is loaded.
        /// </summary>
        public bool LoadFtpOrderFormatAlbum(string folder, System.Windows.Forms.Form form)
        {
            bool isLabUser = m_commonData.IsLabUser;
            if (!isLabUser) return true;

            if (!AlbumOrderLoader.FtpOrderUtil.IsFtpOrderFolder(folder))
            {
                return false;
            }

            if( !AlbumOrderLoader.FtpOrderUtil.CheckFtpOrderFilesCRC(folder, false, true, true))
            {
                return false;            
            }

            AlbumOrderLoader albumOrderLoader = new AlbumOrderLoader(m_commonData.DataBase.Handle, m_commonData.ConfigData,
                m_commonData.LocalConfig.BaseFolder, m_commonData.ConfigData.AlbumFolder, m_commonData.LocalConfig.MaxImgSize, true);

            albumOrderLoader.LabSDK = m_commonData.LabSDK;
            if (!albumOrderLoader.LoadFtpOrderAlbum(folder))
            {
                return false;
            }


            AlbumData = new AlbumCommonData();
            AlbumData.AlbumOrderData = albumOrderLoader.AlbumOrderData;

            if (!ReadOrderPages(true, form, false))
            {
                CultureSupport.ShowMessageBox(m_lastError, ApplicationTexts.Global.Text(2));
                m_commonData.AlbumData = null;
                return false;
            }

            if (!ReadAlbumTemplateSet())
            {
                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10162), ApplicationTexts.Global.Text(2));
                m_commonData.AlbumData = null;
                return false;
            }
            return true;
        }




		/// <summary>
		/// Builds a file name from the name without extension, keeping at most 54 characters and
		/// replacing each character IsInvalidChar rejects with '_'. For example "a.b.jpg" gives
		/// "a.b" and a 60-character name keeps its first 54 characters.
		/// </summary>
		public static string GetSafeFileName(string fileName)
		{
			string safeFileName = String.Empty;
			
			// A null or empty name is replaced by a random name, whose extension is then dropped
			// like any other.
			fileName = String.IsNullOrEmpty(fileName) ? Path.GetRandomFileName() : fileName;
			
            string descWoExt = Path.GetFileNameWithoutExtension(fileName);

            for (int i = 0, iMax = Math.Min(m_maxFileNameLength, descWoExt.Length); i < iMax; ++i)
            {
                safeFileName += GeneralUtils.IsInvalidChar(descWoExt[i]) ? m_defultChar : descWoExt[i];
            }

            return safeFileName;
        }

        /// <summary>
        /// Saves a high-resolution JPEG and, only if that works, a thumbnail limited to the given
        /// maximum size. A null image returns false without writing anything.
        /// </summary>
        public static bool SaveAlbumPicture(Bitmap image, string sourcePath, string highResPath, string lowResPath, int lowResMaxWidth, int lowResMaxHeight, int jpegQuality)
        {
            bool bRes = false;

            if (bRes = (image != null))
            {// Save hi-res image
                if (bRes = AlbumOrderLoader.SaveImageAsJpeg(image, sourcePath, highResPath, jpegQuality))
                {// Save low-res image
                    bRes = ImageUtilEx.GetThumbnailImageEx(image, lowResPath, lowResMaxWidth, lowResMaxHeight);
                }
            }
            return bRes;
        }

        /// <summary>
        /// Loads the source picture, either downloaded from its URI for shared images or read from
        /// disk, saves it in both resolutions and disposes the working image in all cases.
        /// </summary>
        private bool SaveAlbumPicture(PictureFileData pictureFileData, string highResPath, string lowResPath, int lowResMaxWidth, int lowResMaxHeight)
        {
            bool bRes = false;
            Bitmap workingImage = null;
            if (pictureFileData.IsSharedFile)
            {
                if (bRes = ((workingImage = AlbumOrderLoader.DownloadImage(pictureFileData.ImageUri)) != null))
                {// Image file download succeed
                    // Without the sharing permission read at construction, every downloaded shared
                    // image is passed through CrucifyImage before it is saved.
                    if (!m_allowWebPhotoSharing)
                    {// Crucify the shared image, if there is no permission from hasp lock
                        AlbumOrderLoader.CrucifyImage(workingImage);
                    }
                }
            }
            else
            {
                workingImage = AlbumOrderLoader.LoadImage(pictureFileData.Path);
                bRes = workingImage != null;
            }

            if (bRes)
            {
                bRes = SaveAlbumPicture(workingImage, pictureFileData.Path, highResPath, lowResPath, lowResMaxWidth, lowResMaxHeight, (int)(m_commonData.ConfigData.SentPicJpgCompression));
            }

            if (workingImage != null)
                workingImage.Dispose();

            return bRes;
        }

        /// <summary>
        /// Best-effort delete: empty paths and missing files are skipped and exceptions are
        /// swallowed.
        /// </summary>
        private void DeleteImage(string imagePath)
        {
            try
            {
                if (!String.IsNullOrEmpty(imagePath) && File.Exists(imagePath))
                {
                    File.Delete(imagePath);
                }
            }
            catch { }
        }

        /// <summary>
        /// Both outputs use the picture's AdjustedFileName. On failure both are deleted so no
        /// high-resolution file is left without its thumbnail, or the other way round.
        /// </summary>
        private bool CopyPictureFile(PictureFileData pictureFileData, string highResDir, string lowResDir, int lowResMaxWidth, int lowResMaxHeight)
        {
            bool bRes = false;
            string highResFile = string.Empty;
            string lowResFile = string.Empty;
            if (!(bRes = this.SaveAlbumPicture(pictureFileData, highResFile = Path.Combine(highResDir, pictureFileData.AdjustedFileName), lowResFile = Path.Combine(lowResDir, pictureFileData.AdjustedFileName), lowResMaxWidth, lowResMaxHeight)))
            {
                DeleteImage(highResFile);
                DeleteImage(lowResFile);
            }
            return bRes;
        }

        /// <summary>
        /// Copies each picture into both folders and returns AlbumPicFileData entries only for the
        /// copies that succeeded; failures are skipped silently. A progress display appears only
        /// for more than one file.
        /// </summary>
        public System.Collections.ArrayList CopyPictureFiles(System.Collections.Generic.List<PictureFileData> files, string highResDir, string lowResDir)
        {
            System.Collections.ArrayList result = new System.Collections.ArrayList();

            ProgressManager progressManager = null;

            if (files.Count > 1)
            {
                progressManager = new ProgressManager();
                progressManager.InitProgressDisplay(0, files.Count, 1, ApplicationTexts.Global.Text(10131), !ApplicationTexts.Global.RightToLeft);// "Copying images ...");
            }

            for (int i = 0; i < files.Count; i++)
            {
                if (files.Count > 1)
                {
                    progressManager.UpdateProgress();
                }

                if (CopyPictureFile(files[i], highResDir, lowResDir, m_commonData.LocalConfig.MaxImgSize, m_commonData.LocalConfig.MaxImgSize))
                {
                    // The constructor receives the thumbnail folder before the Pictures folder,
                    // the same order ReadOrderPages uses.
                    AlbumPicFileData af = new AlbumPicFileData(files[i].AdjustedFileName, lowResDir, highResDir);
                    // The assignment in the condition copies the shared flag; shared pictures also
                    // keep their sharing ID, URI and original size.
                    if (af.IsSharedFile = files[i].IsSharedFile)
                    {
                        af.SharedFileId = files[i].Id;
                        af.ImageUri = files[i].ImageUri;
                        af.ImageWidth = files[i].ImageWidth;
                        af.ImageHeight = files[i].ImageHeight;
                    }
                    af.CalculateSize();
                    result.Add(af);
                }
            }

            if (files.Count > 1)
            {
                progressManager.CleanProgressDisplay();
            }

            return result;
        }

        /// <summary>
        /// Creates the order's thumbnails and Pictures folders when needed and copies into them,
        /// limiting thumbnails to MaxImgSize in both dimensions.
        /// </summary>
        public System.Collections.ArrayList CopyPictureFiles(System.Collections.Generic.List<PictureFileData> files, string orderNumber)
        {
            string albumThumbsFolder;
            string albumPicturesFolder;



            albumThumbsFolder = FileAlbumOrder.GetAlbumThumbsFolder(m_commonData.LocalConfig.BaseFolder, orderNumber);
            albumPicturesFolder = FileAlbumOrder.GetAlbumPicturesFolder(m_commonData.LocalConfig.BaseFolder, orderNumber);

            if (!System.IO.Directory.Exists(albumThumbsFolder))
                System.IO.Directory.CreateDirectory(albumThumbsFolder);

            if (!System.IO.Directory.Exists(albumPicturesFolder))
                System.IO.Directory.CreateDirectory(albumPicturesFolder);
            
            return CopyPictureFiles(files, albumPicturesFolder, albumThumbsFolder);
        }


        /// <summary>
        /// Compares names case-insensitively and adds the map index once per matching name, so a
        /// picture used twice on a page adds that page twice.
        /// </summary>
        public void GetUsed(System.Collections.ArrayList pagesImagesMap, string imageName, System.Collections.ArrayList used)
        {
            for (int i = 0; i < pagesImagesMap.Count; i++)
            {
                System.Collections.ArrayList pageImages = (System.Collections.ArrayList)(pagesImagesMap[i]);

                for (int j = 0; j < pageImages.Count; j++)
                {
                    if (String.Compare((string)pageImages[j], imageName, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    {
                        used.Add(i);
                    }
                    
                }
            }
        }

        /// <summary>
        /// Adds one list of the template's image names to the map, giving it the same position as
        /// the page being loaded.
        /// </summary>
        public void CollectPageImages(System.Collections.ArrayList imagesPagesMap, TelbeLia.Files.TemplateFileSingle tmp)
        {
            imagesPagesMap.Add(GeneralUtils.GetTemplateImages(new System.Collections.ArrayList(), tmp, false));
        }

        public bool AddPictureFilesToAlbum(System.Collections.Generic.List<PictureFileData> pictures)
        {
            return AddPictureFilesToAlbum(pictures, m_commonData.AlbumData);
        }

        /// <summary>
        /// Copies the pictures into the album's order folders and, for lab users, registers them
        /// with the database order before appending them to albumData.Files. The returned list is
        /// empty when nothing was copied or the database registration failed.
        /// </summary>
        public System.Collections.ArrayList InsertPictureFilesToAlbum(System.Collections.Generic.List<PictureFileData> pictures, AlbumCommonData albumData)
        {
            bool bRes = false;
            System.Collections.ArrayList addedFiles = CopyPictureFiles(pictures, albumData.AlbumOrderData.OrderData.Number);

            if (bRes = (addedFiles.Count > 0))
            {
                if (m_commonData.IsLabUser)
                {
                    AlbumOrderLoader albumOrderLoader = new AlbumOrderLoader(m_commonData.DataBase.Handle, m_commonData.ConfigData,
                    albumData.AlbumOrderData, m_commonData.LocalConfig.BaseFolder, m_commonData.ConfigData.AlbumFolder, true);

                    bRes = albumOrderLoader.AddDBOrderFiles(addedFiles);
                }
                albumData.Files.AddRange(addedFiles);
            }

            if (!bRes)
            {
                addedFiles.Clear();
            }

            return addedFiles;
        }

        /// <summary>
        /// True when at least one picture was added, as reported by InsertPictureFilesToAlbum.
        /// </summary>
        public bool AddPictureFilesToAlbum(System.Collections.Generic.List<PictureFileData> pictures, AlbumCommonData albumData)
        {
            return InsertPictureFilesToAlbum(pictures, albumData).Count > 0;
        }

        /// <summary>
        /// For lab users, copies colour corrections from each file of one order to the first file
        /// of the other order with the same name, compared case-insensitively. Files without a
        /// match are skipped.
        /// </summary>
        public void CopyColorCorrections(string fromAlbumNumber, string toAlbumNumber)
        {
            if (!m_commonData.IsLabUser)
                return;

            TelbeLia.Database.DBFile dbFile = new TelbeLia.Database.DBFile(m_commonData.DataBase.Handle);
            TelbeLia.Database.DBOrder dbOrder = new TelbeLia.Database.DBOrder(m_commonData.DataBase.Handle);

            long fromAlbumId = dbOrder.ReadOrderID(fromAlbumNumber);
            long toAlbumId = dbOrder.ReadOrderID(toAlbumNumber);

            NameIDList fromList = new NameIDList();
            NameIDList toList = new NameIDList();

            dbOrder.ReadOrderFiles(fromAlbumId, fromList);
            dbOrder.ReadOrderFiles(toAlbumId, toList);

            for (int i = 0; i < fromList.Count; i++)
            {

                for (int j = 0; j < toList.Count; j++)
                {
                    if (String.Compare(fromList.Name(i), toList.Name(j), true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    {
                        TelbeLia.Objects.FileData fromFile = new FileData();
                        fromFile.ID = fromList.ID(i);
                        dbFile.ReadFileCorrections(fromFile);
                        // The same FileData object carries the corrections read under the source
                        // ID and is written under the target ID.
                        fromFile.ID = toList.ID(j);
                        dbFile.NewFileCorrections(fromFile);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Lays out the album's pictures on new middle pages, starting with firstPageTemplate and
        /// then using the recommended template. It stops when pictures run out, when MaxPageCount
        /// pages were created or when the album reaches the requested middle-page count; a failing
        /// page aborts with a message.
        /// </summary>
        public bool CreateAlbumPages(
            TelbeLia.Objects.TemplateSetData tsData,
            string[] recommendedTemplateNames,
            string firstPageTemplate,
            int picsPerPage,
            System.Windows.Forms.Form form,
            bool exactTemplate,
            int pages, int startFromPicture)
        {
            int i = startFromPicture;

            string tmplName = "";

            // Estimated page count for the warning and the progress range. 25 files at 4 per page
            // give 6 by integer division; picsPerPage 0 throws DivideByZeroException.
            int PageNum = m_commonData.AlbumData.Files.Count / picsPerPage;

            if (PageNum > m_commonData.AlbumData.AlbumTypeData.MaxPageCount)
            {
                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10252) + " (" + m_commonData.AlbumData.AlbumTypeData.MaxPageCount.ToString() + ")", ApplicationTexts.Global.Text(13)); // "The number of the new pages is greater than the maximum page count, you are going to leave some images behind.", "Warrning");
            }

            // The recommended template is taken at the first middle page's index, even when a
            // separate first-page template is given.
            string recommendedTemplate = recommendedTemplateNames[m_commonData.AlbumData.FirstMiddlePage];
            // line above is correct even if the firstPageTemplate != null
            int middlePageNumber = m_commonData.AlbumData.FirstMiddlePage - 1;

            // Display sizes must be ready before AddMiddlePage converts template coordinates.
            PrepareDisplayForAlbum();

            int index = 0;

            ProgressManager progressManager = new ProgressManager();

            progressManager.InitProgressDisplay(form, 0, PageNum, 1, ApplicationTexts.Global.Text(10129), !ApplicationTexts.Global.RightToLeft);// "Creating new album pages ...");

            while (i < m_commonData.AlbumData.Files.Count)
            {
                AlbumPicFileData albumPic = (AlbumPicFileData)(m_commonData.AlbumData.Files[i]);
                // Non-image entries are skipped without creating a page.
                if (GeneralUtils.IsImageFile(albumPic.Name) == false)
                {
                    i++;
                    continue;
                }

                tmplName = index == 0 ? firstPageTemplate : recommendedTemplate;

                int newIndex = -1;

                // AddMiddlePage fills up to picsPerPage picture slots and advances i by reference
                // past the pictures it used.
                if (!AddMiddlePage(
                    tmplName,
                    m_commonData.AlbumData.Files,
                    picsPerPage,
                    middlePageNumber,
                    true,
                    ref newIndex,
                    ref i,
                    exactTemplate))
                {
                    progressManager.CleanProgressDisplay();
                    CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10004), ApplicationTexts.Global.Text(2));//"Failed adding pages."
                    return false;
                }


                progressManager.UpdateProgress();


                // Each new page is inserted after the previous one, so pages keep the order of the
                // pictures.
                middlePageNumber ++;
                if (i < 0)
                    break;
                index ++;

                // index counts pages created in this call; reaching MaxPageCount or the requested
                // number of middle pages ends the layout.
                if (index == m_commonData.AlbumData.AlbumTypeData.MaxPageCount || GeneralUtils.AlbumMiddlePagesNumber(m_commonData) == pages)
                    break;
            }

            progressManager.CleanProgressDisplay();

            // Fill_The_Last_Page albums with an editable inside cover place any remaining pictures
            // on the last page's picture slots and render its page image again.
            if (m_commonData.AlbumData.AlbumTypeData.BindingMethod == BindingMethodTypes.Fill_The_Last_Page &&
                m_commonData.AlbumData.AlbumTypeData.EditableInsideCover)
            {
                // The last page in PagesData is taken as the page to fill.
                PageData pageData1 = (PageData)m_commonData.PagesData[m_commonData.PagesData.Count - 1];

                for (int ii = 0; ii < pageData1.TemplateFileSingle.Elements.Count; ii++)
                {
                    TmplFileElement fileElement = (TmplFileElement)(pageData1.TemplateFileSingle.Elements[ii]);
                    if (fileElement.Type != TmplFileElement.ElTypes.Picture)
                        continue;

                    // Filling stops as soon as every picture has been placed.
                    if (i == m_commonData.AlbumData.Files.Count)
                        break;

                    AlbumPicFileData albumPic = (AlbumPicFileData)(m_commonData.AlbumData.Files[i]);
                    PicInstance pic = (PicInstance)fileElement;
                    pic.FileName = albumPic.Name;
                    if (exactTemplate)
                    {
                        pic.Trim = AutoTrimTypes.NoTrim;
                    }
                    else
                    {
                        pic.Trim = AutoTrimTypes.WhenRequred;
                    }
                    albumPic.Used.Add(m_commonData.PagesData.Count - 1);
                    i ++;
                }

                TelbeLia.Objects.AlbumOrderData.AlbumPage tmpPage = (TelbeLia.Objects.AlbumOrderData.AlbumPage)m_commonData.AlbumOrderData.Pages[m_commonData.PagesData.Count - 1];
                string pageFilePath = m_commonData.LocalConfig.BaseFolder + @"\" +
                    m_commonData.AlbumOrderData.OrderData.Number + @"\" + tmpPage.Name + @"\" + tmpPage.Name + ".pck";

                SampleImageData data1 = new SampleImageData();
                data1.m_commonData  = m_commonData.ConfigData;
                data1.m_pck         = pageFilePath;

                data1.m_tmpl = pageData1.TemplateFileSingle;

                data1.m_redirectThumbs       = true;
                data1.m_baseFolder           = m_commonData.LocalConfig.BaseFolder;
                data1.m_orderNumber          = m_commonData.AlbumOrderData.OrderData.Number;
                data1.m_albumType            = m_commonData.AlbumData.AlbumTypeData;
                if (m_commonData.DataBase != null)
                    data1.m_dataBase         = m_commonData.DataBase.Handle;
                data1.m_maxImageSize           = new System.Drawing.Size(m_commonData.DisplayMaxW, m_commonData.DisplayMaxH);

                // A failed render shows a message and returns false; the pictures already assigned
                // stay on the page.
                if (TelbeLia.Utilities.TemplateMakerUtils.CreateAlbumPage(data1))
                {
                    pageData1.m_image = data1.m_image;
                }
                else
                {
                    CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10147), ApplicationTexts.Global.Text(2)); // "The Page structure is corrupted.
                    return false;
                }
            }


            TelbeLia.Objects.AlbumPicFileData lastAlbumPic = (TelbeLia.Objects.AlbumPicFileData)m_commonData.AlbumData.Files[m_commonData.AlbumData.Files.Count - 1];

            for (int ind = 0; ind < lastAlbumPic.Used.Count; ind++)
            {
                int tmpInt = (int)(lastAlbumPic.Used[ind]);
                if (ind < lastAlbumPic.Used.Count - 1)
                {
                    tmpInt += index;
                    lastAlbumPic.Used.RemoveAt(ind);
                    lastAlbumPic.Used.Insert(ind, tmpInt);
                }
                else
                {
                    lastAlbumPic.Used.RemoveAt(ind);
                    lastAlbumPic.Used.Insert(0, tmpInt);
                }
            }

            return true;
        }

        /// <summary>
        /// Loads the album type's template set. If the first read fails, the set is repaired on
        /// disk by ResolveTemplateSet and read once more before the failure is reported through
        /// m_lastError.
        /// </summary>
        public bool ReadAlbumTemplateSet()
        {
            m_lastError = String.Empty;

            string tsName = m_commonData.AlbumData.AlbumTypeData.TemplateSetName; // this name will be further updated
            TelbeLia.Files.FileTemplateSet fileTemplateSet = new TelbeLia.Files.FileTemplateSet();
            if (!fileTemplateSet.ReadTemplateSet(m_commonData.ConfigData.TemplateSetFolder, tsName))
            {
                ResolveTemplateSet(tsName);
                if (!fileTemplateSet.ReadTemplateSet(m_commonData.ConfigData.TemplateSetFolder, tsName))
                {
                    m_lastError =   ApplicationTexts.Global.Text(10952) + " " + tsName;
                    return false;
                }
            }

            // The loaded set becomes the album's template set for later page adds and
            // replacements.
            AlbumData.TemplateSetData = fileTemplateSet.TemplateSet;
            return true;
        }

        /// <summary>
        /// Places pictures from index i onto the template's picture slots in element order, up to
        /// picsPerPage, stopping when pictures run out. For example, with three slots, picsPerPage
        /// 2, i = 5 and ten pictures, pictures 5 and 6 are placed and i becomes 7; a null list
        /// changes nothing. The result is always true.
        /// </summary>
        public bool AddImagesToPage(TelbeLia.Files.TemplateFileSingle tmp, bool exactTemplate, ref int i, System.Collections.ArrayList picFiles, int picsPerPage, int pageNum)
        {
            System.Collections.ArrayList elements = (tmp.Elements);
            int pageFilled = 0;

            if (picFiles == null)
                return true;

            if (picFiles.Count > 0)
            {
                for (int ii = 0; ii < elements.Count && pageFilled < picsPerPage && i < picFiles.Count; ii++)
                {
                    TmplFileElement fileElement = (TmplFileElement)elements[ii];
                    if (fileElement.Type == TmplFileElement.ElTypes.Picture)
                    {
                        PicInstance pic = (PicInstance)fileElement;
                        AlbumPicFileData af = (AlbumPicFileData)picFiles[i];
                        pic.FileName = af.Name;
                        if (exactTemplate)
                        {
                            pic.Trim = AutoTrimTypes.NoTrim;
                        }
                        else
                        {
                            pic.Trim = AutoTrimTypes.WhenRequred;
                        }
                        // Each placed picture is checked for print quality, and the page number is
                        // added to its Used list.
                        m_commonData.PaintUtils.CheckIfShouldWarnForPrint(tmp, m_commonData, pic);
                        af.Used.Add(pageNum);
                        i += 1;
                        pageFilled += 1;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Overload that adds a page without placing any pictures; picNum -1 turns picture filling
        /// off.
        /// </summary>
        public bool AddPage(string templatePckFile, int insertAfterPage, bool exactTemplate, AlbumPageType pageType)
        {
            int picNum = -1;

            return this.AddPage(templatePckFile, insertAfterPage, exactTemplate, pageType, null, ref picNum);
        }

        /// <summary>
        /// Adds a page of any type from a template .pck, applies the album background to the page's
        /// non-editable background items, inserts it after insertAfterPage in both page lists and
        /// renders its page image. Optionally it places pictures starting at picNum.
        /// </summary>
        public bool AddPage(string templatePckFile, int insertAfterPage, bool exactTemplate, AlbumPageType pageType,
            System.Collections.ArrayList files, ref int picNum)
        {
            AlbumPicFileData albumPic = null;

            // An empty template path fails before any folder is created or renamed.
            if (templatePckFile == "")
                return false;

            string pageName = "";
            string pageFolder = "";
            string pagePckPath = "";


            int i;

            // Middle pages need their numbered folder slot opened by renaming later pages; other
            // page types get a name from GetNewAlbumPageName.
            if (pageType == AlbumPageType.MiddlePage)
            {
                i = -1;
                if (!LocateNewAlbumPage(insertAfterPage, ref pageName, ref pageFolder, ref pagePckPath, ref i))
                    return false;
            }
            else
            {
                if (!GeneralUtils.GetNewAlbumPageName(ref pageFolder, ref pagePckPath, ref pageName, m_commonData,
                    m_commonData.AlbumData.AlbumOrderData.OrderData.Number, pageType))
                    return false;
            }

            if (!GeneralUtils.CreatePageFolder(templatePckFile, pagePckPath, pageName, pageFolder, pageType))
                return false;

            TemplateFileSingle template = new TemplateFileSingle();

            bool cover = GeneralUtils.IsAlbumCover(pageType);
            if (!ReadTemplateAndCalculateScreenCoords(template, pagePckPath, cover))
                return false;

            // The background is normalized before its items are inspected.
            TemplateFile.VerifyTemplateBackgrond(template);

            bool isMultipleBackground = false;
            // A background counts as editable when any item's template has Full_access or
            // Hardware_crop.
            for (i = 0; i < template.BgElement.Items.Count; i++)
            {
                if (template.BgElement.Items[i].Template != null)
                {
                    if (template.BgElement.Items[i].Template.EditType == TelbeLia.Files.EditTypes.Full_access ||
                        template.BgElement.Items[i].Template.EditType == TelbeLia.Files.EditTypes.Hardware_crop)
                    {
                        isMultipleBackground = true;
                        break;
                    }
                }
            }
            // A background with no editable item is reset to a single-item multiple background so
            // the album-wide background can be applied to item 0.
            if (!isMultipleBackground)
            {
                TemplateFile.SetMultipleBackgrond(template, 1);
            }

            // Every non-editable background item gets the album's background image when BGImage is
            // set, with its opacity settings, and the plain background colour otherwise.
            for (i = 0; i < template.BgElement.Items.Count; i++)
            {
                if (template.BgElement.Items[i].Template == null ||
                    !(template.BgElement.Items[i].Template.EditType == TelbeLia.Files.EditTypes.Full_access ||
                    template.BgElement.Items[i].Template.EditType == TelbeLia.Files.EditTypes.Hardware_crop))
                {
                    if (String.IsNullOrEmpty(m_commonData.AlbumData.AlbumOrderData.BGImage))
                    {
                        AlbumActionsManager.SetBackgroundColor(template, i, m_commonData.AlbumData.AlbumOrderData.BGColor);
                    }
                    else
                    {
                        AlbumActionsManager.SetBackgroundImage(template, i, m_commonData.AlbumData.AlbumOrderData.BGImage, m_commonData.AlbumData.AlbumOrderData.BGOpacity, m_commonData.AlbumData.AlbumOrderData.BGOpacityColor, m_commonData);
                    }
                }
            }

            // The page always goes in directly after insertAfterPage in both PagesData and the
            // order's page list.
            int newIndex = insertAfterPage + 1;

            PageData pageData = new PageData(template);
            pageData.m_changed = true;
            pageData.m_sampleFileChanged = true;
			m_commonData.PagesData.Insert(newIndex, pageData);

            AlbumOrderData.AlbumPage page = new AlbumOrderData.AlbumPage();
            page.Name = pageName;
            page.PageType = pageType;
			m_commonData.AlbumData.AlbumOrderData.Pages.Insert(newIndex, page);

            if (!exactTemplate)
            {
                // By default we will set trim type "When required" for all the new added elements
                for (i = 0; i < pageData.TemplateFileSingle.Elements.Count; i++)
                {
                    TmplFileElement fileElement = (TmplFileElement)(pageData.TemplateFileSingle.Elements[i]);
                    if (fileElement.Type == TmplFileElement.ElTypes.Picture)
                    {
                        PicInstance pic = (PicInstance)fileElement;
                        pic.Trim = AutoTrimTypes.WhenRequred;
                    }
                }
            }

            // picNum walks the files list and advances only when a picture slot is filled;
            // reaching the end of the list stops filling, and the caller sees the advanced value
            // through the ref.
            if (files != null && picNum != -1)
            {
                for (i = 0; i < pageData.TemplateFileSingle.Elements.Count; i++)
                {
                    if(files.Count == picNum)
                        break;
                    albumPic = (AlbumPicFileData)files[picNum];

                    TmplFileElement fileElement = (TmplFileElement)(pageData.TemplateFileSingle.Elements[i]);
                    if (fileElement.Type == TmplFileElement.ElTypes.Picture)
                    {
                        picNum ++;
                        PicInstance pic = (PicInstance)fileElement;
                        pic.FileName = albumPic.Name;
                        albumPic.Used.Add(newIndex);
                    }
                }
            }

            // The page image is rendered from the in-memory template. A failure shows a message
            // and returns false, but the page has already been inserted into both lists.
            SampleImageData data = new SampleImageData();

            
            data.m_commonData  = m_commonData.ConfigData;
            data.m_pck         = pagePckPath;

            data.m_tmpl = template;

            
            data.m_redirectThumbs       = true;
            data.m_baseFolder           = m_commonData.LocalConfig.BaseFolder;
            data.m_orderNumber          = m_commonData.AlbumOrderData.OrderData.Number;
            data.m_albumType            = m_commonData.AlbumData.AlbumTypeData;
            if (m_commonData.DataBase != null) 
                data.m_dataBase         = m_commonData.DataBase.Handle;
            data.m_maxImageSize           = new System.Drawing.Size(m_commonData.DisplayMaxW, m_commonData.DisplayMaxH);

            
            bool res = false;
            if (res = TelbeLia.Utilities.TemplateMakerUtils.CreateAlbumPage(data))
            {
                pageData.m_image = data.m_image;
            }
            else
            {
                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10147), ApplicationTexts.Global.Text(2)); // "The Page structure is corrupted.
            }

            return res;
        }

        /// <summary>
        /// Adds a middle page after insertAfterPage, optionally with the album-wide background,
        /// fills its picture slots from picFiles starting at i, and renders its page image.
        /// newIndex returns the position it was inserted at.
        /// </summary>
        public bool AddMiddlePage(string templatePckFile, System.Collections.ArrayList picFiles, int picsPerPage, int insertAfterPage, bool useTmplBg,
            ref int newIndex, ref int i, bool exactTemplate)
        {
            string pageName  = "";
            string pageFolder = "";
            string pagePckPath = "";

            
            // Later middle-page folders are renamed upward first, so the new page's numbered
            // folder is free.
            if (!LocateNewAlbumPage(insertAfterPage, ref pageName, ref pageFolder, ref pagePckPath, ref newIndex))
                return false;

            if (!GeneralUtils.CreatePageFolder(templatePckFile, pagePckPath, pageName, pageFolder, AlbumPageType.MiddlePage))
                return false;

            TemplateFileSingle template = new TemplateFileSingle();

            if (!ReadTemplateAndCalculateScreenCoords(template, pagePckPath, false))
                return false;

            // With useTmplBg the album's background image or colour is applied; otherwise the
            // template's own background is only normalized.
            if (useTmplBg)
            {
                if (String.IsNullOrEmpty(m_commonData.AlbumData.AlbumOrderData.BGImage))
                {
                    AlbumActionsManager.SetBackgroundColor(template, m_commonData.AlbumData.AlbumOrderData.BGColor);
                }
                else
                {
                    AlbumActionsManager.SetBackgroundImage(template, m_commonData.AlbumData.AlbumOrderData.BGImage, m_commonData.AlbumData.AlbumOrderData.BGOpacity, m_commonData.AlbumData.AlbumOrderData.BGOpacityColor, m_commonData);
                }
            }
            else
            {
                TelbeLia.Files.TemplateFile.VerifyTemplateBackgrond(template);
            }

            // The template is written before pictures are assigned, so the .pck on disk holds the
            // background but not the picture choices until the page is saved again.
            template.WriteTemplateFile(pagePckPath);

            int ind = newIndex;

            if (!AddImagesToPage(template, exactTemplate, ref i, picFiles, picsPerPage, ind))
            {
                return false;
            }


            AlbumOrderData.AlbumPage page = new AlbumOrderData.AlbumPage();
            page.Name = pageName;
            page.PageType = AlbumPageType.MiddlePage;

            PageData pageData = new PageData(template);

            pageData.m_changed = true;
			pageData.m_sampleFileChanged = true;
            // Both lists get the page at the index LocateNewAlbumPage returned, matching the
            // renamed folders.
            m_commonData.PagesData.Insert(ind, pageData);
			m_commonData.AlbumData.AlbumOrderData.Pages.Insert(ind, page);


            SampleImageData data = new SampleImageData();


            data.m_commonData  = m_commonData.ConfigData;
            data.m_pck         = pagePckPath;

            data.m_tmpl = template;


            data.m_redirectThumbs       = true;
            data.m_baseFolder           = m_commonData.LocalConfig.BaseFolder;
            data.m_orderNumber          = m_commonData.AlbumOrderData.OrderData.Number;
            data.m_albumType            = m_commonData.AlbumData.AlbumTypeData;
            if (m_commonData.DataBase != null)
                data.m_dataBase         = m_commonData.DataBase.Handle;
            data.m_maxImageSize         = new System.Drawing.Size(m_commonData.DisplayMaxW, m_commonData.DisplayMaxH);

            
            bool res = false;
            if (res = TelbeLia.Utilities.TemplateMakerUtils.CreateAlbumPage(data))
            {
                pageData.m_image = data.m_image;
            }
            else
            {
                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10147), ApplicationTexts.Global.Text(2)); // "The Page structure is corrupted.
            }

            return res;
        }

        protected string GetText(RTFTextInstance rtfTextInstance)
        {
            string sRes = string.Empty;
            try
            {
                // The control is created once and reused; CreateControl makes sure it has a handle
                // before Rtf is assigned.
                if (m_richTextBox == null)
                {
                    m_richTextBox = new RichTextBox(); m_richTextBox.CreateControl();
                }
                m_richTextBox.Rtf = rtfTextInstance.Text;
                sRes = m_richTextBox.Text;
            }
            catch
            {
                // Text that fails to parse as RTF is returned as it is.
                sRes = rtfTextInstance.Text;
            }
            return sRes;
        }

        //
        // Replaces an album page with a new template. 
        // We need the list of picsRemoved to ensure that we do not delete them if they 
        // are still in use by other pages
        //
        public bool ReplaceTemplate(int pageNum, string newPckFile, System.Collections.ArrayList picsRemoved, bool showMessage)
        {
            // Replaces the template of page pageNum while keeping the user's work. It carries over
            // the background, pictures in slot order and user texts, removes files the new page
            // does not use and copies in the new template's assets. Pictures that find no slot go
            // into picsRemoved, and the page is saved and its sample refreshed.
            bool res = true;

            // We need to determine exactly where we should load the file from
            string dstPck = GeneralUtils.GetPckPath(m_commonData.AlbumData, m_commonData, pageNum);
            string dstFolder = Path.GetDirectoryName(dstPck);

            // The existing PageData object is kept and updated in place, so references to it
            // elsewhere stay valid.
            PageData pageData = (PageData)m_commonData.PagesData[pageNum];

            AlbumPageType pageType = GeneralUtils.GetAlbumPageType(m_commonData, pageNum);

            TemplateFileSingle newTemplate = new TemplateFileSingle();
            ArrayList usedFiles = new ArrayList();
            bool changed = true;

            //load the new template
            if (res = newTemplate.ReadTemplateTextOnly(newPckFile))
            {
                // The new template's background is normalized before its items are compared with
                // the old ones.
                TelbeLia.Files.TemplateFile.VerifyTemplateBackgrond(newTemplate);

                if (pageData.TemplateFileSingle != null)
                {
                    TemplateFileSingle tmpTemplate = new TemplateFileSingle();
                    tmpTemplate.CopyWithElements(pageData.TemplateFileSingle);

                    TelbeLia.Files.TemplateFile.VerifyTemplateBackgrond(tmpTemplate);

                    bool foudNotRegularBackground = false;
                    // Checks whether the new template brings editable background items of its own.
                    for (int i = 0; i < newTemplate.BgElement.Items.Count; i++)
                    {
                        if (newTemplate.BgElement.Items[i].Template != null)
                        {
                            if (newTemplate.BgElement.Items[i].Template.EditType == TelbeLia.Files.EditTypes.Full_access ||
                                newTemplate.BgElement.Items[i].Template.EditType == TelbeLia.Files.EditTypes.Hardware_crop)
                            {
                                foudNotRegularBackground = true;
                                break;
                            }
                        }
                    }
                    // If it does, the old background items are downgraded to Half_access and the
                    // old background is reshaped to the new scheme, with default crop actions set
                    // as items are added, removed or changed. Otherwise the new background takes
                    // the old scheme. Either way both end with matching item layouts, so items can
                    // be copied index by index below.
                    if (foudNotRegularBackground)
                    {
                        for (int i = 0; i < tmpTemplate.BgElement.Items.Count; i++)
                        {
                            if (tmpTemplate.BgElement.Items[i].Template != null)
                            {
                                tmpTemplate.BgElement.Items[i].Template.EditType = TelbeLia.Files.EditTypes.Half_access;
                            }
                        }
                        TemplateFile.SetMultipleBackgrond(tmpTemplate, TelbeLia.Files.TemplateFile.GetScheme(newTemplate),
                            new TelbeLia.Files.TemplateFile.OnAddItemDelegate(delegate(TelbeLia.Files.TemplateFile templateFile, TelbeLia.Files.BgFileElement.MultipleBgItem item) { m_commonData.MainForm.ActionsManager.SetDefaultCropAction(item, templateFile); }),
                            new TelbeLia.Files.TemplateFile.OnRemoveItemDelegate(delegate(TelbeLia.Files.TemplateFile templateFile, TelbeLia.Files.BgFileElement.MultipleBgItem item) { m_commonData.MainForm.ActionsManager.SetDefaultCropAction(item, templateFile); }),
                            new TelbeLia.Files.TemplateFile.OnItemChangedDelegate(delegate(TelbeLia.Files.TemplateFile templateFile, TelbeLia.Files.BgFileElement.MultipleBgItem item) { m_commonData.MainForm.ActionsManager.SetDefaultCropAction(item, templateFile); }));
                    }
                    else
                    {
                        TemplateFile.SetMultipleBackgrond(newTemplate, TemplateFile.GetScheme(tmpTemplate));
                    }
                    

                    // Non-editable items of the new background take the old item's content, and
                    // any mask and picture files they refer to are kept as used files.
                    for (int i = 0; i < newTemplate.BgElement.Items.Count; i++)
                    {
                        if (newTemplate.BgElement.Items[i].Template == null ||
                            !(newTemplate.BgElement.Items[i].Template.EditType == TelbeLia.Files.EditTypes.Full_access ||
                            newTemplate.BgElement.Items[i].Template.EditType == TelbeLia.Files.EditTypes.Hardware_crop))
                        {
                            newTemplate.BgElement.Items[i].Copy(tmpTemplate.BgElement.Items[i]);
                            if (newTemplate.BgElement.Items[i].Template != null && newTemplate.BgElement.Items[i].Template is TelbeLia.Files.PicInstance)
                            {
                                TelbeLia.Files.PicInstance pic = newTemplate.BgElement.Items[i].Template as TelbeLia.Files.PicInstance;
                                if (pic.Mask != String.Empty)
                                    usedFiles.Add(pic.Mask);
                                if (pic.FileName != String.Empty)
                                    usedFiles.Add(pic.FileName);
                            }
                        }
                    }

                    TmplFileElement fileElement = null;
                    TmplFileElement newFileElement = null;
                    string imageFile = string.Empty;
                    int elementIndex = 0;
                    int elementsCount = newTemplate.Elements.Count;
                    bool found = false;

                    // Old pictures move into the new picture slots in order; elementIndex carries
                    // on across iterations so each new slot is used once. With old pictures A and
                    // B and one new slot, A is placed and B goes to picsRemoved; empty old slots
                    // are ignored.
                    for (int i = 0; i < tmpTemplate.Elements.Count; i++)
                    {
                        fileElement = (TmplFileElement)(tmpTemplate.Elements[i]);

                        if (fileElement.Type == TmplFileElement.ElTypes.Picture)
                        {
                            imageFile = (fileElement as PicInstance).FileName;
                            if (imageFile != string.Empty)
                            {
                                found = false;
                                for (; elementIndex < elementsCount; elementIndex++)
                                {
                                    newFileElement = (TmplFileElement)(newTemplate.Elements[elementIndex]);
                                    if (found = newFileElement.Type == TmplFileElement.ElTypes.Picture)
                                    {
                                        ++elementIndex;
                                        (newFileElement as PicInstance).FileName = imageFile;
                                        usedFiles.Add(imageFile);
                                        break;
                                    }
                                }
                                if (!found)
                                {
                                    picsRemoved.Add(imageFile);
                                }
                            }
                        }
                    }

                    // One RichTextBox turns RTF into plain text for every text element checked
                    // below.
                    RichTextBox textForParsing = new RichTextBox();
                    bool checker = true;
                    TelbeLia.Files.TmplFileElement newElem = null;
                    // Old texts are walked from last to first. Barcodes are skipped, and a text
                    // counts as user text when it is non-empty and not a stub text.
                    for (int i = tmpTemplate.Elements.Count - 1; i >= 0; i--)
                    {
                        fileElement = (TmplFileElement)(tmpTemplate.Elements[i]);
                        bool isRight = false;

                        if (fileElement.Type == TmplFileElement.ElTypes.TextElement)
                        {
                            TxtInstance tmplFile = (TxtInstance)fileElement;

                            if (tmplFile.Barcode)
                                continue;

                            isRight = !String.IsNullOrEmpty(tmplFile.Text) && !m_stubTexts.IsStubText(tmplFile.Text);
                        }
                        else if (fileElement.Type == TmplFileElement.ElTypes.RTFText)
                        {
                            RTFTextInstance rtfFile = (RTFTextInstance)fileElement;
                            textForParsing.Rtf = rtfFile.Text;
                            rtfFile.SimpleText = textForParsing.Text;


                            isRight = !String.IsNullOrEmpty(rtfFile.SimpleText) && !m_stubTexts.IsStubText(rtfFile.SimpleText);

                        }

                        if (isRight)
                        {
                            newElem = fileElement;
                            // A user text is dropped when any new element has exactly the same
                            // real rectangle, compared with exact floating-point equality.
                            for (int j = 0; j < newTemplate.Elements.Count; j++)
                            {
                                newFileElement = (TmplFileElement)(newTemplate.Elements[j]);
                                if (newFileElement.LeftReal == newElem.LeftReal &&
                                    newFileElement.TopReal == newElem.TopReal &&
                                    newFileElement.WidthReal == newElem.WidthReal &&
                                    newFileElement.HeightReal == newElem.HeightReal)
                                    isRight = false;
                            }
                            if (isRight)
                            {
                                // The old element object itself is appended and gets the last
                                // order position, and checker records that at least one text was
                                // carried over.
                                newTemplate.Elements.Add(newElem);
                                newElem.Order = newTemplate.Elements.Count - 1;
                                checker = false;
                            }
                        }
                    }

                    // Once user text has been carried over, empty and stub texts of the new
                    // template are removed; walking backwards keeps RemoveAt from shifting
                    // elements not yet visited. Carried texts are never stubs, so they survive.
                    if (!checker)
                    {
                        for (int i = newTemplate.Elements.Count - 1; i >= 0; i--)
                        {
                            fileElement = (TmplFileElement)(newTemplate.Elements[i]);
                            bool isRight = false;

                            if (fileElement.Type == TmplFileElement.ElTypes.TextElement)
                            {
                                TxtInstance tmplFile = (TxtInstance)fileElement;

                                isRight = String.IsNullOrEmpty(tmplFile.Text) || m_stubTexts.IsStubText(tmplFile.Text);
                            }
                            else if (fileElement.Type == TmplFileElement.ElTypes.RTFText)
                            {
                                RTFTextInstance rtfFile = (RTFTextInstance)fileElement;
                                textForParsing.Rtf = rtfFile.Text;
                                rtfFile.SimpleText = textForParsing.Text;

                                isRight = String.IsNullOrEmpty(rtfFile.SimpleText) || m_stubTexts.IsStubText(rtfFile.SimpleText);
                            }
                            if (isRight)
                            {
                                newTemplate.Elements.RemoveAt(i);
                            }
                        }
                    }
                    // The page's own .pck name, the new template's .pck name and the sample image
                    // are always kept. The list is sorted once with the same comparer the binary
                    // searches use.
                    usedFiles.Add(Path.GetFileName(dstPck));
                    usedFiles.Add(Path.GetFileName(newPckFile));
                    usedFiles.Add(Path.GetFileName("SampleImage.jpg"));
                    usedFiles.Sort(_caseInsensitiveComparer);
                    if (Directory.Exists(dstFolder))
                    {
                        // Files in the page folder that no kept element refers to are deleted. A
                        // successful delete sets changed to false, which skips the undo entry
                        // below.
                        System.IO.FileInfo[] files = new System.IO.DirectoryInfo(dstFolder).GetFiles();
                        for (int i = 0; i < files.Length; i++)
                        {
                            if (usedFiles.BinarySearch(files[i].Name, _caseInsensitiveComparer) < 0)
                            {
                                try
                                {
                                    files[i].Delete();
                                    changed = false;
                                }
                                catch (Exception e)
                                {
                                    GeneralUtils.OnException(e);
                                }
                            }
                        }
                    }
                }
                // Pixel coordinates use the cover display for cover page types and the page
                // display otherwise.
                foreach (TmplFileElement tmp in newTemplate.Elements)
                {
                    // Coordinates are computed with the display size that matches the page type.
                    tmp.Left = ToPixelW(tmp.LeftReal, newTemplate.SizeX, GeneralUtils.IsAlbumCover(pageType));
                    tmp.Top = ToPixelH(tmp.TopReal, newTemplate.SizeY, GeneralUtils.IsAlbumCover(pageType));
                    tmp.Width = ToPixelW(tmp.WidthReal, newTemplate.SizeX, GeneralUtils.IsAlbumCover(pageType));
                    tmp.Height = ToPixelH(tmp.HeightReal, newTemplate.SizeY, GeneralUtils.IsAlbumCover(pageType));
                }
                // A printed cover is rebuilt around its dynamic spine before saving.
                if (pageType == AlbumPageType.CoverPrinted)
                {
                    MakeDynamicAlbumCover(newTemplate);
                }

                // Read-only elements are moved in front of the others before the template is
                // saved.
                GeneralUtils.BringToFrontReadonlyElemets(newTemplate);

                try
                {
                    if (!Directory.Exists(dstFolder))
                    {
                        Directory.CreateDirectory(dstFolder);
                    }
                    // Files in the new template's folder whose names are not already used are
                    // copied into the page folder with overwrite. A copy error is reported, marks
                    // the result false and still lets the template be saved.
                    System.IO.FileInfo[] files = new System.IO.DirectoryInfo(Path.GetDirectoryName(newPckFile)).GetFiles();
                    for (int i = 0; i < files.Length; i++)
                    {
                        if (usedFiles.BinarySearch(files[i].Name, _caseInsensitiveComparer) < 0)
                        {
                            files[i].CopyTo(Path.Combine(dstFolder, files[i].Name), true);
                        }
                    }
                }
                catch (Exception e)
                {
                    GeneralUtils.OnException(e);
                    res = false;
                }

                newTemplate.SaveTemplate(dstPck, m_commonData.ConfigData.ClipartFolder);

                // Save changes for Undo
                if (changed)
                    pageData.AddUndo();

                // A page with no template takes the new object; otherwise the existing object
                // receives the new content, so holders of that object see the replacement.
                if (pageData.TemplateFileSingle == null)
                    pageData.TemplateFileSingle = newTemplate;
                else
                    pageData.TemplateFileSingle.CopyWithElements(newTemplate);
				
				// The main form redraws the sample of the replaced page.
				m_commonData.MainForm.UpdatePageSample(pageNum);
            }

            if (!res)
            {
                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10147)); // "The Page structure is corrupted.
            }

            return res;
        }

        public bool DeletePageFolder(int index)
        {
            // Deletes only the page folder; the caller must remove the page from both page lists.
            AlbumOrderData.AlbumPage page = (AlbumOrderData.AlbumPage)AlbumData.AlbumOrderData.Pages[index];

            string deleteFolder = m_commonData.LocalConfig.BaseFolder + "\\" + AlbumData.AlbumOrderData.OrderData.Number + "\\" + page.Name;

            if (!TelbeLia.Utilities.FileSupport.DeleteDirectory(deleteFolder, true, true))
                return false;

            return true;
        }

        //-----------------------------------------------------------------------------------
		// switch pages in case of RTL language

		public bool SwitchAlbumPages(int first, int second)
        {
			// Swaps two page folders for the current display type. If the swap fails,
			// Application.Exit is called before false is returned; other display types succeed
			// without change.
			if (m_commonData.DisplayType == DisplayTypes.Album)
            {
				if (!GeneralUtils.SwitchAlbumPagesFolders( first, second, m_commonData ))
	            {
		            System.Windows.Forms.Application.Exit();
			        return false;
				}
			}
			else if (m_commonData.DisplayType == DisplayTypes.TemplateSet)
            {
				if (!GeneralUtils.SwitchTSPagesFolders( first, second, m_commonData.FileTemplateSet.TemplateSet, m_commonData ))
	            {
		            System.Windows.Forms.Application.Exit();
			        return false;
				}
			}
			return true;
        }


        public int GetNewAlbumPageIndex( int insertAfter )
        {
            // Clamps an insertion point into the middle-page run. With middle pages at indexes 2
            // to 7, insertAfter 0 gives 2, 4 gives 5 and 10 gives 8; with no middle pages the
            // first middle index is returned.
            int firstPage = GeneralUtils.FindAlbumFirstMiddlePage( m_commonData );

            if (insertAfter < firstPage)
                return firstPage;

            int lastPage = GeneralUtils.FindAlbumLastMiddlePage( m_commonData );
            if (lastPage < 0)
                return firstPage;

            return Math.Min( insertAfter, lastPage ) + 1;
        }


        public int GetPageNumber(int pageIndex)
        {
            // Turns a page-list index into a 1-based middle-page number; with the first middle
            // page at index 2, index 2 gives 1 and index 1 gives 0.
            return pageIndex - TelbeLia.Objects.AlbumTypeData.GetFirstMiddlePage(m_commonData.AlbumData.AlbumTypeData) + 1;
        }

        public String MakePageName(int pageNumber)
        {
            // Middle-page names are the middle-page folder name, "_" and the page number, as in
            // "name_3".
            return string.Format("{0}_{1}", GeneralUtils.PageFolderName(AlbumPageType.MiddlePage), pageNumber);
        }

        public String MakePckName(int pageNumber)
        {
            return MakePageName(pageNumber) + CommonData.PCK_EXT;
        }

        public bool RenameAlbumPageFolder(int pageIndex, int pageNewIndex)
        {
            // Renames a middle page's folder, and the .pck inside it, from the number of its
            // current index to the number of pageNewIndex, and updates the page name in the order.
            AlbumOrderData.AlbumPage page = m_commonData.AlbumOrderData.Pages[pageIndex]
                as AlbumOrderData.AlbumPage;

            string srcFolder = GeneralUtils.GetAlbumPageFolder(m_commonData, pageIndex);

            string newName = MakePageName(GetPageNumber(pageNewIndex));
            string dstFolder = Path.Combine(Path.GetDirectoryName(srcFolder), newName);

            if (!TelbeLia.Utilities.FileSupport.RenameDirectory(srcFolder, dstFolder, true))
                return false;

            // The page name changes as soon as the folder rename succeeds, before the .pck rename
            // is attempted.
            page.Name = newName;

            // The .pck is expected to carry the old page number's name; it is renamed to the new
            // number.
            if (!TelbeLia.Utilities.FileSupport.RenameFile(Path.Combine(dstFolder, MakePckName(GetPageNumber(pageIndex))), Path.Combine(dstFolder, MakePckName(GetPageNumber(pageNewIndex))), true))
                return false;

            return true;
        }

        private bool LocateNewAlbumPage(int insertAfter, ref int pageIndex)
        {
            // Folders from the last middle page down to the insertion index move up by one,
            // starting from the end so each target name is already free. The page lists are not
            // moved here; the caller's Insert at pageIndex shifts them to match.
            pageIndex = GetNewAlbumPageIndex( insertAfter );

            // We need to rename the existing pages to move previous pages to the next page
            for (int i = GeneralUtils.FindAlbumLastMiddlePage(m_commonData); i >= pageIndex; i--)
            {
                RenameAlbumPageFolder( i, i + 1 );
            }

            // Rename results are not checked, so the method always returns true.
            return true;
        }

        public bool LocateNewAlbumPage(int insertAfterPage, ref string pageName, ref string pageFolder, ref string pagePck, ref int newIndex)
        {
            bool res = false;

            // Opens the folder slot for a new middle page and derives its name, folder and .pck
            // path from the page number, with backslashes between parts.
            if (res = LocateNewAlbumPage(insertAfterPage, ref newIndex))
            {
                // We need to calculate the new page number, not the absolute index
                int pageNum = GetPageNumber(newIndex);
                // A computed page number below 1, meaning a slot before the first middle page,
                // returns false and leaves the name outputs unchanged.
                if (res = (pageNum >= 1))
                {
                    pageName = MakePageName(pageNum);
                    pageFolder = m_commonData.LocalConfig.BaseFolder + @"\" + m_commonData.AlbumOrderData.OrderData.Number +
                        @"\" + pageName;
                    pagePck = pageFolder + @"\" + MakePckName(pageNum);
                }
            }

            return res;
        }

        
        
        
        



        //
        // Tempalate set routines
        //

        public bool DeleteTemplateSetPageFolder(int index, TelbeLia.Objects.TemplateSetData tsData)
        {
            // Validates the index and the names before deleting the page folder under the template
            // set folder; each bad input shows a message and returns false.
            if (index < 0 || index >= tsData.Pages.Count)
            {
                System.Windows.Forms.MessageBox.Show("Wrong page index: error deleting page"); // debug, - no localization
                return false;
            }

            TelbeLia.Objects.TemplateSetData.Page page = (TelbeLia.Objects.TemplateSetData.Page)tsData.Pages[index];

            string pageName = page.Name;
            if (tsData.Name == "" && pageName == "")
            {
                System.Windows.Forms.MessageBox.Show("Empty ts and page name: error deleting page"); // debug, - no localization
                return false;
            }
            if (pageName == "")
            {
                System.Windows.Forms.MessageBox.Show("Empty page: error deleting page"); // debug, - no localization
                return false;
            }

            if (tsData.Name == "")
            {
                System.Windows.Forms.MessageBox.Show("Empty ts name: error deleting page"); // debug, - no localization
                return false;
            }

            // The page folder is TemplateSetFolder\set name\page name.
            string folder = System.IO.Path.Combine(m_commonData.ConfigData.TemplateSetFolder, tsData.Name);

            if (!TelbeLia.Utilities.FileSupport.DeleteDirectory(System.IO.Path.Combine(folder, pageName), true, true))
                return false;

            return true;
        }

        public bool DeleteTemplateSetPages(FileTemplateSet fts, System.Collections.ArrayList selectedPages, bool displayed)
        {
            bool res = false;

            // Selected indexes are handled from last to first so removing a page never shifts
            // indexes still to be handled; this needs the list to be in ascending order.
            for (int i = selectedPages.Count - 1; i >= 0; i--)
            {
                int index = (int)(selectedPages[i]);
                // The only page of its type is never deleted; it is reported and skipped.
                if (GeneralUtils.SingleFromType(fts.TemplateSet, index))
                {
                    CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10193)); // "Can not delete the only page of this type."
                    continue;
                }
                if (!DeleteTemplateSetPageFolder(index, fts.TemplateSet))
                {
                    CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10266), ApplicationTexts.Global.Text(2)); // "Error deleting template set page folder."
                    return false;
                }
                TelbeLia.Objects.TemplateSetData.Page page = (TelbeLia.Objects.TemplateSetData.Page)fts.TemplateSet.Pages[index];
                // Later pages of the same type are moved down one number each to close the gap
                // left by the deleted folder.
                int last = GeneralUtils.FindLastOfType(fts.TemplateSet, page.PageType);

                string folderType = GeneralUtils.PageFolderName( page.PageType );
                for (int pageIndex = index + 1; pageIndex <= last; pageIndex++)
                {
                    if (!GeneralUtils.MoveTSPageFolder( pageIndex, -1, folderType, fts.TemplateSet, m_commonData ))
                        return res;
                }

                res = true;
                // The page is removed from the set and, when the set is on display, from PagesData
                // at the same index.
                fts.TemplateSet.Pages.RemoveAt(index);
                if (displayed)
                    m_commonData.PagesData.RemoveAt(index);
            }

            // The set file is written even when no page was removed.
            fts.WriteTemplateSet(m_commonData.ConfigData.TemplateSetFolder, fts.TemplateSet.Name);

            return res;
        }

        public bool DeleteTemplateSetPages(System.Collections.ArrayList selectedPages)
        {
            // Works on the template set currently displayed; without one nothing is deleted.
            if (m_commonData.FileTemplateSet == null)
                return false;

            return DeleteTemplateSetPages(m_commonData.FileTemplateSet, selectedPages, true);
        }

        public bool AddPageToTemplate(TelbeLia.Files.TemplateFileSingle tmpl, AlbumPageType pageType, string origFolder)
        {
            // The album page is copied, not shared, so clearing pictures below does not affect the
            // album.
            TelbeLia.Files.TemplateFileSingle templateToAdd = new TelbeLia.Files.TemplateFileSingle();

            templateToAdd.Copy(tmpl);
            TelbeLia.Files.TemplateFile.VerifyTemplateBackgrond(templateToAdd);

            // Picture slots are emptied and their actions cleared so the new template-set page
            // holds no album pictures.
            foreach (TmplFileElement tmp in templateToAdd.Elements)
            {
                if (tmp is PicInstance)
                {
                    PicInstance pic = tmp as PicInstance;
                    pic.FileName = String.Empty;
                    pic.Actions.Clear();
                }
            }

            TelbeLia.Objects.TemplateSetData tsData = m_commonData.AlbumData.TemplateSetData;

            long landscapeImages = 0;
            long portraitImages = 0;

            // Landscape and portrait slot counts are taken before the page is stored in the set.
            GeneralUtils.CountPortraitLandscape(templateToAdd, ref landscapeImages, ref portraitImages);

            int copyFrom = -1;
            string pageName = "";
            string pageFolder = "";
            string pagePck = "";
            int newIndex = -1;

            // insertAfter -1 places the page after the last page of its type, or at the end when
            // the set has none.
            if (!LocateNewTSPage(-1, pageType, ref pageName, ref pageFolder, ref pagePck, ref newIndex, ref copyFrom, tsData))
                return false;

            TelbeLia.Objects.TemplateSetData.Page newPage = new TelbeLia.Objects.TemplateSetData.Page();

            newPage.Name = pageName;
            newPage.PageType = pageType;
            newPage.LandscapeCount = landscapeImages; // must be here, because we could have read error in TS
            newPage.PortraitCount = portraitImages;

            // Create a folder
            if (!TelbeLia.Utilities.FileSupport.CreateDirectory(pageFolder, true))
                return false;

            // Copy template set files to the page folder, skip PCK and sample image
            if (!CopyTemplateFiles(pageFolder, origFolder))
            {
                try
                {
                    if (Directory.Exists(pageFolder))
                        Directory.Delete(pageFolder, true);
                }
                catch (Exception)
                {
                }
                return false;
            }
            new PageData(templateToAdd);
            // The page entry is inserted before the set file is written so the written set
            // includes it.
            tsData.Pages.Insert(newIndex, newPage);
            TelbeLia.Files.FileTemplateSet fileTS = new TelbeLia.Files.FileTemplateSet();
            fileTS.TemplateSet = tsData;
            // A printed cover is turned into a regular page at the printed cover size before its
            // size is recorded.
            if (pageType == AlbumPageType.CoverPrinted)
            {
                templateToAdd.ConvertDynamicAlbumCoverToRegularPage(m_commonData.AlbumData.AlbumTypeData.PrintedCoverSizeX, m_commonData.AlbumData.AlbumTypeData.PrintedCoverSizeY);
            }

            newPage.SizeX = templateToAdd.SizeX;
            newPage.SizeY = templateToAdd.SizeY;
            // Each failure after the folder was created deletes the folder again, ignoring errors
            // from that delete.
            if (!fileTS.WriteTemplateSet(m_commonData.ConfigData.TemplateSetFolder, tsData.Name))
            {
                try
                {
                    if (Directory.Exists(pageFolder))
                        Directory.Delete(pageFolder, true);
                }
                catch (Exception)
                {
                }
                return false;
            }

            // The .pck is saved after the set file so the sample image can be rendered from it.
            templateToAdd.SaveTemplate(pagePck, m_commonData.ConfigData.ClipartFolder);

            // Generate sample image
            string sampleName = GeneralUtils.GetSamplePath(tsData, m_commonData, newIndex);
            // The sample and .pck paths are resolved from the set and the index the page was
            // inserted at.
            string pckName = GeneralUtils.GetPckPath(tsData, m_commonData, newIndex);

            SampleImageData data = new SampleImageData();

            
            data.m_commonData = m_commonData.ConfigData;
            data.m_maxImageSize = new System.Drawing.Size(m_commonData.DisplayMaxW, m_commonData.DisplayMaxH);



            data.m_pck = pckName;
            data.m_sampleFileName = sampleName;
            data.m_tmpl = templateToAdd;
            data.m_redirectThumbs = true;
            data.m_baseFolder = m_commonData.LocalConfig.BaseFolder;
            data.m_orderNumber = m_commonData.AlbumOrderData.OrderData.Number;

            if (m_commonData.DataBase != null)
                data.m_dataBase = m_commonData.DataBase.Handle;

            bool res = TelbeLia.Utilities.TemplateMakerUtils.CreateSampleImageFile(data);

            if (!res)
            {
                try
                {
                    if (Directory.Exists(pageFolder))
                        Directory.Delete(pageFolder, true);
                }
                catch (Exception)
                {
                }
            }

            return res;
        }

        public bool CopyTemplateFiles(String templateFolder, String albumPageFolder)
        {
            // Copies every file except .pck files and the sample image from the second folder into
            // the first. A missing source folder or any copy error returns false, and File.Copy
            // does not overwrite, so a file already in the target is an error.
            if (!Directory.Exists(albumPageFolder))
                return false;

            try
            {
                string[] files = Directory.GetFiles(albumPageFolder);

                foreach (string s in files)
                {
                    if (String.Compare(Path.GetExtension(s), ".PCK", true, System.Globalization.CultureInfo.InvariantCulture) == 0 ||
                        String.Compare(Path.GetFileName(s), GeneralUtils.SAMPLE_FILE_NAME, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                        continue;
                    string dst = Path.Combine(templateFolder, Path.GetFileName(s));
                    string src = Path.Combine(albumPageFolder, Path.GetFileName(s));
                    File.Copy(src, dst);
                }
            }
            catch (Exception e1)
            {
                System.Console.WriteLine(e1.Message);
                return false;
            }

            return true;
        }

        public bool AddTemplateSetSpreadCover(ref string pageFolder, ref string pagePck, ref string pageName, int insertAfterPage, ref int newIndex, TemplateSetCommonData tsData,
            double sizeX, double sizeY)
        {
            // A null page list is replaced by an empty one so the insert below works.
            if (m_templateSetData.PagesData == null)
                m_templateSetData.PagesData = new ArrayList();

            int copyFrom = -1;
            // The cover goes after the last printed cover, or at the end when there is none, with
            // later covers renamed upward.
            if (!LocateNewTSPage(insertAfterPage, AlbumPageType.CoverPrinted, ref pageName, ref pageFolder, ref pagePck, ref newIndex, ref copyFrom, tsData.FileTemplateSet.TemplateSet))
                return false;

            TelbeLia.Objects.TemplateSetData.Page newPage = new TelbeLia.Objects.TemplateSetData.Page();
            newPage.Name = pageName;
            newPage.PageType = AlbumPageType.CoverPrinted;
            newPage.SizeX = sizeX;
            newPage.SizeY = sizeY;



            try
            {
                Directory.CreateDirectory(pageFolder);
            }
            catch
            {
                return false;
            }

            PageData pageData = null;
            
            //
            // Generate a new page
            //
            TelbeLia.Files.TemplateFileSingle template = null;

            //
            // Create from scratch
            //

            template = new TelbeLia.Files.TemplateFileSingle();
            // The cover is built from scratch at the given size, with elements chosen for a
            // printed cover and the set's reading direction.
            ResizeUtils rsUtils = new ResizeUtils(m_commonData);

            template.SizeX = sizeX;
            template.SizeY = sizeY;

            rsUtils.AddElementsAccordingToType(template, newPage, AlbumPageType.CoverPrinted, pageFolder, tsData.RightToLeft);

            template.SaveTemplate(pagePck, m_commonData.ConfigData.ClipartFolder);
            pageData = new PageData(template);

            // The page data and the set entry are inserted at the same index before the set file
            // is written.
            tsData.PagesData.Insert(newIndex, pageData);
            tsData.FileTemplateSet.TemplateSet.Pages.Insert(newIndex, newPage);

            if (!tsData.FileTemplateSet.WriteTemplateSet(m_commonData.ConfigData.TemplateSetFolder, tsData.FileTemplateSet.TemplateSet.Name))
            {
                return false;
            }

            return true;
        }

        public bool AddTemplateSetPage(ref string pageFolder, ref string pagePck, ref string pageName, int insertAfterPage, AlbumPageType pageType, ref int newIndex, TemplateSetCommonData tsData)
        {
            // Adds a template-set page of the given type. It copies the folder of an existing page
            // of the same type when there is one and builds a blank page otherwise, then inserts
            // it into the page list and writes the set file.
            if (m_templateSetData.PagesData == null)
                m_templateSetData.PagesData = new ArrayList();

            int copyFrom = -1;
            // copyFrom returns the index of the page to copy, or -1 when the set has no page of
            // this type.
            if (!LocateNewTSPage(insertAfterPage, pageType, ref pageName, ref pageFolder, ref pagePck, ref newIndex, ref copyFrom, tsData.FileTemplateSet.TemplateSet))
                return false;

            string copyFromDir = "";

            TelbeLia.Objects.TemplateSetData.Page newPage = null;
            TelbeLia.Objects.TemplateSetData.Page tmpPage;

            // A copied page starts from the source page's settings before its name and type are
            // replaced.
            if (copyFrom >= 0)
            {
                tmpPage = (TelbeLia.Objects.TemplateSetData.Page)m_templateSetData.FileTemplateSet.TemplateSet.Pages[copyFrom];
                newPage = new TelbeLia.Objects.TemplateSetData.Page(tmpPage);
                copyFromDir = tmpPage.Name;
            }
            else
            {
                newPage = new TelbeLia.Objects.TemplateSetData.Page();
            }

            newPage.Name = pageName;
            newPage.PageType = pageType;

            try
            {
                Directory.CreateDirectory(pageFolder);
            }
            catch
            {
                return false;
            }

            PageData pageData = null;


            //
            // Generate a new page
            //

            TelbeLia.Files.TemplateFileSingle template = null;

            if (copyFrom >= 0)
            {
                //
                // We need to copy data from another page of this type, copy the whole folder
                //

                string srcFolder = m_commonData.ConfigData.TemplateSetFolder + "\\" + m_templateSetData.FileTemplateSet.TemplateSet.Name + "\\" + copyFromDir;

                // Every file of the source page folder is copied, and a .pck is copied under the
                // new page's .pck name.
                string[] files = Directory.GetFiles(srcFolder);

                for (int i = 0; i < files.Length; i++)
                {
                    string dst = pageFolder + "\\" + Path.GetFileName(files[i]);
                    if (String.Compare(Path.GetExtension(files[i]), CommonData.PCK_EXT, true, CultureInfo.InvariantCulture) == 0)
                    {
                        dst = pagePck;
                    }
                    try
                    {
                        File.Copy(files[i], dst);
                    }
                    catch (Exception e1)
                    {
                        Console.WriteLine(e1.Message);
                        return false;
                    }
                }

                // The copied .pck is read in full to become the new page's template.
                template = new TelbeLia.Files.TemplateFileSingle();

                template.ReadTemplate(pagePck);
            }
            else
            {
                //
                // Create from scratch
                //

                template = new TelbeLia.Files.TemplateFileSingle();
                // A blank page gets elements chosen for its page type and reading direction, and
                // the set's page size.
                ResizeUtils rsUtils = new ResizeUtils(m_commonData);


                rsUtils.AddElementsAccordingToType(template, newPage, pageType, pageFolder, tsData.RightToLeft);
		        template.SizeX = m_templateSetData.FileTemplateSet.TemplateSet.SizeX;
		        template.SizeY = m_templateSetData.FileTemplateSet.TemplateSet.SizeY;
                
		        // The background becomes a single white colour item with no image.
		        TemplateFile.SetMultipleBackgrond(template, 1, null, null);
		        template.BgElement.Items[0].Template = null;
		        template.BgElement.Items[0].BackColor = Color.White;
                template.SaveTemplate(pagePck, m_commonData.ConfigData.ClipartFolder);
            }
            // The page entry records the template's size, whether copied or new.
            newPage.SizeX = template.SizeX;
            newPage.SizeY = template.SizeY;
            pageData = new PageData(template);

            tsData.PagesData.Insert(newIndex, pageData);

            tsData.FileTemplateSet.TemplateSet.Pages.Insert(newIndex, newPage);

            if (!tsData.FileTemplateSet.WriteTemplateSet(m_commonData.ConfigData.TemplateSetFolder, tsData.FileTemplateSet.TemplateSet.Name))
            {
                return false;
            }

            return true;
        }

        public bool GetNewTSPageIndex(AlbumPageType pageType, int insertAfter, string pageTypeName, ref int newDispIndex, ref int newIndex,
            ref int firstToMove, ref int lastToMove, ref int copyFromIndex, TelbeLia.Objects.TemplateSetData tsData)
        {
            // Chooses where a new page of pageType goes. After a page of the same type it goes
            // right after that page, copies from it and renumbers the pages of that type that
            // follow. Otherwise it goes after the last page of the type, copying from it, or at
            // the end with display number 1 when the type has no pages yet. The result is always
            // true.
            AlbumPageType _pageType = GeneralUtils.GetTemplateSetPageType(tsData, insertAfter);


            firstToMove = -1;
            lastToMove = -1;
            copyFromIndex = -1;

            if (_pageType == pageType)
            {
                // We want to add a page after this page, so the new page is 
                // the same type and we only have to renumber all pages after this page
				//
                copyFromIndex = insertAfter;

                int newDispIndexTmp = GeneralUtils.GetTemplateSetPageDisplayIndex(insertAfter, tsData);
                int newIndexTmp = GeneralUtils.FindLastOfType(tsData, pageType);

                newIndexTmp = GeneralUtils.GetTemplateSetPageDisplayIndex(newIndexTmp, tsData);

                // Example: inserting after the third page of a type whose run ends at list index
                // 9, with insertAfter 5, gives display number 4, list index 6, and pages 6 to 9 to
                // be renumbered.
                newDispIndex = newDispIndexTmp + 1;
                newIndex = insertAfter + 1;

                firstToMove = insertAfter + 1;
                lastToMove = GeneralUtils.FindLastOfType(tsData, pageType);

                return true;
            }
            // We need to determine where in the list to place these pages

            int lastOfType = GeneralUtils.FindLastOfType(tsData, pageType);

            // Pages of the type that exist elsewhere in the list put the new page after the last
            // of them; nothing needs renumbering because it takes the next number.
            if (lastOfType >= 0)
            {
                int lastDispIndex = GeneralUtils.GetTemplateSetPageDisplayIndex(lastOfType, tsData);
                newDispIndex = lastDispIndex + 1;
                newIndex = lastOfType + 1;
                copyFromIndex = lastOfType;
                return true;
            }

            // A type with no pages starts its numbering at 1 and goes at the end of the list.
            newDispIndex = 1;
            copyFromIndex = -1;
            newIndex = tsData.Pages.Count;

            return true;
        }


        public bool LocateNewTSPage(int insertAfter, AlbumPageType pageType, ref string pageName, ref string pageFolder, ref string pagePck,
            ref int newIndex, ref int copyFromIndex, TelbeLia.Objects.TemplateSetData tsData)
        {
            // The folder name of the page type prefixes every page name of that type.
            string pageTypeName = GeneralUtils.PageFolderName(pageType);

            int pageNumber = -1, firstToMove = -1, lastToMove = -1;

            if (!GetNewTSPageIndex(pageType, insertAfter, pageTypeName, ref pageNumber, ref newIndex, ref firstToMove, ref lastToMove, ref copyFromIndex, tsData))
                return false;

            // We need to rename existing pages
            if (lastToMove >= firstToMove && lastToMove >= 0)
            {
                // Folders move up one number from the last to the first, so each rename target is
                // already free.
                for (int index = lastToMove; index >= firstToMove; index--)
                {
                    if (!GeneralUtils.MoveTSPageFolder(index, 1, pageTypeName, tsData, m_commonData))
                        return false;
                }

                firstToMove ++;
                lastToMove ++;
            }

            // The page is named by type and display number, for example "name_4", inside the set's
            // folder.
            pageName = pageTypeName + "_" + pageNumber.ToString();
            pageFolder = m_commonData.ConfigData.TemplateSetFolder + "\\" + tsData.Name;
            pageFolder = pageFolder + @"\" + pageName;
            pagePck = Path.Combine(pageFolder, pageName + CommonData.PCK_EXT);

            return true;
        }


        public bool ResolveTemplateSet(string tsName)
        {
            // Repairs a template set on disk: pages with missing or invalid files are removed and
            // the set is written, then gaps in page numbering are closed and the set is written
            // again. The result is always true.
            FileTemplateSet fts = new FileTemplateSet();
            fts.ReadTemplateSet(m_commonData.ConfigData.TemplateSetFolder, tsName);

            TelbeLia.Objects.TemplateSetData tsData = fts.TemplateSet;

            RemoveAndFixInvalidTSPages(fts);
            fts.WriteTemplateSet(m_commonData.ConfigData.TemplateSetFolder, tsData.Name);

            FixTSPagesHoles(tsData);
            fts.WriteTemplateSet(m_commonData.ConfigData.TemplateSetFolder, tsData.Name);

            return true;
        }

        // Make Sure Attached images exist

        public void ResolveCurrentPage()
        {
            if (m_commonData.DisplayType == DisplayTypes.TemplateSet)
            {
                // In template-set display, reads the current page's .pck and clears references to
                // background, mask and bitmap files that do not exist.
                string pckFile = GeneralUtils.GetPckPath(m_commonData, m_commonData.Page1);
                string pageFolder = GeneralUtils.GetPageFolder(m_commonData, m_commonData.FileTemplateSet.TemplateSet, m_commonData.Page1);

                TelbeLia.Files.TemplateFileSingle tmpl = new TelbeLia.Files.TemplateFileSingle();
                tmpl.ReadTemplate(pckFile);
                MakeSureAttachedFilesExist(tmpl, pageFolder);
            }
        }


        public void RemoveAndFixInvalidTSPages(FileTemplateSet fts)
        {
            // Finds the pages of a set that cannot be used and deletes them, saving each remaining
            // page's template after updating its size, orientation counts and attached files.
            TelbeLia.Objects.TemplateSetData tsData = fts.TemplateSet;

            ArrayList pagesToRemove = new ArrayList();

            int prevIndex = 0;
            AlbumPageType prevType = (AlbumPageType)0;

            for (int i = 0; i < tsData.Pages.Count; i++)
            {
                TelbeLia.Objects.TemplateSetData.Page page = (TelbeLia.Objects.TemplateSetData.Page)tsData.Pages[i];

                string pckFile = GeneralUtils.GetPckPath(tsData, m_commonData, i);
                string pageFolder = GeneralUtils.GetPageFolder(m_commonData, tsData, i);

                // A page without its folder or .pck file is removed.
                if (!Directory.Exists(pageFolder) || !File.Exists(pckFile))
                {
                    //
                    // There is no pck file, remove the page
                    //
                    pagesToRemove.Add(i);
                    continue;
                }

				// Each surviving template is read, its size and slot counts are copied into the
				// set entry, missing attachments are dropped, and it is saved back.
				TelbeLia.Files.TemplateFileSingle templateSingle = new TelbeLia.Files.TemplateFileSingle();
                templateSingle.ReadTemplate(pckFile);
                ResolvePckAttributes(page, templateSingle);
				MakeSureAttachedFilesExist(templateSingle, pageFolder);
                templateSingle.SaveTemplate(pckFile, m_commonData.ConfigData.ClipartFolder);
                //
                // Check the size of a non spread page - it should be the same as teh album size
                //
                if (page.PageType == AlbumPageType.MiddlePage)
                {
                    // A middle page whose size differs from the set size by more than 0.01 in
                    // either dimension is removed.
                    if (Math.Abs(templateSingle.SizeX - fts.TemplateSet.SizeX) > 0.01 ||
                        Math.Abs(templateSingle.SizeY - fts.TemplateSet.SizeY) > 0.01)
                    {
                        pagesToRemove.Add(i);
                        continue;
                    }
                }

                // Page numbers must run 1, 2, 3 within each type; a page that continues its type's
                // run by one is accepted.
                int index = GeneralUtils.ExtractIndexFromPageName(page.PageType, page.Name);

                if (index == prevIndex + 1 && prevType == page.PageType)
                {
                    prevIndex++;
                    continue;
                }

                // A new type starting at 1 begins a new run. A new type starting above 1 is kept
                // without starting a run, and one at 0 or below is removed.
                if (page.PageType != prevType)
                {
                    if (index == 1)
                    {
                        prevType = page.PageType;
                        prevIndex = index;
                        continue;
                    }
                    if (index <= 0)
                    {
                        pagesToRemove.Add(i);
                    }
                    continue;
                }

                // Within the same type a number lower than the run so far is removed; higher
                // numbers are kept, leaving gaps that FixTSPagesHoles handles.
                if (index < prevIndex)
                {
                    pagesToRemove.Add(i);
                    continue;
                }
            }

            // Indexes were added in ascending order, which DeleteTemplateSetPages needs for its
            // reverse walk; the set is not displayed, so PagesData is left alone.
            DeleteTemplateSetPages(fts, pagesToRemove, false);
        }

        /// <summary>
        /// Records one missing page number together with the page type it belongs to.
        /// </summary>
        public struct TypeIndexStruct
        {
            public TypeIndexStruct(int i, AlbumPageType t)
            {
                type = t;
                index = i;
            }
            public int index;
            public AlbumPageType type;
        };

        /// <summary>
        /// Finds missing page numbers within each type's run, for example numbers 3 and 4 when
        /// Middle pages 1, 2 and 5 exist, and then renames pages to fill each recorded number.
        /// </summary>
        public void FixTSPagesHoles(TelbeLia.Objects.TemplateSetData tsData)
        {
            ArrayList holes = new ArrayList();

            int prevIndex = 0;
            AlbumPageType prevType = (AlbumPageType)0;



            for (int i = 0; i < tsData.Pages.Count; i++)
            {
                TelbeLia.Objects.TemplateSetData.Page page = (TelbeLia.Objects.TemplateSetData.Page)tsData.Pages[i];

                string pckFile = GeneralUtils.GetPckPath(tsData, m_commonData, i);
                string pageFolder = GeneralUtils.GetPageFolder(m_commonData, tsData, i);

                // The number is parsed from the page name for its type.
                int index = GeneralUtils.ExtractIndexFromPageName(page.PageType, page.Name);

                if (index == prevIndex + 1 && prevType == page.PageType)
                {
                    prevIndex ++;
                    continue;
                }


                // When the type changes, a run starting at 1 adopts the new type; a run starting
                // higher records holes using the previous type.
                if (page.PageType != prevType)
                {
                    if (index == 1)
                    {
                        prevType = page.PageType;
                    }
                    else if (index > 0)
                    {
                        for (int j = 1; j < index - 1; j++)
                        {
                            TypeIndexStruct pair = new TypeIndexStruct(j, prevType);
                            holes.Add(pair);
                        }
                    }
                }
                else if (index > prevIndex)
                {
                    // Within a type, every number skipped between the previous page and this one
                    // is recorded as a hole.
                    for (int j = prevIndex + 1; j < index; j++)
                    {
                        TypeIndexStruct pair1 = new TypeIndexStruct(j, prevType);
                        holes.Add(pair1);
                    }
                }
                prevIndex = index;

            }

            // Holes are filled in the order they were recorded.
            for (int i = 0; i < holes.Count; i++)
            {
                TypeIndexStruct pair1 = (TypeIndexStruct)holes[i];
                FixHole(pair1, tsData);
            }
        }
        /// <summary>
        /// Fills a hole by renaming the last page of its type to the missing number.
        /// </summary>
        public void FixHole(TypeIndexStruct data, TelbeLia.Objects.TemplateSetData tsData)
        {
            int pageIndex = GeneralUtils.FindLastOfType( tsData, data.type );
            GeneralUtils.RenameTSPage( pageIndex, data.index, tsData, m_commonData );
        }


        /// <summary>
        /// Copies the template's size and its landscape and portrait slot counts into the set's
        /// page entry.
        /// </summary>
        public void ResolvePckAttributes(TelbeLia.Objects.TemplateSetData.Page page, TelbeLia.Files.TemplateFileSingle tmpl)
        {
            page.SizeX = (tmpl.SizeX);
            page.SizeY = (tmpl.SizeY);
            long landscape = 0;
            long portrait = 0;
            GeneralUtils.CountPortraitLandscape(tmpl, ref landscape, ref portrait);
            page.LandscapeCount = landscape;
            page.PortraitCount = portrait;
        }

        /// <summary>
        /// Removes references to files that do not exist. A missing background picture resets the
        /// background to plain white at full opacity, and a missing mask is cleared. A bitmap
        /// element whose file is not in the page folder is removed.
        /// </summary>
        public void MakeSureAttachedFilesExist(TelbeLia.Files.TemplateFileSingle tmpl, string pageFolder)
        {
            string bgPictureFile = (tmpl.BgElement.BgPicture);
            // The background path is checked as stored; a relative path is resolved against the
            // process's current directory.
            if (bgPictureFile != "" && !File.Exists(bgPictureFile))
            {
                (tmpl.BgElement.Type) = TelbeLia.Files.BgFileElement.BgType.BgType_SingleColor;
				(tmpl.BgElement.BgPicture) = "";
				(tmpl.BgElement.Opacity) = 100;
                (tmpl.BgElement.BackColor) = Color.White;
            }

            // Elements are walked backwards so RemoveAt does not shift elements not yet visited.
            for (int i = tmpl.Elements.Count - 1; i >= 0; i--)
            {
                TmplFileElement fileElement = (TmplFileElement)(tmpl.Elements[i]);

                // A mask is kept when it exists in the page folder or in the configured mask
                // folder.
                if (fileElement.Mask != "")
                {
                    string maskFile = Path.Combine(pageFolder, fileElement.Mask);
                    string maskFile1 = Path.Combine(m_commonData.ConfigData.MaskFolder, fileElement.Mask);

                    if (!File.Exists(maskFile) && !File.Exists(maskFile1))
                        fileElement.Mask = "";
                }

                if (fileElement.Type == TmplFileElement.ElTypes.Bitmap)
                {
                    BmpInstance bmpFileElement = (BmpInstance)fileElement;
                    string bmpFile = Path.Combine(pageFolder, bmpFileElement.Path);
                    if (!File.Exists(bmpFile))
                    {
                        tmpl.Elements.RemoveAt(i);
                    }
                }

            }
        }



        /************************************************************/
        //	Create or recreate sample images for the whole project
        /************************************************************/

        public bool CreateAlbumSampleImages(System.Windows.Forms.Form form, bool force, int msgCode)
        {
            // Regenerates page sample images. With force false it returns at once unless some page
            // changed or lacks its sample file; pages without a template are skipped, and the
            // first failure stops the run.
            bool createAlbum = force;
            if (!createAlbum)
            {
                for (int index = 0; index < m_commonData.AlbumData.PagesData.Count; index++)
                {
                    createAlbum = (m_commonData.PagesData[ index ] as PageData).m_sampleFileChanged || 
                        !File.Exists( GeneralUtils.GetSamplePath(m_commonData, index ) );
                    if (createAlbum)
                        break;
                }
            }
            if (!createAlbum)
                return true;

            if (m_commonData.AlbumData.PagesData == null)
                return true;

            bool res = true;

            // One SampleImageData is reused for every page, with only the page-specific fields
            // changed inside the loop.
            SampleImageData data = new SampleImageData();
            
            data.m_commonData = m_commonData.ConfigData;
            data.m_maxImageSize = new System.Drawing.Size(m_commonData.DisplayMaxW, m_commonData.DisplayMaxH);


            data.m_redirectThumbs = true;
            data.m_baseFolder = m_commonData.LocalConfig.BaseFolder;
            data.m_orderNumber = m_commonData.AlbumOrderData.OrderData.Number;
            data.m_albumType = m_commonData.AlbumData.AlbumTypeData;
            data.m_dataBase = m_commonData.DataBase == null ? null : m_commonData.DataBase.Handle;

            ProgressManager progressManager = new ProgressManager();

            progressManager.InitProgressDisplay(form, 0, AlbumData.PagesData.Count, 1, ApplicationTexts.Global.Text(msgCode), !ApplicationTexts.Global.RightToLeft);// "Creating sample image ...");

            for (int index = 0; index < m_commonData.AlbumData.PagesData.Count; index++)
            {
                progressManager.UpdateProgress();

                PageData pageData = m_commonData.PagesData[index] as PageData;

                if (pageData.TemplateFileSingle == null)
                    continue;
                
                // Each page's template is saved to its .pck before the sample is made from it. A
                // copy of the template is used so rendering cannot change the one in memory.
                data.m_pck = GeneralUtils.GetPckPath(m_commonData, index);
                data.m_sampleFileName = GeneralUtils.GetSamplePath(m_commonData, index);
                (data.m_tmpl = new TelbeLia.Files.TemplateFileSingle()).Copy(pageData.TemplateFileSingle);

                // Only forced, changed or sample-less pages are rendered; m_sampleFileChanged is
                // not cleared here.
                if (force || pageData.m_sampleFileChanged ||
                    !File.Exists (data.m_sampleFileName))
                {
                    if (res = data.m_tmpl.SaveTemplate(data.m_pck, m_commonData.ConfigData.ClipartFolder))
                    {
                        res = TelbeLia.Utilities.TemplateMakerUtils.CreateSampleImageFile(data);
                    }
                    if (!res)
                        break;
                }
            }	// for
            
            progressManager.CleanProgressDisplay();	
            return res;
        }


        /// <summary>
        /// Renders sample images for pages whose sample is marked changed, or for all pages when
        /// forced, and clears each page's changed flag after a successful render. A failed render
        /// returns false at once.
        /// </summary>
        public bool CreateSampleImages(bool force)
        {
            ProgressManager progressManager = null;
            if (m_form != null)
            {
                progressManager = new ProgressManager();
                progressManager.InitProgressDisplay(m_form, 0, m_commonData.PagesData.Count, 1, ApplicationTexts.Global.Text(10133), !ApplicationTexts.Global.RightToLeft);// "Creating sample image ...");
            }

            for (int index = 0; index < m_commonData.PagesData.Count; index++)
            {
                if (progressManager != null) progressManager.UpdateProgress();

                PageData pageData = (PageData)m_commonData.PagesData[index];

                if (pageData.m_sampleFileChanged || force)
                {
                    string sampleFileName = GeneralUtils.GetSamplePath(m_commonData, index);
                    string pckFileName = GeneralUtils.GetPckPath(m_commonData, index);

                    SampleImageData data = new SampleImageData();
                    
                    data.m_commonData = m_commonData.ConfigData;
                    data.m_maxImageSize = new System.Drawing.Size(m_commonData.DisplayMaxW, m_commonData.DisplayMaxH);



                    
                    data.m_pck = pckFileName;
                    data.m_tmpl = pageData.TemplateFileSingle;
                    // Thumbnail redirection and the order and album type are set only in album
                    // display; template-set pages are rendered without them.
                    data.m_redirectThumbs = m_commonData.DisplayType == DisplayTypes.Album;
                    data.m_baseFolder = m_commonData.LocalConfig.BaseFolder;

                    data.m_sampleFileName = sampleFileName;
                    if (m_commonData.DisplayType == DisplayTypes.Album)
                    {
                        data.m_orderNumber = m_commonData.AlbumOrderData.OrderData.Number;
                        data.m_albumType = m_commonData.AlbumData.AlbumTypeData;
                    }

                    if (m_commonData.DataBase != null)
                        data.m_dataBase = m_commonData.DataBase.Handle;

                    if (!TelbeLia.Utilities.TemplateMakerUtils.CreateSampleImageFile(data))
                    {
                        return false;
                    }

                    // Clearing the flag means a second call without changes renders nothing.
                    pageData.m_sampleFileChanged = false;
                }
		    }	// for
        
            
            if (progressManager != null)
                progressManager.CleanProgressDisplay();

        	return true;
        }


        /// <summary>
        /// Sets a new description on the given order, updates the database order for lab users,
        /// writes the .aorder file and refreshes the main window text when that order is the one on
        /// display.
        /// </summary>
        public static void UpdateAlbumDescription(CommonData commonData, TelbeLia.Objects.AlbumOrderData albumOrderData, string description)
        {
            albumOrderData.OrderData.Description = description;

            TelbeLia.Files.FileAlbumOrder fileAlbumOrder = new FileAlbumOrder();

            fileAlbumOrder.AlbumOrder = albumOrderData;

            // Lab users write the description to the database, then reread the order file and
            // change only its description, so other unsaved changes in albumOrderData do not reach
            // the file.
            if (commonData.IsLabUser)
            {
                TelbeLia.Database.DBOrder dbOrder = new TelbeLia.Database.DBOrder(commonData.DataBase.Handle);
                dbOrder.UpdateOrder(albumOrderData.OrderData);

                fileAlbumOrder.AlbumOrder = new TelbeLia.Objects.AlbumOrderData();
                fileAlbumOrder.ReadAlbumOrder(commonData.LocalConfig.BaseFolder, albumOrderData.OrderData.Number, commonData.ConfigData.AlbumFolder);
                fileAlbumOrder.AlbumOrder.OrderData.Description = description;
            }

            // Users who are not lab users write the passed order object itself to its file.
            fileAlbumOrder.WriteAlbumOrder(commonData.LocalConfig.BaseFolder);

            // Order numbers are compared case-insensitively to decide whether the displayed album
            // is the one renamed.
            if (commonData.MainForm.CommonData.DisplayType == DisplayTypes.Album
                && commonData.MainForm.CommonData.AlbumOrderData != null 
                && commonData.MainForm.CommonData.AlbumOrderData.OrderData != null
                && System.String.Compare(commonData.MainForm.CommonData.AlbumOrderData.OrderData.Number, albumOrderData.OrderData.Number, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
            {
                commonData.MainForm.CommonData.AlbumOrderData.OrderData.Description = albumOrderData.OrderData.Description;
                commonData.MainForm.DisplayApplicationText();
            }
        }
    }
}
