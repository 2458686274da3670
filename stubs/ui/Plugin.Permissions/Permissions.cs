// Stands in for Plugin.Permissions: the host has no permission prompt, so a requested permission is
// granted; a permission not yet requested is reported as denied, as Android does.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions.Abstractions
{
    public enum Permission { Camera, Location }
    public enum PermissionStatus { Denied, Granted, Unknown }
}

namespace Plugin.Permissions
{
    public static class CrossPermissions
    {
        public static PermissionsImplementation Current => PermissionsImplementation.Current;
    }

    public class PermissionsImplementation
    {
        public static PermissionsImplementation Current { get; } = new PermissionsImplementation();
        readonly HashSet<Permission> granted = new HashSet<Permission>();

        // The Android activity hook; there is no system prompt to answer.
        public void OnRequestPermissionsResult(int requestCode, string[] permissions, object grantResults) { }

        public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission)
            => Task.FromResult(granted.Contains(permission) ? PermissionStatus.Granted : PermissionStatus.Denied);

        public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
        {
            granted.UnionWith(permissions);
            return Task.FromResult(permissions.Distinct().ToDictionary(p => p, p => PermissionStatus.Granted));
        }
    }
}
