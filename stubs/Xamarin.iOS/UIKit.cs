// Stand-in for the iOS host's UIKit: a 375 x 667 point phone whose user's gestures are read from
// standard input, one a line.
using System;
using System.Linq;
using Foundation;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace UIKit
{
    public class UIApplication
    {
        public static void Main(string[] args, string principalClassName, string delegateClassName)
        {
            var type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                .Single(t => t.GetCustomAttributes(typeof(RegisterAttribute), false).Cast<RegisterAttribute>().Any(r => r.Name == delegateClassName));
            var appDelegate = (FormsApplicationDelegate)Activator.CreateInstance(type);
            MainThread.Invoke(() => appDelegate.FinishedLaunching(new UIApplication(), new NSDictionary()));

            string gesture;
            while ((gesture = Console.ReadLine()) != null)
            {
                switch (gesture.Trim())
                {
                    case "pull":
                        // As iOS's refresh control does when the list is pulled down; the
                        // screen then shows the list refreshing.
                        MainThread.Invoke(() =>
                        {
                            Screen.ShownList()?.SendRefreshing();
                            Screen.Print();
                        });
                        break;
                    case "show":
                        MainThread.Invoke(Screen.Print);
                        break;
                    default:
                        Console.Error.WriteLine($"unknown gesture '{gesture}': use show or pull");
                        break;
                }
            }
        }
    }

    public class UIScreen
    {
        public static UIScreen MainScreen { get; } = new UIScreen();

        public Rectangle Bounds { get; } = new Rectangle(0, 0, 375, 667);
    }
}
