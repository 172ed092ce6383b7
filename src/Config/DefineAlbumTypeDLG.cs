/*
 * A partial Windows Forms dialog for defining or editing an album type. It declares the tab pages,
 * buttons and input controls for pages, covers, hot folders and templates, along with cut-mark and
 * text settings and the pens and brushes used for preview drawing. The editing constructor builds
 * the controls, applies localized texts and keeps the caller's album object together with a
 * separate copy of it. It then works out whether the album is in use, selects the first tab and
 * makes three pens dashed. The CreateParams override mirrors the window for right-to-left
 * languages, and Dispose releases the designer container.
 */
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Media;
using System.Windows.Forms;

using TelbeLia.Utilities;
using TelbeLia.Objects;
using AlbumMaker.Utils;
using AlbumMaker.Controls;

namespace AlbumMaker.Config
{
  public partial class DefineAlbumTypeDLG : System.Windows.Forms.Form
  {
    /// <summary>
    /// These are Win32 extended window style bits that CreateParams ORs into ExStyle. LAYOUTRTL
    /// moves the window's horizontal origin to the right edge, so the layout is mirrored.
    /// NOINHERITLAYOUT stops child windows from inheriting that mirroring.
    /// </summary>
    private const int WS_EX_LAYOUTRTL = 0x400000;
    private const int WS_EX_NOINHERITLAYOUT = 0x100000;

    private System.Windows.Forms.Button btnFinish;

    private Controls.MirroredTabControl tabControl1;
    private Controls.MirroredTabPage tabPage1;
    private Controls.MirroredTabPage tabPage2;
    private Controls.MirroredTabPage tabPage3;
    private Controls.MirroredTabPage tabPage4;
    private System.Windows.Forms.Button btnBack;
    private System.Windows.Forms.Button btnNext;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.Label label19;
    private AlbumMaker.Controls.MirroredGroupBox editingModeGroup;
    private System.Windows.Forms.PictureBox editingModePicture;

    private System.Windows.Forms.Button btnDeleteExternalCover;
    private System.Windows.Forms.Button btnAddExternalCover;
    private System.Windows.Forms.ListView externalCoverList;
    /// <summary>
    /// Starts as true and is overwritten by the editing constructor. The forTexts constructor
    /// leaves it at true.
    /// </summary>
    private bool m_newAlbum = true;

    private System.Windows.Forms.CheckBox CutToHalfYN;
    private System.Windows.Forms.Button btnSelectPagePrintSize;
    private System.Windows.Forms.TextBox printPageSize;
    private System.Windows.Forms.Button btnTextSettings;
    private System.Windows.Forms.Button btnCutMarksSettings;
    private System.Windows.Forms.ComboBox selectTemplateFrom;
    private System.Windows.Forms.CheckBox OnlyProportionalTemplatesYN;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    private CommonData m_commonData;
    /// <summary>
    /// Computed once, at the end of the editing constructor's data setup. It is not recalculated
    /// afterwards.
    /// </summary>
    private bool m_albumIsUsed = false;

    /// <summary>
    /// Holds the caller's own object, not a copy. It stays null when the constructor receives null.
    /// </summary>
    private TelbeLia.Objects.AlbumTypeData m_albumData;
    /// <summary>
    /// A separate instance filled through Copy from the incoming album data, kept beside
    /// m_albumData. It is null whenever m_albumData is null.
    /// </summary>
    private TelbeLia.Objects.AlbumTypeData m_originalAlbumData;
    private TelbeLia.Objects.TemplateSetData m_templatesetData;

    // params of transfered album
    ArrayList m_orders;

    // Cut marks settings
    private double m_leftMargin;
    private double m_rightMargin;
    private double m_topMargin;
    private double m_bottomMargin;
    private bool m_fullBleed;

    /// <summary>
    /// Per-corner visibility flags, followed by a dimension value and a position value for each of
    /// the four sides. None of them is assigned in the constructors.
    /// </summary>
    private bool m_showTopLeft;
    private bool m_showTopRight;
    private bool m_showBottomLeft;
    private bool m_showBottomRight;
    private double m_leftDim;
    private double m_rightDim;
    private double m_topDim;
    private double m_bottomDim;
    private double m_leftPos;
    private double m_rightPos;
    private double m_topPos;
    private double m_bottomPos;
    private double m_fullBleedSize;

    private bool m_marginPrint;
    private bool m_coverMarginPrint;
    private bool m_coverMode;
    // Text settings
    private TelbeLia.Objects.AnchorTypes m_locType;
    private double m_loc;
    private bool m_printFree;
    private TelbeLia.Objects.TextAlignTypes m_alignType;

