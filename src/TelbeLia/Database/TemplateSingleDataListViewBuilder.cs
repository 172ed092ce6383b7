using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using TelbeLia.Objects;

namespace TelbeLia.Database
{
	/// <summary>
	/// Fills a list view with the single templates of one type (TemplateSingleData from the
	/// database): their sample picture and name each.
	/// </summary>
	public class TemplateSingleDataListViewBuilder
	{
		protected TemplateSingleTypes m_templateType;
		protected ListView m_listView = null;

		/// <summary>
		/// A builder for the templates of templateType.
		/// </summary>
		public TemplateSingleDataListViewBuilder(TemplateSingleTypes templateType)
		{
			m_templateType = templateType;
		}

		/// <summary>
		/// The list view filled; setting it gives it the image lists and the one column of the
		/// details view.
		/// </summary>
		public ListView ListView
		{
			get { return m_listView; }
			set
			{
				m_listView = value;
				EffectSampleListVeiwBuilder.Prepare(m_listView);
			}
		}

		/// <summary>
		/// Adds an item for template (its Tag), its picture under its id; the item.
		/// </summary>
		public ListViewItem AddItem(TemplateSingleData template)
		{
			string key = template.ID.ToString(CultureInfo.InvariantCulture);
			EffectSampleListVeiwBuilder.AddThumbnail(m_listView, key, template.SampleImage);
			ListViewItem item = m_listView.Items.Add(template.Name, key);
			item.Tag = template;
			return item;
		}

		/// <summary>
		/// Adds an item for each template of this builder's type in templates.
		/// </summary>
		public void AddItems(ArrayList templates)
		{
			m_listView.BeginUpdate();
			foreach (TemplateSingleData template in templates)
			{
				if (template.TemplateType == m_templateType)
				{
					AddItem(template);
				}
			}
			m_listView.EndUpdate();
		}

		/// <summary>
		/// Sets every item's text to its template's name, as read last.
		/// </summary>
		public void RefreshListViewItemsText()
		{
			foreach (ListViewItem item in m_listView.Items)
			{
				item.Text = ((TemplateSingleData)item.Tag).Name;
			}
		}
	}
}
