/*
 * Builds the application's root object: it registers the Syncfusion license, loads the XAML
 * resources and installs the Shell-based MainPage as the root page.
 */
using LecturaApp.Views;
using Syncfusion.Licensing;
using Xamarin.Forms;

namespace LecturaApp
{
    public partial class App : Application
    {
        public App()
        {
            // The license is registered before InitializeComponent and before any page is built,
            // so Syncfusion controls are licensed by the time they are first created.
            SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");

            InitializeComponent();

            MainPage = new MainPage();
        }

        protected override void OnStart()
        {

        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
