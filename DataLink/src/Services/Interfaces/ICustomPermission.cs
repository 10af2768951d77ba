/*
 * Checks or requests one permission, returning the Xamarin.Essentials PermissionStatus.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace DataLink.Services.Interfaces
{
    public interface ICustomPermission
    {
        Task<PermissionStatus> CheckStatusAsync();

        Task<PermissionStatus> RequestAsync();
    }
}
