/*
 * Loads an optional user-side photo-sharing plugin from the application folder and wraps login
 * plus folder and file queries. The constructor creates the plugin, and PhotoShare_Init logs in
 * and records whether that succeeded. The folder queries run only after a successful login, while
 * the file queries need only the plugin. Each failure is reported through GeneralUtils.OnException
 * and turned into false or an empty list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

using AlbumMaker.Utils;

namespace AlbumMaker
{
    public class UserSideSDK
    {
        /// <summary>
        /// Login state shared by the query methods. PhotoShare_Init sets it, and it is reset to
        /// false if login throws.
        /// </summary>
        private bool m_photoShare_init = false;
        protected PhotoShareSDK.PhotoShare_UserSide m_photoShare = null;

        public UserSideSDK()
        {
            String sdkName = Path.Combine(Application.StartupPath, "PhotoShareUserSideSDK.dll");
            if (File.Exists(sdkName))
            {
                try
                {
                    Type photoShareType = null;
                    Assembly wrapperAssembly = Assembly.LoadFile(sdkName);
                    Type[] types = wrapperAssembly.GetExportedTypes();
                    for (int i = 0; i < types.Length; ++i)
                    {
                        // The first exported type whose direct base is PhotoShare_UserSide is
                        // taken; deeper subclasses are not matched.
                        if (types[i].BaseType != null &&
                            types[i].BaseType == typeof(PhotoShareSDK.PhotoShare_UserSide))
                        {
                            photoShareType = types[i];
                            break;
                        }
                    }
                    if (photoShareType != null)
                    {
                        m_photoShare = wrapperAssembly.CreateInstance(photoShareType.FullName) as PhotoShareSDK.PhotoShare_UserSide;
                    }
                }
                catch (Exception ex)
                {
                    GeneralUtils.OnException(ex);
                    m_photoShare = null;
                }
            }
        }

        public bool PhotoShare_Init(ref string userName)
        {
            try
            {
                // Logs in only while not yet logged in. After a success, later calls return true
                // without calling the plugin; after a failure, the next call tries again. userName
                // is passed by reference, so the plugin may update it.
                if (m_photoShare != null && !m_photoShare_init)
                    m_photoShare_init = m_photoShare.PhotoShare_LogIn(ref userName);
            }
            catch (Exception ex)
            {
                GeneralUtils.OnException(ex);
                m_photoShare_init = false;
            }
            return m_photoShare_init;
        }

        public List<PhotoShareSDK.PhotoShare_Folder> PhotoShare_GetFolders()
        {
            List<PhotoShareSDK.PhotoShare_Folder> folders =
                new List<PhotoShareSDK.PhotoShare_Folder>();
            // Without a plugin or a successful login, an empty list is returned instead of null.
            if (m_photoShare != null && m_photoShare_init)
            {
                try
                {
                    folders = m_photoShare.PhotoShare_GetFolders();
                }
                catch (Exception ex)
                {
                    GeneralUtils.OnException(ex);
                }
            }
            return folders;
        }

        public List<PhotoShareSDK.PhotoShare_Folder> PhotoShare_GetFolders(String rootId)
        {
            List<PhotoShareSDK.PhotoShare_Folder> folders =
                new List<PhotoShareSDK.PhotoShare_Folder>();
            if (m_photoShare != null && m_photoShare_init)
            {
                try
                {
                    // The plugin's list is returned as is. The empty list is used only when the
                    // guard fails or the call throws.
                    return m_photoShare.PhotoShare_GetFolders(rootId);
                }
                catch (Exception ex)
                {
                    GeneralUtils.OnException(ex);
                }
            }
            return folders;
        }

        public List<PhotoShareSDK.PhotoShare_Image> PhotoShare_GetFiles()
        {
            List<PhotoShareSDK.PhotoShare_Image> images =
                new List<PhotoShareSDK.PhotoShare_Image>();
            // Only the plugin's presence is checked here, not the login state.
            if (m_photoShare != null)
            {
                try
                {
                    images = m_photoShare.PhotoShare_GetFiles();
                }
                catch (Exception ex)
                {
                    GeneralUtils.OnException(ex);
                }
            }
            return images;
        }

        public List<PhotoShareSDK.PhotoShare_Image> PhotoShare_GetFiles(String folderId)
        {
            List<PhotoShareSDK.PhotoShare_Image> images =
                new List<PhotoShareSDK.PhotoShare_Image>();
            if (m_photoShare != null)
            {
                try
                {
                    // The folder id goes to the plugin as given. An empty list comes back when the
                    // plugin is missing or the call throws.
                    images = m_photoShare.PhotoShare_GetFiles(folderId);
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
