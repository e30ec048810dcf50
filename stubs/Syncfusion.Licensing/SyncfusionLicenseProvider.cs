// Stand-in for Syncfusion.Licensing, which is not served here. It validates nothing and accepts no key.
namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        public static void RegisterLicense(string licenseKey)
        {
        }
    }
}
