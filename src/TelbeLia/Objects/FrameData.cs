namespace TelbeLia.Objects
{
	/// <summary>
	/// Frames of pictures.
	/// </summary>
	public class FrameData
	{
		/// <summary>
		/// Name of the plain border frame, drawn from the picture's border settings rather than
		/// from a frame file.
		/// </summary>
		public const string BORDER_FRAME_NAME = "Border";
	}
}
