// Stand-in for the project's PCLAppConfig.ConfigurationManager shim: only TheRootPath, the folder
// that holds the database files (the platform host sets it; tests set a folder of their own).
namespace PCLAppConfig
{
    public static class ConfigurationManager
    {
        public static string TheRootPath { get; set; }
    }
}
