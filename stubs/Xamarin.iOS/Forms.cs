// Stand-in for Xamarin.Forms' iOS platform: Forms.Init hands Xamarin.Forms the host's services.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.iOS;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static void Init()
        {
            Device.PlatformServices = new PlatformServices();
            // The idiom is fixed to Phone here, whereas Xamarin.Forms on iOS reads it from the
            // device.
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(new SystemResources());
        }

        class SystemResources : ISystemResourcesProvider
        {
            /// <summary>
            /// This stub gives an empty dictionary, whereas Xamarin.Forms on iOS supplies the
            /// system styles such as Device.Styles.BodyStyle.
            /// </summary>
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        class PlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => !MainThread.IsCurrent;
            public string RuntimePlatform => Device.iOS;
            /// <summary>
            /// The theme is fixed to Light here, whereas Xamarin.Forms on iOS follows the user's
            /// system setting.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Light;
            public void BeginInvokeOnMainThread(Action action) => MainThread.BeginInvoke(action);
            public IIsolatedStorageFile GetUserStoreForApplication() => new Store();
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            /// <summary>
            /// This stub throws here, whereas Xamarin.Forms on iOS provides these services, so
            /// animations, Device.StartTimer and Device.OpenUri fail.
            /// </summary>
            public Ticker CreateTicker() => throw new NotImplementedException();
            public string GetHash(string input) => throw new NotImplementedException();
            public string GetMD5Hash(string input) => throw new NotImplementedException();
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) =>
                size == NamedSize.Micro ? 12 : size == NamedSize.Small ? 14 : size == NamedSize.Large ? 22 : 17;
            public Color GetNamedColor(string name) => throw new NotImplementedException();
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotImplementedException();
            public void OpenUriAction(Uri uri) => throw new NotImplementedException();
            public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotImplementedException();
            public void QuitApplication() => throw new NotImplementedException();
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotImplementedException();
        }

        // The application's store: a folder under the temp path.
        class Store : IIsolatedStorageFile
        {
            static readonly string root = Path.Combine(Path.GetTempPath(), "XF45_iOS_ListView_Problem");

            static string Full(string path) => Path.Combine(root, path);

            public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));
            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult<DateTimeOffset>(File.GetLastWriteTimeUtc(Full(path)));
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
        }
    }
}
