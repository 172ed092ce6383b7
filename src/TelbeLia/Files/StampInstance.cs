namespace TelbeLia.Files
{
	/// <summary>A clip-art image added by the user; its file is copied to the page folder.</summary>
	public class StampInstance : BmpInstance
	{
		/// <summary>ElTypes.Stamp.</summary>
		public override ElTypes Type
		{
			get { return ElTypes.Stamp; }
		}
	}
}
