/*
 * A WinForms user control that lets the user pick a physical album type, filtered by category, and
 * then one of that type's covers. OnLoad filters the shared album list into m_physAlbums and then
 * calls BuildCmbAlbumCatigory. That fills the category combo and calls BuildAlbumTypeView, which
 * fills the list box and selects an item. Selecting an item reads the type's template set, shows
 * its size, page and price details, and rebuilds the cover combo. The chosen type, template set
 * and cover are kept in fields and reported through the SelectAlbumType and SelectAlbumCover
 * events. CommonData must be set before the control loads; without it OnLoad populates nothing.
 */
using System;
using System.Reflection;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using TelbeLia;
using TelbeLia.Objects;
using TelbeLia.Utilities;
using AlbumMaker.Utils;
using TelbeLia.Files;
using TelbeLia.Controls;

namespace AlbumMaker
{
	/// <summary>
	/// Summary description for SelectAlbumTypeCtrl.
	/// </summary>
	public class SelectAlbumTypeCtrl : System.Windows.Forms.UserControl
	{
		#region class AlbumTypesListItem
		/// <summary>
		/// List box entry that pairs a TemplateFileAlbumType with a preview image loaded once, at
		/// construction. ToString supplies the album name the list box displays.
		/// </summary>
		protected class AlbumTypesListItem
		{
			TelbeLia.Files.TemplateFileAlbumType m_templateFileAlbumType = null;
			Image                              m_preview = null;
		
			public TemplateFileAlbumType TemplateFileAlbumType
			{
				get{return m_templateFileAlbumType;}
			}
			public Image Preview
			{
				get{return m_preview;}
			}

			/// <summary>
			/// Tries each preview picture in order and keeps the first one CreateImage can load. If
			/// there are no preview pictures or none of them load, Preview stays null and callers
			/// show the default album image instead. A null argument leaves both fields null.
			/// </summary>
			public AlbumTypesListItem(TemplateFileAlbumType templateFileAlbumType, CommonData commonData)
			{
				if(templateFileAlbumType != null)
				{
					this.m_templateFileAlbumType = templateFileAlbumType;

					if(m_templateFileAlbumType.AlbumTypeData.PreviewPictures != null)
					{
						foreach(PreviewPictureData previewPictureData in m_templateFileAlbumType.AlbumTypeData.PreviewPictures)
						{
							// The path is AlbumFolder, then the album type name, then the picture
							// file name; for example AlbumFolder\Classic\p1.jpg. The assignment
							// inside the condition lets the loop stop at the first image that
							// loads.
							if((m_preview = CreateImage(Path.Combine(Path.Combine(commonData.ConfigData.AlbumFolder,
									                                              m_templateFileAlbumType.AlbumTypeData.Name), 
									                                 previewPictureData.PictureFileName)))  != null) break;
						}
					}
				}
			}

			public override string ToString()
			{
				return(m_templateFileAlbumType.AlbumTypeData.Name);
			}
		}
		#endregion

		#region class CmbAlbumCoversItem
		/// <summary>
		/// Cover combo entry in one of two forms. An editable cover keeps its folder or template
		/// path as a string in CoverData; a fixed cover keeps its AlbumCoverData. IsExternalCover
		/// and IsSpeadCover are always opposites of the one flag.
		/// </summary>
		protected class CmbAlbumCoversItem
		{
			string m_name = string.Empty;
			bool   m_isEditableCover = true;
			object m_coverData = null;
			string m_description = string.Empty;
			Image  m_preview = null;

			public string Name
			{
				get { return m_name; }
			}

			public Image Preview
			{
				get { return m_preview; }
			}

			public bool IsExternalCover
			{
				get { return !m_isEditableCover; }
			}

			public bool IsSpeadCover
			{
				get { return m_isEditableCover; }
			}

			public string Description
			{
				get { return m_description; }
			}

			public object CoverData
			{
				get { return m_coverData; }
			}

			/// <summary>
			/// Editable-cover entry. The price is looked up with empty material and colour. Preview
			/// loads SampleImage.jpg from the cover path, and null means the caller falls back to
			/// the default image.
			/// </summary>
			public CmbAlbumCoversItem(TemplateFileAlbumType templateFileAlbumType, CommonData commonData, string name, string editableCoverPath, int index)
			{
				m_name = name;
				m_isEditableCover = true;
				m_coverData = editableCoverPath;
				double price = OrderPriceData.GetCoverPrice(OrderPriceData.GetAlbumPriceData(commonData.Prices, templateFileAlbumType.AlbumTypeData.Name, commonData.CustomerData.Number), string.Empty, string.Empty);

				string priceText = "";
				// HidePrice always wins; otherwise a price of exactly zero also leaves the price
				// text empty.
				if (commonData.LocalConfig.HidePrice)
				{
					priceText = "";
				}
				else if (price != 0)
				{
					priceText = " " + commonData.GetPriceWithCurrency(price);
				}

				// An index of zero or less adds no number. With index 2 and price text " $5" the
				// description becomes "<text 40016> 2  $5"; with index -1 it becomes "<text 40016>
				// $5".
				this.m_description = ApplicationTexts.Global.Text(40016) + " " + (index > 0 ? index.ToString() + " " : string.Empty) + priceText;
				this.m_preview = CreateImage(Path.Combine(editableCoverPath, "SampleImage.jpg"));
			}

			/// <summary>
			/// Fixed-cover entry. The price is looked up by the cover's material and colour, and
			/// the preview comes from the cover picture in the album type's folder.
			/// </summary>
			public CmbAlbumCoversItem(TemplateFileAlbumType templateFileAlbumType, CommonData commonData, string name, AlbumCoverData albumCoverData)
			{
				m_name = name;
				m_isEditableCover = false;
				m_coverData = albumCoverData;
				double price = OrderPriceData.GetCoverPrice(OrderPriceData.GetAlbumPriceData(commonData.Prices, templateFileAlbumType.AlbumTypeData.Name, commonData.CustomerData.Number), albumCoverData.Material, albumCoverData.Color);
				string priceText = "";
				if (commonData.LocalConfig.HidePrice)
				{
					priceText = "";
				}
				else if (price != 0)
				{
					priceText = ", " + commonData.GetPriceWithCurrency(price);
				}
				// For example Material "Leather", Color "Black" and hidden prices give "Leather,
				// Black". A nonzero price adds ", " and the formatted price.
				this.m_description = string.Format("{0}, {1}{2}", albumCoverData.Material, albumCoverData.Color, priceText);
				this.m_preview = CreateImage(Path.Combine(commonData.ConfigData.AlbumFolder, Path.Combine(templateFileAlbumType.AlbumTypeData.Name , albumCoverData.PictureFileName)));
			}

			public override string ToString()
			{
				return this.m_description;
			}
		}
		#endregion

		/// <summary>
		/// Parameters carry the newly selected type, its loaded template set, and the selected
		/// cover (a path string, an AlbumCoverData or null).
		/// </summary>
		public delegate void SelectAlbumTypeHandler(object sender, TemplateFileAlbumType templateFileAlbumType, FileTemplateSet fileTemplateSet);
		public delegate void SelectAlbumCoverHandler(object sender, object coverData);
		/// <summary>
		/// This declaration hides the inherited Control.DoubleClick. It is raised only from
		/// lboxAlbumTypes_DoubleClick, with this control as sender.
		/// </summary>
		public event EventHandler DoubleClick;
		public event SelectAlbumTypeHandler SelectAlbumType;
		public event SelectAlbumCoverHandler SelectAlbumCover;

