namespace TelbeLia.Controls
{
	/// <summary>
	/// Handles TelbeLiaListView.SelChanged.
	/// </summary>
	public delegate void SelChangedEventHandler(object sender, SelChangedEventArgs e);
}
