/*
 * A single parameterless call that sets up the mobile environment.
 */
namespace DataLink.Services
{
	public interface IEnvironment
	{
		void SetupMobileEnvironment();
	}
}
