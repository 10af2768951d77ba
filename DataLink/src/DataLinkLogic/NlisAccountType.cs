/*
 * Account kinds; Unknown is listed first, so it is the zero default.
 */
namespace DataLink.DataLinkLogic
{
	public enum NlisAccountType
	{
        Unknown,
        Producer,
        Agent,
        Saleyard,
    }
}
