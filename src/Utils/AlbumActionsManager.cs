/*
 * Edits album pages on behalf of the main form and its toolbars, with all shared state reached
 * through the CommonData passed to the constructor. Image actions such as flip, rotate and manual
 * crop are kept as short space-separated strings in an element's Actions list, for example "Flip 1
 * 0" or "Rotate 2". This class rewrites those strings, and it computes crop fractions that make a
 * picture fill its background slot. It also switches background slots between pictures and solid
 * colors, and keeps the main form's per-page image usage counts balanced with one AddImageUsage
 * for each RemoveImageUsage. Batch changes (mask, frame, opacity, effect, auto-trim) go through
 * the IAction strategy, either on the selected elements of the current page or on every page, with
 * an undo snapshot taken per page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

using TelbeLia.Utilities;
using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Controls;
using AlbumMaker.Dialogs;

namespace AlbumMaker.Utils
{
  /// <summary>
  /// Holds no per-page state of its own apart from the last white-border choice; every page,
  /// template and form call goes through m_commonData, so one instance can serve the whole album.
  /// </summary>
  public class AlbumActionsManager
  {
    /// <summary>
    /// Flip actions are written as "Flip h v", where h and v are 0 or 1 and at least one of them is
    /// 1; an entry with both at 0 is removed instead of stored.
    /// </summary>
    private const string FLIP = "Flip";

    private const string FLIP_FORMAT = "{0} {1} {2}";

    private const string ROTATE = "Rotate";

    /// <summary>
    /// Rotate actions are written as "Rotate n", where n is the integer value of a RotationType;
    /// NoRotate is never stored, because the entry is removed instead.
    /// </summary>
    private const string ROTATE_FORMAT = "{0} {1}";

    /// <summary>
    /// The integer values are the ones persisted in "Rotate n" strings, so they must not be
    /// renumbered. Clockwise steps go NoRotate → RotateLeft → RotateTop → RotateRight → NoRotate.
    /// SetCropOnBackground previews RotateLeft as a 270° GDI+ turn, RotateRight as 90° and
    /// RotateTop as 180°.
    /// </summary>
    private enum RotationType
    {
      NoRotate = 0,
      RotateLeft = 1,
      RotateTop,
      RotateRight
    }

    /// <summary>
    /// Shared application state (main form, pages, templates, configuration folders). Every method
    /// here dereferences it without a null check, except GetAlbumPageFolder.
    /// </summary>
    protected CommonData m_commonData;

    /// <summary>
    /// Remembered between calls to SetFrameOnBackground and used to seed WhiteBorderDlg, so the
    /// dialog reopens with the last width and color the user accepted.
    /// </summary>
    double m_whiteBorderWidth = 0.5;

    Color m_whiteBorderColor = Color.White;

    public AlbumActionsManager(CommonData commonData)
    {
      m_commonData = commonData;
    }

    // remove image from selected page(s)
    //    If imagePath is null - remove image from all pages
    public void RemoveImageFromAlbum(string imagePath, List<int> pageIndexes)
    {
      // Only the album view has page templates to scan; in any other display mode the call does
      // nothing and pageIndexes is left untouched.
      if (m_commonData.MainForm.CommonData.DisplayType != DisplayTypes.Album) return;
      // Matching is done on the bare file name, ignoring case, so any path prefix on imagePath is
      // ignored and same-named files from different folders count as the same image.
      string fileName = Path.GetFileName(imagePath);

      // find the page
      TemplateFileSingle templateFileSingle;
      bool someImageRemoved = false;
      // Every page of the album is scanned. pageIndexes serves as an output list of pages needing
      // a redraw, and must not be null when any match exists.
      for (int pageIndex = 0; pageIndex < m_commonData.MainForm.CommonData.PagesData.Count; pageIndex++)
      { 
        // Reset for each page, so that only pages where this pass removed something are appended
        // to pageIndexes. A page listed already is not added twice.
        someImageRemoved = false;
        // verify Background for page #pageIndex
        if (VerifyPageBackgrond(pageIndex))
        {
          // remove background usage
          templateFileSingle = m_commonData.MainForm.CommonData.PageTemplate(pageIndex);
          if (templateFileSingle != null)
          {
            // find image in background
            for (int backIndex = 0; backIndex < templateFileSingle.BgElement.Items.Count; backIndex++)
            {
              // A background slot that shows the image has its Template set to null, which leaves
              // the slot as its plain BackColor. One usage is released for each matching slot, so
              // an image used in two slots of one page is released twice.
              if (templateFileSingle.BgElement.Items[backIndex].Template != null &&
                  templateFileSingle.BgElement.Items[backIndex].Template is PicInstance &&
                  string.Compare((templateFileSingle.BgElement.Items[backIndex].Template as PicInstance).FileName, fileName, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
              {
                // found image in Background
                m_commonData.MainForm.RemoveImageUsage(fileName, 1, pageIndex);
                // erase the template
                templateFileSingle.BgElement.Items[backIndex].Template = null;
                someImageRemoved = true;
              }
            }
            // find image in elements
            foreach (TmplFileElement element in templateFileSingle.Elements)
            {
              if (element is PicInstance)
              {
                PicInstance picElement = element as PicInstance;
                // A foreground picture keeps its placeholder, but its file name is blanked and all
                // its actions (crop, rotate, flip, …) are cleared, so a later image dropped there
                // starts with no inherited actions.
                if (string.Compare(picElement.FileName, fileName, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                  // found image in Element
                  m_commonData.MainForm.RemoveImageUsage(fileName, 1, pageIndex);
                  // erase the image
                  picElement.FileName = string.Empty;
                  picElement.Actions.Clear();
                  someImageRemoved = true;
                }
              }
            }
          }
          // add pageIndex to redraw if some image was removed
          if (someImageRemoved && !pageIndexes.Contains(pageIndex))
            pageIndexes.Add(pageIndex);
        }
      }
    }

    #region Image actions
    // say True if somthing changed
    public bool FlipTemplateElement(TmplFileElement element, bool horizontalFlip)
    {
      // Reflection is used so that any element type with an Actions property can be flipped. The
      // property value is cast to StringCollection, so a property of any other type would throw.
      if (element == null) return false;
      // see if template element has property "Actions"
      element.GetType().GetProperty("Actions");
      PropertyInfo propInfo;
      if ((propInfo = element.GetType().GetProperty("Actions")) == null)
        return false;
      // get actions collection
      StringCollection actions = (StringCollection)propInfo.GetValue(element, null);
      // look for existing "Flip"
      int horzFlip = 0;
      int vertFlip = 0;
      int flipIndex = -1;
      // Only the first action containing "Flip" anywhere, ignoring case, is treated as the flip
      // entry; any later flip entries are left untouched.
      for (int index = 0; index < actions.Count; index++)
      {
        if (actions[index].IndexOf(FLIP, StringComparison.InvariantCultureIgnoreCase) >= 0)
        {
          flipIndex = index;
          break;
        }
      }
      // With no flip yet, a horizontal request writes "Flip 1 0" and a vertical one writes "Flip 0
      // 1".
      if (flipIndex < 0)
      {
        // no flip yet - set new flip
        horzFlip = horizontalFlip ? 1 : 0;
        vertFlip = horizontalFlip ? 0 : 1;
        actions.Add(string.Format(FLIP_FORMAT, FLIP, horzFlip, vertFlip));
      }
      else
      {
        // there is flip - manipulate it
        bool flipInvalid = false;
        // An existing entry is toggled on one axis while the other axis is kept. For example,
        // "Flip 1 1" with a horizontal request becomes "Flip 0 1", and "Flip 1 0" with a
        // horizontal request becomes 0/0, so the entry is removed. Any positive number counts as
        // set.
        string[] strs = actions[flipIndex].Split(' ');
        if (strs.Length == 3)
        {
          try
          {
            if (horizontalFlip)
            {
              horzFlip = int.Parse(strs[1]) > 0 ? 0 : 1;
              vertFlip = int.Parse(strs[2]);
            }
            else
            {
              horzFlip = int.Parse(strs[1]);
              vertFlip = int.Parse(strs[2]) > 0 ? 0 : 1;
            }
          }
          catch
          {
            flipInvalid = true;
          }
        }
        else flipInvalid = true;
        // An entry without exactly three space-separated parts, or with non-integer parts, is
        // overwritten as if no flip existed.
        if (flipInvalid)
        {
          horzFlip = horizontalFlip ? 1 : 0;
          vertFlip = horizontalFlip ? 0 : 1;
        }
        // Both axes at zero means the image is back to normal, so the entry is removed rather than
        // kept as "Flip 0 0".
        if (horzFlip != 0 || vertFlip != 0)
          actions[flipIndex] = string.Format(FLIP_FORMAT, FLIP, horzFlip, vertFlip);
        else actions.RemoveAt(flipIndex);
      }
      // Once an Actions collection exists, the method always reports a change, even when the flip
      // only cancelled itself out.
      return true;
    }

    // retun true if something changed
    public bool RotateTemplateElement(TmplFileElement element, bool clockWise)
    {
      // Returns false only for a null element or one that is not a PicInstance; any picture counts
      // as changed.
      bool result = false;
      if ((result = element != null))
      {
        if ((result = element is PicInstance))
        {
          PicInstance pic = element as PicInstance;
          // look for existing "Rotate"
          int rotateIndex = -1;
          // The scan runs backwards, so that RemoveAt does not shift indexes still to be visited.
          // rotateIndex ends at the lowest Rotate entry and is decremented whenever a ManualCrop
          // below it is removed. Every ManualCrop on the picture is dropped, whatever the rotation
          // outcome.
          for (int index = pic.Actions.Count - 1; index >= 0; index--)
          {
            if (ImageAction.GetActionType(pic.Actions[index]) == ROTATE)
              rotateIndex = index;
            if (ImageAction.GetActionType(pic.Actions[index]) == "ManualCrop")
            {
              pic.Actions.RemoveAt(index);
              if (rotateIndex > index)
                rotateIndex--;
            }
          }
          // A first rotation stores value 1 (RotateLeft) for clockwise or 3 (RotateRight) for
          // counter-clockwise.
          if (rotateIndex < 0)
          {
            // no rotation yet - set new one
            pic.Actions.Add(string.Format(ROTATE_FORMAT, ROTATE, clockWise ? 1 : 3));
          }
          else
          {
            // there is rotation - manipulate it
            bool rotateInvalid = false;
            RotationType rotation = RotationType.NoRotate;
            string[] strs = pic.Actions[rotateIndex].Split(' ');
            if (strs.Length == 2)
            {
              try
              {
                // Any integer parses; a value outside 0–3 passes the cast and then falls to the
                // final else of the cycle below, which resets it to NoRotate.
                rotation = (RotationType)int.Parse(strs[1]);
              }
              catch
              {
                rotateInvalid = true;
              }
            }
            else rotateInvalid = true;
            // A malformed entry is treated as if the rotation had been NoRotate and moved one step
            // in the requested direction.
            if (rotateInvalid)
            {
              rotation = clockWise ? RotationType.RotateLeft : RotationType.RotateRight;
            }
            else
            {
              // Example: "Rotate 3" turned clockwise becomes NoRotate and the entry is removed;
              // "Rotate 1" turned counter-clockwise also becomes NoRotate.
              if (clockWise)
              {
                if (rotation == RotationType.NoRotate)
                  rotation = RotationType.RotateLeft;
                else if (rotation == RotationType.RotateLeft)
                  rotation = RotationType.RotateTop;
                else if (rotation == RotationType.RotateTop)
                  rotation = RotationType.RotateRight;
                else if (rotation == RotationType.RotateRight)
                  rotation = RotationType.NoRotate;
                else rotation = RotationType.NoRotate;  // start outher cycle
              }
              else
              {
                if (rotation == RotationType.NoRotate)
                  rotation = RotationType.RotateRight;
                else if (rotation == RotationType.RotateRight)
                  rotation = RotationType.RotateTop;
                else if (rotation == RotationType.RotateTop)
                  rotation = RotationType.RotateLeft;
                else if (rotation == RotationType.RotateLeft)
                  rotation = RotationType.NoRotate;
                else rotation = RotationType.NoRotate;  // start outher cycle
              }
            }
            if (rotation != RotationType.NoRotate)
              pic.Actions[rotateIndex] = string.Format(ROTATE_FORMAT, ROTATE, (int)rotation);
            else pic.Actions.RemoveAt(rotateIndex);
          }
        }
      }
      return result;
    }
    #endregion

    #region Image actions
    /// <summary>
    /// Remove usage of image in the background item.
    /// </summary>
    /// <param name="multipleBgItem">item from background</param>
    /// <param name="pageIndex">page index</param>
    protected void RemoveImageUsage(BgFileElement.MultipleBgItem multipleBgItem, int pageIndex)
    {
      // Releases one usage on the given page only when the slot holds a picture with a non-empty
      // file name; color slots and blank pictures are ignored.
      if (multipleBgItem != null &&
           multipleBgItem.Template != null && multipleBgItem.Template is PicInstance &&
           (multipleBgItem.Template as PicInstance).FileName != string.Empty)
      {
        m_commonData.MainForm.RemoveImageUsage((multipleBgItem.Template as PicInstance).FileName, 1, pageIndex);
      }
    }

    /// <summary>
    /// Add usage of image in the background item.
    /// </summary>
    /// <param name="multipleBgItem">item from background</param>
    /// <param name="pageIndex">page index</param>
    protected void AddImageUsage(BgFileElement.MultipleBgItem multipleBgItem, int pageIndex)
    {
      // Mirror of RemoveImageUsage: adds one usage under the same conditions, so calling both
      // around a slot change keeps the counts balanced.
      if (multipleBgItem != null &&
           multipleBgItem.Template != null && multipleBgItem.Template is PicInstance &&
           (multipleBgItem.Template as PicInstance).FileName != string.Empty)
      {
        m_commonData.MainForm.AddImageUsage((multipleBgItem.Template as PicInstance).FileName, 1, pageIndex);
      }
    }

    /// <summary>
    /// Returns false when the page has no template; otherwise the result comes from
    /// TemplateFile.VerifyTemplateBackgrond.
    /// </summary>
    public bool VerifyPageBackgrond(int pageIndex)
    {
      bool retVal = false;
      TemplateFileSingle templateFileSingle = m_commonData.MainForm.CommonData.PageTemplate(pageIndex);
      if ((retVal = templateFileSingle != null))
      {
        // verify background
        retVal = TemplateFile.VerifyTemplateBackgrond(templateFileSingle);
      }
      return retVal;
    }

    /// <summary>
    /// A slot counts as left-side when its index lies in the first half, using integer division.
    /// For 3 slots only index 0 qualifies; for 4 slots, indexes 0 and 1.
    /// </summary>
    private static bool IsLeftSideItem(int count, int index)
    {
      return (index < count / 2);
    }
    /// <summary>
    /// Only an odd count has a center slot: for 3 slots it is index 1. An even count has none.
    /// </summary>
    private static bool IsCenteralItem(int count, int index)
    {
      if ((count % 2) == 0)
        return false;
      return (index == count / 2);
    }
    /// <summary>
    /// A slot counts as right-side from count/2 + count%2 onwards. For 3 slots only index 2
    /// qualifies; for 4 slots, indexes 2 and 3. Together with the two methods above, every index
    /// falls into exactly one group.
    /// </summary>
    private static bool IsRightSideItem(int count, int index)
    {
      return (index >= count / 2 + count % 2);
    }
    /// <summary>
    /// Calculate size (width and/or height defined) of item in background.
    /// </summary>
    /// <param name="backgroundFile"></param>
    /// <param name="item"></param>
    /// <returns></returns>
    public static SizeF CalculateBackgroundItemSize(TemplateFile templateFileSingle, BgFileElement.MultipleBgItem item)
    {
      // In a horizontal layout a slot takes RelativeWidth of the page width and the full height;
      // in a vertical one it takes the full width and RelativeWidth of the height. For example, a
      // 3000×2000 page with RelativeWidth 0.5 gives 1500×2000 horizontally. Any other layout
      // yields 0×0.
      double szx = 0;
      double szy = 0;
      if (templateFileSingle.BgElement.Layout == BgFileElement.BackgroundLayout.Horizontal)
      {
        szx = templateFileSingle.SizeX * item.RelativeWidth;
        szy = templateFileSingle.SizeY;
      }
      else if (templateFileSingle.BgElement.Layout == BgFileElement.BackgroundLayout.Vertical)
      {
        szx = templateFileSingle.SizeX;
        szy = templateFileSingle.SizeY * item.RelativeWidth;
      }
      return new SizeF((float)szx, (float)szy);
    }

    /// <summary>
    /// Calculate default crop parameters for picture (fit picture) in primary background.
    /// </summary>
    /// <param name="backgroundFile"></param>
    /// <param name="item"></param>
    /// <param name="image"></param>
    /// <param name="left"></param>
    /// <param name="top"></param>
    /// <param name="right"></param>
    /// <param name="bottom"></param>
    /// <returns></returns>
    public static bool CalculateDefaultBackgroundCropParam(TemplateFile templateFileSingle,
                                    BgFileElement.MultipleBgItem item, Image image,
                                    ref double left, ref double top, ref double right, ref double bottom)
    {
      SizeF szf = CalculateBackgroundItemSize(templateFileSingle, item);
      // The slot's width/height ratio; the visible part of the image must match it.
      double scalef = szf.Width / szf.Height;

      // The full image width is tried first and the height that fits the ratio is derived from it.
      // If that height exceeds the image, the full height is used and the width is reduced
      // instead. Example: a 4000×3000 image in a 1500×2000 slot (ratio 0.75) gives 4000/0.75 ≈
      // 5333 > 3000, so the visible area is 2250×3000.
      int imageVisibleWidth = image.Width;
      int imageVisibleHight = (int)((double)imageVisibleWidth / scalef + 0.5);
      if (imageVisibleHight > image.Height)
      {
        imageVisibleHight = image.Height;
        imageVisibleWidth = (int)((double)imageVisibleHight * scalef + 0.5);
      }

      // Results are fractions of the image size rounded to 4 decimals. In a horizontal layout, a
      // left-side slot keeps the image's left edge, a right-side slot keeps its right edge and a
      // center slot trims evenly. Vertical layouts always trim evenly on both axes. With the
      // example above, a left slot gets right = 1750/4000 = 0.4375, a center slot gets 0.2188 each
      // side, and top = bottom = 0.
      if (templateFileSingle.BgElement.Layout == BgFileElement.BackgroundLayout.Horizontal)
      {
        if (IsLeftSideItem(templateFileSingle.BgElement.Items.Count, templateFileSingle.BgElement.Items.IndexOf(item)))
        {
          left = 0;
          right = Math.Round(((double)(image.Width - imageVisibleWidth) / (double)image.Width), 4);
          top = Math.Round(((double)(image.Height - imageVisibleHight) / (double)image.Height / 2.0), 4);
          bottom = Math.Round(((double)(image.Height - imageVisibleHight) / (double)image.Height / 2.0), 4);
        }
        else if (IsCenteralItem(templateFileSingle.BgElement.Items.Count, templateFileSingle.BgElement.Items.IndexOf(item)))
        {
          left = Math.Round(((double)(image.Width - imageVisibleWidth) / (double)image.Width / 2.0), 4);
          right = Math.Round(((double)(image.Width - imageVisibleWidth) / (double)image.Width / 2.0), 4);
          top = Math.Round(((double)(image.Height - imageVisibleHight) / (double)image.Height / 2.0), 4);
          bottom = Math.Round(((double)(image.Height - imageVisibleHight) / (double)image.Height / 2.0), 4);
        }
        else if (IsRightSideItem(templateFileSingle.BgElement.Items.Count, templateFileSingle.BgElement.Items.IndexOf(item)))
        {
          left = Math.Round(((double)(image.Width - imageVisibleWidth) / (double)image.Width), 4);
          right = 0;
          top = Math.Round(((double)(image.Height - imageVisibleHight) / (double)image.Height / 2.0), 4);
          bottom = Math.Round(((double)(image.Height - imageVisibleHight) / (double)image.Height / 2.0), 4);
        }
      }
      else if (templateFileSingle.BgElement.Layout == BgFileElement.BackgroundLayout.Vertical)
      {
        left = Math.Round(((double)(image.Width - imageVisibleWidth) / (double)image.Width / 2.0), 4);
        right = Math.Round(((double)(image.Width - imageVisibleWidth) / (double)image.Width / 2.0), 4);
        top = Math.Round(((double)(image.Height - imageVisibleHight) / (double)image.Height / 2.0), 4);
        bottom = Math.Round(((double)(image.Height - imageVisibleHight) / (double)image.Height / 2.0), 4);
      }

      // Always returns true. Under any other layout, the ref arguments keep the values the caller
      // passed in.
      return true;
    }

    /// <summary>
    /// Calculate crop parameters for picture in background.
    /// </summary>
    /// <param name="backgroundFile"></param>
    /// <param name="item"></param>
    /// <param name="image"></param>
    /// <param name="left"></param>
    /// <param name="top"></param>
    /// <param name="right"></param>
    /// <param name="bottom"></param>
    /// <returns></returns>
    public static bool CalculateBackgroundCropParam(TemplateFileSingle templateFileSingle,
                                    BgFileElement.MultipleBgItem item, Image image,
                                    ref double left, ref double top, ref double right, ref double bottom)
    {
      // The slot size is always derived the horizontal way (RelativeWidth of the page width, full
      // page height), whatever the layout.
      SizeF szf = new SizeF((float)(templateFileSingle.SizeX * item.RelativeWidth), (float)templateFileSingle.SizeY);
      float scalef = szf.Width / szf.Height;

      // The pixel area still visible under the existing crop. For example, a 4000-wide image with
      // left 0.1 and right 0.1 leaves 3200 pixels.
      int visibleWidth = (int)(image.Width * (float)(1.0 - left - right) + 0.5f);
      int visibleHight = (int)(image.Height * (float)(1.0 - top - bottom) + 0.5f);

      // visibleWidth and visibleHigth neet to change to fit template (the point is to move
      // to _additional_ cropping, maintaining one of left-right and top-bottom sides constant)
      int imageVisibleWidth = visibleWidth;
      // The same fit as in the default calculation, but applied to the already visible area, so
      // the resulting trimming is added on top of the current crop rather than replacing it.
      int imageVisibleHight = (int)((double)imageVisibleWidth / scalef + 0.5);
      if (imageVisibleHight > visibleHight)
      {
        imageVisibleHight = visibleHight;
        imageVisibleWidth = (int)((double)imageVisibleHight * scalef + 0.5);
      }

      // The extra width goes to the side away from the slot's anchored edge (right for left slots,
      // left for right slots, split for the center). Extra height is split evenly between top and
      // bottom, and every value is re-rounded to 4 decimals.
      if (IsLeftSideItem(templateFileSingle.BgElement.Items.Count, templateFileSingle.BgElement.Items.IndexOf(item)))
      {
        top = Math.Round(top + ((double)(visibleHight - imageVisibleHight) / (double)image.Height / 2.0), 4);
        right = Math.Round(right + ((double)(visibleWidth - imageVisibleWidth) / (double)image.Width), 4);
        bottom = Math.Round(bottom = bottom + ((double)(visibleHight - imageVisibleHight) / (double)image.Height / 2.0), 4);
      }
      else if (IsCenteralItem(templateFileSingle.BgElement.Items.Count, templateFileSingle.BgElement.Items.IndexOf(item)))
      {
        left = Math.Round(left + ((double)(visibleWidth - imageVisibleWidth) / (double)image.Width / 2.0), 4);
        top = Math.Round(top + ((double)(visibleHight - imageVisibleHight) / (double)image.Height / 2.0), 4);
        right = Math.Round(right + ((double)(visibleWidth - imageVisibleWidth) / (double)image.Width / 2.0), 4);
        bottom = Math.Round(bottom + ((double)(visibleHight - imageVisibleHight) / (double)image.Height / 2.0), 4);
      }
      else if (IsRightSideItem(templateFileSingle.BgElement.Items.Count, templateFileSingle.BgElement.Items.IndexOf(item)))
      {
        top = Math.Round(top + ((double)(visibleHight - imageVisibleHight) / (double)image.Height / 2.0), 4);
        left = Math.Round(left + ((double)(visibleWidth - imageVisibleWidth) / (double)image.Width), 4);
        bottom = Math.Round(bottom = bottom + ((double)(visibleHight - imageVisibleHight) / (double)image.Height / 2.0), 4);
      }

      return true;
    }

    /// <summary>
    /// Add default crop action to background item.
    /// </summary>
    /// <param name="item"></param>
    /// <param name="image"></param>
    /// <returns></returns>
    public static bool AddDefaultCropAction(TemplateFile templateFileSingle,
                                            BgFileElement.MultipleBgItem item, Image image)
    {
      // The fractions are turned into percentages with 2 decimals (0.4375 → 43.75) and inserted at
      // the front of the action list. Nothing is inserted when every side is within 0.01, i.e. 1%
      // of the image. item.Template must be a PicInstance, and an existing crop is not removed
      // here.
      double left = 0, top = 0, right = 0, bottom = 0;
      if (CalculateDefaultBackgroundCropParam(templateFileSingle, item, image, ref left, ref top, ref right, ref bottom))
      {
        if (Math.Abs(left) > 0.01 || Math.Abs(top) > 0.01 || Math.Abs(right) > 0.01 || Math.Abs(bottom) > 0.01)
        {
          (item.Template as PicInstance).Actions.Insert(0,
            ImageAction.GetManualCropStr(Math.Round(left * 100, 2), Math.Round(top * 100, 2),
                 Math.Round(right * 100, 2), Math.Round(bottom * 100, 2)));
        }
      }
      return true;
    }

    /// <summary>
    /// Depth-first search that matches file names case-insensitively and visits entries in
    /// GetFileSystemInfos order, so a subfolder listed before a matching file is searched first.
    /// Because each recursive call catches its own exceptions, an unreadable subfolder is reported
    /// and skipped while the search continues with its siblings.
    /// </summary>
    private static bool FindFirstFile(string folder, string fileName, ref string fullName)
    {
      bool retval = false;
      try
      {
        DirectoryInfo directoryInfo = new DirectoryInfo(folder);
        FileSystemInfo[] filesInPath = directoryInfo.GetFileSystemInfos();
        for (int index = 0; index < filesInPath.Length; index++)
        {
          if (filesInPath[index] is FileInfo)
          {
            if ((retval = (string.Compare(fileName, filesInPath[index].Name, true, System.Globalization.CultureInfo.InvariantCulture) == 0)))
            {
              fullName = filesInPath[index].FullName;
              break;
            }
          }
          else if (filesInPath[index] is DirectoryInfo)
          {
            // A match found deeper in the tree stops the loop at every level; fullName is set only
            // on success.
            if ((retval = FindFirstFile((filesInPath[index] as DirectoryInfo).FullName, fileName, ref fullName)))
              break;
          }
        }
      }
      catch (Exception ex)
      {
        GeneralUtils.OnException(ex);
      }
      return retval;
    }

    /// <summary>
    /// Add default crop action to background item with given image name.
    /// </summary>
    /// <param name="item"></param>
    /// <param name="backgroundFolder">Path to background</param>
    /// <returns></returns>
    public static bool AddDefaultCropAction(TemplateFileSingle templateFileSingle,
                                            BgFileElement.MultipleBgItem item, string backgroundFolder)
    {
      // Acts only on multiple-image backgrounds whose slot holds a picture. The file is looked up
      // by name anywhere under backgroundFolder, and a missing or undecodable file silently adds
      // no crop. Always returns true.
      if (templateFileSingle.BgElement.Type == BgFileElement.BgType.BgType_MultipleImages && item.Template != null && item.Template is PicInstance)
      {
        string pictureFileName = string.Empty;
        if (FindFirstFile(backgroundFolder, (item.Template as PicInstance).FileName, ref pictureFileName))
        {
          Image image = null;
          if ((image = LoadImage(pictureFileName)) != null)
          {
            AddDefaultCropAction(templateFileSingle, item, image);
          }
        }
      }
      return true;
    }

    /// <summary>
    /// Set primary background template as image.
    /// </summary>
    /// <param name="templateFileSingle"></param>
    /// <param name="image"></param>
    /// <param name="imageOpacity"></param>
    /// <param name="imageBackColor"></param>
    /// <param name="commonData"></param>
    /// <returns></returns>
    public static bool SetBackgroundImage(TemplateFileSingle templateFileSingle, string image, int imageOpacity, Color imageBackColor, CommonData commonData)
    {
      // Reshapes the background through TemplateFile.SetMultipleBackgrond with a count of 1, then
      // fills slot 0. If the reshape fails, slot 0 is not touched and false is returned.
      bool retVal = true;
      if ((retVal = TemplateFile.SetMultipleBackgrond(templateFileSingle, 1)))
      {
        retVal = SetBackgroundImage(templateFileSingle, 0, image, imageOpacity, imageBackColor, commonData);
      }
      return retVal;
    }

    /// <summary>
    /// Set background template item as image.
    /// </summary>
    /// <param name="templateFileSingle"></param>
    /// <param name="index"></param>
    /// <param name="image"></param>
    /// <param name="imageOpacity"></param>
    /// <param name="imageBackColor"></param>
    /// <param name="commonData"></param>
    /// <returns></returns>
    public static bool SetBackgroundImage(TemplateFileSingle templateFileSingle, int index, string image, int imageOpacity, Color imageBackColor, CommonData commonData)
    {
      // A fresh PicInstance replaces whatever the slot held, so any previous actions are
      // discarded. Only the file name is stored, and the image is then located under the
      // configured background folder to compute its default crop. No usage counts are changed
      // here.
      bool retVal = true;
      templateFileSingle.BgElement.Items[index].Template = new PicInstance();
      (templateFileSingle.BgElement.Items[index].Template as PicInstance).FileName = Path.GetFileName(image);
      templateFileSingle.BgElement.Items[index].Template.Opacity = imageOpacity;
      templateFileSingle.BgElement.Items[index].BackColor = imageBackColor;
      AlbumActionsManager.AddDefaultCropAction(templateFileSingle, templateFileSingle.BgElement.Items[index], commonData.ConfigData.BackgroundFolder);
      return retVal;
    }

    /// <summary>
    /// Set primary background template as solid color.
    /// </summary>
    /// <param name="templateFileSingle"></param>
    /// <param name="color"></param>
    /// <returns></returns>
    public static bool SetBackgroundColor(TemplateFileSingle templateFileSingle, Color color)
    {
      // Same reshape to a single slot as SetBackgroundImage, then slot 0 becomes a solid color.
      bool retVal = true;
      if ((retVal = TemplateFile.SetMultipleBackgrond(templateFileSingle, 1)))
      {
        retVal = SetBackgroundColor(templateFileSingle, 0, color);
      }
      return retVal;
    }

    /// <summary>
    /// Set background template item as solid color.
    /// </summary>
    /// <param name="templateFileSingle"></param>
    /// <param name="index"></param>
    /// <param name="color"></param>
    /// <returns></returns>
    public static bool SetBackgroundColor(TemplateFileSingle templateFileSingle, int index, Color color)
    {
      bool retVal = true;
      // A null Template is what marks a slot as solid color; other code here checks for a
      // PicInstance to tell the two kinds apart.
      templateFileSingle.BgElement.Items[index].Template = null;
      templateFileSingle.BgElement.Items[index].BackColor = color;
      return retVal;
    }

    /// <summary>
    /// Add default crop action.
    /// </summary>
    /// <param name="item"></param>
    /// <param name="templateFileSingle"></param>
    /// <returns></returns>
    public bool AddDefaultCropAction(BgFileElement.MultipleBgItem item, TemplateFile templateFileSingle)
    {
      // Each guard assigns retVal, so the result is false at the first failing check: no template,
      // wrong background type, null item, non-picture slot, image not found, or image not
      // decodable.
      bool retVal = false;
      if ((retVal = templateFileSingle != null))
      {
        // verify appropriate type
        if ((retVal = templateFileSingle.BgElement.Type == BgFileElement.BgType.BgType_MultipleImages))
        {
          // verify exists
          if ((retVal = item != null))
          {
            // verify appropriate item
            if ((retVal = (item.Template != null && item.Template is PicInstance)))
            {
              string pictureFileName = string.Empty;
              // get image from manipulations folder
              if ((retVal = this.GetBackgroundImageToManipulations(item, ref pictureFileName)))
              {
                Image image = null;
                if ((retVal = (image = LoadImage(pictureFileName)) != null))
                {
                  AddDefaultCropAction(templateFileSingle, item, image);
                  // The decoded copy is only needed to read its dimensions, so it is released
                  // right after the crop is computed.
                  image.Dispose();
                }
              }
            }
          }
        }
      }
      return retVal;
    }

    /// <summary>
    /// Set default crop action.
    /// </summary>
    /// <param name="item"></param>
    /// <param name="templateFileSingle"></param>
    /// <returns></returns>
    public bool SetDefaultCropAction(BgFileElement.MultipleBgItem item, TemplateFile templateFileSingle)
    {
      // Replaces rather than adds: the first action that GetCropParams recognises as a crop is
      // removed before a new default is computed. If the image cannot be found, the old crop is
      // still gone and no new one is added, and false is returned.
      bool retVal = false;
      if ((retVal = templateFileSingle != null))
      {
        // verify appropriate type
        if ((retVal = templateFileSingle.BgElement.Type == BgFileElement.BgType.BgType_MultipleImages))
        {
          // verify exists
          if ((retVal = item != null))
          {
            // verify appropriate item
            if ((retVal = (item.Template != null && item.Template is PicInstance)))
            {
              PicInstance pic = (item.Template as PicInstance);
              double left = 0, top = 0, right = 0, bottom = 0;
              for (int index = 0; index < pic.Actions.Count; index++)
              {
                if (ImageAction.GetCropParams(pic.Actions[index], ref left, ref top, ref right, ref bottom))
                {
                  pic.Actions.RemoveAt(index);
                  break;
                }
              }
              retVal = AddDefaultCropAction(item, templateFileSingle);
            }
          }
        }
      }
      return retVal;
    }
    #endregion

    #region MultipleBackground
    /// <summary>
    /// The two callbacks are handed to TemplateFile.SetMultipleBackgrond with pageIndex captured.
    /// The first adds a usage for the item's picture and the second releases one. Both then reset
    /// the default crop of every slot in the resulting background, since slot sizes change with the
    /// scheme.
    /// </summary>
    public bool SetMultipleBackgrond(TemplateFileSingle templateFileSingle, int pageIndex, double[] scheme)
    {
      return TemplateFile.SetMultipleBackgrond(templateFileSingle, scheme,
        (TemplateFile templateFile, BgFileElement.MultipleBgItem item) =>
        {
          // need to add new default crop action to any element
          if (item.Template != null && item.Template is PicInstance)
            m_commonData.MainForm.AddImageUsage((item.Template as PicInstance).FileName, 1, pageIndex);
          foreach (BgFileElement.MultipleBgItem newItem in templateFile.BgElement.Items)
            SetDefaultCropAction(newItem, templateFile);
        },
        (TemplateFile templateFile, BgFileElement.MultipleBgItem item) =>
        {
          // need to add new default crop action to any element
          if (item.Template != null && item.Template is PicInstance)
            m_commonData.MainForm.RemoveImageUsage((item.Template as PicInstance).FileName, 1, pageIndex);
          foreach (BgFileElement.MultipleBgItem newItem in templateFile.BgElement.Items)
            SetDefaultCropAction(newItem, templateFile);
        });
    }

    /// <summary>
    /// item must not be null. Pictures marked Fixed or ImageDxD are locked; color slots and any
    /// other template may always be changed.
    /// </summary>
    public bool CanChangeMultipleBgItem(BgFileElement.MultipleBgItem item)
    {
      bool result=false;
      if (item.Template != null && item.Template is PicInstance)
      {
        PicInstance pic = item.Template as PicInstance;
        if (pic.EditType == EditTypes.Fixed || pic.EditType == EditTypes.ImageDxD)
          result = false;      
        else result = true;
      }
      else
      {
        result = true;
      }
      return result;
    }

   /// <summary>
    /// Set primary background template item as image.
    /// </summary>
    /// <param name="item"></param>
    /// <param name="templateFileSingle"></param>
    /// <param name="pageIndex"></param>
    /// <param name="imagePath"></param>
    /// <returns></returns>
    public bool SetMultipleBgItemImage(BgFileElement.MultipleBgItem item, TemplateFileSingle templateFileSingle, int pageIndex, string imagePath)
    {
      // A locked picture shows a message box and returns false with nothing changed. Otherwise the
      // old image's usage is released, the new file name is written into the existing PicInstance,
      // the crop is reset and a usage is added for the new image. A slot with no picture gets a
      // new PicInstance and releases nothing. An existing picture keeps its other actions (rotate,
      // flip), because only the first crop is replaced.
      bool retVal = false;

      // verify appropriate type
      if ((retVal = (templateFileSingle != null && templateFileSingle.BgElement.Type == BgFileElement.BgType.BgType_MultipleImages)))
      {
        // remove usage
        PicInstance picInstance = null;
        if (item.Template != null && item.Template is PicInstance)
        { 
          picInstance = (item.Template as PicInstance);
          if (picInstance.EditType == EditTypes.Fixed || picInstance.EditType == EditTypes.ImageDxD)
          {
            retVal = false;
            CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(55024), ApplicationTexts.Global.Text(2));
          }
          if (retVal)
          {
            m_commonData.MainForm.RemoveImageUsage(picInstance.FileName, 1, pageIndex);
          }
        }
        else
        {
          item.Template = picInstance = new PicInstance();
        }
        if (retVal)
        {
          picInstance.FileName = Path.GetFileName(imagePath);
          SetDefaultCropAction(item, templateFileSingle);
          m_commonData.MainForm.AddImageUsage(picInstance.FileName, 1, pageIndex);
        }
      }
      return retVal;
    }

    /// <summary>
    /// Set primary background template item as solid color.
    /// </summary>
    /// <param name="item"></param>
    /// <param name="templateFileSingle"></param>
    /// <param name="pageIndex"></param>
    /// <param name="color"></param>
    /// <returns></returns>
    public bool SetMultipleBgItemColor(BgFileElement.MultipleBgItem item, TemplateFileSingle templateFileSingle, int pageIndex, Color color)
    {
      // Locked pictures are refused with the same message as SetMultipleBgItemImage. Otherwise the
      // old image's usage is released before the slot is cleared to a solid color, so the count
      // follows the slot's content.
      bool retVal = false;

      // verify appropriate type
      if ((retVal = (templateFileSingle != null && templateFileSingle.BgElement.Type == BgFileElement.BgType.BgType_MultipleImages)))
      {
        if (item.Template != null && item.Template is PicInstance)
        {
          PicInstance picInstance = (item.Template as PicInstance);
          if (picInstance.EditType == EditTypes.Fixed || picInstance.EditType == EditTypes.ImageDxD)
          {
            retVal = false;
            CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(55024), ApplicationTexts.Global.Text(2));
          }
          if (retVal)
          {
            m_commonData.MainForm.RemoveImageUsage(picInstance.FileName, 1, pageIndex);
          }
        }
        if (retVal)
        {
          item.Template = null;
          item.BackColor = color;
        }
      }
      return retVal;
    }
    #endregion

    public string GetAlbumPageFolder(int pageIndex)
    {
      string folder = string.Empty;
      // Requires pageIndex > 0, so index 0, negative or out-of-range indexes and missing order
      // data all return an empty string. Otherwise the result is BaseFolder\OrderNumber\PageName.
      if (m_commonData != null && m_commonData.AlbumOrderData != null && m_commonData.AlbumOrderData.Pages != null &&
          pageIndex > 0 && pageIndex < m_commonData.AlbumOrderData.Pages.Count)
      {
        string pagePath = (m_commonData.AlbumOrderData.Pages[pageIndex] as AlbumOrderData.AlbumPage).Name;
        folder = Path.Combine(Path.Combine(m_commonData.LocalConfig.BaseFolder,
                                               m_commonData.AlbumOrderData.OrderData.Number),
                                        pagePath);
      }
      return folder;
    }

    // make temp manipulations to have accurate texts in background preview
    public bool GetBackgroundImageToManipulations(BgFileElement.MultipleBgItem item, ref string pictureFileName)
    { 
      // Lookup order: the order's album thumbnails folder, the background folder, then each
      // immediate subfolder of the background folder (one level only, unlike FindFirstFile).
      // pictureFileName is an output that ends as the found full path, or empty on failure.
      bool retVal=false;
      if ((retVal = (item!=null)))
      {
        if ((retVal = (item.Template != null && item.Template is PicInstance)))
        {
          PicInstance pictureItem = (item.Template as PicInstance);
          
          if ((retVal = (!string.IsNullOrEmpty(pictureItem.FileName))))
          {
            // manipulations background
            if (!(retVal = File.Exists(pictureFileName = 
              Path.Combine(FileAlbumOrder.GetAlbumThumbsFolder(m_commonData.LocalConfig.BaseFolder,
                                m_commonData.AlbumOrderData.OrderData.Number),
                          pictureItem.FileName))))
            {
              if (!(retVal = File.Exists(pictureFileName =
                Path.Combine(m_commonData.ConfigData.BackgroundFolder, pictureItem.FileName))))
              {
                // Directory.GetDirectories is not guarded here, so a missing background folder
                // raises an exception from this point instead of returning false.
                foreach (string subDir in Directory.GetDirectories(m_commonData.ConfigData.BackgroundFolder))
                {
                  if ((retVal = File.Exists(pictureFileName = Path.Combine(subDir, pictureItem.FileName))))
                    break;
                }
              }
            }
          }
        }
      }
      if (!retVal)
        pictureFileName = string.Empty;
      return retVal;
    }

    /// <summary>
    /// The decoded image is copied into a new Bitmap while the stream is still open, and the stream
    /// is then closed in finally. The returned image therefore does not keep the file open, and the
    /// caller owns it. A missing path or a decode error returns null.
    /// </summary>
    private static Image LoadImage(string imagePath)
    {
      Image tempImage = null;
      if (!string.IsNullOrEmpty(imagePath) && File.Exists(imagePath))
      {
        FileStream fs = null;
        try
        {
          using (Image streamImage = Image.FromStream(fs = new FileStream(imagePath, FileMode.Open, FileAccess.Read, FileShare.Read)))
            tempImage = new Bitmap(streamImage);
        }
        catch
        {
          // ignore error
          tempImage = null;
        }
        finally
        {
          if (fs != null)
          {
            fs.Close();
            fs.Dispose();
          }
        }
      }
      return tempImage;
    }
 
    #region Use selected image action from toolbar
    /// <summary>
    /// Toolbar actions on a background slot act only on an editable picture (not Fixed or ImageDxD)
    /// with a non-empty file name; in every other case null is returned and the caller does
    /// nothing.
    /// </summary>
    private PicInstance GetPicInstance(BgFileElement.MultipleBgItem item)
    {
      PicInstance pic = null;
      if (item != null && item.Template != null)
      {
        if (item.Template.EditType != EditTypes.Fixed && item.Template.EditType != EditTypes.ImageDxD)
        {
          if (item.Template is PicInstance)
          {
            PicInstance tempPic = item.Template as PicInstance;
            if (!string.IsNullOrEmpty(tempPic.FileName))
            {
              pic = tempPic;
            }
          }
        }
      }
      return pic;
    }

    public void SetEffectOnBackground(BgFileElement.MultipleBgItem item, string effect)
    {
      PicInstance pic;
      if ((pic=GetPicInstance(item)) != null)
      {
        // The "without effect" choice is stored as an empty string, so a cleared effect and one
        // never set compare equal and do not add an undo step.
        if (string.Compare(effect, EffectUtils.GENERAL_WITHOUT_EFFECT, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
          effect = string.Empty;
        // The undo snapshot is taken before the change and only when the value really differs,
        // ignoring case; an unchanged choice leaves the undo history alone.
        if (string.Compare(pic.Effect, effect, true, System.Globalization.CultureInfo.InstalledUICulture) != 0)
        {
          // undo
          m_commonData.PageData1.AddUndo();
          // change it
          pic.Effect = effect;
          // ripple effect
          m_commonData.MainForm.UpdateDisplayedSample();
        }
      }
    }

    public void SetMaskOnBackground(BgFileElement.MultipleBgItem item, string mask)
    {
      PicInstance pic;
      if ((pic = GetPicInstance(item)) != null)
      {
        // Same pattern as the effect: snapshot, assign, redraw, and only when the mask differs.
        if (string.Compare(pic.Mask, mask, true, System.Globalization.CultureInfo.InstalledUICulture) != 0)
        {
          // undo
          m_commonData.PageData1.AddUndo();
          // change it
          pic.Mask = mask;
          // ripple effect
          m_commonData.MainForm.UpdateDisplayedSample();
        }
      }
    }

    public void SetFrameOnBackground(BgFileElement.MultipleBgItem item, string frame)
    {
      PicInstance pic;
      if ((pic = GetPicInstance(item)) != null)
      {
        bool borderFrame = false;
        Color frameColor = Color.Transparent;
        double frameBorder = 0;
        // Choosing the border frame opens WhiteBorderDlg seeded with the last values. Cancel
        // returns before any undo or change, and OK stores the new values for the next time. Other
        // frame names keep the picture's current border width and color.
        if ((borderFrame=(string.Compare(frame, FrameData.BORDER_FRAME_NAME, true, System.Globalization.CultureInfo.InvariantCulture) == 0)))
        {
          // border frame
          WhiteBorderDlg dlg = new WhiteBorderDlg(m_commonData);
          dlg.BorderWidth = m_whiteBorderWidth;
          dlg.BorderColor = m_whiteBorderColor;
          if (dlg.ShowDialog() == DialogResult.OK)
          {
            frameBorder = m_whiteBorderWidth = dlg.BorderWidth;
            frameColor = m_whiteBorderColor=dlg.BorderColor;
          }
          else return;
        }
        // undo
        m_commonData.PageData1.AddUndo();
        // change it
        pic.FrameName = frame;
        if (borderFrame)
        {
          pic.FrameBorder = frameBorder;
          pic.FrameBorderColor = frameColor;
        }
        // Framing always switches the picture to OnlyIfBiggerThanSize trimming, which maps to
        // FrameMethod.SizeTrim.
        AutoTrimTypes autoTrim = AutoTrimTypes.OnlyIfBiggerThanSize;
        pic.Trim = pic.FrameBorderAutoTrim = autoTrim;
        pic.FrameMethod = AutoTrimToFrameMethod(autoTrim);
        // ripple effect
        m_commonData.MainForm.UpdateDisplayedSample();
      }
    }

    public void SetCropOnBackground(BgFileElement.MultipleBgItem item)
    {
      PicInstance pic;
      if ((pic = GetPicInstance(item)) != null)
      {
        // get image
        string pictureFileName = string.Empty;
        // The crop dialog works on the real file, so nothing happens when the image can no longer
        // be found or decoded.
        if (GetBackgroundImageToManipulations(item, ref pictureFileName))
        {
          // see if rotated
          RotationType rotation = RotationType.NoRotate;
          // find it
          for (int index = 0; index < pic.Actions.Count; index++)
          {
            // Only the first action containing "Rotate" is read. A malformed entry leaves
            // NoRotate, so the dialog shows the unrotated image.
            if (pic.Actions[index].IndexOf(ROTATE, StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
              string[] strs = pic.Actions[index].Split(' ');
              if (strs.Length != 2)
              {
                // break and continue to manual crop (no rotate)
                break;
              }
              try
              {
                rotation = (RotationType)int.Parse(strs[1]);
              }
              catch
              {
                rotation = RotationType.NoRotate;
              }
              break;
            }
          }
          // load image rotate if need
          Image newImage = LoadImage(pictureFileName);
          if (newImage == null)
            return;
          // The preview is turned the way the element is displayed, so the crop the user draws
          // matches what the page shows.
          if (rotation == RotationType.RotateLeft)
            newImage.RotateFlip(RotateFlipType.Rotate270FlipNone);
          else if (rotation == RotationType.RotateRight)
            newImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
          else if (rotation == RotationType.RotateTop)
            newImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
          // fure any flip
          bool flipH = false;
          bool flipV = false;
          // Flip flags come from the first action GetFlipParam accepts and are passed on to the
          // dialog.
          for (int index = 0; index < pic.Actions.Count; index++)
          {
            if (ImageAction.GetFlipParam(pic.Actions[index], ref flipH, ref flipV))
              break;
          }
          // look for manual crop action
          int cropIndex = -1;
          double left = 0, top = 0, right = 0, bottom = 0;
          // A stored crop is kept in percent (43.75) and converted here to fractions (0.4375) to
          // match the dialog and the default calculation.
          for (int index = 0; index < pic.Actions.Count; index++)
          {
            if (ImageAction.GetCropParams(pic.Actions[index], ref left, ref top, ref right, ref bottom))
            {
              cropIndex = index;
              // from 100% to 1
              left = left / 100;
              top = top / 100;
              right = right / 100;
              bottom = bottom / 100;
              break;
            }
          }
          // With no stored crop, the dialog opens on the default fill-the-slot crop. That default
          // is also the baseline for the change test below, so accepting it unchanged stores
          // nothing.
          if (cropIndex == -1)
          {
            CalculateDefaultBackgroundCropParam(m_commonData.PageTemplate1, item, newImage,
                ref left, ref top, ref right, ref bottom);
          }
          ManualCropDlg dlg = new ManualCropDlg(newImage,
                                    (float)left, (float)top, (float)right, (float)bottom, flipH, flipV);
          SizeF desiredSize = CalculateBackgroundItemSize(m_commonData.PageTemplate1, item);
          // For quarter turns the slot's width and height are swapped to match the rotated
          // preview; for example, a 1500×2000 slot is presented as 2000×1500.
          if (rotation == RotationType.RotateLeft || rotation == RotationType.RotateRight)
          {
            dlg.PicturePlaceHolderSize = new SizeF(desiredSize.Height, desiredSize.Width);
          }
          else
          {
            dlg.PicturePlaceHolderSize = desiredSize;
          }
          dlg.PictureAutoTrim = TelbeLia.Objects.AutoTrimTypes.OnlyIfBiggerThanSize;
          // Resizing in the dialog is allowed only when a file of that name exists in the order's
          // Pictures folder under the base folder.
          string templatePath = m_commonData.LocalConfig.BaseFolder+
                  "\\"+ m_commonData.AlbumOrderData.OrderData.Number+"\\Pictures\\"+pic.FileName;

          dlg.AllowResize = File.Exists(templatePath);

          if (dlg.ShowDialog() == DialogResult.OK)
          {
            // A change is stored only when some side moved by more than 0.01, i.e. 1 percentage
            // point. The old crop is then removed, and the new one is inserted first in percent
            // with 2 decimals, after an undo snapshot.
            if (Math.Abs(dlg.CropLeft-left) > 0.01 || Math.Abs(dlg.CropTop-top)>0.01 ||
                Math.Abs(dlg.CropRight-right)>0.01 || Math.Abs(dlg.CropBottom-bottom)>0.01)
            {
              // undo
              m_commonData.PageData1.AddUndo();
              // remove old cropping
              if (cropIndex != -1)
                pic.Actions.RemoveAt(cropIndex);
              // set new cropping
              pic.Actions.Insert(0, ImageAction.GetManualCropStr(
                                          Math.Round((double)(100f * dlg.CropLeft), 2),
                                          Math.Round((double)(100f * dlg.CropTop), 2),
                                          Math.Round((double)(100f * dlg.CropRight), 2),
                                          Math.Round((double)(100f * dlg.CropBottom), 2)));
              // After a crop change, the main form's AlbumIO checks the current page template
              // again for a print warning.
              m_commonData.MainForm.AlbumIO.CheckIfShouldWarnForPrint(m_commonData.PageTemplate1, m_commonData.Page1);
              // ripple effect
              m_commonData.MainForm.UpdateDisplayedSample();
            }
          }
        }
      }
    }

    /// <summary>
    /// The undo snapshot is taken before flipping, so the flip can be undone even though
    /// FlipTemplateElement only reports success afterwards.
    /// </summary>
    public void SetFlipOnBackground(BgFileElement.MultipleBgItem item, bool horizontalFlip)
    {
      PicInstance pic;
      if ((pic = GetPicInstance(item)) != null)
      {
        // undo
        m_commonData.PageData1.AddUndo();
        // do it
        if (FlipTemplateElement(pic, horizontalFlip))
        {
          // ripple effect
          m_commonData.MainForm.UpdateDisplayedSample();
        }
      }
    }

    /// <summary>
    /// RotateTemplateElement reports a change for any picture, so the display is always refreshed.
    /// Rotating also drops the picture's manual crops, and the undo snapshot taken first restores
    /// them.
    /// </summary>
    public void SetRotateOnBackground(BgFileElement.MultipleBgItem item, bool clockWise)
    {
      PicInstance pic;
      if ((pic = GetPicInstance(item)) != null)
      {
        // undo
        m_commonData.PageData1.AddUndo();
        // do it
        if (RotateTemplateElement(pic, clockWise))
        {
          // ripple effect
          m_commonData.MainForm.UpdateDisplayedSample();
        }
      }
    }
   #endregion

    // set new template for page schecked out
    //    pagePck may be null or empty string, then the user will be requested to select it
    public void ChangePageTemplate(string pagePck)
    {
      // Nothing is loaded in DisplayTypes.None. Once the replacement succeeds, each file name
      // ReplaceTemplate put into usedImages releases one usage on the current page.
      if (m_commonData.DisplayType == DisplayTypes.None)
        return;
      // do it in form
      ArrayList usedImages = new ArrayList();
      if (m_commonData.MainForm.AlbumIO.ReplaceTemplate(m_commonData.Page1, pagePck, usedImages, true))
      {
        // update the images
        for (int usage = 0; usage < usedImages.Count; usage++)
          m_commonData.MainForm.RemoveImageUsage((string)usedImages[usage], 1, m_commonData.Page1);
        // For an external-space page, the cover color, material and texture are cleared when the
        // album has an external cover, and the dynamic cover pixel size is set to the new
        // template's size.
        if (GeneralUtils.GetAlbumPageType(m_commonData, m_commonData.Page1) == AlbumPageType.ExternalSpace)
        {
          if (GeneralUtils.IsExternalCoverAlbum(m_commonData.AlbumData))
          {
            m_commonData.AlbumData.AlbumOrderData.CoverColor = string.Empty;
            m_commonData.AlbumData.AlbumOrderData.CoverMaterial = string.Empty;
            m_commonData.AlbumData.AlbumOrderData.CoverTexture = string.Empty;
          }
          m_commonData.MainForm.AlbumIO.UpdateDynamicCoverPixelSize(m_commonData.PageTemplate1.SizeX, m_commonData.PageTemplate1.SizeY);
        }
      }
    }

    /// <summary>
    /// The page's current template is saved to its pck path before the cover changes. The cover
    /// preview is then loaded from AlbumFolder\AlbumTypeName\PictureFileName and copied, so the
    /// file is released once the first bitmap is disposed. Any load failure leaves the page with no
    /// image rather than throwing.
    /// </summary>
    public void SetExternalCover(AlbumCoverData externalCover, int pageIndex)
    {
      // update order
      AlbumOrderData.AlbumPage page = (AlbumOrderData.AlbumPage)m_commonData.AlbumData.AlbumOrderData.Pages[pageIndex];
      PageData pageData = (PageData)m_commonData.PagesData[pageIndex];
      if (pageData.TemplateFileSingle != null)
        pageData.TemplateFileSingle.SaveTemplate(GeneralUtils.GetPckPath(m_commonData, pageIndex), m_commonData.ConfigData.ClipartFolder);
      // reconstruct cover image from other's data
      m_commonData.AlbumData.AlbumOrderData.CoverColor = externalCover.Color;
      m_commonData.AlbumData.AlbumOrderData.CoverMaterial = externalCover.Material;
      try
      {
        string imagePath = Path.Combine(Path.Combine(m_commonData.ConfigData.AlbumFolder, m_commonData.AlbumData.AlbumTypeData.Name),
                                        externalCover.PictureFileName);
        Bitmap image = new Bitmap(imagePath);
        pageData.m_image = new Bitmap(image);
        image.Dispose();
      }
      catch
      {
        pageData.m_image = null;
      }
    }

    // change the style of all texts on one page - font and color
    public void ChangeOnePageTextStyle(int pageIndex, TxtInstance txt, bool onlySelected, bool onlyDesign)
    {
      // The page must have a template, since EditType is read without a null check. Only Editable
      // templates are changed. Every element whose Type is TextElement is treated as a TxtInstance
      // and gets the given style; the text itself is copied too unless onlyDesign is set.
      TemplateFileSingle template = m_commonData.PageTemplate(pageIndex);
      if (template.EditType != EditTypes.Editable)
        return; // error - no template or regular template
      for (int index = 0; index < template.Elements.Count; index++)
      {
        TmplFileElement element = template.Elements[index] as TmplFileElement;
        if (element.Selected || !onlySelected)
        {
          if (element.Type == TmplFileElement.ElTypes.TextElement)
          {
            TxtInstance txtInstance = element as TxtInstance;
            if (!onlyDesign)
              txtInstance.Text = txt.Text;
            txtInstance.Font = txt.Font;
            txtInstance.ForeColor = txt.ForeColor;
            txtInstance.Shadow = txt.Shadow;
            txtInstance.ShadowColor = txt.ShadowColor;
            txtInstance.ShadowOffsetX = txt.ShadowOffsetX;
            txtInstance.ShadowOffsetY = txt.ShadowOffsetY;
            txtInstance.DrawBarcodeBorder = txt.DrawBarcodeBorder;
            txtInstance.Effect = txt.Effect;
            txtInstance.MultiLine = txt.MultiLine;
            txtInstance.AutoFontSize = txt.AutoFontSize;
            txtInstance.Alignment = txt.Alignment;
          }
        }
      }
      m_commonData.MainForm.UpdateSample(pageIndex, template);
    }

    // copy from current page to all others the style of all texts - font and color
    public void CopyTextDesign(TxtInstance txt, bool allPages, bool onlyDesign)
    {
      // simple guard
      if (m_commonData.DisplayType == DisplayTypes.None)
        return;
      // When only the current page is meant, the call needs a current page (not -1) and is refused
      // in the template-set view.
      if (!allPages && m_commonData.Page1 == -1) return;
      if (!allPages && m_commonData.DisplayType == DisplayTypes.TemplateSet) return;
      ProgressManager pm = new ProgressManager();
      // The progress bar spans every page even in single-page mode, because the loop below visits
      // all pages and restyles only the matching ones.
      pm.InitProgressDisplay(m_commonData.MainForm, 0, m_commonData.PagesData.Count, 1,
        ApplicationTexts.Global.Text(10251), !ApplicationTexts.Global.RightToLeft);
      for (int index = 0 ; index < m_commonData.PagesData.Count ; index++)
      {
        pm.UpdateProgress();
        if (allPages || index == m_commonData.Page1)
          ChangeOnePageTextStyle(index, txt, false, onlyDesign);
      }
      pm.CleanProgressDisplay();
    }

    public void ChangePageFont(int pageIndex, Font font, Color color)
    {
      // Unlike ChangeOnePageTextStyle, the template's edit type is not checked, so fixed templates
      // get the new font and color too.
      TemplateFileSingle template = m_commonData.PageTemplate(pageIndex);
      for (int index = 0; index < template.Elements.Count; index++)
      {
        TmplFileElement element = template.Elements[index] as TmplFileElement;
        if (element.Type == TmplFileElement.ElTypes.TextElement)
        {
          TxtInstance txtInstance = element as TxtInstance;
          txtInstance.Font = font;
          txtInstance.ForeColor = color;
        }
      }
      m_commonData.MainForm.UpdateSample(pageIndex, template);
    }

    #region Enums to Enums
    /// <summary>
    /// Only OnlyIfBiggerThanSize maps to FrameMethod.SizeTrim; every other trim type gives
    /// FrameMethod.None.
    /// </summary>
    public static FrameMethod AutoTrimToFrameMethod(AutoTrimTypes autoTrim)
    {
      if (autoTrim == AutoTrimTypes.OnlyIfBiggerThanSize)
        return FrameMethod.SizeTrim;
      return FrameMethod.None;
    }
    /// <summary>
    /// NoTrim is read as OnlyIfBiggerThanSize, so frames applied through FrameAction always end
    /// with size trimming and FrameMethod.SizeTrim.
    /// </summary>
    public static AutoTrimTypes GetRealAutoTrim(PicInstance picInstance)
    {
      if (picInstance.Trim == AutoTrimTypes.NoTrim)
        return AutoTrimTypes.OnlyIfBiggerThanSize;
      return picInstance.Trim;
    }

    #endregion

    #region Apply actions to elements
    /// <summary>
    /// Strategy for batch edits. CanApply filters element types, and Apply performs the change;
    /// returning false from Apply aborts the rest of the batch and triggers an undo.
    /// </summary>
    internal interface IAction
    {
      bool CanApply(TmplFileElement element);
      bool Apply(TmplFileElement element);
    }

    /// <summary>
    /// A null action gives false. An element the action cannot handle is skipped and counts as
    /// success, so a mixed selection is not aborted.
    /// </summary>
    internal bool ApplyActionOnElement(IAction action, TmplFileElement element)
    {
      bool retVal = true;
      if ((retVal = action != null) && action.CanApply(element))
      {
        retVal = action.Apply(element);
      }
      return retVal;
    }

    /// <summary>
    /// Stops at the first element whose Apply returns false and passes that false on; the elements
    /// before it have already changed.
    /// </summary>
    internal bool ApplyActionOnElements(IAction action, ArrayList elements)
    {
      bool retVal = true;
      if ((retVal = action != null))
      {
        foreach (TmplFileElement element in elements)
          if (!(retVal = ApplyActionOnElement(action, element)))
            break;
      }
      return retVal;
    }

    /// <summary>
    /// An undo snapshot is taken first, and on failure Undo restores it, so a page ends either
    /// fully changed or unchanged.
    /// </summary>
    internal bool ApplyActionOnElements(IAction action, PageData pageData, ArrayList elements)
    {
      bool retVal = true;
      if ((retVal = action != null))
      {
        pageData.AddUndo();
        if (!(retVal = ApplyActionOnElements(action, elements)))
          pageData.Undo();
      }
      return retVal;
    }

    /// <summary>
    /// Only pages whose template is Editable are touched. The return value reflects only whether
    /// action was non-null, not whether the page was skipped or rolled back.
    /// </summary>
    internal bool ApplyActionOnPage(IAction action, int pageIndex, ArrayList elements)
    {
      bool retVal = true;
      if ((retVal = action != null))
      {
        PageData pageData = (PageData)m_commonData.PagesData[pageIndex];
        if (pageData.TemplateFileSingle != null && pageData.TemplateFileSingle.EditType == EditTypes.Editable)
        {
          ApplyActionOnElements(action, pageData, elements);
        }
      }
      return retVal;
    }

    /// <summary>
    /// Same as the overload above, but applied to every element of the page's template.
    /// </summary>
    internal bool ApplyActionOnPage(IAction action, int pageIndex)
    {
      bool retVal = true;
      if ((retVal = action != null))
      {
        PageData pageData = (PageData)m_commonData.PagesData[pageIndex];
        if (pageData.TemplateFileSingle != null && pageData.TemplateFileSingle.EditType == EditTypes.Editable)
        {
          ApplyActionOnElements(action, pageData, pageData.TemplateFileSingle.Elements);
        }
      }
      return retVal;
    }

    /// <summary>
    /// In selected-only mode, the elements currently selected with the mouse on the current page
    /// are changed and only that page is redrawn. Otherwise every page is processed under a
    /// progress bar and redrawn, since ApplyActionOnPage returns true for any non-null action.
    /// </summary>
    internal bool ApplyAction(IAction action, bool selectedElementsOnly)
    {
      bool retVal = true;
      if ((retVal = action != null))
      {
        if (selectedElementsOnly)
        { 
          if ((retVal=ApplyActionOnPage(action, m_commonData.Page1, m_commonData.MainForm.MouseUtils.SelectedElements)))
          {
            m_commonData.MainForm.UpdatePageSample(m_commonData.Page1);
          }
        }
        else
        {
          ProgressManager pm = new ProgressManager();
          pm.InitProgressDisplay(m_commonData.MainForm, 0, m_commonData.PagesData.Count, 1,
            ApplicationTexts.Global.Text(10251), !ApplicationTexts.Global.RightToLeft);
          for (int pageIndex = 0; pageIndex < m_commonData.PagesData.Count; pageIndex++)
          {
            if (ApplyActionOnPage(action, pageIndex))
            {
              m_commonData.MainForm.UpdatePageSample(pageIndex);
            }
            pm.UpdateProgress();
          }
          pm.CleanProgressDisplay();
        }
      }
      return retVal;
    }
    #endregion

    #region Mask
    /// <summary>
    /// Stores only the file-name part of the given mask path. A null or empty name, or a path that
    /// Path.GetFileName rejects, leaves an empty mask name, which Apply writes as is.
    /// </summary>
    internal class MaskAction : IAction
    {
      private string m_maskName = string.Empty;
      public MaskAction()
      {
      }
      public MaskAction(string maskName)
      {
        if(!string.IsNullOrEmpty(maskName))
        {
          try
          {
            m_maskName = Path.GetFileName(maskName);
          }
          catch
          {
            m_maskName = string.Empty;
          }
        }
      }
      /// <summary>
      /// Pictures always accept a mask; stamps and bitmaps accept one only when not Fixed or
      /// ImageDxD; every other element type is skipped.
      /// </summary>
      private bool CanSetMask(TmplFileElement element)
      {
        bool retVal = false;
        if (element != null)
        {
          if (element is PicInstance)
          {
            retVal = true;
          }
          else if (element is StampInstance || element is BmpInstance)
          {
            retVal = (element.EditType != EditTypes.Fixed && element.EditType != EditTypes.ImageDxD);
          }
          else retVal = false;
        }
        return retVal;
      }
      public bool CanApply(TmplFileElement element)
      {
        return CanSetMask(element);
      }

      public bool Apply(TmplFileElement element)
      {
        bool retVal = false;
        if ((retVal = CanApply(element)))
        {
          element.Mask = m_maskName;
        }
        return retVal;
      }
    }

    public bool ApplyMask(string mask, bool selectedElementsOnly)
    {
      return ApplyAction(new MaskAction(mask), selectedElementsOnly);
    }
    #endregion

    #region Frame
    /// <summary>
    /// Applies to pictures only, whatever their edit type. Frame name, border width and border
    /// color are set together, and the trim is normalised with GetRealAutoTrim.
    /// </summary>
    internal class FrameAction : IAction
    {
      private double m_frameBorder = 0;
      private string m_frameName = string.Empty;
      private Color m_frameColor = Color.White;
      private AutoTrimTypes m_defaultTrimType = AutoTrimTypes.OnlyIfBiggerThanSize;
      public FrameAction() {}
      public FrameAction(string frameName, Color frameColor, double frameBorder)
      {
        m_frameName = frameName;
        m_frameColor = frameColor;
        m_frameBorder = frameBorder;
      }
      private PicInstance ToPicInstance(TmplFileElement element)
      {
        PicInstance picInstance=null;
        if (element != null)
        {
          if (element is PicInstance)
          {
            picInstance = element as PicInstance;
          }
        }
        return picInstance;
      }
      public bool CanApply(TmplFileElement element)
      {
        return ToPicInstance(element)!=null;
      }
      public bool Apply(TmplFileElement element)
      {
        bool retVal = true;
        PicInstance pic = ToPicInstance(element);
        if ((retVal=(pic != null)))
        {
          pic.FrameBorder = m_frameBorder;
          pic.FrameName = m_frameName;
          pic.FrameBorderColor = m_frameColor;
          AutoTrimTypes autoTrim = AlbumActionsManager.GetRealAutoTrim(pic);
          pic.Trim = pic.FrameBorderAutoTrim = autoTrim;
          pic.FrameMethod = AlbumActionsManager.AutoTrimToFrameMethod(autoTrim);
        }
        return retVal;
      }
    }

    public bool ApplyFrame(string frameName, Color frameColor, double frameBorder, bool selectedElementsOnly)
    {
      return ApplyAction(new FrameAction(frameName, frameColor, frameBorder), selectedElementsOnly);
    }
    #endregion 

    #region Opacity
    /// <summary>
    /// Writes both Opacity and BackColor, and with no arguments restores 100 and white. Pictures
    /// are always eligible. Stamps, bitmaps, RTF, HTML and plain texts are eligible only when not
    /// Fixed or ImageDxD, and barcode texts never are.
    /// </summary>
    internal class OpacityAction : IAction
    {
      private int m_opacity=100;
      private Color m_backColor=Color.White;
      public OpacityAction() { }
      public OpacityAction(int opacity, Color backColor)
      {
        m_opacity = opacity;
        m_backColor = backColor;
      }
      private bool CanSetOpacity(TmplFileElement element)
      {
        bool retVal = false;
        if (element != null)
        {
          if (element is PicInstance)
          {
            retVal = true;
          }
          else if (element is StampInstance || element is BmpInstance)
          {
            retVal = (element.EditType != EditTypes.Fixed && element.EditType != EditTypes.ImageDxD);
          }
          else if (element is RTFTextInstance)
          {
            retVal = (element.EditType != EditTypes.Fixed && element.EditType != EditTypes.ImageDxD);
          }
          else if (element is HtmlTextInstance)
          {
            retVal = (element.EditType != EditTypes.Fixed && element.EditType != EditTypes.ImageDxD);
          }
          else if (element is TxtInstance)
          {
            retVal = !(element as TxtInstance).Barcode;
            retVal = retVal && (element.EditType != EditTypes.Fixed && element.EditType != EditTypes.ImageDxD);
          }
          else retVal = false;
        }
        return retVal;
      }
      public bool CanApply(TmplFileElement element)
      {
        return CanSetOpacity(element);
      }

      public bool Apply(TmplFileElement element)
      {
        bool retVal = false;
        if ((retVal=CanApply(element)))
        {
          element.Opacity = m_opacity;
          element.BackColor = m_backColor;
        }
        return retVal;
      }
    }

    public bool ApplyOpacity(int opacity, Color backColor, bool selectedElementsOnly)
    {
      return ApplyAction(new OpacityAction(opacity, backColor), selectedElementsOnly);
    }
    #endregion

    #region Effect
    /// <summary>
    /// Same eligibility as MaskAction: pictures always, stamps and bitmaps only when editable. The
    /// name is written unchanged, so an empty name clears the effect.
    /// </summary>
    internal class EffectAction : IAction
    {
      private string m_effectName = string.Empty;
      public EffectAction() { }
      public EffectAction(string effectName)
      {
        m_effectName = effectName;
      }
      private bool CanSetEffect(TmplFileElement element)
      {
        bool retVal = false;
        if (element != null)
        {
          if (element is PicInstance)
          {
            retVal = true;
          }
          else if (element is StampInstance || element is BmpInstance)
          {
            retVal = (element.EditType != EditTypes.Fixed && element.EditType != EditTypes.ImageDxD);
          }
          else retVal = false;
        }
        return retVal;
      }
      public bool CanApply(TmplFileElement element)
      {
        return CanSetEffect(element);
      }

      public bool Apply(TmplFileElement element)
      {
        bool retVal = false;
        if ((retVal = CanSetEffect(element)))
        {
          element.Effect = m_effectName;
        }
        return retVal;
      }
    }

    public bool ApplyEffect(string effect, bool selectedElementsOnly)
    {
      return ApplyAction(new EffectAction(effect), selectedElementsOnly);
    }
    #endregion

    #region Auto Trim
    /// <summary>
    /// Applies to pictures only. When the trim type really changes, the picture's crop is cancelled
    /// first, and the trim, frame-border trim and frame method are then set together. A picture
    /// already at that trim keeps its crop, and Apply still returns true.
    /// </summary>
    internal class AutoTrimAction : IAction
    {
      private AutoTrimTypes m_autoTrim = AutoTrimTypes.OnlyIfBiggerThanSize;
      public AutoTrimAction(AutoTrimTypes autoTrim) { m_autoTrim = autoTrim; }

      private PicInstance ToPicInstance(TmplFileElement element)
      {
        PicInstance pic = null;
        if (element is PicInstance)
          pic = element as PicInstance;
        return pic;
      }
      public bool CanApply(TmplFileElement element)
      {
        return ToPicInstance(element) != null;
      }

      public bool Apply(TmplFileElement element)
      {
        bool retVal = false;
        PicInstance pic;
        if ((retVal = ((pic=ToPicInstance(element)) != null)))
        {
          // if it is needed
          if (pic.Trim!=m_autoTrim)
          {
            // reset crop
            EditToolsUtil.CancelImageCrop(pic);
            pic.Trim = pic.FrameBorderAutoTrim= m_autoTrim;
            pic.FrameMethod = AlbumActionsManager.AutoTrimToFrameMethod(m_autoTrim);
          }
        }
        return retVal;
      }
    }

    public bool ApplyAutoTrim(AutoTrimTypes autoTrim, bool selectedElementsOnly)
    {
      return ApplyAction(new AutoTrimAction(autoTrim), selectedElementsOnly);
    }
    #endregion

    #region Redraw
    /// <summary>
    /// For all pages, every page thumbnail in the album list is regenerated and reloaded, the
    /// current page is shown again and the list is repainted. The loop runs over the order's page
    /// list, so it must line up with the list view's items.
    /// </summary>
    public void UpdateDisplay(bool allPages)
    {
      if (allPages)
      {
        for (int pageIndex = 0; pageIndex < m_commonData.AlbumOrderData.Pages.Count; pageIndex++)
        {
          Image image = m_commonData.MainForm.GetPageImage(pageIndex, false);
          m_commonData.MainForm.listViewAlbumPages.ReloadImage(pageIndex, image);
        }
        m_commonData.MainForm.DisplayPage(m_commonData.Page1);
        m_commonData.MainForm.listViewAlbumPages.Refresh();
      }
      else
      {
        m_commonData.MainForm.UpdateDisplayedSample();
      }
    }

    /// <summary>
    /// For the template-set view, a full redraw rebuilds the whole set display; otherwise only the
    /// displayed sample is refreshed.
    /// </summary>
    public void UpdateTSDisplay(bool allPages)
    {
      if (allPages)
      {
        m_commonData.MainForm.DisplayTemplateSet();
      }
      else
      {
        m_commonData.MainForm.UpdateDisplayedSample();
      }
    }
    #endregion
  }
}
