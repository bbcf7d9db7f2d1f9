/*
 * Starts the application with a navigation page that opens on MainPage, and when the app starts it
 * replaces the application-wide resources with styles.WhiteTheme.
 */
using Xamarin.Forms;

namespace XF45_iOS_ListView_Problem
{
    public partial class App : Application
    {
        public static double ScreenWidth;
        public static double ScreenHeight;

        public App()
        {
            InitializeComponent();
            MainPage = new NavigationPage(new MainPage());
        }

        protected override void OnStart()
        {
            Application.Current.Resources = new styles.WhiteTheme();
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }
    }
}
