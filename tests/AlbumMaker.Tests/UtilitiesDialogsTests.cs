/*
 * Checks two editing helpers. ListEditDlg.StringDictionary tracks which keys are new and which are
 * deleted, and lists its entries as DictionaryEntry items. TemplateVisualEditor changes the
 * stacking order of template elements and tests whether a point hits a rotated element.
 */
using System.Collections;
using System.Collections.Generic;
using TelbeLia.Files;
using TelbeLia.Utilities;
using Xunit;

namespace AlbumMaker.Tests
{
	public class UtilitiesDialogsTests
	{
		[Fact]
		public void ListEditDictionaryMarksNewAndDeletedKeysAndEnumeratesDictionaryEntries()
		{
			ListEditDlg.StringDictionary dictionary = new ListEditDlg.StringDictionary();
			dictionary.Add("Gloss", "Gloss");
			dictionary.Add("Matt", "Matt");
			string silk = dictionary.AddNew("Silk");
			// Adding a value that already exists still gives a distinct new key.
			string dropped = dictionary.AddNew("Gloss");
			dictionary.MarkAsDeleted("Matt");
			// A key that is both new and deleted drops out completely, while Matt stays listed
			// with only its deleted mark.
			dictionary.MarkAsDeleted(dropped);

			// The owners read the entries as DictionaryEntry items, keys by their marks.
			List<string> entries = new List<string>();
			IEnumerator enumerator = dictionary.GetEnumerator();
			while (enumerator.MoveNext())
			{
				DictionaryEntry entry = (DictionaryEntry)enumerator.Current;
				string key = (string)entry.Key;
				entries.Add(entry.Value + (dictionary.KeyMarkedAsNew(key) ? "+" : "") + (dictionary.KeyMarkedAsDeleted(key) ? "-" : ""));
			}
			Assert.Equal(new string[] { "Gloss", "Matt-", "Silk+" }, entries.ToArray());
			Assert.NotEqual("Gloss", silk);
		}

		[Fact]
		public void VisualEditorKeepsStackingOrderInOrderAndHitTestsRotatedElements()
		{
			List<TmplFileElement> elements = new List<TmplFileElement>();
			// Left serves as each element's identity, so the list order can be read after each
			// move.
			for (int i = 0; i < 4; i++)
			{
				elements.Add(new TxtInstance { Left = i, Order = i });
			}
			elements[1].EditType = EditTypes.StrongReadonly;
			elements[2].EditType = EditTypes.WeakReadonly;

			// The read-only elements at indices 1 and 2 go on top and keep their order: 0,1,2,3
			// becomes 0,3,1,2.
			TemplateVisualEditor.SendToFront(elements, TemplateVisualEditor.GetReadonlyElementIndices(elements));
			Assert.Equal(new int[] { 0, 3, 1, 2 }, elements.ConvertAll(e => e.Left).ToArray());
			// Element 2 goes to the bottom (2,0,3,1). MoveForward on the top index changes
			// nothing, and MoveBackward(1) swaps 0 under 2, giving 0,2,3,1.
			TemplateVisualEditor.SendToBack(elements, new int[] { 3 });
			TemplateVisualEditor.MoveForward(elements, 3);
			TemplateVisualEditor.MoveBackward(elements, 1);
			Assert.Equal(new int[] { 0, 2, 3, 1 }, elements.ConvertAll(e => e.Left).ToArray());
			// After the moves, each element's Order is renumbered to its new list position.
			Assert.Equal(new int[] { 0, 1, 2, 3 }, elements.ConvertAll(e => e.Order).ToArray());

			// A 100 x 10 bar turned upright about its centre (50, 5).
			TxtInstance bar = new TxtInstance { Left = 0, Top = 0, Width = 100, Height = 10, Rotate = 90 };
			// The point (50, 50) lies inside the turned bar.
			Assert.True(TemplateVisualEditor.ElementUnderPoint(bar, 50, 50, 0));
			// The point (90, 5) lay inside the unturned bar but is outside the turned one.
			Assert.False(TemplateVisualEditor.ElementUnderPoint(bar, 90, 5, 0));
			// The point (58, 5) is 3 beyond the edge at x 55, within the tolerance of 4.
			Assert.True(TemplateVisualEditor.ElementUnderPoint(bar, 58, 5, 4));
		}
	}
}
