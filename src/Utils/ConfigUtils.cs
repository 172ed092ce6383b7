/*
 * Gathers the file-name constants and configuration folder paths the album application uses, and
 * replaces the lab configuration from a zipped package. ReplaceLabConfig unpacks the package into
 * a fresh temporary folder and runs CheckExistingOrders against the unpacked albums and template
 * sets. It then applies the content update to the startup folder, re-reads the physical albums
 * through RefreshConfig and records the package name. CheckFramesAndEffects and CheckTemplateSet
 * write their findings to a caller-supplied log, which DisplayLog opens with the shell.
 * ShowPricesApplication regenerates the prices file from the database before starting the external
 * prices program.
 */
using System;
using System.IO;
using System.Configuration;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;

using TelbeLia.Objects;
using TelbeLia.Utilities;
using TelbeLia.Files;
using TelbeLia.Controls;
using TelbeLia.Database;

using TelbeLia;




namespace AlbumMaker.Utils{
	public class ConfigUtils	{
		public const string TEMP_ZIP_FOLDER = "TempAlbumZipFolder";
		
        //ini files

        public const string LAB_CONFIG_FILENAME = "LabConfig.ini";
        public const string PRICES_FILE_NAME = "Prices.dat";
        public const string COMBOS_FILE_NAME = "Combos.ini";
        public const string ORDER_FINISH_TEXT_FILE = "finishOrder.txt";
        public const string SPLASH_TEXT_FILE = "splash.txt";
        public const string WELCOME_TEXT_FILE = "welcome.txt";
        public const string ALBUM_MAKER_INI_FILE_NAME = "AlbumMaker.ini";
		//Images
        public const string PANEL_BG_FILE_NAME = "PanelBG.jpg";
        public const string LOGO_FILE_NAME = "logo.jpg";
        public const string HELP_FILE_NAME = @"AlbumMakerHelp.htm";
        public const string SPLASH_SCREEN_IMAGE = "splashBG.jpg";
        public const string WELCOME_BG_IMAGE = "welcomeBG.jpg";
        public const string NONPRINT_AREA_IMAGE = "NonPrintableArea.jpg";
        public const string DISTRIBUTOR_IMAGE = "distributor.bmp";


        /// <summary>
        /// Shared application state. The constructor reads every folder path below from its
        /// ConfigData, and nothing in this class reassigns them afterwards, so they stay as they
        /// were at construction.
        /// </summary>
        protected CommonData m_commonData;
		protected StringCollection m_folders;
		protected StringCollection m_renamedFolders;
		protected StringCollection m_files;
		protected StringCollection m_renamedFiles;
        //configuration structures
		protected string m_albumFolder;
		protected string m_masksFolder;
		protected string m_bgFolder;
		protected string m_templateSetsFolder;
        protected string m_framesFolder;
        protected string m_effectsFolder;
        protected string m_clipartsFolder;

        protected string m_lastError = "";

		/// <summary>
		/// Names of the template sets found in the last unpacked package. CheckExistingOrders
		/// replaces this with a new list on each call that gets past reading the package.
		/// </summary>
		protected StringList m_importedTemplateSets;
		protected ArrayList m_importedTemplateSetFiles;

        protected string RENAMED_PREFIX = "TempAlbum_";

		public ConfigUtils(CommonData commonData){
			m_commonData = commonData;
			m_albumFolder = m_commonData.ConfigData.AlbumFolder;
			m_bgFolder = m_commonData.ConfigData.BackgroundFolder;
			m_masksFolder = m_commonData.ConfigData.MaskFolder;
			m_templateSetsFolder = m_commonData.ConfigData.TemplateSetFolder;
            m_framesFolder = m_commonData.ConfigData.FrameFolder;
            m_effectsFolder = m_commonData.ConfigData.EffectFolder;
            m_clipartsFolder = m_commonData.ConfigData.ClipartFolder;

        }
		
        public string LastError
        {
            get { return m_lastError; }
        }

		/// <summary>
		/// Clears and re-reads the physical albums. Even after a successful read it returns false
		/// when an album or template set is displayed.
		/// </summary>
		protected bool RefreshConfig(){
			// Clearing first means the album list comes only from this read, not from the previous
			// configuration.
			m_commonData.PhysAlbums.Clear();
            AlbumTypeUtils albumTypeUtils = new AlbumTypeUtils(m_commonData);
			if(!albumTypeUtils.ReadPhysicalAlbumsData()){
				//error reading physical albums
				return false;
			}
            if (m_commonData.DisplayType != DisplayTypes.None)
				return false;
			return true;
		}

