// Stand-in for Plugin.Permissions (not served by the registry): the device grants every permission asked.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions.Abstractions
{
    public enum Permission
    {
        Storage
    }

    public enum PermissionStatus
    {
        Granted
    }
}

namespace Plugin.Permissions
{
    public static class CrossPermissions
    {
        static readonly PermissionsImplementation current = new PermissionsImplementation();

        public static PermissionsImplementation Current => current;
    }

    public class PermissionsImplementation
    {
        public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission)
        {
            // Always Granted in this stub, unlike Plugin.Permissions, which reports the device's
            // actual status for the permission.
            return Task.FromResult(PermissionStatus.Granted);
        }

        public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
        {
            return Task.FromResult(permissions.Distinct().ToDictionary(p => p, p => PermissionStatus.Granted));
        }
    }
}
