using System;

namespace TelbeLia.Controls
{
	/// <summary>
	/// Data of TelbeLiaListView.SelChanged: the selection itself is read from the list view.
	/// </summary>
	public class SelChangedEventArgs : EventArgs
	{
	}
}