		/// <summary>
		/// Extended window styles that CreateParams adds for right-to-left mirroring.
		/// </summary>
		private const Int32 WS_EX_NOINHERITLAYOUT = 0x00100000;
		private const Int32 WS_EX_LAYOUTRTL = 0x00400000;
		/// <summary>
		/// Used by OnLoad to sort the sample album names before Array.BinarySearch looks them up.
		/// </summary>
		private static CaseInsensitiveComparer m_caseInsensitiveComparer = new CaseInsensitiveComparer(System.Globalization.CultureInfo.InvariantCulture);

		private CommonData				m_commonData = null;
		/// <summary>
		/// Albums that passed validation and the sample filter in OnLoad. BuildAlbumTypeView reads
		/// only this list.
		/// </summary>
		private List<TemplateFileAlbumType> m_physAlbums = new List<TemplateFileAlbumType>();
		/// <summary>
		/// When this is null or empty, GetSampleAlbumsTypes reads the orders from disk and stores
		/// them here.
		/// </summary>
		private ArrayList					m_existingOrders = null;
		private bool						m_allowSelectAlbumCover = true;
		/// <summary>
		/// Category currently shown. It starts empty so that the first commit, with ALL selected,
		/// always builds the list.
		/// </summary>
		private string					m_category = string.Empty;
		/// <summary>
		/// The current selection. OnLboxAlbumTypesSelectedIndexChanged sets both fields to null
		/// when the template set cannot be read.
		/// </summary>
		private TemplateFileAlbumType		m_templateFileAlbumType = null;
		private FileTemplateSet			m_fileTemplateSet = null;
		/// <summary>
		/// When true, BuildAlbumTypeView also requires CanReorderAlbum to accept each album type.
		/// </summary>
		protected bool						m_reorderAlbum = false;
		private Pen						m_borderPen = new Pen(Color.FromKnownColor(KnownColor.GradientInactiveCaption));
		private Image						m_defaultAlbumImage = null;
		private Color m_foreColor = Color.Empty;
		/// <summary>
		/// Holds a path string for an editable cover, an AlbumCoverData for a fixed one, or null
		/// when the type has no covers.
		/// </summary>
		private object						m_coverData = null;
		private System.ComponentModel.IContainer components = null;
		
		private System.Windows.Forms.PictureBox pboxCover;
		private System.Windows.Forms.PictureBox pboxAlbumTypePreview;
		private System.Windows.Forms.Label lblSelectedAlbumTypeName;
		private System.Windows.Forms.Label lblAlbumSize;
		private System.Windows.Forms.Label lblAlbumPages;
		private System.Windows.Forms.Label lblBasicPrice;
		private System.Windows.Forms.Label lblAdditionalPrice;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblBasicPriceCaption;
		private System.Windows.Forms.Label lblAddPriceCaption;
		private System.Windows.Forms.Label lblAdditionalPricePages;
		private System.Windows.Forms.Label lblBasicPricePages;
		private System.Windows.Forms.Label lblAddPricePage;
		private System.Windows.Forms.Label lblBasicPricePage;
		public System.Windows.Forms.ComboBox cmbAlbumCover;
		public TelbeLia.Controls.ImageLabelCtrl lblMore;
		public System.Windows.Forms.ComboBox cmbAlbumCategory;
		public TelbeLia.Controls.ImageLabelCtrl lblPriceList;
		public System.Windows.Forms.Label label1;
		public System.Windows.Forms.ListBox lboxAlbumTypes;

		#region Construction
		public SelectAlbumTypeCtrl()
		{
			InitializeComponent();

			// The two link labels get RightToLeft set directly when the global texts are
			// right-to-left.
			if((ApplicationTexts.Global != null) && ApplicationTexts.Global.RightToLeft)
			{
				this.lblMore.RightToLeft = RightToLeft.Yes;
				this.lblPriceList.RightToLeft = RightToLeft.Yes;
			}

			this.lboxAlbumTypes.DoubleClick += new System.EventHandler(lboxAlbumTypes_DoubleClick);

			if(m_commonData != null)
			{
				m_defaultAlbumImage = CreateImage(Path.Combine(m_commonData.ResourcesFolder, "DefaultAlbum.jpg"));
			}
		}
		#endregion
	
		#region CreateImage
		/// <summary>
		/// Returns a Bitmap copy of the file, or null when the file is missing, cannot be decoded,
		/// or decodes to a non-bitmap image. Copying with new Bitmap(image) frees the copy from the
		/// stream that Image.FromStream depends on. That lets both the stream and the source image
		/// be released, so the file stays unlocked. Load errors are swallowed and give null.
		/// </summary>
		protected static Bitmap CreateImage(string filePath)
		{
			Bitmap	bitmap = null;
		
			if(File.Exists(filePath))
			{
			  	FileStream fileStream = null;
				try
				{
					using(System.Drawing.Image image = System.Drawing.Image.FromStream(fileStream = new FileStream(filePath, 
					                                                                 FileMode.Open, FileAccess.Read, FileShare.Read)))
						bitmap = image is Bitmap ? new Bitmap(image) : null;
				} 
				catch(System.Exception){}
				finally
				{
					if(fileStream != null)
					{
						fileStream.Close();
						fileStream.Dispose();
					}
				}
			}
			return bitmap;
		}
		
		#endregion

		#region CreateParams
		protected override CreateParams CreateParams
		{
			get
			{
				// In the designer, or when the texts are left-to-right, the base parameters are
				// returned unchanged.
				CreateParams cp = base.CreateParams;

				if (!this.DesignMode && ApplicationTexts.Global != null && ApplicationTexts.Global.RightToLeft)
				{
					// Turn on WS_EX_LAYOUTRTL and also
					// WS_EX_NOINHERITLAYOUT so this control does not pass
					// on the RTL to controls that are kids of this control.
					cp.ExStyle |= SelectAlbumTypeCtrl.WS_EX_LAYOUTRTL | SelectAlbumTypeCtrl.WS_EX_NOINHERITLAYOUT;
					this.RightToLeft = RightToLeft.Yes;
				}

				return cp;
			}
		}
		#endregion
	
		#region lboxAlbumTypes_DoubleClick
		/// <summary>
		/// Raises DoubleClick only when exactly one item is selected and the mouse pointer lies
		/// inside that item's rectangle.
		/// </summary>
		private void lboxAlbumTypes_DoubleClick(object sender, System.EventArgs e)
		{
			if(DoubleClick != null)
			{
				if(this.lboxAlbumTypes.SelectedIndices.Count == 1)
				{
					//This is to prevent sending DoubleClick, 
					//in case user double click at some place where no album 
					//is actually selected
					if (this.lboxAlbumTypes.GetItemRectangle(this.lboxAlbumTypes.SelectedIndices[0]).Contains(this.lboxAlbumTypes.PointToClient(Control.MousePosition)))
					{
						DoubleClick(this, e);
					}
				}
			}
		}
		#endregion
	
