/*
 * Holds the album maker's application-wide state and loads it once, at construction, in one of two
 * modes. In lab-user mode it checks the Hasp key and reads configuration from the database and
 * shared ini files. In client mode it reads LabConfig.ini, AlbumMaker.ini and User.ini from the
 * startup folder. Initialize runs its steps as a chain in which each step runs only while ok is
 * still true, so the first failure shows a message box and skips the rest; the result is exposed
 * through Initialized. Afterwards, properties expose the config, prices, lab, SDK objects and the
 * open album or template set, and DisplayType decides which of these the page and file properties
 * use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using Microsoft.Win32;

using TelbeLia.Controls;
using TelbeLia.Utilities;
using TelbeLia.Database;
using TelbeLia.Objects;
using TelbeLia.Files;
using TelbeLia.HaspUtil;
using AlbumMaker.IniTools;

using MPAlbumSDK;

namespace AlbumMaker.Utils
{
	public class CommonData
	{
		/// <summary>
		/// File names used by other parts of the program. They are public static and not readonly,
		/// so they can be reassigned at run time.
		/// </summary>
		public static string			DEFAULT_ALBUM_IMAGE_NAME = "DefaultAlbum.jpg";
		public static string			DEFAULT_ALBUM_ORDER_SAMPLE_IMAGE = "AlbumOrderSample.jpg";
		public static string			DEFAULT_COLOR_IMAGE_NAME = "DefaultColor.jpg";
		public static string			USER_INI_FILE_NAME = "User.ini";
		public static string			PCK_EXT = ".pck";

		public static string			HELP_FILE_NEW_ALBUM = "new_album_help.htm";
		public static string			HELP_FILE_EDIT_ALBUM = "edit_album_help.htm";
		public static string			HELP_FILE_FINISH_ALBUM = "finish_album_help.htm";
		public static string			HELP_FILE_INITIAL_ALBUM_DESIGN = "album_initial_design_help.htm";
		public static string			HELP_FILE_INITIAL = "album_initial_help.htm";
		public static string			HELP_FILE_ALBUM_TYPE = "album_type_help.htm";
		
		/// <summary>
		/// Null until a caller sets MainForm. The progress display in CreateLowResBackgrounds uses
		/// it as its owner.
		/// </summary>
		protected MainForm												m_mainForm = null;
		protected ArrayList												m_physAlbumList = new ArrayList();
		/// <summary>
		/// Lazily filled by the OutputSets getter. Setting it to null makes the next get read it
		/// again.
		/// </summary>
		protected ArrayList												m_outputsets = null;
		/// <summary>
		/// Lazily filled by OutputsetPapers and never reset, because that property has no setter.
		/// </summary>
		protected Hashtable												m_outputsetPapers = null;
		protected PhotoLabData											m_photoLab = new PhotoLabData();
		/// <summary>
		/// In client mode Initialize replaces this with null after a successful load, so DataBase
		/// returns null there.
		/// </summary>
		protected DBDatabase											m_dataBase = new DBDatabase();
		protected HaspCntl												m_hasp = new HaspCntl();
		protected LocalCommonData										m_localCommonData = new LocalCommonData();
		protected CommonConfigData										m_config = new CommonConfigData();
		protected bool													m_labUser = false;
		protected bool													m_allowCustomization = false;
		protected bool													m_clientServer = false;
		protected AlbumCommonData										m_albumData = null;
		protected TemplateSetCommonData									m_templateSetData = null;
		protected bool													m_orderInProcess = false;
		protected bool													m_stopOrderProcess = false;
		protected string												m_skin = string.Empty;
		/// <summary>
		/// Set only in lab mode, to the configured background folder before
		/// m_config.BackgroundFolder is redirected to its low-res subfolder.
		/// </summary>
		protected string												m_bgHiresFolder = "";
		protected int													m_zoom = -1;
		protected int													m_displayMaxW = -1;
		protected int													m_displayMaxH = -1;
		/// <summary>
		/// Index into PagesData used by PageData1, PageTemplate1 and TemplateSetPage1. It is -1
		/// until set, so those members need it assigned first.
		/// </summary>
		public int														m_page1 = -1;
		public int														m_page2 = -1;
		protected AlbumMakerEndCustomerData								m_customerData = new AlbumMakerEndCustomerData();
		protected string												m_lastImagesPath = "";
		protected string												m_orderInProcessNumber = "";
		protected TelbeLia.Files.PricesFile								m_prices = null;
		protected LabCommunication										m_ftpConnection = new LabCommunication();
		protected SDKWrapper											m_sdkWrapper = new SDKWrapper();
		protected UserSideSDK											m_userSDK = null;
		protected LabSideSDK											m_labSDK = null;
		protected OrderSDK												m_orderSDK = null;
		protected EncrypDecryptSDK										m_encrypDecryptSDK = null;
		protected PaintUtils											m_paintUtils = null;
		protected AlbumMaker.IniTools.FontManager						m_fontManager;
		protected string												m_resourcesFolder = string.Empty;
		private bool m_initialized = false;


		/// <summary>
		/// CommonData constructor.
		/// </summary>
		/// <param name="isLabUser">Determines in which mode the Application was open</param>
		public CommonData (bool isLabUser)
		{
            // Initialize reports failure by return value and message boxes rather than exceptions,
            // so a failed load still yields an object; callers must check Initialized.
            m_initialized = Initialize(isLabUser);
		}

		/// <summary>
		/// Returns true if the machine reports an Internet connection. If it does not, it asks
		/// Windows once to attempt a connection and, when that call returns 0 (success), checks the
		/// state again.
		/// </summary>
		protected static bool TryToConnectToInternet()
		{
			bool	retVal = false;
			int		outFlags = 0;
			if (!(retVal = Win32Api.InternetGetConnectedState (ref outFlags, 0)))
			{
				if (Win32Api.InternetAttemptConnect(0) == 0)
				{
					retVal = Win32Api.InternetGetConnectedState(ref outFlags, 0);
				}
			}
			return retVal;
		}

		/// <summary>
		/// Loads all shared state for the given mode and returns false at the first failed step.
		/// Every later block is guarded by ok, so the order of the blocks matters: config must be
		/// read before folders are made absolute, folders before language and skins, and the
		/// resources folder before the UI file paths.
		/// </summary>
		private bool Initialize (bool isLabUser)
		{
			bool	ok = true;
			m_labUser = isLabUser;

			// The key is validated only when m_hasp.Initialize succeeds. If Initialize returns
			// false, this block is skipped and ok stays true.
			if (ok && m_labUser)
			{
				if (m_hasp.Initialize())
				{
					string errorMsg = string.Empty;
					if (ok = m_hasp.Check())
					{
						if (!(ok = (m_hasp.HasModule(ProgramModule.AlbumMaker))))
						{
							errorMsg = "Your Hasp is not valid.\r\nYour license does not support Album Maker.";
						}
					}
					else
					{
						errorMsg = "Your Hasp is not valid.\r\nCheck your Hasp expiration date.";
					}
					if (!ok && !string.IsNullOrEmpty(errorMsg))
					{
						MessageBox.Show (errorMsg, Path.GetFileName(Application.ExecutablePath), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			if (ok && !m_labUser)
			{
				// The client's end-customer contact data comes from User.ini next to the
				// executable. GetPrice later uses its Number.
				ContactDetailsFile.ReadContactData (Path.Combine(Application.StartupPath, CommonData.USER_INI_FILE_NAME), m_customerData, true);
			}
			if (ok)
			{
				if (m_labUser)
				{
					// Lab mode reads the global config and the photo lab record from the database.
					// The photo lab record is read only when the config read succeeded, and each
					// failure has its own message.
					if (ok = m_dataBase.Open())
					{
						if (!(ok = new DBCommonConfig(m_dataBase.Handle).ReadConfig (m_config = new CommonConfigData())))
						{
							MessageBox.Show ("\n\nError reading the global configuration.\n\n", Path.GetFileName(Application.ExecutablePath), MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						if (ok)
						{
							if (!(ok = new DBContact(m_dataBase.Handle).ReadPhotoLab (m_photoLab = new PhotoLabData())))
							{
								MessageBox.Show ("\n\nError reading the photo lab data.\n\n", Path.GetFileName(Application.ExecutablePath), MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
						}
					}
					else
					{
						MessageBox.Show ("\n\nError connecting to the database.\n\n", Path.GetFileName(Application.ExecutablePath), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				else
				{
					// Client mode starts from the default common config and overlays
					// LabConfig.ini, then treats the startup folder as the common folder.
					string	labConfigFile = Path.Combine(Application.StartupPath, "LabConfig.ini");
					if (!(ok = ConfigurationBuilder.ReadLabConfigProfile (labConfigFile, m_photoLab = new PhotoLabData(), m_config = CommonConfigData.GetDefCommonConfig(), null, null)))
					{
						MessageBox.Show("\n\nError reading the lab configuration:\n\"" + labConfigFile + "\"\n", Path.GetFileName(Application.ExecutablePath), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					if (ok)
					{
						m_config.CommonFolder = Application.StartupPath;
					}
				}
				if (ok)
				{
					// Config folders may be stored relative to the startup folder; from here on
					// every m_config folder path is absolute.
					m_config.RelativeToAbsoluteFolders (Application.StartupPath);
				}
			}
			if (ok)
			{
				if (m_labUser)
				{
					m_localCommonData.BaseFolder = m_config.AlbumBaseFolder;
					string					baseCommonConfigFileName = Path.Combine(m_config.CommonConfigFolder, "AlbumMakerCommonConfig.ini");
					// The shared AlbumMakerCommonConfig.ini is loaded, its values are pushed into
					// static settings of other classes (FTP separators, order-ID numbering), and
					// then it is saved back to the same file.
					AlbumMakerCommonConfig.LoadConfig(baseCommonConfigFileName);
					m_localCommonData.PhotoshareWorkflow = AlbumMakerCommonConfig.PhotoshareWorkflow;
					m_localCommonData.MaxImgSize = AlbumMakerCommonConfig.MaxThumbnailSide;
					UpdateManagerAgent.FTP_SEPARATOR_A = AlbumMakerCommonConfig.FtpSeparatorA;
					UpdateManagerAgent.FTP_SEPARATOR_B = AlbumMakerCommonConfig.FtpSeparatorB;
					
					OrderIdManager.OrderIdBaseNum = AlbumMakerCommonConfig.OrderIdBaseNum;
					OrderIdManager.OrderIdCharLength = AlbumMakerCommonConfig.OrderIdCharLength;
					OrderIdManager.OrderIdDateBaseNum = AlbumMakerCommonConfig.OrderIdDateBaseNum;
					OrderIdManager.OrderIdDateCharLength = AlbumMakerCommonConfig.OrderIdDateCharLength;
					AlbumMakerCommonConfig.SaveConfig (Path.Combine(m_config.CommonConfigFolder, "AlbumMakerCommonConfig.ini"));
					// In lab mode the sharing option follows the Hasp Sharing module; in client
					// mode it comes from IndexList instead.
					m_localCommonData.AllowFacebook = m_hasp.HasModule (ProgramModule.Sharing);
					if (ok)
					{
						// The language folder falls back to the Lang folder under the startup path
						// when it is unset or missing. Only if that folder is also missing does
						// loading fail.
						if (string.IsNullOrEmpty(m_config.LangFolder) || !Directory.Exists(m_config.LangFolder))
						{
							m_config.LangFolder = Path.Combine(Application.StartupPath, "Lang");
						}
						if (!(ok = Directory.Exists(m_config.LangFolder)))
						{
							MessageBox.Show("\n\n\"Lang\" folder\"" + m_config.LangFolder + "\"is not exists.\n\"",
								Path.GetFileName(Application.ExecutablePath), MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						if (ok)
						{
							// Language fallback chain: the locally saved language, then the config
							// language, then "English", then the first subfolder found. For
							// example, if the saved value is empty and the config says French but
							// no French folder exists, the result is English if that folder
							// exists.
							if (string.IsNullOrEmpty(AlbumMakerLocalConfig.Lang) ||
								 !Directory.Exists(Path.Combine(m_config.LangFolder, AlbumMakerLocalConfig.Lang)))
							{
								AlbumMakerLocalConfig.Lang = m_config.Lang;
							}
							if (!Directory.Exists(Path.Combine(m_config.LangFolder, AlbumMakerLocalConfig.Lang)))
							{
								AlbumMakerLocalConfig.Lang = "English";
							}
							if (!Directory.Exists(Path.Combine(m_config.LangFolder, AlbumMakerLocalConfig.Lang)))
							{
								// GetDirectories returns full paths, so Lang may hold a full path
								// here. Path.Combine with a rooted second argument returns that
								// argument, so the later Exists checks still resolve it. An empty
								// Lang folder fails the load.
								string[] languages = Directory.GetDirectories(m_config.LangFolder);
								if (ok = (languages.Length > 0))
								{
									AlbumMakerLocalConfig.Lang = languages[ 0 ];
								}
								else
								{
									MessageBox.Show("\n\nError reading the \"" + AlbumMakerLocalConfig.Lang + "\" language\n\"", Path.GetFileName(Application.ExecutablePath), MessageBoxButtons.OK, MessageBoxIcon.Error);
								}
							}
						}
					}

					SkinConfig		skinConfig = null;
					if (ok)
					{
						// Skins are required in lab mode. A missing or unset skins folder stops
						// the load.
						if (!(ok = !string.IsNullOrEmpty(m_config.SkinsFolder) && Directory.Exists(m_config.SkinsFolder)))
						{
							MessageBox.Show("\n\n\"Skins\" folder\"" + m_config.SkinsFolder + "\"is not exists.\n\"",
								Path.GetFileName(Application.ExecutablePath), MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						if (ok)
						{
							try
							{
								string[]	skinFolders = Directory.GetDirectories(m_config.SkinsFolder);
								if (ok = (skinFolders.Length > 0))
								{
									List<SkinConfig>	skinConfigList = new List<SkinConfig>();
									// Each skin subfolder with a loadable Config.dat is collected,
									// and the scan stops at the first one whose DefaultName
									// matches the saved skin, ignoring case. For example, with
									// folders A, B and C and a saved skin "b" matching B, the loop
									// ends at B and C is never loaded.
									for (int i = 0; i < skinFolders.Length; i++)
									{
										string			configFile = Path.Combine(skinFolders[i], "Config.dat");
										if (File.Exists(configFile))
										{
											SkinConfig	skinConf = new SkinConfig();
											if (skinConf.Load(configFile))
											{
												skinConfigList.Add(skinConf);
												if (string.Compare(skinConf.DefaultName, AlbumMakerLocalConfig.Skin, true, CultureInfo.InvariantCulture) == 0)
												{
													skinConfig = skinConf;
													break;
												}
											}
										}
									}
									// When the saved skin was not found, the first loadable skin
									// is used and written back as the saved skin. Folders without
									// a loadable Config.dat count as if absent.
									if (ok = (skinConfigList.Count > 0))
									{
										if (skinConfig == null)
										{
											skinConfig = skinConfigList[0];
										}
										AlbumMakerLocalConfig.Skin = skinConfig.DefaultName;
									}
									else
									{
										MessageBox.Show("\n\n\nError reading the \"Skins\" folder\"" + m_config.SkinsFolder + "\"is not exists.\n\"",
											Path.GetFileName(Application.ExecutablePath), MessageBoxButtons.OK, MessageBoxIcon.Error);
									}
								}
								else
								{
									MessageBox.Show("\n\n\nError reading the \"Skins\" folder\"" + m_config.SkinsFolder + "\"is not exists.\n\"",
										Path.GetFileName(Application.ExecutablePath), MessageBoxButtons.OK, MessageBoxIcon.Error);
								}
							}
							catch(Exception exc)
							{
								// An exception here shows a message and sets ok to false. This
								// path is reached only after GetDirectories or a skin load throws.
								ok = false;
								MessageBox.Show("\n\n" + exc.Message + "\"\n",
									Path.GetFileName(Application.ExecutablePath), MessageBoxButtons.OK, MessageBoxIcon.Error);
							}

						}
					}
					if (ok)
					{
						// skinConfig is non-null here, because ok can only be true after the skin
						// block assigned it.
						m_resourcesFolder = skinConfig.ResourcesFolder;
					}
				}
				else	// Client CommonConfig
				{
					string			localConfigFile = Path.Combine(Application.StartupPath, "AlbumMaker.ini");
					// Client mode reads its local settings, including BaseFolder, Lang and the FTP
					// pay folders, from AlbumMaker.ini. Its resources live in the startup folder.
					if (!(ok = m_localCommonData.Init(localConfigFile)))
					{
						MessageBox.Show("\n\nError reading the lockal configuration:\n\"" + localConfigFile + "\"\n", Path.GetFileName(Application.ExecutablePath), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					if (ok)
					{
						m_resourcesFolder = Application.StartupPath;
						m_localCommonData.AllowFacebook = IndexList.GetIndex(12);
					}
				}
				if (ok)
				{
					// In both modes BaseFolder is made absolute against the startup folder. The
					// client also copies it into the config's AlbumBaseFolder, so both places hold
					// the same value.
					m_localCommonData.BaseFolder = CommonConfigData.RelativeToAbsoluteFolder (m_localCommonData.BaseFolder, Application.StartupPath);
					if (!m_labUser)
					{
						m_config.AlbumBaseFolder = m_localCommonData.BaseFolder;
					}
				}
			}
			if (ok)
			{
				// Both paths depend on m_resourcesFolder, which is the skin's resources folder for
				// lab users and the startup folder for clients.
				AlbumMakerRuntimeEnvironment.CustomUIFileName = Path.Combine(m_resourcesFolder, "UIConfig.dat");
			}
			if (ok)
			{
				TemplateMakerUtils.SAMPLE_MAKER_FILE_NAME = Path.Combine(m_resourcesFolder, "AlbumSample.jpg");
			}
			// Created whether or not the load succeeded, so PaintUtils is non-null even on a
			// failed Initialize.
			m_paintUtils = new PaintUtils ();
			if (ok)
			{
				m_config.FtpPayDir = m_localCommonData.FtpPayDir;
				m_config.FtpPayResultDir = m_localCommonData.FtpPayResultDir;
				if (m_labUser)
				{
					// The configured background folder is kept as the high-res source, and the
					// config from now on points at its low-res subfolder. Any code that reads
					// ConfigData.BackgroundFolder afterwards gets the low-res copies, and
					// CreateFolders creates that subfolder.
					m_bgHiresFolder = m_config.BackgroundFolder;
					m_config.BackgroundFolder = Path.Combine(m_config.BackgroundFolder, CommonConfigData.BG_LOWRES_FOLDER);
				}
				else
				{
					// Client mode has no database, and its language comes from AlbumMaker.ini
					// rather than from the config read earlier.
					m_dataBase = null;
					m_config.Lang = m_localCommonData.Lang;
				}

				m_fontManager = new FontManager (m_config.CommonFolder);
				if (m_labUser)
				{
					MailContentUtil.DefaultContentPath = Path.Combine(m_config.CommonFolder, "MailSettings");
				}
			}
			if (ok)
			{
				// Runs only after every folder path in m_config has been made absolute and, for
				// lab users, redirected.
				CreateFolders();
			}
			if (ok)
			{
				// The result of reading prices is not added to ok, so a missing Prices.dat does
				// not fail initialization.
				ReadPrices();
			}
			return ok;
		}

		/// <summary>
		/// Save the new lab config profile in the proper ini file
		/// </summary>
		/// <returns>true on success / false on error</returns>
		public bool SaveLabConfigProfile (PhotoLabData photoLab)
		{
			// The held m_photoLab instance is updated with Copy rather than replaced, so
			// references already obtained from PhotoLab stay the same object. Passing m_photoLab
			// itself skips the copy.
			if (!object.ReferenceEquals (photoLab, m_photoLab))
			{
				m_photoLab.Copy (photoLab);
			}
			string		labConfigFile = Path.Combine(Application.StartupPath, "LabConfig.ini");
			return ConfigurationBuilder.UpdateLabConfigProfile (labConfigFile, m_photoLab);
		}

		public bool SaveLabConfigProfile ()
		{
			return SaveLabConfigProfile (m_photoLab);
		}

		/// <summary>
		/// Creates each configured working folder that does not exist. Any exception is swallowed,
		/// so a failure on one folder also skips every folder after it in this list.
		/// </summary>
		protected void CreateFolders()
		{
			try
			{
				if (!Directory.Exists(m_config.FrameFolder))
				{
					Directory.CreateDirectory(m_config.FrameFolder);
				}
				if (!Directory.Exists(m_config.MaskFolder))
				{
					Directory.CreateDirectory(m_config.MaskFolder);
				}
				if (!Directory.Exists(m_config.EffectFolder))
				{
					Directory.CreateDirectory(m_config.EffectFolder);
				}
				if (!Directory.Exists(m_config.TemplateSetFolder))
				{
					Directory.CreateDirectory(m_config.TemplateSetFolder);
				}
				if (!Directory.Exists(m_config.ResourceFolder))
				{
					Directory.CreateDirectory(m_config.ResourceFolder);
				}
				if (!Directory.Exists(m_config.BackgroundFolder))
				{
					Directory.CreateDirectory(m_config.BackgroundFolder);
				}
				if (!Directory.Exists(m_config.ClipartFolder))
				{
					Directory.CreateDirectory(m_config.ClipartFolder);
				}
				if (!Directory.Exists(m_config.TempFolder))
				{
					Directory.CreateDirectory(m_config.TempFolder);
				}
				if (!Directory.Exists(m_config.VersionsFolder))
				{
					Directory.CreateDirectory(m_config.VersionsFolder);
				}
			}
			catch
			{
			}
		}


		public string BackgroundHiresFolder
		{
			get
			{
				return m_bgHiresFolder;
			}
		}
		/// <summary>
		/// Rebuilds the low-res background mirror for lab users in four passes. It first removes
		/// stale low-res files group by group, then removes low-res folders whose high-res
		/// counterpart is gone, then generates missing low-res files for the root and each
		/// first-level subfolder, and finally removes first-level low-res folders with no high-res
		/// folder. Any exception outside the inner catches shows its message and stops the
		/// remaining passes.
		/// </summary>
		public void CreateLowResBackgrounds (bool showProgress)
		{
            if (!m_labUser)
            {
                return;
            }
            try
            {
                string bgLowresFolder = m_config.BackgroundFolder;
                Dictionary<string, List<string>> bgArrangedFiles = GeneralUtils.ArrangeFiles(m_bgHiresFolder, true, "LowRes");
                Dictionary<string, List<string>> bgLowresArrangedFiles = GeneralUtils.ArrangeFiles(bgLowresFolder, true, string.Empty);
                // A low-res group is deleted when its key has no high-res group, when it holds
                // more than one file, when its count differs from the high-res group, or when the
                // high-res file's write or creation time is later than the low-res file's. A
                // file-time error also causes deletion; generation later recreates any deleted
                // file.
                foreach (KeyValuePair<string, List<string>> kvp in bgLowresArrangedFiles)
                {
                    bool delete = false;

                    // delete residual lowres backgrounds
                    if (!bgArrangedFiles.ContainsKey(kvp.Key))
                    {
                        delete = true;
                    }
                    if (!delete)
                    {
                        if (kvp.Value.Count > 1)
                        {
                            delete = true;
                        }
                        if (kvp.Value.Count != bgArrangedFiles[kvp.Key].Count)
                        {
                            delete = true;
                        }
                        if (!delete)
                        {
                            for (int i = 0; i < kvp.Value.Count; i++)
                            {
                                try
                                {
                                    DateTime creationLowres = File.GetLastWriteTime(kvp.Value[0]);
                                    DateTime modifiedLowres = File.GetCreationTime(kvp.Value[0]);
                                    DateTime creationHires = File.GetLastWriteTime(bgArrangedFiles[kvp.Key][0]);
                                    DateTime modifiedHires = File.GetCreationTime(bgArrangedFiles[kvp.Key][0]);
                                    if (modifiedHires > modifiedLowres)
                                    {
                                        delete = true;
                                    }
                                    if (creationHires > creationLowres)
                                    {
                                        delete = true;
                                    }
                                }
                                catch (Exception)
                                {
                                    delete = true;
                                }
                            }
                        }
                    }
                    if (delete)
                    {
                        for (int i = 0; i < kvp.Value.Count; i++)
                        {
                            try
                            {
                                File.Delete(kvp.Value[i]);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }

                string[] bgLowresSubFolders = new string[0];
                try
                {
                    // Lists every nested low-res folder, not only first-level ones. A listing
                    // failure leaves the array empty and skips this cleanup.
                    bgLowresSubFolders = Directory.GetDirectories (bgLowresFolder, "*.*", SearchOption.AllDirectories);
                }
                catch (Exception)
                {
                }
                for (int i = 0; i < bgLowresSubFolders.Length; i++)
                {
                    // Maps a low-res folder back to its high-res path by stripping the low-res
                    // root. For example, with root D:\Bg\Low and subfolder D:\Bg\Low\Kids\Sea,
                    // relativePath is \Kids\Sea and the check looks for D:\Bg\Kids\Sea.
                    string relativePath = bgLowresSubFolders[i].Replace (bgLowresFolder, string.Empty);
                    if (!Directory.Exists(m_bgHiresFolder.TrimEnd (new char[] { '\\' }) + "\\" + relativePath.Trim (new char[] { '\\' })))
                    {
                        try
                        {
                            Directory.Delete(bgLowresSubFolders[i], true);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                CreateLowResBackgrounds (m_bgHiresFolder, bgLowresFolder, showProgress);
                string[] subFolders = Directory.GetDirectories(m_bgHiresFolder);
                for (int i = 0; i < subFolders.Length; i++)
                {
                    // The low-res folder sits inside the high-res folder (see Initialize), so it
                    // is skipped to avoid generating low-res copies of the low-res files
                    // themselves.
                    if (string.Compare(Path.GetFileName(subFolders[i]), CommonConfigData.BG_LOWRES_FOLDER, true, CultureInfo.InvariantCulture) == 0)
                    {
                        continue;
                    }
                    CreateLowResBackgrounds (subFolders[i], bgLowresFolder + "\\" + Path.GetFileName(subFolders[i]), showProgress);
                }
                string[] bgLowResSubFolders = Directory.GetDirectories (bgLowresFolder);
                for (int i = 0; i < bgLowResSubFolders.Length; i++)
                {
                    string bgLowresFolderName = Path.GetFileName(bgLowResSubFolders[i]);
                    string bgHiresSubFolder = m_bgHiresFolder + "\\" + bgLowresFolderName;
                    if (!Directory.Exists(bgHiresSubFolder))
                    {
                        FileSupport.DeleteDirectory(bgLowResSubFolders[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show (ex.Message);
            }
		}

		/// <summary>
		/// Makes bgLowresFolder a flat low-res copy of the images directly in bgFolder. It deletes
		/// destination files that are not images or have no same-named source, then creates missing
		/// ones. Existing destination files are never regenerated here; staleness is handled by the
		/// public overload. Each of the three stages reports its own exception, and the first two
		/// return early when they fail.
		/// </summary>
		protected void CreateLowResBackgrounds (string bgFolder, string bgLowresFolder, bool showProgress)
		{
			try
			{
				if (!Directory.Exists(bgLowresFolder))
				{
					Directory.CreateDirectory(bgLowresFolder);
				}
			}
			catch (Exception ex)
			{
				GeneralUtils.OnException (ex);
				return;
			}
			string[] files;
			try
			{
				files = Directory.GetFiles(bgLowresFolder);
				for (int i = 0; i < files.Length; i++)
				{
					if (!GeneralUtils.IsImageFile(files[i]) ||
						!File.Exists(Path.Combine(bgFolder, Path.GetFileName(files[i]))))
					{
						File.Delete(files[i]);
					}
				}
			}
			catch (Exception ex)
			{
				GeneralUtils.OnException (ex);
				return;
			}
			ProgressManager		pm = null;
			try
			{
				files = Directory.GetFiles(bgFolder);
				// The progress range counts every file in the folder, including skipped
				// non-images, so each loop iteration advances it by one.
				if (showProgress)
				{
					pm = new ProgressManager ();
					pm.InitProgressDisplay (m_mainForm, 0, files.Length, 1, ApplicationTexts.Global.Text(11073), !ApplicationTexts.Global.RightToLeft);
				}
				for (int i = 0; i < files.Length; i++)
				{
					if (showProgress)
					{
						pm.UpdateProgress();
					}
					if (!GeneralUtils.IsImageFile(files[i]))
					{
						continue;
					}
					string		destFile = Path.Combine(bgLowresFolder, Path.GetFileName(files[i]));
					if (File.Exists(destFile))
					{
						continue;
					}
					// The longest side is limited by the configured MaxImgSize, and the fixed
					// value 95 is passed as the last argument.
					ImageManipulation.CreateLowResFile (
						files[i], destFile, m_localCommonData.MaxImgSize, 95);
				}
			}
			catch (Exception ex)
			{
				GeneralUtils.OnException (ex);
			}
			finally
			{
				// The finally block clears the progress display even when generation throws
				// partway.
				if (showProgress && pm != null)
				{
					pm.CleanProgressDisplay();
				}
			}
		}

		/// <summary>
		/// Compares names case-insensitively against the open album's or template set's file list.
		/// It needs one of them loaded, because Files is null when DisplayType is None.
		/// </summary>
		public bool IsFileInPicturesFolder (string imageFileName)
		{
			for (int i = 0; i < Files.Count; i++)
			{
				AlbumPicFileData	pData = (AlbumPicFileData)Files[i];
				if (string.Compare(pData.Name, imageFileName, true, CultureInfo.InvariantCulture) == 0)
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Copies the given file over the mode's Prices.dat and rereads it into m_prices. A path
		/// named Prices.dat (any case) that exists returns true without copying or rereading. An
		/// empty or missing path returns false, and a copy or read exception also returns false.
		/// </summary>
		public bool LoadPriceUpdate (string priceFile)
		{
			bool		newRead = false;
			if ((newRead = (!string.IsNullOrEmpty(priceFile)) && File.Exists(priceFile)) &&
				string.Compare(Path.GetFileName(priceFile), "Prices.dat", true, CultureInfo.InvariantCulture) != 0)
			{
                try
                {
                    // Lab users keep prices in the common data folder; clients keep them next to
                    // the executable. ReadPrices uses the same rule.
                    string		pricesFile = Path.Combine(m_labUser ? m_config.CommonDataFolder : Application.StartupPath, "Prices.dat");
                    File.Copy(priceFile, pricesFile, true);
                    newRead = (m_prices = new TelbeLia.Files.PricesFile()).ReadPrices(pricesFile);
                }
                catch
                {
                    newRead = false;
                }
			}
			return newRead;
		}

		public bool ReadPrices()
		{
			// Always replaces m_prices with a new PricesFile, even when reading fails.
			return (m_prices = new TelbeLia.Files.PricesFile()).ReadPrices (Path.Combine(m_labUser ? m_config.CommonDataFolder : Application.StartupPath, "Prices.dat"));
		}

		/// <summary>
		/// Builds the folder of page index: for a template set it is
		/// TemplateSetFolder\setName\pageName, and for an album it is
		/// BaseFolder\orderNumber\pageName. With nothing open it returns an empty string.
		/// </summary>
		public string GetPageFolder (int index)
		{
			if (DisplayType == DisplayTypes.TemplateSet)
			{
				TemplateSetData.Page		page = (TemplateSetData.Page)FileTemplateSet.TemplateSet.Pages[index];
				return (ConfigData.TemplateSetFolder + "\\" + FileTemplateSet.TemplateSet.Name + "\\" + page.Name);
			}
			else if (DisplayType == DisplayTypes.Album)
			{
				AlbumOrderData.AlbumPage	albumPage = (AlbumOrderData.AlbumPage)AlbumOrderData.Pages[index];
				return (LocalConfig.BaseFolder + "\\" + AlbumOrderData.OrderData.Number + "\\" + albumPage.Name);
			}
			return ("");
		}

		public void SaveLocalConfig()
		{
			m_localCommonData.WriteToFile();
		}

		public void ShowHelp (string helpFileName)
		{
			string		helpFile = GetHelpFileFullPath (helpFileName);
			// Opens the help page with the shell's default handler. The last argument, 1, is the
			// normal show-window mode.
			Win32Api.Shell.ShellExecute(
				new IntPtr(0), "open", helpFile, null, null, 1);
		}
		public string GetHelpFileFullPath (string helpFileName)
		{
			// Uses the config's Lang, not the Lang property, so in lab mode the help comes from
			// the config language even if AlbumMakerLocalConfig.Lang differs.
			return (Path.Combine(Path.Combine(m_config.LangFolder, m_config.Lang), helpFileName));
		}

		/// <summary>
		/// Looks up the price for this album type and the current customer number, and returns an
		/// empty string when none exists. For example, with basic price 30 for 20 pages and an
		/// added price of 2 for 2 pages, it returns the formatted 30, a text, 20, a text, then a
		/// comma and the formatted 2, a text, 2, a text.
		/// </summary>
		public string GetPrice (AlbumTypeData physData)
		{
			AlbumPriceData		albumPriceData = OrderPriceData.GetAlbumPriceData (m_prices, physData.Name, CustomerData.Number);
			if (albumPriceData == null)
			{
				return ("");
			}
			string		price1 = "";
			price1 += GetPriceWithCurrency(albumPriceData.BasicPrice);
			int			basicPageCount = albumPriceData.BasicPageCount;
			int			addPageCount = albumPriceData.AddPageCount;
			string		price2;
			price1 += (" " + ApplicationTexts.Global.Text(10532) + " " + basicPageCount + " " + ApplicationTexts.Global.Text(419));
			price2 = "";
			price2 += GetPriceWithCurrency(albumPriceData.AddPrice);
			price2 += (" " + ApplicationTexts.Global.Text(10533) + " " + addPageCount + " " + ApplicationTexts.Global.Text(419));
			return (price1 + ", " + price2);
		}

		public string GetPriceWithCurrency (double price)
		{
			return (CultureSupport.GetPriceWithCurrency (price, m_config.Currency));
		}

		/// <summary>
		/// Return true if the albume is either Album or TemplateSet and RTL.
		/// Otherwize return false.
		/// </summary>
		public bool IsAlbumRightToLeft()
		{
			bool		isRTL = false;
			// An open album takes the flag from its album type. An open template set uses its own
			// flag.
			if (DisplayType == DisplayTypes.Album && AlbumData.AlbumTypeData.RightToLeft)
			{
				isRTL = true;
			}
			if (DisplayType == DisplayTypes.TemplateSet && TemplateSetData.RightToLeft)
			{
				isRTL = true;
			}
			return isRTL;
		}
		#region public properties
		public string Skin
		{
			get
			{
				// Skins exist only in lab mode. Clients read an empty string, and setting the skin
				// in client mode does nothing.
				if (m_labUser)
				{
					return AlbumMakerLocalConfig.Skin;
				}
				return string.Empty;
			}
			set
			{
				if (m_labUser)
				{
					AlbumMakerLocalConfig.Skin = value;
				}
			}
		}
		public string Lang
		{
			get
			{
				if (m_labUser)
				{
					return AlbumMakerLocalConfig.Lang;
				}
				else
				{
					return m_localCommonData.Lang;
				}
			}
			set
			{
				if (m_labUser)
				{
					AlbumMakerLocalConfig.Lang = value;
				}
				else
				{
					// In client mode a language change is written to AlbumMaker.ini immediately.
					// In lab mode it only updates the static local config.
					m_localCommonData.Lang = value;
					m_localCommonData.WriteToFile();
				}
			}
		}
		public PaintUtils PaintUtils
		{
			get
			{
				return m_paintUtils;
			}
		}
		public ArrayList Fonts
		{
			get
			{
				return m_fontManager.Fonts;
			}
		}
		public MainForm MainForm
		{
			get
			{
				return m_mainForm;
			}
			set
			{
				m_mainForm = value;
			}
		}

		public bool OrderInProcess
		{
			get
			{
				return m_orderInProcess;
			}
			set
			{
				m_orderInProcess = value;
			}
		}
		public bool StopOrderProcess
		{
			get
			{
				return m_stopOrderProcess;
			}
			set
			{
				m_stopOrderProcess = value;
			}
		}
		public string OrderInProcessNumber
		{
			get
			{
				return m_orderInProcessNumber;
			}
			set
			{
				m_orderInProcessNumber = value;
			}
		}
		public PricesFile Prices
		{
			get
			{
				return m_prices;
			}
			set
			{
				m_prices = value;
			}
		}
		public ArrayList OutputSets
		{
			get
			{
				// Built once and cached. Clients get an empty list; lab users read all output sets
				// from the database on first access.
				if (m_outputsets == null)
				{
					m_outputsets = new ArrayList();
					if (IsLabUser)
					{
						new DBOutputSet (m_dataBase.Handle).ReadOutputSets (m_outputsets);
					}
				}
				return m_outputsets;
			}
			set
			{
				m_outputsets = value;
			}
		}
		public Hashtable OutputsetPapers
		{
			get
			{
				// Maps each output set's CmDisplay to its list of papers, read on first access for
				// lab users only. Hashtable.Add throws ArgumentException if two output sets share
				// the same CmDisplay.
				if (m_outputsetPapers == null)
				{
					m_outputsetPapers = new Hashtable();
					if (IsLabUser)
					{
						DBOutputSet		dbOutputSet = new DBOutputSet (m_dataBase.Handle);
						for (int i = 0; i < OutputSets.Count; i++)
						{
							OutputSetData	outputsetData = (OutputSetData)OutputSets[i];
							ArrayList		papers = new ArrayList();
							dbOutputSet.ReadOutputSetPapers (outputsetData.ID, papers);
							m_outputsetPapers.Add (outputsetData.CmDisplay, papers);
						}
					}
				}
				return m_outputsetPapers;
			}
		}
		public PhotoLabData PhotoLab
		{
			get
			{
				return m_photoLab;
			}
		}
		public AlbumCommonData AlbumData
		{
			get
			{
				return m_albumData;
			}
			set
			{
				m_albumData = value;
			}
		}
		public LocalCommonData LocalConfig
		{
			get
			{
				return m_localCommonData;
			}
		}
		public DBDatabase DataBase
		{
			get
			{
				return m_dataBase;
			}
		}
		public HaspCntl Hasp
		{
			get
			{
				return m_hasp;
			}
		}
		public bool IsLabUser
		{
			get
			{
				return m_labUser;
			}
			set
			{
				m_labUser = value;
			}
		}
		public bool AllowCustomization
		{
			get
			{
				return m_allowCustomization;
			}
			set
			{
				m_allowCustomization = value;
			}
		}
		public bool ClientServer
		{
			get
			{
				return m_clientServer;
			}
			set
			{
				m_clientServer = value;
			}
		}
		public CommonConfigData ConfigData
		{
			get
			{
				return m_config;
			}
		}
		public string ResourcesFolder
		{
			get
			{
				return m_resourcesFolder;
			}
		}

		/// <summary>
		/// An open album takes priority: a template set counts only while no album data is set.
		/// </summary>
		public DisplayTypes DisplayType
		{
			get
			{
				if (m_albumData != null)
				{
					return DisplayTypes.Album;
				}
				else if (FileTemplateSet != null)
				{
					return DisplayTypes.TemplateSet;
				}
				return DisplayTypes.None;
			}
		}

		public ArrayList PhysAlbums
		{
			get
			{
				return m_physAlbumList;
			}
		}
		public int Zoom
		{
			get
			{
				return m_zoom;
			}
			set
			{
				m_zoom = value;
			}
		}
		public int DisplayMaxW
		{
			get
			{
				return m_displayMaxW;
			}
			set
			{
				m_displayMaxW = value;
			}
		}
		public int DisplayMaxH
		{
			get
			{
				return m_displayMaxH;
			}
			set
			{
				m_displayMaxH = value;
			}
		}
		public TemplateSetCommonData TemplateSetData
		{
			get
			{
				return m_templateSetData;
			}
			set
			{
				m_templateSetData = value;
			}
		}
		public FileTemplateSet FileTemplateSet
		{
			get
			{
				return (m_templateSetData == null ? null : m_templateSetData.m_fileTemplateSet);
			}
			set
			{
				// Setting a template set creates the holder on demand. A non-null value then makes
				// DisplayType TemplateSet, unless album data is also set.
				if (m_templateSetData == null)
				{
					m_templateSetData = new TemplateSetCommonData();
				}
				m_templateSetData.m_fileTemplateSet = value;
			}
		}

		public TemplateSetData.Page TemplateSetPage1
		{
			get
			{
				// Uses the Page1 index directly and needs an open template set and a valid index.
				return ((TemplateSetData.Page)FileTemplateSet.TemplateSet.Pages[Page1]);
			}
		}
		public TemplateSetData.Page TemplateSetPage (int index)
		{
			return ((TemplateSetData.Page)FileTemplateSet.TemplateSet.Pages[index]);
		}
		public LabCommunication FtpManager
		{
			get
			{
				return m_ftpConnection;
			}
		}
		public ArrayList Files
		{
			get
			{
				// Returns the file list of whichever document DisplayType selects, or null when
				// none is open. The setter does nothing in that case.
				if (DisplayType == DisplayTypes.Album)
				{
					return m_albumData.m_albumFiles;
				}
				else if (DisplayType == DisplayTypes.TemplateSet)
				{
					return m_templateSetData.m_templateSetFiles;
				}
				return null;
			}
			set
			{
				if (DisplayType == DisplayTypes.Album)
				{
					m_albumData.m_albumFiles = value;
				}
				if (DisplayType == DisplayTypes.TemplateSet)
				{
					m_templateSetData.m_templateSetFiles = value;
				}
			}
		}
		public AlbumOrderData AlbumOrderData
		{
			get
			{
				return (m_albumData == null ? null : m_albumData.m_albumOrderData);
			}
			set
			{
				// Unlike the getter, this needs m_albumData to be non-null.
				m_albumData.m_albumOrderData = value;
			}
		}
		public ArrayList PagesData
		{
			get
			{
				// Routed by DisplayType like Files. The indexed page members below all read
				// through this list.
				if (DisplayType == DisplayTypes.Album)
				{
					return m_albumData.PagesData;
				}
				else if (DisplayType == DisplayTypes.TemplateSet)
				{
					return m_templateSetData.PagesData;
				}
				return null;
			}
			set
			{
				if (DisplayType == DisplayTypes.Album)
				{
					m_albumData.PagesData = value;
				}
				if (DisplayType == DisplayTypes.TemplateSet)
				{
					m_templateSetData.PagesData = value;
				}
			}
		}
		public int Page1
		{
			get
			{
				return m_page1;
			}
			set
			{
				m_page1 = value;
			}
		}
		public PageData PageData1
		{
			get
			{
				return (PageData)(PagesData[m_page1]);
			}
		}
		public TemplateFileSingle PageTemplate1
		{
			get
			{
				return PageTemplate (m_page1);
			}
			set
			{
				// Replacing the template of the current first page also marks that page as
				// changed.
				PageData pageData			= ((PageData)PagesData[m_page1]);
				pageData.TemplateFileSingle = value;
				pageData.m_changed = true;
			}
		}
		public TemplateFileSingle PageTemplate (int index)
		{
			try
			{
				// Any failure, such as an index out of range or a wrong element type, returns null
				// instead of throwing.
				return ((PagesData != null) ? ((PageData)(PagesData[index])).TemplateFileSingle : null);
			}
			catch
			{
				return null;
			}
		}
		public AlbumMakerEndCustomerData CustomerData
		{
			get
			{
				return m_customerData;
			}
			set
			{
				m_customerData = value;
			}
		}
		public string LastImagesPath
		{
			get
			{
				return m_lastImagesPath;
			}
			set
			{
				m_lastImagesPath = value;
			}
		}
		public string UnitStr
		{
			get
			{
				// Centimeters select one localized unit text, and every other unit selects the
				// other.
				if (ConfigData.Unit == UnitTypes.Centimeters)
				{
					return (ApplicationTexts.Global.Text(80));
				}
				else
				{
					return (ApplicationTexts.Global.Text(81));
				}
			}
		}
		public SDKWrapper SDKWrapper
		{
			get
			{
				return m_sdkWrapper;
			}
		}
		public UserSideSDK UserSDK
		{
			get
			{
				// Each SDK object is created on first access and reused afterwards.
				if (m_userSDK == null)
				{
					m_userSDK = new UserSideSDK();
				}
				return m_userSDK;
			}
		}
		public LabSideSDK LabSDK
		{
			get
			{
				if (m_labSDK == null)
				{
					m_labSDK = new LabSideSDK();
				}
				return m_labSDK;
			}
		}
		public OrderSDK OrderSDK
		{
			get
			{
				if (m_orderSDK == null)
				{
					m_orderSDK = new OrderSDK();
				}
				return m_orderSDK;
			}
		}
		public EncrypDecryptSDK EncrypDecryptSDK
		{
			get
			{
				if (m_encrypDecryptSDK == null)
				{
					m_encrypDecryptSDK = new EncrypDecryptSDK();
				}
				return m_encrypDecryptSDK;
			}
		}
		/// <summary>
		/// False when any guarded step of Initialize failed. The object is then only partly loaded.
		/// </summary>
		public bool Initialized
		{
			get
			{
				return m_initialized;
			}
		}
		#endregion
	}
}
