/*
 * Shows a read-only summary of one picture placed in the album. The constructor builds the
 * designer controls, fills every caption from ApplicationTexts by numeric id, then fills the value
 * labels from the PicInstance and the optional AlbumPicFileData. Lengths are shown in centimetres
 * or inches depending on the unit passed in. The instance and file data are only read, never
 * changed.
 */
using System.Windows.Forms;
using TelbeLia.Files;
using TelbeLia.Objects;
using System.Globalization;
using AlbumMaker.Utils;
using TelbeLia.Utilities;

namespace AlbumMaker
{
    public partial class PicElementProperitesDlg : Form
    {
        /// <summary>
        /// The default is replaced in the constructor by the caller's unit, which CmToString then
        /// uses for every length label.
        /// </summary>
        UnitTypes m_unitType = UnitTypes.Centimeters;

        /// <summary>
        /// Win32 class style that gives the window a drop shadow; it is ORed into the base class
        /// style in CreateParams.
        /// </summary>
        private const int CS_DROPSHADOW = 0x20000;

        PicInstance m_picInsantce = null;
        AlbumPicFileData m_picFileData = null;

        /// <summary>
        /// WinForms reads this when the window handle is created, so the shadow style is set before
        /// the window exists.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ClassStyle |= CS_DROPSHADOW;
                return cp;
            }
        }


        /// <summary>
        /// picInstance must be non-null because SetValues reads its members directly; picFileData
        /// may be null, which leaves the two pixel labels empty.
        /// </summary>
        public PicElementProperitesDlg(PicInstance picInstance, AlbumPicFileData picFileData, UnitTypes unitType)
        {
            InitializeComponent();
            m_picInsantce = picInstance;
            m_picFileData = picFileData;
            m_unitType = unitType;
            SetTexts();
            SetValues(m_picInsantce, m_picFileData, m_unitType);
            GeneralUtils.SetRightToLeft(this);
        }

        #region protected functions
        private void SetTexts()
        {
            this.Text = ApplicationTexts.Global.Text(61113); // "Picture Properties";

            lblPicName.Text = ApplicationTexts.Global.Text(61114);// "Name: ";
            lblPicPixelWidth.Text = ApplicationTexts.Global.Text(61115);// "Pixel Width:";
            lblPixelHeight.Text = ApplicationTexts.Global.Text(61116); // "Pixel Height:";

            lblFrame.Text = ApplicationTexts.Global.Text(61117); // "Frame name: ";
            lblEffectName.Text = ApplicationTexts.Global.Text(61118);// "Effect Name: ";
            lblMaskName.Text = ApplicationTexts.Global.Text(61119); // "Mask Name:";
            lblCropName.Text = ApplicationTexts.Global.Text(61120); // "Image trimming:";

            lblLeft.Text = ApplicationTexts.Global.Text(61102); // "Left:";
            lblTop.Text = ApplicationTexts.Global.Text(61109); // "Top:";
            lblWidth.Text = ApplicationTexts.Global.Text(61110); // "Width";
            lblHeight.Text = ApplicationTexts.Global.Text(61111); // "Height:";
            lblRotate.Text = ApplicationTexts.Global.Text(61112); // "Rotation:";
            lblOpacity.Text = ApplicationTexts.Global.Text(61121); // "Opacity:";

            button1.Text = ApplicationTexts.Global.Text(61122); // "OK";
            button2.Text = ApplicationTexts.Global.Text(61123); // "Cancel";
        }

        /// <summary>
        /// Any unit other than Inches falls to the centimetre branch. For example, 2.5 cm gives
        /// "2.50" followed by text 80. Inches use three decimals. string.Format here uses the
        /// current culture's decimal separator.
        /// </summary>
        private string CmToString(double cm, UnitTypes unitType)
        {
            if (unitType == UnitTypes.Inches)
            {
                return string.Format("{0:0.000} {1}",
                   MeasureUnit.CmToInch(cm), ApplicationTexts.Global.Text(81)); //  "inch(es)"
            }
            else
            {
                return string.Format("{0:0.00} {1}",
                   cm, ApplicationTexts.Global.Text(80)); //  "cm(s)"
            }
        }

        private void SetValues(PicInstance picInstance, AlbumPicFileData picFileData, UnitTypes unitType)
        {
            lblPicNameValue.Text = (string.IsNullOrEmpty(picInstance.FileName) == false) ? picInstance.FileName :
                                                                                       ApplicationTexts.Global.Text(61124); //"None";

            // The pixel size comes only from the file data, not from the placed instance.
            lblPicPixelWidthValue.Text = (picFileData != null) ? picFileData.RealWidth.ToString() : string.Empty;
            lblPixelHeightValue.Text = (picFileData != null) ? picFileData.RealHeight.ToString() : string.Empty;


            string frameName = ApplicationTexts.Global.Text(61124); //"None";

            if (string.IsNullOrEmpty(picInstance.FrameName) == false)
            {
                // The comparison ignores case and uses the invariant culture. The built-in border
                // frame name is replaced by localized text 484, while any other frame name is
                // shown as stored.
                if (string.Compare(picInstance.FrameName, FrameData.BORDER_FRAME_NAME, true, CultureInfo.InvariantCulture) == 0)
                {
                    frameName = ApplicationTexts.Global.Text(484); // "White Borders"
                }
                else
                {
                    frameName = picInstance.FrameName;
                }
            }

            lblFrameNameValue.Text = frameName;

            lblEffectNameValue.Text = (string.IsNullOrEmpty(picInstance.Effect) == false) ? picInstance.Effect :
                                                                                            ApplicationTexts.Global.Text(61124); //"None";


            lblMaskNameValue.Text = (string.IsNullOrEmpty(picInstance.Mask) == false) ? picInstance.Mask :
                                                                                        ApplicationTexts.Global.Text(61124); //  "None";

            // Uses the resolved auto-trim setting from AlbumActionsManager rather than a raw field
            // on the instance. It shows text 141 when the result is AutoTrimmingOn and text 140
            // otherwise.
            lblCropValue.Text = ApplicationTexts.Global.Text(AlbumActionsManager.GetRealAutoTrim(picInstance) == AutoTrimTypes.AutoTrimmingOn ? 141 : 140);

            lblLeftValue.Text = CmToString(picInstance.LeftReal, unitType);
            lblTopValue.Text = CmToString(picInstance.TopReal, unitType);
            lblWidthValue.Text = CmToString(picInstance.WidthReal, unitType);
            lblHeightValue.Text = CmToString(picInstance.HeightReal, unitType);
            lblRotateValue.Text = string.Format("{0}°", picInstance.Rotate);
            // The label shows 100 minus the stored value, so a stored Opacity of 30 is displayed
            // as "70%".
            lblOpacityValue.Text = string.Format("{0}%", 100 - picInstance.Opacity);
        }
        #endregion
    }
}
