/*
 * Lets the user pick an album order to load from disk. Choosing a folder in the left tree fills
 * the right list with FTP order subfolders and zip files from that folder. Choosing a row sets the
 * order type and path that the caller reads from Order and OrderPath. BuldOrderView, AddItem and
 * the two Build*OrderView methods fill the list, and ltvOrders_SelectedIndexChanged turns a row
 * back into a type and path. EnableOkButton allows OK only for an existing order the database does
 * not hold yet. _startupPath carries the last order's parent folder into the next showing.
 */
namespace AlbumMaker.Dialogs
{
  using System;

  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using System.Runtime.InteropServices;
  using System.Text;

  using System.IO;
  using TelbeLia.Database;
  using TelbeLia.Utilities;
  using AlbumMaker.Utils;
  using TelbeLia.Controls.FileBrowser;

  /// <summary>
  /// Summary description for LoadOrderDlg.
  /// </summary>
  public class LoadOrderDlg : System.Windows.Forms.Form
  {
    /// <summary>
    /// Type and path of the current choice, returned by Order and OrderPath; _orderRoot is the
    /// folder the list was last built from, compared so that the list is not rebuilt needlessly.
    /// </summary>
    AlbumOrderLoader.OrderType _orderType = AlbumOrderLoader.OrderType.OLDStandard;
    string _orderPath = string.Empty;
    string _orderRoot = string.Empty;
    string _startupPath = string.Empty;
    CommonData _commonData = null;
    /// <summary>
    /// Localized yes and no words for the Loaded column; _yes also fills the Zip column of zip-file
    /// rows.
    /// </summary>
    string _yes = TelbeLia.Utilities.ApplicationTexts.Global.Text(70);
    string _no = TelbeLia.Utilities.ApplicationTexts.Global.Text(71);
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.SplitContainer splitContainer;
    private FolderBrowser extTreeFolders;
    private ListView ltvOrders;
    private ColumnHeader chOrder;
    private ColumnHeader chFormat;
    private ColumnHeader chLoaded;
    private ColumnHeader chSize;
    [System.Runtime.InteropServices.DllImport("shell32.dll", EntryPoint = "SHGetPathFromIDList")]
    static extern bool SHGetPathFromIDList(IntPtr pidl, StringBuilder path);
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Builds the controls only: no dialog texts are applied and no CommonData is stored.
    /// </summary>
    public LoadOrderDlg(bool texts)
    {
      InitializeComponent();
    }

    /// <summary>
    /// The CommonData is needed because its DataBase handle is read when the list is built and when
    /// OK is enabled.
    /// </summary>
    public LoadOrderDlg(CommonData commonData)
    {
      InitializeComponent();
      TelbeLia.Utilities.ApplicationTexts.Global.SetDialogTexts(this);
      _commonData = commonData;
    }

    public AlbumOrderLoader.OrderType Order
    {
      get { return _orderType; }
    }

    public string OrderPath
    {
      get { return _orderPath; }
    }

    private void ClearOrderView()
    {
      ltvOrders.Items.Clear();
    }

    /// <summary>
    /// True when the folder holds at least one zip file at its top level; any error while reading
    /// it gives false.
    /// </summary>
    private bool IsCdOrderFolder(string folder)
    {
      bool result = false;
      try
      {
        result = new System.IO.DirectoryInfo(folder).GetFiles("*.zip", System.IO.SearchOption.TopDirectoryOnly).Length > 0;
      }
      catch
      {
        result = false;
      }
      return result;
    }

    /// <summary>
    /// The FTP test runs first, so a folder that is an FTP order folder and also holds zip files
    /// counts as FTP.
    /// </summary>
    private AlbumOrderLoader.OrderType GetOrderType(string folder)
    {
      AlbumOrderLoader.OrderType type = AlbumOrderLoader.OrderType.OLDStandard;
      if (AlbumOrderLoader.FtpOrderUtil.IsFtpOrderFolder(folder))
      {
        type = AlbumOrderLoader.OrderType.FTP;
      }
      else if (IsCdOrderFolder(folder))
      {
        type = AlbumOrderLoader.OrderType.CD;
      }
      else
      {
        type = AlbumOrderLoader.OrderType.OLDStandard;
      }
      return type;
    }

    public string StartupPath
    {
      get { return _startupPath; }
      set { _startupPath = value; }
    }

