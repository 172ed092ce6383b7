// Stand-in for the Facebook photo service client (FacebookManager): the main-list manager of
// Facebook. Facebook can't be reached from here, so its sign-in fails.
namespace FacebookManager
{
	/// <summary>
	/// Signs in to Facebook and lists friends and albums.
	/// </summary>
	public class FaceBookMainListManager
	{
		/// <summary>
		/// Signs in. False: the service can't be reached.
		/// </summary>
		internal bool LogIn()
		{
			return false;
		}
	}
}
