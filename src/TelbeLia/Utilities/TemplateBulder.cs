using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;

using TelbeLia.Files;
using TelbeLia.Objects;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// The template engine's calls: a template context (the content folders and language) is
	/// opened, used to draw page samples and released; RTF texts are checked against their box.
	/// </summary>
	public static class TemplateBulder
	{
		private const double POINTS_PER_CM = 72 / 2.54;

		// The open contexts: their folders, and the text of empty text elements.
		private static readonly Dictionary<long, KeyValuePair<CommonConfigData, string>> m_templates = new Dictionary<long, KeyValuePair<CommonConfigData, string>>();
		private static long m_lastHandle = 0;

		/// <summary>
		/// Opens a template context on the content folders and language given; emptyText is shown
		/// in the empty text elements of the samples drawn. Gives its handle.
		/// </summary>
		public static long DllInitTemplate(string frameFolder, string packageFolder, string specialFolder, string compositeFolder, string effectFolder,
			string maskFolder, string clipartFolder, string backgroundFolder, string langFolder, string lang, string emptyText)
		{
			CommonConfigData config = new CommonConfigData();
			config.FrameFolder = frameFolder;
			config.PackageFolder = packageFolder;
			config.SpecialFolder = specialFolder;
			config.CompositeBaseFolder = compositeFolder;
			config.EffectFolder = effectFolder;
			config.MaskFolder = maskFolder;
			config.ClipartFolder = clipartFolder;
			config.BackgroundFolder = backgroundFolder;
			config.LangFolder = langFolder;
			config.Lang = lang;
			lock (m_templates)
			{
				m_templates.Add(++m_lastHandle, new KeyValuePair<CommonConfigData, string>(config, emptyText));
				return m_lastHandle;
			}
		}

		/// <summary>
		/// Draws the sample of the page template pckPath, its empty picture slots showing the
		/// picture examplePath, into pageFolder as &lt;example name&gt;_&lt;example extension&gt;
		/// (AlbumSample_.jpg), at screenDpi (printDpi when forPrint). False for a handle that is
		/// not open or a page that can't be read or drawn.
		/// </summary>
		public static bool DllCreateAlbumPage(long template, string examplePath, string pageFolder, string pckPath, int screenDpi, int printDpi, bool forPrint)
		{
			KeyValuePair<CommonConfigData, string> context;
			lock (m_templates)
			{
				if (!m_templates.TryGetValue(template, out context))
				{
					return false;
				}
			}
			pageFolder = TemplateMakerUtils.NativePath(pageFolder);
			examplePath = TemplateMakerUtils.NativePath(examplePath);
			TemplateFileSingle page = new TemplateFileSingle();
			if (!page.ReadTemplate(TemplateMakerUtils.NativePath(pckPath)))
			{
				return false;
			}
			try
			{
				using (Bitmap image = TemplateMakerUtils.DrawPage(page, (forPrint ? printDpi : screenDpi) / 2.54, pageFolder, context.Key, new string[0], examplePath, context.Value))
				{
					return AlbumOrderLoader.SaveImageAsJpeg(image, string.Empty,
						Path.Combine(pageFolder, Path.GetFileNameWithoutExtension(examplePath) + "_" + Path.GetExtension(examplePath)), 90);
				}
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Closes the template context of the handle.
		/// </summary>
		public static void DllReleaseTemplate(long template)
		{
			lock (m_templates)
			{
				m_templates.Remove(template);
			}
		}

		/// <summary>
		/// 1 when the RTF text, in its largest font size (\fs, 12 points without one) and its
		/// first font, fits a box of widthReal by heightReal centimetres; 0 when it is cut.
		/// </summary>
		public static int DllCheckRTFTextForPrint(string rtfText, double widthReal, double heightReal, string langFolder, string lang)
		{
			string text = TemplateMakerUtils.RtfToPlainText(rtfText);
			if (string.IsNullOrEmpty(text.Trim()))
			{
				return 1;
			}
			float size = 0;
			foreach (Match fontSize in Regex.Matches(rtfText, @"\\fs(\d+)"))
			{
				size = Math.Max(size, int.Parse(fontSize.Groups[1].Value) / 2f);
			}
			if (size <= 0)
			{
				size = 12;
			}
			Match fontName = Regex.Match(rtfText, @"\{\\f0[^ ;]* ([^;]+);");
			using (Bitmap bitmap = new Bitmap(1, 1))
			using (Graphics graphics = Graphics.FromImage(bitmap))
			using (Font font = new Font(fontName.Success ? fontName.Groups[1].Value : "Arial", size, GraphicsUnit.Point))
			{
				graphics.PageUnit = GraphicsUnit.Point;
				float width = (float)(widthReal * POINTS_PER_CM);
				SizeF needed = graphics.MeasureString(text, font, (int)width);
				return needed.Width <= width + 0.5f && needed.Height <= heightReal * POINTS_PER_CM + 0.5f ? 1 : 0;
			}
		}
	}
}
