/*
 * Drives three custom WinForms controls in code, with no form shown, and checks the events they
 * raise. The wizard test records each PanelChanging, PanelChanged and Finish call in order. Its
 * handler's answer is switched between moves, so one move is refused and one goes through. The
 * list view test calls the mouse handler and the navigation methods directly and counts
 * SelChanged. The radio test hooks one recorder to both buttons' CheckedChanged, so each event
 * sees the pair's state at that moment.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TelbeLia.Controls;
using Xunit;

namespace AlbumMaker.Tests
{
	public class ControlsTests
	{
		[Fact]
		public void WizardRefusesACancelledChangeAndFinishesOnTheLastPanel()
		{
			WizardCtrl wizard = new WizardCtrl();
			wizard.Panels.Add(new WizardCtrlPanel());
			wizard.Panels.Add(new WizardCtrlPanel());
			// The PanelChanging handler reads allow each time it runs, so setting it between
			// GoToNext calls decides whether the next move goes through.
			bool allow = false;
			List<string> events = new List<string>();
			wizard.PanelChanging += delegate(WizardCtrl sender, WizardCtrl.PanelChangingEventArgs e)
			{
				events.Add("changing " + e.CurrentPanelIndex + ">" + e.NewPanelIndex);
				return allow;
			};
			wizard.PanelChanged += delegate(WizardCtrl sender, WizardCtrl.PanelChangedEventArgs e) { events.Add("changed " + e.CurrentPanelIndex); };
			wizard.Finish += delegate(WizardCtrl sender, WizardCtrl.FinishEventArgs e) { events.Add("finish"); };

			// The first move is refused: the handler is asked about 0 to 1 and returns false, so
			// the index stays 0 and no PanelChanged is raised.
			Assert.Equal(0, wizard.GoToNext());
			allow = true;
			Assert.Equal(1, wizard.GoToNext());
			// On the last panel GoToNext still asks PanelChanging, with both indices at 1, then
			// raises Finish instead of PanelChanged; the index stays 1.
			Assert.Equal(1, wizard.GoToNext());
			Assert.Equal(new[] { "changing 0>1", "changing 0>1", "changed 1", "changing 1>1", "finish" }, events.ToArray());
			Assert.Equal(1, wizard.Index);
		}

		[Fact]
		public void ListViewSelectsByMouseAndKeyboardAndRemovalShiftsTheSelection()
		{
			TelbeLiaListView list = new TelbeLiaListView();
			list.Size = new Size(300, 100);
			list.Cols = 3;
			list.Rows = 1;
			list.MultipleSelection = true;
			for (int i = 0; i < 5; i++)
			{
				list.AddImage(new Bitmap(10, 10), "item " + i);
			}
			int changes = 0;
			list.SelChanged += delegate(object sender, SelChangedEventArgs e) { changes++; };

			// A 300 x 100 view with 3 columns and 1 row has cells 100 wide, so the point (150, 50)
			// lands in the middle cell, item 1.
			list.TelbeLiaListView_MouseDown(list, new MouseEventArgs(MouseButtons.Left, 1, 150, 50, 0));
			Assert.Equal(new object[] { 1 }, list.SelectedItems.ToArray());
			// The click and GoLast each count as one selection change, giving 2.
			list.GoLast();
			Assert.Equal(4, list.GetSelectedItemIndex());
			Assert.Equal(2, changes);

			// SetImageSelected and RemoveImage raise no SelChanged: the count is still 2 at the
			// end of the test.
			list.SetImageSelected(1, true);
			list.SetImageSelected(3, true);
			// Item 4 is still selected from GoLast; removing item 3 drops it from the selection
			// and shifts item 4 down to index 3, so the selection reads 1, 3.
			list.RemoveImage(3);
			Assert.Equal(new object[] { 1, 3 }, list.SelectedItems.ToArray());
			Assert.Equal("item 4", list.GetLabelAt(3));
			// Each pass removes the first selected index. Index 1 goes first, which moves the old
			// item 4 to index 2, and then that goes too, leaving item 0 and item 2.
			while (list.SelectedItems.Count != 0)
			{
				list.RemoveImage((int)list.SelectedItems[0]);
			}
			Assert.Equal(new[] { "item 0", "item 2" }, new[] { list.GetLabelAt(0), list.GetLabelAt(1) });
			Assert.Equal(2, changes);
		}

		[Fact]
		public void RadioGroupKeepsOneChecked()
		{
			Panel parent = new Panel();
			ImageRadioButtonCtrl first = new ImageRadioButtonCtrl();
			ImageRadioButtonCtrl second = new ImageRadioButtonCtrl();
			// With Group set on both buttons and both in one parent, checking one unchecks the
			// other.
			first.Group = second.Group = true;
			parent.Controls.Add(first);
			parent.Controls.Add(second);
			List<bool[]> seen = new List<bool[]>();
			EventHandler record = delegate { seen.Add(new[] { first.Checked, second.Checked }); };
			first.CheckedChanged += record;
			second.CheckedChanged += record;

			// Checking the first button raises one event, and checking the second raises two, one
			// for each button.
			first.Checked = true;
			second.Checked = true;
			Assert.False(first.Checked);
			Assert.True(second.Checked);
			// Every CheckedChanged, of the button unchecked and of the one checked, sees one checked.
			Assert.Equal(3, seen.Count);
			Assert.All(seen, state => Assert.True(state[0] ^ state[1]));
		}
	}
}
