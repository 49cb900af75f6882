namespace DrPrescription.Domain.Models
{
    /// <summary>
    /// Version and file name of the current database generation. The repositories of this
    /// assembly open this file under the configured root path, and the app copies its shipped
    /// asset to the same name.
    /// </summary>
    public static class AppConstants
    {
        public const int NewDbVersion = 2;

        public const string NewDbName = "MyHealth0002.db";
    }
}
