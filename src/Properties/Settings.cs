/*
 * Gives typed access to per-user layout values of the main form and the elements list: panel sizes
 * and visibility, list column widths, window placement, grid options and thumbnail size. Each
 * property reads and writes the base class's indexer under a key equal to its own name, and casts
 * the stored object back to the property's type. When no stored value exists, the string in
 * DefaultSettingValueAttribute is converted to that type and returned instead. All callers go
 * through the single shared instance from Default. New values stay in memory until Save is called
 * on that instance.
 */
namespace AlbumMaker.Properties
{
	/// <summary>
	/// The user's settings of the main form and the elements list: panel sizes, grid and thumbnails.
	/// They are kept per user by the framework's settings provider.
	/// </summary>
	internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
	{
		/// <summary>
		/// Created once, when the class is first used. Synchronized wraps the instance so that
		/// access from several threads is serialized, and all callers then share the same in-memory
		/// values.
		/// </summary>
		private static Settings m_defaultInstance = (Settings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

		/// <summary>
		/// The settings of this user.
		/// </summary>
		public static Settings Default
		{
			// Always returns the one instance created above. A new Settings would not see unsaved
			// changes made through this one.
			get { return m_defaultInstance; }
		}

		/// <summary>
		/// UserScoped makes the value writable and stored per user. The default "60" is converted
		/// to the int 60 when the user has no stored value.
		/// </summary>
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("60")]
		public int ElementsListFrm_CH1_Width
		{
			// The key string must match the property name exactly, or the settings lookup fails.
			// The cast unboxes, so the stored value has to be an int, not another numeric type.
			get { return (int)this["ElementsListFrm_CH1_Width"]; }
			set { this["ElementsListFrm_CH1_Width"] = value; }
		}

		/// <summary>
		/// The second column's default of 100 is the only column width that differs from 60.
		/// </summary>
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("100")]
		public int ElementsListFrm_CH2_Width
		{
			get { return (int)this["ElementsListFrm_CH2_Width"]; }
			set { this["ElementsListFrm_CH2_Width"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("60")]
		public int ElementsListFrm_CH3_Width
		{
			get { return (int)this["ElementsListFrm_CH3_Width"]; }
			set { this["ElementsListFrm_CH3_Width"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("60")]
		public int ElementsListFrm_CH4_Width
		{
			get { return (int)this["ElementsListFrm_CH4_Width"]; }
			set { this["ElementsListFrm_CH4_Width"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("60")]
		public int ElementsListFrm_CH5_Width
		{
			get { return (int)this["ElementsListFrm_CH5_Width"]; }
			set { this["ElementsListFrm_CH5_Width"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("60")]
		public int ElementsListFrm_CH6_Width
		{
			get { return (int)this["ElementsListFrm_CH6_Width"]; }
			set { this["ElementsListFrm_CH6_Width"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("60")]
		public int ElementsListFrm_CH7_Width
		{
			get { return (int)this["ElementsListFrm_CH7_Width"]; }
			set { this["ElementsListFrm_CH7_Width"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("60")]
		public int ElementsListFrm_CH8_Width
		{
			get { return (int)this["ElementsListFrm_CH8_Width"]; }
			set { this["ElementsListFrm_CH8_Width"] = value; }
		}

		/// <summary>
		/// The default string is parsed by the Size converter as width 560 and height 300.
		/// </summary>
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("560, 300")]
		public global::System.Drawing.Size ElementsListFrm_ClientSize
		{
			get { return (global::System.Drawing.Size)this["ElementsListFrm_ClientSize"]; }
			set { this["ElementsListFrm_ClientSize"] = value; }
		}

		/// <summary>
		/// Parsed as a Point with X 100 and Y 100.
		/// </summary>
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("100, 100")]
		public global::System.Drawing.Point ElementsListFrm_Location
		{
			get { return (global::System.Drawing.Point)this["ElementsListFrm_Location"]; }
			set { this["ElementsListFrm_Location"] = value; }
		}

		/// <summary>
		/// Parsed as an 80 by 80 Size.
		/// </summary>
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("80, 80")]
		public global::System.Drawing.Size MainForm_AlbPicThumbnail_Size
		{
			get { return (global::System.Drawing.Size)this["MainForm_AlbPicThumbnail_Size"]; }
			set { this["MainForm_AlbPicThumbnail_Size"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("150")]
		public int MainForm_BottomPanel_Height
		{
			get { return (int)this["MainForm_BottomPanel_Height"]; }
			set { this["MainForm_BottomPanel_Height"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool MainForm_BottomPanel_Hide
		{
			get { return (bool)this["MainForm_BottomPanel_Hide"]; }
			set { this["MainForm_BottomPanel_Hide"] = value; }
		}

		/// <summary>
		/// "Silver" is turned into the named color Color.Silver by the color converter.
		/// </summary>
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("Silver")]
		public global::System.Drawing.Color MainForm_Grid_Color
		{
			get { return (global::System.Drawing.Color)this["MainForm_Grid_Color"]; }
			set { this["MainForm_Grid_Color"] = value; }
		}

		/// <summary>
		/// Kept as a plain int, default 0. How values map to alignments is decided by the code that
		/// reads it.
		/// </summary>
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("0")]
		public int MainForm_Grid_HorizontalAlignment
		{
			get { return (int)this["MainForm_Grid_HorizontalAlignment"]; }
			set { this["MainForm_Grid_HorizontalAlignment"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool MainForm_Grid_Show
		{
			get { return (bool)this["MainForm_Grid_Show"]; }
			set { this["MainForm_Grid_Show"] = value; }
		}

		/// <summary>
		/// A SizeF, so the grid spacing may be fractional. The default gives 10 by 10.
		/// </summary>
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("10, 10")]
		public global::System.Drawing.SizeF MainForm_Grid_Size
		{
			get { return (global::System.Drawing.SizeF)this["MainForm_Grid_Size"]; }
			set { this["MainForm_Grid_Size"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool MainForm_Grid_Snap
		{
			get { return (bool)this["MainForm_Grid_Snap"]; }
			set { this["MainForm_Grid_Snap"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("0")]
		public int MainForm_Grid_VerticalAlignment
		{
			get { return (int)this["MainForm_Grid_VerticalAlignment"]; }
			set { this["MainForm_Grid_VerticalAlignment"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool MainForm_LeftPanel_Hide
		{
			get { return (bool)this["MainForm_LeftPanel_Hide"]; }
			set { this["MainForm_LeftPanel_Hide"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("200")]
		public int MainForm_LeftPanel_Width
		{
			get { return (int)this["MainForm_LeftPanel_Width"]; }
			set { this["MainForm_LeftPanel_Width"] = value; }
		}

		/// <summary>
		/// The only flag here whose default is True, so the tip is shown until the user turns it
		/// off.
		/// </summary>
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool MainForm_MoveTip_Show
		{
			get { return (bool)this["MainForm_MoveTip_Show"]; }
			set { this["MainForm_MoveTip_Show"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool MainForm_RightPanel_Hide
		{
			get { return (bool)this["MainForm_RightPanel_Hide"]; }
			set { this["MainForm_RightPanel_Hide"] = value; }
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("200")]
		public int MainForm_RightPanel_Width
		{
			// Same default of 200 as the left panel width.
			get { return (int)this["MainForm_RightPanel_Width"]; }
			set { this["MainForm_RightPanel_Width"] = value; }
		}
	}
}