		#region SetPropertyRecursive
		/// <summary>
		/// Walks the tree depth first and sets the children before the parent. The property is
		/// found by name through reflection. Controls without it are skipped, and any exception
		/// from lookup or assignment is swallowed, so one failing control does not stop the others.
		/// </summary>
		public void SetPropertyRecursive(Control control, string propertyName, object value)
		{
			foreach(Control childControl in control.Controls)
			{
				SetPropertyRecursive(childControl, propertyName, value);
			}
		
			try
			{
				PropertyInfo	propertyInfo = null;
				if((propertyInfo = control.GetType().GetProperty(propertyName)) != null)
				{
					propertyInfo.SetValue(control, value, null);
				}
			}
			catch{}
		}

		#endregion
	
		#region Properties
		//---------------------------
		public CommonData CommonData
		{
			get{return m_commonData;}
			set{m_commonData=value;}
		}
		//---------------------------
		public bool ReorderAlbum
		{
			get{return m_reorderAlbum;}
			set{m_reorderAlbum = value;}
		}
		//---------------------------
		public Object CoverData
		{
			get{return m_coverData;}
		}
		//---------------------------
		public TelbeLia.Files.TemplateFileAlbumType TemplateFileAlbumType
		{
			get{return m_templateFileAlbumType; }
		}
		//---------------------------
		public TelbeLia.Files.FileTemplateSet FileTemplateSet
		{
			get{return m_fileTemplateSet; }
		}
		//---------------------------
		public bool AllowSelectAlbumCover
		{
			get{return m_allowSelectAlbumCover;}
			set{m_allowSelectAlbumCover=value;}
		}
		//---------------------------
		public static string GENERAL
		{
			// Localised names of the general and all-albums categories. ApplicationTexts.Global
			// must be non-null whenever they are read.
			get{return ApplicationTexts.Global.Text(542);}
		}
		//---------------------------
		public static string ALL
		{
			get{return ApplicationTexts.Global.Text(102);}
		}
		//---------------------------
		public ArrayList ExistingOrders
		{
			get{return m_existingOrders; }
			set{m_existingOrders = value;}
		}
		#endregion

		#region BuildCmbAlbumCatigory
		/// <summary>
		/// Collects the distinct categories, compared case-insensitively, from the albums in
		/// m_commonData.PhysAlbums that pass ValidatePhysicalAlbum. It reads that list, not the
		/// filtered m_physAlbums. A null or empty category is listed as GENERAL. The first spelling
		/// met for a category is the one kept.
		/// </summary>
		private void BuildCmbAlbumCatigory()
		{
			List<string> cats = new List<string>();
			string	cat = string.Empty;
			bool	firstItem = false;

			foreach(TemplateFileAlbumType templateFileAlbumType in m_commonData.PhysAlbums)
			{
				if(GeneralUtils.ValidatePhysicalAlbum(templateFileAlbumType.AlbumTypeData, m_commonData))
				{
					cat = (string.IsNullOrEmpty(templateFileAlbumType.AlbumTypeData.Category)) ? GENERAL : templateFileAlbumType.AlbumTypeData.Category;

					int i;
					// firstItem is true when the list is empty, or when the search loop runs to
					// the end without a match. For example, with cats ["Wedding"] and cat
					// "wedding" the loop stops at i=0, so nothing is added.
					if (!(firstItem = (cats.Count == 0)))
					{
						for (i = 0; i < cats.Count; i++)
							if (String.Compare(cat, cats[i], true, System.Globalization.CultureInfo.InvariantCulture) == 0) 
								break;

						firstItem = (i == cats.Count);
					}

					if (firstItem) cats.Add(cat);
				}
			}
			// Puts GENERAL first and orders the rest case-insensitively. For example a=GENERAL,
			// b="Baby" gives -1, while a="Baby", b=GENERAL reaches the inner branch and gives 1.
			cats.Sort(delegate(string a, string b)
				          {
				              return (string.Compare(a, GENERAL, true, System.Globalization.CultureInfo.InvariantCulture) != 0) ?
				              ((string.Compare(b, GENERAL, true, System.Globalization.CultureInfo.InvariantCulture) != 0) ?
				              string.Compare(a, b, true, System.Globalization.CultureInfo.InvariantCulture) : (string.Compare(a, GENERAL, true, System.Globalization.CultureInfo.InvariantCulture) == 0 ? 0 : 1)) :
				              (string.Compare(b, GENERAL, true, System.Globalization.CultureInfo.InvariantCulture) == 0 ? 0 : -1);
				          }
				    );
			// ALL is inserted after sorting, so the order is ALL, then GENERAL if present, then
			// the others alphabetically.
			cats.Insert(0, ALL);
			cmbAlbumCategory.Items.AddRange(cats.ToArray());
			cmbAlbumCategory.SelectedIndex = 0;

			// Two items means ALL plus a single real category, so the combo is disabled. With no
			// valid albums there is one item, and the combo stays enabled.
			if (cmbAlbumCategory.Items.Count == 2)
			{
				cmbAlbumCategory.Enabled = false;
			}

			// Builds the list for ALL at once. The user-commit handler is attached only after this
			// first build.
			OnCmbAlbumCategorySelectionChangeCommitted();

			cmbAlbumCategory.SelectionChangeCommitted += new System.EventHandler(cmbAlbumCategory_SelectionChangeCommitted);
		}
		#endregion
	
		#region cmbAlbumCategory_SelectionChangeCommitted
		private void cmbAlbumCategory_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			OnCmbAlbumCategorySelectionChangeCommitted();
		}
		//---------------------------
		private bool OnCmbAlbumCategorySelectionChangeCommitted()
		{
			bool success = false;

			if((success = (cmbAlbumCategory.SelectedItem != null)))
			{
				if((success = (cmbAlbumCategory.SelectedItem is string)))
				{
					if(string.Compare(m_category, (string)cmbAlbumCategory.SelectedItem, true, System.Globalization.CultureInfo.InvariantCulture) != 0)
					{
						success = BuildAlbumTypeView(m_category = (string)cmbAlbumCategory.SelectedItem);
					}
					else
					{
						success = true;
					}
				}
			}

			if(!success)
			{
				lboxAlbumTypes.Items.Clear();
			}

			return success;
		}
		#endregion

		#region CanReorderAlbum
		/// <summary>
		/// Any type is allowed when there is no current album or album type. A type is rejected
		/// when the current page count is above its MaxPageCount. If either side uses
		/// EditableCoverTypes.Both, both sides must have the same EditableCoverType. Finally the
		/// product type, binding method, both editable-cover flags and RightToLeft must all match.
		/// </summary>
		protected bool CanReorderAlbum(AlbumTypeData albumTypeData)
		{
			if(m_commonData.AlbumData == null )
				return true;
			if (m_commonData.AlbumData.AlbumTypeData == null)
				return true;

			if (m_commonData.AlbumData.AlbumOrderData.Pages.Count > albumTypeData.MaxPageCount)
				return false;

			if (m_commonData.AlbumData.AlbumTypeData.EditableCoverType == EditableCoverTypes.Both ||
				albumTypeData.EditableCoverType == EditableCoverTypes.Both)
			{
				if (m_commonData.AlbumData.AlbumTypeData.EditableCoverType != albumTypeData.EditableCoverType)
					return false;
			}

			//calculate middle pages also if user reorder from collection page directly
			m_commonData.AlbumOrderData.CalcMiddlePagesNumber(m_commonData.AlbumData.AlbumTypeData);

			if (m_commonData.AlbumData.AlbumTypeData.AlbumProductType == albumTypeData.AlbumProductType && 
				m_commonData.AlbumData.AlbumTypeData.BindingMethod == albumTypeData.BindingMethod &&
				m_commonData.AlbumData.AlbumTypeData.EditableCover == albumTypeData.EditableCover &&
				m_commonData.AlbumData.AlbumTypeData.EditableInsideCover == albumTypeData.EditableInsideCover &&
				m_commonData.AlbumData.AlbumTypeData.RightToLeft == albumTypeData.RightToLeft)
			{
				return true;
			}

			return false;
		}
		#endregion

