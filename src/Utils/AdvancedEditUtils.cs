/*
 * Runs the external album-page editor on one template-set page, then brings the stored data up to
 * date with the edited file. Both overloads follow the same order. They call EditAlbumPage on the
 * page's pck file, read that file back into a template, and recount its portrait and landscape
 * slots. They write those counts into the set's page record, save the template set, and finally
 * rebuild the page's sample. The first overload works on the template set held in CommonData and
 * keeps the rendered image on the page's PageData. The second works on a TemplateSetData passed in
 * and writes the sample to a file instead.
 */
using System.IO;
using System.Windows.Forms;
using TelbeLia.Files;
using TelbeLia.Objects;

namespace AlbumMaker.Utils
{
    public class AdvancedEditUtils {
        public AdvancedEditUtils()
        {
        }

        /// <summary>
        /// Returns false only for a negative index. Once the edit has run it returns true, even
        /// when the sample image could not be created.
        /// </summary>
        public static bool EditTemplateSetPage(Form form, CommonData commonData, int index)
        {
            if (index < 0)
            {
                return false;
            }
            form.Refresh();
            string pckFullPath = GeneralUtils.GetPckPath(commonData, index);
            bool binding = commonData.TemplateSetData.FileTemplateSet.TemplateSet.BindingMethod
                           == BindingMethodTypes.BINDING_POST;
            TelbeLia.TemplateRunner.TemplateMaker.EditAlbumPage(pckFullPath,
                                                       Path.Combine(commonData.ResourcesFolder, @"AlbumSample.jpg"),
                                                       commonData.ConfigData.Unit, binding, GeneralUtils.AllowMultipleBackground(commonData));
            // Reuses the template cached in CommonData for this page and reloads it from the
            // edited file, so the cached copy matches what was just saved.
            TemplateFileSingle tmpl = commonData.PageTemplate(index);
            tmpl.ReadTemplate(pckFullPath);
            long portraitCount = 0,
                 landscapeCount = 0;
            TemplateSetData.Page page = commonData.TemplateSetPage(index);
            // Landscape is passed before portrait here; swapping the two references would store
            // the counts in the wrong fields.
            GeneralUtils.CountPortraitLandscape(tmpl, ref landscapeCount, ref portraitCount);
            page.LandscapeCount = landscapeCount;
            page.PortraitCount = portraitCount;
            commonData.FileTemplateSet.WriteTemplateSet(commonData.ConfigData.TemplateSetFolder,
                                                        commonData.FileTemplateSet.TemplateSet.Name);
            PageData pageData = (PageData) commonData.PagesData[index];
            // Marks both the page and its sample as changed, so later code treats this page as
            // needing to be saved and re-rendered.
            pageData.m_changed = true;
            pageData.m_sampleFileChanged = true;
            string pckPath;
            pckPath = GeneralUtils.GetPckPath(commonData, index);
            GeneralUtils.GetSamplePath(commonData, index);
            TelbeLia.Utilities.SampleImageData data = new TelbeLia.Utilities.SampleImageData();
            data.m_commonData = commonData.ConfigData;
            data.m_pck = pckPath;
            data.m_tmpl = tmpl;
            data.m_redirectThumbs = false;
            if (commonData.DataBase != null)
            {
                data.m_dataBase = commonData.DataBase.Handle;
            }

            data.m_maxImageSize = new System.Drawing.Size(commonData.DisplayMaxW, commonData.DisplayMaxH);
            data.m_orderNumber = "10023";
            // The page image is replaced only when rendering succeeds; on failure the previous
            // image stays.
            if (TelbeLia.Utilities.TemplateMakerUtils.CreateAlbumPage(data))
            {
                pageData.m_image = data.m_image;
            }
            return true;
        }

        /// <summary>
        /// Returns false for a negative index, when EditAlbumPage reports failure, or when the
        /// sample file cannot be created. Nothing is reread or saved if the edit fails.
        /// </summary>
        public static bool EditTemplateSetPage(CommonData commonData, TemplateSetData tsData, int index)
        {
            if (index < 0)
            {
                return false;
            }
            string pckFullPath = GeneralUtils.GetPckPath(tsData, commonData, index);
            string sampleFullPath = GeneralUtils.GetSamplePath(tsData, commonData, index);
            bool binding = tsData.BindingMethod == BindingMethodTypes.BINDING_POST;
            if (!
                 TelbeLia.TemplateRunner.TemplateMaker.EditAlbumPage(pckFullPath,
                                                            Path.Combine(commonData.ResourcesFolder, @"AlbumSample.jpg"), binding,
                                                            GeneralUtils.AllowMultipleBackground(commonData),
                                                            commonData.IsLabUser,
                                                            commonData.ConfigData.Unit)) return false;
            // A new template object is built here rather than a cached one, so no CommonData state
            // is updated.
            TemplateFileSingle tmpl = new TemplateFileSingle();
            tmpl.ReadTemplate(pckFullPath);
            long portraitCount = 0,
                landscapeCount = 0;
            // The cast assumes Pages holds Page records and that index is within its bounds.
            TemplateSetData.Page page = (TemplateSetData.Page) tsData.Pages[index];
            GeneralUtils.CountPortraitLandscape(tmpl, ref landscapeCount, ref portraitCount);
            page.LandscapeCount = landscapeCount;
            page.PortraitCount = portraitCount;
            // Wraps the given set in a new FileTemplateSet so it is saved under its own name in
            // the configured template-set folder.
            FileTemplateSet ft = new FileTemplateSet();
            ft.TemplateSet = tsData;
            ft.WriteTemplateSet(commonData.ConfigData.TemplateSetFolder, tsData.Name);
            TelbeLia.Utilities.SampleImageData data = new TelbeLia.Utilities.SampleImageData();
            data.m_commonData = commonData.ConfigData;
            data.m_maxImageSize = new System.Drawing.Size(commonData.DisplayMaxW, commonData.DisplayMaxH);
            data.m_pck = pckFullPath;
            data.m_tmpl = tmpl;
            data.m_redirectThumbs = false;
            data.m_baseFolder = commonData.LocalConfig.BaseFolder;
            data.m_orderNumber = commonData.AlbumOrderData.OrderData.Number;
            if (commonData.DataBase != null)
            {
                data.m_dataBase = commonData.DataBase.Handle;
            }
            // The sample goes to a file, and no image is kept in memory by this overload.
            if (!TelbeLia.Utilities.TemplateMakerUtils.CreateSampleImageFile(data))
            {
                return false;
            }
            return true;
        }
    }
}