    /// <summary>
    /// Adds the length of every file under dirInfo, subfolders included, into size. The recursive
    /// calls share this accumulator, so their return values are not needed. An unreadable folder
    /// throws out of the whole walk.
    /// </summary>
    private long GetFolderSize(DirectoryInfo dirInfo, ref long size)
    {
      //returns the size in bytes.
      FileSystemInfo[] fsInfos = dirInfo.GetFileSystemInfos();
      for (int index = 0; index < fsInfos.Length; index++)
      {
        if (fsInfos[index] is FileInfo)
        {
          size += ((FileInfo)(fsInfos[index])).Length;
        }
        else if (fsInfos[index] is DirectoryInfo)
        {
          GetFolderSize((DirectoryInfo)(fsInfos[index]), ref size);
        }
      }
      return size;
    }

    private long GetFolderSize(DirectoryInfo dirInfo)
    {
      long size = 0;
      GetFolderSize(dirInfo, ref size);
      return size;
    }

    /// <summary>
    /// A size above zero is shown in megabytes, bytes divided by 1,048,576 with up to three
    /// decimals, so 3,145,728 bytes gives 3; zero shows ---. Loaded orders are drawn in gray. The
    /// tag holds the DirectoryInfo or FileInfo by which ltvOrders_SelectedIndexChanged tells FTP
    /// rows from zip rows.
    /// </summary>
    private void AddItem(string orderId, string orderFormat, bool loaded, long orderSize, object tag)
    {
      ListViewItem item = ltvOrders.Items.Add(new ListViewItem(new string[] { orderId, orderFormat, loaded ? _yes : _no, orderSize > 0 ? string.Format("{0:### ### ##0.### (MB)}", orderSize/(1024.0f*1024.0f)) : "---" }));
      item.Tag = tag;
      item.ForeColor = Color.FromName((loaded ? System.Drawing.KnownColor.GrayText : System.Drawing.KnownColor.WindowText).ToString());
    }

    /// <summary>
    /// Lists each FTP order subfolder under its own name as order id, marked loaded when the
    /// database returns an id above zero for that name.
    /// </summary>
    private void BuildFtpOrderView(string folder)
    {
      DBOrder dbOrder = new DBOrder(_commonData.DataBase.Handle); 
      DirectoryInfo[] folders = new DirectoryInfo(folder).GetDirectories();
      for (int index = 0; index < folders.Length; index++)
      {
        if (AlbumOrderLoader.FtpOrderUtil.IsFtpOrderFolder(folders[index].FullName))
        {
          AddItem(folders[index].Name, string.Empty, (0 < dbOrder.ReadOrderID(folders[index].Name)) , GetFolderSize(folders[index]), folders[index]);
        }
      }
    }

    private void BuildCDOrderView(string folder)
    {
      DBOrder dbOrder = new DBOrder(_commonData.DataBase.Handle);
      // Zip files are not listed when the folder is itself an FTP order folder.
      if (!AlbumOrderLoader.FtpOrderUtil.IsFtpOrderFolder(folder))
      {
        FileInfo[] files = new DirectoryInfo(folder).GetFiles("*.zip");
        for (int index = 0; index < files.Length; index++)
        {
          // The order id is the file name without extension, cut at the first
          // UpdateManagerAgent.FTP_SEPARATOR_B; a name without that separator is used whole.
          string orderId = Path.GetFileNameWithoutExtension(files[index].Name).Split(UpdateManagerAgent.FTP_SEPARATOR_B)[0];
          AddItem(orderId, _yes, (0 < dbOrder.ReadOrderID(orderId)), files[index].Length, files[index]);
        }
      }
    }

    /// <summary>
    /// Selects the row whose tag path matches folder, ignoring case, and deselects the others;
    /// nothing changes unless folder is an FTP order folder. Each change of Selected goes through
    /// the list's SelectedIndexChanged handler.
    /// </summary>
    private void SelectOrder(string folder)
    {
      if (AlbumOrderLoader.FtpOrderUtil.IsFtpOrderFolder(folder))
      {
        foreach (ListViewItem item in this.ltvOrders.Items)
        {
          if (item.Tag is FileSystemInfo)
          {
            item.Selected = string.Compare(folder, ((FileSystemInfo)(item.Tag)).FullName, true, System.Globalization.CultureInfo.InvariantCulture) == 0;
          }
          else
          {
            item.Selected = false;
          }
        }
      }
    }

