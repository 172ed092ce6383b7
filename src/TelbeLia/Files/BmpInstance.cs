namespace TelbeLia.Files
{
	/// <summary>An image element whose file lies in the page folder.</summary>
	public class BmpInstance : FileElement
	{
		protected string m_path = string.Empty;

		/// <summary>File name of the image, relative to the page folder.</summary>
		public string Path
		{
			get { return m_path; }
			set { m_path = value; }
		}

		/// <summary>ElTypes.Bitmap.</summary>
		public override ElTypes Type
		{
			get { return ElTypes.Bitmap; }
		}

		/// <summary>Takes the values of source.</summary>
		public override void Copy(TmplFileElement source)
		{
			base.Copy(source);
			BmpInstance bmp = source as BmpInstance;
			if (bmp != null)
			{
				m_path = bmp.m_path;
			}
		}
	}
}