		/// <summary>
		/// Checks the orders already saved on disk against the unpacked package in tempFolder and
		/// returns false to stop the replacement. It fails when the Albums or TemplateSets
		/// subfolder or the orders can't be read. It also fails when a non-sample order uses a
		/// physical album the package lacks and the user answers No. Only after those checks does
		/// it delete the folders of sample-album orders, so a cancelled replacement leaves them in
		/// place.
		/// </summary>
		protected bool CheckExistingOrders(string tempFolder){
			AlbumMakerIO albumIO = new AlbumMakerIO(m_commonData);
			AlbumTypeUtils albumTypeUtils = new AlbumTypeUtils(m_commonData);

			//read in existing physical albums
            ArrayList newPhysAlbums = new ArrayList();
            if (!albumTypeUtils.ReadPhysicalAlbumsData(tempFolder + @"\Albums", newPhysAlbums, false)) {
                return false;
            }
			
            //read in existing template Sets
			ArrayList newTemplateSets = new ArrayList();
			if(!albumIO.ReadTemplateSetsFromDisk(tempFolder + @"\TemplateSets", newTemplateSets, false)){
				return false; // error
			}
            
            m_importedTemplateSets = new StringList();
			for(int i=0; i<newTemplateSets.Count; i++){
				FileTemplateSet tempSet = (FileTemplateSet)newTemplateSets[i];
				m_importedTemplateSets.Add(tempSet.TemplateSet.Name);
			}
			
			//read in existing orders at current server
			ArrayList oldOrders = new ArrayList();
			if(!albumIO.ReadOrdersFromDisk(oldOrders, true, true, true)){
                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10229), ApplicationTexts.Global.Text(2));
				return false;
			}

			if(oldOrders.Count == 0){
				//no orders, so refresh config can continue
				return true;
			}

			bool physAlbumProblems = false;
			ArrayList cantFind = new ArrayList();
			// The heading text gets one added line per affected order, e.g. "1042-Wedding". The
			// closing question is appended only if at least one order is affected.
			string message = ApplicationTexts.Global.Text(10299);
			for(int i=0;i<oldOrders.Count; i++){
				AlbumOrderData order = (AlbumOrderData)oldOrders[i];
				//check if the type this order uses is found in the new physical albums
                if (!order.SampleAlbum && !CheckIfAlbumTypeExist(order, newPhysAlbums))
                {
					physAlbumProblems = true;
					message += "\n";
					message += order.OrderData.Number + "-" + order.OrderData.Description;
					cantFind.Add(order);
				}
			}
			if(physAlbumProblems){
                message += "\n" + ApplicationTexts.Global.Text(10008);
                // Answering No cancels the whole replacement. Yes continues even though those
                // orders refer to albums that the new configuration doesn't contain.
                if (CultureSupport.ShowMessageBox(message, ApplicationTexts.Global.Text(3), MessageBoxButtons.YesNo) == DialogResult.No)
					return false;
			}

            for (int i = 0; i < oldOrders.Count; i++)
            {
                AlbumOrderData order = (AlbumOrderData)oldOrders[i];
                // Each order's data lives in a subfolder of the base folder named after its
                // number, e.g. BaseFolder\1042, and that whole folder is removed for sample
                // albums.
                if (order.SampleAlbum)
                {
                    //delete sample album
                    string dest = m_commonData.LocalConfig.BaseFolder + "\\" + order.OrderData.Number;
                    FileSupport.DeleteDirectory(dest, false, false);
                }
            }