    /// <summary>
    /// An FTP order folder makes its parent the list root, and the list is rebuilt only when that
    /// parent differs from the last root. Stepping from Orders\A to Orders\B therefore keeps the
    /// list and only moves the selection. Any other folder, including a zip folder, becomes the
    /// root itself, always rebuilds the list and clears the path until a row is picked.
    /// </summary>
    private void BuldOrderView(string folder)
    {
      bool buildView = false;
      if ((buildView = (AlbumOrderLoader.OrderType.FTP == GetOrderType(folder))))
      {
        _orderType = AlbumOrderLoader.OrderType.FTP;
        _orderPath = folder;
        //If ordeRoot has changed then build the new order view
        if ((buildView = (string.Compare(_orderRoot, Path.GetDirectoryName(folder), true, System.Globalization.CultureInfo.InvariantCulture) != 0)))
        {
          _orderRoot = Path.GetDirectoryName(folder);
        }
      }
      else
      {
        _orderType = AlbumOrderLoader.OrderType.OLDStandard;
        _orderPath = string.Empty;
        _orderRoot = folder;
        buildView = true;
      }

      if (buildView)
      {
        ClearOrderView();
        BuildFtpOrderView(_orderRoot);
        BuildCDOrderView(_orderRoot);
      }
      SelectOrder(_orderPath);
    }

    /// <summary>
    /// An empty or missing path, or any error while building the list, leaves the list empty; the
    /// OK state is refreshed in every case.
    /// </summary>
    private void extTreeFolders_ExpTreeNodeSelected(object sender, SelectedFolderChangedEventArgs e)
    {
      string orderPath = string.Empty;
      try
      {
        if (e != null && !(string.IsNullOrEmpty(e.Path)))
        {
          orderPath = e.Path;
        }
        if ((!string.IsNullOrEmpty(orderPath)) && Directory.Exists(orderPath))
        {
          BuldOrderView(orderPath);
          EnableOkButton();
        }
        else
        {
          ClearOrderView();
        }
      }
      catch (Exception)
      {
        ClearOrderView();
      }
      EnableOkButton();
    }

    /// <summary>
    /// OK stays off when no order is chosen. For an FTP folder or an existing .zip file, OK is on
    /// only when the database returns no id above zero for the order id.
    /// </summary>
    private bool EnableOkButton()
    {
      string orderId;
      switch (_orderType)
      {
        case AlbumOrderLoader.OrderType.OLDStandard:
          btnOK.Enabled = false;
          break;

        case  AlbumOrderLoader.OrderType.FTP :
          if ((btnOK.Enabled = AlbumOrderLoader.FtpOrderUtil.IsFtpOrderFolder(_orderPath)))
          {
            orderId = Path.GetFileName(_orderPath);
            btnOK.Enabled = (new DBOrder(_commonData.DataBase.Handle).ReadOrderID(orderId)) <= 0;
          }
          break;

        case AlbumOrderLoader.OrderType.CD:
          if ((btnOK.Enabled = File.Exists(_orderPath) && _orderPath.EndsWith(".zip", true, System.Globalization.CultureInfo.InvariantCulture)))
          {
            orderId = Path.GetFileNameWithoutExtension(_orderPath).Split(UpdateManagerAgent.FTP_SEPARATOR_B)[0];
            btnOK.Enabled = (new DBOrder(_commonData.DataBase.Handle).ReadOrderID(orderId)) <= 0;
          }
          break;
      }
      return btnOK.Enabled;
    }

    /// <summary>
    /// A folder tag means an FTP order and a file tag means a zip order. No row, several rows or an
    /// error leave type OLDStandard with an empty path. The finally block always stores the result
    /// and refreshes OK.
    /// </summary>
    private void ltvOrders_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      string selectedOrderPath = string.Empty;
      AlbumOrderLoader.OrderType selectedOrderType = AlbumOrderLoader.OrderType.OLDStandard;
      try
      {
        if (ltvOrders.SelectedItems.Count == 1)
        {
          if (ltvOrders.SelectedItems[0].Tag is DirectoryInfo)
          {
            selectedOrderPath = ((DirectoryInfo)(ltvOrders.SelectedItems[0].Tag)).FullName;
            selectedOrderType = AlbumOrderLoader.OrderType.FTP;
          }
          else if (ltvOrders.SelectedItems[0].Tag is FileInfo)
          {
            selectedOrderPath = ((FileInfo)(ltvOrders.SelectedItems[0].Tag)).FullName;
            selectedOrderType = AlbumOrderLoader.OrderType.CD;
          }
        }
      }
      catch (Exception exc)
      {
        GeneralUtils.OnException(exc);
        selectedOrderPath = string.Empty;
        selectedOrderType = AlbumOrderLoader.OrderType.OLDStandard;
      }
      finally
      {
        _orderType = selectedOrderType;
        if (!(string.IsNullOrEmpty(_orderPath = selectedOrderPath)))
        {
          // Only a non-empty choice moves _startupPath, to the chosen order's parent folder.
          _startupPath = Path.GetDirectoryName(_orderPath);
        }
        EnableOkButton();
      }
    }

