// Stand-in for the Facebook photo service client (FacebookManager): the state of a progress bar.
namespace FacebookManager
{
	/// <summary>
	/// Current and maximum value of a progress bar.
	/// </summary>
	public class ProgressManagerData
	{
		/// <summary>The current value.</summary>
		public int CurrentProgress { get; set; }
		/// <summary>The maximum value.</summary>
		public int MaxProgress { get; set; }
	}
}
