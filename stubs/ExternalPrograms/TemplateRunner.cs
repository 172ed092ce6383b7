// Stand-in for the template editor (TelbeLia.TemplateRunner), an external program that edits a page
// template or a frame and blocks until the user closes it. The editor is not here: every call
// answers "not edited" and leaves the files as they are.
using System.Windows.Forms;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace TelbeLia
{
	/// <summary>
	/// Runs the template editor.
	/// </summary>
	public class TemplateRunner
	{
		/// <summary>
		/// The template editor's entry points.
		/// </summary>
		public class TemplateMaker
		{
			/// <summary>
			/// Edits an album page template. False: the editor is not here, nothing was edited.
			/// </summary>
			public static bool EditAlbumPage(string pckPath, string samplePath, UnitTypes unit, bool binding, bool allowMultipleBackground)
			{
				return false;
			}

			/// <summary>
			/// Edits an album page template. False: the editor is not here, nothing was edited.
			/// </summary>
			public static bool EditAlbumPage(string pckPath, string samplePath, bool binding, bool allowMultipleBackground, bool isLabUser, UnitTypes unit)
			{
				return false;
			}

			/// <summary>
			/// Edits an album page template and tells whether the page changed. False: the editor
			/// is not here, nothing was edited.
			/// </summary>
			public static bool EditAlbumPage(string pckPath, string thumbsFolder, string samplePath, bool allowMultipleBackground, bool isLabUser,
				CommonConfigData config, bool editBoundPages, StubTextUtil stubTexts, PaintEventHandler spreadLines, ref bool pageChanged)
			{
				pageChanged = false;
				return false;
			}

			/// <summary>
			/// Makes a new template of the type. False: the editor is not here, nothing was made.
			/// </summary>
			public static bool MakeTemplate(TemplateSingleTypes type)
			{
				return false;
			}

			/// <summary>
			/// Edits the named template. False: the editor is not here, nothing was edited.
			/// </summary>
			public static bool EditTemplate(TemplateSingleTypes type, string name)
			{
				return false;
			}
		}
	}
}
