// Stand-in for Xamarin.Essentials (permissions): the device grants every permission asked.
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum PermissionStatus
    {
        /// <summary>
        /// Only Granted here; Xamarin.Essentials also has Denied, Disabled, Restricted and Unknown.
        /// </summary>
        Granted
    }

    public static class Permissions
    {
        public abstract class BasePermission
        {
        }

        public class StorageWrite : BasePermission
        {
        }

        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new()
        {
            return Task.FromResult(PermissionStatus.Granted);
        }

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new()
        {
            return Task.FromResult(PermissionStatus.Granted);
        }
    }
}
