using System.Threading.Tasks;
using Xamarin.Essentials;

namespace DrPrescription.Helpers
{
    /// <summary>
    /// Asks at start for the permissions the app needs later: storage write, for the PDFs.
    /// </summary>
    public static class AppPermissions
    {
        public static async Task GetPermissions()
        {
            var status = await Permissions.CheckStatusAsync<Permissions.StorageWrite>();
            if (status != PermissionStatus.Granted)
            {
                await Permissions.RequestAsync<Permissions.StorageWrite>();
            }
        }
    }
}
