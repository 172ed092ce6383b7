namespace TelbeLia.Objects
{
	/// <summary>
	/// How far the upload of an order has gone.
	/// </summary>
	public enum UploadStatusTypes
	{
		NotStarted,
		Zipped,
		UploadInProgress,
		Uploaded,
		ErrorAtUploading,
		EmailInProgress,
		EmailSent,
		LAB_STATUS,
		PYMENT_SENT
	}
}
