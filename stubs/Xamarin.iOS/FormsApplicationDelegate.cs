// Stand-in for Xamarin.Forms' iOS application delegate, and the screen it shows, printed to
// standard output.
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using UIKit;

namespace Xamarin.Forms.Platform.iOS
{
    public class FormsApplicationDelegate
    {
        Application application;

        protected void LoadApplication(Application application)
        {
            Application.Current = application;
            this.application = application;
        }

        public virtual bool FinishedLaunching(UIApplication uiApplication, NSDictionary launchOptions)
        {
            if (application == null)
                throw new InvalidOperationException("LoadApplication must be called before FinishedLaunching.");
            application.SendStart();
            // The real delegate builds a window whose root view controller shows the main page;
            // this stub writes the screen to standard output instead.
            Screen.Print();
            return true;
        }
    }

    static class Screen
    {
        // The rows' cells, realized once each and kept while their row stays in the list, as the
        // iOS renderer keeps them.
        static readonly Dictionary<object, Cell> cells = new Dictionary<object, Cell>();

        static Page ShownPage()
        {
            var page = Application.Current?.MainPage;
            return page is NavigationPage navigation ? navigation.CurrentPage : page;
        }

        public static ListView ShownList() => ShownPage()?.Descendants().OfType<ListView>().FirstOrDefault();

        public static void Print()
        {
            Console.WriteLine($"== {ShownPage()?.Title}");
            var list = ShownList();
            if (list == null)
                return;
            var items = list.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            foreach (var gone in cells.Keys.Except(items).ToList())
                cells.Remove(gone);
            for (int i = 0; i < items.Count; i++)
            {
                if (!cells.TryGetValue(items[i], out var cell))
                    cells[items[i]] = cell = list.TemplatedItems[i];
                Console.WriteLine($"row {i + 1}");
                foreach (var view in cell.Descendants().OfType<View>())
                {
                    if (view is Label label)
                        Console.WriteLine($"  label \"{label.Text}\" color {label.TextColor.ToHex()} background {label.BackgroundColor.ToHex()}");
                    else if (view.GetType().GetProperty("Source")?.GetValue(view) is ImageSource source)
                        Console.WriteLine($"  image {source} height {view.HeightRequest}");
                }
            }
            Console.WriteLine($"refreshing: {list.IsRefreshing}");
        }
    }
}