		#region BuildAlbumTypeView
		/// <summary>
		/// Remembers the selected type by reference, refills the list from m_physAlbums, and
		/// reselects that type if it is still listed; otherwise it selects index 0. It then calls
		/// the selection handler directly, so the details view and the events follow the rebuilt
		/// list. It returns whether any album was listed.
		/// </summary>
		private bool BuildAlbumTypeView(string category)
		{
			TemplateFileAlbumType	oldSelection = null;

			if((lboxAlbumTypes.SelectedItems.Count > 0) && (lboxAlbumTypes.SelectedItems[0] is AlbumTypesListItem))
			{
				oldSelection = (lboxAlbumTypes.SelectedItems[0] as AlbumTypesListItem).TemplateFileAlbumType;
			}
			lboxAlbumTypes.Items.Clear();

			bool valid = false;
			foreach(TemplateFileAlbumType templateFileAlbumType in m_physAlbums)
			{
				if (string.Compare(ALL, category, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
				{
					valid = true;
				}
				else
				{
					if (string.Compare(GENERAL, category, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
					{
						// GENERAL also matches whitespace-only categories here, because the
						// category is trimmed before the emptiness test.
						valid = string.IsNullOrEmpty(templateFileAlbumType.AlbumTypeData.Category.Trim());
					}
					else
					{
						valid = (string.Compare(templateFileAlbumType.AlbumTypeData.Category, category, true, System.Globalization.CultureInfo.InvariantCulture)==0);
					}
				}
				
				// The reorder test runs only on albums that already passed the category filter.
				if (valid && m_reorderAlbum)
				{
					valid = CanReorderAlbum(templateFileAlbumType.AlbumTypeData);
				}
				if(valid)
				{
					lboxAlbumTypes.Items.Add(new AlbumTypesListItem(templateFileAlbumType, m_commonData));
				}
			}

			if(lboxAlbumTypes.Items.Count > 0)
			{
				int index = 0;

				if(oldSelection != null)
				{
					for(int i = 0; i < lboxAlbumTypes.Items.Count; i++)
					{
						if((lboxAlbumTypes.Items[i] is AlbumTypesListItem) &&
						   Object.ReferenceEquals(oldSelection, (lboxAlbumTypes.Items[i] as AlbumTypesListItem).TemplateFileAlbumType))
						{
							index = i;
							break;
						}
					}
				}

				// Setting the index after Items.Clear may also raise SelectedIndexChanged through
				// the designer-wired handler.
				lboxAlbumTypes.SelectedIndex = index;
				OnLboxAlbumTypesSelectedIndexChanged();
			}

			return lboxAlbumTypes.Items.Count > 0;
		}
		#endregion
		
		#region BuildAlbumTypePropertiesText
		/// <summary>
		/// Fills the size, page range, price labels and description. Xmas cards show half the
		/// stored height. Album types with BindingMethod None show half the stored width. With the
		/// Centimeters unit both values are divided by 2.54; for example width 30 with no binding
		/// becomes 15/2.54, shown as 5.91.
		/// </summary>
		private void BuildAlbumTypePropertiesText(TemplateFileAlbumType templateFileAlbumType)
		{
			double	width= 0, height=0;

			if(templateFileAlbumType.AlbumTypeData.AlbumProductType == AlbumProductTypes.XmasCard)
			{
				width = templateFileAlbumType.AlbumTypeData.Width;
				height = templateFileAlbumType.AlbumTypeData.Height/2.0;
			}
			else
			{
				width = templateFileAlbumType.AlbumTypeData.BindingMethod == BindingMethodTypes.None ? templateFileAlbumType.AlbumTypeData.Width/2.0 : templateFileAlbumType.AlbumTypeData.Width;
				height = templateFileAlbumType.AlbumTypeData.Height;
			}

			if(m_commonData.ConfigData.Unit == UnitTypes.Centimeters)
			{
				//odin=2.54 cm
				width/=2.54;height/=2.54;
			}

			// Text 80 is shown for Inches and text 81 for any other unit.
			string unit = ApplicationTexts.Global.Text(m_commonData.ConfigData.Unit == UnitTypes.Inches ? 80 : 81);

			lblAlbumSize.Text = Math.Round(width,2) + "x" + Math.Round(height, 2) + " " + unit;
			lblAlbumPages.Text = templateFileAlbumType.AlbumTypeData.MinPageCount.ToString() + " - " + templateFileAlbumType.AlbumTypeData.MaxPageCount.ToString();

			// The price is looked up through the m_templateFileAlbumType field, not the parameter.
			// OnLboxAlbumTypesSelectedIndexChanged sets that field to the same type before this
			// runs.
			AlbumPriceData albumPriceData = OrderPriceData.GetAlbumPriceData(m_commonData.Prices, m_templateFileAlbumType.AlbumTypeData.Name, m_commonData.CustomerData.Number); 

			//AlbumPricedata cannot be null in the album order screen
			bool showPrice = !CommonData.LocalConfig.HidePrice && (albumPriceData != null); 
			// All six value labels follow showPrice first. The three additional-price labels are
			// then hidden again when AddPrice is zero or less.
			lblBasicPrice.Visible = lblAdditionalPrice.Visible = lblBasicPricePages.Visible = lblAdditionalPricePages.Visible = lblAddPricePage.Visible = lblBasicPricePage.Visible = showPrice;

			if (showPrice)
			{
				lblBasicPrice.Text = m_commonData.GetPriceWithCurrency(albumPriceData.BasicPrice) + " " + ApplicationTexts.Global.Text(10532);
				lblAdditionalPrice.Text = m_commonData.GetPriceWithCurrency(albumPriceData.AddPrice);
				if (albumPriceData.AddPrice > 0)
				{
					lblAdditionalPrice.Text += " " + ApplicationTexts.Global.Text(10532);
				}
				lblBasicPricePages.Text = albumPriceData.BasicPageCount.ToString();
				lblAdditionalPricePages.Text = albumPriceData.AddPageCount.ToString();
				lblAdditionalPrice.Visible = albumPriceData.AddPrice > 0;
				lblAdditionalPricePages.Visible = albumPriceData.AddPrice > 0;
				lblAddPricePage.Visible = albumPriceData.AddPrice > 0;
			}

			if (CommonData.LocalConfig.HidePrice)
			{
				//This is to lift the Description text up, in case there is no price info
				this.txtDescription.Top = this.lblBasicPrice.Top;
			}
			this.txtDescription.Text = templateFileAlbumType.AlbumTypeData.Description.Trim();
		}
		#endregion

		#region BuildAlbumTypePropertiesView
		/// <summary>
		/// A null preview falls back to m_defaultAlbumImage, which may itself be null if
		/// DefaultAlbum.jpg failed to load.
		/// </summary>
		private void BuildAlbumTypePropertiesView(TemplateFileAlbumType templateFileAlbumType, Image preveiew)
		{
			this.lblSelectedAlbumTypeName.Text = templateFileAlbumType.AlbumTypeData.Name;
			this.pboxAlbumTypePreview.Image = preveiew == null ? m_defaultAlbumImage : preveiew;
			BuildAlbumTypePropertiesText(templateFileAlbumType);
		}
		#endregion
	
		#region BuildAlbumTypeCoversView
		/// <summary>
		/// Resets m_coverData and refills the cover combo in a fixed order. When EditableCover is
		/// set, spread covers from the template set come first, then printed or internal cover
		/// templates. Fixed covers from AlbumCovers always come last. m_fileTemplateSet must
		/// already be loaded for the type.
		/// </summary>
		private void BuildAlbumTypeCoversView(TemplateFileAlbumType templateFileAlbumType)
		{
			m_coverData = null;
			cmbAlbumCover.Items.Clear();

			if(templateFileAlbumType.AlbumTypeData.EditableCover)
			{
				//---------------------
				#region The product supports cover customization, proceed with finding types of cover that exist for the product
				ArrayList coverPaths = new ArrayList();
				//1. Step1: we should add the covers that exist as spread in the design set.
				if(GeneralUtils.FindMatchingSpreadCovers(m_fileTemplateSet.TemplateSet, m_commonData.ConfigData.TemplateSetFolder, -1, coverPaths, false, templateFileAlbumType.AlbumTypeData))
				{
					// A group with a single path gets index -1 and so no number. Groups with
					// several paths are numbered by their position in the whole combo. For
					// example, one spread cover followed by two templates gives the numbers none,
					// 2 and 3.
					if(coverPaths.Count == 1)
					{
						cmbAlbumCover.Items.Add(new CmbAlbumCoversItem(templateFileAlbumType, m_commonData, Path.GetFileName((string)coverPaths[0]), (string)coverPaths[0], -1));
					}
					else
					{
						foreach(string coverPath in coverPaths)
						{
							cmbAlbumCover.Items.Add(new CmbAlbumCoversItem(templateFileAlbumType, m_commonData, Path.GetFileName(coverPath), coverPath, cmbAlbumCover.Items.Count+1));
						}
					}
				}
				
				ArrayList templatePaths = new ArrayList();
				if(GeneralUtils.FindMatchingTemplates(m_fileTemplateSet.TemplateSet, m_commonData.ConfigData.TemplateSetFolder, -1, AlbumPageType.CoverPrinted | AlbumPageType.InternalCover, templatePaths, false, true))
				{
					if(templatePaths.Count == 1)
					{
						cmbAlbumCover.Items.Add(new CmbAlbumCoversItem(templateFileAlbumType, m_commonData, Path.GetFileName((string)templatePaths[0]), (string)templatePaths[0], -1));
					}
					else
					{
						foreach(string templatePath in templatePaths)
						{
							cmbAlbumCover.Items.Add(new CmbAlbumCoversItem(templateFileAlbumType, m_commonData, Path.GetFileName(templatePath), templatePath, cmbAlbumCover.Items.Count+1));
						}
					}
				}
				#endregion
				//---------------------
			}

			foreach(AlbumCoverData albumCoverData in templateFileAlbumType.AlbumTypeData.AlbumCovers)
			{
				cmbAlbumCover.Items.Add(new CmbAlbumCoversItem(templateFileAlbumType, m_commonData, string.Format("{0}: {1}, {2}", ApplicationTexts.Global.Text(530), albumCoverData.Material, albumCoverData.Color), albumCoverData));
			}

			// With entries, the first one is selected and committed, which sets m_coverData and
			// raises SelectAlbumCover. With no entries the event is raised with null. Either way,
			// listeners hear about the cover for every rebuilt type.
			if((cmbAlbumCover.Enabled = pboxCover.Enabled = cmbAlbumCover.Items.Count > 0))
			{
				cmbAlbumCover.SelectedIndex = 0;
				OnCmbAlbumCoverSelectionChangeCommitted();
			}
			else
			{
				if(SelectAlbumCover != null) SelectAlbumCover(this, m_coverData);
			}

			// These lines override the enabling above. The combo is hidden when empty and enabled
			// only when there is a real choice, that is, more than one entry.
			cmbAlbumCover.Visible = cmbAlbumCover.Items.Count > 0;
			cmbAlbumCover.Enabled = cmbAlbumCover.Items.Count > 1;
		}
		#endregion

		#region OnLboxAlbumTypesSelectedIndexChanged
		/// <summary>
		/// Acts only when exactly one AlbumTypesListItem is selected. The template set is loaded
		/// first because the cover search needs it. If loading fails, the selection fields become
		/// null, no event is raised, and the labels keep showing the previous type.
		/// </summary>
		private void OnLboxAlbumTypesSelectedIndexChanged()
		{
			if ((lboxAlbumTypes.SelectedItems.Count == 1) && 
			    (lboxAlbumTypes.SelectedItems[0] is AlbumTypesListItem))
			{
				AlbumTypesListItem albumTypesListItem = (lboxAlbumTypes.SelectedItems[0] as AlbumTypesListItem);
				
				m_templateFileAlbumType = albumTypesListItem.TemplateFileAlbumType;
				m_fileTemplateSet = new FileTemplateSet();
				if(m_fileTemplateSet.ReadTemplateSet(m_commonData.ConfigData.TemplateSetFolder, albumTypesListItem.TemplateFileAlbumType.AlbumTypeData.TemplateSetName))
				{
					BuildAlbumTypePropertiesView(albumTypesListItem.TemplateFileAlbumType, albumTypesListItem.Preview);
					// When cover selection is not allowed, the cover combo and picture are hidden
					// and m_coverData is left unchanged.
					if((cmbAlbumCover.Visible = pboxCover.Visible = m_allowSelectAlbumCover))
					{
						cmbAlbumCover.Items.Clear();
						pboxCover.Image = null;
						BuildAlbumTypeCoversView(albumTypesListItem.TemplateFileAlbumType);
						this.Refresh();
					}
					// SelectAlbumType is raised after the covers are rebuilt, so listeners receive
					// the new type's SelectAlbumCover first.
					if(SelectAlbumType != null) SelectAlbumType(this, m_templateFileAlbumType, m_fileTemplateSet);
				}
				else
				{
					m_templateFileAlbumType = null;
					m_fileTemplateSet = null;
				}
			}
		}
		#endregion

		#region OnCmbAlbumCoverSelectionChangeCommitted
		/// <summary>
		/// Stores the selected entry's cover data, shows its preview or the default image, and
		/// reports it through SelectAlbumCover.
		/// </summary>
		private void OnCmbAlbumCoverSelectionChangeCommitted()
		{
			if(cmbAlbumCover.SelectedItem is CmbAlbumCoversItem)
			{
				CmbAlbumCoversItem	cmbAlbumCoversItem = (cmbAlbumCover.SelectedItem as CmbAlbumCoversItem);
				
				m_coverData = cmbAlbumCoversItem.CoverData;
				pboxCover.Image = cmbAlbumCoversItem.Preview == null ? m_defaultAlbumImage : cmbAlbumCoversItem.Preview;

				if(SelectAlbumCover != null) SelectAlbumCover(this, m_coverData);
			}
		}
		#endregion
	
		#region GetSampleAlbumsTypes
		/// <summary>
		/// Returns the distinct PhysicalAlbumName values of sample orders, compared
		/// case-sensitively. Orders read from disk are kept in m_existingOrders, so ExistingOrders
		/// returns them afterwards.
		/// </summary>
		private string[] GetSampleAlbumsTypes()
		{
			List<string> sampleAlbumsTypes = new List<string>();
			if((m_existingOrders == null) || (m_existingOrders.Count == 0))
			{
				AlbumMakerIO amIO = new AlbumMakerIO(m_commonData);
				amIO.ReadOrdersFromDisk(m_existingOrders = new ArrayList(), true, true, false);
			}

			foreach(AlbumOrderData	albumOrderData in m_existingOrders)
			{
				if((albumOrderData.SampleAlbum) && 
				   !sampleAlbumsTypes.Contains(albumOrderData.PhysicalAlbumName))
				{
					sampleAlbumsTypes.Add(albumOrderData.PhysicalAlbumName);
				}
			}
			
			return sampleAlbumsTypes.ToArray();
		}
		#endregion
	
		#region OnLoad
		/// <summary>
		/// Runs only at run time and only when CommonData is set. m_physAlbums and
		/// m_defaultAlbumImage must be ready before BuildCmbAlbumCatigory, because that call at
		/// once builds the list, selects an album and shows its preview.
		/// </summary>
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);

			if(!this.DesignMode && m_commonData != null)
			{
				string[]	sampleAlbumsTypes = null;
				if(!m_commonData.IsLabUser)
				{
					sampleAlbumsTypes = GetSampleAlbumsTypes();
					Array.Sort(sampleAlbumsTypes, m_caseInsensitiveComparer);
				}

				m_physAlbums.Clear();
				foreach(TemplateFileAlbumType templateFileAlbumType in m_commonData.PhysAlbums)
				{
					if(GeneralUtils.ValidatePhysicalAlbum(templateFileAlbumType.AlbumTypeData, m_commonData))
					{
						// Lab users keep every validated album. Others keep an album without the
						// Sample feature flag, or one whose TemplateSetName appears among the
						// sample order names. For example, with sample names ["Classic"], a Sample
						// album whose TemplateSetName is "Classic" is kept and any other Sample
						// album is dropped.
						if(m_commonData.IsLabUser ||
							(((int)templateFileAlbumType.AlbumTypeData.Features & (int)AlbumTypeFeatures.Sample) == 0) ||
							(Array.BinarySearch(sampleAlbumsTypes, templateFileAlbumType.AlbumTypeData.TemplateSetName) >= 0))
						{
							m_physAlbums.Add(templateFileAlbumType);
						}
					}
				}
				
				m_defaultAlbumImage = CreateImage(Path.Combine(m_commonData.ResourcesFolder, "DefaultAlbum.jpg"));
				
				// Each link label is shown only to non-lab users who have the matching URL
				// configured.
				lblPriceList.Visible = !m_commonData.IsLabUser && !string.IsNullOrEmpty(m_commonData.LocalConfig.PricesURL);
				lblMore.Visible = !m_commonData.IsLabUser && !string.IsNullOrEmpty(m_commonData.LocalConfig.ContentURL);

				BuildCmbAlbumCatigory();

				// Hides the caption and unit labels after the build; BuildAlbumTypePropertiesText
				// has already hidden the value labels.
				if(m_commonData.LocalConfig.HidePrice)
				{
					lblBasicPriceCaption.Visible=false;
					lblAddPriceCaption.Visible=false;
					lblBasicPricePages.Visible=false;
					lblAdditionalPricePages.Visible=false;
					lblBasicPricePage.Visible=false;
					lblAddPricePage.Visible=false;
				}
			}
		}
		#endregion

		#region cmbAlbumCover_SelectionChangeCommitted
		private void cmbAlbumCover_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			OnCmbAlbumCoverSelectionChangeCommitted();
		}
		#endregion
	
		#region lblMore_MouseEnter
		private void lblMore_MouseEnter(object sender, System.EventArgs e)
		{
			lblMore.ColorNormal = SystemColors.Highlight;
		}
		#endregion

		#region lblMore_MouseLeave
		private void lblMore_MouseLeave(object sender, System.EventArgs e)
		{
			// Restores the colour stored in m_foreColor after the hover highlight.
			lblMore.ColorNormal = m_foreColor;
		}
		#endregion

		#region lblMore_Click
		private void lblMore_Click(object sender, System.EventArgs e)
		{
            // Opens the content URL, passing the customer number along.
            if (!m_commonData.IsLabUser)
            {
                AffiliateIdUtil.OpenURL(m_commonData.LocalConfig.ContentURL,
                    m_commonData.CustomerData.Number);
            }
		}
		#endregion

		#region comboBox_DropDown
		private void comboBox_DropDown(object sender, System.EventArgs e)
		{
			if(sender is ComboBox)
			{
				// Any ComboBox sender is handed to GeneralUtils.OnComboBoxDropDown; the shared
				// handler serves both combos.
				GeneralUtils.OnComboBoxDropDown(sender as ComboBox);
			}
		}
		#endregion

		#region lboxAlbumTypes_SelectedIndexChanged
		private void lboxAlbumTypes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			OnLboxAlbumTypesSelectedIndexChanged();
		}
		#endregion
	
