/*
 * Shows template elements in a list, one row per element with its type, position, size, rotation,
 * order and content, and keeps that list in step with a caller that pushes additions, removals,
 * updates and selection changes through the public methods. Each element maps to its row in
 * m_itemsTable, so updates and removals find rows by element, not by index. While code changes
 * rows, m_raiseItemSelectionChanged is cleared so those changes are not reported back to the
 * caller. Only selections made while it is set raise ElementSelected, carrying all currently
 * selected elements. Lengths arrive in centimeters and are shown in the unit chosen at
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelbeLia.Objects;
using TelbeLia.Files;
using TelbeLia.Utilities;
using AlbumMaker.Utils;
namespace TelbeLia.Utilities
{
  public partial class ElementsListFrm : System.Windows.Forms.Form
  {
    /// <summary>
    /// Cleared while code sets item.Selected so that ltvElements_ItemSelectionChanged does not
    /// raise ElementSelected for selections the caller itself asked for; set back to true after
    /// each batch.
    /// </summary>
    bool m_raiseItemSelectionChanged = true;
    /// <summary>
    /// Maps each shown element to its row; an element gets at most one row because AddElement skips
    /// keys already present. DisplayElements clears it together with the list so the two stay
    /// matched.
    /// </summary>
    Dictionary<TmplFileElement, System.Windows.Forms.ListViewItem> m_itemsTable = new Dictionary<TmplFileElement, System.Windows.Forms.ListViewItem>();
    /// <summary>
    /// Unit used for displayed lengths; replaced by the constructor argument.
    /// </summary>
    UnitTypes m_unitType = UnitTypes.Centimeters;

    #region OnShadow
    /// <summary>
    /// Win32 window class style bit that requests a drop shadow.
    /// </summary>
    private const int CS_DROPSHADOW = 0x00020000;
    /// <summary>
    /// Adds the drop-shadow style to the parameters used when the window handle is created, so it
    /// takes effect only at handle creation.
    /// </summary>
    protected override System.Windows.Forms.CreateParams CreateParams
    {
      get
      {
        System.Windows.Forms.CreateParams cp = base.CreateParams;
        cp.ClassStyle |= CS_DROPSHADOW;
        return cp;
      }
    }
    #endregion

    #region selection

    /// <summary>
    /// Carries the elements of all rows selected at the moment ElementSelected is raised.
    /// </summary>
    public class ElementSelectedEventArgs : EventArgs
    {
      System.Collections.ArrayList m_selectedElements = new System.Collections.ArrayList();
      public System.Collections.ArrayList SelectedElements { get { return m_selectedElements; } }
    }

    public delegate void ElementSelectedHandler(object sender, ElementSelectedEventArgs eventArgs);
    /// <summary>
    /// Backing delegate for ElementSelected; null while no handler is attached, which the raising
    /// code checks.
    /// </summary>
    private ElementSelectedHandler ElementSelectedEvent;

    public event ElementSelectedHandler ElementSelected
    {
      add { ElementSelectedEvent += value; }
      remove { ElementSelectedEvent -= value; }
    }

    #endregion

    /// <summary>
    /// Controls must exist before SetTexts runs, because it overwrites the designer's header
    /// captions with localized texts.
    /// </summary>
    public ElementsListFrm(UnitTypes unitType)
    {
      InitializeComponent();
      m_unitType = unitType;
      SetTexts();
      AlbumMaker.VersionManagementBaseDlg.SetRightToLeft(this);
    }

    /// <summary>
    /// Converts only when the unit is inches; in centimeters the value passes through unchanged,
    /// and DisplayUnitToCm below is the reverse.
    /// </summary>
    double CmToDisplayUnit(double value)
    {
      if (m_unitType == UnitTypes.Inches)
      {
        value = MeasureUnit.CmToInch(value);
      }
      return value;
    }

    double DisplayUnitToCm(double value)
    {
      if (m_unitType == UnitTypes.Inches)
      {
        value = MeasureUnit.InchToCm(value);
      }
      return value;
    }

    /// <summary>
    /// Replaces the window title and all eight column captions with texts looked up by id in
    /// ApplicationTexts.Global.
    /// </summary>
    private void SetTexts()
    {
      this.Text = ApplicationTexts.Global.Text(61190);
      columnHeader1.Text = ApplicationTexts.Global.Text(61191);
      columnHeader2.Text = ApplicationTexts.Global.Text(61102);
      columnHeader3.Text = ApplicationTexts.Global.Text(61109);
      columnHeader4.Text = ApplicationTexts.Global.Text(61110);
      columnHeader5.Text = ApplicationTexts.Global.Text(61111);
      columnHeader6.Text = ApplicationTexts.Global.Text(61112);
      columnHeader7.Text = ApplicationTexts.Global.Text(61192);
      columnHeader8.Text = ApplicationTexts.Global.Text(61193);
    }

    /// <summary>
    /// Rebuilds from scratch: rows and the element-to-row table are both cleared, then each element
    /// is added and preselected if it is in selectedElements. A null elements list leaves the list
    /// empty.
    /// </summary>
    public void DisplayElements(System.Collections.ArrayList elements, System.Collections.ArrayList selectedElements)
    {
      ltvElements.Items.Clear();
      m_itemsTable.Clear();
      if (elements != null)
      {
        foreach (TmplFileElement element in elements)
        {
          AddElement(element, selectedElements);
        }
      }
    }


    /// <summary>
    /// Adds a row for one element unless it already has one, so repeated calls do not duplicate
    /// rows. Selection comes from selectedElements when given; otherwise the new row stays
    /// unselected.
    /// </summary>
    public void AddElement(TmplFileElement element, System.Collections.ArrayList selectedElements)
    {
      try
      {
        // Keep the selection set below from raising ElementSelected.
        m_raiseItemSelectionChanged = false;
        if (!m_itemsTable.ContainsKey(element))
        {
          System.Windows.Forms.ListViewItem item = CreateLisVeiwItem(element);
          item.Tag = element;
          if (selectedElements != null)
          {
            item.Selected = selectedElements.Contains(element);
          }
          m_itemsTable.Add(element, item);
          ltvElements.Items.Add(item);
        }
        m_raiseItemSelectionChanged = true;
      }
      catch (System.Exception exception)
      {
        GeneralUtils.OnException(exception);
      }
    }

    /// <summary>
    /// Returns the element AddElement stored in the row's Tag, or null when the Tag holds anything
    /// else.
    /// </summary>
    private TmplFileElement FindElement(System.Windows.Forms.ListViewItem item)
    {
      TmplFileElement element = null;
      if (item.Tag != null && item.Tag is TmplFileElement)
      {
        element = item.Tag as TmplFileElement;
      }
      return element;
    }
    /// <summary>
    /// Removes both the row and its table entry; an element without a row is ignored.
    /// </summary>
    public void RemoveElement(TmplFileElement element)
    {
      try
      {
        if (m_itemsTable.ContainsKey(element))
        {
          System.Windows.Forms.ListViewItem item = m_itemsTable[element];
          int index = ltvElements.Items.IndexOf(item);
          m_itemsTable.Remove(element);
          ltvElements.Items.Remove(item);
        }
      }
      catch (System.Exception exception)
      {
        GeneralUtils.OnException(exception);
      }
    }
    /// <summary>
    /// Builds the seven subitem texts in column order after the type name: left, top, width and
    /// height in the display unit, rotation with a degree sign, a one-based order (Order 0 shows as
    /// 1), and the content text.
    /// </summary>
    string[] GetSubItemsTexts(TmplFileElement element)
    {
      return new string[] {
      
                CmToString(element.LeftReal), 
                CmToString(element.TopReal),
                CmToString(element.WidthReal),
                CmToString(element.HeightReal),
                string.Format("{0}°", element.Rotate),
                (element.Order+1).ToString(),
                GetElementPropertiesText(element)
      
      };
    }

    /// <summary>
    /// Row text is the type name and the subitems follow it, filling columns two to eight; if
    /// building fails, the exception is reported and the row is returned with whatever was added so
    /// far.
    /// </summary>
    private System.Windows.Forms.ListViewItem CreateLisVeiwItem(TmplFileElement element)
    {
      System.Windows.Forms.ListViewItem item = new ListViewItem();
      try
      {
        item.Text = GetElementTypeName(element);
        string[] subItemsTexts = GetSubItemsTexts(element);

        for (int index = 0; index < subItemsTexts.Length; index++)
        {
          item.SubItems.Add(subItemsTexts[index]);
        }
      }
      catch (System.Exception exception)
      {
        GeneralUtils.OnException(exception);
      }
      return item;
    }
    /// <summary>
    /// Writes from subitem index 1 because subitem 0 is the row's own text, the type name, which
    /// stays unchanged.
    /// </summary>
    private System.Windows.Forms.ListViewItem UpdateItemSubitems(System.Windows.Forms.ListViewItem item, TmplFileElement element)
    {
      try
      {
        string[] subItemsTexts = GetSubItemsTexts(element);
        for (int index = 0; index < subItemsTexts.Length; index++)
        {
          item.SubItems[index + 1].Text = subItemsTexts[index];
        }
      }
      catch (System.Exception exception)
      {
        GeneralUtils.OnException(exception);
      }
      return item;
    }
    /// <summary>
    /// Inches show three decimals and centimeters two, each followed by a unit label text; for
    /// example 2.54 cm shows as 1.000 with the inch label, or as 2.54 with the centimeter label.
    /// </summary>
    private string CmToString(double cm, UnitTypes unitType)
    {
      if (unitType == UnitTypes.Inches)
      {
        return string.Format("{0:0.000} {1}", TelbeLia.Objects.MeasureUnit.CmToInch(cm), ApplicationTexts.Global.Text(81));
      }
      else
      {
        return string.Format("{0:0.00} {1}", cm, ApplicationTexts.Global.Text(80));
      }
    }
    private string CmToString(double cm)
    {
      return CmToString(cm, m_unitType);
    }
    /// <summary>
    /// Tests types in a fixed order and returns the first match; a TxtInstance shows the barcode
    /// name when its Barcode flag is set. Bitmap and stamp instances share one text, as do the
    /// three text kinds.
    /// </summary>
    string GetElementTypeName(TmplFileElement element)
    {
      if (element is PicInstance)
      {
        return ApplicationTexts.Global.Text(61194);
      }
      if (element is BmpInstance)
      {
        return ApplicationTexts.Global.Text(61195);
      }
      if (element is StampInstance)
      {
        return ApplicationTexts.Global.Text(61195);
      }
      if (element is RTFTextInstance)
      {
        return ApplicationTexts.Global.Text(61196);
      }
      if (element is TxtInstance)
      {
        TxtInstance txtInstance = element as TxtInstance;
        if (txtInstance.Barcode)
        {
          return ApplicationTexts.Global.Text(61197);
        }
        else
        {
          return ApplicationTexts.Global.Text(61196);
        }
      }
      if (element is HtmlTextInstance)
      {
        return ApplicationTexts.Global.Text(61196);
      }
      if (element is BarcodeInstance)
      {
        return ApplicationTexts.Global.Text(61197);
      }
      return "unknow";
    }
    /// <summary>
    /// Only pictures, bitmaps and stamps show content, their file name or path; every other element
    /// gets an empty string.
    /// </summary>
    string GetElementPropertiesText(TmplFileElement element)
    {
      if (element is PicInstance)
      {
        PicInstance picInstance = element as PicInstance;
        return picInstance.FileName;
      }
      if (element is BmpInstance)
      {
        BmpInstance bmpInstance = element as BmpInstance;
        return bmpInstance.Path;
      }
      if (element is StampInstance)
      {
        StampInstance stampInstance = element as StampInstance;
        return stampInstance.Path;
      }
      if (element is RTFTextInstance)
      {
        return string.Empty;
      }
      if (element is TxtInstance)
      {
        TxtInstance txtInstance = element as TxtInstance;
        if (txtInstance.Barcode)
        {
          return string.Empty;
        }
        else
        {
          return string.Empty;
        }
      }
      if (element is HtmlTextInstance)
      {
        return string.Empty;
      }
      if (element is BarcodeInstance)
      {
        return string.Empty;
      }
      return string.Empty;
    }
    /// <summary>
    /// Refreshes texts and selection only for rows that already exist; elements without a row are
    /// skipped, not added. With a null selectedElements, selection is left unchanged.
    /// </summary>
    public void UpdateElements(System.Collections.ArrayList elements, System.Collections.ArrayList selectedElements)
    {
      if (elements != null)
      {
        m_raiseItemSelectionChanged = false;
        foreach (TmplFileElement element in elements)
        {
          if (m_itemsTable.ContainsKey(element))
          {
            System.Windows.Forms.ListViewItem item = m_itemsTable[element];
            UpdateItemSubitems(item, element);
            if (selectedElements != null)
            {
              item.Selected = selectedElements.Contains(element);
            }
          }
        }
        m_raiseItemSelectionChanged = true;
      }
    }
    /// <summary>
    /// Changes selection only, and only when both lists are given; rows for elements missing from
    /// elements keep their current selection.
    /// </summary>
    public void UpdateElementsSelection(System.Collections.ArrayList elements, System.Collections.ArrayList selectedElements)
    {
      if (elements != null && selectedElements != null)
      {
        m_raiseItemSelectionChanged = false;
        foreach (TmplFileElement element in elements)
        {
          if (m_itemsTable.ContainsKey(element))
          {
            System.Windows.Forms.ListViewItem item = m_itemsTable[element];
            item.Selected = selectedElements.Contains(element);
          }
        }
        m_raiseItemSelectionChanged = true;
      }
    }
    /// <summary>
    /// Goes through RemoveElement, so elements without a row are skipped.
    /// </summary>
    public void RemoveElements(System.Collections.ArrayList elements)
    {
      if (elements != null)
      {
        foreach (TmplFileElement element in elements)
        {
          RemoveElement(element);
        }
      }
    }
    /// <summary>
    /// Unlike DisplayElements, keeps existing rows and appends only elements not yet shown.
    /// </summary>
    public void AddElements(System.Collections.ArrayList elements, System.Collections.ArrayList selectedElements)
    {
      if (elements != null)
      {
        foreach (TmplFileElement element in elements)
        {
          AddElement(element, selectedElements);
        }
      }
    }

    /// <summary>
    /// Reacts only to items becoming selected while the flag is set, so deselections and
    /// code-driven changes raise nothing. The event carries every selected row's element, not just
    /// the changed one, and since the list reports each item separately, a multi-row selection can
    /// raise it more than once.
    /// </summary>
    private void ltvElements_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
    {
      if (e.IsSelected && m_raiseItemSelectionChanged)
      {
        if (ElementSelectedEvent != null)
        {
          ElementSelectedEventArgs eventArgs = new ElementSelectedEventArgs();
          foreach (System.Windows.Forms.ListViewItem item in ltvElements.SelectedItems)
          {
            TmplFileElement element = FindElement(item);
            if (element != null)
            {
              eventArgs.SelectedElements.Add(element);
            }
          }
          ElementSelectedEvent(this, eventArgs);
        }
      }
    }

  }
}
