// Stand-in for the HASP licence dongle library (TelbeLia.HaspUtil): the program modules a dongle
// can licence, as the code names them.
namespace TelbeLia.HaspUtil
{
	/// <summary>
	/// A module of the program that a dongle may licence.
	/// </summary>
	public enum ProgramModule
	{
		AlbumMaker,
		Sharing,
		Web_Photo_Sharing,
		WEBSITE,
		CustomerVersions,
		eCustomerVersion,
		DB_CUSTOMER_VERSION_CONFIG,
		CUSTOMER_VERSION_FTP_UPLOAD,
		CUSTOMER_VERSION_CDN_UPLOAD,
		Affiliate,
		AffiliateManip,
		eAffiliateManagement,
		eAffiliateNetwork
	}
}
