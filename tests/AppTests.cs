/*
 * Launches the app as the iOS host would and checks the result: the theme and screen width,
 * pull-to-refresh emptying and refilling the list, the first row's date and colours, and a loaded
 * picture's height. Every UI object is read on the stub main thread through Device, which works
 * only after Forms.Init. Application.Current belongs to the whole process, so each test replaces
 * the app of the test before it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using FFImageLoading.Forms;
using Foundation;
using iOS_ListView_Problem;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using UIKit;
using Xamarin.Forms;
using XF45_iOS_ListView_Problem;
using XF45_iOS_ListView_Problem.iOS;
using XF45_iOS_ListView_Problem.styles;
using Xunit;

// Each test launches the app, and an app is one per process: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XF45_iOS_ListView_Problem.Tests
{
    public class AppTests
    {
        /// <summary>
        /// Runs func on the main thread and hands its result back to the awaiting test.
        /// </summary>
        static Task<T> OnMain<T>(Func<T> func) => Device.InvokeOnMainThreadAsync(func);

        // Launches the app as UIApplication.Main does, on the main thread, which Device reaches
        // once Forms.Init has run.
        static async Task<MainPage> Launch()
        {
            // Called again by every test: each call replaces the platform services and
            // re-registers the system resources.
            Forms.Init();
            Assert.True(await OnMain(() => new AppDelegate().FinishedLaunching(new UIApplication(), new NSDictionary())));
            // Relies on the app's main page being a NavigationPage that shows a MainPage; any
            // other layout fails the cast.
            return (MainPage)((NavigationPage)Application.Current.MainPage).CurrentPage;
        }

        [Fact]
        public async Task LaunchShowsTheListPageWithTheTheme()
        {
            await Launch();

            Assert.IsType<App>(Application.Current);
            // The stub screen is 375 points wide, so App.ScreenWidth must have been taken from
            // UIScreen.MainScreen.
            Assert.Equal(UIScreen.MainScreen.Bounds.Width, App.ScreenWidth);
            Assert.IsType<WhiteTheme>(Application.Current.Resources);
        }

        [Fact]
        public async Task PullEmptiesTheListThenRefillsIt()
        {
            var page = await Launch();
            var list = page.FindByName<ListView>("lvNews");
            var model = (ListViewModel)page.BindingContext;

            // Acts as the pull gesture does; straight after it the list is expected to be empty
            // and both the list and the model refreshing.
            await Device.InvokeOnMainThreadAsync(list.SendRefreshing);
            Assert.Equal((0, true, true), await OnMain(() => (list.TemplatedItems.Count, list.IsRefreshing, model.IsRefreshing)));

            // The model is expected to refill ten rows and clear both refreshing flags within
            // these 1.5 seconds.
            await Task.Delay(1500);
            Assert.Equal((10, false, false), await OnMain(() => (list.TemplatedItems.Count, list.IsRefreshing, model.IsRefreshing)));
        }

        [Fact]
        public async Task FirstRowShowsItsDateAndTitleInTheThemesColours()
        {
            var page = await Launch();
            var list = page.FindByName<ListView>("lvNews");
            // InvariantCulture is read-only, so a clone is changed; with this pattern the "d"
            // format turns 1 January 2020 into "2020-01-01".
            var culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            culture.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";

            var labels = await OnMain(() =>
            {
                var before = CultureInfo.CurrentUICulture;
                CultureInfo.CurrentUICulture = culture;
                // Indexing TemplatedItems realizes the cell, so its bindings run while the swapped
                // culture is current; the finally block restores the previous culture for the
                // tests after this one.
                try { return list.TemplatedItems[0].Descendants().OfType<Label>().ToList(); }
                finally { CultureInfo.CurrentUICulture = before; }
            });

            var theme = Application.Current.Resources;
            // The date label comes before the title label in the cell's descendants, so index 0 is
            // the date and index 1 is the title.
            Assert.Equal("2020-01-01", labels[0].Text);
            Assert.Equal(theme["appBarBackground"], labels[0].BackgroundColor);
            Assert.Equal(theme["appBarTextColor"], labels[0].TextColor);
            Assert.Equal(((ListViewModel)page.BindingContext).Items[0].Title, labels[1].Text);
            Assert.Equal(theme["newsTitleTextColor"], labels[1].TextColor);
        }

        [Fact]
        public async Task LoadedPictureTakesTheScreenWidthAtItsOwnProportions()
        {
            var path = Path.Combine(Path.GetTempPath(), "XF45_400x300.png");
            // A blank 400 x 300 PNG gives the picture its proportions; only its size matters.
            using (var picture = new Image<Rgba32>(400, 300))
                picture.SaveAsPng(path);
            var page = await Launch();
            var list = page.FindByName<ListView>("lvNews");
            var model = (ListViewModel)page.BindingContext;

            var image = await OnMain(() =>
            {
                // Replacing the item makes the list realize a new cell, whose image then loads the
                // local file.
                model.Items[0] = new ListClass { Id = 1, Header = new DateTime(2020, 1, 1), ImageUrl = path, Title = "Title", Text = "Text" };
                return list.TemplatedItems[0].Descendants().OfType<CachedImage>().Single();
            });

            // The screen width times the picture's height over its width: 375 × 300 / 400 =
            // 281.25.
            const double expected = 375 * 300 / 400.0;
            // The picture loads off the main thread, so the height is polled every 100 ms for up
            // to about 5 seconds.
            for (int i = 0; i < 50 && image.HeightRequest != expected; i++)
                await Task.Delay(100);
            Assert.Equal(expected, image.HeightRequest);
        }
    }
}