    /// <summary>
    /// All five pens are one pixel wide. The constructor switches the two black guide-line pens and
    /// m_dashedLineVerticalBlue to dashes. The two red cut-mark pens stay solid.
    /// </summary>
    private Pen m_drawLineHorizontal = new Pen(Color.Black, 1);
    private Pen m_drawLineVertical = new Pen(Color.Black, 1);
    private Pen m_drawCutMarksVertical = new Pen(Color.Red, 1);
    private Pen m_drawCutMarksHorizontal = new Pen(Color.Red, 1);
    private Pen m_dashedLineVerticalBlue = new Pen(Color.Black, 1);
    private System.Windows.Forms.ColumnHeader columnHeader3;
    private System.Windows.Forms.ImageList externalCoverImageList;
    private System.Windows.Forms.Button btnMarginsSettings;
    /// <summary>
    /// The RGB components 179, 203 and 229 give a pale blue fill. The other three brushes use named
    /// system colors.
    /// </summary>
    private SolidBrush m_blueBrush = new SolidBrush(Color.FromArgb(179, 203, 229));
    private SolidBrush m_whiteBrush = new SolidBrush(Color.White);
    private SolidBrush m_textBrush = new SolidBrush(Color.Black);
    private SolidBrush m_grayBrush = new SolidBrush(Color.LightGray);
    private Pen m_grayPen = new Pen(Color.Gray, 1);
    /// <summary>
    /// Draws strings top-to-bottom instead of left-to-right, for labels that run along a vertical
    /// edge.
    /// </summary>
    private StringFormat m_vertString = new StringFormat(StringFormatFlags.DirectionVertical);
    /// <summary>
    /// Both text holders start empty, and the five print flags below all start true. Neither
    /// constructor changes them.
    /// </summary>
    private string m_textOutput = "";
    private Font m_font = new Font("Arial", 8.5F);
    private bool m_printCust = true;
    private bool m_printOrder = true;
    private bool m_printDate = true;
    private bool m_printBarcode = true;
    private bool m_printPage = true;
    private string m_freeText = "";
    private System.Windows.Forms.RadioButton doublePageWithBack;
    private System.Windows.Forms.RadioButton singlePageWithBack;
    private System.Windows.Forms.RadioButton singlePageWithoutBack;
    private System.Windows.Forms.RadioButton doublePageWithoutBack;
    private System.Windows.Forms.Label label17;
    private System.Windows.Forms.Label label20;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.PictureBox dynamicSpinePic;
    private System.Windows.Forms.TextBox coverSizeHeight;
    private System.Windows.Forms.TextBox coverSizeWidth;
    private System.Windows.Forms.Button btnSelectCover;
    private System.Windows.Forms.TextBox printCover;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.RadioButton NonPrintableCoverYN;
    private System.Windows.Forms.RadioButton dynamicSpineYN;
    private System.Windows.Forms.TextBox editPageSizeW;
    private System.Windows.Forms.TextBox editPageSizeH;
    private System.Windows.Forms.ComboBox productTypeCtl;
    private System.Windows.Forms.Label label26;
    private System.Windows.Forms.ComboBox backGroundFolderCtl;
    private Controls.MirroredGroupBox groupBox2;
    private Controls.MirroredGroupBox groupBox3;
    private Controls.MirroredGroupBox groupBox4;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private Controls.MirroredGroupBox groupBox1;
    private Controls.MirroredGroupBox grpPrintableCover;
    private System.Windows.Forms.TextBox albumNameCtl;
    private System.Windows.Forms.TextBox albumDescCtl;
    private System.Windows.Forms.CheckBox rightLeftCtl;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.TextBox minNumPagesCtl;
    private System.Windows.Forms.TextBox maxNumPagesCtl;

    private System.Windows.Forms.TextBox pagesPerSheetCtl;
    private System.Windows.Forms.TextBox hotFolderCtl;

    private System.Windows.Forms.TextBox hotFolderCoverCtl;
    private System.Windows.Forms.TextBox hotFolderbackCoverCtl;
    private System.Windows.Forms.Button selectHotFolderCoverBtn;
    private System.Windows.Forms.Button selectHotFolderBackCoverBtn;
    private System.Windows.Forms.Button selectHotFolderBtn;
    private System.Windows.Forms.PictureBox albumImageCtl;
    private System.Windows.Forms.PictureBox previewStretchPic;
    private System.Windows.Forms.RadioButton placePictureInTheMiddleYNCtl;
    private System.Windows.Forms.RadioButton keepProportionsSameYNCtl;
    private System.Windows.Forms.RadioButton strechYNCtl;
    private System.Windows.Forms.RadioButton newTemplateYNCtl;
    private System.Windows.Forms.RadioButton createTemplateFromYNCtl;
    private System.Windows.Forms.CheckBox separateBackCoverPdfCtl;
    private System.Windows.Forms.Label backCoverHotFolderLabelCtl;
    private Controls.MirroredGroupBox templateStretchGrp;
    private System.Windows.Forms.RadioButton spiralCoverYN;
    private System.Windows.Forms.Button coverSafeAreaBtn;
    private System.Windows.Forms.CheckBox coverCutToHalfCtl;
    private System.Windows.Forms.Button coverMarginTextBtn;
    private System.Windows.Forms.Button coverMarginBtn;
    private System.Windows.Forms.PictureBox doubleCoverPreviewCtl;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.PictureBox rightCoverPreviewCtl;
    private System.Windows.Forms.PictureBox leftCoverPreviewCtl;

