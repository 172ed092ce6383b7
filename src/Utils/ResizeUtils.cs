/*
 * Copies album template sets and album orders on disk and rescales their page templates to new
 * sizes. Template set duplication writes the new set file and then copies each page folder. The
 * resizing variant also rescales every .pck file through ResizePCK and ResizeElement and rebuilds
 * each page's sample image. DuplicateAlbum builds a new order under a fresh number and keeps only
 * the pages ShouldCopyPage allows, rescaling each one. It then lets HandleAlbumCovers and
 * AddAlbumCovers insert cover pages from the target template set through AddPage. AddSpreadCover
 * adds a generated cover page to a template set through AddTemplateSetPage, and PageLocation
 * chooses where the page goes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TelbeLia.Controls;
using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker.Utils
{
	/// <summary>
	/// Resizing and duplication of template sets and album orders.
	/// </summary>
	public class ResizeUtils
	{
		/// <summary>
		/// Shared configuration that every path here is built from: template set, clipart and base
		/// folders, display limits, the current order and the database handle.
		/// </summary>
		protected CommonData m_commonData;
		/// <summary>
		/// Created from the same CommonData in the constructor; DuplicateAlbum uses it to get a
		/// fresh order number.
		/// </summary>
		protected AlbumMakerIO m_albumIO;
		/// <summary>
		/// Holds false unless assigned. AddElementsAccordingToType passes it when placing the
		/// picture on a printed cover, so it decides which half of the spread gets the placeholder.
		/// </summary>
		protected bool m_rightToLeft;

		public ResizeUtils(CommonData commonData)
		{
			m_commonData = commonData;
			m_albumIO = new AlbumMakerIO(m_commonData);
		}


		//============================================
		// Resize Functions

		#region DuplicateTemplateSet
		public FileTemplateSet DuplicateTemplateSet(TelbeLia.Objects.TemplateSetData tsData, string newTSName)
		{
			// The set data is copied under the new name, and the set file is written before any
			// page folder is copied. A failure below therefore returns null after the new set file
			// and any copied folders already exist.
			FileTemplateSet newFileTS = new FileTemplateSet();
			newFileTS.TemplateSet = new TelbeLia.Objects.TemplateSetData(tsData);
			newFileTS.TemplateSet.Name = newTSName;

			newFileTS.WriteTemplateSet(m_commonData.ConfigData.TemplateSetFolder, newTSName);

			string tsFolder = Path.Combine(m_commonData.ConfigData.TemplateSetFolder, tsData.Name);
			string newTSFolder = Path.Combine(m_commonData.ConfigData.TemplateSetFolder, newFileTS.TemplateSet.Name);

			int i;
			// Only files directly inside each page folder are copied, not subfolders. File.Copy
			// does not overwrite, so a destination file that already exists makes the copy fail,
			// shows the error and returns null.
			for (i = 0; i < tsData.Pages.Count; i++)
			{
				TelbeLia.Objects.TemplateSetData.Page pageData = (TelbeLia.Objects.TemplateSetData.Page)tsData.Pages[i];
				string tsPageFolder = Path.Combine(tsFolder, pageData.Name);
				string newTSPageFolder = Path.Combine(newTSFolder, pageData.Name);

				try
				{
					Directory.CreateDirectory(newTSPageFolder);
				}
				catch
				{
					CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10036), ApplicationTexts.Global.Text(2));
					return null;
				}

				string[] files = Directory.GetFiles(tsPageFolder);
				foreach (string file in files)
				{
					string newFileName = Path.Combine(newTSPageFolder, Path.GetFileName(file));
					try
					{
						File.Copy(file, newFileName);
					}
					catch
					{
						CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10036), ApplicationTexts.Global.Text(2));
						return null;
					}
				}
			}
			return newFileTS;

		} 
		#endregion

		#region DuplicateAndResizeTemplateSet
		/// <summary>
		/// Works like DuplicateTemplateSet, but the new set gets newWidth and newHeight. Every
		/// copied .pck file is rescaled from the old set size with resizeType, and each page's
		/// sample image is rebuilt from its resized template. Returns null at the first failure and
		/// leaves whatever was written so far in place.
		/// </summary>
		public FileTemplateSet DuplicateAndResizeTemplateSet(TelbeLia.Objects.TemplateSetData tsData, string newTSName, double newWidth, double newHeight, TSResizeType resizeType)
		{
			FileTemplateSet newFileTS = new FileTemplateSet();
			newFileTS.TemplateSet = new TelbeLia.Objects.TemplateSetData(tsData);
			newFileTS.TemplateSet.Name = newTSName;
			newFileTS.TemplateSet.SizeX = newWidth;
			newFileTS.TemplateSet.SizeY = newHeight;

			newFileTS.WriteTemplateSet(m_commonData.ConfigData.TemplateSetFolder, newTSName);

			string tsFolder = Path.Combine(m_commonData.ConfigData.TemplateSetFolder, tsData.Name);
			string newTSFolder = Path.Combine(m_commonData.ConfigData.TemplateSetFolder, newFileTS.TemplateSet.Name);

			int i;
			for (i = 0; i < tsData.Pages.Count; i++)
			{
				TelbeLia.Objects.TemplateSetData.Page pageData = (TelbeLia.Objects.TemplateSetData.Page)tsData.Pages[i];
				string tsPageFolder = Path.Combine(tsFolder, pageData.Name);
				string newTSPageFolder = Path.Combine(newTSFolder, pageData.Name);

				try
				{
					Directory.CreateDirectory(newTSPageFolder);
				}
				catch
				{
					CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10036), ApplicationTexts.Global.Text(2));
					return null;
				}

				string[] files = Directory.GetFiles(tsPageFolder);
				foreach (string file in files)
				{
					string newFileName = Path.Combine(newTSPageFolder, Path.GetFileName(file));
					try
					{
						File.Copy(file, newFileName);
					}
					catch( Exception ex )
                    {
						Console.WriteLine(ex.Message);
						CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10036), ApplicationTexts.Global.Text(2));
						return null;
					}


					// The extension check is case-insensitive through ToUpper, so ".pck" and
					// ".PCK" are both rescaled; other files are copied unchanged.
					if (Path.GetExtension(newFileName).ToUpper() == ".PCK")
					{
						if (!ResizePCK(tsData.SizeX, tsData.SizeY, newWidth, newHeight, newFileName, resizeType))
						{
							CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10036), ApplicationTexts.Global.Text(2));
							return null;
						}
					}
				}

				// The page's main template is expected to be named after the page. It is read back
				// after resizing so that the sample shows the new size.
				string sampleFileName = newTSPageFolder + "\\" + GeneralUtils.SAMPLE_FILE_NAME;

				string newPCKPath = newTSPageFolder + "\\" + pageData.Name + CommonData.PCK_EXT;
				TemplateFileSingle resizedTmpl = new TemplateFileSingle();
				resizedTmpl.ReadTemplate(newPCKPath);

				SampleImageData sampleData = new SampleImageData();
				sampleData.m_commonData = m_commonData.ConfigData;
				sampleData.m_maxImageSize = new Size(m_commonData.DisplayMaxW, m_commonData.DisplayMaxH);
				sampleData.m_pck = newPCKPath;
				sampleData.m_sampleFileName = sampleFileName;
				sampleData.m_tmpl = resizedTmpl;
				sampleData.m_redirectThumbs = false;
				sampleData.m_baseFolder = m_commonData.LocalConfig.BaseFolder;
				sampleData.m_orderNumber = m_commonData.AlbumOrderData.OrderData.Number;
				// Without a database the handle stays at its default value.
				if (m_commonData.DataBase != null)
				{
					sampleData.m_dataBase = m_commonData.DataBase.Handle;
				}
				if (!TemplateMakerUtils.CreateSampleImageFile(sampleData))
				{
					return null;
				}

			}
			return newFileTS;

		} 

		#endregion

		/// <summary>
		/// Middle pages always pass; any other page passes only while the binding is unchanged.
		/// </summary>
		private bool ShouldCopy(bool bindChanged, AlbumPageType pageType, AlbumTypeData typeData)
		{
			if (pageType == AlbumPageType.MiddlePage)
			{
				return true;
			}
			// If binding changed - remove not regular pages
			if (bindChanged && pageType != AlbumPageType.MiddlePage)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// X and Y are scaled by separate ratios. For PlaceInCenter and KeepImgProp, the axis that
		/// stretches less sets the content size, and the space left on the other axis is split
		/// evenly as an offset. Example: origW 20, origH 30, newW 30, newH 30 gives propX 1.5 and
		/// propY 1. With a template SizeX of 20, the left offset is (30 - 1*20)/2 = 5 and there is
		/// no top offset.
		/// </summary>
		public bool ResizePCK(double origW, double origH, double newW, double newH, TemplateFileSingle templateFileSingle, TSResizeType resizeType)
		{
			bool result = true;
			try
			{
				double propX = newW / origW;
				double propY = newH / origH;
				double leftOffset = 0;
				double topOffset = 0;

				// Center the content when keeping proportions
				if (resizeType == TSResizeType.PlaceInCenter || resizeType == TSResizeType.KeepImgProp)
				{
					if (propY < propX)
					{
						// This reads SizeX before it is scaled below, so the offsets must be
						// computed first.
						leftOffset = Math.Abs((newW - propY * templateFileSingle.SizeX) / 2);
					}
					if (propX < propY)
					{
						topOffset = Math.Abs((newH - propX * templateFileSingle.SizeY) / 2);
					}
				}

				// The page itself always takes the full new size; only its elements may keep their
				// proportions.
				templateFileSingle.SizeX *= propX;
				templateFileSingle.SizeY *= propY;

				foreach (TmplFileElement element in templateFileSingle.Elements)
				{
					ResizeElement(element, propX, propY, resizeType, leftOffset, topOffset);
				}
			}
			catch
			{
				// Any exception while scaling elements yields false, and the template may already
				// be partly changed.
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Resizes a printed dynamic cover in place. The old spine text is taken out and the cover
		/// rebuilt at the source size with zero page count, zero thicknesses and no spine text.
		/// Everything is then stretched to the destination cover size, the spine is rebuilt from
		/// the destination thickness values and the old spine text is carried over. Returns false
		/// if the file is missing, can't be read or can't be saved.
		/// </summary>
		public bool ResizeDynamicCoverPCK(AlbumTypeData srcAlbum, AlbumTypeData dstAlbum, int middlePagesCount, string path, TSResizeType resizeType)
		{
			bool result = File.Exists(path);
			if (result)
			{
				TemplateFileSingle coverTmpl = new TemplateFileSingle();
				result = coverTmpl.ReadTemplate(path);
				if (result)
				{
					// Remove the old spine before resizing
					RTFTextInstance oldSpineText = coverTmpl.SpineTextElement();
					if (oldSpineText != null)
					{
						coverTmpl.Elements.Remove(oldSpineText);
						coverTmpl.MakeDynamicAlbumCover(srcAlbum.PrintedCoverSizeX, srcAlbum.PrintedCoverSizeY, 0, 0, 0, 0, false, string.Empty, null, Color.Empty, false);
					}

					// Each axis stretches independently, so the cover fills the destination
					// printed size exactly.
					ResizePCK(srcAlbum.PrintedCoverSizeX, srcAlbum.PrintedCoverSizeY, dstAlbum.PrintedCoverSizeX, dstAlbum.PrintedCoverSizeY, coverTmpl, TSResizeType.StretchAll);

					// Rebuild the spine for the new album type
					if (dstAlbum.PrintData.PageThickness > 0.001 || dstAlbum.PrintData.CoverThickness > 0.001 || dstAlbum.PrintData.MinSplineWidth > 0.001)
					{
						// Reached only when page thickness, cover thickness or minimum spine width
						// is above 0.001; otherwise no spine is rebuilt. Text 963 is the default
						// spine caption.
						string spineText = ApplicationTexts.Global.Text(963);
						Font spineFont = new Font("Arial", 25f);
						Color spineColor = Color.Gray;
						bool addSpineText = dstAlbum.SpineAutoText != AlbumTypeData.SpineAutoTextType.NoAutoText;

						if (coverTmpl.MakeDynamicAlbumCover(dstAlbum.PrintedCoverSizeX, dstAlbum.PrintedCoverSizeY, middlePagesCount,
							dstAlbum.PrintData.PageThickness, dstAlbum.PrintData.CoverThickness, dstAlbum.PrintData.MinSplineWidth,
							addSpineText, spineText, spineFont, spineColor, dstAlbum.DynamicSpineRotate))
						{
							// The old text and AutoFont carry over only when the destination type
							// adds spine text and the source had a spine element; otherwise the
							// new spine keeps the default caption.
							if (addSpineText && oldSpineText != null)
							{
								RTFTextInstance newSpineText = coverTmpl.SpineTextElement();
								if (newSpineText != null)
								{
									newSpineText.Text = oldSpineText.Text;
									newSpineText.AutoFont = oldSpineText.AutoFont;
								}
							}
						}
					}

					// The final result is that of the save.
					result = coverTmpl.SaveTemplate(path, m_commonData.ConfigData.ClipartFolder);
				}
			}
			return result;
		}

		/// <summary>
		/// Reads the template at path, rescales it with the overload above and writes it back to
		/// the same path. Returns false when the file is missing or can't be read; otherwise
		/// returns the result of the save.
		/// </summary>
		public bool ResizePCK(double origW, double origH, double newW, double newH, string path, TSResizeType resizeType)
		{
			bool result = File.Exists(path);
			if (result)
			{
				TemplateFileSingle tmpl = new TemplateFileSingle();
				result = tmpl.ReadTemplate(path);
				if (result)
				{
					result = ResizePCK(origW, origH, newW, newH, tmpl, resizeType);
					result = tmpl.SaveTemplate(path, m_commonData.ConfigData.ClipartFolder);
				}
			}
			return result;
		}

		/// <summary>
		/// Scales one element. Example with propX 1.5, propY 1 and leftOffset 5: PlaceInCenter sets
		/// both ratios to 1, so an element at Left 4 moves to 9, while StretchAll turns Width 7
		/// into (int)10.5 = 10. The integer fields truncate, and the Real fields keep their
		/// fractions.
		/// </summary>
		protected bool ResizeElement(TmplFileElement elem, double propX, double propY, TSResizeType resizeType, double leftOffset, double topOffset)
		{
			// Taken before propX and propY may be overwritten, so text always scales its font by
			// the smaller of the original ratios.
			double minProp = Math.Min(propX, propY);

			// KeepImgProp keeps the aspect ratio only for clipart, frames and pictures, which are
			// centered. Other element types are still stretched by propX and propY separately, and
			// so fill the page without the centering offsets.
			if (resizeType == TSResizeType.KeepImgProp)
			{
				if (elem.Type == TmplFileElement.ElTypes.Stamp || elem.Type == TmplFileElement.ElTypes.Frame || elem.Type == TmplFileElement.ElTypes.Picture)
				{
					propX = propY = minProp;
				}
				else
				{
					leftOffset = topOffset = 0;
				}
			}
			else if (resizeType == TSResizeType.PlaceInCenter)
			{
				propX = propY = minProp;
			}

			elem.Width = (int)(elem.Width * propX);
			elem.Height = (int)(elem.Height * propY);
			elem.Left = (int)(elem.Left * propX + leftOffset);
			elem.Top = (int)(elem.Top * propY + topOffset);
			elem.WidthReal *= propX;
			elem.HeightReal *= propY;
			elem.TopReal = elem.TopReal * propY + topOffset;
			elem.LeftReal = elem.LeftReal * propX + leftOffset;

			if (elem.Type == TmplFileElement.ElTypes.TextElement)
			{
				TxtInstance txtEl = (TxtInstance)elem;
				// For example, a 12 pt font with minProp 1 stays 12 pt, and with minProp 0.5 it
				// becomes 6 pt.
				float fontSize = txtEl.Font.Size * (float)minProp;
				try
				{
					txtEl.Font = new Font(txtEl.Font.FontFamily, fontSize, txtEl.Font.Style);
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
					// Fallback when the family can't build a font in that style: the first
					// installed family, regular style, same size.
					txtEl.Font = new Font(FontFamily.Families[0], fontSize);
				}
			}
			return true;
		}

		/// <summary>
		/// Renames by copying and then deleting. If the target folder already exists the call
		/// refuses with false. Otherwise the folder is copied, its .albmc file renamed, the set
		/// rewritten with the new name and the old folder deleted. Failures of the file rename and
		/// of the delete are ignored, and the call still returns true.
		/// </summary>
		public bool RenameTemplateSet(string oldName, string newName)
		{
			string oldFolder = Path.Combine(m_commonData.ConfigData.TemplateSetFolder, oldName);
			string newFolder = Path.Combine(m_commonData.ConfigData.TemplateSetFolder, newName);

			if (Directory.Exists(newFolder))
			{
				return false;
			}

			if (!FileUtils.CopyDirectory(oldFolder, newFolder, true))
			{
				return false;
			}

			try
			{
				File.Move(newFolder + "\\" + oldName + ".albmc", newFolder + "\\" + newName + ".albmc");
			}
			catch
			{
			}

			FileTemplateSet fileTS = new FileTemplateSet();
			fileTS.ReadTemplateSet(m_commonData.ConfigData.TemplateSetFolder, newName);
			// The name stored inside the set file must match the new folder, so the file is
			// rewritten after the copy.
			fileTS.TemplateSet.Name = newName;
			fileTS.WriteTemplateSet(m_commonData.ConfigData.TemplateSetFolder, newName);

			try
			{
				FileSupport.DeleteDirectory(oldFolder, false, true);
			}
			catch
			{
			}
			return true;
		}

		public bool DeleteTemplateSet(string name)
		{
			string tsFolder = Path.Combine(m_commonData.ConfigData.TemplateSetFolder, name);
			// Returns the delete helper's result; nothing is caught here.
			return FileSupport.DeleteDirectory(tsFolder, false, true);
		}

		/// <summary>
		/// Returns an empty string for a set with no pages; otherwise returns the sample path of
		/// its first page.
		/// </summary>
		public string GetTemplateSetSamplePath(string name)
		{
			FileTemplateSet fileTS = new FileTemplateSet();
			fileTS.ReadTemplateSet(m_commonData.ConfigData.TemplateSetFolder, name);
			if (fileTS.TemplateSet.Pages.Count == 0)
			{
				return "";
			}
			return GeneralUtils.GetSamplePath(fileTS.TemplateSet, m_commonData, 0);
		}

		#region AlbumateonOld
		/// <summary>
		/// Copies an album order into a new order number and folder and adapts it to albumType.
		/// Pages are filtered by ShouldCopyPage, each kept page folder is copied and its template
		/// rescaled with StretchAll, pictures are copied, missing covers are added and the order
		/// file is written. Returns null on failure; the later failure paths delete the new folder
		/// first.
		/// </summary>
		public AlbumOrderData DuplicateAlbum(AlbumCommonData origAlbum, AlbumTypeData albumType, Form form)
		{
			AlbumOrderData newAlbumOrder = new AlbumOrderData(origAlbum.AlbumOrderData);

			newAlbumOrder.OrderData.Number = m_albumIO.GetNewOrderNumber();

			// Lab users keep the source customer; otherwise the order goes to the current customer
			// with id 0.
			if (m_commonData.IsLabUser)
			{
				newAlbumOrder.OrderData.CustomerNumber = origAlbum.AlbumOrderData.OrderData.CustomerNumber;
				newAlbumOrder.OrderData.CustomerId = origAlbum.AlbumOrderData.OrderData.CustomerId;
			}
			else
			{
				newAlbumOrder.OrderData.CustomerNumber = m_commonData.CustomerData.Number;
				newAlbumOrder.OrderData.CustomerId = 0;
			}

			FileAlbumOrder newFileOrder = new FileAlbumOrder();
			newFileOrder.AlbumOrder = newAlbumOrder;
			newFileOrder.AlbumOrder.PhysicalAlbumName = albumType.Name;
			newFileOrder.AlbumOrder.TemplateSetName = albumType.TemplateSetName;
			newFileOrder.AlbumOrder.CoverName = albumType.Name;
			// The copy starts as a fresh order: unpaid, not uploaded and with no price.
			newFileOrder.AlbumOrder.UploadStatus = UploadStatusTypes.NotStarted;
			newFileOrder.AlbumOrder.UploadToFtp = false;
			newFileOrder.AlbumOrder.UploadZipLocalFilePath = "";
			newFileOrder.AlbumOrder.WasPaid = PaymentStatusTypes.NotPaid;
			newFileOrder.AlbumOrder.PaymentType = PaymentTypes.None;
			newFileOrder.AlbumOrder.PaymentStatus = "";
			newFileOrder.AlbumOrder.OrderData.TotalPrice = 0;
			newFileOrder.AlbumOrder.PayConfirmNumber = "";

			string baseFolder = m_commonData.LocalConfig.BaseFolder;
			string newFolder = Path.Combine(baseFolder, newAlbumOrder.OrderData.Number);
			string origFolder = Path.Combine(baseFolder, origAlbum.AlbumOrderData.OrderData.Number);

			// Create folder
			try
			{
				if( !Directory.Exists(newFolder) )
				{
					Directory.CreateDirectory(newFolder);
				}
                
			}
			catch
			{
				return null;
			}

			// Shared Images
			if (File.Exists(Path.Combine(origFolder, "SharedImages.txt")))
			{
				if (!FileUtils.CopyFile(Path.Combine(origFolder, "SharedImages.txt"), Path.Combine(newFolder, "SharedImages.txt")))
				{
					return null;
				}
			}

			// Background Image
			if (origAlbum.AlbumOrderData.BGImage != "")
			{
				if (File.Exists(Path.Combine(origFolder, origAlbum.AlbumOrderData.BGImage)))
				{
					if (!FileUtils.CopyFile(Path.Combine(origFolder, origAlbum.AlbumOrderData.BGImage), Path.Combine(newFolder, origAlbum.AlbumOrderData.BGImage)))
					{
						try
						{
							Directory.Delete(newFolder, true);
						}
						catch
						{
						}
						return null;
					}
				}
			}

			// Remove all pages, the copied ones are added below
			newAlbumOrder.Pages.Clear();

			// init ProgressBar
			ProgressManager progMgr = new ProgressManager();
			// Progress has one step per source page, skipped pages included.
			progMgr.InitProgressDisplay(form, 1, 
				origAlbum.AlbumOrderData.Pages.Count, 1, 
				ApplicationTexts.Global.Text(10309), !ApplicationTexts.Global.RightToLeft);

			bool failed = false;

			for (int i = 0; i < origAlbum.AlbumOrderData.Pages.Count; i++)
			{
				progMgr.UpdateProgress();

				// Check which page to copy
				AlbumPageType pageType = GeneralUtils.GetAlbumPageType(origAlbum.AlbumOrderData, origAlbum.AlbumTypeData, i);

				// Skipped pages get no folder and no entry in the new order.
				if (!ShouldCopyPage(pageType, albumType, origAlbum))
				{
					continue;
				}

				// Copy Page
				AlbumOrderData.AlbumPage newAlbumPage = (AlbumOrderData.AlbumPage)origAlbum.AlbumOrderData.Pages[i];
				// Kept pages keep their source names, so folders under the new order number mirror
				// the source folders.
				newAlbumOrder.Pages.Add(newAlbumPage);

				string origPageFolder = Path.Combine(origFolder, newAlbumPage.Name);

				if (Directory.Exists(origPageFolder))
				{
					// Resize
					string newPageFolder = Path.Combine(newFolder, newAlbumPage.Name);
					if (FileUtils.CopyDirectory(origPageFolder, newPageFolder, true))
					{
						string PCKFileName = Path.Combine(newPageFolder, Path.ChangeExtension(newAlbumPage.Name, ".pck"));
						// Printed covers are resized between printed cover sizes, with the spine
						// rebuilt for the source's middle page count. Every other page scales from
						// the album width and height.
						if (pageType == AlbumPageType.CoverPrinted)
						{
							if (!ResizeDynamicCoverPCK(origAlbum.AlbumTypeData, albumType, AlbumOrderData.CalcMiddlePagesNumber(origAlbum.AlbumOrderData, origAlbum.AlbumTypeData),
								PCKFileName, TSResizeType.StretchAll))
							{
								failed = true;
								break;
							}
						}
						else
						{
							if (!ResizePCK(origAlbum.AlbumTypeData.Width, origAlbum.AlbumTypeData.Height,
								albumType.Width, albumType.Height, PCKFileName, TSResizeType.StretchAll))
							{
								failed = true;
								break;
							}
						}
					}
					else
					{
						failed = true;
						break;
					}
				}
				else if (pageType == AlbumPageType.CoverPrinted || 
					pageType == AlbumPageType.DynamicCover )
				{
					// A cover without folder is valid only for an external cover
					if (!GeneralUtils.IsExternalCoverAlbum(origAlbum))
					{
						failed = true;
						break;
					}
				}
				else
				{
					// Any non-cover page without a folder aborts the copy.
					failed = true;
					break;
				}
			}

			// Cleared before the failure check, so the progress display closes on both paths.
			progMgr.CleanProgressDisplay();

			if (failed)
			{
				try
				{
					Directory.Delete(newFolder, true);
				}
				catch
				{
				}
				return null;
			}

			// Thumbs
			string origPicturesFolder = FileAlbumOrder.GetAlbumPicturesFolder(baseFolder, origAlbum.AlbumOrderData.OrderData.Number);
			string newPicturesFolder = FileAlbumOrder.GetAlbumPicturesFolder(baseFolder, newFileOrder.AlbumOrder.OrderData.Number);

			// The pictures folder is copied only after every page succeeded; if this copy fails,
			// the whole new folder is removed.
			if (!FileUtils.CopyDirectory(origPicturesFolder, newPicturesFolder, true, true))
			{
				try
				{
					Directory.Delete(newFolder, true);
				}
				catch
				{
				}
				return null;
			}

			// Runs after page copying so that covers are inserted into the filtered page list
			// before the order file is written.
			HandleAlbumCovers(origAlbum, albumType, newFileOrder);

			newFileOrder.WriteAlbumOrder(m_commonData.LocalConfig.BaseFolder);

			return newAlbumOrder;
		}

		#endregion

		/// <summary>
		/// When the binding changes, for example hardcover to softcover, every non-middle page is
		/// dropped. With the same binding, a printed or dynamic cover is dropped when the new type
		/// has no editable cover. Inside covers, inside spreads and the executive handle are
		/// dropped when the new type has no editable inside cover.
		/// </summary>
		private bool ShouldCopyPage( AlbumPageType origPageType, AlbumTypeData newTypeData, AlbumCommonData origAlbum )
		{
			// If binding changed- remove not cover pages
			if (origPageType != AlbumPageType.MiddlePage && origAlbum.AlbumTypeData.BindingMethod != newTypeData.BindingMethod)
			{
				return false;
			}

			// Check if cover should be copied
			if (origPageType == AlbumPageType.CoverPrinted && !newTypeData.EditableCover)
			{
				return false;
			}
			if (origPageType == AlbumPageType.DynamicCover && !newTypeData.EditableCover)
			{
				return false;
			}
			if (origPageType == AlbumPageType.InsideCoverSpread && !newTypeData.EditableInsideCover)
			{
				return false;
			}
			if ((origPageType == AlbumPageType.ExecutiveHandle ||
				origPageType == AlbumPageType.InsideCoverRight ||
				origPageType == AlbumPageType.InsideCoverLeft) && !newTypeData.EditableInsideCover)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Adds only the covers the copied pages can't already contain. With the same binding, a
		/// cover kind is added only when the source type lacked it and the new type has it; for
		/// example, a source without an editable cover and a target with one gives outCover true. A
		/// binding change made ShouldCopyPage drop all non-middle pages, so then every editable
		/// cover of the new type is added. Always returns true.
		/// </summary>
		public bool HandleAlbumCovers(AlbumCommonData origAlbum, AlbumTypeData albumType, FileAlbumOrder newFileOrder)
		{
			// Add cover pages

			// Get template set reference
			FileTemplateSet fileTS = new FileTemplateSet();
			fileTS.ReadTemplateSet(m_commonData.ConfigData.TemplateSetFolder, albumType.TemplateSetName);

			// Check if covers are editable
			AlbumTypeData origType = origAlbum.AlbumTypeData;

			bool outCover = !origType.EditableCover && albumType.EditableCover;
			bool inCover = !origType.EditableInsideCover && albumType.EditableInsideCover;

			// If binding changed - remove all covers
			bool bindChanged = origType.BindingMethod != albumType.BindingMethod;

			// Adding new covers if cover changes from HC to SC
			if (bindChanged)
			{
				outCover = albumType.EditableCover;
				inCover = albumType.EditableInsideCover;
			}

			// Add new covers
			AddAlbumCovers(newFileOrder, albumType, outCover, inCover, fileTS.TemplateSet);
			return true;
		}

		#region RemovePage
		/// <summary>
		/// Deletes the page folder before removing the list entry. On a delete error the message is
		/// shown and the page list is left unchanged. The index must be valid for both the folder
		/// lookup and RemoveAt.
		/// </summary>
		public bool RemovePage( FileAlbumOrder fileOrder, int index )
		{
			string pageFolder = GeneralUtils.GetPageFolder(m_commonData, fileOrder.AlbumOrder, index);
			try
			{
				FileSupport.DeleteDirectory( pageFolder, true, true );
			}
			catch( Exception ex )
			{
				CultureSupport.ShowMessageBox( ex.Message );
				return false;
			}

			fileOrder.AlbumOrder.Pages.RemoveAt(index);

			return true;
		} 
		#endregion
		/// <summary>
		/// Add new page
		/// </summary>
		/// <param name="newFileOrder"></param>
		/// <param name="pageType"></param>
		/// <param name="pageNum"></param>
		/// <param name="tsData"></param>
		/// <returns></returns>
		protected bool AddPage(FileAlbumOrder newFileOrder, AlbumPageType pageType, int pageNum, TemplateSetData tsData)
		{
			// Add New Page
			int i;
			// Uses the first template set page of the requested type; later pages of that type are
			// ignored.
			for (i = 0; i < tsData.Pages.Count; i++)
			{
				TemplateSetData.Page pageData = (TemplateSetData.Page)tsData.Pages[i];
				if (pageData.PageType == pageType)
				{
					break;
				}
			}
			// Page type not found in template set
			if (i >= tsData.Pages.Count)
			{
				return false;
			}

			string tsFolder = GeneralUtils.GetPckPath(tsData, m_commonData, i);
			if (tsFolder == "")
			{
				return false;
			}

			string pageFolder = "";
			string photoFile = "";
			string newPageName = "";

			// Names a fresh page folder and template file inside the order.
			if (!GeneralUtils.GetNewAlbumPageName(ref pageFolder, ref photoFile, ref newPageName, m_commonData, newFileOrder.AlbumOrder.OrderData.Number, pageType))
			{
				return false;
			}

			// Create Page Folder
			if (!GeneralUtils.CreatePageFolder(tsFolder, photoFile, newPageName, pageFolder, pageType))
			{
				return false;
			}

			TemplateFileSingle pageTmpl = new TemplateFileSingle();
			pageTmpl.ReadTemplate(photoFile);

			// Set Background - according to order data
			if (string.IsNullOrEmpty(newFileOrder.AlbumOrder.BGImage))
			{
				// The order's background image takes priority; only when it is null or empty does
				// the page get the order's background color.
				AlbumActionsManager.SetBackgroundColor(pageTmpl, newFileOrder.AlbumOrder.BGColor);
			}
			else
			{
				AlbumActionsManager.SetBackgroundImage(pageTmpl, newFileOrder.AlbumOrder.BGImage, newFileOrder.AlbumOrder.BGOpacity, 
					newFileOrder.AlbumOrder.BGOpacityColor, m_commonData);
			}
			pageTmpl.SaveTemplate(photoFile, m_commonData.ConfigData.ClipartFolder);

			// Set page name
			AlbumOrderData.AlbumPage page = new AlbumOrderData.AlbumPage();
			page.Name = newPageName;
			page.PageType = pageType;

			// Add new
			newFileOrder.AlbumOrder.Pages.Insert(pageNum, page);

			return true;
		}

		/// <summary>
		/// The order of calls matters because each insert shifts later indexes. The printed cover
		/// goes first at index 0, so inside covers that follow start at index 1 when the type has
		/// an editable cover.
		/// </summary>
		public void AddAlbumCovers(FileAlbumOrder albumOrder, AlbumTypeData typeData, bool outCover, bool inCover, TemplateSetData tsData)
		{
			// If create spread - add it before all pages
			if (outCover)
			{
				AddPage(albumOrder, AlbumPageType.CoverPrinted, 0, tsData);
			}

			// Add interior cover
			if (inCover)
			{
				int pageNum;
				// If hardcover - replace old front & back cover
				if (typeData.BindingMethod == BindingMethodTypes.HardCover)
				{
					pageNum = 0;
					if (typeData.EditableCover)
					{
						pageNum++;
					}
					// The left inside cover goes right after the cover, or first when there is
					// none. The right inside cover goes at the end, or one before the end when the
					// type has an editable cover.
					AddPage(albumOrder, AlbumPageType.InsideCoverLeft, pageNum, tsData);
					pageNum = albumOrder.AlbumOrder.Pages.Count;
					if (typeData.EditableCover)
					{
						pageNum--;
					}
					AddPage(albumOrder, AlbumPageType.InsideCoverRight, pageNum, tsData);
				}
				else
				{
					pageNum = 0;
					if (typeData.EditableCover)
					{
						pageNum++;
					}
					// For other bindings, the inside spread goes at the start after any cover and
					// the executive handle is appended last.
					AddPage(albumOrder, AlbumPageType.InsideCoverSpread, pageNum, tsData);
					AddPage(albumOrder, AlbumPageType.ExecutiveHandle, albumOrder.AlbumOrder.Pages.Count, tsData);
				}
			}
		}

		protected bool IsCover(AlbumPageType pageType)
		{
			// Only printed covers count here, so only they get the cover size in
			// AddTemplateSetPage.
			return (pageType == AlbumPageType.CoverPrinted);
		}

		/// <summary>
		/// Builds a new template set page: a folder, a .pck with one white background sized to the
		/// cover or the set, default placeholder elements, the saved template and a sample image.
		/// It then inserts the page into the in-memory set at PageLocation. The set file is not
		/// written here; callers such as AddSpreadCover write it. Returns false at the first step
		/// that fails.
		/// </summary>
		protected bool AddTemplateSetPage(FileTemplateSet fileTemplateSet, AlbumPageType pageType, double coverW, double coverH, bool rightToLeft )
		{
			// Add new page to TemplateSet
			TemplateSetData tsData = fileTemplateSet.TemplateSet;

			// Get new pageName
			string pageFolder = "";
			string fileName = "";
			string pageName = "";
			GeneralUtils.GetNewTemplateSetPageName(ref pageFolder, ref fileName, ref pageName, m_commonData, fileTemplateSet.TemplateSet.Name, pageType);

			// Set in TS file
			TemplateSetData.Page newPage = new TemplateSetData.Page();
			newPage.Name = pageName;
			newPage.PageType = pageType;

			// Create folder
			try
			{
				Directory.CreateDirectory(pageFolder);
			}
			catch
			{
				return false;
			}

			// Create PCK
			TemplateFileSingle tmpl = new TemplateFileSingle();
			if (IsCover(pageType))
			{
				// PCK File for cover with dimentions of cover
				tmpl.SizeX = coverW;
				tmpl.SizeY = coverH;
			}
			else
			{
				tmpl.SizeX = fileTemplateSet.TemplateSet.SizeX;
				tmpl.SizeY = fileTemplateSet.TemplateSet.SizeY;
			}
			// Sets the background count to one, then clears its first item of any template and
			// sets it to plain white.
			TemplateFileSingle.SetMultipleBackgrond(tmpl, 1);			
			tmpl.BgElement.Items[0].Template = null;
			tmpl.BgElement.Items[0].BackColor = Color.White;

			// Set new dimentions in TS Data class
			newPage.SizeX = tmpl.SizeX;
			newPage.SizeY = tmpl.SizeY;

			AddElementsAccordingToType(tmpl, newPage, pageType, pageFolder, rightToLeft);

			// Save PCK
			if (!tmpl.SaveTemplate(fileName, m_commonData.ConfigData.ClipartFolder))
			{
				CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10164), ApplicationTexts.Global.Text(2));
				return false;
			}

			// Add sample
			string sampleFileName = pageFolder + "\\" + GeneralUtils.SAMPLE_FILE_NAME;

			string newPCKPath = pageFolder + "\\" + pageName + CommonData.PCK_EXT;

			// Create Sample Image
			SampleImageData sampleData = new SampleImageData();
			sampleData.m_commonData = m_commonData.ConfigData;
			sampleData.m_maxImageSize = new Size(m_commonData.DisplayMaxW, m_commonData.DisplayMaxH);
			sampleData.m_pck = newPCKPath;
			sampleData.m_sampleFileName = sampleFileName;
			sampleData.m_tmpl = tmpl;
			sampleData.m_redirectThumbs = false;
			if (m_commonData.DataBase != null)
			{
				sampleData.m_dataBase = m_commonData.DataBase.Handle;
			}
			if (!TemplateMakerUtils.CreateSampleImageFile(sampleData))
			{
				return false;
			}

			// A successful report from sample creation is not enough; the sample file must also
			// exist.
			if (!File.Exists(sampleFileName))
			{
				return false;
			}

			// Find page location
			int pageNum = PageLocation(tsData, pageType);

			// Add page
			fileTemplateSet.TemplateSet.Pages.Insert(pageNum, newPage);
			return true;

		}

		/// <summary>
		/// Example with pages [Cover, Spread, M1, M2]: a new MiddlePage goes after the last one, at
		/// index 4. When no page of the type exists yet, a cover goes first at 0 and an inside
		/// spread goes after the last cover. A right inside cover goes after the last middle page
		/// or at the end, and anything else goes at the end. If the cover lookup gives -1, the
		/// spread lands at 0.
		/// </summary>
		protected int PageLocation(TemplateSetData tsData, AlbumPageType pageType)
		{
			// Find where to add to array
			int whereToAdd;

			// Add new page after last such type
			whereToAdd = GeneralUtils.FindLastOfType(tsData, pageType);

			if (whereToAdd >= 0)
			{
				whereToAdd++;
			}
			else
			{
				if (pageType == AlbumPageType.CoverPrinted)
				{
					whereToAdd = 0;
				}
				else if (pageType == AlbumPageType.InsideCoverSpread)
				{
					whereToAdd = GeneralUtils.FindLastOfType(tsData, AlbumPageType.CoverPrinted) + 1;
				}
				else if (pageType == AlbumPageType.InsideCoverRight)
				{
					int pageNum = GeneralUtils.FindLastOfType(tsData, AlbumPageType.MiddlePage);
					if (pageNum >= 0)
					{
						whereToAdd = pageNum + 1;
					}
					else
					{
						whereToAdd = tsData.Pages.Count;
					}
				}
				else
				{
					whereToAdd = tsData.Pages.Count;
				}
			}
			return whereToAdd;
		}

		/// <summary>
		/// Middle pages get a centered portrait picture. Inside spreads and executive handles get a
		/// half-page bitmap from CopyHalfPageBitmap, and printed covers get a picture on one half.
		/// Other page types get no elements.
		/// </summary>
		public void AddElementsAccordingToType(TemplateFileSingle pageTmpl, TemplateSetData.Page newPage, 
			AlbumPageType pageType, string pageFolder, bool rightToLeft)
		{
			// Add element according page type
			if (pageType == AlbumPageType.MiddlePage)
			{
				//Picture
				AddPicInMiddle(pageTmpl, newPage);
			}
			else if (pageType == AlbumPageType.InsideCoverSpread)
			{
				// Copy Page bitmap and add to template
				GeneralUtils.AddHalfPageBitmap(pageTmpl, 
					GeneralUtils.CopyHalfPageBitmap(pageFolder),
					pageType, 
					rightToLeft);
			}
			else if (pageType == AlbumPageType.ExecutiveHandle)
			{
				// Copy Page bitmap and add to template
				GeneralUtils.AddHalfPageBitmap(pageTmpl, 
					GeneralUtils.CopyHalfPageBitmap(pageFolder),
					pageType, 
					rightToLeft);
			}
			else if (pageType == AlbumPageType.CoverPrinted)
			{
				AddPicInSpreadMiddle(pageTmpl, newPage, m_rightToLeft);
			}
		}

		/// <summary>
		/// Example with SizeX 400 and SizeY 300: font size and height 30, width 120, left
		/// (int)(280)/2 = 140, top 36 above the given top. The cast applies before the division, so
		/// an odd remainder is dropped: 281 also gives 140.
		/// </summary>
		protected void AddTextInMiddle(TemplateFileSingle pageTmpl, TemplateSetData.Page newPage, double top)
		{
			// Add Text
			TxtInstance txtEl = new TxtInstance();

			// Text
			txtEl.Text = "Insert Album Name";

			// Font = Arial with font size of 1/10 of template height
			txtEl.Font = new Font("Arial", ((float)(pageTmpl.SizeY * 0.1)));

			// Size & Loacation 
			txtEl.HeightReal = pageTmpl.SizeY * 0.1;
			txtEl.WidthReal = txtEl.HeightReal * 4;
			txtEl.LeftReal = (int)(pageTmpl.SizeX - txtEl.WidthReal) / 2;
			txtEl.TopReal = top - txtEl.HeightReal * 1.2;

			txtEl.Alignment = TextAlignTypes.TextAlignType_Center;
			txtEl.AutoFontSize = true;

			pageTmpl.Elements.Add(txtEl);

			GeneralUtils.BringToFrontReadonlyElemets(pageTmpl);
		}

		/// <summary>
		/// Portrait placeholder: its height is 75% of the page and its width two-thirds of that,
		/// centered on the page. SizeY 300 gives 225 by 150 at top 37.5, so PortraitCount is 1 and
		/// LandscapeCount is 0. Returns the top for placing a caption above the picture.
		/// </summary>
		protected double AddPicInMiddle(TemplateFileSingle pageTmpl, TemplateSetData.Page newPage)
		{
			// Add picture
			PicInstance picEl = new PicInstance();

			// Size & Location 
			picEl.HeightReal = pageTmpl.SizeY * 0.75;
			picEl.WidthReal = picEl.HeightReal * 2/3;
			picEl.TopReal = (pageTmpl.SizeY - picEl.HeightReal) / 2;
			picEl.LeftReal = (pageTmpl.SizeX - picEl.WidthReal) / 2;

			pageTmpl.Elements.Add(picEl);

			GeneralUtils.BringToFrontReadonlyElemets(pageTmpl);

			newPage.LandscapeCount = (picEl.HeightReal < picEl.WidthReal)? 1 : 0;
			newPage.PortraitCount = (picEl.HeightReal > picEl.WidthReal)? 1 : 0;

			return picEl.TopReal;
		}

		protected double AddPicInSpreadMiddle(TemplateFileSingle pageTmpl, TemplateSetData.Page newPage, bool rightToLeft)
		{
			// Add picture
			PicInstance picEl = new PicInstance();

			// Size & Location 
			picEl.HeightReal = pageTmpl.SizeY * 0.75;
			picEl.WidthReal = picEl.HeightReal * 2/3;
			picEl.TopReal = (pageTmpl.SizeY - picEl.HeightReal) / 2;
			// Centered in the left half of the spread. For example, SizeX 600 and width 150 give
			// (300 - 150)/2 = 75, and right-to-left moves the picture to 375.
			picEl.LeftReal = ((pageTmpl.SizeX / 2) - picEl.WidthReal) / 2;
			// Right to left - place on the other half
			if (rightToLeft)
			{
				picEl.LeftReal += pageTmpl.SizeX / 2;
			}


			pageTmpl.Elements.Add(picEl);

			GeneralUtils.BringToFrontReadonlyElemets(pageTmpl);

			newPage.LandscapeCount = (picEl.HeightReal < picEl.WidthReal)? 1 : 0;
			newPage.PortraitCount = (picEl.HeightReal > picEl.WidthReal)? 1 : 0;

			return picEl.TopReal;
		}

		/// <summary>
		/// Only softcover types need a spread cover. When the set has no matching spread cover, one
		/// is added with the type's printed cover size.
		/// </summary>
		public void AddSpreadCoverIfNeccessary(string templateSetName, AlbumTypeData albumData)
		{
			if (albumData.BindingMethod != BindingMethodTypes.SoftCover)
			{
				return;
			}

			double coverW = albumData.PrintedCoverSizeX;
			double coverH = albumData.PrintedCoverSizeY;

			// Get template set reference
			FileTemplateSet fileTS = new FileTemplateSet();
			fileTS.ReadTemplateSet(m_commonData.ConfigData.TemplateSetFolder, templateSetName);

			// Find matching Spread cover pages
			ArrayList coverList = new ArrayList();
			if (!GeneralUtils.FindMatchingSpreadCovers(fileTS.TemplateSet, m_commonData.ConfigData.TemplateSetFolder, -1, coverList, true, albumData))
			{
				AddSpreadCover( templateSetName, coverW, coverH );
			}
		}

		/// <summary>
		/// Re-reads the set from disk, adds the cover page and writes the set back, so the new page
		/// is saved.
		/// </summary>
		public void AddSpreadCover( string templateSetName, double coverW, double coverH )
		{
			FileTemplateSet fileTS = new FileTemplateSet();
			fileTS.ReadTemplateSet(m_commonData.ConfigData.TemplateSetFolder, templateSetName);

			// Add cover page
			AddTemplateSetPage(fileTS, AlbumPageType.CoverPrinted, coverW, coverH, false);

			// Update TemplateSet
			fileTS.WriteTemplateSet(m_commonData.ConfigData.TemplateSetFolder, templateSetName);
		}
	}
}