    /// <summary>
    /// Opens the tree at the last order's folder; any failure, such as an empty or vanished path,
    /// is ignored.
    /// </summary>
    private void LoadOrderDlg_Load(object sender, System.EventArgs e)
    {
      try
      {
        extTreeFolders.SelectPath(_startupPath, true);
      }
      catch (Exception)
      {
      } 
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.splitContainer = new System.Windows.Forms.SplitContainer();
      this.extTreeFolders = new TelbeLia.Controls.FileBrowser.FolderBrowser();
      this.ltvOrders = new System.Windows.Forms.ListView();
      this.chOrder = new System.Windows.Forms.ColumnHeader();
      this.chFormat = new System.Windows.Forms.ColumnHeader();
      this.chLoaded = new System.Windows.Forms.ColumnHeader();
      this.chSize = new System.Windows.Forms.ColumnHeader();
      this.splitContainer.Panel1.SuspendLayout();
      this.splitContainer.Panel2.SuspendLayout();
      this.splitContainer.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnOK
      // 
      this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Location = new System.Drawing.Point(644, 428);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 0;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(725, 428);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 1;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // splitContainer
      // 
      this.splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.splitContainer.Location = new System.Drawing.Point(6, 6);
      this.splitContainer.Name = "splitContainer";
      // 
      // splitContainer.Panel1
      // 
      this.splitContainer.Panel1.Controls.Add(this.extTreeFolders);
      // 
      // splitContainer.Panel2
      // 
      this.splitContainer.Panel2.Controls.Add(this.ltvOrders);
      this.splitContainer.Size = new System.Drawing.Size(794, 411);
      this.splitContainer.SplitterDistance = 316;
      this.splitContainer.TabIndex = 2;
      // 
      // extTreeFolders
      // 
      this.extTreeFolders.AllowDrop = true;
      this.extTreeFolders.Cursor = System.Windows.Forms.Cursors.Default;
      this.extTreeFolders.Dock = System.Windows.Forms.DockStyle.Fill;
      this.extTreeFolders.Location = new System.Drawing.Point(0, 0);
      this.extTreeFolders.Name = "extTreeFolders";
      this.extTreeFolders.Size = new System.Drawing.Size(316, 411);
      this.extTreeFolders.TabIndex = 13;
      this.extTreeFolders.SelectedFolderChanged += new SelectedFolderChangedEventHandler(this.extTreeFolders_ExpTreeNodeSelected);
      // 
      // ltvOrders
      // 
      this.ltvOrders.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chOrder,
            this.chFormat,
            this.chLoaded,
            this.chSize});
      this.ltvOrders.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ltvOrders.FullRowSelect = true;
      this.ltvOrders.Location = new System.Drawing.Point(0, 0);
      this.ltvOrders.Name = "ltvOrders";
      this.ltvOrders.Size = new System.Drawing.Size(474, 411);
      this.ltvOrders.TabIndex = 0;
      this.ltvOrders.UseCompatibleStateImageBehavior = false;
      this.ltvOrders.View = System.Windows.Forms.View.Details;
      this.ltvOrders.SelectedIndexChanged += new System.EventHandler(this.ltvOrders_SelectedIndexChanged);
      // 
      // chOrder
      // 
      this.chOrder.Text = "Order";
      this.chOrder.Width = 200;
      // 
      // chFormat
      // 
      this.chFormat.Text = "Zip ";
      // 
      // chLoaded
      // 
      this.chLoaded.Text = "Loaded";
      // 
      // chSize
      // 
      this.chSize.Text = "Size";
      this.chSize.Width = 130;
      // 
      // LoadOrderDlg
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(806, 461);
      this.Controls.Add(this.splitContainer);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Name = "LoadOrderDlg";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Load order";
      this.Load += new System.EventHandler(this.LoadOrderDlg_Load);
      this.splitContainer.Panel1.ResumeLayout(false);
      this.splitContainer.Panel2.ResumeLayout(false);
      this.splitContainer.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
