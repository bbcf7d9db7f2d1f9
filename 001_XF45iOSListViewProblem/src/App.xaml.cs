using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XF4._5_iOS_ListView_Problem
{
    /// <summary>
    /// Ties this class to App.xaml, so the XAML loader can locate its markup.
    /// </summary>
    [XamlFilePath("App.xaml")]
    public class App : Application
    {
            protected override void OnStart()
            {
                // Handle when your app starts
            }

            /// <summary>
            /// Empty, so nothing is saved before the app goes to the background.
            /// </summary>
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
