using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

using TelbeLia.Files;
using TelbeLia.Objects;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Draws pages: a page template (real units are centimetres) with its background and
	/// elements in their order, turned and faded as they say. An album page's pictures come from
	/// the album's thumbnails; an empty picture slot of a template set page shows the sample
	/// picture SAMPLE_MAKER_FILE_NAME. Files named by the page are looked for in its folder, then
	/// in the configuration's folder of their kind.
	/// </summary>
	public static class TemplateMakerUtils
	{
		private const double POINTS_PER_CM = 72 / 2.54;

		private static string m_sampleMakerFileName = string.Empty;

		/// <summary>
		/// The picture shown in the empty picture slots of template set pages.
		/// </summary>
		public static string SAMPLE_MAKER_FILE_NAME
		{
			get { return m_sampleMakerFileName; }
			set { m_sampleMakerFileName = value; }
		}

		/// <summary>
		/// Draws the page of data (data.m_tmpl, else read from data.m_pck) into data.m_image, as
		/// large as fits data.m_maxImageSize. False when the page can't be read or drawn.
		/// </summary>
		public static bool CreateAlbumPage(SampleImageData data)
		{
			try
			{
				string pck = NativePath(data.m_pck);
				TemplateFileSingle template = data.m_tmpl;
				if (template == null)
				{
					template = new TemplateFileSingle();
					if (!template.ReadTemplate(pck))
					{
						return false;
					}
				}
				if (template.SizeX <= 0 || template.SizeY <= 0)
				{
					return false;
				}
				double scale = data.m_maxImageSize.Width > 0 && data.m_maxImageSize.Height > 0
					? Math.Min(data.m_maxImageSize.Width / template.SizeX, data.m_maxImageSize.Height / template.SizeY)
					: 96 / 2.54;
				string[] picturesFolders = new string[0];
				if (data.m_redirectThumbs && !string.IsNullOrEmpty(data.m_orderNumber))
				{
					picturesFolders = new string[] { FileAlbumOrder.GetAlbumThumbsFolder(data.m_baseFolder, data.m_orderNumber),
						FileAlbumOrder.GetAlbumPicturesFolder(data.m_baseFolder, data.m_orderNumber) };
				}
				data.m_image = DrawPage(template, scale, Path.GetDirectoryName(pck), data.m_commonData, picturesFolders,
					data.m_redirectThumbs ? null : m_sampleMakerFileName, null);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Draws the page of data (see CreateAlbumPage) and saves it as a JPEG at
		/// data.m_sampleFileName.
		/// </summary>
		public static bool CreateSampleImageFile(SampleImageData data)
		{
			return CreateAlbumPage(data) && AlbumOrderLoader.SaveImageAsJpeg(data.m_image, string.Empty, NativePath(data.m_sampleFileName), 90);
		}

		/// <summary>
		/// path with the '' separators the program's paths are built with turned into this
		/// system's separator.
		/// </summary>
		internal static string NativePath(string path)
		{
			return path == null ? null : path.Replace('\\', Path.DirectorySeparatorChar);
		}

		/// <summary>
		/// The page template drawn at scale pixels a centimetre. Its files are looked for in
		/// pageFolder then in the folders of config; its pictures in picturesFolders then in
		/// pageFolder; an empty picture slot shows samplePicture and an empty text element
		/// emptyText (when they are not null).
		/// </summary>
		internal static Bitmap DrawPage(TemplateFileSingle template, double scale, string pageFolder, CommonConfigData config, string[] picturesFolders, string samplePicture, string emptyText)
		{
			Bitmap page = new Bitmap(Math.Max(1, (int)Math.Round(template.SizeX * scale)), Math.Max(1, (int)Math.Round(template.SizeY * scale)), PixelFormat.Format24bppRgb);
			Finder finder = new Finder(pageFolder, config, picturesFolders);
			using (Graphics graphics = Graphics.FromImage(page))
			{
				graphics.SmoothingMode = SmoothingMode.AntiAlias;
				graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
				graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				graphics.Clear(Color.White);
				DrawBackground(graphics, template.BgElement, new RectangleF(0, 0, page.Width, page.Height), finder);
				// A stable sort: elements of the same order keep the order of the file.
				foreach (TmplFileElement element in template.Elements.Cast<TmplFileElement>().OrderBy(e => e.Order))
				{
					RectangleF bounds = new RectangleF((float)(element.LeftReal * scale), (float)(element.TopReal * scale),
						(float)(element.WidthReal * scale), (float)(element.HeightReal * scale));
					if (bounds.Width < 1 || bounds.Height < 1)
					{
						continue;
					}
					GraphicsState state = graphics.Save();
					graphics.TranslateTransform(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
					graphics.RotateTransform(element.Rotate);
					graphics.TranslateTransform(-bounds.Width / 2, -bounds.Height / 2);
					DrawElement(graphics, element, new RectangleF(0, 0, bounds.Width, bounds.Height), scale, finder, samplePicture, emptyText);
					graphics.Restore(state);
				}
			}
			return page;
		}

		private static void DrawBackground(Graphics graphics, BgFileElement background, RectangleF bounds, Finder finder)
		{
			if (background == null)
			{
				return;
			}
			if (background.Type != BgFileElement.BgType.BgType_MultipleImages)
			{
				Fill(graphics, background.BackColor, bounds);
				if (background.Type == BgFileElement.BgType.BgType_SingleColorWithImage)
				{
					using (Bitmap picture = Load(finder.FindBackground(background.BgPicture)))
					{
						DrawPicture(graphics, picture, bounds, false, background.Opacity, null);
					}
				}
				return;
			}
			bool vertical = background.Layout == BgFileElement.BackgroundLayout.Vertical;
			float start = vertical ? bounds.Top : bounds.Left;
			foreach (BgFileElement.MultipleBgItem item in background.Items)
			{
				float size = (float)(item.RelativeWidth * (vertical ? bounds.Height : bounds.Width));
				RectangleF part = vertical ? new RectangleF(bounds.Left, start, bounds.Width, size) : new RectangleF(start, bounds.Top, size, bounds.Height);
				Fill(graphics, item.BackColor, part);
				PicInstance picture = item.Template as PicInstance;
				if (picture != null && !string.IsNullOrEmpty(picture.FileName))
				{
					using (Bitmap image = Load(finder.FindBackground(picture.FileName)))
					{
						DrawPicture(graphics, ApplyActions(image, picture), part, false, picture.Opacity, null);
					}
				}
				start += size;
			}
		}

		private static void DrawElement(Graphics graphics, TmplFileElement element, RectangleF bounds, double scale, Finder finder, string samplePicture, string emptyText)
		{
			if (element is PicInstance)
			{
				PicInstance picture = (PicInstance)element;
				string path = string.IsNullOrEmpty(picture.FileName) ? samplePicture : finder.FindPicture(picture.FileName);
				Fill(graphics, picture.BackColor, bounds);
				using (Bitmap image = Load(path))
				{
					DrawPicture(graphics, ApplyActions(image, picture), bounds, picture.Trim == AutoTrimTypes.Fit, picture.Opacity, finder.FindMask(picture.Mask));
				}
				if (picture.FrameBorder > 0)
				{
					float width = (float)(picture.FrameBorder * scale);
					using (Pen pen = new Pen(picture.FrameBorderColor, width))
					{
						graphics.DrawRectangle(pen, bounds.X + width / 2, bounds.Y + width / 2, bounds.Width - width, bounds.Height - width);
					}
				}
			}
			else if (element is BmpInstance)
			{
				using (Bitmap image = Load(finder.FindClipart(((BmpInstance)element).Path)))
				{
					DrawPicture(graphics, image, bounds, true, element.Opacity, finder.FindMask(element.Mask));
				}
			}
			else if (element is TxtInstance)
			{
				TxtInstance text = (TxtInstance)element;
				StringFormat format = new StringFormat();
				format.Alignment = text.Alignment == TextAlignTypes.TextAlignType_Center ? StringAlignment.Center
					: text.Alignment == TextAlignTypes.TextAlignType_Right ? StringAlignment.Far : StringAlignment.Near;
				if (!text.MultiLine)
				{
					format.FormatFlags |= StringFormatFlags.NoWrap;
				}
				Font font = text.Font ?? new Font("Arial", 12);
				string value = string.IsNullOrEmpty(text.Text) ? emptyText : text.Text;
				if (text.Shadow)
				{
					RectangleF shadow = bounds;
					shadow.Offset(text.ShadowOffsetX, text.ShadowOffsetY);
					DrawText(graphics, value, font, text.ShadowColor, text.Opacity, shadow, scale, format);
				}
				DrawText(graphics, value, font, text.ForeColor, text.Opacity, bounds, scale, format);
			}
			else if (element is RTFTextInstance)
			{
				RTFTextInstance text = (RTFTextInstance)element;
				if (text.PreviweBitmap != null)
				{
					DrawPicture(graphics, new Bitmap(text.PreviweBitmap), bounds, true, text.Opacity, null);
				}
				else
				{
					Color color;
					using (Font font = RtfFont(text.Text, out color))
					{
						DrawText(graphics, string.IsNullOrEmpty(text.SimpleText) ? RtfToPlainText(text.Text) : text.SimpleText,
							font, color, text.Opacity, bounds, scale, new StringFormat());
					}
				}
			}
			else if (element is HtmlTextInstance)
			{
				string html = ((HtmlTextInstance)element).Text ?? string.Empty;
				DrawText(graphics, Regex.Replace(html, "<[^>]*>", string.Empty), new Font("Arial", 12), Color.Black, element.Opacity, bounds, scale, new StringFormat());
			}
			else if (element is BarcodeInstance)
			{
				BarcodeInstance barcode = (BarcodeInstance)element;
				Fill(graphics, barcode.BarcodeBackColor, bounds);
				StringFormat format = new StringFormat();
				format.Alignment = format.LineAlignment = StringAlignment.Center;
				DrawText(graphics, barcode.Value, new Font("Arial", 12), barcode.BarcodeForeColor, element.Opacity, bounds, scale, format);
			}
		}

		private static void Fill(Graphics graphics, Color color, RectangleF bounds)
		{
			if (!color.IsEmpty && color.A > 0)
			{
				using (Brush brush = new SolidBrush(color))
				{
					graphics.FillRectangle(brush, bounds);
				}
			}
		}

		// Draws text in font (its size in points, drawn at scale) and color faded to opacity.
		private static void DrawText(Graphics graphics, string text, Font font, Color color, int opacity, RectangleF bounds, double scale, StringFormat format)
		{
			if (string.IsNullOrEmpty(text))
			{
				return;
			}
			float size = (float)(font.SizeInPoints / POINTS_PER_CM * scale);
			using (Font scaled = new Font(font.FontFamily, Math.Max(1f, size), font.Style, GraphicsUnit.Pixel))
			using (Brush brush = new SolidBrush(Color.FromArgb(color.A * Clamp(opacity) / 100, color)))
			{
				graphics.DrawString(text, scaled, brush, bounds, format);
			}
		}

		// Draws picture (disposed here) into bounds: whole inside them when fit, else filling
		// them with its middle; faded to opacity; masked by the brightness of the mask file.
		private static void DrawPicture(Graphics graphics, Bitmap picture, RectangleF bounds, bool fit, int opacity, string mask)
		{
			if (picture == null)
			{
				return;
			}
			using (picture)
			{
				float scale = fit ? Math.Min(bounds.Width / picture.Width, bounds.Height / picture.Height)
					: Math.Max(bounds.Width / picture.Width, bounds.Height / picture.Height);
				SizeF size = new SizeF(picture.Width * scale, picture.Height * scale);
				RectangleF target = new RectangleF(bounds.X + (bounds.Width - size.Width) / 2, bounds.Y + (bounds.Height - size.Height) / 2, size.Width, size.Height);
				Bitmap layer = new Bitmap(Math.Max(1, (int)Math.Ceiling(bounds.Width)), Math.Max(1, (int)Math.Ceiling(bounds.Height)), PixelFormat.Format32bppArgb);
				using (layer)
				{
					using (Graphics layerGraphics = Graphics.FromImage(layer))
					{
						layerGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
						layerGraphics.DrawImage(picture, target.X - bounds.X, target.Y - bounds.Y, target.Width, target.Height);
					}
					using (Bitmap maskImage = Load(mask))
					{
						if (maskImage != null)
						{
							ApplyMask(layer, maskImage);
						}
					}
					using (ImageAttributes attributes = new ImageAttributes())
					{
						ColorMatrix matrix = new ColorMatrix();
						matrix.Matrix33 = Clamp(opacity) / 100f;
						attributes.SetColorMatrix(matrix);
						graphics.DrawImage(layer, new Rectangle((int)bounds.X, (int)bounds.Y, layer.Width, layer.Height),
							0, 0, layer.Width, layer.Height, GraphicsUnit.Pixel, attributes);
					}
				}
			}
		}

		// Takes the alpha of each pixel of layer from the brightness of mask stretched over it.
		private static void ApplyMask(Bitmap layer, Bitmap mask)
		{
			using (Bitmap stretched = new Bitmap(mask, layer.Width, layer.Height))
			{
				Rectangle all = new Rectangle(0, 0, layer.Width, layer.Height);
				BitmapData layerData = layer.LockBits(all, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
				BitmapData maskData = stretched.LockBits(all, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
				try
				{
					int[] pixels = new int[layer.Width * layer.Height];
					int[] maskPixels = new int[pixels.Length];
					for (int y = 0; y < layer.Height; y++)
					{
						System.Runtime.InteropServices.Marshal.Copy(layerData.Scan0 + y * layerData.Stride, pixels, y * layer.Width, layer.Width);
						System.Runtime.InteropServices.Marshal.Copy(maskData.Scan0 + y * maskData.Stride, maskPixels, y * layer.Width, layer.Width);
					}
					for (int i = 0; i < pixels.Length; i++)
					{
						Color maskColor = Color.FromArgb(maskPixels[i]);
						int alpha = ((pixels[i] >> 24) & 0xFF) * ((maskColor.R + maskColor.G + maskColor.B) / 3) / 255;
						pixels[i] = (pixels[i] & 0x00FFFFFF) | (alpha << 24);
					}
					for (int y = 0; y < layer.Height; y++)
					{
						System.Runtime.InteropServices.Marshal.Copy(pixels, y * layer.Width, layerData.Scan0 + y * layerData.Stride, layer.Width);
					}
				}
				finally
				{
					stretched.UnlockBits(maskData);
					layer.UnlockBits(layerData);
				}
			}
		}

		// image with the crops and flips of picture's actions done, in their order.
		private static Bitmap ApplyActions(Bitmap image, PicInstance picture)
		{
			if (image == null)
			{
				return null;
			}
			foreach (string action in picture.Actions)
			{
				double left = 0, top = 0, right = 0, bottom = 0;
				bool flipH = false, flipV = false;
				if (ImageAction.GetCropParams(action, ref left, ref top, ref right, ref bottom))
				{
					Rectangle crop = Rectangle.FromLTRB((int)(image.Width * left / 100), (int)(image.Height * top / 100),
						image.Width - (int)(image.Width * right / 100), image.Height - (int)(image.Height * bottom / 100));
					if (crop.Width > 0 && crop.Height > 0)
					{
						Bitmap cropped = image.Clone(crop, image.PixelFormat);
						image.Dispose();
						image = cropped;
					}
				}
				else if (ImageAction.GetFlipParam(action, ref flipH, ref flipV))
				{
					image.RotateFlip(flipH && flipV ? RotateFlipType.RotateNoneFlipXY : flipH ? RotateFlipType.RotateNoneFlipX
						: flipV ? RotateFlipType.RotateNoneFlipY : RotateFlipType.RotateNoneFlipNone);
				}
			}
			return image;
		}

		private static Bitmap Load(string path)
		{
			return string.IsNullOrEmpty(path) ? null : ImageUtil.SafeOpenBitmap(path);
		}

		private static int Clamp(int opacity)
		{
			return Math.Max(0, Math.Min(100, opacity));
		}

		/// <summary>
		/// The font and colour an RTF text starts in, from the control words before its first
		/// text: \f (in the font table; else \deff), \fs (half points; 12 points without one),
		/// \b, \i and \cf (in the colour table; its first colour without one, black if "auto").
		/// </summary>
		internal static Font RtfFont(string rtf, out Color color)
		{
			rtf = rtf ?? string.Empty;
			string start = Regex.Match(Regex.Replace(rtf, @"\{\\(\*|fonttbl|colortbl|stylesheet|info)[^{}]*(\{[^{}]*\}[^{}]*)*\}", string.Empty),
				@"^(\s|[{}]|\\[a-zA-Z]+-?\d* ?)*").Value;
			Match font = Regex.Match(start, @"\\f(\d+)");
			font = Regex.Match(rtf, @"\{\\f" + (font.Success ? font.Groups[1].Value : Regex.Match(rtf, @"\\deff(\d+)").Groups[1].Value) + @"(?!\d)(\\[a-zA-Z]+-?\d*)* ?([^;{}\\]+);");
			Match size = Regex.Match(start, @"\\fs(\d+)");
			FontStyle style = (Regex.IsMatch(start, @"\\b(?![a-zA-Z0])") ? FontStyle.Bold : FontStyle.Regular)
				| (Regex.IsMatch(start, @"\\i(?![a-zA-Z0])") ? FontStyle.Italic : FontStyle.Regular);
			string[] colors = Regex.Match(rtf, @"\{\\colortbl([^{}]*)\}").Groups[1].Value.Split(';');
			Match index = Regex.Match(start, @"\\cf(\d+)");
			int entry = index.Success ? int.Parse(index.Groups[1].Value) : 0;
			Match red = Regex.Match(entry < colors.Length - 1 ? colors[entry] : string.Empty, @"\\red(\d+)\\green(\d+)\\blue(\d+)");
			color = red.Success ? Color.FromArgb(int.Parse(red.Groups[1].Value), int.Parse(red.Groups[2].Value), int.Parse(red.Groups[3].Value)) : Color.Black;
			return new Font(font.Success ? font.Groups[2].Value.Trim() : "Arial", size.Success ? int.Parse(size.Groups[1].Value) / 2f : 12, style);
		}

		/// <summary>
		/// The plain text of an RTF text: its groups of destinations ({\*...}, font and colour
		/// tables) and control words left out, \par and \line as line breaks.
		/// </summary>
		internal static string RtfToPlainText(string rtf)
		{
			if (string.IsNullOrEmpty(rtf) || !rtf.StartsWith("{\\rtf"))
			{
				return rtf ?? string.Empty;
			}
			string text = Regex.Replace(rtf, @"\{\\(\*|fonttbl|colortbl|stylesheet|info)[^{}]*(\{[^{}]*\}[^{}]*)*\}", string.Empty);
			text = Regex.Replace(text, @"\\(par|line)\b ?", "\n");
			text = Regex.Replace(text, @"\\'([0-9a-fA-F]{2})", delegate(Match m) { return ((char)Convert.ToInt32(m.Groups[1].Value, 16)).ToString(); });
			text = Regex.Replace(text, @"\\u(-?\d+)\??", delegate(Match m) { return ((char)(ushort)short.Parse(m.Groups[1].Value)).ToString(); });
			text = Regex.Replace(text, @"\\[a-zA-Z]+-?\d* ?", string.Empty);
			text = Regex.Replace(text, @"\\([\\{}])", "$1");
			return text.Replace("{", string.Empty).Replace("}", string.Empty).Replace("\r", string.Empty).Trim('\n');
		}

		// Looks files of a page up: in the page's folder, then the folder of their kind.
		private class Finder
		{
			private readonly string m_pageFolder;
			private readonly CommonConfigData m_config;
			private readonly string[] m_picturesFolders;

			public Finder(string pageFolder, CommonConfigData config, string[] picturesFolders)
			{
				m_pageFolder = pageFolder;
				m_config = config;
				m_picturesFolders = picturesFolders;
			}

			public string FindPicture(string name)
			{
				return Find(name, m_picturesFolders.Concat(new string[] { m_pageFolder }).ToArray());
			}

			public string FindBackground(string name)
			{
				return Find(name, new string[] { m_pageFolder, m_config == null ? null : m_config.BackgroundFolder }.Concat(m_picturesFolders).ToArray());
			}

			public string FindClipart(string name)
			{
				string path = Find(name, m_pageFolder, m_config == null ? null : m_config.ClipartFolder);
				// A clipart of a theme lies in a subfolder of the clipart folder until the page is saved.
				if (path == null && !string.IsNullOrEmpty(name) && m_config != null && Directory.Exists(m_config.ClipartFolder))
				{
					path = Directory.GetFiles(m_config.ClipartFolder, Path.GetFileName(NativePath(name)), SearchOption.AllDirectories).FirstOrDefault();
				}
				return path;
			}

			public string FindMask(string name)
			{
				return Find(name, m_pageFolder, m_config == null ? null : m_config.MaskFolder);
			}

			// The first folder holding name (its own path when it is a file); null when none.
			private static string Find(string name, params string[] folders)
			{
				if (string.IsNullOrEmpty(name))
				{
					return null;
				}
				name = NativePath(name);
				if (File.Exists(name))
				{
					return name;
				}
				foreach (string folder in folders)
				{
					if (!string.IsNullOrEmpty(folder))
					{
						string path = Path.Combine(folder, Path.GetFileName(name));
						if (File.Exists(path))
						{
							return path;
						}
					}
				}
				return null;
			}
		}
	}
}