		#region lblPriceList_Click
		private void lblPriceList_Click(object sender, System.EventArgs e)
		{
            // Opens the price list URL, passing the customer number along.
            if (!m_commonData.IsLabUser)
            {
                AffiliateIdUtil.OpenURL(m_commonData.LocalConfig.PricesURL,
                    m_commonData.CustomerData.Number);
            }
		}
		#endregion

		#region pbox_Paint
		/// <summary>
		/// Draws a border only around picture boxes that have an image. The rectangle is shrunk by
		/// the pen width so the right and bottom edges stay inside the client area; for example a
		/// 401-pixel-wide box with a 1-pixel pen gets a 400-pixel rectangle.
		/// </summary>
		private void pbox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(sender is PictureBox)
			{
				PictureBox	pictureBox = sender as PictureBox;
				if(pictureBox.Image != null) 
				{
					e.Graphics.DrawRectangle(m_borderPen, 
											 0, 
											 0, 
											 pictureBox.ClientRectangle.Width - m_borderPen.Width, 
											 pictureBox.ClientRectangle.Height - m_borderPen.Width);
				}
			}
		}
		#endregion

		#region txtDescription_TextChanged
		/// <summary>
		/// Shows both scrollbars when the measured size of the text is larger than the client area
		/// in either direction, and none otherwise. Empty or whitespace-only text also removes
		/// them. The Graphics object is created for the measurement and disposed afterwards.
		/// </summary>
		private void txtDescription_TextChanged(object sender, System.EventArgs e)
		{
			if(sender is TextBox)
			{
				TextBox	textBox = sender as TextBox;
				
				if(!string.IsNullOrEmpty(textBox.Text.Trim()))
				{
					Graphics graphics = textBox.CreateGraphics();
					Size sizeText = graphics.MeasureString(textBox.Text, textBox.Font).ToSize();

					if(sizeText.Width > textBox.ClientSize.Width || sizeText.Height > textBox.ClientSize.Height)
					{
						textBox.ScrollBars = ScrollBars.Both;

					}
					else
					{
						textBox.ScrollBars = ScrollBars.None;
					}

					graphics.Dispose();
				}
				else
				{
					textBox.ScrollBars = ScrollBars.None;
				}
			}
		}
		#endregion

		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region InitializeComponent
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.cmbAlbumCover = new System.Windows.Forms.ComboBox();
            this.pboxCover = new System.Windows.Forms.PictureBox();
            this.pboxAlbumTypePreview = new System.Windows.Forms.PictureBox();
            this.lblSelectedAlbumTypeName = new System.Windows.Forms.Label();
            this.cmbAlbumCategory = new System.Windows.Forms.ComboBox();
            this.lblAlbumSize = new System.Windows.Forms.Label();
            this.lblAlbumPages = new System.Windows.Forms.Label();
            this.lblBasicPrice = new System.Windows.Forms.Label();
            this.lblAdditionalPrice = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblBasicPriceCaption = new System.Windows.Forms.Label();
            this.lblAddPriceCaption = new System.Windows.Forms.Label();
            this.lblAdditionalPricePages = new System.Windows.Forms.Label();
            this.lblBasicPricePages = new System.Windows.Forms.Label();
            this.lblAddPricePage = new System.Windows.Forms.Label();
            this.lblBasicPricePage = new System.Windows.Forms.Label();
            this.lboxAlbumTypes = new System.Windows.Forms.ListBox();
            this.lblPriceList = new TelbeLia.Controls.ImageLabelCtrl();
            this.lblMore = new TelbeLia.Controls.ImageLabelCtrl();
            ((System.ComponentModel.ISupportInitialize)(this.pboxCover)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboxAlbumTypePreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPriceList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMore)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(4, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(955, 25);
            this.label1.TabIndex = 25;
            this.label1.Text = "Album type";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbAlbumCover
            // 
            this.cmbAlbumCover.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAlbumCover.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbAlbumCover.ForeColor = System.Drawing.Color.Black;
            this.cmbAlbumCover.FormattingEnabled = true;
            this.cmbAlbumCover.Location = new System.Drawing.Point(223, 282);
            this.cmbAlbumCover.Name = "cmbAlbumCover";
            this.cmbAlbumCover.Size = new System.Drawing.Size(329, 25);
            this.cmbAlbumCover.TabIndex = 3;
            this.cmbAlbumCover.SelectionChangeCommitted += new System.EventHandler(this.cmbAlbumCover_SelectionChangeCommitted);
            this.cmbAlbumCover.DropDown += new System.EventHandler(this.comboBox_DropDown);
            // 
            // pboxCover
            // 
            this.pboxCover.BackColor = System.Drawing.SystemColors.Control;
            this.pboxCover.Location = new System.Drawing.Point(223, 319);
            this.pboxCover.Name = "pboxCover";
            this.pboxCover.Size = new System.Drawing.Size(328, 142);
            this.pboxCover.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pboxCover.TabIndex = 0;
            this.pboxCover.TabStop = false;
            this.pboxCover.Paint += new System.Windows.Forms.PaintEventHandler(this.pbox_Paint);
            // 
            // pboxAlbumTypePreview
            // 
            this.pboxAlbumTypePreview.BackColor = System.Drawing.SystemColors.Control;
            this.pboxAlbumTypePreview.Location = new System.Drawing.Point(557, 66);
            this.pboxAlbumTypePreview.Name = "pboxAlbumTypePreview";
            this.pboxAlbumTypePreview.Size = new System.Drawing.Size(401, 395);
            this.pboxAlbumTypePreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pboxAlbumTypePreview.TabIndex = 2;
            this.pboxAlbumTypePreview.TabStop = false;
            this.pboxAlbumTypePreview.Paint += new System.Windows.Forms.PaintEventHandler(this.pbox_Paint);
            // 
            // lblSelectedAlbumTypeName
            // 
            this.lblSelectedAlbumTypeName.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectedAlbumTypeName.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectedAlbumTypeName.ForeColor = System.Drawing.Color.Black;
            this.lblSelectedAlbumTypeName.Location = new System.Drawing.Point(227, 30);
            this.lblSelectedAlbumTypeName.Name = "lblSelectedAlbumTypeName";
            this.lblSelectedAlbumTypeName.Size = new System.Drawing.Size(732, 25);
            this.lblSelectedAlbumTypeName.TabIndex = 8;
            // 
            // cmbAlbumCategory
            // 
            this.cmbAlbumCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAlbumCategory.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbAlbumCategory.ForeColor = System.Drawing.Color.Black;
            this.cmbAlbumCategory.FormattingEnabled = true;
            this.cmbAlbumCategory.Location = new System.Drawing.Point(4, 30);
            this.cmbAlbumCategory.Name = "cmbAlbumCategory";
            this.cmbAlbumCategory.Size = new System.Drawing.Size(213, 25);
            this.cmbAlbumCategory.TabIndex = 26;
            this.cmbAlbumCategory.DropDown += new System.EventHandler(this.comboBox_DropDown);
            // 
            // lblAlbumSize
            // 
            this.lblAlbumSize.BackColor = System.Drawing.Color.Transparent;
            this.lblAlbumSize.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAlbumSize.ForeColor = System.Drawing.Color.Black;
            this.lblAlbumSize.Location = new System.Drawing.Point(347, 67);
            this.lblAlbumSize.Name = "lblAlbumSize";
            this.lblAlbumSize.Size = new System.Drawing.Size(205, 19);
            this.lblAlbumSize.TabIndex = 28;
            // 
            // lblAlbumPages
            // 
            this.lblAlbumPages.BackColor = System.Drawing.Color.Transparent;
            this.lblAlbumPages.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAlbumPages.ForeColor = System.Drawing.Color.Black;
            this.lblAlbumPages.Location = new System.Drawing.Point(347, 93);
            this.lblAlbumPages.Name = "lblAlbumPages";
            this.lblAlbumPages.Size = new System.Drawing.Size(204, 19);
            this.lblAlbumPages.TabIndex = 29;
            // 
            // lblBasicPrice
            // 
            this.lblBasicPrice.BackColor = System.Drawing.Color.Transparent;
            this.lblBasicPrice.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBasicPrice.ForeColor = System.Drawing.Color.Black;
            this.lblBasicPrice.Location = new System.Drawing.Point(347, 119);
            this.lblBasicPrice.Name = "lblBasicPrice";
            this.lblBasicPrice.Size = new System.Drawing.Size(112, 19);
            this.lblBasicPrice.TabIndex = 30;
            // 
            // lblAdditionalPrice
            // 
            this.lblAdditionalPrice.BackColor = System.Drawing.Color.Transparent;
            this.lblAdditionalPrice.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdditionalPrice.ForeColor = System.Drawing.Color.Black;
            this.lblAdditionalPrice.Location = new System.Drawing.Point(347, 145);
            this.lblAdditionalPrice.Name = "lblAdditionalPrice";
            this.lblAdditionalPrice.Size = new System.Drawing.Size(112, 19);
            this.lblAdditionalPrice.TabIndex = 31;
            // 
            // txtDescription
            // 
            this.txtDescription.BackColor = System.Drawing.SystemColors.Control;
            this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDescription.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDescription.ForeColor = System.Drawing.Color.Black;
            this.txtDescription.Location = new System.Drawing.Point(223, 172);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.Size = new System.Drawing.Size(328, 101);
            this.txtDescription.TabIndex = 32;
            this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(223, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 19);
            this.label3.TabIndex = 34;
            this.label3.Text = "Size:";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(223, 93);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 19);
            this.label4.TabIndex = 35;
            this.label4.Text = "Number of pages:";
            // 
            // lblBasicPriceCaption
            // 
            this.lblBasicPriceCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblBasicPriceCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBasicPriceCaption.ForeColor = System.Drawing.Color.Black;
            this.lblBasicPriceCaption.Location = new System.Drawing.Point(223, 119);
            this.lblBasicPriceCaption.Name = "lblBasicPriceCaption";
            this.lblBasicPriceCaption.Size = new System.Drawing.Size(120, 19);
            this.lblBasicPriceCaption.TabIndex = 36;
            this.lblBasicPriceCaption.Text = "Basic price: ";
            // 
            // lblAddPriceCaption
            // 
            this.lblAddPriceCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblAddPriceCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddPriceCaption.ForeColor = System.Drawing.Color.Black;
            this.lblAddPriceCaption.Location = new System.Drawing.Point(223, 145);
            this.lblAddPriceCaption.Name = "lblAddPriceCaption";
            this.lblAddPriceCaption.Size = new System.Drawing.Size(120, 19);
            this.lblAddPriceCaption.TabIndex = 37;
            this.lblAddPriceCaption.Text = "Additional price:";
            // 
            // lblAdditionalPricePages
            // 
            this.lblAdditionalPricePages.BackColor = System.Drawing.Color.Transparent;
            this.lblAdditionalPricePages.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdditionalPricePages.ForeColor = System.Drawing.Color.Black;
            this.lblAdditionalPricePages.Location = new System.Drawing.Point(459, 145);
            this.lblAdditionalPricePages.Name = "lblAdditionalPricePages";
            this.lblAdditionalPricePages.Size = new System.Drawing.Size(37, 19);
            this.lblAdditionalPricePages.TabIndex = 39;
            this.lblAdditionalPricePages.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblBasicPricePages
            // 
            this.lblBasicPricePages.BackColor = System.Drawing.Color.Transparent;
            this.lblBasicPricePages.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBasicPricePages.ForeColor = System.Drawing.Color.Black;
            this.lblBasicPricePages.Location = new System.Drawing.Point(459, 119);
            this.lblBasicPricePages.Name = "lblBasicPricePages";
            this.lblBasicPricePages.Size = new System.Drawing.Size(37, 19);
            this.lblBasicPricePages.TabIndex = 38;
            this.lblBasicPricePages.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblAddPricePage
            // 
            this.lblAddPricePage.BackColor = System.Drawing.Color.Transparent;
            this.lblAddPricePage.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddPricePage.ForeColor = System.Drawing.Color.Black;
            this.lblAddPricePage.Location = new System.Drawing.Point(496, 145);
            this.lblAddPricePage.Name = "lblAddPricePage";
            this.lblAddPricePage.Size = new System.Drawing.Size(59, 19);
            this.lblAddPricePage.TabIndex = 41;
            this.lblAddPricePage.Text = "pages";
            // 
            // lblBasicPricePage
            // 
            this.lblBasicPricePage.BackColor = System.Drawing.Color.Transparent;
            this.lblBasicPricePage.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBasicPricePage.ForeColor = System.Drawing.Color.Black;
            this.lblBasicPricePage.Location = new System.Drawing.Point(496, 119);
            this.lblBasicPricePage.Name = "lblBasicPricePage";
            this.lblBasicPricePage.Size = new System.Drawing.Size(59, 19);
            this.lblBasicPricePage.TabIndex = 40;
            this.lblBasicPricePage.Text = "pages";
            // 
            // lboxAlbumTypes
            // 
            this.lboxAlbumTypes.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lboxAlbumTypes.FormattingEnabled = true;
            this.lboxAlbumTypes.ItemHeight = 17;
            this.lboxAlbumTypes.Location = new System.Drawing.Point(4, 66);
            this.lboxAlbumTypes.Name = "lboxAlbumTypes";
            this.lboxAlbumTypes.Size = new System.Drawing.Size(213, 395);
            this.lboxAlbumTypes.TabIndex = 42;
            this.lboxAlbumTypes.SelectedIndexChanged += new System.EventHandler(this.lboxAlbumTypes_SelectedIndexChanged);
            // 
            // lblPriceList
            // 
            this.lblPriceList.BackColor = System.Drawing.Color.Transparent;
            this.lblPriceList.ColorInactive = System.Drawing.SystemColors.GrayText;
            this.lblPriceList.ColorNormal = System.Drawing.SystemColors.ActiveCaption;
            this.lblPriceList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPriceList.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPriceList.Location = new System.Drawing.Point(4, 464);
            this.lblPriceList.Margin = new System.Windows.Forms.Padding(4);
            this.lblPriceList.Name = "lblPriceList";
            this.lblPriceList.Size = new System.Drawing.Size(106, 20);
            this.lblPriceList.TabIndex = 27;
            this.lblPriceList.TabStop = false;
            this.lblPriceList.Text = "Price list...";
            this.lblPriceList.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPriceList.Click += new System.EventHandler(this.lblPriceList_Click);
            // 
            // lblMore
            // 
            this.lblMore.BackColor = System.Drawing.Color.Transparent;
            this.lblMore.ColorInactive = System.Drawing.SystemColors.GrayText;
            this.lblMore.ColorNormal = System.Drawing.SystemColors.ActiveCaption;
            this.lblMore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMore.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMore.Location = new System.Drawing.Point(111, 464);
            this.lblMore.Margin = new System.Windows.Forms.Padding(4);
            this.lblMore.Name = "lblMore";
            this.lblMore.Size = new System.Drawing.Size(106, 20);
            this.lblMore.TabIndex = 27;
            this.lblMore.TabStop = false;
            this.lblMore.Text = "More...";
            this.lblMore.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMore.Click += new System.EventHandler(this.lblMore_Click);
            // 
            // SelectAlbumTypeCtrl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lboxAlbumTypes);
            this.Controls.Add(this.lblAddPricePage);
            this.Controls.Add(this.lblBasicPricePage);
            this.Controls.Add(this.lblAdditionalPricePages);
            this.Controls.Add(this.lblBasicPricePages);
            this.Controls.Add(this.lblAddPriceCaption);
            this.Controls.Add(this.lblBasicPriceCaption);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lblAdditionalPrice);
            this.Controls.Add(this.lblBasicPrice);
            this.Controls.Add(this.lblAlbumPages);
            this.Controls.Add(this.lblAlbumSize);
            this.Controls.Add(this.cmbAlbumCover);
            this.Controls.Add(this.lblSelectedAlbumTypeName);
            this.Controls.Add(this.pboxCover);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pboxAlbumTypePreview);
            this.Controls.Add(this.lblPriceList);
            this.Controls.Add(this.lblMore);
            this.Controls.Add(this.cmbAlbumCategory);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.MaximumSize = new System.Drawing.Size(967, 488);
            this.MinimumSize = new System.Drawing.Size(967, 488);
            this.Name = "SelectAlbumTypeCtrl";
            this.Size = new System.Drawing.Size(967, 488);
            ((System.ComponentModel.ISupportInitialize)(this.pboxCover)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboxAlbumTypePreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPriceList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMore)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
