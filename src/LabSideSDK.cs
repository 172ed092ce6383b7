/*
 * Loads an optional photo-sharing plugin assembly from the application folder and forwards file
 * queries to it. The constructor finds and creates the plugin once, and the query methods then
 * call into that instance. Any exception is reported through GeneralUtils.OnException and the
 * result falls back to null or an empty list, so callers keep working when the plugin file is
 * absent or fails.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

using AlbumMaker.Utils;

namespace AlbumMaker
{
    public class LabSideSDK
    {
        /// <summary>
        /// Plugin instance. It stays null when the DLL is missing, has no matching type or fails to
        /// load.
        /// </summary>
        protected PhotoShareSDK.PhotoShare_LabSide m_photoShare = null;

        public LabSideSDK()
        {
            String sdkName = Path.Combine(Application.StartupPath, "PhotoShareLabSideSDK.dll");
            if (File.Exists(sdkName))
            {
                try
                {
                    Type photoShareType = null;
                    Assembly wrapperAssembly = Assembly.LoadFile(sdkName);
                    Type[] types = wrapperAssembly.GetExportedTypes();
                    for (int i = 0; i < types.Length; ++i)
                    {
                        // Only a type whose direct base is PhotoShare_LabSide counts, so a
                        // subclass of such a type is skipped. The first match wins.
                        if (types[i].BaseType != null &&
                            types[i].BaseType == typeof(PhotoShareSDK.PhotoShare_LabSide))
                        {
                            photoShareType = types[i];
                            break;
                        }
                    }
                    if (photoShareType != null)
                    {
                        // CreateInstance by type name uses the type's parameterless constructor.
                        m_photoShare = wrapperAssembly.CreateInstance(photoShareType.FullName) as PhotoShareSDK.PhotoShare_LabSide;
                    }
                }
                catch (Exception ex)
                {
                    GeneralUtils.OnException(ex);
                    m_photoShare = null;
                }
            }
        }

        public PhotoShareSDK.PhotoShare_Image PhotoShare_GetFile(String fileId)
        {
            PhotoShareSDK.PhotoShare_Image image = null;
            if (m_photoShare != null)
            {
                try
                {
                    image = m_photoShare.PhotoShare_GetFile(fileId);
                }
                catch (Exception ex)
                {
                    GeneralUtils.OnException(ex);
                }
            }
            return image;
        }

        public List<PhotoShareSDK.PhotoShare_Image> PhotoShare_GetFiles(String[] fileIds)
        {
            // Returned unchanged when there is no plugin or the call throws.
            List<PhotoShareSDK.PhotoShare_Image> images =
                new List<PhotoShareSDK.PhotoShare_Image>();
            if (m_photoShare != null)
            {
                try
                {
                    images = m_photoShare.PhotoShare_GetFiles(fileIds);
                }
                catch (Exception ex)
                {
                    GeneralUtils.OnException(ex);
                }
            }
            return images;
        }
    }
}