			return true;
		}
        
        /// <summary>
        /// Scans every picture element on every page and writes one log line per frame and per
        /// effect that is set. It keeps going after the first hit so the log lists all of them, and
        /// returns false if any picture has a frame or effect; an empty name counts as none.
        /// </summary>
        protected bool CheckFramesAndEffects(AlbumOrderData order, ArrayList orderPages, string tempFolder, StreamWriter log){
			bool ret = true;
			for(int i=0; i<orderPages.Count; i++){
				TemplateFileSingle page = (TemplateFileSingle)orderPages[i];
				for(int j=0; j<page.Elements.Count; j++){
					TmplFileElement elt = (TmplFileElement)page.Elements[j];
					if(elt.Type == TmplFileElement.ElTypes.Picture){
						PicInstance pic = (PicInstance)elt;
						if(pic.FrameName != ""){
                            log.WriteLine(ApplicationTexts.Global.Text(10648) + ": " + pic.FrameName + ApplicationTexts.Global.Text(10230) + order.OrderData.Number + ApplicationTexts.Global.Text(87));
							ret = false;
						}
						if(pic.Effect != ""){
                            log.WriteLine(ApplicationTexts.Global.Text(10649) + ": " + pic.Effect + ApplicationTexts.Global.Text(10230) + order.OrderData.Number + ApplicationTexts.Global.Text(87));
							ret = false;
						}
					}
				}
			}

			return ret;

		}
		
		
		/// <summary>
		/// Linear search by name. The loop index equals the count only when no album matched, which
		/// is how a missing album type is detected, so an empty list gives false.
		/// </summary>
		protected bool CheckIfAlbumTypeExist(AlbumOrderData order, ArrayList newPhysAlbums){
			TemplateFileAlbumType physAlbum = null;
			int i;
			for(i=0; i<newPhysAlbums.Count; i++){
				physAlbum = (TemplateFileAlbumType)newPhysAlbums[i];
				if(physAlbum.AlbumTypeData.Name == order.PhysicalAlbumName)
					break;
			}

			if(i == newPhysAlbums.Count)
				return false;

			return true;
		}

		
		/// <summary>
		/// Looks up the order's template set by name among the new sets and returns false with a
		/// log line if it is absent. Otherwise it compares it with the same-named old set and only
		/// logs a differing binding method or a size change above 0.01 in either dimension, still
		/// returning true. For example, widths 30.00 and 30.005 pass, while 30.00 and 30.02 are
		/// logged.
		/// </summary>
		protected bool CheckTemplateSet(AlbumOrderData order, ArrayList newTemplateSets, ArrayList oldTemplateSets, StreamWriter log){
			//search for new and old template sest
			FileTemplateSet newTempSet = null;
			int i;
			for(i=0; i<newTemplateSets.Count; i++){
				newTempSet = (FileTemplateSet)newTemplateSets[i];
				if(newTempSet.TemplateSet.Name == order.TemplateSetName)
					break;
			}

            if (i == newTemplateSets.Count)
            {
                log.WriteLine(ApplicationTexts.Global.Text(10531) + ": " + order.PhysicalAlbumName + ApplicationTexts.Global.Text(10230) + order.OrderData.Number + ApplicationTexts.Global.Text(87));
                return false;
            }

			FileTemplateSet oldTempSet = null;
			for(i=0; i<oldTemplateSets.Count; i++){
				oldTempSet = (FileTemplateSet)oldTemplateSets[i];
				if(oldTempSet.TemplateSet.Name == order.TemplateSetName)
					break;
			}
			if(oldTempSet.TemplateSet.BindingMethod != newTempSet.TemplateSet.BindingMethod){
                log.WriteLine(ApplicationTexts.Global.Text(10531) + ": " + order.PhysicalAlbumName + ApplicationTexts.Global.Text(10231) + order.OrderData.Number + ApplicationTexts.Global.Text(87));
			}
            if (Math.Abs(oldTempSet.TemplateSet.SizeX - newTempSet.TemplateSet.SizeX) > 0.01 || Math.Abs(oldTempSet.TemplateSet.SizeY - newTempSet.TemplateSet.SizeY) > 0.01)
            {
                log.WriteLine(ApplicationTexts.Global.Text(10531) + ": " + order.PhysicalAlbumName + ApplicationTexts.Global.Text(10232) + order.OrderData.Number + ApplicationTexts.Global.Text(87));
			}
			return true;
		}

        /// <summary>
        /// Opens the file with the shell's default handler for its type. A failure is only written
        /// to the console, so the caller is not told whether the log was shown.
        /// </summary>
        protected void DisplayLog(string logFile)
        {
            try
            {
                TelbeLia.Utilities.Win32Api.Shell.ShellExecute(IntPtr.Zero, "open", logFile, null, null, 1);
            }
            catch (Exception exc)
            {
                Console.WriteLine("Exception Occurred :{0},{1}", exc.Message, exc.StackTrace.ToString());
            }
        }

        /// <summary>
        /// Replaces the lab configuration from the zip at configPath and returns true only if every
        /// step succeeds. Each condition assigns ret, so ret holds the result of the first step
        /// that fails. Only an unzip failure shows a message here. Whatever the outcome, the
        /// finally block deletes the temporary folder, and errors while deleting it are ignored.
        /// </summary>
        public bool ReplaceLabConfig(string configPath)
        {
            string appDataFolder = string.Empty;
            bool ret = false;
            try
            {
                //create temp folder

                string commonFolder = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "M-Photo");
                appDataFolder = System.IO.Path.Combine(commonFolder, "appData");
                // Picks a folder name not yet in use: if appData and "appData (1)" both exist, the
                // loop tries "appData (2)" next, so an existing folder is never reused.
                int i=0;
                while (System.IO.Directory.Exists(appDataFolder))
                    appDataFolder = System.IO.Path.Combine(commonFolder, string.Format("{0} ({1})", "appData", ++i));

                if ((ret = System.IO.Directory.CreateDirectory(appDataFolder).Exists))
                {
                    if ((ret = new ZipCreator().UnZip(configPath, appDataFolder, true)))
                    {
                        if ((ret = CheckExistingOrders(appDataFolder)))
                        {
                            // The unpacked content is applied to the application's startup folder.
                            // Only after that succeeds are the physical albums re-read and the
                            // package's file name stored and written to the local configuration.
                            if ((ret = new AlbumMakerSetupCreator(null, m_commonData.ConfigData, null).ApplyContentUpdate(appDataFolder, Application.StartupPath, true)))
                            {
                                RefreshConfig();
                                m_commonData.LocalConfig.LastConfigName = Path.GetFileName(configPath);
                                m_commonData.LocalConfig.WriteToFile();
                            }
                        }
                    }
                    else
                        CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10228), ApplicationTexts.Global.Text(2));
                }

            }
            catch (Exception exc)
            {
                // Any exception from the steps above goes to the general handler and turns the
                // result into false; the finally block still removes the temporary folder.
                GeneralUtils.OnException(exc);
                ret = false;
            }
            finally
            {
                if ((!string.IsNullOrEmpty(appDataFolder)) && (System.IO.Directory.Exists(appDataFolder)))
                {
                    try
                    {
                        System.IO.Directory.Delete(appDataFolder, true);
                    }
                    catch { }

                }
            }
            return ret;
        }

        /// <summary>
        /// Writes the prices file into the common data folder from the database and the
        /// shipment-method settings, then starts the prices executable from the startup folder.
        /// Each failure shows a message and returns before the later steps run.
        /// </summary>
        public void ShowPricesApplication()
        {
            string pricesFile = Path.Combine(m_commonData.ConfigData.CommonDataFolder, PRICES_FILE_NAME);
            string shipmentConfigPath = Path.Combine(m_commonData.ConfigData.CommonConfigFolder, @"ShipmentMethodFile.ini");
            TelbeLia.Utilities.ConfigurationBuilder configurationBuilder = new TelbeLia.Utilities.ConfigurationBuilder(m_commonData.DataBase);
            if (!configurationBuilder.CreatePricesFile(pricesFile, shipmentConfigPath))
            {
                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(4340), ApplicationTexts.Global.Text(2));
                return;
            }

            string pricesApplicationPath = System.IO.Path.Combine(Application.StartupPath, @"PricesApplication.exe");
            if (!File.Exists(pricesApplicationPath))
            {
                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(911) + ": " + pricesApplicationPath, ApplicationTexts.Global.Text(2));
                return;
            }

            try
            {
                // Arguments carry language, unit and currency, e.g. "-l" + Lang + " -uinch -c" +
                // Currency when the unit is inches; any other unit is passed as cm.
                string args = "-l" + m_commonData.ConfigData.Lang + " -u" + (m_commonData.ConfigData.Unit == UnitTypes.Inches ? "inch" : "cm") + " -c" + m_commonData.ConfigData.Currency;
                new ExtenalComponentUtility(pricesApplicationPath).Start(args);
            }
            catch (Exception exc)
            {
                CultureSupport.ShowMessageBox(exc.Message, ApplicationTexts.Global.Text(3));
                return;
            }
        }
	}
}
