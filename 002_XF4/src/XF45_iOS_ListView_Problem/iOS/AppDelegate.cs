/*
 * Initialises the image-caching renderer and Xamarin.Forms when the app launches, stores the main
 * screen size on App, then loads the shared App.
 */
using Xamarin;
using Xamarin.Forms;

namespace XF45_iOS_ListView_Problem.iOS
{
    [Foundation.Register ("AppDelegate")]
    public class AppDelegate : global::Xamarin.Forms.Platform.iOS.FormsApplicationDelegate
    {
        public override bool FinishedLaunching (UIKit.UIApplication app, Foundation.NSDictionary options)
        {
			// Required by FFImageLoading
			FFImageLoading.Forms.Platform.CachedImageRenderer.Init ();

            Forms.Init();

			// UIScreen bounds are in points, not pixels, and are set before App is constructed.
			App.ScreenWidth = UIKit.UIScreen.MainScreen.Bounds.Width;
			App.ScreenHeight = UIKit.UIScreen.MainScreen.Bounds.Height;

            LoadApplication(new App());

            return base.FinishedLaunching(app, options);
        }
    }
}