    private System.Windows.Forms.Button innerSafeAreaBtn;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.Button btnEditFinishing;
    private System.Windows.Forms.ComboBox categoryCtl;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Button btnCoverMark;
    private System.Windows.Forms.CheckBox chkSaddleStitchSeparateCover;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.PictureBox previewLeftCtl;
    private System.Windows.Forms.PictureBox previewCtl;
    private System.Windows.Forms.PictureBox previewRightCtl;
    private RadioButton radioButton1;
    private PictureBox pictureBox1;
    private Label label10;
    private TextBox textBox1;
    private Label label16;
    private TextBox textBox2;
    private CheckBox checkBox1;
    private CheckBox checkBox2;

    #region Constructors

    /// <summary>
    /// Use when editing an existing album.
    /// </summary>
    public DefineAlbumTypeDLG(CommonData commonData, TelbeLia.Objects.AlbumTypeData albumData, bool newAlbum, ArrayList orders)
    {
      // Must run first, because every following line touches controls that it creates.
      InitializeComponent();
      ApplicationTexts.Global.SetDialogTexts(this);
      // Called after the dialog texts are applied, once for each of the six group boxes.
      groupBox1.InheritAll();
      groupBox2.InheritAll();
      groupBox3.InheritAll();
      groupBox4.InheritAll();
      grpPrintableCover.InheritAll();
      editingModeGroup.InheritAll();

      // The three hot-folder path boxes are forced left-to-right. This keeps file paths readable
      // even when the rest of the dialog is right-to-left.
      hotFolderbackCoverCtl.RightToLeft = RightToLeft.No;
      hotFolderCtl.RightToLeft = RightToLeft.No;
      hotFolderCoverCtl.RightToLeft = RightToLeft.No;

      m_commonData = commonData;
      m_newAlbum = newAlbum;
      // With a null argument, both album fields stay null and only the common data, the new-album
      // flag and the orders are stored.
      if (null != albumData)
      {
        m_albumData = albumData;
        m_originalAlbumData = new TelbeLia.Objects.AlbumTypeData();
        m_originalAlbumData.Copy(albumData);
      }
      m_orders = orders;
      // Runs only after m_albumData, m_originalAlbumData and m_orders have been stored, so those
      // fields are already set when it executes.
      m_albumIsUsed = AlbumIsUsed();

      // preselect first tab
      tabControl1.SelectedIndex = 0;

      // Makes the guide-line pens dashed. The cut-mark pens are left solid, so the two kinds of
      // line look different in the previews.
      m_drawLineHorizontal.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
      m_drawLineVertical.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
      m_dashedLineVerticalBlue.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
    }

    #endregion Constructors

    /// <summary>
    /// Only creates the controls. No texts are applied, no data is stored, no tab is preselected
    /// and every pen stays solid. The bool argument is not read.
    /// </summary>
    public DefineAlbumTypeDLG(bool forTexts)
    {
      InitializeComponent();
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Windows Forms reads this property when it creates the window handle. Changing the result
    /// therefore affects only handles created afterwards.
    /// </summary>
    protected override CreateParams CreateParams
    {
      get
      {
        CreateParams cp = base.CreateParams;
        // The checks short-circuit left to right. The designer never gets the mirrored styles, and
        // Global is tested for null before its RightToLeft is read. If Global is null, the window
        // is left unmirrored.
        if ((!this.DesignMode) && (ApplicationTexts.Global != null) && ApplicationTexts.Global.RightToLeft)
        {
          // Both bits are added together. The form itself is mirrored, while its children do not
          // inherit the mirrored layout from it.
          cp.ExStyle |= (WS_EX_LAYOUTRTL | WS_EX_NOINHERITLAYOUT);
        }
        return cp;
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // disposing is true when called through Dispose(), so the designer's component container is
      // released. When false, only the base cleanup runs.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #endregion Windows Form Designer generated code
  }
}
